using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Classes;
using RalvoTra;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One game window, opened as Main opens it, on the radio-base stand-in (COM65): three guns
    /// (Ids 1 and 2 in team 0, Id 3 in team 1), the headband of player 1 and a medkit. The team list
    /// of the name menus is conf\commands.dat ("Волки": Алексей, Борис). Data files the menus write
    /// are put back afterwards.
    /// </summary>
    public sealed class GameMenuClub : IDisposable
    {
        public const int S1 = 0x123456, S2 = 0x123457, S3 = 0x123458, H1 = 0x700001, M1 = 0x500001;
        public readonly RadioBase Base;
        public readonly GameWindow W;
        readonly List<KeptFile> kept = new List<KeptFile>();

        public GameMenuClub()
        {
            foreach (var f in new[] { new[] { "conf", "conf.ini" }, new[] { "conf", "commands.dat" },
                new[] { "conf", "templates_games", "genconf.txt" }, new[] { "conf", "names", "lastnames.dat" },
                new[] { "conf", "swti", "ldbp.bin" } })
                kept.Add(new KeptFile(f));
            File.WriteAllLines(Path.Combine(Application.StartupPath, "conf", "commands.dat"),
                new[] { "!Command!:Волки", "Gamer:Алексей", "Gamer:Борис" }, Encoding.GetEncoding(1251));
            Base = RadioBase.Start(65, "base name=LSD-RM8 band=0 id=1\n" +
                "gun 0x123456 id=1 team=0 hitstodeath=8\ngun 0x123457 id=2 team=0 hitstodeath=8\ngun 0x123458 id=3 team=1 hitstodeath=8\n" +
                "headband 0x700001 id=1\nmedkit 0x500001 id=3");
            W = new GameWindow();
            W.Answer = DialogResult.Yes;
            if (!W.WaitFor(g => GameMenu.Players(W).Count == 3, 30000))
                throw new InvalidOperationException("the game window did not list the three players");
        }

        public void Dispose()
        {
            W.Dispose();
            Base.Dispose();
            foreach (var k in kept) k.Dispose();
        }
    }

    static class GameMenu
    {
        const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static DataGridView Grid(GameForm g) { return (DataGridView)typeof(GameForm).GetField("dataGridView_Game", F).GetValue(g); }
        public static T Field<T>(GameForm g, string name) { return (T)typeof(GameForm).GetField(name, F).GetValue(g); }

        public static List<PlayerInfo> Players(GameWindow w)
        {
            return w.Invoke(g => Field<ArrayList>(g, "MassTeams").Cast<TeamInfo>().SelectMany(t => t.MassPlayers.Cast<PlayerInfo>()).ToList());
        }
        public static PlayerInfo Player(GameWindow w, int id) { return Players(w).Single(p => p.Device.Id == id); }

        /// <summary>Names shown in the players grid, top to bottom.</summary>
        public static string[] Rows(GameWindow w)
        {
            return w.Invoke(g => Grid(g).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["NameOrCommand"].Value)).ToArray());
        }

        /// <summary>Selects the grid row of the player with this device Id (or of the team with this Id_team).</summary>
        public static int Select(GameWindow w, int id, bool team = false)
        {
            return w.Invoke(g =>
            {
                DataGridView grid = Grid(g);
                grid.ClearSelection();
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => team
                    ? r.Tag is TeamInfo && ((TeamInfo)r.Tag).Id_team == id
                    : r.Tag is PlayerInfo && ((PlayerInfo)r.Tag).Device.Id == id);
                row.Selected = true;
                return row.Index;
            });
        }

        /// <summary>Raises an event of a control or menu item through its protected On... method (the wired handlers run).</summary>
        public static void Raise(GameWindow w, string field, string onMethod, EventArgs e)
        {
            w.Invoke(g =>
            {
                object c = Field<object>(g, field);
                c.GetType().GetMethods(F).First(m => m.Name == onMethod && m.GetParameters().Length == 1).Invoke(c, new object[] { e });
            });
        }

        public static void Choose(GameWindow w, string combo, int index)
        {
            w.Invoke(g =>
            {
                object c = Field<object>(g, combo);
                if (c is ToolStripComboBox) ((ToolStripComboBox)c).SelectedIndex = index;
                else ((ComboBox)c).SelectedIndex = index;
            });
        }

        public static int Count(RadioBase rb, string framePrefix) { return rb.Received().Count(f => f.StartsWith(framePrefix)); }

        public static T WaitForm<T>(GameWindow w, int timeoutMs = 20000) where T : Form
        {
            T found = null;
            w.WaitFor(g => (found = Application.OpenForms.OfType<T>().FirstOrDefault()) != null, timeoutMs);
            return found;
        }
    }

    /// <summary>
    /// The game window's menu actions on the players, the base and the game template, from the
    /// program's start (Main's way of opening the game window) against the radio-base stand-in.
    /// </summary>
    [Collection("conf")]
    public class GameMenuTests : IClassFixture<GameMenuClub>, IDisposable
    {
        readonly GameMenuClub club;
        readonly int dialogsAtStart;
        GameWindow W { get { return club.W; } }
        RadioBase Rb { get { return club.Base; } }

        public GameMenuTests(GameMenuClub club)
        {
            this.club = club;
            W.Answer = DialogResult.Yes;
            dialogsAtStart = W.Dialogs.Count;
        }

        /// <summary>No action ended in an error message or an error log line.</summary>
        public void Dispose()
        {
            Assert.DoesNotContain("Ошибка", W.Dialogs.Skip(dialogsAtStart));
            Assert.Empty(W.NewErrors());
        }

        string NameOf(int id) { return GameMenu.Player(W, id).Name; }

        [Fact]
        public void RenameFromTheMenuTakesANameFromItsOwnerOnlyWhenConfirmedAndBlankRestoresTheDefault()
        {
            Action<int, bool, string> rename = (id, team, name) =>
            {
                GameMenu.Select(W, id, team);
                GameMenu.Raise(W, "contextMenuStrip", "OnOpened", EventArgs.Empty);
                W.Invoke(g => GameMenu.Field<ToolStripTextBox>(g, "toolStripTextBox_vr").Text = name);
                GameMenu.Raise(W, "SetName_ToolStripMenuItem", "OnDropDownClosed", EventArgs.Empty);
            };
            rename(1, false, "Анна");
            Assert.Equal("Анна", NameOf(1));
            int dialogs = W.Dialogs.Count;
            rename(2, false, "Анна");              // the name is taken: confirmed, the old owner gets his device number
            Assert.Equal(dialogs + 1, W.Dialogs.Count);
            Assert.Equal("Анна", NameOf(2));
            Assert.Equal("1", NameOf(1));
            Assert.Contains("Анна", GameMenu.Rows(W));

            rename(1, true, "Львы");
            Assert.Contains("ЛЬВЫ", GameMenu.Rows(W));
            rename(1, true, "");
            Assert.Contains("СИНИЕ", GameMenu.Rows(W));
            Assert.DoesNotContain("ЛЬВЫ", GameMenu.Rows(W));
        }

        [Fact]
        public void RenameFromTheTeamAndPlayerListsOfTheTeamManager()
        {
            GameMenu.Select(W, 0, true);
            GameMenu.Choose(W, "toolStripComboBox_GameCommands", 0);
            Assert.Contains("ВОЛКИ", GameMenu.Rows(W));
            Assert.Equal("Волки", W.Invoke(g => GameMenu.Field<ArrayList>(g, "MassTeams").Cast<TeamInfo>().Single(t => t.Id_team == 0).TeamName));
            Assert.Equal(new[] { "Алексей", "Борис" }, W.Invoke(g => GameMenu.Field<ToolStripComboBox>(g, "toolStripComboBox_Gamers").Items.Cast<object>().Select(o => o.ToString()).ToArray()));

            GameMenu.Select(W, 3);
            GameMenu.Choose(W, "toolStripComboBox_Gamers", 1);
            Assert.Equal("Борис", NameOf(3));
            Assert.Contains("Борис", GameMenu.Rows(W));
        }

        [Fact]
        public void QuickRenamePanelRenamesOnEnterKeepsTheNameInLastnamesAndRefusesATakenName()
        {
            int row = GameMenu.Select(W, 2);
            GameMenu.Raise(W, "dataGridView_Game", "OnCellDoubleClick", new DataGridViewCellEventArgs(1, row));
            Assert.True(W.Invoke(g => GameMenu.Field<Panel>(g, "panel_playerchange").Visible));
            Assert.Equal(NameOf(2), W.Invoke(g => GameMenu.Field<TextBox>(g, "textBox_fastchangename").Text));
            W.Invoke(g => GameMenu.Field<TextBox>(g, "textBox_fastchangename").Text = "Вера");
            GameMenu.Raise(W, "textBox_fastchangename", "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.False(W.Invoke(g => GameMenu.Field<Panel>(g, "panel_playerchange").Visible));
            Assert.Equal("Вера", NameOf(2));
            Assert.Contains("Вера", GameMenu.Rows(W));
            Assert.Contains("P2|Вера", File.ReadAllLines(Path.Combine(Application.StartupPath, "conf", "names", "lastnames.dat")));

            // a name another player has is not given twice
            row = GameMenu.Select(W, 3);
            string before = NameOf(3);
            GameMenu.Raise(W, "dataGridView_Game", "OnCellDoubleClick", new DataGridViewCellEventArgs(1, row));
            W.Invoke(g => GameMenu.Field<TextBox>(g, "textBox_fastchangename").Text = "Вера");
            GameMenu.Raise(W, "textBox_fastchangename", "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal(before, NameOf(3));
        }

        [Fact]
        public void MovingAPlayerToAnotherTeamSetsTheGunsTeamAndRegroupsTheTable()
        {
            Action<int> move = team =>
            {
                GameMenu.Select(W, 3);
                W.Invoke(g => GameMenu.Field<ToolStripComboBox>(g, "toolStripComboBox_TransferToTheTeam").PerformClick());
                GameMenu.Choose(W, "toolStripComboBox_TransferToTheTeam", team);
            };
            move(0);
            Assert.Equal(0, Rb.Field(GameMenuClub.S3, "team"));
            var teams = W.Invoke(g => GameMenu.Field<ArrayList>(g, "MassTeams").Cast<TeamInfo>().ToList());
            Assert.Contains(teams.Single(t => t.Id_team == 0).MassPlayers.Cast<PlayerInfo>(), p => p.Device.Id == 3);
            Assert.DoesNotContain(teams.SelectMany(t => t.Id_team == 0 ? new PlayerInfo[0] : t.MassPlayers.Cast<PlayerInfo>()), p => p.Device.Id == 3);

            move(1);
            Assert.Equal(1, Rb.Field(GameMenuClub.S3, "team"));
            Assert.Equal(1, GameMenu.Player(W, 3).Device.Id_Team);
        }

        [Fact]
        public void KillAndReviveOnePlayer()
        {
            GameMenu.Select(W, 1);
            W.Click("ToolStripMenuItem_KillGamer");
            Assert.True(W.WaitFor(g => Rb.Field(GameMenuClub.S1, "hits") == 8, 3000));
            Assert.Equal(0, Rb.Field(GameMenuClub.S2, "hits"));
            Assert.StartsWith("21 01", Rb.Received().Last(f => f.StartsWith("21 ")));

            W.Click("ToolStripMenuItem_RevivalGamer");
            Assert.True(W.WaitFor(g => Rb.Field(GameMenuClub.S1, "hits") == 0, 3000));
            Assert.StartsWith("22 01", Rb.Received().Last(f => f.StartsWith("22 ")));
        }

        [Fact]
        public void KillAllThenRespawnAll()
        {
            int before = GameMenu.Count(Rb, "5A");
            W.Click("toolStripMenuItem_AllKill");
            Assert.True(W.WaitFor(g => GameMenu.Count(Rb, "5A") - before == 30, 3000));
            foreach (int s in new[] { GameMenuClub.S1, GameMenuClub.S2, GameMenuClub.S3 })
                Assert.Equal(8, Rb.Field(s, "hits"));

            before = GameMenu.Count(Rb, "59");
            W.Click("buttonRespawn");
            Assert.True(W.WaitFor(g => GameMenu.Count(Rb, "59") - before == 1, 3000));
            foreach (int s in new[] { GameMenuClub.S1, GameMenuClub.S2, GameMenuClub.S3 })
                Assert.Equal(0, Rb.Field(s, "hits"));
        }

        [Fact]
        public void PauseAndResume()
        {
            int on = GameMenu.Count(Rb, "4E"), off = GameMenu.Count(Rb, "4D");
            W.Click("PauseOnToolStripMenuItem");
            Assert.True(W.WaitFor(g => Rb.BaseField("paused") == 1 && GameMenu.Count(Rb, "4E") == on + 3, 5000));
            W.Click("PauseOffToolStripMenuItem");
            Assert.True(W.WaitFor(g => Rb.BaseField("paused") == 0 && GameMenu.Count(Rb, "4D") == off + 3, 5000));
        }

        [Fact]
        public void SwitchingToSeveralBasesAndBackFindsTheBaseAndListsThePlayersAgain()
        {
            W.Click("ToolStripMenuItem_MultiRadiobase");
            Assert.Equal("1", new Configuration().MasConfig["manytranslator"] as string);
            Assert.Equal(1, W.Get<int>("typereading"));
            Assert.NotNull(W.Get<TranslatorInfo[]>("MyTranslators")[0]);
            Assert.Equal(3, GameMenu.Players(W).Count);
            Assert.True(W.Invoke(g => GameMenu.Field<Button>(g, "buttonGetStats").Enabled));

            W.Click("ToolStripMenuItem_OneRadiobase");
            Assert.Equal("0", new Configuration().MasConfig["manytranslator"] as string);
            Assert.Equal(0, W.Get<int>("typereading"));
            Assert.Equal(3, GameMenu.Players(W).Count);
            Assert.True(W.Invoke(g => GameMenu.Field<Button>(g, "buttonGetStats").Enabled));
        }

        [Fact]
        public void BandChangeIsConfirmedSentReadBackAndTheDevicesAreSearchedAgain()
        {
            Action<int> band = b =>
            {
                W.Invoke(g => GameMenu.Field<ToolStripComboBox>(g, "toolStripComboBox_radiobaseD").PerformClick());
                GameMenu.Choose(W, "toolStripComboBox_radiobaseD", b);
            };
            int dialogs = W.Dialogs.Count;
            band(2);
            Assert.Equal(2, Rb.BaseField("band"));
            Assert.Equal(dialogs + 2, W.Dialogs.Count);     // the question and the report
            Assert.Empty(GameMenu.Players(W));              // the guns stay on band 1
            band(0);
            Assert.Equal(0, Rb.BaseField("band"));
            Assert.Equal(3, GameMenu.Players(W).Count);
        }

        [Fact]
        public void TemplateChoiceIsSavedAndItsFragRulesApply()
        {
            W.Click("label_tempgamechange");
            Assert.Equal(new[] { "Командная игра", "Игра на очки", "На выбывание" },
                W.Invoke(g => GameMenu.Field<ComboBox>(g, "comboBox_gamekind").Items.Cast<object>().Select(o => o.ToString()).ToArray()));
            GameMenu.Choose(W, "comboBox_gamekind", 1);
            Assert.Equal("1|0", File.ReadAllLines(Path.Combine(Application.StartupPath, "conf", "templates_games", "genconf.txt"))[0]);
            Assert.Equal("Игра на очки", W.Invoke(g => GameMenu.Field<Label>(g, "label_tempgame").Text));
            Assert.False(W.Invoke(g => GameMenu.Field<ComboBox>(g, "comboBox_gamekind").Visible));

            // player 1 kills his team mate 2: KILLFRIEND:-1 of the template
            PlayerInfo killer = GameMenu.Player(W, 1), victim = GameMenu.Player(W, 2);
            int frags = killer.Frags;
            W.Call("ProcessFragOperation", "death", victim, 1, 0);
            Assert.Equal(frags - 1, killer.Frags);
            Assert.Equal("KILLFRIEND", W.Get<List<GameEvent>>("AllEventsCalc").Last().dop);

            W.Click("label_tempgamechange");
            GameMenu.Choose(W, "comboBox_gamekind", 0);
            Assert.Equal("0|0", File.ReadAllLines(Path.Combine(Application.StartupPath, "conf", "templates_games", "genconf.txt"))[0]);
            W.Call("ProcessFragOperation", "death", victim, 1, 0);
            Assert.Equal(frags - 1, killer.Frags);
            killer.Frags = frags;
        }

        [Fact]
        public void ColumnHeaderClickSortsTeamsAndPlayersAndASecondClickReversesTheOrder()
        {
            W.Invoke(g =>
            {
                foreach (TeamInfo t in GameMenu.Field<ArrayList>(g, "MassTeams"))
                    t.Frags = t.Id_team == 1 ? 10 : 6;
            });
            GameMenu.Player(W, 1).Frags = 1; GameMenu.Player(W, 2).Frags = 5; GameMenu.Player(W, 3).Frags = 10;
            Func<int[]> order = () => W.Invoke(g => GameMenu.Grid(g).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Tag is PlayerInfo ? ((PlayerInfo)r.Tag).Device.Id : -1 - ((TeamInfo)r.Tag).Id_team).ToArray());
            var header = new DataGridViewCellMouseEventArgs(3, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            GameMenu.Raise(W, "dataGridView_Game", "OnColumnHeaderMouseClick", header);
            Assert.Equal(new[] { -2, 3, -1, 2, 1 }, order());
            GameMenu.Raise(W, "dataGridView_Game", "OnColumnHeaderMouseClick", header);
            Assert.Equal(new[] { -1, 1, 2, -2, 3 }, order());
            foreach (var p in GameMenu.Players(W)) p.Frags = 0;
        }

        [Fact]
        public void ExitDialogStayKeepsTheGameAndTheWindowsCloseBoxAsksAgain()
        {
            W.Answer = DialogResult.Cancel;
            int dialogs = W.Dialogs.Count;
            W.Click("buttonExitMenu");
            Assert.Equal(new[] { "Выход" }, W.Dialogs.Skip(dialogs).ToArray());
            Assert.False(W.Invoke(g => g.IsDisposed || W.Main.Visible));

            W.Invoke(g => g.Close());
            Assert.Equal(new[] { "Выход", "Выход" }, W.Dialogs.Skip(dialogs).ToArray());
            Assert.True(W.Invoke(g => !g.IsDisposed && g.Visible));
        }

        [Fact]
        public void IndividualConfigurationOpensTheDeviceWindowWithThePlayersOrTheTeamsGunsAndHeadbands()
        {
            foreach (bool team in new[] { false, true })
            {
                var expected = team ? new[] { GameMenuClub.S1, GameMenuClub.S2, GameMenuClub.H1 } : new[] { GameMenuClub.S1, GameMenuClub.H1 };
                GameMenu.Select(W, team ? 0 : 1, team);
                W.Click(team ? "ToolStripMenuItem_ConfForGamerCommand" : "ToolStripMenuItem_ConfForGamer");
                var fd = GameMenu.WaitForm<RenveRio.FormDevice>(W);
                Assert.NotNull(fd);
                var list = (ListView)typeof(RenveRio.FormDevice).GetField("listViewManager", GameWindow.F).GetValue(fd);
                Assert.True(W.WaitFor(g => list.Items.Count == expected.Length, 30000), "device list: " + W.Invoke(g => list.Items.Count));
                Assert.Equal(expected, W.Invoke(g => list.Items.Cast<ListViewItem>().Select(i => ((DeviceInfo)i.Tag).Serial).OrderBy(x => x).ToArray()));
                W.Invoke(g => fd.Close());
                Assert.True(W.WaitFor(g => GameMenu.Field<Button>(g, "buttonGetStats").Enabled, 20000));
                Assert.True(W.Invoke(g => GameMenu.Field<TranslatorInfo>(g, "MyTranslator").ComPort.IsOpen));
            }
        }

        [Fact]
        public void ColumnMenuItemHidesAndShowsItsColumnAndIsSaved()
        {
            Func<string> saved = () => (new Configuration().MasConfig["is_ShowTableColumns"] as string).Split(',')[5];
            W.Click("ToolStripMenuItemHits");
            Assert.False(W.Invoke(g => GameMenu.Grid(g).Columns["hit"].Visible));
            Assert.Equal("0", saved());
            W.Click("ToolStripMenuItemHits");
            Assert.True(W.Invoke(g => GameMenu.Grid(g).Columns["hit"].Visible));
            Assert.Equal("1", saved());
        }

        [Fact]
        public void OptionalDevicesWindowOpensFromTheGameWithTheBasesOptionalDevicesAndTheGameFindsTheBaseAgain()
        {
            W.Click("ConfDopToolStripMenuItem");
            var f = GameMenu.WaitForm<RenveRio.ConfOptionDeviceForm>(W);
            Assert.NotNull(f);
            var list = (ListView)typeof(RenveRio.ConfOptionDeviceForm).GetField("listViewManager", GameWindow.F).GetValue(f);
            Assert.True(W.WaitFor(g => list.Items.Count > 0, 30000));
            Assert.Equal(new[] { GameMenuClub.M1 }, W.Invoke(g => list.Items.Cast<ListViewItem>().Select(i => ((OptionDeviceInfo)i.Tag).Serial).ToArray()));
            W.Invoke(g => f.Close());
            Assert.True(W.WaitFor(g => GameMenu.Field<Button>(g, "buttonGetStats").Enabled, 20000));
            Assert.True(W.Invoke(g => GameMenu.Field<TranslatorInfo>(g, "MyTranslator").ComPort.IsOpen));
        }

        [Fact]
        public void OptionalDevicesWindowFromTheNewStylePageKeepsTheMenuOffUntilItCloses()
        {
            W.Call("OpenDopConfNI");
            var f = GameMenu.WaitForm<RenveRio.ConfOptionDeviceForm>(W);
            Assert.False(W.Invoke(g => GameMenu.Field<Button>(g, "buttonGetStats").Enabled));
            W.Invoke(g => f.Close());
            Assert.True(W.WaitFor(g => GameMenu.Field<Button>(g, "buttonGetStats").Enabled, 20000));
            Assert.True(W.Invoke(g => GameMenu.Field<TranslatorInfo>(g, "MyTranslator").ComPort.IsOpen));
        }
    }
}

namespace Tests
{
    public sealed class GameExitBase : IDisposable
    {
        public readonly RadioBase Base = RadioBase.Start(66, "base name=LSD-RM8 band=0 id=1\ngun 0x123456 id=1 team=0");
        public void Dispose() { Base.Dispose(); }
    }

    /// <summary>
    /// The exit dialog of the game window (ExitForm, then the "leave the statistics mode?" question
    /// of a new game): back to the main menu, or quit the program. Each test opens its own game
    /// window on the stand-in base (COM66), as Main does.
    /// </summary>
    [Collection("conf")]
    public class GameExitTests : IClassFixture<GameExitBase>
    {
        [Fact]
        public void BackToTheMainMenuClosesTheGameAndShowsTheMenu()
        {
            using (var w = new GameWindow())
            {
                w.Answer = DialogResult.Yes;
                int dialogs = w.Dialogs.Count;
                w.Click("buttonExitMenu");
                Assert.Equal(new[] { "Выход", "Предупреждение" }, w.Dialogs.Skip(dialogs).ToArray());
                Assert.True(w.Invoke(g => g.IsDisposed && w.Main.Visible));
            }
        }

        [Fact]
        public void QuitClosesTheGameAndTheHiddenMenu()
        {
            var w = new GameWindow();
            try
            {
                // as in the program: the menu was shown, then hidden when the game window opened
                w.Invoke(() => { w.Main.Show(); w.Main.Visible = false; });
                w.Answer = DialogResult.OK;
                int dialogs = w.Dialogs.Count;
                w.Click("buttonExitMenu");
                Assert.Equal(new[] { "Выход", "Предупреждение" }, w.Dialogs.Skip(dialogs).ToArray());
                Assert.True(w.Form.IsDisposed);
                Assert.True(w.Main.IsDisposed);      // Application.Exit closed every form
                Assert.Equal(1, (int)typeof(GameForm).GetField("is_exit", GameWindow.F).GetValue(w.Form));
            }
            finally
            {
                // Application.Exit may have ended the shared UI thread's loop: the next tests then get a new one
                IAsyncResult r = MenuUi.Invoker.BeginInvoke(new Action(() => { }));
                if (!r.AsyncWaitHandle.WaitOne(2000))
                    typeof(MenuUi).GetField("invoker", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                w.Dispose();
            }
        }
    }
}
