/*
 * Handles the game window's menus, toolbar combo boxes and grid. It keeps the event-filter menu
 * checks in step with the keys of EventsShow and saves every change through Configuration. It
 * names team and player rows from the command and gamer combo boxes, writes the game log to an
 * HTML file, and animates blinking rows. Blinking entries live in MasBlinking: ProcessingBlinking
 * or ProcessingBlinkingNew switch row colours between yellow and each entry's ColorBase, and
 * BlinkingStop or the blinking menu toggle restore base colours and empty the list. Each handler
 * catches its own exceptions and shows a localized message with its own error code.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Media;
using Classes;

namespace RalvoTra
{
	/// <summary>
	/// Описание для GameForm.
	/// </summary>
	public partial class GameForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Отобразить список выбранных событний
		/// </summary>
		private void ShowStateEventsShow()
		{
			// Each menu pair mirrors whether one key is present in EventsShow, so both items of a
			// pair always show the same state. The toggle handlers below call this after changing
			// EventsShow, which keeps the paired item in step with the one the user clicked.
			try
			{
				if (EventsShow.ContainsKey(1))
				{
					DeathToolStripMenuItem.Checked = true;
					toolStripMenuItem_DeathN.Checked = true;
				}
				else
				{
					DeathToolStripMenuItem.Checked = false;
					toolStripMenuItem_DeathN.Checked = false;
				}
				
				if (EventsShow.ContainsKey(0))
				{
					HitToolStripMenuItem.Checked = true;
					toolStripMenuItem_HitN.Checked = true;
				}
				else
				{
					HitToolStripMenuItem.Checked = false;
					toolStripMenuItem_HitN.Checked = false;
				}
				
				if (EventsShow.ContainsKey(200))
				{
					RevivalToolStripMenuItem.Checked = true;
					toolStripMenuItem_RevivalN.Checked = true;
				}
				else
				{
					RevivalToolStripMenuItem.Checked = false;
					toolStripMenuItem_RevivalN.Checked = false;
				}
				
				if (EventsShow.ContainsKey(2))
				{
					AddLifeToolStripMenuItem.Checked = true;
					toolStripMenuItem_AddLife.Checked = true;
				}
				else
				{
					AddLifeToolStripMenuItem.Checked = false;
					toolStripMenuItem_AddLife.Checked = false;
				}
				
				// Key 243 has a single menu item and no second twin, unlike the four keys above.
				if(EventsShow.ContainsKey(243))
				{
					rechargeEvToolStripMenuItem.Checked = true;
				}
				else
				{
					rechargeEvToolStripMenuItem.Checked = false;
				}

			}
			catch (Exception ex)
			{
				// LangReplace translates the Russian message through LangConf, so the same error
				// code shows in the user's language.
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-21");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		private void DeathToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{
				// Checked here is the state after the click. The ContainsKey guards keep Add from
				// being called with a key that is already present, and keep Remove from being
				// called for one that is missing, so setting the same state twice changes nothing.
				if (DeathToolStripMenuItem.Checked)
				{
					if (!EventsShow.ContainsKey(1))
					{
						EventsShow.Add(1,1);
					}
				}
				else
				{
					if(EventsShow.ContainsKey(1))
					{
						EventsShow.Remove(1);
					}
				}
				// The whole filter set is written back through ConvertEStoParam after every
				// toggle, so the saved "EventsShow" value always matches the in-memory dictionary.
				Configuration CW = new Configuration();
				CW.WriteConfParam("EventsShow", ConvertEStoParam());
				
				// Re-syncs both menu items of the pair, because only the clicked one changed its
				// check state.
				ShowStateEventsShow();
			}
			catch (Exception ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-22");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		/// <summary>
		/// Same add/remove/persist/resync pattern as the Death handler, applied to key 0.
		/// </summary>
		private void HitToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{		
				if (HitToolStripMenuItem.Checked)
				{
					if (!EventsShow.ContainsKey(0))
					{
						EventsShow.Add(0,1);
					}
				}
				else
				{
					if(EventsShow.ContainsKey(0))
					{
						EventsShow.Remove(0);
					}
				}
				Configuration CW = new Configuration();
				CW.WriteConfParam("EventsShow", ConvertEStoParam());
				
				ShowStateEventsShow();
			}
			catch (Exception ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-23");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		/// <summary>
		/// Same pattern applied to key 200.
		/// </summary>
		private void RevivalToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{
				if (RevivalToolStripMenuItem.Checked)
				{
					if (!EventsShow.ContainsKey(200))
					{
						EventsShow.Add(200,1);
					}
				}
				else
				{
					if(EventsShow.ContainsKey(200))
					{
						EventsShow.Remove(200);
					}
				}
				Configuration CW = new Configuration();
				CW.WriteConfParam("EventsShow", ConvertEStoParam());
				
				ShowStateEventsShow();
			}
			catch (Exception ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-24");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		
		/// <summary>
		/// Custom splitter cursor, loaded from disk the first time the splitter is moved and reused
		/// after that, so the cursor file is read only once.
		/// </summary>
		private Cursor splitterCursorAK;
		
		private void splitContainer_tables_SplitterMoved(object sender, SplitterEventArgs e)
		{
			try
			{
				// The cursor file is read only when the field is still null. If loading fails, the
				// field stays null and the next move tries again.
				if (splitterCursorAK == null) splitterCursorAK = new Cursor( LoadCursorFromFile(Consts.CursorAK));
				splitContainer_tables.Cursor = splitterCursorAK;
				
				// Repositions the new-event panel after the splitter moves, because the table
				// sizes have changed.
				Set_PanelNeweventPosition();
			}
			catch (Exception ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-25");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		private void splitContainer_tables_SplitterMoving(object sender, SplitterCancelEventArgs e)
		{
			try
			{
				// The stock HSplit cursor is shown while the splitter is being dragged.
				// SplitterMoved then puts the custom cursor back.
				splitContainer_tables.Cursor = System.Windows.Forms.Cursors.HSplit;
			}
			catch (Exception ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-26");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		private void toolStripComboBox_life_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The raw combo index is stored and saved. If the selection is cleared, -1 would
				// be stored and saved as well.
				LifeShowType = toolStripComboBox_life.SelectedIndex;
				Configuration CW = new Configuration();
				CW.WriteConfParam("LifeShow", LifeShowType.ToString());
			}
			catch (Exception ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-27");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		void button_SaveLog_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();				
				// The dialog opens in the Logs folder under the application's start directory.
				saveFileDialog1.InitialDirectory = Application.StartupPath+"\\Logs\\";
				
				string[] Massage = new string[3];
				// The dialog title, filter label and default file-name prefix come from the
				// language base when a language loaded (trueload == 1), and otherwise fall back to
				// built-in Russian texts.
				if(LangConf.trueload == 1)
				{
					Massage[0] = LangConf.LanguageBase["lang_savedialog1"] as string;
					Massage[1] = LangConf.LanguageBase["lang_savedialog2"] as string;
					Massage[2] = LangConf.LanguageBase["lang_savedialog3"] as string;
				}
				else
				{
					Massage[0] = "Сохранение результатов игры";
					Massage[1] = "HTML отчёт";
					Massage[2] = "Статистика_игры";
				}
				
				saveFileDialog1.Title = Massage[0];
				
				
				saveFileDialog1.Filter = Massage[1]+" (*.html)|*.html";
				// The suggested file name has the form prefix_D.M.Y_H.M.S.html, built from
				// DSGame's date parts. For example, 5.3.2024 at 14:07:09 gives
				// prefix_5.3.2024_14.7.9.html, because the parts are not zero-padded.
				saveFileDialog1.FileName = Massage[2]+"_"+DSGame.Day+"."+DSGame.Month+"."+DSGame.Year+"_"+DSGame.Hour+"."+DSGame.Minute+"."+DSGame.Second+".html";
				
				DialogResult rezdr = saveFileDialog1.ShowDialog();
				if (rezdr == DialogResult.OK)
				{
					string path = saveFileDialog1.FileName;
					FileClass FC = new FileClass();
					
					string[] addcontent = new string[3];
					// addcontent carries three summary values to AddtoLog: the elapsed game time
					// in seconds, the number of shown events and an events-per-minute-per-gun
					// rate.
					addcontent[0] = TimerValue.TotalSeconds.ToString();
					int CountEvents = 0;
					for(int i=0; i<AllEventsCalc.Count; i++)
					{
						GameEvent ge = AllEventsCalc[i] as GameEvent;
						// Only events flagged is_showevent == 1 count toward the total.
						if(ge.is_showevent == 1) CountEvents+=1;
					}
					addcontent[1] = CountEvents.ToString();
					
					int CountAllShtGun = 0;
					for(int i=0; i<MassTeams.Count; i++)
					{
						TeamInfo TM = MassTeams[i] as TeamInfo;

						for(int j=0; j<TM.MassPlayers.Count; j++)
						{
							PlayerInfo PI = TM.MassPlayers[j] as PlayerInfo;
							// A player's device is counted when it is active in statistics. When
							// is_DisplayTheSecondaryWeapon is set, every player counts.
							if(PI.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
							{
								CountAllShtGun+=1;
							}
						}
					}					
					
					// The guard avoids dividing by zero minutes or zero guns; in those cases the
					// rate is "0". CountEvents is an int, but TotalMinutes is a double, so the
					// division is done in floating point. Example: 30 events, 10 minutes, 3 guns
					// gives 100*(30/(10*3)) = 100.
					if ((TimerValue.TotalMinutes > 0) && (CountAllShtGun>0))
					{
						addcontent[2] = Convert.ToString(100*(CountEvents/(TimerValue.TotalMinutes*CountAllShtGun)));
					}
					else
					{
						addcontent[2] = "0";
					}
					
					FC.AddtoLog(path, dataGridView_Game, AllEventsCalc, Log, type_work, 0, addcontent);
					
					// Log is cleared only after AddtoLog returns. If the write throws, the catch
					// skips this line and the log is kept for another attempt.
					Log.Clear();
				}
			}
			catch (Exception Ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-28. Возможно, результаты игры не сохранены!");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				
				// Unlike most handlers here, a save failure is also written to the error log under
				// the start path, as well as shown to the user.
				ErrorLog EL = new ErrorLog();
				EL.startpath = Application.StartupPath;
				EL.AddError("Ошибка button_SaveLog_Click", "", Ex.Message);
			}
		}
		
		private void toolStripComboBox_GameCommands_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Names can only be changed while the game is not running.
				if (Run == true)
				{
					return;
				}
				
				// Setting SelectedIndex to -1 later in this handler raises SelectedIndexChanged
				// again. This check turns that re-entry into a no-op.
				if (toolStripComboBox_GameCommands.SelectedIndex == -1)
				{
					return;
				}
				
				PlayerInfo PI;
				TeamInfo TI;

				// The selected row's Tag holds either a TeamInfo or a PlayerInfo. Each "as" cast
				// gives null for the other type, so at most one of the two branches below runs.
				// This line assumes a row is selected.
				PI = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
				TI = dataGridView_Game.SelectedRows[0].Tag as TeamInfo;
				
				
				if (TI is TeamInfo)
				{
					// Picking the "(no-commands)" entry on a team row resets the team name to the
					// default for its Id_team.
					if (toolStripComboBox_GameCommands.Items[toolStripComboBox_GameCommands.SelectedIndex].ToString().Contains("(no-commands)"))
					{
						string[] s = new string[4];
						if(LangConf.trueload == 1)
						{
							s[0] = LangConf.LanguageBase["red"] as string;
							s[1] = LangConf.LanguageBase["blue"] as string;
							s[2] = LangConf.LanguageBase["yellow"] as string;
							s[3] = LangConf.LanguageBase["green"] as string;
						}
						else
						{
							s[0] = "Красные";
							s[1] = "Синие";
							s[2] = "Жёлтые";
							s[3] = "Зелёные";
						}
						
						// Id_team 0 to 3 map to the four colour names. Any other id gets a fixed
						// Russian fallback name that is not localized.
						switch (TI.Id_team)
						{
							case 0:
								TI.TeamName = s[0];
								break;
							case 1:
								TI.TeamName = s[1];
								break;
							case 2:
								TI.TeamName = s[2];
								break;
							case 3:
								TI.TeamName = s[3];
								break;
							default:
								TI.TeamName = "Без команды";
								break;
						}
						
						dataGridView_Game.SelectedRows[0].Cells["NameOrCommand"].Value = TI.TeamName.ToUpper();
						
						toolStripComboBox_GameCommands.SelectedIndex = -1;
						return;
					}
					
					// Any other entry renames the team after the chosen command. The grid shows
					// the name upper-cased, but TeamName keeps its original case.
					TI.TeamName = toolStripComboBox_GameCommands.Items[toolStripComboBox_GameCommands.SelectedIndex].ToString();
					dataGridView_Game.SelectedRows[0].Cells["NameOrCommand"].Value = TI.TeamName.ToUpper();
					// Loads the gamer names of the first command whose name matches exactly into
					// the gamers combo, ready for assigning names to players.
					for (int j = 0; j < MasCommands.Count; j++)
					{
						GameCommand GC = MasCommands[j] as GameCommand;
						if (GC.name == toolStripComboBox_GameCommands.Items[toolStripComboBox_GameCommands.SelectedIndex].ToString())
						{
							toolStripComboBox_Gamers.Items.Clear();
							
							for (int k = 0; k < GC.Gamers.Count; k++)
							{
								toolStripComboBox_Gamers.Items.Add((GC.Gamers[k] as Gamer).name);
							}
							
							break;
						}
					}
					// Clears the choice so the same command can be picked again. The re-entry this
					// causes is stopped by the -1 check above.
					toolStripComboBox_GameCommands.SelectedIndex = -1;
				}
				
				// For a player row, the command choice only fills the gamers combo; the player is
				// renamed later in toolStripComboBox_Gamers_SelectedIndexChanged.
				if (PI is PlayerInfo)
				{
					for (int j = 0; j < MasCommands.Count; j++)
					{
						GameCommand GC = MasCommands[j] as GameCommand;
						
						// When "(no-commands)" is chosen, commands whose names do not contain that
						// marker are skipped, so the first command containing it supplies the
						// gamer list.
						if (toolStripComboBox_GameCommands.Items[toolStripComboBox_GameCommands.SelectedIndex].ToString().Contains("(no-commands)"))
						{
							if (!GC.name.Contains("(no-commands)"))
							{
								continue;
							}
							
							toolStripComboBox_Gamers.Items.Clear();

							for (int k = 0; k < GC.Gamers.Count; k++)
							{
								toolStripComboBox_Gamers.Items.Add((GC.Gamers[k] as Gamer).name);
							}
							break;
						}
						
						if (GC.name == toolStripComboBox_GameCommands.Items[toolStripComboBox_GameCommands.SelectedIndex].ToString())
						{
							toolStripComboBox_Gamers.Items.Clear();
							
							for (int k = 0; k < GC.Gamers.Count; k++)
							{
								toolStripComboBox_Gamers.Items.Add((GC.Gamers[k] as Gamer).name);
							}
							break;
						}
						
					}
				}
			}
			catch (Exception Ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-29");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		/// <summary>
		/// Renames the selected player to the chosen gamer. If another row's player already has
		/// that name, the user is asked before the name is moved.
		/// </summary>
		private void toolStripComboBox_Gamers_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// As with the command combo, this ignores changes while running and the -1
				// re-entry caused by resetting the selection below.
				if (Run)
				{
					return;
				}
				
				if (toolStripComboBox_Gamers.SelectedIndex == -1)
				{
					return;
				}
				
				// Assumes the selected row is a player row; this combo is filled from a player-row
				// command choice.
				PlayerInfo PI = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
				
				// Scans every row for a player who already has the chosen name. Only the first
				// such player is handled, because both outcomes leave the loop.
				for (int i = 0; i < dataGridView_Game.Rows.Count; i++)
				{
					PlayerInfo PI1 = dataGridView_Game.Rows[i].Tag as PlayerInfo;
					
					//обработка выбора автомата, который занят другим игроком
					if (PI1 != null && PI1.Name == toolStripComboBox_Gamers.Items[toolStripComboBox_Gamers.SelectedIndex].ToString())
					{
						string S1 = "";
						string S2 = "";
						string S3 = "";
						if(LangConf.trueload == 1)
						{
							S1 = LangConf.LanguageBase["mesbox_snbs1"] as string;
							S2 = LangConf.LanguageBase["mesbox_snbs2"] as string;
							S3 = LangConf.LanguageBase["textwarning"] as string;
						}
						else
						{
							S1 = "Имя ''";
							S2 = "'' уже принадлежит одному из игроков. Назначить имя и убрать его с предыдущего игрока?";
							S3 = "Предупреждение";
						} 

						DialogResult DR = MessageBox.Show(S1 + toolStripComboBox_Gamers.Items[toolStripComboBox_Gamers.SelectedIndex].ToString() + S2, S3, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						
						// On Yes, the previous holder gets back its configured name, looked up in
						// ListNames by device serial. If there is no entry, it gets its device Id
						// as text.
						if (DR == DialogResult.Yes)
						{
							GunConf gc = ListNames[PI1.Device.Serial] as GunConf;
							if (gc != null)
							{
								PI1.Name = gc.name;
							}
							else
							{
								PI1.Name = PI1.Device.Id.ToString();
							}
							dataGridView_Game.Rows[i].Cells["NameOrCommand"].Value = PI1.Name;
							break;
						}
						else
						{
							// On No, both combos are reset and the selected player keeps its
							// current name.
							toolStripComboBox_Gamers.SelectedIndex = -1;
							
							// The gamer list is cleared only when the command combo is visible,
							// because then it is refilled from the next command choice. Otherwise
							// the list stays in place.
							if (toolStripComboBox_GameCommands.Visible)
							{
								toolStripComboBox_Gamers.Items.Clear();
							}
							
							toolStripComboBox_GameCommands.SelectedIndex = -1;
							return;
						}
					}
				}
				
				PI.Name = toolStripComboBox_Gamers.Items[toolStripComboBox_Gamers.SelectedIndex].ToString();
				dataGridView_Game.SelectedRows[0].Cells["NameOrCommand"].Value = PI.Name;
				toolStripComboBox_Gamers.SelectedIndex = -1;
				
				if (toolStripComboBox_GameCommands.Visible)
				{
					toolStripComboBox_Gamers.Items.Clear();
				}

				toolStripComboBox_GameCommands.SelectedIndex = -1;				
			}
			catch (Exception Ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-30");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		/// <summary>
		/// Each call advances every blinking row by one step. Only the first entry per row index is
		/// processed, tracked in BlinkingRows, and rows of teams are never blinked.
		/// </summary>
		private void ProcessingBlinking()
		{
			string CurrentOperation = "";
			try
			{
				// With a limit of 6, counts 0, 2, 4 and 6 paint the base colour and 1, 3 and 5
				// paint yellow. At count 7 the row is restored and its entry is queued for
				// removal.
				int CountPastBlink = 6;//предельное количество повторений
				int MaxSecondBlinking = 10;//предельное время мигания
				ArrayList ListRemove = new ArrayList();
				
				Hashtable BlinkingRows = new Hashtable();
					// CurrentOperation records how far the loop got, step by step.
					CurrentOperation = "1";
					for (int i = 0; i < MasBlinking.Count; i++)
					{
						Blinking Bli = MasBlinking.GetByIndex(i) as Blinking;
						CurrentOperation = "2";
						if (Bli != null)
						{
							CurrentOperation = "3";
							if ((dataGridView_Game.Rows[Bli.IndexRow].Tag is TeamInfo))
							{
								continue;
							}
							
							CurrentOperation = "4";
							// A later entry for a row already seen this call is not animated; it
							// is only removed once it is older than MaxSecondBlinking.
							if (!BlinkingRows.ContainsKey(Bli.IndexRow))
							{
								CurrentOperation = "5";
								
								BlinkingRows.Add(Bli.IndexRow, Bli);
								
								CurrentOperation = "6";
								// An entry older than 10 seconds is restored and removed whatever
								// its count.
								if ((DateTime.Now - Bli.addDateTime).TotalSeconds <= MaxSecondBlinking)
								{
									if (Bli.CountPastBlink <= CountPastBlink)
									{
										CurrentOperation = "7";
										if (Bli.CountPastBlink % 2 == 0)
										{
											dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
											dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
										}
										else
										{
											dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.Yellow;
											dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.Yellow;
										}
										
										Bli.CountPastBlink += 1;
									}
									else
									{
										dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
										dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
										ListRemove.Add(Bli);
									}
								}
								else
								{
									CurrentOperation = "7-2";
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
									ListRemove.Add(Bli);
								}
							}
							else
							{
								CurrentOperation = "5-2";
								if ((DateTime.Now - Bli.addDateTime).TotalSeconds > MaxSecondBlinking)
								{
									CurrentOperation = "6-2";
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
									ListRemove.Add(Bli);
								}
							}
						}
					}
					
					// Entries are removed after the loop, because removing inside it would shift
					// the SortedList indices being iterated. IndexOfValue finds each queued
					// entry's current position.
					CurrentOperation = "8";
					for (int i = 0; i < ListRemove.Count; i++)
					{
						MasBlinking.RemoveAt(MasBlinking.IndexOfValue(ListRemove[i]));
					}
			}
			catch(Exception Ex)
			{
				// On any failure, every row still in the list is restored to its base colour as
				// far as possible, then the list is emptied and the error is logged rather than
				// shown.
				try
				{
					for (int i = 0; i < MasBlinking.Count; i++)
					{
						Blinking Bli = MasBlinking.GetByIndex(i) as Blinking;
						dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
						dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
					}
				}
				catch
				{
				}
				
				MasBlinking.Clear();
				
				ErrorLog EL = new ErrorLog();
				EL.startpath = Application.StartupPath;
				EL.AddError("Ошибка ProcessingBlinking", "", Ex.Message);
			}
		}
		
		/// <summary>
		/// Tick-driven variant: rows change colour only on ticks that are multiples of
		/// takts_per_blink. Entries stay in MasBlinking here, and only BlinkingStop or the menu
		/// toggle clear them.
		/// </summary>
		private void ProcessingBlinkingNew()
		{
			string CurrentOperation = "";
			try
			{
				int PastSecondBlinking = 3000;
				int MaxSecondBlinking = 10;
				ArrayList ListRemove = new ArrayList();
				
				Hashtable BlinkingRows = new Hashtable();
				CurrentOperation = "1";
				// With takts_per_blink = 5, ticks 5, 15 and 25 give Flip = 1 (yellow), ticks 10
				// and 20 give Flip = 0 (base colour), and every other tick returns at once.
				if (takt_rt%takts_per_blink != 0)
				{
					return;
				}
				
				int Flip = 0;
				if(takt_rt%takts_per_blink == 0 && (takt_rt%(takts_per_blink*2) != 0)) Flip = 1;
				if(takt_rt%takts_per_blink == 0 && (takt_rt%(takts_per_blink*2) == 0)) Flip = 0;
				
				for (int i = 0; i < MasBlinking.Count; i++)
				{
					Blinking Bli = MasBlinking.GetByIndex(i) as Blinking;
					CurrentOperation = "2";
					if (Bli != null)
					{
						CurrentOperation = "3";
						if ((dataGridView_Game.Rows[Bli.IndexRow].Tag is TeamInfo))
						{
							continue;
						}
							
							CurrentOperation = "4";
							// Entries younger than 3 seconds keep alternating. CountPastBlink only
							// marks that the row was painted at least once.
							if ((DateTime.Now - Bli.addDateTime).TotalSeconds < 3)
							{
								if (Flip == 1)
								{
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.Yellow;
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.Yellow;
								}
								else
								{
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
								}
								
								Bli.CountPastBlink += 1;
							}
							else
							{
								// Once the 3 seconds have passed, the base colour is restored a
								// single time and the counter is reset to 0, so later ticks leave
								// the row alone.
								if(Bli.CountPastBlink > 0)
								{
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
									dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
									Bli.CountPastBlink = 0;
								}
							}
					}
				}
			}
			catch(Exception Ex)
			{
				try
				{
					for (int i = 0; i < MasBlinking.Count; i++)
					{
						Blinking Bli = MasBlinking.GetByIndex(i) as Blinking;
						dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
						dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
					}
				}
				catch
				{
				}
				
				MasBlinking.Clear();
				
				ErrorLog EL = new ErrorLog();
				EL.startpath = Application.StartupPath;
				EL.AddError("Ошибка ProcessingBlinkingNew", "", Ex.Message);
			}
		}
		
		/// <summary>
		/// Restores the base colour of every row in MasBlinking. Errors are ignored so that the
		/// refresh and the clear always run, leaving no entries behind.
		/// </summary>
		public void BlinkingStop()
		{
			try
			{
				for (int i = 0; i < MasBlinking.Count; i++)
				{
					Blinking Bli = MasBlinking.GetByIndex(i) as Blinking;
					dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.BackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
					dataGridView_Game.Rows[Bli.IndexRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(Bli.ColorBase[0], Bli.ColorBase[1], Bli.ColorBase[2]);
				}
			}
			catch
			{
			}
			
			dataGridView_Game.Refresh();
			MasBlinking.Clear();
		}
		
		/// <summary>
		/// Отображение мигания строк
		/// </summary>
		private void ShowBlinking_ToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{
				Configuration CW = new Configuration();
				if (ShowBlinking_ToolStripMenuItem.Checked)
				{
					// Enabling starts with a fresh, empty MasBlinking and sets periodblinking[0]
					// to 1. Disabling first restores row colours through BlinkingStop. Both paths
					// save "EnabledBlinking".
					EnabledBlinking = 1;
					periodblinking[0] = 1;
					MasBlinking = new SortedList();
					CW.WriteConfParam("EnabledBlinking", "1");
				}
				else
				{
					EnabledBlinking = 0;
					BlinkingStop();
					CW.WriteConfParam("EnabledBlinking", "0");
				}
			}
			catch (Exception Ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-31");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		void buttonRespawn_Click(object sender, EventArgs e)
		{
			try
			{
				// typereading 0 uses the single MyTranslator; any other value uses up to four
				// entries of MyTranslators, skipping null ones. Each call is made under a lock on
				// that translator object, so it cannot overlap other code that locks the same
				// object.
				if (typereading == 0)
				{
					lock (MyTranslator)
					{
						MyTranslator.Respawn();
					}
				}
				else
				{
					for (int i = 0; i < 4; i++)
					{
						if (MyTranslators[i] != null)
						{
							lock (MyTranslators[i])
							{
								MyTranslators[i].Respawn();
							}
						}
					}
				}
			}
			catch (Exception Ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-32");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		private void AddLifeToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{
				// Same add/remove/persist/resync pattern applied to key 2. On failure this handler
				// also writes to the error log.
				if (AddLifeToolStripMenuItem.Checked)
				{
					if (!EventsShow.ContainsKey(2))
					{
						EventsShow.Add(2,1);
					}
				}
				else
				{
					if(EventsShow.ContainsKey(2))
					{
						EventsShow.Remove(2);
					}
				}
				Configuration CW = new Configuration();
				CW.WriteConfParam("EventsShow", ConvertEStoParam());
				
				ShowStateEventsShow();
			}
			catch (Exception ex)
			{
				LangReplace L = new LangReplace(LangConf);
				string Message = L.replace("Ошибка C-33");
				string Caption = L.replace("Ошибка");
				MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				
				ErrorLog EL = new ErrorLog();
				EL.startpath = Application.StartupPath;
				EL.AddError("Ошибка AddLifeToolStripMenuItem_CheckStateChanged", "", ex.Message);
			}
		}
	}
}
