/*
 * Lists firmware update history records from the database in a grid and filters them by hardware
 * name, group, status, type and a day range. The constructor builds the backing DataTable and
 * binds the grid. Load sets both date bounds to the current day, fills the filter combos, reads
 * every history record into the table and runs a first search. Each filter combo is filled next to
 * an id list: index 0 is an "all" entry with id -1, and later items line up with their ids.
 * DoSearch filters the table held in memory, so the Search button and the date buttons never read
 * the database again.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Linq;
using BrirariaClocks;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using PelriLio;
using BRIRARIA.DataAccessLayer.Hardware.Record;
using System.Collections.Generic;
using System.Globalization;

namespace BRIRARIA.HardwareManager
{
	public partial class FrmShowFirmwareUpdateHistory : Form
	{
		#region Fields
		private PersianCalendar _persianCalendar;
		/// <summary>
		/// Holds every loaded history row. The grid is bound to this table first, and later to the
		/// filtered copies that DoSearch makes.
		/// </summary>
		private DataTable _dtShowFirmwareUpdateStatus;

		private bool _IsPersionLanguage;
		private bool _IsSolarCalendar;

		/// <summary>
		/// Only the calendar day of these bounds is used when filtering, because DoSearch compares
		/// them as yyyyMMdd numbers.
		/// </summary>
		private DateTime _LogStartDateTime;
		private DateTime _LogEndDateTime;
		#endregion Fields

		#region Constructor
		public FrmShowFirmwareUpdateHistory()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			_persianCalendar = new PersianCalendar();

			_IsSolarCalendar = IsCalendarTypeSolar();
			// Both flags must be set before PrepareShowEventsGridView, because AddDatagridColumns
			// reads _IsPersionLanguage to choose the grid's RightToLeft.
			_IsPersionLanguage = IsLanguageTypePersian();

			PrepareShowEventsGridView();
		}

		private bool IsLanguageTypePersian()
		{
			// Matches on the UI culture's English name, for example "Persian (Iran)", which
			// becomes "persian (iran)" after ToLower.
			return Thread.CurrentThread.CurrentUICulture.EnglishName.ToLower().Contains("persian");
		}

		private bool IsCalendarTypeSolar()
		{
			using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
			{
				LightSetting lightSetting = brirariaDB.GetApplicationSettings();
				// With no settings row, dates are shown in the Gregorian format.
				if (lightSetting != null)
					return lightSetting.DateType == DateType.Solar;
				else
					return false;
			}
		}

		private void PrepareShowEventsGridView()
		{
			// If binding produced no grid columns, formatting is skipped, because
			// FormatGridColumns indexes into the grid's columns.
			if (!AddDatagridColumns())
                return;
            FormatGridColumns();
        }

        /// <summary>
        /// Captions, sorting and sizing come from the table, and the sort key column is hidden.
        /// Binding the grid again gives it plain columns, so each binding is followed by this.
        /// </summary>
        private void FormatGridColumns()
        {
            // Grid columns are matched to table columns by position, so this depends on the grid
            // generating its columns in the table's order.
            for (int index = 0; index < dgShowFirmwareUpdateHistories.Columns.Count; index++)
            {
                dgShowFirmwareUpdateHistories.Columns[index].HeaderText = _dtShowFirmwareUpdateStatus.Columns[index].Caption;
                dgShowFirmwareUpdateHistories.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
                dgShowFirmwareUpdateHistories.Columns[index].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
			// This column exists only as a sort key. Users see LastUpdateDateTimeShamsi instead.
			dgShowFirmwareUpdateHistories.Columns["LastUpdateDateTime"].Visible = false;
			
        }

        private bool AddDatagridColumns()
        {
            // The order of the Columns.Add calls below sets both the grid's column order and which
            // caption each grid column gets.
            _dtShowFirmwareUpdateStatus = new DataTable("ShowUpdateHistories");
            DataColumn dataColumn = null;

			dataColumn = new DataColumn("HardwareTypesName", Type.GetType("System.String"));
            dataColumn.Caption = AppResources.HardwareTypesName;
            _dtShowFirmwareUpdateStatus.Columns.Add(dataColumn);

			dataColumn = new DataColumn("HardwareName", Type.GetType("System.String"));
            dataColumn.Caption = AppResources.HardwareNameStr;
            _dtShowFirmwareUpdateStatus.Columns.Add(dataColumn);

            dataColumn = new DataColumn("HardwareGroupName", Type.GetType("System.String"));
            dataColumn.Caption = AppResources.HardwareGroupNameStr;
            _dtShowFirmwareUpdateStatus.Columns.Add(dataColumn);

            dataColumn = new DataColumn("UpdateStartTime", Type.GetType("System.String"));
            dataColumn.Caption = AppResources.UpdateStartTime;
            _dtShowFirmwareUpdateStatus.Columns.Add(dataColumn);

            dataColumn = new DataColumn("UpdateEndTime", Type.GetType("System.String"));
            dataColumn.Caption = AppResources.UpdateEndTime;
            _dtShowFirmwareUpdateStatus.Columns.Add(dataColumn);

			dataColumn = new DataColumn("UsedFirmwareVersion", Type.GetType("System.String"));
            dataColumn.Caption = AppResources.UsedFirmwareVersion;
            _dtShowFirmwareUpdateStatus.Columns.Add(dataColumn);

            // Stores the day as year*10000 + month*100 + day. Numeric order then matches calendar
            // order, which both the sort and the range check in DoSearch depend on.
            dataColumn = new DataColumn("LastUpdateDateTime", Type.GetType("System.Int64"));
            dataColumn.Caption = AppResources.LastUpdateDateTime;
            _dtShowFirmwareUpdateStatus.Columns.Add(dataColumn);
			
			dataColumn = new DataColumn("LastUpdateDateTimeShamsi", Type.GetType("System.String"));
            // Shares its caption with the hidden numeric column, so only one heading with that
            // text is visible.
            dataColumn.Caption = AppResources.LastUpdateDateTime;
            _dtShowFirmwareUpdateStatus.Columns.Add(dataColumn);

            dataColumn = new DataColumn("Status", Type.GetType("System.String"));
            dataColumn.Caption = AppResources.UpdateFirmwareStatus;
            _dtShowFirmwareUpdateStatus.Columns.Add(dataColumn);

            _dtShowFirmwareUpdateStatus.DefaultView.Sort = "LastUpdateDateTime desc";

            dgShowFirmwareUpdateHistories.DataSource = _dtShowFirmwareUpdateStatus;
            dgShowFirmwareUpdateHistories.RightToLeft = _IsPersionLanguage ? RightToLeft.Yes : RightToLeft.No;
            // Reports whether binding generated any columns.
            return dgShowFirmwareUpdateHistories.Columns.Count > 0;
        }
		#endregion Constructor

		#region Event Handlers
		/// <summary>
		/// Shown with ShowDialog, the window closes: Mono ends ShowDialog and enables the other
		/// windows again only when the dialog closes (.NET also when it is hidden). Shown without
		/// it, closing is cancelled and the form hidden, so the same instance and its filters are
		/// reused; Load then runs only on the first showing.
		/// </summary>
		void FrmShowFirmwareUpdateHistoryFormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = !Modal;
			Visible = false;
		}
		
    	void BtnCloseClick(object sender, EventArgs e)
    	{
    		// Closing ends ShowDialog on .NET and on Mono (hiding ends it on .NET only).
    		Close();
    	}
    	
    	
    	/// <summary>
    	/// Returns the number of rows the grid shows after the last search. Because
    	/// AllowUserToAddRows is false, there is no extra placeholder row.
    	/// </summary>
    	public int GetActiveCount()
    	{
    		return dgShowFirmwareUpdateHistories.Rows.Count;
    	}
    	
    	void FrmShowFirmwareUpdateHistoryLoad(object sender, EventArgs e)
    	{
    		try
    		{
	    		// Both bounds start at the current day, so the first search shows only updates
	    		// from today.
	    		DateTime localtime = DateTime.Now;
	    		btnFromDateTime.Text = localtime.GetShamsiDate(false);
	    		_LogStartDateTime = localtime;
	    		
	    		localtime = DateTime.Now;
	    		btnEndDateTime.Text = localtime.GetShamsiDate(false);
	    		_LogEndDateTime = localtime;
    		}
    		catch (Exception ex)
    		{
    			// A failure here is shown to the user, and loading still continues.
    			PelriLio.MessageBox.Show(ex.Message, false);
    		}
    		// The combos must be filled and the history loaded before DoSearch, which reads the
    		// combos' SelectedIndex and filters the loaded table.
    		FillHardwareNameCombobox();
    		FillHardwareGroupsCombobox();
    		FillHardwareStatusCombobox();
    		FillHardwareTypeCombobox();
    		LoadFirmwareUpdateHistory();
    		lblRecordCount.Text = DoSearch();	
    	}
		
    	private void FillHardwareTypeCombobox()
		{
			using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
                {
                    // The leading "all" entry and its -1 id are added only when the first type
                    // arrives. An empty result therefore leaves the combo without items.
                    List<BRIRARIA.DataAccessLayer.Hardware.HardwareUpdateType> updateTypes = brirariaDB.GetHardwareUpdateTypes("Hysoon", AppUtils.HasHysoon());
                    cmbHardwareType.Items.Clear();
                    foreach (var type in updateTypes)
                    {
                        if (cmbHardwareType.Items.Count == 0)
                        {
                            cmbHardwareType.Items.Add(AppResources.ALLHardwareTypes);
                            _hardwareUpdateTypes.Add(-1);
                        }
                        cmbHardwareType.Items.Add(type.HardwareTypesName);
                        _hardwareUpdateTypes.Add(type.HardwareTypeId);
                    }

                    List<BRIRARIA.DataAccessLayer.Hardware.HardwareUpdateType> updateTypes2 = brirariaDB.GetHardwareUpdateTypes("Virdi", AppUtils.HasVirdi());
                    cmbHardwareType.Items.Clear();
                    foreach (var type in updateTypes2)
                    {
                        if (cmbHardwareType.Items.Count == 0)
                        {
                            cmbHardwareType.Items.Add(AppResources.ALLHardwareTypes);
                            _hardwareUpdateTypes.Add(-1);
                        }
                        cmbHardwareType.Items.Add(type.HardwareTypesName);
                        _hardwareUpdateTypes.Add(type.HardwareTypeId);
                    }

                    // Selects the "all" entry, which DoSearch treats as no type filter.
                    if (cmbHardwareType.Items.Count > 0)
                        cmbHardwareType.SelectedIndex = 0;
                }

                var hasHysoon = AppUtils.HasHysoon();
                using (EOSDBEntities brirariaDB = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    brirariaDB.HardwareUpdateTypes.Where(item => !item.HardwareTypesName.ToUpper().Contains(hasHysoon ? " " : "HYSOON"))
                                              .OrderBy(item => item.HardwareTypeId)
                                              .ToList();
                }

                var hasVirdi = AppUtils.HasVirdi();
                using (EOSDBEntities brirariaDB = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    brirariaDB.HardwareUpdateTypes.Where(item => !item.HardwareTypesName.ToUpper().Contains(hasVirdi ? " " : "VIRDI"))
                                              .OrderBy(item => item.HardwareTypeId)
                                              .ToList();
                }
		}
    	
    	private void FillHardwareNameCombobox()
    	{
    	    using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
    		{
    	        var hardwares = brirariaDB.GetHardwares(true, Common.ServiceId);
    	        // _hardwares lines up with the combo's items by index: -1 for "all", then one
    	        // HardwareId per name. DoSearch relies on this when it looks up an id by
    	        // SelectedIndex.
    	        _hardwares.Clear();
    	        foreach (var hardware in hardwares)
    	        {
    	            if (cmbHardwareNames.Items.Count == 0)
    	            {
    	                cmbHardwareNames.Items.Add(AppResources.ALLHardwares);
    	                _hardwares.Add(-1);
    	                
    	            }
    	            cmbHardwareNames.Items.Add(hardware.HardwareName);
    	            _hardwares.Add(hardware.HardwareId);
    	        }
    	
    	        if (cmbHardwareNames.Items.Count > 0)
    	            cmbHardwareNames.SelectedIndex = 0;
    		}
       	}
		
    	private void FillHardwareGroupsCombobox()
        {
            using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
            {
                var hardwareGroups = brirariaDB.GetHardwareGroups(-1);
                _hardwareGroups.Clear();
                foreach (var hardware in hardwareGroups)
                {
                    if (cmbHardwareGroups.Items.Count == 0)
                    {
                        cmbHardwareGroups.Items.Add(AppResources.ALLHardwareGroups);
                        _hardwareGroups.Add(-1);
                    }
                    cmbHardwareGroups.Items.Add(hardware.HardwareGroupName);
                    // Same layout as _hardwares: -1 at index 0, then one group id per item.
                    _hardwareGroups.Add(hardware.HardwareGroupId);
                }
                if (cmbHardwareGroups.Items.Count > 0)
                    cmbHardwareGroups.SelectedIndex = 0;
            }
        }

        private void FillHardwareStatusCombobox()
        {
            // Index 0 means no status filter. "OK" and "FAILED" are matched as substrings of the
            // Status column.
            cmbHardwareStatus.Items.Add(AppResources.ALLHardwareUpdateStatus);
            cmbHardwareStatus.Items.Add("OK");
            cmbHardwareStatus.Items.Add("FAILED");

            if (cmbHardwareStatus.Items.Count > 0)
				cmbHardwareStatus.SelectedIndex = 0;
        }

        private void LoadFirmwareUpdateHistory()
        {
            using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
            {
                // Clear removes the rows but keeps the columns, so the grid's bound column layout
                // stays as it is.
                _dtShowFirmwareUpdateStatus.Clear();

                var shamsiDate = string.Empty;
                // Every record is loaded here. All filtering happens later in memory, in DoSearch.
                foreach (BRIRARIA.DataAccessLayer.Hardware.FirmwareUpdateHistory firmwareUpdateHistory in brirariaDB.FirmwareUpdateHistories)
                {
                    DataRow dataRow = _dtShowFirmwareUpdateStatus.NewRow();

                    dataRow["HardwareTypesName"] = firmwareUpdateHistory.HardwareTypesName;
                    dataRow["HardwareName"] = firmwareUpdateHistory.HardwareName;
                    dataRow["HardwareGroupName"] = firmwareUpdateHistory.HardwareGroupName;
                    // On the solar setting the date text comes from GetShamsiDate(true). Otherwise
                    // it is formatted as yyyy/MM/dd HH:mm, with fa-IR digits only when the current
                    // culture is exactly fa-IR and en-US in every other case.
                    if (_IsSolarCalendar)
                        shamsiDate = firmwareUpdateHistory.LastUpdateDateTime.GetShamsiDate(true);
				
                    else
					{
                        var ci = new CultureInfo(Thread.CurrentThread.CurrentCulture.ToString().Equals("fa-IR") ? "fa-IR" : "en-US");
                        shamsiDate = firmwareUpdateHistory.LastUpdateDateTime.ToString("yyyy/MM/dd HH:mm",ci);
                    }
                    // The time is dropped: any two updates on the same day get the same key, and
                    // they sort together.
                    dataRow["LastUpdateDateTime"] = Convert.ToInt64(firmwareUpdateHistory.LastUpdateDateTime.ToString("yyyyMMdd"));
                    dataRow["LastUpdateDateTimeShamsi"] = shamsiDate;
                    dataRow["UpdateStartTime"] = firmwareUpdateHistory.UpdateStartTime;
                    dataRow["UpdateEndTime"] = firmwareUpdateHistory.UpdateEndTime;
                    dataRow["UsedFirmwareVersion"] = firmwareUpdateHistory.UsedFirmwareVersion;
                    dataRow["Status"] = firmwareUpdateHistory.Status;

                    _dtShowFirmwareUpdateStatus.Rows.Add(dataRow);
                }
            }
        }

        void SearchButton_Click(object sender, EventArgs e)
        {
            lblRecordCount.Text = DoSearch();
        }

        private string DoSearch()
        {
            long recordsCount = 0;
            try
            {
                // An index of 0 or -1 gives an empty criterion. Since Contains("") is true for
                // every string, an empty criterion matches all rows. Otherwise the item's
                // displayed text is used, not its id.
                string hardwareName = cmbHardwareNames.SelectedIndex <= 0 ? 
                    string.Empty : _hardwares[cmbHardwareNames.SelectedIndex] == -1 ? string.Empty : cmbHardwareNames.Text.Trim();

                var hardwareGroup = cmbHardwareGroups.SelectedIndex <= 0 ?
                    string.Empty : _hardwareGroups[cmbHardwareGroups.SelectedIndex] == -1 ? string.Empty : cmbHardwareGroups.Text.Trim();

                // If the type combo has no items, its index is -1 and its text is empty, so that
                // case filters nothing either.
                var hardwareStatus = cmbHardwareStatus.SelectedIndex == 0 ? string.Empty : cmbHardwareStatus.Text;

                var hardwareTypesName = cmbHardwareType.SelectedIndex == 0 ? string.Empty : cmbHardwareType.Text;
				
                // Text criteria match substrings, so a name also matches rows whose names contain
                // it. Both date bounds are inclusive whole days.
                // Mono has no AsDataView on a query (PlatformNotSupportedException): the rows are
                // copied into an empty copy of the table, whose view is shown, on .NET and on Mono.
                var dataView = _dtShowFirmwareUpdateStatus.Clone().DefaultView;
                // Both bounds are turned into yyyyMMdd numbers, so a row from any time on the end
                // day still passes, and a start later than the end matches nothing. A null text
                // field makes Contains throw, and that is reported by the catch below.
                _dtShowFirmwareUpdateStatus.AsEnumerable().Where(myRows => myRows.Field<string>("HardwareName").Contains(hardwareName)
                                                                                      && myRows.Field<string>("Status").Contains(hardwareStatus)
                                                                                      && myRows.Field<string>("HardwareTypesName").Contains(hardwareTypesName)
                                                                                      && myRows.Field<string>("HardwareGroupName").Contains(hardwareGroup)
                                                                                      && myRows.Field<long>("LastUpdateDateTime") >= Convert.ToInt64(_LogStartDateTime.ToString("yyyyMMdd"))
                                                                                      && myRows.Field<long>("LastUpdateDateTime") <= Convert.ToInt64(_LogEndDateTime.ToString("yyyyMMdd"))).CopyToDataTable(dataView.Table, LoadOption.OverwriteChanges);
                // The sort is set again because this is a new view, not the table's DefaultView.
                dataView.Sort = "LastUpdateDateTime desc";
                dgShowFirmwareUpdateHistories.DataSource = dataView;
                // Rebinding regenerates the grid columns, so captions and the hidden sort column
                // have to be applied again.
                FormatGridColumns();

                recordsCount = dataView.Count;

            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(ex.Message, false);
            }

            // After an exception the count stays 0, and the grid keeps its previous binding.
            return recordsCount.ToString();
        }

        void btnFromDateTime_Click(object sender, EventArgs e)
        {
            // The picker always opens at the current time, not at the bound chosen earlier.
            FrmDateTime frm = new FrmDateTime(false);
            frm.DateTime = DateTime.Now;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.BringToFront();
                // Both date buttons share this handler and are told apart by their Tag. Any sender
                // other than the start button sets the end bound.
                if ((sender as Button).Tag == btnFromDateTime.Tag)
                {
                    _LogStartDateTime = frm.DateTime;
                }
                else
                {
                    _LogEndDateTime = frm.DateTime;
                }
                (sender as Button).Text = AppUtils.FormatDateTime(frm.DateTime, false, false);
            }
        }

        void HardwareNames_Validated(object sender, EventArgs e)
        {
            // The names, status and type combos all share this handler, but it checks only the
            // names combo. If typed text matches no item, the index stays -1 and is reset to the
            // "all" entry, so the shown text agrees with what DoSearch will use.
            if (cmbHardwareNames.Items.Count > 0 && cmbHardwareNames.SelectedIndex < 0)
                cmbHardwareNames.SelectedIndex = 0;
        }

        void cmbHardwareGroups_Validated(object sender, EventArgs e)
        {
            // Same reset for the groups combo: text that matches no item falls back to the "all"
            // entry.
            if (cmbHardwareGroups.Items.Count > 0 && cmbHardwareGroups.SelectedIndex < 0)
                cmbHardwareGroups.SelectedIndex = 0;
        }
		#endregion Event Handlers
	}
}
