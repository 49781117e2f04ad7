/*
 * Event handlers and helpers for the device form that regroup, ungroup and re-identify devices,
 * send player commands through the radio translator, and check or label several setting controls.
 * Most handlers read the devices from the checked or selected list items or from MassDevices, then
 * write through MyTranslator, usually inside lock(MyTranslator). Writes that can take time are
 * wrapped in EnabledMenu(false) and EnabledMenu(true), and ending with UpdListVew(MassDevices, 0)
 * brings the list view back in step with the changed GroupForMultiGamer and Id values. Message
 * text comes from LangConf.LanguageBase when trueload is 1 and otherwise from the built-in Russian
 * strings. The priority helpers keep the current zone order as an int[4] in panel_prioritet1.Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Classes;

namespace RenveRio
{
    public partial class FormDevice : System.Windows.Forms.Form
    {
        /// <summary>
        /// All 24 orderings of the values 0 to 3, in descending lexicographic order from {3,2,1,0}
        /// to {0,1,2,3}, so no two entries are equal. ConvertPriority turns a zone priority array
        /// into its index here, for example {2,3,1,0} gives 6.
        /// </summary>
        private static readonly int[][] PriorityVariants = new int[][]
        {
            new int[] { 3, 2, 1, 0 }, new int[] { 3, 2, 0, 1 }, new int[] { 3, 1, 2, 0 }, new int[] { 3, 1, 0, 2 },
            new int[] { 3, 0, 2, 1 }, new int[] { 3, 0, 1, 2 }, new int[] { 2, 3, 1, 0 }, new int[] { 2, 3, 0, 1 },
            new int[] { 2, 1, 3, 0 }, new int[] { 2, 1, 0, 3 }, new int[] { 2, 0, 3, 1 }, new int[] { 2, 0, 1, 3 },
            new int[] { 1, 3, 2, 0 }, new int[] { 1, 3, 0, 2 }, new int[] { 1, 2, 3, 0 }, new int[] { 1, 2, 0, 3 },
            new int[] { 1, 0, 3, 2 }, new int[] { 1, 0, 2, 3 }, new int[] { 0, 3, 2, 1 }, new int[] { 0, 3, 1, 2 },
            new int[] { 0, 2, 3, 1 }, new int[] { 0, 2, 1, 3 }, new int[] { 0, 1, 3, 2 }, new int[] { 0, 1, 2, 3 }
        };

        /// <summary>
        /// Passes both the error code and the dialog title through LangReplace with the current
        /// LangConf, so the code text can be translated before the stop-icon box is shown.
        /// </summary>
        private void ShowErrorCode(string code)
        {
            LangReplace replacer = new LangReplace(LangConf);
            MessageBox.Show(replacer.replace(code), replacer.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// With exactly two checked devices, this forms a group of two weapons and one bandage when
        /// all three are ungrouped; in every other case it clears the groups the two devices belong
        /// to. The same menu item therefore groups a fresh pair and ungroups a pair that is already
        /// grouped. Any exception shows error code K-42.
        /// </summary>
        private void ChangeGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Grouping and ungrouping both work on a pair, so any other number of checked
                // items does nothing.
                if (listViewManager.CheckedItems.Count != 2)
                {
                    return;
                }

                // canGroup becomes 1 only when the pair qualifies below. bandageOwner is 0 when
                // the first device carries the bandage and 1 when the second does, and it stays 0
                // if neither carries one.
                int canGroup = 0;
                int bandageOwner = 0;
                DeviceInfo first = listViewManager.CheckedItems[0].Tag as DeviceInfo;
                DeviceInfo second = listViewManager.CheckedItems[1].Tag as DeviceInfo;
                int weapons = 0;
                int bandages = 0;

                // TypeDevice 0 counts as a bandage on its own. Any other type counts as a weapon,
                // plus a bandage when Povjazka is attached.
                if (first.TypeDevice == 0)
                {
                    bandages++;
                }
                else
                {
                    weapons++;
                    if (first.Povjazka != null)
                    {
                        bandages++;
                        bandageOwner = 0;
                    }
                }
                if (second.TypeDevice == 0)
                {
                    bandages++;
                }
                else
                {
                    weapons++;
                    if (second.Povjazka != null)
                    {
                        bandages++;
                        bandageOwner = 1;
                    }
                }
                // Only two weapons with exactly one attached bandage between them qualify. A
                // checked bare bandage, or two weapons that both carry bandages, leaves canGroup
                // at 0 and leads to the ungroup branch.
                if (bandages == 1 && weapons == 2)
                {
                    ChangeGroupToolStripMenuItem.Visible = true;
                    if (bandageOwner == 0)
                    {
                        // All three devices must be in group 0. If any of them is already grouped,
                        // canGroup stays 0 and the pair is ungrouped instead.
                        canGroup = (first.GroupForMultiGamer == 0 && first.Povjazka.GroupForMultiGamer == 0 && second.GroupForMultiGamer == 0) ? 1 : 0;
                    }
                    else
                    {
                        canGroup = (second.GroupForMultiGamer == 0 && second.Povjazka.GroupForMultiGamer == 0 && first.GroupForMultiGamer == 0) ? 1 : 0;
                    }
                }

                if (canGroup == 1)
                {
                    // The (byte) cast keeps the low 8 bits and PadLeft fixes the length at 8, so
                    // string index 0 is the most significant bit and index 4 is bit 3. For
                    // example, 136 becomes "10001000", where index 0 is '1' and index 4 is '1'.
                    string firstBits = Convert.ToString((byte)first.ConfByte, 2).PadLeft(8, '0');
                    string secondBits = Convert.ToString((byte)second.ConfByte, 2).PadLeft(8, '0');

                    // These fields, together with conf bits 7 and 3, must match across the two
                    // weapons. If any differs, the user may copy them from the weapon with the
                    // bandage onto the weapon without it.
                    if (second.HitsToDeath != first.HitsToDeath || second.Id_Team != first.Id_Team || secondBits[4] != firstBits[4]
                        || second.TimeOffWithoutABandage != first.TimeOffWithoutABandage || secondBits[0] != firstBits[0]
                        || second.TimerRespawn != first.TimerRespawn || second.TimeShock != first.TimeShock
                        || second.TimeInvulnerability != first.TimeInvulnerability || second.RecoveryAfterResuscitation != first.RecoveryAfterResuscitation)
                    {
                        string[] messages = new string[4];
                        string withBandage;
                        string withoutBandage;
                        // Each label is "Serial (Id)". withBandage names the weapon whose settings
                        // are kept.
                        if (bandageOwner == 1)
                        {
                            withBandage = second.Serial + " (" + second.Id + ")";
                            withoutBandage = first.Serial + " (" + first.Id + ")";
                        }
                        else
                        {
                            withBandage = first.Serial + " (" + first.Id + ")";
                            withoutBandage = second.Serial + " (" + second.Id + ")";
                        }
                        if (LangConf.trueload == 1)
                        {
                            messages[0] = (LangConf.LanguageBase["critical_parameters_not_identical1"] as string) + withBandage + LangConf.LanguageBase["critical_parameters_not_identical1-1"] + withoutBandage + "?";
                            messages[1] = LangConf.LanguageBase["critical_parameters_not_identical2"] as string;
                            messages[2] = LangConf.LanguageBase["critical_parameters_not_identical3"] as string;
                            messages[3] = LangConf.LanguageBase["error"] as string;
                        }
                        else
                        {
                            messages[0] = "Некоторые критичные параметры не одинаковы!\n\rЗаписать эти параметры оружия с повязкой " + withBandage + " оружию " + withoutBandage + "?";
                            messages[1] = "Вопрос";
                            messages[2] = "Запись конфигурации оружию без повязки прошла с ошибками! Комплекты не сгруппированы!";
                            messages[3] = "Ошибка";
                        }
                        // Any answer other than Yes leaves the whole handler. Nothing is grouped
                        // and no Slips value is cleared.
                        if (MessageBox.Show(messages[0], messages[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return;
                        }

                        EnabledMenu(false);
                        DeviceInfo target;
                        DeviceInfo source;
                        // The target is the weapon without the bandage and receives the settings.
                        // The source is the weapon that carries it.
                        if (bandageOwner == 0)
                        {
                            target = second;
                            source = first;
                        }
                        else
                        {
                            target = first;
                            source = second;
                        }
                        // The target's settings are copied and only the critical fields are
                        // overwritten, so the rest of the target's configuration is written back
                        // unchanged.
                        DeviceInfo newConf = GetCopyObjDeviceInfo(target);
                        newConf.HitsToDeath = source.HitsToDeath;
                        newConf.Id_Team = source.Id_Team;
                        newConf.TimeOffWithoutABandage = source.TimeOffWithoutABandage;
                        newConf.TimerRespawn = source.TimerRespawn;
                        newConf.TimeShock = source.TimeShock;
                        newConf.TimeInvulnerability = source.TimeInvulnerability;
                        newConf.RecoveryAfterResuscitation = source.RecoveryAfterResuscitation;

                        string newBits = Convert.ToString((byte)newConf.ConfByte, 2).PadLeft(8, '0');
                        string sourceBits = Convert.ToString((byte)source.ConfByte, 2).PadLeft(8, '0');
                        // Characters 0 and 4 are replaced with the source's bits, and everything
                        // else keeps the target's value. For example, a target of "00000001" and a
                        // source of "10001000" give "10001001", which is 137.
                        newBits = newBits.Remove(0, 1).Insert(0, sourceBits[0].ToString());
                        newBits = newBits.Remove(4, 1).Insert(4, sourceBits[4].ToString());
                        newConf.ConfByte = Convert.ToInt32(newBits, 2);

                        int result;
                        // SetDeviceConfg receives the current and the new configuration. Any
                        // result other than 0 is treated as a failed write.
                        lock (MyTranslator)
                        {
                            result = MyTranslator.SetDeviceConfg(target, newConf, panelPIn, labelInfo);
                        }
                        EnabledMenu(true);
                        // On a failed write the handler stops before grouping, so no group is
                        // formed from mismatched settings. The menu has already been re-enabled at
                        // this point.
                        if (result != 0)
                        {
                            MessageBox.Show(messages[2], messages[3], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                }

                // A nonzero Slips value on either checked device is cleared with a separate
                // configuration write. This happens in both the group and the ungroup path, and
                // the result of the write is not checked.
                if (first.Slips != 0)
                {
                    DeviceInfo firstConf = GetCopyObjDeviceInfo(first);
                    firstConf.Slips = 0;
                    lock (MyTranslator)
                    {
                        MyTranslator.SetDeviceConfg(first, firstConf, panelPIn, labelInfo);
                    }
                }
                if (second.Slips != 0)
                {
                    DeviceInfo secondConf = GetCopyObjDeviceInfo(second);
                    secondConf.Slips = 0;
                    lock (MyTranslator)
                    {
                        MyTranslator.SetDeviceConfg(second, secondConf, panelPIn, labelInfo);
                    }
                }

                EnabledMenu(false);
                if (canGroup == 1)
                {
                    // The group number is the Id of the weapon without the bandage. For example,
                    // if the first weapon (Id 5) carries the bandage and the second has Id 9, all
                    // three devices go to group 9.
                    int groupId = (bandageOwner == 0) ? second.Id : first.Id;
                    int failed = 0;
                    int failedCount = 0;
                    // Each transfer is tried even if an earlier one failed. The local
                    // GroupForMultiGamer is updated only when TransferDeviceToAGroup returns a
                    // value of 0 or more, so the list shows which devices really moved.
                    if (TransferDeviceToAGroup(first, groupId) >= 0)
                    {
                        first.GroupForMultiGamer = groupId;
                    }
                    else
                    {
                        failed = -1;
                        failedCount++;
                    }
                    if (TransferDeviceToAGroup(second, groupId) >= 0)
                    {
                        second.GroupForMultiGamer = groupId;
                    }
                    else
                    {
                        failed = -1;
                        failedCount++;
                    }
                    // The bandage comes from the weapon that owns it, which was checked earlier to
                    // have a non-null Povjazka.
                    DeviceInfo bandage = (bandageOwner == 0) ? first.Povjazka : second.Povjazka;
                    if (TransferDeviceToAGroup(bandage, groupId) >= 0)
                    {
                        bandage.GroupForMultiGamer = groupId;
                    }
                    else
                    {
                        failed = -1;
                        failedCount++;
                    }
                    // failedCount can be from 1 to 3 and is inserted into the warning text, for
                    // example "(2 ...)" when both weapons failed.
                    if (failed < 0)
                    {
                        string[] messages = new string[2];
                        if (LangConf.trueload == 1)
                        {
                            messages[0] = (LangConf.LanguageBase["group_is_not_formed1"] as string) + failedCount + LangConf.LanguageBase["group_is_not_formed2"];
                            messages[1] = LangConf.LanguageBase["error"] as string;
                        }
                        else
                        {
                            messages[0] = "Группа не cформирована! Часть устройств (" + failedCount + " шт.) не переведена в заданную группу!";
                            messages[1] = "Ошибка";
                        }
                        MessageBox.Show(messages[0], messages[1], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // In the ungroup branch, resetGroup is the single group to clear. The value -1
                    // means two different positive groups, both stored in groups, must be cleared.
                    int[] groups = new int[2];
                    int resetGroup;
                    if (first.GroupForMultiGamer != second.GroupForMultiGamer)
                    {
                        // When the groups differ and only one is positive, that one is cleared. If
                        // the first is not positive, the second's group is taken.
                        if (first.GroupForMultiGamer > 0 && second.GroupForMultiGamer > 0)
                        {
                            groups[0] = first.GroupForMultiGamer;
                            groups[1] = second.GroupForMultiGamer;
                            resetGroup = -1;
                        }
                        else if (first.GroupForMultiGamer > 0)
                        {
                            resetGroup = first.GroupForMultiGamer;
                        }
                        else
                        {
                            resetGroup = second.GroupForMultiGamer;
                        }
                    }
                    else
                    {
                        // When both groups are equal, that group is cleared. If both are 0, every
                        // weapon already in group 0 matches and is sent group 0 again.
                        resetGroup = first.GroupForMultiGamer;
                    }

                    // Bandage entries are skipped. A bandage is reset through the weapon that
                    // holds it in Povjazka, so each weapon and its bandage are handled together.
                    for (int i = 0; i < MassDevices.Count; i++)
                    {
                        DeviceInfo device = MassDevices[i] as DeviceInfo;
                        if (device.TypeDevice == 0)
                        {
                            continue;
                        }
                        bool inGroup = (resetGroup == -1)
                            ? (device.GroupForMultiGamer == groups[0] || device.GroupForMultiGamer == groups[1])
                            : device.GroupForMultiGamer == resetGroup;
                        if (!inGroup)
                        {
                            continue;
                        }
                        // The weapon and its bandage are transferred independently. A failure of
                        // one does not stop the other, and a failure leaves the local group value
                        // unchanged.
                        if (TransferDeviceToAGroup(device, 0) >= 0)
                        {
                            device.GroupForMultiGamer = 0;
                        }
                        if (device.Povjazka != null && TransferDeviceToAGroup(device.Povjazka, 0) >= 0)
                        {
                            device.Povjazka.GroupForMultiGamer = 0;
                        }
                    }
                }

                // The list is redrawn from MassDevices, so the new group values appear before the
                // selection is restored.
                UpdListVew(MassDevices, 0);
                EnabledMenu(true);
                // The weapon carrying the bandage is selected again. If neither device had a
                // bandage, bandageOwner is still 0 and the first device is selected.
                if (bandageOwner == 0)
                {
                    ListViewSelect(first);
                }
                else
                {
                    ListViewSelect(second);
                }
            }
            catch (Exception)
            {
                ShowErrorCode("Ошибка К-42");
            }
        }

        /// <summary>
        /// Asks for confirmation, then sends group 0 to every weapon in MassDevices and to its
        /// attached bandage. It reports a single success or failure for the whole run. Any
        /// exception shows error code K-43.
        /// </summary>
        private void ResetGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string[] messages = new string[6];
                if (LangConf.trueload == 1)
                {
                    messages[0] = LangConf.LanguageBase["groupschange14"] as string;
                    messages[1] = LangConf.LanguageBase["groupschange15"] as string;
                    messages[2] = LangConf.LanguageBase["groupschange16"] as string;
                    messages[3] = LangConf.LanguageBase["groupschange17"] as string;
                    messages[4] = LangConf.LanguageBase["groupschange18"] as string;
                    messages[5] = LangConf.LanguageBase["groupschange19"] as string;
                }
                else
                {
                    messages[0] = "Вы уверены, что хотите разгруппировать все доступные устройства?";
                    messages[1] = "Предупреждение";
                    messages[2] = "Все доступные устройства успешно разгруппированы!";
                    messages[3] = "Успешно";
                    messages[4] = "Разгруппировка прошла не успешно!";
                    messages[5] = "Ошибка";
                }
                // Only an explicit No cancels the reset.
                if (MessageBox.Show(messages[0], messages[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                EnabledMenu(false);
                int hasErrors = 0;
                // Bare bandage entries are skipped, as in the ungroup branch, because each bandage
                // is reached through its weapon's Povjazka.
                for (int i = 0; i < MassDevices.Count; i++)
                {
                    DeviceInfo device = MassDevices[i] as DeviceInfo;
                    if (device.TypeDevice == 0)
                    {
                        continue;
                    }
                    if (TransferDeviceToAGroup(device, 0) >= 0)
                    {
                        device.GroupForMultiGamer = 0;
                    }
                    else
                    {
                        hasErrors = 1;
                    }
                    if (device.Povjazka != null)
                    {
                        if (TransferDeviceToAGroup(device.Povjazka, 0) >= 0)
                        {
                            device.Povjazka.GroupForMultiGamer = 0;
                        }
                        else
                        {
                            hasErrors = 1;
                        }
                    }
                }
                // hasErrors becomes 1 if any single transfer failed. The list is refreshed either
                // way, so devices that did move are shown with group 0.
                if (hasErrors == 0)
                {
                    MessageBox.Show(messages[2], messages[3]);
                }
                else
                {
                    MessageBox.Show(messages[4], messages[5]);
                }
                UpdListVew(MassDevices, 0);
                EnabledMenu(true);
            }
            catch (Exception)
            {
                ShowErrorCode("Ошибка К-43");
            }
        }

        /// <summary>
        /// Changes the Id of a bandage through the translator and redraws the list. Returns -1 when
        /// ChangeID returns a negative value. A weapon, or an unchanged Id, is left alone and gives
        /// 0.
        /// </summary>
        private int ChangeIdPovjazki(DeviceInfo CurrDevice, int new_id)
        {
            try
            {
                if (CurrDevice.TypeDevice == 0 && CurrDevice.Id != new_id)
                {
                    if (MyTranslator.ChangeID(CurrDevice, new_id) < 0)
                    {
                        return -1;
                    }
                    UpdListVew(MassDevices, 0);
                }
            }
            catch (Exception)
            {
                ShowErrorCode("Ошибка К-44");
            }
            return 0;
        }

        /// <summary>
        /// On Enter, this applies the Id typed into the context menu box to the selected bandage
        /// after a range check and a confirmation. The confirmation warns when the Id is already in
        /// use and names a weapon that has the same Id. Any exception outside the parse shows error
        /// code K-45.
        /// </summary>
        private void toolStripTextBox_idP_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode != Keys.Return)
                {
                    return;
                }
                if (listViewManager.SelectedItems.Count == 0)
                {
                    return;
                }
                DeviceInfo device = listViewManager.SelectedItems[0].Tag as DeviceInfo;
                int newId;
                // Input that fails the digit check, or that Convert.ToInt32 rejects, returns
                // silently. This includes a digit string too long for an int and digits that \d
                // accepts but the parse does not.
                try
                {
                    Regex digits = new Regex("^\\d+$");
                    if (!digits.IsMatch(toolStripTextBox_idP.Text))
                    {
                        return;
                    }
                    newId = Convert.ToInt32(toolStripTextBox_idP.Text);
                }
                catch (Exception)
                {
                    return;
                }
                // Only Ids from 1 to 64 are accepted. This matches the range that the TextChanged
                // handler shows as valid.
                if (newId < 1 || newId > 64)
                {
                    return;
                }
                if (device.Id == newId)
                {
                    return;
                }
                // Only bandages get a new Id here. A selected weapon (TypeDevice 1) is ignored.
                if (device.TypeDevice == 1)
                {
                    return;
                }

                string[] messages = new string[7];
                if (LangConf.trueload == 1)
                {
                    messages[0] = LangConf.LanguageBase["IdPchange0"] as string;
                    messages[1] = LangConf.LanguageBase["IdPchange1"] as string;
                    messages[2] = LangConf.LanguageBase["IdPchange2"] as string;
                    messages[3] = LangConf.LanguageBase["IdPchange3"] as string;
                    messages[4] = LangConf.LanguageBase["id_change_confirmation_message2"] as string;
                    messages[5] = LangConf.LanguageBase["texterror"] as string;
                    messages[6] = LangConf.LanguageBase["IdPchange6"] as string;
                }
                else
                {
                    messages[0] = "Повязка будет привязана к оружию";
                    messages[1] = "Повязка с указанным ID уже существует!";
                    messages[2] = "Вы действительно хотите изменить ID выбранной повязки";
                    messages[3] = " с ID = ";
                    messages[4] = "Изменение системного параметра";
                    messages[5] = "Ошибка";
                    messages[6] = "Ошибка изменения id повязки!";
                }

                // state becomes 1 when a weapon has the new Id, and weaponInfo then names that
                // weapon. state becomes -1 when a bare bandage has the Id, or when a weapon with
                // that Id also carries a bandage with it. The last matching device sets state, but
                // weaponInfo is kept once it is set.
                int state = 0;
                string weaponInfo = "";
                for (int i = 0; i < MassDevices.Count; i++)
                {
                    DeviceInfo other = MassDevices[i] as DeviceInfo;
                    if (other.TypeDevice == 1)
                    {
                        if (other.Id == newId)
                        {
                            state = 1;
                            weaponInfo = " " + messages[0] + " " + other.Serial + " (" + other.Id + ")";
                        }
                    }
                    else if (other.Id == newId)
                    {
                        state = -1;
                    }
                    if (other.Povjazka != null && other.Povjazka.Id == newId && other.Id == newId)
                    {
                        state = -1;
                    }
                }

                DialogResult answer;
                // With state -1, the "already exists" text is put in front of the question and the
                // warning icon is used. Otherwise a plain question is asked. Both include
                // weaponInfo when it is set.
                if (state == -1)
                {
                    answer = MessageBox.Show(messages[1] + " " + messages[2] + " " + device.Serial + messages[3] + device.Id + "?" + weaponInfo, messages[4], MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                }
                else
                {
                    answer = MessageBox.Show(messages[2] + " " + device.Serial + messages[3] + device.Id + "?" + weaponInfo, messages[4], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                if (answer == DialogResult.No)
                {
                    return;
                }
                // On success the context menu is closed. On failure it stays open so the Id can be
                // corrected.
                if (ChangeIdPovjazki(device, newId) < 0)
                {
                    MessageBox.Show(messages[6], messages[5], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    contextMenuListView.Hide();
                }
            }
            catch (Exception)
            {
                ShowErrorCode("Ошибка К-45");
            }
        }

        /// <summary>
        /// The box turns red when the text is not a digit string or lies outside 1 to 64. A parse
        /// overflow, caught below, also turns it red. Otherwise the default Window background color
        /// is restored.
        /// </summary>
        private void toolStripTextBox_idP_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Regex digits = new Regex("^\\d+$");
                if (!digits.IsMatch(toolStripTextBox_idP.Text))
                {
                    toolStripTextBox_idP.BackColor = Color.Red;
                }
                else
                {
                    int id = Convert.ToInt32(toolStripTextBox_idP.Text);
                    if (id <= 64 && id >= 1)
                    {
                        toolStripTextBox_idP.BackColor = Color.FromName("Window");
                    }
                    else
                    {
                        toolStripTextBox_idP.BackColor = Color.Red;
                    }
                }
            }
            catch (Exception)
            {
                toolStripTextBox_idP.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Validates the auto time box and enables the send button only when the value is from 30
        /// to 2000 inclusive.
        /// </summary>
        private void textBox_TimeAuto_TextChanged(object sender, EventArgs e)
        {
            // While change_norobr is 1, the handler makes no checks and changes no colors.
            if (change_norobr == 1)
            {
                return;
            }
            try
            {
                string text = textBox_TimeAuto.Text;
                int invalid = 0;
                try
                {
                    int value = Convert.ToInt32(text);
                    // Text that is empty or not a number throws in Convert.ToInt32 and is treated
                    // as invalid, the same as an out-of-range value.
                    if (value > 2000 || value < 30)
                    {
                        invalid = 1;
                    }
                }
                catch (Exception)
                {
                    invalid = 1;
                }
                if (invalid == 1)
                {
                    textBox_TimeAuto.BackColor = Color.Red;
                    buttonSendToTranlator.Enabled = false;
                }
                else
                {
                    textBox_TimeAuto.BackColor = Color.FromName("Window");
                    buttonSendToTranlator.Enabled = true;
                }
                // In group-setting mode the control's name is recorded once in
                // ElementsActiveInGroupChange. ContainsKey stops a duplicate Add, which would
                // throw.
                if (is_group_setting_change == 1 && !ElementsActiveInGroupChange.ContainsKey("textBox_TimeAuto"))
                {
                    ElementsActiveInGroupChange.Add("textBox_TimeAuto", 1);
                }
            }
            catch (Exception)
            {
                ShowErrorCode("Ошибка К-46");
            }
        }

        /// <summary>
        /// Focus is put back on the box while it is red. e.Cancel is left unchanged.
        /// </summary>
        private void textBox_TimeAuto_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (textBox_TimeAuto.BackColor == Color.Red)
            {
                textBox_TimeAuto.Focus();
            }
        }

        private void SearchRadiobaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindTranslator(1);
        }

        /// <summary>
        /// After confirmation by serial number, sends KillPlayer with the selected device's Id and
        /// team. Any exception shows error code K-47.
        /// </summary>
        private void toolStripMenuItem_KillDevice_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewManager.SelectedItems.Count == 0)
                {
                    return;
                }
                DeviceInfo device = listViewManager.SelectedItems[0].Tag as DeviceInfo;
                string[] messages = new string[2];
                if (LangConf.trueload == 1)
                {
                    messages[0] = LangConf.LanguageBase["mb_killplayer"] as string;
                    messages[1] = LangConf.LanguageBase["messagebox_fg2"] as string;
                }
                else
                {
                    messages[0] = "Вы уверены что хотите убить игрока ";
                    messages[1] = "Подтверждение";
                }
                if (MessageBox.Show(messages[0] + device.Serial + "?", messages[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                MyTranslator.Opros_to(CommandInfo.KillPlayer, device.Id, device.Id_Team, 0, 0, 0);
            }
            catch (Exception)
            {
                ShowErrorCode("Ошибка К-47");
            }
        }

        /// <summary>
        /// Sends RevivalPlayer to the selected device under the translator lock, without asking for
        /// confirmation. Any exception shows error code K-48.
        /// </summary>
        private void ToolStripMenuItem_RevivalGamer_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewManager.SelectedItems.Count == 0)
                {
                    return;
                }
                DeviceInfo device = listViewManager.SelectedItems[0].Tag as DeviceInfo;
                lock (MyTranslator)
                {
                    MyTranslator.Opros_to(CommandInfo.RevivalPlayer, device.Id, device.Id_Team, 0, 0, 0);
                }
            }
            catch (Exception)
            {
                ShowErrorCode("Ошибка К-48");
            }
        }

        /// <summary>
        /// Asks for confirmation and sends KillAll with 0 as the device Id and the team. Any
        /// exception shows error code K-49.
        /// </summary>
        private void ToolStripMenuItem_KillAll_Click(object sender, EventArgs e)
        {
            try
            {
                string[] messages = new string[2];
                if (LangConf.trueload == 1)
                {
                    messages[0] = LangConf.LanguageBase["messagebox_fg3"] as string;
                    messages[1] = LangConf.LanguageBase["messagebox_fg2"] as string;
                }
                else
                {
                    messages[0] = "Все игроки будут убиты. Вы действительно хотите совершить это действие?";
                    messages[1] = "Подтверждение";
                }
                if (MessageBox.Show(messages[0], messages[1], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                MyTranslator.Opros_to(CommandInfo.KillAll, 0, 0, 0, 0, 0);
            }
            catch (Exception)
            {
                ShowErrorCode("Ошибка К-49");
            }
        }

        /// <summary>
        /// Runs RespawnAdm under the translator lock, and does nothing while IsWork is true.
        /// </summary>
        private void Respawn2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsWork)
            {
                return;
            }
            lock (MyTranslator)
            {
                MyTranslator.RespawnAdm();
            }
        }

        /// <summary>
        /// Sets the volume label from the slider position. Only positions 0 to 3 have text, and any
        /// other value leaves the label unchanged. In group-setting mode the slider is also
        /// recorded as changed.
        /// </summary>
        private void trackBar_volume_Scroll(object sender, EventArgs e)
        {
            string[] names = new string[4];
            if (LangConf.trueload == 1)
            {
                names[0] = LangConf.LanguageBase["trackBar_volume1"] as string;
                names[1] = LangConf.LanguageBase["trackBar_volume2"] as string;
                names[2] = LangConf.LanguageBase["trackBar_volume3"] as string;
                names[3] = LangConf.LanguageBase["trackBar_volume4"] as string;
            }
            else
            {
                names[0] = "Тихо";
                names[1] = "Тише среднего";
                names[2] = "Громче среднего";
                names[3] = "Громко";
            }
            switch (trackBar_volume.Value)
            {
                case 0:
                    label_volume.Text = names[0];
                    break;
                case 1:
                    label_volume.Text = names[1];
                    break;
                case 2:
                    label_volume.Text = names[2];
                    break;
                case 3:
                    label_volume.Text = names[3];
                    break;
            }
            // The label is updated first, so it matches the slider even while change_norobr
            // suppresses the group-change tracking.
            if (change_norobr == 1)
            {
                return;
            }
            if (is_group_setting_change == 1)
            {
                if (!ElementsActiveInGroupChange.ContainsKey("trackBar_volume"))
                {
                    ElementsActiveInGroupChange.Add("trackBar_volume", 1);
                }
                label_vol.ForeColor = color_control_fore_default;
            }
        }

        /// <summary>
        /// Swaps the priorities of zones 1 and 2, for example {3,2,1,0} becomes {2,3,1,0}, then
        /// redraws the zone labels and calls PrioritetPanelGrChAct. It relies on
        /// panel_prioritet1.Tag already holding an int[4], which TransformPanelsPriorityForConf
        /// stores when the Tag is empty.
        /// </summary>
        private void label_sz1bottom_Click(object sender, EventArgs e)
        {
            int[] current = panel_prioritet1.Tag as int[];
            int[] swapped = new int[4];
            swapped[0] = current[1];
            swapped[1] = current[0];
            swapped[2] = current[2];
            swapped[3] = current[3];
            panel_prioritet1.Tag = swapped;
            TransformPanelsPriorityForConf();
            PrioritetPanelGrChAct();
        }

        /// <summary>
        /// Returns the four priority names, indexed by priority value from 0 (lowest) to 3
        /// (highest).
        /// </summary>
        private string[] GetNamePriority()
        {
            string[] names = new string[4];
            if (LangConf.trueload == 1)
            {
                names[0] = LangConf.LanguageBase["priority1"] as string;
                names[1] = LangConf.LanguageBase["priority2"] as string;
                names[2] = LangConf.LanguageBase["priority3"] as string;
                names[3] = LangConf.LanguageBase["priority4"] as string;
            }
            else
            {
                names[0] = "Низкий";
                names[1] = "Средний";
                names[2] = "Высокий";
                names[3] = "Наивысший";
            }
            return names;
        }

        /// <summary>
        /// Shows each zone's priority name, using names[Tag[i]] for zones 1 to 4. When the Tag is
        /// empty, it shows the standard order and stores it in the Tag so later edits have an array
        /// to work on.
        /// </summary>
        private void TransformPanelsPriorityForConf()
        {
            string[] names = GetNamePriority();
            if (panel_prioritet1.Tag != null)
            {
                int[] current = panel_prioritet1.Tag as int[];
                label_z1pr.Text = names[current[0]];
                label_z2pr.Text = names[current[1]];
                label_z3pr.Text = names[current[2]];
                label_z4pr.Text = names[current[3]];
                return;
            }
            int[] standard = GetStandartPriority();
            label_z1pr.Text = names[standard[0]];
            label_z2pr.Text = names[standard[1]];
            label_z3pr.Text = names[standard[2]];
            label_z4pr.Text = names[standard[3]];
            panel_prioritet1.Tag = standard;
        }

        /// <summary>
        /// A new array is returned on each call, so storing it in the Tag and editing it later
        /// cannot change the default.
        /// </summary>
        private int[] GetStandartPriority()
        {
            return new int[] { 3, 2, 1, 0 };
        }

        /// <summary>
        /// Linear search through PriorityVariants that returns the index of the entry equal to pr,
        /// element by element. pr must have at least four elements.
        /// </summary>
        private int ConvertPriority(int[] pr)
        {
            for (int i = 0; i < PriorityVariants.Length; i++)
            {
                int[] variant = PriorityVariants[i];
                if (pr[0] == variant[0] && pr[1] == variant[1] && pr[2] == variant[2] && pr[3] == variant[3])
                {
                    return i;
                }
            }
            // If no entry matches, for example when pr repeats a value, the result is 0, the same
            // index as the standard order {3,2,1,0}.
            return 0;
        }
    }
}
