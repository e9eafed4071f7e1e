/*
 * Hosts a Windows Forms control that lists hardware devices in a grid and writes queued device
 * actions to a SQL Server database. The constructor builds the grid from an in-memory DataTable
 * bound through a BindingSource, and the two row-query properties read that same table.
 * UpdateDatabaseHardwareInfo opens its own connection to ApplicationConnectionStr, may first
 * rewrite the service's HardwareCommand row, then stores one encoded value per listed hardware id
 * in the Hardware column chosen by the action. PrepareAsyncSocketForMultiService rebuilds the
 * client socket list from service entries and wires each socket's events to handlers of this
 * class, while IPAddress re-reads the service address from the database on every get.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Components;

namespace BRIRARIA.Utils.Service
{
	public partial class BRIRARIAWinServiceHardwareMonitor : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Timer HardwareErrorTimer;
		private GridLineDataGridView hardwares;
		private System.Windows.Forms.Panel panelActiveServiceExportApps;
		private System.Windows.Forms.ListBox activeServiceExportApplications;
		private System.Windows.Forms.Label labelActiveServiceExportApps;
		private System.Windows.Forms.ContextMenuStrip hardwaresContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem mnGetDateTime;
		private System.Windows.Forms.ToolStripMenuItem viewError;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem disable;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem refresh;
		private System.Windows.Forms.ToolStripMenuItem mnPingHardware;
		/// <summary>
		/// Backing list for RecordItemsList; access to the reference goes through
		/// _recordItemsListLock.
		/// </summary>
		private List<RecordItems> _recordItemsList = new List<RecordItems>();
		private readonly object _checkingIPLock = new object();
		private readonly object _deleteHardwareLock = new object();
		private readonly object _recordItemsListLock = new object();
		private System.Windows.Forms.ToolStripMenuItem mnShowImageWindow;
		private System.Windows.Forms.ToolStripMenuItem ValidListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem activateAutoRecovery;
		private System.Windows.Forms.ToolStripMenuItem mnuCurrentDeviceHardwareThreadLog;
		private System.Windows.Forms.ToolStripMenuItem mnuChangeDeviceSetupPassword;
		private System.Windows.Forms.ToolStripMenuItem mnuChangeDaylightSaving;
		private System.Windows.Forms.ToolStripMenuItem mnuEClockRangeDumping;
		private System.Windows.Forms.ToolStripMenuItem generateAndSendCardForClienteleToolStripMenuItem;

		private const string CipherDataText = "BRIRARIAWinService";
		private List<int> _hardwareIdsList = new List<int>();
		private readonly List<int> _activeHardwares = new List<int>();
		/// <summary>
		/// In-memory table that feeds the grid through _bindingSource; its column order, set in
		/// PreparehardwaresGridView, is the order the grid columns are created in.
		/// </summary>
		private DataTable? _dtHardwares;
		private ArrayList? _deleteHardwareIdList;
		private DateTime _lastUpdateTime;
		private EOSDB? _brirariaDB;
		private bool _checkForSmsChargeCredit;
		private string? _userName;
		private string _idsListString = string.Empty;
		private string? _ipAddress;
		private bool _serviceLogState;
		private string? _serviceConnectionString;
		private bool _hasMonitoring;
		private string? _ServiceLogPath;
		private AutomaticAdjustDateTime? _automaticAdjustDateTime;
		/// <summary>
		/// Sits between _dtHardwares and the grid, so the grid shows the table's rows without
		/// binding to the table directly.
		/// </summary>
		private readonly BindingSource? _bindingSource = new BindingSource();
		private List<long> _usedRecordsIds = new List<long>();
		private bool _connected;
		private object _dbAccess_Lock = new object();
		/// <summary>
		/// Client sockets built by PrepareAsyncSocketForMultiService; each one has this control's
		/// four handlers attached until ClearAsynchronousSocketList detaches them.
		/// </summary>
		private List<AsynchronousSocket>? _asynSocketList;
		private object _asynSocketList_OnReceiveText_Lock = new object();
		private object _asynSocketList_OnError_Lock = new object();
		private object _asynSocketList_OnConnected_Lock = new object();
		private BRIRARIAWinServiceGetRecordEventArgs? _lastRecord;
		private object _CheckForHardwareChange_Lock = new object();
		private int _hardwareErrorTimerImageIdx = 1;
		private HardwareDataRecord? _hdrTemp;
		private bool _isInGettingHardwareList;

		#region Properties

		public event HardwareMonitorConnectedEventHandler? OnHardwareMonitorConnected;
		public event HardwareMonitorDisconnectedEventHandler? OnHardwareMonitorDisconnected;
		public event HardwareMonitorErrorEventHandler? OnHardwareMonitorError;
		public event HardwareMonitorWinServiceSettingChangedEventHandler? OnHardwareMonitorWinServiceSettingChanged;
		public event HardwareMonitorWinServiceGetRecordEventHandler? OnHardwareMonitorWinServiceGetRecord;
		public event HardwareMonitorWinServicePingHardwareEventHandler? OnHardwareMonitorWinServicePingHardware;
		public event HardwareMonitorWinServiceHardwareThreadLogEventHandler? OnHardwareMonitorWinServiceHardwareThreadLog;
		public event HardwareMonitorWinServiceGetCustomerItemsEventHandler? OnHardwareMonitorWinServiceGetCustomerItems;
		public event HardwareMonitorWinServiceWinKartIISPEventHandler? OnHardwareMonitorWinServiceWinKartIISP;
		public event HardwareMonitorWinServiceShowHardwareImageWindowEventHandler? OnHardwareMonitorWinServiceShowHardwareImageWindow;
		public event HardwareMonitorWinServiceDisbaleHardwareEventHandler? OnHardwareMonitorWinServiceDisbaleHardware;
		public event HardwareMonitorWinServiceResetSetupPasswordHardwareEventHandler? OnHardwareMonitorWinServiceResetSetupPasswordHardware;
		public event HardwareMonitorWinServiceSetDaylightSavingHardwareEventHandler? OnHardwareMonitorWinServiceSetDaylightSavingHardware;
		public event HardwareMonitorWinServiceActivateAutoRecoveryHardwareEventHandler? OnHardwareMonitorWinServiceActivateAutoRecoveryHardware;
		public event HardwareMonitorSendValidCardsEventHandler? OnValidCardsListSend2ServiceClicked;
		public event HardwareMonitorWinServiceGetEClockRangeDumpingEventHandler? OnBRIRARIAWinServiceSetEClockRangeDumping;

		public BrirariaClocks.DateType DateType
		{
			get; set;
		}

		public bool HasPingControl
		{
			get; set;
		}

		public bool IsPersianLanguage
		{
			get; set;
		}

		public string? CustomerItems
		{
			get; set;
		}

		public string? SetupPassword
		{
			get; set;
		}

		public string? ApplicationConnectionStr
		{
			get; set;
		}

		public string ErrorMessage
		{
			get; set;
		} = string.Empty;

		/// <summary>
		/// Projects the HardwareId column of every table row into a new list, so callers get a
		/// snapshot that later table changes do not alter.
		/// </summary>
		public List<int>? GetHardwareIds
		{
			get
			{
				try
				{
					// Evaluates to null when the table itself is null; a DBNull HardwareId makes
					// Field<int> throw, and the catch then turns that into a null result.
					var getHardwareIds = _dtHardwares?.AsEnumerable().Select(i => i.Field<int>("HardwareId")).ToList();
					return getHardwareIds;
				}
				catch (Exception)
				{
					// ignored
				}
				return null;
			}
		}

		private readonly object _handleNewRecordStatusLock = new object();

		public void ClearRecordItemsList()
		{
			// Clears the list object itself; the lock in RecordItemsList covers only fetching the
			// reference, not this Clear call.
			RecordItemsList?.Clear();
		}

		private List<RecordItems>? RecordItemsList
		{
			get
			{
				// The lock guards only the read of the field; callers that enumerate or change the
				// returned list do so outside it.
				lock (_recordItemsListLock)
				{
					return _recordItemsList;
				}
			}
		}

		/// <summary>
		/// Returns id, firmware version and serial number for rows whose model name contains
		/// "elite" in any letter case, or null when the grid has no rows or nothing matches.
		/// </summary>
		public EnumerableRowCollection? GetStEliteHardwareIdsList
		{
			get
			{
				if (hardwares.RowCount == 0)
				{
					return null;
				}
				try
				{
					// The query is deferred, so it runs again whenever a caller enumerates the
					// result and then reflects the table's rows at that moment, not at the time of
					// this call.
					var getStEliteHardwareIdsList = _dtHardwares?
						.AsEnumerable()
						.Where(n => n.Field<string>("HardwareModel").ToString().ToLower().Contains("elite"))
						.Select(n => new
						{
							HardwareId = n.Field<int>("HardwareId"),
							HardwareFirmwareVersion = n.Field<string>("HardwareFirmwareVersion"),
							HardwareSerialNumber = n.Field<string>("HardwareSerialNumber")
						});

					// Count() enumerates the whole query once only to decide between returning it
					// and returning null.
					return getStEliteHardwareIdsList != null && getStEliteHardwareIdsList.Count() > 0 ? getStEliteHardwareIdsList : null;
				}
				catch (Exception)
				{
					// ignored
				}
				return null;
			}
		}

		#endregion Properties

		#region Methods

		public BRIRARIAWinServiceHardwareMonitor()
		{
			// The designer-created controls must exist before PreparehardwaresGridView, which sets
			// the grid's columns and data source.
			InitializeComponent();
			PreparehardwaresGridView();
			// Places the side panel on the side opposite the reading direction: left for a
			// right-to-left grid, right otherwise.
			panelActiveServiceExportApps.Dock = hardwares.RightToLeft == RightToLeft.Yes ? DockStyle.Left : DockStyle.Right;
			labelActiveServiceExportApps.Text = DaldeTixResource.ActiveServiceExportAppsStr;
			panelActiveServiceExportApps.Visible = false;
			panelActiveServiceExportApps.Width = 200;
			hardwares.Dock = DockStyle.Fill;
			ValidListToolStripMenuItem.Visible = false;
			_asynSocketList = new List<AsynchronousSocket>();
			_lastUpdateTime = DateTime.Now;
		}

		/// <summary>
		/// Defines the table schema, binds it, and then styles the grid; any exception is
		/// swallowed, so a failure part-way leaves the grid only partly set up.
		/// </summary>
		private void PreparehardwaresGridView()
		{
			try
			{
				_dtHardwares = new DataTable("Hardwares");
				DataColumn col = new DataColumn("RowNumber", Type.GetType("System.Int32"));
				col.Caption = "ردیف";
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareGroupId", Type.GetType("System.Int32"));
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareGroupName", Type.GetType("System.String"));
				col.Caption = DaldeTixResource.HardwareGroupNameStr;
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareId", Type.GetType("System.Int32"));
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareName", Type.GetType("System.String"));
				col.Caption = DaldeTixResource.HardwareNameStr;
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareType", Type.GetType("System.String"));
				col.Caption = DaldeTixResource.HardwareTypeStr;
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareCode", Type.GetType("System.String"));
				col.Caption = DaldeTixResource.HardwareCodeStr;
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareIP", Type.GetType("System.String"));
				col.Caption = DaldeTixResource.IpAdressStr;
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareModel", Type.GetType("System.String"));
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareFirmwareVersion", Type.GetType("System.String"));
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareModelVer", Type.GetType("System.String"));
				col.Caption = DaldeTixResource.HardwareModelStr;
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("DateTime", Type.GetType("System.String"));
				col.Caption = DaldeTixResource.DateTimeStr;
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("LastDumpedItem", Type.GetType("System.String"));
				col.Caption = DaldeTixResource.LastDumped;
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("Status", Type.GetType("System.String"));
				col.Caption = DaldeTixResource.StatusStr;
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("Error", Type.GetType("System.String"));
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("IsConnected", Type.GetType("System.Boolean"));
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("IsVirtual", Type.GetType("System.Boolean"));
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("MultiServiceSettingId", Type.GetType("System.Int32"));
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("HardwareSerialNumber", Type.GetType("System.String"));
				col.Caption = "HardwareSerialNumber";
				_dtHardwares.Columns.Add(col);
				col = new DataColumn("IsActive", Type.GetType("System.Boolean"));
				col.Caption = "IsActive";
				_dtHardwares.Columns.Add(col);
				// Binding makes the grid generate one column per table column, in the same order
				// as they were added above.
				_bindingSource.DataSource = _dtHardwares;
				hardwares.DataSource = _bindingSource;
				// Headers are copied by position, which depends on the grid columns matching the
				// table columns one to one; for example grid column 2 takes the caption of table
				// column HardwareGroupName.
				for (int i = 0; i < hardwares.Columns.Count; i++)
				{
					hardwares.Columns[i].HeaderText = _dtHardwares.Columns[i].Caption;
					hardwares.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					hardwares.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					// Programmatic mode stops a header click from sorting the grid by itself; any
					// sorting must be done by code.
					hardwares.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
				}
				hardwares.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				hardwares.Columns["RowNumber"]!.Width = 40;
				hardwares.Columns["HardwareGroupName"]!.Width = 120;
				hardwares.Columns["HardwareName"]!.Width = 190;
				hardwares.Columns["HardwareModel"]!.Width = 110;
				hardwares.Columns["HardwareType"]!.Width = 90;
				hardwares.Columns["HardwareCode"]!.Width = 50;
				hardwares.Columns["HardwareModelVer"]!.Width = 190;
				hardwares.Columns["LastDumpedItem"]!.Width = 180;
				hardwares.Columns["DateTime"]!.Width = 120;
				// Status takes the width left over after the fixed-width columns.
				hardwares.Columns["Status"]!.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				hardwares.Columns["HardwareGroupId"]!.Visible = false;
				hardwares.Columns["HardwareId"]!.Visible = false;
				hardwares.Columns["IsActive"]!.Visible = false;
				hardwares.Columns["HardwareModel"]!.Visible = false;
				hardwares.Columns["HardwareFirmwareVersion"]!.Visible = false;
				hardwares.Columns["Error"]!.Visible = false;
				hardwares.Columns["IsConnected"]!.Visible = false;
				hardwares.Columns["HardwareIP"]!.Visible = true;
				hardwares.Columns["IsVirtual"]!.Visible = false;
				hardwares.Columns["MultiServiceSettingId"]!.Visible = false;
				hardwares.Columns["HardwareSerialNumber"]!.Visible = false;
				var hardWareConnectedImageColl = new DataGridViewImageColumn
				{
					DefaultCellStyle = { NullValue = null! },
					ImageLayout = DataGridViewImageCellLayout.Normal,
					Name = "IsConnectedImg",
					HeaderText = string.Empty,
					AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
					Width = 40
				};
				// The image column is inserted at position 0 only after the caption loop, because
				// inserting it earlier would shift every grid index by one against the table
				// columns.
				hardwares.Columns.Insert(0, hardWareConnectedImageColl);
			}
			catch (Exception)
			{
				// ignored
			}
		}

		/// <summary>
		/// Records a pending action per hardware in the database and returns true on success; on
		/// any failure it returns false and fills errMessage. The value keyword, such as
		/// "resetpassword", selects how each list item is parsed and what gets stored.
		/// </summary>
		public bool UpdateDatabaseHardwareInfo(HardwareInfoTypeAction hardwareInfoTypeAction, ArrayList hardwareIdList, object? value, out string errMessage)
		{
			errMessage = string.Empty;
			// These flags are computed once from the original value, so reassigning value inside
			// the loop below does not change which branch later items take.
			bool resetPassword = value != null && value.ToString().ToLower().Equals("resetpassword");
			bool autoRecorvery = value != null && value.ToString().ToLower().Equals("autorecorvery");
			bool daylightSavingStatus = value != null && value.ToString().ToLower().Equals("daylightsavingstatus");
			bool EClockRangeDumping = value != null && value.ToString().ToLower().Equals("rangedumpingagain");
			bool SendCardForClientele = value != null && value.ToString().ToLower().Equals("sendcardtodeviceforclientele");
			try
			{
				// Each call opens its own connection, so nothing is held open between calls.
				using (SqlConnection connection = new SqlConnection(ApplicationConnectionStr))
				{
					connection.Open();
					// Only these two actions touch the HardwareCommand row of the current service,
					// and they do so before the per-hardware loop.
					if (hardwareInfoTypeAction == HardwareInfoTypeAction.SetAutoAdjustDateTime ||
						hardwareInfoTypeAction == HardwareInfoTypeAction.SendValidCardsJobs)
					{
						using (SqlCommand cmd = new SqlCommand(
							"SELECT SendValidCardsJobsTitle, SetAutoAdjustDateTime " +
							"FROM HardwareCommand Where MultiServiceSettingId = @ServiceId", connection))
						{
							cmd.Parameters.AddWithValue("@ServiceId", Common.ServiceId);
							using (SqlDataReader rd = ExecuteReader(cmd))
							{
								if (rd is null)
								{
									return false;
								}
								// When the service has no HardwareCommand row, nothing is written
								// here and the method goes on to the hardware list.
								if (rd.Read())
								{
									var sendValidCardsJobsTitle = rd["SendValidCardsJobsTitle"] as string;
									var setAutoAdjustDateTime = rd["SetAutoAdjustDateTime"] as string;
									if (value != null)
									{
										// A value such as "SendValidCard=Night" splits into two
										// parts and replaces only the title with "Night"; a value
										// with no '=' or with more than one keeps the title read
										// from the row.
										if (value.ToString().ToLower().Contains("sendvalidcard"))
										{
											var values = value.ToString().Split(new[] { '=' });
											if (values.Length == 2)
											{
												sendValidCardsJobsTitle = values[1];
											}
										}
										else if (value.ToString().ToLower().Contains("setautoadjustdatetime"))
										{
											var values = value.ToString().Split(new[] { '=' });
											if (values.Length == 2)
											{
												setAutoAdjustDateTime = values[1];
											}
										}
									}
									// This UPDATE writes these two columns only on the
									// HardwareCommand row for Common.ServiceId that was read.
									using (SqlCommand paramCmd = new SqlCommand(
										"UPDATE HardwareCommand SET  PersistUpdate = GetDate(), " +
										"SendValidCardsJobsTitle = @SendValidCardsJobsTitle, " +
										"SetAutoAdjustDateTime = @SetAutoAdjustDateTime " +
										"Where MultiServiceSettingId = @ServiceId", connection))
									{
										// Allows up to 300 seconds for this update.
										paramCmd.CommandTimeout = 300;
										paramCmd.Parameters.AddWithValue("@ServiceId", Common.ServiceId);
										// A null column value is passed as DBNull so the parameter
										// still has a value and the column is stored as NULL.
										paramCmd.Parameters.AddWithValue("@SendValidCardsJobsTitle", sendValidCardsJobsTitle ?? (object)DBNull.Value);
										paramCmd.Parameters.AddWithValue("@SetAutoAdjustDateTime", setAutoAdjustDateTime ?? (object)DBNull.Value);
										if (rd is not null)
										{
											// The reader is closed before the update runs, because
											// a SqlConnection without multiple active result sets
											// cannot execute a second command while a reader on it
											// is still open.
											rd.Close();
										}
										ExecuteNonQueryCommand(paramCmd, 5);
									}
								}
							}
						}
					}

					// This check comes after the HardwareCommand update, so that update is kept
					// even when the method then returns false.
					if (hardwareIdList is null)
					{
						return false;
					}

					foreach (object item in hardwareIdList)
					{
						int hardwareId;
						// For keyword actions each item is a dash-separated string whose first
						// part is the id, e.g. "12-A" gives id 12 and extra part "A"; for other
						// actions the whole item must convert to an int.
						string[] hardwareIdSplitVal = item.ToString().Split(new[] { '-' });
						if (resetPassword || autoRecorvery || daylightSavingStatus || EClockRangeDumping ||
							SendCardForClientele)
						{
							hardwareId = Convert.ToInt32(hardwareIdSplitVal[0]);
						}
						else
						{
							hardwareId = Convert.ToInt32(item);
						}
						using (SqlCommand cmd = new SqlCommand("SELECT Hardware.HardwareId, Hardware.HardwareName, HardwareGroup.HardwareGroupName FROM Hardware INNER JOIN HardwareGroup ON Hardware.HardwareGroupId = HardwareGroup.HardwareGroupId WHERE(Hardware.HardwareId = @HardwareId)", connection))
						{
							cmd.Parameters.AddWithValue("@HardwareId", hardwareId);
							using (SqlDataReader rd = ExecuteReader(cmd))
							{
								// A missing hardware stops the whole method; rows already updated
								// for earlier ids in the list stay as written.
								if (rd is null || !rd.Read())
								{
									errMessage = $"UpdateDatabaseHardwareInfo update failed -> HardwareId : {hardwareId} not found";
									return false;
								}
								string? HardwareName = rd["HardwareName"] as string;
								string? HardwareGroupName = rd["HardwareGroupName"] as string;
								if (resetPassword || autoRecorvery || daylightSavingStatus)
								{
									// With item "12-A" this stores "A<>" plus the hardware name
									// and group name read above, with an empty group name when it
									// is null.
									value = hardwareIdSplitVal[1] + "<>" + HardwareName + "<>" + (HardwareGroupName ?? string.Empty);
								}
								else if (EClockRangeDumping)
								{
									// Needs at least five dash parts: item "12-a-b-c-d" stores
									// "a<>b<>c<>d".
									value = hardwareIdSplitVal[1] + "<>" + hardwareIdSplitVal[2] + "<>" + hardwareIdSplitVal[3] + "<>" + hardwareIdSplitVal[4];
								}
								else if (SendCardForClientele)
								{
									// Item "12-a-b" stores "a<>b".
									value = hardwareIdSplitVal[1] + "<>" + hardwareIdSplitVal[2];
								}

								string command = string.Empty;

								// Each action writes its value to its own Hardware column and also
								// stamps PersistUpdate with the server time.
								switch (hardwareInfoTypeAction)
								{
									case HardwareInfoTypeAction.GetDateTime:
										command = "UPDATE Hardware SET GetDateTimeAction = @Value, PersistUpdate = GetDate() WHERE HardwareId = @HardwareId";
										break;

									case HardwareInfoTypeAction.SetDateTime:
										command = "UPDATE Hardware SET SetDateTimeAction = @Value, PersistUpdate = GetDate() WHERE HardwareId = @HardwareId";
										break;

									case HardwareInfoTypeAction.SetAutoRecorvery:
										command = "UPDATE Hardware SET SetAutoRecorveryAction = @Value, PersistUpdate = GetDate() WHERE HardwareId = @HardwareId";
										break;

									case HardwareInfoTypeAction.RangeDumpingAgain:
										command = "UPDATE Hardware SET RangeDumpingValueAction = @Value, PersistUpdate = GetDate() WHERE HardwareId = @HardwareId";
										break;

									case HardwareInfoTypeAction.DisableHardware:
										command = "UPDATE Hardware SET DisableHardwareAction = @Value, PersistUpdate = GetDate() WHERE HardwareId = @HardwareId";
										break;

									case HardwareInfoTypeAction.DayLightSavingStatus:
										command = "UPDATE Hardware SET DaylighSavingStatusAction = @Value, PersistUpdate = GetDate() WHERE HardwareId = @HardwareId";
										break;

									case HardwareInfoTypeAction.ChangeHardwarePassword:
										command = "UPDATE Hardware SET ChangeHardwarePasswordAction = @Value , PersistUpdate = GetDate() WHERE HardwareId = @HardwareId";
										break;

									case HardwareInfoTypeAction.SendCardForClientele:
										command = "UPDATE Hardware SET SendCardForClientele = @Value , PersistUpdate = GetDate() WHERE HardwareId = @HardwareId";
										break;
								}

								using (SqlCommand paramCmd = new SqlCommand(command, connection))
								{
									// A timeout of 0 lets this update run without a time limit.
									paramCmd.CommandTimeout = 0;
									paramCmd.Parameters.AddWithValue("@Value", value);
									paramCmd.Parameters.AddWithValue("@HardwareId", hardwareId);
									if (rd is not null)
									{
										// Same reason as above: the reader must be closed before
										// another command runs on this connection.
										rd.Close();
									}
									ExecuteNonQueryCommand(paramCmd, 5);
								}
							}
						}
					}

					if (connection is not null)
					{
						connection.Close();
					}
					connection?.Dispose();
					return true;
				}
			}
			catch (OutOfMemoryException e)
			{
				errMessage = "UpdateDatabaseHardwareInfo - OutOfMemoryException : " + e.Message + Environment.NewLine + " Inner error message : " + e.InnerException?.Message;
				Common.Log(errMessage, "UpdateDatabaseHardwareInfo : " + hardwareInfoTypeAction.ToString());
			}
			catch (SqlException sqlExc)
			{
				errMessage = "UpdateDatabaseHardwareInfo - SqlException: " + sqlExc.Message + Environment.NewLine + " Inner error message : " + sqlExc.InnerException?.Message;
				Common.Log(errMessage, "UpdateDatabaseHardwareInfo : " + hardwareInfoTypeAction.ToString());
			}
			catch (Exception exc)
			{
				errMessage = "UpdateDatabaseHardwareInfo - Exception: " + exc.Message + Environment.NewLine + " Inner error message : " + exc.InnerException?.Message;
				Common.Log(errMessage, "UpdateDatabaseHardwareInfo : " + hardwareInfoTypeAction.ToString());
			}
			return false;
		}

		/// <summary>
		/// Reads the highest BatchNumber in ClienteleSentCards and the insert time of one row in
		/// that batch; if the table is empty it still returns true with batch 0 and
		/// DateTime.MinValue.
		/// </summary>
		public bool GetLastSentCardForClientele(out int batchNumber, out DateTime lastSentDatetime, out string errMessage)
		{
			batchNumber = 0;
			lastSentDatetime = DateTime.MinValue;
			errMessage = string.Empty;
			try
			{
				using (SqlConnection connection = new SqlConnection(ApplicationConnectionStr))
				{
					connection.Open();
					using (SqlCommand paramCmd = new SqlCommand("SELECT TOP (1) BatchNumber, PersisInsert " +
						"FROM ClienteleSentCards WHERE (BatchNumber IN (SELECT MAX(BatchNumber) AS MaxBatchNumber FROM ClienteleSentCards AS ClienteleSentCards_1))", connection))
					{
						using (SqlDataReader rd = ExecuteReader(paramCmd))
						{
							if (rd is null)
							{
								return false;
							}
							if (rd.Read())
							{
								batchNumber = Convert.ToInt32(rd["BatchNumber"]);
								// The stored time is parsed, formatted as a Gregorian string and
								// parsed back with the invariant culture; the result therefore
								// depends on the format NowFormatedGregorian produces.
								var persistInsert = Common.ParseDateTime(rd["PersisInsert"].ToString());
								string dateTimeString = Common.NowFormatedGregorian(persistInsert!.Value, true);
								lastSentDatetime = Convert.ToDateTime(dateTimeString, System.Globalization.CultureInfo.InvariantCulture);
							}
						}
					}

					if (connection is not null)
					{
						connection.Close();
					}
					connection?.Dispose();
					return true;
				}
			}
			catch (Exception exc)
			{
				errMessage = "GetLastSentCardForClientele - Exception: " + exc.Message + Environment.NewLine + " Inner error message : " + exc.InnerException?.Message;
				Common.Log(errMessage, "GetLastSentCardForClientele");
			}
			return false;
		}

		/// <summary>
		/// Replaces the socket list with one client socket per service entry that has an address,
		/// returning true only when at least one socket was created; the sockets are set up here
		/// but not connected.
		/// </summary>
		public bool PrepareAsyncSocketForMultiService(List<Common.ServiceItems> dbServiceItemList)
		{
			try
			{
				// Old sockets are detached first so they no longer raise events into this control
				// once dropped from the list.
				ClearAsynchronousSocketList();
				dbServiceItemList
					.Where(n => n.IpAddress is not null)
					.ToList()
					.ForEach(n =>
					{
						AsynchronousSocket asynSocket = new AsynchronousSocket
						{
							Port = n.Port,
							IPAddress = n.IpAddress.Trim()
							,
							SocketMode = AsynchronousSocketMode.Client
							,
							IsActive = n.IsActive
						};
						asynSocket.OnConnected += asynSocketList_OnConnected;
						asynSocket.OnDisconnected += asynSocketList_OnDisconnected;
						asynSocket.OnReceiveText += asynSocketList_OnReceiveText;
						asynSocket.OnError += asynSocketList_OnError;
						_asynSocketList.Add(asynSocket);
					});
				// Any exception while building the list is swallowed and reported as false.
				return _asynSocketList.Count > 0;
			}
			catch (Exception)
			{
				// ignored
			}
			return false;
		}

		/// <summary>
		/// Removes all four handlers from every socket before clearing the list; an exception
		/// part-way is ignored.
		/// </summary>
		private void ClearAsynchronousSocketList()
		{
			try
			{
				_asynSocketList?.ForEach(n => n.OnConnected -= asynSocketList_OnConnected);
				_asynSocketList?.ForEach(n => n.OnDisconnected -= asynSocketList_OnDisconnected);
				_asynSocketList?.ForEach(n => n.OnReceiveText -= asynSocketList_OnReceiveText);
				_asynSocketList?.ForEach(n => n.OnError -= asynSocketList_OnError);
				_asynSocketList?.Clear();
			}
			catch { }
		}

		/// <summary>
		/// Returns the service description from EOSDB, or an empty string when the lookup throws.
		/// </summary>
		private string? GetServiceInfo(int serviceId, bool checkForActiveStatus = true)
		{
			try
			{
				return EOSDB.GetServiceInfo(serviceId, checkForActiveStatus);
			}
			catch { }
			return string.Empty;
		}

		/// <summary>
		/// The getter queries the database each time with the active-status check turned off,
		/// overwriting whatever the setter stored, so a set value lasts only until the next read.
		/// </summary>
		public string IPAddress
		{
			get
			{
				_ipAddress = GetServiceInfo(Common.ServiceId, false);
				return _ipAddress!;
			}
			set
			{
				_ipAddress = value;
			}
		}

		/// <summary>
		/// Builds a socket filter: when Common.ServicePort is 5000 it matches only sockets on port
		/// 5000; when it is 0 or negative it matches every socket with a positive port.
		/// </summary>
		private Func<AsynchronousSocket, bool> IpAddressCondiotion()
		{
			if (Common.ServicePort > 0)
			{
				return n => n.Port == Common.ServicePort;
			}
			else
			{
				return n => n.Port > 0;
			}
		}

		/// <summary>
		/// Write-only switch that enables or disables the current-device thread log menu item.
		/// </summary>
		public bool CurrentDeviceHardwareThreadLogMenuStatus
		{
			set
			{
				mnuCurrentDeviceHardwareThreadLog.Enabled = value;
			}
		}

		#endregion Methods
	}
}
