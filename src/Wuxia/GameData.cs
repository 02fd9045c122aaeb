/*
 * Loads tab-separated game tables into a static cache keyed by section name and exposes each table
 * as a list of column arrays. LoadGameData must run before the table properties are read, since
 * they index the cache directly and a missing key throws KeyNotFoundException. Items instead reads
 * its own file when accessed, but goes through the same cache.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace WuxiaSaveEditor.Wuxia
{
    static class GameData
    {
        private static readonly string _gameDataFile = "GameData.txt";
        private static readonly string _itemDataFile = "ItemData.txt";

        /// <summary>
        /// Maps a section name to its rows; each row is the tab-split columns of one line.
        /// </summary>
        private static Dictionary<string, List<string[]>> _cache = new Dictionary<string, List<string[]>>();


        public static void LoadGameData()
        {
            if (!File.Exists(_gameDataFile))
            {
                throw new Exception("游戏信息文件 GameData.txt 不存在,请重新拷贝相应文件.");
            }
            using (StreamReader reader = new StreamReader(_gameDataFile))
            {
                string line = reader.ReadLine();
                string key = null;
                List<string> lines = new List<string>();
                while (line != null)
                {
                    // Lines are trimmed before the header test, so "  [routine]  " still opens
                    // section "routine". Blank lines are kept as rows, and lines before the first
                    // header are dropped when that header clears the buffer.
                    line = line.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        //存最后一个对象
                        if (key != null)
                        {
                            // A header ends the previous section, so that section's buffered lines
                            // are stored before the buffer is reset.
                            _getData(key,lines.ToArray());
                        }
                        //新开始
                        key = line.Substring(1, line.Length - 2);
                        lines.Clear();
                    }
                    else
                    {
                        lines.Add(line);
                    }
                    line = reader.ReadLine();
                }
                // The last section has no header after it, so it is stored after the loop; input
                // with no header stores nothing.
                if (key != null)
                {
                    _getData(key, lines.ToArray());
                }
            }
        }

        private static List<string[]> _getData(string name, string[] data)
        {
            List<string[]> values;
            // A name already in the cache keeps its first rows and the new data is ignored, so a
            // repeated section keeps its first occurrence.
            if (!_cache.TryGetValue(name, out values))
            {
                values = new List<string[]>();
                foreach (string s in data)
                {
                    string[] columns = s.Split(new char[] { '\t' });
                    values.Add(columns);
                }
                _cache.Add(name, values);
            }
            return values;
        }

        internal static List<string[]> RoutineData
        {
            get
            {
                return _cache["routine"];
            }
        }

        internal static List<string[]> RoutineDataEx
        {
            get
            {
                return _cache["routineex"];
            }
        }

        internal static List<string[]> NeigongData
        {
            get
            {
                return _cache["neigong"];
            }
        }

        internal static List<string[]> NeigongDataEx
        {
            get
            {
                return _cache["neigongex"];
            }
        }

        internal static List<string[]> TalentData
        {
            get
            {
                return _cache["talent"];
            }
        }

        internal static List<string[]> TeamMember
        {
            get
            {
                return _cache["teammember"];
            }
        }

        internal static List<string[]> TeamMemberEx
        {
            get
            {
                return _cache["teammemberex"];
            }
        }

        internal static List<string[]> Title
        {
            get
            {
                return _cache["title"];
            }
        }

        internal static List<string[]> Items
        {
            get
            {
                if (File.Exists(_itemDataFile))
                {
                    string str = File.ReadAllText(_itemDataFile);
                    // Removes the first line; with no newline, IndexOf returns -1 and Substring(0)
                    // keeps the whole text.
                    str = str.Substring(str.IndexOf('\n') + 1);
                    // Cached under "item" on first use; later calls still read the file but get
                    // back the cached rows.
                    return _getData("item", str.Split(new char[] { '\n' }));
                }
                throw new Exception("物品信息文件 ItemData.txt 不存在,请重新拷贝相应文件.");
            }
        }
    }
}
