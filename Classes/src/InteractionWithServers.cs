using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace Classes
{
    /// <summary>
    /// Обмен с сервером статистики: регистрация игры и команды (act=0..5), загрузка статистики,
    /// база игроков и команд клуба (conf\swti\wsptlocal.bin), JSON для Wi-Fi сервера.
    /// Адрес сервера: ключ UrlStatServer в conf.ini.
    /// </summary>
    public class InteractionWithServers
    {
        public volatile int ULDBP_result = 0;   // 1 синхронизировано, -10 идёт обновление, -3 клуб не авторизован, -2 нет связи
        public int uniq_id_game = 0;            // id игры на сервере (idu), -2 - регистрация не удалась
        public string id_game = "";             // код игры для страницы статистики
        public string url_server = "https://stats-server.example/control/control.php";

        JavaScriptSerializer serializer = new JavaScriptSerializer();

        [Serializable]
        public class TeamWS
        {
            public int idteam;
            public string name;
        }

        [Serializable]
        public class PlayerWS
        {
            public int idplayer;
            public string name;
            public int idteam;
        }

        public class DataT
        {
            public object list;      // null или object[] из object[]{значение, подпись}
            public int is_readonly;
            public int start;
            public int finish;
            public string name;
            public int type;         // 0 - число в диапазоне, 1 - список
            public int index;
        }

        public InteractionWithServers()
        {
            try
            {
                Configuration conf = new Configuration();
                if (conf.MasConfig.ContainsKey("UrlStatServer"))
                    url_server = conf.MasConfig["UrlStatServer"].ToString();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// POST запрос (application/x-www-form-urlencoded) на сервер статистики, "-2" при отсутствии связи
        /// </summary>
        public string PostQueryOnServer(string form)
        {
            try
            {
                WebRequest request = WebRequest.Create(url_server);
                byte[] byteArray = Encoding.UTF8.GetBytes(form);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = byteArray.Length;
                request.Timeout = 15000;
                using (Stream dataStream = request.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);
                }
                using (WebResponse response = request.GetResponse())
                {
                    return new StreamReader(response.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                ErrorLog elog = new ErrorLog();
                elog.startpath = Application.StartupPath;
                elog.AddError("Ошибка PostQueryOnServer", "", ex.Message);
                return "-2";
            }
        }

        /// <summary>
        /// Отправка файла (multipart/form-data) на сервер, ответ сервера или "-2" при отсутствии связи
        /// </summary>
        public string HttpUploadFile(string url, string file, string paramName, string contentType, bool keepAlive)
        {
            try
            {
                string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
                byte[] boundarybytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

                HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(url);
                wr.ContentType = "multipart/form-data; boundary=" + boundary;
                wr.Method = "POST";
                wr.KeepAlive = keepAlive;
                wr.Timeout = 60000;

                using (Stream rs = wr.GetRequestStream())
                {
                    rs.Write(boundarybytes, 0, boundarybytes.Length);
                    string header = "Content-Disposition: form-data; name=\"" + paramName + "\"; filename=\""
                        + Path.GetFileName(file.Replace("\\", "/")) + "\"\r\nContent-Type: " + contentType + "\r\n\r\n";
                    byte[] headerbytes = Encoding.UTF8.GetBytes(header);
                    rs.Write(headerbytes, 0, headerbytes.Length);
                    byte[] filebytes = File.ReadAllBytes(file);
                    rs.Write(filebytes, 0, filebytes.Length);
                    byte[] trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                    rs.Write(trailer, 0, trailer.Length);
                }
                using (WebResponse wresp = wr.GetResponse())
                {
                    return new StreamReader(wresp.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                ErrorLog elog = new ErrorLog();
                elog.startpath = Application.StartupPath;
                elog.AddError("Ошибка HttpUploadFile", "", ex.Message);
                return "-2";
            }
        }

        /// <summary>
        /// Загрузка игроков и команд клуба с сервера в conf\swti\wsptlocal.bin (act=6)
        /// </summary>
        public void UpdateLocalDBPlayers()
        {
            try
            {
                TehPO.WebStId web = new TehPO.WebStId();
                SortedList smd = web.GetObject(Application.StartupPath + "\\conf\\swti\\wsicl.bin") as SortedList;
                if (smd == null || smd["id"] == null || smd["login"] == null || smd["hp"] == null)
                {
                    ULDBP_result = -3;
                    return;
                }
                string resp = PostQueryOnServer("act=6&id=" + smd["id"] + "&login=" + Uri.EscapeDataString(smd["login"].ToString())
                    + "&hp=" + smd["hp"]);
                if (resp == "-2" || resp == "-3")
                {
                    ULDBP_result = Convert.ToInt32(resp);
                    return;
                }
                Dictionary<string, object> db = serializer.DeserializeObject(resp) as Dictionary<string, object>;
                SortedList PlayersGlobal = new SortedList();
                SortedList TeamsGlobal = new SortedList();
                foreach (object o in (object[])db["teams"])
                {
                    Dictionary<string, object> t = o as Dictionary<string, object>;
                    TeamWS tw = new TeamWS();
                    tw.idteam = Convert.ToInt32(t["idteam"]);
                    tw.name = t["name"].ToString();
                    TeamsGlobal[tw.idteam] = tw;
                }
                foreach (object o in (object[])db["players"])
                {
                    Dictionary<string, object> p = o as Dictionary<string, object>;
                    PlayerWS pw = new PlayerWS();
                    pw.idplayer = Convert.ToInt32(p["idplayer"]);
                    pw.name = p["name"].ToString();
                    pw.idteam = Convert.ToInt32(p["idteam"]);
                    PlayersGlobal[pw.idplayer] = pw;
                }
                ArrayList ms = new ArrayList();
                ms.Add(PlayersGlobal);
                ms.Add(TeamsGlobal);
                web.SetObject(Application.StartupPath + "\\conf\\swti\\wsptlocal.bin", ms);
                ULDBP_result = 1;
            }
            catch (Exception ex)
            {
                ULDBP_result = -1;
                ErrorLog elog = new ErrorLog();
                elog.startpath = Application.StartupPath;
                elog.AddError("Ошибка UpdateLocalDBPlayers", "", ex.Message);
            }
        }

        DataT NewDataT(int index, string name, int start, int finish, int is_readonly, object[] list)
        {
            DataT d = new DataT();
            d.index = index;
            d.name = name;
            d.start = start;
            d.finish = finish;
            d.is_readonly = is_readonly;
            d.list = list;
            d.type = list == null ? 0 : 1;
            return d;
        }

        /// <summary>
        /// Описание параметров конфигурации устройства (ключ - поле DeviceInfo) для веб-редактора
        /// </summary>
        public SortedList GetTypesData()
        {
            SortedList data = new SortedList();
            object[] teams = new object[] { new object[] { 0, "Красные" }, new object[] { 1, "Синие" },
                new object[] { 2, "Жёлтые" }, new object[] { 3, "Зелёные" } };
            object[] power = new object[] { new object[] { 0, "Мин." }, new object[] { 1, "Низкая" },
                new object[] { 2, "Средняя" }, new object[] { 3, "Макс." } };
            data.Add("Serial", NewDataT(0, "Серийный номер", 0, 0, 1, null));
            data.Add("Id", NewDataT(1, "Номер", 0, 255, 1, null));
            data.Add("Id_Team", NewDataT(2, "Команда", 0, 3, 0, teams));
            data.Add("HitsToDeath", NewDataT(3, "Попаданий до смерти", 1, 255, 0, null));
            data.Add("HitLose", NewDataT(4, "Урон", 1, 100, 0, null));
            data.Add("Power", NewDataT(5, "Мощность", 0, 3, 0, power));
            data.Add("CountHolder", NewDataT(6, "Количество магазинов", 0, 255, 0, null));
            data.Add("CountBullets", NewDataT(7, "Патронов в магазине", 0, 255, 0, null));
            data.Add("TimeReload", NewDataT(8, "Время перезарядки, сек", 0, 60, 0, null));
            data.Add("TimeShock", NewDataT(9, "Время паузы, сек", 0, 60, 0, null));
            data.Add("TimeAuto", NewDataT(10, "Время в авторежиме, сек", 0, 60, 0, null));
            data.Add("Version_firmware", NewDataT(11, "Версия прошивки", 0, 0, 1, null));
            return data;
        }

        public string ConvertToJsonO(object[] o)
        {
            return serializer.Serialize(o);
        }

        /// <summary>
        /// Команда {"idcommand","values","timecommand"} (admin.php или act=2) в object[]{idcommand, values, timecommand}
        /// </summary>
        public object[] ConvertCommandFromJson(string json)
        {
            Dictionary<string, object> d = serializer.DeserializeObject(json) as Dictionary<string, object>;
            return new object[] { d["idcommand"], d["values"] ?? "", d["timecommand"] ?? "" };
        }

        /// <summary>
        /// Конфигурация устройства (поля GetTypesData) в JSON
        /// </summary>
        public string GetConfigDeviceJson(DeviceInfo dev)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            foreach (DictionaryEntry de in GetTypesData())
            {
                d.Add(de.Key.ToString(), typeof(DeviceInfo).GetField(de.Key.ToString()).GetValue(dev));
            }
            return serializer.Serialize(d);
        }

        /// <summary>
        /// [0] текущее устройство игрока с Device.Id == idDevice, [1] его копия с новой конфигурацией:
        /// model = "Поле:значение,Поле:значение" (поля GetTypesData), typepl >= 0 - новая команда (Id_Team)
        /// </summary>
        public DeviceInfo[] GetDeviceForWriteP(ArrayList MassTeams, int idDevice, string model, int typepl)
        {
            DeviceInfo[] res = new DeviceInfo[2];
            foreach (TeamInfo ti in MassTeams)
                foreach (PlayerInfo pi in ti.MassPlayers)
                    if (pi.Device.Id == idDevice)
                        res[0] = pi.Device;
            DeviceInfo nd = new DeviceInfo();
            foreach (FieldInfo fi in typeof(DeviceInfo).GetFields())
                fi.SetValue(nd, fi.GetValue(res[0]));
            SortedList types = GetTypesData();
            foreach (string pair in model.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(':');
                DataT dt = types[kv[0]] as DataT;
                if (dt == null || dt.is_readonly == 1)
                    continue;
                typeof(DeviceInfo).GetField(kv[0]).SetValue(nd, Convert.ToInt32(kv[1]));
            }
            if (typepl >= 0)
                nd.Id_Team = typepl;
            res[1] = nd;
            return res;
        }

        /// <summary>
        /// Игроки, их статистика и события для players.data (index.php?id=)
        /// </summary>
        public string GetPlayerInfoToJSON(List<GameEvent> events, ArrayList MassTeams)
        {
            List<object> lo = new List<object>();
            foreach (TeamInfo ti in MassTeams)
            {
                foreach (PlayerInfo pi in ti.MassPlayers)
                {
                    List<object> pev = new List<object>();
                    for (int i = 0; i < events.Count; i++)
                    {
                        GameEvent ge = events[i];
                        if (ge.is_showevent == 1 && (ge.IdDevice == pi.Device.Id || ge.Killer == pi.Device.Id))
                        {
                            Dictionary<string, object> e = new Dictionary<string, object>();
                            e.Add("datetime", ge.DT_Event.ToString("HH:mm:ss"));
                            e.Add("type", ge.TypeEvent);
                            e.Add("message", ge.Message);
                            pev.Add(e);
                        }
                    }
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    d.Add("id", pi.id_in_stat);
                    d.Add("device", pi.Device.Id);
                    d.Add("name", pi.Name);
                    d.Add("team", ti.TeamName);
                    d.Add("id_team", ti.Id_team);
                    d.Add("frags", pi.Frags);
                    d.Add("kills", pi.Kills);
                    d.Add("deaths", pi.Deaths);
                    d.Add("hits", pi.Hit);
                    d.Add("injured", pi.Injured);
                    d.Add("accuracy", pi.Accuracy);
                    d.Add("events", pev);
                    lo.Add(d);
                }
            }
            return serializer.Serialize(lo);
        }
    }
}
