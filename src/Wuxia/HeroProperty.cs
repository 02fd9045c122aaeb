/*
 * Exposes a character's stat objects from save JSON to a property grid. HeroProperty reads and
 * writes m_iValue, m_iExp and m_iMax directly on the wrapped JObject, so edits change the save
 * data in place. HeroProperties lists an array of these objects and names each one by its
 * position, using a supplied name table.
 */
using System.Collections.Generic;
using System.ComponentModel;
using WuxiaSaveEditor.Custom;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor.Wuxia
{
    public class HeroProperty
    {
        private JObject _coreProperty;

        public HeroProperty(JObject coreProperty)
        {
            _coreProperty = coreProperty;
        }

        [DisplayName("现值")]
        public int Value
        {
            get
            {
                return _coreProperty.Value<int>("m_iValue");
            }
            set
            {
                _coreProperty["m_iValue"] = value;
            }
        }

        [DisplayName("经验")]
        public int Exp
        {
            get
            {
                return _coreProperty.Value<int>("m_iExp");
            }
            set
            {
                _coreProperty["m_iExp"] = value;
            }
        }

        [DisplayName("最大值")]
        public int Max
        {
            get
            {
                return _coreProperty.Value<int>("m_iMax");
            }
            set
            {
                _coreProperty["m_iMax"] = value;
            }
        }

        public override string ToString()
        {
            return string.Format("现值:{0} 经验:{1} 最大:{2}", Value, Exp, Max);
        }
    }

    public class HeroProperties : ArrayTypeDescriptor<CustomTypeDescriptor<HeroProperty>>
    {
        private string[] _propertyNames;

        private string _name;

        public HeroProperties(JArray coreProperties, string name, string[] propertyNames)
            : base(coreProperties, "")
        {
            _propertyNames = propertyNames;
            _name = name;
        }


        public override string ToString()
        {
            return _name;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            // Name i labels array element i. A null or empty name skips its element, so the name
            // table must be no longer than the array, and every element it names must be a
            // JObject. Example: names {"A", "", "B"} show elements 0 and 2.
            for (int i = 0; i < _propertyNames.Length; i++)
            {
                if (!string.IsNullOrEmpty(_propertyNames[i]))
                {
                    CustomTypeDescriptor<HeroProperty> row = new CustomTypeDescriptor<HeroProperty>(new HeroProperty((JObject)JsonArray[i]), _propertyNames[i], null);
                    properties.Add(row);
                }
            }

            return new PropertyDescriptorCollection(properties.ToArray());
        }
    }
}
