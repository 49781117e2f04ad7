namespace RalvoTra 
{
    public partial class FlashHex : System.Windows.Forms.Form
    {
        Classes.TranslatorX MyTranslator;
        System.ComponentModel.IContainer components;
        System.Windows.Forms.TreeView treeView_listbase;
        System.Windows.Forms.Button button_updatelist;
        private System.Windows.Forms.Panel panel_left;
        private System.Windows.Forms.Panel panel_progressbase;
        private System.Windows.Forms.Panel panel_progress;
        private System.Windows.Forms.Label label_info;
        private System.Windows.Forms.MenuStrip menuStrip_top;
        private System.Windows.Forms.ToolStripMenuItem OperationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToFlashToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.treeView_listbase = new System.Windows.Forms.TreeView();
            this.button_updatelist = new System.Windows.Forms.Button();
            this.panel_left = new System.Windows.Forms.Panel();
            this.panel_progressbase = new System.Windows.Forms.Panel();
            this.panel_progress = new System.Windows.Forms.Panel();
            this.label_info = new System.Windows.Forms.Label();
            this.menuStrip_top = new System.Windows.Forms.MenuStrip();
            this.OperationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFlashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_left.SuspendLayout();
            this.panel_progressbase.SuspendLayout();
            this.panel_progress.SuspendLayout();
            this.menuStrip_top.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView_listbase
            // 
            this.treeView_listbase.CheckBoxes = true;
            this.treeView_listbase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_listbase.Location = new System.Drawing.Point(0, 0);
            this.treeView_listbase.Name = "treeView_listbase";
            this.treeView_listbase.Size = new System.Drawing.Size(200, 533);
            this.treeView_listbase.TabIndex = 1;
            // 
            // button_updatelist
            // 
            this.button_updatelist.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_updatelist.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_updatelist.Location = new System.Drawing.Point(0, 533);
            this.button_updatelist.Name = "button_updatelist";
            this.button_updatelist.Size = new System.Drawing.Size(200, 23);
            this.button_updatelist.TabIndex = 3;
            this.button_updatelist.Text = "Обновить список";
            this.button_updatelist.UseVisualStyleBackColor = true;
            this.button_updatelist.Click += new System.EventHandler(this.button_updatelist_Click);
            // 
            // panel_left
            // 
            this.panel_left.Controls.Add(this.treeView_listbase);
            this.panel_left.Controls.Add(this.button_updatelist);
            this.panel_left.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_left.Location = new System.Drawing.Point(0, 24);
            this.panel_left.Name = "panel_left";
            this.panel_left.Size = new System.Drawing.Size(200, 556);
            this.panel_left.TabIndex = 4;
            // 
            // panel_progressbase
            // 
            this.panel_progressbase.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_progressbase.Controls.Add(this.panel_progress);
            this.panel_progressbase.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_progressbase.Location = new System.Drawing.Point(200, 522);
            this.panel_progressbase.Name = "panel_progressbase";
            this.panel_progressbase.Size = new System.Drawing.Size(654, 58);
            this.panel_progressbase.TabIndex = 5;
            // 
            // panel_progress
            // 
            this.panel_progress.BackColor = System.Drawing.Color.DimGray;
            this.panel_progress.Controls.Add(this.label_info);
            this.panel_progress.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_progress.Location = new System.Drawing.Point(0, 0);
            this.panel_progress.Name = "panel_progress";
            this.panel_progress.Size = new System.Drawing.Size(68, 58);
            this.panel_progress.TabIndex = 0;
            // 
            // label_info
            // 
            this.label_info.AutoSize = true;
            this.label_info.Location = new System.Drawing.Point(19, 23);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(16, 13);
            this.label_info.TabIndex = 13;
            this.label_info.Text = "...";
            // 
            // menuStrip_top
            // 
            this.menuStrip_top.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OperationsToolStripMenuItem});
            this.menuStrip_top.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_top.Name = "menuStrip_top";
            this.menuStrip_top.Size = new System.Drawing.Size(854, 24);
            this.menuStrip_top.TabIndex = 6;
            this.menuStrip_top.Text = "menuStrip1";
            // 
            // OperationsToolStripMenuItem
            // 
            this.OperationsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFlashToolStripMenuItem});
            this.OperationsToolStripMenuItem.Name = "OperationsToolStripMenuItem";
            this.OperationsToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.OperationsToolStripMenuItem.Text = "Операции";
            // 
            // ToFlashToolStripMenuItem
            // 
            this.ToFlashToolStripMenuItem.Name = "ToFlashToolStripMenuItem";
            this.ToFlashToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ToFlashToolStripMenuItem.Text = "Прошить";
            this.ToFlashToolStripMenuItem.Click += new System.EventHandler(this.ToFlashToolStripMenuItem_Click);
            // 
            // FlashHex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 580);
            this.Controls.Add(this.panel_progressbase);
            this.Controls.Add(this.panel_left);
            this.Controls.Add(this.menuStrip_top);
            this.MainMenuStrip = this.menuStrip_top;
            this.Name = "FlashHex";
            this.Text = "FlashHex";
            this.Load += new System.EventHandler(this.FlashHex_Load);
            this.Shown += new System.EventHandler(this.FlashHex_Shown);
            this.panel_left.ResumeLayout(false);
            this.panel_progressbase.ResumeLayout(false);
            this.panel_progress.ResumeLayout(false);
            this.panel_progress.PerformLayout();
            this.menuStrip_top.ResumeLayout(false);
            this.menuStrip_top.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
