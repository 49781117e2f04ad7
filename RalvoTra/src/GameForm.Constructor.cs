/*
 * Sets up the main game window and keeps two status labels current while it is open. The
 * constructor configures menus, colors, window style, cursor and refresh timing, then loads device
 * names, game templates and auto-frag rules and clears the intermediate statistics. At each stage
 * it records a step marker, so that a failure can be logged with the last stage reached.
 * UPD_localDBplayers resets a shared result code on the server interaction object and starts the
 * player database update. UPD_localDBplayers_status polls that code and the age of a local sync
 * file every three seconds and shows both on labels through Invoke. ElemInterfaceColorize switches
 * the panel, menus, buttons and grid headers between two color schemes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace RalvoTra
{
    /// <summary>
    /// Main method for work with game. And also methods and parametrs for graph forms.
    /// </summary>
    public partial class GameForm : Form
    {
        /// <summary>
        /// Unparsed text for trasition in test statement.
        /// </summary>
        string TestText = "";
        int AutoHideTEcount = -1;
        int[] periodblinking = new int[2];

        Classes.Language LangConf = new Classes.Language();

        private ArrayList MassTeams = new ArrayList();

        /// <summary>
        /// Log for encoding states of game. (for back and forward method)
        /// </summary>
        private ArrayList Log = new ArrayList();
        /// <summary>
        /// Log for encoding states of game. (for saving on file)
        /// </summary>
        private ArrayList LogFull = new ArrayList();

        /// <summary>
        /// Massive mode translators.
        /// </summary>
        Classes.TranslatorInfo[] MyTranslators = new Classes.TranslatorInfo[4];
        bool is_break = true;
        int Round = 1;
        /// <summary>
        /// Interval of timer_refreshtables, ms
        /// </summary>
        int period_refreshtables = 300;
        /// <summary>
        /// Time after synchronization with game.
        /// </summary>
        int msr = 600;
        /// <summary>
        /// Refresh-timer ticks per blink phase (msr / period_refreshtables).
        /// </summary>
        int takts_per_blink = 4;
        public int[] diap = new int[4];
        /// <summary>
        ///  "Режимы параллельных игр (реальное время)"
        /// </summary>
        System.Collections.ArrayList NotNormalState = new System.Collections.ArrayList();
        /// <summary>
        /// All events recognizes from protocol.
        /// </summary>
        System.Collections.Generic.List<Classes.GameEvent> AllEventsCalc = new System.Collections.Generic.List<Classes.GameEvent>();
        /// <summary>
        /// All events recognizes from protocol. To Common Events Table.
        /// </summary>
        System.Collections.Hashtable EventsShow = new System.Collections.Hashtable();

        System.Collections.Generic.SortedList<int, double> m_avglife = new System.Collections.Generic.SortedList<int, double>();
        System.Collections.Generic.SortedList<int, double[]> masvus = new System.Collections.Generic.SortedList<int, double[]>();

        /// <summary>
        /// Template files for games. (Templates/*.bg2 files list).
        /// [nameTemplate] - [SortedList(rules of Dictionary of Protocol)]
        /// \n first element is a name for game.
        /// </summary>
        System.Collections.SortedList GameTemplates = new System.Collections.SortedList();
        /// <summary>
        /// Temperary modify and used load protocol state.
        /// </summary>
        string currtempgame = "";
        string csvstr0 = "";
        string csvstr1 = "";
        string csvstr2 = "";
        string sepcsv = ";";
        /// <summary>
        /// Progress for analize and parsing protocol/
        /// </summary>
        Panel ProgressLoad = new Panel();
        System.Windows.Forms.ToolTip t = new ToolTip();
        /// <summary>
        /// Both sort fields start at -1, a value no real column index or sort order takes.
        /// </summary>
        int index_column_last_sort = -1;
        int the_last_sort_order = -1;
        int[] show_in_gametable = new int[9];

        Classes.VK vkontakte = new Classes.VK();
        int[] stop_stat_radiobase = new int[4];
        /// <summary>
        /// Массив возможных цветов для игроков и племен. (для Magic Empire)
        /// </summary>
        System.Collections.SortedList MasPovjaz = new System.Collections.SortedList();
        /// <summary>
        /// Периоды между синхронизациями для всех типов Теста (-2,-3,-4,-5)
        /// (в текущих играх только для "Test (MH)")
        /// </summary>
        int[] is_diap_load = new int[4];
        int[] diap_trans = new int[4];
        int startinterval = 150;
        int server_stat = 1;
        string xampp_dir = "";
        string ngs_showdetail = "";

        /// <summary>
        /// Имена неигроков.
        /// </summary>
        System.Collections.SortedList NonPlayers = new System.Collections.SortedList();
        /// <summary>
        /// Объект синхронизации потоков.
        /// </summary>
        object thisLock = new object();
        int period_wffile_up = 5;
        int period_wffile_up2 = 1;
        int period_wffile_up3 = 5;

        System.Windows.Forms.Panel[] panels_events = new System.Windows.Forms.Panel[5];
        System.Collections.ArrayList MasStatShowTimes = new System.Collections.ArrayList();
        System.Windows.Forms.Timer TimerNewEvents = new System.Windows.Forms.Timer();
        int index_postevents = -1;
        string urlpostonlineevents = "";
        int id_team_winner_g = -1;
        int id_player_winner_g = -1;
        int is_start_and_loadform = 1;
        Classes.InteractionWithServers InteractionServers_g = new Classes.InteractionWithServers();
        System.Collections.SortedList OptionDeviceNames = new System.Collections.SortedList();
        /// <summary>
        /// Массив, который используется для проигрывания звука   при появлении имени флага в массиве имени, для которых и разрешено это.
        /// [название гаджета][игрок,команда] =  0 если нет, 1 если да.
        /// </summary>
        System.Collections.SortedList RulesAF = new System.Collections.SortedList();
        System.Collections.SortedList MassKills = new System.Collections.SortedList();
        System.Collections.SortedList MassHits = new System.Collections.SortedList();
        /// <summary>
        /// Массив для персонажей, который используется для подбора правил отбора побед и поражений для определенной игры
        /// [СлугПер|НачисленПоражений|НачисленоПобед|РазногОчк|НайдПобед|МаксРазн]
        /// </summary>
        System.Collections.SortedList MasPlayerNagr_g = new System.Collections.SortedList();
        System.Collections.SortedList MasKills_g = new System.Collections.SortedList();
        System.Collections.SortedList MasHits_g = new System.Collections.SortedList();
        string file_loadgame = "";
        /// <summary>
        /// Starts at DateTime.MinValue, so an unset value can be told apart from any real start
        /// time.
        /// </summary>
        System.DateTime FirstStartTime = DateTime.MinValue;
        System.Collections.SortedList MasLifePlayers = new System.Collections.SortedList();
        Classes.Configuration config_g = new Classes.Configuration();

        System.Collections.Generic.List<int> MasStatsPassMs = new System.Collections.Generic.List<int>();
        System.Windows.Forms.FormWindowState prev_fws = FormWindowState.Maximized;
        int is_resizepending = 1;

        System.Random rand_global = new Random(System.DateTime.Now.Second);

        System.Collections.SortedList PlayersGlobal = new System.Collections.SortedList();
        System.Collections.SortedList TeamsGlobal = new System.Collections.SortedList();

        /// <summary>
        /// Game form with all statistics
        /// </summary>
        public GameForm(object Sender, int type, Panel ProgressL)
        {
            // Must run first: every control used below is created here, and without it the first
            // control access would throw.
            InitializeComponent();

            // Step marker, set to a new number after each stage; the catch block appends it as
            // "ET:" to the logged message. For example, an exception thrown inside
            // FormationOfGameTemplates is logged with "ET:12".
            string etest = "1";

            try
            {
                MyTranslator = new Classes.TranslatorInfo(false, 0);
                etest = "2";

                menuStrip_action.Renderer = new MyRenderer();
                menuStrip_setting.Renderer = new MyRenderer();
                menuStrip_cg.Renderer = new MyRenderer();
                etest = "3";

                // The new-style panel starts as wide as the form but collapsed to zero height and
                // hidden.
                panel_gamenewstyle.Width = this.Width;
                panel_gamenewstyle.Height = 0;
                panel_gamenewstyle.Visible = false;
                this.DoubleBuffered = true;

                // Construction time; the status loop compares the sync file's age against the
                // hours passed since this moment.
                DSGame = DateTime.Now;

                // If Sender is not a Main, MainForm becomes null, and the MainForm.sndPlayer read
                // below throws; that failure is logged with "ET:7".
                MainForm = Sender as Main;

                type_work = type;

                panelGame.BackColor = Color.FromArgb(220, 230, 240);
                panelGame.ForeColor = Color.FromArgb(10, 10, 10);

                menuStrip_action.BackColor = Color.FromArgb(220, 230, 240);
                menuStrip_setting.BackColor = Color.FromArgb(220, 230, 240);
                etest = "4";

                // Scheme 0 sets the menu strips to dark blue (38,82,128) with near-white text,
                // replacing the light menu colors assigned just above; the panel keeps the same
                // values.
                ElemInterfaceColorize(0);

                etest = "5";

                // The form starts fully transparent.
                this.Opacity = 0.0d;

                etest = "6";

                // With is_windowshow 0 the window is maximized, borderless and without a control
                // box. Otherwise it is maximized with a fixed single border and a control box but
                // no maximize button. Both variants show in the taskbar.
                if (is_windowshow == 0)
                {
                    this.WindowState = FormWindowState.Maximized;
                    this.ControlBox = false;
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.ShowInTaskbar = true;
                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                    this.FormBorderStyle = FormBorderStyle.FixedSingle;
                    this.ControlBox = true;
                    ShowInTaskbar = true;
                    this.MaximizeBox = false;
                }
                etest = "7";

                // The form and its context menu each get a cursor built from a handle loaded from
                // the same cursor file.
                this.Cursor = new Cursor(LoadCursorFromFile(Classes.Consts.CursorAK));
                contextMenuStrip.Cursor = new Cursor(LoadCursorFromFile(Classes.Consts.CursorAK));

                // Integer division replaces the field's initial 4: 600 / 300 gives 2 refresh ticks
                // per blink phase. A zero period_refreshtables would throw DivideByZeroException
                // here.
                takts_per_blink = msr / period_refreshtables;
                timer_refreshtables.Interval = period_refreshtables;
                // Tag is unboxed to bool, so a null or non-bool Tag throws, and the failure is
                // logged with step "7".
                if ((bool)MainForm.sndPlayer.Tag)
                    pictureBoxSound.ImageLocation = Classes.Consts.ImageSoundOn;
                else
                    pictureBoxSound.ImageLocation = Classes.Consts.ImageSoundOff;

                etest = "8";

                MethodUpdListView = new MethodInvoker(this.UpdDataGrid);
                MethodFinishRead = new MethodInvoker(this.FinishRead);
                MethodShowTest = new MethodInvoker(this.ShowPTest);

                etest = "9";

                // The flag is copied only when it is 1; otherwise is_continue_game_g keeps its
                // current value.
                if (MainForm.is_continue_game == 1)
                    is_continue_game_g = 1;

                Classes.FileClass file1 = new Classes.FileClass();

                etest = "10";

                ListNames = file1.GetConfList();

                etest = "11";

                // Each line is split on '|': part 0 becomes the key and part 1 the value, so "a|b"
                // adds key a with value b. A missing file, a line without '|' or a duplicate key
                // throws, and the exception is swallowed. Pairs added before the failure stay and
                // the rest of the file is skipped.
                try
                {
                    foreach (string dcv in File.ReadAllLines(Application.StartupPath + @"\conf\names\optiondev.dat"))
                    {
                        string[] ff = dcv.Split(new[] { '|' });
                        OptionDeviceNames.Add(ff[0], ff[1]);
                    }
                }
                catch (Exception)
                { }

                etest = "12";

                // Both template loaders run before the lookup below, which reads GameTemplates
                // with the key currtempgame.
                FormationOfGameTemplates();

                LoadTemplatesGames();

                etest = "13";

                ParseRulesAutoFrags();

                etest = "14";

                // Element 0 of the template's ArrayList is the game name shown on the label. If
                // currtempgame is not a key, for example while it is still "", the label keeps its
                // designer text.
                this.comboBox_gamekind.Visible = false;
                if (GameTemplates.ContainsKey(currtempgame))
                {
                    label_tempgame.Text =
                        ((GameTemplates[currtempgame] as System.Collections.ArrayList)[0]).ToString();
                } 

                // The passed panel replaces the Panel created by the field initializer.
                ProgressLoad = ProgressL;

                etest = "15";

                // Clearing the intermediate statistics is the last step, after templates and rules
                // are in place.
                this.ClearIntermedStat();
            }
            catch (Exception ef)
            {
                // The error is not rethrown, so the form still gets created, set up only up to the
                // failing stage. The message text goes through LangReplace with the current
                // language configuration.
                Classes.LangReplace lr = new Classes.LangReplace(LangConf);
                MessageBox.Show(lr.replace("Ошибка C-1"), lr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                Classes.ErrorLog elog = new Classes.ErrorLog();
                elog.startpath = Application.StartupPath;
                elog.AddError("Ошибка GameForm", "", ef.Message + " ET:" + etest);
            }
        }

        void UPD_localDBplayers()
        {
            try
            {
                // -10 is set before the update call, so the status loop shows the "updating" text
                // in gray until the update stores another code. If the update throws, the
                // exception is swallowed and the code stays at whatever it was last set to.
                InteractionServers_g.ULDBP_result = -10;
                InteractionServers_g.UpdateLocalDBPlayers();
            }
            catch (Exception)
            { }
        }

        void UPD_localDBplayers_status()
        {
            try
            {
                string[] templang = new string[5];
                // The texts come from the language table when it loaded (trueload 1); otherwise
                // the built-in Russian texts are used. templang[3] and templang[4] form the
                // "synchronized ... hours ago" message.
                if (LangConf.trueload == 1)
                {
                    templang[0] = LangConf.LanguageBase["UPD_localDBplayers_status1"] as string;
                    templang[1] = LangConf.LanguageBase["UPD_localDBplayers_status2"] as string;
                    templang[2] = LangConf.LanguageBase["UPD_localDBplayers_status3"] as string;
                    templang[3] = LangConf.LanguageBase["UPD_localDBplayers_status4"] as string;
                    templang[4] = LangConf.LanguageBase["UPD_localDBplayers_status5"] as string;
                }
                else
                {
                    templang[0] = "База игроков обновляется";
                    templang[1] = "Авторизуйтесь в Менеджере команд!";
                    templang[2] = "Нет связи с сервером";
                    templang[3] = "Синхронизировано";
                    templang[4] = "часов назад";
                }

                // The loop never ends by itself; only an exception leaves it, for example when
                // Invoke is called on a disposed label, and that exception is swallowed. It sleeps
                // between polls and marshals each label update through Invoke, so it is meant to
                // run on a worker thread.
                while (true)
                {
                    // The result code is mapped to a label state: 1 gives an empty green text, -10
                    // the updating text in gray, -3 the sign-in text in red and -2 the
                    // no-connection text in gray. Any other code shows "error db" in orange.
                    if (InteractionServers_g.ULDBP_result == 1)
                    {
                        label_serverinfo.Invoke(new Action(() => 
                        {
                            label_serverinfo.Text = "";
                            label_serverinfo.ForeColor = Color.LightGreen;
                        }));
                    }
                    else
                    {
                        if (InteractionServers_g.ULDBP_result == -10)
                        {
                            label_serverinfo.Invoke(new Action(() => 
                            {
                                label_serverinfo.Text = templang[0];
                                label_serverinfo.ForeColor = Color.Gray;
                            }));
                        }
                        else
                        {
                            if (InteractionServers_g.ULDBP_result == -3)
                            {
                                label_serverinfo.Invoke(new Action(() => 
                                {
                                    label_serverinfo.Text = templang[1];
                                    label_serverinfo.ForeColor = Color.Red;
                                }));
                            }
                            else
                            {
                                if (InteractionServers_g.ULDBP_result == -2)
                                {
                                    label_serverinfo.Invoke(new Action(() => 
                                    {
                                        label_serverinfo.Text = templang[2];
                                        label_serverinfo.ForeColor = Color.Gray;
                                    }));
                                }
                                else
                                {
                                    label_serverinfo.Invoke(new Action(() => 
                                    {
                                        label_serverinfo.Text = "error db";
                                        label_serverinfo.ForeColor = Color.Orange;
                                    }));
                                }
                            }
                        }
                    }

                    // The sync age in hours is taken from the last write time of the local file.
                    // If the file does not exist, GetLastWriteTime returns a fixed early time, so
                    // the age is very large and the orange branch below is taken.
                    DateTime dtm = File.GetLastWriteTime(Application.StartupPath + @"\conf\swti\wsptlocal.bin");
                    double hours_sync = (DateTime.Now - dtm).TotalHours;
                    label_synchronize_info.Invoke(new Action(() => 
                    {
                        // If the file is newer than the form's creation, only "synchronized" is
                        // shown in dark green. For example, with the form open for 1.5 h and the
                        // file written 0.4 h ago, 0.4 < 1.5 gives green. A file written 3.25 h ago
                        // with the form open for 1.5 h gives the orange text with "3.25" and the
                        // hours suffix, rounded to two decimals.
                        if (hours_sync < (DateTime.Now - DSGame).TotalHours)
                        {
                            label_synchronize_info.Text = templang[3];
                            label_synchronize_info.ForeColor = Color.DarkGreen;
                        }
                        else
                        {
                            label_synchronize_info.Text = templang[3] + " " + Math.Round(hours_sync, 2) + " " + templang[4];
                            label_synchronize_info.ForeColor = Color.Orange;
                        }
                    }));

                    // Polls every three seconds.
                    System.Threading.Thread.Sleep(3000);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// State 0 selects the dark blue scheme, and any other value selects the lighter one. Both
        /// use near-white text on the menus and buttons, and the grid header color at the end is
        /// the same for both.
        /// </summary>
        private void ElemInterfaceColorize(int state)
        {
            // state 0
            if (state == 0)
            {
                System.Drawing.Color cc = Color.FromArgb(38, 82, 128);
                System.Drawing.Color cc1 = Color.FromArgb(250, 250, 250);

                panelGame.BackColor = Color.FromArgb(220, 230, 240);
                menuStrip_setting.BackColor = cc;
                menuStrip_action.BackColor = cc;
                menuStrip_cg.BackColor = cc;
                menuStrip_setting.ForeColor = cc1;
                menuStrip_action.ForeColor = cc1;
                menuStrip_cg.ForeColor = cc1;

                panelGame.ForeColor = Color.FromArgb(10, 10, 10);
                // The label copies the panel background after the panel is set, so this line must
                // stay after the panel color assignment.
                label_nametype.BackColor = panelGame.BackColor;

                buttonNewRound.BackColor = cc;
                buttonNewRound.ForeColor = cc1;
                buttonGetStats.BackColor = cc;
                buttonGetStats.ForeColor = cc1;
                buttonClearStats.BackColor = cc;
                buttonClearStats.ForeColor = cc1;
                button_LightUpList.BackColor = cc;
                button_LightUpList.ForeColor = cc1;
                buttonGetConfig.BackColor = cc;
                buttonGetConfig.ForeColor = cc1;
                button_ConfStart.BackColor = cc;
                button_ConfStart.ForeColor = cc1;
                buttonExitMenu.BackColor = cc;
                buttonExitMenu.ForeColor = cc1;
                buttonRespawn.BackColor = cc;
                buttonRespawn.ForeColor = cc1;
                button_SaveLog.BackColor = cc;
                button_SaveLog.ForeColor = cc1;
                button_FinishGame.BackColor = cc;
                button_FinishGame.ForeColor = cc1;
            }
            else
            {
                System.Drawing.Color cc = Color.FromArgb(87, 131, 177);
                System.Drawing.Color cc1 = Color.FromArgb(250, 250, 250);

                // Lighter scheme: the panel is sky blue and the menus and buttons are a mid blue
                // (87,131,177).
                panelGame.BackColor = Color.FromArgb(151, 194, 237);
                panelGame.ForeColor = Color.FromArgb(10, 10, 10);
                menuStrip_setting.BackColor = cc;
                menuStrip_action.BackColor = cc;
                menuStrip_cg.BackColor = cc;
                menuStrip_setting.ForeColor = cc1;
                menuStrip_action.ForeColor = cc1;
                menuStrip_cg.ForeColor = cc1;
                label_nametype.BackColor = panelGame.BackColor;

                buttonNewRound.BackColor = cc;
                buttonNewRound.ForeColor = cc1;
                buttonGetStats.BackColor = cc;
                buttonGetStats.ForeColor = cc1;
                buttonClearStats.BackColor = cc;
                buttonClearStats.ForeColor = cc1;
                button_LightUpList.BackColor = cc;
                button_LightUpList.ForeColor = cc1;
                buttonGetConfig.BackColor = cc;
                buttonGetConfig.ForeColor = cc1;
                button_ConfStart.BackColor = cc;
                button_ConfStart.ForeColor = cc1;
                buttonExitMenu.BackColor = cc;
                buttonExitMenu.ForeColor = cc1;
                buttonRespawn.BackColor = cc;
                buttonRespawn.ForeColor = cc1;
                button_SaveLog.BackColor = cc;
                button_SaveLog.ForeColor = cc1;
                button_FinishGame.BackColor = cc;
                button_FinishGame.ForeColor = cc1;
            }

            System.Drawing.Color cc2 = Color.FromArgb(82, 125, 170);
            // Only columns that exist at call time get the header color; columns added later keep
            // their default header style.
            for (int i = 0; i < dataGridView_Game.Columns.Count; i++)
            {
                dataGridView_Game.Columns[i].HeaderCell.Style.BackColor = cc2;
            }
        }
    }
}
