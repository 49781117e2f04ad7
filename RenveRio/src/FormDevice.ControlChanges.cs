/*
 * Handles edits on the device settings form. Arrow labels swap neighbouring entries of the
 * four-value priority array kept in panel_prioritet1.Tag. The setting controls' value, selection,
 * check and click handlers record which controls the user touched during a group edit: when
 * change_norobr is not 1 and is_group_setting_change is 1, the control's name (or a shared key) is
 * added to ElementsActiveInGroupChange once and its colour is reset to the default.
 * ConvertPriority turns a stored index 0..23 into a priority order. The radio base ID combo box
 * pairs a Click handler with its SelectedIndexChanged handler through is_load_idb, then asks for
 * confirmation, sends the change up to five times and checks each reply by reading the ID back.
 */
using System;
using System.Windows.Forms;
using System.Threading;
namespace RenveRio
{
    public partial class FormDevice : System.Windows.Forms.Form
    {
        //дополниетельные функции
        /// <summary>
        /// Формирует данные прироритетов
        /// </summary>
        private int[] ConvertPriority(int rpr)
        {
            // Maps an index to one of the 24 orderings of 3, 2, 1 and 0, listed in descending
            // lexicographic order. The index equals 6 * (3 - rez[0]), plus 2 times the rank of
            // rez[1] among the three values left, plus the rank of rez[2] among the two left, with
            // ranks counted from the largest. Example: 7 = 6 * (3 - 2) + 0 + 1 gives {2, 3, 0, 1}.
            // A new array is built on every call.
            int[] rez = new int[4];
            switch (rpr)
            {
                // Across all cases the trailing comments pair 3 with Грудь, 2 with Живот, 1 with
                // Голова and 0 with Ухо, in array order.
                case 0: { rez[0] = 3; rez[1] = 2; rez[2] = 1; rez[3] = 0; break; }//"Грудь", "Живот", "Голова", "Ухо"
                case 1: { rez[0] = 3; rez[1] = 2; rez[2] = 0; rez[3] = 1; break; }//"Грудь", "Живот", "Ухо",  "Голова"
                case 2: { rez[0] = 3; rez[1] = 1; rez[2] = 2; rez[3] = 0; break; }//"Грудь", "Голова", "Живот", "Ухо"
                case 3: { rez[0] = 3; rez[1] = 1; rez[2] = 0; rez[3] = 2; break; }//"Грудь", "Голова", "Ухо",  "Живот"
                case 4: { rez[0] = 3; rez[1] = 0; rez[2] = 2; rez[3] = 1; break; }//"Грудь", "Ухо",  "Живот", "Голова"
                case 5: { rez[0] = 3; rez[1] = 0; rez[2] = 1; rez[3] = 2; break; }//"Грудь", "Ухо",  "Голова", "Живот"
                case 6: { rez[0] = 2; rez[1] = 3; rez[2] = 1; rez[3] = 0; break; }//"Живот", "Грудь", "Голова", "Ухо" 
                case 7: { rez[0] = 2; rez[1] = 3; rez[2] = 0; rez[3] = 1; break; }//"Живот", "Грудь", "Ухо",  "Голова"
                case 8: { rez[0] = 2; rez[1] = 1; rez[2] = 3; rez[3] = 0; break; }//"Живот", "Голова", "Грудь", "Ухо" 
                case 9: { rez[0] = 2; rez[1] = 1; rez[2] = 0; rez[3] = 3; break; }//"Живот", "Голова", "Ухо",  "Грудь"
                case 10: { rez[0] = 2; rez[1] = 0; rez[2] = 3; rez[3] = 1; break; }//"Живот", "Ухо",  "Грудь", "Голова" 
                case 11: { rez[0] = 2; rez[1] = 0; rez[2] = 1; rez[3] = 3; break; }//"Живот", "Ухо",  "Голова", "Грудь"
                case 12: { rez[0] = 1; rez[1] = 3; rez[2] = 2; rez[3] = 0; break; }//"Голова", "Грудь", "Живот", "Ухо" 
                case 13: { rez[0] = 1; rez[1] = 3; rez[2] = 0; rez[3] = 2; break; }//"Голова", "Грудь", "Ухо",  "Живот"
                case 14: { rez[0] = 1; rez[1] = 2; rez[2] = 3; rez[3] = 0; break; }//"Голова", "Живот", "Грудь", "Ухо" 
                case 15: { rez[0] = 1; rez[1] = 2; rez[2] = 0; rez[3] = 3; break; }//"Голова", "Живот", "Ухо",  "Грудь"
                case 16: { rez[0] = 1; rez[1] = 0; rez[2] = 3; rez[3] = 2; break; }//"Голова", "Ухо",  "Грудь", "Живот" 
                case 17: { rez[0] = 1; rez[1] = 0; rez[2] = 2; rez[3] = 3; break; }//"Голова", "Ухо",  "Живот", "Грудь"
                case 18: { rez[0] = 0; rez[1] = 3; rez[2] = 2; rez[3] = 1; break; }//"Ухо",  "Грудь", "Живот", "Голова" 
                case 19: { rez[0] = 0; rez[1] = 3; rez[2] = 1; rez[3] = 2; break; }//"Ухо",  "Грудь", "Голова", "Живот"
                case 20: { rez[0] = 0; rez[1] = 2; rez[2] = 3; rez[3] = 1; break; }//"Ухо",  "Живот", "Грудь", "Голова" 
                case 21: { rez[0] = 0; rez[1] = 2; rez[2] = 1; rez[3] = 3; break; }//"Ухо",  "Живот", "Голова", "Грудь"
                case 22: { rez[0] = 0; rez[1] = 1; rez[2] = 3; rez[3] = 2; break; }//"Ухо",  "Голова", "Грудь", "Живот" 
                case 23: { rez[0] = 0; rez[1] = 1; rez[2] = 2; rez[3] = 3; break; }//"Ухо",  "Голова", "Живот", "Грудь"
                // Any index outside 0..23, such as -1 or 24, gets the same order as case 0 instead
                // of the all-zero array the method starts with.
                default: { rez[0] = 3; rez[1] = 2; rez[2] = 1; rez[3] = 0; break; }
            }
            return rez;
        }
        //вызывается панелями индикации приоритета для визуализации смены приоритетов стрелочками
        private void label_sz2top_Click(object sender, EventArgs e)
        {
            // Example: Tag {3, 2, 1, 0} becomes {2, 3, 1, 0}. Tag must already hold an int[] of at
            // least four entries: the as-cast yields null for any other object, and the reads
            // below would then throw. A fresh array replaces Tag instead of the old one being
            // edited in place.
            int[] prz = panel_prioritet1.Tag as int[];
            int[] ch = new int[4];
            //меняем местами 0 и 1
            ch[0] = prz[1];
            ch[1] = prz[0];
            ch[2] = prz[2];
            ch[3] = prz[3];
            panel_prioritet1.Tag = ch;
            // Called only after the swapped array is stored in Tag. The change_norobr check lives
            // inside PrioritetPanelGrChAct, so this call runs even when marking is suppressed.
            TransformPanelsPriorityForConf();
            //расскрашиваем 
            PrioritetPanelGrChAct();
        }
        //вызывается панелями индикации приоритета для визуализации смены приоритетов стрелочками
        private void label_sz2bottom_Click(object sender, EventArgs e)
        {
            // Example: {3, 2, 1, 0} becomes {3, 1, 2, 0}. label_sz3top_Click performs exactly the
            // same swap, so both labels move the same pair.
            int[] prz = panel_prioritet1.Tag as int[];
            int[] ch = new int[4];
            //меняем местами 1 и 2
            ch[0] = prz[0];
            ch[1] = prz[2];
            ch[2] = prz[1];
            ch[3] = prz[3];
            // Same order of steps as label_sz2top_Click: store the new array, then transform the
            // panels, then mark the priority block.
            panel_prioritet1.Tag = ch;
            TransformPanelsPriorityForConf();
            PrioritetPanelGrChAct();
        }
        //вызывается панелями индикации приоритета для визуализации смены приоритетов стрелочками
        private void label_sz3top_Click(object sender, EventArgs e)
        {
            // Identical to label_sz2bottom_Click. Example: {2, 3, 1, 0} becomes {2, 1, 3, 0}.
            int[] prz = panel_prioritet1.Tag as int[];
            int[] ch = new int[4];
            //меняем местами 1 и 2
            ch[0] = prz[0];
            ch[1] = prz[2];
            ch[2] = prz[1];
            ch[3] = prz[3];
            panel_prioritet1.Tag = ch;
            TransformPanelsPriorityForConf();
            PrioritetPanelGrChAct();
        }
        //вызывается панелями индикации приоритета для визуализации смены приоритетов стрелочками
        private void label_sz3bottom_Click(object sender, EventArgs e)
        {
            // Example: {3, 2, 1, 0} becomes {3, 2, 0, 1}. Every arrow handler swaps only
            // neighbours, so moving the last entry to the front takes three clicks.
            int[] prz = panel_prioritet1.Tag as int[];
            int[] ch = new int[4];
            //меняем местами 2 и 3
            ch[0] = prz[0];
            ch[1] = prz[1];
            ch[2] = prz[3];
            ch[3] = prz[2];
            panel_prioritet1.Tag = ch;
            TransformPanelsPriorityForConf();
            PrioritetPanelGrChAct();
        }
        //вызывается панелями индикации приоритета для визуализации смены приоритетов стрелочками
        private void label_sz4top_Click(object sender, EventArgs e)
        {
            // Identical to label_sz3bottom_Click: entries 2 and 3 trade places.
            int[] prz = panel_prioritet1.Tag as int[];
            int[] ch = new int[4];
            //меняем местами 2 и 3
            ch[0] = prz[0];
            ch[1] = prz[1];
            ch[2] = prz[3];
            ch[3] = prz[2];
            panel_prioritet1.Tag = ch;
            TransformPanelsPriorityForConf();
            PrioritetPanelGrChAct();
        }
        /// <summary>
        /// Pattern shared by the marking handlers below. While change_norobr is 1, nothing happens.
        /// Otherwise, and only during a group edit (is_group_setting_change == 1), the control's
        /// own name goes into ElementsActiveInGroupChange with value 1 and its back colour returns
        /// to color_control_bg_default. Outside a group edit the handler does nothing.
        /// </summary>
        private void comboBoxTeam_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While change_norobr is 1, changes of this control are not recorded, whether they
            // come from the user or from code.
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                // The key is checked first so that a second change of the same control leaves one
                // entry instead of calling Add again for a key that is already there.
                if (!ElementsActiveInGroupChange.ContainsKey("comboBoxTeam"))
                    ElementsActiveInGroupChange.Add("comboBoxTeam", 1);
                // Combo and numeric boxes reset BackColor. The check boxes further down reset
                // ForeColor with color_control_fore_default instead.
                comboBoxTeam.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// The key string must stay equal to the one in numericUpDown_CountBullets_Click, so the
        /// value change and the click map to one shared entry.
        /// </summary>
        private void numericUpDown_CountBullets_ValueChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountBullets"))
                    ElementsActiveInGroupChange.Add("numericUpDown_CountBullets", 1);
                numericUpDown_CountBullets.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Same pattern for the turn combo box, under its own name as key.
        /// </summary>
        private void comboBoxTurn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBoxTurn"))
                    ElementsActiveInGroupChange.Add("comboBoxTurn", 1);
                comboBoxTurn.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Shares its key with numericUpDown_TimeReload_Click below.
        /// </summary>
        private void numericUpDown_TimeReload_ValueChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeReload"))
                    ElementsActiveInGroupChange.Add("numericUpDown_TimeReload", 1);
                numericUpDown_TimeReload.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Shares its key with numericUpDown_CountHolder_Click below.
        /// </summary>
        private void numericUpDown_CountHolder_ValueChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountHolder"))
                    ElementsActiveInGroupChange.Add("numericUpDown_CountHolder", 1);
                numericUpDown_CountHolder.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Shares its key with numericUpDown_CountHits_Click below.
        /// </summary>
        private void numericUpDown_CountHits_ValueChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountHits"))
                    ElementsActiveInGroupChange.Add("numericUpDown_CountHits", 1);
                numericUpDown_CountHits.BackColor = color_control_bg_default;
            }
        }
        private void comboBoxDamage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBoxDamage"))
                    ElementsActiveInGroupChange.Add("comboBoxDamage", 1);
                comboBoxDamage.BackColor = color_control_bg_default;
            }
        }
        private void comboBoxPower_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBoxPower"))
                    ElementsActiveInGroupChange.Add("comboBoxPower", 1);
                comboBoxPower.BackColor = color_control_bg_default;
            }
        }
        private void comboBoxTimerRespawn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBoxTimerRespawn"))
                    ElementsActiveInGroupChange.Add("comboBoxTimerRespawn", 1);
                comboBoxTimerRespawn.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Shares its key with numericUpDown_TimeShock_Click below.
        /// </summary>
        private void numericUpDown_TimeShock_ValueChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeShock"))
                    ElementsActiveInGroupChange.Add("numericUpDown_TimeShock", 1);
                numericUpDown_TimeShock.BackColor = color_control_bg_default;
            }
        }
        private void comboBox_RecoveryAfterResuscitation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_RecoveryAfterResuscitation"))
                    ElementsActiveInGroupChange.Add("comboBox_RecoveryAfterResuscitation", 1);
                comboBox_RecoveryAfterResuscitation.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Shares its key with numericUpDown_TimeKill_Click below.
        /// </summary>
        private void numericUpDown_TimeKill_ValueChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeKill"))
                    ElementsActiveInGroupChange.Add("numericUpDown_TimeKill", 1);
                numericUpDown_TimeKill.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// No Click handler in this file pairs with this numeric box, so only a value change marks
        /// it.
        /// </summary>
        private void numericUpDown_TimeInvulnerability_ValueChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeInvulnerability"))
                    ElementsActiveInGroupChange.Add("numericUpDown_TimeInvulnerability", 1);
                numericUpDown_TimeInvulnerability.BackColor = color_control_bg_default;
            }
        }
        private void comboBox_slips_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_slips"))
                    ElementsActiveInGroupChange.Add("comboBox_slips", 1);
                comboBox_slips.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// First of the check box handlers. The key is the control name, and the reset applies to
        /// ForeColor, not BackColor.
        /// </summary>
        private void checkBox_SoundRecharge_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_SoundRecharge"))
                    ElementsActiveInGroupChange.Add("checkBox_SoundRecharge", 1);
                // Only the text colour changes; the Checked value the user set stays as it is.
                checkBox_SoundRecharge.ForeColor = color_control_fore_default;
            }
        }
        private void checkBox_theSoundOfAFlyingBullet_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_theSoundOfAFlyingBullet"))
                    ElementsActiveInGroupChange.Add("checkBox_theSoundOfAFlyingBullet", 1);
                checkBox_theSoundOfAFlyingBullet.ForeColor = color_control_fore_default;
            }
        }
        private void checkBox_VibrationFlyingBullets_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_VibrationFlyingBullets"))
                    ElementsActiveInGroupChange.Add("checkBox_VibrationFlyingBullets", 1);
                checkBox_VibrationFlyingBullets.ForeColor = color_control_fore_default;
            }
        }
        private void checkBox_OffIndication_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_OffIndication"))
                    ElementsActiveInGroupChange.Add("checkBox_OffIndication", 1);
                checkBox_OffIndication.ForeColor = color_control_fore_default;
            }
        }
        private void checkBoxFFire_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBoxFFire"))
                    ElementsActiveInGroupChange.Add("checkBoxFFire", 1);
                checkBoxFFire.ForeColor = color_control_fore_default;
            }
        }
        /// <summary>
        /// Same pattern; a renamed control must keep its key string in step, because the key is a
        /// literal and not taken from the control.
        /// </summary>
        private void checkBox_AutomaticReload_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_AutomaticReload"))
                    ElementsActiveInGroupChange.Add("checkBox_AutomaticReload", 1);
                checkBox_AutomaticReload.ForeColor = color_control_fore_default;
            }
        }
        private void checkBox_feedback2_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_feedback2"))
                    ElementsActiveInGroupChange.Add("checkBox_feedback2", 1);
                checkBox_feedback2.ForeColor = color_control_fore_default;
            }
        }
        private void checkBox_feedback_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_feedback"))
                    ElementsActiveInGroupChange.Add("checkBox_feedback", 1);
                checkBox_feedback.ForeColor = color_control_fore_default;
            }
        }
        private void checkBox_ShutOffAllSounds_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_ShutOffAllSounds"))
                    ElementsActiveInGroupChange.Add("checkBox_ShutOffAllSounds", 1);
                checkBox_ShutOffAllSounds.ForeColor = color_control_fore_default;
            }
        }
        private void checkBox_DelayShooting_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_DelayShooting"))
                    ElementsActiveInGroupChange.Add("checkBox_DelayShooting", 1);
                checkBox_DelayShooting.ForeColor = color_control_fore_default;
            }
        }
        private void checkBox_isMiles_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_isMiles"))
                    ElementsActiveInGroupChange.Add("checkBox_isMiles", 1);
                checkBox_isMiles.ForeColor = color_control_fore_default;
            }
        }
        /// <summary>
        /// Same pattern for the secure protocol check box.
        /// </summary>
        private void checkBox_SecureProtocol_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_SecureProtocol"))
                    ElementsActiveInGroupChange.Add("checkBox_SecureProtocol", 1);
                checkBox_SecureProtocol.ForeColor = color_control_fore_default;
            }
        }
        private void checkBox_recoil_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_recoil"))
                    ElementsActiveInGroupChange.Add("checkBox_recoil", 1);
                checkBox_recoil.ForeColor = color_control_fore_default;
            }
        }
        /// <summary>
        /// The transport, bandage and battery combo boxes below follow the BackColor variant of the
        /// pattern.
        /// </summary>
        private void comboBox_TypeTransportStat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_TypeTransportStat"))
                    ElementsActiveInGroupChange.Add("comboBox_TypeTransportStat", 1);
                comboBox_TypeTransportStat.BackColor = color_control_bg_default;
            }
        }
        private void comboBox_TimeOffWithoutABandage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_TimeOffWithoutABandage"))
                    ElementsActiveInGroupChange.Add("comboBox_TimeOffWithoutABandage", 1);
                comboBox_TimeOffWithoutABandage.BackColor = color_control_bg_default;
            }
        }
        private void comboBox_TypeBattaryS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_TypeBattaryS"))
                    ElementsActiveInGroupChange.Add("comboBox_TypeBattaryS", 1);
                comboBox_TypeBattaryS.BackColor = color_control_bg_default;
            }
        }
        private void comboBox_TypeBattaryP_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_TypeBattaryP"))
                    ElementsActiveInGroupChange.Add("comboBox_TypeBattaryP", 1);
                comboBox_TypeBattaryP.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Clicks on any of the four priority panels only mark the priority block; they do not
        /// change the order in Tag.
        /// </summary>
        private void panel_prioritet1_MouseClick(object sender, MouseEventArgs e)
        {
            PrioritetPanelGrChAct();
        }
        private void panel2_MouseClick(object sender, MouseEventArgs e)
        {
            PrioritetPanelGrChAct();
        }
        private void panel3_MouseClick(object sender, MouseEventArgs e)
        {
            PrioritetPanelGrChAct();
        }
        private void panel4_MouseClick(object sender, MouseEventArgs e)
        {
            PrioritetPanelGrChAct();
        }
        /// <summary>
        /// Each of the four coefficient boxes has its own key, unlike the four zone labels, which
        /// share the key prioritets.
        /// </summary>
        private void comboBox_DamageCoefficient1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient1"))
                    ElementsActiveInGroupChange.Add("comboBox_DamageCoefficient1", 1);
                comboBox_DamageCoefficient1.BackColor = color_control_bg_default;
            }
        }
        private void comboBox_DamageCoefficient2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient2"))
                    ElementsActiveInGroupChange.Add("comboBox_DamageCoefficient2", 1);
                comboBox_DamageCoefficient2.BackColor = color_control_bg_default;
            }
        }
        private void comboBox_DamageCoefficient3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient3"))
                    ElementsActiveInGroupChange.Add("comboBox_DamageCoefficient3", 1);
                comboBox_DamageCoefficient3.BackColor = color_control_bg_default;
            }
        }
        private void comboBox_DamageCoefficient4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient4"))
                    ElementsActiveInGroupChange.Add("comboBox_DamageCoefficient4", 1);
                comboBox_DamageCoefficient4.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Both radio buttons share the key regimvibro and both get the default fore colour, so the
        /// pair is recorded as one setting whichever button is used. The Click event is handled, so
        /// clicking a button that is already checked also marks the pair.
        /// </summary>
        private void radioButton_regimvibro1_Click(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("regimvibro"))
                    ElementsActiveInGroupChange.Add("regimvibro", 1);
                radioButton_regimvibro1.ForeColor = color_control_fore_default;
                radioButton_regimvibro2.ForeColor = color_control_fore_default;
            }
        }
        /// <summary>
        /// Mirror of radioButton_regimvibro1_Click with the same shared key and the same two colour
        /// resets.
        /// </summary>
        private void radioButton_regimvibro2_Click(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("regimvibro"))
                    ElementsActiveInGroupChange.Add("regimvibro", 1);
                radioButton_regimvibro1.ForeColor = color_control_fore_default;
                radioButton_regimvibro2.ForeColor = color_control_fore_default;
            }
        }
        /// <summary>
        /// The zone labels route through PrioritetPanelGrChAct like the panels and arrows.
        /// </summary>
        private void label_z1pr_Click(object sender, EventArgs e)
        {
            PrioritetPanelGrChAct();
        }
        private void label_z2pr_Click(object sender, EventArgs e)
        {
            PrioritetPanelGrChAct();
        }
        /// <summary>
        /// Shared by the arrow, panel and zone label handlers. All four priorities are recorded
        /// under the one key prioritets, and all four zone labels get the default fore colour
        /// together, so it does not matter which control triggered the call.
        /// </summary>
        private void PrioritetPanelGrChAct()
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                // One key for the whole block, because the arrows change several entries of one
                // array and not one control's value.
                if (!ElementsActiveInGroupChange.ContainsKey("prioritets"))
                    ElementsActiveInGroupChange.Add("prioritets", 1);
                label_z1pr.ForeColor = color_control_fore_default;
                label_z2pr.ForeColor = color_control_fore_default;
                label_z3pr.ForeColor = color_control_fore_default;
                label_z4pr.ForeColor = color_control_fore_default;
            }
        }
        private void label_z3pr_Click(object sender, EventArgs e)
        {
            PrioritetPanelGrChAct();
        }
        private void label_z4pr_Click(object sender, EventArgs e)
        {
            PrioritetPanelGrChAct();
        }
        /// <summary>
        /// Same ForeColor pattern, under the check box's own name.
        /// </summary>
        private void checkBox_FullCycleOfRecharging_CheckedChanged(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("checkBox_FullCycleOfRecharging"))
                    ElementsActiveInGroupChange.Add("checkBox_FullCycleOfRecharging", 1);
                checkBox_FullCycleOfRecharging.ForeColor = color_control_fore_default;
            }
        }



        /// <summary>
        /// Arms the selection handler below: is_load_idb = 1 lets the next SelectedIndexChanged be
        /// processed. While IsWork is true, the flag is left unchanged.
        /// </summary>
        private void toolStripComboBox_IDradiobase_Click(object sender, EventArgs e)
        {
            if (IsWork == true) return;
            is_load_idb = 1; 
        }
        /// <summary>
        /// Runs when the radio base ID combo box changes. It confirms the choice, sends
        /// ChangeRadiobase with verification and reports the result. is_load_idb works as a
        /// one-shot toggle: a change that arrives while it is 0 is ignored and re-arms the toggle;
        /// a change that arrives while it is 1 is processed and disarms it.
        /// </summary>
        private void toolStripComboBox_IDradiobase_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Example: a Click sets 1, so the user's pick runs the body and leaves 0. A later
                // revert of SelectedIndex from code then lands here, only sets 1 and returns, so
                // the revert opens no second dialog.
                if (is_load_idb == 0)
                {
                    is_load_idb = 1;
                    return;
                }
                else
                    is_load_idb = 0;
                // The selected index itself is used as the new ID value, both in the question and
                // in the command.
                int sel_rb = toolStripComboBox_IDradiobase.SelectedIndex;
                int idba = MyTranslator.IdBase;
                // Picking the ID the translator already reports ends here, with is_load_idb
                // already at 0.
                if (sel_rb == idba) return;
                string msgtext, msgcaption;
                if (LangConf.trueload == 1)
                {
                    msgtext = "Вы уверены, что хотите изменить ID радиобазы на ";
                    msgcaption = "Изменение ID радиобазы";
                }
                else
                {
                    msgtext = "Вы уверены, что хотите изменить ID радиобазы на ";
                    msgcaption = "Изменение ID радиобазы";
                }
                if (MessageBox.Show(msgtext + sel_rb.ToString(), msgcaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                              DialogResult.No)
                {
                    // A negative stored ID is not written back, so the rejected pick stays shown.
                    // For idba >= 0 the write fires this handler again, and the gate above ignores
                    // that call.
                    if (idba >= 0)
                    { toolStripComboBox_IDradiobase.SelectedIndex = idba; }
                    return;
                }
                // The drop-down is closed and pending messages are processed before the loop
                // below, because its Sleep calls block the UI thread.
                ToolStripMenuItem_operation.HideDropDown();
                Application.DoEvents();
                EnabledMenu(false);
                if (LangConf.trueload == 1)
                { labelInfo.Text = "Изменение ID радиобазы"; }
                else
                { labelInfo.Text = "Изменение ID радиобазы"; }
                // The menu strip and the menus are disabled for the whole exchange. Every exit
                // path except the is_exit branch enables them again.
                menuStrip_Conf.Enabled = false;
                // Starts negative, so five failed attempts leave it below zero.
                int ok = -1;
                // Up to five attempts, each followed by a 500 ms Sleep on the UI thread, so a
                // change that keeps failing holds the form for at least 2.5 seconds.
                for (int i = 0, im = 5; i < im; i++)
                {
                    ok = MyTranslator.Opros_to(Classes.CommandInfo.ChangeRadiobase, 0, 0, sel_rb, 0, 0);
                    System.Threading.Thread.Sleep(500);
                    // A non-negative reply is not enough: the ID is read back, and only an exact
                    // match sets ok to 1 and leaves the loop. A mismatch forces ok to -1, so even
                    // on the last attempt an unverified reply cannot pass the check after the
                    // loop.
                    if (ok >= 0)
                    {
                        Int32 idb = MyTranslator.GetIdRadioBase();
                        if (sel_rb != idb) { ok = -1; }
                        else
                        {
                            ok = 1;
                            break;
                        }
                    }
                }
                // Reached with ok >= 0 only when the read-back ID matched sel_rb.
                if (ok >= 0)
                {
                    if (LangConf.trueload == 1)
                    {
                        msgtext = "ID радиобазы успешно изменён!";
                        msgcaption = "Успешно";
                    }
                    else
                    {
                        msgtext = "ID радиобазы успешно изменён!";
                        msgcaption = "Успешно";
                    }
                    MessageBox.Show(msgtext, msgcaption);
                    // IsWork is cleared only on success; the failure and exception paths leave it
                    // as it was.
                    IsWork = false;
                    // With is_exit at 1, it moves to 2 and the method returns at once. This skips
                    // the labelInfo reset, the menu strip enable and is_load = 1 at the end, and
                    // EnabledMenu(true) is not called either.
                    if (is_exit == 1)
                    {
                        is_exit = 2;
                        return;
                    }
                    else
                    {
                        // Otherwise is_load_d is cleared and the selection is set to the new ID
                        // before the menus are enabled.
                        is_load_d = 0;
                        toolStripComboBox_IDradiobase.SelectedIndex = sel_rb;
                        EnabledMenu(true);
                    }
                }
                else
                {
                    // On failure the combo box goes back to the previous ID. If that index cannot
                    // be set, the inner catch clears the selection to -1 instead of letting the
                    // error reach the outer catch.
                    if (idba >= 0)
                    {
                        try
                        {
                            toolStripComboBox_IDradiobase.SelectedIndex = idba;
                        }
                        catch (Exception)
                        {
                            toolStripComboBox_IDradiobase.SelectedIndex = -1;
                        }
                    }
                    if (LangConf.trueload == 1)
                    {
                        // With trueload at 1, the caption is looked up in LangConf.LanguageBase
                        // under the key Ich3-1; otherwise a fixed caption is used.
                        msgtext = "ID радиобазы не изменён!"; msgcaption = LangConf.LanguageBase["Ich3-1"] as string;
                    }
                    else { msgtext = "ID радиобазы не изменён!"; msgcaption = "Ошибка"; }
                    MessageBox.Show(msgtext, msgcaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EnabledMenu(true);
                }
                // Common tail for a success without exit and for a failure: clears the status
                // text, enables the menu strip and sets is_load to 1.
                labelInfo.Text = "";
                menuStrip_Conf.Enabled = true;
                is_load = 1;
            }
            catch (Exception)
            {
                // Any exception in the body ends here. The message and caption go through
                // LangReplace built on LangConf, the status text is cleared and the menus are
                // enabled. is_load is not set, and is_load_idb keeps whatever value it had.
                Classes.LangReplace lngr = new Classes.LangReplace(LangConf);
                MessageBox.Show(lngr.replace("Ошибка в процессе изменения ID радиобазы"),
                              lngr.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                labelInfo.Text = "";
                menuStrip_Conf.Enabled = true;
                EnabledMenu(true);
            }
        }
        /// <summary>
        /// Clicking the numeric box marks it through Click as well as through ValueChanged. The key
        /// is the same as in numericUpDown_CountBullets_ValueChanged, so the ContainsKey check
        /// keeps one entry for both events.
        /// </summary>
        private void numericUpDown_CountBullets_Click(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountBullets"))
                    ElementsActiveInGroupChange.Add("numericUpDown_CountBullets", 1);
                numericUpDown_CountBullets.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Same pairing as above, with numericUpDown_TimeReload_ValueChanged.
        /// </summary>
        private void numericUpDown_TimeReload_Click(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeReload"))
                    ElementsActiveInGroupChange.Add("numericUpDown_TimeReload", 1);
                numericUpDown_TimeReload.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Same pairing, with numericUpDown_CountHolder_ValueChanged.
        /// </summary>
        private void numericUpDown_CountHolder_Click(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountHolder"))
                    ElementsActiveInGroupChange.Add("numericUpDown_CountHolder", 1);
                numericUpDown_CountHolder.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Same pairing, with numericUpDown_CountHits_ValueChanged.
        /// </summary>
        private void numericUpDown_CountHits_Click(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountHits"))
                    ElementsActiveInGroupChange.Add("numericUpDown_CountHits", 1);
                numericUpDown_CountHits.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Same pairing, with numericUpDown_TimeShock_ValueChanged.
        /// </summary>
        private void numericUpDown_TimeShock_Click(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeShock"))
                    ElementsActiveInGroupChange.Add("numericUpDown_TimeShock", 1);
                numericUpDown_TimeShock.BackColor = color_control_bg_default;
            }
        }
        /// <summary>
        /// Same pairing, with numericUpDown_TimeKill_ValueChanged. Either event alone is enough to
        /// mark the control during a group edit.
        /// </summary>
        private void numericUpDown_TimeKill_Click(object sender, EventArgs e)
        {
            if (change_norobr == 1) return;
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeKill"))
                    ElementsActiveInGroupChange.Add("numericUpDown_TimeKill", 1);
                numericUpDown_TimeKill.BackColor = color_control_bg_default;
            }
        }
    }
}
