/*
 * Loads a saved settings template into the device form, and can re-run the form's change handlers
 * on their own. The menu handler lets the user pick a .tlsd file and accepts it only from the
 * templates folder under the application directory. It parses every key|value line into a
 * Hashtable, then for each known key sets the matching control and calls that control's change
 * handler directly with null arguments. Keys missing from the file leave their controls alone, and
 * any exception along the way is caught once and reported as one localized error.
 * ChangeElementsForGroupConf calls most of the same handlers, in the same order, on the values the
 * controls already hold.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Collections;
using System.Windows.Forms;
using System.Linq;
using Classes;

namespace RenveRio {
	public partial class FormDevice: Form {
		/// <summary>
		/// Everything runs inside one try, so parse errors, bad indexes and out-of-range values
		/// from any key all end in the same generic message from the catch block at the end.
		/// </summary>
		void ToolStripMenuItem_LoadTemplate_Click(object sender, EventArgs e) {
			try {
				using (OpenFileDialog dialogOpenFile = new OpenFileDialog()) {
				// When LangConf.trueload equals 1, the title and filter come from LanguageBase by
				// key; any other value uses the built-in Russian text. Each message below makes
				// the same choice.
				if (LangConf.trueload == 1) {
					dialogOpenFile.Title = LangConf.LanguageBase["load_the_template"] as String;
				} else {
					dialogOpenFile.Title = "Загрузка шаблона";
				}
				if (LangConf.trueload == 1) {
					// The pattern *.tlsd* also matches extensions that only start with .tlsd, such
					// as .tlsdx.
					dialogOpenFile.Filter = (LangConf.LanguageBase["template_settings"] as String) + " (*.tlsd*)|*.tlsd*";
				} else {
					dialogOpenFile.Filter = "Шаблон настроек (*.tlsd*)|*.tlsd*";
				}
				// Starting in the templates folder matches the check after the dialog, which
				// rejects files from anywhere else. RestoreDirectory puts the process's current
				// directory back once the dialog closes.
				dialogOpenFile.InitialDirectory = Application.StartupPath + @"\templates\";
				dialogOpenFile.RestoreDirectory = true;
				DialogResult loadNodeDialog = dialogOpenFile.ShowDialog();
				// The table is filled only after the path check passes, and no control on the form
				// changes until every line of the file has been parsed into it.
				System.Collections.Hashtable HashConfig = new System.Collections.Hashtable();
				if (loadNodeDialog == DialogResult.OK) {
					String path = dialogOpenFile.FileName;
					// Both paths have forward slashes turned into backslashes before an ordinal,
					// case-sensitive substring test. For example, with StartupPath C:\App, the
					// file C:\App\templates\a.tlsd passes, while D:\x\a.tlsd shows the message and
					// returns without loading anything. Because the test uses Contains and not a
					// prefix match, the templates path may appear anywhere in the chosen path.
					if (path.Replace('/', '\\').Contains((Application.StartupPath + @"\templates\").Replace('/', '\\'))) {} else {
						String te3 = "";
						String et3 = "";
						if (LangConf.trueload == 1) {
							te3 = LangConf.LanguageBase["template5"] as String;
							et3 = LangConf.LanguageBase["texterror"] as String;
						} else {
							te3 = "Загрузить шаблон можно ТОЛЬКО из папки templates";
							et3 = "Ошибка";
						}
						System.Windows.Forms.MessageBox.Show(te3, et3);
						return ;
					}
					// Each line must have the form key|value. Text after a second '|' is dropped,
					// and a line with no '|' (a blank line included) makes r2[1] throw. A key that
					// appears twice makes Hashtable.Add throw, so a bad file stops the load before
					// any control changes.
					foreach (String FS in System.IO.File.ReadAllLines(path, System.Text.Encoding.UTF8)) {
						String[] r2 = FS.Split('|');
						String ids = r2[0];
						String vol = r2[1];
						HashConfig.Add(ids, vol);
					}
					// From here each known key is applied in a fixed order: the code sets the
					// control, then calls its change handler directly with null sender and args,
					// so that handler's logic runs after the value is set from code. A key absent
					// from the file leaves its control and handler untouched.
					string key = "Version";
					if (HashConfig.ContainsKey(key)) {
						textBoxVersion.Text = HashConfig[key].ToString();
						textBoxSerial_TextChanged(null, null);
					}
					key = "CountHolder";
					if (HashConfig.ContainsKey(key)) {
						// NumericUpDown.Value throws when the parsed number lies outside the
						// control's Minimum..Maximum, and Convert.ToDecimal parses with the
						// current culture. Either failure goes to the catch block, and the keys
						// applied before it stay applied.
						numericUpDown_CountHolder.Value = Convert.ToDecimal(HashConfig[key].ToString());
						numericUpDown_CountHolder_ValueChanged(null, null);
					}
					key = "CountHits";
					if (HashConfig.ContainsKey(key)) {
						numericUpDown_CountHits.Value = Convert.ToDecimal(HashConfig[key].ToString());
						numericUpDown_CountHits_ValueChanged(null, null);
					}
					key = "Damage";
					if (HashConfig.ContainsKey(key)) {
						// An index outside the combo box's item range throws
						// ArgumentOutOfRangeException. The one exception is -1, which clears the
						// selection.
						comboBoxDamage.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBoxDamage_SelectedIndexChanged(null, null);
					}
					key = "Power";
					if (HashConfig.ContainsKey(key)) {
						comboBoxPower.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBoxPower_SelectedIndexChanged(null, null);
					}
					key = "FFire";
					if (HashConfig.ContainsKey(key)) {
						// Flags read with Convert.ToInt32 are checked only for exactly 1. Values
						// such as 0 or 2 clear the box, and text that is not an integer throws.
						if (Convert.ToInt32(HashConfig[key].ToString()) == 1) {
							this.checkBoxFFire.Checked = true;
						} else {
							this.checkBoxFFire.Checked = false;
						}
						checkBoxFFire_CheckedChanged(null, null);
					}
					key = "SecureProtocol";
					if (HashConfig.ContainsKey(key)) {
						if (Convert.ToInt32(HashConfig[key].ToString()) == 1) {
							this.checkBox_SecureProtocol.Checked = true;
						} else {
							this.checkBox_SecureProtocol.Checked = false;
						}
						checkBox_SecureProtocol_CheckedChanged(null, null);
					}
					key = "IsMiles";
					if (HashConfig.ContainsKey(key)) {
						if (Convert.ToInt32(HashConfig[key].ToString()) == 1) {
							this.checkBox_isMiles.Checked = true;
						} else {
							this.checkBox_isMiles.Checked = false;
						}
						checkBox_isMiles_CheckedChanged(null, null);
					}
					key = "TimeKill";
					if (HashConfig.ContainsKey(key)) {
						numericUpDown_TimeKill.Value = Convert.ToDecimal(HashConfig[key].ToString());
						numericUpDown_TimeKill_ValueChanged(null, null);
					}
					key = "TimerRespawn";
					if (HashConfig.ContainsKey(key)) {
						comboBoxTimerRespawn.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBoxTimerRespawn_SelectedIndexChanged(null, null);
					}
					key = "TimeShock";
					if (HashConfig.ContainsKey(key)) {
						numericUpDown_TimeShock.Value = Convert.ToDecimal(HashConfig[key].ToString());
						numericUpDown_TimeShock_ValueChanged(null, null);
					}
					key = "TimeInvulnerability";
					if (HashConfig.ContainsKey(key)) {
						numericUpDown_TimeInvulnerability.Value = Convert.ToDecimal(HashConfig[key].ToString());
						numericUpDown_TimeInvulnerability_ValueChanged(null, null);
					}
					key = "Team";
					if (HashConfig.ContainsKey(key)) {
						comboBoxTeam.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBoxTeam_SelectedIndexChanged(null, null);
					}
					key = "TimeAuto";
					if (HashConfig.ContainsKey(key)) {
						textBox_TimeAuto.Text = HashConfig[key].ToString();
						textBox_TimeAuto_TextChanged(null, null);
					}
					key = "CountBullets";
					if (HashConfig.ContainsKey(key)) {
						numericUpDown_CountBullets.Value = Convert.ToDecimal(HashConfig[key].ToString());
						numericUpDown_CountBullets_ValueChanged(null, null);
					}
					key = "Turn";
					if (HashConfig.ContainsKey(key)) {
						comboBoxTurn.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBoxTurn_SelectedIndexChanged(null, null);
					}
					key = "TimeReload";
					if (HashConfig.ContainsKey(key)) {
						numericUpDown_TimeReload.Value = Convert.ToDecimal(HashConfig[key].ToString());
						numericUpDown_TimeReload_ValueChanged(null, null);
					}
					key = "AutomaticReload";
					if (HashConfig.ContainsKey(key)) {
						// This group compares the raw text with "1", so any other text, even "01"
						// or a non-number, clears the box instead of throwing.
						if (HashConfig[key].ToString() == "1") {
							this.checkBox_AutomaticReload.Checked = true;
						} else {
							this.checkBox_AutomaticReload.Checked = false;
						}
						checkBox_AutomaticReload_CheckedChanged(null, null);
					}
					key = "SoundRecharge";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							this.checkBox_SoundRecharge.Checked = true;
						} else {
							this.checkBox_SoundRecharge.Checked = false;
						}
						checkBox_SoundRecharge_CheckedChanged(null, null);
					}
					// SecureProtocol is applied a second time here with the text comparison. For
					// the values 0 and 1 the result matches the block above.
					key = "SecureProtocol";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							this.checkBox_SecureProtocol.Checked = true;
						} else {
							this.checkBox_SecureProtocol.Checked = false;
						}
						checkBox_SecureProtocol_CheckedChanged(null, null);
					}
					key = "ShutOfAllSounds";
					if (HashConfig.ContainsKey(key)) {
						// A "1" checks the box only while it is enabled, but any other value
						// clears it even when it is disabled. The handler runs in both cases, so
						// it sees the box's final state.
						if (HashConfig[key].ToString() == "1") {
							if (this.checkBox_ShutOffAllSounds.Enabled) {
								this.checkBox_ShutOffAllSounds.Checked = true;
							}
						} else {
							this.checkBox_ShutOffAllSounds.Checked = false;
						}
						checkBox_ShutOffAllSounds_CheckedChanged(null, null);
					}
					key = "OffIndication";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							if (this.checkBox_OffIndication.Enabled) {
								this.checkBox_OffIndication.Checked = true;
							}
						} else {
							this.checkBox_OffIndication.Checked = false;
						}
						checkBox_OffIndication_CheckedChanged(null, null);
					}
					key = "feedback";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							if (this.checkBox_feedback.Enabled) {
								this.checkBox_feedback.Checked = true;
							}
						} else {
							this.checkBox_feedback.Checked = false;
						}
						checkBox_feedback_CheckedChanged(null, null);
					}
					key = "feedback2";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							if (this.checkBox_feedback2.Enabled) {
								this.checkBox_feedback2.Checked = true;
							}
						} else {
							this.checkBox_feedback2.Checked = false;
						}
						checkBox_feedback2_CheckedChanged(null, null);
					}
					key = "RecoveryAfterResuscitation";
					if (HashConfig.ContainsKey(key)) {
						// Here the selection changes only when the combo box is enabled, but the
						// handler is still called. A disabled box therefore keeps its current
						// index, and that index goes through the handler.
						if (this.comboBox_RecoveryAfterResuscitation.Enabled) {
							comboBox_RecoveryAfterResuscitation.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						}
						comboBox_RecoveryAfterResuscitation_SelectedIndexChanged(null, null);
					}
					key = "TimeOffWithoutABandage";
					if (HashConfig.ContainsKey(key)) {
						if (this.comboBox_TimeOffWithoutABandage.Enabled) {
							comboBox_TimeOffWithoutABandage.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						}
						comboBox_TimeOffWithoutABandage_SelectedIndexChanged(null, null);
					}
					key = "theSoundOfAFlyingBullet";
					// With Enabled in the condition, a disabled control skips the whole block,
					// handler included. The Enabled states read here and below are whatever the
					// assignments and handler calls above have left, so reordering blocks can
					// change which keys take effect.
					if (HashConfig.ContainsKey(key) && (checkBox_theSoundOfAFlyingBullet.Enabled)) {
						if (Convert.ToInt32(HashConfig[key].ToString()) == 1) {
							this.checkBox_theSoundOfAFlyingBullet.Checked = true;
						} else {
							this.checkBox_theSoundOfAFlyingBullet.Checked = false;
						}
						checkBox_theSoundOfAFlyingBullet_CheckedChanged(null, null);
					}
					key = "VibrationFlyingBullets";
					if (HashConfig.ContainsKey(key) && (checkBox_VibrationFlyingBullets.Enabled)) {
						if (Convert.ToInt32(HashConfig[key].ToString()) == 1) {
							this.checkBox_VibrationFlyingBullets.Checked = true;
						} else {
							this.checkBox_VibrationFlyingBullets.Checked = false;
						}
						checkBox_VibrationFlyingBullets_CheckedChanged(null, null);
					}
					key = "slips";
					if (HashConfig.ContainsKey(key) && (comboBox_slips.Enabled)) {
						comboBox_slips.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBox_slips_SelectedIndexChanged(null, null);
					}
					key = "DelayShooting";
					if (HashConfig.ContainsKey(key) && (checkBox_DelayShooting.Enabled)) {
						if (Convert.ToInt32(HashConfig[key].ToString()) == 1) {
							this.checkBox_DelayShooting.Checked = true;
						} else {
							this.checkBox_DelayShooting.Checked = false;
						}
						checkBox_DelayShooting_CheckedChanged(null, null);
					}
					key = "PowerSignalS";
					// The volume is gated on the enabled state of its panel, not of the track bar
					// itself. TrackBar.Value throws if the number falls outside the bar's
					// Minimum..Maximum.
					if (HashConfig.ContainsKey(key) && (panel_volume.Enabled)) {
						trackBar_volume.Value = Convert.ToInt32(HashConfig[key].ToString());
						trackBar_volume_Scroll(null, null);
					}
					key = "TypeBattaryS";
					if (HashConfig.ContainsKey(key) && (comboBox_TypeBattaryS.Enabled)) {
						comboBox_TypeBattaryS.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBox_TypeBattaryS_SelectedIndexChanged(null, null);
					}
					key = "TypeBattaryP";
					if (HashConfig.ContainsKey(key) && (comboBox_TypeBattaryP.Enabled)) {
						comboBox_TypeBattaryP.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBox_TypeBattaryP_SelectedIndexChanged(null, null);
					}
					key = "TypeTranportStat";
					if (HashConfig.ContainsKey(key) && (comboBox_TypeTransportStat.Enabled)) {
						comboBox_TypeTransportStat.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBox_TypeTransportStat_SelectedIndexChanged(null, null);
					}
					key = "TimerControlP";
					if (HashConfig.ContainsKey(key) && (comboBox_TimerControlP.Enabled)) {
						// Only the selection is set here; no change handler is called for this
						// combo box.
						comboBox_TimerControlP.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
					}
					key = "Zombie";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							this.checkBox_Zombie.Checked = true;
						} else {
							this.checkBox_Zombie.Checked = false;
						}
						checkBox_Zombie_CheckedChanged(null, null);
					}
					key = "Zombie_Death";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							this.checkBox_zombiedeath.Checked = true;
						} else {
							this.checkBox_zombiedeath.Checked = false;
						}
						checkBox_zombiedeath_CheckedChanged(null, null);
					}
					key = "offvibro_p";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							this.checkBox_offvibro_p.Checked = true;
						} else {
							this.checkBox_offvibro_p.Checked = false;
						}
						checkBox_offvibro_p_CheckedChanged(null, null);
					}
					key = "TimeShockHitInTheGun";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							this.checkBox_TimeShockHitInTheGun.Checked = true;
						} else {
							this.checkBox_TimeShockHitInTheGun.Checked = false;
						}
						checkBox_TimeShockHitInTheGun_CheckedChanged(null, null);
					}
					key = "RGBregim";
					if (HashConfig.ContainsKey(key)) {
						if (HashConfig[key].ToString() == "1") {
							if (this.checkBox_RGBregim.Enabled) {
								this.checkBox_RGBregim.Checked = true;
							}
						} else {
							this.checkBox_RGBregim.Checked = false;
						}
						checkBox_RGBregim_CheckedChanged(null, null);
					}
					key = "Prioritet";
					// The value is four integers joined by '-'. They are stored as an int[] in
					// panel_prioritet1.Tag and then passed on through
					// TransformPanelsPriorityForConf. For example, "2-1-4-3" becomes {2, 1, 4, 3};
					// fewer than four parts or a non-number throws, and any parts after the fourth
					// are ignored.
					if (HashConfig.ContainsKey(key) && panel_P2.Enabled) {
						String[] lsit = {
							"-"
						};
						String[] t1 = HashConfig[key].ToString().Split(lsit, StringSplitOptions.None);
						this.panel_prioritet1.Tag = new int[] {
							Convert.ToInt32(t1[0]),
							Convert.ToInt32(t1[1]),
							Convert.ToInt32(t1[2]),
							Convert.ToInt32(t1[3])
						};
						TransformPanelsPriorityForConf();
					}
					key = "DamageCoefficient1";
					if (HashConfig.ContainsKey(key) && panel_P2.Enabled) {
						comboBox_DamageCoefficient1.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBox_DamageCoefficient1_SelectedIndexChanged(null, null);
					}
					key = "DamageCoefficient2";
					if (HashConfig.ContainsKey(key) && panel_P2.Enabled) {
						comboBox_DamageCoefficient2.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBox_DamageCoefficient2_SelectedIndexChanged(null, null);
					}
					key = "DamageCoefficient3";
					if (HashConfig.ContainsKey(key) && panel_P2.Enabled) {
						comboBox_DamageCoefficient3.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBox_DamageCoefficient3_SelectedIndexChanged(null, null);
					}
					key = "DamageCoefficient4";
					if (HashConfig.ContainsKey(key) && panel_P2.Enabled) {
						comboBox_DamageCoefficient4.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						comboBox_DamageCoefficient4_SelectedIndexChanged(null, null);
					}
					key = "RegimVibro";
					if (HashConfig.ContainsKey(key) && panel_P2.Enabled) {
						if (Convert.ToInt32(HashConfig[key].ToString()) == 1) {
							// Only radioButton_regimvibro1 is set, and a value other than 1 just
							// unchecks it. Its click handler is then called directly, as if the
							// user had clicked it.
							this.radioButton_regimvibro1.Checked = true;
						} else {
							this.radioButton_regimvibro1.Checked = false;
						}
						radioButton_regimvibro1_Click(null, null);
					}
					key = "Recoil";
					if (HashConfig.ContainsKey(key) && checkBox_recoil.Enabled) {
						if (Convert.ToInt32(HashConfig[key].ToString()) == 1) {
							this.checkBox_recoil.Checked = true;
						} else {
							this.checkBox_recoil.Checked = false;
						}
						checkBox_recoil_CheckedChanged(null, null);
					}
					key = "RegenerationLife";
					if (HashConfig.ContainsKey(key)) {
						if (this.comboBox_RegenerationLife.Enabled) {
							comboBox_RegenerationLife.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						}
						comboBox_RegenerationLife_SelectedIndexChanged(null, null);
					}
					key = "RegenerationInterval";
					if (HashConfig.ContainsKey(key)) {
						if (this.comboBox_RegenerationInterval.Enabled) {
							comboBox_RegenerationInterval.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						}
						comboBox_RegenerationInterval_SelectedIndexChanged(null, null);
					}
					key = "FullCycleOfRecharging";
					if (HashConfig.ContainsKey(key) && (checkBox_FullCycleOfRecharging.Enabled)) {
						if (Convert.ToInt32(HashConfig[key].ToString()) == 1) {
							this.checkBox_FullCycleOfRecharging.Checked = true;
						} else {
							this.checkBox_FullCycleOfRecharging.Checked = false;
						}
						checkBox_FullCycleOfRecharging_CheckedChanged(null, null);
					}
					key = "RavenIndication";
					if (HashConfig.ContainsKey(key)) {
						if (this.comboBox_ravenindication.Enabled) {
							comboBox_ravenindication.SelectedIndex = Convert.ToInt32(HashConfig[key].ToString());
						}
						comboBox_ravenindication_SelectedIndexChanged(null, null);
					}
				} else {
					// This branch runs for any dialog result other than OK. Cancel closes
					// silently, and any other result reports that no template was loaded.
					if (loadNodeDialog != DialogResult.Cancel) {
						String tes1 = "";
						String ete1 = "";
						if (LangConf.trueload == 1) {
							tes1 = LangConf.LanguageBase["template4"] as String;
							ete1 = LangConf.LanguageBase["texterror"] as String;
						} else {
							tes1 = "Шаблон не загружен!";
							ete1 = "Ошибка";
						}
						System.Windows.Forms.MessageBox.Show(tes1, ete1);
					}
				}
				}
			} catch (Exception) {
				// One message covers every failure in the load, including those that happen after
				// some controls have already changed; those changes are not rolled back. Both
				// texts go through LangReplace with the current language configuration.
				Classes.LangReplace langReplace = new Classes.LangReplace(LangConf);
				MessageBox.Show(langReplace.replace("Ошибка К-34"), 
				langReplace.replace("Ошибка"), 
				MessageBoxButtons.OK, 
				MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Calls the change handlers in the same order the template load uses, without changing any
		/// control value, so each handler works from what the form already shows. It calls only
		/// part of them: the handlers for Version, Zombie, zombie death, vibration-off,
		/// shock-in-gun and RGB mode, and those after the vibration-mode radio button, are not
		/// called.
		/// </summary>
		void ChangeElementsForGroupConf() {
			numericUpDown_CountHolder_ValueChanged(null, null);
			numericUpDown_CountHits_ValueChanged(null, null);
			comboBoxDamage_SelectedIndexChanged(null, null);
			comboBoxPower_SelectedIndexChanged(null, null);
			checkBoxFFire_CheckedChanged(null, null);
			// As in the load path, the SecureProtocol handler runs twice in this sequence, here
			// and again a few calls later.
			checkBox_SecureProtocol_CheckedChanged(null, null);
			checkBox_isMiles_CheckedChanged(null, null);
			numericUpDown_TimeKill_ValueChanged(null, null);
			comboBoxTimerRespawn_SelectedIndexChanged(null, null);
			numericUpDown_TimeShock_ValueChanged(null, null);
			numericUpDown_TimeInvulnerability_ValueChanged(null, null);
			comboBoxTeam_SelectedIndexChanged(null, null);
			textBox_TimeAuto_TextChanged(null, null);
			numericUpDown_CountBullets_ValueChanged(null, null);
			comboBoxTurn_SelectedIndexChanged(null, null);
			numericUpDown_TimeReload_ValueChanged(null, null);
			checkBox_AutomaticReload_CheckedChanged(null, null);
			checkBox_SoundRecharge_CheckedChanged(null, null);
			checkBox_SecureProtocol_CheckedChanged(null, null);
			checkBox_ShutOffAllSounds_CheckedChanged(null, null);
			checkBox_OffIndication_CheckedChanged(null, null);
			checkBox_feedback_CheckedChanged(null, null);
			checkBox_feedback2_CheckedChanged(null, null);
			comboBox_RecoveryAfterResuscitation_SelectedIndexChanged(null, null);
			comboBox_TimeOffWithoutABandage_SelectedIndexChanged(null, null);
			checkBox_theSoundOfAFlyingBullet_CheckedChanged(null, null);
			checkBox_VibrationFlyingBullets_CheckedChanged(null, null);
			comboBox_slips_SelectedIndexChanged(null, null);
			checkBox_DelayShooting_CheckedChanged(null, null);
			trackBar_volume_Scroll(null, null);
			comboBox_TypeBattaryS_SelectedIndexChanged(null, null);
			comboBox_TypeBattaryP_SelectedIndexChanged(null, null);
			comboBox_TypeTransportStat_SelectedIndexChanged(null, null);
			// Unlike the load path, panel_prioritet1.Tag is not set before this call.
			TransformPanelsPriorityForConf();
			comboBox_DamageCoefficient1_SelectedIndexChanged(null, null);
			comboBox_DamageCoefficient2_SelectedIndexChanged(null, null);
			comboBox_DamageCoefficient3_SelectedIndexChanged(null, null);
			comboBox_DamageCoefficient4_SelectedIndexChanged(null, null);
			radioButton_regimvibro1_Click(null, null);
		}
	}
}
