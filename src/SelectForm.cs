/*
 * Dialog with a multi-select list of objects. Callers fill it with LoadList, show it modally, and
 * read the picked entries back typed with GetSelectObjects. Double-click or Enter returns OK, and
 * Escape returns Cancel.
 */
using System.Linq;
using System.Windows.Forms;

namespace WuxiaSaveEditor
{
    /// <summary>
    /// Picks one or more entries from a list; each entry shows as its ToString.
    /// </summary>
    public class SelectForm : Form
    {
        private ListBox lbList;
        private Button btnOk;
        private Button btnCancel;

        public SelectForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lbList = new ListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lbList
            // 
            this.lbList.Location = new System.Drawing.Point(12, 12);
            this.lbList.Name = "lbList";
            this.lbList.SelectionMode = SelectionMode.MultiExtended;
            this.lbList.Size = new System.Drawing.Size(260, 400);
            this.lbList.DoubleClick += (s, e) => this.DialogResult = DialogResult.OK;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(116, 420);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            // 
            // SelectForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 457);
            this.Controls.Add(this.lbList);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public void LoadList(object[] list)
        {
            lbList.Items.Clear();
            lbList.Items.AddRange(list);
        }

        /// <summary>
        /// The picked entries in list order.
        /// </summary>
        public T[] GetSelectObjects<T>()
        {
            return lbList.SelectedItems.Cast<T>().ToArray();
        }
    }
}
