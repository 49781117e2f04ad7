/*
 * Shows a fixed-size settings window whose check boxes and spinners mirror keys of a
 * Classes.Configuration store. The constructor builds the controls and then swaps in localized
 * texts, and the Load event copies every stored key into its control. Save reads the store again,
 * compares each control with its stored value, calls WriteConfParam for each one that differs and
 * then closes. Flags are stored as the integers 0 and 1, the three counters as plain integers, and
 * the hits_injs flag sits inside the ShowDetailNVS key as one pair of a semicolon-separated
 * name=value list. Cancel closes without writing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalvoTra
{
    public class Setting : Form
    {
        /// <summary>
        /// Language table built by ReloadLangSettingsForm; it is read only during that reload.
        /// </summary>
        private Classes.Language LangConf;
        /// <summary>
        /// Container released by Dispose; it stays null unless something assigns it, and
        /// InitializeComponent here does not.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The controls are the only place the edited values live between Load and Save; no other
        /// field copies them.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_is_SearchForDevicesAfterChangingDR;
        private System.Windows.Forms.CheckBox checkBox_WindowMode;
        private System.Windows.Forms.CheckBox checkBox_manytranslator;
        private System.Windows.Forms.CheckBox checkBox_AutoSaveGameWhenSummingUp;
        private System.Windows.Forms.CheckBox checkBox_ManualChangeFrags;
        /// <summary>
        /// Readout period spinner, limited by the designer to 50–500 and starting at 50 until the
        /// stored value is applied.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown_ReadoutPeriod;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Device-search cycle count, limited to 1–10 and starting at 10.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown_CountLoopGD;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.CheckBox checkBox_ServerStat;
        private System.Windows.Forms.CheckBox checkBox_WFstat;
        private System.Windows.Forms.CheckBox checkBox_DisplayTheSecondaryWeapon;
        /// <summary>
        /// Same 1–10 range and starting value 10 as numericUpDown_CountLoopGD.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown_CountLoopGD2;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Docked at the bottom; it holds Save filling the width and Cancel docked to its right.
        /// </summary>
        private Panel panel_bottom;
        private CheckBox checkBox_hits_injs;
        private CheckBox checkBox_ffignore;

        /// <summary>
        /// Builds the controls, then overwrites their designer texts with localized ones.
        /// </summary>
        public Setting()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the reload writes to the Text of controls
            // that exist only after it runs.
            ReloadLangSettingsForm();
        }

        private void ReloadLangSettingsForm() 
        {
            // Each call replaces LangConf with a new Language instance.
            LangConf = new Classes.Language();
            // When trueload is anything but 1, every control keeps the text assigned in
            // InitializeComponent.
            if (LangConf.trueload == 1) 
            {
                // The as cast yields null for an entry that is not a string, and a null Text shows
                // as empty.
                this.Text = LangConf.LanguageBase["SettingsForm_title"] as String;
                checkBox_is_SearchForDevicesAfterChangingDR.Text = LangConf.LanguageBase["checkBox_is_SearchForDevicesAfterChangingDR"] as String;
                checkBox_WindowMode.Text = LangConf.LanguageBase["checkBox_WindowMode"] as String;
                checkBox_manytranslator.Text = LangConf.LanguageBase["checkBox_manytranslator"] as String;
                checkBox_AutoSaveGameWhenSummingUp.Text = LangConf.LanguageBase["checkBox_AutoSaveGameWhenSummingUp"] as String;
                checkBox_ManualChangeFrags.Text = LangConf.LanguageBase["checkBox_ManualChangeFrags"] as String;
                checkBox_ServerStat.Text = LangConf.LanguageBase["checkBox_ServerStat"] as String;
                checkBox_WFstat.Text = LangConf.LanguageBase["checkBox_WFstat"] as String;
                checkBox_DisplayTheSecondaryWeapon.Text = LangConf.LanguageBase["checkBox_DisplayTheSecondaryWeapon"] as String;
                checkBox_hits_injs.Text = LangConf.LanguageBase["checkBox_hits_injs"] as String;
                label3.Text = LangConf.LanguageBase["SettingsForm_label3"] as String;
                label1.Text = LangConf.LanguageBase["SettingsForm_label1"] as String;
                label2.Text = LangConf.LanguageBase["SettingsForm_label2"] as String;
                label4.Text = LangConf.LanguageBase["SettingsForm_label4"] as String;
                button_save.Text = LangConf.LanguageBase["button_save"] as String;
                button_cancel.Text = LangConf.LanguageBase["button_cancel"] as String;
                // This key carries the SettingsForm_ prefix, unlike the other check boxes, whose
                // keys equal their control names.
                checkBox_ffignore.Text = LangConf.LanguageBase["SettingsForm_checkBox_ffignore"] as String;
            }
        }

        /// <summary>
        /// Runs on the form's Load event, wired in InitializeComponent, so it fills the controls
        /// after the constructor and before the form first appears.
        /// </summary>
        private void Setting_Load(object sender, EventArgs e)
        {
            // Reads a fresh Configuration that is dropped when this method returns.
            Classes.Configuration LoadConfig = new Classes.Configuration();

            // Convert.ToInt32 turns a null entry into 0, and a string entry that is not an integer
            // throws FormatException.
            int is_SearchForDevicesAfterChangingDR = Convert.ToInt32(LoadConfig.MasConfig["is_SearchForDevicesAfterChangingDR"]);
            int ManualChangeFrags = Convert.ToInt32(LoadConfig.MasConfig["ManualChangeFrags"]);
            int manytranslator = Convert.ToInt32(LoadConfig.MasConfig["manytranslator"]);
            int ServerStat = Convert.ToInt32(LoadConfig.MasConfig["ServerStat"]);
            int WFstat = Convert.ToInt32(LoadConfig.MasConfig["WFstat"]);
            int DisplayTheSecondaryWeapon = Convert.ToInt32(LoadConfig.MasConfig["DisplayTheSecondaryWeapon"]);
            int WindowMode = Convert.ToInt32(LoadConfig.MasConfig["WindowMode"]);
            int AutoSaveGameWhenSummingUp = Convert.ToInt32(LoadConfig.MasConfig["AutoSaveGameWhenSummingUp"]);
            int ReadoutPeriod = Convert.ToInt32(LoadConfig.MasConfig["ReadoutPeriod"]);
            int CountLoopGD = Convert.ToInt32(LoadConfig.MasConfig["CountLoopGD"]);
            int CountLoopGD2 = Convert.ToInt32(LoadConfig.MasConfig["CountLoopGD2"]);
            // ShowDetailNVS holds name=value pairs joined by ';', for example
            // "a=1;hits_injs=0;b=2"; only the hits_injs pair is read here.
            string ShowDetailNVS = LoadConfig.MasConfig["ShowDetailNVS"].ToString();
            string[] SplShowDetailNVS = ShowDetailNVS.Split(';');
            // Stays 0 when no hits_injs pair is present, so the box then starts unchecked.
            int hits_injs = 0;
            for (int i = 0; i < SplShowDetailNVS.Length; i++)
            {
                string[] SplitDetailNVS = SplShowDetailNVS[i].Split('=');
                // Names compare exactly and case-sensitively; if hits_injs appears twice, the
                // later pair wins, and a hits_injs pair without '=' has no element 1 and throws.
                if (SplitDetailNVS[0] == "hits_injs")
                {
                    hits_injs = Convert.ToInt32(SplitDetailNVS[1]);
                }
            }
            int IgnoreBeingHitByPlayersOnYourTeam = Convert.ToInt32(LoadConfig.MasConfig["IgnoreBeingHitByPlayersOnYourTeam"]);

            // Настраиваем галочки
            if (is_SearchForDevicesAfterChangingDR == 1)
                checkBox_is_SearchForDevicesAfterChangingDR.Checked = true;
            else
                checkBox_is_SearchForDevicesAfterChangingDR.Checked = false;

            // Only the stored value 1 checks a box; 0, 2 or -1 all leave it unchecked.
            if (WindowMode == 1)
                checkBox_WindowMode.Checked = true;
            else
                checkBox_WindowMode.Checked = false;

            // Настраиваем галочки
            if (manytranslator == 1)
                checkBox_manytranslator.Checked = true;
            else
                checkBox_manytranslator.Checked = false;

            // Настраиваем галочки
            if (AutoSaveGameWhenSummingUp == 1)
                checkBox_AutoSaveGameWhenSummingUp.Checked = true;
            else
                checkBox_AutoSaveGameWhenSummingUp.Checked = false;

            // Настраиваем галочки
            if (ManualChangeFrags == 1)
                checkBox_ManualChangeFrags.Checked = true;
            else
                checkBox_ManualChangeFrags.Checked = false;

            // Настраиваем галочки
            if (ServerStat == 1)
                checkBox_ServerStat.Checked = true;
            else
                checkBox_ServerStat.Checked = false;

            // Настраиваем галочки
            if (WFstat == 1)
                checkBox_WFstat.Checked = true;
            else
                checkBox_WFstat.Checked = false;

            // Настраиваем галочки
            if (DisplayTheSecondaryWeapon == 1)
                checkBox_DisplayTheSecondaryWeapon.Checked = true;
            else
                checkBox_DisplayTheSecondaryWeapon.Checked = false;

            // Настраиваем галочки
            if (hits_injs == 1)
                checkBox_hits_injs.Checked = true;
            else
                checkBox_hits_injs.Checked = false;

            // Assigning a Value outside the spinner's Minimum..Maximum throws
            // ArgumentOutOfRangeException, so ReadoutPeriod must lie in 50–500 and both loop
            // counts in 1–10 for the load to finish.
            numericUpDown_ReadoutPeriod.Value = ReadoutPeriod;
            numericUpDown_CountLoopGD.Value =  CountLoopGD;
            numericUpDown_CountLoopGD2.Value = CountLoopGD2;

            if (IgnoreBeingHitByPlayersOnYourTeam == 1)
                checkBox_ffignore.Checked = true;
            else
                checkBox_ffignore.Checked = false;
        }

        /// <summary>
        /// Reads the store again and compares each control against these fresh values rather than
        /// against what Setting_Load read.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            Classes.Configuration LoadConfig = new Classes.Configuration();

            int is_SearchForDevicesAfterChangingDR = Convert.ToInt32(LoadConfig.MasConfig["is_SearchForDevicesAfterChangingDR"]);
            int ManualChangeFrags = Convert.ToInt32(LoadConfig.MasConfig["ManualChangeFrags"]);
            int manytranslator = Convert.ToInt32(LoadConfig.MasConfig["manytranslator"]);
            int ServerStat = Convert.ToInt32(LoadConfig.MasConfig["ServerStat"]);
            int WFstat = Convert.ToInt32(LoadConfig.MasConfig["WFstat"]);
            int DisplayTheSecondaryWeapon = Convert.ToInt32(LoadConfig.MasConfig["DisplayTheSecondaryWeapon"]);
            int WindowMode = Convert.ToInt32(LoadConfig.MasConfig["WindowMode"]);
            int AutoSaveGameWhenSummingUp = Convert.ToInt32(LoadConfig.MasConfig["AutoSaveGameWhenSummingUp"]);
            int ReadoutPeriod = Convert.ToInt32(LoadConfig.MasConfig["ReadoutPeriod"]);
            int CountLoopGD = Convert.ToInt32(LoadConfig.MasConfig["CountLoopGD"]);
            int CountLoopGD2 = Convert.ToInt32(LoadConfig.MasConfig["CountLoopGD2"]);
            string ShowDetailNVS = LoadConfig.MasConfig["ShowDetailNVS"].ToString();
            string[] SplShowDetailNVS = ShowDetailNVS.Split(';');
            int hits_injs = 0;
            for (int i = 0; i < SplShowDetailNVS.Length; i++)
            {
                string[] SplitDetailNVS = SplShowDetailNVS[i].Split('=');
                if (SplitDetailNVS[0] == "hits_injs")
                {
                    hits_injs = Convert.ToInt32(SplitDetailNVS[1]);
                }
            }
            // The ToString call here, like the one on ShowDetailNVS, needs the key to be present,
            // whereas Setting_Load converts the raw entry.
            int IgnoreBeingHitByPlayersOnYourTeam = Convert.ToInt32(LoadConfig.MasConfig["IgnoreBeingHitByPlayersOnYourTeam"].ToString());

            // Инициализируем переменные
            int is_SearchForDevicesAfterChangingDR_tru = 0;
            // Each _tru value starts at 0 and becomes 1 only when its box is checked, giving the
            // 0/1 form the store uses.
            int ManualChangeFrags_tru = 0;
            int manytranslator_tru = 0;
            int ServerStat_tru = 0;
            int WFstat_tru = 0;
            int DisplayTheSecondaryWeapon_tru = 0;
            int WindowMode_tru = 0;
            int AutoSaveGameWhenSummingUp_tru = 0;
            int ReadoutPeriod_tru = 0;
            int CountLoopGD_tru = 0;
            int CountLoopGD2_tru = 0;
            int hits_injs_tru = 0;
            int IgnoreBeingHitByPlayersOnYourTeam_tru = 0;

            // Сохраняем
            if (checkBox_is_SearchForDevicesAfterChangingDR.Checked)
                is_SearchForDevicesAfterChangingDR_tru = 1;
            // Writes only on a difference: a stored 2 shows as unchecked, and saving with the box
            // still unchecked compares 0 with 2 and rewrites the key as 0, so any flag value other
            // than 0 or 1 is normalised when Save runs.
            if (is_SearchForDevicesAfterChangingDR_tru != is_SearchForDevicesAfterChangingDR)
                LoadConfig.WriteConfParam("is_SearchForDevicesAfterChangingDR", is_SearchForDevicesAfterChangingDR_tru.ToString());

            // Сохраняем
            if (checkBox_ManualChangeFrags.Checked)
                ManualChangeFrags_tru = 1;
            if (ManualChangeFrags_tru != ManualChangeFrags)
                LoadConfig.WriteConfParam("ManualChangeFrags", ManualChangeFrags_tru.ToString());

            // Сохраняем
            if (checkBox_manytranslator.Checked)
                manytranslator_tru = 1;
            if (manytranslator_tru != manytranslator)
                LoadConfig.WriteConfParam("manytranslator", manytranslator_tru.ToString());

            // Сохраняем
            if (checkBox_ServerStat.Checked)
                ServerStat_tru = 1;
            if (ServerStat_tru != ServerStat)
                LoadConfig.WriteConfParam("ServerStat", ServerStat_tru.ToString());

            // Сохраняем
            if (checkBox_WFstat.Checked)
                WFstat_tru = 1;
            if (WFstat_tru != WFstat)
                LoadConfig.WriteConfParam("WFstat", WFstat_tru.ToString());

            // Сохраняем
            if (checkBox_DisplayTheSecondaryWeapon.Checked)
                DisplayTheSecondaryWeapon_tru = 1;
            if (DisplayTheSecondaryWeapon_tru != DisplayTheSecondaryWeapon)
                LoadConfig.WriteConfParam("DisplayTheSecondaryWeapon", DisplayTheSecondaryWeapon_tru.ToString());

            // Сохраняем
            if (checkBox_WindowMode.Checked)
                WindowMode_tru = 1;
            if (WindowMode_tru != WindowMode)
                LoadConfig.WriteConfParam("WindowMode", WindowMode_tru.ToString());

            // Сохраняем
            if (checkBox_AutoSaveGameWhenSummingUp.Checked)
                AutoSaveGameWhenSummingUp_tru = 1;
            if (AutoSaveGameWhenSummingUp_tru != AutoSaveGameWhenSummingUp)
                LoadConfig.WriteConfParam("AutoSaveGameWhenSummingUp", AutoSaveGameWhenSummingUp_tru.ToString());

            // НЕ ИЗМЕНЯТЬ, ЕСЛИ НЕ УВЕРЕНЫ, ЧТО ЭТО НАДО!!! Сохраняем
            ReadoutPeriod_tru = Convert.ToInt32(numericUpDown_ReadoutPeriod.Value);
            // DecimalPlaces is left at 0, so the spinner holds whole numbers and Convert.ToInt32
            // loses nothing; for example 120 is written as "120" only if the store held another
            // number.
            if (ReadoutPeriod_tru != ReadoutPeriod)
                LoadConfig.WriteConfParam("ReadoutPeriod", ReadoutPeriod_tru.ToString());

            // НЕ ИЗМЕНЯТЬ, ЕСЛИ НЕ УВЕРЕНЫ, ЧТО ЭТО НАДО!!! Сохраняем
            CountLoopGD_tru = Convert.ToInt32(numericUpDown_CountLoopGD.Value);
            if (CountLoopGD_tru != CountLoopGD)
                LoadConfig.WriteConfParam("CountLoopGD", CountLoopGD_tru.ToString());

            // НЕ ИЗМЕНЯТЬ, ЕСЛИ НЕ УВЕРЕНЫ, ЧТО ЭТО НАДО!!! Сохраняем
            CountLoopGD2_tru = Convert.ToInt32(numericUpDown_CountLoopGD2.Value);
            if (CountLoopGD2_tru != CountLoopGD2)
                LoadConfig.WriteConfParam("CountLoopGD2", CountLoopGD2_tru.ToString());

            // The else branch only restates the 0 the variable already holds.
            if (checkBox_hits_injs.Checked)
                hits_injs_tru = 1;
            else
                 hits_injs_tru = 0;
            // Only a changed hits_injs flag rewrites ShowDetailNVS; the dialog never edits the
            // other pairs' values.
            if (hits_injs_tru != hits_injs)
            {
                // Rebuilds the whole list from the pieces split at the top of this method,
                // replacing the value of every hits_injs pair and copying the others; a list
                // with no hits_injs pair gets one at its end.
                string ShowDetailNVS_tru = "";
                bool hits_injs_found = false;
                for (int i = 0; i < SplShowDetailNVS.Length; i++)
                {
                    string[] SplitDetailNVS = SplShowDetailNVS[i].Split('=');
                    if (SplitDetailNVS[0] == "hits_injs" && SplitDetailNVS.Length > 1)
                    {
                        SplitDetailNVS[1] = hits_injs_tru.ToString();
                        hits_injs_found = true;
                    }
                    // Only the name and the first value part are copied; a piece without '=',
                    // such as the empty one after a trailing separator, is copied as it stands.
                    if (SplitDetailNVS.Length > 1)
                        ShowDetailNVS_tru = ShowDetailNVS_tru + SplitDetailNVS[0] + "=" + SplitDetailNVS[1];
                    else
                        ShowDetailNVS_tru = ShowDetailNVS_tru + SplShowDetailNVS[i];
                    // ';' goes only between pairs: with "a=1;hits_injs=0;b=2" and the box checked,
                    // the result is "a=1;hits_injs=1;b=2" with no trailing separator.
                    if (i < SplShowDetailNVS.Length - 1)
                        ShowDetailNVS_tru = ShowDetailNVS_tru + ";";
                }
                if (!hits_injs_found)
                {
                    if (ShowDetailNVS_tru != "" && !ShowDetailNVS_tru.EndsWith(";"))
                        ShowDetailNVS_tru = ShowDetailNVS_tru + ";";
                    ShowDetailNVS_tru = ShowDetailNVS_tru + "hits_injs=" + hits_injs_tru.ToString();
                }
                // The list is written as one key; ToString on a string returns the same string.
                LoadConfig.WriteConfParam("ShowDetailNVS", ShowDetailNVS_tru.ToString());
            }     
            
            if (this.checkBox_ffignore.Checked)
            {
                IgnoreBeingHitByPlayersOnYourTeam_tru = 1;
            }
            // Same compare-then-write rule as the other flags.
            if (IgnoreBeingHitByPlayersOnYourTeam_tru != IgnoreBeingHitByPlayersOnYourTeam)
                LoadConfig.WriteConfParam("IgnoreBeingHitByPlayersOnYourTeam", IgnoreBeingHitByPlayersOnYourTeam_tru.ToString());

            // Closes only after every changed key has been written, in the order the blocks above
            // appear.
            Close();
        }

        /// <summary>
        /// Closes without reading or writing the store, so edits in the controls are dropped.
        /// </summary>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container only on an explicit dispose, not from the finalizer path,
            // before Form disposes its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setting));
            this.checkBox_is_SearchForDevicesAfterChangingDR = new System.Windows.Forms.CheckBox();
            this.checkBox_WindowMode = new System.Windows.Forms.CheckBox();
            this.checkBox_manytranslator = new System.Windows.Forms.CheckBox();
            this.checkBox_AutoSaveGameWhenSummingUp = new System.Windows.Forms.CheckBox();
            this.checkBox_ManualChangeFrags = new System.Windows.Forms.CheckBox();
            this.numericUpDown_ReadoutPeriod = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown_CountLoopGD = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button_save = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.checkBox_ServerStat = new System.Windows.Forms.CheckBox();
            this.checkBox_WFstat = new System.Windows.Forms.CheckBox();
            this.checkBox_DisplayTheSecondaryWeapon = new System.Windows.Forms.CheckBox();
            this.numericUpDown_CountLoopGD2 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.checkBox_hits_injs = new System.Windows.Forms.CheckBox();
            this.checkBox_ffignore = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ReadoutPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountLoopGD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountLoopGD2)).BeginInit();
            this.panel_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_is_SearchForDevicesAfterChangingDR
            // 
            this.checkBox_is_SearchForDevicesAfterChangingDR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_is_SearchForDevicesAfterChangingDR.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_is_SearchForDevicesAfterChangingDR.Location = new System.Drawing.Point(56, 36);
            this.checkBox_is_SearchForDevicesAfterChangingDR.Name = "checkBox_is_SearchForDevicesAfterChangingDR";
            this.checkBox_is_SearchForDevicesAfterChangingDR.Size = new System.Drawing.Size(380, 40);
            this.checkBox_is_SearchForDevicesAfterChangingDR.TabIndex = 0;
            this.checkBox_is_SearchForDevicesAfterChangingDR.Text = "Автоматически запускать поиск устройств после изменения диапазона радиобазы и о" +
    "ружия";
            this.checkBox_is_SearchForDevicesAfterChangingDR.UseVisualStyleBackColor = true;
            // 
            // checkBox_WindowMode
            // 
            this.checkBox_WindowMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_WindowMode.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_WindowMode.Location = new System.Drawing.Point(56, 82);
            this.checkBox_WindowMode.Name = "checkBox_WindowMode";
            this.checkBox_WindowMode.Size = new System.Drawing.Size(344, 40);
            this.checkBox_WindowMode.TabIndex = 1;
            this.checkBox_WindowMode.Text = "Оконный режим";
            this.checkBox_WindowMode.UseVisualStyleBackColor = true;
            // 
            // checkBox_manytranslator
            // 
            this.checkBox_manytranslator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_manytranslator.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_manytranslator.Location = new System.Drawing.Point(56, 128);
            this.checkBox_manytranslator.Name = "checkBox_manytranslator";
            this.checkBox_manytranslator.Size = new System.Drawing.Size(344, 40);
            this.checkBox_manytranslator.TabIndex = 2;
            this.checkBox_manytranslator.Text = "Режим: несколько радиобаз";
            this.checkBox_manytranslator.UseVisualStyleBackColor = true;
            // 
            // checkBox_AutoSaveGameWhenSummingUp
            // 
            this.checkBox_AutoSaveGameWhenSummingUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_AutoSaveGameWhenSummingUp.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_AutoSaveGameWhenSummingUp.Location = new System.Drawing.Point(56, 174);
            this.checkBox_AutoSaveGameWhenSummingUp.Name = "checkBox_AutoSaveGameWhenSummingUp";
            this.checkBox_AutoSaveGameWhenSummingUp.Size = new System.Drawing.Size(344, 40);
            this.checkBox_AutoSaveGameWhenSummingUp.TabIndex = 3;
            this.checkBox_AutoSaveGameWhenSummingUp.Text = "Автосохранение игр";
            this.checkBox_AutoSaveGameWhenSummingUp.UseVisualStyleBackColor = true;
            // 
            // checkBox_ManualChangeFrags
            // 
            this.checkBox_ManualChangeFrags.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_ManualChangeFrags.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_ManualChangeFrags.Location = new System.Drawing.Point(56, 220);
            this.checkBox_ManualChangeFrags.Name = "checkBox_ManualChangeFrags";
            this.checkBox_ManualChangeFrags.Size = new System.Drawing.Size(344, 40);
            this.checkBox_ManualChangeFrags.TabIndex = 4;
            this.checkBox_ManualChangeFrags.Text = "Ручное добавление/удаление фрагов";
            this.checkBox_ManualChangeFrags.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_ReadoutPeriod
            // 
            this.numericUpDown_ReadoutPeriod.Location = new System.Drawing.Point(56, 361);
            this.numericUpDown_ReadoutPeriod.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDown_ReadoutPeriod.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDown_ReadoutPeriod.Name = "numericUpDown_ReadoutPeriod";
            this.numericUpDown_ReadoutPeriod.Size = new System.Drawing.Size(46, 20);
            this.numericUpDown_ReadoutPeriod.TabIndex = 5;
            this.numericUpDown_ReadoutPeriod.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Gainsboro;
            this.label1.Location = new System.Drawing.Point(123, 363);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Интервал опроса";
            // 
            // numericUpDown_CountLoopGD
            // 
            this.numericUpDown_CountLoopGD.Location = new System.Drawing.Point(56, 395);
            this.numericUpDown_CountLoopGD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_CountLoopGD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_CountLoopGD.Name = "numericUpDown_CountLoopGD";
            this.numericUpDown_CountLoopGD.Size = new System.Drawing.Size(46, 20);
            this.numericUpDown_CountLoopGD.TabIndex = 7;
            this.numericUpDown_CountLoopGD.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Gainsboro;
            this.label2.Location = new System.Drawing.Point(123, 397);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Число циклов поиска устройств";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(52, 314);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(430, 20);
            this.label3.TabIndex = 9;
            this.label3.Text = "Специальные настройки (не меняйте, если не уверены)";
            // 
            // button_save
            // 
            this.button_save.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.button_save.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_save.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_save.Location = new System.Drawing.Point(0, 0);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(588, 70);
            this.button_save.TabIndex = 10;
            this.button_save.Text = "Сохранить";
            this.button_save.UseVisualStyleBackColor = false;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = System.Drawing.Color.DarkGray;
            this.button_cancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_cancel.Location = new System.Drawing.Point(588, 0);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(158, 70);
            this.button_cancel.TabIndex = 11;
            this.button_cancel.Text = "Отмена";
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // checkBox_ServerStat
            // 
            this.checkBox_ServerStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_ServerStat.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_ServerStat.Location = new System.Drawing.Point(429, 36);
            this.checkBox_ServerStat.Name = "checkBox_ServerStat";
            this.checkBox_ServerStat.Size = new System.Drawing.Size(305, 40);
            this.checkBox_ServerStat.TabIndex = 12;
            this.checkBox_ServerStat.Text = "Режим серверной статистики";
            this.checkBox_ServerStat.UseVisualStyleBackColor = true;
            // 
            // checkBox_WFstat
            // 
            this.checkBox_WFstat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_WFstat.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_WFstat.Location = new System.Drawing.Point(429, 82);
            this.checkBox_WFstat.Name = "checkBox_WFstat";
            this.checkBox_WFstat.Size = new System.Drawing.Size(296, 40);
            this.checkBox_WFstat.TabIndex = 13;
            this.checkBox_WFstat.Text = "Режим WiFi статистики";
            this.checkBox_WFstat.UseVisualStyleBackColor = true;
            // 
            // checkBox_DisplayTheSecondaryWeapon
            // 
            this.checkBox_DisplayTheSecondaryWeapon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_DisplayTheSecondaryWeapon.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_DisplayTheSecondaryWeapon.Location = new System.Drawing.Point(429, 128);
            this.checkBox_DisplayTheSecondaryWeapon.Name = "checkBox_DisplayTheSecondaryWeapon";
            this.checkBox_DisplayTheSecondaryWeapon.Size = new System.Drawing.Size(296, 40);
            this.checkBox_DisplayTheSecondaryWeapon.TabIndex = 14;
            this.checkBox_DisplayTheSecondaryWeapon.Text = "Отображать в статистике\r\nнеглавное оружие";
            this.checkBox_DisplayTheSecondaryWeapon.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_CountLoopGD2
            // 
            this.numericUpDown_CountLoopGD2.Location = new System.Drawing.Point(354, 361);
            this.numericUpDown_CountLoopGD2.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_CountLoopGD2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_CountLoopGD2.Name = "numericUpDown_CountLoopGD2";
            this.numericUpDown_CountLoopGD2.Size = new System.Drawing.Size(46, 20);
            this.numericUpDown_CountLoopGD2.TabIndex = 15;
            this.numericUpDown_CountLoopGD2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Gainsboro;
            this.label4.Location = new System.Drawing.Point(426, 357);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(287, 32);
            this.label4.TabIndex = 16;
            this.label4.Text = "Число циклов поиска устройств при повторном обновлении";
            // 
            // panel_bottom
            // 
            this.panel_bottom.Controls.Add(this.button_save);
            this.panel_bottom.Controls.Add(this.button_cancel);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 458);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(746, 70);
            this.panel_bottom.TabIndex = 17;
            // 
            // checkBox_hits_injs
            // 
            this.checkBox_hits_injs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_hits_injs.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_hits_injs.Location = new System.Drawing.Point(429, 174);
            this.checkBox_hits_injs.Name = "checkBox_hits_injs";
            this.checkBox_hits_injs.Size = new System.Drawing.Size(296, 40);
            this.checkBox_hits_injs.TabIndex = 18;
            this.checkBox_hits_injs.Text = "Показывать попадания в новом интерфейсе статистики";
            this.checkBox_hits_injs.UseVisualStyleBackColor = true;
            // 
            // checkBox_ffignore
            // 
            this.checkBox_ffignore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_ffignore.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_ffignore.Location = new System.Drawing.Point(429, 220);
            this.checkBox_ffignore.Name = "checkBox_ffignore";
            this.checkBox_ffignore.Size = new System.Drawing.Size(296, 40);
            this.checkBox_ffignore.TabIndex = 19;
            this.checkBox_ffignore.Text = "Не учитывать попадания в игроков своей команды";
            this.checkBox_ffignore.UseVisualStyleBackColor = true;
            // 
            // Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(746, 528);
            this.Controls.Add(this.checkBox_ffignore);
            this.Controls.Add(this.checkBox_hits_injs);
            this.Controls.Add(this.panel_bottom);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericUpDown_CountLoopGD2);
            this.Controls.Add(this.checkBox_DisplayTheSecondaryWeapon);
            this.Controls.Add(this.checkBox_WFstat);
            this.Controls.Add(this.checkBox_ServerStat);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDown_CountLoopGD);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDown_ReadoutPeriod);
            this.Controls.Add(this.checkBox_ManualChangeFrags);
            this.Controls.Add(this.checkBox_AutoSaveGameWhenSummingUp);
            this.Controls.Add(this.checkBox_manytranslator);
            this.Controls.Add(this.checkBox_WindowMode);
            this.Controls.Add(this.checkBox_is_SearchForDevicesAfterChangingDR);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Setting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройки программы";
            this.Load += new System.EventHandler(this.Setting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ReadoutPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountLoopGD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CountLoopGD2)).EndInit();
            this.panel_bottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
