using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RenveRio
{
    public partial class FormDevice : Form
    {
        #region Management

        #region Настройки для группового редактирования

        private void GroupWriteSettings()
        {
            try
            {
                string error_list = "";
                Classes.GunConf gunconfx;
                System.Collections.ArrayList errors = new System.Collections.ArrayList();
                int sync_errors = 0;
                for (int i = 0; i < listViewManager.CheckedItems.Count; i++)
                {
                    Classes.DeviceInfo DevAddToData = listViewManager.CheckedItems[i].Tag as Classes.DeviceInfo;
                    if (DevAddToData.TypeDevice == 1)
                    {
                        Classes.DeviceInfo DevNew = GetNewDeviceForGroupUp(DevAddToData);
                        if (DevNew != null)
                        {
                            if (DevAddToData.GroupForMultiGamer > 0)
                            {
                                DevNew.Slips = 0;
                                for (int j = 0; j < MassDevices.Count; j++)
                                {
                                    Classes.DeviceInfo DevCopyOrig = MassDevices[j] as Classes.DeviceInfo;
                                    if (DevCopyOrig.TypeDevice != 0 && DevCopyOrig.GroupForMultiGamer == DevAddToData.GroupForMultiGamer && DevCopyOrig.Serial != DevAddToData.Serial)
                                    {
                                        int o = 0;
                                        for (int k = 0; k < listViewManager.CheckedItems.Count; k++)
                                        {
                                            if ((listViewManager.CheckedItems[k].Tag as Classes.DeviceInfo).Serial == DevCopyOrig.Serial)
                                            {
                                                o = 1;
                                                break;
                                            }
                                        }
                                        if (o == 0)
                                        {
                                            Classes.DeviceInfo DevMult = GetCopyObjDeviceInfo(DevCopyOrig);
                                            DevMult.HitsToDeath = DevNew.HitsToDeath;
                                            DevMult.Id_Team = DevNew.Id_Team;
                                            DevMult.TimeOffWithoutABandage = DevNew.TimeOffWithoutABandage;
                                            DevMult.TimerRespawn = DevNew.TimerRespawn;
                                            DevMult.TimeShock = DevNew.TimeShock;

                                            DevMult.TimeKill = DevNew.TimeKill;
                                            DevMult.TimeInvulnerability = DevNew.TimeInvulnerability;

                                            DevMult.RecoveryAfterResuscitation = DevNew.RecoveryAfterResuscitation;
                                            
                                            string bConfNew = System.Convert.ToString((byte)DevMult.ConfByte, 2);
                                            for (int y = bConfNew.Length; y < 8; y++) bConfNew = bConfNew.Insert(0, "0");
                                            string bAddToData = System.Convert.ToString((byte)DevAddToData.ConfByte, 2);
                                            for (int y = bAddToData.Length; y < 8; y++) bAddToData = bAddToData.Insert(0, "0");
                                            bConfNew = bConfNew.Remove(0, 1);
                                            bConfNew = bConfNew.Insert(0, bAddToData[0].ToString());
                                            bConfNew = bConfNew.Remove(4, 1);
                                            bConfNew = bConfNew.Insert(4, bAddToData[4].ToString());
                                            DevMult.ConfByte = System.Convert.ToInt32(bConfNew, 2);

                                            int o2 = 0;
                                            lock (MyTranslator)
                                            {
                                                o2 = MyTranslator.SetDeviceConfg(DevCopyOrig, DevMult, panelPIn, labelInfo);
                                            }
                                            if (o2 == 0) DevCopyOrig = DevMult;
                                            else
                                            {
                                                Thread.Sleep(150);
                                                lock (MyTranslator)
                                                {
                                                    o2 = MyTranslator.SetDeviceConfg(DevCopyOrig, DevMult, panelPIn, labelInfo);
                                                }
                                                if (o2 == 0) DevCopyOrig = DevMult;
                                                else sync_errors = -1;
                                            }
                                        }
                                    }
                                }
                            }
                            lock (MyTranslator)
                            {
                                int notSync = MyTranslator.SetDeviceConfg(DevAddToData, DevNew, panelPIn, labelInfo);
                                if (ComparisonDevices(DevNew, DevAddToData) == -1) notSync = -1;
                                if (notSync < 0) errors.Add(DevAddToData);
                                else
                                {
                                    for (int j = 0; j < MassDevices.Count; j++)
                                    {
                                        if ((MassDevices[j] as Classes.DeviceInfo).Serial == DevAddToData.Serial)
                                        {
                                            if ((MassDevices[j] as Classes.DeviceInfo).Povjazka == null) break;
                                            (MassDevices[j] as Classes.DeviceInfo).SecureProtocol = DevNew.SecureProtocol;
                                            (MassDevices[j] as Classes.DeviceInfo).TimeInvulnerability = DevNew.TimeInvulnerability;
                                            (MassDevices[j] as Classes.DeviceInfo).TimeKill = DevNew.TimeKill;

                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.SecureProtocol = DevNew.SecureProtocol;
                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.TimeInvulnerability = DevNew.TimeInvulnerability;
                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.TimeKill = DevNew.TimeKill;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            sync_errors = -1;
                            continue;
                        }
                    }
                    panelPIn.Width = (i + 1) * (panelPOut.Width / listViewManager.CheckedItems.Count);
                    Application.DoEvents();
                }
                int error_count = 0;
                if (errors.Count > 0 || sync_errors < 0)
                {
                    for (int i = 0; i < errors.Count; i++)
                    {
                        Classes.DeviceInfo DevAddToData = errors[i] as Classes.DeviceInfo;
                        if (DevAddToData.TypeDevice == 1)
                        {
                            Classes.DeviceInfo DevNew = GetNewDeviceForGroupUp(DevAddToData);
                            if (DevNew == null)
                            {
                                sync_errors = -1;
                                continue;
                            }
                            lock (MyTranslator)
                            {
                                if (MyTranslator.SetDeviceConfg(DevAddToData, DevNew, panelPIn, labelInfo) < 0)
                                {
                                    error_count++;
                                    if (error_list.Length > 0) error_list += ", ";
                                    gunconfx = ListNames[DevAddToData.Serial] as Classes.GunConf;
                                    if (gunconfx != null) error_list += gunconfx.name + " (id=" + DevAddToData.Id + ")";
                                    else error_list += DevAddToData.Serial.ToString() + " (id=" + DevAddToData.Id + ")";
                                }
                                else
                                {
                                    for (int j = 0; j < MassDevices.Count; j++)
                                    {
                                        if ((MassDevices[j] as Classes.DeviceInfo).Serial == DevAddToData.Serial)
                                        {
                                            if ((MassDevices[j] as Classes.DeviceInfo).Povjazka == null) break;
                                            (MassDevices[j] as Classes.DeviceInfo).SecureProtocol = DevNew.SecureProtocol;
                                            (MassDevices[j] as Classes.DeviceInfo).TimeInvulnerability = DevNew.TimeInvulnerability;
                                            (MassDevices[j] as Classes.DeviceInfo).TimeKill = DevNew.TimeKill;

                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.SecureProtocol = DevNew.SecureProtocol;
                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.TimeInvulnerability = DevNew.TimeInvulnerability;
                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.TimeKill = DevNew.TimeKill;

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        panelPIn.Width = (i + 1) * (panelPOut.Width / errors.Count);
                        Application.DoEvents();
                    }

                    if (error_count > 0 || sync_errors < 0)
                    {
                        string[] lst = new String[4];
                        if (LangConf.trueload == 1)
                        {
                            lst[0] = LangConf.LanguageBase["GroupWrite1"] as string;
                            lst[1] = LangConf.LanguageBase["GroupWrite2"] as string;
                            lst[2] = LangConf.LanguageBase["GroupWrite3"] as string;
                            lst[3] = LangConf.LanguageBase["GroupWrite4"] as string;
                        }
                        else
                        {
                            lst[0] = "Неудач";
                            lst[1] = "из";
                            lst[2] = "Ошибки обновления информации";
                            lst[3] = "Ошибка записи критических параметров в группах";
                        }
                        if (sync_errors < 0)
                        {
                            MessageBox.Show(lst[0] + " " + error_count + " " + lst[1] + " " + listViewManager.CheckedItems.Count + ": " + error_list, lst[2] + ". Ошибка записи критических параметров в группах", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show(lst[0] + " " + error_count + " " + lst[1] + " " + listViewManager.CheckedItems.Count + ": " + error_list, lst[2], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                for (int i = 0; i < listViewManager.CheckedItems.Count; i++)
                {
                    Classes.DeviceInfo DevAddToData = listViewManager.CheckedItems[i].Tag as Classes.DeviceInfo;
                    if (DevAddToData.TypeDevice == 1)
                    {
                        Classes.DeviceInfo DevNew = GetNewDeviceForGroupUp(DevAddToData);
                        if (DevNew == null) error_count++;
                        else if (ComparisonDevices(DevNew, DevAddToData) == -1) error_count++;
                    }
                }
                panelPIn.Width = 0;
                if (error_count == 0)
                {
                    labelInfo.ForeColor = System.Drawing.Color.Black;
                    if (LangConf.trueload == 1)
                    {
                        labelInfo.Text = LangConf.LanguageBase["labelInfoWriteGroupDataOk"] as string;
                    }
                    else
                    {
                        labelInfo.Text = "Групповая запись данных прошла успешно"; 
                    }
                }
                else
                {
                    string tx = "";
                    if (LangConf.trueload == 1)
                    {
                        tx = LangConf.LanguageBase["labelInfoWriteDataError"] as string;
                    }
                    else
                    {
                        tx = "В процессе обмена данными произошла ошибка (" + error_count + ").";
                    }
                    if (MessageBox.Show(tx + " Повторить групповую запись?", "Ошибка", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        GroupWriteSettings();
                    }
                    else
                    {
                        labelInfo.ForeColor = System.Drawing.Color.Red;
                        if (LangConf.trueload == 1)
                        {
                            labelInfo.Text = LangConf.LanguageBase["labelInfoWriteDataError"] as string;
                        }
                        else
                        {
                            labelInfo.Text = "В процессе обмена данными произошла ошибка (" + error_count + ").";
                        }
                    }
                }
            }
            catch (Exception)
            {
                Classes.LangReplace ln = new Classes.LangReplace(LangConf);
                MessageBox.Show(ln.replace("Ошибка К-11"), ln.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void GroupWriteSettingsNew()
        {
            try
            {
                string error_list = "";
                Classes.GunConf gunconfx;
                System.Collections.ArrayList errors = new System.Collections.ArrayList();
                int sync_errors = 0;
                for (int i = 0; i < listViewManager.CheckedItems.Count; i++)
                {
                    Classes.DeviceInfo DevAddToData = listViewManager.CheckedItems[i].Tag as Classes.DeviceInfo;
                    if (DevAddToData.TypeDevice == 1)
                    {
                        Classes.DeviceInfo DevNew = GetNewDeviceForGroupUpNew(DevAddToData);
                        if (DevNew != null)
                        {
                            if (DevAddToData.GroupForMultiGamer > 0)
                            {
                                DevNew.Slips = 0;
                                for (int j = 0; j < MassDevices.Count; j++)
                                {
                                    Classes.DeviceInfo DevCopyOrig = MassDevices[j] as Classes.DeviceInfo;
                                    if (DevCopyOrig.TypeDevice != 0 && DevCopyOrig.GroupForMultiGamer == DevAddToData.GroupForMultiGamer && DevCopyOrig.Serial != DevAddToData.Serial)
                                    {
                                        int o = 0;
                                        for (int k = 0; k < listViewManager.CheckedItems.Count; k++)
                                        {
                                            if ((listViewManager.CheckedItems[k].Tag as Classes.DeviceInfo).Serial == DevCopyOrig.Serial)
                                            {
                                                o = 1;
                                                break;
                                            }
                                        }
                                        if (o == 0)
                                        {
                                            Classes.DeviceInfo DevMult = GetCopyObjDeviceInfo(DevCopyOrig);
                                            DevMult.HitsToDeath = DevNew.HitsToDeath;
                                            DevMult.Id_Team = DevNew.Id_Team;
                                            DevMult.TimeOffWithoutABandage = DevNew.TimeOffWithoutABandage;
                                            DevMult.TimerRespawn = DevNew.TimerRespawn;
                                            DevMult.TimeShock = DevNew.TimeShock;

                                            DevMult.TimeKill = DevNew.TimeKill;
                                            DevMult.TimeInvulnerability = DevNew.TimeInvulnerability;

                                            DevMult.RecoveryAfterResuscitation = DevNew.RecoveryAfterResuscitation;
                                            
                                            string bConfNew = System.Convert.ToString((byte)DevMult.ConfByte, 2);
                                            for (int y = bConfNew.Length; y < 8; y++) bConfNew = bConfNew.Insert(0, "0");
                                            string bAddToData = System.Convert.ToString((byte)DevAddToData.ConfByte, 2);
                                            for (int y = bAddToData.Length; y < 8; y++) bAddToData = bAddToData.Insert(0, "0");
                                            bConfNew = bConfNew.Remove(0, 1);
                                            bConfNew = bConfNew.Insert(0, bAddToData[0].ToString());
                                            bConfNew = bConfNew.Remove(4, 1);
                                            bConfNew = bConfNew.Insert(4, bAddToData[4].ToString());
                                            DevMult.ConfByte = System.Convert.ToInt32(bConfNew, 2);

                                            int o2 = 0;
                                            lock (MyTranslator)
                                            {
                                                o2 = MyTranslator.SetDeviceConfg(DevCopyOrig, DevMult, panelPIn, labelInfo);
                                            }
                                            if (o2 == 0) DevCopyOrig = DevMult;
                                            else
                                            {
                                                Thread.Sleep(150);
                                                lock (MyTranslator)
                                                {
                                                    o2 = MyTranslator.SetDeviceConfg(DevCopyOrig, DevMult, panelPIn, labelInfo);
                                                }
                                                if (o2 == 0) DevCopyOrig = DevMult;
                                                else sync_errors = -1;
                                            }
                                        }
                                    }
                                }
                            }
                            lock (MyTranslator)
                            {
                                int notSync = MyTranslator.SetDeviceConfg(DevAddToData, DevNew, panelPIn, labelInfo);
                                if (ComparisonDevices(DevNew, DevAddToData) == -1) notSync = -1;
                                if (notSync < 0) errors.Add(DevAddToData);
                                else
                                {
                                    for (int j = 0; j < MassDevices.Count; j++)
                                    {
                                        if ((MassDevices[j] as Classes.DeviceInfo).Serial == DevAddToData.Serial)
                                        {
                                            if ((MassDevices[j] as Classes.DeviceInfo).Povjazka == null) break;
                                            (MassDevices[j] as Classes.DeviceInfo).SecureProtocol = DevNew.SecureProtocol;
                                            (MassDevices[j] as Classes.DeviceInfo).TimeInvulnerability = DevNew.TimeInvulnerability;
                                            (MassDevices[j] as Classes.DeviceInfo).TimeKill = DevNew.TimeKill;

                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.SecureProtocol = DevNew.SecureProtocol;
                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.TimeInvulnerability = DevNew.TimeInvulnerability;
                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.TimeKill = DevNew.TimeKill;

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            sync_errors = -1;
                            continue;
                        }
                    }
                    panelPIn.Width = (i + 1) * (panelPOut.Width / listViewManager.CheckedItems.Count);
                    Application.DoEvents();
                }
                int error_count = 0;
                if (errors.Count > 0 || sync_errors < 0)
                {
                    for (int i = 0; i < errors.Count; i++)
                    {
                        Classes.DeviceInfo DevAddToData = errors[i] as Classes.DeviceInfo;
                        if (DevAddToData.TypeDevice == 1)
                        {
                            Classes.DeviceInfo DevNew = GetNewDeviceForGroupUpNew(DevAddToData);
                            if (DevNew == null)
                            {
                                sync_errors = -1;
                                continue;
                            }
                            lock (MyTranslator)
                            {
                                if (MyTranslator.SetDeviceConfg(DevAddToData, DevNew, panelPIn, labelInfo) < 0)
                                {
                                    error_count++;
                                    if (error_list.Length > 0) error_list += ", ";
                                    gunconfx = ListNames[DevAddToData.Serial] as Classes.GunConf;
                                    if (gunconfx != null) error_list += gunconfx.name + " (id=" + DevAddToData.Id + ")";
                                    else error_list += DevAddToData.Serial.ToString() + " (id=" + DevAddToData.Id + ")";
                                }
                                else
                                {
                                    for (int j = 0; j < MassDevices.Count; j++)
                                    {
                                        if ((MassDevices[j] as Classes.DeviceInfo).Serial == DevAddToData.Serial)
                                        {
                                            if ((MassDevices[j] as Classes.DeviceInfo).Povjazka == null) break;
                                            (MassDevices[j] as Classes.DeviceInfo).SecureProtocol = DevNew.SecureProtocol;
                                            (MassDevices[j] as Classes.DeviceInfo).TimeInvulnerability = DevNew.TimeInvulnerability;
                                            (MassDevices[j] as Classes.DeviceInfo).TimeKill = DevNew.TimeKill;

                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.SecureProtocol = DevNew.SecureProtocol;
                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.TimeInvulnerability = DevNew.TimeInvulnerability;
                                            (MassDevices[j] as Classes.DeviceInfo).Povjazka.TimeKill = DevNew.TimeKill;

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        panelPIn.Width = (i + 1) * (panelPOut.Width / errors.Count);
                        Application.DoEvents();
                    }

                    if (error_count > 0 || sync_errors < 0)
                    {
                        string[] lst = new String[4];
                        if (LangConf.trueload == 1)
                        {
                            lst[0] = LangConf.LanguageBase["GroupWrite1"] as string;
                            lst[1] = LangConf.LanguageBase["GroupWrite2"] as string;
                            lst[2] = LangConf.LanguageBase["GroupWrite3"] as string;
                            lst[3] = LangConf.LanguageBase["GroupWrite4"] as string;
                        }
                        else
                        {
                            lst[0] = "Неудач";
                            lst[1] = "из";
                            lst[2] = "Ошибки обновления информации";
                            lst[3] = "Ошибка записи критических параметров в группах";
                        }
                        if (sync_errors < 0)
                        {
                            MessageBox.Show(lst[0] + " " + error_count + " " + lst[1] + " " + listViewManager.CheckedItems.Count + ": " + error_list, lst[2] + ". Ошибка записи критических параметров в группах", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show(lst[0] + " " + error_count + " " + lst[1] + " " + listViewManager.CheckedItems.Count + ": " + error_list, lst[2], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                for (int i = 0; i < listViewManager.CheckedItems.Count; i++)
                {
                    Classes.DeviceInfo DevAddToData = listViewManager.CheckedItems[i].Tag as Classes.DeviceInfo;
                    if (DevAddToData.TypeDevice == 1)
                    {
                        Classes.DeviceInfo DevNew = GetNewDeviceForGroupUpNew(DevAddToData);
                        if (DevNew == null) error_count++;
                        else if (ComparisonDevices(DevNew, DevAddToData) == -1) error_count++;
                    }
                }
                panelPIn.Width = 0;
                if (error_count == 0)
                {
                    labelInfo.ForeColor = System.Drawing.Color.Black;
                    if (LangConf.trueload == 1)
                    {
                        labelInfo.Text = LangConf.LanguageBase["labelInfoWriteGroupDataOk"] as string;
                    }
                    else
                    {
                        labelInfo.Text = "Групповая запись данных прошла успешно";
                    }

                    ElementsActiveInGroupChange.Clear();
                    change_norobr = 1;
                    TypicalActionsForGroupSettingNew();
                    change_norobr = 0;
                }
                else
                {
                    string tx = "";
                    if (LangConf.trueload == 1)
                    {
                        tx = LangConf.LanguageBase["labelInfoWriteDataError"] as string;
                    }
                    else
                    {
                        tx = "В процессе обмена данными произошла ошибка (" + error_count + ").";
                    }
                    Classes.LangReplace ln = new Classes.LangReplace(LangConf);
                    if (MessageBox.Show(tx + " " + ln.replace("Повторить групповую запись?"), ln.replace("Ошибка"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        GroupWriteSettingsNew();
                    }
                    else
                    {
                        labelInfo.ForeColor = System.Drawing.Color.Red;
                        if (LangConf.trueload == 1)
                        {
                            labelInfo.Text = LangConf.LanguageBase["labelInfoWriteDataError"] as string;
                        }
                        else
                        {
                            labelInfo.Text = "В процессе обмена данными произошла ошибка (" + error_count + ").";
                        }
                    }
                }
            }
            catch (Exception)
            {
                Classes.LangReplace ln = new Classes.LangReplace(LangConf);
                MessageBox.Show(ln.replace("Ошибка К-11"), ln.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
      
        #region управляющие функции

        private int ComparisonDevices(Classes.DeviceInfo Device1, Classes.DeviceInfo Device2)
        {
            try
            {
                int errors = 0;
                if (Device1.ConfByte != Device2.ConfByte || Device1.CountBullets != Device2.CountBullets ||
                Device1.CountHolder != Device2.CountHolder || Device1.TimeAuto != Device2.TimeAuto ||
                Device1.Id_Team != Device2.Id_Team || Device1.HitLose != Device2.HitLose ||
                Device1.HitsToDeath != Device2.HitsToDeath || Device1.TimeShock != Device2.TimeShock ||
                Device1.TimeReload != Device2.TimeReload || Device1.TurnCount != Device2.TurnCount ||
                Device1.Power != Device2.Power || Device1.RecoveryAfterResuscitation != Device2.RecoveryAfterResuscitation ||
                Device1.TimeOffWithoutABandage != Device2.TimeOffWithoutABandage || Device1.feedback2 != Device2.feedback2 ||
                Device1.TimerRespawn != Device2.TimerRespawn || Device1.GroupForMultiGamer != Device2.GroupForMultiGamer)
                {
                    errors = -1;
                    return errors;
                }
                errors = 0;
                if (Device1.Version_firmware >= 40 && MyTranslator.GenerationBase > 6f)
                {
                    if (Device1.Slips != Device2.Slips || Device1.theSoundOfAFlyingBullet != Device2.theSoundOfAFlyingBullet || Device1.TypeBattaryS != Device2.TypeBattaryS
                        || Device1.TypeTranportStat != Device2.TypeTranportStat)
                    {
                        errors = -1;
                        return errors;
                    }
                }
                if (Device1.Povjazka != null)
                {
                    if (Device1.TimeKill != Device2.TimeKill || Device1.TimeInvulnerability != Device2.TimeInvulnerability ||
                        Device1.SecureProtocol != Device2.SecureProtocol)
                    {
                        errors = -1;
                        return errors;
                    }

                    if (Device1.Version_firmware >= 40 && MyTranslator.GenerationBase > 6f)
                    {
                        if (Device1.TypeBattaryP != Device2.TypeBattaryP || Device1.VibrationFlyingBullets != Device2.VibrationFlyingBullets)
                        {
                            errors = -1;
                            return errors;
                        }
                    }

                    if (Device1.Version_firmware_P >= 3 && Device1.RGBregim != Device2.RGBregim)
                    {
                        errors = -1;
                        return errors;
                    }

                    if (Device1.Version_firmware_P == 4 && MyTranslator.GenerationBase >= 8f)
                    {
                        if (Device1.ReleasePriority != Device2.ReleasePriority
                            || Device1.TypeVibro != Device2.TypeVibro || Device1.DamageCoefficient1 != Device2.DamageCoefficient1
                            || Device1.DamageCoefficient2 != Device2.DamageCoefficient2 || Device1.DamageCoefficient3 != Device2.DamageCoefficient3
                            || Device1.DamageCoefficient4 != Device2.DamageCoefficient4)
                        {
                            errors = -1;
                            return errors;
                        }
                    }
                }
                if (GetGenerationFirmware(Device1.Version_firmware) >= 7)
                {
                    if (Device1.Recoil != Device2.Recoil || Device1.PowerSignalS != Device2.PowerSignalS)
                    {
                        errors = -1;
                        return errors;
                    }
                }
                return errors;
            }
            catch (Exception)
            {
                Classes.LangReplace ln = new Classes.LangReplace(LangConf);
                MessageBox.Show(ln.replace("Ошибка К-12"), ln.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }

        #endregion
        #endregion

    }
}
