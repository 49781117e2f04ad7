/*
 * Loads and saves the team rosters, equipment configuration lists and HTML game reports that the
 * rest of the program works with. Each roster is a plain-text file in the relative "Teams" folder,
 * with one player per line. The configuration lists are pipe-separated lines in files next to the
 * executable, read into SortedList objects keyed by id. AddtoLog renders a DataGridView of scores
 * as HTML. It uses InsertElemInMass to keep each rating list sorted in ascending order, then
 * prints those lists from their last element to their first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;

namespace Classes
{
    /// <summary>
    /// Holds no fields, so every method depends only on its arguments and on files addressed by
    /// relative or startup-folder paths.
    /// </summary>
    public class FileClass
    {
        /// <summary>
        /// Appends one TeamInfo per file in "Teams" to MassTeams, filling its MassPlayers from the
        /// file's lines; the team name is the file name without its extension.
        /// </summary>
        public void GetAllTeams(ArrayList MassTeams)
        {
            string[] teamsmassspath;
            // The path is relative to the current working directory, and every file in the folder
            // is read whatever its extension.
            teamsmassspath = Directory.GetFiles("Teams");
            for (int i = 0; i < teamsmassspath.Length; i++)
            {
                TeamInfo CurrTeam = new TeamInfo();
                CurrTeam.TeamPath = teamsmassspath[i];
                CurrTeam.TeamName = Path.GetFileNameWithoutExtension(teamsmassspath[i]);

                FileStream fs = File.Open(teamsmassspath[i], FileMode.Open);
                StreamReader sr = new StreamReader(fs);

                while (!sr.EndOfStream)
                {
                    // Each line is "name complexId state", separated by single spaces; a line with
                    // fewer than three fields or with non-numeric numbers throws out of the
                    // method.
                    string[] currArr = sr.ReadLine().Split(' ');

                    PlayerInfo CurrPlayer = new PlayerInfo();
                    // Spaces inside a player name are stored as '^' by the write methods, so this
                    // turns them back; for example "Red^Fox 12 1" gives the name "Red Fox".
                    CurrPlayer.Name = currArr[0].Replace('^',' ');
                    CurrPlayer.Device = new DeviceInfo();
                    CurrPlayer.Device.ComplexId = Convert.ToInt32(currArr[1]);
                    CurrPlayer.State = Convert.ToInt16(currArr[2]);
                    CurrPlayer.TeamName = CurrTeam.TeamName;
                    CurrTeam.MassPlayers.Add(CurrPlayer);
                }
                MassTeams.Add(CurrTeam);
                sr.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Reads conf-guns.ini from the startup folder as lines of "id|name" and returns them keyed
        /// by id; on any error it shows a message and returns whatever was parsed so far.
        /// </summary>
        public SortedList LoadConfGuns()
        {
            SortedList SortGunsConf = new SortedList();

            string[] gunscarr;
            // A missing or unreadable file produces an empty list rather than an exception.
            try { gunscarr = File.ReadAllLines(Application.StartupPath + "\\conf-guns.ini", Encoding.UTF8); }
            catch (Exception) { MessageBox.Show("Ошибка чтения файла конфигурации оборудования conf-guns.ini", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error); return SortGunsConf; }

            string[] conffuncarray = {"|"};
            try
            {
                for (int i = 0; i < gunscarr.Length; i++)
                {
                    // RemoveEmptyEntries drops empty fields, so "5||Rifle" still yields id 5 and
                    // name "Rifle".
                    string[] currArr = gunscarr[i].Split(conffuncarray, StringSplitOptions.RemoveEmptyEntries);
                    GunConf CurrConf = new GunConf();
                    CurrConf.id = Convert.ToInt32(currArr[0]); 
                    // TrimEnd with an empty character array removes trailing white space.
                    CurrConf.name = currArr[1].TrimEnd(new char[] { });
                    // SortedList.Add throws on a repeated id; the catch below then stops parsing
                    // and keeps the entries added before it.
                    SortGunsConf.Add(CurrConf.id, CurrConf);
                }
            }
            catch (Exception) { MessageBox.Show("Ошибка обработки файла конфигурации оборудования conf-guns.ini", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error); return SortGunsConf; }
            return SortGunsConf;
        }

        /// <summary>
        /// Reads conf.ini as lines of "id|name|type" into GunConf objects keyed by id;
        /// WriteConfList writes the same format back, so the two round-trip.
        /// </summary>
        public SortedList GetConfList()
        {
            SortedList SortConf = new SortedList();

            string[] massconfini;
            try { massconfini = File.ReadAllLines(Application.StartupPath + "\\conf.ini", Encoding.UTF8); }
            catch (Exception) { MessageBox.Show("Ошибка чтения файла конфигурации оборудования conf.ini", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error); return SortConf; }

            string[] conffuncarray = { "|" };
            try
            {
                for (int i = 0; i < massconfini.Length; i++)
                {
                    GunConf CurrConf = new GunConf();
                    string[] currArr = massconfini[i].Split(conffuncarray, StringSplitOptions.RemoveEmptyEntries);
                    CurrConf.id = Convert.ToInt32(currArr[0]);
                    CurrConf.name = currArr[1];
                    CurrConf.type = Convert.ToInt32(currArr[2]);
                    // A repeated id, a missing field or a non-numeric id or type ends parsing
                    // here, and the list so far is returned after the error message.
                    SortConf.Add(CurrConf.id, CurrConf);
                }
            }
            catch (Exception) { MessageBox.Show("Ошибка обработки файла конфигурации оборудования conf.ini. Возможно, структура данного файла нарушена.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error); return SortConf; }
            return SortConf;
        }

        /// <summary>
        /// Overwrites conf.ini with one "id|name|type" line per entry, in the SortedList's
        /// ascending key order; every value must be a GunConf, or the cast yields null and the line
        /// throws.
        /// </summary>
        public void WriteConfList(SortedList ListWrite)
        {
            string[] MasswriteConfIni = new string[ListWrite.Count];
            int j = 0;
            foreach (DictionaryEntry act in ListWrite)
            {
                GunConf currGun = act.Value as GunConf;
                MasswriteConfIni[j] = currGun.id.ToString() + "|" + currGun.name + "|" + currGun.type;
                j++;
            }
            File.WriteAllLines(Application.StartupPath + "\\conf.ini", MasswriteConfIni, Encoding.UTF8);
        }

        /// <summary>
        /// Creates an empty roster file named after the team; FileMode.CreateNew throws IOException
        /// if that name already has a file, so a duplicate team name is refused.
        /// </summary>
        public void AddTeam(TeamInfo NewTeam)
        {
            File.Open("Teams\\" + NewTeam.TeamName + ".pst", FileMode.CreateNew).Close();
        }

        /// <summary>
        /// File.Delete does not throw when the file is already absent.
        /// </summary>
        public void DeleteTeam(TeamInfo DelTeam)
        {
            File.Delete("Teams\\" + DelTeam.TeamName + ".pst");
        }

        /// <summary>
        /// Rewrites a team's roster from UpdTeam.MassPlayers, which also handles a rename, because
        /// the old file name is passed separately.
        /// </summary>
        public void UpdateTeam(TeamInfo UpdTeam, string oldteamname)
        {
            // Deleting first lets CreateNew succeed when the name is unchanged; if another file
            // already holds the new name, CreateNew throws after the old file is gone.
            File.Delete("Teams\\" + oldteamname + ".pst");
            FileStream fs = File.Open("Teams\\" + UpdTeam.TeamName + ".pst", FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs);
            foreach (Object act in UpdTeam.MassPlayers)
            {
                PlayerInfo CurrPlayer = act as PlayerInfo;
                // Same line format that GetAllTeams parses: '^' replaces spaces in the name, then
                // the device id and state follow.
                sw.WriteLine(CurrPlayer.Name.Replace(' ', '^') + " " + CurrPlayer.Device.ComplexId.ToString() + " "+ CurrPlayer.State.ToString());
            }
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Adds one player line to the end of the roster file named by NewPlayer.TeamName.
        /// </summary>
        public void AddPlayer(PlayerInfo NewPlayer)
        {       
            // FileMode.Append creates the file if it does not exist.
            FileStream fs = File.Open("Teams\\" + NewPlayer.TeamName + ".pst", FileMode.Append);
            StreamWriter sw = new StreamWriter(fs);
            sw.WriteLine(NewPlayer.Name.Replace(' ', '^') + " " + NewPlayer.Device.ComplexId.ToString() + " " + NewPlayer.State.ToString());
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Rewrites the roster from the in-memory CurrTeam.MassPlayers, omitting the named player;
        /// the caller's list itself is not changed.
        /// </summary>
        public void DeletePlayer(TeamInfo CurrTeam, string DelPlayerName)
        {       
            // Truncate empties the existing file before writing and throws if the file does not
            // exist.
            FileStream fs = File.Open("Teams\\" + CurrTeam.TeamName + ".pst", FileMode.Truncate);
            StreamWriter sw = new StreamWriter(fs);
            foreach (Object act in CurrTeam.MassPlayers)
            {
                PlayerInfo CurrPlayer = act as PlayerInfo;
                // Names are compared exactly, so every player with that name is dropped and a name
                // with different case is kept.
                if (CurrPlayer.Name != DelPlayerName)
                {
                    sw.WriteLine(CurrPlayer.Name.Replace(' ', '^') + " " + CurrPlayer.Device.ComplexId.ToString() + " " + CurrPlayer.State.ToString());
                }
            }
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Starts a per-game log file "Logs\&lt;name&gt;.html" holding only a title element, which
        /// later round fragments from AddtoLog are appended to.
        /// </summary>
        public void CreatLogFile(string logfile)
        {
            // FileMode.Create overwrites any earlier file; if anything throws, the catch creates
            // the file and writes it once more, and a second failure propagates to the caller.
            try
            {
                FileStream fs = File.Open("Logs\\" + logfile + ".html", FileMode.Create);
                // UTF-16 (Encoding.Unicode), the same encoding AddtoLog uses when appending, so
                // the file keeps one encoding throughout.
                StreamWriter sw = new StreamWriter(fs, Encoding.Unicode);
                sw.Write("<title>" + logfile + "</title>");
                sw.Close();
                fs.Close();
            }
            catch (Exception) { File.Create("Logs\\" + logfile + ".html").Close(); FileStream fs = File.Open("Logs\\" + logfile + ".html", FileMode.Create);
                StreamWriter sw = new StreamWriter(fs, Encoding.Unicode);
                sw.Write("<title>" + logfile + "</title>");
                sw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Writes statistics from the grid as HTML. With typestat 1, logfile is a full path and a
        /// complete page is appended, with a summary, team and player rankings and the event list;
        /// param[0] is the elapsed seconds and param[2] the intensity score. Otherwise a round
        /// fragment with Life and Killer columns and the Log lines is appended to the log started
        /// by CreatLogFile.
        /// </summary>
        public void AddtoLog(string logfile, DataGridView DataGrid, List<GameEvent> AllEventsCalc, ArrayList Log, int typestat, int round, string[] param)
        {
            FileStream fs;
            // Only 0 maps the name into the Logs folder; any other value treats logfile as a path.
            if (typestat == 0)
            { fs = File.Open("Logs\\" + logfile + ".html", FileMode.Append); }
            else
            { fs = File.Open(logfile, FileMode.Append); }
            StreamWriter sw = new StreamWriter(fs, Encoding.Unicode);
            // The finally block closes the writer and stream even when a missing column or a bad
            // cell value throws partway through the output.
            try
            {

            int iIsAccuracy = 0;
            int iIsCheckPoint = 0;
            
            // Accuracy and ControlPoint columns appear in the full report only when they are
            // visible in the grid, so the report matches what the user sees.
            if (DataGrid.Columns["Accuracy"].Visible == false)
            { iIsAccuracy = 0; }
            else
            { iIsAccuracy = 1; }
            if (DataGrid.Columns["ControlPoint"].Visible == false)
            { iIsCheckPoint = 0; }
            else
            { iIsCheckPoint = 1; }
       
            Language MyParamsPortable = new Language();
            string[] LocalMass = new string[50];
            // With a loaded language base, labels come from it by key; otherwise built-in Russian
            // text fills the same slots, so later code uses only LocalMass indexes.
            if (MyParamsPortable.trueload == 1)
            {
                LocalMass[0] = MyParamsPortable.LanguageBase["AddtoLog1"] as string;
                LocalMass[1] = MyParamsPortable.LanguageBase["AddtoLog2"] as string;
                LocalMass[2] = MyParamsPortable.LanguageBase["AddtoLog3"] as string;
                LocalMass[3] = MyParamsPortable.LanguageBase["AddtoLog4"] as string;
                LocalMass[4] = MyParamsPortable.LanguageBase["AddtoLog5"] as string;
                LocalMass[5] = MyParamsPortable.LanguageBase["AddtoLog6"] as string;
                LocalMass[6] = MyParamsPortable.LanguageBase["AddtoLog7"] as string;
                LocalMass[7] = MyParamsPortable.LanguageBase["AddtoLog8"] as string;
                LocalMass[8] = MyParamsPortable.LanguageBase["AddtoLog9"] as string;
                LocalMass[9] = MyParamsPortable.LanguageBase["AddtoLog10"] as string;
                LocalMass[10] = MyParamsPortable.LanguageBase["ToolStripMenuItem_Accuracy"] as string;
                LocalMass[11] = MyParamsPortable.LanguageBase["checkpoint"] as string;
                LocalMass[12] = MyParamsPortable.LanguageBase["AddtoLog15"] as string;
                LocalMass[13] = MyParamsPortable.LanguageBase["AddtoLog16"] as string;
                LocalMass[14] = MyParamsPortable.LanguageBase["AddtoLog17"] as string;
                LocalMass[15] = MyParamsPortable.LanguageBase["AddtoLog18"] as string;
                LocalMass[16] = MyParamsPortable.LanguageBase["AddtoLog19"] as string;
                LocalMass[17] = MyParamsPortable.LanguageBase["AddtoLog20"] as string;
                LocalMass[18] = MyParamsPortable.LanguageBase["AddtoLog21"] as string;
            }
            else
            {
                LocalMass[0] = "Статистика игры от ";
                LocalMass[1] = "Раунд ";
                LocalMass[2] = "Команда/Игрок";
                LocalMass[3] = "Очки/Фраги";
                LocalMass[4] = "Попадания";
                LocalMass[5] = "Смерти";
                LocalMass[6] = "Ранения";
                LocalMass[7] = "Жизни";
                LocalMass[8] = "Убийца";
                LocalMass[9] = "События";
                LocalMass[10] = "Точность";
                LocalMass[11] = "Контрольная точка";
                LocalMass[12] = "Рейтинг игроков по очкам/фрагам";
                LocalMass[13] = "Рейтинг игроков по эффективности";
                LocalMass[14] = "Рейтинг команд по очкам/фрагам";
                LocalMass[15] = "Рейтинг команд по эффективности";
                LocalMass[16] = "Игра шла";
                LocalMass[17] = "Интенсивность игры";
                LocalMass[18] = "баллов ((100 * количество игровых событий/(числу секунд, прошедших с начала игры * число игроков))";
            }

            // Only the full report gets html, head and body tags; round fragments are appended
            // inside the log file that CreatLogFile created.
            if (typestat == 1)
            {
                sw.WriteLine("<html>");
                sw.WriteLine("<head>");
                sw.WriteLine("<style>table{border-collapse: collapse;} td {border:1px solid black;padding:3px;} .boldercell{padding:3px;font-weight:bold;} .headtable{background:#ddd;}</style>");
                sw.WriteLine("</head>");
                sw.WriteLine("<body>");
            }

            if (typestat == 1)
            {
                sw.WriteLine("<div style=\"display:block; width:99%; background:#eee; padding:5px; text-align:center; font-size:18px; font-weight:bold; border: 2px solid #ddd;\">" + LocalMass[0] + DateTime.Now.ToString() + "</div><br>");
                
                
                // Converts elapsed seconds into whole hours and the leftover minutes; for example,
                // 3725 s gives 1 hour and 62 − 60 = 2 minutes, and the remaining seconds are
                // dropped.
                int timesecond = Convert.ToInt32(param[0]);
                int nps_hour = timesecond/3600;
                int nps_minute = timesecond/60 - nps_hour * 60;
                string vschasahmin = "";
                string vsminutyh = "";

                int lableng = 0;

                // Russian word forms are used unless a loaded language other than "ru" is active;
                // the English text uses abbreviations.
                if (MyParamsPortable.trueload == 1 && MyParamsPortable.lang != "ru") { lableng = 1; }
                else { lableng = 0; }

                if (lableng == 0)
                {

                    // Picks the Russian noun form that agrees with the hour count: one form for 1,
                    // another for 2–4, and a third for 0 and 5 or more.
                    if (nps_hour == 1)
                    { vschasahmin = "час"; }
                    else if (nps_hour > 1 && nps_hour < 5)
                    { vschasahmin = "часа"; }
                    else
                    { vschasahmin = "часов"; }
                    // Minutes follow the same agreement, but by last digit: 1, 21, 31… take one
                    // form (11 excluded), endings 2–4 take another unless the count is 12–14, and
                    // all others take the third.
                    if (nps_minute % 10 == 1 && nps_minute != 11)
                    { vsminutyh = "минуту"; }
                    else if (nps_minute % 10 > 1 && nps_minute % 10 < 5)
                    {
                        if (nps_minute > 10 && nps_minute < 20) { vsminutyh = "минут"; }
                        else { vsminutyh = "минуты"; }
                    }
                    else
                    { vsminutyh = "минут"; }
                }
                else
                {
                    vschasahmin = "h.";
                    vsminutyh = "m.";
                }
                    

                sw.WriteLine("<div style=\"font-size:14px; font-weight:bold;\">" + LocalMass[16] + " " + nps_hour + " " + vschasahmin + " " + nps_minute + " " + vsminutyh + "</div><br>");
                // param[2] must parse as a double; it is shown rounded to two decimals, for
                // example 3.14159 becomes 3.14.
                sw.WriteLine("<div style=\"font-size:14px; font-weight:bold;\">" + LocalMass[17] + " - " + Convert.ToString(Math.Round(Convert.ToDouble(param[2]), 2)) + " " + LocalMass[18] + "</div><br>");
            }
            else { sw.WriteLine("<style>table{border-collapse: collapse;} td {border:1px solid black;padding:3px;} .boldercell{padding:3px;font-weight:bold;} .headtable{background:#ddd;}</style>"); 
                // Round fragments repeat the style block, because each is appended to a file
                // without a head section.
                sw.WriteLine("<div>" + LocalMass[1] + round + "</div><br>");
            }

            if (typestat == 1)
            {
                // The full-report header has Accuracy and ControlPoint columns instead of Life and
                // Killer, added only when the grid shows them.
                string strtableheader = "<table style=\"border:1px solid black;\"><tr><td style=\"padding:3px;\" class=\"headtable\">" + LocalMass[2] + "</td><td style=\"padding:3px;\" class=\"headtable\">id</td><td style=\"padding:3px;\" class=\"headtable\">" + LocalMass[3] + "</td><td style=\"padding:3px;\" class=\"headtable\">" + LocalMass[4] + "</td><td style=\"padding:3px;\" class=\"headtable\">" + LocalMass[5] + "</td><td style=\"padding:3px;\" class=\"headtable\">" + LocalMass[6] + "</td>";
                if (iIsAccuracy == 1) { strtableheader += "<td style=\"padding:3px;\" class=\"headtable\">" + LocalMass[10] + "</td>"; }
                if (iIsCheckPoint == 1) { strtableheader += "<td style=\"padding:3px;\" class=\"headtable\">" + LocalMass[11] + "</td>"; }
                strtableheader += "</tr>";
                sw.WriteLine(strtableheader);
            }
            else { sw.WriteLine("<table style=\"border:1px solid black;\"><tr><td style=\"padding:3px;\" class=\"headtable\">" + LocalMass[2] + "</td><td style=\"padding:3px;\" class=\"headtable\">id</td><td style=\"padding:3px;\" class=\"headtable\">" +LocalMass[3] +"</td><td style=\"padding:3px;\" class=\"headtable\">" +LocalMass[4] 
                +"</td><td style=\"padding:3px;\" class=\"headtable\">" +LocalMass[5] +"</td><td style=\"padding:3px;\" class=\"headtable\">" +LocalMass[6] +"</td><td style=\"padding:3px;\" class=\"headtable\">" +LocalMass[7] +"</td><td style=\"padding:3px;\" class=\"headtable\">" +LocalMass[8] +"</td></tr>"); }

            // MaxFrag starts at −1 so that a first row with zero points still becomes the leader.
            int MaxFrag = -1;
            double MaxAccur = 0;
            string MaxFragName = "";
            string MaxAccurName = "";
            int Iscorebool = 0;
            
            int MaxFrags2 = -1;
            string MaxFragName2 = "";
            
            // These lists are kept in ascending order by InsertElemInMass, so their last element
            // is the best and printing runs backwards.
            ArrayList MassRatTeam = new ArrayList();
            ArrayList MassAccurTeam = new ArrayList();

            ArrayList MassRatPlayer = new ArrayList();
            ArrayList MassAccurPlayer = new ArrayList();

            int CountPlayers = 0;
            int CountCommands = 0;
            
            // A row's Tag decides its kind: a TeamInfo makes it a bold team row, a PlayerInfo a
            // player row, and rows with any other Tag are skipped.
            foreach (DataGridViewRow curr in DataGrid.Rows)
            {
                PlayerInfo currPlayer = curr.Tag as PlayerInfo;
                TeamInfo currTeamName = curr.Tag as TeamInfo;

                if (currTeamName != null)
                {

                    if (typestat == 1)
                    {
                        string strcontentrow = "<tr><td class=\"boldercell\">" + curr.Cells["NameOrCommand"].Value.ToString() + "</td><td></td><td class=\"boldercell\">" + curr.Cells["Frags"].Value.ToString() + "</td><td class=\"boldercell\">" + curr.Cells["hit"].Value.ToString()
                            + "</td><td class=\"boldercell\">" + curr.Cells["Death"].Value.ToString() + "</td><td class=\"boldercell\">" + curr.Cells["Injured"].Value.ToString() + "</td>";
                        if (iIsAccuracy == 1) { strcontentrow += "<td class=\"boldercell\">" + curr.Cells["Accuracy"].Value.ToString() +"</td>"; }
                        if (iIsCheckPoint == 1) { strcontentrow += "<td class=\"boldercell\">" + curr.Cells["ControlPoint"].Value.ToString() + "</td>"; }
                        strcontentrow += "</tr>";
                        sw.WriteLine(strcontentrow);
                        CountCommands++;

                        int intscore;
                        int intshot;
                        int intdeath;
                        int intblow;

                        // Empty, null or DBNull cells count as 0 for the team rating calculations.
                        if (curr.Cells["Frags"].Value == "" || curr.Cells["Frags"].Value == null || curr.Cells["Frags"].Value == DBNull.Value) { intscore = 0; }
                        else { intscore = Convert.ToInt32(curr.Cells["Frags"].Value); }

                        if (curr.Cells["Death"].Value != "" && curr.Cells["Death"].Value != null && curr.Cells["Death"].Value != DBNull.Value)
                        { intdeath = Convert.ToInt32(curr.Cells["Death"].Value); }

                        if (curr.Cells["hit"].Value == "" || curr.Cells["hit"].Value == null || curr.Cells["hit"].Value == DBNull.Value) { intshot = 0; }
                        else { intshot = Convert.ToInt32(curr.Cells["hit"].Value); }

                        if (curr.Cells["Injured"].Value == "" || curr.Cells["Injured"].Value == null || curr.Cells["Injured"].Value == DBNull.Value) { intblow = 0; }
                        else { intblow = Convert.ToInt32(curr.Cells["Injured"].Value); }

                        // The comparison is strict, so on equal points the team listed first in
                        // the grid stays the leader.
                        if (intscore > MaxFrag) { MaxFrag = intscore; MaxFragName = curr.Cells["NameOrCommand"].Value.ToString(); }
                        // Hits per injury are tracked while no team without injuries has been
                        // seen. Once such a team appears, Iscorebool becomes 1, and from then on
                        // only uninjured teams with more raw hits can replace the leader.
                        if (intblow > 0) { if (Iscorebool == 0 && ((Convert.ToDouble(intshot)) / (Convert.ToDouble(intblow))) > MaxAccur) { MaxAccur = (Convert.ToDouble(intshot)) / (Convert.ToDouble(intblow)); MaxAccurName = curr.Cells["NameOrCommand"].Value.ToString(); } }
                        else { if (Iscorebool == 0) { MaxAccur = Convert.ToDouble(intshot); MaxAccurName = curr.Cells["NameOrCommand"].Value.ToString(); } else { if ((Convert.ToDouble(intshot)) > MaxAccur) { MaxAccurName = curr.Cells["NameOrCommand"].Value.ToString(); MaxAccur = (Convert.ToDouble(intshot)); } } Iscorebool = 1; }
                        // If no team scored above −1, the name falls back to the accuracy leader.
                        if (MaxFragName == "") { MaxFragName = MaxAccurName; }
                        
                        RatingElem currRatElem = new RatingElem();
                        currRatElem.Value = intscore;
                        currRatElem.Element = currTeamName;
                        // Passing −6666 as the double argument makes InsertElemInMass order by the
                        // integer Value.
                        InsertElemInMass(MassRatTeam, currRatElem, currRatElem.Value, -6666);

                        // Efficiency score: hits divided by injuries, for example 6 hits and 3
                        // injuries give 2.0. With injuries but no hits, the score is −10000 minus
                        // the injuries (4 injuries give −10004), which places it below every
                        // ratio.
                        if (Convert.ToDouble(intblow) > 0)
                        {
                            currRatElem = new RatingElem();
                            if (Convert.ToDouble(intshot) == 0)
                            { currRatElem.ValueD = -10000 - Convert.ToDouble(Convert.ToDouble(intblow)); }
                            else
                            { currRatElem.ValueD = (Convert.ToDouble(intshot)) / (Convert.ToDouble(intblow)); }
                            currRatElem.Element = currTeamName;
                            InsertElemInMass(MassAccurTeam, currRatElem, -6666, currRatElem.ValueD);
                        }
                        else
                        {
                            currRatElem = new RatingElem();
                            // With no injuries, the score is 0 when there are no hits, or 10000
                            // plus the hits (5 hits give 10005), which ranks an uninjured team
                            // above any hits-to-injuries ratio below 10000.
                            if (Convert.ToDouble(intshot) == 0)
                            { currRatElem.ValueD = 0; }
                            else
                            { currRatElem.ValueD = 10000 + (Convert.ToDouble(intshot)); }
                            currRatElem.Element = currTeamName;
                            InsertElemInMass(MassAccurTeam, currRatElem, -6666, currRatElem.ValueD);
                        }

                    }
                            else
                            { sw.WriteLine("<tr><td class=\"boldercell\">" + curr.Cells["NameOrCommand"].Value.ToString() + "</td><td></td><td class=\"boldercell\">" + curr.Cells["Frags"].Value.ToString() + "</td><td class=\"boldercell\">" + curr.Cells["hit"].Value.ToString() + "</td><td class=\"boldercell\">" + curr.Cells["Death"].Value.ToString() + "</td><td class=\"boldercell\">" + curr.Cells["Injured"].Value.ToString() + "</td><td class=\"boldercell\">" + curr.Cells["Life"].Value.ToString()
                                + "</td><td class=\"boldercell\">" + curr.Cells["Killer"].Value.ToString() + "</td></tr>"); }
                }

                // Player rows use the player's own name and device id, and feed the player
                // rankings the same way team rows feed the team rankings.
                if (currPlayer != null)
                {
                    string strKillers1;
                    strKillers1 = curr.Cells["Killer"].Value.ToString();
                    // An empty Killer cell is shown as "no" in the active language, but only in
                    // the round fragment.
                    if (strKillers1 == "")
                    { if (MyParamsPortable.lang == "ru") { strKillers1 = "нет"; } else { strKillers1 = "No"; } }

                    if (typestat == 1)
                    {
                        string strcontentrow = "<tr><td>" + currPlayer.Name + "</td><td>" + currPlayer.Device.Id + "</td><td>" + curr.Cells["Frags"].Value.ToString() + "</td><td>" + curr.Cells["hit"].Value.ToString()
                            + "</td><td>" + curr.Cells["Death"].Value.ToString() + "</td><td>" + curr.Cells["Injured"].Value.ToString() + "</td>";
                        if (iIsAccuracy == 1) { strcontentrow += "<td>" + curr.Cells["Accuracy"].Value.ToString() + "</td>"; }
                        if (iIsCheckPoint == 1) { strcontentrow += "<td>" + curr.Cells["ControlPoint"].Value.ToString() + "</td>"; }
                        strcontentrow += "</tr>";
                        sw.WriteLine(strcontentrow);

                        // Player cells go straight through Convert; a null cell gives 0, and an
                        // empty string throws FormatException.
                        if (Convert.ToInt32(curr.Cells["Frags"].Value) > MaxFrags2) { MaxFrags2 = Convert.ToInt32(curr.Cells["Frags"].Value); MaxFragName2 = curr.Cells["NameOrCommand"].Value.ToString(); }

                        RatingElem currRatElem = new RatingElem();
                        currRatElem.Value = Convert.ToInt32(curr.Cells["Frags"].Value);
                        currRatElem.Element = currPlayer;
                        InsertElemInMass(MassRatPlayer, currRatElem, currRatElem.Value, -6666);

                        // Same scoring as for teams, for example 0 hits and 2 injuries give
                        // −10002, placed below every player with hits.
                        if (Convert.ToDouble(curr.Cells["Injured"].Value) > 0)
                        {
                            currRatElem = new RatingElem();
                            if (Convert.ToDouble(curr.Cells["hit"].Value) == 0)
                            { currRatElem.ValueD = -10000 - Convert.ToDouble(curr.Cells["Injured"].Value); }
                            else
                            { currRatElem.ValueD = (Convert.ToDouble(curr.Cells["hit"].Value)) / (Convert.ToDouble(curr.Cells["Injured"].Value)); }
                            currRatElem.Element = currPlayer;
                            InsertElemInMass(MassAccurPlayer, currRatElem, -6666, currRatElem.ValueD);
                        }
                        else
                        {
                            currRatElem = new RatingElem();
                            if (Convert.ToDouble(curr.Cells["hit"].Value) == 0)
                            { currRatElem.ValueD = 0; }
                            else
                            { currRatElem.ValueD = 10000 + (Convert.ToDouble(curr.Cells["hit"].Value)); }
                            currRatElem.Element = currPlayer;
                            InsertElemInMass(MassAccurPlayer, currRatElem, -6666, currRatElem.ValueD);
                        }

                    }
                    else
                    {
                        sw.WriteLine("<tr><td>" + currPlayer.Name + "</td><td>" + currPlayer.Device.Id + "</td><td>" + curr.Cells["Frags"].Value.ToString() + "</td><td>" + curr.Cells["hit"].Value.ToString()
                            + "</td><td>" + curr.Cells["Death"].Value.ToString() + "</td><td>" + curr.Cells["Injured"].Value.ToString() + "</td><td>" + curr.Cells["Life"].Value.ToString() 
                            + "</td><td>" + strKillers1 + "</td></tr>");
                    }
                    CountPlayers++;

                }
            }
            sw.WriteLine("</table>");

            // The summary lines reuse LocalMass slots 0–3, which is possible only because those
            // header labels have already been written; slots 12–15 keep the ranking titles.
            if(typestat == 1)
            {
                if (MyParamsPortable.trueload == 1)
                {
                    LocalMass[0] = MyParamsPortable.LanguageBase["AddtoLog11"] as string;
                    LocalMass[1] = MyParamsPortable.LanguageBase["AddtoLog12"] as string;
                    LocalMass[2] = MyParamsPortable.LanguageBase["AddtoLog13"] as string;
                    LocalMass[3] = MyParamsPortable.LanguageBase["AddtoLog14"] as string;
                }
                else
                {
                    LocalMass[0] = "Команда-победитель по очкам (фрагам):";
                    LocalMass[1] = "Команда с лучшим соотношением попаданий и ранений:";
                    LocalMass[2] = "Лучший игрок по очкам (фрагам):";
                    LocalMass[3] = "Эффективный игрок с лучшим соотношением попаданий и ранений:";
                }

                // The team verdicts and rankings appear only when more than one team row was
                // present.
                if (CountCommands > 1)
                {
                    sw.WriteLine("<br>" + LocalMass[0] + " <strong>" + MaxFragName + "</strong>");
                    // The last element of the ascending efficiency list has the highest score.
                    sw.WriteLine("<br>" + LocalMass[1] + " <strong>" + ((MassAccurTeam[MassAccurTeam.Count - 1] as RatingElem).Element as TeamInfo).TeamName + "</strong>");
                }
                // The player verdicts and rankings appear when at least one player row was seen,
                // since every player adds one efficiency entry.
                if (MassAccurPlayer.Count > 0)
                {
                    sw.WriteLine("<br>" + LocalMass[2] + " <strong>" + MaxFragName2 + "</strong>");
                    sw.WriteLine("<br>" + LocalMass[3] + " <strong>" + ((MassAccurPlayer[MassAccurPlayer.Count - 1] as RatingElem).Element as PlayerInfo).Name + "</strong><br><br>");
                }
                if (CountCommands > 1)
                {
                    sw.WriteLine("<div style=\"display:block; padding: 5px; background:#ddd;\"><strong>" + LocalMass[14] + "</strong></div>");
                    sw.WriteLine("<table style=\"padding:5px;width:640px;\">");
                    // Walks from the end, so the rank is Count − i; with 3 entries, i = 2 prints
                    // rank 1.
                    for (int i = MassRatTeam.Count - 1; i >= 0; i--)
                    {
                        RatingElem PrintRating = MassRatTeam[i] as RatingElem;
                        sw.WriteLine("<tr><td style=\"width:50px;\">" + (MassRatTeam.Count - i) + "</td><td>" + (PrintRating.Element as TeamInfo).TeamName + "</td></tr>");

                    }
                    sw.WriteLine("</table><br>");
                }

                if (CountCommands > 1)
                {
                    sw.WriteLine("<div style=\"display:block; padding: 5px; background:#ddd;\"><strong>" + LocalMass[15] + "</strong></div>");
                    sw.WriteLine("<table style=\"padding:5px;width:640px;\">");
                    for (int i = MassAccurTeam.Count - 1; i >= 0; i--)
                    {
                        RatingElem PrintRating = MassAccurTeam[i] as RatingElem;
                        sw.WriteLine("<tr><td style=\"width:50px;\">" + (MassAccurTeam.Count - i) + "</td><td>" + (PrintRating.Element as TeamInfo).TeamName + "</td></tr>");
                    }
                    sw.WriteLine("</table><br>");
                }
                

                if (MassAccurPlayer.Count > 0)
                {
                    sw.WriteLine("<div style=\"display:block; padding: 5px; background:#ddd;\"><strong>" + LocalMass[12] + "</strong></div>");
                    sw.WriteLine("<table style=\"padding:5px;width:640px;\">");
                    for (int i = MassRatPlayer.Count - 1; i >= 0; i--)
                    {
                        RatingElem PrintRating = MassRatPlayer[i] as RatingElem;
                        sw.WriteLine("<tr><td style=\"width:50px;\">" + (MassRatPlayer.Count - i) + "</td><td>" + (PrintRating.Element as PlayerInfo).Name + "</td></tr>");

                    }
                    sw.WriteLine("</table><br>");
                }
                if (MassAccurPlayer.Count > 0)
                {
                    sw.WriteLine("<div style=\"display:block; padding: 5px; background:#ddd;\"><strong>" + LocalMass[13] + "</strong></div>");
                    sw.WriteLine("<table style=\"padding:5px;width:640px;\">");
                    for (int i = MassAccurPlayer.Count - 1; i >= 0; i--)
                    {
                        RatingElem PrintRating = MassAccurPlayer[i] as RatingElem;
                        sw.WriteLine("<tr><td style=\"width:50px;\">" + (MassAccurPlayer.Count - i) + "</td><td>" + (PrintRating.Element as PlayerInfo).Name + "</td></tr>");

                    }
                    sw.WriteLine("</table><br>");
                }


                sw.WriteLine("<br><div style=\"display:block; padding: 5px; background:#ddd;\"><strong>" + LocalMass[9] + "</strong></div><br><table>");

                for (int i = 0; i < AllEventsCalc.Count; i++)
                {
                    GameEvent CurrEvent = AllEventsCalc[i];
                    // Only events flagged for display are listed, and type 243 is always left out.
                    if (CurrEvent.TypeEvent != 243 && CurrEvent.is_showevent == 1)
                    {
                        string dtime = CurrEvent.DT_Event.ToString();
                        string msg = CurrEvent.Message;
                        Color curr_color = Color.White;
                        string csscolor = "";

                        // Types 0, 1, 2 and 200 get their own background colour; any other type
                        // stays white.
                        switch (CurrEvent.TypeEvent)
                        {
                            case 0: curr_color = Color.Bisque; break;
                            case 1: curr_color = Color.LightPink; break;
                            case 2: curr_color = Color.FromArgb(176, 230, 177); break;
                            case 200: curr_color = Color.PowderBlue; break;

                        }

                        // Each channel is written in lowercase hex without padding; for example,
                        // (176, 230, 177) becomes "#b0e6b1", and White becomes "#ffffff".
                        csscolor = "#" + Convert.ToString((curr_color).R, 16) + Convert.ToString((curr_color).G, 16) + Convert.ToString((curr_color).B, 16);

                        sw.WriteLine("<tr><td width=\"200\" style=\"background-color:"+csscolor+"\">" + dtime + "</td>" + "<td width=\"600\" style=\"background-color:"+csscolor+"\">" + msg + "</td></tr>");
                    }
                }
                sw.WriteLine("</table><br>");


                sw.WriteLine("<div style=\"display:block;width:100%;color:#bbb;text-align:right;\">");
                sw.WriteLine("Производитель лазертаг оборудования Nordvale Devices: <a style=\"color:#999\" href=\"http://nordvale-devices.example/\" target=\"_blank\">NORDVALE-DEVICES.EXAMPLE</a>");
                sw.WriteLine("</div>");


            }
            else
            {
                // The round fragment ends with every string from Log, one per table row, in list
                // order.
                sw.WriteLine("<br><table>");
                foreach (string str in Log)
                {
                    sw.WriteLine("<tr><td>" + str + "</td></tr>");
                }
                sw.WriteLine("</table><br>");
            }

            if (typestat == 1)
            {
                sw.WriteLine("</body>");
                sw.WriteLine("</html>");
            }
            }
            finally
            {
                // Closing the writer flushes the buffered text, so output reaches the file only
                // when the method ends.
                sw.Close();
                fs.Close();
            }

        }

        /// <summary>
        /// Inserts CurrElem into Mass, keeping the list in ascending order. The ValueD argument
        /// only chooses the compared field: any value other than −6666 compares CurrElem.ValueD,
        /// and −6666 compares CurrElem.Value.
        /// </summary>
        public void InsertElemInMass(ArrayList Mass, RatingElem CurrElem, int Value, double ValueD)
        {
            // Если массив пустой то вставляем свой элемент на нулевую позицию
            if (Mass.Count == 0)
            {
                // An empty list just receives the element.
                Mass.Insert(0, CurrElem);
                return;
            }

            // Set to 1 when the element must go to the front, either because it is not greater
            // than the first item or because a branch is left on continue.
            int InsertNegative = 0;

            // Scans for the first neighbour pair where Mass[i] is less than the element and
            // Mass[i+1] is greater than or equal to it. For example, [2, 5, 9] with 5 becomes [2,
            // 5, 5, 9], and with 10 it becomes [2, 5, 9, 10], so an equal value goes before its
            // existing equals.
            for (int i = 0; i < Mass.Count; i++)
            {
                if (ValueD != -6666)
                    #region Выполняется если передается вещественное значение
                {
                    // Если текущий элемент больше элемента с номером i
                    if (CurrElem.ValueD > (Mass[i] as RatingElem).ValueD)
                    {
                        // Если [i] номер не последний то проверяем:
                        if ((i + 1) < Mass.Count) // номер последнего элемента равен Mass.Count - 1
                        {
                            // Если текущий элемент меньше/равен элементу с номером i+1
                            if (CurrElem.ValueD <= (Mass[i + 1] as RatingElem).ValueD)
                            {
                                // То записываем перед этим элементом
                                Mass.Insert(i + 1, CurrElem);
                                InsertNegative = 0;
                                break;
                            }
                            else { InsertNegative = 1; continue; }
                        }
                        else
                        {
                            // Если это произошло с последним элементом то оно больше - записываем
                            Mass.Insert(i + 1, CurrElem);
                            InsertNegative = 0;
                            break;
                        }
                    }
                    else { InsertNegative = 1; break; }
                    #endregion

                }
                else
                #region Выполняется, если передается целое значение
                {
                    // Если текущий элемент больше элемента с номером i
                    if (CurrElem.Value > (Mass[i] as RatingElem).Value)
                    {
                        // Если [i] номер не последний то проверяем:
                        if ((i + 1) < Mass.Count) // номер последнего элемента равен Mass.Count - 1
                        {
                            // Если текущий элемент меньше/равен элементу с номером i+1
                            if (CurrElem.Value <= (Mass[i + 1] as RatingElem).Value)
                            {
                                // То записываем перед этим элементом
                                Mass.Insert(i + 1, CurrElem);
                                InsertNegative = 0;
                                break;
                            }
                            else { InsertNegative = 1; continue; }
                        }
                        else
                        {
                            // Если это произошло с последним элементом то оно больше - записываем
                            Mass.Insert(i + 1, CurrElem);
                            InsertNegative = 0;
                            break;
                        }
                    }
                    else { InsertNegative = 1; break; }

                    #endregion
                }
            }
             // Если число небольшое
            if(InsertNegative == 1 )
            {
                // Covers a value less than or equal to the current first item; for example,
                // inserting 1 into [2, 5, 9] gives [1, 2, 5, 9].
                Mass.Insert(0, CurrElem);
            }
        }
    }
}
