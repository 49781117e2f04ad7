/*
 * Randomly splits every registered player into two new teams, sends each player's team to their
 * device, and then refreshes the score grid and web view. A timer keeps the table, blinking and
 * event display current while the game runs. SplitIntoTeams flattens MassTeams and rebuilds it as
 * exactly two teams whose list index equals Id_team. It then issues join commands through
 * MyTranslator and checks the fields each device reports back. Both methods depend on shared form
 * state: typereading, Run and whether panel_gamenewstyle is visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Media;

using Classes;

namespace RalvoTra
{
    public partial class GameForm : Form
    {

        /// <summary>
        /// Распределение игроков по командам
        /// </summary>
        private void SplitIntoTeams()
        {
            // Teams are rebuilt and devices commanded only when typereading is 0; otherwise the
            // existing teams stay as they are and only the web view may be refreshed.
            if (typereading == 0)
            {
                ArrayList MassPlayers = new ArrayList();


                for (int i = 0; i < MassTeams.Count; i++)
                {
                    for (int j = 0; j < (MassTeams[i] as TeamInfo).MassPlayers.Count; j++)
                    {
                        MassPlayers.Add((MassTeams[i] as TeamInfo).MassPlayers[j]);
                    }
                }

                // Math.Round rounds halves to even, so 5 players give team1_count 2 and
                // team2_count 3, while 7 players give 4 and 3.
                int team1_count = (int)Math.Round((double)MassPlayers.Count / 2);
                int team2_count = MassPlayers.Count - team1_count;

                int[] MatchMassPlayers = new int[MassPlayers.Count];

                Random random = new Random(DateTime.Now.Millisecond);
                SortedList Team1Players = new SortedList();

                SortedList Team2Players = new SortedList();

                for (int i = 0; i < team1_count; i++)
                {
                    // Random draws repeat up to 10000 times until one hits a player whose
                    // Device.Id is not yet in the team. If none turns up, the slot stays empty,
                    // and players sharing a Device.Id count as one.
                    for (int j = 0; j < 10000; j++)
                    {
                        int ra = random.Next(0, MassPlayers.Count);
                        PlayerInfo pi = (MassPlayers[ra] as PlayerInfo);
                        if ((Team1Players.ContainsKey(pi.Device.Id)) == false)
                        {
                            Team1Players.Add(pi.Device.Id, MassPlayers[ra]);
                            break;
                        }
                    }
                }

                for (int i = 0; i < team2_count; i++)
                {
                    for (int j = 0; j < 10000; j++)
                    {
                        int ra = random.Next(0, MassPlayers.Count);
                        PlayerInfo pi = (MassPlayers[ra] as PlayerInfo);
                        // A player already drawn for the first team is rejected here, so each
                        // device ends up in at most one team.
                        if ((Team2Players.ContainsKey(pi.Device.Id)) == false &&
                            (Team1Players.ContainsKey(pi.Device.Id)) == false)
                        {
                            Team2Players.Add(pi.Device.Id, MassPlayers[ra]);
                            break;
                        }
                    }
                }

                ArrayList Players = new ArrayList();
                List<int> MassPlayerForTeam = new List<int>();

                // SortedList enumerates by Device.Id, so within each team players are ordered by
                // device id rather than by draw order. MassPlayerForTeam runs parallel to Players
                // and holds each player's team index, 0 or 1.
                for (int i = 0; i < Team1Players.Count; i++)
                {
                    Players.Add(Team1Players.GetByIndex(i));
                    MassPlayerForTeam.Add(0);
                }
                for (int i = 0; i < Team2Players.Count; i++)
                {
                    Players.Add(Team2Players.GetByIndex(i));
                    MassPlayerForTeam.Add(1);
                }

                int count = 0;


                // The old teams are cleared only after their players have been copied out. The two
                // new teams are added so that list index equals Id_team, which the
                // MassTeams[tempTeam] lookup below relies on.
                MassTeams.Clear();

                string[] TeamsNames = new string[2];
                // Localized names are used when the language base has loaded, built-in Russian
                // names otherwise.
                if (LangConf.trueload == 1)
                {
                    TeamsNames[0] = LangConf.LanguageBase["red"] as string;
                    TeamsNames[1] = LangConf.LanguageBase["blue"] as string;
                }
                else
                {
                    TeamsNames[0] = "Красные";
                    TeamsNames[1] = "Синие";
                }

                TeamInfo ti = new TeamInfo();
                ti.Id_team = 0;
                ti.TeamName = TeamsNames[0];
                ti.MassPlayers = new ArrayList();
                ti.IsActive = true;
                MassTeams.Add(ti);

                ti = new TeamInfo();
                ti.Id_team = 1;
                ti.TeamName = TeamsNames[1];
                ti.IsActive = true;
                ti.MassPlayers = new ArrayList();
                MassTeams.Add(ti);



                for (int i = 0; i < Players.Count; i++)
                {
                    PlayerInfo tempPlayer = Players[i] as PlayerInfo;
                    int tempTeam = MassPlayerForTeam[i];

                    int count_iter = 5;
                    int sres = 0;

                    // The current HitLose value is resent and later compared with what the device
                    // reports, to confirm it came back unchanged.
                    int hitlose_num = tempPlayer.Device.HitLose;


                    if (typereading == 0)
                    {
                        // Попытка распределить игрока по команде
                        for (int j = 0; j < count_iter; j++)
                        {
                            // An attempt succeeds only if the command returns a non-negative
                            // result and the device now reports the requested team and HitLose. A
                            // mismatch forces sres to -1 and waits 100 ms, while a negative result
                            // retries at once. After five failures the player is still added to
                            // the team.
                            sres = MyTranslator.SetCommand(tempPlayer.Device, CommandInfo.command_JoinTeam, CommandInfo.command_HitLose, tempTeam, hitlose_num, 0);
                            if (sres >= 0)
                            {
                                if (tempPlayer.Device.Id_Team == tempTeam && tempPlayer.Device.HitLose == hitlose_num)
                                {
                                    break;
                                }
                                sres = -1;
                                System.Threading.Thread.Sleep(100);
                            }
                        }

                        if (sres >= 0)
                        {
                            count++;
                        }
                    }



                    (MassTeams[tempTeam] as TeamInfo).MassPlayers.Add(tempPlayer);

                }

                // The grid and web view are refreshed only once every player has been assigned.
                AddTeamsToDataGrid();
                SetMasTeamWB();
            }
            else
            {
                if (panel_gamenewstyle.Visible)
                {
                    SetMasTeamWB();
                }
            }
        }


        /// <summary>
        /// Событие тика таймера для обновления страницы
        /// </summary>
        private void timer_refreshtables_Tick(object sender, EventArgs e)
        {
            DateTime tact_start = DateTime.Now;

            // Work is skipped when the game isn't running or the new-style panel is showing, but
            // takt_rt still counts every tick.
            if (Run && panel_gamenewstyle.Visible == false)
            {
                // Invoke runs the update delegate on the grid's UI thread.
                dataGridView_Game.Invoke(MethodUpdListView);

                if (EnabledBlinking == 1)
                {
                    ProcessingBlinkingNew();
                }

                ShowNewEvent(0);

                double deltat = (DateTime.Now - tact_start).TotalMilliseconds;
                string st = deltat.ToString();

            }
            takt_rt++;

        }

        /// <summary>
        /// Designer components are released only on explicit disposal, before the base Form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
