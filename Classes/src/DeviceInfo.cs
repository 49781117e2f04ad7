using System;
using System.Collections;
using Classes;

namespace Classes
{
	[Serializable]
	public class DeviceInfo
	{
		public int ComplexId
		{
			get
			{
				return (Id_Team << 8) + Id;
			}
			set
			{
				Id_Team = value / 256;
				Id = value % 256; ;
			}
		}

		public int ComplexIdKiller
		{
			get
			{
				return (Id_Killer_Team << 8) + Id_Killer;
			}
			set
			{
				Id_Killer_Team = value / 256;
				Id_Killer = value % 256;
			}
		}

		public DeviceInfo Povjazka;
		public int Version; // версия прошивки--
		public int Id; // номер устройства-
		public int Id_Killer; // с кем последний раз сталкивался игрок (кто его ранил)
		public int Id_Killer_Team; // с кем последний раз сталкивался игрок (кто его ранил)
		public int BatteryLevel_s = -1; // процент заряда батареи % (или в вольтах?) (или в мВ?)
		public int BatteryLevel_p = -1; // процент заряда батареи % (или в вольтах?) (или в мВ?)
		public int Id_Team;
		public int HitsToDeath; // кол - во попаданий до смерти-
		public int Hits; // кол - во попаданий
		public int HitLose; // урон устройства (не здоровье)-
		public int Power; // сила устройства?..
		public int ConfByte; // битовая маска config-байта-
		public int CountHolder; // кол - во подхватов-
		public int CountBullets; // кол - во выстрелов-
		public int TimeAuto; // время в авторезиме, сек-
		public int TurnCount; // кол - во наклонов-
		public int TimeReload; // время перезарядки, сек-
		public int TimeKill; // время до смерти, сек-
		public int TimeShock; // время паузы, сек-
		public int TimeInvulnerability; // время неуязвимости, сек-
		public int SecureProtocol; // секретный протокол- неизвестен! (000,001-13)серийн.нр
		public int GameMode; // режим игры (перезагрузка) -
		public int Serial; // // серийн.нр. неизвестен! (000,001-13)серийн.нр
		public int Version_firmware; // вериия прошивки устройства-
		public int FrequencyBand; // частотный (?) диапазон-
		public int ClearStats; // очистить статистику-
		public int is_ActiveInStat; // активность в статистике-
		public DateTime DateProduction; // дата производства устройства-
		public int feedback2;
		public int theSoundOfAFlyingBullet; // звук летящей пули
		public int VibrationFlyingBullets; // вибрация летящей пули
		public int DelayShooting; // задержка при стрельбе <=0; 3; 6; 9сек.
		public int Slips; // промахи
		public int PowerSignalS; // мощность сигнала стрелок
		public int PowerSignalP; // мощность сигнала повязка
		public int Version_firmware_P; // версия прошивки повязки
		public int TypeBattaryS; // тип батареи стрелка
		public int TypeBattaryP; // тип батареи повязки
		public int TypeTranportStat; // тип транспортной статистики
		public int TimerControlP; // таймер контроля прострела
		public int TimerControlP_P; // таймер контроля прострела повязки
		public int Recoil; // отдача оружия
		public int ColorTeamBandage; // цвет команды повязки
		public int FullCycleOfRecharging; // полный цикл перезарядки
		public int DamageCoefficient1; // когда не попал в зомби
		public int DamageCoefficient2; // когда попал в зомби
		public int DamageCoefficient3; // слабое попадание иголкой
		public int DamageCoefficient4; // удачный прикол
		public int ReleasePriority; // приоритет выхода в эфир (зомби/люди)
		public int TypeVibro; // фактор обратной связи вибро
		public int RGBregim; // режим подсветки
		public int RegenerationLife; // регенерация жизней
		public int RegenerationInterval; // интервал регенерации (если не фраг) сек
		public int Zombie_S; // жизни зомби
		public int zombie_death; // для люди(или зомби) иголка убивает before
		public int Zombie_P; // жизни зомби
		public int is_TimeShockHitInTheGun; // считать время паузы в стволе
		public int is_VibrationBandagesOff; // использовать вибро при разрыве повязки
		public int RavenIndication; // индикация ворона
		public int HandSensor; // проверка миксом
		public int TDevice; // тип устройства
		public ArrayList OpDevConf;
		public bool InNeedUpd = true; //Тянуть ли мне еще информацию о данных устройстве
		public int labtrans;
		public int GroupForMultiGamer;
		public int idteam_killer;
		public int TimerRound = -1; // Таймер раунда(=0 таймер раунда не активен)
		public int TimerRespawn = -1; // Таймер респвана(=0 таймер респавна не активен) 
		public int RecoveryAfterResuscitation = -1; // Время восстановления после реанимации(=0 Функция не активна)
		public int TimeOffWithoutABandage = -1; // Таймер колличества времени игры без повязки(=0 Функция не активна)
		public int Milage = -1; // Километраж
		public int TypeDevice
		{
			get
			{
				if (Serial >= 0x700000)
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
		}
	}

	public class OptionDeviceInfo
	{
		public int Serial;
		public int Id;
		public int FrequencyBand;
		public int TypeDevice;
		public String NameTypeDevice;
		public SortedList ParametersDevice = new SortedList();
		public bool InNeedUpd;
	}

	public class GunConf
	{
		public int id;
		public string name;
		public int type;
	}
}
