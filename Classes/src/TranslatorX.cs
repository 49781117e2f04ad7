/*
 * Drives a radio base over a serial port. It opens or auto-detects the port, frames and writes
 * commands, reads back whatever bytes arrive and classifies the reply, and packs or unpacks device
 * settings as bit fields. Most device commands go through UniSend, which builds an AA 55 frame
 * with an XOR checksum, sends it through Opros_to, collects the reply with OprosBytes and decodes
 * it with ResponseProcessing, resending while the reply says ZN. A port must be open in ComPort,
 * through InitComPort or FindTranlator, before any command is sent, because every read and write
 * uses that one shared port. GetDataForDeviceConfig and GetDeviceInfoFromData convert between
 * named integer parameters and most-significant-bit-first bit strings, using descriptor tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
namespace Classes
{
    public class TranslatorX
    {

        /// <summary>
        /// Copied from BitConverter.IsLittleEndian in the constructor. The conversions in
        /// HeadFlashingDevice, GetGroupSettings1, GetSerialNumberTranslator and
        /// GetDeviceInfoFromData reverse bytes when this is true, so wire values are handled most
        /// significant byte first.
        /// </summary>
        public bool IsLittleEndian;
        /// <summary>
        /// The single port used for every read and write. InitComPort replaces it, and
        /// FindTranlator leaves it open on success. It must be set and open before any command
        /// method runs.
        /// </summary>
        public SerialPort ComPort;
        /// <summary>
        /// Half of the pause, in milliseconds, between writing and reading in SendTheCommand and
        /// SendTheCommandN. They sleep IntervalGet * 2, which is 76 ms with the default.
        /// </summary>
        public int IntervalGet = 38;
        public int IntervalSet = 50;
        /// <summary>
        /// air_speed, channel and power hold the last values read by GetBaseInfo, taken from
        /// payload bytes 1, 0 and 2 respectively.
        /// </summary>
        public int air_speed;
        public int channel;
        public int power;
        /// <summary>
        /// Written from payload byte 3 by GetBaseInfo.
        /// </summary>
        private int is_infinity;
        /// <summary>
        /// Text before the first underscore of the detection reply. FindTranlator sets it when a
        /// port's reply contains LSD-09g.
        /// </summary>
        public string NameRadiobase;

        /// <summary>
        /// Текущие данные игрока по параметрам из таблицы config_gamer_def_sl1
        /// </summary>
        public System.Collections.SortedList MasParametersGamer_SL1 = new System.Collections.SortedList();
        /// <summary>
        /// Текущие данные устройств по параметрам из таблицы config_device_def_sl1
        /// </summary>
        public System.Collections.SortedList MasParametersDevice_SL1 = new System.Collections.SortedList();
        /// <summary>
        /// Descriptors built once by GetMasParameters. Group 0 holds the common header fields and
        /// group 1 a second set of bit fields. Index restarts at 0 in each group, so an index is
        /// unique only within its group.
        /// </summary>
        private List<DataStructure> MasParameters = new List<DataStructure>();
        public List<DataStructure> MasParametersDevice = new List<DataStructure>();
        public List<DataStructure> MasParametersWeapon = new List<DataStructure>();
        public List<DataStructure> MasParametersHeadband = new List<DataStructure>();

        /// <summary>
        /// Text log of every frame written by Opros_to, each entry prefixed with '&gt;&gt;' and a
        /// millisecond timestamp. Entries are only ever appended.
        /// </summary>
        public List<string> log_buffer_io = new List<string>();
        /// <summary>
        /// Held by Opros_to around the port write only.
        /// </summary>
        private object thisLock = new object();
        
        /// <summary>
        /// Описание процесса
        /// </summary>
        public string process_description = "";
        /// <summary>
        /// Описание ошибки
        /// </summary>
        public string error_description = "";
        /// <summary>
        /// Milliseconds waited for the first expected bytes in Opros_FromByteFl. One entry is
        /// appended per call, including calls that timed out.
        /// </summary>
        private ArrayList CountMillisecWaiting = new ArrayList();
        /// <summary>
        /// Stays -1 until GetSerialNumberTranslator gets a type-1 reply, then holds the decoded
        /// serial number.
        /// </summary>
        private int serial_base = -1;
        /// <summary>
        /// Text after the first underscore of the detection reply, set by FindTranlator. It is left
        /// unchanged if the reply has no underscore.
        /// </summary>
        public string version_base = "";

        /// <summary>
        /// Milliseconds OprosBytes waits for a first byte before ending with an empty result. Once
        /// bytes arrive, its timeout_growth argument governs instead.
        /// </summary>
        public int timeout1 = 150;

        /// <summary>
        /// Текущий прогресс работки функций поиска устройств
        /// </summary>
        public double currprogress;
        /// <summary>
        /// Seven fixed key/value pairs, keys 0 to 6, filled in the constructor.
        /// </summary>
        public SortedList<int, int> channels = new SortedList<int, int>();
        public TranslatorX()
        {
            // Captured before any conversion runs, because the byte-order handling reads this
            // field rather than BitConverter directly.
            IsLittleEndian = BitConverter.IsLittleEndian;
            // Builds the descriptor list that GetDeviceInfoFromData reads, so it must run before
            // that method is used.
            GetMasParameters();

            channels.Add(0, 81);
            channels.Add(1, 86);
            channels.Add(2, 91);
            channels.Add(3, 97);
            channels.Add(4, 83);
            channels.Add(5, 89);
            channels.Add(6, 94);
        }
        /// <summary>
        /// Job 1: Подключение по порту
        /// </summary>
        /// <param name="ComPortNumber"></param>
        /// <param name="BaudRate"></param>
        /// <returns></returns>
        public int InitComPort(int ComPortNumber, int BaudRate)
        {
            //закрыть порт
            try
            {
                // A port that is already open is closed and dropped first. A port that exists but
                // is closed is simply replaced below. Errors while closing are ignored so that a
                // new port can still be attempted.
                if (((ComPort != null) && ComPort.IsOpen))
                {
                    ComPort.Close();
                    ComPort = null;
                }
            }
            catch (Exception e)
            {
            }

            try
            {
                ComPort = new SerialPort();
                // The name is always built as COM plus the number; for example, 3 gives COM3.
                ComPort.PortName = "COM" + ComPortNumber;

                // A rate of zero selects 57600; any other value is used as given.
                if (BaudRate == 0) BaudRate = 57600;
                ComPort.BaudRate = BaudRate;
                ComPort.Parity = Parity.None;
                ComPort.StopBits = StopBits.One;
                ComPort.DataBits = 8;

                // 440000-byte receive buffer. The read helpers poll BytesToRead, so incoming data
                // waits here until they collect it.
                ComPort.ReadBufferSize = 440000;

            }
            catch (Exception e)
            {
            }

            try
            {
                // Only a failed open makes the method return -1, and ComPort then still refers to
                // the unopened port object. Configuration errors above are swallowed and the open
                // is still attempted.
                if (!ComPort.IsOpen) ComPort.Open();
            }
            catch (Exception e)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Builds, sends and answers one framed command. The frame is 170, 85, index1, index2,
        /// command_code, the address bytes, the data bytes, then the XOR of every byte after the
        /// two-byte header. For example, index1 51, index2 0 and command_code 2 with no address or
        /// data give AA 55 33 00 02 31, since 0x33 ^ 0x00 ^ 0x02 = 0x31.
        /// </summary>
        public Response UniSend(int command_code, int index1, int index2, byte[] address, byte[] data, int depth)
        {
            List<byte> bytecommand = new List<byte>();
            //заголовок
            bytecommand.Add(170);
            bytecommand.Add(85);
            //длина данных
            int telocommand = index1;
            // index1 and index2 are cast to byte, so only their low eight bits reach the frame.
            // index2 is written as given; it is not derived from the address or data lengths.
            int len = index2;

            bytecommand.Add((byte)telocommand);
            bytecommand.Add((byte)len);

            //код команды
            bytecommand.Add((byte)command_code);

            //адрес устройства
            if (address != null)
            {
                for (int i = 0; i < address.Length; i++)
                {
                    bytecommand.Add(address[i]);
                }
            }

            if (data != null)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    bytecommand.Add(data[i]);
                }
            }

            // The checksum starts at index 2, skipping the AA 55 header. ResponseProcessing checks
            // replies over the same range.
            byte crc = CalcCrc(bytecommand.ToArray(), 2, bytecommand.Count - 2);

            //контрольная сумма
            bytecommand.Add(crc);


            //отправить команду
            Opros_to(bytecommand.ToArray());

            //получить ответ
            if (depth == -1)
            {
                return new Response();
            }


            // Short pause after the write before polling starts.
            Thread.Sleep(20);

            // Once something has arrived, 10 ms without new bytes ends the read. If nothing
            // arrives at all, OprosBytes gives up after timeout1.
            byte[] responsebytes = OprosBytes(10);

            Response response = ResponseProcessing(responsebytes);

            // A ZN reply (type_mess -4) causes a resend after 15 ms. Starting from depth 0, the
            // recursion stops at depth 10, so at most ten resends follow the first send; callers
            // passing 3 get at most seven. Whatever the last attempt returned, ZN included, is
            // passed back.
            if (response.type_mess == -4)//ZN
            {
                Thread.Sleep(15);

                if (depth < 10)
                {
                    response = UniSend(command_code, index1, index2, address, data, ++depth);
                }
            }

            return response;
        }

        /// <summary>
        /// Sends a raw, unframed stream: each byte is preceded by ASCII D (68), and the run ends
        /// with S (83). Bytes 01 02 become 44 01 44 02 53. No reply is read, and the result of
        /// Opros_to is not returned.
        /// </summary>
        public void InfinitePackage(List<byte> masbytes)
        {
            List<byte> bytecommand = new List<byte>();

            for (int i = 0; i < masbytes.Count; i++)
            {
                bytecommand.Add(68);//D
                bytecommand.Add(masbytes[i]); //байт
            }

            bytecommand.Add(83);//S
           
            Opros_to(bytecommand.ToArray());

        }


        /// <summary>
        /// Writes a prebuilt command and waits IntervalGet * 2 ms. It then waits up to timeout ms
        /// for a first byte and collects bytes until timeout ms pass with no growth. The reply
        /// comes back as ASCII text, with bytes above 127 shown as '?'. The string "-1" means
        /// nothing was read or the read failed.
        /// </summary>
        public string SendTheCommand(byte[] command, int timeout)
        {
            Opros_to(command);
            Thread.Sleep(IntervalGet * 2);

            byte[] responsebytes = Opros_FromByteFl(1, timeout);
            if (responsebytes == null) return "-1";
            string response = Encoding.ASCII.GetString(responsebytes);
            return response;
        }

        /// <summary>
        /// Reads in two phases. Phase one polls every 3 ms until at least byte_oj bytes are
        /// buffered, returning null if timeout ms pass first. Phase two keeps polling until 1024
        /// bytes are buffered or timeout ms pass without the count growing, then reads everything
        /// buffered. With timeout 500, a first byte must arrive within 500 ms, and the reply ends
        /// after 500 ms of silence.
        /// </summary>
        public byte[] Opros_FromByteFl(int byte_oj, int timeout)
        {
            byte[] inData = new byte[32768];
            DateTime dt0;
            int n = 0;
            MemoryStream stream = new MemoryStream();
            dt0 = DateTime.Now;

            TimeSpan dttimeout = TimeSpan.FromMilliseconds(timeout);

            bool discon = false;
            // Unlike OprosBytes, this method reopens a closed port instead of returning null.
            if (!ComPort.IsOpen) ComPort.Open();
            try
            {
                while (ComPort.BytesToRead < byte_oj)
                {
                    Thread.Sleep(3);

                    if (dttimeout <= (DateTime.Now - dt0))
                    {
                        discon = true;
                        break;
                    }
                }

                // Recorded whether or not the wait timed out.
                TimeSpan tsWaiting = DateTime.Now - dt0;
                CountMillisecWaiting.Add(tsWaiting.TotalMilliseconds);//waiting msec

            }
            catch(Exception e)
            {
                // A port error while polling ends the call with null.
                return null;
            }
            if (discon)
            {
                return null;
            }
            else
            {
                // Checks whether the port closed during the wait.
                if (!ComPort.IsOpen) return null;

                DateTime dtStopReceiving = DateTime.Now;
                int temp_buffer = 0;
                discon = false;

                // The quiet-time clock restarts only when the buffered count rises, so a steady
                // trickle of bytes keeps the loop going until 1024 bytes are buffered.
                while (ComPort.BytesToRead < 1024)
                {
                    Thread.Sleep(3);


                    if (ComPort.BytesToRead > temp_buffer)
                    {
                        dtStopReceiving = DateTime.Now;
                        temp_buffer = ComPort.BytesToRead;
                    }
                    if ((DateTime.Now - dtStopReceiving).TotalMilliseconds > timeout)
                    {
                        break;
                    }
                }

                // Everything buffered at this instant is requested in one Read. The copy loop uses
                // the count Read actually returned, so any unfilled tail of result_buffer stays
                // zero.
                int nCountByteToRead = ComPort.BytesToRead;

                byte[] result_buffer = new byte[nCountByteToRead];
                try
                {
                    n = ComPort.Read(inData, 0, nCountByteToRead);

                    for (int i = 0; i < n; i++)
                    {
                        result_buffer[i] = inData[i];
                    }
                }
                catch (Exception e)
                {
                    return null;
                }

                return result_buffer;
            }
        }
        /// <summary>
        /// Определяем куда подключено устройство
        /// Job 2: Автопоиск
        /// </summary>
        /// <returns></returns>
        public int FindTranlator()
        {
            // Searches the serial ports for the radio base. It returns 1, with the port left open
            // in ComPort, when a reply contains LSD-09g. It returns -1, with error_description
            // set, when no port answers or an exception escapes the per-port handling.
            // process_description is cleared on each return path.
            process_description = "Подключение к радиобазе";
            error_description = "";

            try
            {
                SerialPort temp_port;
                //определяем все доступные порты
                ArrayList comports_for_work = new ArrayList();
                // Only the numeric part of each name is kept, after stripping COM or /dev/ttyUSB.
                // A name that does not reduce to digits makes Convert.ToInt32 throw, and that port
                // is skipped.
                string[] ports = SerialPort.GetPortNames();

                foreach (string portname in ports)
                {
                    //проверка порта на доступность
                    try
                    {
                        temp_port = new SerialPort(portname);
                        int comp = Convert.ToInt32(portname.Replace("COM", "").Replace("/dev/ttyUSB", ""));
                        // The number is added before the trial open, so a port that fails to open
                        // here is still tried in the loop below.
                        comports_for_work.Add(comp);

                        temp_port.Open();
                        // Trial open and close only; errors are ignored.
                        if (temp_port.IsOpen) temp_port.Close();
                    }
                    catch (Exception e)
                    {

                    }
                }


                for (int i = 0; i < comports_for_work.Count; i++)
                {
                    bool res = false;

                    //повторная инициализация одного и того же порта приводит к ошибке
                    if (ComPort != null)
                    {
                        try
                        {
                            // The port left by the previous attempt is closed before InitComPort
                            // creates the next one. If closing throws, this port number is
                            // skipped.
                            if (ComPort.IsOpen) ComPort.Close();
                        }
                        catch (Exception e)
                        {
                            continue;
                        }
                    }

                    int comp = (int)comports_for_work[i];
                    try
                    {
                        // Detection always runs at 115200 baud.
                        if (this.InitComPort(comp, 115200) < 0) continue;
                    }
                    catch (Exception e)
                    {
                        continue;
                    }

                    byte command_code = 51;
                    int len = 0;
                    // This argument order puts 51 in the byte after the header and 0 in the
                    // command position. The frame is AA 55 33 00 00 33, since the checksum of 33,
                    // 00, 00 is 33.
                    Response response = this.UniSend(0, command_code, len, null, null, 0);

                    string response_string = "";
                    // The whole raw reply is decoded as ASCII, header and checksum included, not
                    // just the payload.
                    if (response.allresponse != null) response_string = Encoding.ASCII.GetString(response.allresponse);

                    int portIsClose = 0;
                    if ((response_string != null) && (response_string != "-1") && (response_string != ""))
                    {
                        // A substring match anywhere in the reply counts as a hit. The text is
                        // split on underscores: element 0, everything before the first underscore,
                        // becomes NameRadiobase, and element 1 becomes version_base. Any further
                        // parts are ignored.
                        if (response_string.Contains("LSD-09g"))
                        {                            
                            //порт оставить открытым
                            portIsClose = 1;
                            res = true;
                            string[] version_info_array = response_string.Split(new char[] { '_' });
                            NameRadiobase = version_info_array[0];
                            if (version_info_array.Length>1)
                            {
                                version_base = version_info_array[1];
                            }
                        }
                        else
                        {
                            res = false;
                        }

                        // Only a reply of exactly ERR sets this message, and the loop then moves
                        // to the next port. The message is replaced by the not-found text if no
                        // later port matches.
                        if (response_string == "ERR")
                        {
                            error_description = "FindTranlator ERROR";
                        }
                    }
                    else
                    {
                        res = false;
                    }

                    // Closed unless this port matched, so at most one port is left open.
                    if (portIsClose != 1)
                    {
                        //закрыть порт
                        ComPort.Close();
                    }

                    if (res)
                    {
                        process_description = "";
                        return 1;
                    }
                }
            }
            catch (Exception e)
            {
                // Reached for exceptions not caught per port, for example one thrown while
                // sending, reading or closing.
                process_description = "";
                error_description = "Exception FindTranlator";
                return -1;
            }

            // Reached after every port was tried without a match.
            error_description = "Устройство не найдено или не работает";
            process_description = "";
            return -1;
        }
        /// <summary>
        /// Writes the bytes to ComPort and returns 0, or -1 if the write throws, which includes a
        /// null ComPort. The bytes pass through the MemoryStream unchanged. Only the write itself
        /// is inside the lock.
        /// </summary>
        public int Opros_to(byte[] datab)
        {
            MemoryStream stream = null;
            BinaryWriter writer = null;

            stream = new MemoryStream();
            writer = new BinaryWriter(stream);

            for (int i = 0; i < datab.Length; i++)
            {
                writer.Write(datab[i]);
            }
            writer.Flush();

            byte[] buffer = stream.ToArray();

            // Logged before the write, so failed writes also appear in the log.
            log_buffer_io.Add(">> " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + Encoding.ASCII.GetString(buffer));

            lock (thisLock)
            {
                try
                {
                    ComPort.Write(buffer, 0, buffer.Length);
                }
                catch (Exception e)
                {
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Получаем состояние базы: скорость (Air Speed),номер канала (Channel), мощность,"режим Бесконечности"
        /// </summary>
        /// <returns></returns>
        public int GetBaseInfo()
        {
            // Needs a type-1 reply (code 34) and stores its first four payload bytes. Any other
            // outcome returns type_mess, for example -10 when nothing arrived or -2 when the
            // header is not AA 55. A type-1 payload shorter than four bytes makes the indexing
            // below throw.
            int res = -1;//-1, -2, -3, -4, -5, 1, 2

            byte command_code = 51;
            int len = 0;
            // The frame is AA 55 33 00 02 31: subcommand 2 after the 51 byte, with no payload.
            Response response = this.UniSend(2, command_code, len, null, null, 0);
            if (response.type == 1)
            {
                // The read order is channel, air speed, power, then the infinity flag. SetBaseInfo
                // sends air speed first and channel second.
                channel = response.data[0];
                air_speed = response.data[1];
                power = response.data[2];
                is_infinity = response.data[3];
                res = 1;
            }
            else
            {
                res = response.type_mess;
            }

            return res;
        }

        /// <summary>
        /// Устанавливаем state базы: скорость (Air Speed),номер канала (Channel), мощность,"режим Бесконечности" 
        /// </summary>
        /// <param name="air_speed"></param>
        /// <param name="channel"></param>
        /// <param name="power"></param>
        /// <param name="is_infinity"></param>
        /// <returns></returns>
        public int SetBaseInfo(int air_speed, int channel, int power, int is_infinity)
        {
            byte[] data = new byte[4];
            // Each value is cast to byte, so only its low eight bits are sent; 300 becomes 44.
            data[0] = (byte)air_speed;
            data[1] = (byte)channel;
            data[2] = (byte)power;
            data[3] = (byte)is_infinity;

            byte command_code = 51;
            int len = data.Length;

            // The frame is AA 55 33 04 01, followed by the four bytes and the XOR checksum.
            Response response = this.UniSend(1, command_code, len, null, data, 0);

            int res = -1;
            // Only a type-0 reply (code 17) yields its type_mess, such as 1 for OK. Every other
            // outcome, including a type-1 reply, returns -1.
            if (response.type == 0)
            {
                res = response.type_mess;
            }
            return res;
        }
        /// <summary>
        /// Смена ID
        /// </summary>
        /// <param name="address"></param>
        /// <param name="newid"></param>
        /// <returns></returns>
        public int ChangeIDDevice(int address, int newid)
        {
            return 0;
        }
        /// <summary>
        /// Job 3:
        /// смена номера канала устройства
        /// </summary>
        /// <param name="address"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        public int ChangeChannelDevice(int address, int channel)
        {
            return 0;
        }
        /// <summary>
        /// Job 4:
        /// убить устройство
        /// </summary>
        /// <param name="address">Если null, то сообщение будет направлено всем устройствам</param>
        /// <returns></returns>
        public int Kill(byte[] address)
        {
            // The frame is AA 55 11 04 04, then the four address bytes and the checksum. A null
            // address is replaced by four 255 bytes.
            byte command_code = 4;
            byte index1 = 17;

            if (address == null)
            {
                address = new byte[4];

                address[0] = 255;
                address[1] = 255;
                address[2] = 255;
                address[3] = 255;
            }

            int index2 = 4;

            // Starts at depth 3, so ZN replies are resent at most seven times. The reply is not
            // examined, and 1 is returned in every case.
            Response response = UniSend(command_code, index1, index2, address, null, 3);

            return 1;
        }
        /// <summary>
        /// Job 5:
        /// Индикация устройства - пройгрывается звук поиска
        /// </summary>
        /// <param name="address">Если null, то сообщение будет направлено всем устройствам</param>
        /// <returns></returns>
        public int Indication(byte[] address)
        {
            // Same frame shape as Kill but with command 9: AA 55 11 04 09, the address, then the
            // checksum.
            byte command_code = 9;
            byte index1 = 17;

            if (address == null)
            {
                address = new byte[4];

                address[0] = 255;
                address[1] = 255;
                address[2] = 255;
                address[3] = 255;
            }

            int index2 = 4;

            // As in Kill, the reply is ignored and 1 is always returned.
            Response response = UniSend(command_code, index1, index2, address, null, 3);

            return 1;
        }
        /// <summary>
        /// Job 6:
        /// Возобновление пораженного устройства
        /// </summary>
        /// <param name="address"></param>
        /// <param name="type">0-полная, 1-чадстичная</param>
        /// <returns></returns>
        public int Revival(byte[] address, int type)
        {
            int res = -1;

            byte command_code = 5;
            // Type 0 selects command 5 and type 1 selects command 6. Any other value keeps the
            // default of 5.
            switch (type)
            {
                case 0: command_code = 5; break;
                case 1: command_code = 6; break;
            }

            if (address == null)
            {
                address = new byte[4];

                address[0] = 255;
                address[1] = 255;
                address[2] = 255;
                address[3] = 255;
            }

            byte index1 = 17;
            int index2 = 4;

            Response response = UniSend(command_code, index1, index2, address, null, 3);

            // Returns type_mess for a type-0 reply and -1 otherwise.
            if (response.type == 0)
            {
                res = response.type_mess;
            }
            return res;
        }
        /// <summary>
        /// Job 7:
        /// Развязать повязку
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int UntieTheBandage(byte[] address)
        {
            // There is no broadcast default here: a null address goes to UniSend unchanged, which
            // then appends no address bytes. The result is 0 unless a type-0 reply supplies its
            // type_mess.
            int res = 0;

            byte index1 = 17;
            int index2 = 4;
            byte command_code = 11;

            Response response = UniSend(command_code, index1, index2, address, null, 3);

            if (response.type == 0)
            {
                res = response.type_mess;
            }
            return res;
        }
        /// <summary>
        /// Запрос на перепрошивку устройства
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int PreparationOfFlashingDevice(byte[] address)
        {
            // Command 18 with the Kill frame shape. The reply is ignored and 1 is always returned.
            byte command_code = 18;
            byte index1 = 17;

            if (address == null)
            {
                address = new byte[4];

                address[0] = 255;
                address[1] = 255;
                address[2] = 255;
                address[3] = 255;
            }

            int index2 = 4;

            Response response = UniSend(command_code, index1, index2, address, null, 3);

            return 1;
        }

        /// <summary>
        /// Головное сообщение для перепрошивки устройства
        /// </summary>
        /// <param name="type_device"></param>
        /// <param name="gen"></param>
        /// <param name="cdata"></param>
        /// <returns></returns>
        public int HeadFlashingDevice(int type_device, int gen, byte[] cdata)
        {

            // Builds an unframed message rather than an AA 55 frame. It holds five ASCII bytes,
            // the device type, a zero byte, the generation, the firmware length, the firmware CRC
            // and the message CRC, 20 bytes in all. It is written once with Opros_to and that
            // result is returned; no reply is read. cdata must not be null.
            List<byte> bytes = new List<byte>();

            //FmWrT
            bytes.Add(70);
            bytes.Add(109);
            bytes.Add(87);
            bytes.Add(114);
            bytes.Add(84);

            //тип устройства
            bytes.Add((byte)type_device);
            // The device type takes one byte, followed by a fixed zero, so type values above 255
            // are truncated.
            bytes.Add((byte)0);

            //поколение
            bytes.Add((byte)gen);

            //Количество байт бинарного файла с новой прошивкой
            byte[] bytesdlinabin = BitConverter.GetBytes(cdata.Length);
            // Reversing on a little-endian host puts the most significant byte first, so a 10-byte
            // image gives 00 00 00 0A.
            if (IsLittleEndian == true) Array.Reverse(bytesdlinabin);

            bytes.Add(bytesdlinabin[0]);
            bytes.Add(bytesdlinabin[1]);
            bytes.Add(bytesdlinabin[2]);
            bytes.Add(bytesdlinabin[3]);

            //32 - х разрядная контрольная сумма данных бинарного файла с новой прошивкой вычисленная алгоритмом CRC-32 / MPEG - 2.            
            uint[] masbytecrc32data = new uint[cdata.Length];
            // Each firmware byte is widened to uint because CRC_MPEG2.CRC32_MPEG_2 takes a uint
            // array and a count.
            for (int i = 0; i < cdata.Length; i++)
            {
                masbytecrc32data[i] = cdata[i];
            }

            byte[] bytescrc32data = BitConverter.GetBytes(CRC_MPEG2.CRC32_MPEG_2(masbytecrc32data, masbytecrc32data.Length));
            // Written most significant byte first, like the length.
            if (IsLittleEndian == true) Array.Reverse(bytescrc32data);

            bytes.Add(bytescrc32data[0]);
            bytes.Add(bytescrc32data[1]);
            bytes.Add(bytescrc32data[2]);
            bytes.Add(bytescrc32data[3]);          

            //32 - х разрядная контрольная сумма сообщения вычисленная алгоритмом CRC-32 / MPEG - 2.            
            uint[] masbytecrc32mes = new uint[bytes.Count - 4];
            // The message CRC covers bytes from index 4, the last of the five leading ASCII bytes,
            // through the firmware CRC. That is 12 bytes, since 16 have been added at this point.
            for (int i = 4; i < bytes.Count; i++)
            {
                masbytecrc32mes[i - 4] = bytes[i];
            }

            byte[] bytescrc32 = BitConverter.GetBytes(CRC_MPEG2.CRC32_MPEG_2(masbytecrc32mes, masbytecrc32mes.Length));
            if (IsLittleEndian == true) Array.Reverse(bytescrc32);

            bytes.Add(bytescrc32[0]);
            bytes.Add(bytescrc32[1]);
            bytes.Add(bytescrc32[2]);
            bytes.Add(bytescrc32[3]);

            // Returns 0 when the message was written and -1 when the write threw.
            return Opros_to(bytes.ToArray());

        }
        /// <summary>
        /// Переименовать устройство (change name of the device)
        /// </summary>
        /// <param name="address"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int RenameDevice(byte[] address, string name)
        {
            // Characters outside ASCII are encoded as '?' by ASCIIEncoding.
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            byte[] byteArray = asciiEncoding.GetBytes(name);

            // The payload is the name length in one byte, four zero bytes, then the name. For
            // "Bob" it is 03 00 00 00 00 42 6F 62, eight bytes.
            byte[] data = new byte[byteArray.Length + 1 + 4] ;//длина имени +1 - количество байт длины имени + 4 padding bytes

            // The length byte keeps only the low eight bits, so names longer than 255 characters
            // wrap.
            data[0] = (byte)byteArray.Length;
            data[1] = (byte)0;
            data[2] = (byte)0;
            data[3] = (byte)0;
            data[4] = (byte)0;

            for (int i = 5; i < data.Length; i++ )
            {
                data[i] = byteArray[i - 5];
            }

            byte command_code = 17;
            byte index1 = 12;

            int index2 = data.Length;            

            // The arguments go in the order (12, 17, ...), so the frame starts AA 55 11, then the
            // payload length, then 0C, the address and the payload.
            Response response = UniSend(index1, command_code, index2, address, data, 0);

            int res = -1;
            // Returns -1 unless a type-0 reply supplies its type_mess.
            if (response.type == 0)
            {
                res = response.type_mess;
            }
            return res;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public SortedList GetGroupSettings1(byte[] address)
        {
            // Sends AA 55 22 04 0F plus the address and expects a payload of at least 11 bytes. It
            // returns null when there is no payload or the payload is shorter.
            byte command_code = 34;
            int len = 4;
            Response response = UniSend(15, command_code, len, address, null, 0);
            if (response.data == null) return null;
            if (response.data.Count < 11) return null;

            byte[] dataresponse = new byte[response.data.Count];
            SortedList parameterssortedlist = new  SortedList();

            for (int i = 0; i < response.data.Count; i++)
            {
                dataresponse[i] = response.data[i];
            }
            // Payload bytes 0 to 3 are copied into the gen, year, month and subversion fields of a
            // VersionDevice.
            VersionDevice versiondevice = new VersionDevice();
            versiondevice.gen = dataresponse[0];
            versiondevice.year = dataresponse[1];
            versiondevice.month = dataresponse[2];
            versiondevice.subversion = dataresponse[3];

            //серийный номер
            byte[] bytes0 = new byte[4];
            // Bytes 4 to 6 form a 24-bit serial number, most significant byte first; 01 02 03
            // gives 66051. A leading zero pads it to four bytes, and the reversal on little-endian
            // hosts lets ToInt32 read it big-endian.
            bytes0[0] = 0;
            bytes0[1] = dataresponse[4];
            bytes0[2] = dataresponse[5];
            bytes0[3] = dataresponse[6];
            if (IsLittleEndian == true) Array.Reverse(bytes0);
            
            int seyrialnumber = BitConverter.ToInt32(bytes0, 0);

            //ID
            byte[] bytes1 = new byte[4];
            // Bytes 7 and 8 are a 16-bit ID, most significant byte first; 00 2A gives 42.
            bytes1[0] = 0;
            bytes1[1] = 0;
            bytes1[2] = dataresponse[7];
            bytes1[3] = dataresponse[8];
            if (IsLittleEndian == true) Array.Reverse(bytes1);
            
            int ID = BitConverter.ToInt32(bytes1, 0);

            ////type_device
            int type_device = Convert.ToInt32(dataresponse[9]);

            // Byte 10 gives the name length, and the name follows from byte 11.
            byte lendata = dataresponse[10];

            // If the payload is shorter than the stated length, only the bytes present are copied.
            // The rest of namedata stays zero and decodes as NUL characters.
            int indLenName = 11 + lendata;
            if (response.data.Count < indLenName)
            {
                indLenName = response.data.Count; 
            }

            byte[] namedata = new byte[lendata];
            for (int i = 11; i < indLenName; i++)
            {
                dataresponse[i] = response.data[i];
                namedata[i - 11] = response.data[i];
            }

            string name = Encoding.ASCII.GetString(namedata);         

            // The keys are fixed strings. The values are a VersionDevice, a string and three ints.
            parameterssortedlist.Add("Version", versiondevice);
            parameterssortedlist.Add("Name", name);
            parameterssortedlist.Add("ID", ID);
            parameterssortedlist.Add("serial_number", seyrialnumber);
            parameterssortedlist.Add("type_device", type_device);

            return parameterssortedlist;
        }

        public ArrayList GetAmmunitionList(byte[] address)
        {
            byte command_code = 34;
            int len = 4;
            // Sends AA 55 22 04 13 plus the address. It returns null when no payload arrives or
            // the payload is shorter than four bytes.
            List<byte> respdata = UniSend(0x13, command_code, len, address, null, 0).data;
            if (respdata == null || respdata.Count < len) return null;

            ArrayList al = new ArrayList();

            return al;
        }

        public int[] FullSearchDevice()
        {
            int max_range_id = 1000;
            for (int id = 0; id < max_range_id; id++)
            {
                AddressDevice addressdevice = new AddressDevice(0, 0, id);                
            }

            return new int[max_range_id];
        }
        /// <summary>
        /// Поиск по ID. Устанавливает, что устройство по данному адресу присутствует
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int CheckDevice(byte[] address)
        {
            int res = -1;

            // The frame is AA 55 22 04 0D, then the address and the checksum, with four 255 bytes
            // used for a null address. Only a YE payload (type_mess 2) returns 1. Every other
            // reply, OK included, returns -1.
            byte command_code = 13;
            if (address == null)
            {
                address = new byte[4];

                address[0] = 255;
                address[1] = 255;
                address[2] = 255;
                address[3] = 255;
            }

            byte index1 = 34;
            int index2 = 4;

            // Uses depth 0, so a ZN reply can be resent up to ten times for each probed address.
            Response response = UniSend(command_code, index1, index2, address, null, 0);

            if (response.type_mess == 2)
            {
                res = 1;
            }
            return res;
        }
        /// <summary>
        /// get serial number only for base
        /// </summary>
        /// <returns></returns>
        public int GetSerialNumberTranslator()
        {
            // The frame AA 55 33 00 03 30 asks the base for its serial number.
            byte command_code = 51;
            int len = 0;
            Response response = this.UniSend(3, command_code, len, null, null, 0);
            
            int res = -1;//-1, -2, -3, -4, -5, 1, 2
            if (response.type == 1)
            {
                // A payload shorter than four bytes gets zeros inserted at the front until it is
                // four long. An empty payload becomes 00 00 00 00 and yields 0.
                if (response.data.Count < 4)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        response.data.Insert(0, 0);
                        if (response.data.Count == 4) break;
                    }
                }

                // Reversing the list and then calling ToInt32 reads the payload most significant
                // byte first: 01 02 03, padded to 00 01 02 03, gives 66051. A payload longer than
                // four bytes is not trimmed, so after reversal ToInt32 reads its last four
                // received bytes.
                if (this.IsLittleEndian == true) response.data.Reverse();

                res = BitConverter.ToInt32(response.data.ToArray(), 0);
                serial_base = res;                
            }
            else
            {
                // type_mess is returned instead, so a type-0 OK reply yields 1, and serial_base
                // keeps its previous value.
                res = response.type_mess;
            }

            return res;
        }

        /// <summary>
        /// full list devices (search)
        /// </summary>
        /// <returns></returns>
        public ArrayList SearchDevices(int[] list_id)
        {
            // Probes every ID twice with CheckDevice. The first pass sets address byte 0 to 0 and
            // records Headband objects; the second sets it to 1 and records Weapon objects.
            // Headbands come first in the result. An empty list_id sends nothing and returns an
            // empty list.
            ArrayList listdevices = new ArrayList();

            int type = 0;//type id 0-headband 1-weapon
            for (int idc = 0; idc < list_id.Length; idc++)
            {
                int id = list_id[idc];
                
                byte[] id_bit = BitConverter.GetBytes(id);

                //порядок бит считанных из int
                if (IsLittleEndian == true) id_bit.Reverse();
                // The address is the type, byte 1 of BitConverter.GetBytes(id), byte 0, then 0. On
                // a little-endian host, ID 300 gives 00 01 2C 00.
                byte[] address = new byte[4];//address = 00.ffff.00
                address[0] = (byte)type;
                address[1] = id_bit[1];
                address[2] = id_bit[0];
                address[3] = 0;

                    if (this.CheckDevice(address) == 1)
                    {
                        Headband headband = new Headband();
                        headband.addressdevice = new AddressDevice((byte)type, 0, id);
                        headband.type_device = 1;
                        headband.Id = id;
                        listdevices.Add(headband);
                    }                

                //status bar информация о состоянии поискового процесса
                currprogress = (double)idc / (list_id.Length * 2); 
            }


            type = 1;
            for (int idc = 0; idc < list_id.Length; idc++)
            {
                int id = list_id[idc];

                byte[] id_bit = BitConverter.GetBytes(id);

                //порядок бит считанных из int
                if (IsLittleEndian == true) id_bit.Reverse();
                byte[] address = new byte[4];//address = 00.ffff.00
                address[0] = (byte)type;
                address[1] = id_bit[1];
                address[2] = id_bit[0];
                address[3] = 0;

                if (this.CheckDevice(address) == 1)
                {
                    Weapon weapon = new Weapon();
                    weapon.addressdevice = new AddressDevice((byte)type, 0, id);
                    weapon.type_device = 1;
                    weapon.Id = id;
                    listdevices.Add(weapon);
                }

                //status bar информация о состоянии поискового процесса
                currprogress = (double)(list_id.Length + idc) / (list_id.Length * 2); 
            }
            
            return listdevices;
        }
        /// <summary>
        /// Отослать звуковое сообщение звуковому устройству
        /// </summary>
        /// <param name="address">адрес устройства (2 байта)</param>
        /// <param name="numsound">номер звука</param>
        /// <returns></returns>
        public int SendSFM(int address, int numsound)
        {
            // BitConverter gives native byte order, so on a little-endian host data[2] is the
            // address's low byte and data[3] the next byte.
            byte[] address_byte = BitConverter.GetBytes(address);

            // Builds a seven-byte message: 170, 10, two address bytes, the sound number twice,
            // then a checksum. Unlike UniSend's checksum, this one includes the leading 170,
            // because it XORs bytes 0 to 5.
            byte[] data = new byte[7];
            data[0] = 170;
            data[1] = 10;
            data[2] = address_byte[0];
            data[3] = address_byte[1];
            data[4] = (byte)numsound;
            data[5] = (byte)numsound;
            data[6] = CalcCrc(data, 0, 6);
            // The reply from SendTheCommandN is discarded, and 0 is always returned.
            SendTheCommandN(data, 1000);

            return 0;
        }

        #region helpers

        /// <summary>
        /// Returns the XOR of count bytes starting at start; count 0 gives 0. The caller must keep
        /// start + count within the array. For 33 00 02 the result is 31.
        /// </summary>
        private byte CalcCrc(byte[] massbytes, int start, int count)
        {
            byte crc = 0;
            for (int i = start; i < start + count; i++)
            {
                crc ^= massbytes[i];
            }
            return crc;
        }

        /// <summary>
        /// Writes, waits IntervalGet * 2 ms, then reads with a 100 ms quiet window. The result is
        /// whatever OprosBytes returns, which may be empty or null.
        /// </summary>
        public byte[] SendTheCommandN(byte[] command, int timeout)
        {
            Opros_to(command);

            Thread.Sleep(IntervalGet * 2);

            return OprosBytes(100);
        }

        /// <summary>
        /// Write only. It returns Opros_to's 0 or -1, not a byte count.
        /// </summary>
        public int SendNR(byte[] command)
        {
            int bytess = Opros_to(command);
            return bytess;
        }


        /// <summary>
        /// Collects one reply by polling every 1 ms. With nothing received it stops timeout1 ms
        /// after the start. Once bytes appear, it stops when timeout_growth ms pass without the
        /// count rising, or when 1024 bytes are buffered. It then reads what is buffered, clears
        /// both port buffers and returns the bytes: null if the port is closed or the read throws,
        /// an empty array if nothing came.
        /// </summary>
        public byte[] OprosBytes(int timeout_growth)
        {
            int lenbytesread = 1024;
            byte[] inData = new byte[lenbytesread];
            int n = 0;
            DateTime dt0 = DateTime.Now;

            if (!ComPort.IsOpen) return null;
            DateTime dtStopReceiving = DateTime.Now;
            DateTime dtStartReceiving = DateTime.Now;
            int temp_buffer = 0;

            // Example with timeout_growth 10: bytes first seen at 30 ms, with the last growth at
            // 42 ms, end the loop shortly after 52 ms. With no bytes at all, the loop ends after
            // 150 ms.
            while (ComPort.BytesToRead < lenbytesread)
            {
                Thread.Sleep(1);

                if (ComPort.BytesToRead > temp_buffer)
                {
                    dtStopReceiving = DateTime.Now;
                    temp_buffer = ComPort.BytesToRead;
                }
                if (temp_buffer == 0)
                {
                    if ((DateTime.Now - dtStartReceiving).TotalMilliseconds > timeout1)
                    {
                        break;
                    }
                }
                else
                {
                    if ((DateTime.Now - dtStopReceiving).TotalMilliseconds > timeout_growth)
                    {
                        break;
                    }
                }
            }

            // The count is taken once here. Bytes arriving after this point are thrown away by
            // DiscardInBuffer below.
            n = ComPort.BytesToRead;
            byte[] result_buffer = new byte[n];

            try
            {
                n = ComPort.Read(inData, 0, n);


                // Only the count Read actually returned is copied; any shortfall leaves zeros at
                // the end of result_buffer.
                for (int i = 0; i < n; i++)
                {
                    result_buffer[i] = inData[i];
                }
            }
            catch (Exception e)
            {
                return null;
            }

            // Clearing both buffers keeps late or leftover bytes from being taken as the start of
            // the next reply.
            ComPort.DiscardInBuffer();
            ComPort.DiscardOutBuffer();

            return result_buffer;
        }


        /// <summary>
        /// Обработка ответа от радиобазы и устройства
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private Response ResponseProcessing(byte[] response)
        {
            // Sorts a raw reply into type and type_mess. type is 0 for code 17, 1 for code 34 and
            // -1 on error. type_mess is -10 for no reply or fewer than two bytes, -2 for a wrong
            // header, -1 for a checksum mismatch and -11 for any exception. For payload text it is
            // 1 for OK, 2 for YE, -3 for TO, -4 for ZN and -5 for NR.
            Response resp = new Response();
            resp.allresponse = response;
            // The raw bytes and their ASCII text are kept even when the reply is rejected below.
            // The text stays unset for an empty array.
            if (response != null)
            {
                if (response.Length != 0)
                {
                    resp.allresponse_string = Encoding.ASCII.GetString(response);
                }                
            }

            try
            {
                if ((response == null) || (response.Length < 2))
                {
                    resp.type = -1;
                    resp.type_mess = -10;
                    return resp;
                }

                if ((response[0] == 170) && (response[1] == 85))//AA,55
                {
                    // The checksum covers byte 2 through the second-to-last byte, the same range
                    // UniSend uses. The last byte is the received checksum.
                    if (CalcCrc(response, 2, response.Length - 3) != response[response.Length - 1])
                    {
                        resp.type = -1;
                        resp.type_mess = -1;
                        return resp;
                    }
                    if (response[2] == 17)//response
                    {
                        resp.type = 0;
                        resp.data = new List<byte>();
                        // Byte 3 is the payload length, and the payload starts at byte 4. A length
                        // that runs past the array throws, and the reply ends as type_mess -11.
                        for (int i = 0; i < response[3]; i++)
                        {
                            resp.data.Add(response[4 + i]);
                        }
                    }

                    if (response[2] == 34)
                    {
                        resp.type = 1;
                        resp.data = new List<byte>();
                        for (int i = 0; i < response[3]; i++)
                        {
                            resp.data.Add(response[4 + i]);
                        }
                    }

                    // If byte 2 was neither 17 nor 34, data is still null here and this line
                    // throws, so such replies end with type_mess -11. Payload text other than the
                    // five codes leaves type_mess unassigned by this method.
                    resp.resp_mess = Encoding.ASCII.GetString(resp.data.ToArray());

                    switch (resp.resp_mess)
                    {
                        case "OK": resp.type_mess = 1; break;
                        case "TO": resp.type_mess = -3; break;
                        case "YE": resp.type_mess = 2; break;
                        case "ZN": resp.type_mess = -4; break;
                        case "NR": resp.type_mess = -5; break;
                    }
                }
                else
                {
                    resp.type = -1;
                    resp.type_mess = -2;
                    return resp;
                }
            }
            catch (Exception e)
            {
                resp.type = -1;
                resp.type_mess = -11;
                return resp;
            }

            return resp;
        }

        #endregion

        #region Патметры

        /// <summary>
        /// Описание одного параметра устройства
        /// </summary>
        public class DataStructure
        {
            /// <summary>
            /// length_bits is the field's width in the packed bit string, and index orders fields
            /// within one group_settings group. value is written by GetDataForDeviceConfig before
            /// packing.
            /// </summary>
            public string label;//Name				
            public int index;//index value
            public int length_bits;//length values in bit				
            public int support; //Признак поддержки параметра устройством	
            public int value;//Значение параметра 	
            public int group_settings;
        }

        /// <summary>
        /// Сформировать массив описаний параметров
        /// </summary>
        private void GetMasParameters()
        {
            // Entries are appended in wire order, and index counts up from 0 within each group.
            // Group 0 is Version 32 bits, serial_number 24, Id 16, type_device 8 and Name 160, so
            // its fields start at bit offsets 0, 32, 56, 72 and 80.
            DataStructure ds = new DataStructure();
            int group_settings = 0;
            int number_paramet = 0;
            ds.label = "Version";
            ds.index = number_paramet;
            ds.length_bits = 32;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);

            number_paramet++;
            ds = new DataStructure();
            ds.label = "serial_number";
            ds.index = number_paramet;
            ds.length_bits = 24;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;

            ds = new DataStructure();
            ds.label = "Id";
            ds.index = number_paramet;
            ds.length_bits = 16;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;

            ds = new DataStructure();
            ds.label = "type_device";
            ds.index = number_paramet;
            ds.length_bits = 8;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;

            ds = new DataStructure();
            ds.label = "Name";
            ds.index = number_paramet;
            ds.length_bits = 8 * 20;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;



            // Group 1 restarts index at 0. Its thirty fields total 112 bits, exactly 14 bytes.
            group_settings = 1;//это браслет
            number_paramet = 0;
            ds = new DataStructure();

            ds.label = "RateOfFire";
            ds.index = number_paramet;
            ds.length_bits = 11;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "Ammo";
            ds.index = number_paramet;
            ds.length_bits = 10;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "DamageLSD";
            ds.index = number_paramet;
            ds.length_bits = 8;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "TypeAmmo";
            ds.index = number_paramet;
            ds.length_bits = 3;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "ClipSize";
            ds.index = number_paramet;
            ds.length_bits = 8;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "ShotDelay";
            ds.index = number_paramet;
            ds.length_bits = 6;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "StunningTime";
            ds.index = number_paramet;
            ds.length_bits = 6;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "СontusionTime";
            ds.index = number_paramet;
            ds.length_bits = 6;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "DamageMiles";
            ds.index = number_paramet;
            ds.length_bits = 4;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "BacklightShot";
            ds.index = number_paramet;
            ds.length_bits = 2;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "RechargeTimeToShutter";
            ds.index = number_paramet;
            ds.length_bits = 4;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "StoreRechargeTime";
            ds.index = number_paramet;
            ds.length_bits = 4;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "ShotVolume";
            ds.index = number_paramet;
            ds.length_bits = 3;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "Volume";
            ds.index = number_paramet;
            ds.length_bits = 3;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "RechargeType";
            ds.index = number_paramet;
            ds.length_bits = 2;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "СutOffValve";
            ds.index = number_paramet;
            ds.length_bits = 3;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "ModeOfLife";
            ds.index = number_paramet;
            ds.length_bits = 3;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "ModeOfDeath";
            ds.index = number_paramet;
            ds.length_bits = 3;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "Overheat";
            ds.index = number_paramet;
            ds.length_bits = 2;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "Laser";
            ds.index = number_paramet;
            ds.length_bits = 2;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "RechargeSound";
            ds.index = number_paramet;
            ds.length_bits = 2;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "Сutoff";
            ds.index = number_paramet;
            ds.length_bits = 1;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "Display";
            ds.index = number_paramet;
            ds.length_bits = 2;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            // Reserved fields take space in the layout like any other field, so removing one would
            // shift every later offset.
            ds.label = "Reserved";
            ds.index = number_paramet;
            ds.length_bits = 2;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "Recoil";
            ds.index = number_paramet;
            ds.length_bits = 1;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "AutomaticRecharge";
            ds.index = number_paramet;
            ds.length_bits = 1;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "HandSensor";
            ds.index = number_paramet;
            ds.length_bits = 1;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "CombatReadiness";
            ds.index = number_paramet;
            ds.length_bits = 1;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            // The 7-bit Battery field is followed by a 1-bit Reserved2, bringing the group to the
            // full 112 bits.
            ds.label = "Battery";
            ds.index = number_paramet;
            ds.length_bits = 7;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
            ds = new DataStructure();
            ds.label = "Reserved2";
            ds.index = number_paramet;
            ds.length_bits = 1;
            ds.support = 0;
            ds.group_settings = group_settings;
            MasParameters.Add(ds);
            number_paramet++;
        }
        /// <summary>
        /// Получаем настройки для записи в устройство /
        /// Формируем массив данных для передачи в устройство на основе информации из базы и вносимых изменений
        /// bits array - set_group settings Job-8. 
        /// take the parameters defined in the table config_device_def_sl1 or config_gamer_def_sl1
        /// </summary>
        /// <param name="type_device">тип устройства - 0-браслет или 1-оружие</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public byte[] GetDataForDeviceConfig(int type_device, SortedList parameters)
        {
            // Pairs each named value with its descriptor, keyed by descriptor index. Packing
            // therefore follows wire order rather than the alphabetical key order of parameters.
            SortedList temparameters = new SortedList();

            for (int i = 0; i < parameters.Count; i++)
            {
                DataStructure ds = new DataStructure();
                // Numeric values and digit strings convert, and a null value becomes 0. Other
                // values make Convert.ToInt32 throw.
                int value = Convert.ToInt32(parameters.GetByIndex(i));

                // type_device 1 looks names up in MasParametersDevice_SL1 and any other value in
                // MasParametersGamer_SL1. Every name must exist there; otherwise ds is null and
                // the next line throws.
                if (type_device == 1)
                {
                    ds = MasParametersDevice_SL1[parameters.GetKey(i).ToString()] as DataStructure;
                }
                else
                {
                    ds = MasParametersGamer_SL1[parameters.GetKey(i).ToString()] as DataStructure;
                }

                // The value is written into the shared descriptor itself, so it stays in the
                // lookup list after this call.
                ds.value = value;
                // Two names that map to the same index make SortedList.Add throw
                // ArgumentException.
                temparameters.Add(ds.index, ds);
            }
            
            //формируем последовательность бит
            List<string> masstring = new List<string>();
            for (int i = 0; i < temparameters.Count; i++)
            {
                DataStructure ds = temparameters.GetByIndex(i) as DataStructure;
                // Base-2 text of the value. A value wider than its field keeps only its low
                // length_bits bits: 13 (1101) in a 3-bit field becomes 101. A negative number
                // gives 32 ones in two's complement, so it becomes all ones.
                string result_bits = Convert.ToString(ds.value, 2);

                if (result_bits.Length > ds.length_bits)
                {
                    string cut_result_bits = result_bits.Substring(result_bits.Length - ds.length_bits, ds.length_bits);
                    result_bits = cut_result_bits;
                }
                // Shorter values are zero-padded on the left; 3 in a 6-bit field becomes 000011.
                masstring.Add(result_bits.PadLeft(ds.length_bits, '0'));
            }

            string totalresult = "";
            for (int i = 0; i < masstring.Count; i++)
            {
                totalresult += masstring[i];
            }

            //формировать побайтный массив
            List<byte> listbyte = new List<byte>();
            // The concatenated bits are cut into octets from the left, and a short last octet is
            // padded with zeros on the right. Fields 101 and 000011 give 101000011, which becomes
            // A1 then 80.
            for (int i = 0; i < totalresult.Length; i = i + 8)
            {
                int[] masbitbyte = new int[8];
                //заполншяем неполные октеты
                for (int j = 0; j < 8; j++)
                {
                    if (i + j < totalresult.Length)
                    {
                        masbitbyte[j] = totalresult[i + j] - '0';
                    }
                    else
                    {
                        masbitbyte[j] = 0;
                    }
                }

                int src0 = masbitbyte[7] * 128 + masbitbyte[6] * 64 + masbitbyte[5] * 32 + masbitbyte[4] * 16 + masbitbyte[3] * 8 + masbitbyte[2] * 4 + masbitbyte[1] * 2 + masbitbyte[0] * 1;
                // src1 gives masbitbyte[0] the weight 128, so the first bit of each octet is its
                // most significant bit.
                int src1 = masbitbyte[7] * 1 + masbitbyte[6] * 2 + masbitbyte[5] * 4 + masbitbyte[4] * 8 + masbitbyte[3] * 16 + masbitbyte[2] * 32 + masbitbyte[1] * 64 + masbitbyte[0] * 128;

                string temp_ = Convert.ToString(src0, 2).PadLeft(8, '0');
                string temp1_ = Convert.ToString(src1, 2).PadLeft(8, '0');
                listbyte.Add((byte)src1);
            }

            return listbyte.ToArray();
        }
        /// <summary>
        /// заполняем:
        /// 1. Параметр устройства в случае если настройки для устройства (  dataDevice)
        /// 2. Группу настроек игрока, в случае если настройки с браслета для игрока ( dataGamer)
        /// </summary>
        /// <param name="type_device">0-headband 1-weapon</param>
        /// <param name="group_settings">0-headband or client 1-weapon or device</param>
        /// <param name="Device"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public Object GetDeviceInfoFromData(int type_device, int group_settings, Object Device, byte[] data)
        {
            // Reverses the packing for the group 0 descriptors. data is expanded to a bit string,
            // most significant bit of each byte first, and fields are read in index order at
            // running offsets; Name takes whatever bits remain. Each field becomes an int, and for
            // type_device 0 or 1 the values are copied into matching properties of Device.
            Object res = null;

            SortedList<int, DataStructure> masStructure = new SortedList<int, DataStructure>();

            //формируем таблицу по параметрам устройства/браслета
            for (int i = 0; i < this.MasParameters.Count; i++)
            {
                // Only descriptors with group_settings 0 are collected, keyed by their index so
                // the read order matches the packed order.
                if (this.MasParameters[i].group_settings == 0) masStructure.Add(this.MasParameters[i].index, this.MasParameters[i]);
            }


            SortedList tempdataresponse = new SortedList();

            string strByte = "";
            //обратиться к значению по ind->  parameter
            for (int j = 0; j < data.Length; j++)
            {
                // Each byte becomes eight characters; for example, 0x05 gives 00000101.
                strByte += Convert.ToString(data[j], 2).PadLeft(8, '0');
            }

            int skipparameters = 0;

            //фиксируем значения битовых полей
            for (int i = 0; i < masStructure.Count; i++)
            {
                DataStructure ds = masStructure.ElementAt(i).Value;
                int len1 = ds.length_bits;
                // Name is last in index order, so its width is the rest of the bit string. data
                // must cover the 80 bits before it, ten bytes, or Substring throws.
                if (ds.label == "Name")
                {
                    /*если дошли до этого поля, то все что осталось - это длина имени*/
                    len1 = strByte.Length - skipparameters;
                }

                string strbyte_angular = strByte.Substring(skipparameters, len1);

                //дополняем незаполенный октет                
                int skipbits = (8 - strbyte_angular.Length % 8) % 8;
                for (int j = 0; j < skipbits; j++)
                {
                    strbyte_angular = strbyte_angular.Insert(0, "0");
                }

                // The buffer is at least four bytes, so ToInt32 always has enough, and the field's
                // bytes go at its right-hand end with zeros before them. Serial bits 00000001
                // 00000010 00000011 fill it as 00 01 02 03, which after reversal on a
                // little-endian host reads as 66051.
                byte[] masbyte = new byte[Math.Max(4, strbyte_angular.Length / 8)];
                for (int j = 0; j < strbyte_angular.Length / 8; j++)
                {
                    byte tb = Convert.ToByte(strbyte_angular.Substring(j * 8, 8), 2);

                    masbyte[masbyte.Length - strbyte_angular.Length / 8 + j] =tb;
                }

                //корректируем длину данных и порядок байт на LittleEndian
                if (IsLittleEndian == true) Array.Reverse(masbyte);
                //опеределяем данные
                int value_par = BitConverter.ToInt32(masbyte, 0);

                // The group 0 labels are all different, so this Add never meets a duplicate key.
                tempdataresponse.Add(ds.label, value_par);

                skipparameters += ds.length_bits;
            }


            //создаем коллекцию параметров
            res = tempdataresponse;

            //заполняем устройства(базу/браслет)
            switch (type_device)
            {
                case 0://headband
                    Headband hb = Device as Headband;
                    for (int i=0;i < tempdataresponse.Count; i++)
                    {
                        // Properties are matched by exact label, such as serial_number or Id, and
                        // labels with no such property are skipped. A matching property must
                        // accept an int, since SetValue receives the boxed int.
                        PropertyDescriptor prop = TypeDescriptor.GetProperties(hb)[tempdataresponse.GetKey(i).ToString()];
                        if (prop != null)
                        {
                            prop.SetValue(hb, tempdataresponse.GetByIndex(i));
                        }
                    }

                    res = hb;
                    break;
                case 1://weapon
                    Weapon w = Device as Weapon;

                    for (int i = 0; i < tempdataresponse.Count; i++)
                    {
                        PropertyDescriptor prop =TypeDescriptor.GetProperties(w)[tempdataresponse.GetKey(i).ToString()];
                        if (prop != null)
                        {
                            prop.SetValue(w, tempdataresponse.GetByIndex(i));
                        }
                    }

                    res = w;
                    break;
            }

            return res;
        }
        #endregion
    }
}
