using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RalvoTra;

namespace Tests
{
    /// <summary>
    /// The game window opened the way Main opens it (Main.cs, new game and continue game):
    /// a Main (shown, so its Load reads the language, then hidden), the loading splash, `new GameForm(main, 1, splash.panelIn)`, Show (so GameForm_Load
    /// runs and searches the base), on the UI thread shared with MenuFormHost (MenuUi).
    /// Modal windows it opens (message boxes, dialogs) are answered with Answer and their captions kept.
    ///
    ///   using (var rb = RadioBase.Start(60, club, events))
    ///   using (var w = new GameWindow())            // new GameWindow(true): continue game
    ///   {
    ///       w.Click("buttonGetStats");               // a Button / ToolStripItem field of GameForm
    ///       w.WaitFor(g => w.Get&lt;int&gt;("x") > 0);
    ///       w.Invoke(g => ...);                      // code on the form's thread
    ///   }
    /// </summary>
    public sealed class GameWindow : IDisposable
    {
        public const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public Main Main;
        public GameForm Form;
        public DialogResult Answer = DialogResult.OK;
        public readonly List<string> Dialogs = new List<string>();
        /// <summary>Full path typed into the next file dialog (then its accept button is pressed).</summary>
        public string FileAnswer;
        readonly int errorsAtStart;

        public GameWindow(bool continueGame = false)
        {
            errorsAtStart = ErrorLines().Length;
            MenuUi.Current = f =>
            {
                lock (Dialogs) Dialogs.Add(f.Text);
                var name = FileAnswer == null ? null : All(f).OfType<ComboBox>().FirstOrDefault(c => c.Text.Contains(".") && !c.Text.Contains("*"));
                if (name == null || f.AcceptButton == null) { f.DialogResult = Answer; return; }
                name.Text = FileAnswer;
                FileAnswer = null;
                f.AcceptButton.PerformClick();
            };
            Invoke(() =>
            {
                Main = new Main();
                Main.Show();
                Main.is_continue_game = continueGame ? 1 : 0;
                var loading = new FormLoading();
                loading.Show();
                Form = new GameForm(Main, 1, loading.panelIn);
                Main.Visible = false;
                Form.Show();
                Form.Opacity = 1;
                loading.Close();
            });
        }

        static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

        public void Invoke(Action a) { MenuUi.Invoker.Invoke(a); }
        public void Invoke(Action<GameForm> a) { MenuUi.Invoker.Invoke(new Action(() => a(Form))); }
        public T Invoke<T>(Func<GameForm, T> f) { return (T)MenuUi.Invoker.Invoke(new Func<T>(() => f(Form))); }

        /// <summary>A field of GameForm (read on the form's thread).</summary>
        public T Get<T>(string name) { return Invoke(g => (T)typeof(GameForm).GetField(name, F).GetValue(g)); }
        public void Set(string name, object value) { Invoke(g => typeof(GameForm).GetField(name, F).SetValue(g, value)); }
        /// <summary>Calls a method of GameForm by name on the form's thread.</summary>
        public object Call(string name, params object[] args)
        {
            return Invoke(g => typeof(GameForm).GetMethods(F).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(g, args));
        }

        /// <summary>Clicks a Button / menu item field of GameForm (its own Click handlers run).</summary>
        public void Click(string name)
        {
            Invoke(g =>
            {
                object c = typeof(GameForm).GetField(name, F).GetValue(g);
                if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
                else typeof(Control).GetMethod("OnClick", F).Invoke(c, new object[] { EventArgs.Empty });
            });
        }

        /// <summary>Waits (message loop running) until the condition, evaluated on the form's thread, holds.</summary>
        public bool WaitFor(Func<GameForm, bool> condition, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Invoke(condition)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        static string ErrorFile { get { return Path.Combine(Application.StartupPath, "Logs", "errors.txt"); } }
        static string[] ErrorLines() { return File.Exists(ErrorFile) ? File.ReadAllLines(ErrorFile) : new string[0]; }
        /// <summary>Lines Logs\errors.txt got since the window was opened (newest first).</summary>
        public string[] NewErrors()
        {
            var l = ErrorLines();
            return l.Take(Math.Max(0, l.Length - errorsAtStart)).ToArray();
        }

        public void Dispose()
        {
            try
            {
                Invoke(() =>
                {
                    if (Form != null && !Form.IsDisposed)
                    {
                        typeof(GameForm).GetField("is_TrueExit", F).SetValue(Form, 1);
                        Form.Close();
                    }
                    if (Main != null && !Main.IsDisposed) Main.Dispose();
                });
            }
            catch (Exception) { }
            MenuUi.Current = null;
        }
    }
}
