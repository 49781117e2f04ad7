/*
 * Restores default settings on devices from the configuration form and shows a device's Milage
 * value, all through the shared MyTranslator object, which every call here locks before using. A
 * single selected device gets a confirmed write of defaults. Checked devices go through
 * RestoreDefaultGroup instead: a first write pass, a retry pass for failures, a final check
 * against the defaults, and an offer to start the whole run again. Devices grouped with a checked
 * device but not checked themselves get some of the default fields by a separate write. Every
 * handler catches all exceptions and shows a localized error code.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace RenveRio
{
    /// <summary>
    /// Класс формы конфигурирования, наследует Form.
    /// </summary>
    public partial class FormDevice : System.Windows.Forms.Form
    {
        #region Private Methods

        /// <summary>
        /// Asks the translator for the selected device's Milage and swaps the button for a text
        /// label when a value comes back; with nothing selected, SelectedItems[0] throws and the
        /// catch shows error K-30.
        /// </summary>
        private void button_Milage_Click(object sender, EventArgs e)
        {
            try
            {
                // The ListViewItem Tag carries the DeviceInfo object; OprosCommand is expected to
                // fill dev.Milage on this same object.
                Classes.DeviceInfo dev = listViewManager.SelectedItems[0].Tag as Classes.DeviceInfo;
                int statusOprosaMilage = -1;
                // Locking MyTranslator keeps this exchange from interleaving with the other locked
                // calls on the same translator object.
                lock (MyTranslator)
                {
                    statusOprosaMilage = MyTranslator.OprosCommand(dev, null, Classes.CommandInfo.CheckHowworkedRes);
                }
                // A negative status means the query failed, and the form is left as it was.
                if (statusOprosaMilage >= 0)
                {
                    // A Milage of -1 or below is treated as having no value: the button stays
                    // visible and the label is cleared and hidden.
                    if (dev.Milage > -1)
                    {

                        button_Milage.Visible = false;

                        // When LangConf.trueload is 1, text comes from the LanguageBase keys;
                        // otherwise the built-in Russian strings are used. The same pattern
                        // appears throughout the file.
                        if (LangConf.trueload == 1)
                        { label_milage.Text = (LangConf.LanguageBase["label_milage1"] as string) + dev.Milage.ToString() + LangConf.LanguageBase["label_milage2"]; }
                        else { label_milage.Text = "Пробег: " + dev.Milage.ToString() + " ч."; }


                        label_milage.Visible = true;
                        ToolStripMenuItem_restore_the_default.Enabled = true;
                    }
                    else
                    {
                        // In both branches the restore-defaults menu item ends up enabled once the
                        // query succeeds.
                        button_Milage.Visible = true;
                        ToolStripMenuItem_restore_the_default.Enabled = true;
                        label_milage.Text = "";
                        label_milage.Visible = false;
                    }
                }
            }
            catch (Exception)
            {
                // LangReplace maps the fixed Russian error text through LangConf, so the shown
                // code K-30 tells this handler apart from the others.
                Classes.LangReplace repLang = new Classes.LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(repLang.replace("Ошибка К-30"), repLang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks every list item and switches the form into group-editing mode, so later edits and
        /// RestoreDefaultGroup act on all devices.
        /// </summary>
        private void ToolStripMenuItem_SelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty list the loop does nothing, but the group-mode flags and controls
                // below are still set.
                for (int i = 0; i < listViewManager.Items.Count; i++)
                {
                    listViewManager.Items[i].Checked = true;
                }
                // is_group_setting_change = 1 marks that group settings are being edited.
                is_group_setting_change = 1;
                // change_norobr is set to 1 only around TypicalActionsForGroupSettingNew and reset
                // to 0 afterwards, so that state holds only during that call.
                change_norobr = 1;
                TypicalActionsForGroupSettingNew();
                change_norobr = 0;

                // Enables editing, saving as a template and the Deselect item, which gives a way
                // back out of the full selection.
                tabControl_set.Enabled = true;
                ToolStripMenuItem_SaveAsTemplate.Enabled = true;
                ToolStripMenuItem_Deselect.Visible = true;

            }
            catch (Exception)
            {
                Classes.LangReplace repLang = new Classes.LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(repLang.replace("Ошибка К-31"), repLang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Only the check boxes are cleared here; the group flags and controls enabled by SelectAll
        /// are left as they are.
        /// </summary>
        private void ToolStripMenuItem_Deselect_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < listViewManager.Items.Count; i++)
                {
                    listViewManager.Items[i].Checked = false;
                }
            }
            catch (Exception)
            {
                Classes.LangReplace repLang = new Classes.LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(repLang.replace("Ошибка К-32"), repLang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes default settings to every checked device of TypeDevice 1 and reports errors.
        /// Progress is shown on panelPIn. After a failed run the user may choose Yes, and the
        /// method then calls itself again, so each retry is a full new run over the checked items.
        /// </summary>
        private void RestoreDefaultGroup()
        {
            try
            {
                // ErDevice collects the comma-separated names of devices that still fail in the
                // second pass, for the error message.
                string ErDevice = "";
                Classes.GunConf t;
                int status = 0;
                // NewDevices queues the devices whose first write or check failed, so the second
                // pass retries only those.
                ArrayList NewDevices = new ArrayList();

                // CheckedItems is read again on each step, so its count also drives the progress
                // width below.
                for (int i = 0; i < listViewManager.CheckedItems.Count; i++)
                {
                    Classes.DeviceInfo curDevice = listViewManager.CheckedItems[i].Tag as Classes.DeviceInfo;
                    // Only devices with TypeDevice 1 are written; others only move the progress
                    // bar.
                    if (curDevice.TypeDevice == 1)
                    {

                        // GetDeviceForRestoreDefault always builds a new object in the shown code,
                        // so the null branch below is not taken with it as written.
                        Classes.DeviceInfo DeviceDef = GetDeviceForRestoreDefault(curDevice);

                        if (DeviceDef == null)
                        {
                            status = -1;
                            continue;
                        }

                        // A positive GroupForMultiGamer means the device is linked to others.
                        // Their shared fields are pushed first, while curDevice still holds its
                        // old ConfByte for the bit copy below.
                        if (curDevice.GroupForMultiGamer > 0)
                        {

                            DeviceDef.Slips = 0;

                            //если принадлежит к группе, то ищем связанные с ним устройства и обновляем их параметры
                            for (int i1 = 0; i1 < MassDevices.Count; i1++)
                            {
                                Classes.DeviceInfo dev1 = MassDevices[i1] as Classes.DeviceInfo;
                                // Picks other devices in MassDevices with a non-zero TypeDevice,
                                // the same group number and a different Serial.
                                if (dev1.TypeDevice != 0
                                    && dev1.GroupForMultiGamer == curDevice.GroupForMultiGamer
                                    && dev1.Serial != curDevice.Serial)
                                {

                                    int flag1 = 0;

                                    // Linked devices that are themselves checked are skipped here,
                                    // because the outer loop will give them the full default set.
                                    for (int i2 = 0; i2 < listViewManager.CheckedItems.Count; i2++)
                                    {
                                        if ((listViewManager.CheckedItems[i2].Tag as Classes.DeviceInfo).Serial == dev1.Serial) { flag1 = 1; break; }
                                    }

                                    if (flag1 == 0)
                                    {

                                        // The write goes to a copy, so dev1 keeps its old values,
                                        // and SetDeviceConfg gets both the current and the target
                                        // state.
                                        Classes.DeviceInfo localCurrentDevice1 = GetCopyObjDeviceInfo(dev1);

                                        // Only these eight fields are taken from the defaults;
                                        // every other setting of the linked device keeps its own
                                        // value.
                                        localCurrentDevice1.HitsToDeath = DeviceDef.HitsToDeath;
                                        localCurrentDevice1.Id_Team = DeviceDef.Id_Team;
                                        localCurrentDevice1.TimeOffWithoutABandage = DeviceDef.TimeOffWithoutABandage;
                                        localCurrentDevice1.TimerRespawn = DeviceDef.TimerRespawn;
                                        localCurrentDevice1.TimeShock = DeviceDef.TimeShock;
                                        localCurrentDevice1.TimeKill = DeviceDef.TimeKill;
                                        localCurrentDevice1.TimeInvulnerability = DeviceDef.TimeInvulnerability;
                                        localCurrentDevice1.RecoveryAfterResuscitation = DeviceDef.RecoveryAfterResuscitation;

                                        // Formats the ConfByte as an 8-character binary string,
                                        // padded with zeros on the left, so that index 0 is bit 7
                                        // and index 4 is bit 3.
                                        string bin1 = Convert.ToString((byte)(localCurrentDevice1.ConfByte), 2);
                                        for (int ii1 = bin1.Length; ii1 < 8; ii1++)
                                        {
                                            bin1 = bin1.Insert(0, "0");
                                        }

                                        string bin2 = Convert.ToString((byte)(curDevice.ConfByte), 2);
                                        for (int ii2 = bin2.Length; ii2 < 8; ii2++)
                                        {
                                            bin2 = bin2.Insert(0, "0");
                                        }

                                        // Replaces bit 7 of the linked copy with bit 7 of
                                        // curDevice's current ConfByte, not with the default's.
                                        bin1 = bin1.Remove(0, 1);
                                        bin1 = bin1.Insert(0, bin2[0].ToString());

                                        // Bit 3 is copied the same way. Example: the copy holds 1
                                        // ("00000001") and curDevice holds 136 ("10001000"); after
                                        // both swaps the string is "10001001", which parses to
                                        // 137.
                                        bin1 = bin1.Remove(4, 1);
                                        bin1 = bin1.Insert(4, bin2[4].ToString());

                                        // Parses the spliced string back as base 2; the other six
                                        // bits of the linked device are unchanged.
                                        localCurrentDevice1.ConfByte = Convert.ToInt32(bin1, 2);

                                        int status1 = 0;

                                        // The lock is held during the whole write, which also
                                        // updates panelPIn and labelInfo.
                                        lock (MyTranslator)
                                        {
                                            status1 = MyTranslator.SetDeviceConfg(dev1, localCurrentDevice1, panelPIn, labelInfo);
                                        }
                                        if (status1 == 0) // Все отлично передалось.
                                        {
                                            dev1 = localCurrentDevice1;
                                        }
                                        else
                                        {
                                            // After a failed write it waits 150 ms and tries once
                                            // more; a second failure sets status to -1, which
                                            // later adds the group-error text to the message.
                                            System.Threading.Thread.Sleep(150);
                                            lock (MyTranslator)
                                            {
                                                status1 = MyTranslator.SetDeviceConfg(dev1, localCurrentDevice1, panelPIn, labelInfo);
                                            }
                                            if (status1 == 0) // Все отлично передалось.
                                            {
                                                dev1 = localCurrentDevice1;
                                            }
                                            else
                                            {
                                                status = -1;
                                            }
                                        }
                                    }
                                }
                            }

                        }//конец изменений для связанного устройства

                        // The lock also covers the ComparisonDevices check and the MassDevices
                        // update, so they run in one step with the write.
                        int OprosStatus;
                        lock (MyTranslator)
                        {
                            OprosStatus = MyTranslator.SetDeviceConfg(curDevice, DeviceDef, panelPIn, labelInfo);
                            // A successful write still counts as a failure if ComparisonDevices
                            // returns -1 for the defaults against curDevice.
                            if (ComparisonDevices(DeviceDef, curDevice) == -1) { OprosStatus = -1; }

                            // Failed devices are queued in NewDevices for the retry pass rather
                            // than retried at once.
                            if (OprosStatus < 0)
                            {
                                NewDevices.Add(curDevice);

                            }
                            else
                            {
                                // On success, the matching MassDevices entry is found by Serial,
                                // and three fields are copied into it and into its Povjazka.
                                for (int i1 = 0; i1 < MassDevices.Count; i1++)
                                {
                                    if ((MassDevices[i1] as Classes.DeviceInfo).Serial == curDevice.Serial)
                                    {
                                        // With no Povjazka the search stops and the entry is left
                                        // unchanged, because the copies below would dereference
                                        // it.
                                        if ((MassDevices[i1] as Classes.DeviceInfo).Povjazka == null) { break; }

                                        (MassDevices[i1] as Classes.DeviceInfo).SecureProtocol = DeviceDef.SecureProtocol;
                                        (MassDevices[i1] as Classes.DeviceInfo).TimeInvulnerability = DeviceDef.TimeInvulnerability;
                                        (MassDevices[i1] as Classes.DeviceInfo).TimeKill = DeviceDef.TimeKill;
                                        (MassDevices[i1] as Classes.DeviceInfo).Povjazka.SecureProtocol = DeviceDef.SecureProtocol;
                                        (MassDevices[i1] as Classes.DeviceInfo).Povjazka.TimeInvulnerability = DeviceDef.TimeInvulnerability;
                                        (MassDevices[i1] as Classes.DeviceInfo).Povjazka.TimeKill = DeviceDef.TimeKill;
                                        break;
                                    }

                                }
                            }
                        }
                    }

                    // Progress uses integer division. Example: panelPOut 300 wide with 4 checked
                    // items gives steps of 75, so widths of 75, 150, 225 and 300; with 100 and 3
                    // items the last width is 99.
                    panelPIn.Width = (i + 1) * (panelPOut.Width / listViewManager.CheckedItems.Count);
                    // DoEvents lets the form repaint the progress bar and label during this
                    // synchronous loop.
                    System.Windows.Forms.Application.DoEvents();

                }




                int er = 0;
                // The retry block is entered when something was queued or when status is negative;
                // with an empty queue only the message part below runs.
                if (NewDevices.Count > 0 || status < 0)
                {
                    // Each queued device gets exactly one more write, with a freshly built set of
                    // defaults.
                    for (int i = 0; i < NewDevices.Count; i++)
                    {
                        Classes.DeviceInfo curDevice = NewDevices[i] as Classes.DeviceInfo;
                        if (curDevice.TypeDevice == 1)
                        {

                            Classes.DeviceInfo devDef = GetDeviceForRestoreDefault(curDevice);
                            if (devDef == null)
                            {
                                status = -1;
                                continue;
                            }

                            int oprosStatus = 0;

                            lock (MyTranslator)
                            {
                                // A failed retry increments er, and the device name joins
                                // ErDevice; this write is not followed by a ComparisonDevices
                                // check.
                                oprosStatus = MyTranslator.SetDeviceConfg(curDevice, devDef, panelPIn, labelInfo);
                                if (oprosStatus < 0)
                                {
                                    er++;
                                    // The separator is added only before the second and later
                                    // names.
                                    if (ErDevice != "") { ErDevice = ErDevice + ", "; }
                                    // ListNames is looked up by Serial; when it has no GunConf
                                    // entry, the serial number is shown instead of a name.
                                    t = this.ListNames[curDevice.Serial] as Classes.GunConf;
                                    if (t != null) { ErDevice = ErDevice + t.name + " (id=" + curDevice.Id + ")"; }
                                    else { ErDevice = ErDevice + curDevice.Serial + " (id=" + curDevice.Id + ")"; }
                                }
                                else
                                {
                                    for (int i1 = 0; i1 < MassDevices.Count; i1++)
                                    {
                                        if ((MassDevices[i1] as Classes.DeviceInfo).Serial == curDevice.Serial)
                                        {
                                            if ((MassDevices[i1] as Classes.DeviceInfo).Povjazka == null) { break; }
                                            (MassDevices[i1] as Classes.DeviceInfo).SecureProtocol = devDef.SecureProtocol;
                                            (MassDevices[i1] as Classes.DeviceInfo).TimeInvulnerability = devDef.TimeInvulnerability;
                                            (MassDevices[i1] as Classes.DeviceInfo).TimeKill = devDef.TimeKill;
                                            (MassDevices[i1] as Classes.DeviceInfo).Povjazka.SecureProtocol = devDef.SecureProtocol;
                                            (MassDevices[i1] as Classes.DeviceInfo).Povjazka.TimeInvulnerability = devDef.TimeInvulnerability;
                                            (MassDevices[i1] as Classes.DeviceInfo).Povjazka.TimeKill = devDef.TimeKill;
                                            break;
                                        }

                                    }

                                }
                            }

                        }
                        panelPIn.Width = (i + 1) * (panelPOut.Width / NewDevices.Count);
                        System.Windows.Forms.Application.DoEvents();
                    }

                    // The message appears only if a retry failed or a linked-device write failed
                    // in the first pass.
                    if ((er > 0) || (status < 0))
                    {

                        string[] st = new string[4];
                        if (LangConf.trueload == 1)
                        { st[0] = LangConf.LanguageBase["GroupWrite1"] as string; st[1] = LangConf.LanguageBase["GroupWrite2"] as string; st[2] = LangConf.LanguageBase["GroupWrite3"] as string; st[3] = LangConf.LanguageBase["GroupWrite4"] as string; }
                        else { st[0] = "Неудач"; st[1] = "из"; st[2] = "Ошибки обновления информации"; st[3] = "Ошибка записи критических параметров в группах"; }

                        // The message gives er failures out of the current checked count. When
                        // status is negative, the title also carries the group-parameters error
                        // text.
                        if (status < 0)
                        {
                            System.Windows.Forms.MessageBox.Show(st[0] + " " + er + " " + st[1] + " " + listViewManager.CheckedItems.Count + ": " + ErDevice,
                                st[2] + ". Ошибка записи критических параметров в группах", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(st[0] + " " + er + " " + st[1] + " " + listViewManager.CheckedItems.Count + ": " + ErDevice,
                                st[2], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }



                    }

                }

                // Final check: every checked TypeDevice 1 device is compared to a fresh default
                // set, and each mismatch adds to er, which already holds the retry failures.
                for (int i = 0; i < listViewManager.CheckedItems.Count; i++)
                {
                    Classes.DeviceInfo curDevice = listViewManager.CheckedItems[i].Tag as Classes.DeviceInfo;
                    if (curDevice.TypeDevice == 1)
                    {
                        Classes.DeviceInfo devDef = GetDeviceForRestoreDefault(curDevice);
                        if (devDef == null)
                        {
                            er++;
                            continue;
                        }
                        // ComparisonDevices returning -1 is the same mismatch test used in the
                        // first pass.
                        if (ComparisonDevices(devDef, curDevice) == -1)
                        {
                            er++;
                        }
                    }
                }

                panelPIn.Width = 0;

                // Only when er is 0 is the run reported as successful; a linked-device failure
                // alone (status < 0) does not stop this branch.
                if (er == 0)
                {
                    labelInfo.ForeColor = System.Drawing.Color.Black;
                    if (LangConf.trueload == 1)
                    { labelInfo.Text = LangConf.LanguageBase["labelInfoWriteGroupDataOk"] as string; }
                    else { labelInfo.Text = "Групповая запись данных прошла успешно"; }

                    // Clears ElementsActiveInGroupChange before the group controls are refreshed
                    // from the new state.
                    ElementsActiveInGroupChange.Clear();

                    // The same change_norobr bracket as in SelectAll, here used to refresh the
                    // group controls after a successful write.
                    change_norobr = 1;
                    TypicalActionsForGroupSettingNew();
                    change_norobr = 0;
                }
                else
                {
                    string sbo = "";
                    if (LangConf.trueload == 1)
                    { sbo = LangConf.LanguageBase["labelInfoWriteDataError"] as string; }
                    else { sbo = "В процессе обмена данными произошла ошибка (" + er + ")."; }

                    // Choosing Yes starts a full new run by recursion, so repeated Yes answers
                    // stack calls until a run succeeds or the user answers No.
                    if (System.Windows.Forms.MessageBox.Show(sbo + " Повторить групповую запись?", "Ошибка", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        RestoreDefaultGroup();
                    }
                    else
                    {
                        labelInfo.ForeColor = System.Drawing.Color.Red;
                        if (LangConf.trueload == 1)
                        { labelInfo.Text = LangConf.LanguageBase["labelInfoWriteDataError"] as string; }
                        else { labelInfo.Text = "В процессе обмена данными произошла ошибка (" + er + ")."; }
                    }

                }
            }
            catch (Exception)
            {
                Classes.LangReplace repLang = new Classes.LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(repLang.replace("Ошибка К-11"), repLang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a new DeviceInfo holding the fixed default settings. Only Id, Serial and Version
        /// come from CurrDevice, so the write keeps the device's identity.
        /// </summary>
        private Classes.DeviceInfo GetDeviceForRestoreDefault(Classes.DeviceInfo CurrDevice)
        {
            // Parsed in base 2 below, this string gives a ConfByte of 136.
            string DefaultBit = "10001000";

            Classes.DeviceInfo Dev = null;
            // GroupForMultiGamer is 0 here, so restoring defaults also takes the device out of any
            // group.
            return Dev = new Classes.DeviceInfo()
            {
                ConfByte = Convert.ToInt32(DefaultBit, 2),
                Id = CurrDevice.Id,
                Serial = CurrDevice.Serial,
                Version = CurrDevice.Version,
                GroupForMultiGamer = 0,
                CountHolder = 100,
                CountBullets = 30,
                TimeAuto = 80,
                TurnCount = 0,
                TimerRespawn = 0,
                HitsToDeath = 3,
                HitLose = 0,
                TimeReload = 0,
                Power = 3,
                TimeKill = 6,
                Id_Team = 0,
                TimeShock = 0,
                TimeInvulnerability = 15,
                SecureProtocol = 0,
                RecoveryAfterResuscitation = 0,
                TimeOffWithoutABandage = 2,
                feedback2 = 0,
                theSoundOfAFlyingBullet = 1,
                VibrationFlyingBullets = 0,

                TypeBattaryP = 0,
                TypeBattaryS = 0,
                PowerSignalP = 3,
                PowerSignalS = 2,

                Slips = 0,
                DelayShooting = 0,
                TimerControlP = 0,
                TimerControlP_P = 0,
                TypeTranportStat = 1,
                Recoil = 0,
                FullCycleOfRecharging = 0,
                RavenIndication = 0,
                HandSensor = 0,
                RGBregim = 0,
                is_VibrationBandagesOff = 0,
                ColorTeamBandage = 0,
                ReleasePriority = 0,
                DamageCoefficient1 = 10,
                DamageCoefficient2 = 10,
                DamageCoefficient3 = 10,
                DamageCoefficient4 = 10,
                TypeVibro = 0,
                RegenerationLife = 0,
                RegenerationInterval = 0,
                Zombie_P = 0,
                Zombie_S = 0,
                zombie_death = 0,
                is_TimeShockHitInTheGun = 0,
            };
        }
        #endregion

        #region ToolStripMenuItem Implementation Methods
        /// <summary>
        /// Restores defaults from the menu. If any items are checked, it runs the group path
        /// without the confirmation prompt; otherwise it acts on the first selected item after the
        /// user confirms.
        /// </summary>
        private void ToolStripMenuItem_restore_the_default_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns straight after the group run, so the single-device code below never runs
                // while items are checked.
                if (listViewManager.CheckedItems.Count > 0) { RestoreDefaultGroup(); return; }

                // With nothing checked and nothing selected, the click does nothing.
                if (listViewManager.SelectedItems.Count == 0) { return; }
                string txt1 = "";
                string txt2 = "";
                if (LangConf.trueload == 1)
                { txt1 = LangConf.LanguageBase["default"] as string; txt2 = LangConf.LanguageBase["attention"] as string; }
                else
                { txt1 = "Вы уверены что хотите записать значения по умолчанию?"; txt2 = "Внимание"; }
                // Answering No returns before any state changes; any other answer continues.
                if (System.Windows.Forms.MessageBox.Show(txt1, txt2,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) { return; }

                labelInfo.Text = "";
                panelPIn.Width = 0;
                // The menu is disabled during the write and re-enabled after it, and also in the
                // catch block, so an exception does not leave it disabled.
                EnabledMenu(false);
                labelInfo.ForeColor = System.Drawing.Color.Red;
                if (LangConf.trueload == 1)
                { labelInfo.Text = LangConf.LanguageBase["labelInfoWriteData"] as string; }
                else { labelInfo.Text = "Запись данных..."; }

                // DoEvents repaints the "writing" status before the blocking write starts.
                System.Windows.Forms.Application.DoEvents();

                int OprosStatus;

                Classes.DeviceInfo CurrentDeviceDef = new Classes.DeviceInfo();
                Classes.DeviceInfo currentDev = listViewManager.SelectedItems[0].Tag as Classes.DeviceInfo;

                // The new DeviceInfo created just above is replaced at once by the default set
                // built from the selected device.
                CurrentDeviceDef = GetDeviceForRestoreDefault(currentDev);

                lock (MyTranslator)
                {
                    OprosStatus = MyTranslator.SetDeviceConfg(currentDev, CurrentDeviceDef, panelPIn, labelInfo);
                }
                // Only status 0 counts as success here; any other value is treated as failure and
                // set to -1 below.
                if (OprosStatus == 0) // Все отлично передалось.
                {
                    currentDev = CurrentDeviceDef;
                    ShowConf(currentDev);
                    labelInfo.ForeColor = System.Drawing.Color.Black;
                    if (LangConf.trueload == 1)
                    { labelInfo.Text = LangConf.LanguageBase["labelInfoWriteDataOk"] as string; }
                    else { labelInfo.Text = "Запись данных прошла успешно"; }

                    // After success the list is rebuilt from MassDevices, and the device is
                    // selected again, so the list shows the restored settings.
                    UpdListVew(MassDevices, 0);
                    ListViewSelect(currentDev);
                }
                else
                {
                    // On failure the shown configuration is cleared, and the refresh handler is
                    // called with a null sender to re-read the devices.
                    ClearConf();
                    buttonRefresh_Click(null, e);
                    OprosStatus = -1;
                }

                EnabledMenu(true);
                panelPIn.Width = 0;
                // After a failure, editing, templates and sending stay disabled until another
                // action enables them.
                if (OprosStatus < 0)
                {
                    labelInfo.ForeColor = System.Drawing.Color.Red;
                    if (LangConf.trueload == 1)
                    { labelInfo.Text = LangConf.LanguageBase["labelInfoWriteDataError"] as string; }
                    else { labelInfo.Text = "В процессе обмена данными произошла ошибка."; }
                    this.groupBoxEdit3.Enabled = false;
                    this.groupBox_GroupSettings.Enabled = false;
                    this.groupBox_InternalParam.Enabled = false;
                    this.groupBox_IndividualSettings.Enabled = false;
                    this.groupBox_SystemSettings.Enabled = false;
                    this.groupBox_TimeSettings.Enabled = false;
                    this.groupBox_feedback.Enabled = false;
                    ToolStripMenuItem_Templates.Enabled = false;
                    buttonSendToTranlator.Enabled = false;
                }
            }
            catch (Exception)
            {
                // EnabledMenu(true) runs before the message box, so the menu is usable again even
                // when the write threw.
                Classes.LangReplace repLang = new Classes.LangReplace(LangConf);
                EnabledMenu(true);
                System.Windows.Forms.MessageBox.Show(repLang.replace("Ошибка К-33"), repLang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
