/*
 * Wraps one fixed value as a read-only property descriptor. GetValue ignores the component it is
 * asked about and returns the value given at construction. The expandable converter lets a grid
 * open that value's own properties, and writes are rejected.
 */
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;

namespace WuxiaSaveEditor.Custom
{
    public class CustomTypeDescriptor<T> : PropertyDescriptor
    {
        T _item;
        string _description;
        /// <summary>
        /// No attributes are passed to the base, so display metadata comes only from the overrides
        /// below.
        /// </summary>
        public CustomTypeDescriptor(T item, string name, string description = null) : base(name, null)
        {
            _item = item;
            _description = description;
        }
        internal T InnerObject
        {
            get
            {
                return _item;
            }
        }
        public override bool CanResetValue(object component)
        {
            return false;
        }
        public override Type ComponentType
        {
            get { return typeof(T); }
        }
        public override bool IsReadOnly
        {
            get { return true; }
        }
        public override void ResetValue(object component)
        {
        }
        public override TypeConverter Converter
        {
            get
            {
                return new ExpandableObjectConverter();
            }
        }
        public override Type PropertyType
        {
            get { return typeof(T); }
        }
        public override string Description
        {
            // A null description falls back to whatever the base class reports instead of
            // returning null.
            get
            {
                if (_description == null)
                {
                    return base.Description;
                }
                else
                    return _description;
            }
        }
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
        public override object GetValue(object component)
        {
            return this._item;
        }
        /// <summary>
        /// Throws rather than silently dropping the write, which matches IsReadOnly returning true.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }
    }
}
