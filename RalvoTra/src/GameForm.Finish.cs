using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Classes;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        #region Завершение игры: итоги и панель результатов

        // значения наград (ключ награды - значение показателя), к MasPlayerNagr_g
        System.Collections.SortedList MasNagrVal_g = new System.Collections.SortedList();

        private void button_FinishGame_Click(object sender, EventArgs e)
        {
            try
            {
                if (is_finish_game_panel_show == 0 && !timerStats.Enabled)
                {
                    DialogResult res = MessageBox.Show(LangOr("messagebox_fg1", "Все игроки будут деактивированы. Вы действительно хотите закончить игру?"),
                        LangOr("messagebox_fg2", "Подтверждение"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res != DialogResult.Yes)
                        return;
                }
                finish_from_ngs = false;
                FinishNGS();
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка button_FinishGame_Click", "", ex.Message);
            }
        }

        /// <summary>
        /// Список наград [ключ, название]; ключи - как в GetListNagrPlayers и в выгрузке на сервер
        /// </summary>
        private ArrayList GetMasNagr()
        {
            string[,] nagr = {
                { "FRAGS-MAX", "Больше всех очков" }, { "KILLS-MAX", "Больше всех убийств" },
                { "HITS-MAX", "Больше всех попаданий" }, { "ACCURACY-MAX", "Самый меткий" },
                { "DEATH-NULL", "Ни разу не убит" }, { "DEATH-MIN", "Меньше всех смертей" },
                { "INJURED-NULL", "Ни разу не ранен" }, { "INJURED-MIN", "Меньше всех ранений" },
                { "KAMIKAZE", "Камикадзе" }, { "FRAGS-MIN", "Меньше всех очков" },
                { "KILLS-MIN", "Меньше всех убийств" }, { "HITS-MIN", "Меньше всех попаданий" },
                { "ACCURACY-MIN", "Самый неметкий" }, { "COWARD", "Осторожный игрок" } };
            ArrayList mas = new ArrayList();
            for (int i = 0; i < nagr.GetLength(0); i++)
            {
                mas.Add(new ArrayList { nagr[i, 0], LangOr("nagr_" + nagr[i, 0], nagr[i, 1]) });
            }
            return mas;
        }

        /// <summary>
        /// Подписи картинок и таблиц итогов; [12] - подпись подвала (BottomGen)
        /// </summary>
        private string[] GetFinishLang()
        {
            string[] def = { "Итоги игры", "Награды", "Таблица убийств", "Игровая таблица", "Карточка игрока",
                "Команда-победитель", "Команда", "Игрок", "Очки", "Убийства", "Смерти", "Попадания",
                "Статистика игры", "Ранения", "Точность", "Возрождения", "Награда", "Значение",
                "Время игры", "Убит игроками", "Убил игроков", "Кто \\ кого", "Вернуться к игре" };
            string[] res = new string[def.Length];
            for (int i = 0; i < def.Length; i++)
            {
                res[i] = LangOr("finishimg" + i, def[i]);
            }
            return res;
        }

        /// <summary>
        /// Подведение итогов игры: награды, победители, матрицы убийств и попаданий, средняя жизнь
        /// и средние показатели команд, csv; затем картинки итогов (в потоке) и панель результатов
        /// </summary>
        private void FinishGameOperation()
        {
            string ee = "";
            try
            {
                ee = "nagr";
                SortedList[] nagr = GetListNagrPlayers(GetMasNagr(), 0);
                MasNagrVal_g = nagr[0];
                MasPlayerNagr_g = nagr[1];

                ee = "winner";
                id_team_winner_g = -1;
                id_player_winner_g = -1;
                int maxfrags = int.MinValue;
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo tm = MassTeams[i] as TeamInfo;
                    if (tm.Frags > maxfrags)
                    {
                        maxfrags = tm.Frags;
                        id_team_winner_g = tm.Id_team;
                    }
                }
                PlayerInfo plwin = MasPlayerNagr_g["FRAGS-MAX"] as PlayerInfo;
                if (plwin != null)
                    id_player_winner_g = plwin.id_in_stat;

                ee = "MKH";
                MasKillsHits = GetMasKillsOrMasHits();
                MasKills_g = MasKillsHits[0];
                MasHits_g = MasKillsHits[1];

                // средняя жизнь (%) и средние на игрока: очки, убийства, смерти, попадания, ранения, точность, урон ->, урон <-
                ee = "avglife";
                m_avglife.Clear();
                masvus.Clear();
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo tm = MassTeams[i] as TeamInfo;
                    double[] vus = new double[8];
                    double life = 0;
                    int cntlife = 0;
                    int cnt = 0;
                    for (int j = 0; j < tm.MassPlayers.Count; j++)
                    {
                        PlayerInfo pl = tm.MassPlayers[j] as PlayerInfo;
                        if (pl.Device.is_ActiveInStat != 1 && !is_DisplayTheSecondaryWeapon)
                            continue;
                        cnt++;
                        vus[0] += pl.Frags;
                        vus[1] += pl.Kills;
                        vus[2] += pl.Deaths;
                        vus[3] += pl.Hit;
                        vus[4] += pl.Injured;
                        vus[5] += pl.Accuracy;
                        vus[6] += pl.DamageDone;
                        vus[7] += pl.ReceivedDamage;
                        SortedList masLife = MasLifePlayers[pl.id_in_stat] as SortedList;
                        if (masLife != null && masLife.Count > 0)
                        {
                            double sum = 0;
                            for (int k = 0; k < masLife.Count; k++)
                                sum += Convert.ToDouble(masLife.GetByIndex(k));
                            life += sum / masLife.Count;
                            cntlife++;
                        }
                    }
                    for (int k = 0; k < vus.Length && cnt > 0; k++)
                        vus[k] = Math.Round(vus[k] / cnt, 2);
                    m_avglife[tm.Id_team] = cntlife > 0 ? Math.Round(life / cntlife, 2) : 0;
                    masvus[tm.Id_team] = vus;
                }

                ee = "csv";
                GenFinishCsv();

                ee = "thread";
                panel_waiting.BackColor = Color.White;
                panel_waiting.Width = dataGridView_Game.Width;
                panel_waiting.Height = (dataGridView_Game.Height - 1) - 30;
                panel_waiting.Location = new Point(0, 30);
                pictureBox_loader.Location = new Point(panel_waiting.Width / 2 - pictureBox_loader.Width / 2,
                   panel_waiting.Height / 2 - pictureBox_loader.Height / 2);
                label_cancelFG.Location = new Point(panel_waiting.Width / 2 - label_cancelFG.Width / 2,
                    panel_waiting.Height / 2 - label_cancelFG.Height / 2 + 100);
                label_cancelFG.Visible = true;
                panel_waiting.Visible = true;
                panel_waiting.BringToFront();

                type_gen_imgs = 0;
                is_stop_finish_thread = 0;
                FinishThread = new Thread(FinishGameThr);
                FinishThread.IsBackground = true;
                FinishThread.SetApartmentState(ApartmentState.STA);
                FinishThread.Start();
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка FinishGameOperation", "", ex.Message + " ET:" + ee);
                LangReplace tr = new LangReplace(LangConf);
                MessageBox.Show(tr.replace("Ошибка C-38"), tr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Поток генерации картинок итогов; по окончании - панель результатов
        /// </summary>
        private void FinishGameThr()
        {
            try
            {
                PrivateFontCollection pfc = new PrivateFontCollection();
                pfc.AddFontFile(Application.StartupPath + "/include/font-img.ttf");

                DeleteFinishImgs();

                GenerateImgFinishGameStatistics(pfc);
                if (is_stop_finish_thread == 1)
                {
                    is_stop_finish_thread = 2;
                    return;
                }
                GenFinishImgTablePlayersDD(pfc);
                if (is_stop_finish_thread == 1)
                {
                    is_stop_finish_thread = 2;
                    return;
                }
                GenFinishImgTablePlayersBase(pfc);
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo tm = MassTeams[i] as TeamInfo;
                    for (int j = 0; j < tm.MassPlayers.Count; j++)
                    {
                        PlayerInfo pl = tm.MassPlayers[j] as PlayerInfo;
                        if (is_stop_finish_thread == 1)
                        {
                            is_stop_finish_thread = 2;
                            return;
                        }
                        if (pl.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                            GenImgCardPlayer(pl, pfc);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                return;
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка FinishGameThr", "", ex.Message);
            }
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new Action(ShowFinishPanel));
        }

        private void DeleteFinishImgs()
        {
            string[] dirs = { Application.StartupPath + "/Games/Results/", Application.StartupPath + "/Games/Results/PlayersCards/" };
            for (int d = 0; d < dirs.Length; d++)
            {
                Directory.CreateDirectory(dirs[d]);
                string[] mfiles = Directory.GetFiles(dirs[d], "*.jpg");
                for (int i = 0; i < mfiles.Length; i++)
                    File.Delete(mfiles[i]);
            }
        }

        /// <summary>
        /// Показ панели результатов (вид - как после закрытия карточек игроков)
        /// </summary>
        private void ShowFinishPanel()
        {
            try
            {
                panel_waiting.Visible = false;
                if (is_stop_finish_thread != 0)
                    return;

                string[] templang = GetFinishLang();
                is_finish_game_panel_show = 1;
                EnableMenu(false);
                button_FinishGame.BackColor = Color.FromArgb(244, 66, 54);
                button_FinishGame.Text = templang[22];
                pictureBoxShort.Enabled = false;
                panelTimer.Visible = false;

                label_win.Text = templang[0];
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo tm = MassTeams[i] as TeamInfo;
                    if (tm.Id_team == id_team_winner_g)
                        label_win.Text = templang[0] + ". " + templang[5] + ": " + tm.TeamName;
                }

                SetFGLabelsVisible(true);
                panel_vkpost.Visible = false;
                pictureBox_fgimg.Visible = true;
                pictureBox_fgimg.Tag = 0;
                panel_win.Visible = true;
                panel_win.BringToFront();
                PanelWinSizeTransform();
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка ShowFinishPanel", "", ex.Message);
            }
        }

        /// <summary>
        /// Кнопки панели результатов: true - просмотр итогов, false - карточки игроков
        /// </summary>
        private void SetFGLabelsVisible(bool vis)
        {
            label_rightFGimage.Visible = vis;
            label_sharevk.Visible = vis && LangConf.lang == "ru";
            label_savestattext.Visible = vis;
            label_csvexport.Visible = vis;
            label_savestatxml.Visible = vis;
            label_cardsplayers.Visible = vis;
            label_inpdf.Visible = vis;
            label_fg_inzip.Visible = vis;
            label_toPDFforPrint.Visible = vis;
            comboBox_selplayerscard.Visible = !vis;
        }

        /// <summary>
        /// Картинка итогов в pictureBox_fgimg по размеру окна
        /// </summary>
        private void ShowFGImage(string path)
        {
            Image old_img = pictureBox_fgimg.Image;
            pictureBox_fgimg.Image = null;
            if (old_img != null)
                old_img.Dispose();
            if (!File.Exists(path))
                return;
            Bitmap bmp;
            using (FileStream stream = File.OpenRead(path))
                bmp = new Bitmap(stream);
            SetFGImage(bmp);
        }

        /// <summary>
        /// Путь текущей картинки панели результатов по pictureBox_fgimg.Tag
        /// </summary>
        private string CurrFGImagePath()
        {
            int curr = Convert.ToInt32(pictureBox_fgimg.Tag);
            if (curr == -1)
            {
                PlayerInfo pl = SelectedCardPlayer();
                return pl == null ? "" : Application.StartupPath + "/Games/Results/PlayersCards/card" + pl.id_in_stat + ".jpg";
            }
            if (curr == 0)
                return Application.StartupPath + "/Games/Results/currgame.jpg";
            if (curr == 1)
                return Application.StartupPath + "/Games/Results/currgame2.jpg";
            return Application.StartupPath + "/Games/Results/currgame3-" + (curr - 2) + ".jpg";
        }

        /// <summary>
        /// Вписывание картинки в размеры с сохранением пропорций
        /// </summary>
        public Image ScaleImage(Image image, int maxWidth, int maxHeight)
        {
            if (maxWidth <= 0 || maxHeight <= 0)
                return image;
            double ratio = Math.Min((double)maxWidth / image.Width, (double)maxHeight / image.Height);
            int newWidth = Math.Max(1, (int)(image.Width * ratio));
            int newHeight = Math.Max(1, (int)(image.Height * ratio));
            Bitmap newImage = new Bitmap(newWidth, newHeight);
            using (Graphics graphics = Graphics.FromImage(newImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            return newImage;
        }

        /// <summary>
        /// Размеры панели результатов по окну (справа - колонка кнопок игры)
        /// </summary>
        private void PanelWinSizeTransform()
        {
            try
            {
                panel_win.Location = new Point(0, 0);
                panel_win.Size = new Size(Math.Max(400, ClientSize.Width - 240), ClientSize.Height);
                label_closeWinPanel.Location = new Point(panel_win.Width - label_closeWinPanel.Width - 5, 5);
                panel_uprFG.Width = panel_win.Width - 20;
                pictureBox_fgimg.Size = new Size(panel_win.Width - 20, Math.Max(100, panel_win.Height - pictureBox_fgimg.Top - 55));
                button_win_saveresult.Top = panel_win.Height - 45;
                button_win_exit.Top = panel_win.Height - 45;
                panel_vkpost.Location = new Point(panel_win.Width / 2 - panel_vkpost.Width / 2, 100);
                if (is_finish_game_panel_show == 1)
                    ShowFGImage(CurrFGImagePath());
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка PanelWinSizeTransform", "", ex.Message);
            }
        }

        private void label_closeWinPanel_Click(object sender, EventArgs e)
        {
            FinishNGS();
        }

        private void button_win_exit_Click(object sender, EventArgs e)
        {
            FinishNGS();
        }

        private void button_win_saveresult_Click(object sender, EventArgs e)
        {
            label_savestattext_Click(sender, e);
        }

        private void label_cancelFG_Click(object sender, EventArgs e)
        {
            is_stop_finish_thread = 1;
            panel_waiting.Visible = false;
            if (is_finish_game_panel_show == 0 && config_g.MasConfig["WindowMode"].ToString() == "1")
            {
                MaximizeBox = true;
                FormBorderStyle = FormBorderStyle.Sizable;
            }
        }

        private void button_closevkpostpanel_Click(object sender, EventArgs e)
        {
            panel_vkpost.Visible = false;
            pictureBox_fgimg.Visible = true;
        }

        #endregion

        #region Карточки игроков

        /// <summary>
        /// Все игроки по порядку команд (как индексы comboBox_selplayerscard)
        /// </summary>
        private ArrayList AllPlayersForCards()
        {
            ArrayList players = new ArrayList();
            for (int i = 0; i < MassTeams.Count; i++)
            {
                TeamInfo teaminfo = MassTeams[i] as TeamInfo;
                for (int j = 0; j < teaminfo.MassPlayers.Count; j++)
                    players.Add(teaminfo.MassPlayers[j]);
            }
            return players;
        }

        private PlayerInfo SelectedCardPlayer()
        {
            ArrayList players = AllPlayersForCards();
            int ind = comboBox_selplayerscard.SelectedIndex;
            if (ind < 0 || ind >= players.Count)
                return null;
            return players[ind] as PlayerInfo;
        }

        private void label_cardsplayers_Click(object sender, EventArgs e)
        {
            try
            {
                pictureBox_fgimg.Tag = -1;
                SetFGLabelsVisible(false);
                ArrayList players = AllPlayersForCards();
                comboBox_selplayerscard.Items.Clear();
                for (int i = 0; i < players.Count; i++)
                {
                    PlayerInfo pl = players[i] as PlayerInfo;
                    comboBox_selplayerscard.Items.Add(pl.Name + " (" + pl.TeamName + ")");
                }
                if (players.Count > 0)
                    comboBox_selplayerscard.SelectedIndex = 0;
                ShowFGImage(CurrFGImagePath());
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка label_cardsplayers_Click", "", ex.Message);
            }
        }

        private void comboBox_selplayerscard_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToInt32(pictureBox_fgimg.Tag) == -1)
                    ShowFGImage(CurrFGImagePath());
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка comboBox_selplayerscard_SelectedIndexChanged", "", ex.Message);
            }
        }

        #endregion

        #region PDF, ZIP

        private void label_inpdf_Click(object sender, EventArgs e)
        {
            if (is_running_tozip == 1)
                return;
            is_running_tozip = 1;
            FinishThread = new Thread(GenPdfThr);
            FinishThread.IsBackground = true;
            FinishThread.SetApartmentState(ApartmentState.STA);
            FinishThread.Start();
        }

        /// <summary>
        /// Картинки итогов для PDF: награды, убийства, страницы таблицы, карточки игроков
        /// </summary>
        private string[] GetFinishImgsForPdf()
        {
            ArrayList files = new ArrayList();
            string dir = Application.StartupPath + "/Games/Results/";
            if (File.Exists(dir + "currgame.jpg"))
                files.Add(dir + "currgame.jpg");
            if (File.Exists(dir + "currgame2.jpg"))
                files.Add(dir + "currgame2.jpg");
            for (int i = 0; i < 14 && File.Exists(dir + "currgame3-" + i + ".jpg"); i++)
                files.Add(dir + "currgame3-" + i + ".jpg");
            ArrayList players = AllPlayersForCards();
            for (int i = 0; i < players.Count; i++)
            {
                string card = dir + "PlayersCards/card" + (players[i] as PlayerInfo).id_in_stat + ".jpg";
                if (File.Exists(card) && !files.Contains(card))
                    files.Add(card);
            }
            return (string[])files.ToArray(typeof(string));
        }

        /// <summary>
        /// Поток (STA): выбор файла и PDF из картинок итогов
        /// </summary>
        private void GenPdfThr()
        {
            try
            {
                SaveFileDialog savepdf = new SaveFileDialog();
                savepdf.InitialDirectory = Application.StartupPath + "/Logs/";
                savepdf.Title = LangOr("lang_savepdf1", "Сохранение результатов игры в PDF");
                savepdf.Filter = "PDF (*.pdf)|*.pdf";
                savepdf.FileName = LangOr("lang_savedialog3", "Статистика_игры") + "_" + DateTime.Now.ToString("d_M_yyyy_H_m") + ".pdf";
                if (savepdf.ShowDialog() == DialogResult.OK)
                {
                    PdfGenerator pdf = new PdfGenerator();
                    pdf.AddImagesForGenerate(GetFinishImgsForPdf());
                    pdf.Generate(savepdf.FileName);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка GenPdfThr", "", ex.Message);
                LangReplace tr = new LangReplace(LangConf);
                MessageBox.Show(tr.replace("Ошибка C-39"), tr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            is_running_tozip = 0;
            type_gen_imgs = 0;
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new Action(() => { panel_waiting.Visible = false; }));
        }

        private void label_fg_inzip_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog savezip = new SaveFileDialog();
                savezip.InitialDirectory = Application.StartupPath + "/Logs/";
                savezip.Title = LangOr("lang_savezip1", "Сохранение результатов игры в ZIP");
                savezip.Filter = "ZIP (*.zip)|*.zip";
                savezip.FileName = LangOr("lang_savedialog3", "Статистика_игры") + "_" + DateTime.Now.ToString("d_M_yyyy_H_m") + ".zip";
                if (savezip.ShowDialog() == DialogResult.OK)
                {
                    ZipManipulate zip = new ZipManipulate();
                    zip.ToZip(Application.StartupPath + "/Games/Results/", savezip.FileName);
                }
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка label_fg_inzip_Click", "", ex.Message);
                LangReplace tr = new LangReplace(LangConf);
                MessageBox.Show(tr.replace("Ошибка C-57"), tr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region CSV итогов

        /// <summary>
        /// csvstr0 - таблица наград, csvstr1 - таблица убийств, csvstr2 - игровая таблица
        /// </summary>
        private void GenFinishCsv()
        {
            string[] tl = GetFinishLang();
            ArrayList MasNagr = GetMasNagr();
            StringBuilder sb = new StringBuilder();
            sb.Append(tl[16] + sepcsv + tl[7] + sepcsv + tl[6] + sepcsv + tl[17] + "\r\n");
            for (int i = 0; i < MasNagr.Count; i++)
            {
                ArrayList mas = MasNagr[i] as ArrayList;
                PlayerInfo pl = MasPlayerNagr_g[mas[0].ToString()] as PlayerInfo;
                if (pl == null)
                    continue;
                object val = MasNagrVal_g[mas[0].ToString()];
                sb.Append(mas[1] + sepcsv + pl.Name + sepcsv + pl.TeamName + sepcsv + (val == null ? "" : Math.Round(Convert.ToDouble(val), 2).ToString()) + "\r\n");
            }
            csvstr0 = sb.ToString();

            ArrayList players = ActivePlayersFG();
            sb = new StringBuilder();
            sb.Append(tl[21]);
            for (int i = 0; i < players.Count; i++)
                sb.Append(sepcsv + (players[i] as PlayerInfo).Name);
            sb.Append("\r\n");
            for (int i = 0; i < players.Count; i++)
            {
                PlayerInfo killer = players[i] as PlayerInfo;
                sb.Append(killer.Name);
                for (int j = 0; j < players.Count; j++)
                    sb.Append(sepcsv + KillsFG(killer, players[j] as PlayerInfo));
                sb.Append("\r\n");
            }
            csvstr1 = sb.ToString();

            sb = new StringBuilder();
            sb.Append(tl[6] + sepcsv + tl[7] + sepcsv + tl[8] + sepcsv + tl[9] + sepcsv + tl[10] + sepcsv + tl[11] + sepcsv + tl[13] + sepcsv + tl[14] + sepcsv + tl[15] + "\r\n");
            for (int i = 0; i < MassTeams.Count; i++)
            {
                TeamInfo tm = MassTeams[i] as TeamInfo;
                sb.Append(tm.TeamName + sepcsv + sepcsv + tm.Frags + sepcsv + tm.Kills + sepcsv + tm.Deaths + sepcsv + tm.Hit + sepcsv + tm.Injured + sepcsv + Math.Round(tm.Accuracy) + sepcsv + tm.Revival + "\r\n");
                for (int j = 0; j < tm.MassPlayers.Count; j++)
                {
                    PlayerInfo pl = tm.MassPlayers[j] as PlayerInfo;
                    if (pl.Device.is_ActiveInStat != 1 && !is_DisplayTheSecondaryWeapon)
                        continue;
                    sb.Append(tm.TeamName + sepcsv + pl.Name + sepcsv + pl.Frags + sepcsv + pl.Kills + sepcsv + pl.Deaths + sepcsv + pl.Hit + sepcsv + pl.Injured + sepcsv + Math.Round(pl.Accuracy) + sepcsv + pl.Revival + "\r\n");
                }
            }
            csvstr2 = sb.ToString();
        }

        /// <summary>
        /// Игроки, участвовавшие в игре (как в GetMasKillsOrMasHits)
        /// </summary>
        private ArrayList ActivePlayersFG()
        {
            ArrayList players = new ArrayList();
            for (int i = 0; i < MassTeams.Count; i++)
            {
                TeamInfo tm = MassTeams[i] as TeamInfo;
                for (int j = 0; j < tm.MassPlayers.Count; j++)
                {
                    PlayerInfo pl = tm.MassPlayers[j] as PlayerInfo;
                    if (pl.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                        players.Add(pl);
                }
            }
            return players;
        }

        /// <summary>
        /// Сколько раз killer убил victim (MasKills_g: "id_in_stat убийцы-id убитого")
        /// </summary>
        private int KillsFG(PlayerInfo killer, PlayerInfo victim)
        {
            object n = MasKills_g[killer.id_in_stat + "-" + victim.id_in_stat];
            return n == null ? 0 : Convert.ToInt32(n);
        }

        #endregion
    }
}
