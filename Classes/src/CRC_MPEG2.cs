/*
 * Computes a CRC-32/MPEG-2 checksum: CRC32_MPEG_2_Str strips spaces from a hex string, turns each
 * digit pair into a value, runs the MSB-first CRC over them and returns eight uppercase hex
 * digits.
 */
using System;
using System.Windows.Forms;

namespace Classes
{
    public class CRC_MPEG2
    {

        public static string CRC32_MPEG_2_Str(string str)
        {
            uint[] a = strToToHexByte(str);
            uint mpeg_2_Valr = 0;
            mpeg_2_Valr = CRC32_MPEG_2(a, a.Length);

            string result = mpeg_2_Valr.ToString("X8");
            result = (result.Length == 8) ? result : "0" + result;
            return result;
        }
        private static uint[] strToToHexByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            // An odd digit count gets a trailing 0, so "ABC" is read as AB and C0.
            if ((hexString.Length % 2) != 0)
                hexString += "0";
            uint[] returnBytes = new uint[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        public static uint CRC32_MPEG_2(uint[] data, int length)
        {
            // Starts from all ones; the result gets no final XOR or bit reflection.
            uint crc = 0xffffffff;

            int i = 0;
            while (length-- != 0)
            {
                // Each byte enters at the top of the register.
                crc ^= data[i] << 24;
                i++;

                for (uint j = 0; j < 8; j++ )
                    if ((crc & 0x80000000)!=0)
                        crc = (crc << 1) ^ 0x04C11DB7; // CRC polynomial for 32-bits
                    else
                        crc <<= 1;
            }

            return crc;

        }
    }
}
