/*
 * Presents the backpack JSON array to a property grid as a dynamic list of properties, one per
 * item, instead of fixed class members. Most ICustomTypeDescriptor members pass true for
 * noCustomTypeDesc to TypeDescriptor, which returns the default reflection metadata for this class
 * without calling back into this descriptor. GetProperties wraps each array element in an
 * ItemDescription, so edits made through those descriptors land in the same JObject that the array
 * holds.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor
{
    /// <summary>
    /// 行囊物品属性类
    /// 实现自定义类型描述符 http://msdn.microsoft.com/zh-cn/library/system.componentmodel.icustomtypedescriptor(v=vs.110).aspx
    /// </summary>
    public class BackpackProperty : ICustomTypeDescriptor
    {
        /// <summary>
        /// Held by reference, so amounts written by the item descriptors change the loaded save
        /// data directly.
        /// </summary>
        private JArray _backpack;
        public BackpackProperty(JArray backpack)
        {
            _backpack = backpack;
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public System.ComponentModel.EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is not applied; any filter yields the full item list.
            return GetProperties();
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Rebuilt on every call, so the grid reflects the array's current contents. An empty
            // array yields an empty collection. Each element must be a JObject with
            // _ItemDataNode.m_strItemName, or the cast or the descriptor constructor throws.
            int iCount = _backpack.Count;
            PropertyDescriptor[] temp = new PropertyDescriptor[iCount];
            for (int i = 0; i < iCount; i++)
            {
                temp[i] = new ItemDescription((JObject)_backpack[i], null);
            }
            return new PropertyDescriptorCollection(temp);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        public override string ToString()
        {
            return "行囊物品集合";
        }

    }
}
