/*
 * Event handlers and helpers for a Windows Forms dialog that configures auxiliary devices. It
 * sends commands through the shared MyTranslator object, always under a lock on that object, and
 * skips them while IsWork is true. It checks typed addresses against a range that depends on the
 * device type. It keeps device names in OptionDeviceNames under keys of the form "type-id", rewrites the
 * names file after each change, then rebuilds the list and reselects the device. The rest toggles
 * control visibility for the selected mode and pushes the control-point type flag to the
 * translator. Captions come from LangConf when trueload is 1, otherwise from built-in Russian
 * defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Classes;

namespace RenveRio
{
    public partial class ConfOptionDeviceForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sends a two-parameter set command and retries up to five times. An attempt counts only
        /// when SetCommand returns a non-negative value and OpDevConf[0] and OpDevConf[1] on the
        /// device object then equal param1 and param2. For example, if the values first match on
        /// the third attempt, the method returns 0 after three calls; if no attempt matches, it
        /// returns -1.
        /// </summary>
        private int Set2ParamInOptionDevice(
            DeviceInfo CurrDeviceD, CommandInfo set, CommandInfo get,
            int serial, int param1, int param2)
        {

            int re = -1;

            for (int i = 0; i < 5; i++)
            {
                // The read-back values are taken from CurrDeviceD after each call, so a stale or
                // mismatching OpDevConf causes another attempt even when SetCommand reports
                // success.
                if (MyTranslator.SetCommand(
                    CurrDeviceD,
                    set,
                    get,
                    serial, param1, param2) >= 0 && Convert.ToInt32(CurrDeviceD.OpDevConf[0]) == (param1)
                    && Convert.ToInt32(CurrDeviceD.OpDevConf[1]) == (param2))
                {
                    re = 0;
                    break;
                }

            }
            return re;
        }




        #region Обработчики событий

        /// <summary>
        /// Respawn is ignored while IsWork is set. The lock on MyTranslator keeps this call from
        /// interleaving with other code that locks the same object.
        /// </summary>
        private void ToolStripMenuItem_Respawn_Click(object sender, EventArgs e)
        {


            if (this.IsWork)
                return;

            lock (this.MyTranslator)
            {
                this.MyTranslator.Respawn();
            }

        }

        /// <summary>
        /// The frequency-band menu item is visible only while at least one item is selected or
        /// checked. The check runs on click, so a keyboard selection change does not update it.
        /// </summary>
        private void listViewManager_Click(object sender, EventArgs e)
        {
            if (this.listViewManager.SelectedItems.Count > 0 || this.listViewManager.CheckedItems.Count > 0)
            {
                this.ChangeFrequencyBandToolStripMenuItem.Visible = true;
            }
            else
            {
                this.ChangeFrequencyBandToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Does nothing while IsWork is set or when nothing is selected. Indication uses only the
        /// first selected item.
        /// </summary>
        private void toolStripMenuItemIndecation_Click(object sender, EventArgs e)
        {
            if (this.IsWork)
                return;

            if (this.listViewManager.SelectedItems.Count == 0)
                return;

            OptionDeviceInfo CurrDevice = this.listViewManager.SelectedItems[0].Tag as OptionDeviceInfo;
            // A fresh DeviceInfo carrying only the Id is passed, so Indicate gets the address of
            // the selected device and default values for every other field.
            DeviceInfo Indic = new DeviceInfo();
            Indic.Id = CurrDevice.Id;
            lock (this.MyTranslator)
            {
                this.MyTranslator.Indicate(Indic);
            }
        }

        /// <summary>
        /// Validates the typed address on every keystroke. Type 4 devices accept 70..79; all other
        /// types accept 1..64. For example, "75" is accepted for type 4 but rejected for type 2,
        /// and "0" is rejected for every type.
        /// </summary>
        private void textBoxID_TextChanged(object sender, EventArgs e)
        {
            if (this.IsWork)
                return;

            if (this.listViewManager.SelectedItems.Count == 0)
                return;

            OptionDeviceInfo CurrDevice = this.listViewManager.SelectedItems[0].Tag as OptionDeviceInfo;
            bool IsBad = false;

            int NewAdress = 0;
            try
            {
                // Convert.ToInt32 throws on empty, non-numeric or out-of-range text. IsBad is then
                // set and NewAdress stays 0, which also fails both range checks below.
                NewAdress = Convert.ToInt32(this.textBoxID.Text);

            }
            catch (Exception)
            {

                IsBad = true;
            }

            if (CurrDevice.TypeDevice == 4)
            {
                if (NewAdress < 70 || NewAdress > 79)
                {
                    IsBad = true;
                }
            }
            else
            {
                if (NewAdress > 64 || NewAdress < 1)
                {
                    IsBad = true;
                }
            }

            // A bad value turns the box red. The send button is disabled only for types other than
            // 4, so for type 4 it keeps whatever state it had.
            if (IsBad)
            {
                this.textBoxID.BackColor = Color.Red;
                if (CurrDevice.TypeDevice != 4)
                {
                    this.buttonSendToTranlator.Enabled = false;
                }

            }
            else
            {
                // A valid value restores the white background and always re-enables the send
                // button.
                this.textBoxID.BackColor = Color.White;
                this.buttonSendToTranlator.Enabled = true;
            }
        }



        /// <summary>
        /// Запись доп устройства
        /// </summary>
        private int SetParametersBomb(OptionDeviceInfo CurrDevice, OptionDeviceInfo NewDevice)
        {
            return 0;
        }

        /// <summary>
        /// Изменении значения сирены
        /// </summary>
        private void numericUpDown_siren_ValueChanged(object sender, EventArgs e)
        {

            // A siren value of 0 shows the "always" caption; any other value shows the seconds
            // unit. The localized strings are used only when the language base loaded (trueload is
            // 1).
            string[] forml = new string[2];

            if (LangConf.trueload == 1)
            {
                forml[0] = LangConf.LanguageBase["label_sirenlab_vsegda"] as string;
                forml[1] = LangConf.LanguageBase["label9"] as string;
            }
            else
            {
                forml[0] = "Всегда";
                forml[1] = "сек.";
            }

            if (this.numericUpDown_siren.Value == 0)
                this.label_sirenlab.Text = forml[0];
            else
                this.label_sirenlab.Text = forml[1];


        }

        /// <summary>
        /// Checking the event-type box disables the whole groupBox_kub group; unchecking it enables
        /// the group again.
        /// </summary>
        private void checkBox_typeevent_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_typeevent.Checked)
            {
                this.groupBox_kub.Enabled = false;

            }

            else
            {
                this.groupBox_kub.Enabled = true;
            }
        }

        /// <summary>
        /// Получить доступные COM порты
        /// </summary>
        private int[] GetComPorts()
        {
            // Port names are turned into numbers by stripping "COM", so "COM3" gives 3. A name
            // that does not parse throws before Add and is left out. Each port's exception is
            // swallowed inside the loop, so one failing port does not stop the others.
            ArrayList comports = new ArrayList();
            SerialPort comtemp;
            int[] MASScom = null;

            try
            {

                foreach (var z in SerialPort.GetPortNames())
                {
                    try
                    {
                        comtemp = new SerialPort(z);

                        // The number is added before the open attempt, so the list holds every
                        // port whose name parses, whatever the open attempt does.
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

                // Unboxes the collected numbers into an int array, in the order GetPortNames
                // returned them.
                MASScom = new int[comports.Count];
                for (int i = 0; i < comports.Count; i++)
                {
                    MASScom[i] = Convert.ToInt32(comports[i]);
                }

            }
            catch (Exception)
            {

            }

            // Returns null only if an exception escapes the loop before the array is allocated;
            // with no ports it returns an empty array.
            return MASScom;
        }


        /// <summary>
        /// Выделить устройство в списке
        /// </summary>
        /// <param name="SelDevice">устройство</param>
        private void ListViewSelect(DeviceInfo SelDevice)
        {

            // Selects the first list item whose tagged device has the same Serial, then stops. A
            // null argument returns at once. Any exception, such as an item whose Tag is not a
            // DeviceInfo, is swallowed and the selection is left as it is.
            try
            {
                if (SelDevice == null)
                    return;
                foreach (var z in this.listViewManager.Items)
                {
                    if (((z as ListViewItem).Tag as DeviceInfo).Serial == SelDevice.Serial)
                    {
                        (z as ListViewItem).Selected = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {

            }


        }

        /// <summary>
        /// Переименование доп.устройства
        /// </summary>
        private void RenameDDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Names are stored under the key TypeDevice + "-" + Id; for example, type 2 with Id 15
            // gives "2-15". The dialog opens pre-filled with the stored name, or empty when none
            // exists.
            RenameForm Rename_fr = null;
            try
            {
                if (this.listViewManager.SelectedItems.Count == 0)
                    return;
                OptionDeviceInfo CurrDevice = this.listViewManager.SelectedItems[0].Tag as OptionDeviceInfo;

                if (this.OptionDeviceNames.ContainsKey((CurrDevice.TypeDevice) + "-" + CurrDevice.Id.ToString()))
                {
                    Rename_fr = new RenameForm(this.OptionDeviceNames[(CurrDevice.TypeDevice) + "-" + CurrDevice.Id.ToString()].ToString());
                }
                else
                {
                    Rename_fr = new RenameForm("");
                }

                Rename_fr.ShowDialog();


                // An empty name ends the rename with nothing changed.
                if (Rename_fr.textBox_name.Text == "")
                    return;

                // The reset text deletes the device's entry instead of storing that text as a
                // name. The file is then rewritten and the list refreshed, just as after a normal
                // rename.
                if (Rename_fr.textBox_name.Text == "=== reset name ===")
                {
                    this.OptionDeviceNames.Remove((CurrDevice.TypeDevice) + "-" + CurrDevice.Id);

                    //обновляем файл имен
                    string[] dat_array = new string[this.OptionDeviceNames.Count];
                    // Writes one line per entry as key|name, for example "2-15|Bomb A".
                    // File.WriteAllLines replaces the whole file at conf\names\optiondev.dat under
                    // the startup folder, in UTF-8.
                    for (int i = 0; i < this.OptionDeviceNames.Count; i++)
                    {
                        string AdrName = this.OptionDeviceNames.GetKey(i).ToString();
                        string BandName = this.OptionDeviceNames.GetByIndex(i).ToString();
                        string ALLData = AdrName + "|" + BandName;
                        dat_array[i] = ALLData;
                    }
                    File.WriteAllLines(Application.StartupPath + "\\conf\\names\\optiondev.dat", dat_array, Encoding.UTF8);
                    //после чего обновлем список на экране
                    this.UpdListVew(this.MassDevices, 1);
                    // The device is reselected by Serial once the list has been rebuilt.
                    this.ListViewSelect(CurrDevice);
                    return;
                }

                //проверяем не повторяет ли имя других имен полос
                int check_err = 0;
                DialogResult dres = DialogResult.No;
                for (int i = 0; i < this.OptionDeviceNames.Count; i++)
                {
                    string BandName = this.OptionDeviceNames.GetByIndex(i).ToString();
                    string AdrName = this.OptionDeviceNames.GetKey(i).ToString();
                    if (Rename_fr.textBox_name.Text == BandName)
                    {
                        if (AdrName == (CurrDevice.TypeDevice) + "-" + CurrDevice.Id)
                        {
                            check_err = 2;
                        }
                        else
                        {
                            string[] forml = new string[2];
                            if (LangConf.trueload == 1)
                            {
                                forml[0] = LangConf.LanguageBase["renameod_MessageBox1"] as string;
                                forml[1] = LangConf.LanguageBase["renameod_MessageBox2"] as string;
                            }
                            else
                            {
                                forml[0] = "Доп.устройство с таким именем уже присутствует! Вы хотите переименовать текущее доп.устройство (с предыдущего устройства это имя сбросится)?";
                                forml[1] = "Предупреждение";
                            }
                            // The question is shown once for each other entry holding the name,
                            // and only the last answer stays in dres.
                            dres = MessageBox.Show(forml[0], forml[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            check_err = 1;
                        }
                    }
                }

                if (check_err == 1)
                {
                    if (dres == DialogResult.Yes)
                    {
                        // After a Yes, entries holding the name are removed so it ends up under
                        // this device's key only. The indexer then adds the key or replaces its
                        // value.
                        for (int i = this.OptionDeviceNames.Count - 1; i >= 0; i--)
                        {
                            if (this.OptionDeviceNames.GetByIndex(i).ToString() == Rename_fr.textBox_name.Text)
                            {
                                this.OptionDeviceNames.RemoveAt(i);
                            }
                        }
                        this.OptionDeviceNames[(CurrDevice.TypeDevice) + "-" + CurrDevice.Id] = Rename_fr.textBox_name.Text;
                    }
                    else
                    {
                        // A No answer leaves the names and the file untouched.
                        return;
                    }
                }
                else
                {
                    // Re-entering the current name returns before any write, so the file is not
                    // rewritten.
                    if (check_err == 2)
                        return;

                    this.OptionDeviceNames[(CurrDevice.TypeDevice) + "-" + CurrDevice.Id] = Rename_fr.textBox_name.Text;
                }

                //обновляем файл имен
                string[] data_array = new string[this.OptionDeviceNames.Count];
                // Same key|name format and the same full rewrite as in the reset branch.
                for (int i = 0; i < this.OptionDeviceNames.Count; i++)
                {
                    string AdrName = this.OptionDeviceNames.GetKey(i).ToString();
                    string BandName = this.OptionDeviceNames.GetByIndex(i).ToString();
                    string ALLData = AdrName + "|" + BandName;
                    data_array[i] = ALLData;
                }
                File.WriteAllLines(Application.StartupPath + "\\conf\\names\\optiondev.dat", data_array, Encoding.UTF8);
                //после чего обновлем список на экране
                this.UpdListVew(this.MassDevices, 1);
                this.ListViewSelect(CurrDevice);



            }
            catch (Exception)
            {
                // Any failure, including a failed file write, shows this fixed message. OptionDeviceNames may
                // already have been changed in memory by then.
                MessageBox.Show("Не получилось переименовать доп.устройство", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (Rename_fr != null)
                    Rename_fr.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// The three mode check boxes exclude each other. Checking one clears the other two, while
        /// clearing one changes nothing, so all three may end up clear. The handlers act only on
        /// Checked == true, so the cascaded unchecks do not loop.
        /// </summary>
        private void checkBox_ctregim_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_ctregim.Checked)
            {
                this.checkBox_ctregim1.Checked = false;
                this.checkBox_ctregim3.Checked = false;
            }
        }

        private void checkBox_ctregim1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_ctregim1.Checked)
            {
                this.checkBox_ctregim.Checked = false;
                this.checkBox_ctregim3.Checked = false;
            }
        }

        private void checkBox_ctregim3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_ctregim3.Checked)
            {
                this.checkBox_ctregim.Checked = false;
                this.checkBox_ctregim1.Checked = false;
            }

        }

        private void ToolStripMenuItem_SaveAsTemplate_Click(object sender, EventArgs e)
        {

        }

        private void groupBox_apt_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Index 0, and no selection (-1), shows the standard panels. The team combo is then
        /// enabled only if checkBox_issetteam_apt is checked. Any index above 0 hides those panels,
        /// shows panel_dregapt and enables the team combo.
        /// </summary>
        private void comboBox_regimapt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox_regimapt.SelectedIndex > 0)
            {
                this.panel_dregapt.Visible = true;
                this.panel2.Visible = false;
                this.panel5.Visible = false;
                this.panel3.Visible = false;
                this.panel4.Visible = false;

                // Captions for label38: [0] time, [1] lives taken, [2] lives added. They come from
                // the language base when it loaded, otherwise from the Russian defaults.
                string[] formr = new string[3];
                if (LangConf.trueload == 1)
                {
                    formr[0] = LangConf.LanguageBase["comboBox_regimapt_tl_codf1"] as string;
                    formr[1] = LangConf.LanguageBase["comboBox_regimapt_tl_codf2"] as string;
                    formr[2] = LangConf.LanguageBase["comboBox_regimapt_tl_codf3"] as string;
                }
                else
                {
                    formr[0] = "Время, сек.";
                    formr[1] = "Отнимает жизней";
                    formr[2] = "Прибавляет жизней";
                }
        

                this.comboBox_teamapt.Enabled = true;

                // Indexes 2 to 4 hide the lives and team controls and show the type selector.
                // Index 2 also hides the value field. Index 3 labels the value as lives taken,
                // index 4 as lives added.
                if (this.comboBox_regimapt.SelectedIndex > 1)
                {
                    this.panel_liveapt.Visible = false;
                    this.comboBox_teamapt.Visible = false;
                    this.label35.Visible = false;
                    this.checkBox_issetteam_apt.Visible = false;
                    this.label37.Visible = true;
                    this.comboBox_types_apt.Visible = true;
                    if (this.comboBox_regimapt.SelectedIndex == 2)
                    {
                        this.label38.Visible = false;
                        this.comboBox_val_apt.Visible = false;

                    }
                    else
                    {
                        this.label38.Visible = true;
                        this.comboBox_val_apt.Visible = true;
                        switch (this.comboBox_regimapt.SelectedIndex)
                        {

                            case 3:
                                this.label38.Text = formr[1];
                                break;
                            case 4:
                                this.label38.Text = formr[2];
                                break;
                        }
                    }
                       
                }
                else
                {
                    // Index 1 shows the lives panel and the team combo, and labels the value as
                    // time in seconds. The team checkbox stays hidden.
                    this.panel_liveapt.Visible = true;
                    this.comboBox_teamapt.Visible = true;
                    this.label35.Visible = true;
                    this.checkBox_issetteam_apt.Visible = false;
                    this.label37.Visible = false;
                    this.comboBox_types_apt.Visible = false;
                    this.label38.Visible = true;
                    this.comboBox_val_apt.Visible = true;
                    this.label38.Text = formr[0];
                }

            }
            else
            {
                this.panel_dregapt.Visible = false;
                this.panel2.Visible = true;
                this.panel5.Visible = true;
                this.panel3.Visible = true;
                this.panel4.Visible = true;
                this.label35.Visible = true;
                this.comboBox_teamapt.Visible = true;
                this.checkBox_issetteam_apt.Visible = true;
                this.panel_liveapt.Visible = true;
                if (this.checkBox_issetteam_apt.Checked)
                {
                    this.comboBox_teamapt.Enabled = true;
                }
                else
                {
                    this.comboBox_teamapt.Enabled = false;
                }

            }
        }

        /// <summary>
        /// The team combo is usable only while this box is checked. The mode handler applies the
        /// same rule when it switches back to index 0.
        /// </summary>
        private void checkBox_issetteam_apt_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_issetteam_apt.Checked)
            {
                this.comboBox_teamapt.Enabled = true;
            }
            else
            {
                this.comboBox_teamapt.Enabled = false;
            }
        }

        /// <summary>
        /// Choosing the first bomb type clears checkBox_liveisk; other types leave it as it is.
        /// </summary>
        private void comboBox_LbombType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox_LbombType.SelectedIndex == 0)
                this.checkBox_liveisk.Checked = false;

        }

        /// <summary>
        /// Same exclusion as the other checkBox_ctregim3 handler; checking the third box clears the
        /// first two.
        /// </summary>
        private void checkBox_ctregim3_CheckedChanged_1(object sender, EventArgs e)
        {
            if (this.checkBox_ctregim3.Checked)
            {
                this.checkBox_ctregim1.Checked = false;
                this.checkBox_ctregim.Checked = false;
            }
        }

        /// <summary>
        /// Flips type_ct between 0 and 1. Switching to 1 shows checkBox_ctregim3 together with the
        /// R3 time and team controls; switching to 0 hides them. The hard-coded button caption is
        /// replaced by the localized one when the language base is loaded.
        /// </summary>
        private void button_typect_Click(object sender, EventArgs e)
        {
            if (type_ct == 0)
            {
                this.type_ct = 1;

                this.button_typect.Text = "Точка с двумя режимами";
                this.checkBox_ctregim3.Visible = true;

                // LangConf is rebuilt on every click before the localized captions are read.
                LangConf = new Language();
                if (LangConf.trueload == 1)
                {
                    this.button_typect.Text = LangConf.LanguageBase["button_typect2"] as string;
                    this.checkBox_ctregim.Text = LangConf.LanguageBase["checkBox_ctregim"] as string;
                    this.checkBox_ctregim1.Text = LangConf.LanguageBase["checkBox_ctregim1"] as string;
                    this.checkBox_ctregim3.Text = LangConf.LanguageBase["checkBox_ctregim3"] as string;
                }



                this.label42.Visible = true;
                this.comboBox_time_R3.Visible = true;
                this.label43.Visible = true;
                this.label44.Visible = true;
                this.comboBox_teamct.Visible = true;

            }
            else
            {
                this.type_ct = 0;

                this.button_typect.Text = "Точка с трёмя режимами";
                this.checkBox_ctregim3.Visible = false;

                LangConf = new Language();
                if (LangConf.trueload == 1)
                {
                    this.button_typect.Text = LangConf.LanguageBase["button_typect3"] as string;
                    // In this branch checkBox_ctregim1 takes the "checkBox_ctregim" string and
                    // checkBox_ctregim takes "checkBox_ctregim3", unlike the key-to-box mapping
                    // used when switching to 1.
                    this.checkBox_ctregim1.Text = LangConf.LanguageBase["checkBox_ctregim"] as string;
                    this.checkBox_ctregim.Text = LangConf.LanguageBase["checkBox_ctregim3"] as string;
                  
                }
                
           

                this.label42.Visible = false;
                this.comboBox_time_R3.Visible = false;
                this.label43.Visible = false;
                this.label44.Visible = false;
                this.comboBox_teamct.Visible = false;

            }
            // Both branches finish by copying the new type_ct value to the translator.
            this.MyTranslator.type_ct = this.type_ct;
        }

        /// <summary>
        /// On explicit disposal this frees the designer's components container before the base form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
