/*
 * Holds the settings from conf\conf.ini in the startup folder, one key and value per line
 * separated by a space, read and written as UTF-8. LoadConf parses the file into MasConfig, keyed
 * by the first word, and masconfig, indexed by line. Both WriteConfParam overloads rewrite the
 * whole file and then call LoadConf to rebuild them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Collections;


namespace Classes
{
    public class Configuration
    {
        /// <summary>
        /// Second word of each file line at the same index; lines without a space leave null here.
        /// </summary>
        public string[] masconfig;
        //запись в файл конфигурации конкретного значения
        public int WriteConfParam(int index, string value)
        {
            try
            {
                string[] MasLines = null;
                string[] MasWordInLine = null;

                MasLines = System.IO.File.ReadAllLines(Application.StartupPath + "\\conf\\conf.ini", Encoding.UTF8);

                // A line without a space splits into one word, so index 1 throws and -1 is
                // returned, as happens for an index past the last line.
                MasWordInLine = MasLines[index].Split(' ');
                MasWordInLine[1] = value;
                // Extra words are dropped: "Sound on 2" with value "off" becomes "Sound off".
                MasLines[index] = MasWordInLine[0] + " " + MasWordInLine[1];

                System.IO.File.WriteAllLines(Application.StartupPath + "\\conf\\conf.ini", MasLines, Encoding.UTF8);

                LoadConf();
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        //запись в файл конфигурации конкретного значения по ключу
        public int WriteConfParam(string key, string value)
        {
            try
            {
                string[] MasLines = null;

                MasLines = System.IO.File.ReadAllLines(Application.StartupPath + "\\conf\\conf.ini", Encoding.UTF8);

                if (MasConfig.ContainsKey(key))
                {
                    MasConfig[key] = value;
                }

                string[] MasTemp = new string[MasLines.Length];

                for (int i = 0; i < MasLines.Length; i++)
                {
                    string[] MasWordInLine = MasLines[i].Split(' ');
                    // Every line whose first word equals key is replaced; with no match the file
                    // is written back unchanged and no key is added.
                    MasTemp[i] = MasWordInLine[0] == key ? key + " " + value : MasLines[i];
                }

                System.IO.File.WriteAllLines(Application.StartupPath + "\\conf\\conf.ini", MasTemp, Encoding.UTF8);

                LoadConf();
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// список с параметрами конфигурации
        /// </summary>
        public SortedList MasConfig = new SortedList();

        public Configuration()
        {
            // LoadConf logs its own failures, so a missing file leaves MasConfig empty instead of
            // failing construction.
            try
            {
                LoadConf();
            }
            catch (Exception)
            {
            }
        }

        //загрузка конфигурации и запись ее в список
        private void LoadConf()
        {
            try
            {
                string[] MasLinesConf = System.IO.File.ReadAllLines(Application.StartupPath + "\\conf\\conf.ini", Encoding.UTF8);
                masconfig = new string[MasLinesConf.Length];
                MasConfig.Clear();
                for (int i = 0; i < MasLinesConf.Length; i++)
                {
                    string[] mas_str = MasLinesConf[i].Split(' ');
                    if (mas_str.Length < 2)
                        continue;
                    masconfig[i] = mas_str[1];
                    // For a repeated key the first line wins in MasConfig.
                    if (!MasConfig.ContainsKey(mas_str[0]))
                        MasConfig.Add(mas_str[0], mas_str[1]);//Добавление записи в хеш-таблицу   
                }
            }
            catch (Exception errst)
            {
                ErrorLog el_ = new ErrorLog();
                el_.startpath = Application.StartupPath;
                el_.AddError("Ошибка LoadConf", "", errst.Message);
            }
        }
    }
}
