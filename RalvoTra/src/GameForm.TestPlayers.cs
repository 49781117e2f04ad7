/*
 * Rebuilds the form's MassTeams and AllEventsCalc lists from fixed sample values, discarding
 * whatever they held before. AddTestPlayers builds nineteen PlayerInfo objects and fills each with
 * hand-set statistics and an id_in_stat. It groups them into four TeamInfo objects of 2, 5, 4 and
 * 8 players, adding each team to MassTeams once its totals and name are set. It then appends 25
 * GameEvent objects whose Killer and id_in_stat fields hold numbers from the same id range. The
 * #define line has to stay above the using directives, because C# accepts #define only before any
 * other code in a file.
 */
#define Apolyton  //Release configuration

using System;
using System.Windows.Forms;


using Classes;

using System.Drawing.Drawing2D;
using System.Media;

namespace RalvoTra
{
    public partial class GameForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Both lists are cleared first, so calling this again gives the same contents rather than
        /// doubling them. The method reuses two locals, Unit and Team, as cursors. Assigning a new
        /// object to either one starts the next record, while the previous object stays reachable
        /// through the list it was added to.
        /// </summary>
        private void AddTestPlayers()
        {
            MassTeams.Clear();
            // Only the first two players get a DeviceInfo created and attached here. Every later
            // player writes to Unit.Device straight after construction, so the code relies on a
            // new PlayerInfo already carrying a non-null Device.
            PlayerInfo Unit = new PlayerInfo();
            Unit.Name = "Аркадий Тестов";
            Unit.Frags = 28;
            Unit.Kills = 0;
            Unit.Deaths = 0;
            Unit.Injured = 34;
            Unit.Hit = 89;
            Unit.Accuracy = 34.7;
            // The events at the end of the method refer to players by this number. The players of
            // the first two teams take ids 0 to 6 in order.
            Unit.id_in_stat = 0;
            // The braced block that follows only opens a nested scope. Device is declared outside
            // it, so the braces change nothing about what runs.
            DeviceInfo Device = new DeviceInfo();
            {
                Device.is_ActiveInStat = 1;
                Unit.Device = Device;
            }

            TeamInfo Team = new TeamInfo();
            // Neither this team's Id_team nor these devices' Id_Team is assigned. The first team
            // therefore keeps the starting values of TeamInfo and DeviceInfo, while the other
            // three teams set them to 1, 2 and 3.
            Team.MassPlayers.Add(Unit);

            Unit = new PlayerInfo();
            Unit.Name = "Григорий Примеров";
            Unit.Frags = 14;
            Unit.Deaths = 3;
            Unit.Kills = 2;
            Unit.Injured = 34;
            Unit.Hit = 35;
            Unit.Accuracy = 31.2;
            Unit.id_in_stat = 1;
            Device = new DeviceInfo();
            {
                Device.is_ActiveInStat = 1;
                Unit.Device = Device;
            }

            Team.MassPlayers.Add(Unit);

            // Team totals are written as literals, not summed from MassPlayers. Frags happen to
            // agree for this team (28 + 14 = 42), but nothing keeps totals and members in step, so
            // editing a player's numbers means editing these lines too.
            Team.Frags = 42;
            Team.Deaths = 37;
            Team.Kills = 37;
            Team.Injured = 68;
            Team.Hit = 124;
            Team.Accuracy = 32.8;

            Team.TeamName = "Дети войны";

            // The list holds a reference to this object, so any later write through Team would
            // still change the stored team. That is why Team gets a new object before the next
            // team is filled.
            MassTeams.Add(Team);

            Unit = new PlayerInfo();
            Unit.Name = "Лев Образцов";
            Unit.Frags = 20;
            Unit.Kills = 4;
            Unit.Deaths = 3;
            Unit.id_in_stat = 2;
            Unit.Injured = 90;
            Unit.Hit = 30;
            Unit.Accuracy = 18.2;
            // Id_Team 1 matches the Id_team given to this team further down, tying each member's
            // device to its team by number.
            Unit.Device.is_ActiveInStat = 1;
            Unit.Device.Id_Team = 1;
            // This TeamInfo is created after its first player rather than before. That order still
            // works because the player is only added on the next line.
            Team = new TeamInfo();
            Team.MassPlayers.Add(Unit);
            
            Unit = new PlayerInfo();
            Unit.Name = "Фёдор Пробин";
            Unit.Frags = 3;
            Unit.Deaths = 0;
            Unit.Kills = 3;
            Unit.id_in_stat = 3;
            Unit.Injured = 5;
            Unit.Hit = 6;
            Unit.Accuracy = 5.8;

            // Unlike the first two players, this one gets no DeviceInfo of its own. The Id_Team
            // and is_ActiveInStat writes go into the Device it already has.
            Unit.Device.Id_Team = 1;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);
            
            Unit = new PlayerInfo();
            Unit.Name = "Зоя Макетова";
            Unit.Frags = 3;
            Unit.Deaths = 2;
            Unit.Kills = 2;
            Unit.id_in_stat = 4;
            Unit.Injured = 5;
            Unit.Hit = 6;
            Unit.Accuracy = 5.8;

            Unit.Device.Id_Team = 1;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);
            
            Unit = new PlayerInfo();
            Unit.Name = "Нина Шаблонова";
            Unit.Frags = 3;
            Unit.Deaths = 2;
            Unit.Kills = 1;
            Unit.Injured = 5;
            Unit.id_in_stat = 5;
            Unit.Hit = 6;
            Unit.Accuracy = 5.8;

            Unit.Device.Id_Team = 1;
            Unit.Device.is_ActiveInStat = 1;
            
            // Adding happens after the blank line here, but before the next PlayerInfo replaces
            // Unit. Moving this Add below the reassignment would store the wrong player.
            Team.MassPlayers.Add(Unit);
            Unit = new PlayerInfo();
            Unit.Name = "Вера Демова";
            Unit.Frags = 3;
            Unit.Deaths = 2;
            Unit.Kills = 1;
            Unit.Injured = 5;
            Unit.Hit = 6;
            Unit.Accuracy = 5.8;
            Unit.id_in_stat = 6;

            Unit.Device.Id_Team = 1;
            Unit.Device.is_ActiveInStat = 1;

            Team.MassPlayers.Add(Unit);

            

            Team.Frags = 23;
            Team.Deaths = 68;
            Team.Kills = 21;
            Team.Injured = 95;
            Team.Hit = 36;
            Team.Accuracy = 11.5;
            // Id_team 1 matches the Id_Team written to all five members' devices above.
            Team.Id_team = 1;
            Team.TeamName = "Стрела времени, летящая вдаль";

            MassTeams.Add(Team);
            // Here the next team is created before its players, the reverse of the order used for
            // the previous team. Either order works, as long as the team exists by the time a
            // player is added.
            Team = new TeamInfo();

            Unit = new PlayerInfo();
            Unit.Name = "Игрок 1";
            Unit.Frags = 5;
            Unit.Deaths = 2;
            Unit.Kills = 4;
            Unit.Injured = 7;
            Unit.Hit = 6;
            Unit.Accuracy = 25.7;
            // Ids jump to 10 for this team, so id_in_stat is not one continuous range. The four
            // players here take 10 to 13.
            Unit.id_in_stat = 10;

            Unit.Device.Id_Team = 2;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);
            
            Unit = new PlayerInfo();
            Unit.Name = "Игрок 2";
            Unit.Frags = 3;
            Unit.Deaths = 2;
            Unit.Kills = 2;
            Unit.Injured = 5;
            Unit.id_in_stat = 11;
            Unit.Hit = 6;
            Unit.Accuracy = 5.8;

            Unit.Device.Id_Team = 2;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);
            
            Unit = new PlayerInfo();
            Unit.Name = "Игрок 3";
            Unit.Frags = 3;
            Unit.Deaths = 2;
            Unit.Kills = 1;
            Unit.id_in_stat = 12;
            Unit.Injured = 5;
            Unit.Hit = 6;
            Unit.Accuracy = 5.8;

            Unit.Device.Id_Team = 2;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);
            
            Unit = new PlayerInfo();
            Unit.Name = "Игрок 4";
            Unit.Frags = 3;
            Unit.Deaths = 2;
            Unit.Kills = 1;
            Unit.id_in_stat = 13;
            Unit.Injured = 5;
            Unit.Hit = 6;
            Unit.Accuracy = 5.8;
            Unit.Device.Id_Team = 2;
            Unit.Device.is_ActiveInStat = 1;

            Team.MassPlayers.Add(Unit);

            // These totals, being literals, are the very same numbers as the previous team's. Only
            // Id_team and TeamName tell the two apart.
            Team.Frags = 23;
            Team.Deaths = 68;
            Team.Kills = 21;
            Team.Injured = 95;
            Team.Hit = 36;
            Team.Accuracy = 11.5;
            Team.Id_team = 2;
            Team.TeamName = "Воины света";

            MassTeams.Add(Team);

            // The fourth team follows the same pattern: a new TeamInfo, then its eight players,
            // then totals, Id_team and name, and finally one Add.
            Team = new TeamInfo();
            Unit = new PlayerInfo();
            Unit.Name = "Руслан Учебин";
            Unit.Frags = 5;
            Unit.Deaths = 2;
            Unit.Kills = 4;
            Unit.Injured = 7;
            Unit.Hit = 6;
            Unit.Accuracy = 25.7;
            // Ids in this team are 14, then 16 to 22. No player in the method gets 15.
            Unit.id_in_stat = 14;
           
            Unit.Device.Id_Team = 3;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);

            Unit = new PlayerInfo();

            Unit.Name = "Тимур Проверкин";
            Unit.Frags = 5;
            Unit.Deaths = 2;
            Unit.Kills = 4;
            Unit.id_in_stat = 16;
            Unit.Injured = 7;
            Unit.Hit = 6;
            Unit.Accuracy = 25.7;

            Unit.Device.Id_Team = 3;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);

            Unit = new PlayerInfo();
            Unit.Name = "Игрок А";
            Unit.Frags = 5;
            Unit.Deaths = 2;
            Unit.Kills = 4;
            Unit.Injured = 7;
            Unit.Hit = 6;
            Unit.Accuracy = 25.7;
            Unit.id_in_stat = 17;
            Unit.Device.Id_Team = 3;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);

            Unit = new PlayerInfo();
            Unit.Name = "Игрок Б";
            Unit.Frags = 5;
            Unit.Deaths = 2;
            Unit.Kills = 4;
            Unit.Injured = 7;
            Unit.Hit = 6;
            Unit.Accuracy = 25.7;
            Unit.id_in_stat = 18;
            Unit.Device.is_ActiveInStat = 1;
            Unit.Device.Id_Team = 3;
            Team.MassPlayers.Add(Unit);

            Unit = new PlayerInfo();
            Unit.Name = "Игрок В";
            Unit.Frags = 5;
            Unit.Deaths = 2;
            Unit.Kills = 4;
            Unit.Injured = 7;
            Unit.Hit = 6;
            Unit.Accuracy = 25.7;
            Unit.id_in_stat = 19;
            Unit.Device.Id_Team = 3;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);

            Unit = new PlayerInfo();
            Unit.Name = "Игрок Г";
            Unit.Frags = 5;
            Unit.Deaths = 2;
            Unit.Kills = 4;
            Unit.Injured = 7;
            Unit.Hit = 6;
            Unit.Accuracy = 25.7;
            Unit.id_in_stat = 20;
            Unit.Device.Id_Team = 3;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);

            Unit = new PlayerInfo();
            Unit.Name = "Игрок Д";
            Unit.Frags = 5;
            Unit.Deaths = 2;
            Unit.Kills = 4;
            Unit.Injured = 7;
            Unit.Hit = 6;
            Unit.Accuracy = 25.7;
            Unit.id_in_stat = 21;
            Unit.Device.Id_Team = 3;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);

            Unit = new PlayerInfo();
            Unit.Name = "Игрок Е";
            Unit.Frags = 5;
            Unit.Deaths = 2;
            Unit.Kills = 4;
            Unit.Injured = 7;
            Unit.Hit = 6;
            Unit.Accuracy = 25.7;
            Unit.id_in_stat = 22;
            Unit.Device.Id_Team = 3;
            Unit.Device.is_ActiveInStat = 1;
            Team.MassPlayers.Add(Unit);

            // As with the other teams, these totals are set directly rather than derived from the
            // eight members.
            Team.Frags = 25;
            Team.Deaths = 69;
            Team.Kills = 26;
            Team.Injured = 92;
            Team.Hit = 37;
            Team.Accuracy = 11.5;
            // Id_team 3 matches the Id_Team of 3 written to each member's device above.
            Team.Id_team = 3;
            Team.TeamName = "Воины тьмы";
            MassTeams.Add(Team);
            
            
            // The events are built after all the teams. By then Unit refers to the last player
            // added, "Игрок Е", so every event below passes that same Unit.Name, whatever ids it
            // holds.
            AllEventsCalc.Clear();
            GameEvent Event = new GameEvent();
            // The first AddEvent argument is 1 here and in the last twelve events, and 0 in the
            // twelve events between them. The other arguments match across all events except
            // DateTime.Now, which is read anew for each event.
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 2;
            Event.id_in_stat = 1;
            // IdDevice is copied from id_in_stat only after id_in_stat is set, so the two stay
            // equal. Moving this line above that assignment would copy the field's earlier value
            // instead.
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);

            Event = new GameEvent();
            // Each event is a fresh GameEvent, so reassigning Event never alters ones already
            // added. AllEventsCalc keeps them in the order they are added.
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 2;
            Event.id_in_stat = 1;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);

            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 6;
            Event.id_in_stat = 3;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 2;
            Event.id_in_stat = 4;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            // Several events share an id_in_stat; 0, for example, appears three times in this run.
            // Duplicates are simply added again, because nothing here checks for them.
            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 2;
            Event.id_in_stat = 0;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);

            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 0;
            Event.id_in_stat = 4;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 3;
            Event.id_in_stat = 0;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 3;
            Event.id_in_stat = 0;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);

            // Three consecutive events carry Killer 0 and id_in_stat 5. Each is a separate entry,
            // so anything counting events per id sees 5 three times from this block.
            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 0;
            Event.id_in_stat = 5;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 0;
            Event.id_in_stat = 5;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 0;
            Event.id_in_stat = 5;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);

            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 1;
            Event.id_in_stat = 2;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(0, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 1;
            Event.id_in_stat = 4;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);

            // From here to the end, the first AddEvent argument returns to 1.
            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 3;
            Event.id_in_stat = 2;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);

            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 2;
            Event.id_in_stat = 4;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 2;
            Event.id_in_stat = 1; 
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 3;
            Event.id_in_stat = 5;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 2;
            Event.id_in_stat = 4;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 4;
            Event.id_in_stat = 2;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 3;
            Event.id_in_stat = 5;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 5;
            Event.id_in_stat = 2;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 4;
            Event.id_in_stat = 1;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);

            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 6;
            Event.id_in_stat = 3;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            // Killer and id_in_stat are set as plain integers, the same way as in every other
            // event. Nothing here checks them against the ids given to players.
            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 9;
            Event.id_in_stat = 6;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


            // The last event uses id_in_stat 12, the id given to "Игрок 3" earlier. So the events
            // are not limited to players of the first two teams.
            Event = new GameEvent();
            Event.AddEvent(1, 0, Unit.Name, DateTime.Now, "", 1);
            Event.Killer = 2;
            Event.id_in_stat = 12;
            Event.IdDevice = Event.id_in_stat;
            AllEventsCalc.Add(Event);


        }
       
    }
}
