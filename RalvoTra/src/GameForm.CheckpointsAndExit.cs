/*
 * Handles part of the live game statistics screen: a looping refresh of the team table, applying
 * checkpoint hits to player and team tallies, accuracy percentages, row-blink colour restore, the
 * exit flow, and collapsing or expanding the side menu. A checkpoint hit copies one of a packet's
 * two counter slots into the player's device, adds injury, damage and death counts, builds
 * localised event text and appends one event to AllEventsCalc. The refresh loop takes thisLock and
 * marshals UpdMasTeamWB to the UI thread with Invoke. The exit flow shows ExitForm, may ask a
 * second question, then either returns to MainForm after a burst of final stats polls or ends the
 * application. Blink state lives in MasBlinking: BlinkingNormalizeForChangeBaseColor rewrites each
 * entry's base colour and StopBlinking paints rows back to it.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using Classes;
using RenveRio;
using System.Data.OleDb;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        /// <summary>
        /// Never returns, so it must run on its own thread, not the UI thread. Each pass takes
        /// thisLock and clears is_statshow if the new-style panel is hidden. It then calls Invoke,
        /// which waits until the UI thread has run UpdMasTeamWB, and thisLock stays held during
        /// that wait. It then records timings and sleeps, so a pass repeats about every 150 ms plus
        /// the time of the work.
        /// </summary>
        public void TickStatShowThr()
        {
            while (true)
            {
                DateTime tdt1 = DateTime.Now;
                // Holds the measured durations of one pass as milliseconds joined by ';', for
                // example "0;12.5;". The value is built up both here and inside the UI delegate.
                String timecontr = "";
                lock (thisLock)
                {
                    if (!panel_gamenewstyle.Visible && is_statshow == 1)
                    {
                        timecontr += (DateTime.Now - tdt1).TotalMilliseconds + ";";
                        is_statshow = 0;
                    }

                    // Invoke throws if the window handle does not exist yet or the form is
                    // disposed. In that state this check skips the UI step, and the pass still
                    // records what it has measured.
                    if (IsHandleCreated && !IsDisposed)
                    {
                        Invoke(new Action(() =>
                        {
                            tdt1 = DateTime.Now;
                            if (panel_gamenewstyle.Visible)
                            {
                                UpdMasTeamWB();
                            }
                            timecontr += (DateTime.Now - tdt1).TotalMilliseconds + ";";
                        }));
                    }
                }
                // One entry is added per pass, so MasStatShowTimes grows for as long as the loop
                // runs.
                MasStatShowTimes.Add(timecontr);
                // Both states sleep the same 150 ms, so the panel's visibility does not change the
                // refresh rate.
                if (!panel_gamenewstyle.Visible)
                {
                    Thread.Sleep(150);
                }
                else
                {
                    Thread.Sleep(150);
                }
            }
        }

        #region CheckpointHitHandling
        /// <summary>
        /// is_first chooses which of the packet's two slots to read: fields ending in _1/1 or in
        /// _2/2. Device counters are always copied from that slot. Injury, damage and death tallies
        /// change only when the device is active in stats or is_DisplayTheSecondaryWeapon is set.
        /// Exactly one AddEvent call runs, so at most one event is appended, and only if the hit is
        /// counted or is_add_tp is 1. IsNeedUpd is set at the end whether or not anything was
        /// counted.
        /// </summary>
        private void CheckpointHitHandling(TeamInfo CurrTeam, PlayerInfo CurrPlayer, PacketInfo CurrPacket, bool is_first)
        {
            GameEvent CurrEvent = new GameEvent();
            // Snapshot of is_add_tp. When it is 1, hits on players who are not counted still
            // produce an event, passed with flag 0 instead of 1.
            int CheckpointNotProcVar = is_add_tp;
            int damage_s = 0;
            if (is_first)
            {
                // Slot 1 overwrites the device's counters outright. Hits is the running total the
                // packet reports, not an amount added here.
                CurrPlayer.Device.HitsToDeath = CurrPacket.Hits_to_death_1;
                CurrPlayer.Device.Hits = CurrPacket.Hits_1;
                CurrPlayer.Device.Id_Killer = CurrPacket.EventOrKiller_1;
                CurrPlayer.Device.idteam_killer = CurrPacket.idteam_killer1;
                // Battery levels change only when both readings are above -1, so a packet with
                // either one at -1 keeps the previous levels.
                if ((CurrPacket.Battery_s > -1) && (CurrPacket.Battery_p > -1))
                {
                    CurrPlayer.Device.BatteryLevel_s = CurrPacket.Battery_s;
                    CurrPlayer.Device.BatteryLevel_p = CurrPacket.Battery_p;
                }
                // Injured rises on every counted hit, lethal or not. The later check for the first
                // injury relies on this increment happening before it.
                if ((CurrPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon))
                {
                    CurrPlayer.Injured = CurrPlayer.Injured + 1;
                    CurrTeam.Injured = CurrTeam.Injured + 1;

                    // Worked case for a lethal hit: HitsToDeath 100, Hits now 119, Value_1 29.
                    // Before this hit the player had 90, so damage_s = 100 - (119 - 29) = 10, not
                    // 29.
                    if (CurrPlayer.Device.Hits >= CurrPlayer.Device.HitsToDeath)
                    {
                        //здесь считаю, сколько урона Herit нанес игроку. Нельзя просто добавлять в нашем случае CurrPacket.Value_1
                        //пример: если до смерти Heavy осталось 10, а урон от Heavy - 29 хп, прибавляем к урону 10, а не 29.
                        damage_s = CurrPlayer.Device.HitsToDeath - (CurrPlayer.Device.Hits - CurrPacket.Value_1);
                        // A negative value means Hits had already reached HitsToDeath before this
                        // hit. For example, HitsToDeath 100, Hits 130 and Value 29 give 100 - 101
                        // = -1, which is clamped to 0 so no damage is added.
                        if (damage_s < 0)
                        {
                            damage_s = 0;
                        }
                        CurrPlayer.ReceivedDamage = CurrPlayer.ReceivedDamage + damage_s;
                        CurrTeam.ReceivedDamage = CurrTeam.ReceivedDamage + damage_s;
                    }
                    else
                    {
                        // A non-lethal hit adds the slot's full value to both the player and the
                        // team.
                        damage_s = CurrPacket.Value_1;
                        CurrPlayer.ReceivedDamage = CurrPlayer.ReceivedDamage + damage_s;
                        CurrTeam.ReceivedDamage = CurrTeam.ReceivedDamage + damage_s;
                    }
                }
            }
            else
            {
                // Slot 2 mirrors slot 1 exactly, using the _2/2 fields.
                CurrPlayer.Device.HitsToDeath = CurrPacket.Hits_to_death_2;
                CurrPlayer.Device.Hits = CurrPacket.Hits_2;
                CurrPlayer.Device.Id_Killer = CurrPacket.EventOrKiller_2;
                CurrPlayer.Device.idteam_killer = CurrPacket.idteam_killer2;
                if ((CurrPacket.Battery_s > -1) && (CurrPacket.Battery_p > -1))
                {
                    CurrPlayer.Device.BatteryLevel_s = CurrPacket.Battery_s;
                    CurrPlayer.Device.BatteryLevel_p = CurrPacket.Battery_p;
                }
                if ((CurrPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon))
                {
                    CurrPlayer.Injured = CurrPlayer.Injured + 1;
                    CurrTeam.Injured = CurrTeam.Injured + 1;

                    if (CurrPlayer.Device.Hits >= CurrPlayer.Device.HitsToDeath)
                    {
                        //здесь считаю, сколько урона Herit нанес игроку. Нельзя просто добавлять в нашем случае CurrPacket.Value_1
                        //пример: если до смерти Heavy осталось 10, а урон от Heavy - 29 хп, прибавляем к урону 10, а не 29.
                        damage_s = CurrPlayer.Device.HitsToDeath - (CurrPlayer.Device.Hits - CurrPacket.Value_2);
                        // Same clamp as slot 1: a hit on an already-dead player adds 0 damage.
                        if (damage_s < 0)
                        {
                            damage_s = 0;
                        }
                        CurrPlayer.ReceivedDamage = CurrPlayer.ReceivedDamage + damage_s;
                        CurrTeam.ReceivedDamage = CurrTeam.ReceivedDamage + damage_s;
                    }
                    else
                    {
                        damage_s = CurrPacket.Value_2;
                        CurrPlayer.ReceivedDamage = CurrPlayer.ReceivedDamage + damage_s;
                        CurrTeam.ReceivedDamage = CurrTeam.ReceivedDamage + damage_s;
                    }
                }
            }

            string KillerName = "";
            // Looks up a display name under the key "4-" plus the killer id. If the key is
            // missing, the numeric id is used as the name in the event text.
            if (OptionDeviceNames.ContainsKey("4-" + CurrPlayer.Device.Id_Killer.ToString() + ""))
            {
                KillerName = OptionDeviceNames["4-" + CurrPlayer.Device.Id_Killer.ToString() + ""].ToString();
            }

            String HitNameChecker_s = CurrPlayer.Device.Id_Killer.ToString();
            if (KillerName != "")
            {
                HitNameChecker_s = KillerName;
            }

            string tmp1 = "";
            string tmp2 = "";

            // tmp1 is the injury text and tmp2 the kill text. Both embed the damage just computed,
            // so they must be built after the slot branch above.
            if (LangConf.trueload == 1)
            {
                tmp1 = LangConf.LanguageBase["ToolStripMenuItem_ControlPoint"] as string + " " + HitNameChecker_s + " " + LangConf.LanguageBase["WasInW"] + LangConf.LanguageBase["gamer2"] + CurrPlayer.Name + "# " + LangConf.LanguageBase["causes_damage_f"] + ": " + damage_s + "";
                tmp2 = LangConf.LanguageBase["ToolStripMenuItem_ControlPoint"] as string + " " + HitNameChecker_s + " " + LangConf.LanguageBase["killedW"] + LangConf.LanguageBase["gamer2"] + CurrPlayer.Name + "# " + LangConf.LanguageBase["causes_damage_f"] + ": " + damage_s + "";

            }
            else
            {
                tmp1 = "Контрольная точка " + HitNameChecker_s + " ранила игрока " + CurrPlayer.Name + "#и нанесла урон: " + damage_s + "";
                tmp2 = "Контрольная точка " + HitNameChecker_s + " убила игрока " + CurrPlayer.Name + "#и нанесла урон: " + damage_s + "";
            }
            // Uses the same Hits >= HitsToDeath test as the damage branch, so the event kind
            // always agrees with how damage was computed.
            if (CurrPlayer.Device.Hits >= CurrPlayer.Device.HitsToDeath)
            {
                if ((CurrPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon))
                {
                    // Deaths has not been incremented yet at this point, so 0 here means this is
                    // the player's first death. That event gets an extra tag holding whole minutes
                    // since FirstStartTime, for example 4.9 minutes gives NODEATHTIME_4.
                    if (CurrPlayer.Deaths == 0)
                    {
                        int min = (int)(DateTime.Now - FirstStartTime).TotalMinutes;

                        // First argument 1 marks a kill and 0 an injury. The tenth argument is 1
                        // on the counted path and 0 on the uncounted path.
                        CurrEvent.AddEvent(1, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, CurrPlayer.Device.Hits, CurrPlayer.Device.HitsToDeath, damage_s, CurrPlayer.Device.Id_Killer, tmp2, 1, "NODEATHTIME_" + min + "");
                    }
                    else
                    {
                        CurrEvent.AddEvent(1, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, CurrPlayer.Device.Hits, CurrPlayer.Device.HitsToDeath, damage_s, CurrPlayer.Device.Id_Killer, tmp2, 1);
                    }
                    AllEventsCalc.Add(CurrEvent);
                    // Passes the killer id and killer team from the slot just copied, so frag
                    // processing sees this packet's attacker.
                    ProcessFragOperation("death", CurrPlayer, CurrPlayer.Device.Id_Killer, CurrPlayer.Device.idteam_killer);
                }
                else if (CheckpointNotProcVar == 1)
                {
                    // Records the kill without touching any tallies or frag processing, because
                    // the player is not counted.
                    CurrEvent.AddEvent(1, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, CurrPlayer.Device.Hits, CurrPlayer.Device.HitsToDeath, damage_s, CurrPlayer.Device.Id_Killer, tmp2, 0);
                    AllEventsCalc.Add(CurrEvent);
                }
            }
            else
            {
                if ((CurrPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon))
                {
                    // Injured was already incremented for this hit, so a value of 1 means this is
                    // the player's first counted hit of any kind. That event gets the NOINJTIME_
                    // tag with whole minutes since FirstStartTime.
                    if (CurrPlayer.Injured == 1)
                    {
                        int min = (int)(DateTime.Now - FirstStartTime).TotalMinutes;

                        CurrEvent.AddEvent(0, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, CurrPlayer.Device.Hits, CurrPlayer.Device.HitsToDeath, damage_s, CurrPlayer.Device.Id_Killer, tmp1, 1, "NOINJTIME_" + min + "");
                    }
                    else
                    {
                        CurrEvent.AddEvent(0, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, CurrPlayer.Device.Hits, CurrPlayer.Device.HitsToDeath, damage_s, CurrPlayer.Device.Id_Killer, tmp1, 1);
                    }
                    AllEventsCalc.Add(CurrEvent);
                    // Uses "inj" where the lethal branch uses "death", so the frag handler can
                    // tell the two outcomes apart.
                    ProcessFragOperation("inj", CurrPlayer, CurrPlayer.Device.Id_Killer, CurrPlayer.Device.idteam_killer);
                }
                else if (CheckpointNotProcVar == 1)
                {

                    // Uncounted injury: the event is logged with flag 0 and the statistics stay as
                    // they are.
                    CurrEvent.AddEvent(0, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, CurrPlayer.Device.Hits, CurrPlayer.Device.HitsToDeath, damage_s, CurrPlayer.Device.Id_Killer, tmp1, 0);
                    AllEventsCalc.Add(CurrEvent);
                }
            }

            // Same condition as Hits >= HitsToDeath. The death count is raised after the event is
            // built, which is what lets the first-death test above see the old count.
            if ((CurrPlayer.Device.HitsToDeath - CurrPlayer.Device.Hits) <= 0)
            {
                if ((CurrPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon))
                {
                    CurrPlayer.Deaths = CurrPlayer.Deaths + 1;
                    CurrTeam.Deaths = CurrTeam.Deaths + 1;
                    DeactivatePlayersForRules(5, CurrPlayer.id_in_stat); // для правил в конце игры (смерть игрока)
                }
            }
            // Set for counted and uncounted hits alike, so the player's display is refreshed
            // either way.
            CurrPlayer.IsNeedUpd = true;
        }
        #endregion
        #region BlinkingNormalizeForChangeBaseColor
        /// <summary>
        /// Rewrites ColorBase for every blink entry on the given row, so a later StopBlinking
        /// restores that row to the new base. color 0 picks one RGB triple; any other value picks
        /// the second. Entries on other rows keep their colours.
        /// </summary>
        private void BlinkingNormalizeForChangeBaseColor(int row, int color)
        {
            try
            {
                for (int i = 0; i < MasBlinking.Count; i++)
                {
                    // The 'as' cast gives null for an entry that is not a Blinking. Reading
                    // IndexRow would then throw, and the catch below logs that instead of letting
                    // it escape.
                    Blinking TmpBlink = (MasBlinking.GetByIndex(i) as Blinking);
                    if (TmpBlink.IndexRow == row)
                    {
                        if (color == 0)
                        {
                            TmpBlink.ColorBase[0] = 211;
                            TmpBlink.ColorBase[1] = 211;
                            TmpBlink.ColorBase[2] = 211;
                        }
                        else
                        {
                            TmpBlink.ColorBase[0] = 212;
                            TmpBlink.ColorBase[1] = 240;
                            TmpBlink.ColorBase[2] = 209;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are written to the log under the startup path and not shown to the user,
                // so the loop simply stops at the failing entry.
                ErrorLog CurrErrorLog = new ErrorLog();
                CurrErrorLog.startpath = Application.StartupPath;
                CurrErrorLog.AddError("Ошибка BlinkingNormalizeForChangeBaseColor", "", e.Message);
            }
        }
        #endregion
        #region StopBlinking
        /// <summary>
        /// Does nothing unless EnabledBlinking is 1. Otherwise it paints each blinking row back to
        /// its base colour and then empties MasBlinking, so a later pass starts with no entries.
        /// </summary>
        private void StopBlinking()
        {
            if (EnabledBlinking == 1)
            {
                try
                {
                    for (int i = 0; i < MasBlinking.Count; i++)
                    {
                        Blinking TmpBlink = (MasBlinking.GetByIndex(i) as Blinking);
                        // Skips entries whose row index is out of range, for example after rows
                        // were removed from the grid, instead of throwing and abandoning the
                        // remaining rows.
                        if (TmpBlink.IndexRow < 0 || TmpBlink.IndexRow >= dataGridView_Game.Rows.Count)
                        {
                            continue;
                        }
                        dataGridView_Game.Rows[TmpBlink.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(TmpBlink.ColorBase[0], TmpBlink.ColorBase[1], TmpBlink.ColorBase[2]);
                        // The selection colour is set to the same base so a selected row does not
                        // keep a different highlight after blinking stops.
                        dataGridView_Game.Rows[TmpBlink.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(TmpBlink.ColorBase[0], TmpBlink.ColorBase[1], TmpBlink.ColorBase[2]);
                    }
                    MasBlinking.Clear();
                }
                catch (Exception e)
                {
                    ErrorLog CurrErrorLog = new ErrorLog();
                    CurrErrorLog.startpath = Application.StartupPath;
                    CurrErrorLog.AddError("Ошибка StopBlinking", "", e.Message);
                    // The list is cleared on failure too, so entries that could not be restored
                    // are dropped instead of being retried.
                    MasBlinking.Clear();
                }
            }
        }
        #endregion
        #region СalcAcuracy
        //расчет точности
        private void CalcAcuracy(PlayerInfo CurrPlayer, TeamInfo CurrTeam)
        {
            // Player and team accuracy are hits divided by spent cartridges, capped at 1, scaled
            // to percent and rounded to two decimals. For example, 7 hits from 20 cartridges gives
            // 35, and 25 hits from 20 cartridges is capped to 100. Zero cartridges gives 0 rather
            // than dividing by zero. Grouped devices first remove hits recorded by inactive
            // members.
            try
            {
                // A group number above 0 means the player's own hits are reduced by the hits of
                // inactive devices that share that group number.
                if (CurrPlayer.Device.GroupForMultiGamer > 0)
                {

                    //нахождение сумматора попаданий для всей группы, включая игрока, который является репитером
                    int groupplayerhits = 0;
                    // Scans every team, not just CurrTeam, and includes CurrPlayer itself if it is
                    // inactive in that group.
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        TeamInfo TmpTeam = (MassTeams[i] as TeamInfo);
                        for (int n = 0; n < TmpTeam.MassPlayers.Count; n++)
                        {
                            PlayerInfo TmpPlayer = (TmpTeam.MassPlayers[n] as PlayerInfo);
                            if ((TmpPlayer.Device.GroupForMultiGamer == CurrPlayer.Device.GroupForMultiGamer) && (TmpPlayer.Device.is_ActiveInStat == 0))
                            {
                                groupplayerhits += TmpPlayer.Hit;
                            }
                        }
                    }

                    int PlayerDifference = 0;

                    //расчет для игрока, если попадание для этого игрока - групповое
                    if (CurrPlayer.Hit - groupplayerhits > 0)
                    {
                        // Stays 0 unless the difference is positive. For example, 12 hits minus a
                        // group total of 5 gives 7, and minus 15 gives 0.
                        PlayerDifference = CurrPlayer.Hit - groupplayerhits;
                    }

                    //получение команды аутсайдеров - хитеров (все, кроме игрока) в которой произошло групповое попадание
                    int diffcounthits = 0;
                    // For the team, subtracts the hits of inactive players in any group above 0,
                    // and only within CurrTeam. The player loop above instead matches one exact
                    // group across all teams.
                    for (int k = 0; k < CurrTeam.MassPlayers.Count; k++)
                    {
                        PlayerInfo TmpPlayer = (CurrTeam.MassPlayers[k] as PlayerInfo);
                        if ((TmpPlayer.Device.GroupForMultiGamer > 0) && (TmpPlayer.Device.is_ActiveInStat == 0))
                        {
                            diffcounthits += TmpPlayer.Hit;
                        }
                    }

                    //расчет для команды
                    int TeamDifference = 0;
                    if (CurrTeam.Hit - diffcounthits > 0)
                    {
                        TeamDifference = CurrTeam.Hit - diffcounthits;
                    }

                    //расчет
                    if (CurrPlayer.CountSpentCartridges > 0)
                    {
                        // Only the reduced hit count is divided here; for instance, 7 over 20
                        // cartridges is 0.35 before scaling.
                        CurrPlayer.Accuracy = (double)PlayerDifference / (double)CurrPlayer.CountSpentCartridges;
                    }
                    else
                    {
                        CurrPlayer.Accuracy = 0;
                    }

                    // The cap is applied before scaling to percent, so the stored value never
                    // exceeds 100.
                    if (CurrPlayer.Accuracy > 1)
                    {
                        CurrPlayer.Accuracy = 1;
                    }
                    CurrPlayer.Accuracy = CurrPlayer.Accuracy * 100;
                    // Math.Round with no mode argument uses round-half-to-even on the two-decimal
                    // result.
                    CurrPlayer.Accuracy = Math.Round(CurrPlayer.Accuracy, 2);
                    if (CurrTeam.CountSpentCartridges > 0)
                    {
                        CurrTeam.Accuracy = (double)TeamDifference / (double)CurrTeam.CountSpentCartridges;
                    }
                    else
                    {
                        CurrTeam.Accuracy = 0;
                    }

                    if (CurrTeam.Accuracy > 1)
                    {
                        CurrTeam.Accuracy = 1;
                    }

                    CurrTeam.Accuracy = CurrTeam.Accuracy * 100;
                    CurrTeam.Accuracy = Math.Round(CurrTeam.Accuracy, 2);
                }
                else
                {
                    // Without a group the raw hit counts are used for both player and team.
                    if (CurrPlayer.CountSpentCartridges > 0)
                    {
                        CurrPlayer.Accuracy = (double)CurrPlayer.Hit / (double)CurrPlayer.CountSpentCartridges;
                    }
                    else
                    {
                        CurrPlayer.Accuracy = 0;
                    }

                    if (CurrPlayer.Accuracy > 1)
                    {
                        CurrPlayer.Accuracy = 1;
                    }
                    CurrPlayer.Accuracy = CurrPlayer.Accuracy * 100;
                    CurrPlayer.Accuracy = Math.Round(CurrPlayer.Accuracy, 2);
                    if (CurrTeam.CountSpentCartridges > 0)
                    {
                        CurrTeam.Accuracy = (double)CurrTeam.Hit / (double)CurrTeam.CountSpentCartridges;
                    }
                    else
                    {
                        CurrTeam.Accuracy = 0;
                    }

                    if (CurrTeam.Accuracy > 1)
                    {
                        CurrTeam.Accuracy = 1;
                    }
                    CurrTeam.Accuracy = CurrTeam.Accuracy * 100;
                    CurrTeam.Accuracy = Math.Round(CurrTeam.Accuracy, 2);
                }
            }
            catch (Exception)
            {
                // Any failure shows an error dialog and leaves the accuracy values from before
                // this call or partly updated. Nothing is logged.
                LangReplace TMP = new LangReplace(LangConf);
                MessageBox.Show(TMP.replace("Ошибка C-6"), TMP.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Меню взаимодействия и функция сворачивания

        /// <summary>
        /// The exit button and ExitFunc share one path, so both go through the same dialogs.
        /// </summary>
        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            ExitFunc(e);
        }

        /// <summary>
        /// is_TrueExit is 1 while an exit is under way. It goes back to 0 if the dialog returns
        /// neither Yes nor OK, or the extra confirmation is declined. Yes returns to MainForm after
        /// final stats polls. OK clears stats when type_work is 0 and then ends the application.
        /// </summary>
        public void ExitFunc(System.EventArgs e)
        {
            try
            {
                is_TrueExit = 1;
                ExitForm CurrExitForm = new ExitForm();
                DialogResult result = CurrExitForm.ShowDialog();
                // Any result other than Yes or OK, such as Cancel, ends the flow with nothing else
                // done.
                if (result != DialogResult.Yes && result != DialogResult.OK) is_TrueExit = 0;

                // When type_work is 1, both leaving choices need a second Yes/No confirmation.
                // Answering No returns before any polling or closing.
                if (type_work == 1)
                {
                    if ((result == DialogResult.Yes) || (result == DialogResult.OK))
                    {
                        string[] questionforcheckexit = new string[2];
                        if (LangConf.trueload == 1)
                        {
                            questionforcheckexit[0] = LangConf.LanguageBase["QuestionbuttonExit1"] as string;
                            questionforcheckexit[1] = LangConf.LanguageBase["QuestionbuttonExit2"] as string;
                        }
                        else
                        {
                            questionforcheckexit[0] = "Вы действительно хотите выйти из режима статистики? Если вы не сохранили результаты игры - они будут безвозвратно утеряны!";
                            questionforcheckexit[1] = "Предупреждение";
                        }

                        DialogResult DlgChExit = MessageBox.Show(questionforcheckexit[0], questionforcheckexit[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DlgChExit == DialogResult.No)
                        {
                            is_TrueExit = 0;
                            return;
                        }
                    }
                }

                if (result == DialogResult.Yes)
                {
                    // Final polls happen only while timerStats is running. typereading 0 polls the
                    // single MyTranslator 50 times, 5 ms apart. Any other value does the same for
                    // each non-null slot of the four in MyTranslators, with 100 ms after each one.
                    if (timerStats.Enabled)
                    {
                        if (typereading == 0)
                        {
                            for (int i = 0; i < 50; i++)
                            {
                                Thread.Sleep(5);
                                MyTranslator.Opros_to_stats(0, true);
                            }
                            // Waits 500 ms after the last poll before stopping and disposing the
                            // timer. This all runs on the UI thread, so the form does not respond
                            // during these waits.
                            Thread.Sleep(500);
                            timerStats.Enabled = false;
                            timerStats.Stop();
                            timerStats.Dispose();
                        }
                        else
                        {
                            for (int k = 0; k < 4; k++)
                            {
                                if (MyTranslators[k] != null)
                                {
                                    for (int i = 0; i < 50; i++)
                                    {
                                        Thread.Sleep(5);
                                        MyTranslators[k].Opros_to_stats(0, true);
                                    }
                                    Thread.Sleep(100);
                                }
                            }
                            Thread.Sleep(500);
                            timerStats.Enabled = false;
                            timerStats.Stop();
                            timerStats.Dispose();
                        }
                    }
                    // MainForm is made visible and given a chance to paint with DoEvents before
                    // this form closes.
                    MainForm.Visible = true;
                    Application.DoEvents();
                    MainForm.Focus();
                    Close();
                }
                if (result == DialogResult.OK)
                {
                    if (type_work == 0)
                    {
                        // When type_work is 0, stats are cleared through the button handler before
                        // the application exits.
                        buttonClearStats_Click(null, e);
                    }

                    // is_exit is set before Close so it already holds 1 while the form closes;
                    // Application.Exit then ends the message loops.
                    is_exit = 1;
                    Thread.Sleep(500);
                    Close();
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                LangReplace TMP = new LangReplace(LangConf);
                MessageBox.Show(TMP.replace("Ошибка C-7"), TMP.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLog CurrErrorLog = new ErrorLog();
                CurrErrorLog.startpath = Application.StartupPath;
                CurrErrorLog.AddError("Ошибка ExitFunc", "", ex.Message);
                try
                {
                    Close();
                }
                catch (Exception)
                {
                }
            }
        }

        // Выход из протокола
        public void ExitFuncJS()
        {
            // Follows the same flow as ExitFunc. The differences: MainForm.Check_Sound is called
            // before this form closes on Yes, and buttonClearStats_Click gets no EventArgs on OK.
            try
            {
                is_TrueExit = 1;
                ExitForm CurrExitForm = new ExitForm();
                DialogResult result = CurrExitForm.ShowDialog();

                // Same second confirmation as ExitFunc. Declining it resets is_TrueExit and
                // returns.
                if (type_work == 1)
                {
                    if ((result == DialogResult.Yes) || (result == DialogResult.OK))
                    {
                        string[] questionforcheckexit = new string[2];
                        if (LangConf.trueload == 1)
                        {
                            questionforcheckexit[0] = LangConf.LanguageBase["QuestionbuttonExit1"] as string;
                            questionforcheckexit[1] = LangConf.LanguageBase["QuestionbuttonExit2"] as string;
                        }
                        else
                        {
                            questionforcheckexit[0] = "Вы действительно хотите выйти из режима статистики? Если вы не сохранили результаты игры - они будут безвозвратно утеряны!";
                            questionforcheckexit[1] = "Предупреждение";
                        }

                        DialogResult DlgChExit = MessageBox.Show(questionforcheckexit[0], questionforcheckexit[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DlgChExit == DialogResult.No)
                        {
                            is_TrueExit = 0;
                            return;
                        }
                    }
                }

                if (result == DialogResult.Yes)
                {
                    // Same final polling schedule as ExitFunc: 50 polls 5 ms apart per translator,
                    // then 500 ms before the timer is disposed.
                    if (timerStats.Enabled)
                    {
                        if (typereading == 0)
                        {
                            for (int i = 0; i < 50; i++)
                            {
                                Thread.Sleep(5);
                                MyTranslator.Opros_to_stats(0, true);
                            }
                            Thread.Sleep(500);
                            timerStats.Enabled = false;
                            timerStats.Stop();
                            timerStats.Dispose();
                        }
                        else
                        {
                            for (int k = 0; k < 4; k++)
                            {
                                if (MyTranslators[k] != null)
                                {
                                    for (int i = 0; i < 50; i++)
                                    {
                                        Thread.Sleep(5);
                                        MyTranslators[k].Opros_to_stats(0, true);
                                    }
                                    Thread.Sleep(100);
                                }
                            }
                            Thread.Sleep(500);
                            timerStats.Enabled = false;
                            timerStats.Stop();
                            timerStats.Dispose();
                        }
                    }
                    MainForm.Visible = true;
                    Application.DoEvents();
                    MainForm.Focus();
                    // Called after MainForm is visible and focused and before this form closes.
                    MainForm.Check_Sound();
                    Close();
                }
                if (result == DialogResult.OK)
                {
                    if (type_work == 0)
                    {
                        buttonClearStats_Click(null, null);//e будет равно null
                    }
                    // is_exit is raised before closing, as in ExitFunc.
                    is_exit = 1;
                    Thread.Sleep(500);
                    Close();
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                LangReplace TMP = new LangReplace(LangConf);
                MessageBox.Show(TMP.replace("Ошибка C-7"), TMP.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLog CurrErrorLog = new ErrorLog();
                CurrErrorLog.startpath = Application.StartupPath;
                CurrErrorLog.AddError("Ошибка ExitFuncJS", "", ex.Message);
                // Close failures are ignored here as well.
                try
                {
                    Close();
                }
                catch (Exception)
                {
                }
            }
        }

        public void MinimazeFuncJS()
        {
            this.WindowState = FormWindowState.Minimized;
        }
        #endregion
        #region Функции включения/выключения консоли
        /// <summary>
        /// One flag enables or disables each console control together. IndicateToolStripMenuItem is
        /// hidden rather than greyed out. DoEvents repaints the change at once.
        /// </summary>
        private void EnableMenu(bool Enabled)
        {
            panel_menucg.Enabled = Enabled;

            IndicateToolStripMenuItem.Visible = Enabled;
            contextMenuStrip.Enabled = Enabled;
            button_LightUpList.Enabled = Enabled;
            button_ConfStart.Enabled = Enabled;
            buttonClearStats.Enabled = Enabled;
            buttonNewRound.Enabled = Enabled;
            buttonRespawn.Enabled = Enabled;
            buttonGetConfig.Enabled = Enabled;
            buttonGetStats.Enabled = Enabled;
            Application.DoEvents();
        }

        /// <summary>
        /// Sets LostConn, which pictureBoxShort_Click reads when it expands the menu. It also
        /// clears the progress bar, offers the find-translator button and shows a red message. The
        /// menu is disabled until something else enables it again.
        /// </summary>
        private void LostConnMess()
        {
            LostConn = true;
            panelProgress.Width = 0;
            labelTranslInfo.Visible = false;
            panelTimer.Visible = false;
            buttonFindTranslator.Visible = true;
            EnableMenu(false);
            labelInfo.Visible = true;
            labelInfo.ForeColor = Color.Red;

            if (LangConf.trueload == 1)
            {
                labelInfo.Text = LangConf.LanguageBase["labelInfoGameForm"] as string;
            }
            else
            {
                labelInfo.Text = "Не удалось обнаружить устройство.";
            }
        }
        #endregion
        #region Реализация событий при нажатии кнопки-стрелочки (показ\скрытие консоли)
        /// <summary>
        /// Toggles between the full console and a collapsed view in which the table fills the
        /// panel. IsShortMenu true means the menu is collapsed now and is about to expand. The flag
        /// flips only after every step succeeds, so an exception leaves it unchanged even if some
        /// controls already changed visibility.
        /// </summary>
        private void pictureBoxShort_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator drawn through CreateGraphics is not kept: the next repaint of
                // panelGame erases it.
                Graphics G = panelGame.CreateGraphics();
                G.DrawLine(Pens.Black, splitContainer_tables.Width + 5, 0, splitContainer_tables.Width + 5, this.Height);
                G.Dispose();
                if (IsShortMenu)
                {
                    buttonGetStats.Visible = true;
                    buttonGetConfig.Visible = true;
                    button_ConfStart.Visible = true;
                    panel_menucg.Visible = true;
                    buttonExitMenu.Visible = true;
                    label_nametype.Visible = true;
                    panel_setting.Visible = true;
                    pictureBoxLabel.Visible = true;
                    panel_PlayerCount.Visible = true;

                    // type_work 0 shows round and respawn buttons. Any other value shows the log,
                    // highlight, game-kind and action controls instead.
                    if (type_work == 0)
                    {
                        buttonNewRound.Visible = true;
                        buttonRespawn.Visible = true;
                    }
                    else
                    {
                        button_SaveLog.Visible = true;
                        button_LightUpList.Visible = true;
                        panel_gamekind.Visible = true;
                        panel_menuaction.Visible = true;
                        // The server label appears only when wf_stat is above 0 or server_stat is
                        // 1.
                        if ((wf_stat > 0) || (server_stat == 1))
                        {
                            label_serverinfo.Visible = true;
                        }
                    }
                    splitContainer_tables.Dock = DockStyle.None;
                    splitContainer_tables.BorderStyle = BorderStyle.FixedSingle;
                    pictureBoxShort.ImageLocation = Application.StartupPath + "\\" + Consts.Strelka_1;
                    // After a lost connection, the find-translator button is offered instead of
                    // translator info and the timer.
                    buttonFindTranslator.Visible = LostConn;
                    labelTranslInfo.Visible = !LostConn;

                    panelTimer.Visible = !LostConn;
                }
                else
                {
                    buttonFindTranslator.Visible = false;
                    buttonGetStats.Visible = false;
                    buttonGetConfig.Visible = false;
                    button_ConfStart.Visible = false;
                    panel_menucg.Visible = false;
                    buttonExitMenu.Visible = false;
                    labelTranslInfo.Visible = false;
                    // The server label is hidden for every type_work value when collapsing.
                    label_serverinfo.Visible = false;
                    label_nametype.Visible = false;
                    panel_setting.Visible = false;
                    pictureBoxLabel.Visible = false;
                    panel_PlayerCount.Visible = false;

                    panelTimer.Visible = false;
                    button_SaveLog.Visible = false;
                    if (type_work == 0)
                    {
                        buttonNewRound.Visible = false;
                        buttonRespawn.Visible = false;
                    }
                    else
                    {
                        button_SaveLog.Visible = false;
                        button_LightUpList.Visible = false;
                        panel_gamekind.Visible = false;
                        panel_menuaction.Visible = false;
                    }
                    pictureBoxShort.ImageLocation = Application.StartupPath + "\\" + Consts.Strelka_2;

                    // Filling the panel lets the tables take the space freed by the hidden menu.
                    splitContainer_tables.Dock = DockStyle.Fill;
                    splitContainer_tables.BorderStyle = BorderStyle.None;
                }
                // Called before IsShortMenu flips, so Set_PanelNeweventPosition runs while the
                // flag still holds the state from before the toggle.
                Set_PanelNeweventPosition();
                IsShortMenu = !IsShortMenu;
            }
            catch (Exception)
            {
                LangReplace TMP = new LangReplace(LangConf);
                MessageBox.Show(TMP.replace("Ошибка C-8"), TMP.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
