/*
 * Handles the game form's operator actions: finishing a game and closing the result panel,
 * refreshing the device list, moving a player to another team, opening the two device
 * configuration windows, and clearing statistics. These methods share the form's state. MassTeams
 * holds the teams and their PlayerInfo lists. Radio work goes through the single base MyTranslator
 * or up to four MyTranslators, chosen by typereading. Statistics live in AllEventsCalc and
 * MasLifePlayers. Slow radio jobs such as device discovery, translator search and statistics
 * clearing run on background threads. After the team layout changes, AddTeamsToDataGrid rebuilds
 * the grid and SetMasTeamWB refreshes the web view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Classes;
using Timer = System.Windows.Forms.Timer;
using DataTable = System.Data.DataTable;
using MessageBox = System.Windows.Forms.MessageBox;
using RenveRio;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        #region Finish game panel

        /// <summary>
        /// Toggles the finish state. When the result panel is open, the first branch closes it and
        /// restores the game screen. Otherwise the second branch deactivates the devices and
        /// repairs duplicate statistics ids. It then asks the web view to close its modal form and
        /// calls FinishGameOperation.
        /// </summary>
        public void FinishNGS()
        {
            // A value of 1 means the finish panel is open, so this call closes it. The flag is
            // reset to 0 first, so the next call takes the finishing branch.
            if (is_finish_game_panel_show == 1)
            {
                is_finish_game_panel_show = 0;
                EnableMenu(true);
                // Restores the button's normal colour and its label. The label comes from LangConf
                // when it loaded, otherwise from the built-in text.
                button_FinishGame.BackColor = Color.FromArgb(38, 82, 128);
                string currtext = "";
                if (LangConf.trueload == 1)
                {
                    currtext = LangConf.LanguageBase["button_FinishGame"] as string;
                }
                else
                {
                    currtext = "Закончить игру";
                }
                button_FinishGame.Text = currtext;
                // Hides the win panel and brings back the short picture box, the event table and
                // the timer panel.
                panel_win.Visible = false;
                pictureBoxShort.Enabled = true;
                TableEventShow(EventShow);
                panelTimer.Visible = true;
                // In window mode "1" the form becomes resizable again. This undoes the FixedDialog
                // border and disabled maximise set when finishing below.
                if (config_g.MasConfig["WindowMode"].ToString() == "1")
                {
                    MaximizeBox = true;
                    FormBorderStyle = FormBorderStyle.Sizable;
                }
            }
            else
            {
                try
                {
                    // Finishing is refused silently while the statistics timer is running.
                    if (timerStats.Enabled)
                    {
                        return;
                    }
                    // Counts the players across all teams. Zero players means there is nothing to
                    // total, so the call ends without a message.
                    int CountPl = 0;
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        TeamInfo CurrTeam = MassTeams[i] as TeamInfo;
                        CountPl += CurrTeam.MassPlayers.Count;
                    }
                    if (CountPl == 0)
                    {
                        return;
                    }
                    // Breadcrumb updated after each risky step, such as each ACP ADD, NMLP ADD and
                    // event index. If the inner block throws, it is appended to the error log and
                    // shows how far the preparation got.
                    string ee = "";
                    try
                    {
                        // Only four of the slots are filled. Slots 2 and 3 serve as the caption
                        // and text of the duplicate-id error below.
                        string[] errorMessages = new string[12];
                        if (LangConf.trueload == 1)
                        {
                            errorMessages[0] = LangConf.LanguageBase["messagebox_fg1"] as string;
                            errorMessages[1] = LangConf.LanguageBase["messagebox_fg2"] as string;
                            errorMessages[2] = LangConf.LanguageBase["finishgame_error1"] as string;
                            errorMessages[3] = LangConf.LanguageBase["finishgame_error2"] as string;
                        }
                        else
                        {
                            errorMessages[0] = "Все игроки будут деактивированы. Вы действительно хотите закончить игру?";
                            errorMessages[1] = "Подтверждение";
                            errorMessages[2] = "Невозможно подвести итоги";
                            errorMessages[3] = "Несколько одинаковых id в одной команде";
                        }
                        ArrayList TempGame = GameTemplates[currtempgame] as ArrayList;


                        ee = "ArrayList TempGame =";
                        // Sends off_active_ind with zero arguments to the single base, or to every
                        // non-null base of the four in multi-base mode. This happens before the
                        // statistics ids are checked.
                        if (typereading == 0)
                        {
                            MyTranslator.Opros_to(CommandInfo.off_active_ind, 0, 0, 0, 0, 0);
                        }
                        else
                        {
                            for (int loop1 = 0; loop1 < 4; loop1++)
                            {
                                if (MyTranslators[loop1] != null)
                                {
                                    MyTranslators[loop1].Opros_to(CommandInfo.off_active_ind, 0, 0, 0, 0, 0);
                                }
                            }
                        }
                        ee = "MyTranslators[loop1].Opros_to";

                        // First pass: collects every player's id_in_stat in a SortedList used as a
                        // set, and any repeat sets FlagIdP.
                        SortedList TMasIdP = new SortedList();
                        int FlagIdP = 0;
                        for (int i = 0; i < MassTeams.Count; i++)
                        {
                            TeamInfo CurrTeam = MassTeams[i] as TeamInfo;
                            for (int j = 0; j < CurrTeam.MassPlayers.Count; j++)
                            {
                                PlayerInfo CurrPlayer = CurrTeam.MassPlayers[j] as PlayerInfo;
                                // SortedList.Add throws on a repeated key, so the key is checked
                                // first and a repeat only raises the flag.
                                if (TMasIdP.ContainsKey(CurrPlayer.id_in_stat))
                                {
                                    FlagIdP = 1;
                                }
                                else
                                {
                                    TMasIdP.Add(CurrPlayer.id_in_stat, 1);
                                }
                                ee = "ACP ADD " + i + " " + j;
                            }
                        }
                        // On a repeat, every player's id is rebuilt as Id_Team * 100 + Device.Id,
                        // so device 5 in team 1 becomes 105 and device 5 in team 2 becomes 205. If
                        // two players still collide after that, which means the same device id
                        // appears twice in one team, the error is shown and finishing stops.
                        if (FlagIdP == 1)
                        {
                            SortedList TMasLP = new SortedList();
                            FlagIdP = 0;
                            for (int i = 0; i < MassTeams.Count; i++)
                            {
                                TeamInfo CurrTeam = MassTeams[i] as TeamInfo;
                                for (int j = 0; j < CurrTeam.MassPlayers.Count; j++)
                                {
                                    PlayerInfo CurrPlayer = CurrTeam.MassPlayers[j] as PlayerInfo;
                                    CurrPlayer.id_in_stat = CurrPlayer.Device.Id_Team * 100 + CurrPlayer.Device.Id;
                                    if (!TMasLP.ContainsKey(CurrPlayer.id_in_stat))
                                    {
                                        // The new life table keeps each player's MasLifePlayers
                                        // entry, looked up by the plain device id, under the new
                                        // combined id. It replaces MasLifePlayers only after the
                                        // whole pass has found no collision.
                                        TMasLP.Add(CurrPlayer.id_in_stat, MasLifePlayers[CurrPlayer.Device.Id]);
                                    }
                                    else
                                    {
                                        FlagIdP = 1;
                                    }
                                    ee = "NMLP ADD " + i + " " + j;
                                }
                            }
                            // On a collision the return comes before MasLifePlayers and the events
                            // are replaced, so both keep their previous ids.
                            if (FlagIdP == 1)
                            {
                                MessageBox.Show(errorMessages[3], errorMessages[2], MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            MasLifePlayers = TMasLP;
                            // Rewrites every recorded event whose id_in_stat or Killer equals a
                            // player's plain device id to that player's combined id, so events
                            // agree with the renumbered players and MasLifePlayers. For example,
                            // an event with Killer 5 becomes 105 when device 5 is in team 1.
                            // IdDevice gets the same combined value as id_in_stat.
                            for (int zz = 0; zz < AllEventsCalc.Count; zz++)
                            {
                                GameEvent CurrEvent = AllEventsCalc[zz];
                                for (int i = 0; i < MassTeams.Count; i++)
                                {
                                    TeamInfo CurrTeam = MassTeams[i] as TeamInfo;
                                    for (int j = 0; j < CurrTeam.MassPlayers.Count; j++)
                                    {
                                        PlayerInfo CurrPlayer = CurrTeam.MassPlayers[j] as PlayerInfo;
                                        if (CurrPlayer.Device.Id == CurrEvent.id_in_stat)
                                        {
                                            CurrEvent.id_in_stat = CurrPlayer.Device.Id_Team * 100 + CurrPlayer.Device.Id;
                                            CurrEvent.IdDevice = CurrPlayer.Device.Id_Team * 100 + CurrPlayer.Device.Id;
                                        }
                                        if (CurrPlayer.Device.Id == CurrEvent.Killer)
                                        {
                                            CurrEvent.Killer = CurrPlayer.Device.Id_Team * 100 + CurrPlayer.Device.Id;
                                        }
                                        ee = "CurrEvent = " + zz + " " + i + " " + j;
                                    }
                                }
                            }
                        }
                        // Clears the stop flag for the finishing work and disables maximise. In
                        // window mode "1" it also fixes the border. The panel-closing branch above
                        // reverses both.
                        is_stop_finish_thread = 0;
                        MaximizeBox = false;
                        if (config_g.MasConfig["WindowMode"].ToString() == "1")
                        {
                            FormBorderStyle = FormBorderStyle.FixedDialog;
                        }
                        // Passes the pair closemodform and 1 to the web view's SetVar function
                        // through DirCallFuncInWC.
                        string[] command_res = new string[] { "closemodform", "1" };
                        DirCallFuncInWC("SetVar", command_res);
                    }
                    catch (Exception exceptmymes)
                    {
                        // A preparation failure is logged with the breadcrumb and reported as
                        // error C-37. The return keeps FinishGameOperation from running after a
                        // failed preparation.
                        ErrorLog el = new ErrorLog();
                        el.startpath = Application.StartupPath;
                        el.AddError("Ошибка button_FinishGame_Click", "", exceptmymes.Message + " ET:" + ee);
                        LangReplace tr = new LangReplace(LangConf);
                        MessageBox.Show(tr.replace("Ошибка C-37"), tr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Runs only when the preparation finished without an early return. Its
                    // exceptions reach the outer catch, which logs them without a breadcrumb.
                    FinishGameOperation();
                }
                catch (Exception exfin)
                {
                    ErrorLog el = new ErrorLog();
                    el.startpath = Application.StartupPath;
                    el.AddError("Ошибка button_FinishGame_Click", "", exfin.Message);
                    LangReplace tr = new LangReplace(LangConf);
                    MessageBox.Show(tr.replace("Ошибка C-37"), tr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Устройства 2.0

        /// <summary>
        /// Starts a device list refresh and does nothing while Run is set. When type_work is 1 and
        /// events have accumulated, the user must first accept the localised warning. GetDevices
        /// then runs on a background MTA thread so the form stays responsive.
        /// </summary>
        public void UpdListAllInNI()
        {
            if (Run)
            {
                return;
            }
            if (type_work == 1 && AllEventsCalc.Count > 0)
            {
                string[] errorMessages = new string[2];
                if (LangConf.trueload == 1)
                {
                    errorMessages[0] = LangConf.LanguageBase["QuestionbuttonGetConfig1"] as string;
                    errorMessages[1] = LangConf.LanguageBase["QuestionbuttonGetConfig2"] as string;
                }
                else
                {
                    errorMessages[0] = "В случае обновления списка, накопленная статистика в верхней таблице будет сброшена! Вы действительно хотите обновить список устройств?";
                    errorMessages[1] = "Предупреждение";
                }
                // Declining leaves the device list and the gathered statistics untouched.
                DialogResult dr = MessageBox.Show(errorMessages[0], errorMessages[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    return;
                }
            }
            // Marked as a background thread, so it does not keep the process alive if the form
            // closes while devices are still being read.
            var th = new Thread(GetDevices);
            th.IsBackground = true;
            th.Priority = ThreadPriority.Normal;
            th.SetApartmentState(ApartmentState.MTA);
            th.Start();
        }

        /// <summary>
        /// Moves a player to another team. It first writes the new team to the device over the
        /// radio, then mirrors the change in MassTeams, including one partner device that shares
        /// the player's GroupForMultiGamer group. Any exception re-enables the stats buttons and
        /// shows error C-42.
        /// </summary>
        public void TransferToTeamNVS(PlayerInfo CurrPlayer)
        {
            try
            {
                string[] error = new string[4];
                if (LangConf.trueload == 1)
                {
                    error[0] = LangConf.LanguageBase["TransferToTeamNVS1"] as string;
                    error[1] = LangConf.LanguageBase["texterror"] as string;
                    error[2] = LangConf.LanguageBase["TransferToTeamNVS2"] as string;
                    error[3] = LangConf.LanguageBase["QuestionbuttonGetConfig2"] as string;
                }
                else
                {
                    error[0] = "Нельзя перевести игрока в другую команду в режиме нескольких радиобаз";
                    error[1] = "Ошибка";
                    error[2] = "Вы уверены, что хотите перевести игрока в другую команду?";
                    error[3] = "Предупреждение";
                }
                // Multi-base mode (typereading 1) is refused before any confirmation is asked.
                if (typereading == 1)
                {
                    MessageBox.Show(error[0], error[1], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                DialogResult dr = MessageBox.Show(error[2], error[3], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    return;
                }
                is_load = 0;
                // Picks the target team. With two or more teams it is the first team in MassTeams
                // whose id differs from the player's. With one team it is the first of 0..3 that
                // differs, so a player in team 0 goes to 1 and a player in team 2 goes to 0.
                int prevteam = CurrPlayer.Device.Id_Team;
                int newteam = 0;
                if (MassTeams.Count > 1)
                {
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        TeamInfo CurrTeam = MassTeams[i] as TeamInfo;
                        if (CurrTeam.Id_team != prevteam)
                        {
                            newteam = CurrTeam.Id_team;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (i != prevteam)
                        {
                            newteam = i;
                            break;
                        }
                    }
                }
                // newteam stays 0 when the search finds nothing different, so in that case a
                // player already in team 0 leaves here without changes.
                if (prevteam == newteam)
                {
                    return;
                }
                // Disables the stats buttons and hides the context menu, then pumps messages so
                // the UI repaints before the blocking radio retries below.
                buttonGetStats.Enabled = false;
                buttonClearStats.Enabled = false;
                contextMenuStrip.Hide();
                Application.DoEvents();
                // Allows up to five attempts. A negative SetCommand result retries at once. A
                // non-negative result still counts as failure unless the device afterwards reports
                // the new team and unchanged HitLose; otherwise setres becomes -1 and the loop
                // waits 100 ms. After the loop, a negative setres means every attempt failed.
                int count_try = 5;
                int setres = 0;
                // HitLose is written back unchanged together with the team, so only the team is
                // meant to change; the success check compares it too.
                int hitlose = CurrPlayer.Device.HitLose;
                if (typereading == 0)
                {
                    for (int i = 0; i < count_try; i++)
                    {
                        setres = MyTranslator.SetCommand(CurrPlayer.Device, CommandInfo.write_team, CommandInfo.write_out_team, newteam, hitlose, 0);
                        if (setres < 0)
                        {
                            continue;
                        }
                        // The check reads the device object after SetCommand, so success depends
                        // on the command having updated Id_Team and HitLose on that same object.
                        if (CurrPlayer.Device.Id_Team == newteam && CurrPlayer.Device.HitLose == hitlose)
                        {
                            break;
                        }
                        else
                        {
                            setres = -1;
                            Thread.Sleep(100);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < count_try; i++)
                    {
                        setres = MyTranslators[CurrPlayer.Device.labtrans].SetCommand(CurrPlayer.Device, CommandInfo.write_team, CommandInfo.write_out_team, newteam, hitlose, 0);
                        if (setres < 0)
                        {
                            continue;
                        }
                        if (CurrPlayer.Device.Id_Team == newteam && CurrPlayer.Device.HitLose == hitlose)
                        {
                            break;
                        }
                        else
                        {
                            setres = -1;
                            Thread.Sleep(100);
                        }
                    }
                }
                string[] errorMSG = new string[3];
                if (LangConf.trueload == 1)
                {
                    errorMSG[0] = LangConf.LanguageBase["TransferToTheTeam1"] as string;
                    errorMSG[1] = LangConf.LanguageBase["texterror"] as string;
                    errorMSG[2] = LangConf.LanguageBase["TransferToTheTeam2"] as string;
                }
                else
                {
                    errorMSG[0] = "Игрок не переведён в другую команду!";
                    errorMSG[1] = "Ошибка";
                    errorMSG[2] = "Произошла ошибка при изменении команды оружию в группе";
                }
                // If the player's own device was not updated, MassTeams is left untouched and the
                // buttons are re-enabled before returning.
                if (setres < 0)
                {
                    MessageBox.Show(errorMSG[0], errorMSG[1]);
                    buttonGetStats.Enabled = true;
                    buttonClearStats.Enabled = true;
                    return;
                }
                // Devices that share a positive GroupForMultiGamer with the player get the same
                // team write with the same retry rule, though only their team is checked. A
                // failure there only shows a warning, and the transfer continues.
                if (CurrPlayer.Device.GroupForMultiGamer > 0)
                {
                    int flge = 0;
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        TeamInfo CurrTeam = MassTeams[i] as TeamInfo;
                        for (int j = 0; j < CurrTeam.MassPlayers.Count; j++)
                        {
                            PlayerInfo _Player = CurrTeam.MassPlayers[j] as PlayerInfo;
                            // The serial test excludes the player's own device, and the group
                            // number selects its partners, searched across all teams.
                            if (_Player.Device.Serial != CurrPlayer.Device.Serial && _Player.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer)
                            {
                                if (typereading == 0)
                                {
                                    for (int y = 0; y < count_try; y++)
                                    {
                                        setres = MyTranslator.SetCommand(_Player.Device, CommandInfo.write_team, CommandInfo.write_out_team, newteam, _Player.Device.HitLose, 0);
                                        if (setres < 0)
                                        {
                                            continue;
                                        }
                                        if (_Player.Device.Id_Team == newteam)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            setres = -1;
                                            Thread.Sleep(100);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int y = 0; y < count_try; y++)
                                    {
                                        setres = MyTranslators[_Player.Device.labtrans].SetCommand(_Player.Device, CommandInfo.write_team, CommandInfo.write_out_team, newteam, _Player.Device.HitLose, 0);
                                        if (setres < 0)
                                        {
                                            continue;
                                        }
                                        if (_Player.Device.Id_Team == newteam)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            setres = -1;
                                            Thread.Sleep(100);
                                        }
                                    }
                                }
                                // Any partner whose five attempts all failed sets flge, which
                                // produces a single warning after the loop.
                                if (setres < 0)
                                {
                                    flge = -1;
                                }
                            }
                        }
                    }
                    if (flge < 0)
                    {
                        MessageBox.Show(errorMSG[2], errorMSG[1]);
                    }
                }
                // Adds the player to the team whose id now equals the device's team, and a grouped
                // player brings the first other device of its group found in MassTeams. flag stays
                // 1 when no such team exists yet.
                int flag = 1;
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo CurrTeam = MassTeams[i] as TeamInfo;
                    if (CurrPlayer.Device.Id_Team == CurrTeam.Id_team)
                    {
                        // The player is added here before being removed from prevteam, so it
                        // briefly sits in both lists. The removal loop below finds it in the old
                        // team by serial.
                        CurrTeam.MassPlayers.Add(CurrPlayer);
                        flag = 0;
                        if (CurrPlayer.Device.GroupForMultiGamer > 0)
                        {
                            int FlagFindOther = 0;
                            for (int j = 0; j < MassTeams.Count; j++)
                            {
                                TeamInfo CurrTeamG = MassTeams[j] as TeamInfo;
                                for (int k = 0; k < CurrTeamG.MassPlayers.Count; k++)
                                {
                                    PlayerInfo OnePlayer = CurrTeamG.MassPlayers[k] as PlayerInfo;
                                    if (OnePlayer.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer && OnePlayer.Device.Serial != CurrPlayer.Device.Serial)
                                    {
                                        CurrTeam.MassPlayers.Add(OnePlayer);
                                        FlagFindOther = 1;
                                        break;
                                    }
                                }
                                if (FlagFindOther == 1)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                // No team with that id exists, so a new TeamInfo is built and marked active,
                // holding the player and any grouped partner.
                if (flag == 1)
                {
                    string[] massdefteam = new string[4];
                    if (LangConf.trueload == 1)
                    {
                        massdefteam[0] = LangConf.LanguageBase["red"] as string;
                        massdefteam[1] = LangConf.LanguageBase["blue"] as string;
                        massdefteam[2] = LangConf.LanguageBase["yellow"] as string;
                        massdefteam[3] = LangConf.LanguageBase["green"] as string;
                    }
                    else
                    {
                        massdefteam[0] = "Красные";
                        massdefteam[1] = "Синие";
                        massdefteam[2] = "Жёлтые";
                        massdefteam[3] = "Зелёные";
                    }
                    TeamInfo SoloCommand = new TeamInfo();
                    // Team ids above 3 share the single slot 4, which gets the no-team name unless
                    // ListNames has an entry for it.
                    if (CurrPlayer.Device.Id_Team > 3)
                    {
                        SoloCommand.Id_team = 4;
                    }
                    else
                    {
                        SoloCommand.Id_team = CurrPlayer.Device.Id_Team;
                    }

                    // ListNames is indexed by team id. A null or non-GunConf entry falls back to
                    // the localised colour names for 0..3.
                    GunConf conf = ListNames[SoloCommand.Id_team] as GunConf;
                    if (conf != null)
                    {
                        SoloCommand.TeamName = conf.name;
                    }
                    else
                    {
                        switch (SoloCommand.Id_team)
                        {
                            case 0:
                                SoloCommand.TeamName = massdefteam[0];
                                break;
                            case 1:
                                SoloCommand.TeamName = massdefteam[1];
                                break;
                            case 2:
                                SoloCommand.TeamName = massdefteam[2];
                                break;
                            case 3:
                                SoloCommand.TeamName = massdefteam[3];
                                break;
                            default:
                                SoloCommand.TeamName = "Без команды";
                                break;
                        }
                    }
                    SoloCommand.MassPlayers = new ArrayList();
                    SoloCommand.MassPlayers.Add(CurrPlayer);
                    SoloCommand.IsActive = true;
                    // A grouped partner joins the new team as well, the same way as in the branch
                    // above.
                    if (CurrPlayer.Device.GroupForMultiGamer > 0)
                    {
                        int FlagFindOther = 0;
                        for (int j = 0; j < MassTeams.Count; j++)
                        {
                            TeamInfo CurrTeamG = MassTeams[j] as TeamInfo;
                            for (int k = 0; k < CurrTeamG.MassPlayers.Count; k++)
                            {
                                PlayerInfo OnePlayer = CurrTeamG.MassPlayers[k] as PlayerInfo;
                                if (OnePlayer.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer &&
                                    OnePlayer.Device.Serial != CurrPlayer.Device.Serial)
                                {
                                    SoloCommand.MassPlayers.Add(OnePlayer);
                                    FlagFindOther = 1;
                                    break;
                                }
                            }
                            if (FlagFindOther == 1)
                            {
                                break;
                            }
                        }
                    }

                    // Inserts the new team so MassTeams stays ordered by Id_team. With ids [0, 2],
                    // a new id 1 lands at index 1 and id 3 at index 2 after the last team. A new
                    // id smaller than the first team's is inserted at index 0.
                    if (MassTeams.Count == 1)
                    {
                        if (SoloCommand.Id_team >
                            (MassTeams[0] as TeamInfo).Id_team)
                        {
                            MassTeams.Insert(1, SoloCommand);
                        }
                        else
                        {
                            MassTeams.Insert(0, SoloCommand);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < MassTeams.Count; i++)
                        {
                            if (i < MassTeams.Count - 1)
                            {
                                if (SoloCommand.Id_team > (MassTeams[i] as TeamInfo).Id_team &&
                                    SoloCommand.Id_team < (MassTeams[i + 1] as TeamInfo).Id_team)
                                {
                                    MassTeams.Insert(i + 1, SoloCommand);
                                    break;
                                }
                                else if (SoloCommand.Id_team < (MassTeams[i] as TeamInfo).Id_team && i == 0)
                                {
                                    MassTeams.Insert(0, SoloCommand);
                                    break;
                                }
                            }
                            else
                            {
                                if (SoloCommand.Id_team > (MassTeams[i] as TeamInfo).Id_team)
                                {
                                    MassTeams.Insert(i + 1, SoloCommand);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Removes the player from the previous team by serial. If the player is grouped,
                // it also removes the first remaining partner of the same group in that team. A
                // team left empty is dropped from MassTeams, and the inner break ends the search
                // in that team.
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo SoloCommand = MassTeams[i] as TeamInfo;
                    if (SoloCommand.Id_team == prevteam)
                    {
                        for (int j = 0; j < SoloCommand.MassPlayers.Count; j++)
                        {
                            if ((SoloCommand.MassPlayers[j] as PlayerInfo).Device.Serial ==
                                CurrPlayer.Device.Serial)
                            {
                                SoloCommand.MassPlayers.RemoveAt(j);
                                if (CurrPlayer.Device.GroupForMultiGamer > 0)
                                {
                                    for (int k = 0; k < SoloCommand.MassPlayers.Count; k++)
                                    {
                                        if (
                                            (SoloCommand.MassPlayers[k] as PlayerInfo).Device.GroupForMultiGamer ==
                                            CurrPlayer.Device.GroupForMultiGamer &&
                                            (SoloCommand.MassPlayers[k] as PlayerInfo).Device.Serial !=
                                            CurrPlayer.Device.Serial)
                                        {
                                            SoloCommand.MassPlayers.RemoveAt(k);
                                            break;
                                        }
                                    }
                                }
                                if (SoloCommand.MassPlayers.Count == 0)
                                {
                                    MassTeams.RemoveAt(i);
                                }
                                break;
                            }
                        }
                    }
                }
                // Rebuilds the grid from MassTeams and pushes the new team layout to the web view
                // before re-enabling the buttons.
                dataSetGame.Tables[0].Clear();
                AddTeamsToDataGrid();
                SetMasTeamWB();
                buttonGetStats.Enabled = true;
                buttonClearStats.Enabled = true;
            }
            catch (Exception)
            {
                buttonGetStats.Enabled = true;
                buttonClearStats.Enabled = true;
                LangReplace tr = new LangReplace(LangConf);
                MessageBox.Show(tr.replace("Ошибка C-42"), tr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the device configuration form non-modally. When the form closes, its device list
        /// is merged into the teams and the ports are closed again. FindTranslatorThr then searches
        /// for the translators on a background thread.
        /// </summary>
        private void OpenConfNI()
        {
            try
            {
                // Saves the band of each non-null base in the diap field so FindTranslatorThr can
                // tell afterwards whether the configuration changed it. Slots for null bases, and
                // all slots in single-base mode, stay 0.
                diap = new int[4];
                if (typereading == 0)
                {
                    // A port is closed only when its object exists and is open, so an absent or
                    // already closed port is skipped.
                    if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen)
                    {
                        MyTranslator.ComPort.Close();
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (MyTranslators[i] != null)
                        {
                            diap[i] = MyTranslators[i].FrequencyBand;
                            if (MyTranslators[i].ComPort != null && MyTranslators[i].ComPort.IsOpen)
                            {
                                MyTranslators[i].ComPort.Close();
                            }
                        }
                    }
                }
                RenveRio.FormDevice Ps_Conf = new RenveRio.FormDevice((ArrayList)null);
                is_closedfc = false;
                // The rest of the work happens in this FormClosed handler, because Show returns at
                // once.
                Ps_Conf.FormClosed += (s, args) =>
                {
                    // is_closedfc makes the handler run at most once per opening. It is reset to
                    // false just before the handler is attached.
                    if (is_closedfc)
                    {
                        return;
                    }
                    is_closedfc = true;
                    // Each device from the form goes through TransformMasTeamForNewDeviceList. If
                    // any call returns 1, the team grid is rebuilt once after the loop.
                    ArrayList TempDL = Ps_Conf.GetCurrDevicesInList();
                    int flUp = 0;
                    for (int i = 0; i < TempDL.Count; i++)
                    {
                        int reslt = TransformMasTeamForNewDeviceList(TempDL[i] as DeviceInfo);
                        if (reslt == 1)
                        {
                            flUp = 1;
                        }
                    }
                    if (flUp == 1)
                    {
                        dataSetGame.Tables[0].Clear();
                        AddTeamsToDataGrid();
                    }
                    // Ports are closed again after the form closes, before the background search
                    // starts.
                    if (typereading == 0)
                    {
                        if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen)
                        {
                            MyTranslator.ComPort.Close();
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (MyTranslators[i] != null)
                            {
                                if (MyTranslators[i].ComPort != null && MyTranslators[i].ComPort.IsOpen)
                                {
                                    MyTranslators[i].ComPort.Close();
                                }
                            }
                        }
                    }
                    // The search runs on a background thread, and its band check and any
                    // GetDevices call happen on that thread.
                    var th = new Thread(FindTranslatorThr);
                    th.IsBackground = true;
                    th.Priority = ThreadPriority.Normal;
                    th.SetApartmentState(ApartmentState.MTA);
                    th.Start();
                };
                Ps_Conf.Show();
            }
            catch (Exception)
            {
                LangReplace tr = new LangReplace(LangConf);
                MessageBox.Show(tr.replace("Ошибка C-17"), tr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the device option form with the menu disabled. When the form closes, the ports are
        /// closed and the translators are searched for again in the close handler. In multi-base
        /// mode a band change prompts for a full GetDevices refresh. OptionDeviceNames is then
        /// reloaded and the menu re-enabled.
        /// </summary>
        private void OpenDopConfNI()
        {
            try
            {
                // This local array, not the diap field, holds the bands here, and the close
                // handler compares against these saved values.
                int[] diap = new int[4];
                if (typereading == 0)
                {
                    if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen)
                    {
                        MyTranslator.ComPort.Close();
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (MyTranslators[i] != null)
                        {
                            diap[i] = MyTranslators[i].FrequencyBand;
                            if (MyTranslators[i].ComPort != null && MyTranslators[i].ComPort.IsOpen)
                            {
                                MyTranslators[i].ComPort.Close();
                            }
                        }
                    }
                }
                // The menu stays disabled until the close handler re-enables it.
                EnableMenu(false);
                is_closedfc = false;
                ConfOptionDeviceForm OptDev = new ConfOptionDeviceForm();
                OptDev.FormClosed += (s, args) =>
                {
                    if (is_closedfc)
                    {
                        return;
                    }
                    is_closedfc = true;
                    if (typereading == 0)
                    {
                        if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen)
                        {
                            MyTranslator.ComPort.Close();
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (MyTranslators[i] != null)
                            {
                                if (MyTranslators[i].ComPort != null && MyTranslators[i].ComPort.IsOpen)
                                {
                                    MyTranslators[i].ComPort.Close();
                                }
                            }
                        }
                    }

                    // Single-base mode calls FindTranslator() with no band check. Multi-base mode
                    // calls FindTranslator(1) and flags a change when any base's band differs from
                    // its saved value or reading it throws.
                    if (typereading == 0)
                    {
                        FindTranslator();
                    }
                    else
                    {
                        FindTranslator(1);
                        int flUP = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            if (MyTranslators[i] != null)
                            {
                                try
                                {
                                    if (MyTranslators[i].FrequencyBand != diap[i])
                                    {
                                        flUP = 1;
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                    flUP = 1;
                                    break;
                                }
                            }
                        }
                        if (flUP == 1)
                        {
                            DialogResult dr;
                            if (LangConf.trueload == 1)
                            {
                                dr = MessageBox.Show(LangConf.LanguageBase["urbidnosu"] as string, LangConf.LanguageBase["messagebox_fg2"] as string, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                dr = MessageBox.Show("Скорее всего у радиобаз были изменены диапазоны. Необходимо полностью обновить список устройств. Обновить?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            }
                            // GetDevices runs synchronously here, inside the close handler.
                            if (dr == DialogResult.Yes)
                            {
                                GetDevices();
                            }
                        }
                    }
                    try
                    {
                        // Rebuilds OptionDeviceNames from conf\names\optiondev.dat, one key|value
                        // pair per line split on '|', using only the first two parts. A missing
                        // file, a line without '|' or a duplicate key throws into the empty catch,
                        // which keeps the names read before the failure.
                        OptionDeviceNames = new SortedList();
                        string[] lines = File.ReadAllLines(Application.StartupPath + "\\conf\\names\\optiondev.dat");
                        foreach (string str1 in lines)
                        {
                            string[] devOpt = str1.Split('|');
                            OptionDeviceNames.Add(devOpt[0], devOpt[1]);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    EnableMenu(true);
                };
                OptDev.Show();
                if (!is_closedfc)
                    return;

                if (typereading == 0)
                {
                    if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen)
                    {
                        MyTranslator.ComPort.Close();
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (MyTranslators[i] != null)
                        {
                            if (MyTranslators[i].ComPort != null && MyTranslators[i].ComPort.IsOpen)
                            {
                                MyTranslators[i].ComPort.Close();
                            }
                        }
                    }
                }

                if (typereading == 0)
                {
                    FindTranslator();
                }
                else
                {
                    FindTranslator(1);
                    int flUP = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (MyTranslators[i] != null)
                        {
                            try
                            {
                                if (MyTranslators[i].FrequencyBand != diap[i])
                                {
                                    flUP = 1;
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                                flUP = 1;
                                break;
                            }
                        }
                    }
                    if (flUP == 1)
                    {
                        DialogResult dr;
                        if (LangConf.trueload == 1)
                        {
                            dr = MessageBox.Show(LangConf.LanguageBase["urbidnosu"] as string, LangConf.LanguageBase["messagebox_fg2"] as string, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            dr = MessageBox.Show("Скорее всего у радиобаз были изменены диапазоны. Необходимо полностью обновить список устройств. Обновить?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        }
                        if (dr == DialogResult.Yes)
                        {
                            GetDevices();
                        }
                    }
                }

                EnableMenu(true);
            }
            catch (Exception)
            {
                LangReplace tr = new LangReplace(LangConf);
                MessageBox.Show(tr.replace("Ошибка C-17-2"), tr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Body of the background thread started from the OpenConfNI close handler. It searches for
        /// the radio bases again. In multi-base mode it compares each base's band with the diap
        /// field saved before the form opened, and on a change asks whether to run GetDevices on
        /// this thread. Afterwards it refreshes the web-view team layout when panel_gamenewstyle is
        /// visible.
        /// </summary>
        private void FindTranslatorThr()
        {
            if (typereading == 0)
            {
                FindTranslator();
            }
            else
            {
                FindTranslator(1);
                // For example, if base 0 had band 2 before and now reports 3, flUP becomes 1 and
                // the prompt appears. An exception while reading a band also counts as a change,
                // and null bases are skipped.
                int flUP = 0;
                for (int i = 0; i < 4; i++)
                {
                    if (MyTranslators[i] != null)
                    {
                        try
                        {
                            if (MyTranslators[i].FrequencyBand != diap[i])
                            {
                                flUP = 1;
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            flUP = 1;
                            break;
                        }
                    }
                }
                if (flUP == 1)
                {
                    DialogResult dr;
                    if (LangConf.trueload == 1)
                    {
                        dr = MessageBox.Show(LangConf.LanguageBase["urbidnosu"] as string, LangConf.LanguageBase["messagebox_fg2"] as string, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        dr = MessageBox.Show("Скорее всего у радиобаз были изменены диапазоны. Необходимо полностью обновить список устройств. Обновить?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    }
                    if (dr == DialogResult.Yes)
                    {
                        GetDevices();
                    }
                }
            }
            // The web-view team list is refreshed only while the new-style game panel is showing.
            if (panel_gamenewstyle.Visible)
            {
                SetMasTeamWB();
            }
        }

        /// <summary>
        /// Clears the player statistics. When type_work is 1 the user confirms first, and declining
        /// still calls SetMasTeamWB so the web view shows the current teams again. The clearing
        /// itself runs in ClearStatNIThr.
        /// </summary>
        private void ClearStatNI()
        {
            if (type_work == 1)
            {
                string[] errorMessages = new string[2];
                if (LangConf.trueload == 1)
                {
                    errorMessages[0] = LangConf.LanguageBase["messagebox_fg4"] as string;
                    errorMessages[1] = LangConf.LanguageBase["messagebox_fg2"] as string;
                }
                else
                {
                    errorMessages[0] = "Вся статистика игроков будет сброшена. Вы действительно хотите совершить это действие?";
                    errorMessages[1] = "Подтверждение";
                }
                DialogResult dr = MessageBox.Show(errorMessages[0], errorMessages[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    SetMasTeamWB();
                    return;
                }
            }

            // Runs on a background MTA thread like the other radio jobs here, so the UI thread is
            // not blocked while statistics are cleared.
            var th = new Thread(ClearStatNIThr);
            th.IsBackground = true;
            th.Priority = ThreadPriority.Normal;
            th.SetApartmentState(ApartmentState.MTA);
            th.Start();
        }

        #endregion
    }
}
