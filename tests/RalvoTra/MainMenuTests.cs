using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Classes;
using RalvoTra;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs one of RalvoTra's forms (Show, so its Load runs) on one UI thread shared by these tests
    /// (Mono does not end a second message loop's thread), answers the modal windows it opens
    /// (message boxes) from a UI timer and keeps their captions.
    /// </summary>
    public sealed class MenuFormHost<T> : IDisposable where T : Form
    {
        const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public T Form;
        public DialogResult Answer = DialogResult.Yes;
        public readonly List<string> Dialogs = new List<string>();

        public MenuFormHost(Func<T> create)
        {
            MenuUi.Current = f => { lock (Dialogs) Dialogs.Add(f.Text); f.DialogResult = Answer; };
            Do(() => { Form = create(); Form.Show(); });
        }

        public TR Do<TR>(Func<TR> f) { return (TR)MenuUi.Invoker.Invoke(f); }
        public void Do(Action a) { MenuUi.Invoker.Invoke(a); }
        public TR Get<TR>(string name) { return (TR)typeof(T).GetField(name, F).GetValue(Form); }
        /// <summary>Runs one of the form's own event handlers on the UI thread.</summary>
        public void Handler(string name)
        {
            MethodInfo m = typeof(T).GetMethod(name, F);
            Do(() => m.Invoke(Form, new object[] { Form, EventArgs.Empty }));
        }

        public void Dispose()
        {
            try { Do(() => { if (Form != null && !Form.IsDisposed) Form.Close(); }); }
            catch (Exception) { }
            MenuUi.Current = null;
        }
    }

    static class MenuUi
    {
        public static Action<Form> Current;
        static Control invoker;
        public static Control Invoker
        {
            get
            {
                lock (typeof(MenuUi))
                {
                    if (invoker != null) return invoker;
                    var ready = new ManualResetEvent(false);
                    var ui = new Thread(() =>
                    {
                        var timer = new System.Windows.Forms.Timer { Interval = 100 };
                        timer.Tick += (s, e) =>
                        {
                            Action<Form> answer = Current;
                            if (answer == null) return;
                            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                                if (f.Visible && f.Modal)
                                    answer(f);
                        };
                        timer.Start();
                        invoker = new Control();
                        IntPtr handle = invoker.Handle;
                        ready.Set();
                        // Mono's X11 driver can throw from its own message queue while forms live on several
                        // threads; the loop goes on, as it does on Windows
                        UiLoop.Run();
                    });
                    ui.IsBackground = true;
                    ui.SetApartmentState(ApartmentState.STA);
                    ui.Start();
                    ready.WaitOne();
                    return invoker;
                }
            }
        }
    }

    /// <summary>Keeps a data file of the program and puts it back after the test.</summary>
    public sealed class KeptFile : IDisposable
    {
        readonly string path;
        readonly byte[] saved;
        public KeptFile(params string[] relative)
        {
            path = Path.Combine(new[] { Application.StartupPath }.Concat(relative).ToArray());
            saved = File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
        public void Dispose()
        {
            if (saved != null) File.WriteAllBytes(path, saved);
            else if (File.Exists(path)) File.Delete(path);
        }
    }

    /// <summary>
    /// The team manager (ManagerPlayers) on conf\commands.dat: its name rules and what it writes back.
    /// </summary>
    [Collection("conf")]
    public class ManagerPlayersTests
    {
        static readonly Encoding Cp1251 = Encoding.GetEncoding(1251);
        static string DatPath { get { return Path.Combine(Application.StartupPath, "conf", "commands.dat"); } }

        static string[] Run(string[] dat, Action<MenuFormHost<ManagerPlayers>> body, out List<string> dialogs)
        {
            using (new KeptFile("conf", "commands.dat"))
            {
                File.WriteAllLines(DatPath, dat, Cp1251);
                using (var h = new MenuFormHost<ManagerPlayers>(() => new ManagerPlayers()))
                {
                    body(h);
                    dialogs = h.Dialogs.ToList();
                }
                return File.ReadAllLines(DatPath, Cp1251);
            }
        }

        static void SelectTeam(MenuFormHost<ManagerPlayers> h, string name)
        {
            h.Do(() =>
            {
                var lv = h.Get<ListView>("listViewCommands");
                lv.SelectedItems.Clear();
                lv.Items.Cast<ListViewItem>().First(i => ((GameCommand)i.Tag).name == name).Selected = true;
            });
            h.Handler("listViewCommands_SelectedIndexChanged");
        }

        static void Type(MenuFormHost<ManagerPlayers> h, string box, string text)
        {
            h.Do(() => h.Get<TextBox>(box).Text = text);
        }

        [Fact]
        public void AddTeamRefusesBlankDuplicateAndBuiltInNamesAndSavesANewOne()
        {
            List<string> dialogs;
            string[] after = Run(new[] { "!Command!:Волки", "Gamer:Алексей" }, h =>
            {
                foreach (string name in new[] { "   ", "Волки", "Красные", "Медведи" })
                {
                    Type(h, "textBox_AddCommand", name);
                    h.Handler("button_addCommand_Click");
                }
                Assert.Equal(new[] { "Волки", "Медведи" },
                    h.Do(() => h.Get<ListView>("listViewCommands").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
            }, out dialogs);
            // the duplicate and the built-in name are refused with a message, the blank name silently
            Assert.Equal(2, dialogs.Count);
            Assert.Equal(new[] { "!Command!:Волки", "Gamer:Алексей", "!Command!:Медведи" }, after);
        }

        [Fact]
        public void PlayerNamesAreUniqueAcrossTeams()
        {
            List<string> dialogs;
            string[] after = Run(new[] { "!Command!:Волки", "Gamer:Алексей", "!Command!:Медведи" }, h =>
            {
                SelectTeam(h, "Медведи");
                Type(h, "textBox_AddGamer", "Алексей");
                h.Handler("button_AddGamer_Click");
                Type(h, "textBox_AddGamer", "Борис");
                h.Handler("button_AddGamer_Click");
                Assert.Equal(new[] { "Борис" },
                    h.Do(() => h.Get<ListView>("listView_Gamers").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
            }, out dialogs);
            Assert.Single(dialogs);
            Assert.Equal(new[] { "!Command!:Волки", "Gamer:Алексей", "!Command!:Медведи", "Gamer:Борис" }, after);
        }

        [Fact]
        public void DeletingATeamMovesItsPlayersToTheNoTeamBucketAndDeletingTheBucketDropsThem()
        {
            List<string> dialogs;
            string[] after = Run(new[] { "!Command!:Волки", "Gamer:Алексей", "Gamer:Борис", "!Command!:Медведи", "Gamer:Вера" }, h =>
            {
                SelectTeam(h, "Волки");
                h.Handler("DeleteCommandToolStripMenuItem_Click");
                string[] kept = File.ReadAllLines(DatPath, Cp1251);
                // the bucket is made with the localized label and the marker the code looks for
                Assert.Equal(new[] { "!Command!:Медведи", "Gamer:Вера", "!Command!:-без команды (no-commands)-", "Gamer:Алексей", "Gamer:Борис" }, kept);
                SelectTeam(h, "-без команды (no-commands)-");
                h.Handler("DeleteCommandToolStripMenuItem_Click");
            }, out dialogs);
            Assert.Equal(2, dialogs.Count);
            Assert.Equal(new[] { "!Command!:Медведи", "Gamer:Вера" }, after);
        }

        [Fact]
        public void DeletingAPlayerRemovesOnlyThatPlayer()
        {
            List<string> dialogs;
            string[] after = Run(new[] { "!Command!:Волки", "Gamer:Алексей", "Gamer:Борис" }, h =>
            {
                SelectTeam(h, "Волки");
                h.Do(() => h.Get<ListView>("listView_Gamers").Items[0].Selected = true);
                h.Handler("DeleteGamerToolStripMenuItem_Click");
            }, out dialogs);
            Assert.Equal(new[] { "!Command!:Волки", "Gamer:Борис" }, after);
        }

        [Fact]
        public void TwoPlayersMovedInTurnToTheSameTeamBothMove()
        {
            List<string> dialogs;
            string[] after = Run(new[] { "!Command!:Волки", "Gamer:Алексей", "Gamer:Борис", "!Command!:Медведи" }, h =>
            {
                SelectTeam(h, "Волки");
                for (int i = 0; i < 2; i++)
                    h.Do(() =>
                    {
                        h.Get<ListView>("listView_Gamers").Items[0].Selected = true;
                        h.Get<ToolStripComboBox>("toolStripComboBox_changeCommandGamer").SelectedIndex = 1;
                    });
            }, out dialogs);
            Assert.Equal(new[] { "!Command!:Волки", "!Command!:Медведи", "Gamer:Алексей", "Gamer:Борис" }, after);
        }

        [Fact]
        public void CommandsDatRoundTripKeepsTeamsPlayersCyrillicAndColonsAndRejectsAPlayerBeforeAnyTeam()
        {
            using (new KeptFile("conf", "commands.dat"))
            {
                string[] dat = { "!Command!:Волки: север", "Gamer:Алексей", "Gamer:Ёж:2", "!Command!:-no team (no-commands)-", "Gamer:Вера" };
                File.WriteAllLines(DatPath, dat, Cp1251);
                ManagerPlayers mp = null;
                var t = new Thread(() =>
                {
                    mp = new ManagerPlayers();
                    mp.WriteConfPlayers();
                    mp.Dispose();
                });
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                t.Join();
                // the bucket comes back under the label of the current language (ru)
                Assert.Equal(new[] { "!Command!:Волки: север", "Gamer:Алексей", "Gamer:Ёж:2", "!Command!:-без команды (no-commands)-", "Gamer:Вера" },
                    File.ReadAllLines(DatPath, Cp1251));

                File.WriteAllLines(DatPath, new[] { "Gamer:Вера", "!Command!:Волки" }, Cp1251);
                Assert.Null(mp.GetMasCommandsFromFile(1));
            }
        }
    }

    /// <summary>
    /// The settings window's handling of ShowDetailNVS (a "name=value;..." list of which only
    /// hits_injs is the window's): read into checkBox_hits_injs, written back in place on save.
    /// </summary>
    [Collection("conf")]
    public class SettingTests
    {
        static string Conf(string key) { return new Configuration().MasConfig[key] as string; }

        static MenuFormHost<Setting> Open(string showDetailNVS)
        {
            new Configuration().WriteConfParam("ShowDetailNVS", showDetailNVS);
            return new MenuFormHost<Setting>(() => new Setting());
        }

        [Fact]
        public void LoadTicksHitsInjsFromTheListAndSaveRewritesOnlyThatPair()
        {
            using (new KeptFile("conf", "conf.ini"))
            {
                using (var h = Open("a=1;hits_injs=1;b=2"))
                {
                    Assert.True(h.Do(() => h.Get<CheckBox>("checkBox_hits_injs").Checked));
                    h.Do(() => h.Get<CheckBox>("checkBox_hits_injs").Checked = false);
                    h.Handler("button_save_Click");
                }
                Assert.Equal("a=1;hits_injs=0;b=2", Conf("ShowDetailNVS"));
                Assert.Equal("ru", Conf("Language"));
            }
        }

        [Fact]
        public void ListWithoutHitsInjsLeavesTheBoxUncheckedAndGainsThePairOnlyWhenChecked()
        {
            using (new KeptFile("conf", "conf.ini"))
            {
                using (var h = Open("a=1;b=2"))
                {
                    Assert.False(h.Do(() => h.Get<CheckBox>("checkBox_hits_injs").Checked));
                    h.Handler("button_save_Click");
                }
                Assert.Equal("a=1;b=2", Conf("ShowDetailNVS"));
                // a trailing separator, and the box checked: the pair is added, and kept on the next open
                using (var h = Open("a=1;b=2;"))
                {
                    h.Do(() => h.Get<CheckBox>("checkBox_hits_injs").Checked = true);
                    h.Handler("button_save_Click");
                }
                Assert.Equal("a=1;b=2;hits_injs=1", Conf("ShowDetailNVS"));
            }
        }

        [Fact]
        public void CancelWritesNothing()
        {
            using (new KeptFile("conf", "conf.ini"))
            {
                using (var h = Open("hits_injs=0"))
                {
                    h.Do(() => h.Get<CheckBox>("checkBox_hits_injs").Checked = true);
                    h.Handler("button_cancel_Click");
                }
                Assert.Equal("hits_injs=0", Conf("ShowDetailNVS"));
            }
        }
    }

    /// <summary>
    /// Main's update check (UpdateSoftware) against the HTTP stand-in (stubs/WebServer), reached as
    /// the hard-coded host is reached at run time: through a proxy at 127.0.0.1.
    /// </summary>
    [Collection("conf")]
    public class UpdateCheckTests
    {
        const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static string Script()
        {
            for (var d = new DirectoryInfo(Application.StartupPath); d != null; d = d.Parent)
            {
                string p = Path.Combine(d.FullName, "stubs", "WebServer", "webserver.py");
                if (File.Exists(p)) return p;
            }
            throw new FileNotFoundException("stubs/WebServer/webserver.py");
        }

        /// <summary>Runs UpdateSoftware on a Main that is not built (the check uses no control) with the stand-in announcing version.</summary>
        static object Check(string version, int port, out int requests)
        {
            string data = Path.Combine(Path.GetTempPath(), "updcheck-" + port);
            if (Directory.Exists(data)) Directory.Delete(data, true);
            var p = Process.Start(new ProcessStartInfo("python3", "\"" + Script() + "\" --port " + port + " --data \"" + data + "\" --version " + version) { UseShellExecute = false });
            IWebProxy oldProxy = WebRequest.DefaultWebProxy;
            try
            {
                for (int i = 0; i < 50; i++)
                {
                    try { using (new System.Net.Sockets.TcpClient("127.0.0.1", port)) break; }
                    catch (Exception) { Thread.Sleep(100); }
                }
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                object main = FormatterServices.GetUninitializedObject(typeof(Main));
                typeof(Main).GetMethod("UpdateSoftware", F).Invoke(main, null);
                string log = Path.Combine(data, "requests.jsonl");
                requests = File.Exists(log) ? File.ReadAllLines(log).Count(l => l.Contains("updcheck")) : 0;
                return main;
            }
            finally
            {
                WebRequest.DefaultWebProxy = oldProxy;
                try { p.Kill(); } catch (Exception) { }
                p.WaitForExit(5000);
            }
        }

        static int Shown(object main) { return (int)typeof(Main).GetField("is_show_nv", F).GetValue(main); }

        [Fact]
        public void NewerVersionIsAnnouncedAndTheNextCheckWaitsThreeDays()
        {
            using (new KeptFile("conf", "swti", "updinfo.bin"))
            {
                int requests;
                object main = null;
                foreach (string version in new[] { "3.0", "2.80" })
                {
                    File.Delete(Path.Combine(Application.StartupPath, "conf", "swti", "updinfo.bin"));
                    main = Check(version, 8795, out requests);
                    Assert.Equal(1, requests);
                    Assert.Equal(1, Shown(main));
                    Assert.Equal(version, typeof(Main).GetField("newversion_title", F).GetValue(main));
                }
                Assert.StartsWith("http://", (string)typeof(Main).GetField("newversion_link", F).GetValue(main));

                // updinfo.bin now holds the time of this check: no request within three days
                main = Check("2.81", 8796, out requests);
                Assert.Equal(0, requests);
                Assert.Equal(-1, Shown(main));
            }
        }

        [Fact]
        public void SameOrOlderVersionIsNotAnnounced()
        {
            using (new KeptFile("conf", "swti", "updinfo.bin"))
            {
                foreach (string version in new[] { "2.79", "2.78" })
                {
                    File.Delete(Path.Combine(Application.StartupPath, "conf", "swti", "updinfo.bin"));
                    int requests;
                    object main = Check(version, 8797, out requests);
                    Assert.Equal(1, requests);
                    Assert.Equal(-1, Shown(main));
                }
            }
        }
    }
}

namespace Tests
{
    /// <summary>
    /// The main menu's jobs through its own handlers, the menu open on the shared UI thread; the radio
    /// base is the stand-in on COM47 (/dev/ttyUSB47), found by the menu's own port scan.
    /// </summary>
    [Collection("conf")]
    public class MainMenuJobsTests
    {
        static string Conf(string key) { return new Configuration().MasConfig[key] as string; }

        static void WithMenu(Action<MenuFormHost<Main>> body)
        {
            using (new KeptFile("conf", "conf.ini"))
            using (var h = new MenuFormHost<Main>(() => new Main()))
                body(h);
        }

        [Fact]
        public void MenuOpensInRussianAndTheFlagsSwitchTextsImagesAndTheStoredLanguage()
        {
            WithMenu(h =>
            {
                Assert.Equal("Поиск радиобазы", h.Do(() => h.Get<ToolStripMenuItem>("FindBaseToolStripMenuItem").Text));
                Assert.Equal(1.0, h.Do(() => h.Form.Opacity));
                var expected = new Dictionary<string, string> { { "en", "Find radio base" }, { "es", "Buscar radiobase" }, { "ko", "Radio beiseu chatgi" }, { "ru", "Поиск радиобазы" } };
                foreach (var lang in expected)
                {
                    object before = h.Do(() => h.Get<Label>("labelConfig").Image);
                    h.Handler("label_" + lang.Key + "_Click");
                    Assert.Equal(lang.Key, Conf("Language"));
                    Assert.Equal(lang.Value, h.Do(() => h.Get<ToolStripMenuItem>("FindBaseToolStripMenuItem").Text));
                    Assert.NotSame(before, h.Do(() => h.Get<Label>("labelConfig").Image));
                }
            });
        }

        [Fact]
        public void OneOrSeveralBasesIsStoredForTheGameWindow()
        {
            WithMenu(h =>
            {
                h.Handler("ToolStripMenuItem_ManyTranslator_Click");
                Assert.Equal("1", Conf("manytranslator"));
                h.Handler("ToolStripMenuItem_OneTranslator_Click");
                Assert.Equal("0", Conf("manytranslator"));
            });
        }

        [Fact]
        public void FindsTheBaseChangesItsBandAndRevivesThePlayers()
        {
            using (var rb = RadioBase.Start(47, "base name=LSD-RM8 band=2 id=1\ngun 0x123456 id=1 team=0\nheadband 0x700001 id=1"))
                WithMenu(h =>
                {
                    h.Handler("FindBaseToolStripMenuItem_Click");
                    Assert.NotNull(h.Get<TranslatorInfo>("MyTranslator"));
                    Assert.Equal(2, h.Do(() => h.Get<ToolStripComboBox>("toolStripComboBox_freqbase").SelectedIndex));
                    Assert.True(h.Do(() => h.Get<ToolStripMenuItem>("ToolStripMenuItem_Respawn").Enabled));

                    // picking band 4 in the menu: confirmed (Yes), sent, read back, reported
                    h.Handler("toolStripComboBox_freqbase_Click");
                    h.Do(() => h.Get<ToolStripComboBox>("toolStripComboBox_freqbase").SelectedIndex = 4);
                    Assert.Equal(4, rb.BaseField("band"));
                    Assert.Equal(2, h.Dialogs.Count);

                    // a right-click on the guns label, as the window system delivers it, opens the base menu only
                    h.Do(() =>
                    {
                        Label label = h.Get<Label>("labelConfig");
                        MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                        foreach (int msg in new[] { 0x0204, 0x0205 }) // WM_RBUTTONDOWN, WM_RBUTTONUP
                            wndProc.Invoke(label, new object[] { Message.Create(label.Handle, msg, (IntPtr)2, (IntPtr)0x00050005) });
                    });
                    Assert.True(h.Do(() => h.Get<ContextMenuStrip>("contextMenuStrip_base").Visible));
                    Assert.Equal(new[] { "Main" }, h.Do(() => Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name).ToArray()));
                    Assert.NotNull(h.Get<TranslatorInfo>("MyTranslator"));

                    int sent = rb.Received().Length;
                    h.Do(() => h.Get<ToolStripMenuItem>("ToolStripMenuItem_Respawn").PerformClick());
                    h.Do(() => h.Get<ToolStripMenuItem>("RespawnAdmToolStripMenuItem").PerformClick());
                    Assert.True(rb.Received().Length >= sent + 2);
                    h.Do(() => h.Get<ContextMenuStrip>("contextMenuStrip_base").Close());
                });
        }

        [Fact]
        public void SettingsAndTeamManagerOpenAsDialogsFromTheMenu()
        {
            WithMenu(h =>
            {
                h.Handler("pictureBox_setting_Click");
                h.Handler("labelComandManager_Click");
                Assert.Equal(new[] { "Настройки программы", "Менеджер игроков" }, h.Dialogs.ToArray());
            });
        }

        [Fact]
        public void ExitClosesTheMenu()
        {
            WithMenu(h =>
            {
                h.Handler("labelExitI_Click");
                Assert.True(h.Do(() => h.Form.IsDisposed));
            });
        }
    }
}
