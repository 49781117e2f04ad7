/*
 * Turns one packet from a game-option device (control point, bomb or regeneration module) into
 * statistics updates and log entries. CtPacketProc looks up or registers the sending device in
 * NonPlayers, then handles the packet's first event slot and, if the second slot's code is
 * non-zero, the second slot. Each event code has its own branch. A branch may credit counters on
 * matching teams and players, call ProcessFragOperation and DeactivatePlayersForRules for scoring
 * and rule effects, build a message from the language table or built-in Russian text, and append a
 * GameEvent to AllEventsCalc. Repeats are suppressed per device through times_events, which is
 * keyed by the event's packed clock time and shared by both slots. Because of that, slot 1 must
 * run first for a same-second duplicate in slot 2 to be caught.
 */
namespace RalvoTra
{
    using Classes;
    using RenveRio;
    using System;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Windows.Forms;
    using System.Collections.Concurrent;


    public partial class GameForm : Form
    {

        /// <summary>
        /// Returns the rostered player whose device id matched the Value field in the last handled
        /// branch that does a player lookup (0xd3, 0xda, 0xd4, 0xd5, 0xd6, 0xd7). It returns null
        /// when no such branch ran, when no team member had that device id, or when the codes are
        /// unlisted. Side effects reach NonPlayers, MassTeams counters, AllEventsCalc and the rule
        /// and question hooks.
        /// </summary>
        private PlayerInfo CtPacketProc(PacketInfo CurrPacket)
        {
            // Id of the device that sent the packet. It keys NonPlayers and times_events
            // ownership, and both slots build their device-name lookup keys from it, slot 2
            // included.
            int device_1 = CurrPacket.Id_device_1;
            PlayerInfo player;
            // Devices are registered on first sight, so each keeps its own times_events history
            // across packets. A packet whose codes match no case still leaves its device
            // registered here.
            if (this.NonPlayers.ContainsKey(device_1))
            {
                // The as cast gives null for an entry under this id that is not a PlayerInfo.
                // Every branch then touches player.times_events, so such an entry would make the
                // method throw.
                player = this.NonPlayers[device_1] as PlayerInfo;
            }
            else
            {
                // New entry: a PlayerInfo standing for the device itself, with a fresh DeviceInfo
                // carrying the id. No Name is set here, so repeat notices built from player.Name
                // can show whatever the PlayerInfo constructor leaves.
                player = new PlayerInfo();
                player.Device = new DeviceInfo();
                player.Device.Id = device_1;
                // Added before any event is handled, so the device stays registered even if a
                // later step in a branch throws.
                this.NonPlayers.Add(device_1, player);
            }
            // Holds the matched team member. Each matching branch overwrites it, so a slot-2 match
            // replaces a slot-1 match and only the last one is returned.
            PlayerInfo player2 = null;
            // Slot 1 uses this GameEvent and slot 2 uses event3. Each path through a branch makes
            // at most one AddEvent call on it and adds it to AllEventsCalc at most once.
            GameEvent event2 = new GameEvent();
            // Slot-1 event code. Codes with no case here skip straight to slot 2 with no counter,
            // log or rule change.
            switch (CurrPacket.EventOrKiller_1)
            {
                /*СP_seized*/
                case 0xd3: // захвачена контрольная точка
                    {
                        // Duplicate guard. The key packs the event's clock time as hour*65536 +
                        // minute*256 + second. For example, 13:05:42 gives 851968 + 1280 + 42 =
                        // 853290. Each part keeps its own byte while minutes and seconds stay
                        // below 256. A second packet from this device stamped with the same second
                        // is treated as a repeat whatever its code, so two different events in one
                        // second count once.
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            // For this code, Hits_to_death_1 is compared with Id_team and named
                            // through GetNameTeamById, so it serves as the team id. Value_1 is
                            // compared with player device ids, and Hits_1 is only appended to the
                            // message.
                            int hits_to_death_1 = CurrPacket.Hits_to_death_1;
                            int value_ = CurrPacket.Value_1;
                            int hits_ = CurrPacket.Hits_1;
                            // Fallback used when no rostered player has the device id. It goes to
                            // ProcessFragOperation and the message but is never added to a team,
                            // and it is not returned.
                            PlayerInfo info3 = new PlayerInfo();
                            // Scans every team. The team whose Id_team equals the team id gains a
                            // seizure. Separately, any player in any team whose device id matches
                            // gains one and is flagged IsNeedUpd. The loops never stop early, so
                            // if two players share the device id both are credited and the one
                            // scanned last becomes info3 and player2.
                            foreach (object obj3 in this.MassTeams)
                            {
                                // The as casts assume MassTeams holds only TeamInfo and
                                // MassPlayers only PlayerInfo. Any other element would make the
                                // member access right after it throw.
                                TeamInfo info = obj3 as TeamInfo;
                                if (info.Id_team == hits_to_death_1)
                                {
                                    info.CP_count_seizeds += 1;
                                }
                                foreach (object obj4 in info.MassPlayers)
                                {
                                    PlayerInfo info2 = obj4 as PlayerInfo;
                                    if (info2.Device.Id == value_)
                                    {
                                        info3 = info2;
                                        info2.CP_count_seizeds += 1;
                                        player2 = info2;
                                        info2.IsNeedUpd = true;
                                    }
                                }
                            }
                            // Seizure scoring hook, keyed ct_1. In this branch it runs before the
                            // name fallback below, so an unmatched fallback player reaches it
                            // without the device-id name.
                            ProcessFragOperation("ct_1", info3, -1, -1);
                            string str = "";
                            // Control-point display names are stored under "4-" plus the sending
                            // device id, for example "4-12" for device 12. With no entry the name
                            // stays empty and the {NAME} token is simply removed.
                            if (this.OptionDeviceNames.ContainsKey("4-" + device_1))
                            {
                                str = this.OptionDeviceNames["4-" + device_1].ToString();
                            }
                            // Unnamed or unmatched players are shown by their device id, so device
                            // 17 shows as "17". For a rostered player with no name this writes the
                            // id into its Name for good, and later events reuse it.
                            if ((info3.Name == null) || (info3.Name == ""))
                            {
                                info3.Name = value_.ToString();
                            }
                            // The time is stored only on this first-time path. A repeat packet
                            // never reaches this Add, so the key is never inserted twice.
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            string str2 = "";
                            string str3 = "";
                            // trueload == 1 takes both text fragments from the loaded language
                            // table. Otherwise the built-in Russian text is used. A table value
                            // that is not a string becomes null through the as cast, and the
                            // Replace below would then throw.
                            if (this.LangConf.trueload == 1)
                            {
                                str2 = this.LangConf.LanguageBase["ct_stat_2"] as string;
                                str3 = this.LangConf.LanguageBase["ct_stat_1"] as string;
                            }
                            else
                            {
                                str2 = " захватил контрольную точку{NAME}. Осталось минут: ";
                                str3 = "Игрок ";
                            }
                            // Fills the {NAME} token. A template "point{NAME}. Left: " with device
                            // name "B" gives "point B. Left: ". With no name it gives "point.
                            // Left: ", so the leading space is added only when a name exists.
                            if (str == "")
                            {
                                str2 = str2.Replace("{NAME}", "");
                            }
                            else
                            {
                                str2 = str2.Replace("{NAME}", " " + str);
                            }
                            // Both typereading paths build the same call, so typereading does not
                            // change the resulting event.
                            if (this.typereading == 0)
                            {
                                // Message layout: prefix, player name, team name in parentheses,
                                // fragment, then Hits_1. For example, "Player " + "17" + " (Red)"
                                // + fragment + 5. The player-name argument is the matched player's
                                // name, while the id argument is the sending device's id_in_stat.
                                // The final 1 marks a first-time event; repeat notices pass 0.
                                event2.AddEvent(0xd3, player.id_in_stat, info3.Name, System.DateTime.Now, str3 + info3.Name + " (" + this.GetNameTeamById(hits_to_death_1) + ")" + str2 + hits_, 1);
                            }
                            else
                            {
                                event2.AddEvent(0xd3, player.id_in_stat, info3.Name, System.DateTime.Now, str3 + info3.Name + " (" + this.GetNameTeamById(hits_to_death_1) + ")" + str2 + hits_, 1);
                            }
                            this.AllEventsCalc.Add(event2);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            // Slot-1 repeat notices are logged only when is_add_tp is 1. They name
                            // the sending device's player entry rather than the seizing player,
                            // carry flag 0, and change no counters.
                            event2.AddEvent(0xd3, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет захвата контрольной точки игроком " + player.Name, 0);
                            this.AllEventsCalc.Add(event2);
                        }
                        break;
                    }
                // Same flow as 0xd3: it counts as a seizure for both team and player and calls
                // ct_1 scoring. It differs only in the code passed to AddEvent and in its language
                // key ct_stat_7, whose built-in text reports remaining hits rather than minutes.
                case 0xda: // Contol point reaches--hits--by-player
                    {
                        // Shares times_events with every other code, so an 0xd3 and an 0xda from
                        // one device stamped with the same second are counted once.
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            int num2 = CurrPacket.Hits_to_death_1;
                            int num3 = CurrPacket.Value_1;
                            int num4 = CurrPacket.Hits_1;
                            // Fallback player for an unmatched device id, used exactly as in the
                            // 0xd3 branch.
                            PlayerInfo info5 = new PlayerInfo();
                            // Team and player seizure counters move independently: a team match
                            // without a player match, or the reverse, still credits the side that
                            // matched.
                            foreach (object obj5 in this.MassTeams)
                            {
                                TeamInfo info4 = obj5 as TeamInfo;
                                if (info4.Id_team == num2)
                                {
                                    info4.CP_count_seizeds += 1;
                                }
                                foreach (object obj6 in info4.MassPlayers)
                                {
                                    PlayerInfo info6 = obj6 as PlayerInfo;
                                    if (info6.Device.Id == num3)
                                    {
                                        info5 = info6;
                                        info6.CP_count_seizeds += 1;
                                        player2 = info6;
                                        info6.IsNeedUpd = true;
                                    }
                                }
                            }
                            // Scoring runs before the name fallback here too.
                            ProcessFragOperation("ct_1", info5, -1, -1);
                            string str4 = "";
                            if (this.OptionDeviceNames.ContainsKey("4-" + device_1))
                            {
                                str4 = this.OptionDeviceNames["4-" + device_1].ToString();
                            }
                            if ((info5.Name == null) || (info5.Name == ""))
                            {
                                info5.Name = num3.ToString();
                            }
                            // Stored after the counters and scoring have already changed, so an
                            // exception in the lines above leaves the time unstored for this
                            // device.
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            string str5 = "";
                            string str6 = "";
                            if (this.LangConf.trueload == 1)
                            {
                                str5 = this.LangConf.LanguageBase["ct_stat_7"] as string;
                                str6 = this.LangConf.LanguageBase["ct_stat_1"] as string;
                            }
                            else
                            {
                                str5 = " захватил контрольную точку{NAME}. Осталось попаданий: ";
                                str6 = "Игрок ";
                            }
                            if (str4 == "")
                            {
                                str5 = str5.Replace("{NAME}", "");
                            }
                            else
                            {
                                str5 = str5.Replace("{NAME}", " " + str4);
                            }
                            // The trailing number is Hits_1, the third numeric field, appended
                            // with no separator after the fragment.
                            if (this.typereading == 0)
                            {
                                event2.AddEvent(0xda, player.id_in_stat, info5.Name, System.DateTime.Now, str6 + info5.Name + " (" + this.GetNameTeamById(num2) + ")" + str5 + num4, 1);
                            }
                            else
                            {
                                event2.AddEvent(0xda, player.id_in_stat, info5.Name, System.DateTime.Now, str6 + info5.Name + " (" + this.GetNameTeamById(num2) + ")" + str5 + num4, 1);
                            }
                            this.AllEventsCalc.Add(event2);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            // Same repeat wording as 0xd3, logged under code 0xda and only when
                            // is_add_tp is 1.
                            event2.AddEvent(0xda, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет захвата контрольной точки игроком " + player.Name, 0);
                            this.AllEventsCalc.Add(event2);
                        }

                        break;
                    }
                // A team held the point. Team and player CP_count_kepts grow, the total of held
                // points across all teams drives rule 7, and the end-of-game question is stopped
                // with the result text.
                case 0xd4: // Контрольная точка удерживается командой //ctpoint_holds_the_team
                    {
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            int num5 = CurrPacket.Hits_to_death_1;
                            int num6 = CurrPacket.Value_1;
                            int num7 = CurrPacket.Hits_1;
                            // Fallback player; a hold still logs and scores when no rostered
                            // player has the device id.
                            PlayerInfo info8 = new PlayerInfo();
                            foreach (object obj7 in this.MassTeams)
                            {
                                TeamInfo info7 = obj7 as TeamInfo;
                                // The hold is credited to the team whose Id_team equals
                                // Hits_to_death_1. If no team has that id, no team counter moves
                                // and rule 7 is not called.
                                if (info7.Id_team == num5)
                                {
                                    // The team count rises before the sum below, so the total
                                    // includes this hold.
                                    info7.CP_count_kepts++;
                                    int num8 = 0;

                                    // Sums CP_count_kepts over all teams, e.g. counts 2, 0 and 1
                                    // give 3, and passes that total with rule 7. The sum runs
                                    // inside the team loop, once for each team whose id matches,
                                    // so duplicate team ids would call the rule more than once.
                                    for (int i1 = 0; i1 < this.MassTeams.Count; i1++)
                                    {
                                        // Indexed access here needs MassTeams to support Count and
                                        // an indexer, not only enumeration.
                                        TeamInfo tim = this.MassTeams[i1] as TeamInfo;
                                        num8 += tim.CP_count_kepts;
                                    }

                                    DeactivatePlayersForRules(7, num8);
                                }
                                // The player loop runs for every team, not only the holding one,
                                // so the crediting player can sit on any team.
                                foreach (object obj8 in info7.MassPlayers)
                                {
                                    PlayerInfo info9 = obj8 as PlayerInfo;
                                    if (info9.Device.Id == num6)
                                    {
                                        info8 = info9;
                                        info9.CP_count_kepts += 1;
                                        player2 = info9;
                                        info9.IsNeedUpd = true;
                                    }
                                }
                            }
                            // Here the name fallback comes before ProcessFragOperation, the
                            // reverse of the seizure branches, so the scoring hook already sees
                            // the device-id name.
                            if ((info8.Name == null) || (info8.Name == ""))
                            {
                                info8.Name = num6.ToString();
                            }
                            // ct_2 is the scoring key for holds; seizures use ct_1.
                            ProcessFragOperation("ct_2", info8, -1, -1);
                            string str7 = "";
                            // Device names for control points use the "4-" prefix in every
                            // control-point branch.
                            if (this.OptionDeviceNames.ContainsKey("4-" + device_1))
                            {
                                str7 = this.OptionDeviceNames["4-" + device_1].ToString();
                            }
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            string str8 = "";
                            string str9 = "";
                            if (this.LangConf.trueload == 1)
                            {
                                str8 = this.LangConf.LanguageBase["ct_stat_4"] as string;
                                str9 = this.LangConf.LanguageBase["ct_stat_3"] as string;
                            }
                            else
                            {
                                // The built-in fragment names the team, not a player: the message
                                // is prefix + team name + fragment, with no numbers.
                                str8 = " удержала контрольную точку{NAME}";
                                str9 = "Команда ";
                            }
                            if (str7 == "")
                            {
                                str8 = str8.Replace("{NAME}", "");
                            }
                            else
                            {
                                str8 = str8.Replace("{NAME}", " " + str7);
                            }
                            if (this.typereading == 0)
                            {
                                // The player-name argument is still the crediting player's name,
                                // even though the message text names only the team.
                                event2.AddEvent(0xd4, player.id_in_stat, info8.Name, System.DateTime.Now, str9 + this.GetNameTeamById(num5) + str8, 1);
                            }
                            else
                            {
                                event2.AddEvent(0xd4, player.id_in_stat, info8.Name, System.DateTime.Now, str9 + this.GetNameTeamById(num5) + str8, 1);
                            }
                            this.AllEventsCalc.Add(event2);
                            // Builds the stop_question value as "1;" followed by the result text,
                            // e.g. "1;" + "Team " + "Red" + fragment. It is pushed through
                            // DirCallFuncInWC's SetVar, and then StopQuestionOldStat receives the
                            // same text without the prefix. Both run only on a first-time hold,
                            // after the event is logged.
                            string[] strArray = new string[] { "stop_question", "1;" + str9 + this.GetNameTeamById(num5) + str8 };
                            this.DirCallFuncInWC("SetVar", strArray);
                            this.StopQuestionOldStat(str9 + this.GetNameTeamById(num5) + str8);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            // Repeat holds produce only a notice, never a second rule-7 call or
                            // question stop.
                            event2.AddEvent(0xd4, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет определения победителя контрольной точкой", 0);
                            this.AllEventsCalc.Add(event2);
                        }
                        break;
                    }
                // Activation involves no player. No counters move, player2 is untouched, the
                // event's player name is empty, and only the device name and two text fragments
                // form the message.
                case 0xd8: // Ctpoint is activated
                    {
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            string str10 = "";
                            if (this.OptionDeviceNames.ContainsKey("4-" + device_1))
                            {
                                str10 = this.OptionDeviceNames["4-" + device_1].ToString();
                            }
                            string str11 = "";
                            string str12 = "";
                            if (this.LangConf.trueload == 1)
                            {
                                // Two keys: ct_stat_5 carries the {NAME} token and ct_stat_6 is
                                // the suffix appended after it.
                                str11 = this.LangConf.LanguageBase["ct_stat_5"] as string;
                                str12 = this.LangConf.LanguageBase["ct_stat_6"] as string;
                            }
                            else
                            {
                                str11 = "Контрольная точка{NAME}";
                                str12 = " активирована";
                            }
                            if (str10 == "")
                            {
                                str11 = str11.Replace("{NAME}", "");
                            }
                            else
                            {
                                str11 = str11.Replace("{NAME}", " " + str10);
                            }
                            // Stored before the event is built, unlike the seizure branches, which
                            // store it after scoring.
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            if (this.typereading == 0)
                            {
                                // Message is fragment plus suffix, e.g. "Control point B" + "
                                // activated".
                                event2.AddEvent(0xd8, player.id_in_stat, "", System.DateTime.Now, str11 + str12, 1);
                            }
                            else
                            {
                                event2.AddEvent(0xd8, player.id_in_stat, "", System.DateTime.Now, str11 + str12, 1);
                            }
                            this.AllEventsCalc.Add(event2);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            event2.AddEvent(0xd8, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет определения активации контрольной точки", 0);
                            this.AllEventsCalc.Add(event2);
                        }
                        break;
                    }
                // Bomb activation. Any rostered player with the device id gains BA_count and
                // becomes player2. No team counter changes and IsNeedUpd is not set.
                // Hits_to_death_1 is used only as the team id shown in the message.
                case 0xd5: // Bomb activation
                    {
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            int num9 = CurrPacket.Hits_to_death_1;
                            int num10 = CurrPacket.Value_1;
                            int num11 = CurrPacket.Hits_1;
                            PlayerInfo info16 = new PlayerInfo();
                            // Every team is scanned even after a match, with the same
                            // last-match-wins rule as the control-point branches.
                            foreach (object obj9 in this.MassTeams)
                            {
                                TeamInfo info15 = obj9 as TeamInfo;
                                foreach (object obj10 in info15.MassPlayers)
                                {
                                    PlayerInfo info17 = obj10 as PlayerInfo;
                                    if (info17.Device.Id == num10)
                                    {
                                        info17.BA_count += 1;
                                        info16 = info17;
                                        player2 = info17;
                                    }
                                }
                            }
                            // The name fallback runs before scoring in all bomb branches.
                            if ((info16.Name == null) || (info16.Name == ""))
                            {
                                info16.Name = num10.ToString();
                            }
                            // bomb_act scoring; the fallback player is passed when no rostered
                            // player matched.
                            ProcessFragOperation("bomb_act", info16, -1, -1);
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            string str13 = "";
                            string str14 = "";
                            if (this.LangConf.trueload == 1)
                            {
                                str13 = this.LangConf.LanguageBase["rb_stat_2"] as string;
                                str14 = this.LangConf.LanguageBase["rb_stat_1"] as string;
                            }
                            else
                            {
                                str13 = " активировал бомбу";
                                str14 = "Игрок ";
                            }
                            if (this.typereading == 0)
                            {
                                // Message: prefix, player name, team name in parentheses,
                                // fragment; no number is appended for bomb events.
                                event2.AddEvent(0xd5, player.id_in_stat, info16.Name, System.DateTime.Now, str14 + info16.Name + " (" + this.GetNameTeamById(num9) + ")" + str13, 1);
                            }
                            else
                            {
                                event2.AddEvent(0xd5, player.id_in_stat, info16.Name, System.DateTime.Now, str14 + info16.Name + " (" + this.GetNameTeamById(num9) + ")" + str13, 1);
                            }
                            this.AllEventsCalc.Add(event2);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            event2.AddEvent(0xd5, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет активации бомбы игроком " + player.Name, 0);
                            this.AllEventsCalc.Add(event2);
                        }
                        break;
                    }
                // Bomb defusal: the same flow as activation, but it credits BD_count and scores
                // under bomb_deact with the rb_stat_3 and rb_stat_4 texts.
                case 0xd6: // Deactivation of the bomb
                    {
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            int num12 = CurrPacket.Hits_to_death_1;
                            int num13 = CurrPacket.Value_1;
                            int num14 = CurrPacket.Hits_1;
                            PlayerInfo info20 = new PlayerInfo();
                            foreach (object obj11 in this.MassTeams)
                            {
                                TeamInfo info19 = obj11 as TeamInfo;
                                foreach (object obj12 in info19.MassPlayers)
                                {
                                    PlayerInfo info21 = obj12 as PlayerInfo;
                                    if (info21.Device.Id == num13)
                                    {
                                        // The defusing player's counter rises by one per
                                        // first-time packet; repeat notices never touch it.
                                        info21.BD_count += 1;
                                        info20 = info21;
                                        player2 = info21;
                                    }
                                }
                            }
                            if ((info20.Name == null) || (info20.Name == ""))
                            {
                                info20.Name = num13.ToString();
                            }
                            ProcessFragOperation("bomb_deact", info20, -1, -1);
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            string str15 = "";
                            string str16 = "";
                            if (this.LangConf.trueload == 1)
                            {
                                str15 = this.LangConf.LanguageBase["rb_stat_4"] as string;
                                str16 = this.LangConf.LanguageBase["rb_stat_3"] as string;
                            }
                            else
                            {
                                str15 = " разминировал бомбу";
                                str16 = "Игрок ";
                            }
                            if (this.typereading == 0)
                            {
                                event2.AddEvent(0xd6, player.id_in_stat, info20.Name, System.DateTime.Now, str16 + info20.Name + " (" + this.GetNameTeamById(num12) + ")" + str15, 1);
                            }
                            else
                            {
                                event2.AddEvent(0xd6, player.id_in_stat, info20.Name, System.DateTime.Now, str16 + info20.Name + " (" + this.GetNameTeamById(num12) + ")" + str15, 1);
                            }
                            this.AllEventsCalc.Add(event2);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            event2.AddEvent(0xd6, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет разминирования бомбы игроком " + player.Name, 0);
                            this.AllEventsCalc.Add(event2);
                        }
                        break;
                    }
                // Explosion. The player lookup only supplies the event's name and player2; no
                // counter changes and ProcessFragOperation is not called.
                case 0xd7: // Bomb explosion
                    {
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            int num15 = CurrPacket.Hits_to_death_1;
                            int num16 = CurrPacket.Value_1;
                            int num17 = CurrPacket.Hits_1;
                            PlayerInfo info22 = new PlayerInfo();
                            foreach (object obj13 in this.MassTeams)
                            {
                                TeamInfo info23 = obj13 as TeamInfo;
                                foreach (object obj14 in info23.MassPlayers)
                                {
                                    PlayerInfo info24 = obj14 as PlayerInfo;
                                    if (info24.Device.Id == num16)
                                    {
                                        info22 = info24;
                                        player2 = info24;
                                    }
                                }
                            }
                            if ((info22.Name == null) || (info22.Name == ""))
                            {
                                info22.Name = num16.ToString();
                            }
                            // Stored before the rule call and the question stop, so a repeat of
                            // this packet cannot trigger them again.
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            string str17 = "";
                            if (this.LangConf.trueload == 1)
                            {
                                str17 = this.LangConf.LanguageBase["rb_stat_5"] as string;
                            }
                            else
                            {
                                str17 = "Взрыв бомбы";
                            }
                            // Rule 6 is applied with 0 as its second argument, before the event is
                            // built and logged.
                            DeactivatePlayersForRules(6, 0);
                            if (this.typereading == 0)
                            {
                                // The message is the fragment alone, without player or team names;
                                // the player name goes only into the event's name field.
                                event2.AddEvent(0xd7, player.id_in_stat, info22.Name, System.DateTime.Now, str17, 1);
                            }
                            else
                            {
                                event2.AddEvent(0xd7, player.id_in_stat, info22.Name, System.DateTime.Now, str17, 1);
                            }
                            this.AllEventsCalc.Add(event2);
                            // Stops the question with "1;" plus the explosion text, then passes
                            // the bare text to StopQuestionOldStat, the same pattern as a team
                            // hold.
                            string[] strArray2 = new string[] { "stop_question", "1;" + str17 };
                            this.DirCallFuncInWC("SetVar", strArray2);
                            this.StopQuestionOldStat(str17);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            event2.AddEvent(0xd7, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет взрыва бомбы", 0);
                            this.AllEventsCalc.Add(event2);
                        }
                        break;
                    }
                // Regeneration-module events use the "3-" device-name prefix and involve no
                // player, so player2 is left as it was. The three numeric fields are read, but
                // only the wounded branch (220) shows one.
                case 0xdb: // Хилка оживлена
                    {
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            int num18 = CurrPacket.Hits_to_death_1;
                            int num19 = CurrPacket.Value_1;
                            int num20 = CurrPacket.Hits_1;
                            string str18 = "";
                            // Module names live under "3-" plus the device id, separate from
                            // control-point names under "4-", so one device id can carry both.
                            if (this.OptionDeviceNames.ContainsKey("3-" + device_1))
                            {
                                str18 = this.OptionDeviceNames["3-" + device_1].ToString();
                            }
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            string str19 = "";
                            if (this.LangConf.trueload == 1)
                            {
                                str19 = this.LangConf.LanguageBase["dop_stat_u3_1"] as string;
                            }
                            else
                            {
                                str19 = "Оживление модуля регенерации{NAME}";
                            }
                            if (str18 == "")
                            {
                                str19 = str19.Replace("{NAME}", "");
                            }
                            else
                            {
                                str19 = str19.Replace("{NAME}", " " + str18);
                            }
                            if (this.typereading == 0)
                            {
                                // The event's player name is empty and the message is the filled
                                // template alone.
                                event2.AddEvent(0xdb, player.id_in_stat, "", System.DateTime.Now, str19, 1);
                            }
                            else
                            {
                                event2.AddEvent(0xdb, player.id_in_stat, "", System.DateTime.Now, str19, 1);
                            }
                            this.AllEventsCalc.Add(event2);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            event2.AddEvent(0xdb, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет оживления умной аптечки", 0);
                            this.AllEventsCalc.Add(event2);
                        }
                        break;
                    }
                // 220 is 0xdc. The message ends with a space and Value_1, so a template ending
                // "lives:" with Value_1 = 2 gives "...lives: 2".
                case 220:  // хилка ранена
                    {
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            int num21 = CurrPacket.Hits_to_death_1;
                            int num22 = CurrPacket.Value_1;
                            int num23 = CurrPacket.Hits_1;
                            string str20 = "";
                            if (this.OptionDeviceNames.ContainsKey("3-" + device_1))
                            {
                                str20 = this.OptionDeviceNames["3-" + device_1].ToString();
                            }
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            string str21 = "";
                            if (this.LangConf.trueload == 1)
                            {
                                str21 = this.LangConf.LanguageBase["dop_stat_u3_2"] as string;
                            }
                            else
                            {
                                str21 = "Модуль регенерации{NAME} ранен, осталось жизней:";
                            }
                            if (str20 == "")
                            {
                                str21 = str21.Replace("{NAME}", "");
                            }
                            else
                            {
                                str21 = str21.Replace("{NAME}", " " + str20);
                            }
                            if (this.typereading == 0)
                            {
                                // Value_1 is appended as the remaining-lives number;
                                // Hits_to_death_1 and Hits_1 are not used in this branch.
                                event2.AddEvent(220, player.id_in_stat, "", System.DateTime.Now, str21 + " " + num22, 1);
                            }
                            else
                            {
                                event2.AddEvent(220, player.id_in_stat, "", System.DateTime.Now, str21 + " " + num22, 1);
                            }
                            this.AllEventsCalc.Add(event2);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            event2.AddEvent(220, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет ранения умной аптечки", 0);
                            this.AllEventsCalc.Add(event2);
                        }
                        break;
                    }
                // Module killed. The event's name field carries Hits_to_death_1 as text rather
                // than a player name, and rule 8 runs after the event is logged.
                case 0xdd:
                    {
                        if (!player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1))
                        {
                            int num24 = CurrPacket.Hits_to_death_1;
                            int num25 = CurrPacket.Value_1;
                            int num26 = CurrPacket.Hits_1;
                            string str22 = "";
                            if (this.OptionDeviceNames.ContainsKey("3-" + device_1))
                            {
                                str22 = this.OptionDeviceNames["3-" + device_1].ToString();
                            }
                            player.times_events.Add(0x10000 * CurrPacket.Time_hour_1 + 0x100 * CurrPacket.Time_min_1 + CurrPacket.Time_sec_1, 1);
                            string str23 = "";
                            if (this.LangConf.trueload == 1)
                            {
                                str23 = this.LangConf.LanguageBase["dop_stat_u3_3"] as string;
                            }
                            else
                            {
                                str23 = "Модуль регенерации{NAME} убит";
                            }
                            if (str22 == "")
                            {
                                str23 = str23.Replace("{NAME}", "");
                            }
                            else
                            {
                                str23 = str23.Replace("{NAME}", " " + str22);
                            }
                            if (this.typereading == 0)
                            {
                                // Hits_to_death_1 is converted with ToString, e.g. 3 gives "3",
                                // and stored as the event's name.
                                event2.AddEvent(0xdd, player.id_in_stat, num24.ToString(), System.DateTime.Now, str23, 1);
                            }
                            else
                            {
                                event2.AddEvent(0xdd, player.id_in_stat, num24.ToString(), System.DateTime.Now, str23, 1);
                            }
                            this.AllEventsCalc.Add(event2);

                            // Rule 8 with 0 as its argument; it runs only for a first-time kill,
                            // after the log entry is added.
                            DeactivatePlayersForRules(8, 0);
                        }
                        else if (this.is_add_tp == 1)
                        {
                            event2.AddEvent(0xdd, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет убийства умной аптечки", 0);
                            this.AllEventsCalc.Add(event2);
                        }
                        break;
                    }
            }
            // Separate event object for the second slot, so slot-1 and slot-2 entries are logged
            // independently.
            GameEvent event3 = new GameEvent();

            // A zero code marks an empty second slot; it is skipped with no duplicate check.
            if (CurrPacket.EventOrKiller_2 != 0)
            {
                // The second slot is handled after the first, so it sees the times slot 1 stored
                // and the counters slot 1 changed. If both slots carry the same second, slot 2
                // becomes a repeat.
                switch (CurrPacket.EventOrKiller_2)
                {
                    /*СP_seized*/
                    case 0xd3: // захвачена контрольная точка
                        {
                            // Duplicate check on the slot-2 clock fields with the same packing as
                            // slot 1. Slot-2 repeat notices are logged without consulting
                            // is_add_tp. For codes 0xd3, 0xd4, 0xd5, 0xd6 and 0xd7 they carry
                            // player.Device.Id in place of id_in_stat.
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(0xd3, player.Device.Id, player.Name, System.DateTime.Now, "Повторный пакет захвата контрольной точки игроком " + player.Name, 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                // Same roles as in slot 1, read from the _2 fields: team id,
                                // player device id, and the number appended to the message.
                                int num27 = CurrPacket.Hits_to_death_2;
                                int num28 = CurrPacket.Value_2;
                                int num29 = CurrPacket.Hits_2;
                                PlayerInfo info25 = new PlayerInfo();
                                // The same team and player crediting as the slot-1 seizure, with
                                // the same last-match-wins rule.
                                foreach (object obj15 in this.MassTeams)
                                {
                                    TeamInfo info18 = obj15 as TeamInfo;
                                    if (info18.Id_team == num27)
                                    {
                                        info18.CP_count_seizeds += 1;
                                    }
                                    foreach (object obj16 in info18.MassPlayers)
                                    {
                                        PlayerInfo info26 = obj16 as PlayerInfo;
                                        if (info26.Device.Id == num28)
                                        {
                                            info25 = info26;
                                            info26.CP_count_seizeds += 1;
                                            player2 = info26;
                                            info26.IsNeedUpd = true;
                                        }
                                    }
                                }
                                // Seizure scoring runs before the name fallback, as in slot 1.
                                ProcessFragOperation("ct_1", info25, -1, -1);
                                string str24 = "";
                                // The name key still uses device_1: both slots come from the one
                                // sending device.
                                if (this.OptionDeviceNames.ContainsKey("4-" + device_1))
                                {
                                    str24 = this.OptionDeviceNames["4-" + device_1].ToString();
                                }
                                if ((info25.Name == null) || (info25.Name == ""))
                                {
                                    info25.Name = num28.ToString();
                                }
                                // Stores the slot-2 time key, so a later packet repeating this
                                // slot is caught.
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                string str25 = "";
                                string str26 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str25 = this.LangConf.LanguageBase["ct_stat_2"] as string;
                                    str26 = this.LangConf.LanguageBase["ct_stat_1"] as string;
                                }
                                else
                                {
                                    str25 = " захватил контрольную точку{NAME}. Осталось минут: ";
                                    str26 = "Игрок ";
                                }
                                if (str24 == "")
                                {
                                    str25 = str25.Replace("{NAME}", "");
                                }
                                else
                                {
                                    str25 = str25.Replace("{NAME}", " " + str24);
                                }
                                if (this.typereading == 0)
                                {
                                    // The trailing number is Hits_2; the layout matches the slot-1
                                    // seizure message.
                                    event3.AddEvent(0xd3, player.id_in_stat, info25.Name, System.DateTime.Now, str26 + info25.Name + " (" + this.GetNameTeamById(num27) + ")" + str25 + num29, 1);
                                }
                                else
                                {
                                    event3.AddEvent(0xd3, player.id_in_stat, info25.Name, System.DateTime.Now, str26 + info25.Name + " (" + this.GetNameTeamById(num27) + ")" + str25 + num29, 1);
                                }
                                this.AllEventsCalc.Add(event3);
                            }
                            break;
                        }
                    // Hit-based seizure for slot 2, matching slot-1 0xda apart from the _2 fields.
                    // Its repeat notice uses id_in_stat.
                    case 0xda: //Contol point reaches--hits--by-player
                        {
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(0xda, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет захвата контрольной точки игроком " + player.Name, 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                int hits_to_death_2 = CurrPacket.Hits_to_death_2;
                                int value_2 = CurrPacket.Value_2;
                                int hits_2 = CurrPacket.Hits_2;
                                PlayerInfo info27 = new PlayerInfo();
                                foreach (object obj17 in this.MassTeams)
                                {
                                    TeamInfo info28 = obj17 as TeamInfo;
                                    // Team credit goes to the team whose id equals
                                    // Hits_to_death_2.
                                    if (info28.Id_team == hits_to_death_2)
                                    {
                                        info28.CP_count_seizeds += 1;
                                    }
                                    foreach (object obj18 in info28.MassPlayers)
                                    {
                                        PlayerInfo info29 = obj18 as PlayerInfo;
                                        if (info29.Device.Id == value_2)
                                        {
                                            info27 = info29;
                                            info29.CP_count_seizeds += 1;
                                            player2 = info29;
                                            info29.IsNeedUpd = true;
                                        }
                                    }
                                }
                                // ct_1 scoring, the same key as every seizure.
                                ProcessFragOperation("ct_1", info27, -1, -1);
                                string str27 = "";
                                if (this.OptionDeviceNames.ContainsKey("4-" + device_1))
                                {
                                    str27 = this.OptionDeviceNames["4-" + device_1].ToString();
                                }
                                if ((info27.Name == null) || (info27.Name == ""))
                                {
                                    info27.Name = value_2.ToString();
                                }
                                // The time is stored after scoring, the same order as in slot 1.
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                string str28 = "";
                                string str29 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str28 = this.LangConf.LanguageBase["ct_stat_7"] as string;
                                    str29 = this.LangConf.LanguageBase["ct_stat_1"] as string;
                                }
                                else
                                {
                                    str28 = " захватил контрольную точку{NAME}. Осталось попаданий: ";
                                    str29 = "Игрок ";
                                }
                                if (str27 == "")
                                {
                                    str28 = str28.Replace("{NAME}", "");
                                }
                                else
                                {
                                    str28 = str28.Replace("{NAME}", " " + str27);
                                }
                                if (this.typereading == 0)
                                {
                                    // The message ends with Hits_2, the remaining-hits figure in
                                    // the built-in wording.
                                    event3.AddEvent(0xda, player.id_in_stat, info27.Name, System.DateTime.Now, str29 + info27.Name + " (" + this.GetNameTeamById(hits_to_death_2) + ")" + str28 + hits_2, 1);
                                }
                                else
                                {
                                    event3.AddEvent(0xda, player.id_in_stat, info27.Name, System.DateTime.Now, str29 + info27.Name + " (" + this.GetNameTeamById(hits_to_death_2) + ")" + str28 + hits_2, 1);
                                }
                                this.AllEventsCalc.Add(event3);
                            }
                            break;
                        }
                    // Hold in slot 2: the same counters, rule-7 total, log entry and question stop
                    // as slot-1 0xd4, read from the _2 fields.
                    case 0xd4: //Контрольная точка удерживается командой //ctpoint_holds_the_team
                        {
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(0xd4, player.Device.Id, player.Name, System.DateTime.Now, "Повторный пакет определения победителя контрольной точкой", 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                int num32 = CurrPacket.Hits_to_death_2;
                                int num33 = CurrPacket.Value_2;
                                int num34 = CurrPacket.Hits_2;
                                PlayerInfo info30 = new PlayerInfo();
                                foreach (object obj19 in this.MassTeams)
                                {
                                    TeamInfo info31 = obj19 as TeamInfo;
                                    if (info31.Id_team == num32)
                                    {
                                        // Raised before the total is computed, so the sum includes
                                        // this hold.
                                        info31.CP_count_kepts += 1;
                                        int num35 = 0;

                                        // The total covers all teams' kept counts, including any
                                        // hold slot 1 of this packet already added, e.g. 1 from
                                        // slot 1 plus 1 here gives 2.
                                        for (int k = 0; k < this.MassTeams.Count; k++)
                                        {
                                            TeamInfo tim = this.MassTeams[k] as TeamInfo;
                                            num35 += tim.CP_count_kepts;
                                        }

                                        // Rule 7 may run once per slot when both slots carry holds
                                        // with different times.
                                        DeactivatePlayersForRules(7, num35);
                                    }
                                    foreach (object obj20 in info31.MassPlayers)
                                    {
                                        PlayerInfo info32 = obj20 as PlayerInfo;
                                        if (info32.Device.Id == num33)
                                        {
                                            info30 = info32;
                                            info32.CP_count_kepts += 1;
                                            player2 = info32;
                                            info32.IsNeedUpd = true;
                                        }
                                    }
                                }
                                // The name fallback precedes ct_2 scoring, as in slot 1.
                                if ((info30.Name == null) || (info30.Name == ""))
                                {
                                    info30.Name = num33.ToString();
                                }
                                ProcessFragOperation("ct_2", info30, -1, -1);
                                string str30 = "";
                                if (this.OptionDeviceNames.ContainsKey("4-" + device_1))
                                {
                                    str30 = this.OptionDeviceNames["4-" + device_1].ToString();
                                }
                                // The slot-2 hold time is stored only after the rule call and
                                // scoring.
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                string str31 = "";
                                string str32 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str31 = this.LangConf.LanguageBase["ct_stat_4"] as string;
                                    str32 = this.LangConf.LanguageBase["ct_stat_3"] as string;
                                }
                                else
                                {
                                    str31 = " удержала контрольную точку{NAME}";
                                    str32 = "Команда ";
                                }
                                if (str30 == "")
                                {
                                    str31 = str31.Replace("{NAME}", "");
                                }
                                else
                                {
                                    str31 = str31.Replace("{NAME}", " " + str30);
                                }
                                if (this.typereading == 0)
                                {
                                    event3.AddEvent(0xd4, player.id_in_stat, info30.Name, System.DateTime.Now, str32 + this.GetNameTeamById(num32) + str31, 1);
                                }
                                else
                                {
                                    event3.AddEvent(0xd4, player.id_in_stat, info30.Name, System.DateTime.Now, str32 + this.GetNameTeamById(num32) + str31, 1);
                                }
                                this.AllEventsCalc.Add(event3);
                                // The same "1;"-prefixed stop_question value and
                                // StopQuestionOldStat call as the slot-1 hold, built from the
                                // slot-2 team name.
                                string[] strArray3 = new string[] { "stop_question", "1;" + str32 + this.GetNameTeamById(num32) + str31 };
                                this.DirCallFuncInWC("SetVar", strArray3);
                                this.StopQuestionOldStat(str32 + this.GetNameTeamById(num32) + str31);
                            }
                            break;
                        }
                    // Activation in slot 2: the message only, with no player or counters, matching
                    // slot-1 0xd8.
                    case 0xd8: //Ctpoint is activated
                        {
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(0xd8, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет определения активации контрольной точки", 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                string str33 = "";
                                // The "4-" key built from device_1, the same lookup as slot 1.
                                if (this.OptionDeviceNames.ContainsKey("4-" + device_1))
                                {
                                    str33 = this.OptionDeviceNames["4-" + device_1].ToString();
                                }
                                string str34 = "";
                                string str35 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str34 = this.LangConf.LanguageBase["ct_stat_5"] as string;
                                    str35 = this.LangConf.LanguageBase["ct_stat_6"] as string;
                                }
                                else
                                {
                                    str34 = "Контрольная точка{NAME}";
                                    str35 = " активирована";
                                }
                                if (str33 == "")
                                {
                                    str34 = str34.Replace("{NAME}", "");
                                }
                                else
                                {
                                    str34 = str34.Replace("{NAME}", " " + str33);
                                }
                                // Stored before the event is built, as in slot-1 activation.
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                if (this.typereading == 0)
                                {
                                    event3.AddEvent(0xd8, player.id_in_stat, "", System.DateTime.Now, str34 + str35, 1);
                                }
                                else
                                {
                                    event3.AddEvent(0xd8, player.id_in_stat, "", System.DateTime.Now, str34 + str35, 1);
                                }
                                this.AllEventsCalc.Add(event3);
                            }
                            break;
                        }
                    // Bomb activation in slot 2: BA_count for any matching rostered player, then
                    // bomb_act scoring, with no team counter change.
                    case 0xd5: //Bomb activation
                        {
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(0xd5, player.Device.Id, player.Name, System.DateTime.Now, "Повторный пакет активации бомбы игроком " + player.Name, 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                int num36 = CurrPacket.Hits_to_death_2;
                                int num37 = CurrPacket.Value_2;
                                int num38 = CurrPacket.Hits_2;
                                PlayerInfo info33 = new PlayerInfo();
                                foreach (object obj21 in this.MassTeams)
                                {
                                    TeamInfo info34 = obj21 as TeamInfo;
                                    foreach (object obj22 in info34.MassPlayers)
                                    {
                                        PlayerInfo info35 = obj22 as PlayerInfo;
                                        // The device id comes from Value_2.
                                        if (info35.Device.Id == num37)
                                        {
                                            info35.BA_count += 1;
                                            info33 = info35;
                                            player2 = info35;
                                        }
                                    }
                                }
                                if ((info33.Name == null) || (info33.Name == ""))
                                {
                                    info33.Name = num37.ToString();
                                }
                                // Scoring follows the name fallback, so an unmatched player is
                                // scored under its device-id name.
                                ProcessFragOperation("bomb_act", info33, -1, -1);
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                string str36 = "";
                                string str37 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str36 = this.LangConf.LanguageBase["rb_stat_2"] as string;
                                    str37 = this.LangConf.LanguageBase["rb_stat_1"] as string;
                                }
                                else
                                {
                                    str36 = " активировал бомбу";
                                    str37 = "Игрок ";
                                }
                                if (this.typereading == 0)
                                {
                                    event3.AddEvent(0xd5, player.id_in_stat, info33.Name, System.DateTime.Now, str37 + info33.Name + " (" + this.GetNameTeamById(num36) + ")" + str36, 1);
                                }
                                else
                                {
                                    event3.AddEvent(0xd5, player.id_in_stat, info33.Name, System.DateTime.Now, str37 + info33.Name + " (" + this.GetNameTeamById(num36) + ")" + str36, 1);
                                }
                                this.AllEventsCalc.Add(event3);
                            }
                            break;
                        }
                    // Defusal in slot 2: BD_count and bomb_deact scoring, as in slot 1.
                    case 0xd6: //Deactivation of the bomb
                        {
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(0xd6, player.Device.Id, player.Name, System.DateTime.Now, "Повторный пакет разминирования бомбы игроком " + player.Name, 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                int num39 = CurrPacket.Hits_to_death_2;
                                int num40 = CurrPacket.Value_2;
                                int num41 = CurrPacket.Hits_2;
                                PlayerInfo info36 = new PlayerInfo();
                                foreach (object obj23 in this.MassTeams)
                                {
                                    TeamInfo info37 = obj23 as TeamInfo;
                                    foreach (object obj24 in info37.MassPlayers)
                                    {
                                        PlayerInfo info38 = obj24 as PlayerInfo;
                                        if (info38.Device.Id == num40)
                                        {
                                            info38.BD_count += 1;
                                            info36 = info38;
                                            player2 = info38;
                                        }
                                    }
                                }
                                if ((info36.Name == null) || (info36.Name == ""))
                                {
                                    info36.Name = num40.ToString();
                                }
                                // bomb_deact scoring on the matched or fallback player.
                                ProcessFragOperation("bomb_deact", info36, -1, -1);
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                string str38 = "";
                                string str39 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str38 = this.LangConf.LanguageBase["rb_stat_4"] as string;
                                    str39 = this.LangConf.LanguageBase["rb_stat_3"] as string;
                                }
                                else
                                {
                                    str38 = " разминировал бомбу";
                                    str39 = "Игрок ";
                                }
                                if (this.typereading == 0)
                                {
                                    event3.AddEvent(0xd6, player.id_in_stat, info36.Name, System.DateTime.Now, str39 + info36.Name + " (" + this.GetNameTeamById(num39) + ")" + str38, 1);
                                }
                                else
                                {
                                    event3.AddEvent(0xd6, player.id_in_stat, info36.Name, System.DateTime.Now, str39 + info36.Name + " (" + this.GetNameTeamById(num39) + ")" + str38, 1);
                                }
                                this.AllEventsCalc.Add(event3);
                            }
                            break;
                        }
                    // Explosion in slot 2: the lookup only supplies the name and player2, then
                    // rule 6, the log entry and the question stop.
                    case 0xd7: // Bomb explosion
                        {
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(0xd7, player.Device.Id, player.Name, System.DateTime.Now, "Повторный пакет взрыва бомбы", 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                int num42 = CurrPacket.Hits_to_death_2;
                                int num43 = CurrPacket.Value_2;
                                int num44 = CurrPacket.Hits_2;
                                PlayerInfo info39 = new PlayerInfo();
                                foreach (object obj25 in this.MassTeams)
                                {
                                    TeamInfo info40 = obj25 as TeamInfo;
                                    foreach (object obj26 in info40.MassPlayers)
                                    {
                                        PlayerInfo info41 = obj26 as PlayerInfo;
                                        if (info41.Device.Id == num43)
                                        {
                                            info39 = info41;
                                            player2 = info41;
                                        }
                                    }
                                }
                                if ((info39.Name == null) || (info39.Name == ""))
                                {
                                    info39.Name = num43.ToString();
                                }
                                // Stored before the rule call, so a repeat of this slot cannot
                                // apply rule 6 again.
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                string str40 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str40 = this.LangConf.LanguageBase["rb_stat_5"] as string;
                                }
                                else
                                {
                                    str40 = "Взрыв бомбы";
                                }
                                // Rule 6 with argument 0. If slot 1 also carried an explosion with
                                // a different second, the rule runs twice for one packet.
                                DeactivatePlayersForRules(6, 0);
                                if (this.typereading == 0)
                                {
                                    event3.AddEvent(0xd7, player.id_in_stat, info39.Name, System.DateTime.Now, str40, 1);
                                }
                                else
                                {
                                    event3.AddEvent(0xd7, player.id_in_stat, info39.Name, System.DateTime.Now, str40, 1);
                                }
                                this.AllEventsCalc.Add(event3);
                                // Stops the question with the explosion text, like slot 1.
                                string[] strArray4 = new string[] { "stop_question", "1;" + str40 };
                                this.DirCallFuncInWC("SetVar", strArray4);
                                this.StopQuestionOldStat(str40);
                            }
                            break;
                        }
                    // Module revived in slot 2: "3-" name lookup and message only, with no player
                    // involved.
                    case 0xdb: //Хилка оживлена
                        {
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(0xdb, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет оживления умной аптечки", 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                int num45 = CurrPacket.Hits_to_death_2;
                                int num46 = CurrPacket.Value_2;
                                int num47 = CurrPacket.Hits_2;
                                string str41 = "";
                                if (this.OptionDeviceNames.ContainsKey("3-" + device_1))
                                {
                                    str41 = this.OptionDeviceNames["3-" + device_1].ToString();
                                }
                                // Stores the slot-2 time for this module event.
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                string str42 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str42 = this.LangConf.LanguageBase["dop_stat_u3_1"] as string;
                                }
                                else
                                {
                                    str42 = "Оживление модуля регенерации{NAME}";
                                }
                                if (str41 == "")
                                {
                                    str42 = str42.Replace("{NAME}", "");
                                }
                                else
                                {
                                    str42 = str42.Replace("{NAME}", " " + str41);
                                }
                                if (this.typereading == 0)
                                {
                                    event3.AddEvent(0xdb, player.id_in_stat, "", System.DateTime.Now, str42, 1);
                                }
                                else
                                {
                                    event3.AddEvent(0xdb, player.id_in_stat, "", System.DateTime.Now, str42, 1);
                                }
                                this.AllEventsCalc.Add(event3);
                            }
                            break;
                        }
                    // Module wounded in slot 2; the message ends with a space and Value_2 as the
                    // remaining lives.
                    case 220: // хилка ранена
                        {
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(220, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет ранения умной аптечки", 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                int num48 = CurrPacket.Hits_to_death_2;
                                int num49 = CurrPacket.Value_2;
                                int num50 = CurrPacket.Hits_2;
                                string str43 = "";
                                if (this.OptionDeviceNames.ContainsKey("3-" + device_1))
                                {
                                    str43 = this.OptionDeviceNames["3-" + device_1].ToString();
                                }
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                string str44 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str44 = this.LangConf.LanguageBase["dop_stat_u3_2"] as string;
                                }
                                else
                                {
                                    str44 = "Модуль регенерации{NAME} ранен, осталось жизней:";
                                }
                                if (str43 == "")
                                {
                                    str44 = str44.Replace("{NAME}", "");
                                }
                                else
                                {
                                    str44 = str44.Replace("{NAME}", " " + str43);
                                }
                                if (this.typereading == 0)
                                {
                                    // Value_2 is the appended figure; Hits_to_death_2 and Hits_2
                                    // are read but not shown.
                                    event3.AddEvent(220, player.id_in_stat, "", System.DateTime.Now, str44 + " " + num49, 1);
                                }
                                else
                                {
                                    event3.AddEvent(220, player.id_in_stat, "", System.DateTime.Now, str44 + " " + num49, 1);
                                }
                                this.AllEventsCalc.Add(event3);
                            }
                            break;
                        }
                    // Module killed in slot 2. The event's name field gets Hits_to_death_2 as
                    // text, and rule 8 follows the log entry.
                    case 0xdd:
                        {
                            if (player.times_events.ContainsKey(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2))
                            {
                                event3.AddEvent(0xdd, player.id_in_stat, player.Name, System.DateTime.Now, "Повторный пакет убийства умной аптечки", 0);
                                this.AllEventsCalc.Add(event3);
                            }
                            else
                            {
                                int num51 = CurrPacket.Hits_to_death_2;
                                int num52 = CurrPacket.Value_2;
                                int num53 = CurrPacket.Hits_2;
                                string str45 = "";
                                if (this.OptionDeviceNames.ContainsKey("3-" + device_1))
                                {
                                    str45 = this.OptionDeviceNames["3-" + device_1].ToString();
                                }
                                player.times_events.Add(0x10000 * CurrPacket.Time_hour_2 + 0x100 * CurrPacket.Time_min_2 + CurrPacket.Time_sec_2, 1);
                                string str46 = "";
                                if (this.LangConf.trueload == 1)
                                {
                                    str46 = this.LangConf.LanguageBase["dop_stat_u3_3"] as string;
                                }
                                else
                                {
                                    str46 = "Модуль регенерации{NAME} убит";
                                }
                                if (str45 == "")
                                {
                                    str46 = str46.Replace("{NAME}", "");
                                }
                                else
                                {
                                    str46 = str46.Replace("{NAME}", " " + str45);
                                }
                                if (this.typereading == 0)
                                {
                                    // Hits_to_death_2 converted to text fills the event's name
                                    // field, mirroring slot 1.
                                    event3.AddEvent(0xdd, player.id_in_stat, num51.ToString(), System.DateTime.Now, str46, 1);
                                }
                                else
                                {
                                    event3.AddEvent(0xdd, player.id_in_stat, num51.ToString(), System.DateTime.Now, str46, 1);
                                }
                                this.AllEventsCalc.Add(event3);

                                // Rule 8 runs once per first-time kill in this slot, so a kill in
                                // each slot with different seconds applies it twice.
                                DeactivatePlayersForRules(8, 0);
                            }
                            break;
                        }
                }
            }
            // The last matched rostered player from either slot, or null. Callers cannot tell
            // which slot produced it, and a match is returned even when its branch only logged a
            // message.
            return player2;
        }
	}


}
