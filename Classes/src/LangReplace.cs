/*
 * Translates known Russian user messages into English by substring replacement. This happens only
 * when the Language object has trueload == 1 and lang == "en"; otherwise the text comes back
 * unchanged.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Drawing.Imaging;


namespace Classes
{
    public class LangReplace
    {
        /// <summary>
        /// Only the reference is kept, so later changes to trueload or lang take effect on the next
        /// call.
        /// </summary>
        Language lang;
        public LangReplace(Language lang_in)
        {
            lang = lang_in;
        }

        /// <summary>
        /// Each Replace works on the output of the previous one, so the order matters. A longer
        /// phrase must come before any shorter phrase it contains, or the shorter match would break
        /// it first.
        /// </summary>
        public string replace(string text)
        {
            string res = text;

            if (lang.trueload == 1)
            {
                if (lang.lang == "en")
                {
                    // Matching is exact and case-sensitive. A message that differs by a single
                    // character or punctuation mark is not translated by its full phrase; only the
                    // final catch-all applies to it.
                    res = res.Replace("Ошибка C-71. Возможно, результаты игры в формате xml не сохранены", "C-71 Error. Perhaps, the game results in xml format is not saved");
                    res = res.Replace("Ошибка C-28. Возможно, результаты игры не сохранены!", "C-28 Error. Perhaps the game results are not saved!");
                    res = res.Replace("Не удалось загрузить шаблоны игр. Проверьте правильность файлов и директорий в соответствии с инструкцией.", "Unable to load game templates. Verify that the files and directories in accordance with the instructions.");
                    res = res.Replace("Не загружена конфигурация wi-fi. Проверьте файл wifi-config.txt", "No configuration is loaded wi-fi. Check the wifi-config.txt file");
                    res = res.Replace("Непредвиденная ошибка проверки диапазонов команд", "Unexpected teams ranges validation error");
                    res = res.Replace("Ошибка выбора логотипа клуба", "Error selecting the club logo");
                    res = res.Replace("Ошибка сохранения логотипа лазертаг клуба", "Error saving laser tag club logo");
                    res = res.Replace("Ошибка сохранения информации о лазертаг клубе", "Failed to save information about the laser tag club");
                    res = res.Replace("Нельзя подвести итоги при наличии двух одинаковых id", "It is impossible to sum up in the presence of two identical id");
                    res = res.Replace("Ошибка C-28. Возможно, результаты игры не сохранены!", "C-28 Error. Perhaps the game results are not saved!");
                    res = res.Replace("Ошибка записи мульти-шаблона", "Error recording multi-template");
                    res = res.Replace("Ошибка в процессе изменения ID радиобазы", "Error in the process of changing the ID radio bases");
                    res = res.Replace("Непредвиденная ошибка сохранения шаблона", "Unexpected Error saving template");
                    res = res.Replace("Ошибка привязки. Попробуйте ещё раз!", "Error binding. Try again!");
                    res = res.Replace("Повторить групповую запись?", "Repeat writing group?");
                    res = res.Replace("Ошибка проверки группировки. Рекомендуется произвести полную разгруппировку через главное меню.", "Error checking groups. It is recommended to perform a full ungrouping the main menu.");
                    // This catch-all runs last and turns any remaining occurrence of the Russian
                    // word for error into "Error". That includes occurrences inside messages that
                    // have no full translation. Moving this line higher would break every
                    // full-phrase match above that contains the word.
                    res = res.Replace("Ошибка", "Error");
                }
            }

            return res;
        }
    }
}
