/*
 * Exercises the grid's right-click menu, which adds and removes backpack items, titles, routines,
 * inner arts and team members. Offered selects a row, calls MainForm's private Opening handler by
 * reflection, and reports which menu items stay available. The other tests queue index picks in
 * Picks and set Confirm for yes/no prompts before clicking menu items. They then compare the
 * recorded Messages and the saved JSON.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WuxiaSaveEditor.Tests
{
    /// <summary>
    /// Jobs 7 to 10 and 12: the grid's right-click menu, its 删除, 添加 and 添加 (高级), and the save
    /// written by 保存存盘.
    /// </summary>
    public class MenuTests
    {
        static string Offered(GameFolder game, params string[] labels)
        {
            game.Select(labels);
            var e = new CancelEventArgs();
            // The handler is private, so it is called through reflection with a null sender; it
            // sets Cancel when the selected row has no menu.
            typeof(MainForm).GetMethod("contextMenuRemove_Opening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game.Form, new object[] { null, e });
            // A cancelled menu offers nothing, which is reported as an empty string.
            if (e.Cancel)
                return "";
            // Available is read instead of Visible because the menu is never shown on screen. The
            // order is fixed as remove, add, then advanced add.
            return string.Join(",", new[] { "tsMenuItemRemove", "tsMenuItemAdd", "tsMenuItemAddEx" }
                .Select(n => game.Field<ToolStripMenuItem>(n)).Where(i => i.Available).Select(i => i.Text));
        }

        [Fact]
        public void TheMenuOffersWhatTheRowAllows()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                // The grid's old-style ContextMenu property stays unset.
                Assert.Null(game.Field<PropertyGrid>("pgSave").ContextMenu);
                Assert.Equal("", Offered(game, "1.基本属性", "金钱"));
                Assert.Equal("", Offered(game, "7.人际关系", "NPC友好度"));
                Assert.Equal("添加", Offered(game, "5.人物属性", "行囊"));
                Assert.Equal("删除", Offered(game, "5.人物属性", "行囊", "金创药"));
                Assert.Equal("添加", Offered(game, "5.人物属性", "头衔"));
                // Routine, inner-art and team lists also offer the advanced add; the backpack and
                // titles do not.
                Assert.Equal("添加,添加 (高级)", Offered(game, "6.武功心法", "武功"));
                Assert.Equal("删除", Offered(game, "6.武功心法", "武功", "基础剑法"));
                Assert.Equal("添加,添加 (高级)", Offered(game, "6.武功心法", "心法"));
                Assert.Equal("删除", Offered(game, "6.武功心法", "心法", "吐纳术"));
                Assert.Equal("添加,添加 (高级)", Offered(game, "7.人际关系", "队伍成员"));
                Assert.Equal("删除", Offered(game, "7.人际关系", "队伍成员", "谷月轩"));
            }
        }

        [Fact]
        public void BackpackAddsNewItemsAtOneAndRemovesAfterConfirming()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                game.Select("5.人物属性", "行囊");
                // The first pick is already owned and gets the one refusal message, so only the
                // second item is added.
                game.Picks.Enqueue(new[] { 0, 1 });
                game.Click("tsMenuItemAdd");
                Assert.Equal("你已经拥有[金创药],不能重复添加", game.Messages.Single());
                game.Select("5.人物属性", "行囊", "桂花糕");
                // With the prompt declined, 桂花糕 stays; the prompt shows the item's name and
                // amount.
                game.Confirm = false;
                game.Click("tsMenuItemRemove");
                Assert.Equal("请再次确认是否要删除物品: 桂花糕[数量:2]", game.Messages.Last());
                game.Confirm = true;
                game.Select("5.人物属性", "行囊", "桂花糕");
                game.Click("tsMenuItemRemove");
                var backpack = game.SaveSlot0()["m_BackpackList"];
                // After the confirmed removal, only 10001 and the newly added 10002 remain.
                Assert.Equal(new[] { 10001, 10002 }, backpack.Select(i => (int)i["_ItemDataNode"]["m_iItemID"]));
                var added = Wuxia.ItemSaveObject.GetAll()[1].ToJson();
                // The added entry equals the catalogue's own JSON for that item, with amount 1 and
                // its two-line tip.
                Assert.True(JToken.DeepEquals(added, backpack[1]));
                Assert.Equal(1, (int)added["m_iAmount"]);
                Assert.Equal("少林秘药\n恢复内力100", (string)added["_ItemDataNode"]["m_strTip"]);
            }
        }

        [Fact]
        public void TitlesAreAddedOnce()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                game.Select("5.人物属性", "头衔");
                // The first pick is a title already held and is refused; the other is appended,
                // giving ids 1 and 3.
                game.Picks.Enqueue(new[] { 0, 2 });
                game.Click("tsMenuItemAdd");
                Assert.Equal("你已经获得[初入江湖]了,不能重复添加", game.Messages.Single());
                Assert.Equal(new[] { 1, 3 }, game.SaveSlot0()["m_TitleIDList"].Select(t => (int)t));
                // A title row shows the title's description as its value.
                Assert.Equal("常为百姓打抱不平", game.Select("5.人物属性", "头衔", "行侠仗义").Value);
            }
        }

        [Fact]
        public void RoutinesKeepTheOneInUseAndAreLearntOnce()
        {
            using (var game = new GameFolder())
            {
                // The flag is static, so it outlives a single form and is set here. Setting it
                // makes the advanced-add warning appear exactly once across both clicks below.
                typeof(MainForm).GetField("_firstUseExFunction", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
                game.Load(0);
                game.Select("6.武功心法", "武功", "太祖长拳");
                game.Click("tsMenuItemRemove");
                // The routine in use cannot be removed.
                Assert.Equal("当前使用的武功不能被删除", game.Messages.Last());
                game.Select("6.武功心法", "武功", "基础剑法");
                game.Click("tsMenuItemRemove");
                Assert.Equal("请再次确认是否要删除武功: 基础剑法", game.Messages.Last());

                game.Select("6.武功心法", "武功");
                game.Picks.Enqueue(new[] { 0, 2 });
                game.Click("tsMenuItemAdd");
                Assert.Equal("你已经学会[太祖长拳],不能重复添加", game.Messages.Last());
                // Two advanced adds with one pick each.
                foreach (var pick in new[] { 0, 1 })
                {
                    game.Select("6.武功心法", "武功");
                    game.Picks.Enqueue(new[] { pick });
                    game.Click("tsMenuItemAddEx");
                }
                Assert.Single(game.Messages, "高级功能可能对游戏产生不可预知的影响,请做好备份,谨慎使用.");
                var routines = game.SaveSlot0()["m_PlayerRoutineNodeList"];
                // A normal add starts at level 1 with no experience, and an advanced add at level
                // 10 with 100000.
                Assert.Equal("1001:2:120 1003:1:0 2001:10:100000 2002:10:100000",
                             string.Join(" ", routines.Select(r => r["m_iRoutineID"] + ":" + r["m_iLV"] + ":" + r["m_iAccumulationExp"])));
            }
        }

        [Fact]
        public void InnerArtsKeepTheOneInUseAndStopAtNinetyNine()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                game.Select("6.武功心法", "心法", "吐纳术");
                game.Click("tsMenuItemRemove");
                Assert.Equal("当前使用的心法不能被删除", game.Messages.Last());
                game.Select("6.武功心法", "心法", "养气诀");
                game.Click("tsMenuItemRemove");

                var neigongs = (JArray)game.Field<JObject>("_currentSaveObject")["m_PlayerNeigongNodeList"];
                // Pads the raw inner-art list to 98 entries, so one more add reaches the limit of
                // 99.
                for (int id = 5000; neigongs.Count < 98; id++)
                    neigongs.Add(new JObject { { "m_iNeigongID", id }, { "m_strNeigongName", "功" + id } });
                game.Select("6.武功心法", "心法");
                game.Picks.Enqueue(new[] { 0, 1, 2 });
                game.Click("tsMenuItemAdd");
                // Skip(2) passes over the two messages from the removal clicks. Pick 0 is refused
                // as a duplicate, pick 1 becomes entry 99, and pick 2 hits the limit.
                Assert.Equal(new[] { "你已经学会[吐纳术],不能重复添加", "功体心法最多只能99个,请删除一个再添加." }, game.Messages.Skip(2));
                neigongs = (JArray)game.SaveSlot0()["m_PlayerNeigongNodeList"];
                Assert.Equal(99, neigongs.Count);
                // The appended node matches the catalogue's ToJson(false) for pick 1, at level 1
                // with no experience.
                Assert.True(JToken.DeepEquals(Wuxia.NeigongSaveObject.GetAll()[1].ToJson(false), neigongs.Last()));
                Assert.Equal("养气诀:1:0", neigongs.Last()["m_strNeigongName"] + ":" + neigongs.Last()["m_iLV"] + ":" + neigongs.Last()["m_iAccumulationExp"]);
            }
        }

        [Fact]
        public void TeamKeepsThePlayerRefusesDuplicatesAndStopsAtTen()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                game.Select("7.人际关系", "队伍成员", "猪脚");
                game.Click("tsMenuItemRemove");
                // 猪脚 is the player's own entry and can never be removed.
                Assert.Equal("猪脚不可能离队!", game.Messages.Last());
                game.Select("7.人际关系", "队伍成员", "谷月轩");
                game.Click("tsMenuItemRemove");
                Assert.Equal("请再次确认是否要踢出队友: 谷月轩", game.Messages.Last());

                game.Select("7.人际关系", "队伍成员");
                game.Picks.Enqueue(new[] { 0, 1 });
                game.Click("tsMenuItemAdd");
                game.Select("7.人际关系", "队伍成员");
                game.Picks.Enqueue(new[] { 0, 1 });
                game.Click("tsMenuItemAddEx");
                game.Select("7.人际关系", "队伍成员");
                game.Picks.Enqueue(new[] { 1 });
                game.Click("tsMenuItemAdd");
                // Re-adding a member already in the team is refused with its name in the message.
                Assert.Equal("[荆棘]已经是你的队友了,不能重复添加", game.Messages.Last());
                Assert.Equal(new[] { 100000, 100015, 100016, 100092, 100098 }, game.SaveSlot0()["m_teamMemberList"].Select(t => (int)t));

                var team = (JArray)game.Field<JObject>("_currentSaveObject")["m_teamMemberList"];
                // Pads the raw team array to 10 with ids 1, 2, and so on, so the next add is
                // refused and the count stays 10.
                for (int id = 1; team.Count < 10; id++)
                    team.Add(id);
                game.Select("7.人际关系", "队伍成员");
                game.Picks.Enqueue(new[] { 2 });
                game.Click("tsMenuItemAdd");
                Assert.Equal("队友最多只能10个,请踢出一个再添加.", game.Messages.Last());
                Assert.Equal(10, game.SaveSlot0()["m_teamMemberList"].Count());
            }
        }
    }
}
