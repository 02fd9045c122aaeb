/*
 * Turns each Title table row into a pickable pair of ID and name. ToString supplies the display
 * name, and ToJson supplies the ID as a JSON integer.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace WuxiaSaveEditor.Wuxia
{
    public class TitleSaveObject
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
        public static TitleSaveObject[] GetAll()
        {
            return _getArray(GameData.Title);
        }
        private static TitleSaveObject[] _getArray(List<string[]> data)
        {
            // A non-numeric ID column makes int.Parse throw, and no array is returned.
            return data.Select(p => new TitleSaveObject { Id = int.Parse(p[0]), Name = p[1] }).ToArray();
        }
    }
}
