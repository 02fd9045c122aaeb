using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WuxiaSaveEditor.Tests
{
    /// <summary>
    /// A copy of the stand-in game folder with the editor's data files, made the working directory,
    /// and the editor's MainForm started in it. The dialogs that the form opens are answered here:
    /// a message box's text goes to Messages and it is answered Yes or No by Confirm; a pick dialog
    /// gets the next entry of Picks (the indexes to pick), or is cancelled when there is none.
    /// </summary>
    public sealed class GameFolder : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "wuxia-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<int[]> Picks = new Queue<int[]>();
        public bool Confirm = true;
        public MainForm Form;
        private readonly Timer _timer = new Timer { Interval = 20 };
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private readonly string _oldDir = Environment.CurrentDirectory;

        public GameFolder()
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(Dir, "Config", "SaveData"));
            foreach (var file in Directory.GetFiles(Path.Combine(bin, "Config", "SaveData")))
                File.Copy(file, Path.Combine(Dir, "Config", "SaveData", Path.GetFileName(file)));
            File.Copy(Path.Combine(bin, "GameData.txt"), Path.Combine(Dir, "GameData.txt"));
            File.Copy(Path.Combine(bin, "ItemData.txt"), Path.Combine(Dir, "ItemData.txt"));
            Environment.CurrentDirectory = Dir;
            _timer.Tick += (s, e) => _answer();
            _timer.Start();
        }

        public string SaveFile(int slot)
        {
            return Path.Combine(Dir, "Config", "SaveData", "Save" + slot + ".Save");
        }

        public string IndexFile
        {
            get { return Path.Combine(Dir, "Config", "SaveData", "SaveTitle.SaveTitle"); }
        }

        public JObject ReadSave(int slot)
        {
            return JObject.Parse(File.ReadAllText(SaveFile(slot)));
        }

        /// <summary>
        /// Starts the editor here, as Program.Main does, and shows its window.
        /// </summary>
        public MainForm Start()
        {
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
            return Form;
        }

        /// <summary>
        /// Starts the editor and chooses the slot's entry in the drop-down.
        /// </summary>
        public Wuxia.SaveObject Load(int entry)
        {
            Start();
            Field<ToolStripComboBox>("tscbSaveList").SelectedIndex = entry;
            return (Wuxia.SaveObject)Field<PropertyGrid>("pgSave").SelectedObject;
        }

        /// <summary>
        /// Clicks 保存存盘, answered by Confirm, and reads slot 0's save file back.
        /// </summary>
        public JObject SaveSlot0()
        {
            Field<ToolStripButton>("tsbSave").PerformClick();
            return ReadSave(0);
        }

        public T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// Selects the grid row reached by these labels from the top (category, row, sub-row …).
        /// </summary>
        public GridItem Select(params string[] labels)
        {
            var grid = Field<PropertyGrid>("pgSave");
            GridItem item = grid.SelectedGridItem;
            while (item.Parent != null)
                item = item.Parent;
            foreach (var label in labels)
                item = item.GridItems.Cast<GridItem>().Single(i => i.Label == label);
            grid.SelectedGridItem = item;
            return item;
        }

        /// <summary>
        /// Clicks the named item of the grid's right-click menu on the selected row.
        /// </summary>
        public void Click(string menuItem)
        {
            Field<ToolStripMenuItem>(menuItem).PerformClick();
        }

        private void _answer()
        {
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !_answered.Contains(f)).ToArray())
            {
                _answered.Add(dialog);
                var list = dialog.Controls.OfType<ListBox>().FirstOrDefault();
                if (list == null)
                {
                    Messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                    dialog.DialogResult = Confirm ? DialogResult.Yes : DialogResult.No;
                }
                else if (Picks.Count == 0)
                    dialog.DialogResult = DialogResult.Cancel;
                else
                {
                    foreach (int i in Picks.Dequeue())
                        list.SetSelected(i, true);
                    dialog.DialogResult = DialogResult.OK;
                }
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
            if (Form != null && !Form.IsDisposed)
                Form.Dispose();
            Environment.CurrentDirectory = _oldDir;
            Directory.Delete(Dir, true);
        }
    }
}
