namespace Classes
{
	/// <summary>
	/// Инфо по пакету
	/// </summary>
    public class PacketInfo
    {
        public byte Number; // Номер в пакете
        public byte Id_device_1; // Информация по оружию 1го игрока
		public byte EventOrKiller_1; // Событие по оружию 1го игрока
		public byte Value_1;
        public byte Time_hour_1; // Длительность последнего события игрока1
		public byte Time_min_1;
		public byte Time_sec_1;
		public byte Hits_to_death_1; // Кол-во попаданий до смерти игрока1
        public byte Hits_1; // Кол-во попаданий в игрока1      	
        
		public byte EventOrKiller_2; // Событие по оружию 2го игрока
        public byte Value_2;
        public byte Time_hour_2; // Длительность последнего события игрока2
        public byte Time_min_2;
        public byte Time_sec_2;
        public byte Hits_to_death_2; // Кол-во попаданий до смерти игрока2
        public byte Hits_2; // Кол-во попаданий в игрока2


        public int Battery_s;
        public int Battery_p;
        public int how_many_packets_left;
        public int labtrans;
        public int idteam_killer1;
        public int idteam_killer2;

		public byte bytehour1;
		public byte bytehour2;
    }
}
