/*
 * Puts one record at the top of the text log startpath\Logs\errors.txt on each call, so the newest
 * error always comes first. A record is the error text, the two values with line breaks turned
 * into spaces, and a day.month.year_hour.minute.second stamp, all joined with '#'.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Drawing.Imaging;



namespace Classes
{
    public class ErrorLog
    {
        public string startpath = "";
        public ErrorLog()
        {
            
        }
        public void AddError(string text_error, string val1, string val2)
        {
            try
            {
                string filecfg = "";
                // If startpath is empty, filecfg stays empty, File.Exists returns false and
                // WriteAllLines throws; the catch swallows that, so nothing is logged.
                if (startpath!="")
                {
                    filecfg = startpath + "\\Logs\\errors.txt";
                }
                string[] mas1 = new string[0];
                if (File.Exists(filecfg))
                {
                    mas1 = File.ReadAllLines(filecfg, Encoding.UTF8);
                }

                System.Collections.ArrayList al = new System.Collections.ArrayList();

                // A null val1 or val2 throws here and is swallowed. Stamp parts are not
                // zero-padded, so minute 7 is written as 7.
                al.Add(text_error + "#" + val1.Replace(Environment.NewLine, " ") + "#" + val2.Replace(Environment.NewLine, " ") + "#" + DateTime.Now.Day + "." + DateTime.Now.Month + "." + DateTime.Now.Year + "_" + DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second);

                for (int i = 0; i < mas1.Length; i++)
                {
                    al.Add(mas1[i]);
                }
                string[] massave = new string[al.Count];
                for (int i=0;i<al.Count;i++)
                {
                    massave[i] = al[i].ToString();
                }
                // The whole file is rewritten on every call, so each write costs more as the log
                // grows.
                File.WriteAllLines(filecfg, massave);
                
            }
            catch (Exception e)
            {

            }

        }
    }
}
