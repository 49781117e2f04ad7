/*
 * Declares the game window's Win32 hooks and all of its fields. A WndProc override catches left
 * clicks on the window frame and synchronously sends the window a hit-test for the same point
 * before normal WinForms handling. An imported LoadCursorFromFile lets code load a cursor from a
 * file. The fields hold the state the form's code shares: mode flags, counters, timestamps and
 * sorted or hashed lists. They also hold background Thread handles, MethodInvoker delegates for
 * reaching the UI thread, and an Awesomium web control with its JavaScript object handles.
 * Designer-created controls, data sets and Forms timers make up the rest.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Linq.Expressions;
using System.Runtime.InteropServices;


using Classes;

namespace RalvoTra
{
	public partial class GameForm: Form
	{
		/// <summary>
		/// Win32 message sent to a window when the left button goes down over its non-client area,
		/// such as the title bar or border.
		/// </summary>
		private const int WM_NCLBUTTONDOWN = 0xA1;
		/// <summary>
		/// Win32 message that asks a window which part of it lies under a screen point; the window
		/// procedure answers with a hit-test code.
		/// </summary>
		private const int WM_NCHITTEST = 0x84;
		/// <summary>
		/// Hit-test code for the title bar, one of the codes a WM_NCHITTEST reply can carry.
		/// </summary>
		private const int HTCAPTION = 0x2;
		/// <summary>
		/// SendMessage is synchronous: it returns only after the target window procedure has
		/// handled the message, and its int return is the message-specific reply.
		/// </summary>
		[DllImport("User32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// The explicit W entry point with CharSet.Unicode marshals the .NET string as UTF-16,
		/// which matches the wide-character function. The call returns a cursor handle, or
		/// IntPtr.Zero if the file cannot be loaded. It is public static, so other classes can call
		/// it without a GameForm instance.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "LoadCursorFromFileW", CharSet = CharSet.Unicode)]
		public static extern IntPtr LoadCursorFromFile(string str);
		/// <summary>
		/// Runs for every message the form's window receives, before WinForms dispatches it. Only
		/// non-client left-button-down gets extra work here; every other message goes straight to
		/// the base handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// For this message wParam carries the hit-test code of the clicked area. lParam packs
			// the cursor's screen coordinates, x in the low word and y in the high word.
			if (m.Msg == WM_NCLBUTTONDOWN)
			{
				// The original lParam is passed on, so the hit-test is asked for the exact point
				// clicked. The target is this window on its own thread, so SendMessage calls the
				// window procedure directly. WndProc is re-entered with WM_NCHITTEST, which fails
				// the check above and goes to base.WndProc.
				int result = SendMessage(m.HWnd, WM_NCHITTEST, IntPtr.Zero, m.LParam);
			}
			// Reached for every message, including the one just handled. Without this call the
			// form would stop painting, moving, resizing and closing, because WinForms does all of
			// that in the base procedure.
			base.WndProc(ref m);
		}

		private Main MainForm;			// ссылка к родителю

		private int		ComPortNumber = 0;			// номер компорта, к которому активно подключились

		/// <summary>
		/// A bool field defaults to false, so the form starts with the full-size menu.
		/// </summary>
		private bool	IsShortMenu;			// короткое меню формы (уменьшенное в размерах)

		/// <summary>
		/// Defaults to false, so at construction the state reads as not running.
		/// </summary>
		private bool	Run;					// работают-ли потоки или нет?

		//Читает лазерные метки
		private Thread ReadTimer;

		// запуск обновления списка результатов из потока
		private MethodInvoker MethodUpdListView;	// обновление результатов
		/// <summary>
		/// MethodInvoker is a parameterless void delegate. A field holding one lets a background
		/// thread pass the same instance to Control.Invoke or BeginInvoke on every call instead of
		/// building a new delegate each time.
		/// </summary>
		private MethodInvoker MethodFinishRead;	// активация кнопки подтверждения
		private MethodInvoker MethodShowTest;		// показ следующего теста

		//Показ таймера
		private TimeSpan TimerValue;

		/// <summary>
		/// Both flags start false: no connection loss and no finished round when the form is
		/// created.
		/// </summary>
		private bool LostConn = false;	// потеря коннекта
		private bool IsRoundFinish = false;	// завершен ли раунд

		private string LogFileName = "";

		/// <summary>
		/// Created by the field initializer, which runs before any constructor body, so the
		/// reference is non-null from the moment the form exists.
		/// </summary>
		private TranslatorInfo MyTranslator = new TranslatorInfo(false, 0);

		/// <summary>
		/// Starts at 0, so the normal reading type is the default.
		/// </summary>
		private int typereading = 0;		// типчитки (0-normal 1-loadbyID)

		/// <summary>
		/// Point.Empty is (0,0).
		/// </summary>
		private Point MousePos = Point.Empty;
		/// <summary>
		/// Non-generic SortedList keeps its entries ordered by key. Add throws ArgumentException on
		/// a duplicate key and ArgumentNullException on a null key, so uniqueness is enforced by
		/// the collection itself.
		/// </summary>
		private SortedList ListNames = new SortedList();	// список уникальных имён

		// победившая команда
		TeamInfo WinTeam = new TeamInfo();

		/// <summary>
		/// Starts at 0, so battery level is not shown until the setting is changed.
		/// </summary>
		private int is_ShowBattary = 0;	// уровень показа индикации заряда аккумуляторов (0-не показывать 1-на базах и лазерках 2-только на лазерках)

		private int DamageShow = 2;		// отображение попаданий
		private int LifeShowType = 1;	// показ жизней
		private int EnabledBlinking = 0;	// разрешение вывода бликов

		// время обновления, которое нельзя переступать, если IDOut==0 то можно
		private int takt_rt = 0;
		/// <summary>
		/// Holds UTC time, while DSGame and LastAutoSaveTime below hold local time. DateTime
		/// subtraction ignores Kind, so mixing the two kinds shifts an interval by the local zone
		/// offset. Compare each field only with values of its own kind.
		/// </summary>
		DateTime TimeLastSave = DateTime.UtcNow;

		/// <summary>
		/// Starts at 0, so no drop request is pending when the form is created.
		/// </summary>
		private int is_droppackets = 0;			// 1 - одноразовый запрос сбросить накопленные пакеты баз (сбрасывается потоком статистики)

		/// <summary>
		/// Both counters start at 0.
		/// </summary>
		private int count_showevents = 0;	// количество показов в таблице events
		private int count_setWBevents = 0;	// количество показов сообщений

		private int EventShow = 200;		// количество отображаемых пакетов в таблице событий (полностью синхронизации это изменение не подлежит!)

		/// <summary>
		/// Not initialized here, so it is null until assigned. Non-generic Hashtable stores object
		/// keys and values. Its indexer returns null for a missing key rather than throwing, so a
		/// lookup for an unknown name gives null and the result needs a cast.
		/// </summary>
		private Hashtable PlayersRow;				// соответствия имён и строчек в dataGridView
		/// <summary>
		/// An int field defaults to 0, which by the listed codes means everything runs locally
		/// until another value is set.
		/// </summary>
		private int type_work;						// тип работы 0 все локально 1 - сервер 2- клиент

		// массив команд
		private ArrayList MasCommands = new ArrayList();
		/// <summary>
		/// Starts at 0, so any limit read from it before it is set allows no players.
		/// </summary>
		int count_players = 0;		// максимальное число игроков в системе

		// массив-список игроков, что мигают или горят (синий,красный цвета) NIKTO 
		private SortedList MasBlinking;

		// флаг глобального выхода из программы, если =1
		private int is_exit = 0;
		/// <summary>
		/// Initialized to 1, so system commands are hidden by default.
		/// </summary>
		int is_NoShowCommands = 1;					// не выводить системные команды

		// флаг режима загрузке
		private int is_load = 0;
		/// <summary>
		/// Image wraps unmanaged GDI+ resources. Whoever replaces this reference is responsible for
		/// disposing the previous image.
		/// </summary>
		private Image screenshot;
		/// <summary>
		/// No initializer, so it holds DateTime.MinValue until set. An elapsed time measured from
		/// it before then comes out as thousands of years.
		/// </summary>
		private DateTime tokenstart;

		/// <summary>
		/// Null until assigned, like MPFS further down.
		/// </summary>
		private ArrayList ConfWiFi;				// массив конфигурации WiFi

		/// <summary>
		/// Also DateTime.MinValue until set, so an elapsed-time check against it passes at once.
		/// </summary>
		private DateTime lastpd;

		/// <summary>
		/// Both flags start at 0.
		/// </summary>
		private int wf_stat = 0;				// режим обновления статистики WiFi
		private int is_server_work = 0;			// булевая переменная указывает на выход сделана синхронизация

		/// <summary>
		/// All three timestamps take the UTC time at construction, so each interval first measured
		/// against them counts from the creation of the form.
		/// </summary>
		DateTime dt_last_up = DateTime.UtcNow;
		DateTime dt_last_up2 = DateTime.UtcNow;
		DateTime dt_last_up3 = DateTime.UtcNow;

		// тесты игроков
		private int test_stat = 0;			// тестировать ли игроков
		/// <summary>
		/// Starts at 0 together with test_stat, so player testing is off at start.
		/// </summary>
		private int test_stat_c = 0;			// счётчик почти здоровья

		/// <summary>
		/// Both start as declared: the finish panel flag at 0, and subtracting a frag for team
		/// kills at 1, which makes that subtraction on by default.
		/// </summary>
		private int is_finish_game_panel_show = 0;				// отображе
		private int is_FragsMinusForKillBrothers = 1;				// отнимать ли фраг

		/// <summary>
		/// Starts at 0.
		/// </summary>
		private int is_windowshow = 0;			// вытащенное окно или нет

		private int is_TrueExit = 0;				// окончательный выход

		/// <summary>
		/// Starts at 0, so no pop-up message about new events is pending.
		/// </summary>
		private int is_popup_new_events = 0;		// вывести flash сообщение о новом событии

		/// <summary>
		/// UTC at construction. Comparing it with a file's last-write time needs a UTC time on both
		/// sides, as with TimeLastSave.
		/// </summary>
		System.DateTime LastChangedFileWiFiCommand = DateTime.UtcNow;	// время последнего редактирования файла WiFi команд

		/// <summary>
		/// Starts at 0, so polling is not marked as running.
		/// </summary>
		int is_wfcomrunning = 0;		// 1 - идёт опрос Wi-Fi команд (защита от повторного входа)

		// 0 - публичный игровой режим стандартные правила
		// 1 - Зомби режим, люди (красные) бесконечно могут умереть
		int is_zombie_regim = 0;

		/// <summary>
		/// Both death-time and hit-time handling start at 0, the first of the three listed modes.
		/// </summary>
		private int is_NODEATHTIME_calc = 0;		// 0 -если стоит то не спрашивать! время смерти
		//1 - его игнорировать (нет жизни), 2 - его считать всегда
		private int is_NOINJTIME_calc = 0;		// 0 -если стоит то не спрашивать! время попадания
		//1 - его игнорировать (нет жизни),2 - его считать всегда

		// отображать ли дополнительное оружие
		bool is_DisplayTheSecondaryWeapon;

		// динамический показ окончания time_game
		int timer_minutes = 0;

		// рассчётное время игры (в секундах)
		double timer_real_second = 0;

		// последнее время обновления
		System.DateTime last_timer_episode = DateTime.UtcNow;

		// признак, что таймер обратного отсчёта остановлен
		bool is_pausetimer = false;

		// время начала игры
		DateTime DTstartGame = DateTime.UtcNow;

		// остановка игры, если истинно то игру не трогаем
		bool is_StoppingTheGameIsStoppingTheTimer = false;

		// для вывода даты и времени игры
		DateTime DSGame = DateTime.Now;

		// время последнего автосейва
		DateTime LastAutoSaveTime = DateTime.Now;		

		// перейден функцией сгенерировать картинки для публикации 
		int type_gen_imgs = 0;

		// добавлять ли время игры к генерации картинок победителей
		int is_add_tp = 0;

		// продолжить игру
		int is_continue_game_g = 0;
		
		// флаг безопасности для асинхронной генерации файлов для выгрузки из группы
		bool asg_process = false;
		// параметры запуска игровой сессии
		int WindowMode = 0;		// оконный режим
		/// <summary>
		/// These Thread fields run off the UI thread. Any work on controls from them has to go
		/// through Invoke or BeginInvoke, for which the MethodInvoker fields above exist.
		/// </summary>
		Thread asThread;		// потоки для проиграшей и победившей команд

		// поток для загрузки статистики по игре
		Thread TickStatsThread;

		// поток обновления таблицы статистики
		Thread TickStatShowThread;

		// флаг разрешения обноления
		int is_statshow = 0;

		/// <summary>
		/// Starts false: no terminal query is in progress.
		/// </summary>
		bool is_proc_fastsearchdevice = false;		// идёт процесс запроса переносного терминала (true-идёт)
		/// <summary>
		/// Null until assigned. Non-generic ArrayList stores object, so elements need a cast when
		/// read.
		/// </summary>
		ArrayList MPFS;						// массив открытых портов ? 

		// оболочка котороя обеспечивает общение с JS
		Awesomium.Core.JSObject _jsObject;
		/// <summary>
		/// Read-only and protected: derived classes can read the JavaScript handle, but only code
		/// inside this class can change it, through _jsObject.
		/// </summary>
		protected Awesomium.Core.JSObject JSObject { get { return _jsObject; } }

		// запущен вывод звука окончани раунда
		bool finsoundplay = false;

		// игнорировать попадания игроков своей команды
		bool IgnoreBeingHitByPlayersOnYourTeam=false;
		// игнорировать обратный отсчёт таймера
		bool IgnoringTheCountdownTimer = false;
		// Отключить автоматическое живучесть по таймеру
		bool DisableAutoLiveByTimer = false;

		// для Low Mode
		bool statthr_tignore = false;
		/// <summary>
		/// The three time counters start at 0, while in_tst starts at -1, the only one of these
		/// counters initialized below zero.
		/// </summary>
		int min_test = 0;
		int sec_test = 0;
		int hour_test = 0;
		int in_tst = -1;
		/// <summary>
		/// Starts null; a Thread reference stays null until a Thread object is created and
		/// assigned.
		/// </summary>
		Thread EventPostThread;

		// поток завершения игры
		Thread FinishThread;
		/// <summary>
		/// Defaults: is_stop_finish_thread and is_running_tozip are 0, finish_from_ngs is false.
		/// </summary>
		int is_stop_finish_thread;
		int is_running_tozip;
		bool finish_from_ngs;
		/// <summary>
		/// An array of SortedList is null until created. Creating the array does not create its
		/// elements: each slot is null until a SortedList is stored in it.
		/// </summary>
		SortedList[] MasKillsHits;

		// клуб не авторизован для выгрузки статистики на сервер
		bool is_notloggedin = false;

		// состояние выгрузки
		// 0 - можно выгружать
		// 1 - выгрузка пошла (не закончилась)
		// 100 - выгружено без ошибок
		// 200 - сбой при выгрузке
		int state_upload = 0;

		// основной фрейм страницы webControl_NGS загружен
		bool is_ngsloaded = false;

		/// <summary>
		/// Null until assigned, like _jsObject.
		/// </summary>
		Awesomium.Core.JSObject window;

		/// <summary>
		/// Starts at 0, and is_closedfc starts false.
		/// </summary>
		private int cex = 0;

		bool is_closedfc = false;

		/// <summary>
		/// Designer container. Components registered with it, such as the Forms timers, are
		/// disposed when it is disposed.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Data set holding the player table. Its DataColumn fields define the table's schema; they
		/// are not grid columns.
		/// </summary>
		private System.Data.DataSet dataSetGame;
		private System.Data.DataTable TablePayers;
		private System.Data.DataColumn dataPlayer;
		private System.Data.DataColumn dataFrags;
		private System.Windows.Forms.Panel panelGame;
		private System.Windows.Forms.PictureBox pictureBoxShort;
		private System.Windows.Forms.Button buttonFindTranslator;
		private System.Windows.Forms.Label labelTranslInfo;
		private System.Windows.Forms.Button buttonGetStats;
		private System.Windows.Forms.PictureBox pictureBoxSound;
		private System.Windows.Forms.Button buttonClearStats;

		/// <summary>
		/// Grid for the players table. Its column fields, from id_player down to v, are further
		/// down.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridView_Game;
		private System.Windows.Forms.Button buttonExitMenu;

		private System.Windows.Forms.Panel panelStatus;
		/// <summary>
		/// The only control field declared public, so code outside this class can show, hide or
		/// resize the progress panel directly.
		/// </summary>
		public System.Windows.Forms.Panel panelProgress;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.PictureBox pictureBoxLabel;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem IndicateToolStripMenuItem;
		private System.Windows.Forms.Panel panelPicture;
		private System.Windows.Forms.Panel panelShort;
		private System.Windows.Forms.Label labelTimer;
		private System.Windows.Forms.Panel panelTimer;
		private System.Windows.Forms.Button buttonResetTimer;
		/// <summary>
		/// System.Windows.Forms.Timer raises Tick on the UI thread. Its handler can touch controls
		/// without Invoke, but a slow handler freezes the window, and its resolution is roughly 55
		/// ms.
		/// </summary>
		private System.Windows.Forms.Timer ClockTimer;
		private System.Data.DataColumn dataColumn5;
		/// <summary>
		/// Also a Forms timer, so its ticks run on the UI thread like ClockTimer's.
		/// </summary>
		private System.Windows.Forms.Timer timerStats;
		private System.Windows.Forms.Button buttonGetConfig;
		private System.Windows.Forms.TextBox textBox_test;
		private System.Data.DataColumn dataColumn6;
		private System.Data.DataColumn dataColumn7;
		private System.Data.DataColumn dataColumn8;
		private System.Windows.Forms.ToolStripMenuItem SettingDisplayToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowBattary;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_DamageShow;
		private System.Windows.Forms.Button button_ConfStart;
		private System.Windows.Forms.Button buttonRespawn;
		private System.Windows.Forms.Button buttonNewRound;
		/// <summary>
		/// Split container holding the two tables, the players grid and the events grid.
		/// </summary>
		private System.Windows.Forms.SplitContainer splitContainer_tables;
		/// <summary>
		/// Grid for the events table, which is a separate data set, dataSetEvents, with its own
		/// columns.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridView_Events;
		private System.Data.DataSet dataSetEvents;
		private System.Data.DataTable Events;
		private System.Data.DataColumn dataColumn9;
		private System.Data.DataColumn dataColumn10;
		private System.Windows.Forms.ToolStripMenuItem TableEventToolStripMenuItem;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_EventShow;
		private System.Windows.Forms.ToolStripMenuItem EventsShowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeathToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem RevivalToolStripMenuItem;
		/// <summary>
		/// Grid columns for the events grid, distinct from the DataColumn fields that make up the
		/// events table's schema.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn timeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_life;
		private System.Windows.Forms.Button button_SaveLog;
		private System.Windows.Forms.ToolStripMenuItem SetName_ToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox_CommandLabel;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_GameCommands;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox_GamerLabel;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Gamers;
		private System.Windows.Forms.ToolStripMenuItem ShowBlinking_ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AddLifeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AddPlayerToolStripMenuItem;
		private System.Windows.Forms.Label label_PlayerCountNum;
		private System.Windows.Forms.Label label_playercount;
		private System.Windows.Forms.Panel panel_PlayerCount;
		private System.Windows.Forms.Label label_PlayerDopInfo;
		private System.Windows.Forms.ToolStripMenuItem ReSearchToolStripMenuItem;
		private System.Windows.Forms.Button button_LightUpList;
		private System.Windows.Forms.Label label_nametype;
		private System.Windows.Forms.Panel panel_gamekind;
		private System.Windows.Forms.ComboBox comboBox_gamekind;
		private System.Windows.Forms.Button button_FinishGame;
		private System.Windows.Forms.ToolStripMenuItem ShowCommandsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem TransferToTheTeamToolStripMenuItem;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_TransferToTheTeam;
		private System.Windows.Forms.Panel panel_setting;
		private System.Windows.Forms.MenuStrip menuStrip_setting;
		private System.Windows.Forms.ToolStripMenuItem NSettingToolStripMenuItem;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_DamageShowN;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_lifeN;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_TableEventN;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_EventShowN;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EventsShowN;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeathN;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_HitN;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RevivalN;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddLife;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShowCommands;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ConfForGamer;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Action;
		private System.Windows.Forms.ToolStripMenuItem FindBaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox_vrlabel;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox_vr;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_KillGamer;
		private System.Data.DataColumn dataColumn11;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowInGameTable;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Revivals;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShowBattaryN;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Accuracy;
		private System.Windows.Forms.Panel panel_menuaction;
		private System.Windows.Forms.MenuStrip menuStrip_action;
		private System.Windows.Forms.MenuStrip menuStrip_config;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_action;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Revival;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AllKill;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ClearStats;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_RevivalGamer;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_TypeOneMultiBase;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_OneRadiobase;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_MultiRadiobase;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem AutoHideLabelTEToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox_AutoHideTEcount;
		/// <summary>
		/// Another UI-thread Forms timer.
		/// </summary>
		private System.Windows.Forms.Timer timerStopStat;
		private System.Windows.Forms.Panel panel_win;
		private System.Windows.Forms.Button button_xmlexport;
		private System.Windows.Forms.Panel panel_settingGenImg;
		private System.Windows.Forms.Label label_imgSet2;
		private System.Windows.Forms.PictureBox pictureBox_logoclub;
		private System.Windows.Forms.Button button_saveImgSetting;
		private System.Windows.Forms.Label label_imgSet1;
		private System.Windows.Forms.TextBox textBox_imgfoot3;
		private System.Windows.Forms.TextBox textBox_imgfoot2;
		private System.Windows.Forms.TextBox textBox_imgfoot1;
		private System.Windows.Forms.Button button_vkpost;
		private System.Windows.Forms.Panel panel_vkpost;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioButton_postimg0;
		private System.Windows.Forms.RadioButton radioButton_screenshot;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioButton_ingroup;
		private System.Windows.Forms.RadioButton radioButton_inLpage;
		private System.Windows.Forms.Button button_settingGenImg;
		private System.Windows.Forms.Button button_logout;
		private System.Windows.Forms.Label label_caption;
		private System.Windows.Forms.TextBox textBox_captionpost;
		private System.Windows.Forms.Button button_postvkconfirm;
		private System.Windows.Forms.Label label_whatgrouppost;
		private System.Windows.Forms.ComboBox comboBox_grouppost;
		private System.Windows.Forms.Button button_win_exit;
		private System.Windows.Forms.Button button_win_saveresult;
		private System.Windows.Forms.Label label_closeWinPanel;
		private System.Windows.Forms.Label label_win;
		private System.Windows.Forms.ToolStripMenuItem rechargeEvToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem RadiobaseDToolStripMenuItem;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_radiobaseD;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_radiobaseD2;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_radiobaseD3;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_radiobaseD4;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_logevents;
		private System.Windows.Forms.ToolStripMenuItem ClearLogEvents_ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ConfDopToolStripMenuItem;
		private System.Windows.Forms.Label label_serverinfo;
		private System.Windows.Forms.Label label_minimaze;
		private System.Windows.Forms.ToolStripMenuItem GameManipulToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem LoadGameFromFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveGameInFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem FragsSettingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem FuncManualChangeFragsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem FuncMinusFragKillBrotherToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ChangeFragsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem FragsPlusToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem FragsMinusToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeletePlayerToolStripMenuItem;
		/// <summary>
		/// Forms timer; its ticks arrive on the UI thread.
		/// </summary>
		private System.Windows.Forms.Timer timer_mousespy;
		private System.Data.DataColumn dataColumn12;
		private System.Data.DataColumn dataColumn13;
		private System.Windows.Forms.ToolStripMenuItem PersonalCardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CalcSumStatToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ClearPrResToolStripMenuItem;
		private System.Windows.Forms.Panel panel_newevent;
		private System.Windows.Forms.Label label_newevent;
		/// <summary>
		/// Forms timer, so its ticks arrive on the UI thread.
		/// </summary>
		private System.Windows.Forms.Timer timer_TimerNewEvents;
		private System.Windows.Forms.ToolStripMenuItem IndicationEventsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShowBlinkingN;
		private System.Windows.Forms.ToolStripMenuItem PopUpMessagesToolStripMenuItem;
		/// <summary>
		/// Forms timer; its Tick handler runs on the UI thread.
		/// </summary>
		private System.Windows.Forms.Timer timer_wificommands;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ConfForGamerCommand;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem UpdListAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem UpdListAddPlayersToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem GetConfiguratorToolStripMenuItem;
		/// <summary>
		/// DataColumn in the players table's schema; the grid column ControlPoint further down is a
		/// separate object.
		/// </summary>
		private System.Data.DataColumn control_point;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ControlPoint;
		private System.Windows.Forms.ToolStripMenuItem DopActionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem StatMigrateToolStripMenuItem;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_playersPstat;
		private System.Windows.Forms.Panel panel_playerchange;
		private System.Windows.Forms.TextBox textBox_fastchangename;
		private System.Windows.Forms.Label label_close_fastchangenamepanel;
		private System.Windows.Forms.Label label_tempgamechange;
		private System.Windows.Forms.Label label_tempgame;
		private System.Windows.Forms.Panel panel_uprFG;
		private System.Windows.Forms.Label label_leftFGimage;
		private System.Windows.Forms.Label label_saveFGimage;
		private System.Windows.Forms.Label label_opendirectoryFGimages;
		private System.Windows.Forms.Label label_savestattext;
		private System.Windows.Forms.Label label_sharevk;
		private System.Windows.Forms.Label label_savestatxml;
		private System.Windows.Forms.Label label_rightFGimage;
		private System.Windows.Forms.PictureBox pictureBox_fgimg;
		private System.Windows.Forms.Label label_csvexport;
		private System.Windows.Forms.RadioButton radioButton_postimg2;
		private System.Windows.Forms.RadioButton radioButton_postimg1;
		private System.Windows.Forms.Button button_closevkpostpanel;
		private System.Data.DataColumn dataColumn14;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_CountSpentCartridges;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHits;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemInjured;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemLifes;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemKiller;
		private System.Windows.Forms.Panel panel_waiting;
		private System.Windows.Forms.PictureBox pictureBox_loader;
		private System.Windows.Forms.Label label_cancelFG;
		private System.Windows.Forms.Label label_cardsplayers;
		private System.Windows.Forms.ComboBox comboBox_selplayerscard;
		private System.Windows.Forms.Label label_fg_inzip;
		private System.Windows.Forms.Label label_inpdf;
		private System.Windows.Forms.ToolStripMenuItem ConfTempGamesToolStripMenuItem;
		private System.Windows.Forms.Panel panel_settimergame;
		private System.Windows.Forms.Label label_gameminute;
		private System.Windows.Forms.Button button_settimer;
		private System.Windows.Forms.CheckBox checkBox_istimergame;
		private System.Windows.Forms.NumericUpDown numericUpDown_minutegame;
		private System.Windows.Forms.Button button_timerset;
		private System.Windows.Forms.Button button_reloadtimer;
		private System.Windows.Forms.ToolStripMenuItem AutoSaveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AutoSaveYesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ClearAutoSaveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem GetPlayerFromDBToolStripMenuItem;
		private System.Windows.Forms.Panel panel_DBplayers;
		private System.Windows.Forms.Panel panel_bp2;
		private System.Windows.Forms.Label label_baseplayer;
		private System.Windows.Forms.Panel panel_bp1;
		private System.Windows.Forms.TextBox textBox_serachPlayers;
		private System.Windows.Forms.Button button_newplayer;
		private System.Windows.Forms.DataGridView dataGridView_playersDB;
		private System.Windows.Forms.Panel panel_bp3;
		private System.Data.DataSet dataSet_players;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn dataColumn15;
		private System.Data.DataColumn dataColumn16;
		private System.Data.DataColumn dataColumn17;
		private System.Windows.Forms.Label label_closedbp;
		private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ShowName;
		private System.Windows.Forms.DataGridViewTextBoxColumn id_player;
		private System.Windows.Forms.DataGridViewTextBoxColumn NameOrCommand;
		/// <summary>
		/// An image column renders an Image value in each cell instead of text.
		/// </summary>
		private System.Windows.Forms.DataGridViewImageColumn color;
		private System.Windows.Forms.DataGridViewTextBoxColumn Frags;
		private System.Windows.Forms.DataGridViewTextBoxColumn hit;
		private System.Windows.Forms.DataGridViewTextBoxColumn Death;
		private System.Windows.Forms.DataGridViewTextBoxColumn Injured;
		private System.Windows.Forms.DataGridViewTextBoxColumn Revival;
		private System.Windows.Forms.DataGridViewTextBoxColumn Life;
		private System.Windows.Forms.DataGridViewTextBoxColumn Killer;
		private System.Windows.Forms.DataGridViewTextBoxColumn Accuracy;
		private System.Windows.Forms.DataGridViewTextBoxColumn ControlPoint;
		private System.Windows.Forms.DataGridViewTextBoxColumn count_spent_cartridges;
		private System.Windows.Forms.DataGridViewTextBoxColumn Battery;
		private System.Windows.Forms.DataGridViewTextBoxColumn v;
		private System.Windows.Forms.Label label_toWServ;
		private System.Windows.Forms.Panel panel_gameinfo;
		private System.Windows.Forms.Label label_poligon;
		private System.Windows.Forms.TextBox textBox_poligon;
		private System.Windows.Forms.Label label_namegame;
		private System.Windows.Forms.TextBox textBox_namegame;
		private System.Windows.Forms.Button button_upload_to_server;
		private System.Windows.Forms.Label label_toPDFforPrint;
		private System.Windows.Forms.ToolStripMenuItem GetTeamFromDBToolStripMenuItem;
		private System.Windows.Forms.Label label_synchronize_info;
		private System.Windows.Forms.Panel panel_lfsInfo;
		private System.Windows.Forms.Label label_lfsInfo;
		private System.Windows.Forms.PictureBox pictureBox_loadfromserv;
		private System.Windows.Forms.Button button_clearGlobalID;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem PauseOffToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PauseOnToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem avatarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SelectAvatarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeleteAvatarToolStripMenuItem;
		private System.Windows.Forms.Panel panel_gamenewstyle;
		private System.Windows.Forms.ToolStripMenuItem newGamestyleToolStripMenuItem;
		/// <summary>
		/// Awesomium web control that hosts a page in the form; the JSObject fields above hold
		/// handles to JavaScript objects in that page.
		/// </summary>
		private Awesomium.Windows.Forms.WebControl webControl_NGS;
		private System.Windows.Forms.Panel panel_menucg;
		private System.Windows.Forms.MenuStrip menuStrip_cg;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_showconf;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_showconfigweapon;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_showconfigdopdevice;
		private System.Windows.Forms.ToolStripMenuItem NewStartGameToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem RecoverPlayerNamesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem FiscaleLogToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SetVisOtherToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem NotFriedlyFairGameToolStripMenuItem;
		/// <summary>
		/// Last Forms timer; like the others its Tick handler runs on the UI thread.
		/// </summary>
		private System.Windows.Forms.Timer timer_refreshtables;
	}
}
