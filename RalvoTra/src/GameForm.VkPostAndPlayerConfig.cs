/*
 * Handles three actions on the game form: publishing a game-statistics image to VKontakte, opening
 * a per-device configuration window for a selected player or team, and logging out of VKontakte
 * and then reloading the user's groups. Publishing loads the chosen image, uploads it to a group
 * or to the user's wall, and then saves a post from the returned list. Logout refills
 * comboBox_grouppost from vkontakte.MasGroups in index order, and the publish handler relies on
 * that order to turn the selected index into a group id. Device configuration closes the COM port,
 * shows FormDevice without blocking, and searches for translators again. When FormDevice closes,
 * the ports are closed again, translators are searched once more and their frequency bands are
 * compared with diap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Classes;
using RenveRio;

using System.Media;
using System.Resources;


namespace RalvoTra
{
    public partial class GameForm : Form
    {
        /// <summary>
        /// Each step can stop the flow with a message box, except an exception during upload, which
        /// falls through to the "id" check below and shows the generic failure message.
        /// </summary>
        private void button_postvkconfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays 0 when posting to the user's own wall, because idvk is only passed to the
                // group calls.
                int idvk = 0;
                if (radioButton_ingroup.Checked)
                {
                    if (comboBox_grouppost.SelectedIndex == -1)
                    {
                        MessageBox.Show("Вы должны выбрать группу для публикации статистики игры!", "Выберите группу", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The combo box was filled from MasGroups.GetByIndex in the same order, so
                    // position i maps to the key at sorted position i. The list is cleared at the
                    // end of a completed publish, so it must be reloaded before another one.
                    idvk = Convert.ToInt32(vkontakte.MasGroups.GetKey(comboBox_grouppost.SelectedIndex));
                }
                string caption = textBox_captionpost.Text;
                Image img;
                try
                {
                    int index=0;
                    // If no radio button is checked, index stays 0 and currgame.jpg is used.
                    if (radioButton_postimg0.Checked) { index = 0; }
                    if (radioButton_postimg1.Checked) { index = 1; } 
                    if (radioButton_postimg2.Checked) { index = 2; }
                    Bitmap srcbitmap;
                    Image img4 = null;
                    switch (index)
                    {
                        case 0:
                            using (FileStream fs = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame.jpg"))
                            {
                                srcbitmap = new Bitmap(fs);
                            }
                            // Copying into a new Bitmap gives an image that is independent of
                            // srcbitmap, so srcbitmap can be disposed right after.
                            img4 = new Bitmap(srcbitmap);
                            srcbitmap.Dispose();
                            break;
                        case 1:
                            using (FileStream fs2 = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame2.jpg"))
                            {
                                srcbitmap = new Bitmap(fs2);
                            }
                            img4 = new Bitmap(srcbitmap);
                            srcbitmap.Dispose();
                            break;
                        case 2:
                            using (FileStream fs22 = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-0.jpg"))
                            {
                                srcbitmap = new Bitmap(fs22);
                            }
                            // The third option is scaled to the preview box size instead of being
                            // copied.
                            img4 = this.ScaleImage(srcbitmap, pictureBox_fgimg.Width, pictureBox_fgimg.Height);
                            break;
                    }
                    img = img4;
                }
                catch (Exception)
                {
                    // Any failure while reading or scaling, such as a missing file or an
                    // unreadable JPEG, offers the stored screenshot instead. Answering No ends the
                    // handler without uploading anything.
                    DialogResult res = MessageBox.Show("Ошибка генерации изображения для загрузки. Опубликовать скриншот статистики?",
                        "Ошибка", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        img = screenshot;
                    }
                    else
                    {
                        return;
                    }
                }
                // Lets the form repaint after the dialogs before the upload calls, which block.
                Application.DoEvents();
                // Starts empty so that if the upload throws, the "id" check fails and the generic
                // error is shown.
                SortedList img_list = new SortedList();
                try
                {
                    if (radioButton_ingroup.Checked)
                    {
                        img_list = vkontakte.LoadFotoInGroup(img, caption, idvk);
                    }
                    else
                    {
                        img_list = vkontakte.LoadFotoInWallUser(img, caption, vkontakte.user_id);
                    }
                    // The upload result is a key/value list. An "error" key carries a message that
                    // is shown as it is.
                    if (img_list.ContainsKey("error"))
                    {
                        MessageBox.Show(img_list["error"].ToString(), "Ошибка публикации", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                catch (Exception)
                {
                    string err = "Неизвестная ошибка загрузки ВКонтакт";
                    MessageBox.Show(err, "Ошибка публикации", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // An "id" key marks a successful upload, and the whole list is passed to the save
                // call.
                if (img_list.ContainsKey("id"))
                {
                    int res1 = 0;
                    if (radioButton_ingroup.Checked)
                    {
                        res1 = vkontakte.SaveImageOnWallGroup(idvk, caption, img_list);
                    }
                    else
                    {
                        res1 = vkontakte.SaveImageOnWallUser(vkontakte.user_id, caption, img_list);
                    }
                    // A positive result means the post was saved. Zero or a negative value counts
                    // as failure.
                    if (res1 > 0)
                    {
                        MessageBox.Show("Статистика успешно загружена!", "Успешно", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("В процессе публикации статистики произошла ошибка! Статистика не опубликована.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("В процессе публикации статистики произошла ошибка! Статистика не опубликована.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Reached after both success and a failed save, so the panel is hidden and the
                // groups are cleared either way. The early returns above leave the panel open and
                // the groups loaded.
                panel_vkpost.Visible = false;
                pictureBox_fgimg.Visible = true;
                vkontakte.MasGroups.Clear();
            }
            catch (Exception ee)
            {
                // Shows a localized error code and records the exception message through ErrorLog,
                // rooted at the startup folder.
                LangReplace lr = new LangReplace(LangConf);
                MessageBox.Show(lr.replace("Ошибка C-54"), lr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLog errlog = new ErrorLog();
                errlog.startpath = Application.StartupPath;
                errlog.AddError("Ошибка button_postvkconfirm_Click", "", ee.Message);
            }
        }

        /// <summary>
        /// Does nothing while Run is set. labelInfo is made visible even when no row is selected.
        /// </summary>
        private void ToolStripMenuItem_ConfForGamer_Click(object sender, EventArgs e)
        {
            try
            {
                if (Run) { return; }
                labelInfo.Visible = true;
                if (dataGridView_Game.SelectedRows.Count == 0) { return; }
                this.EnableMenu(false);
                // A row's Tag holds either a PlayerInfo or a TeamInfo, and `as` gives null for the
                // other one. A team row passes all of its players, and a player row passes a
                // one-element list.
                PlayerInfo CurrPlayer = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
                TeamInfo CurrTeam = dataGridView_Game.SelectedRows[0].Tag as TeamInfo;
                ShowIndividualConfigurePlayer(CurrTeam != null ? CurrTeam.MassPlayers : new ArrayList { CurrPlayer });
                // FormDevice is shown without blocking, so the menu is re-enabled as soon as it
                // opens. The FormClosed handler re-enables it again later.
                this.EnableMenu(true);
            }
            catch (Exception)
            {
                LangReplace lr = new LangReplace(LangConf);
                MessageBox.Show(lr.replace("Ошибка C-55"), lr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the list of devices to configure, opens FormDevice, and sets up handling for when
        /// it closes.
        /// </summary>
        private void ShowIndividualConfigurePlayer(ArrayList Players)
        {
            try
            {
                if (Run) { return; }
                // Holds DeviceInfo objects. The Contains check below skips a device that is
                // already listed, for example when two players share one device.
                ArrayList configpovjaz = new ArrayList();
                DeviceInfo mydev = null;
                foreach (PlayerInfo CurrPlayer in Players)
                {
                    if (configpovjaz.Contains(CurrPlayer.Device)) { continue; }
                    mydev = CurrPlayer.Device;
                    configpovjaz.Add(mydev);
                    // MasPovjaz maps a device Id to a linked device, which is added straight after
                    // it.
                    if (MasPovjaz.ContainsKey(mydev.Id))
                    {
                        DeviceInfo mydev_2 = MasPovjaz[mydev.Id] as DeviceInfo;
                        configpovjaz.Add(mydev_2);
                    }
                    // For each team, the first player whose device is in the same multi-gamer
                    // group and has is_ActiveInStat == 0 is added. The break leaves only the inner
                    // loop, so each team adds at most one device. With group 3 and two teams that
                    // each hold an inactive group-3 device, two devices are added.
                    if (mydev.GroupForMultiGamer > 0)
                    {
                        for (int i = 0; i < MassTeams.Count; i++)
                        {
                            TeamInfo ti = MassTeams[i] as TeamInfo;
                            for (int j = 0; j < ti.MassPlayers.Count; j++)
                            {
                                PlayerInfo pi = ti.MassPlayers[j] as PlayerInfo;
                                if (pi.Device.GroupForMultiGamer == mydev.GroupForMultiGamer && pi.Device.is_ActiveInStat == 0)
                                {
                                    configpovjaz.Add(pi.Device);
                                    break;
                                }
                            }
                        }
                    }
                }
                // закрытие порта
                if (typereading == 0)
                {
                    if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen) { MyTranslator.ComPort.Close(); }
                }
                else
                {
                    // In multi-translator mode, only the translator picked by labtrans of the last
                    // processed device is closed. If Players is empty, mydev is null, this line
                    // throws, and the catch below shows C-55-2.
                    if (MyTranslators[mydev.labtrans].ComPort != null && MyTranslators[mydev.labtrans].ComPort.IsOpen) { MyTranslators[mydev.labtrans].ComPort.Close(); }
                }
                // открытие индивидуальной формы
                FormDevice fd = new FormDevice(configpovjaz);
                // Show does not block, so the code after the handler is registered runs at once,
                // not after the form closes.
                fd.Show();
                fd.FormClosed += (object s, FormClosedEventArgs args) =>
                {
                    // is_closedfc stops this handler from running again while it is still working,
                    // for example while its own dialog is open. It is reset at the end.
                    if (is_closedfc) { return; }
                    is_closedfc = true;
                    // закрытие портов
                    if (typereading == 0)
                    {
                        if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen) { MyTranslator.ComPort.Close(); }
                    }
                    else
                    {
                        // Closes the ports of all four translator slots, not only the one closed
                        // before the form opened.
                        for (int i = 0; i < 4; i++)
                        {
                            if (MyTranslators[i] != null && MyTranslators[i].ComPort != null && MyTranslators[i].ComPort.IsOpen) { MyTranslators[i].ComPort.Close(); }
                        }
                    }
                    if (typereading == 0)
                    {
                        FindTranslator();
                    }
                    else
                    {
                        FindTranslator(1);
                        int ist = 0;
                        // Compares each present translator's band with the stored diap entry. The
                        // first mismatch or exception sets ist and stops the check.
                        for (int i = 0; i < 4; i++)
                        {
                            if (MyTranslators[i] != null)
                            {
                                try
                                {
                                    if (MyTranslators[i].FrequencyBand != diap[i])
                                    {
                                        ist = 1;
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                    ist = 1;
                                    break;
                                }
                            }
                        }
                        if (ist == 1)
                        {
                            DialogResult dr ;
                            // When trueload is 1, the text comes from the language base. Otherwise
                            // the built-in Russian text is used.
                            if (LangConf.trueload == 1) { dr = MessageBox.Show(LangConf.LanguageBase["urbidnosu"] as string, LangConf.LanguageBase["messagebox_fg2"] as string, MessageBoxButtons.YesNo, MessageBoxIcon.Warning); }
                            else { dr = MessageBox.Show("Скорее всего у радиобаз были изменены диапазоны. Необходимо полностью обновить список устройств. Обновить?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning); }
                            if (dr == DialogResult.Yes)
                            {
                                // GetDevices rebuilds the device list after the bands have
                                // changed.
                                GetDevices();
                            }
                        }
                    }
                    is_closedfc = false;
                    this.EnableMenu(true);
                };
                // закрытие порта
                if (typereading == 0)
                {
                    // The port is closed again and translators are searched right after FormDevice
                    // is shown, using the same typereading switch.
                    if (MyTranslator.ComPort != null && MyTranslator.ComPort.IsOpen) { MyTranslator.ComPort.Close(); }
                }
                else
                {
                    if (MyTranslators[mydev.labtrans].ComPort != null && MyTranslators[mydev.labtrans].ComPort.IsOpen) { MyTranslators[mydev.labtrans].ComPort.Close(); }
                }
                // поиск трансляторов
                if (typereading == 0)
                {
                    FindTranslator();
                }
                else
                {
                    FindTranslator(1);
                }
            }
            catch (Exception)
            {
                LangReplace lr = new LangReplace(LangConf);
                MessageBox.Show(lr.replace("Ошибка C-55-2"), lr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Logs out, gets a new token, and reloads the groups the user administers, so that
        /// publishing can choose a group.
        /// </summary>
        private void button_logout_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr = MessageBox.Show("Вы уверены, что хотите выйти из текущего аккаунта ВКонтакте?", "Выход из аккаунта", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No) { return; }
                // удалить старый токен
                int resoo = vkontakte.LogoutVK();
                // A negative result from LogoutVK means logout failed. The token and group list
                // are left untouched.
                if (resoo < 0)
                {
                    MessageBox.Show("Не удалось выйти из аккаунта", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // получить новый токен
                vkontakte.GetToken();
                // tokenstart records when the current token was obtained.
                tokenstart = DateTime.Now;
                // найти сообщества текущего пользователя
                vkontakte.MasGroups.Clear();
                try
                {
                    vkontakte.GetGroupAdminCurrentUser();
                }
                catch (Exception)
                {
                    MessageBox.Show("Ошибка получения администрируемых пользователем групп ВКонтакте", "Ошибка загрузки", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // With no administered groups, the post panel is hidden, so publishing cannot
                // start.
                if (vkontakte.MasGroups.Count == 0)
                {
                    MessageBox.Show("Нет администрируемых сообществ. Невозможно запостить результаты игры!", "Публикация невозможна", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    panel_vkpost.Visible = false;
                }
                else
                {
                    // Items are added in MasGroups index order. button_postvkconfirm_Click relies
                    // on this to map SelectedIndex to a group id through GetKey.
                    comboBox_grouppost.Items.Clear();
                    for (int i = 0; i < vkontakte.MasGroups.Count; i++)
                    {
                        comboBox_grouppost.Items.Add(vkontakte.MasGroups.GetByIndex(i));
                    }
                    panel_vkpost.Visible = true;
                    // Day, month and year are joined without zero padding, so day 5 of month 3
                    // gives "5.3." followed by the year.
                    string data = DateTime.Now.Day.ToString() + "." + DateTime.Now.Month.ToString() + "." + DateTime.Now.Year.ToString();
                    textBox_captionpost.Text = "Статистика игры " + data;
                }
            }
            catch (Exception ee)
            {
                LangReplace lr = new LangReplace(LangConf);
                MessageBox.Show(lr.replace("Ошибка C-56"), lr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Records the exception message under the handler's name so that logout failures
                // can be traced.
                ErrorLog errlog = new ErrorLog();
                errlog.startpath = Application.StartupPath;
                errlog.AddError("Ошибка button_logout_Click", "", ee.Message);
            }
        }
    }

}
