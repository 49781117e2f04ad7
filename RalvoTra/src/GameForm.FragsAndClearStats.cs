/*
 * Turns hit reports from the devices into statistics, manages clearing them, and handles a few
 * grid and form events. The victim's PlayerInfo arrives with its Device carrying the shooter's id
 * (Id_Killer and, when typereading is non-zero, idteam_killer) plus its Hits and HitsToDeath.
 * CalculateHitGamers and the two UpdatePlayersFrags overloads scan MassTeams for the shooter and
 * credit the result to the device marked active in statistics. They also write text to Log and
 * LogFull, queue events and row highlights (MasBlinking, keyed by grid rows from PlayersRow), and
 * call rule checks. buttonClearStats_Click resets the counters, sends a ClearStats command to each
 * device through one translator (typereading 0) or the translator picked by labtrans, retries
 * failures once, and then redraws the numbers with DataGridFrags, which copies counters into fixed
 * columns of dataSetGame.Tables[0].
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RenveRio;
using System.IO.Ports;
using System.Threading;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Remoting.Channels;
using System.Media;
using Classes;


namespace RalvoTra
{
	/// <summary>
	/// Summary description for GameForm.
	/// </summary>



	public partial class GameForm : System.Windows.Forms.Form
	{
		#region Стат

		 

		/// <summary>
		/// Обновление количества фрагов.
		/// </summary>
		private void UpdatePlayersFrags(PlayerInfo NewPlayer)
		{
			// Credits a kill to the shooter whose device id equals the victim's Device.Id_Killer.
			// It only acts when that id is non-zero and the victim's Hits have reached
			// HitsToDeath. Only teams with IsActive set and players with State 1 are searched. At
			// most one player is credited per call, because the first match breaks both loops. Any
			// exception is written to the error log, and counters already changed stay changed.
			try
			{
				PlayerInfo MyPlayer;

				bool IsDead;

				IsDead = false;

				// Teams and players are scanned in stored order, so if two active players share
				// the same device id, the first one found gets the kill.
				foreach (object MyObjTeam in MassTeams)
				{
					TeamInfo MyTeam = MyObjTeam as TeamInfo;

					if (MyTeam.IsActive == false)
					{
						continue;
					}

					foreach (object MyObjPlayer in MyTeam.MassPlayers)
					{
						MyPlayer = MyObjPlayer as PlayerInfo;

						if (MyPlayer.State != 1)
							continue;

						//если убийца является игроком с такой мишенью
						if ((MyPlayer.Device.Id == NewPlayer.Device.Id_Killer) &&

							(NewPlayer.Device.Id_Killer != 0) &&

							(NewPlayer.Device.Hits >= NewPlayer.Device.HitsToDeath))
						{
							string StringDetails="";


							#region Отоборажение оружия другого игрока.
							#region Отображение вторичного устройства

							// A shooter's device may belong to a multi-gamer group
							// (GroupForMultiGamer above zero) without being the group's entry
							// shown in statistics. In that case the credit moves to the group's
							// device that has is_ActiveInStat equal to 1. This happens only while
							// secondary weapons are not displayed separately.
							if ((MyPlayer.Device.GroupForMultiGamer > 0) && (MyPlayer.Device.is_ActiveInStat == 0) && (is_DisplayTheSecondaryWeapon == false))
							{
								#region Пытаемся найти активное устройство с такой же меткой.
								// The search covers every team, including inactive ones. Each
								// later match overwrites MyPlayer, so the last active device of
								// the group in iteration order wins. If none is found, MyPlayer
								// stays the original device, and the checks below then skip the
								// counters.
								for (int ft = 0; ft < MassTeams.Count; ft++)
								{
									TeamInfo MyTeams1 = MassTeams[ft] as TeamInfo;
									for (int ft1 = 0; ft1 < MyTeams1.MassPlayers.Count; ft1++)
									{
										PlayerInfo MyPlayer1 = MyTeams1.MassPlayers[ft1] as PlayerInfo;
										if ((MyPlayer1.Device.GroupForMultiGamer == MyPlayer.Device.GroupForMultiGamer) && (MyPlayer1.Device.is_ActiveInStat == 1))
										{
											MyPlayer = MyPlayer1;
										}
									}
								}
								#endregion
							}

							#endregion
							#endregion

							// Counters change only when both shooter and victim are active in
							// statistics, or when secondary weapons are displayed. The log line
							// below is written either way.
							if ((MyPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
							{
								if ((NewPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
								{
									// With is_FragsMinusForKillBrothers at 0 every kill counts,
									// teammates included. Otherwise a kill of a player whose
									// Device.Id_Team matches the shooter's costs one frag: a
									// player with 3 frags who kills a teammate drops to 2, and
									// Kills stays unchanged. MyTeam is still the team where the
									// matching device was found, even after the group redirect.
									if (is_FragsMinusForKillBrothers == 0)
									{
										MyPlayer.Frags++;
										MyTeam.Frags++;

										MyPlayer.Kills++;

										MyTeam.Kills++;
									}
									else
									{
										if (MyPlayer.Device.Id_Team != NewPlayer.Device.Id_Team)
										{
											MyPlayer.Frags++;
											MyTeam.Frags++;

											MyPlayer.Kills++;

											MyTeam.Kills++;
										}
										else
										{
											MyPlayer.Frags--;
											MyTeam.Frags--;
										}
									}

									#region Производим отключение игрков по правилам.

									// The rule checks run after every counted kill or penalty.
									// They get the player's new frag total under rule type 1 and
									// the team's total under rule type 2.
									DeactivatePlayersForRules(1, MyPlayer.Frags);

									DeactivatePlayersForRules(2, MyTeam.Frags);
									#endregion


								}
							}

							

							// When a language file is loaded (trueload 1), the verb comes from
							// LanguageBase under "killed"; otherwise a built-in Russian literal is
							// used. The line ends with the current local time in parentheses.
							if (LangConf.trueload == 1)
							{
								StringDetails=MyPlayer.Name+ " "+LangConf.LanguageBase["killed"]+" "+
										NewPlayer.Name+
										" ("+DateTime.Now.ToString()+").";


							}
							else
							{
								StringDetails=MyPlayer.Name+ " убил "+
									NewPlayer.Name+
									" ("+DateTime.Now.ToString()+").";
							}

							Log.Add(StringDetails);
							LogFull.Add(StringDetails);

							// IsDead lets the outer team loop stop as well, once the inner loop
							// has broken after the match.
							IsDead = true;
							break;
						}
					}

					if (IsDead)
						break;
				}
			}


			catch (Exception x)
			{
				// Only the exception message is kept, under a fixed caption naming this method, in
				// a log placed in the application's startup folder.
				Classes.ErrorLog ErrorLog = new Classes.ErrorLog();
				ErrorLog.startpath = Application.StartupPath;
				ErrorLog.AddError("Ошибка UpdatePlayersFrags", "", x.Message);
			}
		}


		/// <summary>
		/// Обновление количества фрагов.
		/// </summary>
		private void UpdatePlayersFrags(PlayerInfo NewPlayer, PlayerInfo Killer)
		{
			// Same processing as the single-argument overload, but the shooter is found by
			// matching id_in_stat with the given Killer rather than by device id. The victim must
			// still carry a non-zero Id_Killer and have reached HitsToDeath. The group redirect,
			// the frag and penalty rule, the rule checks and the log line follow the same order as
			// above.
			try
			{
				PlayerInfo MyPlayer;

				bool IsDead;

				IsDead = false;

				foreach (object MyObjTeam in MassTeams)
				{
					TeamInfo MyTeam = MyObjTeam as TeamInfo;

					if (MyTeam.IsActive == false)
					{
						continue;
					}

					foreach (object MyObjPlayer in MyTeam.MassPlayers)
					{
						MyPlayer = MyObjPlayer as PlayerInfo;

						if (MyPlayer.State != 1)
							continue;

						//если убийца является игроком с такой мишенью
						if ((MyPlayer.id_in_stat == Killer.id_in_stat) &&

							(NewPlayer.Device.Id_Killer != 0) &&

							(NewPlayer.Device.Hits >= NewPlayer.Device.HitsToDeath))
						{
							string StringDetails = "";


							#region Отоборажение оружия другого игрока.
							#region Отображение вторичного устройства

							// Redirection to the group's active device happens after matching by
							// id_in_stat, so the frag can land on a different PlayerInfo than the
							// Killer passed in.
							if ((MyPlayer.Device.GroupForMultiGamer > 0) && (MyPlayer.Device.is_ActiveInStat == 0) && (is_DisplayTheSecondaryWeapon == false))
							{
								#region Пытаемся найти активное устройство с такой же меткой.
								for (int ft = 0; ft < MassTeams.Count; ft++)
								{
									TeamInfo MyTeams1 = MassTeams[ft] as TeamInfo;
									for (int ft1 = 0; ft1 < MyTeams1.MassPlayers.Count; ft1++)
									{
										PlayerInfo MyPlayer1 = MyTeams1.MassPlayers[ft1] as PlayerInfo;
										if ((MyPlayer1.Device.GroupForMultiGamer == MyPlayer.Device.GroupForMultiGamer) && (MyPlayer1.Device.is_ActiveInStat == 1))
										{
											MyPlayer = MyPlayer1;
										}
									}
								}
								#endregion
							}

							#endregion
							#endregion

							if ((MyPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
							{
								if ((NewPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
								{
									if (is_FragsMinusForKillBrothers == 0)
									{
										MyPlayer.Frags++;
										MyTeam.Frags++;

										MyPlayer.Kills++;

										MyTeam.Kills++;
									}
									else
									{
										if (MyPlayer.Device.Id_Team != NewPlayer.Device.Id_Team)
										{
											MyPlayer.Frags++;
											MyTeam.Frags++;

											MyPlayer.Kills++;

											MyTeam.Kills++;
										}
										else
										{
											MyPlayer.Frags--;
											MyTeam.Frags--;
										}
									}

									#region Производим отключение игрков по правилам.

									DeactivatePlayersForRules(1, MyPlayer.Frags);

									DeactivatePlayersForRules(2, MyTeam.Frags);
									#endregion
								}
							}

							if (LangConf.trueload == 1)
							{
								StringDetails = MyPlayer.Name + " " + LangConf.LanguageBase["killed"] + " " +
										NewPlayer.Name +
										" (" + DateTime.Now.ToString() + ").";


							}
							else
							{
								StringDetails = MyPlayer.Name + " убил " +
									NewPlayer.Name +
									" (" + DateTime.Now.ToString() + ").";
							}

							Log.Add(StringDetails);
							LogFull.Add(StringDetails);

							IsDead = true;
							break;
						}
					}

					if (IsDead)
						break;
				}
			}


			catch (Exception x)
			{
				Classes.ErrorLog ErrorLog = new Classes.ErrorLog();
				ErrorLog.startpath = Application.StartupPath;
				ErrorLog.AddError("Ошибка UpdatePlayersFrags", "", x.Message);
			}
		}
		#endregion


		

		/// <summary>
		/// Records a single hit on NewPlayer and decides whether it was a wound or a kill. damage
		/// is added to the shooter's counters, while damage_full only appears in the log text. The
		/// first scanned player that matches the shooter gets the hit, an event goes into
		/// CurrEvent, and ProcessFragOperation is called. Every non-matching player scanned before
		/// that match also triggers a highlight of the victim's row. Exceptions are logged and the
		/// rest of the work for this hit is skipped.
		/// </summary>
		private void CalculateHitGamers(PlayerInfo NewPlayer, int damage, int damage_full,  GameEvent CurrEvent)
		{
			try
			{
                
				int Stat;

				Stat = 0;

				PlayerInfo MyPlayer;

				bool IsDead;

				IsDead = false;

				foreach (object MyObjTeam in MassTeams)
				{
					TeamInfo MyTeam = MyObjTeam as TeamInfo;

					if (MyTeam.IsActive == false)
					{
						continue;
					}

					foreach (object MyObjPlayer in MyTeam.MassPlayers)
					{
						MyPlayer = MyObjPlayer as PlayerInfo;

						if (MyPlayer.State != 1)
							continue;

						//если убийца является игроком с такой мишенью

                        int trueStat=0;
                        // With typereading 0 the shooter is matched on device id alone. With any
                        // other value the shooter's Id_Team must also equal the victim's
                        // idteam_killer, so equal device ids in different teams do not both match.
                        if (typereading==0)
						{
							if (MyPlayer.Device.Id == NewPlayer.Device.Id_Killer)
							{
                                trueStat=1;
							}
						}
						else
						{
							if ((MyPlayer.Device.Id == NewPlayer.Device.Id_Killer) && (MyPlayer.Device.Id_Team == NewPlayer.Device.idteam_killer))
							{
                                trueStat = 1;
							}
						}


                        if (trueStat == 1)
						{
							string Log1="";
							string Log2="";




							#region Отоборажение оружия другого игрока.
							#region Отображение вторичного устройства

							// Same group redirect as in UpdatePlayersFrags: the hit is credited to
							// the group's device that is active in statistics, and the last one
							// found wins.
							if ((MyPlayer.Device.GroupForMultiGamer > 0) && (MyPlayer.Device.is_ActiveInStat == 0) && (is_DisplayTheSecondaryWeapon == false))
							{
								#region Пытаемся найти активное устройство с такой же меткой.
								for (int ft = 0; ft < MassTeams.Count; ft++)
								{
									TeamInfo MyTeams1 = MassTeams[ft] as TeamInfo;
									for (int ft1 = 0; ft1 < MyTeams1.MassPlayers.Count; ft1++)
									{
										PlayerInfo MyPlayer1 = MyTeams1.MassPlayers[ft1] as PlayerInfo;
										if ((MyPlayer1.Device.GroupForMultiGamer == MyPlayer.Device.GroupForMultiGamer) && (MyPlayer1.Device.is_ActiveInStat == 1))
										{
											MyPlayer = MyPlayer1;
										}
									}
								}
								#endregion
							}

							#endregion
							#endregion







							if ((MyPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon==true))
							{
								if ((NewPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
								{
									// Hit and DamageDone grow for the player and for MyTeam, which
									// is the team where the matched device was found. The counts
									// on the grid change only when DataGridFrags runs.
									MyPlayer.Hit++;

									MyPlayer.DamageDone = MyPlayer.DamageDone + damage;

									MyTeam.Hit++;

									MyTeam.DamageDone = MyTeam.DamageDone + damage;
								}
							}







							// Set even when the activity checks skipped the counters, so the
							// shooter's row is marked for refresh after any matched hit.
							MyPlayer.IsNeedUpd = true;


							string DopCommandKiller="";
							string DopCommandGamer="";

							int MyId;

							// Taken after the redirect, so events carry the statistics id of the
							// device actually credited.
							MyId = MyPlayer.id_in_stat;




                            // Only typereading 1 adds team names in parentheses after both player
                            // names. Every other value leaves the suffixes empty.
                            if (typereading == 1)
							{
								string NameTeamKiller = GetNameTeamById(NewPlayer.Device.idteam_killer);
	 
								DopCommandKiller= " ("+NameTeamKiller+")";
								DopCommandGamer = " (" + GetNameTeamById(NewPlayer.Device.Id_Team) + ")"; 
							}
							else
							{
								DopCommandKiller = "";
								DopCommandGamer = "";
							}

							// Both texts are built before the outcome is known: Log1 for a wound
							// and Log2 for a kill. A '#' separates the names from the damage part,
							// which shows damage_full. With no language file loaded, Russian
							// literals are used.
							if (LangConf.trueload == 1)
							{
								Log1 = LangConf.LanguageBase["gamer1"] as string+
							MyPlayer.Name+DopCommandKiller+" "+LangConf.LanguageBase["WasIn"]+
									LangConf.LanguageBase["gamer2"]+
									NewPlayer.Name+ 
									DopCommandGamer+"#"+LangConf.LanguageBase["causes_damage"]+": "+damage_full;

                                    Log2 = LangConf.LanguageBase["gamer1"] as string +
                            MyPlayer.Name + DopCommandKiller + " " + LangConf.LanguageBase["killed"] +
                                    LangConf.LanguageBase["gamer2"] +
                                    NewPlayer.Name +
                                    DopCommandGamer + "#" + LangConf.LanguageBase["causes_damage"] + ": " + damage_full;
							}
							else
							{
								Log1 = "Игрок "+
							MyPlayer.Name+DopCommandKiller+" ранил игрока "+
									NewPlayer.Name+ 
									DopCommandGamer+"#и нанёс урон: "+damage_full;

                                Log2 = "Игрок " +
                            MyPlayer.Name + DopCommandKiller + " убил игрока " +
                                    NewPlayer.Name +
                                    DopCommandGamer + "#и нанёс урон: " + damage_full;
							}

                            
							// A kill is decided by the victim's accumulated Hits having reached
							// HitsToDeath, so the hit that crosses the threshold produces a kill
							// event instead of a wound event.
							if (NewPlayer.Device.Hits >= NewPlayer.Device.HitsToDeath)
							{
								if ((MyPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
								{
									if ((NewPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
									{
										// For a kill, ProcessFragOperation runs before the event
										// is added. The event is of type 1, carries Log2 and has
										// its last argument set to 1.
										ProcessFragOperation("death", NewPlayer, NewPlayer.Device.Id_Killer, NewPlayer.Device.idteam_killer);

										CurrEvent.AddEvent(1, NewPlayer.id_in_stat, MyPlayer.Name, DateTime.Now, NewPlayer.Device.Hits,
															NewPlayer.Device.HitsToDeath, damage, MyId, Log2,1);
									}
									else
									{
										if (Stat==1)
										CurrEvent.AddEvent(1, NewPlayer.id_in_stat, MyPlayer.Name, DateTime.Now, NewPlayer.Device.Hits,
																NewPlayer.Device.HitsToDeath, damage, MyId, Log2,0);
									}
								}


                                #region Подсветка

                                // When blinking is enabled, the victim's grid row, found through
                                // PlayersRow by device serial, is queued for a highlight using the
                                // kill tint.
                                if (EnabledBlinking == 1)
                                {
                                    if ((MyPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
                                    {
                                        if (PlayersRow.ContainsKey(NewPlayer.Device.Serial))
                                        {
                                            Blinking MyBlinking = new Blinking();

                                            MyBlinking.IndexRow = Convert.ToInt32(PlayersRow[NewPlayer.Device.Serial]);

                                            MyBlinking.ColorBase[0] = 211;
                                            MyBlinking.ColorBase[1] = 211;
                                            MyBlinking.ColorBase[2] = 211;

                                            // MasBlinking holds one entry per row index, so a
                                            // newer highlight replaces a pending one for the same
                                            // row instead of adding another.
                                            if (MasBlinking.ContainsKey(MyBlinking.IndexRow))
                                            {
                                                MasBlinking[MyBlinking.IndexRow] = MyBlinking;
                                            }
                                            else
                                            {
                                                MasBlinking.Add(MyBlinking.IndexRow, MyBlinking);
                                            }
                                        }
                                    }
                                }

                                #endregion
                                
                                if (AllEventsCalc.Count > 0 && AllEventsCalc[AllEventsCalc.Count - 1].id_in_stat != MyId)
								{
									int y = 0;
									y++;
								}
							}
							else
							{
								// For a wound, the type-0 event carrying Log1 is added first and
								// ProcessFragOperation with "inj" is called after it, the reverse
								// of the kill order.
								if ((MyPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
								{
									if ((NewPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
									{
										CurrEvent.AddEvent(0, NewPlayer.id_in_stat, MyPlayer.Name, DateTime.Now, NewPlayer.Device.Hits,
																	NewPlayer.Device.HitsToDeath, damage, MyId, Log1,1);
										ProcessFragOperation("inj", NewPlayer, NewPlayer.Device.Id_Killer, NewPlayer.Device.idteam_killer);
									}
									else
									{
										if (Stat==1)
										CurrEvent.AddEvent(0, NewPlayer.id_in_stat, MyPlayer.Name, DateTime.Now, NewPlayer.Device.Hits,
																	NewPlayer.Device.HitsToDeath, damage, MyId, Log1, 0);
										
									}
								}

                                #region Подсветка

                                if (EnabledBlinking == 1)
								{
									if ((MyPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
									{
										if (PlayersRow.ContainsKey(NewPlayer.Device.Serial))
										{
											Blinking MyBlinking = new Blinking();

											MyBlinking.IndexRow = Convert.ToInt32(PlayersRow[NewPlayer.Device.Serial]);

											// These RGB values are the normal row background that
											// ClearRound restores, used here as the wound
											// highlight.
											MyBlinking.ColorBase[0] = 212;
											MyBlinking.ColorBase[1] = 240;
											MyBlinking.ColorBase[2] = 209;

                                            if (MasBlinking.ContainsKey(MyBlinking.IndexRow))
                                            {
                                                MasBlinking[MyBlinking.IndexRow] = MyBlinking;
                                            }
                                            else
                                            {
                                                MasBlinking.Add(MyBlinking.IndexRow, MyBlinking);
                                            }
                                        }
									}
								}
                        
								#endregion
							}
							// Log and LogFull always get the wound text Log1, even when the hit
							// was a kill; Log2 only travels with the kill event.
							Log.Add(Log1);
							LogFull.Add(Log1);

							// Stops the scan after the first matching shooter; the outer check
							// below ends the team loop too.
							IsDead = true;

							break;
						}
						else
						{
							// Reached for each scanned player that is not the shooter, so the
							// victim's row can be queued several times, with each entry replacing
							// the one before. On a kill the victim's own activity flag is checked;
							// on a wound the scanned player's flag is checked.
							if (NewPlayer.Device.Hits >= NewPlayer.Device.HitsToDeath)
							{


								if (EnabledBlinking == 1)
								{
									if ((NewPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
									{
										if (PlayersRow.ContainsKey(NewPlayer.Device.Serial))
										{
											Blinking MyBlinking = new Blinking();

											MyBlinking.IndexRow = Convert.ToInt32(PlayersRow[NewPlayer.Device.Serial]);

											MyBlinking.ColorBase[0] = 211;
											MyBlinking.ColorBase[1] = 211;
											MyBlinking.ColorBase[2] = 211;
											if (MasBlinking.ContainsKey(MyBlinking.IndexRow))
											{
											    MasBlinking[MyBlinking.IndexRow] = MyBlinking;
											}
											else
											{
											    MasBlinking.Add(MyBlinking.IndexRow, MyBlinking);
											}
										}
									}
								}
							}
							else
							{
								if (EnabledBlinking == 1)
								{
									if ((MyPlayer.Device.is_ActiveInStat == 1) || (is_DisplayTheSecondaryWeapon == true))
									{
										if (PlayersRow.ContainsKey(NewPlayer.Device.Serial))
										{
											Blinking MyBlinking = new Blinking();

											MyBlinking.IndexRow = Convert.ToInt32(PlayersRow[NewPlayer.Device.Serial]);

											MyBlinking.ColorBase[0] = 212;
											MyBlinking.ColorBase[1] = 240;
											MyBlinking.ColorBase[2] = 209;
											if (MasBlinking.ContainsKey(MyBlinking.IndexRow))
											{
											    MasBlinking[MyBlinking.IndexRow] = MyBlinking;
											}
											else
											{
											    MasBlinking.Add(MyBlinking.IndexRow, MyBlinking);
											}
										}
									}
								}
							}
						}
					}

					// Without this break, the team loop would go on scanning the remaining teams
					// after the shooter was handled.
					if (IsDead)
					{
						break;
					}
				}
			}
			catch (Exception x)
			{
				Classes.ErrorLog ErrorLog = new Classes.ErrorLog();
				ErrorLog.startpath = Application.StartupPath;
				ErrorLog.AddError("Ошибка CalculateHitGamers", "", x.Message);
			}
		}


		/// <summary>
		/// Sends an Indicate command to the device of the selected grid row. If that device is in a
		/// multi-gamer group, each other device of the group is sent Indicate as well. Rows whose
		/// Tag is not a PlayerInfo are ignored, but labelInfo is made visible first in any case.
		/// </summary>
		private void changeIdToolStripMenuItem_Click(object sender, EventArgs e)
		{
			labelInfo.Visible = true;

			if (dataGridView_Game.SelectedRows.Count == 0)
			{
				return;
			}

			PlayerInfo Current = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;

			if (Current == null)
			{
				return;
			}

			// Members of a group are found by equal GroupForMultiGamer and a different Serial, so
			// the selected device is not sent the command twice.
			if (Current.Device.GroupForMultiGamer > 0)
			{
				if (typereading == 0)
				{
					// Locking the translator object keeps this command from interleaving with
					// other code that locks the same translator during its serial exchange.
					lock (MyTranslator)
					{
						MyTranslator.Indicate(Current.Device);
					}
				}
				else
				{
					// With several translators, the device's labtrans picks the translator; if
					// that slot is null, nothing is sent for the device.
					if (MyTranslators[Current.Device.labtrans] != null)
					{
						lock (MyTranslators[Current.Device.labtrans])
						{
							MyTranslators[Current.Device.labtrans].Indicate(Current.Device);
						}
					}
				}

				for (int ft = 0; ft < MassTeams.Count; ft++)
				{
					TeamInfo MyTeams1 = MassTeams[ft] as TeamInfo;
					for (int ft1 = 0; ft1 < MyTeams1.MassPlayers.Count; ft1++)
					{
						PlayerInfo MyPlayer1 = MyTeams1.MassPlayers[ft1] as PlayerInfo;
						if ((MyPlayer1.Device.GroupForMultiGamer == Current.Device.GroupForMultiGamer) && (MyPlayer1.Device.Serial != Current.Device.Serial))
						{
							if (typereading == 0)
							{
								lock (MyTranslator)
								{
									// The 500 ms pause runs inside the lock and on the UI thread
									// before each extra group member. For a group of three
									// devices, the two others are reached after about one second
									// in total, and the form does not respond meanwhile.
									Thread.Sleep(500);
									MyTranslator.Indicate(MyPlayer1.Device);
								}
							}
							else
							{
								if (MyTranslators[MyPlayer1.Device.labtrans] != null)
								{
									lock (MyTranslators[MyPlayer1.Device.labtrans])
									{
										Thread.Sleep(500);
										MyTranslators[MyPlayer1.Device.labtrans].Indicate(MyPlayer1.Device);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				if (typereading == 0)
				{
					lock (MyTranslator)
					{
						MyTranslator.Indicate(Current.Device);
					}
				}
				else
				{
					if (MyTranslators[Current.Device.labtrans] != null)
					{
						lock (MyTranslators[Current.Device.labtrans])
						{
							MyTranslators[Current.Device.labtrans].Indicate(Current.Device);
						}
					}
				}
			}			

			
		}

		#region Командная игра

		/// <summary>
		/// Победа команды.
		/// </summary>
		private void TeamWin()
		{
		}

		/// <summary>
		/// Обновить количество команд, одержащих победы.
		/// </summary>
		private void UpdateDataGridTeamWin()
		{
			// Writes each team row's Wins count into column 1 of the dataset table. It assumes the
			// grid row index equals the table row index.
			foreach (DataGridViewRow MyRow in dataGridView_Game.Rows)
			{
				TeamInfo MyTeams = MyRow.Tag as TeamInfo;

				if (MyTeams != null)
				{
					dataSetGame.Tables[0].Rows[MyRow.Index][1] = MyTeams.Wins.ToString() as string;
				}
			}
		}

		#endregion

		/// <summary>
		/// Очистка здоровья у всех игроков,состояние.
		/// </summary>
		private void ClearRound()
		{
			// Prepares the grid for a new round. It empties the progress bar, marks every active
			// team as having no live players, and resets each player row's health, status columns
			// and colours.
			panelProgress.Width = 0;

			foreach (object MyObjTeam in MassTeams)
			{
				TeamInfo MyTeam = MyObjTeam as TeamInfo;
				if (MyTeam.IsActive == false)
				{
					continue;
				}
				MyTeam.IsPlayersLive = false;
			}

			foreach (DataGridViewRow MyRow in dataGridView_Game.Rows)
			{
				PlayerInfo MyPlayer = MyRow.Tag as PlayerInfo;

				if (MyPlayer != null)
				{
					if (MyPlayer != null)
					{
						MyPlayer.IsCheched = false;

						// LifeShowType 0 shows health as a percentage, so a fresh round shows
						// "100%"; other modes show a dash.
						if (LifeShowType == 0)
						{
							dataSetGame.Tables[0].Rows[MyRow.Index][3] = "100%";
						}
						else
						{
							dataSetGame.Tables[0].Rows[MyRow.Index][3] = "-";
						}
						dataSetGame.Tables[0].Rows[MyRow.Index][4] = "";
						dataSetGame.Tables[0].Rows[MyRow.Index][5] = "-";
						// Both normal and selected background are set, so a selected row does not
						// keep a highlight colour from the previous round.
						dataGridView_Game.Rows[MyRow.Index].DefaultCellStyle.BackColor = Color.FromArgb(212, 240, 209);
						dataGridView_Game.Rows[MyRow.Index].DefaultCellStyle.SelectionBackColor = Color.FromArgb(212, 240, 209);
					}
				}
			}
		}



		private void GameForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// With is_TrueExit at 0, closing is cancelled and sent through buttonExit_Click, so
			// the shutdown below only runs when is_TrueExit is non-zero.
			if (is_TrueExit == 0)
			{
				e.Cancel = true;
				buttonExit_Click(sender, e);
				return;
			}


			// A running WF server (wf_stat 1) is stopped before the threads and ports are closed.
			if (wf_stat == 1)
			{
				StartOrStopWFserver(0);
			}

			
			if (ReadTimer != null)
			{
				
				// is_break is set for the read thread, and closing waits up to 500 ms for it to
				// finish before moving on.
				if (ReadTimer.IsAlive)
				{
					is_break = true;
					ReadTimer.Join(500);
				}		
			}

			// The two statistics threads are aborted rather than signalled.
			if (TickStatsThread != null)
			{
				TickStatsThread.Abort();
			}

			if (TickStatShowThread != null)
			{
				TickStatShowThread.Abort();
			}

			// Any exception while closing the COM ports is ignored, so the form still closes.
			try
			{
			#region Закрытие portов МРМ
			if (typereading == 0)
			{
				if (MyTranslator.ComPort != null)
				{
					if (MyTranslator.ComPort.IsOpen)
					{
						MyTranslator.ComPort.Close();
					}
				}
			}
			else
			{
				// In multi-translator mode, slots 0 to 3 of MyTranslators are checked and each
				// open port is closed; null translators and null ports are skipped.
				for (int count = 0; count < 4; count++)
				{
					if (MyTranslators[count] != null)
					{
						if (MyTranslators[count].ComPort != null)
						{
							if (MyTranslators[count].ComPort.IsOpen)
							{
								MyTranslators[count].ComPort.Close();
							}
						}
					}
				}
			}
			#endregion
			}
			catch (Exception)
			{	
			}
		}


		/// <summary>
		/// Очистка фрагов и Hits у игроков.
		/// </summary>
		private void buttonClearStats_Click(object sender, System.EventArgs e)
		{
			// errstage records how far the clearing got. It is appended to the error log entry if
			// an exception occurs, for example "ET: 9-1".
			string errstage = "1";
			try
			{
				EnableMenu(false);

				// Clearing statistics always restarts the count of rounds at 1.
				Round = 1;

				int count;

				count = 0;


				errstage = "2";

				// When type_work is 0, no commands are sent to devices. A new round is started,
				// all team and player counters are set to zero in memory, the grid is redrawn, and
				// the handler returns.
				if (type_work == 0)
					{
						buttonNewRound_Click(sender, e);

						errstage = "2-1";

						foreach (object MyObjTeam in MassTeams)
						{
							TeamInfo MyTeam = MyObjTeam as TeamInfo;

							MyTeam.Wins = 0;

							#region PlayersLive

							MyTeam.IsPlayersLive = false;

							#endregion

							MyTeam.Deaths = 0;
							MyTeam.Frags = 0;
							MyTeam.Kills = 0;
							MyTeam.Hit = 0;
							MyTeam.Injured = 0;
							MyTeam.DamageDone = 0;
							MyTeam.ReceivedDamage = 0;
							MyTeam.Accuracy = 0;

							MyTeam.CountExpendedClips = 0;
							MyTeam.CountSpentCartridges = 0;


							errstage = "2-2";

							int count1 = 0;


							foreach (object MyObjPlayer in MyTeam.MassPlayers)
							{

								count1++;

								PlayerInfo MyPlayer = MyObjPlayer as PlayerInfo;

								MyPlayer.Frags = 0;
								MyPlayer.Kills = 0;
								MyPlayer.Deaths = 0;
								MyPlayer.Hit = 0;
								MyPlayer.Injured = 0;
								MyPlayer.Revival = 0;
								MyPlayer.ReceivedDamage = 0;
								MyPlayer.DamageDone = 0;
								MyPlayer.Accuracy = 0;

								MyPlayer.CountExpendedClips = 0;
								MyPlayer.CountSpentCartridges = 0;

								// times_events is emptied together with the counters, so no timing
								// history is left from the cleared statistics.
								MyPlayer.times_events.Clear();

								MyPlayer.Device.Hits = 0;
							}




							count++;
						}


						errstage = "2-3";

						// Writes the zeroed frags, deaths, damage or hit counts and revivals back
						// into the grid.
						DataGridFrags();

						errstage = "2-4";

						buttonClearStats.Enabled = true;
                        EnableMenu(true);
                        return;
					}




					errstage = "3";

					Classes.FileClass ClearErrorFile = new Classes.FileClass();




					errstage = "4";

					// From here the devices themselves are cleared. Earlier abnormal-state records
					// are dropped and the progress bar starts empty.
					NotNormalState.Clear();

					panelProgress.Width = 0;

					labelInfo.Visible = false;

					errstage = "5";

					// mm starts with the header of the warning that lists players whose devices
					// could not be cleared; names are appended to it in the retry pass.
					string mm = "";
					if (LangConf.trueload == 1)
					{
						mm = LangConf.LanguageBase["nonclearmes"] as string;
					}
					else
					{
						mm = "Не сброшена статистика у игроков: ";
					}

					int stop;

					stop = 0;



					count = 0;


					ArrayList masgam;

					masgam = new ArrayList();



					errstage = "6";

					// First pass: each team's counters are zeroed, then every player's device gets
					// the ClearStats command. Players whose device did not confirm are collected
					// in masgam.
					foreach (object MyObjTeam in MassTeams)
					{
						TeamInfo MyTeam = MyObjTeam as TeamInfo;

						MyTeam.Wins = 0;

						#region PlayersLive

						MyTeam.IsPlayersLive = false;

						#endregion

						MyTeam.Deaths = 0;
						MyTeam.Frags = 0;
						MyTeam.Kills = 0;
						MyTeam.Hit = 0;
						MyTeam.Injured = 0;
						MyTeam.DamageDone = 0;
						MyTeam.ReceivedDamage = 0;


						errstage = "7";
						int countpl = 0;


						foreach (object MyObjPlayer in MyTeam.MassPlayers)
						{
							errstage = "8";

							countpl++;

							PlayerInfo MyPlayer = MyObjPlayer as PlayerInfo;

							// result stays -1 when the player's labtrans has no translator, so
							// such players go straight to the retry list.
							int result = -1;

							if (typereading == 0)
							{
								result = MyTranslator.OprosCommand(MyPlayer.Device, panelProgress, Classes.CommandInfo.ClearStats);

							}
							else
							{

								if (MyTranslators[MyPlayer.Device.labtrans] != null)
								{
									result = MyTranslators[MyPlayer.Device.labtrans].OprosCommand(MyPlayer.Device, panelProgress, Classes.CommandInfo.ClearStats);
								}
								else
								{
									result = -1;
								}
							}


							errstage = "9";


							
							// A device counts as cleared only when the command returned a value of
							// 0 or more and the device's ClearStats field then reads 1. Only then
							// are the player's local counters reset.
							if (result >= 0)
							{
								if (MyPlayer.Device.ClearStats == 1)
								{
									MyPlayer.Frags = 0;
									MyPlayer.Kills = 0;
									MyPlayer.Deaths = 0;
									MyPlayer.Hit = 0;
									MyPlayer.Injured = 0;
									MyPlayer.Revival = 0;
									MyPlayer.ReceivedDamage = 0;
									MyPlayer.DamageDone = 0;

									MyPlayer.times_events.Clear();

									// Both battery levels are set to -1 whenever a device confirms
									// the clear.
									MyPlayer.Device.BatteryLevel_s = -1;
									MyPlayer.Device.BatteryLevel_p = -1;

									errstage = "9-1";

									MyPlayer.Device.Hits = 0;


									// Updates just this player's row, found by name and translator
									// label.
									UpdateDataGrid(MyPlayer.Name, MyPlayer.Device.labtrans);

									errstage = "10";
								}
								else
								{
									masgam.Add(MyPlayer);
								}
							}
							else
							{
								masgam.Add(MyPlayer);
							}

						}

						errstage = "11";


						// The bar grows per team by panelStatus.Width divided by the number of
						// player rows, in integers. A 400-pixel status panel with 8 rows gains 50
						// per team. An empty PlayersRow makes the division throw, and the handler
						// ends in the C-13 message.
						if (panelProgress.Width < panelStatus.Width)
						{
							panelProgress.Width += panelStatus.Width / PlayersRow.Count;
						}

						count++;
					}



					errstage = "12";

					count = 0;

					// Second pass: each player in masgam gets the command once more. Failures this
					// time are final; they set stop to -1 and add the player's name to mm.
					while (count < masgam.Count)
					{
						panelProgress.Width = 0;

						errstage = "13";


						foreach (object MyObjTeam in MassTeams)
						{
							TeamInfo MyTeam = MyObjTeam as TeamInfo;

							errstage = "14";

							foreach (object MyObjPlayer in MyTeam.MassPlayers)
							{
								PlayerInfo MyPlayer = MyObjPlayer as PlayerInfo;

								// Players are found again by device serial, so the retry reads the
								// player currently stored in MassTeams rather than the collected
								// reference.
								if (MyPlayer.Device.Serial == (masgam[count] as PlayerInfo).Device.Serial)
								{






									int result = -1;

									if (typereading == 0)
									{
										result = MyTranslator.OprosCommand(MyPlayer.Device, panelProgress, Classes.CommandInfo.ClearStats);

									}
									else
									{

										if (MyTranslators[MyPlayer.Device.labtrans] != null)
										{
											result = MyTranslators[MyPlayer.Device.labtrans].OprosCommand(MyPlayer.Device, panelProgress, Classes.CommandInfo.ClearStats);
										}
										else
										{
											result = -1;
										}
									}




									
									if (result >= 0)
									{
										if (MyPlayer.Device.ClearStats == 1)
										{
											MyPlayer.Frags = 0;
											MyPlayer.Kills = 0;
											MyPlayer.Deaths = 0;
											MyPlayer.Hit = 0;
											MyPlayer.Injured = 0;
											MyPlayer.Revival = 0;
											MyPlayer.ReceivedDamage = 0;
											MyPlayer.DamageDone = 0;

											MyPlayer.Device.BatteryLevel_s = -1;
											MyPlayer.Device.BatteryLevel_p = -1;

											MyPlayer.times_events.Clear();

											MyPlayer.Device.Hits = 0;

											UpdateDataGrid(MyPlayer.Name, MyPlayer.Device.labtrans);
										}
										else
										{
											stop = -1;

											// A separator is added only when mm does not already
											// end with ": ". Two failed players A and B give "…:
											// A, B", with the first name right after the header.
											if (mm.Substring(mm.Length - 2, 2) != ": ")
											{

												mm = mm + " , ";
											}
											mm = mm + MyPlayer.Name;
										}
									}
									else
									{
										stop = -1;
										if (mm.Substring(mm.Length - 2, 2) != ": ")
										{

											mm = mm + ", ";
										}
										mm = mm + MyPlayer.Name;
									}
								}
							}
						}

						errstage = "15";

                        // During retries the bar is emptied for each entry and then grows by
                        // panelStatus.Width divided by masgam.Count.
                        if (panelProgress.Width < panelStatus.Width)
                        {
                            panelProgress.Width += panelStatus.Width / masgam.Count;
                        }
						count++;
					}


					errstage = "16";

					DataGridFrags();

					errstage = "17";


					// is_droppackets is set to 1 after every clear that goes through the devices.
					is_droppackets = 1;


					// Any stored events are cleared through ClearEvents once all devices have been
					// handled.
					ClearEvents();

					buttonClearStats.Enabled = true;
				


					errstage = "18";

					// A warning listing the players still not cleared is shown only when at least
					// one retry failed.
					if (stop == -1)
					{
					    string capt = "";
					    if (LangConf.trueload == 1)
					    {
					        capt = LangConf.LanguageBase["MesStatClear"] as string;
					    }
					    else
					    {
					        capt = "Статистика сброшена не до конца!";
					    }

						MessageBox.Show(mm, capt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}



					errstage = "19";

					// While a game is running (Run), the menu is not re-enabled and
					// buttonGetConfig stays disabled; otherwise the menu is enabled again.
					if (Run)
					{
						buttonGetConfig.Enabled = false;
					}
					else
					{
						EnableMenu(true);
					}


					labelInfo.Visible = true;

				
			}
			catch (Exception x)
			{
				// On an exception the buttons and menu are restored the same way as on success, so
				// the form is not left locked. The user sees a localized "C-13" error, and the log
				// gets the message together with errstage.
				buttonClearStats.Enabled = true;
				if (Run)
				{
					buttonGetConfig.Enabled = false;
				}
				else
				{
					EnableMenu(true);
				}

                Classes.LangReplace langr = new LangReplace(LangConf);
                string capt=langr.replace("Ошибка C-13");
				MessageBox.Show(capt,langr.replace("Ошибка"),MessageBoxButtons.OK,MessageBoxIcon.Error);

                Classes.ErrorLog ErrorLog = new Classes.ErrorLog();
                ErrorLog.startpath = Application.StartupPath;
                ErrorLog.AddError("Ошибка buttonClearStats_Click", "", x.Message+" ET: "+errstage);
			}
		}


		/// <summary>
		/// Обновить фраги и Hits в таблице.
		/// </summary>
		private void DataGridFrags()
		{
			// Copies counters into fixed columns of the dataset table for rows tagged with a
			// player or a team: 1 is frags, 2 is deaths, 7 and 8 hold damage or hit counts, and 9
			// holds a player's revivals. It assumes grid row indexes match table row indexes. Rows
			// with any other Tag are left as they are.
			try
			{
            
                foreach (DataGridViewRow MyRow in dataGridView_Game.Rows)
                {
                    PlayerInfo MyPlayer = MyRow.Tag as PlayerInfo;
                    TeamInfo MyTeam = MyRow.Tag as TeamInfo;

                    if ((MyPlayer != null) || (MyTeam != null))
                    {
                        // A Tag cannot be both types at once, so the else branch below handles
                        // team rows.
                        if ((MyPlayer != null) && (MyTeam == null))
                        {
                            dataSetGame.Tables[0].Rows[MyRow.Index][1] = MyPlayer.Frags.ToString() as string;
                            dataSetGame.Tables[0].Rows[MyRow.Index][2] = MyPlayer.Deaths.ToString() as string;

                            // DamageShow 0 shows damage done and damage received; any other value
                            // shows the number of hits made and hits taken in the same two
                            // columns.
                            if (DamageShow == 0)
                            {
                                dataSetGame.Tables[0].Rows[MyRow.Index][7] = MyPlayer.DamageDone.ToString() as string;
                                dataSetGame.Tables[0].Rows[MyRow.Index][8] = MyPlayer.ReceivedDamage.ToString() as string;
                            }
                            else
                            {
                                dataSetGame.Tables[0].Rows[MyRow.Index][7] = MyPlayer.Hit.ToString() as string;
                                dataSetGame.Tables[0].Rows[MyRow.Index][8] = MyPlayer.Injured.ToString() as string;
                            }
                            // Only player rows get a revival count; column 9 of team rows is not
                            // written here.
                            dataSetGame.Tables[0].Rows[MyRow.Index][9] = MyPlayer.Revival.ToString() as string;
                        }
                        else
                        {
                            dataSetGame.Tables[0].Rows[MyRow.Index][1] = MyTeam.Frags.ToString() as string;
                            dataSetGame.Tables[0].Rows[MyRow.Index][2] = MyTeam.Deaths.ToString() as string;

                            if (DamageShow == 0)
                            {
                                dataSetGame.Tables[0].Rows[MyRow.Index][7] = MyTeam.DamageDone.ToString() as string;
                                dataSetGame.Tables[0].Rows[MyRow.Index][8] = MyTeam.ReceivedDamage.ToString() as string;
                            }
                            else
                            {
                                dataSetGame.Tables[0].Rows[MyRow.Index][7] = MyTeam.Hit.ToString() as string;
                                dataSetGame.Tables[0].Rows[MyRow.Index][8] = MyTeam.Injured.ToString() as string;
                            }
                        }
                    }
                }
            }
            catch (Exception x)
            {
                Classes.ErrorLog ErrorLog = new Classes.ErrorLog();
                ErrorLog.startpath = Application.StartupPath;
                ErrorLog.AddError("Ошибка DataGridFrags", "", x.Message);
            }
		}
	}
}
