/*
 * Exposes eight entries of a hero property array as named expandable grid rows, using positions 0
 * through 6 and 8. Each getter wraps the element at its position in a new HeroProperty, so edits
 * go straight into the save's JObjects.
 */
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor
{
    public class HeroWorkProperties
    {
        /// <summary>
        /// Needs at least nine JObject elements because index 8 is read; a shorter array makes the
        /// affected getters throw.
        /// </summary>
        JArray _coreProperties;
        public HeroWorkProperties(JArray coreProperties)
        {
            _coreProperties = coreProperties;
        }

        [DisplayName("挖坑")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Mining
        {
            get
            {
                // Rows map to positions, so the JSON array must keep the order these getters
                // assume.
                return new HeroProperty((JObject)_coreProperties[0]);
            }
        }

        [DisplayName("打猎")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Hunting
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[1]);
            }
        }

        [DisplayName("钓鱼")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Finshing
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[2]);
            }
        }

        [DisplayName("采药")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Herb
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[3]);
            }
        }

        [DisplayName("炼丹")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Drug
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[4]);
            }
        }

        [DisplayName("打铁")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Iron
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[5]);
            }
        }

        [DisplayName("鉴定")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Identity
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[6]);
            }
        }

        [DisplayName("厨艺")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Cooking
        {
            get
            {
                // Skips from index 6 to 8, so no row of this class shows the element at position
                // 7.
                return new HeroProperty((JObject)_coreProperties[8]);
            }
        }

        public override string ToString()
        {
            // Collapsed row summary text for the group.
            return "侠客专业属性集合";
        }
    }
}
