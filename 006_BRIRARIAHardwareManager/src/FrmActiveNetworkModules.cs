/*
 * Shows a list of serial-to-Ethernet device servers in a modal dialog and lets the user pick one,
 * reconfigure it, change its password, or keep an address book of device IP addresses in the
 * database. The access-mode combo box drives everything: index 0 lists devices found by a
 * broadcast query, and any other index lists the saved address-book entries and then asks each one
 * for its state. Every row is built or rewritten by AddTibboDSToList, which fixes the sub-item
 * layout that the selection, OK, edit, delete and configure handlers read back (the IP at sub-item
 * 2, the status text at sub-item 4). All work runs on the UI thread, with Application.DoEvents
 * calls so the wait panel and progress bar repaint during the long steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BrirariaClocks;
using Microsoft.Win32;
using System.Net;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmActiveNetworkModules : Form
    {
        public FrmActiveNetworkModules()
        {
            InitializeComponent();

            activeModules.Sorting = SortOrder.None;
            activeModules.ListViewItemSorter = new ActiveModulesItemComparer(2);
        }

        /// <summary>
        /// Makes sure the saved access mode is applied only once, on the first activation; later
        /// activations, such as returning from child dialogs, do not reload the list.
        /// </summary>
        private bool _isFirstFormActivate = true;
        private void FrmActiveNetworkModules_Activated(object sender, EventArgs e)
        {
            if (_isFirstFormActivate)
            {
                // Setting the index raises accessMode_SelectedIndexChanged, which sets button
                // visibility, saves the setting and loads the list; this is how the first load is
                // triggered.
                accessMode.SelectedIndex = Properties.Settings.Default.NMAccessMode;
                _isFirstFormActivate = false;
            }
        }

        /// <summary>
        /// Builds one row from a device state. If itemIndex is -1, a new row is appended; otherwise
        /// the row at that index is cleared and refilled in place. A null ds gives an address-only
        /// row with the no-response status. On a new row the item's own text is sub-item 0, so MAC,
        /// IP, owner/device and status land at 1 to 4. The view has only four columns, so the
        /// status text at 4 is shown only in the status strip when the row is selected.
        /// </summary>
        private void AddTibboDSToList(TibboDS ds, String ipAddress, int itemIndex)
        {
            String stateMsg = AppResources.StatusUnavailableStr;
            ListViewItem item;
            if (itemIndex == -1)
                item = new ListViewItem();
            else
            {
                item = activeModules.Items[itemIndex];
                item.SubItems.Clear();
                // A reused row may carry the previous device's icon, so it is reset here; a null
                // ds leaves it empty.
                item.ImageIndex = -1;
            }

            if (ds == null)
            {
                item.SubItems.Add(String.Empty); // MAC
                item.SubItems.Add(ipAddress); // IP
                item.SubItems.Add(String.Empty); // internal use
                item.SubItems.Add(AppResources.NoResponseStr); // Status
            }
            else
            {
                item.SubItems.Add(ds.MACAddress);
                item.SubItems.Add(ds.IPAddress);
                item.SubItems.Add(ds.OwnerName + " / " + ds.DeviceName);
                item.ImageIndex = 0; // default image (unavailability state)
                // The main icon follows a fixed priority: error mode, then firmware-upload mode,
                // then IP not obtained, then normal. A device in error mode and in upload mode
                // shows only the error icon.
                if (ds.ErrorStatus != DSErrorStatus.NoError)
                {
                    item.ImageIndex = 2;
                    stateMsg = AppResources.ErrorModeStr;
                }
                else if (ds.ProgrammingMode != DSProgrammingMode.NormalOperationMode)
                {
                    item.ImageIndex = 4;
                    stateMsg = AppResources.FirmwareUploadModeStr;
                }
                else if (ds.IPAddressStatus == DSIPAddressStatus.IPAddressNotObtained)
                {
                    item.ImageIndex = 3;
                    stateMsg = AppResources.IPNotObtainedStr;
                }
                else
                {
                    item.ImageIndex = 1;
                    stateMsg = AppResources.NormalStateStr;
                }
                item.StateImageIndex = -1;
                // The state icon shows the data connection separately from the main icon, and its
                // text is added to the status, e.g. NormalStateStr + " - " + OpeningStr for a
                // normal device whose connection is opening.
                switch (ds.DataConnectionStatus)
                {
                    case DSDataConnectionStatus.Arp:
                        item.StateImageIndex = 0;
                        stateMsg += " - " + AppResources.ARPStr;
                        break;
                    case DSDataConnectionStatus.Opening:
                        item.StateImageIndex = 1;
                        stateMsg += " - " + AppResources.OpeningStr;
                        break;
                    case DSDataConnectionStatus.EstablishedSoft:
                    case DSDataConnectionStatus.EstablishedHard:
                        // Both established variants are treated the same; an overflow in either
                        // direction is enough to show the overrun icon.
                        if (ds.EthernetToSerialBufferOverflowState == DSOverflowState.OverflowDetected || ds.SerialToEthernetBufferOverflowState == DSOverflowState.OverflowDetected)
                        {
                            item.StateImageIndex = 3;
                            stateMsg += " - " + AppResources.EstablishedOverrunDetectedStr;
                        }
                        else
                        {
                            item.StateImageIndex = 2;
                            stateMsg += " - " + AppResources.EstablishedNoOverrunStr;
                        }
                        break;
                    case DSDataConnectionStatus.Resetting:
                        item.StateImageIndex = 4;
                        stateMsg += " - " + AppResources.ResetStr;
                        break;
                    default:
                        item.StateImageIndex = -1;
                        break;
                }
                item.SubItems.Add(stateMsg);
            }

            if (itemIndex == -1)
                activeModules.Items.Add(item);
        }

        /// <summary>
        /// Centres the wait panel over the list. Horizontally it uses only the list width, so it
        /// assumes the list starts at the form's left edge; e.g. a list 500 wide and a panel 200
        /// wide give Left = 150.
        /// </summary>
        private void PreparePanleWait()
        {
            panleWait.Left = (activeModules.Width - panleWait.Width)/2;
            panleWait.Top = activeModules.Top + (activeModules.Height - panleWait.Height)/2;
        }

        /// <summary>
        /// Clears the list and fills it again for the current access mode while the wait panel is
        /// shown.
        /// </summary>
        private void LoadActiveNetworkModules()
        {
            PreparePanleWait();
            panleWait.Visible = true;
            moduleStatusInfo.Text = String.Empty;
            activeModules.Items.Clear();
            // Lets the panel paint and the cleared list redraw before the blocking network or
            // database work starts.
            Application.DoEvents();

            // Index 0 is broadcast discovery; any other index uses the address book.
            if (accessMode.SelectedIndex == 0)
            {
                /* broadcast mode */
                List<TibboDS> devices = TibboDSManager.ActiveDevices(IPAddress.Broadcast);
                foreach (TibboDS item in devices)
                {
                    AddTibboDSToList(item, String.Empty, -1);
                    Application.DoEvents();
                }
            }
            else
            {
                /* address book mode */
                using (EOSDB db = DALUtils.CreateNewEOSDB(false))
                    foreach (TibboAddressBook item in db.TibboAddressBooks)
                        AddTibboDSToList(null, item.TibboDSAddress.Trim(), -1);
                // In address-book mode every saved entry is listed first as a no-response row; the
                // loop below then asks each address for its state and rewrites that row in place.
                Application.DoEvents();

                // The IP is read back from sub-item 2 of each row. The first exception, from a bad
                // address or a failed query, stops the loop, so that row and all later rows keep
                // the no-response status.
                for (int i = 0; i < activeModules.Items.Count; i++)
                    try
                    {
                        AddTibboDSToList(TibboDSManager.GetTibboDSState(IPAddress.Parse(activeModules.Items[i].SubItems[2].Text)), activeModules.Items[i].SubItems[2].Text, i);
                        Application.DoEvents();
                    }
                    catch
                    {
                        break;
                    }
            }
            panleWait.Visible = false;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadActiveNetworkModules();
        }

        /// <summary>
        /// Returns the IP column of the selected row. It expects a selection; with none the indexer
        /// throws, so every caller checks SelectedItems.Count first.
        /// </summary>
        public String GetSelectedIPAddress()
        {
            return activeModules.SelectedItems[0].SubItems[2].Text;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (activeModules.SelectedItems.Count == 0)
            {
                PelriLio.MessageBox.Show(AppResources.ItemNotSelectedStr, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                // Resetting DialogResult to None keeps the modal dialog open, so the user can
                // still choose a row.
                this.DialogResult = DialogResult.None;
                return;
            }
            // Setting OK closes the modal dialog; the caller can then read the choice through
            // GetSelectedIPAddress.
            this.DialogResult = DialogResult.OK;
        }

        private void activeModules_DoubleClick(object sender, EventArgs e)
        {
            // A double-click uses the same check as the OK button, so it closes the dialog only
            // when a row is selected.
            btnOk_Click(null, null);
        }

        private void activeModules_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (activeModules.SelectedItems.Count == 0)
            {
                moduleStatusInfo.Text = String.Empty;
                return;
            }
            // Sub-item 4 holds the full status text, which has no column of its own.
            moduleStatusInfo.Text = activeModules.SelectedItems[0].SubItems[4].Text;
        }

        /// <summary>
        /// Pushes a fixed set of settings to the selected device after confirmation and a password
        /// prompt, then resets it. The fifteen steps run in order and each step runs only while
        /// every earlier one has succeeded.
        /// </summary>
        private void btnSetDefaults_Click(object sender, EventArgs e)
        {
            if (activeModules.SelectedItems.Count == 0)
                return;
            if (PelriLio.MessageBox.Show(AppResources.AreYouSureStr, AppResources.ConfirmationStr, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, false) == DialogResult.No)
                return;


            // The button's caption is used as both the prompt title and the prompt text for the
            // login password.
            String password = AppUtils.InputDialog(btnPassword.Text, btnPassword.Text, string.Empty, true, false, false, false, false);

            // Switches the bar from its marquee wait style to a counted 0 to 15 bar, one step per
            // device operation.
            progressBar1.Style = ProgressBarStyle.Blocks;
            progressBar1.Maximum = 15;
            progressBar1.Minimum = 0;
            progressBar1.Step = 1;
            progressBar1.Value = 0;
            PreparePanleWait();
            panleWait.Visible = true;

            TibboDS ds = new TibboDS(String.Empty);
            // ret stays 0 while all steps succeed. Otherwise it holds the number of the first
            // failed step, and that number is shown in the error message; e.g. ": 3" means the
            // connection timeout could not be set. The bar still steps through all fifteen after a
            // failure.
            int ret = 0;
            if (!ds.Connect(GetSelectedIPAddress()))
                ret = 1;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.Login(password))
                ret = 2;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetConnectionTimeout(5))
                ret = 3;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetTransportProtocol(TransportProtocolMode.Tcp))
                ret = 4;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetRoutingMode(RoutingMode.Static))
                ret = 5;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetSourceIPFiltering(false))
                ret = 6;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetSerialInterface(SerialInterfaceMode.RS485High))
                ret = 7;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetFlowControl(false))
                ret = 8;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetDTRMode(DTRMode.AsserOnTcpOpenAndBreakOnTcpCloseWithDsr))
                ret = 9;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetBaudrate(BaudrateMode.B115200))
                ret = 10;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetParity(ParityMode.None))
                ret = 11;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetBitsPerByte(BitsPerByteMode.B8))
                ret = 12;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetMaximumPacketLength(255))
                ret = 13;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetMaximumIntercharacterDelay(5))
                ret = 14;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.Reset())
                ret = 15;
            // After a successful reset the code waits one second before disconnecting.
            if (ret == 0)
                System.Threading.Thread.Sleep(1000);
            progressBar1.PerformStep();
            // Disconnect is called on every path, even when Connect itself failed.
            ds.Disconnect();

            if (ret == 0)
            {
                // The success message is shown with the message box timer set to 3000 and enabled;
                // the error message is shown without it.
                PelriLio.MessageBox.TimerInterval = 3000;
                PelriLio.MessageBox.TimerActivate = true;
                PelriLio.MessageBox.Show(AppResources.OperationCompletedSuccessfullyStr, AppResources.OKStr, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
            else
                PelriLio.MessageBox.Show(AppResources.OperationCompletedWithErrorStr + " : " + ret.ToString(), AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);

            panleWait.Visible = false;
            // Puts the marquee style back, because LoadActiveNetworkModules shows the same bar as
            // an open-ended wait.
            progressBar1.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Changes the password of the selected device using the old and new values from
        /// FrmChangePassword. Like the defaults routine, it runs five numbered steps that stop at
        /// the first failure and end with a reset.
        /// </summary>
        private void btnPassword_Click(object sender, EventArgs e)
        {
            if (activeModules.SelectedItems.Count == 0)
                return;

            FrmChangePassword f = new FrmChangePassword();
            f.GlobalUse = true;
            if (f.ShowDialog() != DialogResult.OK)
                return;

            progressBar1.Style = ProgressBarStyle.Blocks;
            progressBar1.Maximum = 5;
            progressBar1.Minimum = 0;
            progressBar1.Step = 1;
            progressBar1.Value = 0;
            PreparePanleWait();
            panleWait.Visible = true;

            TibboDS ds = new TibboDS(String.Empty);
            int ret = 0;
            if (!ds.Connect(GetSelectedIPAddress()))
                ret = 1;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.Login(f.OldPassword))
                ret = 2;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.SetPassword(f.NewPassword))
                ret = 3;
            progressBar1.PerformStep();
            // Data login is turned on only when the new password is not blank after trimming; a
            // new password of spaces only turns it off.
            if (ret == 0 && !ds.SetDataLogin(f.NewPassword.Trim() != String.Empty))
                ret = 4;
            progressBar1.PerformStep();
            if (ret == 0 && !ds.Reset())
                ret = 5;
            if (ret == 0)
                System.Threading.Thread.Sleep(1000);
            progressBar1.PerformStep();
            ds.Disconnect();

            if (ret == 0)
            {
                PelriLio.MessageBox.TimerInterval = 3000;
                PelriLio.MessageBox.TimerActivate = true;
                PelriLio.MessageBox.Show(AppResources.OperationCompletedSuccessfullyStr, AppResources.OKStr, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
            else
                PelriLio.MessageBox.Show(AppResources.OperationCompletedWithErrorStr + " : " + ret.ToString(), AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);

            panleWait.Visible = false;
            progressBar1.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Fires on the first activation and on every later user change. The address-book buttons
        /// are shown only for non-broadcast modes, the choice is saved as the default for the next
        /// time the form opens, and the list is reloaded.
        /// </summary>
        private void accessMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnAdd.Visible = accessMode.SelectedIndex != 0;
            btnEdit.Visible = btnAdd.Visible;
            btnDelete.Visible = btnAdd.Visible;
            btnImportDSManagerAddressBook.Visible = btnAdd.Visible;

            Properties.Settings.Default.NMAccessMode = accessMode.SelectedIndex;
            Properties.Settings.Default.Save();

            LoadActiveNetworkModules();
        }

        /// <summary>
        /// Asks for an IP address, adds it to the address book if it is not already there, and
        /// appends a row with the device's current state.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            FrmIPAddress f = new FrmIPAddress(AppUtils.FrmIpAddressModeType.WinServiceSettingMode, "", false, "", true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                String ipAddress = f.IPAddressWinService;

                using (EOSDB db = DALUtils.CreateNewEOSDB(false))
                {
                    TibboAddressBook entity = db.GetTibboAddressBook(ipAddress);
                    if (entity == null)
                    {
                        entity = new TibboAddressBook();
                        entity.TibboDSAddress = ipAddress;
                        // The insert is tried up to five times, one second apart, and the loop
                        // ends at the first successful submit.
                        for (int i = 0; i < 5; i++)
                            try
                            {
                                db.TibboAddressBooks.InsertOnSubmit(entity);
                                db.SubmitChanges();
                                break;
                            }
                            catch (Exception)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                    }
                    else
                    {
                        // An address already in the book is rejected, and no row is added.
                        PelriLio.MessageBox.Show(AppResources.InvalidAddBookEntryStr, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                        return;
                    }
                }
                // The row is appended without a reload; the state query runs on the UI thread and
                // blocks until it returns.
                AddTibboDSToList(TibboDSManager.GetTibboDSState(IPAddress.Parse(ipAddress)), ipAddress, -1);
            }
        }

        /// <summary>
        /// Changes the address of the selected address-book entry and refreshes its row in place.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (activeModules.SelectedItems.Count == 0)
                return;

            String ipAddress = GetSelectedIPAddress();

            FrmIPAddress f = new FrmIPAddress(AppUtils.FrmIpAddressModeType.WinServiceSettingMode, "", false, "", true);
            f.IPAddressWinService = ipAddress;
            if (f.ShowDialog() == DialogResult.OK)
            {
                String newIpAddress = f.IPAddressWinService;
                // An unchanged address is a no-op. Otherwise the new address must not already be
                // in the book, which keeps addresses unique.
                if (newIpAddress == ipAddress)
                    return;

                using (EOSDB db = DALUtils.CreateNewEOSDB(false))
                {
                    TibboAddressBook entity = db.GetTibboAddressBook(ipAddress);
                    if (entity != null)
                    {
                        TibboAddressBook newEntity = db.GetTibboAddressBook(newIpAddress);
                        if (newEntity == null)
                        {
                            entity.TibboDSAddress = newIpAddress;
                            for (int i = 0; i < 5; i++)
                                try
                                {
                                    db.SubmitChanges();
                                    break;
                                }
                                catch (Exception)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                }
                        }
                        else
                        {
                            PelriLio.MessageBox.Show(AppResources.InvalidAddBookEntryStr, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                            return;
                        }
                        // Rewrites the selected row in place with the state of the new address. If
                        // the old address was not found in the book, nothing changes.
                        AddTibboDSToList(TibboDSManager.GetTibboDSState(IPAddress.Parse(newIpAddress)), newIpAddress, activeModules.SelectedItems[0].Index);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected entry from the address book after confirmation, retrying the delete
        /// up to five times one second apart.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (activeModules.SelectedItems.Count == 0)
                return;
            if (PelriLio.MessageBox.Show(AppResources.ConfirmDeleteStr, AppResources.ConfirmationStr, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, false) == DialogResult.No)
                return;

            using (EOSDB db = DALUtils.CreateNewEOSDB(false))
            {
                TibboAddressBook entity = db.GetTibboAddressBook(GetSelectedIPAddress());
                if (entity != null)
                    for (int i = 0; i < 5; i++)
                        try
                        {
                            db.TibboAddressBooks.DeleteOnSubmit(entity);
                            db.SubmitChanges();
                            break;
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
            }
            // The row is removed from the list whether or not a matching database entry was found.
            activeModules.Items.RemoveAt(activeModules.SelectedItems[0].Index);
        }

        /// <summary>
        /// Imports device addresses from the registry under HKLM\SOFTWARE\Tibbo\DS Manager, one per
        /// subkey. Addresses already in the address book are skipped, new ones are inserted, and a
        /// row is appended for each new one.
        /// </summary>
        private void btnImportDSManagerAddressBook_Click(object sender, EventArgs e)
        {
            PreparePanleWait();
            panleWait.Visible = true;
            Application.DoEvents();

            RegistryKey rkey0 = Registry.LocalMachine.OpenSubKey("SOFTWARE", false);
            RegistryKey rkey1 = rkey0?.OpenSubKey("Tibbo", false);
            RegistryKey rkey2 = rkey1?.OpenSubKey("DS Manager", false);

            var addressBook = new List<string>();
            String[] serverEntries = rkey2?.GetSubKeyNames();
            if (serverEntries != null && serverEntries.Length != 0)
            {
                foreach (String serverKeyName in serverEntries)
                {
                    RegistryKey rkey3 = rkey2 != null ? rkey2.OpenSubKey(serverKeyName, false) : null;
                    object destinationIpValue = rkey3?.GetValue("DestinationIp");
                    // Only a DestinationIp value stored as an int is used; subkeys with a missing
                    // value or another value type are skipped.
                    if (!(destinationIpValue is int))
                    {
                        rkey3?.Close();
                        continue;
                    }
                    int destinationIp = (int)destinationIpValue;
                    // The int is written as eight hex digits, most significant byte first, and
                    // each pair becomes one octet. For example, 0xC0A80101, which is negative as
                    // an int but still prints as "c0a80101", gives 192.168.1.1. The padding keeps
                    // small values at eight digits, so 1 becomes "00000001" and gives 0.0.0.1.
                    string destinationIpStr = destinationIp.ToString("x").PadLeft(8, '0');
                    string ip = Convert.ToInt32(destinationIpStr.Substring(0, 2), 16) + "." + Convert.ToInt32(destinationIpStr.Substring(2, 2), 16) + "." + Convert.ToInt32(destinationIpStr.Substring(4, 2), 16) + "." + Convert.ToInt32(destinationIpStr.Substring(6, 2), 16);
                    addressBook.Add(ip);
                    rkey3?.Close();
                }
                rkey2?.Close();
                rkey1?.Close();
                rkey0?.Close();

                using (EOSDB db = DALUtils.CreateNewEOSDB(false))
                {

                    for (int i = 0; i < addressBook.Count; i++)
                    {
                        TibboAddressBook foundItem = db.GetTibboAddressBook(addressBook[i]);
                        if (foundItem == null)
                        {
                            TibboAddressBook newItem = new TibboAddressBook();
                            newItem.TibboDSAddress = addressBook[i];
                            for (int j = 0; j < 5; j++)
                                try
                                {
                                    db.TibboAddressBooks.InsertOnSubmit(newItem);
                                    db.SubmitChanges();
                                    break;
                                }
                                catch (Exception)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                }
                        }
                        else
                            addressBook[i] = String.Empty;
                    }
                }

                for (int i = 0; i < addressBook.Count; i++)
                    if (addressBook[i] != String.Empty)
                        AddTibboDSToList(TibboDSManager.GetTibboDSState(IPAddress.Parse(addressBook[i])), addressBook[i], -1);
            }

            panleWait.Visible = false;
        }

        /// <summary>
        /// Compares two list rows by the text of one sub-item index; the no-argument constructor
        /// compares sub-item 0.
        /// </summary>
        private class ActiveModulesItemComparer : IComparer
        {
            private int col;

            public ActiveModulesItemComparer()
            {
                col = 0;
            }

            public ActiveModulesItemComparer(int column)
            {
                col = column;
            }

            public int Compare(object x, object y)
            {
                // The casts assume both arguments are ListViewItems, and each row must have a
                // sub-item at col; the IP column the form uses is present on every row
                // AddTibboDSToList builds.
                return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            }
        }
    }
}
