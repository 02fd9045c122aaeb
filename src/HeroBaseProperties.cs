/*
 * Groups seven entries of a hero property array under named, expandable grid rows, each mapped to
 * a fixed position from 0 through 6. Every getter builds a new HeroProperty over the element at
 * that position. Nothing is cached, and edits go straight into the array's JObject.
 */
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor
{
    public class HeroBaseProperties
    {
        /// <summary>
        /// Must hold at least seven JObject elements in the expected order; a shorter array makes
        /// the getter for a missing position throw.
        /// </summary>
        JArray _coreProperties;
        public HeroBaseProperties(JArray coreProperties)
        {
            _coreProperties = coreProperties;
        }

        [DisplayName("实战")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Fight
        {
            get
            {
                // Position 0 is read again on each access, so a replaced array element is picked
                // up on the next read.
                return new HeroProperty((JObject)_coreProperties[0]);
            }
        }

        [DisplayName("武学")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Gongfu
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[1]);
            }
        }

        [DisplayName("道德")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Moral
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[2]);
            }
        }

        [DisplayName("名声")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Reputation
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[3]);
            }
        }

        [DisplayName("悟性")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Understand
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[4]);
            }
        }

        [DisplayName("气血")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Health
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[5]);
            }
        }

        [DisplayName("内力")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Power
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[6]);
            }
        }

        /// <summary>
        /// Shown as the collapsed row text for the whole group.
        /// </summary>
        public override string ToString()
        {
            return "侠客基本属性集合";
        }
    }
}
