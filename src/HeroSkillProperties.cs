/*
 * Exposes nine entries of a hero property array, at positions 0 through 8, as named expandable
 * rows in the property grid. Each getter creates a fresh HeroProperty around the element at its
 * position. Values are therefore read live, and edits write back into the same JObject in the save
 * tree. Nothing is cached between reads.
 */
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor
{
    public class HeroSkillProperties
    {
        /// <summary>
        /// Expected to hold at least nine JObject elements in the order of the getters below; a
        /// missing position throws when its row is read.
        /// </summary>
        JArray _coreProperties;
        public HeroSkillProperties(JArray coreProperties)
        {

            _coreProperties = coreProperties;

        }

        [DisplayName("乐理")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Music
        {
            get
            {
                // Index 0. The positions, not the JSON content, decide which entry each row shows.
                return new HeroProperty((JObject)_coreProperties[0]);
            }
        }

        [DisplayName("棋艺")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Chess
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[1]);
            }
        }

        [DisplayName("毒术")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Posion
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[2]);
            }
        }

        [DisplayName("医术")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Medic
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[3]);
            }
        }

        [DisplayName("绘画")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Drawing
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[4]);
            }
        }

        [DisplayName("书法")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Writing
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[5]);
            }
        }

        [DisplayName("酒艺")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Wine
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[6]);
            }
        }

        [DisplayName("花卉")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Flower
        {
            get
            {
                return new HeroProperty((JObject)_coreProperties[7]);
            }
        }

        [DisplayName("茶道")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperty Tea
        {
            get
            {
                // Index 8 is the highest position read, which sets the nine-element minimum.
                return new HeroProperty((JObject)_coreProperties[8]);
            }
        }

        public override string ToString()
        {
            // Text shown on the collapsed group row.
            return "侠客技艺属性集合";
        }
    }
}
