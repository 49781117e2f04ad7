using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Classes;
using static Classes.TehPO;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        #region WiFi and WEB servers

        /// <summary>
        /// Опрос команд: локальный Wi-Fi сервер (command.data, players.data) каждые period_wffile_up2 с,
        /// сервер статистики (act=2 команды, act=1 данные игроков) каждые period_wffile_up3 с
        /// </summary>
        private void timer_wificommands_Tick(object sender, EventArgs e)
        {
            if (is_wfcomrunning == 1)
                return;
            is_wfcomrunning = 1;
            try
            {
                if (is_server_work == 1 && (DateTime.UtcNow - dt_last_up2).TotalSeconds >= period_wffile_up2)
                {
                    dt_last_up2 = DateTime.UtcNow;
                    ReadNewCommandWiFi();
                    UpdateWifiData();
                }
                if (InteractionServers_g.uniq_id_game > 0 && (DateTime.UtcNow - dt_last_up3).TotalSeconds >= period_wffile_up3)
                {
                    dt_last_up3 = DateTime.UtcNow;
                    ReadNewCommandWebServer(InteractionServers_g.uniq_id_game);
                    InteractionWithServers src = new InteractionWithServers();
                    InteractionServers_g.PostQueryOnServer("act=1&idu=" + InteractionServers_g.uniq_id_game.ToString()
                        + "&players=" + src.GetPlayerInfoToJSON(this.AllEventsCalc, this.MassTeams));
                }
            }
            catch (Exception ex)
            {
                ErrorLog elog = new ErrorLog();
                elog.startpath = Application.StartupPath;
                elog.AddError("Ошибка timer_wificommands_Tick", "", ex.Message);
            }
            is_wfcomrunning = 0;
        }

        #endregion

        #region UploadStatToServer triggers

        /// <summary>
        /// Панель загрузки статистики на сервер (название игры, полигон)
        /// </summary>
        private void label_toWServ_Click(object sender, EventArgs e)
        {
            panel_gameinfo.Visible = !panel_gameinfo.Visible;
            panel_gameinfo.BringToFront();
        }

        private void button_upload_to_server_Click(object sender, EventArgs e)
        {
            state_upload = 0;
            is_notloggedin = false;
            label_lfsInfo.Visible = false;
            pictureBox_loadfromserv.Visible = true;

            Thread UploadThread = new Thread(UploadStatToServer);
            UploadThread.IsBackground = true;
            UploadThread.SetApartmentState(ApartmentState.MTA);
            UploadThread.Start();

            Thread UploadInfoThread = new Thread(UploadStatToServerInfo);
            UploadInfoThread.IsBackground = true;
            UploadInfoThread.SetApartmentState(ApartmentState.MTA);
            UploadInfoThread.Start();
        }

        #endregion

        #region LSD - players DB panel

        /// <summary>
        /// Выбор игрока из базы клуба (conf\swti\wsptlocal.bin), вызывается при правом клике по игроку
        /// </summary>
        private void GetPlayerFromDBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_Game.SelectedRows.Count == 0)
            {
                return;
            }

            PlayerInfo pinfo = dataGridView_Game.SelectedRows[0].Tag as PlayerInfo;
            if (pinfo == null)
            {
                return;
            }

            panel_DBplayers.Width = this.Width;
            panel_DBplayers.Height = this.Height;
            panel_DBplayers.Location = new Point(dataGridView_Game.Location.X, dataGridView_Game.Location.Y);
            panel_DBplayers.Tag = pinfo;

            LangReplace lr = new LangReplace(LangConf);
            label_baseplayer.Text = lr.replace("БАЗА ИГРОКОВ");
            button_newplayer.Text = lr.replace("НОВЫЙ ИГРОК");

            PlayersGlobal = new SortedList();
            TeamsGlobal = new SortedList();
            WebStId web = new WebStId();
            ArrayList ms = web.GetObject(Application.StartupPath + "\\conf\\swti\\wsptlocal.bin") as ArrayList;
            if (ms != null)
            {
                PlayersGlobal = ms[0] as SortedList;
                TeamsGlobal = ms[1] as SortedList;
            }

            panel_DBplayers.Visible = true;
            panel_DBplayers.BringToFront();
            ShowDBList("");
        }

        /// <summary>
        /// Список игроков или команд базы клуба, которых ещё нет в игре, с фильтром по имени
        /// </summary>
        private void ShowDBList(string filter)
        {
            dataSet_players.Tables[0].Rows.Clear();
            int inddb = 0;
            if (panel_DBplayers.Tag is PlayerInfo)
            {
                for (int i = 0; i < PlayersGlobal.Count; i++)
                {
                    InteractionWithServers.PlayerWS pw = PlayersGlobal.GetByIndex(i) as InteractionWithServers.PlayerWS;
                    if (filter != "" && pw.name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) < 0)
                        continue;
                    if (GetPlayerForGlobalId(pw.idplayer) != null)
                        continue;
                    DataRow newrow = dataSet_players.Tables[0].NewRow();
                    newrow[0] = pw.idplayer;
                    InteractionWithServers.TeamWS tw = TeamsGlobal[pw.idteam] as InteractionWithServers.TeamWS;
                    newrow[1] = tw == null ? "" : tw.name;
                    newrow[2] = pw.name;
                    dataSet_players.Tables[0].Rows.Add(newrow);
                    dataGridView_playersDB.Rows[inddb].Tag = pw;
                    inddb++;
                }
            }
            else
            {
                for (int i = 0; i < TeamsGlobal.Count; i++)
                {
                    InteractionWithServers.TeamWS tw = TeamsGlobal.GetByIndex(i) as InteractionWithServers.TeamWS;
                    if (filter != "" && tw.name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) < 0)
                        continue;
                    int is_pres_game = 0;
                    for (int j = 0; j < MassTeams.Count; j++)
                        if ((MassTeams[j] as TeamInfo).global_id_team == tw.idteam)
                            is_pres_game = 1;
                    if (is_pres_game == 1)
                        continue;
                    DataRow newrow = dataSet_players.Tables[0].NewRow();
                    newrow[2] = tw.name;
                    dataSet_players.Tables[0].Rows.Add(newrow);
                    dataGridView_playersDB.Rows[inddb].Tag = tw;
                    inddb++;
                }
            }
        }

        private PlayerInfo GetPlayerForGlobalId(int global_id)
        {
            foreach (TeamInfo ti in MassTeams)
                foreach (PlayerInfo pi in ti.MassPlayers)
                    if (pi.global_id == global_id)
                        return pi;
            return null;
        }

        /// <summary>
        /// Выбор строки базы: игроку или команде в игре присваивается глобальный id и имя из базы клуба
        /// </summary>
        private void dataGridView_playersDB_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;
                object sel = dataGridView_playersDB.Rows[e.RowIndex].Tag;
                PlayerInfo pinfo = panel_DBplayers.Tag as PlayerInfo;
                TeamInfo tinfo = panel_DBplayers.Tag as TeamInfo;
                InteractionWithServers.PlayerWS pw = sel as InteractionWithServers.PlayerWS;
                InteractionWithServers.TeamWS tw = sel as InteractionWithServers.TeamWS;
                if (pinfo != null && pw != null)
                {
                    pinfo.global_id = pw.idplayer;
                    pinfo.Name = pw.name;
                }
                else if (tinfo != null && tw != null)
                {
                    tinfo.global_id_team = tw.idteam;
                    tinfo.TeamName = tw.name;
                }
                else
                    return;
                AddTeamsToDataGrid();
                textBox_serachPlayers.Text = "";
                panel_DBplayers.Visible = false;
            }
            catch (Exception er)
            {
                ErrorLog mlog = new ErrorLog();
                mlog.startpath = Application.StartupPath;
                mlog.AddError("Ошибка dataGridView_playersDB_CellClick", "", er.Message);
            }
        }

        /// <summary>
        /// Новый игрок (global_id = -10) или новая команда, которых нет в базе клуба; имя из строки поиска
        /// </summary>
        private void button_newplayer_Click(object sender, EventArgs e)
        {
            try
            {
                PlayerInfo pinfo = panel_DBplayers.Tag as PlayerInfo;
                TeamInfo tinfo = panel_DBplayers.Tag as TeamInfo;
                string name = textBox_serachPlayers.Text.Trim();
                if (pinfo != null)
                {
                    pinfo.global_id = -10;
                    if (name != "")
                        pinfo.Name = name;
                }
                else if (tinfo != null)
                {
                    tinfo.global_id_team = -tinfo.Id_team - 1;
                    if (name != "")
                        tinfo.TeamName = name;
                }
                AddTeamsToDataGrid();
                textBox_serachPlayers.Text = "";
                panel_DBplayers.Visible = false;
            }
            catch (Exception er)
            {
                ErrorLog mlog = new ErrorLog();
                mlog.startpath = Application.StartupPath;
                mlog.AddError("Ошибка button_newplayer_Click", "", er.Message);
            }
        }

        private void textBox_serachPlayers_TextChanged(object sender, EventArgs e)
        {
            if (panel_DBplayers.Visible)
                ShowDBList(textBox_serachPlayers.Text.Trim());
        }

        private void label_closedbp_Click(object sender, EventArgs e)
        {
            panel_DBplayers.Visible = false;
            textBox_serachPlayers.Text = "";
        }

        #endregion

        #region Local players DB (conf\swti\ldbp.bin: SortedList id -> name)

        private void RenameInLDB(int id_in_ldb, string name)
        {
            try
            {
                WebStId web = new WebStId();
                string path = Application.StartupPath + "\\conf\\swti\\ldbp.bin";
                SortedList ldb = web.GetObject(path) as SortedList ?? new SortedList();
                ldb[id_in_ldb] = name;
                web.SetObject(path, ldb);
            }
            catch (Exception er)
            {
                ErrorLog mlog = new ErrorLog();
                mlog.startpath = Application.StartupPath;
                mlog.AddError("Ошибка RenameInLDB", "", er.Message);
            }
        }

        /// <summary>
        /// Игрок в локальной базе: id записи с таким именем или новой записи, 0 при ошибке
        /// </summary>
        private int AddInLDB(string name, int id_in_stat)
        {
            try
            {
                WebStId web = new WebStId();
                string path = Application.StartupPath + "\\conf\\swti\\ldbp.bin";
                SortedList ldb = web.GetObject(path) as SortedList ?? new SortedList();
                int index = ldb.IndexOfValue(name);
                if (index >= 0)
                    return Convert.ToInt32(ldb.GetKey(index));
                int id = ldb.Count == 0 ? 1 : Convert.ToInt32(ldb.GetKey(ldb.Count - 1)) + 1;
                ldb.Add(id, name);
                web.SetObject(path, ldb);
                return id;
            }
            catch (Exception er)
            {
                ErrorLog mlog = new ErrorLog();
                mlog.startpath = Application.StartupPath;
                mlog.AddError("Ошибка AddInLDB", "", er.Message + " id_in_stat:" + id_in_stat);
                return 0;
            }
        }

        #endregion
    }
}
