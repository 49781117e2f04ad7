/*
 * Discovers the optional devices reachable through MyTranslator, keeps MassDevices in step with
 * the newest scan by serial number, reads each device's configuration and shows the selected
 * device in type-specific panels. UpdateTheListOfDevices drives the main path: it scans with
 * retries, merges the results into MassDevices, then calls GetDevicesConfig, UpdListVew and
 * ListViewSelect in that order. ShowConf unpacks the packed bytes in a device's ParametersDevice
 * into check boxes, combo boxes and numeric fields. The IsWork flag blocks re-entrant refreshes
 * and an early close, and every translator call runs under lock (MyTranslator). FormClosing closes
 * the translator's COM port if it is open.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using Classes;

namespace RenveRio
{
    public partial class ConfOptionDeviceForm : Form
    {
        /// <summary>
        /// Turns the refresh buttons, the send button, the menu, the three settings group boxes and
        /// the device list on or off together. IsWork is kept as the inverse, so disabling the menu
        /// also marks the form as busy for the IsWork guards in the click handlers.
        /// </summary>
        private void EnabledMenu(bool IsEnabled)
        {
            button_RefreshDevices.Enabled = IsEnabled;
            buttonRefresh.Enabled = IsEnabled;
            buttonSendToTranlator.Enabled = IsEnabled;
            menuStrip_Conf.Enabled = IsEnabled;
            groupBox_SystemSettings.Enabled = IsEnabled;
            groupBox_RepeaterFunction.Enabled = IsEnabled;
            groupBox_settingbomb.Enabled = IsEnabled;
            listViewManager.Enabled = IsEnabled;
            IsWork = !IsEnabled;
        }

        public void UpdateTheListOfDevices()
        {
            // Guards against re-entry, because the Application.DoEvents calls below can deliver a
            // second click on a refresh button while this one is still running.
            if (IsWork)
                return;
            IsWork = true;

            // Both scratch lists are reused on every refresh, so they are emptied first; otherwise
            // devices from an earlier scan would look present or would be deleted again.
            NewMassDev.Clear();
            MassDelDevices.Clear();

            EnabledMenu(false);

            labelInfo.ForeColor = Color.Black;
            if (LangConf.trueload == 1)
            {
                labelInfo.Text = LangConf.LanguageBase["labelInfoUpListU"] as string;
            }
            else
                labelInfo.Text = "Обновление списка устройств";
            EnabledControl(false);
            
            // Lets the form repaint the disabled controls and the status text before the blocking
            // translator calls below.
            Application.DoEvents();

            int res = 0;
            lock (MyTranslator)
            {
                panelPIn.Width = 0;
                res = 0;
                // Makes up to five scans, 10 ms apart, and stops at the first scan that returns 1.
                // NewMassDev is passed in on every try, so what it holds after a failed try
                // depends on GetOptionalDevices. If all five fail, res keeps the last failing
                // value.
                for (int crl = 0; crl < 5; crl++)
                {
                    res = MyTranslator.GetOptionalDevices(NewMassDev, panelPIn);
                    if (res == 1)
                        break;
                    Thread.Sleep(10);
                }
            }
            // Only a negative result resets the panel width here; any non-negative result goes on
            // to the merge unchanged.
            if (res<0)
            {
                panelPIn.Width = 0;
            }

            // First pass of the merge, matched by Serial: every known device whose serial is
            // missing from the new scan is collected in MassDelDevices. Deletion happens in a
            // separate loop because removing items from an ArrayList while foreach enumerates it
            // throws InvalidOperationException.
            foreach (OptionDeviceInfo ElementO in MassDevices)
            {
                bool isDelete = true;
                foreach (OptionDeviceInfo ElementN in NewMassDev)
                {
                    if (ElementO.Serial == ElementN.Serial)
                    {
                        isDelete = false;
                        break;
                    }
                }
                if (isDelete)
                {
                    MassDelDevices.Add(ElementO);
                }
            }
            // Each removal is followed by break, so the inner enumeration of MassDevices stops
            // right after Remove changes the list. Only the first entry with a matching serial is
            // removed.
            foreach (OptionDeviceInfo ElementD in MassDelDevices)
            {
                foreach (OptionDeviceInfo ElementO in MassDevices)
                {
                    if (ElementO.Serial == ElementD.Serial)
                    {
                        MassDevices.Remove(ElementO);
                        break;
                    }
                }
            }

            // Second pass: a device that is already known keeps its existing object in
            // MassDevices, with any settings already read, and is marked as not needing a
            // configuration read. An unknown serial is added from the new scan and marked
            // InNeedUpd, so GetDevicesConfig reads its configuration. Example: known {A, B} and a
            // scan of {B, C} give {B, C}, where only C is read again (B is read again too if its
            // Id is 0).
            foreach (OptionDeviceInfo ElementN in NewMassDev)
            {
                bool is_init = false;
                foreach (OptionDeviceInfo ElementO in MassDevices)
                {
                    if (ElementN.Serial == ElementO.Serial)
                    {
                        is_init = true;
                        ElementO.InNeedUpd = false;
                        break;
                    }
                }
                if (!is_init)
                {
                    ElementN.InNeedUpd = true;
                    MassDevices.Add(ElementN);
                }
            }

            labelInfo.Text = "";

            Thread.Sleep(300);
            labelInfo.ForeColor = Color.Black;
            if (LangConf.trueload == 1)
            {
                labelInfo.Text = LangConf.LanguageBase["labelInfoUpConf"] as string;
            }
            else
                labelInfo.Text = "Обновление конфигурации";
            Application.DoEvents();
            // The selection is remembered as the device object because UpdListVew clears and
            // rebuilds every ListViewItem. ListViewSelect then finds the same device again by its
            // serial.
            Classes.OptionDeviceInfo selDevice = null;
            if (listViewManager.SelectedItems.Count>0)
            {
                selDevice = listViewManager.SelectedItems[0].Tag as Classes.OptionDeviceInfo;
            }
            // This must run before UpdListVew, since the list shows NameTypeDevice and
            // GetDevicesConfig fills that field in.
            GetDevicesConfig(MassDevices);
            UpdListVew(MassDevices, 1);
            EnabledControl(true);
            // UpdListVew has just selected the first item (is_select is 1); this also selects the
            // remembered device, if it is still present.
            if (listViewManager.Items.Count != 0)
                ListViewSelect(selDevice);
            labelInfo.Text = "";

            listViewManager.Enabled = true;
            Application.DoEvents();
            panelPIn.Width = 0;
            Application.DoEvents();
            if (IsFoneDevices == false)
            {
                IsFoneDevices = true;
            }
            
            EnabledMenu(true);


            // With no devices, EnabledMenu(true) above has just turned everything on, so the
            // settings and send/refresh controls are turned off again here. Only
            // button_RefreshDevices stays usable for another scan.
            if (listViewManager.Items.Count == 0)
            {
                ClearConf();
                buttonSendToTranlator.Enabled = false;
                buttonRefresh.Enabled = false;
                ToolStripMenuItem_Templates.Enabled = false;
                button_RefreshDevices.Enabled = true;
                groupBox_SystemSettings.Enabled = false;
                groupBox_RepeaterFunction.Enabled = false;
                groupBox_settingbomb.Enabled = false;
            }

            // IsWork is cleared explicitly at the end; ClearConf above also sets it to false on
            // its way out.
            IsWork = false;
        }

        /// <summary>
        /// Resets the labels, the ID box and the repeater check boxes to a "no device" state. It
        /// sets IsWork to true while it works and always leaves it false, whatever its value was
        /// before the call; callers that must stay busy set it again afterwards, as
        /// buttonRefresh_Click does through EnabledMenu(false).
        /// </summary>
        public void ClearConf()
        {
            IsWork = true;
            if (LangConf.trueload == 1)
            {
                labelTypeDev.Text = LangConf.LanguageBase["labelTypeDevDef2"] as string;
            }
            else
                labelTypeDev.Text = "Тип устройства: Неопределено";
            labelInfo.Text = "";
            labelInfo.ForeColor = Color.Black;
            label_version_firmware.Text = "-";
            pictureBoxGun.Image = null;
            label_CurrElement.Text = "-";



            textBoxID.Text = "";
            checkBox_feedback.Checked = false;
            checkBox_death.Checked = false;
            checkBox_revival.Checked = false;
            checkBox_statistics.Checked = false;

            textBoxID.BackColor = Color.FromName("window");
            IsWork = false;
        }

        /// <summary>
        /// Shows the "device not found" state: the configuration is cleared, the find button
        /// replaces the repeater type label, the status text turns red, and the send, refresh and
        /// list controls are disabled. It ends with IsWork false, so the form can be used and
        /// closed again.
        /// </summary>
        private void LostConnMess()
        {
            ClearConf();
            labelTypeRetrasl.Visible = false;
            buttonFindTranslator.Visible = true;
            buttonSendToTranlator.Enabled = false;
            buttonRefresh.Enabled = false;
            labelInfo.ForeColor = Color.Red;
            if (LangConf.trueload == 1)
            {
                labelInfo.Text = LangConf.LanguageBase["labelInfoNonRetranslator"] as string;
            }
            else
                labelInfo.Text = "Не удалось обнаружить устройство.";
            panelPIn.Width = 0;
            listViewManager.Enabled = false;
            IsWork = false;
        }

        /// <summary>
        /// Does nothing for null. Items are matched by Serial, not by reference, so a device object
        /// kept from before a list rebuild can still be found. Only the first matching item is
        /// selected.
        /// </summary>
        private void ListViewSelect(Classes.OptionDeviceInfo SelDevice)
        {
            if (SelDevice == null)
                return;
            foreach (ListViewItem item in listViewManager.Items)
            {
                if ((item.Tag as Classes.OptionDeviceInfo).Serial == SelDevice.Serial)
                {
                    item.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Touches only the refresh and send buttons, unlike EnabledMenu, and does not change
        /// IsWork.
        /// </summary>
        private void EnabledControl(bool IsEnabled)
        {
            buttonRefresh.Enabled = buttonSendToTranlator.Enabled = IsEnabled;
        }

        /// <summary>
        /// Reads the configuration of every device marked InNeedUpd, and of every device whose Id
        /// is still 0, one device at a time under the translator lock. Each device also gets a
        /// display name for its type, looked up through OptionDevice.GetDevForNum. The method
        /// always returns 1; a failed read is recorded only by leaving the device's InNeedUpd flag
        /// set.
        /// </summary>
        public int GetDevicesConfig(System.Collections.ArrayList MassDevices)
        {
            Classes.OptionDevice dev = new Classes.OptionDevice();
            foreach (var item in MassDevices)
            {
                Classes.OptionDeviceInfo curdev = item as Classes.OptionDeviceInfo;
                // An Id of 0 forces a new read even when the merge cleared InNeedUpd, so a device
                // whose earlier read never produced an Id is tried again on every refresh.
                if (curdev.Id == 0)
                {
                    curdev.InNeedUpd = true;
                }

                if (curdev.InNeedUpd)
                {
                    panelPIn.Width = 0;
                    Application.DoEvents();

                    int re = -1;
                    int cm = 0;
                    lock (MyTranslator)
                    {
                        // Repeats the read, 50 ms apart, while the result is negative or the Id is
                        // still 0. cm is checked before each call, so there are at most five
                        // calls. Example: if the reads return -1, -1, 0 and the Id is non-zero
                        // after the third read, the loop stops after three calls with re = 0.
                        while (re < 0 || curdev.Id == 0)
                        {
                            if (cm == 5) break;
                            re = MyTranslator.GetOptionDeviceConfig(curdev, panelPIn);
                            cm++;
                            Thread.Sleep(50);
                        }
                        String TEMp = "";
                        // The type name is set even when every read failed, using whatever
                        // TypeDevice the device holds. Element 1 of the returned array is used as
                        // a key into the language table, and element 0 is the text shown when no
                        // language is loaded.
                        var DevType = dev.GetDevForNum(curdev.TypeDevice);
                        if (LangConf.trueload == 1)
                        {
                            TEMp = LangConf.LanguageBase[DevType[1]] as string;
                        }
                        else
                            TEMp = DevType[0];
                        curdev.NameTypeDevice = TEMp as string;
                    }
                    panelPIn.Width = 0;
                    Application.DoEvents();
                    // Only a non-negative result clears InNeedUpd. The last read can succeed while
                    // the Id is still 0; the flag is then cleared, but the Id check above still
                    // forces another read next time.
                    if (re >= 0)// is_last_operation_established
                    {
                        curdev.InNeedUpd = false;
                        Thread.Sleep(100);
                    }
                }
            }// end foreach - Конец инициализации подключенных к системе устройств.
            return 1;
        }
        /// <summary>
        /// Rebuilds the list from scratch: one row per device, with the device type name in the
        /// second column and the device object in Tag. ListViewSelect and buttonRefresh_Click read
        /// the device back from Tag. The count label shows the number of rows added.
        /// </summary>
        public void UpdListVew(ArrayList NewMassDev, int is_select)
        {
            int countDev = 0;
            listViewManager.Items.Clear();
            foreach (OptionDeviceInfo item in NewMassDev)
            {
                string ss = "";
                // A custom name is looked up under the key "TypeDevice-Id"; for example type 2
                // with Id 7 gives the key "2-7". Without an entry, the row shows the serial
                // followed by the Id in brackets, such as "12345 (7)".
                if (OptionDeviceNames.ContainsKey(item.TypeDevice.ToString() + "-" + item.Id))
                {
                    ss = OptionDeviceNames[(item.TypeDevice.ToString() + "-" + item.Id)].ToString();
                }
                else
                {
                    ss = item.Serial.ToString() + " (" + item.Id.ToString() + ")";
                }
                ListViewItem Litem2 = new ListViewItem(ss);
                Litem2.SubItems.Add(item.NameTypeDevice);
                Litem2.Tag = item;
                listViewManager.Items.Add(Litem2);
                countDev++;
            }
            if (LangConf.trueload == 1)
            {
                String[] MASstr2 = { LangConf.LanguageBase["label_countdopdevices_text1"] as string, LangConf.LanguageBase["label_countdopdevices_text2"] as string };
                this.labelCountDevices.Text = MASstr2[0] + countDev.ToString() + MASstr2[1];
            }
            else
                labelCountDevices.Text = "Найдено оборудования: " + countDev.ToString() + " ед. ";
            // Selecting the first row is optional; UpdateTheListOfDevices passes 1, so a row is
            // always selected when the list is not empty.
            if (is_select == 1 && listViewManager.Items.Count > 0)
            {
                listViewManager.Items[0].Selected = true;
            }

        }

        private void button_RefreshDevices_Click(object sender, EventArgs e)
        {
            UpdateTheListOfDevices();
        }

        /// <summary>
        /// Reads the configuration of the selected device again with a single read and no retries,
        /// then shows it. The click is ignored while the form is busy, while any row is checked and
        /// when nothing is selected.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            if (IsWork)
                return;
            if (listViewManager.CheckedItems.Count > 0)
                return;
            if (listViewManager.SelectedItems.Count == 0)
                return;
            panelPIn.Width = 0;
            ClearConf();
            EnabledMenu(false);
            Application.DoEvents();
            int res = 0;
            Classes.OptionDeviceInfo DevVAR2;
            lock (MyTranslator)
            {
                DevVAR2 = listViewManager.SelectedItems[0].Tag as Classes.OptionDeviceInfo;
                // The device is taken from the selected row's Tag inside the lock, and the read
                // result updates that same object, which MassDevices also holds.
                res = MyTranslator.GetOptionDeviceConfig(DevVAR2, panelPIn);
            }
            EnabledMenu(true);
            panelPIn.Width = 0;
            // A negative result or an Id still at 0 counts as a failure: the panels are cleared
            // and the send button stays disabled. Otherwise ShowConf fills the panel for the
            // device's type.
            if (res < 0 || DevVAR2.Id == 0)
            {
                buttonSendToTranlator.Enabled = false;
                ClearConf();
            }
            else
            {
                ShowConf(DevVAR2);
                this.buttonSendToTranlator.Enabled = true;
                EnabledMenu(true);
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Writes one device's settings into the form. The label text and the ID box are set for
        /// every device; the TypeDevice value picks which group box is shown and how
        /// ParametersDevice is decoded. Types 1 to 4 are handled, and any other type leaves the
        /// group boxes and the type label as they were. Packed bytes are read either by padding
        /// their binary text to eight characters and testing characters, where index 0 is the most
        /// significant bit, or by masking with shifts.
        /// </summary>
        public void ShowConf(Classes.OptionDeviceInfo CurrDevice)
        {
            label_CurrElement.Text = CurrDevice.NameTypeDevice + ", SN- " +
            CurrDevice.Serial + ", ID- " + CurrDevice.Id + ".";

            textBoxID.Text = CurrDevice.Id.ToString();
            String[] MASstr2;

            // The four texts, from the language table or the built-in Russian defaults, are
            // indexed 0 to 3 and used for types 1 to 4 in that order.
            if (LangConf.trueload == 1)
            {
                MASstr2 = new string[] { LangConf.LanguageBase["labelTypeDev1"] as string, LangConf.LanguageBase["labelTypeDev2"] as string, LangConf.LanguageBase["labelTypeDev3"] as string, LangConf.LanguageBase["labelTypeDev4"] as string };
            }
            else
                MASstr2 = new string[] {"Тип устройства: ретранслятор" ,
                "Тип устройства: бомба" ,
                "Тип устройства: модуль регенерации" ,
                "Тип устройства: контрольная точка" };

            switch (CurrDevice.TypeDevice)
            {
                //РЕТРАНСЛЯТОРНАСТРАИВАЕМ
                case 1:
                    this.groupBox_RepeaterFunction.Visible = true;
                    this.groupBox_settingbomb.Visible = false;
                    this.groupBox_apt.Visible = false;
                    this.groupBox_ct.Visible = false;
                    labelTypeDev.Text = MASstr2[0];
                    {
                        int confbyte = 0;
                        try
                        {
                            // A value that is missing or cannot be converted leaves confbyte at 0,
                            // which unticks all four repeater check boxes below.
                            confbyte = Convert.ToInt32(CurrDevice.ParametersDevice["confbyte"]);
                        }
                        catch (Exception)
                        {
                        }
                        // The cast to Byte keeps only the low eight bits (300 becomes 44), and the
                        // padding makes index 0 the most significant bit. Example: 160 gives
                        // "10100000", so feedback and revival are ticked and statistics and death
                        // are not.
                        String confbyts = Convert.ToString(((Byte)confbyte), 2);
                        while (confbyts.Length < 8)
                            confbyts = confbyts.Insert(0, "0");

                        if (confbyts[0] == '1')
                            checkBox_feedback.Checked = true;
                        else
                            checkBox_feedback.Checked = false;

                        if (confbyts[1] == '1')
                            checkBox_statistics.Checked = true;
                        else
                            checkBox_statistics.Checked = false;

                        if (confbyts[2] == '1')
                            checkBox_revival.Checked = true;
                        else
                            checkBox_revival.Checked = false;

                        if (confbyts[3] == '1')
                            checkBox_death.Checked = true;
                        else
                            checkBox_death.Checked = false;
                    }
                    break;
                //ЗАПОЛНЯЕМ ПАНЕЛЬ ДЛЯ БОМБЫ
                case 2:
                    //панель для бомбы перемещается в желаемое место
                    {
                        // The bomb, APT and CT group boxes are all moved to the same fixed point,
                        // so whichever one is shown takes the same place.
                        Point newPosition = new Point(23, 178);
                        groupBox_settingbomb.Location = newPosition;
                    }
                    labelTypeDev.Text = MASstr2[1];
                    this.groupBox_settingbomb.Visible = true;
                    this.groupBox_RepeaterFunction.Visible = false;
                    this.groupBox_ct.Visible = false;
                    this.groupBox_apt.Visible = false;
                    //ПОДГОТАВЛИВАЕМ ТЕКСТОВЫЕ ПОЛЯ
                    
                    try
                    {
                        // Each field gets its own try. A value that cannot be cast or that lies
                        // outside the control's range leaves the old value in place and paints the
                        // field red; success paints it white.
                        numericUpDown_timer_explosion_m.Value = (int)CurrDevice.ParametersDevice["timer-explosion-1"];
                        numericUpDown_timer_explosion_m.BackColor = System.Drawing.Color.White;
                    }
                    catch (Exception)
                    {
                        numericUpDown_timer_explosion_m.BackColor = System.Drawing.Color.Red;
                    }
                    try
                    {
                        numericUpDown_timer_explosion_s.Value = (int)CurrDevice.ParametersDevice["timer-explosion-2"];
                        numericUpDown_timer_explosion_s.BackColor = System.Drawing.Color.White;
                    }
                    catch (Exception)
                    {
                        numericUpDown_timer_explosion_s.BackColor = System.Drawing.Color.Red;
                    }
                    try
                    {
                        numericUpDown_time_installation.Value = (int)CurrDevice.ParametersDevice["time-installation"];
                        numericUpDown_time_installation.BackColor = System.Drawing.Color.White;
                    }
                    catch (Exception)
                    {
                        numericUpDown_time_installation.BackColor = System.Drawing.Color.Red;
                    }
                    try
                    {
                        numericUpDown_demining.Value = (int)CurrDevice.ParametersDevice["demining"];
                        numericUpDown_demining.BackColor = System.Drawing.Color.White;
                    }
                    catch (Exception)
                    {
                        numericUpDown_demining.BackColor = System.Drawing.Color.Red;
                    }
                    try
                    {
                        // The field is painted red before the value is assigned, so it stays red
                        // if the assignment throws. A siren value of 0 changes the unit label to
                        // the "always" text instead of seconds.
                        numericUpDown_siren.BackColor = System.Drawing.Color.Red;
                        numericUpDown_siren.Value = (int)CurrDevice.ParametersDevice["siren"];
                        numericUpDown_siren.BackColor = System.Drawing.Color.White;
                        String str111 = ""; String str112 = "";
                        if (LangConf.trueload == 1)
                        {
                            str111 = LangConf.LanguageBase["sec"] as string;
                            str112 = LangConf.LanguageBase["label_sirenlab_vsegda"] as string;
                        }
                        else
                        {
                            str111 = "сек.";
                            str112 = "Всегда";
                        }
                        if (numericUpDown_siren.Value == 0)
                        {
                            label_sirenlab.Text = str112;
                        }
                        else
                        {
                            label_sirenlab.Text = str111;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    //ПОДГОТВИВЛИВАЕМ ФЛАЖКИ
                    //УК ZMT
                    int[] ukflags = new int[4] { 0, 0, 0, 0 };
                    // If "dopconf" cannot be read, the value stays 0 and every flag decoded from
                    // it comes out as 0.
                    int dopconfbyte = 0;
                    try
                    {
                        dopconfbyte = (int)CurrDevice.ParametersDevice["dopconf"];
                    }
                    catch (Exception)
                    { }
                    // Bit 7 is the green flag. In the steps below, each left shift moves the
                    // wanted bit to position 7, and the Byte cast on the next step drops the bits
                    // that were shifted past it, before the shift right by 7 takes that one bit.
                    ukflags[0] = ((Byte)dopconfbyte) >> 7;
                    // Bit 6 is yellow, bit 5 is blue and bit 4 is red. Example: dopconf 149
                    // (10010101) gives green 1, yellow 0, blue 0, red 1.
                    ukflags[1] = ((Byte)dopconfbyte) << 1;
                    ukflags[1] = ((Byte)ukflags[1]) >> 7;
                    ukflags[2] = ((Byte)dopconfbyte) << 2;
                    ukflags[2] = ((Byte)ukflags[2]) >> 7;
                    ukflags[3] = ((Byte)dopconfbyte) << 3;
                    ukflags[3] = ((Byte)ukflags[3]) >> 7;
                    // Bit 3 sets checkBox_typeevent; when it is set, groupBox_kub is disabled. For
                    // 149 the bit is 0.
                    int tampBOMB6 = ((Byte)((Byte)dopconfbyte << 4)) >> 7;
                    // Bits 2 and 1 form a value from 0 to 3 that becomes the comboBox_timeLbomb
                    // index. For 149 they are "10", giving 2.
                    int tampBOMB7 = ((Byte)dopconfbyte << 5);
                    tampBOMB7 = ((Byte)tampBOMB7) >> 6;
                    // Bit 0 is the checkBox_liveisk flag; for 149 it is 1.
                    int tampBOMB10 = ((Byte)dopconfbyte << 7);
                    tampBOMB10 = ((Byte)tampBOMB10) >> 7;

                    if (ukflags[3] == 1)
                        checkBox_uk_red.Checked = true;
                    else
                        checkBox_uk_red.Checked = false;
                    if (ukflags[2] == 1)
                        checkBox_uk_blue.Checked = true;
                    else
                        checkBox_uk_blue.Checked = false;
                    if (ukflags[1] == 1)
                        checkBox_uk_yellow.Checked = true;
                    else
                        checkBox_uk_yellow.Checked = false;
                    if (ukflags[0] == 1)
                        checkBox_uk_green.Checked = true;
                    else
                        checkBox_uk_green.Checked = false;
                    if (tampBOMB6 == 1)
                    {
                        checkBox_typeevent.Checked = true;
                        groupBox_kub.Enabled = false;
                    }
                    else
                    {
                        checkBox_typeevent.Checked = false;
                        groupBox_kub.Enabled = true;
                    }
                    this.comboBox_timeLbomb.SelectedIndex = tampBOMB7;
                    if (tampBOMB10 == 1)
                    {
                        checkBox_liveisk.Checked = true;
                    }
                    else
                    {
                        checkBox_liveisk.Checked = false;
                    }
                    //МЕДИЦИНА
                    int tampMed = -1;
                    int tampMedOst1 = -1;
                    try
                    {
                        // When both values are -1, all three combo boxes are set to index 0 and
                        // disabled. Otherwise they are enabled and filled. A read or index that
                        // throws skips the rest of this block without changing anything else.
                        tampMed = (int)CurrDevice.ParametersDevice["LEbomb"];
                        tampMedOst1 = (int)CurrDevice.ParametersDevice["LbombType"];
                        if (tampMed == -1 && tampMedOst1 == -1)
                        {
                            this.comboBox_regimBomb.SelectedIndex = 0;
                            comboBox_regimBomb.Enabled = false;
                            this.comboBox_LbombType.SelectedIndex = 0;
                            comboBox_LbombType.Enabled = false;
                            this.comboBox_LEbomb.SelectedIndex = 0;
                            comboBox_LEbomb.Enabled = false;
                        }
                        else
                        {
                            // dopconfbyte is reused here for the "LbombType" byte. Its two top
                            // bits (7 and 6) give the LbombType index and bit 5 gives the
                            // regimBomb index. Example: 160 (10100000) gives LbombType 2 and
                            // regimBomb 1.
                            dopconfbyte = 0;
                            dopconfbyte = tampMedOst1;
                            tampMedOst1 = ((Byte)dopconfbyte >> 6);
                            dopconfbyte = ((Byte)dopconfbyte) << 2;
                            dopconfbyte = ((Byte)dopconfbyte) >> 7;
                            if (comboBox_LEbomb.Enabled == false)
                                comboBox_LEbomb.Enabled = true;
                            if (comboBox_regimBomb.Enabled == false)
                                comboBox_regimBomb.Enabled = true;
                            if (comboBox_LbombType.Enabled == false)
                                comboBox_LbombType.Enabled = true;
                            this.comboBox_regimBomb.SelectedIndex = dopconfbyte;
                            this.comboBox_LbombType.SelectedIndex = tampMedOst1;
                            this.comboBox_LEbomb.SelectedIndex = tampMed;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                //ЗАПОЛНЯЕМ ПАНЕЛЬ ДЛЯ АПТ
                case 3:
                    //панель для АПТ перемещается в желаемое место
                    {
                        Point newPosition = new Point(23, 178);
                        groupBox_apt.Location = newPosition;
                    }
                    labelTypeDev.Text = MASstr2[2];
                    this.groupBox_settingbomb.Visible = false;
                    this.groupBox_RepeaterFunction.Visible = false;
                    this.groupBox_ct.Visible = false;
                    this.groupBox_apt.Visible = true;
                    //ПОДГОТАВЛИВАЕМ ТЕКСТОВЫЕ ПОЛЯ
                    //ЗАПОЛНЯЕМ СПИСКИ
                    try
                    {
                        // Convert.ToInt32 is used here, so any value it can convert is accepted,
                        // not only a boxed int; a failure or a value out of range paints the field
                        // red.
                        numericUpDown_apt1.Value = Convert.ToInt32(CurrDevice.ParametersDevice["apt_b1"]);
                        numericUpDown_apt1.BackColor = System.Drawing.Color.White;
                    }
                    catch (Exception)
                    {
                        numericUpDown_apt1.BackColor = System.Drawing.Color.Red;
                    }
                    try
                    {
                        numericUpDown_apt2.Value = Convert.ToInt32(CurrDevice.ParametersDevice["apt_b2"]);
                        numericUpDown_apt2.BackColor = System.Drawing.Color.White;
                    }
                    catch (Exception)
                    {
                        numericUpDown_apt2.BackColor = System.Drawing.Color.Red;
                    }
                    try
                    {
                        numericUpDown_apt3.Value = Convert.ToInt32(CurrDevice.ParametersDevice["apt_b3"]);
                        numericUpDown_apt3.BackColor = System.Drawing.Color.White;
                    }
                    catch (Exception)
                    {
                        numericUpDown_apt3.BackColor = System.Drawing.Color.Red;
                    }
                    try
                    {
                        numericUpDown_apt4.Value = Convert.ToInt32(CurrDevice.ParametersDevice["apt_b4"]);
                        numericUpDown_apt4.BackColor = System.Drawing.Color.White;
                    }
                    catch (Exception)
                    {
                        numericUpDown_apt4.BackColor = System.Drawing.Color.Red;
                    }
                    int confapt = 0;
                    try
                    {
                        // A missing or unconvertible "apt_b5" leaves confapt at 0, which decodes
                        // below as index 0 and all flags off.
                        confapt = Convert.ToInt32(CurrDevice.ParametersDevice["apt_b5"]);
                    }
                    catch (Exception)
                    { }

                    try
                    {

                        // The rest of the APT decoding shares this single try, so the first
                        // exception (for example, a value outside a numeric field's range) leaves
                        // every later control unchanged.
                        String aptb5 = Convert.ToString(((Byte)confapt), 2);
                        while (aptb5.Length < 8)
                            aptb5 = aptb5.Insert(0, "0");

                        // Bit 7 gives the comboBox_apt5 index, and bits 6 to 4 give the
                        // comboBox_apt6 index from 0 to 7. An index beyond the combo box's items
                        // falls back to 0, because setting SelectedIndex out of range would throw.
                        int tampapt5 = Convert.ToInt32("0000000" + aptb5[0].ToString(), 2);
                        this.comboBox_apt5.SelectedIndex = tampapt5 < comboBox_apt5.Items.Count ? tampapt5 : 0;

                        int tampapt6 = Convert.ToInt32("00000" + aptb5[1].ToString() + aptb5[2].ToString() + aptb5[3].ToString(), 2);
                        this.comboBox_apt6.SelectedIndex = tampapt6 < comboBox_apt6.Items.Count ? tampapt6 : 0;

                        // Bits 3, 2 and 1 tick checkBox_apt8, 9 and 10, and bit 0 ticks the team
                        // check box. Example: 181 (10110101) gives apt5 1, apt6 3, apt8 0, apt9 1,
                        // apt10 0 and team 1.
                        int tampapt8 = Convert.ToInt32("0000000" + aptb5[4].ToString(), 2);
                        int tampapt9 = Convert.ToInt32("0000000" + aptb5[5].ToString(), 2);
                        int tampapt10 = Convert.ToInt32("0000000" + aptb5[6].ToString(), 2);
                        int tampaptIST = Convert.ToInt32("0000000" + aptb5[7].ToString(), 2);
                        if (tampapt8 == 1)
                            checkBox_apt8.Checked = true;
                        else
                            checkBox_apt8.Checked = false;
                        if (tampapt9 == 1)
                            checkBox_apt9.Checked = true;
                        else
                            checkBox_apt9.Checked = false;
                        if (tampapt10 == 1)
                            checkBox_apt10.Checked = true;
                        else
                            checkBox_apt10.Checked = false;
                        // A cleared team bit also disables the team combo box; a set bit does not
                        // change its Enabled state here.
                        if (tampaptIST == 1)
                            checkBox_issetteam_apt.Checked = true;
                        else
                        {
                            checkBox_issetteam_apt.Checked = false;
                            comboBox_teamapt.Enabled = false;
                        }

                        // No range check is made here; a value the numeric field rejects throws
                        // and ends the APT decoding.
                        int tampapt14 = Convert.ToInt32(CurrDevice.ParametersDevice["apt_b6"]);
                        numericUpDown_apt7new.Value = tampapt14;

                        // In "apt_b7", bits 7 to 4 tick the red, blue, yellow and green check
                        // boxes in that order. The value is cut to its low eight bits before it is
                        // turned into text.
                        String aptb7 = Convert.ToString((Byte)Convert.ToInt32(CurrDevice.ParametersDevice["apt_b7"]), 2);
                        while (aptb7.Length < 8)
                            aptb7 = aptb7.Insert(0, "0");

                        if (aptb7[0] == '1')
                            checkBox_apt_r1.Checked = true;
                        else
                            checkBox_apt_r1.Checked = false;

                        if (aptb7[1] == '1')
                            checkBox_apt_blue1.Checked = true;
                        else
                            checkBox_apt_blue1.Checked = false;

                        if (aptb7[2] == '1')
                            checkBox_apt_yellow1.Checked = true;
                        else
                            checkBox_apt_yellow1.Checked = false;

                        if (aptb7[3] == '1')
                            checkBox_apt_green1.Checked = true;
                        else
                            checkBox_apt_green1.Checked = false;

                        // Bits 3 to 1 give a mode index; only 0 to 4 are accepted, and anything
                        // higher shows index 0. Bit 0 gives the type index, which falls back to 0
                        // if it is beyond the list.
                        Int32 tampapt18 = Convert.ToInt32("00000" + aptb7[4].ToString() + aptb7[5].ToString() + aptb7[6].ToString(), 2);
                        if (tampapt18 < 5)
                            this.comboBox_regimapt.SelectedIndex = tampapt18;
                        else 
                            this.comboBox_regimapt.SelectedIndex = 0;
                        Int32 tampapt19 = Convert.ToInt32("0000000" + aptb7[7].ToString(), 2);
                        this.comboBox_types_apt.SelectedIndex = tampapt19 < comboBox_types_apt.Items.Count ? tampapt19 : 0;

                        // "apt_b5-2" and "apt_b8" go straight into numeric fields, so a value out
                        // of range throws into the shared catch.
                        int tampapt24 = Convert.ToInt32(CurrDevice.ParametersDevice["apt_b5-2"]);
                        numericUpDown_apt_medlife.Value = tampapt24;
                        Int32 tampapt25 = Convert.ToInt32(CurrDevice.ParametersDevice["apt_b8"]);
                        this.numericUpDown_clips.Value = tampapt25;

                        // In "apt_b9", bits 7 to 5 give the interval index, bits 4 to 2 the value
                        // index and bits 1 and 0 the team index, each falling back to 0 when it is
                        // too large. Example: 0b01001110 gives 2, 3 and 2.
                        String aptb9 = Convert.ToString((Byte)Convert.ToInt32(CurrDevice.ParametersDevice["apt_b9"]), 2);
                        while (aptb9.Length < 8)
                            aptb9 = aptb9.Insert(0, "0");

                        int tampapt30 = Convert.ToInt32("00000" + aptb9[0].ToString() + aptb9[1].ToString() + aptb9[2].ToString(), 2);
                        this.comboBox_intervalapt.SelectedIndex = tampapt30 < comboBox_intervalapt.Items.Count ? tampapt30 : 0;

                        int tampapt31 = Convert.ToInt32("00000" + aptb9[3].ToString() + aptb9[4].ToString() + aptb9[5].ToString(), 2);
                        this.comboBox_val_apt.SelectedIndex = tampapt31 < comboBox_val_apt.Items.Count ? tampapt31 : 0;

                        int tampapt32 = Convert.ToInt32("000000" + aptb9[6].ToString() + aptb9[7].ToString(), 2);
                        this.comboBox_teamapt.SelectedIndex = tampapt32 < comboBox_teamapt.Items.Count ? tampapt32 : 0;

                    }
                    catch (Exception)
                    {
                    }
                    break;
                //ЗАПОЛНЯЕМ ПАНЕЛЬ ДЛЯ CT
                case 4:
                    //панель для КТ перемещается в желаемое место
                    {
                        Point newPosition = new Point(23, 178);
                        groupBox_ct.Location = newPosition;
                    }

                    labelTypeDev.Text = MASstr2[3];
                        this.groupBox_settingbomb.Visible = false;
                        this.groupBox_RepeaterFunction.Visible = false;
                        this.groupBox_apt.Visible = false;

                    this.groupBox_ct.Visible = true;
                    //ПОДГОТАВЛИВАЕМ ТЕКСТОВЫЕ ПОЛЯ

                    String xxs_ = LangConf.LanguageBase["ddconf_ct_pnv"] as string;
                    // A time value that fails is reported in a message box showing the raw stored
                    // value, and the field keeps its previous value; unlike the bomb and APT
                    // fields, no color change is made.
                    try
                    {
                        this.numericUpDown_timect1.Value = Convert.ToInt32(CurrDevice.ParametersDevice["ct_time1"]);
                    }
                    catch (Exception)
                    {
                        if (LangConf.trueload == 1)
                        {
                            MessageBox.Show(xxs_ +
                                             " (ct_time1 = " + CurrDevice.ParametersDevice["ct_time1"].ToString() + ")", LangConf.LanguageBase["texterror"] as string);
                        }
                        else
                            MessageBox.Show("Получены некорректные значения от контрольной точки" +
                                             " (ct_time1 = " + CurrDevice.ParametersDevice["ct_time1"].ToString() + ")", "Ошибка");
                    }
                    try
                    {
                        numericUpDown_timect2.Value = Convert.ToInt32(CurrDevice.ParametersDevice["ct_time2"]);
                    }
                    catch (Exception)
                    {
                        if (LangConf.trueload == 1)
                        {
                            MessageBox.Show(xxs_ +
                                             " (ct_time2 = " + CurrDevice.ParametersDevice["ct_time2"].ToString() + ")", LangConf.LanguageBase["texterror"] as string);
                        }
                        else
                        MessageBox.Show("Получены некорректные значения от контрольной точки" +
                                         " (ct_time2 = " + CurrDevice.ParametersDevice["ct_time2"].ToString() + ")", "Ошибка");
                    }
                    try
                    {
                        numericUpDown_timect3.Value = Convert.ToInt32(CurrDevice.ParametersDevice["ct_time3"]);
                    }
                    catch (Exception)
                    {
                        if (LangConf.trueload == 1)
                        {
                            MessageBox.Show(xxs_ +
                                             " (ct_time3 = " + CurrDevice.ParametersDevice["ct_time3"].ToString() + ")", LangConf.LanguageBase["texterror"] as string);
                        }
                        else
                        MessageBox.Show("Получены некорректные значения от контрольной точки" +
                                         " (ct_time3 = " + CurrDevice.ParametersDevice["ct_time3"].ToString() + ")", "Ошибка");
                    }
                    try
                    {
                        numericUpDown_timect4.Value = Convert.ToInt32(CurrDevice.ParametersDevice["ct_time4"]);
                    }
                    catch (Exception)
                    {
                        if (LangConf.trueload == 1)
                        {
                            MessageBox.Show(xxs_ +
                                             " (ct_time4 = " + CurrDevice.ParametersDevice["ct_time4"].ToString() + ")", LangConf.LanguageBase["texterror"] as string);
                        }
                        else
                        MessageBox.Show("Получены некорректные значения от контрольной точки" +
                                         " (ct_time4 = " + CurrDevice.ParametersDevice["ct_time4"].ToString() + ")", "Ошибка");
                    }
                    

                    //ПОДГОТВИВЛИВАЕМ ФЛАЖКИ
                    String bin7 = Convert.ToString(Convert.ToInt32(CurrDevice.ParametersDevice["ct_dopconf"]), 2);
                    // Adds leading zeros until the text is at least eight characters long. The
                    // value is not cut to a byte, so a larger value gives a longer string.
                    for (int s = 0; s < 8; s++)
                    {
                        if (bin7.Length >= 8)
                            break;
                        else
                            bin7 = bin7.Insert(0, "0");
                    }
                    // The first character of the padded text is taken as a separate status bit.
                    int ctstus = Convert.ToInt32("0000000" + bin7[0].ToString(), 2); //cостояние  0L->РУД или 1L->ПДУ
                    // The first character is replaced with "0", so the number parsed next is the
                    // value without that status bit. Example: 133 ("10000101") gives ctstus 1 and
                    // ctSoundavt 5.
                    bin7 = bin7.Remove(0, 1);
                    bin7 = bin7.Insert(0, "0");

                    int ctSoundavt = Convert.ToInt32(bin7, 2);

                    // These three reads are outside any try, so a value that cannot be converted
                    // throws out of ShowConf.
                    int ct_conf3 = Convert.ToInt32(CurrDevice.ParametersDevice["ct_lives2"]);
                    int ct_conf4 = Convert.ToInt32(CurrDevice.ParametersDevice["ct_lives3"]);
                    int ct_conf5 = Convert.ToInt32(CurrDevice.ParametersDevice["ct_lives4"]);

                    // Each of the four lives fields is set on its own; a value out of range only
                    // triggers a message box with the rejected number.
                    try
                    {
                        numericUpDown_ctlives1.Value = ctSoundavt;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Получены некорректные значения от контрольной точки" +
                                         " (ctlives1 = " + ctSoundavt.ToString() + ")", "Ошибка");
                    }
                    try
                    {
                        numericUpDown_ctlives2.Value = ct_conf3;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Получены некорректные значения от контрольной точки" +
                                         " (ctlives2 = " + ct_conf3.ToString() + ")", "Ошибка");
                    }
                    try
                    {
                        numericUpDown_ctlives3.Value = ct_conf4;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Получены некорректные значения от контрольной точки" +
                                         " (ctlives3 = " + ct_conf4.ToString() + ")", "Ошибка");
                    }
                    try
                    {
                        numericUpDown_ctlives4.Value = ct_conf5;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Получены некорректные значения от контрольной точки" +
                                         " (ctlives4 = " + ct_conf5.ToString() + ")", "Ошибка");
                    }



                    // новый режим Р3
                    if (type_ct == 1)
                    {
                        // With type_ct equal to 1, "ddp5_1" is padded the same way. Character 0 is
                        // a mode bit, characters 1 and 2 give the comboBox_time_R3 index and
                        // characters 3 and 4 give the comboBox_teamct index. Example: 72
                        // ("01001000") gives mode 0, time 2 and team 1.
                        String bin8 = Convert.ToString(Convert.ToInt32(CurrDevice.ParametersDevice["ddp5_1"]), 2);
                        for (int s = 0; s < 8; s++)
                        {
                            if (bin8.Length >= 8)
                                break;
                            else
                                bin8 = bin8.Insert(0, "0");
                        }
                        int ctstust5 = Convert.ToInt32("0000000" + bin8.Substring(0, 1), 2); //1бит -  0L->РУД или 1L->ПДУ
                        int tampTimeCT = Convert.ToInt32("000000" + bin8.Substring(1, 2), 2);
                        int tampTeamCT = Convert.ToInt32("000000" + bin8.Substring(3, 2), 2);

                        // When the ddp5_1 mode bit is 0, the ct_dopconf status bit chooses between
                        // checkBox_ctregim and checkBox_ctregim1 and sets the matching caption on
                        // button_typect. When the mode bit is 1, only checkBox_ctregim3 is ticked.
                        if (ctstust5 == 0)
                        {
                            //РУД
                            if (ctstus == 1)
                            {
                                checkBox_ctregim.Checked = true;
                                checkBox_ctregim1.Checked = false;
                                checkBox_ctregim3.Checked = false;
                                // The LangConf field is replaced with a new Classes.Language
                                // instance before trueload is read, so later code in this form
                                // reads that new instance.
                                LangConf = new Classes.Language();
                                if (LangConf.trueload == 1)
                                {
                                    this.button_typect.Text = LangConf.LanguageBase["button_typect2"] as string;
                                }
                            }
                            else
                            {
                                checkBox_ctregim.Checked = false;
                                checkBox_ctregim3.Checked = false;
                                checkBox_ctregim1.Checked = true;
                                LangConf = new Classes.Language();
                                if (LangConf.trueload == 1)
                                {
                                    this.button_typect.Text = LangConf.LanguageBase["button_typect3"] as string;
                                }
                            }
                        }
                        else
                        {
                            checkBox_ctregim.Checked = false;
                            checkBox_ctregim1.Checked = false;
                            checkBox_ctregim3.Checked = true;
                        }

                        // An index the combo boxes cannot take throws here and is ignored, leaving
                        // the previous selection. If the first assignment fails, the team index is
                        // not set.
                        try
                        {
                            this.comboBox_time_R3.SelectedIndex = tampTimeCT;
                            this.comboBox_teamct.SelectedIndex = tampTeamCT;
                        }
                        catch (Exception)
                        {
                        }

                        this.checkBox_ctregim3.Visible = true;
                    }
                    else
                    {
                        // Without type_ct equal to 1, the third mode box is hidden and only the
                        // ct_dopconf status bit chooses between the two remaining check boxes.
                        this.checkBox_ctregim3.Visible = false;

                        if (ctstus == 1)
                        {
                            //РУД
                            checkBox_ctregim.Checked = true;
                            checkBox_ctregim1.Checked = false;
                        }
                        else
                        {
                            checkBox_ctregim.Checked = false;
                            checkBox_ctregim1.Checked = true;
                        }
                    }
                    
                    break;
            }
        }

        /// <summary>
        /// Ignored while IsWork is set, so the form cannot close in the middle of a translator
        /// exchange. Otherwise it sets is_exit, starts a one-shot timer and calls Close.
        /// </summary>
        private void labelExit_Click(object sender, EventArgs e)
        {
            if (IsWork == true)
            {
                return;
            }
            is_exit = 1;
            // A Windows Forms timer raises Tick on the UI thread, here about 100 ms after the
            // Close call below has been made.
            System.Windows.Forms.Timer timerClose = new System.Windows.Forms.Timer();
            timerClose.Tick += new EventHandler(timerClose_Tick);
            timerClose.Interval = 100;
            timerClose.Start();
            // IsWork is false whenever this line is reached, so is_exit is 2 before Close runs,
            // and the timer tick calls Close once more.
            if (IsWork == false)
            {
                is_exit = 2;
            }
            this.Close();
        }
        /// <summary>
        /// The timer is stopped and disposed at once, so this handler runs only once for each exit
        /// click. If is_exit is 2, Close is called again, and an exception from it is ignored.
        /// </summary>
        private void timerClose_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer timerSender = sender as System.Windows.Forms.Timer;
            if (timerSender != null)
            {
                timerSender.Stop();
                timerSender.Dispose();
            }
            try
            {
                if (is_exit == 2)
                {
                    try
                    {
                        this.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
                // This path shows a language-translated error box and then tries to close again;
                // it runs only if something outside the inner try throws.
                Classes.LangReplace la = new LangReplace(this.LangConf);
                MessageBox.Show(la.replace("Ошибка К-21"), la.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                try
                {
                    this.Close();
                }
                catch (Exception)
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Closes the translator's serial port while the form closes, if the port exists and is
        /// open. Any exception from Close is swallowed, so closing the form goes on.
        /// </summary>
        private void ConfOptionDeviceForm_FormClosing(object sender, FormClosingEventArgs e)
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
    }
}
