/*
 * Shows one team-member ID from the save as a read-only text row. The row's name comes from the
 * first match in TeamMember, then TeamMemberEx, falling back to a fixed label. The value is the
 * third column of the TeamMember row only, or an empty string when the ID is not there.
 */
using Newtonsoft.Json.Linq;
using System;
using WuxiaSaveEditor.Custom;
using System.Linq;

namespace WuxiaSaveEditor.Wuxia
{
    public class TeamMemberProperty : CustomPropertyDescriptor
    {
        public TeamMemberProperty(JToken item)
            : base(item, _getName(item.ToString())) { }
        public override object GetValue(object component)
        {
            var member = GameData.TeamMember.FirstOrDefault(s => s[0] == JsonToken.ToString());
            if (member != null)
                return member[2];
            else
                return "";
        }

        public override Type PropertyType
        {
            get
            {
                return typeof(string);
            }
        }
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }
        static string _getName(string id)
        {
            var member = GameData.TeamMember.Concat(GameData.TeamMemberEx).FirstOrDefault(s => s[0] == id);
            if (member != null)
                return member[1];
            else
                return "猪脚";
        }
        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }
    }
}
