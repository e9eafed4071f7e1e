/*
 * Shows every device of the clientele view joined with its send-card history in a filterable grid,
 * and lets the user connect to selected devices and push card batches to the clientele web service
 * and to the devices. The constructor builds the grid's columns; Load sets the date bounds, runs
 * the history query (which rebinds the grid through _bindingSource and caches _ClienteleSetting),
 * counts the rows, then opens _brirariaDb and creates _hardwareList. A connect or disconnect click
 * adds the device to _hardwareList, and the send buttons walk only that list. Each send fetches
 * the card balance and burnt cards, removes burnt cards from the device, then generates or reuses
 * a card batch, registers it with the web service, writes it to the device and records the
 * history. Every step runs on the UI thread, so the label is repainted by hand and pauses block
 * the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware.Record;
using BRIRARIA.DataAccessLayer.Hardware;
using PelriLio;
using BRIRARIA.Utils;
using BrirariaClocks;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Globalization;
using WebserviceHelper;
using BRIRARIA.DataAccessLayer.Hardware;
using System.Threading.Tasks;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmShowClienteleSendCardHistory : Form
    {
        #region F i e l d s 

        /// <summary>
        /// Loaded once, from the first history row that carries a HardwareGroupId, and reused by
        /// every send for the provider address, the card count limit and the card value range.
        /// </summary>
        private ClienteleSetting _ClienteleSetting;
        /// <summary>
        /// Opened in Load and kept for the form's lifetime; connecting, sending and the person
        /// lookup all go through this one context.
        /// </summary>
        private EOSDB _brirariaDb;

        private readonly List<int> _hardwares = new List<int>();
        private readonly List<int> _hardwareGroups = new List<int>();
        private readonly List<int> _UpdateStatus = new List<int>();
        private readonly List<int> _hardwareUpdateTypes = new List<int>();
        /// <summary>
        /// One entry per hardware id, added by CreateHardware the first time a connect or
        /// disconnect click reaches that device, whether or not the connection then works;
        /// SendCardToClienteleSystems iterates only this list.
        /// </summary>
        private List<HardwareConnection> _hardwareList;


        /// <summary>
        /// Sits between the grid and the loaded DataTable; DoSearch writes its Filter in DataView
        /// row-filter syntax and reads its Count for the record label.
        /// </summary>
        private BindingSource _bindingSource = new BindingSource();
        /// <summary>
        /// Images for the unbound "Selected" column; SetRowValueByHardwareId swaps them by
        /// connection state.
        /// </summary>
        private Image imgConnected = global::BRIRARIA.HardwareManager.Properties.Resources.Connect;
        private Image imgDisconnected = global::BRIRARIA.HardwareManager.Properties.Resources.Disconnect;
        private PersianCalendar _persianCalendar;
        /// <summary>
        /// Cleared by the loader as soon as one row has a non-null IsSentManual, meaning real
        /// history exists; while it stays true DoSearch adds no date condition. A reload does not
        /// set it back to true.
        /// </summary>
        private bool _historyIsEmpty = true;
        /// <summary>
        /// Built by AddDatagridColumns as a schema with captions; once Load rebinds the grid to the
        /// query result, FormatSendCardGrid still reads header captions from this table by column
        /// name.
        /// </summary>
        private DataTable _dtSendCardToDevice;

        /// <summary>
        /// Read by AddDatagridColumns to choose the grid's reading direction.
        /// </summary>
        private bool _IsPersionLanguage;
        private bool _IsSolarCalendar;

        /// <summary>
        /// Bounds for the date filter in DoSearch; only their date part counts, because the filter
        /// formats the start as 00:00:00 and the end as 23:59:00 of its day.
        /// </summary>
        private DateTime _LogStartDateTime;
        private DateTime _LogEndDateTime;


        #endregion F i e l d s 

        #region C o n s t r u c t o r 
        /// <summary>
        /// Builds the grid columns before the form loads; the history data itself is fetched in the
        /// Load handler.
        /// </summary>
        public FrmShowClienteleSendCardHistory()
        {
            InitializeComponent();
            _persianCalendar = new PersianCalendar();

            // Reads the application settings from the database; true only when the stored DateType
            // is ShamsiDate.
            _IsSolarCalendar = IsCalendarTypeSolar();
            _IsPersionLanguage = IsLanguageTypePersian();

            // Must follow the culture check, because AddDatagridColumns reads _IsPersionLanguage
            // when it sets the grid direction.
            PrepareShowEventsGridView();
        }


        /// <summary>
        /// Fetches the clientele setting only while none is cached, so the first group id it
        /// receives decides the setting for the whole form. On any exception the field stays null
        /// and the next call tries again.
        /// </summary>
        void GetClienteleSettingForSendCard(int hardwareGroupId)
        {
            try
            {
                if (_ClienteleSetting != null)
                {
                    return;
                }
                // A short-lived context is opened here, separate from _brirariaDb, which does not
                // exist yet when the loader first calls this from Load.
                using (EOSDB brirariaDb = new EOSDB(AppUtils.ApplicationConnectionStr, false))
                {
                    _ClienteleSetting = (brirariaDb as EOSDB).GetClienteleSettingByGroupId(hardwareGroupId);
                }
            }
            catch (Exception ex)
            {


            }

        }


        /// <summary>
        /// Case-insensitive substring test on the UI culture's English name, e.g. "Persian (Iran)"
        /// gives true and "English (United States)" false.
        /// </summary>
        bool IsLanguageTypePersian()
        {
            return (System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName.ToLower().Contains("persian"));
        }
        /// <summary>
        /// Opens a short-lived context; the `as` cast yields null when the settings are missing or
        /// of another type, and the result then stays false.
        /// </summary>
        bool IsCalendarTypeSolar()
        {
            bool isSolarCalendar = false;

            using (EOSDB brirariaDb = DALUtils.CreateNewEOSDB(false))
            {
                LightSetting lightSetting = ((brirariaDb as EOSDB).GetApplicationSettings() as LightSetting);
                if (lightSetting != null)
                {
                    isSolarCalendar = lightSetting.DateType == BrirariaClocks.DateType.ShamsiDate;
                }

            }
            return isSolarCalendar;
        }
        /// <summary>
        /// Hides ids, the raw SentDateTime (its formatted copy SentDateTimeSh stays visible),
        /// Connected and StatusMessage; the last two hold per-row state written by the connect and
        /// send handlers.
        /// </summary>
        private void PrepareShowEventsGridView()
        {
            if (!AddDatagridColumns())
                return;

            dgSendCardToDeviceHistory.Columns["Id"].Visible = false;
            dgSendCardToDeviceHistory.Columns["SentDateTime"].Visible = false;
            dgSendCardToDeviceHistory.Columns["HardwareId"].Visible = false;
            dgSendCardToDeviceHistory.Columns["Connected"].Visible = false;
            dgSendCardToDeviceHistory.Columns["StatusMessage"].Visible = false;
            dgSendCardToDeviceHistory.Columns["HardwareGroupId"].Visible = false;
        }
        /// <summary>
        /// Creates an empty typed table whose thirteen column names match the thirteen names the
        /// history query returns, binds it so the grid generates matching columns, then inserts the
        /// unbound image column "Selected" at index 0. Returns true when the grid ended up with any
        /// column.
        /// </summary>
        bool AddDatagridColumns()
        {
            _dtSendCardToDevice = new DataTable("ClienteleSentCardsHistory");


            DataColumn dataColumn = null;

            // Each Caption is the Persian header text; FormatSendCardGrid copies it into
            // HeaderText by matching the column name, so a name here must equal the query's alias
            // to get its header.
            dataColumn = new DataColumn("Id", System.Type.GetType("System.Int64"));
            dataColumn.Caption = "شناسه";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("HardwareGroupName", System.Type.GetType("System.String"));
            dataColumn.Caption = "نام گروه";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("HardwareName", System.Type.GetType("System.String"));
            dataColumn.Caption = "نام دستگاه";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("BatchNumber", System.Type.GetType("System.Int32"));
            dataColumn.Caption = "شماره بسته";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("HardwareGroupId", System.Type.GetType("System.Int32"));
            dataColumn.Caption = "شناسه گروه";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("SentDateTime", System.Type.GetType("System.String"));
            dataColumn.Caption = "تاریخ و ساعت ارسال";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("SentDateTimeSh", System.Type.GetType("System.String"));
            dataColumn.Caption = "تاریخ و ساعت ارسال";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("IsSentManual", System.Type.GetType("System.String"));
            dataColumn.Caption = "روش ارسال";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("SentToApiResult", System.Type.GetType("System.String"));
            dataColumn.Caption = "وضعیت ارسال به ارباب رجوع";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("SentToDeviceResult", System.Type.GetType("System.String"));
            dataColumn.Caption = "وضعیت ارسال به دستگاه";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("HardwareId", System.Type.GetType("System.Int32"));
            dataColumn.Caption = "شناسه دستگاه";
            _dtSendCardToDevice.Columns.Add(dataColumn);
            // Connected and StatusMessage have no stored data: the query returns the constants 0
            // and '' for them and the connect and send handlers fill the cells.
            dataColumn = new DataColumn("Connected", System.Type.GetType("System.Boolean"));
            dataColumn.Caption = string.Empty;
            _dtSendCardToDevice.Columns.Add(dataColumn);
            dataColumn = new DataColumn("StatusMessage", System.Type.GetType("System.String"));
            dataColumn.Caption = string.Empty;
            _dtSendCardToDevice.Columns.Add(dataColumn);

            dgSendCardToDeviceHistory.DataSource = _dtSendCardToDevice;
            // Not part of the data table, so it survives rebinding as an unbound column; every row
            // starts with the disconnected image.
            System.Windows.Forms.DataGridViewImageColumn imageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            imageColumn.Name = "Selected";
            imageColumn.HeaderText = "";
            imageColumn.ImageLayout = DataGridViewImageCellLayout.Normal;
            imageColumn.Width = 30;
            imageColumn.Image = imgDisconnected;
            dgSendCardToDeviceHistory.Columns.Insert(0, imageColumn);



            // A Persian UI culture lays the grid out right to left.
            dgSendCardToDeviceHistory.RightToLeft = _IsPersionLanguage ? RightToLeft.Yes : RightToLeft.No;

            return dgSendCardToDeviceHistory.Columns.Count > 0;
        }
        /// <summary>
        /// Runs after each reload: centers all cells and headers, copies captions from
        /// _dtSendCardToDevice, gives group name, batch number and date fixed widths of 120, 50 and
        /// 150 pixels, lets HardwareName fill the remaining width, and sizes every other column to
        /// its contents.
        /// </summary>
        private void FormatSendCardGrid()
        {
            foreach (DataGridViewColumn column in dgSendCardToDeviceHistory.Columns)
            {
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // set headerText columns
                if (_dtSendCardToDevice.Columns.Contains(column.Name))
                {
                    column.HeaderText = _dtSendCardToDevice.Columns[column.Name].Caption;
                }

                switch (column.Name)
                {
                    case ("HardwareGroupName"):
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.Width = 120;
                        }
                        break;

                    case ("BatchNumber"):
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.Width = 50;
                        }
                        break;

                    case ("HardwareName"):
                    {
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        column.Width = 180;
                        
                        break;
                    }

                    case ("SentDateTimeSh"):
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.Width = 150;
                        }
                        break;

                    default:
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        }
                        break;
                }
            }
        }



        #endregion C o n s t r u c t o r 

        #region M e t h o d s

        private void FrmShowFirmwareUpdateHistoryFormClosing(object sender, FormClosingEventArgs e)
        {
            // Shown with ShowDialog, the window closes: Mono ends ShowDialog and enables the other
            // windows again only when the dialog closes (.NET also when it is hidden). Shown without
            // it, closing only hides it, so the same instance can be shown again.
            e.Cancel = !Modal;
            Visible = false;
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            // Closing ends ShowDialog on .NET and on Mono (hiding ends it on .NET only).
            Close();
        }

        /// <summary>
        /// Counts the grid's rows; after DoSearch these are only the rows that pass the
        /// BindingSource filter.
        /// </summary>
        public int GetActiveCount()
        {
            return dgSendCardToDeviceHistory.Rows.Count;
        }

        #endregion M e t h o d s

        #region EventsHandling

        /// <summary>
        /// Order matters: the date bounds are set first, then the query rebinds the grid and may
        /// cache _ClienteleSetting, then a search without the date term fills the record label. The
        /// database context and connection list are created last.
        /// </summary>
        private void FrmShowFirmwareUpdateHistoryLoad(object sender, EventArgs e)
        {
            SetTimeCalandar();
            LoadSendCardToClienteSystemHistory();

            // Both combo boxes start empty and the name box blank, so this first search normally
            // removes any filter and reports the full row count.
            lblRecordCount.Text = DoSearch(false);

            _brirariaDb = new EOSDB(AppUtils.ApplicationConnectionStr, false);
            _hardwareList = new List<HardwareConnection>();

        }
        /// <summary>
        /// Resets both bounds to the current moment and shows today's Shamsi date on both buttons,
        /// so a date search straight after this covers today only. Errors are shown in a message
        /// box.
        /// </summary>
        private void SetTimeCalandar()
        {
            try
            {

                DateTime dtNow = DateTime.Now;
                btnFromDateTime.Text = Common.GetShamsiDate(dtNow, false);
                _LogStartDateTime = dtNow;

                dtNow = DateTime.Now;
                btnEndDateTime.Text = Common.GetShamsiDate(dtNow, false);
                _LogEndDateTime = dtNow;
            }
            catch (Exception ex) { PelriLio.MessageBox.Show(ex.Message, false); }

        }

        /// <summary>
        /// Reloads the grid from the database. The RIGHT OUTER JOIN keeps every device of
        /// vwClienteleDevices, so a device with no history appears once with null history fields,
        /// while a device with several history rows appears once per row; rows are ordered by send
        /// time, newest first.
        /// </summary>
        private void LoadSendCardToClienteSystemHistory()
        {
            // ISNULL turns a missing batch into 0 and a missing result into 0, and LTRIM turns the
            // result into text, so a device without history shows the failure text in both result
            // columns; IsSentManual has no ISNULL and stays null there.
            var query = @"
            SELECT TOP (100) PERCENT dbo.ClienteleSentCardsHistory.Id, ISNULL(dbo.ClienteleSentCardsHistory.BatchNumber, 0) AS BatchNumber, 
            dbo.ClienteleSentCardsHistory.SentDateTime, '' AS SentDateTimeSh, 
                         LTRIM(dbo.ClienteleSentCardsHistory.IsSentManual) AS IsSentManual, 
            LTRIM(ISNULL(dbo.ClienteleSentCardsHistory.SentToApiResult, 0)) AS SentToApiResult, 
                         LTRIM(ISNULL(dbo.ClienteleSentCardsHistory.SentToDeviceResult, 0)) AS SentToDeviceResult, 
            0 AS Connected, '' AS StatusMessage, vwClienteleDevices.HardwareId, vwClienteleDevices.HardwareName, 
            vwClienteleDevices.HardwareGroupId, vwClienteleDevices.HardwareGroupName
            FROM dbo.ClienteleSentCardsHistory RIGHT OUTER JOIN
            dbo.vwClienteleDevices AS vwClienteleDevices ON dbo.ClienteleSentCardsHistory.HardwareId = vwClienteleDevices.HardwareId
            ORDER BY dbo.ClienteleSentCardsHistory.SentDateTime DESC";
            using (SqlConnection connection = new SqlConnection(AppUtils.ApplicationConnectionStr))
            {
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    try
                    {
                        connection.Open();
                        // A new DataTable is filled on every call; its schema comes from the
                        // query, not from _dtSendCardToDevice.
                        SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(command);
                        DataTable dataTable = new DataTable();
                        sqlDataAdapter.Fill(dataTable);

                        foreach (DataRow row in dataTable.Rows)
                        {

                            // Every row with a group id calls this, but only the first call that
                            // succeeds reaches the database, as the setting is then cached.
                            if (row["HardwareGroupId"] != DBNull.Value)
                            {
                                int hardwareGroupId = (int)row["HardwareGroupId"];
                                GetClienteleSettingForSendCard(hardwareGroupId);
                            }
                            if (row["SentDateTime"] != DBNull.Value)
                            {
                                DateTime sentDateTime = (DateTime)row["SentDateTime"];
                                // The readable send time is written into the placeholder column
                                // the query returns as ''.
                                row["SentDateTimeSh"] = ToJalali(sentDateTime);
                            }
                            // A non-null IsSentManual means the row comes from a stored history
                            // record, which is what clears _historyIsEmpty; "1" shows the user
                            // text and any other value the system text.
                            if (row["IsSentManual"] != DBNull.Value)
                            {
                                row["IsSentManual"] = row["IsSentManual"].ToString().ToLower().Equals("1") ? "کاربر" : "سیستم";
                                _historyIsEmpty = false;
                            }
                            else
                            {
                                row["IsSentManual"] = string.Empty;
                            }

                            if (row["SentToApiResult"] != DBNull.Value)
                            {
                                // Both result columns follow the same rule: "1" becomes the
                                // success text and anything else, including the 0 substituted for
                                // null, the failure text.
                                row["SentToApiResult"] = row["SentToApiResult"].ToString().ToLower().Equals("1") ? "موفق" : "ناموفق";
                            }
                            if (row["SentToDeviceResult"] != DBNull.Value)
                            {
                                row["SentToDeviceResult"] = row["SentToDeviceResult"].ToString().ToLower().Equals("1") ? "موفق" : "ناموفق";
                            }
                            if (row["HardwareId"] != DBNull.Value)
                            {
                                row["HardwareId"] = Convert.ToInt32(row["HardwareId"]);
                            }

                        }
                        // From here the grid binds through _bindingSource so DoSearch can filter
                        // it; the count shown is of the unfiltered result.
                        _bindingSource.DataSource = dataTable;
                        dgSendCardToDeviceHistory.DataSource = _bindingSource;
                        lblRecordCount.Text = dgSendCardToDeviceHistory.RowCount.ToString();
                        FormatSendCardGrid();
                    }
                    catch (Exception ex)
                    {
                        // On any error the message box reports it and the grid keeps whatever it
                        // showed before.
                        System.Windows.Forms.MessageBox.Show("Error: " + ex.Message);
                    }
                }
            }

        }

        /// <summary>
        /// Formats time first, then the Persian calendar date with two-digit month and day; e.g.
        /// 08:05:09 on day 1 of month 1 of Persian year 1403 gives "08:05:09 - 1403/01/01".
        /// </summary>
        string ToJalali(DateTime date)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();

            int year = pc.GetYear(date);
            int month = pc.GetMonth(date);
            int day = pc.GetDayOfMonth(date);

            return $"{date.ToString("HH:mm:ss")} - {year}/{month:D2}/{day:D2}";
        }

        /// <summary>
        /// Unlike Load and the reset button, this search includes the date term.
        /// </summary>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            lblRecordCount.Text = DoSearch(true);
        }

        /// <summary>
        /// Builds a row-filter expression from the name box, the two combo boxes and, when asked,
        /// the date bounds, joins the terms with AND and applies them to _bindingSource. Returns
        /// the filtered count as text, or "0" after showing an error message.
        /// </summary>
        private string DoSearch(bool filterOnDate)
        {
            try
            {
                string fullName = (txtFullName.Text)?.Trim();

                string IsSentManual = (cmbIoType.Text).Trim();
                string SendStatus = (cmbSendStatus.Text).Trim();

                DateTime? logStartDateTime = (DateTime?)_LogStartDateTime;
                DateTime? logEndDateTime = (DateTime?)_LogEndDateTime;

                List<string> parameters = new List<string>();

                if (!string.IsNullOrEmpty(fullName))
                {
                    // Doubling single quotes keeps the typed text inside the filter's string
                    // literal, e.g. O'Neil becomes O''Neil.
                    fullName = fullName.Replace("'", "''");
                    // One OR group tries the text as typed, with Arabic yeh changed to Persian
                    // yeh, and with Arabic kaf changed to Persian kaf, so text typed with either
                    // keyboard layout can match.
                    parameters.Add("(HardwareName LIKE '%" + fullName + "%'" +
                                   " OR HardwareName LIKE '%" + fullName.Replace("ي", "ی") + "%'" +
                                   " OR HardwareName LIKE '%" + fullName.Replace("ك", "ک") + "%')");
                }
                if (!string.IsNullOrEmpty(IsSentManual))
                {
                    parameters.Add("IsSentManual LIKE '%" + IsSentManual + "%'");
                    parameters.Add("IsSentManual LIKE '%" + IsSentManual.Replace("ي", "ی") + "%'");
                    parameters.Add("IsSentManual LIKE '%" + IsSentManual.Replace("ك", "ک") + "%'");
                }
                if (!string.IsNullOrEmpty(SendStatus))
                {
                    // The radio buttons choose which result column the status filter tests: the
                    // web service result for rbClientele, the device result otherwise.
                    if (rbClientele.Checked)
                    {
                        // A prefix match against the success or failure text written by the
                        // loader.
                        parameters.Add("SentToApiResult LIKE '" + SendStatus + "%'");
                        parameters.Add("SentToApiResult LIKE '" + SendStatus.Replace("ي", "ی") + "%'");
                        parameters.Add("SentToApiResult LIKE '" + SendStatus.Replace("ك", "ک") + "%'");
                    }
                    else
                    {
                        parameters.Add("SentToDeviceResult LIKE '" + SendStatus + "%'");
                        parameters.Add("SentToDeviceResult LIKE '" + SendStatus.Replace("ي", "ی") + "%'");
                        parameters.Add("SentToDeviceResult LIKE '" + SendStatus.Replace("ك", "ک") + "%'");
                    }
                }

                // Rows with a null SentDateTime, i.e. devices without history, always pass; e.g.
                // with both bounds on the same day only rows sent between 00:00:00 and 23:59:00 of
                // that day are kept beside them.
                if (filterOnDate && logStartDateTime != null && logEndDateTime != null && !_historyIsEmpty)
                {
                    parameters.Add(string.Format("(SentDateTime Is NULL OR (SentDateTime >= '{0:yyyy/MM/dd 00:00:00}' AND SentDateTime <= '{1:yyyy/MM/dd 23:59:00}'))", logStartDateTime.Value, logEndDateTime.Value));
                }
                else if (filterOnDate && logStartDateTime != null && !_historyIsEmpty)
                {
                    parameters.Add(string.Format("SentDateTime Is NULL OR SentDateTime >= '{0:yyyy/MM/dd 00:00:00}'", logStartDateTime.Value));
                }
                else if (filterOnDate && logEndDateTime != null && !_historyIsEmpty)
                {
                    parameters.Add(string.Format("SentDateTime Is NULL OR SentDateTime <= '{0:yyyy/MM/dd 23:59:00}'", logEndDateTime.Value));
                }

                // With no terms the filter is removed rather than set to an empty string.
                if (parameters.Count > 0)
                {
                    _bindingSource.Filter = string.Join(" AND ", parameters);
                }
                else
                {
                    _bindingSource.RemoveFilter();
                }

                int count = _bindingSource.Count;
                return count.ToString();
            }
            catch (Exception ex) { PelriLio.MessageBox.Show(ex.Message, false); }
            return "0";
        }

        /// <summary>
        /// Shared by both date buttons. The Tag test compares object references, so only the
        /// from-button's own Tag matches and any other sender sets the end bound.
        /// </summary>
        private void btnFromDateTime_Click(object sender, EventArgs e)
        {

            // The picker opens at the current moment, not at the bound already chosen.
            FrmDateTime frmDateTime = new FrmDateTime(false);
            frmDateTime.DateTime = DateTime.Now;

            if (frmDateTime.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Bring to Front
                frmDateTime.BringToFront();
                if ((sender as Button).Tag == btnFromDateTime.Tag)
                {
                    _LogStartDateTime = frmDateTime.DateTime;
                }
                else
                {
                    _LogEndDateTime = frmDateTime.DateTime;
                }

                (sender as Button).Text = AppUtils.FormatDateTime(frmDateTime.DateTime, false, false);
            }

        }

        /// <summary>
        /// Clears the filter, resets both bounds to today, empties the combo boxes and name box,
        /// then recounts without the date term.
        /// </summary>
        private void btnRemoveFilters_Click(object sender, EventArgs e)
        {
            _bindingSource?.RemoveFilter();
            SetTimeCalandar();

            cmbSendStatus.SelectedIndex = -1;
            cmbIoType.SelectedIndex = -1;
            txtFullName.Text = string.Empty;

            lblRecordCount.Text = DoSearch(false);
        }

        #region ارسال و متوقف سازی دستگاه فارغ 

        private void btnConnectToDevices_Click(object sender, EventArgs e)
        {
            ConnectDisconnectDevice(true);
        }

        /// <summary>
        /// Writes the message, prefixed with the device name, into StatusMessage of each selected
        /// row with this hardware id; rows of the device that are not selected keep their old
        /// message.
        /// </summary>
        void SetRowMessages(int hardwareId, string hardwareName, string message)
        {
            foreach (DataGridViewRow row in dgSendCardToDeviceHistory.SelectedRows)
            {
                int rowHardwareId = Convert.ToInt32(row.Cells["HardwareId"].Value);
                if (rowHardwareId == hardwareId)
                {
                    row.Cells["StatusMessage"].Value = "برای دستگاه " + hardwareName + "، => " + message;
                }
            }
        }
        /// <summary>
        /// Handles each selected row: finds or creates the device's cached connection, then tests
        /// the connection or disconnects. On an exception the row gets a message and the loop moves
        /// to the next row; otherwise the device status is saved, the first grid row of that device
        /// is recoloured and the buttons follow this row.
        /// </summary>
        void ConnectDisconnectDevice(bool connect)
        {
            lblResultMessage.Text = string.Empty;
            foreach (DataGridViewRow row in dgSendCardToDeviceHistory.SelectedRows)
            {
                int hardwareId = Convert.ToInt32(row.Cells["HardwareId"].Value);
                string hardwareName = row.Cells["HardwareName"].Value.ToString();

                HardwareConnection hardwareConnection =
                        _hardwareList.Where(n => n.HardwareId == hardwareId).FirstOrDefault();

                if (hardwareConnection == null)
                {
                    // The connection is cached before the attempt below, so a device stays in
                    // _hardwareList even when connecting fails.
                    hardwareConnection = CreateHardware(hardwareId);
                }

                bool connectStatus = false;
                try
                {
                    if (connect)
                    {
                        // The row message is set once TestConnection returns without throwing; its
                        // boolean result is what decides the stored status and row colour below.
                        connectStatus = hardwareConnection.Device.TestConnection(false);
                        row.Cells["StatusMessage"].Value = "دستگاه " + hardwareName + " ، با موفقیت متصل شد";
                    }
                    else
                    {
                        hardwareConnection.Device.Disconnect();
                        row.Cells["StatusMessage"].Value = string.Empty;
                        lblResultMessage.Text = string.Empty;
                        connectStatus = false;
                    }

                }
                catch (Exception ex)
                {
                    // The device library's English "Can't connect to device" text is replaced by a
                    // Persian message on both the row and the label; any other error text is shown
                    // as is on the row only.
                    if (ex.Message.Contains("Can't connect to device"))
                    {
                        string msg = "اتصال به دستگاه " + hardwareName + " ، با خطا مواجه شد";
                        row.Cells["StatusMessage"].Value = msg;
                        lblResultMessage.Text = msg;
                    }
                    else
                    {
                        row.Cells["StatusMessage"].Value = ex.Message;
                    }
                    continue;
                }

                // Stores "SendCardsInProgress" for the device while it is connected and an empty
                // status after a disconnect or a failed test.
                _brirariaDb.UpdateHardwareStatus(hardwareId, connectStatus ? "SendCardsInProgress" : string.Empty);
                SetRowValueByHardwareId(hardwareId, connectStatus);

                // Called once per processed row, so with several rows selected the last row
                // decides the button states.
                ChangeButtonStatus(row);
            }
        }

        /// <summary>
        /// Builds a device object from the stored hardware record using its first connection, read
        /// as TCP/IP settings; the stored password is decrypted only when the connection is
        /// protected. The result is cached in _hardwareList and returned.
        /// </summary>
        private HardwareConnection CreateHardware(int hardwareId)
        {
            DataAccessLayer.Hardware.Hardware hardware = _brirariaDb.GetHardware(hardwareId);
            BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection tcpipConnection = hardware.Connections[0] as BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection;

            BrirariaClocks.TCPIPConnection connection = new BrirariaClocks.TCPIPConnection(tcpipConnection.IPAddress.Trim(), tcpipConnection.PortNumber, tcpipConnection.ReadTimeout, tcpipConnection.WriteTimeout)
            {
                NetworkModuleType = tcpipConnection.ModuleType,
                IsProtected = tcpipConnection.IsProtected,
                Login = tcpipConnection.Login,
                Password = tcpipConnection.IsProtected ? Crypto.RijndaelDecrypt(tcpipConnection.Password, "ModuleType") : string.Empty
            };

            // A non-numeric login password falls back to 1, e.g. "1234" gives 1234 and "abc" gives
            // 1.
            int loginPassword = 1;
            if (!int.TryParse(hardware.LoginPassword, out loginPassword))
                loginPassword = 1;
            BrirariaClocks.Device device = new BrirariaClocks.EClock_E500(connection, loginPassword,hardware.DeviceId);

            HardwareConnection hardwareConnection = new HardwareConnection()
            {
                HardwareId = hardwareId,
                Device = device,
                HardwareGroupId = hardware.HardwareGroupId,
                HardwareName = hardware.HardwareName
            };
                  
            _hardwareList.Add(hardwareConnection);
            return hardwareConnection;
        }

        /// <summary>
        /// With the two local flags as set here, a row whose Connected cell reads "1" enables
        /// disconnect and both send buttons and disables connect; any other value, including an
        /// empty cell read as "0", enables only connect.
        /// </summary>
        private void ChangeButtonStatus(DataGridViewRow row)
        {
            string connectionStatus = row.Cells["Connected"].Value?.ToString() ?? "0";

            bool historyIsExists = false;
            bool devicesIsSend = false;

            btnDisconnectFromDevices.Enabled = connectionStatus.Equals("1");
            btnConnectToDevices.Enabled = !btnDisconnectFromDevices.Enabled;
            btnSendCardsToApi.Enabled = !btnConnectToDevices.Enabled && !devicesIsSend;
            btnSendCardToDevice.Enabled = !btnConnectToDevices.Enabled && !historyIsExists;
        }

        /// <summary>
        /// Marks the first grid row with this hardware id: connected image, Connected 1 and a light
        /// green background, or the disconnected image, 0 and the grid's default background. The
        /// loop stops at that first match, and any exception is swallowed.
        /// </summary>
        private void SetRowValueByHardwareId(int hardwareId, bool isConnected)
        {
            try
            {
                foreach (DataGridViewRow row in dgSendCardToDeviceHistory.Rows)
                {
                    int rowHardwareId = Convert.ToInt32(row.Cells["HardwareId"].Value);

                    if (rowHardwareId == hardwareId)
                    {
                        row.Cells["Selected"].Value = isConnected ? imgConnected : imgDisconnected;
                        row.Cells["Connected"].Value = isConnected ? 1 : 0;
                        dgSendCardToDeviceHistory.Rows[row.Index].DefaultCellStyle.BackColor = isConnected ? Color.LightGreen : dgSendCardToDeviceHistory.DefaultCellStyle.BackColor;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                string writer = ex.Message;
            }
        }
        #endregion ارسال و متوقف سازی دستگاه فارغ 

        /// <summary>
        /// Keeps the buttons and the result label in step with the current row, showing that row's
        /// last status message.
        /// </summary>
        private void dgSendCardToDeviceHistory_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgSendCardToDeviceHistory.CurrentRow == null)
                return;

            DataGridViewRow row = dgSendCardToDeviceHistory.CurrentRow;

            ChangeButtonStatus(row);
            lblResultMessage.Text = row.Cells["StatusMessage"].Value?.ToString() ?? string.Empty;
        }

        private void btnDisconnectFromDevices_Click(object sender, EventArgs e)
        {
            ConnectDisconnectDevice(false);
        }

        #region ارسال لیست کارتها به سیستم های متادیتا 
        /// <summary>
        /// Asks for confirmation first; answering No leaves everything unchanged.
        /// </summary>
        private void btnSendCardsToApi_Click(object sender, EventArgs e)
        {
            if (PelriLio.MessageBox.Show("ایا از ارسال بسته کارت به سیستم ارباب رجوع، اطمینان دارید؟", AppResources.SystemMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true) == System.Windows.Forms.DialogResult.No)
                return;

            SendCardToClienteleSystems(SendType.API);
        }
        /// <summary>
        /// Asks the clientele web service for cards used since the given moment and shows their
        /// count when there is at least one. On any exception it shows an error text and returns
        /// null, which the caller logs as a count of -1.
        /// </summary>
        object GetBurntCard(DateTime lastSentDatetime)
        {
            object obj = null;
            try
            {
                obj = WsHelper.GetBurntCards(_ClienteleSetting.ProviderAddress, lastSentDatetime);

                int burntCardCount = 0;
                if (obj != null)
                {
                    burntCardCount = (obj as string[]).Length;
                }
                if (burntCardCount > 0)
                {
                    lblResultMessage.Text = string.Format("تعداد : {0} .کارتهای استفاده شده (سوخته) از سرور ارباب رجوع با موفقیت دریافت شد", burntCardCount);
                    // Update repaints the label at once, since this runs on the UI thread and the
                    // message loop does not get a turn until the send finishes.
                    lblResultMessage.Update();
                }


            }
            catch (Exception ex)
            {
                lblResultMessage.Text = "اشکال در دریافت کارتهای استفاده شده (سوخته) از سرور ارباب رجوع";
                lblResultMessage.Update();
            }

            return obj;
        }

        /// <summary>
        /// Waits up to 60 seconds (60 * 1000 ms) and returns true only if the insert finished in
        /// time; a failed insert makes Wait throw, which the caller's handler catches.
        /// </summary>
        private bool BulkInsertBurntCardsAsync(EOSDB brirariaDb, List<string> burntResultList)
        {
            var task = brirariaDb.BulkInsertBurntCardsAsync(burntResultList);
            return task.Wait(60 * 1000);
        }
        /// <summary>
        /// Returns false for an empty list, a null device, or a device that is not an EClocks_E500.
        /// Otherwise it connects when needed and deletes each non-blank id parsed as a 64-bit
        /// number, logging and skipping ids that fail; the result is true when at least one
        /// deletion succeeded.
        /// </summary>
        private bool DeleteUserFromDevice(List<string> burntResultList, Device Clock)
        {
            if (burntResultList.Count == 0 || Clock == null)
            {
                return false;
            }
            try
            {
                if (Clock is BrirariaClocks.EClocks_E500)
                {
                    if (!(Clock as BrirariaClocks.EClocks_E500).Connected)
                    {
                        ((Clock as BrirariaClocks.EClocks_E500) as BrirariaClocks.Hardware).Connect();
                    }
                    bool deleteResult = false;
                    foreach (var burntCard in burntResultList)
                    {
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(burntCard) && (Clock as BrirariaClocks.EClocks_E500).DeleteUser(Convert.ToInt64(burntCard)))
                            {
                                deleteResult = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            AppUtils.Log(string.Format("DeleteUserFromDevice-> burnt card count : {0} \r\n card: {1} \r\n", burntResultList.Count, burntCard));
                        }
                    }

                    return deleteResult;
                }
            }
            catch (Exception ex)
            {


            }

            return false;
        }

        /// <summary>
        /// Starts the web service balance request and waits up to 60 seconds before reading the
        /// result. A positive count is shown in the label; any exception shows an error text and
        /// returns 0, which the caller treats as no balance.
        /// </summary>
        private int GetBalanceAsync()
        {
            int count = 0;
            try
            {
                Task<int> task2 = WebserviceHelper.WsHelper.GetBalanceAsync(_ClienteleSetting.ProviderAddress);
                task2.Wait(60 * 1000);
                count = task2.Result;

                if (count > 0)
                {
                    lblResultMessage.Text = string.Format("تعداد : {0} .موجودی کارتها از سرور ارباب رجوع با موفقیت انجام شد", count);
                    lblResultMessage.Update();
                }
            }
            catch (Exception ex)
            {
                lblResultMessage.Text = "اشکال در دریافت موجودی کارتها از سرور ارباب رجوع";
                lblResultMessage.Update();

            }
            return count;
        }
        #endregion ارسال لیست کارتها به سیستم های متادیتا 
        /// <summary>
        /// Same confirmation as the API button, but the send includes the devices.
        /// </summary>
        private void btnSendCardsToDevices_Click(object sender, EventArgs e)
        {
            if(PelriLio.MessageBox.Show("ایا از ارسال بسته کارت به سیستم ارباب رجوع و دستگاهها، اطمینان دارید؟", AppResources.SystemMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true) == System.Windows.Forms.DialogResult.No)
                return;

            SendCardToClienteleSystems(SendType.API_DEVICE);
        }
        #region Methods
        /// <summary>
        /// API sends to the web service only; API_DEVICE and DEVICE also write to the device, and
        /// DEVICE skips the balance and burnt-card steps.
        /// </summary>
        public enum SendType { API_DEVICE, API, DEVICE }
        /// <summary>
        /// Does nothing when no device has been connected or disconnected yet. Each cached device
        /// is processed in turn; modes other than API first require a working connection. After all
        /// devices the history is reloaded, which rebuilds the rows from the query and so resets
        /// Connected and StatusMessage to their query constants.
        /// </summary>
        void SendCardToClienteleSystems(SendType sendType)
        {
            if (_hardwareList.Count == 0)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            foreach (var item in _hardwareList)
            {
                try
                {
                    // Short-circuit: API mode does not test the device connection at all.
                    if (sendType == SendType.API || item.Device.TestConnection(false))
                    {
                        string messages;
                        SendCardToClienteleSystem(item.HardwareId, item.Device, sendType, out messages);
                        SetRowMessages(item.HardwareId, item.HardwareName, messages);
                        lblResultMessage.Text = messages;
                        lblResultMessage.Update();
                        // A two-second pause per device keeps each message readable before the
                        // next device overwrites it.
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                catch (Exception ex)
                {

                    // A 404 from the web service ends the loop for all remaining devices; other
                    // errors are shown and the next device is tried.
                    if (ex.Message.Contains("The remote server returned an error: (404) Not Found."))
                    {
                        lblResultMessage.Text = "عدم امکان ارتباط با وب سرویس ارباب رجوع";
                        break;
                    }
                    lblResultMessage.Text = ex.Message;
                }
            }

            Cursor = Cursors.Default;
            LoadSendCardToClienteSystemHistory();
        }

        /// <summary>
        /// Sends only the card numbers (Item2) as strings and succeeds when the service reports the
        /// same count, e.g. 50 sent and 50 registered gives true, 49 gives false. Any failure is
        /// rethrown with a prefix and the original message only.
        /// </summary>
        private bool RegisterQrCardsAsync(List<Tuple<long, int>> cards)
        {
            try
            {
                var task = WebserviceHelper.WsHelper.RegisterQrCardsAsync(_ClienteleSetting.ProviderAddress, cards.Select(t => t.Item2.ToString()).ToList());
                task.Wait(60 * 1000);
                return (task.Result == cards.Count);
            }
            catch (Exception ex)
            {
                throw new Exception("RegisterQrCardsAsync -> error : \r\n" + ex.Message);
            }
        }
        /// <summary>
        /// Connects when needed, then writes each tuple with a positive person id as a
        /// card-verified user named after its card number, pausing 100 ms after each write. Returns
        /// true only when successes equal the list size, so one tuple with a zero person id among
        /// 10 caps the successes at 9 and gives false.
        /// </summary>
        private bool SendCardsToDevice(List<Tuple<long, int>> cards, Device Clock)
        {
            int cardsSendSucceding = 0;
            try
            {
                if (!(Clock as BrirariaClocks.EClock_E500).Connected)
                {
                    ((Clock as BrirariaClocks.EClock_E500) as BrirariaClocks.Hardware).Connect();
                }

                foreach (var tuple in cards)
                {
                    long personId = tuple.Item1;
                    int card = tuple.Item2;
                    if (personId > 0)
                    {
                        StFaceFingerUserInfo customer = new StFaceFingerUserInfo()
                        {
                            Authority = BrirariaClocks.FaceIdAuthority.User,
                            CardNumber = card.ToString(),
                            Id = personId,
                            Password = string.Empty,
                            Privilege = (int)0,
                            FaceImage = null,
                            FaceDataBytes = null,
                            PalmData = null,
                            UserName = $"ارباب رجوع ({card})",
                            PersonalNumber = personId.ToString(),
                            VerifyStyle = BrirariaClocks.ZkVerifyStyle.CardNumber
                        };
                        try
                        {
                            bool setSucceded = (Clock as BrirariaClocks.EClock_E500).SetUserInfo(customer);
                            System.Threading.Thread.Sleep(100);
                            if (setSucceded)
                            {
                                cardsSendSucceding++;
                            }
                        }
                        catch (Exception ex)
                        {
                            string errorMessage = ex.Message;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log(string.Format("SendCardsToDevice error ->  for {0} cards -> error : \r\n {1}", cards.Count, ex.ToString()));
                lblResultMessage.Text = "ارسال لیست کارتها به دستگاه با موفقیت انجام شد";
            }

            return cards.Count == cardsSendSucceding;
        }

        /// <summary>
        /// Maps a card number to its person id; when none is stored, the card number itself is
        /// parsed as the id, e.g. card "123456" with no person gives 123456.
        /// </summary>
        private long GetPersonIdByCard(string card)
        {
            if (_brirariaDb == null)
            {
                _brirariaDb = new EOSDB(AppUtils.ApplicationConnectionStr, false);
            }
            string personId = _brirariaDb.GetPersonIdByCard(card);
            if (personId == null)
            {
                return long.Parse(card);
            }
            return Convert.ToInt64(personId);
        }
        /// <summary>
        /// Runs one device's send: balance and burnt cards first (API modes only), then the number
        /// of new cards needed, then a new or reused batch that is registered with the web service,
        /// written to the device and recorded in the history. Errors are logged and rethrown as a
        /// new exception, and the device's busy status is cleared in finally.
        /// </summary>
        void SendCardToClienteleSystem(int hardwareId, Device device, SendType sendType, out string message)
        {
            // Stays the success text unless one of the failure branches below replaces it.
            message = "عملیات با موفقیت انجام شد";
            try
            {
                int getBalenceCount = 0;

                if (sendType == SendType.API || sendType == SendType.API_DEVICE)
                {
                    getBalenceCount = GetBalanceAsync();
                }

                AppUtils.Log(string.Format("GetBalanceAsync -> getBalenceCount {0} -> HardwareId: {1}\r\n", getBalenceCount, hardwareId));
                int cardNeededCount = 0;
                // MinValue stands for no saved burnt cards yet; the lookup then goes back 365 days
                // from now.
                DateTime lastSentDatetime = DateTime.MinValue;

                if (sendType == SendType.API || sendType == SendType.API_DEVICE)
                {
                    lastSentDatetime = _brirariaDb.GetLastSavedBurntCardsDate();
                    if (lastSentDatetime == DateTime.MinValue)
                    {
                        lastSentDatetime = DateTime.Now.AddDays(-365);
                    }
                    AppUtils.Log(string.Format("GetLastSavedBurntCardsDate -> lastSentDatetime: {0} -> HardwareId: {1}\r\n", lastSentDatetime.ToString("yyyy/MM/dd HH:mm:ss"), hardwareId));
                    var burntCardArray = GetBurntCard(lastSentDatetime);

                    List<string> burntResultList = new List<string>();

                    if (burntCardArray != null)
                    {
                        burntResultList = (burntCardArray as string[]).ToList();
                    }
                    // -1 marks a failed fetch, so the log tells it apart from an empty answer of
                    // 0.
                    int burtCardsCount = burntCardArray == null ? -1 : burntResultList.Count;

                    AppUtils.Log(string.Format("GetBurntCard -> burntCardArray count: {0} -> HardwareId: {1}\r\n", burtCardsCount, hardwareId));
                    if (burtCardsCount > 0)
                    {
                        bool insertResult = BulkInsertBurntCardsAsync(_brirariaDb, burntResultList);
                        AppUtils.Log(string.Format("BulkInsertBurntCardsAsync -> result: {0} -> HardwareId: {1}\r\n", insertResult, hardwareId));
                        if (insertResult && burntResultList.Count > 0)
                        {
                            lblResultMessage.Text = "(در حال حذف لیست کارتها از دستگاه(ها";
                            lblResultMessage.Update();

                            System.Threading.Thread.Sleep(500);
                            AppUtils.Log(string.Format("Insert burnt cards to database succeded -> burnt card count : {0} \r\n HardwareId: {1} \r\n", burntResultList.Count, hardwareId));
                            // The device deletes users by id, so each burnt card number is first
                            // mapped to its person id, or to itself when no person has it.
                            var burntIdList = burntResultList.Select(card => GetPersonIdByCard(card.ToString()).ToString()).ToList();
                            if (!DeleteUserFromDevice(burntIdList, device))
                            {
                                lblResultMessage.Text = Common.Message_DeleteUserFromDeviceFailed;
                                message = Common.Message_DeleteUserFromDeviceFailed;
                                AppUtils.Log(string.Format("{0}-> burnt card count : {1} \r\n HardwareId: {2} \r\n", Common.Message_DeleteUserFromDeviceFailed, burntResultList.Count, hardwareId));
                                // A failed deletion ends this device's send before any new cards
                                // are made; finally still clears the device status.
                                return;
                            }
                            else
                            {
                                AppUtils.Log(string.Format("حذف کارت(ها) از دستگاه با موفقیت انجام شد -> burnt card count : {0} \r\n HardwareId: {1} \r\n", burntResultList.Count, hardwareId));
                                lblResultMessage.Text = "حذف کارت(ها) از دستگاه با موفقیت انجام شد";
                                lblResultMessage.Update();
                                System.Threading.Thread.Sleep(2000);
                            }
                        }
                    }

                    // Tops the balance up to the limit, e.g. limit 500 and balance 120 give 380,
                    // and a balance of 0 or less gives the full 500. In DEVICE mode this is
                    // skipped and the count stays 0.
                    cardNeededCount = getBalenceCount <= 0 ? _ClienteleSetting.CreatedCardCountLimit : _ClienteleSetting.CreatedCardCountLimit - getBalenceCount;
                    AppUtils.Log(string.Format("cardNeededCount -> cardNeededCount : {0} - getBalenceCount count : {1} - CreatedCardCountLimit : {2} -> \r\n HardwareId: {3} \r\n", cardNeededCount,getBalenceCount,_ClienteleSetting.CreatedCardCountLimit,hardwareId));
                }

                bool historyIsExists = false;
                bool devicesIsSend = false;
                int batchNumber = 1;

                // With nothing needed, the status of the last batch overall (hardware id -1) is
                // read first; when that call returns true, the device's own status then replaces
                // devicesIsSend.
                if (cardNeededCount == 0)
                {
                    if (_brirariaDb.GetLastSentStatusByHardwareId(-1, out historyIsExists, out devicesIsSend, out batchNumber))
                    {
                        bool dynamicIsWorking;
                        int dynamicBatchNumber;
                        _brirariaDb.GetLastSentStatusByHardwareId(hardwareId, out dynamicIsWorking, out devicesIsSend, out dynamicBatchNumber);
                    }
                }

                // Goes on when cards are needed or the last batch has not yet reached the history
                // or the device.
                if (cardNeededCount > 0 || !historyIsExists || !devicesIsSend)
                {
                    List<Tuple<long, int>> cards = null;
                    // New unique random card numbers in the configured range are drawn only when
                    // there is no history, nothing sent to a device and the mode is not API;
                    // otherwise the batch stored under -1 is reused and its size becomes the
                    // needed count.
                    if (!historyIsExists && !devicesIsSend && sendType != SendType.API)
                    {
                        cards = BRIRARIA.Utils.RandomGenerator.GenerateUniqueRandomNumbers(_ClienteleSetting.MinValidCreatedCardValue, _ClienteleSetting.MaxValidCreatedCardValue, cardNeededCount);
                        AppUtils.Log(string.Format("ProcessSendCardForClientele -> GenerateNewCards for {0} cards Successed -> HardwareId: {1}\r\n", cards.Count, hardwareId));
                    }
                    else
                    {
                        cards = _brirariaDb.GetSentCardsByBatchNumber(-1);
                        cardNeededCount = cards.Count;
                        AppUtils.Log(string.Format("ProcessSendCardForClientele -> Get {0} cards from database Successed -> HardwareId: {1}\r\n", cards.Count, hardwareId));
                    }
                    // Goes on only when the list is non-empty and its size matches the needed
                    // count, e.g. 380 asked and 380 drawn.
                    if (cards.Count > 0 && cards.Count == cardNeededCount)
                    {
                        // batchNumber is the reused batch's number, or the one
                        // InsertBulkCardsForClientele writes through the out parameter. With
                        // existing history or in API-only mode the insert is short-circuited away.
                        if (historyIsExists || sendType == SendType.API || _brirariaDb.InsertBulkCardsForClientele(cards, out batchNumber))
                        {
                            DateTime sendDateTime = DateTime.Now;
                            // Registration is skipped when the batch already has history and the
                            // mode includes the device; API mode always registers.
                            bool sendApiResult = (historyIsExists && sendType != SendType.API) || RegisterQrCardsAsync(cards);
                            AppUtils.Log(string.Format("ProcessSendCardForClientele -> Send to clientele api for {0} cards {1} -> HardwareId: {2}\r\n", cards.Count, sendApiResult ? "Successed" : "failed", hardwareId));
                            // History is written twice for the same batch and time: here with the
                            // web service result and a null device result, and after the device
                            // step with the device result and a null web service result.
                            _brirariaDb.InsertOrUpdateSentCardHistory(hardwareId, batchNumber, sendDateTime, false, sendApiResult, null);

                            // The device step runs only when the batch has not yet reached the
                            // device and the mode is not API.
                            if (cards.Count > 0 && !devicesIsSend && sendType != SendType.API)
                            {
                                lblResultMessage.Text = "در حال ارسال لیست کارتها به دستگاه ...";
                                lblResultMessage.Update();
                                if (sendType == SendType.DEVICE || sendType == SendType.API_DEVICE)
                                {
                                    // Marks the device busy for the duration of the transfer;
                                    // finally clears it again.
                                    _brirariaDb.UpdateHardwareStatus(hardwareId, "SendCardsInProgress");
                                }

                                AppUtils.Log(string.Format("Start sending cards to device for {0} -> HardwareId: {1}\r\n", cards.Count, hardwareId));
                                if (device is BrirariaClocks.EClocks_E500)
                                {
                                    devicesIsSend = SendCardsToDevice(cards, device);
                                    AppUtils.Log(string.Format("End sending cards to device for {0} cards {1} Successed -> HardwareId: {2}\r\n", cards.Count, devicesIsSend ? "Successed" : "failed", hardwareId));
                                    lblResultMessage.Text = devicesIsSend ? "ارسال لیست کارتها به دستگاه با موفقیت انجام شد" : "ارسال لیست کارتها به دستگاه با خطا مواجه شده است";
                                    lblResultMessage.Update();
                                    System.Threading.Thread.Sleep(2000);
                                }
                            }
                            _brirariaDb.InsertOrUpdateSentCardHistory(hardwareId, batchNumber, sendDateTime, false, null, devicesIsSend);

                            // Picks the failure text from the two results and the mode, e.g. web
                            // service success with device failure in API_DEVICE gives the first
                            // text; with both succeeding, the success text set at the start stays.
                            if (sendApiResult && !devicesIsSend && sendType != SendType.API)
                            {
                                message = "ارسال کارت(ها) به سیستم ارباب رجوع با موفقیت انجام شد. ولی ارسال کارت(ها) به دستگاه، با خطا مواجه شد";
                            }
                            else if (devicesIsSend && !sendApiResult && sendType != SendType.DEVICE)
                            {
                                message = "ارسال کارت(ها) به دستگاه با موفقیت انجام شد. ولی ارسال کارت(ها) به سیستم ارباب رجوع، با خطا مواجه شد";
                            }
                            else if (!sendApiResult && sendType == SendType.API)
                            {
                                message = "ارسال کارت(ها) به سیستم ارباب رجوع، با خطا مواجه شد";
                            }
                            else if (!sendApiResult && !devicesIsSend)
                            {
                                message = "ارسال کارت(ها) به سیستم ارباب رجوع و دستگاه، با خطا مواجه شد";
                            }
                        }
                        else
                        {
                            AppUtils.Log(string.Format("InsertBulkCardsForClientele failed for batchNumber : {0} -> HardwareId: {1}\r\n", batchNumber,hardwareId));
                        }

                    }
                }
                else
                {
                    lblResultMessage.Text = "موجودی کارتها کافی می باشد و نیازی به تولید کارت جدید نیست";
                    lblResultMessage.Update();
                    System.Threading.Thread.Sleep(2000);
                }


            }
            catch (Exception ex)
            {
                AppUtils.Log(string.Format("SendCardToClienteleSystem -> Error {0} -> HardwareId: {1}\r\n", ex.Message, hardwareId));
                // The full exception text is wrapped and rethrown, and SendCardToClienteleSystems
                // shows its message in the label.
                throw new Exception(ex.ToString());
            }
            finally
            {
                // Runs on success, early return and error alike, so a device mode always leaves
                // the device status empty.
                if (sendType == SendType.DEVICE || sendType == SendType.API_DEVICE)
                {
                    _brirariaDb.UpdateHardwareStatus(hardwareId, string.Empty);
                }
            }

        }

        #endregion Methods

        /// <summary>
        /// Pairs a hardware id, name and group with the device object built by CreateHardware;
        /// instances live in _hardwareList for the form's lifetime.
        /// </summary>
        public class HardwareConnection
        {
            #region Hardware 
            /// <summary> Get or set hardwareId </summary>
            public int HardwareId
            {
                get;
                set;
            }

            /// <summary> Get or set hardwareName </summary>
            public string HardwareName
            {
                get;
                set;
            }

            /// <summary> Get or set HardwareGroupId </summary>
            public int HardwareGroupId
            {
                get;
                set;
            }

            public Device Device
            {
                get;
                set;
            }


            #endregion Hardware 

        }

        #endregion EventsHandling
    }
}
