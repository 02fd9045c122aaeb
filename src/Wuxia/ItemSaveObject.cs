/*
 * Builds inventory entries from ItemData rows. GetAll turns each tab-split row into an object that
 * keeps the whole row. ToJson later maps fixed column positions into the save format and wraps the
 * item node with an amount of 1. ToJson needs at least 32 columns, with numeric text in every
 * column passed to int.Parse.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace WuxiaSaveEditor.Wuxia
{
    public class ItemSaveObject
    {
        public int Id { get;  set; }

        public string Name { get;  set; }

        public string Tip { get;  set; }

        /// <summary>
        /// Holds the full source row; it is set only in _getArray and read by position in ToJson.
        /// </summary>
        private string[] _data;

        public JObject ToJson()
        {
            char[] splits = new char[] { '(', ',', ')' };
            JObject item = new JObject();
            item.Add("m_iItemID", Id);
            item.Add("m_strItemName", Name);
            item.Add("m_iItemKind", int.Parse(_data[2]));
            item.Add("m_iItemType", int.Parse(_data[3]));
            item.Add("m_strIcon", _data[4]);
            // Row text marks line breaks as "<br>", and they become real newlines in the tip.
            item.Add("m_strTip", _data[5].Replace("<br>", "\n"));
            item.Add("m_iItemBuy", int.Parse(_data[6]));
            item.Add("m_iItemSell", int.Parse(_data[7]));
            item.Add("m_iItemStack", int.Parse(_data[8]));
            item.Add("m_iMixStack", int.Parse(_data[9]));
            item.Add("m_iItemUse", int.Parse(_data[10]));
            item.Add("m_iUseTime", int.Parse(_data[11]));
            item.Add("m_iAddType", int.Parse(_data[12]));


            item.Add("m_iUseMsgID", int.Parse(_data[25]));
            item.Add("m_iArtistryID", int.Parse(_data[26]));
            item.Add("m_iAmsType", int.Parse(_data[27]));
            JArray npcList = new JArray();
            // A value of zero or one character means no likes. Otherwise entries are separated by
            // '*', and each has the form "(7,20)", which gives NPC 7 with value 20.
            if (_data[28].Length > 1)
            {
                string[] npcLikes = _data[28].Split(new char[] { '*' });
                foreach (string s in npcLikes)
                {
                    JObject jo = new JObject();
                    string[] npcLike = s.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                    jo["m_iNpcID"] = int.Parse(npcLike[0]);
                    jo["m_iValue"] = int.Parse(npcLike[1]);
                    npcList.Add(jo);
                }
            }
            item.Add("m_strNpcLikeList", npcList);
            JArray useLimits = new JArray();
            // Only exactly three numbers form a limit: "(3,2,50)" gives type 3, index 2 and value
            // 50. Any other count leaves the list empty.
            string[] useLimit = _data[29].Split(splits, StringSplitOptions.RemoveEmptyEntries);
            if (useLimit.Length == 3)
            {
                JObject jo = new JObject();
                jo["m_iType"] = int.Parse(useLimit[0]);
                jo["m_iInde"] = int.Parse(useLimit[1]);
                jo["m_iValue"] = int.Parse(useLimit[2]);
                useLimits.Add(jo);
            }
            item.Add("m_UseLimitNodeList", useLimits);
            JArray items = new JArray();
            // Columns 13 to 24 hold three effect groups of four values: type, recovery type, value
            // and message id, starting at 13, 17 and 21. A type of zero or less skips its group.
            for (int i = 13; i <= 21; i += 4)
            {
                int effectType = int.Parse(_data[i]);
                if (effectType > 0)
                {
                    JObject itemObj = new JObject();
                    itemObj["m_iItemType"] = effectType;
                    itemObj["m_iRecoverType"] = int.Parse(_data[i + 1]);
                    itemObj["m_iValue"] = int.Parse(_data[i + 2]);
                    itemObj["m_iMsgID"] = int.Parse(_data[i + 3]);
                    items.Add(itemObj);
                }
            }

            item.Add("m_ItmeEffectNodeList", items);
            item.Add("m_strStatusTip", _data[30]);

            item.Add("m_iLock", int.Parse(_data[31]));

            return new JObject
            {
                {"m_iAmount", 1},
                {"_ItemDataNode",  item          }
            };
        }

        public override string ToString()
        {
            return Name;
        }


        public static ItemSaveObject[] GetAll()
        {
            return _getArray(GameData.Items);
        }

        private static ItemSaveObject[] _getArray(List<string[]> data)
        {
            List<ItemSaveObject> rs = new List<ItemSaveObject>();
            foreach (string[] s in data)
            {
                rs.Add(new ItemSaveObject() { Id = int.Parse(s[0]), Name = s[1], Tip = s[5], _data = s });
            }
            return rs.ToArray();
        }
    }
}
