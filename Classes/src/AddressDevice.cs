/*
 * Packs a device's type, index and id into four bytes and one int; the constructor stores the
 * inputs, then computes both packed fields.
 */
using System;
using System.Runtime.Serialization.Json;

namespace Classes
{
    public class AddressDevice
    {
        public int AddressDeviceFull;
        public byte[] ADF_b;
        public int type_device, index_device;
        public int iddevice;

        public AddressDevice(int type_device_in,int index_device_in, int iddevice_in)
        {
            type_device  =  type_device_in;
            index_device = index_device_in;
            iddevice = iddevice_in;
            CalcIDdeviceFull();
        }

        public void CalcIDdeviceFull()
        {
            byte b3;
            b3 = (byte)this.type_device;
            byte b0;
            b0 = (byte)this.index_device;
            byte b1;
            b1 = (byte)((this.iddevice << 8) >> 8);
            byte b2;
            b2 = (byte)(this.iddevice >> 8);

            
            byte[] bytes = { b3, b2, b1, b0 };

            // BitConverter follows the machine's byte order; on little-endian, type 1, index 2, id
            // 0x0304 give bytes 01 03 04 02 and 0x02040301.
            AddressDeviceFull = BitConverter.ToInt32(bytes, 0);
            ADF_b = bytes;//с начала массива b3 b2 b1 b0

        }

   }

   


}
