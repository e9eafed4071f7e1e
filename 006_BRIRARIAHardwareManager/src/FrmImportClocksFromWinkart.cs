/*
 * Copies clocks from a Winkart SQL Server database into the EOSDB as Hardware records under one
 * hardware group. On load the user picks a source database, a query fills _ds and the grid shows
 * those rows. The add and remove buttons move "code - name" strings between the grid and the list
 * box. Import turns the list back into keys, cuts _ds down to the matching rows, maps each row to
 * a new Hardware with a TCP/IP or serial connection, and inserts it. Rows whose name and code
 * already exist in the EOSDB are skipped and gathered in RepeatedClock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrirariaClocks;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using PelriLio;
using Hardware = BRIRARIA.DataAccessLayer.Hardware.Hardware;
using TCPIPConnection = BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection;
using SerialConnection = BRIRARIA.DataAccessLayer.Hardware.SerialConnection;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmImportClocksFromWinkart : Form
    {
        /// <summary>
        /// Rows read from Winkart. The grid is bound to its first table, and AddClocksToEosdb
        /// deletes the unlisted rows from that same table, so after an import the grid shows only
        /// the imported rows.
        /// </summary>
        private DataSet _ds;
        /// <summary>
        /// Keys in "CODE-NAME" form, built from the list box at import time. Entries are only
        /// added, so keys from an earlier import on the same form instance stay matchable.
        /// </summary>
        private readonly List<string> _clocksname = new List<string>();
        /// <summary>
        /// Hardware group id given to every Hardware this form creates.
        /// </summary>
        private readonly int _index;
        private List<Hardware> _RepeatedClock = new List<Hardware>();
        /// <summary>
        /// Existing EOSDB hardwares that match an imported row's trimmed name and code. The import
        /// adds each one once instead of inserting a duplicate, and callers can read them
        /// afterwards.
        /// </summary>
        public List<Hardware> RepeatedClock { get => _RepeatedClock; set => _RepeatedClock = value; }

        public FrmImportClocksFromWinkart(int index)
        {
            // Designer setup must run first so SelectedClocksListBox exists before its direction
            // is set.
            InitializeComponent();
            _index = index;
            SelectedClocksListBox.RightToLeft = AppUtils.IsPersianLanguage ? RightToLeft.Yes : RightToLeft.No;
        }

        private bool IsRowSelected(string name)
        {
            // Trims only the stored key; the caller passes a name it has already built with a
            // trimmed NAME.
            return _clocksname.Any(n => n.Trim() == name);
        }

        /// <summary>
        /// Works out which Winkart rows to import, builds Hardware entities for them and saves each
        /// one in its own SubmitChanges. Any exception that escapes the inner catches stops the
        /// whole run and is shown to the user.
        /// </summary>
        private void AddClocksToEosdb()
        {
            // Tells the outer catch whether a progress session was opened and now has to be ended.
            var workStarted = false;
            try
            {
                if (SelectedClocksListBox.Items.Count == 0) return;
                foreach (object item in SelectedClocksListBox.Items)
                {
                    _clocksname.Add(item.ToString().Trim().Replace("\u00A0", ""));
                }
                // Walks backwards so that RemoveAt only shifts rows that have already been
                // checked.
                for (int i = _ds.Tables[0].Rows.Count; i > 0; i--)
                {
                    if (!(IsRowSelected(_ds.Tables[0].Rows[i - 1]["CODE"] + "-" +
                                        _ds.Tables[0].Rows[i - 1]["NAME"].ToString().Trim())))
                    {
                        _ds.Tables[0].Rows.RemoveAt(i - 1);
                    }
                }
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    AppUtils.BeginApplicationWork(AppResources.LoadingHardwaresFromWinkartStr, _ds.Tables[0].Rows.Count);
                    workStarted = true;
                    using (var brirariaDB = DALUtils.CreateNewEOSDB(false))
                    {
                        var repeated = false;
                        for (var i = 0; i < _ds.Tables[0].Rows.Count; i++)
                        {
                            // نوع و پورت ساعت
                            var hName = _ds.Tables[0].Rows[i]["NAME"].ToString().Trim();
                            HardwareTypes clockType;
                            try
                            {
                                // Winkart ClockType values are shifted onto HardwareTypes: 3
                                // becomes 9, 4 becomes 10, any other positive value goes up by one
                                // (1→2, 5→6), and 0 or a negative value is kept. A value that is
                                // missing or not a number gives ProximityInOut.
                                var hType = int.Parse(_ds.Tables[0].Rows[i]["ClockType"].ToString().Trim());
                                if (hType == 3) hType = 9;
                                else if (hType == 4) hType = 10;
                                else if (hType > 0) hType++;
                                clockType = (HardwareTypes)hType;
                            }
                            catch
                            {
                                clockType = HardwareTypes.ProximityInOut;
                            }
                            // Used when Port is empty or not a number. It also overrides the 1001
                            // given to the TCP/IP constructor below.
                            var port = 1001;
                            try
                            {
                                port = int.Parse(_ds.Tables[0].Rows[i]["Port"].ToString().Trim());
                            }
                            catch
                            {
                            }

                            // Unboxing with a decimal cast needs CODE to come back as decimal. Any
                            // other type throws here and is caught by the outer catch, which ends
                            // the whole import.
                            var code1 = Convert.ToInt32((decimal) _ds.Tables[0].Rows[i]["CODE"]);
                            try
                            {
                                // First throws when nothing matches, and the catch below turns
                                // that into "not repeated". So each row leaves repeated either
                                // true (found) or false (not found).
                                var hd = (from hd1 in brirariaDB.Hardwares
                                          where hd1.HardwareName.Trim() == hName
                                          && hd1.HardwareCode == code1
                                          select hd1).First();
                                if (hd != null)
                                {
                                    // Contains keeps the list free of entries that compare equal,
                                    // so a clock listed twice is recorded once.
                                    if (!RepeatedClock.Contains(hd)) RepeatedClock.Add(hd);
                                    repeated = true;
                                }
                            }
                            catch
                            {
                                repeated = false;
                            }
                            if (!repeated)
                            {
                        var hardware = new Hardware
                        {
                            HardwareGroupId = _index,
                            HardwareCode = Convert.ToInt32(_ds.Tables[0].Rows[i]["CODE"]),
                            DeviceId = 1,
                            HardwareName = _ds.Tables[0].Rows[i]["NAME"].ToString().Trim(),
                            MultiServiceSettingId = 1
                        };
                        // MACHINENO comes from the LEFT JOIN to Clocks, so it is DBNull when a
                        // Coms row has no matching Clocks row. Address is then left unset.
                        if (_ds.Tables[0].Rows[i]["MACHINENO"] != DBNull.Value)
                        {
                            hardware.Address = Convert.ToInt32(_ds.Tables[0].Rows[i]["MACHINENO"].ToString().Trim());
                        }
                        try
                        {
                            // The unbox needs a decimal ISACTIVE. DBNull or any other type throws,
                            // and the catch stores inactive.
                            hardware.IsActive = (decimal) _ds.Tables[0].Rows[i]["ISACTIVE"] == 1;
                        }
                        catch
                        {
                            hardware.IsActive = false;
                        }
                        hardware.HardwareSerialNumber = "0";
                        hardware.HardwareType = clockType;
                        hardware.IsScheduled = false;
                        hardware.Face120_160DeleteRecTime = "23:00";
                        hardware.Face120_160DeleteRecDayOfMonth = 0;
                        hardware.PcCheckFailMessage = string.Empty;
                        // NOT NULL columns that the entity leaves null (set as FrmHardwareDetails.Save sets them).
                        hardware.LastDumpDateTime = string.Empty;
                        hardware.LastError = string.Empty;
                        hardware.PersistDateTimeUpdate = DateTime.Now;


                        var commNo = _ds.Tables[0].Rows[i]["COMNO"].ToString().Trim();
                        // A COMNO with a dot is taken as a network address. Otherwise it is a serial
                        // port number; an empty or non-numeric one is port 1.
                        if (commNo.IndexOf(".") > -1)
                        {
                            // The connection is not held in a variable. The code then reaches it
                            // through hardware.Connections[0], so the Hardware assignment in the
                            // initializer is what attaches it.
                            new TCPIPConnection(commNo, 1001)
                            {
                                // Uses a fixed module type, no login, and a password that is an
                                // encrypted empty string.
                                ModuleType = NetworkModuleType.Atb200Sh, //عادی
                                IsProtected = false,
                                Login = string.Empty,
                                Password = Crypto.RijndaelEncrypt(string.Empty, "ModuleType"),
                                Hardware = hardware
                            };
                            // Any exception from these casts or this indexing is swallowed. The
                            // connection then keeps its constructor port of 1001 and its default
                            // DNS address.
                            try
                            {
                                ((TCPIPConnection) hardware.Connections[0]).PortNumber = port;
                            }
                            catch
                            {
                            }
                            try
                            {
                                ((TCPIPConnection) hardware.Connections[0]).DnsAddress = string.Empty;
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // Defaults to 9600 when BAUDRATE is NULL. A non-numeric value makes
                            // Convert.ToInt32 throw, which ends the whole import.
                            var baudRate = _ds.Tables[0].Rows[i]["BAUDRATE"] != DBNull.Value
                                               ? _ds.Tables[0].Rows[i]["BAUDRATE"].ToString()
                                               : "9600";
                            new SerialConnection(int.TryParse(commNo, out var comPort) ? comPort : 1)
                            {
                                BaudRate = Convert.ToInt32(baudRate),
                                Hardware = hardware
                            };
                        }
                        // Used as the protocol when ISRS_232 is DBNull. The source query's CASE
                        // maps a NULL flag to 'Hdlc', so the column normally holds one of three
                        // strings.
                        hardware.ProtocolType = BrirariaClocks.ProtocolType.RS_232;
                        if (_ds.Tables[0].Rows[i]["ISRS_232"] != DBNull.Value)
                        {
                            hardware.ProtocolType =
                                GetProtocolTypeByName(_ds.Tables[0].Rows[i]["ISRS_232"].ToString());
                        }
                        // Tries the insert up to five times and waits one second after each
                        // failure. If all five attempts fail, the row is skipped without any
                        // message and the loop moves on.
                        for (int j = 0; j < 5; j++)
                        {
                            try
                            {
                                brirariaDB.Hardwares.InsertOnSubmit(hardware);
                                brirariaDB.SubmitChanges();
                              break;
                            }
                            catch (Exception)
                            {
                                Thread.Sleep(1000);
                            }
                        }
                            }
                            // Advances once per listed row, whether it was inserted or skipped as
                            // repeated, so the progress count matches the total given to
                            // BeginApplicationWork.
                            AppUtils.DoApplicationProgress(1);
                        }
                    }
                    AppUtils.EndApplicationWork();
                    // Emptying the list box means that pressing Import again on this form warns
                    // that no clock is selected.
                    if (SelectedClocksListBox.Items.Count > 0) SelectedClocksListBox.Items.Clear();
                }
            }
            catch (Exception e1)
            {
                var message = e1.Message;
                // Keeps a progress session that was opened from being left running after the
                // error.
                if (workStarted) AppUtils.EndApplicationWork();
                PelriLio.MessageBox.Show(message, AppResources.SystemMessage,
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
        }

        /// <summary>
        /// Compares without regard to case. "RS_232" and "RS_485" both give RS_232, and every other
        /// name, such as the query's "Hdlc", gives TcpIp_Face.
        /// </summary>
        private ProtocolType GetProtocolTypeByName(string protocolName)
        {
            var protocolType = BrirariaClocks.ProtocolType.TcpIp_Face;
            var temp =protocolName.ToUpper();
            if (temp == "RS_232" || temp == "RS_485")
               protocolType = BrirariaClocks.ProtocolType.RS_232; 
            return protocolType;
        }

        /// <summary>
        /// Maps 2 to TcpIp_Face and every other value, 1 included, to RS_232.
        /// </summary>
        private ProtocolType GetProtocolType(int index)
        {
            var protocolType = BrirariaClocks.ProtocolType.RS_232;
            if (index == 1) protocolType = BrirariaClocks.ProtocolType.RS_232;
                //RS232protocol 
            else if (index == 2) protocolType = BrirariaClocks.ProtocolType.TcpIp_Face;
                //TcpIpProtocol 
            return protocolType;
        }


        private void UpdateHardwaresDataSource()
        {
            // Turning auto-generation off keeps only the designer columns, which bind through
            // their DataPropertyName (CODE, NAME, ISRS_232, COMNO, ISACTIVE).
            ClocksDataGridView.AutoGenerateColumns = false;
            ClocksDataGridView.DataSource = _ds.Tables[0];
        }

        /// <summary>
        /// Asks the user for a Winkart database and loads its clocks into _ds. If the dialog is not
        /// confirmed, the form closes.
        /// </summary>
        private void ImportHardwaresFromWinKart()
        {
            var trueIndex = new List<Int32>();
            var groupName = new List<string>();
            using (var brirariaDB = DALUtils.CreateNewEOSDB(false))
            {
                // Reads every hardware group id and name from the EOSDB into two parallel lists
                // before the source dialog opens.
                foreach (var hardwareGroup in brirariaDB.HardwareGroups)
                {
                    trueIndex.Add(hardwareGroup.HardwareGroupId);
                    groupName.Add(hardwareGroup.HardwareGroupName);
                }
            }
            var frm = new FrmConnectDB("");
            frm.ShowConnectToDatabase(true, true, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                
                var connection = frm.GetSQLServerSeletedDBConnectionString();
                try
                {
                  _ds = new DataSet();
                    try
                    {
                        using (var sqlConnection = new SqlConnection(connection))
                        {
                            // The CASE turns the numeric ISRS_232 flag into a name: 0 gives
                            // 'RS_232', 1 gives 'RS_485', and anything else, NULL included, gives
                            // 'Hdlc'. The LEFT JOIN keeps Coms rows that have no Clocks row, with
                            // a NULL MACHINENO.
                            var dataAdapter = new SqlDataAdapter("SELECT A.CODE, A.NAME, A.COMNO, A.BAUDRATE, " +
                                                        "CASE WHEN A.ISRS_232 = 0 THEN 'RS_232' WHEN A.ISRS_232 = 1 THEN 'RS_485' ELSE 'Hdlc' END AS ISRS_232, " +
                                                          "A.PHONE, A.ISACTIVE, B.MACHINENO, A.ClockType, A.Port " +
                                              "FROM Coms AS A LEFT OUTER JOIN " +
                                              "Clocks AS B ON B.CODE = A.CODE", sqlConnection);
                            dataAdapter.Fill(_ds);
                            UpdateHardwaresDataSource();
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors from the connection or the fill are not reported. _ds then stays
                        // an empty DataSet or a partly filled one, and the grid is not bound.
                        var message = e.Message;
                    }
                }
                catch (Exception e)
                {
                    var message = e.Message;
                }
            }
            else
            {
                Close();
            }
        }

        private void FrmHardwareLoad(object sender, EventArgs e)
       {
            ImportHardwaresFromWinKart();
        }

        private void ImportButtonClick(object sender, EventArgs e)
        {
            if (SelectedClocksListBox.Items.Count == 0)
            {
                PelriLio.MessageBox.Show(AppResources.SendValidCardSelectAClock, AppResources.SystemMessage,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }
            // DialogResult is set before the import, so the caller sees OK even when
            // AddClocksToEosdb fails and shows its error.
            DialogResult = DialogResult.OK;
            AddClocksToEosdb();
            Hide();
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void AddClockButtonClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow selectedRow in ClocksDataGridView.SelectedRows)
            {
                // Cells 0 and 1 are the CODE and NAME columns. The U+00A0 separators are the ones
                // AddClocksToEosdb strips again to rebuild the "CODE-NAME" key.
                var data = string.Format("{0}\u00A0-\u00A0{1}\u00A0",
                                         selectedRow.Cells[0].Value.ToString().Trim(),
                                         selectedRow.Cells[1].Value.ToString().Trim());

                // String equality keeps a clock from being listed twice.
                if (!SelectedClocksListBox.Items.Contains(data))
                {
                    SelectedClocksListBox.Items.Add(data);
                }
            }
        }

        private void AddAllButtonClick(object sender, EventArgs e)
        {
            // Clears first, so listing every grid row needs no duplicate check.
            SelectedClocksListBox.Items.Clear();
            foreach (DataGridViewRow row in ClocksDataGridView.Rows)
            {
                SelectedClocksListBox.Items.Add(string.Format("{0}\u00A0-\u00A0{1}\u00A0",
                                                              row.Cells[0].Value.ToString().Trim(),
                                                              row.Cells[1].Value.ToString().Trim()));
            }
        }

        private void RemoveClockButtonClick(object sender, EventArgs e)
        {
            NewMethod();
        }

        private void NewMethod()
        {
            // Goes from the last selected item down, because each Remove shrinks SelectedItems.
            for (int i = SelectedClocksListBox.SelectedItems.Count; i > 0; i--)
            {
                SelectedClocksListBox.Items.Remove(SelectedClocksListBox.SelectedItems[i - 1]);
            }
        }

        private void RemoveAllButtonClick(object sender, EventArgs e)
        {
            SelectedClocksListBox.Items.Clear();
        }
    }
}
