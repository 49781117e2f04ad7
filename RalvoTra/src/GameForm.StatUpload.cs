/*
 * Builds a finished game's statistics into a 15-slot request, uploads it, and reports the result.
 * It also prepares result images before PDF generation, runs the team database panel and global-ID
 * clearing, sends pause commands, and re-lays-out the form on resize. UploadStatToServer writes
 * its outcome code into the shared state_upload field. UploadStatToServerInfo, meant to run
 * alongside it on another thread, polls that field once a second and shows the matching message
 * through Invoke. The image generation steps check is_stop_finish_thread after each step and stop
 * early when it is 1. They then hand off to a new FinishThread running GenPdfThr.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;
using Classes;
using static Classes.TehPO;
using RenveRio;
using System.Drawing.Text;
using SizeF = System.Drawing.SizeF;


namespace RalvoTra
{
    public partial class GameForm : Form
    {
        #region UploadStatToServer

        /// <summary>
        /// Обработка ошибок и информирование при загрузке статистики на сервер
        /// </summary>
        private void UploadStatToServerInfo()
        {
            // Slot order matches the result codes handled below: index 0 is for -2, 1 for -3, 2
            // for -4, 3 for -5 and 4 for success code 1.
            string[] templang = new string[5];

            // When the language base is loaded, texts come from keys built from the method name
            // plus the slot index. Otherwise the built-in Russian texts below are used.
            if (LangConf.trueload == 1)
            {
                templang[0] = LangConf.LanguageBase["UploadStatToServerInfo0"] as string;

                templang[1] = LangConf.LanguageBase["UploadStatToServerInfo1"] as string;

                templang[2] = LangConf.LanguageBase["UploadStatToServerInfo2"] as string;

                templang[3] = LangConf.LanguageBase["UploadStatToServerInfo3"] as string;

                templang[4] = LangConf.LanguageBase["UploadStatToServerInfo4"] as string;
            }
            else
            {
                templang[0] = "Нет соединения с сервером. Сохраните игру или скопируйте из"
+ " папки автосохранения, чтобы загрузить её, когда Интернет будет работать.";

                templang[1] = "Не все игроки идентифицированы или обозначены пометкой, говорящей о том, что они новые";

                templang[2] = "Данная игра была добавлена на сервер статистики ранее";

                templang[3] = "Клуб неавторизован. Авторизуйтесь в Менеджере команд, предварительно сохранив игру, чтобы не потерять статистику, и повторите действие.";

                templang[4] = "Игра успешно загружена на сервер статистики";
            }

            #region Stat Upolad notice
            // Shown through the form: label_lfsInfo starts hidden, so it has no handle, and under Mono its
            // Invoke would run on this thread and give the label its window here
            while (true)
            {
                // Each listed code shows its text in orange and hides the loading picture. Code 0
                // matches no case, so nothing is shown while the upload is still running.
                switch (state_upload)
                {
                    case -2:
                        // Invoke is synchronous: this worker thread waits until the UI thread has
                        // updated the label before it hides the picture.
                        this.Invoke(
                            (Action)(() =>
                            {
                                label_lfsInfo.Text =
                                    templang[0];

                                label_lfsInfo.ForeColor = Color.Orange;
                                label_lfsInfo.Visible = true;
                            }));

                        pictureBox_loadfromserv.Invoke(
         (Action)(() =>
         {
             pictureBox_loadfromserv.Visible = false;

         }));

                        break;

                    case -3:
                        this.Invoke(
                        (Action)(() =>
                        {
                            label_lfsInfo.Text =
                                    templang[1];

                            label_lfsInfo.ForeColor = Color.Orange;
                            label_lfsInfo.Visible = true;
                        }));

                        pictureBox_loadfromserv.Invoke(
             (Action)(() =>
             {
                 pictureBox_loadfromserv.Visible = false;

             }));

                        break;

                    case -4:
                        this.Invoke(
                        (Action)(() =>
                        {
                            label_lfsInfo.Text =
                                templang[2];

                            label_lfsInfo.ForeColor = Color.Orange;
                            label_lfsInfo.Visible = true;
                        }));

                        pictureBox_loadfromserv.Invoke(
             (Action)(() =>
             {
                 pictureBox_loadfromserv.Visible = false;

             }));

                        break;

                    case -5:
                        this.Invoke(
                       (Action)(() =>
                       {
                           label_lfsInfo.Text =
                               templang[3];

                           label_lfsInfo.ForeColor = Color.Orange;
                           label_lfsInfo.Visible = true;
                       }));

                        pictureBox_loadfromserv.Invoke(
            (Action)(() =>
            {
                pictureBox_loadfromserv.Visible = false;

            }));
                        break;

                    case 1:
                        this.Invoke(
                      (Action)(() =>
                      {
                          label_lfsInfo.Text =
                              templang[4];

                          label_lfsInfo.ForeColor = Color.Orange;
                          label_lfsInfo.Visible = true;
                      }));

                        pictureBox_loadfromserv.Invoke(
            (Action)(() =>
            {
                pictureBox_loadfromserv.Visible = false;

            }));
                        break;
                }

                // state_upload is read again here rather than reusing the switched value. Any
                // non-zero value ends the wait, so a code with no case (for example 7) ends it
                // without showing a message.
                if (state_upload != 0)
                    break;

                // Polls once per second. If state_upload stays 0, this loop keeps running for as
                // long as the thread lives.
                Thread.Sleep(1000);
            }

            #endregion
        }

        /// <summary>
        /// Формирование запроса на загрузку статистики на сервер
        /// </summary>
        private void UploadStatToServer()
        {
            // Game name and polygon text are read up front and go into slots 6 and 7 of the
            // request.
            string namegame = textBox_namegame.Text;

            string poligon = textBox_poligon.Text;

            // A team with no global id gets a negative one derived from its local index, so it can
            // never be 0 or collide with a positive id. For example, Id_team 0 becomes -1 and
            // Id_team 2 becomes -3. This changes the team objects themselves, not a copy.
            foreach (TeamInfo tm in MassTeams)
            {

                if (tm.global_id_team == 0)
                {
                    tm.global_id_team = -tm.Id_team - 1;
                }

            }


            XmlGen xg = new XmlGen();



            string pathxml = Application.StartupPath + "\\temp\\gs\\1.xml";



            // The XML body of the game is built from teams, calculated events, player lives, work
            // type and elapsed seconds. The same path is passed to GenXmlGame, and the returned
            // string fills slot 0.
            string varxml = xg.GenXmlGame(MassTeams, AllEventsCalc, MasLifePlayers, type_work,
                -1, TimerValue.TotalSeconds, pathxml);



            // Slot layout of the request: 0 game XML, 1 winning team, 2 winning player, 3 awards,
            // 4 kills, 5 hits, 6 name, 7 polygon, 8 login, 9 hp, 10 average life per team, 11
            // per-team value arrays, 12 start time, 13 duration, 14 constant "0". Slots 8 and 9
            // stay null when no credentials are found.
            string[] template = new string[15];



            template[0] = varxml;


            template[1] = id_team_winner_g.ToString(); //команда-победитель
            template[2] = id_player_winner_g.ToString(); //игрок-победитель


            // Maps award keys to the numeric codes sent to the server. Keys of MasPlayerNagr_g
            // that are absent here are skipped.
            SortedList indnagr = new SortedList();

            indnagr.Add("FRAGS-MAX", 0);
            indnagr.Add("KILLS-MAX", 1);
            indnagr.Add("HITS-MAX", 2);
            indnagr.Add("ACCURACY-MAX", 3);
            indnagr.Add("DEATH-NULL", 4);
            indnagr.Add("DEATH-MIN", 5);
            indnagr.Add("INJURED-NULL", 6);
            indnagr.Add("INJURED-MIN", 7);
            indnagr.Add("KAMIKAZE", 8);
            indnagr.Add("FRAGS-MIN", 9);
            indnagr.Add("KILLS-MIN", 10);
            indnagr.Add("HITS-MIN", 11);
            indnagr.Add("ACCURACY-MIN", 12);
            indnagr.Add("COWARD", 13);

            ArrayList masnagr = new ArrayList();




            // Only awards held by a PlayerInfo are sent, as "id_in_stat:code". A TeamInfo value is
            // read into tpt but not added. For example, "KILLS-MAX" held by player 7 gives "7:1".
            for (int i = 0; i < MasPlayerNagr_g.Count; i++)
            {
                if (indnagr.ContainsKey(MasPlayerNagr_g.GetKey(i).ToString()))
                {
                    PlayerInfo tpl = MasPlayerNagr_g.GetByIndex(i) as PlayerInfo;

                    TeamInfo tpt = MasPlayerNagr_g.GetByIndex(i) as TeamInfo;

                    int ind_g_nag = Convert.ToInt32(indnagr[MasPlayerNagr_g.GetKey(i).ToString()]);

                    if (tpl != null)
                        masnagr.Add(tpl.id_in_stat + ":" + ind_g_nag);

                }
            }

            // Entries are joined with ";" and no trailing separator, e.g. "7:1;3:4". An empty
            // award list gives an empty string.
            string text_nag_g = "";

            for (int i = 0; i < masnagr.Count; i++)
            {
                text_nag_g += masnagr[i].ToString();

                if (i < masnagr.Count - 1)
                {
                    text_nag_g += ";";
                }
            }



            template[3] = text_nag_g;



            string text_kills_g = "";

            // Keys of MasKills_g are "killer-victim" id pairs, and each value is the kill count.
            // Each pair becomes "killer;victim;count", and entries are joined with "|".
            for (int i = 0; i < MasKills_g.Count; i++)
            {
                string ki_gl = MasKills_g.GetKey(i).ToString();

                string[] ki_split = ki_gl.Split(new char[] { '-' });

                int id_player = Convert.ToInt32(ki_split[0]);

                int id_kill = Convert.ToInt32(ki_split[1]);

                int id_in_stat_id_player = -1;

                int id_in_stat_id_kill = -1;

                int kol_ki = Convert.ToInt32(MasKills_g.GetByIndex(i));

                // The scan over every player of every team only confirms the ids. An id keeps its
                // value when some player has that id_in_stat, and becomes -1 otherwise. For
                // example, key "4-9" with count 2 gives "4;9;2" when both exist, or "4;-1;2" when
                // 9 is absent.
                for (int j = 0; j < MassTeams.Count; j++)
                {
                    for (int u = 0; u < (MassTeams[j] as TeamInfo).MassPlayers.Count; u++)
                    {
                        PlayerInfo tpl = (MassTeams[j] as TeamInfo).MassPlayers[u] as PlayerInfo;

                        if (tpl.id_in_stat == id_player)
                        {
                            id_in_stat_id_player = tpl.id_in_stat;
                        }

                        if (tpl.id_in_stat == id_kill)
                        {
                            id_in_stat_id_kill = tpl.id_in_stat;
                        }
                    }
                }

                text_kills_g = text_kills_g + id_in_stat_id_player.ToString() + ";" +
                    id_in_stat_id_kill.ToString() + ";" + kol_ki.ToString();

                if (i < MasKills_g.Count - 1)
                {
                    text_kills_g += "|";
                }
            }

            template[4] = text_kills_g;


            string text_hits_g = "";

            // Same encoding as kills, built from MasHits_g: "shooter;target;count" entries joined
            // with "|", and unknown ids become -1.
            for (int i = 0; i < MasHits_g.Count; i++)
            {
                string hi_gl = MasHits_g.GetKey(i).ToString();

                string[] hi_split = hi_gl.Split(new char[] { '-' });

                int id_player = Convert.ToInt32(hi_split[0]);

                int id_hit = Convert.ToInt32(hi_split[1]);

                int id_in_stat_id_player = -1;

                int id_in_stat_id_hit = -1;

                int kol_hi = Convert.ToInt32(MasHits_g.GetByIndex(i));

                for (int j = 0; j < MassTeams.Count; j++)
                {
                    for (int u = 0; u < (MassTeams[j] as TeamInfo).MassPlayers.Count; u++)
                    {
                        PlayerInfo tpl = (MassTeams[j] as TeamInfo).MassPlayers[u] as PlayerInfo;

                        if (tpl.id_in_stat == id_player)
                        {
                            id_in_stat_id_player = tpl.id_in_stat;
                        }

                        if (tpl.id_in_stat == id_hit)
                        {
                            id_in_stat_id_hit = tpl.id_in_stat;
                        }
                    }
                }

                text_hits_g = text_hits_g + id_in_stat_id_player.ToString() + ";" +
                   id_in_stat_id_hit.ToString() + ";" + kol_hi.ToString();

                if (i < MasHits_g.Count - 1)
                {
                    text_hits_g += "|";
                }
            }


            template[5] = text_hits_g;


            template[6] = namegame;

            template[7] = poligon;



            WebStId web = new WebStId();

            int nologin = 0;



            // Credentials are read from wsicl.bin by WebStId. They are accepted only when the list
            // has id, login and hp keys, all non-null. Every other outcome, including a missing or
            // unreadable object, marks the club as not logged in with code -5.
            SortedList smd = web.GetObject(Application.StartupPath
                + "\\conf\\swti\\wsicl.bin") as SortedList;

            if (smd != null)
            {
                if (smd.ContainsKey("id") && smd.ContainsKey("login") &&
                       smd.ContainsKey("hp"))
                {
                    if (smd["login"] != null && smd["hp"] != null && smd["id"] != null)
                    {
                        template[8] = smd["login"].ToString(); //login
                        template[9] = smd["hp"].ToString(); //pass
                    }
                    else
                    {
                        state_upload = -5;
                        nologin = 1;
                        is_notloggedin = true; //неавторизован
                    }

                }
                else
                {
                    state_upload = -5;
                    nologin = 1;
                    is_notloggedin = true; //неавторизован
                }

            }
            else
            {
                state_upload = -5;
                nologin = 1;
                is_notloggedin = true; //неавторизован
            }

            // With no credentials and no extra upload URL there is nowhere to send, so the method
            // ends with -5. The info loop then shows the not-authorized message.
            if (nologin == 1 && !config_g.MasConfig.ContainsKey("UrlExtrUpload"))
            {
                state_upload = -5;
                return;
            }



            string masavglifeTeam = "";

            int i_love = 0;

            // Average life per team is sent as "team:value" pairs. i_love counts processed pairs
            // so the ";" is left off after the last one, e.g. {1:12.5, 2:30} gives "1:12.5;2:30".
            foreach (KeyValuePair<int, double> kvp in m_avglife)
            {
                masavglifeTeam = masavglifeTeam + kvp.Key + ":"
                    + kvp.Value.ToString();

                i_love++;

                if (i_love < m_avglife.Count)
                {
                    masavglifeTeam += ";";
                }

            }

            template[10] = masavglifeTeam;


            string texttb = "";

            int ies = 0;

            // Each team becomes "id|v0;v1;...;v7", and teams are joined with "#". Every array in
            // masvus must have at least 8 elements, or indexing throws.
            foreach (KeyValuePair<int, double[]> kvp in masvus)
            {
                int id_team = kvp.Key;

                double[] mds = kvp.Value;

                texttb += id_team + "|" +
                    mds[0].ToString() + ";" +
                    mds[1].ToString() + ";" +
                    mds[2].ToString() + ";" +
                    mds[3].ToString() + ";" +
                    mds[4].ToString() + ";" +
                    mds[5].ToString() + ";" +
                    mds[6].ToString() + ";" +
                    mds[7].ToString();

                if (ies < masvus.Count - 1)
                {
                    texttb += "#";
                }

                ies++;
            }

            template[11] = texttb;



            // Both values stay 0 when there are no calculated events.
            long dtunix = 0;

            long secgame = 0;

            if (AllEventsCalc.Count > 0)
            {
                GameEvent ge0 = AllEventsCalc[0];

                GameEvent geLast = AllEventsCalc[AllEventsCalc.Count - 1];


                // The start is the first event's time in whole seconds since 1970-01-01, with no
                // time-zone conversion. The duration is last minus first. For example, events at
                // 10:00:00 and 10:25:30 give 1530.
                TimeSpan ts = ge0.DT_Event - new DateTime(1970, 1, 1);

                dtunix = (long)ts.TotalSeconds;

                secgame = (long)(geLast.DT_Event - ge0.DT_Event).TotalSeconds;

            }

            template[12] = dtunix.ToString();

            template[13] = secgame.ToString();

            template[14] = "0";


            InteractionWithServers ws = new InteractionWithServers();

            // The template is converted by ConvertToJsonO and written to a temp file.
            // HttpUploadFile sends the file under field "upl" with content type application/json.
            string cs = ws.ConvertToJsonO(template);

            File.WriteAllText(Application.StartupPath + "\\temp\\gs\\ufs-temp.dat", cs);


            bool keepAlive = false;


            string text_query = "";


            // For a logged-in club, the main stats server is used unless is_UploadToServerLSD is
            // present and not "1". A missing key therefore still means upload.
            if (!is_notloggedin)
            {
                if (config_g.MasConfig.ContainsKey("is_UploadToServerLSD"))
                {

                    if (config_g.MasConfig["is_UploadToServerLSD"].ToString() == "1")
                    {

                        text_query = ws.HttpUploadFile("https://stats-server.example/control/control.php", Application.StartupPath + "\\temp\\gs\\ufs-temp.dat",
 "upl", "application/json", keepAlive);

                    }
                }
                else
                {
                    text_query = ws.HttpUploadFile("https://stats-server.example/control/control.php", Application.StartupPath + "\\temp\\gs\\ufs-temp.dat",
"upl", "application/json", keepAlive);
                }
            }

            // An extra URL from config gets its own upload whether or not the club is logged in.
            // Its response replaces text_query, so the result code comes from the last upload
            // made.
            if (config_g.MasConfig.ContainsKey("UrlExtrUpload"))
            {
                string urlext = config_g.MasConfig["UrlExtrUpload"].ToString();

                text_query = ws.HttpUploadFile(urlext, Application.StartupPath + "\\temp\\gs\\ufs-temp.dat"
                        , "upl", "application/json", false);
            }

            // The temp file is removed after all uploads.
            File.Delete(Application.StartupPath + "\\temp\\gs\\ufs-temp.dat");

            // Only the exact responses "-2" to "-5" count as errors. Anything else counts as
            // success 1, including an empty string when no upload was attempted.
            int state_res = 1; //разрешено вывод текста

            if (text_query == "-2")
            {
                state_res = -2;
            }

            if (text_query == "-3")
            {
                state_res = -3;
            }

            if (text_query == "-4")
            {
                state_res = -4;
            }

            if (text_query == "-5")
            {
                state_res = -5;
            }

            // Setting a non-zero value here is what releases the polling loop in
            // UploadStatToServerInfo.
            state_upload = state_res;

            if (state_upload == 1) //не было ошибок при отправке
            {
                // After a successful upload, UPD_localDBplayers runs on a background thread so
                // this method returns without waiting for it.
                Thread UploadThreads = new Thread(UPD_localDBplayers);

                UploadThreads.IsBackground = true;
                UploadThreads.Priority = ThreadPriority.Normal;
                UploadThreads.SetApartmentState(ApartmentState.MTA);
                UploadThreads.Start();
            }


            if (text_query == null)
            {
                text_query = "";
            }
        }

        #endregion

        #region PDF and Results

        /// <summary>
        /// Генерация img и их подготовка для формирования PDF
        /// </summary>
        private void label_toPDFforPrint_Click(object sender, EventArgs e)
        {
            // The white waiting panel covers the game grid below a 30-pixel strip. The loader is
            // centred on it, and the cancel label sits 100 pixels below centre but starts hidden.
            panel_waiting.BackColor = Color.FromArgb(255, 255, 255, 255);

            panel_waiting.Visible = true;

            panel_waiting.Width = dataGridView_Game.Width;
            panel_waiting.Height = (dataGridView_Game.Height - 1) - 30;

            panel_waiting.Location = new Point(0, 30);

            pictureBox_loader.Location = new Point(panel_waiting.Width / 2 - pictureBox_loader.Width / 2,
               panel_waiting.Height / 2 - pictureBox_loader.Height / 2);

            label_cancelFG.Location = new Point(panel_waiting.Width / 2 - label_cancelFG.Width / 2,
                panel_waiting.Height / 2 - label_cancelFG.Height / 2 + 100);

            label_cancelFG.Visible = false;

            type_gen_imgs = 1; //эта переменная для того, чтобы значение при создании PDF было не равно 0

            // One private font collection is loaded from the bundled font file and shared by every
            // image generator. It is disposed on each exit path below.
            PrivateFontCollection pfc = new PrivateFontCollection();

            pfc.AddFontFile(Application.StartupPath + "\\include\\font-img.ttf");

            // Old .jpg files in Results and PlayersCards are removed first so stale images do not
            // mix with new ones. Any error, such as a missing folder, is swallowed and generation
            // continues.
            try
            {
                string[] mfiles1 = Directory.GetFiles(Application.StartupPath + "\\Games\\Results\\");

                for (int i = 0; i < mfiles1.Length; i++)
                {
                    if (mfiles1[i].Contains(".jpg"))
                    {
                        File.Delete(mfiles1[i]);
                    }
                }

                string[] mfiles2 = Directory.GetFiles(Application.StartupPath + "\\Games\\Results\\PlayersCards\\");

                for (int i = 0; i < mfiles2.Length; i++)
                {
                    if (mfiles2[i].Contains(".jpg"))
                    {
                        File.Delete(mfiles2[i]);
                    }
                }
            }
            catch (Exception)
            {
            }


            GenerateImgFinishGameStatistics(pfc);

            // After each generation step, a value of 1 means a stop was requested. It is set to 2
            // to acknowledge the stop, then the fonts are disposed, FinishThread is aborted and
            // the handler returns without making the PDF.
            if (is_stop_finish_thread == 1)
            {
                is_stop_finish_thread = 2;

                pfc.Dispose();

                FinishThread.Abort();

                return;
            }


            GenFinishImgTablePlayersDD(pfc);

            if (is_stop_finish_thread == 1)
            {
                is_stop_finish_thread = 2;

                pfc.Dispose();

                FinishThread.Abort();

                return;
            }



            GenFinishImgTablePlayersBase(pfc);

            if (is_stop_finish_thread == 1)
            {
                is_stop_finish_thread = 2;

                pfc.Dispose();

                FinishThread.Abort();

                return;
            }



            // Player cards are made for players marked active in stats. When
            // is_DisplayTheSecondaryWeapon is set, they are made for every player.
            for (int i = 0; i < MassTeams.Count; i++)
            {
                TeamInfo tm = MassTeams[i] as TeamInfo;

                for (int j = 0; j < tm.MassPlayers.Count; j++)
                {
                    PlayerInfo pl = tm.MassPlayers[j] as PlayerInfo;

                    if (pl.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon) //если игрок участвовал в бою (не только на респе стоял с начала до конца игровое время)
                    {
                        GenImgCardPlayer(pl, pfc);

                        if (is_stop_finish_thread == 1)
                        {
                            is_stop_finish_thread = 2;

                            pfc.Dispose();

                            FinishThread.Abort();

                            return;
                        }
                    }
                }
            }

            pfc.Dispose();

            // Once all images exist, is_running_tozip is set. FinishThread is then replaced by a
            // new STA background thread at highest priority that runs GenPdfThr.
            is_running_tozip = 1;

            FinishThread = new Thread(GenPdfThr);

            FinishThread.IsBackground = true;
            FinishThread.Priority = ThreadPriority.Highest;
            FinishThread.SetApartmentState(ApartmentState.STA);
            FinishThread.Start();
        }
        #endregion

        #region LSD - service

        /// <summary>
        /// Вывод списка команд для переназначения, вызывается при правом клике
        /// </summary>
        private void GetTeamFromDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The right-click needs a selected row, and that row's Tag supplies the team to
            // reassign.
            if (dataGridView_Game.SelectedRows.Count == 0)
            {
                return;
            }

            TeamInfo pinfo = dataGridView_Game.SelectedRows[0].Tag as TeamInfo;

            // The panel fills the form's size at the grid's position. Its Tag keeps the team for
            // the handlers that act on the chosen entry.
            panel_DBplayers.Width = this.Width;

            panel_DBplayers.Height = this.Height;

            panel_DBplayers.Location = new Point(dataGridView_Game.Location.X, dataGridView_Game.Location.Y);

            panel_DBplayers.Tag = pinfo;

            if (LangConf.trueload == 1)
            {
                label_baseplayer.Text = LangConf.LanguageBase["label_baseplayer_t"] as string;
                button_newplayer.Text = LangConf.LanguageBase["button_newplayer_t"] as string;
            }
            else
            {
                label_baseplayer.Text = "БАЗА КОМАНД";
                button_newplayer.Text = "НОВАЯ КОМАНДА";
            }

            panel_DBplayers.Visible = true;

            // The lists are reset before loading, so they stay empty when wsptlocal.bin is missing
            // or does not hold an ArrayList. Slot 0 is read as players and slot 1 as teams.
            PlayersGlobal = new SortedList();
            TeamsGlobal = new SortedList();

            WebStId web = new WebStId();

            object oj = web.GetObject(Application.StartupPath + "\\conf\\swti\\wsptlocal.bin");

            if (oj != null)
            {
                ArrayList ms = oj as ArrayList;

                if (ms != null)
                {
                    PlayersGlobal = ms[0] as SortedList;

                    TeamsGlobal = ms[1] as SortedList;
                }
            }


            // The team table is rebuilt between BeginInit and EndInit. Teams whose idteam equals a
            // global_id_team already in the game are left out, so the list offers only teams not
            // playing.
            dataSet_players.Tables[0].BeginInit();

            dataSet_players.Tables[0].Rows.Clear(); //очищение строк

            dataGridView_playersDB.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            int inddb = 0;

            for (int i = 0; i < TeamsGlobal.Count; i++)
            {
                InteractionWithServers.TeamWS tdw = TeamsGlobal.GetByIndex(i) as
                    InteractionWithServers.TeamWS;

                #region проверка присутствия в игре

                int is_pres_game = 0;

                for (int j = 0; j < MassTeams.Count; j++)
                {
                    if ((MassTeams[j] as TeamInfo).global_id_team == tdw.idteam)
                    {
                        is_pres_game = 1;

                        break;
                    }
                }

                if (is_pres_game != 1)
                {
                    // Only column 2 (the name) is filled. inddb counts added rows so the matching
                    // grid row receives the TeamWS as its Tag, which relies on the grid showing
                    // table rows in insertion order.
                    DataRow newrow = dataSet_players.Tables[0].NewRow();

                    newrow[2] = tdw.name;

                    dataSet_players.Tables[0].Rows.Add(newrow);

                    dataGridView_playersDB.Rows[inddb].Tag = tdw;

                    inddb++;
                }
            }

            dataSet_players.Tables[0].EndInit();

                #endregion
        }

        /// <summary>
        /// Очистка GlobalID
        /// </summary>
        private void button_clearGlobalID_Click(object sender, EventArgs e)
        {
           // isnEnd records how far the handler got for the error log: "1" before reading the Tag,
           // "2" before the dialog, "3" after confirmation, "4" before the grid refresh, "5" after
           // it.
           string isnEnd = "1";
            try
            {
                PlayerInfo pinfo = panel_DBplayers.Tag as PlayerInfo;

                TeamInfo tinfo = null;


                string message = "";

                // A PlayerInfo in the panel Tag means a player is being cleared. Anything else is
                // treated as a team.
                if (pinfo == null)
                {
                    message = "Вы действительно хотите снять глобальный ID с выбранной команды?";
                }
                else
                {
                    message = "Вы действительно хотите снять глобальный ID с выбранного игрока?";
                }

                isnEnd = "2";

                DialogResult result = MessageBox.Show(
                    message,
                    "Вопрос",
                    MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Exclamation);

                if (result == DialogResult.No)
                    return;

                isnEnd = "3";

                if (pinfo == null)
                {
                    tinfo = panel_DBplayers.Tag as TeamInfo;

                    // Clearing a team resets global_id_team to 0 and restores a default colour
                    // name for Id_team 0 to 3. Other indices keep their current name. If the Tag
                    // is not a TeamInfo either, the exception is logged with stage "3".
                    tinfo.global_id_team = 0;

                    switch (tinfo.Id_team)
                    {
                        case 0:
                            tinfo.TeamName = "Красные";
                            break;

                        case 1:
                            tinfo.TeamName = "Синие";
                            break;

                        case 2:
                            tinfo.TeamName = "Жёлтые";
                            break;

                        case 3:
                            tinfo.TeamName = "Зелёные";
                            break;
                    }
                }
                else
                {
                    // Clearing a player resets global_id to 0 and renames it to its stat id, so
                    // id_in_stat 12 becomes "12".
                    pinfo.global_id = 0;

                    pinfo.Name = pinfo.id_in_stat.ToString();
                }


                isnEnd = "4";

                // The teams grid is redrawn, the search box emptied and the panel hidden only
                // after a clear succeeds.
                AddTeamsToDataGrid();

                isnEnd = "5";

                textBox_serachPlayers.Text = "";


                panel_DBplayers.Visible = false;
            }
            catch (Exception er)
            {
 // Any failure is written to the error log with the message and the stage marker, and is not shown
 // to the user.
 ErrorLog mlog = new ErrorLog();
 mlog.startpath = Application.StartupPath;
 mlog.AddError("Ошибка button_clearGlobalID_Click", "", er.Message + " ET:" + isnEnd);
            }
        }

        /// <summary>
        /// Включение паузы из контекстного меню / MyTranslator
        /// </summary>
        private void PauseOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The repeated sends run on a background thread so the roughly 75 ms of sends and
            // sleeps do not block the UI thread.
            Thread pauseThread = new Thread(PauseOnInThr);

            pauseThread.IsBackground = true;
            pauseThread.Priority = ThreadPriority.Normal;
            pauseThread.SetApartmentState(ApartmentState.MTA);
            pauseThread.Start();
        }

        private void PauseOnInThr()
        {
            for (int i = 0; i < 3; i++) //трёхкратная отправка команды, так как теоретически может быть
                //колизия, когда данные не успевают заполнится перед отправкой одного пакета String
            {
                MyTranslator.PauseOn();

                Thread.Sleep(25);
            }
        }

        /// <summary>
        /// Mirror of PauseOnInThr: sends PauseOff three times, 25 ms apart.
        /// </summary>
        private void PauseOffInThr()
        {
            for (int i = 0; i < 3; i++) //трёхкратная отправка команды, так как теоретически может быть
                //колизия, когда данные не успевают заполнится перед отправкой одного пакета String
            {
                MyTranslator.PauseOff();

                Thread.Sleep(25);
            }
        }

        /// <summary>
        /// Выключение паузы из контекстного меню / MyTranslator
        /// </summary>
        private void PauseOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Thread pauseThread = new Thread(PauseOffInThr);

            pauseThread.IsBackground = true;
            pauseThread.Priority = ThreadPriority.Normal;
            pauseThread.SetApartmentState(ApartmentState.MTA);
            pauseThread.Start();
        }
        #endregion

        #region GameForm - service

        /// <summary>
        /// Перерисовка окна при необходимости изменить размеры контролов
        /// </summary>
        private void GameForm_ResizeEnd(object sender, EventArgs e)
        {
            // Layout is recalculated only in window mode "1". The order matters: controls are
            // placed first, then the panels, the statistics view and the team elements are
            // updated.
            if(config_g.MasConfig["WindowMode"].ToString() == "1")
            {

            ChangeFormForSize();

            PanelWinSizeTransform();

            ShowNewInterfaceStat();

            SetMasTeamWB();

            }
        }

        /// <summary>
        /// Перерисовка окна при необходимости изменить размеры контролов
        /// </summary>
        private void ChangeFormForSize()
        {
            // Every menu control is right-aligned at Width - 30 - buttonGetStats.Width + 10, since
            // "- (-10)" adds 10. With a form 1280 wide and a 200-wide button, x is 1060. Rows go
            // down from hm, with dh between controls.
            int hm = 170; //высота меню - позиционирование по y

            int dh = 10; //пространство между контролов

            int mh = 25;


            pictureBoxLabel.Location = new Point(this.Width - 15 - pictureBoxLabel.Width - (-10), 30);

            buttonFindTranslator.Location = new Point(this.Width - 30 - buttonFindTranslator.Width - (-10), 85);

            labelTranslInfo.Location = new Point(this.Width - 30 - buttonFindTranslator.Width - (-10), 45);

            label_nametype.Location = new Point(this.Width - 20 - buttonGetStats.Width - (-10), 85);

            SettingDisplayToolStripMenuItem.Visible = false;

            // Work type 0 shows respawn and new-round buttons and hides the log, blinking and
            // game-kind controls. Other types do the reverse and shift the column up by mh.
            if (type_work == 0)
            {
                buttonRespawn.Visible = true;
                buttonRespawn.Width = 150;

                buttonNewRound.Visible = true;

                button_SaveLog.Visible = false;

                ShowBlinking_ToolStripMenuItem.Visible = false;

                toolStripMenuItem_ShowBlinkingN.Visible = false;

                button_LightUpList.Visible = false;

                panel_gamekind.Visible = false;



                panel_menuaction.Visible = false;

                panel_PlayerCount.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + buttonFindTranslator.Height - 80);

                buttonGetStats.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + buttonFindTranslator.Height);

                buttonNewRound.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh + buttonFindTranslator.Height + buttonNewRound.Height);

                buttonClearStats.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 2 + buttonFindTranslator.Height + buttonGetStats.Height + buttonNewRound.Height);

                buttonGetConfig.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 3 + buttonFindTranslator.Height + buttonGetConfig.Height + buttonGetConfig.Height + buttonNewRound.Height);

                button_ConfStart.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 4 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + buttonNewRound.Height);

                buttonRespawn.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 5 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + buttonNewRound.Height + buttonRespawn.Height);

                buttonExitMenu.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 6 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + button_ConfStart.Height + buttonRespawn.Height + buttonNewRound.Height);

                panel_setting.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 7 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + button_ConfStart.Height + buttonRespawn.Height + buttonNewRound.Height + buttonExitMenu.Height);

                ToolStripMenuItem_TypeOneMultiBase.Visible = false;
            }
            else
            {
                buttonRespawn.Visible = false;
                buttonNewRound.Visible = false;

                button_SaveLog.Visible = true;

                ShowBlinking_ToolStripMenuItem.Visible = true;

                toolStripMenuItem_ShowBlinkingN.Visible = true;

                button_LightUpList.Visible = true;

                panel_gamekind.Visible = true;

                // Each layout pass resets the game-kind choice to its first item.
                comboBox_gamekind.SelectedIndex = 0;

                panel_menuaction.Visible = true;

                panel_PlayerCount.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + buttonFindTranslator.Height - 80);

                label_serverinfo.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + buttonFindTranslator.Height - 30 - mh);

                buttonGetStats.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + buttonFindTranslator.Height - mh);

                panel_menuaction.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh + buttonFindTranslator.Height + buttonGetStats.Height - mh);

                panel_menucg.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 4 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + buttonGetConfig.Height + buttonNewRound.Height - mh);

                button_LightUpList.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 2 + buttonFindTranslator.Height + buttonGetStats.Height + button_LightUpList.Height - mh);

                buttonGetConfig.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 3 + buttonFindTranslator.Height + button_LightUpList.Height + buttonGetConfig.Height + buttonGetConfig.Height - mh);

                button_ConfStart.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 4 + buttonFindTranslator.Height + buttonGetStats.Height + button_LightUpList.Height + buttonClearStats.Height + buttonGetConfig.Height - mh);

                button_SaveLog.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 5 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + button_LightUpList.Height + buttonGetConfig.Height + button_ConfStart.Height - mh);

                buttonExitMenu.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 6 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + button_LightUpList.Height + buttonGetConfig.Height + button_ConfStart.Height + button_SaveLog.Height - mh);

                panel_setting.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 6 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + button_LightUpList.Height + buttonGetConfig.Height + button_ConfStart.Height + button_SaveLog.Height + buttonExitMenu.Height + 10 - mh);

                panel_gamekind.Location = new Point(this.Width - 30 - buttonGetStats.Width - (-10), hm + dh * 6 + buttonFindTranslator.Height + buttonGetStats.Height + buttonClearStats.Height + button_LightUpList.Height + buttonGetConfig.Height + button_ConfStart.Height + button_SaveLog.Height + buttonExitMenu.Height + 50 - mh);

                ToolStripMenuItem_TypeOneMultiBase.Visible = true;
            }

            // The top-right short panel moves 3 pixels further left when the timer and recording
            // are blocked (is_windowshow not 0).
            if (is_windowshow == 0) //если таймер и запись в окне не заблокированы
            {
                panelShort.Location = new Point(this.Width - pictureBoxShort.Width - 4 - (-10) - 5, 3);
            }
            else //если таймер и запись в окне заблокированы
            {
                panelShort.Location = new Point(this.Width - pictureBoxShort.Width - 7 - (-10) - 5, 3);
            }

            pictureBoxShort.ImageLocation = Consts.Strelka_1;

            label_minimaze.Location = new Point(this.Width - pictureBoxShort.Width - 5 - label_minimaze.Width - 4 - (-10) - 5, 3);


            // The tables take the width left of the menu column and the height minus title and
            // margin space.
            splitContainer_tables.Width = this.Width - 60 - buttonGetStats.Width - (-10);

            splitContainer_tables.Height = this.Height - 19 - mh - 15;

            splitContainer_tables.Location = new Point(0, -1);

            // The event text column gets at least 80% of the grid width, e.g. 400 for a 500-wide
            // grid. This is skipped at width 0 so the minimum is not set from a collapsed grid.
            if (dataGridView_Events.Width > 0)
            {
                dataGridView_Events.Columns[1].MinimumWidth = Convert.ToInt32(0.8 * dataGridView_Events.Width);
            }
        }

        /// <summary>
        /// Обработка события изменения размеров окна 
        /// </summary>
        private void GameForm_Resize(object sender, EventArgs e)
        {
            if(config_g.MasConfig["WindowMode"].ToString() == "1")
            {

            // A full relayout runs only when the window state changes or one is pending. Size
            // changes within the same state are left to GameForm_ResizeEnd.
            if (this.WindowState != prev_fws || is_resizepending == 1)
            {

                ChangeFormForSize(); //перерисовка окна при необходимости изменить размеры контролов

                PanelWinSizeTransform();
            }

            // The pending flag is cleared the first time the window becomes maximized.
            if (this.WindowState == FormWindowState.Maximized && this.WindowState != prev_fws)
            {
                is_resizepending = 0;
            }

            // The current state is kept so the next Resize can tell whether it changed.
            prev_fws = this.WindowState;

        }
            }

        /// <summary>
        /// Получить игрока по id in stat и id team
        /// </summary>
        /// <param name="id">id in stat</param>
        /// <param name="idteam">id team</param>
        private PlayerInfo GetPlayerForIdAndIdTeam(int id, int idteam)
        {
            // Matches on the device's Id and Id_Team, not on id_in_stat or the team's global id.
            // It returns the first match in team and player order, or null when none matches.
            for (int i = 0; i < MassTeams.Count; i++)
            {
                for (int j = 0; j < (MassTeams[i] as TeamInfo).MassPlayers.Count; j++)
                {
                    PlayerInfo lp = (MassTeams[i] as TeamInfo).MassPlayers[j] as PlayerInfo;

                    if (lp.Device.Id == id && lp.Device.Id_Team == idteam)
                         //по Device id технический !, не идит назначения, сделан для определения команд
                    {
                        return lp;
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
