/*
 * Fills the device-settings controls of the form from one Classes.DeviceInfo snapshot (ShowConf)
 * and puts them back to blank defaults (ClearConf). ShowConf works top to bottom inside a single
 * try: gun name and picture, battery levels, the bits of ConfByte, then numeric and list settings.
 * Firmware code and the presence of CurrDevice.Povjazka then decide which of the extended controls
 * are enabled and filled. GetGenerationFirmware supplies those firmware checks, and
 * SeveralDeviceModeProcess runs last to lock per-device controls when several devices are
 * selected. The form fields Guns, ListNames, LangConf, MyTranslator, IsWork, is_load_d and
 * is_load_chg are shared with the rest of the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace RenveRio
{
    public partial class FormDevice : Form
    {
        /// <summary>
        /// Kept as a field so each ShowConf call reuses one ToolTip instance; RemoveAll further
        /// down clears the previous warning before a new one may be set.
        /// </summary>
        private ToolTip toolTip_TimerControlP = new ToolTip();

        /// <summary>
        /// Assigns the new image first and only then disposes the old one, so the picture box never
        /// holds a disposed image; passing null clears the picture and still frees the previous
        /// image.
        /// </summary>
        private void SetGunPicture(System.Drawing.Image image)
        {
            System.Drawing.Image oldImage = pictureBoxGun.Image;
            pictureBoxGun.Image = image;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }

        /// <summary>
        /// Every step runs inside one try, so the first exception skips all later steps and leaves
        /// the controls partly updated before the error box appears.
        /// </summary>
        public void ShowConf(Classes.DeviceInfo CurrDevice)
        {
            try
            {
                //Отображение конфигурации устройства
                if (Guns.Contains(CurrDevice.Version))//Определяем название версии
                {
                    Classes.GunConf GunConf_temp = Guns[CurrDevice.Version] as Classes.GunConf;
                    // LangConf.trueload == 1 means the language base is loaded and its texts are
                    // used; otherwise the built-in Russian literal is shown. The same choice
                    // repeats for every user-visible text in this file.
                    if (LangConf.trueload == 1)
                    {
                        labelTypeDev.Text = (LangConf.LanguageBase["labelTypeDevBase"] as string) + GunConf_temp.name;
                    }
                    else
                    {
                        labelTypeDev.Text = "Тип оружия: " + GunConf_temp.name;
                    }

                    // The picture path is the startup folder, then /img/, the gun id and .jpg.
                    // Image.FromFile throws if that file is missing, which jumps to the outer
                    // catch and skips the rest of the display.
                    string Filename = Application.StartupPath + "/img/" + GunConf_temp.id + ".jpg";
                    SetGunPicture(System.Drawing.Image.FromFile(Filename));
                }
                else
                {
                    if (LangConf.trueload == 1)
                    {
                        labelTypeDev.Text = LangConf.LanguageBase["labelTypeDevDef"] as string;
                    }
                    else
                    {
                        labelTypeDev.Text = "Тип оружия: неопределено";
                    }
                    SetGunPicture(null);
                }

                // When the lookup by serial yields no GunConf, name is null and only the serial
                // number is shown.
                Classes.GunConf name = ListNames[CurrDevice.Serial] as Classes.GunConf;
                if (name != null)
                {
                    label_CurrElement.Text = name.name + " (" + CurrDevice.Serial.ToString() + ")";
                }
                else
                {
                    label_CurrElement.Text = CurrDevice.Serial.ToString();
                }
                // Battery levels are steps, and level * 25 + 25 turns levels 0 to 3 into 25, 50,
                // 75 and 100 percent; level 2, for example, shows 75%.
                labelBatteryS.Text = (CurrDevice.BatteryLevel_s * 25 + 25) + "%";
                labelBatteryP.Text = (CurrDevice.BatteryLevel_p * 25 + 25) + "%";
                // ProgressBar.Value throws for values outside Minimum..Maximum, and the catch then
                // zeroes both bars even if only one value was out of range.
                try
                {
                    progressBarBatteryS.Value = CurrDevice.BatteryLevel_s * 25 + 25;
                    progressBarBatteryP.Value = CurrDevice.BatteryLevel_p * 25 + 25;
                }
                catch (Exception)
                {
                    progressBarBatteryS.Value = 0;
                    progressBarBatteryP.Value = 0;
                }
                // Level 0 still reads 25% but is drawn in red to flag the lowest step.
                if (CurrDevice.BatteryLevel_s == 0)
                {
                    labelBatteryS.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    labelBatteryS.ForeColor = System.Drawing.Color.Black;
                }
                if (CurrDevice.BatteryLevel_p == 0)
                {
                    labelBatteryP.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    labelBatteryP.ForeColor = System.Drawing.Color.Black;
                }

                // The cast keeps only the low 8 bits, and Convert.ToString in base 2 drops leading
                // zeros, so the loop pads the string to exactly 8 characters. GBits[0] is then bit
                // 0x80 and GBits[7] is bit 0x01; ConfByte 5 gives "101", padded to "00000101", so
                // GBits[5] and GBits[7] are '1'.
                string GBits = Convert.ToString((byte)CurrDevice.ConfByte, 2);
                while (GBits.Length < 8)
                {
                    GBits = GBits.Insert(0, "0");
                }
                // Bits 0x80, 0x40, 0x20, 0x10 and 0x08 (GBits[0] to GBits[4]) drive the five check
                // boxes set here. Bits 0x04, 0x02 and 0x01 are read later, and only for the newer
                // firmware codes.
                if (GBits[0] == '1')
                {
                    checkBoxFFire.Checked = true;
                }
                else
                {
                    checkBoxFFire.Checked = false;
                }

                if (GBits[1] == '1')
                {
                    checkBox_AutomaticReload.Checked = true;
                }
                else
                {
                    checkBox_AutomaticReload.Checked = false;
                }
                if (GBits[2] == '1')
                {
                    checkBox_SoundRecharge.Checked = true;
                }
                else
                {
                    checkBox_SoundRecharge.Checked = false;
                }
                if (GBits[3] == '1')
                {
                    checkBox_GameMode.Checked = true;
                }
                else
                {
                    checkBox_GameMode.Checked = false;
                }

				if (GBits[4] == '1')
                {
                    checkBox_isMiles.Checked = true;
                }
                else
                {
                    checkBox_isMiles.Checked = false;
                }
                // Without CurrDevice.Povjazka the P-side battery and related labels are greyed and
                // reset. The Checked state of checkBox_SecureProtocol and the TimeKill value set
                // here are assigned again further down from the device fields; the Enabled state
                // set here is what remains.
                if (CurrDevice.Povjazka == null)
                {
                    labelBatteryP.Text = "-";
                    progressBarBatteryP.Value = 0;
                    label5.ForeColor = System.Drawing.Color.Gray;
                    label14.ForeColor = System.Drawing.Color.Gray;
                    label23.ForeColor = System.Drawing.Color.Gray;
                    checkBox_SecureProtocol.Checked = false;
                    numericUpDown_TimeKill.Value = numericUpDown_TimeKill.Minimum;
                    numericUpDown_TimeInvulnerability.Value = numericUpDown_TimeInvulnerability.Minimum;
                    checkBox_SecureProtocol.Enabled = false;

                }
                else
                {
                    label5.ForeColor = System.Drawing.Color.Black;
                    label14.ForeColor = System.Drawing.Color.Black;
                    label23.ForeColor = System.Drawing.Color.Black;
                    checkBox_SecureProtocol.Enabled = true;
                }

                // Power values above 3 show as the last entry, index 3. There is no lower check,
                // so a value below -1 makes SelectedIndex throw into the outer catch.
                if (CurrDevice.Power > 3)
                {
                    comboBoxPower.SelectedIndex = 3;
                }
                else
                {
                    comboBoxPower.SelectedIndex = CurrDevice.Power;
                }


                
                //Дополненительная конфигурация

                textBoxVersion.Text = CurrDevice.Version.ToString();
                textBoxID.Text = CurrDevice.Id.ToString();

                // NumericUpDown.Value throws for values outside Minimum..Maximum, and each such
                // try falls back to the control's Minimum. The same pattern repeats for the
                // counts, hits and reload time below.
                try
                {
                    numericUpDown_CountHolder.Value = CurrDevice.CountHolder;
                }
                catch (Exception)
                {
                    numericUpDown_CountHolder.Value = numericUpDown_CountHolder.Minimum;
                }
                
                try
                {
                    numericUpDown_CountBullets.Value = CurrDevice.CountBullets;
                }
                catch (Exception)
                {
                    numericUpDown_CountBullets.Value = numericUpDown_CountBullets.Minimum;
                }
                // The box shows 60000 divided by TimeAuto, so 100 gives 600. A zero TimeAuto is
                // shown as "0" instead of being used as a divisor.
                if (CurrDevice.TimeAuto != 0)
                {
                    textBox_TimeAuto.Text = Convert.ToString(60000 / CurrDevice.TimeAuto);
                }
                else
                {
                    textBox_TimeAuto.Text = "0";
                }

                //Бинарщина Количество выстрелов

                switch (CurrDevice.TurnCount)
                {
                    // Only the counts 0, 3, 5 and 10 have entries, at positions 0 to 3; any other
                    // count clears the selection.
                    case 0:
                        comboBoxTurn.SelectedIndex = 0;
                        break;
                    case 3:
                        comboBoxTurn.SelectedIndex = 1;
                        break;
                    case 5:
                        comboBoxTurn.SelectedIndex = 2;
                        break;
                    case 10:
                        comboBoxTurn.SelectedIndex = 3;
                        break;
                    default:
                        comboBoxTurn.SelectedIndex = -1;
                        break;
                }

                // бинарщина таймера раунда

                if (CurrDevice.TimerRound == -1)
                {
                    // Only the background colour reacts to TimerRound: red for -1, white
                    // otherwise. This method never sets the selected index of comboBoxTimerRound.
                    comboBoxTimerRound.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    comboBoxTimerRound.BackColor = System.Drawing.Color.White;
                }

                //Бинарщина таймера респавна

                if (CurrDevice.TimerRespawn == -1)
                {
                    // A TimerRespawn of -1 disables the combo, and the switch below then falls to
                    // default and clears its selection.
                    comboBoxTimerRespawn.Enabled = false;
                }
                else
                {
                    comboBoxTimerRespawn.Enabled = true;
                }
                switch (CurrDevice.TimerRespawn)
                {
                    // The device codes do not map in order: 0, 7, 1, 2, 4, 6, 10, 20, 30 and 40 go
                    // to positions 0 to 9. Code 7 lands at position 1 and code 1 at position 2,
                    // and unlisted codes clear the selection.
                    case 0:
                        comboBoxTimerRespawn.SelectedIndex = 0;
                        break;
                    case 7:
                        comboBoxTimerRespawn.SelectedIndex = 1;
                        break;
                    case 1:
                        comboBoxTimerRespawn.SelectedIndex = 2;
                        break;
                    case 2:
                        comboBoxTimerRespawn.SelectedIndex = 3;
                        break;
                    case 4:
                        comboBoxTimerRespawn.SelectedIndex = 4;
                        break;
                    case 6:
                        comboBoxTimerRespawn.SelectedIndex = 5;
                        break;
                    case 10:
                        comboBoxTimerRespawn.SelectedIndex = 6;
                        break;
                    case 20:
                        comboBoxTimerRespawn.SelectedIndex = 7;
                        break;
                    case 30:
                        comboBoxTimerRespawn.SelectedIndex = 8;
                        break;
                    case 40:
                        comboBoxTimerRespawn.SelectedIndex = 9;
                        break;
                    default:
                        comboBoxTimerRespawn.SelectedIndex = -1;
                        break;
                }
                
                try
                {
                    numericUpDown_CountHits.Value = CurrDevice.HitsToDeath;
                }
                catch (Exception)
                {
                    numericUpDown_CountHits.Value = numericUpDown_CountHits.Minimum;
                }


                // HitLose from 0 to 15 is used directly as the index, so comboBoxDamage needs at
                // least 16 entries; values outside that range clear the selection.
                if (CurrDevice.HitLose < 0 || CurrDevice.HitLose > 15)
                {
                    comboBoxDamage.SelectedIndex = -1;
                }
                else
                {
                    comboBoxDamage.SelectedIndex = CurrDevice.HitLose;
                }
                try
                {
                    numericUpDown_TimeReload.Value = CurrDevice.TimeReload;
                }
                catch (Exception)
                {
                    numericUpDown_TimeReload.Value = numericUpDown_TimeReload.Minimum;
                }
                // The TimeKill control is editable only when CurrDevice.Povjazka is present, but
                // its value below is still filled either way.
                if (CurrDevice.Povjazka == null)
                {
                    numericUpDown_TimeKill.Enabled = false;
                }
                else
                {
                    numericUpDown_TimeKill.Enabled = true;
                }
                try
                {
                    // The stored TimeKill is multiplied by 10 for display, so 3 shows as 30.
                    numericUpDown_TimeKill.Value = CurrDevice.TimeKill * 10;
                }
                catch (Exception)
                {
                    numericUpDown_TimeKill.Value = numericUpDown_TimeKill.Minimum * 10;
                }
                // Team ids 0 to 3 select the matching entry directly; anything else clears the
                // selection.
                if (CurrDevice.Id_Team < 0 || CurrDevice.Id_Team > 3)
                {
                    comboBoxTeam.SelectedIndex = -1;
                }
                else
                {
                    comboBoxTeam.SelectedIndex = CurrDevice.Id_Team;
                }


                try
                {
                    // TimeShock is kept in tenths and shown divided by 10, so 25 shows as 2.5. A
                    // stored value above ten times the control's Maximum is shown as 10.
                    if ((decimal)CurrDevice.TimeShock > numericUpDown_TimeShock.Maximum * 10)
                        numericUpDown_TimeShock.Value = 10;
                    else
                        numericUpDown_TimeShock.Value = (decimal)CurrDevice.TimeShock / (decimal)10;
                }
                catch (Exception)
                {
                    numericUpDown_TimeShock.Value = numericUpDown_TimeShock.Minimum;
                }
                try
                {
                    // Uses the same tenths scaling and over-range rule as TimeShock, so 40 shows
                    // as 4.0.
                    if ((decimal)CurrDevice.TimeInvulnerability > numericUpDown_TimeInvulnerability.Maximum * 10)
                        numericUpDown_TimeInvulnerability.Value = 10;
                    else
                        numericUpDown_TimeInvulnerability.Value = (decimal)CurrDevice.TimeInvulnerability / (decimal)10;
                }
                catch (Exception)
                {
                    numericUpDown_TimeInvulnerability.Value = numericUpDown_TimeInvulnerability.Minimum;
                }

                try
                {
                    // An out-of-range RavenIndication makes SelectedIndex throw, and the catch
                    // selects the first entry instead.
                    comboBox_ravenindication.SelectedIndex = CurrDevice.RavenIndication;
                }
                catch (Exception)
                {
                    comboBox_ravenindication.SelectedIndex = 0;
                }
                // Enabled unconditionally here; the Version == 113 check further down may disable
                // the combo again, so that check must stay after this line.
                comboBox_ravenindication.Enabled = true;
                raven_ind_label.Enabled = true;

                // Known firmware codes map to fixed labels. From 50 to 54, even codes are the
                // M4.7.0.x line and odd codes the M4.6.0.x line, matching the formula in the
                // default branch.
                switch (CurrDevice.Version_firmware)
                {
                    case 35: label_version_firmware.Text = "M3.5"; break;
                    case 36: label_version_firmware.Text = "M3.6"; break;
                    case 45: label_version_firmware.Text = "M4.5"; break;
                    case 46: label_version_firmware.Text = "M4.6"; break;
                    case 47: label_version_firmware.Text = "M4.7"; break;
                    case 50: label_version_firmware.Text = "M4.7.0.1"; break;
                    case 51: label_version_firmware.Text = "M4.6.0.1"; break;
                    case 52: label_version_firmware.Text = "M4.7.0.2"; break;
                    case 53: label_version_firmware.Text = "M4.6.0.2"; break;
                    case 54: label_version_firmware.Text = "M4.7.0.3"; break;
                    case 55: label_version_firmware.Text = "M4.8.1.0"; break;
                    case 56: label_version_firmware.Text = "M4.8.2.0"; break;
                    case 57: label_version_firmware.Text = "M4.8.3.0"; break;
                    case 58: label_version_firmware.Text = "M8.2.1"; break;
                    case 59: label_version_firmware.Text = "M8.3.1"; break;
                    case 60: label_version_firmware.Text = "M8.1.1"; break;
                    case 61: label_version_firmware.Text = "M8.2.2"; break;
                    case 62: label_version_firmware.Text = "M8.3.2"; break;
                    case 100: label_version_firmware.Text = "M.SE.0.1"; break;
                    case 101: label_version_firmware.Text = "M9.0.0"; break;                    
                    default:
                        // Unlisted codes below 50 show as "M" plus the raw number, so 44 shows
                        // "M44".
                        if (CurrDevice.Version_firmware < 50) // смотрим прошивку 3 и 4
                        {
                            label_version_firmware.Text = "M" + CurrDevice.Version_firmware.ToString();
                        }
                        else
                        {                            
                            // Unlisted codes from 55 to 99 share the label "M4.8.?"; only codes of
                            // 102 and above (or 100 and 101, which are listed) reach the computed
                            // branch.
                            if (CurrDevice.Version_firmware > 54 && CurrDevice.Version_firmware < 100)
                            {                                
                                label_version_firmware.Text = label_version_firmware.Text = "M4.8.?";
                            }
                            else
                            {
                                //вычислим
                                string gen =  "";                                
                                // Parity picks the line, mirroring the listed codes 50 to 54: even
                                // codes get "M4.7." and odd codes get "M4.6.".
                                if (CurrDevice.Version_firmware % 2 == 0)
                                {
                                    gen = "M4.7.";
                                }
                                else
                                {
                                    gen = "M4.6.";
                                }
                                int pre = Convert.ToInt32(Math.Floor(((double)CurrDevice.Version_firmware - 50) / 2) + (double)1);
                                int pre1 = Convert.ToInt32(Math.Floor((double)pre / 10));
                                int pre2 = pre - pre1 * 10;
                                gen = gen + pre1.ToString() + "." + pre2.ToString();
                                
                                label_version_firmware.Text = gen;
                            }
                        }
                        break;
                }

                // The P-side firmware number is appended after a slash, as in "M4.7/3". This only
                // happens when CurrDevice.Povjazka exists, the code is above 40,
                // MyTranslator.GenerationBase exceeds 6.0 and the P version is positive.
                if (CurrDevice.Povjazka != null && CurrDevice.Version_firmware > 40 && MyTranslator.GenerationBase > 6.0 && CurrDevice.Version_firmware_P > 0)
                {
                    label_version_firmware.Text = label_version_firmware.Text + "/" + CurrDevice.Version_firmware_P.ToString();
                }

                // This is the final Checked state of checkBox_SecureProtocol, overriding the false
                // set earlier for a missing Povjazka; the box stays disabled in that case.
                if (CurrDevice.SecureProtocol == 1)
                {
                    checkBox_SecureProtocol.Checked = true;
                }
                else
                {
                    checkBox_SecureProtocol.Checked = false;
                }


                // These four controls start disabled on every call and are enabled again only
                // inside the branch for codes above 40 with MyTranslator.GenerationBase above 6.0.
                panel_volume.Enabled = false;
                checkBox_recoil.Enabled = false;
                checkBox_FullCycleOfRecharging.Enabled = false;
                groupBox_regeneration.Enabled = false;

                if (CurrDevice.HandSensor == 1)
                {
                    checkBox_HandSensor.Checked = true;
                }
                else
                {
                    checkBox_HandSensor.Checked = false;
                }

                // Codes from 3 to 40 other than 35 and 36 pass this test but not the next one, so
                // neither branch runs for them. The feedback, indication and recovery controls
                // then keep whatever state they already had.
                if (CurrDevice.Version_firmware > 2) //3 и 4 
                {
                    if (CurrDevice.Version_firmware == 35 || CurrDevice.Version_firmware == 36 || CurrDevice.Version_firmware > 40)// 3.5 .6 4.5-
                    {

                        checkBox_OffIndication.Enabled = true;
                        checkBox_ShutOffAllSounds.Enabled = true;

                        // Only code 36 and codes above 40 use bit 0x04 (GBits[5]) for feedback.
                        // For code 35, feedback is cleared and disabled while feedback2 stays
                        // available.
                        if (CurrDevice.Version_firmware == 36 || CurrDevice.Version_firmware > 40)
                        {
                            checkBox_feedback.Enabled = true;
                            if (GBits[5] == '1')
                            {
                                checkBox_feedback.Checked = true;
                            }
                            else
                            {
                                checkBox_feedback.Checked = false;
                            }
                            checkBox_feedback2.Enabled = true;
                            if (CurrDevice.feedback2 == 1)
                            {
                                checkBox_feedback2.Checked = true;
                            }
                            else
                            {
                                checkBox_feedback2.Checked = false;
                            }
                        }
                        else
                        {
                            checkBox_feedback.Checked = false;
                            checkBox_feedback.Enabled = false;
                            checkBox_feedback2.Enabled = true;
                            if (CurrDevice.feedback2 == 1)
                            {
                                checkBox_feedback2.Checked = true;
                            }
                            else
                            {
                                checkBox_feedback2.Checked = false;
                            }
                        }

                        // Bit 0x02 (GBits[6]) drives indication off and bit 0x01 (GBits[7]) drives
                        // all sounds off.
                        if (GBits[6] == '1')
                        {
                            checkBox_OffIndication.Checked = true;
                        }
                        else
                        {
                            checkBox_OffIndication.Checked = false;
                        }
                        if (GBits[7] == '1')
                        {
                            checkBox_ShutOffAllSounds.Checked = true;
                        }
                        else
                        {
                            checkBox_ShutOffAllSounds.Checked = false;
                        }


                        // These indices are assigned without a range check, so an out-of-range
                        // stored value throws into the outer catch and the remaining steps are
                        // skipped.
                        comboBox_RecoveryAfterResuscitation.Enabled = true;
                        comboBox_RecoveryAfterResuscitation.SelectedIndex = CurrDevice.RecoveryAfterResuscitation;
                        comboBox_TimeOffWithoutABandage.Enabled = true;
                        comboBox_TimeOffWithoutABandage.SelectedIndex = CurrDevice.TimeOffWithoutABandage;

                        if (CurrDevice.Zombie_S == 1)
                        {
                            checkBox_Zombie.Checked = true;
                        }
                        else
                        {
                            checkBox_Zombie.Checked = false;
                        }

                        if (CurrDevice.zombie_death == 1)
                        {
                            checkBox_zombiedeath.Checked = true;
                        }
                        else
                        {
                            checkBox_zombiedeath.Checked = false;
                        }
                        if (CurrDevice.is_TimeShockHitInTheGun == 1)
                        {
                            checkBox_TimeShockHitInTheGun.Checked = true;
                        }
                        else
                        {
                            checkBox_TimeShockHitInTheGun.Checked = false;
                        }

                        // TransformForVersionP receives the P firmware version and
                        // MyTranslator.GenerationBase. RGBregim is offered only from P version 3
                        // upward.
                        if (CurrDevice.Povjazka != null)
                        {
                            TransformForVersionP(CurrDevice.Version_firmware_P, MyTranslator.GenerationBase);
                            if (CurrDevice.Version_firmware_P >= 3)
                            {
                                checkBox_RGBregim.Enabled = true;
                                if (CurrDevice.RGBregim == 1)
                                {
                                    checkBox_RGBregim.Checked = true;
                                }
                                else
                                {
                                    checkBox_RGBregim.Checked = false;
                                }
                            }
                        }
                        // Priority, vibration mode and damage coefficients are shown only for P
                        // version exactly 4 with MyTranslator.GenerationBase of at least 8.0. The
                        // converted priority array is stored on panel_prioritet1.Tag before
                        // TransformPanelsPriorityForConf is called.
                        if (CurrDevice.Povjazka != null && CurrDevice.Version_firmware_P == 4 && MyTranslator.GenerationBase >= 8.0)
                        {
                            
                            int[] pri = ConvertPriority(CurrDevice.ReleasePriority);
                            panel_prioritet1.Tag = pri;

                            TransformPanelsPriorityForConf();
                            if (CurrDevice.TypeVibro == 0)
                            {
                                radioButton_regimvibro1.Checked = true;                                
                                radioButton_regimvibro2.Checked = false;
                            }
                            else
                            {
                                radioButton_regimvibro1.Checked = false;
                                radioButton_regimvibro2.Checked = true;
                            }

                            // A nonzero coefficient c selects index 15 - c, so 12 gives index 3
                            // and 10 gives index 5. A zero coefficient also selects index 5, the
                            // same entry as 10.
                            if(CurrDevice.DamageCoefficient1 != 0)
                            {
                                comboBox_DamageCoefficient1.SelectedIndex = 15 - CurrDevice.DamageCoefficient1;
                            }    
                            else
                            {
                                comboBox_DamageCoefficient1.SelectedIndex = 5;
                            }
                                
                            if (CurrDevice.DamageCoefficient2 != 0)
                            {
                                comboBox_DamageCoefficient2.SelectedIndex = 15 - CurrDevice.DamageCoefficient2;
                            }
                            else
                            {
                                comboBox_DamageCoefficient2.SelectedIndex = 5;
                            }

                            if (CurrDevice.DamageCoefficient3 != 0)
                            {
                                comboBox_DamageCoefficient3.SelectedIndex = 15 - CurrDevice.DamageCoefficient3;
                            }
                            else
                            {
                                comboBox_DamageCoefficient3.SelectedIndex = 5;
                            }

                            if (CurrDevice.DamageCoefficient4 != 0)
                            {
                                comboBox_DamageCoefficient4.SelectedIndex = 15 - CurrDevice.DamageCoefficient4;
                            }
                            else
                            {
                                comboBox_DamageCoefficient4.SelectedIndex = 5;
                            }


                        }
                        
                        if (CurrDevice.FullCycleOfRecharging == 1)
                        {
                            checkBox_FullCycleOfRecharging.Checked = true;
                        }
                        else
                        {
                            checkBox_FullCycleOfRecharging.Checked = false;
                        }

                        


                        
                        // This is the extended block; it is the only place where the controls
                        // disabled at the start of this section are enabled again.
                        if (CurrDevice.Version_firmware > 40 && MyTranslator.GenerationBase > 6.0)//m 4.7 and c 7
                        {                            
                            checkBox_theSoundOfAFlyingBullet.Enabled = true;
                            if (CurrDevice.theSoundOfAFlyingBullet == 1)
                            {
                                checkBox_theSoundOfAFlyingBullet.Checked = true;
                            }
                            else
                            {
                                checkBox_theSoundOfAFlyingBullet.Checked = false;
                            }

                            // The slips setting is editable only when GroupForMultiGamer is 0, but
                            // the stored value is always shown.
                            comboBox_slips.SelectedIndex = CurrDevice.Slips;
                            if (CurrDevice.GroupForMultiGamer == 0)
                                comboBox_slips.Enabled = true;
                            else
                                comboBox_slips.Enabled = false;

                            comboBox_RegenerationLife.SelectedIndex = CurrDevice.RegenerationLife;
                            comboBox_RegenerationInterval.SelectedIndex = CurrDevice.RegenerationInterval;
                            groupBox_regeneration.Enabled = true;                            

                            if (CurrDevice.Recoil == 1)
                            {
                                checkBox_recoil.Checked = true;
                            }
                            else
                            {
                                checkBox_recoil.Checked = false;
                            }

                            // PowerSignalS of 3 or more is shown at position 2, so the track bar
                            // positions filled from device data are 0 to 2.
                            if (CurrDevice.PowerSignalS >= 3)
                            {
                                trackBar_volume.Value = 2;
                            }
                            else
                            {
                                trackBar_volume.Value = CurrDevice.PowerSignalS;
                            }


                            // One label is prepared per track bar position. Because of the clamp
                            // above, the fourth label is not reached from this method.
                            string[] DisplayVolume = new string[4];
                            if (LangConf.trueload == 1)
                            {
                                DisplayVolume[0] = LangConf.LanguageBase["trackBar_volume1"] as string;
                                DisplayVolume[1] = LangConf.LanguageBase["trackBar_volume2"] as string;
                                DisplayVolume[2] = LangConf.LanguageBase["trackBar_volume3"] as string;
                                DisplayVolume[3] = LangConf.LanguageBase["trackBar_volume4"] as string;
                            }
                            else
                            {
                                DisplayVolume[0] = "Тихо";
                                DisplayVolume[1] = "Тише среднего";
                                DisplayVolume[2] = "Громче среднего";
                                DisplayVolume[3] = "Громко";
                            }
                            switch (trackBar_volume.Value)
                            {
                                case 0:
                                    label_volume.Text = DisplayVolume[0];
                                    break;
                                case 1:
                                    label_volume.Text = DisplayVolume[1];
                                    break;
                                case 2:
                                    label_volume.Text = DisplayVolume[2];
                                    break;
                                case 3:
                                    label_volume.Text = DisplayVolume[3];
                                    break;
                            }                            


                            // For codes above 54, GetGenerationFirmware always returns 7, so this
                            // test holds exactly when the code exceeds 54; it assigns the same
                            // regeneration values as a few lines above.
                            if (GetGenerationFirmware(CurrDevice.Version_firmware) == 7 && CurrDevice.Version_firmware > 54)
                            {
                                comboBox_RegenerationLife.SelectedIndex = CurrDevice.RegenerationLife;
                                comboBox_RegenerationInterval.SelectedIndex = CurrDevice.RegenerationInterval;
                                groupBox_regeneration.Enabled = true; 
                            }
                            checkBox_DelayShooting.Enabled = true;
                            if (CurrDevice.DelayShooting == 1)
                            {
                                checkBox_DelayShooting.Checked = true;
                            }
                            else
                            {
                                checkBox_DelayShooting.Checked = false;
                            }
                            // Battery type and transport statistics are filled straight from the
                            // device fields, with no range check.
                            comboBox_TypeBattaryS.Enabled = true;
							comboBox_TypeBattaryS.SelectedIndex = CurrDevice.TypeBattaryS;
							comboBox_TypeTransportStat.Enabled = true;
							comboBox_TypeTransportStat.SelectedIndex = CurrDevice.TypeTranportStat;

                            if (CurrDevice.Povjazka != null)
                            {
                                if (CurrDevice.VibrationFlyingBullets == 1)
                                {
                                    checkBox_VibrationFlyingBullets.Checked = true;
                                }
                                else
                                {
                                    checkBox_VibrationFlyingBullets.Checked = false;
                                }
                                comboBox_PowerSignalP.SelectedIndex = CurrDevice.PowerSignalP;
								comboBox_TypeBattaryP.SelectedIndex = CurrDevice.TypeBattaryP;
								comboBox_TimerControlP.Enabled = true;
								comboBox_TimerControlP.SelectedIndex = CurrDevice.TimerControlP;

                                if (CurrDevice.is_VibrationBandagesOff == 1)
                                {
                                    checkBox_offvibro_p.Checked = true;
                                }
                                else
                                {
                                    checkBox_offvibro_p.Checked = false;
                                }
                                // Old tooltips are removed first, so a warning from a previous
                                // device does not remain once the two stored timer values agree.
                                ToolTip tt = toolTip_TimerControlP;
                                tt.RemoveAll();
                                // When TimerControlP differs from TimerControlP_P, the text turns
                                // maroon and a tooltip explains the mismatch; equal values restore
                                // the system text colour.
                                if (CurrDevice.TimerControlP == CurrDevice.TimerControlP_P)
                                {
                                    comboBox_TimerControlP.ForeColor = System.Drawing.Color.FromName("WindowText");

                                }
                                else
                                {
                                    comboBox_TimerControlP.ForeColor = System.Drawing.Color.Maroon;
                                    string ttt = "";
                                    if (LangConf.trueload == 1)
                                    {
                                        ttt = LangConf.LanguageBase["zikpvo"] as string;
                                    }
                                    else
                                    {
                                        ttt = "Значения интервала контроля повязки в оружии и повязке не совпадают!";
                                    }
                                    tt.SetToolTip(comboBox_TimerControlP, ttt);
                                }

                            }
                            else
                            {
                                // Without CurrDevice.Povjazka, the P-side options are disabled and
                                // the timer selection is cleared.
                                checkBox_VibrationFlyingBullets.Enabled = false;
                                comboBox_PowerSignalP.Enabled = false;
                                comboBox_TypeBattaryP.Enabled = false;
                                comboBox_TimerControlP.SelectedIndex = -1;
                                comboBox_TimerControlP.Enabled = false;
                            }
                            // Below 50, the generation is the last digit of the code, so within
                            // this block only code 45 gives generation 5; feedback and the
                            // transport statistics are then cleared and disabled.
                            if (GetGenerationFirmware(CurrDevice.Version_firmware) == 5)//Генерация 5 параметры фидбека не применимы
                            {
                                checkBox_feedback.Checked = false;
                                checkBox_feedback.Enabled = false;
                                comboBox_TypeTransportStat.SelectedIndex = -1;
                                comboBox_TypeTransportStat.Enabled = false;
                            }

                            // Re-enables the controls that were disabled at the start of the
                            // firmware section.
                            checkBox_recoil.Enabled = true;
                            panel_volume.Enabled = true;
                            checkBox_FullCycleOfRecharging.Enabled = true;
                        }
                        else
                        {
                            // Older firmware or a MyTranslator.GenerationBase of 6.0 or less
                            // disables the extended options; recoil, volume and full recharge
                            // cycle stay disabled from the earlier reset.
                            checkBox_theSoundOfAFlyingBullet.Enabled = false;
                            comboBox_slips.Enabled = false;
                            checkBox_DelayShooting.Enabled = false;
                            comboBox_TypeBattaryS.Enabled = false;
                            checkBox_VibrationFlyingBullets.Enabled = false;
                            comboBox_TypeBattaryP.Enabled = false;
                            comboBox_TypeTransportStat.Enabled = false;
							comboBox_TimerControlP.Enabled = false;
                        }
                    }
                }
                else
                {
                    // Firmware codes of 2 or less get no feedback, indication, sound or recovery
                    // options, and both feedback boxes are unchecked.
                    checkBox_feedback.Enabled = false;
                    checkBox_feedback.Checked = false;
                    checkBox_feedback2.Enabled = false;
                    checkBox_feedback2.Checked = false;
                    checkBox_OffIndication.Enabled = false;
                    checkBox_ShutOffAllSounds.Enabled = false;
                    comboBox_RecoveryAfterResuscitation.Enabled = false;
                    comboBox_TimeOffWithoutABandage.Enabled = false;
                }
                // Runs after the unconditional enable above, so device version 113 always ends
                // with the raven indication combo disabled.
                if (CurrDevice.Version == 113)
                {
                    comboBox_ravenindication.Enabled = false;
                }

                //Вывод диапозона частот
                if (MyTranslator.FrequencyBand >= 0 && MyTranslator.FrequencyBand < 7)
                {
                    // The band index is set only for MyTranslator.FrequencyBand from 0 to 6, with
                    // is_load_d reset just before; other values leave the combo as it was.
                    is_load_d = 0;
                    toolStripComboBox_FrequencyBand.SelectedIndex = MyTranslator.FrequencyBand;

                }
                is_load_chg = 0;

                //Дополнительная конфигурация
                if (CurrDevice.Milage > -1)
                {
                    button_Milage.Visible = false;
                    if (LangConf.trueload == 1)
                    {
                        label_milage.Text = (LangConf.LanguageBase["label_milage1"] as string) + CurrDevice.Milage.ToString() + LangConf.LanguageBase["label_milage2"];
                    }
                    else
                    {
                        label_milage.Text = "Пробег: " + CurrDevice.Milage.ToString() + " ч.";
                    }
                    label_milage.Visible = true;
                    ToolStripMenuItem_restore_the_default.Enabled = true;
                }
                else
                {
                    button_Milage.Visible = true;
                    ToolStripMenuItem_restore_the_default.Enabled = true;
                    label_milage.Text = "";
                    label_milage.Visible = false;
                }
                
                // Runs after every value is filled, so per-device controls still show this
                // device's values but are locked when several devices are selected.
                SeveralDeviceModeProcess();

            }
            catch (Exception er)
            {
                // The fixed error texts are passed through Lang.replace before being shown. The
                // caught exception itself is not displayed.
                Classes.LangReplace Lang = new Classes.LangReplace(LangConf);
                MessageBox.Show(Lang.replace("Ошибка К-6"), Lang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        

        //Действия режима с выбором нескольких устройств
        private void SeveralDeviceModeProcess()
        {
            // Only disables the controls; nothing here re-enables them when SeveralDevice is null.
            if (SeveralDevice != null)
            {
                //Когда выбрано несколько устройств, блокируем индивидуальные настройки
                textBoxID.Enabled = false;
                comboBoxTeam.Enabled = false;
                DiapRToolStripMenuItem.Enabled = false;
                ChangeFrequencyBandToolStripMenuItem.Enabled = false;
                ChangeGroupToolStripMenuItem.Enabled = false;
                toolStripMenuItemDelBand.Enabled = false;
                toolStripMenuItemRename.Enabled = false;
            }
        }

        /// <summary>
        /// IsWork is true while the controls are reset and false only after the last step. An
        /// exception skips that final assignment, so IsWork then stays true.
        /// </summary>
        public void ClearConf()
        {
            try
            {
                IsWork = true;//Запрещаем выполнять действия
                //Очистка конфигурации устройства
                if (LangConf.trueload == 1)
                {
                    labelTypeDev.Text = LangConf.LanguageBase["labelTypeDevDef"] as string;
                }
                else
                {
                    labelTypeDev.Text = "Тип оружия: Неопределено";
                }
                labelBatteryS.Text = "%";
                labelBatteryP.Text = "%";
                textBoxVersion.Text = "";
                textBoxID.Text = "";
                // Numeric boxes go back to their Minimum, not to zero, so the reset cannot fall
                // outside their allowed range.
                numericUpDown_CountHolder.Value = numericUpDown_CountHolder.Minimum;
                numericUpDown_CountBullets.Value = numericUpDown_CountBullets.Minimum;              
                textBox_TimeAuto.Text = "";
                comboBoxTurn.SelectedIndex = -1;
                comboBoxPower.SelectedIndex = -1;
                comboBoxTimerRound.SelectedIndex = -1;
                comboBoxTimerRespawn.SelectedIndex = -1;
                numericUpDown_TimeKill.Value = 0;
                comboBoxTeam.SelectedIndex = -1;
                comboBoxDamage.SelectedIndex = -1;
                numericUpDown_TimeInvulnerability.Value = numericUpDown_TimeInvulnerability.Minimum;
                numericUpDown_TimeShock.Value = numericUpDown_TimeShock.Minimum;
                checkBox_SecureProtocol.Checked = false;
                checkBox_SoundRecharge.Checked = false;
                checkBoxFFire.Checked = false;
                checkBox_AutomaticReload.Checked = false;
                checkBox_ShutOffAllSounds.Checked = false;
				checkBox_isMiles.Checked = false;

                // Background colours return to the system colour named "Window", removing any
                // highlight applied to these controls.
                textBoxVersion.BackColor = System.Drawing.Color.FromName("Window");
                comboBoxDamage.BackColor = System.Drawing.Color.FromName("Window");
                comboBoxPower.BackColor = System.Drawing.Color.FromName("Window");
                comboBoxTeam.BackColor = System.Drawing.Color.FromName("Window");
                comboBoxTimerRespawn.BackColor = System.Drawing.Color.FromName("Window");
                comboBoxTurn.BackColor = System.Drawing.Color.FromName("Window");
                textBox_TimeAuto.BackColor = System.Drawing.Color.FromName("Window");

                numericUpDown_CountHits.Value = numericUpDown_CountHits.Minimum;
                numericUpDown_TimeReload.Value = numericUpDown_TimeReload.Minimum;

                button_Milage.Visible = true;
                label_milage.Text = "";
                label_milage.Visible = false;
                // This item is disabled only here; ShowConf enables it for every device it shows.
                ToolStripMenuItem_restore_the_default.Enabled = false;

                labelInfo.Text = "";
                label_version_firmware.Text = "-";
                checkBoxFFire.Checked = false;
                comboBox_RecoveryAfterResuscitation.SelectedIndex = -1;
                comboBox_TimeOffWithoutABandage.SelectedIndex = -1;
                checkBox_OffIndication.Checked = false;
                checkBox_feedback.Checked = false;
                checkBox_feedback2.Checked = false;
                checkBox_ShutOffAllSounds.Checked = false;
                progressBarBatteryP.Value = 0;
                progressBarBatteryS.Value = 0;
                // Disposes the current gun picture and leaves the box empty.
                SetGunPicture(null);
                label_CurrElement.Text = "-";
                checkBox_theSoundOfAFlyingBullet.Checked = false;
                checkBox_VibrationFlyingBullets.Checked = false;
                comboBox_slips.SelectedIndex = -1;
                comboBox_TypeBattaryP.SelectedIndex = -1;
                comboBox_TypeBattaryS.SelectedIndex = -1;
                trackBar_volume.Value = 0;
                checkBox_recoil.Checked = false;
                checkBox_FullCycleOfRecharging.Checked = false;
                comboBox_TypeTransportStat.SelectedIndex = -1;
                comboBox_TimerControlP.SelectedIndex = -1;
                checkBox_DelayShooting.Checked = false;
                checkBox_RGBregim.Checked = false;
                checkBox_Zombie.Checked = false;
                checkBox_zombiedeath.Checked = false;
                checkBox_TimeShockHitInTheGun.Checked = false;
                checkBox_offvibro_p.Checked = false;
                comboBox_RegenerationInterval.SelectedIndex = -1;
                comboBox_RegenerationLife.SelectedIndex = -1;
                IsWork = false;

            }
            catch (Exception er)
            {
                Classes.LangReplace Lang = new Classes.LangReplace(LangConf);
                MessageBox.Show(Lang.replace("Ошибка К-7"), Lang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        //Получить генерацию по версии прошивки
        private int GetGenerationFirmware(int version_firmvare)
        {
            // Codes below 50 give their last decimal digit, so 47 gives 7 and 36 gives 6. Codes of
            // 50 and above give 7 when even and 6 when odd, and any code above 54 gives 7.
            int generation = 0;
            if (version_firmvare < 50)
            {
                // Integer division drops the units digit, so 47 - (4 * 10) = 7; for non-negative
                // codes this equals the code modulo 10.
                generation = version_firmvare - ((version_firmvare / 10) * 10);
            }
            else
            {
                // 52 gives 7 and 53 gives 6, while 55 would give 6 here but is raised to 7 by the
                // check below.
                if (version_firmvare % 2 == 0)
                {
                    generation = 7;
                }
                else
                {
                    generation = 6;
                }
                if (version_firmvare > 54)
                {
                    generation = 7;
                }                
            }
            return generation;
        }
    }
}
