namespace RalvoTra
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.panelMain = new System.Windows.Forms.Panel();
            this.label_ko = new System.Windows.Forms.Label();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.button_flashhex = new System.Windows.Forms.Button();
            this.button_Game6 = new System.Windows.Forms.Button();
            this.contextMenuStrip_config = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_OneTranslator = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ManyTranslator = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonGame = new System.Windows.Forms.Button();
            this.labelConfig = new System.Windows.Forms.Label();
            this.contextMenuStrip_base = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.FindBaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeFreqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_freqbase = new System.Windows.Forms.ToolStripComboBox();
            this.ToolStripMenuItem_Respawn = new System.Windows.Forms.ToolStripMenuItem();
            this.RespawnAdmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelConfDop = new System.Windows.Forms.Label();
            this.labelComandManager = new System.Windows.Forms.Label();
            this.panel_top = new System.Windows.Forms.Panel();
            this.label_header = new System.Windows.Forms.Label();
            this.pictureBox_setting = new System.Windows.Forms.PictureBox();
            this.labelExit = new System.Windows.Forms.Label();
            this.labelExitI = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.label_minimaze = new System.Windows.Forms.Label();
            this.panel_newversion = new System.Windows.Forms.Panel();
            this.button_closeversion = new System.Windows.Forms.Button();
            this.button_download = new System.Windows.Forms.Button();
            this.label_infoversion = new System.Windows.Forms.Label();
            this.label_newversion = new System.Windows.Forms.Label();
            this.label_es = new System.Windows.Forms.Label();
            this.label_ru = new System.Windows.Forms.Label();
            this.label_en = new System.Windows.Forms.Label();
            this.panelPicture = new System.Windows.Forms.Panel();
            this.pictureBoxSound = new System.Windows.Forms.PictureBox();
            this.pictureBoxMain = new System.Windows.Forms.PictureBox();
            this.panelMain.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.contextMenuStrip_config.SuspendLayout();
            this.contextMenuStrip_base.SuspendLayout();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_setting)).BeginInit();
            this.panel_newversion.SuspendLayout();
            this.panelPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelMain.Controls.Add(this.label_ko);
            this.panelMain.Controls.Add(this.panel_bottom);
            this.panelMain.Controls.Add(this.panel_top);
            this.panelMain.Controls.Add(this.panel_newversion);
            this.panelMain.Controls.Add(this.label_es);
            this.panelMain.Controls.Add(this.label_ru);
            this.panelMain.Controls.Add(this.label_en);
            this.panelMain.Controls.Add(this.panelPicture);
            this.panelMain.Controls.Add(this.pictureBoxMain);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1303, 772);
            this.panelMain.TabIndex = 0;
            // 
            // label_ko
            // 
            this.label_ko.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_ko.BackColor = System.Drawing.Color.Transparent;
            this.label_ko.Image = global::RalvoTra.Properties.Resources.g_menu_ko;
            this.label_ko.Location = new System.Drawing.Point(194, 539);
            this.label_ko.Name = "label_ko";
            this.label_ko.Size = new System.Drawing.Size(37, 39);
            this.label_ko.TabIndex = 62;
            this.label_ko.Click += new System.EventHandler(this.label_ko_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_bottom.BackgroundImage")));
            this.panel_bottom.Controls.Add(this.button_flashhex);
            this.panel_bottom.Controls.Add(this.button_Game6);
            this.panel_bottom.Controls.Add(this.buttonGame);
            this.panel_bottom.Controls.Add(this.labelConfig);
            this.panel_bottom.Controls.Add(this.labelConfDop);
            this.panel_bottom.Controls.Add(this.labelComandManager);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 624);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(1303, 148);
            this.panel_bottom.TabIndex = 61;
            // 
            // button_flashhex
            // 
            this.button_flashhex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_flashhex.ForeColor = System.Drawing.Color.White;
            this.button_flashhex.Location = new System.Drawing.Point(737, 81);
            this.button_flashhex.Name = "button_flashhex";
            this.button_flashhex.Size = new System.Drawing.Size(193, 23);
            this.button_flashhex.TabIndex = 50;
            this.button_flashhex.Text = "Звуки и прошивка";
            this.button_flashhex.UseVisualStyleBackColor = true;
            this.button_flashhex.Visible = false;
            this.button_flashhex.Click += new System.EventHandler(this.button_flashhex_Click);
            // 
            // button_Game6
            // 
            this.button_Game6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Game6.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button_Game6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Game6.BackgroundImage")));
            this.button_Game6.ContextMenuStrip = this.contextMenuStrip_config;
            this.button_Game6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_Game6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_Game6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Game6.Location = new System.Drawing.Point(28, 21);
            this.button_Game6.Name = "button_Game6";
            this.button_Game6.Size = new System.Drawing.Size(300, 57);
            this.button_Game6.TabIndex = 43;
            this.button_Game6.UseVisualStyleBackColor = false;
            this.button_Game6.Click += new System.EventHandler(this.button_Game6_Click);
            // 
            // contextMenuStrip_config
            // 
            this.contextMenuStrip_config.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_OneTranslator,
            this.ToolStripMenuItem_ManyTranslator});
            this.contextMenuStrip_config.Name = "contextMenuStrip_config";
            this.contextMenuStrip_config.Size = new System.Drawing.Size(189, 48);
            // 
            // ToolStripMenuItem_OneTranslator
            // 
            this.ToolStripMenuItem_OneTranslator.Checked = true;
            this.ToolStripMenuItem_OneTranslator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolStripMenuItem_OneTranslator.Name = "ToolStripMenuItem_OneTranslator";
            this.ToolStripMenuItem_OneTranslator.Size = new System.Drawing.Size(188, 22);
            this.ToolStripMenuItem_OneTranslator.Text = "Одна радиобаза";
            this.ToolStripMenuItem_OneTranslator.Click += new System.EventHandler(this.ToolStripMenuItem_OneTranslator_Click);
            // 
            // ToolStripMenuItem_ManyTranslator
            // 
            this.ToolStripMenuItem_ManyTranslator.Name = "ToolStripMenuItem_ManyTranslator";
            this.ToolStripMenuItem_ManyTranslator.Size = new System.Drawing.Size(188, 22);
            this.ToolStripMenuItem_ManyTranslator.Text = "Несколько радиобаз";
            this.ToolStripMenuItem_ManyTranslator.Click += new System.EventHandler(this.ToolStripMenuItem_ManyTranslator_Click);
            // 
            // buttonGame
            // 
            this.buttonGame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonGame.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.buttonGame.BackgroundImage = global::RalvoTra.Properties.Resources.continue_ru;
            this.buttonGame.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonGame.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonGame.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGame.Location = new System.Drawing.Point(347, 21);
            this.buttonGame.Name = "buttonGame";
            this.buttonGame.Size = new System.Drawing.Size(300, 57);
            this.buttonGame.TabIndex = 5;
            this.buttonGame.UseVisualStyleBackColor = false;
            this.buttonGame.Click += new System.EventHandler(this.buttonGame_Click);
            // 
            // labelConfig
            // 
            this.labelConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelConfig.BackColor = System.Drawing.Color.Transparent;
            this.labelConfig.ContextMenuStrip = this.contextMenuStrip_base;
            this.labelConfig.Image = global::RalvoTra.Properties.Resources.k_o1;
            this.labelConfig.Location = new System.Drawing.Point(25, 91);
            this.labelConfig.Name = "labelConfig";
            this.labelConfig.Size = new System.Drawing.Size(175, 23);
            this.labelConfig.TabIndex = 47;
            this.labelConfig.Click += new System.EventHandler(this.labelConfig_Click);
            // 
            // contextMenuStrip_base
            // 
            this.contextMenuStrip_base.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FindBaseToolStripMenuItem,
            this.ChangeFreqToolStripMenuItem,
            this.ToolStripMenuItem_Respawn,
            this.RespawnAdmToolStripMenuItem});
            this.contextMenuStrip_base.Name = "contextMenuStrip_base";
            this.contextMenuStrip_base.Size = new System.Drawing.Size(299, 92);
            this.contextMenuStrip_base.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_base_Opening);
            // 
            // FindBaseToolStripMenuItem
            // 
            this.FindBaseToolStripMenuItem.Name = "FindBaseToolStripMenuItem";
            this.FindBaseToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
            this.FindBaseToolStripMenuItem.Text = "Поиск радиобазы";
            this.FindBaseToolStripMenuItem.Click += new System.EventHandler(this.FindBaseToolStripMenuItem_Click);
            // 
            // ChangeFreqToolStripMenuItem
            // 
            this.ChangeFreqToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_freqbase});
            this.ChangeFreqToolStripMenuItem.Enabled = false;
            this.ChangeFreqToolStripMenuItem.Name = "ChangeFreqToolStripMenuItem";
            this.ChangeFreqToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
            this.ChangeFreqToolStripMenuItem.Text = "Изменение диапазона частот радиобазы";
            // 
            // toolStripComboBox_freqbase
            // 
            this.toolStripComboBox_freqbase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_freqbase.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.toolStripComboBox_freqbase.Name = "toolStripComboBox_freqbase";
            this.toolStripComboBox_freqbase.Size = new System.Drawing.Size(121, 23);
            this.toolStripComboBox_freqbase.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_freqbase_SelectedIndexChanged);
            this.toolStripComboBox_freqbase.Click += new System.EventHandler(this.toolStripComboBox_freqbase_Click);
            // 
            // ToolStripMenuItem_Respawn
            // 
            this.ToolStripMenuItem_Respawn.Enabled = false;
            this.ToolStripMenuItem_Respawn.Name = "ToolStripMenuItem_Respawn";
            this.ToolStripMenuItem_Respawn.Size = new System.Drawing.Size(298, 22);
            this.ToolStripMenuItem_Respawn.Text = "Оживить";
            this.ToolStripMenuItem_Respawn.Click += new System.EventHandler(this.ToolStripMenuItem_Respawn_Click);
            // 
            // RespawnAdmToolStripMenuItem
            // 
            this.RespawnAdmToolStripMenuItem.Enabled = false;
            this.RespawnAdmToolStripMenuItem.Name = "RespawnAdmToolStripMenuItem";
            this.RespawnAdmToolStripMenuItem.Size = new System.Drawing.Size(298, 22);
            this.RespawnAdmToolStripMenuItem.Text = "Оживить без повязки";
            this.RespawnAdmToolStripMenuItem.Click += new System.EventHandler(this.RespawnAdmToolStripMenuItem_Click);
            // 
            // labelConfDop
            // 
            this.labelConfDop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelConfDop.BackColor = System.Drawing.Color.Transparent;
            this.labelConfDop.ContextMenuStrip = this.contextMenuStrip_base;
            this.labelConfDop.Image = global::RalvoTra.Properties.Resources.k_d;
            this.labelConfDop.Location = new System.Drawing.Point(247, 91);
            this.labelConfDop.Name = "labelConfDop";
            this.labelConfDop.Size = new System.Drawing.Size(194, 23);
            this.labelConfDop.TabIndex = 48;
            this.labelConfDop.Click += new System.EventHandler(this.labelConfDop_Click);
            // 
            // labelComandManager
            // 
            this.labelComandManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelComandManager.BackColor = System.Drawing.Color.Transparent;
            this.labelComandManager.Image = global::RalvoTra.Properties.Resources.k_k;
            this.labelComandManager.Location = new System.Drawing.Point(501, 91);
            this.labelComandManager.Name = "labelComandManager";
            this.labelComandManager.Size = new System.Drawing.Size(146, 23);
            this.labelComandManager.TabIndex = 49;
            this.labelComandManager.Click += new System.EventHandler(this.labelComandManager_Click);
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_top.BackgroundImage")));
            this.panel_top.Controls.Add(this.label_header);
            this.panel_top.Controls.Add(this.pictureBox_setting);
            this.panel_top.Controls.Add(this.labelExit);
            this.panel_top.Controls.Add(this.labelExitI);
            this.panel_top.Controls.Add(this.labelVersion);
            this.panel_top.Controls.Add(this.label_minimaze);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(1303, 66);
            this.panel_top.TabIndex = 60;
            // 
            // label_header
            // 
            this.label_header.BackColor = System.Drawing.Color.Transparent;
            this.label_header.Image = global::RalvoTra.Properties.Resources.DRADELOR_PO_ru;
            this.label_header.Location = new System.Drawing.Point(12, 16);
            this.label_header.Name = "label_header";
            this.label_header.Size = new System.Drawing.Size(339, 33);
            this.label_header.TabIndex = 55;
            // 
            // pictureBox_setting
            // 
            this.pictureBox_setting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_setting.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_setting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_setting.BackgroundImage")));
            this.pictureBox_setting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_setting.InitialImage = null;
            this.pictureBox_setting.Location = new System.Drawing.Point(1089, 23);
            this.pictureBox_setting.Name = "pictureBox_setting";
            this.pictureBox_setting.Size = new System.Drawing.Size(20, 20);
            this.pictureBox_setting.TabIndex = 58;
            this.pictureBox_setting.TabStop = false;
            this.pictureBox_setting.Click += new System.EventHandler(this.pictureBox_setting_Click);
            // 
            // labelExit
            // 
            this.labelExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExit.BackColor = System.Drawing.Color.Transparent;
            this.labelExit.Image = global::RalvoTra.Properties.Resources._out;
            this.labelExit.Location = new System.Drawing.Point(1252, 16);
            this.labelExit.Name = "labelExit";
            this.labelExit.Size = new System.Drawing.Size(38, 33);
            this.labelExit.TabIndex = 50;
            this.labelExit.Click += new System.EventHandler(this.labelExit_Click);
            // 
            // labelExitI
            // 
            this.labelExitI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExitI.BackColor = System.Drawing.Color.Transparent;
            this.labelExitI.Image = global::RalvoTra.Properties.Resources.out_l;
            this.labelExitI.Location = new System.Drawing.Point(1169, 16);
            this.labelExitI.Name = "labelExitI";
            this.labelExitI.Size = new System.Drawing.Size(77, 33);
            this.labelExitI.TabIndex = 51;
            this.labelExitI.Click += new System.EventHandler(this.labelExitI_Click);
            // 
            // labelVersion
            // 
            this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVersion.AutoSize = true;
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelVersion.ForeColor = System.Drawing.Color.LightGray;
            this.labelVersion.Location = new System.Drawing.Point(1026, 23);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(0, 16);
            this.labelVersion.TabIndex = 33;
            // 
            // label_minimaze
            // 
            this.label_minimaze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_minimaze.BackColor = System.Drawing.Color.Transparent;
            this.label_minimaze.Image = ((System.Drawing.Image)(resources.GetObject("label_minimaze.Image")));
            this.label_minimaze.Location = new System.Drawing.Point(1126, 21);
            this.label_minimaze.Name = "label_minimaze";
            this.label_minimaze.Size = new System.Drawing.Size(21, 22);
            this.label_minimaze.TabIndex = 45;
            this.label_minimaze.Click += new System.EventHandler(this.label_minimaze_Click);
            // 
            // panel_newversion
            // 
            this.panel_newversion.Controls.Add(this.button_closeversion);
            this.panel_newversion.Controls.Add(this.button_download);
            this.panel_newversion.Controls.Add(this.label_infoversion);
            this.panel_newversion.Controls.Add(this.label_newversion);
            this.panel_newversion.Location = new System.Drawing.Point(861, 415);
            this.panel_newversion.Name = "panel_newversion";
            this.panel_newversion.Size = new System.Drawing.Size(628, 321);
            this.panel_newversion.TabIndex = 56;
            this.panel_newversion.Visible = false;
            // 
            // button_closeversion
            // 
            this.button_closeversion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_closeversion.BackColor = System.Drawing.Color.LightSlateGray;
            this.button_closeversion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_closeversion.ForeColor = System.Drawing.Color.White;
            this.button_closeversion.Location = new System.Drawing.Point(604, 3);
            this.button_closeversion.Name = "button_closeversion";
            this.button_closeversion.Size = new System.Drawing.Size(24, 23);
            this.button_closeversion.TabIndex = 3;
            this.button_closeversion.Text = "X";
            this.button_closeversion.UseVisualStyleBackColor = false;
            this.button_closeversion.Click += new System.EventHandler(this.button_closeversion_Click);
            // 
            // button_download
            // 
            this.button_download.BackColor = System.Drawing.Color.LightSlateGray;
            this.button_download.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_download.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_download.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_download.ForeColor = System.Drawing.Color.White;
            this.button_download.Location = new System.Drawing.Point(0, 290);
            this.button_download.Name = "button_download";
            this.button_download.Size = new System.Drawing.Size(628, 31);
            this.button_download.TabIndex = 2;
            this.button_download.Text = "Скачать";
            this.button_download.UseVisualStyleBackColor = false;
            this.button_download.Click += new System.EventHandler(this.button_download_Click);
            // 
            // label_infoversion
            // 
            this.label_infoversion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_infoversion.ForeColor = System.Drawing.Color.White;
            this.label_infoversion.Location = new System.Drawing.Point(20, 42);
            this.label_infoversion.Name = "label_infoversion";
            this.label_infoversion.Size = new System.Drawing.Size(595, 227);
            this.label_infoversion.TabIndex = 1;
            this.label_infoversion.Text = "label1";
            // 
            // label_newversion
            // 
            this.label_newversion.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_newversion.ForeColor = System.Drawing.Color.White;
            this.label_newversion.Location = new System.Drawing.Point(19, 3);
            this.label_newversion.Name = "label_newversion";
            this.label_newversion.Size = new System.Drawing.Size(553, 23);
            this.label_newversion.TabIndex = 0;
            this.label_newversion.Text = "label1";
            // 
            // label_es
            // 
            this.label_es.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_es.BackColor = System.Drawing.Color.Transparent;
            this.label_es.Image = global::RalvoTra.Properties.Resources.g_menu_esp;
            this.label_es.Location = new System.Drawing.Point(151, 539);
            this.label_es.Name = "label_es";
            this.label_es.Size = new System.Drawing.Size(37, 39);
            this.label_es.TabIndex = 54;
            this.label_es.Click += new System.EventHandler(this.label_es_Click);
            // 
            // label_ru
            // 
            this.label_ru.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_ru.BackColor = System.Drawing.Color.Transparent;
            this.label_ru.Image = global::RalvoTra.Properties.Resources.g_menu_ru;
            this.label_ru.Location = new System.Drawing.Point(65, 539);
            this.label_ru.Name = "label_ru";
            this.label_ru.Size = new System.Drawing.Size(37, 39);
            this.label_ru.TabIndex = 53;
            this.label_ru.Click += new System.EventHandler(this.label_ru_Click);
            // 
            // label_en
            // 
            this.label_en.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_en.BackColor = System.Drawing.Color.Transparent;
            this.label_en.Image = global::RalvoTra.Properties.Resources.g_menu_eng;
            this.label_en.Location = new System.Drawing.Point(108, 539);
            this.label_en.Name = "label_en";
            this.label_en.Size = new System.Drawing.Size(37, 39);
            this.label_en.TabIndex = 52;
            this.label_en.Click += new System.EventHandler(this.label_en_Click);
            // 
            // panelPicture
            // 
            this.panelPicture.Controls.Add(this.pictureBoxSound);
            this.panelPicture.Location = new System.Drawing.Point(614, 581);
            this.panelPicture.Name = "panelPicture";
            this.panelPicture.Size = new System.Drawing.Size(46, 47);
            this.panelPicture.TabIndex = 32;
            this.panelPicture.Visible = false;
            this.panelPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPicture_Paint);
            // 
            // pictureBoxSound
            // 
            this.pictureBoxSound.Location = new System.Drawing.Point(1, 1);
            this.pictureBoxSound.Name = "pictureBoxSound";
            this.pictureBoxSound.Size = new System.Drawing.Size(44, 45);
            this.pictureBoxSound.TabIndex = 9;
            this.pictureBoxSound.TabStop = false;
            this.pictureBoxSound.Click += new System.EventHandler(this.pictureBoxSound_Click);
            this.pictureBoxSound.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSound_Paint);
            // 
            // pictureBoxMain
            // 
            this.pictureBoxMain.BackColor = System.Drawing.Color.Black;
            this.pictureBoxMain.BackgroundImage = global::RalvoTra.Properties.Resources.bgmain;
            this.pictureBoxMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxMain.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxMain.Name = "pictureBoxMain";
            this.pictureBoxMain.Size = new System.Drawing.Size(1303, 772);
            this.pictureBoxMain.TabIndex = 35;
            this.pictureBoxMain.TabStop = false;
            this.pictureBoxMain.Click += new System.EventHandler(this.pictureBoxMain_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::RalvoTra.Properties.Resources.bgmain1;
            this.ClientSize = new System.Drawing.Size(1303, 772);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(710, 450);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DRADELOR Electronics Software";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MaximizedBoundsChanged += new System.EventHandler(this.Main_MaximizedBoundsChanged);
            this.Load += new System.EventHandler(this.Main_Load);
            this.ResizeBegin += new System.EventHandler(this.Main_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.Main_ResizeEnd);
            this.Resize += new System.EventHandler(this.Main_Resize);
            this.panelMain.ResumeLayout(false);
            this.panel_bottom.ResumeLayout(false);
            this.contextMenuStrip_config.ResumeLayout(false);
            this.contextMenuStrip_base.ResumeLayout(false);
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_setting)).EndInit();
            this.panel_newversion.ResumeLayout(false);
            this.panelPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Button buttonGame;
        private System.Windows.Forms.PictureBox pictureBoxSound;
        private System.Windows.Forms.Panel panelPicture;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.PictureBox pictureBoxMain;
        private System.Windows.Forms.Button button_Game6;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_base;
        private System.Windows.Forms.ToolStripMenuItem FindBaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ChangeFreqToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_freqbase;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Respawn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_config;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_OneTranslator;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ManyTranslator;
        private System.Windows.Forms.Label label_minimaze;
        private System.Windows.Forms.ToolStripMenuItem RespawnAdmToolStripMenuItem;
        private System.Windows.Forms.Label labelConfig;
        private System.Windows.Forms.Label labelConfDop;
        private System.Windows.Forms.Label labelComandManager;
        private System.Windows.Forms.Label labelExit;
        private System.Windows.Forms.Label labelExitI;
        private System.Windows.Forms.Label label_en;
        private System.Windows.Forms.Label label_es;
        private System.Windows.Forms.Label label_ru;
        private System.Windows.Forms.Label label_header;
        private System.Windows.Forms.Panel panel_newversion;
        private System.Windows.Forms.Button button_closeversion;
        private System.Windows.Forms.Button button_download;
        private System.Windows.Forms.Label label_infoversion;
        private System.Windows.Forms.Label label_newversion;
        private System.Windows.Forms.PictureBox pictureBox_setting;
        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.Panel panel_bottom;
        private System.Windows.Forms.Button button_flashhex;
        private System.Windows.Forms.Label label_ko;

    }
}
