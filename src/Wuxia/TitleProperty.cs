/*
 * Shows one title ID from the save as a read-only row by looking the ID up in the Title table. The
 * second column becomes the row name and the third column the value, and each is empty when no row
 * matches.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System;
using System.Linq;
using WuxiaSaveEditor.Custom;

namespace WuxiaSaveEditor.Wuxia
{
    public class TitleProperty : CustomPropertyDescriptor
    {
        /// <summary>
        /// Value&lt;string&gt;() converts the token to text for the lookup, so a numeric 5 is
        /// matched as "5".
        /// </summary>
        public TitleProperty(JToken item) : base(item, _getName(item.Value<string>())) { }
        public override object GetValue(object component)
        {
            var title = GameData.Title.FirstOrDefault(s => s[0] == JsonToken.ToString());
            if (title != null)
                return title[2];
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
            var title = GameData.Title.FirstOrDefault(s => s[0] == id);
            if (title != null)
                return title[1];
            else
                return "";
        }
        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override string Description
        {
            get
            {
                // Passing null works because GetValue ignores the component; the help pane
                // therefore shows the same text as the value.
                return GetValue(null).ToString();
            }
        }
    }
}
