using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using Apolyton.FastJson;
using Apolyton.FastJson.Data;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace Classes
{
    public class VK
    {
        public int expires_in = 0;//сколько секунд живет токен (смысла в этом нет, так как разработчик не поставил в библиотеку обновление токена)
        public int user_id = 0;//id пользователя
        private int is_internet=0;//0 - подключение к интернету отсуствует, 1 - есть
        private string appid = "YOUR_VK_APP_ID";

        //токен юзера
        public string
            access_token = "";
        //разрешения
        private string permissions
            = "photos,groups,wall";
        //версия api
        private string version_api = "4.99";
        private string redirect_uri
            = "https://oauth.vk.com/blank.html";
        //форма для получения токена от вк
        BrowserForm BF = new BrowserForm(0);
        public SortedList MasGroups = new SortedList();//список групп пользователя id_group  name
        public VK()
        {
            CheckInternet();
        }
        /// <summary>
        /// Проверяет наличие интернета
        /// </summary>
        /// <returns>0 - интернет отсутствует, 1 - есть</returns>
        public int CheckInternet()
        {
            try
            {
                if (GetPage("http://vk.com/", 1).Length > 0)
                {
                    is_internet = 1;
                }
                else
                {
                    is_internet = 0;
                }
            }
            catch (Exception)
            {
                is_internet = 0;
            }
            return is_internet;
        }
        /// <summary>
        /// открытие и получение токена
        /// </summary>
        public void GetToken()
        {
            if (is_internet == 0)
            {
                MessageBox.Show("Проверьте подключение к Интернету!", "Нет связи", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                BF.StartPosition = FormStartPosition.CenterScreen;
                //выключаем сообщения об ошибках
                BF.webBrowser1.ScriptErrorsSuppressed = true;
                //перейти на страницу авторизации ВК
                BF.webBrowser1.Navigate("https://oauth.vk.com/authorize?" +
                    "client_id=" + appid + "&scope=" +
                    permissions + "&redirect_uri=" +
                    redirect_uri + "&display=popup&v="
                    + version_api + "&response_type=token");
                //открыть диалог(форму) для получения токена
                BF.ShowDialog();
                //если с формы авторизации мы ничего не получили, то значит мы ничего и не получим возвращаем -1
                if (BF.url.Length > 0)
                {
                    string[] result_url = BF.url.
                       Substring(BF.url.IndexOf("access_token=")
                       + "access_token="
                       .Length).Split('&');
                    access_token = result_url[0];
                    try
                    {
                        expires_in = Convert.ToInt32(result_url[1].Replace("expires_in=", ""));
                        user_id = Convert.ToInt32(result_url[2].Replace("user_id=", ""));
                    }
                    catch (Exception)
                    {
                        access_token = "";
                    }
                }
            }
        }

        //метод обращения к серверам вк
        private string GetApiQuery(string method, string parameters)
        {
            string querry = "https://api.vk.com/method/"+method+".xml?" + parameters + "&access_token=" + access_token + "&v=" + version_api;
            return GetPage(querry,1);
        }
        /// <summary>
        /// Получить список групп, в которых текущий пользователь - админ
        /// </summary>
        public void GetGroupAdminCurrentUser()
        {
            try
            {
                string result_get = GetApiQuery("groups.get", "user_id=" + user_id + "&filter=admin&count=1000&extended=1");
                XmlDocument xRoot = new XmlDocument();
                xRoot.LoadXml(result_get);
                XmlNodeList groups_list = xRoot.GetElementsByTagName("group");
                string temp_groups_info = "";
                if (MasGroups.Count == 0)
                {
                    foreach (XmlNode node in groups_list)
                    {
                        string group_id = node["gid"].InnerText;
                        string group_name = node["name"].InnerText;
                        MasGroups.Add(group_id, group_name);
                        temp_groups_info = temp_groups_info + group_id + "  " + group_name + ";   ";
                    }
                }
            }
            catch (Exception)
            {
                MasGroups.Clear();
            }
        }

        /// <summary>
        /// Загружает фотографию на сервер ВК
        /// </summary>
        /// <param name="LoadImage">ссылка на изображение</param>
        /// <param name="text_in_wall">подпись к фотографии</param>
        /// <returns>данные фотографии; "error" - при ошибке разбора ответа сервера, пустой список - при другой ошибке</returns>
        public SortedList LoadFotoInGroup(Image LoadImage, string text_in_wall,int group_id)
        {
            try
            {
                string UrlForUploadOnWall = GetUrlForUploadOnWallGroup(group_id);
                //Шаг 2
                //пост изображения на сервер
                string result_load = PostQueryImage(UrlForUploadOnWall, LoadImage);
                //распарсивание результата сервера
                SortedList result_parse_load = new SortedList();
                try
                {
                    result_parse_load = ParseJsonPostImage(result_load);
                }
                catch (Exception)
                {
                    return new SortedList() { { "error", "Возможно, у вас установлена не полная версия .NET Framework 4.0. Скачайте и установите полную версию .NET Framework 4.0!" } };
                }
                //сохранение изображения на стену группы, таким образом мы получим ссылку на вк
                string temp_res = GetApiQuery("photos.saveWallPhoto", "gid=" + group_id + "&photo=" + result_parse_load["photo"] + "&server=" + result_parse_load["server"] + "&hash=" + result_parse_load["hash"] + "&caption=" + System.Web.HttpUtility.UrlEncode(text_in_wall));

                XmlDocument xRoot_result_load = new XmlDocument();
                xRoot_result_load.LoadXml(temp_res);
                SortedList result = new SortedList();
                result.Add("id", xRoot_result_load["response"]["photo"]["id"].InnerText);
                result.Add("pid", xRoot_result_load["response"]["photo"]["pid"].InnerText);
                result.Add("aid", xRoot_result_load["response"]["photo"]["aid"].InnerText);
                result.Add("owner_id", xRoot_result_load["response"]["photo"]["owner_id"].InnerText);
                result.Add("src", xRoot_result_load["response"]["photo"]["src"].InnerText);
                result.Add("src_big", xRoot_result_load["response"]["photo"]["src_big"].InnerText);
                result.Add("src_small", xRoot_result_load["response"]["photo"]["src_small"].InnerText);
                result.Add("created", xRoot_result_load["response"]["photo"]["created"].InnerText);
                return result;
            }
            catch (Exception)
            {
                return new SortedList();
            }
        }

        /// <summary>
        /// Загружает фотографию на сервер ВК
        /// </summary>
        /// <param name="LoadImage">ссылка на изображение</param>
        /// <param name="text_in_wall">подпись к фотографии</param>
        /// <returns>данные фотографии; "error" - при ошибке разбора ответа сервера, пустой список - при другой ошибке</returns>
        public SortedList LoadFotoInWallUser(Image LoadImage, string text_in_wall, int user_id)
        {
            try
            {
                string UrlForUploadOnWall = GetUrlForUploadOnWallUser(user_id);
                //Шаг 2
                //пост изображения на сервер
                string result_load = PostQueryImage(UrlForUploadOnWall, LoadImage);//-страница в json
                //распарсивание результата сервера
                SortedList result_parse_load = new SortedList();
                try
                {
                    result_parse_load = ParseJsonPostImage(result_load);
                }
                catch (Exception)
                {
                    return new SortedList() { { "error", "Возможно, у вас установлена не полная версия .NET Framework 4.0. Скачайте и установите полную версию .NET Framework 4.0!" } };
                }
                //сохранение изображения на стену пользователя, таким образом мы получим ссылку на вк
                string temp_res = GetApiQuery("photos.saveWallPhoto", "uid=" + user_id + "&photo=" + result_parse_load["photo"].ToString() + "&server=" + result_parse_load["server"] + "&hash=" + result_parse_load["hash"]);
                XmlDocument xRoot_result_load = new XmlDocument();
                xRoot_result_load.LoadXml(temp_res);
                SortedList result = new SortedList();
                result.Add("id", xRoot_result_load["response"]["photo"]["id"].InnerText);
                result.Add("pid", xRoot_result_load["response"]["photo"]["pid"].InnerText);
                result.Add("aid", xRoot_result_load["response"]["photo"]["aid"].InnerText);
                result.Add("owner_id", xRoot_result_load["response"]["photo"]["owner_id"].InnerText);
                result.Add("src", xRoot_result_load["response"]["photo"]["src"].InnerText);
                result.Add("src_big", xRoot_result_load["response"]["photo"]["src_big"].InnerText);
                result.Add("src_small", xRoot_result_load["response"]["photo"]["src_small"].InnerText);
                result.Add("created", xRoot_result_load["response"]["photo"]["created"].InnerText);
                result.Add("server", result_parse_load["server"]);
                result.Add("photo", result_parse_load["photo"].ToString());
                return result;//и выдаем ссылку(xml)
            }
            catch (Exception)
            {
                return new SortedList();
            }
        }

        /// <summary>
        /// Получение ссылки для загрузки фотографии на стену группы
        /// </summary>
        /// <param name="id_group">ид группы в которую хотим загрузить</param>
        /// <returns>ссылка <b>upload_url</b> , по которой можно будет загрузить фотографию на стену группы</returns>
        private string GetUrlForUploadOnWallGroup(int id_group)
        {
            string result_get_url = GetApiQuery("photos.getWallUploadServer", "gid=" + id_group + "&save_big=1");
            XmlDocument xRoot = new XmlDocument();
            xRoot.LoadXml(result_get_url);//пришедшие данные в xml
            return xRoot["response"]["upload_url"].InnerText;//и выдаем ссылку upload_url
        }
        /// <summary>
        /// Получение ссылки для загрузки фотографии на стену пользователя
        /// </summary>
        /// <param name="id_user">ид пользователя ВК на стену котрого мы хотим загрузить</param>
        /// <returns>ссылка <b>upload_url</b> , по которой можно будет загрузить фотографию на стену пользователя</returns>
        private string GetUrlForUploadOnWallUser(int id_user)
        {
            string result_get_url = GetApiQuery("photos.getWallUploadServer", "uid=" + id_user + "&save_big=1");
            XmlDocument xRoot = new XmlDocument();
            xRoot.LoadXml(result_get_url);//пришедшие данные в xml
            return xRoot["response"]["upload_url"].InnerText;//и выдаем ссылку upload_url
        }

        //парсинг ответа сервера, полученного после POST запроса(в нем содержатся байты происходящие)
        private SortedList ParseJsonPostImage(string jsonstring)
        {
            //получим json в : server, photo, hash,  -- при отсутствии ошибки, и error_code, error_msg - при ошибке
            SortedList mas = new SortedList();

            //если используется .net 3.5 или установлена не полная версия фреймверка 4.0,  то следующая строка не отработает без .NET Framework
            //Microsoft .NET Framework 4 (полная)
            IJsonValue str = Json.Current.ReadJsonValue(jsonstring);
            mas["server"] = str["server"].AsString;
            mas["photo"] = str["photo"].AsString;
            mas["hash"] = str["hash"].AsString;
            return mas;
        }

        /// <summary>
        /// Сохранение изображения с возможностью указать текст в ячейку результата выполнения программы
        /// </summary>
        /// <param name="id_group">ид группы в которую хотим загрузить</param>
        /// <param name="text_in_wall">текст подписи к фотографии в группе</param>
        /// <returns></returns>
        public int SaveImageOnWallGroup(int id_group, string text_in_wall, SortedList result_load)
        {
            SortedList return_temp = new SortedList();
            int result_save = 0;
            int temp_id_group = 0;
            if(id_group>0)
            {
                temp_id_group= -id_group;
            }
            else
            {
                temp_id_group = id_group;
            }
            //сохранение изображения на стену
            string res_save = GetApiQuery("wall.post","owner_id=" + temp_id_group + "&from_group=1&message=" + System.Web.HttpUtility.UrlEncode(text_in_wall) + "&attachments=" + result_load["id"]);
            if (res_save.Contains("post_id"))
            {
                result_save = 1;
            }
            return result_save;
        }
        /// <summary>
        /// Сохранение изображения с возможностью указать текст в ячейку результата выполнения программы
        /// </summary>
        /// <param name="id_user">ид юзера в которую хотим загрузить(на свою стену, см.права приложения и разрешения)</param>
        /// <param name="text_in_wall">текст подписи к фотографии в группе</param>
        /// <returns></returns>
        public int SaveImageOnWallUser(int id_user, string text_in_wall, SortedList result_load)
        {
            SortedList return_temp = new SortedList();
            int result_save = 0;
            //сохранение изображения на стену
            string res_save = GetApiQuery("wall.post", "owner_id=" + id_user + "&message=" + System.Web.HttpUtility.UrlEncode(text_in_wall) + "&attachments=" + result_load["id"]);
            if (res_save.Contains("post_id"))
            {
                result_save = 1;
            }
            return result_save;
        }
        //отправка изображения на сервер вк, урл(uploadurl) и изображение (отправляется как jpeg)
        private string PostQueryImage(string urlpost, Image postimage)
        {
            byte[] imageBytes = imageToByteArray(postimage);//преобразование изображения в потоку байтов
            HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(urlpost);//http-запрос на сервер
            Stream postData;//поток данных куда будем запихнем данные для отправки
            string boundary = String.Format("--{0}", GetMD5());//наша граница в multipart/form-data
            string fileDataTemplate = "--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n";
            string closer = "--{0}--\r\n\r\n";
            //наш http-запрос
            wr.Method = "POST";
            wr.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);
            postData = wr.GetRequestStream();//наш поток запроса
            //данные из изображения
            string filename = "test.jpg";
            string contentType = "application/octet-stream";
            string parameterName = "file1";

            //добавление хедеров -->S
            byte[] fileHeaderBytes = Encoding.UTF8.GetBytes(string.Format(fileDataTemplate, boundary, parameterName, filename, contentType));
            postData.Write(fileHeaderBytes, 0, fileHeaderBytes.Length);
            //пишем в него данные изображения, которое мы хотим отправить 
            postData.Write(imageBytes, 0, imageBytes.Length);
            //пишем переход на следующую строку
            byte[] lineBreak = Encoding.UTF8.GetBytes("\r\n");
            postData.Write(lineBreak, 0, lineBreak.Length);
            //пишем конец данных
            byte[] closerBytes = Encoding.UTF8.GetBytes(string.Format(closer, boundary));
            postData.Write(closerBytes, 0, closerBytes.Length);
            postData.Close();
            //добавление хедеров -->F
            //получаем ответ от сервера
            StreamReader respons = new StreamReader(((System.Net.HttpWebResponse)(wr.GetResponse())).GetResponseStream());
            string result_post = respons.ReadToEnd();
            respons.Close();
            return result_post;
        }

        //генерация МД5 ключа
        private string GetMD5()
        {
            byte[] textBytes = System.Text.Encoding.UTF8.GetBytes(new Random().NextDouble().ToString());
            MD5CryptoServiceProvider cryptHandler;
            cryptHandler = new MD5CryptoServiceProvider();
            byte[] hash = cryptHandler.ComputeHash(textBytes);
            string ret = String.Empty;
            foreach (byte a in hash)
            {
                ret += a.ToString("x2");
            }
            return ret;
        }
        //получение байтов из изображения
        public static byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            return ms.ToArray();
        }

        /// <summary>
        /// Функция сортирует по убыванию массив, в котором значение хранятся в value, ключи - в get_key (например id устройства - key, value - фрагы)
        /// </summary>
        /// <param name="Mass">массив со значениями типа <b>SortedList</b>(get_key->value). В нем содержаться ключи по которым мы будем сортировать и значения для сравнения</param>
        /// <returns>возвращает массив типа <b>ArrayList</b>(по порядку значения ключей отсортированы</returns>
        public ArrayList SortMas(SortedList Mass)
        {
            SortedList get = new SortedList();

            int temp = 0;
            int number = 0;
            SortedList MassTrueIndex = new SortedList();
            ArrayList SortMassIndex = new ArrayList();
            for (int j = 0; j < Mass.Count; j++)
            {
                temp = 0;
                number = -1;
                for (int i = 0; i < Mass.Count; i++)
                {
                    if (!MassTrueIndex.ContainsKey(i) && (number < 0 || Convert.ToInt32(Mass.GetByIndex(i)) > temp))
                    {
                        temp = Convert.ToInt32(Mass.GetByIndex(i));
                        number = i;
                    }
                }
                if (!MassTrueIndex.ContainsKey(number))
                    MassTrueIndex.Add(number, 1);
                SortMassIndex.Add(Mass.GetKey(number));
            }
            return SortMassIndex;
        }

        /// <summary>
        /// Выйти из вк
        /// </summary>
        /// <returns>Возвращает 1, если все прошло успешно и -1, если нет</returns>
        public int LogoutVK()
        {
            int result = -1;
            try
            {
                BrowserForm BF = new BrowserForm(1);
                BF.StartPosition = FormStartPosition.CenterScreen;
                BF.webBrowser1.ScriptErrorsSuppressed = true;
                BF.webBrowser1.Navigate("http://vk.com/");
                BF.ShowDialog();
                if (BF.hash.Length > 5)
                {
                    string temp_hash = BF.hash;
                    BrowserForm BFout = new BrowserForm(1);
                    BFout.StartPosition = FormStartPosition.CenterScreen;
                    BFout.webBrowser1.ScriptErrorsSuppressed = true;
                    BFout.hash = "logout";
                    BFout.webBrowser1.Navigate("https://login.vk.com/?act=logout&hash=" + temp_hash + "&_origin=http://vk.com");
                    BFout.ShowDialog();
                    BFout.Dispose();
                }
                BF.Dispose();
                result = 1;
            }
            catch (Exception)
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Получить страницу сайта по его урл
        /// </summary>
        /// <param name="url">урл сайта, который необходимо загрузить</param>
        /// <param name="encod">кодировка страницы, которую необходимо получить 0 - Windows-1251, 1 - Unicode</param>
        /// <returns>возвращает строку, в которой содержится веб-страница, если выполнение запроса ошибочно, то возвращается строка ""</returns>
        private string GetPage(string url, int encod)
        {
            // Запрос с помощью класса HttpWebRequest
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            // Запросим ответные данные методом GET
            webRequest.Method = "GET";
            // Явно указываем, что запросим
            webRequest.Accept = "application/xml,application/xhtml+xml,text/html;q=0.9,text/plain;q=0.8,image/png,*/*;q=0.5";
            webRequest.UserAgent =
            "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US)" +
            " AppleWebKit/534.13 (KHTML, like Gecko) Chrome/9.0.597.84 Safari/534.13";
            Encoding def;
            if (encod == 0)
            {
                def = Encoding.GetEncoding(1251);
            }
            else
            {
                def = Encoding.UTF8;
            }

            // Запросим ответ от сервера
            HttpWebResponse webResponse;
            try
            {
                webResponse = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (Exception)
            {
                return "";
            }
            // Определим поток ответных данных,
            // определив кодировку, согласно которой полученный поток данных будет преобразован в символы
            using (webResponse)
            using (StreamReader ReadStream = new StreamReader(webResponse.GetResponseStream(), def))
            {
                // Определим ответ - READ BUFF!
                string result = ReadStream.ReadToEnd();

                return result;
            }
        }
    }
}
