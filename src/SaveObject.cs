/*
 * Maps the root JObject of a loaded save onto typed properties for a property grid, grouped with
 * Category attributes. Scalar properties read and write named fields directly. Talent and
 * month-interval codes go through DictionaryTypeConverter subclasses, so the grid shows names
 * instead of numbers. The nested ability groups and the backpack are returned as fresh wrappers
 * over sub-arrays on every read, so all edits land in one shared JSON tree. Year and Month
 * validate before writing and throw on bad input, and Month also keeps the season field in step.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor
{
    /// <summary>
    /// 游戏存档属性类
    /// </summary>
    public class SaveObject
    {
        /// <summary>
        /// Shared with every wrapper returned below, all of which point into this same tree.
        /// </summary>
        JObject _coreObject;

        public SaveObject(JObject coreObject)
        {
            _coreObject = coreObject;
        }

        #region 基本属性 金钱
        [DisplayName("侠客的姓")]
        [Category("基本属性")]
        public string LastName
        {
            get
            {
                return _coreObject.Value<String>("m_strPlayerLastName");
            }
            set
            {
                _coreObject["m_strPlayerLastName"] = value;
            }
        }

        [DisplayName("侠客的名")]
        [Category("基本属性")]
        public string FirstName
        {
            get
            {
                return _coreObject.Value<String>("m_strPlayerName");
            }
            set
            {
                _coreObject["m_strPlayerName"] = value;
            }
        }

        [DisplayName("金钱")]
        [Category("基本属性")]
        public int Money
        {
            get
            {
                // Read as Int32 from m_iMoney; the setter stores any int, negatives included.
                return _coreObject.Value<Int32>("m_iMoney");
            }
            set
            {
                _coreObject["m_iMoney"] = value;
            }
        }

        [DisplayName("天赋1")]
        [Category("基本属性")]
        [TypeConverter(typeof(Talent1TypeConverter))]
        public Int16 Talent1
        {
            get
            {
                // Stored as a code. Talent1TypeConverter shows 101 as "刻苦耐劳" and turns the chosen
                // name back into 101 before this setter runs.
                return _coreObject.Value<Int16>("m_iTalent1ID");
            }
            set
            {
                _coreObject["m_iTalent1ID"] = value;
            }
        }
        [DisplayName("天赋2")]
        [Category("基本属性")]
        [TypeConverter(typeof(Talent2TypeConverter))]
        public Int16 Talent2
        {
            get
            {
                return _coreObject.Value<Int16>("m_iTalent2ID");
            }
            set
            {
                _coreObject["m_iTalent2ID"] = value;
            }
        }

        [DisplayName("天赋3")]
        [Category("基本属性")]
        [TypeConverter(typeof(Talent3TypeConverter))]
        public Int16 Talent3
        {
            get
            {
                return _coreObject.Value<Int16>("m_iTalent3ID");
            }
            set
            {
                _coreObject["m_iTalent3ID"] = value;
            }
        }
        #endregion

        #region 年月时间
        [DisplayName("年份")]
        [Category("年月时间")]
        public Int16 Year
        {
            get
            {
                return _coreObject.Value<Int16>("m_iYear");
            }
            set
            {
                // Zero and negative years throw before anything is written, so the stored year
                // stays as it was.
                if (value > 0)
                {
                    _coreObject["m_iYear"] = value;
                }
                else
                {
                    throw new Exception("年份数字必须大于0");
                }
            }
        }

        [DisplayName("月份[1-12]")]
        [Category("年月时间")]
        public Int16 Month
        {
            get
            {
                return _coreObject.Value<Int16>("m_iMonth");
            }
            set
            {
                // The range check comes before both writes, so an out-of-range month changes
                // neither m_iMonth nor m_iSeason.
                if ((value >= 1) && (value <= 12))
                {
                    _coreObject["m_iMonth"] = value;
                    // Season is derived by integer division. Months 1–3 give 0, 4–6 give 1, 7–9
                    // give 2 and 10–12 give 3. For month 8, (8 - 1) / 3 = 2.
                    _coreObject["m_iSeason"] = (value - 1) / 3;
                }
                else
                {
                    throw new Exception("月份必须在1-12之间");
                }
            }
        }

        [DisplayName("月内间隔")]
        [Category("年月时间")]
        [TypeConverter(typeof(MonthIntervalTypeConverter))]
        public Int16 MonthInterval
        {
            get
            {
                // Codes 0 to 4 are shown by name through MonthIntervalTypeConverter; the setter
                // itself writes any Int16 without a check.
                return _coreObject.Value<Int16>("m_iMonthInterval");
            }
            set
            {
                _coreObject["m_iMonthInterval"] = value;
            }
        }


        #endregion

        #region 属性 攻击防御力

        [DisplayName("攻击力")]
        [Category("基础能力")]
        public Int16 Attack
        {
            get
            {
                return _coreObject.Value<Int16>("m_iAttack");
            }
            set
            {
                _coreObject["m_iAttack"] = value;
            }
        }

        [DisplayName("防御力")]
        [Category("基础能力")]
        public Int16 Defence
        {
            get
            {
                return _coreObject.Value<Int16>("m_iDefense");
            }
            set
            {
                _coreObject["m_iDefense"] = value;
            }
        }
        #endregion

        #region 属性  侠客的能力
        [DisplayName("基本属性")]
        [Category("侠客能力")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroBaseProperties baseProperties
        {
            get
            {
                // Group 0 of m_PropertyGroupsNodeList; its m_GroupsNodwList array holds the seven
                // base properties.
                return new HeroBaseProperties((JArray)_coreObject["m_PropertyGroupsNodeList"][0]["m_GroupsNodwList"]);
            }
        }

        [DisplayName("基本功")]
        [Category("侠客能力")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroPowerProperties powerProperties
        {
            get
            {
                // Group 1 feeds the six base-skill rows.
                return new HeroPowerProperties((JArray)_coreObject["m_PropertyGroupsNodeList"][1]["m_GroupsNodwList"]);
            }
        }

        [DisplayName("专业")]
        [Category("侠客能力")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroWorkProperties workProperties
        {
            get
            {
                // Group 3 feeds the work rows; no property of this class shows group 2.
                return new HeroWorkProperties((JArray)_coreObject["m_PropertyGroupsNodeList"][3]["m_GroupsNodwList"]);
            }
        }

        [DisplayName("技艺")]
        [Category("侠客能力")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroSkillProperties skillProperties
        {
            get
            {
                // Group 4 feeds the nine skill rows.
                return new HeroSkillProperties((JArray)_coreObject["m_PropertyGroupsNodeList"][4]["m_GroupsNodwList"]);
            }
        }
        #endregion

        #region 游戏物品

        [DisplayName("行囊")]
        [Category("游戏物品")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public BackpackProperty backpack
        {
            get
            {
                // m_BackpackList must be an array of item objects; the wrapper lists one row per
                // element.
                return new BackpackProperty((JArray)_coreObject["m_BackpackList"]);
            }
        }

        #endregion
    }

    /// <summary>
    /// 天赋1类型转换器
    /// </summary>
    public class Talent1TypeConverter : DictionaryTypeConverter
    {
        /// <summary>
        /// Only codes 101 and 102 are selectable; any other stored first-talent code is shown as
        /// its number.
        /// </summary>
        public Talent1TypeConverter()
            : base()
        {
            _dic.Add(101, "刻苦耐劳");
            _dic.Add(102, "机敏聪慧");
        }
    }

    /// <summary>
    /// 天赋2类型转换器
    /// </summary>
    public class Talent2TypeConverter : DictionaryTypeConverter
    {
        public Talent2TypeConverter()
            : base()
        {
            // Codes 201 to 208 and 211 to 213 are listed. Codes 209 and 210 have no name, so a
            // save holding one of them shows it as its number.
            _dic.Add(201, "风流倜傥");
            _dic.Add(202, "臭味相投");
            _dic.Add(203, "筋骨坚实");
            _dic.Add(204, "柔若无骨");
            _dic.Add(205, "耳聪目明");
            _dic.Add(206, "动如脱兔");
            _dic.Add(207, "多愁善感");
            _dic.Add(208, "技艺高手");

            _dic.Add(211, "武器大师");
            _dic.Add(212, "搏击大师");
            _dic.Add(213, "武学奇才");
        }
    }

    /// <summary>
    /// 天赋3类型转换器
    /// </summary>
    public class Talent3TypeConverter : DictionaryTypeConverter
    {
        public Talent3TypeConverter()
            : base()
        {
            // Three third-talent codes, 301 to 303.
            _dic.Add(301, "侠义心肠");
            _dic.Add(302, "心如蛇蝎");
            _dic.Add(303, "带头大哥");
        }
    }

    /// <summary>
    /// 月内间隔类型转换器
    /// </summary>
    public class MonthIntervalTypeConverter : DictionaryTypeConverter
    {
        public MonthIntervalTypeConverter()
            : base()
        {
            // Keys 0 to 4 are the only values the month-interval drop-down offers.
            _dic.Add(0, "月初");
            _dic.Add(1, "上旬");
            _dic.Add(2, "中旬");
            _dic.Add(3, "下旬");
            _dic.Add(4, "月底");
        }
    }
}
