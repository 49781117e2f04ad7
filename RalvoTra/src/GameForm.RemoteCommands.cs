/*
 * Builds web-facing game data and runs remote commands for the game form. An HTML statistics
 * fragment is built from the rows of dataGridView_Game, and JSON player and type data go to files
 * in an htdocs folder. Numbered commands arrive either as replies to POST queries to a web server
 * or in a command.data file written by a WiFi module. Both paths parse a JSON command into id,
 * values and time stamp, then dispatch on the id: 0 respawn consoles, 1 poll sectors, 2 start
 * game, 3 stop and report, 4 read a console config, 5 write one. Each answer is "1" or "0" tagged
 * with the command's time stamp; web answers go back as act=3/4/5 queries and WiFi answers go into
 * response.data, isstartgame.data and ccd.data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Classes;
using RenveRio;

// ============== Здесь описывается работа с формой игры =======================
namespace RalvoTra
{
    // Класс формы игры
    public partial class GameForm : Form
    {
        // Сгенерировать таблицу статистики для WF сервера
        private string GenTableStatForWFserv()
        {
            // Produces the fragment as an elapsed-time label, the stats table, the ten newest
            // shown events and a footer, honouring the ConfWiFi column switches; unless wf_stat
            // equals 1 nothing is built and an empty string is returned.
            if (wf_stat != 1)
                return "";

            // s accumulates the whole fragment by concatenation, in the order it appears on the
            // page.
            string s = "";

            int red_ac = 0;
            if (dataGridView_Game.Columns["Accuracy"].Visible == false)
                red_ac = 0;
            else
                red_ac = 1;
            Language ss = new Language();

            string[] war = new string[] {"Статистика игры от ", "Раунд ", "Команда/Игрок", "Очки", "Попадания", "Смерти", "Ранения", "Жизни", "Убийца", "События", "Точность" };

            // TimerValue is split into whole hours and the minutes left over within the hour; e.g.
            // 3725 seconds gives d = 1 and n = 62 - 60 = 2.
            int ds = Convert.ToInt32(this.TimerValue.TotalSeconds);
            int d = ds / 3600;
            int n = ds / 60 - d * 60;

            string sh = "";
            string sm = "";

            // Russian plural for hours: exactly 1 takes the singular, 2 to 4 the paucal form,
            // anything else (0, 5 and up, including 21) the genitive plural.
            if (d == 1)
                sh = "час";
            else
                if (d > 1 && d < 5)
                    sh = "часа";
                else
                    sh = "часов";


            // Minutes follow the Russian last-digit rule: ending in 1 except 11 takes минуту,
            // ending in 2 to 4 takes минуты unless the number is 12 to 14, everything else минут;
            // e.g. 21 gives минуту, 23 минуты, 13 минут, 0 минут.
            if ((n % 10) == 1 && n != 11)
                sm = "минуту";
            else
                if ((n % 10) > 1 && (n % 10) < 5)
                    if (n > 10 && n < 20)
                        sm = "минут";
                    else
                        sm = "минуты";
                else
                    sm = "минут";

            // With the example above the label reads "Игра идёт 1 час 2 минуты".
            s += "<div class=\"label\">Игра идёт " + d.ToString() + " " + sh + " " + n.ToString() + " " + sm + "</div>";

            s += "<table class=\"table-bordered\" " +
                "style=\"" +
                    "width:100%;" +
                    "border:1px solid black;" +
                "\">";

            s += "<tr class=\"headtable\">";

            // Header cells come in a fixed page order (name, id, points, hits, deaths, injuries,
            // lives, killer, accuracy), each gated by its own ConfWiFi flag; the flags are checked
            // as indexes 1,0,2,4,3,5,6,7,8, so hits appear before deaths. countcolumn counts how
            // many headers were written.
            int countcolumn = 0;
            if (Convert.ToInt32(ConfWiFi[1]) == 1)
            {
                s += "<td style=\"padding:3px;\" >" + war[2] + "</td>";
                countcolumn++;
            }
            if (Convert.ToInt32(ConfWiFi[0]) == 1)
            {
                s += "<td style=\"padding:3px;\" >id</td>";
                countcolumn++;
            }
            if (Convert.ToInt32(ConfWiFi[2]) == 1)
            {
                s += "<td style=\"padding:3px;\" id=\"t1\">" + war[3] + "</td>";
                countcolumn++;
            }
            if (Convert.ToInt32(ConfWiFi[4]) == 1)
            {
                s += "<td style=\"padding:3px;\" id=\"t2\">" + war[4] + "</td>";
                countcolumn++;
            }
            if (Convert.ToInt32(ConfWiFi[3]) == 1)
            {
                s += "<td style=\"padding:3px;\" id=\"t3\">" + war[5] + "</td>";
                countcolumn++;
            }
            if (Convert.ToInt32(ConfWiFi[5]) == 1)
            {
                s += "<td style=\"padding:3px;\" id=\"t4\">" + war[6] + "</td>";
                countcolumn++;
            }
            if (Convert.ToInt32(ConfWiFi[6]) == 1)
            {
                s += "<td style=\"padding:3px;\">" + war[7] + "</td>";
                countcolumn++;
            }
            if (Convert.ToInt32(ConfWiFi[7]) == 1)
            {
                s += "<td style=\"padding:3px;\">" + war[8] + "</td>";
                countcolumn++;
            }
            if (Convert.ToInt32(ConfWiFi[8]) == 1)
            {
                s += "<td style=\"padding:3px;\">" + war[10] + "</td>";
                countcolumn++;
            }

            s += "</tr>";
            // kol is each column's share of 100 percent and sets the width of numeric cells; with
            // 5 columns enabled kol is 20, and name cells get round(20 * 1.7) = 34 percent.
            int kol = Convert.ToInt32(Math.Round(100.0 / countcolumn));

            // mm holds the highest team frag count seen so far; starting at -1 lets the first team
            // win even with zero frags, and the strict comparison keeps the first of tied teams.
            int mm = -1;

            // ac_l and ac_n2 hold the best team hit-to-injury record and its team name; ntd
            // becomes 1 once a team with zero injuries has been met.
            double ac_l = 0;
            string ac_n = "";
            string ac_n2 = "";
            int ac_kol2 = 0;
            int ntd = 0;

            // pointkiller and pointname track the player row with most frags, with the same -1
            // start and first-wins ties as mm.
            int pointkiller = -1;
            string pointname = "";

            ArrayList pr = new ArrayList();
            ArrayList pl = new ArrayList();
            ArrayList pk = new ArrayList();
            ArrayList pacc = new ArrayList();

            int kol_comportsell = 0;
            // Each row's Tag is either TeamInfo or PlayerInfo, so a row goes through only one of
            // the two branches below, and each row is written where it sits in the grid.
            foreach (DataGridViewRow row in dataGridView_Game.Rows)
            {
                PlayerInfo p = row.Tag as PlayerInfo;
                TeamInfo t = row.Tag as TeamInfo;
                if (t != null)
                {
                    // Colours become #RRGGBB with two upper-case hex digits per channel; pure red,
                    // for instance, gives #FF0000.
                    string col1 = "#" + row.DefaultCellStyle.ForeColor.R.ToString("X2") + row.DefaultCellStyle.ForeColor.G.ToString("X2") + row.DefaultCellStyle.ForeColor.B.ToString("X2");
                    string col2 = "#" + row.DefaultCellStyle.BackColor.R.ToString("X2") + row.DefaultCellStyle.BackColor.G.ToString("X2") + row.DefaultCellStyle.BackColor.B.ToString("X2");
                    col2 = "#FFFFFF";
                    s += "<tr class=\"team\" style=\"background:" + col2 + ";color:" + col1 + ";padding:10px;\">";

                    // When the id column is also shown, the team name cell spans two columns
                    // because team rows have no id cell; this keeps the later cells under their
                    // headers.
                    if (Convert.ToInt32(ConfWiFi[1]) == 1)
                    {
                        if (Convert.ToInt32(ConfWiFi[0]) == 1)
                            s += "<td class=\"boldercell\" colspan=\"2\" style=\"width:" + Math.Round(kol * 1.7) + "%;\">" + System.Net.WebUtility.HtmlEncode(row.Cells["NameOrCommand"].Value.ToString()) + "</td>";
                        else
                            s += "<td class=\"boldercell\" style=\"width:" + Math.Round(kol * 1.7) + "%;\">" + System.Net.WebUtility.HtmlEncode(row.Cells["NameOrCommand"].Value.ToString()) + "</td>";
                    }
                    if (Convert.ToInt32(ConfWiFi[2]) == 1)
                        s += "<td class=\"center boldercell\" style=\"width:" + kol + "%;\">" + row.Cells["Frags"].Value.ToString() + "</td>";
                    if (Convert.ToInt32(ConfWiFi[4]) == 1)
                        s += "<td class=\"center boldercell\" style=\"width:" + kol + "%;\">" + row.Cells["hit"].Value.ToString() + "</td>";
                    if (Convert.ToInt32(ConfWiFi[3]) == 1)
                        s += "<td class=\"center boldercell\" style=\"width:" + kol + "%;\">" + row.Cells["Death"].Value.ToString() + "</td>";
                    if (Convert.ToInt32(ConfWiFi[5]) == 1)
                        s += "<td class=\"center boldercell\" style=\"width:" + kol + "%;\">" + row.Cells["Injured"].Value.ToString() + "</td>";

                    // Team rows carry no lives or killer, so empty cells keep the accuracy cell
                    // aligned with its header.
                    if (Convert.ToInt32(ConfWiFi[6]) == 1)
                        s += "<td></td>";
                    if (Convert.ToInt32(ConfWiFi[7]) == 1)
                        s += "<td></td>";
                    if (Convert.ToInt32(ConfWiFi[8]) == 1)
                        s += "<td style=\"padding:3px;\">" + row.Cells["Accuracy"].Value.ToString() + "</td>";

                    s += "</tr>";
                    kol_comportsell++;

                    // Each team stat is read as 0 when the cell is null or DBNull, otherwise
                    // parsed with Convert.ToInt32; these four values feed only the leader tracking
                    // below.
                    int fr = 0;
                    if (row.Cells["Frags"].Value == "" || row.Cells["Frags"].Value == null || row.Cells["Frags"].Value == System.DBNull.Value)
                        fr = 0;
                    else
                        fr = Convert.ToInt32(row.Cells["Frags"].Value);

                    int de = 0;
                    if (row.Cells["Death"].Value == "" || row.Cells["Death"].Value == null || row.Cells["Death"].Value == System.DBNull.Value)
                        de = 0;
                    else
                        de = Convert.ToInt32(row.Cells["Death"].Value);

                    int hi = 0;
                    if (row.Cells["hit"].Value == "" || row.Cells["hit"].Value == null || row.Cells["hit"].Value == System.DBNull.Value)
                        hi = 0;
                    else
                        hi = Convert.ToInt32(row.Cells["hit"].Value);

                    int ij = 0;
                    if (row.Cells["Injured"].Value == "" || row.Cells["Injured"].Value == null || row.Cells["Injured"].Value == System.DBNull.Value)
                        ij = 0;
                    else
                        ij = Convert.ToInt32(row.Cells["Injured"].Value);
                    
                    
                    
                    if (fr > mm)
                    {
                        mm = fr;
                        ac_n = row.Cells["NameOrCommand"].Value.ToString();
                    }

                    // While no zero-injury team has been met, teams compete on hits / injuries;
                    // the first zero-injury team takes the lead with its raw hit count, after
                    // which only zero-injury teams with more hits replace it. E.g. A 6 hits/3
                    // injuries leads at 2.0, B 4 hits/0 injuries leads at 4 and sets ntd, C 10
                    // hits/1 injury is then passed over.
                    if (ij > 0)
                    {
                        if (ntd == 0 && (Convert.ToDouble(hi) / Convert.ToDouble(ij)) > ac_l)
                        {
                            ac_l = (Convert.ToDouble(hi) / Convert.ToDouble(ij));
                            ac_n2 = row.Cells["NameOrCommand"].Value.ToString();
                        }
                    }
                    else
                    {
                        if (ntd == 0)
                        {
                            ac_l = Convert.ToDouble(hi);
                            ac_n2 = row.Cells["NameOrCommand"].Value.ToString();
                        }
                        else
                        {
                            if (Convert.ToDouble(hi) > ac_l)
                            {
                                ac_n2 = row.Cells["NameOrCommand"].Value.ToString();
                                ac_l = Convert.ToDouble(hi);
                            }
                        }
                        ntd = 1;
                    }

                    // ac_n stays empty only when the top-frag team has an empty name, and then
                    // takes the best-record team name.
                    if (ac_n == "")
                        ac_n = ac_n2;

                    RatingElem r = new RatingElem();
                    r.Value = fr;
                    r.Element = t;
                }
                if (p != null)
                {
                    string km = row.Cells["Killer"].Value.ToString();
                    if (km == "")
                        km = "-";
                    
                    string col1 = "#" + row.DefaultCellStyle.ForeColor.R.ToString("X2") + row.DefaultCellStyle.ForeColor.G.ToString("X2") + row.DefaultCellStyle.ForeColor.B.ToString("X2");
                    string col2 = "#" + row.DefaultCellStyle.BackColor.R.ToString("X2") + row.DefaultCellStyle.BackColor.G.ToString("X2") + row.DefaultCellStyle.BackColor.B.ToString("X2");


                    RatingElem r;
                    // A yellow background marks a blinking row; the Blinking entries are searched
                    // from last to first for this row's index, and its stored ColorBase RGB
                    // replaces the background so the page shows the row's base colour rather than
                    // yellow.
                    if (row.DefaultCellStyle.BackColor == Color.Yellow)
                        for (int ri = this.MasBlinking.Count - 1; ri >= 0; ri--)
                        {
                            Blinking b = this.MasBlinking.GetByIndex(ri) as Blinking;
                            if (b.IndexRow == row.Index)
                            {
                                col2 = "#" + b.ColorBase[0].ToString("X2") + b.ColorBase[1].ToString("X2") + b.ColorBase[2].ToString("X2");
                                break;
                            }
                        }


                    // Player rows take their colours from the grid row directly, unlike team rows
                    // whose background is white.
                    s += "<tr style=\"background:" + col2 + ";color:" + col1 + ";\">";
                    // The player name links to index.php with id_player percent-escaped for the
                    // query string and then HTML-encoded for the attribute; the visible name is
                    // HTML-encoded too.
                    if (Convert.ToInt32(ConfWiFi[1]) == 1)
                        s += "<td class=\"boldercell\" style=\"width:" + Math.Round(kol * 1.7) + "%;\"><a href=\"index.php?id=" + System.Net.WebUtility.HtmlEncode(Uri.EscapeDataString(row.Cells["id_player"].Value.ToString())) + "\">" + System.Net.WebUtility.HtmlEncode(row.Cells["NameOrCommand"].Value.ToString()) + "</a></td>";
                    if (Convert.ToInt32(ConfWiFi[0]) == 1)
                        s += "<td>" + System.Net.WebUtility.HtmlEncode(row.Cells["id_player"].Value.ToString()) + "</td>";
                    if (Convert.ToInt32(ConfWiFi[2]) == 1)
                        s += "<td class=\"center boldercell\" style=\"width:" + kol + "%;\">" + row.Cells["Frags"].Value.ToString() + "</td>";
                    if (Convert.ToInt32(ConfWiFi[4]) == 1)
                        s += "<td class=\"center boldercell\" style=\"width:" + kol + "%;\">" + row.Cells["hit"].Value.ToString() + "</td>";
                    if (Convert.ToInt32(ConfWiFi[3]) == 1)
                        s += "<td class=\"center boldercell\" style=\"width:" + kol + "%;\">" + row.Cells["Death"].Value.ToString() + "</td>";
                    if (Convert.ToInt32(ConfWiFi[5]) == 1)
                        s += "<td class=\"center boldercell\" style=\"width:" + kol + "%;\">" + row.Cells["Injured"].Value.ToString() + "</td>";

                    // Unlike team rows, player rows fill the lives and killer cells from the grid.
                    if (Convert.ToInt32(ConfWiFi[6]) == 1)
                        s += "<td>" + row.Cells["Life"].Value.ToString() + "</td>";
                    if (Convert.ToInt32(ConfWiFi[7]) == 1)
                        s += "<td>" + System.Net.WebUtility.HtmlEncode(row.Cells["Killer"].Value.ToString()) + "</td>";
                    if (Convert.ToInt32(ConfWiFi[8]) == 1)
                        s += "<td style=\"padding:3px;\">" + row.Cells["Accuracy"].Value.ToString() + "</td>";

                    s += "</tr>";

                    // Strictly greater comparison keeps the first player among those tied on
                    // frags.
                    if (Convert.ToInt32(row.Cells["Frags"].Value) > pointkiller)
                    {
                        pointkiller = Convert.ToInt32(row.Cells["Frags"].Value);
                        pointname = row.Cells["NameOrCommand"].Value.ToString();
                    }
                    r = new RatingElem();
                    r.Value = Convert.ToInt32(row.Cells["Frags"].Value);
                    r.Element = p;

                    // Player ValueD ranks by hits per injury with offsets: no injuries and some
                    // hits gives 10000 + hits (3 hits gives 10003), no injuries and no hits gives
                    // 0, injuries with hits gives hits / injuries (4/2 gives 2), injuries with no
                    // hits gives -10000 - injuries (5 gives -10005), putting hitless injured
                    // players below the rest.
                    if (Convert.ToDouble(row.Cells["Injured"].Value) > 0)
                    {
                        r = new RatingElem();

                        if (Convert.ToDouble(row.Cells["hit"].Value) == 0)
                            r.ValueD = -10000 - Convert.ToDouble(row.Cells["Injured"].Value);
                        else
                            r.ValueD = Convert.ToDouble(row.Cells["hit"].Value) / Convert.ToDouble(row.Cells["Injured"].Value);
                        r.Element = p;
                    }
                    else
                    {
                        r = new RatingElem();
                        if (Convert.ToDouble(row.Cells["hit"].Value) == 0)
                            r.ValueD = 0;
                        else
                            r.ValueD = 10000 + Convert.ToDouble(row.Cells["hit"].Value);
                        r.Element = p;
                    }

                    // kol_comportsell counts every row written, teams and players alike.
                    kol_comportsell++;
                }
            }
            s += "</table>";


            // The events section is a grey heading followed by a second table.
            s += "<br><div style=\"display:block; padding: 5px; background:#ddd;\"><strong>" + war[9] + "</strong></div><br><table>";

            // At most kol_event events, ten here, are written.
            int kol_event = 10;

            int kol_ev = 0;
            // Events are scanned newest first across at most the 99 latest entries; the i3 < 0
            // check ends the scan when the list is shorter.
            for (int i3 = AllEventsCalc.Count - 1; i3 > AllEventsCalc.Count - 100; i3--)
            {
                if (i3 < 0)
                    break;
                GameEvent e = AllEventsCalc[i3];
                if (kol_ev >= kol_event)
                    break;

                // Events of type 243 and events not flagged for display are skipped and do not
                // count toward the limit.
                if (e.TypeEvent != 243 && e.is_showevent == 1)
                {
                    string t = e.DT_Event.ToString();
                    string txt = e.Message;
                    Color cl = Color.White;
                    string str_col = "";
                    // Background per event type: 0 bisque, 1 light pink, 2 pale green, 200 powder
                    // blue, any other type white.
                    switch (e.TypeEvent)
                    {
                        case 0:
                            cl = Color.Bisque;
                            break;
                        case 1:
                            cl = Color.LightPink;
                            break;
                        case 2:
                            cl = Color.FromArgb(176, 230, 177);
                            break;
                        case 200:
                            cl = Color.PowderBlue;
                            break;
                        default:
                            break;
                    }
                    // Channels are written with Convert.ToString(value, 16) in lower-case hex; the
                    // pale green (176, 230, 177) becomes #b0e6b1.
                    str_col = "#" + Convert.ToString(cl.R, 16) + Convert.ToString(cl.G, 16) + Convert.ToString(cl.B, 16);
                    // Both the event time text and the message are HTML-encoded before insertion.
                    s += "<tr><td width=\"200\" style=\"background-color:" + str_col + "\">" + System.Net.WebUtility.HtmlEncode(t) + "</td><td width=\"600\" style=\"background-color:" + str_col + "\">" + System.Net.WebUtility.HtmlEncode(txt) + "</td></tr>";
                    kol_ev++;
                }
            }
            s += "</table><br>";

            // A right-aligned grey footer line with an external link closes the fragment.
            s += "<div style=\"display:block;width:100%;color:#bbb;text-align:right;\">";
            s += "Производитель лазертаг оборудования DRADELOR Electronics: <a style=\"color:#999\" href=\"http://vendor.example/\" target=\"_blank\">VENDOR.EXAMPLE</a>";
            s += "</div>";

            return s;
        }


        // Обновить информацию о состоянии игроков для Wifi серверов
        public void UpdateWifiData()
        {
            // Writes two files read by the local web server: players.data with JSON built from
            // AllEventsCalc and MassTeams, and pd.data with the descriptors returned by
            // GetTypesData.
            InteractionWithServers src = new InteractionWithServers();
            string s = src.GetPlayerInfoToJSON(this.AllEventsCalc, this.MassTeams);
            
            // The htdocs folder is xampp_dir + "htdocs\\" when xampp_dir is non-empty, so it is
            // expected to end with a separator; otherwise xampp\htdocs under the startup
            // directory. Every method here resolves it the same way.
            string path = "";
            if (xampp_dir.Length > 0)
                path = xampp_dir + "htdocs\\";
            else
            {
                string startPath = System.Windows.Forms.Application.StartupPath;
               path = startPath + "\\xampp\\htdocs\\";
            }

            string filePath = path + "players.data";

            // UTF-8 without a byte-order mark; File.WriteAllText replaces any previous content of
            // the file.
            UTF8Encoding encoding = new UTF8Encoding(false);
            File.WriteAllText(filePath, s, encoding);



            string pathData = (path + "pd.data");
            SortedList NewTypesData = src.GetTypesData();
            // Each SortedList entry, in key order, becomes an 8-element array [key, is_readonly,
            // start, finish, name, type, list text, index].
            object[] o = new object[NewTypesData.Count];
            for (int i = 0; i < NewTypesData.Count; i++)
            {
                InteractionWithServers.DataT val = NewTypesData.GetByIndex(i) as InteractionWithServers.DataT;
                string key = NewTypesData.GetKey(i).ToString();
                string e = "";
                // When present, the list is an array of pairs, each written as first|second
                // followed by a # marker.
                if ((object[])val.list != null)
                    for (int j = 0; j < ((object[])val.list).Length; j++)
                    {
                        object[] s1 = ((object[])val.list)[j] as object[];
                        e += s1[0] + "|" + s1[1];
                        if (j < ((object[])val.list).Length)
                            e += "#";
                    }
                o[i] = new object[8] { key, val.is_readonly, val.start, val.finish, val.name, val.type, e, val.index };
            }
            // The array of arrays is serialised to JSON and overwrites pd.data.
            string str16 = src.ConvertToJsonO(o);
            File.WriteAllText(pathData, str16, encoding);
        }



        /// <summary>
        /// Ожидание (до 10 с), пока поток игры не запустит или не остановит игру (Run == running)
        /// </summary>
        private void WaitForRun(bool running)
        {
            // Polls up to 100 times at 100 ms, so about 10 seconds at most; DoEvents keeps the
            // form's message loop running while this blocks the UI thread. On timeout it returns
            // silently and callers simply read Run.
            for (int iw = 0; iw < 100 && this.Run != running; iw++) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(100); }
        }

        // Запись в файл ответа об исполнении на запрос с WiFi серверного модуля
        private int PostResponseOnWebServer(int id_Game, string response, string timecommand)
        {
            // Sends act=3 with the game id, the response code and the command's time stamp so the
            // answer can be matched to its command; fields are concatenated without URL-encoding,
            // and 0 is returned whatever the server replies.
            int res = 0;
            string p = "act=3" +
                "&idu=" + id_Game.ToString() +
                "&resp=" + response +
                "&tc=" + timecommand;

            string response_string = InteractionServers_g.PostQueryOnServer(p);

            return res;
        }

        // Обновить информацию о состоянии Игры на WEB (сервер или с WiFi модуля)
        private int UpdStateGameFromWebServer(int id_Game, int state, string timecommand)
        {
            // act=4 reports game state, 1 for running and 0 for stopped, tagged with the command's
            // time stamp.
            int res = 0;
            string p = "act=4" +
                "&idu=" + id_Game.ToString() +
                "&state=" + state.ToString() +
                "&tc=" + timecommand;
            string response_string = InteractionServers_g.PostQueryOnServer(p);

            return res;
        }

        // Обновить информацию о конфигурации на WEB (сервер или с WiFi модуля)
        private int UpdCCDonWebServer(int id_Game, string ccd, string timecommand)
        {
            // act=5 uploads a console configuration as JSON, or an empty string after a failed
            // read.
            int res = 0;
            string p = "act=5" +
                "&idu=" + id_Game.ToString() +
                "&ccd=" + ccd +
                "&tc=" + timecommand;
            string response_string = InteractionServers_g.PostQueryOnServer(p);

            return res;
        }

        // Чтение новой команды с WEB-сервера
        private void ReadNewCommandWebServer(int id_Game)
        {
            // act=2 asks the server for the pending command of this game; an empty reply means
            // there is nothing to execute.
            string p = "act=2&idu=" + id_Game.ToString();
            string response_string = InteractionServers_g.PostQueryOnServer(p);
            if (response_string == "")
                return;
            ExecWebServerCommands(id_Game, response_string);
        }

        // Обработка команд на выполнение, полученных с WEB-сервера
        private int ExecWebServerCommands(int id_Game, string commands)
        {
            int res = 1;
            // The reply "-2" is treated as no command and accepted without parsing.
            if (commands == "-2")
                return 1;
            InteractionWithServers src = new InteractionWithServers();
            // The JSON must decode to [command id, values, time stamp]; passing the id through an
            // int turns any numeric form into the plain digits the switch matches.
            Object[] o = src.ConvertCommandFromJson(commands);
            int idc = Convert.ToInt32(o[0]);
            string values = o[1].ToString();
            string timecommand = o[2].ToString();
            // The single command's result is not passed on; this method returns 1 whenever parsing
            // succeeds.
            ExecWebServerCommand(id_Game, idc.ToString(), values, timecommand);
            return res;
        }


        // Выполнить команду с WEB-сервера
        private int ExecWebServerCommand(int id_Game, string idcommand, string values, string timecommand) 
        {
            InteractionWithServers src = new InteractionWithServers();


            // res stays 1 unless an exception escapes a case; parse errors on values also end up
            // in the catch.
            int res = 1;
            try{
                switch (idcommand)
                {
                    // Перезагрузка всех консолей
                    case "0":
                        // typereading 0 means one translator; otherwise up to four in
                        // MyTranslators, with null slots skipped. Each Respawn runs under a lock
                        // on its translator so it cannot interleave with other code locking the
                        // same object.
                        if (this.typereading == 0)
                        {
                            lock (MyTranslator)
                            {
                                MyTranslator.Respawn();
                            }
                        }
                        else
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                if (null != this.MyTranslators[i])
                                    lock (this.MyTranslators[i])
                                        this.MyTranslators[i].Respawn();
                            }
                        }
                        // Success is posted only after every console has been handled.
                        PostResponseOnWebServer(id_Game, "1", timecommand);
                        break;
                    // Запрос состояния наборов секторов
                    case "1":
                        // The sector poll sends SET_TO_READONLY with all-zero arguments to each
                        // active translator.
                        if (this.typereading == 0)
                            MyTranslator.Opros_to(CommandInfo.SET_TO_READONLY, 0, 0, 0, 0, 0);
                        else
                            for (int i = 0; i < 4; i++)
                                if (null != this.MyTranslators[i])
                                    this.MyTranslators[i].Opros_to(CommandInfo.SET_TO_READONLY, 0, 0, 0, 0, 0);
                        PostResponseOnWebServer(id_Game, "1", timecommand);
                        break;
                    // Запуск или остановка игры
                    case "2":
                        // The game is started only when not running; it starts on another thread,
                        // so WaitForRun(true) gives it time before Run is read. If it was already
                        // running nothing is toggled and the reply is still "1".
                        if (!this.Run)
                        {
                            EventArgs e = new EventArgs();
                            buttonGetStats_Click(null, e);
                            WaitForRun(true); // игра запускается в потоке
                        }
                        // Both the state and the reply reflect Run after the wait: 1 when running,
                        // 0 when the start did not take effect in time.
                        if (Run)
                        {
                            UpdStateGameFromWebServer(id_Game, 1, timecommand);
                            PostResponseOnWebServer(id_Game, "1", timecommand);
                        }
                        else
                        {
                            UpdStateGameFromWebServer(id_Game, 0, timecommand);
                            PostResponseOnWebServer(id_Game, "0", timecommand);
                        }
                        break;
                    // Запрос таблицы статистики
                    case "3":
                        // The button handler is called unconditionally, then WaitForRun(false)
                        // waits for the game thread to stop.
                        EventArgs e1 = new EventArgs();
                        buttonGetStats_Click(null, e1);
                        WaitForRun(false); // игра останавливается в потоке
                        string path = "";
                        if (xampp_dir.Length > 0)
                            path = xampp_dir + "htdocs\\";
                        else
                        {
                            string startPath = System.Windows.Forms.Application.StartupPath;
                            path = startPath + "\\xampp\\htdocs\\";
                        }

                        // Reply codes are inverted relative to case 2: "1" means the game is now
                        // stopped, "0" that it is still running.
                        if (Run)
                        {
                            UpdStateGameFromWebServer(id_Game, 1, timecommand);
                            PostResponseOnWebServer(id_Game, "0", timecommand);
                        }
                        else
                        {
                            UpdStateGameFromWebServer(id_Game, 0, timecommand);
                            PostResponseOnWebServer(id_Game, "1", timecommand);
                        }
                        break;
                    // Запрос конфигурации конкретной консоли
                    case "4":
                        // values carries the device id; every player of every team is scanned, so
                        // the last match wins and dev stays null when nothing matches.
                        int id_dev = Convert.ToInt32(values);
                        DeviceInfo dev = null;
                        for (int i = 0; i < this.MassTeams.Count; i++)
                            for (int j = 0; j < (this.MassTeams[i] as TeamInfo).MassPlayers.Count; j++)
                            {
                                PlayerInfo p = (this.MassTeams[i] as TeamInfo).MassPlayers[j] as PlayerInfo;
                                if (p.Device.Id == id_dev)
                                    dev = p.Device;
                            }

                        // A negative result means the read failed; the reply "0" is posted first
                        // and the stored configuration is cleared.
                        int res1 = this.MyTranslator.GetDeviceConfg(dev, null, this.labelInfo);
                        if (res1 < 0)
                        {
                            PostResponseOnWebServer(id_Game, "0", timecommand);
                            UpdCCDonWebServer(id_Game, "", timecommand);
                        }
                        else
                        {
                            // On success the configuration JSON is uploaded before "1" is posted,
                            // so it is in place when the success reply arrives.
                            string cc = src.GetConfigDeviceJson(dev);
                            UpdCCDonWebServer(id_Game, cc, timecommand);
                            PostResponseOnWebServer(id_Game, "1", timecommand);
                        }
                        break;
                    // Запись конфигурации конкретной консоли
                    case "5":
                        // values must be "device id|model|player type"; fewer than three fields or
                        // non-numeric ids throw and lead to the "0" reply in the catch.
                        string[] strmass = values.Split('|');
                        int id_dev_w = Convert.ToInt32(strmass[0]);
                        string s_model = strmass[1];
                        int s_typepl_w = Convert.ToInt32(strmass[2]);
                        // GetDeviceForWriteP returns two DeviceInfo objects; both go to
                        // SetDeviceConfg under the translator lock, and a non-negative result
                        // counts as success.
                        DeviceInfo[] devs = src.GetDeviceForWriteP(this.MassTeams, id_dev_w, s_model, s_typepl_w);
                        DeviceInfo d = devs[0];
                        DeviceInfo d1 = devs[1];
                        lock (MyTranslator)
                        {
                            int res2 = this.MyTranslator.SetDeviceConfg(d, d1, null, this.labelInfo);
                            if (res2 >= 0)
                                PostResponseOnWebServer(id_Game, "1", timecommand);
                            else
                                PostResponseOnWebServer(id_Game, "0", timecommand);
                        }
                        break;
                    // An unknown command id posts no reply at all.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure yields -1 and a best-effort "0"; a failure while posting that reply
                // is swallowed too, so nothing propagates to the caller.
                res = -1;
                try
                {
                    PostResponseOnWebServer(id_Game, "0", timecommand);
                }
                catch (Exception)
                { }
            }
            return res;
        }


        // Считывание новой команды с локального веб сервера
        private void ReadNewCommandWiFi()
        {
            string path1 = "";
            if (xampp_dir.Length > 0)
                path1 = xampp_dir + "htdocs\\";
            else
            {
                string startPath1 = System.Windows.Forms.Application.StartupPath;
                path1 = startPath1 + "\\xampp\\htdocs\\";
            }
            
            
            // command.data in htdocs is the mailbox the WiFi module writes commands into.
            string fcom = path1 + "command.data";
            try
            {
                if (File.Exists(fcom))
                {
                    // A command counts as new when the file was written after
                    // LastChangedFileWiFiCommand.
                    DateTime dt = File.GetLastWriteTime(fcom);
                    if (this.LastChangedFileWiFiCommand < dt)
                    {
                        // Есть новая команда
                        string s = File.ReadAllText(fcom, System.Text.Encoding.UTF8);
                        // After a positive result the file is emptied and its new write time
                        // stored, so the emptied file is not taken as new on the next poll; if
                        // anything throws, the stored time stays old and the same file is tried
                        // again later.
                        if (ExecWifiCommands(s) > 0)
                        {
                            string sw = "";
                            File.WriteAllText(fcom, sw, System.Text.Encoding.UTF8);
                            this.LastChangedFileWiFiCommand = File.GetLastWriteTime(fcom);
                        }
                    }
                }
            }
            catch(Exception e)
            { }
        }



        // Выполнение команд полученных с WIFI модуля
        private int ExecWifiCommands(string commands)
        {
            // Same parsing as the web path; it returns 1 once parsing succeeds, so a parsed
            // command is cleared from command.data even when ExecWifiCommand returns -1.
            int res = 1;
            InteractionWithServers src = new InteractionWithServers();
            object[] o = src.ConvertCommandFromJson(commands);
            int idc = Convert.ToInt32(o[0]);
            string values = o[1].ToString();
            string timecommand = o[2].ToString();
            ExecWifiCommand(idc.ToString(), values, timecommand);
            return res;
        }
        // Выполнить конкретную команду
        private int ExecWifiCommand(string idcommand, string values, string timecommand) 
        {
            // Mirrors ExecWebServerCommand but answers through htdocs files: response.data via
            // WriteResponeWiFi, game state in isstartgame.data ("1" running, "0" stopped) and
            // console configuration in ccd.data.
            string path = "";
            if (xampp_dir.Length > 0)
                path = xampp_dir + "htdocs\\";
            else
            {
                string startPath = System.Windows.Forms.Application.StartupPath;
                path = startPath + "\\xampp\\htdocs\\";
            }

            System.Text.UTF8Encoding encoding = new UTF8Encoding(false);

            InteractionWithServers src = new InteractionWithServers();

            int res = 1;
            try
            {
                switch (idcommand)
                {
                    // Перезагрузка всех консолей
                    case "0":
                        // Same respawn logic and locking as the web path.
                        if (this.typereading == 0)
                        {
                            lock (MyTranslator)
                            {
                                MyTranslator.Respawn();
                            }
                        }
                        else
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                if (null != this.MyTranslators[i])
                                    lock (this.MyTranslators[i])
                                        this.MyTranslators[i].Respawn();
                            }
                        }
                        WriteResponeWiFi("1", timecommand);
                        break;
                    // Запрос состояния наборов секторов
                    case "1":
                        if (this.typereading == 0)
                            MyTranslator.Opros_to(CommandInfo.SET_TO_READONLY, 0, 0, 0, 0, 0);
                        else
                            for (int i = 0; i < 4; i++)
                                if (null != this.MyTranslators[i])
                                    this.MyTranslators[i].Opros_to(CommandInfo.SET_TO_READONLY, 0, 0, 0, 0, 0);
                        WriteResponeWiFi("1", timecommand);
                        break;
                    // Запуск или остановка игры
                    case "2":
                        if (!this.Run)
                        {
                            EventArgs e1 = new EventArgs();
                            buttonGetStats_Click(null, e1);
                            WaitForRun(true); // игра запускается в потоке
                        }
                        // The reply is written before isstartgame.data, and both follow Run as
                        // read after the wait.
                        if (Run)
                        {
                            string filePath = path + "isstartgame.data";
                            WriteResponeWiFi("1", timecommand);
                            File.WriteAllText(filePath, "1", encoding);
                        }
                        else
                        {
                            string filePath = path + "isstartgame.data";
                            WriteResponeWiFi("0", timecommand);
                            File.WriteAllText(filePath, "0", encoding);
                        }
                        break;
                    // Запрос таблицы статистики
                    case "3":
                        // Here no WaitForRun follows the handler: Run is read as soon as it
                        // returns, and the reply is "1" only if Run is already false.
                        EventArgs e = new EventArgs();
                        buttonGetStats_Click(null, e);
                        string path1 = "";
                        if (xampp_dir.Length > 0)
                            path1 = xampp_dir + "htdocs\\";
                        else
                        {
                            string startPath1 = System.Windows.Forms.Application.StartupPath;
                            path1 = startPath1 + "\\xampp\\htdocs\\";
                        }

                        // isstartgame.data records the running state ("1" or "0") alongside the
                        // inverted reply code.
                        string filePath1 = path1 + "isstartgame.data";
                        UTF8Encoding encoding1 = new UTF8Encoding(false);
                        if (Run)
                        {
                            WriteResponeWiFi("0", timecommand);
                            File.WriteAllText(filePath1, "1", encoding1);
                        }
                        else
                        {
                            WriteResponeWiFi("1", timecommand);
                            File.WriteAllText(filePath1, "0", encoding1);
                        }
                        break;
                    // Запрос конфигурации конкретной консоли
                    case "4":
                        // Device lookup works as in the web path: last match wins, null when none
                        // matches.
                        int id_dev = Convert.ToInt32(values);
                        DeviceInfo dev = null;
                        for (int i = 0; i < this.MassTeams.Count; i++)
                            for (int j = 0; j < (this.MassTeams[i] as TeamInfo).MassPlayers.Count; j++)
                            {
                                PlayerInfo p = (this.MassTeams[i] as TeamInfo).MassPlayers[j] as PlayerInfo;
                                if (p.Device.Id == id_dev)
                                    dev = p.Device;
                            }
                        
                        int res1 = this.MyTranslator.GetDeviceConfg(dev, null, this.labelInfo);
                        // On failure the reply is written and ccd.data emptied; on success
                        // ccd.data is written before the "1" reply, so a reader seeing success
                        // finds the configuration already there.
                        if (res1 < 0)
                        {
                            WriteResponeWiFi("0", timecommand);
                            File.WriteAllText(path + "ccd.data", "", encoding);
                        }
                        else
                        {
                            string cc = src.GetConfigDeviceJson(dev);
                            File.WriteAllText(path + "ccd.data", cc, encoding);
                            WriteResponeWiFi("1", timecommand);
                        }
                        break;
                    // Запись конфигурации конкретной консоли
                    case "5":
                        // Same "device id|model|player type" format and failure path as the web
                        // command.
                        string[] strmass = values.Split('|');
                        int id_dev_w = Convert.ToInt32(strmass[0]);
                        string s_model = strmass[1];
                        int s_typepl_w = Convert.ToInt32(strmass[2]);
                        DeviceInfo[] devs = src.GetDeviceForWriteP(this.MassTeams, id_dev_w, s_model, s_typepl_w);
                        DeviceInfo d = devs[0];
                        DeviceInfo d1 = devs[1];
                        lock (MyTranslator)
                        {
                            int res2 = this.MyTranslator.SetDeviceConfg(d, d1, null, this.labelInfo);
                            if (res2 >= 0)
                                WriteResponeWiFi("1", timecommand);
                            else
                                WriteResponeWiFi("0", timecommand);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // Any exception gives -1 and a best-effort "0" in response.data; errors writing
                // that file are swallowed.
                res = -1;
                try
                {
                    WriteResponeWiFi("0", timecommand);
                }
                catch (Exception)
                { }
            }
            return res;
        }



        // Запись файла с ответом
        private int WriteResponeWiFi(string response, string timecommand)
        {

            // response.data holds one answer at a time and is overwritten on every call.
            string path = "";
            if (xampp_dir.Length > 0)
                path = xampp_dir + "htdocs\\";
            else
            {
                string startPath = System.Windows.Forms.Application.StartupPath;
                path = startPath + "\\xampp\\htdocs\\";
            }

            string filePath = path + "response.data";

            object[] o = new object[2];
            o[0] = timecommand;
            o[1] = response;

            // The line is the time stamp, "###", then the code; for a time stamp T and success it
            // reads "T###1", letting the module pair the answer with its command.
            string s = timecommand + "###" + response;
            UTF8Encoding encoding = new UTF8Encoding(false);
            File.WriteAllText(filePath, s, encoding);

            // The return value is 0 regardless of the write.
            int res = 0;

            return res;
        }


        // Регулярное обновление файла с данными таблицы для WiFi
        private void PeriodicUpdateStatWF()
        {
            // Rebuilds only when more than period_wffile_up seconds have passed since dt_last_up;
            // with a period of 5, a call 6 s later rebuilds and a call 4 s later does nothing.
            // When wf_stat is not 1 the empty string is still passed to WriteStatTableInFile.
            if ((DateTime.Now - this.dt_last_up).TotalSeconds > this.period_wffile_up)
            {
                string stable = GenTableStatForWFserv();
                WriteStatTableInFile(stable);
                // The clock is reset after the write, so the interval counts from when the file
                // was last written.
                dt_last_up = DateTime.Now;
            }
        }
    }
}
