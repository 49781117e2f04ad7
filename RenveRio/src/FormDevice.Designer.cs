using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RenveRio
{
    public partial class FormDevice : Form
    {
        private ArrayList SeveralDevice;
        private Classes.Language LangConf;
        private Classes.TranslatorInfo MyTranslator;
        private Classes.Configuration config_g = new Classes.Configuration();
        private bool Debug = false;
        private bool IsWork;
        private bool IsFoneDevices;
        private int is_exit = 0;
        private int is_load = 0;
        private int is_load_d = 0;
        private int is_load_idb = 0;
        private int is_load_chg = 0;
        private int change_norobr = 0;
        private int is_group_setting_change = 0;
        private int IntervalRefresh = 60000;
        private SortedList Guns;
        private SortedList ListNames;
        private ArrayList MassDevices = new ArrayList();
        private ArrayList NewMassDev = new ArrayList();
        private ArrayList MassDelDevices = new ArrayList();
        private Dictionary<string, int> ElementsActiveInGroupChange = new Dictionary<string, int>();
        private System.Drawing.Color color_control_bg_default = System.Drawing.SystemColors.Window;
        private System.Drawing.Color color_control_fore_default = System.Drawing.SystemColors.ControlText;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip t;
        private System.Windows.Forms.Timer timerOpros;
        private System.Windows.Forms.Button button_Milage;
        private System.Windows.Forms.Button button_RefreshDevices;
        private System.Windows.Forms.Button buttonFindTranslator;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonSendToTranlator;
        private System.Windows.Forms.ToolStripMenuItem ChangeFrequencyBandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ChangeGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ChangeIdPToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBox_AutomaticReload;
        private System.Windows.Forms.CheckBox checkBox_DelayShooting;
        private System.Windows.Forms.CheckBox checkBox_feedback;
        private System.Windows.Forms.CheckBox checkBox_feedback2;
        private System.Windows.Forms.CheckBox checkBox_FullCycleOfRecharging;
        private System.Windows.Forms.CheckBox checkBox_GameMode;
        private System.Windows.Forms.CheckBox checkBox_HandSensor;
        private System.Windows.Forms.CheckBox checkBox_isMiles;
        private System.Windows.Forms.CheckBox checkBox_OffIndication;
        private System.Windows.Forms.CheckBox checkBox_offvibro_p;
        private System.Windows.Forms.CheckBox checkBox_recoil;
        private System.Windows.Forms.CheckBox checkBox_RGBregim;
        private System.Windows.Forms.CheckBox checkBox_SecureProtocol;
        private System.Windows.Forms.CheckBox checkBox_ShutOffAllSounds;
        private System.Windows.Forms.CheckBox checkBox_SoundRecharge;
        private System.Windows.Forms.CheckBox checkBox_theSoundOfAFlyingBullet;
        private System.Windows.Forms.CheckBox checkBox_TimeShockHitInTheGun;
        private System.Windows.Forms.CheckBox checkBox_VibrationFlyingBullets;
        private System.Windows.Forms.CheckBox checkBox_Zombie;
        private System.Windows.Forms.CheckBox checkBox_zombiedeath;
        private System.Windows.Forms.CheckBox checkBoxFFire;
        private System.Windows.Forms.ColumnHeader columnPovjazka;
        private System.Windows.Forms.ColumnHeader columnSerial;
        private System.Windows.Forms.ComboBox comboBox_DamageCoefficient1;
        private System.Windows.Forms.ComboBox comboBox_DamageCoefficient2;
        private System.Windows.Forms.ComboBox comboBox_DamageCoefficient3;
        private System.Windows.Forms.ComboBox comboBox_DamageCoefficient4;
        private System.Windows.Forms.ComboBox comboBox_PowerSignalP;
        private System.Windows.Forms.ComboBox comboBox_ravenindication;
        private System.Windows.Forms.ComboBox comboBox_RecoveryAfterResuscitation;
        private System.Windows.Forms.ComboBox comboBox_RegenerationInterval;
        private System.Windows.Forms.ComboBox comboBox_RegenerationLife;
        private System.Windows.Forms.ComboBox comboBox_slips;
        private System.Windows.Forms.ComboBox comboBox_TimeOffWithoutABandage;
        private System.Windows.Forms.ComboBox comboBox_TimerControlP;
        private System.Windows.Forms.ComboBox comboBox_TypeBattaryP;
        private System.Windows.Forms.ComboBox comboBox_TypeBattaryS;
        private System.Windows.Forms.ComboBox comboBox_TypeTransportStat;
        private System.Windows.Forms.ComboBox comboBoxDamage;
        private System.Windows.Forms.ComboBox comboBoxPower;
        private System.Windows.Forms.ComboBox comboBoxTeam;
        private System.Windows.Forms.ComboBox comboBoxTimerRespawn;
        private System.Windows.Forms.ComboBox comboBoxTimerRound;
        private System.Windows.Forms.ComboBox comboBoxTurn;
        private System.Windows.Forms.ContextMenuStrip contextMenuListView;
        private System.Windows.Forms.ToolStripMenuItem DiapRToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox_feedback;
        private System.Windows.Forms.GroupBox groupBox_GroupSettings;
        private System.Windows.Forms.GroupBox groupBox_IndividualSettings;
        private System.Windows.Forms.GroupBox groupBox_InternalParam;
        private System.Windows.Forms.GroupBox groupBox_regeneration;
        private System.Windows.Forms.GroupBox groupBox_SystemSettings;
        private System.Windows.Forms.GroupBox groupBox_TimeSettings;
        private System.Windows.Forms.GroupBox groupBox_typebattary;
        private System.Windows.Forms.GroupBox groupBoxEdit3;
        private System.Windows.Forms.ToolStripMenuItem IDradiobaseToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label_CurrElement;
        private System.Windows.Forms.Label label_milage;
        private System.Windows.Forms.Label label_slipstext;
        private System.Windows.Forms.Label label_version_firmware;
        private System.Windows.Forms.Label label_vol;
        private System.Windows.Forms.Label label_volume;
        private System.Windows.Forms.Label label_z1pr;
        private System.Windows.Forms.Label label_z2pr;
        private System.Windows.Forms.Label label_z3pr;
        private System.Windows.Forms.Label label_z4pr;
        private System.Windows.Forms.Label labelBatteryP;
        private System.Windows.Forms.Label labelBatteryS;
        private System.Windows.Forms.Label labelExit;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelTypeDev;
        private System.Windows.Forms.ListView listViewManager;
        private System.Windows.Forms.ToolStripMenuItem LoadAndWriteFromMultiTemplateToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip_Conf;
        private System.Windows.Forms.NumericUpDown numericUpDown_CountBullets;
        private System.Windows.Forms.NumericUpDown numericUpDown_CountHits;
        private System.Windows.Forms.NumericUpDown numericUpDown_CountHolder;
        private System.Windows.Forms.NumericUpDown numericUpDown_TimeInvulnerability;
        private System.Windows.Forms.NumericUpDown numericUpDown_TimeKill;
        private System.Windows.Forms.NumericUpDown numericUpDown_TimeReload;
        private System.Windows.Forms.NumericUpDown numericUpDown_TimeShock;
        private System.Windows.Forms.ToolStripMenuItem OtherFunctionsToolStripMenuItem;
        private System.Windows.Forms.Panel panel_P2;
        private System.Windows.Forms.Panel panel_prioritet1;
        private System.Windows.Forms.Panel panel_priority;
        private System.Windows.Forms.Panel panel_volume;
        private System.Windows.Forms.Panel panelPIn;
        private System.Windows.Forms.Panel panelPOut;
        private System.Windows.Forms.PictureBox pictureBoxGun;
        private System.Windows.Forms.ProgressBar progressBarBatteryP;
        private System.Windows.Forms.ProgressBar progressBarBatteryS;
        private System.Windows.Forms.RadioButton radioButton_regimvibro1;
        private System.Windows.Forms.RadioButton radioButton_regimvibro2;
        private System.Windows.Forms.Label raven_ind_label;
        private System.Windows.Forms.ToolStripMenuItem ResetGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Respawn2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveMultiTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SearchRadiobaseToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl_set;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox textBox_TimeAuto;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.TextBox textBoxVersion;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_FrequencyBand;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_FrequencyBandBase;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_IDradiobase;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxAddBand;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Deselect;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_KillAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_KillDevice;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_LoadTemplate;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_operation;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Respawn;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_restore_the_default;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_RevivalGamer;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SaveAsTemplate;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SelectAll;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Templates;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelBand;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRefresh;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRename;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_idP;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxAddBand;
        private System.Windows.Forms.TrackBar trackBar_volume;
        private System.Windows.Forms.Label label_minimize;
        private System.Windows.Forms.Label label_updBattary;
        private System.Windows.Forms.Label label_list;
        private System.Windows.Forms.Label label_sz1bottom;
        private System.Windows.Forms.Label label_sz2top;
        private System.Windows.Forms.Label label_sz2bottom;
        private System.Windows.Forms.Label label_sz3top;
        private System.Windows.Forms.Label label_sz3bottom;
        private System.Windows.Forms.Label label_sz4top;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStripMenuItem UnGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_ChangeGroup;
        private System.Windows.Forms.Panel panelConf;
        private System.Windows.Forms.Panel panel_viewManager;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Panel panel1;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.t = new System.Windows.Forms.ToolTip(this.components);
            this.timerOpros = new System.Windows.Forms.Timer(this.components);
            this.button_Milage = new System.Windows.Forms.Button();
            this.button_RefreshDevices = new System.Windows.Forms.Button();
            this.buttonFindTranslator = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonSendToTranlator = new System.Windows.Forms.Button();
            this.ChangeFrequencyBandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeIdPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBox_AutomaticReload = new System.Windows.Forms.CheckBox();
            this.checkBox_DelayShooting = new System.Windows.Forms.CheckBox();
            this.checkBox_feedback = new System.Windows.Forms.CheckBox();
            this.checkBox_feedback2 = new System.Windows.Forms.CheckBox();
            this.checkBox_FullCycleOfRecharging = new System.Windows.Forms.CheckBox();
            this.checkBox_GameMode = new System.Windows.Forms.CheckBox();
            this.checkBox_HandSensor = new System.Windows.Forms.CheckBox();
            this.checkBox_isMiles = new System.Windows.Forms.CheckBox();
            this.checkBox_OffIndication = new System.Windows.Forms.CheckBox();
            this.checkBox_offvibro_p = new System.Windows.Forms.CheckBox();
            this.checkBox_recoil = new System.Windows.Forms.CheckBox();
            this.checkBox_RGBregim = new System.Windows.Forms.CheckBox();
            this.checkBox_SecureProtocol = new System.Windows.Forms.CheckBox();
            this.checkBox_ShutOffAllSounds = new System.Windows.Forms.CheckBox();
            this.checkBox_SoundRecharge = new System.Windows.Forms.CheckBox();
            this.checkBox_theSoundOfAFlyingBullet = new System.Windows.Forms.CheckBox();
            this.checkBox_TimeShockHitInTheGun = new System.Windows.Forms.CheckBox();
            this.checkBox_VibrationFlyingBullets = new System.Windows.Forms.CheckBox();
            this.checkBox_Zombie = new System.Windows.Forms.CheckBox();
            this.checkBox_zombiedeath = new System.Windows.Forms.CheckBox();
            this.checkBoxFFire = new System.Windows.Forms.CheckBox();
            this.columnPovjazka = new System.Windows.Forms.ColumnHeader();
            this.columnSerial = new System.Windows.Forms.ColumnHeader();
            this.comboBox_DamageCoefficient1 = new System.Windows.Forms.ComboBox();
            this.comboBox_DamageCoefficient2 = new System.Windows.Forms.ComboBox();
            this.comboBox_DamageCoefficient3 = new System.Windows.Forms.ComboBox();
            this.comboBox_DamageCoefficient4 = new System.Windows.Forms.ComboBox();
            this.comboBox_PowerSignalP = new System.Windows.Forms.ComboBox();
            this.comboBox_ravenindication = new System.Windows.Forms.ComboBox();
            this.comboBox_RecoveryAfterResuscitation = new System.Windows.Forms.ComboBox();
            this.comboBox_RegenerationInterval = new System.Windows.Forms.ComboBox();
            this.comboBox_RegenerationLife = new System.Windows.Forms.ComboBox();
            this.comboBox_slips = new System.Windows.Forms.ComboBox();
            this.comboBox_TimeOffWithoutABandage = new System.Windows.Forms.ComboBox();
            this.comboBox_TimerControlP = new System.Windows.Forms.ComboBox();
            this.comboBox_TypeBattaryP = new System.Windows.Forms.ComboBox();
            this.comboBox_TypeBattaryS = new System.Windows.Forms.ComboBox();
            this.comboBox_TypeTransportStat = new System.Windows.Forms.ComboBox();
            this.comboBoxDamage = new System.Windows.Forms.ComboBox();
            this.comboBoxPower = new System.Windows.Forms.ComboBox();
            this.comboBoxTeam = new System.Windows.Forms.ComboBox();
            this.comboBoxTimerRespawn = new System.Windows.Forms.ComboBox();
            this.comboBoxTimerRound = new System.Windows.Forms.ComboBox();
            this.comboBoxTurn = new System.Windows.Forms.ComboBox();
            this.contextMenuListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DiapRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox_feedback = new System.Windows.Forms.GroupBox();
            this.groupBox_GroupSettings = new System.Windows.Forms.GroupBox();
            this.groupBox_IndividualSettings = new System.Windows.Forms.GroupBox();
            this.groupBox_InternalParam = new System.Windows.Forms.GroupBox();
            this.groupBox_regeneration = new System.Windows.Forms.GroupBox();
            this.groupBox_SystemSettings = new System.Windows.Forms.GroupBox();
            this.groupBox_TimeSettings = new System.Windows.Forms.GroupBox();
            this.groupBox_typebattary = new System.Windows.Forms.GroupBox();
            this.groupBoxEdit3 = new System.Windows.Forms.GroupBox();
            this.IDradiobaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label_CurrElement = new System.Windows.Forms.Label();
            this.label_milage = new System.Windows.Forms.Label();
            this.label_slipstext = new System.Windows.Forms.Label();
            this.label_version_firmware = new System.Windows.Forms.Label();
            this.label_vol = new System.Windows.Forms.Label();
            this.label_volume = new System.Windows.Forms.Label();
            this.label_z1pr = new System.Windows.Forms.Label();
            this.label_z2pr = new System.Windows.Forms.Label();
            this.label_z3pr = new System.Windows.Forms.Label();
            this.label_z4pr = new System.Windows.Forms.Label();
            this.labelBatteryP = new System.Windows.Forms.Label();
            this.labelBatteryS = new System.Windows.Forms.Label();
            this.labelExit = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelTypeDev = new System.Windows.Forms.Label();
            this.listViewManager = new System.Windows.Forms.ListView();
            this.LoadAndWriteFromMultiTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip_Conf = new System.Windows.Forms.MenuStrip();
            this.numericUpDown_CountBullets = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_CountHits = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_CountHolder = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_TimeInvulnerability = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_TimeKill = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_TimeReload = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_TimeShock = new System.Windows.Forms.NumericUpDown();
            this.OtherFunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_P2 = new System.Windows.Forms.Panel();
            this.panel_prioritet1 = new System.Windows.Forms.Panel();
            this.panel_priority = new System.Windows.Forms.Panel();
            this.panel_volume = new System.Windows.Forms.Panel();
            this.panelPIn = new System.Windows.Forms.Panel();
            this.panelPOut = new System.Windows.Forms.Panel();
            this.pictureBoxGun = new System.Windows.Forms.PictureBox();
            this.progressBarBatteryP = new System.Windows.Forms.ProgressBar();
            this.progressBarBatteryS = new System.Windows.Forms.ProgressBar();
            this.radioButton_regimvibro1 = new System.Windows.Forms.RadioButton();
            this.radioButton_regimvibro2 = new System.Windows.Forms.RadioButton();
            this.raven_ind_label = new System.Windows.Forms.Label();
            this.ResetGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Respawn2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveMultiTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SearchRadiobaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl_set = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.textBox_TimeAuto = new System.Windows.Forms.TextBox();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.toolStripComboBox_FrequencyBand = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox_FrequencyBandBase = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox_IDradiobase = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBoxAddBand = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Deselect = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_KillAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_KillDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_LoadTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_operation = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Respawn = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_restore_the_default = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_RevivalGamer = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SaveAsTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Templates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelBand = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox_idP = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripTextBoxAddBand = new System.Windows.Forms.ToolStripTextBox();
            this.trackBar_volume = new System.Windows.Forms.TrackBar();
            this.label_minimize = new System.Windows.Forms.Label();
            this.label_updBattary = new System.Windows.Forms.Label();
            this.label_list = new System.Windows.Forms.Label();
            this.label_sz1bottom = new System.Windows.Forms.Label();
            this.label_sz2top = new System.Windows.Forms.Label();
            this.label_sz2bottom = new System.Windows.Forms.Label();
            this.label_sz3top = new System.Windows.Forms.Label();
            this.label_sz3bottom = new System.Windows.Forms.Label();
            this.label_sz4top = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.UnGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_ChangeGroup = new System.Windows.Forms.ToolStripComboBox();
            this.panelConf = new System.Windows.Forms.Panel();
            this.panel_viewManager = new System.Windows.Forms.Panel();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuListView.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox_feedback.SuspendLayout();
            this.groupBox_GroupSettings.SuspendLayout();
            this.groupBox_IndividualSettings.SuspendLayout();
            this.groupBox_InternalParam.SuspendLayout();
            this.groupBox_regeneration.SuspendLayout();
            this.groupBox_SystemSettings.SuspendLayout();
            this.groupBox_TimeSettings.SuspendLayout();
            this.groupBox_typebattary.SuspendLayout();
            this.groupBoxEdit3.SuspendLayout();
            this.menuStrip_Conf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountBullets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountHits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeInvulnerability)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeKill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeReload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeShock)).BeginInit();
            this.panel_P2.SuspendLayout();
            this.panel_prioritet1.SuspendLayout();
            this.panel_priority.SuspendLayout();
            this.panel_volume.SuspendLayout();
            this.panelPIn.SuspendLayout();
            this.panelPOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGun)).BeginInit();
            this.tabControl_set.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_volume)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelConf.SuspendLayout();
            this.panel_viewManager.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Milage
            // 
            this.button_Milage.Location = new System.Drawing.Point(134, 292);
            this.button_Milage.Size = new System.Drawing.Size(130, 27);
            this.button_Milage.Name = "button_Milage";
            this.button_Milage.Text = "Пробег";
            this.button_Milage.Click += new System.EventHandler(this.button_Milage_Click);
            // 
            // button_RefreshDevices
            // 
            this.button_RefreshDevices.Location = new System.Drawing.Point(8, 608);
            this.button_RefreshDevices.Size = new System.Drawing.Size(130, 27);
            this.button_RefreshDevices.Name = "button_RefreshDevices";
            this.button_RefreshDevices.Text = "Обновить";
            this.button_RefreshDevices.Click += new System.EventHandler(this.button_RefreshDevices_Click);
            // 
            // buttonFindTranslator
            // 
            this.buttonFindTranslator.Location = new System.Drawing.Point(8, 632);
            this.buttonFindTranslator.Size = new System.Drawing.Size(130, 27);
            this.buttonFindTranslator.Name = "buttonFindTranslator";
            this.buttonFindTranslator.Text = "Поиск устройства";
            this.buttonFindTranslator.Click += new System.EventHandler(this.buttonFindTranslator_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(144, 632);
            this.buttonRefresh.Size = new System.Drawing.Size(130, 27);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Text = "Считать";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonSendToTranlator
            // 
            this.buttonSendToTranlator.Location = new System.Drawing.Point(280, 632);
            this.buttonSendToTranlator.Size = new System.Drawing.Size(130, 27);
            this.buttonSendToTranlator.Name = "buttonSendToTranlator";
            this.buttonSendToTranlator.Text = "Записать";
            this.buttonSendToTranlator.Click += new System.EventHandler(this.buttonSendToTranlator_Click);
            // 
            // ChangeFrequencyBandToolStripMenuItem
            // 
            this.ChangeFrequencyBandToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripComboBox_FrequencyBand});
            this.ChangeFrequencyBandToolStripMenuItem.Name = "ChangeFrequencyBandToolStripMenuItem";
            this.ChangeFrequencyBandToolStripMenuItem.Text = "Сменить диапазон";
            // 
            // ChangeGroupToolStripMenuItem
            // 
            this.ChangeGroupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripComboBox_ChangeGroup});
            this.ChangeGroupToolStripMenuItem.Name = "ChangeGroupToolStripMenuItem";
            this.ChangeGroupToolStripMenuItem.Text = "Объединить в группу";
            this.ChangeGroupToolStripMenuItem.Click += new System.EventHandler(this.ChangeGroupToolStripMenuItem_Click);
            // 
            // ChangeIdPToolStripMenuItem
            // 
            this.ChangeIdPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripTextBox_idP});
            this.ChangeIdPToolStripMenuItem.Name = "ChangeIdPToolStripMenuItem";
            this.ChangeIdPToolStripMenuItem.Text = "ID повязки";
            // 
            // checkBox_AutomaticReload
            // 
            this.checkBox_AutomaticReload.Location = new System.Drawing.Point(264, 118);
            this.checkBox_AutomaticReload.Size = new System.Drawing.Size(250, 22);
            this.checkBox_AutomaticReload.Name = "checkBox_AutomaticReload";
            this.checkBox_AutomaticReload.AutoSize = true;
            this.checkBox_AutomaticReload.Text = "Автоперезарядка";
            this.checkBox_AutomaticReload.CheckedChanged += new System.EventHandler(this.checkBox_AutomaticReload_CheckedChanged);
            // 
            // checkBox_DelayShooting
            // 
            this.checkBox_DelayShooting.Location = new System.Drawing.Point(8, 400);
            this.checkBox_DelayShooting.Size = new System.Drawing.Size(250, 22);
            this.checkBox_DelayShooting.Name = "checkBox_DelayShooting";
            this.checkBox_DelayShooting.AutoSize = true;
            this.checkBox_DelayShooting.Text = "Задержка выстрела";
            this.checkBox_DelayShooting.CheckedChanged += new System.EventHandler(this.checkBox_DelayShooting_CheckedChanged);
            // 
            // checkBox_feedback
            // 
            this.checkBox_feedback.Location = new System.Drawing.Point(8, 20);
            this.checkBox_feedback.Size = new System.Drawing.Size(250, 22);
            this.checkBox_feedback.Name = "checkBox_feedback";
            this.checkBox_feedback.AutoSize = true;
            this.checkBox_feedback.Text = "Обратная связь";
            this.checkBox_feedback.CheckedChanged += new System.EventHandler(this.checkBox_feedback_CheckedChanged);
            // 
            // checkBox_feedback2
            // 
            this.checkBox_feedback2.Location = new System.Drawing.Point(8, 46);
            this.checkBox_feedback2.Size = new System.Drawing.Size(250, 22);
            this.checkBox_feedback2.Name = "checkBox_feedback2";
            this.checkBox_feedback2.AutoSize = true;
            this.checkBox_feedback2.Text = "Обратная связь 2";
            this.checkBox_feedback2.CheckedChanged += new System.EventHandler(this.checkBox_feedback2_CheckedChanged);
            // 
            // checkBox_FullCycleOfRecharging
            // 
            this.checkBox_FullCycleOfRecharging.Location = new System.Drawing.Point(8, 426);
            this.checkBox_FullCycleOfRecharging.Size = new System.Drawing.Size(250, 22);
            this.checkBox_FullCycleOfRecharging.Name = "checkBox_FullCycleOfRecharging";
            this.checkBox_FullCycleOfRecharging.AutoSize = true;
            this.checkBox_FullCycleOfRecharging.Text = "Полный цикл перезарядки";
            this.checkBox_FullCycleOfRecharging.CheckedChanged += new System.EventHandler(this.checkBox_FullCycleOfRecharging_CheckedChanged);
            // 
            // checkBox_GameMode
            // 
            this.checkBox_GameMode.Location = new System.Drawing.Point(8, 69);
            this.checkBox_GameMode.Size = new System.Drawing.Size(250, 22);
            this.checkBox_GameMode.Name = "checkBox_GameMode";
            this.checkBox_GameMode.AutoSize = true;
            this.checkBox_GameMode.Text = "Режим боя";
            this.checkBox_GameMode.CheckedChanged += new System.EventHandler(this.checkBox_GameMode_CheckedChanged);
            // 
            // checkBox_HandSensor
            // 
            this.checkBox_HandSensor.Location = new System.Drawing.Point(8, 56);
            this.checkBox_HandSensor.Size = new System.Drawing.Size(250, 22);
            this.checkBox_HandSensor.Name = "checkBox_HandSensor";
            this.checkBox_HandSensor.AutoSize = true;
            this.checkBox_HandSensor.Text = "Датчик руки";
            this.checkBox_HandSensor.CheckedChanged += new System.EventHandler(this.checkBox_HandSensor_CheckedChanged);
            // 
            // checkBox_isMiles
            // 
            this.checkBox_isMiles.Location = new System.Drawing.Point(264, 144);
            this.checkBox_isMiles.Size = new System.Drawing.Size(250, 22);
            this.checkBox_isMiles.Name = "checkBox_isMiles";
            this.checkBox_isMiles.AutoSize = true;
            this.checkBox_isMiles.Text = "MILES";
            this.checkBox_isMiles.CheckedChanged += new System.EventHandler(this.checkBox_isMiles_CheckedChanged);
            // 
            // checkBox_OffIndication
            // 
            this.checkBox_OffIndication.Location = new System.Drawing.Point(8, 72);
            this.checkBox_OffIndication.Size = new System.Drawing.Size(250, 22);
            this.checkBox_OffIndication.Name = "checkBox_OffIndication";
            this.checkBox_OffIndication.AutoSize = true;
            this.checkBox_OffIndication.Text = "Выключить индикацию";
            this.checkBox_OffIndication.CheckedChanged += new System.EventHandler(this.checkBox_OffIndication_CheckedChanged);
            // 
            // checkBox_offvibro_p
            // 
            this.checkBox_offvibro_p.Location = new System.Drawing.Point(264, 30);
            this.checkBox_offvibro_p.Size = new System.Drawing.Size(250, 22);
            this.checkBox_offvibro_p.Name = "checkBox_offvibro_p";
            this.checkBox_offvibro_p.AutoSize = true;
            this.checkBox_offvibro_p.Text = "Вибро при разрыве повязки";
            this.checkBox_offvibro_p.CheckedChanged += new System.EventHandler(this.checkBox_offvibro_p_CheckedChanged);
            // 
            // checkBox_recoil
            // 
            this.checkBox_recoil.Location = new System.Drawing.Point(264, 400);
            this.checkBox_recoil.Size = new System.Drawing.Size(250, 22);
            this.checkBox_recoil.Name = "checkBox_recoil";
            this.checkBox_recoil.AutoSize = true;
            this.checkBox_recoil.Text = "Отдача";
            this.checkBox_recoil.CheckedChanged += new System.EventHandler(this.checkBox_recoil_CheckedChanged);
            // 
            // checkBox_RGBregim
            // 
            this.checkBox_RGBregim.Location = new System.Drawing.Point(320, 328);
            this.checkBox_RGBregim.Size = new System.Drawing.Size(250, 22);
            this.checkBox_RGBregim.Name = "checkBox_RGBregim";
            this.checkBox_RGBregim.AutoSize = true;
            this.checkBox_RGBregim.Text = "RGB";
            this.checkBox_RGBregim.CheckedChanged += new System.EventHandler(this.checkBox_RGBregim_CheckedChanged);
            // 
            // checkBox_SecureProtocol
            // 
            this.checkBox_SecureProtocol.Location = new System.Drawing.Point(8, 92);
            this.checkBox_SecureProtocol.Size = new System.Drawing.Size(250, 22);
            this.checkBox_SecureProtocol.Name = "checkBox_SecureProtocol";
            this.checkBox_SecureProtocol.AutoSize = true;
            this.checkBox_SecureProtocol.Text = "Защищённый протокол";
            this.checkBox_SecureProtocol.CheckedChanged += new System.EventHandler(this.checkBox_SecureProtocol_CheckedChanged);
            // 
            // checkBox_ShutOffAllSounds
            // 
            this.checkBox_ShutOffAllSounds.Location = new System.Drawing.Point(8, 98);
            this.checkBox_ShutOffAllSounds.Size = new System.Drawing.Size(250, 22);
            this.checkBox_ShutOffAllSounds.Name = "checkBox_ShutOffAllSounds";
            this.checkBox_ShutOffAllSounds.AutoSize = true;
            this.checkBox_ShutOffAllSounds.Text = "Выключить звуки";
            this.checkBox_ShutOffAllSounds.CheckedChanged += new System.EventHandler(this.checkBox_ShutOffAllSounds_CheckedChanged);
            // 
            // checkBox_SoundRecharge
            // 
            this.checkBox_SoundRecharge.Location = new System.Drawing.Point(8, 144);
            this.checkBox_SoundRecharge.Size = new System.Drawing.Size(250, 22);
            this.checkBox_SoundRecharge.Name = "checkBox_SoundRecharge";
            this.checkBox_SoundRecharge.AutoSize = true;
            this.checkBox_SoundRecharge.Text = "Звук перезарядки";
            this.checkBox_SoundRecharge.CheckedChanged += new System.EventHandler(this.checkBox_SoundRecharge_CheckedChanged);
            // 
            // checkBox_theSoundOfAFlyingBullet
            // 
            this.checkBox_theSoundOfAFlyingBullet.Location = new System.Drawing.Point(8, 374);
            this.checkBox_theSoundOfAFlyingBullet.Size = new System.Drawing.Size(250, 22);
            this.checkBox_theSoundOfAFlyingBullet.Name = "checkBox_theSoundOfAFlyingBullet";
            this.checkBox_theSoundOfAFlyingBullet.AutoSize = true;
            this.checkBox_theSoundOfAFlyingBullet.Text = "Звук летящей пули";
            this.checkBox_theSoundOfAFlyingBullet.CheckedChanged += new System.EventHandler(this.checkBox_theSoundOfAFlyingBullet_CheckedChanged);
            // 
            // checkBox_TimeShockHitInTheGun
            // 
            this.checkBox_TimeShockHitInTheGun.Location = new System.Drawing.Point(8, 30);
            this.checkBox_TimeShockHitInTheGun.Size = new System.Drawing.Size(250, 22);
            this.checkBox_TimeShockHitInTheGun.Name = "checkBox_TimeShockHitInTheGun";
            this.checkBox_TimeShockHitInTheGun.AutoSize = true;
            this.checkBox_TimeShockHitInTheGun.Text = "Пауза при попадании в оружие";
            this.checkBox_TimeShockHitInTheGun.CheckedChanged += new System.EventHandler(this.checkBox_TimeShockHitInTheGun_CheckedChanged);
            // 
            // checkBox_VibrationFlyingBullets
            // 
            this.checkBox_VibrationFlyingBullets.Location = new System.Drawing.Point(264, 374);
            this.checkBox_VibrationFlyingBullets.Size = new System.Drawing.Size(250, 22);
            this.checkBox_VibrationFlyingBullets.Name = "checkBox_VibrationFlyingBullets";
            this.checkBox_VibrationFlyingBullets.AutoSize = true;
            this.checkBox_VibrationFlyingBullets.Text = "Вибрация летящей пули";
            this.checkBox_VibrationFlyingBullets.CheckedChanged += new System.EventHandler(this.checkBox_VibrationFlyingBullets_CheckedChanged);
            // 
            // checkBox_Zombie
            // 
            this.checkBox_Zombie.Location = new System.Drawing.Point(8, 4);
            this.checkBox_Zombie.Size = new System.Drawing.Size(250, 22);
            this.checkBox_Zombie.Name = "checkBox_Zombie";
            this.checkBox_Zombie.AutoSize = true;
            this.checkBox_Zombie.Text = "Зомби";
            this.checkBox_Zombie.CheckedChanged += new System.EventHandler(this.checkBox_Zombie_CheckedChanged);
            // 
            // checkBox_zombiedeath
            // 
            this.checkBox_zombiedeath.Location = new System.Drawing.Point(264, 4);
            this.checkBox_zombiedeath.Size = new System.Drawing.Size(250, 22);
            this.checkBox_zombiedeath.Name = "checkBox_zombiedeath";
            this.checkBox_zombiedeath.AutoSize = true;
            this.checkBox_zombiedeath.Text = "Иголка убивает";
            this.checkBox_zombiedeath.CheckedChanged += new System.EventHandler(this.checkBox_zombiedeath_CheckedChanged);
            // 
            // checkBoxFFire
            // 
            this.checkBoxFFire.Location = new System.Drawing.Point(8, 118);
            this.checkBoxFFire.Size = new System.Drawing.Size(250, 22);
            this.checkBoxFFire.Name = "checkBoxFFire";
            this.checkBoxFFire.AutoSize = true;
            this.checkBoxFFire.Text = "Огонь по своим";
            this.checkBoxFFire.CheckedChanged += new System.EventHandler(this.checkBoxFFire_CheckedChanged);
            // 
            // columnPovjazka
            // 
            this.columnPovjazka.Name = "columnPovjazka";
            this.columnPovjazka.Text = "Повязка";
            this.columnPovjazka.Width = 110;
            // 
            // columnSerial
            // 
            this.columnSerial.Name = "columnSerial";
            this.columnSerial.Text = "Устройство";
            this.columnSerial.Width = 200;
            // 
            // comboBox_DamageCoefficient1
            // 
            this.comboBox_DamageCoefficient1.Location = new System.Drawing.Point(164, 328);
            this.comboBox_DamageCoefficient1.Size = new System.Drawing.Size(150, 21);
            this.comboBox_DamageCoefficient1.Name = "comboBox_DamageCoefficient1";
            this.comboBox_DamageCoefficient1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DamageCoefficient1.Items.AddRange(new object[] {
                "15",
                "14",
                "13",
                "12",
                "11",
                "10",
                "9",
                "8",
                "7",
                "6",
                "5",
                "4",
                "3",
                "2",
                "1",
                "0"});
            this.comboBox_DamageCoefficient1.SelectedIndexChanged += new System.EventHandler(this.comboBox_DamageCoefficient1_SelectedIndexChanged);
            // 
            // comboBox_DamageCoefficient2
            // 
            this.comboBox_DamageCoefficient2.Location = new System.Drawing.Point(164, 353);
            this.comboBox_DamageCoefficient2.Size = new System.Drawing.Size(150, 21);
            this.comboBox_DamageCoefficient2.Name = "comboBox_DamageCoefficient2";
            this.comboBox_DamageCoefficient2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DamageCoefficient2.Items.AddRange(new object[] {
                "15",
                "14",
                "13",
                "12",
                "11",
                "10",
                "9",
                "8",
                "7",
                "6",
                "5",
                "4",
                "3",
                "2",
                "1",
                "0"});
            this.comboBox_DamageCoefficient2.SelectedIndexChanged += new System.EventHandler(this.comboBox_DamageCoefficient2_SelectedIndexChanged);
            // 
            // comboBox_DamageCoefficient3
            // 
            this.comboBox_DamageCoefficient3.Location = new System.Drawing.Point(164, 378);
            this.comboBox_DamageCoefficient3.Size = new System.Drawing.Size(150, 21);
            this.comboBox_DamageCoefficient3.Name = "comboBox_DamageCoefficient3";
            this.comboBox_DamageCoefficient3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DamageCoefficient3.Items.AddRange(new object[] {
                "15",
                "14",
                "13",
                "12",
                "11",
                "10",
                "9",
                "8",
                "7",
                "6",
                "5",
                "4",
                "3",
                "2",
                "1",
                "0"});
            this.comboBox_DamageCoefficient3.SelectedIndexChanged += new System.EventHandler(this.comboBox_DamageCoefficient3_SelectedIndexChanged);
            // 
            // comboBox_DamageCoefficient4
            // 
            this.comboBox_DamageCoefficient4.Location = new System.Drawing.Point(164, 403);
            this.comboBox_DamageCoefficient4.Size = new System.Drawing.Size(150, 21);
            this.comboBox_DamageCoefficient4.Name = "comboBox_DamageCoefficient4";
            this.comboBox_DamageCoefficient4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DamageCoefficient4.Items.AddRange(new object[] {
                "15",
                "14",
                "13",
                "12",
                "11",
                "10",
                "9",
                "8",
                "7",
                "6",
                "5",
                "4",
                "3",
                "2",
                "1",
                "0"});
            this.comboBox_DamageCoefficient4.SelectedIndexChanged += new System.EventHandler(this.comboBox_DamageCoefficient4_SelectedIndexChanged);
            // 
            // comboBox_PowerSignalP
            // 
            this.comboBox_PowerSignalP.Location = new System.Drawing.Point(164, 349);
            this.comboBox_PowerSignalP.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PowerSignalP.Name = "comboBox_PowerSignalP";
            this.comboBox_PowerSignalP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PowerSignalP.Items.AddRange(new object[] {
                "1",
                "2",
                "3",
                "4"});
            // 
            // comboBox_ravenindication
            // 
            this.comboBox_ravenindication.Location = new System.Drawing.Point(164, 82);
            this.comboBox_ravenindication.Size = new System.Drawing.Size(150, 21);
            this.comboBox_ravenindication.Name = "comboBox_ravenindication";
            this.comboBox_ravenindication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ravenindication.Items.AddRange(new object[] {
                "1",
                "2",
                "3",
                "4"});
            this.comboBox_ravenindication.SelectedIndexChanged += new System.EventHandler(this.comboBox_ravenindication_SelectedIndexChanged);
            // 
            // comboBox_RecoveryAfterResuscitation
            // 
            this.comboBox_RecoveryAfterResuscitation.Location = new System.Drawing.Point(240, 142);
            this.comboBox_RecoveryAfterResuscitation.Size = new System.Drawing.Size(150, 21);
            this.comboBox_RecoveryAfterResuscitation.Name = "comboBox_RecoveryAfterResuscitation";
            this.comboBox_RecoveryAfterResuscitation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RecoveryAfterResuscitation.Items.AddRange(new object[] {
                "Нет",
                "5 сек",
                "10 сек",
                "20 сек"});
            this.comboBox_RecoveryAfterResuscitation.SelectedIndexChanged += new System.EventHandler(this.comboBox_RecoveryAfterResuscitation_SelectedIndexChanged);
            // 
            // comboBox_RegenerationInterval
            // 
            this.comboBox_RegenerationInterval.Location = new System.Drawing.Point(164, 45);
            this.comboBox_RegenerationInterval.Size = new System.Drawing.Size(150, 21);
            this.comboBox_RegenerationInterval.Name = "comboBox_RegenerationInterval";
            this.comboBox_RegenerationInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RegenerationInterval.Items.AddRange(new object[] {
                "0",
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7"});
            this.comboBox_RegenerationInterval.SelectedIndexChanged += new System.EventHandler(this.comboBox_RegenerationInterval_SelectedIndexChanged);
            // 
            // comboBox_RegenerationLife
            // 
            this.comboBox_RegenerationLife.Location = new System.Drawing.Point(164, 20);
            this.comboBox_RegenerationLife.Size = new System.Drawing.Size(150, 21);
            this.comboBox_RegenerationLife.Name = "comboBox_RegenerationLife";
            this.comboBox_RegenerationLife.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RegenerationLife.Items.AddRange(new object[] {
                "Нет",
                "1",
                "2",
                "5",
                "10",
                "25"});
            this.comboBox_RegenerationLife.SelectedIndexChanged += new System.EventHandler(this.comboBox_RegenerationLife_SelectedIndexChanged);
            // 
            // comboBox_slips
            // 
            this.comboBox_slips.Location = new System.Drawing.Point(164, 324);
            this.comboBox_slips.Size = new System.Drawing.Size(150, 21);
            this.comboBox_slips.Name = "comboBox_slips";
            this.comboBox_slips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_slips.Items.AddRange(new object[] {
                "0",
                "1",
                "2",
                "3"});
            this.comboBox_slips.SelectedIndexChanged += new System.EventHandler(this.comboBox_slips_SelectedIndexChanged);
            // 
            // comboBox_TimeOffWithoutABandage
            // 
            this.comboBox_TimeOffWithoutABandage.Location = new System.Drawing.Point(240, 167);
            this.comboBox_TimeOffWithoutABandage.Size = new System.Drawing.Size(150, 21);
            this.comboBox_TimeOffWithoutABandage.Name = "comboBox_TimeOffWithoutABandage";
            this.comboBox_TimeOffWithoutABandage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TimeOffWithoutABandage.Items.AddRange(new object[] {
                "15 сек",
                "30 сек",
                "1 мин",
                "Никогда"});
            this.comboBox_TimeOffWithoutABandage.SelectedIndexChanged += new System.EventHandler(this.comboBox_TimeOffWithoutABandage_SelectedIndexChanged);
            // 
            // comboBox_TimerControlP
            // 
            this.comboBox_TimerControlP.Location = new System.Drawing.Point(320, 349);
            this.comboBox_TimerControlP.Size = new System.Drawing.Size(150, 21);
            this.comboBox_TimerControlP.Name = "comboBox_TimerControlP";
            this.comboBox_TimerControlP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TimerControlP.Items.AddRange(new object[] {
                "0",
                "1",
                "2",
                "3"});
            this.comboBox_TimerControlP.SelectedIndexChanged += new System.EventHandler(this.comboBox_TimerControlP_SelectedIndexChanged);
            // 
            // comboBox_TypeBattaryP
            // 
            this.comboBox_TypeBattaryP.Location = new System.Drawing.Point(164, 45);
            this.comboBox_TypeBattaryP.Size = new System.Drawing.Size(150, 21);
            this.comboBox_TypeBattaryP.Name = "comboBox_TypeBattaryP";
            this.comboBox_TypeBattaryP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TypeBattaryP.Items.AddRange(new object[] {
                "1",
                "2"});
            this.comboBox_TypeBattaryP.SelectedIndexChanged += new System.EventHandler(this.comboBox_TypeBattaryP_SelectedIndexChanged);
            // 
            // comboBox_TypeBattaryS
            // 
            this.comboBox_TypeBattaryS.Location = new System.Drawing.Point(320, 20);
            this.comboBox_TypeBattaryS.Size = new System.Drawing.Size(150, 21);
            this.comboBox_TypeBattaryS.Name = "comboBox_TypeBattaryS";
            this.comboBox_TypeBattaryS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TypeBattaryS.Items.AddRange(new object[] {
                "1",
                "2"});
            this.comboBox_TypeBattaryS.SelectedIndexChanged += new System.EventHandler(this.comboBox_TypeBattaryS_SelectedIndexChanged);
            // 
            // comboBox_TypeTransportStat
            // 
            this.comboBox_TypeTransportStat.Location = new System.Drawing.Point(164, 70);
            this.comboBox_TypeTransportStat.Size = new System.Drawing.Size(150, 21);
            this.comboBox_TypeTransportStat.Name = "comboBox_TypeTransportStat";
            this.comboBox_TypeTransportStat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TypeTransportStat.Items.AddRange(new object[] {
                "1",
                "2"});
            this.comboBox_TypeTransportStat.SelectedIndexChanged += new System.EventHandler(this.comboBox_TypeTransportStat_SelectedIndexChanged);
            // 
            // comboBoxDamage
            // 
            this.comboBoxDamage.Location = new System.Drawing.Point(8, 44);
            this.comboBoxDamage.Size = new System.Drawing.Size(150, 21);
            this.comboBoxDamage.Name = "comboBoxDamage";
            this.comboBoxDamage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDamage.Items.AddRange(new object[] {
                "0",
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7",
                "8",
                "9",
                "10",
                "11",
                "12",
                "13",
                "14",
                "15"});
            this.comboBoxDamage.SelectedIndexChanged += new System.EventHandler(this.comboBoxDamage_SelectedIndexChanged);
            // 
            // comboBoxPower
            // 
            this.comboBoxPower.Location = new System.Drawing.Point(164, 93);
            this.comboBoxPower.Size = new System.Drawing.Size(150, 21);
            this.comboBoxPower.Name = "comboBoxPower";
            this.comboBoxPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPower.Items.AddRange(new object[] {
                "0",
                "1",
                "2",
                "3"});
            this.comboBoxPower.SelectedIndexChanged += new System.EventHandler(this.comboBoxPower_SelectedIndexChanged);
            // 
            // comboBoxTeam
            // 
            this.comboBoxTeam.Location = new System.Drawing.Point(8, 44);
            this.comboBoxTeam.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTeam.Name = "comboBoxTeam";
            this.comboBoxTeam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTeam.Items.AddRange(new object[] {
                "Красная (0)",
                "Синяя (1)",
                "Желтая (2)",
                "Зеленая (3)"});
            this.comboBoxTeam.SelectedIndexChanged += new System.EventHandler(this.comboBoxTeam_SelectedIndexChanged);
            // 
            // comboBoxTimerRespawn
            // 
            this.comboBoxTimerRespawn.Location = new System.Drawing.Point(164, 92);
            this.comboBoxTimerRespawn.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTimerRespawn.Name = "comboBoxTimerRespawn";
            this.comboBoxTimerRespawn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimerRespawn.Items.AddRange(new object[] {
                "Нет",
                "6 сек",
                "30 сек",
                "1 мин",
                "2 мин",
                "3 мин",
                "5 мин",
                "10 мин",
                "15 мин",
                "20 мин"});
            this.comboBoxTimerRespawn.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimerRespawn_SelectedIndexChanged);
            // 
            // comboBoxTimerRound
            // 
            this.comboBoxTimerRound.Location = new System.Drawing.Point(164, 117);
            this.comboBoxTimerRound.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTimerRound.Name = "comboBoxTimerRound";
            this.comboBoxTimerRound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimerRound.Items.AddRange(new object[] {
                "Нет"});
            // 
            // comboBoxTurn
            // 
            this.comboBoxTurn.Location = new System.Drawing.Point(164, 68);
            this.comboBoxTurn.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTurn.Name = "comboBoxTurn";
            this.comboBoxTurn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTurn.Items.AddRange(new object[] {
                "Нет",
                "3",
                "5",
                "10"});
            this.comboBoxTurn.SelectedIndexChanged += new System.EventHandler(this.comboBoxTurn_SelectedIndexChanged);
            // 
            // contextMenuListView
            // 
            this.contextMenuListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItemRefresh,
                this.ToolStripMenuItem_SelectAll,
                this.ToolStripMenuItem_Deselect,
                this.ChangeFrequencyBandToolStripMenuItem,
                this.ChangeGroupToolStripMenuItem,
                this.UnGroupToolStripMenuItem,
                this.ChangeIdPToolStripMenuItem,
                this.toolStripMenuItemRename,
                this.toolStripMenuItem1,
                this.toolStripMenuItem_KillDevice,
                this.ToolStripMenuItem_RevivalGamer});
            this.contextMenuListView.Name = "contextMenuListView";
            // 
            // DiapRToolStripMenuItem
            // 
            this.DiapRToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripComboBox_FrequencyBandBase});
            this.DiapRToolStripMenuItem.Name = "DiapRToolStripMenuItem";
            this.DiapRToolStripMenuItem.Text = "Диапазон радиобазы";
            this.DiapRToolStripMenuItem.Click += new System.EventHandler(this.DiapRToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.radioButton_regimvibro1,
                this.radioButton_regimvibro2});
            this.groupBox1.Location = new System.Drawing.Point(264, 28);
            this.groupBox1.Size = new System.Drawing.Size(250, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Вибро";
            // 
            // groupBox_feedback
            // 
            this.groupBox_feedback.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.checkBox_feedback,
                this.checkBox_feedback2,
                this.checkBox_OffIndication,
                this.checkBox_ShutOffAllSounds});
            this.groupBox_feedback.Location = new System.Drawing.Point(8, 4);
            this.groupBox_feedback.Size = new System.Drawing.Size(270, 128);
            this.groupBox_feedback.Name = "groupBox_feedback";
            this.groupBox_feedback.Text = "Обратная связь";
            // 
            // groupBox_GroupSettings
            // 
            this.groupBox_GroupSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label21,
                this.label22});
            this.groupBox_GroupSettings.Location = new System.Drawing.Point(8, 609);
            this.groupBox_GroupSettings.Size = new System.Drawing.Size(270, 120);
            this.groupBox_GroupSettings.Name = "groupBox_GroupSettings";
            this.groupBox_GroupSettings.Text = "Групповые";
            // 
            // groupBox_IndividualSettings
            // 
            this.groupBox_IndividualSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label3,
                this.label4,
                this.comboBoxTeam,
                this.checkBox_GameMode});
            this.groupBox_IndividualSettings.Location = new System.Drawing.Point(284, 4);
            this.groupBox_IndividualSettings.Size = new System.Drawing.Size(270, 99);
            this.groupBox_IndividualSettings.Name = "groupBox_IndividualSettings";
            this.groupBox_IndividualSettings.Text = "Индивидуальные";
            // 
            // groupBox_InternalParam
            // 
            this.groupBox_InternalParam.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label2,
                this.comboBoxDamage,
                this.label18,
                this.numericUpDown_CountHits});
            this.groupBox_InternalParam.Location = new System.Drawing.Point(8, 308);
            this.groupBox_InternalParam.Size = new System.Drawing.Size(270, 97);
            this.groupBox_InternalParam.Name = "groupBox_InternalParam";
            this.groupBox_InternalParam.Text = "Урон";
            // 
            // groupBox_regeneration
            // 
            this.groupBox_regeneration.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label40,
                this.comboBox_RegenerationLife,
                this.label41,
                this.comboBox_RegenerationInterval,
                this.label33});
            this.groupBox_regeneration.Location = new System.Drawing.Point(8, 107);
            this.groupBox_regeneration.Size = new System.Drawing.Size(540, 74);
            this.groupBox_regeneration.Name = "groupBox_regeneration";
            this.groupBox_regeneration.Text = "Регенерация";
            // 
            // groupBox_SystemSettings
            // 
            this.groupBox_SystemSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label10,
                this.textBoxID,
                this.label12,
                this.textBoxVersion,
                this.label_list,
                this.checkBox_SecureProtocol});
            this.groupBox_SystemSettings.Location = new System.Drawing.Point(8, 4);
            this.groupBox_SystemSettings.Size = new System.Drawing.Size(270, 122);
            this.groupBox_SystemSettings.Name = "groupBox_SystemSettings";
            this.groupBox_SystemSettings.Text = "Системные";
            // 
            // groupBox_TimeSettings
            // 
            this.groupBox_TimeSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label5,
                this.numericUpDown_TimeKill,
                this.label9,
                this.label14,
                this.numericUpDown_TimeInvulnerability,
                this.label24,
                this.label23,
                this.numericUpDown_TimeShock,
                this.label25,
                this.label19,
                this.comboBoxTimerRespawn,
                this.label20,
                this.comboBoxTimerRound,
                this.label28,
                this.comboBox_RecoveryAfterResuscitation,
                this.label29,
                this.comboBox_TimeOffWithoutABandage});
            this.groupBox_TimeSettings.Location = new System.Drawing.Point(8, 409);
            this.groupBox_TimeSettings.Size = new System.Drawing.Size(540, 196);
            this.groupBox_TimeSettings.Name = "groupBox_TimeSettings";
            this.groupBox_TimeSettings.Text = "Время";
            // 
            // groupBox_typebattary
            // 
            this.groupBox_typebattary.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label32,
                this.label34,
                this.comboBox_TypeBattaryS,
                this.label35,
                this.comboBox_TypeBattaryP,
                this.label36,
                this.comboBox_TypeTransportStat});
            this.groupBox_typebattary.Location = new System.Drawing.Point(8, 136);
            this.groupBox_typebattary.Size = new System.Drawing.Size(540, 99);
            this.groupBox_typebattary.Name = "groupBox_typebattary";
            this.groupBox_typebattary.Text = "Батареи";
            // 
            // groupBoxEdit3
            // 
            this.groupBoxEdit3.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label6,
                this.numericUpDown_CountHolder,
                this.label7,
                this.numericUpDown_CountBullets,
                this.label8,
                this.textBox_TimeAuto,
                this.label11,
                this.comboBoxTurn,
                this.label17,
                this.label15,
                this.numericUpDown_TimeReload,
                this.label1,
                this.label16,
                this.comboBoxPower,
                this.checkBoxFFire,
                this.checkBox_AutomaticReload,
                this.checkBox_SoundRecharge,
                this.checkBox_isMiles});
            this.groupBoxEdit3.Location = new System.Drawing.Point(8, 130);
            this.groupBoxEdit3.Size = new System.Drawing.Size(540, 174);
            this.groupBoxEdit3.Name = "groupBoxEdit3";
            this.groupBoxEdit3.Text = "Оружие";
            // 
            // IDradiobaseToolStripMenuItem
            // 
            this.IDradiobaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripComboBox_IDradiobase});
            this.IDradiobaseToolStripMenuItem.Name = "IDradiobaseToolStripMenuItem";
            this.IDradiobaseToolStripMenuItem.Text = "ID радиобазы";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(490, 44);
            this.label1.Size = new System.Drawing.Size(150, 20);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.Text = "label1";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 20);
            this.label10.Size = new System.Drawing.Size(150, 20);
            this.label10.Name = "label10";
            this.label10.AutoSize = true;
            this.label10.Text = "label10";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 93);
            this.label11.Size = new System.Drawing.Size(150, 20);
            this.label11.Name = "label11";
            this.label11.AutoSize = true;
            this.label11.Text = "label11";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 44);
            this.label12.Size = new System.Drawing.Size(150, 20);
            this.label12.Name = "label12";
            this.label12.AutoSize = true;
            this.label12.Text = "label12";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 44);
            this.label14.Size = new System.Drawing.Size(150, 20);
            this.label14.Name = "label14";
            this.label14.AutoSize = true;
            this.label14.Text = "label14";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(250, 44);
            this.label15.Size = new System.Drawing.Size(150, 20);
            this.label15.Name = "label15";
            this.label15.AutoSize = true;
            this.label15.Text = "label15";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 44);
            this.label16.Size = new System.Drawing.Size(150, 20);
            this.label16.Name = "label16";
            this.label16.AutoSize = true;
            this.label16.Text = "label16";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(250, 20);
            this.label17.Size = new System.Drawing.Size(150, 20);
            this.label17.Name = "label17";
            this.label17.AutoSize = true;
            this.label17.Text = "label17";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 69);
            this.label18.Size = new System.Drawing.Size(150, 20);
            this.label18.Name = "label18";
            this.label18.AutoSize = true;
            this.label18.Text = "label18";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 92);
            this.label19.Size = new System.Drawing.Size(150, 20);
            this.label19.Name = "label19";
            this.label19.AutoSize = true;
            this.label19.Text = "label19";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 20);
            this.label2.Size = new System.Drawing.Size(150, 20);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.Text = "label2";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(8, 117);
            this.label20.Size = new System.Drawing.Size(150, 20);
            this.label20.Name = "label20";
            this.label20.AutoSize = true;
            this.label20.Text = "label20";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 68);
            this.label21.Size = new System.Drawing.Size(150, 20);
            this.label21.Name = "label21";
            this.label21.AutoSize = true;
            this.label21.Text = "label21";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 92);
            this.label22.Size = new System.Drawing.Size(150, 20);
            this.label22.Name = "label22";
            this.label22.AutoSize = true;
            this.label22.Text = "label22";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 20);
            this.label23.Size = new System.Drawing.Size(150, 20);
            this.label23.Name = "label23";
            this.label23.AutoSize = true;
            this.label23.Text = "label23";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(250, 44);
            this.label24.Size = new System.Drawing.Size(150, 20);
            this.label24.Name = "label24";
            this.label24.AutoSize = true;
            this.label24.Text = "label24";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(250, 68);
            this.label25.Size = new System.Drawing.Size(150, 20);
            this.label25.Name = "label25";
            this.label25.AutoSize = true;
            this.label25.Text = "label25";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(8, 152);
            this.label26.Size = new System.Drawing.Size(150, 20);
            this.label26.Name = "label26";
            this.label26.AutoSize = true;
            this.label26.Text = "Версия прошивки:";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(8, 4);
            this.label27.Size = new System.Drawing.Size(150, 20);
            this.label27.Name = "label27";
            this.label27.AutoSize = true;
            this.label27.Text = "Текущее устройство:";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(8, 142);
            this.label28.Size = new System.Drawing.Size(150, 20);
            this.label28.Name = "label28";
            this.label28.AutoSize = true;
            this.label28.Text = "label28";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(8, 167);
            this.label29.Size = new System.Drawing.Size(150, 20);
            this.label29.Name = "label29";
            this.label29.AutoSize = true;
            this.label29.Text = "label29";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 20);
            this.label3.Size = new System.Drawing.Size(150, 20);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.Text = "label3";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(8, 4);
            this.label30.Size = new System.Drawing.Size(150, 20);
            this.label30.Name = "label30";
            this.label30.AutoSize = true;
            this.label30.Text = "label30";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(8, 349);
            this.label31.Size = new System.Drawing.Size(150, 20);
            this.label31.Name = "label31";
            this.label31.AutoSize = true;
            this.label31.Text = "label31";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(8, 20);
            this.label32.Size = new System.Drawing.Size(150, 20);
            this.label32.Name = "label32";
            this.label32.AutoSize = true;
            this.label32.Text = "label32";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(320, 45);
            this.label33.Size = new System.Drawing.Size(150, 20);
            this.label33.Name = "label33";
            this.label33.AutoSize = true;
            this.label33.Text = "label33";
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(164, 20);
            this.label34.Size = new System.Drawing.Size(150, 20);
            this.label34.Name = "label34";
            this.label34.AutoSize = true;
            this.label34.Text = "label34";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(8, 45);
            this.label35.Size = new System.Drawing.Size(150, 20);
            this.label35.Name = "label35";
            this.label35.AutoSize = true;
            this.label35.Text = "label35";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(8, 70);
            this.label36.Size = new System.Drawing.Size(150, 20);
            this.label36.Name = "label36";
            this.label36.AutoSize = true;
            this.label36.Text = "label36";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(474, 349);
            this.label37.Size = new System.Drawing.Size(150, 20);
            this.label37.Name = "label37";
            this.label37.AutoSize = true;
            this.label37.Text = "label37";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(164, 4);
            this.label38.Visible = false;
            this.label38.Size = new System.Drawing.Size(150, 20);
            this.label38.Name = "label38";
            this.label38.AutoSize = true;
            this.label38.Text = "label38";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(320, 378);
            this.label39.Visible = false;
            this.label39.Size = new System.Drawing.Size(150, 20);
            this.label39.Name = "label39";
            this.label39.AutoSize = true;
            this.label39.Text = "label39";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 20);
            this.label4.Visible = false;
            this.label4.Size = new System.Drawing.Size(150, 20);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.Text = "label4";
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(8, 20);
            this.label40.Size = new System.Drawing.Size(150, 20);
            this.label40.Name = "label40";
            this.label40.AutoSize = true;
            this.label40.Text = "label40";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(8, 45);
            this.label41.Size = new System.Drawing.Size(150, 20);
            this.label41.Name = "label41";
            this.label41.AutoSize = true;
            this.label41.Text = "label41";
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(8, 4);
            this.label42.Size = new System.Drawing.Size(150, 20);
            this.label42.Name = "label42";
            this.label42.AutoSize = true;
            this.label42.Text = "label42";
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(8, 328);
            this.label43.Size = new System.Drawing.Size(150, 20);
            this.label43.Name = "label43";
            this.label43.AutoSize = true;
            this.label43.Text = "label43";
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(8, 353);
            this.label44.Size = new System.Drawing.Size(150, 20);
            this.label44.Name = "label44";
            this.label44.AutoSize = true;
            this.label44.Text = "label44";
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(8, 378);
            this.label45.Size = new System.Drawing.Size(150, 20);
            this.label45.Name = "label45";
            this.label45.AutoSize = true;
            this.label45.Text = "label45";
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(8, 403);
            this.label46.Size = new System.Drawing.Size(150, 20);
            this.label46.Name = "label46";
            this.label46.AutoSize = true;
            this.label46.Text = "label46";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 68);
            this.label5.Size = new System.Drawing.Size(150, 20);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 68);
            this.label6.Size = new System.Drawing.Size(150, 20);
            this.label6.Name = "label6";
            this.label6.AutoSize = true;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 20);
            this.label7.Size = new System.Drawing.Size(150, 20);
            this.label7.Name = "label7";
            this.label7.AutoSize = true;
            this.label7.Text = "label7";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 44);
            this.label8.Visible = false;
            this.label8.Size = new System.Drawing.Size(150, 20);
            this.label8.Name = "label8";
            this.label8.AutoSize = true;
            this.label8.Text = "label8";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(250, 20);
            this.label9.Size = new System.Drawing.Size(150, 20);
            this.label9.Name = "label9";
            this.label9.AutoSize = true;
            this.label9.Text = "label9";
            // 
            // label_CurrElement
            // 
            this.label_CurrElement.Location = new System.Drawing.Point(164, 4);
            this.label_CurrElement.Size = new System.Drawing.Size(150, 20);
            this.label_CurrElement.Name = "label_CurrElement";
            this.label_CurrElement.AutoSize = true;
            this.label_CurrElement.Text = "-";
            // 
            // label_milage
            // 
            this.label_milage.Location = new System.Drawing.Point(8, 323);
            this.label_milage.Size = new System.Drawing.Size(150, 20);
            this.label_milage.Name = "label_milage";
            this.label_milage.AutoSize = true;
            // 
            // label_slipstext
            // 
            this.label_slipstext.Location = new System.Drawing.Point(8, 324);
            this.label_slipstext.Size = new System.Drawing.Size(150, 20);
            this.label_slipstext.Name = "label_slipstext";
            this.label_slipstext.AutoSize = true;
            // 
            // label_version_firmware
            // 
            this.label_version_firmware.Location = new System.Drawing.Point(8, 176);
            this.label_version_firmware.Size = new System.Drawing.Size(150, 20);
            this.label_version_firmware.Name = "label_version_firmware";
            this.label_version_firmware.AutoSize = true;
            this.label_version_firmware.Text = "-";
            // 
            // label_vol
            // 
            this.label_vol.Location = new System.Drawing.Point(164, 4);
            this.label_vol.Size = new System.Drawing.Size(150, 20);
            this.label_vol.Name = "label_vol";
            this.label_vol.AutoSize = true;
            // 
            // label_volume
            // 
            this.label_volume.Location = new System.Drawing.Point(8, 53);
            this.label_volume.Size = new System.Drawing.Size(150, 20);
            this.label_volume.Name = "label_volume";
            this.label_volume.AutoSize = true;
            // 
            // label_z1pr
            // 
            this.label_z1pr.Location = new System.Drawing.Point(8, 4);
            this.label_z1pr.Size = new System.Drawing.Size(150, 20);
            this.label_z1pr.Name = "label_z1pr";
            this.label_z1pr.AutoSize = true;
            this.label_z1pr.Click += new System.EventHandler(this.label_z1pr_Click);
            // 
            // label_z2pr
            // 
            this.label_z2pr.Location = new System.Drawing.Point(8, 28);
            this.label_z2pr.Size = new System.Drawing.Size(150, 20);
            this.label_z2pr.Name = "label_z2pr";
            this.label_z2pr.AutoSize = true;
            this.label_z2pr.Click += new System.EventHandler(this.label_z2pr_Click);
            // 
            // label_z3pr
            // 
            this.label_z3pr.Location = new System.Drawing.Point(8, 28);
            this.label_z3pr.Size = new System.Drawing.Size(150, 20);
            this.label_z3pr.Name = "label_z3pr";
            this.label_z3pr.AutoSize = true;
            this.label_z3pr.Click += new System.EventHandler(this.label_z3pr_Click);
            // 
            // label_z4pr
            // 
            this.label_z4pr.Location = new System.Drawing.Point(8, 28);
            this.label_z4pr.Size = new System.Drawing.Size(150, 20);
            this.label_z4pr.Name = "label_z4pr";
            this.label_z4pr.AutoSize = true;
            this.label_z4pr.Click += new System.EventHandler(this.label_z4pr_Click);
            // 
            // labelBatteryP
            // 
            this.labelBatteryP.Location = new System.Drawing.Point(8, 268);
            this.labelBatteryP.Size = new System.Drawing.Size(150, 20);
            this.labelBatteryP.Name = "labelBatteryP";
            this.labelBatteryP.AutoSize = true;
            this.labelBatteryP.Text = "%";
            // 
            // labelBatteryS
            // 
            this.labelBatteryS.Location = new System.Drawing.Point(8, 224);
            this.labelBatteryS.Size = new System.Drawing.Size(150, 20);
            this.labelBatteryS.Name = "labelBatteryS";
            this.labelBatteryS.AutoSize = true;
            this.labelBatteryS.Text = "%";
            // 
            // labelExit
            // 
            this.labelExit.Location = new System.Drawing.Point(830, 4);
            this.labelExit.Size = new System.Drawing.Size(20, 20);
            this.labelExit.Name = "labelExit";
            this.labelExit.Text = "X";
            this.labelExit.Click += new System.EventHandler(this.labelExit_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(8, 699);
            this.labelInfo.Size = new System.Drawing.Size(150, 20);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.AutoSize = true;
            this.labelInfo.Text = "";
            // 
            // labelTypeDev
            // 
            this.labelTypeDev.Location = new System.Drawing.Point(8, 4);
            this.labelTypeDev.Size = new System.Drawing.Size(150, 20);
            this.labelTypeDev.Name = "labelTypeDev";
            this.labelTypeDev.AutoSize = true;
            this.labelTypeDev.Text = "Тип оружия: неопределено";
            // 
            // listViewManager
            // 
            this.listViewManager.Location = new System.Drawing.Point(8, 4);
            this.listViewManager.Size = new System.Drawing.Size(330, 600);
            this.listViewManager.Name = "listViewManager";
            this.listViewManager.CheckBoxes = true;
            this.listViewManager.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnSerial,
                this.columnPovjazka});
            this.listViewManager.ContextMenuStrip = this.contextMenuListView;
            this.listViewManager.FullRowSelect = true;
            this.listViewManager.HideSelection = false;
            this.listViewManager.MultiSelect = false;
            this.listViewManager.UseCompatibleStateImageBehavior = false;
            this.listViewManager.View = System.Windows.Forms.View.Details;
            this.listViewManager.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewManager_ItemChecked);
            this.listViewManager.SelectedIndexChanged += new System.EventHandler(this.listViewManager_SelectedIndexChanged);
            // 
            // LoadAndWriteFromMultiTemplateToolStripMenuItem
            // 
            this.LoadAndWriteFromMultiTemplateToolStripMenuItem.Name = "LoadAndWriteFromMultiTemplateToolStripMenuItem";
            this.LoadAndWriteFromMultiTemplateToolStripMenuItem.Text = "Загрузить и записать мультишаблон";
            this.LoadAndWriteFromMultiTemplateToolStripMenuItem.Click += new System.EventHandler(this.LoadAndWriteFromMultiTemplateToolStripMenuItem_Click);
            // 
            // menuStrip_Conf
            // 
            this.menuStrip_Conf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.ToolStripMenuItem_operation,
                this.ToolStripMenuItem_Templates,
                this.OtherFunctionsToolStripMenuItem});
            this.menuStrip_Conf.Size = new System.Drawing.Size(100, 20);
            this.menuStrip_Conf.Name = "menuStrip_Conf";
            this.menuStrip_Conf.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip_Conf.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Conf.Size = new System.Drawing.Size(780, 24);
            // 
            // numericUpDown_CountBullets
            // 
            this.numericUpDown_CountBullets.Location = new System.Drawing.Point(406, 20);
            this.numericUpDown_CountBullets.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_CountBullets.Name = "numericUpDown_CountBullets";
            this.numericUpDown_CountBullets.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDown_CountBullets.Click += new System.EventHandler(this.numericUpDown_CountBullets_Click);
            this.numericUpDown_CountBullets.ValueChanged += new System.EventHandler(this.numericUpDown_CountBullets_ValueChanged);
            // 
            // numericUpDown_CountHits
            // 
            this.numericUpDown_CountHits.Location = new System.Drawing.Point(164, 69);
            this.numericUpDown_CountHits.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_CountHits.Name = "numericUpDown_CountHits";
            this.numericUpDown_CountHits.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDown_CountHits.Click += new System.EventHandler(this.numericUpDown_CountHits_Click);
            this.numericUpDown_CountHits.ValueChanged += new System.EventHandler(this.numericUpDown_CountHits_ValueChanged);
            // 
            // numericUpDown_CountHolder
            // 
            this.numericUpDown_CountHolder.Location = new System.Drawing.Point(164, 20);
            this.numericUpDown_CountHolder.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_CountHolder.Name = "numericUpDown_CountHolder";
            this.numericUpDown_CountHolder.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDown_CountHolder.Click += new System.EventHandler(this.numericUpDown_CountHolder_Click);
            this.numericUpDown_CountHolder.ValueChanged += new System.EventHandler(this.numericUpDown_CountHolder_ValueChanged);
            // 
            // numericUpDown_TimeInvulnerability
            // 
            this.numericUpDown_TimeInvulnerability.Location = new System.Drawing.Point(164, 44);
            this.numericUpDown_TimeInvulnerability.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_TimeInvulnerability.Name = "numericUpDown_TimeInvulnerability";
            this.numericUpDown_TimeInvulnerability.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numericUpDown_TimeInvulnerability.DecimalPlaces = 1;
            this.numericUpDown_TimeInvulnerability.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDown_TimeInvulnerability.Click += new System.EventHandler(this.numericUpDown_TimeInvulnerability_Click);
            this.numericUpDown_TimeInvulnerability.ValueChanged += new System.EventHandler(this.numericUpDown_TimeInvulnerability_ValueChanged);
            // 
            // numericUpDown_TimeKill
            // 
            this.numericUpDown_TimeKill.Location = new System.Drawing.Point(164, 20);
            this.numericUpDown_TimeKill.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_TimeKill.Name = "numericUpDown_TimeKill";
            this.numericUpDown_TimeKill.Maximum = new decimal(new int[] { 630, 0, 0, 0 });
            this.numericUpDown_TimeKill.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDown_TimeKill.Click += new System.EventHandler(this.numericUpDown_TimeKill_Click);
            this.numericUpDown_TimeKill.ValueChanged += new System.EventHandler(this.numericUpDown_TimeKill_ValueChanged);
            // 
            // numericUpDown_TimeReload
            // 
            this.numericUpDown_TimeReload.Location = new System.Drawing.Point(406, 44);
            this.numericUpDown_TimeReload.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_TimeReload.Name = "numericUpDown_TimeReload";
            this.numericUpDown_TimeReload.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown_TimeReload.Click += new System.EventHandler(this.numericUpDown_TimeReload_Click);
            this.numericUpDown_TimeReload.ValueChanged += new System.EventHandler(this.numericUpDown_TimeReload_ValueChanged);
            // 
            // numericUpDown_TimeShock
            // 
            this.numericUpDown_TimeShock.Location = new System.Drawing.Point(164, 68);
            this.numericUpDown_TimeShock.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown_TimeShock.Name = "numericUpDown_TimeShock";
            this.numericUpDown_TimeShock.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            this.numericUpDown_TimeShock.DecimalPlaces = 1;
            this.numericUpDown_TimeShock.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDown_TimeShock.Click += new System.EventHandler(this.numericUpDown_TimeShock_Click);
            this.numericUpDown_TimeShock.ValueChanged += new System.EventHandler(this.numericUpDown_TimeShock_ValueChanged);
            // 
            // OtherFunctionsToolStripMenuItem
            // 
            this.OtherFunctionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.ResetGroupToolStripMenuItem});
            this.OtherFunctionsToolStripMenuItem.Name = "OtherFunctionsToolStripMenuItem";
            this.OtherFunctionsToolStripMenuItem.Text = "Другое";
            // 
            // panel_P2
            // 
            this.panel_P2.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label42,
                this.label38,
                this.panel_priority,
                this.groupBox1,
                this.label43,
                this.comboBox_DamageCoefficient1,
                this.label44,
                this.comboBox_DamageCoefficient2,
                this.label45,
                this.comboBox_DamageCoefficient3,
                this.label46,
                this.comboBox_DamageCoefficient4,
                this.label39,
                this.checkBox_RGBregim});
            this.panel_P2.Location = new System.Drawing.Point(8, 4);
            this.panel_P2.Size = new System.Drawing.Size(550, 433);
            this.panel_P2.Name = "panel_P2";
            // 
            // panel_prioritet1
            // 
            this.panel_prioritet1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label_z1pr,
                this.label_sz1bottom});
            this.panel_prioritet1.Location = new System.Drawing.Point(8, 4);
            this.panel_prioritet1.Size = new System.Drawing.Size(240, 56);
            this.panel_prioritet1.Name = "panel_prioritet1";
            this.panel_prioritet1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_prioritet1_MouseClick);
            // 
            // panel_priority
            // 
            this.panel_priority.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.panel_prioritet1,
                this.panel2,
                this.panel3,
                this.panel4});
            this.panel_priority.Location = new System.Drawing.Point(8, 28);
            this.panel_priority.Size = new System.Drawing.Size(250, 296);
            this.panel_priority.Name = "panel_priority";
            // 
            // panel_volume
            // 
            this.panel_volume.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label30,
                this.label_vol,
                this.trackBar_volume,
                this.label_volume});
            this.panel_volume.Location = new System.Drawing.Point(8, 239);
            this.panel_volume.Size = new System.Drawing.Size(540, 81);
            this.panel_volume.Name = "panel_volume";
            // 
            // panelPIn
            // 
            this.panelPIn.Location = new System.Drawing.Point(8, 4);
            this.panelPIn.Size = new System.Drawing.Size(0, 16);
            this.panelPIn.Name = "panelPIn";
            this.panelPIn.BackColor = System.Drawing.Color.SteelBlue;
            // 
            // panelPOut
            // 
            this.panelPOut.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.panelPIn});
            this.panelPOut.Location = new System.Drawing.Point(8, 663);
            this.panelPOut.Size = new System.Drawing.Size(840, 18);
            this.panelPOut.Name = "panelPOut";
            this.panelPOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // pictureBoxGun
            // 
            this.pictureBoxGun.Location = new System.Drawing.Point(8, 28);
            this.pictureBoxGun.Size = new System.Drawing.Size(200, 120);
            this.pictureBoxGun.Name = "pictureBoxGun";
            this.pictureBoxGun.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // progressBarBatteryP
            // 
            this.progressBarBatteryP.Location = new System.Drawing.Point(8, 292);
            this.progressBarBatteryP.Size = new System.Drawing.Size(120, 16);
            this.progressBarBatteryP.Name = "progressBarBatteryP";
            // 
            // progressBarBatteryS
            // 
            this.progressBarBatteryS.Location = new System.Drawing.Point(8, 248);
            this.progressBarBatteryS.Size = new System.Drawing.Size(120, 16);
            this.progressBarBatteryS.Name = "progressBarBatteryS";
            // 
            // radioButton_regimvibro1
            // 
            this.radioButton_regimvibro1.Location = new System.Drawing.Point(8, 20);
            this.radioButton_regimvibro1.Size = new System.Drawing.Size(120, 22);
            this.radioButton_regimvibro1.Name = "radioButton_regimvibro1";
            this.radioButton_regimvibro1.AutoSize = true;
            this.radioButton_regimvibro1.Text = "Режим 1";
            this.radioButton_regimvibro1.Click += new System.EventHandler(this.radioButton_regimvibro1_Click);
            // 
            // radioButton_regimvibro2
            // 
            this.radioButton_regimvibro2.Location = new System.Drawing.Point(8, 46);
            this.radioButton_regimvibro2.Size = new System.Drawing.Size(120, 22);
            this.radioButton_regimvibro2.Name = "radioButton_regimvibro2";
            this.radioButton_regimvibro2.AutoSize = true;
            this.radioButton_regimvibro2.Text = "Режим 2";
            this.radioButton_regimvibro2.Click += new System.EventHandler(this.radioButton_regimvibro2_Click);
            // 
            // raven_ind_label
            // 
            this.raven_ind_label.Location = new System.Drawing.Point(8, 82);
            this.raven_ind_label.Size = new System.Drawing.Size(150, 20);
            this.raven_ind_label.Name = "raven_ind_label";
            this.raven_ind_label.AutoSize = true;
            // 
            // ResetGroupToolStripMenuItem
            // 
            this.ResetGroupToolStripMenuItem.Name = "ResetGroupToolStripMenuItem";
            this.ResetGroupToolStripMenuItem.Text = "Сбросить группы";
            this.ResetGroupToolStripMenuItem.Click += new System.EventHandler(this.ResetGroupToolStripMenuItem_Click);
            // 
            // Respawn2ToolStripMenuItem
            // 
            this.Respawn2ToolStripMenuItem.Name = "Respawn2ToolStripMenuItem";
            this.Respawn2ToolStripMenuItem.Text = "Респаун без повязки";
            this.Respawn2ToolStripMenuItem.Click += new System.EventHandler(this.Respawn2ToolStripMenuItem_Click);
            // 
            // SaveMultiTemplateToolStripMenuItem
            // 
            this.SaveMultiTemplateToolStripMenuItem.Name = "SaveMultiTemplateToolStripMenuItem";
            this.SaveMultiTemplateToolStripMenuItem.Text = "Сохранить мультишаблон";
            this.SaveMultiTemplateToolStripMenuItem.Click += new System.EventHandler(this.SaveMultiTemplateToolStripMenuItem_Click);
            // 
            // SearchRadiobaseToolStripMenuItem
            // 
            this.SearchRadiobaseToolStripMenuItem.Name = "SearchRadiobaseToolStripMenuItem";
            this.SearchRadiobaseToolStripMenuItem.Text = "Поиск радиобазы";
            this.SearchRadiobaseToolStripMenuItem.Click += new System.EventHandler(this.SearchRadiobaseToolStripMenuItem_Click);
            // 
            // tabControl_set
            // 
            this.tabControl_set.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.tabPage1,
                this.tabPage2,
                this.tabPage3,
                this.tabPage4});
            this.tabControl_set.Location = new System.Drawing.Point(284, 88);
            this.tabControl_set.Size = new System.Drawing.Size(570, 540);
            this.tabControl_set.Name = "tabControl_set";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.groupBox_SystemSettings,
                this.groupBox_IndividualSettings,
                this.groupBoxEdit3,
                this.groupBox_InternalParam,
                this.groupBox_TimeSettings,
                this.groupBox_GroupSettings});
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Text = "Основные";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.groupBox_feedback,
                this.groupBox_typebattary,
                this.panel_volume,
                this.label_slipstext,
                this.comboBox_slips,
                this.label31,
                this.comboBox_PowerSignalP,
                this.comboBox_TimerControlP,
                this.label37,
                this.checkBox_theSoundOfAFlyingBullet,
                this.checkBox_VibrationFlyingBullets,
                this.checkBox_DelayShooting,
                this.checkBox_recoil,
                this.checkBox_FullCycleOfRecharging});
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Дополнительно";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.panel_P2});
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Повязка";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.checkBox_Zombie,
                this.checkBox_zombiedeath,
                this.checkBox_TimeShockHitInTheGun,
                this.checkBox_offvibro_p,
                this.checkBox_HandSensor,
                this.raven_ind_label,
                this.comboBox_ravenindication,
                this.groupBox_regeneration});
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "Режимы";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // textBox_TimeAuto
            // 
            this.textBox_TimeAuto.Location = new System.Drawing.Point(164, 44);
            this.textBox_TimeAuto.Size = new System.Drawing.Size(80, 20);
            this.textBox_TimeAuto.Name = "textBox_TimeAuto";
            this.textBox_TimeAuto.TextChanged += new System.EventHandler(this.textBox_TimeAuto_TextChanged);
            this.textBox_TimeAuto.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_TimeAuto_Validating);
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(164, 20);
            this.textBoxID.Size = new System.Drawing.Size(80, 20);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.TextChanged += new System.EventHandler(this.textBoxID_TextChanged);
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(164, 44);
            this.textBoxVersion.Size = new System.Drawing.Size(80, 20);
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.TextChanged += new System.EventHandler(this.textBoxSerial_TextChanged);
            // 
            // toolStripComboBox_FrequencyBand
            // 
            this.toolStripComboBox_FrequencyBand.Name = "toolStripComboBox_FrequencyBand";
            this.toolStripComboBox_FrequencyBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_FrequencyBand.Items.AddRange(new object[] {
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7"});
            this.toolStripComboBox_FrequencyBand.Click += new System.EventHandler(this.toolStripComboBox_FrequencyBand_Click);
            this.toolStripComboBox_FrequencyBand.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_FrequencyBand_SelectedIndexChanged);
            // 
            // toolStripComboBox_FrequencyBandBase
            // 
            this.toolStripComboBox_FrequencyBandBase.Name = "toolStripComboBox_FrequencyBandBase";
            this.toolStripComboBox_FrequencyBandBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_FrequencyBandBase.Items.AddRange(new object[] {
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7"});
            this.toolStripComboBox_FrequencyBandBase.Click += new System.EventHandler(this.toolStripComboBox_FrequencyBandBase_Click);
            this.toolStripComboBox_FrequencyBandBase.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_FrequencyBandBase_SelectedIndexChanged);
            // 
            // toolStripComboBox_IDradiobase
            // 
            this.toolStripComboBox_IDradiobase.Name = "toolStripComboBox_IDradiobase";
            this.toolStripComboBox_IDradiobase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_IDradiobase.Click += new System.EventHandler(this.toolStripComboBox_IDradiobase_Click);
            this.toolStripComboBox_IDradiobase.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_IDradiobase_SelectedIndexChanged);
            // 
            // toolStripComboBoxAddBand
            // 
            this.toolStripComboBoxAddBand.Name = "toolStripComboBoxAddBand";
            this.toolStripComboBoxAddBand.Size = new System.Drawing.Size(150, 23);
            this.toolStripComboBoxAddBand.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxAddBand_SelectedIndexChanged);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Индикация";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // ToolStripMenuItem_Deselect
            // 
            this.ToolStripMenuItem_Deselect.Name = "ToolStripMenuItem_Deselect";
            this.ToolStripMenuItem_Deselect.Text = "Снять отметки";
            this.ToolStripMenuItem_Deselect.Visible = false;
            this.ToolStripMenuItem_Deselect.Click += new System.EventHandler(this.ToolStripMenuItem_Deselect_Click);
            // 
            // ToolStripMenuItem_KillAll
            // 
            this.ToolStripMenuItem_KillAll.Name = "ToolStripMenuItem_KillAll";
            this.ToolStripMenuItem_KillAll.Text = "Убить всех";
            this.ToolStripMenuItem_KillAll.Click += new System.EventHandler(this.ToolStripMenuItem_KillAll_Click);
            // 
            // toolStripMenuItem_KillDevice
            // 
            this.toolStripMenuItem_KillDevice.Name = "toolStripMenuItem_KillDevice";
            this.toolStripMenuItem_KillDevice.Text = "Убить";
            this.toolStripMenuItem_KillDevice.Click += new System.EventHandler(this.toolStripMenuItem_KillDevice_Click);
            // 
            // ToolStripMenuItem_LoadTemplate
            // 
            this.ToolStripMenuItem_LoadTemplate.Name = "ToolStripMenuItem_LoadTemplate";
            this.ToolStripMenuItem_LoadTemplate.Text = "Загрузить шаблон";
            this.ToolStripMenuItem_LoadTemplate.Click += new System.EventHandler(this.ToolStripMenuItem_LoadTemplate_Click);
            // 
            // ToolStripMenuItem_operation
            // 
            this.ToolStripMenuItem_operation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.DiapRToolStripMenuItem,
                this.IDradiobaseToolStripMenuItem,
                this.ToolStripMenuItem_Respawn,
                this.Respawn2ToolStripMenuItem,
                this.ToolStripMenuItem_KillAll,
                this.SearchRadiobaseToolStripMenuItem,
                this.ToolStripMenuItem_restore_the_default});
            this.ToolStripMenuItem_operation.Name = "ToolStripMenuItem_operation";
            this.ToolStripMenuItem_operation.Text = "Операции";
            // 
            // ToolStripMenuItem_Respawn
            // 
            this.ToolStripMenuItem_Respawn.Name = "ToolStripMenuItem_Respawn";
            this.ToolStripMenuItem_Respawn.Text = "Респаун";
            this.ToolStripMenuItem_Respawn.Click += new System.EventHandler(this.ToolStripMenuItem_Respawn_Click);
            // 
            // ToolStripMenuItem_restore_the_default
            // 
            this.ToolStripMenuItem_restore_the_default.Name = "ToolStripMenuItem_restore_the_default";
            this.ToolStripMenuItem_restore_the_default.Text = "Значения по умолчанию";
            this.ToolStripMenuItem_restore_the_default.Click += new System.EventHandler(this.ToolStripMenuItem_restore_the_default_Click);
            // 
            // ToolStripMenuItem_RevivalGamer
            // 
            this.ToolStripMenuItem_RevivalGamer.Name = "ToolStripMenuItem_RevivalGamer";
            this.ToolStripMenuItem_RevivalGamer.Text = "Оживить";
            this.ToolStripMenuItem_RevivalGamer.Click += new System.EventHandler(this.ToolStripMenuItem_RevivalGamer_Click);
            // 
            // ToolStripMenuItem_SaveAsTemplate
            // 
            this.ToolStripMenuItem_SaveAsTemplate.Name = "ToolStripMenuItem_SaveAsTemplate";
            this.ToolStripMenuItem_SaveAsTemplate.Text = "Сохранить шаблон";
            this.ToolStripMenuItem_SaveAsTemplate.Click += new System.EventHandler(this.ToolStripMenuItem_SaveAsTemplate_Click);
            // 
            // ToolStripMenuItem_SelectAll
            // 
            this.ToolStripMenuItem_SelectAll.Name = "ToolStripMenuItem_SelectAll";
            this.ToolStripMenuItem_SelectAll.Text = "Отметить все";
            this.ToolStripMenuItem_SelectAll.Click += new System.EventHandler(this.ToolStripMenuItem_SelectAll_Click);
            // 
            // ToolStripMenuItem_Templates
            // 
            this.ToolStripMenuItem_Templates.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.ToolStripMenuItem_LoadTemplate,
                this.ToolStripMenuItem_SaveAsTemplate,
                this.SaveMultiTemplateToolStripMenuItem,
                this.LoadAndWriteFromMultiTemplateToolStripMenuItem});
            this.ToolStripMenuItem_Templates.Name = "ToolStripMenuItem_Templates";
            this.ToolStripMenuItem_Templates.Text = "Шаблоны";
            // 
            // toolStripMenuItemDelBand
            // 
            this.toolStripMenuItemDelBand.Name = "toolStripMenuItemDelBand";
            this.toolStripMenuItemDelBand.Text = "Удалить имя";
            this.toolStripMenuItemDelBand.Click += new System.EventHandler(this.toolStripMenuItemDelBand_Click);
            // 
            // toolStripMenuItemRefresh
            // 
            this.toolStripMenuItemRefresh.Name = "toolStripMenuItemRefresh";
            this.toolStripMenuItemRefresh.Text = "Обновить";
            this.toolStripMenuItemRefresh.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
            // 
            // toolStripMenuItemRename
            // 
            this.toolStripMenuItemRename.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripComboBoxAddBand,
                this.toolStripTextBoxAddBand,
                this.toolStripMenuItemDelBand});
            this.toolStripMenuItemRename.Name = "toolStripMenuItemRename";
            this.toolStripMenuItemRename.Text = "Имя";
            // 
            // toolStripTextBox_idP
            // 
            this.toolStripTextBox_idP.Name = "toolStripTextBox_idP";
            this.toolStripTextBox_idP.Size = new System.Drawing.Size(150, 23);
            this.toolStripTextBox_idP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_idP_KeyDown);
            this.toolStripTextBox_idP.TextChanged += new System.EventHandler(this.toolStripTextBox_idP_TextChanged);
            // 
            // toolStripTextBoxAddBand
            // 
            this.toolStripTextBoxAddBand.Name = "toolStripTextBoxAddBand";
            this.toolStripTextBoxAddBand.Size = new System.Drawing.Size(150, 23);
            this.toolStripTextBoxAddBand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxAddBand_KeyDown);
            // 
            // trackBar_volume
            // 
            this.trackBar_volume.Location = new System.Drawing.Point(320, 4);
            this.trackBar_volume.Size = new System.Drawing.Size(120, 45);
            this.trackBar_volume.Name = "trackBar_volume";
            this.trackBar_volume.Maximum = 3;
            this.trackBar_volume.Scroll += new System.EventHandler(this.trackBar_volume_Scroll);
            // 
            // label_minimize
            // 
            this.label_minimize.Location = new System.Drawing.Point(805, 4);
            this.label_minimize.Size = new System.Drawing.Size(20, 20);
            this.label_minimize.Name = "label_minimize";
            this.label_minimize.Text = "_";
            this.label_minimize.Click += new System.EventHandler(this.label_minimize_Click);
            // 
            // label_updBattary
            // 
            this.label_updBattary.Location = new System.Drawing.Point(8, 200);
            this.label_updBattary.Size = new System.Drawing.Size(150, 20);
            this.label_updBattary.Name = "label_updBattary";
            this.label_updBattary.AutoSize = true;
            this.label_updBattary.Text = "Обновить заряд";
            this.label_updBattary.Click += new System.EventHandler(this.label_updBattary_Click);
            // 
            // label_list
            // 
            this.label_list.Location = new System.Drawing.Point(248, 44);
            this.label_list.Size = new System.Drawing.Size(150, 20);
            this.label_list.Name = "label_list";
            this.label_list.AutoSize = true;
            this.label_list.Text = "...";
            this.label_list.Click += new System.EventHandler(this.label_list_Click);
            // 
            // label_sz1bottom
            // 
            this.label_sz1bottom.Location = new System.Drawing.Point(8, 28);
            this.label_sz1bottom.Size = new System.Drawing.Size(150, 20);
            this.label_sz1bottom.Name = "label_sz1bottom";
            this.label_sz1bottom.AutoSize = true;
            this.label_sz1bottom.Text = "v";
            this.label_sz1bottom.Click += new System.EventHandler(this.label_sz1bottom_Click);
            // 
            // label_sz2top
            // 
            this.label_sz2top.Location = new System.Drawing.Point(8, 4);
            this.label_sz2top.Size = new System.Drawing.Size(150, 20);
            this.label_sz2top.Name = "label_sz2top";
            this.label_sz2top.AutoSize = true;
            this.label_sz2top.Text = "^";
            this.label_sz2top.Click += new System.EventHandler(this.label_sz2top_Click);
            // 
            // label_sz2bottom
            // 
            this.label_sz2bottom.Location = new System.Drawing.Point(8, 52);
            this.label_sz2bottom.Size = new System.Drawing.Size(150, 20);
            this.label_sz2bottom.Name = "label_sz2bottom";
            this.label_sz2bottom.AutoSize = true;
            this.label_sz2bottom.Text = "v";
            this.label_sz2bottom.Click += new System.EventHandler(this.label_sz2bottom_Click);
            // 
            // label_sz3top
            // 
            this.label_sz3top.Location = new System.Drawing.Point(8, 4);
            this.label_sz3top.Size = new System.Drawing.Size(150, 20);
            this.label_sz3top.Name = "label_sz3top";
            this.label_sz3top.AutoSize = true;
            this.label_sz3top.Text = "^";
            this.label_sz3top.Click += new System.EventHandler(this.label_sz3top_Click);
            // 
            // label_sz3bottom
            // 
            this.label_sz3bottom.Location = new System.Drawing.Point(8, 52);
            this.label_sz3bottom.Size = new System.Drawing.Size(150, 20);
            this.label_sz3bottom.Name = "label_sz3bottom";
            this.label_sz3bottom.AutoSize = true;
            this.label_sz3bottom.Text = "v";
            this.label_sz3bottom.Click += new System.EventHandler(this.label_sz3bottom_Click);
            // 
            // label_sz4top
            // 
            this.label_sz4top.Location = new System.Drawing.Point(8, 4);
            this.label_sz4top.Size = new System.Drawing.Size(150, 20);
            this.label_sz4top.Name = "label_sz4top";
            this.label_sz4top.AutoSize = true;
            this.label_sz4top.Text = "^";
            this.label_sz4top.Click += new System.EventHandler(this.label_sz4top_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label_sz2top,
                this.label_z2pr,
                this.label_sz2bottom});
            this.panel2.Location = new System.Drawing.Point(8, 64);
            this.panel2.Size = new System.Drawing.Size(240, 80);
            this.panel2.Name = "panel2";
            this.panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseClick);
            // 
            // panel3
            // 
            this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label_sz3top,
                this.label_z3pr,
                this.label_sz3bottom});
            this.panel3.Location = new System.Drawing.Point(8, 148);
            this.panel3.Size = new System.Drawing.Size(240, 80);
            this.panel3.Name = "panel3";
            this.panel3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseClick);
            // 
            // panel4
            // 
            this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label_sz4top,
                this.label_z4pr});
            this.panel4.Location = new System.Drawing.Point(8, 232);
            this.panel4.Size = new System.Drawing.Size(240, 56);
            this.panel4.Name = "panel4";
            this.panel4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseClick);
            // 
            // UnGroupToolStripMenuItem
            // 
            this.UnGroupToolStripMenuItem.Name = "UnGroupToolStripMenuItem";
            this.UnGroupToolStripMenuItem.Text = "Убрать из группы";
            this.UnGroupToolStripMenuItem.Click += new System.EventHandler(this.UnGroupToolStripMenuItem_Click);
            // 
            // toolStripComboBox_ChangeGroup
            // 
            this.toolStripComboBox_ChangeGroup.Name = "toolStripComboBox_ChangeGroup";
            this.toolStripComboBox_ChangeGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_ChangeGroup.Click += new System.EventHandler(this.toolStripComboBox_ChangeGroup_Click);
            // 
            // panelConf
            // 
            this.panelConf.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.menuStrip_Conf,
                this.label_minimize,
                this.labelExit,
                this.panel1,
                this.panelInfo,
                this.tabControl_set,
                this.buttonFindTranslator,
                this.buttonRefresh,
                this.buttonSendToTranlator,
                this.panelPOut,
                this.labelInfo});
            this.panelConf.Location = new System.Drawing.Point(8, 651);
            this.panelConf.Size = new System.Drawing.Size(860, 727);
            this.panelConf.Name = "panelConf";
            this.panelConf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // panel_viewManager
            // 
            this.panel_viewManager.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.listViewManager,
                this.button_RefreshDevices});
            this.panel_viewManager.Location = new System.Drawing.Point(8, 4);
            this.panel_viewManager.Size = new System.Drawing.Size(340, 643);
            this.panel_viewManager.Name = "panel_viewManager";
            this.panel_viewManager.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.labelTypeDev,
                this.pictureBoxGun,
                this.label26,
                this.label_version_firmware,
                this.label_updBattary,
                this.labelBatteryS,
                this.progressBarBatteryS,
                this.labelBatteryP,
                this.progressBarBatteryP,
                this.button_Milage,
                this.label_milage});
            this.panelInfo.Location = new System.Drawing.Point(8, 88);
            this.panelInfo.Size = new System.Drawing.Size(270, 351);
            this.panelInfo.Name = "panelInfo";
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label27,
                this.label_CurrElement});
            this.panel1.Location = new System.Drawing.Point(8, 52);
            this.panel1.Size = new System.Drawing.Size(840, 32);
            this.panel1.Name = "panel1";
            // 
            // timerOpros
            // 
            this.timerOpros.Interval = 60000;
            this.timerOpros.Tick += new System.EventHandler(this.timerOpros_Tick);
            // 
            // FormDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1215, 760);
            this.Controls.Add(this.panel_viewManager);
            this.Controls.Add(this.panelConf);
            this.MainMenuStrip = this.menuStrip_Conf;
            this.Name = "FormDevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Конфигурация оружия";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDevice_FormClosing);
            this.Load += new System.EventHandler(this.FormDevice_Load);
            this.Resize += new System.EventHandler(this.FormDevice_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.panel_viewManager.ResumeLayout(false);
            this.panel_viewManager.PerformLayout();
            this.panelConf.ResumeLayout(false);
            this.panelConf.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_volume)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl_set.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGun)).EndInit();
            this.panelPOut.ResumeLayout(false);
            this.panelPOut.PerformLayout();
            this.panelPIn.ResumeLayout(false);
            this.panelPIn.PerformLayout();
            this.panel_volume.ResumeLayout(false);
            this.panel_volume.PerformLayout();
            this.panel_priority.ResumeLayout(false);
            this.panel_priority.PerformLayout();
            this.panel_prioritet1.ResumeLayout(false);
            this.panel_prioritet1.PerformLayout();
            this.panel_P2.ResumeLayout(false);
            this.panel_P2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeShock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeReload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeKill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimeInvulnerability)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountHits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountBullets)).EndInit();
            this.menuStrip_Conf.ResumeLayout(false);
            this.menuStrip_Conf.PerformLayout();
            this.groupBoxEdit3.ResumeLayout(false);
            this.groupBoxEdit3.PerformLayout();
            this.groupBox_typebattary.ResumeLayout(false);
            this.groupBox_typebattary.PerformLayout();
            this.groupBox_TimeSettings.ResumeLayout(false);
            this.groupBox_TimeSettings.PerformLayout();
            this.groupBox_SystemSettings.ResumeLayout(false);
            this.groupBox_SystemSettings.PerformLayout();
            this.groupBox_regeneration.ResumeLayout(false);
            this.groupBox_regeneration.PerformLayout();
            this.groupBox_InternalParam.ResumeLayout(false);
            this.groupBox_InternalParam.PerformLayout();
            this.groupBox_IndividualSettings.ResumeLayout(false);
            this.groupBox_IndividualSettings.PerformLayout();
            this.groupBox_GroupSettings.ResumeLayout(false);
            this.groupBox_GroupSettings.PerformLayout();
            this.groupBox_feedback.ResumeLayout(false);
            this.groupBox_feedback.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.contextMenuListView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
