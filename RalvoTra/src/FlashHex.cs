/*
 * Finds devices through a translator object, lists them as checkable tree nodes, and writes
 * firmware to the checked ones. When the form is shown it sets up the translator and starts a
 * background thread that searches device ids, adds nodes through Invoke and reads each node's
 * settings into its Headband or Weapon tag. On Load, a second thread polls the translator's
 * progress and description about every 100 ms into the progress panel and label. The flash menu
 * item starts a thread that groups checked devices by type and generation, gets one image per
 * group from a local .bin file or a web request, and sends it through the translator. MyTranslator
 * is shared by the UI thread and all of these worker threads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Classes;
using System.IO;
using System.Text;
using System.Net;
using System.Threading;
using System.Linq;

namespace RalvoTra 
{
    public partial class FlashHex : Form
    {
        public FlashHex()
        {
            InitializeComponent();            
            // The translator is created right after InitializeComponent because the Shown handler
            // and every worker thread below use it.
            MyTranslator = new TranslatorX();
        }

        private void button_updatelist_Click(object sender, EventArgs e)
        {
            
        }

        #region LOAD DEVICES
        void UpdateListDevices()
        {

            // Device search runs on its own thread so the form stays responsive; IsBackground lets
            // the process exit without waiting for it to finish.
            Thread th = new Thread(UpdateListDevicesThr);
            th.IsBackground = true;
            th.Priority = ThreadPriority.Normal;
            th.SetApartmentState(ApartmentState.MTA);
            th.Start();

        }

        void UpdateListDevicesThr()
        {
            // Controls belong to the UI thread, so every tree change from this worker goes through
            // Invoke, which blocks until the UI thread has run it.
            this.Invoke(new Action(() => { treeView_listbase.Nodes.Clear(); }));

            int p_beg = 1;
            int p_end = 3;

            // The range excludes p_end: with p_beg 1 and p_end 3 the array has 2 entries, so i=0
            // stores 1 and i=1 stores 2.
            int[] idlist = new int[p_end - p_beg];

            for (int i = 0; i < p_end - p_beg; i++)
            {
                idlist[i] = p_beg + i;
            }

            ArrayList mas_devicelist = MyTranslator.SearchDevices(idlist);

            for (int i = 0; i < mas_devicelist.Count; i++)
            {
                // The as casts give null instead of throwing, so an entry that is neither type
                // adds no node.
                Headband hb = mas_devicelist[i] as Headband;
                Weapon mg = mas_devicelist[i] as Weapon;
                if (hb != null)
                {
                    TreeNode tn = new TreeNode("Игрок " + hb.Id);
                    tn.Tag = hb;
                    // tn is declared inside the if block, so each lambda captures its own node.
                    this.Invoke(new Action(() => { treeView_listbase.Nodes.Add(tn); }));
                }

                if (mg != null)
                {
                    TreeNode tn = new TreeNode("Оружие " + mg.Id);
                    tn.Tag = mg;
                    this.Invoke(new Action(() => { treeView_listbase.Nodes.Add(tn); }));
                }
            }

            // Passing 1 reads settings only for devices whose serial_number is still 0.
            GetSettings1(1);

            
        }


        #endregion



        private void FlashHex_Load(object sender, EventArgs e)
        {
            Thread th = new Thread(UpdateInfoThr);
            th.IsBackground = true;
            th.Priority = ThreadPriority.Normal;
            th.SetApartmentState(ApartmentState.MTA);
            th.Start();
        }

        public void UpdateInfoThr()
        {
            // The loop ends once the form is disposed or has no handle; an Invoke that fails
            // during shutdown is swallowed by the catch below.
            while (!this.IsDisposed && this.IsHandleCreated)
            {
                try
                {
                    this.Invoke(new Action(() => 
                    {
                        // currprogress is scaled by the base panel's width, so 0.5 on a 654-pixel
                        // base gives 327 pixels; the width is assigned only when it differs.
                        if (panel_progress.Width != (int)(MyTranslator.currprogress * panel_progressbase.Width))
                        {
                            panel_progress.Width = (int)(MyTranslator.currprogress * panel_progressbase.Width);
                        }
                        label_info.Text = MyTranslator.process_description;
                    }));
                }
                catch (Exception)
                {

                }
                Thread.Sleep(100);
            }
        }

        private void FlashHex_Shown(object sender, EventArgs e)
        {
            int s1 = MyTranslator.FindTranlator();
            // A result of zero or below disables the controls, but the calls below still run.
            if (s1 <= 0)
            {
                EnableAll(false);
            }

            int d1 = MyTranslator.GetBaseInfo();
            int s3 = MyTranslator.GetSerialNumberTranslator();

            UpdateListDevices();
        }


        void EnableAll(bool is_enable)
        {
            
        }


        #region settings_read
        /// <summary>
        /// For each node, asks the translator for settings at the device's ADF_b address and copies
        /// Version, Name, ID, serial_number and type_device into the tagged object. offset records
        /// which type was found: 0 for Headband, 1 for Weapon.
        /// </summary>
        public void GetSettings1(int is_all)
        {
            for (int d = 0; d < this.treeView_listbase.Nodes.Count; d++)
            {
                

                Headband hb = treeView_listbase.Nodes[d].Tag as Headband;
                Weapon mg = treeView_listbase.Nodes[d].Tag as Weapon;
                byte[] mas_b = new byte[4];
                int offset = 0;
                if (hb != null)
                {
                    mas_b = hb.addressdevice.ADF_b;
                    offset = 0;
                    // When is_all is 1, a device whose serial_number is already set is skipped.
                    if (is_all == 1 && hb.serial_number != 0) { continue; }
                }

                if (mg != null)
                {
                    mas_b = mg.addressdevice.ADF_b;
                    offset = 1;
                    if (is_all == 1 && mg.serial_number != 0) { continue; }
                }

                // A null result leaves the tagged object unchanged.
                SortedList sl4 = MyTranslator.GetGroupSettings1(mas_b);

                if (sl4 != null)
                {
                    switch (offset)
                    {
                        case 0:
                            {
                                hb.Version = sl4["Version"] as VersionDevice;
                                hb.Name = sl4["Name"].ToString();
                                hb.Id = Convert.ToInt32(sl4["ID"]);
                                hb.serial_number = Convert.ToInt32(sl4["serial_number"]);
                                hb.type_device = Convert.ToInt32(sl4["type_device"]);
                                break;
                            }
                        case 1:
                            {
                                mg.Version = sl4["Version"] as VersionDevice;
                                mg.Name = sl4["Name"].ToString();
                                mg.Id = Convert.ToInt32(sl4["ID"]);
                                mg.serial_number = Convert.ToInt32(sl4["serial_number"]);
                                mg.type_device = Convert.ToInt32(sl4["type_device"]);
                                break;
                            }
                    }
                }
            }
        }

        #endregion

        private void ToFlashToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Thread th = new Thread(FlashDevicesThr);
            th.IsBackground = true;
            th.Priority = ThreadPriority.Normal;
            th.SetApartmentState(ApartmentState.MTA);
            th.Start();
        }

        void FlashDevicesThr()
        {
            ArrayList for_set = new ArrayList();
            // Checked state is read on the UI thread; because Invoke waits, for_set is complete
            // before grouping starts.
            this.Invoke(new Action(() =>
            {
                for (int i = 0; i < treeView_listbase.Nodes.Count; i++)
                {
                    if (treeView_listbase.Nodes[i].Checked)
                    {
                        for_set.Add(treeView_listbase.Nodes[i].Tag);
                    }
                }
            }));

            SortedList<string, ArrayList> sl5 = new SortedList<string, ArrayList>();

            for (int i = 0; i < for_set.Count; i++)
            {
                Headband hb = for_set[i] as Headband;
                Weapon mg = for_set[i] as Weapon;
                int gen = 0;
                // Defaults apply when the tag is neither type: gen 0 and type -1.
                int type = -1;
                if (hb != null)
                {
                    gen = hb.Version.gen;
                    type = hb.type_device;
                }
                if (mg != null)
                {
                    gen = mg.Version.gen;
                    type = mg.type_device;
                }

                // The key joins type and gen, so type 2 and gen 5 give "2-5"; all devices with the
                // same key share one firmware image.
                if (sl5.ContainsKey(type + "-" + gen))
                {
                    ArrayList tsl5 = sl5[type + "-" + gen];
                    tsl5.Add(for_set[i]);
                }
                else
                {
                    ArrayList mas_new = new ArrayList();
                    mas_new.Add(for_set[i]);
                    sl5.Add(type + "-" + gen, mas_new);
                }
            }

            // The current radio values are saved so that each group can restore them after
            // flashing.
            int air_speed = MyTranslator.air_speed;
            int channel = MyTranslator.channel;
            int power = MyTranslator.power;

            for (int i = 0; i < sl5.Count; i++)
            {
                string[] f1 = sl5.ElementAt(i).Key.Split(new char[] { '-' });
                int type = Convert.ToInt32(f1[0]);
                int gen = Convert.ToInt32(f1[1]);

                byte[] d1 = null;

                // A local file named after the key, such as conf/fh/2-5.bin under the startup
                // path, takes precedence over the download.
                if (File.Exists(Application.StartupPath + "//conf//fh//" + sl5.ElementAt(i).Key + ".bin"))
                {
                    d1 = File.ReadAllBytes(Application.StartupPath + "//conf//fh//" + sl5.ElementAt(i).Key + ".bin");
                }
                else
                {
                    string s5 = GetPage("https://flashhex2.firmware.example/work3.php?gen=" + gen + "&type=" + type + "&dt=" + DateTime.Now.ToString(), 1);
                    // Responses shorter than 10 characters skip this group; this includes the
                    // empty string GetPage returns when the request fails.
                    if (s5.Length < 10) { continue; }
                    string[] s9 = s5.Split(new char[] { ' ' });
                    // The response is space-separated decimal byte values, and the last split
                    // element is dropped: "12 34 " splits into three parts and yields two bytes.
                    d1 = new byte[s9.Length - 1];
                    for (int k = 0; k < d1.Length; k++)
                    {
                        d1[k] = (byte)Convert.ToInt32(s9[k]);
                    }
                }

                List<byte> ls2 = new List<byte>();

                if (d1 != null)
                {
                    for (int k = 0; k < d1.Length; k++) { ls2.Add(d1[k]); }

                    ArrayList ds1 = sl5.ElementAt(i).Value;

                    for (int d = 0; d < ds1.Count; d++)
                    {
                        Headband hb = ds1[d] as Headband;
                        Weapon mg = ds1[d] as Weapon;
                        byte[] add = null;
                        if (hb != null)
                        {
                            add = hb.addressdevice.ADF_b;
                        }
                        if (mg != null)
                        {
                            add = mg.addressdevice.ADF_b;
                        }

                        // Every device in the group is prepared by its address before any image
                        // data is sent.
                        MyTranslator.PreparationOfFlashingDevice(add);
                    }

                    // Each group follows a fixed order: base info with last argument 0, the header
                    // with type, gen and the image, base info with last argument 1, the image
                    // bytes in ls2, and then the saved values are restored.
                    MyTranslator.SetBaseInfo(6, 210, 3, 0);

                    MyTranslator.HeadFlashingDevice(type, gen, d1);
                    MyTranslator.SetBaseInfo(6, 210, 3, 1);
                    
                    MyTranslator.InfinitePackage(ls2);

                    MyTranslator.SetBaseInfo(air_speed, channel, power, 0);
                }
            }
        }



        /// <summary>
        /// Sends a GET request with a 10-second timeout and decodes the body as code page 1251 when
        /// encod is 0, otherwise as UTF-8. If the request fails it returns an empty string.
        /// </summary>
        public string GetPage(string url, int encod)
        {

            HttpWebRequest req =
                (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.Accept = "application/xml,application/xhtml+xml,text/html;q=0.9,text/plain;q=0.8,image/png,*/*;q=0.5";
            req.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US) AppleWebKit/534.13 (KHTML, like Gecko) Chrome/9.0.597.84 Safari/534.13";
            req.Timeout = 10000;
      
            Encoding enc;
            if (encod == 0)
            {
                enc = Encoding.GetEncoding(1251);
            }
            else
            {
                enc = System.Text.Encoding.UTF8;
            }
            HttpWebResponse rs;
            try
            {
                rs = (HttpWebResponse)req.GetResponse();
            }
            catch (Exception )
            {
                return "";
            }
          
            string html = "";
            // Both the response and the reader are disposed even if reading throws; a failed read
            // leaves html empty.
            using (rs)
            using (StreamReader sr =
              new StreamReader(rs.GetResponseStream(), enc))
            {
                try { html = sr.ReadToEnd(); }
                catch (Exception) { }
            }

            return html;
        }


    }
}
