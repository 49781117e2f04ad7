/*
 * Serializes game statistics to XML by string concatenation and reads that XML back into the
 * program's team, player, life and event collections. GenXmlStat places the rows of a grid, as
 * rendered by GenTable, between the envelope from GetHead and GetFooter. GenXmlGame writes every
 * team with its players, each player's life curve and the whole event list inside that same
 * envelope. ParseXMLgame loads a file of the GenXmlGame shape and merges it into the collections
 * the caller passes in, updating the public progress field as it goes. GetValFromText reads
 * decimal text whichever separator it was written with.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Xml;
using System.Security;


namespace Classes
{
    public class XmlGen
    {
        /// <summary>
        /// Fraction of work done, written only by ParseXMLgame. It is computed as index / count
        /// before the index advances, so it never reaches 1. For example, with 4 teams it reads 0,
        /// 0.25, 0.5 and 0.75. The event loop then restarts it from 0. It is a plain field, and
        /// nothing in this class signals when it changes.
        /// </summary>
        public double progress;

        /// <summary>
        /// Returns a complete document for the grid. The name becomes the title and the description
        /// is left empty. round and typestat are passed straight to GenTable.
        /// </summary>
        public string GenXmlStat(DataGridView DataGrid, int typestat, int round,string name)
        {
            // The order matters: GetHead opens the stattable root and leaves it open, and
            // GetFooter closes it. GenTable returns a bare fragment, so it is only well-formed
            // between the two.
            string temp_xml = GetHead(name, "", "") + GenTable(DataGrid, typestat, round) + GetFooter();
            return temp_xml;
        }


        /// <summary>
        /// генерим заголовок
        /// </summary>
        /// <param name="title"></param>
        /// <param name="descr"></param>
        /// <param name="link"></param>
        string GetHead(string title, string descr, string link)
        {
            // title and descr are pasted in as given, without SecurityElement.Escape, so callers
            // must pass text that is already fit for element content. The pubDate comes from
            // CreatePubDate for the current local time. The root element is opened here and
            // deliberately left unclosed.
            string head="<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n\n" +
            "<stattable>"+
            "<title>" + title +
            "</title> \n<description>" + descr +
            "</description> \n<pubDate>" + CreatePubDate(DateTime.Now) +
            "</pubDate> \n<generator>http://stats-generator.example/</generator> \n<language>ru</language> \n";
      
            return head;
        }

/// <summary>
/// генерация таблицы
/// </summary>
/// <param name="DataGrid"></param>
/// <returns></returns>
        string GenTable(DataGridView DataGrid, int typestat, int round)
        {
            // Looks up the column by position 8 rather than by name, so the grid must have at
            // least nine columns or this throws. When that column is visible and typestat is 1, an
            // accuracy element is added to every team and player.
            int is_lifeshown = 0;
            if (DataGrid.Columns[8].Visible == false)
            {
                is_lifeshown = 0;
            }
            else
            {
                is_lifeshown = 1;
            }

            // The whole fragment is built in this string by repeated concatenation, row by row, in
            // grid order.
            string str = "";

            // TeamCounter is the running number of team rows seen so far. It becomes the ID
            // attribute of both the team and its playerslist, and it also tells the code whether a
            // playerslist is already open. PlayeresCounter numbers the players within the current
            // team and is reset at every team row.
            int TeamCounter = 0;
            int PlayeresCounter = 0;


            

            // A negative round leaves the round element out altogether. Zero or more is written
            // first, before any team.
            if (round >= 0)
            {
                str = str + "<round>" + round.ToString() + "</round>";
            }
            //Цикл по строкам
            foreach (DataGridViewRow dr in DataGrid.Rows)
            {
                // Each row is classified by its Tag. A TeamInfo tag starts a new team section and
                // a PlayerInfo tag adds a player. A row with any other tag, or none, contributes
                // nothing. The two checks are independent of each other.
                PlayerInfo obj_player = dr.Tag as PlayerInfo;
                if ((dr.Tag as TeamInfo) != null)//если тег команды переходим в новую команду и обновляем данные по ней
                {
                    // Closes the playerslist opened by the previous team. The first team row finds
                    // nothing open, which is why TeamCounter is tested first.
                    if (TeamCounter > 0)
                    {
                        str=str+"</playerslist>\n\n";
                    }
                    // The team element holds only the row's own totals. Its players go into a
                    // sibling playerslist opened below, so player rows must follow their team row
                    // in the grid. Player rows that come before any team row end up outside every
                    // playerslist.
                    str = str + "<team ID=\"" + TeamCounter + "\">\n";
                    // typestat 1 writes the base fields, plus accuracy when column 8 is visible.
                    // Any other typestat writes the same five base fields for teams. The
                    // difference for players is life and killer, which appear further down.
                    if (typestat == 1)
                    {
                        if (is_lifeshown == 0)
                        {
                            // Cells are read by column name, and a cell whose Value is null throws
                            // here. Only the name is escaped. The numeric cells are written
                            // exactly as their ToString gives them.
                            str = str + "<name>" + SecurityElement.Escape(dr.Cells["NameOrCommand"].Value.ToString()) + "</name>\n";
                            str = str + "<points>" + dr.Cells["Frags"].Value.ToString() + "</points>\n";
                            str = str + "<hits>" + dr.Cells["hit"].Value.ToString() + "</hits>\n";
                            str = str + "<death>" + dr.Cells["Death"].Value.ToString() + "</death>\n";
                            str = str + "<injured>" + dr.Cells["Injured"].Value.ToString() + "</injured>\n";
                        }
                        else
                        {
                            str = str + "<name>" + SecurityElement.Escape(dr.Cells["NameOrCommand"].Value.ToString()) + "</name>\n";
                            str = str + "<points>" + dr.Cells["Frags"].Value.ToString() + "</points>\n";
                            str = str + "<hits>" + dr.Cells["hit"].Value.ToString() + "</hits>\n";
                            str = str + "<death>" + dr.Cells["Death"].Value.ToString() + "</death>\n";
                            str = str + "<injured>" + dr.Cells["Injured"].Value.ToString() + "</injured>\n";
                            str = str + "<accuracy>" + dr.Cells["Accuracy"].Value.ToString() + "</accuracy>\n";
                        }

                    }
                    else
                    {
                        str = str + "<name>" + SecurityElement.Escape(dr.Cells["NameOrCommand"].Value.ToString()) + "</name>\n";
                        str = str + "<points>" + dr.Cells["Frags"].Value.ToString() + "</points>\n";
                        str = str + "<hits>" + dr.Cells["hit"].Value.ToString() + "</hits>\n";
                        str = str + "<death>" + dr.Cells["Death"].Value.ToString() + "</death>\n";
                        str = str + "<injured>" + dr.Cells["Injured"].Value.ToString() + "</injured>\n";
                    }

                    // The team element is closed before its playerslist is opened, so the two are
                    // siblings and not nested.
                    str = str + "\n       </team>\n\n";
                    // This playerslist stays open across the following player rows until the next
                    // team row, or the end of the grid, closes it.
                    str = str + "<playerslist ID=\"" + TeamCounter + "\">\n\n";
                    // Player IDs restart at 0 inside each team.
                    PlayeresCounter = 0;
                    TeamCounter++;
                }



                if (obj_player != null)//если тег игрока переходим в новую секцию игрока
                {
                    // Only the non-1 typestat branch writes the killer. An empty cell is replaced
                    // with the placeholder "нет" so the element is never empty.
                    string XMLkiller=dr.Cells["Killer"].Value.ToString();
                    if (XMLkiller == "") 
                    { 
                        XMLkiller = "нет"; 
                    }

                    // The player ID is the player's position within the current team, not a device
                    // number. The deviceid element below carries obj_player.Device.Id, so Device
                    // must be non-null.
                    str = str + "<player ID=\"" + PlayeresCounter + "\">\n";
                    // The player branches mirror the team ones. The non-1 branch trades accuracy
                    // for the life and killer elements.
                    if (typestat == 1)
                    {
                        if (is_lifeshown == 0)
                        {
                            str = str + "<name>" + SecurityElement.Escape(obj_player.Name) + "</name>\n";
                            str = str + "<deviceid>" + obj_player.Device.Id + "</deviceid>\n";
                            str = str + "<points>" + dr.Cells["Frags"].Value.ToString() + "</points>\n";
                            str = str + "<hits>" + dr.Cells["hit"].Value.ToString() + "</hits>\n";
                            str = str + "<death>" + dr.Cells["Death"].Value.ToString() + "</death>\n";
                            str = str + "<injured>" + dr.Cells["Injured"].Value.ToString() + "</injured>\n";
                        }
                        else
                        {
                            str = str + "<name>" + SecurityElement.Escape(obj_player.Name) + "</name>\n";
                            str = str + "<deviceid>" + obj_player.Device.Id + "</deviceid>\n";
                            str = str + "<points>" + dr.Cells["Frags"].Value.ToString() + "</points>\n";
                            str = str + "<hits>" + dr.Cells["hit"].Value.ToString() + "</hits>\n";
                            str = str + "<death>" + dr.Cells["Death"].Value.ToString() + "</death>\n";
                            str = str + "<injured>" + dr.Cells["Injured"].Value.ToString() + "</injured>\n";
                            str = str + "<accuracy>" + dr.Cells["Accuracy"].Value.ToString() + "</accuracy>\n";
                        }
                    }
                    else
                    {
                        str = str + "<name>" + SecurityElement.Escape(obj_player.Name) + "</name>\n";
                        str = str + "<deviceid>" + obj_player.Device.Id + "</deviceid>\n";
                        str = str + "<points>" + dr.Cells["Frags"].Value.ToString() + "</points>\n";
                        str = str + "<hits>" + dr.Cells["hit"].Value.ToString() + "</hits>\n";
                        str = str + "<death>" + dr.Cells["Death"].Value.ToString() + "</death>\n";
                        str = str + "<injured>" + dr.Cells["Injured"].Value.ToString() + "</injured>\n";
                        // Life is read from the grid cell, not from the PlayerInfo object.
                        str = str + "<life>" + dr.Cells["Life"].Value.ToString() + "</life>\n";
                        str = str + "<killer>" + SecurityElement.Escape(XMLkiller) + "</killer>\n";
                    }
                    // The counter is advanced before the element closes. The closing tag carries
                    // no newline, so consecutive players sit on one line.
                    PlayeresCounter++;
                    str = str + "</player>";
                }
            }

            // Closes the last team's playerslist. If the grid has no team rows, no playerslist was
            // ever opened and nothing is appended.
            if (TeamCounter > 0)
            {
                str = str + "</playerslist>\n\n";
            }
            // The result has no declaration and no root element. Callers such as GenXmlStat add
            // those.
            return str;
        }





        /// <summary>
        /// Writes the full game state: team totals, each team's players, each player's life curve
        /// from MasLifePlayers, and every event. ParseXMLgame reads this same layout back, matching
        /// teams by the team id attribute and players by the player id attribute.
        /// </summary>
        public string GenXmlGame(ArrayList MassTeams, List<GameEvent> AllEventsCalc,SortedList MasLifePlayers, int typestat, int round, double time_game,string name)
        {
            // GetHead opens the stattable root, which GetFooter closes at the end.
            string xml = GetHead(name, "", "");

            // Uses the current culture's number format, so the decimal separator depends on the
            // machine that writes the file.
            xml = xml + "<timegame>" + time_game.ToString() + "</timegame>";

            xml = xml + "<teams>";
            // Every element of MassTeams must be a TeamInfo. Anything else becomes null through
            // the as cast and throws on the next line.
            for (int TeamCount = 0; TeamCount < MassTeams.Count; TeamCount++)
            {
                TeamInfo this_team=MassTeams[TeamCount] as TeamInfo;

                // This attribute is the key ParseXMLgame converts with Convert.ToInt32 to match or
                // insert teams, so it must be integer text.
                xml=xml +"<team id=\""+this_team.Id_team+"\">\n";
                // Doubles such as accuracy are written in the current culture's format.
                // ParseXMLgame therefore reads them through GetValFromText, which accepts either
                // decimal separator.
                xml = xml + "<accuracy>" + this_team.Accuracy + "</accuracy>\n";
                xml = xml + "<countexpendedclips>" + this_team.CountExpendedClips + "</countexpendedclips>\n";
                xml = xml + "<countspentcartridges>" + this_team.CountSpentCartridges + "</countspentcartridges>\n";
                xml = xml + "<damagedone>" + this_team.DamageDone + "</damagedone>\n";
                xml = xml + "<death>" + this_team.Deaths + "</death>\n";
                xml = xml + "<frags>" + this_team.Frags + "</frags>\n";
                xml = xml + "<kills>" + this_team.Kills + "</kills>\n";
                xml = xml + "<hit>" + this_team.Hit + "</hit>\n";
                xml = xml + "<idteam>" + this_team.Id_team + "</idteam>\n";
                xml = xml + "<idteamglobal>" + this_team.global_id_team + "</idteamglobal>\n";
                xml = xml + "<injured>" + this_team.Injured + "</injured>\n";
                // bool.ToString gives True or False, which Convert.ToBoolean reads back when the
                // file is parsed.
                xml = xml + "<isactive>" + this_team.IsActive.ToString() + "</isactive>\n";
                xml = xml + "<isplayerslive>" + this_team.IsPlayersLive.ToString() + "</isplayerslive>\n";
                xml = xml + "<receiveddamage>" + this_team.ReceivedDamage + "</receiveddamage>\n";
                xml = xml + "<cpcountseizeds>" + this_team.CP_count_seizeds + "</cpcountseizeds>\n";
                xml = xml + "<cpcountkepts>" + this_team.CP_count_kepts + "</cpcountkepts>\n";
                // Free-text fields are escaped, while numbers go in as written. The team's own
                // fields must all come before massplayers. The parser takes the first matching
                // descendant of the team element, and a player's element of the same name would
                // otherwise be found first.
                xml = xml + "<teamname>" + SecurityElement.Escape(this_team.TeamName) + "</teamname>\n";
                xml = xml + "<teampath>" + SecurityElement.Escape(this_team.TeamPath) + "</teampath>\n";
                xml = xml + "<wins>" + this_team.Wins + "</wins>\n\n";


                // Players are nested inside their team here, unlike GenTable's sibling
                // playerslist.
                xml = xml + "<massplayers>\n";

                for (int PlayerCount = 0; PlayerCount < this_team.MassPlayers.Count; PlayerCount++)
                {
                    PlayerInfo this_player = this_team.MassPlayers[PlayerCount] as PlayerInfo;
                    // The device serial is the key ParseXMLgame uses to find an existing player
                    // across all teams.
                    xml = xml + "<player id=\"" + this_player.Device.Serial + "\">\n";
                    xml = xml + "<player_globalid>" + this_player.global_id + "</player_globalid>\n";
                    // id_in_stat is the key into MasLifePlayers, both here and when the file is
                    // parsed. The parser also derives the device Id from it.
                    xml = xml + "<id_in_stat>" + this_player.id_in_stat + "</id_in_stat>\n";
                    xml = xml + "<accuracy>" + this_player.Accuracy + "</accuracy>\n";
                    xml = xml + "<countexpendedclips>" + this_player.CountExpendedClips + "</countexpendedclips>\n";
                    xml = xml + "<countspentcartridges>" + this_player.CountSpentCartridges + "</countspentcartridges>\n";
                    xml = xml + "<damagedone>" + this_player.DamageDone + "</damagedone>\n";
                    xml = xml + "<death>" + this_player.Deaths + "</death>\n";
                    xml = xml + "<frags>" + this_player.Frags + "</frags>\n";
                    xml = xml + "<kills>" + this_player.Kills + "</kills>\n";
                    xml = xml + "<hit>" + this_player.Hit + "</hit>\n";
                    xml = xml + "<injured>" + this_player.Injured + "</injured>\n";
                    xml = xml + "<ischeched>" + this_player.IsCheched.ToString() + "</ischeched>\n";
                    xml = xml + "<name>" + SecurityElement.Escape(this_player.Name) + "</name>\n";
                    xml = xml + "<receiveddamage>" + this_player.ReceivedDamage + "</receiveddamage>\n";
                    xml = xml + "<revival>" + this_player.Revival + "</revival>\n";
                    xml = xml + "<cpcountseizeds>" + this_player.CP_count_seizeds + "</cpcountseizeds>\n";
                    xml = xml + "<cpcountkepts>" + this_player.CP_count_kepts + "</cpcountkepts>\n";
                    xml = xml + "<bacount>" + this_player.BA_count + "</bacount>\n";
                    xml = xml + "<bdcount>" + this_player.BD_count + "</bdcount>\n";
                    xml = xml + "<state>" + this_player.State + "</state>\n";
                    xml = xml + "<teamname>" + SecurityElement.Escape(this_player.TeamName) + "</teamname>\n";
                    // These device values are written for reference. ParseXMLgame builds a fresh
                    // DeviceInfo and does not read them back.
                    xml = xml + "<hits>" + this_player.Device.Hits + "</hits>\n";
                    xml = xml + "<hitstodeath>" + this_player.Device.HitsToDeath + "</hitstodeath>\n";
                    xml = xml + "<idteamkiller>" + this_player.Device.idteam_killer + "</idteamkiller>\n";


                    // A null map, or no entry for this player, leaves the clp element out
                    // entirely. The parser treats it as optional.
                    if (MasLifePlayers != null)
                    {
                        // The non-generic SortedList indexer returns null for a missing key, which
                        // is what the following check relies on.
                        SortedList masLife = MasLifePlayers[this_player.id_in_stat] as SortedList;
                        string clp = "";
                        if (masLife != null)
                        {
                            for (int k = 0; k < masLife.Count; k++)
                            {
                                // Each key is a DateTime measured from DateTime.MinValue. It is
                                // written as whole seconds since then, and ParseXMLgame rebuilds
                                // it with MinValue.AddSeconds.
                                DateTime TempDT = Convert.ToDateTime(masLife.GetKey(k));
                                double Value = Convert.ToDouble(masLife.GetByIndex(k));
                                // Rounding drops fractions of a second. For example, a key 90.4 s
                                // past MinValue with value 75 becomes "90:75", and reloading gives
                                // back 90 s.
                                clp = clp + Math.Round((TempDT - DateTime.MinValue).TotalSeconds) + ":" + Value;

                                // Pairs are joined with ';' and no trailing separator. Two entries
                                // give, for example, "90:75;120:50". The parser splits on ';' and
                                // then on ':'.
                                if (k < masLife.Count - 1)clp = clp + ";";
                            }
                            // An existing but empty list still writes an empty clp element.
                            xml = xml + "<clp>" + clp + "</clp>\n";
                        }

                    }
                    // Each player closes before the next begins. The clp element, when present, is
                    // the last child.
                    xml = xml + "</player>\n";

                }

                xml = xml + "</massplayers>\n";


            xml = xml ?? "";


            // The team closes only after its massplayers list, keeping players nested inside the
            // team.
            xml = xml + "</team>\n\n";
            }

            // All teams come before masevents. ParseXMLgame reads the team elements first and the
            // events after them.
            xml = xml  + "</teams>\n\n\n";

            // Each event is rendered into its own slot and the slots are joined once at the end,
            // rather than growing the large document string once per event.
            xml = xml + "<masevents>\n";
             int masEventsCount=AllEventsCalc.Count;
             string[] MassTempEvents = new string[masEventsCount];

            for (int EventCount = 0; EventCount < masEventsCount; EventCount++)
            {
                string temp_event = "";

                // The event id is just its index in AllEventsCalc. The parser does not use it; it
                // reads events in document order.
                temp_event = temp_event + "<event id=\"" + EventCount + "\">";
                temp_event = temp_event + "<damage>" + AllEventsCalc[EventCount].Damage + "</damage>\n";
                // The timestamp uses DateTime's current-culture ToString. That is why the parser
                // needs DateTime.Parse plus a fallback for AM/PM text.
                temp_event = temp_event + "<dtevent>" + AllEventsCalc[EventCount].DT_Event + "</dtevent>\n";
                temp_event = temp_event + "<hit>" + AllEventsCalc[EventCount].Hit + "</hit>\n";
                temp_event = temp_event + "<hittodeath>" + AllEventsCalc[EventCount].HitToDeath + "</hittodeath>\n";
                temp_event = temp_event + "<iddevice>" + AllEventsCalc[EventCount].IdDevice + "</iddevice>\n";
                temp_event = temp_event + "<isshowevent>" + AllEventsCalc[EventCount].is_showevent + "</isshowevent>\n";
                temp_event = temp_event + "<killer>" + AllEventsCalc[EventCount].Killer + "</killer>\n";
                // Only message and namegamer are escaped. The other event fields are written as
                // their ToString gives them.
                temp_event = temp_event + "<message>" + SecurityElement.Escape(AllEventsCalc[EventCount].Message) + "</message>\n";
                temp_event = temp_event + "<namegamer>" + SecurityElement.Escape(AllEventsCalc[EventCount].NameGamer) + "</namegamer>\n";
                temp_event = temp_event + "<typeevent>" + AllEventsCalc[EventCount].TypeEvent + "</typeevent>\n";
                // The presence of a dop element tells the parser which AddEvent overload to call.
                // This writer always emits it.
                temp_event = temp_event + "<dop>" + AllEventsCalc[EventCount].dop + "</dop>\n";
                temp_event = temp_event + "</event>\n";

                MassTempEvents[EventCount] = temp_event;
            }

            // Joins all event strings in index order. With no events the array is empty and the
            // result is an empty string.
            string temp2_event = String.Concat(MassTempEvents);

            xml =xml+  temp2_event;

            xml = xml + "</masevents>\n";                                                                                    
            // Closes the stattable root opened by GetHead.
            xml = xml + GetFooter();
            return xml;
        }














        /// <summary>
        /// генерация подвала
        /// </summary>
        string GetFooter()
        {   
            // Only closes the root, so it pairs with GetHead and nothing else.
            return "</stattable>";
        }


        /// <summary>
        /// Merges a saved game file into the caller's collections. Teams are matched by id and
        /// otherwise inserted in ascending id order. Players are matched by device serial across
        /// all teams and otherwise added to the team with the file's id. Life points are merged
        /// into MasLifePlayers, and events are appended to AllEventsCalc. Returns 1, or -1 when the
        /// file cannot be loaded, an event fails, or a team-level failure set IsRun. Changes made
        /// before a failure stay in the collections.
        /// </summary>
        public int ParseXMLgame(string path, ArrayList MassTeams, List<GameEvent> AllEventsCalc,SortedList MasLifePlayers)
        {
            // Record the last team and player positions touched and a short message. They are
            // combined into debugstr only in the outer catch.
            int m_team=-1;
            int m_player=-1;
            string debugstr = "";
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, references in the document to external resources such as DTDs
                // are not fetched while loading.
                xDoc.XmlResolver = null;
                // FileMode.Open throws when the file does not exist. The outer catch turns that
                // into -1.
                FileStream fs = new FileStream(path, FileMode.Open);
                try
                {
                // The finally closes the stream whether or not Load throws, and the whole document
                // is in memory afterwards.
                xDoc.Load(fs);        			// Грузим XML документ
                }
                finally
                {
                    fs.Close();
                }

                // Set to -1 by a failed team update or by any exception escaping the team loop. It
                // is checked only after the events are parsed, so events are still appended when
                // teams failed.
                int IsRun=0;

                // An exception that escapes the per-field try blocks, for example a missing id
                // attribute, abandons the remaining teams. Control then moves on to the events.
                try
                {
                    //ПАРСИМ КОМАНДЫ!
                    XmlNodeList masteams = xDoc.GetElementsByTagName("team");
                    // GetElementsByTagName matches team elements at any depth. A GenXmlGame file
                    // has them only under the teams element.
                    for (int teamcount = 0; teamcount < masteams.Count; teamcount++)
                    {
                        // Indexing a fresh list gives the same node as masteams[teamcount].
                        XmlElement teamnode = (XmlElement)xDoc.GetElementsByTagName("team")[teamcount];

                        // Each lookup takes the first descendant with that name, which includes
                        // the players' children. The team's own values are picked only because
                        // GenXmlGame writes them before massplayers. A missing required element
                        // gives null and throws when its text is read below.
                        XmlElement Accuracy = (XmlElement)teamnode.GetElementsByTagName("accuracy")[0];
                        XmlElement CountExpendedClips = (XmlElement)teamnode.GetElementsByTagName("countexpendedclips")[0];
                        XmlElement CountSpentCartridges = (XmlElement)teamnode.GetElementsByTagName("countspentcartridges")[0];
                        XmlElement DamageDone = (XmlElement)teamnode.GetElementsByTagName("damagedone")[0];
                        XmlElement Deaths = (XmlElement)teamnode.GetElementsByTagName("death")[0];
                        XmlElement Frags = (XmlElement)teamnode.GetElementsByTagName("frags")[0];
                        XmlElement Hit = (XmlElement)teamnode.GetElementsByTagName("hit")[0];
                        XmlElement Idteam = (XmlElement)teamnode.GetElementsByTagName("idteam")[0];
                        XmlElement Injured = (XmlElement)teamnode.GetElementsByTagName("injured")[0];
                        XmlElement IsActive = (XmlElement)teamnode.GetElementsByTagName("isactive")[0];
                        XmlElement IsPlayersLive = (XmlElement)teamnode.GetElementsByTagName("isplayerslive")[0];
                        XmlElement ReceivedDamage = (XmlElement)teamnode.GetElementsByTagName("receiveddamage")[0];
                        XmlElement CP_count_seizeds = (XmlElement)teamnode.GetElementsByTagName("cpcountseizeds")[0];
                        XmlElement CP_count_kepts = (XmlElement)teamnode.GetElementsByTagName("cpcountkepts")[0];
                        XmlElement TeamName = (XmlElement)teamnode.GetElementsByTagName("teamname")[0];
                        XmlElement TeamPath = (XmlElement)teamnode.GetElementsByTagName("teampath")[0];
                        XmlElement Wins = (XmlElement)teamnode.GetElementsByTagName("wins")[0];

                        // kills and idteamglobal, like the control-point counts, are checked for
                        // null before use. A file without them still updates the other fields.
                        XmlElement Kills = (XmlElement)teamnode.GetElementsByTagName("kills")[0];
                        XmlElement global_id_team = (XmlElement)teamnode.GetElementsByTagName("idteamglobal")[0];

                        // Requires a lowercase id attribute, as GenXmlGame writes it. The ID
                        // attribute that GenTable writes is not found, and GetNamedItem then
                        // returns null.
                        int id_team_file = Convert.ToInt32(teamnode.Attributes.GetNamedItem("id").Value);
                        int IsTeamFind = 0;

                        // The scan does not stop at the first match, so every team carrying this
                        // id is updated. m_team ends at the last index checked.
                        for (int team_i = 0; team_i < MassTeams.Count; team_i++)
                        {

                            m_team = team_i;
                            if (id_team_file == (MassTeams[team_i] as TeamInfo).Id_team)
                            {//если команда в списке нашлась то обновляем данные по ней

                                TeamInfo curr_team = MassTeams[team_i] as TeamInfo;
                                // Fields are assigned one by one. A conversion failure leaves
                                // those set before it changed and marks IsRun, and IsTeamFind is
                                // set only after every assignment succeeds.
                                try
                                {
                                    // Accuracy goes through GetValFromText, so either decimal
                                    // separator works. Unreadable text becomes -1.
                                    curr_team.Accuracy = GetValFromText(Accuracy.InnerText);
                                    curr_team.CountExpendedClips = Convert.ToInt32(CountExpendedClips.InnerText);
                                    curr_team.CountSpentCartridges = Convert.ToInt32(CountSpentCartridges.InnerText);
                                    curr_team.DamageDone = Convert.ToInt32(DamageDone.InnerText);
                                    curr_team.Deaths = Convert.ToInt32(Deaths.InnerText);
                                    curr_team.Frags = Convert.ToInt32(Frags.InnerText);
                                    if (Kills != null)
                                    {
                                        curr_team.Kills = Convert.ToInt32(Kills.InnerText);
                                    }
                                    curr_team.Hit = Convert.ToInt32(Hit.InnerText);
                                    curr_team.Injured = Convert.ToInt32(Injured.InnerText);
                                    // Convert.ToBoolean accepts the True and False text that
                                    // bool.ToString wrote, in any letter case.
                                    curr_team.IsActive = Convert.ToBoolean(IsActive.InnerText);
                                    curr_team.IsPlayersLive = Convert.ToBoolean(IsPlayersLive.InnerText);
                                    curr_team.ReceivedDamage = Convert.ToInt32(ReceivedDamage.InnerText);
                                    if (CP_count_seizeds != null)
                                    {
                                        curr_team.CP_count_seizeds = Convert.ToInt32(CP_count_seizeds.InnerText);
                                    }
                                    if (CP_count_kepts != null)
                                    {
                                        curr_team.CP_count_kepts = Convert.ToInt32(CP_count_kepts.InnerText);
                                    }
                                    curr_team.Wins = Convert.ToInt32(Wins.InnerText);
                                    curr_team.Id_team = id_team_file;

                                    if (global_id_team != null)
                                        curr_team.global_id_team = Convert.ToInt32(global_id_team.InnerText);

                                    IsTeamFind = 1;
                                }
                                catch (Exception exs)
                                {
                                    debugstr = "Обновление команды " + curr_team.Id_team;
                                    IsRun = -1;
                                }

                            }
                        }


                        // No team with this id was updated, so a new one is built from the same
                        // elements.
                        if (IsTeamFind == 0)
                            {//иначе создаем новую и добавляем в нужную позицию

                                m_team = -1;
                                TeamInfo curr_team = new TeamInfo();
                                try
                                {
                                    curr_team.Accuracy = GetValFromText(Accuracy.InnerText);
                                    curr_team.CountExpendedClips = Convert.ToInt32(CountExpendedClips.InnerText);
                                    curr_team.CountSpentCartridges = Convert.ToInt32(CountSpentCartridges.InnerText);
                                    curr_team.DamageDone = Convert.ToInt32(DamageDone.InnerText);
                                    curr_team.Deaths = Convert.ToInt32(Deaths.InnerText);
                                    curr_team.Frags = Convert.ToInt32(Frags.InnerText);
                                    if (Kills != null)
                                    {
                                        curr_team.Kills = Convert.ToInt32(Kills.InnerText);
                                    }
                                    curr_team.Hit = Convert.ToInt32(Hit.InnerText);
                                    curr_team.Injured = Convert.ToInt32(Injured.InnerText);
                                    curr_team.IsActive = Convert.ToBoolean(IsActive.InnerText);
                                    curr_team.IsPlayersLive = Convert.ToBoolean(IsPlayersLive.InnerText);
                                    curr_team.ReceivedDamage = Convert.ToInt32(ReceivedDamage.InnerText);
                                    if (CP_count_seizeds != null)
                                    {
                                        curr_team.CP_count_seizeds = Convert.ToInt32(CP_count_seizeds.InnerText);
                                    }
                                    if (CP_count_kepts != null)
                                    {
                                        curr_team.CP_count_kepts = Convert.ToInt32(CP_count_kepts.InnerText);
                                    }
                                    curr_team.Wins = Convert.ToInt32(Wins.InnerText);
                                    curr_team.Id_team = id_team_file;
                                    // A fresh empty player list, so the player loop below can add
                                    // to this team.
                                    curr_team.MassPlayers = new ArrayList();
                                    // The name is set only for new teams. InnerText has already
                                    // turned escaped entities back into characters.
                                    curr_team.TeamName = TeamName.InnerText;

                                    if (global_id_team != null)
                                        curr_team.global_id_team = Convert.ToInt32(global_id_team.InnerText);

                                    // The first team needs no position search.
                                    if (MassTeams.Count == 0)
                                    {//если список команд пустой то добавляем команду

                                        MassTeams.Add(curr_team);

                                    }
                                    else
                                    {//иначе ищем по номерам команду после которой нужно вставить текущую правим на первую (Ибо нефег))

                                        // Keeps MassTeams in ascending Id_team order, provided it
                                        // was already sorted. The scan runs from the end and
                                        // inserts after the last team with a smaller id. For
                                        // example, with ids [1, 3, 7] and a new id 5, index 2
                                        // fails, index 1 matches, and the insert at index 2 gives
                                        // [1, 3, 5, 7].
                                        int IsAdd = 1;
                                        for (int i = MassTeams.Count - 1; i >= 0; i--)
                                        {
                                            if (id_team_file > (MassTeams[i] as TeamInfo).Id_team)
                                            {
                                                MassTeams.Insert(i + 1, curr_team);
                                                IsAdd = 0;
                                                break;
                                            }
                                        }

                                        // No existing id was smaller, so the new team goes first.
                                        // A new id 0 against [1, 3, 7] ends up at index 0.
                                        if (IsAdd == 1)
                                        {
                                            MassTeams.Insert(0, curr_team);
                                        }

                                    }
                                }
                                catch (Exception exs)
                                {
                                    // Insertion is the last step of the try, so a failure leaves
                                    // the team out of MassTeams. IsRun is not changed, so this
                                    // alone does not make the method return -1. This team's
                                    // players then find no team to join.
                                    debugstr = "Добавление команды " + curr_team.Id_team;
                                }
                            }


                        //обновляем игрков
                        XmlNodeList massplayer = teamnode.GetElementsByTagName("player");
                         // Only the player elements inside the current team element are visited.
                         for (int playercount = 0; playercount < massplayer.Count; playercount++)
                         {
                             XmlElement playernode = (XmlElement)teamnode.GetElementsByTagName("player")[playercount];
                             // The id attribute is the device serial. A missing attribute throws
                             // outside the player try and abandons all remaining teams.
                             int player_idfile = Convert.ToInt32(playernode.Attributes.GetNamedItem("id").Value);
                             XmlElement Accuracy_p = (XmlElement)playernode.GetElementsByTagName("accuracy")[0];
                             XmlElement CountExpendedClips_p = (XmlElement)playernode.GetElementsByTagName("countexpendedclips")[0];
                             XmlElement CountSpentCartridges_p = (XmlElement)playernode.GetElementsByTagName("countspentcartridges")[0];
                             XmlElement DamageDone_p = (XmlElement)playernode.GetElementsByTagName("damagedone")[0];
                             XmlElement Deaths_p = (XmlElement)playernode.GetElementsByTagName("death")[0];
                             XmlElement Frags_p = (XmlElement)playernode.GetElementsByTagName("frags")[0];
                             // kills, the control-point counts, bacount and bdcount may be absent
                             // and are null-checked before use. All the other elements are
                             // required.
                             XmlElement Kills_p = (XmlElement)playernode.GetElementsByTagName("kills")[0];
                             XmlElement Hit_p = (XmlElement)playernode.GetElementsByTagName("hit")[0];
                             XmlElement Injured_p = (XmlElement)playernode.GetElementsByTagName("injured")[0];
                             XmlElement IsCheched_p = (XmlElement)playernode.GetElementsByTagName("ischeched")[0];
                             XmlElement Name_p = (XmlElement)playernode.GetElementsByTagName("name")[0];
                             XmlElement ReceivedDamage_p = (XmlElement)playernode.GetElementsByTagName("receiveddamage")[0];
                             XmlElement Revival_p = (XmlElement)playernode.GetElementsByTagName("revival")[0];
                             XmlElement CP_count_seizeds_p = (XmlElement)playernode.GetElementsByTagName("cpcountseizeds")[0];
                             XmlElement CP_count_kepts_p = (XmlElement)playernode.GetElementsByTagName("cpcountkepts")[0];
                             XmlElement BA_count_p = (XmlElement)playernode.GetElementsByTagName("bacount")[0];
                             XmlElement BD_count_p = (XmlElement)playernode.GetElementsByTagName("bdcount")[0];
                             XmlElement State_p = (XmlElement)playernode.GetElementsByTagName("state")[0];
                             XmlElement TeamName_p = (XmlElement)playernode.GetElementsByTagName("teamname")[0];


                             XmlElement id_in_stat = (XmlElement)playernode.GetElementsByTagName("id_in_stat")[0];
                             XmlElement player_globalid = (XmlElement)playernode.GetElementsByTagName("player_globalid")[0];

                             // The life curve is optional, as GenXmlGame omits it for players
                             // without an entry.
                             XmlElement clp = (XmlElement)playernode.GetElementsByTagName("clp")[0];

                                 int IsPlayerFind=0;
                                 // Players are searched across every team, not only the current
                                 // one. A match stays in the team list it is already in, although
                                 // its new Device records the file's team id.
                                 for (int tc = 0; tc < MassTeams.Count; tc++)
                                 {
                                     TeamInfo curr_team = MassTeams[tc] as TeamInfo;
                                       for (int pcount = 0; pcount < curr_team.MassPlayers.Count; pcount++)
                                        {
                                            PlayerInfo curr_player = curr_team.MassPlayers[pcount] as PlayerInfo;
                                            m_team = tc;
                                            m_player = pcount;
                                            // Every existing player must have a non-null Device,
                                            // or the comparison throws outside the try.
                                            if (curr_player.Device.Serial == player_idfile)
                                            {
                                                //если игрок в списке нашелся то обновляем данные по нему
                                                try
                                                {
                                                    curr_player.Accuracy = GetValFromText(Accuracy_p.InnerText);
                                                    curr_player.CountExpendedClips = Convert.ToInt32(CountExpendedClips_p.InnerText);
                                                    curr_player.CountSpentCartridges = Convert.ToInt32(CountSpentCartridges_p.InnerText);
                                                    curr_player.DamageDone = Convert.ToInt32(DamageDone_p.InnerText);
                                                    curr_player.Deaths = Convert.ToInt32(Deaths_p.InnerText);
                                                    curr_player.Frags = Convert.ToInt32(Frags_p.InnerText);
                                                    if (Kills_p != null)
                                                    {
                                                        curr_player.Kills = Convert.ToInt32(Kills_p.InnerText);
                                                    }
                                                    curr_player.Hit = Convert.ToInt32(Hit_p.InnerText);
                                                    curr_player.Injured = Convert.ToInt32(Injured_p.InnerText);

                                                    // Both the update path and the add path raise this
                                                    // flag.
                                                    curr_player.IsNeedUpd = true;

                                                    curr_player.Name = Name_p.InnerText;
                                                    curr_player.ReceivedDamage = Convert.ToInt32(ReceivedDamage_p.InnerText);
                                                    curr_player.Revival = Convert.ToInt32(Revival_p.InnerText);
                                                    if (CP_count_kepts_p != null)
                                                    {
                                                        curr_player.CP_count_kepts = Convert.ToInt32(CP_count_kepts_p.InnerText);
                                                    }
                                                    if (CP_count_seizeds_p != null)
                                                    {
                                                        curr_player.CP_count_seizeds = Convert.ToInt32(CP_count_seizeds_p.InnerText);
                                                    }
                                                    if (BA_count_p != null)
                                                    {
                                                        curr_player.BA_count = Convert.ToInt32(BA_count_p.InnerText);
                                                    }
                                                    if (BD_count_p != null)
                                                    {
                                                        curr_player.BD_count = Convert.ToInt32(BD_count_p.InnerText);
                                                    }
                                                    curr_player.State = Convert.ToInt32(State_p.InnerText);

                                                    // id_in_stat is set before the life merge because it
                                                    // is the MasLifePlayers key used just below.
                                                    curr_player.id_in_stat = Convert.ToInt32(id_in_stat.InnerText);
                                                    curr_player.global_id = Convert.ToInt32(player_globalid.InnerText);


                                                    // Merges instead of replacing: an existing list for
                                                    // this player is reused, and only timestamps it does
                                                    // not yet hold are added. Entries already there keep
                                                    // their values.
                                                    if (clp != null)
                                                    {
                                                        string[] MasClp = Convert.ToString(clp.InnerText).Split(';');

                                                        SortedList masLife = new SortedList();

                                                        // MasLifePlayers must be non-null here, unlike in
                                                        // GenXmlGame, where a null map is allowed.
                                                        if (MasLifePlayers.ContainsKey(curr_player.id_in_stat))
                                                        {
                                                            masLife = MasLifePlayers[curr_player.id_in_stat] as SortedList;
                                                        }

                                                        for (int k = 0; k < MasClp.Length; k++)
                                                        {
                                                            string[] clp_val = MasClp[k].Split(':');
                                                            DateTime tempDT = DateTime.MinValue;
                                                            DateTime dt = tempDT.AddSeconds(Convert.ToDouble(clp_val[0]));
                                                            if (!masLife.ContainsKey(dt))
                                                            {
                                                                masLife.Add(dt, GetValFromText(clp_val[1]));
                                                            }
                                                        }



                                                        // For an existing key this stores the same list
                                                        // object back. For a new key the list is added.
                                                        if (MasLifePlayers.ContainsKey(curr_player.id_in_stat))
                                                        {
                                                            MasLifePlayers[curr_player.id_in_stat] = masLife;
                                                        }
                                                        else
                                                        {
                                                            MasLifePlayers.Add(curr_player.id_in_stat, masLife);
                                                        }
                                                    }




                                                    // The player's Device is replaced by a new
                                                    // DeviceInfo. Fields not set here take the new
                                                    // object's defaults and do not carry over from the
                                                    // old device.
                                                    DeviceInfo curr_devevice = new DeviceInfo();
                                                    curr_devevice.Serial = player_idfile;
                                                    // On update the device Id takes id_in_stat
                                                    // unchanged. The add path below keeps only the value
                                                    // modulo 100 when it exceeds 100.
                                                    curr_devevice.Id = Convert.ToInt32(id_in_stat.InnerText);
                                                    curr_devevice.is_ActiveInStat = 1;
                                                    curr_devevice.Id_Team = id_team_file;

                                                    curr_player.Device = curr_devevice;
                                                }
                                                catch (Exception exs) { debugstr = "Обновление игрока " + tc + " " + pcount; }


                                                // break leaves only the inner player loop. The outer
                                                // loop keeps scanning the remaining teams, so a
                                                // player with the same serial in a later team is
                                                // updated as well.
                                                IsPlayerFind = 1;
                                                break;

                                            }
                                        }
                                    }

                            // No existing player had this serial, so a new one is created.
                            // m_player is set to -2 to mark the add path for diagnostics.
                            if (IsPlayerFind == 0)
                            {
                                //иначе добавляем игрока в текущую команду
                                m_player = -2;
                                // The add path reads the same fields as the update path, except
                                // bacount and bdcount.
                                PlayerInfo curr_player = new PlayerInfo();
                                try
                                {
                                    curr_player.Accuracy = GetValFromText(Accuracy_p.InnerText);
                                    curr_player.CountExpendedClips = Convert.ToInt32(CountExpendedClips_p.InnerText);
                                    curr_player.CountSpentCartridges = Convert.ToInt32(CountSpentCartridges_p.InnerText);
                                    curr_player.DamageDone = Convert.ToInt32(DamageDone_p.InnerText);
                                    curr_player.Deaths = Convert.ToInt32(Deaths_p.InnerText);
                                    curr_player.Frags = Convert.ToInt32(Frags_p.InnerText);
                                    if (Kills_p != null)
                                    {
                                        curr_player.Kills = Convert.ToInt32(Kills_p.InnerText);
                                    }
                                    curr_player.Hit = Convert.ToInt32(Hit_p.InnerText);
                                    curr_player.Injured = Convert.ToInt32(Injured_p.InnerText);
                                    curr_player.IsNeedUpd = true;
                                    curr_player.Name = Name_p.InnerText;
                                    curr_player.ReceivedDamage = Convert.ToInt32(ReceivedDamage_p.InnerText);
                                    curr_player.Revival = Convert.ToInt32(Revival_p.InnerText);
                                    if (CP_count_kepts_p != null)
                                    {
                                        curr_player.CP_count_kepts = Convert.ToInt32(CP_count_kepts_p.InnerText);
                                    }
                                    if (CP_count_seizeds_p != null)
                                    {
                                        curr_player.CP_count_seizeds = Convert.ToInt32(CP_count_seizeds_p.InnerText);
                                    }
                                    curr_player.State = Convert.ToInt32(State_p.InnerText);


                                    curr_player.id_in_stat = Convert.ToInt32(id_in_stat.InnerText);
                                    curr_player.global_id = Convert.ToInt32(player_globalid.InnerText);
                                    // Overrides the state just read from the file, so every newly
                                    // added player starts with State 1.
                                    curr_player.State = 1;

                                    // Same merge as on the update path: an existing list is
                                    // reused, and only unseen timestamps are added.
                                    if (clp != null)
                                    {
                                        string[] MasClp = Convert.ToString(clp.InnerText).Split(';');

                                        SortedList masLife = new SortedList();

                                        if (MasLifePlayers.ContainsKey(curr_player.id_in_stat))
                                        {
                                            masLife = MasLifePlayers[curr_player.id_in_stat] as SortedList;
                                        }

                                        for (int k = 0; k < MasClp.Length; k++)
                                        {
                                            string[] clp_val = MasClp[k].Split(':');
                                            DateTime tempDT = DateTime.MinValue;
                                            DateTime dt = tempDT.AddSeconds(Convert.ToDouble(clp_val[0]));
                                            if (!masLife.ContainsKey(dt))
                                            {
                                                masLife.Add(dt, GetValFromText(clp_val[1]));
                                            }
                                        }



                                        if (MasLifePlayers.ContainsKey(curr_player.id_in_stat))
                                        {
                                            MasLifePlayers[curr_player.id_in_stat] = masLife;
                                        }
                                        else
                                        {
                                            MasLifePlayers.Add(curr_player.id_in_stat, masLife);
                                        }
                                    }


                                    DeviceInfo curr_devevice = new DeviceInfo();
                                    curr_devevice.Serial = player_idfile;
                                    // An id above 100 is reduced to its remainder modulo 100. For
                                    // example, 305 - (3 * 100) = 5 and 200 becomes 0, while 100
                                    // itself stays 100 because the test is strict.
                                    int temp = Convert.ToInt32(id_in_stat.InnerText);
                                    if (temp > 100)
                                    {
                                        temp = temp - ((temp / 100) * 100);
                                    }
                                    curr_devevice.Id = temp;
                                    curr_devevice.is_ActiveInStat = 1;
                                    curr_devevice.Id_Team = id_team_file;


                                    curr_player.Device = curr_devevice;

                                }
                                catch (Exception exs) { debugstr = "Добавление игрока " + curr_player.id_in_stat; continue; }


                                // This is reached only when every field converted, because the
                                // catch above skips to the next player. The player is added to
                                // every team carrying the file's team id. If no team has it, the
                                // player is not stored, though its life points were already
                                // merged.
                                for (int tc = 0; tc < MassTeams.Count; tc++)
                                {
                                    TeamInfo team = MassTeams[tc] as TeamInfo;
                                    if (team.Id_team == id_team_file)
                                    {
                                        (MassTeams[tc] as TeamInfo).MassPlayers.Add(curr_player);
                                    }
                                }
                            }

                         }





                         // Progress is updated after each team's players and counts completed
                         // teams out of the total.
                         progress = teamcount / (double)(masteams.Count);
                    }//конец цикла по командам




                }
                catch (Exception exx)
                {
                    // Marks failure without leaving, so events are still read. The method returns
                    // -1 after them.
                    IsRun = -1;
                }


                //ПАРСИМ ИВЕНТЫ
                XmlElement EventNode = (XmlElement)xDoc.GetElementsByTagName("masevents")[0];
                // Collects every event element in the document, wherever it appears, and appends
                // each one in order.
                XmlNodeList EventList = xDoc.GetElementsByTagName("event");
                for (int eventcount = 0; eventcount < EventList.Count; eventcount++)
                {

                    // As with teams, each field is the first descendant with that name inside the
                    // event element.
                    XmlElement event_node = (XmlElement)xDoc.GetElementsByTagName("event")[eventcount];
                    XmlElement DTevent = (XmlElement)event_node.GetElementsByTagName("dtevent")[0];
                    XmlElement Hit = (XmlElement)event_node.GetElementsByTagName("hit")[0];
                    XmlElement HitToDeath = (XmlElement)event_node.GetElementsByTagName("hittodeath")[0];
                    XmlElement IdDevice = (XmlElement)event_node.GetElementsByTagName("iddevice")[0];
                    XmlElement IsShowEvent = (XmlElement)event_node.GetElementsByTagName("isshowevent")[0];
                    XmlElement Killer = (XmlElement)event_node.GetElementsByTagName("killer")[0];
                    XmlElement Message = (XmlElement)event_node.GetElementsByTagName("message")[0];
                    XmlElement NameGamer = (XmlElement)event_node.GetElementsByTagName("namegamer")[0];
                    XmlElement TypeEvent = (XmlElement)event_node.GetElementsByTagName("typeevent")[0];
                    // dop may be absent. Its presence selects both the tolerant date parsing and
                    // the seven-argument AddEvent call.
                    XmlElement dop_event = (XmlElement)event_node.GetElementsByTagName("dop")[0];

                    GameEvent currenetEvent = new GameEvent();
                    // DateTime.Parse uses the current culture. If it throws and the text has AM or
                    // PM, the text is split by hand as month/day/year h:m:s. An hour of 1 PM gives
                    // 1 % 12 + 12 = 13, 12 PM gives 12, and 12 AM gives 0. Text that fails both
                    // ways leaves DateTime.MinValue, and a badly shaped AM/PM string throws to the
                    // outer catch.
                    if (dop_event != null)
                    {
                        DateTime tempDTr = DateTime.MinValue;
                        try
                        {
                            tempDTr = DateTime.Parse(DTevent.InnerText);
                        }
                        catch (Exception exd)
                        {
                            if (DTevent.InnerText.Contains("PM") || DTevent.InnerText.Contains("AM"))
                            {
                                if (DTevent.InnerText.Contains("PM"))
                                {
                                    string[] temp_ss = DTevent.InnerText.Split(' ');
                                    string[] date=temp_ss[0].Split('/');
                                    string[] time=temp_ss[1].Split(':');
                                    tempDTr = new DateTime(Convert.ToInt32(date[2]), Convert.ToInt32(date[0]), Convert.ToInt32(date[1]), Convert.ToInt32(time[0]) % 12 + 12, Convert.ToInt32(time[1]), Convert.ToInt32(time[2]));
                                }
                                else
                                {
                                    string[] temp_ss = DTevent.InnerText.Split(' ');
                                    string[] date = temp_ss[0].Split('/');
                                    string[] time = temp_ss[1].Split(':');
                                    tempDTr = new DateTime(Convert.ToInt32(date[2]), Convert.ToInt32(date[0]), Convert.ToInt32(date[1]), Convert.ToInt32(time[0]) % 12, Convert.ToInt32(time[1]), Convert.ToInt32(time[2]));
                                }
                            }
                        }

                        currenetEvent.AddEvent(Convert.ToInt32(TypeEvent.InnerText), Convert.ToInt32(IdDevice.InnerText), NameGamer.InnerText, tempDTr, Message.InnerText, Convert.ToInt32(IsShowEvent.InnerText), dop_event.InnerText);
                    }
                    else
                    {
                        // Without dop there is no fallback. A timestamp that cannot be parsed
                        // throws to the outer catch, the method returns -1, and the remaining
                        // events are not appended.
                        DateTime tempDTr = DateTime.Parse(DTevent.InnerText);

                        currenetEvent.AddEvent(Convert.ToInt32(TypeEvent.InnerText), Convert.ToInt32(IdDevice.InnerText), NameGamer.InnerText, tempDTr, Message.InnerText, Convert.ToInt32(IsShowEvent.InnerText));
                    }

                    // Killer is set after AddEvent and must be integer text.
                    currenetEvent.Killer = Convert.ToInt32(Killer.InnerText);

                    // Events are appended without checking for entries already in the list, so
                    // loading the same file twice duplicates them.
                    AllEventsCalc.Add(currenetEvent);

                        // Progress now counts processed events out of the total, restarting from 0
                        // after the team phase.
                        progress = eventcount / (double)(EventList.Count);
                    
                }


                // Reached only when the events parsed without throwing. It reports the team-phase
                // failure recorded in IsRun.
                if (IsRun == -1)
                {//ошибка во время чтения файла одной из команд.
                   return -1;
                }

            }
            catch (Exception ex)
            {
                // Combines the last team index, player index and message into one diagnostic
                // string before returning -1.
                debugstr = m_team +" "+ m_player+" "+debugstr;
                return -1;
            }


            // Every phase completed without raising IsRun.
            return 1;
        }

        /// <summary>
        /// Tries three readings in turn: the current culture as written, then with '.' replaced by
        /// ',', then with ',' replaced by '.'. In a culture whose decimal separator is a comma,
        /// "37.5" fails the first attempt and is read as 37.5 on the second. It returns -1 when all
        /// three fail, which cannot be told apart from a genuine -1.
        /// </summary>
        double GetValFromText(string val)
        {
            double result = 0;
            try
            {
                result = Convert.ToDouble(val);
            }
            catch (Exception ss)
            {
                try
                {
                    result = Convert.ToDouble(val.Replace(".", ","));
                }
                catch (Exception sss)
                {
                    try
                    {
                        result = Convert.ToDouble(val.Replace(",", "."));
                    }
                    catch (Exception ssss)
                    {
                        // -1 doubles as the failure marker for callers such as the accuracy and
                        // life-point readers.
                        result =-1;
                    }
                }
            }

            return result;


        }





        /// <summary>
        /// генерация даты
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        string CreatePubDate(DateTime Date)
        {

            string DateString = Convert.ToString(Date);

            // The DayOfWeek enum name is English whatever the culture, and its first three letters
            // give the short form, for example "Mon".
            string Week = Convert.ToString(Date.DayOfWeek);
            Week = Week.Remove(3);
            Week = Week + ", ";
            // Day numbers below 10 are zero-padded, so day 5 becomes "05".
            if (Convert.ToString(Date.Day).Length < 2)
            {
                Week = Week + "0" + Convert.ToString(Date.Day);
            }
            else
            {
                Week = Week + Convert.ToString(Date.Day);
            }
            // The month comes from GetMounth as an English abbreviation.
            Week = Week + " " + GetMounth(Date.Month);

            // TimeOfDay prints as hh:mm:ss followed by a fractional part when there is one.
            // Cutting at 8 characters keeps hh:mm:ss; for example, "14:03:07.1234567" becomes
            // "14:03:07".
            string Day = Convert.ToString(Date.TimeOfDay);
            if (Day.Length > 8) { Day = Day.Remove(8); }
            Week = Week + " " + Day.Replace('.', ':');

            // The "zzz" format gives the local offset such as +03:00, and removing the colon
            // leaves +0300. The full result is day name, day, month, time and offset, with no
            // year.
            Week = Week + " " + Date.ToString("zzz", System.Globalization.CultureInfo.InvariantCulture).Replace(":", "");
            return Week;
        }
        /// <summary>
        /// Месяцы
        /// </summary>
        /// <param name="Mounth"></param>
        /// <returns></returns>
        string GetMounth(int Mounth)
        {
            // Months 1 to 12 map to English three-letter abbreviations, and any other number gives
            // an empty string.
            switch (Mounth)
            {
                case 1: { return "Jan"; }
                case 2: { return "Feb"; }
                case 3: { return "Mar"; }
                case 4: { return "Apr"; }
                case 5: { return "May"; }
                case 6: { return "Jun"; }
                case 7: { return "Jul"; }
                case 8: { return "Aug"; }
                case 9: { return "Sep"; }
                case 10: { return "Oct"; }
                case 11: { return "Nov"; }
                case 12: { return "Dec"; }
                default: { return ""; }
            }
        }

        /// <summary>
        /// переделываем в понятное время
        /// </summary>
        /// <param name="DateTimeCreate"></param>
        /// <returns></returns>
        string ConverTime(DateTime DateTimeCreate)
        {

            // Expects the current culture to print the day first as two digits, as in DD.MM.YYYY
            // followed by the time. The first two characters (the day) replace the year, those two
            // characters are removed, and the year is put in front. So DD.MM.YYYY T becomes .MM.DD
            // T and then YYYY.MM.DD T, and the dots then become dashes.
            String a = Convert.ToString(DateTimeCreate);
            String b = a.Substring(0, 2);
            a = a.Replace(Convert.ToString(DateTimeCreate.Year), b);
            a = a.Remove(0, 2);
            return (Convert.ToString(DateTimeCreate.Year) + a).Replace(".", "-");

        }

        /// <summary>
        /// приводим строку к транслиту
        /// </summary>
        /// <param name="Datastr"></param>
        /// <returns></returns>
        string Translit(String Datastr)
        {

            // Each letter is replaced in sequence, so multi-letter outputs such as "shh" for щ
            // appear in the result. Lowercase letters and quotes are handled first, then
            // uppercase.
            Datastr = Datastr.Replace("а", "a");
            Datastr = Datastr.Replace("б", "b");
            Datastr = Datastr.Replace("в", "v");
            Datastr = Datastr.Replace("г", "g");
            Datastr = Datastr.Replace("д", "d");
            Datastr = Datastr.Replace("е", "e");
            Datastr = Datastr.Replace("ё", "jo");
            Datastr = Datastr.Replace("ж", "zh");
            Datastr = Datastr.Replace("з", "z");
            Datastr = Datastr.Replace("и", "i");
            Datastr = Datastr.Replace("й", "j");
            Datastr = Datastr.Replace("к", "k");
            Datastr = Datastr.Replace("л", "l");
            Datastr = Datastr.Replace("м", "m");
            Datastr = Datastr.Replace("н", "n");
            Datastr = Datastr.Replace("о", "o");
            Datastr = Datastr.Replace("п", "p");
            Datastr = Datastr.Replace("р", "r");
            Datastr = Datastr.Replace("с", "s");
            Datastr = Datastr.Replace("т", "t");
            Datastr = Datastr.Replace("у", "u");
            Datastr = Datastr.Replace("ф", "f");
            Datastr = Datastr.Replace("х", "x");
            Datastr = Datastr.Replace("ц", "c");
            Datastr = Datastr.Replace("ч", "ch");
            Datastr = Datastr.Replace("ш", "sh");
            Datastr = Datastr.Replace("щ", "shh");
            // Lowercase hard and soft signs are dropped, while their uppercase forms further down
            // become an apostrophe.
            Datastr = Datastr.Replace("ъ", "");
            Datastr = Datastr.Replace("ы", "y");
            Datastr = Datastr.Replace("ь", "");
            Datastr = Datastr.Replace("э", "e");
            Datastr = Datastr.Replace("ю", "yu");
            Datastr = Datastr.Replace("я", "ya");
            Datastr = Datastr.Replace("«", "");
            Datastr = Datastr.Replace("»", "");
            Datastr = Datastr.Replace("—", "-");

            // Uppercase letters map to uppercase Latin, including multi-letter forms. For example,
            // Щука becomes SHHuka, since the lowercase letters were already converted above.
            Datastr = Datastr.Replace("А", "A");
            Datastr = Datastr.Replace("Б", "B");
            Datastr = Datastr.Replace("В", "V");
            Datastr = Datastr.Replace("Г", "G");
            Datastr = Datastr.Replace("Д", "D");
            Datastr = Datastr.Replace("Е", "E");
            Datastr = Datastr.Replace("Ё", "YO");
            Datastr = Datastr.Replace("Ж", "ZH");
            Datastr = Datastr.Replace("З", "Z");
            Datastr = Datastr.Replace("И", "I");
            Datastr = Datastr.Replace("Й", "J");
            Datastr = Datastr.Replace("К", "K");
            Datastr = Datastr.Replace("Л", "L");
            Datastr = Datastr.Replace("М", "M");
            Datastr = Datastr.Replace("Н", "N");
            Datastr = Datastr.Replace("О", "O");
            Datastr = Datastr.Replace("П", "P");
            Datastr = Datastr.Replace("Р", "R");
            Datastr = Datastr.Replace("С", "S");
            Datastr = Datastr.Replace("Т", "T");
            Datastr = Datastr.Replace("У", "U");
            Datastr = Datastr.Replace("Ф", "F");
            Datastr = Datastr.Replace("Х", "X");
            Datastr = Datastr.Replace("Ц", "C");
            Datastr = Datastr.Replace("Ч", "CH");
            Datastr = Datastr.Replace("Ш", "SH");
            Datastr = Datastr.Replace("Щ", "SHH");
            Datastr = Datastr.Replace("Ъ", "'");
            Datastr = Datastr.Replace("Ы", "Y");
            Datastr = Datastr.Replace("Ь", "'");
            Datastr = Datastr.Replace("Э", "E");
            Datastr = Datastr.Replace("Ю", "YU");
            Datastr = Datastr.Replace("Я", "YA");
            // Spaces become hyphens after all the letters are converted.
            Datastr = Datastr.Replace(" ", "-");

            Datastr = Datastr.Replace("Є", "YE");
            Datastr = Datastr.Replace("I", "I");
            Datastr = Datastr.Replace("Ѓ", "G");
            Datastr = Datastr.Replace("і", "і");
            // The numero sign becomes '#'. The remaining lines convert a few further Cyrillic
            // letters.
            Datastr = Datastr.Replace("№", "#");
            Datastr = Datastr.Replace("є", "ye");
            Datastr = Datastr.Replace("ѓ", "g");


            // Characters with no rule, including Latin letters and digits, pass through unchanged.
            return Datastr;
        }



    }


}
