using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Classes;
using RalvoTra;
using Xunit;
using static Classes.TehPO;

namespace Tests
{
    /// <summary>
    /// The server jobs of the game window from the program's start (GameWindow), against the
    /// web-server stand-in (WebServerStub: statistics server, online events, extra upload target),
    /// the XAMPP stand-in (php -S on xampp/htdocs) and the radio-base stand-in on COM70-74;
    /// and the server-mode team manager opened from the main menu.
    /// </summary>
    [Collection("conf")]
    public class GameServersTests
    {
        const string Club = "base name=LSD-RM8 band=0 id=1\ngun 0x123456 id=1 team=0\ngun 0x123457 id=2 team=1\nheadband 0x700001 id=1";
        static readonly string Swti = Path.Combine(Application.StartupPath, "conf", "swti");

        /// <summary>Sets lines "Key Value" of conf\conf.ini; the file is put back on Dispose.</summary>
        static KeptFile Conf(params string[] lines)
        {
            var kept = new KeptFile("conf", "conf.ini");
            string path = Path.Combine(Application.StartupPath, "conf", "conf.ini");
            var all = File.ReadAllLines(path, Encoding.UTF8).ToList();
            foreach (string l in lines)
            {
                int i = all.FindIndex(a => a.Split(' ')[0] == l.Split(' ')[0]);
                if (i >= 0) all[i] = l; else all.Add(l);
            }
            File.WriteAllLines(path, all, new UTF8Encoding(false));
            return kept;
        }

        static bool Until(Func<bool> c, int ms = 20000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(200))
                if (c()) return true;
            return false;
        }

        static string Md5(string s)
        {
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLower();
        }

        /// <summary>The club signed in as the team manager leaves it (conf\swti\wsicl.bin).</summary>
        static void SignedIn()
        {
            var smd = new SortedList { { "id", "1" }, { "login", "club" }, { "hp", Md5("pass") } };
            new WebStId().SetObject(Path.Combine(Swti, "wsicl.bin"), smd);
        }

        /// <summary>Queues a remote command on the stand-in (the site's operator) and returns its time stamp (tc).</summary>
        static string Command(WebServerStub web, string id, string values)
        {
            using (var wc = new WebClient())
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                string r = wc.UploadString("http://127.0.0.1:" + web.Port + "/stub/command", "idcommand=" + id + "&values=" + values);
                return r.Split(new[] { "\"timecommand\": \"" }, StringSplitOptions.None)[1].Split('"')[0];
            }
        }

        /// <summary>The stand-in's records of one kind (act0..act7, upload, onlineevents) holding all the texts.</summary>
        static string[] Records(WebServerStub web, string kind, params string[] texts)
        {
            return web.Log().Split('\n').Where(l => l.Contains("\"kind\": \"" + kind + "\"") && texts.All(l.Contains)).ToArray();
        }

        static void StopGame(GameWindow w)
        {
            if (!w.Get<bool>("Run")) return;
            w.Click("buttonGetStats");
            w.WaitFor(g => !w.Get<bool>("Run"));
        }

        [Fact]
        public void OnlineEventsPostTheRosterAndTheEventsOfARunningGame()
        {
            using (var web = new WebServerStub())
            using (Conf("urlpostonlineevents http://127.0.0.1:" + web.Port + "/onlineevents"))
            using (var rb = RadioBase.Start(70, Club, "wait 500\nhit 2 1 3\nwait 4000\nhit 1 2 1\nwait 1500\nkill 2"))
            using (var w = new GameWindow())
            {
                Assert.Empty(Records(web, "onlineevents"));
                w.Click("buttonGetStats");
                // the event log cleared after the first post: the events after it are posted too
                Assert.True(Until(() => Records(web, "onlineevents", "\"type\": \"1\"", "нанёс урон: 3").Length > 0), web.Log());
                w.Click("ClearLogEvents_ToolStripMenuItem");
                // a post a batch: the third and later ones too
                Assert.True(Until(() => Records(web, "onlineevents", "\"type\": \"1\"", "убит инструктором").Length > 0), web.Log());
                Assert.True(Records(web, "onlineevents", "\"type\": \"1\"").Length > 2, web.Log());
                string roster = Records(web, "onlineevents", "\"type\": \"0\"").Single();
                Assert.Contains("{\\\"id_in_stat\\\":\\\"2\\\",\\\"gid\\\":\\\"0\\\",\\\"name\\\":\\\"2\\\",\\\"type\\\":\\\"1\\\"}", roster);
                string events = string.Join("\n", Records(web, "onlineevents", "\"type\": \"1\""));
                Assert.Contains("\\\"object\\\":\\\"2\\\",\\\"subject\\\":\\\"1\\\"", events);
                Assert.Contains("игрока 2 и нанёс урон: 3", events);
                Assert.Contains("игрока 1 и нанёс урон: 1", events);
                StopGame(w);
            }
        }

        [Fact]
        public void GameRegistersOnTheStatisticsServerAndAnswersItsRemoteCommands()
        {
            using (var web = new WebServerStub())
            using (Conf("ServerStat 1", "UrlStatServer " + web.Url))
            using (new KeptFile("conf", "swti", "ipo.bin"))
            using (var rb = RadioBase.Start(71, Club))
            {
                File.Delete(Path.Combine(Swti, "ipo.bin"));
                using (var w = new GameWindow())
                {
                    // act=0 at the window's start: hash of wifi-pass.txt, device parameter types; idu and game code kept
                    Assert.Single(Records(web, "act0", "\"hash\": \"" + Md5("admin") + "\"", "HitsToDeath", "\"isstartgame\": \"0\""));
                    var iwf = w.Get<InteractionWithServers>("InteractionServers_g");
                    Assert.Equal(1, iwf.uniq_id_game);
                    Assert.Equal("101", iwf.id_game);
                    Assert.Equal(1000, new WebStId().GetId(Path.Combine(Swti, "ipo.bin")));

                    // 0: respawn all
                    int sent = rb.Received().Length;
                    string tc = Command(web, "0", "");
                    Assert.True(Until(() => Records(web, "act3", "\"resp\": \"1\", \"tc\": \"" + tc + "\"").Length == 1), web.Log());
                    Assert.Contains(rb.Received().Skip(sent), f => f.StartsWith("59"));

                    // 4: read a device's configuration
                    tc = Command(web, "4", "1");
                    Assert.True(Until(() => Records(web, "act3", "\"resp\": \"1\", \"tc\": \"" + tc + "\"").Length == 1), web.Log());
                    Assert.Single(Records(web, "act5", "\\\"HitsToDeath\\\":10,", "\\\"Serial\\\":1193046,", "\"tc\": \"" + tc + "\""));

                    // 5: write it ("id|Field:value,...|team or -1")
                    tc = Command(web, "5", "1|HitsToDeath:5|-1");
                    Assert.True(Until(() => Records(web, "act3", "\"resp\": \"1\", \"tc\": \"" + tc + "\"").Length == 1), web.Log());
                    Assert.Equal(5, rb.Field(0x123456, "hitstodeath"));

                    // 2: start the game, state and answer posted
                    tc = Command(web, "2", "");
                    Assert.True(Until(() => Records(web, "act3", "\"tc\": \"" + tc + "\"").Length == 1), web.Log());
                    Assert.True(w.Get<bool>("Run"));
                    Assert.Single(Records(web, "act4", "\"state\": \"1\", \"tc\": \"" + tc + "\""));
                    Assert.Single(Records(web, "act3", "\"resp\": \"1\", \"tc\": \"" + tc + "\""));
                    // players' data pushed on the poll (act=1)
                    Assert.NotEmpty(Records(web, "act1", "\"idu\": \"1\"", "Красные"));

                    // 3: stop the game, answered once it has stopped
                    tc = Command(web, "3", "");
                    Assert.True(Until(() => Records(web, "act3", "\"tc\": \"" + tc + "\"").Length == 1), web.Log());
                    Assert.False(w.Get<bool>("Run"));
                    Assert.Single(Records(web, "act4", "\"state\": \"0\", \"tc\": \"" + tc + "\""));
                    Assert.Single(Records(web, "act3", "\"resp\": \"1\", \"tc\": \"" + tc + "\""));
                }
            }
        }

        [Fact]
        public void ClubPlayersAreSynchronisedAndPickedFromTheDbPanel()
        {
            using (var web = new WebServerStub())
            using (Conf("ServerStat 1", "UrlStatServer " + web.Url))
            using (new KeptFile("conf", "swti", "ipo.bin"))
            using (new KeptFile("conf", "swti", "wsicl.bin"))
            using (new KeptFile("conf", "swti", "wsptlocal.bin"))
            using (var rb = RadioBase.Start(72, Club))
            {
                SignedIn();
                File.Delete(Path.Combine(Swti, "wsptlocal.bin"));
                using (var w = new GameWindow())
                {
                    // act=6 at the start of the window: players and teams of the club into wsptlocal.bin
                    Assert.True(w.WaitFor(g => w.Get<Label>("label_synchronize_info").Text == "Синхронизировано"));
                    Assert.Single(Records(web, "act6", "\"login\": \"club\""));
                    Assert.Equal(1, w.Get<InteractionWithServers>("InteractionServers_g").ULDBP_result);

                    // player 2 takes a club player: list, filter, pick
                    var grid = w.Get<DataGridView>("dataGridView_Game");
                    PlayerInfo p2 = w.Invoke(g =>
                    {
                        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Tag is PlayerInfo && ((PlayerInfo)r.Tag).Device.Id == 2);
                        grid.ClearSelection();
                        row.Selected = true;
                        return (PlayerInfo)row.Tag;
                    });
                    w.Click("GetPlayerFromDBToolStripMenuItem");
                    var db = w.Get<DataGridView>("dataGridView_playersDB");
                    Assert.True(w.Invoke(g => w.Get<Panel>("panel_DBplayers").Visible));
                    Assert.Equal(new[] { "Алексей", "Борис", "Вера" }, w.Invoke(g => db.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ShowName"].Value.ToString()).ToArray()));
                    w.Invoke(g => w.Get<TextBox>("textBox_serachPlayers").Text = "вер");
                    Assert.Equal(new[] { "Вера" }, w.Invoke(g => db.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ShowName"].Value.ToString()).ToArray()));
                    w.Call("dataGridView_playersDB_CellClick", db, new DataGridViewCellEventArgs(2, 0));
                    Assert.Equal(103, p2.global_id);
                    Assert.Equal("Вера", p2.Name);
                    Assert.False(w.Invoke(g => w.Get<Panel>("panel_DBplayers").Visible));
                    Assert.Contains("Вера", w.Invoke(g => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)).ToArray()));

                    // a team takes a club team
                    TeamInfo t0 = w.Invoke(g =>
                    {
                        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Tag is TeamInfo);
                        grid.ClearSelection();
                        row.Selected = true;
                        return (TeamInfo)row.Tag;
                    });
                    w.Click("GetTeamFromDBToolStripMenuItem");
                    Assert.Equal(new[] { "Волки", "Медведи" }, w.Invoke(g => db.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ShowName"].Value.ToString()).ToArray()));
                    w.Call("dataGridView_playersDB_CellClick", db, new DataGridViewCellEventArgs(2, 0));
                    Assert.Equal(11, t0.global_id_team);
                    Assert.Equal("Волки", t0.TeamName);
                }
            }
        }

        [Fact]
        public void FinishedGameStatisticsAreUploaded()
        {
            using (var web = new WebServerStub())
            using (Conf("ServerStat 1", "UrlStatServer " + web.Url, "is_UploadToServerLSD 0", "UrlExtrUpload http://127.0.0.1:" + web.Port + "/upload"))
            using (new KeptFile("conf", "swti", "ipo.bin"))
            using (new KeptFile("conf", "swti", "wsicl.bin"))
            using (new KeptFile("conf", "swti", "wsptlocal.bin"))
            using (var rb = RadioBase.Start(73, Club, "wait 300\nhit 2 1 10"))
            {
                SignedIn();
                using (var w = new GameWindow())
                {
                    w.Click("buttonGetStats");
                    Assert.True(w.WaitFor(g => w.Get<System.Collections.Generic.List<GameEvent>>("AllEventsCalc").Any(e => e.Message.Contains("убил"))));
                    StopGame(w);
                    w.Answer = DialogResult.Yes;
                    w.Click("button_FinishGame");
                    Assert.True(w.WaitFor(g => w.Get<int>("id_team_winner_g") == 0));

                    w.Invoke(g => typeof(Control).GetMethod("OnClick", GameWindow.F).Invoke(w.Get<Label>("label_toWServ"), new object[] { EventArgs.Empty }));
                    Assert.True(w.Invoke(g => w.Get<Panel>("panel_gameinfo").Visible));
                    w.Invoke(g => { w.Get<TextBox>("textBox_namegame").Text = "Вечерняя"; w.Get<TextBox>("textBox_poligon").Text = "Лес"; });
                    w.Click("button_upload_to_server");
                    Assert.True(w.WaitFor(g => w.Get<Label>("label_lfsInfo").Visible));
                    Assert.Equal(1, w.Get<int>("state_upload"));
                    Assert.Equal("Игра успешно загружена на сервер статистики", w.Invoke(g => w.Get<Label>("label_lfsInfo").Text));

                    // one upload, to the extra target only; the fields of the finished game
                    string up = Records(web, "upload", "\"result\": \"1\"").Single();
                    Assert.Contains("\"path\": \"/upload\"", up);
                    foreach (string field in new[] { "\"0\", \"1\"", "\"1;2;1\"", "\"Вечерняя\", \"Лес\", \"club\", \"" + Md5("pass") + "\"" })
                        Assert.Contains(field, up);
                    Assert.False(File.Exists(Path.Combine(Application.StartupPath, "temp", "gs", "ufs-temp.dat")));

                    // the same game once more: the server refuses it, and the panel says so
                    w.Click("button_upload_to_server");
                    Assert.True(w.WaitFor(g => w.Get<Label>("label_lfsInfo").Visible));
                    Assert.Equal("Данная игра была добавлена на сервер статистики ранее", w.Invoke(g => w.Get<Label>("label_lfsInfo").Text));
                }
            }
        }

        [Fact]
        public void WiFiViewShowsTheTableAndTakesAnAdminCommand()
        {
            string listen = "127.0.0.1:" + WebServerStub.FreePort();
            string htdocs = Path.Combine(Application.StartupPath, "xampp", "htdocs");
            Environment.SetEnvironmentVariable("XAMPP_LISTEN", listen);
            try
            {
                using (Conf("WFstat 1", "WFSdir "))
                using (var rb = RadioBase.Start(74, Club))
                using (var w = new GameWindow())
                using (var wc = new WebClient { Encoding = Encoding.UTF8 })
                {
                    Assert.Equal(1, w.Get<int>("is_server_work"));
                    Assert.True(File.ReadAllText(Path.Combine(htdocs, "admin.php")).Contains("$password = 'admin';"));
                    string index = null;
                    Assert.True(Until(() => { try { index = wc.DownloadString("http://" + listen + "/index.php"); return index.Contains("<table"); } catch (WebException) { return false; } }), index);
                    index = WebUtility.HtmlDecode(index);
                    Assert.Contains("<title>Статистика игры</title>", index);
                    Assert.Contains(">КРАСНЫЕ</td>", index);
                    Assert.Contains("<a href=\"index.php?id=2\">2</a>", index);

                    // the phone's admin page: wrong password refused, right one queues "start the game"
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    Assert.DoesNotContain("Команда отправлена", wc.UploadString("http://" + listen + "/admin.php", "password=wrong&idcommand=2&values="));
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    Assert.Contains("Команда отправлена: Запуск игры", wc.UploadString("http://" + listen + "/admin.php", "password=admin&idcommand=2&values="));
                    Assert.True(w.WaitFor(g => w.Get<bool>("Run")));
                    string page = null;
                    Assert.True(Until(() =>
                    {
                        wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        page = wc.UploadString("http://" + listen + "/admin.php", "password=admin");
                        return page.Contains("выполнено") && page.Contains("Игра: идёт");
                    }), page);
                    Assert.Contains(" - выполнено", page);
                    Assert.Equal("", File.ReadAllText(Path.Combine(htdocs, "command.data")));
                    Assert.Contains("\"name\":\"1\"", File.ReadAllText(Path.Combine(htdocs, "players.data")));
                    // a command the program cannot carry out is answered as not done
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    wc.UploadString("http://" + listen + "/admin.php", "password=admin&idcommand=5&values=x");
                    Assert.True(Until(() =>
                    {
                        wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        page = wc.UploadString("http://" + listen + "/admin.php", "password=admin");
                        return page.Contains(" - не выполнено");
                    }), page);
                    StopGame(w);
                }
                // closing the window stops the server
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "xampp", "php.pid")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XAMPP_LISTEN", null);
            }
        }

        [Fact]
        public void ServerModeTeamManagerSignsTheClubInAndShowsItsTeams()
        {
            using (var web = new WebServerStub())
            using (Conf("ServerStat 1", "UrlStatServer " + web.Url))
            using (new KeptFile("conf", "swti", "wsicl.bin"))
            using (new KeptFile("conf", "swti", "wsptlocal.bin"))
            {
                File.Delete(Path.Combine(Swti, "wsicl.bin"));
                File.Delete(Path.Combine(Swti, "wsptlocal.bin"));
                MenuUi.Current = null;
                Main main = (Main)MenuUi.Invoker.Invoke(new Func<Main>(() => new Main()));
                MenuUi.Invoker.BeginInvoke(new Action(() => typeof(Main).GetMethod("labelComandManager_Click", GameWindow.F).Invoke(main, new object[] { main, EventArgs.Empty })));
                Func<WebManagerPlayers> open = () => (WebManagerPlayers)MenuUi.Invoker.Invoke(new Func<WebManagerPlayers>(() => Application.OpenForms.OfType<WebManagerPlayers>().FirstOrDefault(f => f.Visible)));
                Assert.True(Until(() => open() != null));
                WebManagerPlayers m = open();
                Func<string, object> field = n => typeof(WebManagerPlayers).GetField(n, GameWindow.F).GetValue(m);
                Func<Func<object>, object> ui = f => MenuUi.Invoker.Invoke(f);
                Action<string> click = n => ui(() => typeof(WebManagerPlayers).GetMethod(n, GameWindow.F).Invoke(m, new object[] { m, EventArgs.Empty }));
                try
                {
                    Assert.Equal("Клуб не авторизован", ui(() => ((Label)field("label_state")).Text));

                    ui(() => { ((TextBox)field("textBox_login")).Text = "club"; return ((TextBox)field("textBox_pass")).Text = "bad"; });
                    click("button_signin_Click");
                    Assert.Equal("Неверный логин или пароль", ui(() => ((Label)field("label_state")).Text));
                    Assert.False(File.Exists(Path.Combine(Swti, "wsicl.bin")));

                    ui(() => ((TextBox)field("textBox_pass")).Text = "pass");
                    click("button_signin_Click");
                    var smd = (SortedList)new WebStId().GetObject(Path.Combine(Swti, "wsicl.bin"));
                    Assert.Equal(new object[] { "1", "club", Md5("pass") }, new[] { smd["id"], smd["login"], smd["hp"] });

                    // the sign-in refreshes the club's teams and players (act=6) into wsptlocal.bin
                    var teams = (ListView)field("listView_teams");
                    var players = (ListView)field("listView_players");
                    Assert.True(Until(() => (string)ui(() => ((Label)field("label_state")).Text) == "Синхронизировано"));
                    Assert.Equal(new[] { "Волки", "Медведи" }, (string[])ui(() => teams.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                    Assert.Equal(3, (int)ui(() => players.Items.Count));
                    ui(() => teams.Items[0].Selected = true);
                    Assert.Equal(new[] { "Алексей", "Борис" }, (string[])ui(() => players.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                    Assert.True(File.Exists(Path.Combine(Swti, "wsptlocal.bin")));
                }
                finally
                {
                    click("button_close_Click");
                    ui(() => { main.Dispose(); return null; });
                }
            }
        }

        /// <summary>
        /// UpdateCheckTests cover the check (UpdateSoftware) on a Main that is not built; here the menu
        /// is opened and its notice thread fills and shows the notice panel.
        /// </summary>
        [Fact]
        public void MainMenuShowsTheNoticeOfANewerVersion()
        {
            using (var web = new WebServerStub())
            using (new KeptFile("conf", "swti", "updinfo.bin"))
            {
                File.Delete(Path.Combine(Swti, "updinfo.bin"));
                IWebProxy old = WebRequest.DefaultWebProxy;
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + web.Port);
                try
                {
                    using (var h = new MenuFormHost<Main>(() => new Main()))
                    {
                        Assert.True(Until(() => h.Do(() => h.Get<Panel>("panel_newversion").Visible)));
                        // shown from the UI thread, so that it is drawn and takes clicks
                        Assert.False(h.Do(() => h.Get<Panel>("panel_newversion").InvokeRequired));
                        Assert.Equal("Новая версия ПО 2.80", h.Do(() => h.Get<Label>("label_newversion").Text));
                        Assert.Equal("Новая версия программы", h.Do(() => h.Get<Label>("label_infoversion").Text));
                        Assert.Equal("Скачать", h.Do(() => h.Get<Button>("button_download").Text));
                        Assert.Single(Records(web, "updcheck", "\"host\": \"updates.example\""));
                    }
                }
                finally { WebRequest.DefaultWebProxy = old; }
            }
        }
    }
}
