/*
 * Exposes six entries of a hero property array, at positions 0 through 5, as named expandable grid
 * rows. Each getter wraps the current element in a new HeroProperty, so edits write into the
 * array's own JObjects.
 */
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor
{
    public class HeroPowerProperties
    {
        /// <summary>
        /// Needs at least six JObject elements; a shorter array or a non-object element makes the
        /// matching getter throw.
        /// </summary>
        JArray _coreProperties;
        public HeroPowerProperties(JArray coreProperties)
        {
            _coreProperties = coreProperties;
        }

        /// <summary>
        /// The grid labels come from DisplayName, so rows appear under those names rather than the
        /// C# property names.
        /// </summary>
        [DisplayName("眼功")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Eye
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[0]);
            }
        }

        [DisplayName("耳功")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Gongfu
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[1]);
            }
        }

        [DisplayName("软功")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Moral
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[2]);
            }
        }

        [DisplayName("硬功")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Reputation
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[3]);
            }
        }

        [DisplayName("轻功")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Understand
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[4]);
            }
        }

        [DisplayName("内功")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Power
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[5]);
            }
        }

        public override string ToString()
        {
            // Collapsed summary text for the group row.
            return "侠客基本功属性集合";
        }
    }
}
