/*
 * Gathers the form's device settings into a template file and handles several command actions for
 * the selected device. Saving builds a Hashtable that maps file keys to values read from the
 * setting controls. When is_group_setting_change is 1, only controls whose names are in
 * ElementsActiveInGroupChange are included; otherwise every control is. The pairs are written as
 * "key|value" lines in UTF-8 to a file the user picks, which must lie inside the templates folder
 * under the application start path. The battery poll sends commands through MyTranslator and turns
 * the returned levels into percentages, and the arsenal picker writes a chosen code into
 * textBoxVersion and marks it active for group change.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections;
using System.IO;
using System.Drawing.Imaging;
using Classes;

namespace RenveRio
{
	/// <summary>
	/// Form Shake Hands специализированной программы «RenveRio» 
	/// для работы с аппаратурой виртуального тира «Лазертаг»
	/// </summary>
	public partial class FormDevice : Form
	{
		#region No-more task

		#region Сохранить как шаблон
		/// <summary>
		/// Saves the current settings as a template. Each setting uses the same two-branch pattern,
		/// and the key written to the file often differs from the control name checked in
		/// ElementsActiveInGroupChange, so a new setting needs both names. Every key is added once;
		/// Hashtable.Add throws on a duplicate key, which would end in the outer catch's generic
		/// error.
		/// </summary>
		void ToolStripMenuItem_SaveAsTemplate_Click(object sender, EventArgs e)
		{
			try
			{
				// Values are mostly strings. Recoil, FullCycleOfRecharging, RegimVibro and
				// PowerSignalS store ints instead, which give the same text once concatenated when
				// the lines are built.
				Hashtable Config = new Hashtable();

				string key;

				key = "Version";
				// In group mode (is_group_setting_change == 1) a setting is saved only if its
				// control name is present in ElementsActiveInGroupChange, so such a template may
				// lack keys. Any other value of the flag saves the setting unconditionally.
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("textBoxVersion"))
					{
						Config.Add(key, textBoxVersion.Text);
					}
				}
				else
				{
					Config.Add(key, textBoxVersion.Text);
				}

				key = "CountHolder";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountHolder"))
					{
						// NumericUpDown.Value is a decimal, and ToString formats it with the
						// current culture.
						Config.Add(key, numericUpDown_CountHolder.Value.ToString());
					}
				}
				else
				{
					Config.Add(key, numericUpDown_CountHolder.Value.ToString());
				}

				key = "CountHits";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountHits"))
					{
						Config.Add(key, numericUpDown_CountHits.Value.ToString());
					}
				}
				else
				{
					Config.Add(key, numericUpDown_CountHits.Value.ToString());
				}

				key = "Damage";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBoxDamage"))
					{
						// Combo boxes are stored by SelectedIndex rather than text, so a template
						// depends on item order; -1 is written when nothing is selected.
						Config.Add(key, comboBoxDamage.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBoxDamage.SelectedIndex.ToString());
				}

				key = "Power";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBoxPower"))
					{
						Config.Add(key, comboBoxPower.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBoxPower.SelectedIndex.ToString());
				}

				key = "FFire";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBoxFFire"))
					{
						// Check boxes are stored as "1" when checked and "0" when not.
						if (checkBoxFFire.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBoxFFire.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "SecureProtocol";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_SecureProtocol"))
					{
						if (checkBox_SecureProtocol.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_SecureProtocol.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "IsMiles";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_isMiles"))
					{
						if (checkBox_isMiles.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_isMiles.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "ShutOfAllSounds";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_ShutOffAllSounds"))
					{
						if (checkBox_ShutOffAllSounds.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_ShutOffAllSounds.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "TimeKill";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeKill"))
					{
						Config.Add(key, numericUpDown_TimeKill.Value.ToString());
					}
				}
				else
				{
					// Same rule as above: in the non-group branch the value is written whether or
					// not the control was changed.
					Config.Add(key, numericUpDown_TimeKill.Value.ToString());
				}

				key = "TimerRespawn";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBoxTimerRespawn"))
					{
						Config.Add(key, comboBoxTimerRespawn.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBoxTimerRespawn.SelectedIndex.ToString());
				}

				key = "TimeShock";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeShock"))
					{
						Config.Add(key, numericUpDown_TimeShock.Value.ToString());
					}
				}
				else
				{
					Config.Add(key, numericUpDown_TimeShock.Value.ToString());
				}

				key = "TimeInvulnerability";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeInvulnerability"))
					{
						Config.Add(key, numericUpDown_TimeInvulnerability.Value.ToString());
					}
				}
				else
				{
					Config.Add(key, numericUpDown_TimeInvulnerability.Value.ToString());
				}

				key = "Team";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBoxTeam"))
					{
						Config.Add(key, comboBoxTeam.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBoxTeam.SelectedIndex.ToString());
				}

				key = "TimeAuto";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("textBox_TimeAuto"))
					{
						// The TimeAuto text is saved as typed, with no numeric check;
						// Text.ToString() returns the same string.
						Config.Add(key, textBox_TimeAuto.Text.ToString());
					}
				}
				else
				{
					Config.Add(key, textBox_TimeAuto.Text.ToString());
				}

				key = "CountBullets";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_CountBullets"))
					{
						Config.Add(key, numericUpDown_CountBullets.Value.ToString());
					}
				}
				else
				{
					Config.Add(key, numericUpDown_CountBullets.Value.ToString());
				}

				key = "Turn";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBoxTurn"))
					{
						Config.Add(key, comboBoxTurn.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBoxTurn.SelectedIndex.ToString());
				}

				key = "TimeReload";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("numericUpDown_TimeReload"))
					{
						Config.Add(key, numericUpDown_TimeReload.Value.ToString());
					}
				}
				else
				{
					Config.Add(key, numericUpDown_TimeReload.Value.ToString());
				}

				key = "AutomaticReload";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_AutomaticReload"))
					{
						if (checkBox_AutomaticReload.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_AutomaticReload.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "SoundRecharge";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_SoundRecharge"))
					{
						if (checkBox_SoundRecharge.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_SoundRecharge.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "OffIndication";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_OffIndication"))
					{
						if (checkBox_OffIndication.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_OffIndication.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "feedback";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_feedback"))
					{
						if (checkBox_feedback.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_feedback.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "feedback2";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_feedback2"))
					{
						if (checkBox_feedback2.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_feedback2.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "RecoveryAfterResuscitation";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_RecoveryAfterResuscitation"))
					{
						Config.Add(key, comboBox_RecoveryAfterResuscitation.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_RecoveryAfterResuscitation.SelectedIndex.ToString());
				}

				key = "TimeOffWithoutABandage";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_TimeOffWithoutABandage"))
					{
						Config.Add(key, comboBox_TimeOffWithoutABandage.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_TimeOffWithoutABandage.SelectedIndex.ToString());
				}

				key = "theSoundOfAFlyingBullet";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_theSoundOfAFlyingBullet"))
					{
						if (checkBox_theSoundOfAFlyingBullet.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_theSoundOfAFlyingBullet.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "VibrationFlyingBullets";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_VibrationFlyingBullets"))
					{
						if (checkBox_VibrationFlyingBullets.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_VibrationFlyingBullets.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "slips";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_slips"))
					{
						Config.Add(key, comboBox_slips.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_slips.SelectedIndex.ToString());
				}

				key = "DelayShooting";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_DelayShooting"))
					{
						if (checkBox_DelayShooting.Checked)
							Config.Add(key, "1");
						else
							Config.Add(key, "0");
					}
				}
				else
				{
					if (checkBox_DelayShooting.Checked)
						Config.Add(key, "1");
					else
						Config.Add(key, "0");
				}

				key = "PowerSignalS";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("trackBar_volume"))
					{
						// trackBar_volume.Value is stored as an int under the key PowerSignalS,
						// unlike the string values around it.
						Config.Add(key, trackBar_volume.Value);
					}
				}
				else
				{
					Config.Add(key, trackBar_volume.Value);
				}

				key = "TypeBattaryS";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_TypeBattaryS"))
					{
						Config.Add(key, comboBox_TypeBattaryS.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_TypeBattaryS.SelectedIndex.ToString());
				}

				key = "TypeBattaryP";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_TypeBattaryP"))
					{
						Config.Add(key, comboBox_TypeBattaryP.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_TypeBattaryP.SelectedIndex.ToString());
				}

				key = "TypeTranportStat";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_TypeTransportStat"))
					{
						Config.Add(key, comboBox_TypeTransportStat.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_TypeTransportStat.SelectedIndex.ToString());
				}

				// Here the key is assigned only inside the branches. When group mode skips Recoil,
				// key keeps its previous text but is not used before the next assignment.
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_recoil"))
					{
						if (checkBox_recoil.Checked)
						{
							key = "Recoil";
							Config.Add(key, 1);
						}
						else
						{
							key = "Recoil";
							Config.Add(key, 0);
						}
					}
				}
				else
				{
					if (checkBox_recoil.Checked)
					{
						key = "Recoil";
						Config.Add(key, 1);
					}
					else
					{
						key = "Recoil";
						Config.Add(key, 0);
					}
				}

				key = "FullCycleOfRecharging";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_FullCycleOfRecharging"))
					{
						if (checkBox_FullCycleOfRecharging.Checked)
						{
							// Ints 1 and 0 are stored here rather than the strings "1" and "0".
							Config.Add(key, 1);
						}
						else
						{
							Config.Add(key, 0);
						}
					}
				}
				else
				{
					if (checkBox_FullCycleOfRecharging.Checked)
					{
						Config.Add(key, 1);
					}
					else
					{
						Config.Add(key, 0);
					}
				}

				key = "Zombie";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_Zombie"))
					{
						if (checkBox_Zombie.Checked)
						{
							// Zombie and the flags that follow go back to string "1"/"0" values.
							Config.Add(key, "1");
						}
						else
						{
							Config.Add(key, "0");
						}
					}
				}
				else
				{
					if (checkBox_Zombie.Checked)
					{
						Config.Add(key, "1");
					}
					else
					{
						Config.Add(key, "0");
					}
				}

				key = "Zombie_Death";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_zombiedeath"))
					{
						if (checkBox_zombiedeath.Checked)
						{
							Config.Add(key, "1");
						}
						else
						{
							Config.Add(key, "0");
						}
					}
				}
				else
				{
					if (checkBox_zombiedeath.Checked)
					{
						Config.Add(key, "1");
					}
					else
					{
						Config.Add(key, "0");
					}
				}

				key = "offvibro_p";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_offvibro_p"))
					{
						if (checkBox_offvibro_p.Checked)
						{
							Config.Add(key, "1");
						}
						else
						{
							Config.Add(key, "0");
						}
					}
				}
				else
				{
					if (checkBox_offvibro_p.Checked)
					{
						Config.Add(key, "1");
					}
					else
					{
						Config.Add(key, "0");
					}
				}

				key = "TimeShockHitInTheGun";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_TimeShockHitInTheGun"))
					{
						if (checkBox_TimeShockHitInTheGun.Checked)
						{
							Config.Add(key, "1");
						}
						else
						{
							Config.Add(key, "0");
						}
					}
				}
				else
				{
					if (checkBox_TimeShockHitInTheGun.Checked)
					{
						Config.Add(key, "1");
					}
					else
					{
						Config.Add(key, "0");
					}
				}

				key = "RGBregim";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("checkBox_RGBregim"))
					{
						if (checkBox_RGBregim.Checked)
						{
							Config.Add(key, "1");
						}
						else
						{
							Config.Add(key, "0");
						}
					}
				}
				else
				{
					if (checkBox_RGBregim.Checked)
					{
						Config.Add(key, "1");
					}
					else
					{
						Config.Add(key, "0");
					}
				}

				// Priority is saved only when panel_prioritet1.Tag is set. The Tag is cast to
				// int[] and its first four entries are joined with dashes, e.g. {2, 0, 3, 1}
				// becomes "2-0-3-1". A Tag that is not an int[] gives null, and the indexing then
				// throws into the outer catch. In group mode the name checked is "Prioritet", not
				// a control name.
				if (panel_prioritet1.Tag != null)
				{
					key = "Prioritet";
					int[] Prioritet = panel_prioritet1.Tag as int[];
					if (is_group_setting_change == 1)
					{
						if (ElementsActiveInGroupChange.ContainsKey("Prioritet"))
						{
							Config.Add(key, (Prioritet[0].ToString() + "-" +
										Prioritet[1].ToString() + "-" + Prioritet[2].ToString() +
										"-" + Prioritet[3].ToString()));
						}
					}
					else
					{
						Config.Add(key, (Prioritet[0].ToString() + "-" +
										Prioritet[1].ToString() + "-" + Prioritet[2].ToString() +
										"-" + Prioritet[3].ToString()));
					}
				}

				// The four damage coefficients are saved by index, each under its own numbered
				// key.
				key = "DamageCoefficient1";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient1"))
					{
						Config.Add(key, comboBox_DamageCoefficient1.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_DamageCoefficient1.SelectedIndex.ToString());
				}

				key = "DamageCoefficient2";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient2"))
					{
						Config.Add(key, comboBox_DamageCoefficient2.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_DamageCoefficient2.SelectedIndex.ToString());
				}

				key = "DamageCoefficient3";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient3"))
					{
						Config.Add(key, comboBox_DamageCoefficient3.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_DamageCoefficient3.SelectedIndex.ToString());
				}

				key = "DamageCoefficient4";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_DamageCoefficient4"))
					{
						Config.Add(key, comboBox_DamageCoefficient4.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_DamageCoefficient4.SelectedIndex.ToString());
				}

				key = "RegimVibro";
				if (is_group_setting_change == 1)
				{
					// Only radioButton_regimvibro1 is read: 1 when it is checked, 0 otherwise, so
					// any other selected mode is saved as 0.
					if (ElementsActiveInGroupChange.ContainsKey("radioButton_regimvibro1"))
					{
						if (radioButton_regimvibro1.Checked)
						{
							Config.Add(key, (int)1);
						}
						else
						{
							Config.Add(key, (int)0);
						}
					}
				}
				else
				{
					if (radioButton_regimvibro1.Checked)
					{
						Config.Add(key, (int)1);
					}
					else
					{
						Config.Add(key, (int)0);
					}
				}

				// Regeneration life and interval are saved by combo index like the other lists.
				key = "RegenerationLife";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_RegenerationLife"))
					{
						Config.Add(key, comboBox_RegenerationLife.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_RegenerationLife.SelectedIndex.ToString());
				}

				key = "RegenerationInterval";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_RegenerationInterval"))
					{
						Config.Add(key, comboBox_RegenerationInterval.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_RegenerationInterval.SelectedIndex.ToString());
				}

				key = "RavenIndication";
				if (is_group_setting_change == 1)
				{
					if (ElementsActiveInGroupChange.ContainsKey("comboBox_ravenindication"))
					{
						Config.Add(key, comboBox_ravenindication.SelectedIndex.ToString());
					}
				}
				else
				{
					Config.Add(key, comboBox_ravenindication.SelectedIndex.ToString());
				}

				// One array slot is used per entry. Because += on a null string slot yields just
				// the concatenation, key "Team" with value "2" becomes "Team|2". Hashtable
				// enumeration order is not insertion order, so lines appear in no fixed order and
				// a reader must look values up by key.
				string[] mas = new string[Config.Count];
				int q = 0;
				foreach (DictionaryEntry Elem in Config)
				{
					mas[q] += Elem.Key + "|" + Elem.Value;
					q++;
				}

				SaveFileDialog s = new SaveFileDialog();

				// When LangConf.trueload is 1, localized strings are taken from
				// LangConf.LanguageBase; otherwise built-in Russian strings are used. The same
				// check picks the texts for the filter and for both message boxes below.
				if(LangConf.trueload == 1)
					s.Title = (LangConf.LanguageBase["savetemplate"] as string);
				else
					s.Title = "Сохранение шаблона...";

				s.CheckPathExists = true;

				// The pattern "*.tlsd*" also lists files whose extension starts with tlsd.
				// DefaultExt appends .tlsd when the typed name has no extension.
				if (LangConf.trueload == 1)
					s.Filter = (LangConf.LanguageBase["template_settings"] as string) + " (*.tlsd*)|*.tlsd*";
				else
					s.Filter = "Шаблон настроек (*.tlsd*)|*.tlsd*";

				s.DefaultExt = "tlsd";
				// RestoreDirectory puts the process's current directory back after the dialog
				// closes, so browsing does not change later relative paths.
				s.RestoreDirectory = true;
				s.ShowHelp = true;
				s.InitialDirectory = Application.StartupPath + "\\templates\\";

				DialogResult rez = s.ShowDialog();

				if (rez == DialogResult.OK)
				{
                    // Forward slashes in both the chosen path and the templates path are turned
                    // into backslashes before the containment check. A file outside the folder
                    // gets a warning and the method returns without writing. For example,
                    // "C:\App\templates\a.tlsd" passes while "C:\Users\a.tlsd" is rejected.
                    if (!s.FileName.Replace('/', '\\').Contains((Application.StartupPath + "\\templates\\").Replace('/', '\\')))
                    {
                        string text = "";
                        string title = "";
                        if (LangConf.trueload == 1)
                        {
                            text = (LangConf.LanguageBase["template1"] as string);
                            title = (LangConf.LanguageBase["template2"] as string);
                        }
                        else
                        {
                            text = "Шаблон можно сохранить ТОЛЬКО в папку templates!";
                            title = "Не сохранено!";
                        }
                        MessageBox.Show(text, title);
                        return;
                    }

					// WriteAllLines creates or overwrites the file, with one "key|value" line per
					// Config entry.
					File.WriteAllLines(s.FileName, mas, Encoding.UTF8);
				}
				else
				{
					// Cancel closes quietly; any other result that is not OK reports that the
					// template was not saved.
					if (rez != DialogResult.Cancel)
					{
						string text = "";
						string title = "";
						if (LangConf.trueload == 1)
						{
							text = (LangConf.LanguageBase["template3"] as string);
							title = (LangConf.LanguageBase["texterror"] as string);
						}
						else
						{
							text = "Шаблон не сохранён!";
							title = "Ошибка";
						}
						MessageBox.Show(text, title);
					}
				}
			}
			catch (Exception)
			{
				// Any exception raised while reading controls or writing the file ends here. The
				// Russian message and title are passed through lang.replace before being shown.
				var lang = new LangReplace(LangConf);

				MessageBox.Show(lang.replace("Непредвиденная ошибка сохранения шаблона"),
					lang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Оупрос команд

		#region Работа с режимом боя
		/// <summary>
		/// Unchecking game mode re-enables buttonSendToTranlator; checking it leaves the button's
		/// state unchanged here.
		/// </summary>
		void checkBox_GameMode_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox_GameMode.Checked == false)
			{
				buttonSendToTranlator.Enabled = true;
			}
		}
		#endregion

		#region Сыграть подобие respawn-а загрузкой в память БИОС-а
		void ToolStripMenuItem_Respawn_Click(object sender, EventArgs e)
		{
			// Does nothing while IsWork is true. The lock on MyTranslator keeps Respawn from
			// running at the same time as other code that locks the same object.
			if (IsWork == true) return;

			lock (MyTranslator)
			{
				MyTranslator.Respawn();
			}
		}
		#endregion

		#region Опрос аккумуляторов
		void label_updBattary_Click(object sender, EventArgs e)
		{
			try
			{
				// Polls a single device: it returns when any item is checked or when nothing is
				// selected, and otherwise uses the first selected item.
				if (listViewManager.CheckedItems.Count > 0) return;
				if (listViewManager.SelectedItems.Count == 0) return;
				
				// Menus stay disabled during the poll; both the normal path and the outer catch
				// re-enable them.
				EnabledMenu(false);

				// The list item's Tag holds the DeviceInfo whose battery fields OprosCommand fills
				// and the code below reads.
				DeviceInfo Device = listViewManager.SelectedItems[0].Tag as DeviceInfo;
				int iserror = 0;
				// A negative result from OprosCommand marks failure, but the bandage query still
				// runs. If either command fails, the battery display is left as it was.
				if (MyTranslator.OprosCommand(Device, null, CommandInfo.GET_BATTERYCHARGE_DATA) < 0)
				{
					iserror = 1;
				}

				if (Device.Povjazka != null)
				{
					// DoEvents lets pending UI messages run between the two device commands.
					Application.DoEvents();
					if (MyTranslator.OprosCommand(Device, null, CommandInfo.READ_BATTERYCHARGE_POVJAZKA_BCH) < 0)
					{
						iserror = 1;
					}
				}

				if (iserror == 0)
				{
					try
					{
						if (Device.Povjazka != null)
						{
							// The level maps to a percentage as level*25+25: 0 gives 25%, 1 gives
							// 50%, 3 gives 100%. A result outside the progress bar's range makes
							// setting Value throw, which the inner catch handles.
							progressBarBatteryP.Value = Device.BatteryLevel_p * 25 + 25;
							labelBatteryP.Text = (Device.BatteryLevel_p * 25 + 25).ToString() + "%";
						}
						else
						{
							progressBarBatteryP.Value = 0;
							labelBatteryP.Text = "-";
						}

						progressBarBatteryS.Value = Device.BatteryLevel_s * 25 + 25;
						labelBatteryS.Text = (Device.BatteryLevel_s * 25 + 25).ToString() + "%";

						// Red marks the lowest level, shown as 25%.
						if (Device.BatteryLevel_s == 0)
						{
							labelBatteryS.ForeColor = System.Drawing.Color.Red;
						}
						else
						{
							labelBatteryS.ForeColor = System.Drawing.Color.Black;
						}
						// The bandage label turns red only when a bandage is present, which is
						// detected by the label not being "-".
						if (Device.BatteryLevel_p == 0 && labelBatteryP.Text!="-")
						{
							labelBatteryP.ForeColor = System.Drawing.Color.Red;
						}
						else
						{
							labelBatteryP.ForeColor = System.Drawing.Color.Black;
						}
					}
					catch (Exception)
					{
						// On any display error, both bars are zeroed and both labels show "-".
						progressBarBatteryS.Value = 0;
						progressBarBatteryP.Value = 0;
						labelBatteryS.Text = "-";
						labelBatteryP.Text = "-";
					}
				}
				
				EnabledMenu(true);
			}
			catch (Exception)
			{
				var lang = new LangReplace(LangConf);

				// Menus are re-enabled before the error box, so the form is usable again after a
				// failure.
				EnabledMenu(true);
				MessageBox.Show(lang.replace("Ошибка К-35"), lang.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Опрос списка арсенала
		/// <summary>
		/// Lets the user pick a weapon code in CodeOfArmsForm and writes it into textBoxVersion.
		/// </summary>
		void label_list_Click(object sender, EventArgs e)
		{
			EnabledMenu(false);
            // an empty or non-numeric box preselects no model
            int current_version;
            int.TryParse(textBoxVersion.Text, out current_version);
            CodeOfArmsForm Form = new CodeOfArmsForm(current_version);
			Form.StartPosition = FormStartPosition.CenterScreen;
			// ShowDialog blocks until the picker closes. Form.code is read after Close because the
			// object itself still exists.
			Form.ShowDialog();
			Form.Close();
			// A code of -1 means nothing was chosen: menus are re-enabled and textBoxVersion is
			// left unchanged.
			if (Form.code == -1)
			{
				EnabledMenu(true);
				return;
			}
			textBoxVersion.Text = Form.code.ToString();
			// Marking is skipped when change_norobr is 1. In group mode, textBoxVersion is added
			// to ElementsActiveInGroupChange once, with ContainsKey preventing Add from throwing
			// on a duplicate, so the save handler includes Version. The default background then
			// shows the field as active.
			if (change_norobr != 1)
			{
				try
				{
					if (is_group_setting_change == 1)
					{
						if (!ElementsActiveInGroupChange.ContainsKey("textBoxVersion"))
						{
							ElementsActiveInGroupChange.Add("textBoxVersion", 1);
						}
						textBoxVersion.BackColor = color_control_bg_default;
					}
				}
				catch (Exception)
				{ }
			}
			// Dispose releases the picker once its code has been copied into the text box.
			Form.Dispose();
			EnabledMenu(true);
		}
		#endregion

		#endregion
		#endregion
	}
}
