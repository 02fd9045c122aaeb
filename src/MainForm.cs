/*
 * Reads the save index from Config/SaveData, lists every slot that holds data in the combo box,
 * and loads the chosen SaveN.Save file as a JObject that a Wuxia.SaveObject wraps for the property
 * grid. The context menu's Opening handler decides which of Remove, Add and advanced Add to show
 * from the type of the selected grid row. The click handlers test those types again and pass the
 * matching JSON list to an _add helper, which opens a picker dialog, skips duplicates, enforces
 * caps and refreshes the grid. Save serializes _currentSaveObject, the same object handed to the
 * grid wrapper, so only changes made inside that JObject reach the file.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Wuxia = WuxiaSaveEditor.Wuxia;

namespace WuxiaSaveEditor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Relative path, resolved against the process's current directory when the field is
        /// created, so the program finds saves only when started from the folder that contains
        /// Config.
        /// </summary>
        private DirectoryInfo _savePath = new DirectoryInfo("./Config/SaveData");
        /// <summary>
        /// Index file inside _savePath; the entry at position i of its JSON array describes the
        /// file Save{i}.Save.
        /// </summary>
        private string SAVE_TITLE_FILE = "SaveTitle.SaveTitle";
        /// <summary>
        /// Full path of the save most recently chosen; it is set before parsing, so it can point at
        /// a file that failed to load.
        /// </summary>
        private string _currentSaveFileName;
        /// <summary>
        /// Parsed root of the loaded save, or null when nothing is loaded or the last load failed;
        /// tsbSave_Click does nothing while it is null.
        /// </summary>
        private JObject _currentSaveObject;
        /// <summary>
        /// Static, so the advanced-feature notice is shown once per process, not once per form
        /// instance.
        /// </summary>
        private static bool _firstUseExFunction = true;

        public MainForm()
        {
            InitializeComponent();
            // Mono's PropertyGrid brings a ContextMenu of its own, which is shown before
            // contextMenuRemove; on Windows it is already empty.
            pgSave.ContextMenu = null;
        }

        /// <summary>
        /// Appends the executing assembly's version and a fixed suffix to the designer title, then
        /// loads the game's data before the save list is built.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " " + Assembly.GetExecutingAssembly().GetName().Version + " By Renvinor";
            Wuxia.GameData.LoadGameData();
            _loadSaveIndexFile();
        }

        /// <summary>
        /// Rebuilds the combo from the index while keeping the array position as the file number.
        /// Example: with three entries where entry 1 has m_bHaveData false, the combo gets items
        /// for Save0.Save and Save2.Save, so combo position 1 maps to file 2.
        /// </summary>
        private void _loadSaveIndexFile()
        {
            var indexFile = new FileInfo(Path.Combine(_savePath.FullName, SAVE_TITLE_FILE));
            // A missing folder or index file warns and closes the form; since this runs from Load,
            // the editor never shows its grid.
            if (!_savePath.Exists || !indexFile.Exists)
            {
                _warning("请把程序拷贝到游戏根目录运行,请检查根目录下的Config/SaveData目录是否存在,并且包含存盘文件?");
                this.Close();
                return;
            }
            // The grid and Save are reset before parsing so a failed rebuild leaves nothing
            // editable on screen.
            pgSave.SelectedObject = null;
            tsbSave.Enabled = false;
            try
            {
                // The cast throws if the index root is not a JSON array; that exception lands in
                // the catch below like a read or parse error.
                var saveIndex = (JArray)JsonConvert.DeserializeObject(File.ReadAllText(indexFile.FullName));
                tscbSaveList.Items.Clear();
                for (int i = 0; i < saveIndex.Count; i++)
                {
                    if (saveIndex[i].Value<bool>("m_bHaveData"))
                    {
                        // Month and time are joined and carriage returns stripped so each combo
                        // entry stays on one line.
                        SaveFileItem file = new SaveFileItem()
                        {
                            Path = Path.Combine(_savePath.FullName, string.Format("Save{0}.Save", i)),
                            Name = string.Format("存盘文件#{0} [{1}] 第{2}年{3} - {4} {5}",
                                                 i,
                                                 saveIndex[i]["m_strPlayerName"],
                                                 saveIndex[i]["m_strYear"],
                                                 (saveIndex[i]["m_strMonth"].ToString() + saveIndex[i]["m_strTime"].ToString()).Replace("\r", ""),
                                                 saveIndex[i]["m_strTrueYear"],
                                                 saveIndex[i]["m_strTrueTime"])
                        };
                        tscbSaveList.Items.Add(file);
                    }
                }
                // Reload is enabled only after the whole index parsed; any exception skips this
                // line.
                tsbCancel.Enabled = true;
            }
            catch (Exception err)
            {
                // Any failure here, including a bad field in one entry, closes the form rather
                // than showing a partial list.
                _error("无法读取存盘索引文件,存盘编辑器无法正常运行!", err);
                Close();
            }
        }

        /// <summary>
        /// Loads the combo's selected save; SelectedItem is null when nothing is chosen, which only
        /// warns.
        /// </summary>
        private void _loadSaveFile()
        {
            var file = (SaveFileItem)tscbSaveList.SelectedItem;
            if (file == null)
            {
                _warning("请选择一个存盘文件.");
                return;
            }
            _currentSaveFileName = file.Path;
            // The grid, the save data and Save are cleared first, so a failed load shows no data
            // from an earlier save and cannot write it over this file.
            pgSave.SelectedObject = null;
            _currentSaveObject = null;
            tsbSave.Enabled = false;
            try
            {
                var saveData = File.ReadAllText(_currentSaveFileName);
                // DeserializeObject returns a JToken; a root that is not a JSON object makes the
                // cast throw and is reported as a corrupt file.
                _currentSaveObject = (JObject)JsonConvert.DeserializeObject(saveData);
            }
            catch (Exception ex)
            {
                _error("无法加载存盘文件,文件无法找到或者已经损坏:" + _currentSaveFileName, ex);
                return;
            }
            // A new wrapper is built on every load, so the grid never holds rows from the previous
            // save.
            pgSave.SelectedObject = new Wuxia.SaveObject(_currentSaveObject);
            tsbSave.Enabled = true;
        }

        /// <summary>
        /// Writes only when a save is loaded, a path is known and the user answers Yes.
        /// SerializeObject without a formatting argument writes the JSON on a single line, so the
        /// file's original layout is not kept.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (_currentSaveObject != null && _currentSaveFileName != null && _confirm("是否确认把修改覆盖当前存盘数据?"))
            {
                try
                {
                    var saveData = JsonConvert.SerializeObject(_currentSaveObject);
                    File.WriteAllText(_currentSaveFileName, saveData);
                    _message("存盘文件保存成功,请在游戏中载入该记录.");
                }
                catch (Exception ex)
                {
                    _error("无法保存存盘文件." + _currentSaveFileName, ex);
                }
            }
        }

        /// <summary>
        /// Every selection change reloads from disk and replaces _currentSaveObject, so unsaved
        /// edits of the previous save are dropped without a prompt.
        /// </summary>
        private void tscbSaveList_SelectedIndexChanged(object sender, EventArgs e)
        {
            _loadSaveFile();
        }

        /// <summary>
        /// After a Yes, rebuilds the combo from the index; the grid is emptied and Save disabled
        /// until a save is picked again.
        /// </summary>
        private void tsbCancel_Click(object sender, EventArgs e)
        {
            if (_confirm("是否确认放弃当前的所有修改,重新加载存盘文件列表?"))
                _loadSaveIndexFile();
        }

        /// <summary>
        /// Cancels the menu when no row is selected or the row matches none of the editable types.
        /// Removal of routines tests the row's value, while items and team members are tested on
        /// the row's PropertyDescriptor. Example: a row whose value is a title list shows only Add,
        /// as titles have no Remove and no advanced Add.
        /// </summary>
        private void contextMenuRemove_Opening(object sender, CancelEventArgs e)
        {
            var item = pgSave.SelectedGridItem;
            if (item == null)
            {
                e.Cancel = true;
                return;
            }
            bool canRemoveRoutine = item.Value is Wuxia.RoutineBaseProperty;
            bool canAddRoutine = item.Value is Wuxia.RoutineProperties<Wuxia.RoutineProperty>;
            bool canAddNeigong = item.Value is Wuxia.RoutineProperties<Wuxia.NeigongProperty>;
            bool canAddItem = item.Value is Custom.ArrayTypeDescriptor<Wuxia.ItemProperty>;
            bool canRemoveItem = item.PropertyDescriptor is Wuxia.ItemProperty;
            bool canAddMember = item.Value is Custom.ArrayTypeDescriptor<Wuxia.TeamMemberProperty>;
            bool canRemoveMember = item.PropertyDescriptor is Wuxia.TeamMemberProperty;
            bool canAddTitle = item.Value is Custom.ArrayTypeDescriptor<Wuxia.TitleProperty>;
            if (item != null && (canRemoveRoutine || canAddRoutine || canAddNeigong || canRemoveItem || canAddItem || canRemoveMember || canAddMember || canAddTitle))
            {
                tsMenuItemRemove.Visible = canRemoveRoutine || canRemoveItem || canRemoveMember;
                tsMenuItemAdd.Visible = canAddRoutine || canAddNeigong || canAddMember || canAddItem || canAddTitle;
                tsMenuItemAddEx.Visible = canAddRoutine || canAddNeigong || canAddMember;
                return;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Repeats the type tests from the Opening handler, each in its own if, so the matching
        /// branch runs. For a routine the parent row's value tells whether it sits in the
        /// martial-art list or the neigong list.
        /// </summary>
        private void tsMenuItemRemove_Click(object sender, EventArgs e)
        {
            if (pgSave.SelectedGridItem.Value is Wuxia.RoutineBaseProperty)
            {
                var routine = pgSave.SelectedGridItem.Value as Wuxia.RoutineBaseProperty;
                if (pgSave.SelectedGridItem.Parent.Value is Wuxia.RoutineProperties<Wuxia.RoutineProperty>)
                {
                    var routineProperties = pgSave.SelectedGridItem.Parent.Value as Wuxia.RoutineProperties<Wuxia.RoutineProperty>;
                    // Ids are compared as strings against the save's active routine id, which
                    // blocks removing the routine in use.
                    if (routine.Id == _currentSaveObject["m_iRoutineID"].ToString())
                    {
                        _warning("当前使用的武功不能被删除");
                    }
                    else if (_confirm("请再次确认是否要删除武功: " + routine.Name))
                    {
                        routineProperties.Remove(routine.JsonObject);
                        pgSave.Refresh();
                    }
                }

                if (pgSave.SelectedGridItem.Parent.Value is Wuxia.RoutineProperties<Wuxia.NeigongProperty>)
                {
                    var neigongProperties = pgSave.SelectedGridItem.Parent.Value as Wuxia.RoutineProperties<Wuxia.NeigongProperty>;
                    // Same guard for the neigong currently in use, checked against m_iNeigongID.
                    if (routine.Id == _currentSaveObject["m_iNeigongID"].ToString())
                    {
                        _warning("当前使用的心法不能被删除");
                    }
                    else if (_confirm("请再次确认是否要删除心法: " + routine.Name))
                    {
                        neigongProperties.Remove(routine.JsonObject);
                        pgSave.Refresh();
                    }
                }
            }

            if (pgSave.SelectedGridItem.PropertyDescriptor is Wuxia.ItemProperty)
            {
                var item = pgSave.SelectedGridItem.PropertyDescriptor as Wuxia.ItemProperty;
                var itemProperties = pgSave.SelectedGridItem.Parent.Value as Custom.ArrayTypeDescriptor<Wuxia.ItemProperty>;
                // The confirmation shows the item's name and the descriptor's current value read
                // through GetValue.
                if (_confirm(string.Format("请再次确认是否要删除物品: {0}[数量:{1}]", item.Name, item.GetValue(null))))
                {
                    itemProperties.Remove(item.JsonToken);
                    pgSave.Refresh();
                }
            }
            if (pgSave.SelectedGridItem.PropertyDescriptor is Wuxia.TeamMemberProperty)
            {
                var member = pgSave.SelectedGridItem.PropertyDescriptor as Wuxia.TeamMemberProperty;
                var teamProperties = pgSave.SelectedGridItem.Parent.Value as Custom.ArrayTypeDescriptor<Wuxia.TeamMemberProperty>;
                // The team array's first entry is compared by its JSON text with the chosen
                // member; a match is never removed, and the handler returns before asking.
                if (teamProperties.JsonArray[0].ToString() == member.JsonToken.ToString())
                {
                    _message("猪脚不可能离队!");
                    return;
                }
                if (_confirm(string.Format("请再次确认是否要踢出队友: {0}", member.Name)))
                {
                    teamProperties.Remove(member.JsonToken);
                    pgSave.Refresh();
                }
            }
        }

        /// <summary>
        /// Each type test is independent; only the item branch catches exceptions, turning them
        /// into a warning with the exception's message.
        /// </summary>
        private void tsMenuItemAdd_Click(object sender, EventArgs e)
        {
            if (pgSave.SelectedGridItem.Value is Wuxia.RoutineProperties<Wuxia.RoutineProperty>)
            {
                var routineProperties = pgSave.SelectedGridItem.Value as Wuxia.RoutineProperties<Wuxia.RoutineProperty>;
                _addRoutine(routineProperties, Wuxia.RoutineSaveObject.GetAll(), false);
            }
            if (pgSave.SelectedGridItem.Value is Wuxia.RoutineProperties<Wuxia.NeigongProperty>)
            {
                var routineProperties = pgSave.SelectedGridItem.Value as Wuxia.RoutineProperties<Wuxia.NeigongProperty>;
                _addNeigong(routineProperties, Wuxia.NeigongSaveObject.GetAll(), false);
            }
            if (pgSave.SelectedGridItem.Value is Custom.ArrayTypeDescriptor<Wuxia.TeamMemberProperty>)
            {
                var teamProperties = pgSave.SelectedGridItem.Value as Custom.ArrayTypeDescriptor<Wuxia.TeamMemberProperty>;
                _addTeamMember(teamProperties, Wuxia.TeamMemberSaveObject.GetAll());
            }
            if (pgSave.SelectedGridItem.Value is Custom.ArrayTypeDescriptor<Wuxia.ItemProperty>)
            {
                try
                {
                    var itemProperties = pgSave.SelectedGridItem.Value as Custom.ArrayTypeDescriptor<Wuxia.ItemProperty>;
                    _addItem(itemProperties, Wuxia.ItemSaveObject.GetAll());
                }
                catch (Exception ex)
                {
                    _warning(ex.Message);
                }
            }
            if (pgSave.SelectedGridItem.Value is Custom.ArrayTypeDescriptor<Wuxia.TitleProperty>)
            {
                var titleProperties = pgSave.SelectedGridItem.Value as Custom.ArrayTypeDescriptor<Wuxia.TitleProperty>;
                _addTitle(titleProperties, Wuxia.TitleSaveObject.GetAll());
            }
        }

        private void tsMenuItemAddEx_Click(object sender, EventArgs e)
        {
            // The row is read before the notice: under Mono a modal box rebuilds the grid, and its
            // selection with it.
            var selected = pgSave.SelectedGridItem.Value;
            if (_firstUseExFunction)
            {
                _message("高级功能可能对游戏产生不可预知的影响,请做好备份,谨慎使用.");
                _firstUseExFunction = false;
            }
            // The advanced lists come from GetAllEx, and routines and neigong are built with
            // ToJson(true); team members take no flag.
            if (selected is Wuxia.RoutineProperties<Wuxia.RoutineProperty>)
            {
                var routineProperties = selected as Wuxia.RoutineProperties<Wuxia.RoutineProperty>;
                _addRoutine(routineProperties, Wuxia.RoutineSaveObject.GetAllEx(), true);
            }
            if (selected is Wuxia.RoutineProperties<Wuxia.NeigongProperty>)
            {
                var routineProperties = selected as Wuxia.RoutineProperties<Wuxia.NeigongProperty>;
                _addNeigong(routineProperties, Wuxia.NeigongSaveObject.GetAllEx(), true);
            }
            if (selected is Custom.ArrayTypeDescriptor<Wuxia.TeamMemberProperty>)
            {
                var teamProperties = selected as Custom.ArrayTypeDescriptor<Wuxia.TeamMemberProperty>;
                _addTeamMember(teamProperties, Wuxia.TeamMemberSaveObject.GetAllEx());
            }
        }

        /// <summary>
        /// Each picked routine is matched against the list by m_iRoutineID. Example: picking ids 3
        /// and 5 when 3 is already present warns for 3 and appends 5. Routines have no cap. The
        /// grid is refreshed once after the loop, and the dialog is disposed whether or not OK was
        /// pressed.
        /// </summary>
        private void _addRoutine(Wuxia.RoutineProperties<Wuxia.RoutineProperty> routineProperties, Wuxia.RoutineSaveObject[] data, bool advanced)
        {
            var form = new SelectForm();
            form.Text = "选择武功";
            form.LoadList(data);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                foreach (var routine in form.GetSelectObjects<Wuxia.RoutineSaveObject>())
                {
                    if (routineProperties.JsonArray.FirstOrDefault(t => t.Value<int>("m_iRoutineID") == routine.Id) != null)
                        _warning(string.Format("你已经学会[{0}],不能重复添加", routine.Name));
                    else
                    {
                        routineProperties.JsonArray.Add(routine.ToJson(advanced));
                    }
                }
                pgSave.Refresh();
            }
            form.Dispose();
        }

        /// <summary>
        /// The duplicate test comes before the cap, so a duplicate at full size only warns and the
        /// loop goes on. Once the list reaches MAX_NUM the loop breaks. Example: with MAX_NUM - 1
        /// entries and three new picks, the first is added, the second shows the limit message and
        /// the third is never examined.
        /// </summary>
        private void _addNeigong(Wuxia.RoutineProperties<Wuxia.NeigongProperty> routineProperties, Wuxia.NeigongSaveObject[] data, bool advanced)
        {
            SelectForm form = new SelectForm();
            form.Text = "选择心法";
            form.LoadList(data);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                foreach (var neigong in form.GetSelectObjects<Wuxia.NeigongSaveObject>())
                {
                    if (routineProperties.JsonArray.FirstOrDefault(t => t.Value<int>("m_iNeigongID") == neigong.Id) != null)
                        _warning(string.Format("你已经学会[{0}],不能重复添加", neigong.Name));
                    else if (routineProperties.JsonArray.Count < Wuxia.NeigongSaveObject.MAX_NUM)
                    {
                        routineProperties.JsonArray.Add(neigong.ToJson(advanced));
                    }
                    else
                    {
                        _message("功体心法最多只能" + Wuxia.NeigongSaveObject.MAX_NUM + "个,请删除一个再添加.");
                        break;
                    }
                }
                pgSave.Refresh();
            }
            form.Dispose();
        }

        /// <summary>
        /// Team entries are bare integers, so duplicates are found with ToObject&lt;int&gt;; the
        /// cap and break work as in _addNeigong.
        /// </summary>
        private void _addTeamMember(Custom.ArrayTypeDescriptor<Wuxia.TeamMemberProperty> team, Wuxia.TeamMemberSaveObject[] data)
        {
            SelectForm form = new SelectForm();
            form.Text = "选择队伍成员";
            form.LoadList(data);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                foreach (var member in form.GetSelectObjects<Wuxia.TeamMemberSaveObject>())
                {
                    if (team.JsonArray.FirstOrDefault(t => t.ToObject<int>() == member.Id) != null)
                        _warning(string.Format("[{0}]已经是你的队友了,不能重复添加", member.Name));
                    else if (team.JsonArray.Count < Wuxia.TeamMemberSaveObject.MAX_NUM)
                    {
                        team.JsonArray.Add(member.ToJson());
                    }
                    else
                    {
                        _message("队友最多只能" + Wuxia.TeamMemberSaveObject.MAX_NUM + "个,请踢出一个再添加.");
                        break;
                    }
                }
                pgSave.Refresh();
            }
            form.Dispose();
        }

        /// <summary>
        /// ItemForm needs AllItemData set before LoadList fills it. Duplicates are found through
        /// each entry's _ItemDataNode.m_iItemID, and items have no cap.
        /// </summary>
        private void _addItem(Custom.ArrayTypeDescriptor<Wuxia.ItemProperty> items, Wuxia.ItemSaveObject[] data)
        {
            ItemForm form = new ItemForm();
            form.Text = "选择需要加入物品";
            form.AllItemData = data;
            form.LoadList();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                foreach (var item in form.GetSelectItems())
                {
                    if (items.JsonArray.FirstOrDefault(t => t["_ItemDataNode"].Value<int>("m_iItemID") == item.Id) != null)
                        _warning(string.Format("你已经拥有[{0}],不能重复添加", item.Name));
                    else
                    {
                        items.JsonArray.Add(item.ToJson());
                    }
                }
                pgSave.Refresh();
            }
            form.Dispose();
        }

        /// <summary>
        /// Title entries are bare integers like team members; duplicates warn and there is no cap.
        /// </summary>
        private void _addTitle(Custom.ArrayTypeDescriptor<Wuxia.TitleProperty> titles, Wuxia.TitleSaveObject[] data)
        {
            SelectForm form = new SelectForm();
            form.Text = "选择头衔";
            form.LoadList(data);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                foreach (var title in form.GetSelectObjects<Wuxia.TitleSaveObject>())
                {
                    if (titles.JsonArray.FirstOrDefault(t => t.ToObject<int>() == title.Id) != null)
                        _warning(string.Format("你已经获得[{0}]了,不能重复添加", title.Name));
                    else
                    {
                        titles.JsonArray.Add(title.ToJson());
                    }
                }
                pgSave.Refresh();
            }
            form.Dispose();
        }

        /// <summary>
        /// Returns true only for Yes; the other helpers below just show a box with their own
        /// caption and icon.
        /// </summary>
        private bool _confirm(string text)
        {
            return MessageBox.Show(text, "确认",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void _message(string text)
        {
            MessageBox.Show(text, "信息",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }

        private void _warning(string text)
        {
            MessageBox.Show(text, "警告",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
        }

        private void _error(string text, Exception ex)
        {
            // The exception's message is appended on a new line under the given text.
            MessageBox.Show(text + "\n错误信息: " + ex.Message, "错误",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }

        /// <summary>
        /// Combo item pairing the display text with the save's full path; ToString returns Name,
        /// which the combo shows.
        /// </summary>
        private class SaveFileItem
        {
            public string Name { get; set; }
            public string Path { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
