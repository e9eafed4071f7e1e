/*
 * A settings dialog that runs in one of four modes fixed at construction: editing, adding or
 * deleting a Windows service entry, editing the Ets address and credentials, or configuring and
 * testing a G4 gate controller or a clock over TCP/IP. The constructor shows the panel for its
 * mode and hides the others. Callers read the results through the public properties once
 * btnOk_Click has set DialogResult.OK. In device modes the test button builds a GateControler or
 * Clock and probes it on a worker thread. Reset disconnects and clears it whenever the address,
 * port, channel or timeouts change, and closing the form does the same.
 */
using static BRIRARIA.HardwareManager.AppUtils;
using static BRIRARIA.Utils.Common;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager.CommonDialogs;
using BrirariaClocks;
using PelriLio;
using System;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using TCPIPConnection = BrirariaClocks.TCPIPConnection;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmIPAddress : Form
    {
        #region Private Fields

        /// <summary>
        /// Set only in G4Device mode by the test button. It outlives a test only while the send
        /// button is enabled, and btnG4DeviceSendCommand_Click sends through it.
        /// </summary>
        private GateControler _gate;
        /// <summary>
        /// Created for a single test in Clock mode and disconnected and cleared at the end of that
        /// test.
        /// </summary>
        private Clock _clock;
        private bool _currentServiceIsActive;
        /// <summary>
        /// Fixed by the constructor; btnOk_Click and the test handlers branch on it.
        /// </summary>
        private FrmIpAddressModeType _mode;
        /// <summary>
        /// Built in the constructor for every mode, but only service mode reads from it, to load
        /// the starting connection string.
        /// </summary>
        private FrmServiceConnectionString _serviceSetting;

        #endregion

        #region Public Properties

        public string LastIpAddress { get; set; } = String.Empty;
        public string IPAddressEts
        {
            // The getter passes the control's IP text through IsValidIPAddress, while the setter
            // writes the raw value.
            get { return IsValidIPAddress(ipTextBoxEts.IP); }
            set { ipTextBoxEts.IP = value; }
        }
        public string IPAddressWinService
        {
            get { return IsValidIPAddress(ipAddressWinService.IP); }
            set { ipAddressWinService.IP = value; }
        }
        /// <summary>
        /// Must be set before rbNew is checked, because WinServiceNewMode shows it as the port and
        /// derives the service tag from it.
        /// </summary>
        public int NewServicePort { get; set; }
        /// <summary>
        /// Filled by btnOk_Click only in service mode; in the other modes it stays null.
        /// </summary>
        public ServiceItems ServiceItems { get; set; }
        /// <summary>
        /// Write-only: the value goes through IsValidIPAddress before it reaches the Ets address
        /// box.
        /// </summary>
        public string CurrentIPAddress { set { IPAddressEts = IsValidIPAddress(value); } }
        public string CurrentPort
        {
            set
            {
                // Zero or non-numeric text leaves txtPortNumber1 unchanged. An accepted value also
                // updates txtPortNumber through txtPortNumber1_TextChanged, so "5000" shows 5000
                // and 5001.
                int portNumber = 0;
                int.TryParse(value, out portNumber);
                if (portNumber != 0)
                    txtPortNumber1.Text = portNumber.ToString();
            }
        }
        public string UserName
        {
            // The setter trims and the getter trims again, so surrounding spaces never reach the
            // caller.
            get { return txtUserName.Text.Trim(); }
            set { txtUserName.Text = value.ToString().Trim(); }
        }
        public string Password
        {
            get { return txtPassword.Text.Trim(); }
            set { txtPassword.Text = value.ToString().Trim(); }
        }
        public bool SaveEtsLocalUserPassword
        {
            // Load overwrites this checkbox from Utils.Common.SaveEtsLocalUserPassword, so a value
            // set here before the form loads does not survive.
            get { return chkSaveInDatabase.Checked; }
            set { chkSaveInDatabase.Checked = value; }
        }
        public int PortNumber
        {
            get
            {
                // TryParse leaves 0 for empty or non-numeric text, so 0 means there is no usable
                // port.
                int.TryParse(txtPortNumber.Text, out var portNumber);
                return portNumber;
            }
            set { txtPortNumber.Text = value.ToString(); }
        }
        /// <summary>
        /// 0 when rbStShine is checked, 1 otherwise.
        /// </summary>
        public int ClockType => rbStShine.Checked ? 0 : 1;
        public string G4Device_IpAddress { get { return IsValidIPAddress(G4DeviceIpAddress.IP); } set { G4DeviceIpAddress.IP = value; } }
        /// <summary>
        /// Parses the same way as PortNumber: text that cannot be parsed gives 0.
        /// </summary>
        public int G4Device_Port { get { int.TryParse(numG4DevicePort.Text, out var portNumber); return portNumber; } set { numG4DevicePort.Text = value.ToString(); } }
        public bool G4Device_ChannelOne { get { return chkChannelOne.Checked; } set { chkChannelOne.Checked = value; } }
        public bool G4Device_ChannelTwo { get { return chkChannelTwo.Checked; } set { chkChannelTwo.Checked = value; } }
        public bool G4Device_ChannelThree { get { return chkChannelThree.Checked; } set { chkChannelThree.Checked = value; } }
        public bool G4Device_ChannelFour { get { return chkChannelFour.Checked; } set { chkChannelFour.Checked = value; } }
        /// <summary>
        /// Reads the NumericUpDown's Text. The designer bounds each timeout box to 1..10 and starts
        /// it at 2, and text that cannot be parsed gives 0.
        /// </summary>
        public int G4DeviceOne_Timeout { get { int.TryParse(numG4Timeout1.Text, out var timeout); return timeout; } set { numG4Timeout1.Text = value.ToString(); } }
        public int G4DeviceTwo_Timeout { get { int.TryParse(numG4Timeout2.Text, out var timeout); return timeout; } set { numG4Timeout2.Text = value.ToString(); } }
        public int G4DeviceThree_Timeout { get { int.TryParse(numG4Timeout3.Text, out var timeout); return timeout; } set { numG4Timeout3.Text = value.ToString(); } }
        public int G4DeviceFour_Timeout { get { int.TryParse(numG4Timeout4.Text, out var timeout); return timeout; } set { numG4Timeout4.Text = value.ToString(); } }
        /// <summary>
        /// Set to true only when the connection-string dialog closes with OK. Service and Ets setup
        /// reset it to false.
        /// </summary>
        public bool ServiceConnectionStringChanged { get; private set; }
        /// <summary>
        /// In service mode this starts as the loaded app connection string and is replaced by the
        /// dialog's value. Ets mode sets it empty, and device modes leave it null.
        /// </summary>
        public string ServiceNewConnectionString { get; private set; }
        #endregion

        #region Private Fields

        private string _selectedServiceAlias = string.Empty;
        private string _selectedServiceName = string.Empty;

        #endregion
        /// <summary>
        /// Every argument is optional. The service alias, name and active flag matter only in
        /// WinServiceSettingMode, and activeSaveLocalChange only in EtsServiceMode.
        /// </summary>
        public FrmIPAddress(FrmIpAddressModeType mode = FrmIpAddressModeType.WinServiceSettingMode, string selectedServiceAlias = "", bool currentServiceIsActive = false, string selectedServiceName = "", bool activeSaveLocalChange = true)
        {
            InitializeComponent();
            _mode = mode;
            _selectedServiceAlias = selectedServiceAlias;
            _currentServiceIsActive = currentServiceIsActive;
            _selectedServiceName = selectedServiceName;
            _serviceSetting = new FrmServiceConnectionString(_selectedServiceName);


            // Each mode shows its own panel. An undefined enum value throws
            // ArgumentOutOfRangeException before the form is shown.
            switch (mode)
            {
                #region ویرایش وبسرویس

                case FrmIpAddressModeType.WinServiceSettingMode:
                    ServiceNewConnectionString = _serviceSetting.LoadAppConnectionString();
                    pnlWinService.Visible = true;
                    pnlWinService.Location = new Point(0, 0);
                    pnlEtsSetting.Visible = false;
                    pnlG4Device.Visible = false;
                    ServiceConnectionStringChanged = false;
                    WinServiceEditMode();
                    // Only admins may add a service.
                    rbNew.Enabled = DALUtils.ApplicationUserType == UserType.Admin;
                    // WinServiceEditMode has just set the tag. The tag "WinService" marks the
                    // internal entry, which even admins cannot delete.
                    var isInternalConnection = txtWinServiceAlias.Tag?.ToString().Equals("WinService") ?? false;
                    rbDelete.Enabled = DALUtils.ApplicationUserType == UserType.Admin && !isInternalConnection;
                    this.Text = AppResources.WinserviceConfigInfo;
                    break;

                #endregion

                #region ویرایش ای تی اس

                case FrmIpAddressModeType.EtsServiceMode:
                    this.Text = AppResources.EtsConfigInfo;
                    EtsEditMode(activeSaveLocalChange);

                    break;

                #endregion

                case FrmIpAddressModeType.G4Device:
                    this.Text = AppResources.G4DeviceConfigInfo;
                    G4EditMode();
                    break;
                case FrmIpAddressModeType.Clock:
                    this.Text = AppResources.ClockDeviceConfigInfo;
                    ClockEditMode();
                    break;
                default:
                    throw new ArgumentOutOfRangeException("mode");
            }
            // A key-up in the device address box runs Reset, so a device built for an old address
            // is never reused.
            G4DeviceIpAddress.KeyUpEvent += G4DeviceIpAddress_KeyUpEvent;
        }
        /// <summary>
        /// Shows only the Ets panel and clears the connection-string results, because that mode
        /// does not touch the service connection string.
        /// </summary>
        private void EtsEditMode(bool activeSaveLocalChange)
        {
            pnlG4Detail.Visible = false;
            pnlG4Detail2.Visible = false;
            pnlWinService.Visible = false;
            pnlG4Device.Visible = false;
            pnlEtsSetting.Visible = true;
            pnlEtsSetting.Location = new Point(0, 0);
            ServiceConnectionStringChanged = false;
            ServiceNewConnectionString = string.Empty;
            // When false, the save-credentials checkbox is shown but cannot be changed.
            chkSaveInDatabase.Enabled = activeSaveLocalChange;

        }
        /// <summary>
        /// G4 mode shows both detail panels, holding the channels, timeouts and send test.
        /// ClockEditMode hides them and moves the test button.
        /// </summary>
        private void G4EditMode()
        {
            btnG4DeviceTestConnection.Location = new Point(174,166);
            pnlEtsSetting.Visible = false;
            pnlWinService.Visible = false;
            pnlG4Device.Visible = true;
            pnlG4Device.Location = new Point(174,166);
            pnlG4Detail.Visible = true;
            pnlG4Detail2.Visible = true;
            btnG4DeviceTestConnection.Text = "تست ارتباط با گیت کنترلر";
        }

        private void ClockEditMode()
        {
            btnG4DeviceTestConnection.Location = new Point(115, 86);
            pnlEtsSetting.Visible = false;
            pnlWinService.Visible = false;
            pnlG4Device.Visible = true;
            pnlG4Device.Location = new Point(174,166);
            pnlG4Detail.Visible = false;
            pnlG4Detail2.Visible = false;
            btnG4DeviceTestConnection.Text = "تست ارتباط با ساعت";

        }

        #region Private Methods

        /// <summary>
        /// Edit mode shows the current service port and always leaves the port box disabled. The
        /// IsActive checkbox is disabled only for the internal "WinService" entry.
        /// </summary>
        private void WinServiceEditMode()
        {
            numWinServicePort.Text = ServicePort.ToString();
            txtWinServiceAlias.Text = _selectedServiceAlias;
            // Drops the "BRIRARIAHardware" prefix of the service name and keeps the rest as the tag
            // ("WinService" or "WinService2"...). A name no longer than the prefix gives an empty
            // tag, and btnOk then fails to parse an Id from it.
            txtWinServiceAlias.Tag = _selectedServiceName.Length > "BRIRARIAHardware".Length ? _selectedServiceName.Substring("BRIRARIAHardware".Length) : string.Empty;

            chkIsActive.Checked = _currentServiceIsActive;
            var isInternalConnection = txtWinServiceAlias.Tag.ToString().Equals("WinService");
            numWinServicePort.Enabled = !isInternalConnection;
            chkIsActive.Enabled = !isInternalConnection;

            numWinServicePort.Enabled = false;
            if (!string.IsNullOrEmpty(LastIpAddress))
                IPAddressWinService = LastIpAddress;
        }

        /// <summary>
        /// Prepares a new entry: a local address, an empty alias, and a port and tag taken from
        /// NewServicePort. The user must type an alias before OK succeeds.
        /// </summary>
        private void WinServiceNewMode()
        {
            numWinServicePort.Text = NewServicePort.ToString();
            IPAddressWinService = "127.0.0.1";
            txtWinServiceAlias.Text = string.Empty;
            // The tag is "WinService" plus NewServicePort minus 15959, so a port of 15961 gives
            // "WinService2", which btnOk_Click later parses to Id 2.
            txtWinServiceAlias.Tag = "WinService" + (NewServicePort - 15959);
            chkIsActive.Enabled = true;

            numWinServicePort.Enabled = false;
        }

        /// <summary>
        /// Opens a fresh connection-string dialog for the selected service. Cancelling it leaves
        /// the earlier string and the changed flag as they were.
        /// </summary>
        private void ServiceDatabaseSettingButtonClick(object sender, EventArgs e)
        {
            var frm = new FrmServiceConnectionString(_selectedServiceName);
            frm.FillConnectionStringItems();
            frm.ShowDialog();
            if (frm.Result == DialogResult.OK)
            {
                ServiceConnectionStringChanged = true;
                ServiceNewConnectionString = frm.ConnectionString;
            }
        }

        #endregion

        /// <summary>
        /// Validates the current mode and then sets DialogResult.OK so the caller can read the
        /// properties. Every early return leaves the dialog open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete is confirmed first, in any mode. Answering No closes the dialog with
                // Cancel instead of returning to it.
                if (rbDelete.Checked && PelriLio.MessageBox.Show(AppResources.ConfirmDeleteServiceStr,
                    AppResources.SystemMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                    MessageBoxOption, false) == DialogResult.No)
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }

                if (_mode == FrmIpAddressModeType.WinServiceSettingMode)
                {
                    if (string.IsNullOrEmpty(txtWinServiceAlias.Text))
                    {
                        PelriLio.MessageBox.Show(AppResources.EnterServiceAlias, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, MessageBoxOption, false);
                        txtWinServiceAlias.Focus();
                        return;
                    }

                    // Id comes from the tag: a tag of exactly 10 characters, the plain
                    // "WinService", gives 1, and "WinService3" strips to 3. A non-numeric
                    // remainder or port text throws into the catch below. Delete sends port -1.
                    // The connection string is stored encrypted with a fixed passphrase.
                    ServiceItems = new ServiceItems
                    {
                        ServiceName = txtWinServiceAlias.Tag.ToString().Trim(),
                        Id = int.Parse(txtWinServiceAlias.Tag.ToString().Trim().Length == 10 ? "1" : txtWinServiceAlias.Tag.ToString().Trim().Replace("WinService", string.Empty)),
                        AliasName = txtWinServiceAlias.Text.Trim(),
                        IpAddress = IPAddressWinService,
                        IsActive = chkIsActive.Checked,
                        Port = rbDelete.Checked ? -1 : int.Parse(numWinServicePort.Text),
                        ConnectionString = Utils.Crypto.RijndaelEncrypt(ServiceNewConnectionString, "BRIRARIAHardwareWinService"),
                        ClockPushData = String.Empty,
                        IsServiceValidIp = false,
                    };
                }
                else if (_mode == FrmIpAddressModeType.EtsServiceMode)
                {
                    // Ets mode only evaluates the address property here. Any exception from that
                    // getter is reported by the catch below.
                    string ip = IPAddressEts;
                }
                else if (_mode == FrmIpAddressModeType.G4Device || _mode == FrmIpAddressModeType.Clock)
                {
                    // Device modes need address and port text. The channel check applies to G4
                    // only, because Clock mode hides the channel panel.
                    if (string.IsNullOrEmpty(G4DeviceIpAddress.Text))
                    {
                        PelriLio.MessageBox.Show(AppResources.EnterServiceAlias, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, MessageBoxOption, false);
                        G4DeviceIpAddress.Focus();
                        return;
                    }

                    if (string.IsNullOrEmpty(numG4DevicePort.Text))
                    {
                        PelriLio.MessageBox.Show(AppResources.EnterServiceAlias, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, MessageBoxOption, false);
                        numG4DevicePort.Focus();
                        return;
                    }

                    if (_mode == FrmIpAddressModeType.G4Device && !chkChannelOne.Checked && !chkChannelTwo.Checked && !chkChannelThree.Checked && !chkChannelFour.Checked)
                    {
                        PelriLio.MessageBox.Show("لطفاً حداقل یک کانال انتخاب کنید", AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, MessageBoxOption, false);
                        chkChannelOne.Focus();
                        return;
                    }
                }
            }
            catch
            {
                // Any exception from the checks above, parse failures included, is shown as an
                // invalid-address error. DialogResult None keeps the dialog open.
                PelriLio.MessageBox.Show(AppResources.InvalidIpAddressStr, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOption, false);
                DialogResult = DialogResult.None;
                return;
            }
        
        DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Keeps txtPortNumber one above txtPortNumber1, so 8000 gives 8001. Clearing the first box
        /// clears the second, and non-numeric text parses to 0 and gives 1.
        /// </summary>
        private void txtPortNumber1_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPortNumber1.Text))
            {
                txtPortNumber.Text = string.Empty;
                return;
            }
            int.TryParse(txtPortNumber1.Text, out var port);
            txtPortNumber.Text = (port + 1).ToString();
        }

        #region Check Key Pressed

        private void numWinServicePort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits and Backspace; every other key is marked handled and dropped.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToInt16(Keys.Back))
            {
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// Runs after the constructor and after any properties the caller set, so LastIpAddress
        /// holds the address the caller supplied.
        /// </summary>
        private void FrmIPAddress_Load(object sender, EventArgs e)
        {
            if (pnlWinService.Visible)
                LastIpAddress = IPAddressWinService;
            chkSaveInDatabase.Checked = Utils.Common.SaveEtsLocalUserPassword;
        }

        /// <summary>
        /// The designer checks rbEdit before this handler is attached, so the initial edit state
        /// comes from the constructor, not from here. The visibility check keeps these service
        /// routines out of the other modes.
        /// </summary>
        private void rbEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (rbEdit.Checked && pnlWinService.Visible)
                WinServiceEditMode();
        }

        /// <summary>
        /// Switches the service panel to new-entry values. Going back to Edit reloads the selected
        /// service through rbEdit_CheckedChanged.
        /// </summary>
        private void rbNew_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNew.Checked && pnlWinService.Visible)
                WinServiceNewMode();
        }
       
        /// <summary>
        /// Builds the device only if none is held and probes it with a 10 second wait. It then
        /// shows the outcome and keeps only a G4 gate that can take commands.
        /// </summary>
        private void btnG4DeviceTestConnection_Click(object sender, EventArgs e)
        {
            // This check goes through IsValidIPAddress, but the device objects below are built
            // from the raw control text.
            if (string.IsNullOrEmpty(G4Device_IpAddress))
            {
                System.Windows.Forms.MessageBox.Show("Please enter board ip", string.Empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                G4DeviceIpAddress.Focus();
                return;
            }

            // The device object is built only when none exists. A failed test and any settings
            // change disconnect and clear it, so every test connects afresh.
            if (_mode == FrmIpAddressModeType.G4Device && _gate == null)
            {
                _gate = new GateControler(G4DeviceIpAddress.Text.Trim(), Convert.ToInt32(numG4DevicePort.Text), 3000);
            }else if (_mode == FrmIpAddressModeType.Clock && _clock == null)
            {
                // The clock protocol follows the radio buttons: rbStPro selects Protocol3,
                // otherwise StShine.
                _clock = new Clock(
                    new TCPIPConnection(G4DeviceIpAddress.Text.Trim(), Convert.ToInt32(numG4DevicePort.Text), 10000, 3000)
                    {
                        NetworkModuleType = NetworkModuleType.Anybus,
                        IsProtected = false,
                        Login = string.Empty,
                        Password = string.Empty
                    }, rbStPro.Checked ? ProtocolType.Protocol3 : ProtocolType.StShine, pollingTime: 1, reportProtocolType: ProtocolType.Protocol1);
            }

            this.Cursor = Cursors.WaitCursor;
            lblG4DeviceConnectionStatus.Text = string.Empty;
            lblG4DeviceConnectionStatus.Update();
            // The worker thread writes these and the UI reads them after Join. If the thread is
            // still running, the UI uses whatever they hold at that moment, which at first is
            // false and null.
            bool isReady = false;
            string status = null;

            // The probe runs on its own thread so it can be bounded by Join. The UI thread still
            // blocks until the probe returns or 10 seconds pass. Clock exceptions are swallowed,
            // leaving isReady false or status only partly filled.
            Thread thread = new Thread(() =>
            {
                if (_mode == FrmIpAddressModeType.G4Device)
                {
                    isReady = _gate?.PrepareBoard() ?? false;
                    status = _gate?.GetBoardStatus();
                }
                else
                if (_mode == FrmIpAddressModeType.Clock)
                {
                    try
                    {
                        isReady = _clock?.TestConnection(true) ?? false;
                        status = _clock?.GetModel() + _clock?.GetFirmwareVersion();
                        // Runs even when TestConnection returned false, unless an earlier call
                        // threw.
                        _clock?.OpenGate();
                    }
                    catch
                    {
                        // ignored
                    }
                }
            });

            thread.Start();
            thread.Join(10000);

            // G4 shows the result in the label and disables the test button after success until
            // Reset. Clock reports the result in a message box.
            if (_mode == FrmIpAddressModeType.G4Device)
            {
                lblG4DeviceConnectionStatus.Text = status ?? "خطای ارتباطی";
                btnG4DeviceTestConnection.Enabled = !isReady;
            }
            else if (_mode == FrmIpAddressModeType.Clock)
            {
                System.Windows.Forms.MessageBox.Show((isReady) ? status : "خطای ارتباطی", string.Empty, System.Windows.Forms.MessageBoxButtons.OK, (isReady) ? System.Windows.Forms.MessageBoxIcon.Information : System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            // Sending is allowed only when the board is ready and its status text contains "gc" in
            // any letter case.
            if (status != null && _mode == FrmIpAddressModeType.G4Device)
                btnG4DeviceSendCommand.Enabled = isReady && status.ToLower().Contains("gc");

            // A gate that cannot take commands is disconnected and dropped. A usable one is kept
            // for btnG4DeviceSendCommand_Click.
            if (!btnG4DeviceSendCommand.Enabled)
            {
                _gate?.Disconnect();
                _gate = null;
            }

            _clock?.Disconnect();
            _clock = null;

            this.Cursor = Cursors.Default;
        }

        private void G4DeviceIpAddress_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Drops any device still held and returns the test controls to their starting state, so
        /// the next test connects afresh with the current settings.
        /// </summary>
        private void Reset()
        {
            _gate?.Disconnect();
            _gate = null;

            _clock?.Disconnect();
            _clock = null;

            btnG4DeviceTestConnection.Enabled = true;
            btnG4DeviceSendCommand.Enabled = false;
            lblG4DeviceConnectionStatus.Text = "-";
            lblG4DeviceSendCommandStatus.Text = "-";
        }
        private void numG4DevicePort_TextChanged(object sender, EventArgs e)
        {
            Reset();
        }

        private void numG4Channel_ValueChanged(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// The designer attaches this handler to all four timeout boxes and to numTestCnnChannel,
        /// not just to the first timeout box.
        /// </summary>
        private void numG4Timeout1_ValueChanged(object sender, EventArgs e)
        {
            Reset();
        }
        /// <summary>
        /// Uses the _gate kept by a successful test. It sends the Tt2 command on the chosen test
        /// channel with that channel's timeout and shows the parsed result. It then shows the
        /// gate's error message, or sounds buzzer tone 2 when there is none.
        /// </summary>
        private void btnG4DeviceSendCommand_Click(object sender, EventArgs e)
        {
            lblG4DeviceSendCommandStatus.Text = String.Empty;

            byte[] result = _gate?.RunCommandAndGetResult(GateControler.CommandType.Tt2, Convert.ToInt32(numTestCnnChannel.Value), GetTimeOut());

            lblG4DeviceSendCommandStatus.Text = _gate?.ParsResult(result).ToString();

            if (!string.IsNullOrEmpty(_gate?.ErrorMessage))
                System.Windows.Forms.MessageBox.Show(_gate?.ErrorMessage, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Error,
            MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
            else
                _gate?.TriggerBuzzerTone(2);
        }

        /// <summary>
        /// Maps test channel 2, 3 or 4 to its own timeout box; 1, or any other value, falls back to
        /// the first. With the designer defaults, channel 3 returns 2.
        /// </summary>
        private int GetTimeOut()
        {
            if (numTestCnnChannel.Value == 2)
                return (int)(numG4Timeout2.Value);

            if (numTestCnnChannel.Value == 3)
                return (int)(numG4Timeout3.Value);

            if (numTestCnnChannel.Value == 4)
                return (int)(numG4Timeout4.Value);

            return (int)(numG4Timeout1.Value);
            
        }

        /// <summary>
        /// Closing by any route releases a device still held from the last test.
        /// </summary>
        private void FrmIPAddress_FormClosing(object sender, FormClosingEventArgs e)
        {
            _gate?.Disconnect();
            _gate = null;

            _clock?.Disconnect();
            _clock = null;
        }

        private void G4DeviceIpAddress_KeyUpEvent(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Each channel checkbox enables its own timeout box. Unchecking it disables the box but
        /// keeps its value.
        /// </summary>
        private void chkChannelOne_CheckedChanged(object sender, EventArgs e)
        {
            numG4Timeout1.Enabled = chkChannelOne.Checked;
        }

        private void chkChannelTwo_CheckedChanged(object sender, EventArgs e)
        {
            numG4Timeout2.Enabled = chkChannelTwo.Checked;
        }

        private void chkChannelThree_CheckedChanged(object sender, EventArgs e)
        {
            numG4Timeout3.Enabled = chkChannelThree.Checked;
        }

        private void chkChannelFour_CheckedChanged(object sender, EventArgs e)
        {
            numG4Timeout4.Enabled = chkChannelFour.Checked;
        }
    }
}
