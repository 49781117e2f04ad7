/*
 * Runs the in-game statistics loop on a worker thread. Each pass polls one radio base, or up to
 * four when typereading is nonzero, into a shared packet list, and may swap in test packets. Each
 * packet is matched to a player by device id and base index, and its event is applied to player
 * and team counters, the event list, the log and the row highlights. A packet holds up to two
 * event records: the *_1 fields are applied first, then the *_2 fields for the same device.
 * Repeats are dropped through a per-player time key in times_events. After the packets come view
 * flags, autosave, base stop flags and timing; a lost base ends the loop by starting
 * StartOrStopGameThr.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.Common;
using System.IO.Ports;
using System.Threading;
using Classes;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        /// <summary>
        /// Поток обработки параметров в ходе игры
        /// </summary>
        public void TickStatsThr()
        {
            // Stage marker for error reports. Each step overwrites it, and the catch block appends
            // it after "ET:" in the logged message, so an entry shows how far the pass got. For
            // example, "ET:9-205" means the failure came while applying event 205 from a packet's
            // first record, and "ET:12" means it came during the autosave check.
            string MyStrErr2 = "";
            // Texts for the lost-base dialog, chosen once when the thread starts. Index 0 is the
            // question and index 1 the caption. They come from LanguageBase when LangConf.trueload
            // is 1 and from the built-in Russian text otherwise. A language change made after the
            // thread has started does not reach these two strings.
            string[] MyStrErr2Mass = new string[] {
                (LangConf.trueload == 1) ? (LangConf.LanguageBase["СheckingRadiobaseDTG1"] as string) : "Связь с радиобазой потеряна. Попробовать найти её снова и автоматически продолжить игру?",
                (LangConf.trueload == 1) ? (LangConf.LanguageBase["СheckingRadiobaseDTG2"] as string) : "Радиобаза отключена" };
            // Endless polling loop. It is left only through the break or return after the
            // lost-base dialog. Every normal pass ends with the 150 ms sleep after the catch
            // block, so even a pass with no packets takes at least that long.
            for (; ; )
            {
                // The try covers the whole pass, so an exception from polling, from a null
                // translator slot or from any statistics helper is logged and the next pass
                // starts. Whatever the pass changed before the throw stays changed. Steps after
                // the throw, such as copying stop flags or recording the pass time, are skipped
                // for that pass.
                try
                {
                    MyStrErr2 = "1";
                    // While statthr_tignore is set, the loop only idles in 100 ms steps. The
                    // continue jumps over the 150 ms sleep after the catch, so nothing is polled,
                    // confirmed or applied until the flag clears.
                    if (statthr_tignore)
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    // Packets from every polled base are gathered into this one list for the pass.
                    // The loop below reads each item as PacketInfo.
                    ArrayList packets = new ArrayList();
                    // Start time of the pass. At the end it is subtracted from the end time, and
                    // the difference in milliseconds goes into MasStatsPassMs.
                    DateTime startTime = DateTime.Now;
                    string logLine = "";
                    // is_droppackets is a one-shot request to drop buffered packets. The AllMassPackets
                    // buffer of the single translator, or of each non-null translator among the
                    // four slots, is cleared. The flag is then reset to 0, so one request causes
                    // one clear before this pass polls.
                    if (is_droppackets == 1)
                    {
                        if (typereading == 0)
                            MyTranslator.AllMassPackets.Clear();
                        else
                            for (int i = 0; i < 4; i++)
                            {
                                // The null check sits inside the loop, so when MyTranslators is
                                // null the loop exits on the first step without touching any slot.
                                // The same pattern is used for polling below.
                                if (MyTranslators == null)
                                    break;
                                if (MyTranslators[i] != null)
                                    MyTranslators[i].AllMassPackets.Clear();
                            }
                        is_droppackets = 0;
                    }
                    MyStrErr2 = "2";
                    // typereading 0 means one translator in MyTranslator. Any other value means
                    // the four-slot array MyTranslators. There, the slot index is also the base
                    // index that later appears in packetInfo.labtrans and is used to index
                    // MyTranslators and stopFlags, so it must stay within 0..3.
                    if (typereading == 0)
                    {
                        // Polls the single base with base index -1. The packets arrive through the
                        // list argument; the return value is only compared with -1 below.
                        int pollResult = MyTranslator.Opros_from_stats(packets, -1);
                        // A lost base is reported only when all of these hold: the
                        // CheckRadioBaseInGame setting exists, its text is "1", the poll returned
                        // -1, and the serial port is closed. A -1 with the port still open is
                        // treated as a normal pass. A missing setting disables the check entirely.
                        if (config_g.MasConfig.ContainsKey("CheckRadioBaseInGame") && config_g.MasConfig["CheckRadioBaseInGame"].ToString() == "1" && pollResult == -1 && !MyTranslator.ComPort.IsOpen)
                        {
                            // MessageBox.Show blocks this worker thread until the operator
                            // answers. No packets are read or confirmed while the dialog is open.
                            DialogResult dialogResult = MessageBox.Show(MyStrErr2Mass[0], MyStrErr2Mass[1], MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            if (dialogResult == DialogResult.Yes)
                            {
                                // On Yes, translators are searched for again. A positive count
                                // clears Run and sets IgnoringTheCountdownTimer before
                                // StartOrStopGameThr is started. When nothing is found, both flags
                                // keep their old values and StartOrStopGameThr is started anyway.
                                int foundCount = FindTranslator();
                                if (foundCount > 0)
                                {
                                    Run = false;
                                    IgnoringTheCountdownTimer = true;
                                }
                                // StartOrStopGameThr runs on its own background MTA thread, so it
                                // does not depend on this loop, which exits right after starting
                                // it. Being a background thread, it does not keep the process
                                // alive on shutdown.
                                Thread thread = new Thread(StartOrStopGameThr);
                                thread.IsBackground = true;
                                thread.Priority = ThreadPriority.Normal;
                                thread.SetApartmentState(ApartmentState.MTA);
                                thread.Start();
                            }
                            else
                            {
                                // On No, Run is left as it is and only IgnoringTheCountdownTimer
                                // is set before StartOrStopGameThr starts.
                                IgnoringTheCountdownTimer = true;
                                Thread thread = new Thread(StartOrStopGameThr);
                                thread.IsBackground = true;
                                thread.Priority = ThreadPriority.Normal;
                                thread.SetApartmentState(ApartmentState.MTA);
                                thread.Start();
                            }
                            // break leaves the for(;;) loop, so this thread ends after the
                            // hand-over. Packets already in the list are not processed, and
                            // neither the autosave check nor the 150 ms sleep runs.
                            break;
                        }
                    }
                    else
                    {
                        // Multi-base path. Each non-null slot is polled in order 0..3 with its own
                        // index, and all packets collect in the same list. A null slot is skipped,
                        // and a null array ends the loop at once.
                        for (int i = 0; i < 4; i++)
                        {
                            if (MyTranslators == null)
                                break;
                            if (MyTranslators[i] != null)
                            {
                                // The slot index is passed as the base index. Later code treats
                                // packetInfo.labtrans as an index into MyTranslators and
                                // stopFlags.
                                int pollResult = MyTranslators[i].Opros_from_stats(packets, i);
                                // The same lost-base rule as the single-base path, checked per
                                // base. The first lost base stops everything, even when later
                                // slots are connected and would have delivered packets.
                                if (config_g.MasConfig.ContainsKey("CheckRadioBaseInGame") && config_g.MasConfig["CheckRadioBaseInGame"].ToString() == "1" && pollResult == -1 && !MyTranslators[i].ComPort.IsOpen)
                                {
                                    DialogResult dialogResult = MessageBox.Show(MyStrErr2Mass[0], MyStrErr2Mass[1], MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                    if (dialogResult == DialogResult.Yes)
                                    {
                                        // FindTranslator(1) is the search used in multi-base mode.
                                        // A positive count clears Run. On neither answer does this
                                        // path touch IgnoringTheCountdownTimer.
                                        int foundCount = FindTranslator(1);
                                        if (foundCount > 0)
                                            Run = false;
                                        Thread thread = new Thread(StartOrStopGameThr);
                                        thread.IsBackground = true;
                                        thread.Priority = ThreadPriority.Normal;
                                        thread.SetApartmentState(ApartmentState.MTA);
                                        thread.Start();
                                    }
                                    else
                                    {
                                        Thread thread = new Thread(StartOrStopGameThr);
                                        thread.IsBackground = true;
                                        thread.Priority = ThreadPriority.Normal;
                                        thread.SetApartmentState(ApartmentState.MTA);
                                        thread.Start();
                                    }
                                    // return ends TickStatsThr itself. Like the break in the
                                    // single-base path, the thread stops once StartOrStopGameThr
                                    // has been started.
                                    return;
                                }
                            }
                        }
                    }
                    MyStrErr2 = "3";
                    // Test mode. With test_stat 1, the polled packets are replaced after polling.
                    // With test_stat_c 0, every pass uses the whole set from GetTestMassPackets.
                    // With 2, one random packet from that set is used for a single pass, and
                    // test_stat_c is set to 1. After that, polled packets pass through untouched,
                    // as they do for any other test_stat_c value.
                    if (test_stat == 1)
                    {
                        if (test_stat_c == 0)
                        {
                            packets = GetTestMassPackets();
                        }
                        else if (test_stat_c == 2)
                        {
                            packets = GetTestMassPackets();
                            ArrayList singlePacket = new ArrayList();
                            if (packets.Count > 0)
                            {
                                // One element of the test set is picked with rand_global, and
                                // singlePacket replaces packets, so only that one packet is
                                // applied. When the test set is empty, packets stays as that empty
                                // set.
                                singlePacket.Add(packets[rand_global.Next(0, packets.Count)]);
                                packets = singlePacket;
                            }
                            // Setting 1 makes the single-packet injection happen once. A later
                            // pass sends another one only if something sets test_stat_c back to 2.
                            test_stat_c = 1;
                        }
                    }
                    // playerFound lets the team loop stop once the packet's device has been
                    // matched in some team. It is cleared again for each packet at the start of
                    // the player search.
                    bool playerFound = false;
                    // is_add_tp is read once per pass. When it is 1, repeats and events for
                    // players not shown in the statistics are still written to AllEventsCalc, with
                    // the last AddEvent argument set to 0.
                    int logAllEvents = is_add_tp;
                    MyStrErr2 = "4";
                    MyStrErr2 = "5";
                    // One stop flag per base index 0..3. It is raised when a packet carries event
                    // 254 in either record. The flags are copied into stop_stat_radiobase only at
                    // the end of a pass that did not throw.
                    int[] stopFlags = new int[4];
                    foreach (object packetObj in packets)
                    {
                        // The as-cast gives null for any item that is not a PacketInfo. The next
                        // field access would then throw, and the pass would end in the catch
                        // block.
                        PacketInfo packetInfo = packetObj as PacketInfo;
                        MyStrErr2 = "6";
                        // Bases with GenerationBase 7.0 or higher have every packet confirmed,
                        // including packets skipped just below. Each confirmation is followed by a
                        // 25 ms pause, so 20 such packets add 500 ms to the pass. In multi-base
                        // mode, the confirmation goes to the translator chosen by the packet's
                        // labtrans.
                        if (typereading == 0)
                        {
                            if (MyTranslator.GenerationBase >= 7.0)
                            {
                                MyTranslator.ConfirmationPacket(packetInfo);
                                Thread.Sleep(25);
                            }
                        }
                        else if (MyTranslators[packetInfo.labtrans].GenerationBase >= 7.0)
                        {
                            MyTranslators[packetInfo.labtrans].ConfirmationPacket(packetInfo);
                            Thread.Sleep(25);
                        }
                        MyStrErr2 = "7";
                        // A zero device id or a zero first event code marks an empty record. The
                        // whole packet is skipped, including its second record and the 254 stop
                        // check.
                        if (packetInfo.Id_device_1 == 0 || packetInfo.EventOrKiller_1 == 0)
                            continue;
                        // Event 254 in either record only raises the stop flag of the packet's
                        // base. The packet then continues through the rest of the processing.
                        if (packetInfo.EventOrKiller_1 == 254 || packetInfo.EventOrKiller_2 == 254)
                            stopFlags[packetInfo.labtrans] = 1;
                        // These first-record codes go to CtPacketProc instead of the player
                        // search: 211 to 216 and 218 to 221, but not 217. A non-null result sets
                        // is_statshow so the view refreshes. The continue means the second record
                        // of such a packet is never applied here.
                        if (packetInfo.EventOrKiller_1 == 211 || packetInfo.EventOrKiller_1 == 212 || packetInfo.EventOrKiller_1 == 213 || packetInfo.EventOrKiller_1 == 214 || packetInfo.EventOrKiller_1 == 215 || packetInfo.EventOrKiller_1 == 216 || packetInfo.EventOrKiller_1 == 218 || packetInfo.EventOrKiller_1 == 219 || packetInfo.EventOrKiller_1 == 220 || packetInfo.EventOrKiller_1 == 221)
                        {
                            PlayerInfo ctPlayer = CtPacketProc(packetInfo);
                            if (ctPlayer != null)
                                is_statshow = 1;
                            continue;
                        }
                        MyStrErr2 = "8";
                        // The search matches device id and base index together, so devices with
                        // the same id on different bases stay apart. Teams and players are scanned
                        // in list order, and the first match wins.
                        playerFound = false;
                        foreach (object teamObj in MassTeams)
                        {
                            TeamInfo teamInfo = teamObj as TeamInfo;
                            foreach (object playerObj in teamInfo.MassPlayers)
                            {
                                PlayerInfo playerInfo = playerObj as PlayerInfo;
                                if (packetInfo.Id_device_1 != playerInfo.Device.Id || packetInfo.labtrans != playerInfo.Device.labtrans)
                                    continue;
                                playerFound = true;
                                // A fresh GameEvent is created for each matched first record. It
                                // reaches the event list only in branches that add it to
                                // AllEventsCalc.
                                GameEvent gameEvent = new GameEvent();
                                // The stage marker carries the first record's event code, so a
                                // logged failure names the event being applied.
                                MyStrErr2 = "9-" + packetInfo.EventOrKiller_1.ToString();
                                // The time key packs the record's clock into one int as hour*65536
                                // + min*256 + sec. For example, 13:05:42 gives 851968 + 1280 + 42
                                // = 853290. Each player keeps used keys in times_events, so a
                                // packet resent with the same time is recognised as a repeat. Of
                                // two events for one player in the same second, only the first is
                                // applied.
                                int timeKey1 = 65536 * packetInfo.Time_hour_1 + 256 * packetInfo.Time_min_1 + packetInfo.Time_sec_1;
                                // Codes above 127 are device events handled by the switch. Codes
                                // 127 and below take the hit path after it, where the code is
                                // stored as Id_Killer and used to look up the shooting player.
                                if (packetInfo.EventOrKiller_1 > 127)
                                {
                                    // Every case follows the same pattern. For a new time key:
                                    // copy device values from the record, update counters, add an
                                    // event, set a row highlight and IsNeedUpd, and store the key.
                                    // The event is flagged 1 when the player is active in
                                    // statistics or is_DisplayTheSecondaryWeapon is set, and
                                    // flagged 0 when only logAllEvents allows it. For a known key,
                                    // only a repeat note is added, and only when logAllEvents is
                                    // 1. Other codes reach default and change nothing.
                                    switch (packetInfo.EventOrKiller_1)
                                    {
                                        case 200:
                                            // Revival. The player and team revival counters both
                                            // rise. The device's hits and hits-to-death come from
                                            // the record, so the row shows the restored state.
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.Revival++;
                                                teamInfo.Revival++;
                                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                                // Battery levels are copied only when Battery_s is
                                                // not negative. Otherwise the last stored levels
                                                // remain. Only Battery_s is checked here, although
                                                // both levels are copied.
                                                if (packetInfo.Battery_s > -1)
                                                {
                                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                }
                                                string revivalText = "";
                                                if (LangConf.trueload == 1)
                                                    revivalText = (LangConf.LanguageBase["RevivalPlayer"] as string);
                                                else
                                                    revivalText = "Оживление игрока ";
                                                // A text line with the name, device id and
                                                // wall-clock time goes to LogFull, separate from the
                                                // AllEventsCalc event.
                                                logLine = string.Concat(new object[] { revivalText, playerInfo.Name, " (", playerInfo.Device.Id, "): ", DateTime.Now.ToString() });
                                                LogFull.Add(logLine);
                                                // Resets the row highlight through
                                                // BlinkingNormalizeForChangeBaseColor. The row index
                                                // is looked up in PlayersRow by device serial.
                                                BlinkingNormalizeForChangeBaseColor(Convert.ToInt32(PlayersRow[playerInfo.Device.Serial]), 1);
                                                // Accuracy is recomputed right after the device
                                                // values were replaced, so it uses the restored
                                                // hits.
                                                CalcAcuracy(playerInfo, teamInfo);
                                                // Rule checks run on the new totals: rule 3 gets the
                                                // team revival count and rule 4 the player revival
                                                // count. Both counts already include this revival.
                                                DeactivatePlayersForRules(3, (int)teamInfo.Revival);
                                                DeactivatePlayersForRules(4, (int)playerInfo.Revival);
                                                playerInfo.IsNeedUpd = true;
                                                // The visible event is used when the player is
                                                // active in statistics or secondary-weapon display
                                                // is on. In multi-base mode, the text also names the
                                                // team, taken from GetNameTeamById.
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    if (typereading == 0)
                                                        gameEvent.AddEvent(200, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, revivalText + playerInfo.Name, 1);
                                                    else
                                                        gameEvent.AddEvent(200, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, revivalText + playerInfo.Name + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")", 1);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    // Hidden path. The event is kept only when
                                                    // logAllEvents is 1; it is flagged 0 and has no team
                                                    // name.
                                                    gameEvent.AddEvent(200, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, revivalText + playerInfo.Name, 0);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                // For a revival, the key is stored last, after
                                                // counters, rules and events. The other cases store
                                                // it earlier, but always before the next packet is
                                                // read.
                                                playerInfo.times_events.Add(timeKey1, 1);
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                // Repeat note for a revival already applied. No
                                                // counter or device value is touched again.
                                                string repeatText = "";
                                                if (LangConf.trueload == 1)
                                                    repeatText = (LangConf.LanguageBase["reRevivalPlayer"] as string);
                                                else
                                                    repeatText = "Повторный пакет оживления игрока ";
                                                gameEvent.AddEvent(200, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, repeatText + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        case 205:
                                            // Ammo refill from the first record. The device's
                                            // hits, limit and battery are refreshed, and Value_1
                                            // is added to ClipsСompletionCount as a number of
                                            // clips.
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                                if (packetInfo.Battery_s > -1)
                                                {
                                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                }
                                                // Id_Killer receives the event code, so after a
                                                // device event it holds a code above 127 rather than
                                                // a player id. This also applies to cases 206 to 210
                                                // and 252.
                                                playerInfo.Device.Id_Killer = packetInfo.EventOrKiller_1;
                                                string refillText = "";
                                                string clipsText = "";
                                                if (LangConf.trueload == 1)
                                                {
                                                    refillText = (LangConf.LanguageBase["pbp1"] as string);
                                                    clipsText = (LangConf.LanguageBase["pbp2"] as string);
                                                }
                                                else
                                                {
                                                    refillText = "Пополнение боезапаса игрока ";
                                                    clipsText = " на кол-во обойм: ";
                                                }
                                                // The key is stored before the events are added, so
                                                // a failure while building text still marks this
                                                // time as used and the retry is dropped.
                                                playerInfo.times_events.Add(timeKey1, 1);
                                                // The clip count is added as it comes in the record.
                                                // The same Value_1 is shown at the end of the event
                                                // text.
                                                playerInfo.ClipsСompletionCount += (int)packetInfo.Value_1;
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    if (typereading == 0)
                                                        gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, refillText + playerInfo.Name + clipsText + packetInfo.Value_1.ToString(), 1);
                                                    else
                                                        gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, refillText + playerInfo.Name + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")" + clipsText + packetInfo.Value_1.ToString(), 1);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, refillText + playerInfo.Name + clipsText + packetInfo.Value_1.ToString(), 0);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                // Row highlight. It is set only when blinking is
                                                // enabled, the player is shown, and the serial has a
                                                // row in PlayersRow. MasBlinking is keyed by row
                                                // index and an existing entry is replaced, so a row
                                                // holds only its latest highlight. The triple
                                                // 212/240/209 is used for refill and life events,
                                                // and 211/211/211 for death-like events.
                                                if (EnabledBlinking == 1 && (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(playerInfo.Device.Serial))
                                                {
                                                    Blinking blinking = new Blinking();
                                                    blinking.IndexRow = Convert.ToInt32(PlayersRow[playerInfo.Device.Serial]);
                                                    blinking.ColorBase[0] = 212;
                                                    blinking.ColorBase[1] = 240;
                                                    blinking.ColorBase[2] = 209;
                                                    if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                        MasBlinking[blinking.IndexRow] = blinking;
                                                    else
                                                        MasBlinking.Add(blinking.IndexRow, blinking);
                                                }
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет пополнения обойм у игрока " + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Life refill from the first record. Value_1 is added to
                                        // СompletionLifesCount. For shown players, a damage value
                                        // is also derived and added to ReceivedDamage for both the
                                        // player and the team.
                                        case 206:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                                if (packetInfo.Battery_s > -1)
                                                {
                                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                }
                                                playerInfo.Device.Id_Killer = packetInfo.EventOrKiller_1;
                                                playerInfo.СompletionLifesCount += (int)packetInfo.Value_1;
                                                int damage = 0;
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    // When the device is at or past its limit, only the
                                                    // part of Value_1 that brought it there counts:
                                                    // HitsToDeath − (Hits − Value_1). For example, limit
                                                    // 10, hits 12 and value 5 give 10 − 7 = 3. Below the
                                                    // limit, the full Value_1 counts. The casts compare
                                                    // the two unsigned values as ulong.
                                                    if ((ulong)playerInfo.Device.Hits >= (ulong)playerInfo.Device.HitsToDeath)
                                                        damage = (int)playerInfo.Device.HitsToDeath - ((int)playerInfo.Device.Hits - packetInfo.Value_1);
                                                    else
                                                        damage = packetInfo.Value_1;
                                                    playerInfo.ReceivedDamage += damage;
                                                    teamInfo.ReceivedDamage += damage;
                                                }
                                                string playerText = "";
                                                string livesText = "";
                                                if (LangConf.trueload == 1)
                                                {
                                                    playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                    livesText = (LangConf.LanguageBase["addLifeApt"] as string);
                                                }
                                                else
                                                {
                                                    playerText = "Игрок ";
                                                    livesText = " получил дополнительные жизни в количестве: ";
                                                }
                                                // The key is stored after the counters but before
                                                // the event. A repeat of this packet then leaves
                                                // СompletionLifesCount and the damage totals
                                                // unchanged.
                                                playerInfo.times_events.Add(timeKey1, 1);
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    if (typereading == 0)
                                                        gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + livesText + packetInfo.Value_1.ToString(), 1);
                                                    else
                                                        gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")" + livesText + packetInfo.Value_1.ToString(), 1);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + livesText + packetInfo.Value_1.ToString(), 0);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                if (EnabledBlinking == 1 && (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(playerInfo.Device.Serial))
                                                {
                                                    Blinking blinking = new Blinking();
                                                    blinking.IndexRow = Convert.ToInt32(PlayersRow[playerInfo.Device.Serial]);
                                                    blinking.ColorBase[0] = 212;
                                                    blinking.ColorBase[1] = 240;
                                                    blinking.ColorBase[2] = 209;
                                                    if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                        MasBlinking[blinking.IndexRow] = blinking;
                                                    else
                                                        MasBlinking.Add(blinking.IndexRow, blinking);
                                                }
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет пополнения жизней аптечкой у игрока " + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Anomaly life refill from the first record. It changes
                                        // the same counters and derives damage in the same way as
                                        // the previous case; only the text and the shown amount
                                        // differ.
                                        case 207:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                                if (packetInfo.Battery_s > -1)
                                                {
                                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                }
                                                playerInfo.Device.Id_Killer = packetInfo.EventOrKiller_1;
                                                playerInfo.СompletionLifesCount += (int)packetInfo.Value_1;
                                                int damage = 0;
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    if ((ulong)playerInfo.Device.Hits >= (ulong)playerInfo.Device.HitsToDeath)
                                                        damage = (int)playerInfo.Device.HitsToDeath - ((int)playerInfo.Device.Hits - packetInfo.Value_1);
                                                    else
                                                        damage = packetInfo.Value_1;
                                                    playerInfo.ReceivedDamage += damage;
                                                    teamInfo.ReceivedDamage += damage;
                                                }
                                                int lives = 0;
                                                // The life count shown in the text is capped at
                                                // HitsToDeath. For example, Value_1 15 with limit 10
                                                // shows 10, while СompletionLifesCount above still
                                                // receives the full 15.
                                                if (packetInfo.Value_1 > (int)playerInfo.Device.HitsToDeath)
                                                    lives = (int)playerInfo.Device.HitsToDeath;
                                                else
                                                    lives = packetInfo.Value_1;
                                                playerInfo.times_events.Add(timeKey1, 1);
                                                string playerText = "";
                                                string livesText = "";
                                                if (LangConf.trueload == 1)
                                                {
                                                    playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                    livesText = (LangConf.LanguageBase["addLifeAnom"] as string);
                                                }
                                                else
                                                {
                                                    playerText = "Игрок ";
                                                    livesText = " получил дополнительные жизни аномалией в количестве: ";
                                                }
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    if (typereading == 0)
                                                        gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + livesText + lives.ToString(), 1);
                                                    else
                                                        gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")" + livesText + lives.ToString(), 1);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + livesText + lives.ToString(), 0);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                // This highlight needs is_ActiveInStat to be 1.
                                                // Secondary-weapon display alone does not trigger it
                                                // here.
                                                if (EnabledBlinking == 1 && playerInfo.Device.is_ActiveInStat == 1 && PlayersRow.ContainsKey(playerInfo.Device.Serial))
                                                {
                                                    Blinking blinking = new Blinking();
                                                    blinking.IndexRow = Convert.ToInt32(PlayersRow[playerInfo.Device.Serial]);
                                                    blinking.ColorBase[0] = 212;
                                                    blinking.ColorBase[1] = 240;
                                                    blinking.ColorBase[2] = 209;
                                                    if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                        MasBlinking[blinking.IndexRow] = blinking;
                                                    else
                                                        MasBlinking.Add(blinking.IndexRow, blinking);
                                                }
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(2, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет пополнения жизней аномалией у игрока " + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Bandage loss from the first record. Device hits are
                                        // refreshed and CalcAcuracy runs on them before the
                                        // battery update. No injury, death or revival counter
                                        // changes; only a type-1 event, the 211 highlight and
                                        // IsNeedUpd are set.
                                        case 208:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                                CalcAcuracy(playerInfo, teamInfo);
                                                if (packetInfo.Battery_s > -1)
                                                {
                                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                }
                                                playerInfo.Device.Id_Killer = packetInfo.EventOrKiller_1;
                                                playerInfo.times_events.Add(timeKey1, 1);
                                                string bandageText = "";
                                                string playerText = "";
                                                if (LangConf.trueload == 1)
                                                {
                                                    playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                    bandageText = " " + LangConf.LanguageBase["blade-dressings"];
                                                }
                                                else
                                                {
                                                    bandageText = " умер из-за потери связи с повязкой";
                                                    playerText = "Игрок ";
                                                }
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    if (typereading == 0)
                                                        gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + bandageText, 1);
                                                    else
                                                        gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")" + bandageText, 1);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + bandageText, 0);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                if (EnabledBlinking == 1 && (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(playerInfo.Device.Serial))
                                                {
                                                    Blinking blinking = new Blinking();
                                                    blinking.IndexRow = Convert.ToInt32(PlayersRow[playerInfo.Device.Serial]);
                                                    blinking.ColorBase[0] = 211;
                                                    blinking.ColorBase[1] = 211;
                                                    blinking.ColorBase[2] = 211;
                                                    if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                        MasBlinking[blinking.IndexRow] = blinking;
                                                    else
                                                        MasBlinking.Add(blinking.IndexRow, blinking);
                                                }
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет отвала повязки " + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Three explosion codes share one case. For shown players
                                        // it counts an injury and a death for player and team,
                                        // checks rule 5, and adds derived damage. The code then
                                        // decides only the text.
                                        case 209:
                                        case 242:
                                        case 244:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                                if (packetInfo.Battery_s > -1)
                                                {
                                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                }
                                                playerInfo.Device.Id_Killer = packetInfo.EventOrKiller_1;
                                                int damage = 0;
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    playerInfo.Injured++;
                                                    teamInfo.Injured++;
                                                    playerInfo.Deaths++;
                                                    teamInfo.Deaths++;
                                                    // Rule 5 gets the player's id_in_stat, not a count.
                                                    // It runs as soon as the death has been counted.
                                                    DeactivatePlayersForRules(5, playerInfo.id_in_stat);
                                                    if ((ulong)playerInfo.Device.Hits >= (ulong)playerInfo.Device.HitsToDeath)
                                                        damage = (int)playerInfo.Device.HitsToDeath - ((int)playerInfo.Device.Hits - packetInfo.Value_1);
                                                    else
                                                        damage = packetInfo.Value_1;
                                                    playerInfo.ReceivedDamage += damage;
                                                    teamInfo.ReceivedDamage += damage;
                                                }
                                                // The key is stored before the text is chosen.
                                                // CalcAcuracy below then sees the refreshed hits
                                                // together with the new death.
                                                playerInfo.times_events.Add(timeKey1, 1);
                                                string deathText = "";
                                                // The case serves several codes, so the text is
                                                // picked by code: 209, then 242, and anything else
                                                // gets the third wording. Each has its own fallback
                                                // string for when LanguageBase is not loaded.
                                                if (packetInfo.EventOrKiller_1 == 209)
                                                    deathText = (LangConf.trueload == 1) ? (LangConf.LanguageBase["MinaDeath"] as string) : "Подрыв на мине и смерть игрока ";
                                                else if (packetInfo.EventOrKiller_1 == 242)
                                                    deathText = (LangConf.trueload == 1) ? (LangConf.LanguageBase["BombaDeath"] as string) : "Подрыв бомбой и смерть игрока ";
                                                else
                                                    deathText = (LangConf.trueload == 1) ? (LangConf.LanguageBase["GranataDeath"] as string) : "Подрыв гранатой и смерть игрока ";
                                                CalcAcuracy(playerInfo, teamInfo);
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    if (typereading == 0)
                                                        gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, deathText + playerInfo.Name, 1);
                                                    else
                                                        gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, deathText + playerInfo.Name + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")", 1);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, deathText + playerInfo.Name, 0);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                if (EnabledBlinking == 1 && (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(playerInfo.Device.Serial))
                                                {
                                                    Blinking blinking = new Blinking();
                                                    blinking.IndexRow = Convert.ToInt32(PlayersRow[playerInfo.Device.Serial]);
                                                    blinking.ColorBase[0] = 211;
                                                    blinking.ColorBase[1] = 211;
                                                    blinking.ColorBase[2] = 211;
                                                    if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                        MasBlinking[blinking.IndexRow] = blinking;
                                                    else
                                                        MasBlinking.Add(blinking.IndexRow, blinking);
                                                }
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                // The repeat note follows the same code choice, but
                                                // always uses fixed text.
                                                string repeatText = "";
                                                if (packetInfo.EventOrKiller_1 == 209)
                                                    repeatText = "Повторный пакет подрыва на мине игрока ";
                                                else if (packetInfo.EventOrKiller_1 == 242)
                                                    repeatText = "Повторный пакет подрыва бомбой игрока ";
                                                else
                                                    repeatText = "Повторный пакет подрыва гранатой игрока ";
                                                gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, repeatText + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Kill from the first record. Device values are refreshed
                                        // and accuracy recomputed, but no death or injury counter
                                        // changes. The event is type 1 and the row gets the 211
                                        // highlight.
                                        case 210:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                                CalcAcuracy(playerInfo, teamInfo);
                                                if (packetInfo.Battery_s > -1)
                                                {
                                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                }
                                                playerInfo.Device.Id_Killer = packetInfo.EventOrKiller_1;
                                                playerInfo.times_events.Add(timeKey1, 1);
                                                string killedText = "";
                                                string playerText = "";
                                                if (LangConf.trueload == 1)
                                                {
                                                    playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                    killedText = (LangConf.LanguageBase["KilledTheRadioBase1"] as string);
                                                }
                                                else
                                                {
                                                    killedText = " убит инструктором";
                                                    playerText = "Игрок ";
                                                }
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    if (typereading == 0)
                                                        gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + killedText, 1);
                                                    else
                                                        gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")" + killedText, 1);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + killedText, 0);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                if (EnabledBlinking == 1 && (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(playerInfo.Device.Serial))
                                                {
                                                    Blinking blinking = new Blinking();
                                                    blinking.IndexRow = Convert.ToInt32(PlayersRow[playerInfo.Device.Serial]);
                                                    blinking.ColorBase[0] = 211;
                                                    blinking.ColorBase[1] = 211;
                                                    blinking.ColorBase[2] = 211;
                                                    if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                        MasBlinking[blinking.IndexRow] = blinking;
                                                    else
                                                        MasBlinking.Add(blinking.IndexRow, blinking);
                                                }
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет убийства игрока " + playerInfo.Name + " радиобазой", 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Revival through a spawn point. The counters and rule
                                        // checks are the same as for the other revival, but the
                                        // event text is built differently: here revivalText
                                        // already contains the name. In multi-base mode the team
                                        // name is inserted, and then the suffix is appended.
                                        case 241:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.Revival++;
                                                teamInfo.Revival++;
                                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                                if (packetInfo.Battery_s > -1)
                                                {
                                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                }
                                                string revivalText = "";
                                                if (LangConf.trueload == 1)
                                                    revivalText = (LangConf.LanguageBase["RevivalPlayer"] as string) + " " + playerInfo.Name;
                                                else
                                                    revivalText = "Оживление игрока " + playerInfo.Name;
                                                if (typereading == 1)
                                                    revivalText = revivalText + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")";
                                                // The LogFull line is built before the suffix is
                                                // appended, so the log line does not carry it.
                                                logLine = string.Concat(new object[] { revivalText, " (", playerInfo.Device.Id, "): ", DateTime.Now.ToString() });
                                                if (LangConf.trueload == 1)
                                                    revivalText = revivalText + " " + LangConf.LanguageBase["RevivalPlayerTV"];
                                                else
                                                    revivalText += " точкой возрождения";
                                                LogFull.Add(logLine);
                                                BlinkingNormalizeForChangeBaseColor(Convert.ToInt32(PlayersRow[playerInfo.Device.Serial]), 1);
                                                CalcAcuracy(playerInfo, teamInfo);
                                                DeactivatePlayersForRules(3, (int)teamInfo.Revival);
                                                DeactivatePlayersForRules(4, (int)playerInfo.Revival);
                                                playerInfo.IsNeedUpd = true;
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    // revivalText already holds the name, team and
                                                    // suffix, so the event uses it as is.
                                                    gameEvent.AddEvent(200, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, revivalText, 1);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    gameEvent.AddEvent(200, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, revivalText, 0);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                playerInfo.times_events.Add(timeKey1, 1);
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                string repeatText = "";
                                                if (LangConf.trueload == 1)
                                                    repeatText = (LangConf.LanguageBase["reRevivalPlayer"] as string);
                                                else
                                                    repeatText = "Повторный пакет оживления игрока ";
                                                gameEvent.AddEvent(200, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, repeatText + playerInfo.Name + " точкой возрождения", 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Reload. One spent clip and Value_1 cartridges are
                                        // counted for player and team, and accuracy is recomputed.
                                        // No device or battery values are copied. The event is
                                        // always added with flag 1, whether or not the player is
                                        // shown.
                                        case 243:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.CountExpendedClips++;
                                                teamInfo.CountExpendedClips++;
                                                playerInfo.CountSpentCartridges += packetInfo.Value_1;
                                                teamInfo.CountSpentCartridges += packetInfo.Value_1;
                                                CalcAcuracy(playerInfo, teamInfo);
                                                playerInfo.times_events.Add(timeKey1, 1);
                                                playerInfo.IsNeedUpd = true;
                                                if (LangConf.trueload == 1)
                                                {
                                                    string rechargeText = LangConf.LanguageBase["rechargeplayer"] as string;
                                                    gameEvent.AddEvent(243, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, rechargeText + playerInfo.Name, 1);
                                                }
                                                else
                                                {
                                                    gameEvent.AddEvent(243, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Перезарядка у игрока " + playerInfo.Name, 1);
                                                }
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(243, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет перезарядки игрока " + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Radiation from the first record. Device values are
                                        // refreshed, and for shown players the record decides
                                        // death or injury. The local died then picks the event
                                        // type, the text and the highlight colour.
                                        case 252:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                                if (packetInfo.Battery_s > -1)
                                                {
                                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                }
                                                playerInfo.Device.Id_Killer = packetInfo.EventOrKiller_1;
                                                int damage = 0;
                                                int died = 0;
                                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    // When hits have reached the limit, the player dies:
                                                    // the damage is the part that crossed the limit,
                                                    // deaths rise and rule 5 runs. For example, limit
                                                    // 10, hits 10 and value 4 give 10 − 6 = 4. With hits
                                                    // 6 instead, the full 4 counts as damage and one
                                                    // injury is recorded.
                                                    if ((ulong)playerInfo.Device.Hits >= (ulong)playerInfo.Device.HitsToDeath)
                                                    {
                                                        damage = (int)playerInfo.Device.HitsToDeath - ((int)playerInfo.Device.Hits - packetInfo.Value_1);
                                                        playerInfo.ReceivedDamage += damage;
                                                        teamInfo.ReceivedDamage += damage;
                                                        died = 1;
                                                        playerInfo.Deaths++;
                                                        teamInfo.Deaths++;
                                                        DeactivatePlayersForRules(5, playerInfo.id_in_stat);
                                                    }
                                                    else
                                                    {
                                                        damage = packetInfo.Value_1;
                                                        playerInfo.ReceivedDamage += damage;
                                                        teamInfo.ReceivedDamage += damage;
                                                        died = 0;
                                                        playerInfo.Injured++;
                                                        teamInfo.Injured++;
                                                    }
                                                }
                                                playerInfo.times_events.Add(timeKey1, 1);
                                                string playerText = "";
                                                string diedDamageText = "";
                                                string diedText = "";
                                                string damageText = "";
                                                if (LangConf.trueload == 1)
                                                {
                                                    playerText = LangConf.LanguageBase["gamer1"] as string;
                                                    diedDamageText = LangConf.LanguageBase["radiacia1"] as string;
                                                    diedText = LangConf.LanguageBase["radiacia2"] as string;
                                                    damageText = LangConf.LanguageBase["radiacia3"] as string;
                                                }
                                                else
                                                {
                                                    playerText = "Игрок ";
                                                    diedDamageText = " подвергся воздействию радиации, получил ущерб ";
                                                    diedText = " и умер";
                                                    damageText = " подвергся воздействию радиации и получил ущерб: ";
                                                }
                                                // For hidden players died stays 0, so when
                                                // logAllEvents is 1 they get the plain damage text,
                                                // even when hits reached the limit.
                                                if (died == 1)
                                                {
                                                    if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if (typereading == 0)
                                                            gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + diedDamageText + packetInfo.Value_1.ToString() + diedText, 1);
                                                        else
                                                            gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")" + diedDamageText + packetInfo.Value_1.ToString() + diedText, 1);
                                                        AllEventsCalc.Add(gameEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + diedDamageText + packetInfo.Value_1.ToString() + diedText, 0);
                                                        AllEventsCalc.Add(gameEvent);
                                                    }
                                                }
                                                else if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                {
                                                    if (typereading == 0)
                                                        gameEvent.AddEvent(0, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + damageText + packetInfo.Value_1.ToString(), 1);
                                                    else
                                                        gameEvent.AddEvent(0, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + " (" + GetNameTeamById(playerInfo.Device.Id_Team) + ")" + damageText + packetInfo.Value_1.ToString(), 1);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    gameEvent.AddEvent(0, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + damageText + packetInfo.Value_1.ToString(), 0);
                                                    AllEventsCalc.Add(gameEvent);
                                                }
                                                if (EnabledBlinking == 1 && (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(playerInfo.Device.Serial))
                                                {
                                                    Blinking blinking = new Blinking();
                                                    blinking.IndexRow = Convert.ToInt32(PlayersRow[playerInfo.Device.Serial]);
                                                    // The colour follows died: 211 triples for a death,
                                                    // 212/240/209 for a survived dose.
                                                    if (died == 1)
                                                    {
                                                        blinking.ColorBase[0] = 211;
                                                        blinking.ColorBase[1] = 211;
                                                        blinking.ColorBase[2] = 211;
                                                    }
                                                    else
                                                    {
                                                        blinking.ColorBase[0] = 212;
                                                        blinking.ColorBase[1] = 240;
                                                        blinking.ColorBase[2] = 209;
                                                    }
                                                    if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                        MasBlinking[blinking.IndexRow] = blinking;
                                                    else
                                                        MasBlinking.Add(blinking.IndexRow, blinking);
                                                }
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(1, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет воздействия радиации на игрока " + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Mode change. Value_1 is the new state: 3 gives the
                                        // zombie text and any other value the human text. The
                                        // event is always stored with its shown flag, even when
                                        // logAllEvents is 0. is_zombie_regim is set to 1 and stays
                                        // set, and ChanchgeTeamAtPlayer receives the state.
                                        case 217:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                int newState = packetInfo.Value_1;
                                                playerInfo.times_events.Add(timeKey1, 1);
                                                string playerText = "";
                                                string zombieText = "";
                                                string humanText = "";
                                                if (LangConf.trueload == 1)
                                                {
                                                    playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                    zombieText = (LangConf.LanguageBase["rzombie_1"] as string);
                                                    humanText = (LangConf.LanguageBase["rzombie_2"] as string);
                                                }
                                                else
                                                {
                                                    playerText = "Игрок ";
                                                    zombieText = " стал зомби";
                                                    humanText = " стал человеком";
                                                }
                                                // shown is the same visibility test the other cases
                                                // use, passed straight to AddEvent as its last
                                                // argument.
                                                int shown = (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) ? 1 : 0;
                                                if (newState == 3)
                                                    gameEvent.AddEvent(217, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + zombieText, shown);
                                                else
                                                    gameEvent.AddEvent(217, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, playerText + playerInfo.Name + humanText, shown);
                                                AllEventsCalc.Add(gameEvent);
                                                is_zombie_regim = 1;
                                                ChanchgeTeamAtPlayer(playerInfo, newState);
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(217, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет смены режима игрока " + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Pause on. Only is_pause and IsNeedUpd change, and no key
                                        // is stored, so each copy of the packet sets the same
                                        // value again. That causes no change, because the value is
                                        // fixed.
                                        case 222:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.is_pause = 1;
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(222, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет постановки на паузу игрока " + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        // Pause off, mirroring the previous case. Its repeat note
                                        // is filed with code 222.
                                        case 223:
                                            if (!playerInfo.times_events.ContainsKey(timeKey1))
                                            {
                                                playerInfo.is_pause = 0;
                                                playerInfo.IsNeedUpd = true;
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                gameEvent.AddEvent(222, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, "Повторный пакет снятия с паузы игрока " + playerInfo.Name, 0);
                                                AllEventsCalc.Add(gameEvent);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    // Leaves the player loop after a device event, so the hit path
                                    // below only handles codes 127 and lower.
                                    break;
                                }
                                // Repeat check for the hit path. A repeated hit ends processing of
                                // this record. When logAllEvents is 1, the raw packet is kept in
                                // NotNormalState and a repeat note is filled in with the record's
                                // hits, limit, value and code.
                                if (playerInfo.times_events.ContainsKey(timeKey1))
                                {
                                    if (logAllEvents == 1)
                                    {
                                        NotNormalState.Add(packetInfo);
                                        gameEvent.AddEvent(0, playerInfo.id_in_stat, playerInfo.Name, DateTime.Now, (int)packetInfo.Hits_1, (int)packetInfo.Hits_to_death_1, (int)packetInfo.Value_1, (int)packetInfo.EventOrKiller_1, "Повторный пакет попадания (уже обрабатывался) в " + playerInfo.Name, 0);
                                    }
                                    break;
                                }
                                // The key is stored before the checkpoint and friendly-fire
                                // checks. A resent copy of a checkpoint hit or an ignored hit is
                                // therefore also treated as a repeat.
                                playerInfo.times_events.Add(timeKey1, 1);
                                // Codes 70 to 79 are handed whole to CheckpointHitHandling. The
                                // call for the first record passes true, and the call for the
                                // second record passes false. Nothing below runs for these codes.
                                if (packetInfo.EventOrKiller_1 >= 70 && packetInfo.EventOrKiller_1 <= 79)
                                {
                                    CheckpointHitHandling(teamInfo, playerInfo, packetInfo, true);
                                    break;
                                }
                                // Device state from the record: hits, limit, shooter id and
                                // shooter team. These values stay even when the hit is ignored
                                // just below.
                                playerInfo.Device.HitsToDeath = (int)packetInfo.Hits_to_death_1;
                                playerInfo.Device.Hits = (int)packetInfo.Hits_1;
                                playerInfo.Device.Id_Killer = packetInfo.EventOrKiller_1;
                                playerInfo.Device.idteam_killer = packetInfo.idteam_killer1;
                                // With IgnoreBeingHitByPlayersOnYourTeam set, a hit from the
                                // player's own team stops here. Device values and the key are
                                // already updated, but no battery level, counter, damage, event or
                                // death is recorded.
                                if (IgnoreBeingHitByPlayersOnYourTeam && playerInfo.Device.Id_Team == playerInfo.Device.idteam_killer)
                                    break;
                                // Unlike the device-event cases, both battery levels must be
                                // non-negative here before they are copied.
                                if (packetInfo.Battery_s > -1 && packetInfo.Battery_p > -1)
                                {
                                    playerInfo.Device.BatteryLevel_s = packetInfo.Battery_s;
                                    playerInfo.Device.BatteryLevel_p = packetInfo.Battery_p;
                                }
                                int hitDamage = 0;
                                // Hit damage uses the same derivation but is clamped at 0. For
                                // example, limit 10, hits 20 and value 5 give 10 − 15 = −5, stored
                                // as 0. Injured counts every hit, including the fatal one.
                                if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                {
                                    playerInfo.Injured++;
                                    teamInfo.Injured++;
                                    if ((ulong)playerInfo.Device.Hits >= (ulong)playerInfo.Device.HitsToDeath)
                                    {
                                        hitDamage = (int)playerInfo.Device.HitsToDeath - ((int)playerInfo.Device.Hits - packetInfo.Value_1);
                                        if (hitDamage < 0)
                                            hitDamage = 0;
                                    }
                                    else
                                    {
                                        hitDamage = packetInfo.Value_1;
                                    }
                                    playerInfo.ReceivedDamage += hitDamage;
                                    teamInfo.ReceivedDamage += hitDamage;
                                }
                                // CalculateHitGamers gets the player, the derived damage, the raw
                                // Value_1 and this record's gameEvent. If TypeEvent is still
                                // negative afterwards, the event is not stored, and the break also
                                // skips the death and frag steps.
                                CalculateHitGamers(playerInfo, hitDamage, packetInfo.Value_1, gameEvent);
                                // The shooter is looked up by id and team. The result is null when
                                // no player matches, and it is passed on to UpdatePlayersFrags as
                                // it is.
                                PlayerInfo killerPlayer = GetPlayerForIdAndIdTeam(playerInfo.Device.Id_Killer, playerInfo.Device.idteam_killer);
                                if (gameEvent.TypeEvent < 0)
                                    break;
                                AllEventsCalc.Add(gameEvent);
                                // A death is counted when hits have reached the limit. For
                                // example, limit 10 and hits 10 give 0. Death counters and rule 5
                                // apply only to shown players, but UpdatePlayersFrags runs for
                                // every dead player.
                                if ((int)playerInfo.Device.HitsToDeath - (int)playerInfo.Device.Hits <= 0)
                                {
                                    if (playerInfo.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                    {
                                        playerInfo.Deaths++;
                                        teamInfo.Deaths++;
                                        DeactivatePlayersForRules(5, playerInfo.id_in_stat);
                                    }
                                    UpdatePlayersFrags(playerInfo, killerPlayer);
                                }
                                playerInfo.IsNeedUpd = true;
                                break;
                            }
                            // The second record runs after the first one's player loop in each
                            // scanned team. It looks for the same Id_device_1 and labtrans. In
                            // teams scanned before the player's team it matches nothing. It still
                            // runs after the first record's hit path broke out early.
                            if (packetInfo.EventOrKiller_2 != 0)
                            {
                                // The stage marker carries the second record's code, so errors in
                                // this part can be told apart from first-record errors.
                                MyStrErr2 = "10-" + packetInfo.EventOrKiller_2.ToString();
                                foreach (object playerObj in teamInfo.MassPlayers)
                                {
                                    PlayerInfo secondPlayer = playerObj as PlayerInfo;
                                    if (packetInfo.Id_device_1 != secondPlayer.Device.Id || packetInfo.labtrans != secondPlayer.Device.labtrans)
                                        continue;
                                    playerFound = true;
                                    GameEvent secondEvent = new GameEvent();
                                    // timeKey2 packs the second record's clock in the same way as
                                    // the first key. pauseKey repeats the first record's key and
                                    // is used only by the pause cases.
                                    int timeKey2 = 65536 * packetInfo.Time_hour_2 + 256 * packetInfo.Time_min_2 + packetInfo.Time_sec_2;
                                    int pauseKey = 65536 * packetInfo.Time_hour_1 + 256 * packetInfo.Time_min_1 + packetInfo.Time_sec_1;
                                    // Same split as for the first record, reading the *_2 fields:
                                    // Hits_2, Hits_to_death_2 and Value_2. Battery levels are
                                    // shared by both records.
                                    if (packetInfo.EventOrKiller_2 > 127)
                                    {
                                        switch (packetInfo.EventOrKiller_2)
                                        {
                                            // Second-record revival. Unlike the first record, the
                                            // event is added before accuracy and the rule checks
                                            // run. The key is still stored last.
                                            case 200:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Revival++;
                                                    teamInfo.Revival++;
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    string revivalText = "";
                                                    if (LangConf.trueload == 1)
                                                        revivalText = (LangConf.LanguageBase["RevivalPlayer"] as string);
                                                    else
                                                        revivalText = "Оживление игрока ";
                                                    logLine = string.Concat(new object[] { revivalText, secondPlayer.Name, " (", secondPlayer.Device.Id, "): ", DateTime.Now.ToString() });
                                                    LogFull.Add(logLine);
                                                    BlinkingNormalizeForChangeBaseColor(Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]), 1);
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if (typereading == 0)
                                                            secondEvent.AddEvent(200, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, revivalText + secondPlayer.Name, 1);
                                                        else
                                                            secondEvent.AddEvent(200, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, revivalText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")", 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        secondEvent.AddEvent(200, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, revivalText + secondPlayer.Name, 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    // The rule checks see the team total after this
                                                    // revival. The first record of the same packet may
                                                    // already have raised it.
                                                    CalcAcuracy(secondPlayer, teamInfo);
                                                    DeactivatePlayersForRules(3, (int)teamInfo.Revival);
                                                    DeactivatePlayersForRules(4, (int)secondPlayer.Revival);
                                                    secondPlayer.IsNeedUpd = true;
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(200, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет оживления игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record clip refill. Value_2 is added to
                                            // ClipsСompletionCount and also shown in the text.
                                            case 205:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    secondPlayer.Device.Id_Killer = packetInfo.EventOrKiller_2;
                                                    secondPlayer.ClipsСompletionCount += (int)packetInfo.Value_2;
                                                    string refillText = "";
                                                    string clipsText = "";
                                                    if (LangConf.trueload == 1)
                                                    {
                                                        refillText = (LangConf.LanguageBase["pbp1"] as string);
                                                        clipsText = (LangConf.LanguageBase["pbp2"] as string);
                                                    }
                                                    else
                                                    {
                                                        refillText = "Пополнение боезапаса игрока ";
                                                        clipsText = " на кол-во обойм: ";
                                                    }
                                                    // The key is stored before the events, as in the
                                                    // first record's refill.
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if (typereading == 0)
                                                            secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, refillText + secondPlayer.Name + clipsText + packetInfo.Value_2.ToString(), 1);
                                                        else
                                                            secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, refillText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")" + clipsText + packetInfo.Value_2.ToString(), 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, refillText + secondPlayer.Name + clipsText + packetInfo.Value_2.ToString(), 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    if (EnabledBlinking == 1 && (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(secondPlayer.Device.Serial))
                                                    {
                                                        Blinking blinking = new Blinking();
                                                        blinking.IndexRow = Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]);
                                                        blinking.ColorBase[0] = 212;
                                                        blinking.ColorBase[1] = 240;
                                                        blinking.ColorBase[2] = 209;
                                                        if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                            MasBlinking[blinking.IndexRow] = blinking;
                                                        else
                                                            MasBlinking.Add(blinking.IndexRow, blinking);
                                                    }
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет пополнения обойм у игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record life refill. Damage comes from Hits_2,
                                            // Hits_to_death_2 and Value_2 by the same rule. For
                                            // example, limit 8, hits 9 and value 3 give 8 − 6 = 2.
                                            case 206:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    secondPlayer.Device.Id_Killer = packetInfo.EventOrKiller_2;
                                                    secondPlayer.СompletionLifesCount += (int)packetInfo.Value_2;
                                                    int damage = 0;
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if ((ulong)secondPlayer.Device.Hits >= (ulong)secondPlayer.Device.HitsToDeath)
                                                            damage = (int)secondPlayer.Device.HitsToDeath - ((int)secondPlayer.Device.Hits - packetInfo.Value_2);
                                                        else
                                                            damage = packetInfo.Value_2;
                                                        secondPlayer.ReceivedDamage += damage;
                                                        teamInfo.ReceivedDamage += damage;
                                                    }
                                                    string playerText = "";
                                                    string livesText = "";
                                                    if (LangConf.trueload == 1)
                                                    {
                                                        playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                        livesText = (LangConf.LanguageBase["addLifeApt"] as string);
                                                    }
                                                    else
                                                    {
                                                        playerText = "Игрок ";
                                                        livesText = " получил дополнительные жизни в количестве: ";
                                                    }
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if (typereading == 0)
                                                            secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + livesText + packetInfo.Value_2.ToString(), 1);
                                                        else
                                                            secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")" + livesText + packetInfo.Value_2.ToString(), 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        // The hidden-path text here is fixed wording rather
                                                        // than the localized strings used on the visible
                                                        // path.
                                                        secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Игрок " + secondPlayer.Name + " получил дополнительные жизни аптечкой в количестве: " + packetInfo.Value_2.ToString(), 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    if (EnabledBlinking == 1 && (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(secondPlayer.Device.Serial))
                                                    {
                                                        Blinking blinking = new Blinking();
                                                        blinking.IndexRow = Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]);
                                                        blinking.ColorBase[0] = 212;
                                                        blinking.ColorBase[1] = 240;
                                                        blinking.ColorBase[2] = 209;
                                                        if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                            MasBlinking[blinking.IndexRow] = blinking;
                                                        else
                                                            MasBlinking.Add(blinking.IndexRow, blinking);
                                                    }
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет пополнения жизней аптечкой у игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record anomaly refill. The shown life count
                                            // is capped at the second record's limit: Value_2 8
                                            // with limit 5 shows 5, while the counter adds 8.
                                            case 207:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    secondPlayer.Device.Id_Killer = packetInfo.EventOrKiller_2;
                                                    secondPlayer.СompletionLifesCount += (int)packetInfo.Value_2;
                                                    int damage = 0;
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if ((ulong)secondPlayer.Device.Hits >= (ulong)secondPlayer.Device.HitsToDeath)
                                                            damage = (int)secondPlayer.Device.HitsToDeath - ((int)secondPlayer.Device.Hits - packetInfo.Value_2);
                                                        else
                                                            damage = packetInfo.Value_2;
                                                        secondPlayer.ReceivedDamage += damage;
                                                        teamInfo.ReceivedDamage += damage;
                                                    }
                                                    string playerText = "";
                                                    string livesText = "";
                                                    if (LangConf.trueload == 1)
                                                    {
                                                        playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                        livesText = (LangConf.LanguageBase["addLifeAnom"] as string);
                                                    }
                                                    else
                                                    {
                                                        playerText = "Игрок ";
                                                        livesText = " получил дополнительные жизни аномалией в количестве: ";
                                                    }
                                                    int lives = 0;
                                                    if (packetInfo.Value_2 > (int)secondPlayer.Device.HitsToDeath)
                                                        lives = (int)secondPlayer.Device.HitsToDeath;
                                                    else
                                                        lives = packetInfo.Value_2;
                                                    // The key is stored before the events. Only the
                                                    // capped value appears in the text.
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if (typereading == 0)
                                                            secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + livesText + lives.ToString(), 1);
                                                        else
                                                            secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")" + livesText + lives.ToString(), 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Игрок " + secondPlayer.Name + " получил дополнительные жизни аномалией в количестве: " + lives.ToString(), 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    if (EnabledBlinking == 1 && (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(secondPlayer.Device.Serial))
                                                    {
                                                        Blinking blinking = new Blinking();
                                                        blinking.IndexRow = Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]);
                                                        blinking.ColorBase[0] = 212;
                                                        blinking.ColorBase[1] = 240;
                                                        blinking.ColorBase[2] = 209;
                                                        if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                            MasBlinking[blinking.IndexRow] = blinking;
                                                        else
                                                            MasBlinking.Add(blinking.IndexRow, blinking);
                                                    }
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(2, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет пополнения жизней аномалией у игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record bandage loss. Accuracy runs on the new
                                            // hits before the battery update. No counters change.
                                            case 208:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    CalcAcuracy(secondPlayer, teamInfo);
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    secondPlayer.Device.Id_Killer = packetInfo.EventOrKiller_2;
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    string bandageText = "";
                                                    string playerText = "";
                                                    if (LangConf.trueload == 1)
                                                    {
                                                        playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                        bandageText = " " + LangConf.LanguageBase["blade-dressings"];
                                                    }
                                                    else
                                                    {
                                                        bandageText = " умер из-за потери связи с повязкой";
                                                        playerText = "Игрок ";
                                                    }
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if (typereading == 0)
                                                            secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + bandageText, 1);
                                                        else
                                                            secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")" + bandageText, 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + bandageText, 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    if (EnabledBlinking == 1 && (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(secondPlayer.Device.Serial))
                                                    {
                                                        Blinking blinking = new Blinking();
                                                        blinking.IndexRow = Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]);
                                                        blinking.ColorBase[0] = 211;
                                                        blinking.ColorBase[1] = 211;
                                                        blinking.ColorBase[2] = 211;
                                                        if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                            MasBlinking[blinking.IndexRow] = blinking;
                                                        else
                                                            MasBlinking.Add(blinking.IndexRow, blinking);
                                                    }
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет отвала повязки " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record mine explosion. This case has its own
                                            // branch here, while the two other explosion codes
                                            // share a case further down.
                                            case 209:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    secondPlayer.Device.Id_Killer = packetInfo.EventOrKiller_2;
                                                    int damage = 0;
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        secondPlayer.Injured++;
                                                        teamInfo.Injured++;
                                                        secondPlayer.Deaths++;
                                                        teamInfo.Deaths++;
                                                        DeactivatePlayersForRules(5, secondPlayer.id_in_stat);
                                                        if ((ulong)secondPlayer.Device.Hits >= (ulong)secondPlayer.Device.HitsToDeath)
                                                            damage = (int)secondPlayer.Device.HitsToDeath - ((int)secondPlayer.Device.Hits - packetInfo.Value_2);
                                                        else
                                                            damage = packetInfo.Value_2;
                                                        secondPlayer.ReceivedDamage += damage;
                                                        teamInfo.ReceivedDamage += damage;
                                                    }
                                                    // Accuracy is recomputed after the injury, death and
                                                    // damage updates, so it reflects this death.
                                                    CalcAcuracy(secondPlayer, teamInfo);
                                                    string deathText = "";
                                                    if (LangConf.trueload == 1)
                                                        deathText = LangConf.LanguageBase["MinaDeath"] as string;
                                                    else
                                                        deathText = "Подрыв на мине и смерть игрока ";
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if (typereading == 0)
                                                            secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, deathText + secondPlayer.Name, 1);
                                                        else
                                                            secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, deathText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")", 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        // The hidden-path text is fixed wording, independent
                                                        // of LanguageBase.
                                                        secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Подрыв на мине и смерть игрока " + secondPlayer.Name, 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    if (EnabledBlinking == 1 && (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(secondPlayer.Device.Serial))
                                                    {
                                                        Blinking blinking = new Blinking();
                                                        blinking.IndexRow = Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]);
                                                        blinking.ColorBase[0] = 211;
                                                        blinking.ColorBase[1] = 211;
                                                        blinking.ColorBase[2] = 211;
                                                        if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                            MasBlinking[blinking.IndexRow] = blinking;
                                                        else
                                                            MasBlinking.Add(blinking.IndexRow, blinking);
                                                    }
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет подрыва на мине игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record kill. No counters change; device
                                            // values, accuracy, event and highlight are updated.
                                            case 210:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    CalcAcuracy(secondPlayer, teamInfo);
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    secondPlayer.Device.Id_Killer = packetInfo.EventOrKiller_2;
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    string killedText = "";
                                                    string playerText = "";
                                                    if (LangConf.trueload == 1)
                                                    {
                                                        playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                        killedText = (LangConf.LanguageBase["KilledTheRadioBase1"] as string);
                                                    }
                                                    else
                                                    {
                                                        killedText = " убит инструктором";
                                                        playerText = "Игрок ";
                                                    }
                                                    // The visible event here needs is_ActiveInStat to be
                                                    // 1. The highlight below also accepts
                                                    // secondary-weapon display.
                                                    if (secondPlayer.Device.is_ActiveInStat == 1)
                                                    {
                                                        if (typereading == 0)
                                                            secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + killedText, 1);
                                                        else
                                                            secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")" + killedText, 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + killedText, 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    if (EnabledBlinking == 1 && (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(secondPlayer.Device.Serial))
                                                    {
                                                        Blinking blinking = new Blinking();
                                                        blinking.IndexRow = Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]);
                                                        blinking.ColorBase[0] = 211;
                                                        blinking.ColorBase[1] = 211;
                                                        blinking.ColorBase[2] = 211;
                                                        if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                            MasBlinking[blinking.IndexRow] = blinking;
                                                        else
                                                            MasBlinking.Add(blinking.IndexRow, blinking);
                                                    }
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет убийства игрока " + secondPlayer.Name + " радиобазой", 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record spawn revival. revivalText does not
                                            // yet contain the name. The suffix comes first and the
                                            // team name after it, and the name is appended only
                                            // when the event is added.
                                            case 241:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Revival++;
                                                    teamInfo.Revival++;
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    string revivalText = "";
                                                    if (LangConf.trueload == 1)
                                                        revivalText = (LangConf.LanguageBase["RevivalPlayer"] as string);
                                                    else
                                                        revivalText = "Оживление игрока ";
                                                    // As with the first record, the log line is built
                                                    // before the suffix.
                                                    logLine = string.Concat(new object[] { revivalText, secondPlayer.Name, " (", secondPlayer.Device.Id, "): ", DateTime.Now.ToString() });
                                                    if (LangConf.trueload == 1)
                                                        revivalText = revivalText + " " + LangConf.LanguageBase["RevivalPlayerTV"];
                                                    else
                                                        revivalText += " точкой возрождения";
                                                    if (typereading == 1)
                                                        revivalText = revivalText + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")";
                                                    LogFull.Add(logLine);
                                                    BlinkingNormalizeForChangeBaseColor(Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]), 1);
                                                    CalcAcuracy(secondPlayer, teamInfo);
                                                    DeactivatePlayersForRules(3, (int)teamInfo.Revival);
                                                    DeactivatePlayersForRules(4, (int)secondPlayer.Revival);
                                                    secondPlayer.IsNeedUpd = true;
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        secondEvent.AddEvent(200, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, revivalText + secondPlayer.Name, 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        secondEvent.AddEvent(200, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, revivalText + secondPlayer.Name, 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    string repeatText = "";
                                                    if (LangConf.trueload == 1)
                                                        repeatText = (LangConf.LanguageBase["reRevivalPlayer"] as string);
                                                    else
                                                        repeatText = "Повторный пакет оживления игрока ";
                                                    secondEvent.AddEvent(200, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, repeatText + secondPlayer.Name + " точкой возрождения", 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record bomb or grenade. The text is picked by
                                            // code, while counters and damage are the same as for
                                            // the mine.
                                            case 242:
                                            case 244:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    secondPlayer.Device.Id_Killer = packetInfo.EventOrKiller_2;
                                                    int damage = 0;
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        secondPlayer.Injured++;
                                                        teamInfo.Injured++;
                                                        secondPlayer.Deaths++;
                                                        teamInfo.Deaths++;
                                                        DeactivatePlayersForRules(5, secondPlayer.id_in_stat);
                                                        if ((ulong)secondPlayer.Device.Hits >= (ulong)secondPlayer.Device.HitsToDeath)
                                                            damage = (int)secondPlayer.Device.HitsToDeath - ((int)secondPlayer.Device.Hits - packetInfo.Value_2);
                                                        else
                                                            damage = packetInfo.Value_2;
                                                        secondPlayer.ReceivedDamage += damage;
                                                        teamInfo.ReceivedDamage += damage;
                                                    }
                                                    // The key is stored before the text and accuracy
                                                    // steps.
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    string deathText = "";
                                                    if (packetInfo.EventOrKiller_2 == 242)
                                                        deathText = (LangConf.trueload == 1) ? (LangConf.LanguageBase["BombaDeath"] as string) : "Подрыв бомбой и смерть игрока ";
                                                    else
                                                        deathText = (LangConf.trueload == 1) ? (LangConf.LanguageBase["GranataDeath"] as string) : "Подрыв гранатой и смерть игрока ";
                                                    CalcAcuracy(secondPlayer, teamInfo);
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if (typereading == 0)
                                                            secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, deathText + secondPlayer.Name, 1);
                                                        else
                                                            secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, deathText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")", 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, deathText + secondPlayer.Name, 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    if (EnabledBlinking == 1 && (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(secondPlayer.Device.Serial))
                                                    {
                                                        Blinking blinking = new Blinking();
                                                        blinking.IndexRow = Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]);
                                                        blinking.ColorBase[0] = 211;
                                                        blinking.ColorBase[1] = 211;
                                                        blinking.ColorBase[2] = 211;
                                                        if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                            MasBlinking[blinking.IndexRow] = blinking;
                                                        else
                                                            MasBlinking.Add(blinking.IndexRow, blinking);
                                                    }
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    // The repeat note uses the bomb wording for both
                                                    // codes.
                                                    secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет подрыва бомбой игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record reload. Value_2 cartridges and one
                                            // clip are counted, and the event is always flagged 1.
                                            case 243:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.CountExpendedClips++;
                                                    teamInfo.CountExpendedClips++;
                                                    secondPlayer.CountSpentCartridges += packetInfo.Value_2;
                                                    teamInfo.CountSpentCartridges += packetInfo.Value_2;
                                                    CalcAcuracy(secondPlayer, teamInfo);
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    secondPlayer.IsNeedUpd = true;
                                                    if (LangConf.trueload == 1)
                                                    {
                                                        string rechargeText = LangConf.LanguageBase["rechargeplayer"] as string;
                                                        secondEvent.AddEvent(243, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, rechargeText + secondPlayer.Name, 1);
                                                    }
                                                    else
                                                    {
                                                        secondEvent.AddEvent(243, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Перезарядка у игрока " + secondPlayer.Name, 1);
                                                    }
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(243, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет перезарядки игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record radiation. The death-or-injury rule is
                                            // the same as for the first record, but the highlight
                                            // below always uses the 211 triple.
                                            case 252:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                                    if (packetInfo.Battery_s > -1)
                                                    {
                                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                                    }
                                                    secondPlayer.Device.Id_Killer = packetInfo.EventOrKiller_2;
                                                    int damage = 0;
                                                    int died = 0;
                                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        // For example, limit 6, hits 7 and value 3 give 6 −
                                                        // 4 = 2 damage and a death. With hits 4, all 3 count
                                                        // as damage and one injury is recorded.
                                                        if ((ulong)secondPlayer.Device.Hits >= (ulong)secondPlayer.Device.HitsToDeath)
                                                        {
                                                            damage = (int)secondPlayer.Device.HitsToDeath - ((int)secondPlayer.Device.Hits - packetInfo.Value_2);
                                                            secondPlayer.ReceivedDamage += damage;
                                                            teamInfo.ReceivedDamage += damage;
                                                            died = 1;
                                                            secondPlayer.Deaths++;
                                                            teamInfo.Deaths++;
                                                            DeactivatePlayersForRules(5, secondPlayer.id_in_stat);
                                                        }
                                                        else
                                                        {
                                                            damage = packetInfo.Value_2;
                                                            secondPlayer.ReceivedDamage += damage;
                                                            teamInfo.ReceivedDamage += damage;
                                                            died = 0;
                                                            secondPlayer.Injured++;
                                                            teamInfo.Injured++;
                                                        }
                                                    }
                                                    string playerText = "";
                                                    string diedDamageText = "";
                                                    string diedText = "";
                                                    string damageText = "";
                                                    if (LangConf.trueload == 1)
                                                    {
                                                        playerText = LangConf.LanguageBase["gamer1"] as string;
                                                        diedDamageText = LangConf.LanguageBase["radiacia1"] as string;
                                                        diedText = LangConf.LanguageBase["radiacia2"] as string;
                                                        damageText = LangConf.LanguageBase["radiacia3"] as string;
                                                    }
                                                    else
                                                    {
                                                        playerText = "Игрок ";
                                                        diedDamageText = " подвергся воздействию радиации, получил ущерб ";
                                                        diedText = " и умер";
                                                        damageText = " подвергся воздействию радиации и получил ущерб: ";
                                                    }
                                                    // Here the key is stored after the counters and
                                                    // texts, just before the events.
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    if (died == 1)
                                                    {
                                                        if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                        {
                                                            if (typereading == 0)
                                                                secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + diedDamageText + packetInfo.Value_2.ToString() + diedText, 1);
                                                            else
                                                                secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")" + diedDamageText + packetInfo.Value_2.ToString() + diedText, 1);
                                                            AllEventsCalc.Add(secondEvent);
                                                        }
                                                        else if (logAllEvents == 1)
                                                        {
                                                            secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Игрок " + secondPlayer.Name + " подвергся воздействию радиации, получил ущерб " + packetInfo.Value_2.ToString() + " и умер", 0);
                                                            AllEventsCalc.Add(secondEvent);
                                                        }
                                                    }
                                                    else if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                                    {
                                                        if (typereading == 0)
                                                            secondEvent.AddEvent(0, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + damageText + packetInfo.Value_2.ToString(), 1);
                                                        else
                                                            secondEvent.AddEvent(0, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + " (" + GetNameTeamById(secondPlayer.Device.Id_Team) + ")" + damageText + packetInfo.Value_2.ToString(), 1);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    else if (logAllEvents == 1)
                                                    {
                                                        secondEvent.AddEvent(0, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Игрок " + secondPlayer.Name + " подвергся воздействию радиации и получил ущерб: " + packetInfo.Value_2.ToString(), 0);
                                                        AllEventsCalc.Add(secondEvent);
                                                    }
                                                    if (EnabledBlinking == 1 && (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) && PlayersRow.ContainsKey(secondPlayer.Device.Serial))
                                                    {
                                                        Blinking blinking = new Blinking();
                                                        blinking.IndexRow = Convert.ToInt32(PlayersRow[secondPlayer.Device.Serial]);
                                                        blinking.ColorBase[0] = 211;
                                                        blinking.ColorBase[1] = 211;
                                                        blinking.ColorBase[2] = 211;
                                                        if (MasBlinking.ContainsKey(blinking.IndexRow))
                                                            MasBlinking[blinking.IndexRow] = blinking;
                                                        else
                                                            MasBlinking.Add(blinking.IndexRow, blinking);
                                                    }
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет воздействия радиации на игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Second-record mode change. Value_2 is the new state,
                                            // with 3 meaning the zombie text. The event is always
                                            // stored.
                                            case 217:
                                                if (!secondPlayer.times_events.ContainsKey(timeKey2))
                                                {
                                                    int newState = packetInfo.Value_2;
                                                    secondPlayer.times_events.Add(timeKey2, 1);
                                                    string playerText = "";
                                                    string zombieText = "";
                                                    string humanText = "";
                                                    if (LangConf.trueload == 1)
                                                    {
                                                        playerText = (LangConf.LanguageBase["gamer1"] as string);
                                                        zombieText = (LangConf.LanguageBase["rzombie_1"] as string);
                                                        humanText = (LangConf.LanguageBase["rzombie_2"] as string);
                                                    }
                                                    else
                                                    {
                                                        playerText = "Игрок ";
                                                        zombieText = " стал зомби";
                                                        humanText = " стал человеком";
                                                    }
                                                    int shown = (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) ? 1 : 0;
                                                    if (newState == 3)
                                                        secondEvent.AddEvent(217, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + zombieText, shown);
                                                    else
                                                        secondEvent.AddEvent(217, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, playerText + secondPlayer.Name + humanText, shown);
                                                    AllEventsCalc.Add(secondEvent);
                                                    is_zombie_regim = 1;
                                                    ChanchgeTeamAtPlayer(secondPlayer, newState);
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(217, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет смены режима игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // The pause check uses pauseKey, built from the first
                                            // record's time, and no key is stored. The state is
                                            // set on every copy.
                                            case 222:
                                                if (!secondPlayer.times_events.ContainsKey(pauseKey))
                                                {
                                                    secondPlayer.is_pause = 1;
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(222, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет постановки на паузу игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            // Pause off for the second record. It uses the same
                                            // key and stores nothing.
                                            case 223:
                                                if (!secondPlayer.times_events.ContainsKey(pauseKey))
                                                {
                                                    secondPlayer.is_pause = 0;
                                                    secondPlayer.IsNeedUpd = true;
                                                }
                                                else if (logAllEvents == 1)
                                                {
                                                    secondEvent.AddEvent(222, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, "Повторный пакет cнятия с паузы игрока " + secondPlayer.Name, 0);
                                                    AllEventsCalc.Add(secondEvent);
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                        // Leaves the second player loop after a device event.
                                        break;
                                    }
                                    // Repeat check for the second record's hit path. Here the
                                    // repeat note is also added to AllEventsCalc, and the raw
                                    // packet is kept in NotNormalState.
                                    if (secondPlayer.times_events.ContainsKey(timeKey2))
                                    {
                                        if (logAllEvents == 1)
                                        {
                                            NotNormalState.Add(packetInfo);
                                            secondEvent.AddEvent(0, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, (int)packetInfo.Hits_2, (int)packetInfo.Hits_to_death_2, (int)packetInfo.Value_2, (int)packetInfo.EventOrKiller_2, "Повторный пакет попадания (уже обрабатывался) в " + secondPlayer.Name, 0);
                                            AllEventsCalc.Add(secondEvent);
                                        }
                                        break;
                                    }
                                    // The key is stored before the checkpoint and friendly-fire
                                    // checks, as for the first record.
                                    secondPlayer.times_events.Add(timeKey2, 1);
                                    // Checkpoint codes 70 to 79 in the second record. The call
                                    // passes false.
                                    if (packetInfo.EventOrKiller_2 >= 70 && packetInfo.EventOrKiller_2 <= 79)
                                    {
                                        CheckpointHitHandling(teamInfo, secondPlayer, packetInfo, false);
                                        break;
                                    }
                                    // The second record's device values and shooter are copied
                                    // before the friendly-fire check. An ignored hit still updates
                                    // them.
                                    secondPlayer.Device.HitsToDeath = (int)packetInfo.Hits_to_death_2;
                                    secondPlayer.Device.Hits = (int)packetInfo.Hits_2;
                                    secondPlayer.Device.Id_Killer = packetInfo.EventOrKiller_2;
                                    secondPlayer.Device.idteam_killer = packetInfo.idteam_killer2;
                                    if (IgnoreBeingHitByPlayersOnYourTeam && secondPlayer.Device.Id_Team == secondPlayer.Device.idteam_killer)
                                        break;
                                    // Both battery levels must be non-negative, as in the first
                                    // hit path.
                                    if (packetInfo.Battery_s > -1 && packetInfo.Battery_p > -1)
                                    {
                                        secondPlayer.Device.BatteryLevel_s = packetInfo.Battery_s;
                                        secondPlayer.Device.BatteryLevel_p = packetInfo.Battery_p;
                                    }
                                    // Same clamped damage as the first hit path, computed from the
                                    // *_2 fields. Injured counts every hit from a shown player.
                                    int hitDamage = 0;
                                    if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                    {
                                        secondPlayer.Injured++;
                                        teamInfo.Injured++;
                                        if ((ulong)secondPlayer.Device.Hits >= (ulong)secondPlayer.Device.HitsToDeath)
                                        {
                                            hitDamage = (int)secondPlayer.Device.HitsToDeath - ((int)secondPlayer.Device.Hits - packetInfo.Value_2);
                                            if (hitDamage < 0)
                                                hitDamage = 0;
                                        }
                                        else
                                        {
                                            hitDamage = packetInfo.Value_2;
                                        }
                                        secondPlayer.ReceivedDamage += hitDamage;
                                        teamInfo.ReceivedDamage += hitDamage;
                                    }
                                    // The second record's event is filled by CalculateHitGamers
                                    // from the derived damage and the raw Value_2.
                                    CalculateHitGamers(secondPlayer, hitDamage, packetInfo.Value_2, secondEvent);
                                    // In multi-base mode, the shooter is encoded as team*100 + id.
                                    // For example, team 2 and id 15 give 215. In single-base mode
                                    // it is the plain id. Only the kill event below uses it.
                                    int killerCode = secondPlayer.Device.Id_Killer;
                                    if (typereading == 1)
                                        killerCode = secondPlayer.Device.idteam_killer * 100 + secondPlayer.Device.Id_Killer;
                                    // killerName falls back to the numeric shooter id when no
                                    // player matches that id and team.
                                    PlayerInfo killerPlayer = GetPlayerForIdAndIdTeam(secondPlayer.Device.Id_Killer, secondPlayer.Device.idteam_killer);
                                    string killerName = secondPlayer.Device.Id_Killer.ToString();
                                    if (killerPlayer != null)
                                        killerName = killerPlayer.Name;
                                    // When CalculateHitGamers leaves TypeEvent negative, this
                                    // record builds its own event instead of dropping it. It uses
                                    // the kill text if hits reached the limit and the injury text
                                    // otherwise. Both texts contain a '#' between the shooter part
                                    // and the damage part.
                                    if (secondEvent.TypeEvent < 0)
                                    {
                                        string injuredText = "";
                                        string killedText = "";
                                        if (LangConf.trueload == 1)
                                        {
                                            injuredText = string.Concat(new object[] { LangConf.LanguageBase["gamer1"] as string, killerName, " ", LangConf.LanguageBase["WasIn"], LangConf.LanguageBase["gamer2"], secondPlayer.Name, "#", LangConf.LanguageBase["causes_damage"], ": ", hitDamage });
                                            killedText = string.Concat(new object[] { LangConf.LanguageBase["gamer1"] as string, killerName, " ", LangConf.LanguageBase["killed"], LangConf.LanguageBase["gamer2"], secondPlayer.Name, "#", LangConf.LanguageBase["causes_damage"], ": ", hitDamage });
                                        }
                                        else
                                        {
                                            injuredText = string.Concat(new object[] { "Игрок ", killerName, " ранил игрока ", secondPlayer.Name, "#и нанёс урон: ", hitDamage });
                                            killedText = string.Concat(new object[] { "Игрок ", killerName, " убил игрока ", secondPlayer.Name, "#и нанёс урон: ", hitDamage });
                                        }
                                        // Kill branch. A shown player gets a type-1 event with
                                        // killerCode and a "death" frag operation. A hidden player
                                        // is only logged, with flag 0, when logAllEvents is 1.
                                        if (secondPlayer.Device.Hits >= secondPlayer.Device.HitsToDeath)
                                        {
                                            if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                            {
                                                secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, (int)secondPlayer.Device.Hits, (int)secondPlayer.Device.HitsToDeath, hitDamage, killerCode, killedText, 1);
                                                AllEventsCalc.Add(secondEvent);
                                                ProcessFragOperation("death", secondPlayer, secondPlayer.Device.Id_Killer, secondPlayer.Device.idteam_killer);
                                            }
                                            else if (logAllEvents == 1)
                                            {
                                                secondEvent.AddEvent(1, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, (int)secondPlayer.Device.Hits, (int)secondPlayer.Device.HitsToDeath, hitDamage, killerCode, killedText, 0);
                                                AllEventsCalc.Add(secondEvent);
                                            }
                                        }
                                        else if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                        {
                                            // Injury branch. A shown player gets a type-0 event
                                            // with the plain Id_Killer and an "inj" frag
                                            // operation.
                                            secondEvent.AddEvent(0, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, (int)secondPlayer.Device.Hits, (int)secondPlayer.Device.HitsToDeath, hitDamage, (int)secondPlayer.Device.Id_Killer, injuredText, 1);
                                            AllEventsCalc.Add(secondEvent);
                                            ProcessFragOperation("inj", secondPlayer, secondPlayer.Device.Id_Killer, secondPlayer.Device.idteam_killer);
                                        }
                                        else if (logAllEvents == 1)
                                        {
                                            secondEvent.AddEvent(0, secondPlayer.id_in_stat, secondPlayer.Name, DateTime.Now, (int)secondPlayer.Device.Hits, (int)secondPlayer.Device.HitsToDeath, hitDamage, (int)secondPlayer.Device.Id_Killer, injuredText, 0);
                                            AllEventsCalc.Add(secondEvent);
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise the event filled by CalculateHitGamers is
                                        // stored as it is.
                                        AllEventsCalc.Add(secondEvent);
                                    }
                                    // Death counting for the second record runs whether or not
                                    // TypeEvent was negative. Counters and rule 5 apply only to
                                    // shown players, while UpdatePlayersFrags runs for every
                                    // death, even with a null shooter.
                                    if ((int)secondPlayer.Device.HitsToDeath - (int)secondPlayer.Device.Hits <= 0)
                                    {
                                        if (secondPlayer.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                                        {
                                            secondPlayer.Deaths++;
                                            teamInfo.Deaths++;
                                            DeactivatePlayersForRules(5, secondPlayer.id_in_stat);
                                        }
                                        UpdatePlayersFrags(secondPlayer, killerPlayer);
                                    }
                                    secondPlayer.IsNeedUpd = true;
                                    break;
                                }
                            }
                            // Once either record matched the device, the team scan stops, and the
                            // next packet starts with a fresh search.
                            if (playerFound)
                                break;
                        }
                    }
                    MyStrErr2 = "11";
                    // Any packet in the list requests a view refresh, even when every packet was
                    // skipped or repeated.
                    if (packets.Count > 0)
                        is_statshow = 1;
                    // With wf_stat 1, PeriodicUpdateStatWF runs on every pass, whether or not
                    // packets arrived.
                    if (wf_stat == 1)
                        PeriodicUpdateStatWF();
                    // regular events of the game template (NODEATHTIME, NOINJTIME)
                    RegularProcessFragOperation();
                    MyStrErr2 = "12";
                    // Autosave is considered when more than 60 seconds have passed since
                    // LastAutoSaveTime and asg_process is not set. The AutoSaveGameWhenSummingUp
                    // setting must then convert to 1; a missing setting leaves autoSave at 0.
                    if ((DateTime.Now - LastAutoSaveTime).TotalSeconds > 60.0 && !asg_process)
                    {
                        int autoSave = 0;
                        if (config_g.MasConfig.ContainsKey("AutoSaveGameWhenSummingUp"))
                        {
                            autoSave = Convert.ToInt32(config_g.MasConfig["AutoSaveGameWhenSummingUp"]);
                        }
                        if (autoSave == 1)
                        {
                            // Nothing in this loop resets LastAutoSaveTime. The IsAlive check is
                            // what keeps a second AutoSaveGame thread from starting while one is
                            // still running; a finished thread is replaced by a new one.
                            if (asThread != null)
                            {
                                if (!asThread.IsAlive)
                                {
                                    asThread = new Thread(new ThreadStart(AutoSaveGame));
                                    asThread.IsBackground = true;
                                    asThread.Priority = ThreadPriority.Normal;
                                    asThread.SetApartmentState(ApartmentState.MTA);
                                    asThread.Start();
                                }
                            }
                            else
                            {
                                asThread = new Thread(new ThreadStart(AutoSaveGame));
                                asThread.IsBackground = true;
                                asThread.Priority = ThreadPriority.Normal;
                                asThread.SetApartmentState(ApartmentState.MTA);
                                asThread.Start();
                            }
                        }
                    }
                    MyStrErr2 = "13";
                    // Stop flags raised during this pass are copied into stop_stat_radiobase. This
                    // only ever sets entries to 1; nothing here clears them.
                    for (int i = 0; i < 4; i++)
                    {
                        if (stopFlags[i] == 1)
                            stop_stat_radiobase[i] = 1;
                    }
                    DateTime endTime = DateTime.Now;
                    // The recorded time covers polling, the 25 ms confirmation pauses and packet
                    // processing, but not the 150 ms sleep that follows.
                    MasStatsPassMs.Add((int)(endTime - startTime).TotalMilliseconds);
                }
                catch (Exception ex)
                {
                    // The error goes to an ErrorLog rooted at the application's startup folder.
                    // The message ends with the stage marker, and the loop carries on.
                    ErrorLog errorLog = new ErrorLog();
                    errorLog.startpath = Application.StartupPath;
                    errorLog.AddError("Ошибка TickStatsThr", "", ex.Message + " ET:" + MyStrErr2);
                }
                // This pause runs after every pass, including one that ended in an error. It sets
                // the polling rate to at most one pass per 150 ms plus processing time.
                Thread.Sleep(150);
            }
        }
    }
}
