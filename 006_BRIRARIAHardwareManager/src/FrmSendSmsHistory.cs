/*
 * Shows a history of sent SMS messages, joined with the people they concern, and filters it in
 * memory. The constructor builds an empty typed DataTable whose columns give the grid its
 * captions. On Load, both dates are set to today and every history row is read from SQL Server
 * into a clone of that table. Each row's send time is rewritten as Persian-calendar text, and the
 * result is bound to the grid through a BindingSource. LoadSendSmsHistory is the only step that
 * queries the database: Search, the date buttons and Remove Filters only change the BindingSource
 * filter over rows already loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BRIRARIA.Utils;
using BrirariaClocks;
using System.Globalization;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Record;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmSendSmsHistory : Form
    {
        PersianCalendar _persianCalendar;
        /// <summary>
        /// The grid is bound through this so DoSearch can filter rows without a new query; it is
        /// created once and kept across loads.
        /// </summary>
        BindingSource _bindingSource = new BindingSource();
        /// <summary>
        /// Schema template only: its rows stay empty, and LoadSendSmsHistory fills a clone of it.
        /// </summary>
        DataTable _dtSendSmsHistory;
        bool _IsPersionLanguage;
        bool _IsSolarCalendar;
        /// <summary>
        /// Bounds of the date filter; DoSearch uses only their date part.
        /// </summary>
        DateTime _LogStartDateTime;
        DateTime _LogEndDateTime;
        readonly List<int> _hardwares = new List<int>();
        readonly List<int> _hardwareGroups = new List<int>();
        readonly List<int> _UpdateStatus = new List<int>();
        readonly List<int> _hardwareUpdateTypes = new List<int>();

        public FrmSendSmsHistory()
        {
            // InitializeComponent must run first so the grid exists, and _IsPersionLanguage must
            // be set before PrepareShowEventsGridView because AddDatagridColumns reads it for
            // RightToLeft.
            InitializeComponent();
            _persianCalendar = new PersianCalendar();
            _IsSolarCalendar = IsCalendarTypeSolar();
            _IsPersionLanguage = IsLanguageTypePersian();
            PrepareShowEventsGridView();

        }

        bool IsLanguageTypePersian()
        {
            // True when the UI culture's English name contains "persian" in any letter case, e.g.
            // "Persian (Iran)".
            return (System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName.ToLower().Contains("persian"));
        }
        bool IsCalendarTypeSolar()
        {
            // Opens a database connection on each call to read the application settings; a missing
            // settings object falls through to false.
            using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
            {
                LightSetting ls = brirariaDB.GetApplicationSettings();
                if (ls != null)
                    return (ls.DateType == DateType.Solar);
            }
            return false;
        }
        void PrepareShowEventsGridView()
        {
            // Binding the empty table makes the grid generate one column per DataColumn; with none
            // generated, the by-name lookup of "Id" in FormatGridColumns would fail, so it stops
            // here.
            if (!AddDatagridColumns())
                return;
            FormatGridColumns();
        }

        /// <summary>
        /// Captions, sorting and sizing come from the table, and the two key columns are hidden.
        /// Binding the grid again gives it plain columns, so each binding is followed by this.
        /// </summary>
        void FormatGridColumns()
        {
            // Grid column i is matched to table column i. This holds because the grid generates
            // columns in the table's order, and the clone bound later keeps that order. AllCells
            // sizing per column overrides the grid's Fill mode.
            for (int i = 0; i < dgSendSmsHistory.Columns.Count; i++)
            {
                dgSendSmsHistory.Columns[i].HeaderText = _dtSendSmsHistory.Columns[i].Caption;
                dgSendSmsHistory.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                dgSendSmsHistory.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            // Id and SendingTimeMiladi stay in the rows for filtering but are hidden; a column
            // name missing here throws.
            dgSendSmsHistory.Columns["Id"].Visible = false;
            dgSendSmsHistory.Columns["SendingTimeMiladi"].Visible = false;
        }
        bool AddDatagridColumns()
        {
            _dtSendSmsHistory = new DataTable("SendSmsHistory");
            DataColumn column = null;

            column = new DataColumn("Id", Type.GetType("System.Int32")) { Caption = "شناسه" };
            _dtSendSmsHistory.Columns.Add(column);

            column = new DataColumn("PersonCode", Type.GetType("System.Int64")) { Caption = "کد" };
            _dtSendSmsHistory.Columns.Add(column);

            // SendingTime is a string so it can hold the Persian-calendar text shown to the user.
            // SendingTimeMiladi keeps the same moment as a DateTime so date filters compare real
            // dates; only the string one stays visible.
            column = new DataColumn("SendingTime", Type.GetType("System.String")) { Caption = "تاریخ و ساعت ارسال" };
            _dtSendSmsHistory.Columns.Add(column);
            column = new DataColumn("SendingTimeMiladi", Type.GetType("System.DateTime")) { Caption = "تاریخ و ساعت ارسال" };
            _dtSendSmsHistory.Columns.Add(column);

            column = new DataColumn("SendingCount", Type.GetType("System.Int32")) { Caption = "دفعات ارسال" };
            _dtSendSmsHistory.Columns.Add(column);

            column = new DataColumn("Mode", Type.GetType("System.String")) { Caption = "نوع تردد" };
            _dtSendSmsHistory.Columns.Add(column);

            column = new DataColumn("Status", Type.GetType("System.String")) { Caption = "وضعیت ارسال" };
            _dtSendSmsHistory.Columns.Add(column);

            column = new DataColumn("FullName", Type.GetType("System.String")) { Caption = "نام و نام خانوادگی" };
            _dtSendSmsHistory.Columns.Add(column);

            column = new DataColumn("Section", Type.GetType("System.String")) { Caption = "بخش/پایه" };
            _dtSendSmsHistory.Columns.Add(column);

            column = new DataColumn("ParentMobile1", Type.GetType("System.String")) { Caption = "موبایل 1" };
            _dtSendSmsHistory.Columns.Add(column);

            column = new DataColumn("ParentMobile2", Type.GetType("System.String")) { Caption = "موبایل 2" };
            _dtSendSmsHistory.Columns.Add(column);

            column = new DataColumn("ParentMobile3", Type.GetType("System.String")) { Caption = "موبایل 3" };
            _dtSendSmsHistory.Columns.Add(column);

            // Binding the empty schema creates the grid's columns before any data is read, so
            // headings exist even if loading fails.
            dgSendSmsHistory.DataSource = _dtSendSmsHistory;
            dgSendSmsHistory.RightToLeft = _IsPersionLanguage ? RightToLeft.Yes : RightToLeft.No;

            return (dgSendSmsHistory.Columns.Count > 0);
        }
        void FrmShowFirmwareUpdateHistoryFormClosing(object sender, FormClosingEventArgs e)
        {
            // Shown with ShowDialog, the window closes: Mono ends ShowDialog and enables the other
            // windows again only when the dialog closes (.NET also when it is hidden). Shown without
            // it, closing only hides it, so the same instance can be shown again.
            e.Cancel = !Modal;
            this.Visible = false;
        }
        void BtnCloseClick(object sender, EventArgs e)
        {
            // Closing ends ShowDialog on .NET and on Mono (hiding ends it on .NET only).
            Close();
        }
        public int GetActiveCount()
        {
            // The grid is bound through the BindingSource and cannot add rows, so this counts only
            // rows passing the current filter.
            return dgSendSmsHistory.Rows.Count;
        }
        void FrmShowFirmwareUpdateHistoryLoad(object sender, EventArgs e)
        {
            // Order matters: the dates are set first so the later DoSearch filters by them, and
            // the load must bind the BindingSource before DoSearch filters it. On first show only
            // today's sends are listed.
            SetTimeCalandar();
            LoadSendSmsHistory();
            lblRecordCount.Text = DoSearch();
        }
        void SetTimeCalandar()
        {
            try
            { 
                // Both ends of the range start at the current moment; DoSearch uses only their
                // dates, which gives a today-only range.
                DateTime _date = DateTime.Now;    
                btnFromDateTime.Text = Common.GetShamsiDate(_date, false);
                _LogStartDateTime = _date;
                _date = DateTime.Now;
                btnEndDateTime.Text = Common.GetShamsiDate(_date, false);
                _LogEndDateTime = _date;              
            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(ex.Message, false);
            }
        }

        private void LoadSendSmsHistory()
        {
            // The send time is selected twice so one copy can become display text while the other
            // stays a DateTime. Rows come newest first, and the inner join drops history rows
            // whose person code has no match in PersonItems.
            string query = @"
            SELECT 
                SendSmsHistory.Id, 
                SendSmsHistory.PersonCode, 
                SendSmsHistory.SendingTime, 
                SendSmsHistory.SendingTime as SendingTimeMiladi, 
                SendSmsHistory.SendingCount, 
                SendSmsHistory.Status, 
                PersonItems.FirstName + ' ' + PersonItems.LastName as FullName,                
                PersonItems.Section, 
                PersonItems.ParentMobile1, 
                PersonItems.ParentMobile2, 
                PersonItems.ParentMobile3, 
                SendSmsHistory.Mode
            FROM 
                SendSmsHistory 
            INNER JOIN 
                PersonItems 
            ON 
                SendSmsHistory.PersonCode = PersonItems.PersonCode
            ORDER BY 
                SendSmsHistory.SendingTime DESC";

            using (var conn = new SqlConnection(AppUtils.ApplicationConnectionStr))
            using (var cmd = new SqlCommand(query, conn))
            {
                try
                {
                    conn.Open();
                    var adapter = new SqlDataAdapter(cmd);
                    // Filling a clone reuses the schema's column types and captions while leaving
                    // the template empty; the adapter matches result columns to it by name.
                    var table = _dtSendSmsHistory.Clone();
                    adapter.Fill(table);

                    foreach (DataRow row in table.Rows)
                    {
                        // Both time columns come from the same database column, so when
                        // SendingTime is null, SendingTimeMiladi is null too and the cast is
                        // skipped.
                        if (row["SendingTime"] != DBNull.Value)
                        {
                            DateTime miladiDate = (DateTime)row["SendingTimeMiladi"];
                            row["SendingTime"] = ToJalali(miladiDate);
                        }
                    }
                    // Rebinding the grid regenerates plain columns, so FormatGridColumns must run
                    // again right after.
                    _bindingSource.DataSource = table;
                    dgSendSmsHistory.DataSource = _bindingSource;
                    FormatGridColumns();

                    // This is the unfiltered total; Load overwrites it with DoSearch's filtered
                    // count.
                    lblRecordCount.Text = dgSendSmsHistory.RowCount.ToString();

                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Converts through PersianCalendar, pads month and day to two digits and keeps the clock
        /// time, so 21 March 2023 14:05:09 becomes "1402/01/01 14:05:09".
        /// </summary>
        string ToJalali(DateTime date)
        {
            PersianCalendar pc = new PersianCalendar();
            int year = pc.GetYear(date);
            int month = pc.GetMonth(date);
            int day = pc.GetDayOfMonth(date);
            return $"{year}/{month:D2}/{day:D2} {date.ToString("HH:mm:ss")}";
        }

        void SearchButton_Click(object sender, EventArgs e)
        {
            lblRecordCount.Text = DoSearch();
        }
        /// <summary>
        /// Doubles single quotes so the value stays inside the quoted literal of a filter
        /// expression, e.g. O'Neil becomes O''Neil.
        /// </summary>
        static string EscapeFilterValue(string value)
        {
            return value.Replace("'", "''");
        }
        /// <summary>
        /// Reads every criterion and ANDs the non-empty ones into one BindingSource filter. It
        /// returns, as text, the number of rows left; empty inputs add no condition.
        /// </summary>
        string DoSearch()
        {
            try
            {
                string fullName = txtFullName.Text?.Trim();
                string ioType = cmbIoType.Text?.Trim();
                string sendStatus = cmbSendStatus.Text?.Trim();
                string personCode = txtPersonCode.Text?.Trim();
                string section = txtSection.Text?.Trim();
                DateTime? fromDateTime = _LogStartDateTime;
                DateTime? toDateTime = _LogEndDateTime;

                var filters = new List<string>(); 

                if (!string.IsNullOrEmpty(fullName))
                {
                    fullName = EscapeFilterValue(fullName);
                    // Each text filter is a contains-match tried three ways: as typed, with the
                    // Persian yeh swapped for the Arabic yeh, and with the Persian kaf swapped for
                    // the Arabic kaf. This lets text stored with either letter form match, though
                    // each alternative swaps only one of the two letters.
                    filters.Add($"(FullName LIKE '%{fullName}%' OR FullName LIKE '%{fullName.Replace("ی", "ي")}%' OR FullName LIKE '%{fullName.Replace("ک", "ك")}%')");
                }

                if (!string.IsNullOrEmpty(ioType))
                {
                    ioType = EscapeFilterValue(ioType);
                    filters.Add($"(Mode LIKE '%{ioType}%' OR Mode LIKE '%{ioType.Replace("ی", "ي")}%' OR Mode LIKE '%{ioType.Replace("ک", "ك")}%')");
                }

                if (!string.IsNullOrEmpty(sendStatus))
                {
                    sendStatus = EscapeFilterValue(sendStatus);
                    filters.Add($"(Status LIKE '%{sendStatus}%' OR Status LIKE '%{sendStatus.Replace("ی", "ي")}%' OR Status LIKE '%{sendStatus.Replace("ک", "ك")}%')");
                }

                if (!string.IsNullOrEmpty(section))
                {
                    section = EscapeFilterValue(section);
                    filters.Add($"(Section LIKE '%{section}%' OR Section LIKE '%{section.Replace("ی", "ي")}%' OR Section LIKE '%{section.Replace("ک", "ك")}%')");
                }

                if (!string.IsNullOrEmpty(personCode))
                    filters.Add($"PersonCode = '{EscapeFilterValue(personCode)}'");

                // Dates are widened to whole days. For example, from 2024-05-01 10:30 to
                // 2024-05-03 08:00 gives SendingTimeMiladi >= '2024/05/01 00:00:00' AND <=
                // '2024/05/03 23:59:00'.
                if (fromDateTime.HasValue && toDateTime.HasValue)
                {
                    filters.Add($"SendingTimeMiladi >= '{fromDateTime.Value:yyyy/MM/dd 00:00:00}' AND SendingTimeMiladi <= '{toDateTime.Value:yyyy/MM/dd 23:59:00}'");
                }
                else if (fromDateTime.HasValue)
                {
                    filters.Add($"SendingTime >= '{fromDateTime.Value:yyyy/MM/dd 00:00:00}'");
                }
                else if (toDateTime.HasValue)
                {
                    filters.Add($"SendingTime <= '{toDateTime.Value:yyyy/MM/dd 23:59:00}'");
                }
                // With no conditions, RemoveFilter shows every loaded row; Count then gives the
                // rows visible through the BindingSource.
                if (filters.Count > 0)
                    _bindingSource.Filter = string.Join(" AND ", filters);
                else
                    _bindingSource.RemoveFilter();
                var result = this._bindingSource.Count;

                return result.ToString();
            }
            catch (Exception ex)
            {
                // An expression that fails to parse or evaluate lands here, and the caller's label
                // shows "0".
                PelriLio.MessageBox.Show(ex.Message, false);
            }
            return "0";
        }
        /// <summary>
        /// Shared by both date buttons. The picker opens at the current time, not at the date
        /// chosen before.
        /// </summary>
        void btnFromDateTime_Click(object sender, EventArgs e)
        {
            FrmDateTime dt = new FrmDateTime(false) { DateTime = System.DateTime.Now };
            if (dt.ShowDialog() == DialogResult.OK)
            {
                dt.BringToFront();
                // Object == compares references, so this is true only when the sender is
                // btnFromDateTime itself; any other sender sets the end date. The new date takes
                // effect at the next search.
                if ((sender as Button).Tag == btnFromDateTime.Tag)
                    _LogStartDateTime = dt.DateTime;
                else
                    _LogEndDateTime = dt.DateTime;
                (sender as Button).Text = AppUtils.FormatDateTime(dt.DateTime, false, false);
            }
        }
        void btnRemoveFilters_Click(object sender, EventArgs e)
        {
            // Dates are reset to today rather than to no limit, so after clearing, DoSearch still
            // restricts the grid to today's sends.
            _bindingSource?.RemoveFilter();
            SetTimeCalandar();
            // With DropDownList combos, SelectedIndex -1 leaves Text empty, which DoSearch treats
            // as no condition.
            cmbSendStatus.SelectedIndex = -1;
            cmbIoType.SelectedIndex = -1;
            txtPersonCode.Text = string.Empty;
            txtFullName.Text = string.Empty;
            txtSection.Text = string.Empty;
            lblRecordCount.Text = DoSearch();
        }
        /// <summary>
        /// Keys left unhandled reach the box: digits, backspace and '.' pass, and any other
        /// character is dropped by setting Handled.
        /// </summary>
        void txtPersonCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                return;
            }

            if (char.IsDigit(e.KeyChar) || e.KeyChar == '.')
            {
                if (e.KeyChar == '.')
                {
                    // Check if the TextBox already contains a period
                    if (txtPersonCode.Text.Contains("."))
                    {
                        e.Handled = true; // Only one period allowed
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                e.Handled = true; // Ignore all other characters
            }
        }

    }
}
