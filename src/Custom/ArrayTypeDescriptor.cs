/*
 * Presents a JArray to a property grid as an object whose properties are its elements. Each call
 * to GetProperties builds one T per element by passing that element to T's constructor, so the
 * rows shown match the array's contents at that moment. Most other ICustomTypeDescriptor members
 * hand off to TypeDescriptor's default handling for this instance. Remove and JsonArray act on the
 * same JArray the descriptors are built from, so a removal changes the underlying save data
 * directly.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WuxiaSaveEditor.Custom
{
    public class ArrayTypeDescriptor<T> : ICustomTypeDescriptor where T : PropertyDescriptor
    {
        private JArray _array;
        /// <summary>
        /// Text returned by ToString, which the grid shows as this object's collapsed value; empty
        /// unless a name is passed in.
        /// </summary>
        private string _name;
        public ArrayTypeDescriptor(JArray array, string name = "")
        {
            _array = array;
            _name = name;
        }
        internal JArray JsonArray
        {
            get
            {
                return _array;
            }
        }
        public void Remove(JToken item)
        {
            _array.Remove(item);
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

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// The attribute filter is ignored, so a filtered request still gets one entry for every
        /// element.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetProperties();
        }
        public virtual PropertyDescriptorCollection GetProperties()
        {
            int count = _array.Count;
            var props = new PropertyDescriptor[count];
            for (int i = 0; i < count; i++)
                props[i] = (T)Activator.CreateInstance(typeof(T), _array[i]);
            return new PropertyDescriptorCollection(props);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
