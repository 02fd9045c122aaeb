/*
 * Adapts a save file's root JObject for a property grid. Each scalar property reads or writes one
 * named key directly on the object given to the constructor, so an edit lands in that JSON at once
 * with no separate commit step. A few setters validate their input or update related keys
 * together, and those keys drift apart if written elsewhere without them. List-valued properties
 * build a fresh wrapper around the live JArray on every read, so the grid can expand the elements
 * and act on them in place. The numeric prefixes on the Category names fix the order in which the
 * grid sorts its groups.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WuxiaSaveEditor.Custom;

namespace WuxiaSaveEditor.Wuxia
{
    public class SaveObject
    {
        /// <summary>
        /// Shared with every wrapper this class hands out; nothing is copied, so all edits reach
        /// this same object.
        /// </summary>
        JObject _coreObject;
        /// <summary>
        /// Passed to HeroProperties together with the property group of the matching category.
        /// </summary>
        string[] _baseNames = new string[] { "实战", "武学", "道德", "名声", "悟性", "气血", "内力" };
        string[] _powerNames = new string[] { "眼功", "耳功", "软功", "硬功", "轻功", "内功" };
        string[] _stanceNames = new string[] { "拳掌", "指爪", "腿法", "剑法", "刀法", "棍法", "短柄", "暗器", "琴功" };
        string[] _workNames = new string[] { "挖矿", "打猎", "钓鱼", "采药", "炼丹", "打铁", "鉴定", null, "厨艺" };
        string[] _skillNames = new string[] { "乐理", "棋艺", "毒术", "医术", "绘画", "书法", "酒艺", "花卉", "茶道" };

        public SaveObject(JObject coreObject)
        {
            _coreObject = coreObject;
        }
        /// <summary>
        /// Most scalar properties are plain pass-throughs: the getter reads the key with
        /// Value&lt;T&gt; and the setter replaces the token under that key.
        /// </summary>
        [Category("1.基本属性")]
        [DisplayName("侠客的姓")]
        public string LastName
        {
            get
            {
                return _coreObject.Value<string>("m_strPlayerLastName");
            }
            set
            {
                _coreObject["m_strPlayerLastName"] = value;
            }
        }
        [Category("1.基本属性")]
        [DisplayName("侠客的名")]
        public string FirstName
        {
            get
            {
                return _coreObject.Value<string>("m_strPlayerName");
            }
            set
            {
                _coreObject["m_strPlayerName"] = value;
            }
        }
        [Category("1.基本属性")]
        [DisplayName("玩家头像")]
        [TypeConverter(typeof(PlayerIconTypeConverter))]
        public string PlayerIcon
        {
            get
            {
                return _coreObject.Value<string>("m_PlayerIconID");
            }
            set
            {
                _coreObject["m_PlayerIconID"] = value;
            }
        }
        [Category("1.基本属性")]
        [DisplayName("玩家模型")]
        [TypeConverter(typeof(PlayerModelTypeConverter))]
        public string PlayerModel
        {
            get
            {
                return _coreObject.Value<string>("m_strModelName");
            }
            set
            {
                _coreObject["m_strModelName"] = value;
            }
        }
        [Category("1.基本属性")]
        [DisplayName("金钱")]
        public int Money
        {
            get
            {
                return _coreObject.Value<int>("m_iMoney");
            }
            set
            {
                _coreObject["m_iMoney"] = value;
            }
        }
        [Category("1.基本属性")]
        [DisplayName("天赋1")]
        [TypeConverter(typeof(Talent1TypeConverter))]
        public int Talent1
        {
            get
            {
                return _coreObject.Value<int>("m_iTalent1ID");
            }
            set
            {
                _coreObject["m_iTalent1ID"] = value;
            }
        }
        [Category("1.基本属性")]
        [DisplayName("天赋2")]
        [TypeConverter(typeof(Talent2TypeConverter))]
        public int Talent2
        {
            get
            {
                return _coreObject.Value<int>("m_iTalent2ID");
            }
            set
            {
                _coreObject["m_iTalent2ID"] = value;
            }
        }
        [Category("1.基本属性")]
        [DisplayName("天赋3")]
        [TypeConverter(typeof(Talent3TypeConverter))]
        public int Talent3
        {
            get
            {
                return _coreObject.Value<int>("m_iTalent3ID");
            }
            set
            {
                _coreObject["m_iTalent3ID"] = value;
            }
        }
        [Category("1.基本属性")]
        [DisplayName("战斗难度")]
        [TypeConverter(typeof(BattleDifficultyTypeConverter))]
        public int BattleDifficulty
        {
            get
            {
                return _coreObject.Value<int>("m_iBattleDifficulty");
            }
            set
            {
                _coreObject["m_iBattleDifficulty"] = value;
            }
        }


        [Category("2.年月时间")]
        [DisplayName("年份")]
        public short Year
        {
            get
            {
                return _coreObject.Value<short>("m_iYear");
            }
            set
            {
                // Zero or negative years are refused before anything is written, so an invalid
                // edit leaves the save untouched.
                if (value <= 0)
                    throw new Exception("年份数字必须大于0");
                // Writing only on a real change leaves m_iPlayBout alone when the same year is
                // committed again; a different year resets it to 1.
                if (_coreObject.Value<short>("m_iYear") != value)
                {
                    _coreObject["m_iYear"] = value;
                    _coreObject["m_iPlayBout"] = 1;
                }
            }
        }
        [Category("2.年月时间")]
        [DisplayName("月份[1-12]")]
        public short Month
        {
            get
            {
                return _coreObject.Value<short>("m_iMonth");
            }
            set
            {
                // Out-of-range months throw before any key is changed.
                if (value < 1 || value > 12)
                    throw new Exception("月份必须在1-12之间");

                if (_coreObject.Value<short>("m_iMonth") != value)
                {
                    _coreObject["m_iMonth"] = value;
                    // Integer division maps months 1-3 to 0, 4-6 to 1, 7-9 to 2 and 10-12 to 3.
                    // For example, month 8 gives (8-1)/3 = 2. Setting m_iMonth by another route
                    // would leave m_iSeason out of step.
                    _coreObject["m_iSeason"] = ((value - 1) / 3);
                    _coreObject["m_iPlayBout"] = 1;
                }
            }
        }
        [Category("2.年月时间")]
        [DisplayName("月内间隔")]
        [TypeConverter(typeof(MonthIntervalTypeConverter))]
        public int MonthInterval
        {
            get
            {
                return _coreObject.Value<int>("m_iMonthInterval");
            }
            set
            {
                _coreObject["m_iMonthInterval"] = value;
            }
        }
        [Category("2.年月时间")]
        [DisplayName("时刻")]
        [TypeConverter(typeof(TimeTypeConverter))]
        public int NowTime
        {
            get
            {
                return _coreObject.Value<int>("m_iNowTime");
            }
            set
            {
                _coreObject["m_iNowTime"] = value;
                // The float time is kept in step with the integer one: value 1 gives 0 and value 7
                // gives (7-1)*2 = 12.
                _coreObject["m_fNowTime"] = (value - 1) * 2F;
            }
        }


        [Category("3.基础能力")]
        [DisplayName("攻击力")]
        public short Attack
        {
            get
            {
                return _coreObject.Value<short>("m_iAttack");
            }
            set
            {
                _coreObject["m_iAttack"] = value;
            }
        }
        [Category("3.基础能力")]
        [DisplayName("防御力")]
        public short Defence
        {
            get
            {
                return _coreObject.Value<short>("m_iDefense");
            }
            set
            {
                _coreObject["m_iDefense"] = value;
            }
        }



        [Category("4.侠客能力")]
        [DisplayName("基本属性")]
        [Description("基本属性")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperties baseProperties
        {
            get
            {
                // Groups are taken by fixed position 0 to 4 in m_PropertyGroupsNodeList, so a save
                // with fewer groups makes these getters throw. The as cast yields null when the
                // entry is not an array. A new wrapper is built on every read, over the same live
                // array.
                return new HeroProperties(_coreObject["m_PropertyGroupsNodeList"][0]["m_GroupsNodwList"] as JArray, "基本属性", _baseNames);
            }
        }
        [Category("4.侠客能力")]
        [DisplayName("基本功")]
        [Description("侠客基本功属性")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperties powerProperties
        {
            get
            {
                // Position 1 is the group paired with _powerNames.
                return new HeroProperties(_coreObject["m_PropertyGroupsNodeList"][1]["m_GroupsNodwList"] as JArray, "侠客基本功属性", _powerNames);
            }
        }
        [Category("4.侠客能力")]
        [DisplayName("招式")]
        [Description("侠客招式属性")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperties stanceProperties
        {
            get
            {
                // Position 2 is the group paired with _stanceNames.
                return new HeroProperties(_coreObject["m_PropertyGroupsNodeList"][2]["m_GroupsNodwList"] as JArray, "侠客招式属性", _stanceNames);
            }
        }
        [Category("4.侠客能力")]
        [DisplayName("专业")]
        [Description("侠客专业属性")]
        [TypeConverter(typeof(ExpandableObjectConverter))]

        public HeroProperties workProperties
        {
            get
            {
                // Position 3 is paired with _workNames, whose eighth entry is null.
                return new HeroProperties(_coreObject["m_PropertyGroupsNodeList"][3]["m_GroupsNodwList"] as JArray, "侠客专业属性", _workNames);
            }
        }
        [Category("4.侠客能力")]
        [DisplayName("技艺")]
        [Description("侠客技艺属性")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeroProperties skillProperties
        {
            get
            {
                // Position 4 is the group paired with _skillNames.
                return new HeroProperties(_coreObject["m_PropertyGroupsNodeList"][4]["m_GroupsNodwList"] as JArray, "侠客技艺属性", _skillNames);
            }
        }

        [Category("5.人物属性")]
        [DisplayName("行囊")]
        [Description("行囊物品集合")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ArrayTypeDescriptor<ItemProperty> backpack
        {
            get
            {
                // When the grid expands this entry, ArrayTypeDescriptor builds one ItemProperty
                // per element of m_BackpackList. If the key is missing or is not an array, the
                // wrapper holds null.
                return new ArrayTypeDescriptor<ItemProperty>(_coreObject["m_BackpackList"] as JArray, "所有行囊物品");
            }
        }
        [Category("5.人物属性")]
        [DisplayName("头衔")]
        [Description("所有拥有头衔")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ArrayTypeDescriptor<TitleProperty> titles
        {
            get
            {
                // Each element of m_TitleIDList becomes a TitleProperty, which looks the ID up in
                // the title table to get its name and text.
                return new ArrayTypeDescriptor<TitleProperty>(_coreObject["m_TitleIDList"] as JArray, "所有拥有头衔");
            }
        }
        [Category("6.武功心法")]
        [DisplayName("武功")]
        [Description("点击右键添加新的武功")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public RoutineProperties<RoutineProperty> routines
        {
            get
            {
                // RoutineProperties takes the per-entry descriptor type as its type argument, so
                // routines and neigongs share it with different element types.
                return new RoutineProperties<RoutineProperty>(_coreObject["m_PlayerRoutineNodeList"] as JArray, "已学的武功");
            }
        }
        [Category("6.武功心法")]
        [DisplayName("心法")]
        [Description("点击右键添加新的心法")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public RoutineProperties<NeigongProperty> neigongs
        {
            get
            {
                return new RoutineProperties<NeigongProperty>(_coreObject["m_PlayerNeigongNodeList"] as JArray, "已学的心法");
            }
        }
        [Category("7.人际关系")]
        [DisplayName("NPC友好度")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ArrayTypeDescriptor<RelationProperty> relations
        {
            get
            {
                // One RelationProperty is built for each element of m_NpcFriendlyNodeList whenever
                // the grid asks for properties.
                return new ArrayTypeDescriptor<RelationProperty>(_coreObject["m_NpcFriendlyNodeList"] as JArray, "所有NPC的友好度");
            }
        }
        [Category("7.人际关系")]
        [DisplayName("队伍成员")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ArrayTypeDescriptor<TeamMemberProperty> teamMembers
        {
            get
            {
                // Each member ID becomes a TeamMemberProperty, whose name is resolved from both
                // member tables.
                return new ArrayTypeDescriptor<TeamMemberProperty>(_coreObject["m_teamMemberList"] as JArray, "所有队伍成员");
            }
        }
    }
}
