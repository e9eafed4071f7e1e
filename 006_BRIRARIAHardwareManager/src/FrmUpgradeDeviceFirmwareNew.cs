/*
 * Keeps the scheduled firmware-update settings: each HardwareUpdateSetting row holds a hardware
 * type name, a daily start and end time, a service id and an enabled flag, and
 * HardwareUpdateSetting_Detail rows link it to chosen devices. On load the grid is filled from the
 * database and the form sits in Browse mode; Add and Edit switch _formModeFirmware to CreateClock
 * or UpdateClock, and SetMode enables either the list buttons or the editing group to match.
 * Choose Devices opens FrmSelectedClock and keeps the picked devices in _selectedClock and their
 * serials in _selectedClockSerials. Save validates the inputs, sends the serials through ApiCall
 * or shows them in FrmShowQR, then writes the setting and one detail row per device, each database
 * step in its own short-lived context. Other helpers read a firmware version from a file's name,
 * from a native header reader, or from a block decrypted by a native library.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using BRIRARIA.Utils;
using System.Text;
using NotificationWindow;
using PelriLio;
using System.Text.RegularExpressions;
using System.Data.Objects;
using System.Runtime.Remoting;
using BRIRARIA.DataAccessLayer;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.DataAccessLayer.Hardware;
using HardwareUpdateSetting = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.HardwareUpdateSetting;
using HardwareUpdateSetting_Detail = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.HardwareUpdateSetting_Detail;
using HardwareUpdateType = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.HardwareUpdateType;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmUpgradeDeviceFirmwareNew : Form
    {
        #region declaration
        /// <summary>
        /// Serial numbers of the chosen devices, filled by BtnChooseDevices_Click or
        /// LoadSelectedHardware; btnSave_Click sends them to the web API or shows them in the QR
        /// dialog before anything is written.
        /// </summary>
        private List<string> _selectedClockSerials;
        /// <summary>
        /// Current form mode; SetMode reads it to decide which controls are enabled, btnSave_Click
        /// uses it to choose insert or update, and IsExistHardware checks for duplicates only in
        /// CreateClock.
        /// </summary>
        private FormModeDevice _formModeFirmware;
        /// <summary>
        /// Devices chosen for the setting being added or edited; on save each one becomes a
        /// HardwareUpdateSetting_Detail row, and Clearitems and a successful save empty it.
        /// </summary>
        private SortableBindingList<vwHardware> _selectedClock;
        /// <summary>
        /// HardwareTypeId copied from the current HardwareUpdateType in bindingSourceHardwareType.
        /// </summary>
        private int _SelectedHardwareType;
        /// <summary>
        /// Id of the setting under edit, or 0 after Add; passed to FrmSelectedClock and used by
        /// LoadSelectedHardware to find the setting's detail rows.
        /// </summary>
        private int _CurrentRowId;
        /// <summary>
        /// Set by GetDeviceUpdateFileDialogItems from the exact hardware type text (0 when no case
        /// matches) and handed to FrmSelectedClock as its HardwareType.
        /// </summary>
        private int _SelectedDBHardwareType;
        /// <summary>
        /// Set next to _SelectedDBHardwareType; holds DeviceProtocolType.Uniscom for the types that
        /// set it and 0 for all others.
        /// </summary>
        private int _SelectedProtocolType;
        #endregion

        #region method

        #region dll

        /// <summary>
        /// 64-bit entry of the native decrypt routine; DecryptArray chooses between this and the
        /// 32-bit entry by IntPtr.Size. It is declared with a string return, while the 32-bit entry
        /// returns a pointer.
        /// </summary>
        [DllImport("EncryptorVC_X64.dll", EntryPoint = "PrepareDumpFile_X64", CharSet = CharSet.Auto)]
        public static extern string PrepareDumpFile_X64(IntPtr byteArray, int size);


        /// <summary>
        /// Releases a buffer returned by the native decrypt routine; DecryptArray calls it in its
        /// finally block.
        /// </summary>
        [DllImport("EncryptorVC_X64.dll", EntryPoint = "ReleaseMemory_X64", CharSet = CharSet.Auto)]
        public static extern int ReleaseMemory_X64(IntPtr ptr);

        /// <summary>
        /// 32-bit decrypt entry; DecryptArray copies as many bytes from the returned pointer as it
        /// passed in.
        /// </summary>
        [DllImport("EncryptorVC_X86.dll", EntryPoint = "PrepareDumpFile_X32", CharSet = CharSet.Auto)]
        public static extern IntPtr PrepareDumpFile_X32(IntPtr byteArray, int size);


        /// <summary>
        /// 32-bit release counterpart, called from DecryptArray's finally block with the pointer
        /// PrepareDumpFile_X32 returned.
        /// </summary>
        [DllImport("EncryptorVC_X86.dll", EntryPoint = "ReleaseMemory_X32", CharSet = CharSet.Auto)]
        public static extern int ReleaseMemory_X32(IntPtr ptr);

        [DllImport("GetHeaderLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern double testSum(double x, double y);

        /// <summary>
        /// Reads a header from the file named inFileName and writes two integers through the ref
        /// arguments; GetStShineFirmwareVersion returns the second one as the version.
        /// </summary>
        [DllImport("GetHeaderLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getHeader(string inFileName, ref int sversion, ref int fversion);

        #endregion

        /// <summary>
        /// Reloads every setting, ordered by Id, into the grid's binding source and then returns
        /// the form to Browse with cleared inputs; Load, Delete and a successful Save all end here.
        /// </summary>
        private void FillHardwareUpdateSettingList()
        {
            using (EOSDBEntities context = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                // ToList runs the query while the context is still open, so the grid keeps a plain
                // list of entities after the using block disposes the context.
                var result = context.HardwareUpdateSettings.OrderBy(item => item.Id).ToList();
                bindingSourcedgGrid.DataSource = result;
                // Mono's grid keeps the bindings it made to the empty source (rows of empty
                // cells); binding it again reads the list's properties, on .NET as on Mono.
                dgFirmwareUpdateList.DataSource = null;
                dgFirmwareUpdateList.DataSource = bindingSourcedgGrid;
            }

            // Each reload ends in Browse, so after delete or save the list buttons come back and
            // the editing group is disabled.
            _formModeFirmware = FormModeDevice.Browse;
            SetMode();
            Clearitems(true);
        }

        /// <summary>
        /// Fills the services combo with every MultiServiceSetting that has an IP address and an Id
        /// above 0, showing AliasName and using Id as the value. Any failure is caught here and
        /// leaves the combo without a data source.
        /// </summary>
        private void SetServiceListCombo()
        {
            try
            {
                // Drops the previous binding before the new list is attached.
                cmbServicesList.DataSource = null;
                using (BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EOSDBEntities context = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    // Projects to anonymous Id/AliasName pairs and materializes them inside the
                    // using block, before the context is disposed.
                    var result = (from n in context.MultiServiceSettings
                                  where n.IpAddress != null && n.Id > 0
                                  select new { Id = n.Id, AliasName = n.AliasName }).ToList();
                    cmbServicesList.DataSource = result;
                    // GetHardwareUpdateSetting and BtnChooseDevices_Click read SelectedValue
                    // through Convert.ToInt32, so ValueMember must stay the numeric Id.
                    cmbServicesList.DisplayMember = "AliasName";
                    cmbServicesList.ValueMember = "Id";

                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
            }
        }

        /// <summary>
        /// Save starts disabled; only Add and Edit enable it, and a successful save disables it
        /// again.
        /// </summary>
        private void PrepareItems()
        {
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Disables Add, Edit and Delete first, then re-enables controls per mode: CreateClock
        /// clears every input including the hardware type, UpdateClock keeps the values
        /// btnEdit_Click loaded, and Browse disables the editing group, which makes btnSave_Click
        /// return at once.
        /// </summary>
        private void SetMode()
        {
            btnAdd.Enabled = false;
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;

            switch (_formModeFirmware)
            {
                case FormModeDevice.CreateClock:
                    groupBoxItems.Enabled = true;
                    
                    Clearitems(true);
                    if (cmbHardwareType.Enabled)
                        cmbHardwareType.Focus();

                    break;
                case FormModeDevice.UpdateClock:
                    groupBoxItems.Enabled = true;
                    // With no device list loaded the null-conditional falls back to "0"; with
                    // three loaded devices it shows "3".
                    txtSelectedDeviceCount.Text = _selectedClock?.Count.ToString() ?? "0";

                    if (cmbHardwareType.Enabled)
                        cmbHardwareType.Focus();

                    break;
                case FormModeDevice.Browse:
                    btnAdd.Enabled = true;
                    btnEdit.Enabled = true;
                    btnDelete.Enabled = true;
                    groupBoxItems.Enabled = false;

                    break;
            }

            // The grid comes back only in Browse; btnEdit_Click disables it so the current row,
            // whose Id the update save reads, cannot move during an edit.
            if (_formModeFirmware == FormModeDevice.Browse)
                dgFirmwareUpdateList.Enabled = true;
        }

        /// <summary>
        /// Resets the editing inputs: checkbox off, window 08:00 to 23:59, device count 0 and the
        /// device list emptied. Pass false to keep the current hardware type, as the hardware-type
        /// change handler does.
        /// </summary>
        private void Clearitems(bool changeHardwareType = true)
        {
            chkFirmwareUpdate.Checked = false;
            
            // Setting SelectedIndex to -1 raises the combo's change events:
            // cmbHardwareType_SelectedValueChanged then runs Clearitems(false), and the index
            // handler returns early for -1.
            if (changeHardwareType)
                cmbHardwareType.SelectedIndex = -1;

            MskUpdateStartTime.Text = "08:00";
            MskUpdateEndTime.Text = "23:59";

            txtSelectedDeviceCount.Text = "0";
            _selectedClock?.Clear();
        }

        /// <summary>
        /// Inserts the setting in a fresh context. After SaveChanges the entity carries its
        /// database-generated Id, so Id &gt; 0 is the success test and btnSave_Click uses that Id
        /// for the detail rows; any exception is shown and gives false.
        /// </summary>
        private bool AddNewItem(HardwareUpdateSetting hardwareUpdateSetting)
        {
            try
            {
                using (EOSDBEntities context = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    context.HardwareUpdateSettings.AddObject(hardwareUpdateSetting);
                    context.SaveChanges();
                    return hardwareUpdateSetting.Id > 0;
                }
            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(ex.Message, false);
                return false;
            }
        }

        /// <summary>
        /// Loads the stored row with the same Id in a fresh context, copies every editable field
        /// onto it and saves; a missing row gives false without saving, and an exception is shown
        /// and gives false.
        /// </summary>
        private bool EditItem(HardwareUpdateSetting hardwareUpdateSetting)
        {
            try
            {
                using (EOSDBEntities context = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    var result = context.HardwareUpdateSettings.FirstOrDefault(item => item.Id == hardwareUpdateSetting.Id);

                    if (result == null)
                        return false;

                    result.HardwareSelectedCount = hardwareUpdateSetting.HardwareSelectedCount;
                    result.MultiServiceSettingId = hardwareUpdateSetting.MultiServiceSettingId;
                    result.HardwareTypesName = hardwareUpdateSetting.HardwareTypesName;
                    result.UpdateStartTime = hardwareUpdateSetting.UpdateStartTime;
                    result.UpdateEndTime = hardwareUpdateSetting.UpdateEndTime;
                    result.UpdateFileName = hardwareUpdateSetting.UpdateFileName;
                    result.Status = hardwareUpdateSetting.Status;
                    result.LastFirmwareVersion = hardwareUpdateSetting.LastFirmwareVersion;
                    result.UpdateFileBytes = hardwareUpdateSetting.UpdateFileBytes;

                    context.SaveChanges();
                    // The Id tested is the one btnSave_Click copied from the grid's current row
                    // before calling.
                    return hardwareUpdateSetting.Id > 0;
                }
            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(ex.Message, false);
                return false;
            }
        }

        /// <summary>
        /// Deletes the detail rows of the grid's current setting and, unless deleteOnlyClocks is
        /// true, the setting too, all in one SaveChanges. The update save calls it with true to
        /// drop the old device links before adding the new ones.
        /// </summary>
        private bool DeleteItem(bool deleteOnlyClocks = false)
        {
            try
            {
                // Callers from the Edit and Delete buttons check that the binding source is not
                // empty before this cast.
                HardwareUpdateSetting currentItem = (HardwareUpdateSetting)bindingSourcedgGrid.CurrencyManager.Current;

                if (currentItem == null)
                    return false;

                using (EOSDBEntities context = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    // Deferred query: it runs when the foreach enumerates it inside the open
                    // context.
                    var result = context.HardwareUpdateSetting_Detail.Where(itemDetail => itemDetail.HardwareUpdateSetting_Id == currentItem.Id);
                    foreach (var item in result)
                    {
                        context.DeleteObject(item);
                    }

                    if (!deleteOnlyClocks)
                    {
                        var resultItem = context.HardwareUpdateSettings.FirstOrDefault(item => item.Id == currentItem.Id);
                        context.DeleteObject(resultItem);
                    }

                    // When only details are deleted, SaveChanges runs only if there were any.
                    // Count() queries the database again, where the rows still exist before
                    // SaveChanges, so it counts the rows just marked for deletion.
                    if (!deleteOnlyClocks || (result != null && result.Count() > 0))
                        context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(ex.Message, false);
                return false;
            }
            // True whenever no exception occurred, even if there was no current row to delete or
            // nothing was saved.
            return true;
        }

        #endregion

        #region event

        public FrmUpgradeDeviceFirmwareNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PrepareItems disables Save before FillHardwareUpdateSettingList puts the form in Browse;
        /// the services combo is filled last.
        /// </summary>
        private void FrmUpgradeDeviceFirmwareNew_Load(object sender, EventArgs e)
        {
            PrepareItems();
            FillHardwareUpdateSettingList();
            SetServiceListCombo();
        }

        /// <summary>
        /// Starts a new setting: _CurrentRowId 0 tells FrmSelectedClock there is no existing
        /// setting, and SetMode clears every input.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            _formModeFirmware = FormModeDevice.CreateClock;
            btnSave.Enabled = true;

            _CurrentRowId = 0;
            SetMode();
        }

        /// <summary>
        /// Reads the clocks of the setting being edited (_CurrentRowId) from its detail rows into
        /// the selected-clock list and its serials.
        /// </summary>
        private void LoadSelectedHardware()
        {
            // Both lists are materialized inside the using block; hardwareIds is used as a local
            // list in the second query.
            using (var brirariaDbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                var hardwareIds = brirariaDbEntities.HardwareUpdateSetting_Detail
                    .Where(d => d.HardwareUpdateSetting_Id == _CurrentRowId && d.HardwareId != null)
                    .Select(d => d.HardwareId.Value).ToList();
                _selectedClock = new SortableBindingList<vwHardware>(
                    brirariaDbEntities.vwHardwares.Where(h => hardwareIds.Contains(h.HardwareId)).ToList());
            }
            // Runs after the context is disposed, which works because _selectedClock is already a
            // materialized list; each serial is trimmed.
            _selectedClockSerials = _selectedClock.Select(n => n.HardwareSerialNumber.Trim()).ToList();
        }

        /// <summary>
        /// Copies the grid's current setting into the inputs, loads its devices and switches to
        /// UpdateClock with the grid disabled.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (bindingSourcedgGrid.Count == 0)
                return;

            HardwareUpdateSetting hardwareUpdateSetting = (HardwareUpdateSetting)bindingSourcedgGrid.CurrencyManager.Current;

            if (hardwareUpdateSetting == null)
                return;

            _CurrentRowId = hardwareUpdateSetting.Id;

            // The hardware type is set first because a change of selection raises
            // cmbHardwareType_SelectedValueChanged, which runs Clearitems(false) and would wipe
            // the times, checkbox and device count set below.
            cmbHardwareType.Text = hardwareUpdateSetting.HardwareTypesName;
            MskUpdateStartTime.Text = hardwareUpdateSetting.UpdateStartTime;
            MskUpdateEndTime.Text = hardwareUpdateSetting.UpdateEndTime;
            cmbServicesList.SelectedValue = hardwareUpdateSetting.MultiServiceSettingId;
            chkFirmwareUpdate.Checked = hardwareUpdateSetting.Status;

            // Loaded after the inputs because Clearitems empties _selectedClock; SetMode below
            // then shows this list's count.
            LoadSelectedHardware();

            _formModeFirmware = FormModeDevice.UpdateClock;
            btnSave.Enabled = true;
            dgFirmwareUpdateList.Enabled = false;
            SetMode();
        }

        /// <summary>
        /// Asks for confirmation with No as the default button; No leaves the form in Browse
        /// without deleting.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (bindingSourcedgGrid.Count == 0)
                return;

            if (PelriLio.MessageBox.Show(AppResources.ConfirmDeleteStr, AppResources.Alert, MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, false) == DialogResult.No)
            {
                _formModeFirmware = FormModeDevice.Browse;
                SetMode();
                return;
            }

            // Deletes the current setting with all its detail rows, then reloads the grid.
            DeleteItem();

            FillHardwareUpdateSettingList();
            _formModeFirmware = FormModeDevice.Browse;
            SetMode();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // In Browse the editing group is disabled, so Save does nothing even if the button is
            // enabled.
            if (!groupBoxItems.Enabled)
                return;

            bool hasClockAdded = false,
                hasSettingAdded = false,
                operationSucceed = true,
                hasError = false;

            // Stops before any API or database call when the hardware type or a time is missing.
            if (HasProblemItems())
            {
                PelriLio.MessageBox.Show(AppResources.InputDataAreInvalid, AppResources.Alert, MessageBoxButtons.OK,
                                              MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }

            // Only reports duplicates in CreateClock; see IsExistHardware for the Tag rule.
            if (IsExistHardware())
            {
                PelriLio.MessageBox.Show(AppResources.RepeatedItemsErrorStr, AppResources.Alert, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }

            // Rebuilds the serials from the device list when only the list is present; here they
            // are taken without Trim.
            if (_selectedClockSerials == null && _selectedClock != null && _selectedClock.Count > 0)
            {
                _selectedClockSerials = new List<string>();
                _selectedClockSerials = _selectedClock.Select(n => n.HardwareSerialNumber).ToList();
            }

            bool result = false;

            // With a web connection the serials go to the API; with no serials there is nothing to
            // send and the step counts as done. Without a connection, or when the call fails, the
            // QR dialog is shown instead and cancelling it returns without saving.
            if (Common.HasConnectionToWeb())
            {
                try
                {
                    if (_selectedClockSerials == null || _selectedClockSerials.Count == 0)
                    {
                        result = true;
                    }
                    else
                    {
                        var outString = string.Empty;
                        result = ApiCall.SendRequest(_selectedClockSerials, outString, 1);
                    }
                    // A false reply is turned into an exception so it shares the catch path with
                    // real call failures.
                    if (!result) throw new Exception();
                }
                catch (Exception)
                {
                    PelriLio.MessageBox.Show(AppResources.WebApiCallError, AppResources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                    // The QR dialog only appears when there are serials; otherwise the save goes
                    // on with result set to true.
                    if (_selectedClockSerials?.Count > 0 && new FrmShowQR(_selectedClockSerials).ShowDialog() != DialogResult.OK)
                        return;
                    else
                        result = true;
                }
            }
            else
            {
                if (_selectedClockSerials?.Count > 0 && new FrmShowQR(_selectedClockSerials).ShowDialog() != DialogResult.OK)
                    return;
                else
                    result = true;
            }

            // Every path that reaches this point has either returned or set result to true.
            if (result)
            {
                HardwareUpdateSetting hardwareUpdateSetting = GetHardwareUpdateSetting();

                switch (_formModeFirmware)
                {
                    case FormModeDevice.CreateClock:
                        // The new setting's Id is filled in by AddNewItem and used below to link
                        // each device.
                        hasSettingAdded = AddNewItem(hardwareUpdateSetting);

                        if (hasSettingAdded && _selectedClock != null && _selectedClock.Count > 0)
                        {
                            hasClockAdded = true;
                            foreach (vwHardware item in _selectedClock)
                            {
                                HardwareUpdateSetting_Detail hardwareUpdateSettingDetail = GetHardwareUpdateSettingDetail(hardwareUpdateSetting.Id, item.HardwareId);
                                // The call comes before && so every device is attempted even after
                                // one fails; one failure still leaves hasClockAdded false.
                                // Example: results true, false, true give true, false, false.
                                hasClockAdded = AddDeleteNewItemDetail(hardwareUpdateSettingDetail) && hasClockAdded;
                            }
                            hasError = !hasClockAdded;
                        }
                        else
                            hasError = !hasSettingAdded;

                        break;
                    case FormModeDevice.UpdateClock:
                        // The grid is disabled during the edit, so the current row is still the
                        // setting loaded by btnEdit_Click.
                        HardwareUpdateSetting tmp = (HardwareUpdateSetting)bindingSourcedgGrid.CurrencyManager.Current;
                        hardwareUpdateSetting.Id = tmp.Id;
                        // The old detail rows are removed first because AddDeleteNewItemDetail
                        // refuses any device that already appears in a detail row, which would
                        // block re-adding the same devices.
                        hasSettingAdded = DeleteItem(true);

                        if (EditItem(hardwareUpdateSetting) && _selectedClock != null && _selectedClock.Count > 0)
                        {
                            hasClockAdded = true;
                            foreach (vwHardware item in _selectedClock)
                            {
                                HardwareUpdateSetting_Detail hardwareUpdateSettingDetail = GetHardwareUpdateSettingDetail(hardwareUpdateSetting.Id, item.HardwareId);
                                hasClockAdded = AddDeleteNewItemDetail(hardwareUpdateSettingDetail) && hasClockAdded;
                            }

                            hasError = !hasClockAdded;
                        }
                        break;
                }
            }

            // On error the form keeps its mode and inputs and the grid is not reloaded.
            if (hasError || !result)
            {
                PelriLio.MessageBox.Show(AppResources.OperationCompletedWithErrorStr, AppResources.Alert, MessageBoxButtons.OK,
                                               MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }

            if (operationSucceed)
            {
                // Reloading puts the form back in Browse and clears the inputs.
                FillHardwareUpdateSettingList();

                if (_selectedClock != null && _selectedClock.Count > 0)
                    _selectedClock.Clear();

                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Removes every non-digit and parses what is left: "v1.2.3" becomes "123" and returns 123.
        /// Text with no digits, or digits that overflow an int, leaves TryParse false and returns
        /// 0.
        /// </summary>
        private int GetNumberFromString(string str)
        {
            int result = 0;
            int.TryParse(Regex.Replace(str, @"[^\d]", string.Empty), out result);
            return result;
        }

        /// <summary>
        /// Builds a new setting from the inputs; file name, version and file bytes always start
        /// empty, 0 and null. The count text is only set by code to digits, and a null
        /// SelectedValue converts to 0.
        /// </summary>
        private HardwareUpdateSetting GetHardwareUpdateSetting()
        {
            HardwareUpdateSetting hardwareUpdateSetting = new HardwareUpdateSetting
                                                       {
                                                           HardwareSelectedCount = Convert.ToInt32(txtSelectedDeviceCount.Text),
                                                           HardwareTypesName = cmbHardwareType.Text,
                                                           Status = chkFirmwareUpdate.Checked,
                                                           UpdateStartTime = MskUpdateStartTime.Text,
                                                           UpdateEndTime = MskUpdateEndTime.Text,
                                                           UpdateFileName = string.Empty,
                                                           LastFirmwareVersion = 0,
                                                           UpdateFileBytes = null,
                                                           MultiServiceSettingId = Convert.ToInt32(cmbServicesList.SelectedValue)
                                                        };

            return hardwareUpdateSetting;
        }

        /// <summary>
        /// True when no hardware type is chosen or either time is incomplete. After removing a
        /// blank hour part with its colon, a full time such as "08:00" is 5 characters and passes,
        /// while anything shorter than 5 fails.
        /// </summary>
        private bool HasProblemItems()
        {
            return (cmbHardwareType.SelectedIndex < 0 ||
                    (MskUpdateStartTime.Text.Replace("  :", string.Empty).Equals(string.Empty)) ||
                    (MskUpdateEndTime.Text.Replace("  :", string.Empty).Equals(string.Empty)) ||
                    (MskUpdateStartTime.Text.Replace("  :", string.Empty).Length < 5) ||
                    (MskUpdateEndTime.Text.Replace("  :", string.Empty).Length < 5));
        }

        /// <summary>
        /// Only in CreateClock: true when a listed setting has the same hardware type name and the
        /// combo's Tag is present and parses to false. A null Tag, or the "True" that
        /// cmbServicesList_SelectedValueChanged stores, never reports a duplicate; Tag must hold
        /// text that Convert.ToBoolean accepts.
        /// </summary>
        private bool IsExistHardware()
        {
            if (_formModeFirmware != FormModeDevice.CreateClock)
                return false;

            foreach (var item in bindingSourcedgGrid.CurrencyManager.List)
            {
                if ((((HardwareUpdateSetting)item).HardwareTypesName == cmbHardwareType.Text) && cmbHardwareType.Tag != null && (!Convert.ToBoolean(cmbHardwareType.Tag.ToString())))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when no listed row of the same hardware type overlaps the entered window,
        /// with times as HHmm integers ("08:00" is 800). Example: new 800 to 1200 against a row
        /// 1100 to 1300 gives 800 &lt; 1300 and 1200 &gt; 1100, a match, so false.
        /// </summary>
        private bool CheckForTimeOverlap()
        {
            // A Tag of "False" returns false before any times are compared.
            if (cmbHardwareType.Tag != null && (!Convert.ToBoolean(cmbHardwareType.Tag.ToString())))
                return false;

            int startTime = Convert.ToInt32(MskUpdateStartTime.Text.Replace(":", ""));
            int endTime = Convert.ToInt32(MskUpdateEndTime.Text.Replace(":", ""));

            var result = dgFirmwareUpdateList.Rows.Cast<DataGridViewRow>().Where(r =>
                                            r.Cells["HardwareTypesName"].Value.ToString().Equals(cmbHardwareType.Text) &&
                                            (startTime < Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", "")) &&
                                            endTime > Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", "")))).FirstOrDefault();

            return result == null;
        }

        /// <summary>
        /// Finds a row of the same hardware type whose window lies wholly before or wholly after
        /// the entered one and returns true only when none is found. Example: a row 800 to 1000 and
        /// a new 1100 to 1200 has both new times above both row times, so it matches and the result
        /// is false.
        /// </summary>
        private bool CheckForTimeOverlap1()
        {
            if (cmbHardwareType.Tag != null && (!Convert.ToBoolean(cmbHardwareType.Tag.ToString())))
                return false;

            int startTime = Convert.ToInt32(MskUpdateStartTime.Text.Replace(":", ""));
            int endTime = Convert.ToInt32(MskUpdateEndTime.Text.Replace(":", ""));

            var result = dgFirmwareUpdateList.Rows.Cast<DataGridViewRow>().Where(r =>
                                            r.Cells["HardwareTypesName"].Value.ToString().Equals(cmbHardwareType.Text) &&
                                            ((((startTime > Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", ""))) &&
                                              (startTime > Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", "")))) &&
                                             ((endTime > Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", ""))) &&
                                              (endTime > Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", ""))))) ||
                                              ((startTime < Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", ""))) &&
                                               (startTime < Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", ""))) &&
                                               ((endTime < Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", ""))) &&
                                                (endTime < Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", ""))))))).FirstOrDefault();

            return result == null;
        }

        #region private method for detail

        /// <summary>
        /// Inserts the link only when no detail row of any setting already has this HardwareId, and
        /// reports success by the generated Id after SaveChanges; a device already linked gives
        /// false, and an exception is shown and gives false.
        /// </summary>
        private bool AddDeleteNewItemDetail(HardwareUpdateSetting_Detail hardwareUpdateSettingDetail)
        {
            try
            {
                using (EOSDBEntities context = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    if (!context.HardwareUpdateSetting_Detail.Any(itemSelectedClock => itemSelectedClock.HardwareId == hardwareUpdateSettingDetail.HardwareId))
                    {
                        context.HardwareUpdateSetting_Detail.AddObject(hardwareUpdateSettingDetail);
                        context.SaveChanges();
                        return hardwareUpdateSettingDetail.Id > 0;
                    }
                }
            }
            catch (Exception objError)
            {
                PelriLio.MessageBox.Show(objError.Message, false);
            }
            return false;
        }

        /// <summary>
        /// Links one device to a setting by the setting's Id and the device's HardwareId; the Id is
        /// the detail row's own key, set only on insert.
        /// </summary>
        private HardwareUpdateSetting_Detail GetHardwareUpdateSettingDetail(int id, int selectedHardwareId)
        {
            HardwareUpdateSetting_Detail hardwareUpdateSettingDetail = new HardwareUpdateSetting_Detail()
                                                                   {
                                                                       HardwareId = selectedHardwareId,
                                                                       HardwareUpdateSetting_Id = id
                                                                   };
            return hardwareUpdateSettingDetail;
        }
        #endregion

        private void bindingSource1_PositionChanged(object sender, EventArgs e)
        {
            int count = bindingSourcedgGrid.Count;
        }

        /// <summary>
        /// In Browse it closes the form; in an edit mode it returns to Browse, which disables the
        /// editing group but leaves its values and the Save button as they are; btnSave_Click then
        /// returns early because the group is disabled.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_formModeFirmware == FormModeDevice.Browse)
                Close();

            _formModeFirmware = FormModeDevice.Browse;
            SetMode();
        }

        private void dgSpcialCardLidt_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void hardwareType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void BtnBrowseDeviceUpdateFilePath_Click(object sender, EventArgs e)
        {
            GetFirmwareFile();
        }


        private void GetFirmwareFile()
        {
        }

        /// <summary>
        /// Returns the second space-separated token, trimmed: "ST-ELITE S1 USER" splits into three
        /// parts and gives "S1". A name with no space gives an empty string.
        /// </summary>
        private string GetFirmwareFolder(string fileName)
        {
            var temp = fileName.Split(' ');
            if (temp.Length > 1)
                return temp[1].Trim();
            return string.Empty;
        }

        /// <summary>
        /// Chooses the reader by a case-insensitive substring of the hardware type text, tested in
        /// this order: STVISION, STSHINE, then ELITE; any other type returns "0".
        /// </summary>
        private string GetFirmwareVersionNumber(string fullPath)
        {
            string result = "0";

            if (cmbHardwareType.Text.ToUpper().Contains("STVISION"))
            {
                result = GetStVisionFirmwareVersion(fullPath);
            }
            else
            {
                if (cmbHardwareType.Text.ToUpper().Contains("STSHINE"))
                {
                    result = GetStShineFirmwareVersion(fullPath).ToString();
                }
                else
                {
                    if (cmbHardwareType.Text.ToUpper().Contains("ELITE"))
                    {
                        result = GetStEliteFirmwareVersion(fullPath).ToString();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Takes the fourth space-separated token of the file name and converts it after
        /// Common.TrimAll with "_", "-" and ".bin". For "ST-ELITE S1 USER 105.bin" the token is
        /// "105.bin". Fewer than four tokens or a non-numeric result throws inside the try and
        /// returns 0.
        /// </summary>
        private int GetStEliteFirmwareVersion(string fullPath)
        {
            var result = 0;
            try
            {
                var fileNme = Path.GetFileName(fullPath);
                if (!string.IsNullOrEmpty(fileNme))
                {
                    List<string> lstSep1 = new List<string> { "_", "-" , ".bin" };

                    result = Convert.ToInt32(Common.TrimAll(fileNme.Split(' ')[3], lstSep1, false));
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Returns the second value written by getHeader; if the native call throws, for example
        /// when the library cannot be loaded, the version stays 0.
        /// </summary>
        private int GetStShineFirmwareVersion(string fullPath)
        {
            var result = 0;
            var version = 0;
            try
            {
                getHeader(fullPath.Trim(), ref result, ref version);
            }
            catch (Exception)
            {

            }
            return version;
        }

        /// <summary>
        /// Reads up to the first 256 bytes, decrypts them and expects text with exactly three
        /// '-'-separated fields, the first equal to "DORVINEX" in any case and the third at least 5
        /// characters long. "DORVINEX-A-12345XYZ" gives "12345"; any other shape gives "0". Opening
        /// or reading the file is not inside a try, so those errors reach the caller.
        /// </summary>
        private string GetStVisionFirmwareVersion(string fullPath)
        {
            var arraySize = 0x100; //256
            var encDumpedDataByte = new byte[arraySize];
            var result = "0";
            using (var fs = File.Open(fullPath, FileMode.Open, FileAccess.Read))
            {
                if (fs.Read(encDumpedDataByte, 0, arraySize) > 0)
                {
                    var decData = DecryptArray(encDumpedDataByte);
                    if (!string.IsNullOrEmpty(decData))
                    {
                        var fileInfo = decData.Split('-');
                        if (fileInfo.Length == 3 && fileInfo[0].ToUpper().Equals("DORVINEX") && fileInfo[2].Length >= 5)
                        {
                            result = fileInfo[2].Substring(0, 5).Trim();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the bytes into unmanaged memory, calls the native decrypt entry that matches the
        /// process bitness, and copies back as many bytes as were sent, read as ASCII. An empty
        /// array returns an empty string without calling native code.
        /// </summary>
        private string DecryptArray(byte[] encDumpedDataByte)
        {
            if (encDumpedDataByte.Length == 0)
                return string.Empty;

            // Marshal.SizeOf of a byte is 1, so 256 input bytes allocate 256 bytes.
            var encDumpedDataIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(encDumpedDataByte[0]) * encDumpedDataByte.Length);
            IntPtr result = IntPtr.Zero;
            string strData = string.Empty;
            bool isAmd64 = IntPtr.Size == 8;
            try
            {
                Marshal.Copy(encDumpedDataByte, 0, encDumpedDataIntPtr, encDumpedDataByte.Length);


                if (isAmd64)
                    PrepareDumpFile_X64(encDumpedDataIntPtr, encDumpedDataByte.Length);
                else
                    result = PrepareDumpFile_X32(encDumpedDataIntPtr, encDumpedDataByte.Length);

                if (result != IntPtr.Zero)
                {
                    var data = new byte[encDumpedDataByte.Length];
                    Marshal.Copy(result, data, 0, encDumpedDataByte.Length);
                    strData = Encoding.ASCII.GetString(data);
                }
            }

            finally
            {
                // The release call and the free run even if the native call throws, so the
                // unmanaged input buffer is always freed.
                if (isAmd64)
                    ReleaseMemory_X64(result);
                else
                    ReleaseMemory_X32(result);

                Marshal.FreeHGlobal(encDumpedDataIntPtr);
                encDumpedDataIntPtr = IntPtr.Zero;
                result = IntPtr.Zero;
            }

            return strData;
        }

        /// <summary>
        /// Maps the exact hardware type text to a file name pattern, an open-file filter, a default
        /// folder and a face-device flag, and sets _SelectedDBHardwareType and
        /// _SelectedProtocolType as side effects. Text matching no case keeps the defaults "*.*",
        /// "C:\\\\" and false, with both fields 0; the return value is the file name pattern.
        /// </summary>
        private string GetDeviceUpdateFileDialogItems(out string defaultFilter, out bool IsFaceDevice, out string defaultFolder)
        {
            IsFaceDevice = false;
            defaultFilter = "*.*";
            string selectedHardwareName = "*.*";
            defaultFolder = "C:\\\\";
            _SelectedDBHardwareType = 0;
            _SelectedProtocolType = 0;

            // A string switch matches exactly and case-sensitively, unlike the case-insensitive
            // Contains tests in GetFirmwareVersionNumber.
            switch (cmbHardwareType.Text)
            {
                case "STVision":
                    selectedHardwareName = "ClockDeviceUpdates_briraria.enc";
                    defaultFilter = "*.enc|ClockDeviceUpdates_briraria.enc";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;

                    break;
                case "StShine":
                    selectedHardwareName = "ST_Shine_C.bin";
                    defaultFilter = "*.bin|ST_Shine_C.bin";
                    defaultFolder = AppUtils.StShineFirmwareUpdatePath;
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;

                    break;
                case "Parking":
                    selectedHardwareName = "*.bin";
                    defaultFilter = "*.bin|*.bin";

                    break;
                case "STFace710":
                    selectedHardwareName = "*.bin";
                    defaultFilter = "*.bin|*.bin";
                    IsFaceDevice = true;

                    _SelectedDBHardwareType = 2;

                    break;
                case "STFace120":
                    selectedHardwareName = "*.bin";
                    // Two description|pattern pairs, so the dialog offers .bin and .cfg files as
                    // separate choices.
                    defaultFilter = "bin files (*.bin)|*.bin|cfg files (*.cfg)|*.cfg";
                    IsFaceDevice = true;

                    _SelectedDBHardwareType = 3;

                    break;
                case "STFace110":
                    _SelectedDBHardwareType = 2;

                    selectedHardwareName = @"*.cfg";
                    defaultFilter = @"*.cfg|*.cfg";
                    IsFaceDevice = true;

                    break;
                case "Faces_160_160T_130_130A_190_Echo210_P220":
                    selectedHardwareName = "mtdblock.tgz";
                    defaultFilter = "mtdblock.tgz|mtdblock.tgz";
                    IsFaceDevice = true;

                    _SelectedDBHardwareType = 3;
                    defaultFolder = AppUtils.StFaceZkFirmwareUpdatePath;
                    break;
                case "STEcho_210":
                    selectedHardwareName = "mtdblock.tgz";
                    defaultFilter = "mtdblock.tgz|mtdblock.tgz";
                    IsFaceDevice = true;

                    _SelectedDBHardwareType = 3;
                    defaultFolder = AppUtils.StEchoFirmwareUpdatePath;
                    break;
                case "STFace190":
                    selectedHardwareName = "mtdblock.tgz";
                    defaultFilter = "mtdblock.tgz|mtdblock.tgz";
                    IsFaceDevice = true;

                    _SelectedDBHardwareType = 3;
                    defaultFolder = AppUtils.StFace190FirmwareUpdatePath;
                    break;
                // Both labels share this case and get the same values.
                case "StElite_S1":
                case "StElite":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE S1 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE S1 USER*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;

                    break;
                case "StElite_S2":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE S2 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE S2 USER*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;
                    break;
                case "StElite_F1":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE F1 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE F1 USER*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;
                    break;
                case "StElite_F2":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE F2 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE F2*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;
                    break;
                case "StElite_LS1":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE LS1 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE LS1 USER*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;
                    break;
                case "StElite_LS2":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE LS2 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE LS2 USER*.bin";
                    break;
                case "StElite_LF1":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE LF1 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE LF1 USER*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;
                    break;
                case "StElite_LF2":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE LF2 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE LF2 USER*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;
                    break;
                case "StElite_H1":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE H1 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE H1 USER*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;
                    break;
                case "StElite_H2":
                    _SelectedDBHardwareType = 11;
                    selectedHardwareName = @"ST-ELITE H2 USER*.bin";
                    defaultFilter = @"*.bin|ST-ELITE H2 USER*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;
                    break;
                case "EClocks":
                    _SelectedDBHardwareType = 10;
                    selectedHardwareName = @"update_*.zip";
                    defaultFilter = @"*.zip|update_*.bin";
                    _SelectedProtocolType = (int)DeviceProtocolType.Uniscom;
                    break;
            }

            return selectedHardwareName;
        }

        /// <summary>
        /// Requires a hardware type, then opens FrmSelectedClock for the current setting, the
        /// chosen service and the hardware type, and takes over its selection whatever the dialog
        /// returns.
        /// </summary>
        private void BtnChooseDevices_Click(object sender, EventArgs e)
        {
            if (cmbHardwareType.SelectedIndex < 0)
            {
                PelriLio.MessageBox.Show(AppResources.UpdateFirmwareChooseDevice, AppResources.Alert, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }

            string defaultSelectedHardwareType;
            string defaultFolder;
            var hasMultiFile = false;
            // Called here for its side effect on _SelectedDBHardwareType, which is passed to the
            // dialog below.
            GetDeviceUpdateFileDialogItems(out defaultSelectedHardwareType, out hasMultiFile, out defaultFolder );

            int multiServiceSettingId = Convert.ToInt32(cmbServicesList.SelectedValue);

            FrmSelectedClock f = new FrmSelectedClock(_CurrentRowId, string.Empty, multiServiceSettingId); 

            f.HardwareType = this._SelectedDBHardwareType;
            // The combo's index is cast to HardwareTypesNameNew, so the order of its items must
            // match that enum's order.
            f.HardwareTypeNameNew = (HardwareTypesNameNew)int.Parse(cmbHardwareType.SelectedIndex.ToString());

            f.ShowDialog();

            // The previous device list is emptied before it is replaced by the dialog's list.
            if (_selectedClock != null)
                _selectedClock.Clear();

            _selectedClock = f.SelectedClocks;
            _selectedClockSerials = f.SelectedClocks.Select(n => n.HardwareSerialNumber.Trim())?.ToList();

            this.txtSelectedDeviceCount.Text = _selectedClock.Count.ToString();


            // Disposed only after SelectedClocks and its serials have been read.
            f.Dispose();
        }



        #endregion

        /// <summary>
        /// Copies the current HardwareUpdateType's HardwareTypeId and its HasMultipleFiles flag;
        /// bool.ToString stores "True" or "False" in the Tag, which IsExistHardware and the overlap
        /// checks parse back with Convert.ToBoolean.
        /// </summary>
        private void bindingSourceHardwareType_CurrentChanged(object sender, EventArgs e)
        {
            if ((bindingSourceHardwareType.DataSource != null) && (bindingSourceHardwareType.Count > 0))
            {
                var Item = ((HardwareUpdateType)bindingSourceHardwareType.CurrencyManager.Current);
                _SelectedHardwareType = Item.HardwareTypeId;
                cmbHardwareType.Tag = Item.HasMultipleFiles.ToString();
            }
        }

        /// <summary>
        /// Passing false clears the other inputs and the device list while keeping the hardware
        /// type that was just chosen.
        /// </summary>
        private void cmbHardwareType_SelectedValueChanged(object sender, EventArgs e)
        {
            Clearitems(false);
        }

        /// <summary>
        /// Any change of service stores "True" in the hardware type Tag, so IsExistHardware reports
        /// no duplicate until bindingSourceHardwareType changes the Tag again.
        /// </summary>
        private void cmbServicesList_SelectedValueChanged(object sender, EventArgs e)
        {
            cmbHardwareType.Tag = "True";
        }

        private void cmbHardwareType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 is raised when Clearitems resets the combo, so nothing is done then.
            if (cmbHardwareType.SelectedIndex < 0)
                return;

            GetFirmwareFile();
        }
    }
}
