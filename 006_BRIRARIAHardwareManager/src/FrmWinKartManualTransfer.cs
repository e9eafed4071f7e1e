/*
 * A Windows Forms dialog that lists clock records for one hardware group and sends them to another
 * store, chosen by the transfer mode given to the constructor. In the database modes LoadData
 * fills the shared _dtClockRecords table from SQL Server. In the file mode LoadDataFromFile reads
 * a text file through StFile, drops duplicates and keeps each parsed ClockRecord in
 * _clockRecordOfReadingFileDictionary under its row index. The Transfer button runs one routine
 * per mode; each walks the rows, rebuilds a ClockRecord from raw data or columns, hands it to an
 * export target and polls _cancelProgress between rows. The table, the grid and the helpers share
 * fixed column positions, so the column order set in PrepareClockRecordsGridView must hold for the
 * index-based reads to work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BRIRARIA.Utils;
using BrirariaClocks;
using BRIRARIA.HardwareManager.Properties;
using BrirariaClocks.Enum;
using EtsTimeAttendanceExport;
using HardwareTypes = BRIRARIA.DataAccessLayer.Hardware.HardwareTypes;
using System.Globalization;
using WebApiHelper.Dalnotro;

namespace BRIRARIA.HardwareManager
{
    public class FrmWinKartManualTransfer : Form
    {
        #region Properties

        /// <summary>
        /// Set by the caller before the form loads. Load passes it to GethardwareByHardwareGroupId,
        /// and LoadData, GetWinKart, the export managers and SaveRecordToBrirariaDb all scope their
        /// work to this group.
        /// </summary>
        public int HardwareGroupId { get; set; }
        /// <summary>
        /// Records whose ID equals this value are written to ClockRecordForUnsuccessful and their
        /// picture to SrvIOPicsForUnsuccessful instead of the usual tables. They also get no
        /// ClockRecord4Monitoring copy.
        /// </summary>
        private const long StShineHasErrorId = 9999999999;

        #endregion

        /// <summary>
        /// Fixed at construction. It picks the controls the constructor shows, whether LoadData
        /// queries the database at all, and which routine BtnTransferClick runs.
        /// </summary>
        private readonly AppUtils.ManualTransferMode _manualTransferMode;
        /// <summary>
        /// Rows shown in the grid, with the column order from PrepareClockRecordsGridView.
        /// SortDatatable replaces this instance, so no reference to it should be held across a
        /// transfer.
        /// </summary>
        private DataTable _dtClockRecords;
        private DataTable _dtHardwareList;
        /// <summary>
        /// Set by the Cancel button and read after each row of a transfer. The loops call
        /// Application.DoEvents, which is what lets the click be handled while they are busy.
        /// </summary>
        private bool _cancelProgress;
        /// <summary>
        /// When true, the database export routines skip InitializeForSaveRecord, BeginSavingRecords
        /// and EndSavingRecords on the DBExportManager.
        /// </summary>
        private bool _fileTransferRequired;
        private long _recordCount;
        /// <summary>
        /// Counts normal inserts in SaveRecordToBrirariaDb modulo 100. Whenever it is 0, old
        /// ClockRecord4Monitoring rows are deleted.
        /// </summary>
        private int _counter;
        /// <summary>
        /// After LoadDataFromFile this holds the file's records, deduplicated and filtered, in the
        /// order the grid rows were made.
        /// </summary>
        private List<ClockRecord> _clockRecordOfReadingFile = new List<ClockRecord>();
        /// <summary>
        /// Maps each row position made by LoadDataFromFile to its parsed ClockRecord.
        /// DbExportTransferFromFile saves row i only when key i exists.
        /// </summary>
        private Dictionary<int, ClockRecord> _clockRecordOfReadingFileDictionary = new Dictionary<int, ClockRecord>();
        /// <summary>
        /// Makes FrmWinKartManualTransferActivated call LoadData on the first activation only.
        /// </summary>
        private bool _isFirstFormActive = true;
        private object _winKartLock = new object();
        /// <summary>
        /// Start and end of the record range. Load sets their defaults and the date buttons change
        /// them; each bound filters only while its check box is ticked.
        /// </summary>
        private DateTime? _transferRecStartDateTime;
        private DateTime? _transferRecEndDateTime;
        /// <summary>
        /// Lines shown by the repeated-records link. They come from three sources: duplicates found
        /// in a file, rows whose WinKart save failed, and records the time-attendance export
        /// reports as repeated. Its count feeds RepeatedCountTSLabel.
        /// </summary>
        private List<string> _repeatedRecordsList = new List<string>();
        /// <summary>
        /// Working list for file deduplication; it keeps the first record of each ID and DateTime
        /// pair.
        /// </summary>
        private List<ClockRecord> _nonRepeated = new List<ClockRecord>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel waitPanel;
        private System.Windows.Forms.Label waitLabel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel recordCountTSLabel;
        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.CheckBox onlySelectedRows;
        private System.Windows.Forms.DataGridView clockRecords;
        private System.Windows.Forms.ToolStripStatusLabel transferCountTSLabel;
        private System.Windows.Forms.CheckBox fromDateTime;
        private BRIRARIA.Components.NumericTextBox txtBoxCardNo;
        private System.Windows.Forms.CheckBox cardNo;
        private System.Windows.Forms.Button btnUntilDateTime;
        private System.Windows.Forms.CheckBox untilDateTime;
        private System.Windows.Forms.Button btnFromDateTime;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label LblClockType;
        private System.Windows.Forms.ComboBox cmbClockType;
        private System.Windows.Forms.Label LblClock;
        private System.Windows.Forms.ComboBox cmbClock;
        private System.Windows.Forms.Label lblDateType;
        private System.Windows.Forms.ComboBox cmbDateType;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblFileRowCount;
        private System.Windows.Forms.ToolStripStatusLabel lblTransferedToDbCount;
        private System.Windows.Forms.ToolStripStatusLabel lblDash;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnSaveImageToFile;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel RepeatedCountTSLabel;
        private System.Windows.Forms.CheckBox chkSaveInEOSDB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRecordSource;
        private System.Windows.Forms.CheckBox chkIsForR2;
        private System.Windows.Forms.CheckBox chkCheckIoInfo;

        /// <summary>
        /// Two records are equal when both ID and DateTime match. The hash uses ID alone, which
        /// stays consistent because equal records always share an ID.
        /// </summary>
        private class ItemEqualityComparer : IEqualityComparer<ClockRecord>
        {
            public bool Equals(ClockRecord x, ClockRecord y) => x.ID == y.ID && x.DateTime == y.DateTime;
            public int GetHashCode(ClockRecord obj) => obj.ID.GetHashCode();
        }
        /// <summary>
        /// Builds the controls and the empty grid table, then adjusts them for the mode.
        /// btnTransfer starts disabled and is enabled only after a load yields rows. In the file
        /// mode the date type list gets Solar at index 0 and Christian at 1; LoadDataFromFile and
        /// GetGregorianDateTime both read index 0 as the solar choice.
        /// </summary>
        public FrmWinKartManualTransfer(AppUtils.ManualTransferMode manualTransferMode, bool fileTransferRequired = false)
        {
            _manualTransferMode = manualTransferMode;
            InitializeComponent();
            // Must follow InitializeComponent, since it binds the table to the clockRecords grid
            // created there.
            PrepareClockRecordsGridView();
            _fileTransferRequired = fileTransferRequired;
            lblDateType.Visible = false;
            lblFileRowCount.Text = AppResources.DBTransferRecordCount;
            lblTransferedToDbCount.Text = AppResources.ReadFromFile_TransferedRowCount;
            chkSaveInEOSDB.Text = AppResources.ManualTransferContainDumpedRecordFile;
            btnTransfer.Enabled = false;
            chkCheckIoInfo.Visible = true;
            if (_manualTransferMode == AppUtils.ManualTransferMode.DbExportForOpenFile)
            {
                lblFileRowCount.Text = AppResources.ReadFromFile_FileRowCount;
                chkIsForR2.Visible = false;
                chkCheckIoInfo.Visible = false;
                LblClockType.Visible = true;
                cmbClockType.Visible = true;
                LblClock.Visible = true;
                cmbClock.Visible = true;
                label1.Visible = false;
                lblRecordSource.Visible = false;
                btnRefresh.Text = AppResources.ReadFromFile;
                chkSaveInEOSDB.Text = AppResources.ManualTransferSaveDumpedRecordInDatabase;
                // The enum values are boxed to object for AddRange. LoadDataFromFile casts
                // SelectedItem back to FileRecordType.
                var clocktypes = (Enum.GetValues(typeof(FileRecordType))
                    .Cast<FileRecordType>().Select(c => (object)c).ToArray());
                cmbClockType.Items.AddRange(clocktypes);
                cmbClockType.SelectedIndex = 0;

                cmbDateType.Items.Add(AppResources.Solar);
                cmbDateType.Items.Add(AppResources.Christian);
                toolStripStatusLabel3.Text = AppResources.ReadFromFile_RepeatedRecordsCount;
                cmbDateType.SelectedIndex = 0;
                cmbDateType.Visible = true;
                lblDateType.Visible = true;
            }


        }

        /// <summary>
        /// Reads the group's hardware from the database. Outside the file mode, a non-empty list
        /// gets an extra first entry with HardwareId 0. LoadData adds a device filter only for
        /// SelectedIndex above 0, so that entry means every device. In the file mode there is no
        /// such entry, and the chosen item is the device the file's rows are assigned to.
        /// </summary>
        private List<BRIRARIA.DataAccessLayer.Hardware.Hardware> GethardwareByHardwareGroupId(int hardwareGroupId)
        {
            using (var eosdb = DALUtils.CreateNewEOSDB())
            {
                var hardwares = eosdb.GetHardwareByHardwareGroupId(hardwareGroupId);
                if (hardwares.Count > 0 && _manualTransferMode!=AppUtils.ManualTransferMode.DbExportForOpenFile)
                {
                    hardwares.Insert(0, new BRIRARIA.DataAccessLayer.Hardware.Hardware() { HardwareId = 0, HardwareName = "همه دستگاهها" });
                }
                return hardwares;
            }
        }

        /// <summary>
        /// Load runs before the first Activated event, so the default range and the device list are
        /// in place when that event calls LoadData. The default range runs from today 00:00 to
        /// 23:59:00, so with both filters on, a record at 23:59:30 falls outside it.
        /// </summary>
        private void FrmWinKartManualTransferLoad(object sender, EventArgs e)
        {
            var nowDateTime = DateTime.Now;
            _transferRecStartDateTime = new DateTime(nowDateTime.Year, nowDateTime.Month, nowDateTime.Day, 0, 0, 0);
            _transferRecEndDateTime = new DateTime(nowDateTime.Year, nowDateTime.Month, nowDateTime.Day, 23, 59, 0);
            btnFromDateTime.Text = AppUtils.FormatDateTime(_transferRecStartDateTime.Value);
            btnUntilDateTime.Text = AppUtils.FormatDateTime(_transferRecEndDateTime.Value);
            fromDateTime.Checked = true;
            untilDateTime.Checked = true;
            btnFromDateTime.RightToLeft = RightToLeft.Yes;
            btnUntilDateTime.RightToLeft = RightToLeft.Yes;

            List<BRIRARIA.DataAccessLayer.Hardware.Hardware> hardwares = GethardwareByHardwareGroupId(HardwareGroupId);
            cmbClock.DataSource = hardwares;
            cmbClock.DisplayMember = "HardwareName";
            if (hardwares.Any())
            {
                cmbClock.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Only the first activation loads. Later activations, such as the form regaining focus
        /// after a message box, leave the grid as it is.
        /// </summary>
        private void FrmWinKartManualTransferActivated(object sender, EventArgs e)
        {
            if (_isFirstFormActive)
            {
                _isFirstFormActive = false;
                LoadData();
            }
        }
        /// <summary>
        /// The column order here is a contract. WinKartTransfer reads _dtClockRecords by position
        /// (0 ClockRecordId, 1 HId, 2 HardwareAddress, 3 HardwareCode, 6 RecordDateTime, 7
        /// RecordRawData, 8 Pic). The other routines and helpers read grid cells by position, up to
        /// 14 RecordSource. Adding or moving a column shifts all of these reads.
        /// </summary>
        private void PrepareClockRecordsGridView()
        {
            _dtClockRecords = new DataTable("ClockRecords");

            var dc = new DataColumn("ClockRecordId", Type.GetType("System.Int32"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("HId", Type.GetType("System.Int32"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("HardwareAddress", Type.GetType("System.Int32"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("HardwareCode", Type.GetType("System.Int32"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("HardwareName", Type.GetType("System.String"));
            dc.Caption = AppResources.HardwareNameStr;
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("RecordId", Type.GetType("System.Int64"));
            dc.Caption = AppResources.CardNoStr;
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("RecordDateTime", Type.GetType("System.DateTime"));
            dc.Caption = AppResources.DateTimeStr;
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("RecordRawData", Type.GetType("System.String"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("Pic", Type.GetType("System.Byte[]"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("Source", Type.GetType("System.Boolean"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("IoType", Type.GetType("System.Byte"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("IsMission", Type.GetType("System.Boolean"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("IsVacation", Type.GetType("System.Boolean"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("AbsenceType", Type.GetType("System.Byte"));
            _dtClockRecords.Columns.Add(dc);

            dc = new DataColumn("RecordSource", Type.GetType("System.Byte"));
            _dtClockRecords.Columns.Add(dc);

            // Binding creates one grid column per table column in the same order. The caption loop
            // below copies headers by index and relies on that match.
            this.clockRecords.DataSource = _dtClockRecords;
            // Mono's DataGridView makes no column for a byte[] data column (.NET makes an image
            // column): the same column is made here, in its place.
            if (!clockRecords.Columns.Contains("Pic")) clockRecords.Columns.Insert(_dtClockRecords.Columns.IndexOf("Pic"), new DataGridViewImageColumn { Name = "Pic", DataPropertyName = "Pic" });

            //Set colum alias
            for (var i = 0; i < clockRecords.Columns.Count; i++)
                clockRecords.Columns[i].HeaderText = _dtClockRecords.Columns[i].Caption;

            //make some columns invisible
            this.clockRecords.Columns["ClockRecordId"].Visible = false;
            this.clockRecords.Columns["HId"].Visible = false;
            this.clockRecords.Columns["HardwareAddress"].Visible = false;
            this.clockRecords.Columns["HardwareCode"].Visible = false;
            this.clockRecords.Columns["RecordRawData"].Visible = false;
            this.clockRecords.Columns["Pic"].Visible = false;
            this.clockRecords.Columns["Source"].Visible = false;
            this.clockRecords.Columns["IoType"].Visible = false;
            this.clockRecords.Columns["IsMission"].Visible = false;
            this.clockRecords.Columns["IsVacation"].Visible = false;
            this.clockRecords.Columns["AbsenceType"].Visible = false;
            this.clockRecords.Columns["RecordSource"].Visible = false;
        }

        /// <summary>
        /// Sorts the bound table's default view by the grid's sort column, then rewrites
        /// _dtClockRecords in that order. Afterwards table row i and grid row i name the same
        /// record again. The view's Sort stays set after the rewrite.
        /// </summary>
        private void clockRecords_Sorted(object sender, EventArgs e)
        {
            var c = clockRecords.SortedColumn;
            if (c == null || clockRecords.DataSource == null)
            {
                return;
            }
            var fieldName = c.DataPropertyName;
            var dv = ((DataTable)clockRecords.DataSource).DefaultView;
            dv.Sort = fieldName;
            // The sorted rows are copied out first, because clearing _dtClockRecords also empties
            // the view they come from.
            var dt = dv.ToTable();
            _dtClockRecords.Rows.Clear();
            foreach (var dr in dt.DefaultView)
            {
                var rr = ((DataRowView)dr).Row;
                _dtClockRecords.Rows.Add(rr.ItemArray);
            }
        }

        /// <summary>
        /// Centres the wait panel over the grid and resets the bar. Every load and transfer calls
        /// it before showing the panel.
        /// </summary>
        private void PrepareWaitPanel()
        {
            this.waitPanel.Left = (this.clockRecords.Width - this.waitPanel.Width) / 2;
            this.waitPanel.Top = this.clockRecords.Top + (this.clockRecords.Height - this.waitPanel.Height) / 2;
            this.progressBar1.Value = 0;
        }

        /// <summary>
        /// Outside the file mode, builds one SQL batch. It copies the matching ClockRecord rows
        /// into the temp table #TempRecs, then selects them with their picture, keeping only those
        /// present in vw_ClockRecordNonRepeated. In the file mode it only clears the grid and
        /// resets the counts. The repeated list and its label are reset in every mode.
        /// </summary>
        private void LoadData()
        {
            btnTransfer.Enabled = false;
            this._dtClockRecords.Clear();
            RepeatedCountTSLabel.Text = "0";
            this._repeatedRecordsList.Clear();
            PrepareWaitPanel();
            _cancelProgress = false;
            _recordCount = 0;

            waitPanel.Visible = true;
            progressBar1.Style = ProgressBarStyle.Marquee;
            // DoEvents lets the wait panel paint before the query blocks the UI thread.
            Application.DoEvents();
            var query = new System.Text.StringBuilder();
            var strWhere = new System.Text.StringBuilder();
            bool _beginRecordDateTime = false;
            bool _endRecordDateTime = false;
            bool _recId = false;
            bool _hId = false;
            if (_manualTransferMode != AppUtils.ManualTransferMode.DbExportForOpenFile)
            {
                // Any leftover #TempRecs is dropped first, since SELECT INTO fails when the target
                // table already exists.
                query.Append("IF OBJECT_ID ('tempdb..#TempRecs', 'U') IS NOT NULL ");
                query.Append("DROP TABLE #TempRecs;");
                query.AppendLine("Select AA.ClockRecordId,AA.HardwareId HId,AA.HardwareAddress,AA.HardwareCode,BB.HardwareName,");
                query.Append("AA.RecordId,AA.RecordDateTime,AA.RecordRawData,AA.Source,AA.IoType,AA.IsMission,AA.IsVacation,AA.AbsenceType,AA.RecordSource  ");
                query.Append("Into #TempRecs ");
                query.Append("From ClockRecord AA Left Outer Join Hardware BB On(AA.HardwareId=BB.HardwareId) ");
                // Every query is limited to this form's group and to rows with Limited=0. The
                // optional filters below are ANDed onto this clause, and the same text is reused
                // for the UNION part.
                strWhere.Append(" Where AA.HardwareGroupId=@HardwareGroupId And AA.Limited=0 ");
                // The end bound is nested under the start bound. This matches
                // FromDateTimeCheckedChanged, which disables the until box while the from box is
                // clear.
                if (fromDateTime.Checked && _transferRecStartDateTime.HasValue)
                {
                    strWhere.Append(" And AA.RecordDateTime>=@BeginRecordDateTime");
                    _beginRecordDateTime = true;
                    if (untilDateTime.Checked && _transferRecEndDateTime.HasValue)
                    {
                        strWhere.Append(" And AA.RecordDateTime<=@EndRecordDateTime");
                        _endRecordDateTime = true;
                    }
                }
                if (cardNo.Checked && !String.IsNullOrEmpty(txtBoxCardNo.Text.Trim()))
                {
                    strWhere.Append(" And AA.RecordId=@RecId");
                    _recId = true;
                }
                // SelectedIndex 0 is the all-devices entry from GethardwareByHardwareGroupId, so
                // only a later index narrows the query to one HardwareId.
                if (cmbClock.Items?.Count > 0 && cmbClock.SelectedIndex > 0)
                {
                    strWhere.Append(" And AA.HardwareId=@HId");
                    _hId = true;
                }
                // When unchecked, only Source=0 rows are listed. Rows written by
                // SaveRecordToBrirariaDb carry Source=1, so they appear only while this box is
                // ticked.
                if (!chkSaveInEOSDB.Checked)
                {
                    strWhere.Append(" And AA.Source=0");
                }
                query.Append(strWhere);
                // Runs only with a card filter in WinKart mode. For each matching row AA, the
                // UNION also selects BB, the row just before it on the same device (the highest
                // ClockRecordId below AA's), when BB's RecordId is a special card. Example: with
                // card 500 filtered and rows 41 (a special card) and 42 (card 500) on one device,
                // row 42 matches and pulls in row 41.
                if (_recId && _manualTransferMode == AppUtils.ManualTransferMode.Winkart)
                {
                    BRIRARIA.DataAccessLayer.Hardware.IntelligentIOStateProcessing state = BRIRARIA.DataAccessLayer.Hardware.IntelligentIOStateProcessing.Off;
                    var winKart = GetWinKart(ref state);
                    if (winKart != null)
                    {
                        IList<long> specialCards = winKart.GetSpecialCards();
                        if (specialCards.Count > 0)
                        {
                            var specialCardString = new System.Text.StringBuilder();
                            // The special card numbers are joined with commas for the IN list; for
                            // example, 7, 12 and 30 give "7,12,30". They enter the text as
                            // numbers, not as parameters.
                            for (var i = 0; i < specialCards.Count; i++)
                            {
                                specialCardString.Append(specialCards[i].ToString());
                                if (i < specialCards.Count - 1)
                                {
                                    specialCardString.Append(",");
                                }
                            }
                            query.AppendLine(" Union ");
                            query.AppendLine("Select BB.ClockRecordId,BB.HardwareId HId,BB.HardwareAddress,BB.HardwareCode,CC.HardwareName,");
                            query.Append("BB.RecordId,BB.RecordDateTime,BB.RecordRawData,BB.Source,BB.IoType,BB.IsMission,BB.IsVacation,BB.AbsenceType,BB.RecordSource ");
                            query.Append("From ClockRecord AA Left Outer Join Hardware CC On(AA.HardwareId=CC.HardwareId) ");
                            query.Append("Inner Join ClockRecord BB On ");
                            query.Append("(");
                            query.Append("BB.HardwareId=AA.HardwareId And ");
                            query.Append("BB.RecordId In (" + specialCardString + ") And ");
                            query.Append("BB.ClockRecordId=(Select Max(ClockRecordId) From ClockRecord DD Where DD.Limited=0 And AA.Limited=0 And DD.HardwareId=AA.HardwareId and DD.ClockRecordId<AA.ClockRecordId)");
                            query.Append(")");
                            // strWhere is appended again so that the filters apply to AA, the row
                            // whose predecessor is pulled in.
                            query.Append(strWhere);
                        }
                    }
                }
                // The semicolon ends the temp-table statement. The SELECT that follows is the
                // batch's only result set, and Fill maps its columns into _dtClockRecords by name.
                query.AppendLine(" Order By RecordDateTime Asc,HId Asc,ClockRecordId Asc;");
                query.AppendLine("Select TR.ClockRecordId,HId,HardwareAddress,HardwareCode,HardwareName,");
                query.Append("RecordId,RecordDateTime,RecordRawData,IOPic.Pic,Source,IoType,IsMission,IsVacation,AbsenceType,RecordSource ");
                query.Append("From #TempRecs TR ");
                // Pictures come from SrvIOPics in the BRIRARIAPics database, matched on
                // ClockRecordId. Rows without a picture get NULL in Pic.
                query.Append("Left Outer Join BRIRARIAPics..SrvIOPics IOPic On(TR.ClockRecordId = IOPic.Id) ");
                query.Append("INNER JOIN vw_ClockRecordNonRepeated ON TR.ClockRecordId = vw_ClockRecordNonRepeated.ClockRecordId ");


                using (SqlConnection cnn = new SqlConnection(AppUtils.ApplicationConnectionStr))
                {
                    var da = new SqlDataAdapter(query.ToString(), cnn);
                    // A timeout of 0 lets the query run without a time limit.
                    da.SelectCommand.CommandTimeout = 0;
                    da.SelectCommand.Parameters.AddWithValue("@HardwareGroupId", HardwareGroupId);
                    if (_beginRecordDateTime)
                    {
                        da.SelectCommand.Parameters.AddWithValue("@BeginRecordDateTime", _transferRecStartDateTime.Value);
                    }
                    if (_endRecordDateTime)
                    {
                        da.SelectCommand.Parameters.AddWithValue("@EndRecordDateTime", _transferRecEndDateTime.Value);
                    }
                    if (_recId)
                    {
                        da.SelectCommand.Parameters.AddWithValue("@RecId", Convert.ToInt64(txtBoxCardNo.Text));
                    }
                    if (_hId)
                    {
                        // cmbClock has no ValueMember, so SelectedValue is the selected Hardware
                        // object itself.
                        da.SelectCommand.Parameters.AddWithValue("@HId", ((BRIRARIA.DataAccessLayer.Hardware.Hardware)cmbClock.SelectedValue).HardwareId);
                    }
                    da.Fill(_dtClockRecords);
                }
            }

            waitPanel.Visible = false;
            progressBar1.Style = ProgressBarStyle.Blocks;
            transferCountTSLabel.Text = "0";
            recordCountTSLabel.Text = "0";

            recordCountTSLabel.Text = _dtClockRecords.Rows.Count.ToString();
            // Transfer is enabled only when the load left at least one row in the grid.
            btnTransfer.Enabled = clockRecords.Rows.Count > 0 ;
            Application.DoEvents();

        }


        /// <summary>
        /// Makes one column per public instance property, named and typed as that property, then
        /// one row per item with values in the same order. An empty sequence gives a table with
        /// columns and no rows.
        /// </summary>
        private static DataTable ToDataTable<T>(IEnumerable<T> items)
        {
            var tb = new DataTable(typeof(T).Name);

            var props = typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (var prop in props)
            {
                tb.Columns.Add(prop.Name, prop.PropertyType);
            }

            foreach (var item in items)
            {
                var values = new object[props.Length];
                for (var i = 0; i < props.Length; i++)
                {
                    values[i] = props[i].GetValue(item, null);
                }

                tb.Rows.Add(values);
            }

            return tb;
        }

        /// <summary>
        /// Returns a new table with the distinct combinations of the given columns. It is taken
        /// from the default view, so that view's current sort and row filter apply.
        /// </summary>
        public DataTable GetDistinctRecords(DataTable dt, string[] Columns)
        {
            DataTable dtSelected = dt.DefaultView.ToTable(true, Columns);
            return dtSelected;
        }

        /// <summary>
        /// Needs a device selected in cmbClock; its id, address, code and name are copied into
        /// every row. After a file is picked, the steps are: parse, drop duplicates, apply the date
        /// and card filters, then fill _dtClockRecords and the index map. The finally block runs on
        /// every exit, including a cancelled dialog and the early return for an empty file.
        /// </summary>
        private void LoadDataFromFile()
        {
            var hardware = (BRIRARIA.DataAccessLayer.Hardware.Hardware)cmbClock.SelectedItem;
            if (hardware == null) return;

            btnTransfer.Enabled = false;

            try
            {
                StFile stFile = new StFile();
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                openFileDialog.FilterIndex = 2;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() != DialogResult.OK) return;
                PrepareWaitPanel();
                _cancelProgress = false;
                _recordCount = 0;

                waitPanel.Visible = true;
                progressBar1.Style = ProgressBarStyle.Marquee;
                Application.DoEvents();
                _dtClockRecords.Clear();
                _clockRecordOfReadingFileDictionary.Clear();
                // Solar is used only when the date type list is visible and its first entry is
                // chosen; otherwise the file is read as Gregorian.
                var st = cmbDateType.Visible && cmbDateType.SelectedIndex == 0 ? DateType.Solar : DateType.Gregorian;
                try
                {

                    var formatType = (FileRecordType)cmbClockType.SelectedItem;

                    stFile.GetRecordsFromFile(openFileDialog.FileName, formatType, out _clockRecordOfReadingFile, st);

                    _repeatedRecordsList?.Clear();
                    _nonRepeated?.Clear();
                    // Duplicates are found by searching the kept list for the same ID and
                    // DateTime, so each record is compared with every kept one. For example,
                    // records (5, 08:00), (5, 08:00) and (5, 09:00) keep the first and third and
                    // list the second as repeated.
                    foreach (var clockRecord in _clockRecordOfReadingFile)
                    {
                        if (_nonRepeated.Any(item => item.ID == clockRecord.ID && item.DateTime == clockRecord.DateTime))
                        {
                            _repeatedRecordsList.Add(clockRecord.ToString());
                        }
                        else
                        {
                            _nonRepeated.Add(clockRecord);
                        }

                    }
                    // The list is refilled with the kept records, so the counts and filters below
                    // see each ID and time only once.
                    _clockRecordOfReadingFile?.Clear();
                    _clockRecordOfReadingFile.AddRange(_nonRepeated);
                    // A file without records returns here, and the finally block still runs.
                    if (!_clockRecordOfReadingFile.Any()) return;
                }
                catch (Exception ex)
                {
                    PelriLio.MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
                // The start filter compares to the minute: each record's time and the bound are
                // written as "yyyy/MM/dd HH:mm" text and parsed back, so 08:15:40 counts as 08:15.
                // If no record reaches the bound from GetGregorianDateTime, the bound from
                // GetShamsiDateShort is tried. A match on that second bound sets findMatch, which
                // makes the end filter use the matching end bound.
                if (fromDateTime.Checked && _transferRecStartDateTime.HasValue)
                {
                    string fromDate = GetGregorianDateTime(_transferRecStartDateTime.Value);
                    string endDate = GetGregorianDateTime(_transferRecEndDateTime.Value);
                    string fromDateSh = _transferRecStartDateTime.Value.GetShamsiDateShort(true);
                    string endDateSh = _transferRecEndDateTime.Value.GetShamsiDateShort(true);

                    bool findMatch = false;
                    var clockRecords = _clockRecordOfReadingFile.Where(c => Convert.ToDateTime(c.DateTime.ToString("yyyy/MM/dd HH:mm")) >= Convert.ToDateTime(fromDate)).ToList();
                    if (clockRecords.Count == 0)
                    {
                        clockRecords = _clockRecordOfReadingFile.Where(c => Convert.ToDateTime(c.DateTime.ToString("yyyy/MM/dd HH:mm")) >= Convert.ToDateTime(fromDateSh)).ToList();
                        findMatch = clockRecords.Count > 0;
                    }
                    else
                    {
                        // Only a match on the first bound is stored here. A match on the second
                        // bound stays in clockRecords until the end filter below uses it.
                        _clockRecordOfReadingFile = clockRecords;
                    }
                    if (untilDateTime.Checked && _transferRecEndDateTime.HasValue)
                    {
                        if (!findMatch)
                        {
                            _clockRecordOfReadingFile = _clockRecordOfReadingFile.Where(c => Convert.ToDateTime(c.DateTime.ToString("yyyy/MM/dd HH:mm")) <= Convert.ToDateTime(endDate)).ToList();
                        }
                        else
                        {
                            _clockRecordOfReadingFile = clockRecords.Where(c => Convert.ToDateTime(c.DateTime.ToString("yyyy/MM/dd HH:mm")) <= Convert.ToDateTime(endDateSh)).ToList();
                        }

                    }
                }
                // A card number that does not parse as a long leaves numValue at 0, so only
                // records with ID 0 remain.
                if (cardNo.Checked && !String.IsNullOrEmpty(txtBoxCardNo.Text.Trim()))
                {
                    long numValue = 0;
                    long.TryParse(txtBoxCardNo.Text.Trim(), out numValue);
                    _clockRecordOfReadingFile = _clockRecordOfReadingFile.Where(c => c.ID == numValue).ToList();
                }

                // key advances only after Rows.Add succeeds, so key i always names the row at
                // position i. A row that fails to add does not shift the later keys.
                var key = 0;
                foreach (var item in _clockRecordOfReadingFile)
                {
                    try
                    {
                        var newRow = _dtClockRecords.NewRow();
                        newRow["HId"] = hardware.HardwareId;
                        newRow["HardwareAddress"] = hardware.Address;
                        newRow["HardwareCode"] = hardware.HardwareCode;
                        newRow["HardwareName"] = hardware.HardwareName;
                        newRow["RecordId"] = item.ID;
                        newRow["RecordDateTime"] = item.DateTime;
                        newRow["RecordRawData"] = item.RawData;
                        _dtClockRecords.Rows.Add(newRow);
                        _clockRecordOfReadingFileDictionary.Add(key++, item);
                    }
                    catch (Exception exception)
                    {
                        PelriLio.MessageBox.Show(exception.Message);
                        continue;
                    }
                }
            }
            finally
            {
                waitPanel.Visible = false;
                progressBar1.Style = ProgressBarStyle.Blocks;
                transferCountTSLabel.Text = "0";
                RepeatedCountTSLabel.Text = "0";
                // The count shown is the filtered list's size, which can exceed the table's row
                // count if some rows failed to add.
                recordCountTSLabel.Text = _clockRecordOfReadingFile.Count.ToString();
                if (_repeatedRecordsList?.Count > 0)
                {
                    RepeatedCountTSLabel.Text = _repeatedRecordsList.Count.ToString();
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Both branches use the same pattern. Index 0 (the solar choice) formats with the current
        /// culture, where "/" becomes the culture's date separator and the culture's calendar
        /// applies. Any other index, including -1 for an empty list, formats with the invariant
        /// culture.
        /// </summary>
        private string GetGregorianDateTime(DateTime value)
        {
            if (cmbDateType.SelectedIndex == 0)
            {
                return value.ToString("yyyy/MM/dd HH:mm");
            }
            else
            {
                return value.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Only raises the flag. Each transfer loop stops after finishing its current row.
        /// </summary>
        private void BtnCancelClick(object sender, System.EventArgs e)
        {
            _cancelProgress = true;
        }

        /// <summary>
        /// Formats only the date column, and in the file mode only when the
        /// FileTransferDateConversion setting reads as true. Years above 2000 go through
        /// AppUtils.FormatDateTime. Older years are written by hand with the time first; for
        /// example, year 1234, month 5, day 6 at 07:05 gives " 07:05 1234/05/06".
        /// </summary>
        private void ClockRecordsCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (clockRecords.Columns[e.ColumnIndex].Name.Equals("RecordDateTime"))
            {
                bool.TryParse(Settings.Default.FileTransferDateConversion.ToString(), out bool converted);
                if (_manualTransferMode != AppUtils.ManualTransferMode.DbExportForOpenFile || converted)
                {
                    var tm = (DateTime)(clockRecords.Rows[e.RowIndex].Cells["RecordDateTime"].Value);
                    if (tm.Year > 2000)
                    {
                        e.Value = AppUtils.FormatDateTime(tm);
                    }
                    else
                    {
                        string dt = string.Format("{0:0000}/{1:00}/{2:00}", tm.Year, tm.Month, tm.Day); //for prevent of error in ToShortDateString in regions other than fa-IR
                        var tt = tm.ToString(" HH:mm");
                        e.Value = tt + " " + dt;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the grid is empty. An exception that escapes a routine is shown with
        /// the UnknownError text. An unknown mode throws ArgumentOutOfRangeException, which lands
        /// in the same handler.
        /// </summary>
        private void BtnTransferClick(object sender, System.EventArgs e)
        {
            if (this.clockRecords.RowCount == 0) return;
            try
            {
                switch (_manualTransferMode)
                {
                    case AppUtils.ManualTransferMode.Winkart:
                        WinKartTransfer();
                        break;
                    case AppUtils.ManualTransferMode.DbExport:
                        DbExportTransfer();
                        break;
                    case AppUtils.ManualTransferMode.EtsTimeAttendance:
                        EtsTimeAttendanceTransfer();
                        break;
                    case AppUtils.ManualTransferMode.Chargon:
                        ChargonWebApiTransfer();
                        break;
                    case AppUtils.ManualTransferMode.DbExportForOpenFile:
                        DbExportTransferFromFile();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(AppResources.UnknownError + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Scans the hardware groups and builds a WinKart from this group's first settings entry,
        /// but only if that entry is active. iiSp is written only in that case, so callers pass Off
        /// as the default. The approved-card list is loaded only when IO approval is on, and the
        /// stored password goes through Crypto.RijndaelDecrypt before use. Returns null when no
        /// active entry exists.
        /// </summary>
        private BRIRARIA.WinKart.WinKart GetWinKart(ref BRIRARIA.DataAccessLayer.Hardware.IntelligentIOStateProcessing iiSp)
        {
            BRIRARIA.WinKart.WinKart winKart = null;
            using (var brirariaDb = new BRIRARIA.DataAccessLayer.Hardware.EOSDB(AppUtils.ApplicationConnectionStr))
            {
                foreach (var hardwareGroup in brirariaDb.HardwareGroups)
                {
                    if (hardwareGroup.HardwareGroupId == HardwareGroupId && hardwareGroup.WinKarts.Count() > 0)
                    {
                        var ioApprovedlistItems = new List<BRIRARIA.WinKart.IoApprovedlist>();
                        var winKartData = hardwareGroup.WinKarts[0];
                        if (winKartData.IsActive)
                        {
                            if (winKartData.IsActiveIOApproved)
                            {
                                ioApprovedlistItems = SetIoApprovedlist();
                            }
                            iiSp = winKartData.IntelligentIOStateProcessing;

                            winKart = new BRIRARIA.WinKart.WinKart(winKartData.ServerName,
                            (BRIRARIA.Utils.SQLServerLoginType)winKartData.LoginType,
                            winKartData.Login,
                            Utils.Crypto.RijndaelDecrypt(winKartData.Password, "WinKart"),
                            winKartData.DatabaseName,
                            iiSp != BRIRARIA.DataAccessLayer.Hardware.IntelligentIOStateProcessing.Off,
                            winKartData.IsActiveIOApproved,
                            ioApprovedlistItems);
                        }
                    }
                }
            }
            return winKart;
        }

        /// <summary>
        /// Copies every IOApprovedlists row into the WinKart type, mapping CardNumber to
        /// KardNumber.
        /// </summary>
        private List<BRIRARIA.WinKart.IoApprovedlist> SetIoApprovedlist()
        {
            List<BRIRARIA.WinKart.IoApprovedlist> ioApprovedlists = new List<BRIRARIA.WinKart.IoApprovedlist>();
            using (var brirariaDb = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                foreach (var itm in brirariaDb.IOApprovedlists.ToList())
                {
                    var ioApprovedlist = new BRIRARIA.WinKart.IoApprovedlist
                    {
                        Id = itm.Id,
                        KardNumber = itm.CardNumber,
                        PerNo = itm.PerNo
                    };
                    ioApprovedlists.Add(ioApprovedlist);
                }
            }
            return ioApprovedlists;
        }

        /// <summary>
        /// Saves each table row through WinKart between BeginSavingRecords and EndSavingRecords. It
        /// then marks the processed ClockRecordIds in batched UPDATE statements: WinKartIISP1=1
        /// always, and WinKartIISP2=1 when the processing state is OnWithLog or higher. It walks
        /// _dtClockRecords in load order and reads grid row i only for its selection, so the table
        /// and the grid must list rows in the same order.
        /// </summary>
        private void WinKartTransfer()
        {
            try
            {

                // strerrorlog ends up holding only what the last SaveRecord call wrote. The final
                // message uses it to choose the RPCard text.
                string strerrorlog = string.Empty;
                // Set only by the outer per-row catch. Save failures caught inside go to the
                // repeated list instead and do not change the final message.
                bool mblnHasError = false;
                int counter = 0;
                _repeatedRecordsList.Clear();
                RepeatedCountTSLabel.Text = "0";
                PrepareWaitPanel();
                _cancelProgress = false;

                waitPanel.Visible = true;
                Application.DoEvents();

                BRIRARIA.DataAccessLayer.Hardware.IntelligentIOStateProcessing iiSp = BRIRARIA.DataAccessLayer.Hardware.IntelligentIOStateProcessing.Off;
                BRIRARIA.WinKart.WinKart winKart = GetWinKart(ref iiSp);

                if (winKart != null)
                {
                    // counter1 counts the ids in clockRecordIds. startRecordId and endRecordId
                    // hold the open run of consecutive ids, and are -1 when no run is open.
                    int counter1 = 0;
                    int startRecordId = -1;
                    int endRecordId = -1;
                    string setFieldsFlag = string.Empty;
                    // The comparison relies on the enum's numeric order: every state from
                    // OnWithLog upward also sets WinKartIISP2.
                    if (iiSp >= BRIRARIA.DataAccessLayer.Hardware.IntelligentIOStateProcessing.OnWithLog)
                    {
                        setFieldsFlag = ",WinKartIISP2=1";
                    }

                    var clockRecordIds = new System.Text.StringBuilder();
                    var wheres = new System.Text.StringBuilder();
                    clockRecordIds.Append("(");

                    // The bar's maximum is the full row count, including rows that
                    // onlySelectedRows will skip.
                    progressBar1.Maximum = _dtClockRecords.Rows.Count;
                    winKart.BeginSavingRecords();
                    var eosdb = DALUtils.CreateNewEOSDB();
                    string hardwarename = string.Empty;
                    for (int i = 0; i < _dtClockRecords.Rows.Count; i++)
                    {
                        try
                        {
                            if (onlySelectedRows.Checked)
                            {
                                if (!clockRecords.Rows[i].Selected) continue;
                            }
                            var id = 0;
                            try
                            {
                                // A ClockRecordId that is not an int, such as DBNull, leaves id at
                                // 0. That 0 then takes part in the grouping below.
                                id = (int)_dtClockRecords.Rows[i][0];
                            }
                            catch
                            {

                            }
                            var hardware = eosdb.GetHardware((int)_dtClockRecords.Rows[i][1]);
                            try
                            {

                                ClockRecord cRec;
                                try
                                {
                                    // Passed to ClockRecord.Parse: 1 for the nine hardware types
                                    // listed, 0 for all others. Every transfer routine repeats the
                                    // same list.
                                    byte isIssph = (hardware.HardwareType == HardwareTypes.StProo ||
                                        hardware.HardwareType == HardwareTypes.StProz ||
                                        hardware.HardwareType == HardwareTypes.StFace_Z ||
                                        hardware.HardwareType == HardwareTypes.BioCop ||
                                        hardware.HardwareType == HardwareTypes.StNitgen ||
                                        hardware.HardwareType == HardwareTypes.PulsePw1500 ||
                                        hardware.HardwareType == HardwareTypes.StPlus ||
                                        hardware.HardwareType == HardwareTypes.StPack ||
                                    hardware.HardwareType == HardwareTypes.BioWin30
                                        ? (byte)1 : (byte)0);
                                    // For StFace_Z and StProz, a row with raw data is rebuilt from
                                    // its columns by GetEsEys_StFaceZClockrecord, and a row
                                    // without raw data goes to ClockRecord.Parse. Other types
                                    // always use Parse.
                                    if ((hardware.HardwareType == HardwareTypes.StFace_Z || hardware.HardwareType == HardwareTypes.StProz))
                                    {


                                        if (!string.IsNullOrEmpty(clockRecords.Rows[i].Cells[7].Value.ToString()))
                                        {
                                            cRec = GetEsEys_StFaceZClockrecord(i);
                                        }
                                        else
                                        {
                                            cRec = ClockRecord.Parse((string)_dtClockRecords.Rows[i][7], (DateTime)_dtClockRecords.Rows[i][6], DateType.Gregorian, true, isIssph);
                                        }
                                    }
                                    else
                                        cRec = ClockRecord.Parse((string)_dtClockRecords.Rows[i][7], (DateTime)_dtClockRecords.Rows[i][6], DateType.Gregorian, true, isIssph);

                                }
                                catch 
                                {
                                    // If parsing fails, the raw text is first tried as
                                    // Windows-1252 bytes through TryParseHdlcWithoutCrcChek. Then
                                    // StFile.TryParseFileRecordStPro tries it as a solar record,
                                    // using the R2 box. If both fail, the Parse exception is
                                    // rethrown to the row's error handler.
                                    if (!ClockRecord.TryParseHdlcWithoutCrcChek(System.Text.Encoding.GetEncoding(1252).GetBytes((string)_dtClockRecords.Rows[i][7]), out cRec))
                                    {
                                        var crec = StFile.TryParseFileRecordStPro((string)_dtClockRecords.Rows[i][7], DateType.Solar, chkIsForR2.Checked);
                                        if (crec == null) throw;
                                        cRec = crec;
                                    }

                                }
                             


                                try
                                {
                                    // A non-empty picture is wrapped in a MemoryStream on the
                                    // record. The finally below closes that stream whether the
                                    // save works or not.
                                    if (_dtClockRecords.Rows[i][8] != DBNull.Value)
                                    {
                                        var binaryData = (byte[])_dtClockRecords.Rows[i][8];
                                        if (binaryData.Length != 0)
                                        {
                                            var ms = new MemoryStream(binaryData);
                                            cRec.ImageData = ms;
                                        }
                                    }
                                    hardwarename = string.Empty;
                                    if (!winKart.SaveRecord(cRec, (int)_dtClockRecords.Rows[i][1], (int)_dtClockRecords.Rows[i][2],
                                        (int)_dtClockRecords.Rows[i][3], false, out strerrorlog, _dtClockRecords.Rows[i]["HardwareName"].ToString(), chkCheckIoInfo.Checked, out hardwarename))
                                    {
                                        // A false return throws LastError, or a generic error when
                                        // none is set, so the row ends in the catch below.
                                        throw winKart.LastError ?? new InvalidOperationException("Save Winkart Record");
                                    }
                                    // An RPCARD result also counts as a failure for this row. The
                                    // message includes the device name that SaveRecord returned.
                                    if (strerrorlog.ToUpper() == "RPCARD")
                                    {
                                        throw new InvalidOperationException("Repeated Winkart Record in "+ hardwarename);
                                    }
                                }
                                finally
                                {
                                    if (cRec.ImageData != null)
                                    {
                                        cRec.ImageData.Close();
                                    }
                                }
                                // counter counts saved rows only. The bar gets the value before
                                // the increment, so it stays below Maximum even when every row is
                                // saved.
                                progressBar1.Value = counter++;
                                transferCountTSLabel.Text = counter.ToString();
                                Application.DoEvents();

                            }
                            catch (Exception e)
                            {
                                // With ShowErrors on, each failure pops a message with the row's
                                // ClockRecordId. Otherwise the failure is added to
                                // _repeatedRecordsList and shows through the repeated-count link.
                                if (Settings.Default.ShowErrors)
                                {
                                    PelriLio.MessageBox.Show(id + "__" + e);
                                }
                                else
                                {
                                    RepeatedCountTSLabel.Text = Convert.ToString(_repeatedRecordsList.Count + 1);
                                    _repeatedRecordsList?.Add($"ClockRecordId = {id} , Message : {e.Message}");
                                }
                            }

                            //گروه بندی بهینه رکوردهای ثبت نشده
                            if (startRecordId == -1)
                            {
                                // Every row that gets this far is grouped, whether its save worked
                                // or not, and is later marked by the UPDATE. Here a run opens at
                                // this id, and ids that follow one by one extend it.
                                startRecordId = endRecordId = id;
                                // No later row closes a run that the last row starts, so its id is listed here.
                                if ((i + 1) >= _dtClockRecords.Rows.Count)
                                {
                                    if (counter1 > 0)
                                    {
                                        clockRecordIds.Append(",");
                                    }
                                    clockRecordIds.Append(id);
                                    counter1++;
                                }
                            }
                            else
                            {
                                // Trace of ids 10, 11, 12, 20, 21, 22, with 22 as the last row. 10
                                // opens a run, and 11 and 12 extend it. At 20, endRecordId becomes
                                // 13, not 20, so "Between 10 AND 12" is added and 20 is listed
                                // alone. 21 opens a new run; at 22, the last row, the difference
                                // is 1, so "21,22" is listed.
                                endRecordId++;
                                if (endRecordId != id || (i + 1) >= _dtClockRecords.Rows.Count)
                                {
                                    // A difference of 1 means the run held a single id, so that id
                                    // and the current one are listed separately. For example, 10
                                    // followed by 15 gives "10,15".
                                    if (endRecordId - startRecordId == 1)
                                    {
                                        if (counter1 > 0)
                                        {
                                            clockRecordIds.Append(",");
                                        }
                                        clockRecordIds.Append(startRecordId + "," + id);
                                        startRecordId = endRecordId = -1;
                                        counter1 += 2;
                                    }
                                    else
                                    {
                                        // Otherwise the range ends at endRecordId - 1, because
                                        // endRecordId has already moved past the run. The current
                                        // id is listed on its own, and no run stays open.
                                        if (wheres.Length != 0)
                                        {
                                            wheres.Append(" OR ");
                                        }
                                        wheres.Append("ClockRecordId Between " + startRecordId + " AND " + (endRecordId - 1));
                                        if (counter1 > 0)
                                        {
                                            clockRecordIds.Append(",");
                                        }
                                        clockRecordIds.Append(id);
                                        counter1++;
                                        startRecordId = endRecordId = -1;
                                    }
                                }
                            }

                            // A batch is written on cancel, at the last row, or once 100 single
                            // ids are listed. counter1 only rises in steps that also close the
                            // run, or at the last row where the id is listed anyway. So a batch
                            // cut at 100 never leaves an open run unmarked.
                            if (_cancelProgress || counter1 >= 100 || (i + 1) >= _dtClockRecords.Rows.Count)
                            {
                                // A run still open when the transfer is cancelled is marked too.
                                if (_cancelProgress && startRecordId != -1)
                                {
                                    if (wheres.Length != 0)
                                    {
                                        wheres.Append(" OR ");
                                    }
                                    wheres.Append("ClockRecordId Between " + startRecordId + " AND " + endRecordId);
                                }
                                clockRecordIds.Append(")");

                                using (SqlConnection cnn = new SqlConnection(AppUtils.ApplicationConnectionStr))
                                {
                                    cnn.Open();
                                    var command = cnn.CreateCommand();
                                    // Listed ids go into the IN list, and ranges are ORed after
                                    // it. For example: "Update ClockRecord Set WinKartIISP1=1
                                    // Where ClockRecordId in(20,21,22) OR ClockRecordId Between 10
                                    // AND 12".
                                    command.CommandText =
                                        "Update ClockRecord Set WinKartIISP1=1" +
                                        setFieldsFlag;
                                    if (counter1 > 0)
                                    {
                                        command.CommandText +=
                                           " Where ClockRecordId in" + clockRecordIds;
                                        if (wheres.Length > 0)
                                        {
                                            command.CommandText +=
                                                " OR " + wheres;
                                        }
                                    }
                                    else if (wheres.Length > 0)
                                    {
                                        command.CommandText +=
                                           " Where " + wheres;
                                    }
                                    // With nothing collected there is no WHERE, and nothing to mark.
                                    if (counter1 > 0 || wheres.Length > 0)
                                        command.ExecuteNonQuery();
                                }

                                counter1 = 0; //Must be after executing sql
                                // The buffers are reset for the next batch. The "(" is put back
                                // because each flush closes the list with ")".
                                clockRecordIds.Length = 0;
                                clockRecordIds.Append("(");
                                startRecordId = endRecordId = -1;
                                wheres.Length = 0;
                                transferCountTSLabel.Text = counter.ToString();
                                Application.DoEvents();
                            }

                            // A cancel ends the loop only after the batch above has marked the
                            // rows already processed.
                            if (_cancelProgress) break;
                        }
                        catch (Exception ex)
                        {
                            mblnHasError = true;
                        }
                    }
                    // Also runs after a cancel, since the break only leaves the loop.
                    winKart.EndSavingRecords();
                }
                else
                {

                    PelriLio.MessageBox.Show("Winkart Error 1");
                }

                waitPanel.Visible = false;
                progressBar1.Style = ProgressBarStyle.Blocks;
                transferCountTSLabel.Text = counter.ToString();
                Application.DoEvents();

                // Error in Winkart
                if (mblnHasError || (strerrorlog?.ToUpper().Equals("RPCARD") ?? false))
                {
                    // The RPCard text appears only when the last SaveRecord call wrote RPCARD.
                    // Errors from the outer catch show the general error text.
                    PelriLio.MessageBox.Show(
                        strerrorlog?.ToUpper().Equals("RPCARD") ?? false ? AppResources.RPCard : AppResources.TransferFinishedWithError,
                        AppResources.ErrorStr,
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                        AppUtils.MessageBoxOption, false);
                }
                else
                {
                    PelriLio.MessageBox.TimerInterval = 3000;
                    PelriLio.MessageBox.TimerActivate = true;
                    PelriLio.MessageBox.Show(
                        AppResources.TransferFinishedSuccessfully, string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                        AppUtils.MessageBoxOption, false);
                }

            }
            catch (Exception)
            {
                PelriLio.MessageBox.Show(AppResources.TransferFinishedWithError, AppResources.ErrorStr,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption, false);

            }

        }

        /// <summary>
        /// Replaces _dtClockRecords with a copy sorted by RecordDateTime and rebinds the grid.
        /// Afterwards table row i and grid row i are the same record, in time order. The export
        /// routines call it only when all rows are sent.
        /// </summary>
        private void SortDatatable()
        {
            using (var dv = _dtClockRecords.DefaultView)
            {
                dv.Sort = "RecordDateTime Asc";
                _dtClockRecords = dv.ToTable();
            }
            this.clockRecords.DataSource = _dtClockRecords;
            // Mono keeps the Pic column made at load (see there) first when the grid is bound anew, so the
            // transfers' cell indexes would read the wrong columns: it goes back to its place.
            var pic = clockRecords.Columns["Pic"];
            clockRecords.Columns.Remove(pic);
            clockRecords.Columns.Insert(_dtClockRecords.Columns.IndexOf("Pic"), pic);
        }

        /// <summary>
        /// Sends each grid row to the DBExportManager set up for this group. Cells are read by
        /// column name, and the rows are sorted by time first unless only selected rows go.
        /// InitializeForSaveRecord is skipped for an XML connection or when file transfer is
        /// required. BeginSavingRecords and EndSavingRecords are skipped only in the latter case.
        /// </summary>
        private void DbExportTransfer()
        {
            var transferError = false;
            var exportManager = new BRIRARIA.Utils.DBExportManager
            {
                HardwareGroupsId = HardwareGroupId
            };
            exportManager.Load(AppUtils.ApplicationConnectionStr, false);
            if (!_fileTransferRequired && exportManager.ConnectionType != BRIRARIA.Utils.ConnectionType.XML)
            {
                exportManager.InitializeForSaveRecord(AppUtils.ApplicationConnectionStr);
            }
            int counter = 0;
            PrepareWaitPanel();
            _cancelProgress = false;

            waitPanel.Visible = true;
            Application.DoEvents();

            progressBar1.Maximum = _dtClockRecords.Rows.Count;
            if (!_fileTransferRequired)
            {
                exportManager.BeginSavingRecords();
            }
            var eosdb = DALUtils.CreateNewEOSDB();
            if (!onlySelectedRows.Checked)
            {
                SortDatatable();
            }
            // ids holds the HardwareIds the user has agreed to skip. isAgreed stays true after any
            // OK answer.
            var ids = new List<int>();
            var isAgreed = false;
            for (int i = 0; i < clockRecords.Rows.Count; i++)
            {
                if (onlySelectedRows.Checked)
                {
                    if (!clockRecords.Rows[i].Selected) continue;
                }
                var recId = Convert.ToInt64(clockRecords.Rows[i].Cells["RecordId"].Value);
                var hardware = eosdb.GetHardware(Convert.ToInt32(clockRecords.Rows[i].Cells["HId"].Value));
                // A row whose device is missing prompts once per new HardwareId. OK skips the row
                // and remembers the id; Cancel stops the transfer with the error message. For
                // missing ids 5, 5, 7, the first 5 prompts, the second 5 is skipped silently, and
                // 7 prompts again.
                if ((hardware == null) && (null == hardware))
                {
                    var hid = Convert.ToInt32(clockRecords.Rows[i].Cells["HId"].Value);
                    if (!ids.Any(n => n == hid)) isAgreed = false;
                    var dialogResult = isAgreed
                        ? DialogResult.OK
                        : PelriLio.MessageBox.Show(
                            string.Format(AppResources.TransferDBHardwareIdNotFound, hid),
                            AppResources.ErrorStr,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2,
                            AppUtils.MessageBoxOption, true);
                    if (dialogResult == DialogResult.OK)
                    {
                        if (ids.All(n => n != hid)) ids.Add(hid);
                        isAgreed = true;
                        Application.DoEvents();
                        continue;
                    }
                    transferError = true;
                    break;
                }
                ClockRecord cRec = null;
                try
                {
                    try
                    {

                        byte isIssph = (hardware?.HardwareType == HardwareTypes.StProo ||
                            hardware?.HardwareType == HardwareTypes.StProz ||
                            hardware?.HardwareType == HardwareTypes.BioCop ||
                            hardware?.HardwareType == HardwareTypes.StFace_Z ||
                            hardware?.HardwareType == HardwareTypes.StNitgen ||
                            hardware?.HardwareType == HardwareTypes.PulsePw1500 ||
                            hardware?.HardwareType == HardwareTypes.StPlus ||
                            hardware?.HardwareType == HardwareTypes.StPack ||
                            hardware?.HardwareType == HardwareTypes.BioWin30
                            ? (byte)1 : (byte)0);
                        // A StFace_Z row without raw data is rebuilt from its columns. Every other
                        // row is parsed, and the grid's RecordId replaces the parsed ID when they
                        // differ.
                        if (hardware?.HardwareType == HardwareTypes.StFace_Z && string.IsNullOrEmpty(this.clockRecords.Rows[i].Cells["RecordRawData"].Value.ToString()))
                        {
                            cRec = GetEsEys_StFaceZClockrecord(i);
                        }
                        else
                        {
                            cRec = ClockRecord.Parse(this.clockRecords.Rows[i].Cells["RecordRawData"].Value.ToString(), Convert.ToDateTime(this.clockRecords.Rows[i].Cells["RecordDateTime"].Value), DateType.Gregorian, true, isIssph);
                            if (cRec.ID != recId) cRec.ID = Convert.ToInt64(recId);
                        }

                    }
                    catch
                    {

                        // A failed parse falls back step by step. First TryParseHdlc reads the raw
                        // text as Windows-1252 bytes. Then the XOR repair below is tried. Last, a
                        // bare record is built from the row's date and card number, with
                        // FingerPrint set and Camera and Card cleared.
                        try
                        {
                            if (!ClockRecord.TryParseHdlc(System.Text.Encoding.GetEncoding(1252).GetBytes(this.clockRecords.Rows[i].Cells["RecordRawData"].Value.ToString()), out cRec))
                            {
                                throw;
                            }

                        }
                        catch
                        {
                            string rawData = this.clockRecords.Rows[i].Cells["RecordRawData"].Value.ToString();
                            // The repair XORs the characters from position 3 up to the one before
                            // last, drops the last character and appends the XOR result twice. The
                            // string grows by one; for example, 27 characters become 28.
                            int xord = 0;
                            for (int j = 3; j < rawData.Length - 1; j++)
                            {
                                xord ^= rawData[j];
                            }
                            rawData = rawData.Substring(0, rawData.Length - 1) + (char)xord + (char)xord;
                            try
                            {
                                cRec = ClockRecord.Parse(rawData, Convert.ToDateTime(this.clockRecords.Rows[i].Cells["RecordDateTime"].Value), DateType.Gregorian, true);
                                if (cRec.ID != recId) cRec.ID = Convert.ToInt64(recId);
                            }
                            catch (Exception)
                            {
                                var clockRecord = new ClockRecord
                                {
                                    DateTime = (Convert.ToDateTime(this.clockRecords.Rows[i].Cells["RecordDateTime"].Value)),
                                    ID = (Convert.ToInt64(recId)),
                                    FingerPrint = true,
                                    Camera = false,
                                    Card = false
                                };
                                cRec = clockRecord;
                            }
                        }
                    }


                    try
                    {

                        if (this.clockRecords.Rows[i].Cells["Pic"].Value != DBNull.Value)
                        {
                            var binaryData = (byte[])this.clockRecords.Rows[i].Cells["Pic"].Value;
                            if (binaryData.Length != 0)
                            {
                                var ms = new MemoryStream(binaryData);
                                cRec.ImageData = ms;
                            }
                        }
                        // HId and HardwareCode come from the grid row, not from the looked-up
                        // hardware.
                        exportManager.SaveRecord(
                            Convert.ToInt32(clockRecords.Rows[i].Cells["HId"].Value),
                            Convert.ToInt32(clockRecords.Rows[i].Cells["HardwareCode"].Value),
                            cRec, string.Empty, true, false);
                    }
                    finally
                    {
                        if (cRec.ImageData != null)
                        {
                            cRec.ImageData.Close();
                        }
                    }
                    progressBar1.Value = counter++;
                    transferCountTSLabel.Text = counter.ToString();
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    // A save error whose text contains "Operation must use an updateable query" is
                    // shown as a read-only database message and ends the method at once. Any other
                    // error marks the run as failed, and the loop moves on.
                    if (ex.ToString().Contains(
                    "Operation must use an updateable query"))
                    {
                        PelriLio.MessageBox.Show(AppResources.DataBaseIsReadonlyCannotInsertRow);
                        return;
                    }
                    transferError = true;
                }

                if (_cancelProgress) break;
            }
            if (!_fileTransferRequired) exportManager.EndSavingRecords();

            waitPanel.Visible = false;
            progressBar1.Style = ProgressBarStyle.Blocks;
            transferCountTSLabel.Text = counter.ToString();
            Application.DoEvents();

            if (transferError)
            {
                PelriLio.MessageBox.Show(AppResources.TransferFinishedWithError, AppResources.ErrorStr,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption, false);
            }
            else
            {
                PelriLio.MessageBox.TimerInterval = 3000;
                PelriLio.MessageBox.TimerActivate = true;
                PelriLio.MessageBox.Show(AppResources.TransferFinishedSuccessfully, string.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption, false);
            }

        }

        /// <summary>
        /// Saves the parsed records kept by LoadDataFromFile, not the grid's text: row i's record
        /// comes from the index map, and a row without an entry is skipped. Every record goes under
        /// the device now selected in cmbClock. With chkSaveInEOSDB ticked, each record is also
        /// written to the application database by SaveRecordToBrirariaDb. Here only
        /// _fileTransferRequired decides whether InitializeForSaveRecord runs.
        /// </summary>
        private void DbExportTransferFromFile()
        {
            var transferError = false;
            var exportManager = new BRIRARIA.Utils.DBExportManager
            {
                HardwareGroupsId = HardwareGroupId
            };
            exportManager.Load(AppUtils.ApplicationConnectionStr, false);
            if (!_fileTransferRequired)
            {
                exportManager.InitializeForSaveRecord(AppUtils.ApplicationConnectionStr);
            }
            int counter = 0;
            PrepareWaitPanel();
            _cancelProgress = false;

            waitPanel.Visible = true;
            Application.DoEvents();

            progressBar1.Maximum = _dtClockRecords.Rows.Count;
            if (!_fileTransferRequired)
            {
                exportManager.BeginSavingRecords();
            }
            var eosdb = DALUtils.CreateNewEOSDB();
            if (!onlySelectedRows.Checked)
            {
                SortDatatable();
            }
            for (int i = 0; i < _dtClockRecords.Rows.Count; i++)
            {
                if (onlySelectedRows.Checked)
                {
                    if (!clockRecords.Rows[i].Selected) continue;
                }
                var hardware = (BRIRARIA.DataAccessLayer.Hardware.Hardware)cmbClock.SelectedItem;
                // With no device selected, every row is skipped and the run ends with the success
                // message.
                if (hardware == null) continue;


                try
                {
                    ClockRecord cRec;
                    if (!_clockRecordOfReadingFileDictionary.TryGetValue(i, out cRec)) continue;
                    try
                    {
                        exportManager.SaveRecord(hardware.HardwareId, hardware.HardwareCode, cRec, string.Empty, true, false);
                        if (chkSaveInEOSDB.Checked)
                        {
                            SaveRecordToBrirariaDb(hardware, cRec);
                        }
                    }
                    finally
                    {
                        if (cRec.ImageData != null)
                        {
                            cRec.ImageData.Close();
                        }
                    }
                    progressBar1.Value = counter++;
                    transferCountTSLabel.Text = counter.ToString();
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    if (ex.ToString().Contains(
                    "Operation must use an updateable query"))
                    {
                        PelriLio.MessageBox.Show(AppResources.DataBaseIsReadonlyCannotInsertRow);
                        return;
                    }
                    transferError = true;
                }

                if (_cancelProgress) break;
            }
            if (!_fileTransferRequired) exportManager.EndSavingRecords();

            waitPanel.Visible = false;
            progressBar1.Style = ProgressBarStyle.Blocks;
            transferCountTSLabel.Text = counter.ToString();
            Application.DoEvents();

            if (transferError)
            {
                PelriLio.MessageBox.Show(AppResources.TransferFinishedWithError, AppResources.ErrorStr,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption, false);
            }
            else
            {
                PelriLio.MessageBox.TimerInterval = 3000;
                PelriLio.MessageBox.TimerActivate = true;
                PelriLio.MessageBox.Show(AppResources.TransferFinishedSuccessfully, string.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption, false);
            }
        }

        /// <summary>
        /// Writes one file record to the application database inside a lock. It skips the record
        /// when a row with the same HardwareId, RecordId and RecordDateTime already exists. Returns
        /// an empty string on success or on a duplicate; on failure it shows the exception text and
        /// returns it.
        /// </summary>
        private string SaveRecordToBrirariaDb(BRIRARIA.DataAccessLayer.Hardware.Hardware hardware, ClockRecord crec)
        {
            var result = string.Empty;
            lock (_winKartLock)
            {
                // A null RawData becomes empty so that the length check below can run.
                if (crec.RawData == null) crec.RawData = string.Empty;
                result = string.Empty;
                try
                {
                    using (SqlConnection cnn = new SqlConnection(AppUtils.ApplicationConnectionStr))
                    {

                        var dt = crec.DateTime;
                        // A year below 2000 is rebuilt by AppUtils.StrToDateTime from the date
                        // written with the invariant culture plus the time. That value is used for
                        // both the duplicate check and the insert.
                        if (crec.DateTime.Year < 2000)
                        {
                            dt = AppUtils.StrToDateTime(crec.DateTime.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture), crec.DateTime.ToString("HH:mm:ss"));
                        }
                        var command = cnn.CreateCommand();
                        command.CommandText =
                       "Select Count(*) from ClockRecord Where HardwareId=@HardwareId And RecordId = @RecordId And RecordDateTime=@RecordDateTime";
                        command.Parameters.AddWithValue("@HardwareId", hardware.HardwareId);
                        command.Parameters.AddWithValue("@RecordId", crec.ID);
                        command.Parameters.AddWithValue("@RecordDateTime", dt);
                        cnn.Open();
                        object queryResult = command.ExecuteScalar();
                        // Count(*) comes back as an int. Any count above 0 ends here without
                        // inserting.
                        if (queryResult != null && (int)queryResult > 0)
                        {
                            return string.Empty;
                        }

                        command.Parameters.Clear();
                        // The target table follows the StShineHasErrorId rule. Source is fixed at
                        // 1, which LoadData's Source=0 filter hides unless chkSaveInEOSDB is
                        // ticked.
                        command.CommandText =
                       "Insert Into [" +
                       (crec.ID != StShineHasErrorId ? "ClockRecord" : "ClockRecordForUnsuccessful") + "]" +
                       "(HardwareGroupId,HardwareId,HardwareAddress,HardwareCode," +
                       "RecordId,RecordDateTime,RecordRawData,ReadPointer,WinKartIISP1,WinKartIISP2,RecordSource," +
                       "IoType,IsMission,IsVacation,AbsenceType,Source) " +
                       "Values(@HardwareGroupId,@HardwareId,@HardwareAddress,@HardwareCode,@RecordId," +
                       "@RecordDateTime,@RecordRawData,@ReadPointer,@WinKartIISP1,@WinKartIISP2," +
                       "@RecordSource,@IoType,@IsMission,@IsVacation,@AbsenceType,1)";
                        command.Parameters.AddWithValue("@HardwareGroupId", HardwareGroupId);
                        command.Parameters.AddWithValue("@HardwareId", hardware.HardwareId);
                        command.Parameters.AddWithValue("@HardwareAddress", hardware.Address);
                        // The hardware code goes through GetHardwareCodeForWinkart, which keeps at
                        // most its first six characters.
                        command.Parameters.AddWithValue("@HardwareCode", GetHardwareCodeForWinkart(hardware));
                        command.Parameters.AddWithValue("@RecordId", crec.ID);
                        command.Parameters.AddWithValue("@RecordDateTime", dt);
                        var recordRawData = string.Empty;
                        // Raw data of up to 100 characters is stored whole; longer data keeps its
                        // first 99 characters.
                        if (crec.RawData.Length <= 100)
                        {
                            recordRawData = crec.RawData;
                        }
                        else
                        {
                            recordRawData = crec.RawData.Substring(0, 99);
                        }
                        command.Parameters.AddWithValue("@RecordRawData", recordRawData);
                        command.Parameters.AddWithValue("@ReadPointer", crec.ReadPointer);
                        command.Parameters.AddWithValue("@RecordSource", GetRecordSource(crec));
                        command.Parameters.AddWithValue("@IoType", GetRecordIoType(crec));
                        command.Parameters.AddWithValue("@IsMission", (crec.IsMission ? 1 : 0));
                        command.Parameters.AddWithValue("@IsVacation", (crec.IsLeaveOfAbsence ? 1 : 0));
                        // AbsenceType is stored one higher than the record's value, and only for
                        // missions or leaves with a value of 0 or more. For example, a mission
                        // with AbsenceType 0 stores 1, and a plain record stores 0.
                        command.Parameters.AddWithValue("@AbsenceType", ((crec.IsMission || crec.IsLeaveOfAbsence) && crec.AbsenceType >= 0 ? (crec.AbsenceType + 1) : 0));
                        // WinKartIISP1 is inserted as 1, the same flag WinKartTransfer sets on
                        // rows after saving them.
                        command.Parameters.AddWithValue("@WinKartIISP1", 1);
                        command.Parameters.AddWithValue("@WinKartIISP2", 0);
                        if (cnn.State == ConnectionState.Closed) cnn.Open();

                        command.ExecuteNonQuery();

                        if (crec.ID != StShineHasErrorId)
                        {
                            // The monitoring copy reuses the same text and parameters with the
                            // table name swapped. The replacement matches only while
                            // "[ClockRecord](" is followed directly by the column list starting
                            // with HardwareGroupId.
                            command.CommandText = command.CommandText.Replace("[ClockRecord](Ha", "[ClockRecord4Monitoring](Ha");
                            command.ExecuteNonQuery();
                            // _counter cycles from 0 to 99, so monitoring rows older than a day
                            // are deleted on the 1st, 101st, 201st and so on normal insert made by
                            // this form.
                            if (_counter == 0)
                            {
                                command.CommandText = $"DELETE FROM [EOSDB].[dbo].[ClockRecord4Monitoring] WHERE RecordDateTime < DATEADD(day, -1, GETDATE()) ";
                                command.Parameters.Clear();
                                command.ExecuteNonQuery();
                            }

                            _counter++;
                            _counter = _counter % 100;
                        }
                        if (crec.ImageData != null)
                        {
                            // The new row is found as the highest ClockRecordId with the same
                            // group, device, card and time, and the picture is stored under that
                            // id.
                            var id = -1;
                            var readRecIdDataAdapter = new SqlDataAdapter(
                                "Select Top 1 ClockRecordId From " +
                                (crec.ID != StShineHasErrorId ? "ClockRecord" : "ClockRecordForUnsuccessful") + " " +
                                "Where HardwareGroupId=@HardwareGroupId And HardwareId=@HardwareId And " +
                                "RecordId=@RecordId And RecordDateTime=@RecordDateTime " +
                                "Order By ClockRecordId Desc", cnn);
                            readRecIdDataAdapter.SelectCommand.Parameters.AddWithValue("@HardwareGroupId", HardwareGroupId);
                            readRecIdDataAdapter.SelectCommand.Parameters.AddWithValue("@HardwareId", hardware.HardwareId);
                            readRecIdDataAdapter.SelectCommand.Parameters.AddWithValue("@RecordId", crec.ID);
                            readRecIdDataAdapter.SelectCommand.Parameters.AddWithValue("@RecordDateTime", crec.DateTime);
                            var idTable = new DataTable();
                            readRecIdDataAdapter.Fill(idTable);
                            // If no row is found, Rows[0] throws, and the catch below shows and
                            // returns the message.
                            id = (int)idTable.Rows[0][0];
                            SaveRecordIoImage(command, id, crec.ImageData, crec.ID);
                        }
                        if (cnn != null)
                        {
                            cnn.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = ex.Message;
                    MessageBox.Show(result);
                }
            }
            return result;
        }

        /// <summary>
        /// Reuses the caller's open command after clearing its parameters. The picture table
        /// follows the same StShineHasErrorId rule as the record. Errors are ignored, and the
        /// stream is closed only after a successful insert.
        /// </summary>
        private void SaveRecordIoImage(SqlCommand command, int recId, MemoryStream imageData, long recordId)
        {
            if (imageData == null) return;
            try
            {
                command.Parameters.Clear();
                command.CommandText =
                    "Insert Into BRIRARIAPics.." + (recordId != StShineHasErrorId ? "SrvIOPics" : "SrvIOPicsForUnsuccessful") + "(Id,Pic) Values(@Id,@Pic)";
                command.Parameters.AddWithValue("@Id", recId);
                command.Parameters.AddWithValue("@Pic", imageData.ToArray());
                command.ExecuteNonQuery();
                imageData.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Input gives 1, Output gives 2 and anything else gives 0. GetEsEys_StFaceZClockrecord
        /// reads the stored IoType back as an IOType cast.
        /// </summary>
        private short GetRecordIoType(ClockRecord crec)
        {
            short ioType = 0;
            if (crec.IOType == IOType.Input)
            {
                ioType = 1;
            }
            else if (crec.IOType == IOType.Output)
            {
                ioType = 2;
            }
            return ioType;
        }

        /// <summary>
        /// Fingerprint wins over card: a record with both flags gives 1, and one with neither gives
        /// 3. GetEsEys_StFaceZClockrecord reads these codes back from the RecordSource column.
        /// </summary>
        private int GetRecordSource(ClockRecord crec)
        {
            var recordType = 0;
            try
            {
                if (crec.FingerPrint)
                {
                    recordType = 1;
                }
                else if (crec.Card)
                {
                    recordType = 2;
                }
                else
                {
                    recordType = 3;
                }
            }
            catch
            {
            }
            return recordType;
        }

        /// <summary>
        /// Keeps at most the first six characters of the code's decimal text. For example, 12345678
        /// becomes 123456, while codes of six characters or fewer are unchanged.
        /// </summary>
        private int GetHardwareCodeForWinkart(BRIRARIA.DataAccessLayer.Hardware.Hardware hardware)
        {
            var hardwareCode = hardware.HardwareCode.ToString();
            if (hardwareCode.Length > 6) hardwareCode = hardwareCode.Substring(0, 6);
            return Convert.ToInt32(hardwareCode);
        }

        /// <summary>
        /// Sends each grid row to TimeAttendanceServiceManager with the default region from
        /// settings, reading cells by position and sorting by time first unless only selected rows
        /// go. StNitgen and PulsePw1500 rows are built from their comma-separated raw text.
        /// StFace_Z and StProz rows without raw data are built from their columns, and the rest are
        /// parsed after EditFaceZRawData. Records the service reports as repeated are listed, not
        /// counted as errors.
        /// </summary>
        private void EtsTimeAttendanceTransfer()
        {
            var transferError = false;
            var exportManager = new TimeAttendanceServiceManager
            {
                HardwareGroupsId = HardwareGroupId
            };
            exportManager.Load(AppUtils.ApplicationConnectionStr);
            exportManager.Initialize();
            int counter = 0;
            _repeatedRecordsList.Clear();
            RepeatedCountTSLabel.Text = "0";
            PrepareWaitPanel();
            _cancelProgress = false;

            waitPanel.Visible = true;
            Application.DoEvents();

            progressBar1.Maximum = _dtClockRecords.Rows.Count;
            var eosdb = DALUtils.CreateNewEOSDB();
            if (!onlySelectedRows.Checked)
            {
                SortDatatable();
            }
            for (int i = 0; i < _dtClockRecords.Rows.Count; i++)
            {
                if (onlySelectedRows.Checked)
                {
                    if (!clockRecords.Rows[i].Selected) continue;
                }
                
                // If no device is found, the type checks below throw and the fallback parse runs.
                // The row is then skipped before saving, by the null check further down.
                var hardware = eosdb.GetHardware((int)clockRecords.Rows[i].Cells[1].Value);
                try
                {
                    ClockRecord cRec;
                    try
                    {
                        byte isIssph = (hardware.HardwareType == HardwareTypes.StProo ||
                        hardware.HardwareType == HardwareTypes.StProz ||
                        hardware.HardwareType == HardwareTypes.StFace_Z ||
                        hardware.HardwareType == HardwareTypes.BioCop ||
                        hardware.HardwareType == HardwareTypes.StPlus ||
                        hardware.HardwareType == HardwareTypes.StPack ||
                        hardware.HardwareType == HardwareTypes.StNitgen ||
                        hardware.HardwareType == HardwareTypes.PulsePw1500 ||
                        hardware.HardwareType == HardwareTypes.BioWin30
                       ? (byte)1 : (byte)0);

                        if (hardware.HardwareType == HardwareTypes.StNitgen)
                        {
                            cRec = GetVirdiClockrecord(i);
                        }
                        else if (hardware.HardwareType == HardwareTypes.PulsePw1500)
                        {
                            cRec = GetPW1500Clockrecord(i);
                        }
                        else
                        {
                            if ((hardware.HardwareType == HardwareTypes.StFace_Z || hardware.HardwareType == HardwareTypes.StProz
                            ) && string.IsNullOrEmpty(this.clockRecords.Rows[i].Cells[7].Value.ToString()))
                            {
                                cRec = GetEsEys_StFaceZClockrecord(i);
                            }
                            else
                            {
                                var rawData = this.clockRecords.Rows[i].Cells[7].Value.ToString();
                                var date= this.clockRecords.Rows[i].Cells[6].Value;
                                rawData = EditFaceZRawData(hardware, rawData);
                                cRec = ClockRecord.Parse(rawData, (DateTime)date, DateType.Gregorian, true, isIssph);
                            }
                        }

                    }
                    catch (Exception)
                    {
                        try
                        {
                            // The fallback matches WinKartTransfer's, except that it uses
                            // TryParseHdlc. After that, the XOR repair described in
                            // DbExportTransfer is the last attempt.
                            if (!ClockRecord.TryParseHdlc(System.Text.Encoding.GetEncoding(1252).GetBytes(this.clockRecords.Rows[i].Cells[7].Value.ToString()), out cRec))
                            {
                                var crec = StFile.TryParseFileRecordStPro((string)_dtClockRecords.Rows[i][7], DateType.Solar, chkIsForR2.Checked);
                                if (crec == null) throw;
                                cRec = crec;
                            }
                        }
                        catch
                        {
                            string rawData = this.clockRecords.Rows[i].Cells[7].Value.ToString();
                            int xord = 0;
                            for (int j = 3; j < rawData.Length - 1; j++)
                            {
                                xord ^= rawData[j];
                            }
                            rawData = rawData.Substring(0, rawData.Length - 1) + (char)xord + (char)xord;
                            cRec = ClockRecord.Parse(rawData, (DateTime)this.clockRecords.Rows[i].Cells[6].Value, DateType.Gregorian, true);
                            rawData = rawData.Replace("", "");
                            cRec.ID = Convert.ToInt64(rawData.Substring(3, 10));
                        }
                    }

                    try
                    {

                        if (this.clockRecords.Rows[i].Cells[8].Value != DBNull.Value)
                        {
                            var binaryData = (byte[])this.clockRecords.Rows[i].Cells[8].Value;
                            if (binaryData.Length != 0)
                            {
                                var ms = new MemoryStream(binaryData);
                                cRec.ImageData = ms;
                            }
                        }
                        // continue inside the try still runs the finally, which closes the picture
                        // stream.
                        if (hardware == null) continue;
                        // A RepeatedRecord result adds a line to the list built from the record's
                        // ID, its time, its short date from ToPersianDateString and the RPCard
                        // text.
                        if (exportManager.SaveRecord(Settings.Default.DefaultRegionId, (int)clockRecords.Rows[i].Cells[1].Value, hardware.HardwareCode, cRec, hardware.HardwareType) == BRIRARIA.DataAccessLayer.Hardware.PersistIoRecordReturnTypes.RepeatedRecord)
                        {
                            RepeatedCountTSLabel.Text = Convert.ToString(_repeatedRecordsList.Count + 1);
                            _repeatedRecordsList?.Add($"ردیف = {cRec.ID} - تاریخ و ساعت : {cRec.DateTime.ToString("HH:mm")+"-"+ cRec.DateTime.ToPersianDateString(PersianDateFormat.Short)}" + " , " +
                                $"پیغام : {AppResources.RPCard}");
                        }
                    }
                    finally
                    {
                        if (cRec.ImageData != null)
                        {
                            cRec.ImageData.Close();
                        }
                    }
                    progressBar1.Value = counter++;
                    transferCountTSLabel.Text = counter.ToString();
                    Application.DoEvents();

                }
                catch (Exception ex)
                {
                    if (ex.ToString().Contains(
                    "Operation must use an updateable query"))
                    {
                        PelriLio.MessageBox.Show(AppResources.DataBaseIsReadonlyCannotInsertRow);
                        return;
                    }
                    transferError = true;
                }

                if (_cancelProgress) break;
            }

            waitPanel.Visible = false;
            progressBar1.Style = ProgressBarStyle.Blocks;
            transferCountTSLabel.Text = counter.ToString();
            Application.DoEvents();

            if (transferError)
            {
                PelriLio.MessageBox.Show(AppResources.TransferFinishedWithError, AppResources.ErrorStr,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption, false);
            }
            else
            {
                PelriLio.MessageBox.TimerInterval = 3000;
                PelriLio.MessageBox.TimerActivate = true;
                PelriLio.MessageBox.Show(AppResources.TransferFinishedSuccessfully, string.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption, false);
            }

        }

        /// <summary>
        /// Posts each grid row as one DataRecord to the web API through WebApiHelper_Dalnotro. A
        /// token is fetched first when the stored one has expired, and it is checked again before
        /// every record. A failed token request shows the status message and ends the transfer. A
        /// record the API rejects marks the run as failed and is not counted.
        /// </summary>
        private void ChargonWebApiTransfer()
        {
            var transferError = false;
            var exportManager = new WebApiHelper_Dalnotro()
            {
                HardwareGroupsId = HardwareGroupId
            };
            exportManager.Load(AppUtils.ApplicationConnectionStr);
            HttpStatusCode result = exportManager.IsTokenExpired ? exportManager.GetToken() : HttpStatusCode.OK;
            if (result != HttpStatusCode.OK)
            {
                PelriLio.MessageBox.Show(exportManager.GetStatusCodeMessage(result),
                AppResources.ErrorStr,
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                AppUtils.MessageBoxOption, false);
                return;
            }
            int counter = 0;
            _repeatedRecordsList.Clear();
            RepeatedCountTSLabel.Text = "0";
            PrepareWaitPanel();
            _cancelProgress = false;

            waitPanel.Visible = true;
            Application.DoEvents();

            progressBar1.Maximum = _dtClockRecords.Rows.Count;
            var eosdb = DALUtils.CreateNewEOSDB();
            if (!onlySelectedRows.Checked)
            {
                SortDatatable();
            }
            for (int i = 0; i < _dtClockRecords.Rows.Count; i++)
            {
                if (onlySelectedRows.Checked)
                {
                    if (!clockRecords.Rows[i].Selected) continue;
                }

                var hardware = eosdb.GetHardware((int)clockRecords.Rows[i].Cells[1].Value);
                try
                {
                    ClockRecord cRec;
                    try
                    {
                        byte isIssph = (hardware.HardwareType == HardwareTypes.StProo ||
                        hardware.HardwareType == HardwareTypes.StProz ||
                        hardware.HardwareType == HardwareTypes.StFace_Z ||
                        hardware.HardwareType == HardwareTypes.BioCop ||
                        hardware.HardwareType == HardwareTypes.StPlus ||
                        hardware.HardwareType == HardwareTypes.StPack ||
                        hardware.HardwareType == HardwareTypes.StNitgen ||
                        hardware.HardwareType == HardwareTypes.PulsePw1500 ||
                         hardware.HardwareType == HardwareTypes.BioWin30
                        ? (byte)1 : (byte)0);
                        if (hardware.HardwareType == HardwareTypes.StNitgen)
                        {
                            cRec = GetVirdiClockrecord(i);
                        }
                        else if (hardware.HardwareType == HardwareTypes.PulsePw1500)
                        {
                            cRec = GetPW1500Clockrecord(i);
                        }
                        else if (hardware.HardwareType == HardwareTypes.StFace_Z && string.IsNullOrEmpty(this.clockRecords.Rows[i].Cells[7].Value.ToString()))
                        {
                            cRec = GetEsEys_StFaceZClockrecord(i);
                        }
                        else
                        {
                            var rawData = this.clockRecords.Rows[i].Cells[7].Value.ToString();
                            var date = this.clockRecords.Rows[i].Cells[6].Value;
                            rawData = EditFaceZRawData(hardware, rawData);
                            cRec = ClockRecord.Parse(rawData, (DateTime)date, DateType.Gregorian, true, isIssph);
                        }

                    }
                    catch (Exception)
                    {
                        try
                        {
                            if (!ClockRecord.TryParseHdlc(System.Text.Encoding.GetEncoding(1252).GetBytes(this.clockRecords.Rows[i].Cells[7].Value.ToString()), out cRec))
                            {
                                var crec = StFile.TryParseFileRecordStPro((string)_dtClockRecords.Rows[i][7], DateType.Solar, chkIsForR2.Checked);
                                if (crec == null) throw;
                                cRec = crec;
                            }
                        }
                        catch
                        {
                            string rawData = this.clockRecords.Rows[i].Cells[7].Value.ToString();
                            int xord = 0;
                            for (int j = 3; j < rawData.Length - 1; j++)
                            {
                                xord ^= rawData[j];
                            }
                            rawData = rawData.Substring(0, rawData.Length - 1) + (char)xord + (char)xord;
                            cRec = ClockRecord.Parse(rawData, (DateTime)this.clockRecords.Rows[i].Cells[6].Value, DateType.Gregorian, true);
                            rawData = rawData.Replace("", "");
                            cRec.ID = Convert.ToInt64(rawData.Substring(3, 10));
                        }
                    }
           

                    try
                    {

                        if (this.clockRecords.Rows[i].Cells[8].Value != DBNull.Value)
                        {
                            var binaryData = (byte[])this.clockRecords.Rows[i].Cells[8].Value;
                            if (binaryData.Length != 0)
                            {
                                var ms = new MemoryStream(binaryData);
                                cRec.ImageData = ms;
                            }
                        }
                        if (hardware == null) continue;

                        // The token is checked again per record, so a token that expires during a
                        // long run is renewed before the next send.
                        result = exportManager.IsTokenExpired ? exportManager.GetToken() : HttpStatusCode.OK;
                        if (result != HttpStatusCode.OK)
                        {
                            PelriLio.MessageBox.Show(exportManager.GetStatusCodeMessage(result),
                            AppResources.ErrorStr,
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                            AppUtils.MessageBoxOption, false);
                            return;
                        }

                        // Time uses the manager's CultureInfo, while PersistOnDateTime uses the
                        // current culture. AbsenceType is always sent as false.
                        var recordData = new ApiDataModel()
                        {
                            DataRecords = new List<DataRecord>()
                            {
                                new DataRecord
                                {
                                    CardNo = cRec.ID.ToString() ,
                                    Time = cRec.DateTime.ToString("yyyy/MM/dd HH:mm:ss", exportManager.CultureInfo),
                                    DeviceCode = hardware.HardwareCode,
                                    RecordRawData = cRec.RawData,
                                    IsMission = cRec.IsMission,
                                    IsLeave = cRec.IsLeaveOfAbsence,
                                    AbsenceType = false,
                                    RecordSource = exportManager.GetRecordSourceType(cRec),
                                    IoType = exportManager.GetIoType(cRec.IOType),
                                    PersistOnDateTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
                                }

                            }
                        };

                        result = exportManager.SendRecordDataToApi(recordData);
                        // continue runs the finally and skips the progress update, so counter
                        // counts only records the API accepted.
                        if (result != HttpStatusCode.OK)
                        {
                            transferError = true;
                            continue;
                        }

                    }
                    finally
                    {
                        if (cRec.ImageData != null)
                        {
                            cRec.ImageData.Close();
                        }
                    }
                    progressBar1.Value = counter++;
                    transferCountTSLabel.Text = counter.ToString();
                    Application.DoEvents();

                }
                catch (Exception ex)
                {
                    if (ex.ToString().Contains(
                    "Operation must use an updateable query"))
                    {
                        PelriLio.MessageBox.Show(AppResources.DataBaseIsReadonlyCannotInsertRow);
                        return;
                    }
                    transferError = true;
                }

                if (_cancelProgress) break;
            }
            // The manager is disposed only after the loop ends normally or by cancel.
            exportManager?.Dispose();
            exportManager = null;
            waitPanel.Visible = false;
            progressBar1.Style = ProgressBarStyle.Blocks;
            transferCountTSLabel.Text = counter.ToString();
            Application.DoEvents();

            if (transferError)
            {
                PelriLio.MessageBox.Show(AppResources.TransferFinishedWithError, AppResources.ErrorStr,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption, false);
            }
            else
            {
                PelriLio.MessageBox.TimerInterval = 3000;
                PelriLio.MessageBox.TimerActivate = true;
                PelriLio.MessageBox.Show(AppResources.TransferFinishedSuccessfully, string.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    AppUtils.MessageBoxOption, false);
            }

        }
        /// <summary>
        /// Changes only StProz data that is shorter than 28 characters and whose characters 3 to 6
        /// are not "0000". In that case "00" is inserted at position 4, so a 26-character value
        /// becomes 28 characters, the length UpdateRawData builds. All other data is returned
        /// unchanged.
        /// </summary>
        private static string EditFaceZRawData(BRIRARIA.DataAccessLayer.Hardware.Hardware hardware,string data)
        {
            if (hardware.HardwareType == HardwareTypes.StProz && !string.IsNullOrEmpty(data))
            {
                if (data.Length < 28 && !data.Substring(3, 4).Equals("0000"))
                {
                    data = data.Insert(4, "00");
                }
            }
            return data;
        }

        /// <summary>
        /// Splits the raw text on commas: field 2 is the card number and field 4 the kind, where 4
        /// marks a mission and 5 a leave. RawData keeps the comma text. RecType1 is "02" for a
        /// mission, "01" for a leave and "00" otherwise; RecType2 is "00", since IOType is None.
        /// Fewer than five fields throws, which sends the row to the caller's fallback parse.
        /// </summary>
        private ClockRecord GetVirdiClockrecord(int index)
        {
            var temp = this.clockRecords.Rows[index].Cells[7].Value.ToString().Split(',');
            var crec = new ClockRecord()
            {
                ID = Convert.ToInt64(temp[2]),
                DateTime = (DateTime)this.clockRecords.Rows[index].Cells[6].Value,
                RawData = this.clockRecords.Rows[index].Cells[7].Value.ToString(),
                IOType = IOType.None,
                IsMission = Convert.ToInt32(temp[4]) == 4 ? true : false,
                IsLeaveOfAbsence = Convert.ToInt32(temp[4]) == 5 ? true : false,
                AbsenceType = 1,
                Sequence = 'A',
                RecType1 = GetRecType1_Virdi(Convert.ToInt32(temp[4]) == 5 ? true : false, Convert.ToInt32(temp[4]) == 4 ? true : false),
                RecType2 = GetRecType2_Virdi(IOType.None)
            };
            return crec;
        }

        /// <summary>
        /// Field 0 is the card number, parsed as Int32. Field 2 is the kind (2 for leave, 3 for
        /// mission). Field 4 is the method: 9 sets FingerPrint, and any other value sets Card. The
        /// record types and a new RawData are then built from these flags.
        /// </summary>
        private ClockRecord GetPW1500Clockrecord(int index)
        {
            var temp = this.clockRecords.Rows[index].Cells[7].Value.ToString().Split(',');
            var crec = new ClockRecord()
            {
                ID = Convert.ToInt32(temp[0]),
                DateTime = (DateTime)this.clockRecords.Rows[index].Cells[6].Value,
                AbsenceType = 0,
                Camera = false,
                FingerPrint = Convert.ToByte(temp[4]) == 9 ? true : false,
                Card = Convert.ToByte(temp[4]) == 9 ? false : true,
                IOType = (IOType.None),
                IsLeaveOfAbsence = Convert.ToInt32(temp[2]) == 2 ? true : false,
                IsMission = Convert.ToInt32(temp[2]) == 3 ? true : false,
                RecordVersion = ClockRecordVersion.Old
            };
            try
            {
                string recType1 = string.Empty, recType2 = string.Empty;
                CreateRecType1And2Pw1500(crec, out recType1, out recType2);
                crec.RecType1 = recType1;
                crec.RecType2 = recType2;
                UpdateRawData(ref crec);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return crec;
        }
        /// <summary>
        /// Builds the record from the grid row's cells by position: 5 card, 6 time, 10 IO type, 11
        /// mission, 12 leave, 13 absence type, and 14 record source, read back as GetRecordSource
        /// wrote it. The record types and RawData are then built as for PW1500.
        /// </summary>
        private ClockRecord GetEsEys_StFaceZClockrecord(int index)
        {
            var crec = new ClockRecord()
            {
                ID = Convert.ToInt64(this.clockRecords.Rows[index].Cells[5].Value),
                DateTime = (DateTime)this.clockRecords.Rows[index].Cells[6].Value,
                AbsenceType = Convert.ToByte(this.clockRecords.Rows[index].Cells[13].Value),
                Camera = this.clockRecords.Rows[index].Cells[14].Value.ToString().Equals("3"),
                FingerPrint = this.clockRecords.Rows[index].Cells[14].Value.ToString().Equals("1"),
                Card = this.clockRecords.Rows[index].Cells[14].Value.ToString().Equals("2"),
                IOType = (IOType)Convert.ToByte(this.clockRecords.Rows[index].Cells[10].Value),
                IsLeaveOfAbsence = Convert.ToBoolean(this.clockRecords.Rows[index].Cells[12].Value),
                IsMission = Convert.ToBoolean(this.clockRecords.Rows[index].Cells[11].Value),
                RecordVersion = ClockRecordVersion.Old
            };
            try
            {
                string recType1 = string.Empty, recType2 = string.Empty;
                CreateRecType1And2Pw1500(crec, out recType1, out recType2);
                crec.RecType1 = recType1;
                crec.RecType2 = recType2;
                UpdateRawData(ref crec);
             
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return crec;
        }
        /// <summary>
        /// The RawData layout is: three 0x01 characters, the card number padded to 10 digits, the
        /// time as MMddHHmm, RecType1, RecType2, 'A', the checksum and 'B'. With two-digit types
        /// the total is 28 characters; card 123, for example, fills the card field with
        /// "0000000123". Sequence is set to 'A' as well.
        /// </summary>
        private void UpdateRawData(ref ClockRecord clk)
        {
            clk.Sequence = 'A';
            clk.RawData = string.Format("\x01\x01\x01{0}{1}{2}{3}A",
                clk.ID.ToString("D").PadLeft(10, '0'),
           clk.DateTime.ToString("MMddHHmm"),
           clk.RecType1,
           clk.RecType2);
            clk.RawData += CreateChecksum(clk.RawData);
            clk.RawData += 'B';
        }

        /// <summary>
        /// XORs every character after the first three, each cut to a byte, and returns the result
        /// (0 to 255) as one char. For example, "\x01\x01\x01AB" gives 0x41 ^ 0x42 = 0x03.
        /// </summary>
        private char CreateChecksum(string data)
        {
            byte xord = 0;
            string chkData = data.Substring(3);

            for (int i = 0; i < chkData.Length; i++)
            {
                xord ^= (byte)chkData[i];
            }
            return (char)xord;
        }

        /// <summary>
        /// RecType1 bits are 1 for leave, 2 for mission and 4 for fingerprint; for a leave or
        /// mission, AbsenceType is shifted into the upper four bits. RecType2 is 0 with no IO type,
        /// 3 for input and 2 for any other type. Both are written as decimal text padded to two
        /// digits; a fingerprint mission with AbsenceType 1 gives 2+4+16 = 22, or "22". Values of
        /// 100 or more keep three digits, since padding never shortens.
        /// </summary>
        private void CreateRecType1And2Pw1500(ClockRecord record, out string recType1, out string recType2)
        {
            byte rType1 = 0;

            rType1 |= (byte)((record.IsLeaveOfAbsence ? 1 : 0));
            rType1 |= (byte)((record.IsMission ? 2 : 0));
            rType1 |= (byte)((record.FingerPrint ? 4 : 0));

            if (record.IsLeaveOfAbsence || record.IsMission)
                rType1 |= (byte)(record.AbsenceType << 4);

            byte rType2 = 0;
            if (record.IOType != IOType.None)
            {
                rType2 |= (byte)((record.IOType == IOType.Input ? 1 : 0));
                rType2 |= (byte)(1 << 1);
            }

            recType1 = rType1.ToString("D").PadLeft(2, '0');
            recType2 = rType2.ToString("D").PadLeft(2, '0');
        }
        /// <summary>
        /// Uses the same codes as RecType2 above: "02" for output, "03" for input.
        /// </summary>
        string GetRecType2_Virdi(IOType iOType)
        {
            if (iOType == IOType.Output) return "02";
            if (iOType == IOType.Input) return "03";

            return "00";
        }
        /// <summary>
        /// Leave is checked first, so a record flagged both ways gets "01".
        /// </summary>
        string GetRecType1_Virdi(bool isLeaveOfAbsence, bool isMission)
        {
            if (isLeaveOfAbsence) return "01";
            if (isMission) return "02";

            return "00";
        }
        /// <summary>
        /// Clearing the start box also disables the end box. The end button stays enabled only
        /// while the end box is both enabled and ticked.
        /// </summary>
        private void FromDateTimeCheckedChanged(object sender, EventArgs e)
        {
            this.btnFromDateTime.Enabled = this.fromDateTime.Checked;
            this.untilDateTime.Enabled = this.fromDateTime.Checked;
            this.btnUntilDateTime.Enabled = this.untilDateTime.Enabled && this.untilDateTime.Checked;
        }

        private void UntilDateTimeCheckedChanged(object sender, EventArgs e)
        {
            this.btnUntilDateTime.Enabled = this.untilDateTime.Checked;
        }

        private void CardNoCheckedChanged(object sender, EventArgs e)
        {
            txtBoxCardNo.Enabled = cardNo.Checked;
        }

        /// <summary>
        /// Shared by both date buttons. The Tag values are compared as objects, that is by
        /// reference. The buttons carry the different literals "1" and "2" from
        /// InitializeComponent, so only the start button's Tag matches. Transfer stays disabled
        /// until Refresh loads rows for the new range.
        /// </summary>
        private void BtnFromDateTimeClick(object sender, EventArgs e)
        {
            btnTransfer.Enabled = false;
            var currentDateTime = GetCurrentDateTime((Button)sender);
            var dateTime = new FrmDateTime(true)
            {
                DateTime = currentDateTime
            };
            if (dateTime.ShowDialog() == DialogResult.OK)
            {
                if ((sender as Button).Tag == btnFromDateTime.Tag)
                {
                    _transferRecStartDateTime = dateTime.DateTime;
                }
                else
                {
                    _transferRecEndDateTime = dateTime.DateTime;
                }
                (sender as Button).Text = AppUtils.FormatDateTime(dateTime.DateTime);
            }
        }

        /// <summary>
        /// Splits the button text on spaces. With exactly two parts, it passes the second part as
        /// PersianToDateTime's first argument and the first part as its second. Any other shape, or
        /// a parse error, returns the current time.
        /// </summary>
        private DateTime GetCurrentDateTime(Button currentButton)
        {
            try
            {
                var dateTimeFields = currentButton.Text.Split(' ');

                if (dateTimeFields.Length != 2)
                {
                    return DateTime.Now;
                }
                return DateTimeUtils.PersianToDateTime(dateTimeFields[1], dateTimeFields[0]);
            }
            catch
            {

            }
            return DateTime.Now;
        }

        /// <summary>
        /// The button's caption decides the source. The ReadFromFile caption, set only in the file
        /// mode, reads a file; any other caption queries the database. A ticked card filter with an
        /// empty box stops here with a warning.
        /// </summary>
        private void BtnRefreshClick(object sender, EventArgs e)
        {
            if (cardNo.Checked && string.IsNullOrEmpty(txtBoxCardNo.Text))
            {
                PelriLio.MessageBox.Show(AppResources.EnterCardNumber, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                        AppUtils.MessageBoxOption, false);
                if (txtBoxCardNo.Enabled) txtBoxCardNo.Focus();
                return;
            }
            if (btnRefresh.Text == AppResources.ReadFromFile)
            {
                LoadDataFromFile();
            }
            else
            {
                LoadData();
            }
            btnTransfer.Enabled = _dtClockRecords?.Rows.Count > 0;
            // When the load yields no rows, the record source label shows "-".
            if (_dtClockRecords?.Rows.Count == 0) lblRecordSource.Text = "-";

        }
        private void cmbClockType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var clockReport = (FileRecordType)cmbClockType.SelectedItem;
        }

        /// <summary>
        /// Shows the current row's picture and, outside the file mode, whether the Source column
        /// marks the row as coming from a file or a clock. The decoded image is copied into a new
        /// Bitmap, so the decoded one can be disposed at once. A missing or unreadable picture
        /// clears the box.
        /// </summary>
        private void clockRecords_CurrentCellChanged(object sender, EventArgs e)
        {
            if (clockRecords.CurrentRow == null) return;
            if (clockRecords.CurrentRow.Index < 0) return;
            var pic = clockRecords.CurrentRow.Cells["pic"].Value;
            try
            {
                if (pic != DBNull.Value)
                {
                    var image = ((byte[])pic).ByteArrayToImage();
                    pictureBox1.Image = new Bitmap(image);
                    image.Dispose();
                }
                else
                {
                    pictureBox1.Image = null;
                }
            }
            catch
            {
                pictureBox1.Image = null;
            }

            try
            {
                if (_manualTransferMode != AppUtils.ManualTransferMode.DbExportForOpenFile)
                {
                    var source = (bool)clockRecords.Rows[clockRecords.CurrentRow.Index].Cells["Source"].Value;
                    lblRecordSource.Text = source ? AppResources.RecordSource_File : AppResources.RecordSource_Clock;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Proposes a file name built from the RecordId and the record time, then saves the shown
        /// image as JPEG.
        /// </summary>
        private void btnSaveImageToFile_Click(object sender, EventArgs e)
        {
            if (clockRecords.CurrentRow.Index < 0) return;
            if (pictureBox1.Image == null) return;
            using (var saveFileDialog1 = new SaveFileDialog())
            {
                var recordId = clockRecords.CurrentRow.Cells["RecordId"].Value.ToString();
                var rDateTime = Convert.ToDateTime(clockRecords.CurrentRow.Cells["RecordDateTime"].Value);

                var recordDateTime = rDateTime.ToString("yyyyMMdd_HHHmm");
                string filename = recordId + "_" + recordDateTime + ".jpg";
                saveFileDialog1.FileName = filename;
                saveFileDialog1.Filter = "JPeg Image|*.jpg";
                saveFileDialog1.Title = "Save an Image File";
                saveFileDialog1.FileName = filename;
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
                if (saveFileDialog1.FileName != "")
                {
                    pictureBox1.Image.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    PelriLio.MessageBox.TimerInterval = 3000;
                    PelriLio.MessageBox.TimerActivate = true;
                    PelriLio.MessageBox.Show(
                        AppResources.ImageSavedSuccessefully, string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                        AppUtils.MessageBoxOption, false);
                }

            }
        }

        /// <summary>
        /// Does nothing with an empty list. Otherwise it opens a dialog over _repeatedRecordsList
        /// and disposes the dialog after it closes.
        /// </summary>
        private void RepeatedRecords_Click(object sender, EventArgs e)
        {
            if (_repeatedRecordsList.Count == 0) return;
            var form = new WinkartRepeatedRecords(_repeatedRecordsList);
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Also handles chkCheckIoInfo. Outside the file mode, any change disables Transfer until
        /// the next Refresh, and clearing chkSaveInEOSDB also clears chkIsForR2. In the file mode
        /// nothing happens.
        /// </summary>
        private void chkSaveInEOSDB_CheckedChanged(object sender, EventArgs e)
        {
            if (_manualTransferMode != AppUtils.ManualTransferMode.DbExportForOpenFile)
            {
                btnTransfer.Enabled = false;
                if (!chkSaveInEOSDB.Checked)
                {
                    chkIsForR2.Checked = false;
                }
            }
        }

        /// <summary>
        /// Leaving the card box disables Transfer, so a changed card number takes effect only after
        /// the next Refresh.
        /// </summary>
        private void txtBoxCardNo_Validating(object sender, CancelEventArgs e)
        {
            btnTransfer.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls from the form's resources and wires their events. Both
        /// date buttons go to BtnFromDateTimeClick, told apart by Tag, and chkCheckIoInfo and
        /// chkSaveInEOSDB share one handler. The third status label is a link to the repeated
        /// records, and Load and Activated go to the form's handlers. The grid is read-only with
        /// full-row selection, so the selection checks see whole rows.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWinKartManualTransfer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.topPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblRecordSource = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDateType = new System.Windows.Forms.Label();
            this.cmbDateType = new System.Windows.Forms.ComboBox();
            this.LblClock = new System.Windows.Forms.Label();
            this.cmbClock = new System.Windows.Forms.ComboBox();
            this.LblClockType = new System.Windows.Forms.Label();
            this.cmbClockType = new System.Windows.Forms.ComboBox();
            this.btnSaveImageToFile = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.txtBoxCardNo = new BRIRARIA.Components.NumericTextBox();
            this.cardNo = new System.Windows.Forms.CheckBox();
            this.btnUntilDateTime = new System.Windows.Forms.Button();
            this.untilDateTime = new System.Windows.Forms.CheckBox();
            this.btnFromDateTime = new System.Windows.Forms.Button();
            this.fromDateTime = new System.Windows.Forms.CheckBox();
            this.chkIsForR2 = new System.Windows.Forms.CheckBox();
            this.chkCheckIoInfo = new System.Windows.Forms.CheckBox();
            this.chkSaveInEOSDB = new System.Windows.Forms.CheckBox();
            this.onlySelectedRows = new System.Windows.Forms.CheckBox();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.waitPanel = new System.Windows.Forms.Panel();
            this.waitLabel = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblFileRowCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.recordCountTSLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblDash = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTransferedToDbCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.transferCountTSLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.RepeatedCountTSLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.clockRecords = new System.Windows.Forms.DataGridView();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.waitPanel.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clockRecords)).BeginInit();
            this.SuspendLayout();

            this.topPanel.Controls.Add(this.pictureBox1);
            this.topPanel.Controls.Add(this.lblRecordSource);
            this.topPanel.Controls.Add(this.label1);
            this.topPanel.Controls.Add(this.lblDateType);
            this.topPanel.Controls.Add(this.cmbDateType);
            this.topPanel.Controls.Add(this.LblClock);
            this.topPanel.Controls.Add(this.cmbClock);
            this.topPanel.Controls.Add(this.LblClockType);
            this.topPanel.Controls.Add(this.cmbClockType);
            this.topPanel.Controls.Add(this.btnSaveImageToFile);
            this.topPanel.Controls.Add(this.btnRefresh);
            this.topPanel.Controls.Add(this.txtBoxCardNo);
            this.topPanel.Controls.Add(this.cardNo);
            this.topPanel.Controls.Add(this.btnUntilDateTime);
            this.topPanel.Controls.Add(this.untilDateTime);
            this.topPanel.Controls.Add(this.btnFromDateTime);
            this.topPanel.Controls.Add(this.fromDateTime);
            this.topPanel.Controls.Add(this.chkIsForR2);
            this.topPanel.Controls.Add(this.chkCheckIoInfo);
            this.topPanel.Controls.Add(this.chkSaveInEOSDB);
            this.topPanel.Controls.Add(this.onlySelectedRows);
            this.topPanel.Controls.Add(this.btnTransfer);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";

            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;

            resources.ApplyResources(this.lblRecordSource, "lblRecordSource");
            this.lblRecordSource.ForeColor = System.Drawing.Color.Maroon;
            this.lblRecordSource.Name = "lblRecordSource";

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this.lblDateType, "lblDateType");
            this.lblDateType.Name = "lblDateType";

            this.cmbDateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDateType, "cmbDateType");
            this.cmbDateType.Name = "cmbDateType";

            resources.ApplyResources(this.LblClock, "LblClock");
            this.LblClock.Name = "LblClock";

            this.cmbClock.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbClock.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbClock.FormattingEnabled = true;
            resources.ApplyResources(this.cmbClock, "cmbClock");
            this.cmbClock.Name = "cmbClock";

            resources.ApplyResources(this.LblClockType, "LblClockType");
            this.LblClockType.Name = "LblClockType";

            this.cmbClockType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClockType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbClockType, "cmbClockType");
            this.cmbClockType.Name = "cmbClockType";
            this.cmbClockType.SelectedIndexChanged += new System.EventHandler(this.cmbClockType_SelectedIndexChanged);

            resources.ApplyResources(this.btnSaveImageToFile, "btnSaveImageToFile");
            this.btnSaveImageToFile.Name = "btnSaveImageToFile";
            this.btnSaveImageToFile.UseVisualStyleBackColor = true;
            this.btnSaveImageToFile.Click += new System.EventHandler(this.btnSaveImageToFile_Click);

            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefreshClick);

            resources.ApplyResources(this.txtBoxCardNo, "txtBoxCardNo");
            this.txtBoxCardNo.Name = "txtBoxCardNo";
            this.txtBoxCardNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtBoxCardNo_Validating);

            resources.ApplyResources(this.cardNo, "cardNo");
            this.cardNo.Name = "cardNo";
            this.cardNo.UseVisualStyleBackColor = true;
            this.cardNo.CheckedChanged += new System.EventHandler(this.CardNoCheckedChanged);

            resources.ApplyResources(this.btnUntilDateTime, "btnUntilDateTime");
            this.btnUntilDateTime.Name = "btnUntilDateTime";
            this.btnUntilDateTime.Tag = "2";
            this.btnUntilDateTime.UseVisualStyleBackColor = true;
            this.btnUntilDateTime.Click += new System.EventHandler(this.BtnFromDateTimeClick);

            resources.ApplyResources(this.untilDateTime, "untilDateTime");
            this.untilDateTime.Name = "untilDateTime";
            this.untilDateTime.UseVisualStyleBackColor = true;
            this.untilDateTime.CheckedChanged += new System.EventHandler(this.UntilDateTimeCheckedChanged);

            resources.ApplyResources(this.btnFromDateTime, "btnFromDateTime");
            this.btnFromDateTime.Name = "btnFromDateTime";
            this.btnFromDateTime.Tag = "1";
            this.btnFromDateTime.UseVisualStyleBackColor = true;
            this.btnFromDateTime.Click += new System.EventHandler(this.BtnFromDateTimeClick);

            resources.ApplyResources(this.fromDateTime, "fromDateTime");
            this.fromDateTime.Name = "fromDateTime";
            this.fromDateTime.UseVisualStyleBackColor = true;
            this.fromDateTime.CheckedChanged += new System.EventHandler(this.FromDateTimeCheckedChanged);

            resources.ApplyResources(this.chkIsForR2, "chkIsForR2");
            this.chkIsForR2.Name = "chkIsForR2";
            this.chkIsForR2.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.chkCheckIoInfo, "chkCheckIoInfo");
            this.chkCheckIoInfo.Name = "chkCheckIoInfo";
            this.chkCheckIoInfo.UseVisualStyleBackColor = true;
            this.chkCheckIoInfo.CheckedChanged += new System.EventHandler(this.chkSaveInEOSDB_CheckedChanged);

            resources.ApplyResources(this.chkSaveInEOSDB, "chkSaveInEOSDB");
            this.chkSaveInEOSDB.Name = "chkSaveInEOSDB";
            this.chkSaveInEOSDB.UseVisualStyleBackColor = true;
            this.chkSaveInEOSDB.CheckedChanged += new System.EventHandler(this.chkSaveInEOSDB_CheckedChanged);

            resources.ApplyResources(this.onlySelectedRows, "onlySelectedRows");
            this.onlySelectedRows.Name = "onlySelectedRows";
            this.onlySelectedRows.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.btnTransfer, "btnTransfer");
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.BtnTransferClick);

            this.waitPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.waitPanel.Controls.Add(this.waitLabel);
            this.waitPanel.Controls.Add(this.progressBar1);
            this.waitPanel.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.waitPanel, "waitPanel");
            this.waitPanel.Name = "waitPanel";

            resources.ApplyResources(this.waitLabel, "waitLabel");
            this.waitLabel.Name = "waitLabel";

            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 1;

            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);

            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.lblFileRowCount,
            this.recordCountTSLabel,
            this.toolStripStatusLabel1,
            this.lblDash,
            this.lblTransferedToDbCount,
            this.transferCountTSLabel,
            this.toolStripStatusLabel3,
            this.RepeatedCountTSLabel});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";

            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");

            this.lblFileRowCount.Name = "lblFileRowCount";
            resources.ApplyResources(this.lblFileRowCount, "lblFileRowCount");

            this.recordCountTSLabel.Name = "recordCountTSLabel";
            resources.ApplyResources(this.recordCountTSLabel, "recordCountTSLabel");

            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");

            this.lblDash.Name = "lblDash";
            resources.ApplyResources(this.lblDash, "lblDash");

            this.lblTransferedToDbCount.Name = "lblTransferedToDbCount";
            resources.ApplyResources(this.lblTransferedToDbCount, "lblTransferedToDbCount");

            this.transferCountTSLabel.Name = "transferCountTSLabel";
            resources.ApplyResources(this.transferCountTSLabel, "transferCountTSLabel");

            this.toolStripStatusLabel3.IsLink = true;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            this.toolStripStatusLabel3.Click += new System.EventHandler(this.RepeatedRecords_Click);

            this.RepeatedCountTSLabel.Name = "RepeatedCountTSLabel";
            resources.ApplyResources(this.RepeatedCountTSLabel, "RepeatedCountTSLabel");

            this.clockRecords.AllowUserToAddRows = false;
            this.clockRecords.AllowUserToDeleteRows = false;
            this.clockRecords.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.clockRecords.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.clockRecords.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.clockRecords.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.clockRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.clockRecords.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.clockRecords, "clockRecords");
            this.clockRecords.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.clockRecords.Name = "clockRecords";
            this.clockRecords.ReadOnly = true;
            this.clockRecords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.clockRecords.ShowCellErrors = false;
            this.clockRecords.ShowEditingIcon = false;
            this.clockRecords.ShowRowErrors = false;
            this.clockRecords.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ClockRecordsCellFormatting);
            this.clockRecords.CurrentCellChanged += new System.EventHandler(this.clockRecords_CurrentCellChanged);

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.waitPanel);
            this.Controls.Add(this.clockRecords);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.statusStrip1);
            this.MinimizeBox = false;
            this.Name = "FrmWinKartManualTransfer";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FrmWinKartManualTransferActivated);
            this.Load += new System.EventHandler(this.FrmWinKartManualTransferLoad);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.waitPanel.ResumeLayout(false);
            this.waitPanel.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clockRecords)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
