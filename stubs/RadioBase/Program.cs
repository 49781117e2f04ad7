/*
 * RadioBase: a stand-in for the laser-tag radio base (a USB serial device named "LSD-RM8",
 * "LSD-RM7", ...) and for the devices on its band: guns, headbands (serial >= 0x700000) and the
 * optional devices (repeater, bomb, medkit, control point). The real base can't be had here.
 * It speaks the protocol of Classes.TranslatorInfo (written down in the project notes,
 * radiobase-protocol §5) on one end of a socat pseudo-terminal pair; start.sh links the other end
 * as /dev/ttyUSB<N> and <folder>/COM<N>. Every GET is answered from the device state, every SET is
 * applied to it, nothing the host does not read is answered, and game events come from a script.
 *
 * Command line:
 *   mono RadioBase.exe --pty PATH --club FILE [--events FILE|-] [--name LSD-RM8] [--band B]
 *                      [--id ID] [--log FILE] [--state FILE]
 *   --name: the base's handshake name (its generation: LSD-RM5/6/7/7.1/7.2/8, LSD-RB7.1, LSD-RCH).
 *   --name/--band/--id override the club file's base name, band (0..6) and base id.
 *   --events: event script, read as it grows (lines may be appended while running); "-" = stdin.
 *   --log: every frame received (RX hex), sent (TX hex), event and note, one per line.
 *   --state: rewritten after each change, in the club-file format below (the current state).
 *
 * Club file (text; '#' starts a comment; one item per line; numbers decimal or 0x hex):
 *   base name=LSD-RM8 band=0 id=1
 *   gun 0x123456 id=1 team=0 hitstodeath=10 fw=41 ...
 *   headband 0x700001 id=1 team=0 batteryp=3 fwp=4 ...
 *   repeater|bomb|medkit|ct 0x500001 id=3 [type=1..4] confbyte=0 ddp1=10,20 ... ddp5=a,b
 *   Any device may take band=B (default: the base band); it is heard only on the base band.
 *   Gun/headband keys: id group version confbyte holders bullets timeauto team hitlose killer
 *   killerteam hitstodeath hits timeshock turncount timereload power battery recovery timeoff fw
 *   feedback2 zombies zombiedeath shockingun raven handsensor respawn batteryp timekill secure
 *   invuln milage sconf1 sconf2 pconf1 pconf2 fwp dc1 dc2 dc3 dc4 (bit fields of the GET replies).
 *   Shock/Pconf/Pconf2 requests go to the headband with the addressed Id when there is one.
 *
 * Event script (one per line, '#' comments; played while the statistics stream is on, that is
 * after To_Stats and until the stop frame; one 19-byte packet per event, game clock from To_Stats):
 *   hit TARGET SHOOTER [DAMAGE]   target's hits += damage (default 1), code = shooter Id, shooter's
 *                                 team in the hour byte; hits >= hitstodeath is the death
 *   kill TARGET                   code 210, hits = hitstodeath
 *   revive TARGET                 code 200, hits = 0
 *   ammo TARGET CLIPS             code 205, value = clips
 *   life TARGET                   code 206, hits = 0
 *   event TARGET CODE [VALUE]     any other code (217 zombie, 222/223 pause, 211-221 control point...)
 *   wait MS                       pause the script
 *   TARGET/SHOOTER are device Ids. Broadcasts from the host change state only: KILL (kill all),
 *   CLK/CLK2 (respawn), KillGamer/RevivalGamer, pause on/off, clear statistics.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace RadioBase
{
    /// <summary>A named bit field of one GET register (the two reply bytes d1, d2).</summary>
    class Field
    {
        public string Name; public byte Reg; public int Idx; public int Shift; public int Width;
        public Field(string n, byte r, int i, int s = 0, int w = 8) { Name = n; Reg = r; Idx = i; Shift = s; Width = w; }
    }

    class Device
    {
        public string Kind;
        public int Serial;
        public int Band;
        public Dictionary<byte, byte[]> Regs = new Dictionary<byte, byte[]>();
        public bool Optional { get { return Kind != "gun" && Kind != "headband"; } }
        public byte[] R(byte code)
        {
            byte[] r;
            if (!Regs.TryGetValue(code, out r)) { r = new byte[2]; Regs[code] = r; }
            return r;
        }
        public int Id { get { return Optional ? R(0x1D)[0] : R(0x14)[0]; } }
        public int Get(Field f)
        {
            byte[] r = R(f.Reg);
            if (f.Width == 16) return r[0] | (r[1] << 8);
            return (r[f.Idx] >> f.Shift) & ((1 << f.Width) - 1);
        }
        public void Set(Field f, int v)
        {
            byte[] r = R(f.Reg);
            if (f.Width == 16) { r[0] = (byte)v; r[1] = (byte)(v >> 8); return; }
            int mask = ((1 << f.Width) - 1) << f.Shift;
            r[f.Idx] = (byte)((r[f.Idx] & ~mask) | ((v << f.Shift) & mask));
        }
    }

    class Program
    {
        static readonly Field[] PlayerFields = {
            new Field("id", 0x14, 0), new Field("group", 0x14, 1),
            new Field("version", 0x0B, 0), new Field("confbyte", 0x0B, 1),
            new Field("holders", 0x0C, 0), new Field("bullets", 0x0C, 1),
            new Field("timeauto", 0x0D, 0, 0, 16),
            new Field("team", 0x0E, 0), new Field("hitlose", 0x0E, 1),
            new Field("killer", 0x0F, 0), new Field("killerteam", 0x0F, 1),
            new Field("hitstodeath", 0x10, 0), new Field("hits", 0x10, 1),
            new Field("timeshock", 0x11, 0), new Field("turncount", 0x11, 1, 0, 4), new Field("timereload", 0x11, 1, 4, 4),
            new Field("power", 0x12, 0, 0, 2), new Field("battery", 0x12, 0, 2, 2), new Field("recovery", 0x12, 0, 4, 2),
            new Field("timeoff", 0x12, 0, 6, 2), new Field("fw", 0x12, 1),
            new Field("feedback2", 0x15, 0, 0, 1), new Field("zombies", 0x15, 0, 1, 1), new Field("zombiedeath", 0x15, 0, 2, 1),
            new Field("shockingun", 0x15, 0, 3, 1), new Field("raven", 0x15, 0, 4, 2), new Field("handsensor", 0x15, 0, 6, 1),
            new Field("respawn", 0x15, 1),
            new Field("batteryp", 0x16, 0, 0, 2), new Field("timekill", 0x16, 0, 2, 6),
            new Field("secure", 0x16, 1, 0, 1), new Field("invuln", 0x16, 1, 1, 7),
            new Field("milage", 0x17, 0, 0, 16),
            new Field("sconf1", 0x1F, 0), new Field("sconf2", 0x1F, 1),
            new Field("pconf1", 0x20, 0), new Field("pconf2", 0x20, 1), new Field("fwp", 0x20, 0, 1, 4),
            new Field("dc1", 0x28, 0, 0, 4), new Field("dc2", 0x28, 0, 4, 4), new Field("dc3", 0x28, 1, 0, 4), new Field("dc4", 0x28, 1, 4, 4),
        };
        static readonly Field[] OptionFields = {
            new Field("id", 0x1D, 0), new Field("type", 0x1D, 1), new Field("confbyte", 0x1C, 0),
        };
        static readonly string[] OptionKinds = { "repeater", "bomb", "medkit", "ct" };

        static string Name = "LSD-RM8";
        static double Gen = 8;
        static int BaseBand, BaseId = 1;
        static bool Paused, Streaming;
        static int Confirmations;
        static readonly List<Device> Devices = new List<Device>();

        static FileStream PtyIn, PtyOut;
        static readonly List<byte> InBuf = new List<byte>();
        static DateTime LastByte = DateTime.Now;
        static readonly object Lock = new object();
        static StreamWriter Log;
        static string StatePath;
        static bool Dirty = true;

        // Delayed writes (device lists, stream start) and the event script.
        static readonly List<KeyValuePair<DateTime, byte[]>> Pending = new List<KeyValuePair<DateTime, byte[]>>();
        static DateTime StreamStart, NextEvent;
        static readonly Queue<string> Script = new Queue<string>();
        static readonly Dictionary<int, int> LastTime = new Dictionary<int, int>();

        static int Main(string[] args)
        {
            string pty = null, club = null, events = null, logPath = null, name = null;
            int band = -1, id = -1;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--pty": pty = args[i + 1]; break;
                    case "--club": club = args[i + 1]; break;
                    case "--events": events = args[i + 1]; break;
                    case "--name": name = args[i + 1]; break;
                    case "--band": band = Num(args[i + 1]); break;
                    case "--id": id = Num(args[i + 1]); break;
                    case "--log": logPath = args[i + 1]; break;
                    case "--state": StatePath = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (pty == null || club == null) { Console.Error.WriteLine("usage: RadioBase.exe --pty PATH --club FILE [--events FILE|-] [--name LSD-RM8] [--band B] [--id ID] [--log FILE] [--state FILE]"); return 2; }
            Log = logPath != null ? new StreamWriter(logPath, true, Encoding.ASCII) : new StreamWriter(Console.OpenStandardOutput());
            Log.AutoFlush = true;
            LoadClub(File.ReadAllLines(club), band, id);
            if (name != null) Name = name;
            Gen = Generation(Name);
            Note("base " + Name + " gen " + Gen.ToString(CultureInfo.InvariantCulture) + " band " + BaseBand + " id " + BaseId + ", " + Devices.Count + " devices");

            PtyIn = new FileStream(pty, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            PtyOut = new FileStream(pty, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            new Thread(ReadPty) { IsBackground = true }.Start();
            if (events != null) new Thread(() => ReadEvents(events)) { IsBackground = true }.Start();

            while (true)
            {
                lock (Lock)
                {
                    ParseFrames();
                    DateTime now = DateTime.Now;
                    for (int i = 0; i < Pending.Count; i++)
                    {
                        if (Pending[i].Key <= now) { Send(Pending[i].Value); Pending.RemoveAt(i); i--; }
                    }
                    if (Streaming && now >= StreamStart && now >= NextEvent && Script.Count > 0)
                        PlayEvent(Script.Dequeue());
                    if (Dirty) { WriteState(); Dirty = false; }
                }
                Thread.Sleep(2);
            }
        }

        static int Num(string s)
        {
            s = s.Trim();
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return Convert.ToInt32(s.Substring(2), 16);
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>The generation the host gives a handshake name (TranslatorInfo.GetTranslator).</summary>
        static double Generation(string name)
        {
            switch (name)
            {
                case "LSD-RCH": return 1;
                case "LSD-RM7.1": case "LSD-RB7.1": return 7.1;
                case "LSD-RM7.2": return 7.2;
            }
            double g;
            if (name.StartsWith("LSD-") && name.Length > 6 && double.TryParse(name.Substring(6), NumberStyles.Float, CultureInfo.InvariantCulture, out g)) return g;
            return 8;
        }

        static void LoadClub(string[] lines, int band, int id)
        {
            var bands = new Dictionary<Device, int>();
            foreach (string raw in lines)
            {
                string line = raw.Split('#')[0].Trim();
                if (line == "") continue;
                string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string kind = w[0].ToLowerInvariant();
                if (kind == "base")
                {
                    foreach (string kv in w.Skip(1))
                    {
                        string[] p = kv.Split('=');
                        if (p[0] == "name") Name = p[1];
                        else if (p[0] == "band") BaseBand = Num(p[1]);
                        else if (p[0] == "id") BaseId = Num(p[1]);
                    }
                    continue;
                }
                Device d = new Device { Kind = kind, Serial = Num(w[1]) };
                if (!d.Optional)
                {
                    d.R(0x0B)[0] = 1; d.R(0x0C)[0] = 10; d.R(0x0C)[1] = 30; d.R(0x0E)[1] = 1; d.R(0x10)[0] = 10;
                    d.R(0x11)[0] = 3; d.R(0x11)[1] = 0x20; d.R(0x12)[0] = 0x0D; d.R(0x12)[1] = 41;
                    d.R(0x16)[0] = 0x03; d.R(0x20)[0] = 4 << 1;
                }
                else
                {
                    int t = Array.IndexOf(OptionKinds, kind) + 1;
                    if (t == 0) throw new Exception("unknown device kind: " + kind);
                    d.R(0x1D)[1] = (byte)t;
                }
                bands[d] = -1;
                foreach (string kv in w.Skip(2))
                {
                    string[] p = kv.Split('=');
                    if (p[0] == "band") { bands[d] = Num(p[1]); continue; }
                    if (p[0].StartsWith("ddp") && d.Optional)
                    {
                        string[] ab = p[1].Split(',');
                        byte[] r = d.R((byte)(0x22 + Num(p[0].Substring(3))));
                        r[0] = (byte)Num(ab[0]); r[1] = (byte)Num(ab[1]);
                        continue;
                    }
                    Field f = (d.Optional ? OptionFields : PlayerFields).FirstOrDefault(x => x.Name == p[0]);
                    if (f == null) throw new Exception("unknown key " + p[0] + " for " + kind);
                    d.Set(f, Num(p[1]));
                }
                Devices.Add(d);
            }
            if (band >= 0) BaseBand = band;
            if (id >= 0) BaseId = id;
            foreach (var kv in bands) kv.Key.Band = kv.Value >= 0 ? kv.Value : BaseBand;
        }

        static void WriteState()
        {
            if (StatePath == null) return;
            var sb = new StringBuilder();
            sb.AppendLine("base name=" + Name + " band=" + BaseBand + " id=" + BaseId + " stream=" + (Streaming ? 1 : 0) + " paused=" + (Paused ? 1 : 0) + " confirmations=" + Confirmations);
            foreach (Device d in Devices)
            {
                sb.Append(d.Kind + " 0x" + d.Serial.ToString("X6") + " band=" + d.Band);
                foreach (Field f in d.Optional ? OptionFields : PlayerFields) sb.Append(" " + f.Name + "=" + d.Get(f));
                if (d.Optional)
                    for (int n = 1; n <= 5; n++) sb.Append(" ddp" + n + "=" + d.R((byte)(0x22 + n))[0] + "," + d.R((byte)(0x22 + n))[1]);
                sb.AppendLine();
            }
            File.WriteAllText(StatePath + ".tmp", sb.ToString());
            File.Copy(StatePath + ".tmp", StatePath, true);
        }

        static void Note(string s) { Log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " -- " + s); }
        static string Hex(IEnumerable<byte> b) { return string.Join(" ", b.Select(x => x.ToString("X2"))); }

        static void ReadPty()
        {
            byte[] buf = new byte[4096];
            while (true)
            {
                int n = PtyIn.Read(buf, 0, buf.Length);
                if (n <= 0) { Thread.Sleep(10); continue; }
                lock (Lock) { for (int i = 0; i < n; i++) InBuf.Add(buf[i]); LastByte = DateTime.Now; }
            }
        }

        static void ReadEvents(string path)
        {
            TextReader r = path == "-" ? Console.In : new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
            var part = new StringBuilder();
            while (true)
            {
                int c = r.Read();
                if (c < 0) { if (path == "-") return; Thread.Sleep(50); continue; }
                if (c != '\n') { part.Append((char)c); continue; }
                string line = part.ToString().Split('#')[0].Trim();
                part.Clear();
                if (line != "") lock (Lock) Script.Enqueue(line);
            }
        }

        static void Send(byte[] b)
        {
            PtyOut.Write(b, 0, b.Length);
            PtyOut.Flush();
            Log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " TX " + Hex(b));
        }

        /// <summary>Length of a host frame by its first byte (0 = unknown), with the XOR byte at gen >= 6.</summary>
        static int FrameLength(byte c)
        {
            int n;
            switch (c)
            {
                case 0x03: case 0x04: case 0x05: case 0x06: case 0x18: case 0x1B: case 0x4B: return 1;
                case 0xA5: return 6;
                case 0x49: return 17;
                case 0x3E: case 0x4C: n = 2; break;
                case 0x0A: case 0x14: case 0x1C: case 0x1D:
                case >= 0x23 and <= 0x27: n = 4; break;
                case >= 0x0B and <= 0x13: case 0x15: case 0x16: case 0x17: case 0x19:
                case 0x1F: case 0x20: case 0x21: case 0x22: case 0x28: n = 3; break;
                case >= 0x33 and <= 0x3B: case 0x3D: case 0x3F: case 0x42: case 0x43: case 0x4A: n = 5; break;
                case 0x3C: case 0x40: case 0x41: case >= 0x44 and <= 0x48: n = 6; break;
                case 0x4D: case 0x4E: case 0x58: case 0x59: case 0x5A: case 0x63: n = 6; break;
                default: return 0;
            }
            return Gen >= 6 ? n + 1 : n;
        }

        static void ParseFrames()
        {
            while (InBuf.Count > 0)
            {
                int len = FrameLength(InBuf[0]);
                if (len == 0) { Note("dropped unknown byte " + InBuf[0].ToString("X2")); InBuf.RemoveAt(0); continue; }
                if (InBuf.Count < len)
                {
                    if (DateTime.Now - LastByte > TimeSpan.FromMilliseconds(300)) { Note("dropped incomplete frame " + Hex(InBuf)); InBuf.Clear(); }
                    return;
                }
                byte[] f = InBuf.GetRange(0, len).ToArray();
                InBuf.RemoveRange(0, len);
                Log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " RX " + Hex(f));
                int x = 0;
                for (int i = (f[0] == 0xA5 || f[0] == 0x49) ? 1 : 0; i < len; i++) x ^= f[i];
                bool check = f[0] == 0xA5 || f[0] == 0x49 || (Gen >= 6 && len > 1);
                if (check && x != 0) { Note("bad checksum, ignored"); continue; }
                Handle(f);
            }
        }

        static IEnumerable<Device> OnBand() { return Devices.Where(d => d.Band == BaseBand); }
        static int Serial(byte[] f) { return (f[1] << 16) | (f[2] << 8) | f[3]; }
        static Device BySerial(int s) { return OnBand().FirstOrDefault(d => d.Serial == s); }
        /// <summary>The player device with this Id: the gun, or the headband for headband registers.</summary>
        static Device ById(int id, bool headbandFirst = false)
        {
            var ds = OnBand().Where(d => !d.Optional && d.Id == id).OrderBy(d => (d.Kind == "headband") == headbandFirst ? 0 : 1);
            return ds.FirstOrDefault();
        }
        static Device Player(int id) { return ById(id); }
        static Device HeadbandOrGun(int id) { return ById(id, true); }

        static void Reply(Device d, byte code)
        {
            byte[] r = d.R(code);
            if (Gen >= 6) Send(new byte[] { (byte)d.Id, r[0], r[1], (byte)(r[0] ^ r[1]), 0xFF });
            else Send(new byte[] { r[0], r[1], (byte)(r[0] ^ r[1]) });
        }

        static void Handle(byte[] f)
        {
            byte c = f[0];
            Device d;
            switch (c)
            {
                case 0x04:
                    Send(Encoding.ASCII.GetBytes(Name));
                    return;
                case 0x03: case 0x1B:
                    {
                        var serials = OnBand().Where(x => x.Optional == (c == 0x1B)).Select(x => x.Serial).ToList();
                        var l = new List<byte> { 3 };
                        int n = serials.Count * 3;
                        l.Add((byte)n);
                        if (Gen >= 7) l.Add((byte)(n >> 8));
                        foreach (int s in serials) { l.Add((byte)(s >> 16)); l.Add((byte)(s >> 8)); l.Add((byte)s); }
                        byte x = 0;
                        foreach (byte b in l) x ^= b;
                        l.Add(x);
                        // the base collects the answers of its devices for a while (the host waits 5.5 s)
                        Pending.Add(new KeyValuePair<DateTime, byte[]>(DateTime.Now.AddMilliseconds(4500), l.ToArray()));
                        return;
                    }
                case 0x18:
                    Send(new byte[] { 0x18, (byte)(BaseBand + 1), (byte)(BaseBand + 1), 0x00, 0xFF });
                    return;
                case 0x4B:
                    if (Gen >= 6) Send(new byte[] { 0x4B, (byte)BaseId, (byte)(0x4B ^ BaseId), 0x00, 0xFF });
                    else Send(new byte[] { (byte)BaseId, 0x4B, (byte)(0x4B ^ BaseId) });
                    return;
                case 0x3E: BaseBand = f[1] - 1; Dirty = true; return;
                case 0x4C: BaseId = f[1]; Dirty = true; return;
                case 0x4D: Paused = false; Dirty = true; return;
                case 0x4E: Paused = true; Dirty = true; return;
                case 0x58: case 0x59:
                    foreach (Device g in OnBand().Where(x => x.Kind == "gun")) g.R(0x10)[1] = 0;
                    Dirty = true; return;
                case 0x5A:
                    foreach (Device g in OnBand().Where(x => x.Kind == "gun")) g.R(0x10)[1] = g.R(0x10)[0];
                    Dirty = true; return;
                case 0x21: case 0x22:
                    if ((d = Player(f[1])) != null) { d.R(0x10)[1] = c == 0x21 ? d.R(0x10)[0] : (byte)0; Dirty = true; }
                    return;
                case 0x63:
                    Send(new byte[] { 0x63, 8, 8, 8, 8, 8 });
                    if (!Streaming) { StreamStart = DateTime.Now.AddMilliseconds(400); NextEvent = StreamStart; LastTime.Clear(); }
                    Streaming = true; Dirty = true;
                    return;
                case 0xA5:
                    if (f[4] == 9) { if (Streaming) Note("stream stopped"); Streaming = false; }
                    else if (!Streaming) { Streaming = true; StreamStart = NextEvent = DateTime.Now; }
                    Dirty = true; return;
                case 0x49: Confirmations++; Dirty = true; return;
                case 0x19:
                    if ((d = Player(f[1])) == null) return;
                    d.R(0x10)[1] = 0; d.R(0x0F)[0] = 0; d.R(0x0F)[1] = 0; Dirty = true;
                    if (Gen >= 6) Send(new byte[] { (byte)d.Id, 0x19, 0x00, 0x19, 0xFF });
                    else Send(new byte[] { 0x19, 0x00, 0x19 });
                    return;
                case 0x14:
                    if ((d = BySerial(Serial(f))) != null && !d.Optional) Reply(d, c);
                    return;
                case 0x1C: case 0x1D: case >= 0x23 and <= 0x27:
                    if ((d = BySerial(Serial(f))) != null && d.Optional) Reply(d, c);
                    return;
                case 0x16: case 0x20: case 0x28:
                    if ((d = HeadbandOrGun(f[1])) != null) Reply(d, c);
                    return;
                case >= 0x0B and <= 0x12: case 0x15: case 0x17: case 0x1F:
                    if ((d = Player(f[1])) != null) Reply(d, c);
                    return;
                case 0x3C:
                    if ((d = BySerial(Serial(f))) != null && !d.Optional) { d.R(0x14)[0] = f[4]; d.R(0x14)[1] = f[5]; Dirty = true; }
                    return;
                case 0x3F:
                    if ((d = BySerial(Serial(f))) != null) { d.Band = f[4] - 1; Dirty = true; }
                    return;
                case 0x40:
                    if ((d = BySerial(Serial(f))) != null && d.Optional) { d.R(0x1C)[0] = f[4]; Dirty = true; }
                    return;
                case 0x41:
                    if ((d = BySerial(Serial(f))) != null && d.Optional) { d.R(0x1D)[0] = f[4]; Dirty = true; }
                    return;
                case >= 0x44 and <= 0x48:
                    if ((d = BySerial(Serial(f))) != null && d.Optional) { byte[] r = d.R((byte)(c - 0x21)); r[0] = f[4]; r[1] = f[5]; Dirty = true; }
                    return;
                case 0x3D: case 0x43: case 0x4A:
                    if ((d = HeadbandOrGun(f[1])) == null) return;
                    if (c == 0x3D) { d.R(0x16)[0] = (byte)((f[3] << 2) | (d.R(0x16)[0] & 3)); d.R(0x16)[1] = f[4]; }
                    else if (c == 0x43) { d.R(0x20)[0] = (byte)((f[3] & ~0x1E) | (d.R(0x20)[0] & 0x1E)); d.R(0x20)[1] = f[4]; }
                    else { d.R(0x28)[0] = f[3]; d.R(0x28)[1] = f[4]; }
                    Dirty = true; return;
                case >= 0x33 and <= 0x3B: case 0x42:
                    {
                        if ((d = Player(f[1])) == null) return;
                        switch (c)
                        {
                            case 0x36: // Id, old team, new team, HitLose: the headband takes the team too
                                foreach (Device p in OnBand().Where(x => !x.Optional && x.Id == f[1])) { p.R(0x0E)[0] = f[3]; p.R(0x0E)[1] = f[4]; }
                                break;
                            case 0x38: d.R(0x10)[0] = f[3]; break; // SET_HIT leaves the hits alone
                            case 0x3A: // TimeOff<<4 | Recovery<<2 | Power, kept in the GET_POWER layout
                                {
                                    byte b = f[3], o = d.R(0x12)[0];
                                    d.R(0x12)[0] = (byte)(((b >> 4) & 3) << 6 | ((b >> 2) & 3) << 4 | (o & 0x0C) | (b & 3));
                                    break;
                                }
                            case 0x3B: d.R(0x15)[0] = (byte)(f[3] & 0x7F); d.R(0x15)[1] = f[4]; break;
                            default: // VERSION, HOLDER, SP_TN, KILLER, SYGNAL, Sconf: same bytes as their GET
                                byte[] r = d.R(c == 0x42 ? (byte)0x1F : (byte)(c - 0x28));
                                r[0] = f[3]; r[1] = f[4];
                                break;
                        }
                        Dirty = true;
                        return;
                    }
                default:
                    // FIRE, Life, Hit, GET_INDICATE: heard by the devices, nothing to answer
                    return;
            }
        }

        /// <summary>Plays one line of the event script as a 19-byte statistics packet.</summary>
        static void PlayEvent(string line)
        {
            Log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " EV " + line);
            string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (w[0] == "wait") { NextEvent = DateTime.Now.AddMilliseconds(Num(w[1])); return; }
                Device t = Player(Num(w[1]));
                if (t == null) { Note("no device with Id " + w[1] + " on the band"); return; }
                byte[] hit = t.R(0x10);
                int code, value = 0, hour;
                int team = -1;
                switch (w[0])
                {
                    case "hit":
                        {
                            Device s = Player(Num(w[2]));
                            code = Num(w[2]);
                            value = w.Length > 3 ? Num(w[3]) : 1;
                            if (s != null) team = s.R(0x0E)[0] & 3;
                            hit[1] = (byte)Math.Min(255, hit[1] + value);
                            t.R(0x0F)[0] = (byte)code; t.R(0x0F)[1] = (byte)(team < 0 ? 0 : team);
                            break;
                        }
                    case "kill": code = 210; hit[1] = hit[0]; break;
                    case "revive": code = 200; hit[1] = 0; break;
                    case "ammo": code = 205; value = Num(w[2]); break;
                    case "life": code = 206; hit[1] = 0; break;
                    case "event": code = Num(w[2]); value = w.Length > 3 ? Num(w[3]) : 0; break;
                    default: Note("unknown event " + w[0]); return;
                }
                // game clock since To_Stats, one distinct second per event of a player
                int sec = (int)(DateTime.Now - StreamStart).TotalSeconds;
                int last;
                if (LastTime.TryGetValue(t.Id, out last) && sec <= last) sec = last + 1;
                LastTime[t.Id] = sec;
                hour = (sec / 3600) & 7;
                byte[] p = new byte[19];
                p[0] = 0xA5; p[1] = (byte)t.Id; p[2] = (byte)code; p[3] = (byte)value;
                p[4] = team >= 0 ? (byte)(0x80 | team << 5 | hour << 2) : (byte)hour;
                p[5] = (byte)(sec / 60 % 60); p[6] = (byte)(sec % 60);
                p[7] = hit[0]; p[8] = hit[1];
                Device hb = OnBand().FirstOrDefault(x => x.Kind == "headband" && x.Id == t.Id);
                int bs = t.Get(PlayerFields.First(x => x.Name == "battery"));
                p[16] = (byte)(hb == null ? 0x10 | bs : (hb.R(0x16)[0] & 3) << 2 | bs);
                for (int i = 0; i < 17; i++) p[17] ^= p[i];
                p[18] = 0xFF;
                Send(p);
                Dirty = true;
                NextEvent = DateTime.Now.AddMilliseconds(50);
            }
            catch (Exception e) { Note("bad event line '" + line + "': " + e.Message); }
        }
    }
}
