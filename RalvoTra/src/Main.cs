/*
 * Runs the main menu window: it lays out the full-screen or windowed menu from the configuration,
 * swaps in language-specific images, and launches the game form behind a loading splash. It keeps
 * at most one open serial connection to a radio base in MyTranslator. Every action that opens
 * another device or game form closes that port and clears the field first. Finding a base probes
 * each COM port in turn, and a band change is retried and read back before it counts. The
 * constructor starts two background threads. One asks the update server at most every three days
 * and publishes the result through the newversion fields and is_show_nv; the other polls
 * is_show_nv and fills the notice panel on the UI thread through Invoke.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Classes;
using static Classes.TehPO;
using RenveRio;
using RalvoTra.Properties;

namespace RalvoTra
{
    public partial class Main : Form
    {
        /// <summary>
        /// Native LoadCursorFromFileW returns a cursor handle for a cursor file path; the
        /// constructor and Main_Load wrap that handle in a WinForms Cursor.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LoadCursorFromFileW", CharSet = CharSet.Unicode)]
        public static extern IntPtr LoadCursorFromFile(string str);

        private string SoundPath = Consts.SoundPS;
        /// <summary>
        /// Its Tag holds a bool sound flag, set to true in the constructor; Check_Sound reads it to
        /// choose the on or off speaker image.
        /// </summary>
        public SoundPlayer sndPlayer;
        /// <summary>
        /// Replaced by a new hidden WebBrowser on every LoadPage call.
        /// </summary>
        private WebBrowser Browser;        
        /// <summary>
        /// LoadPage compares elapsed time against this many seconds; with a 300 ms poll, 5 seconds
        /// allows about 16 polls before it gives up.
        /// </summary>
        private const int TimeSite = 5; //максимально допустимое время для подключения и загрузки страницы
        /// <summary>
        /// UpdateSoftware compares this against the server's version string part by part, so it
        /// must have at least as many dot-separated parts as the server string.
        /// </summary>
        private const string Version = "2.79";//Текущая версия
        /// <summary>
        /// Replaced as a whole on every language switch; when trueload is 1, texts come from
        /// LanguageBase, otherwise the designer's Russian texts and hard-coded Russian messages are
        /// used.
        /// </summary>
        public Language LangConf; // Языковая конфигурация
        /// <summary>
        /// Null while no base is connected; set by the base search and closed and cleared before
        /// any other form that may use a port is opened.
        /// </summary>
        TranslatorInfo MyTranslator;
        /// <summary>
        /// Gate for toolStripComboBox_freqbase_SelectedIndexChanged: 0 means the next change event
        /// is swallowed as an echo of a programmatic change, 1 means the next one is handled.
        /// </summary>
        int is_load = 0;
        /// <summary>
        /// 1 only when the configuration asks for a sizable window; the resize handlers do nothing
        /// otherwise.
        /// </summary>
        private int WindowMode;
        
        public Main()
        {
            InitializeComponent();
            // The form stays invisible until Main_Load has finished the layout and sets Opacity
            // back to 1.
            this.Opacity = 0;      
            this.WindowState = FormWindowState.Maximized;
            this.ControlBox = false;

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Cursor = new Cursor(Main.LoadCursorFromFile(Consts.CursorAK));


            sndPlayer = new SoundPlayer();
            // true marks sound as on; Check_Sound maps it to the on image set on the next line.
            sndPlayer.Tag = true;
            pictureBoxSound.ImageLocation = Consts.ImageSoundOn;


            this.DoubleBuffered = true;


            pictureBoxMain.BackColor = Color.FromArgb(0, 0, 0);
            pictureBoxMain.BackgroundImage = Image.FromFile(Application.StartupPath + "//Resourses//main-background.jpg");

            Configuration conf = new Configuration();
            // The designer default is a fixed full-screen form; a WindowMode value of "1" turns it
            // into an ordinary sizable window with its own control box, so the custom minimize
            // label is hidden.
            if (conf.MasConfig["WindowMode"].ToString()=="1") {
                FormBorderStyle = FormBorderStyle.Sizable;
                ControlBox = true;
                MaximizeBox = true;
                WindowMode = 1;
                label_minimaze.Visible = false;
            }

           // Reparenting the language labels onto the background picture lets their transparent
           // backgrounds show the picture instead of the panel.
           LabelOpacity(label_en, pictureBoxMain);
           LabelOpacity(label_ru, pictureBoxMain);
           LabelOpacity(label_es, pictureBoxMain);
           LabelOpacity(label_ko, pictureBoxMain);

            // Notice thread: polls is_show_nv until UpdateSoftware publishes a result. As a
            // background thread it does not keep the process alive after the form closes.
            Thread NewThread2 = new Thread(new ThreadStart(UpdateSoftwareInfo));
            NewThread2.IsBackground = true;
            NewThread2.Priority = ThreadPriority.Normal;
            NewThread2.SetApartmentState(ApartmentState.MTA);
            NewThread2.Start();


            // Update-check thread: decides whether to query the server and writes the fields that
            // the notice thread polls.
            Thread NewThread = new Thread(new ThreadStart(UpdateSoftware));
            NewThread.IsBackground = true;
            NewThread.Priority = ThreadPriority.Highest;
            NewThread.SetApartmentState(ApartmentState.MTA);
            NewThread.Start();
        }


        /// <summary>
        /// A WinForms Transparent back color paints the parent's image, so the label is moved under
        /// pictureBoxMain first; its Location value is kept and now counts from the picture box.
        /// </summary>
        private void LabelOpacity(Label label, PictureBox pictureBoxMain)
        {
            Point coord = this.PointToScreen(label.Location);

            coord = pictureBoxMain.PointToClient(coord);

            label.Parent = pictureBoxMain;

            label.BackColor = Color.Transparent;

        }


        /// <summary>
        /// Same reparenting as LabelOpacity, applied to a panel.
        /// </summary>
        private void PanelOpacity(Panel panel, PictureBox pictureBoxMain)
        {
            Point coord = this.PointToScreen(panel.Location);

            coord = pictureBoxMain.PointToClient(coord);

            panel.Parent = pictureBoxMain;

            panel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Завершает программу
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Setting Opacity to 0 hides the form at once, before Close tears it down.
            this.Opacity = 0;
            this.Close();
        }

        /// <summary>
        /// Елемент управления надписей меню
        /// </summary>
        /// <param name="Flag"></param>
        private void EnabledMenu(bool Flag)
        {
            // Disabling panelMain disables every menu control inside it; DoEvents lets the
            // disabled state repaint before the caller starts blocking work.
            this.panelMain.Enabled = Flag;
            Application.DoEvents();
        }

        /// <summary>
        /// Обработка события кнопги Настройка радиобазы
        /// </summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            // Releases the base port before the device dialog opens, then re-enables the menu only
            // after the modal dialog returns.
            EnabledMenu(false);
            if (MyTranslator != null)
            {
                if (MyTranslator.ComPort != null)
                    MyTranslator.ComPort.Close();
                MyTranslator = null;
            }
            FormDevice FD = new FormDevice(null);
            FD.ShowDialog();
            FD.Close();
            FD.Dispose();
            // Forces a collection right after the dialog is disposed, so its resources are
            // reclaimed before the menu is used again.
            GC.Collect();
            EnabledMenu(true);
        }

        /// <summary>
        /// Centres the game buttons and the three settings labels on the current form width.
        /// Positions are in panel_bottom coordinates while the width is the form's. Controls are
        /// hidden during the move and shown afterwards.
        /// </summary>
        private void ElemMap() {
            labelExit.Visible = false;
            label_header.Visible = false;
            button_Game6.Visible = false;
            buttonGame.Visible = false;
            labelConfig.Visible = false;
            labelConfDop.Visible = false;
            labelComandManager.Visible = false;
            label_ru.Visible = false;
            label_en.Visible = false; label_es.Visible = false;

            // Example at width 1303 with two 300 px buttons: total 620, so button_Game6 goes to x
            // 341, buttonGame to 661, labelConfig to 341, labelConfDop (194 wide) to 554, and
            // labelComandManager (146 wide) to 815.
            int total_w_game = button_Game6.Width + buttonGame.Width + 20;
            button_Game6.Location = new Point((this.Width/2) - (total_w_game / 2), 20);
            buttonGame.Location = new Point((this.Width / 2) - (total_w_game / 2)+button_Game6.Width+20, 20);

            labelConfig.Location = new Point((this.Width / 2) - (total_w_game / 2), 90);
            labelConfDop.Location = new Point((this.Width / 2) - (labelConfDop.Width / 2), 90);
            labelComandManager.Location = new Point((this.Width / 2) + (total_w_game / 2) - labelComandManager.Width, 90);

            labelExit.Visible = true;
            label_header.Visible = true;
            button_Game6.Visible = true;
            buttonGame.Visible = true;
            labelConfig.Visible = true;
            labelConfDop.Visible = true;
            labelComandManager.Visible = true;
            label_ru.Visible = true;
            label_en.Visible = true; label_es.Visible = true;
        }

        /// <summary>
        /// Picks the image set for a language code; the code's own flag gets the active variant. An
        /// unknown code leaves every image as it was.
        /// </summary>
        public void SetImagesForLang(string lang) {
            switch(lang){
                case "ru":
                    label_ru.Image = Resources.g_menu_ru_a;
                    label_en.Image = Resources.g_menu_eng;
                    label_es.Image = Resources.g_menu_esp;
                    label_header.Image = Resources.DRADELOR_PO_ru;
                
                    labelExitI.Image = Resources.out_l;
                    labelComandManager.Image = Resources.k_k;
                    labelConfDop.Image = Resources.k_d;
                    labelConfig.Image = Resources.k_o1;

                    button_Game6.BackgroundImage = Resources._6_gen;
                    buttonGame.BackgroundImage = Resources.continue_ru;
                    break;
                case "en":
                    label_ru.Image = Resources.g_menu_ru;
                    label_en.Image = Resources.g_menu_eng_a;
                    label_es.Image = Resources.g_menu_esp;
                    label_header.Image = Resources.DRADELOR_PO_eng;

                    labelExitI.Image = Resources.vihod_eng;
                    labelComandManager.Image = Resources.K_team_eng;
                    labelConfDop.Image = Resources.K_dop_eng;
                    labelConfig.Image = Resources.K_ar_eng;

                    button_Game6.BackgroundImage = Resources._6_gen_eng;
                    buttonGame.BackgroundImage = Resources.continue_en;
                    break;
                case "es":
                    label_ru.Image = Resources.g_menu_ru;
                    label_en.Image = Resources.g_menu_eng;
                    label_es.Image = Resources.g_menu_esp_a;
                    // Spanish reuses the English header image.
                    label_header.Image = Resources.DRADELOR_PO_eng;

                    labelExitI.Image = Resources.vihod_esp;
                    labelComandManager.Image = Resources.K_team_esp;
                    labelConfDop.Image = Resources.K_dop_esp;
                    labelConfig.Image = Resources.K_ar_esp;

                    button_Game6.BackgroundImage = Resources._6_gen_esp;
                    buttonGame.BackgroundImage = Resources.continue_es;
                    break;
                case "ko":
                    label_ru.Image = Resources.g_menu_ru;
                    label_en.Image = Resources.g_menu_eng;
                    label_es.Image = Resources.g_menu_esp;
                    label_ko.Image = Resources.g_menu_ko_a;
                    label_header.Image = Resources.DRADELOR_PO_eng;

                    labelExitI.Image = Resources.vihod_ko;
                    labelComandManager.Image = Resources.K_team_ko;
                    labelConfDop.Image = Resources.K_dop_ko;
                    labelConfig.Image = Resources.K_ar_ko;

                    button_Game6.BackgroundImage = Resources._6_gen_ko;
                    buttonGame.BackgroundImage = Resources.continue_ko;
                    break;
            }
        }

        /// <summary>
        /// Load order matters: language images first, then the version label and sound panel, then
        /// the saved base-count choice, then layout, and only then is the form made visible.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            LangConf = new Language();
            ReloadLangMainForm();

            int final = 1;

            if (final == 0)
            {
                labelVersion.Text = "v. " + Version;
            }
            else {
                labelVersion.Text = "v. " + Version + "";
            }

            // Pins the sound panel 10 px from the bottom-right corner; at 1303x772 with a 46x47
            // panel it lands at (1247, 715).
            panelPicture.Location = new Point(this.Width - 10 - panelPicture.Width, this.Height - 10 - panelPicture.Height);

            EnabledMenu(false);
            pictureBoxSound.Cursor = new Cursor(Main.LoadCursorFromFile(Consts.CursorAK));

            Configuration conf = new Configuration();
            // "0" in manytranslator ticks the single-base item; any other value ticks the
            // several-bases item.
            if (conf.MasConfig["manytranslator"].ToString() == "0")
            {
                ToolStripMenuItem_OneTranslator.Checked = true;
                ToolStripMenuItem_ManyTranslator.Checked = false;               
            }
            else {
                ToolStripMenuItem_OneTranslator.Checked = false;
                ToolStripMenuItem_ManyTranslator.Checked = true;                
            }            

            ElemMap();
            EnabledMenu(true);
            this.Opacity = 1;
        }

        /// <summary>
        /// Обработка события кнопки Управление командами
        /// </summary>
        private void buttonManageCommands_Click(object sender, EventArgs e)
        {
            // Keeps the menu disabled while the players manager is shown modally.
            this.EnabledMenu(false);
            ManagerPlayers MP = new ManagerPlayers();
            MP.ShowDialog();
            this.EnabledMenu(true);
        }

        /// <summary>
        /// Автоматически проверяет наличие звука на компьютере и включает или выключает его
        /// </summary>
        public void Check_Sound()
        {
            //Определение включения или выключения звука
            if ((bool)sndPlayer.Tag)
                pictureBoxSound.ImageLocation = Consts.ImageSoundOn;
            else
                pictureBoxSound.ImageLocation = Consts.ImageSoundOff;
        }


        /// <summary>
        /// 1 when the game is continued and 0 for a new game; set just before GameForm is created
        /// with this form passed to it.
        /// </summary>
        public int is_continue_game = 0;


        /// <summary>
        /// Продолжить игру, обработчик кнопки
        /// </summary>
        private void buttonGame_Click(object sender, EventArgs e)
        {
            // Marks the start as a continuation and frees the base port before GameForm is
            // created.
            is_continue_game = 1;
            this.EnabledMenu(false);
            if (MyTranslator != null)
            {
                if (MyTranslator.ComPort != null)
                    MyTranslator.ComPort.Close();
                MyTranslator = null;
            }


            // The splash is shown transparent, given one message-pump pass to paint, then made
            // opaque; its inner panel is widened in three steps (200, 200 and 239 px) as a
            // progress bar while GameForm is built.
            FormLoading formLoading = new FormLoading();
            formLoading.Opacity = 0;
            formLoading.Show();
            formLoading.panelIn.Width += 200;
            Application.DoEvents();
            formLoading.Opacity = 1;
            // The menu form, a 1 and the splash's progress panel are passed in, so GameForm can
            // advance the same bar while it loads.
            GameForm gameForm = new GameForm(this, 1, formLoading.panelIn);
            formLoading.panelIn.Width += 200;
            // The menu is hidden, not closed, before the game form shows, and the splash closes
            // only after the game form is fully opaque.
            this.Visible = false;
            Thread.Sleep(300);
            formLoading.panelIn.Width += 239;
            gameForm.Show();            
            gameForm.Opacity = 1;
            formLoading.Close();
            this.EnabledMenu(true);
        }


        private void pictureBoxSound_Click(object sender, EventArgs e)
        {
        }


        private void pictureBoxSound_Paint(object sender, PaintEventArgs e)
        {

        }


        private void panelPicture_Paint(object sender, PaintEventArgs e)
        {

        }
        #region Загрузка страницы вместо WebBrowser.Navigate
        /// <summary>
        /// Загрузка указанной страницы в буфер
        /// </summary>
        private bool LoadPage(string Link)
        {
            // Builds a hidden browser and navigates it in place. The loop pumps messages with
            // DoEvents because navigation only advances through the UI message loop.
            Browser = new WebBrowser();
            Browser.Visible = false;
            Browser.Navigate(new Uri(Link),false);
            DateTime DT = DateTime.Now;
            while (Browser.ReadyState != WebBrowserReadyState.Interactive && Browser.ReadyState != WebBrowserReadyState.Complete)
            {
                TimeSpan TS = DateTime.Now - DT;
                // After TimeSite seconds without reaching Interactive or Complete, loading is
                // stopped and false is returned; reaching either state returns true.
                if (TS > TimeSpan.FromSeconds(TimeSite))
                {
                    Browser.Stop();
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(300);
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Runs only when the language data loaded; otherwise the designer's Russian texts stay.
        /// </summary>
        private void ReloadLangMainForm() {
            if (LangConf.trueload == 1)
            {
                SetImagesForLang(LangConf.lang);
                // Основные кнопки
                    buttonGame.Text = "";
                    button_Game6.Text = "";

                // Выпадающее меню радиобазы   
                    FindBaseToolStripMenuItem.Text = LangConf.LanguageBase["FindBaseToolStripMenuItem"] as String;
                    // The band submenu uses the same "Ich1-1" key as the title of the band-change
                    // confirmation.
                    ChangeFreqToolStripMenuItem.Text = LangConf.LanguageBase["Ich1-1"] as String;
                    ToolStripMenuItem_Respawn.Text = LangConf.LanguageBase["Respawn"] as String;

                // Выпадающее меню конфигурации 
                    ToolStripMenuItem_OneTranslator.Text = LangConf.LanguageBase["ToolStripMenuItem_OneTranslator"] as String;
                    ToolStripMenuItem_ManyTranslator.Text = LangConf.LanguageBase["ToolStripMenuItem_ManyTranslator"] as String;
                // Выпадающее меню оживления 
                    RespawnAdmToolStripMenuItem.Text = LangConf.LanguageBase["Respawn2ToolStripMenuItem"] as String;

                 if (LangConf.lang != "ru")
                    {
                        pictureBox_setting.Visible = true;
                    }
                    else {
                        pictureBox_setting.Visible = true;
                    }

            }
        }

        /// <summary>
        /// Same splash and GameForm sequence as buttonGame_Click, but the start is marked as a new
        /// game, and the menu is not disabled around it.
        /// </summary>
        private void button_Game6_Click(object sender, EventArgs e)
        {
            is_continue_game = 0;            

            if (MyTranslator != null)
            {
                if (MyTranslator.ComPort != null)
                    MyTranslator.ComPort.Close();
                MyTranslator = null;
            }


            FormLoading formLoading = new FormLoading();
            formLoading.Opacity = 0;
            formLoading.Show();
            formLoading.panelIn.Width += 200;
            Application.DoEvents();
            formLoading.Opacity = 1;
            GameForm gameForm = new GameForm(this, 1, formLoading.panelIn);
            formLoading.panelIn.Width += 200;
            this.Visible = false;
            Thread.Sleep(300);
            formLoading.panelIn.Width += 239;
            gameForm.Show();
            gameForm.Opacity = 1;
            formLoading.Close();
        }

        /// <summary>
        /// Same release-port, modal dialog, dispose and collect sequence as buttonConfig_Click, for
        /// the optional device settings.
        /// </summary>
        private void button_OptionalConfig_Click(object sender, EventArgs e)
        {
            this.EnabledMenu(false);
            if (MyTranslator != null)
            {
                if (MyTranslator.ComPort != null)
                    MyTranslator.ComPort.Close();
                MyTranslator = null;
            }
            ConfOptionDeviceForm COD = new ConfOptionDeviceForm();
            COD.ShowDialog();
            COD.Close();
            COD.Dispose();
            GC.Collect();
            this.EnabledMenu(true);
        }

        private void FindBaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EnabledMenu(false);

            // A placeholder with GenerationBase 0 is needed because FindTranslator copies into
            // MyTranslator before replacing it with the translator whose port answered.
            MyTranslator = new TranslatorInfo(false, 0);//Наследованный, признак, что базе обязано было ответить одно кол-во вопросов

            bool flag = FindTranslator();

            // A GenerationBase still at 0 or less means no port answered, so the placeholder is
            // dropped and the menu re-enabled.
            if (MyTranslator.GenerationBase > 0)
            {
                MyTranslator.FrequencyBand = MyTranslator.GetFrequencyBand();
                 
            }
            else {
                this.EnabledMenu(true); MyTranslator = null; return;
            }
            

            // Band values 0 to 6 count as valid and unlock the band and revive items; the band is
            // shown as the matching combo index, so band 2 selects item "3".
            if (MyTranslator.FrequencyBand >= 0 && MyTranslator.FrequencyBand < 7)
            {
                ChangeFreqToolStripMenuItem.Enabled = true;
                // This programmatic selection raises SelectedIndexChanged; the is_load gate
                // swallows it when 0, or the handler returns early because the index equals
                // FrequencyBand.
                toolStripComboBox_freqbase.SelectedIndex = MyTranslator.FrequencyBand;
                ToolStripMenuItem_Respawn.Enabled = true;

                RespawnAdmToolStripMenuItem.Enabled = true;
            }
            else {
                ChangeFreqToolStripMenuItem.Enabled = false;
                ToolStripMenuItem_Respawn.Enabled = false;

                RespawnAdmToolStripMenuItem.Enabled = false;
            }
            
            this.EnabledMenu(true);
        }

      
        /// <summary>
        /// Tries each port number from GetComPorts in order and keeps the first port whose
        /// TranslatorInfo opens (InitComPort at or above 0) and answers GetTranslator with non-null
        /// data. Ports that open but do not answer are closed again. MyTranslator must be non-null
        /// on entry. Returns true once a base is kept.
        /// </summary>
        private  bool FindTranslator()
        {
            Application.DoEvents();
            this.EnabledMenu(false);
            int k;
            bool ret_flag = false;
            string base_info = null;
            int[] cp_ports = this.GetComPorts();
            for (k = 0; k < cp_ports.Length; k++)
            {
                // A short sleep and a message pump per port keep the window responsive during a
                // scan of many ports.
                Thread.Sleep(5);
                Application.DoEvents();
                TranslatorInfo MyTranslator2 = new TranslatorInfo(false, 0);
                int ret = MyTranslator2.InitComPort(cp_ports[k]);
                if (ret >= 0)
                {
                    base_info = MyTranslator2.GetTranslator();
                    if (base_info != null)
                    {
                        ret_flag = true;
                        MyTranslator.GenerationBase = MyTranslator2.GenerationBase;
                        // From here on the answering translator and its open port are the active
                        // connection.
                        MyTranslator = MyTranslator2;
                        break;
                    }
                    else {
                        MyTranslator2.ComPort.Close();
                    }
                }
            }
            return ret_flag;
        }

        /// <summary>
        /// A user click on the combo arms the gate, so the selection that follows is handled rather
        /// than swallowed.
        /// </summary>
        private void toolStripComboBox_freqbase_Click(object sender, EventArgs e)
        {
            is_load = 1;
           
        }

        private void toolStripComboBox_freqbase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Swallowed events flip the gate to 1; handled ones flip it to 0, so a selection
            // change raised inside this handler is itself swallowed.
            if (is_load == 0)
            {
                is_load = 1;
                return;
            }
            else {
                is_load = 0;
            }

            try
            {
                // The combo index is the 0-based band; the user sees index + 1, so picking "3"
                // gives newSelc 2 and a confirmation ending in 3.
                int newSelc = toolStripComboBox_freqbase.SelectedIndex;
                int prevSelc = MyTranslator.FrequencyBand; //предыдущее выбранное

                if (newSelc == prevSelc)
                {//вообще не меняли, выключилось меню и что-то намутило
                    return;
                }
                string msg = "";
                string title = "";
                if (LangConf.trueload == 1)
                {
                    msg = LangConf.LanguageBase["Ich1"] as String;
                    title = LangConf.LanguageBase["Ich1-1"] as String;
                }
                else {
                    msg = "Вы уверены, что хотите изменить диапазон частот радиобазы на ";
                    title = "Изменение диапазона частот радиобазы";
                }
                DialogResult tszDialogResult = MessageBox.Show(msg + (newSelc + 1).ToString(), title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (tszDialogResult == DialogResult.No)
                {
                    // Declining restores the previous band in the combo; with the gate now 0 that
                    // nested change event is swallowed.
                    if (prevSelc >= 0)
                    {
                        toolStripComboBox_freqbase.SelectedIndex = prevSelc;
                    }
                    return;
                }
                // The menu strip is hidden and the form disabled before the serial exchange, which
                // blocks the UI thread for up to several seconds.
                this.contextMenuStrip_base.Hide();
                Application.DoEvents();
                this.EnabledMenu(false);
                int ret = -1;
                int k;
                // Up to five attempts: send SET_FREQUENCY_BAND with the new band, wait 500 ms, and
                // read the band back. Only a read-back equal to newSelc ends with ret 1; a
                // mismatch forces ret to -1 and retries, so the sleeps alone take 0.5 to 2.5 s.
                for (k = 0; k < 5; k++)
                {
                    ret = MyTranslator.Opros_to(CommandInfo.SET_FREQUENCY_BAND, 0, 0, newSelc, 0, 0);
                    Thread.Sleep(500);
                    if (ret >= 0)
                    {
                        int realFreq = MyTranslator.GetFrequencyBand();
                        if (newSelc != realFreq)
                        {
                            ret = -1;
                            continue;
                        }
                        ret = 1;
                        break;
                    }
                }
                if (ret >= 0)
                {
                    if (LangConf.trueload == 1)
                    {
                        msg = LangConf.LanguageBase["Ich2"] as String;
                        title = LangConf.LanguageBase["Ich2-1"] as String;
                    }
                    else {
                        msg = "Диапазон частот радиобазы успешно изменён!";
                        title = "Успешно";
                    }
                    MessageBox.Show(msg, title);

                    
                    // Keeps the combo on the band the base confirmed.
                    toolStripComboBox_freqbase.SelectedIndex = newSelc;
                }
                else
                {
                    // On failure the previous band is restored when it is 0 or above, and an
                    // index the combo rejects falls back to no selection.
                    if (prevSelc >= 0)
                    {
                        try
                        {
                            toolStripComboBox_freqbase.SelectedIndex = prevSelc;
                        }
                        catch (Exception)
                        {
                            toolStripComboBox_freqbase.SelectedIndex = -1;
                        }
                    }
                    if (LangConf.trueload == 1)
                    {
                        msg = LangConf.LanguageBase["Ich3"] as String;
                        title = LangConf.LanguageBase["Ich3-1"] as String;
                    }
                    else {
                        msg = "Диапазон частот радиобазы не изменён!";
                        title = "Ошибка";
                    }
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.EnabledMenu(true);
                }
                this.EnabledMenu(true);
            }
            catch (Exception ex)
            {
                this.EnabledMenu(true);
                MessageBox.Show(ex.Message);
            }
            // Re-arms the gate on every path that reaches the end. The early returns leave it at 0
            // until the next click on the combo sets it again.
            is_load = 1;
        }

        /// <summary>
        /// Recomputed on each opening: with a base connected, search is disabled and band change
        /// and the two revives enabled, and without one the reverse. This overrides whatever the search set for the
        /// band item.
        /// </summary>
        private void contextMenuStrip_base_Opening(object sender, CancelEventArgs e)
        {
            if (MyTranslator != null)
            {
                this.FindBaseToolStripMenuItem.Enabled = false;
                this.ChangeFreqToolStripMenuItem.Enabled = true;
            }
            else {
                this.FindBaseToolStripMenuItem.Enabled = true;
                this.ChangeFreqToolStripMenuItem.Enabled = false;
            }
            this.ToolStripMenuItem_Respawn.Enabled = this.RespawnAdmToolStripMenuItem.Enabled = this.ChangeFreqToolStripMenuItem.Enabled;
        }

        private void ToolStripMenuItem_Respawn_Click(object sender, EventArgs e)
        {
            // Locking the shared translator object keeps this command from running at the same
            // time as other code that locks the same instance.
            if (MyTranslator == null)
                return;
            lock (MyTranslator)
            {
                MyTranslator.Respawn();
            }
        }

        /// <summary>
        /// Ticks only the single-base item and stores "manytranslator" as "0", the value Main_Load
        /// reads back on the next start.
        /// </summary>
        private void ToolStripMenuItem_OneTranslator_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_OneTranslator.Checked = true;
            ToolStripMenuItem_ManyTranslator.Checked = false;

            Configuration conf = new Configuration();
            if (ToolStripMenuItem_OneTranslator.Checked) 
            {
                conf.WriteConfParam("manytranslator","0");
            }
        }

        /// <summary>
        /// Ticks only the several-bases item and stores "manytranslator" as "1".
        /// </summary>
        private void ToolStripMenuItem_ManyTranslator_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_OneTranslator.Checked = false;
            ToolStripMenuItem_ManyTranslator.Checked = true;
            

            Configuration conf = new Configuration();
            if (ToolStripMenuItem_ManyTranslator.Checked)
            {
                conf.WriteConfParam("manytranslator", "1");
            }
        }

        private void label_minimaze_Click(object sender, EventArgs e)
        {
            WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        /// <summary>
        /// Same locked call as the plain revive, but through RespawnAdm, and any exception it
        /// throws is discarded.
        /// </summary>
        private void RespawnAdmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                lock (MyTranslator)
                {
                    MyTranslator.RespawnAdm();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Frees the base port and opens the device form modeless, so the menu stays usable behind
        /// it.
        /// </summary>
        private void labelConfig_Click(object sender, EventArgs e)
        {
            // the right button opens the base menu (contextMenuStrip_base) only
            if (e is MouseEventArgs && ((MouseEventArgs)e).Button != MouseButtons.Left) return;
            int ModNorm = WindowMode;

            if (MyTranslator != null)
            {
                if (MyTranslator.ComPort != null)
                    MyTranslator.ComPort.Close();
                MyTranslator = null;
            }
            FormDevice FD = new FormDevice(null);

            if (ModNorm == 1)
            {
                FD.Show();
            }
            else {
                FD.Show();
            }

        }

        /// <summary>
        /// In windowed mode the optional settings form opens modeless; full-screen it is modal and
        /// is disposed and collected once closed.
        /// </summary>
        private void labelConfDop_Click(object sender, EventArgs e)
        {
            // the right button opens the base menu (contextMenuStrip_base) only
            if (e is MouseEventArgs && ((MouseEventArgs)e).Button != MouseButtons.Left) return;
            int ModNorm = WindowMode;
            if (MyTranslator != null)
            {
                if (MyTranslator.ComPort != null)
                    MyTranslator.ComPort.Close();
                MyTranslator = null;
            }

            ConfOptionDeviceForm COD = new ConfOptionDeviceForm();
            if (ModNorm == 1)
            {
                COD.Show();
            }
            else {
                COD.ShowDialog();
                COD.Close();
                COD.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// A ServerStat value of "1" opens the web-based players manager, any other value the local
        /// one; both are modal and the base port is left open.
        /// </summary>
        private void labelComandManager_Click(object sender, EventArgs e)
        {
            Configuration conf = new Configuration();
            if (conf.MasConfig["ServerStat"].ToString() == "1")
            {
                WebManagerPlayers browserform = new WebManagerPlayers();
                browserform.ShowDialog();
            }
            else
            {
                ManagerPlayers MP = new ManagerPlayers();
                MP.ShowDialog();
            }
        }

   
      

        private void labelExit_Click(object sender, EventArgs e)
        {
            this.Opacity = 0;
            this.Close();
        }
       

        private void labelExitI_Click(object sender, EventArgs e)
        {
            this.Opacity = 0;
            this.Close();
        }

    

        /// <summary>
        /// Does nothing if Russian is already active. Otherwise the choice is written to the
        /// configuration first and a new Language is built afterwards, and the form's images and
        /// texts are reloaded from it.
        /// </summary>
        private void label_ru_Click(object sender, EventArgs e)
        {

            if (LangConf.lang != "ru")
            {
                Configuration conf = new Configuration();
                conf.WriteConfParam("Language", "ru");
                LangConf = new Language();
                ReloadLangMainForm();
            }
        }

        private void label_en_Click(object sender, EventArgs e)
        {
            if (LangConf.lang != "en")
            {
                Configuration conf = new Configuration();
                conf.WriteConfParam("Language", "en");
                LangConf = new Language();
                ReloadLangMainForm();
            }
        }

        private void label_es_Click(object sender, EventArgs e)
        {
            if (LangConf.lang != "es")
            {

                Configuration conf = new Configuration();
                conf.WriteConfParam("Language", "es");
                LangConf = new Language();
                ReloadLangMainForm();
            }
        }

        /// <summary>
        /// Returns the numbers of the ports the system lists, in listing order; "COM3" and "COM10"
        /// give {3, 10}. A name that does not parse after removing "COM" throws before it is added
        /// and is skipped. The number is added before the open test, so ports that fail to open are
        /// still returned. An exception outside the loop leaves the result null.
        /// </summary>
        internal int[] GetComPorts() {
            ArrayList tArr = new ArrayList();
            SerialPort port;
            int[] com_ret = null;
            try
            {
                foreach (string tszPort in SerialPort.GetPortNames())
                {
                    try
                    {
                        port = new SerialPort(tszPort);
                        int nomCom = Convert.ToInt32(tszPort.Replace("COM", "").Replace("/dev/ttyUSB", ""));
                        tArr.Add(nomCom);
                        port.Open();
                        if (port.IsOpen)
                        {
                            port.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                com_ret = new int[tArr.Count];
                for (int i = 0; i < tArr.Count; i++)
                {
                    com_ret[i] = Convert.ToInt32(tArr[i]);
                }
            }
            catch (Exception)
            {
            }

            return com_ret;
      
        }

        /// <summary>
        /// Shared between the two update threads: 0 while the check is pending, 1 when a newer
        /// version's fields are filled, -1 when there is nothing to show.
        /// </summary>
        int is_show_nv = 0;
        /// <summary>
        /// Filled from the '#'-separated server reply: part 0 is the version title, part 1 the info
        /// text, part 2 the download link.
        /// </summary>
        string newversion_title = "";
        string newversion_info = "";
        string newversion_link = "";

        /// <summary>
        /// Polls is_show_nv every 200 ms and stops on -1. On 1 it moves the notice panel onto the
        /// header and fills its labels and button through Invoke, because it runs off the UI
        /// thread, then stops. The language is read once per notice, before the texts are set. Any
        /// exception hides the panel.
        /// </summary>
        public void UpdateSoftwareInfo()
        {
            try
            {
                while (true)
                {
                    if (is_show_nv == -1)
                    {
                        break;
                    }
                    else 
                    {
                        if (is_show_nv == 1)
                        {
                            // Falls back to Russian when the language data did not load.
                            string lang = "ru";
                            if (LangConf.trueload == 1)
                            {
                                lang = LangConf.lang;
                            }

                            // Shown through the form: under Mono a control without a handle runs Invoke on
                            // the calling thread, and the panel would get its window on this thread
                            this.Invoke((System.Action)(() => { 
                            panel_newversion.Location = new Point(label_header.Location.X, label_header.Location.Y);
                            panel_newversion.Visible = true;
                            panel_newversion.BringToFront();
                            }));

                            label_newversion.Invoke((System.Action)(() =>
                            {
                                switch (lang)
                                {
                                    case "ru":
                                        label_newversion.Text = "Новая версия ПО " + newversion_title;
                                        break;
                                    case "en":
                                        label_newversion.Text = "The new software version " + newversion_title;
                                        break;
                                    case "es":
                                        label_newversion.Text = "Nuevo software " + newversion_title;
                                        break;
                                    case "ko":
                                        label_newversion.Text = "The new software version " + newversion_title;
                                        break;
                                }
                            }));

                            label_infoversion.Invoke((System.Action)(() => {
                                switch (lang)
                                {
                                    case "ru":
                                        // Only Russian shows the server's info text, with "<br>"
                                        // turned into line breaks; the other languages get a fixed
                                        // sentence.
                                        label_infoversion.Text = newversion_info.Replace("<br>", "\n\r");
                                        break;
                                    case "en":
                                        label_infoversion.Text = "Download the new, improved version";
                                        break;
                                    case "es":
                                        label_infoversion.Text = "Descargar el software actualizado";
                                        break;
                                    case "ko":
                                        label_infoversion.Text = "Download the new, improved version";
                                        break;
                                }
                            }));

                            button_download.Invoke((System.Action)(() => {
                                switch (lang)
                                {
                                    case "ru":
                                        button_download.Text = "Скачать";
                                        break;
                                    case "en":
                                        button_download.Text = "Download";
                                        break;
                                    case "es":
                                        button_download.Text = "Descargar";
                                        break;
                                    case "ko":
                                        button_download.Text = "Download";
                                        break;
                                }
                            }));

                            break;
                        }
                        else {
                            Thread.Sleep(200);
                        }
                        
                    }
                }
                              
            }
            catch (Exception)
            {
                panel_newversion.Invoke((System.Action)(() => {
                    panel_newversion.Visible = false;
                }));
            }
        }//Обновление софта

        /// <summary>
        /// Reads the last check time and stored version number from updinfo.bin and skips the
        /// network unless the last check is more than three days old or unknown. The reply is
        /// compared with Version, and the check time is written back whenever a reply arrives. An
        /// empty reply or any exception ends with is_show_nv at -1, so the notice thread always
        /// stops.
        /// </summary>
        public void UpdateSoftware()
        {
            try
            {
                WebStId Web = new WebStId();
                DateTime lastUpdCheckTime = DateTime.MinValue;
                int oldversion = 0;

                if (System.IO.File.Exists(Application.StartupPath + "\\conf\\swti\\updinfo.bin"))
                {
                    SortedList info = Web.GetObject(Application.StartupPath + "\\conf\\swti\\updinfo.bin") as SortedList;

                    if (info.ContainsKey("time_check"))
                    {
                        lastUpdCheckTime = Convert.ToDateTime(info["time_check"]);
                    }
                    if (info.ContainsKey("numversion"))
                    {
                        oldversion = Convert.ToInt32(info["numversion"]);
                    }
                }

                int res_upd_flag = 0;
                // Example: last check day 10 at noon, now day 12 at noon: day 10 is not before day
                // 9, so no request is made. On day 14 at noon day 10 is before day 11, so the
                // server is asked.
                if (lastUpdCheckTime > DateTime.MinValue)
                {
                    DateTime dt1 = lastUpdCheckTime;
                    DateTime dt2 = DateTime.Now;
                    if (dt1 < dt2.AddDays(-3))
                    {
                        res_upd_flag = 1;
                    }
                }
                else
                {
                    res_upd_flag = 1;
                }

                if (res_upd_flag == 0)
                { 
                    is_show_nv = -1;
                    return; 
                }//не нужно обновление

                WebRequest request = WebRequest.Create("http://updates.example/upd/updcheck.php");
                
                // Sends the stored version number and last check time as form fields; a missing
                // file sends 0 and DateTime.MinValue.
                string post_data = "nv=" + oldversion;
                post_data += "&lvos=" + lastUpdCheckTime;
                byte[] byteArray = Encoding.UTF8.GetBytes(post_data);
                
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = byteArray.Length;
                
                string quest_upd = ""; //запрос
                try
                {
                    using (Stream dataStream = request.GetRequestStream())
                    {
                        dataStream.Write(byteArray, 0, byteArray.Length);
                    }
                    using (HttpWebResponse response_q = (HttpWebResponse)request.GetResponse())
                    using (StreamReader reader_q = new StreamReader(response_q.GetResponseStream()))
                    {
                        quest_upd = reader_q.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                }

                // Request failures are swallowed above, so they also arrive here as an empty
                // reply.
                if (quest_upd == "")
                {
                    is_show_nv = -1;
                    return;
                }

                string[] qu_parr = quest_upd.Split('#');

                newversion_title = qu_parr[0];
                
                string[] verNew = newversion_title.Split('.');
                string[] verOld = Version.Split('.');
                int n1 = 0;
                int n2 = 0;
                
                // Parts are compared in order and the first differing part decides. Server "2.80"
                // differs from "2.79" in the second part, 80 against 79, so it counts as newer.
                for (int i = 0; i < verNew.Length; i++)
                {
                    int partNew = Convert.ToInt32(verNew[i]);
                    int partOld = Convert.ToInt32(verOld[i]);
                    if (partNew != partOld)
                    {
                        n1 = partNew;
                        n2 = partOld;
                        break;
                    }
                }

                // The same string or a lower first differing part means no notice; the check time is still
                // recorded, so the next request waits three days.
                if (newversion_title == Version || n2 > n1)
                {
                    is_show_nv = -1;

                    DateTime LastCheckDateTime = DateTime.Now;
                    // The stored numversion is written back as it was read; only the check time
                    // changes.
                    string version_num = oldversion.ToString();
                    SortedList Info = new SortedList();
                    Info.Add("numversion", version_num);
                    Info.Add("time_check", LastCheckDateTime);
                    Web.SetObject(Application.StartupPath + "\\conf\\swti\\updinfo.bin", Info);
                    return; 
                }

                // The info text and link are stored before is_show_nv becomes 1, so the notice
                // thread never reads them unfilled.
                newversion_info = qu_parr[1];
                newversion_link = qu_parr[2];
                is_show_nv = 1;

                DateTime LastCheckDateTime2 = DateTime.Now;
                string version_num2 = oldversion.ToString();
                SortedList Info2 = new SortedList();
                Info2.Add("numversion", version_num2);
                Info2.Add("time_check", LastCheckDateTime2);
                Web.SetObject(Application.StartupPath + "\\conf\\swti\\updinfo.bin", Info2);

            }
            catch (Exception)
            {
                is_show_nv = -1;
            }
        }//Обновление софта

        /// <summary>
        /// Opens the link only if it parses as an absolute http or https URI, through the shell's
        /// default handler; the panel is hidden either way.
        /// </summary>
        private void button_download_Click(object sender, EventArgs e)
        {
            Uri linkUri;
            if (Uri.TryCreate(newversion_link, UriKind.Absolute, out linkUri)
                && (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(linkUri.AbsoluteUri);
            }
            panel_newversion.Visible = false;
        }

        private void button_closeversion_Click(object sender, EventArgs e)
        {
            panel_newversion.Visible = false;
        }

        /// <summary>
        /// In windowed mode, re-runs the layout when the window state changes or while is_resizepending is still
        /// 1. is_resizepending is cleared the first time the window turns maximized from another state. prev_fws
        /// keeps the last state for the next comparison.
        /// </summary>
        private void Main_Resize(object sender, EventArgs e)
        {
            try
            {
                if (WindowMode == 1)
                {
                    if (WindowState != prev_fws || is_resizepending == 1)
                    {
                        ElemMap();
                    }

                    if (WindowState == System.Windows.Forms.FormWindowState.Maximized && WindowState != prev_fws)
                    {
                        is_resizepending = 0;
                    }

                    prev_fws = WindowState;
                }
                 
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Starts as Maximized to match the state the constructor sets.
        /// </summary>
        FormWindowState prev_fws = FormWindowState.Maximized;

        /// <summary>
        /// Shows the panels hidden by ResizeBegin and re-centres the buttons with the same
        /// arithmetic as ElemMap, without the hide and show pass.
        /// </summary>
        private void Main_ResizeEnd(object sender, EventArgs e)
        {
            if (WindowMode == 1)
            {
                panel_bottom.Visible = true;
                panel_top.Visible = true;

                int total_w_game = button_Game6.Width + buttonGame.Width + 20;
                button_Game6.Location = new Point((this.Width / 2) - (total_w_game / 2), 20);
                buttonGame.Location = new Point((this.Width / 2) - (total_w_game / 2) + button_Game6.Width + 20, 20);

                labelConfig.Location = new Point((this.Width / 2) - (total_w_game / 2), 90);
                labelConfDop.Location = new Point((this.Width / 2) - (labelConfDop.Width / 2), 90);
                labelComandManager.Location = new Point((this.Width / 2) + (total_w_game / 2) - labelComandManager.Width, 90);
            }
        }
         /// <summary>
         /// 1 until the window is first re-maximized; while it is 1, every Resize event re-runs
         /// ElemMap.
         /// </summary>
         int is_resizepending = 1;

        /// <summary>
        /// In windowed mode a change of maximized bounds re-centres the menu.
        /// </summary>
        private void Main_MaximizedBoundsChanged(object sender, EventArgs e)
        {
            if (WindowMode == 1)
            {
                ElemMap();
            }
        }

        private void pictureBox_setting_Click(object sender, EventArgs e)
        {
            Setting SettingFormShow = new Setting();
            SettingFormShow.ShowDialog();
        }

        private void pictureBoxMain_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// In windowed mode both panels are hidden for the length of a drag-resize; Invoke runs the
        /// change synchronously on the UI thread.
        /// </summary>
        private void Main_ResizeBegin(object sender, EventArgs e)
        {
            if (WindowMode == 1)
            {
                this.Invoke((System.Action)(() =>
                {
                    panel_bottom.Visible = false;
                    panel_top.Visible = false;
                }));
            }
        }

        /// <summary>
        /// Opens the sound and firmware form modally from a button the designer leaves hidden.
        /// </summary>
        private void button_flashhex_Click(object sender, EventArgs e)
        {
            FlashHex SettingFormShow = new FlashHex();
            SettingFormShow.ShowDialog();
        }

        /// <summary>
        /// Same switch as the other language labels, for Korean.
        /// </summary>
        private void label_ko_Click(object sender, EventArgs e)
        {
            if (LangConf.lang != "ko")
            {
                Configuration conf = new Configuration();
                conf.WriteConfParam("Language", "ko");
                LangConf = new Language();
                ReloadLangMainForm();
            }
        }

    }

}
