/*
 * Менеджер команд режима сервера статистики (conf ServerStat 1): вход клуба на сервер
 * (act=7, логин и MD5 пароля), данные входа в conf\swti\wsicl.bin (SortedList id, login, hp),
 * которые читает загрузка статистики; команды и игроки клуба из conf\swti\wsptlocal.bin,
 * обновляются с сервера через InteractionWithServers.UpdateLocalDBPlayers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Classes;
using static Classes.TehPO;

namespace RalvoTra
{
    public class WebManagerPlayers : Form
    {
        private Classes.Language LangConf = new Classes.Language();
        private SortedList PlayersGlobal = new SortedList();
        private SortedList TeamsGlobal = new SortedList();

        private Label label_login;
        private TextBox textBox_login;
        private Label label_pass;
        private TextBox textBox_pass;
        private Button button_signin;
        private Label label_state;
        private Button button_refresh;
        private ListView listView_teams;
        private ColumnHeader columnHeader_team;
        private ListView listView_players;
        private ColumnHeader columnHeader_player;
        private Button button_close;

        public WebManagerPlayers()
        {
            InitializeComponent();
            LangReplace lr = new LangReplace(LangConf);
            WebStId web = new WebStId();
            SortedList smd = web.GetObject(Application.StartupPath + "\\conf\\swti\\wsicl.bin") as SortedList;
            if (smd != null && smd["login"] != null)
            {
                textBox_login.Text = smd["login"].ToString();
                label_state.Text = lr.replace("Клуб авторизован: ") + smd["login"];
            }
            else
                label_state.Text = lr.replace("Клуб не авторизован");
            ShowDB();
        }

        static string Md5Hex(string input)
        {
            byte[] data = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
                sb.Append(data[i].ToString("x2"));
            return sb.ToString();
        }

        private void button_signin_Click(object sender, EventArgs e)
        {
            LangReplace lr = new LangReplace(LangConf);
            try
            {
                string login = textBox_login.Text.Trim();
                string hp = Md5Hex(textBox_pass.Text);
                InteractionWithServers ws = new InteractionWithServers();
                string resp = ws.PostQueryOnServer("act=7&login=" + Uri.EscapeDataString(login) + "&hp=" + hp);
                if (resp == "-2")
                {
                    label_state.Text = lr.replace("Нет связи с сервером");
                    return;
                }
                string[] ret = resp.Split('#');
                if (ret[0] != "1")
                {
                    label_state.Text = lr.replace("Неверный логин или пароль");
                    return;
                }
                SortedList smd = new SortedList();
                smd.Add("id", ret[1]);
                smd.Add("login", login);
                smd.Add("hp", hp);
                WebStId web = new WebStId();
                web.SetObject(Application.StartupPath + "\\conf\\swti\\wsicl.bin", smd);
                textBox_pass.Text = "";
                label_state.Text = lr.replace("Клуб авторизован: ") + login;
                button_refresh_Click(null, null);
            }
            catch (Exception er)
            {
                ErrorLog mlog = new ErrorLog();
                mlog.startpath = Application.StartupPath;
                mlog.AddError("Ошибка button_signin_Click", "", er.Message);
            }
        }

        /// <summary>
        /// Синхронизация базы игроков и команд клуба с сервером (в потоке)
        /// </summary>
        private void button_refresh_Click(object sender, EventArgs e)
        {
            LangReplace lr = new LangReplace(LangConf);
            button_refresh.Enabled = false;
            Thread th = new Thread(() =>
            {
                InteractionWithServers ws = new InteractionWithServers();
                ws.UpdateLocalDBPlayers();
                this.Invoke(new Action(() =>
                {
                    switch (ws.ULDBP_result)
                    {
                        case 1: label_state.Text = lr.replace("Синхронизировано"); break;
                        case -3: label_state.Text = lr.replace("Клуб не авторизован"); break;
                        case -2: label_state.Text = lr.replace("Нет связи с сервером"); break;
                        default: label_state.Text = "error db"; break;
                    }
                    button_refresh.Enabled = true;
                    ShowDB();
                }));
            });
            th.IsBackground = true;
            th.Start();
        }

        private void ShowDB()
        {
            PlayersGlobal = new SortedList();
            TeamsGlobal = new SortedList();
            WebStId web = new WebStId();
            ArrayList ms = web.GetObject(Application.StartupPath + "\\conf\\swti\\wsptlocal.bin") as ArrayList;
            if (ms != null)
            {
                PlayersGlobal = ms[0] as SortedList;
                TeamsGlobal = ms[1] as SortedList;
            }
            listView_teams.Items.Clear();
            for (int i = 0; i < TeamsGlobal.Count; i++)
            {
                InteractionWithServers.TeamWS tw = TeamsGlobal.GetByIndex(i) as InteractionWithServers.TeamWS;
                ListViewItem it = new ListViewItem(tw.name);
                it.Tag = tw;
                listView_teams.Items.Add(it);
            }
            ShowPlayers(null);
        }

        private void ShowPlayers(InteractionWithServers.TeamWS team)
        {
            listView_players.Items.Clear();
            for (int i = 0; i < PlayersGlobal.Count; i++)
            {
                InteractionWithServers.PlayerWS pw = PlayersGlobal.GetByIndex(i) as InteractionWithServers.PlayerWS;
                if (team != null && pw.idteam != team.idteam)
                    continue;
                listView_players.Items.Add(new ListViewItem(pw.name));
            }
        }

        private void listView_teams_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_teams.SelectedItems.Count > 0)
                ShowPlayers(listView_teams.SelectedItems[0].Tag as InteractionWithServers.TeamWS);
            else
                ShowPlayers(null);
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label_login = new Label();
            this.textBox_login = new TextBox();
            this.label_pass = new Label();
            this.textBox_pass = new TextBox();
            this.button_signin = new Button();
            this.label_state = new Label();
            this.button_refresh = new Button();
            this.listView_teams = new ListView();
            this.columnHeader_team = new ColumnHeader();
            this.listView_players = new ListView();
            this.columnHeader_player = new ColumnHeader();
            this.button_close = new Button();
            this.SuspendLayout();

            this.label_login.Location = new Point(12, 15);
            this.label_login.Size = new Size(60, 20);
            this.label_login.Text = "Логин";
            this.textBox_login.Location = new Point(75, 12);
            this.textBox_login.Size = new Size(150, 20);
            this.label_pass.Location = new Point(235, 15);
            this.label_pass.Size = new Size(60, 20);
            this.label_pass.Text = "Пароль";
            this.textBox_pass.Location = new Point(300, 12);
            this.textBox_pass.Size = new Size(150, 20);
            this.textBox_pass.PasswordChar = '*';
            this.button_signin.Location = new Point(460, 10);
            this.button_signin.Size = new Size(110, 25);
            this.button_signin.Text = "Войти";
            this.button_signin.Click += new EventHandler(this.button_signin_Click);
            this.label_state.Location = new Point(12, 45);
            this.label_state.Size = new Size(440, 20);
            this.button_refresh.Location = new Point(460, 40);
            this.button_refresh.Size = new Size(110, 25);
            this.button_refresh.Text = "Обновить";
            this.button_refresh.Click += new EventHandler(this.button_refresh_Click);

            this.columnHeader_team.Text = "Команды";
            this.columnHeader_team.Width = 250;
            this.listView_teams.Columns.Add(this.columnHeader_team);
            this.listView_teams.FullRowSelect = true;
            this.listView_teams.HideSelection = false;
            this.listView_teams.MultiSelect = false;
            this.listView_teams.View = View.Details;
            this.listView_teams.Location = new Point(12, 75);
            this.listView_teams.Size = new Size(275, 300);
            this.listView_teams.SelectedIndexChanged += new EventHandler(this.listView_teams_SelectedIndexChanged);
            this.columnHeader_player.Text = "Игроки";
            this.columnHeader_player.Width = 250;
            this.listView_players.Columns.Add(this.columnHeader_player);
            this.listView_players.View = View.Details;
            this.listView_players.Location = new Point(295, 75);
            this.listView_players.Size = new Size(275, 300);

            this.button_close.Location = new Point(460, 385);
            this.button_close.Size = new Size(110, 25);
            this.button_close.Text = "Закрыть";
            this.button_close.Click += new EventHandler(this.button_close_Click);

            this.ClientSize = new Size(584, 420);
            this.Controls.Add(this.label_login);
            this.Controls.Add(this.textBox_login);
            this.Controls.Add(this.label_pass);
            this.Controls.Add(this.textBox_pass);
            this.Controls.Add(this.button_signin);
            this.Controls.Add(this.label_state);
            this.Controls.Add(this.button_refresh);
            this.Controls.Add(this.listView_teams);
            this.Controls.Add(this.listView_players);
            this.Controls.Add(this.button_close);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Менеджер команд";
            this.ResumeLayout(false);
        }
    }
}
