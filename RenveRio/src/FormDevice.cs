using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Classes;

namespace RenveRio
{
    /// <summary>
    /// Тип устройства в списке: повязка или оружие (DeviceInfo.TypeDevice)
    /// </summary>
    public enum EConstParam
    {
        ECONST_HEADBAND = 0,
        ECONST_GUN = 1
    }

    public partial class FormDevice : Form
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr LoadCursorFromFile(string str);

        /// <summary>
        /// Окно конфигурации оружия и повязок
        /// </summary>
        /// <param name="SeveralDevice">null - все устройства диапазона; список - только эти устройства (индивидуальный режим игрока)</param>
        public FormDevice(ArrayList SeveralDevice)
        {
            this.SeveralDevice = SeveralDevice;
            InitializeComponent();
            Opacity = 0;
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            Height = Screen.PrimaryScreen.WorkingArea.Height;
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            Cursor = new Cursor(LoadCursorFromFile(Classes.Consts.CursorButtet));
            menuStrip_Conf.Cursor = Cursor;

            ReloadLangConfForm();
            buttonRefresh.Enabled = false;
            buttonSendToTranlator.Enabled = false;
            panelPIn.Width = 0;
            Classes.FileClass fc = new Classes.FileClass();
            Guns = fc.LoadConfGuns();
            ListNames = fc.GetConfList();
            if (config_g.MasConfig["WindowMode"].ToString() == "1")
            {
                FormBorderStyle = FormBorderStyle.Fixed3D;
                ControlBox = true;
                ShowInTaskbar = true;
            }
            color_control_bg_default = SystemColors.Window;
            color_control_fore_default = SystemColors.ControlText;
            TransformPanelsPriorityForConf();
            MyTranslator = new Classes.TranslatorInfo(Debug, panelPOut.Width);
        }

        private void FormDevice_Load(object sender, EventArgs e)
        {
            Application.DoEvents();
            panelConf.Location = new Point(Width / 2 - panelConf.Width / 2 + panel_viewManager.Width / 2 + 5,
                                      Height / 2 - panelConf.Height / 2);
            panel_viewManager.Location = new Point(panelConf.Left - panel_viewManager.Width - 5, panelConf.Top);
            Opacity = 1;
            if (config_g.MasConfig["WindowMode"].ToString() == "1")
            {
                panel_viewManager.Location = new Point(0, 0);
                panelConf.Location = new Point(panel_viewManager.Width, 0);
                Width = panel_viewManager.Width + panelConf.Width;
                Height = panelConf.Height + 30;
                WindowState = FormWindowState.Normal;
            }
            FindTranslator(0);
        }

        /// <summary>
        /// Поиск радиобазы на COM-портах
        /// </summary>
        /// <param name="is_research">1 - повторный поиск, порт формы закрывается перед поиском</param>
        private void FindTranslator(int is_research)
        {
            if (is_research == 1)
            {
                try
                {
                    if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen)
                        MyTranslator.ComPort.Close();
                }
                catch (Exception)
                {
                }
            }
            labelInfo.ForeColor = Color.Black;
            if (LangConf.trueload == 1)
            {
                labelInfo.Text = LangConf.LanguageBase["labelInfoFindTranlatorLate"] as string;
            }
            else
            {
                labelInfo.Text = @"Подождите, выполняется поиск устройства...";
            }
            panelPIn.Width = 10;
            Application.DoEvents();
            EnabledMenu(false);

            bool IsFind = false;
            string TypeTran = null;
            int ComPortNumber = 0;
            int[] ComPorts = GetComPorts();
            for (int i = 0; i < ComPorts.Length; i++)
            {
                panelPIn.Width += 5;
                Application.DoEvents();
                Classes.TranslatorInfo tr = new Classes.TranslatorInfo(Debug, panelPOut.Width);
                if (tr.InitComPort(ComPorts[i]) >= 0)
                {
                    TypeTran = tr.GetTranslator();
                    tr.ComPort.Close();
                    if (TypeTran != null)
                    {
                        IsFind = true;
                        MyTranslator.GenerationBase = tr.GenerationBase;
                        ComPortNumber = ComPorts[i];
                        break;
                    }
                }
            }

            if (!IsFind || MyTranslator.InitComPort(ComPortNumber) < 0)
            {
                ClearConf();
                listViewManager.Items.Clear();
                EnabledMenu(false);
                menuStrip_Conf.Enabled = true;
                buttonFindTranslator.Visible = true;
                labelInfo.ForeColor = Color.Red;
                if (LangConf.trueload == 1)
                {
                    labelInfo.Text = LangConf.LanguageBase["labelInfoNonRetranslator"] as string;
                }
                else
                    labelInfo.Text = "Не удалось обнаружить устройство.";
                panelPIn.Width = 0;
                IsWork = false;
                return;
            }
            buttonFindTranslator.Visible = false;
            labelInfo.Text = TypeTran;
            panelPIn.Width = 0;
            lock (MyTranslator)
            {
                MyTranslator.GetFrequencyBand();
                MyTranslator.GetIdRadioBase();
            }
            if (MyTranslator.FrequencyBand >= 0 && MyTranslator.FrequencyBand < toolStripComboBox_FrequencyBandBase.Items.Count)
            {
                is_load = 0;
                toolStripComboBox_FrequencyBandBase.SelectedIndex = MyTranslator.FrequencyBand;
            }
            if (MyTranslator.IdBase >= 0 && MyTranslator.IdBase < toolStripComboBox_IDradiobase.Items.Count)
            {
                is_load_idb = 0;
                toolStripComboBox_IDradiobase.SelectedIndex = MyTranslator.IdBase;
            }
            IsWork = false;
            // the poll turns the menu back on, as on the first search
            IsFoneDevices = false;
            timerOpros_Tick(timerOpros, EventArgs.Empty);
        }

        /// <summary>
        /// Получить доступные COM порты
        /// </summary>
        private int[] GetComPorts()
        {
            ArrayList comports = new ArrayList();
            SerialPort comtemp;
            int[] MASScom = new int[0];
            try
            {
                foreach (var z in SerialPort.GetPortNames())
                {
                    try
                    {
                        comtemp = new SerialPort(z);
                        // Mono даёт имена /dev/ttyUSB7, Windows - COM7
                        int temp = Convert.ToInt32(z.Replace("COM", "").Replace("/dev/ttyUSB", ""));
                        comports.Add(temp);
                        comtemp.Open();
                        if (comtemp.IsOpen)
                            comtemp.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
                MASScom = new int[comports.Count];
                for (int i = 0; i < comports.Count; i++)
                {
                    MASScom[i] = Convert.ToInt32(comports[i]);
                }
            }
            catch (Exception)
            {
            }
            return MASScom;
        }

        /// <summary>
        /// Опрос устройств на диапазоне базы и обновление списка
        /// </summary>
        public void UpdateTheListOfDevices()
        {
            // Опрос идёт после возврата из обработчика, который его вызвал: под Mono ToolStripComboBox,
            // изменённый внутри своего же SelectedIndexChanged, поднимает событие ещё раз со старым индексом
            IsFoneDevices = false;
            BeginInvoke(new Action(() => timerOpros_Tick(timerOpros, EventArgs.Empty)));
        }

        /// <summary>
        /// Чтение конфигурации устройств; оружие связывается с повязкой с тем же Id
        /// </summary>
        public int GetDevicesConfig(ArrayList MassDevices)
        {
            if (SeveralDevice != null)
            {
                for (int i = MassDevices.Count - 1; i >= 0; i--)
                {
                    DeviceInfo found = null;
                    foreach (DeviceInfo sd in SeveralDevice)
                    {
                        if (sd != null && sd.Serial == (MassDevices[i] as DeviceInfo).Serial)
                        {
                            found = sd;
                            break;
                        }
                    }
                    if (found == null)
                        MassDevices.RemoveAt(i);
                    else if (found != MassDevices[i])
                    {
                        found.InNeedUpd = true;
                        MassDevices[i] = found;
                    }
                }
            }
            for (int pass = 0; pass < 2; pass++)
            {
                // сначала повязки (pass 0), затем оружие (pass 1)
                foreach (DeviceInfo curdev in MassDevices)
                {
                    if (curdev.TypeDevice != pass)
                        continue;
                    if (curdev.Id == 0)
                        curdev.InNeedUpd = true;
                    if (curdev.TypeDevice == 1)
                    {
                        if (curdev.InNeedUpd)
                        {
                            lock (MyTranslator)
                            {
                                MyTranslator.OprosCommand(curdev, null, CommandInfo.GET_ID);
                            }
                        }
                        curdev.Povjazka = null;
                        foreach (DeviceInfo P in MassDevices)
                        {
                            if (P.TypeDevice == 0 && P.Id != 0 && P.Id == curdev.Id)
                            {
                                curdev.Povjazka = P;
                                break;
                            }
                        }
                    }
                    if (!curdev.InNeedUpd)
                        continue;
                    panelPIn.Width = 0;
                    Application.DoEvents();
                    int re;
                    lock (MyTranslator)
                    {
                        re = MyTranslator.GetDeviceConfg(curdev, panelPIn, labelInfo);
                    }
                    curdev.InNeedUpd = re < 0 || !CheckDataFromDev(curdev);
                    panelPIn.Width = 0;
                    Application.DoEvents();
                }
            }
            return 1;
        }

        /// <summary>
        /// Проверка данных, полученных от устройства
        /// </summary>
        private bool CheckDataFromDev(DeviceInfo CurrDevice)
        {
            return CurrDevice.Id > 0 && CurrDevice.Id_Team >= 0 && CurrDevice.Id_Team < 4;
        }

        /// <summary>
        /// Список устройств: повязка - следом за своим оружием
        /// </summary>
        public void UpdListVew(ArrayList NewMassDev, int is_select)
        {
            listViewManager.Items.Clear();
            toolStripComboBoxAddBand.Items.Clear();
            foreach (DictionaryEntry nm in ListNames)
            {
                toolStripComboBoxAddBand.Items.Add((nm.Value as GunConf).name);
            }
            foreach (DeviceInfo item in NewMassDev)
            {
                bool linked = false;
                foreach (DeviceInfo gun in NewMassDev)
                {
                    if (gun.Povjazka == item)
                        linked = true;
                }
                if (linked)
                    continue;
                AddListItem(item);
                if (item.Povjazka != null && NewMassDev.Contains(item.Povjazka))
                    AddListItem(item.Povjazka);
            }
            if (is_select == 1 && listViewManager.Items.Count > 0)
            {
                listViewManager.Items[0].Selected = true;
            }
            listViewManager_ItemChecked(listViewManager, null);
        }

        private void AddListItem(DeviceInfo item)
        {
            GunConf name = ListNames[item.Serial] as GunConf;
            string ss = item.Serial.ToString() + " (" + item.Id.ToString() + ")";
            if (name != null)
                ss = name.name + " " + ss;
            ListViewItem Litem = new ListViewItem(ss);
            Litem.SubItems.Add(item.Povjazka != null ? item.Povjazka.Serial.ToString() : "");
            Litem.BackColor = GetColorForGroup(item.GroupForMultiGamer);
            Litem.Tag = item;
            listViewManager.Items.Add(Litem);
        }

        private void EnabledControl(bool IsEnabled)
        {
            buttonRefresh.Enabled = buttonSendToTranlator.Enabled = IsEnabled;
        }

        /// <summary>
        /// Вид элементов в групповом режиме: не изменённые - серые, изменённые получают цвет по умолчанию
        /// </summary>
        private void TypicalActionsForGroupSettingNew()
        {
            Color bg = color_control_bg_default;
            Color fore = color_control_fore_default;
            if (is_group_setting_change == 1)
            {
                bg = Color.Gainsboro;
                fore = Color.Gray;
            }
            foreach (Control c in new Control[] { comboBoxDamage, comboBoxPower, comboBoxTeam, comboBoxTimerRespawn, comboBoxTurn,
                comboBox_DamageCoefficient1, comboBox_DamageCoefficient2, comboBox_DamageCoefficient3, comboBox_DamageCoefficient4,
                comboBox_RecoveryAfterResuscitation, comboBox_RegenerationInterval, comboBox_RegenerationLife, comboBox_TimeOffWithoutABandage,
                comboBox_TypeBattaryP, comboBox_TypeBattaryS, comboBox_TypeTransportStat, comboBox_ravenindication, comboBox_slips, comboBox_TimerControlP,
                numericUpDown_CountBullets, numericUpDown_CountHits, numericUpDown_CountHolder, numericUpDown_TimeInvulnerability,
                numericUpDown_TimeKill, numericUpDown_TimeReload, numericUpDown_TimeShock, textBoxVersion, textBox_TimeAuto })
            {
                c.BackColor = bg;
            }
            foreach (Control c in new Control[] { checkBoxFFire, checkBox_AutomaticReload, checkBox_DelayShooting, checkBox_FullCycleOfRecharging,
                checkBox_HandSensor, checkBox_OffIndication, checkBox_RGBregim, checkBox_SecureProtocol, checkBox_ShutOffAllSounds,
                checkBox_SoundRecharge, checkBox_TimeShockHitInTheGun, checkBox_VibrationFlyingBullets, checkBox_Zombie, checkBox_feedback,
                checkBox_feedback2, checkBox_isMiles, checkBox_offvibro_p, checkBox_recoil, checkBox_theSoundOfAFlyingBullet, checkBox_zombiedeath,
                label_vol, label_z1pr, label_z2pr, label_z3pr, label_z4pr, radioButton_regimvibro1, radioButton_regimvibro2 })
            {
                c.ForeColor = fore;
            }
        }

        private void comboBox_TimerControlP_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_TimerControlP"))
                    ElementsActiveInGroupChange.Add("comboBox_TimerControlP", 1);
                comboBox_TimerControlP.BackColor = color_control_bg_default;
            }
        }

        /// <summary>
        /// Событие Изменение выделенного поля
        /// </summary>
        private void listViewManager_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewManager.CheckedItems.Count != 0)
                return;
            if (listViewManager.SelectedItems.Count == 0)
            {
                ClearConf();
                buttonSendToTranlator.Enabled = false;
                buttonRefresh.Enabled = false;
                return;
            }
            ShowConf(listViewManager.SelectedItems[0].Tag as DeviceInfo);
            if (!IsWork)
                EnabledControl(true);
        }

        /// <summary>
        /// Событие изменение флага: отмеченные устройства настраиваются группой
        /// </summary>
        private void listViewManager_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (listViewManager.CheckedItems.Count == 0)
            {
                if (is_group_setting_change == 1)
                {
                    is_group_setting_change = 0;
                    ElementsActiveInGroupChange.Clear();
                    TypicalActionsForGroupSettingNew();
                    ToolStripMenuItem_Deselect.Visible = false;
                }
                return;
            }
            if (is_group_setting_change == 0)
            {
                is_group_setting_change = 1;
                change_norobr = 1;
                TypicalActionsForGroupSettingNew();
                change_norobr = 0;
                tabControl_set.Enabled = true;
                ToolStripMenuItem_SaveAsTemplate.Enabled = true;
                ToolStripMenuItem_Deselect.Visible = true;
            }
        }

        private void buttonFindTranslator_Click(object sender, EventArgs e)
        {
            FindTranslator(1);
        }

        private void button_RefreshDevices_Click(object sender, EventArgs e)
        {
            timerOpros_Tick(timerOpros, EventArgs.Empty);
        }

        private void toolStripMenuItemRefresh_Click(object sender, EventArgs e)
        {
            timerOpros_Tick(timerOpros, EventArgs.Empty);
        }

        /// <summary>
        /// Индикация выбранного устройства
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (IsWork)
                return;
            if (listViewManager.SelectedItems.Count == 0)
                return;
            lock (MyTranslator)
            {
                MyTranslator.Indicate(listViewManager.SelectedItems[0].Tag as DeviceInfo);
            }
        }

        /// <summary>
        /// Имя устройства (conf.ini): ввод нового имени
        /// </summary>
        private void toolStripTextBoxAddBand_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            SetDeviceName(toolStripTextBoxAddBand.Text);
        }

        /// <summary>
        /// Имя устройства (conf.ini): выбор из уже заданных имён
        /// </summary>
        private void toolStripComboBoxAddBand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolStripComboBoxAddBand.SelectedIndex < 0)
                return;
            SetDeviceName(toolStripComboBoxAddBand.SelectedItem.ToString());
        }

        /// <summary>
        /// Имя устройства (conf.ini): удаление
        /// </summary>
        private void toolStripMenuItemDelBand_Click(object sender, EventArgs e)
        {
            SetDeviceName(null);
        }

        private void SetDeviceName(string name)
        {
            try
            {
                if (IsWork || listViewManager.SelectedItems.Count == 0)
                    return;
                DeviceInfo dev = listViewManager.SelectedItems[0].Tag as DeviceInfo;
                if (ListNames.ContainsKey(dev.Serial))
                    ListNames.Remove(dev.Serial);
                if (!string.IsNullOrEmpty(name))
                {
                    GunConf gc = new GunConf();
                    gc.id = dev.Serial;
                    gc.name = name.Trim();
                    gc.type = dev.TypeDevice;
                    ListNames.Add(dev.Serial, gc);
                }
                new FileClass().WriteConfList(ListNames);
                contextMenuListView.Hide();
                UpdListVew(MassDevices, 0);
                ListViewSelect(dev);
            }
            catch (Exception)
            {
                ShowErrorCode("Ошибка К-46");
            }
        }

        private void labelExit_Click(object sender, EventArgs e)
        {
            if (IsWork == true)
            {
                return;
            }
            is_exit = 1;
            System.Windows.Forms.Timer timerClose = new System.Windows.Forms.Timer();
            timerClose.Tick += new EventHandler(timerClose_Tick);
            timerClose.Interval = 100;
            timerClose.Start();
            if (IsWork == false)
            {
                is_exit = 2;
            }
            this.Close();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            try
            {
                if (is_exit == 2)
                {
                    (sender as System.Windows.Forms.Timer).Stop();
                    this.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        private void FormDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                timerOpros.Stop();
                if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen)
                    MyTranslator.ComPort.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
