/*
 * Keeps the game screen in step with the devices: a background polling loop reads each live
 * player's device stats, a one-second clock drives the countdown label and the end-of-game
 * handling, and a set of grid routines write team and player statistics into the first table of
 * dataSetGame. StatsTick reaches the UI thread only through Invoke on MethodShowTest,
 * MethodUpdListView and MethodFinishRead, and hands fresh data to the grid by setting IsNeedUpd on
 * a player, which UpdDataGrid consumes by calling the name-keyed UpdateDataGrid and clearing the
 * flag. ClockTimer_Tick and UpdateTimer share statthr_tignore, FirstStartTime and the pause
 * fields, so the finish sequence runs once per game and later ticks fall back to the idle 00:00:00
 * display. Killer names come from FindNameByID and GetNameTeamById, while fixed Id_Killer codes of
 * 200 and above are mapped to localized texts.
 */
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using RalvoTra;
using System;

namespace RalvoTra
{
    public partial class GameForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Polling loop meant for a worker thread, since every UI access goes through Invoke. Each
        /// pass first checks whether any active team still has a player with nonzero State that is
        /// not yet IsCheched, and stops when none is left; otherwise it reads each such player's
        /// device and then asks the grid to redraw. A player whose read returns a negative result
        /// keeps IsCheched false and is retried on the next pass, so the loop ends only when every
        /// qualifying player has been read, the link is lost, or is_break is set.
        /// </summary>
        private void StatsTick()
        {
            while (!is_break)
            {
                // The pause comes before any checks, so even the first pass waits 300 ms, and a
                // newly set is_break is noticed only at the top of the next pass.
                System.Threading.Thread.Sleep(300);
                bool bool_bystats = false;

                // TestText is rebuilt on each pass as the current time plus the is_break value,
                // and the scan loops below append markers to it; the text reaches the test box
                // only through the Invoke calls.
                TestText = DateTime.Now.ToString();
                TestText = TestText + is_break;
                textBox_test.Invoke(MethodShowTest);

                // First scan, which only decides whether any work remains. bool_bystats is cleared
                // at each active team, and the outer loop breaks as soon as one unread live player
                // is found, so the flag ends true only when such a player exists; inactive teams
                // are skipped and leave the flag as it was.
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    Classes.TeamInfo cMyTeam = MassTeams[i] as Classes.TeamInfo;
                    if (cMyTeam.IsActive)
                    {
                        bool_bystats = false;
                        TestText += ". цикл 1. ";

                        for (int j = 0; j < cMyTeam.MassPlayers.Count; j++)
                        {

                            Classes.PlayerInfo cMyPlayerNext = cMyTeam.MassPlayers[j] as Classes.PlayerInfo;
                            if (cMyPlayerNext.State != 0 && !cMyPlayerNext.IsCheched)
                            {
                                bool_bystats = true;
                                break;
                            }
                        }

                        if (bool_bystats)
                        {
                            break;
                        }
                    }
                    }

                // No active team has an unread player with nonzero State, so polling is complete
                // and control drops to the finish call after the loop.
                if (!bool_bystats)
                {
                    break;
                }

                // Second scan: reads every unread live player of every active team in one pass, in
                // team order and then player order.
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    Classes.TeamInfo cMyTeam = MassTeams[i] as Classes.TeamInfo;
                    if (cMyTeam.IsActive)
                    {
                        bool_bystats = false;
                        TestText += "цикл 2";

                        for (int j = 0; j < cMyTeam.MassPlayers.Count; j++)
                        {

                            Classes.PlayerInfo cMyPlayerNext = cMyTeam.MassPlayers[j] as Classes.PlayerInfo;
                            if (cMyPlayerNext.State != 0 && !cMyPlayerNext.IsCheched)
                            {
                                // With no translator the connection is treated as lost. The break
                                // only leaves this team's player loop, and any remaining team with
                                // an unread player hits the same check; LostConn then ends the
                                // whole polling loop below.
                                if (MyTranslator.GetTranslator() == null)
                                {
                                    LostConn = true;
                                    break;
                                }

                                int res = 0;
                                    // Only a result of zero or more counts as a successful read. A
                                    // negative one leaves the player unread, so the next pass asks
                                    // again. The device fields checked below are read after this
                                    // call.
                                    res = MyTranslator.GetDeviceStats(cMyPlayerNext.Device);
                                    textBox_test.Invoke(MethodShowTest);

                                if (res >= 0)
                                {
                                    // A death is counted when the device's Hits have reached
                                    // HitsToDeath, for example 5 hits against 5 to death, unless
                                    // Id_Killer is 210, which skips the count. The death is added
                                    // to both the player and team totals before
                                    // DeactivatePlayersForRules is called with 5 and the player's
                                    // id_in_stat.
                                    if (cMyPlayerNext.Device.Id_Killer != 210)
                                    {
                                        if (cMyPlayerNext.Device.Hits >= cMyPlayerNext.Device.HitsToDeath)
                                        {                                       
                                                cMyPlayerNext.Deaths++;
                                                cMyTeam.Deaths++;
                                                DeactivatePlayersForRules(5, cMyPlayerNext.id_in_stat);
                                        }
                                    }

                                    // Frag totals are updated whether or not a death was counted.
                                    // The player is then marked read so later scans skip it, and
                                    // IsNeedUpd tells UpdDataGrid to redraw its row.
                                    UpdatePlayersFrags(cMyPlayerNext);
                                    cMyPlayerNext.IsCheched = true;
                                    cMyPlayerNext.IsNeedUpd = true;
                                }
                            }
                        }
                    }
                }
                // Once LostConn is set, the loop exits without a final grid redraw. The flag is
                // not cleared here, so it stays set for any later reader.
                if (LostConn)
                {
                    break;
                }

                // Control.Invoke runs the redraw on the UI thread and blocks this worker until it
                // completes, so the next 300 ms sleep starts only after the grid is up to date.
                dataGridView_Game.Invoke(MethodUpdListView);
            }
            // MethodFinishRead is invoked when the loop ended because no unread players were left
            // or because the connection was lost, but not when it stopped because is_break was
            // set.
            if (!is_break)
            {
                this.Invoke(MethodFinishRead);
            }

        }

        /// <summary>
        /// Runs on the UI thread through Invoke. It replaces the test box text with TestText, a
        /// line break and the translator's testinfo.
        /// </summary>
        void ShowPTest()
        {
            textBox_test.Text = TestText;
            textBox_test.Text += "\r\n";
            textBox_test.Text += MyTranslator.testinfo;
        }

        /// <summary>
        /// TimerValue advances by one second on every tick, even while statthr_tignore is set. Only
        /// the label update and the end-of-game handling in UpdateTimer are held back, so the
        /// finish sequence is not entered again while it is rewriting device settings.
        /// </summary>
        private void ClockTimer_Tick(object sender, System.EventArgs e)
        {
            TimerValue = TimerValue.Add(System.TimeSpan.FromSeconds(1));
            if (statthr_tignore)
                return;
            UpdateTimer();
        }

        /// <summary>
        /// Recomputes the countdown on each call and, when it has run out, performs the end-of-game
        /// sequence. Remaining time is kept in minutes in osttimer and in whole seconds for
        /// CheckPlayFin. A FirstStartTime equal to DateTime.MinValue marks a game that is not
        /// running, and the finish branch sets it back to that value, so later calls take the early
        /// return and show the idle label.
        /// </summary>
        void UpdateTimer()
        {
            // The lock on labelTimer serializes callers on different threads that lock the same
            // object. A call that re-enters on the same thread is not blocked, because C# locks
            // are reentrant.
            lock (labelTimer)
            {
                string new_text_label = "";
                double osttimer = 0;

                // No game is running. The label is reset to 00:00:00 only if it currently shows
                // something else, finsoundplay is cleared, and the method returns before doing any
                // countdown math.
                if (FirstStartTime == DateTime.MinValue)
                {
                    Application.DoEvents();
                    if (labelTimer.Text != "00:00:00")
                    {
                        labelTimer.Text = "00:00:00";
                    }
                    finsoundplay = false;
                    return;
                }

                int seconds;
                // In this mode, elapsed time is the seconds banked in timer_real_second plus the
                // time since last_timer_episode. While is_pausetimer is set, only the banked
                // seconds count, so the countdown stands still. Example: timer_minutes 10, 120
                // banked seconds and 30 s since the episode began give addsecond 150, osttimer 7.5
                // minutes and seconds 450.
                if (is_StoppingTheGameIsStoppingTheTimer)
                {
                    double addsecond = timer_real_second + (DateTime.Now - last_timer_episode).TotalSeconds;
                    if (is_pausetimer)
                    {
                        addsecond = timer_real_second;
                    }
                    osttimer = timer_minutes - addsecond / 60;
                    seconds = timer_minutes * 60 - (int)addsecond;
                }
                else
                {
                    // Otherwise, elapsed time is plain wall-clock time since FirstStartTime, so
                    // pauses are not subtracted. For example, 90 s into a 10-minute game, osttimer
                    // is 8.5 and seconds is 510.
                    osttimer = timer_minutes - (DateTime.Now - FirstStartTime).TotalMinutes;
                    seconds = timer_minutes * 60 - (int)(DateTime.Now - FirstStartTime).TotalSeconds;
                }

                // A timer_minutes of -1 or less means there is no countdown: CheckPlayFin is
                // skipped, and the label is left unchanged below.
                if (timer_minutes > -1)
                {
                    CheckPlayFin(seconds);
                }


                // FirstStartTime is checked again after CheckPlayFin. If it is MinValue at this
                // point, osttimer is forced to 0, so the finish branch below runs.
                if (FirstStartTime == DateTime.MinValue)
                {
                    osttimer = 0;
                }

                if (timer_minutes > -1)
                {
                    // Time is up when osttimer is zero or negative. It can be negative because the
                    // check runs only once per tick, and the limit can pass between two ticks.
                    if (osttimer <= 0)
                    {
                        // время вышло
                        if (LangConf.trueload == 1)
                            labelTimer.Text = LangConf.LanguageBase["end"] as string;
                        else
                            labelTimer.Text = "Конец";

                        // With DisableAutoLiveByTimer set, every player's respawn timer is
                        // switched off before the deactivate broadcast. statthr_tignore stops
                        // clock ticks from re-entering during the device round trips. The loop is
                        // wrapped in mirrored calls: DiscardBufferProfilact and
                        // StartOrStopGameThr_Light before it, and the same pair in reverse order
                        // after it.
                        if (DisableAutoLiveByTimer)
                        {
                            statthr_tignore = true;
                            StartOrStopGameThr_Light();
                            DiscardBufferProfilact();
                            for (int i = 0; i < MassTeams.Count; i++)
                            {
                                for (int j = 0; j < (MassTeams[i] as Classes.TeamInfo).MassPlayers.Count; j++)
                                {
                                    Classes.PlayerInfo PlayerNow = ((MassTeams[i] as Classes.TeamInfo).MassPlayers[j] as Classes.PlayerInfo);
                                    int result = -1;
                                    // typereading 0 talks to the single MyTranslator. Any other
                                    // value uses the entry of MyTranslators at the device's
                                    // labtrans index, and a player whose slot is null is skipped,
                                    // with result left at -1.
                                    if (typereading == 0)
                                    {
                                        result = MyTranslator.GetTimersConfig(PlayerNow.Device, null, null);
                                    }
                                    else
                                    {
                                        if (MyTranslators[PlayerNow.Device.labtrans] != null)
                                        {
                                            result = MyTranslators[PlayerNow.Device.labtrans].GetTimersConfig(PlayerNow.Device, null, null);
                                        }
                                    }

                                    // A new config is written only after the current timer config
                                    // has been read successfully. NewDeviceSettings carries over
                                    // the serial, labtrans and the listed settings from the
                                    // player's device, and only TimerRespawn is changed, to 0; the
                                    // copied TimerRespawn is overwritten on the next step.
                                    if (result >= 0)
                                    {
                                        Classes.DeviceInfo NewDeviceSettings = new Classes.DeviceInfo();
                                        NewDeviceSettings.Serial = PlayerNow.Device.Serial;
                                        NewDeviceSettings.labtrans = PlayerNow.Device.labtrans;
                                        NewDeviceSettings.feedback2 = PlayerNow.Device.feedback2;
                                        NewDeviceSettings.Zombie_S = PlayerNow.Device.Zombie_S;
                                        NewDeviceSettings.zombie_death = PlayerNow.Device.zombie_death;
                                        NewDeviceSettings.is_TimeShockHitInTheGun = PlayerNow.Device.is_TimeShockHitInTheGun;
                                        NewDeviceSettings.RavenIndication = PlayerNow.Device.RavenIndication;
                                        NewDeviceSettings.HandSensor = PlayerNow.Device.HandSensor;
                                        NewDeviceSettings.TimerRespawn = PlayerNow.Device.TimerRespawn;
                                        NewDeviceSettings.Version_firmware = PlayerNow.Device.Version_firmware;

                                        NewDeviceSettings.TimerRespawn = 0;
                                        // The write goes through the same translator choice as the
                                        // read above.
                                        if (typereading == 0)
                                        {
                                            result = MyTranslator.SetTimersConfig(PlayerNow.Device, NewDeviceSettings, null, null);
                                        }
                                        else
                                        {
                                            if (MyTranslators[PlayerNow.Device.labtrans] != null)
                                            {
                                                result = MyTranslators[PlayerNow.Device.labtrans].SetTimersConfig(PlayerNow.Device, NewDeviceSettings, null, null);
                                            }
                                        }
                                    }
                                }
                            }
                            DiscardBufferProfilact();
                            StartOrStopGameThr_Light();
                            // Clearing the flag lets ClockTimer_Tick call UpdateTimer again. It is
                            // cleared before the deactivate broadcast and the state reset that
                            // follow.
                            statthr_tignore = false;
                        }

                        // The IR_DeviceDeactive command is sent with zero for all five numeric
                        // arguments, either through MyTranslator or through each non-null entry of
                        // MyTranslators at indexes 0 to 3.
                        if (typereading == 0)
                        {
                            MyTranslator.Opros_to(Classes.CommandInfo.IR_DeviceDeactive, 0, 0, 0, 0, 0);
                        }
                        else
                        {
                            for (int i1 = 0; i1 < 4; i1++)
                            {
                                if (MyTranslators[i1] != null)
                                {
                                    MyTranslators[i1].Opros_to(Classes.CommandInfo.IR_DeviceDeactive, 0, 0, 0, 0, 0);
                                }
                            }
                        }
                        // Resetting FirstStartTime to MinValue is what keeps this branch from
                        // running again: the next call takes the early return at the top and shows
                        // 00:00:00.
                        FirstStartTime = System.DateTime.MinValue;

                        // The event posting thread, if any, is stopped with Thread.Abort and
                        // dropped. Then the banked seconds, finsoundplay and the pause flag are
                        // reset for the next game, and the reload button is shown with Tag 1.
                        if (EventPostThread != null)
                        {
                            EventPostThread.Abort();
                            EventPostThread = null;
                        }
                        timer_real_second = 0;
                        finsoundplay = false;
                        is_pausetimer = false;

                        button_reloadtimer.Visible = true;
                        button_reloadtimer.Tag = 1;
                    }
                    else
                    {
                        // Remaining minutes are formatted by adding them to DateTime's zero value
                        // and reading Hour, Minute and Second. Each part is padded to two digits,
                        // and the parts are joined with " : ". Example: osttimer 12.5 gives 00 :
                        // 12 : 30, which differs from the idle text 00:00:00 because the idle text
                        // has no spaces.
                        DateTime origin = new DateTime();
                        string seconds_data;
                        //Время прошло не полностью, дорисовываем ремайнинг
                        origin = origin.AddMinutes(osttimer);
                        seconds_data = origin.Hour.ToString();
                        if (seconds_data.Length < 2)
                        {
                            seconds_data = "0" + seconds_data;
                        }
                        new_text_label = seconds_data + " : ";


                        seconds_data = origin.Minute.ToString();
                        if (seconds_data.Length < 2)
                        {
                            seconds_data = "0" + seconds_data;
                        }
                        new_text_label = new_text_label + seconds_data + " : ";

                        seconds_data = origin.Second.ToString();
                        if (seconds_data.Length < 2)
                        {
                            seconds_data = "0" + seconds_data;
                        }
                        new_text_label = new_text_label + seconds_data;

                        labelTimer.Text = new_text_label;
                    }
                }

                // DoEvents pumps pending window messages while the lock is still held, so the
                // label change is painted right away. Any handler it runs on this thread can enter
                // the same lock again.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Writes the current statistics into the first table of dataSetGame for each row of
        /// dataGridView_Game, using the grid row's Index as the table row index, so the two must
        /// stay aligned. Team rows are refreshed on every call, while player rows are refreshed
        /// only when IsNeedUpd is set.
        /// </summary>
        private void UpdDataGrid()
        {
            List<string> massdis = new List<string>();

            try
            {
                // обновляем информацию о фрагах
                bool needRefresh = false;
                foreach (DataGridViewRow DataGridRowNow in dataGridView_Game.Rows)
                {
                    Classes.PlayerInfo PlayerNow = (DataGridRowNow.Tag as Classes.PlayerInfo);

                    // A row tagged with a TeamInfo gets the team totals. A row whose Tag is
                    // neither a PlayerInfo nor a TeamInfo is left as it is.
                    if (PlayerNow == null)
                    {
                        Classes.TeamInfo TeamNow = (DataGridRowNow.Tag as Classes.TeamInfo);
                        if (TeamNow != null)
                        {
                            string rdone = "";
                            string dm = "";
                            // DamageShow 0 shows damage amounts in columns 7 and 8. Any other
                            // value shows hit counts, Hit and Injured, in the same columns.
                            if (DamageShow == 0)
                            {
                                rdone = TeamNow.DamageDone.ToString();
                                dm = TeamNow.ReceivedDamage.ToString();
                            }
                            else
                            {
                                rdone = TeamNow.Hit.ToString();
                                dm = TeamNow.Injured.ToString();
                            }

                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][1] = TeamNow.Frags.ToString();
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][7] = rdone.ToString();
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][2] = TeamNow.Deaths.ToString();
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][8] = dm.ToString();
                            // Math.Round uses banker's rounding by default, so an accuracy of 12.5
                            // shows as 12% and 13.5 shows as 14%.
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][10] = System.Math.Round(TeamNow.Accuracy) + "%";
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index]["control_point"] = TeamNow.CP_count_kepts + " / " + TeamNow.CP_count_seizeds;
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index]["count_spent_cartridges"] = TeamNow.CountSpentCartridges;
                            continue;
                        }
                    }
                    else if (PlayerNow.IsNeedUpd)
                    {
                        // The name-keyed UpdateDataGrid searches the rows again for the first one
                        // whose player has this Name and labtrans. The flag is cleared only after
                        // that call returns, and needRefresh records that at least one player row
                        // changed.
                        UpdateDataGrid(PlayerNow.Name, PlayerNow.Device.labtrans);
                        PlayerNow.IsNeedUpd = false;
                        needRefresh = true;
                    }
                }

                // The grid is repainted at most once per call, and only when some player row was
                // redrawn.
                if (needRefresh)
                {
                    dataGridView_Game.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Any exception stops work on the remaining rows and is logged under the
                // application startup path, with only its message. Rows already written keep their
                // new values, and players not yet reached keep IsNeedUpd set, so a later call
                // redraws them.
                Classes.ErrorLog eLog = new Classes.ErrorLog();
                eLog.startpath = Application.StartupPath;
                eLog.AddError("Ошибка UpdDataGrid", "", ex.Message);
            }
        }

        /// <summary>
        /// Fills one player's row, found by Name and labtrans, with killer text, life, counters,
        /// battery and row color. The first matching row wins, and the loop stops there.
        /// </summary>
        private void UpdateDataGrid(string PlayerName, int labtrans)
        {
            try
            {
                foreach (DataGridViewRow DataGridRowNow in dataGridView_Game.Rows)
                {                    
                    Classes.PlayerInfo PlayerNow = (DataGridRowNow.Tag as Classes.PlayerInfo);
                    if (PlayerNow != null && PlayerNow.Name == PlayerName && PlayerNow.Device.labtrans == labtrans)
                    {
                        string NameKiller = "";
                        string LifeNow = "";
                        // Id_Killer values of 200 and above are fixed event codes shown as
                        // localized text, with the Russian default used when LangConf.trueload is
                        // not 1; a code not in the list shows an empty killer. Lower values are
                        // the Id of the killer's device and are resolved to a player name.
                        if (PlayerNow.Device.Id_Killer >= 200)
                        {
                            switch (PlayerNow.Device.Id_Killer)
                            {
                                case 208:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["blade-dressings2"] as string;
                                    else
                                        NameKiller = "Нет повязки";
                                    break;
                                case 209:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["UpdateDataGrid_NameKiller1"] as string;
                                    else
                                        NameKiller = "Подрыв на мине";
                                    break;
                                case 210:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["KilledTheRadioBase2"] as string;
                                    else
                                        NameKiller = "Убит инструктором";
                                    break;
                                case 242:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["UpdateDataGrid_NameKiller3"] as string;
                                    else
                                        NameKiller = "Убит бомбой";
                                    break;
                                case 244:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["UpdateDataGrid_NameKiller4"] as string;
                                    else
                                        NameKiller = "Убит гранатой";
                                    break;
                                case 252:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["UpdateDataGrid_NameKiller2"] as string;
                                    else
                                        NameKiller = "Воздействие радиации";
                                    break;
                                default:
                                    NameKiller = "";
                                    break;
                            }

                            // When type_work is 0, codes 206, 207 and 241 also get a text. These
                            // codes fall to the empty default in the first switch, so this switch
                            // only adds names and never replaces one set above.
                            if (type_work == 0)
                            {
                                switch (PlayerNow.Device.Id_Killer)
                                {
                                    case 206:
                                        if (LangConf.trueload == 1)
                                            NameKiller = LangConf.LanguageBase["pevent5p1"] as string;
                                        else
                                            NameKiller = "Пополнение жизней аптечкой";
                                        break;
                                    case 207:
                                        if (LangConf.trueload == 1)
                                            NameKiller = LangConf.LanguageBase["pevent5p2"] as string;
                                        else
                                            NameKiller = "Пополнение жизней аномалией";
                                        break;
                                    case 241:
                                        if (LangConf.trueload == 1)
                                            NameKiller = LangConf.LanguageBase["pevent5p3"] as string;
                                        else
                                            NameKiller = "Возрождение точкой возрождения";
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // The search stops at the first player whose Device.Id equals
                            // Id_Killer. The kill goes to another member of that device's group
                            // when the device has GroupForMultiGamer above 0, is not active in the
                            // statistics, and secondary weapons are not displayed. It is credited
                            // to a member with is_ActiveInStat 1, and because that inner search
                            // does not stop early, the last such member in team order wins.
                            int find_player_kill = 0;
                            int isFindEnemyForSafecode = 0;
                            for (int i = 0; i < MassTeams.Count; i++)
                            {
                                Classes.TeamInfo CurrTeam = MassTeams[i] as Classes.TeamInfo;
                                for (int j = 0; j < CurrTeam.MassPlayers.Count; j++)
                                {
                                    Classes.PlayerInfo CurrPlayer2 = CurrTeam.MassPlayers[j] as Classes.PlayerInfo;
                                    if (CurrPlayer2.Device.Id == PlayerNow.Device.Id_Killer)
                                    {
                                        if ((CurrPlayer2.Device.GroupForMultiGamer > 0) && (CurrPlayer2.Device.is_ActiveInStat == 0) && (is_DisplayTheSecondaryWeapon == false))
                                        {
                                            int multiGroup = CurrPlayer2.Device.GroupForMultiGamer;
                                            for (int p = 0; p < MassTeams.Count; p++)
                                            {
                                                Classes.TeamInfo CurrTeam2 = MassTeams[p] as Classes.TeamInfo;
                                                for (int m = 0; m < CurrTeam2.MassPlayers.Count; m++)
                                                {
                                                    Classes.PlayerInfo CurrPlayer3 = CurrTeam2.MassPlayers[m] as Classes.PlayerInfo;
                                                    if ((CurrPlayer3.Device.GroupForMultiGamer == multiGroup) && (CurrPlayer3.Device.is_ActiveInStat == 1))
                                                    {
                                                        if (typereading == 0)
                                                        {
                                                            NameKiller = FindNameByID(CurrPlayer3.Device.Id);
                                                        }
                                                        else
                                                        {
                                                            // With several translators, the name is looked up by
                                                            // Id and labtrans and followed by the member's team
                                                            // name in parentheses. For example, a player on team
                                                            // id 1 shows as "name (Синие)" when no language file
                                                            // is loaded.
                                                            string TeamNameEnemy = GetNameTeamById(CurrPlayer3.Device.Id_Team);
                                                            NameKiller = FindNameByID(CurrPlayer3.Device.Id, CurrPlayer3.Device.labtrans) + " (" + TeamNameEnemy + ")";
                                                        }
                                                        isFindEnemyForSafecode = 1;
                                                    }
                                                }
                                            }
                                        }
                                        find_player_kill = 1;
                                        break;
                                    }
                                }
                                if (find_player_kill == 1)
                                {
                                    break;
                                }
                            }

                            // Fallback when no group member was credited: the name comes straight
                            // from Id_Killer. With several translators, idteam_killer is passed as
                            // the second lookup argument, and the team name is appended only when
                            // the lookup returns a non-empty string, so a null or empty name is
                            // shown without a team suffix.
                            if (isFindEnemyForSafecode == 0)
                            {
                                if (typereading == 0)
                                {
                                    NameKiller = FindNameByID(PlayerNow.Device.Id_Killer);
                                }
                                else
                                {

                                    string TeamNameEnemy = GetNameTeamById(PlayerNow.Device.idteam_killer);

                                    if (FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer) != null)
                                    {
                                        if (FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer).Length > 0)
                                        {
                                            NameKiller = FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer) + " (" + TeamNameEnemy + ")";
                                        }
                                        else
                                        {
                                            NameKiller = FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer);
                                        }
                                    }
                                    else
                                    {
                                        NameKiller = FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer);
                                    }
                                }
                            }
                        }
                                                

                        // Remaining life as a percentage of HitsToDeath. Example: HitsToDeath 4
                        // with Hits 1 gives 75, Hits 4 gives 0, and Hits 6 gives -50, which is
                        // clamped to 0 below. With HitsToDeath 0 and Hits 2, the division yields
                        // negative infinity, which the same clamp also turns into 0.
                        double KillerNow = ((double)PlayerNow.Device.HitsToDeath - (double)PlayerNow.Device.Hits) / (double)PlayerNow.Device.HitsToDeath * 100;
                        if ((PlayerNow.Device.HitsToDeath == 0) && (PlayerNow.Device.Hits == 0))
                        {
                            KillerNow = 100;
                        }
                        if ((PlayerNow.Device.HitsToDeath - PlayerNow.Device.Hits) == 0)
                        {
                            KillerNow = 0;
                        }
                        if (KillerNow < 0)
                        {
                            KillerNow = 0;
                        }
                        if (double.IsNaN(KillerNow))
                        {
                            KillerNow = 0;
                        }
                        // Full life clears the killer column. Id_Killer 253 forces life to 100 and
                        // clears the killer, regardless of the hit counts.
                        if (KillerNow == 100)
                        {
                            NameKiller = "";
                        }
                        if (PlayerNow.Device.Id_Killer == 253)
                        {
                            KillerNow = 100;
                            NameKiller = "";
                        }
                        // The percentage is rounded for display, while AddLifePlayerVal receives
                        // the unrounded value, keyed by id_in_stat.
                        LifeNow = System.Math.Round(KillerNow) + "%";

                        AddLifePlayerVal(PlayerNow.id_in_stat, KillerNow);

                        // Columns written here: 1 frags, 2 deaths, 7 and 8 the damage or hit pair
                        // chosen by DamageShow, 9 revivals and 10 rounded accuracy, plus the named
                        // control_point and count_spent_cartridges columns. Column 3 holds life, 4
                        // the killer, 5 a fixed "+" and 6 the battery text.
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][1] = PlayerNow.Frags.ToString();
                        string rdone = "";
                        string dm = "";
                        if (DamageShow == 0)
                        {
                            rdone = PlayerNow.DamageDone.ToString();
                            dm = PlayerNow.ReceivedDamage.ToString();
                        }
                        else
                        {
                            rdone = PlayerNow.Hit.ToString();
                            dm = PlayerNow.Injured.ToString();
                        }

                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][7] = rdone.ToString();
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][2] = PlayerNow.Deaths.ToString();
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][8] = dm.ToString();
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][9] = PlayerNow.Revival.ToString();
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][10] = System.Math.Round(PlayerNow.Accuracy) + "%";

                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index]["control_point"] = PlayerNow.CP_count_kepts + " / " + PlayerNow.CP_count_seizeds;
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index]["count_spent_cartridges"] = PlayerNow.CountSpentCartridges.ToString();

                        // LifeShowType 0 shows the rounded percentage. Any other value shows
                        // remaining hits over total hits, with the remainder floored at 0; for
                        // example, HitsToDeath 5 and Hits 7 give "0 / 5".
                        if (LifeShowType == 0)
                        {
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][3] = LifeNow;
                        }
                        else
                        {
                            int showlife = PlayerNow.Device.HitsToDeath - PlayerNow.Device.Hits;
                            if (showlife < 0)
                                showlife = 0;
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][3] = showlife + " / " + PlayerNow.Device.HitsToDeath;
                        }
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][4] = NameKiller;
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][5] = "+";
                        // Battery levels are steps converted to percent as level * 25 + 25, so
                        // level 0 is 25% and level 3 is 100%, and -1 is treated as absent. When
                        // type_work is 1, two levels are shown with BatteryLevel_s first; if only
                        // BatteryLevel_p is absent, the second part reads "нет", so 2 and -1 give
                        // "75% / нет". An absent BatteryLevel_s leaves the text empty in every
                        // mode.
                        if (is_ShowBattary == 1)
                        {
                            string NameBatt = "";
                            if (type_work == 1)
                            {
                                if ((PlayerNow.Device.BatteryLevel_p == -1) && (PlayerNow.Device.BatteryLevel_s > -1))
                                {
                                    NameBatt = ((PlayerNow.Device.BatteryLevel_s * 25) + 25) + "% / нет";
                                }
                                else
                                {
                                    if (PlayerNow.Device.BatteryLevel_s != -1)
                                        NameBatt = ((PlayerNow.Device.BatteryLevel_s * 25) + 25) + "% / " + ((PlayerNow.Device.BatteryLevel_p * 25) + 25) + "%";
                                }
                            }
                            else
                            {
                                if (PlayerNow.Device.BatteryLevel_s != -1)
                                    NameBatt = ((PlayerNow.Device.BatteryLevel_s * 25) + 25) + "%";
                            }
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][6] = NameBatt;
                        }

                        // The unrounded life value decides the color: exactly 0 paints the row and
                        // its selection light gray, and anything else paints them light green. A
                        // paused player, with is_pause 1, is painted light purple instead, which
                        // overrides both.
                        if (KillerNow == 0)
                        {
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.BackColor = Color.LightGray;
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.SelectionBackColor = Color.LightGray;
                        }
                        else
                        {
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.BackColor = Color.FromArgb(212, 240, 209);
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.SelectionBackColor = Color.FromArgb(212, 240, 209);
                        }

                        if (PlayerNow.is_pause == 1)
                        {
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.BackColor = Color.FromArgb(232, 209, 240);
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.SelectionBackColor = Color.FromArgb(232, 209, 240);
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the same "UpdatePlayersFrags" label that the
                // serial-keyed overload uses. A failure partway through leaves the row partly
                // written.
                Classes.ErrorLog eLog = new Classes.ErrorLog();
                eLog.startpath = Application.StartupPath;
                eLog.AddError("Ошибка UpdatePlayersFrags", "", ex.Message);
            }

        }

        /// <summary>
        /// Performs the same row update as the name-keyed overload, but finds the row by device
        /// Serial and labtrans. It differs in two ways: players with global_id above 0 or equal to
        /// -2 get the bold name font in cell 0, and no paused-row color is applied.
        /// </summary>
        private void UpdateDataGrid(int serial, int labtrans)
        {
            try
            {
                foreach (DataGridViewRow DataGridRowNow in dataGridView_Game.Rows)
                {
                    Classes.PlayerInfo PlayerNow = (DataGridRowNow.Tag as Classes.PlayerInfo);
                    if (PlayerNow != null && PlayerNow.Device.Serial == serial && PlayerNow.Device.labtrans == labtrans)
                    {
                        string NameKiller = "";
                        string LifeNow = "";
                        // Killer text is resolved exactly as in the name-keyed overload: codes of
                        // 200 and above map to fixed texts, and lower values map to the killer
                        // device's player name.
                        if (PlayerNow.Device.Id_Killer >= 200)
                        {
                            switch (PlayerNow.Device.Id_Killer)
                            {
                                case 208:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["blade-dressings2"] as string;
                                    else
                                        NameKiller = "Нет повязки";
                                    break;
                                case 209:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["UpdateDataGrid_NameKiller1"] as string;
                                    else
                                        NameKiller = "Подрыв на мине";
                                    break;
                                case 210:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["KilledTheRadioBase2"] as string;
                                    else
                                        NameKiller = "Убит инструктором";
                                    break;
                                case 242:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["UpdateDataGrid_NameKiller3"] as string;
                                    else
                                        NameKiller = "Убит бомбой";
                                    break;
                                case 244:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["UpdateDataGrid_NameKiller4"] as string;
                                    else
                                        NameKiller = "Убит гранатой";
                                    break;
                                case 252:
                                    if (LangConf.trueload == 1)
                                        NameKiller = LangConf.LanguageBase["UpdateDataGrid_NameKiller2"] as string;
                                    else
                                        NameKiller = "Воздействие радиации";
                                    break;
                                default:
                                    NameKiller = "";
                                    break;
                            }

                            if (type_work == 0)
                            {
                                switch (PlayerNow.Device.Id_Killer)
                                {
                                    case 206:
                                        if (LangConf.trueload == 1)
                                            NameKiller = LangConf.LanguageBase["pevent5p1"] as string;
                                        else
                                            NameKiller = "Пополнение жизней аптечкой";
                                        break;
                                    case 207:
                                        if (LangConf.trueload == 1)
                                            NameKiller = LangConf.LanguageBase["pevent5p2"] as string;
                                        else
                                            NameKiller = "Пополнение жизней аномалией";
                                        break;
                                    case 241:
                                        if (LangConf.trueload == 1)
                                            NameKiller = LangConf.LanguageBase["pevent5p3"] as string;
                                        else
                                            NameKiller = "Возрождение точкой возрождения";
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Group crediting and the fallback lookup follow the same rules as in
                            // the other overload, with the last active group member winning.
                            int find_player_kill = 0;
                            int isFindEnemyForSafecode = 0;
                            for (int i = 0; i < MassTeams.Count; i++)
                            {
                                Classes.TeamInfo CurrTeam = MassTeams[i] as Classes.TeamInfo;
                                for (int j = 0; j < CurrTeam.MassPlayers.Count; j++)
                                {
                                    Classes.PlayerInfo CurrPlayer2 = CurrTeam.MassPlayers[j] as Classes.PlayerInfo;
                                    if (CurrPlayer2.Device.Id == PlayerNow.Device.Id_Killer)
                                    {
                                        if ((CurrPlayer2.Device.GroupForMultiGamer > 0) && (CurrPlayer2.Device.is_ActiveInStat == 0) && (is_DisplayTheSecondaryWeapon == false))
                                        {
                                            int multiGroup = CurrPlayer2.Device.GroupForMultiGamer;
                                            for (int p = 0; p < MassTeams.Count; p++)
                                            {
                                                Classes.TeamInfo CurrTeam2 = MassTeams[p] as Classes.TeamInfo;
                                                for (int m = 0; m < CurrTeam2.MassPlayers.Count; m++)
                                                {
                                                    Classes.PlayerInfo CurrPlayer3 = CurrTeam2.MassPlayers[m] as Classes.PlayerInfo;
                                                    if ((CurrPlayer3.Device.GroupForMultiGamer == multiGroup) && (CurrPlayer3.Device.is_ActiveInStat == 1))
                                                    {
                                                        if (typereading == 0)
                                                        {
                                                            NameKiller = FindNameByID(CurrPlayer3.Device.Id);
                                                        }
                                                        else
                                                        {
                                                            string TeamNameEnemy = GetNameTeamById(CurrPlayer3.Device.Id_Team);
                                                            NameKiller = FindNameByID(CurrPlayer3.Device.Id, CurrPlayer3.Device.labtrans) + " (" + TeamNameEnemy + ")";
                                                        }
                                                        isFindEnemyForSafecode = 1;
                                                    }
                                                }
                                            }
                                        }
                                        find_player_kill = 1;
                                        break;
                                    }
                                }
                                if (find_player_kill == 1)
                                {
                                    break;
                                }                            
                            }
                        
                            if (isFindEnemyForSafecode == 0)
                            {
                                if (typereading == 0)
                                {
                                    NameKiller = FindNameByID(PlayerNow.Device.Id_Killer);
                                }
                                else
                                {

                                    string TeamNameEnemy = GetNameTeamById(PlayerNow.Device.idteam_killer);

                                    if (FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer) != null)
                                    {
                                        if (FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer).Length > 0)
                                        {
                                            NameKiller = FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer) + " (" + TeamNameEnemy + ")";
                                        }
                                        else
                                        {
                                            NameKiller = FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer);
                                        }
                                    }
                                    else
                                    {
                                        NameKiller = FindNameByID(PlayerNow.Device.Id_Killer, PlayerNow.Device.idteam_killer);
                                    }
                                }
                            }
                        }
                        // The life percentage and its clamps match the other overload: HitsToDeath
                        // 4 with Hits 3 gives 25%, and any result at or below zero shows as 0.
                        double KillerNow = ((double)PlayerNow.Device.HitsToDeath - (double)PlayerNow.Device.Hits) / (double)PlayerNow.Device.HitsToDeath * 100;
                        if ((PlayerNow.Device.HitsToDeath == 0) && (PlayerNow.Device.Hits == 0))
                        {
                            KillerNow = 100;
                        }
                        if ((PlayerNow.Device.HitsToDeath - PlayerNow.Device.Hits) == 0)
                        {
                            KillerNow = 0;
                        }
                        if (KillerNow < 0)
                        {
                            KillerNow = 0;
                        }
                        if (double.IsNaN(KillerNow))
                        {
                            KillerNow = 0;
                        }
                        if (KillerNow == 100)
                        {
                            NameKiller = "";
                        }
                        if (PlayerNow.Device.Id_Killer == 253)
                        {
                            KillerNow = 100;
                            NameKiller = "";
                        }
                        LifeNow = System.Math.Round(KillerNow) + "%";

                        AddLifePlayerVal(PlayerNow.id_in_stat, KillerNow);

                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][1] = PlayerNow.Frags.ToString();
                        string rdone = "";
                        string dm = "";
                        if (DamageShow == 0)
                        {
                            rdone = PlayerNow.DamageDone.ToString();
                            dm = PlayerNow.ReceivedDamage.ToString();
                        }
                        else
                        {
                            rdone = PlayerNow.Hit.ToString();
                            dm = PlayerNow.Injured.ToString();
                        }

                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][7] = rdone.ToString();
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][2] = PlayerNow.Deaths.ToString();
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][8] = dm.ToString();
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][9] = PlayerNow.Revival.ToString();
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][10] = System.Math.Round(PlayerNow.Accuracy) + "%";

                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index]["control_point"] = PlayerNow.CP_count_kepts + " / " + PlayerNow.CP_count_seizeds;
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index]["count_spent_cartridges"] = PlayerNow.CountSpentCartridges.ToString();

                        if (LifeShowType == 0)
                        {
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][3] = LifeNow;
                        }
                        else
                        {
                            int showlife = PlayerNow.Device.HitsToDeath - PlayerNow.Device.Hits;
                            if (showlife < 0)
                                showlife = 0;
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][3] = showlife + " / " + PlayerNow.Device.HitsToDeath;
                        }
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][4] = NameKiller;
                        dataSetGame.Tables[0].Rows[DataGridRowNow.Index][5] = "+";
                        if (is_ShowBattary == 1)
                        {
                            string NameBatt = "";
                            if (type_work == 1)
                            {
                                if ((PlayerNow.Device.BatteryLevel_p == -1) && (PlayerNow.Device.BatteryLevel_s > -1))
                                {
                                    NameBatt = ((PlayerNow.Device.BatteryLevel_s * 25) + 25) + "% / нет";
                                }
                                else
                                {
                                    if (PlayerNow.Device.BatteryLevel_s != -1)
                                        NameBatt = ((PlayerNow.Device.BatteryLevel_s * 25) + 25) + "% / " + ((PlayerNow.Device.BatteryLevel_p * 25) + 25) + "%";
                                }
                            }
                            else
                            {
                                if (PlayerNow.Device.BatteryLevel_s != -1)
                                    NameBatt = ((PlayerNow.Device.BatteryLevel_s * 25) + 25) + "%";
                            }
                            dataSetGame.Tables[0].Rows[DataGridRowNow.Index][6] = NameBatt;
                        }
                        // A new style object is created on each call, but every one of them uses
                        // the single static font, so no font is allocated per row.
                        if ((PlayerNow.global_id > 0) || (PlayerNow.global_id == -2))
                        {
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = globalPlayerNameFont;
                            dataGridView_Game.Rows[DataGridRowNow.Index].Cells[0].Style = style;
                        }
                        // Gray for exactly zero life and green otherwise, the same as in the other
                        // overload.
                        if (KillerNow == 0)
                        {
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.BackColor = Color.LightGray;
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.SelectionBackColor = Color.LightGray;
                        }
                        else
                        {
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.BackColor = Color.FromArgb(212, 240, 209);
                            dataGridView_Game.Rows[DataGridRowNow.Index].DefaultCellStyle.SelectionBackColor = Color.FromArgb(212, 240, 209);
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Classes.ErrorLog eLog = new Classes.ErrorLog();
                eLog.startpath = Application.StartupPath;
                eLog.AddError("Ошибка UpdatePlayersFrags", "", ex.Message);
            }
        }
        /// <summary>
        /// Created once for the type and shared by every styled name cell. Because it is static, it
        /// is also shared by all GameForm instances.
        /// </summary>
        private static readonly Font globalPlayerNameFont = new Font("Arial", 12F, FontStyle.Bold);

        /// <summary>
        /// Maps team ids 0 to 3 to the red, blue, yellow and green names, localized when
        /// LangConf.trueload is 1 and Russian defaults otherwise. Any other id, including negative
        /// ones, returns the fixed Russian "no team" text, which is not localized. The name table
        /// is rebuilt on every call.
        /// </summary>
        private string GetNameTeamById(int id)
        {
            string TeamName = "";
            string[] TeamNames = new string[4];
            if (LangConf.trueload == 1)
            {
                TeamNames[0] = LangConf.LanguageBase["red"] as string;
                TeamNames[1] = LangConf.LanguageBase["blue"] as string;
                TeamNames[2] = LangConf.LanguageBase["yellow"] as string;
                TeamNames[3] = LangConf.LanguageBase["green"] as string;
            }
            else
            {
                TeamNames[0] = "Красные";
                TeamNames[1] = "Синие";
                TeamNames[2] = "Жёлтые";
                TeamNames[3] = "Зелёные";
            }
            switch (id)
            {
                case 0:
                    TeamName = TeamNames[0];
                    break;
                case 1:
                    TeamName = TeamNames[1];
                    break;
                case 2:
                    TeamName = TeamNames[2];
                    break;
                case 3:
                    TeamName = TeamNames[3];
                    break;
                default:
                    TeamName = "Без команды";
                    break;
            }
            return TeamName;
        }
    }
}
