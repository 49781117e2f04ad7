/*
 * Marks a device as a headband; it adds nothing to DeviceInfoX.
 */
using System.Runtime.Serialization.Json;

namespace Classes
{
    public class Headband: DeviceInfoX
	{
		public Headband()
		{}
    }
}
