/*
 * Handles the context menu of the game table and two settings panels on the same form. The
 * selected row's Tag holds either a PlayerInfo or a TeamInfo, and each handler branches on which
 * one it is. Renaming runs in three steps: opening the menu copies the current name into the text
 * box, each edit is written straight to the object and its grid cell, and closing the drop-down
 * checks the result against defaults and duplicates. Device commands go to MyTranslator when
 * typereading is 0, and otherwise to the MyTranslators slot chosen by the device's labtrans.
 * Column visibility is saved as a comma-separated flag list under is_ShowTableColumns, and the
 * club's text and logo are kept in files under conf/clubconf.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Classes;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace RalvoTra
{
	public partial class GameForm : Form
	{
        /// <summary>
        /// Builds a "day.month.year" string in which the month is padded to two digits but the day
        /// is not; for example, day 5 and month 3 give "5.03." followed by the year.
        /// </summary>
        string GetDateFromDateTime(DateTime dt)
        {
            string str = dt.Day+ ".";
            // Months 1 to 9 get a leading "0", so month 3 becomes "03" while month 11 stays "11".
            if (dt.Month < 10)
            {
                str += "0" + dt.Month;
            }
            else
            {
                str +=  dt.Month;
            }
            str += "."+dt.Year;
            return str;
        }
        /// <summary>
        /// Returns the first entry from ImageCodecInfo.GetImageDecoders whose FormatID equals the
        /// format's Guid, or null when none matches.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }
        /// <summary>
        /// Applies each keystroke at once: the text is written into the selected player's Name or
        /// team's TeamName and into the row's NameOrCommand cell, with no checks. Validation
        /// happens later, in SetName_ToolStripMenuItem_DropDownClosed.
        /// </summary>
        private void toolStripTextBox_vr_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView_Game.SelectedRows.Count == 0) return;
                // A row's Tag is cast both ways, so at most one of vr and vr1 is non-null; rows
                // holding anything else are left untouched.
                PlayerInfo vr = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
                TeamInfo vr1 = dataGridView_Game.SelectedRows[0].Tag as TeamInfo;
                if (vr1 != null)
                {
                    vr1.TeamName = toolStripTextBox_vr.Text;
                    // Team names are stored as typed but shown upper-cased in the grid, while
                    // player names are shown unchanged.
                    dataGridView_Game.SelectedRows[0].Cells["NameOrCommand"].Value =  vr1.TeamName.ToUpper();
                }
                if (vr != null)
                {
                    vr.Name = toolStripTextBox_vr.Text;
                    dataGridView_Game.SelectedRows[0].Cells["NameOrCommand"].Value =  vr.Name;
                }
            }
            catch (Exception ex)
            { }
        }

		/// <summary>
		/// Fills the rename text box before the menu is shown. Setting the Text here also raises
		/// toolStripTextBox_vr_TextChanged, which writes the same name back to the object and the
		/// cell. With no row selected, SelectedRows[0] throws and the empty catch leaves the menu
		/// as it was.
		/// </summary>
		void contextMenuStrip_Opened(object sender, EventArgs e)
		{
			try
			{
                PlayerInfo vr = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
                TeamInfo vr1 = dataGridView_Game.SelectedRows[0].Tag as TeamInfo;
                if (vr1 != null)
                {
                    toolStripTextBox_vr.Text = vr1.TeamName;
                }
                if (vr != null)
				{
                    toolStripTextBox_vr.Text = vr.Name;
                    // The photo path is built from the player's current name, so "Delete avatar"
                    // is enabled only when Games\photos\<Name>.jpg exists at the moment the menu
                    // opens.
                    if (File.Exists(Application.StartupPath + "\\Games\\photos\\" + vr.Name + ".jpg"))
                    {
                        DeleteAvatarToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        DeleteAvatarToolStripMenuItem.Enabled = false;
                    }
				}
			}
			catch (Exception vr){}
		}

		/// <summary>
		/// Runs when the rename drop-down closes, after TextChanged has already applied the typed
		/// text. A blank text (after Trim) puts back a default name: for a player, the GunConf name
		/// stored in ListNames under the device serial, or else the device Id. For a team, it is
		/// the colour name for Id_team 0 to 3. A non-blank player name is compared with every other
		/// player row; non-blank team names are kept without checks.
		/// </summary>
		void SetName_ToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
		{
			try
			{
				PlayerInfo vr = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
                TeamInfo vr1 = dataGridView_Game.SelectedRows[0].Tag as TeamInfo;
				// Whitespace-only input counts as empty, because the check trims the text, even
				// though TextChanged stored it untrimmed.
				if (toolStripTextBox_vr.Text.Trim().Length == 0)
				{
					if (vr != null)
					{
                        // A missing ListNames entry gives null through the "as" cast, so the
                        // player falls back to the numeric device Id as its name.
                        GunConf gf = ListNames[vr.Device.Serial] as GunConf;
                        if (gf != null)
                        {
                            vr.Name =  gf.name;
                        }
                        else vr.Name = vr.Device.Id.ToString();
                        dataGridView_Game.SelectedRows[0].Cells["NameOrCommand"].Value =  vr.Name;
					}
                    if (vr1 != null)
                    {
                        // When trueload is 1, the colour names come from the loaded language
                        // table; otherwise the built-in Russian names are used. For an Id_team
                        // outside 0 to 3, neither switch assigns anything, so the blank typed text
                        // stays as the team name.
                        if (LangConf.trueload == 1)
                        {
                            switch (vr1.Id_team)
                            {
                                case 0: vr1.TeamName = LangConf.LanguageBase["red"] as string; break;
                                case 1: vr1.TeamName = LangConf.LanguageBase["blue"] as string; break;

                                case 2: vr1.TeamName = LangConf.LanguageBase["yellow"] as string; break;

                                case 3: vr1.TeamName = LangConf.LanguageBase["green"] as string; break;
                            }
                        }
                        else
                        {
                            switch (vr1.Id_team)
                            {
                                case 0: vr1.TeamName = "Красные"; break;
                                case 1: vr1.TeamName = "Синие"; break;

                                case 2: vr1.TeamName = "Жёлтые"; break;

                                case 3: vr1.TeamName = "Зелёные"; break;
                            }
                        }
                        dataGridView_Game.SelectedRows[0].Cells["NameOrCommand"].Value =  vr1.TeamName.ToUpper();  
                    }
				}
				else if (vr != null)
				{

					// Scans every row except the selected one for another player. The first row
					// whose device Id or name matches the trimmed text decides the outcome.
					for (int i = 0; i < dataGridView_Game.Rows.Count; i++)
					{
						PlayerInfo vr2 = dataGridView_Game.Rows[i].Tag as PlayerInfo;
						if (vr2 != null && i != dataGridView_Game.SelectedRows[0].Index)
						{
                            // A name equal to another player's device Id is refused without
                            // asking: the selected player falls back to its default name. For
                            // example, typing "5" while another row holds the device with Id 5
                            // reverts the rename.
                            if (vr2.Device.Id.ToString() == toolStripTextBox_vr.Text.Trim())
							{
                                GunConf gf = ListNames[vr.Device.Serial] as GunConf;
                                if (gf != null)
                                {
                                    vr.Name = gf.name;
                                }
                                else vr.Name = vr.Device.Id.ToString();
                                dataGridView_Game.SelectedRows[0].Cells["NameOrCommand"].Value =  vr.Name;
                                return;
                            }
                            else if (vr2.Name == toolStripTextBox_vr.Text.Trim())
							{

                                // Builds the duplicate-name question from two language-table parts
                                // placed around the typed text, with a warning caption.
                                string str = "";
                                string str1 = "";
                                string str2 = "";
                                if (LangConf.trueload == 1)
                                {
                                    str = LangConf.LanguageBase["mesbox_snbs1"] as string;
                                    str1 = LangConf.LanguageBase["mesbox_snbs2"] as string;
                                    str2 = LangConf.LanguageBase["textwarning"] as string;
                                }
                                else
                                {
                                    str = "Имя ''";
                                    str1 = "'' уже принадлежит одному из игроков. Назначить имя и убрать его с предыдущего игрока?";
                                    str2 = "Предупреждение";
                                }
                                DialogResult vr3 = System.Windows.Forms.MessageBox.Show(str + toolStripTextBox_vr.Text.ToString() + str1, str2, MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question);
								// "Yes" lets the selected player keep the new name: the other
								// player is reset to its own default, and the loop stops. "No"
								// resets the selected player instead and leaves the handler.
								if (vr3 == DialogResult.Yes)
								{
                                    GunConf gf = ListNames[vr2.Device.Serial] as GunConf;
                                    if (gf != null)
                                    {
                                        vr2.Name = gf.name;
                                    }
                                    else vr2.Name = vr2.Device.Id.ToString();
                                    dataGridView_Game.Rows[i].Cells["NameOrCommand"].Value =  vr2.Name;
									break;
								}
								else
								{
                                    GunConf gf = ListNames[vr.Device.Serial] as GunConf;
                                    if (gf != null)
                                    {
                                        vr.Name = gf.name;
                                    }
                                    else vr.Name = vr.Device.Id.ToString();
                                    dataGridView_Game.SelectedRows[0].Cells["NameOrCommand"].Value =  vr.Name;
									return;
								}
							}
						}
					}
				}
			}
			catch (Exception v4)
			{
                // Any exception during validation ends in a localised error box, shown through
                // LangReplace, and the names stay as they were when the failure happened.
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка C-59"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
			}
		}
        /// <summary>
        /// Enter closes the rename drop-down, which raises SetName_ToolStripMenuItem_DropDownClosed
        /// and so runs the same validation as closing it with the mouse.
        /// </summary>
        private void toolStripTextBox_vr_KeyUp(object sender, KeyEventArgs e)
        {
            
            if (e.KeyCode == Keys.Enter)
            {
                SetName_ToolStripMenuItem.HideDropDown();
            }
        }
        /// <summary>
        /// Opens the panel that sets up the generated image. It disables the posting panel, places
        /// the settings panel beside it and loads the saved club text lines and logo.
        /// </summary>
        private void button_settingGenImg_Click(object sender, EventArgs e)
        {
            try
            {
                panel_vkpost.Enabled = false;
                System.Drawing.Point vk = new System.Drawing.Point();
                // Places the settings panel immediately left of the posting panel with a 2-pixel
                // gap; for example, a posting panel at X = 500 and a settings width of 200 give X
                // = 298.
                vk.X = panel_vkpost.Location.X - panel_settingGenImg.Width - 2;
                vk.Y = panel_vkpost.Location.Y;
                panel_settingGenImg.Location = vk;
                string[] masBufFootImg = new string[3];
                
                if (File.Exists(Application.StartupPath + "/conf/clubconf/clubinfo.txt"))
                {
                    string[] masstr = System.IO.File.ReadAllLines(Application.StartupPath + "/conf/clubconf/clubinfo.txt");
                    // The three text lines are taken only when the file has exactly three lines.
                    // Any other count leaves all three entries null, so the boxes are cleared
                    // rather than partly filled.
                    if (masstr.Length == 3)
                    {
                        masBufFootImg[0] = masstr[0];
                        masBufFootImg[1] = masstr[1];
                        masBufFootImg[2] = masstr[2];
                    }
                    
                    textBox_imgfoot1.Text = masBufFootImg[0];
                    textBox_imgfoot2.Text = masBufFootImg[1];
                    textBox_imgfoot3.Text = masBufFootImg[2];
                }

                if (File.Exists(Application.StartupPath + "/conf/clubconf/clublogo.jpg"))
                {
                    Image logoClub;
                    // Image.FromFile keeps its file open until the image is disposed, so the logo
                    // is copied into a new Bitmap and the source is released. This keeps
                    // clublogo.jpg free to be overwritten when the settings are saved.
                    using (Image src = Image.FromFile(Application.StartupPath + "/conf/clubconf/clublogo.jpg")) logoClub = new Bitmap(src);
                    Image oldLogo = pictureBox_logoclub.BackgroundImage;
                    pictureBox_logoclub.BackgroundImage = logoClub;
                    // The previous background is disposed only after the new one is assigned, so
                    // the picture box never holds a disposed image at the moment of the swap.
                    if (oldLogo != null) oldLogo.Dispose();
                }
                panel_settingGenImg.Visible = true;
            }
            catch (Exception ex) {
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка C-60"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
            }
        }

        /// <summary>
        /// Saves the three club text lines, then the logo if a new file was picked. It then closes
        /// the settings panel and re-enables the posting panel, whether or not either save failed.
        /// </summary>
        private void button_saveImgSetting_Click(object sender, EventArgs e)
        {
            string[] writestr=new string[3];
            writestr[0] = textBox_imgfoot1.Text;
            writestr[1] = textBox_imgfoot2.Text;
            writestr[2] = textBox_imgfoot3.Text;
            try
            {
                // WriteAllLines replaces the whole file, so the order of the three text boxes
                // becomes the line order that button_settingGenImg_Click reads back.
                System.IO.File.WriteAllLines(Application.StartupPath + "/conf/clubconf/clubinfo.txt", writestr);
            }
            catch (Exception ex) {
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка сохранения информации о лазертаг клубе"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                
                // A failure to save the text is shown and logged under tag "#1", and the logo step
                // still runs.
                ErrorLog log = new ErrorLog();
                log.startpath = Application.StartupPath;
                log.AddError("Ошибка button_saveImgSetting_Click", "#1", ex.Message);
            }

            try
            {
                // The Tag holds a path only after pictureBox_logoclub_Click has accepted a file.
                // It is not cleared here, so each later save writes the same picked file again.
                if (pictureBox_logoclub.Tag != null)
                {
                    string fileName = (string)pictureBox_logoclub.Tag;
                    // The picked file is copied into a new Bitmap and the source is disposed
                    // before saving. The current background is disposed and the garbage collector
                    // and finalizers are run, which releases any hold on image files before
                    // clublogo.jpg is overwritten.
                    Image img = Image.FromFile(fileName);
                    Bitmap bmp1 = new Bitmap(img);
                    img.Dispose();
                    pictureBox_logoclub.BackgroundImage.Dispose();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    bmp1.Save(Application.StartupPath + "/conf/clubconf/clublogo.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                    bmp1.Dispose();
                }
            }
            catch (Exception ex) {
                // When the logo save fails, clublogobase.jpg is copied over clublogo.jpg. Any
                // failure of that copy is ignored, and the error box and the log entry tagged "#2"
                // follow either way.
                try
                {
                    pictureBox_logoclub.BackgroundImage.Dispose();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    Bitmap bmp1 = new Bitmap(Application.StartupPath + "/conf/clubconf/clublogobase.jpg");
                    bmp1.Save(Application.StartupPath + "/conf/clubconf/clublogo.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                    bmp1.Dispose();
                }
                catch (Exception ex1) { }
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка сохранения логотипа лазертаг клуба"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ErrorLog log = new ErrorLog();
                log.startpath = Application.StartupPath;
                log.AddError("Ошибка button_saveImgSetting_Click", "#2", ex.Message);
            
            }
            
            panel_settingGenImg.Visible = false;
            panel_vkpost.Enabled = true;
        }
        /// <summary>
        /// Lets the user pick a JPG logo. The picture is shown from an in-memory copy, so the
        /// chosen file is not held open, and its path is stored in the Tag for
        /// button_saveImgSetting_Click to save later.
        /// </summary>
        private void pictureBox_logoclub_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Application.StartupPath;
            dialog.Title = "Выбор логотипа клуба";
            dialog.Filter = "JPG (*.jpg)|*.jpg";
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string fileName = dialog.FileName;

                try
                {
                    Image img;
                    using (Image src = Image.FromFile(fileName)) img = new Bitmap(src);
                    Image oldImg = pictureBox_logoclub.BackgroundImage;
                    pictureBox_logoclub.BackgroundImage = img;
                    if (oldImg != null) oldImg.Dispose();
                    // The path is stored only after the image has loaded, so an unreadable file
                    // never reaches the save step.
                    pictureBox_logoclub.Tag = fileName;
                }
                catch (Exception ex)
                {
                    LangReplace lr = new LangReplace(LangConf);
                    System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка выбора логотипа клуба"), lr.replace("Ошибка"),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
                }
            }
            // The dialog is disposed on both paths, including when it was cancelled.
            dialog.Dispose();
        }

        /// <summary>
        /// When the post goes to the user's own page, the group choice does not apply, so the label
        /// and combo box are disabled.
        /// </summary>
        private void radioButton_inLpage_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_inLpage.Checked)
            {
                label_whatgrouppost.Enabled = false;
                comboBox_grouppost.Enabled = false;
            }
            else
            {
                label_whatgrouppost.Enabled = true;
                comboBox_grouppost.Enabled = true;
            }
        }

        /// <summary>
        /// In screenshot mode the generated-image settings are not used, so their button is
        /// disabled.
        /// </summary>
        private void radioButton_screenshot_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_screenshot.Checked)
            {
                button_settingGenImg.Enabled = false;
            }
            else
            {
                button_settingGenImg.Enabled = true;
            }
        }

        /// <summary>
        /// Sends a kill command to the selected player's device after confirmation. Nothing is sent
        /// for team rows, for translators with GenerationBase below 7 or for an empty translator
        /// slot, and no message says so.
        /// </summary>
        private void ToolStripMenuItem_KillGamer_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView_Game.SelectedRows.Count == 0) return;
                PlayerInfo MyPI = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
                if (MyPI == null) return;
                string[] confirmMsg = new string[2];
                if (LangConf.trueload == 1)
                {
                    confirmMsg[0] = LangConf.LanguageBase["mb_killplayer"] as string;
                    confirmMsg[1] = LangConf.LanguageBase["messagebox_fg2"] as string;
                }
                else
                {
                    confirmMsg[0] = "Вы уверены что хотите убить игрока ";
                    confirmMsg[1] = "Подтверждение";
                }
                // Pauses briefly and processes pending window messages before the modal
                // confirmation box, and processes them again after it closes.
                Thread.Sleep(50); Application.DoEvents();
                DialogResult result = System.Windows.Forms.MessageBox.Show(confirmMsg[0] + MyPI.Name + "?", confirmMsg[1],
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                Application.DoEvents();
                if (result == DialogResult.No) return;

                if (typereading == 0)
                {
                    if (MyTranslator.GenerationBase >= 7)
                        MyTranslator.Opros_to(CommandInfo.KillPlayer, MyPI.Device.Id, MyPI.Device.Id_Team, 0, 0, 0);
                    
                }
                else
                {
                    // In multi-translator mode the player's device labtrans chooses the
                    // MyTranslators slot, and the player is addressed by device Id and team.
                    if (MyTranslators[MyPI.Device.labtrans] != null && MyTranslators[MyPI.Device.labtrans].GenerationBase >= 7)
                        MyTranslators[MyPI.Device.labtrans].Opros_to(CommandInfo.KillPlayer, MyPI.Device.Id, MyPI.Device.Id_Team, 0, 0, 0);
                   
                }
            }
            catch (Exception ex) {
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка C-61"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);  
            }
        }
        /// <summary>
        /// Shows or hides the Revival column and saves its state as entry 2 of the comma-separated
        /// is_ShowTableColumns list. The list is split, one entry is replaced, and the list is
        /// joined again, which gives the same result as ShowTableColumn.
        /// </summary>
        private void ToolStripMenuItem_Revivals_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                Configuration conf = new Configuration();
                if (ToolStripMenuItem_Revivals.Checked)
                {
                    dataGridView_Game.Columns["Revival"].Visible = true;
                    string[] masstr = conf.MasConfig["is_ShowTableColumns"].ToString().Split(new Char[] { ',' });
                    // If the saved list has fewer than three entries, this index throws, and the
                    // catch shows error C-62 without saving anything.
                    masstr[2] = "1";
                    string newconfstr = "";
                    for (int i = 0; i < masstr.Length; i++)
                    {
                        newconfstr += masstr[i];
                        if (i < masstr.Length - 1) newconfstr += ",";
                    }
                    conf.WriteConfParam("is_ShowTableColumns", newconfstr);
                }
                else
                {
                    dataGridView_Game.Columns["Revival"].Visible = false;
                    string[] masstr = conf.MasConfig["is_ShowTableColumns"].ToString().Split(new Char[] { ',' });
                    masstr[2] = "0";
                    string newconfstr = "";
                    for (int i = 0; i < masstr.Length; i++)
                    {
                        newconfstr += masstr[i];
                        if (i < masstr.Length - 1) newconfstr += ",";
                    }
                    conf.WriteConfParam("is_ShowTableColumns", newconfstr);
                }
            }
            catch (Exception ex) {
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка C-62"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Works like the Revival handler, but for the Accuracy column, which is entry 1 of
        /// is_ShowTableColumns.
        /// </summary>
        private void ToolStripMenuItem_Accuracy_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                Configuration conf = new Configuration();
                if (ToolStripMenuItem_Accuracy.Checked)
                {
                    dataGridView_Game.Columns["Accuracy"].Visible = true;
                    string[] masstr = conf.MasConfig["is_ShowTableColumns"].ToString().Split(new Char[] { ',' });
                    masstr[1] = "1";
                    string newconfstr = "";
                    for (int i = 0; i < masstr.Length; i++)
                    {
                        newconfstr += masstr[i];
                        if (i < masstr.Length - 1) newconfstr += ",";
                    }
                    conf.WriteConfParam("is_ShowTableColumns", newconfstr);
                }
                else
                {
                    dataGridView_Game.Columns["Accuracy"].Visible = false;
                    string[] masstr = conf.MasConfig["is_ShowTableColumns"].ToString().Split(new Char[] { ',' });
                    masstr[1] = "0";
                    string newconfstr = "";
                    for (int i = 0; i < masstr.Length; i++)
                    {
                        newconfstr += masstr[i];
                        if (i < masstr.Length - 1) newconfstr += ",";
                    }
                    conf.WriteConfParam("is_ShowTableColumns", newconfstr);
                }
            }
            catch (Exception ex) {
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка C-63"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
            }
        }
        /// <summary>
        /// Each remaining column toggle passes its menu item, its grid column name and its position
        /// in is_ShowTableColumns. The positions run 3 to 8 here, with 1 and 2 handled above.
        /// </summary>
        private void ToolStripMenuItem_ControlPoint_CheckStateChanged(object sender, EventArgs e) { ShowTableColumn(ToolStripMenuItem_ControlPoint, "ControlPoint", 3); }
        private void ToolStripMenuItem_CountSpentCartridges_CheckStateChanged(object sender, EventArgs e) { ShowTableColumn(ToolStripMenuItem_CountSpentCartridges, "count_spent_cartridges", 4); }
        private void ToolStripMenuItemHits_CheckStateChanged(object sender, EventArgs e) { ShowTableColumn(ToolStripMenuItemHits, "hit", 5); }
        private void ToolStripMenuItemInjured_CheckStateChanged(object sender, EventArgs e) { ShowTableColumn(ToolStripMenuItemInjured, "Injured", 6); }
        private void ToolStripMenuItemLifes_CheckStateChanged(object sender, EventArgs e) { ShowTableColumn(ToolStripMenuItemLifes, "Life", 7); }
        private void ToolStripMenuItemKiller_CheckStateChanged(object sender, EventArgs e) { ShowTableColumn(ToolStripMenuItemKiller, "Killer", 8); }
        /// <summary>
        /// Показ/скрытие столбца таблицы игроков по пункту меню, запись в is_ShowTableColumns (index - номер столбца в настройке)
        /// </summary>
        private void ShowTableColumn(ToolStripMenuItem item, string column, int index)
        {
            try
            {
                Configuration conf = new Configuration();
                dataGridView_Game.Columns[column].Visible = item.Checked;
                string[] masstr = conf.MasConfig["is_ShowTableColumns"].ToString().Split(new Char[] { ',' });
                // For example, with the saved list "1,1,1,1,1,1,1,1,1", unchecking "hit" (index 5)
                // writes "1,1,1,1,1,0,1,1,1".
                masstr[index] = item.Checked ? "1" : "0";
                conf.WriteConfParam("is_ShowTableColumns", string.Join(",", masstr));
            }
            catch (Exception ex)
            {
                // Unlike the older handlers above, a failure here is only written to the error log
                // under the column name, and no message box appears.
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка ShowTableColumn", column, ex.Message);
            }
        }
        /// <summary>
        /// Ручное изменение очков выбранного игрока: +1 (FragsPlus) или -1 (FragsMinus)
        /// </summary>
        private void FragsPlusMinusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_Game.SelectedRows.Count == 0) return;
            PlayerInfo MyPI = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
            if (MyPI == null) return;
            // One handler serves both menu items: the sender decides between +1 and -1. Nothing
            // here stops the score from going below zero.
            MyPI.Frags += sender == FragsPlusToolStripMenuItem ? 1 : -1;
            // The updated player's name and device labtrans are passed to UpdateDataGrid.
            UpdateDataGrid(MyPI.Name, MyPI.Device.labtrans);
        }
        /// <summary>
        /// Removes the selected player's photo at the same path that contextMenuStrip_Opened
        /// checks. File.Delete does nothing when the file does not exist; any other failure is not
        /// caught here.
        /// </summary>
        private void DeleteAvatarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlayerInfo vr = dataGridView_Game.SelectedRows.Count == 0 ? null : dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
            if (vr != null) File.Delete(Application.StartupPath + "\\Games\\photos\\" + vr.Name + ".jpg");
        }
        /// <summary>
        /// Проверка непересекаемости принадлежности передатчиков к различным командам в случае игры с пультами
        /// Если проверка прошла успешно, то возвращается 0
        /// Если проблемы или ошибка то -1
        /// </summary>
        /// <returns></returns>
        int CheckMasTeamsGamersRMB()
        {
            try
            {
                // Maps each labtrans to the first team that used it; any later use by a different
                // team makes the result -1. For example, a player with labtrans 1 in team 0 and
                // another with labtrans 1 in team 1 give -1. Repeats within one team are allowed,
                // and no teams or players at all give 0.
                int retval = 0;
                System.Collections.SortedList sll = new SortedList();

                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo team = MassTeams[i] as TeamInfo;
                    for (int j = 0; j < team.MassPlayers.Count; j++)
                    {
                        PlayerInfo gm = team.MassPlayers[j] as PlayerInfo;
                        if (!sll.ContainsKey(gm.Device.labtrans))
                        {
                            sll.Add(gm.Device.labtrans, team.Id_team);
                        }
                        else
                        {
                            if ((int)sll[gm.Device.labtrans] != team.Id_team)
                            {
                                retval = -1;
                                break;
                            }
                        }
                    }
                    // The inner break leaves only the player loop, so this second check stops the
                    // team loop as well.
                    if (retval == -1)
                    {
                        retval = -1;
                        break;
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Непредвиденная ошибка проверки диапазонов команд"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // An exception during the scan shows an error box and also counts as a failed
                // check.
                return -1;
            }
            
        }

        /// <summary>
        /// Sends the respawn command through every translator in use. Each call is made inside a
        /// lock on that translator, so it cannot overlap with other code that locks the same
        /// object.
        /// </summary>
        private void toolStripMenuItem_Revival_Click(object sender, EventArgs e)
        {
            try
            {
                if (typereading == 0)
                {
                    lock (MyTranslator)
                    {
                        MyTranslator.Respawn();
                    }
                }
                else
                {
                    // Multi-translator mode checks four MyTranslators slots and skips any that are
                    // null.
                    for (int i = 0; i < 4; i++)
                    {
                        if (MyTranslators[i] != null)
                        {
                            lock (MyTranslators[i])
                            {
                                MyTranslators[i].Respawn();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка C-64"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
            }
        }

        /// <summary>
        /// Asks for confirmation, then repeats the KillAll command 30 times on each translator in
        /// use. Unlike the single-player kill, this sends no matter what GenerationBase is.
        /// </summary>
        private void toolStripMenuItem_AllKill_Click(object sender, EventArgs e)
        {
            try
            {
                string[] confirmMsg = new string[2];
                if (LangConf.trueload == 1)
                {
                    confirmMsg[0] = LangConf.LanguageBase["messagebox_fg3"] as string;
                    confirmMsg[1] = LangConf.LanguageBase["messagebox_fg2"] as string;
                }
                else
                {
                    confirmMsg[0] = "Все игроки будут убиты. Вы действительно хотите совершить это действие?";
                    confirmMsg[1] = "Подтверждение";
                }

                DialogResult result = System.Windows.Forms.MessageBox.Show(confirmMsg[0], confirmMsg[1],
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) return;
                int countcomm = 30;
                if (typereading == 0)
                {
                    for (int i = 0; i < countcomm; i++)
                    {
                        MyTranslator.Opros_to(CommandInfo.KillAll, 0, 0, 0, 0, 0);
                        // Only the single-translator path pauses 10 ms between repeats; the
                        // multi-translator loop below sends its 30 commands without any pause.
                        Thread.Sleep(10);
                    }
                }
                else
                {
                    
                    for (int i = 0; i < 4; i++)
                    {
                        if (MyTranslators[i] != null)
                        {
                            for (int j = 0; j < countcomm; j++)
                            {
                                MyTranslators[i].Opros_to(CommandInfo.KillAll, 0, 0, 0, 0, 0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                LangReplace lr = new LangReplace(LangConf);
                System.Windows.Forms.MessageBox.Show(lr.replace("Ошибка C-65"), lr.replace("Ошибка"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
            }
        }

		/// <summary>
		/// Sends the same 30 KillAll repeats as toolStripMenuItem_AllKill_Click, but without
		/// confirmation and without catching exceptions, so a failure reaches the caller.
		/// </summary>
		private void KillAllLight()
		{
			int countcomm = 30;
			if (typereading == 0)
			{
				for (int i = 0; i < countcomm; i++)
				{
					MyTranslator.Opros_to(CommandInfo.KillAll, 0, 0, 0, 0, 0);
					Thread.Sleep(10);
				}
			}
			else
			{
				for (int i = 0; i < 4; i++)
				{
					if (MyTranslators[i] != null)
					{
						for (int j = 0; j < countcomm; j++)
						{
							MyTranslators[i].Opros_to(CommandInfo.KillAll, 0, 0, 0, 0, 0);
						}
					}
				}
			}
		}
		
    }
}
