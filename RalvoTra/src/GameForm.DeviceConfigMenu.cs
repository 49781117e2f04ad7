/*
 * Resets game statistics by sending the clear command to each player's device, and reruns that
 * command for the players whose first attempt failed. It opens the weapon and extra-device
 * configuration forms after releasing the translators' serial ports, then on close runs translator
 * discovery again and compares frequency bands. It also moves a player to another team when the
 * device list changes, plays game sounds, loads the new-style start page and restores saved player
 * names. The menu toggles write their setting to the configuration, and one item deletes autosaved
 * games. MassTeams, the translators, the timer fields and the is_closedfc flag are state shared
 * with the rest of the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.IO.Ports;
using Classes;
using Awesomium.Core;
using Awesomium.Windows.Forms;
using System.Text;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        /// <summary>
        /// Resets statistics in two passes. The first pass goes over every team, zeroes the team
        /// totals and sends CommandInfo.cl to each player's device. Players whose command fails, or
        /// whose device does not report ClearStats = 1, go on ArrNonClear. The second pass sends
        /// the command again to those players only, and the names of players who fail again are
        /// added to a warning. Any exception turns the menu back on and shows error C-66.
        /// </summary>
        private void ClearStatNIThr()
        {
            try
            {
                // This call comes before any counter below is zeroed, so it still sees the
                // finished round's values.
                SaveIntermedStat();
                
                Round = 1;

                int i = 0;
                Classes.FileClass fc = new Classes.FileClass();
                NotNormalState.Clear();

                // The fallback text ends in ": ". The name-appending code below checks for that
                // ending, so it adds no comma before the first name.
                string lcs = "";
                if (this.LangConf.trueload == 1)
                    lcs = LangConf.LanguageBase["nonclearmes"] as string;
                else
                    lcs = "Не сброшена статистика у игроков: ";

                // Set to -1 only in the second pass. It is the only thing that makes the warning
                // box appear at the end.
                int Lerr = 0;

                i = 0;

                // Holds PlayerInfo references for players whose first clear attempt failed. The
                // second pass finds them again by Device.Serial.
                ArrayList ArrNonClear = new ArrayList();

                // Team totals are zeroed for every team, whether or not its players' devices
                // answer the clear command.
                foreach (Classes.TeamInfo Teamm in MassTeams)
                {
                    Teamm.Wins = 0;
                    Teamm.IsPlayersLive = false;

                    Teamm.Deaths = 0;
                    Teamm.Frags = 0;
                    Teamm.Hit = 0;
                    Teamm.Injured = 0;
                    Teamm.DamageDone = 0;
                    Teamm.ReceivedDamage = 0;
                    Teamm.Accuracy = 0; // Точность

                    Teamm.CountExpendedClips = 0; // Количество израсходованных обойм
                    Teamm.CountSpentCartridges = 0; // Количество расходованных патронов
                    Teamm.CP_count_kepts = 0;
                    Teamm.CP_count_seizeds = 0;

                    int j = 0;
                    foreach (Classes.PlayerInfo Playerr in Teamm.MassPlayers)
                    {
                        j++;
                        int er = -1;
                        // When typereading is 0, the single MyTranslator sends the command.
                        // Otherwise the translator is taken from MyTranslators at the device's
                        // labtrans index, and an empty slot counts as a failure (-1) without any
                        // send.
                        if (this.typereading == 0)
                        {
                            // Старый код опросн
                            er = MyTranslator.OprosCommand(Playerr.Device, null, Classes.CommandInfo.cl);
                        }
                        else
                        {
                            if (this.MyTranslators[Playerr.Device.labtrans] != null)
                                er = MyTranslators[Playerr.Device.labtrans].OprosCommand(Playerr.Device, null, Classes.CommandInfo.cl);
                            else
                                er = -1;
                        }

                        // A player's own counters are zeroed only when the command returns a
                        // non-negative code and the device's ClearStats equals 1. If either check
                        // fails, the player goes to ArrNonClear for the retry.
                        if (er >= 0)
                        {
                            if (Playerr.Device.ClearStats == 1)
                            {
                                Playerr.Frags = 0;
                                Playerr.Kills = 0;
                                Playerr.Deaths = 0;
                                Playerr.Hit = 0;
                                Playerr.Injured = 0;
                                Playerr.Revival = 0;
                                Playerr.ReceivedDamage = 0;
                                Playerr.DamageDone = 0;

                                Playerr.times_events.Clear();
                                Playerr.Device.BatteryLevel_s = -1;
                                Playerr.Device.BatteryLevel_p = -1;
                                Playerr.Accuracy = 0;

                                Playerr.CountExpendedClips = 0;
                                Playerr.CountSpentCartridges = 0;
                                Playerr.CP_count_kepts = 0;
                                Playerr.CP_count_seizeds = 0;


                                Playerr.Device.Hits = 0;
                                // Refreshes this player's grid row at once. The full UpdDataGrid
                                // call comes after both passes.
                                UpdateDataGrid(Playerr.Name, Playerr.Device.labtrans);
                                // Для таймера
                                FirstStartTime = DateTime.MinValue;
                                TimerValue = TimeSpan.Zero;
                                if (EventPostThread != null)
                                {
                                    EventPostThread.Abort();
                                    EventPostThread = null;
                                }
                                is_pausetimer = false;
                            }
                            else
                            {
                                ArrNonClear.Add(Playerr);
                            }
                        }
                        else
                        {
                            ArrNonClear.Add(Playerr);
                        }
                    } // Цикл по игрокам
                    i++;
                }
                i = 0;
                
                // очищаем массивы с людьми не в игре.
                for (i = 0; i < NonPlayers.Count; i++)
                {
                    // Players in NonPlayers (a SortedList read by index) only lose their event
                    // history. Their counters are not touched.
                    Classes.PlayerInfo Playerr = NonPlayers.GetByIndex(i) as Classes.PlayerInfo;
                    Playerr.times_events.Clear();
                }

                // очищаем людей, вышедших в ходе игры.
                for (i = 0; i < ArrNonClear.Count; i++)
                {
                    // Second pass. Each failed player is looked up again across all teams by
                    // serial number and sent the clear command once more. With N failed players,
                    // every team is scanned N times.
                    foreach (Classes.TeamInfo Teamm in MassTeams)
                    {
                        foreach (Classes.PlayerInfo Playerr in Teamm.MassPlayers)
                        {
                            if (Playerr.Device.Serial == (ArrNonClear[i] as Classes.PlayerInfo).Device.Serial)
                            {
                                int er = -1;
                                if (this.typereading == 0)
                                {
                                    // Старый код опроса
                                    er = MyTranslator.OprosCommand(Playerr.Device, null, Classes.CommandInfo.cl);
                                }
                                else
                                {
                                    if (this.MyTranslators[Playerr.Device.labtrans] != null)
                                        er = MyTranslators[Playerr.Device.labtrans].OprosCommand(Playerr.Device, null, Classes.CommandInfo.cl);
                                    else
                                        er = -1;
                                }
                                if (er >= 0)
                                {
                                    // Same zeroing as the first pass. A player who fails here is
                                    // not retried again; their name goes into the warning instead.
                                    if (Playerr.Device.ClearStats == 1)
                                    {
                                        Playerr.Frags = 0;
                                        Playerr.Kills = 0;
                                        Playerr.Deaths = 0;
                                        Playerr.Hit = 0;
                                        Playerr.Injured = 0;
                                        Playerr.Revival = 0;
                                        Playerr.ReceivedDamage = 0;
                                        Playerr.DamageDone = 0;
                                        Playerr.Device.BatteryLevel_s = -1;
                                        Playerr.Device.BatteryLevel_p = -1;
                                        Playerr.Accuracy = 0;
                                        Playerr.CountExpendedClips = 0;
                                        Playerr.CountSpentCartridges = 0;
                                        Playerr.CP_count_kepts = 0;
                                        Playerr.CP_count_seizeds = 0;
                                        Playerr.times_events.Clear();
                                        Playerr.Device.Hits = 0;
                                        UpdateDataGrid(Playerr.Name, Playerr.Device.labtrans);
                                        // Для таймера
                                        FirstStartTime = DateTime.MinValue;
                                        TimerValue = TimeSpan.Zero;
                                        if (EventPostThread != null)
                                        {
                                            EventPostThread.Abort();
                                            EventPostThread = null;
                                        }
                                        is_pausetimer = false;
                                    }
                                    else
                                    {
                                        // Any failure in this pass marks the reset as incomplete.
                                        Lerr = -1;
                                        if (lcs.Substring(lcs.Length - 2, 2) != ": ")
                                            lcs += " , ";
                                        lcs += Playerr.Name;
                                    }
                                }
                                else
                                {
                                    Lerr = -1;
                                    // The comma goes in only when lcs no longer ends with ": ",
                                    // that is, after at least one name has been added. Example:
                                    // prefix "X: " with failed players A and B gives "X: A, B".
                                    if (lcs.Substring(lcs.Length - 2, 2) != ": ")
                                        lcs += ", ";
                                    lcs += Playerr.Name;
                                }
                            }
                        }
                    }
                }
                // Rebuilds the whole grid after both passes, on top of the per-row updates done
                // for cleared players.
                UpdDataGrid();
                is_droppackets = 1; // Чтобы по новой не отображалось что таймер закончился!
                ClearEvents();
                // Turns the clear-statistics button back on. This runs only on the success path.
                buttonClearStats.Enabled = true;

                if (Lerr == -1)
                {
                    String erst = "";
                    if (this.LangConf.trueload == 1)
                        erst = LangConf.LanguageBase["MesStatClear"] as string;
                    else
                        erst = "Статистика сброшена не до конца!";
                    MessageBox.Show(lcs, erst, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Marks the moment of the reset in DSGame.
                DSGame = DateTime.Now;

                // The new-style team view is rebuilt only while its panel is visible.
                if (panel_gamenewstyle.Visible)
                {
                    SetMasTeamWB();
                }
            }
            catch (System.Exception Exc)
            {
                // Only the catch path turns the menu back on here. The success path above never
                // calls EnableMenu.
                EnableMenu(true);
                Classes.LangReplace la = new Classes.LangReplace(LangConf);
                MessageBox.Show(la.replace("Ошибка C-66"), la.replace("Ошибка"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void pictureBoxLabel_Click(object sender, EventArgs e)
        {
            // Opens a web page in the default browser through Process.Start. It uses one address
            // when LangConf.lang is "ru" and the other address for any other language.
            if (this.LangConf.lang == "ru")
            {
                System.Diagnostics.Process.Start("http://ru.vendor-site.example");
            }
            else
            {
                System.Diagnostics.Process.Start("https://www.vendor-site.example");
            }
        }

        /// <summary>
        /// Opens the device configuration form without blocking. First it closes every serial port
        /// the translators hold and records the FrequencyBand of each of the four translator slots.
        /// When the form closes, the handler applies the form's device list to the teams, closes
        /// the ports again, runs translator discovery again and asks whether to reload devices if
        /// any band has changed. Exceptions before the form is shown give error C-17.
        /// </summary>
        private void toolStripMenuItem_showconfigweapon_Click(object sender, EventArgs e)
        {
            try
            {
                // One band per translator slot, 0 to 3. Empty slots keep 0. When typereading is 0
                // nothing is recorded, and no comparison is made later.
                int[] diap = new int[4];
                if (this.typereading == 0)
                {
                    if (MyTranslator.ComPort != null)
                    {
                        if (MyTranslator.ComPort.IsOpen)
                            MyTranslator.ComPort.Close();
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (this.MyTranslators[i] != null)
                        {
                            diap[i] = MyTranslators[i].FrequencyBand;
                            if (MyTranslators[i].ComPort != null)
                            {
                                if (MyTranslators[i].ComPort.IsOpen)
                                    MyTranslators[i].ComPort.Close();
                            }
                        }
                    }
                }
                // The menu stays off until the close handler turns it back on.
                this.EnableMenu(false);
                RenveRio.FormDevice Ps_Conf = new RenveRio.FormDevice(null);
                // Cleared before the handler is attached. The handler sets it on its first run and
                // returns early on any later run, so its work happens once per opening.
                is_closedfc = false;
                Ps_Conf.FormClosed += delegate (object s, FormClosedEventArgs args)
                {
                    if (is_closedfc)
                        return;
                    is_closedfc = true;

                    // Each device in the form's list goes through
                    // TransformMasTeamForNewDeviceList. If even one call returns 1 (a player
                    // changed team), the grid table is cleared and rebuilt from MassTeams.
                    System.Collections.ArrayList MassDevice = Ps_Conf.GetCurrDevicesInList();
                    int ter = 0, er = 0;
                    for (int j = 0; j < MassDevice.Count; j++)
                    {
                        er = TransformMasTeamForNewDeviceList(MassDevice[j] as Classes.DeviceInfo);
                        if (er == 1)
                            ter = 1;
                    }
                    if (ter == 1)
                    {
                        dataSetGame.Tables[0].Clear();
                        AddTeamsToDataGrid();
                    }
                    // The ports are closed once more, so translator discovery starts with no
                    // translator port left open.
                    if (this.typereading == 0)
                    {
                        if (MyTranslator.ComPort != null)
                        {
                            if (MyTranslator.ComPort.IsOpen)
                                MyTranslator.ComPort.Close();
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (this.MyTranslators[i] != null)
                            {
                                if (MyTranslators[i].ComPort != null)
                                {
                                    if (MyTranslators[i].ComPort.IsOpen)
                                        MyTranslators[i].ComPort.Close();
                                }
                            }
                        }
                    }

                    if (this.typereading == 0)
                    {
                        FindTranslator();
                    }
                    else
                    {
                        // FindTranslator(1) fills MyTranslators again. Each filled slot's band is
                        // then compared with the value saved before the form opened. Example: slot
                        // 0 had band 2 and now reports 3, so f becomes 1 and the user is asked
                        // whether to run GetDevices. A slot that was empty before has 0 in diap,
                        // so any nonzero band there also counts as a change.
                        FindTranslator(1);
                        int f = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            if (this.MyTranslators[i] != null)
                            {
                                try
                                {
                                    // An exception while reading the band is treated as a change.
                                    if (MyTranslators[i].FrequencyBand != diap[i])
                                    {
                                        f = 1;
                                        break;
                                    }
                                }
                                catch (System.Exception Exc)
                                {
                                    f = 1;
                                    break;
                                }
                            }
                        }
                        if (f == 1)
                        {
                            DialogResult res;
                            if (this.LangConf.trueload == 1)
                                res = MessageBox.Show(LangConf.LanguageBase["urbidnosu"] as string, LangConf.LanguageBase["messagebox_fg2"] as string, MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                            else
                                res = MessageBox.Show("Скорее всего у радиобаз были изменены диапазоны. Необходимо полностью обновить список устройств. Обновить?", "Предупреждение", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                            // Only a Yes answer reloads the device list. With No, the current
                            // teams stay as they are.
                            if (res == DialogResult.Yes)
                                GetDevices();
                        }
                    }
                    // Turns the menu back on, matching the EnableMenu(false) call made before the
                    // form was shown.
                    this.EnableMenu(true);
                };
                Ps_Conf.Show();
            }
            catch (System.Exception Exc)
            {
                Classes.LangReplace la = new Classes.LangReplace(LangConf);
                MessageBox.Show(la.replace("Ошибка C-17"), la.replace("Ошибка"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the weapon configuration handler, but for the extra-device options form.
        /// The close handler does not merge a device list into the teams. Instead, after translator
        /// discovery and the band check, it reloads OptionDeviceNames from optiondev.dat.
        /// Exceptions give error C-17-2.
        /// </summary>
        private void toolStripMenuItem_showconfigdopdevice_Click(object sender, EventArgs e)
        {
            try
            {
                int[] diap = new int[4];
                if (this.typereading == 0)
                {
                    if (MyTranslator.ComPort != null)
                    {
                        if (MyTranslator.ComPort.IsOpen)
                            MyTranslator.ComPort.Close();
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (this.MyTranslators[i] != null)
                        {
                            diap[i] = MyTranslators[i].FrequencyBand;
                            if (MyTranslators[i].ComPort != null)
                            {
                                if (MyTranslators[i].ComPort.IsOpen)
                                    MyTranslators[i].ComPort.Close();
                            }
                        }
                    }
                }
                this.EnableMenu(false);
                // Reset before the form is created. Both the close handler and the check after
                // Show read this flag.
                is_closedfc = false;
                RenveRio.ConfOptionDeviceForm Ps_Popt = new RenveRio.ConfOptionDeviceForm();
                Ps_Popt.FormClosed += delegate (object s, FormClosedEventArgs args)
                {
                    if (is_closedfc)
                        return;
                    is_closedfc = true;
                    // The close handler's port release, translator discovery and band comparison
                    // follow the same steps as in the weapon configuration handler.
                    if (this.typereading == 0)
                    {
                        if (MyTranslator.ComPort != null)
                        {
                            if (MyTranslator.ComPort.IsOpen)
                                MyTranslator.ComPort.Close();
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (this.MyTranslators[i] != null)
                            {
                                if (MyTranslators[i].ComPort != null)
                                {
                                    if (MyTranslators[i].ComPort.IsOpen)
                                        MyTranslators[i].ComPort.Close();
                                }
                            }
                        }
                    }

                    if (this.typereading == 0)
                    {
                        FindTranslator();
                    }
                    else
                    {
                        FindTranslator(1);
                        int f = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            if (this.MyTranslators[i] != null)
                            {
                                try
                                {
                                    if (MyTranslators[i].FrequencyBand != diap[i])
                                    {
                                        f = 1;
                                        break;
                                    }
                                }
                                catch (System.Exception Exc)
                                {
                                    f = 1;
                                    break;
                                }
                            }
                        }
                        if (f == 1)
                        {
                            DialogResult res;
                            if (this.LangConf.trueload == 1)
                                res = MessageBox.Show(LangConf.LanguageBase["urbidnosu"] as string, LangConf.LanguageBase["messagebox_fg2"] as string, MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                            else
                                res = MessageBox.Show("Скорее всего у радиобаз были изменены диапазоны. Необходимо полностью обновить список устройств. Обновить?", "Предупреждение", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                            if (res == DialogResult.Yes)
                                GetDevices();
                        }
                    }
                    try
                    {
                        // The table is rebuilt from scratch. Each line is read as "key|value", for
                        // example "a|b" adds key "a" with value "b". An exception, such as a line
                        // without "|" or a repeated key, is swallowed. Whatever was added before
                        // that line is kept.
                        OptionDeviceNames = new SortedList();
                        string[] MasType = System.IO.File.ReadAllLines(System.Windows.Forms.Application.StartupPath + "\\conf\\names\\optiondev.dat");
                        foreach (string stro in MasType)
                        {
                            string[] Mas = stro.Split('|');
                            OptionDeviceNames.Add(Mas[0], Mas[1]);
                        }
                    }
                    catch (System.Exception Exc)
                    {
                    }
                    this.EnableMenu(true);
                };
                // Show does not wait for the form to close. The rest of this method runs only if
                // is_closedfc is already true at this point. Otherwise it returns, and the close
                // handler does the rediscovery later.
                Ps_Popt.Show();
                if (!is_closedfc)
                    return;
                // Same release, rediscovery and band check as in the close handler, using the
                // bands saved before the form was shown.
                if (this.typereading == 0)
                {
                    if (MyTranslator.ComPort != null)
                    {
                        if (MyTranslator.ComPort.IsOpen)
                            MyTranslator.ComPort.Close();
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (this.MyTranslators[i] != null)
                        {
                            if (MyTranslators[i].ComPort != null)
                            {
                                if (MyTranslators[i].ComPort.IsOpen)
                                    MyTranslators[i].ComPort.Close();
                            }
                        }
                    }
                }

                if (this.typereading == 0)
                {
                    FindTranslator();
                }
                else
                {
                    FindTranslator(1);
                    int f = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (this.MyTranslators[i] != null)
                        {
                            try
                            {
                                if (MyTranslators[i].FrequencyBand != diap[i])
                                {
                                    f = 1;
                                    break;
                                }
                            }
                            catch (System.Exception Exc)
                            {
                                f = 1;
                                break;
                            }
                        }
                    }
                    if (f == 1)
                    {
                        DialogResult res;
                        if (this.LangConf.trueload == 1)
                            res = MessageBox.Show(LangConf.LanguageBase["urbidnosu"] as string, LangConf.LanguageBase["messagebox_fg2"] as string, MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                        else
                            res = MessageBox.Show("Скорее всего у радиобаз были изменены диапазоны. Необходимо полностью обновить список устройств. Обновить?", "Предупреждение", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                        if (res == DialogResult.Yes)
                            GetDevices();
                    }
                }
                // This menu enable is reached only through the path where the close flag was
                // already set.
                this.EnableMenu(true);
            }
            catch (System.Exception Exc)
            {
                Classes.LangReplace la = new Classes.LangReplace(LangConf);
                MessageBox.Show(la.replace("Ошибка C-17-2"), la.replace("Ошибка"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Plays the finish sound once the seconds left fall to the FinishSoundSec setting plus
        /// one, as long as finsoundplay is not set. A setting of "0" turns this off. A missing or
        /// non-numeric setting throws, and the exception is swallowed. Example: FinishSoundSec 10
        /// plays the sound at num_to_fin_sec 11 or less.
        /// </summary>
        private void CheckPlayFin(int num_to_fin_sec)
        {
            try
            {
                if (config_g.MasConfig["FinishSoundSec"].ToString() != "0")
                {
                    int nSound = System.Convert.ToInt32(config_g.MasConfig["FinishSoundSec"]);


                    // Проигрываем звук перед финишем
                    if ((num_to_fin_sec <= nSound + 1) && !this.finsoundplay) // +1 для срабатывания в промежутке !!!!
                        PlaySound("finish");

                }
            }
            catch (System.Exception Exc)
            { 
            }

        }

        /// <summary>
        /// Maps a sound type to a wav file under conf/sounds and plays it with SoundPlayer.Play,
        /// which does not wait for playback to end. An unknown type leaves path empty, so the
        /// File.Exists check fails and nothing plays.
        /// </summary>
        private void PlaySound(string type)
        {
            string path = "";
            switch (type)
            {
                case "start":
                    path = System.Windows.Forms.Application.StartupPath + "//conf//sounds//start.wav";
                    break;
                case "finish":
                    path = System.Windows.Forms.Application.StartupPath + "//conf//sounds//finish.wav";
                    break;
                case "end":
                    path = System.Windows.Forms.Application.StartupPath + "//conf//sounds//end.wav";
                    break;
            }
            if (System.IO.File.Exists(path) == false)
                return;
            System.Media.SoundPlayer mPlayer = new System.Media.SoundPlayer(path);
            mPlayer.Play();
            // Set after every sound that plays, including "start" and "end". While it stays true,
            // CheckPlayFin does not play the finish sound.
            this.finsoundplay = true;
        }

        /// <summary>
        /// Prepares the web control for the new-style start page. It exposes a global script
        /// object, ScriptInterface, whose "call" method goes to OnJsCall. It then replaces the
        /// page-load handler with the start-game variant and loads start_game.html from
        /// include\NGS. is_ngsloaded is cleared before the page starts loading.
        /// </summary>
        private void NewStartGameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            is_ngsloaded = false;
            this._jsObject = (Awesomium.Core.JSObject)webControl_NGS.CreateGlobalJavascriptObject("ScriptInterface");
            this._jsObject.Bind("call", false, new JavascriptMethodEventHandler(this.OnJsCall));
            webControl_NGS.ContextMenu = new ContextMenu();
            webControl_NGS.Padding = new Padding(0);
            // The plain frame-complete handler is detached before the start-game one is attached,
            // so this page load is handled by webControl_NGS_LoadingFrameCompleteSG.
            webControl_NGS.LoadingFrameComplete -= new FrameEventHandler(webControl_NGS_LoadingFrameComplete);
            webControl_NGS.LoadingFrameComplete += new FrameEventHandler(this.webControl_NGS_LoadingFrameCompleteSG);

            webControl_NGS.Source = new System.Uri("file:///" + System.Windows.Forms.Application.StartupPath + @"\include\NGS\" + "start_game.html");
            ShowNewInterfaceStat();
        }

        /// <summary>
        /// Restores player names from lastnames.dat (UTF-8). Each line is read as "key|name", and
        /// the key is "P" followed by the device Id. Example: "P12|Alpha" renames the player whose
        /// Device.Id is 12 to "Alpha". Empty saved names are skipped. A missing file returns
        /// without changes. Errors, such as a repeated key or a line without "|", go to the error
        /// log with no message box.
        /// </summary>
        private void RecoverPlayerNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SortedList FillLog = new SortedList();
                if (!System.IO.File.Exists(Application.StartupPath + "\\conf\\names\\lastnames.dat"))
                    return;
                string[] MasNames = File.ReadAllLines(Application.StartupPath + "\\conf\\names\\lastnames.dat", System.Text.Encoding.UTF8);

                foreach (string el in MasNames)
                {
                    string[] Mas = el.Split('|');
                    FillLog.Add(Mas[0], Mas[1]);
                }

                for (int i = 0; i < MassTeams.Count; i++)
                {
                    Classes.TeamInfo Ti = MassTeams[i] as Classes.TeamInfo;
                    for (int j = 0; j < Ti.MassPlayers.Count; j++)
                    {
                        Classes.PlayerInfo Pi = Ti.MassPlayers[j] as Classes.PlayerInfo;
                        if (FillLog.ContainsKey("P" + Pi.Device.Id.ToString()))
                        {
                            if (FillLog["P" + Pi.Device.Id.ToString()].ToString() != "")
                                Pi.Name = FillLog["P" + Pi.Device.Id.ToString()].ToString();
                        }
                    }
                }
                // The grid table is cleared and refilled so the new names appear.
                dataSetGame.Tables[0].Clear();
                AddTeamsToDataGrid();
            }
            catch (System.Exception Exc)
            {
                Classes.ErrorLog elog = new Classes.ErrorLog();
                elog.startpath = Application.StartupPath;
                elog.AddError("Ошибка RecoverPlayerNamesToolStripMenuItem_Click", "-1", Exc.Message);
            }
        }

        /// <summary>
        /// Moves the player that owns NewDevice's serial number into the team NewDevice.Id_Team,
        /// creating that team if it does not exist. A multi-gamer partner moves along with the
        /// player. Returns 0 when no player has that serial or when the matching player is already
        /// in the target team. Returns 1 after a move; the caller then rebuilds the grid.
        /// </summary>
        private int TransformMasTeamForNewDeviceList(Classes.DeviceInfo NewDevice)
        {
            Classes.PlayerInfo NIPI = null;
            // Remembers the team the player came from, so the player can be removed from it after
            // being added to the new team.
            int OldTeamIN = 0;
            for (int i = 0; i < MassTeams.Count; i++)
            {
                Classes.TeamInfo TIn = MassTeams[i] as Classes.TeamInfo;
                for (int j = 0; j < TIn.MassPlayers.Count; j++)
                {
                    // The scan keeps going after a match. If the serial appears more than once,
                    // the last match's player and team are used, unless an earlier match already
                    // sits in the target team, which returns 0.
                    if (NewDevice.Serial == (TIn.MassPlayers[j] as Classes.PlayerInfo).Device.Serial)
                    {
                        NIPI = TIn.MassPlayers[j] as Classes.PlayerInfo;
                        OldTeamIN = NIPI.Device.Id_Team;
                        if (NIPI.Device.Id_Team == NewDevice.Id_Team)
                            return 0;
                    }
                }
            }

            if (NIPI == null)
                return 0;
            // Stays 1 unless a team with the target Id exists, in which case the player was added
            // to it directly.
            int TeamIsNotPresent = 1;
            // Добавляем в нужную команду
            for (int i = 0; i < MassTeams.Count; i++)
            {
                Classes.TeamInfo TIn = MassTeams[i] as Classes.TeamInfo;
                if (NewDevice.Id_Team == TIn.Id_team)
                {
                    TIn.MassPlayers.Add(NIPI);
                    TeamIsNotPresent = 0;
                    // A GroupForMultiGamer above 0 links paired players. The first other player
                    // found anywhere in MassTeams with the same group and a different serial is
                    // added to the target team as well.
                    if (NIPI.Device.GroupForMultiGamer > 0)
                    {
                        // Добавляем в паре игроков для многопользовательской игры
                        int f = 0;
                        for (int I = 0; I < MassTeams.Count; I++)
                        {
                            Classes.TeamInfo TI = MassTeams[I] as Classes.TeamInfo;
                            for (int J = 0; J < TI.MassPlayers.Count; J++)
                            {
                                Classes.PlayerInfo PI = TI.MassPlayers[J] as Classes.PlayerInfo;
                                if (PI.Device.GroupForMultiGamer == NIPI.Device.GroupForMultiGamer && PI.Device.Serial != NIPI.Device.Serial)
                                {
                                    TIn.MassPlayers.Add(PI);
                                    f = 1;
                                    break;
                                }
                            }
                            if (f == 1)
                                break;
                        }
                    }
                }
            }
            if (TeamIsNotPresent == 1)
            {
                // нет команды, надо добавить
                String[] TeamArr = new String[4];
                if (this.LangConf.trueload == 1)
                {
                    TeamArr[0] = LangConf.LanguageBase["red"] as string;
                    TeamArr[1] = LangConf.LanguageBase["blue"] as string;
                    TeamArr[2] = LangConf.LanguageBase["yellow"] as string;
                    TeamArr[3] = LangConf.LanguageBase["green"] as string;
                }
                else
                {
                    TeamArr[0] = "Красные";
                    TeamArr[1] = "Синие";
                    TeamArr[2] = "Жёлтые";
                    TeamArr[3] = "Зелёные";
                }

                // Target Id values above 3 are folded into team 4. The name comes from ListNames
                // at that Id when a GunConf is stored there. Otherwise it is one of four colour
                // names, or the built-in no-team name for Id 4. Example: Id_Team 7 gives Id_team 4
                // and the default name.
                Classes.TeamInfo T = new Classes.TeamInfo();
                if (NewDevice.Id_Team > 3)
                    T.Id_team = 4;
                else
                    T.Id_team = NewDevice.Id_Team;
                Classes.GunConf gc = ListNames[T.Id_team] as Classes.GunConf;
                if (gc != null)
                {
                    T.TeamName = gc.name;
                }
                else
                {
                    switch (T.Id_team)
                    {
                        case 0: T.TeamName = TeamArr[0]; break;
                        case 1: T.TeamName = TeamArr[1]; break;
                        case 2: T.TeamName = TeamArr[2]; break;
                        case 3: T.TeamName = TeamArr[3]; break;
                        default: T.TeamName = "Без команды"; break;
                    }
                    
                }
                T.MassPlayers = new ArrayList();
                T.MassPlayers.Add(NIPI);
                T.IsActive = true;
                //Может в ней находится напарник??
                if (NIPI.Device.GroupForMultiGamer > 0)
                {
                    // Добавляем в паре игроков для многопользовательской игры
                    int f = 0;
                    for (int I = 0; I < MassTeams.Count; I++)
                    {
                        Classes.TeamInfo TI = MassTeams[I] as Classes.TeamInfo;
                        for (int J = 0; J < TI.MassPlayers.Count; J++)
                        {
                            Classes.PlayerInfo PI = TI.MassPlayers[J] as Classes.PlayerInfo;
                            if (PI.Device.GroupForMultiGamer == NIPI.Device.GroupForMultiGamer && PI.Device.Serial != NIPI.Device.Serial)
                            {
                                T.MassPlayers.Add(PI);
                                f = 1;
                                break;
                            }
                        }
                        if (f == 1)
                            break;
                    }
                }
                // Inserts the new team so that MassTeams stays in ascending Id_team order.
                // Example: with Ids [0, 2], a new Id 1 matches at i = 0 (1 > 0 and 1 < 2) and is
                // inserted at index 1. A new Id 3 falls through to the last element and is
                // appended at index 2.
                if (MassTeams.Count == 1)
                {
                    if (T.Id_team > ((MassTeams[0] as Classes.TeamInfo).Id_team))
                        MassTeams.Insert(1, T);
                    else
                        MassTeams.Insert(0, T);
                }
                else
                {
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        if (i < (MassTeams.Count - 1))
                        {
                            if (T.Id_team > (MassTeams[i] as Classes.TeamInfo).Id_team && T.Id_team < (MassTeams[i + 1] as Classes.TeamInfo).Id_team)
                            {
                                MassTeams.Insert(i + 1, T);
                                break;
                            }
                            else
                            {
                                // Only index 0 checks for a new Id smaller than the first team's,
                                // so a new smallest Id goes to the front.
                                if (T.Id_team < (MassTeams[i] as Classes.TeamInfo).Id_team && i == 0)
                                {
                                    MassTeams.Insert(0, T);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (T.Id_team > (MassTeams[i] as Classes.TeamInfo).Id_team)
                            {
                                MassTeams.Insert(i + 1, T);
                                break;
                            }
                        }
                    }
                }
            }
            //удаляем из старой команды
            for (int i = 0; i < MassTeams.Count; i++)
            {
                // Removes the player from the team whose Id equals the remembered old Id, matching
                // by serial. The player was already added to the target team above.
                Classes.TeamInfo TOld = MassTeams[i] as Classes.TeamInfo;
                if (TOld.Id_team == OldTeamIN)
                {
                    for (int j = 0; j < TOld.MassPlayers.Count; j++)
                    {
                        if ((TOld.MassPlayers[j] as Classes.PlayerInfo).Device.Serial == NIPI.Device.Serial)
                        {
                            TOld.MassPlayers.RemoveAt(j);
                            // For a paired player, the first partner with the same group in the
                            // old team is removed from it too. Partners in other teams stay where
                            // they are.
                            if (NIPI.Device.GroupForMultiGamer > 0)
                            {
                                // Удаляем из старой пары в многопользовательской игре
                                for (int k = 0; k < TOld.MassPlayers.Count; k++)
                                {
                                    if ((TOld.MassPlayers[k] as Classes.PlayerInfo).Device.GroupForMultiGamer == NIPI.Device.GroupForMultiGamer && (TOld.MassPlayers[k] as Classes.PlayerInfo).Device.Serial != NIPI.Device.Serial)
                                    {
                                        TOld.MassPlayers.RemoveAt(k);
                                        break;
                                    }
                                }

                            }
                            break;
                        }
                    }
                }
            }
            // The player keeps their PlayerInfo, including name and counters, but takes the new
            // device object, which is marked active in the statistics.
            NIPI.Device = NewDevice;
            NIPI.Device.is_ActiveInStat = 1;
            return 1;
        }

        /// <summary>
        /// Used only while the new-style panel is hidden. It asks the user to confirm stopping the
        /// game, using titlemes plus localized text. On Yes it turns off all lights and sends
        /// "StopGame" and then "playend" through UniFunc. On No nothing changes.
        /// </summary>
        private void StopQuestionOldStat(string titlemes)
        {
            if (this.panel_gamenewstyle.Visible == false)
            {
                // Reads the LanguageBase texts directly, without checking LangConf.trueload as
                // other handlers do.
                DialogResult result = MessageBox.Show(titlemes + ". " + (this.LangConf.LanguageBase["NGS_stopgame"] as string) + "?", LangConf.LanguageBase["attention"] as string, MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                    return;
                KillAllLight();
                UniFunc("StopGame", "");
                UniFunc("playend", "");
            }
        }

        private void SaveFiscaleLog()
        {
        }

        private void FiscaleLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FiscaleLogForm fiscalef = new FiscaleLogForm();
            fiscalef.Show();
        }

        /// <summary>
        /// Keeps the team-hit setting in memory and in the configuration file together ("1" when
        /// checked, "0" when unchecked). A failed write shows error C-47-NFFG, but the field has
        /// already been set by then.
        /// </summary>
        private void NotFriedlyFairGameToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                Classes.Configuration confic = new Configuration();
                if (NotFriedlyFairGameToolStripMenuItem.Checked == true)
                {
                    this.IgnoreBeingHitByPlayersOnYourTeam = true;
                    confic.WriteConfParam("IgnoreBeingHitByPlayersOnYourTeam", "1");
                }
                else
                {
                    this.IgnoreBeingHitByPlayersOnYourTeam = false;
                    confic.WriteConfParam("IgnoreBeingHitByPlayersOnYourTeam", "0");
                }
            }
            catch (System.Exception Exc)
            {
                Classes.LangReplace la = new Classes.LangReplace(LangConf);
                MessageBox.Show(la.replace("Ошибка C-47-NFFG"), la.replace("Ошибка"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void PopUpMessagesToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Pop-up setting: the value is kept as 1 or 0 and saved as that number's text.
            is_popup_new_events = PopUpMessagesToolStripMenuItem.Checked ? 1 : 0;
            new Configuration().WriteConfParam("PopUpMessages", is_popup_new_events.ToString());
        }

        private void FuncMinusFragKillBrotherToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Kill-brother penalty setting: stored in memory and in the configuration file the
            // same way, as 1 or 0.
            is_FragsMinusForKillBrothers = FuncMinusFragKillBrotherToolStripMenuItem.Checked ? 1 : 0;
            new Configuration().WriteConfParam("MinusFragKillBrother", is_FragsMinusForKillBrothers.ToString());
        }

        private void FuncManualChangeFragsToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // The manual frag-change menu item is shown only while this option is checked, and the
            // choice is saved as "1" or "0".
            ChangeFragsToolStripMenuItem.Visible = FuncManualChangeFragsToolStripMenuItem.Checked;
            new Configuration().WriteConfParam("ManualChangeFrags", FuncManualChangeFragsToolStripMenuItem.Checked ? "1" : "0");
        }

        private void AutoSaveYesToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // After the setting is written, config_g is replaced with a new Configuration, so
            // later reads of config_g use an instance created after the change.
            new Configuration().WriteConfParam("AutoSaveGameWhenSummingUp", AutoSaveYesToolStripMenuItem.Checked ? "1" : "0");
            config_g = new Configuration();
        }

        /// <summary>
        /// Удаление автосохранений (Games\autosave\, их читает продолжение игры)
        /// </summary>
        private void ClearAutoSaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletes only files directly inside Games\autosave\. Subfolders are not touched. If
            // the folder is missing or a delete fails, the error goes to the error log, and any
            // files after the failed one are left in place.
            try
            {
                foreach (string file in Directory.GetFiles(Application.StartupPath + "\\Games\\autosave\\"))
                    File.Delete(file);
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка ClearAutoSaveToolStripMenuItem_Click", "", ex.Message);
            }
        }
    }
}
