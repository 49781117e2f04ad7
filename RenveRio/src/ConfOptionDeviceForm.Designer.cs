using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenveRio
{
    /// <summary>
    /// Конфигуратор дополнительных устройств
    /// </summary>
    public partial class ConfOptionDeviceForm : Form
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfOptionDeviceForm));
            this.panelConf = new System.Windows.Forms.Panel();
            this.groupBox_ct = new System.Windows.Forms.GroupBox();
            this.button_typect = new System.Windows.Forms.Button();
            this.label44 = new System.Windows.Forms.Label();
            this.comboBox_teamct = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.comboBox_time_R3 = new System.Windows.Forms.ComboBox();
            this.checkBox_ctregim3 = new System.Windows.Forms.CheckBox();
            this.checkBox_ctregim1 = new System.Windows.Forms.CheckBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.numericUpDown_ctlives4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_ctlives3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_ctlives2 = new System.Windows.Forms.NumericUpDown();
            this.label30_cdt = new System.Windows.Forms.Label();
            this.numericUpDown_ctlives1 = new System.Windows.Forms.NumericUpDown();
            this.checkBox_ctregim = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.numericUpDown_timect4 = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.numericUpDown_timect3 = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.numericUpDown_timect2 = new System.Windows.Forms.NumericUpDown();
            this.label17_cdt = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.numericUpDown_timect1 = new System.Windows.Forms.NumericUpDown();
            this.labelInfo = new System.Windows.Forms.Label();
            this.groupBox_RepeaterFunction = new System.Windows.Forms.GroupBox();
            this.checkBox_death = new System.Windows.Forms.CheckBox();
            this.checkBox_revival = new System.Windows.Forms.CheckBox();
            this.checkBox_statistics = new System.Windows.Forms.CheckBox();
            this.checkBox_feedback = new System.Windows.Forms.CheckBox();
            this.groupBox_SystemSettings = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.labelExit = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.label_version_firmware = new System.Windows.Forms.Label();
            this.pictureBoxGun = new System.Windows.Forms.PictureBox();
            this.label26 = new System.Windows.Forms.Label();
            this.labelTypeDev = new System.Windows.Forms.Label();
            this.panelPOut = new System.Windows.Forms.Panel();
            this.panelPIn = new System.Windows.Forms.Panel();
            this.labelTypeRetrasl = new System.Windows.Forms.Label();
            this.buttonFindTranslator = new System.Windows.Forms.Button();
            this.buttonSendToTranlator = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_CurrElement = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.menuStrip_Conf = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_operation = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Respawn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.DiapRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_FrequencyBandBase = new System.Windows.Forms.ToolStripComboBox();
            this.ToolStripMenuItem_Templates = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_LoadTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SaveAsTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_settingbomb = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.comboBox_regimBomb = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.comboBox_LEbomb = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.comboBox_LbombType = new System.Windows.Forms.ComboBox();
            this.checkBox_liveisk = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.comboBox_timeLbomb = new System.Windows.Forms.ComboBox();
            this.groupBox_kub = new System.Windows.Forms.GroupBox();
            this.checkBox_uk_red = new System.Windows.Forms.CheckBox();
            this.checkBox_uk_blue = new System.Windows.Forms.CheckBox();
            this.checkBox_uk_yellow = new System.Windows.Forms.CheckBox();
            this.checkBox_uk_green = new System.Windows.Forms.CheckBox();
            this.checkBox_typeevent = new System.Windows.Forms.CheckBox();
            this.label_sirenlab = new System.Windows.Forms.Label();
            this.numericUpDown_siren = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDown_demining = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDown_time_installation = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_timer_explosion_s = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown_timer_explosion_m = new System.Windows.Forms.NumericUpDown();
            this.groupBox_apt = new System.Windows.Forms.GroupBox();
            this.panel_dregapt = new System.Windows.Forms.Panel();
            this.comboBox_val_apt = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBox_types_apt = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.comboBox_intervalapt = new System.Windows.Forms.ComboBox();
            this.checkBox_issetteam_apt = new System.Windows.Forms.CheckBox();
            this.panel_liveapt = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDown_apt4 = new System.Windows.Forms.NumericUpDown();
            this.checkBox_apt_r1 = new System.Windows.Forms.CheckBox();
            this.checkBox_apt_blue1 = new System.Windows.Forms.CheckBox();
            this.checkBox_apt_yellow1 = new System.Windows.Forms.CheckBox();
            this.checkBox_apt_green1 = new System.Windows.Forms.CheckBox();
            this.label_aptlabel1 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.comboBox_teamapt = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.comboBox_regimapt = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.numericUpDown_clips = new System.Windows.Forms.NumericUpDown();
            this.checkBox_apt10 = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDown_apt3 = new System.Windows.Forms.NumericUpDown();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBox_apt6 = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.numericUpDown_apt7new = new System.Windows.Forms.NumericUpDown();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label_aptlife = new System.Windows.Forms.Label();
            this.numericUpDown_apt_medlife = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDown_apt2 = new System.Windows.Forms.NumericUpDown();
            this.checkBox_apt9 = new System.Windows.Forms.CheckBox();
            this.checkBox_apt_green2 = new System.Windows.Forms.CheckBox();
            this.checkBox_apt_red2 = new System.Windows.Forms.CheckBox();
            this.checkBox_apt_yellow2 = new System.Windows.Forms.CheckBox();
            this.checkBox_apt_blue2 = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDown_apt1 = new System.Windows.Forms.NumericUpDown();
            this.comboBox_apt5 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBox_apt8 = new System.Windows.Forms.CheckBox();
            this.panel_viewManager = new System.Windows.Forms.Panel();
            this.button_RefreshDevices = new System.Windows.Forms.Button();
            this.listViewManager = new System.Windows.Forms.ListView();
            this.columnSerial = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnTypeOpDevice = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuStrip_Listview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemIndecation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ChangeFrequencyBandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_FrequencyBand = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.RenameDDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelCountDevices = new System.Windows.Forms.Label();
            this.panelConf.SuspendLayout();
            this.groupBox_ct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ctlives4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ctlives3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ctlives2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ctlives1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timect4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timect3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timect2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timect1)).BeginInit();
            this.groupBox_RepeaterFunction.SuspendLayout();
            this.groupBox_SystemSettings.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGun)).BeginInit();
            this.panelPOut.SuspendLayout();
            this.panel1.SuspendLayout();
            this.menuStrip_Conf.SuspendLayout();
            this.groupBox_settingbomb.SuspendLayout();
            this.groupBox_kub.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_siren)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_demining)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_time_installation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timer_explosion_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timer_explosion_m)).BeginInit();
            this.groupBox_apt.SuspendLayout();
            this.panel_dregapt.SuspendLayout();
            this.panel_liveapt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt4)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_clips)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt3)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt7new)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt_medlife)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt1)).BeginInit();
            this.panel_viewManager.SuspendLayout();
            this.contextMenuStrip_Listview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelConf
            // 
            this.panelConf.BackColor = System.Drawing.Color.Silver;
            this.panelConf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelConf.Controls.Add(this.groupBox_ct);
            this.panelConf.Controls.Add(this.labelInfo);
            this.panelConf.Controls.Add(this.groupBox_RepeaterFunction);
            this.panelConf.Controls.Add(this.groupBox_SystemSettings);
            this.panelConf.Controls.Add(this.labelExit);
            this.panelConf.Controls.Add(this.panelInfo);
            this.panelConf.Controls.Add(this.panelPOut);
            this.panelConf.Controls.Add(this.labelTypeRetrasl);
            this.panelConf.Controls.Add(this.buttonFindTranslator);
            this.panelConf.Controls.Add(this.buttonSendToTranlator);
            this.panelConf.Controls.Add(this.buttonRefresh);
            this.panelConf.Controls.Add(this.panel1);
            this.panelConf.Controls.Add(this.menuStrip_Conf);
            this.panelConf.Controls.Add(this.groupBox_settingbomb);
            this.panelConf.Controls.Add(this.groupBox_apt);
            this.panelConf.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.panelConf.Location = new System.Drawing.Point(232, 5);
            this.panelConf.Name = "panelConf";
            this.panelConf.Size = new System.Drawing.Size(758, 567);
            this.panelConf.TabIndex = 4;
            // 
            // groupBox_ct
            // 
            this.groupBox_ct.Controls.Add(this.button_typect);
            this.groupBox_ct.Controls.Add(this.label44);
            this.groupBox_ct.Controls.Add(this.comboBox_teamct);
            this.groupBox_ct.Controls.Add(this.label43);
            this.groupBox_ct.Controls.Add(this.label42);
            this.groupBox_ct.Controls.Add(this.comboBox_time_R3);
            this.groupBox_ct.Controls.Add(this.checkBox_ctregim3);
            this.groupBox_ct.Controls.Add(this.checkBox_ctregim1);
            this.groupBox_ct.Controls.Add(this.label34);
            this.groupBox_ct.Controls.Add(this.label33);
            this.groupBox_ct.Controls.Add(this.label32);
            this.groupBox_ct.Controls.Add(this.label31);
            this.groupBox_ct.Controls.Add(this.numericUpDown_ctlives4);
            this.groupBox_ct.Controls.Add(this.numericUpDown_ctlives3);
            this.groupBox_ct.Controls.Add(this.numericUpDown_ctlives2);
            this.groupBox_ct.Controls.Add(this.label30_cdt);
            this.groupBox_ct.Controls.Add(this.numericUpDown_ctlives1);
            this.groupBox_ct.Controls.Add(this.checkBox_ctregim);
            this.groupBox_ct.Controls.Add(this.label22);
            this.groupBox_ct.Controls.Add(this.label23);
            this.groupBox_ct.Controls.Add(this.label24);
            this.groupBox_ct.Controls.Add(this.numericUpDown_timect4);
            this.groupBox_ct.Controls.Add(this.label25);
            this.groupBox_ct.Controls.Add(this.numericUpDown_timect3);
            this.groupBox_ct.Controls.Add(this.label21);
            this.groupBox_ct.Controls.Add(this.label19);
            this.groupBox_ct.Controls.Add(this.label20);
            this.groupBox_ct.Controls.Add(this.numericUpDown_timect2);
            this.groupBox_ct.Controls.Add(this.label17_cdt);
            this.groupBox_ct.Controls.Add(this.label18);
            this.groupBox_ct.Controls.Add(this.numericUpDown_timect1);
            this.groupBox_ct.ForeColor = System.Drawing.Color.Black;
            this.groupBox_ct.Location = new System.Drawing.Point(9, 175);
            this.groupBox_ct.Name = "groupBox_ct";
            this.groupBox_ct.Size = new System.Drawing.Size(637, 271);
            this.groupBox_ct.TabIndex = 135;
            this.groupBox_ct.TabStop = false;
            this.groupBox_ct.Text = "Настройки контрольной точки";
            this.groupBox_ct.Visible = false;
            // 
            // button_typect
            // 
            this.button_typect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_typect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_typect.ForeColor = System.Drawing.Color.DimGray;
            this.button_typect.Location = new System.Drawing.Point(482, 25);
            this.button_typect.Name = "button_typect";
            this.button_typect.Size = new System.Drawing.Size(128, 40);
            this.button_typect.TabIndex = 32;
            this.button_typect.Text = "Точка с двумя режимами";
            this.button_typect.UseVisualStyleBackColor = true;
            this.button_typect.Click += new System.EventHandler(this.button_typect_Click);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(23, 95);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(65, 16);
            this.label44.TabIndex = 31;
            this.label44.Text = "Команда";
            // 
            // comboBox_teamct
            // 
            this.comboBox_teamct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_teamct.FormattingEnabled = true;
            this.comboBox_teamct.Items.AddRange(new object[] {
            "Красные",
            "Синие",
            "Жёлтые",
            "Зелёные"});
            this.comboBox_teamct.Location = new System.Drawing.Point(92, 90);
            this.comboBox_teamct.Name = "comboBox_teamct";
            this.comboBox_teamct.Size = new System.Drawing.Size(132, 24);
            this.comboBox_teamct.TabIndex = 30;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(317, 50);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(33, 16);
            this.label43.TabIndex = 29;
            this.label43.Text = "сек.";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(240, 25);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(189, 16);
            this.label42.TabIndex = 28;
            this.label42.Text = "Интервал нанесения урона";
            // 
            // comboBox_time_R3
            // 
            this.comboBox_time_R3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_time_R3.FormattingEnabled = true;
            this.comboBox_time_R3.Items.AddRange(new object[] {
            "1",
            "3",
            "5",
            "10"});
            this.comboBox_time_R3.Location = new System.Drawing.Point(242, 44);
            this.comboBox_time_R3.Name = "comboBox_time_R3";
            this.comboBox_time_R3.Size = new System.Drawing.Size(69, 24);
            this.comboBox_time_R3.TabIndex = 27;
            // 
            // checkBox_ctregim3
            // 
            this.checkBox_ctregim3.AutoSize = true;
            this.checkBox_ctregim3.Location = new System.Drawing.Point(25, 64);
            this.checkBox_ctregim3.Name = "checkBox_ctregim3";
            this.checkBox_ctregim3.Size = new System.Drawing.Size(106, 20);
            this.checkBox_ctregim3.TabIndex = 26;
            this.checkBox_ctregim3.Text = "Режим базы";
            this.checkBox_ctregim3.UseVisualStyleBackColor = true;
            this.checkBox_ctregim3.CheckedChanged += new System.EventHandler(this.checkBox_ctregim3_CheckedChanged_1);
            // 
            // checkBox_ctregim1
            // 
            this.checkBox_ctregim1.AutoSize = true;
            this.checkBox_ctregim1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBox_ctregim1.Location = new System.Drawing.Point(25, 21);
            this.checkBox_ctregim1.Name = "checkBox_ctregim1";
            this.checkBox_ctregim1.Size = new System.Drawing.Size(145, 20);
            this.checkBox_ctregim1.TabIndex = 25;
            this.checkBox_ctregim1.Text = "Режим удержания";
            this.checkBox_ctregim1.UseVisualStyleBackColor = true;
            this.checkBox_ctregim1.CheckedChanged += new System.EventHandler(this.checkBox_ctregim1_CheckedChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(341, 240);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(152, 16);
            this.label34.TabIndex = 24;
            this.label34.Text = "для команды Зелёные";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(341, 212);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(147, 16);
            this.label33.TabIndex = 23;
            this.label33.Text = "для команды Жёлтые\r\n";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(341, 182);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(135, 16);
            this.label32.TabIndex = 22;
            this.label32.Text = "для команды Синие";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(341, 151);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(150, 16);
            this.label31.TabIndex = 21;
            this.label31.Text = "для команды Красные\r\n";
            // 
            // numericUpDown_ctlives4
            // 
            this.numericUpDown_ctlives4.Location = new System.Drawing.Point(526, 238);
            this.numericUpDown_ctlives4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ctlives4.Name = "numericUpDown_ctlives4";
            this.numericUpDown_ctlives4.Size = new System.Drawing.Size(59, 22);
            this.numericUpDown_ctlives4.TabIndex = 20;
            this.numericUpDown_ctlives4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDown_ctlives3
            // 
            this.numericUpDown_ctlives3.Location = new System.Drawing.Point(526, 210);
            this.numericUpDown_ctlives3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ctlives3.Name = "numericUpDown_ctlives3";
            this.numericUpDown_ctlives3.Size = new System.Drawing.Size(59, 22);
            this.numericUpDown_ctlives3.TabIndex = 19;
            this.numericUpDown_ctlives3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDown_ctlives2
            // 
            this.numericUpDown_ctlives2.Location = new System.Drawing.Point(526, 179);
            this.numericUpDown_ctlives2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ctlives2.Name = "numericUpDown_ctlives2";
            this.numericUpDown_ctlives2.Size = new System.Drawing.Size(59, 22);
            this.numericUpDown_ctlives2.TabIndex = 18;
            this.numericUpDown_ctlives2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label30_cdt
            // 
            this.label30_cdt.AutoSize = true;
            this.label30_cdt.Location = new System.Drawing.Point(341, 123);
            this.label30_cdt.Name = "label30_cdt";
            this.label30_cdt.Size = new System.Drawing.Size(164, 16);
            this.label30_cdt.TabIndex = 17;
            this.label30_cdt.Text = "Количество попаданий:";
            // 
            // numericUpDown_ctlives1
            // 
            this.numericUpDown_ctlives1.Location = new System.Drawing.Point(526, 148);
            this.numericUpDown_ctlives1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ctlives1.Name = "numericUpDown_ctlives1";
            this.numericUpDown_ctlives1.Size = new System.Drawing.Size(59, 22);
            this.numericUpDown_ctlives1.TabIndex = 16;
            this.numericUpDown_ctlives1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBox_ctregim
            // 
            this.checkBox_ctregim.AutoSize = true;
            this.checkBox_ctregim.Location = new System.Drawing.Point(25, 42);
            this.checkBox_ctregim.Name = "checkBox_ctregim";
            this.checkBox_ctregim.Size = new System.Drawing.Size(126, 20);
            this.checkBox_ctregim.TabIndex = 15;
            this.checkBox_ctregim.Text = "Режим захвата";
            this.checkBox_ctregim.UseVisualStyleBackColor = true;
            this.checkBox_ctregim.CheckedChanged += new System.EventHandler(this.checkBox_ctregim_CheckedChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label22.Location = new System.Drawing.Point(131, 240);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(152, 16);
            this.label22.TabIndex = 14;
            this.label22.Text = "для команды Зелёные";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label23.Location = new System.Drawing.Point(131, 211);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(147, 16);
            this.label23.TabIndex = 13;
            this.label23.Text = "для команды Жёлтые\r\n";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label24.Location = new System.Drawing.Point(89, 240);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(36, 16);
            this.label24.TabIndex = 12;
            this.label24.Text = "мин.";
            // 
            // numericUpDown_timect4
            // 
            this.numericUpDown_timect4.Location = new System.Drawing.Point(25, 238);
            this.numericUpDown_timect4.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDown_timect4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_timect4.Name = "numericUpDown_timect4";
            this.numericUpDown_timect4.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_timect4.TabIndex = 11;
            this.numericUpDown_timect4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label25.Location = new System.Drawing.Point(89, 211);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(36, 16);
            this.label25.TabIndex = 10;
            this.label25.Text = "мин.";
            // 
            // numericUpDown_timect3
            // 
            this.numericUpDown_timect3.Location = new System.Drawing.Point(25, 209);
            this.numericUpDown_timect3.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDown_timect3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_timect3.Name = "numericUpDown_timect3";
            this.numericUpDown_timect3.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_timect3.TabIndex = 9;
            this.numericUpDown_timect3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label21.Location = new System.Drawing.Point(131, 183);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(135, 16);
            this.label21.TabIndex = 8;
            this.label21.Text = "для команды Синие";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label19.Location = new System.Drawing.Point(131, 154);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(150, 16);
            this.label19.TabIndex = 7;
            this.label19.Text = "для команды Красные\r\n";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label20.Location = new System.Drawing.Point(89, 183);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(36, 16);
            this.label20.TabIndex = 6;
            this.label20.Text = "мин.";
            // 
            // numericUpDown_timect2
            // 
            this.numericUpDown_timect2.Location = new System.Drawing.Point(25, 181);
            this.numericUpDown_timect2.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDown_timect2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_timect2.Name = "numericUpDown_timect2";
            this.numericUpDown_timect2.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_timect2.TabIndex = 5;
            this.numericUpDown_timect2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label17_cdt
            // 
            this.label17_cdt.AutoSize = true;
            this.label17_cdt.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label17_cdt.Location = new System.Drawing.Point(22, 125);
            this.label17_cdt.Name = "label17_cdt";
            this.label17_cdt.Size = new System.Drawing.Size(146, 16);
            this.label17_cdt.TabIndex = 4;
            this.label17_cdt.Text = "Время срабатывания";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label18.Location = new System.Drawing.Point(89, 154);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(36, 16);
            this.label18.TabIndex = 3;
            this.label18.Text = "мин.";
            // 
            // numericUpDown_timect1
            // 
            this.numericUpDown_timect1.Location = new System.Drawing.Point(25, 152);
            this.numericUpDown_timect1.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDown_timect1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_timect1.Name = "numericUpDown_timect1";
            this.numericUpDown_timect1.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_timect1.TabIndex = 1;
            this.numericUpDown_timect1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelInfo
            // 
            this.labelInfo.ForeColor = System.Drawing.Color.Red;
            this.labelInfo.Location = new System.Drawing.Point(35, 504);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(655, 19);
            this.labelInfo.TabIndex = 51;
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox_RepeaterFunction
            // 
            this.groupBox_RepeaterFunction.Controls.Add(this.checkBox_death);
            this.groupBox_RepeaterFunction.Controls.Add(this.checkBox_revival);
            this.groupBox_RepeaterFunction.Controls.Add(this.checkBox_statistics);
            this.groupBox_RepeaterFunction.Controls.Add(this.checkBox_feedback);
            this.groupBox_RepeaterFunction.Location = new System.Drawing.Point(7, 175);
            this.groupBox_RepeaterFunction.Name = "groupBox_RepeaterFunction";
            this.groupBox_RepeaterFunction.Size = new System.Drawing.Size(332, 151);
            this.groupBox_RepeaterFunction.TabIndex = 132;
            this.groupBox_RepeaterFunction.TabStop = false;
            this.groupBox_RepeaterFunction.Text = "Функции, передаваемые ретранслятором";
            this.groupBox_RepeaterFunction.Visible = false;
            // 
            // checkBox_death
            // 
            this.checkBox_death.AutoSize = true;
            this.checkBox_death.Location = new System.Drawing.Point(15, 110);
            this.checkBox_death.Name = "checkBox_death";
            this.checkBox_death.Size = new System.Drawing.Size(75, 20);
            this.checkBox_death.TabIndex = 3;
            this.checkBox_death.Text = "Смерть";
            this.checkBox_death.UseVisualStyleBackColor = true;
            // 
            // checkBox_revival
            // 
            this.checkBox_revival.AutoSize = true;
            this.checkBox_revival.Location = new System.Drawing.Point(15, 84);
            this.checkBox_revival.Name = "checkBox_revival";
            this.checkBox_revival.Size = new System.Drawing.Size(102, 20);
            this.checkBox_revival.TabIndex = 2;
            this.checkBox_revival.Text = "Оживление";
            this.checkBox_revival.UseVisualStyleBackColor = true;
            // 
            // checkBox_statistics
            // 
            this.checkBox_statistics.AutoSize = true;
            this.checkBox_statistics.Location = new System.Drawing.Point(15, 58);
            this.checkBox_statistics.Name = "checkBox_statistics";
            this.checkBox_statistics.Size = new System.Drawing.Size(103, 20);
            this.checkBox_statistics.TabIndex = 1;
            this.checkBox_statistics.Text = "Статистика";
            this.checkBox_statistics.UseVisualStyleBackColor = true;
            // 
            // checkBox_feedback
            // 
            this.checkBox_feedback.AutoSize = true;
            this.checkBox_feedback.Location = new System.Drawing.Point(15, 32);
            this.checkBox_feedback.Name = "checkBox_feedback";
            this.checkBox_feedback.Size = new System.Drawing.Size(131, 20);
            this.checkBox_feedback.TabIndex = 0;
            this.checkBox_feedback.Text = "Обратная связь";
            this.checkBox_feedback.UseVisualStyleBackColor = true;
            // 
            // groupBox_SystemSettings
            // 
            this.groupBox_SystemSettings.Controls.Add(this.label2);
            this.groupBox_SystemSettings.Controls.Add(this.textBoxID);
            this.groupBox_SystemSettings.Location = new System.Drawing.Point(23, 117);
            this.groupBox_SystemSettings.Name = "groupBox_SystemSettings";
            this.groupBox_SystemSettings.Size = new System.Drawing.Size(255, 55);
            this.groupBox_SystemSettings.TabIndex = 131;
            this.groupBox_SystemSettings.TabStop = false;
            this.groupBox_SystemSettings.Text = "Системные параметры";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(151, 16);
            this.label2.TabIndex = 130;
            this.label2.Text = "ID устройства:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(170, 21);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new System.Drawing.Size(74, 22);
            this.textBoxID.TabIndex = 129;
            this.textBoxID.TextChanged += new System.EventHandler(this.textBoxID_TextChanged);
            // 
            // labelExit
            // 
            this.labelExit.BackColor = System.Drawing.Color.Transparent;
            this.labelExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelExit.Image = ((System.Drawing.Image)(resources.GetObject("labelExit.Image")));
            this.labelExit.Location = new System.Drawing.Point(723, 4);
            this.labelExit.Name = "labelExit";
            this.labelExit.Size = new System.Drawing.Size(15, 15);
            this.labelExit.TabIndex = 67;
            this.labelExit.Click += new System.EventHandler(this.labelExit_Click);
            // 
            // panelInfo
            // 
            this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfo.Controls.Add(this.label_version_firmware);
            this.panelInfo.Controls.Add(this.pictureBoxGun);
            this.panelInfo.Controls.Add(this.label26);
            this.panelInfo.Controls.Add(this.labelTypeDev);
            this.panelInfo.Location = new System.Drawing.Point(180, 51);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(483, 51);
            this.panelInfo.TabIndex = 110;
            // 
            // label_version_firmware
            // 
            this.label_version_firmware.AutoSize = true;
            this.label_version_firmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_version_firmware.Location = new System.Drawing.Point(89, 31);
            this.label_version_firmware.Name = "label_version_firmware";
            this.label_version_firmware.Size = new System.Drawing.Size(8, 12);
            this.label_version_firmware.TabIndex = 116;
            this.label_version_firmware.Text = "-";
            this.label_version_firmware.Visible = false;
            // 
            // pictureBoxGun
            // 
            this.pictureBoxGun.Location = new System.Drawing.Point(240, 0);
            this.pictureBoxGun.Name = "pictureBoxGun";
            this.pictureBoxGun.Size = new System.Drawing.Size(240, 50);
            this.pictureBoxGun.TabIndex = 109;
            this.pictureBoxGun.TabStop = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label26.Location = new System.Drawing.Point(8, 31);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(86, 12);
            this.label26.TabIndex = 115;
            this.label26.Text = "Версия прошивки: ";
            this.label26.Visible = false;
            // 
            // labelTypeDev
            // 
            this.labelTypeDev.Location = new System.Drawing.Point(3, 1);
            this.labelTypeDev.Name = "labelTypeDev";
            this.labelTypeDev.Size = new System.Drawing.Size(237, 33);
            this.labelTypeDev.TabIndex = 63;
            this.labelTypeDev.Text = "Тип устройства: Неопределено";
            this.labelTypeDev.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPOut
            // 
            this.panelPOut.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelPOut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPOut.Controls.Add(this.panelPIn);
            this.panelPOut.Location = new System.Drawing.Point(31, 530);
            this.panelPOut.Name = "panelPOut";
            this.panelPOut.Size = new System.Drawing.Size(659, 21);
            this.panelPOut.TabIndex = 68;
            // 
            // panelPIn
            // 
            this.panelPIn.BackgroundImage = global::RenveRio.Properties.Resources.pbar5;
            this.panelPIn.Location = new System.Drawing.Point(-1, 0);
            this.panelPIn.Name = "panelPIn";
            this.panelPIn.Size = new System.Drawing.Size(658, 21);
            this.panelPIn.TabIndex = 43;
            // 
            // labelTypeRetrasl
            // 
            this.labelTypeRetrasl.Location = new System.Drawing.Point(3, 64);
            this.labelTypeRetrasl.Name = "labelTypeRetrasl";
            this.labelTypeRetrasl.Size = new System.Drawing.Size(175, 23);
            this.labelTypeRetrasl.TabIndex = 66;
            this.labelTypeRetrasl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonFindTranslator
            // 
            this.buttonFindTranslator.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonFindTranslator.Image = global::RenveRio.Properties.Resources.fb11;
            this.buttonFindTranslator.Location = new System.Drawing.Point(25, 62);
            this.buttonFindTranslator.Name = "buttonFindTranslator";
            this.buttonFindTranslator.Size = new System.Drawing.Size(128, 27);
            this.buttonFindTranslator.TabIndex = 44;
            this.buttonFindTranslator.Text = "Поиск утройства";
            this.buttonFindTranslator.UseVisualStyleBackColor = true;
            this.buttonFindTranslator.Click += new System.EventHandler(this.buttonFindTranslator_Click);
            // 
            // buttonSendToTranlator
            // 
            this.buttonSendToTranlator.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSendToTranlator.Image = global::RenveRio.Properties.Resources.fb11;
            this.buttonSendToTranlator.Location = new System.Drawing.Point(390, 471);
            this.buttonSendToTranlator.Name = "buttonSendToTranlator";
            this.buttonSendToTranlator.Size = new System.Drawing.Size(130, 27);
            this.buttonSendToTranlator.TabIndex = 21;
            this.buttonSendToTranlator.Text = "Записать данные";
            this.buttonSendToTranlator.UseVisualStyleBackColor = true;
            this.buttonSendToTranlator.Click += new System.EventHandler(this.buttonSendToTranlator_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonRefresh.Image = global::RenveRio.Properties.Resources.fb11;
            this.buttonRefresh.Location = new System.Drawing.Point(227, 471);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(140, 27);
            this.buttonRefresh.TabIndex = 20;
            this.buttonRefresh.Text = "Обновить данные";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Controls.Add(this.label_CurrElement);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Location = new System.Drawing.Point(1, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(662, 26);
            this.panel1.TabIndex = 125;
            // 
            // label_CurrElement
            // 
            this.label_CurrElement.Location = new System.Drawing.Point(158, 4);
            this.label_CurrElement.Name = "label_CurrElement";
            this.label_CurrElement.Size = new System.Drawing.Size(501, 16);
            this.label_CurrElement.TabIndex = 122;
            this.label_CurrElement.Text = "-";
            this.label_CurrElement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(3, 4);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(158, 16);
            this.label27.TabIndex = 121;
            this.label27.Text = "Текущее устройство:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menuStrip_Conf
            // 
            this.menuStrip_Conf.BackColor = System.Drawing.Color.LightGray;
            this.menuStrip_Conf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuStrip_Conf.BackgroundImage")));
            this.menuStrip_Conf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.menuStrip_Conf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.menuStrip_Conf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_operation,
            this.ToolStripMenuItem_Templates});
            this.menuStrip_Conf.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip_Conf.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Conf.Name = "menuStrip_Conf";
            this.menuStrip_Conf.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip_Conf.Size = new System.Drawing.Size(756, 24);
            this.menuStrip_Conf.TabIndex = 128;
            this.menuStrip_Conf.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_operation
            // 
            this.ToolStripMenuItem_operation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Respawn,
            this.toolStripSeparator1,
            this.DiapRToolStripMenuItem});
            this.ToolStripMenuItem_operation.Name = "ToolStripMenuItem_operation";
            this.ToolStripMenuItem_operation.Size = new System.Drawing.Size(69, 20);
            this.ToolStripMenuItem_operation.Text = "Операции";
            // 
            // ToolStripMenuItem_Respawn
            // 
            this.ToolStripMenuItem_Respawn.Name = "ToolStripMenuItem_Respawn";
            this.ToolStripMenuItem_Respawn.Size = new System.Drawing.Size(240, 22);
            this.ToolStripMenuItem_Respawn.Text = "Оживить";
            this.ToolStripMenuItem_Respawn.Click += new System.EventHandler(this.ToolStripMenuItem_Respawn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(237, 6);
            // 
            // DiapRToolStripMenuItem
            // 
            this.DiapRToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_FrequencyBandBase});
            this.DiapRToolStripMenuItem.Name = "DiapRToolStripMenuItem";
            this.DiapRToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.DiapRToolStripMenuItem.Text = "Частотный диапазон радиобазы";
            // 
            // toolStripComboBox_FrequencyBandBase
            // 
            this.toolStripComboBox_FrequencyBandBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_FrequencyBandBase.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.toolStripComboBox_FrequencyBandBase.Name = "toolStripComboBox_FrequencyBandBase";
            this.toolStripComboBox_FrequencyBandBase.Size = new System.Drawing.Size(121, 23);
            this.toolStripComboBox_FrequencyBandBase.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_FrequencyBandBase_SelectedIndexChanged);
            this.toolStripComboBox_FrequencyBandBase.Click += new System.EventHandler(this.toolStripComboBox_FrequencyBandBase_Click);
            // 
            // ToolStripMenuItem_Templates
            // 
            this.ToolStripMenuItem_Templates.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_LoadTemplate,
            this.ToolStripMenuItem_SaveAsTemplate});
            this.ToolStripMenuItem_Templates.Name = "ToolStripMenuItem_Templates";
            this.ToolStripMenuItem_Templates.Size = new System.Drawing.Size(66, 20);
            this.ToolStripMenuItem_Templates.Text = "Шаблоны";
            this.ToolStripMenuItem_Templates.Visible = false;
            // 
            // ToolStripMenuItem_LoadTemplate
            // 
            this.ToolStripMenuItem_LoadTemplate.Name = "ToolStripMenuItem_LoadTemplate";
            this.ToolStripMenuItem_LoadTemplate.Size = new System.Drawing.Size(198, 22);
            this.ToolStripMenuItem_LoadTemplate.Text = "Загрузить шаблон из...";
            // 
            // ToolStripMenuItem_SaveAsTemplate
            // 
            this.ToolStripMenuItem_SaveAsTemplate.Name = "ToolStripMenuItem_SaveAsTemplate";
            this.ToolStripMenuItem_SaveAsTemplate.Size = new System.Drawing.Size(198, 22);
            this.ToolStripMenuItem_SaveAsTemplate.Text = "Сохранить шаблон как...";
            this.ToolStripMenuItem_SaveAsTemplate.Click += new System.EventHandler(this.ToolStripMenuItem_SaveAsTemplate_Click);
            // 
            // groupBox_settingbomb
            // 
            this.groupBox_settingbomb.Controls.Add(this.label41);
            this.groupBox_settingbomb.Controls.Add(this.comboBox_regimBomb);
            this.groupBox_settingbomb.Controls.Add(this.label40);
            this.groupBox_settingbomb.Controls.Add(this.comboBox_LEbomb);
            this.groupBox_settingbomb.Controls.Add(this.label39);
            this.groupBox_settingbomb.Controls.Add(this.comboBox_LbombType);
            this.groupBox_settingbomb.Controls.Add(this.checkBox_liveisk);
            this.groupBox_settingbomb.Controls.Add(this.label29);
            this.groupBox_settingbomb.Controls.Add(this.label28);
            this.groupBox_settingbomb.Controls.Add(this.comboBox_timeLbomb);
            this.groupBox_settingbomb.Controls.Add(this.groupBox_kub);
            this.groupBox_settingbomb.Controls.Add(this.checkBox_typeevent);
            this.groupBox_settingbomb.Controls.Add(this.label_sirenlab);
            this.groupBox_settingbomb.Controls.Add(this.numericUpDown_siren);
            this.groupBox_settingbomb.Controls.Add(this.label10);
            this.groupBox_settingbomb.Controls.Add(this.label8);
            this.groupBox_settingbomb.Controls.Add(this.numericUpDown_demining);
            this.groupBox_settingbomb.Controls.Add(this.label7);
            this.groupBox_settingbomb.Controls.Add(this.label6);
            this.groupBox_settingbomb.Controls.Add(this.numericUpDown_time_installation);
            this.groupBox_settingbomb.Controls.Add(this.label5);
            this.groupBox_settingbomb.Controls.Add(this.label4);
            this.groupBox_settingbomb.Controls.Add(this.numericUpDown_timer_explosion_s);
            this.groupBox_settingbomb.Controls.Add(this.label3);
            this.groupBox_settingbomb.Controls.Add(this.label1);
            this.groupBox_settingbomb.Controls.Add(this.numericUpDown_timer_explosion_m);
            this.groupBox_settingbomb.Location = new System.Drawing.Point(13, 175);
            this.groupBox_settingbomb.Name = "groupBox_settingbomb";
            this.groupBox_settingbomb.Size = new System.Drawing.Size(631, 277);
            this.groupBox_settingbomb.TabIndex = 133;
            this.groupBox_settingbomb.TabStop = false;
            this.groupBox_settingbomb.Text = "Настройки бомбы";
            this.groupBox_settingbomb.Visible = false;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label41.Location = new System.Drawing.Point(201, 226);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(82, 13);
            this.label41.TabIndex = 30;
            this.label41.Text = "Режим работы";
            // 
            // comboBox_regimBomb
            // 
            this.comboBox_regimBomb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_regimBomb.FormattingEnabled = true;
            this.comboBox_regimBomb.Items.AddRange(new object[] {
            "Антитеррор",
            "Уничтожение"});
            this.comboBox_regimBomb.Location = new System.Drawing.Point(201, 243);
            this.comboBox_regimBomb.Name = "comboBox_regimBomb";
            this.comboBox_regimBomb.Size = new System.Drawing.Size(150, 24);
            this.comboBox_regimBomb.TabIndex = 29;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label40.Location = new System.Drawing.Point(384, 136);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(213, 13);
            this.label40.TabIndex = 28;
            this.label40.Text = "Задержка использования после взрыва";
            // 
            // comboBox_LEbomb
            // 
            this.comboBox_LEbomb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LEbomb.FormattingEnabled = true;
            this.comboBox_LEbomb.Items.AddRange(new object[] {
            "0 сек.",
            "30 сек.",
            "60 сек.",
            "120 сек.",
            "180 сек.",
            "300 сек.",
            "420 сек.",
            "600 сек."});
            this.comboBox_LEbomb.Location = new System.Drawing.Point(384, 153);
            this.comboBox_LEbomb.Name = "comboBox_LEbomb";
            this.comboBox_LEbomb.Size = new System.Drawing.Size(194, 24);
            this.comboBox_LEbomb.TabIndex = 27;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label39.Location = new System.Drawing.Point(383, 87);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(109, 13);
            this.label39.TabIndex = 26;
            this.label39.Text = "Контроль честности";
            // 
            // comboBox_LbombType
            // 
            this.comboBox_LbombType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LbombType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBox_LbombType.FormattingEnabled = true;
            this.comboBox_LbombType.Items.AddRange(new object[] {
            "Нажатие",
            "Нажатие - Выстрел",
            "Выстрел - Нажатие",
            "Выстрел - Нажатие - Выстрел"});
            this.comboBox_LbombType.Location = new System.Drawing.Point(385, 104);
            this.comboBox_LbombType.Name = "comboBox_LbombType";
            this.comboBox_LbombType.Size = new System.Drawing.Size(194, 21);
            this.comboBox_LbombType.TabIndex = 25;
            this.comboBox_LbombType.SelectedIndexChanged += new System.EventHandler(this.comboBox_LbombType_SelectedIndexChanged);
            // 
            // checkBox_liveisk
            // 
            this.checkBox_liveisk.AutoSize = true;
            this.checkBox_liveisk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_liveisk.Location = new System.Drawing.Point(383, 220);
            this.checkBox_liveisk.Name = "checkBox_liveisk";
            this.checkBox_liveisk.Size = new System.Drawing.Size(181, 49);
            this.checkBox_liveisk.TabIndex = 24;
            this.checkBox_liveisk.Text = "Оставлять в живых \r\nигроков команды, которая\r\nактивировала бомбу";
            this.checkBox_liveisk.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label29.Location = new System.Drawing.Point(475, 58);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(28, 13);
            this.label29.TabIndex = 23;
            this.label29.Text = "сек.";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label28.Location = new System.Drawing.Point(382, 36);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(153, 13);
            this.label28.TabIndex = 22;
            this.label28.Text = "Время задержки (честность)";
            // 
            // comboBox_timeLbomb
            // 
            this.comboBox_timeLbomb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_timeLbomb.FormattingEnabled = true;
            this.comboBox_timeLbomb.Items.AddRange(new object[] {
            "10",
            "25",
            "40",
            "55"});
            this.comboBox_timeLbomb.Location = new System.Drawing.Point(384, 53);
            this.comboBox_timeLbomb.Name = "comboBox_timeLbomb";
            this.comboBox_timeLbomb.Size = new System.Drawing.Size(85, 24);
            this.comboBox_timeLbomb.TabIndex = 21;
            // 
            // groupBox_kub
            // 
            this.groupBox_kub.Controls.Add(this.checkBox_uk_red);
            this.groupBox_kub.Controls.Add(this.checkBox_uk_blue);
            this.groupBox_kub.Controls.Add(this.checkBox_uk_yellow);
            this.groupBox_kub.Controls.Add(this.checkBox_uk_green);
            this.groupBox_kub.Location = new System.Drawing.Point(193, 32);
            this.groupBox_kub.Name = "groupBox_kub";
            this.groupBox_kub.Size = new System.Drawing.Size(165, 133);
            this.groupBox_kub.TabIndex = 20;
            this.groupBox_kub.TabStop = false;
            this.groupBox_kub.Text = "Кого убивает бомба";
            // 
            // checkBox_uk_red
            // 
            this.checkBox_uk_red.AutoSize = true;
            this.checkBox_uk_red.Location = new System.Drawing.Point(14, 25);
            this.checkBox_uk_red.Name = "checkBox_uk_red";
            this.checkBox_uk_red.Size = new System.Drawing.Size(83, 20);
            this.checkBox_uk_red.TabIndex = 14;
            this.checkBox_uk_red.Text = "Красные";
            this.checkBox_uk_red.UseVisualStyleBackColor = true;
            // 
            // checkBox_uk_blue
            // 
            this.checkBox_uk_blue.AutoSize = true;
            this.checkBox_uk_blue.Location = new System.Drawing.Point(14, 51);
            this.checkBox_uk_blue.Name = "checkBox_uk_blue";
            this.checkBox_uk_blue.Size = new System.Drawing.Size(68, 20);
            this.checkBox_uk_blue.TabIndex = 15;
            this.checkBox_uk_blue.Text = "Синие";
            this.checkBox_uk_blue.UseVisualStyleBackColor = true;
            // 
            // checkBox_uk_yellow
            // 
            this.checkBox_uk_yellow.AutoSize = true;
            this.checkBox_uk_yellow.Location = new System.Drawing.Point(14, 77);
            this.checkBox_uk_yellow.Name = "checkBox_uk_yellow";
            this.checkBox_uk_yellow.Size = new System.Drawing.Size(80, 20);
            this.checkBox_uk_yellow.TabIndex = 16;
            this.checkBox_uk_yellow.Text = "Жёлтые";
            this.checkBox_uk_yellow.UseVisualStyleBackColor = true;
            // 
            // checkBox_uk_green
            // 
            this.checkBox_uk_green.AutoSize = true;
            this.checkBox_uk_green.Location = new System.Drawing.Point(14, 103);
            this.checkBox_uk_green.Name = "checkBox_uk_green";
            this.checkBox_uk_green.Size = new System.Drawing.Size(85, 20);
            this.checkBox_uk_green.TabIndex = 17;
            this.checkBox_uk_green.Text = "Зелёные";
            this.checkBox_uk_green.UseVisualStyleBackColor = true;
            // 
            // checkBox_typeevent
            // 
            this.checkBox_typeevent.AutoSize = true;
            this.checkBox_typeevent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_typeevent.Location = new System.Drawing.Point(207, 169);
            this.checkBox_typeevent.Name = "checkBox_typeevent";
            this.checkBox_typeevent.Size = new System.Drawing.Size(114, 49);
            this.checkBox_typeevent.TabIndex = 19;
            this.checkBox_typeevent.Text = "Убивать всех\r\n(для прошивки \r\nМ2 - М3)";
            this.checkBox_typeevent.UseVisualStyleBackColor = true;
            this.checkBox_typeevent.CheckedChanged += new System.EventHandler(this.checkBox_typeevent_CheckedChanged);
            // 
            // label_sirenlab
            // 
            this.label_sirenlab.AutoSize = true;
            this.label_sirenlab.Location = new System.Drawing.Point(80, 243);
            this.label_sirenlab.Name = "label_sirenlab";
            this.label_sirenlab.Size = new System.Drawing.Size(33, 16);
            this.label_sirenlab.TabIndex = 13;
            this.label_sirenlab.Text = "сек.";
            // 
            // numericUpDown_siren
            // 
            this.numericUpDown_siren.Location = new System.Drawing.Point(16, 243);
            this.numericUpDown_siren.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_siren.Name = "numericUpDown_siren";
            this.numericUpDown_siren.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_siren.TabIndex = 12;
            this.numericUpDown_siren.ValueChanged += new System.EventHandler(this.numericUpDown_siren_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 224);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(179, 16);
            this.label10.TabIndex = 11;
            this.label10.Text = "Время сирены при взрыве";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(80, 192);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(33, 16);
            this.label8.TabIndex = 10;
            this.label8.Text = "сек.";
            // 
            // numericUpDown_demining
            // 
            this.numericUpDown_demining.Location = new System.Drawing.Point(16, 191);
            this.numericUpDown_demining.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_demining.Name = "numericUpDown_demining";
            this.numericUpDown_demining.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_demining.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 172);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(164, 16);
            this.label7.TabIndex = 8;
            this.label7.Text = "Время разминирования";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(80, 141);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 16);
            this.label6.TabIndex = 7;
            this.label6.Text = "сек.";
            // 
            // numericUpDown_time_installation
            // 
            this.numericUpDown_time_installation.Location = new System.Drawing.Point(16, 140);
            this.numericUpDown_time_installation.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_time_installation.Name = "numericUpDown_time_installation";
            this.numericUpDown_time_installation.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_time_installation.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 16);
            this.label5.TabIndex = 5;
            this.label5.Text = "Время установки";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(80, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "сек.";
            // 
            // numericUpDown_timer_explosion_s
            // 
            this.numericUpDown_timer_explosion_s.Location = new System.Drawing.Point(16, 78);
            this.numericUpDown_timer_explosion_s.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_timer_explosion_s.Name = "numericUpDown_timer_explosion_s";
            this.numericUpDown_timer_explosion_s.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_timer_explosion_s.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(80, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "мин.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Таймер взрыва";
            // 
            // numericUpDown_timer_explosion_m
            // 
            this.numericUpDown_timer_explosion_m.Location = new System.Drawing.Point(16, 52);
            this.numericUpDown_timer_explosion_m.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_timer_explosion_m.Name = "numericUpDown_timer_explosion_m";
            this.numericUpDown_timer_explosion_m.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_timer_explosion_m.TabIndex = 0;
            // 
            // groupBox_apt
            // 
            this.groupBox_apt.Controls.Add(this.panel_dregapt);
            this.groupBox_apt.Controls.Add(this.checkBox_issetteam_apt);
            this.groupBox_apt.Controls.Add(this.panel_liveapt);
            this.groupBox_apt.Controls.Add(this.label35);
            this.groupBox_apt.Controls.Add(this.comboBox_teamapt);
            this.groupBox_apt.Controls.Add(this.label30);
            this.groupBox_apt.Controls.Add(this.comboBox_regimapt);
            this.groupBox_apt.Controls.Add(this.panel5);
            this.groupBox_apt.Controls.Add(this.panel4);
            this.groupBox_apt.Controls.Add(this.panel3);
            this.groupBox_apt.Controls.Add(this.panel2);
            this.groupBox_apt.Location = new System.Drawing.Point(3, 186);
            this.groupBox_apt.Name = "groupBox_apt";
            this.groupBox_apt.Size = new System.Drawing.Size(689, 266);
            this.groupBox_apt.TabIndex = 134;
            this.groupBox_apt.TabStop = false;
            this.groupBox_apt.Text = "Настройки аптечки";
            this.groupBox_apt.Visible = false;
            this.groupBox_apt.Enter += new System.EventHandler(this.groupBox_apt_Enter);
            // 
            // panel_dregapt
            // 
            this.panel_dregapt.BackColor = System.Drawing.Color.LightGray;
            this.panel_dregapt.Controls.Add(this.comboBox_val_apt);
            this.panel_dregapt.Controls.Add(this.label38);
            this.panel_dregapt.Controls.Add(this.comboBox_types_apt);
            this.panel_dregapt.Controls.Add(this.label37);
            this.panel_dregapt.Controls.Add(this.label36);
            this.panel_dregapt.Controls.Add(this.comboBox_intervalapt);
            this.panel_dregapt.Location = new System.Drawing.Point(19, 74);
            this.panel_dregapt.Name = "panel_dregapt";
            this.panel_dregapt.Size = new System.Drawing.Size(177, 176);
            this.panel_dregapt.TabIndex = 40;
            // 
            // comboBox_val_apt
            // 
            this.comboBox_val_apt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_val_apt.FormattingEnabled = true;
            this.comboBox_val_apt.Items.AddRange(new object[] {
            "1",
            "2",
            "5",
            "10",
            "20",
            "50"});
            this.comboBox_val_apt.Location = new System.Drawing.Point(20, 137);
            this.comboBox_val_apt.Name = "comboBox_val_apt";
            this.comboBox_val_apt.Size = new System.Drawing.Size(137, 24);
            this.comboBox_val_apt.TabIndex = 44;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label38.Location = new System.Drawing.Point(29, 117);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(63, 15);
            this.label38.TabIndex = 43;
            this.label38.Text = "Значение";
            // 
            // comboBox_types_apt
            // 
            this.comboBox_types_apt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_types_apt.FormattingEnabled = true;
            this.comboBox_types_apt.Items.AddRange(new object[] {
            "ИК",
            "Радиоканал"});
            this.comboBox_types_apt.Location = new System.Drawing.Point(20, 82);
            this.comboBox_types_apt.Name = "comboBox_types_apt";
            this.comboBox_types_apt.Size = new System.Drawing.Size(137, 24);
            this.comboBox_types_apt.TabIndex = 42;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(29, 62);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(74, 16);
            this.label37.TabIndex = 41;
            this.label37.Text = "Тип связи";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(29, 7);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(73, 16);
            this.label36.TabIndex = 40;
            this.label36.Text = "Интервал";
            // 
            // comboBox_intervalapt
            // 
            this.comboBox_intervalapt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_intervalapt.FormattingEnabled = true;
            this.comboBox_intervalapt.Items.AddRange(new object[] {
            "5",
            "10",
            "20",
            "30",
            "60"});
            this.comboBox_intervalapt.Location = new System.Drawing.Point(20, 26);
            this.comboBox_intervalapt.Name = "comboBox_intervalapt";
            this.comboBox_intervalapt.Size = new System.Drawing.Size(137, 24);
            this.comboBox_intervalapt.TabIndex = 39;
            // 
            // checkBox_issetteam_apt
            // 
            this.checkBox_issetteam_apt.AutoSize = true;
            this.checkBox_issetteam_apt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_issetteam_apt.Location = new System.Drawing.Point(242, 46);
            this.checkBox_issetteam_apt.Name = "checkBox_issetteam_apt";
            this.checkBox_issetteam_apt.Size = new System.Drawing.Size(15, 14);
            this.checkBox_issetteam_apt.TabIndex = 42;
            this.checkBox_issetteam_apt.UseVisualStyleBackColor = true;
            this.checkBox_issetteam_apt.CheckedChanged += new System.EventHandler(this.checkBox_issetteam_apt_CheckedChanged);
            // 
            // panel_liveapt
            // 
            this.panel_liveapt.BackColor = System.Drawing.Color.LightGray;
            this.panel_liveapt.Controls.Add(this.label13);
            this.panel_liveapt.Controls.Add(this.numericUpDown_apt4);
            this.panel_liveapt.Controls.Add(this.checkBox_apt_r1);
            this.panel_liveapt.Controls.Add(this.checkBox_apt_blue1);
            this.panel_liveapt.Controls.Add(this.checkBox_apt_yellow1);
            this.panel_liveapt.Controls.Add(this.checkBox_apt_green1);
            this.panel_liveapt.Controls.Add(this.label_aptlabel1);
            this.panel_liveapt.Location = new System.Drawing.Point(444, 18);
            this.panel_liveapt.Name = "panel_liveapt";
            this.panel_liveapt.Size = new System.Drawing.Size(239, 158);
            this.panel_liveapt.TabIndex = 41;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(9, 11);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 16);
            this.label13.TabIndex = 6;
            this.label13.Text = "Жизни аптечки";
            // 
            // numericUpDown_apt4
            // 
            this.numericUpDown_apt4.Location = new System.Drawing.Point(125, 10);
            this.numericUpDown_apt4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_apt4.Name = "numericUpDown_apt4";
            this.numericUpDown_apt4.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_apt4.TabIndex = 7;
            this.numericUpDown_apt4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBox_apt_r1
            // 
            this.checkBox_apt_r1.AutoSize = true;
            this.checkBox_apt_r1.Location = new System.Drawing.Point(12, 62);
            this.checkBox_apt_r1.Name = "checkBox_apt_r1";
            this.checkBox_apt_r1.Size = new System.Drawing.Size(83, 20);
            this.checkBox_apt_r1.TabIndex = 18;
            this.checkBox_apt_r1.Text = "Красные";
            this.checkBox_apt_r1.UseVisualStyleBackColor = true;
            // 
            // checkBox_apt_blue1
            // 
            this.checkBox_apt_blue1.AutoSize = true;
            this.checkBox_apt_blue1.Location = new System.Drawing.Point(12, 87);
            this.checkBox_apt_blue1.Name = "checkBox_apt_blue1";
            this.checkBox_apt_blue1.Size = new System.Drawing.Size(68, 20);
            this.checkBox_apt_blue1.TabIndex = 19;
            this.checkBox_apt_blue1.Text = "Синие";
            this.checkBox_apt_blue1.UseVisualStyleBackColor = true;
            // 
            // checkBox_apt_yellow1
            // 
            this.checkBox_apt_yellow1.AutoSize = true;
            this.checkBox_apt_yellow1.Location = new System.Drawing.Point(12, 112);
            this.checkBox_apt_yellow1.Name = "checkBox_apt_yellow1";
            this.checkBox_apt_yellow1.Size = new System.Drawing.Size(80, 20);
            this.checkBox_apt_yellow1.TabIndex = 20;
            this.checkBox_apt_yellow1.Text = "Жёлтые";
            this.checkBox_apt_yellow1.UseVisualStyleBackColor = true;
            // 
            // checkBox_apt_green1
            // 
            this.checkBox_apt_green1.AutoSize = true;
            this.checkBox_apt_green1.Location = new System.Drawing.Point(12, 136);
            this.checkBox_apt_green1.Name = "checkBox_apt_green1";
            this.checkBox_apt_green1.Size = new System.Drawing.Size(85, 20);
            this.checkBox_apt_green1.TabIndex = 21;
            this.checkBox_apt_green1.Text = "Зелёные";
            this.checkBox_apt_green1.UseVisualStyleBackColor = true;
            // 
            // label_aptlabel1
            // 
            this.label_aptlabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_aptlabel1.Location = new System.Drawing.Point(9, 41);
            this.label_aptlabel1.Name = "label_aptlabel1";
            this.label_aptlabel1.Size = new System.Drawing.Size(123, 13);
            this.label_aptlabel1.TabIndex = 26;
            this.label_aptlabel1.Text = "Умирает от:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(265, 19);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(65, 16);
            this.label35.TabIndex = 39;
            this.label35.Text = "Команда";
            // 
            // comboBox_teamapt
            // 
            this.comboBox_teamapt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_teamapt.FormattingEnabled = true;
            this.comboBox_teamapt.Items.AddRange(new object[] {
            "Красные",
            "Синие",
            "Жёлтые",
            "Зелёные"});
            this.comboBox_teamapt.Location = new System.Drawing.Point(264, 40);
            this.comboBox_teamapt.Name = "comboBox_teamapt";
            this.comboBox_teamapt.Size = new System.Drawing.Size(137, 24);
            this.comboBox_teamapt.TabIndex = 38;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(20, 21);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(159, 16);
            this.label30.TabIndex = 37;
            this.label30.Text = "Режим работы аптечки";
            // 
            // comboBox_regimapt
            // 
            this.comboBox_regimapt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_regimapt.FormattingEnabled = true;
            this.comboBox_regimapt.Items.AddRange(new object[] {
            "База захвата",
            "Модуль оглушения",
            "Точка возрождения",
            "Точка радиации",
            "Точка аномалии"});
            this.comboBox_regimapt.Location = new System.Drawing.Point(18, 40);
            this.comboBox_regimapt.Name = "comboBox_regimapt";
            this.comboBox_regimapt.Size = new System.Drawing.Size(175, 24);
            this.comboBox_regimapt.TabIndex = 36;
            this.comboBox_regimapt.SelectedIndexChanged += new System.EventHandler(this.comboBox_regimapt_SelectedIndexChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.LightGray;
            this.panel5.Controls.Add(this.label17);
            this.panel5.Controls.Add(this.numericUpDown_clips);
            this.panel5.Controls.Add(this.checkBox_apt10);
            this.panel5.Controls.Add(this.label12);
            this.panel5.Controls.Add(this.numericUpDown_apt3);
            this.panel5.Location = new System.Drawing.Point(16, 160);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(220, 93);
            this.panel5.TabIndex = 35;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 38);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(60, 16);
            this.label17.TabIndex = 18;
            this.label17.Text = "Обоймы";
            // 
            // numericUpDown_clips
            // 
            this.numericUpDown_clips.Location = new System.Drawing.Point(107, 36);
            this.numericUpDown_clips.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_clips.Name = "numericUpDown_clips";
            this.numericUpDown_clips.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_clips.TabIndex = 17;
            // 
            // checkBox_apt10
            // 
            this.checkBox_apt10.AutoSize = true;
            this.checkBox_apt10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_apt10.Location = new System.Drawing.Point(15, 64);
            this.checkBox_apt10.Name = "checkBox_apt10";
            this.checkBox_apt10.Size = new System.Drawing.Size(150, 19);
            this.checkBox_apt10.TabIndex = 16;
            this.checkBox_apt10.Text = "Автовосстановление";
            this.checkBox_apt10.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 16);
            this.label12.TabIndex = 4;
            this.label12.Text = "Боезапас";
            // 
            // numericUpDown_apt3
            // 
            this.numericUpDown_apt3.Location = new System.Drawing.Point(107, 8);
            this.numericUpDown_apt3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_apt3.Name = "numericUpDown_apt3";
            this.numericUpDown_apt3.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_apt3.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.LightGray;
            this.panel4.Controls.Add(this.label15);
            this.panel4.Controls.Add(this.comboBox_apt6);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.numericUpDown_apt7new);
            this.panel4.Location = new System.Drawing.Point(243, 179);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(440, 74);
            this.panel4.TabIndex = 34;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 12);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(231, 16);
            this.label15.TabIndex = 10;
            this.label15.Text = "Автовосстановление, сек.";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox_apt6
            // 
            this.comboBox_apt6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_apt6.FormattingEnabled = true;
            this.comboBox_apt6.Items.AddRange(new object[] {
            "30 сек.",
            "1 мин.",
            "1 мин. 30 сек.",
            "2 мин.",
            "2 мин. 30 сек.",
            "3 мин.",
            "3 мин. 30 сек.",
            "4 мин."});
            this.comboBox_apt6.Location = new System.Drawing.Point(312, 9);
            this.comboBox_apt6.Name = "comboBox_apt6";
            this.comboBox_apt6.Size = new System.Drawing.Size(115, 24);
            this.comboBox_apt6.TabIndex = 11;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(3, 38);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(286, 16);
            this.label16.TabIndex = 12;
            this.label16.Text = "Время перезагрузки после 1 нажатия, сек.";
            // 
            // numericUpDown_apt7new
            // 
            this.numericUpDown_apt7new.Location = new System.Drawing.Point(312, 36);
            this.numericUpDown_apt7new.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_apt7new.Name = "numericUpDown_apt7new";
            this.numericUpDown_apt7new.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_apt7new.TabIndex = 17;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.Controls.Add(this.label_aptlife);
            this.panel3.Controls.Add(this.numericUpDown_apt_medlife);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.numericUpDown_apt2);
            this.panel3.Controls.Add(this.checkBox_apt9);
            this.panel3.Controls.Add(this.checkBox_apt_green2);
            this.panel3.Controls.Add(this.checkBox_apt_red2);
            this.panel3.Controls.Add(this.checkBox_apt_yellow2);
            this.panel3.Controls.Add(this.checkBox_apt_blue2);
            this.panel3.Location = new System.Drawing.Point(242, 80);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(197, 76);
            this.panel3.TabIndex = 33;
            // 
            // label_aptlife
            // 
            this.label_aptlife.AutoSize = true;
            this.label_aptlife.Location = new System.Drawing.Point(7, 33);
            this.label_aptlife.Name = "label_aptlife";
            this.label_aptlife.Size = new System.Drawing.Size(53, 16);
            this.label_aptlife.TabIndex = 27;
            this.label_aptlife.Text = "Жизни";
            // 
            // numericUpDown_apt_medlife
            // 
            this.numericUpDown_apt_medlife.Location = new System.Drawing.Point(105, 31);
            this.numericUpDown_apt_medlife.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numericUpDown_apt_medlife.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_apt_medlife.Name = "numericUpDown_apt_medlife";
            this.numericUpDown_apt_medlife.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_apt_medlife.TabIndex = 26;
            this.numericUpDown_apt_medlife.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 16);
            this.label11.TabIndex = 2;
            this.label11.Text = "Медик";
            // 
            // numericUpDown_apt2
            // 
            this.numericUpDown_apt2.Location = new System.Drawing.Point(105, 5);
            this.numericUpDown_apt2.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDown_apt2.Name = "numericUpDown_apt2";
            this.numericUpDown_apt2.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_apt2.TabIndex = 3;
            // 
            // checkBox_apt9
            // 
            this.checkBox_apt9.AutoSize = true;
            this.checkBox_apt9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_apt9.Location = new System.Drawing.Point(9, 56);
            this.checkBox_apt9.Name = "checkBox_apt9";
            this.checkBox_apt9.Size = new System.Drawing.Size(150, 19);
            this.checkBox_apt9.TabIndex = 15;
            this.checkBox_apt9.Text = "Автовосстановление";
            this.checkBox_apt9.UseVisualStyleBackColor = true;
            // 
            // checkBox_apt_green2
            // 
            this.checkBox_apt_green2.AutoSize = true;
            this.checkBox_apt_green2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_apt_green2.Location = new System.Drawing.Point(300, 61);
            this.checkBox_apt_green2.Name = "checkBox_apt_green2";
            this.checkBox_apt_green2.Size = new System.Drawing.Size(71, 17);
            this.checkBox_apt_green2.TabIndex = 25;
            this.checkBox_apt_green2.Text = "Зелёные";
            this.checkBox_apt_green2.UseVisualStyleBackColor = true;
            this.checkBox_apt_green2.Visible = false;
            // 
            // checkBox_apt_red2
            // 
            this.checkBox_apt_red2.AutoSize = true;
            this.checkBox_apt_red2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_apt_red2.Location = new System.Drawing.Point(21, 60);
            this.checkBox_apt_red2.Name = "checkBox_apt_red2";
            this.checkBox_apt_red2.Size = new System.Drawing.Size(71, 17);
            this.checkBox_apt_red2.TabIndex = 22;
            this.checkBox_apt_red2.Text = "Красные";
            this.checkBox_apt_red2.UseVisualStyleBackColor = true;
            this.checkBox_apt_red2.Visible = false;
            // 
            // checkBox_apt_yellow2
            // 
            this.checkBox_apt_yellow2.AutoSize = true;
            this.checkBox_apt_yellow2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_apt_yellow2.Location = new System.Drawing.Point(204, 61);
            this.checkBox_apt_yellow2.Name = "checkBox_apt_yellow2";
            this.checkBox_apt_yellow2.Size = new System.Drawing.Size(68, 17);
            this.checkBox_apt_yellow2.TabIndex = 24;
            this.checkBox_apt_yellow2.Text = "Жёлтые";
            this.checkBox_apt_yellow2.UseVisualStyleBackColor = true;
            this.checkBox_apt_yellow2.Visible = false;
            // 
            // checkBox_apt_blue2
            // 
            this.checkBox_apt_blue2.AutoSize = true;
            this.checkBox_apt_blue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_apt_blue2.Location = new System.Drawing.Point(120, 60);
            this.checkBox_apt_blue2.Name = "checkBox_apt_blue2";
            this.checkBox_apt_blue2.Size = new System.Drawing.Size(57, 17);
            this.checkBox_apt_blue2.TabIndex = 23;
            this.checkBox_apt_blue2.Text = "Синие";
            this.checkBox_apt_blue2.UseVisualStyleBackColor = true;
            this.checkBox_apt_blue2.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightGray;
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.numericUpDown_apt1);
            this.panel2.Controls.Add(this.comboBox_apt5);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.checkBox_apt8);
            this.panel2.Location = new System.Drawing.Point(16, 80);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(220, 76);
            this.panel2.TabIndex = 32;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label14.Location = new System.Drawing.Point(4, 51);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(82, 13);
            this.label14.TabIndex = 8;
            this.label14.Text = "Режим работы";
            // 
            // numericUpDown_apt1
            // 
            this.numericUpDown_apt1.Location = new System.Drawing.Point(107, 4);
            this.numericUpDown_apt1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_apt1.Name = "numericUpDown_apt1";
            this.numericUpDown_apt1.Size = new System.Drawing.Size(58, 22);
            this.numericUpDown_apt1.TabIndex = 0;
            // 
            // comboBox_apt5
            // 
            this.comboBox_apt5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_apt5.FormattingEnabled = true;
            this.comboBox_apt5.Items.AddRange(new object[] {
            "ИК",
            "Радио"});
            this.comboBox_apt5.Location = new System.Drawing.Point(99, 46);
            this.comboBox_apt5.Name = "comboBox_apt5";
            this.comboBox_apt5.Size = new System.Drawing.Size(115, 24);
            this.comboBox_apt5.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 16);
            this.label9.TabIndex = 1;
            this.label9.Text = "Оживление";
            // 
            // checkBox_apt8
            // 
            this.checkBox_apt8.AutoSize = true;
            this.checkBox_apt8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_apt8.Location = new System.Drawing.Point(15, 25);
            this.checkBox_apt8.Name = "checkBox_apt8";
            this.checkBox_apt8.Size = new System.Drawing.Size(150, 19);
            this.checkBox_apt8.TabIndex = 14;
            this.checkBox_apt8.Text = "Автовосстановление";
            this.checkBox_apt8.UseVisualStyleBackColor = true;
            // 
            // panel_viewManager
            // 
            this.panel_viewManager.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_viewManager.Controls.Add(this.button_RefreshDevices);
            this.panel_viewManager.Controls.Add(this.listViewManager);
            this.panel_viewManager.Controls.Add(this.labelCountDevices);
            this.panel_viewManager.Location = new System.Drawing.Point(4, 5);
            this.panel_viewManager.Name = "panel_viewManager";
            this.panel_viewManager.Size = new System.Drawing.Size(225, 567);
            this.panel_viewManager.TabIndex = 111;
            // 
            // button_RefreshDevices
            // 
            this.button_RefreshDevices.BackColor = System.Drawing.Color.LightGray;
            this.button_RefreshDevices.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_RefreshDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_RefreshDevices.ForeColor = System.Drawing.Color.Black;
            this.button_RefreshDevices.Image = global::RenveRio.Properties.Resources.fb11;
            this.button_RefreshDevices.Location = new System.Drawing.Point(0, 514);
            this.button_RefreshDevices.Name = "button_RefreshDevices";
            this.button_RefreshDevices.Size = new System.Drawing.Size(223, 27);
            this.button_RefreshDevices.TabIndex = 111;
            this.button_RefreshDevices.Text = "Обновить список устройств";
            this.button_RefreshDevices.UseVisualStyleBackColor = false;
            this.button_RefreshDevices.Click += new System.EventHandler(this.button_RefreshDevices_Click);
            // 
            // listViewManager
            // 
            this.listViewManager.BackColor = System.Drawing.Color.Gainsboro;
            this.listViewManager.CheckBoxes = true;
            this.listViewManager.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnSerial,
            this.columnTypeOpDevice});
            this.listViewManager.ContextMenuStrip = this.contextMenuStrip_Listview;
            this.listViewManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listViewManager.FullRowSelect = true;
            this.listViewManager.Location = new System.Drawing.Point(0, 1);
            this.listViewManager.MultiSelect = false;
            this.listViewManager.Name = "listViewManager";
            this.listViewManager.Size = new System.Drawing.Size(223, 513);
            this.listViewManager.TabIndex = 2;
            this.listViewManager.UseCompatibleStateImageBehavior = false;
            this.listViewManager.View = System.Windows.Forms.View.Details;
            this.listViewManager.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewManager_ItemChecked);
            this.listViewManager.SelectedIndexChanged += new System.EventHandler(this.listViewManager_SelectedIndexChanged);
            this.listViewManager.Click += new System.EventHandler(this.listViewManager_Click);
            // 
            // columnSerial
            // 
            this.columnSerial.Text = "Номер";
            this.columnSerial.Width = 80;
            // 
            // columnTypeOpDevice
            // 
            this.columnTypeOpDevice.Text = "Тип устройства";
            this.columnTypeOpDevice.Width = 140;
            // 
            // contextMenuStrip_Listview
            // 
            this.contextMenuStrip_Listview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemIndecation,
            this.toolStripSeparator2,
            this.ChangeFrequencyBandToolStripMenuItem,
            this.toolStripSeparator3,
            this.RenameDDToolStripMenuItem});
            this.contextMenuStrip_Listview.Name = "contextMenuStrip_Listview";
            this.contextMenuStrip_Listview.Size = new System.Drawing.Size(245, 82);
            // 
            // toolStripMenuItemIndecation
            // 
            this.toolStripMenuItemIndecation.Name = "toolStripMenuItemIndecation";
            this.toolStripMenuItemIndecation.Size = new System.Drawing.Size(244, 22);
            this.toolStripMenuItemIndecation.Text = "Индикация";
            this.toolStripMenuItemIndecation.Visible = false;
            this.toolStripMenuItemIndecation.Click += new System.EventHandler(this.toolStripMenuItemIndecation_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(241, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // ChangeFrequencyBandToolStripMenuItem
            // 
            this.ChangeFrequencyBandToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_FrequencyBand});
            this.ChangeFrequencyBandToolStripMenuItem.Name = "ChangeFrequencyBandToolStripMenuItem";
            this.ChangeFrequencyBandToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.ChangeFrequencyBandToolStripMenuItem.Text = "Изменить частотный диапазон";
            // 
            // toolStripComboBox_FrequencyBand
            // 
            this.toolStripComboBox_FrequencyBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_FrequencyBand.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.toolStripComboBox_FrequencyBand.Name = "toolStripComboBox_FrequencyBand";
            this.toolStripComboBox_FrequencyBand.Size = new System.Drawing.Size(121, 23);
            this.toolStripComboBox_FrequencyBand.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_FrequencyBand_SelectedIndexChanged);
            this.toolStripComboBox_FrequencyBand.Click += new System.EventHandler(this.toolStripComboBox_FrequencyBand_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(241, 6);
            // 
            // RenameDDToolStripMenuItem
            // 
            this.RenameDDToolStripMenuItem.Name = "RenameDDToolStripMenuItem";
            this.RenameDDToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.RenameDDToolStripMenuItem.Text = "Переименовать";
            this.RenameDDToolStripMenuItem.Click += new System.EventHandler(this.RenameDDToolStripMenuItem_Click);
            // 
            // labelCountDevices
            // 
            this.labelCountDevices.AutoSize = true;
            this.labelCountDevices.BackColor = System.Drawing.SystemColors.Control;
            this.labelCountDevices.Location = new System.Drawing.Point(3, 546);
            this.labelCountDevices.Name = "labelCountDevices";
            this.labelCountDevices.Size = new System.Drawing.Size(0, 13);
            this.labelCountDevices.TabIndex = 109;
            // 
            // ConfOptionDeviceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1005, 583);
            this.Controls.Add(this.panel_viewManager);
            this.Controls.Add(this.panelConf);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ConfOptionDeviceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LSD-конфигуратор дополнительных устройств";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfOptionDeviceForm_FormClosing);
            this.Load += new System.EventHandler(this.ConfOptionDeviceForm_Load);
            this.panelConf.ResumeLayout(false);
            this.panelConf.PerformLayout();
            this.groupBox_ct.ResumeLayout(false);
            this.groupBox_ct.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ctlives4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ctlives3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ctlives2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ctlives1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timect4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timect3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timect2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timect1)).EndInit();
            this.groupBox_RepeaterFunction.ResumeLayout(false);
            this.groupBox_RepeaterFunction.PerformLayout();
            this.groupBox_SystemSettings.ResumeLayout(false);
            this.groupBox_SystemSettings.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGun)).EndInit();
            this.panelPOut.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.menuStrip_Conf.ResumeLayout(false);
            this.menuStrip_Conf.PerformLayout();
            this.groupBox_settingbomb.ResumeLayout(false);
            this.groupBox_settingbomb.PerformLayout();
            this.groupBox_kub.ResumeLayout(false);
            this.groupBox_kub.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_siren)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_demining)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_time_installation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timer_explosion_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timer_explosion_m)).EndInit();
            this.groupBox_apt.ResumeLayout(false);
            this.groupBox_apt.PerformLayout();
            this.panel_dregapt.ResumeLayout(false);
            this.panel_dregapt.PerformLayout();
            this.panel_liveapt.ResumeLayout(false);
            this.panel_liveapt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt4)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_clips)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt3)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt7new)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt_medlife)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_apt1)).EndInit();
            this.panel_viewManager.ResumeLayout(false);
            this.panel_viewManager.PerformLayout();
            this.contextMenuStrip_Listview.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
