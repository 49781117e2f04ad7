/*
 * Holds the device description that Headband and Weapon inherit: id, type, name, version, serial
 * number, a packed address and an index.
 */
using System;
using System.Runtime.Serialization.Json;

namespace Classes
{
    public class DeviceInfoX
    {
        public int Id {get;set;}
	    public int type_device{get;set;}
	    public string Name{get;set;}
	    public VersionDevice Version {get;set;}
        public int serial_number { get; set; }

        public AddressDevice addressdevice;

        public int Index;

       
        public DeviceInfoX()
        {}
    }
}
