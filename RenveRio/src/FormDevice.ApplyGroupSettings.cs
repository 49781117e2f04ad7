/*
 * Builds new DeviceInfo settings objects from the form's controls so that one set of settings can
 * be applied to a group of devices, and holds a few form helpers. Both builders begin with a
 * field-by-field copy from GetCopyObjDeviceInfo and then overwrite settings from the controls. The
 * newer builder changes only those settings whose control names are keys in
 * ElementsActiveInGroupChange; textBoxSerial_TextChanged adds such a key while
 * is_group_setting_change is 1. Both builders pack eight flags into ConfByte, first flag as the
 * most significant bit, and return null if any step throws. The remaining methods validate the
 * version and ID text boxes, which colour the box and switch the send button, select a list row by
 * serial, and turn a byte into an eight-digit binary string.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing;
using System.Diagnostics;
using Classes;

namespace RenveRio
{
    public partial class FormDevice : Form
    {

        /// <summary>
        ///   Старая функция обработки
        /// </summary>
        /// <param name = "CurrDevice"></param>
        /// <returns></returns>
        private DeviceInfo GetNewDeviceForGroupUp(DeviceInfo CurrDevice)
        {
            // Works on a copy, so CurrDevice is never changed here and stays available below as
            // the source of fallback values and of the firmware version.
            DeviceInfo NewDevice = GetCopyObjDeviceInfo(CurrDevice);
            try
            {
                //идентификатор команды
                NewDevice.Id_Team = comboBoxTeam.SelectedIndex;

                NewDevice.CountBullets = (int) numericUpDown_CountBullets.Value;

                // Non-numeric text throws here, and the catch at the end of the method then
                // discards the whole result.
                NewDevice.TimeAuto = Convert.ToInt32(textBox_TimeAuto.Text);

                // The zero check avoids a division by zero. Integer division turns the typed value
                // into its quotient of 60000, e.g. 600 gives 100 and 700 gives 85.
                if (NewDevice.TimeAuto != 0)
                    NewDevice.TimeAuto = 60000 / NewDevice.TimeAuto;
                else
                    NewDevice.TimeAuto = 0;

                // Maps list positions 0..3 to the counts 0, 3, 5 and 10. Any other index,
                // including -1 when nothing is selected, leaves the copied value.
                switch (comboBoxTurn.SelectedIndex)
                {
                    case 0:
                        NewDevice.TurnCount = 0;
                        break;

                    case 1:
                        NewDevice.TurnCount = 3;
                        break;

                    case 2:
                        NewDevice.TurnCount = 5;
                        break;

                    case 3:
                        NewDevice.TurnCount = 10;
                        break;
                }

                NewDevice.TimeReload = (int) numericUpDown_TimeReload.Value;

                NewDevice.CountHolder = (int) numericUpDown_CountHolder.Value;

                NewDevice.HitsToDeath = (int) numericUpDown_CountHits.Value;

                // With nothing selected HitLose becomes 0 rather than -1.
                if (comboBoxDamage.SelectedIndex == -1)
                    NewDevice.HitLose = 0;
                else
                    NewDevice.HitLose = comboBoxDamage.SelectedIndex;

                // There is no -1 guard here, so with nothing selected Power is stored as -1.
                NewDevice.Power = comboBoxPower.SelectedIndex;

                // Decimal division, then truncation by the int cast: a control value of 25 gives
                // 2.5 and is stored as 2.
                NewDevice.TimeKill = (int) (numericUpDown_TimeKill.Value/10);

                // -1 on the device marks the respawn timer as absent, and then the combo box is
                // ignored and -1 is kept.
                if (NewDevice.TimerRespawn != -1)
                {
                    // The list order is not the stored order: index 1 stores 7 and index 2 stores
                    // 1, so a selection can't be stored as its index. Nothing selected (-1) stores
                    // -1. Indices above 9 fall to the default and store 0.
                    switch (comboBoxTimerRespawn.SelectedIndex)
                    {
                        case -1:
                            NewDevice.TimerRespawn = -1;
                            break;

                        case 0:
                            NewDevice.TimerRespawn = 0;
                            break;

                        case 1:
                            NewDevice.TimerRespawn = 7;
                            break;

                        case 2:
                            NewDevice.TimerRespawn = 1;
                            break;

                        case 3:
                            NewDevice.TimerRespawn = 2;
                            break;

                        case 4:
                            NewDevice.TimerRespawn = 4;
                            break;

                        case 5:
                            NewDevice.TimerRespawn = 6;
                            break;

                        case 6:
                            NewDevice.TimerRespawn = 10;
                            break;

                        case 7:
                            NewDevice.TimerRespawn = 20;
                            break;

                        case 8:
                            NewDevice.TimerRespawn = 30;
                            break;

                        case 9:
                            NewDevice.TimerRespawn = 40;
                            break;

                        default:
                            NewDevice.TimerRespawn = 0;
                            break;
                    }
                }

                // Scaled by ten and truncated, e.g. 1.5 is stored as 15 and 1.55 as 15.
                NewDevice.TimeShock = (int) (numericUpDown_TimeShock.Value*10);

                NewDevice.TimeInvulnerability = (int) (numericUpDown_TimeInvulnerability.Value*10);

                string Res = string.Empty;
                // Eight characters, each "0" or "1", are later joined into a binary string. Index
                // 0 becomes the most significant bit of ConfByte and index 7 the least.
                string[] BufBytes = new string[8];
                for (int i = 0; i < 8; i++)
                    BufBytes[i] = "0";

                // Unlike the newer builder, this one starts every flag at "0" and does not keep
                // the device's previous ConfByte, so each bit is set from the form.
                if (checkBoxFFire.Checked)
                    BufBytes[0] = "1";
                else
                    BufBytes[0] = "0";

                if (checkBox_AutomaticReload.Checked)
                    BufBytes[1] = "1";
                else
                    BufBytes[1] = "0";

                if (checkBox_SoundRecharge.Checked)
                    BufBytes[2] = "1";
                else
                    BufBytes[2] = "0";

                // The fourth character is always cleared, so bit 4 of ConfByte is always 0 after
                // this method.
                BufBytes[3] = "0";

                if (checkBox_isMiles.Checked)
                    BufBytes[4] = "1";
                else
                    BufBytes[4] = "0";

                // SecureProtocol is a separate field, not a ConfByte bit.
                if (checkBox_SecureProtocol.Checked)
                    NewDevice.SecureProtocol = 1;
                else
                    NewDevice.SecureProtocol = 0;

                // Only firmware 35, 36 or above 40 takes the last three flags and the extra
                // settings. For firmware 37, for example, bits 2..0 of ConfByte stay 0 and the
                // other fields keep their copied values.
                if (CurrDevice.Version_firmware == 35 || CurrDevice.Version_firmware == 36 || CurrDevice.Version_firmware > 40)
                {
                    if (checkBox_feedback.Checked)
                        BufBytes[5] = "1";
                    else
                        BufBytes[5] = "0";

                    if (checkBox_feedback2.Checked)
                        NewDevice.feedback2 = 1;
                    else
                        NewDevice.feedback2 = 0;

                    if (checkBox_OffIndication.Checked)
                        BufBytes[6] = "1";
                    else
                        BufBytes[6] = "0";

                    if (checkBox_ShutOffAllSounds.Checked)
                        BufBytes[7] = "1";
                    else
                        BufBytes[7] = "0";

                    if (comboBox_RecoveryAfterResuscitation.SelectedIndex > -1)
                        NewDevice.RecoveryAfterResuscitation = comboBox_RecoveryAfterResuscitation.SelectedIndex;
                    else
                        NewDevice.RecoveryAfterResuscitation = CurrDevice.RecoveryAfterResuscitation;

                    if (comboBox_TimeOffWithoutABandage.SelectedIndex > -1)
                        NewDevice.TimeOffWithoutABandage = comboBox_TimeOffWithoutABandage.SelectedIndex;
                    else
                        NewDevice.TimeOffWithoutABandage = CurrDevice.TimeOffWithoutABandage;

                }

                // Example: friendly fire and isMiles checked with everything else clear gives
                // "10001000", which parses to 136.
                for (int i = 0; i < 8; i++)
                    Res += BufBytes[i];

                NewDevice.ConfByte = Convert.ToInt32(Res, 2);

                // A negative value means the device lacks the option, and then it keeps its copied
                // value.
                if (NewDevice.DelayShooting > -1)
                {
                    if (checkBox_DelayShooting.Checked)
                        NewDevice.DelayShooting = 1;
                    else
                        NewDevice.DelayShooting = 0;
                }

                // The primary signal power is fixed at 3 whenever the device has it, whatever is
                // shown on the form.
                if (NewDevice.PowerSignalP > -1)
                    NewDevice.PowerSignalP = 3;

                //2012-09-26
                if (NewDevice.PowerSignalS > -1)
                {
                    NewDevice.PowerSignalS = 2;
                    // Secondary power defaults to 2 and takes the volume slider only when
                    // GetGenerationFirmware reports generation 7 or higher for the device's
                    // firmware.
                    if (GetGenerationFirmware(CurrDevice.Version_firmware) >= 7)
                        NewDevice.PowerSignalS = trackBar_volume.Value;
                }

                // The selected index goes in unguarded, so nothing selected stores -1.
                if (NewDevice.Slips > -1)
                    NewDevice.Slips = comboBox_slips.SelectedIndex;

                if (NewDevice.theSoundOfAFlyingBullet > -1)
                {
                    if (checkBox_theSoundOfAFlyingBullet.Checked)
                        NewDevice.theSoundOfAFlyingBullet = 1;
                    else
                        NewDevice.theSoundOfAFlyingBullet = 0;
                }

                // When the device has this battery setting but nothing is selected, the value
                // falls back to the source device's value.
                if (NewDevice.TypeBattaryP > -1)
                {
                    if (comboBox_TypeBattaryP.SelectedIndex > -1)
                        NewDevice.TypeBattaryP = comboBox_TypeBattaryP.SelectedIndex;
                    else
                        NewDevice.TypeBattaryP = CurrDevice.TypeBattaryP;
                }

                if (NewDevice.TypeBattaryS > -1)
                {
                    if (comboBox_TypeBattaryS.SelectedIndex > -1)
                        NewDevice.TypeBattaryS = comboBox_TypeBattaryS.SelectedIndex;
                    else
                        NewDevice.TypeBattaryS = CurrDevice.TypeBattaryS;
                }

                if (NewDevice.TypeTranportStat > -1)
                {
                    if (comboBox_TypeTransportStat.SelectedIndex > -1)
                        NewDevice.TypeTranportStat = comboBox_TypeTransportStat.SelectedIndex;
                    else
                        NewDevice.TypeTranportStat = CurrDevice.TypeTranportStat;
                }

                if (NewDevice.VibrationFlyingBullets > -1)
                {
                    if (checkBox_VibrationFlyingBullets.Checked)
                        NewDevice.VibrationFlyingBullets = 1;
                    else
                        NewDevice.VibrationFlyingBullets = 0;
                }

                // TimerControlP_P is kept equal to TimerControlP.
                if (NewDevice.TimerControlP > -1)
                {
                    NewDevice.TimerControlP = comboBox_TimerControlP.SelectedIndex;
                    NewDevice.TimerControlP_P = NewDevice.TimerControlP;
                }
            }
            catch (Exception e)
            {
                // Any exception in the steps above yields null rather than a partly built device,
                // so callers must test for null.
                return null;
            }

            return NewDevice;
        }

        // изменение пользовательских настроек
        private DeviceInfo GetNewDeviceForGroupUpNew(DeviceInfo CurrDevice)
        {
            // Every setting whose control is not registered in ElementsActiveInGroupChange keeps
            // the source device's value, because it is never overwritten below.
            DeviceInfo NewDevice = GetCopyObjDeviceInfo(CurrDevice);
            try
            {
                // Membership in this dictionary, not the control's value, decides whether a
                // setting is applied. Only ContainsKey is used, so the stored values play no part
                // here.
                if (ElementsActiveInGroupChange.ContainsKey("textBoxVersion"))
                {
                    try
                    {
                        // Bad version text is caught here and stores Version 0, and the rest of
                        // the method goes on. This differs from the other parses, whose failures
                        // end in null.
                        NewDevice.Version = Convert.ToInt32(textBoxVersion.Text);
                        if (NewDevice.Version == 113) // для этого устройства
                            NewDevice.RavenIndication = 1; // стоит всегда 1, и его нельзя изменить
                    }
                    catch (Exception e) { NewDevice.Version = 0; }
                }

                // The zombie block further down may overwrite this team choice, because it runs
                // later.
                if (ElementsActiveInGroupChange.ContainsKey("comboBoxTeam"))
                {
                    //идентификатор команды
                    NewDevice.Id_Team = comboBoxTeam.SelectedIndex;
                }

                if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountBullets"))
                {
                    NewDevice.CountBullets = (int) numericUpDown_CountBullets.Value;
                }

                // Non-numeric text is not caught locally, so the whole method returns null. Same
                // 60000 quotient as the older builder, e.g. 600 gives 100.
                if (ElementsActiveInGroupChange.ContainsKey("textBox_TimeAuto"))
                {
                    NewDevice.TimeAuto = Convert.ToInt32(textBox_TimeAuto.Text);
                    if (NewDevice.TimeAuto != 0)
                        NewDevice.TimeAuto = 60000 / NewDevice.TimeAuto;
                    else
                        NewDevice.TimeAuto = 0;
                }

                // Indices 0..3 give 0, 3, 5 and 10. Any other index leaves the copied count.
                if (ElementsActiveInGroupChange.ContainsKey("comboBoxTurn"))
                {
                    switch (comboBoxTurn.SelectedIndex)
                    {
                        case 0:
                            NewDevice.TurnCount = 0;
                            break;

                        case 1:
                            NewDevice.TurnCount = 3;
                            break;

                        case 2:
                            NewDevice.TurnCount = 5;
                            break;

                        case 3:
                            NewDevice.TurnCount = 10;
                            break;
                    }
                }

                if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeReload"))
                {
                    NewDevice.TimeReload = (int) numericUpDown_TimeReload.Value;
                }

                if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountHolder"))
                {
                    NewDevice.CountHolder = (int) numericUpDown_CountHolder.Value;
                }

                if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountHits"))
                {
                    NewDevice.HitsToDeath = (int) numericUpDown_CountHits.Value;
                }

                // Nothing selected gives 0.
                if (ElementsActiveInGroupChange.ContainsKey("comboBoxDamage"))
                {
                    if (comboBoxDamage.SelectedIndex == -1)
                        NewDevice.HitLose = 0;
                    else
                        NewDevice.HitLose = comboBoxDamage.SelectedIndex;
                }

                if (ElementsActiveInGroupChange.ContainsKey("comboBoxPower"))
                {
                    NewDevice.Power = comboBoxPower.SelectedIndex;
                }

                // Decimal division then truncation, e.g. 25 is stored as 2.
                if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeKill"))
                {
                    NewDevice.TimeKill = (int)(numericUpDown_TimeKill.Value / 10);
                }

                // Same list mapping as the older builder. A device whose TimerRespawn is -1 keeps
                // it even when the control is registered.
                if (ElementsActiveInGroupChange.ContainsKey("comboBoxTimerRespawn"))
                {
                    if (NewDevice.TimerRespawn != -1)
                    {
                        switch (comboBoxTimerRespawn.SelectedIndex)
                        {
                            case -1:
                                NewDevice.TimerRespawn = -1;
                                break;

                            case 0:
                                NewDevice.TimerRespawn = 0;
                                break;

                            case 1:
                                NewDevice.TimerRespawn = 7;
                                break;

                            case 2:
                                NewDevice.TimerRespawn = 1;
                                break;

                            case 3:
                                NewDevice.TimerRespawn = 2;
                                break;

                            case 4:
                                NewDevice.TimerRespawn = 4;
                                break;

                            case 5:
                                NewDevice.TimerRespawn = 6;
                                break;

                            case 6:
                                NewDevice.TimerRespawn = 10;
                                break;

                            case 7:
                                NewDevice.TimerRespawn = 20;
                                break;

                            case 8:
                                NewDevice.TimerRespawn = 30;
                                break;

                            case 9:
                                NewDevice.TimerRespawn = 40;
                                break;

                            default:
                                NewDevice.TimerRespawn = 0;
                                break;
                        }
                    }
                }

                // Stored as tenths, truncated, e.g. 0.8 gives 8.
                if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeShock"))
                {
                    NewDevice.TimeShock = (int)(numericUpDown_TimeShock.Value * 10);
                }

                if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeInvulnerability"))
                {
                    NewDevice.TimeInvulnerability = (int)(numericUpDown_TimeInvulnerability.Value * 10);
                }

                // Starts from the device's existing ConfByte so that unregistered flags keep their
                // bits. The byte cast keeps only the low eight bits in the default unchecked
                // context, e.g. 300 becomes 44.
                string Res = Convert.ToString((byte)NewDevice.ConfByte, 2);
                // Convert.ToString drops leading zeros, so the string is padded on the left to
                // eight digits: 5 gives "101", then "00000101". Index 0 then lines up with bit 7.
                while (Res.Length < 8)
                    Res = Res.Insert(0, "0");

                string[] BufBytes = new string[8];

                for (int i = 0; i < 8; i++)
                    BufBytes[i] = Res[i].ToString();

                // Only registered checkboxes overwrite their character. The others keep the bit
                // read from ConfByte.
                if (ElementsActiveInGroupChange.ContainsKey("checkBoxFFire"))
                {
                    if (checkBoxFFire.Checked)
                        BufBytes[0] = "1";
                    else
                        BufBytes[0] = "0";
                }

                if (ElementsActiveInGroupChange.ContainsKey("checkBox_AutomaticReload"))
                {
                    if (checkBox_AutomaticReload.Checked)
                        BufBytes[1] = "1";
                    else
                        BufBytes[1] = "0";
                }

                if (ElementsActiveInGroupChange.ContainsKey("checkBox_SoundRecharge"))
                {
                    if (checkBox_SoundRecharge.Checked)
                        BufBytes[2] = "1";
                    else
                        BufBytes[2] = "0";
                }

                // Bit 4 is cleared unconditionally, even for a device that had it set in its
                // ConfByte.
                BufBytes[3] = "0";

                if (ElementsActiveInGroupChange.ContainsKey("checkBox_isMiles"))
                {
                    if (checkBox_isMiles.Checked)
                        BufBytes[4] = "1";
                    else
                        BufBytes[4] = "0";
                }

                // This is a field of its own, outside the ConfByte string.
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_SecureProtocol"))
                {
                    if (checkBox_SecureProtocol.Checked)
                        NewDevice.SecureProtocol = 1;
                    else
                        NewDevice.SecureProtocol = 0;
                }

                //FW_H_37
                if (CurrDevice.Version_firmware == 35 || CurrDevice.Version_firmware == 36 || CurrDevice.Version_firmware > 40)
                {
                    // Within this firmware gate (35, 36 or above 40) a setting still needs its
                    // control registered. Outside the gate these bits keep their old values
                    // instead of being cleared as in the older builder.
                    if (ElementsActiveInGroupChange.ContainsKey("checkBox_feedback"))
                    {
                        if (checkBox_feedback.Checked)
                            BufBytes[5] = "1";
                        else
                            BufBytes[5] = "0";
                    }

                    if (ElementsActiveInGroupChange.ContainsKey("checkBox_feedback2"))
                    {
                        if (checkBox_feedback2.Checked)
                            NewDevice.feedback2 = 1;
                        else
                            NewDevice.feedback2 = 0;
                    }

                    if (ElementsActiveInGroupChange.ContainsKey("checkBox_OffIndication"))
                    {
                        if (checkBox_OffIndication.Checked)
                            BufBytes[6] = "1";
                        else
                            BufBytes[6] = "0";
                    }

                    if (ElementsActiveInGroupChange.ContainsKey("checkBox_ShutOffAllSounds"))
                    {
                        if (checkBox_ShutOffAllSounds.Checked)
                            BufBytes[7] = "1";
                        else
                            BufBytes[7] = "0";
                    }

                    // Nothing selected falls back to the source device's value.
                    if (ElementsActiveInGroupChange.ContainsKey("comboBox_RecoveryAfterResuscitation"))
                    {
                        if (comboBox_RecoveryAfterResuscitation.SelectedIndex > -1)
                            NewDevice.RecoveryAfterResuscitation = comboBox_RecoveryAfterResuscitation.SelectedIndex;
                        else
                            NewDevice.RecoveryAfterResuscitation = CurrDevice.RecoveryAfterResuscitation;
                    }

                    if (ElementsActiveInGroupChange.ContainsKey("comboBox_TimeOffWithoutABandage"))
                    {
                        if (comboBox_TimeOffWithoutABandage.SelectedIndex > -1)
                            NewDevice.TimeOffWithoutABandage = comboBox_TimeOffWithoutABandage.SelectedIndex;
                        else
                            NewDevice.TimeOffWithoutABandage = CurrDevice.TimeOffWithoutABandage;
                    }
                }

                // зомби
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_Zombie"))
                {
                    // A negative Zombie_S means the device has no zombie mode, and then both
                    // zombie fields stay as copied.
                    if (NewDevice.Zombie_S > -1)
                    {
                        if (checkBox_Zombie.Checked)
                        {
                            NewDevice.Zombie_S = 1;
                            NewDevice.Zombie_P = 1;
                            // This runs after the respawn and team blocks, so it overrides what
                            // they just set. The override applies only when those controls are
                            // themselves registered, so an unregistered respawn or team setting is
                            // left as copied.
                            if (ElementsActiveInGroupChange.ContainsKey("comboBoxTimerRespawn"))
                            {
                                // Stored values 0 and 7 (list positions 0 and 1) are replaced with
                                // 1, the stored value for list position 2.
                                if (NewDevice.TimerRespawn == 0 || NewDevice.TimerRespawn == 7)
                                {
                                    NewDevice.TimerRespawn = 1;
                                }
                            }
                            // Every team except 3 is forced to team 0.
                            if(ElementsActiveInGroupChange.ContainsKey("comboBoxTeam"))
                            { 
                                if (NewDevice.Id_Team != 3)
                                {
                                    NewDevice.Id_Team = 0;
                                }
                            }
                            // Clears the friendly-fire character before the flags are packed at
                            // the end of this block. Moving the packing above this point would
                            // lose this change.
                            if (ElementsActiveInGroupChange.ContainsKey("checkBoxFFire"))
                            {
                                BufBytes[0] = "0";
                            }

                        }
                        else
                        {
                            // Turning zombie mode off changes only the two zombie fields and
                            // leaves respawn, team and friendly fire as set above.
                            NewDevice.Zombie_S = 0;
                            NewDevice.Zombie_P = 0;
                        }
                    }

                }

                // смерь зомби
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_zombiedeath"))
                {
                    // This and the following optional flags follow one pattern: the setting is
                    // applied only when its control is registered and the device's value is not
                    // negative, which marks the feature as absent.
                    if (NewDevice.zombie_death > -1)
                    {
                        if (checkBox_zombiedeath.Checked)
                            NewDevice.zombie_death = 1;
                        else
                            NewDevice.zombie_death = 0;
                    }
                }
                // отключение вибы
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_offvibro_p"))
                {
                    if (NewDevice.is_VibrationBandagesOff > -1)
                    {
                        if (checkBox_offvibro_p.Checked)
                            NewDevice.is_VibrationBandagesOff = 1;
                        else
                            NewDevice.is_VibrationBandagesOff = 0;
                    }
                }

                if (ElementsActiveInGroupChange.ContainsKey("checkBox_TimeShockHitInTheGun"))
                {
                    if (NewDevice.is_TimeShockHitInTheGun > -1)
                    {
                        if (checkBox_TimeShockHitInTheGun.Checked)
                            NewDevice.is_TimeShockHitInTheGun = 1;
                        else
                            NewDevice.is_TimeShockHitInTheGun = 0;
                    }
                }

                // индикация ворона
                if (ElementsActiveInGroupChange.ContainsKey("comboBox_ravenindication"))
                {
                    // Version 113 always gets indication 1 whatever the combo box shows. Version
                    // here may already be the value just parsed from textBoxVersion.
                    if (NewDevice.Version != 113)
                        NewDevice.RavenIndication = comboBox_ravenindication.SelectedIndex;
                    else
                        NewDevice.RavenIndication = 1;
                }

                // Packing happens here, after the zombie block, so that block's friendly-fire
                // change is included. Example: "00000101" plus friendly fire gives "10000101",
                // i.e. 133.
                string NewData = string.Empty;
                for (int i = 0; i < 8; i++)
                    NewData += BufBytes[i];
                NewDevice.ConfByte = Convert.ToInt32(NewData, 2);


                // Runs only when the checkbox is registered and the device has the option, i.e.
                // its value is at least 0.
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_DelayShooting"))
                {
                    if (NewDevice.DelayShooting > -1)
                    {
                        if (checkBox_DelayShooting.Checked)
                            NewDevice.DelayShooting = 1;
                        else
                            NewDevice.DelayShooting = 0;
                    }
                }

                // Not tied to any control: whenever the device has this setting, it is set to 3 on
                // every call.
                if (NewDevice.PowerSignalP > -1)
                    NewDevice.PowerSignalP = 3;

                //2012-09-26
                if (ElementsActiveInGroupChange.ContainsKey("trackBar_volume"))
                {
                    // The slider value ends up stored with no firmware-generation check, unlike in
                    // the older builder.
                    if (NewDevice.PowerSignalS > -1)
                    {
                        NewDevice.PowerSignalS = 2;
                        NewDevice.PowerSignalS = trackBar_volume.Value;
                    }
                }

                if (ElementsActiveInGroupChange.ContainsKey("comboBox_slips"))
                {
                    // A device with GroupForMultiGamer not 0, or without the slips setting, gets 0
                    // here.
                    if (NewDevice.Slips > -1 && CurrDevice.GroupForMultiGamer == 0)
                        NewDevice.Slips = comboBox_slips.SelectedIndex;
                    else
                    {
                        NewDevice.Slips = 0;
                        // This writes back to the form itself, so the combo box shows 0 for every
                        // later device processed in the same group pass.
                        comboBox_slips.SelectedIndex = 0;
                    }
                }

                if (ElementsActiveInGroupChange.ContainsKey("checkBox_theSoundOfAFlyingBullet"))
                {
                    if (NewDevice.theSoundOfAFlyingBullet > -1)
                    {
                        if (checkBox_theSoundOfAFlyingBullet.Checked)
                            NewDevice.theSoundOfAFlyingBullet = 1;
                        else
                            NewDevice.theSoundOfAFlyingBullet = 0;
                    }
                }

                // Both battery types and the transport stat fall back to the source device's value
                // when nothing is selected.
                if (ElementsActiveInGroupChange.ContainsKey("comboBox_TypeBattaryP"))
                {
                    if (NewDevice.TypeBattaryP > -1)
                    {
                        if (comboBox_TypeBattaryP.SelectedIndex > -1)
                            NewDevice.TypeBattaryP = comboBox_TypeBattaryP.SelectedIndex;
                        else
                            NewDevice.TypeBattaryP = CurrDevice.TypeBattaryP;
                    }
                }

                if (ElementsActiveInGroupChange.ContainsKey("comboBox_TypeBattaryS"))
                {
                    if (NewDevice.TypeBattaryS > -1)
                    {
                        if (comboBox_TypeBattaryS.SelectedIndex > -1)
                            NewDevice.TypeBattaryS = comboBox_TypeBattaryS.SelectedIndex;
                        else
                            NewDevice.TypeBattaryS = CurrDevice.TypeBattaryS;
                    }
                }

                if (ElementsActiveInGroupChange.ContainsKey("comboBox_TypeTransportStat"))
                {
                    if (NewDevice.TypeTranportStat > -1)
                    {
                        if (comboBox_TypeTransportStat.SelectedIndex > -1)
                            NewDevice.TypeTranportStat = comboBox_TypeTransportStat.SelectedIndex;
                        else
                            NewDevice.TypeTranportStat = CurrDevice.TypeTranportStat;
                    }
                }

                if (ElementsActiveInGroupChange.ContainsKey("checkBox_VibrationFlyingBullets"))
                {
                    if (NewDevice.VibrationFlyingBullets > -1)
                    {
                        if (checkBox_VibrationFlyingBullets.Checked)
                            NewDevice.VibrationFlyingBullets = 1;
                        else
                            NewDevice.VibrationFlyingBullets = 0;
                    }
                }

                // TimerControlP_P is kept equal to TimerControlP.
                if (ElementsActiveInGroupChange.ContainsKey("comboBox_TimerControlP"))
                {
                    if (NewDevice.TimerControlP > -1)
                    {
                        NewDevice.TimerControlP = comboBox_TimerControlP.SelectedIndex;
                        NewDevice.TimerControlP_P = NewDevice.TimerControlP;
                    }
                }

                // Recoil has no negative-value guard, so it is written whenever its checkbox is
                // registered.
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_recoil"))
                {
                    if (checkBox_recoil.Checked)
                        NewDevice.Recoil = 1;
                    else
                        NewDevice.Recoil = 0;
                }

                // регенерация жизни
                if (ElementsActiveInGroupChange.ContainsKey("comboBox_RegenerationLife"))
                {
                    // Nothing selected leaves the copied value here, rather than storing -1.
                    if(comboBox_RegenerationLife.SelectedIndex > -1)
                        NewDevice.RegenerationLife = this.comboBox_RegenerationLife.SelectedIndex;
                }

                // интервал регенерации
                if (ElementsActiveInGroupChange.ContainsKey("comboBox_RegenerationInterval"))
                {
                    if (comboBox_RegenerationInterval.SelectedIndex > -1)
                        NewDevice.RegenerationInterval = this.comboBox_RegenerationInterval.SelectedIndex;
                }

                // режим полной перезарядки, только для M11R и M15R
                if(NewDevice.HandSensor == 1)
                {
                    // This test reads HandSensor before the hand-sensor checkbox is applied below,
                    // so it follows the value the device had on entry. Swapping the two blocks
                    // would make the checkbox decide it instead.
                    NewDevice.FullCycleOfRecharging = 0;
                }
                else
                {
                    // Used only when the device's hand sensor was off.
                    if (ElementsActiveInGroupChange.ContainsKey("checkBox_FullCycleOfRecharging"))
                    {
                        if (checkBox_FullCycleOfRecharging.Checked)
                            NewDevice.FullCycleOfRecharging = 1;
                        else
                            NewDevice.FullCycleOfRecharging = 0;
                    }
                }
                // сенсор руки, только для M11R и M15R
                if(ElementsActiveInGroupChange.ContainsKey("checkBox_HandSensor"))
                {
                    // Applied after the recharge-mode block, so a change here doesn't affect that
                    // block in the same call.
                    if (checkBox_HandSensor.Checked)
                        NewDevice.HandSensor = 1;
                    else
                        NewDevice.HandSensor = 0;
                }
                /** 
                 * Изменение BT меток
                 * 
                 **/ 
                if (CurrDevice.Povjazka != null && CurrDevice.Version_firmware_P >= 3)
                {
                    //признак цветомузыка
                    if (ElementsActiveInGroupChange.ContainsKey("checkBox_RGBregim"))
                    {
                        if (checkBox_RGBregim.Checked)
                            NewDevice.RGBregim = 1;
                        else
                            NewDevice.RGBregim = 0;
                    }
                    //для версии 4.х.х
                    if (CurrDevice.Version_firmware_P == 4)
                    {
                        //приоритеты через панели
                        if (ElementsActiveInGroupChange.ContainsKey("prioritets"))
                        {
                            // The panel's Tag is read as an int array. If the Tag holds anything
                            // else, the as-cast passes null to ConvertPriority.
                            NewDevice.ReleasePriority = ConvertPriority(panel_prioritet1.Tag as int[]);
                        }

                        if (ElementsActiveInGroupChange.ContainsKey("regimvibro"))
                        {
                            if (radioButton_regimvibro2.Checked)
                                NewDevice.TypeVibro = 1;
                            else
                                NewDevice.TypeVibro = 0;
                        }
                        //коэфициенты урона
                        if (ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient1"))
                        {
                            // The list runs in reverse: index 0 stores 15 and index 5 stores 10.
                            // Nothing selected (-1) would store 16. The same applies to the three
                            // coefficients below.
                            NewDevice.DamageCoefficient1 = 15 - comboBox_DamageCoefficient1.SelectedIndex;
                        }
                        if (ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient2"))
                        {
                            NewDevice.DamageCoefficient2 = 15 - comboBox_DamageCoefficient2.SelectedIndex;
                        }
                        if (ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient3"))
                        {
                            NewDevice.DamageCoefficient3 = 15 - comboBox_DamageCoefficient3.SelectedIndex;
                        }
                        if (ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient4"))
                        {
                            NewDevice.DamageCoefficient4 = 15 - comboBox_DamageCoefficient4.SelectedIndex;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any uncaught exception, for example from the TimeAuto parse, discards all
                // changes and returns null for this device.
                return null;
            }

            return NewDevice;
        }

        /// <summary>
        /// функция копирует данные из исходного устройства
        /// </summary>
        /// <returns></returns>
        private DeviceInfo GetCopyObjDeviceInfo(DeviceInfo CurrDevice)
        {
            // Fields not assigned below keep the defaults of a new DeviceInfo.
            DeviceInfo NewDevice = new DeviceInfo();

            try
            {
                // Runs in one try block, so if an assignment throws, the ones after it are
                // skipped.
                NewDevice.GroupForMultiGamer = CurrDevice.GroupForMultiGamer;
                NewDevice.BatteryLevel_p = CurrDevice.BatteryLevel_p;
                NewDevice.BatteryLevel_s = CurrDevice.BatteryLevel_s;
                NewDevice.ComplexId = CurrDevice.ComplexId;
                NewDevice.ComplexIdKiller = CurrDevice.ComplexIdKiller;
                NewDevice.ConfByte = CurrDevice.ConfByte;
                NewDevice.CountBullets = CurrDevice.CountBullets;
                NewDevice.CountHolder = CurrDevice.CountHolder;
                NewDevice.HitLose = CurrDevice.HitLose;
                NewDevice.Hits = CurrDevice.Hits;
                NewDevice.HitsToDeath = CurrDevice.HitsToDeath;
                NewDevice.Id = CurrDevice.Id;
                NewDevice.Id_Killer = CurrDevice.Id_Killer;
                NewDevice.Id_Killer_Team = CurrDevice.Id_Killer_Team;
                NewDevice.Id_Team = CurrDevice.Id_Team;
                NewDevice.InNeedUpd = CurrDevice.InNeedUpd;
                NewDevice.Milage = CurrDevice.Milage;
                NewDevice.Povjazka = CurrDevice.Povjazka;
                NewDevice.Power = CurrDevice.Power;
                NewDevice.Serial = CurrDevice.Serial;
                NewDevice.TimeAuto = CurrDevice.TimeAuto;
                NewDevice.TimeInvulnerability = CurrDevice.TimeInvulnerability;
                NewDevice.TimeKill = CurrDevice.TimeKill;
                NewDevice.TimeReload = CurrDevice.TimeReload;
                NewDevice.TimerRespawn = CurrDevice.TimerRespawn;
                // The round timer is reset to 0 instead of being carried over from the source.
                NewDevice.TimerRound = 0;
                NewDevice.TimeShock = CurrDevice.TimeShock;
                NewDevice.TurnCount = CurrDevice.TurnCount;
                NewDevice.Version = CurrDevice.Version;
                NewDevice.Version_firmware = CurrDevice.Version_firmware;
                NewDevice.SecureProtocol = CurrDevice.SecureProtocol;
                NewDevice.RecoveryAfterResuscitation = CurrDevice.RecoveryAfterResuscitation;
                NewDevice.TimeOffWithoutABandage = CurrDevice.TimeOffWithoutABandage;
                NewDevice.feedback2 = CurrDevice.feedback2;
                NewDevice.DelayShooting = CurrDevice.DelayShooting;
                NewDevice.PowerSignalP = CurrDevice.PowerSignalP;
                NewDevice.PowerSignalS = CurrDevice.PowerSignalS;
                NewDevice.Slips = CurrDevice.Slips;
                NewDevice.theSoundOfAFlyingBullet = CurrDevice.theSoundOfAFlyingBullet;
                NewDevice.TimerControlP = CurrDevice.TimerControlP;
                NewDevice.TimerControlP_P = CurrDevice.TimerControlP_P;
                NewDevice.TypeBattaryP = CurrDevice.TypeBattaryP;
                NewDevice.TypeBattaryS = CurrDevice.TypeBattaryS;
                NewDevice.is_VibrationBandagesOff = CurrDevice.is_VibrationBandagesOff;
                NewDevice.TypeTranportStat = CurrDevice.TypeTranportStat;
                NewDevice.VibrationFlyingBullets = CurrDevice.VibrationFlyingBullets;
                NewDevice.Recoil = CurrDevice.Recoil;
                //смарт-бэнды
                NewDevice.ColorTeamBandage = CurrDevice.ColorTeamBandage;
                NewDevice.DamageCoefficient1 = CurrDevice.DamageCoefficient1;
                NewDevice.DamageCoefficient2 = CurrDevice.DamageCoefficient2;
                NewDevice.DamageCoefficient3 = CurrDevice.DamageCoefficient3;
                NewDevice.DamageCoefficient4 = CurrDevice.DamageCoefficient4;
                NewDevice.ReleasePriority = CurrDevice.ReleasePriority;
                NewDevice.TypeVibro = CurrDevice.TypeVibro;
                NewDevice.RGBregim = CurrDevice.RGBregim;
                NewDevice.RegenerationLife = CurrDevice.RegenerationLife; // регенерация жизни
                NewDevice.RegenerationInterval = CurrDevice.RegenerationInterval; // интервал регенерации
                NewDevice.Zombie_S = CurrDevice.Zombie_S;
                NewDevice.Zombie_P = CurrDevice.Zombie_P;
                NewDevice.zombie_death = CurrDevice.zombie_death;
                NewDevice.is_TimeShockHitInTheGun = CurrDevice.is_TimeShockHitInTheGun;
                NewDevice.RavenIndication = CurrDevice.RavenIndication;
                NewDevice.HandSensor = CurrDevice.HandSensor;
                NewDevice.FullCycleOfRecharging = CurrDevice.FullCycleOfRecharging;
            }
            catch (Exception e)
            {
                // After the message box, the partly filled object is still returned rather than
                // null, so callers get no sign of the failure other than the box.
                LangReplace replace = new LangReplace(LangConf);
                MessageBox.Show(replace.replace("Ошибка К-14"), replace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return NewDevice;
        }

        /// <summary>
        /// выделение элемента на форме
        /// </summary>
        /// <param name="SelDevice"></param>
        private void ListViewSelect(DeviceInfo SelDevice)
        {
            try
            {
                // With a null device nothing is selected and no message is shown.
                if (SelDevice == null)
                    return;

                foreach (ListViewItem CurrItem in listViewManager.Items)
                {
                    // Rows are matched by Serial, not by reference. A row whose Tag is not a
                    // DeviceInfo makes the as-cast yield null, and the exception that follows ends
                    // in the K-15 message box.
                    if ((CurrItem.Tag as DeviceInfo).Serial == SelDevice.Serial)
                    {
                        CurrItem.Selected = true;
                        // Only the first matching row is selected. Other selections are left as
                        // they are.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // The message text is run through LangReplace with the current LangConf before
                // display.
                LangReplace replace = new LangReplace(LangConf);
                MessageBox.Show(replace.replace("Ошибка К-15"), replace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// перевод байта в строку из восьми двоичных разрядов
        /// </summary>
        private string IntToBin(byte Value)
        {
            // Walks bits 7 down to 0, so the most significant bit comes first and the result is
            // always eight characters, e.g. 5 gives "00000101". This is the layout the group
            // builders use for ConfByte.
            string Res = string.Empty;
            for (int i = 7; i >= 0; i--)
            {
                if ((Value & (1 << i)) != 0)
                    Res += "1";
                else
                    Res += "0";
            }
            return Res;
        }

        /// <summary>
        /// Despite its name, this handler validates textBoxVersion.
        /// </summary>
        private void textBoxSerial_TextChanged(object sender, EventArgs e)
        {
            // change_norobr set to 1 turns this handler off entirely, including group
            // registration.
            if(change_norobr==1)
                return;
            try
            {
                // Also skipped while IsWork is set, so no colour, button or registration change
                // happens then.
                if (IsWork)
                    return;

                bool Fault = false;

                long ver = 0;
                try
                {
                    // Text that does not parse leaves ver at 0 and marks a fault.
                    ver = Convert.ToInt64(textBoxVersion.Text);
                }
                catch (Exception ex)
                {
                    Fault = true;
                }

                // Outside Debug mode, versions must lie in 0..115, e.g. 116 or -1 is rejected. In
                // Debug mode only a parse failure counts as a fault.
                if (ver > 115 || ver < 0)
                {
                    if (!Debug)
                        Fault = true;
                }

                // Each validator sets the send button by itself, so the button shows the result of
                // the field checked last.
                if (Fault)
                {
                    textBoxVersion.BackColor = Color.Red;
                    buttonSendToTranlator.Enabled = false;
                }
                else
                {
                    textBoxVersion.BackColor = Color.White;
                    buttonSendToTranlator.Enabled = true;
                }

                // In group mode any edit, valid or not, registers the version box so the newer
                // builder applies it.
                if (is_group_setting_change == 1)
                {
                    // The check avoids the ArgumentException that Add throws for a key that
                    // already exists.
                    if (!ElementsActiveInGroupChange.ContainsKey("textBoxVersion"))
                        ElementsActiveInGroupChange.Add("textBoxVersion", 1);
                    // Replaces the red or white set just above with the default background, so in
                    // group mode an invalid version is not shown in red. The button state set
                    // above is kept.
                    textBoxVersion.BackColor = color_control_bg_default;
                }
            }
            catch (Exception e2)
            {
                LangReplace replace = new LangReplace(LangConf);
                MessageBox.Show(replace.replace("Ошибка К-16"), replace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern as the version validator, but with no group registration and no
        /// change_norobr check.
        /// </summary>
        private void textBoxID_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsWork)
                    return;

                bool Fault = false;

                int ID = 0;
                try
                {
                    // Text that does not parse leaves ID at 0, which is also outside the allowed
                    // range.
                    ID = Convert.ToInt32(textBoxID.Text);
                }
                catch (Exception ex)
                {
                    Fault = true;
                }
                // Outside Debug mode IDs must lie in 1..64, e.g. 0 or 65 is rejected.
                if (ID > 64 || ID < 1)
                {
                    if (!Debug)
                        Fault = true;
                }

                // This decides the send button on its own and can re-enable it while the version
                // box is still marked red.
                if (Fault)
                {
                    textBoxID.BackColor = Color.Red;
                    buttonSendToTranlator.Enabled = false;
                }
                else
                {
                    textBoxID.BackColor = Color.White;
                    buttonSendToTranlator.Enabled = true;
                }
            }
            catch (Exception e2)
            {
                LangReplace replace = new LangReplace(LangConf);
                MessageBox.Show(replace.replace("Ошибка К-17"), replace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
