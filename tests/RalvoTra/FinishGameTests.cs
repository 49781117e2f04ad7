using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Awesomium.Core;
using Awesomium.Windows.Forms;
using Classes;
using RalvoTra;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Finishing a game on a game window that is built but not shown: devices told, duplicate ids
    /// resolved, awards and kills matrix, result images and cards, PDF of them, the fiscal log viewer,
    /// and the new-style web view (scripts recorded and page calls through the Awesomium stand-in).
    /// </summary>
    public class FinishGameTests
    {
        const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        const int Com = 63;

        static void OnSta(Action<GameForm> body)
        {
            Exception failure = null;
            var t = new Thread(() =>
            {
                try
                {
                    var game = new GameForm(new Main(), 1, new Panel());
                    body(game);
                }
                catch (Exception e) { failure = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(180000), "game window did not answer");
            if (failure != null) throw new Exception("finish test failed", failure);
        }

        static object Get(GameForm g, string name) { return typeof(GameForm).GetField(name, F).GetValue(g); }
        static void Set(GameForm g, string name, object v) { typeof(GameForm).GetField(name, F).SetValue(g, v); }
        static object Call(GameForm g, string name, params object[] args) { return typeof(GameForm).GetMethod(name, F).Invoke(g, args); }

        static PlayerInfo Player(int id, string name, int frags, int deaths)
        {
            var p = new PlayerInfo { Name = name, id_in_stat = id, Frags = frags, Kills = frags, Deaths = deaths, Hit = frags * 2, State = 1 };
            p.Device.Id = id;
            p.Device.is_ActiveInStat = 1;
            return p;
        }
        static TeamInfo Team(int id, string name, params PlayerInfo[] players)
        {
            var t = new TeamInfo { Id_team = id, TeamName = name, IsActive = true };
            foreach (var p in players) { p.Device.Id_Team = id; p.TeamName = name; t.MassPlayers.Add(p); t.Frags += p.Frags; }
            return t;
        }
        static GameEvent Kill(int victim, int killer)
        {
            var e = new GameEvent();
            e.AddEvent(1, victim, "", DateTime.Now, 1, 1, 1, killer, "kill", 1);
            e.id_in_stat = victim;
            return e;
        }
        static void Teams(GameForm g, params TeamInfo[] teams)
        {
            var mt = (ArrayList)Get(g, "MassTeams");
            mt.Clear();
            mt.AddRange(teams);
        }
        static void WaitFinishThread(GameForm g)
        {
            var th = (Thread)Get(g, "FinishThread");
            Assert.NotNull(th);
            Assert.True(th.Join(120000), "result images not generated");
        }
        static string Results { get { return Path.Combine(Application.StartupPath, "Games/Results"); } }

        [Fact]
        public void FinishTellsTheDevicesAndReidsDuplicateIds()
        {
            using (var rb = RadioBase.Start(Com, "gun 0x123456 id=1 team=0\ngun 0x123457 id=1 team=1"))
            {
                OnSta(g =>
                {
                    var tr = new TranslatorInfo(false, 0);
                    Assert.True(tr.InitComPort(Com) >= 0);
                    tr.GetTranslator();
                    Set(g, "MyTranslator", tr);
                    var red = Player(1, "R1", 3, 0);
                    var blue = Player(1, "B1", 0, 2);
                    Teams(g, Team(0, "Красные", red), Team(1, "Синие", blue));
                    var events = (List<GameEvent>)Get(g, "AllEventsCalc");
                    events.Clear();
                    events.Add(Kill(1, 1));

                    g.FinishNGS();
                    WaitFinishThread(g);
                    tr.ComPort.Close();

                    Assert.Equal(1, red.id_in_stat);
                    Assert.Equal(101, blue.id_in_stat);
                    Assert.Equal(101, events[0].IdDevice);
                    Assert.Equal(101, events[0].Killer);
                    Assert.True(File.Exists(Path.Combine(Results, "PlayersCards/card101.jpg")));
                });
                for (int i = 0; i < 50 && !rb.Received().Any(f => f.StartsWith("5A 01 01 01 01 01")); i++)
                    Thread.Sleep(100);
                Assert.True(rb.Received().Any(f => f.StartsWith("5A 01 01 01 01 01")), string.Join("\n", rb.LogLines()));
            }
        }

        [Fact]
        public void AwardsWinnersKillsMatrixAndCsv()
        {
            OnSta(g =>
            {
                var a = Player(1, "Альфа", 5, 1);
                var b = Player(2, "Браво", 1, 3);
                var c = Player(3, "Чарли", 2, 2);
                Teams(g, Team(0, "Красные", b), Team(1, "Синие", a, c));
                var events = (List<GameEvent>)Get(g, "AllEventsCalc");
                events.Clear();
                events.Add(Kill(2, 1));
                events.Add(Kill(2, 1));
                events.Add(Kill(1, 3));
                ((SortedList)Get(g, "MasLifePlayers"))[1] = new SortedList { { DateTime.MinValue, 100.0 }, { DateTime.MinValue.AddSeconds(5), 50.0 } };

                Call(g, "FinishGameOperation");
                WaitFinishThread(g);

                var nagr = (SortedList)Get(g, "MasPlayerNagr_g");
                Assert.Same(a, nagr["FRAGS-MAX"]);
                Assert.Same(b, nagr["FRAGS-MIN"]);
                Assert.Equal(1, Get(g, "id_team_winner_g"));
                Assert.Equal(1, Get(g, "id_player_winner_g"));
                Assert.Equal(2, ((SortedList)Get(g, "MasKills_g"))["1-2"]);
                Assert.Equal(75.0, ((SortedList<int, double>)Get(g, "m_avglife"))[1]);
                Assert.Equal(3.5, ((SortedList<int, double[]>)Get(g, "masvus"))[1][0]);
                string[] kills = ((string)Get(g, "csvstr1")).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal("Альфа;2;0;0", kills[2]);
                Assert.Contains("Больше всех очков;Альфа;Синие;5", (string)Get(g, "csvstr0"));
                Assert.Contains("Синие;Чарли;2;2;2;4;", (string)Get(g, "csvstr2"));
            });
        }

        [Fact]
        public void ResultImagesPageThroughAndCardsOnlyForActivePlayers()
        {
            OnSta(g =>
            {
                var players = Enumerable.Range(1, 17).Select(i => Player(i, "P" + i, i, 1)).ToArray();
                players[16].Device.is_ActiveInStat = 0;
                Teams(g, Team(0, "Красные", players.Take(9).ToArray()), Team(1, "Синие", players.Skip(9).ToArray()));
                ((List<GameEvent>)Get(g, "AllEventsCalc")).Clear();
                var handle = g.Handle;

                Call(g, "FinishGameOperation");
                WaitFinishThread(g);
                Application.DoEvents();

                Assert.True(File.Exists(Path.Combine(Results, "currgame.jpg")));
                Assert.True(File.Exists(Path.Combine(Results, "currgame2.jpg")));
                Assert.True(File.Exists(Path.Combine(Results, "currgame3-1.jpg")));
                Assert.False(File.Exists(Path.Combine(Results, "currgame3-2.jpg")));
                Assert.True(File.Exists(Path.Combine(Results, "PlayersCards/card16.jpg")));
                Assert.False(File.Exists(Path.Combine(Results, "PlayersCards/card17.jpg")));

                Assert.Equal(1, Get(g, "is_finish_game_panel_show"));
                var pic = (PictureBox)Get(g, "pictureBox_fgimg");
                Assert.NotNull(pic.Image);
                var shown = pic.Image;
                Call(g, "PanelWinSizeTransform");
                Assert.Throws<ArgumentException>(() => shown.Width);
                shown = pic.Image;
                for (int i = 0; i < 4; i++)
                    Call(g, "label_rightFGimage_Click", g, EventArgs.Empty);
                Assert.Equal(3, Convert.ToInt32(pic.Tag));
                Assert.Throws<ArgumentException>(() => shown.Width);

                g.FinishNGS();
                Assert.Equal(0, Get(g, "is_finish_game_panel_show"));
            });
        }

        [Fact]
        public void PdfHoldsEveryResultPage()
        {
            OnSta(g =>
            {
                Teams(g, Team(0, "Красные", Player(1, "A", 1, 0)), Team(1, "Синие", Player(2, "B", 0, 1)));
                ((List<GameEvent>)Get(g, "AllEventsCalc")).Clear();
                Call(g, "FinishGameOperation");
                WaitFinishThread(g);

                var files = (string[])Call(g, "GetFinishImgsForPdf");
                Assert.Equal(5, files.Length);
                string pdf = Path.Combine(Path.GetTempPath(), "finish-test.pdf");
                var gen = new PdfGenerator();
                gen.AddImagesForGenerate(files);
                gen.Generate(pdf);
                string text = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
                File.Delete(pdf);
                Assert.StartsWith("%PDF", text);
                Assert.Contains("/Count 5", text);
            });
        }

        [Fact]
        public void FiscalLogViewerListsGamesWithTotals()
        {
            string path = Path.Combine(Application.StartupPath, "conf/hl/fl.bin");
            byte[] old = File.Exists(path) ? File.ReadAllBytes(path) : null;
            try
            {
                if (old != null) File.Delete(path);
                var fl = new FiscaleLog(Application.StartupPath);
                fl.AddFiscaleElement(new DateTime(2024, 5, 1, 12, 0, 0), 20, 30, 8);
                fl.AddFiscaleElement(new DateTime(2024, 5, 2, 12, 0, 0), 15, 10, 6);
                var form = new FiscaleLogForm();
                Assert.Equal(2, form.dataGridView_fl.Rows.Count);
                Assert.Equal("01.05.2024 12:00", form.dataGridView_fl.Rows[0].Cells[0].Value);
                Assert.Contains(": 35;", form.label_total.Text);
                Assert.Contains(": 14", form.label_total.Text);
                form.Dispose();
            }
            finally
            {
                if (old != null) File.WriteAllBytes(path, old); else File.Delete(path);
            }
        }

        [Fact]
        public void WebViewGetsTheTeamsAndItsCallsReachTheGameWindow()
        {
            OnSta(g =>
            {
                Teams(g, Team(0, "Красные", Player(1, "Альфа", 2, 0)), Team(1, "Синие", Player(2, "Браво", 0, 2)));
                ((List<GameEvent>)Get(g, "AllEventsCalc")).Clear();
                var wc = (WebControl)Get(g, "webControl_NGS");

                Call(g, "newGamestyleToolStripMenuItem_Click", g, EventArgs.Empty);
                Assert.EndsWith("include/NGS/start_game.html", wc.Source.OriginalString.Replace((char)92, (char)47));
                Assert.Contains("SetVar(\"is_startGame\",\"0\");", wc.Scripts);
                Assert.Contains(wc.Scripts, s => s.StartsWith("SetMasTeam(") && s.Contains("Браво"));

                var done = new ManualResetEvent(false);
                new Thread(() => { g.DirCallFuncInWC("SetVar", new[] { "time_finishGame", "1700000000000" }); done.Set(); }).Start();
                Assert.True(done.WaitOne(10000));
                Application.DoEvents();
                Assert.Contains("SetVar(\"time_finishGame\",\"1700000000000\");", wc.Scripts);

                wc.GlobalObjects["ScriptInterface"].Invoke("call", "FinishNGS", "");
                WaitFinishThread(g);
                Assert.True((bool)Get(g, "finish_from_ngs"));
                Assert.Contains("SetVar(\"closemodform\",\"1\");", wc.Scripts);
            });
        }
    }
}
