/*
 * Handles in-game edits made through the form: renaming a player or team from a quick-edit text
 * box, choosing the active game template, and awarding automatic points from that template's
 * rules. A rename moves the player's photo file, updates the LDB link, records the device-to-name
 * pair in lastnames.dat and rebuilds the grid. LoadTemplatesGames fills GameTemplates and
 * currtempgame. ParseRulesAutoFrags must then run so RulesAF holds the rules that
 * ProcessFragOperation and RegularProcessFragOperation read. Both scoring methods add points to
 * PlayerInfo.Frags, refresh the grid row and append a GameEvent to AllEventsCalc, which
 * GetMasKillsOrMasHits later aggregates.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using Classes;
using System.Timers;
using RalvoTra;

namespace RalvoTra
{
    public partial class GameForm : System.Windows.Forms.Form
    {
        
        #region Fast Change Name

        /// <summary>
        /// Процедура, отвечающая за применение изменений вводного текстового поля в 
        /// выбранной ячейке
        /// </summary>
        public void FinishChangeName()
        {
            
                // The text box's Tag holds either the edited PlayerInfo or the edited TeamInfo, so
                // exactly one of these two casts is non-null; the code below assumes one of them
                // is set and dereferences CurrTeam whenever CurrPlayer is null.
                PlayerInfo CurrPlayer = textBox_fastchangename.Tag as PlayerInfo;
                TeamInfo CurrTeam = textBox_fastchangename.Tag as TeamInfo;
        
                // Stays empty when the name is reset to its default, and in that case an empty
                // name is written to lastnames.dat for the device.
                string newnameintemp = "";
            // Player renames are rejected when any player in any team already has exactly the
            // typed text as name, including the edited player itself, so submitting an unchanged
            // name just closes the panel with no file or LDB work.
            if (CurrPlayer != null)
            {
                int itx = 0;
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    TeamInfo NowTeam = MassTeams[i] as TeamInfo;

                    for (int j = 0; j < NowTeam.MassPlayers.Count; j++)
                    {
                        PlayerInfo NowPlayer = NowTeam.MassPlayers[j] as PlayerInfo;

                        // The comparison is exact and untrimmed, so "Ivan " does not collide with
                        // "Ivan"; break leaves only the inner loop, but itx stays 1 so the result
                        // is the same.
                        if (NowPlayer.Name == textBox_fastchangename.Text)
                        {
                            itx = 1;
                            break;
                        }
                    }
                }
                if (itx == 1)
                {
                    panel_playerchange.Visible = false;
                    return;
                }
            }
            
            // Whitespace-only input counts as a request to restore the default name: the device id
            // for a player, the colour name for a team.
            if (textBox_fastchangename.Text.Trim().Length == 0)
            {
                if (CurrPlayer != null)
                {
                    // Photos are stored under the player's current name, so the file must follow
                    // the name change or the picture is lost; for a reset the target is "<device
                    // id>.jpg".
                    if (File.Exists(Application.StartupPath + "\\Games\\photos\\" + CurrPlayer.Name + ".jpg"))
                    {
                        // File.Move throws if the destination exists, so any photo already at the
                        // target name is deleted first and is replaced by the moved one.
                        if (File.Exists(Application.StartupPath + "\\Games\\photos\\" + CurrPlayer.Device.Id.ToString() + ".jpg"))
                        {
                            File.Delete(Application.StartupPath + "\\Games\\photos\\" + CurrPlayer.Device.Id.ToString() + ".jpg");
                        }
                        File.Move(Application.StartupPath + "\\Games\\photos\\" + CurrPlayer.Name + ".jpg", Application.StartupPath + "\\Games\\photos\\" + CurrPlayer.Device.Id.ToString() + ".jpg");
                    }
                    CurrPlayer.Name = CurrPlayer.Device.Id.ToString();
                    // Resetting only drops the link to the LDB record by zeroing id_in_ldb;
                    // nothing is renamed or removed in the LDB here, and the next non-empty rename
                    // creates a new record through AddInLDB.
                    if (CurrPlayer.id_in_ldb > 0)
                    {
                        CurrPlayer.id_in_ldb = 0;
                    }
                }
                else
                {
                    // Default team names come from the language base when it loaded, otherwise
                    // from the built-in Russian names, indexed by team id 0 to 3.
                    string[] TeamsNames = new string[4];

                    if (LangConf.trueload == 1)
                    {
                        TeamsNames[0] = LangConf.LanguageBase[ "red" ]as string;
                        TeamsNames[1] = LangConf.LanguageBase[ "blue" ]as string;
                        TeamsNames[2] = LangConf.LanguageBase[ "yellow" ]as string;
                        TeamsNames[3] = LangConf.LanguageBase[ "green" ]as string;
                    }
                    else
                    {
                        TeamsNames[0] = "Красные";
                        TeamsNames[1] = "Синие";
                        TeamsNames[2] = "Жёлтые";
                        TeamsNames[3] = "Зелёные";
                    }

                    // Team id 0 gets TeamsNames[0], 1 gets [1] and so on; any other id, for
                    // example 4 or -1, gets the fixed no-team label.
                    switch (CurrTeam.Id_team)
                    {
                        case 0: CurrTeam.TeamName = TeamsNames[0]; break;
                        case 1: CurrTeam.TeamName = TeamsNames[1]; break;
                        case 2: CurrTeam.TeamName = TeamsNames[2]; break;
                        case 3: CurrTeam.TeamName = TeamsNames[3]; break;
                        default: CurrTeam.TeamName = "Без команды"; break;
                    }
                }
            }
            else
            {
                if (CurrPlayer != null)
                {
                    // Same photo move as the reset branch, but the target is named after the typed
                    // text, e.g. "Ivan.jpg" moved to "Sergey.jpg" with any existing "Sergey.jpg"
                    // deleted first.
                    if (File.Exists(Application.StartupPath + "\\Games\\photos\\" + CurrPlayer.Name + ".jpg"))
                    {
                        if (File.Exists(Application.StartupPath + "\\Games\\photos\\" + textBox_fastchangename.Text + ".jpg"))
                        {
                            File.Delete(Application.StartupPath + "\\Games\\photos\\" + textBox_fastchangename.Text + ".jpg");
                        }
                        File.Move(Application.StartupPath + "\\Games\\photos\\" + CurrPlayer.Name + ".jpg", Application.StartupPath + "\\Games\\photos\\" + textBox_fastchangename.Text + ".jpg");
                    }
                    CurrPlayer.Name = textBox_fastchangename.Text;
                    newnameintemp = CurrPlayer.Name;
                    // A positive id_in_ldb means the player is already linked to an LDB record, so
                    // only the name is updated there; otherwise a new record is created and its
                    // returned id stored for later renames.
                    if (CurrPlayer.id_in_ldb > 0)
                    {
                        RenameInLDB(CurrPlayer.id_in_ldb, CurrPlayer.Name);
                    }
                    else
                    {
                        CurrPlayer.id_in_ldb = AddInLDB(CurrPlayer.Name, CurrPlayer.id_in_stat );
                    }
                }
                else
                {
                    // Team names skip the duplicate check and the file bookkeeping; only the
                    // in-memory TeamName changes.
                    CurrTeam.TeamName = textBox_fastchangename.Text;
                    newnameintemp = CurrTeam.TeamName;
                }
            }

            //Сохраняем в файл связку "номер в ПС = имя игрока"
            if (CurrPlayer != null)
            {
                // Only player renames are persisted, keyed by device id so the name can be looked
                // up again for that device.
                SaveRenameList(CurrPlayer, newnameintemp);
            }


            // The grid table is cleared and fully rebuilt from MassTeams so the new name appears
            // in every row that shows it.
            dataSetGame.Tables[0].Clear();
            AddTeamsToDataGrid();
            panel_playerchange.Visible = false;
        }

        /// <summary>
        /// Функция сохраняет в файл соответствие номера устройства игрока и его нового имени
        /// </summary>
        /// <param name="CurrPlayer">Класс игрока</param>
        /// <param name="newnameintemp">Новое имя игрока</param>
        private void SaveRenameList(PlayerInfo CurrPlayer,
            string newnameintemp)
        {
            // Keys are "P" plus the device id and values are names; SortedList keeps keys in
            // string order, so the file is rewritten sorted, e.g. "P10" before "P2".
            var change_name = new SortedList();
            // With no file yet the loop below is skipped and the file is created holding only this
            // player's entry.
            string[] data_file = new string[] { };
            if (File.Exists(Application.StartupPath + "\\conf\\names\\lastnames.dat"))
            {
                data_file = File.ReadAllLines(Application.StartupPath + "\\conf\\names\\lastnames.dat", Encoding.UTF8);
            }
            for (int i = 0; i < data_file.Length; i++)
            {
                // Each line must be "key|value": a line without '|' throws on data_line[1], and a
                // key repeated in the file makes Add throw, so the rename is not saved.
                string[] data_line = data_file[i].Split('|');
                change_name.Add(data_line[0], data_line[1]);
            }
            // An existing entry for this device is overwritten, so the file keeps one name per
            // device, the latest.
            if (change_name.ContainsKey("P" + CurrPlayer.Device.Id.ToString()))
            {
                change_name[ "P" + CurrPlayer.Device.Id.ToString()] = newnameintemp;
            }
            else
            {
                change_name.Add("P" + CurrPlayer.Device.Id.ToString(), newnameintemp );
            }

            // The whole file is rewritten from the sorted list rather than appended, which keeps
            // it free of stale entries for the same device.
            string[] file_lines = new string[change_name.Count];
            for (int i = 0; i < change_name.Count; i++)
            {
                file_lines[i] = change_name.GetKey(i) + "|" + change_name.GetByIndex(i);
            }

            File.WriteAllLines(Application.StartupPath + "\\conf\\names\\lastnames.dat", file_lines, Encoding.UTF8);
        }

        #endregion


        /// <summary>
        /// Moves keyboard focus into the rename box each time the rename panel repaints, so typing
        /// goes straight into it.
        /// </summary>
        private void panel_playerchange_Paint(object sender, PaintEventArgs e)
        {
            textBox_fastchangename.Focus();
        }

        #region Change Game

        /// <summary>
        /// Replaces the current-template label with a combo box listing every loaded template and
        /// preselects the active one.
        /// </summary>
        private void label_tempgamechange_Click(object sender, EventArgs e)
        {
            label_tempgame.Visible = false;
            comboBox_gamekind.Items.Clear();
            // Stays -1 when currtempgame is not among the keys, and SelectedIndex -1 leaves the
            // combo with nothing selected.
            int itm = -1;
            for (int i = 0; i < GameTemplates.Count; i++)
            {
                if (currtempgame == GameTemplates.GetKey(i).ToString())
                {
                    itm = i;
                }
                ArrayList teml = GameTemplates.GetByIndex(i) as ArrayList;
                // Items are added in GameTemplates key order, so combo index i always matches
                // GameTemplates index i; the text shown is the first field of the template file's
                // first line.
                comboBox_gamekind.Items.Add(teml[0].ToString());
            }

            comboBox_gamekind.SelectedIndex = itm;

            comboBox_gamekind.Visible = true;
            label_tempgamechange.Visible = false;
        }


        /// <summary>
        /// Функция загружает все возможные типы игр доступные в системе
        /// с целью последующего выбора и применения к остальным алгоритмам
        /// </summary>
        private void LoadTemplatesGames()
        {
            // Any failure below, such as a missing genconf.txt, a missing templates directory or
            // an empty one, ends in the localized error box and leaves GameTemplates as far as it
            // got.
            try
            {
                // The first line of genconf.txt is "<template name>|<second field>"; only the
                // first field is used here.
                string[] GenConf = File.ReadAllLines(Application.StartupPath + "\\conf\\templates_games\\genconf.txt", Encoding.UTF8);
                string[] TempConf = GenConf[0].Split('|');
                string ConfCurrTemplate = TempConf[0];
                GameTemplates.Clear();
                // Every file in the directory becomes one template, keyed by its file name with
                // ".txt" removed, e.g. "ctf.txt" becomes "ctf".
                string[] MdirTemp = Directory.GetFiles(Application.StartupPath + "\\conf\\templates_games\\templates\\");
                for (int i = 0; i < MdirTemp.Length; i++)
                {
                    FileInfo dir_inf = new FileInfo(MdirTemp[i]);
                    string dir_inf_name = dir_inf.Name;
                    dir_inf_name = dir_inf_name.Replace(".txt", "");
                    string[] temp_data = File.ReadAllLines(MdirTemp[i], Encoding.UTF8);
                    ArrayList nowtemp = new ArrayList();
                    for (int k = 0; k < temp_data.Length; k++)
                    {
                        // Only the first '|' field of each line is kept, so template entry k is
                        // line k's first field; ParseRulesAutoFrags reads entry 4 and the combo
                        // shows entry 0.
                        string[] temp_line = temp_data[k].Split('|');
                        nowtemp.Add(temp_line[0]);
                    }

                    GameTemplates.Add(dir_inf_name, nowtemp);
                }

                // When the saved template no longer exists, the first key in sorted order is
                // chosen and written back so the config matches; with no templates at all
                // GetKey(0) throws and the catch reports it.
                if (GameTemplates.ContainsKey(ConfCurrTemplate))
                {
                    currtempgame = ConfCurrTemplate;
                }
                else
                {
                    currtempgame = GameTemplates.GetKey(0).ToString();
                    SaveCurrTempGame();
                }
            }
            catch (Exception)
            {
                LangReplace l_repl = new LangReplace(LangConf);
                MessageBox.Show(l_repl.replace("Не удалось загрузить шаблоны игр. Проверьте правильность файлов и директорий в соответствии с инструкцией."), l_repl.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Функция обновляет конфигурационный файл с информацией о
        /// текущем типе игры, взятого за основу для расчетов
        /// </summary>
        private void SaveCurrTempGame()
        {
            // Only the first field of the first line changes: "old|x" becomes "<currtempgame>|x",
            // every other line is written back as read, and any field after the second on line one
            // is dropped. The line must have at least two fields or TempConf[1] throws.
            string[] GenConf = File.ReadAllLines(Application.StartupPath + "\\conf\\templates_games\\genconf.txt", Encoding.UTF8);
            string[] TempConf = GenConf[0].Split('|');
            string ConfCurrTemplate = TempConf[0];
            GenConf[0] = currtempgame + "|" + TempConf[1];
            File.WriteAllLines(Application.StartupPath + "\\conf\\templates_games\\genconf.txt", GenConf, Encoding.UTF8);
        }



        #endregion

        /// <summary>
        /// Функция вызывается для произведения регулярных событий,
        /// связанных с шаблоном типа игры определенным пользователем для
        /// выбранной игры
        /// </summary>
        private void RegularProcessFragOperation()
        {
            // Reseeding from the current millisecond means two calls within the same millisecond
            // draw the same number.
            var pg = new Random(DateTime.Now.Millisecond);
            // Next(100) returns 0 to 99, so the method returns at once for 90 of the 100 values
            // and only about one call in ten reaches the checks below; an award can therefore
            // arrive some calls after its time has passed.
            if (pg.Next(100) < 90)
            {
                return;
            }

            // Word slots 6, 5 and 0 hold the three wordings for "point(s) for", passed together
            // with the count to Decline; 4 is the "player" prefix and 2 and 3 describe the two
            // rules.
            string[] lng_words = new string[7];
            if (LangConf.trueload == 1)
            {
                lng_words[0] = LangConf.LanguageBase[ "RegularProcessFragOperation_U1" ]as string;
                lng_words[1] = LangConf.LanguageBase[ "RegularProcessFragOperation_U2" ]as string;
                lng_words[2] = LangConf.LanguageBase[ "RegularProcessFragOperation1" ]as string;
                lng_words[3] = LangConf.LanguageBase[ "RegularProcessFragOperation2" ]as string;
                lng_words[4] = LangConf.LanguageBase[ "gamer1" ]as string;
                lng_words[5] = LangConf.LanguageBase[ "RegularProcessFragOperation_U3" ]as string;
                lng_words[6] = LangConf.LanguageBase[ "RegularProcessFragOperation_U4" ]as string;
            }
            else
            {
                lng_words[0] = "очков за";
                lng_words[1] = "минут игры";
                lng_words[2] = "выживание в первые";
                lng_words[3] = "отсутствие ранений в первые";
                lng_words[4] = "Игрок";
                lng_words[5] = "очка за";
                lng_words[6] = "очко за";
            }

            AdditionalTools add_t = new AdditionalTools();
            int itm = 0;

            // The rule values are [points, minutes]; with "NODEATHTIME:3_10", ten minutes after
            // FirstStartTime every player whose Deaths is still 0 gets 3 points.
            if (RulesAF.ContainsKey("NODEATHTIME"))
            {
                //Если игрок указанное в правиле время не имеет ни одного убийства, добавляем ему очков
                if (DateTime.Now > FirstStartTime.AddMinutes(Convert.ToInt32((RulesAF["NODEATHTIME"] as ArrayList)[1])) && is_NODEATHTIME_calc == 0)
                {
                    // is_NODEATHTIME_calc is set after the loop, so each rule pays out at most
                    // once per game however often this method runs afterwards.
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        TeamInfo NowTeam = MassTeams[i] as TeamInfo;

                        for (int j = 0; j < NowTeam.MassPlayers.Count; j++)
                        {
                            PlayerInfo NowPlayer = NowTeam.MassPlayers[j] as PlayerInfo;

                            if (NowPlayer.Deaths == 0)
                            {
                                // Frags changes before UpdateDataGrid so the refreshed grid row
                                // shows the new total.
                                NowPlayer.Frags += Convert.ToInt32((RulesAF["NODEATHTIME"] as ArrayList)[0]);
                                UpdateDataGrid(NowPlayer.Name, NowPlayer.Device.labtrans);
                                // A separate GameEvent is created per rewarded player so each
                                // award is its own entry in AllEventsCalc.
                                GameEvent gevent = new GameEvent();
                                gevent.AddEvent(11, NowPlayer.id_in_stat, NowPlayer.Name, DateTime.Now, lng_words[4] + " " + NowPlayer.Name + ": " + Convert.ToInt32((RulesAF["NODEATHTIME"] as ArrayList)[0]) + " " + add_t.Decline(Convert.ToInt32((RulesAF["NODEATHTIME"] as ArrayList)[0]), lng_words[6], lng_words[5], lng_words[0]) + " " + lng_words[2] + " " + Convert.ToInt32((RulesAF["NODEATHTIME"] as ArrayList)[1]) + " " + lng_words[1], 1);
                                AllEventsCalc.Add(gevent);
                                itm = 1;
                            }
                        }
                    }

                    is_NODEATHTIME_calc = 1;
                }
            }

            if (RulesAF.ContainsKey("NOINJTIME"))
            {
                // Same scheme as NODEATHTIME with the Injured counter: [0] is the points and [1]
                // the minutes after FirstStartTime, guarded by its own one-shot flag.
                if (DateTime.Now > FirstStartTime.AddMinutes(Convert.ToInt32((RulesAF["NOINJTIME"] as ArrayList)[1])) && is_NOINJTIME_calc == 0)
                {
                    for (int i = 0; i < MassTeams.Count; i++)
                    {
                        TeamInfo NowTeam = MassTeams[i] as TeamInfo;

                        for (int j = 0; j < NowTeam.MassPlayers.Count; j++)
                        {
                            PlayerInfo NowPlayer = NowTeam.MassPlayers[j] as PlayerInfo;

                            if (NowPlayer.Injured == 0)
                            {
                                NowPlayer.Frags += Convert.ToInt32((RulesAF["NOINJTIME"] as ArrayList)[0]);
                                UpdateDataGrid(NowPlayer.Name, NowPlayer.Device.labtrans);
                                GameEvent gevent = new GameEvent();
                                gevent.AddEvent(11, NowPlayer.id_in_stat, NowPlayer.Name, DateTime.Now, lng_words[4] + " " + NowPlayer.Name + ": " + Convert.ToInt32((RulesAF["NOINJTIME"] as ArrayList)[0]) + " " + add_t.Decline(Convert.ToInt32((RulesAF["NOINJTIME"] as ArrayList)[0]), lng_words[6], lng_words[5], lng_words[0]) + " " + lng_words[3] + " " + Convert.ToInt32((RulesAF["NOINJTIME"] as ArrayList)[1]) + " " + lng_words[1], 1);
                                AllEventsCalc.Add(gevent);
                                itm = 1;
                            }
                        }
                    }

                    // Set even when no player qualified, so a later injury-free player is not
                    // rewarded by this rule.
                    is_NOINJTIME_calc = 1;
                }
            }
        }

        /// <summary>
        /// Функция запускается для произведения вычислений убийства, ранения и подрыва бомбы,
        /// а также нажатия кнопок на КТ
        /// </summary>
        /// <param name="type_event">Тип события: death - смерть, inj - ранение, ct_1 - КТ 1, ct_2 - КТ 2, 
        /// bomb_act - активирована бомба, bomb_deact - деактивирована бомба</param>
        /// <param name="CurrPlayer">Класс пользователя выполнившего действие</param>
        /// <param name="id_killer">ID убившего/раненного (имеет смысл только при типе события death/inj)</param>
        /// <param name="id_teamkiller">ID команды убившего/раненного (имеет смысл только при типе события death/inj)</param>
        private void ProcessFragOperation(string type_event, PlayerInfo CurrPlayer, int id_killer, int id_teamkiller)
        {

            // Players whose device is not active in statistics produce no points or events, and
            // while is_DisplayTheSecondaryWeapon is true no event is scored for anyone.
            if (CurrPlayer.Device.is_ActiveInStat != 1 || is_DisplayTheSecondaryWeapon == true)
            {
                return;
            }

            // When id_killer is negative this fresh PlayerInfo is used as is, so the null checks
            // in the death and injury branches only catch a null returned by the lookup.
            PlayerInfo KilledPlayer = new PlayerInfo();

            if (id_killer >= 0)
            {
                // This is the player credited by the rules below; CurrPlayer is the one the event
                // was reported for, and both ids are needed to find the match.
                KilledPlayer = GetPlayerForIdAndIdTeam(id_killer, id_teamkiller);
            }

            string[] lng_words = new string[13];
            if (LangConf.trueload == 1)
            {
                lng_words[0] = LangConf.LanguageBase[ "RegularProcessFragOperation_U1" ]as string;
                lng_words[1] = LangConf.LanguageBase[ "ProcessFragOperation1" ]as string;
                lng_words[2] = LangConf.LanguageBase[ "ProcessFragOperation2" ]as string;
                lng_words[3] = LangConf.LanguageBase[ "ProcessFragOperation3" ]as string;
                lng_words[4] = LangConf.LanguageBase[ "ProcessFragOperation4" ]as string;
                lng_words[5] = LangConf.LanguageBase[ "ProcessFragOperation5" ]as string;
                lng_words[6] = LangConf.LanguageBase[ "ProcessFragOperation6" ]as string;
                lng_words[7] = LangConf.LanguageBase[ "ProcessFragOperation7" ]as string;
                lng_words[8] = LangConf.LanguageBase[ "ProcessFragOperation8" ]as string;
                lng_words[9] = LangConf.LanguageBase[ "ProcessFragOperation9" ]as string;
                lng_words[10] = LangConf.LanguageBase[ "gamer1" ]as string;
                lng_words[11] = LangConf.LanguageBase[ "ProcessFragOperation10" ]as string;
                lng_words[12] = LangConf.LanguageBase[ "ProcessFragOperation11" ]as string;
            }
            else
            {
                lng_words[0] = "очков за";
                lng_words[1] = "убийство игрока своей команды";
                lng_words[2] = "убийство";
                lng_words[3] = "разных противников";
                lng_words[4] = "попадание в игрока своей команды";
                lng_words[5] = "попадание в";
                lng_words[6] = "попытку захвата контрольной точки";
                lng_words[7] = "удержание контрольной точки";
                lng_words[8] = "активацию бомбы";
                lng_words[9] = "разминирование бомбы";
                lng_words[10] = "Игрок";
                lng_words[11] = "очка за";
                lng_words[12] = "очко за";

            }

            AdditionalTools add_t = new AdditionalTools();
            // One GameEvent is filled by the first AddEvent of each branch; the KILLDIFF and
            // HITDIFF awards create their own instance so the entry already in AllEventsCalc is
            // not overwritten.
            GameEvent gevent = new GameEvent();

            switch (type_event)
            {

                #region Смерть

                case "death":
                    if (KilledPlayer == null)
                    {
                        return;
                    }

                    // MassKills maps the credited player's id_in_stat to the set of distinct
                    // CurrPlayer ids recorded against them; a repeat of the same pair is not
                    // added, so the set size counts distinct players.
                    if (MassKills.ContainsKey(KilledPlayer.id_in_stat))
                    {
                        SortedList nowkillplayer = MassKills[KilledPlayer.id_in_stat] as SortedList;
                        if (nowkillplayer.ContainsKey(CurrPlayer.id_in_stat))
                        {
                            //Ничего не делаем, так как мы не можем дважды убить одного и того же игрока
                        }
                        else
                        {
                            nowkillplayer.Add(CurrPlayer.id_in_stat, null);
                        }
                    }
                    else
                    {
                        SortedList new_list = new SortedList();
                        new_list.Add(CurrPlayer.id_in_stat, null);
                        MassKills.Add(KilledPlayer.id_in_stat, new_list);
                    }

                    // KILLFRIEND's value is added as is, so a negative value, e.g. -2, lowers the
                    // credited player's total.
                    int pts_killfriend = 0;

                    //Вычисляем убийство своего игрока
                    if (RulesAF.ContainsKey("KILLFRIEND"))
                    {

                        // Players count as teammates when their devices report the same Id_Team.
                        if (CurrPlayer.Device.Id_Team == KilledPlayer.Device.Id_Team)
                        {
                            pts_killfriend = Convert.ToInt32((RulesAF["KILLFRIEND"] as ArrayList)[0]);
                            KilledPlayer.Frags = KilledPlayer.Frags + pts_killfriend;
                            UpdateDataGrid(KilledPlayer.Name, KilledPlayer.Device.labtrans);
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, lng_words[10] + " " + KilledPlayer.Name + ": " + pts_killfriend + " " + add_t.Decline(pts_killfriend, lng_words[12], lng_words[11], lng_words[0]) + " " + lng_words[1], 1, "KILLFRIEND");
                            AllEventsCalc.Add(gevent);
                        }
                        else
                        {
                            // Even without points the action is logged with empty text and its
                            // tag, KILL or KILLFRIEND, so every death leaves an event whether or
                            // not the rule exists.
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, "", 0, "KILL");
                            AllEventsCalc.Add(gevent);
                        }
                    }
                    else
                    {
                        if (CurrPlayer.Device.Id_Team == KilledPlayer.Device.Id_Team)
                        {
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, "", 0, "KILLFRIEND");
                            AllEventsCalc.Add(gevent);
                        }
                        else
                        {
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, "", 0, "KILL");
                            AllEventsCalc.Add(gevent);
                        }
                    }

                    //Вычисляем разницу в убийстве разных противников
                    if (RulesAF.ContainsKey("KILLDIFF"))
                    {
                        // Values are [points, distinct count]; with "KILLDIFF:5_3" the bonus of 5
                        // is paid when the third distinct id enters the set. Equality rather than
                        // at least means it pays once, since repeats never grow the set.
                        if ((MassKills[KilledPlayer.id_in_stat] as SortedList).Count == Convert.ToInt32((RulesAF["KILLDIFF"] as ArrayList)[1]))
                        {
                            int pts_diff = Convert.ToInt32((RulesAF["KILLDIFF"] as ArrayList)[0]);

                            KilledPlayer.Frags = KilledPlayer.Frags + pts_diff;
                            UpdateDataGrid(KilledPlayer.Name, KilledPlayer.Device.labtrans);
                            gevent = new GameEvent();
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, lng_words[10] + " " + KilledPlayer.Name + ": " + pts_diff + " " + add_t.Decline(pts_diff, lng_words[12], lng_words[11], lng_words[0]) + " " + lng_words[2] + " " + Convert.ToInt32((RulesAF["KILLDIFF"] as ArrayList)[1]) + " " + lng_words[3], 1);
                            AllEventsCalc.Add(gevent);
                        }
                    }

                    break;

                #endregion
                #region Ранение

                // Mirrors the death branch with MassHits and the HITFRIEND and HITDIFF rules,
                // logging HIT or HITFRIEND events.
                case "inj":
                    if (KilledPlayer == null)
                    {
                        return;
                    }

                    // MassHits is kept apart from MassKills, so hits and kills are counted as
                    // separate distinct sets per credited player.
                    if (MassHits.ContainsKey(KilledPlayer.id_in_stat))
                    {
                        SortedList nowhitplayer = MassHits[KilledPlayer.id_in_stat] as SortedList;
                        if (nowhitplayer.ContainsKey(CurrPlayer.id_in_stat))
                        {
                            //Ничего не делаем, так как этот игрок уже учтён
                        }
                        else
                        {
                            nowhitplayer.Add(CurrPlayer.id_in_stat, null);
                        }
                    }
                    else
                    {
                        SortedList new_list = new SortedList();
                        new_list.Add(CurrPlayer.id_in_stat, null);
                        MassHits.Add(KilledPlayer.id_in_stat, new_list);

                    }

                    int pts_hitfriend = 0;
                    //Вычисляем ранение своего игрока
                    if (RulesAF.ContainsKey("HITFRIEND"))
                    {

                        if (CurrPlayer.Device.Id_Team == KilledPlayer.Device.Id_Team)
                        {
                            pts_hitfriend = Convert.ToInt32((RulesAF["HITFRIEND"] as ArrayList)[0]);
                            KilledPlayer.Frags = KilledPlayer.Frags + pts_hitfriend;
                            UpdateDataGrid(KilledPlayer.Name, KilledPlayer.Device.labtrans);
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, lng_words[10] + " " + KilledPlayer.Name + ": " + pts_hitfriend + " " + add_t.Decline(pts_hitfriend, lng_words[12], lng_words[11], lng_words[0]) + " " + lng_words[4], 1, "HITFRIEND");
                            AllEventsCalc.Add(gevent);
                        }
                        else
                        {
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, "", 0, "HIT");
                            AllEventsCalc.Add(gevent);
                        }
                    }
                    else
                    {
                        if (CurrPlayer.Device.Id_Team == KilledPlayer.Device.Id_Team)
                        {
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, "", 0, "HITFRIEND");
                            AllEventsCalc.Add(gevent);
                        }
                        else
                        {
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, "", 0, "HIT");
                            AllEventsCalc.Add(gevent);
                        }
                    }

                    //Вычисляем разницу в попадании в разных противников
                    if (RulesAF.ContainsKey("HITDIFF"))
                    {
                        // With "HITDIFF:2_4" the credited player gets 2 points when a fourth
                        // distinct id is recorded against them, and only then.
                        if ((MassHits[KilledPlayer.id_in_stat] as SortedList).Count == Convert.ToInt32((RulesAF["HITDIFF"] as ArrayList)[1]))
                        {
                            int pts_diff = Convert.ToInt32((RulesAF["HITDIFF"] as ArrayList)[0]);

                            KilledPlayer.Frags = KilledPlayer.Frags + pts_diff;
                            UpdateDataGrid(KilledPlayer.Name, KilledPlayer.Device.labtrans);
                            gevent = new GameEvent();
                            gevent.AddEvent(11, KilledPlayer.id_in_stat, KilledPlayer.Name, DateTime.Now, lng_words[10] + " " + KilledPlayer.Name + ": " + pts_diff + " " + add_t.Decline(pts_diff, lng_words[12], lng_words[11], lng_words[0]) + " " + lng_words[5] + " " + Convert.ToInt32((RulesAF["HITDIFF"] as ArrayList)[1]) + " " + lng_words[3], 1);
                            AllEventsCalc.Add(gevent);
                        }
                    }

                    break;
                #endregion
                #region КТ 1
                // Control-point and bomb events credit CurrPlayer directly, as no second player is
                // involved; each type has its own rule key and event tag.
                case "ct_1":
                    if (RulesAF.ContainsKey("KTZ"))
                    {
                        int pgh1 = Convert.ToInt32((RulesAF["KTZ"] as ArrayList)[0]);
                        CurrPlayer.Frags = CurrPlayer.Frags + pgh1;
                        UpdateDataGrid(CurrPlayer.Name, CurrPlayer.Device.labtrans);
                        gevent.AddEvent(11, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, lng_words[10] + " " + CurrPlayer.Name + ": " + pgh1 + " " + add_t.Decline(pgh1, lng_words[12], lng_words[11], lng_words[0]) + " " + lng_words[6], 1, "KTZ");
                        AllEventsCalc.Add(gevent);
                    }
                    else
                    {
                        // With no rule the action is still logged with its tag, empty text and 0
                        // so the event list stays complete.
                        gevent.AddEvent(11, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, "", 0, "KTZ");
                        AllEventsCalc.Add(gevent);
                    }

                    break;

                #endregion
                #region КТ 2
                case "ct_2":
                    if (RulesAF.ContainsKey("KTU"))
                    {
                        int pgh = Convert.ToInt32((RulesAF["KTU"] as ArrayList)[0]);
                        CurrPlayer.Frags = CurrPlayer.Frags + pgh;
                        UpdateDataGrid(CurrPlayer.Name, CurrPlayer.Device.labtrans);
                        gevent.AddEvent(11, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, lng_words[10] + " " + CurrPlayer.Name + ": " + pgh + " " + add_t.Decline(pgh, lng_words[12], lng_words[11], lng_words[0]) + " " + lng_words[7], 1, "KTU");
                        AllEventsCalc.Add(gevent);
                    }
                    else
                    {
                        gevent.AddEvent(11, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, "", 0, "KTU");
                        AllEventsCalc.Add(gevent);
                    }
                    break;

                #endregion
                #region Активация бомбы
                case "bomb_act":
                    if (RulesAF.ContainsKey("BOMBACT"))
                    {
                        int pgh = Convert.ToInt32((RulesAF["BOMBACT"] as ArrayList)[0]);
                        CurrPlayer.Frags = CurrPlayer.Frags + pgh;
                        UpdateDataGrid(CurrPlayer.Name, CurrPlayer.Device.labtrans);
                        gevent.AddEvent(11, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, lng_words[10] + " " + CurrPlayer.Name + ": " + pgh + " " + add_t.Decline(pgh, lng_words[12], lng_words[11], lng_words[0]) + " " + lng_words[8], 1, "BOMBACT");
                        AllEventsCalc.Add(gevent);
                    }
                    else
                    {
                        gevent.AddEvent(11, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, "", 0, "BOMBACT");
                        AllEventsCalc.Add(gevent);
                    }
                    break;
                #endregion
                #region Деактивация бомбы
                case "bomb_deact":
                    if (RulesAF.ContainsKey("BOMBRM"))
                    {
                        int pgh = Convert.ToInt32((RulesAF["BOMBRM"] as ArrayList)[0]);
                        CurrPlayer.Frags = CurrPlayer.Frags + pgh;
                        UpdateDataGrid(CurrPlayer.Name, CurrPlayer.Device.labtrans);
                        gevent.AddEvent(11, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, lng_words[10] + " " + CurrPlayer.Name + ": " + pgh + " " + add_t.Decline(pgh, lng_words[12], lng_words[11], lng_words[0]) + " " + lng_words[9], 1, "BOMBRM");
                        AllEventsCalc.Add(gevent);
                    }
                    else
                    {
                        gevent.AddEvent(11, CurrPlayer.id_in_stat, CurrPlayer.Name, DateTime.Now, "", 0, "BOMBRM");
                        AllEventsCalc.Add(gevent);
                    }
                    break;
                #endregion



            }

        }


        /// <summary>
        /// Fills RulesAF from the active template's fifth entry, e.g. "KILLFRIEND:-2,KILLDIFF:5_3"
        /// gives RulesAF["KILLFRIEND"] = ["-2"] and RulesAF["KILLDIFF"] = ["5","3"]; the value
        /// "NULL" leaves no rules.
        /// </summary>
        private void ParseRulesAutoFrags()
        {
            // Cleared first so rules from a previously chosen template do not survive a template
            // change.
            RulesAF.Clear();
            ArrayList dirinf = GameTemplates[currtempgame] as ArrayList;
            // Only the part before the first '|' is parsed; the template must have at least five
            // lines or dirinf[4] throws.
            string[] rulesString = dirinf[4].ToString().Split('|');

            string checklimit = rulesString[0];
            if (checklimit != "NULL")
            {
                string[] rparceSections = checklimit.Split(',');
                for (int i = 0; i < rparceSections.Length; i++)
                {
                    // Each section must contain ':' or TempValStore[1] throws, and a rule name
                    // repeated in the same string makes SortedList.Add throw.
                    string[] TempValStore = rparceSections[i].Split(':');
                    // Values stay strings; the scoring code converts them with Convert.ToInt32
                    // each time it reads them, so a non-numeric value fails only when its rule
                    // fires.
                    string[] Values = TempValStore[1].Split('_');
                    ArrayList valStore = new ArrayList();
                    for (int j = 0; j < Values.Length; j++)
                    {
                        valStore.Add(Values[j]);
                    }
                    RulesAF.Add(TempValStore[0], valStore);
                }
            }
            
        }

        /// <summary>
        /// Builds two tables from AllEventsCalc, keyed "&lt;killer
        /// id_in_stat&gt;-&lt;IdDevice&gt;": index 0 counts events with TypeEvent 1 and index 1
        /// counts events with TypeEvent 1 or 0.
        /// </summary>
        private SortedList[] GetMasKillsOrMasHits()
        {
            ArrayList AllPlayersSys = new ArrayList();
            SortedList AllPlayersSys_ID = new SortedList();
            for (int i = 0; i < MassTeams.Count; i++)
            {
                TeamInfo nowt = MassTeams[i] as TeamInfo;

                for (int j = 0; j < nowt.MassPlayers.Count; j++)
                {
                    PlayerInfo nowp = nowt.MassPlayers[j] as PlayerInfo;
                    // Same activity rule as ProcessFragOperation: only active players take part
                    // unless is_DisplayTheSecondaryWeapon is true, in which case every player is
                    // included.
                    if (nowp.Device.is_ActiveInStat == 1 || is_DisplayTheSecondaryWeapon == true)
                    {
                        AllPlayersSys.Add(nowp);
                        // Keyed by id_in_stat, so two included players with the same id make Add
                        // throw.
                        AllPlayersSys_ID.Add(nowp.id_in_stat, nowp);
                    }
                }
            }

            SortedList AllKills = new SortedList();
            SortedList AllHits = new SortedList();
            for (int i = 0; i < AllEventsCalc.Count; i++)
            {
                GameEvent curevent = AllEventsCalc[i];
                if (curevent.TypeEvent == 1)
                {
                    // Events whose Killer is not an included player are skipped, so they appear in
                    // neither table.
                    if (AllPlayersSys_ID.ContainsKey(curevent.Killer))
                    {
                        PlayerInfo nowplkiller = AllPlayersSys_ID[curevent.Killer] as PlayerInfo;
                        // Each pair gets its own count; two TypeEvent 1 events for killer 7 on
                        // device 12 give "7-12" = 2 in both tables.
                        if (AllKills.ContainsKey(nowplkiller.id_in_stat + "-" + curevent.IdDevice))
                        {
                            int count = Convert.ToInt32(AllKills[nowplkiller.id_in_stat + "-" + curevent.IdDevice]);
                            count++;
                            AllKills[nowplkiller.id_in_stat + "-" + curevent.IdDevice] = count;
                        }
                        else
                        {
                            AllKills.Add(nowplkiller.id_in_stat + "-" + curevent.IdDevice, 1);
                        }

                        // A TypeEvent 1 event is also counted as a hit, so every key in the kills
                        // table appears in the hits table with a count at least as large.
                        if (AllHits.ContainsKey(nowplkiller.id_in_stat + "-" + curevent.IdDevice))
                        {
                            int count = Convert.ToInt32(AllHits[nowplkiller.id_in_stat + "-" + curevent.IdDevice]);
                            count++;
                            AllHits[nowplkiller.id_in_stat + "-" + curevent.IdDevice] = count;
                        }
                        else
                        {
                            AllHits.Add(nowplkiller.id_in_stat + "-" + curevent.IdDevice, 1);
                        }
                    }

                }
                else if (curevent.TypeEvent == 0)
                {
                    // TypeEvent 0 events add only to the hits table.
                    if (AllPlayersSys_ID.ContainsKey(curevent.Killer))
                    {
                        PlayerInfo nowplkiller = AllPlayersSys_ID[curevent.Killer] as PlayerInfo;

                        if (AllHits.ContainsKey(nowplkiller.id_in_stat + "-" + curevent.IdDevice))
                        {
                            int count = Convert.ToInt32(AllHits[nowplkiller.id_in_stat + "-" + curevent.IdDevice]);
                            count++;
                            AllHits[nowplkiller.id_in_stat + "-" + curevent.IdDevice] = count;
                        }
                        else
                        {
                            AllHits.Add(nowplkiller.id_in_stat + "-" + curevent.IdDevice, 1);
                        }
                    }
                }
            }


            // Callers read index 0 for kills and index 1 for hits.
            SortedList[] rule = new SortedList[2];
            rule[0] = AllKills;
            rule[1] = AllHits;
            return rule;
        }
    }
}
