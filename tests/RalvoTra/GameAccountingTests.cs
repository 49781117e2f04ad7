using System;
using System.Collections;
using System.Collections.Generic;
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
    /// Frag and hit accounting of the game window (team kills, multi-gamer partners) and the auto-frag
    /// rules of the game templates (conf\templates_games\templates\1.txt: KILLFRIEND:-1, KTZ:1),
    /// on a game window that is built but not shown.
    /// </summary>
    public class GameAccountingTests
    {
        const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static void OnSta(Action<GameForm> body)
        {
            Exception failure = null;
            var t = new Thread(() =>
            {
                try { body(new GameForm(new Main(), 1, new Panel())); }
                catch (Exception e) { failure = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(120000), "game window did not answer");
            if (failure != null) throw new Exception("accounting test failed", failure);
        }

        static void Set(GameForm g, string name, object v) { typeof(GameForm).GetField(name, F).SetValue(g, v); }
        static object Call(GameForm g, string name, params object[] args)
        {
            return typeof(GameForm).GetMethods(F).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(g, args);
        }
        static PlayerInfo Player(int id, int team, int group = 0, int active = 1)
        {
            var p = new PlayerInfo { Name = "P" + id, id_in_stat = id, State = 1 };
            p.Device.Id = id; p.Device.Serial = 0x100000 + id; p.Device.Id_Team = team;
            p.Device.is_ActiveInStat = active; p.Device.GroupForMultiGamer = group;
            return p;
        }
        static void Teams(GameForm g, params PlayerInfo[] players)
        {
            var mt = (ArrayList)typeof(GameForm).GetField("MassTeams", F).GetValue(g);
            mt.Clear();
            foreach (var grp in players.GroupBy(p => p.Device.Id_Team))
            {
                var t = new TeamInfo { Id_team = grp.Key, TeamName = "T" + grp.Key, IsActive = true };
                t.MassPlayers.AddRange(grp.ToArray());
                mt.Add(t);
            }
        }
        /// <summary>Victim's device as a killing hit from the shooter leaves it.</summary>
        static void Killed(PlayerInfo victim, PlayerInfo shooter)
        {
            victim.Device.HitsToDeath = 3; victim.Device.Hits = 3;
            victim.Device.Id_Killer = shooter.Device.Id; victim.Device.idteam_killer = shooter.Device.Id_Team;
        }

        [Fact]
        public void TeamKillIsAFragUnlessTeammateKillsCostOne()
        {
            OnSta(g =>
            {
                var a = Player(1, 0); var b = Player(2, 0); var c = Player(3, 1);
                Teams(g, a, b, c);
                Set(g, "is_FragsMinusForKillBrothers", 0);
                Killed(b, a);
                Call(g, "UpdatePlayersFrags", b, a);
                Assert.Equal(1, a.Frags);

                Set(g, "is_FragsMinusForKillBrothers", 1);
                Call(g, "UpdatePlayersFrags", b, a);
                Assert.Equal(0, a.Frags);
                Assert.Equal(1, a.Kills);
                Killed(c, a);
                Call(g, "UpdatePlayersFrags", c, a);
                Assert.Equal(1, a.Frags);
                Assert.Equal(2, a.Kills);
            });
        }

        [Fact]
        public void PartnerDeviceOfAMultiGamerCreditsTheShownPlayer()
        {
            OnSta(g =>
            {
                var shown = Player(1, 0, group: 5);
                var partner = Player(4, 0, group: 5, active: 0);
                var c = Player(3, 1);
                Teams(g, shown, partner, c);
                Killed(c, partner);
                Call(g, "CalculateHitGamers", c, 1, 1, new GameEvent());
                Call(g, "UpdatePlayersFrags", c, partner);
                Assert.Equal(1, shown.Hit);
                Assert.Equal(1, shown.Frags);
                Assert.Equal(0, partner.Hit + partner.Frags);
            });
        }

        [Fact]
        public void FirstKillOfAGameShowingSecondaryWeaponsIsLogged()
        {
            OnSta(g =>
            {
                Set(g, "is_DisplayTheSecondaryWeapon", true);
                var a = Player(1, 0); var c = Player(3, 1);
                Teams(g, a, c);
                Killed(c, a);
                Call(g, "CalculateHitGamers", c, 1, 1, new GameEvent());
                Assert.Single((ArrayList)typeof(GameForm).GetField("Log", F).GetValue(g));
            });
        }

        [Fact]
        public void PointCapturedByHitsInThePacketsSecondEventScores()
        {
            OnSta(g =>
            {
                Set(g, "currtempgame", "1");
                Call(g, "ParseRulesAutoFrags");
                var a = Player(1, 0);
                Teams(g, a);
                Call(g, "CtPacketProc", new PacketInfo { Id_device_1 = 20, EventOrKiller_2 = 0xda, Value_2 = 1, Time_sec_2 = 2 });
                Assert.Equal(1, a.Frags);
            });
        }

        /// <summary>The players' rows of the game table, filled as the game window fills it.</summary>
        static DataGridViewRow[] Rows(GameForm g, params PlayerInfo[] players)
        {
            Teams(g, players);
            var grid = (DataGridView)typeof(GameForm).GetField("dataGridView_Game", F).GetValue(g);
            grid.BindingContext = new BindingContext();
            var handle = g.Handle;
            Call(g, "AddTeamsToDataGrid");
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Tag is PlayerInfo).ToArray();
        }

        [Fact]
        public void GlobalPlayersShareOneBoldNameFont()
        {
            OnSta(g =>
            {
                var a = Player(1, 0); var b = Player(2, 0);
                a.global_id = b.global_id = 7;
                var rows = Rows(g, a, b);
                Assert.NotNull(rows[0].Cells[0].Style.Font);
                Assert.Same(rows[0].Cells[0].Style.Font, rows[1].Cells[0].Style.Font);
            });
        }

        [Fact]
        public void BlinkingThatFailsRestoresTheRowColour()
        {
            OnSta(g =>
            {
                var row = Rows(g, Player(1, 0), Player(2, 0))[1];
                var blink = new SortedList();
                blink.Add(row.Index, new Blinking { IndexRow = row.Index, CountPastBlink = 1, ColorBase = new[] { 1, 2, 3 } });
                blink.Add(99, new Blinking { IndexRow = 99 });
                Set(g, "MasBlinking", blink);
                Call(g, "ProcessingBlinking");
                Assert.Equal(System.Drawing.Color.FromArgb(1, 2, 3).ToArgb(), row.DefaultCellStyle.BackColor.ToArgb());
            });
        }

        [Fact]
        public void PointsTemplateTakesAPointForATeammateAndGivesOneForACapturedPoint()
        {
            OnSta(g =>
            {
                Set(g, "currtempgame", "1");
                Call(g, "ParseRulesAutoFrags");
                var a = Player(1, 0); var b = Player(2, 0); var c = Player(3, 1);
                Teams(g, a, b, c);
                var events = (List<GameEvent>)typeof(GameForm).GetField("AllEventsCalc", F).GetValue(g);

                Call(g, "ProcessFragOperation", "death", b, a.Device.Id, a.Device.Id_Team);
                Assert.Equal(-1, a.Frags);
                Call(g, "ProcessFragOperation", "death", c, a.Device.Id, a.Device.Id_Team);
                Assert.Equal(-1, a.Frags);
                Call(g, "ProcessFragOperation", "ct_1", c, -1, -1);
                Assert.Equal(1, c.Frags);
                Assert.Equal(new[] { "KILLFRIEND", "KILL", "KTZ" }, events.Where(e => e.TypeEvent == 11).Select(e => e.dop).ToArray());

                Set(g, "currtempgame", "0");
                Call(g, "ParseRulesAutoFrags");
                Call(g, "ProcessFragOperation", "death", b, a.Device.Id, a.Device.Id_Team);
                Assert.Equal(-1, a.Frags);
            });
        }

        [Fact]
        public void KillerColumnNamesTheShownPlayerOfAPartnerDeviceOnAnotherTeam()
        {
            OnSta(g =>
            {
                var shown = Player(1, 0, group: 5);
                var partner = Player(4, 1, group: 5, active: 0);
                var c = Player(3, 1);
                Teams(g, shown, partner, c);
                var grid = (DataGridView)typeof(GameForm).GetField("dataGridView_Game", F).GetValue(g);
                // the table fills as on a shown window: with a binding context and a window handle
                grid.BindingContext = new BindingContext();
                IntPtr handle = g.Handle;
                Call(g, "AddTeamsToDataGrid");
                Killed(c, partner);
                Call(g, "UpdateDataGrid", c.Name, 0);
                Assert.Equal("P1", grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == c).Cells["Killer"].Value);
            });
        }

        [Fact]
        public void PointCaptureAndBombActivationScoreAlikeInEitherEventOfAPacket()
        {
            OnSta(g =>
            {
                Set(g, "currtempgame", "1");
                Call(g, "ParseRulesAutoFrags");
                var a = Player(1, 0); var c = Player(3, 1);
                Teams(g, a, c);
                Call(g, "CtPacketProc", new PacketInfo { Id_device_1 = 20, EventOrKiller_1 = 0xd3, Value_1 = 3, Hits_to_death_1 = 1, Time_sec_1 = 1,
                    EventOrKiller_2 = 0xd3, Value_2 = 1, Hits_to_death_2 = 0, Time_sec_2 = 2 });
                Assert.Equal(new[] { 1, 1 }, new[] { c.Frags, a.Frags });
                Call(g, "CtPacketProc", new PacketInfo { Id_device_1 = 20, EventOrKiller_1 = 0xd5, Value_1 = 3, Hits_to_death_1 = 1, Time_sec_1 = 3,
                    EventOrKiller_2 = 0xd5, Value_2 = 1, Hits_to_death_2 = 0, Time_sec_2 = 4 });
                Assert.Equal(new[] { 4, 4 }, new[] { c.Frags, a.Frags });
                Assert.Equal(new[] { 1, 1 }, new[] { c.BA_count, a.BA_count });
            });
        }

        [Fact]
        public void DiverseKillsBonusCountsTheKillersOwnVictimsWhenItsStatIdIsNotItsDeviceId()
        {
            OnSta(g =>
            {
                ((SortedList)typeof(GameForm).GetField("GameTemplates", F).GetValue(g))["9"] = new ArrayList { "", "", "", "", "KILLDIFF:5_2" };
                Set(g, "currtempgame", "9");
                Call(g, "ParseRulesAutoFrags");
                var a = Player(1, 0); var b = Player(2, 1); var c = Player(3, 1);
                a.id_in_stat = 11;
                Teams(g, a, b, c);
                var events = (List<GameEvent>)typeof(GameForm).GetField("AllEventsCalc", F).GetValue(g);

                Call(g, "ProcessFragOperation", "death", b, a.Device.Id, a.Device.Id_Team);
                Call(g, "ProcessFragOperation", "death", b, a.Device.Id, a.Device.Id_Team);
                Assert.Equal(0, a.Frags);
                Call(g, "ProcessFragOperation", "death", c, a.Device.Id, a.Device.Id_Team);
                Assert.Equal(5, a.Frags);
                Assert.Equal(new[] { 0, 0, 0, 1 }, events.Where(e => e.TypeEvent == 11).Select(e => e.is_showevent).ToArray());
            });
        }
    }
}
