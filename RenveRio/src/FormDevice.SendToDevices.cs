/*
 * Reads device configurations into the form and writes edited settings back to the device through
 * the shared MyTranslator object. A refresh either reads the one selected list item or, when items
 * are checked, reads every checked device and shows the first. A send either hands checked items
 * to GroupWriteSettingsNew, or validates the form, builds a new DeviceInfo from the controls,
 * writes and verifies it, and then pushes shared fields to the other devices in the same
 * GroupForMultiGamer. EnabledMenu brackets each exchange, disabling the controls and setting
 * IsWork so that clicks pumped through Application.DoEvents are ignored until it is called with
 * true. Every translator call runs inside a lock on MyTranslator, and an exception ends in a
 * localized error box with the controls re-enabled.
 */
namespace RenveRio {
    using Classes;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormDevice : Form {

        /// <summary>
        /// Reads the configuration of the device behind the first selected list item and shows it
        /// in the edit controls. Checked items take priority and are routed to
        /// GroupRefreshSettings. GetDeviceConfg returning a negative value counts as failure: the
        /// settings groups and the send button are then disabled and the selection is cleared, so
        /// stale values cannot be sent. buttonSendToTranlator_Click also calls it with a null
        /// sender to reload after a failed write.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e) {
            try {
                // IsWork is true between EnabledMenu(false) and EnabledMenu(true). DoEvents lets
                // clicks through during an exchange, so this guard stops a second refresh from
                // starting on top of a running one.
                if (this.IsWork) {
                    return;
                }
                // Checked items win over a selection, so a refresh with any item checked ignores
                // which row is selected.
                if (this.listViewManager.CheckedItems.Count > 0) {
                    this.GroupRefreshSettings();
                    return;
                }
                // With nothing checked or selected there is nothing to read, and the form is left
                // untouched.
                if (this.listViewManager.SelectedItems.Count == 0) {
                    return;
                }
                // The form is cleared and the controls locked before talking to the device.
                // DoEvents repaints them, so the cleared panel and the disabled state show while
                // the read blocks the UI thread.
                this.panelPIn.Width = 0;
                this.ClearConf();
                this.EnabledMenu(false);
                Application.DoEvents();
                // The list item's Tag holds the DeviceInfo that the translator reads into and that
                // ShowConf later displays.
                DeviceInfo tag = this.listViewManager.SelectedItems[0].Tag as DeviceInfo;
                int num = 0;
                // The lock serializes this exchange with any other code that locks MyTranslator.
                // panelPIn and labelInfo are passed to the translator along with the device.
                lock (this.MyTranslator) {
                    num = this.MyTranslator.GetDeviceConfg(tag, this.panelPIn, this.labelInfo);
                }
                // The controls are re-enabled first. On failure, the branch below then disables
                // the settings groups again, so the list and the refresh buttons stay usable while
                // the editors stay locked.
                this.EnabledMenu(true);
                this.panelPIn.Width = 0;
                // Example: if GetDeviceConfg returns -1, this branch leaves every settings group
                // and the send button disabled until a later call to EnabledMenu(true) re-enables
                // them.
                if (num < 0) {
                    this.groupBoxEdit3.Enabled = false;
                    this.groupBox_SystemSettings.Enabled = false;
                    this.groupBox_GroupSettings.Enabled = false;
                    this.groupBox_InternalParam.Enabled = false;
                    this.groupBox_IndividualSettings.Enabled = false;
                    this.groupBox_TimeSettings.Enabled = false;
                    this.groupBox_feedback.Enabled = false;
                    this.buttonSendToTranlator.Enabled = false;
                    this.listViewManager.SelectedItems.Clear();
                }
                else {
                    // On success, ShowConf copies the values just read into the controls.
                    this.ShowConf(tag);
                    this.EnabledMenu(true);
                }
                // InNeedUpd is set on both the success and the failure path. It becomes true
                // whenever CheckDataFromDev reports false for the device just read.
                tag.InNeedUpd = !this.CheckDataFromDev(tag);
                Application.DoEvents();
            }
            catch (Exception) {
                // Any exception, including one thrown by the translator, is reported through
                // LangReplace with the fixed message key. The controls are then re-enabled so the
                // form is not left locked with IsWork true.
                LangReplace replace = new LangReplace(this.LangConf);
                MessageBox.Show(replace.replace("Ошибка К-8"), replace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.EnabledMenu(true);
            }
        }

        /// <summary>
        /// Reads every checked device in turn, calling GetDeviceConfg and then OprosCommand with
        /// command_GetInfoKilling for each, and updates its InNeedUpd flag. The results of both
        /// calls are not examined, so a failing device does not stop the loop; an exception does,
        /// through the catch. Only the first checked device is shown in the editors, and after that
        /// all checks are removed.
        /// </summary>
        private void GroupRefreshSettings() {
            try {
                this.panelPIn.Width = 0;
                this.ClearConf();
                this.EnabledMenu(false);
                // CheckedItems is read on each pass. Nothing in the loop unchecks items, so the
                // count stays fixed until the unchecking loop further down.
                for (int i = 0; i < this.listViewManager.CheckedItems.Count; i++) {
                    // Before each device, the panel is reset and messages are pumped, so the form
                    // repaints between exchanges.
                    this.panelPIn.Width = 0;
                    Application.DoEvents();
                    DeviceInfo tag = this.listViewManager.CheckedItems[i].Tag as DeviceInfo;
                    // The two calls take separate locks, so another holder of the lock can run
                    // between the configuration read and the OprosCommand call.
                    lock (this.MyTranslator) {
                        this.MyTranslator.GetDeviceConfg(tag, this.panelPIn, this.labelInfo);
                    }
                    lock (this.MyTranslator) {
                        this.MyTranslator.OprosCommand(tag, null, CommandInfo.command_GetInfoKilling);
                    }
                    // Same rule as the single refresh: InNeedUpd is true when CheckDataFromDev
                    // returns false.
                    tag.InNeedUpd = this.CheckDataFromDev(tag) == false;
                }
                // This must run before the unchecking loop, because CheckedItems is empty
                // afterwards and index 0 would then fail. When several devices were checked, only
                // the first one's settings reach the editors.
                this.ShowConf(this.listViewManager.CheckedItems[0].Tag as DeviceInfo);
                // Unchecking every item returns the next refresh or send to the single-selection
                // path.
                for (int i = 0; i < this.listViewManager.Items.Count; i++) {
                    this.listViewManager.Items[i].Checked = false;
                }
                this.EnabledMenu(true);
                this.panelPIn.Width = 0;
                Application.DoEvents();
            }
            catch (Exception) {
                // A failure part way through leaves the items still checked, so the next refresh
                // click reruns the whole group.
                LangReplace replace = new LangReplace(this.LangConf);
                MessageBox.Show(replace.replace("Ошибка К-9"), replace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.EnabledMenu(true);
            }
        }

        /// <summary>
        /// Switches all the device buttons, the settings groups, the configuration menu, the tab
        /// control and the device list on or off together, and keeps IsWork as the inverse. Every
        /// exchange in this file calls it with false before and with true after. Skipping the true
        /// call would leave IsWork set, and the refresh and single-send handlers would then return
        /// immediately.
        /// </summary>
        private void EnabledMenu(bool IsEnabled) {
            this.button_RefreshDevices.Enabled = IsEnabled;
            this.buttonRefresh.Enabled = IsEnabled;
            this.button_Milage.Enabled = IsEnabled;
            this.buttonSendToTranlator.Enabled = IsEnabled;
            this.groupBoxEdit3.Enabled = IsEnabled;
            this.groupBox_SystemSettings.Enabled = IsEnabled;
            this.groupBox_GroupSettings.Enabled = IsEnabled;
            this.groupBox_InternalParam.Enabled = IsEnabled;
            this.groupBox_IndividualSettings.Enabled = IsEnabled;
            this.groupBox_TimeSettings.Enabled = IsEnabled;
            this.menuStrip_Conf.Enabled = IsEnabled;
            this.groupBox_feedback.Enabled = IsEnabled;
            this.tabControl_set.Enabled = IsEnabled;
            this.listViewManager.Enabled = IsEnabled;
            // IsWork is the flag that the click handlers test, and it is set here from the same
            // argument as the controls.
            this.IsWork = !IsEnabled;
        }

        /// <summary>
        /// Writes the edited settings to the device. With checked items it delegates to
        /// GroupWriteSettingsNew. Otherwise it validates the form, maps the controls into a new
        /// DeviceInfo, writes it with SetDeviceConfg and checks it with ComparisonDevices. On
        /// success it regroups devices if the ID changed, copies the shared team and timing fields
        /// to the other group members, updates the stored bandage record and redisplays the device.
        /// On failure it reloads from the device and shows an error.
        /// </summary>
        private void buttonSendToTranlator_Click(object sender, EventArgs e) {
            try {
                // Checked items go to the group writer before the IsWork guard and the selection
                // check below are consulted.
                if (this.listViewManager.CheckedItems.Count > 0) {
                    this.EnabledMenu(false);
                    this.GroupWriteSettingsNew();
                    this.EnabledMenu(true);
                }
                else {
                    // Same reentrancy guard and selection requirement as in buttonRefresh_Click.
                    if (this.IsWork) {
                        return;
                    }
                    if (this.listViewManager.SelectedItems.Count == 0) {
                        return;
                    }
                    // The write is blocked by a red back colour on the ID, version or auto-time
                    // text box, or by an empty selection in any of the five core combo boxes. Only
                    // the combo boxes and an empty auto-time box are painted red here; for the ID
                    // and version boxes, being red is itself the condition.
                    if (((((this.textBoxID.BackColor == Color.Red) || (this.textBoxVersion.BackColor == Color.Red))
                                || (this.textBox_TimeAuto.BackColor == Color.Red))
                                || ((((this.comboBoxDamage.SelectedIndex == -1) || (this.comboBoxPower.SelectedIndex == -1))
                                || ((this.comboBoxTeam.SelectedIndex == -1) || (this.comboBoxTimerRespawn.SelectedIndex == -1))) || (this.comboBoxTurn.SelectedIndex == -1)))) {
                        if (this.comboBoxDamage.SelectedIndex == -1) {
                            this.comboBoxDamage.BackColor = Color.Red;
                        }
                        if (this.comboBoxPower.SelectedIndex == -1) {
                            this.comboBoxPower.BackColor = Color.Red;
                        }
                        if (this.comboBoxTeam.SelectedIndex == -1) {
                            this.comboBoxTeam.BackColor = Color.Red;
                        }
                        if (this.comboBoxTimerRespawn.SelectedIndex == -1) {
                            this.comboBoxTimerRespawn.BackColor = Color.Red;
                        }
                        if (this.comboBoxTurn.SelectedIndex == -1) {
                            this.comboBoxTurn.BackColor = Color.Red;
                        }
                        // An empty auto-time box is painted red only when some other condition has
                        // already blocked the write. An empty box on its own does not stop the
                        // write; the parse further down then falls back to the device's stored
                        // value.
                        if (this.textBox_TimeAuto.Text == "") {
                            this.textBox_TimeAuto.BackColor = Color.Red;
                        }
                    }
                    else {
                        // From here on the controls are locked. Every early return below calls
                        // EnabledMenu(true) to undo this.
                        this.labelInfo.Text = "";
                        this.panelPIn.Width = 0;
                        this.EnabledMenu(false);
                        this.labelInfo.ForeColor = System.Drawing.Color.Red;
                        // When trueload is 1, the text comes from the loaded language table;
                        // otherwise the built-in text is used. The same pattern repeats for every
                        // status message below.
                        if (this.LangConf.trueload == 1) {
                            this.labelInfo.Text = this.LangConf.LanguageBase["labelInfoWriteData"] as string;
                        }
                        else {
                            this.labelInfo.Text = "Запись данных...";
                        }
                        Application.DoEvents();
                        // serialbuffer starts as a fresh DeviceInfo and receives only the fields
                        // assigned below. Any field not assigned keeps whatever the DeviceInfo
                        // constructor gives it, not the device's current value.
                        DeviceInfo serialbuffer = new DeviceInfo();
                        DeviceInfo tag = this.listViewManager.SelectedItems[0].Tag as DeviceInfo;
                        // Above these firmware and generation thresholds, extra combo boxes become
                        // mandatory. Each empty one is painted red, and all of them are checked
                        // before returning, so every missing field is marked at once. The
                        // transport combo counts only while it is enabled, and the timer control
                        // only when the device has a Povjazka.
                        if ((tag.Version_firmware > 40) && (this.MyTranslator.GenerationBase > 6)) {
                            bool flagUnselected = false;
                            if (this.comboBox_slips.SelectedIndex == -1) {
                                this.comboBox_slips.BackColor = Color.Red;
                                flagUnselected = true;
                            }
                            if (this.comboBox_TypeBattaryS.SelectedIndex == -1) {
                                this.comboBox_TypeBattaryS.BackColor = Color.Red;
                                flagUnselected = true;
                            }
                            if (this.comboBox_TypeTransportStat.Enabled && (this.comboBox_TypeTransportStat.SelectedIndex == -1)) {
                                this.comboBox_TypeTransportStat.BackColor = Color.Red;
                                flagUnselected = true;
                            }
                            if ((tag.Povjazka != null) && (this.comboBox_TimerControlP.SelectedIndex == -1)) {
                                this.comboBox_TimerControlP.BackColor = Color.Red;
                                flagUnselected = true;
                            }
                            if (flagUnselected) {
                                this.labelInfo.Text = "";
                                this.EnabledMenu(true);
                                return;
                            }
                        }
                        // Changing the ID needs explicit confirmation. Answering No restores the
                        // displayed ID from the device and aborts without writing.
                        if (tag.Id.ToString() != this.textBoxID.Text) {
                            String[] textLog = new String[2];
                            if (this.LangConf.trueload == 1) {
                                textLog[0] = this.LangConf.LanguageBase["id_change_confirmation_message1"] as string;
                                textLog[1] = this.LangConf.LanguageBase["id_change_confirmation_message2"] as string;
                            }
                            else {
                                textLog[0] = "Вы действительно хотите изменить ID?";
                                textLog[1] = "Изменение системного параметра";
                            }
                            if (MessageBox.Show(textLog[0], textLog[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                                this.textBoxID.Text = tag.Id.ToString();
                                this.labelInfo.Text = "";
                                this.EnabledMenu(true);
                                return;
                            }
                        }
                        // num1 keeps the ID from before the write, so a change can be detected
                        // once the write succeeds.
                        int num1 = tag.Id;
                        string str1 = string.Empty;
                        // objArray1 collects eight '0' or '1' characters that become ConfByte,
                        // with index 0 as the most significant bit. Entry 3 is always written as
                        // '0' in this method.
                        string[] objArray1 = new string[8];
                        for (int i = 0; i < 8; i++) {
                            objArray1[i] = "0";
                        }
                        if (this.checkBoxFFire.Checked) {
                            objArray1[0] = "1";
                        }
                        else {
                            objArray1[0] = "0";
                        }
                        if (this.checkBox_AutomaticReload.Checked) {
                            objArray1[1] = "1";
                        }
                        else {
                            objArray1[1] = "0";
                        }
                        if (this.checkBox_SoundRecharge.Checked) {
                            objArray1[2] = "1";
                        }
                        else {
                            objArray1[2] = "0";
                        }
                        objArray1[3] = "0";
                        if (this.checkBox_isMiles.Checked) {
                            objArray1[4] = "1";
                        }
                        else {
                            objArray1[4] = "0";
                        }
                        // Only firmware 35, 36 or above 40 takes entries 5 to 7 and the feedback
                        // and resuscitation fields from the form. Older firmware leaves those
                        // entries at '0', and the else branch zeroes the two resuscitation
                        // settings.
                        if (((tag.Version_firmware == 35) || (tag.Version_firmware == 36)) || (tag.Version_firmware > 40)) {
                            if (this.checkBox_feedback.Checked) {
                                objArray1[5] = "1";
                            }
                            else {
                                objArray1[5] = "0";
                            }
                            if (this.checkBox_feedback2.Checked) {
                                serialbuffer.feedback2 = 1;
                            }
                            else {
                                serialbuffer.feedback2 = 0;
                            }
                            if (this.checkBox_OffIndication.Checked) {
                                objArray1[6] = "1";
                            }
                            else {
                                objArray1[6] = "0";
                            }
                            if (this.checkBox_ShutOffAllSounds.Checked) {
                                objArray1[7] = "1";
                            }
                            else {
                                objArray1[7] = "0";
                            }
                            // These two settings are sent as raw combo indices.
                            serialbuffer.RecoveryAfterResuscitation = this.comboBox_RecoveryAfterResuscitation.SelectedIndex;
                            serialbuffer.TimeOffWithoutABandage = this.comboBox_TimeOffWithoutABandage.SelectedIndex;
                            // Bandage colour, release priority, vibration mode and the four damage
                            // coefficients are sent only for a Povjazka with Version_firmware_P 4
                            // on generation 8 or later.
                            if ((tag.Povjazka != null) && ((tag.Version_firmware_P == 4) && (this.MyTranslator.GenerationBase >= 8))) {
                                serialbuffer.ColorTeamBandage = this.comboBoxTeam.SelectedIndex;
                                serialbuffer.ReleasePriority = this.ConvertPriority(this.panel_prioritet1.Tag as int[]);
                                if (this.radioButton_regimvibro2.Checked) {
                                    serialbuffer.TypeVibro = 1;
                                }
                                else {
                                    serialbuffer.TypeVibro = 0;
                                }
                                // Each coefficient is stored reversed from its combo index: index
                                // 0 gives 15 and index 3 gives 12.
                                serialbuffer.DamageCoefficient1 = 15 - this.comboBox_DamageCoefficient1.SelectedIndex;
                                serialbuffer.DamageCoefficient2 = 15 - this.comboBox_DamageCoefficient2.SelectedIndex;
                                serialbuffer.DamageCoefficient3 = 15 - this.comboBox_DamageCoefficient3.SelectedIndex;
                                serialbuffer.DamageCoefficient4 = 15 - this.comboBox_DamageCoefficient4.SelectedIndex;
                            }
                            // RGBregim is set only for a Povjazka with Version_firmware_P 3 or
                            // higher; otherwise it keeps the new object's default.
                            if ((tag.Povjazka != null) && (tag.Version_firmware_P >= 3)) {
                                if (this.checkBox_RGBregim.Checked) {
                                    serialbuffer.RGBregim = 1;
                                }
                                else {
                                    serialbuffer.RGBregim = 0;
                                }
                            }
                            // These are the same thresholds as in the validation above, so the
                            // slips combo, the signal battery type combo and, with a Povjazka, the
                            // timer control combo are known to have a selection here.
                            if ((tag.Version_firmware > 40) && (this.MyTranslator.GenerationBase > 6)) {
                                serialbuffer.PowerSignalS = 2;
                                serialbuffer.Recoil = tag.Recoil;
                                if (this.checkBox_FullCycleOfRecharging.Checked) {
                                    serialbuffer.FullCycleOfRecharging = 1;
                                }
                                else {
                                    serialbuffer.FullCycleOfRecharging = 0;
                                }
                                if (this.checkBox_recoil.Checked) {
                                    serialbuffer.Recoil = 1;
                                }
                                else {
                                    serialbuffer.Recoil = 0;
                                }
                                serialbuffer.PowerSignalS = this.trackBar_volume.Value;
                                serialbuffer.TypeBattaryS = this.comboBox_TypeBattaryS.SelectedIndex;
                                if (this.checkBox_theSoundOfAFlyingBullet.Checked) {
                                    serialbuffer.theSoundOfAFlyingBullet = 1;
                                }
                                else {
                                    serialbuffer.theSoundOfAFlyingBullet = 0;
                                }
                                // A device in a multi-device group always sends Slips as 0,
                                // whatever the combo shows.
                                if (tag.GroupForMultiGamer == 0) {
                                    serialbuffer.Slips = this.comboBox_slips.SelectedIndex;
                                }
                                else {
                                    serialbuffer.Slips = 0;
                                }
                                if (this.checkBox_DelayShooting.Checked) {
                                    serialbuffer.DelayShooting = 1;
                                }
                                else {
                                    serialbuffer.DelayShooting = 0;
                                }
                                serialbuffer.PowerSignalP = 3;
                                serialbuffer.TypeBattaryP = this.comboBox_TypeBattaryP.SelectedIndex;
                                if (this.checkBox_VibrationFlyingBullets.Checked) {
                                    serialbuffer.VibrationFlyingBullets = 1;
                                }
                                else {
                                    serialbuffer.VibrationFlyingBullets = 0;
                                }
                                // A disabled transport combo may have no selection, and in that
                                // case -1 is sent as 0.
                                serialbuffer.TypeTranportStat = this.comboBox_TypeTransportStat.SelectedIndex;
                                if (serialbuffer.TypeTranportStat == -1) {
                                    serialbuffer.TypeTranportStat = 0;
                                }
                                // With a Povjazka, both timer fields take the combo value. Without
                                // one, the device's current values are sent back unchanged.
                                if (tag.Povjazka != null) {
                                    serialbuffer.TimerControlP = this.comboBox_TimerControlP.SelectedIndex;
                                    serialbuffer.TimerControlP_P = serialbuffer.TimerControlP;
                                }
                                else {
                                    serialbuffer.TimerControlP = tag.TimerControlP;
                                    serialbuffer.TimerControlP_P = tag.TimerControlP_P;
                                }
                                if (this.checkBox_offvibro_p.Checked) {
                                    serialbuffer.is_VibrationBandagesOff = 1;
                                }
                                else {
                                    serialbuffer.is_VibrationBandagesOff = 0;
                                }
                                // Zombie mode sets the S and P flags together, and it also
                                // triggers the overrides applied after the team is chosen.
                                if (this.checkBox_Zombie.Checked) {
                                    serialbuffer.Zombie_S = 1;
                                    serialbuffer.Zombie_P = 1;
                                }
                                else {
                                    serialbuffer.Zombie_S = 0;
                                    serialbuffer.Zombie_P = 0;
                                }
                                if (this.checkBox_zombiedeath.Checked) {
                                    serialbuffer.zombie_death = 1;
                                }
                                else {
                                    serialbuffer.zombie_death = 0;
                                }
                            }
                        }
                        else {
                            serialbuffer.RecoveryAfterResuscitation = 0;
                            serialbuffer.TimeOffWithoutABandage = 0;
                        }
                        // The fields from here on are sent for every firmware. Convert.ToInt32 on
                        // the ID and version boxes throws on non-numeric text, which ends in the
                        // outer catch; that catch re-enables the controls.
                        serialbuffer.RegenerationLife = this.comboBox_RegenerationLife.SelectedIndex;
                        serialbuffer.RegenerationInterval = this.comboBox_RegenerationInterval.SelectedIndex;
                        serialbuffer.Id = Convert.ToInt32(this.textBoxID.Text);
                        serialbuffer.Serial = tag.Serial;
                        serialbuffer.Version = Convert.ToInt32(this.textBoxVersion.Text);
                        serialbuffer.CountHolder = (int)this.numericUpDown_CountHolder.Value;
                        serialbuffer.CountBullets = (int)this.numericUpDown_CountBullets.Value;
                        // Empty or unparseable auto-time text falls back to the device's stored
                        // TimeAuto, which then goes through the same division.
                        try {
                            serialbuffer.TimeAuto = Convert.ToInt32(this.textBox_TimeAuto.Text);
                        }
                        catch (Exception) {
                            serialbuffer.TimeAuto = tag.TimeAuto;
                        }
                        // The value is stored as 60000 divided by the entered number, using
                        // integer division: 600 gives 100 and 7 gives 8571. Zero is kept as zero
                        // so there is no division by it.
                        if (serialbuffer.TimeAuto != 0) {
                            serialbuffer.TimeAuto = 60000 / serialbuffer.TimeAuto;
                        }
                        else {
                            serialbuffer.TimeAuto = 0;
                        }
                        // Combo index maps to TurnCount as follows: 0 gives 0, 1 gives 3, 2 gives
                        // 5 and 3 gives 10. Any other index leaves TurnCount as the new object set
                        // it.
                        switch (this.comboBoxTurn.SelectedIndex) {
                            case 0:
                                serialbuffer.TurnCount = 0;
                                break;

                            case 1:
                                serialbuffer.TurnCount = 3;
                                break;

                            case 2:
                                serialbuffer.TurnCount = 5;
                                break;

                            case 3:
                                serialbuffer.TurnCount = 10;
                                break;
                        }
                        // TimerRound is always sent as 0.
                        serialbuffer.TimerRound = 0;
                        // Combo index maps to TimerRespawn as follows: index 0 gives 0 and index 1
                        // gives 7. Indices 2 to 9 give 1, 2, 4, 6, 10, 20, 30 and 40. Any other
                        // index gives 0.
                        switch (this.comboBoxTimerRespawn.SelectedIndex) {
                            case -1:
                                serialbuffer.TimerRespawn = -1;
                                break;

                            case 0:
                                serialbuffer.TimerRespawn = 0;
                                break;

                            case 1:
                                serialbuffer.TimerRespawn = 7;
                                // Index 1 sends 7 only from firmware 52 onwards; older firmware
                                // gets 0 for it.
                                if (tag.Version_firmware < 52) {
                                    serialbuffer.TimerRespawn = 0;
                                }
                                break;

                            case 2:
                                serialbuffer.TimerRespawn = 1;
                                break;

                            case 3:
                                serialbuffer.TimerRespawn = 2;
                                break;

                            case 4:
                                serialbuffer.TimerRespawn = 4;
                                break;

                            case 5:
                                serialbuffer.TimerRespawn = 6;
                                break;

                            case 6:
                                serialbuffer.TimerRespawn = 10;
                                break;

                            case 7:
                                serialbuffer.TimerRespawn = 20;
                                break;

                            case 8:
                                serialbuffer.TimerRespawn = 30;
                                break;

                            case 9:
                                serialbuffer.TimerRespawn = 40;
                                break;

                            default:
                                serialbuffer.TimerRespawn = 0;
                                break;
                        }
                        // A missing team selection is sent as team 0.
                        if (this.comboBoxTeam.SelectedIndex == -1) {
                            serialbuffer.Id_Team = 0;
                        }
                        else {
                            serialbuffer.Id_Team = this.comboBoxTeam.SelectedIndex;
                        }
                        // Zombie mode turns respawn values 0 and 7 into 1. It keeps team 3 but
                        // moves every other team to 0, and it clears entry 0 even if its box is
                        // checked. Zombie_S is assigned only in the newer-firmware branch, so for
                        // other devices it holds the DeviceInfo default.
                        if (serialbuffer.Zombie_S == 1) {
                            if ((serialbuffer.TimerRespawn == 0) || (serialbuffer.TimerRespawn == 7)) {
                                serialbuffer.TimerRespawn = 1;
                            }
                            if (serialbuffer.Id_Team != 3) {
                                serialbuffer.Id_Team = 0;
                            }
                            objArray1[0] = "0";
                        }
                        serialbuffer.HitsToDeath = (int)this.numericUpDown_CountHits.Value;
                        // A missing damage selection is sent as HitLose 0; otherwise the raw index
                        // is sent.
                        if (this.comboBoxDamage.SelectedIndex == -1) {
                            serialbuffer.HitLose = 0;
                        }
                        else {
                            serialbuffer.HitLose = this.comboBoxDamage.SelectedIndex;
                        }
                        serialbuffer.TimeReload = (int)this.numericUpDown_TimeReload.Value;
                        // Power is sent as the raw combo index.
                        serialbuffer.Power = this.comboBoxPower.SelectedIndex;
                        // Casting the decimal values to int truncates toward zero: a TimeKill of
                        // 125 sends 12, and a TimeShock of 1.5 sends 15.
                        serialbuffer.TimeKill = (int)(this.numericUpDown_TimeKill.Value / new decimal(10));
                        serialbuffer.TimeShock = (int)(this.numericUpDown_TimeShock.Value * new decimal(10));
                        serialbuffer.TimeInvulnerability = (int)(this.numericUpDown_TimeInvulnerability.Value * new decimal(10));
                        if (this.checkBox_SecureProtocol.Checked) {
                            serialbuffer.SecureProtocol = 1;
                        }
                        else {
                            serialbuffer.SecureProtocol = 0;
                        }
                        if (this.checkBox_TimeShockHitInTheGun.Checked) {
                            serialbuffer.is_TimeShockHitInTheGun = 1;
                        }
                        else {
                            serialbuffer.is_TimeShockHitInTheGun = 0;
                        }
                        // The eight entries are joined into one string. For example, with entries
                        // 0 and 4 set the result is "10001000", which becomes ConfByte 136 below.
                        for (int i = 0; i < 8; i++) {
                            str1 = str1 + objArray1[i];
                        }
                        // The device's current ConfByte is cut to its low byte and left-padded to
                        // eight binary digits: 5 becomes "101" and then "00000101". Index 3 is
                        // therefore the fourth most significant bit.
                        string str2 = Convert.ToString((int)((byte)tag.ConfByte), 2);
                        bool flag1 = false;
                        for (int i = str2.Length; i < 8; i++) {
                            str2 = str2.Insert(0, "0");
                        }
                        // flag1 is set only when bit 3 goes from 0 on the device to 1 in the new
                        // value. When it is set, the controls are not re-enabled at the end of the
                        // write.
                        if ((str2[3] == '0') && (objArray1[3] == "1")) {
                            flag1 = true;
                        }
                        // GroupForMultiGamer is carried over from the device, not taken from the
                        // form.
                        serialbuffer.GroupForMultiGamer = tag.GroupForMultiGamer;
                        serialbuffer.ConfByte = Convert.ToInt32(str1, 2);
                        serialbuffer.RavenIndication = this.comboBox_ravenindication.SelectedIndex;
                        // Version 113 forces RavenIndication to 1, whatever the combo shows.
                        if (serialbuffer.Version == 113) {
                            serialbuffer.RavenIndication = 1;
                        }
                        // A checked hand sensor forces FullCycleOfRecharging to 0, even when that
                        // box is checked.
                        if (this.checkBox_HandSensor.Checked) {
                            serialbuffer.HandSensor = 1;
                            serialbuffer.FullCycleOfRecharging = 0;
                        }
                        else {
                            serialbuffer.HandSensor = 0;
                        }
                        // num2 holds the result of the main write. num3 becomes -1 if any group
                        // member write fails. If either is negative, the error is shown at the
                        // end.
                        int num2 = 0;
                        int num3 = 1;
                        lock (this.MyTranslator) {
                            num2 = this.MyTranslator.SetDeviceConfg(tag, serialbuffer, this.panelPIn, this.labelInfo);
                        }
                        // A successful write is followed by ComparisonDevices between the values
                        // sent and the device object. A non-zero result counts as a failure as
                        // well.
                        if (num2 == 0) {
                            num2 = this.ComparisonDevices(serialbuffer, tag);
                        }
                        if (num2 == 0) {
                            // When the ID changed on a grouped device without a Povjazka, every
                            // device in the old group that TransferDeviceToAGroup accepts (a
                            // non-negative result) gets the new ID as its GroupForMultiGamer.
                            if ((num1 != serialbuffer.Id) && ((tag.GroupForMultiGamer > 0) && (tag.Povjazka == null))) {
                                int groupForMultiGamer = tag.GroupForMultiGamer;
                                int id = serialbuffer.Id;
                                for (int i = 0; i < this.MassDevices.Count; i++) {
                                    if (((this.MassDevices[i] as DeviceInfo).GroupForMultiGamer == groupForMultiGamer) && (this.TransferDeviceToAGroup(this.MassDevices[i] as DeviceInfo, id) >= 0)) {
                                        (this.MassDevices[i] as DeviceInfo).GroupForMultiGamer = id;
                                    }
                                }
                            }
                            // For a grouped device, every other member of the same group with a
                            // non-zero TypeDevice and a different Serial is updated. It gets a
                            // copy of its stored record, with the team, hit and timing fields
                            // replaced by the new values, and that copy is written to it. A failed
                            // member write sets num3 but does not stop the loop.
                            if (tag.GroupForMultiGamer > 0) {
                                for (int i = 0; i < this.MassDevices.Count; i++) {
                                    DeviceInfo info2 = this.MassDevices[i] as DeviceInfo;
                                    if (((info2.TypeDevice != 0) && (info2.Serial != tag.Serial)) && (info2.GroupForMultiGamer == tag.GroupForMultiGamer)) {
                                        DeviceInfo objB = this.GetCopyObjDeviceInfo(info2);
                                        objB.HitsToDeath = serialbuffer.HitsToDeath;
                                        objB.Id_Team = serialbuffer.Id_Team;
                                        objB.TimeOffWithoutABandage = serialbuffer.TimeOffWithoutABandage;
                                        objB.TimerRespawn = serialbuffer.TimerRespawn;
                                        objB.TimeShock = serialbuffer.TimeShock;
                                        objB.TimeKill = serialbuffer.TimeKill;
                                        objB.TimeInvulnerability = serialbuffer.TimeInvulnerability;
                                        objB.RecoveryAfterResuscitation = serialbuffer.RecoveryAfterResuscitation;
                                        // Both ConfBytes are padded to eight binary digits. The
                                        // member keeps its own bits except indices 0 and 4, which
                                        // are taken from tag.ConfByte. Example: a member at
                                        // "01010101" (85) with tag at "10001000" becomes
                                        // "11011101" (221).
                                        string str3 = Convert.ToString((int)((byte)objB.ConfByte), 2);
                                        for (int j = str3.Length; j < 8; j++) {
                                            str3 = str3.Insert(0, "0");
                                        }
                                        string str4 = Convert.ToString((int)((byte)tag.ConfByte), 2);
                                        for (int j = str4.Length; j < 8; j++) {
                                            str4 = str4.Insert(0, "0");
                                        }
                                        str3 = str3.Remove(0, 1);
                                        str3 = str3.Insert(0, str4[0].ToString());
                                        str3 = str3.Remove(4, 1);
                                        str3 = str3.Insert(4, str4[4].ToString());
                                        objB.ConfByte = Convert.ToInt32(str3, 2);
                                        int num5 = 0;
                                        lock (this.MyTranslator) {
                                            num5 = this.MyTranslator.SetDeviceConfg(info2, objB, this.panelPIn, this.labelInfo);
                                        }
                                        // On success the loop moves on to the next device; only a
                                        // non-zero result reaches the num3 assignment.
                                        if (num5 == 0) {
                                            info2 = objB;
                                            continue;
                                        }
                                        num3 = -1;
                                    }
                                }
                            }
                            // From here on, tag refers to the written values. The stored device
                            // with the same Serial is looked up. If it has no Povjazka, nothing is
                            // copied; otherwise the protection, timing, battery, vibration and
                            // signal fields are copied onto the record and onto its Povjazka.
                            tag = serialbuffer;
                            for (int i = 0; i < this.MassDevices.Count; i++) {
                                if ((this.MassDevices[i] as DeviceInfo).Serial == tag.Serial) {
                                    if ((this.MassDevices[i] as DeviceInfo).Povjazka == null) {
                                        break;
                                    }
                                    (this.MassDevices[i] as DeviceInfo).SecureProtocol = serialbuffer.SecureProtocol;
                                    (this.MassDevices[i] as DeviceInfo).TimeInvulnerability = serialbuffer.TimeInvulnerability;
                                    (this.MassDevices[i] as DeviceInfo).TimeKill = serialbuffer.TimeKill;
                                    (this.MassDevices[i] as DeviceInfo).Povjazka.SecureProtocol = serialbuffer.SecureProtocol;
                                    (this.MassDevices[i] as DeviceInfo).Povjazka.TimeInvulnerability = serialbuffer.TimeInvulnerability;
                                    (this.MassDevices[i] as DeviceInfo).Povjazka.TimeKill = serialbuffer.TimeKill;
                                    (this.MassDevices[i] as DeviceInfo).Povjazka.TypeBattaryP = serialbuffer.TypeBattaryP;
                                    (this.MassDevices[i] as DeviceInfo).Povjazka.is_VibrationBandagesOff = serialbuffer.is_VibrationBandagesOff;
                                    (this.MassDevices[i] as DeviceInfo).Povjazka.VibrationFlyingBullets = serialbuffer.VibrationFlyingBullets;
                                    (this.MassDevices[i] as DeviceInfo).Povjazka.PowerSignalP = serialbuffer.PowerSignalP;
                                    (this.MassDevices[i] as DeviceInfo).Povjazka.Version_firmware_P = serialbuffer.Version_firmware_P;
                                    break;
                                }
                            }
                            // The editors and the list are redrawn from the written values, and
                            // the list selection moves to the written device.
                            this.ShowConf(tag);
                            this.labelInfo.ForeColor = System.Drawing.Color.Black;
                            if (this.LangConf.trueload == 1) {
                                this.labelInfo.Text = this.LangConf.LanguageBase["labelInfoWriteDataOk"] as string;
                            }
                            else {
                                this.labelInfo.Text = "Запись данных прошла успешно";
                            }
                            this.UpdListVew(this.MassDevices, 0);
                            this.ListViewSelect(tag);
                        }
                        else {
                            // After a failed write or a mismatch, the form is cleared and reloaded
                            // from the device. EnabledMenu(true) must come first, because it
                            // clears IsWork; otherwise buttonRefresh_Click would see IsWork and
                            // return without reading. num2 is forced to -1 so the error text below
                            // is shown even when the write returned a positive value.
                            this.ClearConf();
                            this.EnabledMenu(true);
                            this.buttonRefresh_Click(null, e);
                            num2 = -1;
                        }
                        // The controls are re-enabled unless flag1 was set.
                        if (!flag1) {
                            this.EnabledMenu(true);
                        }
                        this.panelPIn.Width = 0;
                        // Either failure shows the error text and disables the settings groups.
                        // Unlike EnabledMenu(false), this leaves the list and the refresh button
                        // usable and does not change IsWork.
                        if ((num2 < 0) || (num3 < 0)) {
                            this.labelInfo.ForeColor = System.Drawing.Color.Red;
                            if (this.LangConf.trueload == 1) {
                                this.labelInfo.Text = this.LangConf.LanguageBase["labelInfoWriteDataError"] as string;
                            }
                            else {
                                this.labelInfo.Text = "В процессе обмена данными произошла ошибка.";
                            }
                            this.groupBoxEdit3.Enabled = false;
                            this.groupBox_GroupSettings.Enabled = false;
                            this.groupBox_InternalParam.Enabled = false;
                            this.groupBox_IndividualSettings.Enabled = false;
                            this.groupBox_SystemSettings.Enabled = false;
                            this.groupBox_TimeSettings.Enabled = false;
                            this.groupBox_feedback.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception) {
                // Exceptions anywhere in the send path, including parse failures and translator
                // errors, end here with the error message and re-enabled controls.
                LangReplace replace = new LangReplace(this.LangConf);
                MessageBox.Show(replace.replace("Ошибка К-10"), replace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.EnabledMenu(true);
            }
        }
    }
}
