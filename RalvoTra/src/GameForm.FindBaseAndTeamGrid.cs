/*
 * Finds the radio base or bases attached to serial ports and builds the game table of teams and
 * players. The scan closes any ports already held and probes each port from GetComPorts with a
 * temporary TranslatorInfo. It then stores what it found in MyTranslator or the MyTranslators
 * slots, plus the band indices in diap_trans, and updates controls through Invoke.
 * AddTeamsToDataGrid rebuilds dataSetGame.Tables[0] from MassTeams and keeps each row's TeamInfo
 * or PlayerInfo in its Tag. The right-click handler reads that Tag back to choose which context
 * menu items to show. FinishRead, InitThread and InitClockTimer finish a reading pass and start
 * the StatsTick thread and the clock timer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO.Ports;
using System.Threading;
using Classes;

namespace RalvoTra
{
	public partial class GameForm : Form
	{
		/// <summary>
		/// Single-base search. The first port whose TranslatorInfo.GetTranslator returns a non-null
		/// name wins, and its generation and band are copied into MyTranslator and diap_trans[0].
		/// After the scanning object's port is closed, MyTranslator reopens that port on the UI
		/// thread. Returns 1 when a base was found and -1 when none answered or an exception was
		/// caught.
		/// </summary>
		private int FindTranslator()
		{
			// Step marker, updated as the method advances. The catch block writes it to the error
			// log, so the log shows the last step reached before the failure.
			string logerr = "#1";
			try
			{
				bool FindTr = false;
				string TrName = null;
				//на время начальных действий скрыть ненужные объекты
				this.Invoke(new Action(() =>
				                       {
				                       	labelInfo.Visible = false;
				                       	labelTranslInfo.Visible = false;
				                       	panelTimer.Visible = false;
				                       	// Both buttons are disabled during the scan so it cannot
				                       	// be started again or the menu left mid-scan. Both the
				                       	// found and the not-found branches enable them again.
				                       	buttonFindTranslator.Enabled = false;
				                       	buttonExitMenu.Enabled = false;
				                       	// The progress bar starts at 10 px and grows by 10 px for
				                       	// each port probed, so with 4 ports it reaches 50 px
				                       	// before the final fill.
				                       	panelProgress.Width = 10;
				                       }));
				logerr = "#2";
				// Lets the form process pending messages so the hidden controls are repainted
				// before the blocking scan begins.
				Application.DoEvents();
				
				// The current base's port is closed first, because the scan below opens ports with
				// new TranslatorInfo objects and may reach this same port.
				if(MyTranslator!=null)
				{
					if(MyTranslator.ComPort != null)
					{
						MyTranslator.ComPort.Close();
					}
				}
				logerr = "#3";
				
				//определим время начала и получим существующие порты
				DateTime start_time =DateTime.Now;
				// Port numbers come back as ints and are passed unchanged to InitComPort and
				// stored in ComPortNumber.
				int []GetCom = GetComPorts();
				logerr = "#4";
				
				TranslatorInfo Tr;
				for(int i=0;i<GetCom.Length;i++)
				{
					this.Invoke(new Action(() =>
					                       {
					                       	//увеличим объект прогресса
					                       	panelProgress.Width+=10;
					                       }));
					// A short pause plus DoEvents between probes keeps the progress bar painting
					// while the loop runs.
					Thread.Sleep(5);
					Application.DoEvents();
					//показываем деятельность
					Tr = new TranslatorInfo(false, 0);
					// A negative result means the port could not be opened. Zero or more means it
					// is open, and every path below closes it before moving on.
					int result_scaning = Tr.InitComPort(GetCom[i]);
					TimeSpan time = DateTime.Now - start_time;
					// The 60-second limit is checked after the port is opened, so a port opened
					// after the limit is closed unqueried. For example, a probe that completes at
					// 61 s closes its port and ends the loop without asking for a base name.
					if(time.TotalSeconds>60) {if(result_scaning >=0) {Tr.ComPort.Close();} break;}
					
					if(result_scaning >=0)
					{
						// A null name means no base answered on this port; that port is closed and
						// the next one is tried.
						TrName = Tr.GetTranslator();
						if(TrName != null)
						{
							FindTr = true;
							MyTranslator.GenerationBase = Tr.GenerationBase;
							diap_trans[0] = Tr.GetFrequencyBand();
							MyTranslator.FrequencyBand = diap_trans[0];
							Tr.ComPort.Close();
							// Kept so the UI-thread block can reopen the same port on MyTranslator
							// once the scanning object has released it.
							ComPortNumber = GetCom[i];
							break;
						}
						else
						{
							Tr.ComPort.Close();
						}
					}
				}
				logerr = "#5";
				if(FindTr)
				{
					this.Invoke(new Action(() =>
					                       {
					                       	// Both branches set the same SelectedIndex; the band
					                       	// value only decides whether the combo stays enabled.
					                       	// A value of -1 leaves it with no selection and
					                       	// disabled.
					                       	if(diap_trans[0]>-1)
					                       	{
					                       		toolStripComboBox_radiobaseD.SelectedIndex = diap_trans[0];
					                       		toolStripComboBox_radiobaseD.Enabled = true;
					                       	}
					                       	else
					                       	{
					                       		toolStripComboBox_radiobaseD.SelectedIndex = diap_trans[0];
					                       		toolStripComboBox_radiobaseD.Enabled = false;
					                       	}
					                       	// This mode drives one base, so the second to fourth
					                       	// band combos are cleared and hidden.
					                       	toolStripComboBox_radiobaseD2.SelectedIndex = -1;
					                       	toolStripComboBox_radiobaseD2.Visible = false;
					                       	toolStripComboBox_radiobaseD3.SelectedIndex = -1;
					                       	toolStripComboBox_radiobaseD3.Visible = false;
					                       	toolStripComboBox_radiobaseD4.SelectedIndex = -1;
					                       	toolStripComboBox_radiobaseD4.Visible = false;
					                       	// Fills the progress bar to the status panel's width
					                       	// in 10 px steps. This runs inside Invoke on the UI
					                       	// thread, so DoEvents is what keeps the form
					                       	// repainting between the 3 ms sleeps.
					                       	while(panelProgress.Width <= panelStatus.Width)
					                       	{
					                       		panelProgress.Width+=10;
					                       		Thread.Sleep(3);
					                       		Application.DoEvents();
					                       	}
					                       	Thread.Sleep(500);
					                       	// trueload equal to 1 means the language table is
					                       	// loaded and its "transl" prefix is used. Otherwise a
					                       	// built-in Russian prefix is used.
					                       	if(LangConf.trueload == 1)
					                       	{
					                       		labelTranslInfo.Text=LangConf.LanguageBase["transl"] as string + TrName;
					                       	}
					                       	else
					                       	{
					                       		labelTranslInfo.Text = "Устройство: " + TrName;
					                       	}
					                       	buttonFindTranslator.Visible = false;
					                       	labelTranslInfo.Visible = true;
					                       	panelTimer.Visible = true;
					                       	
					                       	EnableMenu(true);
					                       	// Clears the lost-connection flag that FinishRead
					                       	// checks before deciding between LostConnMess and
					                       	// TeamWin.
					                       	LostConn = false;
					                       	
					                       	panelProgress.Width = 0;
					                       	labelInfo.Visible = true;
					                       	labelInfo.ForeColor = Color.Black;
					                       	labelInfo.Text = "";
					                       	
					                       	// Reopens the found port on MyTranslator for later
					                       	// reads, now that the scanning object has closed it.
					                       	MyTranslator.InitComPort(ComPortNumber);
					                       	buttonFindTranslator.Enabled = true;
					                       	buttonExitMenu.Enabled = true;
					                       	label_nametype.Visible = true;
					                       	pictureBoxShort.Enabled = true;
					                       	// One base, so the stats timer uses the base interval;
					                       	// the multi-base overload multiplies it by the number
					                       	// of bases.
					                       	timerStats.Interval = startinterval;
					                       }));
					logerr = "#6";
					return 1;
				}
				else
				{
					// Nothing answered: the lost-connection message is shown, the buttons are
					// enabled again, and the player-related label and picture are disabled.
					this.Invoke(new Action(() =>
					                       {
					                       	LostConnMess();
					                       	
					                       	buttonFindTranslator.Enabled = true;
					                       	buttonExitMenu.Enabled = true;
					                       	label_nametype.Visible = false;
					                       	pictureBoxShort.Enabled = false;
					                       }));
					logerr = "#6_2";
					return -1;
				}
			}
			catch(Exception e)
			{
				// Any exception shows a localized error box and logs the step marker with the
				// exception message. -1 is then returned, as in the not-found case.
				LangReplace Lg = new LangReplace(LangConf);
				MessageBox.Show(Lg.replace("Ошибка C-9"), Lg.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				//WriteErrors
				ErrorLog er = new ErrorLog();
				er.startpath = Application.StartupPath;
				er.AddError("Ошибка FindTranslator", logerr, e.Message);
				return -1;
			}
		}
		
		/// <summary>
		/// Multi-base search. Up to four bases are stored in MyTranslators slots 0 to 3 in the
		/// order their ports are scanned, each reopened on its port, with its band in diap_trans at
		/// the same slot. The int argument is not read; it only selects this overload. Returns 1 on
		/// success, or -1 when nothing answered, when bands overlap, or on an exception.
		/// </summary>
		private int FindTranslator(int type)
		{
			string logerr = "#1";
			try
			{
				bool FindTr = false;
				string TrName = null;
				//на время начальных действий скрыть ненужные объекты
				this.Invoke(new Action(() =>
				                       {
				                       	labelInfo.Visible = false;
				                       	labelTranslInfo.Visible = false;
				                       	panelTimer.Visible = false;
				                       	buttonFindTranslator.Enabled = false;
				                       	buttonExitMenu.Enabled = false;
				                       	panelProgress.Width = 10;
				                       }));
				Application.DoEvents();
				
				logerr = "#2";
				// All four slots are closed and set to null, so the scan below refills them from
				// slot 0 and unused slots stay null for the display code.
				for(int i=0;i<4;i++)
				{
					if(MyTranslators[i]!=null)
					{
						if(MyTranslators[i].ComPort != null)
						{
							MyTranslators[i].ComPort.Close();
						}
						MyTranslators[i] = null;
					}
				}
				logerr = "#3";
				
				//определим время начала и получим существующие порты
				int [] ClockCom = new int[4];
				int countbase = 0;
				DateTime start_time =DateTime.Now;
				int []GetCom = GetComPorts();
				logerr = "#4";
				
				TranslatorInfo Tr;
				for(int i=0;i<GetCom.Length;i++)
				{
					this.Invoke(new Action(() =>
					                       {
					                       	//увеличим объект прогресса
					                       	panelProgress.Width+=10;
					                       }));
					Thread.Sleep(5);
					Application.DoEvents();
					//показываем деятельность
					Tr = new TranslatorInfo(false, 0);
					int result_scaning = Tr.InitComPort(GetCom[i]);
					TimeSpan time = DateTime.Now - start_time;
					// Same time check as the single-base search, with a 120-second limit.
					if(time.TotalSeconds>120) {if(result_scaning >=0) {Tr.ComPort.Close();} break;}
					
					if(result_scaning >=0)
					{
						TrName = Tr.GetTranslator();
						// The scanning port is closed right after the name query, before a new
						// TranslatorInfo for the slot opens the same port again.
						Tr.ComPort.Close();
						if(TrName != null)
						{
							FindTr = true;
							// Slots fill in scan order. For example, bases answering on ports 3
							// and 7 give slot 0 on port 3 and slot 1 on port 7, and countbase ends
							// at 2.
							MyTranslators[countbase] = new TranslatorInfo(false, 0);
							MyTranslators[countbase].GenerationBase = Tr.GenerationBase;
							MyTranslators[countbase].TrName = TrName;
							ClockCom[countbase] = GetCom[i];
							MyTranslators[countbase].InitComPort(ClockCom[countbase]);
							diap_trans[countbase] =MyTranslators[countbase].GetFrequencyBand();
							countbase++;
							// countbase is also the next free slot, so the loop stops at four
							// bases to stay inside the four-element arrays.
							if(countbase>=4) {break;}
						}
					}
				}
				logerr = "#5";
				if(FindTr)   //если нашелся ТР
				{
					//Теперь проверим, чтоб у всех был разный частотный диапазон
					int is_fbtrue = 1;
					
					// Compares every ordered pair of distinct non-null slots; any two with the
					// same FrequencyBand set is_fbtrue to 0.
					for(int i=0; i<4; i++)
					{
						for(int j=0;j<4;j++)
						{
							if(i != j)
							{
								if( MyTranslators[i] != null &&
								   MyTranslators[j] != null)
								{
									if(MyTranslators[i].FrequencyBand == MyTranslators[j].FrequencyBand)
									{
										is_fbtrue = 0;
										break;
									}
								}
							}
						}
					}
					// On a band conflict only a warning is shown here. The UI is still set up
					// below, and the result is turned into a failure at the end of the Invoke
					// block.
					if(is_fbtrue == 0)
					{
						if(LangConf.trueload == 1)
						{
							MessageBox.Show(LangConf.LanguageBase["findtranslator_error1"] as string,
							                LangConf.LanguageBase["texterror"] as string, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							MessageBox.Show("У некоторых радиобаз совпадает частотный диапазон. Это недопустимо! Разведите радиобазы на разные диапазоны!",
							                "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					int ret = 1;
					
					this.Invoke(new Action(() =>
					                       {
					                       	for(int i=0; i<4; i++)
					                       	{
					                       		if(MyTranslators[i]!=null)
					                       		{
					                       			//отобразим частотные диапазоны
					                       			
					                       			if(diap_trans[i]>=0 && diap_trans[i] < 6)
					                       			{
					                       				switch(i)
					                       				{
					                       					case 0:
					                       						toolStripComboBox_radiobaseD.SelectedIndex = diap_trans[i];
					                       						toolStripComboBox_radiobaseD.Enabled = true;
					                       						break;
					                       					case 1:
					                       						toolStripComboBox_radiobaseD2.SelectedIndex = diap_trans[i];
					                       						toolStripComboBox_radiobaseD2.Enabled = true;
					                       						break;
					                       					case 2:
					                       						toolStripComboBox_radiobaseD3.SelectedIndex = diap_trans[i];
					                       						toolStripComboBox_radiobaseD3.Enabled = true;
					                       						break;
					                       					case 3:
					                       						toolStripComboBox_radiobaseD4.SelectedIndex = diap_trans[i];
					                       						toolStripComboBox_radiobaseD4.Enabled = true;
					                       						break;
					                       				}
					                       			}
					                       			else
					                       			{
					                       				switch(i)
					                       				{
					                       					case 0:
					                       						toolStripComboBox_radiobaseD.SelectedIndex = -1;
					                       						toolStripComboBox_radiobaseD.Enabled = false;
					                       						break;
					                       					case 1:
					                       						toolStripComboBox_radiobaseD2.SelectedIndex = -1;
					                       						toolStripComboBox_radiobaseD2.Enabled = false;
					                       						break;
					                       					case 2:
					                       						toolStripComboBox_radiobaseD3.SelectedIndex = -1;
					                       						toolStripComboBox_radiobaseD3.Enabled = false;
					                       						break;
					                       					case 3:
					                       						toolStripComboBox_radiobaseD4.SelectedIndex = -1;
					                       						toolStripComboBox_radiobaseD4.Enabled = false;
					                       						break;
					                       				}
					                       			}
					                       			// Every filled slot's combo is made visible,
					                       			// whatever its band value.
					                       			switch(i)
					                       			{
					                       				case 0:
					                       					toolStripComboBox_radiobaseD.Visible = true;
					                       					break;
					                       				case 1:
					                       					toolStripComboBox_radiobaseD2.Visible = true;
					                       					break;
					                       				case 2:
					                       					toolStripComboBox_radiobaseD3.Visible = true;
					                       					break;
					                       				case 3:
					                       					toolStripComboBox_radiobaseD4.Visible = true;
					                       					break;
					                       			}
					                       		}
					                       		else
					                       		{
					                       			// Empty slots have their combos cleared and hidden.
					                       			switch(i)
					                       			{
					                       				case 0:
					                       					toolStripComboBox_radiobaseD.SelectedIndex = -1;
					                       					toolStripComboBox_radiobaseD.Visible = false;
					                       					break;
					                       				case 1:
					                       					toolStripComboBox_radiobaseD2.SelectedIndex = -1;
					                       					toolStripComboBox_radiobaseD2.Visible = false;
					                       					break;
					                       				case 2:
					                       					toolStripComboBox_radiobaseD3.SelectedIndex = -1;
					                       					toolStripComboBox_radiobaseD3.Visible = false;
					                       					break;
					                       				case 3:
					                       					toolStripComboBox_radiobaseD4.SelectedIndex = -1;
					                       					toolStripComboBox_radiobaseD4.Visible = false;
					                       					break;
					                       			}
					                       		}
					                       	}
					                       	
					                       	while(panelProgress.Width <= panelStatus.Width)
					                       	{
					                       		panelProgress.Width+=10;
					                       		Thread.Sleep(3);
					                       		Application.DoEvents();
					                       	}
					                       	//Вычислить название
					                       	string tmpMyname;
					                       	if(LangConf.trueload == 1)
					                       	{
					                       		tmpMyname = LangConf.LanguageBase["transl"] as string;
					                       	}
					                       	else
					                       	{
					                       		tmpMyname = "Устройство: ";
					                       	}
					                       	
					                       	// The stats interval scales with the number of bases
					                       	// found; for example, startinterval 1000 with 3 bases
					                       	// gives 3000.
					                       	timerStats.Interval = startinterval*countbase;
					                       	
					                       	// Unlike the single-base search, only the prefix is
					                       	// shown, without base names.
					                       	labelTranslInfo.Text = tmpMyname;
					                       	buttonFindTranslator.Visible = false;
					                       	labelTranslInfo.Visible = true;
					                       	panelTimer.Visible = true;
					                       	
					                       	EnableMenu(true);
					                       	LostConn = false;
					                       	
					                       	panelProgress.Width = 0;
					                       	labelInfo.Visible = true;
					                       	labelInfo.ForeColor = Color.Black;
					                       	labelInfo.Text = "";
					                       	
					                       	buttonFindTranslator.Enabled = true;
					                       	buttonExitMenu.Enabled = true;
					                       	label_nametype.Visible = true;
					                       	pictureBoxShort.Enabled = true;
					                       	// A band conflict turns the menu back off after it was
					                       	// enabled above, and sets the value this method
					                       	// returns.
					                       	if(is_fbtrue==0)
					                       	{
					                       		EnableMenu(false);
					                       		ret = -1;
					                       	}
					                       	
					                       }));
					logerr = "#6";
					// ret is assigned inside the delegate. Invoke waits for the delegate to
					// finish, so the value set there is the one returned.
					return ret;
				}
				else
				{
					this.Invoke(new Action(() =>
					                       {
					                       	LostConnMess();
					                       	
					                       	buttonFindTranslator.Enabled = true;
					                       	buttonExitMenu.Enabled = true;
					                       	label_nametype.Visible = false;
					                       	pictureBoxShort.Enabled = false;
					                       	logerr = "#6_2";
					                       }));
					return -1;
				}
			}
			catch(Exception e)
			{
				LangReplace Lg = new LangReplace(LangConf);
				MessageBox.Show(Lg.replace("Ошибка C-10"), Lg.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				//WriteErrors
				ErrorLog er = new ErrorLog();
				er.startpath = Application.StartupPath;
				er.AddError("Ошибка FindTranslator1", logerr, e.Message);
				return -1;
			}
		}

		/// <summary>
		/// typereading 0 selects the single-base search and any other value the multi-base search;
		/// their return values are not used here. If a reading is running, stats are switched off
		/// and only the get-stats button is left enabled.
		/// </summary>
		void buttonFindTranslator_Click(object sender, EventArgs e)
		{
			if(typereading == 0)
			{
				FindTranslator();
			}
			else
			{
				FindTranslator(1);
			}
			if(Run)
			{
				StatsEnable(false);
				buttonGetStats.Enabled = true;
				buttonGetConfig.Enabled = false;
			}
		}
		
		/// <summary>
		/// ClientConfig receives MassTeams and runs modally; the grid is rebuilt from MassTeams
		/// once the dialog closes.
		/// </summary>
		void buttonManageTeam_Click(object sender, EventArgs e)
		{
			ClientConfig CliCnfg = new ClientConfig(MassTeams);
			CliCnfg.BackColor = SystemColors.ActiveBorder;
			CliCnfg.ShowDialog();
			
			AddTeamsToDataGrid();
		}
		
		/// <summary>
		/// Empties MassTeams and reloads every team from FileClass.GetAllTeams into the same list
		/// object.
		/// </summary>
		void InitConfig()
		{
			MassTeams.Clear();
			FileClass file = new FileClass();
			file.GetAllTeams(MassTeams);
		}
		
		/// <summary>
		/// After the team selection dialog the table is rebuilt, the round data is cleared and the
		/// round counter resets to 1. Any exception is only logged.
		/// </summary>
		void buttonAddTeam_Click(object sender, EventArgs e)
		{
			try
			{
				SelectTeams selteams = new SelectTeams(MassTeams);
				selteams.ShowDialog();
				AddTeamsToDataGrid();
				ClearRound();
				Round = 1;
			}
			catch (Exception er)
			{
				ErrorLog ErLog = new ErrorLog();
				ErLog.startpath = Application.StartupPath;
				ErLog.AddError("Ошибка buttonAddTeam_Click", "#1", er.Message);
			}
		}
		
		/// <summary>
		/// Rebuilds the game table from MassTeams. Only active teams are added, each with an
		/// optional header row followed by its shown players. After each table row is added, the
		/// grid row at CountRows is styled, so the grid rows are expected to follow the table rows
		/// one-to-one. PlayersRow is rebuilt to map each player's device serial to that grid row
		/// index.
		/// </summary>
		private void AddTeamsToDataGrid()
		{
			string logErr="1";
			string addErr="";
			try
			{
				// Does nothing once is_exit is 1.
				if(is_exit == 1) {return;}
				
				Color Fore;
				int IsActive = 0;
				int CountRows = -1;
				
				dataSetGame.Tables[0].BeginInit();
				dataSetGame.Tables[0].Rows.Clear();
				// A fresh map from Device.Serial to grid row index is created on every rebuild;
				// the player count label is taken from its size.
				PlayersRow = new System.Collections.Hashtable();
				logErr="2";
				foreach(Object oj in MassTeams)
				{
					TeamInfo tmpteam = oj as TeamInfo;
					if(tmpteam.IsActive) IsActive++;
					if(tmpteam.IsActive)
					{
						Color tmp;
						//добавим информацию о командах (неактивные не добавляем совсем)
						switch(tmpteam.Id_team)
						{
							// Team ids 0 to 3 each get a colour pair: Fore for the team's player
							// rows and tmp for its header row. Any other id uses black for both.
							case 0:
								Fore = System.Drawing.Color.Red;
								tmp = System.Drawing.Color.DarkRed;
								break;
							case 1:
								Fore = System.Drawing.Color.Blue;
								tmp = System.Drawing.Color.DarkBlue;
								break;
							case 2:
								Fore = System.Drawing.Color.DarkOrange;
								tmp = System.Drawing.Color.Brown;
								break;
							case 3:
								Fore = System.Drawing.Color.Green;
								tmp = System.Drawing.Color.DarkGreen;
								break;
							default:
								Fore = System.Drawing.Color.Black;
								tmp = System.Drawing.Color.Black;
								break;
						}
						// The header row is added only when is_NoShowCommands is 0; player rows
						// are added either way.
						if(is_NoShowCommands == 0)
						{
							// The letter written to the "color" column stays empty for team ids
							// outside 0 to 3.
							string ident = "";
							switch(tmpteam.Id_team)
							{
								case 0:
									ident="R";
									break;
								case 1:
									ident="B";
									break;
								case 2:
									ident="Y";
									break;
								case 3:
									ident="G";
									break;
							}
							
							
							System.Data.DataRow Row;
							string rowErr="";
							//Добавим новую строку
							try
							{
								rowErr="1";
								Row =dataSetGame.Tables[0].NewRow();
								rowErr="2";
								Row[0] = tmpteam.TeamName.ToUpper();
								rowErr="3";
								Row[1] = tmpteam.Frags.ToString();
								rowErr="4";
								// DamageShow 0 puts damage totals in columns 7 and 8; any other
								// value puts hit and injured counts there.
								if(DamageShow==0)
								{
									Row[7] = tmpteam.DamageDone.ToString();
								}
								else
								{
									Row[7] = tmpteam.Hit.ToString();
								}
								rowErr="5";
								Row[2] = tmpteam.Deaths.ToString();
								rowErr="6";
								if(DamageShow==0)
								{
									Row[8] = tmpteam.ReceivedDamage.ToString();
								}
								else
								{
									Row[8] = tmpteam.Injured.ToString();
								}
								rowErr="7";
								//Добавляем в таблицу
								dataSetGame.Tables[0].Rows.Add(Row);
								rowErr="8";
								// CountRows starts at -1, so the first row added gets index 0.
								CountRows++;
								rowErr="9";
								//выделяем жирным обязательно
								dataGridView_Game.Rows[CountRows].DefaultCellStyle.Font = new Font(dataGridView_Game.DefaultCellStyle.Font, FontStyle.Bold);
								rowErr="10";
								dataGridView_Game.Rows[CountRows].DefaultCellStyle.BackColor = System.Drawing.Color.DarkGray;
								dataGridView_Game.Rows[CountRows].DefaultCellStyle.ForeColor = tmp;
								dataGridView_Game.Rows[CountRows].DefaultCellStyle.SelectionBackColor = System.Drawing.Color.DarkGray;
								dataGridView_Game.Rows[CountRows].DefaultCellStyle.SelectionForeColor = tmp;
								
								
								// The row Tag holds the team object; the right-click handler casts
								// it back to tell team rows from player rows.
								dataGridView_Game.Rows[CountRows].Tag = tmpteam;
								
								dataGridView_Game.Rows[CountRows].Cells["color"].Value = ident;
							}
							catch(Exception er)
							{
								
								ErrorLog ErLog = new ErrorLog();
								ErLog.startpath = Application.StartupPath;
								// A failure while adding a header row is logged with its step and
								// ends the whole method. The remaining teams, the selection reset
								// and the player combo refill are all skipped.
								ErLog.AddError("Ошибка AddTeamsToDataGrid Loc", "", er.Message + " ET:" + rowErr);
								return;
							}
						}
						//перебираем маассив игроков
						logErr="3";
						foreach(Object ply in tmpteam.MassPlayers)
						{
							
							PlayerInfo CurrPlayer = ply as PlayerInfo;
							// Players with State 0 are never shown. Others are shown when their
							// device is active in stats or when is_DisplayTheSecondaryWeapon is
							// set.
							if(CurrPlayer.State != 0)
							{
								if(
									(CurrPlayer.Device.is_ActiveInStat!=0) || 
									(is_DisplayTheSecondaryWeapon) 
								)
								{
									// The player row is built inside dataGridView_Game.Invoke.
									// CountRows and Fore are captured locals, so changes made in
									// the delegate carry on to later rows.
									dataGridView_Game.Invoke(new Action(() =>
									                     {
									                     	System.Data.DataRow Row;
									                     	//Если игрок вообще не активный, то его не добавляем
									                     	//Добавим новую строку
									                     	Row =dataSetGame.Tables[0].NewRow();
									                     	// Column 11 holds the device id.
									                     	Row[11] = CurrPlayer.Device.Id;
									                     	
									                     	//добавляем данные (ник, фраги, смерти
									                     	Row[0] = CurrPlayer.Name;
									                     	string ident = "";
									                     	switch(CurrPlayer.Device.Id_Team)
									                     	{
									                     		case 0:
									                     			ident="R";
									                     			break;
									                     		case 1:
									                     			ident="B";
									                     			break;
									                     		case 2:
									                     			ident="Y";
									                     			break;
									                     		case 3:
									                     			ident="G";
									                     			break;
									                     	}
									                     	Row[1] = CurrPlayer.Frags.ToString();
									                     	if(DamageShow==0)
									                     	{
									                     		Row[7] = CurrPlayer.DamageDone.ToString();
									                     	}
									                     	else
									                     	{
									                     		Row[7] = CurrPlayer.Hit.ToString();
									                     	}
									                     	Row[2] = CurrPlayer.Deaths.ToString();
									                     	if(DamageShow==0)
									                     	{
									                     		Row[8] = CurrPlayer.ReceivedDamage.ToString();
									                     	}
									                     	else
									                     	{
									                     		Row[8] = CurrPlayer.Injured.ToString();
									                     	}
									                     	Row[9] = CurrPlayer.Revival.ToString();
									                     	
									                     	// With LifeShowType 0 a new row starts at full life,
									                     	// "100%"; otherwise life is shown as "-".
									                     	if(LifeShowType==0)
									                     	{
									                     		Row[3] = "100%";
									                     	}
									                     	else
									                     	{
									                     		Row[3] = "-";
									                     	}
									                     	Row[4] = "";
									                     	Row[5] = "-";
									                     	Row[6] = "";
									                     	//Добавляем в таблицу
									                     	dataSetGame.Tables[0].Rows.Add(Row);
									                     	CountRows++;
									                     	
									                     	//выделяем цветом
									                     	if(is_NoShowCommands==1)
									                     	{
									                     		// With teams hidden, player rows use black text.
									                     		// Fore is set again by the next team's colour
									                     		// switch.
									                     		Fore = Color.Black;
									                     	}
									                     	dataGridView_Game.Rows[CountRows].DefaultCellStyle.ForeColor = Fore;
									                     	dataGridView_Game.Rows[CountRows].DefaultCellStyle.SelectionForeColor = Fore;
									                     	// Player rows use a light green background and team
									                     	// rows dark gray, with the selection colours set the
									                     	// same so a selected row looks unchanged.
									                     	dataGridView_Game.Rows[CountRows].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(212,240,209);
									                     	dataGridView_Game.Rows[CountRows].DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(212, 240, 209);
									                     	//добавим игрока в тег строки
									                     	dataGridView_Game.Rows[CountRows].Tag = CurrPlayer;
									                     	
									                     	dataGridView_Game.Rows[CountRows].Cells["color"].Value = ident;
									                     	
									                     	// A global_id above 0, or exactly -10, gives the
									                     	// name cell globalPlayerNameFont.
									                     	if(CurrPlayer.global_id>0 || CurrPlayer.global_id == -10)
									                     	{
									                     		DataGridViewCellStyle dcs = new DataGridViewCellStyle();
									                     		dcs.Font = globalPlayerNameFont;
									                     		dataGridView_Game.Rows[CountRows].Cells[0].Style = dcs;
									                     	}
									                     }));
									try
									{
										// Hashtable.Add throws on a duplicate key, so a second
										// player with the same serial keeps the first row index
										// and is not counted. The note is included only in the
										// outer catch's log entry.
										PlayersRow.Add(CurrPlayer.Device.Serial, CountRows);
									}
									catch(Exception) {addErr=" +error(PlayersRow.Add)";}
								}
							}
						}
						logErr="4";
					}
				}
				// Selection is cleared after the rebuild, and the count label shows the number of
				// distinct serials in PlayersRow.
				DisableSelection();
				dataGridView_Game.Refresh();
				label_PlayerCountNum.Text = PlayersRow.Count.ToString();
				logErr="5";
				//добавим игроков в toolstrip
				toolStripComboBox_playersPstat.Items.Clear();
				toolStripComboBox_playersPstat.Items.Add("---");
				logErr="6";
				for(int i=0; i<MassTeams.Count;i++)
				{
					TeamInfo tmp = MassTeams[i] as TeamInfo;
					for(int j=0;j<tmp.MassPlayers.Count;j++)
					{
						PlayerInfo pl = tmp.MassPlayers[j] as PlayerInfo;
						toolStripComboBox_playersPstat.Items.Add(pl.Name + " (" + pl.Device.Id + ")");
					}
				}
			}
			catch(Exception er)
			{
				
				ErrorLog ErLog = new ErrorLog();
				ErLog.startpath = Application.StartupPath;
				ErLog.AddError("Ошибка AddTeamsToDataGrid", "", er.Message + " ET:" + logErr + addErr);
				
			}
		}

		/// <summary>
		/// Clears the selection on every grid row.
		/// </summary>
		void DisableSelection()
		{
			foreach( DataGridViewRow row in dataGridView_Game.Rows )
			{
				row.Selected = false;
			}
		}
		
		/// <summary>
		/// On a right click, the clicked row is selected and the context menu is shown at the
		/// cursor. Menu items are then shown or hidden by the row's Tag: player rows get the player
		/// actions, team rows the team actions. The server_stat and wf_stat flags decide the
		/// database items.
		/// </summary>
		void dataGridView_Game_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Right)
				{
					try
					{
						// An index that is not a grid row, such as -1 for the header, throws here;
						// the handler then returns without showing the menu.
						dataGridView_Game.Rows[e.RowIndex].Selected = true;
					}
					catch(Exception) {return;}
					
					
					//По правой кнопке мыши
					//Показываем контекстное меню
					PlayerInfo PL = dataGridView_Game.Rows[e.RowIndex].Tag as PlayerInfo;
					// The Tag decides the row kind. At most one of PL and TI is non-null, and both
					// are null for a row without a team or player Tag.
					TeamInfo TI = dataGridView_Game.Rows[e.RowIndex].Tag as TeamInfo;
					// The menu is shown first and its items are adjusted afterwards in the same
					// handler.
					contextMenuStrip.Show(Cursor.Position);
					//разберемся что нам надо: если эо игрок, то убьем, если нет, то сделаем команду другой, информацию, определяем все
					
					//Если это не команда
					if(PL != null)
					{
						//Если это игрок, то скрываем пункты меню для команд
						IndicateToolStripMenuItem.Visible = true;
						//обозначим команду
						toolStripComboBox_TransferToTheTeam.SelectedIndex = PL.Device.Id_Team;
						// Moving a player to another team is offered only while team rows are
						// shown.
						if(is_NoShowCommands == 0)
						{
							TransferToTheTeamToolStripMenuItem.Visible = true;
						}
						else
						{
							TransferToTheTeamToolStripMenuItem.Visible = false;
						}
						ToolStripMenuItem_KillGamer.Visible = true;
						ToolStripMenuItem_ConfForGamer.Visible = true;
						ToolStripMenuItem_RevivalGamer.Visible = true;
						DeletePlayerToolStripMenuItem.Visible = true;
						avatarToolStripMenuItem.Visible = true;
						// The change-frags item follows the check state of the manual frag change
						// menu item.
						ChangeFragsToolStripMenuItem.Visible = FuncManualChangeFragsToolStripMenuItem.Checked;
						PersonalCardToolStripMenuItem.Visible = true;
						StatMigrateToolStripMenuItem.Visible = true;
						if(server_stat==1) //когда статистика запрашивается сервером только учитываем
						{
							GetPlayerFromDBToolStripMenuItem.Visible = true;
							GetTeamFromDBToolStripMenuItem.Visible = false;
						}
					}
					else
					{
						IndicateToolStripMenuItem.Visible = false;
						TransferToTheTeamToolStripMenuItem.Visible = false;
						ToolStripMenuItem_KillGamer.Visible = false;
						ToolStripMenuItem_ConfForGamer.Visible = false;
						ToolStripMenuItem_RevivalGamer.Visible = false;
						DeletePlayerToolStripMenuItem.Visible = false;
						ChangeFragsToolStripMenuItem.Visible = false;
						PersonalCardToolStripMenuItem.Visible = false;
						StatMigrateToolStripMenuItem.Visible = false;
						avatarToolStripMenuItem.Visible = false;
						// This branch tests wf_stat, not server_stat, before hiding the player
						// database item.
						if(wf_stat==1) //когда статистика запрашивается сервером только учитываем для игроков
						{
							GetPlayerFromDBToolStripMenuItem.Visible = false;
						}
					}
					//если это команда
					if(TI != null)
					{
						if(server_stat!=1) //когда статистика запрашивается сервером только учитываем для переименования
						{
							
							SetName_ToolStripMenuItem.Visible = true;
							toolStripTextBox_GamerLabel.Visible = false;
							toolStripComboBox_Gamers.Visible = false;
							toolStripTextBox_CommandLabel.Visible = true;
							toolStripComboBox_GameCommands.Visible = true;
						}
						ChangeFragsToolStripMenuItem.Visible = false;
						ToolStripMenuItem_ConfForGamerCommand.Visible = true;
						if(server_stat == 1) //когда статистика запрашивается сервером только учитываем
						{
							GetTeamFromDBToolStripMenuItem.Visible = true;
							GetPlayerFromDBToolStripMenuItem.Visible = false;
						}
					}
					else
					{
						// For a row that is neither a team nor a player, the rename item is hidden
						// unless server_stat is 1.
						if(PL ==null)
						{
							{
								if(server_stat!=1) //когда статистика запрашивается сервером только учитываем для переименования
								{
									SetName_ToolStripMenuItem.Visible = false;
								}}}
						else
						{
							{
								if(server_stat!=1) //когда статистика запрашивается сервером только учитываем для переименования
								{
									SetName_ToolStripMenuItem.Visible = true;
								}
								toolStripTextBox_GamerLabel.Visible = true;
								toolStripComboBox_Gamers.Visible = true;
								//определить команду игрока и, если она есть среди игровых команд, показать её игроков
								int have_command = 0;
								string GamerTeam = "";
								int find_Gamer = 0;
								for(int i=0;i<MassTeams.Count;i++)
								{
									TeamInfo tmp = MassTeams[i] as TeamInfo;
									for(int j=0;j<tmp.MassPlayers.Count;j++)
									{
										PlayerInfo PLS = tmp.MassPlayers[j] as PlayerInfo;
										if(PLS.Device.Serial == PL.Device.Serial)
										{
											GamerTeam = tmp.TeamName;
											find_Gamer = 1;
											break;
										}
									}
									if(find_Gamer==1) break;
								}
								int NumbGameCom = -1;
								for(int i=0;i<MasCommands.Count;i++)
								{
									GameCommand com = MasCommands[i] as GameCommand;
									if(com.name == GamerTeam)
									{
										have_command = 1;
										NumbGameCom = i;
										break;
									}
								}
								toolStripComboBox_Gamers.Items.Clear();
								// If the team has no entry in MasCommands, the command picker is
								// shown. Otherwise the picker is hidden and the gamer list is
								// filled from that entry.
								if(have_command == 0)
								{
									toolStripTextBox_CommandLabel.Visible = true;
									toolStripComboBox_GameCommands.Visible = true;
								}
								else
								{
									toolStripTextBox_CommandLabel.Visible = false;
									toolStripComboBox_GameCommands.Visible = false;
									GameCommand com = MasCommands[NumbGameCom] as GameCommand;
									for(int i=0; i<com.Gamers.Count;i++)
									{
										toolStripComboBox_Gamers.Items.Add((com.Gamers[i] as Gamer).name);
									}
								}
							}}
						// The team settings item is hidden for player rows and rows without a tag.
						ToolStripMenuItem_ConfForGamerCommand.Visible = false;
						if(server_stat == 1) //когда статистика запрашивается сервером только учитываем
						{
							GetTeamFromDBToolStripMenuItem.Visible = false;
						}
					}
				}
			}
			catch(Exception)
			{
				// Any exception in the handler shows the localized C-11 error box.
				LangReplace Lg = new LangReplace(LangConf);
				MessageBox.Show(Lg.replace("Ошибка C-11"), Lg.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Stores the grid-relative position of every left or right click in MousePos.
		/// </summary>
		void dataGridView_Game_MouseClick(object sender, MouseEventArgs e)
		{
			//при щелчке в любом месте grid запоминаем позицию курсора
			MousePos = new Point(e.X,e.Y);
		}
		
		/// <summary>
		/// Ends a reading pass while holding the form's lock. It hides the info label, clears Run,
		/// enables the menu and sets the stats button caption. It then shows the lost-connection
		/// message, or calls TeamWin if the round has not finished.
		/// </summary>
		private void FinishRead()
		{
			lock(this)
			{
				//объяснятор прячем
				labelInfo.Visible = false;
				Application.DoEvents();
				Run = false;
				EnableMenu(true);
				// type_work 0 gives the button the read-statistics caption; any other value gives
				// it the stop caption.
				if(type_work==0)
				{
					if(LangConf.trueload == 1)
					{
						buttonGetStats.Text = LangConf.LanguageBase["get_statistics"] as string;
					}
					else
					{
						buttonGetStats.Text = "Считать статистику";
					}
				}
				else
				{
					if(LangConf.trueload == 1)
					{
						buttonGetStats.Text = LangConf.LanguageBase["buttonGetStatsStop"] as string;
					}
					else
					{
						buttonGetStats.Text = "Остановить";
					}
				}
				// On lost connection the method returns straight after the message, skipping
				// TeamWin and the 300 ms pause.
				if(LostConn)
				{
					LostConnMess();
					return;
				}
				else
				{
					if(IsRoundFinish == false)
					{
						TeamWin();
					}
				}
				Thread.Sleep(300);       	
			}
		}
		
		
		/// <summary>
		/// Starts StatsTick on a new thread. IsBackground means it will not keep the process alive
		/// after the form closes. The STA apartment is set before Start, because it cannot be
		/// changed once the thread is running.
		/// </summary>
		private void InitThread()
		{
			ReadTimer = new Thread(StatsTick);
			ReadTimer.IsBackground = true;
			ReadTimer.Priority = ThreadPriority.Highest;
			ReadTimer.SetApartmentState(ApartmentState.STA);
			ReadTimer.Start();
		}
		
		/// <summary>
		/// Starts the clock timer and calls UpdateTimer right away, so the display updates without
		/// waiting for the first tick.
		/// </summary>
		private void InitClockTimer()
		{
			ClockTimer.Start();
			UpdateTimer(); //для обновления
		}
	}
}
