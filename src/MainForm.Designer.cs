namespace WuxiaSaveEditor
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscbSaveList = new System.Windows.Forms.ToolStripComboBox();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.pgSave = new System.Windows.Forms.PropertyGrid();
            this.contextMenuRemove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemAddEx = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAdvance = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsbEvent = new System.Windows.Forms.ToolStripButton();
            this.palMain = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.contextMenuRemove.SuspendLayout();
            this.tsAdvance.SuspendLayout();
            this.palMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tscbSaveList,
            this.tsbCancel,
            this.tsbSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(610, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(85, 22);
            this.toolStripLabel1.Text = "选择存盘文件";
            // 
            // tscbSaveList
            // 
            this.tscbSaveList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbSaveList.DropDownWidth = 300;
            this.tscbSaveList.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tscbSaveList.MaxDropDownItems = 10;
            this.tscbSaveList.Name = "tscbSaveList";
            this.tscbSaveList.Size = new System.Drawing.Size(370, 25);
            this.tscbSaveList.SelectedIndexChanged += new System.EventHandler(this.tscbSaveList_SelectedIndexChanged);
            // 
            // tsbCancel
            // 
            this.tsbCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbCancel.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.tsbCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCancel.Enabled = false;
            this.tsbCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancel.Image")));
            this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancel.Name = "tsbCancel";
            this.tsbCancel.Size = new System.Drawing.Size(63, 22);
            this.tsbCancel.Text = "重新加载";
            this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbSave.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSave.Enabled = false;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(63, 22);
            this.tsbSave.Text = "保存存盘";
            this.tsbSave.ToolTipText = "保存存盘";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // pgSave
            // 
            this.pgSave.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.pgSave.ContextMenuStrip = this.contextMenuRemove;
            this.pgSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgSave.Location = new System.Drawing.Point(0, 0);
            this.pgSave.Name = "pgSave";
            this.pgSave.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgSave.Size = new System.Drawing.Size(610, 631);
            this.pgSave.TabIndex = 0;
            this.pgSave.ToolbarVisible = false;
            // 
            // contextMenuRemove
            // 
            this.contextMenuRemove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuItemRemove,
            this.tsMenuItemAdd,
            this.tsMenuItemAddEx});
            this.contextMenuRemove.Name = "contextMenuRemove";
            this.contextMenuRemove.Size = new System.Drawing.Size(138, 70);
            this.contextMenuRemove.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuRemove_Opening);
            // 
            // tsMenuItemRemove
            // 
            this.tsMenuItemRemove.Name = "tsMenuItemRemove";
            this.tsMenuItemRemove.Size = new System.Drawing.Size(137, 22);
            this.tsMenuItemRemove.Text = "删除";
            this.tsMenuItemRemove.Click += new System.EventHandler(this.tsMenuItemRemove_Click);
            // 
            // tsMenuItemAdd
            // 
            this.tsMenuItemAdd.Name = "tsMenuItemAdd";
            this.tsMenuItemAdd.Size = new System.Drawing.Size(137, 22);
            this.tsMenuItemAdd.Text = "添加";
            this.tsMenuItemAdd.Click += new System.EventHandler(this.tsMenuItemAdd_Click);
            // 
            // tsMenuItemAddEx
            // 
            this.tsMenuItemAddEx.Name = "tsMenuItemAddEx";
            this.tsMenuItemAddEx.Size = new System.Drawing.Size(137, 22);
            this.tsMenuItemAddEx.Text = "添加 (高级)";
            this.tsMenuItemAddEx.Click += new System.EventHandler(this.tsMenuItemAddEx_Click);
            // 
            // tsAdvance
            // 
            this.tsAdvance.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.tsbEvent});
            this.tsAdvance.Location = new System.Drawing.Point(0, 25);
            this.tsAdvance.Name = "tsAdvance";
            this.tsAdvance.Size = new System.Drawing.Size(610, 25);
            this.tsAdvance.TabIndex = 1;
            this.tsAdvance.Text = "toolStrip2";
            this.tsAdvance.Visible = false;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(85, 22);
            this.toolStripLabel2.Text = "高级游戏功能";
            // 
            // tsbEvent
            // 
            this.tsbEvent.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.tsbEvent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbEvent.Image = ((System.Drawing.Image)(resources.GetObject("tsbEvent.Image")));
            this.tsbEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEvent.Name = "tsbEvent";
            this.tsbEvent.Size = new System.Drawing.Size(115, 22);
            this.tsbEvent.Text = "编辑游戏事件触发";
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.pgSave);
            this.palMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palMain.Location = new System.Drawing.Point(0, 50);
            this.palMain.Name = "palMain";
            this.palMain.Size = new System.Drawing.Size(610, 631);
            this.palMain.TabIndex = 3;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 681);
            this.Controls.Add(this.palMain);
            this.Controls.Add(this.tsAdvance);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "侠客风云传存盘编辑器";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuRemove.ResumeLayout(false);
            this.tsAdvance.ResumeLayout(false);
            this.tsAdvance.PerformLayout();
            this.palMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.PropertyGrid pgSave;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripComboBox tscbSaveList;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbCancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuRemove;
        private System.Windows.Forms.ToolStripMenuItem tsMenuItemRemove;
        private System.Windows.Forms.ToolStripMenuItem tsMenuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem tsMenuItemAddEx;
        private System.Windows.Forms.ToolStrip tsAdvance;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton tsbEvent;
        private System.Windows.Forms.Panel palMain;
    }
}
