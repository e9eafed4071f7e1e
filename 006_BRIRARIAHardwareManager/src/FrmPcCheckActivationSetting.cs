/*
 * Edits a day-of-week bitmask and the official-holiday list it can depend on. The constructor
 * stores the incoming mask, Load turns it into checkboxes and binds the holidays to the grid, and
 * btnReturn rebuilds the mask from the checkboxes before closing with OK. The settings panel fills
 * the form and hides the holiday editor until btnOfficialHolidaySetting hides the panel. In the
 * editor, _formMode is shared by the button handlers, SetMode and btnSave_Click, so a handler must
 * set it before calling SetMode. The grid is read and refreshed through the DALUtils context,
 * while manual add, edit and delete go through the EntityContextModel context.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.HardwareManager.DataProviderServiceClient;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Utils;
using static BRIRARIA.Utils.Common;
using OfficialHoliday = BRIRARIA.DataAccessLayer.Hardware.OfficialHoliday;
using EfOfficialHoliday = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.OfficialHoliday;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmPcCheckActivationSetting : Form
    {
        #region Fields
        /// <summary>
        /// Set by the Add, Edit and Delete handlers before SetMode runs. btnSave_Click reads it to
        /// choose between insert and update, and SetDefault reads it to choose between leaving the
        /// editor and ending an edit. SetMode turns View into Default.
        /// </summary>
        FormMode _formMode;
        #endregion

        /// <summary>
        /// A PcCheckActiveDays bitmask, read by the caller after the form closes with OK. A
        /// negative value makes SetPcCheckActivateStatus leave the checkboxes as the designer set
        /// them.
        /// </summary>
        public int PcCheckActivationDays { get; set; } = -1;

        #region Ctors
        /// <summary>
        /// The mask is only stored here; it is decoded in Load, after the controls exist.
        /// </summary>
        public FrmPcCheckActivationSetting(int pcCheckActivationDays)
        {
            InitializeComponent();
            PcCheckActivationDays = pcCheckActivationDays;
        }
        #endregion

        #region Methods
        /// <summary>
        /// نمایش تعطیلات رسمی
        /// </summary>
        void FillOfficalHolidays()
        {
            // ToList materialises the rows before the context is disposed, so the grid binds to a
            // plain list rather than to a query on a closed context.
            using (var brirariaDb = DALUtils.CreateNewEOSDB())
            {
                var officalHolidays =
                    brirariaDb.OfficialHolidays.OrderBy(item => item.Date).ToList();

                bindingSource1.DataSource = officalHolidays;
            }
        }

        /// <summary>
        /// فعال-غیرفعال کردن کنترل های فرم
        /// </summary>
        void SetMode()
        {
            // Edit and Delete are disabled in every mode; only bindingSource1_PositionChanged
            // turns them back on, once a row is current.
            btnAdd.Enabled = false;
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;

            switch (_formMode)
            {
                case FormMode.Add:
                    groupBoxItems.Enabled = true;
                    btnSave.Enabled = true;
                    // Clears the values that PositionChanged copied from the selected row, so they
                    // are not carried into a new record.
                    Clearitems();
                    mskDate.Focus();
                    break;
                case FormMode.Edit:
                    btnSave.Enabled = true;
                    groupBoxItems.Enabled = true;
                    mskDate.Focus();
                    break;
                case FormMode.Delete:
                    btnSave.Enabled = true;
                    break;
                // View ends by setting the mode to Default, so the next SetDefault call (for
                // example from Cancel) shows the settings panel instead of staying in the editor.
                case FormMode.View:
                    btnAdd.Enabled = true;
                    btnEdit.Enabled = false;
                    btnDelete.Enabled = false;
                    groupBoxItems.Enabled = false;
                    btnSave.Enabled = false;
                    _formMode = FormMode.Default;
                    Clearitems();
                    break;
            }
        }

        /// <summary>
        /// پاکسازی فیلد های کنترلی
        /// </summary>
        void Clearitems()
        {
            // Resets both editor fields. It is used when starting an add and when returning to
            // View.
            txtDescription.Text = String.Empty;
            mskDate.Clear();
        }

        /// <summary>
        /// افزودن آیتم جدید
        /// </summary>
        private bool AddNewItem(EfOfficialHoliday officialHoliday)
        {
            // Success means the entity's Id is above zero after SaveChanges. Any exception is
            // shown as a message and returns false, so btnSave_Click neither reloads the grid nor
            // leaves the current mode.
            try
            {
                using (var db = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    db.OfficialHolidays.AddObject(officialHoliday);
                    db.SaveChanges();

                    return officialHoliday.Id > 0;
                }
            }
            catch (System.Exception exc)
            {
                PelriLio.MessageBox.Show(exc.Message, false);
                return false;
            }
        }

        /// <summary>
        /// ویرایش آیتم انتخاب شده
        /// </summary>
        private bool EditItem(EfOfficialHoliday officialHoliday)
        {
            try
            {
                using (var db = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    // The row is looked up again by Id in this fresh context. Its three fields are
                    // then copied onto the tracked entity, so SaveChanges writes an update rather
                    // than an insert.
                    var oldOfficialHoliday = db.OfficialHolidays.FirstOrDefault(item => item.Id == officialHoliday.Id);

                    // The row may have been deleted since the grid was loaded; returning false
                    // keeps the editor open.
                    if (oldOfficialHoliday == null)
                        return false;

                    oldOfficialHoliday.Date = officialHoliday.Date;
                    oldOfficialHoliday.Description = officialHoliday.Description;
                    oldOfficialHoliday.AddedManual = officialHoliday.AddedManual;

                    db.SaveChanges();

                    return officialHoliday.Id > 0;
                }
            }
            catch (System.Exception exc)
            {
                PelriLio.MessageBox.Show(exc.Message, false);
                return false;
            }
        }

        /// <summary>
        /// حذف آیتم انتخاب شده
        /// </summary>
        void DeleteItem()
        {
            try
            {
                // The grid items are the DAL OfficialHoliday type bound by FillOfficalHolidays.
                // Only the Id is used, to find the matching row in the EF context.
                var currentItem = (OfficialHoliday)bindingSource1.CurrencyManager.Current;

                if (currentItem == null)
                    return;

                using (var db = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    var department = db.OfficialHolidays.FirstOrDefault(item => item.Id == currentItem.Id);

                    db.DeleteObject(department);

                    db.SaveChanges();
                }
            }
            catch (System.Exception exc)
            {
                // Errors are shown and swallowed; btnDelete_Click reloads the grid and returns to
                // View either way.
                PelriLio.MessageBox.Show(exc.Message, false);
            }
        }
        #endregion

        #region Events
        private void FrmPcCheckActivationSetting_Load(object sender, EventArgs e)
        {
            // Docking the panel to fill the form covers the holiday editor until
            // btnOfficialHolidaySetting hides it.
            pnlPcCheckSetting.Dock = DockStyle.Fill;
            SetPcCheckActivateStatus();
            FillOfficalHolidays();
        }

        void SetPcCheckActivateStatus()
        {
            // Each checkbox is checked when its flag bit is set in the mask. For example, Saturday
            // | Friday checks only chkSaturday and chkFriday.
            var pcCheckActiveDays = (PcCheckActiveDays)PcCheckActivationDays;

            if (pcCheckActiveDays < 0)
                return;

            chkSaturday.Checked = ((PcCheckActiveDays.Saturday & pcCheckActiveDays) == PcCheckActiveDays.Saturday);
            chkSunday.Checked = ((PcCheckActiveDays.Sunday & pcCheckActiveDays) == PcCheckActiveDays.Sunday);
            chkMonday.Checked = ((PcCheckActiveDays.Monday & pcCheckActiveDays) == PcCheckActiveDays.Monday);
            chkTuesday.Checked = ((PcCheckActiveDays.Tuesday & pcCheckActiveDays) == PcCheckActiveDays.Tuesday);
            chkWednesday.Checked = ((PcCheckActiveDays.Wednesday & pcCheckActiveDays) == PcCheckActiveDays.Wednesday);
            chkThursday.Checked = ((PcCheckActiveDays.Thursday & pcCheckActiveDays) == PcCheckActiveDays.Thursday);
            chkFriday.Checked = ((PcCheckActiveDays.Friday & pcCheckActiveDays) == PcCheckActiveDays.Friday);
            chkofficialholidays.Checked = ((PcCheckActiveDays.OfficialHolidays & pcCheckActiveDays) == PcCheckActiveDays.OfficialHolidays);
        }

        private void RefreshOfficalHolidays()
        {
            // A null result means the service call failed and OfficialHolidays has already shown
            // the error, so the stored holidays are left as they are.
            var calDays = OfficialHolidays(EtsTimeAttendanceExport.EtsTimeAttendanceServiceReference.CalendarType.TA);

            if (calDays == null) return;

            using (var brirariaDb = DALUtils.CreateNewEOSDB())
            {
                // The connection is opened here so that the delete and the inserts share one
                // transaction; it is closed again when the save ends.
                try
                {
                    brirariaDb.Connection.Open();
                }
                catch (Exception exc)
                {
                    PelriLio.MessageBox.Show(exc.Message, false);
                    return;
                }
                var transaction = brirariaDb.Connection.BeginTransaction();
                brirariaDb.Transaction = transaction;

                // Runs inside the transaction, so a failed save also restores the records deleted
                // here.
                brirariaDb.DeleteOfficalHolidaysAutoAddedRecord();

                foreach (var item in calDays)
                {
                    // AddedManual false marks rows that come from the service; rows saved from the
                    // form's own fields set it to true.
                    var offHolidayNew = new OfficialHoliday
                    {
                        AddedManual = false,
                        Date = item.Date,
                        Description = item.Description
                    };
                    brirariaDb.OfficialHolidays.InsertOnSubmit(offHolidayNew);
                }
                // Up to five attempts, one second apart, on the UI thread. After the fifth failure
                // the delete and inserts are rolled back together and the last error is shown.
                Exception lastError = null;
                for (int tryCounter = 0; tryCounter < 5; tryCounter++ )
                {
                    try
                    {
                        
                        brirariaDb.SubmitChanges();
                        // Commit runs only after SubmitChanges succeeds, and return skips the
                        // failure path below.
                        transaction.Commit();
                        brirariaDb.Connection.Close();
                        return;
                    }
                    catch (Exception exc)
                    {
                        lastError = exc;
                        System.Threading.Thread.Sleep(1000);
                    }
                    
                }
                transaction.Dispose();
                brirariaDb.Connection.Close();
                // lastError is never null here, because the loop only falls through after five
                // caught exceptions.
                PelriLio.MessageBox.Show(lastError.Message, false);
            }
        }
        /// <summary>
        /// Returns the day details for the year of the current date, or null after showing a
        /// message on any failure.
        /// </summary>
        private static CalendarDayTypeDetail[] OfficialHolidays(EtsTimeAttendanceExport.EtsTimeAttendanceServiceReference.CalendarType calendarType)
        {
            try
            {
                using (var brirariaServiceClient = new DataProviderServiceClient.DataProviderServiceClient())
                {
                    // The year is the first four characters of the formatted date, which the
                    // yyyy_MM_dd format puts first.
                    var currentYear = DateTimeUtils.ToPersianDateString(DateTime.Now, PersianDateFormat.yyyy_MM_dd).Substring(0, 4);
                    return brirariaServiceClient.GetAllCalendarDayTypeDetails(int.Parse(currentYear), calendarType);
                }
            }
            catch (Exception exc)
            {
                PelriLio.MessageBox.Show(AppResources.ConfirmDeleteStr + Environment.NewLine + exc.Message, AppResources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
            }

            return null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            _formMode = FormMode.Add;
            SetMode();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // With an empty grid there is no current row to copy into the editor.
            if (bindingSource1.Count == 0)
                return;

            var currentItem = (OfficialHoliday)bindingSource1.CurrencyManager.Current;

            if (currentItem == null)
                return;

            // The copy does not carry the Id; btnSave_Click reads it again from the current row
            // when saving.
            var officialHoliday = new OfficialHoliday
            {
                Date = currentItem.Date,
                AddedManual = true,
                Description = currentItem.Description,
            };

            mskDate.Text = officialHoliday.DateShamsi;
            txtDescription.Text = officialHoliday.Description;

            _formMode = FormMode.Edit;
            SetMode();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (bindingSource1.Count == 0)
                return;

            // Answering No only returns the editor to View; nothing is deleted.
            if (PelriLio.MessageBox.Show(AppResources.ConfirmDeleteStr, AppResources.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2,
                AppUtils.MessageBoxOption) == DialogResult.No)
            {
                _formMode = FormMode.View;
                SetMode();
                return;
            }

            DeleteItem();
            FillOfficalHolidays();

            _formMode = FormMode.View;
            SetMode();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // MaskFull requires every mask position to be filled, so a partly typed date is
            // rejected before PersianToDateTime parses it.
            if (!mskDate.MaskFull)
            {
                PelriLio.MessageBox.Show(AppResources.EnterDateCorrectly, AppResources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption);
                if (mskDate.Enabled) mskDate.Focus();
                return;
            }

            // A description of only spaces passes this check and is stored trimmed to an empty
            // string.
            if (string.IsNullOrEmpty(txtDescription.Text))
            {
                PelriLio.MessageBox.Show(AppResources.EnterDescriptionCorrectly, AppResources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption);
                if (txtDescription.Enabled) txtDescription.Focus();
                return;
            }

            // Every save sets AddedManual true, including edits of rows the service added.
            var officialHoliday = new EfOfficialHoliday
             {
                 AddedManual = true,
                 Date = mskDate.Text.PersianToDateTime(),
                 Description = txtDescription.Text.Trim(),
             };

            bool saveResult = false;

            switch (_formMode)
            {
                case FormMode.Add:
                    saveResult = AddNewItem(officialHoliday);
                    break;
                case FormMode.Edit:
                    // The row that gets updated is whichever row is current when Save is pressed.
                    // Moving the selection also rewrites the editor fields through
                    // PositionChanged.
                    var currentItem = (OfficialHoliday)bindingSource1.CurrencyManager.Current;
                    officialHoliday.Id = currentItem.Id;
                    saveResult = EditItem(officialHoliday);
                    break;
                case FormMode.Delete:
                    break;
            }
            // On failure the mode and the typed values stay as they are, so the user can correct
            // them and press Save again.
            if (saveResult)
            {
                FillOfficalHolidays();
                SetDefault();
            }
        }

        /// <summary>
        /// Copies the current row into the editor fields and enables Edit and Delete. It runs while
        /// the editor group is disabled too, so the fields act as a read-only preview.
        /// </summary>
        private void bindingSource1_PositionChanged(object sender, EventArgs e)
        {
            if (bindingSource1.Count == 0)
                return;

            var currentItem = (OfficialHoliday)bindingSource1.CurrencyManager.Current;
            if (currentItem == null)
                return;

            mskDate.Text = currentItem.Date.ToPersianDateString();
            txtDescription.Text = currentItem.Description;
            
            btnEdit.Enabled = true;
            btnDelete.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SetDefault();

        }
        /// <summary>
        /// Two steps: while adding or editing it returns to View, which leaves the mode at Default.
        /// From Default it shows the settings panel again. So Cancel pressed during an edit needs a
        /// second press to leave the holiday list.
        /// </summary>
        void SetDefault()
        {
            if (_formMode == FormMode.Default)
            {
                pnlPcCheckSetting.Visible = true;
                _formMode = FormMode.Default;
                return;
            }

            _formMode = FormMode.View;
            SetMode();
        }
        /// <summary>
        /// Reloads the grid even when the refresh failed, so it shows what is actually stored.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshOfficalHolidays();
            FillOfficalHolidays();
        }

        private void btnOfficialHolidaySetting_Click(object sender, EventArgs e)
        {
            // Hiding the docked panel reveals the holiday grid and editor underneath.
            pnlPcCheckSetting.Visible = false;           
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            // The mask must be stored before DialogResult is set, because setting it closes the
            // form when it is shown modally and the caller then reads PcCheckActivationDays.
            PcCheckActivationDays = (int)GetPchCheckActiveDays();
            DialogResult = DialogResult.OK;
        }

        private void chkofficialholidays_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when SetPcCheckActivateStatus sets Checked during Load, so the button's
            // state matches the incoming mask.
            btnOfficialHolidaySetting.Enabled = chkofficialholidays.Checked;
        }

        private PcCheckActiveDays GetPchCheckActiveDays()
        {
            // The inverse of SetPcCheckActivateStatus: each checked box adds its flag with OR.
            // With all boxes unchecked the result is 0.
            var pcCheckActiveDays = (PcCheckActiveDays)
                                    ((chkSaturday.Checked ? (int)PcCheckActiveDays.Saturday : 0) |
                                     (chkSunday.Checked ? (int)PcCheckActiveDays.Sunday : 0) |
                                     (chkMonday.Checked ? (int)PcCheckActiveDays.Monday : 0) |
                                     (chkTuesday.Checked ? (int)PcCheckActiveDays.Tuesday : 0) |
                                     (chkWednesday.Checked ? (int)PcCheckActiveDays.Wednesday : 0) |
                                     (chkThursday.Checked ? (int)PcCheckActiveDays.Thursday : 0) |
                                     (chkFriday.Checked ? (int)PcCheckActiveDays.Friday : 0) |
                                     (chkofficialholidays.Checked ? (int)PcCheckActiveDays.OfficialHolidays : 0));
            return pcCheckActiveDays;
        }
        #endregion
    }
}
