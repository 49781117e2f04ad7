/*
 * Extends the inherited device description with weapon settings, each stored as a plain int
 * property that any code can read or set, with no checks and a default of zero.
 */
using System.Runtime.Serialization.Json;

namespace Classes
{
    public class Weapon: DeviceInfoX
	{
            /// <summary>
            /// No units or valid ranges are set here; any int is accepted.
            /// </summary>
            public int RateOfFire {get;set;}
		    public int Ammo {get;set;}
		    public int DamageLSD {get;set;}
		    public int TypeAmmo {get;set;}
		    public int ClipSize {get;set;}
		    public int ShotDelay {get;set;}
		 	public int StunningTime{get;set;}
		 	public int ContusionTime{get;set;}
		 	public int DamageMiles{get;set;}
		 	public int BacklightShot{get;set;}
		 	public int RechargeTimeToShutter{get;set;}
		 	public int ShotVolume{get;set;}
		 	public int Volume{get;set;}
		 	public int RechargeType{get;set;}
		 	public int СutOffValve{get;set;}
		 	public int ModeOfLife{get;set;}
		 	public int ModeOfDeath{get;set;}
		 	public int Overheat{get;set;}
		 	public int Laser{get;set;}
		 	public int RechargeSound{get;set;}
		 	public int Cutoff{get;set;}
		 	public int Display{get;set;}
		 	public int Recoil{get;set;}
		 	public int AutomaticRecharge{get;set;}
		 	public int HandSensor{get;set;}
		 	public int CombatReadiness{get;set;}
		 	public int Battery{get;set;}

            /// <summary>
            /// Leaves every property at zero and the inherited fields at their defaults.
            /// </summary>
            public Weapon()
		    { }

    }
}
