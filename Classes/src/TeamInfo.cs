/*
 * Holds a team's identity, win count and team statistics as public fields, with its players kept
 * in a list. It is marked serializable, and no code here fills in or sums these values.
 */
using System;
using System.Collections;
using Classes;

namespace Classes
{
	[Serializable]
	public class TeamInfo
	{
		public int Id_team;
		public	string TeamName;
		public String TeamPath;
		public bool IsActive;
		public int Wins; //Сколько матчей команда выграла
		/// <summary>
		/// Starts empty and untyped, so any object can be added.
		/// </summary>
		public ArrayList MassPlayers = new ArrayList();

		public bool IsPlayersLive;

		public int Frags;
		public int Kills;
		public int Deaths;
		
		public int Hit;
		public int DamageDone;
		public int Injured;
		public int ReceivedDamage;
		
		public int Revival;

		public int CountExpendedClips;
		public int CountSpentCartridges;
		public double Accuracy;


		public int global_id_team;
		// для протокола меняются или т.н. не факт.
		public int CP_count_seizeds;
		public int CP_count_kepts;
	}
}
