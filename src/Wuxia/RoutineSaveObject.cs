/*
 * Describes martial arts from the routine and routineex tables and builds new save entries for
 * them. Advanced entries start at level 10 with 100000 experience; the others start at level 1
 * with 0.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor.Wuxia
{
    public class RoutineSaveObject
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int WearArmType { get; set; }

        public JObject ToJson(bool advanced)
        {
            return new JObject
            {
                {"m_iRoutineID", Id},
                {"m_strRoutineName", Name},
                {"m_iWearAmsType", WearArmType},
                {"m_iAccumulationExp", advanced ? 100000 : 0},
                {"m_iLV", advanced ? 10 : 1}
            };
        }

        public override string ToString()
        {
            return Name;
        }

        public static RoutineSaveObject[] GetAll()
        {
            return _getArray(GameData.RoutineData);
        }

        public static RoutineSaveObject[] GetAllEx()
        {
            return _getArray(GameData.RoutineDataEx);
        }

        private static RoutineSaveObject[] _getArray(List<string[]> datas)
        {
            List<RoutineSaveObject> rs = new List<RoutineSaveObject>();
            foreach (string[] s in datas)
            {
                // Column 0 is the id, column 1 the name and column 2 the wear type. The wear type
                // is parsed as short, so values outside -32768 to 32767 throw even though the
                // property is an int; it is written as m_iWearAmsType.
                rs.Add(new RoutineSaveObject() { Id = int.Parse(s[0]), Name = s[1], WearArmType = short.Parse(s[2]) });
            }
            return rs.ToArray();
        }
    }
}
