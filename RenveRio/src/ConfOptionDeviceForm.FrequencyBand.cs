/*
 * Handles the form's frequency-band controls and its device list. Choosing a base-station band
 * sends a band command to the translator, retries it and checks it by reading the band back, then
 * moves the device combo to match. Choosing a device band sends the band command to all checked
 * devices or to the one selected device, and counts it as done when those serials are gone from a
 * device list read afterwards. The flags is_load and is_load_d let each SelectedIndexChanged
 * handler skip one index change made by code, and each combo's Click handler sets its flag back to
 * 1 for the user. While any list item is checked, per-device settings are disabled and selection
 * changes are ignored.
 */
using System;
using System.Windows.Forms;
using Classes;
using System.Collections;
using System.Threading;

namespace RenveRio
{
    #region Класс визуализации формы конфигурации оборудования
    /// <summary>
    /// Класс визуализации формы конфигурации оборудования
    /// </summary>
    public partial class ConfOptionDeviceForm : Form
    {
        #region event объявление и срабатывание

        /// <summary>
        /// событие Клик по выпадающему списку выбора диапазона частот вооружения
        /// </summary>
        private void toolStripComboBox_FrequencyBand_Click(object sender, EventArgs e)
        {
            // While IsWork is true the flag is not set back to 1.
            if (IsWork)
                return;
            // Sets the change handler up again: with is_load_d at 1, the next SelectedIndexChanged
            // is handled as a user choice.
            is_load_d = 1;
        }

        /// <summary>
        /// событие Изменение значения в выпадающем списоке диапазона частот оружия
        /// </summary>
        private void toolStripComboBox_FrequencyBand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A value of 0 means code set the index, as in the rollback after a No answer or the
            // sync from the base-band handler. That one change is skipped and the flag goes back
            // to 1.
            if (is_load_d == 0)
            {
                is_load_d = 1;
                return;
            }

            // The flag is cleared before any early return. If the handler stops below (IsWork,
            // same band, No answer), the next change is skipped unless the Click handler sets the
            // flag to 1 first. The No branch needs this so that its own rollback to CurrentBand
            // does not run the handler again.
            is_load_d = 0;

            if (IsWork)
                return;
            
            // Combo indices are zero-based band numbers and are compared directly with
            // MyTranslator.FrequencyBand. Messages show them plus one, so index 1 appears as band
            // 2.
            int ChangeBand = toolStripComboBox_FrequencyBand.SelectedIndex;
            int CurrentBand = MyTranslator.FrequencyBand;

            if (ChangeBand == CurrentBand)
                return;


            // Any checked item selects the batch path for all checked devices. Otherwise only the
            // first selected item is changed.
            if (listViewManager.CheckedItems.Count > 0)
            {
                string StrText = "";
                string StrTitle = "";
                string StrText1 = "";
                
                // When trueload is 1, strings from LanguageBase replace the built-in Russian
                // texts.
                if (LangConf.trueload == 1)
                {
                    StrText = LangConf.LanguageBase["Ich4"] as string;
                    StrText1 = LangConf.LanguageBase["Ich4-1"] as string;
                    StrText1 = StrText1 + (CurrentBand + 1).ToString();
                    StrText1 = StrText1 + (LangConf.LanguageBase["Ich4-2"] as string);
                    StrTitle = LangConf.LanguageBase["Ich4-3"] as string;
                }
                else
                {
                    StrText = "Вы уверены, что хотите изменить диапазон частот оружия на ";
                    StrText1 = "? Изменения сразу вступят в силу и оружие перестанет быть доступным на диапазоне ";
                    StrText1 = StrText1 + (CurrentBand+1).ToString();
                    StrText1 = StrText1 + "!";
                    StrTitle = "Изменение диапазона частот оружия";
                }

                // The prompt names the new band in the question and the current band in the
                // warning. Going from index 0 to index 2 shows 3 in the question and 1 in the
                // warning.
                if (MessageBox.Show(StrText + (ChangeBand + 1).ToString() + StrText1, StrTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Restoring the index fires SelectedIndexChanged again, but is_load_d is still
                    // 0, so that call only sets the flag back to 1.
                    toolStripComboBox_FrequencyBand.SelectedIndex = CurrentBand;
                    return;
                }

                // Hides the context menu and processes pending messages so the window repaints
                // before the blocking device calls and their Thread.Sleep pauses on the UI thread.
                contextMenuStrip_Listview.Hide();
                Application.DoEvents();

                int kol_find = 0;
                // Collects the Tag of each checked item. The array length equals
                // CheckedItems.Count, so every slot is filled.
                OptionDeviceInfo[] MasOptionInfo = new OptionDeviceInfo[listViewManager.CheckedItems.Count];
                for (int i = 0; i < listViewManager.CheckedItems.Count; i++)
                {
                    MasOptionInfo[i] = listViewManager.CheckedItems[i].Tag as OptionDeviceInfo;
                }

                // The array overload returns 1 only when every device has left the list. Any other
                // result sets kol_find to -1.
                if (ChangeFrequencyBandDevice(MasOptionInfo) == 1)
                    kol_find = 0;
                else
                    kol_find = -1;

                if (kol_find == 0)
                {
                    // IsWork is cleared on both outcomes.
                    IsWork = false;
                    
                    if (LangConf.trueload == 1)
                    {
                        StrText = LangConf.LanguageBase["Ich6"] as string;
                        StrTitle = LangConf.LanguageBase["Ich6-1"] as string;
                    }
                    else
                    {
                        StrText = "Диапазон частот оружия успешно изменён!";
                        StrTitle = "Успешно";
                    }
                        MessageBox.Show(StrText, StrTitle, MessageBoxButtons.OK);

                    // Menus are re-enabled here because ChangeFrequencyBandDevice disabled them.
                    // The device list is reloaded on both outcomes.
                    EnabledMenu(true);
                    UpdateTheListOfDevices();
                }
                else
                {
                    IsWork = false;

                    if (LangConf.trueload == 1)
                    {
                        StrText = (LangConf.LanguageBase["Ich8"] as string) + " " + (ChangeBand + 1)+ "!";
                        StrTitle = LangConf.LanguageBase["texterror"] as string;
                    }
                    else
                    {
                        StrText = "Не все выбранные устройства переведены в диапазон " + (ChangeBand + 1) + "!";
                        StrTitle = "Ошибка";
                    }
                    MessageBox.Show(StrText, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EnabledMenu(true);
                    UpdateTheListOfDevices();
                }
            }
            else
            {
                // With nothing checked and nothing selected there is no target device.
                if (listViewManager.SelectedItems.Count == 0)
                    return;
                OptionDeviceInfo CurrentDevice = new OptionDeviceInfo();

                CurrentDevice = listViewManager.SelectedItems[0].Tag as OptionDeviceInfo;

                string StrText = "";
                string StrTitle = "";
                string StrText1 = "";
                if (LangConf.trueload == 1)
                {
                    StrText = LangConf.LanguageBase["Ich4"] as string;
                    StrText1 = LangConf.LanguageBase["Ich4-1"] as string;
                    StrText1 = StrText1 + (CurrentBand + 1).ToString();
                    StrText1 = StrText1 + (LangConf.LanguageBase["Ich4-2"] as string);
                    StrTitle = LangConf.LanguageBase["Ich4-3"] as string;
                }
                else
                {
                    StrText = "Вы уверены, что хотите изменить диапазон частот оружия на ";
                    StrText1 = "? Изменения сразу вступят в силу и оружие перестанет быть доступным на диапазоне ";
                    StrText1 = StrText1 + (CurrentBand + 1).ToString();
                    StrText1 = StrText1 + "!";
                    StrTitle = "Изменение диапазона частот оружия";
                }

                if (MessageBox.Show(StrText + (ChangeBand + 1).ToString() + StrText1, StrTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    toolStripComboBox_FrequencyBand.SelectedIndex = CurrentBand;
                    return;
                }

                contextMenuStrip_Listview.Hide();
                Application.DoEvents();
                
                // A negative result, whether from the send or from the check, takes the error
                // branch; 1 takes the success branch.
                int kol_find = ChangeFrequencyBandDevice(CurrentDevice);

                // Clears the wait text that ChangeFrequencyBandDevice put in labelInfo.
                labelInfo.Text = "";

                if (kol_find >= 0)
                {
                    IsWork = false;
                    if (LangConf.trueload == 1)
                    {
                        StrText = LangConf.LanguageBase["Ich6"] as string;
                        StrTitle = LangConf.LanguageBase["Ich6-1"] as string;
                    }
                    else
                    {
                        StrText = "Диапазон частот оружия успешно изменён!";
                        StrTitle = "Успешно";
                    }
                    MessageBox.Show(StrText, StrTitle, MessageBoxButtons.OK);
                    EnabledMenu(true);
                    UpdateTheListOfDevices();
                }
                else
                {
                    IsWork = false;

                    if (LangConf.trueload == 1)
                    {
                        StrText = LangConf.LanguageBase["Ich7"] as string;
                        StrTitle = LangConf.LanguageBase["Ich7-1"] as string;
                    }
                    else
                    {
                        StrText = "Диапазон частот оружия не изменён!";
                        StrTitle = "Ошибка";
                    }
                    MessageBox.Show(StrText, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EnabledMenu(true);
                    UpdateTheListOfDevices();
                }
            }

            // Set back to 1 after a completed change so the next user selection is processed.
            is_load_d = 1;
            
        }

        /// <summary>
        /// Смена диапазона частот выбранного устройства
        /// </summary>
        /// <param name="CurrDevice">информация об устройстве</param>
        /// <returns>результат выполнения (-1 - ошибка, 1 - Ок)</returns>
        private int ChangeFrequencyBandDevice(OptionDeviceInfo CurrDevice)
        {
            // Sends OPT_SET_BAND_FREQUENCY with the device serial and the combo's band index,
            // waits 500 ms, then reads the device list. Success means the serial no longer appears
            // in that list. Returns 1 on success, and -1 if the list could not be read or still
            // holds the device. If the send failed, it returns the negative value from Opros_to.
            string StrText = "";
            int CurrentBand = MyTranslator.FrequencyBand;
            int ChangeBand = toolStripComboBox_FrequencyBand.SelectedIndex;

            if (LangConf.trueload == 1)
            {
                StrText = LangConf.LanguageBase["Ich5"] as string;
            }
            else
            {
                StrText = "Подождите, идёт изменение частотного диапазона оружия!";
            }
            labelInfo.Text = StrText;
            // Menus stay disabled until the caller calls EnabledMenu(true) after reporting the
            // outcome.
            EnabledMenu(false);

            // kol_proh sets the number of send attempts. With 1 the loop runs once, and the break
            // only skips further attempts.
            int kol_proh = 1;
            int result_send_command = 0;
            for (int i = 0; i < kol_proh; i++)
            {
                result_send_command = MyTranslator.Opros_to(CommandInfo.OPT_SET_BAND_FREQUENCY, 0, 0, CurrDevice.Serial, ChangeBand, 0);
                Thread.Sleep(500);
                if (result_send_command >= 0)
                {
                    ArrayList ListOptionDevices = new ArrayList();
                    result_send_command = 0;

                    // GetOptionalDevices is retried up to five times, 10 ms apart, until it
                    // returns 1.
                    for (int j = 0; j < 5; j++)
                    {
                        result_send_command = MyTranslator.GetOptionalDevices(ListOptionDevices, null);
                        if (result_send_command == 1)
                            break;
                        Thread.Sleep(10);
                    }
                    // find_flag starts at -1 if no read returned 1, so a failed read counts as
                    // failure whatever the list holds.
                    int find_flag = (result_send_command == 1) ? 0 : (-1);
                    for (int k = 0; k < ListOptionDevices.Count; k++)
                    {
                        // A serial still present marks failure.
                        if ((ListOptionDevices[k] as OptionDeviceInfo).Serial == CurrDevice.Serial)
                        {
                            find_flag = (-1);
                            break;
                        }
                    }
                    if (find_flag == (-1))
                        result_send_command = -1;
                    else
                    {
                        result_send_command = 1;
                        break;
                    }
                }
            }

            return result_send_command;
        }

        /// <summary>
        /// Смена диапазона частот выбранных устройств
        /// </summary>
        /// <param name="MasDevices">список устройств</param>
        /// <returns>результат выполнения (-1 - ошибка, 1 - Ок)</returns>
        private int ChangeFrequencyBandDevice(OptionDeviceInfo[] MasDevices)
        {
            // Sends the band command to each device in turn, 50 ms apart. Then it reads the device
            // list (up to five tries) and counts the devices whose serial is absent from it. The
            // values returned by the sends are overwritten, so the result rests only on that list:
            // 1 if the read succeeded and every device is absent, otherwise -1.
            string StrText = "";
            int CurrentBand = MyTranslator.FrequencyBand;
            int ChangeBand = toolStripComboBox_FrequencyBand.SelectedIndex;

            if (LangConf.trueload == 1)
            {
                StrText = LangConf.LanguageBase["Ich5"] as string;
            }
            else
            {
                StrText = "Подождите, идёт изменение частотного диапазона оружия!";
            }
            labelInfo.Text = StrText;
            EnabledMenu(false);

            int kol_proh = 0;
            for (int i = 0; i < MasDevices.Length; i++)
            {
                OptionDeviceInfo odi = MasDevices[i];
                // The same band index goes to each device, addressed by its serial.
                kol_proh = MyTranslator.Opros_to(CommandInfo.OPT_SET_BAND_FREQUENCY, 0, 0, odi.Serial, ChangeBand, 0);
                Thread.Sleep(50);
            }
            ArrayList ListOptionDevices = new ArrayList();
            kol_proh = 0;
            for (int j = 0; j < 5; j++)
            {
                kol_proh = MyTranslator.GetOptionalDevices(ListOptionDevices, null);
                if (kol_proh == 1)
                    break;
                Thread.Sleep(10);
            }   
            
            // find_all counts the devices that left the list. With three devices of which one is
            // still listed, it ends at 2, below Length 3, which gives -1.
            int find_flag = 0;
            int find_all = 0;

            for (int i = 0; i < MasDevices.Length; i++)
            {
                OptionDeviceInfo odi = MasDevices[i];
                find_flag = 0;
                for (int k = 0; k < ListOptionDevices.Count; k++)
                {
                    if ((ListOptionDevices[k] as OptionDeviceInfo).Serial == odi.Serial)
                    {
                        find_flag = (-1);
                        break;
                    }
                }
                if (find_flag == 0)
                    find_all++;
            }
            // An empty array gives find_all 0, equal to Length 0, so the result then depends only
            // on the list read.
            if (find_all < MasDevices.Length || kol_proh != 1)
                kol_proh = -1;
            else
                kol_proh = 1;

            return kol_proh;
        }

        /// <summary>
        /// событие Клик по выпадающему списку выбора диапазона частот радиобазы
        /// </summary>
        private void toolStripComboBox_FrequencyBandBase_Click(object sender, EventArgs e)
        {
            if (IsWork)
                return;
            is_load = 1;
        }

        /// <summary>
        /// событие Изменение значения в выпадающем списоке диапазона частот радиобазы
        /// </summary>
        private void toolStripComboBox_FrequencyBandBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses is_load the same way is_load_d is used for the device combo: 0 skips one change
            // made by code.
            if (is_load == 0)
            {
                is_load = 1;
                return;
            }
            is_load = 0;

            int ChangeBand = toolStripComboBox_FrequencyBandBase.SelectedIndex;
            int CurrentBand = MyTranslator.FrequencyBand;

            if (ChangeBand == CurrentBand)
                return;

            string StrText = "";
            string StrTitle = "";
            if (LangConf.trueload == 1)
            {
                StrText = LangConf.LanguageBase["Ich1"] as string;
                StrTitle = LangConf.LanguageBase["Ich1-1"] as string;
            }
            else
            {
                StrText = "Вы уверены, что хотите изменить диапазон частот радиобазы на ";
                StrTitle = "Изменение диапазона частот радиобазы";
            }
            
            // Only the new band number (index plus one) is added to the prompt.
            if (MessageBox.Show(StrText + (ChangeBand + 1).ToString(), StrTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                // If the current band is negative, the combo keeps the user's pick. When the index
                // is restored, is_load is still 0, so the handler that fires again only resets the
                // flag.
                if (CurrentBand >= 0)
				    toolStripComboBox_FrequencyBandBase.SelectedIndex = CurrentBand;
                return;
            }

            EnabledMenu(false);
            if (LangConf.trueload == 1)
            {
                labelInfo.Text = LangConf.LanguageBase["labelInfoIchr"] as string;
            }
            else
                labelInfo.Text = "Изменение частотного диапазона радиобазы";

            // Closes the operation menu and processes messages so the UI repaints. Then the whole
            // menu strip is disabled for the blocking loop below.
            ToolStripMenuItem_operation.HideDropDown();
            Application.DoEvents();
            menuStrip_Conf.Enabled = false;

            int result = -1;

            // Makes up to five attempts. Each one sends OPT_SET_BAND_FREQUENCYBASE with the new
            // band and waits 500 ms. If the send did not fail, it reads the band back, and the
            // loop stops once that value equals ChangeBand. In the worst case the UI thread sleeps
            // 2.5 s.
            int kol_proh = 5;
            for (int i = 0; i < kol_proh; i++)
            {
                result = MyTranslator.Opros_to(CommandInfo.OPT_SET_BAND_FREQUENCYBASE, 0, 0, ChangeBand, 0, 0);
                Thread.Sleep(500);

                if(result>=0)
                {
                    // A read-back that differs from the requested index sets result to -1, and the
                    // next attempt sends the command again.
                    int result_updated_fb = MyTranslator.GetFrequencyBand();
                    if (ChangeBand != result_updated_fb)
                        result = -1;
                    else
                    {
                        result = 1;
                        break;
                    }
                }
            }
            if (result >= 0)
            {
                if (LangConf.trueload == 1)
                {
                    StrText = LangConf.LanguageBase["Ich2"] as string;
                    StrTitle = LangConf.LanguageBase["Ich2-1"] as string;
                }
                else
                {
                    StrText = "Диапазон частот радиобазы успешно изменён!";
                    StrTitle = "Успешно";
                }
                MessageBox.Show(StrText, StrTitle);
                IsWork = false;
                UpdateTheListOfDevices();
                // Setting is_load_d to 0 makes the device combo's handler skip the next index
                // change. Moving that combo to the new band then does not open the device band
                // prompt.
                is_load_d = 0;
                toolStripComboBox_FrequencyBand.SelectedIndex = ChangeBand;
            }
            else
            {
                if (CurrentBand >= 0)
                {
                    // Setting the index can throw, for example if CurrentBand is not a valid index
                    // of the combo. The combo is then left with no selection.
                    try
                    {
                        toolStripComboBox_FrequencyBandBase.SelectedIndex = CurrentBand;
                    }
                    catch (Exception)
                    {
                        toolStripComboBox_FrequencyBandBase.SelectedIndex = -1;
                    }
                }

                if (LangConf.trueload == 1)
                {
                    StrText = LangConf.LanguageBase["Ich3"] as string;
                    StrTitle = LangConf.LanguageBase["Ich3-1"] as string;
                }
                else
                {
                    StrText = "Диапазон частот радиобазы не изменён!";
                    StrTitle = "Ошибка";
                }
                MessageBox.Show(StrText, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                EnabledMenu(true);
            }

            // Runs on both outcomes. is_load is set back to 1 for the next user choice.
            labelInfo.Text = "";
            menuStrip_Conf.Enabled = true;
            is_load = 1;
        }

        /// <summary>
        /// Событие изменение флага активности устройства
        /// </summary>
        private void listViewManager_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // With nothing checked, the per-device settings and send buttons are enabled again.
            if (listViewManager.CheckedItems.Count == 0)
            {
                groupBox_SystemSettings.Enabled = true;
                groupBox_RepeaterFunction.Enabled = true;
                groupBox_settingbomb.Enabled = true;
                buttonRefresh.Enabled = true;
                buttonSendToTranlator.Enabled = true;
            }
            else
            {
                // With any item checked, the shown config is cleared and those controls are
                // disabled. The handler stops here, so a single device is not shown while items
                // are checked.
                ClearConf();
                groupBox_SystemSettings.Enabled = false;
                groupBox_RepeaterFunction.Enabled = false;
                groupBox_settingbomb.Enabled = false;
                buttonRefresh.Enabled = false;
                buttonSendToTranlator.Enabled = false;
                return;
            }

            // After the last item is unchecked, the selected device, if there is one, is shown
            // again. A null Tag goes to the reset branch of InterfaceChangeForCurrElement.
            if (listViewManager.SelectedItems.Count > 0)
            {
                ListViewItem lvi = listViewManager.SelectedItems[0];
                OptionDeviceInfo CurrDevice = lvi.Tag as OptionDeviceInfo;
                InterfaceChangeForCurrElement(CurrDevice);
            }
            else
                ClearConf(); 

        }

        /// <summary>
        /// Смена интерфейса в соответствии с текущим элементом
        /// </summary>
        /// <param name="CurrDevice">Текущий элемент, если == null, то значит делаем сброс опереденного ранее конфига</param>
        private void InterfaceChangeForCurrElement(OptionDeviceInfo CurrDevice)
        {
            // A device is shown with templates and menus enabled. Null clears the config, disables
            // templates and the send and refresh buttons, shows "-" as the current element and
            // keeps the device refresh button usable.
            if (CurrDevice != null)
            {
                ToolStripMenuItem_Templates.Enabled = true;
                ShowConf(CurrDevice);
                EnabledMenu(true);
                
            }
            else
            {
                ClearConf();
                ToolStripMenuItem_Templates.Enabled = false;
                buttonSendToTranlator.Enabled = false;
                buttonRefresh.Enabled = false;
                label_CurrElement.Text = "-";
                button_RefreshDevices.Enabled = true;
            }
        }

        /// <summary>
        /// Passes the search to FindTranslator.
        /// </summary>
        private void buttonFindTranslator_Click(object sender, EventArgs e)
        {
            FindTranslator();
        }

        /// <summary>
        /// Событие Изменение выделенного поля
        /// </summary>
        private void listViewManager_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes are ignored while any item is checked, so the state set by
            // listViewManager_ItemChecked is kept.
            if (listViewManager.CheckedItems.Count != 0)
                return;

            if (listViewManager.SelectedItems.Count == 0)
            {
                ClearConf();
                ToolStripMenuItem_Templates.Enabled = false;
                buttonSendToTranlator.Enabled = false;
                buttonRefresh.Enabled = false;
                groupBox_SystemSettings.Enabled = false;
                groupBox_RepeaterFunction.Enabled = false;
                groupBox_settingbomb.Enabled = false;
                // The device band menu item is hidden when nothing is selected, because the
                // single-device path needs a selected item.
                ChangeFrequencyBandToolStripMenuItem.Visible = false;
            }
            else
            {
                // Only the first selected item drives the form.
                ListViewItem lvi = listViewManager.SelectedItems[0];
                OptionDeviceInfo CurrDevice = lvi.Tag as OptionDeviceInfo;
                ChangeFrequencyBandToolStripMenuItem.Visible = true;
                InterfaceChangeForCurrElement(CurrDevice);
            }
        }
        #endregion

    }
    #endregion

}
