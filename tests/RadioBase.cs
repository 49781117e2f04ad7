/*
 * Test fixture for the radio-base stand-in (stubs/RadioBase): starts a base with its own club on
 * COM<N> and stops it again.
 *
 *   using (var rb = RadioBase.Start(41, "gun 0x123456 id=1 team=0\nheadband 0x700001 id=1"))
 *   {
 *       var tr = new TranslatorInfo(false, 0);
 *       tr.InitComPort(41);                 // opens COM41, linked in Application.StartupPath
 *       tr.GetTranslator();                 // "LSD-RM8" unless the club or options name another
 *       ...
 *       rb.Received();                      // frames the base got, hex, oldest first: "3E 03 3D"
 *       rb.Field(0x123456, "team");         // a device's current state (keys: see below)
 *       rb.BaseField("band");               // base: name band id stream paused confirmations
 *       rb.AddEvents("hit 2 1 3\nkill 2");  // append to the event script while running
 *   }                                       // Dispose stops socat and the stand-in, removes the links
 *
 * Start(comNumber, clubText, eventsText = null, options = null): clubText is the club file (format
 * at the top of stubs/RadioBase/Program.cs: "base name=LSD-RM7 band=0 id=1", "gun SERIAL key=value...",
 * "headband ...", "repeater|bomb|medkit|ct SERIAL id=.. ddp1=a,b"); eventsText is the event script
 * ("hit TARGET SHOOTER [DAMAGE]", "kill T", "revive T", "ammo T CLIPS", "life T", "event T CODE [VALUE]",
 * "wait MS"), played once the host has sent To_Stats; options go to RadioBase.exe ("--name LSD-RM7").
 * Use a COM number no other test class uses. Run the tests with LD_PRELOAD=stubs/RadioBase/libttyfix.so
 * (Mono's SerialPort.Open fails on a pseudo-terminal without it) and MONO_IOMAP=all.
 * The stand-in RadioBase.exe is taken from the test output folder when the build copies it there,
 * else from the newest stubs/RadioBase/bin(.slot)/Debug; nothing is built here.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    public sealed class RadioBase : IDisposable
    {
        public int ComNumber { get; private set; }
        readonly string run;
        readonly string eventsFile;
        readonly Process proc;
        readonly StringBuilder output = new StringBuilder();

        RadioBase(int com, string run, Process proc)
        {
            ComNumber = com; this.run = run; this.proc = proc; eventsFile = Path.Combine(run, "events.txt");
        }

        public static RadioBase Start(int comNumber, string clubText, string eventsText = null, string options = null)
        {
            string root = Application.StartupPath;
            while (root != null && !File.Exists(Path.Combine(root, "stubs/RadioBase/start.sh")))
                root = Path.GetDirectoryName(root);
            if (root == null) throw new InvalidOperationException("stubs/RadioBase/start.sh not found above " + Application.StartupPath);
            string stub = Path.Combine(root, "stubs/RadioBase");
            string exe = Path.Combine(Application.StartupPath, "RadioBase.exe");
            if (!File.Exists(exe))
                exe = Directory.GetDirectories(stub, "bin*").Select(d => Path.Combine(d, "Debug/RadioBase.exe"))
                    .Where(File.Exists).OrderByDescending(File.GetLastWriteTime).FirstOrDefault();
            if (exe == null) throw new InvalidOperationException("RadioBase.exe is not built (dotnet build stubs/RadioBase/RadioBase.csproj)");

            string run = Path.Combine(Path.GetTempPath(), "radiobase-test" + comNumber + "-" + Process.GetCurrentProcess().Id);
            if (Directory.Exists(run)) Directory.Delete(run, true);
            Directory.CreateDirectory(run);
            File.WriteAllText(Path.Combine(run, "club.txt"), clubText);
            File.WriteAllText(Path.Combine(run, "events.txt"), eventsText == null ? "" : eventsText + "\n");
            string com = Path.Combine(Application.StartupPath, "COM" + comNumber);

            var psi = new ProcessStartInfo("bash", string.Format("\"{0}/start.sh\" {1} \"{2}\" \"{3}/club.txt\" \"{3}/events.txt\" {4}",
                stub, comNumber, Application.StartupPath, run, options ?? ""));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.EnvironmentVariables["RADIOBASE_RUN"] = run;
            psi.EnvironmentVariables["RADIOBASE_EXE"] = exe;
            psi.EnvironmentVariables.Remove("LD_PRELOAD");
            var p = new Process { StartInfo = psi };
            var rb = new RadioBase(comNumber, run, p);
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (rb.output) rb.output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (rb.output) rb.output.AppendLine(e.Data); };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            for (int i = 0; i < 200; i++)
            {
                lock (rb.output) if (rb.output.ToString().Contains("radio base linked")) return rb;
                if (p.HasExited) break;
                Thread.Sleep(50);
            }
            rb.Dispose();
            throw new InvalidOperationException("radio base did not start: " + rb.output);
        }

        /// <summary>Frames the base received (hex bytes), oldest first.</summary>
        public string[] Received()
        {
            return LogLines().Where(l => l.Contains(" RX ")).Select(l => l.Substring(l.IndexOf(" RX ") + 4)).ToArray();
        }

        /// <summary>The stand-in's whole log: RX/TX frames, played events (EV) and notes (--).</summary>
        public string[] LogLines()
        {
            string f = Path.Combine(run, "log");
            if (!File.Exists(f)) return new string[0];
            using (var s = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(s).ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Current state, in the club-file format (one line for the base, one per device).</summary>
        public string State { get { return File.ReadAllText(Path.Combine(run, "state")); } }

        /// <summary>A field of the device with this serial in the current state (e.g. "id", "team", "band", "hits").</summary>
        public int Field(int serial, string key)
        {
            string line = State.Split('\n').First(l => l.Contains(" 0x" + serial.ToString("X6") + " "));
            return Value(line, key);
        }

        /// <summary>A field of the base in the current state: band, id, stream, paused, confirmations.</summary>
        public int BaseField(string key)
        {
            return Value(State.Split('\n')[0], key);
        }

        static int Value(string line, string key)
        {
            string kv = line.Split(' ').First(w => w.StartsWith(key + "="));
            return int.Parse(kv.Substring(key.Length + 1).Split(',')[0]);
        }

        /// <summary>Appends lines to the event script the base plays during the statistics stream.</summary>
        public void AddEvents(string lines)
        {
            File.AppendAllText(eventsFile, lines + "\n");
        }

        public void Dispose()
        {
            try
            {
                if (!proc.HasExited)
                {
                    Process.Start("kill", "-TERM " + proc.Id).WaitForExit();
                    if (!proc.WaitForExit(5000)) proc.Kill();
                }
            }
            catch (Exception) { }
        }
    }
}
