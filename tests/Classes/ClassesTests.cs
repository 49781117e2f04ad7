using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Classes;
using Xunit;

namespace Tests
{
    /// <summary>Runs a test with conf/conf.ini of the output folder replaced, and puts the file back.</summary>
    internal sealed class ConfIniScope : IDisposable
    {
        public static readonly string ConfPath = Path.Combine(Application.StartupPath, "conf", "conf.ini");
        private readonly byte[] saved;

        public ConfIniScope(params string[] lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfPath));
            saved = File.Exists(ConfPath) ? File.ReadAllBytes(ConfPath) : null;
            File.WriteAllLines(ConfPath, lines, new UTF8Encoding(false));
        }

        public void Dispose()
        {
            if (saved != null) File.WriteAllBytes(ConfPath, saved); else File.Delete(ConfPath);
        }
    }

    [Collection("conf")]
    public class ConfigurationAndLanguageTests
    {
        [Fact]
        public void ConfigurationReadsKeysAndWritesOneByKey()
        {
            using (new ConfIniScope("", "Language ru", "CountLoopGD 1", "WindowMode 0"))
            {
                Configuration conf = new Configuration();
                Assert.Equal("ru", conf.MasConfig["Language"]);
                Assert.Equal("1", conf.MasConfig["CountLoopGD"]);

                Assert.Equal(0, conf.WriteConfParam("WindowMode", "1"));
                Assert.Equal("1", conf.MasConfig["WindowMode"]);
                Assert.Equal("1", new Configuration().MasConfig["WindowMode"]);
                Assert.Equal("ru", new Configuration().MasConfig["Language"]);

                // an unknown key is not added, the file keeps its keys
                Assert.Equal(0, conf.WriteConfParam("NoSuchKey", "5"));
                Assert.False(new Configuration().MasConfig.ContainsKey("NoSuchKey"));
            }
        }

        [Fact]
        public void LanguageLoadsTheFileOfTheConfiguredLanguage()
        {
            string lng = Path.Combine(Application.StartupPath, "conf", "xx.lng");
            File.WriteAllLines(lng, new[] { "// comment", "", "key1; Первая строка<br>вторая", "key2; Текст" }, Encoding.GetEncoding(1251));
            try
            {
                using (new ConfIniScope("Language xx"))
                {
                    Language lang = new Language();
                    Assert.Equal(1, lang.trueload);
                    Assert.Equal("Первая строка" + Environment.NewLine + "вторая", lang.LanguageBase["key1"]);
                    Assert.Equal("Текст", lang.LanguageBase["key2"]);
                    Assert.Equal(2, lang.LanguageBase.Count);
                }
            }
            finally
            {
                File.Delete(lng);
            }
        }

        [Fact]
        public void LanguageWithoutItsFileFallsBackWithTrueloadZero()
        {
            using (new ConfIniScope("Language nolang"))
            {
                Language lang = new Language();
                Assert.Equal(0, lang.trueload);
                Assert.Empty(lang.LanguageBase);
            }
        }
    }

    public class GameDataTests
    {
        private static PlayerInfo Player(int serial, int id, int team, string name, int frags, int deaths)
        {
            PlayerInfo p = new PlayerInfo();
            p.Name = name;
            p.Frags = frags;
            p.Deaths = deaths;
            p.Hit = frags * 2;
            p.Accuracy = 12.5;
            p.id_in_stat = id;
            p.global_id = 100 + id;
            p.State = 1;
            p.TeamName = "T" + team;
            p.Device.Serial = serial;
            p.Device.Id = id;
            p.Device.Id_Team = team;
            return p;
        }

        [Fact]
        public void GameXmlGivesBackTeamsPlayersLifeAndEvents()
        {
            ArrayList teams = new ArrayList();
            TeamInfo red = new TeamInfo { Id_team = 0, TeamName = "Красные", Frags = 3, Deaths = 1, Wins = 1 };
            red.MassPlayers.Add(Player(1001, 1, 0, "Иван", 3, 1));
            TeamInfo blue = new TeamInfo { Id_team = 1, TeamName = "Синие", Frags = 1, Deaths = 3 };
            blue.MassPlayers.Add(Player(1002, 2, 1, "Пётр", 1, 2));
            blue.MassPlayers.Add(Player(1003, 3, 1, "Tom & Jerry", 0, 1));
            teams.Add(red);
            teams.Add(blue);
            teams.Add(new TeamInfo { Id_team = 2, TeamName = "Зелёные" });

            SortedList life = new SortedList();
            SortedList lifeOf1 = new SortedList();
            lifeOf1.Add(DateTime.MinValue.AddSeconds(10), 100.0);
            lifeOf1.Add(DateTime.MinValue.AddSeconds(20), 40.0);
            life.Add(1, lifeOf1);

            List<GameEvent> events = new List<GameEvent>();
            GameEvent ev = new GameEvent();
            ev.AddEvent(2, 1, "Иван", new DateTime(2026, 5, 1, 12, 30, 15), 1, 1, 25, 2, "Иван убил Петра#подробно", 1);
            events.Add(ev);

            string path = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(path, new XmlGen().GenXmlGame(teams, events, life, 0, 1, 600, "Игра"), Encoding.UTF8);
            try
            {
                ArrayList teamsBack = new ArrayList();
                List<GameEvent> eventsBack = new List<GameEvent>();
                SortedList lifeBack = new SortedList();
                new XmlGen().ParseXMLgame(path, teamsBack, eventsBack, lifeBack);

                Assert.Equal(new[] { 0, 1, 2 }, teamsBack.Cast<TeamInfo>().Select(t => t.Id_team).ToArray());
                TeamInfo redBack = (TeamInfo)teamsBack[0], blueBack = (TeamInfo)teamsBack[1];
                Assert.Equal("Красные", redBack.TeamName);
                Assert.Equal(3, redBack.Frags);
                Assert.Single(redBack.MassPlayers);
                Assert.Equal("Tom & Jerry", ((PlayerInfo)blueBack.MassPlayers[1]).Name);
                PlayerInfo ivan = (PlayerInfo)redBack.MassPlayers[0];
                Assert.Equal("Иван", ivan.Name);
                Assert.Equal(1001, ivan.Device.Serial);
                Assert.Equal(3, ivan.Frags);
                Assert.Equal(12.5, ivan.Accuracy);

                SortedList lifeIvan = (SortedList)lifeBack[1];
                Assert.Equal(2, lifeIvan.Count);
                Assert.Equal(40.0, lifeIvan[DateTime.MinValue.AddSeconds(20)]);

                Assert.Single(eventsBack);
                Assert.Equal(2, eventsBack[0].TypeEvent);
                Assert.Equal(new DateTime(2026, 5, 1, 12, 30, 15), eventsBack[0].DT_Event);
                Assert.Equal(2, eventsBack[0].Killer);
                Assert.Equal("Иван убил Петра подробно", eventsBack[0].Message);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GameEventSplitsAHashMessageIntoShortAndFull()
        {
            GameEvent split = new GameEvent();
            split.AddEvent(1, 5, "Иван", DateTime.Now, "Иван ранен#урон 25", 1);
            Assert.Equal("Иван ранен", split.MessageShort);
            Assert.Equal("Иван ранен урон 25", split.Message);
            Assert.Equal(5, split.id_in_stat);

            GameEvent plain = new GameEvent();
            plain.AddEvent(1, 5, "Иван", DateTime.Now, "Старт", 1, "dop");
            Assert.Equal("Старт", plain.MessageShort);
            Assert.Equal("Старт", plain.Message);
            Assert.Equal("dop", plain.dop);
        }

        [Fact]
        public void FiscaleLogReplacesTheEntryOfTheSameDate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fl-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(dir, "conf", "hl"));
            try
            {
                DateTime d1 = new DateTime(2026, 1, 2, 10, 0, 0), d2 = d1.AddHours(2);
                new FiscaleLog(dir).AddFiscaleElement(d1, 600, 10, 4);
                new FiscaleLog(dir).AddFiscaleElement(d2, 300, 5, 2);
                new FiscaleLog(dir).AddFiscaleElement(d1, 900, 20, 6);

                FiscaleLog back = new FiscaleLog(dir);
                Assert.Equal(2, back.flm.Count);
                Assert.Equal(900, back.flm[0].game_duration);
                Assert.Equal(20, back.flm[0].total_number_of_game_events);
                Assert.Equal(6, back.flm[0].total_number_of_players);
                Assert.Equal(d2, back.flm[1].date_game);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DeviceIdsPackTeamAndNumber()
        {
            AddressDevice a = new AddressDevice(2, 1, 0x1234);
            Assert.Equal(new byte[] { 2, 0x12, 0x34, 1 }, a.ADF_b);
            Assert.Equal(BitConverter.ToInt32(new byte[] { 2, 0x12, 0x34, 1 }, 0), a.AddressDeviceFull);

            DeviceInfo d = new DeviceInfo();
            d.Id = 7;
            d.Id_Team = 3;
            Assert.Equal(3 * 256 + 7, d.ComplexId);
            d.ComplexId = 2 * 256 + 9;
            Assert.Equal(2, d.Id_Team);
            Assert.Equal(9, d.Id);
        }
    }
}
