/*
 * Presents one inventory entry as an integer property, labelled with the item's name and described
 * by its tip text. Only m_iAmount is read or written.
 */
using System;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using WuxiaSaveEditor.Custom;

namespace WuxiaSaveEditor.Wuxia
{
    public class ItemProperty : CustomPropertyDescriptor
    {
        public ItemProperty(JObject item) : base(item, item["_ItemDataNode"]["m_strItemName"].ToString()) { }

        public override object GetValue(object component)
        {
            return JsonToken["m_iAmount"].ToObject<int>();
        }

        public override Type PropertyType
        {
            get
            {
                return typeof(int);
            }
        }

        public override void SetValue(object component, object value)
        {
            int i;
            // Input that does not parse as an integer is ignored, and the amount stays unchanged.
            if (int.TryParse(value.ToString(), out i))
            {
                JsonToken["m_iAmount"] = i;
            }
        }

        public override string Description
        {
            get
            {
                return JsonToken["_ItemDataNode"]["m_strTip"].ToString();
            }
        }
    }
}
