using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using Classes;
using Microsoft.Win32;

namespace RenveRio
{
    public partial class FormDevice : Form
    {
        #region Локализация


        private void ReloadLangConfForm()
        {
            LangConf = new Language();
            if (LangConf.trueload == 1)
            {
                
                this.Text = LangConf.LanguageBase["ConfFormName"] as string;

                labelTypeDev.Text= LangConf.LanguageBase["labelTypeDevDef"] as string;
                groupBoxEdit3.Text = LangConf.LanguageBase["groupBoxEdit3"] as string;
                groupBox_GroupSettings.Text = LangConf.LanguageBase["groupBox_GroupSettings"] as string;
                groupBox_IndividualSettings.Text = LangConf.LanguageBase["groupBox_IndividualSettings"] as string;
                groupBox_SystemSettings.Text = LangConf.LanguageBase["groupBox_SystemSettings"] as string;
                groupBox_TimeSettings.Text = LangConf.LanguageBase["groupBox_TimeSettings"] as string;
                
                
                label1.Text = LangConf.LanguageBase["label9"] as string;
                label18.Text = LangConf.LanguageBase["label18"] as string;
                label2.Text = LangConf.LanguageBase["label2"] as string;
                label17.Text = LangConf.LanguageBase["label17"] as string;
                label7.Text = LangConf.LanguageBase["label7"] as string;
                label8.Text = LangConf.LanguageBase["label7"] as string;
                label3.Text = LangConf.LanguageBase["label3"] as string;
                label16.Text = LangConf.LanguageBase["label16"] as string;
                label6.Text = LangConf.LanguageBase["label6"] as string;
                label11.Text = LangConf.LanguageBase["label11"] as string;
                label4.Text = LangConf.LanguageBase["label4"] as string;
                label15.Text = LangConf.LanguageBase["label15"] as string;
                label9.Text = LangConf.LanguageBase["label9"] as string;
                label14.Text = LangConf.LanguageBase["label14"] as string;
                label12.Text = LangConf.LanguageBase["label12"] as string;
                label21.Text = LangConf.LanguageBase["label21"] as string;
                label22.Text = LangConf.LanguageBase["label22"] as string;
                label10.Text = LangConf.LanguageBase["label10"] as string;
                label5.Text = LangConf.LanguageBase["label5"] as string;

                checkBoxFFire.Text = LangConf.LanguageBase["checkBoxFFire"] as string;
                buttonRefresh.Text = LangConf.LanguageBase["buttonRefresh"] as string;
                buttonSendToTranlator.Text = LangConf.LanguageBase["buttonSendToTranlator"] as string;
                ToolStripMenuItem_Respawn.Text= LangConf.LanguageBase["buttonResp"] as string;

                columnSerial.Text = LangConf.LanguageBase["columnSerial"] as string;
                columnPovjazka.Text = LangConf.LanguageBase["columnPovjazka"] as string;

                toolStripComboBoxAddBand.Text = LangConf.LanguageBase["toolStripComboBoxAddBand"] as string;
                toolStripMenuItemDelBand.Text = LangConf.LanguageBase["toolStripMenuItemDelBand"] as string;
                toolStripMenuItemRename.Text = LangConf.LanguageBase["toolStripMenuItemRename"] as string;
                toolStripTextBoxAddBand.Text = LangConf.LanguageBase["toolStripTextBoxAddBand"] as string;
                toolStripMenuItemRefresh.Text = LangConf.LanguageBase["toolStripMenuItemRefresh"] as string;



                buttonFindTranslator.Text = LangConf.LanguageBase["buttonFindTranslator"] as string;
                comboBoxTurn.Items[0] = LangConf.LanguageBase["No"] as string;
                comboBoxTimerRespawn.Items.Clear();
                comboBoxTimerRespawn.Items.Add(LangConf.LanguageBase["No"] as string);
                comboBoxTimerRespawn.Items.Add("6 " + LangConf.LanguageBase["label9"]);
                comboBoxTimerRespawn.Items.Add("30 " + LangConf.LanguageBase["label9"]);
                comboBoxTimerRespawn.Items.Add("1 " + LangConf.LanguageBase["label1"]);
                comboBoxTimerRespawn.Items.Add("2 " + LangConf.LanguageBase["label1"]);
                comboBoxTimerRespawn.Items.Add("3 " + LangConf.LanguageBase["label1"]);
                comboBoxTimerRespawn.Items.Add("5 " + LangConf.LanguageBase["label1"]);
                comboBoxTimerRespawn.Items.Add("10 " + LangConf.LanguageBase["label1"]);
                comboBoxTimerRespawn.Items.Add("15 " + LangConf.LanguageBase["label1"]);
                comboBoxTimerRespawn.Items.Add("20 " + LangConf.LanguageBase["label1"]);

                comboBoxTeam.Items.Clear();
                comboBoxTeam.Items.Add((LangConf.LanguageBase["red"] as string) + " (0)");
                comboBoxTeam.Items.Add((LangConf.LanguageBase["blue"] as string) + " (1)");
                comboBoxTeam.Items.Add((LangConf.LanguageBase["yellow"] as string) + " (2)");
                comboBoxTeam.Items.Add((LangConf.LanguageBase["green"] as string) + " (3)");
                label19.Text= LangConf.LanguageBase["label19"] as string;
                button_RefreshDevices.Text = LangConf.LanguageBase["toolStripMenuItemRefresh"] as string;
                checkBox_AutomaticReload.Text = LangConf.LanguageBase["AutomaticReload"] as string;
                label20.Text = LangConf.LanguageBase["label20"] as string;
                label23.Text = LangConf.LanguageBase["label23"] as string;
                label24.Text = LangConf.LanguageBase["label9"] as string;
                label25.Text = LangConf.LanguageBase["label9"] as string;
                label26.Text= LangConf.LanguageBase["label26"] as string;
                checkBox_SoundRecharge.Text= LangConf.LanguageBase["SoundRecharge"] as string;
                label27.Text= LangConf.LanguageBase["label27"] as string;
                button_Milage.Text= LangConf.LanguageBase["button_Milage"] as string;
                ToolStripMenuItem_restore_the_default.Text= LangConf.LanguageBase["button_restore_the_default"] as string;
                checkBox_SecureProtocol.Text= LangConf.LanguageBase["checkBox_SecureProtocol"] as string;
                t.SetToolTip(labelExit, LangConf.LanguageBase["exit"] as string);

                ToolStripMenuItem_Templates.Text= LangConf.LanguageBase["groupBox_Templates"] as string;
                ToolStripMenuItem_LoadTemplate.Text = LangConf.LanguageBase["button_TemplatesLoad"] as string;
                ToolStripMenuItem_SaveAsTemplate.Text = LangConf.LanguageBase["button_TemplateSaveAs"] as string;

                checkBox_GameMode.Text = LangConf.LanguageBase["checkBox_GameMode"] as string;
                ToolStripMenuItem_operation.Text = LangConf.LanguageBase["ToolStripMenuItem_operation"] as string;
                
                checkBox_isMiles.Text= LangConf.LanguageBase["checkBox_isMiles"] as string;
                ChangeFrequencyBandToolStripMenuItem.Text = LangConf.LanguageBase["ChangeFrequencyBandToolStripMenuItem"] as string;
                ToolStripMenuItem_SelectAll.Text = LangConf.LanguageBase["ToolStripMenuItem_SelectAll"] as string;
                ToolStripMenuItem_Deselect.Text= LangConf.LanguageBase["ToolStripMenuItem_Deselect"] as string;
                DiapRToolStripMenuItem.Text = LangConf.LanguageBase["DiapRToolStripMenuItem"] as string;

                checkBox_feedback.Text = LangConf.LanguageBase["checkBox_feedbackC"] as string;
                checkBox_feedback2.Text = LangConf.LanguageBase["checkBox_feedback2"] as string;
                groupBox_feedback.Text = LangConf.LanguageBase["groupBox_feedback"] as string;
                checkBox_OffIndication.Text = LangConf.LanguageBase["checkBox_OffIndication"] as string;

                label28.Text = LangConf.LanguageBase["label28vvpo"] as string;
                label29.Text = LangConf.LanguageBase["label29vosbp"] as string;

                ChangeGroupToolStripMenuItem.Text= LangConf.LanguageBase["groupschange20"] as string;
                ChangeGroupToolStripMenuItem.ToolTipText = LangConf.LanguageBase["ChangeGroupToolStripMenuItemToolTipText"] as string;
                OtherFunctionsToolStripMenuItem.Text = LangConf.LanguageBase["OtherFunctionsToolStripMenuItem"] as string;
                ResetGroupToolStripMenuItem.Text = LangConf.LanguageBase["ResetGroupToolStripMenuItem"] as string;
                ResetGroupToolStripMenuItem.ToolTipText = LangConf.LanguageBase["ResetGroupToolStripMenuItemToolTipText"] as string;


                comboBox_RecoveryAfterResuscitation.Items.Clear();
                comboBox_RecoveryAfterResuscitation.Items.Add(LangConf.LanguageBase["No"] as string);
                comboBox_RecoveryAfterResuscitation.Items.Add("5 " + LangConf.LanguageBase["label9"]);
                comboBox_RecoveryAfterResuscitation.Items.Add("10 " + LangConf.LanguageBase["label9"]);
                comboBox_RecoveryAfterResuscitation.Items.Add("20 " + LangConf.LanguageBase["label9"]);

                comboBox_TimeOffWithoutABandage.Items.Clear();
                comboBox_TimeOffWithoutABandage.Items.Add("15 " + LangConf.LanguageBase["label9"]);
                comboBox_TimeOffWithoutABandage.Items.Add("30 " + LangConf.LanguageBase["label9"]);
                comboBox_TimeOffWithoutABandage.Items.Add("1 " + LangConf.LanguageBase["label1"]);
                comboBox_TimeOffWithoutABandage.Items.Add(LangConf.LanguageBase["never"] as string);

                checkBox_ShutOffAllSounds.Text = LangConf.LanguageBase["checkBox_ShutOffAllSounds"] as string;
                tabPage1.Text = LangConf.LanguageBase["tabPage1"] as string;
                tabPage2.Text = LangConf.LanguageBase["tabPage2"] as string;
                checkBox_theSoundOfAFlyingBullet.Text = LangConf.LanguageBase["checkBox_theSoundOfAFlyingBullet"] as string;
                checkBox_VibrationFlyingBullets.Text = LangConf.LanguageBase["checkBox_VibrationFlyingBullets"] as string;
                checkBox_DelayShooting.Text = LangConf.LanguageBase["checkBox_DelayShooting"] as string;
                label_slipstext.Text = LangConf.LanguageBase["label_slipstext"] as string;

                label30.Text = LangConf.LanguageBase["label30mro"] as string;
                label31.Text = LangConf.LanguageBase["label31mrp"] as string;
                label34.Text = LangConf.LanguageBase["label34tbo"] as string;
                label35.Text = LangConf.LanguageBase["label35tbp"] as string;

                groupBox_typebattary.Text = LangConf.LanguageBase["groupBox_typebattary"] as string;
                label32.Text = LangConf.LanguageBase["label32"] as string;
                label36.Text = LangConf.LanguageBase["label36"] as string;

                comboBox_TypeTransportStat.Items.Clear();
                comboBox_TypeTransportStat.Items.Add(LangConf.LanguageBase["comboBox_TypeTransportStat1"] as string);
                comboBox_TypeTransportStat.Items.Add(LangConf.LanguageBase["comboBox_TypeTransportStat2"] as string);

                comboBox_TypeBattaryS.Items.Clear();
                comboBox_TypeBattaryS.Items.Add(LangConf.LanguageBase["comboBox_TypeBattaryS1"] as string);
                comboBox_TypeBattaryS.Items.Add(LangConf.LanguageBase["comboBox_TypeBattaryS2"] as string);

                comboBox_TypeBattaryP.Items.Clear();
                comboBox_TypeBattaryP.Items.Add(LangConf.LanguageBase["comboBox_TypeBattaryS1"] as string);
                comboBox_TypeBattaryP.Items.Add(LangConf.LanguageBase["comboBox_TypeBattaryS2"] as string);

                ChangeIdPToolStripMenuItem.Text = LangConf.LanguageBase["ChangeIdPToolStripMenuItem"] as string;

                label37.Text = LangConf.LanguageBase["label9"] as string;
                comboBox_TimerControlP.Text = LangConf.LanguageBase["comboBox_TimerControlP"] as string;

                toolStripMenuItem_KillDevice.Text = LangConf.LanguageBase["ToolStripMenuItem_KillGamer"] as string;
                ToolStripMenuItem_RevivalGamer.Text = LangConf.LanguageBase["ToolStripMenuItem_RevivalGamer"] as string;
                ToolStripMenuItem_KillAll.Text = LangConf.LanguageBase["killtext"] as string;

                Respawn2ToolStripMenuItem.Text = LangConf.LanguageBase["Respawn2ToolStripMenuItem"] as string;
                toolStripMenuItem1.Text = LangConf.LanguageBase["toolStripMenuItemIndecation"] as string;
                SearchRadiobaseToolStripMenuItem.Text = LangConf.LanguageBase["SearchRadiobaseToolStripMenuItem"] as string;

                label_vol.Text = LangConf.LanguageBase["label_vol"] as string;
                label_volume.Text = LangConf.LanguageBase["label_vol"] as string;

                checkBox_recoil.Text = LangConf.LanguageBase["checkBox_recoil"] as string;

                tabPage3.Text = LangConf.LanguageBase["pov2_tabPage3"] as string;
                label42.Text = LangConf.LanguageBase["pov2_label42"] as string;
                label38.Text = LangConf.LanguageBase["pov2_label38"] as string;
                label43.Text = LangConf.LanguageBase["pov2_label43"] as string;
                label44.Text = LangConf.LanguageBase["pov2_label44"] as string;
                label45.Text = LangConf.LanguageBase["pov2_label45"] as string;
                label46.Text = LangConf.LanguageBase["pov2_label46"] as string;
                label39.Text = LangConf.LanguageBase["pov2_label39"] as string;
                groupBox1.Text = LangConf.LanguageBase["groupBox1"] as string;
                radioButton_regimvibro1.Text = LangConf.LanguageBase["radioButton_regimvibro1"] as string;
                radioButton_regimvibro2.Text = LangConf.LanguageBase["radioButton_regimvibro2"] as string;
                groupBox_regeneration.Text = LangConf.LanguageBase["groupBox_regeneration"] as string;
                label40.Text = LangConf.LanguageBase["label40"] as string;
                label41.Text = LangConf.LanguageBase["label41"] as string;
                checkBox_FullCycleOfRecharging.Text= LangConf.LanguageBase["checkBox_FullCycleOfRecharging"] as string;
                checkBox_RGBregim.Text = LangConf.LanguageBase["checkBox_RGBregim"] as string;
                IDradiobaseToolStripMenuItem.Text = LangConf.LanguageBase["IDradiobaseToolStripMenuItem"] as string;
                comboBox_RegenerationLife.Items.Clear();
                comboBox_RegenerationLife.Items.Add(LangConf.LanguageBase["No"] as string);
                comboBox_RegenerationLife.Items.Add("1");
                comboBox_RegenerationLife.Items.Add("2");
                comboBox_RegenerationLife.Items.Add("5");
                comboBox_RegenerationLife.Items.Add("10");
                comboBox_RegenerationLife.Items.Add("25");

                checkBox_Zombie.Text = LangConf.LanguageBase["checkBox_Zombie"] as string;
                checkBox_zombiedeath.Text = LangConf.LanguageBase["checkBox_zombiedeath"] as string;
                LoadAndWriteFromMultiTemplateToolStripMenuItem.Text=LangConf.LanguageBase["LoadAndWriteFromMultiTemplateToolStripMenuItem"] as string;
                SaveMultiTemplateToolStripMenuItem.Text= LangConf.LanguageBase["SaveMultiTemplateToolStripMenuItem"] as string;

                checkBox_TimeShockHitInTheGun.Text = LangConf.LanguageBase["checkBox_TimeShockHitInTheGun"] as string;

                groupBox_regeneration.Visible = true;

                tabPage4.Text = LangConf.LanguageBase["conf_tabPage4"] as string;

                checkBox_offvibro_p.Text = LangConf.LanguageBase["checkBox_offvibro_p"] as string;
                raven_ind_label.Text = LangConf.LanguageBase["raven_ind_label"] as string;

                comboBox_ravenindication.Items.Clear();
                comboBox_ravenindication.Items.Add(LangConf.LanguageBase["comboBox_ravenindication1"] as string);
                comboBox_ravenindication.Items.Add(LangConf.LanguageBase["comboBox_ravenindication2"] as string);
                comboBox_ravenindication.Items.Add(LangConf.LanguageBase["comboBox_ravenindication3"] as string);
                comboBox_ravenindication.Items.Add(LangConf.LanguageBase["comboBox_ravenindication4"] as string);

                checkBox_HandSensor.Text= LangConf.LanguageBase["checkBox_HandSensor"] as string;

                label33.Text= LangConf.LanguageBase["sec"] as string;

                for (int i=0;i< 256; i++)
                {
                    toolStripComboBox_IDradiobase.Items.Add(i);
                }
            }
        }
        #endregion
        #region Обновление грида, опрос устройств
        //Опрос подключенных устройств
        private void timerOpros_Tick(object sender, EventArgs e)
        {
            if (IsWork) { return; }
            IsWork = true;

            NewMassDev.Clear();
            MassDelDevices.Clear();

            //Перед началом нам следует отдать устройства на опрос. Запрещаем все активности меню для начала
            if (IsFoneDevices == false) { EnabledMenu(false); }

            //Обновляем сообщения
            labelInfo.ForeColor = System.Drawing.Color.Black;
            if (LangConf.trueload == 1)
            {
                labelInfo.Text = LangConf.LanguageBase["update_list_device"] as string;
            }
            else
            {
                labelInfo.Text = "Обновление списка устройств";
            }

            //Запрещаем элементы управления
            EnabledControl(false);
            System.Windows.Forms.Application.DoEvents();

            int result;
            //Попытка сформировать общий список устройств
            lock (MyTranslator)
            {
                panelPIn.Width = 0;
                result = MyTranslator.GetDevices(NewMassDev, panelPIn);
            }
            if (result < 0)
            {
                //скрываем панель
                panelPIn.Width = 0;

                //Изменяем интервал опроса
                timerOpros.Interval = IntervalRefresh;
            }            

            #region Проверки что было сделано с устройствами
            Boolean flag;

            //Выявляем что какая то сетки пропало(устройство отключили)
            foreach (DeviceInfo item in MassDevices)
            {                
                flag = false;
                foreach (DeviceInfo item2 in NewMassDev)
                {
                    if (item.Serial == item2.Serial)
                    {
                        flag = true;
                        break;
                    }
                }
                //Если устройство не найдено, добавляем его в список на удаление
                if (flag == false) { MassDelDevices.Add(item); }
            }

            //удаляем сетки что в списке на удаления


            foreach (DeviceInfo item in MassDelDevices)
            {
                foreach (DeviceInfo item2 in MassDevices)
                {
                    if (item2.Serial == item.Serial)
                    {
                        MassDevices.Remove(item2);
                        break;
                    }
                }
            }

            //Выявляем какие сеточки добавлены и добавляем
            foreach (DeviceInfo item in NewMassDev)
            {
                flag = false;
                foreach (DeviceInfo item2 in MassDevices)
                {
                    if (item2.Serial == item.Serial)
                    {
                        flag = true; break;
                    }
                }
                if (flag == false)
                {
                    MassDevices.Add(item);
                }
            }
            #endregion

            //Получаем конфигурацию подключенных устройств
            labelInfo.Text = "";
            System.Threading.Thread.Sleep(300); 
            labelInfo.ForeColor = System.Drawing.Color.Black;
            labelInfo.Text = "Обновление конфигурации";
            System.Windows.Forms.Application.DoEvents();
            GetDevicesConfig(MassDevices);

            DeviceInfo oldinfo = null;
            //Запоминаем выделенный элемент.
            if (listViewManager.SelectedItems.Count > 0)
            {
                oldinfo = listViewManager.SelectedItems[0].Tag as DeviceInfo;

            }
            

            //Обновляем список устройств на форме
            UpdListVew(MassDevices, 1);                       
            if (listViewManager.Items.Count == 0)
            {
                ClearConf();
                groupBoxEdit3.Enabled = false;
                groupBox_SystemSettings.Enabled = false;
                groupBox_GroupSettings.Enabled = false;
                groupBox_InternalParam.Enabled = false;
                groupBox_IndividualSettings.Enabled = false;
                groupBox_TimeSettings.Enabled = false;
                buttonSendToTranlator.Enabled = false;
                buttonRefresh.Enabled = false;
                ToolStripMenuItem_Templates.Enabled = false;
            }
            else
            {
                //Теперь обновляем выделенное устройство
                ListViewSelect(oldinfo);
                ToolStripMenuItem_Templates.Enabled = true;
                
            }
      
            
            //Сбрасываем все поля
            labelInfo.Text = "";
            listViewManager.Enabled = true;
            System.Windows.Forms.Application.DoEvents();
            EnabledControl(true);
            panelPIn.Width = 0;

            //сбрасываем интервал опроса
            timerOpros.Interval = IntervalRefresh;
            System.Windows.Forms.Application.DoEvents();

            //Обновляем меню
            if (IsFoneDevices == false)
            {
                IsFoneDevices = true;
                EnabledMenu(true);
            }

            IsWork = false;
        }

        #endregion
    }
}
