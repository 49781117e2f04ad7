/*
 * Loads the translation table for the language named by the Language setting from
 * conf\<language>.lng, read as Windows-1251, and serves texts by key through GetOr, falling back
 * to the caller's text.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace Classes
{
    public class Language
    {
        public Hashtable LanguageBase;
        public string lang;
        public int trueload = 1;
        public Language()
        {
            LanguageBase = new Hashtable();
            // err records the last step reached, so the logged message shows where loading
            // stopped, such as "#4 - 7" for the eighth line.
            string err = "#1";
            try
            {
                Configuration conf = new Configuration();
                // A missing Language key makes ToString throw, which ends loading with trueload =
                // 0.
                lang = conf.MasConfig["Language"].ToString();
                err = "#2";
                string[] temp = System.IO.File.ReadAllLines(Application.StartupPath + "\\conf\\" + lang + ".lng", Encoding.GetEncoding(1251));
                err = "#3";
                string[] delimiter = { "; " };
                err = "#4";
                for (int i = 0; i < temp.Length; i++)
                {
                    err = "#4 - " + i;
                    if (!temp[i].StartsWith("//", StringComparison.Ordinal))
                    {
                        // "btn_ok; OK<br>Yes" yields key "btn_ok" and value "OK", a new line,
                        // "Yes"; parts after the second are ignored and the first duplicate wins.
                        string[] mas_temp = temp[i].Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                        if (mas_temp.Length >= 2 && !LanguageBase.ContainsKey(mas_temp[0]))
                            LanguageBase.Add(mas_temp[0], mas_temp[1].Replace("<br>", Environment.NewLine));//Добавление записи в хеш-таблицу
                    }
                }
            }
            catch (Exception errst)
            {
                trueload = 0;
                ErrorLog el_ = new ErrorLog();
                el_.startpath = Application.StartupPath;
                el_.AddError("Ошибка LoadConf", "", errst.Message+" "+err);
            }
        }

        //текст по ключу или, если язык не загружен или ключа нет, переданный текст
        public string GetOr(string key, string text)
        {
            if (trueload == 1 && LanguageBase[key] != null)
                return LanguageBase[key] as string;
            return text;
        }
    }
}
