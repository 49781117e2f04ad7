namespace RalvoTra
{
    partial class GameForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataSetGame = new System.Data.DataSet();
            this.TablePayers = new System.Data.DataTable();
            this.dataPlayer = new System.Data.DataColumn();
            this.dataFrags = new System.Data.DataColumn();
            this.panelGame = new System.Windows.Forms.Panel();
            this.pictureBoxShort = new System.Windows.Forms.PictureBox();
            this.buttonFindTranslator = new System.Windows.Forms.Button();
            this.labelTranslInfo = new System.Windows.Forms.Label();
            this.buttonGetStats = new System.Windows.Forms.Button();
            this.pictureBoxSound = new System.Windows.Forms.PictureBox();
            this.buttonClearStats = new System.Windows.Forms.Button();
            this.dataGridView_Game = new System.Windows.Forms.DataGridView();
            this.buttonExitMenu = new System.Windows.Forms.Button();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBoxLabel = new System.Windows.Forms.PictureBox();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.IndicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelPicture = new System.Windows.Forms.Panel();
            this.panelShort = new System.Windows.Forms.Panel();
            this.labelTimer = new System.Windows.Forms.Label();
            this.panelTimer = new System.Windows.Forms.Panel();
            this.buttonResetTimer = new System.Windows.Forms.Button();
            this.ClockTimer = new System.Windows.Forms.Timer(this.components);
            this.dataColumn5 = new System.Data.DataColumn();
            this.timerStats = new System.Windows.Forms.Timer(this.components);
            this.buttonGetConfig = new System.Windows.Forms.Button();
            this.textBox_test = new System.Windows.Forms.TextBox();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.SettingDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowBattary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_DamageShow = new System.Windows.Forms.ToolStripComboBox();
            this.button_ConfStart = new System.Windows.Forms.Button();
            this.buttonRespawn = new System.Windows.Forms.Button();
            this.buttonNewRound = new System.Windows.Forms.Button();
            this.splitContainer_tables = new System.Windows.Forms.SplitContainer();
            this.dataGridView_Events = new System.Windows.Forms.DataGridView();
            this.dataSetEvents = new System.Data.DataSet();
            this.Events = new System.Data.DataTable();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.TableEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_EventShow = new System.Windows.Forms.ToolStripComboBox();
            this.EventsShowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RevivalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripComboBox_life = new System.Windows.Forms.ToolStripComboBox();
            this.button_SaveLog = new System.Windows.Forms.Button();
            this.SetName_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox_CommandLabel = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripComboBox_GameCommands = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripTextBox_GamerLabel = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripComboBox_Gamers = new System.Windows.Forms.ToolStripComboBox();
            this.ShowBlinking_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddLifeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddPlayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label_PlayerCountNum = new System.Windows.Forms.Label();
            this.label_playercount = new System.Windows.Forms.Label();
            this.panel_PlayerCount = new System.Windows.Forms.Panel();
            this.label_PlayerDopInfo = new System.Windows.Forms.Label();
            this.ReSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button_LightUpList = new System.Windows.Forms.Button();
            this.label_nametype = new System.Windows.Forms.Label();
            this.panel_gamekind = new System.Windows.Forms.Panel();
            this.comboBox_gamekind = new System.Windows.Forms.ComboBox();
            this.button_FinishGame = new System.Windows.Forms.Button();
            this.ShowCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TransferToTheTeamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_TransferToTheTeam = new System.Windows.Forms.ToolStripComboBox();
            this.panel_setting = new System.Windows.Forms.Panel();
            this.menuStrip_setting = new System.Windows.Forms.MenuStrip();
            this.NSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_DamageShowN = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox_lifeN = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItem_TableEventN = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_EventShowN = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItem_EventsShowN = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeathN = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_HitN = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RevivalN = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AddLife = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ShowCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ConfForGamer = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_Action = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.FindBaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox_vrlabel = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripTextBox_vr = new System.Windows.Forms.ToolStripTextBox();
            this.ToolStripMenuItem_KillGamer = new System.Windows.Forms.ToolStripMenuItem();
            this.dataColumn11 = new System.Data.DataColumn();
            this.ToolStripMenuItem_ShowInGameTable = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Revivals = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ShowBattaryN = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Accuracy = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_menuaction = new System.Windows.Forms.Panel();
            this.menuStrip_action = new System.Windows.Forms.MenuStrip();
            this.menuStrip_config = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_action = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Revival = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AllKill = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ClearStats = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_RevivalGamer = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_TypeOneMultiBase = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_OneRadiobase = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_MultiRadiobase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AutoHideLabelTEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox_AutoHideTEcount = new System.Windows.Forms.ToolStripTextBox();
            this.timerStopStat = new System.Windows.Forms.Timer(this.components);
            this.panel_win = new System.Windows.Forms.Panel();
            this.button_xmlexport = new System.Windows.Forms.Button();
            this.panel_settingGenImg = new System.Windows.Forms.Panel();
            this.label_imgSet2 = new System.Windows.Forms.Label();
            this.pictureBox_logoclub = new System.Windows.Forms.PictureBox();
            this.button_saveImgSetting = new System.Windows.Forms.Button();
            this.label_imgSet1 = new System.Windows.Forms.Label();
            this.textBox_imgfoot3 = new System.Windows.Forms.TextBox();
            this.textBox_imgfoot2 = new System.Windows.Forms.TextBox();
            this.textBox_imgfoot1 = new System.Windows.Forms.TextBox();
            this.button_vkpost = new System.Windows.Forms.Button();
            this.panel_vkpost = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButton_postimg0 = new System.Windows.Forms.RadioButton();
            this.radioButton_screenshot = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton_ingroup = new System.Windows.Forms.RadioButton();
            this.radioButton_inLpage = new System.Windows.Forms.RadioButton();
            this.button_settingGenImg = new System.Windows.Forms.Button();
            this.button_logout = new System.Windows.Forms.Button();
            this.label_caption = new System.Windows.Forms.Label();
            this.textBox_captionpost = new System.Windows.Forms.TextBox();
            this.button_postvkconfirm = new System.Windows.Forms.Button();
            this.label_whatgrouppost = new System.Windows.Forms.Label();
            this.comboBox_grouppost = new System.Windows.Forms.ComboBox();
            this.button_win_exit = new System.Windows.Forms.Button();
            this.button_win_saveresult = new System.Windows.Forms.Button();
            this.label_closeWinPanel = new System.Windows.Forms.Label();
            this.label_win = new System.Windows.Forms.Label();
            this.rechargeEvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RadiobaseDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_radiobaseD = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox_radiobaseD2 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox_radiobaseD3 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox_radiobaseD4 = new System.Windows.Forms.ToolStripComboBox();
            this.contextMenuStrip_logevents = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ClearLogEvents_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConfDopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label_serverinfo = new System.Windows.Forms.Label();
            this.label_minimaze = new System.Windows.Forms.Label();
            this.GameManipulToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadGameFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveGameInFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FragsSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncManualChangeFragsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncMinusFragKillBrotherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeFragsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FragsPlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FragsMinusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeletePlayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer_mousespy = new System.Windows.Forms.Timer(this.components);
            this.dataColumn12 = new System.Data.DataColumn();
            this.dataColumn13 = new System.Data.DataColumn();
            this.PersonalCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CalcSumStatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearPrResToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_newevent = new System.Windows.Forms.Panel();
            this.label_newevent = new System.Windows.Forms.Label();
            this.timer_TimerNewEvents = new System.Windows.Forms.Timer(this.components);
            this.IndicationEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ShowBlinkingN = new System.Windows.Forms.ToolStripMenuItem();
            this.PopUpMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer_wificommands = new System.Windows.Forms.Timer(this.components);
            this.ToolStripMenuItem_ConfForGamerCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.UpdListAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdListAddPlayersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GetConfiguratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.control_point = new System.Data.DataColumn();
            this.ToolStripMenuItem_ControlPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.DopActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StatMigrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox_playersPstat = new System.Windows.Forms.ToolStripComboBox();
            this.panel_playerchange = new System.Windows.Forms.Panel();
            this.textBox_fastchangename = new System.Windows.Forms.TextBox();
            this.label_close_fastchangenamepanel = new System.Windows.Forms.Label();
            this.label_tempgamechange = new System.Windows.Forms.Label();
            this.label_tempgame = new System.Windows.Forms.Label();
            this.panel_uprFG = new System.Windows.Forms.Panel();
            this.label_leftFGimage = new System.Windows.Forms.Label();
            this.label_saveFGimage = new System.Windows.Forms.Label();
            this.label_opendirectoryFGimages = new System.Windows.Forms.Label();
            this.label_savestattext = new System.Windows.Forms.Label();
            this.label_sharevk = new System.Windows.Forms.Label();
            this.label_savestatxml = new System.Windows.Forms.Label();
            this.label_rightFGimage = new System.Windows.Forms.Label();
            this.pictureBox_fgimg = new System.Windows.Forms.PictureBox();
            this.label_csvexport = new System.Windows.Forms.Label();
            this.radioButton_postimg2 = new System.Windows.Forms.RadioButton();
            this.radioButton_postimg1 = new System.Windows.Forms.RadioButton();
            this.button_closevkpostpanel = new System.Windows.Forms.Button();
            this.dataColumn14 = new System.Data.DataColumn();
            this.ToolStripMenuItem_CountSpentCartridges = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemHits = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemInjured = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemLifes = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemKiller = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_waiting = new System.Windows.Forms.Panel();
            this.pictureBox_loader = new System.Windows.Forms.PictureBox();
            this.label_cancelFG = new System.Windows.Forms.Label();
            this.label_cardsplayers = new System.Windows.Forms.Label();
            this.comboBox_selplayerscard = new System.Windows.Forms.ComboBox();
            this.label_fg_inzip = new System.Windows.Forms.Label();
            this.label_inpdf = new System.Windows.Forms.Label();
            this.ConfTempGamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_settimergame = new System.Windows.Forms.Panel();
            this.label_gameminute = new System.Windows.Forms.Label();
            this.button_settimer = new System.Windows.Forms.Button();
            this.checkBox_istimergame = new System.Windows.Forms.CheckBox();
            this.numericUpDown_minutegame = new System.Windows.Forms.NumericUpDown();
            this.button_timerset = new System.Windows.Forms.Button();
            this.button_reloadtimer = new System.Windows.Forms.Button();
            this.AutoSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoSaveYesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearAutoSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GetPlayerFromDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_DBplayers = new System.Windows.Forms.Panel();
            this.panel_bp2 = new System.Windows.Forms.Panel();
            this.label_baseplayer = new System.Windows.Forms.Label();
            this.panel_bp1 = new System.Windows.Forms.Panel();
            this.textBox_serachPlayers = new System.Windows.Forms.TextBox();
            this.button_newplayer = new System.Windows.Forms.Button();
            this.dataGridView_playersDB = new System.Windows.Forms.DataGridView();
            this.panel_bp3 = new System.Windows.Forms.Panel();
            this.dataSet_players = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn15 = new System.Data.DataColumn();
            this.dataColumn16 = new System.Data.DataColumn();
            this.dataColumn17 = new System.Data.DataColumn();
            this.label_closedbp = new System.Windows.Forms.Label();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ShowName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id_player = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameOrCommand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color = new System.Windows.Forms.DataGridViewImageColumn();
            this.Frags = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Death = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Injured = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Revival = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Life = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Killer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Accuracy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ControlPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.count_spent_cartridges = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Battery = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_toWServ = new System.Windows.Forms.Label();
            this.panel_gameinfo = new System.Windows.Forms.Panel();
            this.label_poligon = new System.Windows.Forms.Label();
            this.textBox_poligon = new System.Windows.Forms.TextBox();
            this.label_namegame = new System.Windows.Forms.Label();
            this.textBox_namegame = new System.Windows.Forms.TextBox();
            this.button_upload_to_server = new System.Windows.Forms.Button();
            this.label_toPDFforPrint = new System.Windows.Forms.Label();
            this.GetTeamFromDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label_synchronize_info = new System.Windows.Forms.Label();
            this.panel_lfsInfo = new System.Windows.Forms.Panel();
            this.label_lfsInfo = new System.Windows.Forms.Label();
            this.pictureBox_loadfromserv = new System.Windows.Forms.PictureBox();
            this.button_clearGlobalID = new System.Windows.Forms.Button();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.PauseOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PauseOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.avatarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectAvatarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteAvatarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_gamenewstyle = new System.Windows.Forms.Panel();
            this.newGamestyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webControl_NGS = new Awesomium.Windows.Forms.WebControl();
            this.panel_menucg = new System.Windows.Forms.Panel();
            this.menuStrip_cg = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_showconf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_showconfigweapon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_showconfigdopdevice = new System.Windows.Forms.ToolStripMenuItem();
            this.NewStartGameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RecoverPlayerNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FiscaleLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetVisOtherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NotFriedlyFairGameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer_refreshtables = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Game)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Events)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logoclub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_fgimg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_loader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_minutegame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_playersDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_loadfromserv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_tables)).BeginInit();
            this.splitContainer_tables.Panel1.SuspendLayout();
            this.splitContainer_tables.Panel2.SuspendLayout();
            this.panelGame.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.panelProgress.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.panelPicture.SuspendLayout();
            this.panelShort.SuspendLayout();
            this.panelTimer.SuspendLayout();
            this.panel_PlayerCount.SuspendLayout();
            this.panel_gamekind.SuspendLayout();
            this.panel_setting.SuspendLayout();
            this.menuStrip_setting.SuspendLayout();
            this.contextMenuStrip_Action.SuspendLayout();
            this.panel_menuaction.SuspendLayout();
            this.menuStrip_action.SuspendLayout();
            this.menuStrip_config.SuspendLayout();
            this.panel_win.SuspendLayout();
            this.panel_settingGenImg.SuspendLayout();
            this.panel_vkpost.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip_logevents.SuspendLayout();
            this.panel_newevent.SuspendLayout();
            this.panel_playerchange.SuspendLayout();
            this.panel_uprFG.SuspendLayout();
            this.panel_waiting.SuspendLayout();
            this.panel_settimergame.SuspendLayout();
            this.panel_DBplayers.SuspendLayout();
            this.panel_bp2.SuspendLayout();
            this.panel_bp1.SuspendLayout();
            this.panel_bp3.SuspendLayout();
            this.panel_gameinfo.SuspendLayout();
            this.panel_lfsInfo.SuspendLayout();
            this.panel_gamenewstyle.SuspendLayout();
            this.panel_menucg.SuspendLayout();
            this.menuStrip_cg.SuspendLayout();
            this.splitContainer_tables.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataSetGame
            // 
            this.dataSetGame.DataSetName = "dataSetGame";
            this.dataSetGame.Tables.AddRange(new System.Data.DataTable[] {
            this.TablePayers});
            // 
            // TablePayers
            // 
            this.TablePayers.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataPlayer,
            this.dataFrags,
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn11,
            this.dataColumn12,
            this.dataColumn13,
            this.control_point,
            this.dataColumn14});
            this.TablePayers.TableName = "TablePayers";
            // 
            // dataPlayer
            // 
            this.dataPlayer.ColumnName = "Name";
            // 
            // dataFrags
            // 
            this.dataFrags.ColumnName = "Frags";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "Death";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "Life";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "Killer";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "v";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "Battery";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "Hit";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "Injured";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "Revival";
            // 
            // dataColumn11
            // 
            this.dataColumn11.ColumnName = "Accuracy";
            // 
            // dataColumn12
            // 
            this.dataColumn12.ColumnName = "Id";
            // 
            // dataColumn13
            // 
            this.dataColumn13.ColumnName = "Color";
            // 
            // control_point
            // 
            this.control_point.ColumnName = "control_point";
            // 
            // dataColumn14
            // 
            this.dataColumn14.ColumnName = "count_spent_cartridges";
            // 
            // dataSetEvents
            // 
            this.dataSetEvents.DataSetName = "dataSetEvents";
            this.dataSetEvents.Tables.AddRange(new System.Data.DataTable[] {
            this.Events});
            // 
            // Events
            // 
            this.Events.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn9,
            this.dataColumn10});
            this.Events.TableName = "Events";
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "Time";
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "Message";
            // 
            // dataSet_players
            // 
            this.dataSet_players.DataSetName = "dataSet_players";
            this.dataSet_players.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn15,
            this.dataColumn16,
            this.dataColumn17});
            this.dataTable1.TableName = "Players";
            // 
            // dataColumn15
            // 
            this.dataColumn15.ColumnName = "id";
            // 
            // dataColumn16
            // 
            this.dataColumn16.ColumnName = "team";
            // 
            // dataColumn17
            // 
            this.dataColumn17.ColumnName = "name";
            // 
            // panel_gamenewstyle
            // 
            this.panel_gamenewstyle.Controls.Add(this.webControl_NGS);
            this.panel_gamenewstyle.Location = new System.Drawing.Point(0, 0);
            this.panel_gamenewstyle.Name = "panel_gamenewstyle";
            this.panel_gamenewstyle.Size = new System.Drawing.Size(1280, 0);
            this.panel_gamenewstyle.TabIndex = 1;
            // 
            // webControl_NGS
            // 
            this.webControl_NGS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webControl_NGS.Name = "webControl_NGS";
            this.webControl_NGS.Size = new System.Drawing.Size(1280, 0);
            this.webControl_NGS.TabIndex = 2;
            this.webControl_NGS.LoadingFrameComplete += new Awesomium.Core.FrameEventHandler(this.webControl_NGS_LoadingFrameComplete);
            // 
            // panel_playerchange
            // 
            this.panel_playerchange.Controls.Add(this.label_close_fastchangenamepanel);
            this.panel_playerchange.Controls.Add(this.textBox_fastchangename);
            this.panel_playerchange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_playerchange.BackColor = System.Drawing.Color.FromArgb(220, 230, 240);
            this.panel_playerchange.Location = new System.Drawing.Point(300, 200);
            this.panel_playerchange.Name = "panel_playerchange";
            this.panel_playerchange.Size = new System.Drawing.Size(300, 60);
            this.panel_playerchange.TabIndex = 3;
            this.panel_playerchange.Visible = false;
            this.panel_playerchange.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_playerchange_Paint);
            // 
            // label_close_fastchangenamepanel
            // 
            this.label_close_fastchangenamepanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_close_fastchangenamepanel.Location = new System.Drawing.Point(272, 2);
            this.label_close_fastchangenamepanel.Name = "label_close_fastchangenamepanel";
            this.label_close_fastchangenamepanel.Size = new System.Drawing.Size(20, 20);
            this.label_close_fastchangenamepanel.TabIndex = 4;
            this.label_close_fastchangenamepanel.Text = "X";
            this.label_close_fastchangenamepanel.AutoSize = false;
            this.label_close_fastchangenamepanel.Click += new System.EventHandler(this.label_close_fastchangenamepanel_Click);
            // 
            // textBox_fastchangename
            // 
            this.textBox_fastchangename.Location = new System.Drawing.Point(10, 18);
            this.textBox_fastchangename.Name = "textBox_fastchangename";
            this.textBox_fastchangename.Size = new System.Drawing.Size(250, 20);
            this.textBox_fastchangename.TabIndex = 5;
            this.textBox_fastchangename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_fastchangename_KeyDown);
            // 
            // panel_gameinfo
            // 
            this.panel_gameinfo.Controls.Add(this.label_namegame);
            this.panel_gameinfo.Controls.Add(this.textBox_namegame);
            this.panel_gameinfo.Controls.Add(this.label_poligon);
            this.panel_gameinfo.Controls.Add(this.textBox_poligon);
            this.panel_gameinfo.Controls.Add(this.button_upload_to_server);
            this.panel_gameinfo.Controls.Add(this.button_clearGlobalID);
            this.panel_gameinfo.Controls.Add(this.panel_lfsInfo);
            this.panel_gameinfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_gameinfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_gameinfo.BackColor = System.Drawing.Color.FromArgb(220, 230, 240);
            this.panel_gameinfo.Location = new System.Drawing.Point(720, 420);
            this.panel_gameinfo.Name = "panel_gameinfo";
            this.panel_gameinfo.Size = new System.Drawing.Size(320, 230);
            this.panel_gameinfo.TabIndex = 6;
            this.panel_gameinfo.Visible = false;
            // 
            // label_namegame
            // 
            this.label_namegame.Location = new System.Drawing.Point(10, 10);
            this.label_namegame.Name = "label_namegame";
            this.label_namegame.Size = new System.Drawing.Size(300, 20);
            this.label_namegame.TabIndex = 7;
            this.label_namegame.Text = "Название игры";
            this.label_namegame.AutoSize = false;
            // 
            // textBox_namegame
            // 
            this.textBox_namegame.Location = new System.Drawing.Point(10, 32);
            this.textBox_namegame.Name = "textBox_namegame";
            this.textBox_namegame.Size = new System.Drawing.Size(300, 20);
            this.textBox_namegame.TabIndex = 8;
            // 
            // label_poligon
            // 
            this.label_poligon.Location = new System.Drawing.Point(10, 58);
            this.label_poligon.Name = "label_poligon";
            this.label_poligon.Size = new System.Drawing.Size(300, 20);
            this.label_poligon.TabIndex = 9;
            this.label_poligon.Text = "Полигон";
            this.label_poligon.AutoSize = false;
            // 
            // textBox_poligon
            // 
            this.textBox_poligon.Location = new System.Drawing.Point(10, 80);
            this.textBox_poligon.Name = "textBox_poligon";
            this.textBox_poligon.Size = new System.Drawing.Size(300, 20);
            this.textBox_poligon.TabIndex = 10;
            // 
            // button_upload_to_server
            // 
            this.button_upload_to_server.Location = new System.Drawing.Point(10, 110);
            this.button_upload_to_server.Name = "button_upload_to_server";
            this.button_upload_to_server.Size = new System.Drawing.Size(300, 30);
            this.button_upload_to_server.TabIndex = 11;
            this.button_upload_to_server.Text = "Загрузить на сервер";
            this.button_upload_to_server.UseVisualStyleBackColor = false;
            this.button_upload_to_server.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_upload_to_server.Click += new System.EventHandler(this.button_upload_to_server_Click);
            // 
            // button_clearGlobalID
            // 
            this.button_clearGlobalID.Location = new System.Drawing.Point(10, 145);
            this.button_clearGlobalID.Name = "button_clearGlobalID";
            this.button_clearGlobalID.Size = new System.Drawing.Size(300, 25);
            this.button_clearGlobalID.TabIndex = 12;
            this.button_clearGlobalID.Text = "Очистить глобальные ID";
            this.button_clearGlobalID.UseVisualStyleBackColor = false;
            this.button_clearGlobalID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_clearGlobalID.Click += new System.EventHandler(this.button_clearGlobalID_Click);
            // 
            // panel_lfsInfo
            // 
            this.panel_lfsInfo.Controls.Add(this.pictureBox_loadfromserv);
            this.panel_lfsInfo.Controls.Add(this.label_lfsInfo);
            this.panel_lfsInfo.Location = new System.Drawing.Point(10, 175);
            this.panel_lfsInfo.Name = "panel_lfsInfo";
            this.panel_lfsInfo.Size = new System.Drawing.Size(300, 45);
            this.panel_lfsInfo.TabIndex = 13;
            // 
            // pictureBox_loadfromserv
            // 
            this.pictureBox_loadfromserv.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_loadfromserv.Location = new System.Drawing.Point(0, 5);
            this.pictureBox_loadfromserv.Name = "pictureBox_loadfromserv";
            this.pictureBox_loadfromserv.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_loadfromserv.TabIndex = 14;
            this.pictureBox_loadfromserv.Visible = false;
            // 
            // label_lfsInfo
            // 
            this.label_lfsInfo.Location = new System.Drawing.Point(36, 0);
            this.label_lfsInfo.Name = "label_lfsInfo";
            this.label_lfsInfo.Size = new System.Drawing.Size(264, 45);
            this.label_lfsInfo.TabIndex = 15;
            this.label_lfsInfo.AutoSize = false;
            this.label_lfsInfo.Visible = false;
            // 
            // panel_DBplayers
            // 
            this.panel_DBplayers.Controls.Add(this.panel_bp3);
            this.panel_DBplayers.Controls.Add(this.panel_bp2);
            this.panel_DBplayers.Controls.Add(this.panel_bp1);
            this.panel_DBplayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_DBplayers.BackColor = System.Drawing.Color.FromArgb(220, 230, 240);
            this.panel_DBplayers.Location = new System.Drawing.Point(0, 0);
            this.panel_DBplayers.Name = "panel_DBplayers";
            this.panel_DBplayers.Size = new System.Drawing.Size(1040, 770);
            this.panel_DBplayers.TabIndex = 16;
            this.panel_DBplayers.Visible = false;
            // 
            // panel_bp3
            // 
            this.panel_bp3.Controls.Add(this.dataGridView_playersDB);
            this.panel_bp3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bp3.Name = "panel_bp3";
            this.panel_bp3.Size = new System.Drawing.Size(1040, 700);
            this.panel_bp3.TabIndex = 17;
            // 
            // dataGridView_playersDB
            // 
            this.dataGridView_playersDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_playersDB.AllowUserToAddRows = false;
            this.dataGridView_playersDB.AllowUserToDeleteRows = false;
            this.dataGridView_playersDB.AllowUserToResizeRows = false;
            this.dataGridView_playersDB.AutoGenerateColumns = false;
            this.dataGridView_playersDB.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_playersDB.RowHeadersVisible = false;
            this.dataGridView_playersDB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_playersDB.MultiSelect = false;
            this.dataGridView_playersDB.ReadOnly = true;
            this.dataGridView_playersDB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_playersDB.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.ShowName});
            this.dataGridView_playersDB.DataMember = "Players";
            this.dataGridView_playersDB.DataSource = this.dataSet_players;
            this.dataGridView_playersDB.Name = "dataGridView_playersDB";
            this.dataGridView_playersDB.Size = new System.Drawing.Size(1040, 700);
            this.dataGridView_playersDB.TabIndex = 18;
            this.dataGridView_playersDB.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_playersDB_CellClick);
            // 
            // panel_bp2
            // 
            this.panel_bp2.Controls.Add(this.button_newplayer);
            this.panel_bp2.Controls.Add(this.textBox_serachPlayers);
            this.panel_bp2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_bp2.Name = "panel_bp2";
            this.panel_bp2.Size = new System.Drawing.Size(1040, 35);
            this.panel_bp2.TabIndex = 19;
            // 
            // button_newplayer
            // 
            this.button_newplayer.Location = new System.Drawing.Point(320, 5);
            this.button_newplayer.Name = "button_newplayer";
            this.button_newplayer.Size = new System.Drawing.Size(200, 25);
            this.button_newplayer.TabIndex = 20;
            this.button_newplayer.Text = "Новая команда";
            this.button_newplayer.UseVisualStyleBackColor = false;
            this.button_newplayer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_newplayer.Click += new System.EventHandler(this.button_newplayer_Click);
            // 
            // textBox_serachPlayers
            // 
            this.textBox_serachPlayers.Location = new System.Drawing.Point(10, 7);
            this.textBox_serachPlayers.Name = "textBox_serachPlayers";
            this.textBox_serachPlayers.Size = new System.Drawing.Size(300, 20);
            this.textBox_serachPlayers.TabIndex = 21;
            this.textBox_serachPlayers.TextChanged += new System.EventHandler(this.textBox_serachPlayers_TextChanged);
            // 
            // panel_bp1
            // 
            this.panel_bp1.Controls.Add(this.label_closedbp);
            this.panel_bp1.Controls.Add(this.label_synchronize_info);
            this.panel_bp1.Controls.Add(this.label_baseplayer);
            this.panel_bp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_bp1.Name = "panel_bp1";
            this.panel_bp1.Size = new System.Drawing.Size(1040, 35);
            this.panel_bp1.TabIndex = 22;
            // 
            // label_closedbp
            // 
            this.label_closedbp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_closedbp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_closedbp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_closedbp.Location = new System.Drawing.Point(1005, 5);
            this.label_closedbp.Name = "label_closedbp";
            this.label_closedbp.Size = new System.Drawing.Size(25, 25);
            this.label_closedbp.TabIndex = 23;
            this.label_closedbp.Text = "X";
            this.label_closedbp.AutoSize = false;
            this.label_closedbp.Click += new System.EventHandler(this.label_closedbp_Click);
            // 
            // label_synchronize_info
            // 
            this.label_synchronize_info.Location = new System.Drawing.Point(420, 8);
            this.label_synchronize_info.Name = "label_synchronize_info";
            this.label_synchronize_info.Size = new System.Drawing.Size(500, 20);
            this.label_synchronize_info.TabIndex = 24;
            this.label_synchronize_info.AutoSize = false;
            // 
            // label_baseplayer
            // 
            this.label_baseplayer.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_baseplayer.Location = new System.Drawing.Point(10, 8);
            this.label_baseplayer.Name = "label_baseplayer";
            this.label_baseplayer.Size = new System.Drawing.Size(400, 20);
            this.label_baseplayer.TabIndex = 25;
            this.label_baseplayer.Text = "База команд";
            this.label_baseplayer.AutoSize = false;
            // 
            // panel_win
            // 
            this.panel_win.Controls.Add(this.panel_settingGenImg);
            this.panel_win.Controls.Add(this.panel_vkpost);
            this.panel_win.Controls.Add(this.label_closeWinPanel);
            this.panel_win.Controls.Add(this.label_win);
            this.panel_win.Controls.Add(this.panel_uprFG);
            this.panel_win.Controls.Add(this.pictureBox_fgimg);
            this.panel_win.Controls.Add(this.button_win_saveresult);
            this.panel_win.Controls.Add(this.button_win_exit);
            this.panel_win.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_win.BackColor = System.Drawing.Color.FromArgb(220, 230, 240);
            this.panel_win.Location = new System.Drawing.Point(0, 0);
            this.panel_win.Name = "panel_win";
            this.panel_win.Size = new System.Drawing.Size(1040, 770);
            this.panel_win.TabIndex = 26;
            this.panel_win.Visible = false;
            // 
            // panel_settingGenImg
            // 
            this.panel_settingGenImg.Controls.Add(this.label_imgSet1);
            this.panel_settingGenImg.Controls.Add(this.pictureBox_logoclub);
            this.panel_settingGenImg.Controls.Add(this.label_imgSet2);
            this.panel_settingGenImg.Controls.Add(this.textBox_imgfoot1);
            this.panel_settingGenImg.Controls.Add(this.textBox_imgfoot2);
            this.panel_settingGenImg.Controls.Add(this.textBox_imgfoot3);
            this.panel_settingGenImg.Controls.Add(this.button_saveImgSetting);
            this.panel_settingGenImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_settingGenImg.BackColor = System.Drawing.Color.White;
            this.panel_settingGenImg.Location = new System.Drawing.Point(20, 100);
            this.panel_settingGenImg.Name = "panel_settingGenImg";
            this.panel_settingGenImg.Size = new System.Drawing.Size(270, 330);
            this.panel_settingGenImg.TabIndex = 27;
            this.panel_settingGenImg.Visible = false;
            // 
            // label_imgSet1
            // 
            this.label_imgSet1.Location = new System.Drawing.Point(5, 5);
            this.label_imgSet1.Name = "label_imgSet1";
            this.label_imgSet1.Size = new System.Drawing.Size(260, 20);
            this.label_imgSet1.TabIndex = 28;
            this.label_imgSet1.Text = "Логотип клуба (нажмите, чтобы выбрать):";
            this.label_imgSet1.AutoSize = false;
            // 
            // pictureBox_logoclub
            // 
            this.pictureBox_logoclub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_logoclub.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_logoclub.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_logoclub.Location = new System.Drawing.Point(5, 28);
            this.pictureBox_logoclub.Name = "pictureBox_logoclub";
            this.pictureBox_logoclub.Size = new System.Drawing.Size(100, 100);
            this.pictureBox_logoclub.TabIndex = 29;
            this.pictureBox_logoclub.Click += new System.EventHandler(this.pictureBox_logoclub_Click);
            // 
            // label_imgSet2
            // 
            this.label_imgSet2.Location = new System.Drawing.Point(5, 135);
            this.label_imgSet2.Name = "label_imgSet2";
            this.label_imgSet2.Size = new System.Drawing.Size(260, 20);
            this.label_imgSet2.TabIndex = 30;
            this.label_imgSet2.Text = "Информация о клубе:";
            this.label_imgSet2.AutoSize = false;
            // 
            // textBox_imgfoot1
            // 
            this.textBox_imgfoot1.MaxLength = 35;
            this.textBox_imgfoot1.Location = new System.Drawing.Point(5, 158);
            this.textBox_imgfoot1.Name = "textBox_imgfoot1";
            this.textBox_imgfoot1.Size = new System.Drawing.Size(260, 20);
            this.textBox_imgfoot1.TabIndex = 31;
            // 
            // textBox_imgfoot2
            // 
            this.textBox_imgfoot2.MaxLength = 35;
            this.textBox_imgfoot2.Location = new System.Drawing.Point(5, 184);
            this.textBox_imgfoot2.Name = "textBox_imgfoot2";
            this.textBox_imgfoot2.Size = new System.Drawing.Size(260, 20);
            this.textBox_imgfoot2.TabIndex = 32;
            // 
            // textBox_imgfoot3
            // 
            this.textBox_imgfoot3.MaxLength = 35;
            this.textBox_imgfoot3.Location = new System.Drawing.Point(5, 210);
            this.textBox_imgfoot3.Name = "textBox_imgfoot3";
            this.textBox_imgfoot3.Size = new System.Drawing.Size(260, 20);
            this.textBox_imgfoot3.TabIndex = 33;
            // 
            // button_saveImgSetting
            // 
            this.button_saveImgSetting.Location = new System.Drawing.Point(5, 240);
            this.button_saveImgSetting.Name = "button_saveImgSetting";
            this.button_saveImgSetting.Size = new System.Drawing.Size(260, 30);
            this.button_saveImgSetting.TabIndex = 34;
            this.button_saveImgSetting.Text = "Сохранить";
            this.button_saveImgSetting.UseVisualStyleBackColor = false;
            this.button_saveImgSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_saveImgSetting.Click += new System.EventHandler(this.button_saveImgSetting_Click);
            // 
            // panel_vkpost
            // 
            this.panel_vkpost.Controls.Add(this.button_closevkpostpanel);
            this.panel_vkpost.Controls.Add(this.button_settingGenImg);
            this.panel_vkpost.Controls.Add(this.button_logout);
            this.panel_vkpost.Controls.Add(this.label_whatgrouppost);
            this.panel_vkpost.Controls.Add(this.comboBox_grouppost);
            this.panel_vkpost.Controls.Add(this.panel1);
            this.panel_vkpost.Controls.Add(this.panel2);
            this.panel_vkpost.Controls.Add(this.label_caption);
            this.panel_vkpost.Controls.Add(this.textBox_captionpost);
            this.panel_vkpost.Controls.Add(this.button_postvkconfirm);
            this.panel_vkpost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_vkpost.BackColor = System.Drawing.Color.White;
            this.panel_vkpost.Location = new System.Drawing.Point(300, 100);
            this.panel_vkpost.Name = "panel_vkpost";
            this.panel_vkpost.Size = new System.Drawing.Size(420, 330);
            this.panel_vkpost.TabIndex = 35;
            this.panel_vkpost.Visible = false;
            // 
            // button_closevkpostpanel
            // 
            this.button_closevkpostpanel.Location = new System.Drawing.Point(390, 2);
            this.button_closevkpostpanel.Name = "button_closevkpostpanel";
            this.button_closevkpostpanel.Size = new System.Drawing.Size(25, 25);
            this.button_closevkpostpanel.TabIndex = 36;
            this.button_closevkpostpanel.Text = "X";
            this.button_closevkpostpanel.UseVisualStyleBackColor = false;
            this.button_closevkpostpanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_closevkpostpanel.Click += new System.EventHandler(this.button_closevkpostpanel_Click);
            // 
            // button_settingGenImg
            // 
            this.button_settingGenImg.Location = new System.Drawing.Point(300, 2);
            this.button_settingGenImg.Name = "button_settingGenImg";
            this.button_settingGenImg.Size = new System.Drawing.Size(85, 25);
            this.button_settingGenImg.TabIndex = 37;
            this.button_settingGenImg.Text = "Клуб";
            this.button_settingGenImg.UseVisualStyleBackColor = false;
            this.button_settingGenImg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_settingGenImg.Click += new System.EventHandler(this.button_settingGenImg_Click);
            // 
            // button_logout
            // 
            this.button_logout.Location = new System.Drawing.Point(210, 2);
            this.button_logout.Name = "button_logout";
            this.button_logout.Size = new System.Drawing.Size(85, 25);
            this.button_logout.TabIndex = 38;
            this.button_logout.Text = "Выйти";
            this.button_logout.UseVisualStyleBackColor = false;
            this.button_logout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_logout.Click += new System.EventHandler(this.button_logout_Click);
            // 
            // label_whatgrouppost
            // 
            this.label_whatgrouppost.Location = new System.Drawing.Point(5, 60);
            this.label_whatgrouppost.Name = "label_whatgrouppost";
            this.label_whatgrouppost.Size = new System.Drawing.Size(150, 20);
            this.label_whatgrouppost.TabIndex = 39;
            this.label_whatgrouppost.Text = "Группа:";
            this.label_whatgrouppost.AutoSize = false;
            // 
            // comboBox_grouppost
            // 
            this.comboBox_grouppost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_grouppost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_grouppost.Location = new System.Drawing.Point(160, 58);
            this.comboBox_grouppost.Name = "comboBox_grouppost";
            this.comboBox_grouppost.Size = new System.Drawing.Size(250, 24);
            this.comboBox_grouppost.TabIndex = 40;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton_ingroup);
            this.panel1.Controls.Add(this.radioButton_inLpage);
            this.panel1.Location = new System.Drawing.Point(5, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(410, 25);
            this.panel1.TabIndex = 41;
            // 
            // radioButton_ingroup
            // 
            this.radioButton_ingroup.Checked = true;
            this.radioButton_ingroup.Location = new System.Drawing.Point(0, 2);
            this.radioButton_ingroup.Name = "radioButton_ingroup";
            this.radioButton_ingroup.Size = new System.Drawing.Size(200, 20);
            this.radioButton_ingroup.TabIndex = 42;
            this.radioButton_ingroup.Text = "В группу";
            // 
            // radioButton_inLpage
            // 
            this.radioButton_inLpage.Location = new System.Drawing.Point(205, 2);
            this.radioButton_inLpage.Name = "radioButton_inLpage";
            this.radioButton_inLpage.Size = new System.Drawing.Size(200, 20);
            this.radioButton_inLpage.TabIndex = 43;
            this.radioButton_inLpage.Text = "На свою страницу";
            this.radioButton_inLpage.CheckedChanged += new System.EventHandler(this.radioButton_inLpage_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButton_postimg0);
            this.panel2.Controls.Add(this.radioButton_postimg1);
            this.panel2.Controls.Add(this.radioButton_postimg2);
            this.panel2.Controls.Add(this.radioButton_screenshot);
            this.panel2.Location = new System.Drawing.Point(5, 90);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(410, 100);
            this.panel2.TabIndex = 44;
            // 
            // radioButton_postimg0
            // 
            this.radioButton_postimg0.Checked = true;
            this.radioButton_postimg0.Location = new System.Drawing.Point(0, 0);
            this.radioButton_postimg0.Name = "radioButton_postimg0";
            this.radioButton_postimg0.Size = new System.Drawing.Size(400, 22);
            this.radioButton_postimg0.TabIndex = 45;
            this.radioButton_postimg0.Text = "Награды";
            // 
            // radioButton_postimg1
            // 
            this.radioButton_postimg1.Location = new System.Drawing.Point(0, 24);
            this.radioButton_postimg1.Name = "radioButton_postimg1";
            this.radioButton_postimg1.Size = new System.Drawing.Size(400, 22);
            this.radioButton_postimg1.TabIndex = 46;
            this.radioButton_postimg1.Text = "Таблица убийств";
            // 
            // radioButton_postimg2
            // 
            this.radioButton_postimg2.Location = new System.Drawing.Point(0, 48);
            this.radioButton_postimg2.Name = "radioButton_postimg2";
            this.radioButton_postimg2.Size = new System.Drawing.Size(400, 22);
            this.radioButton_postimg2.TabIndex = 47;
            this.radioButton_postimg2.Text = "Игровая таблица";
            // 
            // radioButton_screenshot
            // 
            this.radioButton_screenshot.Location = new System.Drawing.Point(0, 72);
            this.radioButton_screenshot.Name = "radioButton_screenshot";
            this.radioButton_screenshot.Size = new System.Drawing.Size(400, 22);
            this.radioButton_screenshot.TabIndex = 48;
            this.radioButton_screenshot.Text = "Снимок экрана";
            this.radioButton_screenshot.CheckedChanged += new System.EventHandler(this.radioButton_screenshot_CheckedChanged);
            // 
            // label_caption
            // 
            this.label_caption.Location = new System.Drawing.Point(5, 195);
            this.label_caption.Name = "label_caption";
            this.label_caption.Size = new System.Drawing.Size(400, 20);
            this.label_caption.TabIndex = 49;
            this.label_caption.Text = "Подпись:";
            this.label_caption.AutoSize = false;
            // 
            // textBox_captionpost
            // 
            this.textBox_captionpost.Multiline = true;
            this.textBox_captionpost.Location = new System.Drawing.Point(5, 218);
            this.textBox_captionpost.Name = "textBox_captionpost";
            this.textBox_captionpost.Size = new System.Drawing.Size(410, 60);
            this.textBox_captionpost.TabIndex = 50;
            // 
            // button_postvkconfirm
            // 
            this.button_postvkconfirm.Location = new System.Drawing.Point(5, 290);
            this.button_postvkconfirm.Name = "button_postvkconfirm";
            this.button_postvkconfirm.Size = new System.Drawing.Size(410, 30);
            this.button_postvkconfirm.TabIndex = 51;
            this.button_postvkconfirm.Text = "Опубликовать";
            this.button_postvkconfirm.UseVisualStyleBackColor = false;
            this.button_postvkconfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_postvkconfirm.Click += new System.EventHandler(this.button_postvkconfirm_Click);
            // 
            // label_closeWinPanel
            // 
            this.label_closeWinPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_closeWinPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_closeWinPanel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_closeWinPanel.Location = new System.Drawing.Point(1010, 5);
            this.label_closeWinPanel.Name = "label_closeWinPanel";
            this.label_closeWinPanel.Size = new System.Drawing.Size(25, 25);
            this.label_closeWinPanel.TabIndex = 52;
            this.label_closeWinPanel.Text = "X";
            this.label_closeWinPanel.AutoSize = false;
            this.label_closeWinPanel.Click += new System.EventHandler(this.label_closeWinPanel_Click);
            // 
            // label_win
            // 
            this.label_win.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_win.Location = new System.Drawing.Point(10, 5);
            this.label_win.Name = "label_win";
            this.label_win.Size = new System.Drawing.Size(600, 30);
            this.label_win.TabIndex = 53;
            this.label_win.AutoSize = false;
            // 
            // panel_uprFG
            // 
            this.panel_uprFG.Controls.Add(this.comboBox_selplayerscard);
            this.panel_uprFG.Controls.Add(this.label_leftFGimage);
            this.panel_uprFG.Controls.Add(this.label_rightFGimage);
            this.panel_uprFG.Controls.Add(this.label_saveFGimage);
            this.panel_uprFG.Controls.Add(this.label_opendirectoryFGimages);
            this.panel_uprFG.Controls.Add(this.label_savestattext);
            this.panel_uprFG.Controls.Add(this.label_savestatxml);
            this.panel_uprFG.Controls.Add(this.label_csvexport);
            this.panel_uprFG.Controls.Add(this.label_toPDFforPrint);
            this.panel_uprFG.Controls.Add(this.label_inpdf);
            this.panel_uprFG.Controls.Add(this.label_fg_inzip);
            this.panel_uprFG.Controls.Add(this.label_cardsplayers);
            this.panel_uprFG.Controls.Add(this.label_sharevk);
            this.panel_uprFG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_uprFG.Location = new System.Drawing.Point(10, 40);
            this.panel_uprFG.Name = "panel_uprFG";
            this.panel_uprFG.Size = new System.Drawing.Size(1020, 30);
            this.panel_uprFG.TabIndex = 54;
            // 
            // comboBox_selplayerscard
            // 
            this.comboBox_selplayerscard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_selplayerscard.Location = new System.Drawing.Point(966, 3);
            this.comboBox_selplayerscard.Name = "comboBox_selplayerscard";
            this.comboBox_selplayerscard.Size = new System.Drawing.Size(200, 24);
            this.comboBox_selplayerscard.TabIndex = 55;
            this.comboBox_selplayerscard.Visible = false;
            this.comboBox_selplayerscard.SelectedIndexChanged += new System.EventHandler(this.comboBox_selplayerscard_SelectedIndexChanged);
            // 
            // label_leftFGimage
            // 
            this.label_leftFGimage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_leftFGimage.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_leftFGimage.Location = new System.Drawing.Point(0, 5);
            this.label_leftFGimage.Name = "label_leftFGimage";
            this.label_leftFGimage.Size = new System.Drawing.Size(30, 20);
            this.label_leftFGimage.TabIndex = 56;
            this.label_leftFGimage.Text = "<";
            this.label_leftFGimage.AutoSize = false;
            this.label_leftFGimage.Click += new System.EventHandler(this.label_leftFGimage_Click);
            // 
            // label_rightFGimage
            // 
            this.label_rightFGimage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_rightFGimage.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_rightFGimage.Location = new System.Drawing.Point(36, 5);
            this.label_rightFGimage.Name = "label_rightFGimage";
            this.label_rightFGimage.Size = new System.Drawing.Size(30, 20);
            this.label_rightFGimage.TabIndex = 57;
            this.label_rightFGimage.Text = ">";
            this.label_rightFGimage.AutoSize = false;
            this.label_rightFGimage.Click += new System.EventHandler(this.label_rightFGimage_Click);
            // 
            // label_saveFGimage
            // 
            this.label_saveFGimage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_saveFGimage.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_saveFGimage.Location = new System.Drawing.Point(72, 5);
            this.label_saveFGimage.Name = "label_saveFGimage";
            this.label_saveFGimage.Size = new System.Drawing.Size(168, 20);
            this.label_saveFGimage.TabIndex = 58;
            this.label_saveFGimage.Text = "Сохранить изображение";
            this.label_saveFGimage.AutoSize = false;
            this.label_saveFGimage.Click += new System.EventHandler(this.label_saveFGimage_Click);
            // 
            // label_opendirectoryFGimages
            // 
            this.label_opendirectoryFGimages.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_opendirectoryFGimages.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_opendirectoryFGimages.Location = new System.Drawing.Point(246, 5);
            this.label_opendirectoryFGimages.Name = "label_opendirectoryFGimages";
            this.label_opendirectoryFGimages.Size = new System.Drawing.Size(104, 20);
            this.label_opendirectoryFGimages.TabIndex = 59;
            this.label_opendirectoryFGimages.Text = "Открыть папку";
            this.label_opendirectoryFGimages.AutoSize = false;
            this.label_opendirectoryFGimages.Click += new System.EventHandler(this.label_opendirectoryFGimages_Click);
            // 
            // label_savestattext
            // 
            this.label_savestattext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_savestattext.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_savestattext.Location = new System.Drawing.Point(356, 5);
            this.label_savestattext.Name = "label_savestattext";
            this.label_savestattext.Size = new System.Drawing.Size(50, 20);
            this.label_savestattext.TabIndex = 60;
            this.label_savestattext.Text = "HTML";
            this.label_savestattext.AutoSize = false;
            this.label_savestattext.Click += new System.EventHandler(this.label_savestattext_Click);
            // 
            // label_savestatxml
            // 
            this.label_savestatxml.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_savestatxml.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_savestatxml.Location = new System.Drawing.Point(412, 5);
            this.label_savestatxml.Name = "label_savestatxml";
            this.label_savestatxml.Size = new System.Drawing.Size(50, 20);
            this.label_savestatxml.TabIndex = 61;
            this.label_savestatxml.Text = "XML";
            this.label_savestatxml.AutoSize = false;
            this.label_savestatxml.Click += new System.EventHandler(this.label_savestatxml_Click);
            // 
            // label_csvexport
            // 
            this.label_csvexport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_csvexport.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_csvexport.Location = new System.Drawing.Point(468, 5);
            this.label_csvexport.Name = "label_csvexport";
            this.label_csvexport.Size = new System.Drawing.Size(50, 20);
            this.label_csvexport.TabIndex = 62;
            this.label_csvexport.Text = "CSV";
            this.label_csvexport.AutoSize = false;
            this.label_csvexport.Click += new System.EventHandler(this.label_csvexport_Click);
            // 
            // label_toPDFforPrint
            // 
            this.label_toPDFforPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_toPDFforPrint.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_toPDFforPrint.Location = new System.Drawing.Point(524, 5);
            this.label_toPDFforPrint.Name = "label_toPDFforPrint";
            this.label_toPDFforPrint.Size = new System.Drawing.Size(112, 20);
            this.label_toPDFforPrint.TabIndex = 63;
            this.label_toPDFforPrint.Text = "PDF для печати";
            this.label_toPDFforPrint.AutoSize = false;
            this.label_toPDFforPrint.Click += new System.EventHandler(this.label_toPDFforPrint_Click);
            // 
            // label_inpdf
            // 
            this.label_inpdf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_inpdf.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_inpdf.Location = new System.Drawing.Point(642, 5);
            this.label_inpdf.Name = "label_inpdf";
            this.label_inpdf.Size = new System.Drawing.Size(50, 20);
            this.label_inpdf.TabIndex = 64;
            this.label_inpdf.Text = "В PDF";
            this.label_inpdf.AutoSize = false;
            this.label_inpdf.Click += new System.EventHandler(this.label_inpdf_Click);
            // 
            // label_fg_inzip
            // 
            this.label_fg_inzip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_fg_inzip.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_fg_inzip.Location = new System.Drawing.Point(698, 5);
            this.label_fg_inzip.Name = "label_fg_inzip";
            this.label_fg_inzip.Size = new System.Drawing.Size(50, 20);
            this.label_fg_inzip.TabIndex = 65;
            this.label_fg_inzip.Text = "В ZIP";
            this.label_fg_inzip.AutoSize = false;
            this.label_fg_inzip.Click += new System.EventHandler(this.label_fg_inzip_Click);
            // 
            // label_cardsplayers
            // 
            this.label_cardsplayers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_cardsplayers.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_cardsplayers.Location = new System.Drawing.Point(754, 5);
            this.label_cardsplayers.Name = "label_cardsplayers";
            this.label_cardsplayers.Size = new System.Drawing.Size(128, 20);
            this.label_cardsplayers.TabIndex = 66;
            this.label_cardsplayers.Text = "Карточки игроков";
            this.label_cardsplayers.AutoSize = false;
            this.label_cardsplayers.Click += new System.EventHandler(this.label_cardsplayers_Click);
            // 
            // label_sharevk
            // 
            this.label_sharevk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_sharevk.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_sharevk.Location = new System.Drawing.Point(888, 5);
            this.label_sharevk.Name = "label_sharevk";
            this.label_sharevk.Size = new System.Drawing.Size(72, 20);
            this.label_sharevk.TabIndex = 67;
            this.label_sharevk.Text = "ВКонтакте";
            this.label_sharevk.AutoSize = false;
            this.label_sharevk.Click += new System.EventHandler(this.label_sharevk_Click);
            // 
            // pictureBox_fgimg
            // 
            this.pictureBox_fgimg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_fgimg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox_fgimg.Location = new System.Drawing.Point(10, 75);
            this.pictureBox_fgimg.Name = "pictureBox_fgimg";
            this.pictureBox_fgimg.Size = new System.Drawing.Size(1020, 640);
            this.pictureBox_fgimg.TabIndex = 68;
            // 
            // button_win_saveresult
            // 
            this.button_win_saveresult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_win_saveresult.Location = new System.Drawing.Point(10, 725);
            this.button_win_saveresult.Name = "button_win_saveresult";
            this.button_win_saveresult.Size = new System.Drawing.Size(200, 35);
            this.button_win_saveresult.TabIndex = 69;
            this.button_win_saveresult.Text = "Сохранить отчёт";
            this.button_win_saveresult.UseVisualStyleBackColor = false;
            this.button_win_saveresult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_win_saveresult.Click += new System.EventHandler(this.button_win_saveresult_Click);
            // 
            // button_win_exit
            // 
            this.button_win_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_win_exit.Location = new System.Drawing.Point(220, 725);
            this.button_win_exit.Name = "button_win_exit";
            this.button_win_exit.Size = new System.Drawing.Size(200, 35);
            this.button_win_exit.TabIndex = 70;
            this.button_win_exit.Text = "Выход в меню";
            this.button_win_exit.UseVisualStyleBackColor = false;
            this.button_win_exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_win_exit.Click += new System.EventHandler(this.button_win_exit_Click);
            // 
            // panelGame
            // 
            this.panelGame.Controls.Add(this.panel_newevent);
            this.panelGame.Controls.Add(this.panelShort);
            this.panelGame.Controls.Add(this.label_minimaze);
            this.panelGame.Controls.Add(this.pictureBoxLabel);
            this.panelGame.Controls.Add(this.labelTranslInfo);
            this.panelGame.Controls.Add(this.label_nametype);
            this.panelGame.Controls.Add(this.buttonFindTranslator);
            this.panelGame.Controls.Add(this.panel_PlayerCount);
            this.panelGame.Controls.Add(this.label_serverinfo);
            this.panelGame.Controls.Add(this.buttonGetStats);
            this.panelGame.Controls.Add(this.panel_menuaction);
            this.panelGame.Controls.Add(this.button_LightUpList);
            this.panelGame.Controls.Add(this.buttonGetConfig);
            this.panelGame.Controls.Add(this.panel_menucg);
            this.panelGame.Controls.Add(this.button_ConfStart);
            this.panelGame.Controls.Add(this.button_SaveLog);
            this.panelGame.Controls.Add(this.buttonExitMenu);
            this.panelGame.Controls.Add(this.panel_setting);
            this.panelGame.Controls.Add(this.panel_gamekind);
            this.panelGame.Controls.Add(this.button_FinishGame);
            this.panelGame.Controls.Add(this.label_toWServ);
            this.panelGame.Controls.Add(this.buttonClearStats);
            this.panelGame.Controls.Add(this.buttonNewRound);
            this.panelGame.Controls.Add(this.buttonRespawn);
            this.panelGame.Controls.Add(this.button_xmlexport);
            this.panelGame.Controls.Add(this.button_vkpost);
            this.panelGame.Controls.Add(this.textBox_test);
            this.panelGame.Controls.Add(this.panelTimer);
            this.panelGame.Controls.Add(this.panelPicture);
            this.panelGame.Controls.Add(this.panelStatus);
            this.panelGame.Controls.Add(this.splitContainer_tables);
            this.panelGame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGame.Name = "panelGame";
            this.panelGame.Size = new System.Drawing.Size(1280, 800);
            this.panelGame.TabIndex = 71;
            // 
            // panel_newevent
            // 
            this.panel_newevent.Controls.Add(this.label_newevent);
            this.panel_newevent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_newevent.BackColor = System.Drawing.Color.LightYellow;
            this.panel_newevent.Location = new System.Drawing.Point(600, 500);
            this.panel_newevent.Name = "panel_newevent";
            this.panel_newevent.Size = new System.Drawing.Size(400, 36);
            this.panel_newevent.TabIndex = 72;
            this.panel_newevent.Visible = false;
            // 
            // label_newevent
            // 
            this.label_newevent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_newevent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_newevent.Name = "label_newevent";
            this.label_newevent.Size = new System.Drawing.Size(398, 34);
            this.label_newevent.TabIndex = 73;
            this.label_newevent.AutoSize = false;
            // 
            // panelShort
            // 
            this.panelShort.Controls.Add(this.pictureBoxShort);
            this.panelShort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelShort.Location = new System.Drawing.Point(1256, 3);
            this.panelShort.Name = "panelShort";
            this.panelShort.Size = new System.Drawing.Size(20, 20);
            this.panelShort.TabIndex = 74;
            this.panelShort.Paint += new System.Windows.Forms.PaintEventHandler(this.panelShort_Paint);
            // 
            // pictureBoxShort
            // 
            this.pictureBoxShort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxShort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxShort.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxShort.Name = "pictureBoxShort";
            this.pictureBoxShort.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxShort.TabIndex = 75;
            this.pictureBoxShort.Click += new System.EventHandler(this.pictureBoxShort_Click);
            // 
            // label_minimaze
            // 
            this.label_minimaze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_minimaze.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_minimaze.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_minimaze.Location = new System.Drawing.Point(1186, 3);
            this.label_minimaze.Name = "label_minimaze";
            this.label_minimaze.Size = new System.Drawing.Size(70, 20);
            this.label_minimaze.TabIndex = 76;
            this.label_minimaze.Text = "_";
            this.label_minimaze.AutoSize = false;
            // 
            // pictureBoxLabel
            // 
            this.pictureBoxLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxLabel.Location = new System.Drawing.Point(1065, 30);
            this.pictureBoxLabel.Name = "pictureBoxLabel";
            this.pictureBoxLabel.Size = new System.Drawing.Size(200, 12);
            this.pictureBoxLabel.TabIndex = 77;
            this.pictureBoxLabel.Click += new System.EventHandler(this.pictureBoxLabel_Click);
            // 
            // labelTranslInfo
            // 
            this.labelTranslInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTranslInfo.Location = new System.Drawing.Point(1050, 45);
            this.labelTranslInfo.Name = "labelTranslInfo";
            this.labelTranslInfo.Size = new System.Drawing.Size(200, 35);
            this.labelTranslInfo.TabIndex = 78;
            this.labelTranslInfo.AutoSize = false;
            // 
            // label_nametype
            // 
            this.label_nametype.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_nametype.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_nametype.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_nametype.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_nametype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_nametype.Location = new System.Drawing.Point(1050, 85);
            this.label_nametype.Name = "label_nametype";
            this.label_nametype.Size = new System.Drawing.Size(200, 35);
            this.label_nametype.TabIndex = 79;
            this.label_nametype.Text = "Тип игры";
            this.label_nametype.AutoSize = false;
            this.label_nametype.Click += new System.EventHandler(this.label_nametype_Click);
            this.label_nametype.MouseEnter += new System.EventHandler(this.label_nametype_MouseEnter);
            this.label_nametype.MouseLeave += new System.EventHandler(this.label_nametype_MouseLeave);
            // 
            // buttonFindTranslator
            // 
            this.buttonFindTranslator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFindTranslator.Location = new System.Drawing.Point(1050, 85);
            this.buttonFindTranslator.Name = "buttonFindTranslator";
            this.buttonFindTranslator.Size = new System.Drawing.Size(200, 35);
            this.buttonFindTranslator.TabIndex = 80;
            this.buttonFindTranslator.Text = "Найти радиобазу";
            this.buttonFindTranslator.UseVisualStyleBackColor = false;
            this.buttonFindTranslator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFindTranslator.Visible = false;
            this.buttonFindTranslator.Click += new System.EventHandler(this.buttonFindTranslator_Click);
            // 
            // panel_PlayerCount
            // 
            this.panel_PlayerCount.Controls.Add(this.label_PlayerDopInfo);
            this.panel_PlayerCount.Controls.Add(this.label_PlayerCountNum);
            this.panel_PlayerCount.Controls.Add(this.label_playercount);
            this.panel_PlayerCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_PlayerCount.Location = new System.Drawing.Point(1050, 125);
            this.panel_PlayerCount.Name = "panel_PlayerCount";
            this.panel_PlayerCount.Size = new System.Drawing.Size(200, 40);
            this.panel_PlayerCount.TabIndex = 81;
            // 
            // label_PlayerDopInfo
            // 
            this.label_PlayerDopInfo.Location = new System.Drawing.Point(0, 20);
            this.label_PlayerDopInfo.Name = "label_PlayerDopInfo";
            this.label_PlayerDopInfo.Size = new System.Drawing.Size(200, 20);
            this.label_PlayerDopInfo.TabIndex = 82;
            this.label_PlayerDopInfo.AutoSize = false;
            // 
            // label_PlayerCountNum
            // 
            this.label_PlayerCountNum.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_PlayerCountNum.Location = new System.Drawing.Point(150, 0);
            this.label_PlayerCountNum.Name = "label_PlayerCountNum";
            this.label_PlayerCountNum.Size = new System.Drawing.Size(50, 20);
            this.label_PlayerCountNum.TabIndex = 83;
            this.label_PlayerCountNum.Text = "0";
            this.label_PlayerCountNum.AutoSize = false;
            // 
            // label_playercount
            // 
            this.label_playercount.Location = new System.Drawing.Point(0, 0);
            this.label_playercount.Name = "label_playercount";
            this.label_playercount.Size = new System.Drawing.Size(150, 20);
            this.label_playercount.TabIndex = 84;
            this.label_playercount.Text = "Игроков:";
            this.label_playercount.AutoSize = false;
            // 
            // label_serverinfo
            // 
            this.label_serverinfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_serverinfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_serverinfo.Location = new System.Drawing.Point(1050, 175);
            this.label_serverinfo.Name = "label_serverinfo";
            this.label_serverinfo.Size = new System.Drawing.Size(200, 25);
            this.label_serverinfo.TabIndex = 85;
            this.label_serverinfo.AutoSize = false;
            this.label_serverinfo.Visible = false;
            this.label_serverinfo.Click += new System.EventHandler(this.label_serverinfo_Click);
            // 
            // buttonGetStats
            // 
            this.buttonGetStats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGetStats.Location = new System.Drawing.Point(1050, 205);
            this.buttonGetStats.Name = "buttonGetStats";
            this.buttonGetStats.Size = new System.Drawing.Size(200, 35);
            this.buttonGetStats.TabIndex = 86;
            this.buttonGetStats.Text = "Считать статистику";
            this.buttonGetStats.UseVisualStyleBackColor = false;
            this.buttonGetStats.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGetStats.Click += new System.EventHandler(this.buttonGetStats_Click);
            // 
            // panel_menuaction
            // 
            this.panel_menuaction.Controls.Add(this.menuStrip_action);
            this.panel_menuaction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_menuaction.Location = new System.Drawing.Point(1050, 250);
            this.panel_menuaction.Name = "panel_menuaction";
            this.panel_menuaction.Size = new System.Drawing.Size(200, 35);
            this.panel_menuaction.TabIndex = 87;
            // 
            // menuStrip_action
            // 
            this.menuStrip_action.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_action});
            this.menuStrip_action.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip_action.AutoSize = false;
            this.menuStrip_action.BackColor = System.Drawing.Color.FromArgb(38, 82, 128);
            this.menuStrip_action.ForeColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.menuStrip_action.Padding = new System.Windows.Forms.Padding(0);
            this.menuStrip_action.Name = "menuStrip_action";
            this.menuStrip_action.Size = new System.Drawing.Size(200, 35);
            this.menuStrip_action.TabIndex = 88;
            // 
            // toolStripMenuItem_action
            // 
            this.toolStripMenuItem_action.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Revival,
            this.toolStripMenuItem_AllKill,
            this.toolStripMenuItem_ClearStats,
            this.toolStripSeparator2,
            this.PauseOnToolStripMenuItem,
            this.PauseOffToolStripMenuItem,
            this.toolStripSeparator3,
            this.GameManipulToolStripMenuItem,
            this.UpdListAllToolStripMenuItem,
            this.UpdListAddPlayersToolStripMenuItem,
            this.RecoverPlayerNamesToolStripMenuItem,
            this.CalcSumStatToolStripMenuItem,
            this.ClearPrResToolStripMenuItem,
            this.FragsSettingToolStripMenuItem,
            this.AutoSaveToolStripMenuItem,
            this.ConfTempGamesToolStripMenuItem,
            this.NotFriedlyFairGameToolStripMenuItem,
            this.newGamestyleToolStripMenuItem,
            this.NewStartGameToolStripMenuItem,
            this.FiscaleLogToolStripMenuItem});
            this.toolStripMenuItem_action.Name = "toolStripMenuItem_action";
            this.toolStripMenuItem_action.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem_action.Text = "Действия";
            // 
            // toolStripMenuItem_Revival
            // 
            this.toolStripMenuItem_Revival.Name = "toolStripMenuItem_Revival";
            this.toolStripMenuItem_Revival.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_Revival.Text = "Оживить";
            this.toolStripMenuItem_Revival.Click += new System.EventHandler(this.toolStripMenuItem_Revival_Click);
            // 
            // toolStripMenuItem_AllKill
            // 
            this.toolStripMenuItem_AllKill.Name = "toolStripMenuItem_AllKill";
            this.toolStripMenuItem_AllKill.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_AllKill.Text = "Убить всех";
            this.toolStripMenuItem_AllKill.Click += new System.EventHandler(this.toolStripMenuItem_AllKill_Click);
            // 
            // toolStripMenuItem_ClearStats
            // 
            this.toolStripMenuItem_ClearStats.Name = "toolStripMenuItem_ClearStats";
            this.toolStripMenuItem_ClearStats.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_ClearStats.Text = "Сбросить статистику";
            this.toolStripMenuItem_ClearStats.Click += new System.EventHandler(this.toolStripMenuItem_ClearStats_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(250, 6);
            // 
            // PauseOnToolStripMenuItem
            // 
            this.PauseOnToolStripMenuItem.Name = "PauseOnToolStripMenuItem";
            this.PauseOnToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.PauseOnToolStripMenuItem.Text = "Пауза";
            this.PauseOnToolStripMenuItem.Click += new System.EventHandler(this.PauseOnToolStripMenuItem_Click);
            // 
            // PauseOffToolStripMenuItem
            // 
            this.PauseOffToolStripMenuItem.Name = "PauseOffToolStripMenuItem";
            this.PauseOffToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.PauseOffToolStripMenuItem.Text = "Снять паузу";
            this.PauseOffToolStripMenuItem.Click += new System.EventHandler(this.PauseOffToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(250, 6);
            // 
            // GameManipulToolStripMenuItem
            // 
            this.GameManipulToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LoadGameFromFileToolStripMenuItem,
            this.SaveGameInFileToolStripMenuItem});
            this.GameManipulToolStripMenuItem.Name = "GameManipulToolStripMenuItem";
            this.GameManipulToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.GameManipulToolStripMenuItem.Text = "Игра";
            // 
            // LoadGameFromFileToolStripMenuItem
            // 
            this.LoadGameFromFileToolStripMenuItem.Name = "LoadGameFromFileToolStripMenuItem";
            this.LoadGameFromFileToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.LoadGameFromFileToolStripMenuItem.Text = "Загрузить игру из файла";
            // 
            // SaveGameInFileToolStripMenuItem
            // 
            this.SaveGameInFileToolStripMenuItem.Name = "SaveGameInFileToolStripMenuItem";
            this.SaveGameInFileToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.SaveGameInFileToolStripMenuItem.Text = "Сохранить игру в файл";
            // 
            // UpdListAllToolStripMenuItem
            // 
            this.UpdListAllToolStripMenuItem.Name = "UpdListAllToolStripMenuItem";
            this.UpdListAllToolStripMenuItem.Visible = false;
            this.UpdListAllToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.UpdListAllToolStripMenuItem.Text = "Обновить список";
            // 
            // UpdListAddPlayersToolStripMenuItem
            // 
            this.UpdListAddPlayersToolStripMenuItem.Name = "UpdListAddPlayersToolStripMenuItem";
            this.UpdListAddPlayersToolStripMenuItem.Visible = false;
            this.UpdListAddPlayersToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.UpdListAddPlayersToolStripMenuItem.Text = "Добавить новых игроков";
            // 
            // RecoverPlayerNamesToolStripMenuItem
            // 
            this.RecoverPlayerNamesToolStripMenuItem.Name = "RecoverPlayerNamesToolStripMenuItem";
            this.RecoverPlayerNamesToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.RecoverPlayerNamesToolStripMenuItem.Text = "Восстановить имена игроков";
            this.RecoverPlayerNamesToolStripMenuItem.Click += new System.EventHandler(this.RecoverPlayerNamesToolStripMenuItem_Click);
            // 
            // CalcSumStatToolStripMenuItem
            // 
            this.CalcSumStatToolStripMenuItem.Name = "CalcSumStatToolStripMenuItem";
            this.CalcSumStatToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.CalcSumStatToolStripMenuItem.Text = "Суммарная статистика";
            this.CalcSumStatToolStripMenuItem.Click += new System.EventHandler(this.CalcSumStatToolStripMenuItem_Click);
            // 
            // ClearPrResToolStripMenuItem
            // 
            this.ClearPrResToolStripMenuItem.Name = "ClearPrResToolStripMenuItem";
            this.ClearPrResToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.ClearPrResToolStripMenuItem.Text = "Сбросить промежуточные результаты";
            this.ClearPrResToolStripMenuItem.Click += new System.EventHandler(this.ClearPrResToolStripMenuItem_Click);
            // 
            // FragsSettingToolStripMenuItem
            // 
            this.FragsSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FuncManualChangeFragsToolStripMenuItem,
            this.FuncMinusFragKillBrotherToolStripMenuItem});
            this.FragsSettingToolStripMenuItem.Name = "FragsSettingToolStripMenuItem";
            this.FragsSettingToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.FragsSettingToolStripMenuItem.Text = "Настройка очков";
            // 
            // FuncManualChangeFragsToolStripMenuItem
            // 
            this.FuncManualChangeFragsToolStripMenuItem.Name = "FuncManualChangeFragsToolStripMenuItem";
            this.FuncManualChangeFragsToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.FuncManualChangeFragsToolStripMenuItem.CheckOnClick = true;
            this.FuncManualChangeFragsToolStripMenuItem.Text = "Ручное изменение очков";
            this.FuncManualChangeFragsToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.FuncManualChangeFragsToolStripMenuItem_CheckStateChanged);
            // 
            // FuncMinusFragKillBrotherToolStripMenuItem
            // 
            this.FuncMinusFragKillBrotherToolStripMenuItem.Name = "FuncMinusFragKillBrotherToolStripMenuItem";
            this.FuncMinusFragKillBrotherToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.FuncMinusFragKillBrotherToolStripMenuItem.CheckOnClick = true;
            this.FuncMinusFragKillBrotherToolStripMenuItem.Text = "Минус очко за убийство своего";
            this.FuncMinusFragKillBrotherToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.FuncMinusFragKillBrotherToolStripMenuItem_CheckStateChanged);
            // 
            // AutoSaveToolStripMenuItem
            // 
            this.AutoSaveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AutoSaveYesToolStripMenuItem,
            this.ClearAutoSaveToolStripMenuItem});
            this.AutoSaveToolStripMenuItem.Name = "AutoSaveToolStripMenuItem";
            this.AutoSaveToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.AutoSaveToolStripMenuItem.Text = "Автосохранение";
            // 
            // AutoSaveYesToolStripMenuItem
            // 
            this.AutoSaveYesToolStripMenuItem.Name = "AutoSaveYesToolStripMenuItem";
            this.AutoSaveYesToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.AutoSaveYesToolStripMenuItem.CheckOnClick = true;
            this.AutoSaveYesToolStripMenuItem.Text = "Автосохранять игру";
            this.AutoSaveYesToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.AutoSaveYesToolStripMenuItem_CheckStateChanged);
            // 
            // ClearAutoSaveToolStripMenuItem
            // 
            this.ClearAutoSaveToolStripMenuItem.Name = "ClearAutoSaveToolStripMenuItem";
            this.ClearAutoSaveToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.ClearAutoSaveToolStripMenuItem.Text = "Очистить автосохранение";
            this.ClearAutoSaveToolStripMenuItem.Click += new System.EventHandler(this.ClearAutoSaveToolStripMenuItem_Click);
            // 
            // ConfTempGamesToolStripMenuItem
            // 
            this.ConfTempGamesToolStripMenuItem.Name = "ConfTempGamesToolStripMenuItem";
            this.ConfTempGamesToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.ConfTempGamesToolStripMenuItem.Text = "Шаблоны игр";
            // 
            // NotFriedlyFairGameToolStripMenuItem
            // 
            this.NotFriedlyFairGameToolStripMenuItem.CheckOnClick = true;
            this.NotFriedlyFairGameToolStripMenuItem.Name = "NotFriedlyFairGameToolStripMenuItem";
            this.NotFriedlyFairGameToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.NotFriedlyFairGameToolStripMenuItem.Text = "Без огня по своим";
            this.NotFriedlyFairGameToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.NotFriedlyFairGameToolStripMenuItem_CheckStateChanged);
            // 
            // newGamestyleToolStripMenuItem
            // 
            this.newGamestyleToolStripMenuItem.Name = "newGamestyleToolStripMenuItem";
            this.newGamestyleToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.newGamestyleToolStripMenuItem.Text = "Новый вид статистики";
            this.newGamestyleToolStripMenuItem.Click += new System.EventHandler(this.newGamestyleToolStripMenuItem_Click);
            // 
            // NewStartGameToolStripMenuItem
            // 
            this.NewStartGameToolStripMenuItem.Name = "NewStartGameToolStripMenuItem";
            this.NewStartGameToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.NewStartGameToolStripMenuItem.Text = "Новый интерфейс игры";
            this.NewStartGameToolStripMenuItem.Click += new System.EventHandler(this.NewStartGameToolStripMenuItem_Click);
            // 
            // FiscaleLogToolStripMenuItem
            // 
            this.FiscaleLogToolStripMenuItem.Name = "FiscaleLogToolStripMenuItem";
            this.FiscaleLogToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.FiscaleLogToolStripMenuItem.Text = "Журнал игр";
            this.FiscaleLogToolStripMenuItem.Click += new System.EventHandler(this.FiscaleLogToolStripMenuItem_Click);
            // 
            // button_LightUpList
            // 
            this.button_LightUpList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_LightUpList.Location = new System.Drawing.Point(1050, 295);
            this.button_LightUpList.Name = "button_LightUpList";
            this.button_LightUpList.Size = new System.Drawing.Size(200, 35);
            this.button_LightUpList.TabIndex = 89;
            this.button_LightUpList.Text = "Подсветить";
            this.button_LightUpList.UseVisualStyleBackColor = false;
            this.button_LightUpList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_LightUpList.Click += new System.EventHandler(this.button_LightUpList_Click);
            // 
            // buttonGetConfig
            // 
            this.buttonGetConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGetConfig.Location = new System.Drawing.Point(1050, 340);
            this.buttonGetConfig.Name = "buttonGetConfig";
            this.buttonGetConfig.Size = new System.Drawing.Size(200, 35);
            this.buttonGetConfig.TabIndex = 90;
            this.buttonGetConfig.Text = "Обновить список";
            this.buttonGetConfig.UseVisualStyleBackColor = false;
            this.buttonGetConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGetConfig.Click += new System.EventHandler(this.buttonGetConfig_Click);
            // 
            // panel_menucg
            // 
            this.panel_menucg.Controls.Add(this.menuStrip_cg);
            this.panel_menucg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_menucg.Location = new System.Drawing.Point(1050, 385);
            this.panel_menucg.Name = "panel_menucg";
            this.panel_menucg.Size = new System.Drawing.Size(200, 35);
            this.panel_menucg.TabIndex = 91;
            // 
            // menuStrip_cg
            // 
            this.menuStrip_cg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_showconf});
            this.menuStrip_cg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip_cg.AutoSize = false;
            this.menuStrip_cg.BackColor = System.Drawing.Color.FromArgb(38, 82, 128);
            this.menuStrip_cg.ForeColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.menuStrip_cg.Padding = new System.Windows.Forms.Padding(0);
            this.menuStrip_cg.Name = "menuStrip_cg";
            this.menuStrip_cg.Size = new System.Drawing.Size(200, 35);
            this.menuStrip_cg.TabIndex = 92;
            // 
            // toolStripMenuItem_showconf
            // 
            this.toolStripMenuItem_showconf.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_showconfigweapon,
            this.toolStripSeparator6,
            this.toolStripMenuItem_showconfigdopdevice,
            this.GetConfiguratorToolStripMenuItem});
            this.toolStripMenuItem_showconf.Name = "toolStripMenuItem_showconf";
            this.toolStripMenuItem_showconf.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem_showconf.Text = "Настройка старта";
            // 
            // toolStripMenuItem_showconfigweapon
            // 
            this.toolStripMenuItem_showconfigweapon.Name = "toolStripMenuItem_showconfigweapon";
            this.toolStripMenuItem_showconfigweapon.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_showconfigweapon.Text = "Показать настройки оружия";
            this.toolStripMenuItem_showconfigweapon.Click += new System.EventHandler(this.toolStripMenuItem_showconfigweapon_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(250, 6);
            // 
            // toolStripMenuItem_showconfigdopdevice
            // 
            this.toolStripMenuItem_showconfigdopdevice.Name = "toolStripMenuItem_showconfigdopdevice";
            this.toolStripMenuItem_showconfigdopdevice.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_showconfigdopdevice.Text = "Доп. устройства";
            this.toolStripMenuItem_showconfigdopdevice.Click += new System.EventHandler(this.toolStripMenuItem_showconfigdopdevice_Click);
            // 
            // GetConfiguratorToolStripMenuItem
            // 
            this.GetConfiguratorToolStripMenuItem.Name = "GetConfiguratorToolStripMenuItem";
            this.GetConfiguratorToolStripMenuItem.Visible = false;
            this.GetConfiguratorToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.GetConfiguratorToolStripMenuItem.Text = "Конфигуратор";
            // 
            // button_ConfStart
            // 
            this.button_ConfStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ConfStart.Location = new System.Drawing.Point(1050, 385);
            this.button_ConfStart.Name = "button_ConfStart";
            this.button_ConfStart.Size = new System.Drawing.Size(200, 35);
            this.button_ConfStart.TabIndex = 93;
            this.button_ConfStart.Text = "Настройка старта";
            this.button_ConfStart.UseVisualStyleBackColor = false;
            this.button_ConfStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ConfStart.Click += new System.EventHandler(this.button_ConfStart_Click);
            // 
            // button_SaveLog
            // 
            this.button_SaveLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SaveLog.Location = new System.Drawing.Point(1050, 430);
            this.button_SaveLog.Name = "button_SaveLog";
            this.button_SaveLog.Size = new System.Drawing.Size(200, 35);
            this.button_SaveLog.TabIndex = 94;
            this.button_SaveLog.Text = "Сохранить отчёт";
            this.button_SaveLog.UseVisualStyleBackColor = false;
            this.button_SaveLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_SaveLog.Click += new System.EventHandler(this.button_SaveLog_Click);
            // 
            // buttonExitMenu
            // 
            this.buttonExitMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExitMenu.Location = new System.Drawing.Point(1050, 475);
            this.buttonExitMenu.Name = "buttonExitMenu";
            this.buttonExitMenu.Size = new System.Drawing.Size(200, 35);
            this.buttonExitMenu.TabIndex = 95;
            this.buttonExitMenu.Text = "Выход в меню";
            this.buttonExitMenu.UseVisualStyleBackColor = false;
            this.buttonExitMenu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExitMenu.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // panel_setting
            // 
            this.panel_setting.Controls.Add(this.menuStrip_setting);
            this.panel_setting.Controls.Add(this.menuStrip_config);
            this.panel_setting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_setting.Location = new System.Drawing.Point(1050, 520);
            this.panel_setting.Name = "panel_setting";
            this.panel_setting.Size = new System.Drawing.Size(200, 35);
            this.panel_setting.TabIndex = 96;
            // 
            // menuStrip_setting
            // 
            this.menuStrip_setting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NSettingToolStripMenuItem});
            this.menuStrip_setting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip_setting.AutoSize = false;
            this.menuStrip_setting.BackColor = System.Drawing.Color.FromArgb(38, 82, 128);
            this.menuStrip_setting.ForeColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.menuStrip_setting.Padding = new System.Windows.Forms.Padding(0);
            this.menuStrip_setting.Name = "menuStrip_setting";
            this.menuStrip_setting.Size = new System.Drawing.Size(200, 35);
            this.menuStrip_setting.TabIndex = 97;
            // 
            // NSettingToolStripMenuItem
            // 
            this.NSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_DamageShowN,
            this.toolStripComboBox_lifeN,
            this.toolStripMenuItem_TableEventN,
            this.toolStripMenuItem_ShowCommands,
            this.toolStripMenuItem_ShowBlinkingN,
            this.ToolStripMenuItem_ShowInGameTable,
            this.IndicationEventsToolStripMenuItem,
            this.AutoHideLabelTEToolStripMenuItem,
            this.SetVisOtherToolStripMenuItem});
            this.NSettingToolStripMenuItem.Name = "NSettingToolStripMenuItem";
            this.NSettingToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.NSettingToolStripMenuItem.Text = "Настройка отображения";
            // 
            // toolStripComboBox_DamageShowN
            // 
            this.toolStripComboBox_DamageShowN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_DamageShowN.Items.AddRange(new object[] {
            "Попадания и ранения",
            "Урон"});
            this.toolStripComboBox_DamageShowN.Name = "toolStripComboBox_DamageShowN";
            this.toolStripComboBox_DamageShowN.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_DamageShowN.MouseEnter += new System.EventHandler(this.toolStripComboBox_DamageShowN_MouseEnter);
            this.toolStripComboBox_DamageShowN.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_DamageShowN_SelectedIndexChanged);
            // 
            // toolStripComboBox_lifeN
            // 
            this.toolStripComboBox_lifeN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_lifeN.Items.AddRange(new object[] {
            "Жизни в процентах",
            "Жизни числом"});
            this.toolStripComboBox_lifeN.Name = "toolStripComboBox_lifeN";
            this.toolStripComboBox_lifeN.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_lifeN.MouseEnter += new System.EventHandler(this.toolStripComboBox_lifeN_MouseEnter);
            this.toolStripComboBox_lifeN.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_lifeN_SelectedIndexChanged);
            // 
            // toolStripMenuItem_TableEventN
            // 
            this.toolStripMenuItem_TableEventN.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_EventShowN,
            this.toolStripMenuItem_EventsShowN});
            this.toolStripMenuItem_TableEventN.Name = "toolStripMenuItem_TableEventN";
            this.toolStripMenuItem_TableEventN.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_TableEventN.Text = "Таблица событий";
            // 
            // toolStripComboBox_EventShowN
            // 
            this.toolStripComboBox_EventShowN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_EventShowN.Items.AddRange(new object[] {
            "Всплывающие события",
            "Таблица событий"});
            this.toolStripComboBox_EventShowN.Name = "toolStripComboBox_EventShowN";
            this.toolStripComboBox_EventShowN.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_EventShowN.MouseEnter += new System.EventHandler(this.toolStripComboBox_EventShowN_MouseEnter);
            this.toolStripComboBox_EventShowN.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_EventShowN_SelectedIndexChanged);
            // 
            // toolStripMenuItem_EventsShowN
            // 
            this.toolStripMenuItem_EventsShowN.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_DeathN,
            this.toolStripMenuItem_HitN,
            this.toolStripMenuItem_RevivalN,
            this.toolStripMenuItem_AddLife,
            this.rechargeEvToolStripMenuItem});
            this.toolStripMenuItem_EventsShowN.Name = "toolStripMenuItem_EventsShowN";
            this.toolStripMenuItem_EventsShowN.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_EventsShowN.Text = "Показывать события";
            // 
            // toolStripMenuItem_DeathN
            // 
            this.toolStripMenuItem_DeathN.CheckOnClick = true;
            this.toolStripMenuItem_DeathN.Name = "toolStripMenuItem_DeathN";
            this.toolStripMenuItem_DeathN.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_DeathN.Text = "Смерти";
            this.toolStripMenuItem_DeathN.CheckStateChanged += new System.EventHandler(this.toolStripMenuItem_DeathN_CheckStateChanged);
            // 
            // toolStripMenuItem_HitN
            // 
            this.toolStripMenuItem_HitN.CheckOnClick = true;
            this.toolStripMenuItem_HitN.Name = "toolStripMenuItem_HitN";
            this.toolStripMenuItem_HitN.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_HitN.Text = "Ранения";
            this.toolStripMenuItem_HitN.CheckStateChanged += new System.EventHandler(this.toolStripMenuItem_HitN_CheckStateChanged);
            // 
            // toolStripMenuItem_RevivalN
            // 
            this.toolStripMenuItem_RevivalN.CheckOnClick = true;
            this.toolStripMenuItem_RevivalN.Name = "toolStripMenuItem_RevivalN";
            this.toolStripMenuItem_RevivalN.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_RevivalN.Text = "Оживления";
            this.toolStripMenuItem_RevivalN.CheckStateChanged += new System.EventHandler(this.toolStripMenuItem_RevivalN_CheckStateChanged);
            // 
            // toolStripMenuItem_AddLife
            // 
            this.toolStripMenuItem_AddLife.CheckOnClick = true;
            this.toolStripMenuItem_AddLife.Name = "toolStripMenuItem_AddLife";
            this.toolStripMenuItem_AddLife.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_AddLife.Text = "Пополнение жизней";
            this.toolStripMenuItem_AddLife.CheckStateChanged += new System.EventHandler(this.toolStripMenuItem_AddLife_CheckStateChanged);
            // 
            // rechargeEvToolStripMenuItem
            // 
            this.rechargeEvToolStripMenuItem.CheckOnClick = true;
            this.rechargeEvToolStripMenuItem.Name = "rechargeEvToolStripMenuItem";
            this.rechargeEvToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.rechargeEvToolStripMenuItem.Text = "Перезарядка";
            this.rechargeEvToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.rechargeEvToolStripMenuItem_CheckStateChanged);
            // 
            // toolStripMenuItem_ShowCommands
            // 
            this.toolStripMenuItem_ShowCommands.CheckOnClick = true;
            this.toolStripMenuItem_ShowCommands.Name = "toolStripMenuItem_ShowCommands";
            this.toolStripMenuItem_ShowCommands.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_ShowCommands.Text = "Показывать команды";
            this.toolStripMenuItem_ShowCommands.CheckStateChanged += new System.EventHandler(this.toolStripMenuItem_ShowCommands_CheckStateChanged);
            // 
            // toolStripMenuItem_ShowBlinkingN
            // 
            this.toolStripMenuItem_ShowBlinkingN.CheckOnClick = true;
            this.toolStripMenuItem_ShowBlinkingN.Name = "toolStripMenuItem_ShowBlinkingN";
            this.toolStripMenuItem_ShowBlinkingN.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_ShowBlinkingN.Text = "Мигание строк";
            this.toolStripMenuItem_ShowBlinkingN.CheckStateChanged += new System.EventHandler(this.toolStripMenuItem_ShowBlinkingN_CheckStateChanged);
            // 
            // ToolStripMenuItem_ShowInGameTable
            // 
            this.ToolStripMenuItem_ShowInGameTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_ShowBattaryN,
            this.ToolStripMenuItem_Accuracy,
            this.ToolStripMenuItem_Revivals,
            this.ToolStripMenuItem_ControlPoint,
            this.ToolStripMenuItem_CountSpentCartridges,
            this.ToolStripMenuItemHits,
            this.ToolStripMenuItemInjured,
            this.ToolStripMenuItemLifes,
            this.ToolStripMenuItemKiller});
            this.ToolStripMenuItem_ShowInGameTable.Name = "ToolStripMenuItem_ShowInGameTable";
            this.ToolStripMenuItem_ShowInGameTable.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_ShowInGameTable.Text = "Показывать в таблице";
            // 
            // toolStripMenuItem_ShowBattaryN
            // 
            this.toolStripMenuItem_ShowBattaryN.CheckOnClick = true;
            this.toolStripMenuItem_ShowBattaryN.Name = "toolStripMenuItem_ShowBattaryN";
            this.toolStripMenuItem_ShowBattaryN.Size = new System.Drawing.Size(280, 22);
            this.toolStripMenuItem_ShowBattaryN.Text = "Батарея";
            this.toolStripMenuItem_ShowBattaryN.CheckStateChanged += new System.EventHandler(this.toolStripMenuItem_ShowBattaryN_CheckStateChanged);
            // 
            // ToolStripMenuItem_Accuracy
            // 
            this.ToolStripMenuItem_Accuracy.CheckOnClick = true;
            this.ToolStripMenuItem_Accuracy.Name = "ToolStripMenuItem_Accuracy";
            this.ToolStripMenuItem_Accuracy.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_Accuracy.Text = "Точность";
            this.ToolStripMenuItem_Accuracy.CheckStateChanged += new System.EventHandler(this.ToolStripMenuItem_Accuracy_CheckStateChanged);
            // 
            // ToolStripMenuItem_Revivals
            // 
            this.ToolStripMenuItem_Revivals.CheckOnClick = true;
            this.ToolStripMenuItem_Revivals.Name = "ToolStripMenuItem_Revivals";
            this.ToolStripMenuItem_Revivals.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_Revivals.Text = "Оживления";
            this.ToolStripMenuItem_Revivals.CheckStateChanged += new System.EventHandler(this.ToolStripMenuItem_Revivals_CheckStateChanged);
            // 
            // ToolStripMenuItem_ControlPoint
            // 
            this.ToolStripMenuItem_ControlPoint.Name = "ToolStripMenuItem_ControlPoint";
            this.ToolStripMenuItem_ControlPoint.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_ControlPoint.CheckOnClick = true;
            this.ToolStripMenuItem_ControlPoint.Text = "Контрольная точка";
            this.ToolStripMenuItem_ControlPoint.CheckStateChanged += new System.EventHandler(this.ToolStripMenuItem_ControlPoint_CheckStateChanged);
            // 
            // ToolStripMenuItem_CountSpentCartridges
            // 
            this.ToolStripMenuItem_CountSpentCartridges.Name = "ToolStripMenuItem_CountSpentCartridges";
            this.ToolStripMenuItem_CountSpentCartridges.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_CountSpentCartridges.CheckOnClick = true;
            this.ToolStripMenuItem_CountSpentCartridges.Text = "Израсходованные патроны";
            this.ToolStripMenuItem_CountSpentCartridges.CheckStateChanged += new System.EventHandler(this.ToolStripMenuItem_CountSpentCartridges_CheckStateChanged);
            // 
            // ToolStripMenuItemHits
            // 
            this.ToolStripMenuItemHits.Name = "ToolStripMenuItemHits";
            this.ToolStripMenuItemHits.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItemHits.CheckOnClick = true;
            this.ToolStripMenuItemHits.Text = "Попадания";
            this.ToolStripMenuItemHits.CheckStateChanged += new System.EventHandler(this.ToolStripMenuItemHits_CheckStateChanged);
            // 
            // ToolStripMenuItemInjured
            // 
            this.ToolStripMenuItemInjured.Name = "ToolStripMenuItemInjured";
            this.ToolStripMenuItemInjured.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItemInjured.CheckOnClick = true;
            this.ToolStripMenuItemInjured.Text = "Ранения";
            this.ToolStripMenuItemInjured.CheckStateChanged += new System.EventHandler(this.ToolStripMenuItemInjured_CheckStateChanged);
            // 
            // ToolStripMenuItemLifes
            // 
            this.ToolStripMenuItemLifes.Name = "ToolStripMenuItemLifes";
            this.ToolStripMenuItemLifes.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItemLifes.CheckOnClick = true;
            this.ToolStripMenuItemLifes.Text = "Жизни";
            this.ToolStripMenuItemLifes.CheckStateChanged += new System.EventHandler(this.ToolStripMenuItemLifes_CheckStateChanged);
            // 
            // ToolStripMenuItemKiller
            // 
            this.ToolStripMenuItemKiller.Name = "ToolStripMenuItemKiller";
            this.ToolStripMenuItemKiller.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItemKiller.CheckOnClick = true;
            this.ToolStripMenuItemKiller.Text = "Убийца";
            this.ToolStripMenuItemKiller.CheckStateChanged += new System.EventHandler(this.ToolStripMenuItemKiller_CheckStateChanged);
            // 
            // IndicationEventsToolStripMenuItem
            // 
            this.IndicationEventsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PopUpMessagesToolStripMenuItem});
            this.IndicationEventsToolStripMenuItem.Name = "IndicationEventsToolStripMenuItem";
            this.IndicationEventsToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.IndicationEventsToolStripMenuItem.Text = "Индикация событий";
            // 
            // PopUpMessagesToolStripMenuItem
            // 
            this.PopUpMessagesToolStripMenuItem.Name = "PopUpMessagesToolStripMenuItem";
            this.PopUpMessagesToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.PopUpMessagesToolStripMenuItem.CheckOnClick = true;
            this.PopUpMessagesToolStripMenuItem.Text = "Всплывающие сообщения";
            this.PopUpMessagesToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.PopUpMessagesToolStripMenuItem_CheckStateChanged);
            // 
            // AutoHideLabelTEToolStripMenuItem
            // 
            this.AutoHideLabelTEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox_AutoHideTEcount});
            this.AutoHideLabelTEToolStripMenuItem.Name = "AutoHideLabelTEToolStripMenuItem";
            this.AutoHideLabelTEToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.AutoHideLabelTEToolStripMenuItem.Text = "Автоскрытие таблицы событий";
            this.AutoHideLabelTEToolStripMenuItem.Click += new System.EventHandler(this.AutoHideLabelTEToolStripMenuItem_Click);
            // 
            // toolStripTextBox_AutoHideTEcount
            // 
            this.toolStripTextBox_AutoHideTEcount.Enabled = false;
            this.toolStripTextBox_AutoHideTEcount.Name = "toolStripTextBox_AutoHideTEcount";
            this.toolStripTextBox_AutoHideTEcount.Size = new System.Drawing.Size(200, 23);
            this.toolStripTextBox_AutoHideTEcount.Text = "10";
            // 
            // SetVisOtherToolStripMenuItem
            // 
            this.SetVisOtherToolStripMenuItem.Name = "SetVisOtherToolStripMenuItem";
            this.SetVisOtherToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.SetVisOtherToolStripMenuItem.Text = "Прочее";
            // 
            // menuStrip_config
            // 
            this.menuStrip_config.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingDisplayToolStripMenuItem});
            this.menuStrip_config.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_config.Name = "menuStrip_config";
            this.menuStrip_config.Size = new System.Drawing.Size(200, 24);
            this.menuStrip_config.TabIndex = 98;
            this.menuStrip_config.Visible = false;
            // 
            // SettingDisplayToolStripMenuItem
            // 
            this.SettingDisplayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_ShowBattary,
            this.toolStripComboBox_DamageShow,
            this.toolStripComboBox_life,
            this.TableEventToolStripMenuItem,
            this.ShowBlinking_ToolStripMenuItem,
            this.ShowCommandsToolStripMenuItem});
            this.SettingDisplayToolStripMenuItem.Name = "SettingDisplayToolStripMenuItem";
            this.SettingDisplayToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.SettingDisplayToolStripMenuItem.Text = "Настройка отображения";
            // 
            // ToolStripMenuItem_ShowBattary
            // 
            this.ToolStripMenuItem_ShowBattary.CheckOnClick = true;
            this.ToolStripMenuItem_ShowBattary.Name = "ToolStripMenuItem_ShowBattary";
            this.ToolStripMenuItem_ShowBattary.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_ShowBattary.Text = "Батарея";
            this.ToolStripMenuItem_ShowBattary.CheckStateChanged += new System.EventHandler(this.ToolStripMenuItem_ShowBattary_CheckStateChanged);
            // 
            // toolStripComboBox_DamageShow
            // 
            this.toolStripComboBox_DamageShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_DamageShow.Items.AddRange(new object[] {
            "Попадания и ранения",
            "Урон"});
            this.toolStripComboBox_DamageShow.Name = "toolStripComboBox_DamageShow";
            this.toolStripComboBox_DamageShow.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_DamageShow.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_DamageShow_SelectedIndexChanged);
            // 
            // toolStripComboBox_life
            // 
            this.toolStripComboBox_life.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_life.Items.AddRange(new object[] {
            "Жизни в процентах",
            "Жизни числом"});
            this.toolStripComboBox_life.Name = "toolStripComboBox_life";
            this.toolStripComboBox_life.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_life.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_life_SelectedIndexChanged);
            // 
            // TableEventToolStripMenuItem
            // 
            this.TableEventToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_EventShow,
            this.EventsShowToolStripMenuItem});
            this.TableEventToolStripMenuItem.Name = "TableEventToolStripMenuItem";
            this.TableEventToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.TableEventToolStripMenuItem.Text = "Таблица событий";
            // 
            // toolStripComboBox_EventShow
            // 
            this.toolStripComboBox_EventShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_EventShow.Items.AddRange(new object[] {
            "Всплывающие события",
            "Таблица событий"});
            this.toolStripComboBox_EventShow.Name = "toolStripComboBox_EventShow";
            this.toolStripComboBox_EventShow.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_EventShow.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_EventShow_SelectedIndexChanged);
            // 
            // EventsShowToolStripMenuItem
            // 
            this.EventsShowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeathToolStripMenuItem,
            this.HitToolStripMenuItem,
            this.RevivalToolStripMenuItem,
            this.AddLifeToolStripMenuItem});
            this.EventsShowToolStripMenuItem.Name = "EventsShowToolStripMenuItem";
            this.EventsShowToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.EventsShowToolStripMenuItem.Text = "Показывать события";
            // 
            // DeathToolStripMenuItem
            // 
            this.DeathToolStripMenuItem.CheckOnClick = true;
            this.DeathToolStripMenuItem.Name = "DeathToolStripMenuItem";
            this.DeathToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.DeathToolStripMenuItem.Text = "Смерти";
            this.DeathToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.DeathToolStripMenuItem_CheckStateChanged);
            // 
            // HitToolStripMenuItem
            // 
            this.HitToolStripMenuItem.CheckOnClick = true;
            this.HitToolStripMenuItem.Name = "HitToolStripMenuItem";
            this.HitToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.HitToolStripMenuItem.Text = "Ранения";
            this.HitToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.HitToolStripMenuItem_CheckStateChanged);
            // 
            // RevivalToolStripMenuItem
            // 
            this.RevivalToolStripMenuItem.CheckOnClick = true;
            this.RevivalToolStripMenuItem.Name = "RevivalToolStripMenuItem";
            this.RevivalToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.RevivalToolStripMenuItem.Text = "Оживления";
            this.RevivalToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.RevivalToolStripMenuItem_CheckStateChanged);
            // 
            // AddLifeToolStripMenuItem
            // 
            this.AddLifeToolStripMenuItem.CheckOnClick = true;
            this.AddLifeToolStripMenuItem.Name = "AddLifeToolStripMenuItem";
            this.AddLifeToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.AddLifeToolStripMenuItem.Text = "Пополнение жизней";
            this.AddLifeToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.AddLifeToolStripMenuItem_CheckStateChanged);
            // 
            // ShowBlinking_ToolStripMenuItem
            // 
            this.ShowBlinking_ToolStripMenuItem.CheckOnClick = true;
            this.ShowBlinking_ToolStripMenuItem.Name = "ShowBlinking_ToolStripMenuItem";
            this.ShowBlinking_ToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.ShowBlinking_ToolStripMenuItem.Text = "Мигание строк";
            this.ShowBlinking_ToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ShowBlinking_ToolStripMenuItem_CheckStateChanged);
            // 
            // ShowCommandsToolStripMenuItem
            // 
            this.ShowCommandsToolStripMenuItem.CheckOnClick = true;
            this.ShowCommandsToolStripMenuItem.Name = "ShowCommandsToolStripMenuItem";
            this.ShowCommandsToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.ShowCommandsToolStripMenuItem.Text = "Показывать команды";
            this.ShowCommandsToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ShowCommandsToolStripMenuItem_CheckStateChanged);
            // 
            // panel_gamekind
            // 
            this.panel_gamekind.Controls.Add(this.comboBox_gamekind);
            this.panel_gamekind.Controls.Add(this.label_tempgamechange);
            this.panel_gamekind.Controls.Add(this.label_tempgame);
            this.panel_gamekind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_gamekind.Location = new System.Drawing.Point(1050, 560);
            this.panel_gamekind.Name = "panel_gamekind";
            this.panel_gamekind.Size = new System.Drawing.Size(200, 50);
            this.panel_gamekind.TabIndex = 99;
            // 
            // comboBox_gamekind
            // 
            this.comboBox_gamekind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_gamekind.Items.AddRange(new object[] {
            "Командная игра",
            "Каждый сам за себя",
            "Зомби"});
            this.comboBox_gamekind.Location = new System.Drawing.Point(0, 25);
            this.comboBox_gamekind.Name = "comboBox_gamekind";
            this.comboBox_gamekind.Size = new System.Drawing.Size(200, 24);
            this.comboBox_gamekind.TabIndex = 100;
            this.comboBox_gamekind.Visible = false;
            this.comboBox_gamekind.SelectedIndexChanged += new System.EventHandler(this.comboBox_gamekind_SelectedIndexChanged);
            // 
            // label_tempgamechange
            // 
            this.label_tempgamechange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_tempgamechange.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_tempgamechange.ForeColor = System.Drawing.Color.FromArgb(38, 82, 128);
            this.label_tempgamechange.Location = new System.Drawing.Point(0, 25);
            this.label_tempgamechange.Name = "label_tempgamechange";
            this.label_tempgamechange.Size = new System.Drawing.Size(200, 25);
            this.label_tempgamechange.TabIndex = 101;
            this.label_tempgamechange.Text = "Сменить шаблон игры";
            this.label_tempgamechange.AutoSize = false;
            this.label_tempgamechange.Click += new System.EventHandler(this.label_tempgamechange_Click);
            // 
            // label_tempgame
            // 
            this.label_tempgame.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_tempgame.Location = new System.Drawing.Point(0, 0);
            this.label_tempgame.Name = "label_tempgame";
            this.label_tempgame.Size = new System.Drawing.Size(200, 25);
            this.label_tempgame.TabIndex = 102;
            this.label_tempgame.AutoSize = false;
            // 
            // button_FinishGame
            // 
            this.button_FinishGame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_FinishGame.Location = new System.Drawing.Point(1050, 620);
            this.button_FinishGame.Name = "button_FinishGame";
            this.button_FinishGame.Size = new System.Drawing.Size(200, 35);
            this.button_FinishGame.TabIndex = 103;
            this.button_FinishGame.Text = "Закончить игру";
            this.button_FinishGame.UseVisualStyleBackColor = false;
            this.button_FinishGame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_FinishGame.Click += new System.EventHandler(this.button_FinishGame_Click);
            // 
            // label_toWServ
            // 
            this.label_toWServ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_toWServ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_toWServ.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_toWServ.Location = new System.Drawing.Point(1050, 660);
            this.label_toWServ.Name = "label_toWServ";
            this.label_toWServ.Size = new System.Drawing.Size(200, 20);
            this.label_toWServ.TabIndex = 104;
            this.label_toWServ.Text = "Выгрузить статистику на сервер";
            this.label_toWServ.AutoSize = false;
            this.label_toWServ.Visible = false;
            this.label_toWServ.Click += new System.EventHandler(this.label_toWServ_Click);
            // 
            // buttonClearStats
            // 
            this.buttonClearStats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearStats.Location = new System.Drawing.Point(1050, 295);
            this.buttonClearStats.Name = "buttonClearStats";
            this.buttonClearStats.Size = new System.Drawing.Size(200, 35);
            this.buttonClearStats.TabIndex = 105;
            this.buttonClearStats.Text = "Сбросить статистику";
            this.buttonClearStats.UseVisualStyleBackColor = false;
            this.buttonClearStats.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClearStats.Visible = false;
            this.buttonClearStats.Click += new System.EventHandler(this.buttonClearStats_Click);
            // 
            // buttonNewRound
            // 
            this.buttonNewRound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewRound.Location = new System.Drawing.Point(1050, 250);
            this.buttonNewRound.Name = "buttonNewRound";
            this.buttonNewRound.Size = new System.Drawing.Size(200, 35);
            this.buttonNewRound.TabIndex = 106;
            this.buttonNewRound.Text = "Новый раунд";
            this.buttonNewRound.UseVisualStyleBackColor = false;
            this.buttonNewRound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNewRound.Visible = false;
            this.buttonNewRound.Click += new System.EventHandler(this.buttonNewRound_Click);
            // 
            // buttonRespawn
            // 
            this.buttonRespawn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRespawn.Location = new System.Drawing.Point(1050, 430);
            this.buttonRespawn.Name = "buttonRespawn";
            this.buttonRespawn.Size = new System.Drawing.Size(200, 35);
            this.buttonRespawn.TabIndex = 107;
            this.buttonRespawn.Text = "Оживить";
            this.buttonRespawn.UseVisualStyleBackColor = false;
            this.buttonRespawn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRespawn.Visible = false;
            this.buttonRespawn.Click += new System.EventHandler(this.buttonRespawn_Click);
            // 
            // button_xmlexport
            // 
            this.button_xmlexport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_xmlexport.Location = new System.Drawing.Point(1050, 700);
            this.button_xmlexport.Name = "button_xmlexport";
            this.button_xmlexport.Size = new System.Drawing.Size(200, 25);
            this.button_xmlexport.TabIndex = 108;
            this.button_xmlexport.Text = "Экспорт XML";
            this.button_xmlexport.UseVisualStyleBackColor = false;
            this.button_xmlexport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_xmlexport.Visible = false;
            this.button_xmlexport.Click += new System.EventHandler(this.button_xmlexport_Click);
            // 
            // button_vkpost
            // 
            this.button_vkpost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_vkpost.Location = new System.Drawing.Point(1050, 700);
            this.button_vkpost.Name = "button_vkpost";
            this.button_vkpost.Size = new System.Drawing.Size(200, 25);
            this.button_vkpost.TabIndex = 109;
            this.button_vkpost.Text = "ВКонтакте";
            this.button_vkpost.UseVisualStyleBackColor = false;
            this.button_vkpost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_vkpost.Visible = false;
            this.button_vkpost.Click += new System.EventHandler(this.button_vkpost_Click);
            // 
            // textBox_test
            // 
            this.textBox_test.Multiline = true;
            this.textBox_test.Location = new System.Drawing.Point(10, 10);
            this.textBox_test.Name = "textBox_test";
            this.textBox_test.Size = new System.Drawing.Size(300, 100);
            this.textBox_test.TabIndex = 110;
            this.textBox_test.Visible = false;
            // 
            // panelTimer
            // 
            this.panelTimer.Controls.Add(this.button_reloadtimer);
            this.panelTimer.Controls.Add(this.buttonResetTimer);
            this.panelTimer.Controls.Add(this.labelTimer);
            this.panelTimer.Controls.Add(this.panel_settimergame);
            this.panelTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTimer.Location = new System.Drawing.Point(1040, 704);
            this.panelTimer.Name = "panelTimer";
            this.panelTimer.Size = new System.Drawing.Size(220, 75);
            this.panelTimer.TabIndex = 111;
            // 
            // button_reloadtimer
            // 
            this.button_reloadtimer.Location = new System.Drawing.Point(10, 42);
            this.button_reloadtimer.Name = "button_reloadtimer";
            this.button_reloadtimer.Size = new System.Drawing.Size(200, 28);
            this.button_reloadtimer.TabIndex = 112;
            this.button_reloadtimer.Text = "Перезапустить таймер";
            this.button_reloadtimer.UseVisualStyleBackColor = false;
            this.button_reloadtimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_reloadtimer.Visible = false;
            this.button_reloadtimer.Click += new System.EventHandler(this.button_reloadtimer_Click);
            // 
            // buttonResetTimer
            // 
            this.buttonResetTimer.Location = new System.Drawing.Point(10, 42);
            this.buttonResetTimer.Name = "buttonResetTimer";
            this.buttonResetTimer.Size = new System.Drawing.Size(200, 28);
            this.buttonResetTimer.TabIndex = 113;
            this.buttonResetTimer.Text = "Сбросить таймер";
            this.buttonResetTimer.UseVisualStyleBackColor = false;
            this.buttonResetTimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonResetTimer.Visible = false;
            this.buttonResetTimer.Click += new System.EventHandler(this.buttonResetTimer_Click);
            // 
            // labelTimer
            // 
            this.labelTimer.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTimer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTimer.Location = new System.Drawing.Point(0, 0);
            this.labelTimer.Name = "labelTimer";
            this.labelTimer.Size = new System.Drawing.Size(220, 40);
            this.labelTimer.TabIndex = 114;
            this.labelTimer.Text = "00 : 00 : 00";
            this.labelTimer.AutoSize = false;
            // 
            // panel_settimergame
            // 
            this.panel_settimergame.Controls.Add(this.button_timerset);
            this.panel_settimergame.Controls.Add(this.button_settimer);
            this.panel_settimergame.Controls.Add(this.numericUpDown_minutegame);
            this.panel_settimergame.Controls.Add(this.label_gameminute);
            this.panel_settimergame.Controls.Add(this.checkBox_istimergame);
            this.panel_settimergame.Location = new System.Drawing.Point(0, 0);
            this.panel_settimergame.Name = "panel_settimergame";
            this.panel_settimergame.Size = new System.Drawing.Size(220, 75);
            this.panel_settimergame.TabIndex = 115;
            this.panel_settimergame.Visible = false;
            // 
            // button_timerset
            // 
            this.button_timerset.Location = new System.Drawing.Point(5, 50);
            this.button_timerset.Name = "button_timerset";
            this.button_timerset.Size = new System.Drawing.Size(210, 23);
            this.button_timerset.TabIndex = 116;
            this.button_timerset.Text = "Таймер";
            this.button_timerset.UseVisualStyleBackColor = false;
            this.button_timerset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_timerset.Visible = false;
            // 
            // button_settimer
            // 
            this.button_settimer.Location = new System.Drawing.Point(165, 24);
            this.button_settimer.Name = "button_settimer";
            this.button_settimer.Size = new System.Drawing.Size(50, 23);
            this.button_settimer.TabIndex = 117;
            this.button_settimer.Text = "OK";
            this.button_settimer.UseVisualStyleBackColor = false;
            this.button_settimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // 
            // numericUpDown_minutegame
            // 
            this.numericUpDown_minutegame.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.numericUpDown_minutegame.Location = new System.Drawing.Point(100, 25);
            this.numericUpDown_minutegame.Name = "numericUpDown_minutegame";
            this.numericUpDown_minutegame.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_minutegame.TabIndex = 118;
            // 
            // label_gameminute
            // 
            this.label_gameminute.Location = new System.Drawing.Point(5, 27);
            this.label_gameminute.Name = "label_gameminute";
            this.label_gameminute.Size = new System.Drawing.Size(90, 20);
            this.label_gameminute.TabIndex = 119;
            this.label_gameminute.Text = "минут";
            this.label_gameminute.AutoSize = false;
            // 
            // checkBox_istimergame
            // 
            this.checkBox_istimergame.Location = new System.Drawing.Point(5, 3);
            this.checkBox_istimergame.Name = "checkBox_istimergame";
            this.checkBox_istimergame.Size = new System.Drawing.Size(210, 20);
            this.checkBox_istimergame.TabIndex = 120;
            this.checkBox_istimergame.Text = "Игра на время";
            // 
            // panelPicture
            // 
            this.panelPicture.Controls.Add(this.pictureBoxSound);
            this.panelPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPicture.Location = new System.Drawing.Point(1251, 752);
            this.panelPicture.Name = "panelPicture";
            this.panelPicture.Size = new System.Drawing.Size(22, 20);
            this.panelPicture.TabIndex = 121;
            this.panelPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPicture_Paint);
            // 
            // pictureBoxSound
            // 
            this.pictureBoxSound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxSound.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSound.Name = "pictureBoxSound";
            this.pictureBoxSound.Size = new System.Drawing.Size(22, 20);
            this.pictureBoxSound.TabIndex = 122;
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.labelInfo);
            this.panelStatus.Controls.Add(this.panelProgress);
            this.panelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelStatus.Location = new System.Drawing.Point(0, 775);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(1280, 24);
            this.panelStatus.TabIndex = 123;
            this.panelStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.panelStatus_Paint);
            // 
            // labelInfo
            // 
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelInfo.Location = new System.Drawing.Point(0, 4);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(1280, 20);
            this.labelInfo.TabIndex = 124;
            this.labelInfo.Text = "Не удалось обнаружить устройство.";
            this.labelInfo.AutoSize = false;
            // 
            // panelProgress
            // 
            this.panelProgress.BackColor = System.Drawing.Color.FromArgb(87, 131, 177);
            this.panelProgress.Location = new System.Drawing.Point(0, 0);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(0, 4);
            this.panelProgress.TabIndex = 125;
            // 
            // splitContainer_tables
            // 
            this.splitContainer_tables.Panel1.Controls.Add(this.panel_waiting);
            this.splitContainer_tables.Panel1.Controls.Add(this.dataGridView_Game);
            this.splitContainer_tables.Panel2.Controls.Add(this.dataGridView_Events);
            this.splitContainer_tables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer_tables.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer_tables.SplitterDistance = 560;
            this.splitContainer_tables.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer_tables.Location = new System.Drawing.Point(0, -1);
            this.splitContainer_tables.Name = "splitContainer_tables";
            this.splitContainer_tables.Size = new System.Drawing.Size(1020, 781);
            this.splitContainer_tables.TabIndex = 126;
            this.splitContainer_tables.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_tables_SplitterMoved);
            this.splitContainer_tables.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainer_tables_SplitterMoving);
            // 
            // panel_waiting
            // 
            this.panel_waiting.Controls.Add(this.label_cancelFG);
            this.panel_waiting.Controls.Add(this.pictureBox_loader);
            this.panel_waiting.BackColor = System.Drawing.Color.White;
            this.panel_waiting.Location = new System.Drawing.Point(0, 30);
            this.panel_waiting.Name = "panel_waiting";
            this.panel_waiting.Size = new System.Drawing.Size(600, 400);
            this.panel_waiting.TabIndex = 127;
            this.panel_waiting.Visible = false;
            // 
            // label_cancelFG
            // 
            this.label_cancelFG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_cancelFG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_cancelFG.Location = new System.Drawing.Point(250, 270);
            this.label_cancelFG.Name = "label_cancelFG";
            this.label_cancelFG.Size = new System.Drawing.Size(100, 20);
            this.label_cancelFG.TabIndex = 128;
            this.label_cancelFG.Text = "Отмена";
            this.label_cancelFG.AutoSize = false;
            this.label_cancelFG.Click += new System.EventHandler(this.label_cancelFG_Click);
            // 
            // pictureBox_loader
            // 
            this.pictureBox_loader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_loader.Location = new System.Drawing.Point(268, 168);
            this.pictureBox_loader.Name = "pictureBox_loader";
            this.pictureBox_loader.Size = new System.Drawing.Size(64, 64);
            this.pictureBox_loader.TabIndex = 129;
            // 
            // dataGridView_Game
            // 
            this.dataGridView_Game.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Game.AllowUserToAddRows = false;
            this.dataGridView_Game.AllowUserToDeleteRows = false;
            this.dataGridView_Game.AllowUserToResizeRows = false;
            this.dataGridView_Game.AutoGenerateColumns = false;
            this.dataGridView_Game.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Game.RowHeadersVisible = false;
            this.dataGridView_Game.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Game.MultiSelect = false;
            this.dataGridView_Game.ReadOnly = false;
            this.dataGridView_Game.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Game.EnableHeadersVisualStyles = false;
            this.dataGridView_Game.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(82, 125, 170);
            this.dataGridView_Game.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
            this.dataGridView_Game.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dataGridView_Game.RowTemplate.Height = 26;
            this.dataGridView_Game.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id_player,
            this.NameOrCommand,
            this.color,
            this.Frags,
            this.hit,
            this.Death,
            this.Injured,
            this.Revival,
            this.Life,
            this.Killer,
            this.Accuracy,
            this.ControlPoint,
            this.count_spent_cartridges,
            this.Battery,
            this.v});
            this.dataGridView_Game.DataMember = "TablePayers";
            this.dataGridView_Game.DataSource = this.dataSetGame;
            this.dataGridView_Game.Name = "dataGridView_Game";
            this.dataGridView_Game.Size = new System.Drawing.Size(1018, 560);
            this.dataGridView_Game.TabIndex = 130;
            this.dataGridView_Game.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Game_CellDoubleClick);
            this.dataGridView_Game.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Game_CellMouseClick);
            this.dataGridView_Game.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Game_ColumnHeaderMouseClick);
            this.dataGridView_Game.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView_Game_MouseClick);
            // 
            // dataGridView_Events
            // 
            this.dataGridView_Events.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Events.AllowUserToAddRows = false;
            this.dataGridView_Events.AllowUserToDeleteRows = false;
            this.dataGridView_Events.AllowUserToResizeRows = false;
            this.dataGridView_Events.AutoGenerateColumns = false;
            this.dataGridView_Events.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Events.RowHeadersVisible = false;
            this.dataGridView_Events.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Events.MultiSelect = false;
            this.dataGridView_Events.ReadOnly = true;
            this.dataGridView_Events.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Events.ContextMenuStrip = this.contextMenuStrip_logevents;
            this.dataGridView_Events.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.timeDataGridViewTextBoxColumn,
            this.Column1});
            this.dataGridView_Events.DataMember = "Events";
            this.dataGridView_Events.DataSource = this.dataSetEvents;
            this.dataGridView_Events.Name = "dataGridView_Events";
            this.dataGridView_Events.Size = new System.Drawing.Size(1018, 215);
            this.dataGridView_Events.TabIndex = 131;
            // 
            // id_player
            // 
            this.id_player.DataPropertyName = "Id";
            this.id_player.HeaderText = "ID";
            this.id_player.Name = "id_player";
            this.id_player.Width = 40;
            this.id_player.ReadOnly = true;
            this.id_player.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NameOrCommand
            // 
            this.NameOrCommand.DataPropertyName = "Name";
            this.NameOrCommand.HeaderText = "Команда/Игрок";
            this.NameOrCommand.Name = "NameOrCommand";
            this.NameOrCommand.Width = 200;
            this.NameOrCommand.ReadOnly = true;
            this.NameOrCommand.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // color
            // 
            this.color.DataPropertyName = "Color";
            this.color.HeaderText = "";
            this.color.Name = "color";
            this.color.Width = 30;
            this.color.Visible = false;
            this.color.ReadOnly = true;
            this.color.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Frags
            // 
            this.Frags.DataPropertyName = "Frags";
            this.Frags.HeaderText = "Очки";
            this.Frags.Name = "Frags";
            this.Frags.Width = 70;
            this.Frags.ReadOnly = true;
            this.Frags.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hit
            // 
            this.hit.DataPropertyName = "Hit";
            this.hit.HeaderText = "Урон нанёс";
            this.hit.Name = "hit";
            this.hit.Width = 80;
            this.hit.ReadOnly = true;
            this.hit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Death
            // 
            this.Death.DataPropertyName = "Death";
            this.Death.HeaderText = "Смерти";
            this.Death.Name = "Death";
            this.Death.Width = 70;
            this.Death.ReadOnly = true;
            this.Death.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Injured
            // 
            this.Injured.DataPropertyName = "Injured";
            this.Injured.HeaderText = "Урон принял";
            this.Injured.Name = "Injured";
            this.Injured.Width = 80;
            this.Injured.ReadOnly = true;
            this.Injured.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Revival
            // 
            this.Revival.DataPropertyName = "Revival";
            this.Revival.HeaderText = "Оживления";
            this.Revival.Name = "Revival";
            this.Revival.Width = 80;
            this.Revival.ReadOnly = true;
            this.Revival.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Life
            // 
            this.Life.DataPropertyName = "Life";
            this.Life.HeaderText = "Жизни";
            this.Life.Name = "Life";
            this.Life.Width = 80;
            this.Life.ReadOnly = true;
            this.Life.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Killer
            // 
            this.Killer.DataPropertyName = "Killer";
            this.Killer.HeaderText = "Убийца";
            this.Killer.Name = "Killer";
            this.Killer.Width = 150;
            this.Killer.ReadOnly = true;
            this.Killer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Accuracy
            // 
            this.Accuracy.DataPropertyName = "Accuracy";
            this.Accuracy.HeaderText = "Точность";
            this.Accuracy.Name = "Accuracy";
            this.Accuracy.Width = 80;
            this.Accuracy.ReadOnly = true;
            this.Accuracy.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ControlPoint
            // 
            this.ControlPoint.DataPropertyName = "control_point";
            this.ControlPoint.HeaderText = "КТ";
            this.ControlPoint.Name = "ControlPoint";
            this.ControlPoint.Width = 90;
            this.ControlPoint.ReadOnly = true;
            this.ControlPoint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // count_spent_cartridges
            // 
            this.count_spent_cartridges.DataPropertyName = "count_spent_cartridges";
            this.count_spent_cartridges.HeaderText = "Патроны";
            this.count_spent_cartridges.Name = "count_spent_cartridges";
            this.count_spent_cartridges.Width = 90;
            this.count_spent_cartridges.ReadOnly = true;
            this.count_spent_cartridges.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Battery
            // 
            this.Battery.DataPropertyName = "Battery";
            this.Battery.HeaderText = "Батарея";
            this.Battery.Name = "Battery";
            this.Battery.Width = 90;
            this.Battery.ReadOnly = true;
            this.Battery.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // v
            // 
            this.v.DataPropertyName = "v";
            this.v.HeaderText = "";
            this.v.Name = "v";
            this.v.Width = 20;
            this.v.ReadOnly = true;
            this.v.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // timeDataGridViewTextBoxColumn
            // 
            this.timeDataGridViewTextBoxColumn.DataPropertyName = "Time";
            this.timeDataGridViewTextBoxColumn.HeaderText = "Время";
            this.timeDataGridViewTextBoxColumn.Name = "timeDataGridViewTextBoxColumn";
            this.timeDataGridViewTextBoxColumn.Width = 150;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Message";
            this.Column1.HeaderText = "Событие";
            this.Column1.Name = "Column1";
            this.Column1.Width = 600;
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "id";
            this.idDataGridViewTextBoxColumn.HeaderText = "ID";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.Width = 80;
            // 
            // ShowName
            // 
            this.ShowName.DataPropertyName = "name";
            this.ShowName.HeaderText = "Имя";
            this.ShowName.Name = "ShowName";
            this.ShowName.Width = 400;
            this.ShowName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IndicateToolStripMenuItem,
            this.SetName_ToolStripMenuItem,
            this.TransferToTheTeamToolStripMenuItem,
            this.ToolStripMenuItem_ConfForGamer,
            this.ToolStripMenuItem_ConfForGamerCommand,
            this.ToolStripMenuItem_KillGamer,
            this.ToolStripMenuItem_RevivalGamer,
            this.toolStripSeparator4,
            this.ChangeFragsToolStripMenuItem,
            this.PersonalCardToolStripMenuItem,
            this.StatMigrateToolStripMenuItem,
            this.avatarToolStripMenuItem,
            this.GetPlayerFromDBToolStripMenuItem,
            this.GetTeamFromDBToolStripMenuItem,
            this.toolStripSeparator5,
            this.DeletePlayerToolStripMenuItem,
            this.AddPlayerToolStripMenuItem,
            this.DopActionToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(300, 26);
            this.contextMenuStrip.Opened += new System.EventHandler(this.contextMenuStrip_Opened);
            // 
            // IndicateToolStripMenuItem
            // 
            this.IndicateToolStripMenuItem.Name = "IndicateToolStripMenuItem";
            this.IndicateToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.IndicateToolStripMenuItem.Text = "Подсветить";
            this.IndicateToolStripMenuItem.Click += new System.EventHandler(this.changeIdToolStripMenuItem_Click);
            // 
            // SetName_ToolStripMenuItem
            // 
            this.SetName_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox_vrlabel,
            this.toolStripTextBox_vr,
            this.toolStripTextBox_CommandLabel,
            this.toolStripComboBox_GameCommands,
            this.toolStripTextBox_GamerLabel,
            this.toolStripComboBox_Gamers});
            this.SetName_ToolStripMenuItem.Name = "SetName_ToolStripMenuItem";
            this.SetName_ToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.SetName_ToolStripMenuItem.Text = "Задать имя";
            this.SetName_ToolStripMenuItem.DropDownClosed += new System.EventHandler(this.SetName_ToolStripMenuItem_DropDownClosed);
            // 
            // toolStripTextBox_vrlabel
            // 
            this.toolStripTextBox_vrlabel.Name = "toolStripTextBox_vrlabel";
            this.toolStripTextBox_vrlabel.ReadOnly = true;
            this.toolStripTextBox_vrlabel.Size = new System.Drawing.Size(200, 23);
            this.toolStripTextBox_vrlabel.Text = "Время раунда";
            // 
            // toolStripTextBox_vr
            // 
            this.toolStripTextBox_vr.Name = "toolStripTextBox_vr";
            this.toolStripTextBox_vr.Size = new System.Drawing.Size(200, 23);
            this.toolStripTextBox_vr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_vr_KeyUp);
            this.toolStripTextBox_vr.TextChanged += new System.EventHandler(this.toolStripTextBox_vr_TextChanged);
            // 
            // toolStripTextBox_CommandLabel
            // 
            this.toolStripTextBox_CommandLabel.Name = "toolStripTextBox_CommandLabel";
            this.toolStripTextBox_CommandLabel.ReadOnly = true;
            this.toolStripTextBox_CommandLabel.Size = new System.Drawing.Size(200, 23);
            this.toolStripTextBox_CommandLabel.Text = "Название команды";
            // 
            // toolStripComboBox_GameCommands
            // 
            this.toolStripComboBox_GameCommands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_GameCommands.Name = "toolStripComboBox_GameCommands";
            this.toolStripComboBox_GameCommands.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_GameCommands.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_GameCommands_SelectedIndexChanged);
            // 
            // toolStripTextBox_GamerLabel
            // 
            this.toolStripTextBox_GamerLabel.Name = "toolStripTextBox_GamerLabel";
            this.toolStripTextBox_GamerLabel.ReadOnly = true;
            this.toolStripTextBox_GamerLabel.Size = new System.Drawing.Size(200, 23);
            this.toolStripTextBox_GamerLabel.Text = "Имя игрока";
            // 
            // toolStripComboBox_Gamers
            // 
            this.toolStripComboBox_Gamers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Gamers.Name = "toolStripComboBox_Gamers";
            this.toolStripComboBox_Gamers.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_Gamers.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_Gamers_SelectedIndexChanged);
            // 
            // TransferToTheTeamToolStripMenuItem
            // 
            this.TransferToTheTeamToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_TransferToTheTeam});
            this.TransferToTheTeamToolStripMenuItem.Name = "TransferToTheTeamToolStripMenuItem";
            this.TransferToTheTeamToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.TransferToTheTeamToolStripMenuItem.Text = "Перевести в команду";
            // 
            // toolStripComboBox_TransferToTheTeam
            // 
            this.toolStripComboBox_TransferToTheTeam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_TransferToTheTeam.Name = "toolStripComboBox_TransferToTheTeam";
            this.toolStripComboBox_TransferToTheTeam.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_TransferToTheTeam.Click += new System.EventHandler(this.toolStripComboBox_TransferToTheTeam_Click);
            this.toolStripComboBox_TransferToTheTeam.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_TransferToTheTeam_SelectedIndexChanged);
            // 
            // ToolStripMenuItem_ConfForGamer
            // 
            this.ToolStripMenuItem_ConfForGamer.Name = "ToolStripMenuItem_ConfForGamer";
            this.ToolStripMenuItem_ConfForGamer.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_ConfForGamer.Text = "Настройка оружия игрока";
            this.ToolStripMenuItem_ConfForGamer.Click += new System.EventHandler(this.ToolStripMenuItem_ConfForGamer_Click);
            // 
            // ToolStripMenuItem_ConfForGamerCommand
            // 
            this.ToolStripMenuItem_ConfForGamerCommand.Name = "ToolStripMenuItem_ConfForGamerCommand";
            this.ToolStripMenuItem_ConfForGamerCommand.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_ConfForGamerCommand.Text = "Настройка оружия команды";
            this.ToolStripMenuItem_ConfForGamerCommand.Click += new System.EventHandler(this.ToolStripMenuItem_ConfForGamer_Click);
            // 
            // ToolStripMenuItem_KillGamer
            // 
            this.ToolStripMenuItem_KillGamer.Name = "ToolStripMenuItem_KillGamer";
            this.ToolStripMenuItem_KillGamer.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_KillGamer.Text = "Убить игрока";
            this.ToolStripMenuItem_KillGamer.Click += new System.EventHandler(this.ToolStripMenuItem_KillGamer_Click);
            // 
            // ToolStripMenuItem_RevivalGamer
            // 
            this.ToolStripMenuItem_RevivalGamer.Name = "ToolStripMenuItem_RevivalGamer";
            this.ToolStripMenuItem_RevivalGamer.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_RevivalGamer.Text = "Оживить игрока";
            this.ToolStripMenuItem_RevivalGamer.Click += new System.EventHandler(this.ToolStripMenuItem_RevivalGamer_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(250, 6);
            // 
            // ChangeFragsToolStripMenuItem
            // 
            this.ChangeFragsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FragsPlusToolStripMenuItem,
            this.FragsMinusToolStripMenuItem});
            this.ChangeFragsToolStripMenuItem.Name = "ChangeFragsToolStripMenuItem";
            this.ChangeFragsToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.ChangeFragsToolStripMenuItem.Text = "Изменить очки";
            // 
            // FragsPlusToolStripMenuItem
            // 
            this.FragsPlusToolStripMenuItem.Name = "FragsPlusToolStripMenuItem";
            this.FragsPlusToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.FragsPlusToolStripMenuItem.Text = "Прибавить очко";
            this.FragsPlusToolStripMenuItem.Click += new System.EventHandler(this.FragsPlusMinusToolStripMenuItem_Click);
            // 
            // FragsMinusToolStripMenuItem
            // 
            this.FragsMinusToolStripMenuItem.Name = "FragsMinusToolStripMenuItem";
            this.FragsMinusToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.FragsMinusToolStripMenuItem.Text = "Отнять очко";
            this.FragsMinusToolStripMenuItem.Click += new System.EventHandler(this.FragsPlusMinusToolStripMenuItem_Click);
            // 
            // PersonalCardToolStripMenuItem
            // 
            this.PersonalCardToolStripMenuItem.Name = "PersonalCardToolStripMenuItem";
            this.PersonalCardToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.PersonalCardToolStripMenuItem.Text = "Карточка игрока";
            // 
            // StatMigrateToolStripMenuItem
            // 
            this.StatMigrateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_playersPstat});
            this.StatMigrateToolStripMenuItem.Name = "StatMigrateToolStripMenuItem";
            this.StatMigrateToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.StatMigrateToolStripMenuItem.Text = "Перенос статистики";
            // 
            // toolStripComboBox_playersPstat
            // 
            this.toolStripComboBox_playersPstat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_playersPstat.Name = "toolStripComboBox_playersPstat";
            this.toolStripComboBox_playersPstat.Size = new System.Drawing.Size(200, 23);
            // 
            // avatarToolStripMenuItem
            // 
            this.avatarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SelectAvatarToolStripMenuItem,
            this.DeleteAvatarToolStripMenuItem});
            this.avatarToolStripMenuItem.Name = "avatarToolStripMenuItem";
            this.avatarToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.avatarToolStripMenuItem.Text = "Аватар";
            // 
            // SelectAvatarToolStripMenuItem
            // 
            this.SelectAvatarToolStripMenuItem.Name = "SelectAvatarToolStripMenuItem";
            this.SelectAvatarToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.SelectAvatarToolStripMenuItem.Text = "Выбрать аватар";
            // 
            // DeleteAvatarToolStripMenuItem
            // 
            this.DeleteAvatarToolStripMenuItem.Name = "DeleteAvatarToolStripMenuItem";
            this.DeleteAvatarToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.DeleteAvatarToolStripMenuItem.Text = "Удалить аватар";
            this.DeleteAvatarToolStripMenuItem.Click += new System.EventHandler(this.DeleteAvatarToolStripMenuItem_Click);
            // 
            // GetPlayerFromDBToolStripMenuItem
            // 
            this.GetPlayerFromDBToolStripMenuItem.Name = "GetPlayerFromDBToolStripMenuItem";
            this.GetPlayerFromDBToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.GetPlayerFromDBToolStripMenuItem.Text = "Взять игрока из базы";
            this.GetPlayerFromDBToolStripMenuItem.Click += new System.EventHandler(this.GetPlayerFromDBToolStripMenuItem_Click);
            // 
            // GetTeamFromDBToolStripMenuItem
            // 
            this.GetTeamFromDBToolStripMenuItem.Name = "GetTeamFromDBToolStripMenuItem";
            this.GetTeamFromDBToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.GetTeamFromDBToolStripMenuItem.Text = "Взять игрока из базы";
            this.GetTeamFromDBToolStripMenuItem.Click += new System.EventHandler(this.GetTeamFromDBToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(250, 6);
            // 
            // DeletePlayerToolStripMenuItem
            // 
            this.DeletePlayerToolStripMenuItem.Name = "DeletePlayerToolStripMenuItem";
            this.DeletePlayerToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.DeletePlayerToolStripMenuItem.Text = "Удалить игрока";
            // 
            // AddPlayerToolStripMenuItem
            // 
            this.AddPlayerToolStripMenuItem.Name = "AddPlayerToolStripMenuItem";
            this.AddPlayerToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.AddPlayerToolStripMenuItem.Text = "Добавить игрока";
            // 
            // DopActionToolStripMenuItem
            // 
            this.DopActionToolStripMenuItem.Name = "DopActionToolStripMenuItem";
            this.DopActionToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.DopActionToolStripMenuItem.Text = "Доп. действия";
            // 
            // contextMenuStrip_Action
            // 
            this.contextMenuStrip_Action.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FindBaseToolStripMenuItem,
            this.ReSearchToolStripMenuItem,
            this.toolStripSeparator1,
            this.ToolStripMenuItem_TypeOneMultiBase,
            this.RadiobaseDToolStripMenuItem,
            this.ConfDopToolStripMenuItem});
            this.contextMenuStrip_Action.Name = "contextMenuStrip_Action";
            this.contextMenuStrip_Action.Size = new System.Drawing.Size(300, 26);
            // 
            // FindBaseToolStripMenuItem
            // 
            this.FindBaseToolStripMenuItem.Name = "FindBaseToolStripMenuItem";
            this.FindBaseToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.FindBaseToolStripMenuItem.Text = "Поиск радиобазы";
            this.FindBaseToolStripMenuItem.Click += new System.EventHandler(this.buttonFindTranslator_Click);
            // 
            // ReSearchToolStripMenuItem
            // 
            this.ReSearchToolStripMenuItem.Name = "ReSearchToolStripMenuItem";
            this.ReSearchToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.ReSearchToolStripMenuItem.Text = "Повторный поиск";
            this.ReSearchToolStripMenuItem.Click += new System.EventHandler(this.updateConfigToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(250, 6);
            // 
            // ToolStripMenuItem_TypeOneMultiBase
            // 
            this.ToolStripMenuItem_TypeOneMultiBase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_OneRadiobase,
            this.ToolStripMenuItem_MultiRadiobase});
            this.ToolStripMenuItem_TypeOneMultiBase.Name = "ToolStripMenuItem_TypeOneMultiBase";
            this.ToolStripMenuItem_TypeOneMultiBase.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_TypeOneMultiBase.Text = "Режим радиобаз";
            // 
            // ToolStripMenuItem_OneRadiobase
            // 
            this.ToolStripMenuItem_OneRadiobase.Name = "ToolStripMenuItem_OneRadiobase";
            this.ToolStripMenuItem_OneRadiobase.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_OneRadiobase.Text = "Одна радиобаза";
            this.ToolStripMenuItem_OneRadiobase.Click += new System.EventHandler(this.ToolStripMenuItem_OneRadiobase_Click);
            // 
            // ToolStripMenuItem_MultiRadiobase
            // 
            this.ToolStripMenuItem_MultiRadiobase.Name = "ToolStripMenuItem_MultiRadiobase";
            this.ToolStripMenuItem_MultiRadiobase.Size = new System.Drawing.Size(280, 22);
            this.ToolStripMenuItem_MultiRadiobase.Text = "Несколько радиобаз";
            this.ToolStripMenuItem_MultiRadiobase.Click += new System.EventHandler(this.ToolStripMenuItem_MultiRadiobase_Click);
            // 
            // RadiobaseDToolStripMenuItem
            // 
            this.RadiobaseDToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox_radiobaseD,
            this.toolStripComboBox_radiobaseD2,
            this.toolStripComboBox_radiobaseD3,
            this.toolStripComboBox_radiobaseD4});
            this.RadiobaseDToolStripMenuItem.Name = "RadiobaseDToolStripMenuItem";
            this.RadiobaseDToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.RadiobaseDToolStripMenuItem.Text = "Диапазон радиобазы";
            // 
            // toolStripComboBox_radiobaseD
            // 
            this.toolStripComboBox_radiobaseD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_radiobaseD.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.toolStripComboBox_radiobaseD.Name = "toolStripComboBox_radiobaseD";
            this.toolStripComboBox_radiobaseD.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_radiobaseD.Click += new System.EventHandler(this.toolStripComboBox_radiobaseD_Click);
            this.toolStripComboBox_radiobaseD.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_radiobaseD_SelectedIndexChanged);
            // 
            // toolStripComboBox_radiobaseD2
            // 
            this.toolStripComboBox_radiobaseD2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_radiobaseD2.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.toolStripComboBox_radiobaseD2.Name = "toolStripComboBox_radiobaseD2";
            this.toolStripComboBox_radiobaseD2.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_radiobaseD2.Click += new System.EventHandler(this.toolStripComboBox_radiobaseD2_Click);
            this.toolStripComboBox_radiobaseD2.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_radiobaseD2_SelectedIndexChanged);
            // 
            // toolStripComboBox_radiobaseD3
            // 
            this.toolStripComboBox_radiobaseD3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_radiobaseD3.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.toolStripComboBox_radiobaseD3.Name = "toolStripComboBox_radiobaseD3";
            this.toolStripComboBox_radiobaseD3.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_radiobaseD3.Click += new System.EventHandler(this.toolStripComboBox_radiobaseD3_Click);
            this.toolStripComboBox_radiobaseD3.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_radiobaseD3_SelectedIndexChanged);
            // 
            // toolStripComboBox_radiobaseD4
            // 
            this.toolStripComboBox_radiobaseD4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_radiobaseD4.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.toolStripComboBox_radiobaseD4.Name = "toolStripComboBox_radiobaseD4";
            this.toolStripComboBox_radiobaseD4.Size = new System.Drawing.Size(200, 23);
            this.toolStripComboBox_radiobaseD4.Click += new System.EventHandler(this.toolStripComboBox_radiobaseD4_Click);
            this.toolStripComboBox_radiobaseD4.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_radiobaseD4_SelectedIndexChanged);
            // 
            // ConfDopToolStripMenuItem
            // 
            this.ConfDopToolStripMenuItem.Name = "ConfDopToolStripMenuItem";
            this.ConfDopToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.ConfDopToolStripMenuItem.Text = "Доп. устройства";
            this.ConfDopToolStripMenuItem.Click += new System.EventHandler(this.ConfDopToolStripMenuItem_Click);
            // 
            // contextMenuStrip_logevents
            // 
            this.contextMenuStrip_logevents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearLogEvents_ToolStripMenuItem});
            this.contextMenuStrip_logevents.Name = "contextMenuStrip_logevents";
            this.contextMenuStrip_logevents.Size = new System.Drawing.Size(300, 26);
            // 
            // ClearLogEvents_ToolStripMenuItem
            // 
            this.ClearLogEvents_ToolStripMenuItem.Name = "ClearLogEvents_ToolStripMenuItem";
            this.ClearLogEvents_ToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.ClearLogEvents_ToolStripMenuItem.Text = "Очистить лог событий";
            this.ClearLogEvents_ToolStripMenuItem.Click += new System.EventHandler(this.ClearLogEvents_ToolStripMenuItem_Click);
            // 
            // ClockTimer
            // 
            this.ClockTimer.Interval = 1000;
            this.ClockTimer.Tick += new System.EventHandler(this.ClockTimer_Tick);
            // 
            // timerStats
            // 
            this.timerStats.Interval = 1000;
            this.timerStats.Tick += new System.EventHandler(this.timerStats_Tick);
            // 
            // timerStopStat
            // 
            this.timerStopStat.Interval = 500;
            this.timerStopStat.Tick += new System.EventHandler(this.timerStopStat_Tick);
            // 
            // timer_mousespy
            // 
            this.timer_mousespy.Interval = 100;
            // 
            // timer_TimerNewEvents
            // 
            this.timer_TimerNewEvents.Interval = 1000;
            // 
            // timer_wificommands
            // 
            this.timer_wificommands.Interval = 1000;
            this.timer_wificommands.Tick += new System.EventHandler(this.timer_wificommands_Tick);
            // 
            // timer_refreshtables
            // 
            this.timer_refreshtables.Enabled = true;
            this.timer_refreshtables.Interval = 300;
            this.timer_refreshtables.Tick += new System.EventHandler(this.timer_refreshtables_Tick);
            // 
            // GameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(220, 230, 240);
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.panel_gamenewstyle);
            this.Controls.Add(this.panel_playerchange);
            this.Controls.Add(this.panel_gameinfo);
            this.Controls.Add(this.panel_DBplayers);
            this.Controls.Add(this.panel_win);
            this.Controls.Add(this.panelGame);
            this.Name = "GameForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GameForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GameForm_FormClosing);
            this.Load += new System.EventHandler(this.GameForm_Load);
            this.Resize += new System.EventHandler(this.GameForm_Resize);
            this.ResizeEnd += new System.EventHandler(this.GameForm_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_loadfromserv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_playersDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_minutegame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_loader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_fgimg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logoclub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Events)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Game)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShort)).EndInit();
            this.splitContainer_tables.Panel1.ResumeLayout(false);
            this.splitContainer_tables.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_tables)).EndInit();
            this.panelGame.ResumeLayout(false);
            this.panelStatus.ResumeLayout(false);
            this.panelProgress.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.panelPicture.ResumeLayout(false);
            this.panelShort.ResumeLayout(false);
            this.panelTimer.ResumeLayout(false);
            this.panel_PlayerCount.ResumeLayout(false);
            this.panel_gamekind.ResumeLayout(false);
            this.panel_setting.ResumeLayout(false);
            this.menuStrip_setting.ResumeLayout(false);
            this.menuStrip_setting.PerformLayout();
            this.contextMenuStrip_Action.ResumeLayout(false);
            this.panel_menuaction.ResumeLayout(false);
            this.menuStrip_action.ResumeLayout(false);
            this.menuStrip_action.PerformLayout();
            this.menuStrip_config.ResumeLayout(false);
            this.menuStrip_config.PerformLayout();
            this.panel_win.ResumeLayout(false);
            this.panel_settingGenImg.ResumeLayout(false);
            this.panel_vkpost.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip_logevents.ResumeLayout(false);
            this.panel_newevent.ResumeLayout(false);
            this.panel_playerchange.ResumeLayout(false);
            this.panel_uprFG.ResumeLayout(false);
            this.panel_waiting.ResumeLayout(false);
            this.panel_settimergame.ResumeLayout(false);
            this.panel_DBplayers.ResumeLayout(false);
            this.panel_bp2.ResumeLayout(false);
            this.panel_bp1.ResumeLayout(false);
            this.panel_bp3.ResumeLayout(false);
            this.panel_gameinfo.ResumeLayout(false);
            this.panel_lfsInfo.ResumeLayout(false);
            this.panel_gamenewstyle.ResumeLayout(false);
            this.panel_menucg.ResumeLayout(false);
            this.menuStrip_cg.ResumeLayout(false);
            this.menuStrip_cg.PerformLayout();
            this.splitContainer_tables.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
