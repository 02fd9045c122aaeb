using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace WuxiaSaveEditor.Custom
{
    /// <summary>
    /// Key为string,Value为string的字典的转换器基类. The key is the value stored in the save, the
    /// text is what the grid shows; a chosen text turns back into its key in the property's own type,
    /// so the same converter serves int and string properties.
    /// </summary>
    public class DictionaryTypeConverter : TypeConverter
    {
        /// <summary>
        /// Maps a stored value, as text, to its display text. Subclasses fill it in their
        /// constructors, and each key and each text should appear once.
        /// </summary>
        protected Dictionary<string, string> _dic;
        public DictionaryTypeConverter()
        {
            _dic = new Dictionary<string, string>();
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            { return true; }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Text that is not in the dictionary falls through to the base, which throws, so the
            // grid rejects the entry.
            if (value is string && _dic.ContainsValue((string)value))
            {
                //如果传入的字符串有对应的内容，那么就返回它对应的键
                return _toPropertyType(context, _dic.First(p => p.Value == (string)value).Key);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return true;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the grid accepts only entries from the drop-down.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            //返回可选列表中所有可选值，这里即为字典里的key
            return new StandardValuesCollection(_dic.Keys.Select(k => _toPropertyType(context, k)).ToArray());
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A value with no entry is shown as its plain text by the base converter.
            if (value != null && destinationType == typeof(string) && _dic.ContainsKey(value.ToString()))
            {
                return _dic[value.ToString()];
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Without a property to ask, the key stays text.
        /// </summary>
        private static object _toPropertyType(ITypeDescriptorContext context, string key)
        {
            if (context == null || context.PropertyDescriptor == null)
                return key;
            return Convert.ChangeType(key, context.PropertyDescriptor.PropertyType, CultureInfo.InvariantCulture);
        }
    }
}
