/*
 * Advances the game to a new round and writes its log; moves computed game events into the
 * on-screen events grid and popups; posts players and events to a configured URL from a background
 * thread; and shows or hides the events table. AllEventsCalc is the shared event list, read
 * through two separate cursors: count_showevents for display and index_postevents for posting. The
 * posting thread and ClearEvents both lock on AllEventsCalc, so a clear cannot reset the posting
 * cursor in the middle of a scan. StartPostOnline must run before anything is posted, and
 * ClearEvents resets both cursors to the start of an empty list.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Classes;
using RenveRio;
using Apolyton.FastJson;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace RalvoTra
{
	public partial class GameForm : Form
	{
		/// <summary>
		/// Does nothing when the game grid has no rows. Otherwise it appends the current round to
		/// the log file and resets per-round state. Round is incremented only after logging, so the
		/// log entry carries the number of the round that just ended.
		/// </summary>
		void buttonNewRound_Click(object sender, EventArgs e)
		{
            try
            {
			    if (dataGridView_Game.Rows.Count == 0)
			    {
				    return;
			    }
			
			    // A new FileClass is created on every click; the only state carried between rounds
			    // is the LogFileName field.
			    FileClass file = new FileClass();
			
			    // Only the first round names and creates the log file, and later rounds append to
			    // that same name. Each active team contributes its name followed by "_", with
			    // "_vs_" between teams. For active teams A and B the name grows "A_", then
			    // "A__vs_", then "A__vs_B_", and the time in parentheses is added after that.
			    if (Round == 1)
			    {			
				    LogFileName = "";
				
				    foreach (TeamInfo team in MassTeams)
				    {
					    if (team.IsActive)
					    {
						    if (LogFileName != "")
						    {
							    LogFileName += "_vs_";
						    }
					
						    LogFileName += team.TeamName + "_";					
					    }
				    }
				
				    // DateTime.Now.ToString() uses the current culture's format, which may contain
				    // slashes, backslashes or colons; each of these is turned into "_" so the
				    // result can be used as a file name.
				    string dt = DateTime.Now.ToString();
                    if (dt.Contains("/"))
                    {
                        dt = dt.Replace("/", "_");
                    }

                    if (dt.Contains("\\"))
                    {
                        dt = dt.Replace("\\", "_");
                    }

				    LogFileName += "(" + dt + ")";
				    // This replacement runs on the whole assembled name, so a colon in a team name
				    // is also replaced.
				    LogFileName = LogFileName.Replace(":","_");

				    file.CreatLogFile(LogFileName);
			    }
			
			    // Log holds the entries gathered during this round; it is cleared only after they
			    // are written, so no entry is written twice.
			    file.AddtoLog(LogFileName,dataGridView_Game,AllEventsCalc,Log,type_work,Round,null);
			    Log.Clear();
			
			    IsRoundFinish = false;			
			    Round++;
			    labelInfo.ForeColor = Color.Black;
			    labelInfo.Text = "";
			
			    // If any step above throws, the rest of the sequence is skipped. For example, when
			    // AddtoLog fails, Round is not incremented and the round is not cleared; the catch
			    // only shows the localized C-18 message.
			    ClearRound();
            }
            catch (Exception)
            {
                LangReplace Lang = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(Lang.replace("Ошибка C-18"), Lang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}									

		/// <summary>
		/// Works in two modes chosen by EventShow. In mode 0 the table is hidden, so events only
		/// raise popups. In every other mode, events are added to the events table from the
		/// count_showevents cursor onward and the cursor is then moved forward. type_restriction
		/// sets the batch size: 11 events when it is 0, otherwise 101.
		/// </summary>
		private void ShowNewEvent(int type_restriction)
		{
			// In this branch, every pending event whose type is in EventsShow, or whose type is
			// 10, gets a popup. count_showevents is left unchanged here.
			if (EventShow == 0)
			{
				for (int i = count_showevents; i < AllEventsCalc.Count; i++)
				{
					GameEvent ge = AllEventsCalc[i];
					if (ge.is_showevent == 1)
					{
						if (EventsShow.ContainsKey(ge.TypeEvent) || ge.TypeEvent == 10)
						{		
							this.ShowPanelNewEvent(ge);
						}
					}					
				}									
			}
			else
			{
				// When AutoHideTEcount is enabled (above -1), a backlog larger than it switches to
				// mode 0 and hides the table. For example, with cursor 50, AutoHideTEcount 20 and
				// 71 events, 71 > 70 hides it. This call still goes on to fill the table below.
				if (this.AutoHideTEcount > -1)
				{
					if (AllEventsCalc.Count > count_showevents + this.AutoHideTEcount)
					{
						EventShow = 0;
						TableEventShow(EventShow);
					}
				}
				else
				{
					// With auto-hide disabled, a backlog larger than 100 skips older events so
					// that only the newest 100 are considered. For example, with 350 events and
					// cursor 200, 350 > 300, so the cursor jumps to 250.
					if (AllEventsCalc.Count > count_showevents + 100)
					{
						count_showevents = AllEventsCalc.Count - 100;
					}
				}
				
				try
				{
					// Counts every index that was examined, including filtered ones, so the cursor
					// moves past events that were not shown.
					int newcountevents = count_showevents;
				
					if (AllEventsCalc.Count > count_showevents)
					{							
						Color EventTextColor = Color.DimGray;
					
						for (int i = count_showevents; i < AllEventsCalc.Count; i++)
						{
							GameEvent ge = AllEventsCalc[i];							
							if (ge.is_showevent == 1)
							{
								// Types listed in EventsShow pass this filter, and types 10, 11
								// and 211 to 221 always pass whatever EventsShow holds. Types 0,
								// 1, 2, 200 and 243 therefore reach their styled cases only when
								// EventsShow contains them.
								if (EventsShow.ContainsKey(ge.TypeEvent) || ge.TypeEvent == 10 || ge.TypeEvent == 11 || ge.TypeEvent == 211 || ge.TypeEvent == 212 || ge.TypeEvent == 213 || ge.TypeEvent == 214 || ge.TypeEvent == 215 || ge.TypeEvent == 216 || ge.TypeEvent == 217 || ge.TypeEvent == 218 || ge.TypeEvent == 219 || ge.TypeEvent == 220 || ge.TypeEvent == 221)
								{						
									if (is_popup_new_events == 1)
									{
										int posit = ShowPanelNewEvent(ge);
									}

									// The new row goes into table 0 of dataSetEvents. The switch
									// below styles the last row of dataGridView_Events, taking it
									// to be the row just added.
									DataRow dr = dataSetEvents.Tables[0].NewRow();
									dr[0] = ge.DT_Event.ToString();									
									dr[1] = ge.Message;
									dataSetEvents.Tables[0].Rows.Add(dr);
									
									// Picks the background and weight by type: bold for types 1, 2
									// and 221, regular for the others. Selection colours match the
									// background so that selecting a row does not change its look.
									// A type with no case keeps the grid's default style.
									switch (ge.TypeEvent)
									{
										case 0:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.Bisque;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.Bisque;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

										case 1:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font,FontStyle.Bold);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.LightPink;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.LightPink;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

										case 2:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font,FontStyle.Bold);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(176,230,177);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(176,230,177);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 10:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.Pink;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.Pink;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 11:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.Pink;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.Pink;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 200:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.PowderBlue;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.PowderBlue;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

										case 243:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(234,232,255);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(234,232,255);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 211:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(223,238,201);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(223,238,201);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 212:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(201,238,220);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(201,238,220);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 213:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(223,238,201);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(223,238,201);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 214:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(201,238,220);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(201,238,220);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 215:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(201,235,238);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(201,235,238);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 216:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(201, 235, 238);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(201,235,238);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 217:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(186,201,188);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(186,201,188);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 218:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.FromArgb(223,238,201);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.FromArgb(223,238,201);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 219:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.PowderBlue;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.PowderBlue;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 220:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Regular);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.Bisque;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.Bisque;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;

                                        case 221:
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Bold);
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.BackColor = Color.LightPink;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.ForeColor = EventTextColor;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionBackColor = Color.LightPink;
											dataGridView_Events.Rows[dataGridView_Events.Rows.Count-1].DefaultCellStyle.SelectionForeColor = EventTextColor;
											break;
									}
								}									
							}
							
							// Runs for shown and skipped events alike, so newcountevents ends one
							// past the last index processed.
							newcountevents = newcountevents + 1;
							
							// i is compared with the starting cursor, which is inclusive at both
							// ends. With cursor 40 and type_restriction 0, indexes 40 to 50 are
							// processed and the loop breaks at 50 with newcountevents = 51, so 11
							// events are handled.
							if (type_restriction == 0)
							{
								if (i >= count_showevents + 10)
								{
									break;
								}
							}
							else
							{
								if (i >= count_showevents + 100)
								{
									break;
								}
							}														
						}												

						// The cursor update and the trimming run through Invoke on the form's
						// thread. The view is scrolled to the last row both before and after
						// trimming, because removing leading rows changes the index of the last
						// row.
						this.Invoke(new Action(() =>
						{
                            if (dataGridView_Events.Rows.Count > 0)
                            {
                                dataGridView_Events.FirstDisplayedScrollingRowIndex = dataGridView_Events.Rows.Count - 1;
                            }
							
							// The cursor is committed only here. If an exception happens earlier,
							// the catch leaves count_showevents as it was and the same range is
							// read again on the next call.
							count_showevents = newcountevents;

						    // Keeps the table to its newest 100 rows by deleting Rows[0] once for
						    // each extra row. For example, with 115 rows, 15 deletions are made.
						    if (dataSetEvents.Tables[0].Rows.Count > 100)
						    {
							    int extraRows = dataSetEvents.Tables[0].Rows.Count - 100;
							    for (int i = 0; i < extraRows; i++)
							    {						
								    dataSetEvents.Tables[0].Rows[0].Delete();
							    }                        
						    }

                            if (dataGridView_Events.Rows.Count > 0)
                            {
                                dataGridView_Events.FirstDisplayedScrollingRowIndex = dataGridView_Events.Rows.Count - 1;
                            }
						}));

					}
				}
				catch (Exception)
				{
                    // Any failure pauses for 200 ms and then pumps pending window messages;
                    // nothing is reported to the user.
                    System.Threading.Thread.Sleep(200);
                    Application.DoEvents();
				}
			}										
		}

        /// <summary>
        /// Reads the target URL from the "urlpostonlineevents" config key, keeping the field's
        /// current value when the key is absent. An empty string, "-1" or "null" disables posting
        /// and no thread is started.
        /// </summary>
        private void StartPostOnline()
        {
            if (config_g.MasConfig.ContainsKey("urlpostonlineevents"))
            {
                urlpostonlineevents = config_g.MasConfig["urlpostonlineevents"].ToString();
            }

            if (urlpostonlineevents == "" || urlpostonlineevents == "-1" || urlpostonlineevents == "null")
            {
                return;
            }

            // Resets the posting cursor so the new thread starts from the first event in
            // AllEventsCalc.
            index_postevents = -1;

            // A background thread does not keep the process alive; the endless loop in
            // EventPostOnline_Thr ends only when the application exits.
            EventPostThread = new Thread(EventPostOnline_Thr);
            EventPostThread.IsBackground = true;
            EventPostThread.Priority = ThreadPriority.Normal;
            // The apartment state must be set before Start, which is why it comes before that
            // call.
            EventPostThread.SetApartmentState(ApartmentState.MTA);
            EventPostThread.Start();            
        }

        /// <summary>
        /// First sends the roster once as "type=0", then polls AllEventsCalc every second and sends
        /// new shown events as "type=1". Both use a form-encoded POST body whose data field holds
        /// the JSON. Responses are read and discarded, and network failures are ignored, so posting
        /// continues after errors.
        /// </summary>
        private void EventPostOnline_Thr()
        {
            // Builds one field dictionary for each player of each team; "type" carries the team id
            // taken from the player's device.
            List<Object> lo = new List<Object>();

            for (int i = 0; i < MassTeams.Count; i++)
            {
                TeamInfo ti = MassTeams[i] as TeamInfo;

                for (int j = 0; j < ti.MassPlayers.Count; j++)
                {
                    PlayerInfo pi = ti.MassPlayers[j] as PlayerInfo;

                    Dictionary<string,string> fields = new Dictionary<string,string>();

                    fields.Add("id_in_stat", pi.id_in_stat.ToString());
                    fields.Add("gid", pi.global_id.ToString());
                    fields.Add("name", pi.Name);
                    fields.Add("type", pi.Device.Id_Team.ToString());

                    lo.Add(fields);
                }
            }

            string lodata = "";

            lodata = Json.Current.ToJson(lo);

            // Create a request using a URL that can receive a post. 
            WebRequest request = WebRequest.Create(this.urlpostonlineevents);
            // Set the Method property of the request to POST.
            string dataforpost = "type=0&data=" + lodata;

            // Create POST data and convert it to a byte array.
            byte[] byteArray = Encoding.UTF8.GetBytes(dataforpost);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";

            // Set the ContentLength property of the WebRequest.
            request.ContentLength = byteArray.Length;


            try
            {
                using (Stream dataStream = request.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);
                }

                // Get the response.
                using (WebResponse response = request.GetResponse())
                {
                    string responseFromServer = new System.IO.StreamReader(((HttpWebResponse)response).GetResponseStream()).ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                string errorresponse = ex.Message;
            }

            ArrayList log = new ArrayList();

            // Each pass collects only the events added since the last pass, using index_postevents
            // as the cursor.
            while (true)
            {
                List<Dictionary<string, string>> postevents = new List<Dictionary<string, string>>();

                // ClearEvents empties the list and restarts index_postevents under the same lock
                lock (AllEventsCalc)
                {
                    // Runs under the same lock that ClearEvents uses, so the list and the cursor
                    // cannot be reset in the middle of a scan. The cursor advances for every
                    // examined event, including hidden ones, so each event is looked at once.
                    for (int i = index_postevents + 1; i < this.AllEventsCalc.Count; i++)
                    {
                        GameEvent ge = AllEventsCalc[i];
                        // an event another thread is adding is read on the next pass
                        if (ge == null) break;

                        if (ge.is_showevent == 1)
                        {
                            Dictionary<string, string> fields = new Dictionary<string, string>();

                            fields.Add("object", ge.IdDevice.ToString());
                            fields.Add("subject", ge.Killer.ToString());
                            // Milliseconds since 1970-01-01, computed from DT_Event as stored with
                            // no time-zone conversion. For example, 1970-01-01 00:00:01 gives
                            // "1000". TotalMilliseconds is a double, so a fractional value is
                            // printed with the current culture's decimal separator.
                            fields.Add("datetime", (ge.DT_Event - new DateTime(1970, 1, 1)).TotalMilliseconds.ToString());
                            fields.Add("type", ge.TypeEvent.ToString());
                            fields.Add("message", ge.Message.ToString());
                            postevents.Add(fields);

                            log.Add(fields);
                        }

                        index_postevents = i;
                    }
                }

                // With nothing new to send, it waits a second and skips the request.
                if (postevents.Count == 0)
                {
                    Thread.Sleep(1000);
                    continue;
                }

                string poststr = "";

                poststr = Json.Current.ToJson(postevents);

                // Create a request using a URL that can receive a post.
                request = WebRequest.Create(this.urlpostonlineevents);
                dataforpost = "type=1&data=" + poststr;

                // Create POST data and convert it to a byte array.
                byteArray = Encoding.UTF8.GetBytes(dataforpost);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                // Set the ContentLength property of the WebRequest.
                request.ContentLength = byteArray.Length;


                // A failed post is dropped. The cursor has already moved past these events, so
                // they are not sent again.
                try
                {
                    using (Stream dataStream = request.GetRequestStream())
                    {
                        dataStream.Write(byteArray, 0, byteArray.Length);
                    }

                    // Get the response.
                    using (WebResponse response = request.GetResponse())
                    {
                        string responseFromServer = new System.IO.StreamReader(((HttpWebResponse)response).GetResponseStream()).ReadToEnd();
                    }
                }
                catch (Exception)
                {
                }

                Thread.Sleep(1000);
            }
        }

		/// <summary>
		/// Empties the event list and resets the posting cursor under the lock the poster thread
		/// uses. It then resets the display cursor and clears the grid's data table on the form's
		/// thread. Exceptions are swallowed silently.
		/// </summary>
		private void ClearEvents()
		{
			try
			{
				lock (AllEventsCalc)
				{
					AllEventsCalc.Clear();
					index_postevents = -1;
				}
				count_showevents = 0;

				this.Invoke(new Action(() =>
				{									
					dataSetEvents.Tables[0].BeginInit();
					dataSetEvents.Tables[0].Rows.Clear();
					dataSetEvents.Tables[0].EndInit();
				}));
			}
			catch(Exception)
			{
			}			
		}

		/// <summary>
		/// Stores the combo index as EventShow, saves it to the configuration under "EventShow",
		/// and applies it to the table. Failures show the localized C-19 message.
		/// </summary>
		private void toolStripComboBox_EventShow_SelectedIndexChanged(object sender, EventArgs e)
		{			
			try
			{			
				EventShow = toolStripComboBox_EventShow.SelectedIndex;			
				Configuration config = new Configuration();
				config.WriteConfParam("EventShow",EventShow.ToString());
			
				TableEventShow(EventShow);
			}
			catch(Exception)
			{
                LangReplace Lang = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(Lang.replace("Ошибка C-19"), Lang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only the value 1 shows the events grid and its menu item and expands the split panel;
		/// every other value hides them. The new-event panel is then repositioned, because
		/// collapsing or expanding the panel changes the layout.
		/// </summary>
		private void TableEventShow(int is_show)
		{
			try
			{
				if (is_show == 1)
				{
					dataGridView_Events.Visible = true;
					EventsShowToolStripMenuItem.Visible = true;
					splitContainer_tables.Panel2Collapsed = false;
				}
				else
				{
					dataGridView_Events.Visible = false;
					EventsShowToolStripMenuItem.Visible = false;
					splitContainer_tables.Panel2Collapsed = true;
				}

			    Set_PanelNeweventPosition();
			}
			catch(Exception)
			{
                LangReplace Lang = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(Lang.replace("Ошибка C-20"), Lang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Joins the keys of EventsShow with commas, in the dictionary's enumeration order. The
		/// position counter i stops a comma from being added after the last key. For example, keys
		/// 1 and 2 give "1,2", and an empty EventsShow gives "".
		/// </summary>
		private string ConvertEStoParam()
		{
			string param = "";
			int i = 0;
			
			foreach (DictionaryEntry de in EventsShow)
			{				
				param += de.Key.ToString();
				
				if (i < EventsShow.Count - 1)
				{
					param += ",";
				}
				
				i++;
			}			

			return param;
		}
        
	}
}
