/*
 * Sets up the game window when the form loads: it places the right-hand control column and the
 * tables, reads saved display and reading settings into fields and menu check marks, and then
 * starts device discovery, autosave restore, optional server threads and the alternative
 * statistics view. Layout depends on two fields read before any setting: type_work (0 for the
 * meetup mode, otherwise game mode) and is_windowshow. Settings come from a local Configuration
 * object and from the shared config_g. Most steps write to fields that other handlers in the form
 * read later. The string ET records the stage reached, so that one outer catch can report where
 * loading stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Diagnostics;
using System.Runtime.InteropServices;


using Classes;




namespace RalvoTra
{
    public partial class GameForm : Form
    {
        /// <summary>
        /// The load handler runs its steps in a fixed order. Language strings load first, then
        /// layout, commands and settings; typereading, wf_stat and server_stat must be known before
        /// device discovery and server start. Any exception outside the inner settings block skips
        /// every step after it, shows error C-2 and writes a log entry.
        /// </summary>
        private void GameForm_Load(object sender, EventArgs e)
        {
            // ET holds the last stage marker that was passed ("1", "14-3", "19-2" and so on). The
            // outer catch appends it to the logged message, so a maintainer can see which block
            // threw. Add a new marker when you add a risky step.
            string ET = "1";
            // This outer try covers the whole method. A failure in any block that is not wrapped
            // in the inner try stops the load at that point and goes to the catch at the end.
            try
            {
                // beginheight is the top Y coordinate of the right-hand button stack, and padding
                // is the gap added between stacked controls. pl_m is an extra 25-pixel upward
                // shift that applies only when is_windowshow is 1. It lifts the game-mode controls
                // and the status panel, and it shortens the tables.
                int beginheight = 170;
                int padding = 10;
                int pl_m = 0;
                if (is_windowshow == 1)
                    pl_m = 25;

                // Reloads the language texts before any tooltip or combo item is built. The
                // LangConf.trueload checks below decide between these texts and the built-in
                // Russian fallbacks.
                ReloadLangGameForm();

                ET = "2";

                // Every control on the right side is anchored to this.Width, so the window width
                // must already be final at this point. For example, with Width 1280 and a
                // 200-pixel buttonGetStats, the button column starts at X = 1280 - 30 - 200 =
                // 1050.
                pictureBoxLabel.Location = new System.Drawing.Point(this.Width - 15 - pictureBoxLabel.Width, 30);

                buttonFindTranslator.Location = new System.Drawing.Point(this.Width - 30 - buttonFindTranslator.Width, 85);
                labelTranslInfo.Location = new System.Drawing.Point(this.Width - 30 - buttonFindTranslator.Width, 45);

                label_nametype.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, 85);
                // The display settings menu item is hidden in both modes, before the mode-specific
                // layout runs.
                SettingDisplayToolStripMenuItem.Visible = false;
                ET = "3";
                //панель кнопок управления игрой
                if (type_work == 0)
                {//если сходка
                    // Meetup branch: respawn and new-round buttons are shown, and game-only
                    // controls are hidden. Each following control is placed lower by one more
                    // padding step plus the sum of the heights above it, which builds a single
                    // vertical stack. pl_m is not applied in this branch.
                    buttonRespawn.Visible = true;
                    buttonRespawn.Width = 150;
                    buttonNewRound.Visible = true;

                    button_SaveLog.Visible = false;
                    ShowBlinking_ToolStripMenuItem.Visible = false;
                    toolStripMenuItem_ShowBlinkingN.Visible = false;

                    button_LightUpList.Visible = false;
                    panel_gamekind.Visible = false;
                    panel_menuaction.Visible = false;

                    // The player count panel sits 80 pixels above the first stacked button. With
                    // beginheight 170 and a 40-pixel translator button, that is Y = 170 + 40 - 80
                    // = 130.
                    panel_PlayerCount.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + buttonFindTranslator.Height - 80);
                    buttonGetStats.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + buttonFindTranslator.Height);
                    buttonNewRound.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding + buttonFindTranslator.Height + buttonNewRound.Height);
                    buttonClearStats.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 2 + buttonFindTranslator.Height + buttonGetStats.Height + buttonNewRound.Height);
                    // The Y of each button is beginheight + padding*n + heights of the earlier
                    // controls. With padding 10 and 40-pixel buttons, buttonGetConfig lands at 170
                    // + 30 + 40*4 = 360.
                    buttonGetConfig.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 3 + buttonFindTranslator.Height + buttonGetConfig.Height + buttonGetConfig.Height + buttonNewRound.Height);
                    button_ConfStart.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 4 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + buttonNewRound.Height);
                    // panel_menucg uses the same Y as button_ConfStart, so the two share one slot
                    // in the stack.
                    panel_menucg.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 4 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + buttonNewRound.Height);
                    buttonRespawn.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 5 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + buttonNewRound.Height + buttonRespawn.Height);
                    buttonExitMenu.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 6 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + button_ConfStart.Height + buttonRespawn.Height + buttonNewRound.Height);
                    panel_setting.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 7 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + button_ConfStart.Height + buttonRespawn.Height + buttonNewRound.Height + buttonExitMenu.Height);

                    // Meetup mode hides the menu entry for the single/multi radio-base type.
                    ToolStripMenuItem_TypeOneMultiBase.Visible = false;
                }
                else
                {//если игра 
                    // Game branch: meetup buttons are hidden, and the log, blinking, light-up and
                    // game-kind controls are shown. Every Y here subtracts pl_m, so a framed
                    // window moves the whole column up by 25 pixels.
                    buttonRespawn.Visible = false;
                    buttonNewRound.Visible = false;

                    button_SaveLog.Visible = true;
                    ShowBlinking_ToolStripMenuItem.Visible = true;
                    toolStripMenuItem_ShowBlinkingN.Visible = true;

                    button_LightUpList.Visible = true;
                    panel_gamekind.Visible = true;
                    // Game kind starts at its first entry on every load. No saved value is read
                    // for it here.
                    comboBox_gamekind.SelectedIndex = 0;
                    panel_menuaction.Visible = true;
                    panel_PlayerCount.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + buttonFindTranslator.Height - 80);

                    // label_serverinfo sits 30 pixels above buttonGetStats. Its visibility is
                    // decided later, from the WFstat and ServerStat settings.
                    label_serverinfo.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + buttonFindTranslator.Height - 30 - pl_m);
                    buttonGetStats.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + buttonFindTranslator.Height - pl_m);
                    panel_menuaction.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding + buttonFindTranslator.Height + buttonGetStats.Height - pl_m);

                    button_LightUpList.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 2 + buttonFindTranslator.Height + buttonGetStats.Height + button_LightUpList.Height - pl_m);
                    buttonGetConfig.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 3 + buttonFindTranslator.Height + button_LightUpList.Height + buttonGetConfig.Height + buttonGetConfig.Height - pl_m);
                    button_ConfStart.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 4 + buttonFindTranslator.Height + buttonGetStats.Height + button_LightUpList.Height + buttonClearStats.Height + buttonGetConfig.Height - pl_m);
                    // Unlike its neighbours, panel_menucg uses no pl_m here, so it keeps the same
                    // Y as in meetup mode.
                    panel_menucg.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 4 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + buttonNewRound.Height);

                    button_SaveLog.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 5 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + button_LightUpList.Height + buttonGetConfig.Height + button_ConfStart.Height - pl_m);
                    buttonExitMenu.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 6 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + button_LightUpList.Height + buttonGetConfig.Height + button_ConfStart.Height + button_SaveLog.Height - pl_m);

                    // panel_setting and panel_gamekind close the stack; the extra 10 and 50 pixels
                    // put them below buttonExitMenu.
                    panel_setting.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 6 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + button_LightUpList.Height + buttonGetConfig.Height + button_ConfStart.Height + button_SaveLog.Height + buttonExitMenu.Height + 10 - pl_m);
                    panel_gamekind.Location = new System.Drawing.Point(this.Width - 30 - buttonGetStats.Width, beginheight + padding * 6 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + button_LightUpList.Height + buttonGetConfig.Height + button_ConfStart.Height + button_SaveLog.Height + buttonExitMenu.Height + 50 - pl_m);

                    // When the language file has loaded, tooltips take keys tooltip_game1 to
                    // tooltip_game4 from LangConf.LanguageBase. Otherwise they use the built-in
                    // Russian texts below.
                    if (LangConf.trueload == 1)
                    {
                        t.SetToolTip(button_LightUpList, LangConf.LanguageBase["tooltip_game1"] as string);
                        t.SetToolTip(buttonGetConfig, LangConf.LanguageBase["tooltip_game2"] as string);
                        t.SetToolTip(buttonClearStats, LangConf.LanguageBase["tooltip_game3"] as string);
                        t.SetToolTip(label_nametype, LangConf.LanguageBase["tooltip_game4"] as string);
                    }
                    else
                    {
                        // The fallback texts use "\n\r" as the line break inside each tooltip.
                        t.SetToolTip(button_LightUpList, "Добавление новых игроков, которые не присутствуют в таблице.\n\rТакже происходит перерегистрация игроков, которые выключались.\n\rСтатистика не обнуляется.");
                        t.SetToolTip(buttonGetConfig, "Показывает игроков, которые в данный момент \n\rнаходятся в поле видимости радиобазы.\n\rСтатистика в таблице обнуляется!");
                        t.SetToolTip(buttonClearStats, "Сброс накопленной статистики в оружии\n\rи отображаемой статистики в таблице");
                        t.SetToolTip(label_nametype, "Снятие статистики в режиме реального времени\n\rСоответствует шестому поколению оборудования");
                    }

                    // Game mode shows the menu entry for single or multiple radio bases, which is
                    // hidden in meetup mode.
                    ToolStripMenuItem_TypeOneMultiBase.Visible = true;
                }

                // These two tooltips are set in both modes and always use fixed Russian text,
                // whatever the loaded language.
                t.SetToolTip(button_logout, "Выйти из текущего аккаунта ВКонтакте");
                t.SetToolTip(button_settingGenImg, "Настройка информации о лазертаг клубе и логотипа");
                ET = "4";
                //панель скрытия\отображения кнопок
                if (is_windowshow == 0)
                    panelShort.Location = new System.Drawing.Point(this.Width - pictureBoxShort.Width - 4, 3);
                else
                    panelShort.Location = new System.Drawing.Point(this.Width - pictureBoxShort.Width - 7, 3);
                // The arrow image for the show/hide panel loads from the path held in
                // Consts.Strelka_1. The minimize label is placed just to the left of it.
                pictureBoxShort.ImageLocation = Consts.Strelka_1;
                label_minimaze.Location = new System.Drawing.Point(this.Width - pictureBoxShort.Width - 5 - label_minimaze.Width - 4, 3);

                // The table area fills the window except a strip for the button column. With Width
                // 1280 and a 200-pixel button, that is 1280 - 60 - 200 = 1020 pixels. The height
                // loses 19 pixels, plus pl_m for a framed window.
                splitContainer_tables.Width = this.Width - 60 - buttonGetStats.Width;
                splitContainer_tables.Height = this.Height - 19 - pl_m;
                splitContainer_tables.Location = new System.Drawing.Point(0, -1);

                // The second events column gets a minimum width of 80% of the grid width, computed
                // once at load. A 500-pixel grid gives Convert.ToInt32(0.8 * 500) = 400.
                dataGridView_Events.Columns[1].MinimumWidth = Convert.ToInt32(0.8 * dataGridView_Events.Width);

                ET = "5";
                //*загрузка комманд*
                ManagerPlayers managerPlayers = new ManagerPlayers();
                // Reads the command list from file into the MasCommands field. The toolbar combo
                // is cleared and refilled, so it never keeps stale entries.
                MasCommands = managerPlayers.GetMasCommandsFromFile(1);
                toolStripComboBox_GameCommands.Items.Clear();
                for (int i = 0; i < MasCommands.Count; i++)
                {
                    // The cast with "as" gives null for an item that is not a GameCommand. Reading
                    // .name on that null would throw and end the load in the outer catch.
                    GameCommand command = MasCommands[i] as GameCommand;
                    // Any command whose name contains the "(no-commands)" marker is left out here.
                    // A single synthetic entry with that marker is always appended last, so the
                    // combo ends with exactly one such choice.
                    if (!command.name.Contains("(no-commands)"))
                    {
                        toolStripComboBox_GameCommands.Items.Add(command.name);
                    }
                }
                string nocommand_name = "";
                if (LangConf.trueload == 1)
                {
                    nocommand_name = LangConf.LanguageBase["no_commands_lang"] as string;
                }
                else
                {
                    nocommand_name = "без команды";
                }
                // The entry reads "-" + localized name + " (no-commands)-". Other code that looks
                // for the marker finds this last item.
                toolStripComboBox_GameCommands.Items.Add("-" + nocommand_name + " (no-commands)-");
                // The name-assignment menu is disabled only when the file gave no commands at all.
                // Entries skipped by the marker filter still count here.
                if (MasCommands.Count == 0)
                {//есть ли комманды
                    SetName_ToolStripMenuItem.Enabled = false;
                }
                else
                {
                    SetName_ToolStripMenuItem.Enabled = true;
                }
                ET = "6";

                // Inner try for all reading of Configuration. Any missing key, a non-numeric value
                // or a failed conversion jumps to the empty catch after this block. Settings from
                // that point on keep their previous values, and loading then continues from stage
                // 10.
                try//режимы (таблице, урон, события, жизни, мигание, затухание)
                {
                    Configuration configuration = new Configuration();
                    //таблица
                    string[] a = configuration.MasConfig["is_ShowTableColumns"].ToString().Split(',');

                    // is_ShowTableColumns is a comma list of flags in a fixed order: battery,
                    // accuracy, revival, control point, spent cartridges, hit, injured, life,
                    // killer. Only "1" counts as on. For example, "1,0,1" shows Battery and
                    // Revival and hides Accuracy. Positions past the ninth are ignored, and
                    // positions that are missing keep their designer and show_in_gametable values.
                    for (int i = 0; i < a.Length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                if (a[i] == "1")
                                {//батарея
                                    dataGridView_Game.Columns["Battery"].Visible = true;
                                    ToolStripMenuItem_ShowBattary.Checked = true;
                                    toolStripMenuItem_ShowBattaryN.Checked = true;
                                    // show_in_gametable keeps each column choice by position. The
                                    // game-mode branch after this block reads indexes 5 and 6 back
                                    // to show the hit and injured columns again.
                                    show_in_gametable[0] = 1;
                                }
                                else
                                {
                                    dataGridView_Game.Columns["Battery"].Visible = false;
                                    ToolStripMenuItem_ShowBattary.Checked = false;
                                    toolStripMenuItem_ShowBattaryN.Checked = false;
                                    show_in_gametable[0] = 0;
                                }
                                break;
                            case 1:
                                if (a[i] == "1")
                                {//точность огня
                                    dataGridView_Game.Columns["Accuracy"].Visible = true;
                                    ToolStripMenuItem_Accuracy.Checked = true;
                                    show_in_gametable[1] = 1;
                                }
                                else
                                {
                                    dataGridView_Game.Columns["Accuracy"].Visible = false;
                                    ToolStripMenuItem_Accuracy.Checked = false;
                                    show_in_gametable[1] = 0;
                                }
                                break;
                            case 2:
                                if (a[i] == "1")
                                {//реанимации
                                    dataGridView_Game.Columns["Revival"].Visible = true;
                                    ToolStripMenuItem_Revivals.Checked = true;
                                    show_in_gametable[2] = 1;
                                }
                                else
                                {
                                    dataGridView_Game.Columns["Revival"].Visible = false;
                                    ToolStripMenuItem_Revivals.Checked = false;
                                    show_in_gametable[2] = 0;
                                }
                                break;
                            case 3:
                                if (a[i] == "1")
                                {//метки контроля
                                    dataGridView_Game.Columns["ControlPoint"].Visible = true;
                                    ToolStripMenuItem_ControlPoint.Checked = true;
                                    show_in_gametable[3] = 1;
                                }
                                else
                                {
                                    dataGridView_Game.Columns["ControlPoint"].Visible = false;
                                    ToolStripMenuItem_ControlPoint.Checked = false;
                                    show_in_gametable[3] = 0;
                                }
                                break;
                            case 4:
                                if (a[i] == "1")
                                {//расход патронов
                                    dataGridView_Game.Columns["count_spent_cartridges"].Visible = true;
                                    ToolStripMenuItem_CountSpentCartridges.Checked = true;
                                    show_in_gametable[4] = 1;
                                }
                                else
                                {
                                    dataGridView_Game.Columns["count_spent_cartridges"].Visible = false;
                                    ToolStripMenuItem_CountSpentCartridges.Checked = false;
                                    show_in_gametable[4] = 0;
                                }
                                break;
                            case 5:
                                if (a[i] == "1")
                                {//попадания
                                    dataGridView_Game.Columns["hit"].Visible = true;
                                    ToolStripMenuItemHits.Checked = true;
                                    show_in_gametable[5] = 1;
                                }
                                else
                                {
                                    dataGridView_Game.Columns["hit"].Visible = false;
                                    ToolStripMenuItemHits.Checked = false;
                                    show_in_gametable[5] = 0;
                                }
                                break;
                            case 6:
                                if (a[i] == "1")
                                {//ранения
                                    dataGridView_Game.Columns["Injured"].Visible = true;
                                    ToolStripMenuItemInjured.Checked = true;
                                    show_in_gametable[6] = 1;
                                }
                                else
                                {
                                    dataGridView_Game.Columns["Injured"].Visible = false;
                                    ToolStripMenuItemInjured.Checked = false;
                                    show_in_gametable[6] = 0;
                                }
                                break;
                            case 7:
                                if (a[i] == "1")
                                {//жизни
                                    dataGridView_Game.Columns["Life"].Visible = true;
                                    ToolStripMenuItemLifes.Checked = true;
                                    show_in_gametable[7] = 1;
                                }
                                else
                                {
                                    dataGridView_Game.Columns["Life"].Visible = false;
                                    ToolStripMenuItemLifes.Checked = false;
                                    show_in_gametable[7] = 0;
                                }
                                break;
                            case 8:
                                if (a[i] == "1")
                                {//убийца
                                    dataGridView_Game.Columns["Killer"].Visible = true;
                                    ToolStripMenuItemKiller.Checked = true;
                                    show_in_gametable[8] = 1;
                                }
                                else
                                {
                                    dataGridView_Game.Columns["Killer"].Visible = false;
                                    ToolStripMenuItemKiller.Checked = false;
                                    show_in_gametable[8] = 0;
                                }
                                break;
                        }
                    }
                    ET = "7";
                    //урон
                    if (configuration.MasConfig["DamageShow"].ToString() == "1")
                        DamageShow = 1;
                    else
                        DamageShow = 0;

                    // DamageShow is 0 or 1 and doubles as the selected index for both damage
                    // combos (the main one and the N copy). The table is then rebuilt for that
                    // mode through ChangeTableForShowDamage.
                    toolStripComboBox_DamageShow.SelectedIndex = DamageShow;
                    toolStripComboBox_DamageShowN.SelectedIndex = DamageShow;
                    ChangeTableForShowDamage();


                    //события
                    string[] masEv;
                    if (configuration.MasConfig["EventShow"].ToString() == "1")
                        EventShow = 1;
                    else
                        EventShow = 0;

                    // EventShow works the same way: only "1" turns it on, and the value selects
                    // the index in both event combos.
                    toolStripComboBox_EventShow.SelectedIndex = EventShow;
                    toolStripComboBox_EventShowN.SelectedIndex = EventShow;

                    ET = "8";
                    // EventsShow gets one entry per event code listed in the comma string, each
                    // marked with 1. A value that is not a number makes Convert.ToInt32 throw,
                    // which skips every later setting in this block. ShowStateEventsShow then
                    // reflects the set in the UI.
                    masEv = configuration.MasConfig["EventsShow"].ToString().Split(',');
                    for (int i = 0; i < masEv.Length; i++)
                    {
                        EventsShow.Add(Convert.ToInt32(masEv[i]), 1);
                    }
                    ShowStateEventsShow();

                    //жизни, мигание
                    if (configuration.MasConfig["LifeShow"].ToString() == "1")
                        LifeShowType = 1;
                    else
                        LifeShowType = 0;

                    // LifeShowType is 0 or 1 and selects the index in both life combos.
                    toolStripComboBox_life.SelectedIndex = LifeShowType;
                    toolStripComboBox_lifeN.SelectedIndex = LifeShowType;

                    ET = "9";
                    if (configuration.MasConfig["EnabledBlinking"].ToString() == "1")
                    {
                        // With blinking on, the multiplier for the blinking timer is set to 1 and
                        // MasBlinking is replaced with a new empty SortedList. The two blinking
                        // menu items are checked. When blinking is off, MasBlinking is left as it
                        // was.
                        EnabledBlinking = 1;

                        //Множитель для таймера мигания
                        periodblinking[0] = 1;

                        this.MasBlinking = new SortedList();
                        this.ShowBlinking_ToolStripMenuItem.Checked = true;
                        this.toolStripMenuItem_ShowBlinkingN.Checked = true;
                    }
                    else
                    {
                        EnabledBlinking = 0;
                        this.ShowBlinking_ToolStripMenuItem.Checked = false;
                        this.toolStripMenuItem_ShowBlinkingN.Checked = false;
                    }
                    // is_NoShowCommands is the reverse of the menu check marks: a stored "1" means
                    // commands are hidden, so both show-commands items are unchecked.
                    if (configuration.MasConfig["is_NoShowCommands"].ToString() == "1")
                    {
                        is_NoShowCommands = 1;
                        this.ShowCommandsToolStripMenuItem.Checked = false;
                        this.toolStripMenuItem_ShowCommands.Checked = false;
                    }
                    else
                    {
                        is_NoShowCommands = 0;
                        this.ShowCommandsToolStripMenuItem.Checked = true;
                        this.toolStripMenuItem_ShowCommands.Checked = true;
                    }


                    // typereading 1 selects reading through several translators, and any other
                    // value selects one. In meetup mode it is forced back to 0 a few lines below.
                    if (configuration.MasConfig["manytranslator"].ToString() == "1")
                        typereading = 1;
                    else
                        typereading = 0;

                    // ReadoutPeriod is accepted only when strictly between 50 and 500. Otherwise
                    // startinterval falls back to 150. So 200 is kept, while 50 or 500 becomes
                    // 150. A non-numeric value throws instead, which leaves startinterval
                    // unchanged.
                    int per_int = Convert.ToInt32(configuration.MasConfig["ReadoutPeriod"].ToString());
                    if (per_int > 50 && per_int < 500)
                        startinterval = per_int;
                    else
                        startinterval = 150;

                    // wf_stat and the WFSdir folder are stored for the hosting server, which is
                    // started near the end of the load when wf_stat is 1. Any value above 0 shows
                    // the "server not started" label for now.
                    wf_stat = Convert.ToInt32(configuration.MasConfig["WFstat"].ToString());
                    xampp_dir = configuration.MasConfig["WFSdir"].ToString();
                    if (wf_stat > 0)
                    {
                        label_serverinfo.Text = "Сервер не запущен";
                        label_serverinfo.Visible = true;
                    }
                    else
                        label_serverinfo.Visible = false;

                    // server_stat is only stored here. It later decides the database menu items,
                    // the two background threads and the statistics-server registration.
                    server_stat = Convert.ToInt32(configuration.MasConfig["ServerStat"].ToString());

                    // When manual frag editing is on, the edit item is shown and the option item
                    // is checked. When it is off, the edit item is hidden.
                    if (Convert.ToInt32(configuration.MasConfig["ManualChangeFrags"].ToString()) == 1)
                    {
                        ChangeFragsToolStripMenuItem.Visible = true;
                        FuncManualChangeFragsToolStripMenuItem.Checked = true;
                    }
                    else
                    {
                        ChangeFragsToolStripMenuItem.Visible = false;
                        FuncManualChangeFragsToolStripMenuItem.Checked = false;
                    }

                    // is_FragsMinusForKillBrothers mirrors the MinusFragKillBrother setting as 1
                    // or 0, together with its menu check mark.
                    if (Convert.ToInt32(configuration.MasConfig["MinusFragKillBrother"].ToString()) == 1)
                    {
                        is_FragsMinusForKillBrothers = 1;
                        FuncMinusFragKillBrotherToolStripMenuItem.Checked = true;
                    }
                    else
                    {
                        is_FragsMinusForKillBrothers = 0;
                        FuncMinusFragKillBrotherToolStripMenuItem.Checked = false;
                    }

                    // is_popup_new_events mirrors the PopUpMessages setting as 1 or 0, together
                    // with its menu check mark.
                    if (Convert.ToInt32(configuration.MasConfig["PopUpMessages"].ToString()) == 1)
                    {
                        is_popup_new_events = 1;
                        PopUpMessagesToolStripMenuItem.Checked = true;
                    }
                    else
                    {
                        is_popup_new_events = 0;
                        PopUpMessagesToolStripMenuItem.Checked = false;
                    }

                    if (Convert.ToInt32(configuration.MasConfig["DisplayTheSecondaryWeapon"].ToString()) == 1)
                        is_DisplayTheSecondaryWeapon = true;
                    else
                        is_DisplayTheSecondaryWeapon = false;

                    // The meetup mode always uses single-translator reading, even when
                    // manytranslator is "1". This in turn selects the single-base timer interval
                    // below.
                    if (type_work == 0)
                        typereading = 0;

                    //время игры и таймер
                    string tst = configuration.MasConfig["GameTime"].ToString();
                    // A GameTime of "-1" hides the timer label. timer_minutes below still receives
                    // -1.
                    if (tst == "-1")
                    {
                        labelTimer.Visible = false;
                    }
                    else
                    {
                        labelTimer.Visible = true;
                    }

                    //продолжать ли счёт таймера если игра остановлена вручную  
                    if (configuration.MasConfig.ContainsKey("is_StoppingTheGameIsStoppingTheTimer"))
                    {
                        // This key is optional. When it is absent,
                        // is_StoppingTheGameIsStoppingTheTimer keeps its current value, and the
                        // same holds for is_Debug below.
                        if (configuration.MasConfig["is_StoppingTheGameIsStoppingTheTimer"].ToString() == "1")
                        {
                            is_StoppingTheGameIsStoppingTheTimer = true;
                        }
                        else
                        {
                            is_StoppingTheGameIsStoppingTheTimer = false;
                        }
                    }
                    //отображение/скрытие окна отладки
                    if (configuration.MasConfig.ContainsKey("is_Debug"))
                    {
                        if (configuration.MasConfig["is_Debug"].ToString() == "1")
                        {
                            // Turns the Debug flag of MyTranslator on or off from is_Debug.
                            MyTranslator.Debug = true;
                        }
                        else
                        {
                            MyTranslator.Debug = false;
                        }
                    }

                    // GameTime must be an integer string. A value such as "10m" throws here, which
                    // skips every later setting in this block.
                    timer_minutes = Convert.ToInt32(tst);

                    //сохранять в файл после подведения итогов
                    int sv_games = 0;
                    // This setting comes from the shared config_g rather than the local
                    // configuration. A missing key leaves sv_games at 0, which leaves the
                    // auto-save item unchecked.
                    if (config_g.MasConfig.ContainsKey("AutoSaveGameWhenSummingUp"))
                        sv_games = Convert.ToInt32(config_g.MasConfig["AutoSaveGameWhenSummingUp"]);
                    if (sv_games == 1)
                    {
                        AutoSaveYesToolStripMenuItem.Checked = true;
                    }
                    else
                    {
                        AutoSaveYesToolStripMenuItem.Checked = false;
                    }
                    //режим игры в окне
                    if (config_g.MasConfig["WindowMode"].ToString() == "1")
                    {
                        // WindowMode is only ever set to 1 here, never reset to 0. The same
                        // config_g value later switches the form to a sizable framed window.
                        WindowMode = 1;
                    }
                    //игнорировать попадания по своим
                    if (config_g.MasConfig.ContainsKey("IgnoreBeingHitByPlayersOnYourTeam"))
                    {
                        if (config_g.MasConfig["IgnoreBeingHitByPlayersOnYourTeam"].ToString() == "1")
                        {
                            // When the key is present, the flag and its menu check mark move
                            // together. When it is absent, both keep their current values.
                            IgnoreBeingHitByPlayersOnYourTeam = true;
                            NotFriedlyFairGameToolStripMenuItem.Checked = true;
                        }
                        else
                        {
                            IgnoreBeingHitByPlayersOnYourTeam = false;
                            NotFriedlyFairGameToolStripMenuItem.Checked = false;
                        }
                    }
                    if (config_g.MasConfig.ContainsKey("DisableAutoLiveByTimer"))
                    {
                        if (Convert.ToInt32(configuration.MasConfig["DisableAutoLiveByTimer"]) == 1)
                        {
                            // DisableAutoLiveByTimer can only be turned on here. A value other
                            // than 1 leaves it as it was.
                            DisableAutoLiveByTimer = true;
                        }
                    }

                    ///конфигуряции связанные с режимом чтения
                    //режим чтения
                    if (typereading == 1)
                    {//многолампочный панель 
                        // Multi-translator reading disables the per-player configuration, team
                        // transfer and add-player items, and marks the multi-base menu entry. It
                        // also polls three times as slowly: a startinterval of 150 gives a
                        // timerStats interval of 450 ms.
                        ToolStripMenuItem_ConfForGamer.Enabled = false;
                        TransferToTheTeamToolStripMenuItem.Enabled = false;
                        AddPlayerToolStripMenuItem.Enabled = false;
                        ToolStripMenuItem_OneRadiobase.Checked = false;
                        ToolStripMenuItem_MultiRadiobase.Checked = true;
                        this.label_nametype.ForeColor = Color.FromArgb(82, 47, 121);
                        timerStats.Interval = 3 * startinterval;
                    }
                    else
                    {//однолампочный панель
                        // Single-translator reading uses startinterval itself as the timerStats
                        // interval and shows the mode label in black.
                        ToolStripMenuItem_OneRadiobase.Checked = true;
                        ToolStripMenuItem_MultiRadiobase.Checked = false;
                        this.label_nametype.ForeColor = Color.Black;
                        timerStats.Interval = startinterval;
                    }
                }
                catch (Exception) { }//ошибка связанная с файлом конфигурации

                ET = "10";
                //добавление команд для переноса
                if (LangConf.trueload == 1)
                {
                    // The transfer combo gets four team names in a fixed order: red, blue, yellow,
                    // green. Items are added without clearing the combo first.
                    toolStripComboBox_TransferToTheTeam.Items.Add(LangConf.LanguageBase["red"] as string);
                    toolStripComboBox_TransferToTheTeam.Items.Add(LangConf.LanguageBase["blue"] as string);
                    toolStripComboBox_TransferToTheTeam.Items.Add(LangConf.LanguageBase["yellow"] as string);
                    toolStripComboBox_TransferToTheTeam.Items.Add(LangConf.LanguageBase["green"] as string);
                }
                else
                {
                    toolStripComboBox_TransferToTheTeam.Items.Add("Красные");
                    toolStripComboBox_TransferToTheTeam.Items.Add("Синие");
                    toolStripComboBox_TransferToTheTeam.Items.Add("Жёлтые");
                    toolStripComboBox_TransferToTheTeam.Items.Add("Зелёные");
                }

                //управление видимостью при сходке
                if (type_work == 0)
                {
                    //показ урона
                    DamageShow = 0;
                    // Meetup mode forces damage display off and rebuilds the table, whatever the
                    // saved DamageShow value. Damage, mode and event columns and menus are then
                    // hidden.
                    ChangeTableForShowDamage();
                    toolStripComboBox_DamageShow.Visible = false;
                    toolStripComboBox_DamageShowN.Visible = false;
                    dataGridView_Game.Columns["hit"].Visible = false;
                    dataGridView_Game.Columns["Injured"].Visible = false;

                    //режимы
                    dataGridView_Game.Columns["Revival"].Visible = false;
                    dataGridView_Game.Columns["Accuracy"].Visible = false;
                    dataGridView_Game.Columns["ControlPoint"].Visible = false;
                    dataGridView_Game.Columns["count_spent_cartridges"].Visible = false;
                    ToolStripMenuItem_Revivals.Visible = false;
                    ToolStripMenuItem_Accuracy.Visible = false;

                    //мигание, события
                    this.EnabledBlinking = 0;
                    EventShow = 0;
                    // Event display is forced off and applied through TableEventShow, and the menu
                    // item for the event table is hidden. EnabledBlinking is also set to 0, but
                    // MasBlinking and the blinking check marks keep what the settings block set.
                    TableEventShow(EventShow);
                    TableEventToolStripMenuItem.Visible = false;
                }
                else
                {
                    toolStripComboBox_DamageShow.Visible = true;
                    toolStripComboBox_DamageShowN.Visible = true;


                    // In game mode the hit and injured columns are shown again when the saved
                    // flags at indexes 5 and 6 are 1. A flag of 0 leaves the column as the
                    // settings block left it.
                    if (show_in_gametable[5] == 1)
                    {
                        dataGridView_Game.Columns["hit"].Visible = true;
                    }
                    if (show_in_gametable[6] == 1)
                    {
                        dataGridView_Game.Columns["Injured"].Visible = true;
                    }

                    // Game mode always hides column "v".
                    dataGridView_Game.Columns["v"].Visible = false;
                }

                ET = "11";

                //дополнительные настройки
                AddPlayerToolStripMenuItem.Visible = false;

                //позиционирование служебных меток
                this.panelPicture.Location = new System.Drawing.Point(this.Width - 7 - pictureBoxSound.Width, this.Height - 28 - pictureBoxSound.Height);
                // The sound picture panel sits in the bottom-right corner. The info label and the
                // status panel span the full window width, and the status panel is raised by pl_m
                // in a framed window.
                this.labelInfo.Width = this.Width;
                this.panelStatus.Location = new System.Drawing.Point(0, this.Height - this.panelStatus.Height - 1 - pl_m);
                this.panelStatus.Width = this.Width;

                ET = "12";
                //настройка диапозона автоматического отображения событий
                is_diap_load[0] = 1;
                // All four range flags for automatic event display start at 1 on every load.
                is_diap_load[1] = 1;
                is_diap_load[2] = 1;
                is_diap_load[3] = 1;
                // Label visibility is worked out again once both flags are known. This replaces
                // the earlier choice made from WFstat alone, so the label also shows when only
                // ServerStat is 1.
                if (wf_stat > 0 || server_stat == 1)
                {
                    label_serverinfo.Visible = true;
                }
                else
                {
                    label_serverinfo.Visible = false;
                }
                // The timer panel is centred on the button column and placed just above the status
                // panel. With Width 1280, a 240-pixel panel and a 200-pixel button: 1280 - 30 -
                // 240 + (240 - 200) / 2 = 1030. The panel then spans 1030 to 1270, centred at 1150
                // like the button column from 1050 to 1250.
                panelTimer.Location = new System.Drawing.Point(this.Width - 30 - panelTimer.Width + ((panelTimer.Width - buttonFindTranslator.Width) / 2), panelStatus.Location.Y - panelTimer.Height);

                ET = "13";
                // InitClockTimer is called after the timer panel is positioned.
                InitClockTimer();


                ET = "14";
                //автоматическое обнаружение устройств
                if (is_continue_game_g == 0)
                {
                    // For a fresh game, translators are searched with or without the multi
                    // argument 1, depending on typereading. GetDevices runs only when at least one
                    // translator was found.
                    if (typereading == 0)
                    {
                        if (FindTranslator() > 0)
                            GetDevices();
                    }
                    else
                    {
                        if (FindTranslator(1) > 0)
                            GetDevices();
                    }
                }
                else
                {

                    //еще раз ищать трансляторы, в GameLoad 
                    int conn_cat_translators = 0;
                    // When continuing a game, translators are searched the same way, but the count
                    // is kept. The autosave restore and the label highlighting only happen when
                    // the count is above 0.
                    if (typereading == 0)
                    {
                        conn_cat_translators = FindTranslator();
                    }
                    else
                        conn_cat_translators = FindTranslator(1);
                    ET = "14-1";
                    if (conn_cat_translators > 0)
                    {
                        string filepath = "";
                        //получение файлов из папки autosave
                        string[] files_autosave = Directory.GetFiles(Application.StartupPath + "\\Games\\autosave\\");
                        ET = "14-2";
                        if (files_autosave.Length > 0)
                        {
                            //определить с самым позднем часом
                            SortedList ms_sortsafefiles = new SortedList();
                            for (int i = 0; i < files_autosave.Length; i++)
                            {
                                // Each name must follow
                                // game_<day>.<month>.<year>_<hour>.<minute>.<second>. After
                                // "game_" is removed, the part before the first underscore gives
                                // the date and the part after it gives the time. Any other name,
                                // or numbers outside DateTime ranges, throws and aborts the rest
                                // of the load.
                                string name_file = System.IO.Path.GetFileNameWithoutExtension(files_autosave[i]);
                                name_file = name_file.Replace("game_", "");
                                string[] ms_files = name_file.Split('_');
                                string[] ms_date = ms_files[0].Split('.');
                                string[] ms_time = ms_files[1].Split('.');
                                DateTime dt_a = new DateTime(Convert.ToInt32(ms_date[2]), Convert.ToInt32(ms_date[1]), Convert.ToInt32(ms_date[0]), Convert.ToInt32(ms_time[0]), Convert.ToInt32(ms_time[1]), Convert.ToInt32(ms_time[2]));
                                // The SortedList is keyed by DateTime, so it keeps files in time
                                // order. When two files give the same timestamp, only the first
                                // one seen is kept.
                                if (!ms_sortsafefiles.Contains(dt_a))
                                    ms_sortsafefiles.Add(dt_a, files_autosave[i]);
                            }
                            // The last index of the SortedList is the latest timestamp, so the
                            // newest autosave is chosen. The list holds at least one entry here
                            // because files_autosave was not empty.
                            filepath = ms_sortsafefiles.GetByIndex((ms_sortsafefiles.Count - 1)).ToString();

                            XmlGen xGen = new XmlGen();
                            ET = "14-3";
                            panelProgress.Width = 200;
                            // The newest autosave is parsed with the team list, the computed
                            // events list and the player lives list passed in. A negative result
                            // means the file could not be used, and a message in Russian or
                            // English is shown depending on LangConf.lang.
                            int ipc = xGen.ParseXMLgame(filepath, MassTeams, AllEventsCalc, MasLifePlayers);
                            ET = "14-4";
                            if (ipc < 0)
                            {
                                if (LangConf.lang == "ru")
                                    this.Invoke(new Action(() => { MessageBox.Show(this, "Некорректный формат файла игры. Загрузите корректный xml-файл игры, сохранённой через верхнее меню"); }));
                                else
                                    this.Invoke(new Action(() => { MessageBox.Show(this, "Incorrect file format or game loading error"); }));
                            }
                            else
                            {
                                // On success, the first game table is emptied before the teams are
                                // added to the grid. Its rows are then rebuilt from the loaded
                                // teams instead of being added to old rows, and ShowNewEvent(1)
                                // shows the events.
                                dataSetGame.Tables[0].Clear();
                                AddTeamsToDataGrid();
                                ShowNewEvent(1);
                            }
                            ET = "14-5";
                            //Подсветить метки
                        }
                        // The labels are highlighted whenever translators were found, even when
                        // the autosave folder held no files.
                        LightUpList();
                        ET = "14-6";
                    }
                }
                ET = "15";
                //Позиционирование окна событий
                Set_PanelNeweventPosition();
                ET = "16";
                //прослушивание хостинга 
                if (wf_stat == 1)
                {
                    // With wf_stat exactly 1, the hosting server is started and periodic updates
                    // of its statistics begin. Higher wf_stat values only showed the label
                    // earlier.
                    StartOrStopWFserver(1);
                    PeriodicUpdateStatWF();
                }

                //прослушивание сервера
                ET = "17";
                if (server_stat == 1)
                {
                    ET = "17-0";
                    // In server mode, naming from the command list is hidden, and the menu items
                    // for loading players and teams from the database are shown.
                    this.SetName_ToolStripMenuItem.Visible = false;
                    this.GetPlayerFromDBToolStripMenuItem.Visible = true;
                    this.GetTeamFromDBToolStripMenuItem.Visible = true;
                    this.label_toWServ.Visible = true;
                    ET = "17-1";
                    // Two background threads are started: one runs UPD_localDBplayers and the
                    // other runs UPD_localDBplayers_status. Both are background threads, so they
                    // do not keep the process alive after the form closes. They run alongside the
                    // rest of this handler.
                    Thread DBthread = new Thread(new ThreadStart(UPD_localDBplayers));
                    DBthread.IsBackground = true;
                    DBthread.Priority = ThreadPriority.Normal;
                    DBthread.SetApartmentState(ApartmentState.MTA);
                    DBthread.Start();

                    ET = "17-2";

                    Thread DBthreadstatus = new Thread(new ThreadStart(UPD_localDBplayers_status));
                    DBthreadstatus.IsBackground = true;
                    DBthreadstatus.Priority = ThreadPriority.Normal;
                    DBthreadstatus.SetApartmentState(ApartmentState.MTA);
                    DBthreadstatus.Start();
                    ET = "17-3";
                    InitWebServerStat(); // регистрация игры на сервере статистики


                }
                else
                {
                    // Without the server, the database menu items and the server label are hidden.
                    this.GetPlayerFromDBToolStripMenuItem.Visible = false;
                    this.GetTeamFromDBToolStripMenuItem.Visible = false;
                    this.label_toWServ.Visible = false;
                }
                //разрешение для изменения имени
                dataGridView_Game.Columns[1].ReadOnly = false;
                ET = "18";

                ///настройка позиционирования отображения
                LoadWidthColumnsFromConf();

                ET = "19";
                // is_start_and_loadform is cleared only when every earlier step succeeded. An
                // exception before this point leaves it with its previous value.
                is_start_and_loadform = 0;


                //новый вид статистики
                if (config_g.MasConfig.ContainsKey("is_NewViewStat"))
                {
                    ET = "19-1";
                    // The new statistics view starts only when no team has more than 14 players
                    // with is_ActiveInStat set to 1. For example, teams with 10 and 15 active
                    // players give a maximum of 15, so the classic view stays. Teams with 14 and
                    // 12 give 14, so StartNewInterface runs.
                    if (config_g.MasConfig["is_NewViewStat"].ToString() == "1")
                    {
                        ET = "19-2";
                        int max_players = 0;
                        //цикл  по видимым игрокам
                        for (int i = 0; i < MassTeams.Count; i++)
                        {
                            // As with the commands, the cast with "as" gives null for an item of
                            // another type. Reading its members would then throw and end the load
                            // at stage 19-2.
                            TeamInfo team = MassTeams[i] as TeamInfo;
                            int count_players = 0;
                            for (int j = 0; j < team.MassPlayers.Count; j++)
                            {
                                PlayerInfo player = team.MassPlayers[j] as PlayerInfo;
                                if (player.Device.is_ActiveInStat == 1)
                                {
                                    count_players++;
                                }
                            }
                            if (count_players > max_players)
                            {
                                max_players = count_players;
                            }
                        }
                        if (max_players <= 14)
                        {
                            ET = "19-3";
                            StartNewInterface();
                            ET = "19-4";
                        }
                    }
                }
                ET = "20";

                //настройка отображения кнопки смотреть карточку
                if (config_g.MasConfig.ContainsKey("ShowDetailNVS"))
                {
                    // The raw ShowDetailNVS string is stored in ngs_showdetail without any
                    // conversion. When the key is absent, the field keeps its current value.
                    ngs_showdetail = config_g.MasConfig["ShowDetailNVS"].ToString();
                }

                ET = "21";
                //настройка режима отображение окна (полноэкранный, с рамками)
                if (config_g.MasConfig["WindowMode"].ToString() == "1")
                {
                    // WindowMode "1" in config_g switches the form to a sizable frame with a
                    // control box, maximize button and taskbar entry. This key is read without a
                    // ContainsKey check, so a missing key throws into the outer catch at stage 21.
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                    this.ControlBox = true;
                    this.MaximizeBox = true;
                    this.ShowInTaskbar = true;
                }
                ET = "22";
            }
            catch (Exception er)
            {
                // Any failure outside the inner settings block shows error C-2 through
                // LangReplace, which translates the Russian text when another language is active.
                // The error is then written to the log under the application folder, with the
                // exception message and the ET stage appended.
                LangReplace lang = new LangReplace(LangConf);
                MessageBox.Show(lang.replace("Ошибка C-2"), lang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLog errorlog = new ErrorLog();
                errorlog.startpath = Application.StartupPath;
                errorlog.AddError("Ошибка GameForm_Load", "", er.Message + " ET:" + ET);
            }
        }

    }
}
