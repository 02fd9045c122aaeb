/*
 * Checks the data tables the editor reads at start. Every GameData section must load with more
 * than one row. The catalogues built from those sections (routines, inner arts, team members,
 * titles, items) must hold one entry per data row. The second test checks how the list columns of
 * an ItemData row become JSON arrays of NPC likes, use limits and effects, and that these arrays
 * are empty when the row has none.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using WuxiaSaveEditor.Wuxia;

namespace WuxiaSaveEditor.Tests
{
    /// <summary>
    /// The editor's own GameData.txt and ItemData.txt, read as the program reads them.
    /// </summary>
    public class GameDataTests
    {
        [Fact]
        public void EverySectionTheEditorReadsIsShippedAndParses()
        {
            using (new GameFolder())
            {
                GameData.LoadGameData();
                Assert.All(new[] { GameData.RoutineData, GameData.RoutineDataEx, GameData.NeigongData, GameData.NeigongDataEx,
                                   GameData.TalentData, GameData.TeamMember, GameData.TeamMemberEx, GameData.Title },
                           rows => Assert.True(rows.Count > 1));
                Assert.Equal(new[] { "1", "2", "3" }, GameData.TalentData.Select(t => t[1]).Distinct());
                // Each catalogue is split into normal and Ex entries, and together the two cover
                // every row of both sections.
                Assert.Equal(GameData.RoutineData.Count + GameData.RoutineDataEx.Count, RoutineSaveObject.GetAll().Length + RoutineSaveObject.GetAllEx().Length);
                Assert.Equal(GameData.NeigongData.Count + GameData.NeigongDataEx.Count, NeigongSaveObject.GetAll().Length + NeigongSaveObject.GetAllEx().Length);
                Assert.Equal(GameData.TeamMember.Count + GameData.TeamMemberEx.Count, TeamMemberSaveObject.GetAll().Length + TeamMemberSaveObject.GetAllEx().Length);
                Assert.Equal(GameData.Title.Count, TitleSaveObject.GetAll().Length);
                // Team member and title rows must have exactly three columns.
                Assert.All(GameData.TeamMember, m => Assert.Equal(3, m.Length));
                Assert.All(GameData.Title, m => Assert.Equal(3, m.Length));

                var items = ItemSaveObject.GetAll();
                // ItemData.txt starts with a header line, so there is one item for each remaining
                // line.
                Assert.Equal(File.ReadAllLines("ItemData.txt").Length - 1, items.Length);
                // Each item's id is repeated in the nested _ItemDataNode.m_iItemID of its JSON.
                Assert.All(items, i => Assert.Equal(i.Id, (int)i.ToJson()["_ItemDataNode"]["m_iItemID"]));
            }
        }

        [Fact]
        public void AnItemRowBuildsItsListsAndEffects()
        {
            using (new GameFolder())
            {
                var items = ItemSaveObject.GetAll().ToDictionary(i => i.Name, i => i.ToJson()["_ItemDataNode"]);
                // NPC likes are id:value pairs kept in row order.
                Assert.Equal("100021:5 100055:3", string.Join(" ", items["桂花糕"]["m_strNpcLikeList"].Select(n => n["m_iNpcID"] + ":" + n["m_iValue"])));
                Assert.Empty(items["金创药"]["m_strNpcLikeList"]);
                Assert.True(JToken.DeepEquals(JArray.Parse("[{\"m_iType\":1,\"m_iInde\":3,\"m_iValue\":10}]"), items["铁剑"]["m_UseLimitNodeList"]));
                Assert.Empty(items["金创药"]["m_UseLimitNodeList"]);
                // Effects keep row order: recover type 2 comes before type 1, each with value 100.
                Assert.Equal("2:100 1:100", string.Join(" ", items["大还丹"]["m_ItmeEffectNodeList"].Select(n => n["m_iRecoverType"] + ":" + n["m_iValue"])));
                Assert.Empty(items["棋谱"]["m_ItmeEffectNodeList"]);
            }
        }
    }
}
