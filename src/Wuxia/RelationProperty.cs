/*
 * Shows one NPC relationship from save JSON as an editable short value. The constructor labels the
 * property with a character name looked up by NPC id, falling back to the id itself. GetValue and
 * SetValue work in place on the entry's m_iFriendly field. Edits are limited to -1 through 100,
 * and the fixed description explains that 100 is the highest value and -1 means stranger.
 */
using System;
using Newtonsoft.Json.Linq;
using WuxiaSaveEditor.Custom;

namespace WuxiaSaveEditor.Wuxia
{
    public class RelationProperty : CustomPropertyDescriptor
    {
        /// <summary>
        /// GetRealName must be static because it runs in the base constructor call, before the
        /// instance exists. The NPC id is turned into a string so it can be matched against the
        /// string cases.
        /// </summary>
        public RelationProperty(JObject item) : base(item, GetRealName(item["m_iNpcID"].ToString())) { }

        public override object GetValue(object component)
        {
            // Converts the JSON number to short so the returned value matches the declared
            // PropertyType.
            return JsonToken["m_iFriendly"].ToObject<short>();
        }

        public override Type PropertyType
        {
            get
            {
                return typeof(short);
            }
        }

        public override void SetValue(object component, object value)
        {
            short i;
            // Text that does not parse as a short, including numbers outside -32768 to 32767, is
            // ignored without notice. A parsed number outside -1 to 100 throws, and the stored
            // value stays unchanged.
            if (short.TryParse(value.ToString(), out i))
            {
                // Both ends are inclusive: -1 and 100 are stored, while -2 or 101 throw.
                if (i >= -1 && i <= 100)
                    JsonToken["m_iFriendly"] = i;
                else
                    throw new Exception("人际关系数值为[-1,100]");
            }
        }

        public override string Description
        {
            get
            {
                return "人际关系数值为-1到100,100最高,-1为陌生";
            }
        }

        /// <summary>
        /// Maps known NPC ids to display names through a fixed switch. Any other id is returned
        /// unchanged, so "100999" displays as "100999"; a character missing from the table needs a
        /// new case here to get a name.
        /// </summary>
        private static string GetRealName(string id)
        {
            string name = id;
            // Matching is exact on the string, so an id with a leading zero or surrounding spaces
            // misses every case.
            switch (id)
            {
                case "100008":
                    name = "乾达婆(香儿)";
                    break;
                case "100015":
                    name = "谷月轩";
                    break;
                case "100016":
                    name = "荆棘";
                    break;
                case "100017":
                    name = "无暇子";
                    break;
                case "100019":
                    name = "老胡";
                    break;
                case "100021":
                    name = "王蓉";
                    break;
                case "100026":
                    name = "醉仙";
                    break;
                case "100027":
                    name = "橘叟";
                    break;
                case "100028":
                    name = "神医";
                    break;
                case "100029":
                    name = "仙音";
                    break;
                case "100030":
                    name = "书生";
                    break;
                case "100031":
                    name = "丹青";
                    break;
                case "100033":
                    name = "沈澜";
                    break;
                case "100035":
                    name = "沈湘芸";
                    break;
                case "100036":
                    name = "古实";
                    break;
                case "100037":
                    name = "方云华";
                    break;
                case "100043":
                    name = "虚真";
                    break;
                case "100054":
                    name = "任清璇";
                    break;
                case "100055":
                    name = "赵雅儿";
                    break;
                case "100056":
                    name = "纪玟";
                    break;
                case "100057":
                    name = "秦红殇";
                    break;
                case "100058":
                    name = "蓝婷";
                    break;
                case "100059":
                    name = "史燕";
                    break;
                case "100060":
                    name = "齐丽";
                    break;
                case "100061":
                    name = "风吹雪";
                    break;
                case "100062":
                    name = "风吹雪(男)";
                    break;
                case "100065":
                    name = "史纲";
                    break;
                case "100066":
                    name = "史义";
                    break;
                case "100072":
                    name = "西门峰";
                    break;
                case "100075":
                    name = "江瑜";
                    break;
                case "100078":
                    name = "关伟";
                    break;
                case "100081":
                    name = "唐冠南";
                    break;
                case "100082":
                    name = "唐中慧";
                    break;
                case "100085":
                    name = "夏侯非";
                    break;
                case "100089":
                    name = "商仲仁";
                    break;
                case "100091":
                    name = "杨云";
                    break;
                case "100092":
                    name = "傅剑寒";
                    break;
                case "100094":
                    name = "任剑南";
                    break;
                case "100096":
                    name = "巩光杰";
                    break;
                case "100098":
                    name = "萧遥";
                    break;
                case "100134":
                    name = "徐子易";
                    break;
                case "100135":
                    name = "徐子骐";
                    break;
                case "100297":
                    name = "陆少临";
                    break;
                case "100299":
                    name = "燕宇";
                    break;
                case "100419":
                    name = "花痴";
                    break; 
            }
            return name;
        }

    }
}
