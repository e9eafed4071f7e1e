/*
 * Manages scheduled firmware-update settings for clock devices. A grid lists the stored
 * HardwareUpdateSetting rows, and an editor panel builds one from a hardware type, a time window,
 * a firmware file read from disk and a set of chosen clocks. Each database step opens its own
 * short-lived context through EntityContextModel, so the grid holds detached snapshots that
 * FillHardwareUpdateSettingList reloads after every change. _formModeFirmware (View, New, Edit)
 * drives SetMode and decides whether btnSave_Click inserts or updates. Saving first reports the
 * chosen clocks' serials to a web API or, when that fails, through a QR dialog, and only then
 * writes the setting and the detail rows that link it to the clocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Utils;
using PelriLio;
using HardwareUpdateSetting = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.HardwareUpdateSetting;
using HardwareUpdateSetting_Detail = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.HardwareUpdateSetting_Detail;
using HardwareUpdateType = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.HardwareUpdateType;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmUpgradeDeviceFirmware : Form
    {
        #region Hardware SDK Import

        /// <summary>
        /// Native decryptor used by DecryptArray, which picks the X64 or X86 export at run time
        /// from the pointer size. The X64 prepare export is declared to return a string, while the
        /// X86 one returns a pointer that DecryptArray copies from.
        /// </summary>
        [DllImport("EncryptorVC_X64.dll", CharSet = CharSet.Auto)]
        public static extern string PrepareDumpFile_X64(IntPtr byteArray, int size);

        /// <summary>
        /// DecryptArray calls this in its finally block with whatever pointer the prepare call left
        /// in decryptedByteArray, which may be IntPtr.Zero.
        /// </summary>
        [DllImport("EncryptorVC_X64.dll", CharSet = CharSet.Auto)]
        public static extern int ReleaseMemory_X64(IntPtr ptr);

        [DllImport("EncryptorVC_X86.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr PrepareDumpFile_X32(IntPtr byteArray, int size);

        [DllImport("EncryptorVC_X86.dll", CharSet = CharSet.Auto)]
        public static extern int ReleaseMemory_X32(IntPtr ptr);

        [DllImport("GetHeaderLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern double testSum(double x, double y);

        /// <summary>
        /// Fills sversion and fversion through the ref arguments. GetStShineFirmwareVersion keeps
        /// only fversion and ignores the int result.
        /// </summary>
        [DllImport("GetHeaderLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getHeader(string inFileName, ref int sversion, ref int fversion);

        #endregion Hardware SDK Import

        #region Members

        /// <summary>
        /// Serial numbers of the chosen clocks, trimmed when taken from FrmSelectedClock or
        /// LoadSelectedHardware. btnSave_Click sends them to ApiCall.SendRequest or shows them in
        /// FrmShowQR; it stays null until one of those sources fills it.
        /// </summary>
        private List<string> _selectedClockSerials;
        /// <summary>
        /// Current editor state. SetMode uses it to enable buttons and the editor panel, and
        /// btnSave_Click uses it to choose between insert and update.
        /// </summary>
        private FormModeDevice _formModeFirmware;
        /// <summary>
        /// Clocks that btnSave_Click links to the setting as detail rows. It is replaced by
        /// FrmSelectedClock's list or by LoadSelectedHardware, and Clearitems empties it in place
        /// rather than replacing it.
        /// </summary>
        private SortableBindingList<vwHardware> _selectedClock;
        /// <summary>
        /// Set from the current item of bindingSourceHardwareType whenever that item changes.
        /// </summary>
        private int _SelectedHardwareType;
        /// <summary>
        /// Id of the setting being edited, or 0 after Add. LoadSelectedHardware filters detail rows
        /// by it, and BtnChooseDevices_Click passes it to FrmSelectedClock.
        /// </summary>
        private int _CurrentRowId;
        /// <summary>
        /// Both fields are reset to 0 and then set by GetDeviceUpdateFileDialogItems on every call;
        /// BtnChooseDevices_Click passes _SelectedDBHardwareType to FrmSelectedClock.HardwareType.
        /// </summary>
        int _SelectedDBHardwareType;
        int _SelectedProtocolType;

        #endregion Members

        #region Methods

        /// <summary>
        /// Reloads every stored setting, ordered by Id, into the grid, then puts the form back into
        /// View mode with an empty editor.
        /// </summary>
        private void FillHardwareUpdateSettingList()
        {
            using (var brirariaDbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                // ToList runs the query while the context is still open, so the grid keeps a
                // materialized list after the context is disposed.
                var hardwareUpdateSettingList = brirariaDbEntities.HardwareUpdateSettings.OrderBy(item => item.Id)
                    .ToList();
                bindingSourcedgGrid.DataSource = hardwareUpdateSettingList;
            }

            // Every reload ends in View mode, which re-enables Add, Edit and Delete and locks the
            // editor panel.
            _formModeFirmware = FormModeDevice.View;
            SetMode();
            Clearitems();
        }

        private void SetServiceListCombo()
        {
            try
            {
                // Clearing the DataSource first drops the old binding before the new list is
                // assigned.
                cmbServicesList.DataSource = null;
                using (var brirariaDbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    // Offers only services that have an IP address and a positive Id, projected to
                    // Id and AliasName, which match the DisplayMember and ValueMember set next.
                    cmbServicesList.DataSource = brirariaDbEntities.MultiServiceSettings.Where(n => n.IpAddress != null && n.Id > 0)
                        .Select(n => new { n.Id, n.AliasName }).ToList();
                    cmbServicesList.DisplayMember = "AliasName";
                    cmbServicesList.ValueMember = "Id";
                }
            }
            catch (Exception ex)
            {
                // Any failure is caught and only its message is read, so the combo stays unbound
                // (its DataSource was cleared above) and the form keeps loading.
                var error = ex.Message;
            }
        }

        /// <summary>
        /// Fills the hardware-type combo from the active update types in the database, adds two
        /// types that are not stored there, and starts with no selection and Save disabled.
        /// </summary>
        private void PrepareItems()
        {
            var isHysoon = AppUtils.HasHysoon();
            var isVirdi = AppUtils.HasVirdi();

            // Detaches this handler while the list is bound and reattached at the end. The
            // designer-attached cmbHardwareType_SelectedIndexChanged is not detached, so it can
            // still run while the DataSource is set.
            cmbHardwareType.SelectedIndexChanged -= hardwareType_SelectedIndexChanged;
            using (var brirariaDbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                // When HasHysoon is false, names whose upper-case form contains that vendor
                // literal are dropped; when it is true, the test becomes Contains(" ") and any
                // name with a space is dropped instead. The Virdi test works the same way.
                // Inactive types and the exact name STFace120 are always excluded.
                var updateTypeList = brirariaDbEntities.HardwareUpdateTypes
                    .Where(item => !item.HardwareTypesName.ToUpper().Contains(isHysoon ? " " : "HYSOON") &&
                                   !item.HardwareTypesName.ToUpper().Contains(isVirdi ? " " : "VIRDI") && item.IsActive == true && !item.HardwareTypesName.Equals("STFace120"))
                    .OrderBy(item => item.HardwareTypeId).ToList();

                foreach (var update in updateTypeList)
                {
                    // The suffix makes the displayed text equal the "STFace160_130_130A_160T_P220"
                    // case in GetDeviceUpdateFileDialogItems. No SaveChanges is called on this
                    // context, so the renamed name stays in memory only.
                    if (update.HardwareTypesName.Contains("STFace160"))
                    {
                        update.HardwareTypesName = (update.HardwareTypesName + "_130_130A_160T_P220");
                    }
                }

                // These two types are appended with Ids that continue from the last entry. For
                // example, if the last stored type has Id 9, STFace190 gets 10 and STEcho_210 gets
                // 11. The filtered query must return at least one type, since LastOrDefault yields
                // null on an empty list.
                updateTypeList.Add(new HardwareUpdateType()
                {
                    HardwareTypeId = updateTypeList.LastOrDefault().HardwareTypeId + 1,
                    HardwareTypesName = "STFace190",
                    IsActive = true,
                    HasMultipleFiles = false
                });


                updateTypeList.Add(new HardwareUpdateType()
                {
                    HardwareTypeId = updateTypeList.LastOrDefault().HardwareTypeId + 1,
                    HardwareTypesName = "STEcho_210",
                    IsActive = true,
                    HasMultipleFiles = false
                });


                // The combo binds to the same list the binding source holds, so
                // bindingSourceHardwareType_CurrentChanged sees the current type.
                bindingSourceHardwareType.DataSource = updateTypeList;

                cmbHardwareType.DisplayMember = "HardwareTypesName";
                cmbHardwareType.ValueMember = "hardwareTypeId";
                cmbHardwareType.DataSource = bindingSourceHardwareType.DataSource;
                // No type is selected at first; HasProblemItems rejects a save while the index is
                // -1.
                cmbHardwareType.SelectedIndex = -1;

            }
            cmbHardwareType.SelectedIndexChanged += hardwareType_SelectedIndexChanged;
            // Save stays disabled until btnAdd_Click or btnEdit_Click enables it.
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Disables Add, Edit and Delete, then re-enables them only in View mode. New also clears
        /// the editor, while Edit keeps the values btnEdit_Click has loaded. The grid is re-enabled
        /// only in View, which undoes the lock set by btnEdit_Click.
        /// </summary>
        private void SetMode()
        {
            btnAdd.Enabled = false;
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;
            switch (_formModeFirmware)
            {
                case FormModeDevice.New:
                {
                    groupBoxItems.Enabled = true;
                    Clearitems();
                    // Focus is moved only when the combo itself can take it.
                    if (cmbHardwareType.Enabled)
                    {
                        cmbHardwareType.Focus();
                    }
                    break;
                }
                case FormModeDevice.Edit:
                {
                    groupBoxItems.Enabled = true;
                    if (cmbHardwareType.Enabled)
                    {
                        cmbHardwareType.Focus();
                    }
                    break;
                }
                case FormModeDevice.View:
                {
                    btnAdd.Enabled = true;
                    btnEdit.Enabled = true;
                    btnDelete.Enabled = true;
                    groupBoxItems.Enabled = false;
                    break;
                }
            }
            if (_formModeFirmware == FormModeDevice.View)
            {
                dgFirmwareUpdateList.Enabled = true;
            }
        }

        /// <summary>
        /// Resets the editor fields and the chosen clocks. cmbHardwareType_SelectedValueChanged
        /// passes false, so clearing the fields for a new type does not also reset the selection
        /// that raised the event.
        /// </summary>
        private void Clearitems(bool changeHardwareType = true)
        {
            chkFirmwareUpdate.Checked = false;
            if (changeHardwareType)
            {
                cmbHardwareType.SelectedIndex = -1;
            }
           
            MskUpdateStartTime.Text = string.Empty;
            MskUpdateEndTime.Text = string.Empty;
            txtDeviceUpdateFilePath.Text = string.Empty;
            // The browse button's Tag holds the firmware file path and the path box's Tag holds
            // the file bytes; both are reset here.
            BtnBrowseDeviceUpdateFilePath.Tag = string.Empty;
            txtDeviceUpdateFilePath.Tag = string.Empty;
            // "0" is the empty value for both boxes. btnSave_Click treats a version of "0" as
            // unknown and replaces it with the file's byte length.
            txtSelectedDeviceCount.Text = "0";
            txtUpdateFileVersion.Text = "0";
            if (_selectedClock != null)
            {
                // The list is cleared in place, so any other holder of the same list object also
                // sees it empty.
                _selectedClock.Clear();
            }
        }

        /// <summary>
        /// Inserts the setting in a new context. The Id is assigned by SaveChanges, so an Id above
        /// 0 counts as success, and btnSave_Click then uses that Id for the detail rows. Exceptions
        /// are shown and reported as false.
        /// </summary>
        private bool AddNewItem(HardwareUpdateSetting hardwareUpdateSetting)
        {
            try
            {
                using (var brirariaDbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    brirariaDbEntities.HardwareUpdateSettings.AddObject(hardwareUpdateSetting);
                    brirariaDbEntities.SaveChanges();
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
        /// Loads the stored row by Id and copies the eight listed fields onto it; any other column
        /// keeps its stored value. Returns false when no row has that Id or when saving throws.
        /// </summary>
        private bool EditItem(HardwareUpdateSetting hardwareUpdateSetting)
        {
            try
            {
                using (var brirariaDbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    var hardwareUpdateSettingToEdit =
                        brirariaDbEntities.HardwareUpdateSettings.FirstOrDefault(
                            item => (item.Id == hardwareUpdateSetting.Id));
                    if (hardwareUpdateSettingToEdit == null)
                    {
                        return false;
                    }
                    hardwareUpdateSettingToEdit.HardwareSelectedCount = hardwareUpdateSetting.HardwareSelectedCount;
                    hardwareUpdateSettingToEdit.HardwareTypesName = hardwareUpdateSetting.HardwareTypesName;
                    hardwareUpdateSettingToEdit.UpdateStartTime = hardwareUpdateSetting.UpdateStartTime;
                    hardwareUpdateSettingToEdit.UpdateEndTime = hardwareUpdateSetting.UpdateEndTime;
                    hardwareUpdateSettingToEdit.UpdateFileName = hardwareUpdateSetting.UpdateFileName;
                    hardwareUpdateSettingToEdit.Status = hardwareUpdateSetting.Status;
                    hardwareUpdateSettingToEdit.LastFirmwareVersion = hardwareUpdateSetting.LastFirmwareVersion;
                    hardwareUpdateSettingToEdit.UpdateFileBytes = hardwareUpdateSetting.UpdateFileBytes;
                    brirariaDbEntities.SaveChanges();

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
        /// Works on the grid's current row: it removes that setting's detail rows and, unless
        /// deleteOnlyClocks is set, the setting itself. btnSave_Click calls it with true to drop
        /// the old clock links before re-adding them.
        /// </summary>
        private bool DeleteItem(bool deleteOnlyClocks = false)
        {
            try
            {
                var currentItem = (HardwareUpdateSetting)bindingSourcedgGrid.CurrencyManager.Current;
                if (currentItem == null)
                {
                    return false;
                }
                using (var brirariaDbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    // The query is deferred, so it runs when enumerated and again when Count() is
                    // called below.
                    var corespondingDetails = brirariaDbEntities.HardwareUpdateSetting_Detail.AsQueryable()
                        .Where(itemDetail => itemDetail.HardwareUpdateSetting_Id == currentItem.Id);

                    foreach (var itemDetail in corespondingDetails)
                    {
                        brirariaDbEntities.DeleteObject(itemDetail);
                    }

                    if (!deleteOnlyClocks)
                    {
                        var corespondingMainItem = brirariaDbEntities.HardwareUpdateSettings
                            .FirstOrDefault(item => item.Id == currentItem.Id);
                        brirariaDbEntities.DeleteObject(corespondingMainItem);
                    }

                    // Count() queries the store again; the deletions are not saved yet, so it
                    // still counts the existing rows. Clock-only deletes with no detail rows
                    // therefore skip SaveChanges.
                    if (!deleteOnlyClocks ||
                        corespondingDetails != null && corespondingDetails.Count() > 0)
                    {
                        brirariaDbEntities.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(ex.Message, false);
                return false;
            }

            // Returns true even when nothing needed deleting; only an exception yields false.
            return true;
        }

        #endregion Methods

        #region Constructors

        public FrmUpgradeDeviceFirmware()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// The order matters: the type list is bound first, then the grid is loaded, which leaves
        /// View mode and clears the editor (including the type selection), and then the service
        /// list is bound. With the browse button disabled, a file is loaded by choosing a type,
        /// through cmbHardwareType_SelectedIndexChanged.
        /// </summary>
        private void FrmUpgradeDeviceFirmware_Load(object sender, EventArgs e)
        {
            PrepareItems();
            FillHardwareUpdateSettingList();
            SetServiceListCombo();
            BtnBrowseDeviceUpdateFilePath.Enabled = false;
        }

        /// <summary>
        /// Records the current type's Id and stores HasMultipleFiles as "True" or "False" in the
        /// combo's Tag. IsExistHardware and the overlap checks parse that Tag as a bool.
        /// </summary>
        void bindingSourceHardwareType_CurrentChanged(object sender, EventArgs e)
        {
            if (bindingSourceHardwareType.DataSource != null && bindingSourceHardwareType.Count > 0)
            {
                var currentHardwareType = (HardwareUpdateType)bindingSourceHardwareType.CurrencyManager.Current;
                _SelectedHardwareType = currentHardwareType.HardwareTypeId;
                cmbHardwareType.Tag = currentHardwareType.HasMultipleFiles.ToString();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            _formModeFirmware = FormModeDevice.New;
            btnSave.Enabled = true;
            // 0 means no stored setting exists yet, so FrmSelectedClock and LoadSelectedHardware
            // start with no prior clocks.
            _CurrentRowId = 0;
            SetMode();
        }

        /// <summary>
        /// Reads the clocks of the setting being edited (_CurrentRowId) from its detail rows into
        /// the selected-clock list and its serials.
        /// </summary>
        private void LoadSelectedHardware()
        {
            // Two queries: first the HardwareIds linked to _CurrentRowId (skipping null Ids), then
            // the matching rows from vwHardwares through Contains on that in-memory list.
            using (var brirariaDbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                var hardwareIds = brirariaDbEntities.HardwareUpdateSetting_Detail
                    .Where(d => d.HardwareUpdateSetting_Id == _CurrentRowId && d.HardwareId != null)
                    .Select(d => d.HardwareId.Value).ToList();
                _selectedClock = new SortableBindingList<vwHardware>(
                    brirariaDbEntities.vwHardwares.Where(h => hardwareIds.Contains(h.HardwareId)).ToList());
            }
            // Runs after the context is disposed, on the already materialized list.
            _selectedClockSerials = _selectedClock.Select(n => n.HardwareSerialNumber.Trim()).ToList();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // An empty grid has no current row to edit.
            if (bindingSourcedgGrid.Count == 0)
            {
                return;
            }
            // عملیات ویرایش
            var hardwareToEdit = (HardwareUpdateSetting)bindingSourcedgGrid.CurrencyManager.Current;
            if (hardwareToEdit == null)
            {
                return;
            }

            _CurrentRowId = hardwareToEdit.Id;
            // Setting Text selects the matching type and can raise the combo's change handlers.
            // Those handlers clear the fields and may load a file from disk, so the stored values
            // are written after this line and overwrite them.
            cmbHardwareType.Text = hardwareToEdit.HardwareTypesName;
            txtSelectedDeviceCount.Text = "0";
            MskUpdateStartTime.Text = hardwareToEdit.UpdateStartTime;
            MskUpdateEndTime.Text = hardwareToEdit.UpdateEndTime;
            // Setting SelectedValue raises cmbServicesList_SelectedValueChanged, which sets the
            // type combo's Tag to "True".
            cmbServicesList.SelectedValue = hardwareToEdit.MultiServiceSettingId;
            chkFirmwareUpdate.Checked = hardwareToEdit.Status;
            txtDeviceUpdateFilePath.Text = hardwareToEdit.UpdateFileName;
            txtUpdateFileVersion.Text = hardwareToEdit.LastFirmwareVersion.ToString();
            txtDeviceUpdateFilePath.Tag = hardwareToEdit.UpdateFileBytes;
            // A stored version other than "0" is locked; a version of "0" can be typed by hand.
            txtUpdateFileVersion.ReadOnly = !txtUpdateFileVersion.Text.Equals("0");
            LoadSelectedHardware();
            // The count shows only when detail rows were found; otherwise it stays at "0".
            if (_selectedClock != null && _selectedClock.Count > 0)
            {
                txtSelectedDeviceCount.Text = _selectedClock.Count.ToString();
            }

            _formModeFirmware = FormModeDevice.Edit;
            btnSave.Enabled = true;
            // The grid is locked so the current row cannot change during the edit, because
            // btnSave_Click reads the Id from CurrencyManager.Current.
            dgFirmwareUpdateList.Enabled = false;
            SetMode();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (bindingSourcedgGrid.Count == 0)
            {
                return;
            }

            // No is the default button, so pressing Enter cancels the delete.
            if (PelriLio.MessageBox.Show(AppResources.ConfirmDeleteStr, AppResources.Alert, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption) == DialogResult.No)
            {
                _formModeFirmware = FormModeDevice.View;
                SetMode();
                return;
            }

            //حذف
            DeleteItem();
            // The reload already returns to View mode; the next two lines set it again.
            FillHardwareUpdateSettingList();
            _formModeFirmware = FormModeDevice.View;
            SetMode();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The editor panel is enabled only in New or Edit mode, so in View mode Save does
            // nothing.
            if (!groupBoxItems.Enabled)
            {
                return;
            }
            var success = false;
            var successDetail = false;
            // Stays true unless the mode is View, and only then does a successful save reload the
            // grid.
            var isFormToView = true;
            var errorHappens = false;

            // افزودن یا ویرایش

            if (HasProblemItems())
            {
                // HasProblemItems checks the type, both times, the file name and the version.
                PelriLio.MessageBox.Show(AppResources.InputDataAreInvalid,
                    AppResources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                return;
            }
            // In New mode a duplicate single-file type is refused before any web call.
            if (IsExistHardware())
            {
                PelriLio.MessageBox.Show(AppResources.RepeatedItemsErrorStr,
                    AppResources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                return;
            }

            // With no parsed version, the file's byte length is used instead: a 1,048,576-byte
            // file gives "1048576", which GetNumberFromString then stores as 1048576.
            if (txtUpdateFileVersion.Text.Equals("0") && txtDeviceUpdateFilePath.Tag != null)
            {
                txtUpdateFileVersion.Text = ((byte[])txtDeviceUpdateFilePath.Tag).Length.ToString();
            }

            // Serials built here are not trimmed, unlike those taken from FrmSelectedClock or
            // LoadSelectedHardware.
            if (_selectedClockSerials == null && _selectedClock != null && _selectedClock.Count > 0)
            {
                _selectedClockSerials = new List<string>();
                _selectedClockSerials = _selectedClock.Select(n => n.HardwareSerialNumber).ToList();
            }
            // Gates the database write: only a successful API call, an empty clock list while
            // online, or an OK from the QR dialog sets it.
            bool webServiceSucess = false;
            if (Common.HasConnectionToWeb())
            {
                try
                {
                    // With no clocks there is nothing to report, so an online save goes ahead
                    // without a request.
                    if (_selectedClockSerials == null || _selectedClockSerials.Count == 0)
                        webServiceSucess = true;
                    else
                    {
                        string strRefrenceCommand = string.Empty;
                        // Sends the serials with an empty reference command and mode 1.
                        webServiceSucess = ApiCall.SendRequest(_selectedClockSerials, strRefrenceCommand, 1);
                    }

                    if (!webServiceSucess)
                    {
                        // Throwing sends a failed call down the same fallback path as an exception
                        // from SendRequest.
                        throw new Exception();
                    }

                }
                catch (Exception)
                {
                    // After the warning, the QR dialog takes the API's place; if there are no
                    // clocks to show, webServiceSucess stays false and the error message below is
                    // shown.
                    PelriLio.MessageBox.Show(AppResources.WebApiCallError ?? "", AppResources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                    if (_selectedClockSerials != null && _selectedClockSerials.Count > 0)
                    {
                        var frmShowQr = new FrmShowQR(_selectedClockSerials);
                        DialogResult res = frmShowQr.ShowDialog();
                        // Closing the QR dialog without OK leaves the method with nothing saved
                        // and no further message.
                        if (res != DialogResult.OK)
                        {
                            return;
                        }
                        webServiceSucess = true;
                    }
                }
            }
            else
            {
                // Offline, clocks must be confirmed through the QR dialog. With no clocks,
                // webServiceSucess stays false, so the save ends in the error message and nothing
                // is written.
                if (_selectedClockSerials != null && _selectedClockSerials.Count > 0)
                {
                    var frmShowQr = new FrmShowQR(_selectedClockSerials);
                    DialogResult res = frmShowQr.ShowDialog();
                    if (res != DialogResult.OK)
                    {
                        return;
                    }
                    webServiceSucess = true;
                }
            }
            if (webServiceSucess)
            {
                // Builds the entity from the editor; in Edit mode its Id is filled in from the
                // current grid row.
                var hardwareUpdateSetting = GetHardwareUpdateSetting();
                switch (_formModeFirmware)
                {
                    case FormModeDevice.New:
                        {
                            // Detail rows need the Id that AddNewItem gets from SaveChanges, so
                            // they are added only after it succeeds.
                            success = AddNewItem(hardwareUpdateSetting);
                            if (success && _selectedClock != null && _selectedClock.Count > 0)
                            {
                                foreach (var item in _selectedClock)
                                {
                                    var hardwareUpdateSettingDetail =
                                        GetHardwareUpdateSettingDetail(hardwareUpdateSetting.Id, item.HardwareId);
                                    // successDetail is overwritten on each pass, so errorHappens
                                    // follows the last clock's result.
                                    successDetail = AddDeleteNewItemDetail(hardwareUpdateSettingDetail);
                                }
                                errorHappens = !successDetail;
                            }
                            else
                            {
                                // Reached when the insert failed or there are no clocks; it is an
                                // error only if the insert failed.
                                errorHappens = !success;
                            }
                        }
                        break;

                    case FormModeDevice.Edit:
                        {
                            // The grid was locked by btnEdit_Click, so the current row is still
                            // the one being edited.
                            var selectedItem =
                                (HardwareUpdateSetting)bindingSourcedgGrid.CurrencyManager.Current;
                            hardwareUpdateSetting.Id = selectedItem.Id;
                            // Old clock links are removed before EditItem runs, so if the edit
                            // then fails the setting is left without detail rows.
                            DeleteItem(true);
                            // With no clocks, errorHappens stays false and only the main row is
                            // updated.
                            if (EditItem(hardwareUpdateSetting) && _selectedClock != null && _selectedClock.Count > 0)
                            {
                                foreach (var item in _selectedClock)
                                {
                                    var hardwareUpdateSettingDetail =
                                        GetHardwareUpdateSettingDetail(hardwareUpdateSetting.Id, item.HardwareId);
                                    successDetail = AddDeleteNewItemDetail(hardwareUpdateSettingDetail);
                                }
                                errorHappens = !successDetail;
                            }
                        }
                        break;

                    case FormModeDevice.View:
                        // In View mode nothing is written, and the form is not reloaded.
                        isFormToView = false;
                        break;
                }
            }

            // Both a failed write and a missing confirmation end here, leaving the editor as it
            // was so the user can retry.
            if (errorHappens || !webServiceSucess)
            {
                PelriLio.MessageBox.Show(AppResources.OperationCompletedWithErrorStr, AppResources.Alert,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption);
                return;
            }
            if (isFormToView)
            {
                // The reload also switches to View mode and clears the editor.
                FillHardwareUpdateSettingList();
                if (_selectedClock != null && _selectedClock.Count > 0)
                {
                    _selectedClock.Clear();
                }

                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Strips every non-digit and parses what remains: "1.2.3" gives 123, while "" or a digit
        /// run beyond Int32 range fails TryParse and gives 0.
        /// </summary>
        private int GetNumberFromString(string str)
        {
            var result = 0;
            Int32.TryParse(Regex.Replace(str, "[^\\d]", String.Empty), out result);
            return result;
        }

        /// <summary>
        /// Convert.ToInt32 on a null SelectedValue gives 0, so a setting without a chosen service
        /// gets MultiServiceSettingId 0. The file bytes come from the path box's Tag.
        /// </summary>
        private HardwareUpdateSetting GetHardwareUpdateSetting()
        {
            return new HardwareUpdateSetting
            {
                HardwareSelectedCount = Convert.ToInt32(txtSelectedDeviceCount.Text),
                HardwareTypesName = cmbHardwareType.Text,
                Status = chkFirmwareUpdate.Checked,
                UpdateStartTime = MskUpdateStartTime.Text,
                UpdateEndTime = MskUpdateEndTime.Text,
                UpdateFileName = txtDeviceUpdateFilePath.Text,
                LastFirmwareVersion = GetNumberFromString(txtUpdateFileVersion.Text),
                UpdateFileBytes = (byte[])txtDeviceUpdateFilePath.Tag,
                MultiServiceSettingId = Convert.ToInt32(cmbServicesList.SelectedValue)
            };
        }

        /// <summary>
        /// Reads the whole file whose path GetFirmwareFile stored in the browse button's Tag.
        /// Returns null when no path is set. The (int) cast limits reads to files under 2 GB.
        /// </summary>
        private byte[] GetUpdateFileBytes()
        {
            if (BtnBrowseDeviceUpdateFilePath.Tag == null ||
                String.IsNullOrEmpty(BtnBrowseDeviceUpdateFilePath.Tag.ToString()))
            {
                return null;
            }

            byte[] data = null;
            using (var fStream = new FileStream(BtnBrowseDeviceUpdateFilePath.Tag.ToString(), FileMode.Open, FileAccess.Read))
            {
                using (var breader = new BinaryReader(fStream))
                {
                    // BinaryReader.ReadBytes reads up to the stream length in one call, so the
                    // array holds the whole file.
                    data = breader.ReadBytes((int)fStream.Length);
                }
            }

            return data;
        }

        /// <summary>
        /// True when any required input is missing. For the times, an empty mask reads "  :  ";
        /// removing "  :" leaves two spaces, which is shorter than five characters, while "08:30"
        /// passes.
        /// </summary>
        private bool HasProblemItems()
        {
            return (cmbHardwareType.SelectedIndex < 0) ||
                   MskUpdateStartTime.Text.Replace("  :", string.Empty).Equals(String.Empty) ||
                   MskUpdateEndTime.Text.Replace("  :", string.Empty).Equals(String.Empty) ||
                   MskUpdateStartTime.Text.Replace("  :", string.Empty).Length < 5 || // 00:00
                   MskUpdateEndTime.Text.Replace("  :", string.Empty).Length < 5 || // 00:00
                   (string.IsNullOrEmpty(txtDeviceUpdateFilePath.Text)) ||
                   (string.IsNullOrEmpty(txtUpdateFileVersion.Text));
        }

        /// <summary>
        /// Reports a duplicate only in New mode, and only when a grid row has the same type name
        /// and the Tag marks the type as single-file. A Tag of "True", set by
        /// bindingSourceHardwareType_CurrentChanged or cmbServicesList_SelectedValueChanged, allows
        /// repeats.
        /// </summary>
        private bool IsExistHardware()
        {
            if (_formModeFirmware != FormModeDevice.New)
            { return false; }
            foreach (var item in bindingSourcedgGrid.CurrencyManager.List)
            {
                if (((HardwareUpdateSetting)item).HardwareTypesName == cmbHardwareType.Text && cmbHardwareType.Tag != null && !Convert.ToBoolean(cmbHardwareType.Tag.ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false at once for single-file types. Otherwise the times become integers by
        /// dropping the colon ("08:30" becomes 830), and the result is true when no row of the same
        /// type overlaps. For example, 0800–0900 against a row at 0830–1000 overlaps (800 &lt; 1000
        /// and 900 &gt; 830), so the result is false.
        /// </summary>
        private bool CheckForTimeOverlap()
        {
            if (cmbHardwareType.Tag != null && !Convert.ToBoolean(cmbHardwareType.Tag.ToString()))
            {
                return false;
            }
            var startTime = Convert.ToInt32(MskUpdateStartTime.Text.Replace(":", ""));
            var endTime = Convert.ToInt32(MskUpdateEndTime.Text.Replace(":", ""));
            return dgFirmwareUpdateList.Rows.Cast<DataGridViewRow>().Where(
                r =>
                       r.Cells["HardwareTypesName"].Value.ToString().Equals(cmbHardwareType.Text)
                       && (startTime < Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", ""))
                       && endTime > Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", "")))
                )
                .FirstOrDefault() == null;
        }

        /// <summary>
        /// Same opening as CheckForTimeOverlap, but it looks for same-type rows that lie wholly
        /// before or wholly after the new window, and returns true only when no such row exists.
        /// For example, 1100–1200 against a row at 0800–0900 matches the "after" branch, so the
        /// result is false.
        /// </summary>
        private bool CheckForTimeOverlap1()
        {
            if (cmbHardwareType.Tag != null && !Convert.ToBoolean(cmbHardwareType.Tag.ToString()))
            {
                return false;
            }
            var startTime = Convert.ToInt32(MskUpdateStartTime.Text.Replace(":", ""));
            var endTime = Convert.ToInt32(MskUpdateEndTime.Text.Replace(":", ""));
            return dgFirmwareUpdateList.Rows.Cast<DataGridViewRow>().Where(
                r =>
                       r.Cells["HardwareTypesName"].Value.ToString().Equals(cmbHardwareType.Text)
                       && (((startTime > Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", ""))
                       && startTime > Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", ""))
                       && endTime > Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", ""))
                       && endTime > Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", "")))
                       || (startTime < Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", ""))
                       && startTime < Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", ""))
                       && (endTime < Convert.ToInt32(r.Cells["UpdateStartTime"].Value.ToString().Replace(":", ""))
                       && endTime < Convert.ToInt32(r.Cells["UpdateEndTime"].Value.ToString().Replace(":", ""))))
                    ))
                )
                .FirstOrDefault() == null;
        }

        /// <summary>
        /// Adds the detail row only if no detail row anywhere already uses this HardwareId, so a
        /// clock can belong to one setting at a time. In Edit mode the setting's own rows were
        /// deleted first, so its clocks can be re-added. Returns false when the clock is already
        /// linked or on error.
        /// </summary>
        private bool AddDeleteNewItemDetail(HardwareUpdateSetting_Detail hardwareUpdateSettingDetail)
        {
            try
            {
                using (var brirariaDbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    var newItemDetail_Select =
                        brirariaDbEntities.HardwareUpdateSetting_Detail.Any(
                            itemSelectedClock =>
                                itemSelectedClock.HardwareId == hardwareUpdateSettingDetail.HardwareId);

                    if (newItemDetail_Select == false)
                    {
                        brirariaDbEntities.HardwareUpdateSetting_Detail.AddObject(hardwareUpdateSettingDetail);
                        brirariaDbEntities.SaveChanges();
                        return (hardwareUpdateSettingDetail.Id > 0);
                    }
                }
            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(ex.Message, false);
            }
            return false;
        }

        /// <summary>
        /// Only builds the entity; it is written by AddDeleteNewItemDetail.
        /// </summary>
        private HardwareUpdateSetting_Detail GetHardwareUpdateSettingDetail(int id, int selectedHardwareId)
        {
            return new HardwareUpdateSetting_Detail
            {
                HardwareId = selectedHardwareId,
                HardwareUpdateSetting_Id = id
            };
        }

        private void bindingSource1_PositionChanged(object sender, EventArgs e)
        {
            var curritem = bindingSourcedgGrid.Count;
        }

        /// <summary>
        /// In View mode Cancel closes the form. Otherwise it returns to View mode and leaves the
        /// editor values in place, since SetMode clears only for New.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_formModeFirmware == FormModeDevice.View)
            {
                Close();
            }
            _formModeFirmware = FormModeDevice.View;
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


        /// <summary>
        /// Picks the firmware file for the selected type without showing a dialog. The file name
        /// pattern, filter and folder come from GetDeviceUpdateFileDialogItems, and the file is
        /// then taken from that folder's listing.
        /// </summary>
        private void GetFirmwareFile()
        {
            if (cmbHardwareType.SelectedIndex < 0)
            {
                PelriLio.MessageBox.Show(AppResources.UpdateFirmwareChooseDevice, AppResources.Alert,
                   MessageBoxButtons.OK
                   , MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                return;
            }
            var initialFolder = string.Empty;
            bool IsFaceDevice;
            string defaultFilter;

            OpenFileDialogForDeviceUpdate.FileName = GetDeviceUpdateFileDialogItems(out defaultFilter, out IsFaceDevice, out initialFolder);
            // "*.*" is the pattern returned for a type with no case in
            // GetDeviceUpdateFileDialogItems, so no file is loaded for it.
            if (OpenFileDialogForDeviceUpdate.FileName.Equals("*.*"))
            {
                return;
            }
            OpenFileDialogForDeviceUpdate.Filter = defaultFilter;
            // For elite patterns this gives the model code, for example "S1" from "ST-ELITE S1
            // USER*.bin", which names the subfolder.
            var subFolder = GetFirmwareFolder(OpenFileDialogForDeviceUpdate.FileName);
            var currPath = initialFolder;
            if (OpenFileDialogForDeviceUpdate.FileName.ToLower().Contains("elite"))
            {
                // Elite firmware is looked up under Update\Firmwares\StEliteFirmwares\<model> next
                // to the executable.
                currPath = AppUtils.GetExePath(true).SlashAtTheEnd("\\") + "Update\\Firmwares\\StEliteFirmwares\\" + subFolder;
                if (!System.IO.Directory.Exists(currPath))
                {
                    if (subFolder.ToLower().Equals("f1") || subFolder.ToLower().Equals("f2"))
                    {
                        currPath = AppUtils.GetExePath(true).SlashAtTheEnd("\\") + "Update\\Firmwares\\StEliteFirmwares\\" + subFolder;
                    }
                }
                if (!System.IO.Directory.Exists(currPath))
                {

                    // C:\ is used when the elite folder does not exist.
                    currPath = "C:\\";
                }
            }
            OpenFileDialogForDeviceUpdate.InitialDirectory = currPath;
            // Directory.GetFiles throws when the folder does not exist; only elite types fall back
            // to C:\.
            var files = System.IO.Directory.GetFiles(currPath);
            if (files.Length > 0)
            {
                // A single file is taken as is. Among several, the first whose name contains
                // ".tgz" is taken, so {a.bin, mtdblock.tgz} gives mtdblock.tgz.
                var filePath = files.Length > 1 ? files.FirstOrDefault(n => n.ToLower().Contains(".tgz")) : files[0];
                toolTip1.SetToolTip(this.BtnBrowseDeviceUpdateFilePath, filePath);
                // The path must be in the Tag before GetUpdateFileBytes reads it on the next line.
                BtnBrowseDeviceUpdateFilePath.Tag = filePath;
                txtDeviceUpdateFilePath.Tag = GetUpdateFileBytes();
                txtUpdateFileVersion.Text = GetFirmwareVersionNumber(filePath);
                txtDeviceUpdateFilePath.Text = System.IO.Path.GetFileName(filePath);
                // A parsed version is locked; "0" leaves the box editable.
                txtUpdateFileVersion.ReadOnly = !txtUpdateFileVersion.Text.Equals("0");
            }
        }

        /// <summary>
        /// Returns the second space-separated token: "ST-ELITE F2 USER*.bin" gives "F2", while
        /// "*.bin" has no space and gives "".
        /// </summary>
        private string GetFirmwareFolder(string fileName)
        {
            var res = fileName.Split(' ');
            if (res.Length > 1)
            {
                return res[1].Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Chooses a reader by a case-insensitive substring of the type name. Any other type keeps
        /// "0", which btnSave_Click later replaces with the file's byte length.
        /// </summary>
        private string GetFirmwareVersionNumber(string fullPath)
        {
            var res = "0";
            if (cmbHardwareType.Text.ToUpper().Contains("STVISION"))
            {
                res = GetStVisionFirmwareVersion(fullPath);
            }
            else if (cmbHardwareType.Text.ToUpper().Contains("STSHINE"))
            {
                res = GetStShineFirmwareVersion(fullPath).ToString();
            }
            else if (cmbHardwareType.Text.ToUpper().Contains("ELITE"))
            {
                res = GetStEliteFirmwareVersion(fullPath).ToString();
            }
            return res;
        }

        /// <summary>
        /// Takes the fourth space-separated token of the file name and removes "_", "-" and ".bin"
        /// through Common.TrimAll before converting it. A name with fewer than four tokens or a
        /// non-numeric remainder is caught and gives 0.
        /// </summary>
        int GetStEliteFirmwareVersion(string fullPath)
        {
            int result = 0;
            try
            {
                var fileName = System.IO.Path.GetFileName(fullPath);
                if (!string.IsNullOrEmpty(fileName))
                {
                    var serials = fileName.Split(' ');
                    result = Convert.ToInt32(Common.TrimAll(serials[3], new List<string>() { "_", "-", ".bin" }));

                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// The native header reader fills fversion, which is returned. Any exception, such as a
        /// missing DLL, is caught and gives 0.
        /// </summary>
        int GetStShineFirmwareVersion(string fullPath)
        {
            int sversion = 0;
            int fversion = 0;
            try
            {
                getHeader(fullPath.Trim(), ref sversion, ref fversion);
            }
            catch (Exception)
            {
            }
            return fversion;
        }

        /// <summary>
        /// Reads up to the first 256 bytes and decrypts them. The version is kept only when the
        /// decoded text has exactly three dash-separated parts, the first equal to the expected
        /// marker, and a third part of at least five characters. Its first five characters are
        /// returned, so a third part of "1.2.3xyz" gives "1.2.3", which GetNumberFromString later
        /// stores as 123.
        /// </summary>
        string GetStVisionFirmwareVersion(string fullPath)
        {
            var bytesToRead = 256;
            var buffer = new byte[bytesToRead];
            var result = "0";
            using (var fs = System.IO.File.Open(fullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // The whole 256-byte buffer is decrypted even when the file is shorter; unread
                // bytes stay zero.
                if ((fs.Read(buffer, 0, bytesToRead)) > 0)
                {
                    var decode = DecryptArray(buffer);
                    if (!string.IsNullOrEmpty(decode))
                    {
                        var split = decode.Split('-');
                        if (split.Length == 3 && split[0].ToUpper().Equals("DORVINEX") &&
                            split[2].Length >= 5)
                        {
                            result = split[2].Substring(0, 5).Trim();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the bytes to unmanaged memory, runs the native prepare call for the process's
        /// bitness, and reads back a block of the same length as ASCII. An empty input returns ""
        /// without touching native code.
        /// </summary>
        private string DecryptArray(byte[] encDumpedDataByte)
        {
            if (encDumpedDataByte.Length == 0)
            {
                return string.Empty;
            }
            // Marshal.SizeOf of a byte is 1, so this allocates exactly Length bytes.
            IntPtr packageByteArray = Marshal.AllocHGlobal(Marshal.SizeOf(encDumpedDataByte[0]) * encDumpedDataByte.Length);
            IntPtr decryptedByteArray = IntPtr.Zero;
            // A pointer size of 8 bytes means a 64-bit process.
            var isWin64BitProcesses = (IntPtr.Size == (64 / 8));
            var returnDecrypt = string.Empty;
            try
            {
                Marshal.Copy(encDumpedDataByte, 0, packageByteArray, encDumpedDataByte.Length);
                if (isWin64BitProcesses)
                {
                    PrepareDumpFile_X64(packageByteArray, encDumpedDataByte.Length);
                }
                else
                {
                    decryptedByteArray = PrepareDumpFile_X32(packageByteArray, encDumpedDataByte.Length);
                }

                // A result is read only when decryptedByteArray holds a pointer; otherwise "" is
                // returned.
                if (decryptedByteArray != IntPtr.Zero)
                {
                    // The decrypted block is assumed to be as long as the input.
                    var dec_KEYPAD_Package = new byte[encDumpedDataByte.Length];
                    Marshal.Copy(decryptedByteArray, dec_KEYPAD_Package, 0, dec_KEYPAD_Package.Length);
                    returnDecrypt = System.Text.Encoding.ASCII.GetString(dec_KEYPAD_Package);
                }
            }
            finally
            {
                // Both the native result and the input copy are released even when decryption
                // throws, so neither is left allocated.
                if (isWin64BitProcesses)
                {
                    ReleaseMemory_X64(decryptedByteArray);
                }
                else
                {
                    ReleaseMemory_X32(decryptedByteArray);
                }
                Marshal.FreeHGlobal(packageByteArray);
                packageByteArray = IntPtr.Zero;
                decryptedByteArray = IntPtr.Zero;
            }

            return returnDecrypt;
        }

        /// <summary>
        /// Maps the exact type text to a file name pattern, a dialog filter, a face-device flag, a
        /// default folder, a database hardware type and a protocol type. Text with no matching case
        /// returns "*.*" with C:\\ as the folder, and with both fields at 0 after the reset below.
        /// </summary>
        private string GetDeviceUpdateFileDialogItems(out string defaultFilter, out bool IsFaceDevice, out string defaultFolder)
        {
            IsFaceDevice = false;
            defaultFilter = "*.*";
            var openFileDialogForDeviceUpdate = "*.*";
            defaultFolder = @"C:\\";
            // Resetting both fields first keeps values from a previously selected type from
            // carrying over.
            _SelectedDBHardwareType = 0;
            _SelectedProtocolType = 0;


            switch (cmbHardwareType.Text)
            {
                case "STVision":
                    openFileDialogForDeviceUpdate = "ClockDeviceUpdates_briraria.enc";
                    defaultFilter = @"*.enc|ClockDeviceUpdates_briraria.enc";
                    _SelectedProtocolType = 6;
                    break;

                case "STShine":
                    openFileDialogForDeviceUpdate = "ST_Shine_C.bin";
                    defaultFilter = @"*.bin|ST_Shine_C.bin";
                    defaultFolder = AppUtils.StShineFirmwareUpdatePath;
                    _SelectedProtocolType = 6;

                    break;

                case "Parking":
                    openFileDialogForDeviceUpdate = "*.bin";
                    defaultFilter = @"*.bin|*.bin";
                    break;

                case "STFace710":
                    openFileDialogForDeviceUpdate = "*.bin";
                    defaultFilter = "*.bin|*.bin";
                    IsFaceDevice = true;
                    _SelectedDBHardwareType = 2;
                    break;

                case "STFace120":
                    openFileDialogForDeviceUpdate = "*.bin";
                    defaultFilter = "bin files (*.bin)|*.bin|cfg files (*.cfg)|*.cfg";
                    IsFaceDevice = true;
                    _SelectedDBHardwareType = 3;
                    break;

                case "STFace110":
                    _SelectedDBHardwareType = 2;
                    openFileDialogForDeviceUpdate = "*.cfg";
                    defaultFilter = "*.cfg|*.cfg";
                    IsFaceDevice = true;
                    break;

                // Matches the STFace160 entry that PrepareItems renamed with this suffix.
                case "STFace160_130_130A_160T_P220":
                    openFileDialogForDeviceUpdate = "mtdblock.tgz";
                    defaultFilter = "mtdblock.tgz|mtdblock.tgz";
                    IsFaceDevice = true;
                    _SelectedDBHardwareType = 3;
                    defaultFolder = AppUtils.StFaceZkFirmwareUpdatePath;
                    break;

                case "STEcho_210":
                    openFileDialogForDeviceUpdate = "mtdblock.tgz";
                    defaultFilter = "mtdblock.tgz|mtdblock.tgz";
                    IsFaceDevice = true;
                    _SelectedDBHardwareType = 3;
                    defaultFolder = AppUtils.StEchoFirmwareUpdatePath;
                    break;

                case "STFace190":
                    openFileDialogForDeviceUpdate = "mtdblock.tgz";
                    defaultFilter = "mtdblock.tgz|mtdblock.tgz";
                    IsFaceDevice = true;
                    _SelectedDBHardwareType = 3;
                    defaultFolder = AppUtils.StFace190FirmwareUpdatePath;
                    break;

                // Each elite model maps to hardware type 11 and a pattern of the form "ST-ELITE
                // <model> USER*.bin"; the model token drives GetFirmwareFolder.
                case "StElite_S1":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE S1 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE S1 USER*.bin";
                    _SelectedProtocolType = 6;

                    break;

                case "StElite_S2":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE S2 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE S2 USER*.bin";
                    _SelectedProtocolType = 6;

                    break;

                case "StElite_F1":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE F1 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE F1 USER*.bin";
                    _SelectedProtocolType = 6;

                    break;

                case "StElite_F2":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE F2 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE F2*.bin";
                    _SelectedProtocolType = 6;

                    break;

                case "StElite_LS1":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE LS1 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE LS1 USER*.bin";
                    _SelectedProtocolType = 6;

                    break;

                case "StElite_LS2":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE LS2 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE LS2 USER*.bin";

                    break;

                case "StElite_LF1":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE LF1 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE LF1 USER*.bin";
                    _SelectedProtocolType = 6;

                    break;

                case "StElite_LF2":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE LF2 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE LF2 USER*.bin";
                    _SelectedProtocolType = 6;

                    break;

                case "StElite_H1":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE H1 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE H1 USER*.bin";
                    _SelectedProtocolType = 6;

                    break;

                case "StElite_H2":
                    _SelectedDBHardwareType = 11;
                    openFileDialogForDeviceUpdate = "ST-ELITE H2 USER*.bin";
                    defaultFilter = "*.bin|ST-ELITE H2 USER*.bin";
                    _SelectedProtocolType = 6;

                    break;
            }

            return openFileDialogForDeviceUpdate;
        }

        /// <summary>
        /// Opens FrmSelectedClock for the chosen type and service and takes the clocks picked
        /// there. GetDeviceUpdateFileDialogItems is called only for its side effect of setting
        /// _SelectedDBHardwareType.
        /// </summary>
        private void BtnChooseDevices_Click(object sender, EventArgs e)
        {
            if (cmbHardwareType.SelectedValue == null)
            {
                PelriLio.MessageBox.Show(AppResources.UpdateFirmwareChooseDevice, AppResources.Alert,
                   MessageBoxButtons.OK
                   , MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                return;
            }
            bool isFaceDevice;
            string defaultFilter;
            var defaultFolder = string.Empty;
            GetDeviceUpdateFileDialogItems(out defaultFilter, out isFaceDevice, out defaultFolder);

            var currentActivationRow = _CurrentRowId;
            var firmwareFileVersion = txtUpdateFileVersion.Text.Trim();
            var currMultiServiceId = Convert.ToInt32(cmbServicesList.SelectedValue);
            // The dialog receives the edited row's Id (0 when new), the current version text and
            // the service Id (0 when none is chosen).
            var frmSelectedClock = new FrmSelectedClock(currentActivationRow, firmwareFileVersion, currMultiServiceId);
            frmSelectedClock.HardwareType = _SelectedDBHardwareType;
            // The type Id is shifted down by one to the enum value, so a type with Id 3 becomes
            // HardwareTypesName value 2.
            frmSelectedClock.HardwareTypeName = (HardwareTypesName)(int.Parse(cmbHardwareType.SelectedValue.ToString()) - 1);
            frmSelectedClock.ShowDialog();
            if (_selectedClock != null)
            {
                // The previous list is emptied before it is replaced by the dialog's list.
                _selectedClock.Clear();
            }
            _selectedClock = frmSelectedClock.SelectedClocks;
            // The serials are trimmed here, matching LoadSelectedHardware.
            _selectedClockSerials = frmSelectedClock.SelectedClocks?.Select(n => n.HardwareSerialNumber.Trim()).ToList();
            txtSelectedDeviceCount.Text = _selectedClock.Count.ToString();
            frmSelectedClock.Dispose();
            frmSelectedClock = null;
        }

        private void cmbHardwareType_SelectedValueChanged(object sender, EventArgs e)
        {
            // A new type starts with empty fields but keeps its own selection.
            Clearitems(false);
        }

        private void cmbServicesList_SelectedValueChanged(object sender, EventArgs e)
        {
            // Marks the type as multi-file. IsExistHardware then allows a repeat of this type, and
            // the overlap checks go on to compare times.
            cmbHardwareType.Tag = "True";
        }

        /// <summary>
        /// Choosing a type loads its firmware file straight away; clearing the selection (index -1)
        /// skips that.
        /// </summary>
        private void cmbHardwareType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbHardwareType.SelectedIndex < 0)
            {
                return;
            }
            GetFirmwareFile();
        }

        #endregion Events
    }


}
