/*
 * Shared editor for skill entries in save JSON. RoutineBaseProperty reads and writes level and
 * accumulated experience directly on the wrapped JObject. Subclasses supply the id and name keys,
 * as RoutineProperty does with m_iRoutineID and m_strRoutineName.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
namespace WuxiaSaveEditor.Wuxia
{
    public abstract class RoutineBaseProperty
    {
        private JObject _coreProperty;

        internal JObject JsonObject
        {
            get { return _coreProperty; }
        }

        /// <summary>
        /// Browsable(false) hides Name and Id from the grid, so only Level and Exp appear as
        /// editable rows.
        /// </summary>
        [Browsable(false)]
        public abstract string Name { get; }

        [Browsable(false)]
        public abstract string Id { get; }

        public RoutineBaseProperty(JObject coreProperty)
        {
            _coreProperty = coreProperty;
        }

        [DisplayName("等级")]
        [Description("等级数值为 [1-10] ")]
        public short Level
        {
            get
            {
                return _coreProperty.Value<short>("m_iLV");
            }
            set
            {
                // Levels 1 to 10 inclusive are stored; 0 or 11 throw and leave m_iLV unchanged.
                if (value >= 1 && value <= 10)
                    _coreProperty["m_iLV"] = value;
                else
                    throw new Exception("等级必须为1-10");
            }
        }

        [DisplayName("经验")]
        public int Exp
        {
            get
            {
                return _coreProperty.Value<int>("m_iAccumulationExp");
            }
            set
            {
                // Unlike Level, experience has no range check.
                _coreProperty["m_iAccumulationExp"] = value;
            }
        }

        public override string ToString()
        {
            return string.Format("等级:{0} 经验:{1}", Level, Exp);
        }
    }

    public class RoutineProperty : RoutineBaseProperty
    {
        public RoutineProperty(JObject coreProperty) : base(coreProperty) { }

        public override string Id
        {
            get
            {
                return JsonObject["m_iRoutineID"].ToString();
            }
        }

        public override string Name
        {
            get
            {
                return JsonObject["m_strRoutineName"].ToString();
            }
        }
    }
}
