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
using RenveRio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Opens ConfOptionDeviceForm as its callers do (Show: Load finds the base and lists the devices)
    /// on a UI thread of its own, against a radio-base stand-in, with conf\names\optiondev.dat given.
    /// Modal windows the form opens (message boxes, the rename dialog) are answered from a UI timer.
    /// </summary>
    public sealed class ConfOptionFormHost : IDisposable
    {
        public static readonly string NamesPath = Path.Combine(Application.StartupPath, "conf", "names", "optiondev.dat");
        public RadioBase Base;
        public ConfOptionDeviceForm Form;
        public Action<Form> OnDialog = f => f.DialogResult = DialogResult.Yes;
        readonly byte[] savedNames;
        readonly Thread ui;
        Control invoker;

        public ConfOptionFormHost(int com, string club, params string[] names)
        {
            savedNames = File.Exists(NamesPath) ? File.ReadAllBytes(NamesPath) : null;
            File.WriteAllLines(NamesPath, names, Encoding.UTF8);
            Base = RadioBase.Start(com, club);
            var ready = new ManualResetEvent(false);
            Exception error = null;
            ui = new Thread(() =>
            {
                try
                {
                    var timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += AnswerDialogs;
                    timer.Start();
                    invoker = new Control();
                    IntPtr handle = invoker.Handle;
                    Form = new ConfOptionDeviceForm();
                    Form.Show();
                }
                catch (Exception e) { error = e; }
                ready.Set();
                // Mono's X11 driver can throw from its own message queue while forms live on several
                // threads; the loop goes on, as it does on Windows
                if (error == null) UiLoop.Run();
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
            if (error != null) { Dispose(); throw error; }
        }

        void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                if (f != Form && f.Visible && f.Modal)
                    OnDialog(f);
        }

        public T Do<T>(Func<T> f) { return (T)invoker.Invoke(f); }
        public void Do(Action a) { invoker.Invoke(a); }
        /// <summary>A private field of the form (control or state).</summary>
        public T Get<T>(string name) { return (T)typeof(ConfOptionDeviceForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form); }
        /// <summary>Runs one of the form's own event handlers, on the UI thread.</summary>
        public void Handler(string name)
        {
            MethodInfo m = typeof(ConfOptionDeviceForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            Do(() => m.Invoke(Form, new object[] { Form, EventArgs.Empty }));
        }
        public ListViewItem Item(int serial)
        {
            return Get<ListView>("listViewManager").Items.Cast<ListViewItem>().FirstOrDefault(i => ((OptionDeviceInfo)i.Tag).Serial == serial);
        }
        public void Select(int serial)
        {
            Do(() => { Get<ListView>("listViewManager").SelectedItems.Clear(); Item(serial).Selected = true; });
        }
        /// <summary>Both bytes of a DDP register of a device in the stand-in's state.</summary>
        public int[] Ddp(int serial, int n)
        {
            string line = Base.State.Split('\n').First(l => l.Contains(" 0x" + serial.ToString("X6") + " "));
            return line.Split(' ').First(w => w.StartsWith("ddp" + n + "=")).Substring(5).Split(',').Select(int.Parse).ToArray();
        }

        public void Dispose()
        {
            try
            {
                if (invoker != null && ui.IsAlive)
                    invoker.Invoke(new Action(() => { if (!Form.IsDisposed) Form.Close(); Application.ExitThread(); }));
                ui.Join(10000);
            }
            catch (Exception) { }
            Base.Dispose();
            if (savedNames != null) File.WriteAllBytes(NamesPath, savedNames);
        }
    }

    public sealed class ConfOptionClub : IDisposable
    {
        public const int Repeater = 0x500001, Bomb = 0x500002, Medkit = 0x500003, Point = 0x500004, Mover = 0x500005, OtherBand = 0x500009;
        // the same settings on devices no test writes to, for the tests that only read
        public const int ViewRepeater = 0x500011, ViewBomb = 0x500012, ViewMedkit = 0x500013, ViewPoint = 0x500014;
        public readonly ConfOptionFormHost Host = new ConfOptionFormHost(44,
            "base name=LSD-RM8 band=0 id=1\n" +
            "repeater 0x500001 id=11 confbyte=128\n" +
            "bomb 0x500002 id=12 ddp1=5,0 ddp2=10,20 ddp3=0,0x93 ddp4=1,0x40\n" +
            "medkit 0x500003 id=13 ddp1=10,5 ddp2=20,50 ddp3=0x21,100 ddp4=3,0xF2 ddp5=5,0x45\n" +
            "ct 0x500004 id=70 ddp1=1,2 ddp2=3,4 ddp3=0x85,6 ddp4=7,8 ddp5=0x80,0\n" +
            "repeater 0x500005 id=15\n" +
            "repeater 0x500011 id=31 confbyte=128\n" +
            "bomb 0x500012 id=32 ddp1=5,0 ddp2=10,20 ddp3=0,0x93 ddp4=1,0x40\n" +
            "medkit 0x500013 id=33 ddp1=10,5 ddp2=20,50 ddp3=0x21,100 ddp4=3,0xF2 ddp5=5,0x45\n" +
            "ct 0x500014 id=71 ddp1=1,2 ddp2=3,4 ddp3=0x85,6 ddp4=7,8 ddp5=0x80,0\n" +
            "repeater 0x500009 id=19 band=1\n",
            "2-12|Бомба А");
        public void Dispose() { Host.Dispose(); }
    }

    [Collection("conf")]
    public class ConfOptionDeviceFormTests : IClassFixture<ConfOptionClub>
    {
        readonly ConfOptionFormHost h;
        public ConfOptionDeviceFormTests(ConfOptionClub club) { h = club.Host; h.OnDialog = f => f.DialogResult = DialogResult.Yes; }

        [Fact]
        public void OpenFindsTheBaseAndListsItsOptionalDevicesWithTheirNames()
        {
            Assert.True(h.Do(() => h.Get<Label>("labelTypeRetrasl").Visible));
            Assert.Contains("LSD-RM8", h.Do(() => h.Get<Label>("labelTypeRetrasl").Text));
            Assert.Equal(0, h.Do(() => h.Get<ToolStripComboBox>("toolStripComboBox_FrequencyBandBase").SelectedIndex));
            // the device on band 1 is not heard; names come from optiondev.dat, else "serial (id)"
            Assert.Null(h.Do(() => h.Item(ConfOptionClub.OtherBand)));
            Assert.Equal("Бомба А", h.Do(() => h.Item(ConfOptionClub.Bomb).Text));
            Assert.Equal(ConfOptionClub.Point + " (70)", h.Do(() => h.Item(ConfOptionClub.Point).Text));
            Assert.Equal(4, h.Do(() => ((OptionDeviceInfo)h.Item(ConfOptionClub.Point).Tag).TypeDevice));
        }

        [Fact]
        public void SelectingADeviceShowsItsSettingsDecodedByType()
        {
            h.Select(ConfOptionClub.ViewRepeater);
            Assert.True(h.Do(() => h.Get<CheckBox>("checkBox_feedback").Checked && !h.Get<CheckBox>("checkBox_death").Checked));
            Assert.Equal("31", h.Do(() => h.Get<TextBox>("textBoxID").Text));

            h.Select(ConfOptionClub.ViewBomb);   // dopconf 1001 0011: green, red, timer index 1, liveisk; DDP4 type index 1
            Assert.True(h.Do(() => h.Get<CheckBox>("checkBox_uk_green").Checked && h.Get<CheckBox>("checkBox_uk_red").Checked
                && !h.Get<CheckBox>("checkBox_uk_blue").Checked && h.Get<CheckBox>("checkBox_liveisk").Checked));
            Assert.Equal(1, h.Do(() => h.Get<ComboBox>("comboBox_timeLbomb").SelectedIndex));
            Assert.Equal(1, h.Do(() => h.Get<ComboBox>("comboBox_LbombType").SelectedIndex));

            h.Select(ConfOptionClub.ViewMedkit); // b5 0x21: apt6 index 2, team set; b7 0xF2: four teams, mode 1; b9 0x45
            Assert.Equal(2, h.Do(() => h.Get<ComboBox>("comboBox_apt6").SelectedIndex));
            Assert.True(h.Do(() => h.Get<CheckBox>("checkBox_issetteam_apt").Checked && h.Get<CheckBox>("checkBox_apt_green1").Checked));
            Assert.Equal(1, h.Do(() => h.Get<ComboBox>("comboBox_regimapt").SelectedIndex));
            Assert.Equal(new[] { 2, 1, 1 }, h.Do(() => new[] { h.Get<ComboBox>("comboBox_intervalapt").SelectedIndex,
                h.Get<ComboBox>("comboBox_val_apt").SelectedIndex, h.Get<ComboBox>("comboBox_teamapt").SelectedIndex }));

            h.Select(ConfOptionClub.ViewPoint);  // dopconf 0x85: capture mode, 5 lives; DDP5 0x80: base mode R3
            Assert.Equal(5m, h.Do(() => h.Get<NumericUpDown>("numericUpDown_ctlives1").Value));
            Assert.True(h.Do(() => h.Get<CheckBox>("checkBox_ctregim3").Checked));
            Assert.Equal(8m, h.Do(() => h.Get<NumericUpDown>("numericUpDown_ctlives4").Value));
        }

        [Fact]
        public void IdBoxAcceptsOneTo64AndControlPoints70To79()
        {
            Func<string, bool> red = id => h.Do(() => { h.Get<TextBox>("textBoxID").Text = id; return h.Get<TextBox>("textBoxID").BackColor == System.Drawing.Color.Red; });
            h.Select(ConfOptionClub.Point);
            Assert.False(red("75"));
            Assert.True(red("12"));
            h.Select(ConfOptionClub.Bomb);
            Assert.False(red("64"));
            Assert.True(red("65"));
            Assert.True(red("0"));
            Assert.True(red("x"));
            Assert.False(h.Do(() => h.Get<Button>("buttonSendToTranlator").Enabled));
        }

        [Fact]
        public void RereadRestoresTheDeviceValuesInTheEditor()
        {
            h.Select(ConfOptionClub.ViewMedkit);
            int before = h.Base.Received().Count(f => f.StartsWith("1D 50 00 13"));
            h.Do(() => h.Get<NumericUpDown>("numericUpDown_clips").Value = 99);
            h.Handler("buttonRefresh_Click");
            Assert.Equal(5m, h.Do(() => h.Get<NumericUpDown>("numericUpDown_clips").Value));
            Assert.True(h.Base.Received().Count(f => f.StartsWith("1D 50 00 13")) > before);
        }

        [Fact]
        public void WriteRepeaterPacksTheConfigByteAndChangesTheId()
        {
            h.Select(ConfOptionClub.Repeater);
            h.Do(() =>
            {
                h.Get<CheckBox>("checkBox_feedback").Checked = false;
                h.Get<CheckBox>("checkBox_statistics").Checked = true;
                h.Get<CheckBox>("checkBox_death").Checked = true;
                h.Get<TextBox>("textBoxID").Text = "21";
            });
            h.Handler("buttonSendToTranlator_Click");   // the ID question is answered Yes
            Assert.Equal(0x50, h.Base.Field(ConfOptionClub.Repeater, "confbyte"));
            Assert.Equal(21, h.Base.Field(ConfOptionClub.Repeater, "id"));
            Assert.Equal(21, h.Do(() => ((OptionDeviceInfo)h.Item(ConfOptionClub.Repeater).Tag).Id));
        }

        [Fact]
        public void WriteBombPacksDdp1To4()
        {
            h.Select(ConfOptionClub.Bomb);
            h.Do(() =>
            {
                h.Get<NumericUpDown>("numericUpDown_timer_explosion_m").Value = 2;
                h.Get<NumericUpDown>("numericUpDown_timer_explosion_s").Value = 30;
                h.Get<NumericUpDown>("numericUpDown_time_installation").Value = 10;
                h.Get<NumericUpDown>("numericUpDown_demining").Value = 15;
                h.Get<NumericUpDown>("numericUpDown_siren").Value = 5;
                h.Get<CheckBox>("checkBox_uk_red").Checked = false;
                h.Get<CheckBox>("checkBox_uk_blue").Checked = true;
                h.Get<ComboBox>("comboBox_timeLbomb").SelectedIndex = 2;
                h.Get<ComboBox>("comboBox_LEbomb").SelectedIndex = 3;
                h.Get<ComboBox>("comboBox_LbombType").SelectedIndex = 2;
                h.Get<ComboBox>("comboBox_regimBomb").SelectedIndex = 1;
            });
            h.Handler("buttonSendToTranlator_Click");
            Assert.Equal(new[] { 2, 30 }, h.Ddp(ConfOptionClub.Bomb, 1));
            Assert.Equal(new[] { 10, 15 }, h.Ddp(ConfOptionClub.Bomb, 2));
            Assert.Equal(new[] { 5, 0xA5 }, h.Ddp(ConfOptionClub.Bomb, 3));   // green blue . . | event 0 | timer 10 | liveisk
            Assert.Equal(new[] { 3, 0xA0 }, h.Ddp(ConfOptionClub.Bomb, 4));   // type 2 | beacon mode 1
        }

        [Fact]
        public void WriteMedkitPacksDdp1To5()
        {
            h.Select(ConfOptionClub.Medkit);
            h.Do(() =>
            {
                h.Get<NumericUpDown>("numericUpDown_apt1").Value = 30;
                h.Get<NumericUpDown>("numericUpDown_apt2").Value = 7;
                h.Get<ComboBox>("comboBox_apt5").SelectedIndex = 1;
                h.Get<ComboBox>("comboBox_apt6").SelectedIndex = 5;
                h.Get<CheckBox>("checkBox_apt8").Checked = true;
                h.Get<CheckBox>("checkBox_issetteam_apt").Checked = false;
                h.Get<NumericUpDown>("numericUpDown_apt_medlife").Value = 50;
                h.Get<CheckBox>("checkBox_apt_blue1").Checked = false;
                h.Get<ComboBox>("comboBox_regimapt").SelectedIndex = 3;
                h.Get<ComboBox>("comboBox_types_apt").SelectedIndex = 1;
                h.Get<NumericUpDown>("numericUpDown_clips").Value = 9;
                h.Get<ComboBox>("comboBox_intervalapt").SelectedIndex = 4;
                h.Get<ComboBox>("comboBox_val_apt").SelectedIndex = 5;
                h.Get<ComboBox>("comboBox_teamapt").SelectedIndex = 2;
            });
            h.Handler("buttonSendToTranlator_Click");
            Assert.Equal(new[] { 30, 7 }, h.Ddp(ConfOptionClub.Medkit, 1));
            Assert.Equal(new[] { 0xD8, 50 }, h.Ddp(ConfOptionClub.Medkit, 3));   // apt5 1 | apt6 101 | apt8 1 | . . | team off
            Assert.Equal(new[] { 3, 0xB7 }, h.Ddp(ConfOptionClub.Medkit, 4));    // red . yellow green | mode 011 | type 1
            Assert.Equal(new[] { 9, 0x96 }, h.Ddp(ConfOptionClub.Medkit, 5));    // interval 100 | value 101 | team 10
        }

        [Fact]
        public void WriteControlPointWithTwoModesSendsNoDdp5()
        {
            h.Select(ConfOptionClub.Point);
            h.Handler("button_typect_Click");   // 3 modes -> 2 modes
            try
            {
                Assert.False(h.Do(() => h.Get<CheckBox>("checkBox_ctregim3").Visible));
                int ddp5Sets = h.Base.Received().Count(f => f.StartsWith("48 50 00 04"));
                h.Do(() =>
                {
                    h.Get<NumericUpDown>("numericUpDown_timect1").Value = 20;
                    h.Get<NumericUpDown>("numericUpDown_timect4").Value = 23;
                    h.Get<CheckBox>("checkBox_ctregim").Checked = true;
                    h.Get<NumericUpDown>("numericUpDown_ctlives1").Value = 9;
                    h.Get<NumericUpDown>("numericUpDown_ctlives2").Value = 11;
                    h.Get<NumericUpDown>("numericUpDown_ctlives3").Value = 12;
                });
                h.Handler("buttonSendToTranlator_Click");
                Assert.Equal(new[] { 20, 2 }, h.Ddp(ConfOptionClub.Point, 1));
                Assert.Equal(new[] { 3, 23 }, h.Ddp(ConfOptionClub.Point, 2));
                Assert.Equal(new[] { 0x89, 11 }, h.Ddp(ConfOptionClub.Point, 3));   // capture mode | 9 lives
                Assert.Equal(new[] { 12, 8 }, h.Ddp(ConfOptionClub.Point, 4));
                Assert.Equal(ddp5Sets, h.Base.Received().Count(f => f.StartsWith("48 50 00 04")));
            }
            finally { h.Handler("button_typect_Click"); }
        }

        [Fact]
        public void WriteControlPointWithThreeModesPacksDdp5()
        {
            h.Select(ConfOptionClub.Point);
            Assert.True(h.Do(() => h.Get<CheckBox>("checkBox_ctregim3").Visible));
            h.Do(() =>
            {
                h.Get<CheckBox>("checkBox_ctregim3").Checked = true;
                h.Get<ComboBox>("comboBox_time_R3").SelectedIndex = 2;
                h.Get<ComboBox>("comboBox_teamct").SelectedIndex = 3;
            });
            h.Handler("buttonSendToTranlator_Click");
            Assert.Equal(new[] { 0xD8, 0 }, h.Ddp(ConfOptionClub.Point, 5));   // base mode | time 10 | team 11 | 000
        }

        [Fact]
        public void RespawnSendsTheRespawnBroadcast()
        {
            int before = h.Base.Received().Count(f => f.StartsWith("59 01 01 01 01 01"));
            h.Handler("ToolStripMenuItem_Respawn_Click");
            Thread.Sleep(200);
            Assert.Equal(before + 1, h.Base.Received().Count(f => f.StartsWith("59 01 01 01 01 01")));
        }

        [Fact]
        public void RenameStoresTheNameClosingKeepsItAndResetDeletesIt()
        {
            h.Select(ConfOptionClub.Point);
            h.OnDialog = f => { var r = (RenameForm)f; r.textBox_name.Text = "Точка Б"; r.AcceptButton.PerformClick(); };
            h.Handler("RenameDDToolStripMenuItem_Click");
            Assert.Contains("4-70|Точка Б", File.ReadAllLines(ConfOptionFormHost.NamesPath));
            Assert.Equal("Точка Б", h.Do(() => h.Item(ConfOptionClub.Point).Text));

            h.OnDialog = f => { ((RenameForm)f).textBox_name.Text = "Другое"; f.Close(); };   // closed: the name stays
            h.Handler("RenameDDToolStripMenuItem_Click");
            Assert.Equal("Точка Б", h.Do(() => h.Item(ConfOptionClub.Point).Text));

            h.OnDialog = f => ((Button)f.Controls["button_reset"]).PerformClick();
            h.Handler("RenameDDToolStripMenuItem_Click");
            Assert.DoesNotContain(File.ReadAllLines(ConfOptionFormHost.NamesPath), l => l.StartsWith("4-70|"));
            Assert.Contains("2-12|Бомба А", File.ReadAllLines(ConfOptionFormHost.NamesPath));
            Assert.Equal(ConfOptionClub.Point + " (70)", h.Do(() => h.Item(ConfOptionClub.Point).Text));
        }

        [Fact]
        public void MovingADeviceToAnotherBandDropsItFromTheList()
        {
            h.Select(ConfOptionClub.Mover);
            h.Handler("toolStripComboBox_FrequencyBand_Click");
            h.Do(() => h.Get<ToolStripComboBox>("toolStripComboBox_FrequencyBand").SelectedIndex = 2);   // question and "done" answered
            Assert.Equal(2, h.Base.Field(ConfOptionClub.Mover, "band"));
            Assert.Null(h.Do(() => h.Item(ConfOptionClub.Mover)));
            Assert.NotNull(h.Do(() => h.Item(ConfOptionClub.Bomb)));
        }

        [Fact]
        public void ChangingTheBaseBandListsTheDevicesOfTheNewBand()
        {
            h.Handler("toolStripComboBox_FrequencyBandBase_Click");
            h.Do(() => h.Get<ToolStripComboBox>("toolStripComboBox_FrequencyBandBase").SelectedIndex = 1);
            try
            {
                Assert.Equal(1, h.Base.BaseField("band"));
                Assert.NotNull(h.Do(() => h.Item(ConfOptionClub.OtherBand)));
                Assert.Null(h.Do(() => h.Item(ConfOptionClub.Bomb)));
            }
            finally
            {
                h.Handler("toolStripComboBox_FrequencyBandBase_Click");
                h.Do(() => h.Get<ToolStripComboBox>("toolStripComboBox_FrequencyBandBase").SelectedIndex = 0);
            }
            Assert.Equal(0, h.Base.BaseField("band"));
            Assert.NotNull(h.Do(() => h.Item(ConfOptionClub.Bomb)));
        }
    }

    [Collection("conf")]
    public class ConfOptionDeviceFormCloseTests
    {
        [Fact]
        public void CloseShutsTheWindowAndItsPort()
        {
            using (var h = new ConfOptionFormHost(45, "base name=LSD-RM7 band=3 id=1\nbomb 0x400001 id=5 ddp1=1,0 ddp2=0,0 ddp3=0,0x80 ddp4=0,0\n"))
            {
                Assert.Equal(3, h.Do(() => h.Get<ToolStripComboBox>("toolStripComboBox_FrequencyBandBase").SelectedIndex));
                Assert.NotNull(h.Do(() => h.Item(0x400001)));
                TranslatorInfo tr = h.Get<TranslatorInfo>("MyTranslator");
                Assert.True(tr.ComPort.IsOpen);
                h.Handler("labelExit_Click");
                Assert.True(h.Do(() => h.Form.IsDisposed));
                Assert.False(tr.ComPort.IsOpen);
            }
        }
    }
}
