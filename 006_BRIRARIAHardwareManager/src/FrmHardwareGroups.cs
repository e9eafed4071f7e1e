/*
 * Lets the user maintain either hardware groups or people groups, chosen by two radio buttons, and
 * writes the changes to the database only when OK is pressed. Loading fills the ListBox and
 * _hardwareGroupData side by side, so an item's ListBox index is also its index in the list, and
 * every add, rename and removal touches both at the same position. New, Edit and Delete only mark
 * entries in memory with an ItemState or move them to _deletedHardwareGroupData. btnOk_Click then
 * replays deletions, updates and inserts, in that order, through one EOSDB context.
 */
using BRIRARIA.DataAccessLayer.Hardware;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmHardwareGroups : Form
    {
        /// <summary>
        /// Holds one entry per ListBox item in the same order; every handler indexes it with
        /// hardwareGroups.SelectedIndex.
        /// </summary>
        List<HardwareGroupData> _hardwareGroupData = new List<HardwareGroupData>();
        /// <summary>
        /// Loaded groups the user removed, kept until OK so their database rows can be deleted
        /// then; entries that were never saved are not queued here.
        /// </summary>
        List<HardwareGroupData> _deletedHardwareGroupData = new List<HardwareGroupData>();

        public FrmHardwareGroups()
        {
            InitializeComponent();
            // Hardware groups are listed first, matching chkHardwareGroups being checked in the
            // designer.
            LoadHardwareGroups(true);
        }

        /// <summary>
        /// Replaces both lists with the groups whose IsForHardware equals the argument, so any
        /// unsaved new or edited entries in memory are dropped.
        /// </summary>
        private void LoadHardwareGroups(bool isForHadware)
        {
            // The context lives only for this read; each entry takes plain values from its row, so
            // nothing shown here uses the context afterwards.
            using (EOSDB eosdb = DALUtils.CreateNewEOSDB(false))
            {
                hardwareGroups.Items.Clear();
                _hardwareGroupData.Clear();
                var hardwareGroupsList =  eosdb.HardwareGroups.Where(n => n.IsForHardware == isForHadware);
                foreach (HardwareGroup hardwareGroup in hardwareGroupsList)
                {
                    var item = new HardwareGroupData(hardwareGroup.HardwareGroupId, hardwareGroup.HardwareGroupName, ItemState.Old, hardwareGroup.IsVirtual, hardwareGroup.AutoSetDeviceDateTimeByServer, hardwareGroup.IsForHardware,hardwareGroup.DonotCheckForRepeatRecords);
                    // Virtual groups are read but not listed, so they can't be selected, edited or
                    // deleted from this dialog.
                    if (!item.IsVirtual)
                    {
                        _hardwareGroupData.Add(item);
                        hardwareGroups.Items.Add(hardwareGroup.HardwareGroupName);
                    }
                }
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The last argument tells the dialog whether people groups are being edited. The
            // result is trimmed, so input of only spaces counts as empty and adds nothing.
            string newGroupName = AppUtils.InputDialog(string.Format("{0} {1}", AppResources.NewStr, AppResources.HardwareGroupNameStr),
                AppResources.HardwareGroupNameStr, string.Empty, false, false, false, true, chkPeopleGroups.Checked).Trim();
            if (!string.IsNullOrEmpty(newGroupName))
            {
                for (int i = 0; i < _hardwareGroupData.Count; i++)
                {
                    // Names are compared with ==, so the check is case-sensitive: "Lab" and "lab"
                    // can both exist.
                    if (_hardwareGroupData[i].GroupName == newGroupName)
                    {
                        PelriLio.MessageBox.Show(string.Format("{0} {1}", AppResources.HardwareGroupNameStr, AppResources.AlreadyExistStr),
                            AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                        return;
                    }
                }
                // Input of the form name<>flag<>flag carries both options. This Split keeps empty
                // parts, so "Lab<>True<>False" gives ["Lab", "", "True", "", "False"] and the
                // flags sit at indices 2 and 4. Boolean.Parse throws on any text other than true
                // or false, in either case.
                if (newGroupName.Contains("<>"))
                {
                    string[] newNames = newGroupName.Split(new char[] { '<', '>' });
                    newGroupName = newNames[0];
                    chkAutoSetGroupDevicesDatetime.Checked =Boolean.Parse(newNames[2]);
                    chkDonotCheckRepeatRecords.Checked = Boolean.Parse(newNames[4]);
                }
                // Id -1 marks a group not yet in the database. Without the <> form, the flags come
                // from the checkboxes, which show the last selected group's values, so a new group
                // copies them unless they are changed.
                HardwareGroupData item = new HardwareGroupData(-1, newGroupName, ItemState.New, false, chkAutoSetGroupDevicesDatetime.Checked,chkHardwareGroups.Checked,chkDonotCheckRepeatRecords.Checked);
                _hardwareGroupData.Add(item);
                hardwareGroups.Items.Add(newGroupName);
            }

        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (hardwareGroups.SelectedIndex == -1)
                return;

            int index = hardwareGroups.SelectedIndex;
            if (_hardwareGroupData[index].IsVirtual)
            {
                PelriLio.MessageBox.Show(AppResources.NotEditeableHardwareGroupStr, AppResources.EditHardwareStr, MessageBoxButtons.OK, MessageBoxIcon.Warning, 
                    MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, false);
                return;
            }

            // Pre-fills the dialog with the name and both flags joined by <>, e.g.
            // "Lab<>True<>False", since a bool formats as True or False.
            string newGroupName = string.Format("{0}<>{1}<>{2}", _hardwareGroupData[index].GroupName, _hardwareGroupData[index].AutoSetDeviceDateTimeByServer,_hardwareGroupData[index].DonotCheckRepeatRecords);
             newGroupName = AppUtils.InputDialog(string.Format("{0} {1}", AppResources.NewStr, AppResources.HardwareGroupNameStr),
                AppResources.HardwareGroupNameStr, newGroupName, false, false, false, true, chkPeopleGroups.Checked).Trim();
            if (!string.IsNullOrEmpty(newGroupName))
            {
                for (int i = 0; i < _hardwareGroupData.Count; i++)
                {
                    // Skips the edited entry itself, so keeping the same name is allowed; only the
                    // part before the first marker is compared.
                    if (i != index && _hardwareGroupData[i].GroupName == newGroupName.Split(new char[] {'<', '>'}, StringSplitOptions.RemoveEmptyEntries)[0])
                    {
                        PelriLio.MessageBox.Show(string.Format("{0} {1}", AppResources.HardwareGroupNameStr, AppResources.AlreadyExistStr), AppResources.ErrorStr, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                        return;
                    }
                }
                // RemoveEmptyEntries drops the blanks between > and <, so "Lab<>True<>False"
                // yields ["Lab", "True", "False"]. The input must keep all three parts, because
                // indices 1 and 2 are read without a check.
                string[] names = newGroupName.Split(new char[] {'<', '>'}, StringSplitOptions.RemoveEmptyEntries);
                
                _hardwareGroupData[index].AutoSetDeviceDateTimeByServer = Boolean.Parse(names[1]);
                _hardwareGroupData[index].DonotCheckRepeatRecords = Boolean.Parse(names[2]);
                _hardwareGroupData[index].GroupName = names[0];
                // A group added in this session stays New, so OK inserts it rather than looking up
                // id -1 for an update.
                if (_hardwareGroupData[index].State != ItemState.New)
                {
                    _hardwareGroupData[index].State = ItemState.Edit;
                }
                // Replacing the item at the same index keeps the ListBox aligned with
                // _hardwareGroupData.
                hardwareGroups.Items[index] = names[0];
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (hardwareGroups.SelectedIndex == -1)
                    return;

                int index = hardwareGroups.SelectedIndex;
                if (_hardwareGroupData[index].IsVirtual)
                {
                    PelriLio.MessageBox.Show(AppResources.NotDeleteableHardwareGroupStr, AppResources.EditHardwareStr, MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, false);
                    return;
                }
                // No is the default button, so pressing Enter keeps the group.
                DialogResult result = PelriLio.MessageBox.Show(AppResources.ConfirmDeleteHardwareGroupStr + Environment.NewLine + AppResources.AreYouSureStr, AppResources.ConfirmationStr,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, false);
                if (result == DialogResult.No)
                {
                    return;
                }
                // Only groups already in the database need a delete at OK; a New entry is simply
                // discarded.
                if (_hardwareGroupData[index].State != ItemState.New)
                {
                    _deletedHardwareGroupData.Add(_hardwareGroupData[index]);
                }
                // Both removals use the same index, so the list and the ListBox stay aligned.
                _hardwareGroupData.RemoveAt(index);
                hardwareGroups.Items.RemoveAt(index);
            }
            catch
            {
                // Any exception raised in the steps above is shown as a generic error instead of
                // reaching the form.
                PelriLio.MessageBox.Show(AppResources.ErrorStr, false);
            }
        }

        /// <summary>
        /// btnOk has DialogResult OK, so a modally shown form closes after this handler returns,
        /// whether or not every save succeeded.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            using (EOSDB eosdb = DALUtils.CreateNewEOSDB(false))
            {
                // Deletions run first, each through DeleteHardwareGroup with the stored id, and
                // are logged by name when event logging is on.
                for (int i = 0; i < _deletedHardwareGroupData.Count; i++)
                {
                    string delGroupName = _deletedHardwareGroupData[i].GroupName;
                    eosdb.DeleteHardwareGroup(_deletedHardwareGroupData[i].GroupId);
                    if (AppUtils.LoggingEvents)
                    {
                        // The format swaps arguments {1} and {2}, so the label appears before the
                        // group name.
                        AppUtils.RegisterLog(string.Format("{0} -> {2} {1} ", AppResources.DeleteGroup, delGroupName, AppResources.HardwareGroupNameWithColonStr));
                    }
                }

                // Old entries need no write; Edit entries update their row and New entries insert
                // one, each saved on its own.
                for (int i = 0; i < _hardwareGroupData.Count; i++)
                {
                    if (_hardwareGroupData[i].State == ItemState.Edit)
                    {
                        // Looks the row up by id and by the kind currently selected; if no row is
                        // found, the edit is skipped without a message.
                        HardwareGroup hg = eosdb.GetHardwareGroup(_hardwareGroupData[i].GroupId,chkHardwareGroups.Checked);
                        if (hg != null)
                        {
                            string oldGroupName = hg.HardwareGroupName;
                            hg.HardwareGroupName = _hardwareGroupData[i].GroupName;
                            hg.AutoSetDeviceDateTimeByServer = _hardwareGroupData[i].AutoSetDeviceDateTimeByServer;
                            hg.DonotCheckForRepeatRecords = _hardwareGroupData[i].DonotCheckRepeatRecords;
                            // The kind comes from the radio button, not from the entry's
                            // IsForHadware.
                            hg.IsForHardware = chkHardwareGroups.Checked;
                            // Up to five attempts, with a one-second pause after each failure.
                            // After the fifth failure the loop ends without raising; the user is
                            // told and no log entry is written.
                            bool saved = false;
                            for (int j = 0; j < 5; j++)
                            {
                                try
                                {
                                    eosdb.SubmitChanges();
                                    saved = true;
                                    break;
                                }
                                catch (Exception)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                            if (!saved)
                            {
                                PelriLio.MessageBox.Show(AppResources.ErrorStr, false);
                            }
                            else if (AppUtils.LoggingEvents)
                            {
                                AppUtils.RegisterLog(string.Format("{0} -> {3} {1}, {4} {2} ", AppResources.EditGroup, oldGroupName, hg.HardwareGroupName, AppResources.HardwareGroupNameOldWithColonStr, AppResources.HardwareGroupNameNewWithColonStr));
                            }
                        }
                    }
                    else if (_hardwareGroupData[i].State == ItemState.New)
                    {
                        HardwareGroup hg = new HardwareGroup();
                        hg.HardwareGroupName = _hardwareGroupData[i].GroupName;
                        hg.AutoSetDeviceDateTimeByServer = _hardwareGroupData[i].AutoSetDeviceDateTimeByServer;
                        hg.DonotCheckForRepeatRecords = _hardwareGroupData[i].DonotCheckRepeatRecords;
                        hg.IsForHardware = chkHardwareGroups.Checked;
                        bool saved = false;
                        // Same five-attempt retry as the update branch; InsertOnSubmit is called
                        // again on each attempt.
                        for (int j = 0; j < 5; j++)
                        {
                            try
                            {
                                eosdb.HardwareGroups.InsertOnSubmit(hg);
                                eosdb.SubmitChanges();
                                saved = true;
                                break;
                            }
                            catch (Exception)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                        }
                        if (!saved)
                        {
                            PelriLio.MessageBox.Show(AppResources.ErrorStr, false);
                        }
                        else if (AppUtils.LoggingEvents)
                        {
                            AppUtils.RegisterLog(string.Format("{0} -> {2} {1} ", AppResources.CreateGroup, hg.HardwareGroupName, AppResources.HardwareGroupNameWithColonStr));
                        }
                    }
                }
                // After people groups are saved, a running service form refreshes its scheduled
                // sending of valid cards.
                if (chkPeopleGroups.Checked && Utils.Common.FrmService != null)
                {
                    var frmService = Utils.Common.FrmService as FrmService;
                    // Returning here still disposes eosdb, as using does on any exit.
                    if (frmService == null) return;

                    frmService.UpdateScheduledSendingValidCards();
                }
            }
            return;
        }

        /// <summary>
        /// Copies the selected group's flags into the checkboxes. Edits never read them back,
        /// because btnEdit_Click takes the flags from the dialog text.
        /// </summary>
        private void hardwareGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hardwareGroups.SelectedIndex == -1)
                return;

            int index = hardwareGroups.SelectedIndex;
            chkAutoSetGroupDevicesDatetime.Checked = _hardwareGroupData[index].AutoSetDeviceDateTimeByServer;
            chkDonotCheckRepeatRecords.Checked = _hardwareGroupData[index].DonotCheckRepeatRecords;
        }

        private void LoadList(object sender, EventArgs e)
        {
            // Both radio buttons raise this handler, so it runs for the one turning off and for
            // the one turning on. The kind comes from the sender's name, compared in lower case.
            var _isForHadware = ((RadioButton)sender).Name.ToLower().Equals("chkhardwaregroups");
            // Visibility follows the sender whether it became checked or unchecked.
            chkDonotCheckRepeatRecords.Visible = _isForHadware;
            // Only the newly checked button reloads, so a switch queries the database once.
            if (((RadioButton)sender).Checked)
            {
                LoadHardwareGroups(_isForHadware);
            }
            // Under the fa-IR language the first checkbox is relabelled for people groups; other
            // languages keep the resource text.
            if (HardwareManager.Properties.Settings.Default.Language.ToString().Equals("fa-IR"))
            {
                chkAutoSetGroupDevicesDatetime.Text = chkPeopleGroups.Checked
                ? AppResources.SendValidCardPermission
                : AppResources.AutoDaylightSavingPermissionStr;
            }
        }

        /// <summary>
        /// Old means loaded and unchanged, New means added in this dialog and not yet in the
        /// database, and Edit means loaded and changed. btnOk_Click writes only New and Edit
        /// entries.
        /// </summary>
        private enum ItemState
        {
            Old, New, Edit
        }

        /// <summary>
        /// In-memory copy of one group row plus its edit state; changes stay here until OK.
        /// </summary>
        private class HardwareGroupData
        {
            public HardwareGroupData(int groupId, string groupName, ItemState state, bool isVirtual, bool autoSetDeviceDateTimeByServer,bool isForHardware,bool donotCheckForRepeatRecords)
            {
                GroupId = groupId;
                GroupName = groupName;
                State = state;
                IsVirtual = isVirtual;
                AutoSetDeviceDateTimeByServer = autoSetDeviceDateTimeByServer;
                IsForHadware = isForHardware;
                DonotCheckRepeatRecords = donotCheckForRepeatRecords;
            }

            public int GroupId { get; set; }
            public string GroupName { get; set; }
            public ItemState State { get; set; }
            public bool IsVirtual { get; set; }
            public bool AutoSetDeviceDateTimeByServer { get; set; }
            public bool DonotCheckRepeatRecords { get; set; }
            public bool IsForHadware { get; set; }
        }
    }
}
