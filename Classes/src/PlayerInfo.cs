/*
 * Holds one player's game statistics, identifiers and state as public fields with no logic, so
 * callers read and write them directly. It is marked serializable, so the attached device record
 * and event table are serialized with it.
 */
using System;
using System.Collections;
using Classes;

namespace Classes
{
	[Serializable]
	public class PlayerInfo
	{
		public	string Name;
		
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

		public int ClipsСompletionCount;
		public int СompletionLifesCount;

		/// <summary>
		/// Each player gets its own device record, so Device is never null unless it is reassigned.
		/// </summary>
		public DeviceInfo Device = new DeviceInfo();

		public Hashtable times_events = new Hashtable();

		public bool IsCheched;

		public bool IsNeedUpd;
		public int State;
		public String TeamName;

		public int global_id;
		public int id_in_stat;
		// для протокола меняются или т.н. не факт.
		public int id_in_ldb;
		// для локальной базы.

		public int CP_count_seizeds;
		public int CP_count_kepts;
		public int BA_count;
		public int BD_count;
		
		public int is_pause;
	}
}
