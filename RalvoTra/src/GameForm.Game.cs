using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Classes;

namespace RalvoTra
{
    /// <summary>
    /// Игра: устройства, правила окончания игры, история жизни, всплывающие события,
    /// промежуточные результаты, автосохранение, быстрое переименование.
    /// </summary>
    public partial class GameForm : Form
    {
        // правила окончания игры текущего шаблона: [ключ] - порог
        SortedList RulesEG = new SortedList();
        // шаблон, по которому прочитаны RulesEG
        string RulesEGtemplate = null;
        // когда сработало правило: [ключ] - FirstStartTime игры, в которой оно сработало
        SortedList RulesEGfired = new SortedList();
        // выбывшие по правилам: [id_in_stat] - число оживлений, при котором игрок отключён
        SortedList RulesEGout = new SortedList();
        // промежуточные результаты: [id_in_stat]/[Id_team] - накопленные счётчики
        SortedList IntermedStatPlayers = new SortedList();
        SortedList IntermedStatTeams = new SortedList();
        // показанные всплывающим окном события
        Hashtable PopupShownEvents = new Hashtable();
        bool is_TimerNewEvents_wired = false;
        object lifeLock = new object();

        #region Порты и устройства

        //порты, как их находит главное меню
        private int[] GetComPorts()
        {
            return MainForm.GetComPorts() ?? new int[0];
        }

        /// <summary>
        /// Опрос радиобаз(ы): серийные номера, номер и команда каждого устройства.
        /// </summary>
        private ArrayList ScanDevicesOnBases()
        {
            // опрос пропускает события окна (DoEvents): выход в меню ждёт его конца, как в FindTranslator
            Action<bool> exitMenu = en => buttonExitMenu.Enabled = en;
            if (InvokeRequired) Invoke(exitMenu, false); else exitMenu(false);
            try
            {
                return ScanDevices();
            }
            finally
            {
                if (InvokeRequired) Invoke(exitMenu, true); else exitMenu(true);
            }
        }

        private ArrayList ScanDevices()
        {
            ArrayList AllDevices = new ArrayList();
            for (int i = 0; i < 4; i++)
            {
                TranslatorInfo Tr = (typereading == 0) ? (i == 0 ? MyTranslator : null) : MyTranslators[i];
                if (Tr == null || Tr.ComPort == null || !Tr.ComPort.IsOpen) continue;
                ArrayList devs = new ArrayList();
                if (Tr.GetDevices(devs, panelProgress.IsHandleCreated ? panelProgress : null) < 0) continue;
                foreach (object od in devs)
                {
                    DeviceInfo dev = od as DeviceInfo;
                    Tr.GetDevicesForStats(dev);
                    dev.labtrans = i;
                    AllDevices.Add(dev);
                }
            }
            return AllDevices;
        }

        private string DefaultTeamName(int id_team)
        {
            string[] TeamArr = { "Красные", "Синие", "Жёлтые", "Зелёные" };
            string[] keys = { "red", "blue", "yellow", "green" };
            if (id_team < 0 || id_team > 3) return "Без команды";
            if (LangConf.trueload == 1 && LangConf.LanguageBase[keys[id_team]] != null)
                return LangConf.LanguageBase[keys[id_team]] as string;
            return TeamArr[id_team];
        }

        /// <summary>
        /// Добавляет игрока в команду его устройства (команда создаётся, команды по порядку номеров).
        /// </summary>
        private void AddPlayerInTeams(ArrayList Teams, PlayerInfo pl, SortedList oldTeamNames)
        {
            int id_team = pl.Device.Id_Team > 3 ? 4 : pl.Device.Id_Team;
            TeamInfo team = null;
            int pos = Teams.Count;
            for (int i = 0; i < Teams.Count; i++)
            {
                TeamInfo t = Teams[i] as TeamInfo;
                if (t.Id_team == id_team) { team = t; break; }
                if (t.Id_team > id_team) { pos = i; break; }
            }
            if (team == null)
            {
                team = new TeamInfo();
                team.Id_team = id_team;
                team.TeamName = (oldTeamNames != null && oldTeamNames.ContainsKey(id_team)) ? oldTeamNames[id_team].ToString() : DefaultTeamName(id_team);
                team.IsActive = true;
                team.MassPlayers = new ArrayList();
                Teams.Insert(pos, team);
            }
            pl.TeamName = team.TeamName;
            team.MassPlayers.Add(pl);
        }

        private PlayerInfo NewPlayerForDevice(DeviceInfo dev, SortedList oldNames)
        {
            PlayerInfo pl = new PlayerInfo();
            pl.Device = dev;
            pl.State = 1;
            pl.id_in_stat = dev.Id;
            dev.is_ActiveInStat = 1;
            if (oldNames != null && oldNames.ContainsKey(dev.Serial))
            {
                pl.Name = oldNames[dev.Serial].ToString();
            }
            else
            {
                GunConf gf = ListNames[dev.Serial] as GunConf;
                pl.Name = (gf != null) ? gf.name : dev.Id.ToString();
            }
            return pl;
        }

        /// <summary>
        /// второе и следующие устройства одной группы (многоствольный игрок) в статистике не учитываются
        /// </summary>
        private void MarkSecondaryDevices(ArrayList Teams)
        {
            SortedList groups = new SortedList();
            foreach (TeamInfo t in Teams)
            {
                foreach (PlayerInfo p in t.MassPlayers)
                {
                    if (p.Device.GroupForMultiGamer <= 0) continue;
                    string key = p.Device.labtrans + "-" + p.Device.GroupForMultiGamer;
                    if (groups.ContainsKey(key))
                        p.Device.is_ActiveInStat = 0;
                    else
                        groups.Add(key, 1);
                }
            }
        }

        private void RedrawTeamsFromAnyThread()
        {
            Action redraw = () =>
            {
                dataSetGame.Tables[0].Clear();
                AddTeamsToDataGrid();
                if (panel_gamenewstyle.Visible)
                    SetMasTeamWB();
            };
            if (InvokeRequired)
                Invoke(redraw);
            else
                redraw();
        }

        /// <summary>
        /// Игроки в поле видимости радиобаз(ы); статистика обнуляется.
        /// </summary>
        public void GetDevices()
        {
            string ET = "1";
            try
            {
                ArrayList devs = ScanDevicesOnBases();
                ET = "2";
                SortedList oldTeamNames = new SortedList();
                SortedList oldNames = new SortedList();
                foreach (TeamInfo t in MassTeams)
                {
                    if (!oldTeamNames.ContainsKey(t.Id_team)) oldTeamNames.Add(t.Id_team, t.TeamName);
                    foreach (PlayerInfo p in t.MassPlayers)
                        if (!oldNames.ContainsKey(p.Device.Serial)) oldNames.Add(p.Device.Serial, p.Name);
                }
                ET = "3";
                ArrayList NewTeams = new ArrayList();
                MasPovjaz.Clear();
                foreach (DeviceInfo dev in devs)
                {
                    if (dev.TypeDevice == 0)
                    {
                        // повязка
                        if (!MasPovjaz.ContainsKey(dev.Id)) MasPovjaz.Add(dev.Id, dev);
                        continue;
                    }
                    AddPlayerInTeams(NewTeams, NewPlayerForDevice(dev, oldNames), oldTeamNames);
                }
                MarkSecondaryDevices(NewTeams);
                ET = "4";
                MassTeams.Clear();
                MassTeams.AddRange(NewTeams);
                MassKills.Clear();
                MassHits.Clear();
                lock (lifeLock)
                {
                    MasLifePlayers.Clear();
                }
                ET = "5";
                RedrawTeamsFromAnyThread();
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка GetDevices", "", ex.Message + " ET:" + ET);
            }
        }

        /// <summary>
        /// Добавление новых игроков, которых нет в таблице, и перерегистрация выключавшихся.
        /// Статистика не обнуляется.
        /// </summary>
        private void LightUpList()
        {
            string ET = "1";
            try
            {
                ArrayList devs = ScanDevicesOnBases();
                ET = "2";
                foreach (DeviceInfo dev in devs)
                {
                    if (dev.TypeDevice == 0)
                    {
                        if (!MasPovjaz.ContainsKey(dev.Id)) MasPovjaz.Add(dev.Id, dev);
                        continue;
                    }
                    PlayerInfo found = null;
                    foreach (TeamInfo t in MassTeams)
                    {
                        foreach (PlayerInfo p in t.MassPlayers)
                        {
                            if (p.Device.Serial == dev.Serial) { found = p; break; }
                        }
                        if (found != null) break;
                    }
                    if (found == null)
                    {
                        PlayerInfo pl = NewPlayerForDevice(dev, null);
                        AddPlayerInTeams(MassTeams, pl, null);
                        continue;
                    }
                    found.State = 1;
                    if (found.Device.Id_Team != dev.Id_Team)
                    {
                        TransformMasTeamForNewDeviceList(dev);
                    }
                    else
                    {
                        found.Device.Id = dev.Id;
                        found.Device.labtrans = dev.labtrans;
                        found.Device.GroupForMultiGamer = dev.GroupForMultiGamer;
                    }
                }
                ET = "3";
                RedrawTeamsFromAnyThread();
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка LightUpList", "", ex.Message + " ET:" + ET);
            }
        }

        private void button_LightUpList_Click(object sender, EventArgs e)
        {
            if (Run) return;
            EnableMenu(false);
            LightUpList();
            EnableMenu(true);
        }

        #endregion

        #region Правила окончания игры

        private string LangOr(string key, string text)
        {
            return LangConf != null ? LangConf.GetOr(key, text) : text;
        }

        /// <summary>
        /// Правила окончания игры шаблона: строка 5 шаблона, "КЛЮЧ:порог,КЛЮЧ:порог" или NULL
        /// (FRAGSPLAYER, FRAGSTEAM, REVTEAM, REVPLAYER, LASTTEAM, BOMB, CTHOLDS, MEDKIT).
        /// </summary>
        private void ParseRulesEndGame()
        {
            RulesEG.Clear();
            RulesEGtemplate = currtempgame;
            ArrayList dirinf = GameTemplates[currtempgame] as ArrayList;
            if (dirinf == null || dirinf.Count < 6) return;
            string rules = dirinf[5].ToString().Trim();
            if (rules == "" || rules == "NULL") return;
            foreach (string section in rules.Split(','))
            {
                string[] kv = section.Split(':');
                if (kv.Length < 2) continue;
                RulesEG[kv[0].Trim()] = Convert.ToInt32(kv[1].Trim());
            }
        }

        /// <summary>
        /// Отключение игроков или окончание игры по правилам шаблона.
        /// rule: 1 - фраги игрока, 2 - фраги команды, 3 - оживления команды, 4 - оживления игрока,
        /// 5 - смерть игрока (value = id_in_stat), 6 - взрыв бомбы, 7 - удержания контрольных точек,
        /// 8 - уничтожена аптечка.
        /// </summary>
        private void DeactivatePlayersForRules(int rule, int value)
        {
            try
            {
                if (RulesEGtemplate != currtempgame)
                    ParseRulesEndGame();
                if (RulesEG.Count == 0) return;
                switch (rule)
                {
                    case 1:
                        if (RulesEG.ContainsKey("FRAGSPLAYER") && value >= (int)RulesEG["FRAGSPLAYER"])
                            EndGameForRules("FRAGSPLAYER", LangOr("rules_eg1", "Игрок набрал фрагов: ") + value);
                        break;
                    case 2:
                        if (RulesEG.ContainsKey("FRAGSTEAM") && value >= (int)RulesEG["FRAGSTEAM"])
                            EndGameForRules("FRAGSTEAM", LangOr("rules_eg2", "Команда набрала фрагов: ") + value);
                        break;
                    case 3:
                        if (RulesEG.ContainsKey("REVTEAM") && value > (int)RulesEG["REVTEAM"])
                            EndGameForRules("REVTEAM", LangOr("rules_eg3", "Команда исчерпала лимит оживлений: ") + (int)RulesEG["REVTEAM"]);
                        break;
                    case 4:
                        if (RulesEG.ContainsKey("REVPLAYER") && value > (int)RulesEG["REVPLAYER"])
                        {
                            // игроки, исчерпавшие лимит оживлений, выбывают
                            foreach (TeamInfo t in MassTeams)
                                foreach (PlayerInfo p in t.MassPlayers)
                                    if (p.Revival > (int)RulesEG["REVPLAYER"] && p.Deaths <= p.Revival &&
                                        !(RulesEGout.ContainsKey(p.id_in_stat) && (int)RulesEGout[p.id_in_stat] == p.Revival))
                                    {
                                        RulesEGout[p.id_in_stat] = p.Revival;
                                        DeactivatePlayer(p, LangOr("rules_eg4", "Выбыл (исчерпан лимит оживлений): ") + p.Name);
                                    }
                        }
                        break;
                    case 5:
                        if (RulesEG.ContainsKey("LASTTEAM"))
                            CheckLastTeam(value);
                        break;
                    case 6:
                        if (RulesEG.ContainsKey("BOMB"))
                            EndGameForRules("BOMB", LangOr("rules_eg6", "Взрыв бомбы"));
                        break;
                    case 7:
                        if (RulesEG.ContainsKey("CTHOLDS") && value >= (int)RulesEG["CTHOLDS"])
                            EndGameForRules("CTHOLDS", LangOr("rules_eg7", "Удержаний контрольных точек: ") + value);
                        break;
                    case 8:
                        if (RulesEG.ContainsKey("MEDKIT"))
                            EndGameForRules("MEDKIT", LangOr("rules_eg8", "Аптечка уничтожена"));
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка DeactivatePlayersForRules", rule.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// После смерти игрока: если в его команде не осталось живых, команда выбывает;
        /// когда живые остались только в одной команде - игра окончена.
        /// </summary>
        private void CheckLastTeam(int id_in_stat)
        {
            TeamInfo deadTeam = null;
            int teams_alive = 0;
            TeamInfo lastTeam = null;
            foreach (TeamInfo t in MassTeams)
            {
                bool alive = false;
                bool has_player = false;
                foreach (PlayerInfo p in t.MassPlayers)
                {
                    if (p.Device.is_ActiveInStat != 1) continue;
                    has_player = true;
                    if (p.id_in_stat == id_in_stat) deadTeam = t;
                    if (p.Deaths <= p.Revival) alive = true;
                }
                if (has_player && alive) { teams_alive++; lastTeam = t; }
            }
            if (deadTeam == null) return;
            foreach (PlayerInfo p in deadTeam.MassPlayers)
                if (p.Device.is_ActiveInStat == 1 && p.Deaths <= p.Revival) return;
            AddRulesEvent(LangOr("rules_eg5", "Выбыла команда ") + deadTeam.TeamName);
            if (teams_alive <= 1)
                EndGameForRules("LASTTEAM", LangOr("rules_eg5w", "Победила команда ") + (lastTeam != null ? lastTeam.TeamName : ""));
        }

        private void AddRulesEvent(string text)
        {
            GameEvent ge = new GameEvent();
            ge.AddEvent(10, 0, "", DateTime.Now, text, 1);
            AllEventsCalc.Add(ge);
        }

        private void DeactivatePlayer(PlayerInfo p, string text)
        {
            if (typereading == 0)
            {
                if (MyTranslator.GenerationBase >= 7)
                    MyTranslator.Opros_to(CommandInfo.KillPlayer, p.Device.Id, p.Device.Id_Team, 0, 0, 0);
            }
            else if (MyTranslators[p.Device.labtrans] != null && MyTranslators[p.Device.labtrans].GenerationBase >= 7)
            {
                MyTranslators[p.Device.labtrans].Opros_to(CommandInfo.KillPlayer, p.Device.Id, p.Device.Id_Team, 0, 0, 0);
            }
            AddRulesEvent(text);
        }

        /// <summary>
        /// Правило окончания игры сработало (один раз за игру): событие и вопрос об остановке игры.
        /// </summary>
        private void EndGameForRules(string key, string text)
        {
            if (RulesEGfired.ContainsKey(key) && (DateTime)RulesEGfired[key] == FirstStartTime) return;
            RulesEGfired[key] = FirstStartTime;
            AddRulesEvent(text);
            DirCallFuncInWC("SetVar", new string[] { "stop_question", "1;" + text });
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new Action(() => StopQuestionOldStat(text)));
        }

        #endregion

        #region История жизни игроков

        /// <summary>
        /// Значение жизни игрока (%) в историю MasLifePlayers[id_in_stat]: [время от начала игры] - значение.
        /// </summary>
        private void AddLifePlayerVal(int id_in_stat, double val)
        {
            if (FirstStartTime == DateTime.MinValue) return;
            lock (lifeLock)
            {
                SortedList masLife = MasLifePlayers[id_in_stat] as SortedList;
                if (masLife == null)
                {
                    masLife = new SortedList();
                    MasLifePlayers[id_in_stat] = masLife;
                }
                if (masLife.Count > 0 && Convert.ToDouble(masLife.GetByIndex(masLife.Count - 1)) == val) return;
                DateTime dt = DateTime.MinValue.AddSeconds(Math.Round((DateTime.Now - FirstStartTime).TotalSeconds));
                masLife[dt] = val;
            }
        }

        #endregion

        #region Всплывающие события

        private Color ColorPanelNewEvent(int type)
        {
            switch (type)
            {
                case 0: return Color.Bisque;
                case 1: return Color.LightPink;
                case 2: return Color.FromArgb(176, 230, 177);
                case 10:
                case 11: return Color.Pink;
                case 200: return Color.PowderBlue;
                case 243: return Color.FromArgb(234, 232, 255);
                default: return Color.FromArgb(223, 238, 201);
            }
        }

        /// <summary>
        /// Показ события во всплывающей панели; возвращает номер использованной панели (-1 - не показано).
        /// </summary>
        private int ShowPanelNewEvent(GameEvent ge)
        {
            try
            {
                if (PopupShownEvents.ContainsKey(ge)) return -1;
                PopupShownEvents.Add(ge, 1);
                int slot = -1;
                int oldest = 0;
                for (int i = 0; i < panels_events.Length; i++)
                {
                    if (panels_events[i] == null || !panels_events[i].Visible) { slot = i; break; }
                    if ((DateTime)panels_events[i].Tag < (DateTime)panels_events[oldest].Tag) oldest = i;
                }
                if (slot < 0) slot = oldest;
                if (panels_events[slot] == null)
                {
                    Panel p = new Panel();
                    p.Size = new Size(panel_newevent.Width > 100 ? panel_newevent.Width : 400, 36);
                    p.BorderStyle = BorderStyle.FixedSingle;
                    Label l = new Label();
                    l.Dock = DockStyle.Fill;
                    l.TextAlign = ContentAlignment.MiddleLeft;
                    l.Font = new Font("Arial", 10, FontStyle.Bold);
                    p.Controls.Add(l);
                    Controls.Add(p);
                    panels_events[slot] = p;
                }
                Panel panel = panels_events[slot];
                panel.Controls[0].Text = ge.Message;
                panel.BackColor = ColorPanelNewEvent(ge.TypeEvent);
                panel.Tag = DateTime.Now;
                panel.Visible = true;
                panel.BringToFront();
                Set_PanelNeweventPosition();
                if (!is_TimerNewEvents_wired)
                {
                    TimerNewEvents.Interval = 500;
                    TimerNewEvents.Tick += TimerNewEvents_Tick;
                    is_TimerNewEvents_wired = true;
                }
                TimerNewEvents.Start();
                return slot;
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка ShowPanelNewEvent", "", ex.Message);
                return -1;
            }
        }

        private void TimerNewEvents_Tick(object sender, EventArgs e)
        {
            int visible = 0;
            for (int i = 0; i < panels_events.Length; i++)
            {
                if (panels_events[i] == null || !panels_events[i].Visible) continue;
                if ((DateTime.Now - (DateTime)panels_events[i].Tag).TotalSeconds > 4)
                    panels_events[i].Visible = false;
                else
                    visible++;
            }
            if (visible == 0) TimerNewEvents.Stop();
            else Set_PanelNeweventPosition();
        }

        /// <summary>
        /// Всплывающие события - в правый нижний угол таблицы игроков, одно над другим.
        /// </summary>
        private void Set_PanelNeweventPosition()
        {
            try
            {
                Rectangle r = RectangleToClient(splitContainer_tables.Panel1.RectangleToScreen(splitContainer_tables.Panel1.ClientRectangle));
                panel_newevent.Location = new Point(r.Right - panel_newevent.Width - 20, r.Bottom - panel_newevent.Height - 10);
                int y = r.Bottom - 10;
                for (int i = 0; i < panels_events.Length; i++)
                {
                    if (panels_events[i] == null || !panels_events[i].Visible) continue;
                    y -= panels_events[i].Height + 2;
                    panels_events[i].Location = new Point(r.Right - panels_events[i].Width - 20, y);
                }
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка Set_PanelNeweventPosition", "", ex.Message);
            }
        }

        #endregion

        #region Промежуточные результаты

        private static int[] StatCounters(int Frags, int Kills, int Deaths, int Hit, int DamageDone, int Injured, int ReceivedDamage, int Revival, int Cartridges, int CPs, int CPk)
        {
            return new int[] { Frags, Kills, Deaths, Hit, DamageDone, Injured, ReceivedDamage, Revival, Cartridges, CPs, CPk };
        }

        private static void AddCounters(SortedList store, object key, int[] add)
        {
            int[] old = store[key] as int[];
            if (old == null) { store[key] = add; return; }
            for (int i = 0; i < old.Length; i++) old[i] += add[i];
        }

        /// <summary>
        /// Перед сбросом статистики текущие результаты добавляются к промежуточным.
        /// </summary>
        private void SaveIntermedStat()
        {
            try
            {
                foreach (TeamInfo t in MassTeams)
                {
                    AddCounters(IntermedStatTeams, t.Id_team, StatCounters(t.Frags, t.Kills, t.Deaths, t.Hit, t.DamageDone, t.Injured, t.ReceivedDamage, t.Revival, t.CountSpentCartridges, t.CP_count_seizeds, t.CP_count_kepts));
                    foreach (PlayerInfo p in t.MassPlayers)
                        AddCounters(IntermedStatPlayers, p.id_in_stat, StatCounters(p.Frags, p.Kills, p.Deaths, p.Hit, p.DamageDone, p.Injured, p.ReceivedDamage, p.Revival, p.CountSpentCartridges, p.CP_count_seizeds, p.CP_count_kepts));
                }
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка SaveIntermedStat", "", ex.Message);
            }
        }

        private void ClearIntermedStat()
        {
            IntermedStatPlayers.Clear();
            IntermedStatTeams.Clear();
        }

        /// <summary>
        /// Суммировать промежуточные результаты с текущими.
        /// </summary>
        private void CalcSumStatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (TeamInfo t in MassTeams)
                {
                    int[] c = IntermedStatTeams[t.Id_team] as int[];
                    if (c != null)
                    {
                        t.Frags += c[0]; t.Kills += c[1]; t.Deaths += c[2]; t.Hit += c[3]; t.DamageDone += c[4]; t.Injured += c[5];
                        t.ReceivedDamage += c[6]; t.Revival += c[7]; t.CountSpentCartridges += c[8]; t.CP_count_seizeds += c[9]; t.CP_count_kepts += c[10];
                    }
                    foreach (PlayerInfo p in t.MassPlayers)
                    {
                        c = IntermedStatPlayers[p.id_in_stat] as int[];
                        if (c == null) continue;
                        p.Frags += c[0]; p.Kills += c[1]; p.Deaths += c[2]; p.Hit += c[3]; p.DamageDone += c[4]; p.Injured += c[5];
                        p.ReceivedDamage += c[6]; p.Revival += c[7]; p.CountSpentCartridges += c[8]; p.CP_count_seizeds += c[9]; p.CP_count_kepts += c[10];
                        p.IsNeedUpd = true;
                    }
                }
                ClearIntermedStat();
                dataSetGame.Tables[0].Clear();
                AddTeamsToDataGrid();
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка CalcSumStatToolStripMenuItem_Click", "", ex.Message);
            }
        }

        /// <summary>
        /// Очистить промежуточные результаты.
        /// </summary>
        private void ClearPrResToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(LangOr("ClearPrResQuestion", "Промежуточные результаты будут удалены. Продолжить?"), LangOr("messagebox_fg2", "Подтверждение"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
                ClearIntermedStat();
        }

        #endregion

        #region Автосохранение

        /// <summary>
        /// Сохранение игры в Games\autosave\game_d.M.yyyy_H.m.s.xml (читается при продолжении игры).
        /// </summary>
        private void AutoSaveGame()
        {
            asg_process = true;
            LastAutoSaveTime = DateTime.Now;
            try
            {
                string dir = Application.StartupPath + "\\Games\\autosave\\";
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                DateTime dt = DateTime.Now;
                string path = dir + "game_" + dt.Day + "." + dt.Month + "." + dt.Year + "_" + dt.Hour + "." + dt.Minute + "." + dt.Second + ".xml";
                XmlGen xg = new XmlGen();
                string xml;
                lock (lifeLock)
                {
                    xml = xg.GenXmlGame(MassTeams, new List<GameEvent>(AllEventsCalc), MasLifePlayers, type_work, Round, TimerValue.TotalSeconds, path);
                }
                File.WriteAllText(path, xml, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка AutoSaveGame", "", ex.Message);
            }
            finally
            {
                asg_process = false;
            }
        }

        #endregion

        #region Разное

        /// <summary>
        /// Ширина колонок таблицы игроков из conf.ini (WidthColumnsGame: ширины через запятую).
        /// </summary>
        private void LoadWidthColumnsFromConf()
        {
            try
            {
                if (!config_g.MasConfig.ContainsKey("WidthColumnsGame")) return;
                string[] w = config_g.MasConfig["WidthColumnsGame"].ToString().Split(',');
                for (int i = 0; i < w.Length && i < dataGridView_Game.Columns.Count; i++)
                {
                    int width = Convert.ToInt32(w[i]);
                    if (width > 0) dataGridView_Game.Columns[i].Width = width;
                }
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка LoadWidthColumnsFromConf", "", ex.Message);
            }
        }

        /// <summary>
        /// Тестовый набор пакетов (test_stat): каждому игроку - попадание от игрока другой команды,
        /// время - текущее.
        /// </summary>
        private ArrayList GetTestMassPackets()
        {
            ArrayList packets = new ArrayList();
            DateTime now = DateTime.Now;
            ArrayList players = new ArrayList();
            foreach (TeamInfo t in MassTeams)
                foreach (PlayerInfo p in t.MassPlayers)
                    players.Add(p);
            foreach (PlayerInfo victim in players)
            {
                PlayerInfo shooter = null;
                foreach (PlayerInfo p in players)
                    if (p.Device.Id_Team != victim.Device.Id_Team) { shooter = p; break; }
                if (shooter == null) continue;
                PacketInfo pk = new PacketInfo();
                pk.Id_device_1 = (byte)victim.Device.Id;
                pk.labtrans = victim.Device.labtrans;
                pk.EventOrKiller_1 = (byte)shooter.Device.Id;
                pk.idteam_killer1 = shooter.Device.Id_Team;
                pk.Value_1 = 1;
                pk.Hits_to_death_1 = (byte)(victim.Device.HitsToDeath > 0 ? victim.Device.HitsToDeath : 10);
                pk.Hits_1 = (byte)Math.Min(victim.Device.Hits + 1, pk.Hits_to_death_1);
                pk.Time_hour_1 = (byte)now.Hour;
                pk.Time_min_1 = (byte)now.Minute;
                pk.Time_sec_1 = (byte)now.Second;
                pk.Battery_s = -1;
                pk.Battery_p = -1;
                packets.Add(pk);
            }
            return packets;
        }

        /// <summary>
        /// Выбор шаблона игры: применить и сохранить.
        /// </summary>
        private void comboBox_gamekind_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!comboBox_gamekind.Visible || comboBox_gamekind.SelectedIndex < 0 || comboBox_gamekind.SelectedIndex >= GameTemplates.Count) return;
                currtempgame = GameTemplates.GetKey(comboBox_gamekind.SelectedIndex).ToString();
                SaveCurrTempGame();
                ParseRulesAutoFrags();
                ParseRulesEndGame();
                label_tempgame.Text = (GameTemplates[currtempgame] as ArrayList)[0].ToString();
                comboBox_gamekind.Visible = false;
                label_tempgame.Visible = true;
                label_tempgamechange.Visible = true;
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка comboBox_gamekind_SelectedIndexChanged", "", ex.Message);
            }
        }

        /// <summary>
        /// Двойной щелчок по строке игрока/команды - панель быстрого переименования.
        /// </summary>
        private void dataGridView_Game_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || server_stat == 1) return;
            object tag = dataGridView_Game.Rows[e.RowIndex].Tag;
            PlayerInfo pl = tag as PlayerInfo;
            TeamInfo tm = tag as TeamInfo;
            if (pl == null && tm == null) return;
            textBox_fastchangename.Tag = tag;
            textBox_fastchangename.Text = pl != null ? pl.Name : tm.TeamName;
            Rectangle cell = dataGridView_Game.GetCellDisplayRectangle(Math.Max(e.ColumnIndex, 0), e.RowIndex, false);
            Point pt = PointToClient(dataGridView_Game.PointToScreen(cell.Location));
            panel_playerchange.Location = pt;
            panel_playerchange.Visible = true;
            panel_playerchange.BringToFront();
            textBox_fastchangename.Focus();
            textBox_fastchangename.SelectAll();
        }

        private void textBox_fastchangename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                try
                {
                    FinishChangeName();
                }
                catch (Exception ex)
                {
                    panel_playerchange.Visible = false;
                    ErrorLog er = new ErrorLog();
                    er.startpath = Application.StartupPath;
                    er.AddError("Ошибка textBox_fastchangename_KeyDown", "", ex.Message);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                panel_playerchange.Visible = false;
            }
        }

        private void label_close_fastchangenamepanel_Click(object sender, EventArgs e)
        {
            panel_playerchange.Visible = false;
        }

        /// <summary>
        /// Время игры вышло: перезапуск таймера обратного отсчёта.
        /// </summary>
        private void button_reloadtimer_Click(object sender, EventArgs e)
        {
            if (Run)
            {
                FirstStartTime = DateTime.Now;
                last_timer_episode = DateTime.Now;
            }
            timer_real_second = 0;
            finsoundplay = false;
            is_pausetimer = false;
            button_reloadtimer.Visible = false;
            button_reloadtimer.Tag = 0;
            UpdateTimer();
        }

        #endregion
    }
}
