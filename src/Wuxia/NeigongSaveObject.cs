/*
 * Describes internal skills from the neigong and neigongex tables and creates new save entries for
 * them.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor.Wuxia
{
    public class NeigongSaveObject
    {
        public const short MAX_NUM = 99;

        public int Id { get; set; }

        public string Name { get; set; }

        public string SelectImage { get; set; }

        public string StatusImage { get; set; }

        public short ExpType { get; set; }

        public JObject ToJson(bool advanced)
        {
            // With advanced set, the skill starts at level 10 with 100000 accumulated experience;
            // otherwise at level 1 with 0. ExpType is written as m_iExp.
            return new JObject
            {
                {"m_iNeigongID", Id},
                {"m_iLV", advanced ? 10 : 1},
                {"m_iAccumulationExp", advanced ? 100000 : 0},
                {"m_strStatusImage", StatusImage},
                {"m_strSelectImage", SelectImage},
                {"m_strNeigongName", Name},
                {"m_iExp", ExpType }
            };
        }

        public override string ToString()
        {
            return Name;
        }

        public static NeigongSaveObject[] GetAll()
        {
            return _getArray(GameData.NeigongData);
        }

        public static NeigongSaveObject[] GetAllEx()
        {
            return _getArray(GameData.NeigongDataEx);
        }

        private static NeigongSaveObject[] _getArray(List<string[]> datas)
        {
            List<NeigongSaveObject> rs = new List<NeigongSaveObject>();
            foreach (string[] s in datas)
            {
                // Columns are id, name, experience type, select image and status image; a row with
                // fewer than five columns throws.
                rs.Add(new NeigongSaveObject() { Id = int.Parse(s[0]), Name = s[1], ExpType = short.Parse(s[2]), SelectImage = s[3], StatusImage = s[4] });
            }
            return rs.ToArray();
        }
    }
}
