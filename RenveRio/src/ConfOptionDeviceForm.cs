/*
 * A configuration window that, after layout, searches the serial ports for a translator device,
 * reads the device's frequency band and then refreshes the device list. The constructor builds the
 * borderless window, sets cursors and localized captions, and loads the gun configuration, the
 * config list and a name table. The Load handler lays out the two main panels, shows the window
 * and calls FindTranslator synchronously on the UI thread. FindTranslator keeps the UI responsive
 * by pumping messages between steps. It records the chosen port in ComPortNumber and the band in
 * diap_trans, and uses is_diap_load to decide whether the band is read again after a retry.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Windows.Forms;

namespace RenveRio
{

	public partial class ConfOptionDeviceForm : Form
	{


        //перемещения окна без рамки
	    const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Win32 hit-test message id. WndProc sends it to the window in response to a non-client
        /// mouse press.
        /// </summary>
        const int WM_NCHITTEST = 0x84;
        const int HTCAPTION = 2;

        /// <summary>
        /// Synchronous Win32 send. It returns only after the target window has processed the
        /// message.
        /// </summary>
        [DllImport("User32.dll")]
        static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Loads a cursor from a file path and returns a native handle. The constructor wraps that
        /// handle in a WinForms Cursor.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr LoadCursorFromFile(string str);

        /// <summary>
        /// Intercepts messages before default WinForms handling. Every message, including the
        /// intercepted one, still reaches base.WndProc afterwards.
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            // 0xA1 is the Win32 WM_NCLBUTTONDOWN id, which is sent when the left button is pressed
            // outside the client area.
            if (m.Msg == WM_NCLBUTTONDOWN)
            {
                // Passes the original lParam, which holds the cursor position, so the hit test
                // runs for the point that was pressed. The result SendMessage returns is not used
                // here.
                SendMessage(m.HWnd, WM_NCHITTEST, System.IntPtr.Zero, m.LParam);
            }

            // Runs unconditionally, so the default non-client handling still happens after the
            // extra hit-test message.
            base.WndProc(ref m);
        }
        /// <summary>
        /// Maps the first field to the second field of each "key|value" line in optiondev.dat.
        /// SortedList keeps the keys in sorted order and rejects duplicate keys.
        /// </summary>
        private SortedList OptionDeviceNames = new SortedList();


        /// <summary>
        /// Localized string table. It is recreated on every ReloadLangConfForm call, and
        /// FindTranslator reads it to choose between translated and built-in Russian status texts.
        /// </summary>
        private Classes.Language LangConf;

        private bool IsWork;
        private Classes.TranslatorInfo MyTranslator;
        private int is_load = 0;
        private int is_load_d = 0;
        private bool IsFoneDevices;
        private SortedList ListNames;
	    private SortedList Guns;
        private int is_exit = 0;
        /// <summary>
        /// Frequency band index read from the translator. It stays -1 until a read succeeds, and
        /// only values 0 to 5 are applied to the band combo boxes.
        /// </summary>
        private int diap_trans = -1;
        /// <summary>
        /// Starts at 1, so the first FindTranslator call reads the band. A failed read sets it to 0
        /// so that the retry skips the band read and disables the band menu.
        /// </summary>
        private int is_diap_load = 1;
        /// <summary>
        /// Starts at 1 and is replaced by the first port on which a translator answers.
        /// MyTranslator later reopens this port.
        /// </summary>
        private int ComPortNumber = 1;
        ArrayList NewMassDev = new ArrayList();
        ArrayList MassDelDevices = new ArrayList();
        private int type_ct = 1;
        ArrayList MassDevices = new ArrayList();

        private System.ComponentModel.IContainer components;
        private Panel panelConf;
        private Label labelExit;
        private Panel panelInfo;
        private Label label_version_firmware;
        private PictureBox pictureBoxGun;
        private Label label26;
        private Label labelTypeDev;
        private Panel panelPOut;
        private Panel panelPIn;
        private Label labelTypeRetrasl;
        private Button buttonFindTranslator;
        private Button buttonSendToTranlator;
        private Button buttonRefresh;
        private Label labelInfo;
        private Panel panel1;
        private Label label27;
        private Label label_CurrElement;
        private MenuStrip menuStrip_Conf;
        private ToolStripMenuItem ToolStripMenuItem_operation;
        private ToolStripMenuItem DiapRToolStripMenuItem;
        private ToolStripComboBox toolStripComboBox_FrequencyBandBase;
        private ToolStripMenuItem ToolStripMenuItem_Templates;
        private ToolStripMenuItem ToolStripMenuItem_LoadTemplate;
        private ToolStripMenuItem ToolStripMenuItem_SaveAsTemplate;
        private Panel panel_viewManager;
        private Button button_RefreshDevices;
        private ListView listViewManager;
        private ColumnHeader columnSerial;
        private Label labelCountDevices;
        private ColumnHeader columnTypeOpDevice;
        private ContextMenuStrip contextMenuStrip_Listview;
        private ToolStripMenuItem ChangeFrequencyBandToolStripMenuItem;
        private ToolStripComboBox toolStripComboBox_FrequencyBand;
        private TextBox textBoxID;
        private Label label2;
        private GroupBox groupBox_SystemSettings;
        private ToolStripMenuItem ToolStripMenuItem_Respawn;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemIndecation;
        private ToolStripSeparator toolStripSeparator2;
        private GroupBox groupBox_RepeaterFunction;
        private CheckBox checkBox_death;
        private CheckBox checkBox_revival;
        private CheckBox checkBox_statistics;
        private CheckBox checkBox_feedback;
        private GroupBox groupBox_settingbomb;
        private NumericUpDown numericUpDown_timer_explosion_m;
        private NumericUpDown numericUpDown_time_installation;
        private Label label5;
        private Label label4;
        private NumericUpDown numericUpDown_timer_explosion_s;
        private Label label3;
        private Label label1;
        private Label label8;
        private NumericUpDown numericUpDown_demining;
        private Label label7;
        private Label label6;
        private Label label_sirenlab;
        private NumericUpDown numericUpDown_siren;
        private Label label10;
        private CheckBox checkBox_uk_yellow;
        private CheckBox checkBox_uk_blue;
        private CheckBox checkBox_uk_red;
        private CheckBox checkBox_uk_green;
        private GroupBox groupBox_kub;
        private CheckBox checkBox_typeevent;
        private GroupBox groupBox_apt;
        private Label label16;
        private ComboBox comboBox_apt6;
        private Label label15;
        private ComboBox comboBox_apt5;
        private Label label14;
        private NumericUpDown numericUpDown_apt4;
        private Label label13;
        private NumericUpDown numericUpDown_apt3;
        private Label label12;
        private NumericUpDown numericUpDown_apt2;
        private Label label11;
        private Label label9;
        private NumericUpDown numericUpDown_apt1;
        private CheckBox checkBox_apt10;
        private CheckBox checkBox_apt9;
        private CheckBox checkBox_apt8;
        private GroupBox groupBox_ct;
        private Label label17_cdt;
        private Label label18;
        private NumericUpDown numericUpDown_timect1;
        private Label label19;
        private Label label20;
        private NumericUpDown numericUpDown_timect2;
        private Label label22;
        private Label label23;
        private Label label24;
        private NumericUpDown numericUpDown_timect4;
        private Label label25;
        private NumericUpDown numericUpDown_timect3;
        private Label label21;
        private Label label28;
        private ComboBox comboBox_timeLbomb;
        private Label label29;
        private CheckBox checkBox_liveisk;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem RenameDDToolStripMenuItem;
        private Label label30_cdt;
        private NumericUpDown numericUpDown_ctlives1;
        private CheckBox checkBox_ctregim;
        private NumericUpDown numericUpDown_ctlives2;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        private NumericUpDown numericUpDown_ctlives4;
        private NumericUpDown numericUpDown_ctlives3;
        private CheckBox checkBox_ctregim1;
        private NumericUpDown numericUpDown_apt7new;
        private Label label_aptlabel1;
        private CheckBox checkBox_apt_green2;
        private CheckBox checkBox_apt_yellow2;
        private CheckBox checkBox_apt_blue2;
        private CheckBox checkBox_apt_red2;
        private CheckBox checkBox_apt_green1;
        private CheckBox checkBox_apt_yellow1;
        private CheckBox checkBox_apt_blue1;
        private CheckBox checkBox_apt_r1;
        private Panel panel5;
        private Panel panel4;
        private Panel panel3;
        private Label label_aptlife;
        private NumericUpDown numericUpDown_apt_medlife;
        private Panel panel2;
        private Label label17;
        private NumericUpDown numericUpDown_clips;
        private Panel panel_dregapt;
        private ComboBox comboBox_val_apt;
        private Label label35;
        private ComboBox comboBox_teamapt;
        private Label label38;
        private ComboBox comboBox_types_apt;
        private Label label37;
        private Label label36;
        private ComboBox comboBox_intervalapt;
        private Label label30;
        private ComboBox comboBox_regimapt;
        private Panel panel_liveapt;
        private CheckBox checkBox_issetteam_apt;
        private Label label40;
        private ComboBox comboBox_LEbomb;
        private Label label39;
        private ComboBox comboBox_LbombType;
        private Label label41;
        private ComboBox comboBox_regimBomb;
        private ComboBox comboBox_time_R3;
        private CheckBox checkBox_ctregim3;
        private Label label43;
        private Label label42;
        private Label label44;
        private ComboBox comboBox_teamct;
        private Button button_typect;

        /// <summary>
        /// Sets up the window before it is shown. Opacity stays 0 until the Load handler has
        /// positioned the panels, so the user never sees the unarranged layout.
        /// </summary>
        public ConfOptionDeviceForm()
		{
			InitializeComponent();
		    Opacity = 0;
            // Sizes the window to the primary screen's working area, which excludes the taskbar.
            // The Load handler uses this size to centre the panels.
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            Height = Screen.PrimaryScreen.WorkingArea.Height;
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            // A new native cursor is loaded for the form and another for the menu strip, because
            // the menu strip does not take the form's cursor.
            Cursor=new Cursor(LoadCursorFromFile(Classes.Consts.CursorButtet));
            menuStrip_Conf.Cursor = new Cursor(LoadCursorFromFile(Classes.Consts.CursorButtet));


            // Captions are filled in before the buttons are disabled. When the language table
            // fails to load, the designer texts remain.
            ReloadLangConfForm();
			buttonRefresh.Enabled=false;
			buttonSendToTranlator.Enabled=false;
			// panelPIn is the fill of a progress bar drawn inside panelPOut. FindTranslator grows
			// it from this zero width.
			panelPIn.Width=0;
			labelTypeRetrasl.Visible=false;
		    // Reads the gun configuration and the configuration list once, when the form is
		    // created.
		    Classes.FileClass fc = new Classes.FileClass();
            Guns = fc.LoadConfGuns();
            ListNames = fc.GetConfList();
            Classes.Configuration conf = new Classes.Configuration();
            // With WindowMode "1" the window gets back a 3D border, a control box and a taskbar
            // entry, instead of the borderless full-screen look set above.
            if (conf.MasConfig["WindowMode"].ToString() == "1")
		    {
		        FormBorderStyle = FormBorderStyle.Fixed3D;
                ControlBox = true;
                ShowInTaskbar = true;
		    }
            // The name table is optional. If reading fails, a line has no '|', or a key repeats,
            // the exception is swallowed and OptionDeviceNames keeps only the lines read before
            // the failure.
            try
            {

                string[] ss = System.IO.File.ReadAllLines(Application.StartupPath + "\\conf\\names\\optiondev.dat");
                foreach (string s in ss)
                {

                    // Only the first two '|'-separated fields are used. For "A|B|C" the key is
                    // "A", the value is "B", and "C" is ignored.
                    string[] z = s.Split('|');
                    OptionDeviceNames.Add(z[0], z[1]);
                }
            }
            catch (Exception)
            {
            }
            // The shared translator object is created here but no port is opened. FindTranslator
            // copies a generation value into it and opens the port once a device is found.
            MyTranslator=new Classes.TranslatorInfo(false, panelConf.Width);
        }
	    /// <summary>
	    /// Lays out the panels, makes the form visible and runs the translator search. The search
	    /// blocks until it finishes, apart from the message pumping it does itself.
	    /// </summary>
	    private void ConfOptionDeviceForm_Load(object sender, EventArgs e)
	    {
            // Processes pending messages so that the window has its final size before the centring
            // arithmetic reads Width and Height.
            Application.DoEvents();
            // Places the two panels side by side around the centre, top-aligned with panelConf.
            // For example, with Width 1920, panelConf 800 wide, the list 300 wide and the manager
            // panel 320 wide, panelConf goes to x = 960-400+150+5 = 715 and the manager panel to x
            // = 960-400-160 = 400.
            panelConf.Location = new Point(Width / 2 - panelConf.Width / 2 + listViewManager.Width / 2+5,
                                      Height / 2 - panelConf.Height / 2);
            panel_viewManager.Location = new Point(Width / 2 - panelConf.Width / 2 - panel_viewManager.Width / 2,
                                            Height / 2 - panelConf.Height / 2);
            Classes.Configuration conf = new Classes.Configuration();
            // Shows the form only now, after the positions are set.
            Opacity = 1;
            // In windowed mode the centring is discarded. The manager panel goes to the top-left,
            // panelConf goes right after it, and the window is shrunk to fit both, plus 30 pixels
            // of height.
            if (conf.MasConfig["WindowMode"].ToString() == "1")
            {
                panel_viewManager.Location = new Point(0,0);
                panelConf.Location = new Point(panel_viewManager.Width,
                                                          0);
                Width = panel_viewManager.Width + panelConf.Width;
                Height = panelConf.Height + 30;
                WindowState = FormWindowState.Normal;
            }
            // Starts the device search as the last step, so the layout and the visible form are in
            // place while the progress bar animates.
            FindTranslator();
	    }

        /// <summary>
        /// Applies localized texts only when the language table loaded (trueload == 1); otherwise
        /// nothing is changed. Each combo box is cleared before it is filled, so calling this again
        /// does not duplicate items.
        /// </summary>
        private void ReloadLangConfForm()
        {
            LangConf = new Classes.Language();
            if (LangConf.trueload == 1)
            {
                Text = LangConf.LanguageBase["ConfFormName"] as string;
                labelTypeDev.Text = LangConf.LanguageBase["labelTypeDevDef2"] as string;
                buttonRefresh.Text = LangConf.LanguageBase["buttonRefresh"] as string;
                buttonSendToTranlator.Text = LangConf.LanguageBase["buttonSendToTranlator"] as string;
                columnSerial.Text = LangConf.LanguageBase["columnSerialDev"] as string;
                buttonFindTranslator.Text = LangConf.LanguageBase["buttonFindTranslator"] as string;
                button_RefreshDevices.Text = LangConf.LanguageBase["toolStripMenuItemRefresh"] as string;
                label26.Text = LangConf.LanguageBase["label26"] as string;
                label27.Text = LangConf.LanguageBase["current_device"] as string;
                ToolStripMenuItem_Templates.Text = LangConf.LanguageBase["groupBox_Templates"] as string;
                ToolStripMenuItem_LoadTemplate.Text = LangConf.LanguageBase["button_TemplatesLoad"] as string;
                ToolStripMenuItem_SaveAsTemplate.Text = LangConf.LanguageBase["button_TemplateSaveAs"] as string;

                ToolStripMenuItem_operation.Text = LangConf.LanguageBase["ToolStripMenuItem_operation"] as string;
                DiapRToolStripMenuItem.Text = LangConf.LanguageBase["DiapRToolStripMenuItem"] as string;
                groupBox_RepeaterFunction.Text = LangConf.LanguageBase["groupBox_RepeaterFunction"] as string;
                groupBox_SystemSettings.Text = LangConf.LanguageBase["groupBox_SystemSettings2"] as string;
                checkBox_feedback.Text = LangConf.LanguageBase["checkBox_feedback"] as string;
                checkBox_statistics.Text = LangConf.LanguageBase["checkBox_statistics"] as string;
                checkBox_revival.Text = LangConf.LanguageBase["checkBox_revival"] as string;
                checkBox_death.Text = LangConf.LanguageBase["checkBox_death"] as string;
                columnTypeOpDevice.Text = LangConf.LanguageBase["columnTypeOpDevice"] as string;
                label2.Text = LangConf.LanguageBase["label2iddev"] as string;
                ChangeFrequencyBandToolStripMenuItem.Text = LangConf.LanguageBase["ChangeFrequencyBandToolStripMenuItem"] as string;

                groupBox_settingbomb.Text = LangConf.LanguageBase["groupBox_settingbomb"] as string;
                label1.Text = LangConf.LanguageBase["labelbombpanel1"] as string;
                label5.Text = LangConf.LanguageBase["labelbombpanel2"] as string;
                label7.Text = LangConf.LanguageBase["labelbombpanel3"] as string;
                label10.Text = LangConf.LanguageBase["labelbombpanel4"] as string;

                groupBox_kub.Text = LangConf.LanguageBase["groupBox_kub"] as string;
                checkBox_typeevent.Text = LangConf.LanguageBase["checkBox_typeevent"] as string;
                label3.Text = LangConf.LanguageBase["label1"] as string;
                // A chained assignment: all four labels get the same "label9" text.
                label4.Text = label6.Text = label8.Text = label_sirenlab.Text = LangConf.LanguageBase["label9"] as string;
                checkBox_uk_red.Text = LangConf.LanguageBase["red"] as string;
                checkBox_uk_blue.Text = LangConf.LanguageBase["blue"] as string;
                checkBox_uk_yellow.Text = LangConf.LanguageBase["yellow"] as string;
                checkBox_uk_green.Text = LangConf.LanguageBase["green"] as string;


                label19.Text = LangConf.LanguageBase["dopustr_ct1"] as string;
                label21.Text = LangConf.LanguageBase["dopustr_ct2"] as string;
                label23.Text = LangConf.LanguageBase["dopustr_ct3"] as string;
                label22.Text = LangConf.LanguageBase["dopustr_ct4"] as string;
                label28.Text = LangConf.LanguageBase["dopustr_label28"] as string;
                label29.Text = LangConf.LanguageBase["label9"] as string;
                checkBox_liveisk.Text = LangConf.LanguageBase["checkBox_liveisk"] as string;
                ToolStripMenuItem_Respawn.Text = LangConf.LanguageBase["ToolStripMenuItem_Respawn"] as string;
                label31.Text = LangConf.LanguageBase["dopustr_ct1"] as string;
                label32.Text = LangConf.LanguageBase["dopustr_ct2"] as string;
                label33.Text = LangConf.LanguageBase["dopustr_ct3"] as string;
                label34.Text = LangConf.LanguageBase["dopustr_ct4"] as string;
                checkBox_ctregim.Text = LangConf.LanguageBase["checkBox_ctregim"] as string;
                checkBox_ctregim1.Text = LangConf.LanguageBase["checkBox_ctregim1"] as string;
                checkBox_ctregim3.Text = LangConf.LanguageBase["checkBox_ctregim3"] as string;
                label17_cdt.Text = LangConf.LanguageBase["label17_cdt"] as string;
                label30_cdt.Text = LangConf.LanguageBase["label30_cdt"] as string;

                label17.Text = LangConf.LanguageBase["label17_clips"] as string;
                // The order of the Add calls fixes the item indices, so the first mode string is
                // index 0.
                comboBox_regimapt.Items.Clear();
                comboBox_regimapt.Items.Add(LangConf.LanguageBase["codf_comboBox_regimapt1"] as string);
                comboBox_regimapt.Items.Add(LangConf.LanguageBase["codf_comboBox_regimapt2"] as string);
                comboBox_regimapt.Items.Add(LangConf.LanguageBase["codf_comboBox_regimapt3"] as string);
                comboBox_regimapt.Items.Add(LangConf.LanguageBase["codf_comboBox_regimapt4"] as string);
                comboBox_regimapt.Items.Add(LangConf.LanguageBase["codf_comboBox_regimapt5"] as string);
                label36.Text = LangConf.LanguageBase["label36_codf"] as string;
                label37.Text = LangConf.LanguageBase["label37_codf"] as string;
                label38.Text = LangConf.LanguageBase["label38_codf"] as string;
                label35.Text = LangConf.LanguageBase["label35_codf"] as string;
                label30.Text = LangConf.LanguageBase["label30_codf"] as string;
                comboBox_types_apt.Items.Clear();
                comboBox_types_apt.Items.Add(LangConf.LanguageBase["comboBox_types_apt_codf1"] as string);
                comboBox_types_apt.Items.Add(LangConf.LanguageBase["comboBox_types_apt_codf2"] as string);
                comboBox_teamapt.Items.Clear();
                comboBox_teamapt.Items.Add(LangConf.LanguageBase["red"] as string);
                comboBox_teamapt.Items.Add(LangConf.LanguageBase["blue"] as string);
                comboBox_teamapt.Items.Add(LangConf.LanguageBase["yellow"] as string);
                comboBox_teamapt.Items.Add(LangConf.LanguageBase["green"] as string);
                label14.Text = LangConf.LanguageBase["label14_codf"] as string;
                label9.Text = LangConf.LanguageBase["label9_codf"] as string;
                checkBox_apt8.Text = LangConf.LanguageBase["checkBox_apt8_codf"] as string;
                checkBox_apt10.Text = LangConf.LanguageBase["checkBox_apt8_codf"] as string;
                checkBox_apt9.Text = LangConf.LanguageBase["checkBox_apt8_codf"] as string;

                label12.Text = LangConf.LanguageBase["label12_codf"] as string;
                label17.Text = LangConf.LanguageBase["label17_codf"] as string;
                label11.Text = LangConf.LanguageBase["label11_codf"] as string;
                label_aptlife.Text = LangConf.LanguageBase["label_aptlife_codf"] as string;
                label15.Text = LangConf.LanguageBase["label15_codf"] as string;
                label16.Text = LangConf.LanguageBase["label16_codf"] as string;
                groupBox_apt.Text = LangConf.LanguageBase["groupBox_apt_codf"] as string;
                comboBox_apt6.Items.Clear();
                // Eight durations in 30-second steps, so index i means (i+1)*30 seconds. For
                // example, index 3 is "2 min" and index 6 is "3 min 30 sec". The unit words are
                // concatenated directly, so a missing key leaves the number without a unit.
                comboBox_apt6.Items.Add("30 " + LangConf.LanguageBase["sec"]);
                comboBox_apt6.Items.Add("1 " + LangConf.LanguageBase["min"]);
                comboBox_apt6.Items.Add("1 " + LangConf.LanguageBase["min"] + " 30 " + LangConf.LanguageBase["sec"]);
                comboBox_apt6.Items.Add("2 " + LangConf.LanguageBase["min"]);
                comboBox_apt6.Items.Add("2 " + LangConf.LanguageBase["min"] + " 30 " + LangConf.LanguageBase["sec"]);
                comboBox_apt6.Items.Add("3 " + LangConf.LanguageBase["min"]);
                comboBox_apt6.Items.Add("3 " + LangConf.LanguageBase["min"] + " 30 " + LangConf.LanguageBase["sec"]);
                comboBox_apt6.Items.Add("4 " + LangConf.LanguageBase["min"]);

                label13.Text = LangConf.LanguageBase["label13_codf"] as string;
                label_aptlabel1.Text = LangConf.LanguageBase["label_aptlabel1_codf"] as string;
                checkBox_apt_r1.Text = LangConf.LanguageBase["red"] as string;
                checkBox_apt_blue1.Text = LangConf.LanguageBase["blue"] as string;
                checkBox_apt_yellow1.Text = LangConf.LanguageBase["yellow"] as string;
                checkBox_apt_green1.Text = LangConf.LanguageBase["green"] as string;
                
                comboBox_apt5.Items.Clear();
                comboBox_apt5.Items.Add(LangConf.LanguageBase["comboBox_types_apt_codf1"] as string);
                comboBox_apt5.Items.Add(LangConf.LanguageBase["comboBox_types_apt_codf2"] as string);

                label42.Text = LangConf.LanguageBase["label42_codf"] as string;
                label43.Text = LangConf.LanguageBase["sec"] as string;
                label44.Text = LangConf.LanguageBase["command"] as string;
                
                comboBox_teamct.Items.Clear();
                comboBox_teamct.Items.Add(LangConf.LanguageBase["red"] as string);
                comboBox_teamct.Items.Add(LangConf.LanguageBase["blue"] as string);
                comboBox_teamct.Items.Add(LangConf.LanguageBase["yellow"] as string);
                comboBox_teamct.Items.Add(LangConf.LanguageBase["green"] as string);
                label41.Text = LangConf.LanguageBase["label41_codf"] as string;

                comboBox_regimBomb.Items.Clear();
                comboBox_regimBomb.Items.Add(LangConf.LanguageBase["comboBox_regimBomb1_codf"] as string);
                comboBox_regimBomb.Items.Add(LangConf.LanguageBase["comboBox_regimBomb2_codf"] as string);

                comboBox_LEbomb.Items.Clear();
                // Eight delays in seconds: 0, 30, 60, 120, 180, 300, 420 and 600. For example,
                // index 4 is 180 seconds.
                comboBox_LEbomb.Items.Add("0 " + LangConf.LanguageBase["sec"]);
                comboBox_LEbomb.Items.Add("30 " + LangConf.LanguageBase["sec"]);
                comboBox_LEbomb.Items.Add("60 " + LangConf.LanguageBase["sec"]);
                comboBox_LEbomb.Items.Add("120 " + LangConf.LanguageBase["sec"]);
                comboBox_LEbomb.Items.Add("180 " + LangConf.LanguageBase["sec"]);
                comboBox_LEbomb.Items.Add("300 " + LangConf.LanguageBase["sec"]);
                comboBox_LEbomb.Items.Add("420 " + LangConf.LanguageBase["sec"]);
                comboBox_LEbomb.Items.Add("600 " + LangConf.LanguageBase["sec"]);
			
				
                RenameDDToolStripMenuItem.Text = LangConf.LanguageBase["RenameDDToolStripMenuItem"] as string;

			 label39.Text = LangConf.LanguageBase["label39_codf"] as string;
                comboBox_LbombType.Items.Clear();
                comboBox_LbombType.Items.Add(LangConf.LanguageBase["comboBox_LbombType1_codf"] as string);
                comboBox_LbombType.Items.Add(LangConf.LanguageBase["comboBox_LbombType2_codf"] as string);
                comboBox_LbombType.Items.Add(LangConf.LanguageBase["comboBox_LbombType3_codf"] as string);
                comboBox_LbombType.Items.Add(LangConf.LanguageBase["comboBox_LbombType4_codf"] as string);
                label40.Text = LangConf.LanguageBase["label40_codf"] as string;

                groupBox_ct.Text = LangConf.LanguageBase["groupBox_ct"] as string;
                label18.Text = LangConf.LanguageBase["min"] as string;
                label20.Text = LangConf.LanguageBase["min"] as string;
                label25.Text = LangConf.LanguageBase["min"] as string;
                label24.Text = LangConf.LanguageBase["min"] as string;



			
			}
        }

        /// <summary>
        /// Probes each serial port for a translator and keeps the first one that answers. It then
        /// reads the frequency band, refreshes the device list and selects the band in the menu. If
        /// the band read fails once, it calls itself to search again with the band read turned off,
        /// so the recursion goes at most one level deep.
        /// </summary>
        private void FindTranslator()
        {

            labelInfo.ForeColor = Color.Black;
            if (LangConf.trueload == 1)
            {
                labelInfo.Text = LangConf.LanguageBase["labelInfoFindTranlatorLate"] as string;
            }
            else
            {
                // Built-in Russian fallback used when the language table is missing: "Please wait,
                // searching for the device...".
                labelInfo.Text = @"Подождите, выполняется поиск устройства...";
            }
            // Resets the progress fill to a small starting width. A retry through recursion
            // restarts the animation from here.
            panelPIn.Width = 10;
            Application.DoEvents();
            EnabledMenu(false);

            bool IsFind = false;
            string TypeTran = null;
            // Each port advances the progress fill by 5 pixels before it is probed. With ports [3,
            // 5, 7], the fill is 25 pixels wide when the third port is tried.
            int[] ComPorts=GetComPorts();
            for (int i = 0; i < ComPorts.Length; i++)
            {
                panelPIn.Width += 5;
                Thread.Sleep(5);
                Application.DoEvents();
               
                // A throwaway probe object is made for every port, so a failed probe leaves no
                // state in MyTranslator.
                Classes.TranslatorInfo t = new Classes.TranslatorInfo(false, panelConf.Width);
                // A negative result means the port could not be opened, and the loop moves on to
                // the next port.
                if (t.InitComPort(ComPorts[i]) >= 0)
                {
                    TypeTran = t.GetTranslator();
                    // The probe port is closed whether or not a translator answered. This frees it
                    // for MyTranslator to reopen below.
                    t.ComPort.Close();
                    // A null type means something on the port did not identify itself, so the
                    // search continues. The first non-null answer ends the loop.
                    if (TypeTran != null)
                    {
                        IsFind = true;
                        // Only the generation value and the port number are carried over from the
                        // probe. The probe object itself is discarded.
                        MyTranslator.GenerationBase = t.GenerationBase;
                        ComPortNumber = ComPorts[i];
                        break;
                    }
                }
            }

            if (IsFind)
            {
                // Fills the rest of the progress bar in 10-pixel steps with short sleeps, so a
                // successful search always ends with a full bar.
                while (panelPIn.Width < panelPOut.Width)
                {
                    panelPIn.Width += 10;
                    Application.DoEvents();
                    Thread.Sleep(3);
                }
                if (LangConf.trueload == 1)
                {
                    labelTypeRetrasl.Text = (LangConf.LanguageBase["labelTypeRetrasl"] as string) + TypeTran;
                }
                else
                {
                    // Russian fallback caption meaning "Device: " followed by the detected type
                    // string.
                    labelTypeRetrasl.Text = @"Устройство: " + TypeTran;
                }
                buttonFindTranslator.Visible = false;
                labelTypeRetrasl.Visible = true;
                buttonSendToTranlator.Enabled = false;
                labelInfo.ForeColor = Color.Black;
                labelInfo.Text = "";
                // Reopens the chosen port on the shared translator, which every later command in
                // this method uses.
                MyTranslator.InitComPort(ComPortNumber);
                IsWork = false;

                if (is_diap_load != 0)
                {
                    // Serializes the band read with any other code that locks the same translator
                    // object.
                    lock (MyTranslator)
                    {
                        diap_trans = MyTranslator.GetFrequencyBand();
                        // -1 means the band could not be read. The port is closed, band reading is
                        // turned off, and the whole search runs again. In that second call
                        // is_diap_load is 0, so it skips this block and, after updating the list,
                        // disables the band menu. The outer call then returns at once, so the
                        // device list is updated only once.
                        if (diap_trans == -1)
                        {
                            is_diap_load = 0;
                            MyTranslator.ComPort.Close();
                            FindTranslator();
                            return;
                        }

                        is_diap_load = 1;
                    }
                }
                // Refreshes the device list only after the translator port is open and any band
                // read is finished.
                UpdateTheListOfDevices();


                if (is_diap_load != 0)
                {
                    // Only indices 0 to 5 are applied. Any other value disables the band menu and
                    // the per-device band combo box.
                    if (diap_trans >= 0 && diap_trans < 6)
                    {
                        // is_load is reset to 0 before the combo selections change.
                        is_load = 0;
                        // If a combo box holds fewer items than the index, the exception is
                        // swallowed and the remaining assignments in the block are skipped.
                        try
                        {
                            toolStripComboBox_FrequencyBandBase.SelectedIndex = diap_trans;
                            // The per-device band combo box is enabled before its selection is set
                            // to the translator's band, so both combo boxes start on the same
                            // index.
                            toolStripComboBox_FrequencyBand.Enabled = true;
                            toolStripComboBox_FrequencyBand.SelectedIndex = diap_trans;
                        }
                        catch (Exception)
                        {
                        }

                    }
                    else
                    {
                        DiapRToolStripMenuItem.Enabled = false;
                        toolStripComboBox_FrequencyBand.Enabled = false;
                        return;
                    }

                }
                else
                {
                    // Reached only on the retry pass after a failed band read. The band menu stays
                    // disabled because no band is known.
                    DiapRToolStripMenuItem.Enabled = false;
                    return;
                }
            }
            else
            {

                // Called when no port returned a translator type.
                LostConnMess();

            }
        }
	}
}
