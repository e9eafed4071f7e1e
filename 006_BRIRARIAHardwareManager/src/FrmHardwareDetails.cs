/*
 * Adds or edits one hardware record and its connection. The constructor fills the combo boxes from
 * enums, licence checks and the database, and then FrmHardwareLoad either loads the stored record
 * or selects the first type. The record is loaded only when SetHardware ran before the form
 * loaded. Handlers show or hide options by the selected list position, and the advanced-settings
 * dialogs only stash values in fields and raise a flag. Save checks the input, writes the Hardware
 * row, and either updates the existing connection in place or replaces it. It then applies
 * schedule changes tracked by each schedule's Tag, submits with retries, grants the current user
 * access and logs the change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using BrirariaClocks;
using MessageBox = PelriLio.MessageBox;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager.Properties;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Hardware;
using HardwareReadSchedule = BRIRARIA.Utils.Hardware.HardwareReadSchedule;
using TCPIPConnection = BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection;
using SerialConnection = BRIRARIA.DataAccessLayer.Hardware.SerialConnection;
using ModemConnection = BRIRARIA.DataAccessLayer.Hardware.ModemConnection;
using Connection = BRIRARIA.DataAccessLayer.Hardware.Connection;
using ConnectionType = BRIRARIA.DataAccessLayer.Hardware.ConnectionType;

namespace BRIRARIA.HardwareManager {
	#region Frm Hardware Details

	/// <summary>
	/// Interface and usage of add or edit hardware dialog
	/// </summary>
	public partial class FrmHardwareDetails : Form, IRibbonTabForm
	{
		#region public property 

		/// <summary>
		/// Ribbon tab holding this user control
		/// </summary>
		public RibbonTab RibbonTab { get; set; }

	    /// <summary>
		/// Get hardwareID for updates 
		/// </summary>
		public int HardwareId { get { return _hardwareId; } }

		#endregion public property 

		#region private

		/// <summary>
		/// hardwareId for updating
		/// </summary>
		private int _hardwareId = -1;
		/// <summary>
		/// Connection timing defaults shown in the advanced dialog; they reach the connection only
		/// when _advancedSettings1 is set.
		/// </summary>
		private int _waitBeforRead;
		private int _readTimeout = 10000;
		private int _writeTimeout = 3000;
		private int _waitForReadHardware = 10000;
		private NetworkModuleType _moduleType;
		private bool _isProtected;
		private string _login = String.Empty;
		private string _password = String.Empty;
		/// <summary>
		/// 1001 also acts as an "unchanged" marker: GetPort swaps it for a type-specific default on
		/// new records.
		/// </summary>
		private int _ipPort = 1001;
		private Parity _parity;
		private int _baudRate = 9600;
		/// <summary>
		/// Set when the matching dialog (timing, TCP/IP, serial) closes with OK; Save copies that
		/// dialog's values onto the connection only when its flag is set.
		/// </summary>
		private bool _advancedSettings1;
		private bool _advancedSettings2;
		private bool _advancedSettings3;
		private bool _inEditMode;
		private DataTable _dtSchedules;
		/// <summary>
		/// Controls moved from a hidden tab page into _controlsGroupBox, kept so
		/// RestoreTabPageControls can give them back.
		/// </summary>
		private readonly List<Control> _controls = new List<Control>();
		private readonly GroupBox _controlsGroupBox = new GroupBox();
		/// <summary>
		/// Parallel to hardwareGroups.Items: position i in the combo holds the group whose id is at
		/// position i here.
		/// </summary>
		private readonly List<int> _hardwareGroupsId = new List<int>();
		/// <summary>
		/// Kept in the same order as the rows of _dtSchedules, so a grid row index selects the
		/// matching schedule.
		/// </summary>
		private readonly List<HardwareReadSchedule> _hardwareReadSchedules;
		/// <summary>
		/// Stored schedules removed in the grid, deleted from the database on Save.
		/// </summary>
		private readonly List<HardwareReadSchedule> _deletedHardwareReadSchedules;
		private Control _controlsParent;
		/// <summary>
		/// Set only when the parking dialog closes with OK; Save writes the parking fields back
		/// only then, or on new records.
		/// </summary>
		private bool _parkingSettings;
		private bool _parkingUsePcCheck;
		private ParkingIOState _parkingIoState;
		private ParkingEntranceType _parkingEntranceType;
		private ParkingExitType _parkingExitType;
		private int _parkingPaymentRoleId;
		/// <summary>
		/// Filled only by btnChooseG4Device_Click; the text shown in txtG4DeviceItems is what Save
		/// reads back.
		/// </summary>
		private string _g4Device_IpAddress = string.Empty;
		private string _g4Device_Port = "1001";
		private string _g4Device_Channel_Timeout = string.Empty;
		/// <summary>
		/// Flags for exporting Data
		/// </summary>
		[Flags]
		private enum ExportSource
		{
			/// <summary>
			/// Bit values combined into Hardware.ExportSource, e.g. Card plus Fingerprint is 2 | 8
			/// = 10.
			/// </summary>
			Password = 1,
			Card = 2,
			Face_Palm = 4,
			Fingerprint = 8,
		}        
	    #endregion private

        #region new template

		/// <summary>
		/// Reset to empty by PrepareForm.
		/// </summary>
		private string _OldlogStr;
		/// <summary>
		/// Default constructor
		/// </summary>
		public FrmHardwareDetails()
		{
			// Must run first because every later step touches designer-created controls.
			InitializeComponent();
			_hardwareReadSchedules = new List<HardwareReadSchedule>();
			_deletedHardwareReadSchedules = new List<HardwareReadSchedule>();
			// Raises cmbRelayType_SelectedIndexChanged, which disables btnChooseG4Device for relay
			// type 0.
			cmbRelayType.SelectedIndex = 0;
			PrepareForm();
            // The service list is loaded after PrepareForm; any failure there is swallowed and
            // leaves the combo empty.
            SetServiceList();
		}

		/// <summary>
		/// Initialize Form controls
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmHardwareLoad(object sender, EventArgs e)
		{
			// _inEditMode is true only if SetHardware was called before the form loaded; otherwise
			// the form starts as a blank new record.
			if (_inEditMode)
				UpdateFormData();
			else
				hardwareType.SelectedIndex = 0;
            // The service choice can be changed only when ValidServiceId is negative; otherwise
            // the combo stays fixed on the bound list.
            cmbServiceList.Enabled = DALUtils.ValidServiceId < 0;
			// Synced here because CheckedChanged does not fire when the stored value equals the
			// current state.
			numRepeatCountCheck.Enabled = chkRepeatCount.Checked;
            toolTip1.SetToolTip(chkRepeatCount, AppResources.RepeatControlStr);
		}
	    /// <summary>
	    /// Returned as an expression tree so the filter runs inside the database query rather than
	    /// in memory.
	    /// </summary>
	    private static System.Linq.Expressions.Expression<Func<MultiServiceSetting, bool>> MultiServiceCondition()
	    {
	        // A positive ValidServiceId narrows the list to that single service row; any other
	        // value lists every row with a positive Id.
	        if (DALUtils.ValidServiceId > 0)
	            return n => n.Id == DALUtils.ValidServiceId;
	        return n => n.Id > 0;
	    }
        /// <summary>
        /// add service list to form
        /// </summary>
        private void SetServiceList()
        {
            // Any failure, such as an unreachable database, leaves the combo unbound, and no error
            // is shown.
            try
            {
                // DisplayMember and ValueMember are set before DataSource so the binding uses them
                // at once; Save reads SelectedValue as the service Id.
                cmbServiceList.DisplayMember = "AliasName";
                cmbServiceList.ValueMember = "Id";
                using (var dbContext = DALUtils.CreateNewEOSDB())
                {
                    // ToList runs the query before the context is disposed at the end of the using
                    // block.
                    cmbServiceList.DataSource = dbContext.MultiServiceSettings.Where(MultiServiceCondition()).ToList();
                }
            } catch {}
        }

		/// <summary>
		/// Completes ui controls
		/// </summary>
		private void PrepareForm()
		{
			hardwareType.Items.Clear();
			// Types whose display name contains a vendor key are hidden unless that vendor is
			// enabled. HasBiostation controls both BIOSTATION and BIOLITENET. Hiding entries
			// shifts later indexes, which GetHardwareTypeIndex and GethardwareType compensate for.
			// An alias shares its type's value, so each value is listed once.
			foreach (HardwareTypes hardwareTypes in Enum.GetValues(typeof(HardwareTypes)).Cast<HardwareTypes>().Distinct())
			{
			    if (!AppUtils.HasHysoon() && BRIRARIA.Utils.BRIRARIATypesToString.HardwareTypesToString(hardwareTypes).ToUpper().Contains("HYSOON"))
			        continue;
			    if (!AppUtils.HasStEye() && BRIRARIA.Utils.BRIRARIATypesToString.HardwareTypesToString(hardwareTypes).ToUpper().Contains("FACE122"))
			        continue;
			    if (!AppUtils.HasEClock() && BRIRARIA.Utils.BRIRARIATypesToString.HardwareTypesToString(hardwareTypes).ToUpper().Contains("ECLOCK"))
			        continue;
			    if (!AppUtils.HasVirdi() && BRIRARIA.Utils.BRIRARIATypesToString.HardwareTypesToString(hardwareTypes).ToUpper().Contains("VIRDI"))
			        continue;
                if (!AppUtils.HasDonyayePardazesh() && BRIRARIA.Utils.BRIRARIATypesToString.HardwareTypesToString(hardwareTypes).ToUpper().Contains("PW1500"))
                    continue;
                if (!AppUtils.HasBiostation() && BRIRARIA.Utils.BRIRARIATypesToString.HardwareTypesToString(hardwareTypes).ToUpper().Contains("BIOSTATION"))
                    continue;
                if (!AppUtils.HasBiostation() && BRIRARIA.Utils.BRIRARIATypesToString.HardwareTypesToString(hardwareTypes).ToUpper().Contains("BIOLITENET"))
                    continue;
				// The shown text is the only link back to the enum value, which GethardwareType
				// recovers from it.
				hardwareType.Items.Add(BRIRARIA.Utils.BRIRARIATypesToString.HardwareTypesToString(hardwareTypes));
			}

		    // Leaves the type unselected, so the index set in FrmHardwareLoad or UpdateFormData is
		    // a change and raises HardwareTypeSelectedIndexChanged.
		    hardwareType.SelectedIndex = -1;

		    IOType.Items.Clear();
		    // The order is meaningful: the selected position is stored as InOutState, and a
		    // parking record is forced to 3, the fourth entry.
		    IOType.Items.Add(AppResources.UnknownStr);
		    IOType.Items.Add(AppResources.EnterStr);
		    IOType.Items.Add(AppResources.ExitStr);
		    IOType.Items.Add(AppResources.DefaultStr);

            // Position 3 is the default entry for a new record.
            IOType.SelectedIndex = 3;

			using (EOSDB entity = DALUtils.CreateNewEOSDB())
			{
				foreach (HardwareGroup hardwareGroupse in entity.HardwareGroups)
				{
					// The id list and the combo items are filled in the same loop so their
					// positions stay aligned.
					_hardwareGroupsId.Add(hardwareGroupse.HardwareGroupId);
				    hardwareGroups.Items.Add(hardwareGroupse.HardwareGroupName);
				}
			}
            // No groups leaves the selection at -1, which Save rejects before touching
            // _hardwareGroupsId.
            hardwareGroups.SelectedIndex = (hardwareGroups.Items.Count > 0) ? 0 : -1;

			serialPorts.Items.Clear();
			// Lists COM1 to COM255, so index i stands for port i+1; COM3, for example, is index 2.
			// UpdateFormData subtracts 1 and Save adds 1.
			for (int i = 1; i < 256; i++)
			{
				serialPorts.Items.Add("COM" + i);
			}
			serialPorts.SelectedIndex = 0;
			// Raises ComboBoxConnectionTypeSelectedIndexChanged, which moves the TCP/IP page's
			// controls into _controlsGroupBox; the group box gets its parent just below.
			connectionType.SelectedIndex = 0;
			protocolType.SelectedIndex = 0;
			PrepareSchedulesGridView();
			// The plain group box takes the tab control's place, and the tab control is hidden;
			// its pages only hold controls that are not in use.
			_controlsGroupBox.Parent = connectionsTypeProps.Parent;
			_controlsGroupBox.Bounds = connectionsTypeProps.Bounds;
			_controlsGroupBox.Anchor = connectionsTypeProps.Anchor;
			_controlsGroupBox.RightToLeft = connectionsTypeProps.RightToLeft;
			_controlsGroupBox.Text = string.Empty;
			connectionsTypeProps.Visible = false;
            _OldlogStr = String.Empty;
		}

        /// <summary>
        /// Builds the table behind the schedule grid; row i always describes
        /// _hardwareReadSchedules[i].
        /// </summary>
        private void PrepareSchedulesGridView()
		{
			// here is our data source table definition
			_dtSchedules = new DataTable("exportApps");
			// columns defenition
			DataColumn dtc = new DataColumn("ScheduleId", Type.GetType("System.Int32"));
			_dtSchedules.Columns.Add(dtc);
			dtc = new DataColumn("ScheduleName", Type.GetType("System.String"));
			dtc.Caption = AppResources.ScheduleNameStr;
			_dtSchedules.Columns.Add(dtc);
			dtc = new DataColumn("StartTime", Type.GetType("System.String"));
			dtc.Caption = AppResources.StartTimeStr;
			_dtSchedules.Columns.Add(dtc);
			dtc = new DataColumn("Duration", Type.GetType("System.String"));
			dtc.Caption = AppResources.DurationStr;
			_dtSchedules.Columns.Add(dtc);
			dtc = new DataColumn("ScheduleType", Type.GetType("System.String"));
			dtc.Caption = AppResources.ScheduleTypeStr;
			_dtSchedules.Columns.Add(dtc);
			// bind GridView
			schedules.DataSource = _dtSchedules;

			// Copies the localized captions into the headers because the bound grid shows column
			// names by default; the grid's columns follow the table's column order.
			for (int i = 0; i < schedules.Columns.Count; i++)
			{
				schedules.Columns[i].HeaderText = _dtSchedules.Columns[i].Caption;
			}
            schedules.Columns["ScheduleId"].Visible = false;
		}

		/// <summary>
		/// Edit mode activation
		/// </summary>
		/// <param name="hardwareId"></param>
		public void SetHardware(int hardwareId)
		{
			// Only records the id; the record is read in FrmHardwareLoad, so this must be called
			// before the form is shown.
			_hardwareId = hardwareId;
			_inEditMode = true;
		}

		/// <summary>
		/// Possible updating
		/// </summary>
		private void UpdateFormData()
		{
			// Any failure is shown as a message and leaves the fields set so far.
			try
			{
				using (var dbContext = DALUtils.CreateNewEOSDB())
				{
					var hardware = dbContext.GetHardware(_hardwareId);
					// A group that no longer exists gives -1, which Save then rejects.
					hardwareGroups.SelectedIndex = _hardwareGroupsId.IndexOf(hardware.HardwareGroupId);
					hardwareName.Text = hardware.HardwareName;
				    hardwareSerial.Text = hardware.HardwareSerialNumber.ToString();
                    hardwareCode.Text = hardware.HardwareCode.ToString();
					// A missing DeviceId shows 1, the same default Save writes when the box is
					// empty.
					numDeviceId.Text = hardware.DeviceId == null ? "1" : hardware.DeviceId.ToString(); //add devicde id

				    // Each box is checked when its bit is set; a stored 10 checks Card and
				    // Fingerprint only.
				    chkExportPassword.Checked = (hardware.ExportSource & (int) ExportSource.Password) == (int) ExportSource.Password;
				    chkExportCard.Checked = (hardware.ExportSource & (int) ExportSource.Card) == (int) ExportSource.Card;
				    chkExportFace.Checked = (hardware.ExportSource & (int) ExportSource.Face_Palm) == (int) ExportSource.Face_Palm;
				    chkExportFingerprint.Checked = (hardware.ExportSource & (int) ExportSource.Fingerprint) == (int) ExportSource.Fingerprint;

					// Elite mode is taken to be on exactly when a login password is stored; it is
					// decrypted with the same key string Save encrypts with.
					chkIsElite.Checked = !string.IsNullOrEmpty(hardware.LoginPassword);
					numElitePassword.Text = chkIsElite.Checked ? Crypto.RijndaelDecrypt(hardware.LoginPassword, "LoginPassword") : string.Empty;

					// Setting the type raises HardwareTypeSelectedIndexChanged, which clears
					// ChkIsClient and may clear scheduled, so those boxes are set further down. A
					// -1 leaves the type unselected.
					hardwareType.SelectedIndex = GetHardwareTypeIndex(hardware);

					mskDeleteFacesRecordsTime.Text = hardware.Face120_160DeleteRecTime;
					mskDeleteFacesDayofMonth.Text = hardware.Face120_160DeleteRecDayOfMonth.ToString();
					chkIgnorRangeDumping.Checked = hardware.NotUseRangeDumping;
					// Used directly as a list position, so it must be 0 to 3; any other value
					// throws into the catch below.
					IOType.SelectedIndex = hardware.InOutState;
					chkIsInPcCheckMode.Checked = hardware.IsInPcCheckMode;
					chkSoftwareIOControl.Checked = hardware.SoftwareIOControl;
					txtPcCheckFailMsg.Text = hardware.PcCheckFailMessage;
                    // A relay type outside 0 to 2 selects 0.
                    cmbRelayType.SelectedIndex = GetRelayType(hardware.RelayType);
					chkVirdiHasRangeDumping.Checked = hardware.SupportDumpingWithRange;
                    // Matched against the Id ValueMember bound in SetServiceList.
                    cmbServiceList.SelectedValue = hardware.MultiServiceSettingId;
					// Only the first connection is shown or edited.
					if (hardware.Connections.Count > 0)
					{
						// The combo position equals the ConnectionType value (TCPIP 0, Serial 1,
						// Serial_Modem 2), and this raises the handler that swaps the shown
						// controls.
						connectionType.SelectedIndex = (int) hardware.Connections[0].ConnectionType;
						var connection = hardware.Connections[0];
						_readTimeout = connection.ReadTimeout;
						_writeTimeout = connection.WriteTimeout;
						_waitBeforRead = connection.WaitBeforRead;
						_waitForReadHardware = connection.WaitForReadHardware;

						try
						{
							connection.G4Device_IpAdress = string.IsNullOrEmpty(connection.G4Device_IpAdress.Trim())
								                               ? "127.0.0.1"
								                               : connection.G4Device_IpAdress;
							Common.G4ItemsStruct g4ItemsStruct = new Common.G4ItemsStruct();
					        // The channel string is parsed only for relay type 1; for other relay
					        // types the fresh struct is formatted instead.
					        if (hardware.RelayType == 1)
					            Common.ParsG4Items(connection.G4Device_Channel, out g4ItemsStruct);
						    string s = SetG4ItemsToString(g4ItemsStruct);
                            if (!string.IsNullOrEmpty(s))
                                s = "-" + s;
							txtG4DeviceItems.Text = String.Format("IpAddress:{0}-Port:{1}{2}",
																  connection.G4Device_IpAdress.Trim(),
																  connection.G4Device_Port, s);
						}
						catch
						{

						}

					    // Resets the DNS state before the stored connection is applied, so a
					    // serial connection leaves the IP box enabled.
					    chkDns.Checked = false;
				        ipAddress.Enabled = true;
						if (connection.ConnectionType == ConnectionType.TCPIP)
						{
						    // With a stored DNS name, the IP box is disabled and shows the
						    // resolved address; if resolution fails, it keeps its current value.
						    if (!string.IsNullOrEmpty(((TCPIPConnection)connection).DnsAddress))
						    {
						        chkDns.Checked = true;
						        txtDnsAddress.Text = ((TCPIPConnection) connection).DnsAddress;
						        ipAddress.Enabled = false;
                                var ip = DnsHelper.ToIPAddress(((TCPIPConnection)connection).DnsAddress);
                                if (!string.IsNullOrEmpty(ip))
						            ipAddress.IP = ip;
						    }
						    else
						        ipAddress.IP =
                                    ((TCPIPConnection)connection).IPAddress; 
						    // Kept so GetPort returns the stored port in edit mode.
						    _ipPort = connection.PortNumber;
							_moduleType = ((TCPIPConnection) connection).ModuleType;
							_isProtected = ((TCPIPConnection) connection).IsProtected;
							_login = ((TCPIPConnection) connection).Login;
							// Decrypted with the "ModuleType" key string, the same one Save uses
							// to encrypt.
							_password = _isProtected
								            ? Crypto.RijndaelDecrypt(((TCPIPConnection) connection).Password, "ModuleType")
								            : string.Empty;
						}
						else
						{
							// Stored port numbers are 1-based, and combo positions are 0-based.
							serialPorts.SelectedIndex = connection.PortNumber - 1;
							_baudRate = ((SerialConnection) connection).BaudRate;
							_parity = ((SerialConnection) connection).Parity;

							if (connection.ConnectionType == ConnectionType.Serial_Modem)
							{
								phoneNumber.Text = ((ModemConnection) connection).TelephoneNumber;
								pulseDialing.Checked = ((ModemConnection) connection).IsPulseDialing;
							}
						}
					}
					// Position 0 is AdmsSupport; any other stored protocol shows as position 1.
					protocolType.SelectedIndex = (hardware.ProtocolType == ProtocolType.AdmsSupport) ? 0 : 1;

					// With None stored, the image check boxes keep their designer defaults.
					if (hardware.GetIoImagesState != ClockGetIoImagesState.None)
					{
						chboxGetIOImages.Checked = true;
						chboxOnlyCardIOImages.Checked = (hardware.GetIoImagesState == ClockGetIoImagesState.OnlyCard);
						chboxGetIOImageInIdle.Checked = hardware.GetIoImagesInIdle;
					}
					scheduled.Checked = hardware.IsScheduled;
				    // Each stored schedule is tagged Loaded, so Save leaves it alone unless it is
				    // edited or deleted.
				    foreach (var hrs in hardware.ReadSchedules.Select(rs => HardwareReadSchedule.CreateHardwareReadSchedule(rs)))
				    {
				        hrs.Tag = HardwareReadScheduleState.Loaded;
				        AddHardwareReadSchedule(hrs);
				    }

                    schedules.Columns["ScheduleId"].Visible = false;
					
					// Reads the first parking row into the fields the parking dialog shows and
					// Save writes back.
					if (hardware.HardwareType == HardwareTypes.Parking)
					{
						_parkingUsePcCheck = hardware.ParkingSetting[0].UsePCCheck;
						_parkingIoState = hardware.ParkingSetting[0].IOState;
						_parkingEntranceType = hardware.ParkingSetting[0].EntranceType;
						_parkingExitType = hardware.ParkingSetting[0].ExitType;
						_parkingPaymentRoleId = hardware.ParkingSetting[0].PaymentRoleId;
					}
					// The designer limits address to 1 to 32 and the repeat count to 1 to 60; a
					// stored value outside these ranges throws into the catch.
					address.Value = hardware.Address;
					active.Checked = hardware.IsActive;
					chkRepeatCount.Checked = hardware.IsCheckRepeatCount;
					numRepeatCountCheck.Value = hardware.CheckRepeatCountValue;
					// Set last because the type and connection-type handlers above clear it.
					ChkIsClient.Checked = hardware.IsClientRequester;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, false);
			}
		}

	    /// <summary>
	    /// Clamps to the three relay combo entries, e.g. a stored 5 selects 0.
	    /// </summary>
	    private int GetRelayType(int relayType)
	    {
	        if (relayType <0 || relayType > 2)
	            return 0;
	        return relayType;
	    }

	    /// <summary>
	    /// Maps a stored hardware type to its position in the combo box: the position of its name,
	    /// as PrepareForm may have hidden vendor entries before it (-1 when the type is hidden).
	    /// When the list is 10 or 11 items long, later types move to the fixed positions below.
	    /// </summary>
	    private int GetHardwareTypeIndex(BRIRARIA.DataAccessLayer.Hardware.Hardware hardware)
		{
			int index = hardwareType.Items.IndexOf(BRIRARIATypesToString.HardwareTypesToString(hardware.HardwareType));
			// The list length signals which vendors are visible; only at 10 or 11 entries are the
			// vendor types forced to fixed positions.
			int startHyoons = 10;
			// For example, a Virdi record in an 11-item list gets position 4, wherever its name
			// falls.
			if (hardware.HardwareType == HardwareTypes.Virdi)
			{
				if (hardwareType.Items.Count == startHyoons || hardwareType.Items.Count == (startHyoons + 1))
					index = 4;
			}
			else if (hardware.HardwareType == HardwareTypes.PW1500)
			{
				if (hardwareType.Items.Count == startHyoons || hardwareType.Items.Count == (startHyoons + 1))
					index = 5;
			}
			else if (hardware.HardwareType == HardwareTypes.BioStation)
			{
				if (hardwareType.Items.Count == startHyoons || hardwareType.Items.Count == (startHyoons + 1))
					index = 6;
			}
			else if (hardware.HardwareType == HardwareTypes.BioloteNet)
			{
				if (hardwareType.Items.Count == startHyoons || hardwareType.Items.Count == (startHyoons + 1))
					index = 7;
			}
            else if (hardware.HardwareType == HardwareTypes.FaceReader)
            {
                if (hardwareType.Items.Count == startHyoons || hardwareType.Items.Count == (startHyoons + 1))
                    index = 8;
            }
            else if (hardware.HardwareType == HardwareTypes.Eclock_E500)
            {
                if (hardwareType.Items.Count == startHyoons || hardwareType.Items.Count == (startHyoons + 1))
                    index = 9;
            }
            else if (hardware.HardwareType == HardwareTypes.Eclock_E512)
            {
                if (hardwareType.Items.Count == startHyoons || hardwareType.Items.Count == (startHyoons + 1))
                    index = 10;
            }
			// -1, a type hidden by the licence, leaves nothing selected.
			return index;
		}

		/// <summary>
		/// All references from tab control are deleted
		/// </summary>
		private void RestoreTabPageControls()
		{
			// Returns each moved control to its page and removes the tab header height added when
			// it was shown, so repeated switches do not make controls drift down. With nothing
			// moved yet, _controlsParent is not read.
			foreach (Control control in _controls)
			{
				control.Parent = _controlsParent;
				control.Top -= ((TabControl) _controlsParent.Parent).GetTabRect(0).Height;
			}
			_controls.Clear();
			// Must run before the next ShowTabPageControls, or controls from two pages would share
			// the group box.
			_controlsGroupBox.Text = string.Empty;
		}

		/// <summary>
		/// Moves a page's controls into the group box, shifting each down by the tab header height
		/// to keep its place below the group box title.
		/// </summary>
		private void ShowTabPageControls(TabPage tp)
		{
			_controlsGroupBox.Text = tp.Text;
			// Reparenting removes a control from tp.Controls, so taking element 0 until the page
			// is empty visits each control once.
			while (tp.Controls.Count > 0)
			{
				Control control = tp.Controls[0];
				control.Parent = _controlsGroupBox;
				control.Top += ((TabControl) tp.Parent).GetTabRect(0).Height;
				_controls.Add(control);
			}
			// Remembered so RestoreTabPageControls knows where to return the controls.
			_controlsParent = tp;
		}

		/// <summary>
		/// Prepares connection properties tab page panel with eachoice of user
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ComboBoxConnectionTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			// The previous page gets its controls back first, so only one page's controls are
			// shown at a time.
			RestoreTabPageControls();
			switch ((ConnectionType) connectionType.SelectedIndex)
			{
				case ConnectionType.TCPIP:
					ShowTabPageControls(TCPIPProps);
					// Switching to TCP/IP always leaves client mode off.
					ChkIsClient.Checked = false;
					break;

				case ConnectionType.Serial:
					// The serial page is shared by serial and modem, so its title, which
					// ShowTabPageControls copies to the group box, follows the selected entry.
					SerialProps.Text = @connectionType.Items[connectionType.SelectedIndex].ToString();
					ShowTabPageControls(SerialProps);
					PrepareSerialModemPortPropsTab(false);
					break;

				case ConnectionType.Serial_Modem:
					SerialProps.Text = @connectionType.Items[connectionType.SelectedIndex].ToString();
					ShowTabPageControls(SerialProps);
					PrepareSerialModemPortPropsTab(true);
					break;
			}
		}

		/// <summary>
		/// Prepares display of tab page controls that are different for modem and serial
		/// </summary>
		/// <param name="forModem"></param>
		private void PrepareSerialModemPortPropsTab(bool forModem)
		{
			// Phone number and pulse dialing apply only to the modem connection.
			labelPhoneNumber.Visible = forModem;
			phoneNumber.Visible = forModem;
			pulseDialing.Visible = forModem;
		}

		/// <summary>
		/// Display dialog contains advanced settings
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnAdvancedSettingsClick(object sender, EventArgs e)
		{
			// The dialog opens with the current values; they are kept only on OK, and the flag
			// makes Save copy them onto the connection.
			var settings = new FrmConnectionAdvancedSettings
			{
				ReadTimeout = _readTimeout,
				WriteTimeout = _writeTimeout,
				WaitbeforRead = _waitBeforRead,
				WaitForReadHardware = _waitForReadHardware
			};
			if (settings.ShowDialog() != DialogResult.OK)
				return;
			_readTimeout = settings.ReadTimeout;
			_writeTimeout = settings.WriteTimeout;
			_waitBeforRead = settings.WaitbeforRead;
			_waitForReadHardware = settings.WaitForReadHardware;
			_advancedSettings1 = true;
		}

		/// <summary>
		/// Display dialog contains TCPIP advanced settings 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnAdvancedIpSettingsClick(object sender, EventArgs e)
		{
            // The port shown is GetPort's result, so a new record opens with its type's default
            // port.
            var settings = new FrmCIpAdvancedSettings
			{
				PortNumber = GetPort(),
				ModuleType = _moduleType,
				IsProtected = _isProtected,
				Login = _login,
				Password = _password
			};
			if (settings.ShowDialog() != DialogResult.OK) return;
			_ipPort = settings.PortNumber;
			_moduleType = settings.ModuleType;
			_isProtected = settings.IsProtected;
			_login = settings.Login;
			_password = settings.Password;
			_advancedSettings2 = true;
		}

		/// <summary>
		/// In edit mode, returns the stored port. For a new record, returns a default chosen by the
		/// list position of the selected type, which shifts when vendor entries are hidden.
		/// </summary>
		private int GetPort()
		{
			if (_inEditMode)
				return _ipPort;
			// The first three cases apply only while _ipPort is still 1001: position 3 gives 4370,
			// and a port chosen in the dialog, such as 5000, is kept.
			if (hardwareType.SelectedIndex == 3 && _ipPort == 1001)
				return 4370;
		    // Positions 4 and 5 give 9870 while the port is 1001; with another port, position 5
		    // falls through to 10001 below.
		    if ((hardwareType.SelectedIndex == 5 || hardwareType.SelectedIndex + 1 == 5) && _ipPort == 1001)
		        return 9870;
            if (hardwareType.SelectedIndex == 2 && _ipPort == 1001)
		        return 9922;
            if (hardwareType.SelectedIndex + 1 == 6)
		        return 10001;
            // Positions 8, 9 and 10 give 5005, and positions 6 and 7 give 1470, whatever the port
            // was.
            if (hardwareType.SelectedIndex + 1 == 9 || hardwareType.SelectedIndex + 1 == 10 || hardwareType.SelectedIndex + 1 == 11)
                return 5005;
            if (hardwareType.SelectedIndex + 1 == 7 || hardwareType.SelectedIndex + 1 == 8)
                return 1470;
            return _ipPort;
		}

		/// <summary>
		/// Display dialog contains serial advanced settings 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnAdvancedSerialModemSettingsClick(object sender, EventArgs e)
		{
			// Baud rate and parity are kept only on OK; the flag makes Save apply them to serial
			// and modem connections.
			var settings = new FrmCSerialAdvancedSettings
			{
				BaudRate = _baudRate,
				Parity = _parity
			};
			if (settings.ShowDialog() != DialogResult.OK) return;
			_baudRate = settings.BaudRate;
			_parity = settings.Parity;
			_advancedSettings3 = true;
		}

		/// <summary>
		/// Validates the form, then writes the record. Returns Error on bad input or when Retry is
		/// chosen after a failure, Canceled when the edited record is gone or Cancel is chosen, and
		/// Saved on success.
		/// </summary>
		public RibbonTabFormSaveState Save()
		{
		    // Checked first because the group's index is used as a position in _hardwareGroupsId.
		    if (hardwareGroups.SelectedIndex == -1)
		    {
                MessageBox.Show(AppResources.PleaseSelectHardwareGroupStr, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
		        return RibbonTabFormSaveState.Error;
		    }
			// Positions 2, 3, 8, 9 and 10 are the types HardwareTypeSelectedIndexChanged shows the
			// delete-time field for.
			if ((hardwareType.SelectedIndex == 3) || (hardwareType.SelectedIndex + 1 == 9) || (hardwareType.SelectedIndex + 1 == 10) || (hardwareType.SelectedIndex + 1 == 11) || (hardwareType.SelectedIndex == 2))
			{
				// Removing blanks and the colon must leave four digits: "08:30" gives "0830" and
				// passes, and "8: 3" gives "83" and fails.
				if (mskDeleteFacesRecordsTime.Text.Replace(" ", String.Empty).Replace(":", String.Empty).Length != 4)
				{
					MessageBox.Show(AppResources.PleaseEnterDeleteTimeCorrectly, AppResources.ErrorStr,
						MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
					return RibbonTabFormSaveState.Error;
				}
			}
			// Scheduling needs at least one schedule row.
			if (scheduled.Checked && schedules.Rows.Count == 0)
			{
				MessageBox.Show(AppResources.ScaduleSettingNotEntered, AppResources.ErrorStr, MessageBoxButtons.OK,
					MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
				return RibbonTabFormSaveState.Error;
			}
			if (chkIsElite.Checked && string.IsNullOrEmpty(numElitePassword.Text))
			{
				MessageBox.Show(AppResources.NeedEliteLoginPassword, AppResources.ErrorStr, MessageBoxButtons.OK,
					MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
				return RibbonTabFormSaveState.Error;
			}

			// At least one export source must be chosen, so the stored mask is never 0.
			if (!chkExportPassword.Checked && !chkExportCard.Checked && !chkExportFace.Checked && 
				(!chkExportFingerprint.Checked))
			{
				MessageBox.Show(AppResources.ChooseAExportSource, AppResources.ErrorStr, MessageBoxButtons.OK,
					MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
				return RibbonTabFormSaveState.Error;
			}

		    try
			{
				using (var entity = DALUtils.CreateNewEOSDB())
				{
					// A record deleted in the meantime comes back null, and nothing is saved.
					var hardware = _inEditMode ? entity.GetHardware(_hardwareId) : new BRIRARIA.DataAccessLayer.Hardware.Hardware();
					if (hardware == null)
						return RibbonTabFormSaveState.Canceled;

					hardware.HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex];
					hardware.HardwareName = hardwareName.Text.Trim();
                    // The serial number is stored as text, "0" when empty.
                    hardware.HardwareSerialNumber = string.IsNullOrEmpty(hardwareSerial.Text) ? "0" : hardwareSerial.Text.Trim();
					// Non-numeric text stores 0.
					hardware.HardwareCode = AppUtils.StrToIntDef(hardwareCode.Text, 0);
					// A clock opened with no type selected (its type hidden by the licence) keeps its stored type.
					if (hardwareType.SelectedIndex >= 0)
						hardware.HardwareType = GethardwareType(hardwareType.SelectedIndex);
					// A parking record always stores 3, the fourth IOType entry.
					hardware.InOutState = (hardware.HardwareType == HardwareTypes.Parking) ? 3 : IOType.SelectedIndex;

					hardware.SupportDumpingWithRange = chkVirdiHasRangeDumping.Checked;
					hardware.IsInPcCheckMode = chkIsInPcCheckMode.Checked;
					if (string.IsNullOrEmpty(numDeviceId.Text))
					    numDeviceId.Text = "1";
                    // An empty box becomes 1; other non-numeric text makes Parse throw into the
                    // outer catch, which offers Retry or Cancel.
                    hardware.DeviceId = int.Parse(numDeviceId.Text); //add DeviceId,
					hardware.SoftwareIOControl = chkSoftwareIOControl.Checked;
					hardware.PcCheckFailMessage = txtPcCheckFailMsg.Text.Trim();

					hardware.NotUseRangeDumping = chkIgnorRangeDumping.Checked;
					hardware.IsVirtual = false;
				    // With nothing selected, SelectedValue is null and Convert.ToInt32 stores 0.
				    hardware.MultiServiceSettingId = Convert.ToInt32(cmbServiceList.SelectedValue);
					hardware.ProtocolType = (protocolType.SelectedIndex == 0) ? ProtocolType.AdmsSupport : ProtocolType.None;
					hardware.Address = (int) address.Value;
					hardware.IsActive = active.Checked;
					hardware.IsClientRequester = ChkIsClient.Checked;
					// Cleared first so the idle flag stays set only while image capture is on.
					hardware.GetIoImagesInIdle = false;
					hardware.Face120_160DeleteRecTime = mskDeleteFacesRecordsTime.Text;
					hardware.Face120_160DeleteRecDayOfMonth = Convert.ToInt32(mskDeleteFacesDayofMonth.Value);
					if (chboxGetIOImages.Checked)
					{
						hardware.GetIoImagesState = chboxOnlyCardIOImages.Checked
							                            ? ClockGetIoImagesState.OnlyCard
							                            : ClockGetIoImagesState.All;
						hardware.GetIoImagesInIdle = chboxGetIOImageInIdle.Checked;
					}
					else
						hardware.GetIoImagesState = ClockGetIoImagesState.None;

					hardware.IsScheduled = scheduled.Checked;
					hardware.IsCheckRepeatCount = chkRepeatCount.Checked;
					hardware.CheckRepeatCountValue = (int) numRepeatCountCheck.Value;
					// Encrypted with the "LoginPassword" key string; null turns elite mode off
					// when the record is next loaded.
					hardware.LoginPassword = chkIsElite.Checked
						                         ? Crypto.RijndaelEncrypt(numElitePassword.Text.Trim(), "LoginPassword")
						                         : null;

				    hardware.RelayType = cmbRelayType.SelectedIndex;
					hardware.ExportSource = GetExportSource();

					// Every save, new or edited, resets these runtime and status fields.
					hardware.LastDumpDateTime = string.Empty;
					hardware.FirmwareVersion = string.Empty;
					hardware.Model = string.Empty;
					hardware.GetDateTimeAction = false;
					hardware.ChangeHardwarePasswordAction = "-1";
					hardware.DaylighSavingStatusAction = "-1";
					hardware.RangeDumpingValueAction = string.Empty;
					hardware.DisableHardwareAction = false;
					hardware.Status = string.Empty;
					hardware.IsConnected = false;
					hardware.ThreadStarted = false;
					hardware.SetAutoRecorveryAction = string.Empty;
					hardware.LastError = string.Empty;
                    hardware.NeedFirmwareUpdate = false;
                    hardware.PersistDateTimeUpdate = DateTime.Now;

					// The combo position is cast straight to the connection type, as in the
					// connection-type handler.
					ConnectionType connectionType1 = (ConnectionType) connectionType.SelectedIndex;
					Connection conn;
					if (connectionType1 == ConnectionType.Serial_Modem)
					{
						long i;

						// The phone number must parse as a long; "0212345678" passes and "021-234"
						// fails. Nothing has been submitted yet, so returning here discards the
						// field changes.
						if ((phoneNumber.Text.Trim() == string.Empty) ||
						    !long.TryParse(phoneNumber.Text.Trim(), out i))
						{
							MessageBox.Show(AppResources.InsertValidPhoneNumber, AppResources.ErrorStr, MessageBoxButtons.OK,
							                MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
							return RibbonTabFormSaveState.Error;
						}
					}
					if (connectionType1 == ConnectionType.TCPIP)
					{
                        // Looks for another connection using the same address. If it belongs to
                        // another record, including any match when a new record has id -1, the
                        // user is asked whether to continue. No clears the IP, which then fails
                        // the check below.
                        var existConn =
                            entity.Connections.FirstOrDefault(c => c.IPAddress.Equals(ipAddress.Text));
                        if (existConn != null)
                            if (existConn.Hardware.HardwareId != _hardwareId)
                                if (MessageBox.Show("آی پی ثبت شده قبلا به دستگاه : " + existConn.Hardware.HardwareName +
                                                    " ، تخصیص شده است. آیا عملیات ادامه یابد؟", AppResources.SystemMessage,
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                                                    MessageBoxOptions.RtlReading, true) == DialogResult.No)
                                    ipAddress.IP = string.Empty;

						string ip = AppUtils.IsValidIPAddress(ipAddress.IP);
						if (ip == string.Empty || ip.Equals("0.0.0.0"))
						{
							MessageBox.Show(AppResources.InvalidIpAddressStr, AppResources.ErrorStr, MessageBoxButtons.OK,
							                MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
							return RibbonTabFormSaveState.Error;
						}
						// Built even in edit mode; when the connection type is unchanged, it only
						// carries values into the existing connection below.
						var temp = new TCPIPConnection(ip);
						temp.ConnectionType = ConnectionType.TCPIP;
						conn = temp;
					}
					else
					{
						int selectedIndex = serialPorts.SelectedIndex + 1;
						conn = connectionType1 == ConnectionType.Serial
							       ? new SerialConnection(selectedIndex)
							       : new ModemConnection(phoneNumber.Text.Trim(), pulseDialing.Checked) {PortNumber = selectedIndex};
					}
					if (_advancedSettings1)
					{
						conn.ReadTimeout = _readTimeout;
						conn.WriteTimeout = _writeTimeout;
						conn.WaitBeforRead = _waitBeforRead;
						conn.WaitForReadHardware = _waitForReadHardware;
					}
					// Dialog-chosen TCP/IP settings win; the password is stored encrypted with the
					// "ModuleType" key string. Without them, the port comes from GetPort.
					if (_advancedSettings2 && conn is TCPIPConnection)
					{
						conn.PortNumber = _ipPort;
						((TCPIPConnection) conn).ModuleType = _moduleType;
						((TCPIPConnection) conn).IsProtected = _isProtected;
						((TCPIPConnection) conn).Login = _login;
						((TCPIPConnection) conn).Password = Crypto.RijndaelEncrypt(_password, "ModuleType");
					}
					else if (connectionType1 == ConnectionType.TCPIP)
						conn.PortNumber = GetPort();

					// Baud rate and parity apply only to serial and modem connections.
					if (_advancedSettings3 && !(conn is TCPIPConnection))
					{
						((SerialConnection) conn).BaudRate = _baudRate;
						((SerialConnection) conn).Parity = _parity;
					}
					// Only a new record is queued for insert; an edited one is already tracked by
					// the context.
					if (!_inEditMode)
						entity.Hardwares.InsertOnSubmit(hardware);
				    // The first submit saves the record's own fields before connections, schedules
				    // and parking rows are changed.
				    SubmitChanges(entity);
					// If the type is unchanged, the stored connection is updated in place from
					// conn, and conn itself is never attached. Otherwise, the old connections are
					// replaced.
					if (_inEditMode && (hardware.Connections.Count > 0 && hardware.Connections[0].ConnectionType == connectionType1))
					{
						var cCon = hardware.Connections[0];
						if (connectionType1 == ConnectionType.TCPIP)
						{
                            ((TCPIPConnection)cCon).IPAddress = ((TCPIPConnection)conn).IPAddress;
                            ((TCPIPConnection)cCon).DnsAddress = chkDns.Checked ? txtDnsAddress.Text.Trim() : string.Empty;
						}
						else
						{
						    // Serial and modem keep their existing row and only take the new port
						    // number.
						    cCon.PortNumber = conn.PortNumber;
                            if (connectionType1 == ConnectionType.Serial_Modem)
						    {
                                // ReSharper disable PossibleNullReferenceException
                                ((ModemConnection)cCon).TelephoneNumber = ((ModemConnection)conn).TelephoneNumber;
                                ((ModemConnection)cCon).IsPulseDialing = ((ModemConnection)conn).IsPulseDialing;
                                // ReSharper restore PossibleNullReferenceException
						    }
                        }
                        try
                        {
                            // Reads address, port and channel back from txtG4DeviceItems. For a
                            // serial or modem connection, the cast throws and the empty catch
                            // skips this block.
                            string port, channel_Timeout = String.Empty;
                            ((TCPIPConnection)cCon).G4Device_IpAdress = GetCurrentIP_Channel_Timeout(out port, out channel_Timeout);
                            if (channel_Timeout.Equals("0") || channel_Timeout.Equals("1"))
                            {
                                ((TCPIPConnection)cCon).G4Device_IpAdress = ((TCPIPConnection)cCon).G4Device_IpAdress + ":" + channel_Timeout;
                                channel_Timeout = String.Empty;
                            }
                            ((TCPIPConnection)cCon).G4Device_Channel = channel_Timeout;
                            ((TCPIPConnection)cCon).G4Device_Port = int.Parse(port.Trim());
						}
						catch
						{
							
						}
						// Only the settings whose dialog closed with OK are copied onto the stored
						// connection.
						if (_advancedSettings1)
						{
							cCon.ReadTimeout = conn.ReadTimeout;
							cCon.WriteTimeout = conn.WriteTimeout;
							cCon.WaitBeforRead = conn.WaitBeforRead;
							cCon.WaitForReadHardware = conn.WaitForReadHardware;
						}
						if (_advancedSettings2 && conn is TCPIPConnection)
						{
							cCon.PortNumber = conn.PortNumber;
							((TCPIPConnection) cCon).ModuleType = ((TCPIPConnection) conn).ModuleType;
							((TCPIPConnection) cCon).IsProtected = ((TCPIPConnection) conn).IsProtected;
							((TCPIPConnection) cCon).Login = ((TCPIPConnection) conn).Login;
							((TCPIPConnection) cCon).Password = ((TCPIPConnection) conn).Password;
						}
						if (_advancedSettings3 && !(conn is TCPIPConnection))
						{
							((SerialConnection) cCon).BaudRate = ((SerialConnection) conn).BaudRate;
							((SerialConnection) cCon).Parity = ((SerialConnection) conn).Parity;
						}
					}
					else //new conn
					{
						// Every existing connection is marked for deletion before conn is
						// attached.
						foreach (Connection connection in hardware.Connections)
						{
							entity.Connections.DeleteOnSubmit(connection);
						}
						hardware.Connections.Clear();
						// Setting the LINQ to SQL association adds conn to hardware.Connections,
						// which is why index 0 is available just below. For a serial or modem
						// connection the cast throws and the catch skips the DNS and relay fields.
						conn.Hardware = hardware;
					    try
					    {
							((TCPIPConnection)hardware.Connections[0]).DnsAddress = chkDns.Checked ? txtDnsAddress.Text.Trim() : string.Empty;
							string port, channel_Timeout;
							var tcpConn = (TCPIPConnection)hardware.Connections[0];
							tcpConn.G4Device_IpAdress = GetCurrentIP_Channel_Timeout(out port, out channel_Timeout);
							if (channel_Timeout.Equals("0") || channel_Timeout.Equals("1"))
							{
								tcpConn.G4Device_IpAdress = tcpConn.G4Device_IpAdress + ":" + channel_Timeout;
								channel_Timeout = String.Empty;
							}
							tcpConn.G4Device_Channel = channel_Timeout;
							tcpConn.G4Device_Port = int.Parse(port.Trim());
						}
					    catch { }
					}

					// Schedule changes are applied only while scheduling is on or deletions are
					// pending; with scheduling off, new and edited schedules are not written.
					if ((scheduled.Checked) || (_deletedHardwareReadSchedules.Count > 0))
					{
						if (_inEditMode)
						{
							// Deletions apply only in edit mode; each removed schedule is matched
							// to a stored row by ScheduleId.
							for (int i = 0; i < _deletedHardwareReadSchedules.Count; i++)
							{
								foreach (BRIRARIA.DataAccessLayer.Hardware.HardwareReadSchedule hrs in hardware.ReadSchedules)
								{
									if (hrs.ScheduleId == _deletedHardwareReadSchedules[i].Id)
									{
										entity.HardwareReadSchedules.DeleteOnSubmit(hrs);
										break;
									}
								}
							}
						}
						// Schedules tagged New become new rows attached to the record, Edited ones
						// overwrite their matching stored row, and Loaded ones are left untouched.
						for (int i = 0; i < _hardwareReadSchedules.Count; i++)
						{
							if ((HardwareReadScheduleState) _hardwareReadSchedules[i].Tag == HardwareReadScheduleState.New)
							{
								var hrs = new BRIRARIA.DataAccessLayer.Hardware.HardwareReadSchedule();
								_hardwareReadSchedules[i].Save(hrs);
								hrs.Hardware = hardware;
							}
							else if ((HardwareReadScheduleState) _hardwareReadSchedules[i].Tag == HardwareReadScheduleState.Edited)
							{
								foreach (BRIRARIA.DataAccessLayer.Hardware.HardwareReadSchedule hrs in hardware.ReadSchedules)
								{
									if (hrs.ScheduleId == _hardwareReadSchedules[i].Id)
									{
										_hardwareReadSchedules[i].Save(hrs);
										break;
									}
								}
							}
						}
					}
					// In edit mode, the first parking row is rewritten only if the parking dialog
					// was used. A new parking record always gets a parking row, filled from the
					// dialog when it was used.
					if (hardware.HardwareType == HardwareTypes.Parking)
					{
						if (_inEditMode && _parkingSettings)
						{
							hardware.ParkingSetting[0].UsePCCheck = _parkingUsePcCheck;
							hardware.ParkingSetting[0].IOState = _parkingIoState;
							hardware.ParkingSetting[0].EntranceType = _parkingEntranceType;
							hardware.ParkingSetting[0].ExitType = _parkingExitType;
							hardware.ParkingSetting[0].PaymentRoleId = _parkingPaymentRoleId;
						}
						else if (!_inEditMode)
						{
							var hardwareParkingSetting = new HardwareParkingSetting();
                            if (_parkingSettings)
                            {
                                hardwareParkingSetting.UsePCCheck = _parkingUsePcCheck;
                                hardwareParkingSetting.IOState = _parkingIoState;
                                hardwareParkingSetting.EntranceType = _parkingEntranceType;
                                hardwareParkingSetting.ExitType = _parkingExitType;
                                hardwareParkingSetting.PaymentRoleId = _parkingPaymentRoleId;
                            }
                            hardwareParkingSetting.Hardware = hardware;
							entity.HardwareParkingSettings.InsertOnSubmit(hardwareParkingSetting);
						}
					}
				    // Second submit for the connection, schedule and parking changes.
				    SubmitChanges(entity);

					// Gives the current non-admin user access to the saved record.
					RefreshUserHardwares(hardware.HardwareId);
					// The logged address is the IP for connection position 0, TCP/IP, and the COM
					// port otherwise.
					if (AppUtils.LoggingEvents)
						AppUtils.RegisterLog(String.Format("{0} -> "
                            + AppResources.StateWithColonStr + " {1},"
                            + AppResources.HardwareTypeWithColonStr + " {2},"
                            + AppResources.HardwareNameWithColonStr + " {3},"
                            + AppResources.HardwareGroupNameWithColonStr + " {4},"
						    + AppResources.HardwareSerialWithColonStr + " {5},"
                            + AppResources.HardwareCodeWithColonStr + " {6},"
                            + AppResources.ConnectionTypeWithColonStr + " {7},"
                            + AppResources.ProtocolTypeWithColonStr + " {8},"
                            + ((connectionType.SelectedIndex == 0) ? AppResources.IPWithColonStr + " {9}," : AppResources.PortWithColonStr + " {9},")
                            + AppResources.GetCardImageWithColonStr + " {10}",
                            _inEditMode ? AppResources.EditHardwareStr : AppResources.CreateHardwareStr,
                            hardware.IsActive ? AppResources.IsActiveStr : AppResources.DeactivateStr,
                            hardware.HardwareType,
							hardware.HardwareName, hardwareGroups.Text, hardware.HardwareSerialNumber, hardware.HardwareCode,
							connectionType.Text,
							(protocolType.SelectedIndex == 0) ? ProtocolType.AdmsSupport.ToString() : ProtocolType.None.ToString(),
							(connectionType.SelectedIndex == 0) ? ipAddress.IP : String.Format("{0}{1}", "COM", serialPorts.SelectedIndex + 1),
							chboxGetIOImages.Checked ? AppResources.IsActiveStr : AppResources.DeactivateStr));
					return RibbonTabFormSaveState.Saved;
				}
			}
			catch (Exception ex)
			{
                // Retry returns Error; Cancel returns Canceled.
                if (MessageBox.Show(ex.Message, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, false) == DialogResult.Retry)
					return RibbonTabFormSaveState.Error;
				return RibbonTabFormSaveState.Canceled;
			}
		}

        /// <summary>
        /// Submits pending changes, retrying up to 5 times
        /// </summary>
        /// <param name="entity"></param>
        private void SubmitChanges(EOSDB entity)
        {
            // Up to 5 attempts one second apart, which blocks the caller for up to about four
            // seconds of sleeping before the last failure is rethrown.
            const int maxTries = 5;
            for (var i = 0; i < maxTries; i++)
            {
                try
                {
                    entity.SubmitChanges();
                    break;
                }
                catch (Exception ex)
                {
                    var str = ex.Message;
                    if (i == maxTries - 1)
                        throw;
                    Thread.Sleep(1000);
                }
            }
        }

	    /// <summary>
        /// Calculate export data mask
        /// </summary>
        /// <returns></returns>
        private int GetExportSource()
        {
            // Each checked box contributes its bit and an unchecked one contributes 0; Password
            // and Face_Palm checked give 1 | 4 = 5.
            return (int)ExportSource.Password * (chkExportPassword.Checked ? 1 : 0) |
              (int)ExportSource.Card * (chkExportCard.Checked ? 1 : 0) |
              (int)ExportSource.Face_Palm * (chkExportFace.Checked ? 1 : 0) |
              (int) ExportSource.Fingerprint*(chkExportFingerprint.Checked ? 1 : 0);
        }

		/// <summary>
		/// hardware type
		/// </summary>
		/// <param name="selectedIndex"></param>
		/// <returns></returns>
		private HardwareTypes GethardwareType(int selectedIndex)
		{
			// Vendor names map to fixed enum values 4 to 11 whatever their list position; the
			// tests run in order, so "ECLOCK_E500" is tested before "ECLOCK_E512".
			if (hardwareType.Text.ToUpper().Contains("HYSOON"))
				selectedIndex = 4;
			else if (hardwareType.Text.ToUpper().Contains("VIRDI"))
				selectedIndex = 5;
			else if (hardwareType.Text.ToUpper().Contains("PW1500"))
				selectedIndex = 6;
			else if (hardwareType.Text.ToUpper().Contains("BIOSTATION"))
				selectedIndex =  7;
            else if (hardwareType.Text.ToUpper().Contains("BIOLITENET"))
                selectedIndex = 8;
            else if (hardwareType.Text.ToUpper().Contains("FACE122"))
                selectedIndex = 9;
            else if (hardwareType.Text.ToUpper().Contains("ECLOCK_E500"))
                selectedIndex = 10;
            else if (hardwareType.Text.ToUpper().Contains("ECLOCK_E512"))
                selectedIndex = 11;
		    // Hidden vendor entries move the later types up the list, so any other type is read
		    // from its name.
		    else if (selectedIndex >= 0)
		        return (HardwareTypes) Enum.Parse(typeof(HardwareTypes), hardwareType.Text);
		    // Reached for the vendor cases, or for a negative index, which is cast as it stands.
		    return (HardwareTypes) selectedIndex;
		}

		/// <summary>
		/// Admins return at once. An existing link also returns early and skips the cache refresh
		/// below. Otherwise the link is inserted with up to 5 tries, and
		/// DALUtils.ApplicationUserActiveHardwares is rebuilt from the user's links.
		/// </summary>
		private void RefreshUserHardwares(int hardwareId)
		{
			try
			{
				if (DALUtils.ApplicationUserType == UserType.Administrator)
					//admin
					return;
				using (var entity = DALUtils.CreateNewEOSDB())
				{
					if (entity.IsExitUserHardwares(DALUtils.ApplicationUserId, hardwareId)) return;
					var userHardware = new UserHardware {UserId = DALUtils.ApplicationUserId, HardwareId = hardwareId};
					// If all five tries fail, the loop just ends, and the cache below is still
					// rebuilt.
					for (int i = 0; i < 5; i++)
					{
						try
						{
							entity.UserHardwares.InsertOnSubmit(userHardware);
							entity.SubmitChanges();
							break;
						}
						catch (Exception)
						{
							Thread.Sleep(1000);
						}
					}

					var user = entity.GetServiceUser(DALUtils.ApplicationUserId);
					DALUtils.ApplicationUserActiveHardwares.Clear();
					foreach (UserHardware hardware in user.UserHardwares)
					{
						DALUtils.ApplicationUserActiveHardwares.Add(hardware.HardwareId);
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are only shown; Save has already finished its submits by then.
				MessageBox.Show(ex.Message, false);
			}
		}

		/// <summary>
		/// Takes the ip address from the selected active network module
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnShowActiveNetworkModulesClick(object sender, EventArgs e)
		{
			FrmActiveNetworkModules frmActiveNetworkModules = new FrmActiveNetworkModules();
			// The IP is taken only when the module dialog closes with OK.
			if (frmActiveNetworkModules.ShowDialog() == DialogResult.OK)
				ipAddress.IP = frmActiveNetworkModules.GetSelectedIPAddress();
		}

		#region Hardware schedules

		/// <summary>
		/// During scheduling setting panel is accessible to user
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ScheduledCheckedChanged(object sender, EventArgs e)
		{
			// The schedule grid and its buttons show only while scheduling is on.
			schedulingPanel.Visible = scheduled.Checked;
		}

		/// <summary>
		/// Add new scheduling for using
		/// </summary>
		/// <param name="hrs"></param>
		private void AddHardwareReadSchedule(HardwareReadSchedule hrs)
		{
			// Appends to the list and the table in the same step so their positions match. Shows
			// the until-complete text instead of a duration when UntilComplete is set.
			_hardwareReadSchedules.Add(hrs);

			DataRow drow = _dtSchedules.NewRow();
			drow["ScheduleId"] = -1;
			drow["ScheduleName"] = hrs.Name;
			drow["StartTime"] = hrs.StartTime;
            if (hrs.UntilComplete)
                drow["Duration"] = AppResources.UntilCompleteStr;
            else
                drow["Duration"] = hrs.Duration;
			drow["ScheduleType"] = BRIRARIATypesToString.ScheduleTypeToString(hrs.ScheduleType);
			_dtSchedules.Rows.Add(drow);
		}

		/// <summary>
		/// Dialog for setting shcedulling
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnNewScheduleClick(object sender, EventArgs e)
		{
			FrmSchedule frmSchedule = new FrmSchedule();
			if (frmSchedule.ShowDialog() != DialogResult.OK)
				return;
			HardwareReadSchedule hrs = frmSchedule.HardwareReadSchedule;
			// Tagged New so Save inserts it.
			hrs.Tag = HardwareReadScheduleState.New;
			AddHardwareReadSchedule(hrs);
		}

		/// <summary>
		/// Edit selected scheduling
		/// </summary>
		private void Edit()
		{
			// The selected row's position indexes both the schedule list and the table, which stay
			// aligned.
			if (schedules.SelectedRows.Count == 0)
				return;
			Int32 scheduleIdx = schedules.SelectedRows[0].Index;
			HardwareReadSchedule hrs = _hardwareReadSchedules[scheduleIdx];
			// A schedule not yet saved stays New, so Save still inserts it. A stored one gets its
			// original Id back and is tagged Edited, since the dialog may return a different
			// object.
			Boolean wasNewSchedule = ((HardwareReadScheduleState) hrs.Tag == HardwareReadScheduleState.New);
			int scheduleId = hrs.Id;
			FrmSchedule frmSchedule = new FrmSchedule();
			frmSchedule.HardwareReadSchedule = hrs;
			if (frmSchedule.ShowDialog() != DialogResult.OK)
				return;

			hrs = frmSchedule.HardwareReadSchedule;
			if (wasNewSchedule)
				hrs.Tag = HardwareReadScheduleState.New;
			else
			{
				hrs.Id = scheduleId;
				hrs.Tag = HardwareReadScheduleState.Edited;
			}
			_hardwareReadSchedules[scheduleIdx] = hrs;
			_dtSchedules.Rows[scheduleIdx]["ScheduleName"] = hrs.Name;
			_dtSchedules.Rows[scheduleIdx]["StartTime"] = hrs.StartTime;
            if (hrs.UntilComplete)
                _dtSchedules.Rows[scheduleIdx]["Duration"] = AppResources.UntilCompleteStr;
            else
                _dtSchedules.Rows[scheduleIdx]["Duration"] = hrs.Duration;
			_dtSchedules.Rows[scheduleIdx]["ScheduleType"] = BRIRARIATypesToString.ScheduleTypeToString(hrs.ScheduleType);
		}

		/// <summary>
		/// Edits the selected scheduling
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnEditScheduleClick(object sender, EventArgs e)
		{
			Edit();
		}

		private void SchedulesCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			Edit();
		}

		/// <summary>
		/// Remove user choosed scheduling
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnDeleteScheduleClick(object sender, EventArgs e)
		{
			if (schedules.SelectedRows.Count == 0)
				return;
			// No is the default button.
			if (PelriLio.MessageBox.Show(AppResources.ConfirmDeleteStr, AppResources.ConfirmationStr, MessageBoxButtons.YesNo,
			                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, false) == DialogResult.No)
				return;

			Int32 scheduleIdx = schedules.SelectedRows[0].Index;
			HardwareReadSchedule hrs = _hardwareReadSchedules[scheduleIdx];
			// An unsaved schedule is simply dropped; a stored one is queued for deletion on Save.
			if ((HardwareReadScheduleState) hrs.Tag != HardwareReadScheduleState.New)
			{
				hrs.Tag = HardwareReadScheduleState.Deleted;
				_deletedHardwareReadSchedules.Add(hrs);
			}
			_hardwareReadSchedules.RemoveAt(scheduleIdx);
			// No AcceptChanges runs on this table, so each row is still Added, and Delete removes
			// it outright, keeping table positions aligned with the list.
			_dtSchedules.Rows[scheduleIdx].Delete();
		}

		#endregion Hardware schedules

		/// <summary>
		/// Shows options by the list position of the selected type. Position 0 shows elite login
		/// and PC-check options, position 1 shows the parking settings button, hides IO type and
		/// turns scheduling off, and positions 4 to 10 show the device id.
		/// </summary>
		private void HardwareTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			scheduled.Visible = true;
		    protocolType.Visible = true;
			chkIsElite.Visible = (hardwareType.SelectedIndex == 0);
		    // Range-dumping opt-out shows only for position 3.
		    chkIgnorRangeDumping.Visible = hardwareType.SelectedIndex == 3;
            if (hardwareType.SelectedIndex + 1 == 10 || hardwareType.SelectedIndex + 1 == 11)
                chkIgnorRangeDumping.Visible = false;
		    chkIsInPcCheckMode.Visible = chkIsElite.Visible;
		    chkSoftwareIOControl.Visible = true;
		    txtPcCheckFailMsg.Visible = chkIsInPcCheckMode.Visible;
		    lblPcCheckFailMsg.Visible = chkIsInPcCheckMode.Visible;
			numElitePassword.Visible = chkIsElite.Visible;
			label13.Visible = chkIsElite.Visible;
			btnSettings.Visible = (hardwareType.SelectedIndex == 1);

            // The same positions Save requires a delete time for.
            bool haveRecordDeletTime = (hardwareType.SelectedIndex == 3) || (hardwareType.SelectedIndex == 2) || (hardwareType.SelectedIndex + 1 == 10) || (hardwareType.SelectedIndex + 1 == 11) || (hardwareType.SelectedIndex + 1 == 9);
		    lblDeleteFacesRecordsTime.Visible = haveRecordDeletTime;
		    mskDeleteFacesRecordsTime.Visible = haveRecordDeletTime;

            bool showDeviceId = hardwareType.SelectedIndex + 1 == 6 || hardwareType.SelectedIndex + 1 == 10 || hardwareType.SelectedIndex + 1 == 11 || hardwareType.SelectedIndex + 1 == 9 || hardwareType.SelectedIndex + 1 == 5 || hardwareType.SelectedIndex + 1 == 7 || hardwareType.SelectedIndex + 1 == 8;
		    lblDeviceId.Visible = showDeviceId;
            numDeviceId.Visible = showDeviceId;

            lblDeleteFacesDayofmonth.Visible = haveRecordDeletTime;
            mskDeleteFacesDayofMonth.Visible = haveRecordDeletTime;
            // Range dumping with a range shows only for position 4.
            chkVirdiHasRangeDumping.Visible = (hardwareType.SelectedIndex + 1) == 5;
		    IOType.Visible = !btnSettings.Visible;
            label12.Visible = !btnSettings.Visible;
			if (hardwareType.SelectedIndex == 1)
			{
				scheduled.Checked = false;
				scheduled.Visible = false;
			}

		    bool flag = hardwareType.SelectedIndex + 1 == 6;
		    // Position 5 cannot capture IO images.
		    chboxGetIOImages.Enabled = !flag;
            // Each type change leaves client mode off.
            ChkIsClient.Checked = false;
		}

		private void BtnSettingsClick(object sender, EventArgs e)
		{
			// Only the parking settings position opens the parking dialog.
			if (hardwareType.SelectedIndex == 1)
				DoParkingHardwareSettings();
		}

		private void DoParkingHardwareSettings()
		{
			try
			{
				// A parking database connection string must be set before the dialog opens.
				if (String.IsNullOrEmpty(AppUtils.ParkingDBConnectionString))
				{
					MessageBox.Show(AppResources.FirstDefineParkingDBConnStr, AppResources.ErrorStr, MessageBoxButtons.OK,
						MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
					return;
				}
				// PC check can be enabled only when protocol position 0, AdmsSupport, is chosen;
				// the payment role id is not passed to the dialog and is kept as it was.
				FrmParkingHardwareSettings frmParkingHardwareSettings = new FrmParkingHardwareSettings
					                                                        {
						                                                        UsePcCheck = _parkingUsePcCheck,
						                                                        IoState = _parkingIoState,
						                                                        EntranceType = _parkingEntranceType,
						                                                        ExitType = _parkingExitType,
                                                                                UsePcCheckEnable = protocolType.SelectedIndex == 0
					                                                        };
				if (frmParkingHardwareSettings.ShowDialog() != DialogResult.OK)
					return;

				_parkingUsePcCheck = frmParkingHardwareSettings.UsePcCheck;
				_parkingIoState = frmParkingHardwareSettings.IoState;
				_parkingEntranceType = frmParkingHardwareSettings.EntranceType;
				_parkingExitType = frmParkingHardwareSettings.ExitType;
				// Tells Save to write these values to the parking row.
				_parkingSettings = true;
			}
			catch
			{
				MessageBox.Show(AppResources.IncorrectParkingSetting, false);
			}
		}

        private void ChboxGetIoImagesCheckedChanged(object sender, EventArgs e)
        {
            grpboxIOImages.Enabled = chboxGetIOImages.Checked;
        }

        private void ChkIsClient_CheckedChanged(object sender, EventArgs e)
        {
            // Shared with chkVirdiHasRangeDumping's CheckedChanged. For every position except 6
            // and 7, client mode disables the IP box; for those two, its state is left as it is.
            if (hardwareType.SelectedIndex <= 3 || hardwareType.SelectedIndex >= 4 && hardwareType.SelectedIndex != 6 && hardwareType.SelectedIndex != 7)
                ipAddress.Enabled = !ChkIsClient.Checked;
            btnShowActiveNetworkModules.Enabled = ipAddress.Enabled;
            chkDns.Enabled = true;
            // Client mode clears and disables DNS. Unchecking chkDns runs chkDns_CheckedChanged,
            // which keeps the IP box disabled while client mode is on.
            if (ChkIsClient.Checked)
            {
                chkDns.Checked = false;
                txtDnsAddress.Text = string.Empty;
                chkDns.Enabled = false;
            }
        }

		private void chkRepeatCount_CheckedChanged(object sender, EventArgs e)
		{
			numRepeatCountCheck.Enabled = chkRepeatCount.Checked;
		}

		private void chkIsElite_CheckedChanged(object sender, EventArgs e)
		{
			bool enable = chkIsElite.Checked;
		    numElitePassword.Visible = enable;
            numElitePassword.Enabled = enable;
			label13.Visible = enable;
		    // Focus moves to the password only when the box was just shown and enabled.
		    if (numElitePassword.Visible && numElitePassword.Enabled)
		        numElitePassword.Focus();
		}

	    private void chkDns_CheckedChanged(object sender, EventArgs e)
	    {
	        // The DNS name and the IP box are mutually exclusive, and client mode disables all
	        // three.
	        txtDnsAddress.Enabled = chkDns.Checked && !ChkIsClient.Checked;
	        btnDnsTest.Enabled = chkDns.Checked && !ChkIsClient.Checked;
	        ipAddress.Enabled = !chkDns.Checked && !ChkIsClient.Checked;
	    }

	    private void btnDnsTest_Click(object sender, EventArgs e)
	    {
	        // An empty DNS box does nothing.
	        if (string.IsNullOrEmpty(txtDnsAddress.Text))
	            return;
	        string msg = AppResources.DnsAddressValid;
	        // A successful lookup fills the IP box; a failed one clears it, and the error title
	        // and icon are chosen from that empty box.
	        var ip = DnsHelper.ToIPAddress(txtDnsAddress.Text.Trim());
	        if (!string.IsNullOrEmpty(ip))
	            ipAddress.Text = ip;
	        else
	        {
	            ipAddress.Text = string.Empty;
	            msg = AppResources.DnsAddressNotValid;
	        }
	        MessageBox.Show(msg, string.IsNullOrEmpty(ipAddress.Text) ? AppResources.ErrorStr : AppResources.SystemMessage, MessageBoxButtons.OK,
	            string.IsNullOrEmpty(ipAddress.Text) || ipAddress.Text.Equals("0.0.0.0")  ? MessageBoxIcon.Error : MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
	            AppUtils.MessageBoxOption, false);
	    }

	    /// <summary>
	    /// Also wired to the range-dumping, software IO and export check boxes, but it reads only
	    /// chkIsInPcCheckMode, so those boxes just re-sync the message field.
	    /// </summary>
	    private void chkIsInPcCheckMode_CheckedChanged(object sender, EventArgs e)
	    {
	        txtPcCheckFailMsg.Enabled = chkIsInPcCheckMode.Checked;
	    }

        private string GetCurrentIP_Channel_Timeout(out string port, out string channel_Timeout)
        {
            port = "1001";
            channel_Timeout = String.Empty;
            if (string.IsNullOrEmpty(txtG4DeviceItems.Text))
                txtG4DeviceItems.Text = "IpAddress:127.0.0.1-Port:1001";
            var v = txtG4DeviceItems.Text.Split('-');
            if (v.Length != 0)
            {
                if (v.Length > 2)
                    channel_Timeout = v[2].Trim();
                port = v[1].Split(':')[1].Trim();
                var ij = v[0].Split(':');
                if (ij.Length == 3)
                    channel_Timeout = ij[2].Trim();
                return v[0].Split(':')[1].Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Opens the address dialog in the mode of the relay type: 1 for G4 device, 2 for clock,
        /// otherwise service settings. Fills it from the current text and returns OK with the
        /// chosen address, port and channel.
        /// </summary>
        private DialogResult GetServiceEndPointAddress(out string ipAddress, out string portNumber, out string channel_Timeout)
        {
            ipAddress = "127.0.0.1";
            portNumber = "0";
            channel_Timeout = String.Empty;
            string currentIp = GetCurrentIP_Channel_Timeout(out portNumber, out channel_Timeout);
            AppUtils.FrmIpAddressModeType frmIpAddressModeType = AppUtils.FrmIpAddressModeType.WinServiceSettingMode;
            if (cmbRelayType.SelectedIndex == 1) frmIpAddressModeType = AppUtils.FrmIpAddressModeType.G4Device;
            if (cmbRelayType.SelectedIndex == 2) frmIpAddressModeType = AppUtils.FrmIpAddressModeType.Clock;
            FrmIPAddress frmIpAddress = new FrmIPAddress(frmIpAddressModeType, "", false, "", true);
            // A stored clock channel preselects its radio button; otherwise the radios are shown
            // only for the clock relay type.
            if (cmbRelayType.SelectedIndex == 2 && (channel_Timeout.Equals("0") || channel_Timeout.Equals("1")))
            {
                frmIpAddress.rbStShine.Checked = channel_Timeout.Equals("0");
                frmIpAddress.rbStPro.Checked = channel_Timeout.Equals("1");    
            }
            else
            {
                frmIpAddress.rbStShine.Visible = cmbRelayType.SelectedIndex == 2;
                frmIpAddress.rbStPro.Visible = cmbRelayType.SelectedIndex == 2;
            }
            if (!string.IsNullOrEmpty(currentIp))
            {
                frmIpAddress.G4Device_IpAddress = currentIp;
            }
            if (!portNumber.Equals("0"))
            {
                // Parse throws if the port text is not numeric.
                frmIpAddress.G4Device_Port = int.Parse(portNumber.Trim());
            }
            Common.G4ItemsStruct g4ItemsStruct = new Common.G4ItemsStruct();
            if (cmbRelayType.SelectedIndex == 1)
                Common.ParsG4Items(channel_Timeout, out g4ItemsStruct);
            InitializeG4Items(frmIpAddress, g4ItemsStruct);
            if (frmIpAddress.ShowDialog() == DialogResult.OK)
            {
                ipAddress = frmIpAddress.G4Device_IpAddress;
                portNumber = frmIpAddress.G4Device_Port.ToString();
                if (frmIpAddressModeType == AppUtils.FrmIpAddressModeType.G4Device)
                {
                    g4ItemsStruct.G4Device_ChannelOne = frmIpAddress.G4Device_ChannelOne;
                    g4ItemsStruct.G4DeviceOne_Timeout = frmIpAddress.G4DeviceOne_Timeout;
                    g4ItemsStruct.G4Device_ChannelTwo = frmIpAddress.G4Device_ChannelTwo;
                    g4ItemsStruct.G4DeviceTwo_Timeout = frmIpAddress.G4DeviceTwo_Timeout;
                    g4ItemsStruct.G4Device_ChannelThree = frmIpAddress.G4Device_ChannelThree;
                    g4ItemsStruct.G4DeviceThree_Timeout = frmIpAddress.G4DeviceThree_Timeout;
                    g4ItemsStruct.G4Device_ChannelFour = frmIpAddress.G4Device_ChannelFour;
                    g4ItemsStruct.G4DeviceFour_Timeout = frmIpAddress.G4DeviceFour_Timeout;
                }
                // For relay type 1, the channel becomes the G4 string; for type 2, it becomes "0"
                // when rbStShine is checked and "1" otherwise; for type 0, it keeps the value
                // parsed from the text.
                if (cmbRelayType.SelectedIndex == 1)
                    channel_Timeout = SetG4ItemsToString(g4ItemsStruct);
                else if (cmbRelayType.SelectedIndex == 2)
                    channel_Timeout = frmIpAddress.rbStShine.Checked ? "0" : "1";
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        private static void InitializeG4Items(FrmIPAddress frmIpAddress, Common.G4ItemsStruct g4ItemsStruct)
        {
            if (frmIpAddress == null)
                return;
            frmIpAddress.G4Device_ChannelOne = g4ItemsStruct.G4Device_ChannelOne;
            frmIpAddress.G4DeviceOne_Timeout = g4ItemsStruct.G4DeviceOne_Timeout;
            frmIpAddress.G4Device_ChannelTwo = g4ItemsStruct.G4Device_ChannelTwo;
            frmIpAddress.G4DeviceTwo_Timeout = g4ItemsStruct.G4DeviceTwo_Timeout;
            frmIpAddress.G4Device_ChannelThree = g4ItemsStruct.G4Device_ChannelThree;
            frmIpAddress.G4DeviceThree_Timeout = g4ItemsStruct.G4DeviceThree_Timeout;
            frmIpAddress.G4Device_ChannelFour = g4ItemsStruct.G4Device_ChannelFour;
            frmIpAddress.G4DeviceFour_Timeout = g4ItemsStruct.G4DeviceFour_Timeout;
        }

        /// <summary>
        /// Joins the enabled channels as "Ch:n^T:timeout" with commas: channels 1 and 3 with
        /// timeouts 5 and 7 give "Ch:1^T:5,Ch:3^T:7". No channels give an empty string.
        /// </summary>
        private string SetG4ItemsToString(Common.G4ItemsStruct g4ItemsStruct)
        {
            string retString = string.Empty;
            if (g4ItemsStruct.G4Device_ChannelOne)
                retString = String.Format("Ch:1^T:{0},", g4ItemsStruct.G4DeviceOne_Timeout);
            if (g4ItemsStruct.G4Device_ChannelTwo)
                retString = String.Format("{0}Ch:2^T:{1},", retString, g4ItemsStruct.G4DeviceTwo_Timeout);
            if (g4ItemsStruct.G4Device_ChannelThree)
                retString = String.Format("{0}Ch:3^T:{1},", retString, g4ItemsStruct.G4DeviceThree_Timeout);
            if (g4ItemsStruct.G4Device_ChannelFour)
                retString = String.Format("{0}Ch:4^T:{1}", retString, g4ItemsStruct.G4DeviceFour_Timeout);

            // Only the fourth channel is written without a comma, so a trailing comma from the
            // earlier ones is trimmed.
            if (!string.IsNullOrEmpty(retString))
                if (retString.LastIndexOf(',') == retString.Length - 1)
                    retString = retString.Substring(0, retString.LastIndexOf(','));

            return retString;
        }

        private void btnChooseG4Device_Click(object sender, EventArgs e)
        {
            var ipAddr = "127.0.0.1";
            var port = "0";
            var channel_Timeout = String.Empty;
            if (GetServiceEndPointAddress(out ipAddr, out port, out channel_Timeout) == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(ipAddr))
                {
                    _g4Device_IpAddress = cmbRelayType.SelectedIndex == 1 ? ipAddr : ipAddr + ":" + channel_Timeout;
                    if (cmbRelayType.SelectedIndex == 2)
                        if (channel_Timeout.Equals("0") || channel_Timeout.Equals("1"))
                            channel_Timeout = String.Empty;

                    _g4Device_Port = port;

                    if (cmbRelayType.SelectedIndex == 1)
                        _g4Device_Channel_Timeout = channel_Timeout;
                    if (cmbRelayType.SelectedIndex == 1)
                        channel_Timeout = "-" + channel_Timeout;
                    txtG4DeviceItems.Text = "IpAddress:" + _g4Device_IpAddress.Trim() + "-" + "Port:" + _g4Device_Port + channel_Timeout;
                }
            }
        }

        private void chkHasG4Device_CheckedChanged(object sender, EventArgs e)
        {
            // This handler and the relay-type handler both set the button's state; whichever ran
            // last decides it.
            btnChooseG4Device.Enabled = chkHasG4Device.Checked;
        }

        private void cmbRelayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relay type 0 has no device to choose, so the button is disabled.
            btnChooseG4Device.Enabled = cmbRelayType.SelectedIndex > 0;
        }
        #endregion
    }

	#endregion Frm Hardware Details
}
