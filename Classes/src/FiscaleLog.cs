/*
 * Keeps per-game statistics records (date, duration, event count, player count) as one
 * BinaryFormatter-serialized list in start_path\conf\hl\fl.bin. The constructor loads the file if
 * it exists. AddFiscaleElement reloads from disk, then either overwrites the record whose
 * date_game equals the given one or appends a new record, and rewrites the whole file. Records
 * match only by exact DateTime equality, so two games merge only when their dates are equal to the
 * tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Drawing.Imaging;



namespace Classes
{
    public class FiscaleLog
    {
        /// <summary>
        /// BinaryFormatter writes the whole list of these objects, so the type must be marked
        /// Serializable.
        /// </summary>
        [Serializable]
        public class FiscaleLogElement
        {
            public DateTime date_game;
            public int game_duration;//время игры
            public int total_number_of_game_events; //кол-во игровых событий
            public int total_number_of_players;//кол-во проведённых игроков
        }

        string start_path;
        string path_log = "";
        /// <summary>
        /// A load replaces this whole list. If the file is missing, the list keeps its current
        /// contents, which start empty.
        /// </summary>
        public List<FiscaleLogElement> flm = new List<FiscaleLogElement>();

        public FiscaleLog(string start_path_in)
        {
            start_path = start_path_in;
            path_log = start_path + "\\conf\\hl\\fl.bin";
            LoadFiscaleLog();
        }

        private void LoadFiscaleLog()
        {
            if (File.Exists(path_log) == false)
            {
                return;
            }
            Object o = GetObject(path_log);
            // If the file holds anything other than this list type, the cast throws.
            flm = (List<FiscaleLogElement>)o;
        }

        private void SaveFiscaleLog()
        {
            SetObject(path_log, flm);
        }



        private Object GetObject(string path)
        {
            Object res = null;
            if (File.Exists(path))
            {
                using (FileStream f = File.Open(path, FileMode.Open))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    res = bf.Deserialize(f);
                }
            }
            return res;
        }
        private void SetObject(string path, Object o)
        {
            using (FileStream f = File.Open(path, FileMode.Create))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(f, o);
            }
        }

        public void AddFiscaleElement(DateTime date_game, int game_duration, int total_number_of_game_events, int total_number_of_players)
        {
            // Reloading first picks up what other instances have written since construction, so
            // their records are not overwritten by a stale list.
            LoadFiscaleLog();
            for (int i=0;i<flm.Count;i++)
            {
                FiscaleLogElement flme = flm[i];
                // The first match wins and later duplicates are left as they are. Writing
                // date_game again just keeps the existing key.
                if (flme.date_game==date_game)
                {
                    flme.date_game = date_game;
                    flme.game_duration = game_duration;
                    flme.total_number_of_game_events = total_number_of_game_events;
                    flme.total_number_of_players = total_number_of_players;
                    SaveFiscaleLog();
                    return;
                }
            }
            //иначе
            FiscaleLogElement flme2 = new FiscaleLogElement();
            flme2.date_game = date_game;
            flme2.game_duration = game_duration;
            flme2.total_number_of_game_events = total_number_of_game_events;
            flme2.total_number_of_players = total_number_of_players;
            flm.Add(flme2);
            SaveFiscaleLog();
        }
    }
}
