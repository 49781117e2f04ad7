/*
 * Starts and stops a match from a background thread and keeps the shared state around it in step.
 * StartOrStopGameThr checks the player grid and can re-check the device first. It then switches
 * MyTranslator, or each filled MyTranslators slot when typereading is not 0, into statistics mode
 * with retries, flips Run, and starts the two tick threads. On stop it polls the devices, writes a
 * FiscaleLog entry and aborts those threads. After either branch it pushes is_startGame and
 * time_finishGame through DirCallFuncInWC and keeps the pause-aware timer fields timer_real_second
 * and last_timer_episode up to date. Name lookup, menu enabling, panel borders and the damage/hit
 * column switch share the same grid and language tables.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.IO;

using Classes;
using Language = Classes.Language;

namespace RalvoTra
{
	public partial class GameForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Walks dataGridView_Game rows whose Tag is a PlayerInfo with a Device and returns the
		/// Name of the first one whose Device.Id matches; with no match the ID's decimal text is
		/// returned, so 17 with no matching row gives "17".
		/// </summary>
		private string FindNameByID(int ID)
		{
			// An ID of 0 returns an empty string without scanning the grid.
			if (ID == 0) return "";

            foreach (DataGridViewRow dgw in dataGridView_Game.Rows)
            {
                PlayerInfo playerInfo = dgw.Tag as PlayerInfo;
                if (playerInfo != null && playerInfo.Device != null)
                {
                    if (playerInfo.Device.Id == ID)
                    {
                        return playerInfo.Name;
                    }
                }
            }
            return ID.ToString();
		}

		/// <summary>
		/// Same lookup as the single-argument overload, but a row counts only when Device.Id_Team
		/// also equals idteamkiller; a row with the right Id on another team is skipped and the
		/// scan goes on, possibly ending in the ID text fallback.
		/// </summary>
		private string FindNameByID(int ID, int idteamkiller)
		{
			if (ID == 0) return "";

            foreach (DataGridViewRow dgw in dataGridView_Game.Rows)
            {
                PlayerInfo playerInfo = dgw.Tag as PlayerInfo;
                if (playerInfo != null && playerInfo.Device != null)
                {
                    if (playerInfo.Device.Id == ID)
                    {
                        // Both the device Id and the team must match; if only the Id matches, this
                        // row is passed over.
                        if (playerInfo.Device.Id_Team == idteamkiller)
                        {
                            return playerInfo.Name;
                        }
                    }
                }
            }
            return ID.ToString();
		}

		#region Stats
        /// <summary>
        /// Switches the per-player menu items on or off as a group; StartOrStopGameThr calls it
        /// with false before the device switch and with true when a start fails or a stop finishes.
        /// </summary>
        private void StatsEnable(bool is_enabled)
        {
            if (is_enabled)
            {
                EnableMenu(true);

                ReSearchToolStripMenuItem.Enabled = true;
                TransferToTheTeamToolStripMenuItem.Enabled = true;
                ToolStripMenuItem_ConfForGamer.Enabled = true;
                SetName_ToolStripMenuItem.Enabled = true;
                toolStripMenuItem_ClearStats.Enabled = true;
                contextMenuStrip_Action.Enabled = true;
                ToolStripMenuItem_ConfForGamerCommand.Enabled = true;
            }
            else
            {
                EnableMenu(false);
                // Right after EnableMenu(false) the main contextMenuStrip is turned back on, so in
                // the disabled state it stays usable while contextMenuStrip_Action and the player
                // items are off.
                contextMenuStrip.Enabled = true;

                ReSearchToolStripMenuItem.Enabled = false;
                TransferToTheTeamToolStripMenuItem.Enabled = false;
                ToolStripMenuItem_ConfForGamer.Enabled = false;
                SetName_ToolStripMenuItem.Enabled = false;
                contextMenuStrip_Action.Enabled = false;
                toolStripMenuItem_ClearStats.Enabled = false;
                contextMenuStrip_Action.Enabled = false;
                ToolStripMenuItem_ConfForGamerCommand.Enabled = false;
            }
        }
		#endregion

		/// <summary>
		/// One button both starts and stops; which one happens is decided by Run inside
		/// StartOrStopGameThr.
		/// </summary>
		private void buttonGetStats_Click(object sender, EventArgs e)
		{
			StartOrStopGame();
		}
		#region Start or Stop
		/// <summary>
		/// Runs StartOrStopGameThr on a new background thread so its sleeps, retry loops, countdown
		/// and message boxes do not block the UI thread; IsBackground lets the process exit while
		/// it is still running.
		/// </summary>
		public void StartOrStopGame()
		{
			Thread myThread = new Thread(new ThreadStart(StartOrStopGameThr));
			myThread.IsBackground = true;
			myThread.Priority = ThreadPriority.Normal;
			myThread.SetApartmentState(ApartmentState.MTA);
			myThread.Start();
		}

		/// <summary>
		/// error_track1 is moved forward at each step so the error log entry written in the catch
		/// block shows, after "ET:", the last step reached before an exception.
		/// </summary>
		public void StartOrStopGameThr()
		{
            string error_track1 = "1";

            try
            {
                // Every touch of a control from this worker thread goes through Invoke, which runs
                // the delegate on the UI thread and waits for it.
                Invoke(new Action(() =>
                {
                    labelInfo.ForeColor = Color.Black;
                    labelInfo.Text = "";
                }));

                error_track1 = "2";
                // With no rows there is nothing to start or stop: is_startGame is reported as 0
                // and the return leaves the whole method, so the timer section further down is not
                // run either.
                if (dataGridView_Game.Rows.Count == 0)
                {
                    string[] param = { "is_startGame", "0" };
                    DirCallFuncInWC("SetVar", param);
                    return;
                }
                else
                {
                    error_track1 = "3";
                    // Run false means no game is running, so this branch starts one; the else
                    // branch stops it.
                    if (!Run)
                    {
                        // CheckPlayers writes to labelInfo, so it runs on the UI thread and its
                        // boxed result is cast back to bool; a duplicate device id aborts the
                        // start.
                        if (!(bool)Invoke(new Func<bool>(CheckPlayers)))
                        {
                            string[] param = { "is_startGame", "0" };
                            DirCallFuncInWC("SetVar", param);
                            return;
                        }

                        error_track1 = "3_1";
                        // The device check runs only when the configuration has the key
                        // CheckRadioBasePreStart set to "1"; without the key it is skipped.
                        if (config_g.MasConfig.ContainsKey("CheckRadioBasePreStart") &&
                            config_g.MasConfig["CheckRadioBasePreStart"].ToString() == "1")
                        {
                            // Message roles by index: 0 asks whether to search again, 1 asks
                            // whether to refresh the player list, 2 and 3 are the error and
                            // question captions, 4 reports that nothing was found; localized text
                            // is used when LangConf.trueload is 1, otherwise the built-in text.
                            string[] param = {
                                                 LangConf.trueload == 1 ? LangConf.LanguageBase["CheckRadioBasePreStart_1"] as string : "Радиобаза не отвечает или отключена. Попробуйте это исправить. Искать радиобазу заново?",
                                                 LangConf.trueload == 1 ? LangConf.LanguageBase["CheckRadioBasePreStart_2"] as string : "Радиобаза найдена. При обновлении списка игроков вся статистика будет утеряна. Обновить список игроков?",
                                                 LangConf.trueload == 1 ? LangConf.LanguageBase["texterror"] as string : "Ошибка",
                                                 LangConf.trueload == 1 ? LangConf.LanguageBase["MBS4"] as string : "Вопрос",
                                                 LangConf.trueload == 1 ? LangConf.LanguageBase["CheckRadioBasePreStart_3"] as string : "Радиобаза не найдена!" };
                            #region ok
                            // s stays null when the call returns null or throws, since exceptions
                            // are swallowed here, and null means the device did not answer.
                            string s = null;
                            try
                            {
                                if (typereading == 0)
                                    s = MyTranslator.GetTranslator();
                                else
                                {
                                    // Each filled slot is queried in turn and the loop stops at
                                    // the first null answer; otherwise s ends as the last slot's
                                    // answer. Slots [A, empty, B, empty] answering "x" and "y"
                                    // give s = "y" and the start goes on; if all four slots are
                                    // empty, s stays null.
                                    for (int i = 0; i < 4; i++)
                                    {
                                        if (MyTranslators[i] != null)
                                        {
                                            s = MyTranslators[i].GetTranslator();
                                            if (s == null) break;
                                        }
                                    }
                                }
                            }
                            catch (Exception) { }
                            #endregion

                            error_track1 = "3_2";
                            // On no answer the start is always abandoned, even if the user finds
                            // the device again below; is_startGame 0 is sent at the end of this
                            // block.
                            if (s == null)
                            {

                                // Puts the form into its lost-connection state on the UI thread
                                // before asking the user anything.
                                Invoke(new Action(() =>
                                {
                                    LostConnMess();
                                    buttonFindTranslator.Enabled = buttonExitMenu.Enabled = true;
                                    label_nametype.Visible = false;
                                    pictureBoxShort.Enabled = false;
                                }));

                                // The dialogs are shown from this worker thread with no owner
                                // window and block it until answered.
                                DialogResult dialogResult = MessageBox.Show(param[0], param[2], MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                if (dialogResult == DialogResult.Yes)
                                {
                                    if (typereading == 0)
                                    {
                                        // FindTranslator returning a count above zero means the
                                        // device was found again; only then is the user offered
                                        // GetDevices to reload the player list.
                                        if (FindTranslator() > 0)
                                        {
                                            DialogResult dr = MessageBox.Show(param[1], param[3], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dr == DialogResult.Yes)
                                            {
                                                GetDevices();
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show(param[4], param[2], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }
                                    }
                                    else
                                    {
                                        // In multi-device mode the FindTranslator(1) overload is
                                        // used; the dialog flow is the same as the single-device
                                        // case.
                                        if (FindTranslator(1) > 0)
                                        {
                                            DialogResult dr = MessageBox.Show(param[1], param[3], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (dr == DialogResult.Yes) { GetDevices(); }
                                        }
                                        else
                                        {
                                            MessageBox.Show(param[4], param[2], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }
                                    }
                                }

                                string[] param2 = { "is_startGame", "0" };
                                DirCallFuncInWC("SetVar", param2);
                                return;
                            }
                        }

                        // The menus are disabled before the countdown and device switch and are
                        // turned back on only by a failed start or by a stop.
                        error_track1 = "4";
                        Invoke(new Action(() =>
                        {
                            StatsEnable(false);
                        }));

                        error_track1 = "5";
                        // The start countdown plays the start sound and then spins until more than
                        // StartSoundSec seconds have passed, e.g. "5" ends just after 5 s. It is
                        // skipped when timer_minutes is below 0, the setting is "0", or
                        // IgnoringTheCountdownTimer is set.
                        if (timer_minutes > -1 && config_g.MasConfig["StartSoundSec"].ToString() != "0" &&
                            !IgnoringTheCountdownTimer)
                        {
                            PlaySound("start");
                            error_track1 = "6";
                            DateTime sttPlay = DateTime.Now;

                            TimeSpan span;
                            do
                            {
                                span = DateTime.Now - sttPlay;
                            } while (!(span.TotalSeconds > Convert.ToInt32(config_g.MasConfig["StartSoundSec"])));
                        }

                        finsoundplay = false;
                        // i_res stays negative until a To_Stats call succeeds; a negative value
                        // after the retries means the switch failed.
                        int i_res = -1;

                        error_track1 = "7";
                        // Empties the serial buffers so bytes left from earlier exchanges are not
                        // read as the reply to To_Stats.
                        DiscardBufferProfilact();

                        error_track1 = "8";
                        if (typereading == 0)
                        { //	Reading from translator
                            // Up to ten attempts; each failure waits 500 ms and calls
                            // Opros_to_stats(0, true) before the next try, so ten failures cost
                            // about 5 s of sleep.
                            for (int i = 0; i < 10; i++)
                            {
                                i_res = MyTranslator.To_Stats();
                                if (i_res >= 0) break; else
                                {
                                    Thread.Sleep(500);
                                    MyTranslator.Opros_to_stats(0, true);
                                };
                            }

                            error_track1 = "9";
                            // All attempts failed: the menus are turned back on, is_startGame 0 is
                            // reported and the method returns without changing Run.
                            if (i_res < 0)
                            {
                                Invoke(new Action(() => StatsEnable(true)));
                                string[] param = { "is_startGame", "0" };
                                DirCallFuncInWC("SetVar", param);
                                return;
                            }

                            error_track1 = "10";
                            // Only slot 0 of stop_stat_radiobase is cleared in single-device mode.
                            stop_stat_radiobase[0] = 0;
                        }
                        else
                        {
                            // Each filled slot goes through the same ten-attempt retry, and its
                            // stop_stat_radiobase entry is cleared on every attempt. Empty slots
                            // are skipped and leave i_res as the previous slot set it.
                            for (int j = 0; j < 4; j++)
                            {
                                if (MyTranslators[j] != null)
                                {
                                    for (int i = 0; i < 10; i++)
                                    {
                                        i_res = MyTranslators[j].To_Stats();
                                        stop_stat_radiobase[j] = 0;

                                        if (i_res >= 0) break; else
                                        {
                                            Thread.Sleep(500);
                                            MyTranslators[j].Opros_to_stats(0, true);
                                        };
                                    }
                                    // When slot j fails, slots 0 to j-1 were already switched, so
                                    // each gets the same 50-poll sequence as a stop before the
                                    // start is abandoned.
                                    if (i_res < 0)
                                    {
                                        for (int k = 0; k < j; k++)
                                            if (MyTranslators[k] != null)
                                                for (int m = 0; m < 50; m++) { Thread.Sleep(5); MyTranslators[k].Opros_to_stats(0, true); }
                                        Invoke(new Action(() => StatsEnable(true)));
                                        string[] param = { "is_startGame", "0" };
                                        DirCallFuncInWC("SetVar", param);
                                        return;
                                    }
                                }
                            }

                        }

                        error_track1 = "11";
                        // FirstStartTime still at MinValue marks the first start of the session;
                        // only then are the timer reference points set and StartPostOnline called,
                        // so later restarts after a stop keep the original start time.
                        if (FirstStartTime == DateTime.MinValue)
                        {
                            FirstStartTime = DateTime.Now;
                            last_timer_episode = DateTime.Now;

                            StartPostOnline();
                        }

                        // Run becomes true only after every device switched successfully and
                        // before the tick threads start.
                        Run = !Run;

                        error_track1 = "12";
                        // Shows the running state: the same button now carries the stop label and
                        // stays enabled, the config button is locked and timerStopStat begins
                        // ticking.
                        Invoke(new Action(() =>
                        {
                            ElemInterfaceColorize(1);
                            buttonGetStats.Enabled = true;
                            buttonGetConfig.Enabled = false;
                            buttonGetStats.Text = LangConf.trueload == 1 ? LangConf.LanguageBase["buttonGetStatsStop"] as string : "Остановить";
                            timerStopStat.Enabled = true;
                        }));

                        error_track1 = "13";
                        // Both thread references are kept in fields because the stop branch aborts
                        // them through these fields; the 50 ms pause spaces the two thread starts
                        // apart.
                        TickStatsThread = new Thread(new ThreadStart(TickStatsThr));
                        TickStatsThread.IsBackground = true;
                        TickStatsThread.Priority = ThreadPriority.Normal;
                        TickStatsThread.SetApartmentState(ApartmentState.MTA);
                        TickStatsThread.Start();

                        error_track1 = "14";
                        Thread.Sleep(50);

                        TickStatShowThread = new Thread(new ThreadStart(TickStatShowThr));
                        TickStatShowThread.IsBackground = true;
                        TickStatShowThread.Priority = ThreadPriority.Normal;
                        TickStatShowThread.SetApartmentState(ApartmentState.MTA);
                        TickStatShowThread.Start();

                        error_track1 = "15";
                        // The countdown-skip flag lasts for one start only; the stop branch clears
                        // it too.
                        IgnoringTheCountdownTimer = false;
                    }
                    else
                    {
                        #region Stop
                        // Stopping polls each device 50 times, 5 ms apart, with Opros_to_stats(0,
                        // true), about 250 ms of sleep per device; the single-device and
                        // multi-device cases differ only in which objects are polled.
                        if (typereading == 0)
                        { //	Reading from translator
                            for (int i = 0; i < 50; i++)
                            {
                                Thread.Sleep(5);
                                MyTranslator.Opros_to_stats(0, true);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                if (MyTranslators[j] != null)
                                {
                                    for (int i = 0; i < 50; i++)
                                    {
                                        Thread.Sleep(5);
                                        MyTranslators[j].Opros_to_stats(0, true);
                                    }
                                }
                            }
                        }

                        error_track1 = "4s";
                        // A FiscaleLog entry is written only when events were recorded. The first
                        // and last entries of AllEventsCalc give the match start and end, and the
                        // length is passed as whole minutes, truncated: 10:00:00 to 10:47:50 gives
                        // 47.
                        if (AllEventsCalc.Count > 0)
                        {
                            error_track1 = "5s";
                            FiscaleLog fLog = new FiscaleLog(Application.StartupPath);
                            DateTime startMatch = AllEventsCalc[0].DT_Event;
                            DateTime endMatch = AllEventsCalc[AllEventsCalc.Count - 1].DT_Event;

                            int countFrags = 0;
                            int countCountedPlayers = 0;
                            error_track1 = "6s";
                            // countCountedPlayers adds up the MassPlayers counts of every team in
                            // MassTeams.
                            for (int i = 0; i < MassTeams.Count; i++)
                            {
                                ArrayList al_player = (MassTeams[i] as TeamInfo).MassPlayers;
                                countCountedPlayers = countCountedPlayers + al_player.Count;
                                for (int j = 0; j < al_player.Count; j++)
                                {
                                    PlayerInfo pInf = al_player[j] as PlayerInfo;
                                    countFrags = countFrags + pInf.Frags;
                                }
                            }
                            error_track1 = "7s";

                            int countEvents = 0;
                            // Only events with is_showevent equal to 1 are counted for the log
                            // entry.
                            for (int i = 0; i < AllEventsCalc.Count; i++)
                            {
                                if (AllEventsCalc[i].is_showevent == 1)
                                    countEvents++;
                            }

                            error_track1 = "8s";
                            fLog.AddFiscaleElement(
                                startMatch,
                                (int)((endMatch - startMatch).TotalMinutes),
                                countEvents,
                                countCountedPlayers);
                        }

                        error_track1 = "9s";
                        // DTstartGame is reset and the thread waits 500 ms before Run is set to
                        // false.
                        DTstartGame = DateTime.MinValue;
                        Thread.Sleep(500);

                        Run = !Run;

                        // Both tick threads are aborted through the references stored by the start
                        // branch.
                        TickStatsThread.Abort();
                        TickStatShowThread.Abort();
                        error_track1 = "10s";

                        // Restores the idle look on the UI thread: colours, blinking stopped,
                        // menus on, start label back, config button unlocked.
                        Invoke(new Action(() =>
                        {
                            ElemInterfaceColorize(0);

                            StopBlinking();

                            error_track1 = "11s";
                            StatsEnable(true);
                            error_track1 = "12s";
                            buttonGetStats.Text = LangConf.trueload == 1 ? LangConf.LanguageBase["buttonGetStatsStartGame"] as string : "Начать игру";
                            buttonGetConfig.Enabled = true;
                        }));
                        IgnoringTheCountdownTimer = false;
                        #endregion
                    }

                    #region type_work
                    // When wf_stat is 1, the run state is also written as a single "1" or "0" to
                    // isstartgame.data. The folder is xampp_dir followed by htdocs, so xampp_dir
                    // must end with a backslash, or StartupPath\xampp\htdocs\ when xampp_dir is
                    // empty.
                    if (wf_stat == 1)
                    {
                        string xampppath = "";
                        if (xampp_dir.Length > 0)
                            xampppath = xampp_dir + "htdocs\\";
                        else
                        {
                            string apppath = Application.StartupPath;
                            xampppath = apppath + @"\xampp\htdocs\";
                        }
                        string filePath = xampppath + "isstartgame.data";

                        // UTF8Encoding(false) writes no byte order mark, so the file holds exactly
                        // the one digit.
                        UTF8Encoding encoding = new UTF8Encoding(false);

                        if (Run)//game is run 
                            File.WriteAllText(filePath, "1", encoding);
                        else //game is not running
                            File.WriteAllText(filePath, "0", encoding);
                    }
                    #endregion

                    error_track1 = "16";
                }
            }
            catch (Exception e)
            {
                // Failures show the localized C-14 message and log e.Message with the step marker;
                // the timer section below still runs afterwards.
                Invoke(new Action(() =>
                {
                    LangReplace langReplace = new LangReplace(LangConf);
                    MessageBox.Show(langReplace.replace("Ошибка C-14"), langReplace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    ErrorLog errorLog = new ErrorLog();
                    errorLog.startpath = Application.StartupPath;
                    errorLog.AddError("Ошибка StartOrStopGameThr", "", e.Message + " ET:" + error_track1);
                }));
            }

            // This second stage runs after both the start and stop branches and after an exception
            // in the first stage, but not after the early returns above. error_track plays the
            // same role as error_track1.
            string error_track = "";
			try
			{
				this.Invoke(new Action(() =>
				{
					#region work with timer
					if (Run)
					{
						// Finish-time updates happen only for a positive timer_minutes;
						// is_startGame is sent whatever the timer setting.
						if (timer_minutes > 0)
						{
							// Without pause handling, the finish time is FirstStartTime plus
							// timer_minutes, sent as UTC milliseconds since the Unix epoch, e.g. a
							// 12:00 start with 30 minutes sends 12:30 converted to UTC.
							if (!is_StoppingTheGameIsStoppingTheTimer)
							{
                                error_track = "1";
								string[] param = new string[2];
								param[1] = Convert.ToInt64(FirstStartTime.AddMinutes(timer_minutes).ToUniversalTime().
									Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
								param[0] = "time_finishGame";
								DirCallFuncInWC("SetVar", param);
							}
							else
							{
								// Pause-aware mode: elapsed running time is added only when not
								// coming back from a pause. After a stop, the stop branch below
								// already added the run time and moved last_timer_episode, so the
								// paused interval is never counted.
								if (!is_pausetimer)
								{ // Continue counting down while the sensor is running
									timer_real_second = timer_real_second + (DateTime.Now - last_timer_episode).TotalSeconds;
								}
								last_timer_episode = DateTime.Now;

								// Recalculate the time countdown
								DateTime estimated_end_time = DateTime.MinValue;
								// How many minutes would be if there was no pause
								estimated_end_time = DateTime.Now.AddMinutes(timer_minutes - timer_real_second / 60d);

                                error_track = "1";
								string[] param = new string[2];
								param[1] = Convert.ToInt64(estimated_end_time.ToUniversalTime().
									Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
								param[0] = "time_finishGame";
								DirCallFuncInWC("SetVar", param);

								// Clearing is_pausetimer lets later updates add their elapsed time
								// again.
								is_pausetimer = false;
							}
						}

                        error_track = "2";
						string[] param2 = new string[2];
						param2[0] = "is_startGame";
						param2[1] = "1";
						DirCallFuncInWC("SetVar", param2);
					}
					else
					{
                        // The stop case always reports is_startGame 0; timer bookkeeping follows
                        // only if a game was started this session.
                        error_track = "3";
						//the game has stopped
						string[] param = new string[2];
						param[0] = "is_startGame";
						param[1] = "0";
						DirCallFuncInWC("SetVar", param);

						if (FirstStartTime != DateTime.MinValue)
						{ // if the game was started before, keep the elapsed time

							// Banks the running time up to this stop and marks a pause, e.g.
							// resumed at 12:10 with 600 s banked and stopped at 12:25 gives 1500
							// s.
							is_pausetimer = true;
							timer_real_second = timer_real_second + (DateTime.Now - last_timer_episode).TotalSeconds;
							last_timer_episode = DateTime.Now;
						}
					}
					#endregion
				}));
			}
			catch (Exception e)
			{
				// Errors in the timer stage are only logged, with no message box.
				ErrorLog errorLog = new ErrorLog();
				errorLog.startpath = Application.StartupPath;
				errorLog.AddError("Ошибка StartOrStopGameThr", "", e.Message + " ET:" + error_track);
			}
		}

		/// <summary>
		/// Quiet variant of the start/stop toggle: it switches the devices and flips Run with no
		/// player check, countdown, UI changes, tick threads, log entry or DirCallFuncInWC call.
		/// Run is flipped even when every To_Stats attempt stays negative, and a failing slot in
		/// multi-device mode does not undo the others.
		/// </summary>
		public void StartOrStopGameThr_Light()
		{
            string error_track1 = "1";
            try
            {
				if (!Run)
				{
					int i_res = -1;

					DiscardBufferProfilact();

					if (typereading == 0)
					{ //	Reading from translator
						for (int i = 0; i < 10; i++)
						{
							i_res = MyTranslator.To_Stats();
							if (i_res >= 0) break; else
							{
								Thread.Sleep(500);
								MyTranslator.Opros_to_stats(0, true);
							};
						}
                        error_track1 = "9";
						stop_stat_radiobase[0] = 0;
					}
					else
					{
						for (int j = 0; j < 4; j++)
						{
							if (MyTranslators[j] != null)
							{
								for (int i = 0; i < 10; i++)
								{
									i_res = MyTranslators[j].To_Stats();
									stop_stat_radiobase[j] = 0;

									if (i_res >= 0) break; else
									{
										Thread.Sleep(500);
										MyTranslators[j].Opros_to_stats(0, true);
									};
								}
							}
						}

					}

					Run = !Run;
				}
				else
				{
					if (typereading == 0)
					{ //	Reading from translator
						for (int i = 0; i < 50; i++)
						{
							Thread.Sleep(5);
							MyTranslator.Opros_to_stats(0, true);
						}
					}
					else
					{
						for (int j = 0; j < 4; j++)
						{
							if (MyTranslators[j] != null)
							{
								for (int i = 0; i < 50; i++)
								{
									Thread.Sleep(5);
									MyTranslators[j].Opros_to_stats(0, true);
								}
							}
						}
					}
					// After polling stops, a 200 ms pause comes before Run is set back to false.
					Thread.Sleep(200);

					Run = !Run;
				}
			}
			catch (Exception e)
			{
				Invoke(new Action(() =>
				{
					LangReplace langReplace = new LangReplace(LangConf);
					MessageBox.Show(langReplace.replace("Ошибка C-14"), langReplace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);

					ErrorLog errorLog = new ErrorLog();
					errorLog.startpath = Application.StartupPath;
					errorLog.AddError("Ошибка StartOrStopGameThr_Light", "", e.Message + " ET:" + error_track1);
				}));
			}
		}

		/// <summary>
		/// Empties the input and output buffers of every device's ComPort. Each port is wrapped in
		/// its own try, so a port that throws, for example a closed one, does not stop the others
		/// from being cleared.
		/// </summary>
		private void DiscardBufferProfilact()
		{
			if (typereading == 0)
			{
				try
				{
					MyTranslator.ComPort.DiscardInBuffer();
					MyTranslator.ComPort.DiscardOutBuffer();
				}
				catch (Exception) { }
			}
			else
			{
				for (int i = 0; i < 4; i++)
				{
					if (MyTranslators[i] != null)
					{
						try
						{
							MyTranslators[i].ComPort.DiscardInBuffer();
							MyTranslators[i].ComPort.DiscardOutBuffer();
						}
						catch (Exception) { }
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Runs on the UI thread because it writes labelInfo. Multi-device mode always passes.
		/// Otherwise every pair of PlayerInfo rows is compared, and two players sharing a
		/// Device.ComplexId under different names block the start. A row compared with itself, or
		/// two rows with the same name, pass.
		/// </summary>
		private bool CheckPlayers()
		{
			if (typereading == 1)
			{

				return true;
			}

            foreach (DataGridViewRow dgw1 in dataGridView_Game.Rows)
            {
                PlayerInfo playerInfo1 = dgw1.Tag as PlayerInfo;
                if (playerInfo1 != null)
                {
                    foreach (DataGridViewRow dgw2 in dataGridView_Game.Rows)
                    {
                        PlayerInfo playerInfo2 = dgw2.Tag as PlayerInfo;
                        if (playerInfo2 != null)
                        {
                            if (playerInfo1.Device.ComplexId == playerInfo2.Device.ComplexId &&
                                playerInfo1.Name != playerInfo2.Name)
                            {
                                labelInfo.ForeColor = Color.Red;
                                if (LangConf.trueload == 1)
                                {
                                    string[] param = { LangConf.LanguageBase["the_same_ID1"] as string,
													 LangConf.LanguageBase["the_same_ID2"] as string,
													 LangConf.LanguageBase["the_same_ID3"] as string};
                                    // The message is built from three localized fragments placed
                                    // around the two player names.
                                    labelInfo.Text = param[0] + playerInfo1.Name + " " + param[1] + playerInfo2.Name + param[2];
                                }
                                else
                                {
                                    labelInfo.Text = "Не возможно начать, у игроков " + playerInfo1.Name + " и " +
                                                     playerInfo2.Name + " одинаковый идентификатор.";
                                }
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
		}
        #region Menu get name

        /// <summary>
        /// Marks the selected player as checked and due for update, then refreshes the grid. It
        /// does nothing while a game runs or when the player is already checked, and it needs a
        /// selected row because SelectedRows[0] is read.
        /// </summary>
        private void checkPlayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Run) return;
            labelInfo.Visible = true;

            PlayerInfo playerInfo = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
            if (playerInfo == null) return;

            if (playerInfo.IsCheched) return;
            EnableMenu(false);
            int i = 0;
            if (i < 0)
            {
                EnableMenu(true);
                return;
            }
            playerInfo.IsCheched = true;
            playerInfo.IsNeedUpd = true;

            UpdDataGrid();
            EnableMenu(true);

            // A win check follows the change unless the round is already over.
            if (!IsRoundFinish)
                TeamWin();

        }

        #endregion

        #region Draw-panel
        /// <summary>
        /// Draws only a top and a bottom border line; the -1 offsets keep the lines inside the
        /// client area. The Pen and Graphics are disposed at the end.
        /// </summary>
        private void panelStatus_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics graphics = panelStatus.CreateGraphics();
            Pen pen = new System.Drawing.Pen(Color.Black, 1.0f);

            graphics.DrawLine(pen, 0, 0, panelStatus.Width, 0);
            graphics.DrawLine(pen, panelStatus.Width - 1, panelStatus.Height - 1, 0, panelStatus.Height - 1);
            pen.Dispose();
            graphics.Dispose();
        }
        /// <summary>
        /// Draws a full one-pixel rectangle border, using the same -1 offsets and disposal as
        /// panelStatus.
        /// </summary>
        private void panelPicture_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics graphics = panelPicture.CreateGraphics();
            Pen pen = new System.Drawing.Pen(Color.Black, 1.0f);

            graphics.DrawLine(pen, 0, 0, panelPicture.Width, 0);
            graphics.DrawLine(pen, panelPicture.Width - 1, 0, panelPicture.Width - 1, panelPicture.Height - 1);
            graphics.DrawLine(pen, panelPicture.Width - 1, panelPicture.Height - 1, 0, panelPicture.Height - 1);
            graphics.DrawLine(pen, 0, 0, 0, panelPicture.Height - 1);
            pen.Dispose();
            graphics.Dispose();
        }
        private void panelShort_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics graphics = panelShort.CreateGraphics();
            Pen pen = new System.Drawing.Pen(Color.Black, 1.0f);

            graphics.DrawLine(pen, 0, 0, panelShort.Width, 0);
            graphics.DrawLine(pen, panelShort.Width - 1, 0, panelShort.Width - 1, panelShort.Height - 1);
            graphics.DrawLine(pen, panelShort.Width - 1, panelShort.Height - 1, 0, panelShort.Height - 1);
            graphics.DrawLine(pen, 0, 0, 0, panelShort.Height - 1);
            pen.Dispose();
            graphics.Dispose();
        }



        #endregion
        /// <summary>
        /// After the user confirms, the stopwatch is stopped, TimerValue is zeroed and
        /// InitClockTimer runs again; a No answer leaves everything as it was, and an exception
        /// shows the C-12 message.
        /// </summary>
        private void buttonResetTimer_Click(object sender, EventArgs e)
        {
            try
            {
                string[] param3 = { LangConf.trueload == 1 ? LangConf.LanguageBase["MessageBoxTimer1"] as string : "Запуск или сброс таймера должен соответствовать началу игры. Вы уверены что хотите сбросить таймер?",
                                          LangConf.trueload == 1 ? LangConf.LanguageBase["messagebox_fg2"] as string : "Подтверждение" };
                DialogResult drDR = MessageBox.Show(param3[0], param3[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (drDR == DialogResult.No) return;

                //секундомер отстановлен
                ClockTimer.Stop();
                TimerValue = TimeSpan.Zero;
                InitClockTimer();

            }
            catch (Exception)
            {
                LangReplace langReplace = new LangReplace(LangConf);
                MessageBox.Show(langReplace.replace("Ошибка C-12"), langReplace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Refreshes the device list through GetDevices with the menus locked; it is ignored while
        /// a game runs.
        /// </summary>
        private void updateConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Run) return;

            EnableMenu(false);

            GetDevices();

            EnableMenu(true);
        }

        /// <summary>
        /// Ignored while a game runs. When type_work is 1 and events exist, the user must confirm
        /// first, because the list refresh resets the collected statistics. MasPovjaz is replaced
        /// with an empty SortedList before GetDevices, and PeriodicUpdateStatWF follows.
        /// </summary>
        private void buttonGetConfig_Click(object sender, EventArgs e)
        {
            if (Run) return;

            if (type_work == 1 && AllEventsCalc.Count > 0)
            {
                string[] param2 = { LangConf.trueload == 1 ? LangConf.LanguageBase["QuestionbuttonGetConfig1"] as string : "В случае обновления списка, накопленная статистика в верхней таблице будет сброшена! Вы действительно хотите обновить список устройств?",
                                          LangConf.trueload == 1 ? LangConf.LanguageBase["QuestionbuttonGetConfig2"] as string : "Предупреждение" };
                DialogResult drDR = MessageBox.Show(param2[0], param2[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (drDR == DialogResult.No) return;
            }

            EnableMenu(false);

            MasPovjaz = new SortedList();
            GetDevices();
            PeriodicUpdateStatWF();

            EnableMenu(true);

        }

        #region Damage
        private void ToolStripMenuItem_ShowBattary_CheckStateChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the chosen index as DamageShow through Configuration.WriteConfParam so it is kept,
        /// then rebuilds the two columns; errors show the C-15 message.
        /// </summary>
        private void toolStripComboBox_DamageShow_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DamageShow = toolStripComboBox_DamageShow.SelectedIndex;

                Configuration conf = new Configuration();
                conf.WriteConfParam("DamageShow", DamageShow.ToString());
                ChangeTableForShowDamage();
            }
            catch (Exception)
            {
                LangReplace langReplace = new LangReplace(LangConf);
                MessageBox.Show(langReplace.replace("Ошибка C-15"), langReplace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// DamageShow 0 shows damage totals, any other value shows hit and injury counts. Both
        /// headers are renamed and the two values are rewritten for every row. Team rows read
        /// TeamInfo, player rows read PlayerInfo, and rows with neither Tag are left unchanged.
        /// </summary>
        private void ChangeTableForShowDamage()
        {
            try
            {
                if (DamageShow == 0)
                {
                    dataGridView_Game.Columns["hit"].HeaderText = LangConf.trueload == 1 ? LangConf.LanguageBase["dataGridView_Game3"] as string : "Урон нанёс";
                    dataGridView_Game.Columns["Injured"].HeaderText = LangConf.trueload == 1 ? LangConf.LanguageBase["dataGridView_Game5"] as string : "Урон принял";
                }
                else
                {
                    dataGridView_Game.Columns["hit"].HeaderText = LangConf.trueload == 1 ? LangConf.LanguageBase["dataGridView_Game3-2"] as string : "Попадания";
                    dataGridView_Game.Columns["Injured"].HeaderText = LangConf.trueload == 1 ? LangConf.LanguageBase["dataGridView_Game5-2"] as string : "Ранения";
                }

                foreach (DataGridViewRow dgw in dataGridView_Game.Rows)
                {
                    PlayerInfo playerInfo = dgw.Tag as PlayerInfo;
                    string damage_done = "";
                    string received_damage = "";
                    if (playerInfo == null)
                    {
                        TeamInfo tInfo = dgw.Tag as TeamInfo;
                        if (tInfo != null)
                        {
                            if (DamageShow == 0)
                            {
                                damage_done = tInfo.DamageDone.ToString();
                                received_damage = tInfo.ReceivedDamage.ToString();
                            }
                            else
                            {
                                damage_done = tInfo.Hit.ToString();
                                received_damage = tInfo.Injured.ToString();
                            }
                            // Writes into columns 7 and 8 of dataSetGame.Tables[0] at the grid
                            // row's index, which requires grid rows and table rows to be in the
                            // same order.
                            dataSetGame.Tables[0].Rows[dgw.Index][7] = damage_done;
                            dataSetGame.Tables[0].Rows[dgw.Index][8] = received_damage;
                        }
                    }
                    else
                    {
                        if (DamageShow == 0)
                        {
                            damage_done = playerInfo.DamageDone.ToString();
                            received_damage = playerInfo.ReceivedDamage.ToString();
                        }
                        else
                        {
                            damage_done = playerInfo.Hit.ToString();
                            received_damage = playerInfo.Injured.ToString();
                        }
                        dataSetGame.Tables[0].Rows[dgw.Index][7] = damage_done;
                        dataSetGame.Tables[0].Rows[dgw.Index][8] = received_damage;
                    }

                }
            }
            catch (Exception)
            {
                // Any failure during the rebuild shows the C-16 message; rows already written keep
                // their new values.
                LangReplace langReplace = new LangReplace(LangConf);
                MessageBox.Show(langReplace.replace("Ошибка C-16"), langReplace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        private void button_ConfStart_Click(object sender, EventArgs e)
        {
		}
	}
}
