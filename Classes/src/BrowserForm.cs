using System;
using System.Windows.Forms;

namespace Classes
{
    //форма со встроенным браузером для авторизации и выхода из вк
    public partial class BrowserForm : Form
    {
        //0 - получение токена, 1 - получение хеша для выхода
        private int mode = 0;
        //адрес, на который вк вернул после авторизации
        public string url = "";
        //хеш для выхода из вк
        public string hash = "";
        private string redirect_uri = "https://oauth.vk.com/blank.html";

        public BrowserForm(int mode)
        {
            InitializeComponent();
            this.mode = mode;
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                if (mode == 0)
                {
                    if (e.Url.ToString().StartsWith(redirect_uri))
                    {
                        url = e.Url.ToString();
                        Close();
                    }
                }
                else if (hash == "logout")
                {
                    Close();
                }
                else if (webBrowser1.Document != null)
                {
                    foreach (HtmlElement link in webBrowser1.Document.GetElementsByTagName("a"))
                    {
                        string href = link.GetAttribute("href");
                        if (href.Contains("act=logout") && href.Contains("hash="))
                        {
                            hash = href.Substring(href.IndexOf("hash=") + "hash=".Length).Split('&')[0];
                            Close();
                            break;
                        }
                    }
                }
            }
            catch (Exception errst)
            {
                ErrorLog el_ = new ErrorLog();
                el_.startpath = Application.StartupPath;
                el_.AddError("Ошибка BrowserForm", "", errst.Message);
            }
        }
    }
}
