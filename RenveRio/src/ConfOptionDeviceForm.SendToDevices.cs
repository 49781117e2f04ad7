/*
 * Handles the button that writes a device's settings from the form's controls to the device
 * selected in listViewManager, going through MyTranslator. First it checks the list state and the
 * ID field, and asks the user to confirm an ID change. It then writes the new ID with retries and
 * encodes the device-type-specific controls into numeric or bit-packed parameter pairs. A pair is
 * written only when it differs from the values cached in the device's ParametersDevice, and the
 * cache is updated from what the device reports back. The DeviceInfo object deviceread is shared
 * by all writes: it addresses the device and receives each readback in OpDevConf. Each failed step
 * adds to one counter, which decides between an error summary and a success label.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Drawing;
using Classes;

namespace RenveRio
{
	public partial class ConfOptionDeviceForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Click handler that runs the whole write synchronously on the UI thread. It keeps the
		/// form responsive only through Application.DoEvents and blocks on 200 ms sleeps between
		/// commands. EnabledMenu(false) is called before any device traffic, and every exit path
		/// after that point calls EnabledMenu(true) again.
		/// </summary>
		void buttonSendToTranlator_Click(object sender, EventArgs e)
		{
			try
			{
				// Nothing is written while any list item is checked, while IsWork is set, or when
				// no item is selected. Each of these returns silently.
				if(this.listViewManager.CheckedItems.Count > 0)
				{
					return;
				}
				if(this.IsWork == true)
				{
					return;
				}
				if(this.listViewManager.SelectedItems.Count == 0)
				{
					return;
				}
				// A red ID field blocks the write in every case. Only for TypeDevice 4 does it
				// also explain why, and only when the parsed ID is outside 70–79. A non-numeric ID
				// or a missing Tag is swallowed by the empty catch, and the method still returns.
				if (this.textBoxID.BackColor == Color.Red)
				{
					try
					{
						if((this.listViewManager.SelectedItems[0].Tag as OptionDeviceInfo).TypeDevice == 4)
						{
							int idct = Convert.ToInt32(this.textBoxID.Text);
							if(idct < 70 || idct > 79)
							{
								MessageBox.Show("ID контрольной точки должен лежать в диапазоне от 70 до 79", "Запись невозможна", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
					}
					catch(Exception)
					{
						
					}
					return;
				}
				// From here until the summary, the progress panel is reset, the menu is disabled
				// and the label shows the "writing" text in red. The red colour stays if the write
				// ends with errors.
				this.labelInfo.Text = "";
				this.panelPIn.Width = 0;
				this.EnabledMenu(false);
				this.labelInfo.ForeColor = Color.Red;
			
				if(LangConf.trueload == 1)
				{
					this.labelInfo.Text = LangConf.LanguageBase["labelInfoWriteData"] as string;
				}
				else
				{
					this.labelInfo.Text = "Запись данных...";
				}
				// OldInfoDevice is the list item's own object, so it receives the new ID and every
				// confirmed parameter, and that is what the list shows after UpdListVew.
				// NewInfoDevice only carries the requested ID and the serial.
				OptionDeviceInfo OldInfoDevice = this.listViewManager.SelectedItems[0].Tag as OptionDeviceInfo;
				OptionDeviceInfo NewInfoDevice = new OptionDeviceInfo();
				NewInfoDevice.Id = Convert.ToInt32(textBoxID.Text);
				NewInfoDevice.Serial = OldInfoDevice.Serial;
			
				// This compares text, not numbers. With Id 7 and the text "07" the user is asked
				// to confirm, but the numeric comparison further down finds no change, so no ID
				// command is sent.
				if(OldInfoDevice.Id.ToString() != this.textBoxID.Text)
				{
					string[] MessagesSendId = {"", ""};
					if(LangConf.trueload == 1)
					{
						MessagesSendId[0] =  LangConf.LanguageBase["id_change_confirmation_message1"] as string;
						MessagesSendId[1] = LangConf.LanguageBase["id_change_confirmation_message2"] as string;
					}
					else
					{
						MessagesSendId[0] = "Вы действительно хотите изменить ID?";
						MessagesSendId[1] = "Изменение системного параметра";
					}
					if( MessageBox.Show(MessagesSendId[0],
						MessagesSendId[1], MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No)
					{
						// Declining the change restores the old ID text and re-enables the menu.
						// The progress panel is still at zero, so nothing else needs undoing.
						this.textBoxID.Text = OldInfoDevice.Id.ToString();
						this.labelInfo.Text = "";
						this.EnabledMenu(true);
						return;
					}
				}
			
				// Despite its name, sendOk counts failed steps: the ID change and each parameter
				// write or readback check that fails. Zero means the write succeeded.
				int sendOk = 0;
				int Sum = 2;
				// Half of panelPOut's width is the pixel step the progress bar advances for the ID
				// stage. Convert.ToInt32 rounds half to even, so a width of 301 gives 150 and 303
				// gives 152.
				int sendSum = Convert.ToInt32((double)this.panelPOut.Width / (double)Sum);
				// deviceread starts with the device's current ID and serial, so every command
				// below is addressed with the old identity. The translator calls also return their
				// readback through this object, in Id or OpDevConf.
				DeviceInfo deviceread = new DeviceInfo();
				deviceread.Id = OldInfoDevice.Id;
				deviceread.Serial = OldInfoDevice.Serial;
				int retu = 0;

				if(OldInfoDevice.Id != NewInfoDevice.Id)
				{
					System.Windows.Forms.Application.DoEvents();
					// Up to five attempts. An attempt counts only when the call returns a
					// non-negative code and deviceread.Id afterwards equals the requested ID. If
					// all five fail, retu stays negative.
					for(int iDTS = 0; iDTS < 5; iDTS++)
					{
						retu = MyTranslator.SetCommand(deviceread, CommandInfo.SetOptionDeviceId, CommandInfo.GetOptionDeviceId, NewInfoDevice.Serial, NewInfoDevice.Id, 0);
						if(retu >= 0)
						{
							if(deviceread.Id == NewInfoDevice.Id)
							{
								break;
							}
							else
							{
								// A reply whose ID does not match is turned into a failure code.
								// The loop then tries again, and if this was the last attempt the
								// step is counted as failed.
								retu = -1;
							}
						}
					}
					if(retu < 0)
					{
						sendOk++;
					}
					else
					{
						// The new ID goes into the cached device object right away when the change
						// is confirmed. Later failures in the parameter writes therefore do not
						// undo it.
						OldInfoDevice.Id = NewInfoDevice.Id;
					}
					// The loop runs from 0 to sendSum inclusive, so the bar grows by sendSum + 1
					// pixels. DoEvents after each pixel repaints it during the blocking write.
					for(int s = 0; s <= sendSum; s++)
					{
						this.panelPIn.Width++;
						Application.DoEvents();
					}
				}
				
				// The case numbers are the device types known to this form. The default case only
				// reports an unknown type; an ID change made above still stands.
				switch (OldInfoDevice.TypeDevice)
				{
					case 1:
					{
						string sBinOp1 = string.Empty;
						// The four checkboxes fill the four most significant bits in this order,
						// and the low four bits stay zero. For example, feedback and death checked
						// give "10010000" = 144.
						string[] confbits = new string[8] { "0", "0", "0", "0", "0", "0", "0", "0"};
						if (this.checkBox_feedback.Checked == true)
						{
							confbits[0] = "1";
						}
						if (this.checkBox_statistics.Checked == true)
						{
							confbits[1] = "1";
						}
						if (this.checkBox_revival.Checked == true)
						{
							confbits[2] = "1";
						}
						if (this.checkBox_death.Checked == true)
						{
							confbits[3] = "1";
						}
						for(int iwm = 0; iwm < 8; iwm++)
						{
							sBinOp1 += confbits[iwm];
						}
						int progConf = Convert.ToInt32(sBinOp1, 2);
						// The result of the set command is overwritten before it is checked.
						// Success for this type is judged only by reading the full configuration
						// back, after a 200 ms pause, and comparing its "confbyte" entry with
						// progConf.
						retu = MyTranslator.SetCommand(deviceread, CommandInfo.SetOptionDeviceConfig, CommandInfo.GetOptionDeviceConfig, NewInfoDevice.Serial, progConf, 0);
						System.Threading.Thread.Sleep(200); 
						// The progress panel is passed to the read, so this call drives the bar
						// for this type. The read also refreshes OldInfoDevice.ParametersDevice,
						// which the check below uses.
						retu = MyTranslator.GetOptionDeviceConfig(OldInfoDevice, this.panelPIn);
						
						// If the read leaves no parameters at all, the step counts as failed, even
						// when the set command itself succeeded.
						if (OldInfoDevice.ParametersDevice.Count > 0)
						{
							if(Convert.ToInt32(OldInfoDevice.ParametersDevice["confbyte"]) != progConf)
							{
								sendOk += 1;
							}
						}
						else
						{
							sendOk++;
						}
					}
					break;
					
					case 2:
					{
						// At least one of the five team and event checkboxes must be on. Otherwise
						// the method returns before any parameter is sent, but after an ID change
						// has already been written.
						if(!this.checkBox_uk_blue.Checked && !this.checkBox_uk_green.Checked 
						   && !this.checkBox_uk_red.Checked && !this.checkBox_uk_yellow.Checked && !this.checkBox_typeevent.Checked)
						{
							MessageBox.Show("Необходимо выбрать хотя бы одну команду, которую будет убивать бомба!", "Невозможно записать", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							this.EnabledMenu(true);
							return;
						}
						// The explosion timer in seconds (minutes × 60 + seconds) must be strictly
						// greater than both the installation time and the demining time. Example:
						// 1 min 30 s = 90 s, so an installation time of 90 is refused.
						if((Int32)this.numericUpDown_timer_explosion_m.Value*60 + (Int32)this.numericUpDown_timer_explosion_s.Value <= 
						   (Int32)this.numericUpDown_time_installation.Value ||
						   (Int32)this.numericUpDown_timer_explosion_m.Value*60 + (Int32)this.numericUpDown_timer_explosion_s.Value <= 
						   (Int32)this.numericUpDown_demining.Value)
						{
							string[] strings_vurtv = new string[2];
							if(LangConf.trueload == 1)
							{
								strings_vurtv[0] = LangConf.LanguageBase["messagebox_vurtv1"] as string;
								strings_vurtv[1] = LangConf.LanguageBase["messagebox_vurtv2"] as string;
							}
							else
							{
								strings_vurtv[0] = "Время установки и разминирования не может быть меньше или равно таймеру взрыва!";
								strings_vurtv[1] = "Запись невозможна";
							}
							MessageBox.Show(strings_vurtv[0],
							                strings_vurtv[1], MessageBoxButtons.OK,
							                MessageBoxIcon.Warning);
							this.EnabledMenu(true);
							this.labelInfo.Text = "";
							this.UpdListVew(this.MassDevices, 0);
							this.panelPIn.Width = 0;
							this.ListViewSelect(OldInfoDevice);
							return;
						}
						// Every parameter block below follows the same pattern. It compares the
						// control values with the cached pair and sends only if either differs. A
						// negative return counts as a failure. Otherwise each value in
						// deviceread.OpDevConf is cached only if it equals what was sent; a
						// mismatching readback is neither cached nor counted.
						int readback = 0;
						int time_explosion_1 = (Int32)this.numericUpDown_timer_explosion_m.Value;
						int time_explosion_2 = (Int32)this.numericUpDown_timer_explosion_s.Value;
						// These cached values are unboxed with an Int32 cast, so ParametersDevice
						// must already hold int values under these keys, as loaded by an earlier
						// read of the device.
						if((Int32)OldInfoDevice.ParametersDevice["timer-explosion-1"] != time_explosion_1 ||
						   (Int32)OldInfoDevice.ParametersDevice["timer-explosion-2"] != time_explosion_2)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam1, 
							                                    CommandInfo.GetOptionDeviceParam1, NewInfoDevice.Serial, time_explosion_1, time_explosion_2);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								readback = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(readback == time_explosion_1)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("timer-explosion-1"))
									{
										OldInfoDevice.ParametersDevice["timer-explosion-1"] = readback;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("timer-explosion-1", readback);
									}	
								}
								readback = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(readback == time_explosion_2)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("timer-explosion-2"))
									{
										OldInfoDevice.ParametersDevice["timer-explosion-2"] = readback;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("timer-explosion-2", readback);
									}	
								}
							}
							// Every write attempt, whether it failed or succeeded, is followed by
							// a 200 ms pause before the next command.
							System.Threading.Thread.Sleep(200); 
						}
						int time_installation = (Int32)this.numericUpDown_time_installation.Value;
						int demining = (Int32)this.numericUpDown_demining.Value;
						
						if((Int32)OldInfoDevice.ParametersDevice["time-installation"] != time_installation ||
						   (Int32)OldInfoDevice.ParametersDevice["demining"] != demining)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam2, 
							                                    CommandInfo.GetOptionDeviceParam2, NewInfoDevice.Serial, time_installation, demining);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								readback = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(readback == time_installation)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("time-installation"))
									{
										OldInfoDevice.ParametersDevice["time-installation"] = readback;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("time-installation", readback);
									}	
								}
								readback = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(readback == demining)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("demining"))
									{
										OldInfoDevice.ParametersDevice["demining"] = readback;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("demining", readback);
									}	
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						int sirena = (Int32)this.numericUpDown_siren.Value;
						// The byte is built most significant bit first: green, yellow, blue, red,
						// event type, two bits for the bomb timer index and the liveisk flag.
						string binaryConf = "";
						if(this.checkBox_uk_green.Checked == true)
						{
							binaryConf += "1";
						}
						else
						{
							binaryConf += "0";
						}
						if(this.checkBox_uk_yellow.Checked == true)
						{
							binaryConf += "1";
						}
						else
						{
							binaryConf += "0";
						}
						if(this.checkBox_uk_blue.Checked == true)
						{
							binaryConf += "1";
						}
						else
						{
							binaryConf += "0";
						}
						if(this.checkBox_uk_red.Checked == true)
						{
							binaryConf += "1";
						}
						else
						{
							binaryConf += "0";
						}
						if(this.checkBox_typeevent.Checked == true)
						{
							binaryConf += "1";
						}
						else
						{
							binaryConf += "0";
						}
						int LbombTimer = this.comboBox_timeLbomb.SelectedIndex;
						// Indices 0–3 map to two bits. Any other index, such as −1 for no
						// selection, adds no bits, which moves the liveisk bit up and leaves more
						// zero padding below it.
						switch(LbombTimer)
						{
							case 0:
							{
								binaryConf += "0";
								binaryConf += "0";
							}
							break;
							
							case 1:
							{
								binaryConf += "0";
								binaryConf += "1";
							}
							break;
							
							case 2:
							{
								binaryConf += "1";
								binaryConf += "0";
							}
							break;
							
							case 3:
							{
								binaryConf += "1";
								binaryConf += "1";
							}
							break;
						}
						if(this.checkBox_liveisk.Checked == true)
						{
							binaryConf += "1";
						}
						else
						{
							binaryConf += "0";
						}
						// Padding appends zeros on the right, the least significant side, so a
						// short string is shifted toward the high bits rather than zero-extended.
						for(int iBinaryConf = binaryConf.Length; iBinaryConf < 8; iBinaryConf++)
						{
							binaryConf += "0";
						}
						// Example: green and red checked, event type off, timer index 2 and
						// liveisk on give "1001" + "0" + "10" + "1" = "10010101" = 149.
						int dopconf = Convert.ToInt32(binaryConf, 2);
			
						if((Int32)OldInfoDevice.ParametersDevice["siren"] != sirena ||
						   (Int32)OldInfoDevice.ParametersDevice["dopconf"] != dopconf)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam3, 
							                                    CommandInfo.GetOptionDeviceParam3, NewInfoDevice.Serial, sirena, dopconf);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								readback = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(readback == sirena)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("siren"))
									{
										OldInfoDevice.ParametersDevice["siren"] = readback;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("siren", readback);
									}	
								}
								
								readback = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(readback == dopconf)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("dopconf"))
									{
										OldInfoDevice.ParametersDevice["dopconf"] = readback;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("dopconf", readback);
									}	
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						int LEbomb = this.comboBox_LEbomb.SelectedIndex;
						int LbombType = this.comboBox_LbombType.SelectedIndex;
						int regim_bomb = this.comboBox_regimBomb.SelectedIndex;
						// The two bits of the type index are followed by one character taken from
						// the mode index. The result is padded on the right to 8 bits and stored
						// back into LbombType as the byte to send.
						string binary_bomb = "";
						//подготавливаем переменную LbombType, т.к. поле LbombType используется для регима маяка и тов
						switch(LbombType)
						{
							case 0:
							{
								binary_bomb += "0";
								binary_bomb += "0";
							}
							break;
							
							case 1:
							{
								binary_bomb += "0";
								binary_bomb += "1";
							}
							break;
							
							case 2:
							{
								binary_bomb += "1";
								binary_bomb += "0";
							}
							break;
							
							case 3:
							{
								binary_bomb += "1";
								binary_bomb += "1";
							}
							break;
						}
						// Only the first character of the mode index's decimal text is taken. The
						// index must be 0 or 1 for the string to parse as binary. Example: type
						// index 2 and mode 1 give "101" + "00000" = "10100000" = 160.
						binary_bomb += regim_bomb.ToString()[0]; //режим маяка
						for(int iBinaryConf = binary_bomb.Length; iBinaryConf < 8; iBinaryConf++)
						{
							binary_bomb += "0";
						}
						LbombType = Convert.ToInt32(binary_bomb, 2);
						if((Int32)OldInfoDevice.ParametersDevice["LEbomb"] != LEbomb ||
						   (Int32)OldInfoDevice.ParametersDevice["LbombType"] != LbombType)
						{
							// If either cached value is negative, this pair is not sent at all and
							// no failure is counted.
							if((Int32)OldInfoDevice.ParametersDevice["LEbomb"] >= 0 &&
							   (Int32)OldInfoDevice.ParametersDevice["LbombType"] >= 0)
							{
								retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam4,
								                                    CommandInfo.GetOptionDeviceParam4, NewInfoDevice.Serial, LEbomb, LbombType);
								if(retu < 0)
								{
									sendOk++;
								}
								else
								{
									readback = Convert.ToInt32(deviceread.OpDevConf[0]);
									if(readback == LEbomb)
									{
										if(OldInfoDevice.ParametersDevice.ContainsKey("LEbomb"))
										{
											OldInfoDevice.ParametersDevice["LEbomb"] = readback;
										}
										else
										{
											OldInfoDevice.ParametersDevice.Add("LEbomb", readback);
										}
									}
									readback = Convert.ToInt32(deviceread.OpDevConf[1]);
									if(readback == LbombType)
									{
										if(OldInfoDevice.ParametersDevice.ContainsKey("LbombType"))
										{
											OldInfoDevice.ParametersDevice["LbombType"] = readback;
										}
										else
										{
											OldInfoDevice.ParametersDevice.Add("LbombType", readback);
										}
									}
								}
								System.Threading.Thread.Sleep(200); 
							}
						}
					}
					break;
					
					case 3:
					{
						int ew;
						ew = 0;
						// The APT device type writes five parameter pairs. Pairs 1, 2, 4 and 5
						// cache a readback only when it matches what was sent, while pair 3 caches
						// whatever comes back. ew holds each readback.
						int a_t_1 = (Int32)this.numericUpDown_apt1.Value;
						int a_t_2 = (Int32)this.numericUpDown_apt2.Value;
						if((Int32)OldInfoDevice.ParametersDevice["apt_b1"] != a_t_1 ||
						   (Int32)OldInfoDevice.ParametersDevice["apt_b2"] != a_t_2)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam1, 
							                                    CommandInfo.GetOptionDeviceParam1, NewInfoDevice.Serial, a_t_1, a_t_2);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								ew = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(ew == a_t_1)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b1"))
									{
										OldInfoDevice.ParametersDevice["apt_b1"] = ew;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("apt_b1", ew);
									}	
								}
								ew = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(ew == a_t_2)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b2"))
									{
										OldInfoDevice.ParametersDevice["apt_b2"] = ew;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("apt_b2", ew);
									}
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						int a_t_3 = (Int32)this.numericUpDown_apt3.Value;
						int a_t_4 = (Int32)this.numericUpDown_apt4.Value;
						ew = 0;
						if((Int32)OldInfoDevice.ParametersDevice["apt_b3"] != a_t_3 ||
						   (Int32)OldInfoDevice.ParametersDevice["apt_b4"] != a_t_4)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam2, 
							                                    CommandInfo.GetOptionDeviceParam2, NewInfoDevice.Serial, a_t_3, a_t_4);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								ew = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(ew == a_t_3) 
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b3"))
									{
										OldInfoDevice.ParametersDevice["apt_b3"] = ew;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("apt_b3", ew);
									}	
								}
								ew = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(ew == a_t_4) 
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b4"))
									{
										OldInfoDevice.ParametersDevice["apt_b4"] = ew;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("apt_b4", ew);
									}
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						string apt5_b = "";
						// The apt6 index is written in binary and padded on the left to three
						// digits, so indices 0–7 give "000"–"111". Convert.ToByte throws on an
						// index of −1, and the outer catch then handles it.
						string apt5_5 = Convert.ToString(Convert.ToByte(this.comboBox_apt6.SelectedIndex), 2);
						if(apt5_5.Length < 3)
						{
							apt5_5 = "0" + apt5_5;
							if(apt5_5.Length < 3)
							{
								apt5_5 = "0" + apt5_5;
								if(apt5_5.Length < 3)
								{
									apt5_5 = "0" + apt5_5;
								}
							}
						}
						string apt5_1 = "0";
						string apt5_2 = "0";
						string apt5_3 = "0";
						string apt5_4 = "0";
						if(this.checkBox_apt8.Checked == true)
						{
							apt5_1 = "1";
						}
						if(this.checkBox_apt9.Checked == true)
						{
							apt5_2 = "1";
						}
						if(this.checkBox_apt10.Checked == true)
						{
							apt5_3 = "1";
						}
						if(this.checkBox_issetteam_apt.Checked == true)
						{
							apt5_4 = "1";
						}
						// The apt5 index is appended as its decimal text, so it is a single binary
						// digit only for index 0 or 1. Example: apt5 index 1, apt6 index 3, apt8
						// and team checked give "1" + "011" + "1001" = "10111001" = 185.
						apt5_b += this.comboBox_apt5.SelectedIndex;
						apt5_b += apt5_5 + apt5_1 + apt5_2 + apt5_3 + apt5_4; 
						// The cached apt_b5 is cut to a byte and written as an 8-digit binary
						// string, padded on the left. That lets it be compared as text with the
						// newly built bit string.
						string _aAPT_5_B = Convert.ToString((byte)Convert.ToInt32(OldInfoDevice.ParametersDevice["apt_b5"]), 2);
						for(int iBinaryConf = _aAPT_5_B.Length; iBinaryConf < 8; iBinaryConf++)
						{
							_aAPT_5_B = "0" + _aAPT_5_B;
						}
						int _intervalapt = Convert.ToInt32(this.numericUpDown_apt_medlife.Value);
						int state_apt = Convert.ToInt32(OldInfoDevice.ParametersDevice["apt_b5-2"]);
						if (apt5_b != _aAPT_5_B || _intervalapt != state_apt)
						{
							// The bit string is parsed to a byte for sending. The second value of
							// the pair is the medlife interval, which is compared directly with
							// the cached "apt_b5-2".
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam3, 
							                                    CommandInfo.GetOptionDeviceParam3, NewInfoDevice.Serial, Convert.ToInt32(Convert.ToByte(apt5_b, 2)), _intervalapt);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								// Unlike the other pairs, both readbacks of this pair are stored
								// unconditionally, without checking them against the values sent.
								ew = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b5"))
								{
									OldInfoDevice.ParametersDevice["apt_b5"] = ew;
								}
								else
								{
									OldInfoDevice.ParametersDevice.Add("apt_b5", ew);
								}	
								
								ew = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b5-2"))
								{
									OldInfoDevice.ParametersDevice["apt_b5-2"] = ew;
								}
								else
								{
									OldInfoDevice.ParametersDevice.Add("apt_b5-2", ew);
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						int a_t_7 = (Int32)this.numericUpDown_apt7new.Value;
						// The bits are built most significant first: the four team colour flags
						// (r1, blue1, yellow1, green1), a three-bit mode index, and a flag that is
						// 0 only for types index 0.
						string apt_6 = "";
						if(this.checkBox_apt_r1.Checked == true)
						{
							apt_6 += "1";
						}
						else
						{
							apt_6 += "0";
						}
						if(this.checkBox_apt_blue1.Checked == true)
						{
							apt_6 += "1";
						}
						else
						{
							apt_6 += "0";
						}
						if(this.checkBox_apt_yellow1.Checked == true)
						{
							apt_6 += "1";
						}
						else
						{
							apt_6 += "0";
						}
						if(this.checkBox_apt_green1.Checked == true)
						{
							apt_6 += "1";
						}
						else
						{
							apt_6 += "0";
						}
						string binRegimapt = "";
						// The loop adds leading zeros until the text has at least three digits.
						// Longer results are kept unchanged, so indices above 7 make the byte
						// string too long to parse.
						binRegimapt = Convert.ToString((byte)this.comboBox_regimapt.SelectedIndex, 2);
						if(binRegimapt.Length < 3)
						{
							for(int i15 = 0; i15 < 3; i15++)
							{
								binRegimapt = binRegimapt.Insert(0, "0");
								if(binRegimapt.Length >= 3)
								{
									break;
								}
							}
						}
						apt_6 += binRegimapt;
						if(this.comboBox_types_apt.SelectedIndex == 0)
						{
							apt_6 += "0";
						}
						else
						{
							apt_6 += "1";
						}
						// Example: r1 and green1 checked, mode index 5 and types index 2 give
						// "1001" + "101" + "1" = "10011011" = 155.
						int a_t_9 = Convert.ToInt32(Convert.ToByte(apt_6, 2));
						ew = 0;
						if((Int32)OldInfoDevice.ParametersDevice["apt_b6"] != a_t_7 ||
						   (Int32)OldInfoDevice.ParametersDevice["apt_b7"] != a_t_9)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam4, 						                                    
							                                    CommandInfo.GetOptionDeviceParam4, NewInfoDevice.Serial, a_t_7, a_t_9);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								ew = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(ew == a_t_7)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b6"))
									{
										OldInfoDevice.ParametersDevice["apt_b6"] = ew;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("apt_b6", ew);
									}	
								}
								ew = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(ew == a_t_9)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b7"))
									{
										OldInfoDevice.ParametersDevice["apt_b7"] = ew;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("apt_b7", ew);
									}	
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						int a_t_6 = Convert.ToInt32(this.numericUpDown_clips.Value);
			
						// Three fields are packed into one byte: interval index (3 bits), value
						// index (3 bits) and team index (2 bits). A field whose binary text is too
						// long is replaced by zeros, so index 8 ("1000") is sent as "000".
						string apt_b1 = "";
						apt_b1 = Convert.ToString((byte)this.comboBox_intervalapt.SelectedIndex, 2);
						if(apt_b1.Length < 3)
						{
							for(int i15 = 0; i15 < 3; i15++)
							{
								apt_b1 = apt_b1.Insert(0, "0");
								if(apt_b1.Length >= 3)
								{
									break;
								}
							}
						}
						else if(apt_b1.Length > 3)
						{
							apt_b1 = "000";
						}
						string apt_b2 = "";
						apt_b2 = Convert.ToString((byte)this.comboBox_val_apt.SelectedIndex, 2);
						if(apt_b2.Length < 3)
						{
							for(int i15 = 0; i15 < 3; i15++)
							{
								apt_b2 = apt_b2.Insert(0, "0");
								if(apt_b2.Length >= 3)
								{
									break;
								}
							}
						}
						else if(apt_b2.Length > 3)
						{
							apt_b2 = "000";
						}
						string apt_b3 = "";
						apt_b3 = Convert.ToString((byte)this.comboBox_teamapt.SelectedIndex, 2);
						if(apt_b3.Length < 2)
						{
							for(int i15 = 0; i15 < 2; i15++)
							{
								apt_b3 = apt_b3.Insert(0, "0");
								if(apt_b3.Length >= 2)
								{
									break;
								}
							}
						}
						else if(apt_b3.Length > 2)
						{
							apt_b3 = "00";
						}
						// Example: interval index 2, value index 5 and team index 3 give "010" +
						// "101" + "11" = "01010111" = 87.
						int enter_apt = Convert.ToInt32(Convert.ToByte(apt_b1 + apt_b2 + apt_b3, 2));
						ew = 0;
						if((Int32)OldInfoDevice.ParametersDevice["apt_b8"] != a_t_6 ||
						   (Int32)OldInfoDevice.ParametersDevice["apt_b9"] != enter_apt)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam5, 
							                                    CommandInfo.GetOptionDeviceParam5, NewInfoDevice.Serial, a_t_6, enter_apt);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								ew = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(ew == a_t_6)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b8"))
									{
										OldInfoDevice.ParametersDevice["apt_b8"] = ew;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("apt_b8", ew);
									}	
								}
								ew = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(ew == enter_apt)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("apt_b9"))
									{
										OldInfoDevice.ParametersDevice["apt_b9"] = ew;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("apt_b9", ew);
									}	
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						// The form is redrawn from the cache, so it shows the confirmed readbacks
						// rather than the values the user typed.
						this.ShowConf(OldInfoDevice);
					}
					break;
					
					case 4:
					{
						int ct_t_1 = Convert.ToInt32(this.numericUpDown_timect1.Value);
						int ct_t_2 = Convert.ToInt32(this.numericUpDown_timect2.Value);
						int ct_t_3 = Convert.ToInt32(this.numericUpDown_timect3.Value);
						int ct_t_4 = Convert.ToInt32(this.numericUpDown_timect4.Value);
						// The form's type_ct is copied into MyTranslator before any command of
						// this case is sent.
						MyTranslator.type_ct = this.type_ct;
			
						if((Int32)OldInfoDevice.ParametersDevice["ct_time1"] != ct_t_1 ||
						   (Int32)OldInfoDevice.ParametersDevice["ct_time2"] != ct_t_2)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam1, 
							                                    CommandInfo.GetOptionDeviceParam1, NewInfoDevice.Serial, ct_t_1, ct_t_2);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								// retu is reused here to hold each readback value. Its return code
								// was already checked above.
								retu = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(retu == ct_t_1)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("ct_time1"))
									{
										OldInfoDevice.ParametersDevice["ct_time1"] = retu;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("ct_time1", retu);
									}	
								}
								retu = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(retu == ct_t_2)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("ct_time2"))
									{
										OldInfoDevice.ParametersDevice["ct_time2"] = retu;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("ct_time2", retu);
									}	
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						if((Int32)OldInfoDevice.ParametersDevice["ct_time3"] != ct_t_3 ||
						   (Int32)OldInfoDevice.ParametersDevice["ct_time4"] != ct_t_4)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam2, 
							                                    CommandInfo.GetOptionDeviceParam2, NewInfoDevice.Serial, ct_t_3, ct_t_4);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								retu = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(retu == ct_t_3)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("ct_time3"))
									{
										OldInfoDevice.ParametersDevice["ct_time3"] = retu;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("ct_time3", retu);
									}	
								}
								retu = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(retu == ct_t_4)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("ct_time4"))
									{
										OldInfoDevice.ParametersDevice["ct_time4"] = retu;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("ct_time4", retu);
									}	
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						int ctregim = 0;
						if(this.checkBox_ctregim.Checked == true)
						{
							ctregim = 1;
						}
						// The lives1 value is padded on the left to 8 binary digits. Its top digit
						// is then replaced by the mode flag, so only the low 7 bits of lives1
						// survive.
						string ctlives1 = Convert.ToString(Convert.ToInt32(this.numericUpDown_ctlives1.Value), 2);
						for(int ictlives1 = 0; ictlives1 < 8; ictlives1++)
						{
							if(ctlives1.Length >= 8)
							{
								break;
							}
							ctlives1 = ctlives1.Insert(0, "0");
						}
						ctlives1 = ctlives1.Remove(0, 1);
						ctlives1 = ctlives1.Insert(0, ctregim.ToString());
						
						// Example: lives1 = 5 gives "00000101", which becomes "10000101" = 133
						// with the mode on. Lives1 = 200 with the mode off becomes "01001000" =
						// 72.
						int ctdopconf = Convert.ToInt32(ctlives1, 2);
						int ct_lives2 = Convert.ToInt32(this.numericUpDown_ctlives2.Value);
						if((Int32)OldInfoDevice.ParametersDevice["ct_dopconf"] != ctdopconf ||
						   (Int32)OldInfoDevice.ParametersDevice["ct_lives2"] != ct_lives2)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam3, 
							                                    CommandInfo.GetOptionDeviceParam3, NewInfoDevice.Serial, ctdopconf, ct_lives2);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								retu = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(retu == ctdopconf)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("ct_dopconf"))
									{
										OldInfoDevice.ParametersDevice["ct_dopconf"] = retu;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("ct_dopconf", retu);
									}	
								}
								retu = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(retu == ct_lives2)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("ct_lives2"))
									{
										OldInfoDevice.ParametersDevice["ct_lives2"] = retu;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("ct_lives2", retu);
									}	
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						int ct_lives3 = Convert.ToInt32(this.numericUpDown_ctlives3.Value);
						int ct_lives4 = Convert.ToInt32(this.numericUpDown_ctlives4.Value);
						if((Int32)OldInfoDevice.ParametersDevice["ct_lives3"] != ct_lives3 ||
						   (Int32)OldInfoDevice.ParametersDevice["ct_lives4"] != ct_lives4)
						{
							retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam4, 
							                                    CommandInfo.GetOptionDeviceParam4, NewInfoDevice.Serial, ct_lives3, ct_lives4);
							if(retu < 0)
							{
								sendOk++;
							}
							else
							{
								retu = Convert.ToInt32(deviceread.OpDevConf[0]);
								if(retu == ct_lives3)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("ct_lives3"))
									{
										OldInfoDevice.ParametersDevice["ct_lives3"] = retu;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("ct_lives3", retu);
									}	
								}
								retu = Convert.ToInt32(deviceread.OpDevConf[1]);
								if(retu == ct_lives4)
								{
									if(OldInfoDevice.ParametersDevice.ContainsKey("ct_lives4"))
									{
										OldInfoDevice.ParametersDevice["ct_lives4"] = retu;
									}
									else
									{
										OldInfoDevice.ParametersDevice.Add("ct_lives4", retu);
									}	
								}
							}
							System.Threading.Thread.Sleep(200); 
						}
						// The fifth pair is written only for type_ct 1. Its second value is taken
						// unchanged from the cache, so only the first byte can change from the
						// form.
						if(this.type_ct == 1)
						{
							int d_p_5_1 = Convert.ToInt32(OldInfoDevice.ParametersDevice["ddp5_1"]);
							int d_p_5_2 = Convert.ToInt32(OldInfoDevice.ParametersDevice["ddp5_2"]);
							string binRegimct3 = "";
							binRegimct3 = Convert.ToString((byte)this.comboBox_time_R3.SelectedIndex, 2);
							if(binRegimct3.Length < 2)
							{
								for(int i15 = 0; i15 < 2; i15++)
								{
									binRegimct3 = binRegimct3.Insert(0, "0");
									if(binRegimct3.Length >= 2)
									{
										break;
									}
								}
							}
							else if(binRegimct3.Length > 2)
							{
								binRegimct3 = "00";
							}
							string binteamct = "";
							binteamct = Convert.ToString((byte)this.comboBox_teamct.SelectedIndex, 2);
							if(binteamct.Length < 2)
							{
								for(int i15 = 0; i15 < 2; i15++)
								{
									binteamct = binteamct.Insert(0, "0");
									if(binteamct.Length >= 2)
									{
										break;
									}
								}
							}
							else if(binteamct.Length > 2)
							{
								binteamct = "00";
							}
							if(this.checkBox_ctregim3.Checked == true)
							{
								// The byte is built as mode flag, two bits of R3 time, two bits of
								// team, then three zero bits. Example: mode on, time index 2 and
								// team index 1 give "1" + "10" + "01" + "000" = "11001000" = 200.
								d_p_5_1 = Convert.ToInt32(Convert.ToByte("1" + binRegimct3 + binteamct + "000", 2));
							}
							else
							{
								d_p_5_1 = Convert.ToInt32(Convert.ToByte("0" + binRegimct3 + binteamct + "000", 2));
							}
							// When either cached key is absent, both old values count as 0, so the
							// pair is sent whenever the new byte is non-zero.
							int OldCT_T_3 = 0;
							int OldCT_2_3 = 0;
							if(OldInfoDevice.ParametersDevice.ContainsKey("ddp5_1") && OldInfoDevice.ParametersDevice.ContainsKey("ddp5_2"))
							{
								OldCT_T_3 = (int)OldInfoDevice.ParametersDevice["ddp5_1"];
								OldCT_2_3 = (int)OldInfoDevice.ParametersDevice["ddp5_2"];
							}
							if(OldCT_T_3 != d_p_5_1 ||
							   OldCT_2_3 != d_p_5_2)
							{
								retu = this.Set2ParamInOptionDevice(deviceread, CommandInfo.SetOptionDeviceParam5, 
								                                    CommandInfo.GetOptionDeviceParam5, NewInfoDevice.Serial, d_p_5_1, d_p_5_2);
								if(retu < 0)
								{
									sendOk++;
								}
								else
								{
									retu = Convert.ToInt32(deviceread.OpDevConf[0]);
									if(retu == d_p_5_1)
									{
										if(OldInfoDevice.ParametersDevice.ContainsKey("ddp5_1"))
										{
											OldInfoDevice.ParametersDevice["ddp5_1"] = retu;
										}
										else
										{
											OldInfoDevice.ParametersDevice.Add("ddp5_1", retu);
										}	
									}
									retu = Convert.ToInt32(deviceread.OpDevConf[1]);
									if(retu == d_p_5_2)
									{
										if(OldInfoDevice.ParametersDevice.ContainsKey("ddp5_2"))
										{
											OldInfoDevice.ParametersDevice["ddp5_2"] = retu;
										}
										else
										{
											OldInfoDevice.ParametersDevice.Add("ddp5_2", retu);
										}	
									}
								}
								System.Threading.Thread.Sleep(200); 
							}
						}
						this.ShowConf(OldInfoDevice);
					}
					break;
					
					default:
						// Only a message is shown. Control continues to the summary, which reports
						// any ID failure and otherwise shows success.
						MessageBox.Show("Неопознанный тип устройства", "Ошибка");
						break;
					}
				
				// The summary shows the number of failed steps next to the fixed Sum of 2. It is
				// not a count of the steps that were actually attempted.
				if(sendOk > 0)
				{
					string[] AlarmText = {"", "", ""};
					if(LangConf.trueload == 1)
					{
						AlarmText[0] = LangConf.LanguageBase["codf_errorwrite1"] as string;
						AlarmText[1] = LangConf.LanguageBase["codf_errorwrite2"] as string;
						AlarmText[2] = LangConf.LanguageBase["codf_errorwrite3"] as string;
					}
					else
					{
						AlarmText[0] = "Запись прошла с ошибками:";
						AlarmText[1] = "из";
						AlarmText[2] = "Ошибки записи";
					}
					MessageBox.Show(AlarmText[0] + ' ' + sendOk + ' ' + AlarmText[1] + ' ' + Sum,
					                AlarmText[2]);
				}
				else
				{
					// This only has an effect when no step failed. If the ID step succeeded, the
					// same value was already stored.
					OldInfoDevice.Id = NewInfoDevice.Id;
				}
				// The list is rebuilt from MassDevices, and the same device object is selected
				// again so the form stays on the device just written.
				this.EnabledMenu(true);
				this.UpdListVew(this.MassDevices, 0);
				this.panelPIn.Width = 0;
				this.ListViewSelect(OldInfoDevice);
				// Only a fully successful write replaces the red "writing" text with the black
				// success message. After errors the red text stays as it was.
				if(sendOk == 0)
				{
					if(LangConf.trueload == 1)
					{
						this.labelInfo.Text = LangConf.LanguageBase["labelInfoWriteDataOk"] as string;
					}
					else
					{
						this.labelInfo.Text = "Запись данных прошла успешно";
					}
					this.labelInfo.ForeColor = Color.Black;
				}
			}
			catch (Exception)
			{
				// Any exception from parsing, casting, the translator or the cache ends the write
				// with this generic message and re-enables the menu. The label and progress panel
				// keep their current state.
				MessageBox.Show("Ошибка записи", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.EnabledMenu(true);
			}
		}
	}
}
