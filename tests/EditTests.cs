/*
 * Edits rows of the property grid the way a user typing into them would, then checks the JSON
 * written for slot 0. Each test loads save 0 and finds a row by its category and label path with
 * Select. It then pushes text through Type, which goes through the row's own TypeConverter, so
 * lookup lists, range checks and error messages run as they do in the grid. Shown reads the text
 * the grid would display for a row. The asserts then pick fields from the JSON that SaveSlot0
 * reads back after saving.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WuxiaSaveEditor.Tests
{
    /// <summary>
    /// Jobs 3 to 6 and 11, and the amounts and levels of jobs 7, 9 and 10: rows of the grid edited
    /// as the grid does it, then the save written by 保存存盘.
    /// </summary>
    public class EditTests
    {
        /// <summary>
        /// Types the text into the row: the row's converter, with the row as its context, turns it
        /// into the value that the row's descriptor sets.
        /// </summary>
        static void Type(GridItem row, string text)
        {
            // The GridItem is cast to the descriptor context, so converters that consult
            // context.Instance or the property get the same object the grid gives them.
            var context = (ITypeDescriptorContext)row;
            var pd = row.PropertyDescriptor;
            // ConvertFrom runs before SetValue. A text the converter refuses therefore throws
            // before anything is set, and the property keeps its old value, as the refused-talent
            // test checks.
            pd.SetValue(context.Instance, pd.Converter.ConvertFrom(context, CultureInfo.CurrentCulture, text));
        }

        static string Shown(GridItem row)
        {
            // The inverse of Type: the text the row shows for its current value, produced by the
            // same converter with the row as context.
            return row.PropertyDescriptor.Converter.ConvertToString((ITypeDescriptorContext)row, row.Value);
        }

        [Fact]
        public void BasicAttributesStoreTheChosenKeyInTheirOwnType()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                Type(game.Select("1.基本属性", "侠客的姓"), "萧");
                Type(game.Select("1.基本属性", "侠客的名"), "十一");
                Type(game.Select("1.基本属性", "金钱"), "500");
                Type(game.Select("1.基本属性", "玩家头像"), "<3>号头像");
                Type(game.Select("1.基本属性", "玩家模型"), "东方曦");
                Type(game.Select("1.基本属性", "天赋1"), "机敏聪慧");
                Type(game.Select("1.基本属性", "天赋2"), "武学奇才");
                Type(game.Select("1.基本属性", "天赋3"), "带头大哥");
                Type(game.Select("1.基本属性", "战斗难度"), "一代宗师");
                var json = game.SaveSlot0();
                // Name and money are joined so that three fields are checked in one assert; the
                // money text "500" is stored as the number 500.
                Assert.Equal("萧十一500", (string)json["m_strPlayerLastName"] + json["m_strPlayerName"] + json["m_iMoney"]);
                // Each typed display name becomes the key kept in the save. The icon and model
                // keys stay JSON strings, while the talent and difficulty keys are written as
                // integers.
                Assert.Equal(new JValue("900003"), json["m_PlayerIconID"]);
                Assert.Equal(new JValue("TL_eastxi"), json["m_strModelName"]);
                Assert.Equal(new JValue(102L), json["m_iTalent1ID"]);
                Assert.Equal(new JValue(213L), json["m_iTalent2ID"]);
                Assert.Equal(new JValue(303L), json["m_iTalent3ID"]);
                Assert.Equal(new JValue(3L), json["m_iBattleDifficulty"]);
            }
        }

        [Fact]
        public void TheTalentListsAreGameDataTalentRowsOfTheirSlot()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                foreach (var slot in new[] { "1", "2", "3" })
                {
                    var row = game.Select("1.基本属性", "天赋" + slot);
                    // TalentData rows hold the slot in column 1 and the display name in column 2.
                    // Each 天赋 row must offer exactly its slot's names, in file order.
                    var expected = Wuxia.GameData.TalentData.Where(t => t[1] == slot).Select(t => t[2]);
                    var offered = row.PropertyDescriptor.Converter.GetStandardValues((ITypeDescriptorContext)row).Cast<object>();
                    Assert.Equal(expected, offered.Select(v => row.PropertyDescriptor.Converter.ConvertToString((ITypeDescriptorContext)row, v)));
                    // The standard values are int keys, not names. The converter turns each key
                    // into its name, so the grid shows names while the property keeps numbers.
                    Assert.All(offered, v => Assert.IsType<int>(v));
                }
                // The loaded save's first talent is shown by its name, not its key.
                Assert.Equal("刻苦耐劳", Shown(game.Select("1.基本属性", "天赋1")));
            }
        }

        [Fact]
        public void AConverterRefusesATextNotInItsListAndShowsAnUnknownKeyAsItIs()
        {
            using (var game = new GameFolder())
            {
                var save = game.Load(0);
                var row = game.Select("1.基本属性", "天赋1");
                // The talent's key typed as text is not one of the listed names, so ConvertFrom
                // throws NotSupportedException and Talent1 stays 101.
                Assert.Throws<NotSupportedException>(() => Type(row, "101"));
                Assert.Equal(101, save.Talent1);
                // A key with no name in slot 1's list is shown as its plain number instead of
                // failing.
                save.Talent1 = 209;
                Assert.Equal("209", Shown(game.Select("1.基本属性", "天赋1")));
                // The loaded avatar is shown in the same bracketed form that the first test types.
                Assert.Equal("<1>号头像", Shown(game.Select("1.基本属性", "玩家头像")));
            }
        }

        [Fact]
        public void DateAndTimeKeepYearMonthSeasonAndClockInStep()
        {
            using (var game = new GameFolder())
            {
                var save = game.Load(0);
                // Assert.Throws needs the exact type, so a year of 0 must raise a plain Exception
                // whose message is the text the user sees.
                var year = Assert.Throws<Exception>(() => Type(game.Select("2.年月时间", "年份"), "0"));
                Assert.Equal("年份数字必须大于0", year.Message);
                Type(game.Select("2.年月时间", "年份"), "1");
                // The save's bout value depends on the year typed: year 1 gives m_iPlayBout 3 and
                // year 7 gives 1, and the test pins both.
                Assert.Equal(3, (int)game.SaveSlot0()["m_iPlayBout"]);
                Type(game.Select("2.年月时间", "年份"), "7");
                Assert.Equal(1, (int)game.SaveSlot0()["m_iPlayBout"]);

                foreach (var month in new[] { "0", "13" })
                {
                    var error = Assert.Throws<Exception>(() => Type(game.Select("2.年月时间", "月份[1-12]"), month));
                    Assert.Equal("月份必须在1-12之间", error.Message);
                }
                // m_iPlayBout is set back to 3 in the raw JObject, so the later edits start from a
                // known bout.
                game.Field<JObject>("_currentSaveObject")["m_iPlayBout"] = 3;
                Type(game.Select("2.年月时间", "月份[1-12]"), "8");
                Type(game.Select("2.年月时间", "月内间隔"), "月底");
                Type(game.Select("2.年月时间", "时刻"), "辰时");
                var json = game.SaveSlot0();
                // Expected fields in order: year 7, month 8, season 2, bout 1, interval 4 after
                // 月底, then m_iNowTime 5 and m_fNowTime 8 after 辰时. Season was never typed, so it
                // changed with the month edit.
                Assert.Equal("7 8 2 1 4 5 8", string.Join(" ", json["m_iYear"], json["m_iMonth"], json["m_iSeason"], json["m_iPlayBout"],
                                                            json["m_iMonthInterval"], json["m_iNowTime"], json["m_fNowTime"]));
                // The clock row offers twelve choices, even when GetStandardValues is called
                // without a context.
                Assert.Equal(12, game.Select("2.年月时间", "时刻").PropertyDescriptor.Converter.GetStandardValues().Count);
            }
        }

        [Fact]
        public void AttackAndDefence()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                Type(game.Select("3.基础能力", "攻击力"), "120");
                Type(game.Select("3.基础能力", "防御力"), "90");
                var json = game.SaveSlot0();
                // The typed numbers are written unchanged to m_iAttack and m_iDefense.
                Assert.Equal("120 90", json["m_iAttack"] + " " + json["m_iDefense"]);
            }
        }

        [Fact]
        public void HeroAbilitiesEditTheirNamedNodes()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                var work = game.Select("4.侠客能力", "专业");
                // 专业 is an expandable row whose children are the eight work skills. Labels are
                // compared after sorting, so the grid's display order does not matter.
                Assert.Equal(new[] { "挖矿", "打猎", "钓鱼", "采药", "炼丹", "打铁", "鉴定", "厨艺" }.OrderBy(l => l), work.GridItems.Cast<GridItem>().Select(i => i.Label).OrderBy(l => l));
                // Child counts of the other four ability groups.
                Assert.Equal(new[] { 7, 6, 9, 9 }, new[] { "基本属性", "基本功", "招式", "技艺" }.Select(g => game.Select("4.侠客能力", g).GridItems.Count));
                Type(game.Select("4.侠客能力", "专业", "厨艺", "现值"), "66");
                Type(game.Select("4.侠客能力", "专业", "厨艺", "经验"), "77");
                Type(game.Select("4.侠客能力", "专业", "厨艺", "最大值"), "88");
                Type(game.Select("4.侠客能力", "基本属性", "内力", "现值"), "55");
                var groups = game.SaveSlot0()["m_PropertyGroupsNodeList"];
                // Node 8 of group 3 is the node edited through the 厨艺 row; its value, experience
                // and maximum must all carry the typed numbers.
                var cooking = groups[3]["m_GroupsNodwList"][8];
                Assert.Equal("66 77 88", cooking["m_iValue"] + " " + cooking["m_iExp"] + " " + cooking["m_iMax"]);
                Assert.Equal(55, (int)groups[0]["m_GroupsNodwList"][6]["m_iValue"]);
                // The node next to it keeps its loaded 8, so each edit touches only its own node.
                Assert.Equal(8, (int)groups[3]["m_GroupsNodwList"][7]["m_iValue"]);
            }
        }

        [Fact]
        public void AmountsAndLevelsAcceptOnlyTheirValues()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                // SetValue with a non-numeric text does not throw, and 金创药 still holds 5 in the
                // written save.
                game.Select("5.人物属性", "行囊", "金创药").PropertyDescriptor.SetValue(null, "很多");
                Type(game.Select("5.人物属性", "行囊", "桂花糕"), "9");
                // Level 11 is outside 1 to 10 and refused, so the routine keeps its level 2 in the
                // save.
                var level = Assert.Throws<Exception>(() => Type(game.Select("6.武功心法", "武功", "基础剑法", "等级"), "11"));
                Assert.Equal("等级必须为1-10", level.Message);
                Type(game.Select("6.武功心法", "心法", "养气诀", "等级"), "10");
                // Any experience number is accepted and written to m_iAccumulationExp.
                Type(game.Select("6.武功心法", "心法", "养气诀", "经验"), "4321");
                var json = game.SaveSlot0();
                Assert.Equal("5 9", json["m_BackpackList"][0]["m_iAmount"] + " " + json["m_BackpackList"][1]["m_iAmount"]);
                Assert.Equal(2, (int)json["m_PlayerRoutineNodeList"][1]["m_iLV"]);
                Assert.Equal("10 4321", json["m_PlayerNeigongNodeList"][1]["m_iLV"] + " " + json["m_PlayerNeigongNodeList"][1]["m_iAccumulationExp"]);
            }
        }

        [Fact]
        public void NpcFriendlinessIsNamedAndKeptBetweenMinusOneAndHundred()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                // Friendliness rows are labelled with the NPC's name where one is known, and
                // otherwise with the number, as the 100999 row shows.
                Assert.Equal(new[] { "100999", "谷月轩", "赵雅儿" }.OrderBy(l => l), game.Select("7.人际关系", "NPC友好度").GridItems.Cast<GridItem>().Select(i => i.Label).OrderBy(l => l));
                // 101 is outside [-1,100] and throws, so 谷月轩 keeps its 60.
                var error = Assert.Throws<Exception>(() => Type(game.Select("7.人际关系", "NPC友好度", "谷月轩"), "101"));
                Assert.Equal("人际关系数值为[-1,100]", error.Message);
                Type(game.Select("7.人际关系", "NPC友好度", "赵雅儿"), "-1");
                Type(game.Select("7.人际关系", "NPC友好度", "100999"), "100");
                var npcs = game.SaveSlot0()["m_NpcFriendlyNodeList"];
                // Save order is unchanged: the untouched 60, then the two edits at the ends of the
                // range.
                Assert.Equal("60 -1 100", string.Join(" ", npcs.Select(n => n["m_iFriendly"])));
            }
        }
    }
}
