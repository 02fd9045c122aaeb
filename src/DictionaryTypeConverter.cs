/*
 * Base converter that shows Int16 codes stored in the save as readable names in a property grid
 * drop-down. Subclasses fill _dic in their constructors. GetStandardValues offers the keys,
 * ConvertTo turns a key into its name for display, and ConvertFrom turns a chosen name back into
 * its key before the property setter runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace WuxiaSaveEditor
{
    /// <summary>
    /// Key为Int16,Value为string的字典的转换器基类
    /// </summary>
    public class DictionaryTypeConverter : TypeConverter
    {
        protected Dictionary<Int16, string> _dic;
        public DictionaryTypeConverter()
        {
            _dic = new Dictionary<Int16, string>();
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            { return true; }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Looks the string up as a value and returns the first key whose name matches. For
        /// example, "上旬" with the month-interval table returns 1. Strings not in the table go to
        /// the base converter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                if (_dic.ContainsValue((string)value))
                {
                    //如果传入的字符串有对应的内容，那么就返回它对应的键
                    foreach (Int16 key in _dic.Keys)
                    {
                        if (_dic[key] == value.ToString())
                        {
                            return key;
                        }
                    }
                }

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
            // Exclusive values make the grid offer only the listed keys, with no free text entry.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            //返回可选列表中所有可选值，这里即为字典里的key
            return new StandardValuesCollection(_dic.Keys);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            Int16 iKey;
            // Works on the value's text, so an Int16 202 with the second talent table becomes
            // "臭味相投". A code missing from the table, such as 209, falls through to the base
            // conversion.
            if (Int16.TryParse(value.ToString(), out iKey) && _dic.ContainsKey(iKey))
            {
                return _dic[iKey];
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

    }
}
