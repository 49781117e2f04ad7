/*
 * Handlers in this partial form class drive the radio bases from menus and timers: resetting
 * player statistics on devices, reviving a selected player, switching between one and several
 * radio bases, stopping statistics reading, exporting results to XML, toggling which events are
 * shown, and changing a base's frequency band. They share the form's state: typereading picks
 * either the single MyTranslator (0) or the MyTranslators slots indexed by each device's labtrans
 * (1), and Run marks a game in progress. Most handlers disable the menu with EnableMenu(false)
 * before a long radio exchange and enable it again when done. Each handler catches its own
 * exceptions and shows a numbered error message through LangReplace.
 */
using System;
using System.IO.Ports;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;


using Classes;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        /// <summary>
        ///  сбросить статистику игрокам
        /// </summary>
        private void toolStripMenuItem_ClearStats_Click(object sender, EventArgs e)
        {
            // One try covers the whole reset, so a failure at any step enables the menu again and
            // shows error C-66 rather than leaving the form locked.
            try
            {
                int result;
                FileClass fc;
                string s_noclearstat;
                int flag;

                // Confirmation is asked only when type_work is 1; in other modes the reset starts
                // at once. Answering No returns before anything has been saved or cleared.
                if (type_work == 1)
                {
                    string[] mas_s ={ "Вся статистика игроков будет сброшена. Вы действительно хотите совершить это действие?", "Подтверждение" };
                    if (LangConf.trueload == 1)
                    {
                        mas_s[0] = LangConf.LanguageBase["messagebox_fg4"] as string;
                        mas_s[1] = LangConf.LanguageBase["messagebox_fg2"] as string;
                    }
                    DialogResult rez = MessageBox.Show(mas_s[0], mas_s[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rez == DialogResult.No)
                    {
                        return;
                    }
                }

                // Intermediate statistics are saved before any counter is zeroed, so the saved
                // snapshot holds the values from before the reset.
                SaveIntermedStat();

                // The menu stays disabled through both radio passes and is enabled again at the
                // end of the try block or in the catch block.
                EnableMenu(false);

                this.Round = 1;
                result = 0;

                fc = new FileClass();
                this.NotNormalState.Clear();

                panelProgress.Width = 0;
                labelInfo.Visible = false;

                // The message opens with a prefix ending in ": ". The second pass appends the
                // names of players that still failed, and that trailing ": " tells it whether a
                // separator is needed yet.
                s_noclearstat = "";

                if (LangConf.trueload == 1)
                {
                    s_noclearstat = LangConf.LanguageBase["nonclearmes"] as string;
                }
                else
                {
                    s_noclearstat = "Не сброшена статистика у игроков: ";
                }

                // Only the second pass sets flag to -1, and that happens only when a player failed
                // again, so the warning at the end appears only when the retry also failed.
                flag = 0;
                result = 0;
                // Holds the players whose first ClearStats command failed or whose device did not
                // confirm the reset. They get exactly one more try after every team has been
                // handled.
                ArrayList noclear_mass = new ArrayList();

                foreach (Object team in this.MassTeams)
                {//team
                    TeamInfo t = team as TeamInfo;

                    // Team totals are zeroed whatever happens to the players' commands, so team
                    // figures reset even when some devices keep their statistics.
                    t.Wins = 0;
                    t.IsPlayersLive = false;
                    t.Deaths = 0;
                    t.Frags = 0;
                    t.Hit = 0;
                    t.Injured = 0;
                    t.DamageDone = 0;
                    t.ReceivedDamage = 0;
                    t.Accuracy = 0;
                    t.CountExpendedClips = 0;
                    t.CountSpentCartridges = 0;
                    t.CP_count_kepts = 0;
                    t.CP_count_seizeds = 0;

                    int j = 0;
                    foreach (Object player in t.MassPlayers)
                    {
                        j = j + 1;
                        var p = player as PlayerInfo;
                        int comres = -1;
                        // In single-base mode every device goes through MyTranslator. In
                        // multi-base mode the device's labtrans picks its base, and an empty slot
                        // counts as a failed command (-1).
                        if (typereading == 0)
                        {
                            comres = MyTranslator.OprosCommand(p.Device, this.panelProgress, CommandInfo.ClearStats);
                        }
                        else
                        {
                            if (MyTranslators[p.Device.labtrans] != null)
                            {
                                comres = MyTranslators[p.Device.labtrans].OprosCommand(p.Device, this.panelProgress, CommandInfo.ClearStats);
                            }
                            else{
                                comres = -1;
                            }
                           
                        }
                        // There are three outcomes: a reply (comres >= 0) with ClearStats == 1
                        // zeroes the player, a reply without that confirmation goes to the retry
                        // list, and no reply goes to the retry list only when test_stat is 0.
                        if (comres >= 0)
                        {
                            // The device's ClearStats value must be 1 before the local counters
                            // are zeroed. Battery levels are set to -1, the player's row is
                            // refreshed, and the game clock, first-start time and event-posting
                            // thread are reset each time a player is cleared.
                            if (p.Device.ClearStats == 1)
                            {
                                p.Frags = 0;
                                p.Kills = 0;
                                p.Deaths = 0;
                                p.Hit = 0;
                                p.Injured = 0;
                                p.Revival = 0;
                                p.ReceivedDamage = 0;
                                p.DamageDone = 0;
                                p.times_events.Clear();
                                p.Device.BatteryLevel_s = -1;
                                p.Device.BatteryLevel_p = -1;
                                p.Accuracy = 0;
                                p.CountExpendedClips = 0;
                                p.CountSpentCartridges = 0;
                                p.CP_count_kepts = 0;
                                p.CP_count_seizeds = 0;
                                //обнуление кол-ва хитов
                                p.Device.Hits = 0;
                                this.UpdateDataGrid(p.Name, p.Device.labtrans);
                                FirstStartTime = DateTime.MinValue;
                                if (EventPostThread != null)
                                {
                                    EventPostThread.Abort();
                                    EventPostThread = null;
                                }

                                this.timer_real_second = 0;
                                this.TimerValue = TimeSpan.Zero;

                                this.is_pausetimer = false;
                            }
                            else
                            {
                                // The device answered but did not report a cleared state, so it is
                                // queued for the second pass.
                                noclear_mass.Add(p);
                            }

                        }
                        else if (test_stat == 0)
                        {
                            // Without test statistics, a failed command leaves the player's local
                            // figures untouched until the retry.
                            noclear_mass.Add(p);
                        }
                        else//сброс при тестовой статистике
                        {
                            // When test_stat is not 0, a player whose command failed is still
                            // reset locally, so in that mode this pass never queues a failed
                            // command for retry.
                            p.Frags = 0;
                            p.Kills = 0;
                            p.Deaths = 0;
                            p.Hit = 0;
                            p.Injured = 0;
                            p.Revival = 0;
                            p.ReceivedDamage = 0;
                            p.DamageDone = 0;
                            p.times_events.Clear();
                            p.Device.BatteryLevel_s = -1;
                            p.Device.BatteryLevel_p = -1;
                            p.Accuracy = 0;
                            p.CountExpendedClips = 0;
                            p.CountSpentCartridges = 0;
                            p.CP_count_kepts = 0;
                            p.CP_count_seizeds = 0;
                            //обнуление кол-ва хитов
                            p.Device.Hits = 0;
                            this.UpdateDataGrid(p.Name, p.Device.labtrans);
                            FirstStartTime = DateTime.MinValue;
                            if (EventPostThread != null)
                            {
                                EventPostThread.Abort();
                                EventPostThread = null;
                            }

                            this.timer_real_second = 0;
                            this.TimerValue = TimeSpan.Zero;

                            this.is_pausetimer = false;
                        }
                    }

                    // The progress bar grows once per team by panelStatus.Width / PlayersRow.Count
                    // in integer division, capped by the width check. For example, a 300-pixel
                    // status panel with 4 rows adds 75 per team.
                    if (this.panelProgress.Width < this.panelStatus.Width)
                    {
                        this.panelProgress.Width = this.panelProgress.Width + this.panelStatus.Width / this.PlayersRow.Count;
                    }

                }//team

                //Сбросим очки усиления последними.
                for (int i = 0; i < this.NonPlayers.Count; i++)
                {
                    // Entries in NonPlayers only have their event history cleared here. No command
                    // is sent to them.
                    PlayerInfo p = this.NonPlayers.GetByIndex(i) as PlayerInfo;
                    p.times_events.Clear();
                }

                // Second pass over the queued players. The progress bar goes back to zero before
                // the first retry and then grows by panelStatus.Width / noclear_mass.Count per
                // retry.
                for (int i = 0; i < noclear_mass.Count; i++)
                {
                    if (i == 0)
                        this.panelProgress.Width = 0;

                    foreach (Object team in this.MassTeams)
                    {//team
                        TeamInfo t = team as TeamInfo;
                        foreach (Object player in t.MassPlayers)
                        {
                            PlayerInfo p = player as PlayerInfo;
                            // Queued players are found again by device Serial across all teams.
                            // Every player whose serial matches gets the command resent.
                            if (p.Device.Serial == (noclear_mass[i] as PlayerInfo).Device.Serial)
                            {
                                int comres1 = -1;
                                if (typereading == 0)
                                {
                                    comres1 = MyTranslator.OprosCommand(p.Device, this.panelProgress, CommandInfo.ClearStats);
                                }
                                else
                                {
                                    if (MyTranslators[p.Device.labtrans] != null)
                                    {
                                        comres1 = MyTranslators[p.Device.labtrans].OprosCommand(p.Device, this.panelProgress, CommandInfo.ClearStats);
                                    }
                                    else
                                    {
                                        comres1 = -1;
                                    }
                                    
                                }
                                // In this pass a failed command or a missing confirmation always
                                // marks the player as not cleared, even when test_stat is not 0.
                                if (comres1 >= 0)
                                {

                                    if (p.Device.ClearStats == 1)
                                    {
                                        p.Frags = 0;
                                        p.Kills = 0;
                                        p.Deaths = 0;
                                        p.Hit = 0;
                                        p.Injured = 0;
                                        p.Revival = 0;
                                        p.ReceivedDamage = 0;
                                        p.DamageDone = 0;
                                        p.Device.BatteryLevel_s = -1;
                                        p.Device.BatteryLevel_p = -1;
                                        p.Accuracy = 0;
                                        p.CountExpendedClips = 0;
                                        p.CountSpentCartridges = 0;
                                        p.CP_count_kepts = 0;
                                        p.CP_count_seizeds = 0;
                                        p.times_events.Clear();
                                        //обнуление кол-ва хитов
                                        p.Device.Hits = 0;
                                        this.UpdateDataGrid(p.Name, p.Device.labtrans);
                                        FirstStartTime = DateTime.MinValue;
                                        if (EventPostThread != null)
                                        {
                                            EventPostThread.Abort();
                                            EventPostThread = null;
                                        }

                                        this.timer_real_second = 0;
                                        this.TimerValue = TimeSpan.Zero;

                                        this.is_pausetimer = false;
                                    }
                                    else
                                    {
                                        flag = -1;
                                        // The separator is added only when the message does not
                                        // already end in ": ". For example, the prefix plus player
                                        // A gives "...: A", and then player B gives "...: A , B".
                                        if (s_noclearstat.Substring(s_noclearstat.Length - 2, 2) != ": ")
                                        {
                                            s_noclearstat = s_noclearstat + " , ";
                                        }
                                        s_noclearstat = s_noclearstat + p.Name;
                                    }
                                }
                                else
                                {
                                    // No reply on the retry either; the player's name goes into
                                    // the warning text.
                                    flag = -1;
                                    if (s_noclearstat.Substring(s_noclearstat.Length - 2, 2) != ": ")
                                    {
                                        s_noclearstat = s_noclearstat + ", ";
                                    }
                                    s_noclearstat = s_noclearstat + p.Name;
                                }
                            }

                        }

                    }//team

                    if (this.panelProgress.Width < this.panelStatus.Width)
                    {
                        this.panelProgress.Width = this.panelProgress.Width + this.panelStatus.Width / noclear_mass.Count;
                    }

                }
                // Refreshes the whole grid once after the per-row updates made during both passes.
                this.UpdDataGrid();

                // Sets is_droppackets to 1 and then, through ClearEvents, empties the stored boost
                // events once all devices have been handled.
                is_droppackets = 1;

                //зачиска массива значений усилений
                ClearEvents();
                buttonClearStats.Enabled = true;
                // The event table is redrawn only when EventShow is 1, so it does not keep entries
                // that were just cleared.
                if (EventShow == 1)
                {
                    TableEventShow(EventShow);
                }
                if (flag == -1)
                {
                    // The warning uses the list of names in s_noclearstat as its text and mas_s[0]
                    // as its caption.
                    string[] mas_s ={ "Статистика сброшена не до конца!", "Не удалось очистить статистику" };
                    if (LangConf.trueload == 1)
                    {
                        mas_s[0] = LangConf.LanguageBase["MesStatClear"] as string;
                        mas_s[1] = s_noclearstat;
                    }
                    MessageBox.Show(s_noclearstat, mas_s[0], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // DSGame is set to the moment the reset finished.
                DSGame = DateTime.Now;

                //обновляем статистику команд на броузере
                if (panel_gamenewstyle.Visible)
                {
                    // Team statistics in the browser panel are pushed again only when the
                    // new-style game panel is visible.
                    SetMasTeamWB();
                }

                if (Run)
                {
                    EnableMenu(true);

                    // During a running game the menu comes back, but the config, config-start and
                    // light-up buttons stay disabled.
                    buttonGetConfig.Enabled = button_ConfStart.Enabled = button_LightUpList.Enabled = false;
                }
                else
                {
                    EnableMenu(true);
                }
                labelInfo.Visible = true;
            }
            catch (Exception ex)
            {
                // Enables the menu again even if the failure happened between the radio passes, so
                // the form does not stay locked.
                EnableMenu(true);
                var l_r_meserr2 = new LangReplace(LangConf);
                MessageBox.Show(l_r_meserr2.replace("Ошибка C-66"), l_r_meserr2.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        //реанимировать игрока
        private void ToolStripMenuItem_RevivalGamer_Click(object sender, EventArgs e)
        {
            try
            {
                // Acts on the first selected grid row only, and its Tag must hold a PlayerInfo.
                // Otherwise nothing is sent.
                if (dataGridView_Game.SelectedRows.Count == 0)
                    return;
                PlayerInfo p = this.dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
                if (p == null)
                    return;
                // The revival command goes out only when the base reports GenerationBase 7 or
                // higher. Older bases, or a missing multi-base slot, are skipped without any
                // message.
                if (typereading == 0)
                {
                    if (MyTranslator.GenerationBase >= 7)
                    {
                        // The command is addressed by device Id and team Id. The three trailing
                        // arguments are passed as zero.
                        MyTranslator.Opros_to(CommandInfo.Revival, p.Device.Id, p.Device.Id_Team, 0, 0, 0);
                    }
                }
                else if (MyTranslators[p.Device.labtrans] != null && MyTranslators[p.Device.labtrans].GenerationBase >= 7)
                {
                    MyTranslators[p.Device.labtrans].Opros_to(CommandInfo.Revival, p.Device.Id, p.Device.Id_Team, 0, 0, 0);
                }
            }
            catch (Exception)
            {
                LangReplace l_r_meserr4 = new LangReplace(LangConf);
                MessageBox.Show(l_r_meserr4.replace("Ошибка C-67"), l_r_meserr4.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        //контекстное меню выбора режима считывания (одна радиобаза)
        private void ToolStripMenuItem_OneRadiobase_Click(object sender, EventArgs e)
        {
            try
            {
                string[] mas_s ={ "В случае переключения режима считывания, статистика будет утеряна. Вы действительно хотите переключить режим?", "Вопрос" };
                string[] mas_s1 ={ "Нельзя менять режим считывания в процессе игры!", "Недопустимое действие" };
                // Mode cannot change during a game. After the warning, the two check marks are set
                // to match the current typereading, whatever state the click left them in.
                if (Run)
                {
                    if (LangConf.trueload == 1)
                    {
                        mas_s1[0] = LangConf.LanguageBase["MBS5"] as string;
                        mas_s1[1] = LangConf.LanguageBase["MBS2"] as string;
                    }
                    MessageBox.Show(mas_s1[0], mas_s1[1], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (typereading == 1)
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = false;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = true;
                    }
                    else
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = true;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = false;
                    }
                    return;
                }
                // Already in single-base mode: the check marks are set again and nothing else
                // changes.
                if (typereading == 0)
                {
                    if (typereading == 1)
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = false;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = true;
                    }
                    else
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = true;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = false;
                    }
                    return;
                }
                if (LangConf.trueload == 1)
                {
                    mas_s[0] = LangConf.LanguageBase["MBS3"] as string;
                    mas_s[1] = LangConf.LanguageBase["MBS4"] as string;
                }
                // Switching modes drops the collected statistics, so the user must confirm. No
                // puts the check marks back to the current mode.
                DialogResult res = MessageBox.Show(mas_s[0], mas_s[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.No)
                {
                    if (typereading == 1)
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = false;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = true;
                    }
                    else
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = true;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = false;
                    }
                    return;
                }

                EnableMenu(false);

                this.ToolStripMenuItem_OneRadiobase.Checked = true;
                this.ToolStripMenuItem_MultiRadiobase.Checked = false;
                Classes.Configuration cfg = new Classes.Configuration();
                if (this.ToolStripMenuItem_OneRadiobase.Checked)
                {
                    // The choice is written to the configuration as "manytranslator" = "0" so it
                    // persists.
                    cfg.WriteConfParam("manytranslator", "0");
                }

                //очистка порта
                if (MyTranslator != null && MyTranslator.ComPort != null)
                {
                    // Every open port is closed, on the single translator and on all four
                    // multi-base slots, so that FindTranslator can open the hardware again in the
                    // new mode.
                    MyTranslator.ComPort.Close();
                }
                for (int itrans=0; itrans < 4; itrans++)
                {
                    if (MyTranslators[itrans] != null && MyTranslators[itrans].ComPort != null)
                    {
                        MyTranslators[itrans].ComPort.Close();
                    }
                }

                // Lets pending window messages run and waits 50 ms after closing the ports before
                // searching for the base again.
                Application.DoEvents();
                Thread.Sleep(50);

                // typereading changes only after the ports are closed. The black label colour
                // marks single-base mode.
                this.typereading = 0;
                label_nametype.ForeColor = Color.Black;
                // Devices are searched only when FindTranslator returns a positive result, meaning
                // a base was found.
                if (this.FindTranslator() > 0)
                {
                    GetDevices();
                }

                EnableMenu(true);
            }
            catch (Exception)
            {
                LangReplace l_r_meserr5 = new LangReplace(LangConf);
                MessageBox.Show(l_r_meserr5.replace("Ошибка C-68"), l_r_meserr5.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //контекстное меню выбора режима считывания (несколько радиобаз)
        private void ToolStripMenuItem_MultiRadiobase_Click(object sender, EventArgs e)
        {
            try
            {
                string[] mas_s ={ "В случае переключения режима считывания, статистика будет утеряна. Вы действительно хотите переключить режим?", "Вопрос" };
                string[] mas_s1 ={ "Нельзя менять режим считывания в процессе игры!", "Недопустимое действие" };
                // Same guards as the single-base handler: no switch while Run is true, and no
                // action when typereading is already 1.
                if (Run)
                {
                    if (LangConf.trueload == 1)
                    {
                        mas_s1[0] = LangConf.LanguageBase["MBS5"] as string;
                        mas_s1[1] = LangConf.LanguageBase["MBS2"] as string;
                    }
                    MessageBox.Show(mas_s1[0], mas_s1[1], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (typereading == 1)
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = false;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = true;
                    }
                    else
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = true;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = false;
                    }
                    return;
                }

                if (typereading == 1)
                {
                    if (typereading == 1)
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = false;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = true;
                    }
                    else
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = true;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = false;
                    }
                    return;
                }

                if (LangConf.trueload == 1)
                {
                    mas_s[0] = LangConf.LanguageBase["MBS3"] as string;
                    mas_s[1] = LangConf.LanguageBase["MBS4"] as string;
                }
                DialogResult res = MessageBox.Show(mas_s[0], mas_s[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.No)
                {
                    if (typereading == 1)
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = false;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = true;
                    }
                    else
                    {
                        this.ToolStripMenuItem_OneRadiobase.Checked = true;
                        this.ToolStripMenuItem_MultiRadiobase.Checked = false;
                    }
                    return;
                }

                EnableMenu(false);

                this.ToolStripMenuItem_OneRadiobase.Checked = false;
                this.ToolStripMenuItem_MultiRadiobase.Checked = true;
                Classes.Configuration cfg = new Classes.Configuration();
                if (this.ToolStripMenuItem_MultiRadiobase.Checked)
                {
                    // Persists multi-base mode as "manytranslator" = "1".
                    cfg.WriteConfParam("manytranslator", "1");
                }

                //очистка порта
                if (MyTranslator != null && MyTranslator.ComPort != null)
                {
                    MyTranslator.ComPort.Close();
                }
                // Here the MyTranslators array itself is checked for null before the four slots
                // are closed.
                if(MyTranslators != null){
                    for (int itrans = 0; itrans < 4; itrans++)
                    {
                        if (MyTranslators[itrans] != null && MyTranslators[itrans].ComPort != null)
                        {
                            MyTranslators[itrans].ComPort.Close();
                        }
                    }
                }
                
                

                Application.DoEvents();
                Thread.Sleep(50);

                this.typereading = 1;
                // The purple label colour marks multi-base mode. FindTranslator(1) searches for
                // several bases, and GetDevices runs only when it finds at least one.
                label_nametype.ForeColor = Color.FromArgb(82, 47, 121);
                if (this.FindTranslator(1) > 0)
                {
                    GetDevices();
                }
            }
            catch (Exception)
            {
                LangReplace l_r_meserr6 = new LangReplace(LangConf);
                MessageBox.Show(l_r_meserr6.replace("Ошибка C-69"), l_r_meserr6.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns -1 when any team has players on two or more different labtrans bases, or when an
        /// exception occurs, and returns 1 otherwise, including when there are no teams. For
        /// example, a team whose players have labtrans 0, 0 and 1 gives -1.
        /// </summary>
        private int CheckTeamLabtrans()
        {
            try
            {
                for (int i = 0; i < this.MassTeams.Count; i++)
                {
                    var team = this.MassTeams[i] as Classes.TeamInfo;
                    // The SortedList is used only as a set of the distinct labtrans values within
                    // one team.
                    SortedList sl_labtrans = new SortedList();
                    for (int j = 0; j < team.MassPlayers.Count; j++)
                    {
                        var pl = team.MassPlayers[j] as PlayerInfo;
                        if (!sl_labtrans.ContainsKey(pl.Device.labtrans))
                        {
                            sl_labtrans.Add(pl.Device.labtrans, 1);
                        }
                    }
                    if (sl_labtrans.Count >= 2)
                    {
                        return -1;
                    }
                }
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private void label_nametype_MouseEnter(object sender, EventArgs e)
        {
            // Hover highlight for the mode label; MouseLeave restores the panel background.
            label_nametype.BackColor = Color.FromArgb(250, 250, 250);
        }

        private void label_nametype_MouseLeave(object sender, EventArgs e)
        {
            label_nametype.BackColor = panelGame.BackColor;
        }

        private void AutoHideLabelTEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This handler only enables the auto-hide count box; nothing here disables it again.
            toolStripTextBox_AutoHideTEcount.Enabled = true;
        }

        /// <summary>
        /// Polls the per-base stop flags and, once the stop condition is met, ends statistics
        /// reading: restores the idle look, stops both timers, flips Run and enables the menu
        /// again.
        /// </summary>
        private void timerStopStat_Tick(object sender, EventArgs e)
        {
            try
            {
                int is_stop = 0;
                // In single-base mode only slot 0 of stop_stat_radiobase is checked.
                if (typereading == 0)
                {
                    if (stop_stat_radiobase[0] == 1)
                    {
                        is_stop = 1;
                    }

                }
                else
                {
                    int trButton_count = 0;
                    int stop_count = 0;
                    // Only bases present with GenerationBase 7 or higher are counted, and reading
                    // stops when every one of them has its flag at 1. For example, two such bases
                    // with flags 1 and -1 give 1 of 2, so reading continues. With no qualifying
                    // base both counts are 0, which also stops reading.
                    for (int itrans = 0; itrans < 4; itrans++)
                    {
                        if (MyTranslators[itrans] != null && MyTranslators[itrans].GenerationBase >= 7)
                        {
                            trButton_count = trButton_count + 1;
                            if (stop_stat_radiobase[itrans] == 1)
                            {
                                stop_count = stop_count + 1;
                            }
                        }
                    }

                    if (stop_count == trButton_count)
                    {
                        is_stop = 1;
                    }
                    
                }

                if(is_stop == 1)
                {//остановка считывания статистики
                    // The grey background marks that reading has stopped. It is set before
                    // blinking stops and the 500 ms pause.
                    this.panelGame.BackColor = Color.FromArgb(212, 208, 200);
                    this.menuStrip_setting.BackColor = Color.FromArgb(212, 208, 200);
                    this.menuStrip_action.BackColor = Color.FromArgb(212, 208, 200);
                    label_nametype.BackColor = panelGame.BackColor;
                    StopBlinking();
                    Thread.Sleep(500);

                    this.timerStats.Enabled = false;
                    // This timer turns itself off, so the stop runs only once until it is enabled
                    // again.
                    this.timerStopStat.Enabled = false;
                    if (LangConf.trueload == 1)
                    {
                        this.buttonGetStats.Text = LangConf.LanguageBase["buttonGetStatsStartGame"] as string;
                    }
                    else
                    {
                        this.buttonGetStats.Text = "Начать игру";
                    }

                    this.buttonGetConfig.Enabled = true;
                    // Run is flipped rather than set, so this assumes a game was running when the
                    // timer fired.
                    this.Run = !this.Run;

                    for (int itrans = 0; itrans < 4; itrans++)
                    {
                        // All four flags go back to -1 so the next game does not start already
                        // counted as stopped.
                        stop_stat_radiobase[itrans] = -1;
                    }

                    EnableMenu(true);
                }//остановка считывания статистики
            }
            catch (Exception)
            {
                LangReplace l_r_meserr7 = new LangReplace(LangConf);
                MessageBox.Show(l_r_meserr7.replace("Ошибка C-70"), l_r_meserr7.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void button_xmlexport_Click(object sender, EventArgs e)
        {
            try
            {
                XmlGen xmlgen = new XmlGen();
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                // The dialog opens in the Logs folder under the application directory.
                saveFileDialog1.InitialDirectory = Application.StartupPath + "\\Logs\\";
                string[] mas_s ={ "Экспорт результатов игры в xml", "XML отчёт", "Статистика_игры" };
                if (LangConf.trueload == 1)
                {
                    mas_s[0] = LangConf.LanguageBase["lang_savedialog1"] as string;
                    mas_s[1] = LangConf.LanguageBase["lang_savedialog2"] as string;
                    mas_s[2] = LangConf.LanguageBase["lang_savedialog3"] as string;
                }
                saveFileDialog1.Title = mas_s[0];
                saveFileDialog1.Filter = mas_s[1] + " (*.xml)|*.xml";
                // The suggested file name comes from the current time with spaces, colons and
                // slashes replaced. For example, a time of 13:45:10 becomes 13.45.10 in the name.
                saveFileDialog1.FileName = mas_s[2] + "_" + DateTime.Now.ToString().Replace(" ", "_").Replace(":", ".").Replace("/", "_").Replace("\\", "_") + ".xml";
                DialogResult res = saveFileDialog1.ShowDialog();
                if (res == DialogResult.OK)
                {
                    string file = saveFileDialog1.FileName;
                    // GenXmlStat builds the XML text from the game grid, passing type_work, -1 and
                    // the chosen path. The returned string is written to that file, replacing any
                    // existing one.
                    string resxml = xmlgen.GenXmlStat(dataGridView_Game, type_work, -1, file);
                    System.IO.File.WriteAllText(file, resxml);
                }
                saveFileDialog1.Dispose();
            }
            catch (Exception ex)
            {
                LangReplace l_r_meserr8 = new LangReplace(LangConf);
                MessageBox.Show(l_r_meserr8.replace("Ошибка C-71"), l_r_meserr8.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Export errors are also written to the error log under the application start path
                // with the exception message.
                ErrorLog err = new ErrorLog();
                err.startpath = Application.StartupPath;
                err.AddError("Ошибка button_xmlexport_Click", "#1", ex.Message);
            }
        }

        private void rechargeEvToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // The menu check state controls whether key 243 is in EventsShow. It is added only
                // when absent and removed only when present.
                if (this.rechargeEvToolStripMenuItem.Checked)
                {
                    if (!this.EventsShow.ContainsKey(243))
                    {
                        this.EventsShow.Add(243, 1);
                    }
                }
                else
                {
                    if (this.EventsShow.ContainsKey(243))
                    {
                        this.EventsShow.Remove(243);
                    }
                }
                Configuration cfg = new Configuration();
                // The updated EventsShow set is saved to the configuration as one parameter and
                // then reflected in the menu state.
                cfg.WriteConfParam("EventsShow", this.ConvertEStoParam());
                ShowStateEventsShow();
            }
            catch (Exception)
            {
                LangReplace l_r_meserr9 = new LangReplace(LangConf);
                MessageBox.Show(l_r_meserr9.replace("Ошибка C-72"), l_r_meserr9.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripComboBox_radiobaseD_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // is_load flips on each call. A call arriving while it is 0 only sets it to 1 and
                // returns, and the next call sets it back to 0 and goes on, so only every second
                // selection change reaches the band change.
                if (is_load == 0)
                {
                    is_load = 1;
                    return;
                }
                is_load = 0;

                int olddr = -1;
                if (typereading == 0)
                {
                    // olddr is the band the base currently reports; the combo box is set back to
                    // it if the change is refused.
                    olddr = MyTranslator.FrequencyBand;
                }
                else
                {
                    // In multi-base mode this combo box belongs to slot 0, and without that base
                    // nothing happens.
                    if (MyTranslators[0] != null)
                    {
                        olddr = MyTranslators[0].FrequencyBand;
                    }
                    else
                    {
                        return;
                    }
                    int jj = 0;

                    // Each base must use its own band. A visible, enabled combo box for bases 2 to
                    // 4 that already shows the chosen index blocks the change.
                    if (toolStripComboBox_radiobaseD2.Enabled && toolStripComboBox_radiobaseD2.Visible && toolStripComboBox_radiobaseD2.SelectedIndex == toolStripComboBox_radiobaseD.SelectedIndex)
                    {
                        jj = 1;

                    }
                    if (toolStripComboBox_radiobaseD3.Enabled && toolStripComboBox_radiobaseD3.Visible && toolStripComboBox_radiobaseD3.SelectedIndex == toolStripComboBox_radiobaseD.SelectedIndex)
                    {
                        jj = 1;
                    }

                    if (toolStripComboBox_radiobaseD4.Enabled && toolStripComboBox_radiobaseD4.Visible && toolStripComboBox_radiobaseD4.SelectedIndex == toolStripComboBox_radiobaseD.SelectedIndex)
                    {
                        jj = 1;

                    }

                    if (jj == 1)
                    {
                        // Sets the combo box back to the old band before the warning appears.
                        toolStripComboBox_radiobaseD.SelectedIndex = olddr;
                        string[] mas_s1 = { "В режиме нескольких радиобаз каждая из них должна быть на отдельном диапазоне!", "Недопустимое действие" };
                        if (LangConf.trueload == 1)
                        {
                            mas_s1[0] = LangConf.LanguageBase["MBS1"] as string;
                            mas_s1[1] = LangConf.LanguageBase["MBS2"] as string;
                        }
                        MessageBox.Show(mas_s1[0], mas_s1[1], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Base number 0 is passed so ChangeDRadiobase updates this combo box.
                ChangeDRadiobase(0, olddr, this.toolStripComboBox_radiobaseD.SelectedIndex);

            }
            catch (Exception)
            {
                LangReplace l_r_meserr10 = new LangReplace(LangConf);
                MessageBox.Show(l_r_meserr10.replace("Ошибка C-73"), l_r_meserr10.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks for confirmation, sends the frequency command to base numr with up to five verified
        /// tries, and sets the matching combo box to the new or old band. Returns 0 when nothing
        /// changed or the user declined, 1 once an attempt finished whether or not it worked, and
        /// -1 on an exception.
        /// </summary>
        private int ChangeDRadiobase(int numr, int old_d, int new_d)
        {
            try
            {
                // When the new band equals the old one, no command is sent and no dialog is shown.
                int mDr = new_d;
                int nDr = old_d;

                //если диапазоны варианта меню совпадают, то ничего
                if (mDr == nDr)
                {
                    return 0;
                }

                string[] mas_s ={ "Вы уверены, что хотите изменить диапазон частот радиобазы на ", "Изменение диапазона частот радиобазы" };
                //подтверждениие
                if (LangConf.trueload == 1)
                {
                    mas_s[0] = LangConf.LanguageBase["Ich1"] as string;
                    mas_s[1] = LangConf.LanguageBase["Ich1-1"] as string;
                }
                // The band is shown counted from one, so index 2 appears as 3 in the question.
                DialogResult rez = MessageBox.Show(mas_s[0] + (mDr + 1).ToString(), mas_s[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (rez == DialogResult.No)
                {
                    // On No, the combo box for base numr goes back to the old band, unless the old
                    // band was unknown (-1).
                    if (nDr >= 0)
                    {
                        switch (numr)
                        {
                            case 0:
                                this.toolStripComboBox_radiobaseD.SelectedIndex = nDr;
                                break;
                            case 1:
                                this.toolStripComboBox_radiobaseD2.SelectedIndex = nDr;
                                break;
                            case 2:
                                this.toolStripComboBox_radiobaseD3.SelectedIndex = nDr;
                                break;
                            case 3:
                                this.toolStripComboBox_radiobaseD4.SelectedIndex = nDr;
                                break;
                        }
                    }
                    return 0;
                }
                // Closes the drop-down and processes pending messages so the menu is gone before
                // the long radio exchange.
                this.RadiobaseDToolStripMenuItem.HideDropDown();
                Application.DoEvents();
                string strb = "", strb1 = "";
                if (LangConf.trueload == 1)
                {
                    labelInfo.Text = LangConf.LanguageBase["labelInfoIchr"] as string;
                }
                else
                {
                    labelInfo.Text = "Изменение частотного диапазона радиобазы";
                }

                int result = -1;
                int j;
                // Up to five tries, each followed by a 500 ms wait. A try counts only when the
                // base then reports the requested band through GetFrequencyBand.
                for (j = 0; j < 5; j++)
                {
                    if (typereading == 0)
                    {
                        result = this.MyTranslator.Opros_to(CommandInfo.Frequency, 0, 0, mDr, 0, 0);
                    }
                    else
                    {
                        result = MyTranslators[numr].Opros_to(CommandInfo.Frequency, 0, 0, mDr, 0, 0);
                    }
                    Thread.Sleep((int)(500));
                    if (result >= 0)
                    {
                        int curDr = -1;
                        if (typereading == 0)
                        {
                            curDr = this.MyTranslator.GetFrequencyBand();
                        }
                        else
                        {
                            curDr = MyTranslators[numr].GetFrequencyBand();
                        }

                        // A reply with a different band is treated as a failure and the loop tries
                        // again. For example, asking for band 2 and reading back 1 uses up one of
                        // the five tries.
                        if (mDr != curDr)
                        {
                            result = -1;
                            continue;
                        }
                        else
                        {
                            result = 1;
                            break;
                        }
                    }
                }
                //текущая радиобаза с заданным номером установилась
                if (result >= 0)
                {
                    // Success: after the message, devices are searched again only when the
                    // configuration value is_SearchForDevicesAfterChangingDR is "1".
                    if (LangConf.trueload == 1)
                    {
                        strb = LangConf.LanguageBase["Ich2"] as string;
                        strb1 = LangConf.LanguageBase["Ich2-1"] as string;
                    }
                    else
                    {
                        strb = "Диапазон частот радиобазы успешно изменён!";
                        strb1 = "Успешно";
                    }
                    MessageBox.Show(strb, strb1);
                    if (config_g.MasConfig["is_SearchForDevicesAfterChangingDR"].ToString() == "1")
                    {
                        GetDevices();
                    }
                    // The combo box for the changed base is set to the band that was verified.
                    switch (numr)
                    {
                        case 0:
                            this.toolStripComboBox_radiobaseD.SelectedIndex = mDr;
                            break;
                        case 1:
                            this.toolStripComboBox_radiobaseD2.SelectedIndex = mDr;
                            break;
                        case 2:
                            this.toolStripComboBox_radiobaseD3.SelectedIndex = mDr;
                            break;
                        case 3:
                            this.toolStripComboBox_radiobaseD4.SelectedIndex = mDr;
                            break;
                    }

                }
                else//диапазон не установился
                {
                    //вернём старый диапазон
                    if (nDr >= 0)
                    {
                        // After a failed change the combo box goes back to the old band. If
                        // setting that index throws, the selection is cleared to -1 instead.
                        try
                        {//если старышй диапазон все же не выставлен
                            switch (numr)
                            {
                                case 0:
                                    this.toolStripComboBox_radiobaseD.SelectedIndex = nDr;
                                    break;
                                case 1:
                                    this.toolStripComboBox_radiobaseD2.SelectedIndex = nDr;
                                    break;
                                case 2:
                                    this.toolStripComboBox_radiobaseD3.SelectedIndex = nDr;
                                    break;
                                case 3:
                                    this.toolStripComboBox_radiobaseD4.SelectedIndex = nDr;
                                    break;
                            }
                        }
                        catch (Exception ex1)
                        {
                            switch (numr)
                            {
                                case 0:
                                    this.toolStripComboBox_radiobaseD.SelectedIndex = -1;
                                    break;
                                case 1:
                                    this.toolStripComboBox_radiobaseD2.SelectedIndex = -1;
                                    break;
                                case 2:
                                    this.toolStripComboBox_radiobaseD3.SelectedIndex = -1;
                                    break;
                                case 3:
                                    this.toolStripComboBox_radiobaseD4.SelectedIndex = -1;
                                    break;
                            }
                        }
                    }

                    if (LangConf.trueload == 1)
                    {
                        strb = LangConf.LanguageBase["Ich3"] as string;
                        strb1 = LangConf.LanguageBase["Ich3-1"] as string;
                    }
                    else
                    {
                        strb = "Диапазон частот радиобазы не изменён!";
                        strb1 = "Ошибка";
                    }
                    MessageBox.Show(strb, strb1, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The status text is cleared whether the change worked or failed.
                labelInfo.Text = "";
                return 1;
            }
            catch (Exception ex1)
            {
                LangReplace l_r_meserr11 = new LangReplace(LangConf);
                MessageBox.Show(l_r_meserr11.replace("Ошибка C-74"), l_r_meserr11.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // -1 tells the caller the change did not finish because of an exception.
                return -1;
            }

        }
    }
}
