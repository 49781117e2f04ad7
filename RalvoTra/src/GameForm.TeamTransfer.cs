/*
 * Handles the game form's menu actions: it moves a player, together with a device that shares its
 * group id, from one team to another, saves display options for the players and events tables, and
 * prepares a post of the game results to VK groups. A team change from the menu first sends the
 * new team and hit-loss values to the hardware through a translator and checks each write by
 * reading the device's fields back. Only after that does it rearrange MassTeams, the list of
 * TeamInfo objects kept in ascending Id_team order, and rebuild the grid with AddTeamsToDataGrid.
 * ChanchgeTeamAtPlayer does the same list rearrangement without sending commands and runs the grid
 * rebuild through Invoke. The settings handlers each update a form field, write it with
 * Configuration.WriteConfParam and then refresh the affected view; an exception in any of them is
 * caught and reported with a numbered error message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Classes;
using System.Resources;
using System.Threading;
using System.Collections;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        #region Обработчик изменения отображения команд в таблице Игроки

        /// <summary>
        /// обработчик изменения отображения команд в таблице Игроки
        /// </summary>
        private void ShowCommandsToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // The menu item is worded positively while the stored flag is negative: checked writes
            // 0 to is_NoShowCommands, unchecked writes 1, and the same value is saved under the
            // key is_NoShowCommands so it is kept for the next start.
            try
            {
                Configuration conf = new Configuration();

                // если выбран пункт Отображать команды в ленте событий
                if (ShowCommandsToolStripMenuItem.Checked)
                {
                    is_NoShowCommands = 0;
                    // пишем в настройки программы
                    conf.WriteConfParam("is_NoShowCommands", "0"); // отображать команды в ленте событий
                }
                else // если ранее был выбран пункт отображения, то
                {
                    is_NoShowCommands = 1;
                    // пишем в настройки программы
                    conf.WriteConfParam("is_NoShowCommands", "1"); // не отображать команды в ленте событий
                }
            }
            catch (Exception)
            {
                // Any exception from the flag update or the settings write lands here, and the
                // code C-41 in the message identifies this handler.
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-41"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
 }
        #endregion

        #region Перевод в другую команду выбранного игрока ComboBox

        /// <summary>
        /// Перевод в другую команду выбранного игрока ComboBox
        /// </summary>
        private void toolStripComboBox_TransferToTheTeam_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sends the new team to the selected player's device with retries and a check, then
            // moves the player and any group partner between TeamInfo entries in MassTeams and
            // redraws the players grid.
            try
            {
                // is_load acts as an arm switch. The combo box Click handler sets it to 1, so the
                // selection change that follows a click goes ahead. A change that arrives with
                // is_load at 0 is ignored except for setting the flag back to 1.
                if (is_load == 0) { is_load = 1; }
                else
                {
                    // With typereading equal to 1 the transfer is refused before anything changes,
                    // and is_load stays 1 on this path.
                    if (typereading == 1)
                    {
                        // в режиме нескольких радиобаз перевод невозможен
                        MessageBox.Show("Нельзя перевести игрока в другую команду в режиме нескольких радиобаз", "Ошибка",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Disarms the switch again, so the next SelectedIndexChanged that does not
                    // follow a click is swallowed.
                    is_load = 0;
                    // выбранный устройство
                    PlayerInfo CurrPlayer = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
                    // если не выбран игрок
                    if (CurrPlayer == null)
                    { return; }

                    // получаем id_team игрока
                    int id_team = CurrPlayer.Device.Id_Team;
                    // получаем команду для перевода
                    int toTeam = toolStripComboBox_TransferToTheTeam.SelectedIndex;
                    // если игрок уже в этой команде, ничего не делаем
                    if (id_team == toTeam) { return; }

                    // id_team, read above, keeps the old team id from before any command. Once the
                    // device accepts the new team, CurrPlayer.Device.Id_Team already holds toTeam,
                    // and the removal step further down needs the old value. toTeam is the combo
                    // box index, so item i stands for team id i. The stats buttons are disabled
                    // and the context menu closed while the blocking command loops run. DoEvents
                    // lets the form repaint these changes before the UI thread is tied up.
                    buttonGetStats.Enabled = false;
                    buttonClearStats.Enabled = false;
                    contextMenuStrip.Hide();
                    Application.DoEvents();

                    // Each device gets up to five attempts. HitLose is sent again unchanged
                    // alongside the new team, so the device keeps its current value.
                    int numbetrtoavto = 5;
                    int resultgun = 0;
                    int sethitlose = CurrPlayer.Device.HitLose;

                    // отправляем обновлённую информацию оружию
                    if (typereading == 0)
                    {
                        // An attempt counts only when SetCommand returns a non-negative result and
                        // the check finds the Device fields equal to the requested values. A
                        // mismatch forces resultgun to -1 and waits 100 ms before the next try,
                        // while a negative return retries at once. Example: three mismatches and
                        // then a match cost about 300 ms of sleep; five failures leave resultgun
                        // negative.
                        for (int i = 0; i < numbetrtoavto; i++)
                        {
                            resultgun = MyTranslator.SetCommand(CurrPlayer.Device, CommandInfo.SetTeam, CommandInfo.SetHitLose, toTeam, sethitlose, 0);
                            if (resultgun >= 0)// если выполнилась команда
                            {
                                // The check reads the same Device object that was passed to
                                // SetCommand, and the loop stops only when it now holds toTeam and
                                // sethitlose.
                                if (CurrPlayer.Device.Id_Team == toTeam && CurrPlayer.Device.HitLose == sethitlose)// контрольный запрос
                                {break;}
                                else
                                {
                                    resultgun = -1;
                                    System.Threading.Thread.Sleep(100);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other typereading value goes through the translator in MyTranslators
                        // chosen by the device's labtrans, with the same retry and check rules.
                        for (int i = 0; i < numbetrtoavto; i++)
                        {
                            resultgun = MyTranslators[CurrPlayer.Device.labtrans].SetCommand(CurrPlayer.Device, CommandInfo.SetTeam, CommandInfo.SetHitLose, toTeam, sethitlose, 0);
                            if (resultgun >= 0)// если выполнилась команда
                            {
                                if (CurrPlayer.Device.Id_Team == toTeam && CurrPlayer.Device.HitLose == sethitlose)// контрольный запрос
                                { break; }
                                else
                                {
                                    resultgun = -1;
                                    System.Threading.Thread.Sleep(100);
                                }
                            }
                        }
                    }

                    // texterror holds, in order, the failure message for the player, the caption,
                    // and the failure message for group devices. Translated texts are used when
                    // LangConf.trueload is 1, and the Russian defaults below otherwise.
                    string[] texterror = new string[3];
                    // вывод инфы если оружие не нашлось
                    if (LangConf.trueload == 1)
                    {
                        texterror[0] = LangConf.LanguageBase["TransferToTheTeam1"] as string;
                        texterror[1] = LangConf.LanguageBase["texterror"] as string;
                        texterror[2] = LangConf.LanguageBase["TransferToTheTeam2"] as string;
                    }
                    else
                    {
                        texterror[0] = "Игрок не переведён в другую команду!";
                        texterror[1] = "Ошибка";
                        texterror[2] = "Произошла ошибка при изменении команды оружию в группе";
                    }
                    // если игрок не перешёл в другую команду, выводим информацию
                    if (resultgun < 0) {
                        // If the player's own device was not updated, MassTeams is left untouched.
                        // The buttons are re-enabled here because the normal re-enable at the end
                        // is skipped.
                        MessageBox.Show(texterror[0], texterror[1]);
                        buttonGetStats.Enabled = true;
                        buttonClearStats.Enabled = true;
                        return;
                    }

                    // если групповое оружие, отправить ему обновлённую информацию
                    if (CurrPlayer.Device.GroupForMultiGamer > 0)
                    {
                        // A positive GroupForMultiGamer means the device shares a group. Every
                        // other device with the same group id and a different Serial gets the new
                        // team with its own HitLose. res2 records whether any of them failed, and
                        // a failure only produces a warning: the selected player is still moved.
                        int res2 = 0;
                        // проверка есть ли ещё игроки с данным id группового оружия
                        for (int i = 0; i < MassTeams.Count; i++)
                        {
                            TeamInfo TeamCurr = (TeamInfo)MassTeams[i];
                            for (int j = 0; j < TeamCurr.MassPlayers.Count; j++)// проход по массиву группового оружия
                            {
                                PlayerInfo CurrPlayer1 = (PlayerInfo)TeamCurr.MassPlayers[j];
                                // если нашёлся данным id группового оружия, но не текущее оружие
                                if (CurrPlayer1.Device.Serial != CurrPlayer.Device.Serial &&
                                    CurrPlayer1.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer)
                                {
                                    if (typereading == 0)
                                    {
                                        for (int j1 = 0; j1 < numbetrtoavto; j1++)
                                        {
                                            resultgun = MyTranslator.SetCommand(CurrPlayer1.Device, CommandInfo.SetTeam, CommandInfo.SetHitLose, toTeam, CurrPlayer1.Device.HitLose, 0);
                                            if (resultgun >= 0)// если выполнилась команда
                                            {
                                                // Here the check looks only at the team, because the
                                                // HitLose sent is the partner device's current
                                                // value.
                                                if (CurrPlayer1.Device.Id_Team == toTeam)// контрольный запрос
                                                { break; }
                                                else
                                                {
                                                    resultgun = -1;
                                                    System.Threading.Thread.Sleep(100);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int j1 = 0; j1 < numbetrtoavto; j1++)
                                        {
                                            resultgun = MyTranslators[CurrPlayer1.Device.labtrans].SetCommand(CurrPlayer1.Device, CommandInfo.SetTeam, CommandInfo.SetHitLose, toTeam, CurrPlayer1.Device.HitLose, 0);
                                            if (resultgun >= 0)// если выполнилась команда
                                            {
                                                if (CurrPlayer1.Device.Id_Team == toTeam)// контрольный запрос
                                                { break; }
                                                else
                                                {
                                                    resultgun = -1;
                                                    System.Threading.Thread.Sleep(100);
                                                }
                                            }
                                        }
                                    }
                                    // если не обновилось его оружие
                                    if (resultgun < 0) {res2 = -1;}
                                }
                            }
                        }
                        // если были проблемы с обновлением группового оружия
                        if (res2 < 0)
                        {
                            // вывод инфы об ошибке обновления группового оружия
                            MessageBox.Show(texterror[2], texterror[1]);
                        }
                    }

                    // fl stays 1 until a TeamInfo with the player's new Id_Team is found. The
                    // device already reports toTeam at this point, so this search finds the
                    // destination team.
                    int fl = 1;
                    // переносим игрока в новую команду
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        TeamInfo TeamCurr = (TeamInfo)MassTeams[i];
                        if (CurrPlayer.Device.Id_Team == TeamCurr.Id_team)// добавляем в новую команду
                        {
                            TeamCurr.MassPlayers.Add(CurrPlayer);
                            fl = 0;
                            // For a grouped device, the first other device with the same group id
                            // found anywhere in MassTeams is added to the destination as well. The
                            // break statements stop after that single partner, and its removal
                            // from the old team comes later.
                            if (CurrPlayer.Device.GroupForMultiGamer > 0)// ищем данное оружие группы
                            {
                                int fl2 = 0;
                                for (int j = 0; j < MassTeams.Count; j++)// проход по массиву оружия
                                {
                                    TeamInfo TeamCurr1 = (TeamInfo)MassTeams[j];
                                    for (int j1 = 0; j1 < TeamCurr1.MassPlayers.Count; j1++)// проход по массиву группового оружия
                                    {
                                        PlayerInfo CurrPlayer1 = (PlayerInfo)TeamCurr1.MassPlayers[j1];
                                        // если нашёлся данным id группового оружия, но не текущее оружие
                                        if (CurrPlayer1.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer &&
                                            CurrPlayer1.Device.Serial != CurrPlayer.Device.Serial)
                                        {
                                            TeamCurr.MassPlayers.Add(CurrPlayer1);
                                            fl2 = 1;
                                            break;
                                        }
                                    }
                                    if (fl2 == 1) { break; }
                                }
                            }
                        }
                    }

                    // если такой команды не найдено, то создаём её
                    if (fl == 1)
                    {
                        string[] mascName = new string[4];
                        // No TeamInfo exists yet for the new id, so one is built. Colour names
                        // come from LanguageBase when LangConf.trueload is 1 and from the Russian
                        // defaults otherwise, with index i naming team id i.
                        if (LangConf.trueload == 1)
                        {
                            mascName[0] = LangConf.LanguageBase["red"] as string;
                            mascName[1] = LangConf.LanguageBase["blue"] as string;
                            mascName[2] = LangConf.LanguageBase["yellow"] as string;
                            mascName[3] = LangConf.LanguageBase["green"] as string;
                        }
                        else
                        {
                            mascName[0] = "Красные";
                            mascName[1] = "Синие";
                            mascName[2] = "Жёлтые";
                            mascName[3] = "Зелёные";
                        }

                        TeamInfo CurrTeam1 = new TeamInfo();
                        // Ids above 3 are collapsed into team 4, and ids 0 to 3 are kept as they
                        // are.
                        if (CurrPlayer.Device.Id_Team > 3) { CurrTeam1.Id_team = 4; }
                        else { CurrTeam1.Id_team = CurrPlayer.Device.Id_Team; }
                        // если есть имя из парсинга телеметрии
                        GunConf gun = ListNames[CurrTeam1.Id_team] as GunConf;
                        // A name from the ListNames entry keyed by the team id wins over the
                        // colour names. Without one, ids 0 to 3 take mascName in order, and any
                        // other id is named 'Без команды' (no team).
                        if (gun != null) { CurrTeam1.TeamName = gun.name; }
                        else
                        {
                            switch (CurrTeam1.Id_team)
                            {
                                case 0: CurrTeam1.TeamName = mascName[0]; break;
                                case 1: CurrTeam1.TeamName = mascName[1]; break;
                                case 2: CurrTeam1.TeamName = mascName[2]; break;
                                case 3: CurrTeam1.TeamName = mascName[3]; break;
                                default: CurrTeam1.TeamName = "Без команды"; break;// без команды
                            }
                        }
                        // The new team starts active, with its own player list holding the moved
                        // player.
                        CurrTeam1.MassPlayers = new ArrayList();
                        // если данное оружие больше ни в какой команде
                        CurrTeam1.MassPlayers.Add(CurrPlayer);
                        CurrTeam1.IsActive = true;
                        // The new team also takes the first group partner found, as in the
                        // existing-team case above.
                        if (CurrPlayer.Device.GroupForMultiGamer > 0)// ищем данное оружие группы
                        {
                            int fl1 = 0;
                            for (int j = 0; j < MassTeams.Count; j++)// проход по массиву оружия
                            {
                                TeamInfo TeamCurr = (TeamInfo)MassTeams[j];
                                for (int j1 = 0; j1 < TeamCurr.MassPlayers.Count; j1++)
                                {
                                    PlayerInfo CurrPlayer1 = (PlayerInfo)TeamCurr.MassPlayers[j1];
                                    // если нашёлся данным id группового оружия, но не текущее оружие
                                    if (CurrPlayer1.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer &&
                                        CurrPlayer1.Device.Serial != CurrPlayer.Device.Serial)
                                    {
                                        CurrTeam1.MassPlayers.Add(CurrPlayer1);
                                        fl1 = 1;
                                        break;
                                    }
                                }
                                if (fl1 == 1) { break; }
                            }
                        }

                        // если команда одна, то просто добавляем её
                        if (MassTeams.Count == 1)
                        {
                            // MassTeams is kept in ascending Id_team order. With a single team,
                            // the new one goes after it if its id is greater and before it
                            // otherwise.
                            if (CurrTeam1.Id_team > ((TeamInfo)MassTeams[0]).Id_team)// в конец
                            {MassTeams.Insert(1, CurrTeam1);}
                            else// в начало
                            {MassTeams.Insert(0, CurrTeam1);}
                        }
                        else// если команд много, то добавляем по порядку Id команды
                        {
                            // With more teams, the new id goes into the first gap whose neighbours
                            // bracket it; an id below the first team goes to position 0, and an id
                            // above the last team is appended. Example: with ids 0, 2, 3, a new id
                            // 1 is inserted at index 1 when j is 0. A new id 4 passes j = 0 and 1
                            // and is inserted at index 3 when j reaches the last entry.
                            for (int j = 0; j < MassTeams.Count; j++)
                            {
                                if (j < MassTeams.Count - 1)
                                {
                                    if (CurrTeam1.Id_team > ((TeamInfo)MassTeams[j]).Id_team &&
                                        CurrTeam1.Id_team < ((TeamInfo)MassTeams[j + 1]).Id_team)
                                    {
                                        MassTeams.Insert(j + 1, CurrTeam1);
                                        break;
                                    }
                                    else if (CurrTeam1.Id_team < ((TeamInfo)MassTeams[j]).Id_team && j == 0)
                                    {
                                        MassTeams.Insert(0, CurrTeam1);
                                        break;
                                    }
                                }
                                else
                                {
                                    if (CurrTeam1.Id_team > ((TeamInfo)MassTeams[j]).Id_team)
                                    {
                                        MassTeams.Insert(j + 1, CurrTeam1);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Removal uses the saved old id_team. The player is found in that team by
                    // Serial and taken out, and then the first remaining device with the same
                    // group id in that team is removed too. A team left with no players is dropped
                    // from MassTeams.
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        TeamInfo TeamCurr = (TeamInfo)MassTeams[i];
                        if (TeamCurr.Id_team == id_team)
                        {
                            for (int j = 0; j < TeamCurr.MassPlayers.Count; j++)
                            {
                                if (((PlayerInfo)TeamCurr.MassPlayers[j]).Device.Serial == CurrPlayer.Device.Serial)
                                {
                                    TeamCurr.MassPlayers.RemoveAt(j);
                                    // перевод группового оружия в новую команду
                                    if (CurrPlayer.Device.GroupForMultiGamer > 0)// ищем данное оружие группы
                                    {
                                        for (int j1 = 0; j1 < TeamCurr.MassPlayers.Count; j1++)
                                        {
                                            PlayerInfo CurrPlayer1 = (PlayerInfo)TeamCurr.MassPlayers[j1];
                                            // если нашёлся данным id группового оружия, но не текущее оружие
                                            if (CurrPlayer1.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer &&
                                                CurrPlayer1.Device.Serial != CurrPlayer.Device.Serial)
                                            {
                                                TeamCurr.MassPlayers.RemoveAt(j1);
                                                break;
                                            }
                                        }
                                    }

                                    if (TeamCurr.MassPlayers.Count == 0)
                                    { MassTeams.RemoveAt(i); }
                                    break;
                                }
                            }
                        }
                    }

                    // The grid is rebuilt from MassTeams by clearing the first table of
                    // dataSetGame and calling AddTeamsToDataGrid, so the visible rows follow the
                    // new team order.
                    dataSetGame.Tables[0].Clear();
                    AddTeamsToDataGrid();

                    buttonGetStats.Enabled = true;
                    buttonClearStats.Enabled = true;
                }
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-42"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Перевод в другую команду выбранного игрока
        /// </summary>
        int ChanchgeTeamAtPlayer(PlayerInfo CurrPlayer, int newteam)
        {
            // result is never assigned again, so every normal return gives 0. Exceptions are not
            // caught here and reach the caller.
            int result = 0;
            // masstr gives the team names for ids 0 to 3. In zombie mode (is_zombie_regim 1), ids
            // 0 and 3 are named people and zombies, while ids 1 and 2 keep blue and yellow.
            string[] masstr = new string[4];
            if (LangConf.trueload == 1)
            {
                if (is_zombie_regim == 0) { masstr[0] = LangConf.LanguageBase["red"] as string; }
                else { masstr[0] = LangConf.LanguageBase["peoples"] as string; }
                masstr[1] = LangConf.LanguageBase["blue"] as string;
                masstr[2] = LangConf.LanguageBase["yellow"] as string;
                if (is_zombie_regim == 0) { masstr[3] = LangConf.LanguageBase["green"] as string; }
                else { masstr[3] = LangConf.LanguageBase["zombie"] as string; }
            }
            else
            {
                if (is_zombie_regim == 0) { masstr[0] = "Красные"; }
                else { masstr[0] = "Люди"; }
                masstr[1] = "Синие";
                masstr[2] = "Жёлтые";
                if (is_zombie_regim == 0) { masstr[3] = "Зелёные"; }
                else{ masstr[3] = "Зомби"; }
            } 

            // если переводим между командами в зомби режиме
            if (is_zombie_regim == 1)
            {
                // In zombie mode every existing team with an id below 4 is renamed from masstr.
                // This overwrites any earlier TeamName, including one taken from ListNames.
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo TeamCurr = (TeamInfo)MassTeams[i];
                    if (TeamCurr.Id_team < 4)
                    {
                        TeamCurr.TeamName = masstr[TeamCurr.Id_team];
                    }
                }
            }

            // No hardware command is sent here; only the team lists change. The destination is
            // found by newteam itself, because CurrPlayer.Device.Id_Team still holds the old team
            // until near the end of the method.
            int fl = 1;
            // переносим игрока в новую команду
            for (int i = 0; i < MassTeams.Count; i++)
            {
                TeamInfo TeamCurr = (TeamInfo)MassTeams[i];
                if (newteam == TeamCurr.Id_team)// добавляем в новую команду
                {
                    TeamCurr.MassPlayers.Add(CurrPlayer);
                    fl = 0;
                    if (CurrPlayer.Device.GroupForMultiGamer > 0)// ищем данное оружие группы
                    {
                        int fl2 = 0;
                        for (int j = 0; j < MassTeams.Count; j++)// проход по массиву оружия
                        {
                            TeamInfo TeamCurr1 = (TeamInfo)MassTeams[j];
                            for (int j1 = 0; j1 < TeamCurr1.MassPlayers.Count; j1++)// проход по массиву группового оружия
                            {
                                PlayerInfo CurrPlayer1 = (PlayerInfo)TeamCurr1.MassPlayers[j1];
                                // если нашёлся данным id группового оружия, но не текущее оружие
                                if (CurrPlayer1.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer &&
                                    CurrPlayer1.Device.Serial != CurrPlayer.Device.Serial)
                                {
                                    TeamCurr.MassPlayers.Add(CurrPlayer1);
                                    fl2 = 1;
                                    break;
                                }
                            }
                            if (fl2 == 1) { break; }
                        }
                    }
                }
            }

            // если такой команды не найдено, то создаём её
            if (fl == 1)
            {
                TeamInfo CurrTeam1 = new TeamInfo();
                // Ids above 3 are clamped to 4, and ids 0 to 3 are kept.
                if (newteam > 3) { CurrTeam1.Id_team = 4; }
                else { CurrTeam1.Id_team = newteam; }
                if (newteam == 3) { CurrTeam1.Id_team = 3; }
                // если есть имя из парсинга телеметрии
                GunConf gun = ListNames[CurrTeam1.Id_team] as GunConf;
                // Naming follows the same rule as in the menu handler, with masstr supplying the
                // colour or zombie-mode names.
                if (gun != null) { CurrTeam1.TeamName = gun.name; }
                else
                {
                    switch (CurrTeam1.Id_team)
                    {
                        case 0: CurrTeam1.TeamName = masstr[0]; break;
                        case 1: CurrTeam1.TeamName = masstr[1]; break;
                        case 2: CurrTeam1.TeamName = masstr[2]; break;
                        case 3: CurrTeam1.TeamName = masstr[3]; break;
                        default: CurrTeam1.TeamName = "Без команды"; break;// без команды
                    }
                }
                // The new team starts active, holding the moved player and then its first group
                // partner, if any.
                CurrTeam1.MassPlayers = new ArrayList();
                // если данное оружие больше ни в какой команде
                CurrTeam1.MassPlayers.Add(CurrPlayer);
                CurrTeam1.IsActive = true;
                if (CurrPlayer.Device.GroupForMultiGamer > 0)// ищем данное оружие группы
                {
                    int fl1 = 0;
                    for (int j = 0; j < MassTeams.Count; j++)// проход по массиву оружия
                    {
                        TeamInfo TeamCurr = (TeamInfo)MassTeams[j];
                        for (int j1 = 0; j1 < TeamCurr.MassPlayers.Count; j1++)
                        {
                            PlayerInfo CurrPlayer1 = (PlayerInfo)TeamCurr.MassPlayers[j1];
                            // если нашёлся данным id группового оружия, но не текущее оружие
                            if (CurrPlayer1.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer &&
                                CurrPlayer1.Device.Serial != CurrPlayer.Device.Serial)
                            {
                                CurrTeam1.MassPlayers.Add(CurrPlayer1);
                                fl1 = 1;
                                break;
                            }
                        }
                        if (fl1 == 1) { break; }
                    }
                }

                // если команда одна, то просто добавляем её
                if (MassTeams.Count == 1)
                {
                    // Same ascending-id insertion as in the menu handler, so MassTeams stays
                    // sorted by Id_team.
                    if (CurrTeam1.Id_team > ((TeamInfo)MassTeams[0]).Id_team)// в конец
                    { MassTeams.Insert(1, CurrTeam1); }
                    else// в начало
                    { MassTeams.Insert(0, CurrTeam1); }
                }
                else// если команд много, то добавляем по порядку Id команды
                {
                    for (int j = 0; j < MassTeams.Count; j++)
                    {
                        if (j < MassTeams.Count - 1)
                        {
                            if (CurrTeam1.Id_team > ((TeamInfo)MassTeams[j]).Id_team &&
                                CurrTeam1.Id_team < ((TeamInfo)MassTeams[j + 1]).Id_team)
                            {
                                MassTeams.Insert(j + 1, CurrTeam1);
                                break;
                            }
                            else if (CurrTeam1.Id_team < ((TeamInfo)MassTeams[j]).Id_team && j == 0)
                            {
                                MassTeams.Insert(0, CurrTeam1);
                                break;
                            }
                        }
                        else
                        {
                            if (CurrTeam1.Id_team > ((TeamInfo)MassTeams[j]).Id_team)
                            {
                                MassTeams.Insert(j + 1, CurrTeam1);
                                break;
                            }
                        }
                    }
                }
            }

            // The old team is taken from CurrPlayer.Device.Id_Team, so this step must run before
            // the assignment below that sets the device to newteam. In the opposite order it would
            // search the destination team and remove the player that was just added there.
            for (int i = 0; i < MassTeams.Count; i++)
            {
                TeamInfo TeamCurr = (TeamInfo)MassTeams[i];
                if (TeamCurr.Id_team == CurrPlayer.Device.Id_Team)
                {
                    for (int j = 0; j < TeamCurr.MassPlayers.Count; j++)
                    {
                        if (((PlayerInfo)TeamCurr.MassPlayers[j]).Device.Serial == CurrPlayer.Device.Serial)
                        {
                            TeamCurr.MassPlayers.RemoveAt(j);
                            // перевод группового оружия в новую команду
                            if (CurrPlayer.Device.GroupForMultiGamer > 0)// ищем данное оружие группы
                            {
                                for (int j1 = 0; j1 < TeamCurr.MassPlayers.Count; j1++)
                                {
                                    PlayerInfo CurrPlayer1 = (PlayerInfo)TeamCurr.MassPlayers[j1];
                                    // если нашёлся данным id группового оружия, но не текущее оружие
                                    if (CurrPlayer1.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer &&
                                        CurrPlayer1.Device.Serial != CurrPlayer.Device.Serial)
                                    {
                                        TeamCurr.MassPlayers.RemoveAt(j1);
                                        break;
                                    }
                                }
                            }

                            // In zombie mode an emptied team stays in MassTeams, keeping its
                            // people or zombies entry; otherwise it is removed.
                            if (TeamCurr.MassPlayers.Count == 0 && is_zombie_regim == 0)
                            { MassTeams.RemoveAt(i); }
                            break;
                        }
                    }
                }
            }

            // Only now does the device record the new team. The player's TeamName follows it for
            // ids 0 to 3; for higher ids the old TeamName is left unchanged.
            CurrPlayer.Device.Id_Team = newteam;
            if (newteam < 4)
            {
                CurrPlayer.TeamName = masstr[newteam];
            }
            // SetMasTeamWB runs only when zombie mode is on and panel_gamenewstyle is visible.
            if (is_zombie_regim == 1 && panel_gamenewstyle.Visible)
            {
                SetMasTeamWB();
            }

            // заполняем таблицу Игроков
            this.Invoke(new Action(() =>
            {
                // The grid rebuild goes through Invoke, so it runs on the form's thread even when
                // this method is called from another thread, and the method waits for it before
                // returning.
                dataSetGame.Tables[0].Clear();
                AddTeamsToDataGrid();
            }));

            return result;
        }
        private void toolStripComboBox_TransferToTheTeam_Click(object sender, EventArgs e)
        {
            // Arms the transfer handler: the SelectedIndexChanged that follows a click on the
            // combo box is treated as the user's choice.
            is_load = 1;
        }
        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// показывать уровень заряда батареи
        /// </summary>
        private void toolStripMenuItem_ShowBattaryN_CheckStateChanged(object sender, EventArgs e)
        {
            // Column visibility is stored as a comma-separated list under is_ShowTableColumns, and
            // the battery column owns position 0. Only that position is rewritten; the other
            // positions are kept. Example: '0,1,1' becomes '1,1,1' when the item is checked.
            try
            {
                Configuration conf = new Configuration();
                // если выбран пункт показывать уровень заряда батареи, то включаем отображение его в таблице игроков
                if (toolStripMenuItem_ShowBattaryN.Checked)
                {
                    is_ShowBattary = 1;
                    dataGridView_Game.Columns["Battery"].Visible = true;
                    // записываем в настройки
                    string[] masstab = conf.MasConfig["is_ShowTableColumns"].ToString().Split(',');
                    masstab[0] = "1";
                    // Joins the parts back with a comma between them and none at the end, which
                    // gives the same text as string.Join with a comma.
                    string strtab = "";
                    for (int i = 0; i < masstab.Length; i++)
                    {
                        strtab = strtab + masstab[i];
                        if (i < masstab.Length - 1)
                        {
                            strtab = strtab + ",";
                        }
                    }
                    conf.WriteConfParam("is_ShowTableColumns", strtab);
                }
                else
                {
                    is_ShowBattary = 0;
                    dataGridView_Game.Columns["Battery"].Visible = false;
                    // записываем в настройки
                    string[] masstab = conf.MasConfig["is_ShowTableColumns"].ToString().Split(',');
                    // Unchecking writes 0 into the same position, so a stored '1,0' becomes '0,0'.
                    masstab[0] = "0";
                    string strtab = "";
                    for (int i = 0; i < masstab.Length; i++)
                    {
                        strtab = strtab + masstab[i];
                        if (i < masstab.Length - 1)
                        {
                            strtab = strtab + ",";
                        }
                    }
                    conf.WriteConfParam("is_ShowTableColumns", strtab);
                }
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-43"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Отображение Урона получаемого устройств в таблице котанд
        /// </summary>
        private void toolStripComboBox_DamageShowN_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo box index becomes the damage display mode. It is saved under
                // DamageShow, and then ChangeTableForShowDamage is called with the new mode
                // already in place.
                DamageShow = toolStripComboBox_DamageShowN.SelectedIndex;
                Configuration conf = new Configuration();
                conf.WriteConfParam("DamageShow", DamageShow.ToString());// записываем в настройки

                ChangeTableForShowDamage();
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-44"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// выбрали способ отображения жизни в таблице команд в игре
        /// </summary>
        private void toolStripComboBox_lifeN_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the mode and its setting are updated here; this handler does not start any
                // table refresh.
                LifeShowType = toolStripComboBox_lifeN.SelectedIndex;
                Configuration conf = new Configuration();
                conf.WriteConfParam("LifeShow", LifeShowType.ToString());// записываем в настройки
                        }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-45"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the event table mode and saves it under EventShow before deciding whether the
        /// table may be shown.
        /// </summary>
        private void toolStripComboBox_EventShowN_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                EventShow = toolStripComboBox_EventShowN.SelectedIndex;
                Configuration conf = new Configuration();
                conf.WriteConfParam("EventShow", EventShow.ToString());// записываем в настройки

                // Mode 1 is refused while AutoHideTEcount is not -1 and there are more events than
                // count_showevents plus AutoHideTEcount, yet the saved setting is kept. Example:
                // with count_showevents 100 and AutoHideTEcount 50, the table is blocked once the
                // 151st event exists.
                if (AutoHideTEcount > -1 && EventShow == 1 &&
                    AllEventsCalc.Count > (count_showevents + AutoHideTEcount))
                {
                    MessageBox.Show("На время текущей игры, таблица событий недоступна. При " +
                                    "сохранении результатов игры в файл будут сохранены все события! " +
                                    "Таблица может быть отображена лишь после сброса статистики.", "Внимание",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // TableEventShow is reached only when the limit check above passes.
                TableEventShow(EventShow);
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-46"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// обработчик пункта меню Отображать смерть участников
        /// </summary>
        private void toolStripMenuItem_DeathN_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // EventsShow works as a set of event kinds to display, and this handler toggles
                // key 1 for deaths. The ContainsKey checks keep Add from failing on a duplicate
                // key, so repeated toggles do no harm.
                if (toolStripMenuItem_DeathN.Checked)
                {
                    if (!EventsShow.ContainsKey(1)) { EventsShow.Add(1, 1); }
                }
                else
                {
                    if (EventsShow.ContainsKey(1)) { EventsShow.Remove(1); }
                }

                // ConvertEStoParam serializes the whole set, which is saved under EventsShow, and
                // then ShowStateEventsShow is called with the set already changed.
                Configuration conf = new Configuration();
                conf.WriteConfParam("EventsShow", ConvertEStoParam());// записываем в настройки

                ShowStateEventsShow();
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-47"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// обработчик пункта меню Отображать попадания участников
        /// </summary>
        private void toolStripMenuItem_HitN_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // This handler toggles key 0 for hits; the save and ShowStateEventsShow steps are
                // the same as in the deaths handler.
                if (toolStripMenuItem_HitN.Checked)
                {
                    if (!EventsShow.ContainsKey(0)) { EventsShow.Add(0, 1); }
                }
                else
                {
                    if (EventsShow.ContainsKey(0)) { EventsShow.Remove(0); }
                }

                Configuration conf = new Configuration();
                conf.WriteConfParam("EventsShow", ConvertEStoParam());// записываем в настройки

                ShowStateEventsShow();
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-48"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// обработчик пункта меню Отображать возрождение участников
        /// </summary>
        private void toolStripMenuItem_RevivalN_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // This handler toggles key 200 for revivals, with the same save and
                // ShowStateEventsShow steps.
                if (toolStripMenuItem_RevivalN.Checked)
                {
                    if (!EventsShow.ContainsKey(200)) { EventsShow.Add(200, 1); }
                }
                else
                {
                    if (EventsShow.ContainsKey(200)) { EventsShow.Remove(200); }
                }

                Configuration conf = new Configuration();
                conf.WriteConfParam("EventsShow", ConvertEStoParam());// записываем в настройки

                ShowStateEventsShow();
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-49"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// обработчик пункта меню Отображать добавление жизней
        /// </summary>
        private void toolStripMenuItem_AddLife_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // This handler toggles key 2 for added lives, with the same save and
                // ShowStateEventsShow steps.
                if (toolStripMenuItem_AddLife.Checked)
                {
                    if (!EventsShow.ContainsKey(2)) { EventsShow.Add(2, 1); }
                }
                else
                {
                    if (EventsShow.ContainsKey(2)) { EventsShow.Remove(2); }
                }

                Configuration conf = new Configuration();
                conf.WriteConfParam("EventsShow", ConvertEStoParam());// записываем в настройки

                ShowStateEventsShow();
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-50"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// обработчик пункта меню Отображать команды в ленте событий
        /// </summary>
        private void toolStripMenuItem_ShowCommands_CheckStateChanged(object sender, EventArgs e)
        {
            // Writes the same flag and setting as ShowCommandsToolStripMenuItem_CheckStateChanged,
            // with 0 meaning show and 1 meaning hide; only the error code in the message differs.
            try
            {
                Configuration conf = new Configuration();

                // если выбран пункт Отображать команды в ленте событий
                if (toolStripMenuItem_ShowCommands.Checked)
                {
                    is_NoShowCommands = 0;
                    // пишем в настройки программы
                    conf.WriteConfParam("is_NoShowCommands", "0"); // отображать команды в ленте событий
                }
                else // если ранее был выбран пункт отображения, то
                {
                    is_NoShowCommands = 1;
                    // пишем в настройки программы
                    conf.WriteConfParam("is_NoShowCommands", "1"); // не отображать команды в ленте событий
                }
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-51"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region обработчики событий в меню настроек основной таблицы

        /// <summary>
        /// включить мигание строк таблицы с игроками при приходе пакета с иконкой оружия каждого из игроков
        /// </summary>
        private void toolStripMenuItem_ShowBlinkingN_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                Configuration config = new Configuration();
                // Turning blinking on sets periodblinking[0] to 1 and replaces MasBlinking with an
                // empty SortedList, which drops any highlight entries left from before. Turning it
                // off calls BlinkingStop. Either way, EnabledBlinking and its saved setting match
                // the check state.
                if (toolStripMenuItem_ShowBlinkingN.Checked)
                {
                    EnabledBlinking = 1;
                    periodblinking[0] = 1;
                    // перезапускаем массив всех подсветок
                    MasBlinking = new SortedList();
                    config.WriteConfParam("EnabledBlinking", "1");
                }
                else
                {
                    EnabledBlinking = 0;
                    BlinkingStop();
                    config.WriteConfParam("EnabledBlinking", "0");
                }
            }
            catch (Exception)
            {
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-52"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Обработчик закрытия меню

        /// <summary>
        /// Обработчик закрытия меню
        /// </summary>
        private void toolStripComboBox_lifeN_MouseEnter(object sender, EventArgs e)
        {
            // Entering the combo box closes the drop-down of toolStripMenuItem_TableEventN, and
            // any exception is silently ignored.
            try
            {
                toolStripMenuItem_TableEventN.HideDropDown();
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Обработчик закрытия меню
        /// </summary>
        private void toolStripComboBox_DamageShowN_MouseEnter(object sender, EventArgs e)
        {
            // Closes the same toolStripMenuItem_TableEventN drop-down when the pointer enters the
            // damage combo box.
            try
            {
                toolStripMenuItem_TableEventN.HideDropDown();
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Обработчик закрытия меню
        /// </summary>
        private void toolStripComboBox_EventShowN_MouseEnter(object sender, EventArgs e)
        {
            // Closes the toolStripMenuItem_EventsShowN drop-down instead, the one that belongs to
            // the event display options.
            try
            {
                toolStripMenuItem_EventsShowN.HideDropDown();
            }
            catch (System.Exception) { }
        }
        #endregion

        #region работа с группами VK

        /// <summary>
        /// One ToolTip instance is shared by every click of the publish button, so SetToolTip
        /// replaces the texts instead of a new ToolTip being made each time.
        /// </summary>
        private ToolTip tt_vkpost = new ToolTip();

        /// <summary>
        /// нажатие кнопки публикации результатов игры в группах VK
        /// </summary>
        private void button_vkpost_Click(object sender, EventArgs e)
        {
            // Checks the connection, makes sure an access token exists and has not expired, and
            // loads the groups the current user administers. It then either hides the publish
            // panel or fills it with those groups and a default caption.
            try
            {
                // проверим интернет
                int interr = vkontakte.CheckInternet();
                // A CheckInternet result of 0 means no connection, and the handler stops after the
                // message.
                if (interr == 0)
                {// проблемы с интернетом
                    MessageBox.Show("Проблемы с Интернетом! Нет связи.", "Ошибка загрузки", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // An access_token longer than one character counts as already obtained. It is
                // fetched again when tokenstart plus expires_in seconds lies in the past. For
                // example, with expires_in 3600 a token taken 61 minutes ago is renewed and
                // tokenstart restarts from now.
                if (vkontakte.access_token.Length > 1)// если токен был получен, проверим не истёк ли он
                {
                    // если токен не истёк, ничего не делаем
                    if (tokenstart.AddSeconds(vkontakte.expires_in) < DateTime.Now)
                    { vkontakte.GetToken(); tokenstart = DateTime.Now; }
                }
                else
                {// если токен не был получен ранее, то получаем
                    vkontakte.GetToken();
                    tokenstart = DateTime.Now;
                }

                // Errors while loading the administered groups get their own message and stop the
                // handler, instead of falling through to the general C-53 message.
                try
                {vkontakte.GetGroupAdminCurrentUser();}
                catch (Exception)
                {
                    MessageBox.Show("Ошибка получения администрируемых пользователем групп ВКонтакте", "Ошибка загрузки", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Without administered groups there is nothing to post to, so the publish panel is
                // hidden.
                if (vkontakte.MasGroups.Count == 0)
                {
                    MessageBox.Show("Нет администрируемых сообществ. Невозможно запостить результаты игры!", "Публикация невозможна", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    panel_vkpost.Visible = false;
                }
                else
                {
                    // The combo box is cleared before it is filled, so repeated clicks do not
                    // duplicate entries. Groups are added by index from MasGroups, so they appear
                    // in that list's order.
                    comboBox_grouppost.Items.Clear();
                    for (int i = 0; i < vkontakte.MasGroups.Count; i++)
                    {
                        comboBox_grouppost.Items.Add(vkontakte.MasGroups.GetByIndex(i));
                    }

                    panel_vkpost.Visible = true;

                    // The default caption carries today's date as day.month.year without zero
                    // padding, so a single-digit day or month appears as one digit.
                    string currdatetime = DateTime.Now.Day.ToString() + "." + DateTime.Now.Month.ToString() +
                                          "." + DateTime.Now.Year.ToString();
                    // текст сообщения при публикации по умолчанию
                    textBox_captionpost.Text = "Статистика игры " + currdatetime;

                    // подсказка к кнопкам способа генерации результатов
                    ToolTip tt = tt_vkpost;
                    // Each tooltip describes one of the two ways the result image is produced, so
                    // the user can choose before posting.
                    tt.SetToolTip(this.radioButton_postimg0, "Генерация по умолчанию. Отображается информация о клубе.\n\r" +
                                  "Высота картинки зависит от количества игроков.");
                    tt.SetToolTip(this.radioButton_screenshot, "Не отображается информация о клубе.\n\r" +
                                  "Если игроков много - могут отобразиться не все.");
                }
            }
            catch (Exception)
            {
                // Any other exception in the handler, including one from CheckInternet or
                // GetToken, is reported with code C-53.
                LangReplace LangRus = new LangReplace(LangConf);
                MessageBox.Show(LangRus.replace("Ошибка C-53"), LangRus.replace("Ошибка"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
        }
        #endregion
    }
}
