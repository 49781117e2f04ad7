using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Classes;
using Xunit;

namespace Tests
{
    /// <summary>The web-server stand-in (stubs/WebServer/webserver.py) on a free 127.0.0.1 port, data in a temp folder.</summary>
    public sealed class WebServerStub : IDisposable
    {
        public readonly int Port;
        public readonly string Data;
        private readonly Process proc;

        public string Url { get { return "http://127.0.0.1:" + Port + "/control/control.php"; } }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        public WebServerStub()
        {
            string dir = Application.StartupPath;
            while (!File.Exists(Path.Combine(dir, "stubs", "WebServer", "webserver.py")))
                dir = Path.GetDirectoryName(dir);
            Port = FreePort();
            Data = Path.Combine(Path.GetTempPath(), "webserver-stub-" + Port);
            ProcessStartInfo psi = new ProcessStartInfo("python3",
                "\"" + Path.Combine(dir, "stubs", "WebServer", "webserver.py") + "\" --port " + Port + " --data \"" + Data + "\" --version 2.80");
            psi.UseShellExecute = false;
            proc = Process.Start(psi);
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception("web server stand-in did not start");
        }

        public string Log()
        {
            string p = Path.Combine(Data, "requests.jsonl");
            return File.Exists(p) ? File.ReadAllText(p, Encoding.UTF8) : "";
        }

        public void Dispose()
        {
            try { proc.Kill(); proc.WaitForExit(); } catch (Exception) { }
            try { Directory.Delete(Data, true); } catch (Exception) { }
        }
    }

    [Collection("conf")]
    public class InteractionWithServersTests : IClassFixture<WebServerStub>
    {
        private readonly WebServerStub server;
        private static readonly string Swti = Path.Combine(Application.StartupPath, "conf", "swti");

        public InteractionWithServersTests(WebServerStub server)
        {
            this.server = server;
            Directory.CreateDirectory(Swti);
        }

        private static string Md5(string s)
        {
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLower();
        }

        [Fact]
        public void GameRegistrationCommandPollAndReplyGoToTheServerOfConfIni()
        {
            using (new ConfIniScope("Language ru", "UrlStatServer " + server.Url))
            {
                InteractionWithServers iws = new InteractionWithServers();
                string[] reg = iws.PostQueryOnServer("act=0&idpo=0&hash=" + Md5("admin") + "&pd=[]&isstartgame=0").Split('#');
                Assert.Equal(4, reg.Length);
                int idu = Convert.ToInt32(reg[2]);
                Assert.True(idu > 0);

                Assert.Equal("", iws.PostQueryOnServer("act=2&idu=" + idu));
                using (WebClient wc = new WebClient())
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    wc.UploadString("http://127.0.0.1:" + server.Port + "/stub/command?idu=" + idu, "idcommand=4&values=7");
                }
                object[] cmd = iws.ConvertCommandFromJson(iws.PostQueryOnServer("act=2&idu=" + idu));
                Assert.Equal("4", cmd[0].ToString());
                Assert.Equal("7", cmd[1].ToString());
                Assert.NotEqual("", cmd[2].ToString());

                Assert.Equal("1", iws.PostQueryOnServer("act=3&idu=" + idu + "&resp=1&tc=" + cmd[2]));
                Assert.Contains("\"resp\": \"1\", \"tc\": \"" + cmd[2] + "\"", server.Log());
            }
        }

        [Fact]
        public void NoServerGivesMinus2()
        {
            InteractionWithServers iws = new InteractionWithServers();
            iws.url_server = "http://127.0.0.1:" + WebServerStub.FreePort() + "/control/control.php";
            Assert.Equal("-2", iws.PostQueryOnServer("act=2&idu=1"));
        }

        [Fact]
        public void UploadSendsTheStatisticsFileAsFieldUpl()
        {
            InteractionWithServers iws = new InteractionWithServers();
            string[] template = new string[15];
            template[0] = "<xml>игра</xml>";
            template[8] = "club";
            template[9] = Md5("pass");
            template[12] = "1700000000";
            string file = Path.Combine(Path.GetTempPath(), "ufs-temp-" + server.Port + ".dat");
            File.WriteAllText(file, iws.ConvertToJsonO(template));
            try
            {
                Assert.Equal("1", iws.HttpUploadFile(server.Url, file, "upl", "application/json", false));
                Assert.Equal(File.ReadAllText(file), File.ReadAllText(Path.Combine(server.Data, "uploads", "upload-0.json"), Encoding.UTF8));
                Assert.Contains("\"kind\": \"upload\", \"host\"", server.Log());
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ClubPlayersAndTeamsAreWrittenToWsptlocal()
        {
            string wsicl = Path.Combine(Swti, "wsicl.bin");
            string wsptlocal = Path.Combine(Swti, "wsptlocal.bin");
            SortedList club = new SortedList();
            club.Add("id", "1");
            club.Add("login", "club");
            club.Add("hp", Md5("pass"));
            new TehPO.WebStId().SetObject(wsicl, club);
            try
            {
                InteractionWithServers iws = new InteractionWithServers();
                iws.url_server = server.Url;
                iws.UpdateLocalDBPlayers();
                Assert.Equal(1, iws.ULDBP_result);

                ArrayList ms = new TehPO.WebStId().GetObject(wsptlocal) as ArrayList;
                SortedList players = ms[0] as SortedList, teams = ms[1] as SortedList;
                Assert.Equal("Волки", (teams[11] as InteractionWithServers.TeamWS).name);
                InteractionWithServers.PlayerWS pw = players[103] as InteractionWithServers.PlayerWS;
                Assert.Equal("Вера", pw.name);
                Assert.Equal(12, pw.idteam);
            }
            finally { File.Delete(wsicl); File.Delete(wsptlocal); }
        }

        [Fact]
        public void ClubDbWithoutSignInIsMinus3()
        {
            File.Delete(Path.Combine(Swti, "wsicl.bin"));
            InteractionWithServers iws = new InteractionWithServers();
            iws.url_server = server.Url;
            iws.UpdateLocalDBPlayers();
            Assert.Equal(-3, iws.ULDBP_result);
        }

        private static ArrayList OneTeam(PlayerInfo p)
        {
            TeamInfo t = new TeamInfo();
            t.Id_team = 1;
            t.TeamName = "Синие";
            t.MassPlayers.Add(p);
            ArrayList teams = new ArrayList();
            teams.Add(t);
            return teams;
        }

        [Fact]
        public void DeviceConfigToJsonAndNewConfigFromCommand()
        {
            PlayerInfo p = new PlayerInfo();
            p.Device.Id = 7;
            p.Device.Serial = 0x123456;
            p.Device.HitsToDeath = 5;
            p.Device.CountBullets = 30;
            ArrayList teams = OneTeam(p);
            InteractionWithServers iws = new InteractionWithServers();

            string conf = iws.GetConfigDeviceJson(p.Device);
            foreach (DictionaryEntry de in iws.GetTypesData())
                Assert.Contains("\"" + de.Key + "\":", conf);
            Assert.Contains("\"HitsToDeath\":5,", conf);

            // "id|model|typepl": read-only fields (Id) keep their value, typepl is the new team
            DeviceInfo[] devs = iws.GetDeviceForWriteP(teams, 7, "HitsToDeath:9,Id:50", 2);
            Assert.Same(p.Device, devs[0]);
            Assert.Equal(9, devs[1].HitsToDeath);
            Assert.Equal(7, devs[1].Id);
            Assert.Equal(2, devs[1].Id_Team);
            Assert.Equal(30, devs[1].CountBullets);
            Assert.Equal(0x123456, devs[1].Serial);
            Assert.Equal(5, p.Device.HitsToDeath);
        }

        [Fact]
        public void PlayersJsonHoldsStatsAndTheShownEventsOfEachPlayer()
        {
            PlayerInfo p = new PlayerInfo();
            p.Name = "Алексей";
            p.id_in_stat = 3;
            p.Device.Id = 7;
            p.Frags = 4;
            List<GameEvent> events = new List<GameEvent>();
            GameEvent shown = new GameEvent();
            shown.AddEvent(1, 7, "Алексей", DateTime.Now, 1, 1, 10, 9, "Убит игроком 9", 1);
            GameEvent hidden = new GameEvent();
            hidden.AddEvent(0, 7, "Алексей", DateTime.Now, 1, 0, 10, 9, "Ранен", 0);
            GameEvent other = new GameEvent();
            other.AddEvent(1, 8, "Борис", DateTime.Now, 1, 1, 10, 9, "Чужое событие", 1);
            events.Add(shown); events.Add(hidden); events.Add(other);

            string json = new InteractionWithServers().GetPlayerInfoToJSON(events, OneTeam(p));
            Assert.StartsWith("[{\"id\":3,\"device\":7,\"name\":\"Алексей\",\"team\":\"Синие\",\"id_team\":1,\"frags\":4,", json);
            Assert.Contains("\"message\":\"Убит игроком 9\"", json);
            Assert.DoesNotContain("Ранен", json);
            Assert.DoesNotContain("Чужое событие", json);
        }
    }
}
