/*
 * Loads personnel from the card database and marks a person as checked when the service database's
 * IOApprovedlist table holds a row whose card number matches theirs. The user can then filter the
 * rows, toggle them all and save the result. The Load handler creates the service context and the
 * three lists and binds _filteredPersonnel to the grid before calling RefreshPersonnel.
 * _uiIoApprovedList keeps every row, while _filteredPersonnel shows a subset of the same objects,
 * so checkbox edits made under a filter also reach the full list. Save inserts checked rows with
 * Id 0, deletes unchecked rows with Id above 0, and commits both in one call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using PelriLio;
using BRIRARIA.Utils;
using DataGridViewTextBoxColumn = System.Windows.Forms.DataGridViewTextBoxColumn;


namespace BRIRARIA.HardwareManager
{
	public partial class FrmIoApproveListSet : Form
	{
		private EOSDBEntities _serviceModel;
		private BRIRARIAEntities _winkartModel;
		/// <summary>
		/// Source for the filter value lists; while it is empty,
		/// FilterTypeComboBox_SelectedIndexChanged does nothing.
		/// </summary>
		private List<SP_GetPersonInfo_Result> _allPersonnel;
		private List<IOApprovedlist> _iOApprovedlist;
		private List<UiIoApprovedList> _uiIoApprovedList;
		private BindingList<UiIoApprovedList> _filteredPersonnel;
		private readonly string _userDataConnectionString;
		public FrmIoApproveListSet(string connectionString)
		{
			InitializeComponent();
			_userDataConnectionString = connectionString;
			// The tag holds the bulk-select state; starting at false makes the first click check
			// every visible row.
			btnSelect.Tag = false;
		}
		private void RefreshPersonnel()
		{
			Application.DoEvents();

			try
			{
				// The context is created lazily, and the catch block resets it to null so the next
				// call builds a new one.
				if (_winkartModel == null)
				{
					_winkartModel = EntityContextModel.CreateWinkartModel(_userDataConnectionString);
				}
				_allPersonnel.Clear();
				_allPersonnel = _winkartModel.GetPersonnelList().OrderBy(item => item.FullName).ToList();
				// The approved list is read from the service database once per form and reused on
				// any later call.
				if (_iOApprovedlist == null)
				{
					_iOApprovedlist = _serviceModel.IOApprovedlists.ToList();
				}

				foreach (SP_GetPersonInfo_Result tb_Persons in _allPersonnel)
				{
					// Both card numbers go through Common.TrimAll with a single space before the
					// comparison; Find returns the first match.
					var ioapprovedlist1 = _iOApprovedlist.Find(ioApprovedlist => {
						var trim = Common.TrimAll(ioApprovedlist.CardNumber,new List<string>() { " "});
						return trim == Common.TrimAll(tb_Persons.KartNo, new List<string>() {" "});
					});
					if(ioapprovedlist1==null)
					{
						AppUtils.Log("Onload - Winkart-> KartNo : '"+tb_Persons.KartNo+ "'  Not exists in winservice IOApprovedlist - " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
					}
					// An Id of 0 marks a person with no approved row, and Checked is true exactly
					// when a match was found; Save relies on both values.
					var uiIoApprovedList1 = new UiIoApprovedList
					{
						Id = ioapprovedlist1?.Id??0,
						Checked = ioapprovedlist1 != null,
						FullName = tb_Persons.FullName,
						KartNo = tb_Persons.KartNo,
						PerNo = tb_Persons.PerNo,
						Section = tb_Persons.Section,
						WorkGroup = tb_Persons.WorkGroup
					};
					_uiIoApprovedList.Add(uiIoApprovedList1);
					_filteredPersonnel.Add(uiIoApprovedList1);
				}
				AllPersonnelDataGridView.PerformLayout();
				AllPersonnelLabel.Text = $"{AppResources.AllPersonelLabel}{AppResources.Count} : {_filteredPersonnel.Count}";
			}
			catch
			{
				_winkartModel = null;
			}
		}
		private void Save()
		{
			try
			{
				// Only rows in _filteredPersonnel are examined, so rows hidden by the current
				// filter are neither added nor removed.
				foreach (var approvedList in _filteredPersonnel.Where(approvedList => approvedList.Checked&&approvedList.Id == 0).ToList())
				{
					var approvedlist1 = new IOApprovedlist { CardNumber = approvedList.KartNo, PerNo = approvedList.PerNo };
					_serviceModel.IOApprovedlists.AddObject(approvedlist1);
					AppUtils.Log("Winservice IOApproved table Add CardNumber : '" + approvedList.KartNo + "' And PerNo : '" + approvedList.PerNo + "' - " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
				}

				foreach (var approvedList in _filteredPersonnel.Where(approvedList => !approvedList.Checked && approvedList.Id > 0).ToList())
				{
					// The row is looked up again by Id, and a row that no longer exists is
					// skipped.
					var ioApprovedlist = _serviceModel.IOApprovedlists.FirstOrDefault(approvedlist => approvedlist.Id == approvedList.Id);
					if (ioApprovedlist != null)
					{
						_serviceModel.DeleteObject(ioApprovedlist);
						AppUtils.Log("Winservice IOApproved table remove CardNumber : '" + approvedList.KartNo + "' And PerNo : '" + approvedList.PerNo + "' - " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
					}
				}
				// A single SaveChanges commits all adds and deletes; any exception is only shown
				// to the user.
				_serviceModel.SaveChanges();
			}
			catch (Exception ex)
			{
				PelriLio.MessageBox.Show(ex.Message);
			}
		}
		private void FrmIOApproveListSet_Load(object sender, EventArgs e)
		{
			_serviceModel = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr);
			_allPersonnel = new List<SP_GetPersonInfo_Result>();
			_filteredPersonnel = new BindingList<UiIoApprovedList>();
			_uiIoApprovedList = new List<UiIoApprovedList>();
			AllPersonnelDataGridView.AutoGenerateColumns = false;

			FilteredPersonsBindingSource.DataSource = _filteredPersonnel;
			AllPersonnelDataGridView.DataSource = FilteredPersonsBindingSource;

			FilterTypeComboBox.Items.Clear();
			FilterTypeComboBox.Items.Add(AppResources.All);
			FilterTypeComboBox.Items.Add(AppResources.Section);
			FilterTypeComboBox.Items.Add(AppResources.WorkGroup);
			FilterTypeComboBox.SelectedIndex = 0;

			FilterValueComboBox.Items.Add(AppResources.All);
			FilterValueComboBox.SelectedIndex = 0;

			RefreshPersonnel();
		}
		private void FilterPersonnelButton_Click(object sender, EventArgs e)
		{
			var filteredPersonnel = new List<UiIoApprovedList>();
			// Index 0 in the value list is "All", so type 0 or value 0 shows every row; for
			// example, type 1 with a section chosen keeps the rows whose Section equals it
			// exactly.
			if (FilterValueComboBox.SelectedIndex >= 1)
			{
				switch (FilterTypeComboBox.SelectedIndex)
				{
					//همه
					case 0:
						filteredPersonnel = _uiIoApprovedList;
						break;
					case 1:
						filteredPersonnel = _uiIoApprovedList.Where(person => person.Section == (string)FilterValueComboBox.SelectedItem).ToList();
						break;
					case 2:
						filteredPersonnel = _uiIoApprovedList.Where(person => person.WorkGroup == (string)FilterValueComboBox.SelectedItem).ToList();
						break;
				}
			}
			else
			{
				filteredPersonnel = _uiIoApprovedList;
			}

			// Clearing and refilling the bound BindingList, instead of replacing it, keeps the
			// grid binding in place.
			AllPersonnelDataGridView.SuspendLayout();
			_filteredPersonnel.Clear();
			foreach (var indicator in filteredPersonnel)
			{
				_filteredPersonnel.Add(indicator);
			}
			AllPersonnelDataGridView.ResumeLayout();
			AllPersonnelLabel.Text = $"{AppResources.AllPersonelLabel}{AppResources.Count} : {_filteredPersonnel.Count}";
		}
		private void FilterTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// During Load, SelectedIndex is set before RefreshPersonnel runs, so this return skips
			// that first call.
			if (_allPersonnel == null || _allPersonnel.Count == 0) return;

			FilterValueComboBox.Items.Clear();
			FilterValueComboBox.Items.Add(AppResources.All);
			FilterValueComboBox.SelectedIndex = 0;

			switch (FilterTypeComboBox.SelectedIndex)
			{
				case 1:
					// GroupBy yields each distinct section once, in the order it first appears in
					// the name-sorted list; null keys are left out.
					foreach (var item in _allPersonnel.GroupBy(q => q.Section).Select(g => new { sectionName = g.Key }))
					{
						if (item.sectionName != null)
							FilterValueComboBox.Items.Add(item.sectionName);
					}
					break;
				case 2:
					foreach (var item in _allPersonnel.GroupBy(q => q.WorkGroup).Select(g => new { workGroupName = g.Key }))
					{
						if (item.workGroupName != null)
							FilterValueComboBox.Items.Add(item.workGroupName);
					}
					break;
			}
		}
		private void btnSelect_Click(object sender, EventArgs e)
		{
			var currentState = !Convert.ToBoolean(btnSelect.Tag);
			btnSelect.Tag = currentState;
			AllPersonnelDataGridView.SuspendLayout();
			// Only visible rows are toggled; re-adding them to the BindingList raises list events
			// so the grid redraws the new values.
			var filteredPerssonnel = _filteredPersonnel.ToList();
			filteredPerssonnel.ForEach(uiIoApprovedList => { uiIoApprovedList.Checked = currentState; });
			_filteredPersonnel.Clear();
			foreach (var indicator in filteredPerssonnel)
			{
				_filteredPersonnel.Add(indicator);
			}
			
			AllPersonnelDataGridView.ResumeLayout();
			// The caption names the action the next click will take.
			btnSelect.Text = currentState ? "عدم انتخاب" : "انتخاب همه";
		}
		private void btnFilterSetting_Click(object sender, EventArgs e)
		{
			// The button's DialogResult is OK, so a modal dialog closes after Save returns, even
			// when Save reported an error.
			Save();
		}
	}
}
