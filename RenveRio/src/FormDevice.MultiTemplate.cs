/*
 * Handles the device window's group-edit events, switches protocol-dependent panels on and off,
 * and moves gun settings between the device list and template files. Each group-edit handler
 * ignores the event while change_norobr is 1. While is_group_setting_change is 1, it records its
 * control's name in ElementsActiveInGroupChange and sets the control's colour to the default.
 * Saving turns every non-point list item into a '#'-separated record of '|'-separated key&value
 * fields. Loading splits that text back into a SortedList of records keyed by the id string and
 * passes it to GroupWriteSettingsFromMultiTemplate, which writes each matching gun and its
 * unchecked group partners through MyTranslator, keeps a snapshot of every target in Bands_Test,
 * retries failed guns from that snapshot, checks the checked guns, and on success clears
 * ElementsActiveInGroupChange.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Classes;
using System.Threading;
using System.Collections.Generic;


namespace RenveRio
{
    /// <summary>
    /// Окно отображения найденных устройств
    /// </summary>
    public partial class FormDevice : Form
    {
        /// <summary>
        /// Событие - Время неуязвимости от задевания
        /// </summary>
        private void numericUpDown_TimeInvulnerability_Click(object sender, EventArgs e)
        {
            // Nothing is recorded while change_norobr is 1, whatever raised the event; every
            // handler below starts with the same guard.
            if (change_norobr == 1) return;

            // The control is recorded only while a group edit is active; outside it the handler
            // does nothing.
            if (is_group_setting_change == 1)
            {
                // The ContainsKey guard keeps one entry per control name, so a repeated click adds
                // no duplicate key; the stored value 1 only marks presence.
                if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeInvulnerability") == false)
                    ElementsActiveInGroupChange.Add("numericUpDown_TimeInvulnerability", 1);

                // The background is set to color_control_bg_default at the moment the name is
                // recorded, so the colour and the recorded set change together.
                numericUpDown_TimeInvulnerability.BackColor = color_control_bg_default;
            }
        }


        /// <summary>
        /// Трансформация формы под версии протоколов P
        /// </summary>
        private void TransformForVersionP(int VersionP, double version_base)
        {
            // panel_P2 is disabled first, so every path, including the early return, starts from
            // the disabled state and only the version checks below can enable it again.
            panel_P2.Enabled = false;
            // A VersionP of -1 changes only panel_P2; panel_priority and groupBox1 keep whatever
            // state they already had.
            if (VersionP == -1)
            {
                return;
            }

            // Both are disabled before the checks, so a later call with a lower version turns them
            // off again instead of leaving them enabled from an earlier call.
            panel_priority.Enabled = false;
            groupBox1.Enabled = false;
            
            // Example: VersionP 2 leaves all three disabled; VersionP 4 with version_base 7.5
            // enables only panel_P2; VersionP 4 with version_base 8 enables all three.
            if (VersionP >= 3)
            {
                panel_P2.Enabled = true;

                // Both conditions must hold: VersionP 5 with version_base 7 still keeps
                // panel_priority and groupBox1 disabled.
                if (VersionP >= 4 && version_base >= 8)
                {
                    panel_priority.Enabled = true;
                    groupBox1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Событие - Груповое изменение регенерации
        /// </summary>
        private void checkBox_RGBregim_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the other handlers; check boxes get their ForeColor set to the
            // default instead of the BackColor.
            if (change_norobr == 1) return;

            if (is_group_setting_change == 1)
            {
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_RGBregim") == false)
                    ElementsActiveInGroupChange.Add("checkBox_RGBregim", 1);

                checkBox_RGBregim.ForeColor = color_control_fore_default;
            }
        }

        /// <summary>
        /// Событие - Груповое изменение регенерации жизней
        /// </summary>
        private void comboBox_RegenerationLife_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Records comboBox_RegenerationLife once per group edit and sets its background to the
            // default.
            if (change_norobr == 1) return;

            if (is_group_setting_change == 1)
            {
                if (ElementsActiveInGroupChange.ContainsKey("comboBox_RegenerationLife") == false)
                    ElementsActiveInGroupChange.Add("comboBox_RegenerationLife", 1);

                comboBox_RegenerationLife.BackColor = color_control_bg_default;
            }
        }

        /// <summary>
        /// Событие - Груповое изменение интервала регенерации жизней
        /// </summary>
        private void comboBox_RegenerationInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Records comboBox_RegenerationInterval once per group edit and sets its background to
            // the default.
            if (change_norobr == 1) return;

            if (is_group_setting_change == 1)
            {
                if (ElementsActiveInGroupChange.ContainsKey("comboBox_RegenerationInterval") == false)
                    ElementsActiveInGroupChange.Add("comboBox_RegenerationInterval", 1);

                comboBox_RegenerationInterval.BackColor = color_control_bg_default;
            }
        }

        /// <summary>
        /// Событие - Груповое изменение режима реаниматологии
        /// </summary>
        private void checkBox_Zombie_CheckedChanged(object sender, EventArgs e)
        {
            // Records checkBox_Zombie once per group edit and sets its text colour to the default.
            if (change_norobr == 1) return;

            if (is_group_setting_change == 1)
            {
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_Zombie") == false)
                    ElementsActiveInGroupChange.Add("checkBox_Zombie", 1);

                checkBox_Zombie.ForeColor = color_control_fore_default;
            }
        }

        /// <summary>
        /// Событие - Груповое выключение Восстановление при жилете
        /// </summary>
        private void checkBox_zombiedeath_CheckedChanged(object sender, EventArgs e)
        {
            // Records checkBox_zombiedeath once per group edit and sets its text colour to the
            // default.
            if (change_norobr == 1) return;

            if (is_group_setting_change == 1)
            {
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_zombiedeath") == false)
                    ElementsActiveInGroupChange.Add("checkBox_zombiedeath", 1);

                checkBox_zombiedeath.ForeColor = color_control_fore_default;
            }
        }

        /// <summary>
        /// Запись параметров мульти-сохранения (записи его в файл)
        /// </summary>
        private void SaveMultiTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ArrayList MassMultiTemplate = new ArrayList();
            // MultiTemplate accumulates the whole file text; each field is written as key&value
            // followed by '|'.
            string MultiTemplate = "";

            // Walks every list item, checked or not, in display order.
            for (int i = 0; i < listViewManager.Items.Count; i++)
            {
                DeviceInfo MyDev = (listViewManager.Items[i].Tag as DeviceInfo);

                // Headbands (ECONST_HEADBAND) get no record. Every other type is saved, though
                // the loader applies records only to guns.
                if (MyDev.TypeDevice != (int)EConstParam.ECONST_HEADBAND)
                {
                    #region Формирование строки с данными объекта

                    string separator = "&";

                    // The id comes first and becomes the record key on load; the loader adds
                    // records with SortedList.Add, which throws on a repeated key, so two devices
                    // with the same id cannot both be loaded.
                    MultiTemplate = MultiTemplate + "id" + separator + MyDev.Id.ToString() + "|";
                    
                    // pov records whether the device has a Povjazka object: 1 if it has one, 0 if
                    // it is null. On load, the vest-side fields are applied only when pov is 1.
                    if (MyDev.Povjazka != null)
                    {
                        MultiTemplate = MultiTemplate + "pov" + separator + 1 + "|";
                    }
                    else
                    {
                        MultiTemplate = MultiTemplate + "pov" + separator + 0 + "|";
                    }
                    // The loader parses each value with Convert.ToInt32, so a value that does not
                    // read back as an integer makes the whole load fail.
                    MultiTemplate = MultiTemplate + "Version" + separator + MyDev.Version.ToString() + "|";
                    MultiTemplate = MultiTemplate + "Id_Team" + separator + MyDev.Id_Team.ToString() + "|";
                    MultiTemplate = MultiTemplate + "Recoil" + separator + MyDev.Recoil.ToString() + "|";
                    MultiTemplate = MultiTemplate + "VibrationFlyingBullets" + separator + MyDev.VibrationFlyingBullets.ToString() + "|";

                    MultiTemplate = MultiTemplate + "CountHolder" + separator + MyDev.CountHolder.ToString() + "|";
                    MultiTemplate = MultiTemplate + "SecureProtocol" + separator + MyDev.SecureProtocol.ToString() + "|";
                    MultiTemplate = MultiTemplate + "TimeOffWithoutABandage" + separator + MyDev.TimeOffWithoutABandage.ToString() + "|";
                    MultiTemplate = MultiTemplate + "PowerSignalS" + separator + MyDev.PowerSignalS.ToString() + "|";
                    MultiTemplate = MultiTemplate + "TimeShock" + separator + MyDev.TimeShock.ToString() + "|";

                    // Field order does not matter to the loader, which looks values up by key; the
                    // keys must match its spelling exactly, for example "slips", "Turn" and
                    // "isTimeShockHitInTheGun".
                    MultiTemplate = MultiTemplate + "TimeReload" + separator + MyDev.TimeReload.ToString() + "|";
                    MultiTemplate = MultiTemplate + "TypeBattaryS" + separator + MyDev.TypeBattaryS.ToString() + "|";
                    MultiTemplate = MultiTemplate + "ConfByte" + separator + MyDev.ConfByte.ToString() + "|";
                    MultiTemplate = MultiTemplate + "HitsToDeath" + separator + MyDev.HitsToDeath.ToString() + "|";
                    MultiTemplate = MultiTemplate + "TypeTranportStat" + separator + MyDev.TypeTranportStat.ToString() + "|";

                    MultiTemplate = MultiTemplate + "TimerRespawn" + separator + MyDev.TimerRespawn.ToString() + "|";
                    MultiTemplate = MultiTemplate + "HitLose" + separator + MyDev.HitLose.ToString() + "|";
                    MultiTemplate = MultiTemplate + "RGBregim" + separator + MyDev.RGBregim.ToString() + "|";
                    MultiTemplate = MultiTemplate + "slips" + separator + MyDev.Slips.ToString() + "|";
                    MultiTemplate = MultiTemplate + "TimeInvulnerability" + separator + MyDev.TimeInvulnerability.ToString() + "|";

                    MultiTemplate = MultiTemplate + "theSoundOfAFlyingBullet" + separator + MyDev.theSoundOfAFlyingBullet.ToString() + "|";
                    MultiTemplate = MultiTemplate + "TimeAuto" + separator + MyDev.TimeAuto.ToString() + "|";
                    MultiTemplate = MultiTemplate + "Turn" + separator + MyDev.TurnCount.ToString() + "|";
                    MultiTemplate = MultiTemplate + "CountBullets" + separator + MyDev.CountBullets.ToString() + "|";
                    MultiTemplate = MultiTemplate + "TypeBattaryP" + separator + MyDev.TypeBattaryP.ToString() + "|";

                    MultiTemplate = MultiTemplate + "DelayShooting" + separator + MyDev.DelayShooting.ToString() + "|";
                    MultiTemplate = MultiTemplate + "TimeKill" + separator + MyDev.TimeKill.ToString() + "|";
                    // Only Zombie_S is saved under "Zombie". On load the same value goes into
                    // Zombie_S and, when pov is 1, into Zombie_P as well.
                    MultiTemplate = MultiTemplate + "Zombie" + separator + MyDev.Zombie_S.ToString() + "|";
                    MultiTemplate = MultiTemplate + "isTimeShockHitInTheGun" + separator + MyDev.is_TimeShockHitInTheGun.ToString() + "|";
                    MultiTemplate = MultiTemplate + "Power" + separator + MyDev.Power.ToString() + "|";

                    MultiTemplate = MultiTemplate + "FullCycleOfRecharging" + separator + MyDev.FullCycleOfRecharging.ToString() + "|";
                    // feedback2 is read back for every gun, while is_VibrationBandagesOff is read
                    // back only when pov is 1.
                    MultiTemplate = MultiTemplate + "feedback2" + separator + MyDev.feedback2.ToString() + "|";
                    MultiTemplate = MultiTemplate + "RecoveryAfterResuscitation" + separator + MyDev.RecoveryAfterResuscitation.ToString() + "|";
                    MultiTemplate = MultiTemplate + "is_VibrationBandagesOff" + separator + MyDev.is_VibrationBandagesOff.ToString() + "|";

                    MultiTemplate = MultiTemplate + "RegenerationLife" + separator + MyDev.RegenerationLife.ToString() + "|";
                    MultiTemplate = MultiTemplate + "RegenerationInterval" + separator + MyDev.RegenerationInterval.ToString() + "|";
                    #endregion

                    #region Сохранение объекта и разделения записей

                    // '#' is appended after every record except for the last list item. For
                    // example, three guns give "id&1|...#id&2|...#id&3|...". If the last item is a
                    // point, the text ends with '#', and the loader skips the resulting empty
                    // record.
                    if (i < (listViewManager.Items.Count - 1))
                        MultiTemplate = MultiTemplate + "#";

                    #endregion
                }
            }

           
            // ************************    Диалог сохранения файла        **************************
            
            SaveFileDialog ofd1 = new SaveFileDialog();

            // When LangConf.trueload is 1, texts come from LangConf.LanguageBase; otherwise the
            // built-in Russian strings are used.
            if (LangConf.trueload == 1)
                ofd1.Title = (string)LangConf.LanguageBase["savetemplate"] as string;
            else
                ofd1.Title = "Сохранение шаблона...";

            ofd1.CheckPathExists = true;

            // The pattern *.mtlsd* also matches longer extensions that begin with mtlsd.
            if (LangConf.trueload == 1)
                ofd1.Filter = (string)LangConf.LanguageBase["template_settings"] as string + " (*.mtlsd*)|*.mtlsd*";
            else
                ofd1.Filter = "Шаблон настроек (*.mtlsd*)|*.mtlsd*";

            // DefaultExt supplies .mtlsd when the user types a name without an extension.
            ofd1.DefaultExt = "mtlsd";
            ofd1.RestoreDirectory = true;
            ofd1.ShowHelp = true;

            // The dialog opens in the templates folder under the startup path, which is the same
            // folder the path check below requires.
            ofd1.InitialDirectory = Application.StartupPath + "\\templates\\";
            DialogResult result = ofd1.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen path must contain the templates folder path as a substring; otherwise
                // a message is shown and nothing is written. A file in a subfolder of templates
                // also passes this check.
                string path = ofd1.FileName;
                // ***************            Проверка выбранного пути   *****************************
                if (path.Replace('/', '\\').Contains((Application.StartupPath + "\\templates\\").Replace('/', '\\')) == false)
                {
                    string tex1 = "";
                    string tex2 = "";
                    if (LangConf.trueload == 1)
                    {
                        tex1 = (string)LangConf.LanguageBase["template1"] as string;
                        tex2 = (string)LangConf.LanguageBase["template2"] as string;
                    }
                    else
                    {
                        tex1 = "Шаблон можно сохранить ТОЛЬКО в папку templates!";
                        tex2 = "Не сохранено!";
                    }

                    MessageBox.Show(tex1, tex2);
                    return;
                }
                // The whole text is written in one call as UTF-8, replacing any existing file of
                // that name; the loader reads it back with the same encoding.
                System.IO.File.WriteAllText(ofd1.FileName, MultiTemplate, Encoding.UTF8);
            }
            else if (result != System.Windows.Forms.DialogResult.Cancel)
            {
                // Any dialog result other than OK or Cancel is reported as a failed save; Cancel
                // returns silently.
                String text1 = "";
                String text2 = "";

                if (LangConf.trueload == 1)
                {
                    text1 = (string)LangConf.LanguageBase["template3"] as string;
                    text2 = (string)LangConf.LanguageBase["texterror"] as string;
                }
                else
                {
                    text1 = "Шаблон не сохранён!";
                    text2 = "Ошибка";
                }

                MessageBox.Show(text1, text2);
            }
        }

        /// <summary>
        /// Загрузка и запись мульти-шаблона
        /// </summary>
        private void LoadAndWriteFromMultiTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ************************    Диалог открытия файла        **************************
            OpenFileDialog ofd1 = new OpenFileDialog();

            // Title and filter follow the same language rule as the save dialog, so both dialogs
            // show the same file type.
            if (LangConf.trueload == 1)
                ofd1.Title = (string)LangConf.LanguageBase["load_the_template"] as string;
            else
                ofd1.Title = "Загрузка шаблона";

            if (LangConf.trueload == 1)
                ofd1.Filter = (string)LangConf.LanguageBase["template_settings"] as string + " (*.mtlsd*)|*.mtlsd*";
            else
                ofd1.Filter = "Шаблон настроек (*.mtlsd*)|*.mtlsd*";

            // Starts in the same templates folder the save uses, and the path check below enforces
            // that folder again.
            ofd1.InitialDirectory = Application.StartupPath + "\\templates\\";
            ofd1.RestoreDirectory = true;

            DialogResult result = ofd1.ShowDialog();

            Hashtable TheTemplatePat;
            // TheTemplate stays empty when the dialog is not confirmed, which the empty check
            // below turns into a silent return.
            string TheTemplate = "";
            
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Same substring rule as when saving: a path outside the templates folder shows an
                // error and nothing is read.
                string path = ofd1.FileName;
                // ***************            Проверка выбранного пути   *****************************
                if (path.Replace('/', '\\').Contains((Application.StartupPath + "\\templates\\").Replace('/', '\\')) == false)
                {
                    String text1 = "";
                    String text2 = "";
                    
                    if (LangConf.trueload == 1)
                    {
                        text1 = (string)LangConf.LanguageBase["template5"] as string;
                        text2 = (string)LangConf.LanguageBase["texterror"] as string;
                    }
                    else
                    {
                        text1 = "Загрузить шаблон можно ТОЛЬКО из папки templates";
                        text2 = "Ошибка";
                    }

                    MessageBox.Show(text1, text2);
                    return;
                }

                TheTemplate = System.IO.File.ReadAllText(path, System.Text.Encoding.UTF8);
            }
            // ************** Чтение файла и парсинг его на данные ***************

            if (TheTemplate == "")
            {
                // Reached on Cancel and on an empty file; no device is written.
                return;
            }

            // MyMultiTemplate maps each record's id string to a SortedList of that record's key
            // and value strings.
            SortedList MyMultiTemplate = new SortedList();
            // Example: "id&7|pov&0|Version&3#id&9|pov&1|Version&4" splits into two records, each
            // record into fields, and each field into a key such as "id" and a value such as "7".
            string[] mass1 = TheTemplate.Split('#');

            foreach (string stroka in mass1)
            {
                // An empty piece comes from a trailing '#' and is skipped.
                if (stroka == "")
                    continue;

                string[] mass2 = stroka.Split('|');

                SortedList MyTemplate = new SortedList();
                for (int i = 0; i < mass2.Length; i++)
                {
                    // The '|' after the last field yields an empty piece, which is skipped.
                    if (mass2[i] == "")
                        continue;

                    // Each field must contain '&': the first part is the key and the second the
                    // value, and a key repeated within one record makes SortedList.Add throw.
                    string[] mass3 = mass2[i].Split('&');
                    MyTemplate.Add(mass3[0], mass3[1]);
                }

                // Records are keyed by the id value as a string, the same form
                // GroupWriteSettingsFromMultiTemplate looks them up with Id.ToString().
                MyMultiTemplate.Add(MyTemplate["id"], MyTemplate);
            }

            // Everything parsed is passed on at once; guns without a matching record are skipped
            // there.
            GroupWriteSettingsFromMultiTemplate(MyMultiTemplate);
        }

        /// <summary>
        /// Групповая запись мульти-шаблона
        /// </summary>
        /// <param name="MyMultiTemplate">Данные мульти-шаблона для групповой записи</param>
        private void GroupWriteSettingsFromMultiTemplate(SortedList MyMultiTemplate)
        {
            // Any exception inside, such as a Convert.ToInt32 parse error or a repeated serial in
            // Bands_Test, ends the whole operation with one generic message; writes already sent
            // are not undone by this method.
            try
            {
                // DopInfo collects the names, or serials, and ids of guns that fail the second
                // pass, for the final message.
                String DopInfo = "";
                GunConf MyGunConf;
                // ElementsErrors holds the original DeviceInfo objects of guns whose first write
                // failed.
                ArrayList ElementsErrors = new ArrayList();
                // GeneralErrorWrite becomes -1 when a group partner fails both attempts or a
                // failed gun has no snapshot; it adds the group-error text to the failure message
                // title.
                int GeneralErrorWrite = 0;
                // Bands_Test maps serial to a copy of the settings intended for each written gun;
                // the retry pass and the final check both read from it.
                SortedList Bands_Test = new SortedList();

                // ************          Составляем список устройств для записи    *************
                for (int iMng = 0; iMng <= (listViewManager.Items.Count - 1); iMng++)
                {
                    // Items are taken from the list's Tag in display order, whether or not they
                    // are checked.
                    DeviceInfo devSource = (listViewManager.Items[iMng].Tag as DeviceInfo);    //Устройство, старое
                    
                    #region Групповая запись пистолетов
                    // Only guns are written; every other type only moves the progress bar forward.
                    if (devSource.TypeDevice == (int)EConstParam.ECONST_GUN)
                    {
                        SortedList aMassWriteStroka = new SortedList();
                        // A gun whose id has no record in the template is skipped entirely, along
                        // with its group partners.
                        if (MyMultiTemplate.ContainsKey(devSource.Id.ToString()) == false)
                            continue;
                        aMassWriteStroka = MyMultiTemplate[devSource.Id.ToString()] as SortedList;

                        // ********************      Копируем данные в новый обьект        **********************
                        DeviceInfo devNew1 = GetCopyObjDeviceInfo(devSource);

                        // **************      Сдесь чтобы данные изменить пришедшим       ***********************
                        int is_glb_povjazka = Convert.ToInt32(aMassWriteStroka["pov"]);

                        // devNew1 starts as a copy of devSource, so fields the template does not
                        // cover keep their current values. A missing key gives null, which
                        // Convert.ToInt32 turns into 0.
                        devNew1.Version = Convert.ToInt32(aMassWriteStroka["Version"]);
                        devNew1.Id_Team = Convert.ToInt32(aMassWriteStroka["Id_Team"]);
                        devNew1.Recoil = Convert.ToInt32(aMassWriteStroka["Recoil"]);
                        devNew1.CountHolder = Convert.ToInt32(aMassWriteStroka["CountHolder"]);
                        devNew1.TimeOffWithoutABandage = Convert.ToInt32(aMassWriteStroka["TimeOffWithoutABandage"]);
                        devNew1.PowerSignalS = Convert.ToInt32(aMassWriteStroka["PowerSignalS"]);
                        devNew1.TimeShock = Convert.ToInt32(aMassWriteStroka["TimeShock"]);
                        devNew1.TimeReload = Convert.ToInt32(aMassWriteStroka["TimeReload"]);
                        devNew1.TypeBattaryS = Convert.ToInt32(aMassWriteStroka["TypeBattaryS"]);
                        devNew1.ConfByte = Convert.ToInt32(aMassWriteStroka["ConfByte"]);
                        devNew1.HitsToDeath = Convert.ToInt32(aMassWriteStroka["HitsToDeath"]);
                        devNew1.TypeTranportStat = Convert.ToInt32(aMassWriteStroka["TypeTranportStat"]);
                        devNew1.TimerRespawn = Convert.ToInt32(aMassWriteStroka["TimerRespawn"]);
                        devNew1.HitLose = Convert.ToInt32(aMassWriteStroka["HitLose"]);
                        devNew1.Slips = Convert.ToInt32(aMassWriteStroka["slips"]);
                        devNew1.theSoundOfAFlyingBullet = Convert.ToInt32(aMassWriteStroka["theSoundOfAFlyingBullet"]);
                        devNew1.TimeAuto = Convert.ToInt32(aMassWriteStroka["TimeAuto"]);
                        devNew1.TurnCount = Convert.ToInt32(aMassWriteStroka["Turn"]);
                        devNew1.CountBullets = Convert.ToInt32(aMassWriteStroka["CountBullets"]);
                        devNew1.DelayShooting = Convert.ToInt32(aMassWriteStroka["DelayShooting"]);
                        devNew1.Zombie_S = Convert.ToInt32(aMassWriteStroka["Zombie"]);
                        devNew1.is_TimeShockHitInTheGun = Convert.ToInt32(aMassWriteStroka["isTimeShockHitInTheGun"]);
                        devNew1.Power = Convert.ToInt32(aMassWriteStroka["Power"]);
                        devNew1.FullCycleOfRecharging = Convert.ToInt32(aMassWriteStroka["FullCycleOfRecharging"]);
                        devNew1.feedback2 = Convert.ToInt32(aMassWriteStroka["feedback2"]);
                        devNew1.RecoveryAfterResuscitation = Convert.ToInt32(aMassWriteStroka["RecoveryAfterResuscitation"]);

                        devNew1.RegenerationLife = Convert.ToInt32(aMassWriteStroka["RegenerationLife"]);
                        devNew1.RegenerationInterval = Convert.ToInt32(aMassWriteStroka["RegenerationInterval"]);

                        // Vest-side fields are taken only when the saved device had a Povjazka
                        // (pov 1); with pov 0 they stay as devSource had them.
                        if (is_glb_povjazka == 1)
                        {
                            devNew1.SecureProtocol = Convert.ToInt32(aMassWriteStroka["SecureProtocol"]);
                            devNew1.TypeBattaryP = Convert.ToInt32(aMassWriteStroka["TypeBattaryP"]);
                            devNew1.TimeInvulnerability = Convert.ToInt32(aMassWriteStroka["TimeInvulnerability"]);
                            devNew1.TimeKill = Convert.ToInt32(aMassWriteStroka["TimeKill"]);
                            devNew1.VibrationFlyingBullets = Convert.ToInt32(aMassWriteStroka["VibrationFlyingBullets"]);
                            devNew1.RGBregim = Convert.ToInt32(aMassWriteStroka["RGBregim"]);
                            devNew1.Zombie_P = Convert.ToInt32(aMassWriteStroka["Zombie"]);
                            devNew1.is_VibrationBandagesOff = Convert.ToInt32(aMassWriteStroka["is_VibrationBandagesOff"]);
                        }

                        // The snapshot is copied before the group branch sets devNew1.Slips to 0,
                        // so Bands_Test keeps the template's Slips value and is not affected by
                        // later edits to devNew1; a second gun with the same serial makes Add
                        // throw.
                        DeviceInfo devNew11 = GetCopyObjDeviceInfo(devNew1);
                        Bands_Test.Add(devNew11.Serial, devNew11);
                        // ***************      Если устоойство входит в группу       **************************
                        if (devSource.GroupForMultiGamer > 0)
                        {
                            // A group number above 0 means the gun has partners. The gun itself is
                            // then written with Slips 0, while its snapshot and its partners keep
                            // their own Slips values.
                            devNew1.Slips = 0;
                            // Partners are searched in MassDevices, not in the list view.
                            for (int i2 = 0; i2 < MassDevices.Count; i2++)
                            {
                                DeviceInfo devGr = MassDevices[i2] as DeviceInfo;    //Устройство, старое

                                // Headbands are never treated as partners.
                                if (devGr.TypeDevice == (int)EConstParam.ECONST_HEADBAND)
                                    continue;

                                #region работа для группового устройства
                                // A partner shares the gun's GroupForMultiGamer value and has a
                                // different serial.
                                if (devGr.GroupForMultiGamer == devSource.GroupForMultiGamer && devGr.Serial != devSource.Serial)
                                {
                                    // ***************      if group device is selected for workout time      *************
                                    int flag_take_only_parameter = 0;
                                    // A partner that is itself checked in the list is left alone
                                    // here; only unchecked partners receive the shared fields.
                                    for (int i1 = 0; i1 < listViewManager.CheckedItems.Count; i1++)
                                    {
                                        DeviceInfo devTest = listViewManager.CheckedItems[i1].Tag as DeviceInfo;
                                        if (devTest.Serial == devGr.Serial)
                                        {
                                            flag_take_only_parameter = 1;
                                            break;
                                        }
                                    }

                                    // ******          apply changes in "devNew" device object        *********
                                    if (flag_take_only_parameter == 0)
                                    {
                                        #region s copy 
                                        // The partner copy takes only the group-wide fields below
                                        // from devNew1 (hits to death, team, the timing values and
                                        // recovery); all its other settings stay as they were.
                                        DeviceInfo devNew2 = GetCopyObjDeviceInfo(devGr);
                                        #endregion

                                        // ****************            changes applied      *******************
                                        devNew2.HitsToDeath = devNew1.HitsToDeath;
                                        devNew2.Id_Team = devNew1.Id_Team;
                                        devNew2.TimeOffWithoutABandage = devNew1.TimeOffWithoutABandage;
                                        devNew2.TimerRespawn = devNew1.TimerRespawn;
                                        devNew2.TimeShock = devNew1.TimeShock;
                                        devNew2.TimeKill = devNew1.TimeKill;
                                        devNew2.TimeInvulnerability = devNew1.TimeInvulnerability;
                                        devNew2.RecoveryAfterResuscitation = devNew1.RecoveryAfterResuscitation;

                                        #region We form priority settings gun
                                        // ConfByte becomes an 8-character binary string: the
                                        // (byte) cast keeps the low 8 bits and the loop adds
                                        // leading zeros, so index 0 is bit 7 and index 4 is bit 3.
                                        String Binar = Convert.ToString((byte)devNew2.ConfByte, 2);
                                        for (int i = Binar.Length; i < 8; i++)
                                            Binar = Binar.Insert(0, "0");

                                        // The gun's original ConfByte is padded the same way; it
                                        // supplies the two bits copied below.
                                        String Binar2 = Convert.ToString((byte)devSource.ConfByte, 2);
                                        for (int i = Binar2.Length; i < 8; i++)
                                            Binar2 = Binar2.Insert(0, "0");

                                        // Bits 7 and 3 of the partner's byte are replaced by those
                                        // of devSource, and the other six stay. Example: partner 5
                                        // = 00000101 and gun 136 = 10001000 give 10001101 = 141.
                                        Binar = Binar.Remove(0, 1);
                                        Binar = Binar.Insert(0, Binar2[0].ToString());
                                        Binar = Binar.Remove(4, 1);
                                        Binar = Binar.Insert(4, Binar2[4].ToString());

                                        // Parsed back as base 2, so the result is always in the
                                        // range 0 to 255.
                                        devNew2.ConfByte = Convert.ToInt32(Binar, 2);
                                        #endregion

                                        #region SendingOneGun
                                        // ws 0 means the write went through; any other value leads
                                        // to one retry.
                                        int ws = 0;

                                        // The lock keeps other code that locks MyTranslator from
                                        // using it during this write.
                                        lock (MyTranslator)
                                        {
                                            ws = MyTranslator.SetDeviceConfg(devGr, devNew2, panelPIn, labelInfo);
                                        }

                                        if (ws == 0)        //0 - Припятствий нет, 1-есть припятсвия
                                        {
                                            devGr = devNew2;
                                        }
                                        else
                                        {
                                            // One retry after 150 ms. A second non-zero result
                                            // marks a group error, and the partner gets no further
                                            // attempt in this run.
                                            System.Threading.Thread.Sleep(150);
                                            lock (MyTranslator)
                                            {
                                                ws = MyTranslator.SetDeviceConfg(devGr, devNew2, panelPIn, labelInfo);
                                            }
                                            if (ws == 0)        //0 - Припятствий нет, 1-есть припятсвия
                                            {
                                                devGr = devNew2;
                                            }
                                            else
                                            {
                                                GeneralErrorWrite = -1;
                                            }
                                        }
                                        #endregion
                                    }
                                }
                                #endregion
                            }
                        }

                        #region Write gun 1
                        
                        // The gun itself is written after its partners.
                        lock (MyTranslator)
                        {
                            int ws = MyTranslator.SetDeviceConfg(devSource, devNew1, panelPIn, labelInfo);
                            // Even when the device call succeeds, the write counts as failed if
                            // ComparisonDevices returns -1 for the new and old objects; such guns
                            // join ElementsErrors for the second pass.
                            if ((ComparisonDevices(devNew1, devSource) == -1))
                            {
                                ws = -1;
                            }
                            
                            if (ws < 0)
                            {
                                ElementsErrors.Add(devSource);
                            }
                            else
                            {
                                #region Copy data Bands
                                // After success the vest fields are copied into the MassDevices
                                // entry with the same serial and into its Povjazka; an entry
                                // without a Povjazka is left unchanged.
                                for (int i1 = 0; i1 < MassDevices.Count; i1++)
                                {
                                    if ((MassDevices[i1] as DeviceInfo).Serial == devSource.Serial)
                                    {
                                        if ((MassDevices[i1] as DeviceInfo).Povjazka == null) break;

                                        (MassDevices[i1] as DeviceInfo).SecureProtocol = devNew1.SecureProtocol;
                                        (MassDevices[i1] as DeviceInfo).TimeInvulnerability = devNew1.TimeInvulnerability;
                                        (MassDevices[i1] as DeviceInfo).TimeKill = devNew1.TimeKill;
                                        (MassDevices[i1] as DeviceInfo).Povjazka.SecureProtocol = devNew1.SecureProtocol;
                                        (MassDevices[i1] as DeviceInfo).Povjazka.TimeInvulnerability = devNew1.TimeInvulnerability;
                                        (MassDevices[i1] as DeviceInfo).Povjazka.TimeKill = devNew1.TimeKill;

                                        break;
                                    }
                                }
                                #endregion
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region Воспомогательные внутренние функции
                    // Progress uses integer arithmetic. With panelPOut 300 pixels wide and 4
                    // items, each step is 75, so after the second item the bar is 150 wide; with
                    // more items than pixels the step is 0.
                    panelPIn.Width = (iMng + 1) * (panelPOut.Width / listViewManager.Items.Count);
                    // DoEvents lets the form repaint and process input during the loop, so other
                    // handlers can run before the method finishes.
                    Application.DoEvents();
                    #endregion
                }

                // Counterr counts second-pass failures and, later, guns that fail the final
                // comparison.
                int Counterr = 0;
                if (ElementsErrors.Count > 0)
                {
                    #region ************** Группоаня запись полос ****************

                    // Second pass: each failed gun is written again from its Bands_Test snapshot
                    // instead of devNew1, so the retry carries the template's Slips value.
                    for (int i = 0; i < ElementsErrors.Count; i++)
                    {
                        DeviceInfo devSource = ElementsErrors[i] as DeviceInfo;    //Устройство, старое
                        if (devSource.TypeDevice == (int)EConstParam.ECONST_GUN)
                        {
                            DeviceInfo devStroka = (Bands_Test[devSource.Serial] as DeviceInfo);
                            // A missing snapshot only sets the group-error flag; the gun is not
                            // counted in Counterr.
                            if (devStroka == null)
                            {
                                GeneralErrorWrite = -1;
                                continue;
                            }
                            lock (MyTranslator)
                            {
                                int ErrorWrite;

                                // In this pass only a negative result counts as failure, and no
                                // comparison follows.
                                ErrorWrite = MyTranslator.SetDeviceConfg(devSource, devStroka, panelPIn, labelInfo);
                                if (ErrorWrite < 0)
                                {
                                    Counterr++;
                                    // ListNames is looked up by serial to find a display name;
                                    // without one, the serial is shown instead.
                                    MyGunConf = ListNames[devSource.Serial] as GunConf;
                                    if (DopInfo != "")
                                        DopInfo = DopInfo + ", ";

                                    if (MyGunConf != null)
                                        DopInfo = DopInfo + MyGunConf.name + " (id=" + devSource.Id + ")";
                                    else
                                        DopInfo = DopInfo + devSource.Serial.ToString() + " (id=" + devSource.Id + ")";
                                    
                                }
                                else
                                {
                                    #region Copy data Bands
                                    // A successful retry copies the vest fields from the snapshot
                                    // into the MassDevices entry and its Povjazka, the same way as
                                    // after the first write.
                                    for (int i1 = 0; i1 < MassDevices.Count; i1++)
                                    {
                                        if ((MassDevices[i1] as DeviceInfo).Serial == devSource.Serial)
                                        {
                                            if ((MassDevices[i1] as DeviceInfo).Povjazka == null) break;

                                            (MassDevices[i1] as DeviceInfo).SecureProtocol = devStroka.SecureProtocol;
                                            (MassDevices[i1] as DeviceInfo).TimeInvulnerability = devStroka.TimeInvulnerability;
                                            (MassDevices[i1] as DeviceInfo).TimeKill = devStroka.TimeKill;
                                            (MassDevices[i1] as DeviceInfo).Povjazka.SecureProtocol = devStroka.SecureProtocol;
                                            (MassDevices[i1] as DeviceInfo).Povjazka.TimeInvulnerability = devStroka.TimeInvulnerability;
                                            (MassDevices[i1] as DeviceInfo).Povjazka.TimeKill = devStroka.TimeKill;


                                            break;
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }

                        #region Воспомогательные внутренние функции
                        // Progress is now scaled to the number of failed guns; for example, 2
                        // failures on a 300-pixel bar give steps of 150.
                        panelPIn.Width = (i + 1) * (panelPOut.Width / ElementsErrors.Count);
                        Application.DoEvents();
                        #endregion
                    }
                    #endregion

                    // This message can appear only when at least one gun needed the second pass.
                    if ((Counterr > 0) || (GeneralErrorWrite < 0))
                    {
                        String tex1 = "";
                        String tex2 = "";
                        String tex3 = "";
                        String tex4 = "";
                        if (LangConf.trueload == 1)
                        {
                            tex1 = (string)LangConf.LanguageBase["GroupWrite1"] as string;
                            tex2 = (string)LangConf.LanguageBase["GroupWrite2"] as string;
                            tex3 = (string)LangConf.LanguageBase["GroupWrite3"] as string;
                            tex4 = (string)LangConf.LanguageBase["GroupWrite4"] as string;
                        }
                        else
                        {
                            tex1 = "Неудач";
                            tex2 = "из";
                            tex3 = "Ошибки обновления информации";
                            tex4 = "Ошибка записи критических параметров в группах";
                        }

                        // A group error adds the group text to the title; otherwise the title is
                        // just the update-error text. The total shown is the number of checked
                        // items.
                        if (GeneralErrorWrite < 0)
                        {
                            MessageBox.Show(tex1 + " " + Counterr + " " + tex2 + " " + listViewManager.CheckedItems.Count + ": " + DopInfo, tex3 + ". " + tex4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show(tex1 + " " + Counterr + " " + tex2 + " " + listViewManager.CheckedItems.Count + ": " + DopInfo, tex3, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // ****************     Проверка пистолетов        ***********
                for (int i = 0; i < listViewManager.CheckedItems.Count; i++)
                {
                    // The final check walks only checked guns that have a snapshot and counts each
                    // one for which ComparisonDevices returns -1 between the snapshot and the
                    // listed object, adding to the second-pass failures.
                    DeviceInfo devSource = listViewManager.CheckedItems[i].Tag as DeviceInfo;    //Устройство, старое
                    
                    if (devSource.TypeDevice != (int)EConstParam.ECONST_GUN)
                        continue;

                    if (Bands_Test.ContainsKey(devSource.Serial) == false)
                        continue;
                    
                    DeviceInfo devChanging = Bands_Test[devSource.Serial] as DeviceInfo;     //Устройство, новое


                    if (ComparisonDevices(devChanging, devSource) == -1)
                    {
                        Counterr++;
                    }
                }

                // The progress bar is cleared before the result is shown.
                panelPIn.Width = 0;
                // With no failures, the status label shows success and ElementsActiveInGroupChange
                // is cleared, ending the record of controls touched in the group edit.
                if (Counterr == 0)
                {
                    labelInfo.ForeColor = Color.Black;

                    if (LangConf.trueload == 1)
                    {
                        labelInfo.Text = (string)LangConf.LanguageBase["labelInfoWriteGroupDataOk"] as string;
                    }
                    else
                    {
                        labelInfo.Text = "Групповая запись данных прошла успешно";
                    }

                    ElementsActiveInGroupChange.Clear();
                }
                else
                {
                    String tex1 = "";
                    String tex2 = "";
                    String tex3 = "";
                    if (LangConf.trueload == 1)
                    {
                        tex1 = (string)LangConf.LanguageBase["labelInfoWriteDataError"] as string;
                        tex2 = (string)LangConf.LanguageBase["gwsfmt1"] as string;
                        tex3 = (string)LangConf.LanguageBase["texterror"] as string;
                    }
                    else
                    {
                        tex1 = "В процессе обмена данными произошла ошибка (" + Counterr + ").";
                        tex2 = "Повторить групповую запись?";
                        tex3 = "Ошибка";
                    }

                    LangReplace MyRep = new LangReplace(LangConf);
                    // Yes runs the whole method again with the same template for every gun, not
                    // only the failed ones; each repeat is a nested call, so every further Yes
                    // adds one level to the call stack.
                    if (MessageBox.Show(tex1 + " " + tex2, tex3, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        GroupWriteSettingsFromMultiTemplate(MyMultiTemplate);
                    }
                    else
                    {
                        // No leaves the failure shown in red in the status label.
                        labelInfo.ForeColor = Color.Red;
                        
                        if (LangConf.trueload == 1)
                        {
                            labelInfo.Text = (string)LangConf.LanguageBase["labelInfoWriteDataError"] as string;
                        }
                        else
                        {
                            labelInfo.Text = "В процессе обмена данными произошла ошибка (" + Counterr + ").";
                        }
                    }
                }
                
            }
            catch (Exception rr)
            {
                // The exception's own details are not shown; only the fixed texts passed through
                // MyRep.replace appear.
                LangReplace MyRep = new LangReplace(LangConf);
                MessageBox.Show(MyRep.replace("Ошибка записи мульти-шаблона"), MyRep.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Групповое изменение Типа выстрела
        /// </summary>
        private void checkBox_TimeShockHitInTheGun_CheckedChanged(object sender, EventArgs e)
        {
            // Records checkBox_TimeShockHitInTheGun once per group edit and sets its text colour
            // to the default.
            if (change_norobr == 1) return;

            if (is_group_setting_change == 1)
            {
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_TimeShockHitInTheGun") == false)
                    ElementsActiveInGroupChange.Add("checkBox_TimeShockHitInTheGun", 1);

                checkBox_TimeShockHitInTheGun.ForeColor = color_control_fore_default;
            }
        }

        /// <summary>
        /// Групповое изменение антивибор при жилете
        /// </summary>
        private void checkBox_offvibro_p_CheckedChanged(object sender, EventArgs e)
        {
            // Records checkBox_offvibro_p once per group edit and sets its text colour to the
            // default.
            if (change_norobr == 1) return;

            if (is_group_setting_change == 1)
            {
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_offvibro_p") == false)
                    ElementsActiveInGroupChange.Add("checkBox_offvibro_p", 1);

                checkBox_offvibro_p.ForeColor = color_control_fore_default;
            }
        }

        /// <summary>
        /// Групповое изменение режима разрешения
        /// </summary>
        private void comboBox_ravenindication_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Records comboBox_ravenindication once per group edit and sets its background to the
            // default.
            if (change_norobr == 1) return;

            if (is_group_setting_change == 1)
            {
                if (ElementsActiveInGroupChange.ContainsKey("comboBox_ravenindication") == false)
                    ElementsActiveInGroupChange.Add("comboBox_ravenindication", 1);

                comboBox_ravenindication.BackColor = color_control_bg_default;
            }
        }

        /// <summary>
        /// Групповое изменение сенсора руки
        /// </summary>
        private void checkBox_HandSensor_CheckedChanged(object sender, EventArgs e)
        {
            // Records checkBox_HandSensor once per group edit and sets its text colour to the
            // default; the region only groups these lines.
            if (change_norobr == 1) return;
            #region FormatLog
            if (is_group_setting_change == 1)
            {
                if (ElementsActiveInGroupChange.ContainsKey("checkBox_HandSensor") == false)
                    ElementsActiveInGroupChange.Add("checkBox_HandSensor", 1);

                checkBox_HandSensor.ForeColor = color_control_fore_default;
            }
            #endregion
        }

        private void label_minimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void FormDevice_Resize(object sender, EventArgs e)
        {
            switch (this.WindowState)
            {
                case FormWindowState.Normal:
                case FormWindowState.Maximized:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Получение списка устройств в панели
        /// </summary>
        /// <returns></returns>
        public ArrayList GetCurrDevicesInList()
        {
            // Returns the Tag of each list item in display order, checked or not; the list holds
            // the same objects, not copies, and an item whose Tag is not a DeviceInfo adds null.
            ArrayList TmpDeviceList = new ArrayList();
            for (int i = 0; i <= (listViewManager.Items.Count - 1); i++)
            {
                DeviceInfo dev = listViewManager.Items[i].Tag as DeviceInfo;
                TmpDeviceList.Add(dev);
            }

            return TmpDeviceList;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose(true) call; the base class
            // cleanup runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    
}
