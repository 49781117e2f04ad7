using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Classes;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        #region Картинки итогов игры (1280x800, подвал - BottomGen)

        /// <summary>
        /// Шрифт картинок (include\font-img.ttf); установленный в системе шрифт того же имени -
        /// в первую очередь (libgdiplus не рисует шрифты PrivateFontCollection)
        /// </summary>
        private FontFamily FamilyFG(PrivateFontCollection pfc)
        {
            if (pfc.Families.Length == 0)
                return FontFamily.GenericSansSerif;
            try
            {
                return new FontFamily(pfc.Families[0].Name);
            }
            catch (ArgumentException)
            {
                return pfc.Families[0];
            }
        }

        /// <summary>
        /// Новая картинка итогов с заголовком; type_gen_imgs != 0 - светлый вариант для печати
        /// </summary>
        private Bitmap NewImgFG(PrivateFontCollection pfc, string title, out Graphics graph, out Color[] mascolors)
        {
            mascolors = GetMasColors();
            Bitmap bmp = new Bitmap(1280, 800);
            graph = Graphics.FromImage(bmp);
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            graph.TextRenderingHint = TextRenderingHint.AntiAlias;
            if (type_gen_imgs == 0)
            {
                graph.Clear(Color.FromArgb(26, 39, 52));
            }
            else
            {
                graph.Clear(Color.White);
                mascolors[0] = Color.Black;
            }
            FontFamily ff = FamilyFG(pfc);
            graph.DrawString(title, new Font(ff, 36, FontStyle.Bold, GraphicsUnit.Pixel), new SolidBrush(mascolors[0]), 40, 30);
            graph.DrawString(DSGame.ToString("dd.MM.yyyy HH:mm") + "   " + textBox_namegame.Text, new Font(ff, 20, FontStyle.Regular, GraphicsUnit.Pixel), new SolidBrush(mascolors[1]), 40, 80);
            graph.DrawLine(new Pen(mascolors[1], 3), 40, 115, 1240, 115);
            return bmp;
        }

        /// <summary>
        /// Подвал, запись jpg (через поток файла) и освобождение картинки
        /// </summary>
        private void SaveImgFG(Bitmap bmp, Graphics graph, PrivateFontCollection pfc, Color[] mascolors, string path)
        {
            FontFamily ff = FamilyFG(pfc);
            BottomGen(graph, mascolors, new Font(ff, 16, FontStyle.Regular, GraphicsUnit.Pixel), new Font(ff, 16, FontStyle.Bold, GraphicsUnit.Pixel), pfc, GetFinishLang());
            graph.Flush();
            graph.Dispose();
            using (FileStream fs = File.Create(path))
                bmp.Save(fs, ImageFormat.Jpeg);
            bmp.Dispose();
        }

        private void DrawCellFG(Graphics graph, string text, Font font, Color color, int x, int y, int w, int h)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.NoWrap;
            graph.DrawString(text, font, new SolidBrush(color), new RectangleF(x, y, w, h), sf);
        }

        /// <summary>
        /// Награды и команда-победитель: Games\Results\currgame.jpg
        /// </summary>
        private void GenerateImgFinishGameStatistics(PrivateFontCollection pfc)
        {
            try
            {
                string[] tl = GetFinishLang();
                Graphics graph;
                Color[] mascolors;
                Bitmap bmp = NewImgFG(pfc, tl[0], out graph, out mascolors);
                FontFamily ff = FamilyFG(pfc);
                Font fbig = new Font(ff, 26, FontStyle.Bold, GraphicsUnit.Pixel);
                Font fsmall = new Font(ff, 20, FontStyle.Regular, GraphicsUnit.Pixel);

                string winner = "";
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo tm = MassTeams[i] as TeamInfo;
                    if (tm.Id_team == id_team_winner_g)
                        winner = tm.TeamName + " (" + tl[8] + ": " + tm.Frags + ")";
                }
                graph.DrawString(tl[5] + ": " + winner, fbig, new SolidBrush(mascolors[1]), 40, 130);
                graph.DrawString(tl[18] + ": " + TimerValue.ToString(@"hh\:mm\:ss"), fsmall, new SolidBrush(mascolors[0]), 900, 135);

                ArrayList MasNagr = GetMasNagr();
                int y = 185;
                for (int i = 0; i < MasNagr.Count; i++)
                {
                    ArrayList mas = MasNagr[i] as ArrayList;
                    PlayerInfo pl = MasPlayerNagr_g[mas[0].ToString()] as PlayerInfo;
                    if (pl == null)
                        continue;
                    object val = MasNagrVal_g[mas[0].ToString()];
                    graph.DrawString(mas[1].ToString(), fsmall, new SolidBrush(mascolors[1]), 40, y);
                    graph.DrawString(pl.Name + " (" + pl.TeamName + ")", GetFontForLabel(graph, FontStyle.Bold, pl.Name + " (" + pl.TeamName + ")", 560, 38, 22, ff), new SolidBrush(mascolors[0]), 420, y);
                    if (val != null)
                        graph.DrawString(Math.Round(Convert.ToDouble(val), 2).ToString(), fsmall, new SolidBrush(mascolors[0]), 1100, y);
                    y += 38;
                }
                SaveImgFG(bmp, graph, pfc, mascolors, Application.StartupPath + "/Games/Results/currgame.jpg");
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка GenerateImgFinishGameStatistics", "", ex.Message);
            }
        }

        /// <summary>
        /// Таблица убийств (кто кого сколько раз): Games\Results\currgame2.jpg
        /// </summary>
        private void GenFinishImgTablePlayersDD(PrivateFontCollection pfc)
        {
            try
            {
                string[] tl = GetFinishLang();
                Graphics graph;
                Color[] mascolors;
                Bitmap bmp = NewImgFG(pfc, tl[2], out graph, out mascolors);
                FontFamily ff = FamilyFG(pfc);
                ArrayList players = ActivePlayersFG();
                int n = Math.Max(1, players.Count);
                int cw = Math.Min(70, 940 / n);
                int ch = Math.Min(40, 560 / (n + 1));
                int x0 = 300, y0 = 135;
                Pen pen = new Pen(Color.FromArgb(120, mascolors[0]), 1);
                DrawCellFG(graph, tl[21], GetFontForLabel(graph, FontStyle.Bold, tl[21], 260, ch, 20, ff), mascolors[1], 40, y0, 260, ch);
                for (int i = 0; i < players.Count; i++)
                {
                    PlayerInfo pl = players[i] as PlayerInfo;
                    string num = (i + 1).ToString();
                    DrawCellFG(graph, num, GetFontForLabel(graph, FontStyle.Bold, num, cw, ch, 20, ff), mascolors[1], x0 + i * cw, y0, cw, ch);
                    string name = num + ". " + pl.Name;
                    DrawCellFG(graph, name, GetFontForLabel(graph, FontStyle.Bold, name, 260, ch, 20, ff), mascolors[0], 40, y0 + (i + 1) * ch, 260, ch);
                    for (int j = 0; j < players.Count; j++)
                    {
                        int kills = KillsFG(pl, players[j] as PlayerInfo);
                        string txt = i == j ? "-" : kills.ToString();
                        DrawCellFG(graph, txt, GetFontForLabel(graph, FontStyle.Regular, txt, cw, ch, 20, ff), kills > 0 ? mascolors[1] : mascolors[0], x0 + j * cw, y0 + (i + 1) * ch, cw, ch);
                    }
                    graph.DrawLine(pen, 40, y0 + (i + 1) * ch, x0 + n * cw, y0 + (i + 1) * ch);
                }
                SaveImgFG(bmp, graph, pfc, mascolors, Application.StartupPath + "/Games/Results/currgame2.jpg");
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка GenFinishImgTablePlayersDD", "", ex.Message);
            }
        }

        /// <summary>
        /// Игровая таблица по страницам (до 14): Games\Results\currgame3-N.jpg
        /// </summary>
        private void GenFinishImgTablePlayersBase(PrivateFontCollection pfc)
        {
            try
            {
                string[] tl = GetFinishLang();
                FontFamily ff = FamilyFG(pfc);
                Font fhead = new Font(ff, 18, FontStyle.Bold, GraphicsUnit.Pixel);
                // строки: команда (TeamInfo) и её игроки (PlayerInfo)
                ArrayList rows = new ArrayList();
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo tm = MassTeams[i] as TeamInfo;
                    rows.Add(tm);
                    for (int j = 0; j < tm.MassPlayers.Count; j++)
                    {
                        PlayerInfo pl = tm.MassPlayers[j] as PlayerInfo;
                        if (pl.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon)
                            rows.Add(pl);
                    }
                }
                string[] heads = { tl[6] + " / " + tl[7], tl[8], tl[9], tl[10], tl[11], tl[13], tl[14], tl[15] };
                int[] xs = { 40, 520, 620, 720, 820, 920, 1020, 1120, 1240 };
                int rowsperpage = 14;
                int rh = 38;
                for (int page = 0; page < 14 && page * rowsperpage < Math.Max(1, rows.Count); page++)
                {
                    Graphics graph;
                    Color[] mascolors;
                    Bitmap bmp = NewImgFG(pfc, tl[3], out graph, out mascolors);
                    int y = 135;
                    for (int c = 0; c < heads.Length; c++)
                        DrawCellFG(graph, heads[c], fhead, mascolors[1], xs[c], y, xs[c + 1] - xs[c], rh);
                    for (int r = page * rowsperpage; r < rows.Count && r < (page + 1) * rowsperpage; r++)
                    {
                        y += rh;
                        TeamInfo tm = rows[r] as TeamInfo;
                        PlayerInfo pl = rows[r] as PlayerInfo;
                        string[] vals;
                        if (tm != null)
                        {
                            vals = new string[] { tm.TeamName, tm.Frags.ToString(), tm.Kills.ToString(), tm.Deaths.ToString(), tm.Hit.ToString(), tm.Injured.ToString(), Math.Round(tm.Accuracy) + "%", tm.Revival.ToString() };
                            graph.FillRectangle(new SolidBrush(Color.FromArgb(60, mascolors[1])), 40, y, 1200, rh);
                        }
                        else
                        {
                            vals = new string[] { "    " + pl.Name, pl.Frags.ToString(), pl.Kills.ToString(), pl.Deaths.ToString(), pl.Hit.ToString(), pl.Injured.ToString(), Math.Round(pl.Accuracy) + "%", pl.Revival.ToString() };
                        }
                        for (int c = 0; c < vals.Length; c++)
                        {
                            Font f = GetFontForLabel(graph, tm != null ? FontStyle.Bold : FontStyle.Regular, vals[c], xs[c + 1] - xs[c], rh, 20, ff);
                            DrawCellFG(graph, vals[c], f, mascolors[0], xs[c], y, xs[c + 1] - xs[c], rh);
                        }
                    }
                    SaveImgFG(bmp, graph, pfc, mascolors, Application.StartupPath + "/Games/Results/currgame3-" + page + ".jpg");
                    if (is_stop_finish_thread == 1)
                        return;
                }
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка GenFinishImgTablePlayersBase", "", ex.Message);
            }
        }

        /// <summary>
        /// Карточка игрока: Games\Results\PlayersCards\card[id_in_stat].jpg
        /// </summary>
        private void GenImgCardPlayer(PlayerInfo pl, PrivateFontCollection pfc)
        {
            try
            {
                string[] tl = GetFinishLang();
                Graphics graph;
                Color[] mascolors;
                Bitmap bmp = NewImgFG(pfc, tl[4] + ": " + pl.Name, out graph, out mascolors);
                FontFamily ff = FamilyFG(pfc);
                Font fbig = new Font(ff, 24, FontStyle.Bold, GraphicsUnit.Pixel);
                Font fsmall = new Font(ff, 20, FontStyle.Regular, GraphicsUnit.Pixel);
                SolidBrush b0 = new SolidBrush(mascolors[0]);
                SolidBrush b1 = new SolidBrush(mascolors[1]);

                graph.DrawString(tl[6] + ": " + pl.TeamName, fbig, b1, 40, 130);
                string[] names = { tl[8], tl[9], tl[10], tl[11], tl[13], tl[14], tl[15] };
                string[] vals = { pl.Frags.ToString(), pl.Kills.ToString(), pl.Deaths.ToString(), pl.Hit.ToString(), pl.Injured.ToString(), Math.Round(pl.Accuracy) + "%", pl.Revival.ToString() };
                int y = 185;
                for (int i = 0; i < names.Length; i++)
                {
                    graph.DrawString(names[i], fsmall, b1, 40, y);
                    graph.DrawString(vals[i], fbig, b0, 260, y - 2);
                    y += 38;
                }

                // награды игрока
                ArrayList MasNagr = GetMasNagr();
                y += 10;
                graph.DrawString(tl[1], fbig, b1, 40, y);
                y += 38;
                for (int i = 0; i < MasNagr.Count && y < 700; i++)
                {
                    ArrayList mas = MasNagr[i] as ArrayList;
                    if (MasPlayerNagr_g[mas[0].ToString()] == pl)
                    {
                        graph.DrawString(mas[1].ToString(), fsmall, b0, 40, y);
                        y += 30;
                    }
                }

                // кого убил и кем убит
                ArrayList players = ActivePlayersFG();
                int yk = 185, yd = 185;
                graph.DrawString(tl[20], fbig, b1, 520, 150);
                graph.DrawString(tl[19], fbig, b1, 900, 150);
                for (int i = 0; i < players.Count; i++)
                {
                    PlayerInfo other = players[i] as PlayerInfo;
                    int k1 = KillsFG(pl, other);
                    int k2 = KillsFG(other, pl);
                    if (k1 > 0 && yk < 700)
                    {
                        graph.DrawString(other.Name + ": " + k1, GetFontForLabel(graph, FontStyle.Regular, other.Name + ": " + k1, 360, 30, 20, ff), b0, 520, yk);
                        yk += 30;
                    }
                    if (k2 > 0 && yd < 700)
                    {
                        graph.DrawString(other.Name + ": " + k2, GetFontForLabel(graph, FontStyle.Regular, other.Name + ": " + k2, 360, 30, 20, ff), b0, 900, yd);
                        yd += 30;
                    }
                }
                SaveImgFG(bmp, graph, pfc, mascolors, Application.StartupPath + "/Games/Results/PlayersCards/card" + pl.id_in_stat + ".jpg");
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка GenImgCardPlayer", "", ex.Message);
            }
        }

        #endregion
    }
}
