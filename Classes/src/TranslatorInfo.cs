/*
 * Drives a serial-port link to a radio base station that relays commands to field devices and
 * returns their replies, statistics records and lists of visible receivers. Most outgoing frames
 * are built by one of the two Opros_to overloads and written to ComPort. A matching reader
 * (Opros_From, Opros_From_Get_Devices, Opros_from_stats, Opros_GetRetrasl) then waits briefly,
 * parses the reply and writes the decoded values into a DeviceInfo or into fields of this class.
 * InitComPort and then GetTranslator should run before other exchanges, because the GenerationBase
 * that GetTranslator sets decides whether frames carry a checksum and how replies are framed.
 * Higher-level methods retry a send-then-read pair up to CountLoop times, and the setters confirm
 * each change by reading it back and comparing it with the requested DeviceInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;

namespace Classes
{
    /// <summary>
    /// Класс, отвечающий за обмен данными между компьютером и утсройством
    /// </summary>
    public class TranslatorInfo
    {
        /// <summary>
        /// Класс, отвечающий за обмен данными между компьютером и утсройством
        /// </summary>
        /// <param name="Debug1">отладочный режим работы</param>
        /// <param name="ProgressWidth1">ширина с прогресс-баром</param>
        public TranslatorInfo(bool Debug1, int ProgressWidth1)
        {
            // The debug flag gates the newest-first transfer log in the Opros methods and the
            // State label updates in the config methods; with Debug true those methods write
            // State.Text, so a null State label is only usable when Debug is false.
            Debug = Debug1;
            // ProgressWidth is the width the config getters and setters snap the panel to when
            // they finish, however far the per-step increments had grown it.
            ProgressWidth = ProgressWidth1;
            VersionFP[0] = 100;

            #region при запуске программы учитывается кол-во циклов опроса
            // The number of discovery rounds comes from the configuration entry read here; any
            // exception while building Configuration or converting the value falls back to one
            // round. A value of zero or below is accepted as is, and then GetDevices and
            // GetOptionalDevices run no rounds and return -1.
            try
            {
                Configuration cfg = new Configuration();
                countLGD = Convert.ToInt32(cfg.MasConfig["CountLoopGD"]);
            }
            catch (Exception)
            {
                countLGD = 1;
            }
            #endregion
        }

        /// <summary>
        /// Указатель на COM-порт
        /// </summary>
        public SerialPort ComPort;
        /// <summary>
        /// Серийный номер точки радиодоступа
        /// </summary>
        public int IdBase;
        /// <summary>
        /// Поле хранения текстовой информации трансляции для дебаг-режима
        /// </summary>
        public string testinfo = "";
        /// <summary>
        /// Отладочный режим
        /// </summary>
        public bool Debug;
        /// <summary>
        /// Ширина Прогресс-бара
        /// </summary>
        private int ProgressWidth;
        /// <summary>
        /// Шаг для Прогресс-бара
        /// </summary>
        private int StepProgress = 60;
        /// <summary>
        /// Интервал для Configuration
        /// </summary>
        private int IntervalConf = 50;
        /// <summary>
        /// Интервал для GET
        /// </summary>
        public int IntervalGet = 38;
        /// <summary>
        /// Интервал для GET следующими циклами
        /// </summary>
        public int IntervalGetNext = 5;
        /// <summary>
        /// Интервал для SET
        /// </summary>
        public int IntervalSet = 50;
        /// <summary>
        /// Кол-во циклов опроса каждой команды
        /// </summary>
        private int CountLoop = 5;
        /// <summary>
        /// Режим отладки пошаговый
        /// </summary>
        public bool IsStep = true;
        /// <summary>
        /// Флаг паузы для отладки
        /// </summary>
        public bool IsStop = true;
        /// <summary>
        /// Частотный диапазон трансляции
        /// </summary>
        public int FrequencyBand = -1;
        /// <summary>
        /// Имя транслятора
        /// </summary>
        public string TrName = "";
        /// <summary>
        /// Массив ошибок чтения пакетов с трансляции
        /// </summary>
        public ArrayList Errors = new ArrayList();
        /// <summary>
        /// Массив все пакетов с трансляции
        /// </summary>
        public ArrayList AllMassPackets = new ArrayList();
        /// <summary>
        /// Указатель на окно консоли в отладочном режими
        /// </summary>
        public TextBox TBoxOut;
        /// <summary>
        /// Указатель на окно консоли в отладочном режими
        /// </summary>
        public TextBox TBoxIn;
        /// <summary>
        /// Линейка доступных команд трансляции
        /// </summary>
        public double GenerationBase;
        /// <summary>
        /// Массив для анализа ответа трансляци
        /// </summary>
        public byte[] AllPacket;
        /// <summary>
        /// Кол-во прочитанных байт в первом пакете
        /// </summary>
        public int count_bytes_packet1;
        /// <summary>
        /// Флаг не полного пакета в первом чтении
        /// </summary>
        public int is_packet_ok;

        /// <summary>
        /// массив байтов предыдущего пакета
        /// </summary>
        public byte[] Prev5byte = new byte[5];
        /// <summary>
        /// Это предыдущая команда
        /// </summary>
        public int Prevcommand;
        public int prevfiltr;
        /// <summary>
        /// индикатор предыдущего пакета, 1-совпадает с текущим, 0-не совп.
        /// </summary>
        public int is_provprev = 1;
        /// <summary>
        /// пакетов от устройства до сохранения инф-ии в БД
        /// </summary>
        public int countLGD = 1;
        /// <summary>
        /// тип центрального тренажера. 1 - стреляющий, 2 - не стреляющий
        /// </summary>
        public int type_ct = 1;
        /// <summary>
        /// индикатор получения версии фреймпроцессора ГУВТ (если выше версии 100, то в MBus 2 данных на 1 команду ДУВТ)
        /// </summary>
        private int[] VersionFP = new int[10];

        /// <summary>
        /// Инициализация порта
        /// </summary>
        /// <param name="ComPortNumber">Номер COM-порта</param>
        /// <returns>0 или -1</returns>
        public int InitComPort(int ComPortNumber)
        {
            // Any port left open by an earlier call is closed and the reference dropped first, so
            // calling InitComPort again to switch ports doesn't leave the old handle open; errors
            // while closing are swallowed.
            try
            {
                if ((ComPort != null) && (ComPort.IsOpen))
                { ComPort.Close(); ComPort = null; }
            }
            catch(Exception){}

            // A fresh SerialPort is set up as COMn at 57600 baud, 8 data bits, no parity and one
            // stop bit; ComPortNumber 3, for example, gives "COM3". The 440000-byte read buffer is
            // the driver-side queue whose size BytesToRead reports, so long bursts can wait there
            // between polls.
            try
            {
                ComPort = new SerialPort();
                ComPort.PortName = "COM" + ComPortNumber;  
                ComPort.BaudRate = 57600;
                ComPort.Parity = Parity.None;
                ComPort.StopBits = StopBits.One;
                ComPort.DataBits = 8;
                ComPort.ReadBufferSize = 440000; 
            }
            catch (Exception) { }

            // Only a failure to open is reported: the result is -1 when Open throws (for example
            // when the port doesn't exist or is in use) and 0 otherwise, so a 0 return means
            // ComPort is open and the Opros methods can write to it.
            try
            {  
                if (!ComPort.IsOpen)
                {
                    ComPort.Open();
                }
            }
            catch (Exception) 
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Опрос трансляции стандартный
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект класса DeviceInfo</param>
        /// <param name="CurrProgress">Прогресс-бар</param>
        /// <param name="CurrCommand">Выполняемая команда</param>
        /// <returns>0</returns>
        public int OprosCommand(DeviceInfo CurrDevice, Panel CurrProgress, CommandInfo CurrCommand)
        {
            // ErrGet holds the outcome of the last attempt and is what the caller sees: 0 for a
            // good reply, -1 for a send error or rejected reply, -2 when nothing arrived within
            // 150 ms, -3 when the read itself threw.
            int ErrGet = -1;
            for (int i = 0; i < CountLoop; i++)
            {
                // The ID query and the five option-device queries are addressed by serial number,
                // passed as value1 and packed into three bytes by Opros_to, with Id and team 0.
                // Every other command is addressed by the device's current Id and Id_Team, so
                // those need an earlier GET_ID to have filled Id.
                if ((CurrCommand == CommandInfo.GET_ID) || (CurrCommand == CommandInfo.GET_ID_OD) || (CurrCommand == CommandInfo.GET_DDP1) || (CurrCommand == CommandInfo.GET_DDP2) || (CurrCommand == CommandInfo.GET_DDP3) || (CurrCommand == CommandInfo.GET_DDP4) || (CurrCommand == CommandInfo.GET_DDP5))
                {
                    ErrGet = Opros_to(CurrCommand, 0, 0, CurrDevice.Serial, 0, 0);
                }
                else
                {
                    ErrGet = Opros_to(CurrCommand, CurrDevice.Id, CurrDevice.Id_Team, 0, 0, 0);
                }
                // The IntervalGet pause (38 ms) comes between the send and Opros_From's own 150 ms
                // wait; a failed send still pays this delay before the next attempt.
                System.Threading.Thread.Sleep(IntervalGet);                
                if (ErrGet >= 0)
                {
                    // A reply is parsed straight into CurrDevice, so its fields change as soon as
                    // one attempt succeeds; the short IntervalGetNext pause follows every read,
                    // good or bad, before the loop stops or retries.
                    ErrGet = Opros_From(CurrDevice, CurrCommand);
                    System.Threading.Thread.Sleep(IntervalGetNext);
                    if (ErrGet == 0) { break; }
                }                
            }
            // The panel grows by StepProgress exactly once per call, whether or not any attempt
            // succeeded; Width is set directly, so with a panel this method has to run on the
            // thread that owns it.
            if (CurrProgress != null) { CurrProgress.Width += StepProgress; }
            return ErrGet;
        }
        /// <summary>
        /// Получить серийные номера приемников которые видит транслятор
        /// </summary>
        /// <param name="MassDevices"> ArrayList приемных устройств</param>
        /// <param name="CurrProgress">Прогресс-бар</param>
        /// <returns>0 or -1</returns>
        public int GetDevices(ArrayList MassDevices, Panel CurrProgress)
        {
            // The sorted list serves as a set of serial numbers across all rounds, so a receiver
            // seen in any round appears once in the result, and the final list comes out in
            // ascending serial order; rounds that see {5, 2} and then {2, 9} give 2, 5, 9.
            SortedList StorageDistinctDevices = new SortedList();
            int Err = -1;

            #region при запуске программы учитывается кол-во циклов опроса
            // Each round clears MassDevices, broadcasts the list request, waits a fixed 5.5 s and
            // only then reads the reply once with Opros_From_Get_Devices.
            for (int j = 0; j < countLGD; j++)
            {
                MassDevices.Clear();
                Err = Opros_to(CommandInfo.GET_DEVICES, 0, 0, 0, 0, 0);
                // The wait compares times of day and pumps UI messages every 50 ms. With a panel
                // the width grows by StepProgress / (10 * countLGD) per tick in integer division:
                // 6 px per tick for countLGD = 1 (about 110 ticks in 5.5 s), 2 px for countLGD =
                // 3, and nothing for countLGD above 6.
                TimeSpan startTime = DateTime.Now.TimeOfDay;
                while (DateTime.Now.TimeOfDay - startTime < TimeSpan.FromMilliseconds(5500))
                {
                    if (CurrProgress != null)
                    {
                        // Invoke runs the width change on the thread that owns the panel;
                        // GetOptionalDevices below sets the width directly instead.
                        CurrProgress.Invoke(new Action(() =>
                            {
                                CurrProgress.Width += StepProgress / (10 * countLGD);
                            }));
                        System.Threading.Thread.Sleep(50);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                // A failed send is checked only after the full wait; the panel is reset to zero
                // and -1 returned, and anything gathered in earlier rounds is discarded.
                if (Err < 0)
                {
                    if (CurrProgress != null)
                    {
                        CurrProgress.Invoke(new Action(() =>
                        {
                            CurrProgress.Width = 0;
                        }));
                    }
                    return -1;
                }
                // The reader returns 1 for a valid list and a negative code for timeout, read
                // error, wrong marker or checksum mismatch; any negative code ends discovery with
                // -1.
                Err = Opros_From_Get_Devices(MassDevices, 0);
                if (Err < 0)
                {
                    if (CurrProgress != null)
                    {
                        CurrProgress.Invoke(new Action(() =>
                        {
                            CurrProgress.Width = 0;
                        }));
                    }
                    return -1;
                }
                // SortedList.Add throws on a repeated key, which is why ContainsKey is tested
                // before each serial is added.
                for (int i = 0; i < MassDevices.Count; i++)
                {
                    DeviceInfo CurrDevice = MassDevices[i] as DeviceInfo;
                    if (!StorageDistinctDevices.ContainsKey(CurrDevice.Serial))
                    {
                        StorageDistinctDevices.Add(CurrDevice.Serial, 1);
                    }
                }
                // After the last round the parsed objects are replaced by new DeviceInfo objects
                // carrying only Serial, so a FrequencyBand copied by the reader is not kept; on
                // success the method returns the reader's code 1.
                if (j == (countLGD - 1))
                {
                    MassDevices.Clear();
                    for (int i = 0; i < StorageDistinctDevices.Count; i++)
                    {
                        Int32 serial = Convert.ToInt32(StorageDistinctDevices.GetKey(i));
                        DeviceInfo CurrDevice = new DeviceInfo();
                        CurrDevice.Serial = serial;
                        MassDevices.Add(CurrDevice);
                    }
                    if (CurrProgress != null)
                    {
                        CurrProgress.Invoke(new Action(() =>
                        {
                            CurrProgress.Width = 0;
                        }));
                    }
                }
            }
            #endregion
            return Err;
        }
        /// <summary>
        /// Получить серийные номера опциональных приемников, которые видит транслятор
        /// </summary>
        /// <param name="MassDevices"> ArrayList приемных устройств</param>
        /// <param name="CurrProgress">Прогресс-бар</param>
        /// <returns>0 or -1</returns>
        public int GetOptionalDevices(ArrayList MassDevices, Panel CurrProgress ) 
        {
            // Same multi-round discovery as GetDevices, but it broadcasts GET_DEVICES2, asks the
            // reader for OptionDeviceInfo objects (type 1), and changes the panel width without
            // Invoke, so with a panel it must run on the panel's UI thread.
            SortedList StorageDistinctDevices = new SortedList();
            int Err = -1;

            #region при запуске программы учитывается кол-во циклов опроса
            for (int j = 0; j < countLGD; j++)
            {
                MassDevices.Clear();
                Err = Opros_to(CommandInfo.GET_DEVICES2, 0, 0, 0, 0, 0);
                TimeSpan startTime = DateTime.Now.TimeOfDay;
                while (DateTime.Now.TimeOfDay - startTime < TimeSpan.FromMilliseconds(5500))
                {
                    if (CurrProgress != null)
                    {                        
                        CurrProgress.Width += StepProgress / (10 * countLGD);
                        System.Threading.Thread.Sleep(50);                        
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                    System.Windows.Forms.Application.DoEvents();
                }                
                // As in GetDevices, the send result is checked only after the wait, and any
                // failure resets the panel and returns -1.
                if (Err < 0)
                {
                    if (CurrProgress != null)
                    {
                        CurrProgress.Width = 0;
                    }
                    return -1;
                }
                Err = Opros_From_Get_Devices(MassDevices, 1);
                if (Err < 0)
                {
                    if (CurrProgress != null)
                    {
                        CurrProgress.Width = 0;
                    }
                    return -1;
                }
                for (int i = 0; i < MassDevices.Count; i++)
                {
                    OptionDeviceInfo CurrDevice = MassDevices[i] as OptionDeviceInfo;
                    if (!StorageDistinctDevices.ContainsKey(CurrDevice.Serial))
                    {
                        StorageDistinctDevices.Add(CurrDevice.Serial, 1);
                    }
                }
                // The final list holds fresh OptionDeviceInfo objects with only Serial set, in
                // ascending serial order; success returns 1.
                if (j == (countLGD - 1))
                {
                    MassDevices.Clear();
                    for (int i = 0; i < StorageDistinctDevices.Count; i++)
                    {
                        Int32 serial = Convert.ToInt32(StorageDistinctDevices.GetKey(i));
                        OptionDeviceInfo CurrDevice = new OptionDeviceInfo();
                        CurrDevice.Serial = serial;
                        MassDevices.Add(CurrDevice);
                    }
                    if (CurrProgress != null)
                    {
                        CurrProgress.Width = 0;
                    }
                }
            }
            return Err;
            #endregion
        }
        /// <summary>
        /// Опросить статистику устройства
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект DeviceInfo</param>
        /// <returns></returns>
        public int GetDeviceStats(DeviceInfo CurrDevice)
        {
            // The three queries run in a fixed order and the first failure returns -1. After they
            // succeed, a device whose HitsToDeath and Hits both read back as zero also gives -1,
            // so 0 means three good replies and at least one non-zero hit counter.
            if (OprosCommand(CurrDevice, null, CommandInfo.GET_HIT) < 0) { return -1; }
            if (OprosCommand(CurrDevice, null, CommandInfo.GET_KILLER) < 0) { return -1; }
            if (OprosCommand(CurrDevice, null, CommandInfo.GET_POWER) < 0) { return -1; }
            if ((CurrDevice.HitsToDeath == 0) && (CurrDevice.Hits == 0)) { return -1; }
            return 0;
        }
        /// <summary>
        /// Получить принадлежность устройства к команде
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект DeviceInfo</param>
        /// <returns></returns>
        public int GetDevicesForStats(DeviceInfo CurrDevice)
        {
            // Re-queries the ID, and for TypeDevice 1 also the team, until the values look usable:
            // for type 1 that means Id not 0 and Id_Team below 4, for other types just Id not 0.
            // The counter is tested before it is incremented, so the body runs at most 11 times
            // with 10 ms pauses, and 0 is returned whatever the outcome; callers must inspect
            // CurrDevice.
            int cnt = 0;
            while (true)
            {
                // The results of OprosCommand are not checked here; only the fields it leaves in
                // CurrDevice decide when the loop stops.
                OprosCommand(CurrDevice, null, CommandInfo.GET_ID);
                Application.DoEvents();
                if (CurrDevice.TypeDevice == 1) 
                {
                    OprosCommand(CurrDevice, null, CommandInfo.GET_ID_Team);
                }
                if (CurrDevice.TypeDevice == 1)
                {
                    if ((CurrDevice.Id == 0) || (CurrDevice.Id_Team >= 4)) { }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (CurrDevice.Id != 0)
                    {
                        break;
                    }
                }                
                if (cnt == 10) { break; }
                System.Threading.Thread.Sleep(10);
                cnt++;
            }
            return 0;
        }
        /// <summary>
        /// Получить коныфигурацию устройства
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект DeviceInfo</param>
        /// <param name="CurrProgress">Прогресс-бар</param>
        /// <param name="State">лейбл, в котором мы можем отображать текущую команду</param>
        /// <returns></returns>
        public int GetDeviceConfg(DeviceInfo CurrDevice, Panel CurrProgress, Label State)
        {
            // With Debug set, State must be a real label because each command name is written to
            // it before the query; Application.DoEvents after every write lets the label repaint
            // while this thread blocks on the port.
            if (Debug)
            {
                State.Text = "GET_ID";
            }
            Application.DoEvents();
            // GET_ID runs first because the later queries are addressed by the Id it fills in. A
            // device with TypeDevice 0 is asked only for its shock settings and returns 0 straight
            // away, skipping the final snap of the panel to ProgressWidth.
            if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_ID) < 0) { return -1; }
            else
            {
                
                if (CurrDevice.TypeDevice == 0)
                {
                    if (Debug)
                    {
                        State.Text = "Get_Shock";
                    }
                    Application.DoEvents();
                    if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_Shock) < 0) { return -1; }                    
                    return 0;
                }
                if (Debug)
                {
                    State.Text = "GET_VERSION";
                }
                Application.DoEvents();
                // Each query returns -1 on its first failure, leaving CurrDevice holding whatever
                // the earlier queries decoded.
                if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_VERSION) < 0) { return -1; }
                if (Debug)
                {
                    State.Text = "GET_HOLDER";
                }
                Application.DoEvents();
                if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_HOLDER) < 0) { return -1; }
                if (Debug)
                {
                    State.Text = "GET_SP_TN";
                }
                Application.DoEvents();
                if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_SP_TN) < 0) { return -1; }                
                if (Debug)
                {
                    State.Text = "GET_ID_TEAM";
                }
                Application.DoEvents();
                if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_ID_Team) < 0) { return -1; }               
                if (Debug)
                {
                    State.Text = "GET_HIT";
                }
                Application.DoEvents();
                if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_HIT) < 0) { return -1; }                
                if (Debug)
                {
                    State.Text = "GET_SYGNAL";
                }
                Application.DoEvents();
                if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_SYGNAL) < 0) { return -1; }                
                if (Debug)
                {
                    State.Text = "GET_POWER";
                }
                Application.DoEvents();
                // GET_POWER also decodes Version_firmware from its second byte; the firmware
                // checks below depend on it, so this query must stay ahead of them.
                if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_POWER) < 0) { return -1; }
                if (Debug)
                {
                    State.Text = "GET_Timers";
                }
                Application.DoEvents();
                if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_Timers) < 0) { return -1; }
                // Sconf is queried only for firmware 40 or later on a base whose generation is
                // above 6: firmware 42 on generation 7.1 is queried, firmware 42 on generation 6
                // is not.
                if ((CurrDevice.Version_firmware >= 40) && (GenerationBase > 6))
                {
                    Application.DoEvents();
                    if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_Sconf) < 0) { return -1; }
                }                
                // When a Povjazka object is attached, the shock reply is decoded into CurrDevice
                // and its TimeKill, BatteryLevel_p, TimeInvulnerability and SecureProtocol are
                // then copied to Povjazka. The copy happens before the error check, so after a
                // failed read Povjazka receives CurrDevice's earlier values.
                if (CurrDevice.Povjazka != null)
                {
                    if (Debug)
                    {
                        State.Text = "Get_Shock";
                    }
                    Application.DoEvents();
                    int ErrGet = OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_Shock);
                    CurrDevice.Povjazka.TimeKill = CurrDevice.TimeKill;
                    CurrDevice.Povjazka.BatteryLevel_p = CurrDevice.BatteryLevel_p;
                    CurrDevice.Povjazka.TimeInvulnerability = CurrDevice.TimeInvulnerability;
                    CurrDevice.Povjazka.SecureProtocol = CurrDevice.SecureProtocol;
                    if (ErrGet < 0) { return -1; }
                    if ((CurrDevice.Version_firmware >= 40) && (GenerationBase > 6))
                    {
                        Application.DoEvents();
                        // GET_Pconf is sent to and decoded into the Povjazka object, addressed by
                        // its own Id and Id_Team, and the results are copied back to CurrDevice.
                        // RGBregim is copied only when the decoded Version_firmware_P is 3 or
                        // more; otherwise CurrDevice keeps its own value.
                        int ErrGet1 = OprosCommand(CurrDevice.Povjazka, CurrProgress, CommandInfo.GET_Pconf);
                        CurrDevice.Version_firmware_P = CurrDevice.Povjazka.Version_firmware_P;
                        CurrDevice.TypeBattaryP = CurrDevice.Povjazka.TypeBattaryP;                        
                        CurrDevice.VibrationFlyingBullets = CurrDevice.Povjazka.VibrationFlyingBullets;
                        CurrDevice.PowerSignalP = CurrDevice.Povjazka.PowerSignalP;
                        if (CurrDevice.Povjazka.Version_firmware_P >= 3)
                        { CurrDevice.RGBregim = CurrDevice.Povjazka.RGBregim; }
                        CurrDevice.is_VibrationBandagesOff = CurrDevice.Povjazka.is_VibrationBandagesOff;
                        CurrDevice.TypeVibro = CurrDevice.Povjazka.TypeVibro;
                        CurrDevice.ReleasePriority = CurrDevice.Povjazka.ReleasePriority;
                        CurrDevice.Zombie_P = CurrDevice.Povjazka.Zombie_P;
                        if (ErrGet1 < 0) { return -1; }
                    }
                    // The && chain means GET_Pconf2 runs only for generation 8 or later and a
                    // Version_firmware_P of at least 4, the value copied back just above; its
                    // failure returns -1.
                    if ((GenerationBase >= 8) && (CurrDevice.Version_firmware_P >= 4) && (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_Pconf2) < 0)) { return -1; }
                }
            }
            // Reaching the end snaps the panel to ProgressWidth, so the bar ends full however many
            // StepProgress increments the queries added.
            if (CurrProgress != null) { CurrProgress.Width = ProgressWidth; Application.DoEvents(); }
            return 0;
        }
        /// <summary>
        /// Установить значение командой и затем опросить данные из трансляции
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект DeviceInfo</param>
        /// <param name="CommandSet">выполняемая команда</param>
        /// <param name="CommandGet">команда опроса трансляции</param>
        /// <param name="Value1">параметр команды</param>
        /// <param name="Value2">параметр команды</param>
        /// <param name="Value3">параметр команды</param>
        /// <returns>0 или -1</returns>
        public int SetCommand(DeviceInfo CurrDevice, CommandInfo CommandSet, CommandInfo CommandGet, int Value1, int Value2, int Value3)
        {
            // The set frame goes out first, then a pause: 300 ms after SET_ID_Team, IntervalSet
            // (50 ms) after anything else. The pause happens even when the write failed, and only
            // afterwards does a send error become -1. On success the matching GET command reads
            // the device back into CurrDevice, so callers confirm the change by comparing
            // CurrDevice with the wanted values.
            int ErrSet = Opros_to(CommandSet, CurrDevice.Id, CurrDevice.Id_Team, Value1, Value2, Value3);

            if (CommandSet == CommandInfo.SET_ID_Team)
            {
                System.Threading.Thread.Sleep(300);
            }
            else
            {
                System.Threading.Thread.Sleep(IntervalSet);
            }

            if (ErrSet < 0) { return -1; }
            return OprosCommand(CurrDevice, null, CommandGet);
        }
        /// <summary>
        /// Установить значения командой и затем опросить данные из трансляции
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект DeviceInfo</param>
        /// <param name="CommandSet">выполняемая команда</param>
        /// <param name="CommandGet">команда опроса трансляции</param>
        /// <param name="values">массив значений параметров команды</param>
        /// <returns>0 или -1</returns>
        public int SetCommand(DeviceInfo CurrDevice, CommandInfo CommandSet, CommandInfo CommandGet, int[] values)
        {
            // Same set-then-read pattern for commands whose values are packed from an int array by
            // the second Opros_to overload; the pause is always IntervalSet.
            int ErrSet = Opros_to(CommandSet, CurrDevice.Id, CurrDevice.Id_Team, values);

            System.Threading.Thread.Sleep(IntervalSet);
            
            if (ErrSet < 0) { return -1; }
            return OprosCommand(CurrDevice, null, CommandGet);
        }
        /// <summary>
        /// Установить конфигурацию устройства
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект DeviceInfo</param>
        /// <param name="NewDevice">устройство с запрашиваемой конфигурацией</param>
        /// <param name="CurrProgress">Прогресс-бар</param>
        /// <param name="State">лейбл, в котором мы можем отображать текущую команду</param>
        /// <returns></returns>
        public int SetDeviceConfg(DeviceInfo CurrDevice, DeviceInfo NewDevice, Panel CurrProgress, Label State)
        {
            // Each block below compares one group of fields between CurrDevice, as last read from
            // the device, and NewDevice. Only when they differ does it send the set command,
            // retrying up to CountLoop times until the read-back matches. A failed block returns
            // -1 at once, and blocks applied before it stay applied on the device. IsUpdateBD and
            // NewPowerNeed record battery-type changes whose effects are re-read at the end.
            int Err = -1;
            int IsUpdateBD = 0;
            int NewPowerNeed = 0;
            // SET_ID is addressed by serial number and carries the new Id and GroupForMultiGamer,
            // and the GET_ID read-back must show both. A successful try that reads back other
            // values is forced to -1 so the loop retries, and five tries without a match end the
            // method with -1.
            if (CurrDevice.Id != NewDevice.Id)
            {
                if (Debug)
                {
                    State.Text = "SET_ID";
                }
                Application.DoEvents();
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_ID, CommandInfo.GET_ID, NewDevice.Serial, NewDevice.Id, NewDevice.GroupForMultiGamer);
                    if (Err >= 0) 
                    {
                        if ((CurrDevice.Id == NewDevice.Id) && (CurrDevice.GroupForMultiGamer == NewDevice.GroupForMultiGamer))
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }
                    }
                }
                if (Err < 0) { return -1; }
                // Once the device's Id has changed, the Povjazka object gets the same new Id
                // through ChangeID, which addresses it by its own serial number.
                if (CurrDevice.Povjazka != null)
                {
                    Err = ChangeID(CurrDevice.Povjazka, CurrDevice.Id);
                    if (Err < 0) { return -1; }
                }
                // Each completed block grows the panel by StepProgress + 1 pixels, because the
                // loop runs from 0 to StepProgress inclusive (61 steps with the default 60), and
                // it pumps messages after every pixel.
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    { 
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            // Version and ConfByte go out together in one SET_VERSION frame as single bytes, so a
            // change to either resends both. Like every byte-sized value here, only 0–255 survive
            // the cast; a larger value reads back different and each try fails.
            if ((CurrDevice.Version != NewDevice.Version) || (CurrDevice.ConfByte != NewDevice.ConfByte))
            {
                if (Debug)
                {
                    State.Text = "SET_VERSION";
                }
                Application.DoEvents();
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_VERSION, CommandInfo.GET_VERSION, NewDevice.Version, NewDevice.ConfByte, 0);
                    if (Err >= 0)
                    {
                        if ((CurrDevice.Version == NewDevice.Version) && (CurrDevice.ConfByte == NewDevice.ConfByte))
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }                        
                    }
                }
                if (Err < 0) { return -1; }
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    {
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            if ((CurrDevice.CountHolder != NewDevice.CountHolder) || (CurrDevice.CountBullets != NewDevice.CountBullets))
            {
                if (Debug)
                {
                    State.Text = "SET_HOLDER";
                }
                Application.DoEvents();
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_HOLDER, CommandInfo.GET_HOLDER, NewDevice.CountHolder, NewDevice.CountBullets, 0);
                    if (Err >= 0)
                    {
                        if ((CurrDevice.CountHolder == NewDevice.CountHolder) && (CurrDevice.CountBullets == NewDevice.CountBullets))
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }
                    }
                }
                if (Err < 0) { return -1; }
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    {
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            // TimeAuto is sent as a two-byte value, so values above 65535 come back truncated and
            // never match.
            if (CurrDevice.TimeAuto != NewDevice.TimeAuto)
            {
                if (Debug)
                {
                    State.Text = "SET_SP_TN";
                }
                Application.DoEvents();
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_SP_TN, CommandInfo.GET_SP_TN, NewDevice.TimeAuto, 0, 0);
                    if (Err >= 0)
                    {
                        if (CurrDevice.TimeAuto == NewDevice.TimeAuto)
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }
                    }
                }
                if (Err < 0) { return -1; }
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    {
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            // For this command SetCommand waits 300 ms instead of IntervalSet before reading the
            // team back.
            if ((CurrDevice.Id_Team != NewDevice.Id_Team) || (CurrDevice.HitLose != NewDevice.HitLose))
            {
                if (Debug)
                {
                    State.Text = "SET_Id_Team";
                }
                Application.DoEvents();
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_ID_Team, CommandInfo.GET_ID_Team, NewDevice.Id_Team, NewDevice.HitLose, 0);
                    if (Err >= 0)
                    {
                        if ((CurrDevice.Id_Team == NewDevice.Id_Team) && (CurrDevice.HitLose == NewDevice.HitLose))
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }
                    }
                }
                if (Err < 0) { return -1; }
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    {
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            if (CurrDevice.HitsToDeath != NewDevice.HitsToDeath)
            {
                if (Debug)
                {
                    State.Text = "SET_HIT";
                }
                Application.DoEvents();
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_HIT, CommandInfo.GET_HIT, NewDevice.HitsToDeath, 0, 0);
                    if (Err >= 0)
                    {
                        if (CurrDevice.HitsToDeath == NewDevice.HitsToDeath)
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }
                    }
                }
                if (Err < 0) { return -1; }
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    {
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            // TimeShock goes in one byte, and TimeReload and TurnCount share the next byte as high
            // and low nibbles, so each of those two must be 0–15 for the read-back to match.
            if ((CurrDevice.TimeShock != NewDevice.TimeShock) || (CurrDevice.TimeReload != NewDevice.TimeReload)|| (CurrDevice.TurnCount != NewDevice.TurnCount))
            {
                if (Debug)
                {
                    State.Text = "SET_SYGNAL";
                }
                Application.DoEvents();
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_SYGNAL, CommandInfo.GET_SYGNAL, NewDevice.TimeShock, NewDevice.TurnCount, NewDevice.TimeReload);
                    if (Err >= 0)
                    {
                        if ((CurrDevice.TimeShock == NewDevice.TimeShock) && (CurrDevice.TimeReload == NewDevice.TimeReload) && (CurrDevice.TurnCount == NewDevice.TurnCount))
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }
                    }
                }
                if (Err < 0) { return -1; }
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    {
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            // Power and RecoveryAfterResuscitation take two bits each in one packed byte built by
            // Opros_to, with TimeOffWithoutABandage above them, so values of 0–3 keep each field
            // in its own bit pair.
            if ((CurrDevice.Power != NewDevice.Power) || (CurrDevice.RecoveryAfterResuscitation != NewDevice.RecoveryAfterResuscitation) || (CurrDevice.TimeOffWithoutABandage != NewDevice.TimeOffWithoutABandage))
            {
                if (Debug)
                {
                    State.Text = "SET_POWER";
                }
                Application.DoEvents();
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_POWER, CommandInfo.GET_POWER, NewDevice.Power, NewDevice.RecoveryAfterResuscitation, NewDevice.TimeOffWithoutABandage);
                    if (Err >= 0)
                    {
                        if ((CurrDevice.Power == NewDevice.Power) && (CurrDevice.RecoveryAfterResuscitation == NewDevice.RecoveryAfterResuscitation) && (CurrDevice.TimeOffWithoutABandage == NewDevice.TimeOffWithoutABandage))
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }
                    }
                }
                if (Err < 0) { return -1; }
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    {
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            // Timer settings go through the array overload in the order its packer expects:
            // feedback2, Zombie_S, zombie_death, is_TimeShockHitInTheGun, RavenIndication and
            // HandSensor fill bits 0, 1, 2, 3, 4–5 and 6 of the first byte, and TimerRespawn fills
            // the second byte.
            if ((CurrDevice.feedback2 != NewDevice.feedback2) || (CurrDevice.TimerRespawn != NewDevice.TimerRespawn) || (CurrDevice.Zombie_S != NewDevice.Zombie_S) || (CurrDevice.zombie_death != NewDevice.zombie_death) || (CurrDevice.is_TimeShockHitInTheGun != NewDevice.is_TimeShockHitInTheGun) || (CurrDevice.RavenIndication != NewDevice.RavenIndication) || (CurrDevice.HandSensor != NewDevice.HandSensor))
            {
                if (Debug)
                {
                    State.Text = "SET_Timers";
                }
                Application.DoEvents();
                int[] vals = new int[7] { NewDevice.feedback2, NewDevice.Zombie_S, NewDevice.zombie_death, NewDevice.is_TimeShockHitInTheGun, NewDevice.RavenIndication, NewDevice.HandSensor, NewDevice.TimerRespawn };
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_Timers, CommandInfo.GET_Timers,vals);
                    if (Err >= 0)
                    {
                        if ((CurrDevice.feedback2 == NewDevice.feedback2) && (CurrDevice.TimerRespawn == NewDevice.TimerRespawn) && (CurrDevice.Zombie_S == NewDevice.Zombie_S) && (CurrDevice.zombie_death == NewDevice.zombie_death) && (CurrDevice.RavenIndication == NewDevice.RavenIndication) && (CurrDevice.HandSensor == NewDevice.HandSensor) && (CurrDevice.is_TimeShockHitInTheGun == NewDevice.is_TimeShockHitInTheGun))
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }
                    }
                }
                if (Err < 0) { return -1; }
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    {
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            // Shock settings are written only when a Povjazka object is attached, with SET_Shock
            // addressed to CurrDevice and read back by GET_Shock.
            if (CurrDevice.Povjazka != null)
            {
                if ((CurrDevice.TimeKill != NewDevice.TimeKill) || (CurrDevice.TimeInvulnerability != NewDevice.TimeInvulnerability) || (CurrDevice.SecureProtocol != NewDevice.SecureProtocol))
                {
                    if (Debug)
                    {
                        State.Text = "SET_SHOCK";
                    }
                    Application.DoEvents();
                    for (int i = 0; i < CountLoop; i++)
                    {
                        Err = SetCommand(CurrDevice, CommandInfo.SET_Shock, CommandInfo.GET_Shock, NewDevice.TimeKill, NewDevice.TimeInvulnerability, NewDevice.SecureProtocol);
                        if (Err >= 0)
                        {
                            if ((CurrDevice.TimeKill == NewDevice.TimeKill) && (CurrDevice.TimeInvulnerability == NewDevice.TimeInvulnerability) && (CurrDevice.SecureProtocol == NewDevice.SecureProtocol))
                            {
                                break;
                            }
                            else
                            {
                                Err = -1;
                            }
                        }
                    }
                    if (Err < 0) { return -1; }
                    if (CurrProgress != null) 
                    {
                        for (int i = 0; i <= StepProgress; i++)
                        {
                            CurrProgress.Width++;
                            Application.DoEvents();
                        }
                    }
                }
            }
            // The Sconf block needs firmware strictly above 40 and generation 7 or later. A
            // NewDevice.TypeTranportStat of -1 leaves that field out of the difference test, yet
            // vals[5] still carries 0 for it, and the read-back is compared with vals[5] rather
            // than with NewDevice.
            if ((CurrDevice.Version_firmware > 40) && (GenerationBase >= 7))
            {
                if ((CurrDevice.theSoundOfAFlyingBullet != NewDevice.theSoundOfAFlyingBullet) || (CurrDevice.Slips != NewDevice.Slips) || (CurrDevice.PowerSignalS != NewDevice.PowerSignalS) || (CurrDevice.DelayShooting != NewDevice.DelayShooting) || (CurrDevice.TypeBattaryS != NewDevice.TypeBattaryS) || (CurrDevice.Recoil != NewDevice.Recoil) || (CurrDevice.FullCycleOfRecharging != NewDevice.FullCycleOfRecharging) || ((CurrDevice.TypeTranportStat != NewDevice.TypeTranportStat) && (NewDevice.TypeTranportStat != -1)) || (CurrDevice.RegenerationInterval != NewDevice.RegenerationInterval) || (CurrDevice.RegenerationLife != NewDevice.RegenerationLife))
                {
                    if (Debug)
                    {
                        State.Text = "SET_Sconf";
                    }
                    Application.DoEvents();
                    int[] vals = new int[10] { NewDevice.theSoundOfAFlyingBullet, NewDevice.Slips, NewDevice.PowerSignalS, NewDevice.DelayShooting, NewDevice.TypeBattaryS, 0, NewDevice.Recoil, NewDevice.FullCycleOfRecharging, NewDevice.RegenerationLife, NewDevice.RegenerationInterval };
                    if (NewDevice.TypeTranportStat > -1) { vals[5] = NewDevice.TypeTranportStat; }
                    else { vals[5] = 0; }
                    // A change of TypeBattaryS sets IsUpdateBD, so the power byte, which also
                    // carries BatteryLevel_s, is read again after all blocks.
                    if (NewDevice.TypeBattaryS != CurrDevice.TypeBattaryS) { IsUpdateBD = 1; }
                    for (int i = 0; i < CountLoop; i++)
                    {
                        Err = SetCommand(CurrDevice, CommandInfo.SET_Sconf, CommandInfo.GET_Sconf, vals);
                        if (Err >= 0)
                        {
                            if ((CurrDevice.theSoundOfAFlyingBullet == NewDevice.theSoundOfAFlyingBullet) && (CurrDevice.Slips == NewDevice.Slips) && (CurrDevice.DelayShooting == NewDevice.DelayShooting) && (CurrDevice.TypeBattaryS == NewDevice.TypeBattaryS) && (CurrDevice.TypeTranportStat == vals[5]) && (CurrDevice.Recoil == NewDevice.Recoil) && (CurrDevice.FullCycleOfRecharging == NewDevice.FullCycleOfRecharging) && (CurrDevice.RegenerationLife == NewDevice.RegenerationLife) && (CurrDevice.RegenerationInterval == NewDevice.RegenerationInterval))
                            {
                                break;
                            }
                            else
                            {
                                Err = -1;
                            }
                        }
                    }
                    if (Err < 0) { return -1; }
                    if (CurrProgress != null) 
                    {
                        for (int i = 0; i <= StepProgress; i++)
                        {
                            CurrProgress.Width++;
                            Application.DoEvents();
                        }
                    }
                }
            }
            // This block also needs a Povjazka object. Positions 1 and 3 of vals are zero
            // placeholders that fill bits 1–4 and bit 6 of the first packed byte; in those bits
            // GET_Pconf reports Version_firmware_P.
            if ((CurrDevice.Version_firmware > 40) && (GenerationBase >= 7) && (CurrDevice.Povjazka != null))
            {
                if ((CurrDevice.VibrationFlyingBullets != NewDevice.VibrationFlyingBullets) || (CurrDevice.TypeBattaryP != NewDevice.TypeBattaryP) || (CurrDevice.ReleasePriority != NewDevice.ReleasePriority) || (CurrDevice.RGBregim != NewDevice.RGBregim) || (CurrDevice.TypeVibro != NewDevice.TypeVibro) || (CurrDevice.Zombie_P != NewDevice.Zombie_P) || (CurrDevice.is_VibrationBandagesOff != NewDevice.is_VibrationBandagesOff))
                {
                    if (Debug)
                    {
                        State.Text = "SET_Pconf";
                    }
                    Application.DoEvents();
                    int[] vals = new int[9] { NewDevice.VibrationFlyingBullets, 0, NewDevice.is_VibrationBandagesOff, 0, NewDevice.TypeBattaryP, NewDevice.ReleasePriority, NewDevice.RGBregim, NewDevice.Zombie_P, NewDevice.TypeVibro };
                    // A change of TypeBattaryP sets NewPowerNeed, so the shock reply, which
                    // carries BatteryLevel_p in its low two bits, is read again at the end.
                    if (NewDevice.TypeBattaryP != CurrDevice.TypeBattaryP) { NewPowerNeed = 1; }
                    for (int i = 0; i < CountLoop; i++)
                    {
                        Err = SetCommand(CurrDevice, CommandInfo.SET_Pconf, CommandInfo.GET_Pconf, vals);
                        if (Err >= 0)
                        {
                            if ((CurrDevice.VibrationFlyingBullets == NewDevice.VibrationFlyingBullets) && (CurrDevice.TypeBattaryP == NewDevice.TypeBattaryP) && (CurrDevice.ReleasePriority == NewDevice.ReleasePriority) && (CurrDevice.TypeVibro == NewDevice.TypeVibro) && (CurrDevice.RGBregim == NewDevice.RGBregim) && (CurrDevice.Zombie_P == NewDevice.Zombie_P) && (CurrDevice.is_VibrationBandagesOff == NewDevice.is_VibrationBandagesOff))
                            {
                                break;
                            }
                            else
                            {
                                Err = -1;
                            }
                        }
                    }
                    if (Err < 0) { return -1; }
                    if (CurrProgress != null) 
                    {
                        for (int i = 0; i <= StepProgress; i++)
                        {
                            CurrProgress.Width++;
                            Application.DoEvents();
                        }
                    }
                }
            }
            // Damage coefficients are packed two per byte as 4-bit nibbles, so each must be 0–15.
            // The block runs only for generation 8 or later with a Povjazka whose firmware is 4 or
            // later.
            if ((GenerationBase >= 8) && (CurrDevice.Povjazka != null)&&(CurrDevice.Version_firmware_P >= 4))
            {
                if ((CurrDevice.DamageCoefficient1 != NewDevice.DamageCoefficient1) || (CurrDevice.DamageCoefficient2 != NewDevice.DamageCoefficient2) || (CurrDevice.DamageCoefficient3 != NewDevice.DamageCoefficient3) || (CurrDevice.DamageCoefficient4 != NewDevice.DamageCoefficient4))
                {
                    if (Debug)
                    {
                        State.Text = "SET_Pconf2";
                    }
                    Application.DoEvents();
                    int[] vals = new int[4] { NewDevice.DamageCoefficient1, NewDevice.DamageCoefficient2, NewDevice.DamageCoefficient3, NewDevice.DamageCoefficient4 };
                    for (int i = 0; i < CountLoop; i++)
                    {
                        Err = SetCommand(CurrDevice, CommandInfo.SET_Pconf2, CommandInfo.GET_Pconf2, vals);
                        if (Err >= 0)
                        {
                            if ((CurrDevice.DamageCoefficient1 == NewDevice.DamageCoefficient1) && (CurrDevice.DamageCoefficient2 == NewDevice.DamageCoefficient2) && (CurrDevice.DamageCoefficient3 == NewDevice.DamageCoefficient3) && (CurrDevice.DamageCoefficient4 == NewDevice.DamageCoefficient4))
                            {
                                break;
                            }
                            else
                            {
                                Err = -1;
                            }
                        }
                    }
                    if (Err < 0) { return -1; }
                    if (CurrProgress != null) 
                    {
                        for (int i = 0; i <= StepProgress; i++)
                        {
                            CurrProgress.Width++;
                            Application.DoEvents();
                        }
                    }
                }
            }
            // Each final re-read tries up to CountLoop times, and OprosCommand retries internally
            // as well, so each can make up to 25 request-reply exchanges before returning -1.
            if (NewPowerNeed == 1)
            {
                for (int i = 0; i < CountLoop; i++)
                {                    
                    Err = OprosCommand(CurrDevice, null, CommandInfo.GET_Shock);                    
                    if (Err >= 0) { break; }
                }
                if (Err < 0) { return -1; }
            }
            if (IsUpdateBD == 1) 
            {
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = OprosCommand(CurrDevice, null, CommandInfo.GET_POWER);
                    if (Err >= 0) { break; }
                }
                if (Err < 0) { return -1; }
            }
            // Success snaps the panel to ProgressWidth and returns 0; the method also returns 0
            // when no field differed and nothing was sent.
            if (CurrProgress != null) { CurrProgress.Width = ProgressWidth; }
            Application.DoEvents();
            return 0;
        }
        /// <summary>
        /// Установить конфигурацию устройства
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект DeviceInfo</param>
        /// <param name="NewDevice">устройство с запрашиваемой конфигурацией</param>
        /// <param name="CurrProgress">Прогресс-бар</param>
        /// <param name="State">лейбл, в котором мы можем отображать текущую команду</param>
        /// <returns></returns>
        public int SetTimersConfig(DeviceInfo CurrDevice, DeviceInfo NewDevice, Panel CurrProgress, Label State)
        {
            // Runs only the timer block of SetDeviceConfg. Err starts at -1 and comes back
            // unchanged when no timer field differs, so -1 here means either a failed write or
            // that nothing needed sending; a verified write returns the read-back result 0.
            int Err = -1;
            if ((CurrDevice.feedback2 != NewDevice.feedback2) || (CurrDevice.TimerRespawn != NewDevice.TimerRespawn) || (CurrDevice.Zombie_S != NewDevice.Zombie_S) || (CurrDevice.zombie_death != NewDevice.zombie_death) || (CurrDevice.is_TimeShockHitInTheGun != NewDevice.is_TimeShockHitInTheGun) || (CurrDevice.RavenIndication != NewDevice.RavenIndication) || (CurrDevice.HandSensor != NewDevice.HandSensor))
            {
                if (Debug)
                {
                    State.Text = "SET_Timers";
                }
                Application.DoEvents();
                int[] vals = new int[7] { NewDevice.feedback2, NewDevice.Zombie_S, NewDevice.zombie_death, NewDevice.is_TimeShockHitInTheGun, NewDevice.RavenIndication, NewDevice.HandSensor, NewDevice.TimerRespawn };
                for (int i = 0; i < CountLoop; i++)
                {
                    Err = SetCommand(CurrDevice, CommandInfo.SET_Timers, CommandInfo.GET_Timers, vals);
                    if (Err >= 0)
                    {
                        if ((CurrDevice.feedback2 == NewDevice.feedback2) && (CurrDevice.TimerRespawn == NewDevice.TimerRespawn) && (CurrDevice.Zombie_S == NewDevice.Zombie_S) && (CurrDevice.zombie_death == NewDevice.zombie_death) && (CurrDevice.RavenIndication == NewDevice.RavenIndication) && (CurrDevice.HandSensor == NewDevice.HandSensor) && (CurrDevice.is_TimeShockHitInTheGun == NewDevice.is_TimeShockHitInTheGun))
                        {
                            break;
                        }
                        else
                        {
                            Err = -1;
                        }
                    }
                }
                if (Err < 0) { return -1; }
                if (CurrProgress != null) 
                {
                    for (int i = 0; i <= StepProgress; i++)
                    {
                        CurrProgress.Width++;
                        Application.DoEvents();
                    }
                }
            }
            return Err;
        }
        /// <summary>
        /// Получить коныфигурацию устройства
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект DeviceInfo</param>
        /// <param name="CurrProgress">Прогресс-бар</param>
        /// <param name="State">лейбл, в котором мы можем отображать текущую команду</param>
        /// <returns></returns>
        public int GetTimersConfig(DeviceInfo CurrDevice, Panel CurrProgress, Label State)
        {
            // Reads the timer pair and, for firmware 40 or later on a generation above 6, the
            // Sconf pair; Version_firmware must already have been filled by an earlier GET_POWER
            // for that check to pass.
            if (Debug)
            {
                State.Text = "GET_Timers";
            }
            Application.DoEvents();
            if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_Timers) < 0)
            {
                return -1;
            }
            if ((CurrDevice.Version_firmware >= 40) && (GenerationBase > 6))
            {
                Application.DoEvents();
                if (OprosCommand(CurrDevice, CurrProgress, CommandInfo.GET_Sconf) < 0) { return -1; }
            }
            if (CurrProgress != null) { CurrProgress.Width = ProgressWidth; Application.DoEvents(); }
            return 0;
        }
        /// <summary>
        /// Функции перевода значений параметров (приоритетов) в цифровое значение 
        /// </summary>
        /// <param name="pr1"></param>
        /// <param name="pr2"></param>
        /// <param name="pr3"></param>
        /// <param name="pr4"></param>
        /// <returns></returns>
        private int GetDigCombPriority(int pr1, int pr2, int pr3, int pr4)
        {
            // Maps an ordering of the priorities 4, 3, 2, 1 to its index 0–23, listing orderings
            // with the first value descending and then the rest the same way: (3, 2, 4, 1) gives 8
            // and (1, 2, 3, 4) gives 23. Any input that isn't a permutation of 1–4 leaves v at 0,
            // the same result as (4, 3, 2, 1).
            int v = 0;
            if ((pr1 == 4) && (pr2 == 3) && (pr3 == 2) && (pr4 == 1)) { v = 0; }
            if ((pr1 == 4) && (pr2 == 3) && (pr3 == 1) && (pr4 == 2)) { v = 1; }
            if ((pr1 == 4) && (pr2 == 2) && (pr3 == 3) && (pr4 == 1)) { v = 2; }
            if ((pr1 == 4) && (pr2 == 2) && (pr3 == 1) && (pr4 == 3)) { v = 3; }
            if ((pr1 == 4) && (pr2 == 1) && (pr3 == 3) && (pr4 == 2)) { v = 4; }
            if ((pr1 == 4) && (pr2 == 1) && (pr3 == 2) && (pr4 == 3)) { v = 5; }

            if ((pr1 == 3) && (pr2 == 4) && (pr3 == 2) && (pr4 == 1)) { v = 6; }
            if ((pr1 == 3) && (pr2 == 4) && (pr3 == 1) && (pr4 == 2)) { v = 7; }
            if ((pr1 == 3) && (pr2 == 2) && (pr3 == 4) && (pr4 == 1)) { v = 8; }
            if ((pr1 == 3) && (pr2 == 2) && (pr3 == 1) && (pr4 == 4)) { v = 9; }
            if ((pr1 == 3) && (pr2 == 1) && (pr3 == 4) && (pr4 == 2)) { v = 10; }
            if ((pr1 == 3) && (pr2 == 1) && (pr3 == 2) && (pr4 == 4)) { v = 11; }

            if ((pr1 == 2) && (pr2 == 4) && (pr3 == 3) && (pr4 == 1)) { v = 12; }
            if ((pr1 == 2) && (pr2 == 4) && (pr3 == 1) && (pr4 == 3)) { v = 13; }
            if ((pr1 == 2) && (pr2 == 3) && (pr3 == 4) && (pr4 == 1)) { v = 14; }
            if ((pr1 == 2) && (pr2 == 3) && (pr3 == 1) && (pr4 == 4)) { v = 15; }
            if ((pr1 == 2) && (pr2 == 1) && (pr3 == 4) && (pr4 == 3)) { v = 16; }
            if ((pr1 == 2) && (pr2 == 1) && (pr3 == 3) && (pr4 == 4)) { v = 17; }

            if ((pr1 == 1) && (pr2 == 4) && (pr3 == 3) && (pr4 == 2)) { v = 18; }
            if ((pr1 == 1) && (pr2 == 4) && (pr3 == 2) && (pr4 == 3)) { v = 19; }
            if ((pr1 == 1) && (pr2 == 3) && (pr3 == 4) && (pr4 == 2)) { v = 20; }
            if ((pr1 == 1) && (pr2 == 3) && (pr3 == 2) && (pr4 == 4)) { v = 21; }
            if ((pr1 == 1) && (pr2 == 2) && (pr3 == 4) && (pr4 == 3)) { v = 22; }
            if ((pr1 == 1) && (pr2 == 2) && (pr3 == 3) && (pr4 == 4)) { v = 23; }
            return v;
        }
        /// <summary>
        /// Функции перевода значений параметров (приоритетов) в цифровое значение 
        /// </summary>
        /// <param name="pr"></param>
        /// <returns></returns>
        private int[] GetDigCombPriorityRev(int pr)
        {
            // Inverse of GetDigCombPriority: index 8 gives {3, 2, 4, 1}. Any index outside 0–23
            // matches no case and returns the starting array {4, 3, 2, 1}, the same as index 0.
            int[] v = new int[4] { 4, 3, 2, 1 };
            switch (pr)
            {
                case 0 :
                    {
                        v = new int[4] { 4, 3, 2, 1 };
                        break;
                    }
                case 1:
                    {
                        v = new int[4] { 4, 3, 1, 2 };
                        break;
                    }
                case 2:
                    {
                        v = new int[4] { 4, 2, 3, 1 };
                        break;
                    }
                case 3:
                    {
                        v = new int[4] { 4, 2, 1, 3 };
                        break;
                    }
                case 4:
                    {
                        v = new int[4] { 4, 1, 3, 2 };
                        break;
                    }
                case 5:
                    {
                        v = new int[4] { 4, 1, 2, 3 };
                        break;
                    }

                case  6:
                    {
                        v = new int[4] { 3, 4, 2, 1 };
                        break;
                    }
                case 7:
                    {
                        v = new int[4] { 3, 4, 1, 2 };
                        break;
                    }
                case 8:
                    {
                        v = new int[4] { 3, 2, 4, 1 };
                        break;
                    }
                case 9:
                    {
                        v = new int[4] { 3, 2, 1, 4 };
                        break;
                    }
                case 10:
                    {
                        v = new int[4] { 3, 1, 4, 2 };
                        break;
                    }
                case 11:
                    {
                        v = new int[4] { 3, 1, 2, 4 };
                        break;
                    }
                
                case 12:
                    {
                        v = new int[4] { 2, 4, 3, 1 };
                        break;
                    }
                case 13:
                    {
                        v = new int[4] { 2, 4, 1, 3 };
                        break;
                    }
                case 14:
                    {
                        v = new int[4] { 2, 3, 4, 1 };
                        break;
                    }
                case 15:
                    {
                        v = new int[4] { 2, 3, 1, 4 };
                        break;
                    }
                case 16:
                    {
                        v = new int[4] { 2, 1, 4, 3 };
                        break;
                    }
                case 17:
                    {
                        v = new int[4] { 2, 1, 3, 4 };
                        break;
                    }

                case 18:
                    {
                        v = new int[4] { 1, 4, 3, 2 };
                        break;
                    }
                case 19:
                    {
                        v = new int[4] { 1, 4, 2, 3 };
                        break;
                    }
                case 20:
                    {
                        v = new int[4] { 1, 3, 4, 2 };
                        break;
                    }
                case 21:
                    {
                        v = new int[4] { 1, 3, 2, 4 };
                        break;
                    }
                case 22:
                    {
                        v = new int[4] { 1, 2, 4, 3 };
                        break;
                    }
                case 23:
                    {
                        v = new int[4] { 1, 2, 3, 4 };
                        break;
                    }
            }
            return v;
        }
        /// <summary>
        /// Отправляет команду Respawn
        /// </summary>
        public void Respawn()
        {
            // The send result is discarded and no reply is read; the IntervalConf pause (50 ms)
            // separates this broadcast from whatever command comes next.
            Opros_to(CommandInfo.RESPAWN, 0, 0, 0, 0, 0);
            System.Threading.Thread.Sleep(IntervalConf);
        }
        /// <summary>
        /// Отправляет команду RespawnAdm
        /// </summary>
        public void RespawnAdm()
        {
            // Same as Respawn with the administrative respawn command.
            Opros_to(CommandInfo.RESPAWNAdm, 0, 0, 0, 0, 0);
            System.Threading.Thread.Sleep(IntervalConf);
        }
        /// <summary>
        /// Отправляет команду PauseOn
        /// </summary>
        public void PauseOn()
        {
            // Broadcast with the result ignored and only a 5 ms pause afterwards; PauseOff below
            // works the same way.
            Opros_to(CommandInfo.PauseOn, 0, 0, 0, 0, 0);
            System.Threading.Thread.Sleep(5);
        }
        /// <summary>
        /// Отправляет команду PauseOff
        /// </summary>
        public void PauseOff()
        {
            Opros_to(CommandInfo.PauseOff, 0, 0, 0, 0, 0);
            System.Threading.Thread.Sleep(5);
        }
        /// <summary>
        /// Отправляет команду выстрел устройства
        /// </summary>
        /// <param name="ID">ИД устройства</param>
        /// <param name="ID_com">ИД команды</param>
        /// <param name="HitLose">ИД режима выводка из игры</param>
        public void Fire(int ID, int ID_com, int HitLose)
        {
            // The frame carries Id, team and HitLose as single bytes. No pause follows and the
            // send result is ignored, so callers sending several shots in a row set the spacing
            // themselves.
            Opros_to(CommandInfo.FIRE, ID, ID_com, HitLose, 0,0);
        }
        /// <summary>
        /// Отправляет обобщенную команду устройству с указанием параметров
        /// </summary>
        /// <param name="Command">Выполняемая команда</param>
        /// <param name="Id">Id устройству</param>
        /// <param name="Id_team">Id команды</param>
        /// <param name="value1">параметр команды</param>
        /// <param name="value2">параметр команды</param>
        /// <param name="value3">параметр команды</param>
        /// <returns></returns>
        public int Opros_to(CommandInfo Command, int Id, int Id_team, int value1, int value2, int value3)
        {
            // The command's enum value is the first byte of every frame. Each case appends its
            // parameters, and on generation 6 or later a trailing checksum: the XOR of all earlier
            // bytes of the frame. The finished frame goes out in one ComPort.Write call.
            byte cmd = (byte)Command;
            MemoryStream memstr = null;
            BinaryWriter bnw = null;
            memstr = new MemoryStream();
            bnw = new BinaryWriter(memstr);

            switch (Command)
            {
                // These broadcast commands pad to six bytes with five 1 bytes; since an odd number
                // of ones XORs to 1, the checksum is cmd ^ 1.
                case CommandInfo.PauseOff: case CommandInfo.PauseOn:
                case CommandInfo.CLK2: case CommandInfo.CLK: case CommandInfo.KILL:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)(1));
                        bnw.Write((byte)(1));
                        bnw.Write((byte)(1));
                        bnw.Write((byte)(1));
                        bnw.Write((byte)(1));
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[6] { cmd, 1, 1, 1, 1, 1 };
                            byte Crc = CalcCrc(massbytes, 0, 6);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // These queries are a single command byte with no checksum even on generation 6 or
                // later, which lets GET_TYPE_TC go out before GenerationBase is known.
                case CommandInfo.GET_Serial: case CommandInfo.GET_TYPE_TC: case CommandInfo.Life:
                case CommandInfo.Hit: case CommandInfo.GET_Diapazon: case CommandInfo.GET_SerialOD:
                case CommandInfo.GET_ID_base:
                    {
                        bnw.Write(cmd);
                        break;
                    }
                // FIRE with command byte c, Id 5, team 2 and HitLose 1 gives the frame c, 5, 2, 1
                // and, on generation 6 or later, the checksum c ^ 5 ^ 2 ^ 1 = c ^ 6.
                case CommandInfo.FIRE:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        bnw.Write((byte)value1);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[4] { cmd, (byte)Id, (byte)Id_team, (byte)value1 };
                            byte Crc = CalcCrc(massbytes, 0, 4);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // The Id byte is written twice, so the two copies cancel in the XOR and the
                // checksum equals the command byte alone.
                case CommandInfo.ClearStats:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[3] { cmd, (byte)Id, (byte)Id };
                            byte Crc = CalcCrc(massbytes, 0, 3);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // Per-device queries and the two gamer commands are three bytes: command, Id and
                // team, each cut to its low 8 bits by the byte cast.
                case CommandInfo.GET_VERSION: case CommandInfo.GET_HOLDER: case CommandInfo.GET_SP_TN:
                case CommandInfo.GET_ID_Team: case CommandInfo.GET_KILLER: case CommandInfo.GET_HIT:
                case CommandInfo.GET_SYGNAL: case CommandInfo.GET_POWER: case CommandInfo.GET_INDICATE:
                case CommandInfo.GET_Timers:
                case CommandInfo.GET_Shock: case CommandInfo.GET_Milage: case CommandInfo.GET_Sconf: 
                case CommandInfo.GET_Pconf: case CommandInfo.KillGamer: case CommandInfo.RevivalGamer:
                case CommandInfo.GET_Pconf2:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[3] { cmd, (byte)Id, (byte)Id_team };
                            byte Crc = CalcCrc(massbytes, 0, 3);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // Serial-addressed queries carry value1 as three big-endian bytes, dropping bits
                // above 23: serial 0x012345 becomes 0x01, 0x23, 0x45.
                case CommandInfo.GET_ID: case CommandInfo.GET_Repeater: case CommandInfo.GET_ID_OD:
                case CommandInfo.GET_DDP1: case CommandInfo.GET_DDP2: case CommandInfo.GET_DDP3: case CommandInfo.GET_DDP4: case CommandInfo.GET_DDP5:
                    {
                        bnw.Write(cmd);
                        byte ByteForSend = (byte)(value1 >> 16);
                        bnw.Write(ByteForSend);
                        ByteForSend = (byte)(value1 >> 8);
                        bnw.Write(ByteForSend);
                        ByteForSend = (byte)(value1);
                        bnw.Write(ByteForSend);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[4] { cmd, (byte)(value1 >> 16), (byte)(value1 >> 8), (byte)(value1) };
                            byte Crc = CalcCrc(massbytes, 0, 4);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // BinaryWriter writes TimeAuto as a little-endian UInt16, low byte first; the
                // checksum takes the first two bytes BitConverter gives for value1, which on a
                // little-endian machine are the same low and high bytes.
                case CommandInfo.SET_SP_TN:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        bnw.Write((UInt16)value1);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes1 = new byte[5] { cmd, (byte)Id, (byte)Id_team, 0, 0 };
                            byte[] massbytes = System.BitConverter.GetBytes(value1);
                            massbytes1[3] = massbytes[0]; massbytes1[4] = massbytes[1];
                            byte Crc = CalcCrc(massbytes1, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // Two-value setters send each value as one byte after the address; SET_ID_Team,
                // for example, carries the team and HitLose.
                case CommandInfo.SET_VERSION: case CommandInfo.SET_HOLDER: case CommandInfo.SET_ID_Team:
                case CommandInfo.SET_KILLER: case CommandInfo.SET_HIT: 
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        bnw.Write((byte)value1);
                        bnw.Write((byte)value2);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)Id, (byte)Id_team, (byte)value1, (byte)value2 };
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }                
                // This overload builds the packed byte by reading the decimal text of value3
                // followed by value1 as a binary string, so both must be 0 or 1: value3 = 1 and
                // value1 = 0 give "00000010", which is 2, and any other digit makes Convert.ToByte
                // throw. The timer setters in this class go through the array overload instead.
                case CommandInfo.SET_Timers:
                    {                        
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        byte ByteForSend = (byte)(value1 << 7);
                        ByteForSend >>= 7;
                        byte NewBytes = System.Convert.ToByte("000000" + value3.ToString() + value1.ToString(), 2);
                        bnw.Write(NewBytes);
                        bnw.Write((byte)value2);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)Id, (byte)Id_team, NewBytes, (byte)value2 };
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // The second data byte is value2 shifted left by one with value3 in bit 0, built
                // once for the frame and again for the checksum copy; value2 = 10 and value3 = 1
                // give 21.
                case CommandInfo.SET_Shock:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        bnw.Write((byte)value1);
                        byte ByteForSend = (byte)(value2);
                        ByteForSend <<= 1;
                        ByteForSend += (byte)value3;
                        bnw.Write(ByteForSend);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)Id, (byte)Id_team, (byte)value1, 0 };
                            ByteForSend = (byte)(value2);
                            ByteForSend <<= 1;
                            ByteForSend += (byte)value3;
                            massbytes[4] = ByteForSend;
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // value3 becomes the high nibble and value2 the low one: 3 and 5 give 0x35 (53).
                // Values above 15 spill into the other nibble or out of the byte.
                case CommandInfo.SET_SYGNAL:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        bnw.Write((byte)value1);
                        byte ByteForSend = (byte)(value3);
                        ByteForSend <<= 4;
                        ByteForSend += (byte)value2;
                        bnw.Write(ByteForSend);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)Id, (byte)Id_team, (byte)value1, 0 };
                            ByteForSend = (byte)(value3);
                            ByteForSend <<= 4;
                            ByteForSend += (byte)value2;
                            massbytes[4] = ByteForSend;
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }                
                // Packs value1 into bits 0–1, value2 into bits 2–3 and value3 from bit 4 up, then
                // sends a zero byte: value1 = 2, value2 = 1, value3 = 1 give ((1 << 2) + 1) << 2,
                // plus 2, which is 22.
                case CommandInfo.SET_POWER:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        byte ByteForSend = (byte)(value3);
                        ByteForSend <<= 2;
                        ByteForSend += (byte)value2;
                        ByteForSend <<= 2;
                        ByteForSend += (byte)value1;
                        bnw.Write(ByteForSend);
                        bnw.Write((byte)0);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)Id, (byte)Id_team, 0, 0 };
                            ByteForSend = (byte)(value3);
                            ByteForSend <<= 2;
                            ByteForSend += (byte)value2;
                            ByteForSend <<= 2;
                            ByteForSend += (byte)value1;
                            massbytes[3] = ByteForSend;
                            massbytes[4] = 0;
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // Serial-addressed setters send the serial as three big-endian bytes followed by
                // two one-byte values; SetDeviceConfg and ChangeID pass the new Id and group here.
                case CommandInfo.SET_ID: case CommandInfo.SET_ID_OD:
                    {
                        bnw.Write(cmd);
                        byte ByteForSend = (byte)(value1 >> 16);
                        bnw.Write(ByteForSend);
                        ByteForSend = (byte)(value1 >> 8);
                        bnw.Write(ByteForSend);
                        ByteForSend = (byte)(value1);
                        bnw.Write(ByteForSend);
                        bnw.Write((byte)value2);
                        bnw.Write((byte)value3);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[6] { cmd, (byte)(value1 >> 16), (byte)(value1 >> 8), (byte)(value1), (byte)value2, (byte)value3 };
                            byte Crc = CalcCrc(massbytes, 0, 6);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // Same layout as SET_ID, for the repeater and option-device setters.
                case CommandInfo.SET_Repeater: case CommandInfo.SET_DDP1: case CommandInfo.SET_DDP2: case CommandInfo.SET_DDP3: case CommandInfo.SET_DDP4: case CommandInfo.SET_DDP5:
                    {
                        bnw.Write(cmd);
                        byte ByteForSend = (byte)(value1 >> 16);
                        bnw.Write(ByteForSend);
                        ByteForSend = (byte)(value1 >> 8);
                        bnw.Write(ByteForSend);
                        ByteForSend = (byte)(value1);
                        bnw.Write(ByteForSend);
                        bnw.Write((byte)value2);
                        bnw.Write((byte)value3);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[6] { cmd, (byte)(value1 >> 16), (byte)(value1 >> 8), (byte)(value1), (byte)value2, (byte)value3 };
                            byte Crc = CalcCrc(massbytes, 0, 6);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // Padded with five 7 bytes, so its checksum is cmd ^ 7.
                case CommandInfo.To_Stats:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)7);
                        bnw.Write((byte)7);
                        bnw.Write((byte)7);
                        bnw.Write((byte)7);
                        bnw.Write((byte)7);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[6] { cmd, 7, 7, 7, 7, 7 };
                            byte Crc = CalcCrc(massbytes, 0, 6);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // The band is sent one higher than the value passed, so band 0 goes out as 1;
                // decoding GET_Diapazon subtracts the one again.
                case CommandInfo.SET_DiapazonBase:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)(value1 + 1));
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[2] { cmd, (byte)(value1 + 1) };
                            byte Crc = CalcCrc(massbytes, 0, 2);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                case CommandInfo.SET_ID_base:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)(value1));
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[2] { cmd, (byte)value1 };
                            byte Crc = CalcCrc(massbytes, 0, 2);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                // The device band follows the three serial bytes, also offset by one.
                case CommandInfo.SET_DiapazonDevice:
                    {
                        bnw.Write(cmd);
                        byte ByteForSend = (byte)(value1 >> 16);
                        bnw.Write(ByteForSend);
                        ByteForSend = (byte)(value1 >> 8);
                        bnw.Write(ByteForSend);
                        ByteForSend = (byte)(value1);
                        bnw.Write(ByteForSend);
                        bnw.Write((byte)(value2 + 1));
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)(value1 >> 16), (byte)(value1 >> 8), (byte)(value1), (byte)(value2+1) };
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }
            }
            // Flush pushes any bytes still held by the BinaryWriter into the MemoryStream before
            // ToArray copies the frame out.
            bnw.Flush();
            byte[] mass;
            mass = memstr.ToArray();
            try
            {
                // A write failure, such as a closed or null port, returns -1 before step mode and
                // logging run, so a failed frame is never logged.
                ComPort.Write(mass, 0, (int)mass.Length);
            }
            catch (Exception)
            {
                return -1;
            }            
            // Step mode shows each sent frame in TBoxOut and then blocks here, pumping messages
            // every 300 ms, until IsStop turns false. It is set back to true afterwards, so
            // something outside this method, run through DoEvents, must clear IsStop once per
            // frame. Because IsStep starts true, step mode is active as soon as TBoxOut is set.
            if (IsStep && TBoxOut != null)
            {
                for (int i = 0; i < mass.Length; i++)
                {
                    TBoxOut.Text += mass[i].ToString() + " ";
                }
                TBoxOut.Text += "\r\n";
                while (IsStop)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(300);
                }
                IsStop = true;
            }            
            // The debug log is kept newest first: the new line goes ahead of at most 1000 earlier
            // lines, so this code keeps the file at no more than 1001 lines, reading and rewriting
            // the whole file for every logged frame.
            if (Debug)
            {
                string DebagInf = DateTime.Now.ToString() + " >> ";
                for (int i = 0; i < mass.Length; i++)
                {
                    DebagInf = DebagInf + mass[i].ToString() + " ";
                }
                if (File.Exists(Application.StartupPath + "//Logs//debug_transfer.txt"))
                {
                    string[] oldLines = File.ReadAllLines(Application.StartupPath + "//Logs//debug_transfer.txt", Encoding.UTF8);
                    int kol = oldLines.Length;
                    if (oldLines.Length >= 1000) { kol = 1000; }                    
                    string[] newLines = new string[kol+1];
                    newLines[0] = DebagInf;
                    for (int i = 0; i < kol; i++)
                    {
                        newLines[i+1] = oldLines[i];
                    }
                    File.WriteAllLines(Application.StartupPath + "//Logs//debug_transfer.txt", newLines, Encoding.UTF8);
                }
                else
                {
                    string[] newLines = new string[1];
                    newLines[0] = DebagInf;
                    File.WriteAllLines(Application.StartupPath + "//Logs//debug_transfer.txt", newLines, Encoding.UTF8);
                }
            }
            return 0;
        }
        /// <summary>
        /// Отправляет обобщенную команду устройству с указанием нескольких параметров
        /// </summary>
        /// <param name="Command">Выполняемая команда</param>
        /// <param name="Id">Id устройству</param>
        /// <param name="Id_team">Id команды</param>
        /// <param name="values">массив параметров</param>
        /// <returns></returns>
        public int Opros_to(CommandInfo Command, int Id, int Id_team, int[] values)
        {
            // Builds the frames whose data are several small fields packed into two bytes by
            // MasIntToByte; only SET_Timers, SET_Sconf, SET_Pconf and SET_Pconf2 are handled.
            // Unlike the six-value overload it has no step-mode pause.
            byte cmd = (byte)Command;
            MemoryStream memstr = null;
            BinaryWriter bnw = null;
            memstr = new MemoryStream();
            bnw = new BinaryWriter(memstr);
            switch (Command)
            {
                case CommandInfo.SET_Timers:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        // Widths 1, 1, 1, 1, 2, 1 place values[0..5] at bits 0, 1, 2, 3, 4–5 and 6
                        // of the first byte, because method 1 puts earlier values in lower bits;
                        // values[6] fills the whole second byte. Values {1, 0, 1, 0, 2, 1, 30}
                        // give 1100101 in binary (101) and 30.
                        int[] MasCount = new int[6] { 1, 1, 1, 1, 2, 1 };
                        byte ByteForSend = MasIntToByte(values, MasCount, 1, 0, 6);
                        int[] MasCount1 = new int[1] { 8 };
                        byte ByteForSend1 = MasIntToByte(values, MasCount1, 1, 6, 7);
                        bnw.Write(ByteForSend);
                        bnw.Write(ByteForSend1);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)Id, (byte)Id_team, ByteForSend, ByteForSend1 };
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                case CommandInfo.SET_Sconf:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        int[] MasCount = new int[8] { 1, 2, 2, 1, 1, 1, 1, 1 };
                        // Only the first six widths are used for range 0–6, 1 + 2 + 2 + 1 + 1 + 1
                        // = 8 bits: bit 0 flying-bullet sound, bits 1–2 Slips, bits 3–4
                        // PowerSignalS, bit 5 DelayShooting, bit 6 TypeBattaryS and bit 7
                        // TypeTranportStat.
                        byte ByteForSend = MasIntToByte(values, MasCount, 1, 0, 6);
                        int[] MasCount1 = new int[4] { 1, 1, 3, 3 };
                        // The second byte holds Recoil in bit 0, FullCycleOfRecharging in bit 1,
                        // RegenerationLife in bits 2–4 and RegenerationInterval in bits 5–7.
                        byte ByteForSend1 = MasIntToByte(values, MasCount1, 1, 6, 10);
                        bnw.Write(ByteForSend);
                        bnw.Write(ByteForSend1);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)Id, (byte)Id_team, ByteForSend, ByteForSend1 };
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                case CommandInfo.SET_Pconf:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        // Widths 1, 4, 1, 1, 1 put values[0] in bit 0, values[1] in bits 1–4,
                        // values[2] in bit 5, values[3] in bit 6 and values[4] in bit 7; the
                        // second byte takes values[5] in bits 0–4 and values[6..8] in bits 5, 6
                        // and 7.
                        int[] MasCount = new int[5] { 1, 4, 1, 1, 1 };
                        byte ByteForSend = MasIntToByte(values, MasCount, 1, 0, 5);
                        int[] MasCount1 = new int[4] { 5, 1, 1, 1 };
                        byte ByteForSend1 = MasIntToByte(values, MasCount1, 1, 5, 9);
                        bnw.Write(ByteForSend);
                        bnw.Write(ByteForSend1);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)Id, (byte)Id_team, ByteForSend, ByteForSend1 };
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }
                case CommandInfo.SET_Pconf2:
                    {
                        bnw.Write(cmd);
                        bnw.Write((byte)Id);
                        bnw.Write((byte)Id_team);
                        // Four 4-bit fields, two per byte, with the lower-indexed value in the low
                        // nibble: values {3, 5, 0, 15} give 0x53 and 0xF0.
                        int[] MasCount = new int[2] { 4, 4 };
                        byte ByteForSend = MasIntToByte(values, MasCount, 1, 0, 2);
                        int[] MasCount1 = new int[2] { 4, 4 };
                        byte ByteForSend1 = MasIntToByte(values, MasCount1, 1, 2, 4);
                        bnw.Write(ByteForSend);
                        bnw.Write(ByteForSend1);
                        if (GenerationBase >= 6)
                        {
                            byte[] massbytes = new byte[5] { cmd, (byte)Id, (byte)Id_team, ByteForSend, ByteForSend1 };
                            byte Crc = CalcCrc(massbytes, 0, 5);
                            bnw.Write(Crc);
                        }
                        break;
                    }
            }
            bnw.Flush();
            byte[] mass;
            mass = memstr.ToArray();
            // Same write, failure code and newest-first debug log as the six-value overload.
            try
            {
                ComPort.Write(mass, 0, (int)mass.Length);
            }
            catch (Exception)
            {
                return -1;
            }
            if (Debug)
            {
                string DebagInf = DateTime.Now.ToString() + " >> ";
                for (int i = 0; i < mass.Length; i++)
                {
                    DebagInf = DebagInf + mass[i].ToString() + " ";
                }
                if (File.Exists(Application.StartupPath + "//Logs//debug_transfer.txt"))
                {
                    string[] oldLines = File.ReadAllLines(Application.StartupPath + "//Logs//debug_transfer.txt", Encoding.UTF8);
                    int kol = oldLines.Length;
                    if (oldLines.Length >= 1000) { kol = 1000; }
                    string[] newLines = new string[kol + 1];
                    newLines[0] = DebagInf;
                    for (int i = 0; i < kol; i++)
                    {
                        newLines[i + 1] = oldLines[i];
                    }
                    File.WriteAllLines(Application.StartupPath + "//Logs//debug_transfer.txt", newLines, Encoding.UTF8);
                }
                else
                {
                    string[] newLines = new string[1];
                    newLines[0] = DebagInf;
                    File.WriteAllLines(Application.StartupPath + "//Logs//debug_transfer.txt", newLines, Encoding.UTF8);
                }
            }
            return 0;
        }
        /// <summary>
        /// Функции перевода значений параметров в байтовое значение 
        /// </summary>
        /// <param name="values"></param>
        /// <param name="mascountbit"></param>
        /// <param name="method"></param>
        /// <param name="start_index_values"></param>
        /// <param name="finish_index_values"></param>
        /// <returns></returns>
        private byte MasIntToByte(int[] values, int[] mascountbit, int method, int start_index_values, int finish_index_values)
        {
            // Each value is cast to a byte, written in binary and cut to its last mascountbit[i]
            // digits, so only the low bits survive: 5 with width 2 becomes "01". mascountbit is
            // indexed from 0 whatever start_index_values is, and it may hold more widths than the
            // range uses.
            string st = "";
            if (method == 0)
            {
                for (int i = 0; i < finish_index_values - start_index_values; i++)
                {
                    string st1 = System.Convert.ToString((byte)values[start_index_values + i], 2);
                    st += st1.Substring(st1.Length - mascountbit[i]);
                }
                if (st.Length < 8) { for (int i = 0; i < 8 - st.Length; st += "0", i++) ; }
            }
            else
            {
                // Method 1, which every caller in this class uses, left-pads each field to its
                // width and inserts it at the front, so the first value of the range ends up in
                // the lowest bits. Leading zeros don't change the number Convert.ToInt32 reads in
                // base 2, but widths adding up past 8 bits can produce a value above 255, and then
                // Convert.ToByte throws.
                for (int i = 0; i < finish_index_values - start_index_values; i++)
                {
                    string st1 = System.Convert.ToString((byte)values[start_index_values + i], 2);
                    if (st1.Length < mascountbit[i]) { for (; st1.Length < mascountbit[i]; st1 = st1.Insert(0, "0")) ; }
                    st = st.Insert(0, st1.Substring(st1.Length - mascountbit[i]));
                }
                if (st.Length < 8) { for (int i = 0; i < 8 - st.Length; st = st.Insert(0, "0"), i++) ; }
            }
            return System.Convert.ToByte(System.Convert.ToInt32(st, 2));
        }
   
        /// <summary>
        /// Функция опроса COM-порта от устройства
        /// </summary>
        /// <param name="CurrDevice">Текущий опрашиваемый объект DeviceInfo</param>
        /// <param name="CurrComand">выполняемая команда</param>
        /// <returns>0 или -1</returns>
        private int Opros_From(DeviceInfo CurrDevice, CommandInfo CurrComand)
        {
            // Reads one reply into a 2048-byte buffer and, when it passes the checks, decodes it
            // into CurrDevice or into FrequencyBand or IdBase. Results: 0 on success, -2 when
            // nothing arrived within 150 ms, -1 for a port error or rejected reply, -3 when the
            // read threw, and -99 for a wrong To_Stats acknowledgement.
            byte[] BufToRead = new byte[2048];            
            DateTime StartWaitTime;
            BinaryReader binRead = null;
            int TempCountBytesRead = 0;
            MemoryStream memstr = new MemoryStream();
            StartWaitTime = DateTime.Now;

            try
            {
                // Polls every 5 ms; the first byte to arrive ends the wait, so the read below
                // takes whatever part of the reply is in the driver buffer at that moment.
                while (ComPort.BytesToRead <= 0)
                {
                    System.Threading.Thread.Sleep(5);
                    if (DateTime.Now - StartWaitTime >= TimeSpan.FromMilliseconds(150))
                    { return -2; }
                }
            }
            catch (Exception)
            {
                return -1;
            }
            try
            {
                // At most 2048 bytes are taken; anything beyond stays in the port buffer for the
                // next reader.
                int readbuf = ComPort.BytesToRead;
                if (ComPort.BytesToRead > 2048) { readbuf = 2048; }
                TempCountBytesRead = ComPort.Read(BufToRead, 0, readbuf);
            }
            catch (Exception)
            {
                // After a failed read the rest of the line is drained and both port buffers
                // discarded before -3 is returned.
                ClearBufferWaiting(TempCountBytesRead, BufToRead); return -3;
            } 

            binRead = new BinaryReader(new MemoryStream(BufToRead));

            // The To_Stats acknowledgement is four fixed bytes, 0x63 and then three 8 bytes,
            // checked before any framing logic; anything else gives -99.
            if (CurrComand == CommandInfo.To_Stats)
            {
                byte[] massbytes = binRead.ReadBytes(4);
                if ((massbytes[0] != 0x63) || (massbytes[1] != 8) || (massbytes[2] != 8) || (massbytes[3] != 8))
                { return -99; }
                return 0;
            }
            // Only the pre-generation-6 branch below uses this: such replies are three bytes, two
            // data bytes and their XOR.
            int CountByteToread = 3;
            byte[] mas1;
            if (GenerationBase >= 6)
            {
                // Leading 0xFF bytes are counted so they can be skipped; a valid reply after them
                // is exactly five bytes, so two leading 0xFF bytes give a TempCountBytesRead of 7.
                int is_start_device = 0;
                for (int j = 0; j < BufToRead.Length; j++)
                {
                    if (BufToRead[j] == 0xFF)
                    {
                        is_start_device++;
                    }
                    else
                    {
                        break;
                    }
                }
                // A longer read is rejected except for the band and base-Id queries, and a shorter
                // one except for GET_ID_base; each rejection drains and discards the port buffers
                // first.
                if (TempCountBytesRead > (is_start_device + 5))
                {
                    switch (CurrComand)
                    {
                        case CommandInfo.GET_Diapazon:
                            {
                                break;
                            }
                        case CommandInfo.GET_ID_base:
                            {
                                break;
                            }
                        default:
                            {
                                ClearBufferWaiting(TempCountBytesRead, BufToRead);
                                return -1;
                            }
                    }
                }
                if ((TempCountBytesRead < (is_start_device + 5)) && (CurrComand != CommandInfo.GET_ID_base))
                {
                    ClearBufferWaiting(TempCountBytesRead, BufToRead);
                    return -1;
                }
                if (is_start_device > 0)
                { binRead.ReadBytes(is_start_device); }
                // mas1 takes the Id byte, two data bytes and the checksum; except for the ID
                // queries, the Id byte must equal CurrDevice.Id, so a reply from another device is
                // discarded.
                mas1 = binRead.ReadBytes(4);

                if (CurrDevice != null)
                {
                    if (((CurrComand != CommandInfo.GET_ID) && (CurrComand != CommandInfo.GET_ID_OD)) && (mas1[0] != CurrDevice.Id))
                    {
                        ClearBufferWaiting(TempCountBytesRead, BufToRead);
                        return -1;
                    }
                }                
                // CalcCrc(mas1, 1, 3) treats 3 as an end index, so it XORs only mas1[1] and
                // mas1[2] and compares the result with mas1[3]: data 0x12 and 0x34 need checksum
                // 0x26. The band and base-Id replies skip this check.
                if ((CalcCrc(mas1, 1, 3) != mas1[3]) && (CurrComand != CommandInfo.GET_Diapazon) && (CurrComand != CommandInfo.GET_ID_base))
                {
                    ClearBufferWaiting(TempCountBytesRead, BufToRead);
                    return -1;
                }
                // Moves to the byte after the Id so the decoders start at the first data byte;
                // when the buffer doesn't begin with 0xFF the leading count is zero, so both
                // branches give position 1 + is_start_device.
                if (BufToRead[0] == 0xFF)
                { binRead.BaseStream.Position = 1 + 0 + is_start_device; }
                else
                { binRead.BaseStream.Position = 0 + 1; }
            }
            else
            {
                // Older bases send three bytes whose first two XOR to the third, and a band reply
                // must repeat the same byte twice; the stream is reset to 0, so decoders start at
                // the first byte.
                mas1 = binRead.ReadBytes(CountByteToread);
                if (mas1.Length != CountByteToread) { return -1; }
                if (!CheckCrc(mas1) && (CurrComand != CommandInfo.GET_Diapazon))
                { return -1; }
                if ((CurrComand == CommandInfo.GET_Diapazon) && (mas1[2] != mas1[1]))
                { return -1; }
                binRead.BaseStream.Position = 0;
            }            
            switch (CurrComand)
            {
                case CommandInfo.GET_Serial:
                    {
                        // Reads four bytes as a little-endian serial number.
                        CurrDevice.Serial = (int)binRead.ReadUInt32();
                        break;
                    }
                case CommandInfo.GET_VERSION:
                    {
                        // GameMode is bit 4 of ConfByte: the byte is written as eight binary
                        // digits, most significant first, and character 3 is taken, so ConfByte
                        // 0x10 gives "00010000" and GameMode 1.
                        CurrDevice.Version = binRead.ReadByte();
                        CurrDevice.ConfByte = (int)binRead.ReadByte();
                        string TempMasConfig = System.Convert.ToString((byte)CurrDevice.ConfByte, 2);
                        while (TempMasConfig.Length < 8) { TempMasConfig = TempMasConfig.Insert(0, "0"); }
                        CurrDevice.GameMode = Convert.ToInt32(TempMasConfig[3].ToString());
                        break;
                    }
                case CommandInfo.GET_HOLDER:
                    {
                        CurrDevice.CountHolder = binRead.ReadByte(); CurrDevice.CountBullets = binRead.ReadByte();
                        break;
                    }
                case CommandInfo.GET_ID_Team:
                    {
                        CurrDevice.Id_Team = (int)binRead.ReadByte(); CurrDevice.HitLose = (int)binRead.ReadByte();
                        break;
                    }
                case CommandInfo.GET_KILLER:
                    {
                        CurrDevice.Id_Killer = (int)binRead.ReadByte(); CurrDevice.Id_Killer_Team = (int)binRead.ReadByte();
                        break;
                    }
                case CommandInfo.GET_HIT:
                    {
                        CurrDevice.HitsToDeath = (int)binRead.ReadByte(); CurrDevice.Hits = (int)binRead.ReadByte();
                        break;
                    }
                case CommandInfo.GET_SYGNAL:
                    {
                        // TimeShock is the first byte; the low nibble of the second byte is
                        // TurnCount and its high nibble TimeReload, so 0x35 gives TurnCount 5 and
                        // TimeReload 3.
                        CurrDevice.TimeShock = (int)binRead.ReadByte();
                        byte TempByte = binRead.ReadByte();
                        byte ByteForSend = (byte)(TempByte << 4);
                        ByteForSend >>= 4; 
                        CurrDevice.TurnCount = (int)ByteForSend;
                        CurrDevice.TimeReload = (int)((byte)(TempByte >> 4));
                        break;
                    }
                case CommandInfo.GET_POWER:
                    {
                        // The first byte splits into bit pairs: Power in bits 0–1, BatteryLevel_s
                        // in 2–3, RecoveryAfterResuscitation in 4–5 and TimeOffWithoutABandage in
                        // 6–7, so 0x9B (10 01 10 11) gives 3, 2, 1 and 2. The second byte is
                        // Version_firmware, which other methods use to decide whether Sconf and
                        // Pconf are sent.
                        byte TempByte = binRead.ReadByte();
                        byte ByteForSend = (byte)(TempByte << 6);
                        ByteForSend >>= 6; CurrDevice.Power = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 4);
                        ByteForSend >>= 6; 
                        CurrDevice.BatteryLevel_s = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 2);
                        ByteForSend >>= 6; 
                        CurrDevice.RecoveryAfterResuscitation = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte >> 6);
                        CurrDevice.TimeOffWithoutABandage = (int)ByteForSend;
                        CurrDevice.Version_firmware = (int)binRead.ReadByte();
                        break;
                    }
                case CommandInfo.GET_ID: case CommandInfo.GET_ID_OD:
                    {
                        // GET_ID yields the Id and a type byte that is stored both as TDevice and
                        // as GroupForMultiGamer; the SET_ID check in SetDeviceConfg compares this
                        // group value with the requested one.
                        CurrDevice.Id = (int)binRead.ReadByte(); CurrDevice.TDevice = (int)binRead.ReadByte();                            

                        CurrDevice.GroupForMultiGamer = CurrDevice.TDevice;                            
                        break;
                    }
                case CommandInfo.GET_SP_TN:
                    {
                        // Two bytes read as a little-endian unsigned 16-bit value.
                        CurrDevice.TimeAuto = (int)binRead.ReadUInt16();
                        break;
                    }
                case CommandInfo.GET_Timers:
                    {
                        // Mirrors the SET_Timers packing: bits 0, 1, 2 and 3 are single flags,
                        // bits 4–5 RavenIndication, bit 6 HandSensor, and the second byte
                        // TimerRespawn.
                        byte TempByte = binRead.ReadByte();
                        byte ByteForSend = (byte)(TempByte << 7);
                        ByteForSend >>= 7; CurrDevice.feedback2 = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 6);
                        ByteForSend >>= 7; CurrDevice.Zombie_S = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 5);
                        ByteForSend >>= 7; CurrDevice.zombie_death = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 4);
                        ByteForSend >>= 7; CurrDevice.is_TimeShockHitInTheGun = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 2);
                        ByteForSend >>= 6; CurrDevice.RavenIndication = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 1);
                        ByteForSend >>= 7; CurrDevice.HandSensor = (int)ByteForSend;
                        CurrDevice.TimerRespawn = (int)binRead.ReadByte();
                        break;
                    }
                case CommandInfo.GET_Shock:
                    {
                        // First byte: TimeKill in the upper six bits and BatteryLevel_p in the
                        // lower two, so 0x29 gives TimeKill 10 and BatteryLevel_p 1. Second byte:
                        // TimeInvulnerability in the upper seven bits and SecureProtocol in bit 0.
                        byte TempByte = binRead.ReadByte();
                        byte ByteForSend = (byte)(TempByte >> 2);                            
                        CurrDevice.TimeKill = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 6);
                        ByteForSend >>= 6; CurrDevice.BatteryLevel_p = (int)ByteForSend;
                        TempByte = binRead.ReadByte();
                        ByteForSend = (byte)(TempByte >> 1);
                        CurrDevice.TimeInvulnerability = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 7);
                        ByteForSend >>= 7; CurrDevice.SecureProtocol = (int)ByteForSend;
                        break;
                    }
                case CommandInfo.GET_Milage:
                    {
                        // A failed conversion shows a message box with the two raw bytes and
                        // stores -1.
                        byte[] Bmass = binRead.ReadBytes(2);
                        try
                        {
                            CurrDevice.Milage = System.BitConverter.ToInt16(Bmass, 0);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Ошибка получения пробега. " + Convert.ToString((int)Bmass[0]) + ", " + Convert.ToString((int)Bmass[1]), "Ошибка");
                            CurrDevice.Milage = -1; 
                        }
                        break;
                    }
                case CommandInfo.GET_Diapazon:
                    {
                        // Both bytes are read and one subtracted from each, the second overwriting
                        // the first, so FrequencyBand ends as the second byte minus one, matching
                        // the +1 offset that SET_DiapazonBase adds.
                        FrequencyBand = binRead.ReadByte()-1;
                        FrequencyBand = binRead.ReadByte()-1;
                        break;
                    }
                case CommandInfo.GET_ID_base:
                    {
                        IdBase = (int)binRead.ReadByte();
                        break;
                    }
                case CommandInfo.GET_Repeater:
                    {
                        // OpDevConf is replaced by a new list on every reply, so it holds only the
                        // latest one: one byte for the repeater, two for the option-device
                        // queries, which GetOptionDeviceConfig reads by index.
                        CurrDevice.OpDevConf = new ArrayList();
                        CurrDevice.OpDevConf.Add((int)binRead.ReadByte());
                        break;
                    }
                case CommandInfo.GET_DDP1: case CommandInfo.GET_DDP2: case CommandInfo.GET_DDP3: case CommandInfo.GET_DDP4: case CommandInfo.GET_DDP5:
                    {
                        CurrDevice.OpDevConf = new ArrayList();
                        CurrDevice.OpDevConf.Add((int)binRead.ReadByte());
                        CurrDevice.OpDevConf.Add((int)binRead.ReadByte());
                        if ((CurrComand == CommandInfo.GET_DDP1) && (((int)CurrDevice.OpDevConf[0] == 1) || ((int)CurrDevice.OpDevConf[0] == 2)))
                        {
                            break;
                        }
                        break;
                    }
                case CommandInfo.GET_Sconf:
                    {
                        // Mirrors the SET_Sconf packing: first byte bit 0 flying-bullet sound,
                        // bits 1–2 Slips, bits 3–4 PowerSignalS, bit 5 DelayShooting, bit 6
                        // TypeBattaryS, bit 7 TypeTranportStat; second byte bit 0 Recoil, bit 1
                        // FullCycleOfRecharging, bits 2–4 RegenerationLife, bits 5–7
                        // RegenerationInterval.
                        byte TempByte = binRead.ReadByte();
                        byte ByteForSend = (byte)(TempByte << 7);
                        ByteForSend >>= 7; CurrDevice.theSoundOfAFlyingBullet = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 5);
                        ByteForSend >>= 6; CurrDevice.Slips = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 3);
                        ByteForSend >>= 6; CurrDevice.PowerSignalS = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 2);
                        ByteForSend >>= 7; CurrDevice.DelayShooting = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 1);
                        ByteForSend >>= 7; CurrDevice.TypeBattaryS = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte >> 7);
                        CurrDevice.TypeTranportStat = (int)ByteForSend;

                        TempByte = binRead.ReadByte();
                        ByteForSend = (byte)(TempByte << 7);
                        ByteForSend >>= 7; CurrDevice.Recoil = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 6);
                        ByteForSend >>= 7; CurrDevice.FullCycleOfRecharging = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 3);
                        ByteForSend >>= 5; CurrDevice.RegenerationLife = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte >> 5);
                        CurrDevice.RegenerationInterval = (int)ByteForSend;
                        break;
                    }
                case CommandInfo.GET_Pconf:
                    {
                        // Bits 1–4 of the first byte carry Version_firmware_P, which SET_Pconf
                        // sends as zeros; bits 0, 5 and 7 hold the settings SET_Pconf writes. The
                        // second byte gives ReleasePriority in bits 0–4, RGBregim in bit 5,
                        // Zombie_P in bit 6 and TypeVibro in bit 7.
                        byte TempByte = binRead.ReadByte();
                        byte ByteForSend = (byte)(TempByte << 7);
                        ByteForSend >>= 7; CurrDevice.VibrationFlyingBullets = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 3);
                        ByteForSend >>= 4; CurrDevice.Version_firmware_P = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte << 2);
                        ByteForSend >>= 7; CurrDevice.is_VibrationBandagesOff = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte >> 7);
                        CurrDevice.TypeBattaryP = (int)ByteForSend;

                        TempByte = binRead.ReadByte();
                        ByteForSend = (byte)(TempByte << 3);
                        ByteForSend >>= 3; int Temp = System.Convert.ToInt32(ByteForSend);
                        CurrDevice.ReleasePriority = Temp;
                        ByteForSend = (byte)(TempByte << 1);
                        ByteForSend >>= 7; CurrDevice.Zombie_P = System.Convert.ToInt32(ByteForSend);
                        ByteForSend = (byte)(TempByte << 2);
                        ByteForSend >>= 7; CurrDevice.RGBregim = System.Convert.ToInt32(ByteForSend);
                        ByteForSend = (byte)(TempByte >> 7);
                        CurrDevice.TypeVibro = System.Convert.ToInt32(ByteForSend);
                        break;
                    }
                case CommandInfo.GET_Pconf2:
                    {
                        // Low nibble first, mirroring SET_Pconf2: byte 0x53 gives
                        // DamageCoefficient1 = 3 and DamageCoefficient2 = 5.
                        byte TempByte = binRead.ReadByte();
                        byte ByteForSend = (byte)(TempByte << 4);
                        ByteForSend >>= 4; CurrDevice.DamageCoefficient1 = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte >> 4);
                        CurrDevice.DamageCoefficient2 = (int)ByteForSend;
                        TempByte = binRead.ReadByte();
                        ByteForSend = (byte)(TempByte << 4);
                        ByteForSend >>= 4; CurrDevice.DamageCoefficient3 = (int)ByteForSend;
                        ByteForSend = (byte)(TempByte >> 4);
                        CurrDevice.DamageCoefficient4 = (int)ByteForSend;
                        break;
                    }
                case CommandInfo.ClearStats:
                    {
                        // The clear counts as confirmed only for the byte pair 0x19, 0; anything
                        // else sets ClearStats to -1.
                        byte TempByte = binRead.ReadByte();
                        byte Byte1 = (byte)TempByte;
                        TempByte = binRead.ReadByte();
                        int Byte2 = TempByte;
                        if ((Byte1 == 0x19) && (Byte2 == 0))
                        {
                            CurrDevice.ClearStats = 1;
                        }
                        else
                        {
                            CurrDevice.ClearStats = -1;
                        }
                        break;
                    }
                case CommandInfo.GET_TYPE_TC:
                    {
                        break;
                    }
                case CommandInfo.Life:
                    {
                        break;
                    }
                case CommandInfo.Hit:
                    {
                        break;
                    }
                case CommandInfo.FIRE:
                    {
                        break;
                    }
                case CommandInfo.GET_INDICATE:
                    {
                        break;
                    }
                case CommandInfo.Get_DateProduction:
                    {
                        break;
                    }
                case (CommandInfo.GET_SerialOD):
                    {
                        break;
                    }
                case CommandInfo.KillGamer:
                    {
                        break;
                    }
                case CommandInfo.RevivalGamer:
                    {
                        break;
                    }
            }
            
            // Every accepted reply is appended to testinfo, with a device line when CurrDevice is
            // set; this class only appends to it, so it grows for as long as the object lives.
            try
            {
                if (CurrDevice != null)
                {
                    testinfo += "Текущий device: " + CurrDevice.Serial + ". Текущая команда: " + CurrComand + ". Дата: " + DateTime.Now.ToString() + "\r\n";
                }
            }
            catch (Exception) { }
            for (int i = 0; i < mas1.Length; i++)
            {
                testinfo += mas1[i].ToString() + " ";
            }
            testinfo += "\r\n";

            // Only the three or four bytes in mas1 are logged, not the whole buffer, into the same
            // newest-first file as the sent frames.
            if (Debug)
            {
                string DebagInf = DateTime.Now.ToString() + " >> ";
                for (int i = 0; i < mas1.Length; i++)
                {
                    DebagInf = DebagInf + mas1[i].ToString() + " ";
                }
                if (File.Exists(Application.StartupPath + "//Logs//debug_transfer.txt"))
                {
                    string[] History = File.ReadAllLines(Application.StartupPath + "//Logs//debug_transfer.txt", Encoding.UTF8);
                    int kol = History.Length;
                    if (History.Length >= 1000) { kol = 1000; }
                    string[] HistoryNew = new string[kol + 1];
                    HistoryNew[0] = DebagInf;
                    for (int i = 0; i < kol; i++)
                    {
                        HistoryNew[i + 1] = History[i];
                    }
                    File.WriteAllLines(Application.StartupPath + "//Logs//debug_transfer.txt", HistoryNew, Encoding.UTF8);
                }
                else
                {
                    string[] History = new string[1];
                    History[0] = DebagInf;
                    File.WriteAllLines(Application.StartupPath + "//Logs//debug_transfer.txt", History, Encoding.UTF8);
                }
            }            
            return 0;
        }
        /// <summary>
        /// Отправляет трансляции команду, заставляющую ее передавать статистику выстрелов
        /// </summary>
        /// <returns></returns>
        public int To_Stats()
        {            
            // The acknowledgement is read after a 200 ms pause; -3 means the request couldn't be
            // written, otherwise the reader's code comes back: 0 for the expected bytes, -99 for
            // wrong ones, -2 for silence.
            int ErrSetT = Opros_to(CommandInfo.To_Stats, 0, 0, 0, 0, 0);
            System.Threading.Thread.Sleep(200);
            if (ErrSetT < 0) { return -3; }
            int Err = Opros_From(null, CommandInfo.To_Stats);
            System.Threading.Thread.Sleep(IntervalGet);
            return Err;
        }
        /// <summary>
        /// Очищает буфер в случае ошибки чтения
        /// </summary>
        /// <param name="TempCountBytesRead"></param>
        /// <param name="PredBufToRead"></param>
        private void ClearBufferWaiting(int TempCountBytesRead, byte[] PredBufToRead)
        {
            // Keeps reading for up to 20 rounds of 20 ms and stops early after three empty rounds
            // in a row, so it returns once the line has been quiet for about 60 ms, or after
            // roughly 400 ms plus read time. Whatever arrived is thrown away, and both port
            // buffers are emptied so the next exchange starts with nothing pending.
            byte[] BufToRead1 = new byte[1024];
            int TempCountBytesRead1 = TempCountBytesRead;
            if ((TempCountBytesRead > 0) && (PredBufToRead[TempCountBytesRead - 1] == 0xFF))
            { TempCountBytesRead1--; }
            int cn = 0;
            for (int i = 0; i < 20; i++)
            {
                System.Threading.Thread.Sleep(20);
                int TempCountBytesRead2 = ComPort.Read(BufToRead1, 0, Math.Min(ComPort.BytesToRead, BufToRead1.Length));
                if (TempCountBytesRead2 > 0)
                {
                    if (BufToRead1[TempCountBytesRead2 - 1] == 0xFF)
                    { TempCountBytesRead1 = TempCountBytesRead1 + TempCountBytesRead2 - 1; }
                    else
                    { TempCountBytesRead1 = TempCountBytesRead1 + TempCountBytesRead2; }
                }
                if (TempCountBytesRead2 > 0) { cn = 0; }
                else { cn++; }
                if (cn >= 3) { break; }
            }
            ComPort.DiscardInBuffer();
            ComPort.DiscardOutBuffer();
        }
        /// <summary>
        /// Читает из трансляции список серийных номеров устройств
        /// </summary>
        /// <param name="MassDevices"> ArrayList приемных устройств</param>
        /// <param name="type_device">тип запрашиваемого устройства</param>
        /// <returns>1 или отрицательный код ошибки</returns>
        private int Opros_From_Get_Devices(ArrayList MassDevices, int type_device)
        {
            // Parses the receiver list: an optional leading 0xFF, marker byte 3, a length (one
            // byte before generation 7, two bytes little-endian from 7 on), that many payload
            // bytes, then an XOR checksum. Returns 1 on success, -2 on timeout or short payload,
            // -1 on a port error, -3 on a read error, -5 on a wrong marker and -4 on a checksum
            // mismatch.
            byte[] BufToRead = new byte[1024];            
            DateTime StartWaitTime;
            BinaryReader binRead = null;
            MemoryStream memstr = new MemoryStream();
            StartWaitTime = DateTime.Now;
            
            try
            {
                // The wait ends as soon as any byte is pending, and the read below takes
                // everything pending at that moment.
                while (ComPort.BytesToRead <= 0)
                {
                    System.Threading.Thread.Sleep(5);
                    if (DateTime.Now - StartWaitTime >= TimeSpan.FromMilliseconds(350))
                    { return -2; }
                }
            }
            catch (Exception)
            {
                return -1;
            }

            try
            {
                // With more than 1024 bytes pending this Read throws, since the count passed
                // exceeds the buffer; that case discards the input buffer and returns -3.
                ComPort.Read(BufToRead, 0, ComPort.BytesToRead);                                               

            }
            catch (Exception)
            {
                ComPort.DiscardInBuffer();
                return -3;
            }
            binRead = new BinaryReader(new MemoryStream(BufToRead));
            byte kol, last;

            #region Случай когда в начале пришло несколько байт 0xff
            // Only one leading 0xFF is skipped; a second one fails the marker test.
            byte info = binRead.ReadByte();
            if (info == 0xff)
            {
                info = binRead.ReadByte();
            }
            if (info != 3) { return -5; }
            #endregion

            
            int kol1 = 0;
            if (GenerationBase < 7)
            {
                kol1 = binRead.ReadByte();
            }
            else
            {
                // Two-byte length, low byte first: 0x2D, 0x00 means 45 payload bytes, that is 15
                // serial numbers.
                byte[] mass1 = binRead.ReadBytes(2);
                kol1 = mass1[1];
                kol1 <<= 8;
                kol1 += mass1[0];
            }            
            byte[] mass = binRead.ReadBytes(kol1);

            if (mass.Length != kol1) { return -2; }
            // The checksum covers the marker, the length bytes and the payload, starting after any
            // leading 0xFF: for a pre-7 frame 03 03 01 02 03 the XOR is 0, so the next byte must
            // be 00.
            int st = (BufToRead[0] == 0xff) ? 1 : 0;
            kol = BufToRead[st];
            if (GenerationBase < 7)
            {
                for (int i = st + 1; i < (kol1 + 2 + st); i++) { kol ^= BufToRead[i]; }
            }
            else
            {
                for (int i = st + 1; i < (kol1 + 3 + st); i++) { kol ^= BufToRead[i]; }
            }
            last = binRead.ReadByte();
            if (kol != last) { return -4; }
            // Each three payload bytes form a big-endian 24-bit serial, so 01 02 03 gives 66051;
            // the base's FrequencyBand is copied onto each device unless it is 0.
            for (int i = 0; i < mass.Length; i += 3)
            {
                if (type_device == 0)
                {
                    DeviceInfo dev = new DeviceInfo();
                    dev.Serial = mass[i]; dev.Serial <<= 8; dev.Serial += mass[i + 1]; dev.Serial <<= 8; dev.Serial += mass[i + 2];
                    if (FrequencyBand != 0) { dev.FrequencyBand = FrequencyBand; }
                    MassDevices.Add(dev);
                }
                else
                {
                    OptionDeviceInfo dev = new OptionDeviceInfo();
                    dev.Serial = mass[i]; dev.Serial <<= 8; dev.Serial += mass[i + 1]; dev.Serial <<= 8; dev.Serial += mass[i + 2];
                    if (FrequencyBand != 0) { dev.FrequencyBand = FrequencyBand; }
                    MassDevices.Add(dev);
                }
            }
            return 1;
        }
        /// <summary>
        /// Читает пакеты статистики, пришедшие от трансляции
        /// </summary>
        /// <param name="MassPackets">ArrayList всех пакетов</param>
        /// <param name="labtrans"></param>
        /// <returns></returns>
        public int Opros_from_stats(ArrayList MassPackets, int labtrans)
        {
            // Reads one batch of statistics records, each 18 bytes starting with 0xA5 and followed
            // by a 0xFF separator, and appends the decoded PacketInfo objects to MassPackets.
            // AllPacket, count_bytes_packet1 and is_packet_ok carry a record split across two
            // reads from one call to the next. Returns -2 when nothing arrives within 50 ms, -1 on
            // a port error, and 0 otherwise, including for reads it rejects.
            byte[] BufToRead;
            DateTime StartWaitTime;
            BinaryReader binRead = null;
            int TempCountBytesRead = 0;
            MemoryStream memstr = new MemoryStream();
            StartWaitTime = DateTime.Now;

            try
            {
                while (ComPort.BytesToRead <= 0)
                {
                    System.Threading.Thread.Sleep(5);
                    if (DateTime.Now - StartWaitTime >= TimeSpan.FromMilliseconds(50))
                    { return -2; }
                }
            }
            catch (Exception)
            {
                return -1;
            }
            try
            {
                // The buffer is at least 1024 bytes, or 18 bytes longer than the pending data when
                // that is larger, so for a large read IntegrityCheck's look-ahead to i + 18 stays
                // inside the array.
                int w=ComPort.BytesToRead;
                int r = w;
                if (w < 1024) { r = 1024; } else { r = r+18; }
                BufToRead = new byte[r];
                TempCountBytesRead = ComPort.Read(BufToRead, 0, w);                                               
                
            }
            catch (Exception)
            {
                return 0;
            }

            // IntegrityCheck gives 0 when the data is whole 19-byte units, and then the buffer is
            // decoded directly; -1 sends it through the fragment handling below.
            int k = IntegrityCheck(BufToRead, TempCountBytesRead);
            int i = 0;
            if (k == -1)
            {
                // A broken read starting with 0xA5 is taken as the first part of a split batch: it
                // is copied into a new AllPacket (4 KB, or 40 KB when more than 1024 bytes came
                // in), its length saved and is_packet_ok set, and nothing is decoded yet.
                if (BufToRead[i] == 0xA5)
                {
                    is_packet_ok = 1;
                    int temp = 1024 * 4;
                    if (TempCountBytesRead >1024) { temp = 1024 * 40; }
                    AllPacket = new byte[temp];
                    i = 0;
                    for (; i < TempCountBytesRead; i++)
                    {
                        AllPacket[i] = BufToRead[i];
                    }
                    count_bytes_packet1 = TempCountBytesRead;
                    return 0;
                }

                // With a fragment pending, k2 counts the bytes of its last record from its final
                // 0xA5 to the end, and l_start_k is the position just after the first 0xFF (or
                // 0xFF pair) in the first 19 bytes of the new read. The parts belong together when
                // these add up to 19: 11 stored bytes and a separator at index 7 give 11 + 8 = 19.
                if (is_packet_ok == 1)
                {
                    int k2 = 0;
                    i = 0;
                    for (; i < count_bytes_packet1; i++)
                    {
                        if (AllPacket[i] == 0xA5)
                        {
                            k2 = 0;
                            k2++;
                        }
                        else
                        {
                            k2++;
                        }
                    }
                    int l_start_k = 0;
                    i = 0;
                    for (; i < 19; i++)
                    {
                        if (BufToRead[i] == 0xFF)
                        {
                            if (BufToRead[i + 1] == 0XFF)
                            {
                                l_start_k = i + 2;
                                break;
                            }
                            else
                            {
                                l_start_k = i + 1;
                                break;
                            }
                        }
                    }

                    // The new bytes are appended after the fragment. If the joined data passes
                    // IntegrityCheck it replaces BufToRead, with AllPacket zeroed as it is copied,
                    // and decoding continues below; otherwise the longer fragment is kept for the
                    // next call.
                    if ((k2 + l_start_k) == 19)
                    {
                        i = 0;
                        i = 0;
                        for (; i < TempCountBytesRead; i++)
                        {
                            AllPacket[count_bytes_packet1 + i]= BufToRead[i];
                        }

                        if (IntegrityCheck(AllPacket, TempCountBytesRead + count_bytes_packet1) == 0)
                        {
                            BufToRead = new byte[TempCountBytesRead + count_bytes_packet1];
                            i = 0;
                            for (; i < TempCountBytesRead + count_bytes_packet1; i++)
                            {
                                BufToRead[i] = AllPacket[i];
                                AllPacket[i] = 0;
                            }
                            is_packet_ok = 0;
                            count_bytes_packet1 = 0;
                        }
                        else
                        {
                            is_packet_ok = 1;
                            count_bytes_packet1 = TempCountBytesRead + count_bytes_packet1;
                            return 0;
                        }
                    }
                    else
                    {
                        // When the parts don't line up, both buffers are added to Errors and the
                        // raw read to AllMassPackets, and the fragment state is reset.
                        Errors.Add(BufToRead);
                        Errors.Add(AllPacket.Clone());
                        AllMassPackets.Add(BufToRead);
                        is_packet_ok = 0;
                        count_bytes_packet1 = 0;
                        i = 0;
                        for (; i < AllPacket.Length; i++)
                        {
                            AllPacket[i] = 0;
                        }
                        return 0;
                    }
                }
                else
                {
                    // A broken read with no fragment pending is recorded the same way and dropped;
                    // AllPacket can still be null here if no fragment was ever stored.
                    Errors.Add(BufToRead);
                    Errors.Add(AllPacket);
                    AllMassPackets.Add(BufToRead);
                    is_packet_ok = 0;
                    count_bytes_packet1 = 0;
                    if (AllPacket != null)
                    {
                        i = 0;
                        for (; i < AllPacket.Length; i++)
                        {
                            AllPacket[i] = 0;
                        }
                    }
                    return 0;
                }
            }
            // Every batch that reaches decoding is also kept raw in AllMassPackets.
            AllMassPackets.Add(BufToRead);
            binRead = new BinaryReader(new MemoryStream(BufToRead));
            byte[] mass1;
            byte temp1, temp2, temp3;
            PacketInfo CurrPacket;
            // The batch is consumed in 18-byte records; a record that doesn't start with 0xA5,
            // such as the zero padding at the end of the buffer, is skipped without a separator
            // being read.
            while (binRead.BaseStream.Position < binRead.BaseStream.Length)
            {                
                mass1 = binRead.ReadBytes(18);
                if (mass1[0] != 0xa5) { continue; }
                temp1 = mass1[0];
                // A record's checksum is the XOR of its first 17 bytes, compared with byte 17; on
                // a mismatch the buffers go to Errors and the record is skipped.
                for (int i1 = 1; i1 < (mass1.Length - 1); i1++) { temp1 ^= mass1[i1]; }
                temp2 = mass1[mass1.Length - 1];
                if (temp1 != temp2)
                {
                    Errors.Add(BufToRead);
                    Errors.Add(AllPacket);
                    continue;
                }
                CurrPacket = new PacketInfo();
                // After the device Id, bytes 2–15 are two events of seven bytes each: event or
                // killer, value, hour byte, minutes, seconds, hits to death and hits. The raw hour
                // bytes are kept too, and ConfirmationPacket echoes them back unchanged.
                CurrPacket.Id_device_1 = mass1[1];
                CurrPacket.EventOrKiller_1 = mass1[2];
                CurrPacket.Value_1 = mass1[3];                
                CurrPacket.bytehour1 = mass1[4];
                // When bit 7 of the hour byte is set, bits 5–6 hold the killer's team and the hour
                // comes from lower bits; otherwise the whole byte is the hour and idteam_killer1
                // is -1.
                temp1 = (byte)(mass1[4] >> 7);
                if (temp1 == 1)
                {
                    temp3 = (byte)(mass1[4] << 1);
                    temp3 >>= 6;
                    CurrPacket.idteam_killer1 = temp3;
                    temp3 = (byte)(mass1[4] << 3);
                    temp3 >>= 5;
                    CurrPacket.Time_hour_1 = temp3;
                }
                else
                {
                    CurrPacket.Time_hour_1 = mass1[4];
                    CurrPacket.idteam_killer1 = -1;
                }
                CurrPacket.Time_min_1 = mass1[5];
                CurrPacket.Time_sec_1 = mass1[6];
                CurrPacket.Hits_to_death_1 = mass1[7];
                CurrPacket.Hits_1 = mass1[8];
                CurrPacket.EventOrKiller_2 = mass1[9];
                CurrPacket.Value_2 = mass1[10];
                CurrPacket.bytehour2 = mass1[11];
                // The same flag in the second event's hour byte decides idteam_killer2.
                temp1 = (byte)(mass1[11] >> 7);
                if (temp1 == 1)
                {
                    temp3 = (byte)(mass1[11] << 1);
                    temp3 >>= 6;
                    CurrPacket.idteam_killer2 = temp3;
                    temp3 = (byte)(mass1[11] << 3);
                    temp3 >>= 3;
                    CurrPacket.Time_hour_2 = temp3;
                }
                else
                {
                    CurrPacket.Time_hour_2 = mass1[11];
                    CurrPacket.idteam_killer2 = -1;
                }
                CurrPacket.Time_min_2 = mass1[12];
                CurrPacket.Time_sec_2 = mass1[13];
                CurrPacket.Hits_to_death_2 = mass1[14];
                CurrPacket.Hits_2 = mass1[15];
                // Byte 16 with bit 7 set gives how_many_packets_left in its low seven bits and no
                // battery data (both -1). Otherwise bit 4 set marks Battery_p as -1, else
                // Battery_p is bits 2–3, and Battery_s is bits 0–1; 0x0E gives Battery_p 3 and
                // Battery_s 2.
                temp3 = mass1[16];
                temp1 = (byte)(temp3 >> 7);
                if (temp1 == 1)
                {
                    temp1 = (byte)((byte)(temp3 << 1));
                    temp1 >>= 1;
                    CurrPacket.how_many_packets_left = temp1;
                    CurrPacket.Battery_p = -1;
                    CurrPacket.Battery_s = -1;
                }
                else
                {
                    temp1 = (byte)((byte)(temp3 << 3));
                    temp1 >>= 7;
                    if (temp1 == 1)
                    {
                        CurrPacket.Battery_p = -1;
                    }
                    else
                    {
                        temp1 = (byte)((byte)(temp3 << 4));
                        temp3 = (byte)(temp1 >> 6);
                        CurrPacket.Battery_p = temp3;
                    }
                    temp3 = (byte)mass1[16];
                    temp1 = (byte)(temp3 << 6);
                    temp1 >>= 6;
                    CurrPacket.Battery_s = temp1;
                }
                // labtrans is stored only when it is 0 or more, so -1 leaves the PacketInfo
                // default.
                if (labtrans > -1) { CurrPacket.labtrans = labtrans; }                
                MassPackets.Add(CurrPacket);
                // Consumes the separator byte after each checked record.
                temp1 = binRead.ReadByte();
            }
            return 0;
        }
        /// <summary>
        /// Проверка целостности данных в пакете
        /// </summary>
        /// <param name="BufToRead">массив байт полученных</param>
        /// <param name="TempCountBytesRead">Кол-во байт пришедших</param>
        /// <returns></returns>
        public int IntegrityCheck(byte[] BufToRead, int TempCountBytesRead)
        {
            // Walks the data in 19-byte steps, each needing 0xA5 at its start and 0xFF 18 bytes
            // later; the first failure gives -1. A 19-byte buffer starting with 0xA5 passes even
            // without the trailing 0xFF, and a count of 0 gives 0. The array must reach at least
            // 18 bytes past the start of each step.
            int k = 0;
            int i = 0;
            for (; i < TempCountBytesRead; )
            {
                if ((BufToRead[i] == 0xA5) && (BufToRead[i + 18] == 0xFF))
                {
                    i += 19;
                }
                else
                {
                    if ((BufToRead[i] == 0xA5) && (TempCountBytesRead == 19))
                    {
                        break;
                    }
                    k = -1;
                    break;
                }
            }
            return k;
        }
        /// <summary>
        /// Отправляет трансляции команду с указанием устройства
        /// </summary>
        /// <param name="number">номер трансляции</param>
        /// <param name="Stop"> вкл/выкл передача данных на USB устройство</param>
        /// <returns></returns>
        public int Opros_to_stats(int number, bool Stop)
        {
            // Builds a fixed six-byte frame: 0xA5, 0x80, 0x30 plus number, 0x00, then 9 when Stop
            // is true or 2 otherwise, and a checksum that starts at 0x80 and XORs the next three
            // bytes, leaving 0xA5 out. Number 1 with Stop false gives 31 00 02 and checksum 0xB3.
            // GenerationBase plays no part here and nothing is logged.
            MemoryStream memstr = new MemoryStream();
            BinaryWriter bnw = new BinaryWriter(memstr);
            bnw.Write((byte)0xA5);
            byte temp;
            temp = (byte)0x80;
            bnw.Write(temp);
            byte Crc = 0x80;
            byte temp1;
            temp1 = (byte)0x30;
            // Byte addition wraps, so a number of 208 or more rolls past 0xFF.
            temp1 += ((byte)number);
            bnw.Write(temp1);
            Crc = (byte)(Crc ^ temp1);
            bnw.Write((byte)0x00);
            Crc = (byte)(Crc ^ 0);
            byte temp2;
            if (Stop) { temp2 = (byte)9; } else { temp2 = (byte)2; }
            bnw.Write(temp2);
            Crc = (byte)(Crc ^ temp2);
            bnw.Write(Crc);
            bnw.Flush();
            byte[] mass;            
            mass = memstr.ToArray();            
            try
            {
                ComPort.Write(mass, 0, (int)mass.Length);                
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Подтверждение получения пакета данных
        /// </summary>
        /// <param name="CurrPacket">принятый пакет</param>
        /// <returns></returns>
        public int ConfirmationPacket(PacketInfo CurrPacket)
        {
            MemoryStream memstr = new MemoryStream();
            BinaryWriter bnw = new BinaryWriter(memstr);
            // Echoes bytes 1–15 of a received record after the 0x49 header, using the raw hour
            // bytes rather than the decoded hours, and appends their XOR. The header is not in the
            // checksum, and byte 16 of the record is not echoed. Returns -1 only when the write
            // throws.
            bnw.Write((byte)0x49);
            byte Crc;
            bnw.Write(CurrPacket.Id_device_1);
            Crc = CurrPacket.Id_device_1;
            bnw.Write(CurrPacket.EventOrKiller_1);
            Crc = (byte)(Crc ^ CurrPacket.EventOrKiller_1);
            bnw.Write(CurrPacket.Value_1);
            Crc = (byte)(Crc ^ CurrPacket.Value_1);
            bnw.Write(CurrPacket.bytehour1);
            Crc = (byte)(Crc ^ CurrPacket.bytehour1);
            bnw.Write(CurrPacket.Time_min_1);
            Crc = (byte)(Crc ^ CurrPacket.Time_min_1);
            bnw.Write(CurrPacket.Time_sec_1);
            Crc = (byte)(Crc ^ CurrPacket.Time_sec_1);
            bnw.Write(CurrPacket.Hits_to_death_1);
            Crc = (byte)(Crc ^ CurrPacket.Hits_to_death_1);
            bnw.Write(CurrPacket.Hits_1);
            Crc = (byte)(Crc ^ CurrPacket.Hits_1);
            bnw.Write(CurrPacket.EventOrKiller_2);
            Crc = (byte)(Crc ^ CurrPacket.EventOrKiller_2);
            bnw.Write(CurrPacket.Value_2);
            Crc = (byte)(Crc ^ CurrPacket.Value_2);
            bnw.Write(CurrPacket.bytehour2);
            Crc = (byte)(Crc ^ CurrPacket.bytehour2);
            bnw.Write(CurrPacket.Time_min_2);
            Crc = (byte)(Crc ^ CurrPacket.Time_min_2);
            bnw.Write(CurrPacket.Time_sec_2);
            Crc = (byte)(Crc ^ CurrPacket.Time_sec_2);
            bnw.Write(CurrPacket.Hits_to_death_2);
            Crc = (byte)(Crc ^ CurrPacket.Hits_to_death_2);
            bnw.Write(CurrPacket.Hits_2);
            Crc = (byte)(Crc ^ CurrPacket.Hits_2);
            bnw.Write(Crc);
            bnw.Flush();
            byte[] mass;            
            mass = memstr.ToArray();
            try
            {
                ComPort.Write(mass, 0, (int)mass.Length);
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Функция получения частотного диапазона
        /// </summary>
        /// <returns></returns>
        public int GetFrequencyBand()
        {
            // After one request, up to five reads 100 ms apart decode into FrequencyBand. It isn't
            // cleared first, so a value of 0 or more left from an earlier call ends the loop after
            // the first read whether or not that read succeeded. When the send fails, the stored
            // value comes back unchanged, which is -1 if no band was ever read.
            if (Opros_to(CommandInfo.GET_Diapazon, 0, 0, 0, 0, 0) >= 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    Opros_From(null, CommandInfo.GET_Diapazon);
                    if (FrequencyBand >= 0) { return FrequencyBand; }
                }
            }
            return FrequencyBand;
        }
        /// <summary>
        /// Получение id базы
        /// </summary>
        /// <returns></returns>
        public int GetIdRadioBase()
        {
            // IdBase is set to -1 only after a successful send, so a value of 0 or more can only
            // come from one of the five reads; -1 on return means no reply was decoded, while a
            // failed send returns whatever IdBase held before.
            if (Opros_to(CommandInfo.GET_ID_base, 0, 0, 0, 0, 0) >= 0)
            {
                IdBase = -1;
                for (int i = 0; i < 5; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    Opros_From(null, CommandInfo.GET_ID_base);
                    if (IdBase >= 0) { return IdBase; }
                }
            }
            return IdBase;
        }
        /// <summary>
        /// Получить текущий трансьлятор
        /// </summary>
        /// <returns></returns>
        public string GetTranslator()
        {
            // Asks the base for its name up to CountLoop * 2 (10) times and maps it to
            // GenerationBase, which selects checksums and length formats everywhere else. A
            // GET_TYPE_TC frame is a single byte, so it goes out correctly while GenerationBase is
            // still 0.
            string TempRetrasl = null;
            for (int i = 0; i < (CountLoop * 2); i++)
            {
                if (Opros_to(CommandInfo.GET_TYPE_TC, 0, 0, 0, 0, 0) >= 0)
                {
                    System.Threading.Thread.Sleep(IntervalGet);                    
                    TempRetrasl = Opros_GetRetrasl();
                    System.Threading.Thread.Sleep(IntervalConf);

                    // Known names map to fixed generations. Any other name that starts with the
                    // four-character prefix tested below has its number parsed from the seventh
                    // character on, with a comma accepted as decimal point, so a tail of "9,5"
                    // becomes 9.5. Anything that can't be parsed sets -1.
                    switch (TempRetrasl)
                    {
                        case ("LSD-RCH"): { GenerationBase = 1; break; }
                        case ("LSD-RM5"): { GenerationBase = 5; break; }
                        case ("LSD-RM6"): { GenerationBase = 6; break; }
                        case ("LSD-RM7"): { GenerationBase = 7; break; }
                        case ("LSD-RM7.1"): { GenerationBase = 7.1; break; }
                        case ("LSD-RM7.2"): { GenerationBase = 7.2; break; }
                        case ("LSD-RB7.1"): { GenerationBase = 7.1; break; }
                        case ("LSD-RM8"): { GenerationBase = 8; break; }
                        default:
                            {
                                GenerationBase = -1;
                                if (TempRetrasl != null)
                                {
                                    if (TempRetrasl.Contains("LSD-"))
                                    {
                                        if (TempRetrasl.Substring(0, 4) == "LSD-")
                                        {
                                            try
                                            {
                                                string st1 = TempRetrasl.Substring(6);
                                                st1 = st1.Replace(",", ".");
                                                GenerationBase = System.Convert.ToDouble(st1, System.Globalization.CultureInfo.InvariantCulture);
                                            }
                                            catch (Exception)
                                            {
                                                GenerationBase = -1;
                                            }
                                        }
                                        else
                                        {
                                            GenerationBase = -1;
                                        }
                                    }
                                    else
                                    {
                                        GenerationBase = -1;
                                    }
                                }
                                break;
                            }
                    }
                    // A recognised generation ends the loop and the name is returned; otherwise
                    // the name is cleared, so the method returns null when every try fails. A
                    // failed send leaves GenerationBase and TempRetrasl untouched for that pass.
                    if (GenerationBase != -1)
                    {
                        break;
                    }
                    else
                    {
                        TempRetrasl = null;
                    }
                    // On the sixth try, when i equals CountLoop, an unrecognised reply is followed
                    // by 50 Opros_to_stats(0, true) frames sent 5 ms apart before the next try.
                    if (i == CountLoop)
                    {
                        for (int j = 0; j < 50; j++)
                        {
                            System.Threading.Thread.Sleep(5);
                            Opros_to_stats(0, true);
                        }
                    }
                }
            }
            return TempRetrasl;
        }
        /// <summary>
        /// Вычленить из принятого пакета имя трансляции
        /// </summary>
        /// <returns></returns>
        private string Opros_GetRetrasl()
        {
            // Waits up to 50 ms for any byte and reads what is pending; more than 1024 bytes makes
            // Read throw and gives null. It then keeps the first nine bytes without any 0x00 or
            // 0xFF and decodes them as ASCII. Null means timeout or port error.
            byte[] BufToRead = new byte[1024];            
            DateTime StartWaitTime;
            BinaryReader binRead = null;               
            MemoryStream memstr = new MemoryStream();
            StartWaitTime = DateTime.Now;
            try
            {
                while (ComPort.BytesToRead <= 0)
                {
                    System.Threading.Thread.Sleep(5);
                    if (DateTime.Now - StartWaitTime >= TimeSpan.FromMilliseconds(50))
                    { return null; }
                }
            }
            catch (Exception)
            {
                return null;
            }

            try
            {
                ComPort.Read(BufToRead, 0, ComPort.BytesToRead);
            }
            catch (Exception)
            {
                return null;
            }
            
            binRead = new BinaryReader(new MemoryStream(BufToRead));

            byte[] BufToRead1 = binRead.ReadBytes(9);
            int kol = 0;
            for (int i = 0; i < BufToRead1.Length; i++)
            {
                if ((BufToRead1[i] != 0) && (BufToRead1[i] != 0xFF))
                {
                    kol++;
                }
            }
            byte[] BufToRead2 = new byte[kol];

            int j = 0;
            for (int i = 0; i < BufToRead1.Length; i++)
            {
                if ((BufToRead1[i] != 0) && (BufToRead1[i] != 0xFF))
                {
                    BufToRead2[j] = BufToRead1[i];
                    j++;
                }
            }
            return System.Text.Encoding.ASCII.GetString(BufToRead2);
        }
        /// <summary>
        /// Проверка переданного пакета проверки crc
        /// </summary>
        /// <param name="massbytes"></param>
        /// <returns></returns>
        private bool CheckCrc(byte[] massbytes)
        {
            // Old-generation check: the first two bytes XORed together must equal the third.
            if ((massbytes[0] ^ massbytes[1]) == massbytes[2])
                return true;
            return false;
        }
        /// <summary>
        /// Функция расчета Crc пакета
        /// </summary>
        /// <param name="massbytes">пакет</param>
        /// <param name="start"> начальная позиция для расчета</param>
        /// <param name="count"> количество байт для расчета</param>
        /// <returns></returns>
        private byte CalcCrc(byte[] massbytes, int start, int count)
        {
            // count is an end index, not a length, so bytes start to count - 1 are XORed; Opros_to
            // passes 0 and the frame length, and Opros_From passes 1 and 3, covering two bytes.
            byte TempReturnCrc = 0;
            for (int i = start; i < count; i++)
                TempReturnCrc ^= (byte)(massbytes[i]);
            return TempReturnCrc;
        }
        /// <summary>
        /// Обработка команды Indicate
        /// </summary>
        /// <param name="CurrDevice"></param>
        public void Indicate(DeviceInfo CurrDevice)
        {
            // Sends the Indicate command to the device's Id and team, ignoring the result and
            // reading no reply.
            Opros_to(CommandInfo.Indicate, CurrDevice.Id, CurrDevice.Id_Team, 0, 0, 0);
        }
        /// <summary>
        /// Обработка команды ChangeID
        /// </summary>
        /// <param name="CurrDevice"></param>
        /// <param name="NewID"></param>
        /// <returns></returns>
        public int ChangeID(DeviceInfo CurrDevice, int NewID)
        {
            // Serial and group are saved before the loop because each GET_ID read-back overwrites
            // CurrDevice. SET_ID is tried up to CountLoop times, and a try counts only when Id and
            // group read back as requested. Returns 0 on success, otherwise -1 for a mismatch or
            // the last negative code from SetCommand.
            int Err = -1;
            int TempGroupForMultiGamer = CurrDevice.GroupForMultiGamer;
            int TempSerial = CurrDevice.Serial;
            for (int i = 0; i < CountLoop; i++)
            {
                Err = SetCommand(CurrDevice, CommandInfo.SET_ID, CommandInfo.GET_ID, TempSerial, NewID, TempGroupForMultiGamer);
                if (Err >= 0)
                {
                    if ((CurrDevice.Id == NewID) && (CurrDevice.GroupForMultiGamer == TempGroupForMultiGamer))
                    {
                        break;
                    }
                    else
                    {
                        Err = -1;
                    }
                }
            }
            return Err;
        }
        /// <summary>
        /// Получить конфигурацию опционального устройства
        /// </summary>
        /// <param name="CurrDevice"></param>
        /// <param name="CurrProgress"></param>
        /// <returns></returns>
        public int GetOptionDeviceConfig(OptionDeviceInfo CurrDevice, Panel CurrProgress)
        {
            Application.DoEvents();
            // The option device is queried through a temporary DeviceInfo holding only its serial.
            // GET_ID_OD fills its Id and type, which are copied to CurrDevice, and TypeDevice then
            // picks which configuration queries follow.
            DeviceInfo TempInfo = new DeviceInfo();
            TempInfo.Serial = CurrDevice.Serial;
            int TempInt = 0;

            int Err = OprosCommand(TempInfo, CurrProgress, CommandInfo.GET_ID_OD);
            if (Err < 0)
            { return -1; }
            else
            {
                CurrDevice.TypeDevice = TempInfo.TDevice;
                CurrDevice.Id = TempInfo.Id;
            }
            // Results land in CurrDevice.ParametersDevice under fixed keys, each updated if
            // present or added otherwise. Type 1 needs one GET_Repeater reply, and types 2, 3 and
            // 4 need a series of two-byte GET_DDP replies; any other type stops after the ID and
            // returns 0.
            switch (CurrDevice.TypeDevice)
            {
                case (1):
                        for (int i = 0; i < CountLoop; i++)
                        {
                            // For these commands Opros_to writes only the serial from value1, not
                            // the Id argument, yet Opros_From still requires the reply's first
                            // byte to equal TempInfo.Id. Each query retries up to CountLoop times,
                            // and a final failure returns its negative code.
                            Err = Opros_to(CommandInfo.GET_Repeater, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_Repeater);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            // OpDevConf[0] holds the byte decoded from the latest reply, stored as
                            // a boxed int.
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("confbyte") == true)
                            { CurrDevice.ParametersDevice["confbyte"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("confbyte", TempInt); }
                            
                        }
                        break;
                case (2):
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP1, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP1);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("timer-explosion-1") == true)
                            { CurrDevice.ParametersDevice["timer-explosion-1"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("timer-explosion-1", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("timer-explosion-2") == true)
                            { CurrDevice.ParametersDevice["timer-explosion-2"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("timer-explosion-2", TempInt); }
                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP2, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP2);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("time-installation") == true)
                            { CurrDevice.ParametersDevice["time-installation"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("time-installation", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("demining") == true)
                            { CurrDevice.ParametersDevice["demining"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("demining", TempInt); }

                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP3, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP3);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("siren") == true)
                            { CurrDevice.ParametersDevice["siren"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("siren", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("dopconf") == true)
                            { CurrDevice.ParametersDevice["dopconf"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("dopconf", TempInt); }
                            

                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP4, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP4);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        // For this type a failed fourth query is tolerated: both keys are set to
                        // -1 and the method carries on to return 0.
                        if (Err < 0)
                        {
                            CurrDevice.ParametersDevice["LEbomb"] = -1;
                            CurrDevice.ParametersDevice["LbombType"] = -1;
                        }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("LEbomb") == true)
                            { CurrDevice.ParametersDevice["LEbomb"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("LEbomb", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("LbombType") == true)
                            { CurrDevice.ParametersDevice["LbombType"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("LbombType", TempInt); }
                        }
                        break;
                case (3):
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP1, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP1);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b1") == true)
                            { CurrDevice.ParametersDevice["apt_b1"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b1", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b2") == true)
                            { CurrDevice.ParametersDevice["apt_b2"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b2", TempInt); }

                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP2, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP2);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b3") == true)
                            { CurrDevice.ParametersDevice["apt_b3"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b3", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b4") == true)
                            { CurrDevice.ParametersDevice["apt_b4"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b4", TempInt); }

                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP3, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP3);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {                            
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b5") == true)
                            { CurrDevice.ParametersDevice["apt_b5"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b5", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b5-2") == true)
                            { CurrDevice.ParametersDevice["apt_b5-2"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b5-2", TempInt); }


                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP4, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP4);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b6") == true)
                            { CurrDevice.ParametersDevice["apt_b6"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b6", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b7") == true)
                            { CurrDevice.ParametersDevice["apt_b7"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b7", TempInt); }

                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP5, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP5);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b8") == true)
                            { CurrDevice.ParametersDevice["apt_b8"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b8", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("apt_b9") == true)
                            { CurrDevice.ParametersDevice["apt_b9"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("apt_b9", TempInt); }
                        }
                        break;
                case (4):
                        // For this type a failed send adds a second IntervalGet pause before the
                        // next try.
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP1, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err < 0)
                            {
                                System.Threading.Thread.Sleep(IntervalGet);
                            }
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP1);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("ct_time1") == true)
                            { CurrDevice.ParametersDevice["ct_time1"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("ct_time1", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("ct_time2") == true)
                            { CurrDevice.ParametersDevice["ct_time2"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("ct_time2", TempInt); }

                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP2, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err < 0)
                            {
                                System.Threading.Thread.Sleep(IntervalGet);
                            }
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP2);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("ct_time3") == true)
                            { CurrDevice.ParametersDevice["ct_time3"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("ct_time3", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("ct_time4") == true)
                            { CurrDevice.ParametersDevice["ct_time4"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("ct_time4", TempInt); }

                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP3, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err < 0)
                            {
                                System.Threading.Thread.Sleep(IntervalGet);
                            }
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP3);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("ct_dopconf") == true)
                            { CurrDevice.ParametersDevice["ct_dopconf"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("ct_dopconf", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("ct_lives2") == true)
                            { CurrDevice.ParametersDevice["ct_lives2"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("ct_lives2", TempInt); }

                        }
                        for (int i = 0; i < CountLoop; i++)
                        {
                            Err = Opros_to(CommandInfo.GET_DDP4, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                            System.Threading.Thread.Sleep(IntervalGet);
                            if (Err < 0)
                            {
                                System.Threading.Thread.Sleep(IntervalGet);
                            }
                            if (Err >= 0)
                            {
                                Err = Opros_From(TempInfo, CommandInfo.GET_DDP4);
                                System.Threading.Thread.Sleep(IntervalGetNext);
                                if (Err == 0) { break; }
                            }
                        }
                        if (Err < 0)
                        { return Err; }
                        else
                        {
                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                            if (CurrDevice.ParametersDevice.ContainsKey("ct_lives3") == true)
                            { CurrDevice.ParametersDevice["ct_lives3"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("ct_lives3", TempInt); }

                            TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                            if (CurrDevice.ParametersDevice.ContainsKey("ct_lives4") == true)
                            { CurrDevice.ParametersDevice["ct_lives4"] = TempInt; }
                            else
                            { CurrDevice.ParametersDevice.Add("ct_lives4", TempInt); }
                        }
                        // The fifth query runs only when type_ct is 1; otherwise its two keys keep
                        // whatever they held.
                        if (type_ct == 1)
                        {
                            for (int i = 0; i < CountLoop; i++)
                            {
                                Err = Opros_to(CommandInfo.GET_DDP5, TempInfo.Id, 0, TempInfo.Serial, 0, 0);
                                System.Threading.Thread.Sleep(IntervalGet);
                                if (Err < 0)
                                {
                                    System.Threading.Thread.Sleep(IntervalGet);
                                }
                                if (Err >= 0)
                                {
                                    Err = Opros_From(TempInfo, CommandInfo.GET_DDP5);
                                    System.Threading.Thread.Sleep(IntervalGetNext);
                                    if (Err == 0) { break; }
                                }
                            }
                            if (Err < 0)
                            { return Err; }
                            else
                            {
                                TempInt = Convert.ToInt32(TempInfo.OpDevConf[0]);
                                if (CurrDevice.ParametersDevice.ContainsKey("ddp5_1") == true)
                                { CurrDevice.ParametersDevice["ddp5_1"] = TempInt; }
                                else
                                { CurrDevice.ParametersDevice.Add("ddp5_1", TempInt); }

                                TempInt = Convert.ToInt32(TempInfo.OpDevConf[1]);
                                if (CurrDevice.ParametersDevice.ContainsKey("ddp5_2") == true)
                                { CurrDevice.ParametersDevice["ddp5_2"] = TempInt; }
                                else
                                { CurrDevice.ParametersDevice.Add("ddp5_2", TempInt); }
                            }
                        }
                        break;
            }            
            // 0 means the ID query and every required configuration query for the device's type
            // succeeded.
            return 0;
        } 
    }
}
