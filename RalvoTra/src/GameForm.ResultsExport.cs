/*
 * Runs the results screen of the game form: it steps through the result images under
 * Games\Results, copies the shown image or a player card to a user-chosen file, exports the
 * statistics as HTML, XML or CSV, and prepares the VK posting panel. The position being shown is
 * kept in pictureBox_fgimg.Tag, which every handler reads: -1 is player-card mode, 0 is
 * currgame.jpg, 1 is currgame2.jpg, and 2 to 15 are currgame3-0.jpg to currgame3-13.jpg. The
 * navigation handlers load files through SetFGImage, which owns the bitmaps it is given. The save
 * and export handlers pick their source file, CSV text or radio button from the same index.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Media;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        #region STANDART функции приложения
        /// <summary>
        /// Starts at max_font_size pixels and, on up to 18 passes, shrinks the font by one pixel
        /// until the measured text leaves more than a fifth of the box free on each side. A width
        /// or height of 0 drops that dimension from the test. After 18 passes the font is returned
        /// at max_font_size minus 18 even if it still does not fit. The caller owns and must
        /// dispose the returned Font; every rejected size is disposed here.
        /// </summary>
        private Font GetFontForLabel(Graphics graphics,FontStyle font_style, string text, int width, int height, int max_font_size, FontFamily font_family)
        {
            Font f = new Font(font_family, max_font_size, font_style, GraphicsUnit.Pixel);
            SizeF size = graphics.MeasureString(text, f);
            int i = max_font_size;

            // Smallest free share of the box required on each side of the text; 0.2 means one
            // fifth on the left and another on the right, or above and below.
            double one_procent = 0.2;

            for (int run = 0; run < 18; run++)
            {
                if (width > 0 && height > 0)
                {
                    // Each side's free share must exceed 0.2, so the text must take under 60% of
                    // the box: for width 200, a text width of 119 gives (200-119)/2/200 = 0.2025
                    // and passes, while 120 gives exactly 0.2 and fails.
                    if (((width - size.Width) / (2.0f) / width) > one_procent && ((height - size.Height) / (2.0f) / height) > one_procent)
                        break;
                }
                else if (width == 0)
                {
                    // Height-only fit, used when no width constraint is given.
                    if (((height - size.Height) / (2.0f) / height) > one_procent)
                        break;
                }
                else if (height == 0)
                {
                    if (((width - size.Width) / (2.0f) / width) > one_procent)
                        break;
                }
                // Shrink by one pixel, disposing the rejected font first so its native GDI+ font
                // is freed at once rather than by the finalizer.
                i--;
                f.Dispose();
                f = new Font(font_family, i, font_style, GraphicsUnit.Pixel);
                size = graphics.MeasureString(text, f);

            }
            return f;
        }


        /// <summary>
        /// Shows bmp scaled to the picture box by ScaleImage and takes ownership of bmp: after the
        /// call the caller must not use or dispose it.
        /// </summary>
        private void SetFGImage(Bitmap bmp)
        {
            Image old_img = pictureBox_fgimg.Image;
            pictureBox_fgimg.Image = ScaleImage(bmp, pictureBox_fgimg.Width, pictureBox_fgimg.Height);
            // The previous image is disposed only when it is not the object just assigned, so an
            // image still on screen is never released.
            if (old_img != null && old_img != pictureBox_fgimg.Image)
                old_img.Dispose();
            // bmp is disposed only if ScaleImage returned a different object; if it returned bmp
            // itself, the box keeps displaying it.
            if (pictureBox_fgimg.Image != bmp)
                bmp.Dispose();
        }

        /// <summary>
        /// Steps one image back. Index 0 is the start of the sequence; from -1 it leaves
        /// player-card mode and goes to the first image.
        /// </summary>
        private void label_leftFGimage_Click(object sender, EventArgs e)
        {
            int curr = Convert.ToInt32(pictureBox_fgimg.Tag);

            // Already at the first image, so there is nothing further back.
            if (curr == 0)
                return;

            Bitmap bmp;
            // Leaving player-card mode: the export labels come back, the player selector is
            // hidden, and the first game image is loaded.
            if (curr == -1)
            {
                label_rightFGimage.Visible = true;

                // The VK share label is shown again only for the Russian interface.
                if (LangConf.lang == "ru")
                    label_sharevk.Visible = true;

                label_savestattext.Visible = true;
                label_csvexport.Visible = true;
                label_savestatxml.Visible = true;
                label_cardsplayers.Visible = true;
                label_inpdf.Visible = true;
                label_fg_inzip.Visible = true;
                label_toPDFforPrint.Visible = true;
                comboBox_selplayerscard.Visible = false;

                // A missing or unreadable currgame.jpg is ignored here; the index still becomes 0
                // and the previous picture stays in the box.
                try
                {
                    // The stream is closed as soon as the bitmap is built, so the JPEG file is not
                    // held open while it is displayed.
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                }
                catch (Exception)
                {
                }

                pictureBox_fgimg.Tag = 0;
                return;
            }

            // Step back one index and load its file, e.g. from 6 to 5, which is currgame3-3.jpg.
            // Unlike the -1 branch, a failed load here is not caught and leaves the handler.
            curr--;
            switch (curr)
            {
                case 0:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 1:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame2.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 2:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-0.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 3:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-1.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 4:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-2.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 5:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-3.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 6:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-4.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 7:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-5.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 8:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-6.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 9:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-7.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 10:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-8.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 11:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-9.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 12:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-10.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 13:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-11.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 14:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-12.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 15:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-13.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
            }
            // Tag is written only after a successful load, so if File.OpenRead throws, the index
            // still matches the image on screen.
            pictureBox_fgimg.Tag = curr;
        }
        /// <summary>
        /// Steps one image forward through the same index-to-file mapping as the left handler.
        /// </summary>
        private void label_rightFGimage_Click(object sender, EventArgs e)
        {
            int curr = Convert.ToInt32(pictureBox_fgimg.Tag);

            // From index 2 on, it moves only if the next file exists. Index curr+1 maps to
            // currgame3-(curr-1), so at 4 (currgame3-2.jpg) it tests currgame3-3.jpg. Moves from 0
            // and 1 are not tested; currgame2.jpg and currgame3-0.jpg are opened directly.
            if (curr >= 2)
            {
                string testpath = Application.StartupPath + "\\Games\\Results\\currgame3-" + (curr + 1 - 2).ToString() + ".jpg";

                if (!File.Exists(testpath))
                    return;
            }

            // From -1 this step reaches 0 and shows currgame.jpg, but unlike the left handler it
            // does not restore the export labels hidden for player-card mode.
            curr++;
            Bitmap bmp;
            switch (curr)
            {
                case 0:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 1:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame2.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 2:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-0.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 3:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-1.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 4:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-2.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 5:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-3.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 6:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-4.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 7:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-5.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 8:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-6.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 9:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-7.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 10:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-8.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 11:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-9.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 12:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-10.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 13:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-11.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 14:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-12.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
                case 15:
                    using (FileStream stream = File.OpenRead(Application.StartupPath + "\\Games\\Results\\currgame3-13.jpg"))
                        bmp = new Bitmap(stream);

                    SetFGImage(bmp);
                    break;
            }
            // As on the left side, the index is stored only after the image has loaded.
            pictureBox_fgimg.Tag = curr;
        }


        /// <summary>
        /// Opens Explorer on the folder matching the current view: PlayersCards in player-card mode
        /// (-1), otherwise the Results folder that holds the game images.
        /// </summary>
        private void label_opendirectoryFGimages_Click(object sender, EventArgs e)
        {
            int curr = Convert.ToInt32(pictureBox_fgimg.Tag);

            if (curr == -1)
                System.Diagnostics.Process.Start("explorer", Path.Combine(Application.StartupPath, "Games", "Results", "PlayersCards"));
            else
                System.Diagnostics.Process.Start("explorer", Path.Combine(Application.StartupPath, "Games", "Results"));

        }
        /// <summary>
        /// Copies the file behind the current view to a path chosen in a save dialog. In
        /// player-card mode this is the selected player's card; otherwise it is the game image at
        /// the current index.
        /// </summary>
        private void label_saveFGimage_Click(object sender, EventArgs e)
        {

            int curr = Convert.ToInt32(pictureBox_fgimg.Tag);
            if (curr == -1)
            {
                // Flattens all players team by team in MassTeams order, so the combo box index
                // maps to a player. The selector must list players in this same order.
                ArrayList players = new ArrayList();
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    Classes.TeamInfo teaminfo = MassTeams[i] as Classes.TeamInfo;
                    for (int j = 0; j < teaminfo.MassPlayers.Count; j++)
                    {
                        Classes.PlayerInfo playerinfo = teaminfo.MassPlayers[j] as Classes.PlayerInfo;
                        players.Add(playerinfo);
                    }
                }

                // A player must be selected: the index goes straight into the ArrayList, so -1 or
                // a position past the end throws ArgumentOutOfRangeException.
                int uu = comboBox_selplayerscard.SelectedIndex;
                // Card files are named by id_in_stat, not by the player's position in the list.
                int id_in_stat = ((Classes.PlayerInfo)players[uu]).id_in_stat;

                string pathpng = Application.StartupPath + "\\Games\\Results\\PlayersCards\\card" + id_in_stat + ".jpg";

                SaveFileDialog savejpg = new SaveFileDialog();
                savejpg.InitialDirectory = Application.StartupPath + "\\Logs\\";
                string[] msg_upd = new string[3];

                // Captions are looked up by key with a Russian default given for each.
                msg_upd[0] = LangConf.GetOr("label_saveFGcard1", "Сохранение текущей карты игрока");
                msg_upd[1] = LangConf.GetOr("label_saveFGcard2", "Статистика игрока");
                msg_upd[2] = LangConf.GetOr("label_saveFGcard3", "Статистика_игрока");
                
                savejpg.Title = msg_upd[0];
                savejpg.Filter = msg_upd[1] + " (*.jpg)|*.jpg";
                // The proposed name holds only the current hour and the player's id, so a second
                // save in the same hour proposes the same name.
                savejpg.FileName = msg_upd[2] + "_" + DateTime.Now.Hour + "_" + id_in_stat + ".jpg";

                DialogResult result = savejpg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    string filepath = savejpg.FileName;

                    // Overwriting is allowed because SaveFileDialog prompts before an existing
                    // file is replaced by default.
                    File.Copy(pathpng, filepath, true);
                }
                savejpg.Dispose();
                return;

            }

            SaveFileDialog savefile = new SaveFileDialog();
            savefile.InitialDirectory = Application.StartupPath + "\\Logs\\";
            string[] msg = new string[3];

            // Captions come from the loaded language base when trueload is 1, else from built-in
            // Russian defaults. The HTML, XML and CSV handlers below use the same pattern.
            if (LangConf.trueload == 1)
            {
                msg[0] = LangConf.LanguageBase["label_saveFGimage1"] as string;
                msg[1] = LangConf.LanguageBase["label_saveFGimage2"] as string;
                msg[2] = LangConf.LanguageBase["label_saveFGimage3"] as string;
            }
            else
            {

                msg[0] = "Сохранение текущего изображения";
                msg[1] = "Статистика игры";
                msg[2] = "Статистика_игры";
            }

            savefile.Title = msg[0];
            savefile.Filter = msg[1] + " (*.jpg)|*.jpg";
            // The proposed name holds the hour and the image index, e.g. index 3 saved at 14
            // o'clock ends in _14_3.jpg.
            savefile.FileName = msg[2] + "_" + DateTime.Now.Hour + "_" + curr + ".jpg";

            DialogResult res = savefile.ShowDialog();
            if (res == DialogResult.OK)
            {
                string filepath = savefile.FileName;
                string source = "";

                // Same index-to-file mapping as the two navigation switches; all three must stay
                // in step when images are added. An index outside 0 to 15 leaves source empty.
                switch (curr)
                {
                    case 0:
                        source = Application.StartupPath + "\\Games\\Results\\currgame.jpg";
                        break;
                    case 1:
                        source = Application.StartupPath + "\\Games\\Results\\currgame2.jpg";
                        break;
                    case 2:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-0.jpg";
                        break;
                    case 3:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-1.jpg";
                        break;
                    case 4:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-2.jpg";
                        break;
                    case 5:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-3.jpg";
                        break;
                    case 6:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-4.jpg";
                        break;
                    case 7:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-5.jpg";
                        break;
                    case 8:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-6.jpg";
                        break;
                    case 9:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-7.jpg";
                        break;
                    case 10:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-8.jpg";
                        break;
                    case 11:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-9.jpg";
                        break;
                    case 12:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-10.jpg";
                        break;
                    case 13:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-11.jpg";
                        break;
                    case 14:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-12.jpg";
                        break;
                    case 15:
                        source = Application.StartupPath + "\\Games\\Results\\currgame3-13.jpg";
                        break;
                }

                File.Copy(source, filepath, true);
            }
            savefile.Dispose();
        }
        /// <summary>
        /// Writes the HTML game report to a chosen file. It fills a three-slot summary from the
        /// timer, the event list and the active players, then hands the grid, events and Log to
        /// FileClass.AddtoLog.
        /// </summary>
        private void label_savestattext_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog savehtml = new SaveFileDialog();
                savehtml.InitialDirectory = Application.StartupPath + "\\Logs\\";

                string[] msg_upd = new string[3];

                if (LangConf.trueload == 1)
                {
                    msg_upd[0] = LangConf.LanguageBase["lang_savedialog1"] as string;
                    msg_upd[1] = LangConf.LanguageBase["lang_savedialog2"] as string;
                    msg_upd[2] = LangConf.LanguageBase["lang_savedialog3"] as string;
                }
                else
                {
                    msg_upd[0] = "Сохранение результатов игры";
                    msg_upd[1] = "HTML отчёт";
                    msg_upd[2] = "Статистика_игры";
                }


                savehtml.Title = msg_upd[0];
                savehtml.Filter = msg_upd[1] + " (*.html)|*.html";
                // DateTime.Now.ToString() depends on the culture. Spaces, colons and both kinds of
                // slash are replaced because colons and slashes cannot appear in a Windows file
                // name, so a time 14:07:09 becomes 14.07.09.
                savehtml.FileName = msg_upd[2] + "_" + DateTime.Now.ToString().Replace(" ", "_").Replace(":", ".").Replace("/", "_").Replace("\\", "_") + ".html";
                DialogResult res = savehtml.ShowDialog();

                if (res == DialogResult.OK)
                {
                    string filepath = savehtml.FileName;

                    Classes.FileClass fileclasss = new Classes.FileClass();

                    string[] summary_info = new string[3];
                    // Summary slot 0 is the game length in whole and fractional seconds from
                    // TimerValue.
                    summary_info[0] = TimerValue.TotalSeconds.ToString();

                    // Slot 1 counts only the events flagged is_showevent == 1, not every
                    // calculated event.
                    int cntev = 0;
                    for (int i = 0; i < AllEventsCalc.Count; i++)
                    {
                        Classes.GameEvent ge = AllEventsCalc[i];
                        if (ge.is_showevent == 1)
                            cntev++;
                    }
                    summary_info[1] = cntev.ToString();

                    // Active players are those whose device has is_ActiveInStat == 1, counted
                    // across all teams.
                    int cntactive = 0;
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        Classes.TeamInfo teaminfo = MassTeams[i] as Classes.TeamInfo;
                        for (int j = 0; j < teaminfo.MassPlayers.Count; j++)
                        {
                            Classes.PlayerInfo playerinfo = teaminfo.MassPlayers[j] as Classes.PlayerInfo;
                            if (playerinfo.Device.is_ActiveInStat == 1)
                                cntactive++;
                        }
                    }

                    // Slot 2 is 100 times the events per minute per active player. TotalMinutes is
                    // a double, so the division keeps its fraction: 30 events in 10 minutes with 3
                    // active players give 100 × 30 / 30 = 100. A zero duration or no active
                    // players gives "0" rather than a division by zero.
                    if (TimerValue.TotalMinutes > 0 && cntactive>0)
                        summary_info[2] = Convert.ToString(100 * (cntev / (TimerValue.TotalMinutes * cntactive)));
                    else
                        summary_info[2] = "0";

                    fileclasss.AddtoLog(filepath, dataGridView_Game, AllEventsCalc, Log, type_work, 0, summary_info);
                    // Log is cleared only after AddtoLog returns. A failed write keeps the
                    // entries, while after a successful save they are gone and will not appear in
                    // a later report.
                    Log.Clear();
                }
                savehtml.Dispose();
            }
            catch (Exception)
            {
                // Any exception in this handler, from the dialog or the write, ends here with
                // error C-28, with the text passed through LangReplace for the current language.
                Classes.LangReplace langreplace = new Classes.LangReplace(LangConf);
                MessageBox.Show(langreplace.replace("Ошибка C-28. Возможно, результаты игры не сохранены!"), langreplace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Exports the game grid as an XML document to a chosen file, showing error C-71 on any
        /// failure.
        /// </summary>
        private void label_savestatxml_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.XmlGen xmlgen = new Classes.XmlGen();

                SaveFileDialog savexml = new SaveFileDialog();
                savexml.InitialDirectory = Application.StartupPath + "\\Logs\\";

                string[] msg_upd = new string[3];

                // With a loaded language this reuses the HTML dialog's lang_savedialog keys, so
                // title and filter text match the HTML export while the extension is .xml.
                if (LangConf.trueload == 1)
                {
                    msg_upd[0] = LangConf.LanguageBase["lang_savedialog1"] as string;
                    msg_upd[1] = LangConf.LanguageBase["lang_savedialog2"] as string;
                    msg_upd[2] = LangConf.LanguageBase["lang_savedialog3"] as string;
                }
                else
                {
                    msg_upd[0] = "Экспорт результатов игры в xml";
                    msg_upd[1] = "XML отчёт";
                    msg_upd[2] = "Статистика_игры";
                }

                savexml.Title = msg_upd[0];
                savexml.Filter = msg_upd[1] + " (*.xml)|*.xml";
                savexml.FileName = msg_upd[2] + "_" + DateTime.Now.ToString().Replace(" ", "_").Replace(":", ".").Replace("/", "_").Replace("\\", "_") + ".xml";
                DialogResult res = savexml.ShowDialog();

                if (res == DialogResult.OK)
                {
                    string filepath = savexml.FileName;

                    // GenXmlStat returns the whole document as a string built from the grid and
                    // type_work. This handler itself writes it to disk as UTF-8, replacing any
                    // existing file.
                    string strxml = xmlgen.GenXmlStat(dataGridView_Game, type_work, -1, filepath);
                    File.WriteAllText(filepath, strxml, Encoding.UTF8);
                }
            }
            catch (Exception)
            {
                Classes.LangReplace langreplace = new Classes.LangReplace(LangConf);
                MessageBox.Show(langreplace.replace("Ошибка C-71. Возможно, результаты игры в формате xml не сохранены"), langreplace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Saves the CSV text behind the current image to a chosen file, in an encoding that
        /// depends on the interface language.
        /// </summary>
        private void label_csvexport_Click(object sender, EventArgs e)
        {
            int curr = Convert.ToInt32(pictureBox_fgimg.Tag);

            string[] msg = new string[6];
            if (LangConf.trueload == 1)
            {
                msg[0] = LangConf.LanguageBase["label_csvexport1"] as string;
                msg[2] = LangConf.LanguageBase["label_csvexport3"] as string;
                msg[3] = LangConf.LanguageBase["label_csvexport4"] as string;
                msg[4] = LangConf.LanguageBase["label_csvexport5"] as string;
                msg[5] = LangConf.LanguageBase["label_csvexport6"] as string;
            }
            else
            {
                msg[0] = "Экспорт результатов игры в csv";
                msg[2] = "Статистика_игры";
                msg[3] = "таблица наград";
                msg[4] = "таблица убийств";
                msg[5] = "игровая таблица";
            }

            // The index picks one of three prebuilt CSV strings with a matching file label: 0 is
            // the award table, 1 the kill table and 2 the game table, going by the default labels.
            // Any other index, including -1, leaves both empty, so an empty text is offered under
            // a name with only the date stamp.
            string curcsv = "";
            string namecsv = "";
            
            switch (curr)
            {
                case 0:
                    curcsv = csvstr0;
                    namecsv = msg[3];
                    break;
                case 1:
                    curcsv = csvstr1;
                    namecsv = msg[4];
                    break;
                case 2:
                    curcsv = csvstr2;
                    namecsv = msg[5];
                    break;
            }

            SaveFileDialog savejpg = new SaveFileDialog();
            savejpg.InitialDirectory = Application.StartupPath + "\\Logs\\";

            savejpg.Title = msg[0];
            savejpg.Filter = "CSV " + namecsv + " (*.csv)|*.csv";
            // The proposed name ends in day_month_year_hour with unpadded numbers.
            savejpg.FileName = namecsv + "_" + DateTime.Now.Day + "_" + DateTime.Now.Month + "_" + DateTime.Now.Year + "_" + DateTime.Now.Hour + ".csv";

            DialogResult result = savejpg.ShowDialog();
            
            if (result == DialogResult.OK)
            {
                string filepath = savejpg.FileName;

                // The Russian interface writes the file in code page 1251 (Windows Cyrillic);
                // every other language gets UTF-8.
                if (LangConf.lang == "ru")
                {
                    File.WriteAllText(filepath, curcsv, Encoding.GetEncoding(1251));
                }
                else
                {
                    File.WriteAllText(filepath, curcsv, Encoding.UTF8);
                }
            }
            savejpg.Dispose();
        }
        /// <summary>
        /// Prepares a VK post of the results. It checks the connection, makes sure a token is
        /// current, loads the groups the user administers, and then shows the posting panel filled
        /// with those groups, a preselected image and a dated caption.
        /// </summary>
        private void label_sharevk_Click(object sender, EventArgs e)
        {
            try
            {
                // A result of 0 from CheckInternet means no connection, and the handler stops
                // before any token request.
                int res01 = vkontakte.CheckInternet();
                if (res01 == 0)
                {
                    MessageBox.Show("Проблемы с Интернетом! Нет связи.", "Ошибка загрузки", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A token longer than one character is reused until tokenstart plus expires_in
                // seconds has passed; with expires_in 86400, a token taken at noon is renewed on
                // the first share after noon the next day. tokenstart is reset right after each
                // GetToken, so the lifetime counts from when the token was obtained.
                if (vkontakte.access_token.Length > 1)
                {
                    if (tokenstart.AddSeconds(vkontakte.expires_in) < DateTime.Now)
                    {
                        vkontakte.GetToken();
                        tokenstart = DateTime.Now;
                    }
                }
                else
                {
                    vkontakte.GetToken();
                    tokenstart = DateTime.Now;
                }

                try
                {
                    // Fills vkontakte.MasGroups. A failure here has its own message and stops the
                    // handler, while other errors fall to the outer C-53 handler.
                    vkontakte.GetGroupAdminCurrentUser();
                }
                catch (Exception)
                {
                    MessageBox.Show("Ошибка получения администрируемых пользователем групп ВКонтакте", "Ошибка загрузки", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // With no administered groups there is nowhere to post, so the panel stays hidden.
                if (vkontakte.MasGroups.Count == 0)
                {
                    MessageBox.Show("Нет администрируемых сообществ. Невозможно запостить результаты игры!", "Публикация невозможна", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    panel_vkpost.Visible = false;
                }
                else
                {
                    // The list is cleared first so a repeated share does not duplicate entries;
                    // groups are added by position in MasGroups' order.
                    comboBox_grouppost.Items.Clear();
                    for (int i = 0; i < vkontakte.MasGroups.Count; i++)
                    {
                        comboBox_grouppost.Items.Add(vkontakte.MasGroups.GetByIndex(i));
                    }

                    // Preselects the post image that matches the image on screen. Indices outside
                    // 0 to 2 leave the radio buttons as they were.
                    int curr = Convert.ToInt32(pictureBox_fgimg.Tag);
                    switch (curr)
                    {
                        case 0:
                            radioButton_postimg0.Checked = true;
                            break;
                        case 1:
                            radioButton_postimg1.Checked = true;
                            break;
                        case 2:
                            radioButton_postimg2.Checked = true;
                            break;
                    }

                    panel_vkpost.Visible = true;
                    // Centres the panel horizontally in panel_win, 100 pixels from its top, and
                    // hides the result picture while the panel is open.
                    panel_vkpost.Location = new Point(panel_win.Width / 2 - panel_vkpost.Width / 2, 100);
                    pictureBox_fgimg.Visible = false;

                    // The caption date is day.month.year without zero padding.
                    string dtstr = DateTime.Now.Day.ToString() + "." + DateTime.Now.Month.ToString() + "." + DateTime.Now.Year.ToString();
                    textBox_captionpost.Text = "Статистика игры " + dtstr;

                    ToolTip toolTip = tt_vkpost;
                    toolTip.SetToolTip(this.radioButton_postimg0, "Генерация по умолчанию. Отображается информация о клубе.\n\rВысота картинки зависит от количества игроков.");
                    toolTip.SetToolTip(this.radioButton_screenshot, "Не отображается информация о клубе.\n\rЕсли игроков много - могут отобразиться не все.");
                }
            }
            catch (Exception)
            {
                Classes.LangReplace langreplace = new Classes.LangReplace(LangConf);
                MessageBox.Show(langreplace.replace("Ошибка C-53"), langreplace.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
