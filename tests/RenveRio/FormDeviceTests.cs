using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Classes;
using RenveRio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A FormDevice on its own UI thread (with a message loop), opened against the radio-base
    /// stand-in. Modal dialogs the form opens are answered from a queue: a MessageBox gets the
    /// button named by the next answer (default Yes/OK), a file dialog the next file name, the
    /// weapon-model picker the next code. Every dialog is logged in Dialogs.
    /// </summary>
    public class FormDeviceHost : IDisposable
    {
        public RadioBase Base;
        public FormDevice Form;
        public readonly List<string> Dialogs = new List<string>();
        public readonly Queue<string> Answers = new Queue<string>();
        readonly Thread ui;
        Control invoker;
        Exception failure;

        public FormDeviceHost(int com, string club, ArrayList several)
        {
            Base = RadioBase.Start(com, club);
            var ready = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                try
                {
                    var timer = new System.Windows.Forms.Timer { Interval = 150 };
                    timer.Tick += (s, e) => AnswerDialogs();
                    timer.Start();
                    invoker = new Control();
                    invoker.CreateControl();
                    var h = invoker.Handle;
                    Form = new FormDevice(several);
                    Form.Show();
                }
                catch (Exception e) { failure = e; }
                ready.Set();
                // Mono's X11 driver can throw from its own message queue while forms live on several
                // threads; the loop goes on, as it does on Windows
                if (failure == null) UiLoop.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne(180000);
            if (failure != null) throw new Exception("FormDevice did not open", failure);
        }

        static List<Control> All(Control c)
        {
            var l = new List<Control> { c };
            foreach (Control k in c.Controls) l.AddRange(All(k));
            return l;
        }

        void AnswerDialogs()
        {
            foreach (Form o in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (o == Form || !o.Visible) continue;
                string answer = Answers.Count > 0 ? Answers.Dequeue() : null;
                var controls = All(o);
                if (o is CodeOfArmsForm)
                {
                    var list = controls.OfType<ListBox>().First();
                    list.SelectedIndex = answer == null ? -1 : Enumerable.Range(0, list.Items.Count).First(i => list.Items[i].ToString().StartsWith(answer + " "));
                    controls.OfType<Button>().First(b => b.Text == (answer == null ? "Отмена" : "OK")).PerformClick();
                    Dialogs.Add("arms " + answer);
                }
                else if (o.GetType().Name == "DialogForm")
                {
                    controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = answer;
                    controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    Dialogs.Add("file " + answer);
                }
                else
                {
                    var text = o.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Dialogs.Add(o.Text + ": " + (text != null ? text.GetValue(o) : ""));
                    var buttons = controls.OfType<Button>().ToList();
                    var b = buttons.FirstOrDefault(x => x.Text == answer) ?? buttons.FirstOrDefault(x => x.Text == "Yes" || x.Text == "OK") ?? buttons.First();
                    b.PerformClick();
                }
            }
        }

        /// <summary>Runs code on the form's UI thread.</summary>
        public void Ui(Action a)
        {
            Exception e = null;
            invoker.Invoke(new Action(() => { try { a(); } catch (Exception x) { e = x; } }));
            if (e != null) throw new Exception("on the UI thread", e);
        }

        public T Ui<T>(Func<T> f)
        {
            T r = default(T);
            Ui(() => { r = f(); });
            return r;
        }

        /// <summary>Calls one of the form's private handlers (or methods) on the UI thread.</summary>
        public object Call(string method, params object[] args)
        {
            var m = typeof(FormDevice).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(x => x.Name == method && x.GetParameters().Length == (args.Length == 0 ? 2 : args.Length)
                    && (args.Length == 0 || x.GetParameters()[0].ParameterType.IsInstanceOfType(args[0]) || args[0] == null));
            if (args.Length == 0) args = new object[] { null, EventArgs.Empty };
            object r = null;
            Ui(() => { r = m.Invoke(Form, args); });
            return r;
        }

        public void Click(string handler) { Call(handler); }

        /// <summary>Waits until a device poll the form queued has run.</summary>
        public void WaitIdle()
        {
            for (int i = 0; i < 300; i++)
            {
                if (!Ui(() => Get<bool>("IsWork"))) return;
                Thread.Sleep(200);
            }
        }

        public T Get<T>(string field)
        {
            return (T)typeof(FormDevice).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(FormDevice).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, value);
        }

        public ListView List { get { return Get<ListView>("listViewManager"); } }

        /// <summary>The list items' devices, in display order.</summary>
        public DeviceInfo[] Listed { get { return Ui(() => List.Items.Cast<ListViewItem>().Select(i => i.Tag as DeviceInfo).ToArray()); } }

        /// <summary>Selects the list item of this serial (no item checked).</summary>
        public DeviceInfo Select(int serial)
        {
            return Ui(() =>
            {
                foreach (ListViewItem i in List.Items) i.Checked = false;
                var item = List.Items.Cast<ListViewItem>().First(i => (i.Tag as DeviceInfo).Serial == serial);
                item.Selected = true;
                return item.Tag as DeviceInfo;
            });
        }

        /// <summary>Error dialogs shown so far (titles "Ошибка"/"Error").</summary>
        public string[] Errors { get { return Dialogs.Where(d => d.StartsWith("Ошибка") || d.StartsWith("Error")).ToArray(); } }

        public void Dispose()
        {
            try
            {
                if (invoker != null)
                    invoker.Invoke(new Action(() => { if (!Form.IsDisposed) Form.Close(); Application.ExitThread(); }));
            }
            catch (Exception) { }
            ui.Join(5000);
            Base.Dispose();
        }
    }

    public class FormDeviceFixture : FormDeviceHost
    {
        public const string Club =
            "base name=LSD-RM8 band=0 id=5\n" +
            "gun 0x100001 id=1 team=0 hitstodeath=10 fw=52 holders=50 bullets=30 battery=2 milage=120 timeauto=600 zombies=1 respawn=1 sconf2=2\n" +
            "headband 0x700001 id=1 batteryp=3 fwp=4 timekill=6 pconf1=0x29 pconf2=0xC0 dc1=2 dc2=4 dc3=6 dc4=9\n" +
            "gun 0x100002 id=2 team=1 hitstodeath=8 fw=52 holders=60 bullets=40\n" +
            "gun 0x100003 id=3 team=0 hitstodeath=10 fw=52 holders=70 bullets=20\n" +
            "headband 0x700003 id=3 fwp=4\n";

        public FormDeviceFixture() : base(47, Club, null) { }
    }

    [Collection("FormDevice")]
    public class FormDeviceTests : IClassFixture<FormDeviceFixture>
    {
        readonly FormDeviceFixture f;
        RadioBase rb { get { return f.Base; } }

        public FormDeviceTests(FormDeviceFixture f)
        {
            this.f = f;
            f.Dialogs.Clear();
            f.Answers.Clear();
        }

        T C<T>(string name) { return f.Get<T>(name); }

        static string Templates { get { return Path.Combine(Application.StartupPath, "templates"); } }

        [Fact]
        public void OpensFindsTheBaseAndListsHeadbandsBesideTheirGuns()
        {
            var listed = f.Listed;
            Assert.Equal(new[] { 0x100001, 0x700001, 0x100002, 0x100003, 0x700003 }, listed.Select(d => d.Serial).ToArray());
            Assert.Same(listed[1], listed[0].Povjazka);
            Assert.Null(listed[2].Povjazka);
            Assert.Equal(1, listed[0].Id);
            Assert.Equal(0x700001.ToString(), f.Ui(() => f.List.Items[0].SubItems[1].Text));
            Assert.Empty(f.Errors);
        }

        [Fact]
        public void SearchingTheBaseAgainReconnectsAndListsTheDevices()
        {
            f.Click("SearchRadiobaseToolStripMenuItem_Click");
            Assert.Equal(5, f.Listed.Length);
            Assert.True(f.Ui(() => f.Get<TranslatorInfo>("MyTranslator").ComPort.IsOpen));
            Assert.False(f.Ui(() => C<Button>("buttonFindTranslator").Visible));
            // the poll after the search turns the menu and the settings back on
            Assert.True(f.Ui(() => C<MenuStrip>("menuStrip_Conf").Enabled && C<TabControl>("tabControl_set").Enabled));
        }

        [Fact]
        public void RefreshingTheListKeepsTheDeviceObjects()
        {
            var before = f.Listed;
            f.Click("button_RefreshDevices_Click");
            var after = f.Listed;
            Assert.Equal(before, after);
        }

        [Fact]
        public void SelectingAGunShowsItsSettings()
        {
            f.Select(0x100002);
            Assert.Equal("2", f.Ui(() => C<TextBox>("textBoxID").Text));
            Assert.Equal(rb.Field(0x100002, "team"), f.Ui(() => C<ComboBox>("comboBoxTeam").SelectedIndex));
            Assert.Equal(rb.Field(0x100002, "holders"), (int)f.Ui(() => C<NumericUpDown>("numericUpDown_CountHolder").Value));
            Assert.Equal(0x100002.ToString(), f.Ui(() => C<Label>("label_CurrElement").Text));
            Assert.Empty(f.Errors);
        }

        [Fact]
        public void RereadingTheSelectedGunReplacesStaleValues()
        {
            var dev = f.Select(0x100002);
            int bullets = rb.Field(0x100002, "bullets");
            dev.CountBullets = 250;
            f.Click("buttonRefresh_Click");
            Assert.Equal(bullets, dev.CountBullets);
            Assert.Equal(bullets, (int)f.Ui(() => C<NumericUpDown>("numericUpDown_CountBullets").Value));
        }

        [Fact]
        public void WritingOneGunSendsTheFormAndConfByteBits()
        {
            f.Select(0x100003);
            f.Ui(() =>
            {
                C<NumericUpDown>("numericUpDown_CountBullets").Value = 25;
                C<ComboBox>("comboBoxTeam").SelectedIndex = 2;
                C<CheckBox>("checkBoxFFire").Checked = true;
                C<CheckBox>("checkBox_AutomaticReload").Checked = false;
                C<CheckBox>("checkBox_SoundRecharge").Checked = true;
                C<CheckBox>("checkBox_isMiles").Checked = true;
                C<CheckBox>("checkBox_feedback").Checked = true;
                C<CheckBox>("checkBox_OffIndication").Checked = false;
                C<CheckBox>("checkBox_ShutOffAllSounds").Checked = true;
            });
            f.Click("buttonSendToTranlator_Click");
            Assert.Empty(f.Dialogs);
            Assert.Equal(25, rb.Field(0x100003, "bullets"));
            Assert.Equal(2, rb.Field(0x100003, "team"));
            Assert.Equal(0xAD, rb.Field(0x100003, "confbyte"));
            Assert.Equal(Color(), f.Ui(() => C<Label>("labelInfo").ForeColor));
        }

        static System.Drawing.Color Color() { return System.Drawing.Color.Black; }

        [Fact]
        public void WritingAGunLeavesItsHeadbandsCoefficientsAndVibration()
        {
            f.Select(0x100001);
            int n = rb.Received().Length;
            f.Ui(() => C<NumericUpDown>("numericUpDown_CountBullets").Value -= 1);
            f.Click("buttonSendToTranlator_Click");
            Assert.DoesNotContain(rb.Received().Skip(n), x => x.StartsWith("43") || x.StartsWith("4A"));
            Assert.Equal(new[] { 0x29, 0xC0, 2, 4, 6, 9 }, new[] { "pconf1", "pconf2", "dc1", "dc2", "dc3", "dc4" }.Select(k => rb.Field(0x700001, k)).ToArray());
        }

        [Fact]
        public void GroupEditWritesOnlyTheTouchedSettingToCheckedGuns()
        {
            int b1 = rb.Field(0x100001, "bullets"), b2 = rb.Field(0x100002, "bullets");
            f.Ui(() =>
            {
                foreach (ListViewItem i in f.List.Items)
                    i.Checked = i.Text.Contains(0x100001.ToString()) || i.Text.Contains(0x100002.ToString());
                C<NumericUpDown>("numericUpDown_CountHolder").Value = 77;
            });
            Assert.Contains("numericUpDown_CountHolder", f.Get<Dictionary<string, int>>("ElementsActiveInGroupChange").Keys);
            Assert.DoesNotContain("numericUpDown_CountBullets", f.Get<Dictionary<string, int>>("ElementsActiveInGroupChange").Keys);
            f.Click("buttonSendToTranlator_Click");
            Assert.Equal(77, rb.Field(0x100001, "holders"));
            Assert.Equal(77, rb.Field(0x100002, "holders"));
            Assert.Equal(b1, rb.Field(0x100001, "bullets"));
            Assert.Equal(b2, rb.Field(0x100002, "bullets"));
            Assert.Empty(f.Dialogs);
            f.Click("ToolStripMenuItem_Deselect_Click");
            Assert.Equal(0, f.Get<int>("is_group_setting_change"));
        }

        [Fact]
        public void GroupEditKeepsAGunsFullRechargeCycle()
        {
            f.Ui(() =>
            {
                foreach (ListViewItem i in f.List.Items) i.Checked = (i.Tag as DeviceInfo).Serial == 0x100001;
                C<NumericUpDown>("numericUpDown_CountBullets").Value = 37;
            });
            f.Click("buttonSendToTranlator_Click");
            Assert.Equal(37, rb.Field(0x100001, "bullets"));
            Assert.Equal(2, rb.Field(0x100001, "sconf2") & 2);
            Assert.Empty(f.Dialogs);
            f.Click("ToolStripMenuItem_Deselect_Click");
        }

        [Fact]
        public void GroupRestoreWritesTheFactorySettingsToEachCheckedGun()
        {
            var guns = new[] { 0x100002, 0x100003 };
            f.Ui(() =>
            {
                foreach (ListViewItem i in f.List.Items) i.Checked = guns.Contains((i.Tag as DeviceInfo).Serial);
                C<NumericUpDown>("numericUpDown_CountHolder").Value = 66;
            });
            f.Answers.Enqueue("No");
            f.Click("ToolStripMenuItem_restore_the_default_Click");
            Assert.Empty(f.Dialogs);
            foreach (int s in guns)
                Assert.Equal(new[] { 100, 30, 3, 0x88 }, new[] { "holders", "bullets", "hitstodeath", "confbyte" }.Select(k => rb.Field(s, k)).ToArray());
            f.Click("ToolStripMenuItem_Deselect_Click");
        }

        [Fact]
        public void RestoringDefaultsWritesTheFactorySettings()
        {
            f.Select(0x100003);
            f.Click("ToolStripMenuItem_restore_the_default_Click");
            Assert.Single(f.Dialogs);
            Assert.Equal(100, rb.Field(0x100003, "holders"));
            Assert.Equal(30, rb.Field(0x100003, "bullets"));
            Assert.Equal(3, rb.Field(0x100003, "hitstodeath"));
            Assert.Equal(0x88, rb.Field(0x100003, "confbyte"));
        }

        [Fact]
        public void MilageIsReadInHours()
        {
            f.Select(0x100001);
            f.Click("button_Milage_Click");
            Assert.Contains("120", f.Ui(() => C<Label>("label_milage").Text));
            Assert.True(f.Ui(() => C<Label>("label_milage").Visible));
        }

        [Fact]
        public void BatteryLevelsOfGunAndHeadbandAreRead()
        {
            f.Select(0x100001);
            f.Click("label_updBattary_Click");
            Assert.Equal("75%", f.Ui(() => C<Label>("labelBatteryS").Text));
            Assert.Equal("100%", f.Ui(() => C<Label>("labelBatteryP").Text));
            Assert.Equal(100, f.Ui(() => C<ProgressBar>("progressBarBatteryP").Value));
        }

        [Fact]
        public void TheWeaponModelIsPickedFromTheList()
        {
            f.Select(0x100002);
            f.Answers.Enqueue("2");
            f.Click("label_list_Click");
            Assert.Equal(new[] { "arms 2" }, f.Dialogs.ToArray());
            Assert.Equal("2", f.Ui(() => C<TextBox>("textBoxVersion").Text));
            // an emptied box still opens the list
            f.Ui(() => C<TextBox>("textBoxVersion").Text = "");
            f.Answers.Enqueue("1");
            f.Click("label_list_Click");
            Assert.Equal("1", f.Ui(() => C<TextBox>("textBoxVersion").Text));
        }

        [Fact]
        public void ATemplateSavedAndLoadedRestoresEverySetting()
        {
            Directory.CreateDirectory(Templates);
            string file = Path.Combine(Templates, "fdtest.tlsd");
            File.Delete(file);
            f.Select(0x100001);
            f.Ui(() =>
            {
                C<NumericUpDown>("numericUpDown_CountBullets").Value = 33;
                C<ComboBox>("comboBox_ravenindication").SelectedIndex = 2;
                C<CheckBox>("checkBox_recoil").Checked = true;
                C<ComboBox>("comboBoxTimerRespawn").SelectedIndex = 4;
            });
            f.Answers.Enqueue(file);
            f.Click("ToolStripMenuItem_SaveAsTemplate_Click");
            var keys = File.ReadAllLines(file).Select(l => l.Split('|')[0]).ToArray();
            Assert.Contains("RavenIndication", keys);
            f.Ui(() =>
            {
                C<NumericUpDown>("numericUpDown_CountBullets").Value = 1;
                C<ComboBox>("comboBox_ravenindication").SelectedIndex = 0;
                C<CheckBox>("checkBox_recoil").Checked = false;
                C<ComboBox>("comboBoxTimerRespawn").SelectedIndex = 0;
            });
            f.Answers.Enqueue(file);
            f.Click("ToolStripMenuItem_LoadTemplate_Click");
            Assert.Equal(33, (int)f.Ui(() => C<NumericUpDown>("numericUpDown_CountBullets").Value));
            Assert.Equal(2, f.Ui(() => C<ComboBox>("comboBox_ravenindication").SelectedIndex));
            Assert.True(f.Ui(() => C<CheckBox>("checkBox_recoil").Checked));
            Assert.Equal(4, f.Ui(() => C<ComboBox>("comboBoxTimerRespawn").SelectedIndex));
            Assert.Equal(new[] { "file " + file, "file " + file }, f.Dialogs.ToArray());
        }

        [Fact]
        public void AMultiTemplateIsSavedAndWrittenToTheGunsWithTheSameId()
        {
            Directory.CreateDirectory(Templates);
            string file = Path.Combine(Templates, "fdtest.mtlsd");
            File.Delete(file);
            f.Answers.Enqueue(file);
            f.Click("SaveMultiTemplateToolStripMenuItem_Click");
            string text = File.ReadAllText(file);
            Assert.Equal(3, text.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries).Length);
            var records = text.Split('#').Select(r => r.Contains("id&2|") ? r.Replace("CountHolder&" + rb.Field(0x100002, "holders") + "|", "CountHolder&44|") : r);
            File.WriteAllText(file, string.Join("#", records));
            f.Answers.Enqueue(file);
            f.Click("LoadAndWriteFromMultiTemplateToolStripMenuItem_Click");
            Assert.Equal(44, rb.Field(0x100002, "holders"));
            Assert.Empty(f.Errors);
        }

        [Fact]
        public void TwoGunsArePairedIntoAGroupThenUngroupedAndReset()
        {
            f.Ui(() =>
            {
                foreach (ListViewItem i in f.List.Items)
                    i.Checked = i.Text.Contains(0x100001.ToString()) || i.Text.Contains(0x100002.ToString());
            });
            f.Answers.Enqueue("Yes");
            f.Click("ChangeGroupToolStripMenuItem_Click");
            Assert.Equal(2, rb.Field(0x100001, "group"));
            Assert.Equal(2, rb.Field(0x700001, "group"));
            Assert.Equal(2, rb.Field(0x100002, "group"));
            Assert.Equal(rb.Field(0x100001, "team"), rb.Field(0x100002, "team"));

            f.Select(0x100001);
            f.Click("UnGroupToolStripMenuItem_Click");
            Assert.Equal(0, rb.Field(0x100001, "group"));
            Assert.Equal(0, rb.Field(0x700001, "group"));
            Assert.Equal(2, rb.Field(0x100002, "group"));

            f.Click("ResetGroupToolStripMenuItem_Click");
            Assert.Equal(0, rb.Field(0x100002, "group"));
            Assert.Empty(f.Errors);
        }

        [Fact]
        public void AHeadbandGetsANewId()
        {
            f.Select(0x700003);
            f.Ui(() => f.Get<ToolStripTextBox>("toolStripTextBox_idP").Text = "9");
            f.Call("toolStripTextBox_idP_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Equal(9, rb.Field(0x700003, "id"));
            f.Select(0x700003);
            f.Ui(() => f.Get<ToolStripTextBox>("toolStripTextBox_idP").Text = "3");
            f.Call("toolStripTextBox_idP_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Equal(3, rb.Field(0x700003, "id"));
            Assert.Empty(f.Errors);
        }

        [Fact]
        public void GameCommandsReachTheBase()
        {
            f.Select(0x100001);
            f.Click("toolStripMenuItem_KillDevice_Click");
            f.Click("ToolStripMenuItem_RevivalGamer_Click");
            f.Click("ToolStripMenuItem_KillAll_Click");
            f.Click("ToolStripMenuItem_Respawn_Click");
            f.Click("Respawn2ToolStripMenuItem_Click");
            Thread.Sleep(500);
            var frames = rb.Received();
            Assert.Contains(frames, x => x.StartsWith("21 01 00"));
            Assert.Contains(frames, x => x.StartsWith("22 01 00"));
            Assert.Contains(frames, x => x.StartsWith("5A"));
            Assert.Contains(frames, x => x.StartsWith("59"));
            Assert.Contains(frames, x => x.StartsWith("58"));
        }

        [Fact]
        public void TheSelectedDeviceIsIndicated()
        {
            f.Select(0x100002);
            int n = rb.Received().Length;
            f.Click("toolStripMenuItem1_Click");
            for (int i = 0; i < 40 && rb.Received().Length == n; i++) Thread.Sleep(50);
            Assert.StartsWith("13 02", rb.Received().Skip(n).Single());
        }

        [Fact]
        public void ADeviceIsNamedAndTheNameDeleted()
        {
            string conf = Path.Combine(Application.StartupPath, "conf.ini");
            byte[] saved = File.ReadAllBytes(conf);
            try
            {
                f.Select(0x100002);
                f.Ui(() => f.Get<ToolStripTextBox>("toolStripTextBoxAddBand").Text = "Игрок");
                f.Call("toolStripTextBoxAddBand_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { 0x100002 + "|Игрок|1" }, File.ReadAllLines(conf));
                Assert.StartsWith("Игрок", f.Ui(() => f.List.SelectedItems[0].Text));
                f.Click("toolStripMenuItemDelBand_Click");
                Assert.Empty(File.ReadAllLines(conf));
            }
            finally { File.WriteAllBytes(conf, saved); }
        }

        [Fact]
        public void ConfByteBitsAreShownOnTheirCheckBoxes()
        {
            var dev = new DeviceInfo { Serial = 0x100009, Id = 9, Version_firmware = 52, ConfByte = 0xAD };
            f.Call("ShowConf", dev);
            Assert.Equal(new[] { true, false, true, false, true }, f.Ui(() => new[] { "checkBoxFFire", "checkBox_AutomaticReload",
                "checkBox_SoundRecharge", "checkBox_GameMode", "checkBox_isMiles" }.Select(n => C<CheckBox>(n).Checked).ToArray()));
            f.Select(0x100002);
        }

        [Fact]
        public void ComparisonFindsCriticalDifferencesOnly()
        {
            var a = new DeviceInfo { Serial = 1, Id = 1, Version_firmware = 30, CountBullets = 30, Slips = 1 };
            var b = new DeviceInfo { Serial = 1, Id = 1, Version_firmware = 30, CountBullets = 30, Slips = 2 };
            Assert.Equal(0, f.Call("ComparisonDevices", a, b));
            b.CountBullets = 31;
            Assert.Equal(-1, f.Call("ComparisonDevices", a, b));
            b.CountBullets = 30;
            a.Version_firmware = 41;
            Assert.Equal(-1, f.Call("ComparisonDevices", a, b));
        }

        [Fact]
        public void EveryPriorityOrderMapsToItsIndexAndBack()
        {
            var seen = new HashSet<string>();
            for (int i = 0; i < 24; i++)
            {
                int[] order = (int[])f.Call("ConvertPriority", i);
                Assert.Equal(i, f.Call("ConvertPriority", order));
                Assert.True(seen.Add(string.Join(",", order)));
            }
            Assert.Equal(new[] { 3, 2, 1, 0 }, (int[])f.Call("ConvertPriority", 99));
        }
    }

    public class FormDeviceBandFixture : FormDeviceHost
    {
        public FormDeviceBandFixture() : base(48,
            "base name=LSD-RM8 band=0 id=5\n" +
            "gun 0x200001 id=1 team=0 fw=52\n" +
            "headband 0x700011 id=1 fwp=4\n" +
            "gun 0x200004 id=4 team=0 fw=52\n", null) { }
    }

    [Collection("FormDevice")]
    public class FormDeviceBandTests : IClassFixture<FormDeviceBandFixture>
    {
        readonly FormDeviceBandFixture f;

        public FormDeviceBandTests(FormDeviceBandFixture f)
        {
            this.f = f;
            f.Dialogs.Clear();
            f.Answers.Clear();
        }

        [Fact]
        public void ACheckedGunMovesToAnotherBandAndLeavesTheList()
        {
            f.Ui(() =>
            {
                foreach (ListViewItem i in f.List.Items) i.Checked = (i.Tag as DeviceInfo).Serial == 0x200004;
            });
            f.Click("toolStripComboBox_FrequencyBand_Click");
            f.Ui(() => f.Get<ToolStripComboBox>("toolStripComboBox_FrequencyBand").SelectedIndex = 3);
            f.WaitIdle();
            Assert.Equal(3, f.Base.Field(0x200004, "band"));
            Assert.Equal(0, f.Base.Field(0x200001, "band"));
            Assert.Equal(new[] { 0x200001, 0x700011 }, f.Listed.Select(d => d.Serial).ToArray());
            Assert.Equal(2, f.Dialogs.Count);
            Assert.Empty(f.Errors);
        }

        [Fact]
        public void TheBaseBandAndTheBaseIdAreChanged()
        {
            var conf = f.Get<Configuration>("config_g");
            conf.MasConfig["is_SearchForDevicesAfterChangingDR"] = "0";
            try
            {
                f.Click("toolStripComboBox_FrequencyBandBase_Click");
                f.Ui(() => f.Get<ToolStripComboBox>("toolStripComboBox_FrequencyBandBase").SelectedIndex = 2);
                Assert.Equal(2, f.Base.BaseField("band"));
                f.Click("toolStripComboBox_FrequencyBandBase_Click");
                f.Ui(() => f.Get<ToolStripComboBox>("toolStripComboBox_FrequencyBandBase").SelectedIndex = 0);
                Assert.Equal(0, f.Base.BaseField("band"));

                f.Click("toolStripComboBox_IDradiobase_Click");
                f.Ui(() => f.Get<ToolStripComboBox>("toolStripComboBox_IDradiobase").SelectedIndex = 9);
                Assert.Equal(9, f.Base.BaseField("id"));
                Assert.Equal(9, f.Get<TranslatorInfo>("MyTranslator").IdBase);
                Assert.Empty(f.Errors);
            }
            finally { conf.MasConfig["is_SearchForDevicesAfterChangingDR"] = "1"; }
        }
    }

    [Collection("FormDevice")]
    public class FormDeviceOpenCloseTests
    {
        const string Club =
            "base name=LSD-RM8 band=0 id=5\n" +
            "gun 0x300001 id=1 team=2 fw=52\n" +
            "headband 0x700021 id=1 fwp=4\n" +
            "gun 0x300002 id=2 team=0 fw=52\n";

        [Fact]
        public void APlayersDevicesAloneAreShownInIndividualMode()
        {
            var gun = new DeviceInfo { Serial = 0x300001 };
            var headband = new DeviceInfo { Serial = 0x700021 };
            using (var f = new FormDeviceHost(49, Club, new ArrayList { gun, headband }))
            {
                var listed = f.Listed;
                Assert.Equal(new[] { 0x300001, 0x700021 }, listed.Select(d => d.Serial).ToArray());
                Assert.Same(gun, listed[0]);
                Assert.Same(headband, gun.Povjazka);
                Assert.Equal(2, gun.Id_Team);
                f.Select(0x300001);
                Assert.False(f.Ui(() => f.Get<TextBox>("textBoxID").Enabled));
            }
        }

        [Fact]
        public void ClosingTheWindowClosesThePort()
        {
            using (var f = new FormDeviceHost(50, Club, null))
            {
                var translator = f.Get<TranslatorInfo>("MyTranslator");
                Assert.True(translator.ComPort.IsOpen);
                f.Click("labelExit_Click");
                Assert.True(f.Form.IsDisposed);
                Assert.False(translator.ComPort.IsOpen);
            }
        }
    }
}
