/*
 * Holds a device version as four integers: gen, year, month and subversion.
 */
using System.Runtime.Serialization.Json;

namespace Classes
{
    public class VersionDevice
    {
        public int gen;
        public int year;
        public int month;
        public int subversion;

        public VersionDevice()
        { }
    }
}
