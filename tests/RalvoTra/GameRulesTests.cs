using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Classes;
using RalvoTra;
using Xunit;

namespace Tests
{
    /// <summary>
    /// End-of-game and elimination rules of the game templates (conf\templates_games\templates:
    /// 1 = FRAGSTEAM:30,BOMB:1; 2 = REVPLAYER:2,LASTTEAM:1), through GameForm.DeactivatePlayersForRules
    /// on a game window that is built but not shown (no base is searched).
    /// </summary>
    public class GameRulesTests
    {
        const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static void OnSta(Action<GameForm> body)
        {
            Exception failure = null;
            var t = new Thread(() =>
            {
                try
                {
                    var main = new Main();
                    var game = new GameForm(main, 1, new Panel());
                    body(game);
                }
                catch (Exception e) { failure = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(120000), "game window did not answer");
            if (failure != null) throw new Exception("rule test failed", failure);
        }

        static object Get(GameForm g, string name) { return typeof(GameForm).GetField(name, F).GetValue(g); }
        static void Set(GameForm g, string name, object v) { typeof(GameForm).GetField(name, F).SetValue(g, v); }
        static void Rule(GameForm g, int rule, int value)
        {
            typeof(GameForm).GetMethod("DeactivatePlayersForRules", F).Invoke(g, new object[] { rule, value });
        }
        static List<string> Events(GameForm g)
        {
            return ((List<GameEvent>)Get(g, "AllEventsCalc")).Where(e => e.TypeEvent == 10).Select(e => e.Message).ToList();
        }

        static TeamInfo Team(int id, string name, params PlayerInfo[] players)
        {
            var t = new TeamInfo { Id_team = id, TeamName = name, IsActive = true };
            foreach (var p in players) { p.Device.Id_Team = id; t.MassPlayers.Add(p); }
            return t;
        }
        static PlayerInfo Player(int id, string name)
        {
            var p = new PlayerInfo { Name = name, id_in_stat = id, State = 1 };
            p.Device.Id = id;
            p.Device.is_ActiveInStat = 1;
            return p;
        }

        [Fact]
        public void TeamFragLimitEndsTheGameOnceAtTheThreshold()
        {
            OnSta(g =>
            {
                Set(g, "currtempgame", "1");
                Rule(g, 2, 29);
                Assert.Empty(Events(g));
                Rule(g, 2, 30);
                Rule(g, 2, 31);
                Assert.Single(Events(g));
                Assert.Contains("30", Events(g)[0]);
            });
        }

        [Fact]
        public void TemplateWithoutRulesChangesNothing()
        {
            OnSta(g =>
            {
                Set(g, "currtempgame", "0");
                Rule(g, 2, 1000);
                Rule(g, 6, 0);
                Assert.Empty(Events(g));
            });
        }

        [Fact]
        public void LastTeamWithLivingPlayersWins()
        {
            OnSta(g =>
            {
                Set(g, "currtempgame", "2");
                var a1 = Player(1, "A1"); var a2 = Player(2, "A2");
                var b1 = Player(3, "B1");
                var teams = (ArrayList)Get(g, "MassTeams");
                teams.Clear();
                teams.Add(Team(0, "Красные", a1, a2));
                teams.Add(Team(1, "Синие", b1));

                a1.Deaths = 1;
                Rule(g, 5, a1.id_in_stat);
                Assert.Empty(Events(g));

                a2.Deaths = 2; a2.Revival = 1;
                Rule(g, 5, a2.id_in_stat);
                var ev = Events(g);
                Assert.Equal(2, ev.Count);
                Assert.Contains("Красные", ev[0]);
                Assert.Contains("Синие", ev[1]);
            });
        }

        [Fact]
        public void PlayerOverTheRevivalLimitIsSwitchedOffOncePerRevival()
        {
            OnSta(g =>
            {
                Set(g, "currtempgame", "2");
                var p = Player(5, "P5"); var q = Player(6, "P6");
                q.Revival = 3; q.Deaths = 4;
                var teams = (ArrayList)Get(g, "MassTeams");
                teams.Clear();
                teams.Add(Team(0, "Красные", p, q));

                p.Revival = 2; p.Deaths = 2;
                Rule(g, 4, 2);
                Assert.Empty(Events(g));

                p.Revival = 3;
                Rule(g, 4, 3);
                Rule(g, 4, 3);
                var ev = Events(g);
                Assert.Single(ev);
                Assert.Contains("P5", ev[0]);
            });
        }

        [Fact]
        public void AutoSaveIsReadBackByTheContinueGameFormat()
        {
            OnSta(g =>
            {
                var teams = (ArrayList)Get(g, "MassTeams");
                teams.Clear();
                var p = Player(7, "Saved");
                p.Frags = 4;
                teams.Add(Team(1, "Синие", p));
                string dir = Path.Combine(Application.StartupPath, "Games", "autosave");
                var before = Directory.Exists(dir) ? Directory.GetFiles(dir, "game_*.xml") : new string[0];

                typeof(GameForm).GetMethod("AutoSaveGame", F).Invoke(g, null);

                string file = Directory.GetFiles(dir, "game_*.xml").Except(before).Single();
                // the name format GameForm_Load parses: game_d.M.yyyy_H.m.s
                string[] parts = Path.GetFileNameWithoutExtension(file).Replace("game_", "").Split('_');
                string[] d = parts[0].Split('.'), t = parts[1].Split('.');
                new DateTime(int.Parse(d[2]), int.Parse(d[1]), int.Parse(d[0]), int.Parse(t[0]), int.Parse(t[1]), int.Parse(t[2]));
                var loaded = new ArrayList();
                Assert.True(new XmlGen().ParseXMLgame(file, loaded, new List<GameEvent>(), new SortedList()) >= 0);
                File.Delete(file);
                var lp = (PlayerInfo)((TeamInfo)loaded[0]).MassPlayers[0];
                Assert.Equal("Saved", lp.Name);
                Assert.Equal(4, lp.Frags);
            });
        }
    }
}
