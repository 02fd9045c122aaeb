/*
 * Describes one backpack item as an Int32 grid property. The item name becomes the property name,
 * m_iAmount is the value, and m_strTip is the help text. The descriptor is bound to its own
 * JObject, so the component argument of every member is ignored.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor
{
    //参考 http://msdn.microsoft.com/zh-cn/library/system.componentmodel.propertydescriptor%28v=vs.110%29.aspx
    //创建自己的属性描述符，供自定义类型描述符使用
    public class ItemDescription : PropertyDescriptor
    {
        private JObject _item;
        /// <summary>
        /// The name is read while the base constructor arguments are evaluated; an item without
        /// _ItemDataNode.m_strItemName throws here.
        /// </summary>
        public ItemDescription(JObject item, System.Attribute[] attrs)
            : base(((JValue)item["_ItemDataNode"]["m_strItemName"]).ToString(), attrs)
        {
            _item = item;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get
            {
                return this.GetType();
            }
        }


        public override object GetValue(object component)
        {
            return _item["m_iAmount"].ToObject<Int32>();
        }


        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }


        public override Type PropertyType
        {
            get { return typeof(Int32); }
        }


        public override void ResetValue(object component)
        {
            return;
        }


        public override void SetValue(object component, object value)
        {
            Int32 iNewAmount = 0;
            // Text that does not parse as an Int32, such as "abc", leaves the amount unchanged
            // without an error.
            if (Int32.TryParse(value.ToString(), out iNewAmount))
            {
                _item["m_iAmount"] = iNewAmount;
            }
        }


        public override bool ShouldSerializeValue(object component)
        {
            // Returning false makes the grid draw every amount in normal, non-bold type.
            return false;
        }

        public override string Description
        {
            get
            {
                return ((JValue)_item["_ItemDataNode"]["m_strTip"]).ToString();
            }
        }
    }
}
