/*
 * Covers part of the main game form: keeping the four radio base band selectors on different
 * bands, clearing the event log, reconfiguring option devices, and running a local statistics web
 * server. The band selectors share the is_load flag with their Click handlers. That flag decides
 * whether a SelectedIndexChanged event is acted on or swallowed. Before the server's start batch
 * is run, CheckAndStartReplace copies PHP pages into its htdocs folder and creates the data files
 * that the pages and the form exchange, and WriteStatTableInFile later overwrites stat.data.
 * InitWebServerStat registers the game with a remote statistics service and keeps the returned ids
 * on InteractionServers_g.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using Classes;
namespace RalvoTra
{
  public partial class GameForm : Form
  {
    /// <summary>
    /// Handles a change on the second band selector, which belongs to MyTranslators[1]. A change is
    /// rejected if another visible, enabled selector already shows the same band. Otherwise it is
    /// passed to ChangeDRadiobase.
    /// </summary>
    private void toolStripComboBox_radiobaseD2_SelectedIndexChanged(object sender, EventArgs e)
    {
      try{
     // is_load works as a one-shot gate. When it is 0 the event only re-arms it and exits. When it
     // is 1 it is cleared and the change is processed. The Click handlers set it to 1, so a change
     // the user picks gets through. The reverting assignment below fires this handler again with
     // is_load at 0, and that nested call is swallowed.
     if (this.is_load == 0)
        {
          this.is_load = 1;
          return;
        }
        this.is_load = 0;
        // t stays -1 when no device sits in this slot, and the whole check is then skipped.
        int t = -1;
        if(this.MyTranslators[1]!=null)
        {
          // The device's current band is both the value to revert to and the old band passed to
          // ChangeDRadiobase.
          t = this.MyTranslators[1].FrequencyBand;
          int cs = 0;
          // Hidden or disabled selectors take no part in the check. For example, if the first
          // selector shows index 2 and this one is changed to 2, cs becomes 1 and this selector
          // goes back to the device's band.
          if (this.toolStripComboBox_radiobaseD.Enabled && this.toolStripComboBox_radiobaseD.Visible && this.toolStripComboBox_radiobaseD.SelectedIndex == this.toolStripComboBox_radiobaseD2.SelectedIndex) { cs=1; }
          if (this.toolStripComboBox_radiobaseD3.Enabled && this.toolStripComboBox_radiobaseD3.Visible && this.toolStripComboBox_radiobaseD3.SelectedIndex == this.toolStripComboBox_radiobaseD2.SelectedIndex) { cs = 1; }
          if (this.toolStripComboBox_radiobaseD4.Enabled && this.toolStripComboBox_radiobaseD4.Visible && this.toolStripComboBox_radiobaseD4.SelectedIndex == this.toolStripComboBox_radiobaseD2.SelectedIndex) { cs = 1; }
          if (cs == 1)
          {
            this.toolStripComboBox_radiobaseD2.SelectedIndex = t;
            string hi = "";
            string caption = "";
            // When trueload is 1 the message comes from the loaded language table. Otherwise
            // built-in Russian text is used.
            if (LangConf.trueload == 1)
            {
              hi = LangConf.LanguageBase["MBS1"] as string;
              caption = LangConf.LanguageBase["MBS2"] as string;
            }
            else
            {
              hi = "В режиме нескольких радиобаз каждая из них должна быть на отдельном диапазоне!";
              caption = "Недопустимое действие";
            }
            DialogResult dr0 = System.Windows.Forms.MessageBox.Show(hi, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
          }
          // Arguments are the slot index, the previous band and the newly selected index.
          this.ChangeDRadiobase(1, t, this.toolStripComboBox_radiobaseD2.SelectedIndex);
        }
      }
      catch (Exception ex65)
      {
        // Any exception ends in a generic error box. The code differs per selector (C-75, C-76,
        // C-77), which shows which one failed.
        LangReplace rep66 = new LangReplace(LangConf);
        MessageBox.Show(rep66.replace("Ошибка C-75"), rep66.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Works like the second selector's handler but for slot 2, checking against the first, second
    /// and fourth selectors.
    /// </summary>
    private void toolStripComboBox_radiobaseD3_SelectedIndexChanged(object sender, EventArgs e)
    {
      try{
      if (this.is_load == 0)
      {
        is_load = 1;
        return;
      }
      is_load = 0;
      int t = -1;
      if(this.MyTranslators[2]!=null)
      {
      t = this.MyTranslators[2].FrequencyBand;
      int cs = 0;
      if (this.toolStripComboBox_radiobaseD.Enabled && this.toolStripComboBox_radiobaseD.Visible && this.toolStripComboBox_radiobaseD.SelectedIndex == this.toolStripComboBox_radiobaseD3.SelectedIndex) { cs = 1; }
      if (this.toolStripComboBox_radiobaseD2.Enabled && this.toolStripComboBox_radiobaseD2.Visible && this.toolStripComboBox_radiobaseD2.SelectedIndex == this.toolStripComboBox_radiobaseD3.SelectedIndex) { cs = 1; }
      if (this.toolStripComboBox_radiobaseD4.Enabled && this.toolStripComboBox_radiobaseD4.Visible && this.toolStripComboBox_radiobaseD4.SelectedIndex == this.toolStripComboBox_radiobaseD3.SelectedIndex) { cs = 1; }
      if (cs == 1)
      {
        this.toolStripComboBox_radiobaseD3.SelectedIndex = t;
        string hi = "";
        string caption = "";
        if (LangConf.trueload == 1)
        {
          hi = LangConf.LanguageBase["MBS1"] as string;
          caption = LangConf.LanguageBase["MBS2"] as string;
        }
        else
        {
          hi = "В режиме нескольких радиобаз каждая из них должна быть на отдельном диапазоне!";
          caption = "Недопустимое действие";
        }
        DialogResult dr0 = System.Windows.Forms.MessageBox.Show(hi, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      ChangeDRadiobase(2, t, this.toolStripComboBox_radiobaseD3.SelectedIndex);
      }
      }
      catch (Exception ex65)
      {
        LangReplace rep66 = new LangReplace(LangConf);
        MessageBox.Show(rep66.replace("Ошибка C-76"), rep66.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Works like the second selector's handler but for slot 3, checking against the first three
    /// selectors.
    /// </summary>
    private void toolStripComboBox_radiobaseD4_SelectedIndexChanged(object sender, EventArgs e)
    {
      try{
      if (this.is_load == 0)
      {
        this.is_load = 1;
        return;
      }
      this.is_load = 0;
      int t = -1;
      if(this.MyTranslators[3]!=null)
      {
      t = this.MyTranslators[3].FrequencyBand;
      int cs = 0;
      if (this.toolStripComboBox_radiobaseD.Enabled && this.toolStripComboBox_radiobaseD.Visible && this.toolStripComboBox_radiobaseD.SelectedIndex == this.toolStripComboBox_radiobaseD4.SelectedIndex) { cs = 1; }
      if (this.toolStripComboBox_radiobaseD2.Enabled && this.toolStripComboBox_radiobaseD2.Visible && this.toolStripComboBox_radiobaseD2.SelectedIndex == this.toolStripComboBox_radiobaseD4.SelectedIndex) { cs = 1; }
      if (this.toolStripComboBox_radiobaseD3.Enabled && this.toolStripComboBox_radiobaseD3.Visible && this.toolStripComboBox_radiobaseD3.SelectedIndex == this.toolStripComboBox_radiobaseD4.SelectedIndex) { cs = 1; }
      if (cs == 1)
      {
        this.toolStripComboBox_radiobaseD4.SelectedIndex = t;
        string hi = "";
        string caption = "";
        if (LangConf.trueload == 1)
        {
          hi = LangConf.LanguageBase["MBS1"] as string;
          caption = LangConf.LanguageBase["MBS2"] as string;
        }
        else
        {
          hi = "В режиме нескольких радиобаз каждая из них должна быть на отдельном диапазоне!";
          caption = "Недопустимое действие";
        }
        DialogResult dr0 = System.Windows.Forms.MessageBox.Show(hi, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      ChangeDRadiobase(3, t, this.toolStripComboBox_radiobaseD4.SelectedIndex);
      }
      }
      catch (Exception ex65)
      {
        LangReplace rep66 = new LangReplace(LangConf);
        MessageBox.Show(rep66.replace("Ошибка C-77"), rep66.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
    /// <summary>
    /// Each Click arms is_load, so the next SelectedIndexChanged on any selector is processed
    /// rather than swallowed.
    /// </summary>
    private void toolStripComboBox_radiobaseD_Click(object sender, EventArgs e)
    {
      is_load = 1;
    }

    private void toolStripComboBox_radiobaseD2_Click(object sender, EventArgs e)
    {
      is_load = 1;
    }

    private void toolStripComboBox_radiobaseD3_Click(object sender, EventArgs e)
    {
      is_load = 1;
    }

    private void toolStripComboBox_radiobaseD4_Click(object sender, EventArgs e)
    {
      is_load = 1;
    }
    /// <summary>
    /// Asks for confirmation first. Answering No returns before ClearEvents runs.
    /// </summary>
    private void ClearLogEvents_ToolStripMenuItem_Click(object sender, EventArgs e)
    {
      string[] dr = new string[2];
      if (LangConf.trueload == 1)
      {
        dr[0] = LangConf.LanguageBase["ClearLogEvents_messagebox1"] as string;
        dr[1] = LangConf.LanguageBase["messagebox_fg2"] as string;
      }
      else
      {
        dr[0] = "Вы уверены, что хотите стереть весь лог событий? Это не затронет игровую таблицу.";
        dr[1] = "Подтверждение";
      }
      DialogResult dr0 = System.Windows.Forms.MessageBox.Show(dr[0], dr[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      if (dr0 == DialogResult.No) { return; }
      this.ClearEvents();
    }
    private void label_nametype_Click(object sender, EventArgs e)
    {
      // Opens the action menu at the cursor's screen position, so it appears where the label was
      // clicked.
      int dr = System.Windows.Forms.Cursor.Position.X;
      int dr1 = System.Windows.Forms.Cursor.Position.Y;
      Point point0=new Point(dr,dr1);
      contextMenuStrip_Action.Show(point0);
    }
    /// <summary>
    /// Closes the serial ports before opening the device option form. In multi-base mode it also
    /// records each slot's band. In single mode band stays all zeros. The form is modeless, so the
    /// menu stays disabled until the close handler re-enables it.
    /// </summary>
    private void ConfDopToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        int[] band = new int[4];
        if (this.typereading == 0)
        {
          if (this.MyTranslator.ComPort != null && this.MyTranslator.ComPort.IsOpen)
          { this.MyTranslator.ComPort.Close(); }
        }
        else
        {
          for (int i = 0; i < 4; i++)
          {
            if (this.MyTranslators[i] != null)
            {
              band[i] = this.MyTranslators[i].FrequencyBand;
              if (this.MyTranslators[i].ComPort != null && this.MyTranslators[i].ComPort.IsOpen)
              { this.MyTranslators[i].ComPort.Close(); }
            }
          }

        }
        this.EnableMenu(false);
        RenveRio.ConfOptionDeviceForm ConfOptionDeviceFormO = new RenveRio.ConfOptionDeviceForm();
        // The lambda captures the band snapshot, so the close handler can compare against the
        // bands from before configuration.
        ConfOptionDeviceFormO.FormClosed += (s, args) => ConfDopToolStripMenuItem_Closed(band);
        ConfOptionDeviceFormO.Show();
      }
      catch (Exception ex0)
      {
        LangReplace rep1 = new LangReplace(this.LangConf);
        MessageBox.Show(rep1.replace("Ошибка C-17-2"), rep1.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
    /// <summary>
    /// Runs when the option form closes. It closes any open ports, finds the devices again, and in
    /// multi-base mode offers a full device refresh if a band has changed.
    /// </summary>
    private void ConfDopToolStripMenuItem_Closed(int[] band)
    {
      try
      {
        if (this.typereading == 0)
        {
          if (this.MyTranslator.ComPort != null && this.MyTranslator.ComPort.IsOpen)
          { this.MyTranslator.ComPort.Close(); }
        }
        else
        {
          for (int i = 0; i < 4; i++)
          {
            if (this.MyTranslators[i] != null)
            {
              if (this.MyTranslators[i].ComPort != null && this.MyTranslators[i].ComPort.IsOpen)
              { this.MyTranslators[i].ComPort.Close(); }
            }
          }
        }
        // Single mode uses the parameterless FindTranslator. Multi-base mode calls
        // FindTranslator(1) and then compares bands.
        if (this.typereading == 0)
        { this.FindTranslator(); }
        else
        {
          this.FindTranslator(1);
          int vss = 0;
          // vss becomes 1 on the first slot whose band differs from the snapshot, or whose band
          // read throws. For example, a slot that was band 2 and now reports 3 triggers the
          // prompt.
          for (int i = 0; i < 4; i++)
          {
            if (this.MyTranslators[i] != null)
            {
              try
              {
                if (this.MyTranslators[i].FrequencyBand != band[i])
                {
                  vss = 1;
                  break;
                }
              }
              catch (Exception)
              {
                vss = 1;
                break;
              }
            }
          }
          if (vss == 1)
          {
            DialogResult dialogResult;
            if (this.LangConf.trueload == 1)
            {
              dialogResult = System.Windows.Forms.MessageBox.Show(this.LangConf.LanguageBase["urbidnosu"] as string, this.LangConf.LanguageBase["messagebox_fg2"] as string, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            }
            else
            {
              dialogResult = System.Windows.Forms.MessageBox.Show("Скорее всего у радиобаз были изменены диапазоны. Необходимо полностью обновить список устройств. Обновить?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            }
            if (dialogResult == DialogResult.Yes)
            {
              // The full device list is rebuilt only when the user agrees.
              GetDevices();
            }
          }
        }
        try
        {
          // Reloads option device names from optiondev.dat, where each line is key|value. A line
          // without '|', or a repeated key, throws. The empty catch then leaves only the entries
          // added before that line.
          OptionDeviceNames = new SortedList();
          foreach (string line in File.ReadAllLines(Application.StartupPath + "\\conf\\names\\optiondev.dat"))
          {
            string[] getm = line.Split('|');
            OptionDeviceNames.Add(getm[0], getm[1]);
          }
        }
        catch (Exception)
        {
        }
        this.EnableMenu(true);
      }
      catch (Exception ex0)
      {
        LangReplace rep1 = new LangReplace(this.LangConf);
        MessageBox.Show(rep1.replace("Ошибка C-17-2"), rep1.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
    /// <summary>
    /// Rebuilds ConfWiFi from wifi-config.txt. Each line is split on spaces and its second token is
    /// kept, so "key value" stores "value". A line with no space throws, and the error box then
    /// appears while the entries read so far stay in the list.
    /// </summary>
    void LoadConfWiFi()
    {
      try
      {
        ConfWiFi = new ArrayList();
        string[] dr = File.ReadAllLines(Application.StartupPath + "\\conf\\dopconf\\wifi-config.txt", Encoding.UTF8);
        foreach (string line in dr)
        {
          string[] gl = line.Split(' ');
          ConfWiFi.Add(gl[1]);
        }
      }
      catch (Exception)
      {
        LangReplace rep0 = new LangReplace(LangConf);
        MessageBox.Show(rep0.replace("Не загружена конфигурация wi-fi. Проверьте файл wifi-config.txt"), rep0.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
    /// <summary>
    /// An is_start of 1 starts the local server and any other value stops it. Both paths pick the
    /// batch file from xampp_dir when it is set, otherwise from the xampp folder under the
    /// application directory.
    /// </summary>
    private void StartOrStopWFserver(int is_start)
    {
      if (is_start == 1)
      {
        // The pages and the Wi-Fi configuration are prepared before the batch file is checked, so
        // they run even when the server turns out to be missing.
        this.CheckAndStartReplace();
        this.LoadConfWiFi();
        string getp = "";
        if (xampp_dir.Length > 0)
        {
          // xampp_dir is used as a plain prefix, so it must end with a path separator.
          getp = xampp_dir + "apache_start.bat";
        }
        else
        {
          string dir_now = Application.StartupPath;
          getp = dir_now + "/xampp/apache_start.bat";
        }
        if (File.Exists(getp) == false)
        {
          // Only ru, en, es and ko get a message. Any other language returns silently.
          switch (this.LangConf.lang)
          {
            case "ru":
              {
                MessageBox.Show("Сервер либо не установлен, либо путь к нему прописан неверно.", "Сервер не обнаружен", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                break;
              }
            case "en":
              {
                MessageBox.Show("The server is either not installed, or the path to it is not registered correctly.", "Server not detected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                break;
              }
            case "es":
              {
                MessageBox.Show("The server is either not installed, or the path to it is not registered correctly.", "Server not detected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                break;
              }
            case "ko":
              {
                MessageBox.Show("The server is either not installed, or the path to it is not registered correctly.", "Server not detected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                break;
              }
          }
          return;
        }

        Process[] dr = Process.GetProcessesByName("xampp_start");
        Process[] py = Process.GetProcessesByName("xampp_stop");
        // If the start process is still running, the user may stop the server instead. Answering
        // No falls through without a new launch, but the IP display and the timer are still set
        // up.
        if (dr.Length != 0)
        {
          DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("Сервер статистики уже запущен. Остановить?", "Сервер запущен", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
          if (dialogResult == DialogResult.Yes)
          {
            this.StartOrStopWFserver(0);
            return;
          }
        }
        if (dr.Length == 0 && py.Length == 0)
        {
          // The start batch is launched only when neither the start nor the stop process is
          // running, which avoids overlapping runs.
          Process workProcess = new Process();
          workProcess.StartInfo.FileName = getp;
          workProcess.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
          workProcess.Start();
        }
        // Shows the machine's address, marks the server as running and starts timer_wificommands.
        this.ShowIPaddress();
        is_server_work = 1;
        timer_wificommands.Enabled = true;
        timer_wificommands.Start();
        return;
      }
      // The stop path halts timer_wificommands before checking for the batch file. If the file is
      // missing, is_server_work keeps its old value.
      timer_wificommands.Stop();
      timer_wificommands.Enabled = false;
      string getm = "";
      if (xampp_dir.Length > 0)
      {
        getm = xampp_dir + "apache_stop.bat";
      }
      else
      {
        string dir_now = Application.StartupPath;
        getm = dir_now + "/xampp/apache_stop.bat";
      }
      if (File.Exists(getm) == false)
      {
        switch (this.LangConf.lang)
        {
          case "ru":
            {
              MessageBox.Show("Сервер либо не установлен, либо путь к нему прописан неверно.", "Сервер не обнаружен", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              break;
            }
          case "en":
            {
              MessageBox.Show("The server is either not installed, or the path to it is not registered correctly.", "Server not detected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              break;
            }
          case "es":
            {
              MessageBox.Show("The server is either not installed, or the path to it is not registered correctly.", "Server not detected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              break;
            }
          case "ko":
            {
              MessageBox.Show("The server is either not installed, or the path to it is not registered correctly.", "Server not detected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              break;
            }
        }
        return;
      }
      // The stop batch is launched only if a stop process isn't already running.
      Process[] dr1 = Process.GetProcessesByName("xampp_stop");
      if (dr1.Length == 0)
      {
        Process workProcess = new Process();
        workProcess.StartInfo.FileName = getm;
        workProcess.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
        workProcess.Start();
      }
      this.ShowServerStop();
      is_server_work = 0;
    }
    /// <summary>
    /// Registers this game with the statistics service. It sends the stored program id, an MD5 of
    /// the Wi-Fi password file and the data types as JSON, then stores the ids the service returns.
    /// </summary>
    void InitWebServerStat()
    {
      string data_str = "";

      var ipo = new Classes.TehPO.WebStId();
      int id_po = ipo.GetId(Application.StartupPath + "\\conf\\swti\\ipo.bin");
      string hash_pass = File.ReadAllText(Application.StartupPath + "\\conf\\dopconf\\wifi-pass.txt", Encoding.UTF8);

      InteractionWithServers psInt = new InteractionWithServers();
      SortedList data = psInt.GetTypesData();
      object[] retArrObj = new object[data.Count];
      // Each entry from GetTypesData becomes an eight-element array: key, read-only flag, start,
      // finish, name, type, a serialized list and index.
      for (int i = 0; i < data.Count; i++)
      {
        var ad = data.GetByIndex(i) as InteractionWithServers.DataT;
        String keyg = data.GetKey(i).ToString();
        string serdr = "";
        if ((object[])ad.list != null)
        {
          for (int i1 = 0; i1 < ((object[])ad.list).Length; i1++)
          {
            // Each list item is a pair joined as "a|b" and followed by "#". Two pairs {x,1} and
            // {y,2} give "x|1#y|2#".
            object[] sef = (((object[])ad.list)[i1] as object[]);
            serdr += sef[0] + "|" + sef[1];
            if (i1 < ((object[])ad.list).Length) { serdr += "#"; }
          }
        }
        retArrObj[i] = new object[8] { keyg, ad.is_readonly, ad.start, ad.finish, ad.name, ad.type, serdr, ad.index };
      }
      string str8 = psInt.ConvertToJsonO(retArrObj);
      int is_start_game = 0;
      if (this.Run) { is_start_game = 1; }
      // The POST body carries act=0, idpo, the hash, pd with the JSON and isstartgame, which is 1
      // while Run is true.
      data_str = "act=0&idpo=" + id_po.ToString() + "&hash=" + GetMd5Hash(MD5.Create(), hash_pass) + "&pd=" + str8 + "&isstartgame=" + is_start_game.ToString();
      string resp_server = this.InteractionServers_g.PostQueryOnServer(data_str);
      // A reply of "-2" means no connection. uniq_id_game is then set to -2, which lets a click on
      // the label retry.
      if (resp_server == "-2")
      {
        System.Windows.Forms.MessageBox.Show("Нет связи с сервером. Проверьте интернет-соединение.");
        this.label_serverinfo.Text = "Нажмите здесь для перепроверки соединения";
        this.InteractionServers_g.uniq_id_game = -2;
        return;
      }
      // Otherwise the reply is split on '#'. Fields 1, 2 and 3 are the program id, the numeric
      // game id and the game id string. Field 0 isn't used.
      string[] ret = resp_server.Split('#');
      int id_po_n = Convert.ToInt32(ret[1]);
      int uniq_id_game = Convert.ToInt32(ret[2]);
      this.InteractionServers_g.uniq_id_game = uniq_id_game;
      string id_game = ret[3];
      this.InteractionServers_g.id_game = id_game;
      // The program id is saved only the first time, when the local id was 0 and the service
      // returned a positive one.
      if (id_po == 0 && id_po_n > 0)
      {
        ipo.SetId(Application.StartupPath + "\\conf\\swti\\ipo.bin", id_po_n);
      }
      this.timer_wificommands.Enabled = true;
      this.timer_wificommands.Start();
      // The label shows the statistics address followed by the game id string.
      this.label_serverinfo.Text = "http://stats.example/game/ " + this.InteractionServers_g.id_game;
    }
    /// <summary>
    /// Returns the MD5 of the UTF-8 bytes of input as lowercase hexadecimal, always 32 characters
    /// for the 16-byte digest.
    /// </summary>
    static string GetMd5Hash(MD5 md5Hash, string input)
    {

      // Convert the input string to a byte array and compute the hash.
      byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

      // Create a new Stringbuilder to collect the bytes
      // and create a string.
      StringBuilder sBuilder = new StringBuilder();
      // Loop through each byte of the hashed data 
      // and format each one as a hexadecimal string.
      for (int i = 0; i < data.Length; i++)
      {
        // "x2" keeps the leading zero, so the byte 10 becomes "0a" and every byte adds exactly two
        // characters.
        sBuilder.Append(data[i].ToString("x2"));
      }

      // Return the hexadecimal string.
      return sBuilder.ToString();
    }
    /// <summary>
    /// Fills up to ten slots with the host's addresses in the order DNS lists them. Unused slots
    /// stay null.
    /// </summary>
    private string[] GetLocalIP()
    {
      string[] ret = new string[10];
      string strHostName = System.Net.Dns.GetHostName();
      System.Net.IPHostEntry ipEntry = System.Net.Dns.GetHostByName(strHostName);
      int i = 0;
      foreach (System.Net.IPAddress ipAddress in ipEntry.AddressList)
      {
        ret[i] = ipAddress.ToString();
        i++;
      }
      return ret;
    }
    /// <summary>
    /// Shows the first resolved address in a larger black font, for the address players type to
    /// reach the local server.
    /// </summary>
    private void ShowIPaddress()
    {
      string[] ip = this.GetLocalIP();
      string ipaddr = ip[0];
      label_serverinfo.Text = ipaddr;
      label_serverinfo.Width = 150;
      label_serverinfo.Height = 30;
      label_serverinfo.ForeColor = Color.Black;
      label_serverinfo.Font = new Font("Arial", (float)14);
      label_serverinfo.Padding = new Padding(3);
    }
    /// <summary>
    /// Greys out the label to show that the server is stopped.
    /// </summary>
    private void ShowServerStop()
    {
      label_serverinfo.Text = "Сервер не запущен";
      label_serverinfo.BackColor = Color.DarkGray;
      label_serverinfo.ForeColor = Color.Gray;
      label_serverinfo.Width = 150;
      label_serverinfo.Height = 30;
      label_serverinfo.Font = new Font("Arial", (float)10);
      label_serverinfo.Padding = new Padding(3);
    }

    /// <summary>
    /// A click retries registration only after a failed connection has left uniq_id_game at -2.
    /// </summary>
    private void label_serverinfo_Click(object sender, EventArgs e)
    {
      if(this.InteractionServers_g.uniq_id_game==-2)
      {
      InitWebServerStat();
      }
    }

    /// <summary>
    /// Prepares the server's htdocs folder. Any existing index.php is set aside, the bundled pages
    /// are copied in, the password goes into admin.php, and the shared data files are created.
    /// </summary>
    private void CheckAndStartReplace()
    {
      string getp = "";
      if (xampp_dir.Length > 0)
      {
        getp = xampp_dir + "htdocs\\";
      }
      else
      {
        string dir_now = Application.StartupPath;
        getp = dir_now + "\\xampp\\htdocs\\";
      }

      int is_file_xampp = 1;
      try
      {
        // The read only tests whether index.php exists and is readable. Its content isn't used.
        string file_content_xampp_index = File.ReadAllText(getp + "index.php");
      }
      catch (Exception) { is_file_xampp = 0; }
      if (is_file_xampp == 1)
      {
        try
        {
          // If index-old.php already exists, Move throws and the empty catch ignores it. The Copy
          // below then overwrites index.php.
          System.IO.File.Move(getp + "index.php", getp + "index-old.php");
        }
        catch (Exception) { }
      }
      // Both bundled pages overwrite any files of the same name in htdocs.
      File.Copy(Application.StartupPath + "\\conf\\dopconf\\index.php", getp + "index.php", true);
      File.Copy(Application.StartupPath + "\\conf\\dopconf\\include.php", getp + "include.php", true);
      string pass = File.ReadAllText(Application.StartupPath + "\\conf\\dopconf\\wifi-pass.txt", Encoding.UTF8);
      string admin = File.ReadAllText(Application.StartupPath + "\\conf\\dopconf\\admin.php", Encoding.UTF8);
      // The {PASSWORD} placeholder gets the exact contents of wifi-pass.txt, while
      // InitWebServerStat sends only its MD5.
      admin = admin.Replace("{PASSWORD}", pass);
      File.WriteAllText(getp + "admin.php", admin, Encoding.UTF8);
   		string checkoccupationstat=getp + "stat.data";
      string CurrectPathO = checkoccupationstat.Replace("\\\\", "\\");
      // stat.data is created only when it is missing, so statistics from earlier runs are kept.
      if (!System.IO.File.Exists(checkoccupationstat))

			// да, фaйл не существует
			{
     		System.IO.FileStream fcreate = System.IO.File.Create(checkoccupationstat);
				fcreate.Close();
      }
      string command_string = getp + "command.data";
      // File.Create truncates, so command, players, response and isstartgame data start empty on
      // every server start.
      FileStream fs = File.Create(command_string);
      fs.Close();
      string command_string2 = getp + "players.data";
      FileStream fs2 = File.Create(command_string2);
      fs2.Close();
      string command_string3 = getp + "response.data";
      FileStream fs3 = File.Create(command_string3);
      fs3.Close();
      string command_string4 = getp + "isstartgame.data";
      FileStream fs4 = File.Create(command_string4);
      fs4.Close();
		 }

    /// <summary>
    /// Overwrites stat.data in htdocs with textstat as UTF-8, using the same folder rule as
    /// CheckAndStartReplace. A failed write is ignored, so callers never see an error.
    /// </summary>
    private void WriteStatTableInFile(string textstat)
    {
      string getp = "";
      if (xampp_dir.Length > 0)
      {
        getp = xampp_dir + "htdocs\\";
      }
      else
      {
        string dir_now = Application.StartupPath;
        getp = dir_now + "\\xampp\\htdocs\\";
      }
      string checkoccupationstat = getp + "stat.data";
      try
      {
        File.WriteAllText(checkoccupationstat, textstat, Encoding.UTF8);
      }
      catch (Exception)
      {
      }
    }
  }
}
