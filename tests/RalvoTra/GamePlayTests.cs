using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Classes;
using RalvoTra;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Tests
{
    /// <summary>Runs a class's tests in the order of their names (they share one running game).</summary>
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name);
        }
    }

    /// <summary>
    /// One game, from the program's start: the radio-base stand-in on COM60 with a club of two teams
    /// (guns 1 and 2 red, gun 3 blue, three hits to death; a control point heard as Id 20) and a
    /// script of hits, a kill, a revival, refills, an instructor's kill and a captured point; the game
    /// window opened as Main opens it.
    /// </summary>
    public sealed class GamePlaySession : IDisposable
    {
        public const string Club = "base name=LSD-RM8 band=0 id=1\n" +
            "gun 0x100001 id=1 team=0 hitstodeath=3\ngun 0x100002 id=2 team=0 hitstodeath=3\ngun 0x100003 id=3 team=1 hitstodeath=3\n" +
            "headband 0x700014 id=20 hitstodeath=0";
        public const string Script = "hit 3 1\nhit 3 1\nhit 3 1\nrevive 3\nammo 1 2\nlife 3\nhit 2 1\nkill 2\nevent 20 211 1\nhit 1 3";
        public RadioBase Base;
        public GameWindow Window;
        public string[] RowsAtOpen;
        public string BaseLabel;
        public string AutoSaved;
        readonly KeptFile conf = new KeptFile("conf", "conf.ini");

        public GamePlaySession()
        {
            Base = RadioBase.Start(60, Club, Script);
            Window = new GameWindow();
            RowsAtOpen = GamePlayTests.Column(Window, "NameOrCommand");
            BaseLabel = Window.Invoke(g => Window.Get<Label>("labelTranslInfo").Text);
        }

        public void Dispose()
        {
            if (Window != null) Window.Dispose();
            Base.Dispose();
            if (AutoSaved != null) File.Delete(AutoSaved);
            conf.Dispose();
        }
    }

    [TestCaseOrderer("Tests.ByName", "Tests")]
    public class GamePlayTests : IClassFixture<GamePlaySession>
    {
        readonly GamePlaySession s;
        readonly ITestOutputHelper o;
        GameWindow W { get { return s.Window; } }
        public GamePlayTests(GamePlaySession s, ITestOutputHelper o) { this.s = s; this.o = o; }

        public static string[] Column(GameWindow w, string column)
        {
            return w.Invoke(g => w.Get<DataGridView>("dataGridView_Game").Rows.Cast<DataGridViewRow>()
                .Select(r => "" + r.Cells[column].Value).ToArray());
        }
        static string Cell(GameWindow w, string name, string column)
        {
            return w.Invoke(g => w.Get<DataGridView>("dataGridView_Game").Rows.Cast<DataGridViewRow>()
                .Where(r => "" + r.Cells["NameOrCommand"].Value == name).Select(r => "" + r.Cells[column].Value).First());
        }
        static string[] EventTable(GameWindow w)
        {
            return w.Invoke(g => w.Get<DataGridView>("dataGridView_Events").Rows.Cast<DataGridViewRow>()
                .Select(r => "" + r.Cells[1].Value).ToArray());
        }
        void Screenshot(string file)
        {
            W.Invoke(g =>
            {
                using (var b = new Bitmap(g.Width, g.Height))
                {
                    using (var gr = Graphics.FromImage(b)) gr.CopyFromScreen(g.PointToScreen(Point.Empty), Point.Empty, g.Size);
                    b.Save(Path.Combine(Path.GetTempPath(), file));
                }
            });
        }

        [Fact]
        public void Job01_OpenNewGameFindsTheBaseAndListsPlayersByTeam()
        {
            Assert.Contains("LSD-RM8", s.BaseLabel);
            Assert.Equal(new[] { "КРАСНЫЕ", "1", "2", "СИНИЕ", "3" }, s.RowsAtOpen);
            Assert.Equal("3", W.Invoke(g => W.Get<Label>("label_PlayerCountNum").Text));
            Assert.Contains(s.Base.Received(), f => f.StartsWith("14 10 00 03"));
        }

        [Fact]
        public void Job02_ScriptedEventsUpdateTheTableAndTheEventList()
        {
            W.Click("buttonGetStats");
            Assert.True(W.WaitFor(g => EventTable(W).Length >= 10, 30000), string.Join("\n", EventTable(W)) + string.Join("\n", W.NewErrors()));
            Assert.True(W.WaitFor(g => Cell(W, "3", "Revival") == "1"));
            Screenshot("gameplay-game.png");

            Assert.Equal("1", Cell(W, "1", "Frags"));
            Assert.Equal("4", Cell(W, "1", "hit"));
            Assert.Equal("1", Cell(W, "3", "Death"));
            Assert.Equal("3", Cell(W, "3", "Injured"));
            Assert.Equal("Убит инструктором", Cell(W, "2", "Killer"));
            Assert.Equal("1", Cell(W, "КРАСНЫЕ", "Frags"));
            Assert.Equal("0 / 1", Cell(W, "КРАСНЫЕ", "ControlPoint"));
            var ev = EventTable(W);
            Assert.Contains("Игрок 1 убил игрока 3 и нанёс урон: 1", ev);
            Assert.Contains("Оживление игрока 3", ev);
            Assert.Contains("Пополнение боезапаса игрока 1 на кол-во обойм: 2", ev);
            Assert.Contains(ev, e => e.Contains("(Красные) захватил контрольную точку"));
            Assert.Empty(W.NewErrors());
        }

        [Fact]
        public void Job03_PopUpsShowNewEventsWhenTheEventListIsOff()
        {
            W.Invoke(g => W.Get<ToolStripComboBox>("toolStripComboBox_EventShow").SelectedIndex = 0);
            s.Base.AddEvents("hit 3 2");
            Assert.True(W.WaitFor(g => W.Get<Panel[]>("panels_events").Any(p => p != null && p.Visible && p.Controls[0].Text == "Игрок 2 ранил игрока 3 и нанёс урон: 1")));
            Assert.True(W.Invoke(g => W.Get<SplitContainer>("splitContainer_tables").Panel2Collapsed));
            Screenshot("gameplay-popup.png");
        }

        [Fact]
        public void Job03b_PopUpMessagesMenuItemAddsPopUpsToTheShownEventList()
        {
            W.Invoke(g => W.Get<ToolStripComboBox>("toolStripComboBox_EventShow").SelectedIndex = 1);
            W.Click("PopUpMessagesToolStripMenuItem");
            Assert.Equal("1", new Configuration().MasConfig["PopUpMessages"] as string);
            s.Base.AddEvents("hit 3 1");
            Assert.True(W.WaitFor(g => W.Get<Panel[]>("panels_events").Any(p => p != null && p.Visible && p.Controls[0].Text == "Игрок 1 ранил игрока 3 и нанёс урон: 1")));
        }

        [Fact]
        public void Job04_AutoSaveDuringTheGameWritesWhatContinueReads()
        {
            string dir = Path.Combine(Application.StartupPath, "Games", "autosave");
            var before = Directory.GetFiles(dir, "game_*.xml");
            W.Set("LastAutoSaveTime", DateTime.Now.AddMinutes(-2));
            Assert.True(W.WaitFor(g => Directory.GetFiles(dir, "game_*.xml").Except(before).Any()));
            s.AutoSaved = Directory.GetFiles(dir, "game_*.xml").Except(before).Single();
            Thread.Sleep(500);
            var teams = new ArrayList();
            Assert.True(new XmlGen().ParseXMLgame(s.AutoSaved, teams, new List<GameEvent>(), new SortedList()) >= 0);
            Assert.Equal(1, ((PlayerInfo)((TeamInfo)teams[0]).MassPlayers[0]).Frags);
        }

        [Fact]
        public void Job04b_ZombieEventMovesThePlayerToTheZombies()
        {
            s.Base.AddEvents("event 2 217 3");
            Func<string[]> events = () => W.Invoke(g => W.Get<List<GameEvent>>("AllEventsCalc").Select(e => e.Message).ToArray());
            Assert.True(W.WaitFor(g => events().Contains("Игрок 2 стал зомби")), string.Join("\n", events()));
            Assert.True(W.WaitFor(g => Column(W, "NameOrCommand").Contains("ЗОМБИ")), string.Join("|", Column(W, "NameOrCommand")));
            Assert.Equal(new[] { "ЛЮДИ", "1", "СИНИЕ", "3", "ЗОМБИ", "2" }, Column(W, "NameOrCommand"));
            s.Base.AddEvents("event 3 217 2");
            Assert.True(W.WaitFor(g => Column(W, "NameOrCommand").Contains("ЖЁЛТЫЕ")), string.Join("|", Column(W, "NameOrCommand")));
            Assert.Equal(new[] { "ЛЮДИ", "1", "СИНИЕ", "ЖЁЛТЫЕ", "3", "ЗОМБИ", "2" }, Column(W, "NameOrCommand"));
        }

        [Fact]
        public void Job05_ClockCountsDownAndEndsTheRound()
        {
            Func<string> timer = () => W.Invoke(g => W.Get<Label>("labelTimer").Text);
            string t1 = timer();
            Thread.Sleep(2200);
            string t2 = timer();
            Assert.True(string.CompareOrdinal(t2, t1) < 0 && t1.StartsWith("00 : 14"), t1 + " -> " + t2);

            W.Invoke(g => W.Set("timer_real_second", W.Get<int>("timer_minutes") * 60 - 2.0));
            Assert.True(W.WaitFor(g => timer() == "Конец", 10000), timer());
            Assert.True(W.Invoke(g => W.Get<Button>("button_reloadtimer").Visible));
            Assert.Contains(s.Base.Received(), f => f.StartsWith("5A"));

            W.Click("button_reloadtimer");
            Assert.StartsWith("00 : 1", timer());
        }

        [Fact]
        public void Job06_StopEndsTheStatisticsStream()
        {
            W.Click("buttonGetStats");
            Assert.True(W.WaitFor(g => !W.Get<bool>("Run")));
            Assert.True(W.WaitFor(g => W.Get<Button>("buttonGetStats").Text == "Начать игру"), W.Invoke(g => W.Get<Button>("buttonGetStats").Text));
            Assert.True(W.WaitFor(g => s.Base.BaseField("stream") == 0));
        }

        [Fact]
        public void Job07_SaveHtmlWritesTheTableAndTheEvents()
        {
            string file = Path.Combine(Path.GetTempPath(), "gameplay-" + Guid.NewGuid().ToString("N") + ".html");
            W.FileAnswer = file;
            W.Click("button_SaveLog");
            Assert.True(File.Exists(file), string.Join("|", W.Dialogs));
            string html = File.ReadAllText(file, Encoding.Unicode);
            File.Delete(file);
            Assert.Contains("Игрок 1 убил игрока 3", html);
            Assert.Contains("Красные", html, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void Job08_ExportXmlWritesPlayersWithTheirFrags()
        {
            string file = Path.Combine(Path.GetTempPath(), "gameplay-" + Guid.NewGuid().ToString("N") + ".xml");
            W.FileAnswer = file;
            W.Click("button_xmlexport");
            Assert.True(File.Exists(file), string.Join("|", W.Dialogs));
            string xml = File.ReadAllText(file);
            File.Delete(file);
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            Assert.Equal("СИНИЕ", doc.SelectSingleNode("//team[@ID='1']/name").InnerText);
            Assert.Equal("1", doc.SelectSingleNode("//player[name='1']/points").InnerText);
        }

        [Fact]
        public void Job08b_ClearStatisticsFromTheMenuStartsTheGameDurationAgain()
        {
            W.Set("TimerValue", TimeSpan.FromMinutes(10));      // the window was opened ten minutes ago
            W.Answer = DialogResult.Yes;
            W.Click("toolStripMenuItem_ClearStats");
            string file = Path.Combine(Path.GetTempPath(), "gameplay-" + Guid.NewGuid().ToString("N") + ".html");
            W.FileAnswer = file;
            W.Click("button_SaveLog");
            string html = File.ReadAllText(file, Encoding.Unicode);
            File.Delete(file);
            Assert.Contains("Игра шла 0 часов 0 минут", html);
        }

        [Fact]
        public void Job09_ClearStatisticsZeroesTheTableAndTheDevices()
        {
            int before = s.Base.Received().Length;
            W.Answer = DialogResult.Yes;
            W.Click("buttonClearStats");
            Assert.True(W.WaitFor(g => Cell(W, "1", "Frags") == "0" && Cell(W, "3", "Death") == "0"), Cell(W, "1", "Frags"));
            Assert.True(W.Invoke(g => ((System.ComponentModel.ISupportInitializeNotification)W.Get<System.Data.DataSet>("dataSetEvents").Tables[0]).IsInitialized));
            var frames = s.Base.Received().Skip(before).ToArray();
            foreach (var f in new[] { "19 01 01 19", "19 02 02 19", "19 03 03 19" }) Assert.Contains(f, frames);
            // stopping the game aborts its polling thread, which logs the abort (as it always did)
            Assert.Empty(W.NewErrors().Where(e => !e.Contains("Thread was being aborted")));
        }

        [Fact]
        public void Job10_ContinueGameReadsTheLastAutosave()
        {
            Assert.NotNull(s.AutoSaved);
            s.Window.Dispose();
            s.Window = new GameWindow(true);
            Assert.Equal(new[] { "КРАСНЫЕ", "1", "2", "СИНИЕ", "3" }, Column(W, "NameOrCommand"));
            Assert.Equal("1", Cell(W, "1", "Frags"));
            Assert.Equal("1", Cell(W, "3", "Death"));
        }
    }
}
