using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Awesomium.Core;
using Classes;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        #region Новый вид статистики (страница include\NGS\start_game.html)

        // пользователь вернулся к таблице: не показывать страницу при изменении размеров окна
        bool is_ngs_off = false;

        /// <summary>
        /// Вызов функции страницы func(args...); из любого потока; без загруженной страницы - ничего
        /// </summary>
        public void DirCallFuncInWC(string func, string[] args)
        {
            try
            {
                if (!is_ngsloaded || webControl_NGS == null || webControl_NGS.IsDisposed)
                    return;
                if (webControl_NGS.InvokeRequired)
                {
                    webControl_NGS.BeginInvoke(new Action(() => DirCallFuncInWC(func, args)));
                    return;
                }
                JavaScriptSerializer js = new JavaScriptSerializer();
                string[] jsargs = new string[args.Length];
                for (int i = 0; i < args.Length; i++)
                    jsargs[i] = js.Serialize(args[i] ?? "");
                webControl_NGS.ExecuteJavascript(func + "(" + string.Join(",", jsargs) + ");");
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка DirCallFuncInWC", "", func + ": " + ex.Message);
            }
        }

        private Dictionary<string, object> PlayerForWB(PlayerInfo pl, int id_team)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            d["id"] = pl.id_in_stat;
            d["team"] = id_team;
            d["name"] = pl.Name;
            d["frags"] = pl.Frags;
            d["kills"] = pl.Kills;
            d["deaths"] = pl.Deaths;
            d["hit"] = DamageShow == 0 ? pl.DamageDone : pl.Hit;
            d["injured"] = DamageShow == 0 ? pl.ReceivedDamage : pl.Injured;
            d["accuracy"] = Math.Round(pl.Accuracy);
            d["revival"] = pl.Revival;
            d["active"] = pl.Device.is_ActiveInStat;
            return d;
        }

        private Dictionary<string, object> TeamForWB(TeamInfo tm)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            d["id"] = tm.Id_team;
            d["name"] = tm.TeamName;
            d["frags"] = tm.Frags;
            d["kills"] = tm.Kills;
            d["deaths"] = tm.Deaths;
            d["hit"] = DamageShow == 0 ? tm.DamageDone : tm.Hit;
            d["injured"] = DamageShow == 0 ? tm.ReceivedDamage : tm.Injured;
            d["accuracy"] = Math.Round(tm.Accuracy);
            return d;
        }

        /// <summary>
        /// Все команды, игроки и их статистика на страницу: SetMasTeam(json)
        /// </summary>
        public void SetMasTeamWB()
        {
            try
            {
                List<object> teams = new List<object>();
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo tm = MassTeams[i] as TeamInfo;
                    Dictionary<string, object> t = TeamForWB(tm);
                    List<object> players = new List<object>();
                    for (int j = 0; j < tm.MassPlayers.Count; j++)
                        players.Add(PlayerForWB(tm.MassPlayers[j] as PlayerInfo, tm.Id_team));
                    t["players"] = players;
                    teams.Add(t);
                }
                DirCallFuncInWC("SetMasTeam", new string[] { new JavaScriptSerializer().Serialize(teams) });
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка SetMasTeamWB", "", ex.Message);
            }
        }

        /// <summary>
        /// Изменившиеся игроки (IsNeedUpd) и счёт команд на страницу: UpdMasTeam(json)
        /// </summary>
        public void UpdMasTeamWB()
        {
            try
            {
                List<object> teams = new List<object>();
                List<object> players = new List<object>();
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo tm = MassTeams[i] as TeamInfo;
                    teams.Add(TeamForWB(tm));
                    for (int j = 0; j < tm.MassPlayers.Count; j++)
                    {
                        PlayerInfo pl = tm.MassPlayers[j] as PlayerInfo;
                        if (pl.IsNeedUpd)
                        {
                            players.Add(PlayerForWB(pl, tm.Id_team));
                            pl.IsNeedUpd = false;
                        }
                    }
                }
                if (players.Count == 0)
                    return;
                Dictionary<string, object> upd = new Dictionary<string, object>();
                upd["teams"] = teams;
                upd["players"] = players;
                DirCallFuncInWC("UpdMasTeam", new string[] { new JavaScriptSerializer().Serialize(upd) });
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка UpdMasTeamWB", "", ex.Message);
            }
        }

        /// <summary>
        /// ScriptInterface.call(name, arg) со страницы
        /// </summary>
        private void OnJsCall(object sender, JavascriptMethodEventArgs e)
        {
            string name = e.Arguments.Length > 0 ? e.Arguments[0].ToString() : "";
            string arg = e.Arguments.Length > 1 ? e.Arguments[1].ToString() : "";
            UniFunc(name, arg);
        }

        /// <summary>
        /// Действия окна игры по имени (со страницы и из C#)
        /// </summary>
        public void UniFunc(string func, string arg)
        {
            try
            {
                switch (func)
                {
                    case "StartGame":
                        if (!Run)
                            StartOrStopGame();
                        break;
                    case "StopGame":
                        if (Run)
                            StartOrStopGame();
                        break;
                    case "playend":
                        PlaySound("end");
                        break;
                    case "FinishNGS":
                        finish_from_ngs = true;
                        FinishNGS();
                        break;
                    case "UpdListAllInNI":
                        UpdListAllInNI();
                        break;
                    case "TransferToTeamNVS":
                        for (int i = 0; i < MassTeams.Count; i++)
                        {
                            TeamInfo tm = MassTeams[i] as TeamInfo;
                            for (int j = 0; j < tm.MassPlayers.Count; j++)
                            {
                                PlayerInfo pl = tm.MassPlayers[j] as PlayerInfo;
                                if (pl.id_in_stat.ToString() == arg)
                                {
                                    TransferToTeamNVS(pl);
                                    return;
                                }
                            }
                        }
                        break;
                    case "OpenConfNI":
                        OpenConfNI();
                        break;
                    case "OpenDopConfNI":
                        OpenDopConfNI();
                        break;
                    case "ClearStatNI":
                        ClearStatNI();
                        break;
                    case "SplitIntoTeams":
                        SplitIntoTeams();
                        break;
                    case "ShowOldInterface":
                        newGamestyleToolStripMenuItem_Click(this, EventArgs.Empty);
                        break;
                    case "ExitFuncJS":
                        ExitFuncJS();
                        break;
                    case "MinimazeFuncJS":
                        MinimazeFuncJS();
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка UniFunc", "", func + ": " + ex.Message);
            }
        }

        private void webControl_NGS_LoadingFrameComplete(object sender, FrameEventArgs e)
        {
            if (e.IsMainFrame)
                is_ngsloaded = true;
        }

        /// <summary>
        /// Страница start_game.html загружена: состояние игры и команды на страницу
        /// </summary>
        private void webControl_NGS_LoadingFrameCompleteSG(object sender, FrameEventArgs e)
        {
            if (!e.IsMainFrame)
                return;
            is_ngsloaded = true;
            DirCallFuncInWC("SetVar", new string[] { "is_startGame", Run ? "1" : "0" });
            SetMasTeamWB();
        }

        /// <summary>
        /// Переход на новый вид статистики (при загрузке окна, если is_NewViewStat = 1, и из меню)
        /// </summary>
        private void StartNewInterface()
        {
            is_ngs_off = false;
            NewStartGameToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Страница нового вида на всё окно (если она выбрана)
        /// </summary>
        private void ShowNewInterfaceStat()
        {
            if (webControl_NGS.Source == null || is_ngs_off)
                return;
            panel_gamenewstyle.Location = new Point(0, 0);
            panel_gamenewstyle.Size = ClientSize;
            panel_gamenewstyle.Visible = true;
            panel_gamenewstyle.BringToFront();
        }

        /// <summary>
        /// Новый вид статистики / обратно к таблице
        /// </summary>
        private void newGamestyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (panel_gamenewstyle.Visible && panel_gamenewstyle.Height > 0)
                {
                    is_ngs_off = true;
                    panel_gamenewstyle.Visible = false;
                    panel_gamenewstyle.Height = 0;
                    dataSetGame.Tables[0].Clear();
                    AddTeamsToDataGrid();
                }
                else
                {
                    StartNewInterface();
                }
            }
            catch (Exception ex)
            {
                ErrorLog el = new ErrorLog();
                el.startpath = Application.StartupPath;
                el.AddError("Ошибка newGamestyleToolStripMenuItem_Click", "", ex.Message);
            }
        }

        #endregion
    }
}
