/*
 * Makes one property node editable by exposing its m_iValue, m_iExp and m_iMax integers; each read
 * converts the stored token and each write replaces it in the node.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor
{
    public class HeroProperty
    {
        JObject _coreProperty;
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
            // Writes any int as given; the setter does not compare it with Max.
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
            // Collapsed row summary, for example 现值:5 经验:20 最大:10 for those three fields.
            return String.Format("现值:{0} 经验:{1} 最大:{2}", Value, Exp, Max);
        }
    }
}
