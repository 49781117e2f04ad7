/*
 * Changes the frequency band of the base and of chosen devices (with any linked Povjazka), moves a
 * device to group 0, and maps group numbers to list colours. The two band handlers ask the user to
 * confirm and send the command through MyTranslator. They then verify it: the base by reading its
 * band back, devices by polling GetDevices and expecting the moved serials to be gone from the
 * returned list. The flags is_load and is_load_d act as one-shot gates on the SelectedIndexChanged
 * handlers so that index changes made in code are swallowed, and the Click handlers arm them for a
 * user choice. IsWork, EnabledMenu, labelInfo and a config key for rescanning devices are the UI
 * state these handlers share.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Xml.Serialization;
using Classes;
namespace RenveRio
{
    public partial class FormDevice : Form
    {
        /// <summary>
        /// Runs when the device band combo changes; the requested band is the combo's zero-based
        /// SelectedIndex and the band in use is MyTranslator.FrequencyBand. If any rows are checked
        /// they are changed as a batch; otherwise only the first selected row is changed.
        /// </summary>
        private void toolStripComboBox_FrequencyBand_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // is_load_d is a one-shot gate: when it is 0 this event is swallowed and the gate
                // set to 1; when it is 1 it drops to 0 and the change proceeds. Because it stays 0
                // for the rest of the handler, resetting SelectedIndex after a No answer raises a
                // nested event that is swallowed here.
                if (is_load_d == 0)
                {
                    is_load_d = 1;
                    return;
                }
                else
                { is_load_d = 0; }
                // Ignored while another operation runs; is_load_d is left at 0, so the next change
                // is swallowed unless a Click arms the gate again.
                if (IsWork == true) { return; }

                int FrequencyBand;
                int temp_FrequencyBand;

                FrequencyBand = MyTranslator.FrequencyBand;
                temp_FrequencyBand = toolStripComboBox_FrequencyBand.SelectedIndex;
                // Choosing the band already in use does nothing.
                if (temp_FrequencyBand == FrequencyBand)
                {
                    return;
                }
                // Checked items take priority over the selected row.
                if (listViewManager.CheckedItems.Count > 0)
                {
                    //если что то выделено галкой
                    string Ich1 = "";
                    string Ich2 = "";
                    string Ich3 = "";
                    string title = "";
                    // When LangConf.trueload is 1 the texts come from LanguageBase by key,
                    // otherwise the built-in Russian fallback strings are used; every message in
                    // this file follows this pattern.
                    if (LangConf.trueload == 1)
                    {
                        Ich1 = LangConf.LanguageBase["Ich4"] as string;
                        Ich2 = LangConf.LanguageBase["Ich4-1"] as string;
                        Ich3 = LangConf.LanguageBase["Ich4-2"] as string;
                        title = LangConf.LanguageBase["Ich4-3"] as string;
                    }
                    else
                    {
                        Ich1 = "Вы уверены, что хотите изменить диапазон частот оружия на ";
                        Ich2 = "? Изменения сразу вступят в силу и оружие перестанет быть доступным на диапазоне ";
                        Ich3 = "!";
                        title = "Изменение диапазона частот оружия";
                    }
                    // The prompt shows bands one-based, new band first and current band second, so
                    // moving from index 0 to index 2 reads as band 3 and band 1.
                    if (MessageBox.Show(Ich1 + (temp_FrequencyBand + 1).ToString() + Ich2 + (FrequencyBand + 1).ToString() + Ich3, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // On No the combo goes back to the current band; the nested change event
                        // this raises is swallowed by the gate.
                        toolStripComboBox_FrequencyBand.SelectedIndex = FrequencyBand;
                        return;
                    }
                    // DoEvents lets the hidden menu repaint away before the radio work, which
                    // sleeps on the UI thread.
                    contextMenuListView.Hide();
                    System.Windows.Forms.Application.DoEvents();

                    int n = 0;
                    // Each checked row's Tag is expected to hold its DeviceInfo; the array is
                    // handed to the batch overload.
                    DeviceInfo[] MasDevicesCh = new DeviceInfo[listViewManager.CheckedItems.Count];
                    for (int i = 0; i < listViewManager.CheckedItems.Count; i++)
                    {
                        MasDevicesCh[i] = listViewManager.CheckedItems[i].Tag as DeviceInfo;
                    }

                    //перевод оружия в выбранный диапазон
                    if (ChangeFrequencyBandDevice(MasDevicesCh) == 1)
                    {
                        // The batch overload returns 1 only when every device passed the check, so
                        // any other value is handled as failure.
                        n = 0;
                    }
                    else
                    {
                        n = -1;
                    }

                    if (n == 0)
                    {
                        //если всё прошло хорошо у всех
                        IsWork = false;
                        // IsWork has just been cleared so that later band or group actions are no
                        // longer ignored.
                        if (LangConf.trueload == 1)
                        {
                            Ich1 = LangConf.LanguageBase["Ich6"] as string;
                            Ich2 = LangConf.LanguageBase["Ich6-1"] as string;
                        }
                        else
                        {
                            Ich1 = "Диапазон частот оружия успешно изменён!";
                            Ich2 = "Успешно";
                        }
                        MessageBox.Show(Ich1, Ich2, MessageBoxButtons.OK);
                        // Menus are re-enabled here because ChangeFrequencyBandDevice disabled
                        // them with EnabledMenu(false).
                        EnabledMenu(true);

                        // When the config value is_SearchForDevicesAfterChangingDR is "1" the
                        // device list is rescanned; otherwise the menu and the list view are
                        // simply re-enabled.
                        if (config_g.MasConfig["is_SearchForDevicesAfterChangingDR"].ToString() == "1")
                        {
                            UpdateTheListOfDevices();
                        }
                        else
                        {
                            EnabledMenu(true);
                            listViewManager.Enabled = true;
                        }
                        // When is_exit is 1 it is advanced to 2 and the handler returns early, so
                        // is_load_d is not set back to 1 at the end.
                        if (is_exit == 1)
                        {
                            is_exit = 2;
                            return;
                        }
                    }
                    else
                    {
                        //ошибка
                        IsWork = false;
                        if (LangConf.trueload == 1)
                        {
                            // The failure text names the requested band one-based, for example
                            // index 1 appears as 2.
                            Ich1 = (LangConf.LanguageBase["Ich8"] as string) + " " + (temp_FrequencyBand + 1).ToString() + "!";
                            Ich2 = LangConf.LanguageBase["texterror"] as string;
                        }
                        else
                        {
                            Ich1 = "Не все выбранные устройства переведены в диапазон " + (temp_FrequencyBand + 1).ToString() + "!";
                            Ich2 = "Ошибка";
                        }
                        MessageBox.Show(Ich1, Ich2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        EnabledMenu(true);

                        // In the failure branch only the optional rescan runs; the list view's
                        // Enabled state is not changed here.
                        if (config_g.MasConfig["is_SearchForDevicesAfterChangingDR"].ToString() == "1")
                        {
                            UpdateTheListOfDevices();
                        }
                        if (is_exit == 1)
                        {
                            is_exit = 2;
                            return;
                        }
                    }

                }
                else
                {
                    //если галками не выделено ни чего
                    if (listViewManager.SelectedItems.Count == 0) { return; }
                    DeviceInfo currdevice1 = new DeviceInfo();
                    // Without checked items only the first selected row is used; its Tag holds the
                    // DeviceInfo.
                    DeviceInfo currdevice = listViewManager.SelectedItems[0].Tag as DeviceInfo;

                    string Ich1 = "";
                    string Ich2 = "";
                    string Ich3 = "";
                    string title = "";
                    if (LangConf.trueload == 1)
                    {
                        Ich1 = LangConf.LanguageBase["Ich4"] as string;
                        Ich2 = LangConf.LanguageBase["Ich4-1"] as string;
                        Ich3 = LangConf.LanguageBase["Ich4-2"] as string;
                        title = LangConf.LanguageBase["Ich4-3"] as string;
                    }
                    else
                    {
                        Ich1 = "Вы уверены, что хотите изменить диапазон частот оружия на ";
                        Ich2 = "? Изменения сразу вступят в силу и оружие перестанет быть доступным на диапазоне ";
                        Ich3 = "!";
                        title = "Изменение диапазона частот оружия";
                    }
                    // Same confirmation as the batch path, showing the new and the current band
                    // one-based.
                    if (MessageBox.Show(Ich1 + (temp_FrequencyBand + 1).ToString() + Ich2 + (FrequencyBand + 1).ToString() + Ich3, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        toolStripComboBox_FrequencyBand.SelectedIndex = FrequencyBand;
                        return;
                    }

                    contextMenuListView.Hide();
                    System.Windows.Forms.Application.DoEvents();
                    // The single-device overload returns 1 on a verified change and a negative
                    // value otherwise, so n >= 0 means success.
                    int n = ChangeFrequencyBandDevice(currdevice);
                    // Clears the wait message that ChangeFrequencyBandDevice placed in labelInfo.
                    labelInfo.Text = "";
                    if (n >= 0)
                    {

                        IsWork = false;
                        if (LangConf.trueload == 1)
                        {
                            Ich1 = LangConf.LanguageBase["Ich6"] as string;
                            Ich2 = LangConf.LanguageBase["Ich6-1"] as string;
                        }
                        else
                        {
                            Ich1 = "Диапазон частот оружия успешно изменён!";
                            Ich2 = "Успешно";
                        }
                        MessageBox.Show(Ich1, Ich2, MessageBoxButtons.OK);
                        EnabledMenu(true);
                        // The rescan depends on the same config value as in the batch path.
                        if (config_g.MasConfig["is_SearchForDevicesAfterChangingDR"].ToString() == "1")
                        {
                            UpdateTheListOfDevices();
                        }

                        if (is_exit == 1)
                        {
                            is_exit = 2;
                            return;
                        }


                    }
                    else
                    {
                        IsWork = false;
                        if (LangConf.trueload == 1)
                        {
                            // The single-device failure uses the Ich7 keys, while the batch path
                            // uses Ich8 with the band number.
                            Ich1 = LangConf.LanguageBase["Ich7"] as string;
                            Ich2 = LangConf.LanguageBase["Ich7-1"] as string;
                        }
                        else
                        {
                            Ich1 = "Диапазон частот оружия не изменён!";
                            Ich2 = "Ошибка";
                        }
                        MessageBox.Show(Ich1, Ich2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        EnabledMenu(true);
                        if (config_g.MasConfig["is_SearchForDevicesAfterChangingDR"].ToString() == "1")
                        {
                            UpdateTheListOfDevices();
                        }
                        if (is_exit == 1)
                        {
                            is_exit = 2;
                            return;
                        }
                    }
                }


                // Reached only when no early return fired; sets the gate so the next change event
                // is processed instead of swallowed.
                is_load_d = 1;
            }
            catch (Exception)
            {
                // Any exception in the handler is shown as error code К-36, passed through
                // LangReplace.replace.
                LangReplace Ich0 = new LangReplace(LangConf);
                MessageBox.Show(Ich0.replace("Ошибка К-36"), Ich0.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves one device, and its Povjazka if present, to the band chosen in the device combo;
        /// returns 1 when verified, otherwise a negative value. A move counts as done when a
        /// GetDevices poll returns 1 and the serial no longer appears in the returned list, neither
        /// as an entry's Serial nor as any entry's Povjazka.Serial.
        /// </summary>
        private int ChangeFrequencyBandDevice(DeviceInfo CurrDevice)
        {
            try
            {

                string Ich1 = "";


                int FrequencyBand = MyTranslator.FrequencyBand;
                int temp_FrequencyBand = toolStripComboBox_FrequencyBand.SelectedIndex;
                if (LangConf.trueload == 1)
                {
                    Ich1 = LangConf.LanguageBase["Ich5"] as string;

                }
                else
                {
                    Ich1 = "Подождите, идёт изменение частотного диапазона оружия!";
                }
                // The wait text stays in labelInfo until the caller clears it.
                labelInfo.Text = Ich1;
                // Menus stay disabled on return; the caller re-enables them.
                EnabledMenu(false);


                // With n_try at 1 each attempt loop runs once; a larger value repeats the send and
                // the check until one passes.
                int n_try = 1;
                int n = 0;
                // Without a Povjazka only the device's own serial receives the command and is
                // checked.
                if (CurrDevice.Povjazka == null)
                {
                    //делаем n_try попыток перевода
                    for (int i = 0; i < n_try; i++)
                    {
                        // Sends SetFrequencyBands addressed by serial with the new band index; a
                        // negative result means the send failed, and n keeps that value as the
                        // method's result.
                        n = MyTranslator.Opros_to(CommandInfo.SetFrequencyBands, 0, 0, CurrDevice.Serial, temp_FrequencyBand, 0);
                        // The 500 ms pause gives the device time to switch before the list is
                        // polled.
                        System.Threading.Thread.Sleep(500);
                        if (n >= 0)
                        {
                            ArrayList devices = new ArrayList();
                            n = 0;
                            // Polls up to 5 times, 10 ms apart, stopping at the first call that
                            // returns 1; if none does, n holds the last result.
                            for (int t = 0; t < 5; t++)
                            {
                                n = MyTranslator.GetDevices(devices, null);
                                if (n == 1)
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(10);
                            }
                            // kk starts at 0 only if the poll succeeded, so a failed poll already
                            // counts as a failure.
                            int kk = (n == 1) ? 0 : -1;
                            for (int k = 0; k < devices.Count; k++)
                            {
                                // If the serial is still listed, directly or as some entry's
                                // Povjazka, the device has not left the current band.
                                if ((devices[k] as DeviceInfo).Serial == CurrDevice.Serial)
                                {
                                    kk = -1;
                                    break;
                                }
                                else
                                {
                                    if ((devices[k] as DeviceInfo).Povjazka != null)
                                    {
                                        if ((devices[k] as DeviceInfo).Povjazka.Serial == CurrDevice.Serial)
                                        {
                                            kk = -1;
                                            break;
                                        }
                                    }
                                }
                            }
                            // A pass sets n to 1 and ends the attempts; a fail sets -1 and allows
                            // another attempt while n_try permits.
                            if (kk == -1)
                            {
                                n = -1;
                            }
                            else
                            {
                                n = 1;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    //у оружия есть повязка
                    for (int i = 0; i < n_try; i++)
                    {
                        // The device itself is moved first, with the same send, 500 ms wait, poll
                        // and check as above.
                        n = MyTranslator.Opros_to(CommandInfo.SetFrequencyBands, 0, 0, CurrDevice.Serial, temp_FrequencyBand, 0);
                        System.Threading.Thread.Sleep(500);
                        if (n >= 0)
                        {
                            ArrayList devices = new ArrayList();
                            n = 0;
                            for (int t = 0; t < 5; t++)
                            {
                                n = MyTranslator.GetDevices(devices, null);
                                if (n == 1)
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(10);
                            }
                            int kk = (n == 1) ? 0 : -1;
                            for (int k = 0; k < devices.Count; k++)
                            {
                                if ((devices[k] as DeviceInfo).Serial == CurrDevice.Serial)
                                {
                                    kk = -1;
                                    break;
                                }
                                else
                                {
                                    if ((devices[k] as DeviceInfo).Povjazka != null)
                                    {
                                        if ((devices[k] as DeviceInfo).Povjazka.Serial == CurrDevice.Serial)
                                        {
                                            kk = -1;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (kk == -1)
                            {
                                n = -1;
                            }
                            else
                            {
                                n = 1;
                                break;
                            }
                        }
                    }
                    // The device's outcome is saved before n is reused for the Povjazka.
                    int n_weapon = n;
                    for (int i = 0; i < n_try; i++)
                    {
                        // The Povjazka receives the same command by its own serial, with a 50 ms
                        // wait before polling instead of 500 ms.
                        n = MyTranslator.Opros_to(CommandInfo.SetFrequencyBands, 0, 0, CurrDevice.Povjazka.Serial, temp_FrequencyBand, 0);
                        System.Threading.Thread.Sleep(50);
                        if (n >= 0)
                        {
                            ArrayList devices = new ArrayList();
                            n = 0;
                            for (int t = 0; t < 5; t++)
                            {
                                n = MyTranslator.GetDevices(devices, null);
                                if (n == 1)
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(10);
                            }
                            int kk = (n == 1) ? 0 : -1;
                            for (int k = 0; k < devices.Count; k++)
                            {
                                // The Povjazka serial is checked the same way as the device
                                // serial, both as an entry and as any entry's Povjazka.
                                if ((devices[k] as DeviceInfo).Serial == CurrDevice.Povjazka.Serial)
                                {
                                    kk = -1;
                                    break;
                                }
                                else
                                {
                                    if ((devices[k] as DeviceInfo).Povjazka != null)
                                    {
                                        if ((devices[k] as DeviceInfo).Povjazka.Serial == CurrDevice.Povjazka.Serial)
                                        {
                                            kk = -1;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (kk == -1)
                            {
                                n = -1;
                            }
                            else
                            {
                                n = 1;
                                break;
                            }
                        }
                    }
                    // The result is 1 only if both passed: a device failure is returned even when
                    // the Povjazka passed, and a Povjazka failure is returned when the device
                    // passed.
                    if (n_weapon < 0)
                    {
                        n = n_weapon;
                    }
                }

                return n;


            }
            catch (Exception)
            {
                // Errors show code К-37 and return -1, which the caller treats as failure.
                LangReplace Ich0 = new LangReplace(LangConf);
                MessageBox.Show(Ich0.replace("Ошибка К-37"), Ich0.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }

        }

        /// <summary>
        /// Batch form: first sends the band command to every device and Povjazka, then polls once
        /// and checks them all against that single list. Returns 1 only if the poll returned 1 and
        /// every device, together with its Povjazka, is absent from the list; otherwise -1. The
        /// caller only calls it with at least one device.
        /// </summary>
        private int ChangeFrequencyBandDevice(DeviceInfo[] MasDevices)
        {
            try
            {

                string Ich1 = "";

                int FrequencyBand = MyTranslator.FrequencyBand;
                int temp_FrequencyBand = toolStripComboBox_FrequencyBand.SelectedIndex;
                if (LangConf.trueload == 1)
                {
                    Ich1 = LangConf.LanguageBase["Ich5"] as string;

                }
                else
                {
                    Ich1 = "Подождите, идёт изменение частотного диапазона оружия!";
                }
                labelInfo.Text = Ich1;
                EnabledMenu(false);

                int n = 0;

                // Each send is followed by 50 ms; each send result overwrites n and none is
                // checked, so a lost command shows up only in the later list check.
                for (int i = 0; i < MasDevices.Length; i++)
                {
                    DeviceInfo CurrDevice = MasDevices[i] as DeviceInfo;
                    // A device with a Povjazka gets two sends, the device first and then the
                    // Povjazka.
                    if (CurrDevice.Povjazka == null)
                    {
                        //посылка без повязки
                        n = MyTranslator.Opros_to(CommandInfo.SetFrequencyBands, 0, 0, CurrDevice.Serial, temp_FrequencyBand, 0);
                        System.Threading.Thread.Sleep(50);
                    }
                    else
                    {
                        //посылка с повязкой
                        n = MyTranslator.Opros_to(CommandInfo.SetFrequencyBands, 0, 0, CurrDevice.Serial, temp_FrequencyBand, 0);
                        System.Threading.Thread.Sleep(50);
                        n = MyTranslator.Opros_to(CommandInfo.SetFrequencyBands, 0, 0, CurrDevice.Povjazka.Serial, temp_FrequencyBand, 0);
                        System.Threading.Thread.Sleep(50);
                    }
                }


                ArrayList devices = new ArrayList();
                // n is reset so that from here only the poll result decides the outcome.
                n = 0;
                //получаем ответ от оружия
                for (int t = 0; t < 5; t++)
                {
                    // Up to 5 polls, 10 ms apart, stopping at the first one that returns 1.
                    n = MyTranslator.GetDevices(devices, null);
                    if (n == 1)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(10);
                }
                //сверка что всё норм
                int n1 = 0;
                // n2 counts devices found fully absent; n1 is the per-device flag, where 0 means
                // absent and -1 means still listed.
                int n2 = 0;
                for (int i = 0; i < MasDevices.Length; i++)
                {
                    DeviceInfo CurrDevice = MasDevices[i] as DeviceInfo;

                    n1 = 0;
                    // A hit in either the device scan or the Povjazka scan sets n1 to -1, so a
                    // device counts only if both have left.
                    if (CurrDevice.Povjazka == null)
                    {
                        for (int k = 0; k < devices.Count; k++)
                        {
                            if ((devices[k] as DeviceInfo).Serial == CurrDevice.Serial)
                            {
                                n1 = -1;
                                break;
                            }
                            else
                            {
                                if ((devices[k] as DeviceInfo).Povjazka != null)
                                {
                                    if ((devices[k] as DeviceInfo).Povjazka.Serial == CurrDevice.Serial)
                                    {
                                        n1 = -1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //у оружия есть повязка
                        for (int k = 0; k < devices.Count; k++)
                        {
                            if ((devices[k] as DeviceInfo).Serial == CurrDevice.Serial)
                            {
                                n1 = -1;
                                break;
                            }
                            else
                            {
                                if ((devices[k] as DeviceInfo).Povjazka != null)
                                {
                                    if ((devices[k] as DeviceInfo).Povjazka.Serial == CurrDevice.Serial)
                                    {
                                        n1 = -1;
                                        break;
                                    }
                                }
                            }
                        }

                        // The Povjazka serial is scanned separately; a hit here fails the device
                        // even if its own serial was absent.
                        for (int k = 0; k < devices.Count; k++)
                        {
                            if ((devices[k] as DeviceInfo).Serial == CurrDevice.Povjazka.Serial)
                            {
                                n1 = -1;
                                break;
                            }
                            else
                            {
                                if ((devices[k] as DeviceInfo).Povjazka != null)
                                {
                                    if ((devices[k] as DeviceInfo).Povjazka.Serial == CurrDevice.Povjazka.Serial)
                                    {
                                        n1 = -1;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                    if (n1 == 0)
                    {
                        n2++;
                    }
                }

                // Example: three devices with one still listed gives n2 = 2 < 3 and a result of
                // -1. If all three are absent but no poll returned 1, the result is also -1.
                if (n2 < MasDevices.Length || n != 1)
                {
                    n = -1;
                }
                else
                {
                    n = 1;
                }


                return n;


            }
            catch (Exception)
            {
                LangReplace Ich0 = new LangReplace(LangConf);
                // Errors show code К-38 and return -1.
                MessageBox.Show(Ich0.replace("Ошибка К-38"), Ich0.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }

        }

        /// <summary>
        /// Changes the band of the base itself, then sets the device combo to match without sending
        /// anything to devices. Uses is_load as a gate in the same way the device handler uses
        /// is_load_d.
        /// </summary>
        private void toolStripComboBox_FrequencyBandBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // One-shot gate: a change that arrives while is_load is 0 is swallowed and the
                // gate set to 1, which also absorbs the nested events from resetting the index
                // further down.
                if (is_load == 0)
                {
                    is_load = 1;
                    return;
                }
                else
                {
                    is_load = 0;
                }




                // The requested band is the zero-based index of the base combo.
                int temp_FrequencyBand = this.toolStripComboBox_FrequencyBandBase.SelectedIndex;

                int FrequencyBand = MyTranslator.FrequencyBand;


                if (temp_FrequencyBand == FrequencyBand)
                {
                    //если идет попытка изменить на тот же самый
                    return;
                }

                string Ich1 = "";
                string Ich2 = "";

                if (LangConf.trueload == 1)
                {
                    Ich1 = LangConf.LanguageBase["Ich1"] as string;
                    Ich2 = LangConf.LanguageBase["Ich1-1"] as string;

                }
                else
                {
                    Ich1 = "Вы уверены, что хотите изменить диапазон частот радиобазы на ";
                    Ich2 = "Изменение диапазона частот радиобазы";

                }
                // This prompt shows only the new band, one-based.
                if (MessageBox.Show(Ich1 + (temp_FrequencyBand + 1).ToString(), Ich2, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    if (FrequencyBand >= 0)
                    {
                        //если диапазон не может определиться(равен -1), то не выбиаем ничего
                        this.toolStripComboBox_FrequencyBandBase.SelectedIndex = FrequencyBand;
                    }
                    return;
                }


                // The drop-down is hidden and repainted before the sleeping loop; the menus and
                // menuStrip_Conf stay disabled until the shared cleanup.
                ToolStripMenuItem_operation.HideDropDown();
                Application.DoEvents();
                EnabledMenu(false);
                if (LangConf.trueload == 1)
                {
                    labelInfo.Text = LangConf.LanguageBase["labelInfoIchr"] as string;
                }
                else
                {
                    labelInfo.Text = "Изменение частотного диапазона радиобазы";
                }
                menuStrip_Conf.Enabled = false;

                int n = -1;
                // Up to 5 attempts, each sending SetDiapDef with the band index as first argument
                // and then waiting 500 ms.
                int n_try = 5;
                for (int i = 0; i < n_try; i++)
                {
                    n = MyTranslator.Opros_to(CommandInfo.SetDiapDef, 0, 0, temp_FrequencyBand, 0, 0);
                    System.Threading.Thread.Sleep(500);
                    if (n >= 0)
                    {

                        // A successful send is confirmed by reading the band back; a mismatch sets
                        // n to -1 and tries again, so five mismatches end with n = -1.
                        int i_temp = MyTranslator.GetFrequencyBand();

                        if (temp_FrequencyBand != i_temp)
                        {
                            n = -1;

                        }
                        else
                        { n = 1; break; }
                    }
                }


                // n is 1 after a confirmed change and negative otherwise.
                if (n >= 0)
                {

                    if (LangConf.trueload == 1)
                    {
                        Ich1 = LangConf.LanguageBase["Ich2"] as string;
                        Ich2 = LangConf.LanguageBase["Ich2-1"] as string;
                    }
                    else
                    {
                        Ich1 = "Диапазон частот радиобазы успешно изменён!";
                        Ich2 = "Успешно";
                    }
                    MessageBox.Show(Ich1, Ich2);
                    // IsWork is cleared before the optional rescan; without a rescan the menu is
                    // re-enabled directly.
                    IsWork = false;
                    if (config_g.MasConfig["is_SearchForDevicesAfterChangingDR"].ToString() == "1")
                    {
                        UpdateTheListOfDevices();
                    }
                    else
                    {
                        EnabledMenu(true);
                    }
                    // When is_exit is 1 it becomes 2 and the handler returns early, leaving
                    // labelInfo, menuStrip_Conf and is_load as they are and the device combo
                    // unchanged.
                    if (is_exit == 1)
                    {
                        is_exit = 2;
                        return;
                    }
                    // is_load_d is set to 0 so the device handler swallows the event raised by the
                    // next line; the device combo then just shows the new base band.
                    is_load_d = 0;
                    toolStripComboBox_FrequencyBand.SelectedIndex = temp_FrequencyBand;
                }
                else
                {
                    // On failure the base combo goes back to the old band when it is known; the
                    // nested event is swallowed because is_load is 0. An index the combo rejects
                    // falls back to -1.
                    if (FrequencyBand >= 0)
                    {
                        try
                        {
                            toolStripComboBox_FrequencyBandBase.SelectedIndex = FrequencyBand;
                        }
                        catch (Exception)
                        {
                            toolStripComboBox_FrequencyBandBase.SelectedIndex = -1;
                        }
                    }
                    if (LangConf.trueload == 1)
                    {
                        Ich1 = LangConf.LanguageBase["Ich3"] as string;
                        Ich2 = LangConf.LanguageBase["Ich3-1"] as string;
                    }
                    else
                    {
                        Ich1 = "Диапазон частот радиобазы не изменён!";
                        Ich2 = "Ошибка";
                    }
                    MessageBox.Show(Ich1, Ich2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EnabledMenu(true);
                }
                // Cleanup shared by both outcomes: clears the status text, re-enables
                // menuStrip_Conf and arms is_load for the next change.
                labelInfo.Text = "";
                menuStrip_Conf.Enabled = true;
                is_load = 1;

            }
            catch (Exception)
            {
                LangReplace Ich0 = new LangReplace(LangConf);
                // Errors show code К-39.
                MessageBox.Show(Ich0.replace("Ошибка К-39"), Ich0.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clicking the device combo arms is_load_d so that the next user selection is processed
        /// rather than swallowed; ignored while IsWork is true.
        /// </summary>
        private void toolStripComboBox_FrequencyBand_Click(object sender, EventArgs e)
        {
            if (IsWork == true) { return; }
            is_load_d = 1;
        }

        /// <summary>
        /// Arms is_load in the same way as the base combo's own Click handler.
        /// </summary>
        private void DiapRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsWork == true) { return; }
            is_load = 1;
        }

        private void toolStripComboBox_FrequencyBandBase_Click(object sender, EventArgs e)
        {
            if (IsWork == true) { return; }
            is_load = 1;
        }

        /// <summary>
        /// Sets is_load_chg to 1 unless an operation is running.
        /// </summary>
        private void toolStripComboBox_ChangeGroup_Click(object sender, EventArgs e)
        {
            if (IsWork == true) { return; }
            is_load_chg = 1;
        }

        /// <summary>
        /// Sends SetDeviceId by serial with the device's current Id and new_group, up to 5 times
        /// with 50 ms after each failed attempt. An attempt passes when, after the call,
        /// CurrDevice.GroupForMultiGamer equals new_group and CurrDevice.Id still equals the Id
        /// read before the loop; the method then returns 0, otherwise -1.
        /// </summary>
        private int TransferDeviceToAGroup(DeviceInfo CurrDevice, int new_group)
        {
            try
            {
                int old_group = CurrDevice.GroupForMultiGamer;
                int n_try = 5;
                int n = 0;

                int DeviceId = CurrDevice.Id;
                for (int i = 0; i < n_try; i++)
                {
                    n = MyTranslator.SetCommand(CurrDevice, CommandInfo.SetDeviceId, CommandInfo.GetState,
                                              CurrDevice.Serial, DeviceId, new_group); //CurrDevice.Id - присылаем ID оружия, чтобы не записать бы случайно в другое

                    // A negative send result waits and tries again without checking the fields.
                    if (n < 0)
                    {
                        System.Threading.Thread.Sleep(50);
                        continue;
                    }
                    else
                    {
                        if (CurrDevice.GroupForMultiGamer == new_group && CurrDevice.Id == DeviceId)
                        {
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(50);
                            // A reply whose fields do not match counts as a failure, so running
                            // out of attempts returns -1.
                            n = -1;
                        }
                    }
                }
                if (n < 0)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                LangReplace Ich1 = new LangReplace(LangConf);
                MessageBox.Show(Ich1.replace("Ошибка К-40"), Ich1.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Errors show code К-40 and return -1.
                return -1;
            }
        }

        /// <summary>
        /// Moves the single selected device, and its Povjazka if any, to group 0. Does nothing
        /// while any row is checked or when no row is selected.
        /// </summary>
        private void UnGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewManager.CheckedItems.Count > 0)
                {
                    return;
                }
                if (listViewManager.SelectedItems.Count == 0) { return; }
                DeviceInfo CurrDevice = listViewManager.SelectedItems[0].Tag as DeviceInfo;

                if (CurrDevice == null)
                {
                    return;
                }
                EnabledMenu(false);

                // The local GroupForMultiGamer is set to 0 only when the transfer reported
                // success; the Povjazka is tried even if the device failed.
                if (TransferDeviceToAGroup(CurrDevice, 0) >= 0)
                {
                    CurrDevice.GroupForMultiGamer = 0;
                }
                if (CurrDevice.Povjazka != null)
                {
                    if (TransferDeviceToAGroup(CurrDevice.Povjazka, 0) >= 0)
                    {
                        CurrDevice.Povjazka.GroupForMultiGamer = 0;
                    }
                }
                // The list view is refreshed from MassDevices before the menu is re-enabled.
                UpdListVew(MassDevices, 0);
                EnabledMenu(true);
            }
            catch (Exception)
            {
                LangReplace Ich1 = new LangReplace(LangConf);
                MessageBox.Show(Ich1.replace("Ошибка К-41"), Ich1.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps a group number to a background colour. Positive numbers are shifted by 16 and
        /// folded back into range: 1 becomes 17, 20 becomes 36, 17 becomes 33 and then 1, and 50
        /// becomes 66 and then 2. Group 0, negative numbers and values still above 36 after folding
        /// use the system Window colour.
        /// </summary>
        private Color GetColorForGroup(int index)
        {
            Color z = new Color();

            if (index > 0)
            {
                index = index + 16;
            }

            // The two subtractions run in order, so a value drops by at most 96; for example 113
            // becomes 129, then 65, then 33.
            if (index > 64)
            {
                index = index - 64;
            }
            if (index > 32)
            {
                index = index - 32;
            }

            switch (index)
            {
                // Case 0 is reached only for group 0, because positive groups are at least 17
                // after the shift and never fold down to 0.
                case 0:
                    {
                        z = Color.FromName("Window");
                        break;
                    }
                case 1:
                    {
                        z = Color.FromArgb(214, 204, 181);
                        break;
                    }
                case 2:
                    {
                        z = Color.FromArgb(204, 211, 185);
                        break;
                    }
                case 3:
                    {
                        z = Color.FromArgb(224, 231, 209);
                        break;
                    }
                case 4:
                    {
                        z = Color.FromArgb(255, 178, 190);
                        break;
                    }
                case 5:
                    {
                        z = Color.FromArgb(212, 208, 171);
                        break;
                    }
                case 6:
                    {
                        z = Color.FromArgb(243, 242, 197);
                        break;
                    }
                case 7:
                    {
                        z = Color.FromArgb(183, 205, 190);
                        break;
                    }
                case 8:
                    {
                        z = Color.FromArgb(202, 221, 198);
                        break;
                    }
                case 9:
                    {
                        z = Color.FromArgb(210, 233, 209);
                        break;
                    }
                case 10:
                    {
                        z = Color.FromArgb(223, 245, 221);
                        break;
                    }
                case 11:
                    {
                        z = Color.FromArgb(193, 224, 214);
                        break;
                    }
                case 12:
                    {
                        z = Color.FromArgb(93, 206, 240);
                        break;
                    }
                case 13:
                    {
                        z = Color.FromArgb(239, 223, 233);
                        break;
                    }
                case 14:
                    {
                        z = Color.FromArgb(176, 206, 203);
                        break;
                    }
                case 15:
                    {
                        z = Color.FromArgb(221, 240, 241);
                        break;
                    }
                case 16:
                    {
                        z = Color.FromArgb(244, 234, 224);
                        break;
                    }
                case 17:
                    {
                        z = Color.FromArgb(174, 212, 219);
                        break;
                    }
                case 18:
                    {
                        z = Color.FromArgb(166, 222, 220);
                        break;
                    }
                case 19:
                    {
                        z = Color.FromArgb(178, 236, 235);
                        break;
                    }
                case 20:
                    {
                        z = Color.FromArgb(198, 238, 241);
                        break;
                    }
                case 21:
                    {
                        z = Color.FromArgb(177, 225, 243);
                        break;
                    }
                case 22:
                    {
                        z = Color.FromArgb(201, 233, 238);
                        break;
                    }
                case 23:
                    {
                        z = Color.FromArgb(184, 208, 231);
                        break;
                    }
                case 24:
                    {
                        z = Color.FromArgb(205, 224, 242);
                        break;
                    }
                case 25:
                    {
                        z = Color.FromArgb(201, 206, 233);
                        break;
                    }
                case 26:
                    {
                        z = Color.FromArgb(216, 224, 243);
                        break;
                    }
                case 27:
                    {
                        z = Color.FromArgb(224, 211, 226);
                        break;
                    }
                case 28:
                    {
                        z = Color.FromArgb(228, 219, 240);
                        break;
                    }
                case 29:
                    {
                        z = Color.FromArgb(232, 205, 206);
                        break;
                    }
                case 30:
                    {
                        z = Color.FromArgb(247, 215, 212);
                        break;
                    }
                case 31:
                    {
                        z = Color.FromArgb(241, 220, 197);
                        break;
                    }
                case 32:
                    {
                        z = Color.FromArgb(250, 207, 233);
                        break;
                    }
                case 33:
                    {
                        z = Color.FromArgb(250, 245, 164);
                        break;
                    }
                case 34:
                    {
                        z = Color.FromArgb(210, 183, 234);
                        break;
                    }
                case 35:
                    {
                        z = Color.FromArgb(255, 218, 199);
                        break;
                    }
                case 36:
                    {
                        z = Color.FromArgb(138, 220, 242);
                        break;
                    }
                default:
                    {
                        // Negative groups and values left above 36 after folding, such as 120
                        // (136, then 72, then 40), end here.
                        z = Color.FromName("Window");
                        break;
                    }
            }
            return z;
        }


    }
}
