using System.Windows.Forms;


namespace Classes
{
    /// <summary>
    /// Maps a device type number from 0 to 4 to its display name and a language key, kept in two
    /// parallel arrays filled in the constructor.
    /// </summary>
    public class OptionDevice
    {
        //различные типы устройств
        private string[] TypeDevices = new string[5];
        /// <summary>
        /// Entries line up with TypeDevices by index, so both arrays must be extended together.
        /// </summary>
        private string[] TypeDevicesLangTemp = new string[5];
        public OptionDevice()
        {
            //Ствол
            TypeDevices[0] = "Ствол или повязка";
            TypeDevicesLangTemp[0] = "barrel";
            //Ретранслятор
            TypeDevices[1] = "Ретранслятор";
            TypeDevicesLangTemp[1] = "retranslator";
            //Бомба
            TypeDevices[2] = "Бомба";
            TypeDevicesLangTemp[2] = "bomb";
            //Аптечка
            TypeDevices[3] = "Аптечка";
            TypeDevicesLangTemp[3] = "medicine_chest";
            //Контрольная точка
            TypeDevices[4] = "Контрольная точка";
            TypeDevicesLangTemp[4] = "checkpoint";
        }
        /// <summary>
        /// Returns a two-element array, name first and key second: 2 gives "Бомба" and "bomb",
        /// while -1 or 5 gives the unknown-device pair.
        /// </summary>
        public string[] GetDevForNum(int index)
        {
            string[] strdevice = new string[2];
            if (index >= 0 && index <= TypeDevices.Length - 1)
            {
                strdevice[0] = TypeDevices[index];
                strdevice[1] = TypeDevicesLangTemp[index];
            }
            else
            {
                strdevice[0] = "Неизвестное устройство";
                strdevice[1] = "unknown_device";
            }
            return strdevice;
        }
    }
}
