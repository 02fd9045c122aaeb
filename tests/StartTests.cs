/*
 * Covers start-up and file handling through MainForm. It lists saves from the index and loads one
 * into the grid. The form warns and closes when the save folder or the index is missing or broken.
 * Nothing is written after a failed load, and saving or reloading happens only when the user
 * agrees. GameFolder exposes the index and save paths and collects the message-box texts in
 * Messages.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WuxiaSaveEditor.Tests
{
    /// <summary>
    /// Jobs 1, 2, 13 and 14: the save list, loading a save, saving and reloading, through MainForm.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void ListsEachSlotWithDataUnderItsOwnNumber()
        {
            using (var game = new GameFolder())
            {
                // Start opens the form without loading a save. The list has one entry per slot
                // that has data; slot 1 is skipped, and slot 2 keeps its own number in its text.
                game.Start();
                var list = game.Field<ToolStripComboBox>("tscbSaveList");
                Assert.Equal(new[] { "存盘文件#0 [林远山] 第1年三月巳时 - 2026/12/01 20:15", "存盘文件#2 [陈子安] 第2年八月申时 - 2026/12/03 09:40" },
                             list.Items.Cast<object>().Select(i => i.ToString()));
                // Choosing an entry loads that save straight into the grid, with no message.
                list.SelectedIndex = 1;
                Assert.Equal("子安", ((Wuxia.SaveObject)game.Field<PropertyGrid>("pgSave").SelectedObject).FirstName);
                Assert.Empty(game.Messages);
            }
        }

        [Fact]
        public void WithoutTheSaveFolderOrWithABrokenIndexTheFormWarnsAndCloses()
        {
            using (var game = new GameFolder())
            {
                File.Delete(game.IndexFile);
                // After the warning, the form disposes itself instead of staying open.
                Assert.True(game.Start().IsDisposed);
                Assert.StartsWith("请把程序拷贝到游戏根目录运行", game.Messages.Single());
            }
            using (var game = new GameFolder())
            {
                // Truncated JSON in the index counts as unreadable.
                File.WriteAllText(game.IndexFile, "{not json");
                Assert.True(game.Start().IsDisposed);
                Assert.StartsWith("无法读取存盘索引文件,存盘编辑器无法正常运行!", game.Messages.Single());
            }
        }

        [Fact]
        public void ALoadedSaveShowsTheSevenCategories()
        {
            using (var game = new GameFolder())
            {
                var save = game.Load(0);
                Assert.Equal(new[] { "1.基本属性", "2.年月时间", "3.基础能力", "4.侠客能力", "5.人物属性", "6.武功心法", "7.人际关系" },
                             TypeDescriptor.GetProperties(save).Cast<PropertyDescriptor>().Select(p => p.Category).Distinct().OrderBy(c => c));
                Assert.Equal("1200", game.Select("1.基本属性", "金钱").Value.ToString());
                // The save button is enabled once a save is loaded.
                Assert.True(game.Field<ToolStripButton>("tsbSave").Enabled);
            }
        }

        [Fact]
        public void AMissingOrBrokenSaveShowsTheErrorAndAnEmptyGridAndIsNotSaved()
        {
            using (var game = new GameFolder())
            {
                // Slot 2's file is missing and slot 0's is cut short. Both entries stay in the
                // list, and each choice shows its own load error and an empty grid.
                File.Delete(game.SaveFile(2));
                File.WriteAllText(game.SaveFile(0), "[1,");
                game.Start();
                var list = game.Field<ToolStripComboBox>("tscbSaveList");
                foreach (int entry in new[] { 0, 1 })
                {
                    list.SelectedIndex = entry;
                    Assert.Null(game.Field<PropertyGrid>("pgSave").SelectedObject);
                }
                Assert.Equal(2, game.Messages.Count(m => m.StartsWith("无法加载存盘文件,文件无法找到或者已经损坏:")));
            }
            // After a good load, choosing a broken save leaves nothing to write over it.
            using (var game = new GameFolder())
            {
                game.Load(0);
                File.WriteAllText(game.SaveFile(2), "[1,");
                game.Field<ToolStripComboBox>("tscbSaveList").SelectedIndex = 1;
                game.Field<ToolStripButton>("tsbSave").PerformClick();
                // The broken file is left exactly as it was, so clicking save after a failed load
                // writes nothing.
                Assert.Equal("[1,", File.ReadAllText(game.SaveFile(2)));
            }
        }

        [Fact]
        public void SaveWritesTheLoadedSaveOnlyAfterYes()
        {
            using (var game = new GameFolder())
            {
                var save = game.Load(0);
                save.Money = 99999;
                Assert.Equal(99999, (int)game.SaveSlot0()["m_iMoney"]);
                // The change is on disk, and the success message is the last one shown.
                Assert.Equal("存盘文件保存成功,请在游戏中载入该记录.", game.Messages.Last());

                game.Confirm = false;
                save.Money = 1;
                // With the prompt declined nothing is written, and the file keeps 99999.
                Assert.Equal(99999, (int)game.SaveSlot0()["m_iMoney"]);
            }
        }

        [Fact]
        public void ReloadRereadsTheIndexAndClearsTheGridOnlyAfterYes()
        {
            using (var game = new GameFolder())
            {
                game.Load(0);
                // The index is edited on disk, so that a reload shows up in the list text.
                File.WriteAllText(game.IndexFile, File.ReadAllText(game.IndexFile).Replace("陈子安", "陈二"));
                game.Confirm = false;
                game.Field<ToolStripButton>("tsbCancel").PerformClick();
                // With the prompt declined, the grid keeps its save.
                Assert.NotNull(game.Field<PropertyGrid>("pgSave").SelectedObject);

                game.Confirm = true;
                game.Field<ToolStripButton>("tsbCancel").PerformClick();
                // Once accepted, the grid is cleared and the list is rebuilt from the edited
                // index.
                Assert.Null(game.Field<PropertyGrid>("pgSave").SelectedObject);
                Assert.StartsWith("存盘文件#2 [陈二]", game.Field<ToolStripComboBox>("tscbSaveList").Items[1].ToString());
            }
        }
    }
}
