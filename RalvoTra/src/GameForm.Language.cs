/*
 * Localizes the game form and supplies helper data for it. FormationOfGameTemplates fills an empty
 * game-template folder with three default files taken from a subfolder named by LangConf.lang.
 * ReloadLangGameForm copies MainForm.LangConf into this form's LangConf field. It sets the
 * statistics button from type_work and, when the language data is marked loaded, replaces control
 * captions with strings looked up in LangConf.LanguageBase. The language in use at that moment
 * therefore decides which default templates FormationOfGameTemplates copies. GetTestDevice builds
 * a fixed list of twenty DeviceInfo objects split evenly over four teams. Both try blocks report
 * failures through Classes.ErrorLog instead of throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using Classes;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        /// <summary>
        /// Seeds the user template folder only when it holds no files at all. It copies 0.txt,
        /// 1.txt and 2.txt from templates_default under the current language's subfolder. If even
        /// one file of any kind is already present, nothing is copied, so user edits to existing
        /// templates are never replaced. Every failure is caught and logged, so the caller
        /// continues with whatever files ended up in place.
        /// </summary>
        private void FormationOfGameTemplates()
        {
            // A missing templates folder makes GetFiles throw DirectoryNotFoundException. A
            // missing default file makes File.Copy throw FileNotFoundException. Both land in the
            // catch below.
            try
            {
                // GetFiles lists only the top-level files of the folder, with any extension, so a
                // single unrelated file counts as non-empty. Subfolders are not counted.
                string[] files = Directory.GetFiles(Application.StartupPath + "//conf//templates_games//templates");
                // Only the completely empty case triggers seeding. A folder holding just 1.txt,
                // for example, is left as it is and never gets 0.txt or 2.txt.
                if (files.Length == 0)
                {
                    // The language code becomes a path segment. If LangConf.lang is X, the sources
                    // are templates_default//X//0.txt through 2.txt. LangConf must already be set,
                    // which ReloadLangGameForm does by copying it from MainForm.
                    string curlang = LangConf.lang;
                    // The copies run in order 0, 1, 2. If one throws, the files already copied
                    // stay in place and the rest are skipped. Later calls then find the folder
                    // non-empty and copy nothing more. File.Copy without an overwrite argument
                    // throws IOException if a destination already exists.
                    File.Copy(Application.StartupPath + "//conf//templates_games//templates_default//" + curlang + "//0.txt", Application.StartupPath + "//conf//templates_games//templates//0.txt");
                    File.Copy(Application.StartupPath + "//conf//templates_games//templates_default//" + curlang + "//1.txt", Application.StartupPath + "//conf//templates_games//templates//1.txt");
                    File.Copy(Application.StartupPath + "//conf//templates_games//templates_default//" + curlang + "//2.txt", Application.StartupPath + "//conf//templates_games//templates//2.txt");
                }
            }
            catch (Exception ex)
            {
                // A new ErrorLog is created for each failure. Its startpath is set to the
                // application folder before AddError is called. Only the exception message is
                // passed, not its type or stack trace, together with a fixed text naming this
                // method.
                Classes.ErrorLog ErrFile = new Classes.ErrorLog();
                ErrFile.startpath = Application.StartupPath;
                ErrFile.AddError("Ошибка FormationOfGameTemplates", "", ex.Message);
            }
        }

        /// <summary>
        /// Reapplies every visible caption for the current language. First it takes LangConf from
        /// MainForm. It then sets buttonGetStats to a hard-coded fallback chosen by type_work. Only
        /// when LangConf.trueload is 1 does it overwrite that button and all other controls from
        /// LanguageBase. With any other trueload value, every control except buttonGetStats keeps
        /// the text it already had.
        /// </summary>
        private void ReloadLangGameForm()
        {
            try
            {
                // Everything below, and the language folder used by FormationOfGameTemplates,
                // reads this field. Calling this method after MainForm changes its language is
                // what brings the game form in line.
                LangConf = MainForm.LangConf;
                // type_work 0 selects the statistics-reading caption; any other value, such as 1
                // or -1, selects the start-game caption. These fallback texts stay visible when no
                // language data is loaded.
                if (type_work == 0)
                {
                    this.buttonGetStats.Text = "Считать статистику";
                }
                else
                {
                    this.buttonGetStats.Text = "Начать игру";
                }
                // Language strings are applied only when trueload equals exactly 1. Any exception
                // from here on stops at the first failing line, and every caption after it keeps
                // its old text.
                if (LangConf.trueload == 1)
                {

                    // Each lookup is cast with as string, so a stored value that is not a string
                    // becomes null instead of throwing. Setting Text to null shows an empty
                    // caption.
                    this.buttonFindTranslator.Text = LangConf.LanguageBase["buttonFindTranslator"] as string;
                    // The same type_work split is repeated with localized keys. Mode 0 uses
                    // get_statistics, and every other mode uses buttonGetStats. Renaming either
                    // key changes only that mode's caption.
                    if (type_work == 0)
                    {
                        this.buttonGetStats.Text = LangConf.LanguageBase["get_statistics"] as string;
                    }
                    else
                    {
                        this.buttonGetStats.Text = LangConf.LanguageBase["buttonGetStats"] as string;
                    }
                    this.buttonClearStats.Text = LangConf.LanguageBase["buttonClearStats"] as string;
                    this.buttonGetConfig.Text = LangConf.LanguageBase["buttonGetConfig"] as string;
                    this.buttonExitMenu.Text = LangConf.LanguageBase["buttonExitMenu"] as string;
                    // Grid columns are addressed by their Name. If a column name changes in the
                    // designer, the indexer returns null and the HeaderText assignment throws
                    // NullReferenceException, which ends the whole update.
                    this.dataGridView_Game.Columns["NameOrCommand"].HeaderText = LangConf.LanguageBase["dataGridView_Game1"] as string;
                    this.dataGridView_Game.Columns["Frags"].HeaderText = LangConf.LanguageBase["dataGridView_Game2"] as string;
                    this.dataGridView_Game.Columns["hit"].HeaderText = LangConf.LanguageBase["dataGridView_Game3"] as string;
                    this.dataGridView_Game.Columns["Death"].HeaderText = LangConf.LanguageBase["dataGridView_Game4"] as string;
                    this.dataGridView_Game.Columns["Injured"].HeaderText = LangConf.LanguageBase["dataGridView_Game5"] as string;
                    this.dataGridView_Game.Columns["Revival"].HeaderText = LangConf.LanguageBase["dataGridView_Game6"] as string;
                    this.dataGridView_Game.Columns["Life"].HeaderText = LangConf.LanguageBase["dataGridView_Game7"] as string;
                    this.dataGridView_Game.Columns["Killer"].HeaderText = LangConf.LanguageBase["dataGridView_Game8"] as string;
                    this.dataGridView_Game.Columns["Accuracy"].HeaderText = LangConf.LanguageBase["dataGridView_GameAccuracy"] as string;
                    this.dataGridView_Game.Columns["Battery"].HeaderText = LangConf.LanguageBase["dataGridView_Game9"] as string;
                    this.buttonResetTimer.Text = LangConf.LanguageBase["buttonResetTimer"] as string;
                    this.IndicateToolStripMenuItem.Text = LangConf.LanguageBase["IndicateToolStripMenuItem"] as string;
                    this.labelInfo.Text = LangConf.LanguageBase["labelInfoGameForm"] as string;
                    this.ToolStripMenuItem_ShowBattary.Text = LangConf.LanguageBase["ToolStripMenuItem_ShowBattary"] as string;
                    // Controls whose names end in N, plus a few similar pairs, receive the same
                    // key as their counterpart. The two menus then always show matching text, and
                    // a change to one key updates both.
                    this.toolStripMenuItem_ShowBattaryN.Text = LangConf.LanguageBase["ToolStripMenuItem_ShowBattary"] as string;
                    this.SettingDisplayToolStripMenuItem.Text = LangConf.LanguageBase["SettingDisplayToolStripMenuItem"] as string;
                    this.NSettingToolStripMenuItem.Text = LangConf.LanguageBase["SettingDisplayToolStripMenuItem"] as string;

                    // Items are replaced by index rather than cleared, so each of these combo
                    // boxes must already contain at least two items. Fewer items throw
                    // ArgumentOutOfRangeException. Replacing in place keeps the current selection
                    // index, for example index 1 stays selected.
                    this.toolStripComboBox_DamageShow.Items[0] = LangConf.LanguageBase["toolStripComboBox_DamageShow1"] as string;
                    this.toolStripComboBox_DamageShow.Items[1] = LangConf.LanguageBase["toolStripComboBox_DamageShow2"] as string;
                    this.toolStripComboBox_DamageShowN.Items[0] = LangConf.LanguageBase["toolStripComboBox_DamageShow1"] as string;
                    this.toolStripComboBox_DamageShowN.Items[1] = LangConf.LanguageBase["toolStripComboBox_DamageShow2"] as string;
                    this.buttonNewRound.Text = LangConf.LanguageBase["NewRound"] as string;
                    this.buttonRespawn.Text = LangConf.LanguageBase["Respawn"] as string;
                    this.button_ConfStart.Text = LangConf.LanguageBase["ConfStart"] as string;
                    this.toolStripComboBox_EventShow.Items[0] = LangConf.LanguageBase["toolStripComboBox_EventShow1"] as string;
                    this.toolStripComboBox_EventShow.Items[1] = LangConf.LanguageBase["toolStripComboBox_EventShow2"] as string;
                    this.toolStripComboBox_EventShowN.Items[0] = LangConf.LanguageBase["toolStripComboBox_EventShow1"] as string;
                    this.toolStripComboBox_EventShowN.Items[1] = LangConf.LanguageBase["toolStripComboBox_EventShow2"] as string;
                    this.TableEventToolStripMenuItem.Text = LangConf.LanguageBase["TableEventToolStripMenuItem"] as string;
                    this.toolStripMenuItem_TableEventN.Text = LangConf.LanguageBase["TableEventToolStripMenuItem"] as string;
                    this.EventsShowToolStripMenuItem.Text = LangConf.LanguageBase["EventsShowToolStripMenuItem"] as string;
                    this.toolStripMenuItem_EventsShowN.Text = LangConf.LanguageBase["EventsShowToolStripMenuItem"] as string;
                    this.DeathToolStripMenuItem.Text = LangConf.LanguageBase["DeathToolStripMenuItem"] as string;
                    this.toolStripMenuItem_DeathN.Text = LangConf.LanguageBase["DeathToolStripMenuItem"] as string;
                    this.HitToolStripMenuItem.Text = LangConf.LanguageBase["HitToolStripMenuItem"] as string;
                    this.toolStripMenuItem_HitN.Text = LangConf.LanguageBase["HitToolStripMenuItem"] as string;
                    this.RevivalToolStripMenuItem.Text = LangConf.LanguageBase["RevivalToolStripMenuItem"] as string;
                    this.toolStripMenuItem_RevivalN.Text = LangConf.LanguageBase["RevivalToolStripMenuItem"] as string;
                    // The events grid is addressed by position, unlike dataGridView_Game.
                    // Reordering its columns would swap the two headers.
                    this.dataGridView_Events.Columns[0].HeaderText = LangConf.LanguageBase["dataGridView_Events1"] as string;
                    this.dataGridView_Events.Columns[1].HeaderText = LangConf.LanguageBase["dataGridView_Events2"] as string;
                    this.button_SaveLog.Text = LangConf.LanguageBase["button_SaveLog"] as string;
                    this.toolStripComboBox_life.Items[0] = LangConf.LanguageBase["toolStripComboBox_life1"] as string;
                    this.toolStripComboBox_life.Items[1] = LangConf.LanguageBase["toolStripComboBox_life2"] as string;
                    this.toolStripComboBox_lifeN.Items[0] = LangConf.LanguageBase["toolStripComboBox_life1"] as string;
                    this.toolStripComboBox_lifeN.Items[1] = LangConf.LanguageBase["toolStripComboBox_life2"] as string;
                    this.SetName_ToolStripMenuItem.Text = LangConf.LanguageBase["SetName_ToolStripMenuItem"] as string;
                    this.toolStripTextBox_CommandLabel.Text = LangConf.LanguageBase["toolStripTextBox_CommandLabel"] as string;
                    this.toolStripTextBox_GamerLabel.Text = LangConf.LanguageBase["toolStripTextBox_GamerLabel"] as string;
                    this.ShowBlinking_ToolStripMenuItem.Text = LangConf.LanguageBase["ShowBlinking_ToolStripMenuItem"] as string;
                    this.toolStripMenuItem_ShowBlinkingN.Text = LangConf.LanguageBase["ShowBlinking_ToolStripMenuItem"] as string;
                    this.AddLifeToolStripMenuItem.Text = LangConf.LanguageBase["AddLifeToolStripMenuItem"] as string;
                    this.toolStripMenuItem_AddLife.Text = LangConf.LanguageBase["AddLifeToolStripMenuItem"] as string;
                    this.AddPlayerToolStripMenuItem.Text = LangConf.LanguageBase["AddPlayerToolStripMenuItem"] as string;
                    this.label_playercount.Text = LangConf.LanguageBase["label_playercount"] as string;
                    this.button_LightUpList.Text = LangConf.LanguageBase["button_LightUpList"] as string;
                    // This combo box is cleared and refilled instead of being edited in place. In
                    // WinForms, Clear resets SelectedIndex to -1, so any selected game kind is
                    // lost on every language reload. The order of the three Add calls fixes which
                    // kind sits at indexes 0, 1 and 2.
                    comboBox_gamekind.Items.Clear();
                    comboBox_gamekind.Items.Add(LangConf.LanguageBase["comboBox_gamekind1"] as string);
                    comboBox_gamekind.Items.Add(LangConf.LanguageBase["comboBox_gamekind2"] as string);
                    comboBox_gamekind.Items.Add(LangConf.LanguageBase["comboBox_gamekind3"] as string);
                    // The win panel buttons reuse the exit-menu and save-log keys, so they always
                    // read the same as buttonExitMenu and button_SaveLog.
                    button_FinishGame.Text = LangConf.LanguageBase["button_FinishGame"] as string;
                    button_win_exit.Text = LangConf.LanguageBase["buttonExitMenu"] as string;
                    button_win_saveresult.Text = LangConf.LanguageBase["button_SaveLog"] as string;
                    this.ShowCommandsToolStripMenuItem.Text = LangConf.LanguageBase["ShowCommandsToolStripMenuItem"] as string;
                    this.ShowCommandsToolStripMenuItem.ToolTipText = LangConf.LanguageBase["ShowCommandsToolStripMenuItemToolTipText"] as string;
                    this.toolStripMenuItem_ShowCommands.Text = LangConf.LanguageBase["ShowCommandsToolStripMenuItem"] as string;
                    this.toolStripMenuItem_ShowCommands.ToolTipText = LangConf.LanguageBase["ShowCommandsToolStripMenuItemToolTipText"] as string;
                    this.FindBaseToolStripMenuItem.Text = LangConf.LanguageBase["FindBaseToolStripMenuItem"] as string;
                    this.ToolStripMenuItem_ConfForGamer.Text = LangConf.LanguageBase["ToolStripMenuItem_ConfForGamer"] as string;
                    this.ReSearchToolStripMenuItem.Text = LangConf.LanguageBase["ReSearchToolStripMenuItem"] as string;
                    this.TransferToTheTeamToolStripMenuItem.Text = LangConf.LanguageBase["TransferToTheTeamToolStripMenuItem"] as string;
                    this.toolStripTextBox_vrlabel.Text = LangConf.LanguageBase["toolStripTextBox_vrlabel"] as string;
                    this.ToolStripMenuItem_Revivals.Text = LangConf.LanguageBase["ToolStripMenuItem_Revivals"] as string;
                    this.ToolStripMenuItem_Accuracy.Text = LangConf.LanguageBase["ToolStripMenuItem_Accuracy"] as string;
                    this.ToolStripMenuItem_ShowInGameTable.Text = LangConf.LanguageBase["ToolStripMenuItem_ShowInGameTable"] as string;
                    this.toolStripMenuItem_action.Text = LangConf.LanguageBase["toolStripMenuItem_action"] as string;
                    // The context menu items reuse the captions of the matching buttons and keys:
                    // Respawn, killtext and buttonClearStats.
                    this.toolStripMenuItem_Revival.Text = LangConf.LanguageBase["Respawn"] as string;
                    this.toolStripMenuItem_AllKill.Text = LangConf.LanguageBase["killtext"] as string;
                    this.toolStripMenuItem_ClearStats.Text = LangConf.LanguageBase["buttonClearStats"] as string;
                    this.ToolStripMenuItem_KillGamer.Text = LangConf.LanguageBase["ToolStripMenuItem_KillGamer"] as string;
                    this.ToolStripMenuItem_RevivalGamer.Text = LangConf.LanguageBase["ToolStripMenuItem_RevivalGamer"] as string;
                    this.ToolStripMenuItem_TypeOneMultiBase.Text = LangConf.LanguageBase["ToolStripMenuItem_TypeOneMultiBase"] as string;
                    this.ToolStripMenuItem_OneRadiobase.Text = LangConf.LanguageBase["ToolStripMenuItem_OneRadiobase"] as string;
                    this.ToolStripMenuItem_MultiRadiobase.Text = LangConf.LanguageBase["ToolStripMenuItem_MultiRadiobase"] as string;
                    this.RadiobaseDToolStripMenuItem.Text = LangConf.LanguageBase["RadiobaseDToolStripMenuItem"] as string;
                    this.ConfDopToolStripMenuItem.Text = LangConf.LanguageBase["ConfDopToolStripMenuItem"] as string;
                    this.GameManipulToolStripMenuItem.Text = LangConf.LanguageBase["GameManipulToolStripMenuItem"] as string;
                    this.LoadGameFromFileToolStripMenuItem.Text = LangConf.LanguageBase["LoadGameFromFileToolStripMenuItem"] as string;
                    this.SaveGameInFileToolStripMenuItem.Text = LangConf.LanguageBase["SaveGameInFileToolStripMenuItem"] as string;
                    // ReSearchToolStripMenuItem also gets its tooltip here from its own key with
                    // the _ToolTipText suffix.
                    this.ReSearchToolStripMenuItem.Text = LangConf.LanguageBase["ReSearchToolStripMenuItem"] as string;
                    this.ReSearchToolStripMenuItem.ToolTipText = LangConf.LanguageBase["ReSearchToolStripMenuItem_ToolTipText"] as string;
                    this.AutoHideLabelTEToolStripMenuItem.Text = LangConf.LanguageBase["AutoHideLabelTEToolStripMenuItem"] as string;
                    this.FragsSettingToolStripMenuItem.Text = LangConf.LanguageBase["FragsSettingToolStripMenuItem"] as string;
                    this.FuncManualChangeFragsToolStripMenuItem.Text = LangConf.LanguageBase["FuncManualChangeFragsToolStripMenuItem"] as string;
                    this.FuncMinusFragKillBrotherToolStripMenuItem.Text = LangConf.LanguageBase["FuncMinusFragKillBrotherToolStripMenuItem"] as string;
                    this.ClearLogEvents_ToolStripMenuItem.Text = LangConf.LanguageBase["ClearLogEvents_ToolStripMenuItem"] as string;
                    this.ChangeFragsToolStripMenuItem.Text = LangConf.LanguageBase["ChangeFragsToolStripMenuItem"] as string;
                    this.FragsPlusToolStripMenuItem.Text = LangConf.LanguageBase["FragsPlusToolStripMenuItem"] as string;
                    this.FragsMinusToolStripMenuItem.Text = LangConf.LanguageBase["FragsMinusToolStripMenuItem"] as string;
                    this.DeletePlayerToolStripMenuItem.Text = LangConf.LanguageBase["DeletePlayerToolStripMenuItem"] as string;

                    this.t.SetToolTip(this.label_minimaze, LangConf.LanguageBase["label_minimaze"] as string);
                    this.t.SetToolTip(this.pictureBoxShort, LangConf.LanguageBase["pictureBoxShort"] as string);


                    this.PersonalCardToolStripMenuItem.Text = LangConf.LanguageBase["PersonalCardToolStripMenuItem"] as string;
                    this.PopUpMessagesToolStripMenuItem.Text = LangConf.LanguageBase["PopUpMessagesToolStripMenuItem"] as string;
                    this.IndicationEventsToolStripMenuItem.Text = LangConf.LanguageBase["IndicationEventsToolStripMenuItem"] as string;
                    this.CalcSumStatToolStripMenuItem.Text = LangConf.LanguageBase["CalcSumStatToolStripMenuItem"] as string;
                    this.ClearPrResToolStripMenuItem.Text = LangConf.LanguageBase["ClearPrResToolStripMenuItem"] as string;
                    this.ToolStripMenuItem_ConfForGamerCommand.Text = LangConf.LanguageBase["ToolStripMenuItem_ConfForGamerCommand"] as string;
                    this.ToolStripMenuItem_ControlPoint.Text = LangConf.LanguageBase["ToolStripMenuItem_ControlPoint"] as string;
                    // The ControlPoint column gets both a header caption and a header tooltip. The
                    // tooltip appears only because ShowCellToolTips is set to true on the next
                    // lines, since the grid governs header tooltips through that flag too.
                    this.dataGridView_Game.Columns["ControlPoint"].HeaderText = LangConf.LanguageBase["dataGridView_HeaderControlPoint"] as string;
                    this.dataGridView_Game.Columns["ControlPoint"].HeaderCell.ToolTipText = LangConf.LanguageBase["ToolStripMenuItem_ControlPoint_ToolTipTextHeader"] as string;
                    this.dataGridView_Game.ShowCellToolTips = true;
                    this.button_xmlexport.Text = LangConf.LanguageBase["button_xmlexport"] as string;
                    this.rechargeEvToolStripMenuItem.Text = LangConf.LanguageBase["rechargeEvToolStripMenuItem"] as string;
                    this.DopActionToolStripMenuItem.Text = LangConf.LanguageBase["DopActionToolStripMenuItem"] as string;
                    this.StatMigrateToolStripMenuItem.Text = LangConf.LanguageBase["StatMigrateToolStripMenuItem"] as string;

                    this.ToolStripMenuItemHits.Text = LangConf.LanguageBase["ToolStripMenuItemHits"] as string;
                    this.ToolStripMenuItemInjured.Text = LangConf.LanguageBase["ToolStripMenuItemInjured"] as string;
                    this.ToolStripMenuItemLifes.Text = LangConf.LanguageBase["ToolStripMenuItemLifes"] as string;
                    this.ToolStripMenuItemKiller.Text = LangConf.LanguageBase["ToolStripMenuItemKiller"] as string;
                    this.ToolStripMenuItem_CountSpentCartridges.Text = LangConf.LanguageBase["ToolStripMenuItem_CountSpentCartridges"] as string;

                    // This column is also looked up by name, so the count_spent_cartridges column
                    // must exist in the grid or the remaining captions are skipped.
                    this.dataGridView_Game.Columns["count_spent_cartridges"].HeaderText = LangConf.LanguageBase["dataGridView_count_spent_cartridges"] as string;
                    this.label_cancelFG.Text = LangConf.LanguageBase["label_cancelFG"] as string;
                    this.checkBox_istimergame.Text = LangConf.LanguageBase["checkBox_istimergame"] as string;
                    // label_gameminute takes its text from the generic key label1, not from a key
                    // named after the control.
                    this.label_gameminute.Text = LangConf.LanguageBase["label1"] as string;
                    this.ConfTempGamesToolStripMenuItem.Text = LangConf.LanguageBase["ConfTempGamesToolStripMenuItem"] as string;
                    this.AutoSaveToolStripMenuItem.Text = LangConf.LanguageBase["AutoSaveToolStripMenuItem"] as string;
                    this.AutoSaveYesToolStripMenuItem.Text = LangConf.LanguageBase["AutoSaveYesToolStripMenuItem"] as string;
                    this.ClearAutoSaveToolStripMenuItem.Text = LangConf.LanguageBase["ClearAutoSaveToolStripMenuItem"] as string;
                    this.PauseOffToolStripMenuItem.Text = LangConf.LanguageBase["PauseOffToolStripMenuItem"] as string;
                    this.PauseOnToolStripMenuItem.Text = LangConf.LanguageBase["PauseOnToolStripMenuItem"] as string;

                    this.label_nametype.Text = LangConf.LanguageBase["label_nametype"] as string;

                    this.avatarToolStripMenuItem.Text = LangConf.LanguageBase["avatarToolStripMenuItem"] as string;
                    this.SelectAvatarToolStripMenuItem.Text = LangConf.LanguageBase["SelectAvatarToolStripMenuItem"] as string;
                    this.DeleteAvatarToolStripMenuItem.Text = LangConf.LanguageBase["DeleteAvatarToolStripMenuItem"] as string;
                    this.newGamestyleToolStripMenuItem.Text = LangConf.LanguageBase["newGamestyleToolStripMenuItem"] as string;
                    // The three config menu items reuse keys from the buttons and menus that open
                    // the same settings: ConfStart and ConfDopToolStripMenuItem.
                    this.toolStripMenuItem_showconf.Text = LangConf.LanguageBase["ConfStart"] as string;
                    this.toolStripMenuItem_showconfigweapon.Text = LangConf.LanguageBase["toolStripMenuItem_showconfigweapon"] as string;
                    this.toolStripMenuItem_showconfigdopdevice.Text = LangConf.LanguageBase["ConfDopToolStripMenuItem"] as string;
                    this.RecoverPlayerNamesToolStripMenuItem.Text = LangConf.LanguageBase["RecoverPlayerNamesToolStripMenuItem"] as string;
                    this.FiscaleLogToolStripMenuItem.Text = LangConf.LanguageBase["FiscaleLogToolStripMenuItem"] as string;
                    this.SetVisOtherToolStripMenuItem.Text = LangConf.LanguageBase["SetVisOtherToolStripMenuItem"] as string;
                    this.NotFriedlyFairGameToolStripMenuItem.Text = LangConf.LanguageBase["NotFriedlyFairGameToolStripMenuItem"] as string;

                    this.label_namegame.Text = LangConf.LanguageBase["label_namegame"] as string;
                    this.button_upload_to_server.Text = LangConf.LanguageBase["button_upload_to_server"] as string;
                    this.GetPlayerFromDBToolStripMenuItem.Text = LangConf.LanguageBase["GetPlayerFromDBToolStripMenuItem"] as string;
                    // The team-from-database item deliberately shares the player item's key, so
                    // both show identical text.
                    this.GetTeamFromDBToolStripMenuItem.Text = LangConf.LanguageBase["GetPlayerFromDBToolStripMenuItem"] as string;
                    this.label_baseplayer.Text = LangConf.LanguageBase["label_baseplayer"] as string;
                    this.label_synchronize_info.Text = LangConf.LanguageBase["label_synchronize_info"] as string;
                    this.button_newplayer.Text = LangConf.LanguageBase["button_newplayer"] as string;
                    // ShowName is a column object referenced directly, not found through
                    // Columns[]. It works even if the column's Name differs from the field name.
                    this.ShowName.HeaderText = LangConf.LanguageBase["ShowName"] as string;

                }
            }
            catch (Exception ex)
            {
                // Logged the same way as in FormationOfGameTemplates. The form stays usable, with
                // captions partly updated up to the line that failed.
                Classes.ErrorLog ErrFile = new Classes.ErrorLog();
                ErrFile.startpath = Application.StartupPath;
                ErrFile.AddError("Ошибка ReloadLangGameForm", "", ex.Message);
            }

        }

        /// <summary>
        /// Returns a new untyped ArrayList of twenty DeviceInfo entries with Id 1 to 20, in that
        /// order. Teams are assigned in blocks of five, so Id n belongs to team (n - 1) / 5 using
        /// integer division. For example, Id 7 gives 6 / 5 = 1, and Id 15 gives 14 / 5 = 2. Teams
        /// therefore run 0 to 3 with five devices each. Callers must cast each element back to
        /// Classes.DeviceInfo. Each call builds fresh objects, so changes a caller makes to one
        /// list do not affect a later call.
        /// </summary>
        private ArrayList GetTestDevice()
        {
            ArrayList LD = new ArrayList();
            // Only Id and Id_Team are set. Every other DeviceInfo member keeps whatever its
            // constructor gives it.
            Classes.DeviceInfo test_device = new Classes.DeviceInfo();
            test_device.Id = 1;
            test_device.Id_Team = 0;
            LD.Add(test_device);

            // A new instance is created before each Add. The list stores references, so reusing
            // one object would leave twenty references to a single device carrying the last Id and
            // team.
            test_device = new Classes.DeviceInfo();
            test_device.Id = 2;
            test_device.Id_Team = 0;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 3;
            test_device.Id_Team = 0;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 4;
            test_device.Id_Team = 0;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 5;
            test_device.Id_Team = 0;
            LD.Add(test_device);


            // Ids 6 to 10 form team 1.
            test_device = new Classes.DeviceInfo();
            test_device.Id = 6;
            test_device.Id_Team = 1;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 7;
            test_device.Id_Team = 1;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 8;
            test_device.Id_Team = 1;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 9;
            test_device.Id_Team = 1;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 10;
            test_device.Id_Team = 1;
            LD.Add(test_device);

            // Ids 11 to 15 form team 2.
            test_device = new Classes.DeviceInfo();
            test_device.Id = 11;
            test_device.Id_Team = 2;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 12;
            test_device.Id_Team = 2;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 13;
            test_device.Id_Team = 2;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 14;
            test_device.Id_Team = 2;
            LD.Add(test_device);


            test_device = new Classes.DeviceInfo();
            test_device.Id = 15;
            test_device.Id_Team = 2;
            LD.Add(test_device);


            // Ids 16 to 20 form team 3, the last block.
            test_device = new Classes.DeviceInfo();
            test_device.Id = 16;
            test_device.Id_Team = 3;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 17;
            test_device.Id_Team = 3;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 18;
            test_device.Id_Team = 3;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 19;
            test_device.Id_Team = 3;
            LD.Add(test_device);

            test_device = new Classes.DeviceInfo();
            test_device.Id = 20;
            test_device.Id_Team = 3;
            LD.Add(test_device);


            // The list always has exactly twenty entries, ordered by Id, with each of the four
            // team values appearing five times.
            return LD;
        }





    }
}
