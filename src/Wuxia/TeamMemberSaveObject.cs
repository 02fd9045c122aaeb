/*
 * Holds a selectable team member built from one of the member tables. ToString shows the name in
 * lists, and ToJson gives the ID as a JSON integer token.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace WuxiaSaveEditor.Wuxia
{
    public class TeamMemberSaveObject
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public JValue ToJson()
        {
            return new JValue(Id);
        }
        public override string ToString()
        {
            return Name;
        }
        public const short MAX_NUM = 10;
        public static TeamMemberSaveObject[] GetAll()
        {
            return _getArray(GameData.TeamMember);
        }

        public static TeamMemberSaveObject[] GetAllEx()
        {
            return _getArray(GameData.TeamMemberEx);
        }
        private static TeamMemberSaveObject[] _getArray(List<string[]> data)
        {
            List<TeamMemberSaveObject> temp = new List<TeamMemberSaveObject>();
            foreach (var item in data)
            {
                // int.Parse throws a FormatException on a non-numeric first column, which aborts
                // building the whole list.
                temp.Add(new TeamMemberSaveObject { Id = int.Parse(item[0]), Name = item[1] });
            }
            return temp.ToArray();
        }
    }
}
