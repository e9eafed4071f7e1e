/*
 * Holds the manager's process-wide state as static properties, filled from the database settings
 * and the service and read by the forms. It also provides the helpers those forms share. The
 * connection string is stored encrypted in the user settings and decrypted on every read. Logging
 * writes to a per-day file once InitializeLogs has run; RegisterLog writes to the database
 * instead. The input dialogs are built in code. They share FieldOptions, which copies its choices
 * back into the static IsUniqueID, IsCompound and DeliminatedBy only when the user presses OK. The
 * status-bar helpers expect the forms to assign ApplicationStatusLabel and
 * ApplicationWorkProgressBar first, and they do nothing while these are null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using DateType = BrirariaClocks.DateType;
using Settings = BRIRARIA.HardwareManager.Properties.Settings;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Application-wide state and helpers of the manager: the values loaded from the database
    /// settings and the service, the connection string, logs, config values, input dialogs,
    /// validation and the status-bar progress.
    /// </summary>
    public static class AppUtils
    {
        #region Nested types
        public enum UserDataConnectionMode
        {
            SqlClient,
            WebServiceReference,
            WinKartMode,
            ServiceMode
        }

        public enum ManualTransferMode
        {
            Winkart,
            DbExport,
            DbExportForOpenFile,
            EtsTimeAttendance,
            Chargon
        }

        public enum FrmIpAddressModeType
        {
            WinServiceSettingMode,
            G4Device,
            EtsServiceMode,
            Clock
        }

        public enum AppColorScheme
        {
            Blue,
            Black
        }
        #endregion

        #region Values loaded from settings and the service
        public static bool LoggingEvents { get; set; }
        public static bool HasWinkartOutput { get; set; }
        public static bool HasChargonOutput { get; set; }
        public static bool HasSmsPermission { get; set; }
        public static bool HasClienteleFeature { get; set; }
        public static bool HasPingControl { get; set; }
        public static bool HasOtherCompaniesWebserviceOutput { get; set; }
        public static bool HasDoyayePardazeshWebserviceOutput { get; set; }
        public static UserDataConnectionMode UserDataConnectionTypeMode { get; set; }
        public static string UserDataConnectionString { get; set; } = string.Empty;
        public static string UserDataServiceEndPointIp { get; set; } = string.Empty;
        public static int UserDataServicePort { get; set; }
        public static string UserDataServiceUserName { get; set; } = string.Empty;
        public static string UserDataServicePassword { get; set; } = string.Empty;
        public static string ParkingDBConnectionString { get; set; } = string.Empty;
        public static bool IsServiceX64 { get; set; }
        public static string CustomerName { get; set; } = string.Empty;

        /// <summary>
        /// The customer's clock list as the service reports it (its registered items); the
        /// Has&lt;Family&gt; checks look for a device family in it.
        /// </summary>
        public static string CustomerClockSerials { get; set; } = string.Empty;

        public static DateType ApplicationDateType { get; set; }
        public static bool ShowAllServicesManager { get; set; }
        public static string StShineFirmwareUpdatePath { get; set; } = string.Empty;
        public static string StFaceZkFirmwareUpdatePath { get; set; } = string.Empty;
        public static string StFace190FirmwareUpdatePath { get; set; } = string.Empty;
        public static string StEchoFirmwareUpdatePath { get; set; } = string.Empty;
        public static AppColorScheme ColorScheme { get; set; } = AppColorScheme.Blue;

        /// <summary>Last choices of the field options in InputDialog / InputDialogFromList.</summary>
        public static bool IsUniqueID { get; set; }
        public static bool IsCompound { get; set; }
        public static string DeliminatedBy { get; set; } = string.Empty;

        /// <summary>
        /// Compares only the two-letter language of the current thread's UI culture, so any "fa"
        /// culture, whatever its region, counts as Persian.
        /// </summary>
        public static bool IsPersianLanguage =>
            Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.Equals("fa", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// PelriLio's message box takes its button captions from this value, and knows only
        /// RtlReading (Persian, right to left) and DefaultDesktopOnly (English).
        /// </summary>
        public static MessageBoxOptions MessageBoxOption =>
            IsPersianLanguage ? MessageBoxOptions.RtlReading : MessageBoxOptions.DefaultDesktopOnly;

        /// <summary>
        /// The database connection string. It is kept encrypted in the ApplicationConnectionString
        /// setting (the same key the settings form exports it with).
        /// </summary>
        public static string ApplicationConnectionStr
        {
            get
            {
                // An empty setting means no connection has been configured, so decryption is
                // skipped and callers get an empty string.
                string enc = Settings.Default.ApplicationConnectionString;
                if (string.IsNullOrEmpty(enc)) return string.Empty;
                try
                {
                    // The same passphrase is used here and in the setter, so a value written by
                    // the setter decrypts here; a value that fails to decrypt is logged and read
                    // as empty instead of throwing.
                    return Crypto.RijndaelDecrypt(enc, "BRIRARIA.HardwareManager");
                }
                catch (Exception ex)
                {
                    Log("ApplicationConnectionStr -> " + ex.Message);
                    return string.Empty;
                }
            }
            set
            {
                // Clearing the connection stores an empty setting rather than an encrypted empty
                // string, and Save persists it at once.
                Settings.Default.ApplicationConnectionString =
                    string.IsNullOrEmpty(value) ? string.Empty : Crypto.RijndaelEncrypt(value, "BRIRARIA.HardwareManager");
                Settings.Default.Save();
            }
        }
        #endregion

        #region Device families of the customer
        /// <summary>
        /// A family matches when any of its names appears anywhere in the clock list, ignoring
        /// case; for example "st-eye 0012" matches HasStEye through "ST-EYE". A null list is
        /// treated as empty, so every Has check then returns false.
        /// </summary>
        private static bool CustomerHas(params string[] names)
        {
            string items = CustomerClockSerials ?? string.Empty;
            return names.Any(n => items.IndexOf(n, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        public static bool HasVirdi() => CustomerHas("VIRDI");
        public static bool HasHysoon() => CustomerHas("HYSOON");
        public static bool HasBiostation() => CustomerHas("BIOSTATION", "BIOLITENET");
        public static bool HasStEye() => CustomerHas("FACE122", "STEYE", "ST-EYE");
        public static bool HasEClock() => CustomerHas("ECLOCK");
        public static bool HasDonyayePardazesh() => CustomerHas("PW1500");

        /// <summary>
        /// The serial prefix of a clock family: SerialStartWith of its HardwareUpdateTypes row (the
        /// firmware form passes the family as its type id - 1).
        /// </summary>
        public static string GetHardwareStartSerialWith(HardwareTypesName hardwareTypeName)
        {
            try
            {
                using (EOSDB brirariaDb = DALUtils.CreateNewEOSDB())
                {
                    // The enum starts at 0 while the table's type ids start at 1, so the first
                    // family is looked up as HardwareTypeId 1.
                    int typeId = (int)hardwareTypeName + 1;
                    // A missing row or a null SerialStartWith gives an empty prefix rather than
                    // null.
                    return brirariaDb.HardwareUpdateTypes.FirstOrDefault(n => n.HardwareTypeId == typeId)?.SerialStartWith?.Trim() ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                Log("GetHardwareStartSerialWith() -> " + ex.Message);
                return string.Empty;
            }
        }
        #endregion

        #region Logs
        private static string _logFile;

        public static void InitializeLogs()
        {
            string dir = Path.Combine(GetExePath(true), "Logs");
            Directory.CreateDirectory(dir);
            // The file name is fixed when logging starts, so lines written after midnight still go
            // into the file of the day the program started.
            _logFile = Path.Combine(dir, "Manager_" + DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".log");
            Log("Application started");
        }

        public static void FinalizeLogs()
        {
            Log("Application closed");
            _logFile = null;
        }

        private static readonly object LogLock = new object();

        /// <summary>Appends a time-stamped line to the day's log file beside the program.</summary>
        public static void Log(string message)
        {
            try
            {
                lock (LogLock)
                {
                    // Before InitializeLogs and after FinalizeLogs there is no file, and messages
                    // are dropped. The lock keeps lines from several threads from interleaving.
                    if (_logFile == null) return;
                    File.AppendAllText(_logFile,
                        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + message + Environment.NewLine);
                }
            }
            catch
            {
            }
        }

        /// <summary>Writes a user event into the database's LogHistory for the logged-in user.</summary>
        public static void RegisterLog(string description)
        {
            try
            {
                // Uses the decrypted connection string; if none is configured, opening fails and
                // the error only reaches the file log.
                using (var cnn = new SqlConnection(ApplicationConnectionStr))
                using (var cmd = cnn.CreateCommand())
                {
                    // The values are passed as parameters, so quotes in the description need no
                    // escaping. A null description is stored as an empty string.
                    cmd.CommandText = "INSERT INTO LogHistory (LogDateTime, UserId, LogDescription) VALUES (@LogDateTime, @UserId, @LogDescription)";
                    cmd.Parameters.AddWithValue("@LogDateTime", DateTime.Now);
                    cmd.Parameters.AddWithValue("@UserId", DALUtils.ApplicationUserId);
                    cmd.Parameters.AddWithValue("@LogDescription", description ?? string.Empty);
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log("RegisterLog() -> " + ex.Message);
            }
        }
        #endregion

        #region Paths and config
        /// <summary>The program's folder, with a trailing backslash when asked.</summary>
        public static string GetExePath(bool withSlash)
        {
            string path = Application.StartupPath;
            // Without the slash, both kinds of trailing separator are trimmed.
            return withSlash ? path.SlashAtTheEnd("\\") : path.TrimEnd('\\', '/');
        }

        /// <summary>
        /// Adds a key to the program's appSettings; an existing key keeps its value unless
        /// keepExisting is false.
        /// </summary>
        public static void CreateItemInConfig(string key, string value, bool keepExisting = true)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // A new key is always added. An existing key is overwritten only when keepExisting
                // is false; otherwise the method returns before saving, leaving the file
                // untouched.
                if (config.AppSettings.Settings[key] == null)
                    config.AppSettings.Settings.Add(key, value);
                else if (!keepExisting)
                    config.AppSettings.Settings[key].Value = value;
                else
                    return;
                config.Save(ConfigurationSaveMode.Modified);
                // Refreshing the section makes later ConfigurationManager.AppSettings reads see
                // the saved value instead of the cached one.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception ex)
            {
                Log("CreateItemInConfig(" + key + ") -> " + ex.Message);
            }
        }

        /// <summary>The appSettings value of the key, or an empty string.</summary>
        public static object GetConfigSavedValue(string key)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Reads the exe's config file afresh on each call. A missing key and a read error
                // both give an empty string, so callers cannot tell them apart.
                return config.AppSettings.Settings[key]?.Value ?? string.Empty;
            }
            catch (Exception ex)
            {
                Log("GetConfigSavedValue(" + key + ") -> " + ex.Message);
                return string.Empty;
            }
        }
        #endregion

        #region Connection strings
        /// <summary>The value of one "key=value" token of a connection string, or empty.</summary>
        public static string ExtractTokenData(string connectionString, string token)
        {
            if (string.IsNullOrEmpty(connectionString)) return string.Empty;
            foreach (string part in connectionString.Split(';'))
            {
                // Only the first '=' separates key from value, so a value that contains '=' is
                // kept whole; a part with no '=' or with nothing before it is skipped.
                int eq = part.IndexOf('=');
                if (eq <= 0) continue;
                // Keys are compared trimmed and case-insensitively, so "database" finds " Database
                // = Ets " and returns "Ets".
                if (part.Substring(0, eq).Trim().Equals(token, StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Tries the synonyms in the order given and returns the first non-empty value, so "Data
        /// Source" wins over "Server" when both are present.
        /// </summary>
        private static string FirstToken(string connectionString, params string[] tokens)
        {
            foreach (string t in tokens)
            {
                string v = ExtractTokenData(connectionString, t);
                if (!string.IsNullOrEmpty(v)) return v;
            }
            return string.Empty;
        }

        /// <summary>"server - database" of a SQL Server connection string.</summary>
        public static string ExtractServerAndDbName(string connectionString) =>
            FirstToken(connectionString, "Data Source", "Server", "Address") + " - " +
            FirstToken(connectionString, "Initial Catalog", "Database");

        /// <summary>
        /// The second half is the user id, not a database name; for example "Data Source=orcl;User
        /// ID=ets" gives "orcl - ets".
        /// </summary>
        public static string ExtractServerAndDbNameOracle(string connectionString) =>
            FirstToken(connectionString, "Data Source", "Server") + " - " + FirstToken(connectionString, "User ID", "UID");

        public static string ExtractServerAndDbNameMySQL(string connectionString) =>
            FirstToken(connectionString, "Server", "Data Source", "Host") + " - " + FirstToken(connectionString, "Database", "Initial Catalog");

        /// <summary>
        /// Only the file name of the database path is returned, without its folder.
        /// </summary>
        public static string ExtractServerAndDbNameAccess(string connectionString) =>
            Path.GetFileName(FirstToken(connectionString, "Data Source", "Dbq"));
        #endregion

        #region Input dialogs
        /// <summary>
        /// Asks for one text. isPassword masks it, isNumeric takes digits only; showFieldOptions
        /// adds the export-field options (unique id, compound, delimiter) whose choices land in
        /// IsUniqueID/IsCompound/DeliminatedBy; showCheck edits a hardware group's packed value.
        /// Returns the text, or an empty string on Cancel.
        /// </summary>
        public static string InputDialog(string caption, string label, string value, bool isPassword, bool isNumeric,
                                         bool showFieldOptions, bool showCheck = false, bool checkValue = false)
        {
            using (var form = CreateDialog(caption))
            {
                // FrmHardwareGroups packs a group as
                // "name<>AutoSetDeviceDateTimeByServer<>DonotCheckRepeatRecords": the name goes in the
                // box, the flags in two check boxes (checkValue, a people group, hides the second, as
                // that form does), and the answer comes back packed the same way.
                string[] packed = showCheck ? (value ?? string.Empty).Split(new[] { "<>" }, StringSplitOptions.None) : new string[0];
                // The packed layout applies only when showCheck is set and the value splits into
                // exactly three parts; any other value is shown as plain text and returned
                // unpacked.
                bool isPacked = packed.Length == 3;
                var lbl = new Label { Text = label, AutoSize = true, Location = new Point(12, 12) };
                TextBox box = isNumeric ? new NumericTextBox() : new TextBox();
                // Reads as isPacked ? packed[0] : (value ?? empty), so a null value shows an empty
                // box.
                box.Text = isPacked ? packed[0] : value ?? string.Empty;
                box.Location = new Point(12, 34);
                box.Width = 300;
                box.UseSystemPasswordChar = isPassword;
                form.Controls.Add(lbl);
                form.Controls.Add(box);
                int y = 66;
                // The flags are read with bool.Parse, which accepts the "True"/"False" text that
                // the return line writes, so a packed value round-trips.
                var autoSet = new CheckBox { Text = "Auto set group devices datetime", Checked = isPacked && bool.Parse(packed[1]), AutoSize = true, Location = new Point(12, y), Visible = isPacked };
                var donotCheck = new CheckBox { Text = "Donot check repeat records", Checked = isPacked && bool.Parse(packed[2]), AutoSize = true, Location = new Point(12, y + 26), Visible = isPacked && !checkValue };
                form.Controls.Add(autoSet);
                form.Controls.Add(donotCheck);
                // The two check boxes take 52 pixels only when shown, so the field options and
                // buttons move down only for packed values.
                if (isPacked) y += 52;
                FieldOptions options = showFieldOptions ? new FieldOptions(form, ref y) : null;
                AddButtons(form, ref y);
                // Cancel returns before Apply, so the saved field options keep their previous
                // values.
                if (form.ShowDialog() != DialogResult.OK) return string.Empty;
                options?.Apply();
                // A blank name is returned as the raw box text, so no packed value with an empty
                // name is produced; callers see an empty string just as on Cancel.
                return isPacked && box.Text.Trim().Length > 0 ? string.Format("{0}<>{1}<>{2}", box.Text.Trim(), autoSet.Checked, donotCheck.Checked) : box.Text;
            }
        }

        /// <summary>
        /// Lets the user pick one of the items; returns its index, or -1 on Cancel. showFieldOptions
        /// adds the export-field options as in InputDialog.
        /// </summary>
        public static int InputDialogFromList(string caption, string label, List<string> items, RightToLeft rightToLeft,
                                              string defaultItem, bool isWebservice, bool showFieldOptions)
        {
            using (var form = CreateDialog(caption))
            {
                form.RightToLeft = rightToLeft;
                var lbl = new Label { Text = label, AutoSize = true, Location = new Point(12, 12) };
                var list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 34), Width = 300 };
                list.Items.AddRange(items.Cast<object>().ToArray());
                // Preselects the first item that contains defaultItem, ignoring case; with no
                // match or an empty defaultItem, the first item is selected.
                int def = items.FindIndex(i => !string.IsNullOrEmpty(defaultItem) && i.IndexOf(defaultItem, StringComparison.OrdinalIgnoreCase) >= 0);
                if (list.Items.Count > 0) list.SelectedIndex = def >= 0 ? def : 0;
                form.Controls.Add(lbl);
                form.Controls.Add(list);
                int y = 66;
                // Web service sources always get the field options, even when showFieldOptions is
                // false.
                FieldOptions options = showFieldOptions || isWebservice ? new FieldOptions(form, ref y) : null;
                AddButtons(form, ref y);
                if (form.ShowDialog() != DialogResult.OK) return -1;
                options?.Apply();
                // With an empty list nothing is ever selected, so OK also returns -1.
                return list.SelectedIndex;
            }
        }

        /// <summary>
        /// Shows the export-field options on a dialog, starting from the current static choices,
        /// and writes them back only through Apply.
        /// </summary>
        private sealed class FieldOptions
        {
            private readonly CheckBox _unique;
            private readonly CheckBox _compound;
            private readonly TextBox _delimiter;

            public FieldOptions(Form form, ref int y)
            {
                _unique = new CheckBox { Text = "Unique ID", Checked = IsUniqueID, AutoSize = true, Location = new Point(12, y) };
                _compound = new CheckBox { Text = AppResources.CompoundStr, Checked = IsCompound, AutoSize = true, Location = new Point(120, y) };
                _delimiter = new TextBox { Text = DeliminatedBy, Width = 40, Location = new Point(240, y) };
                form.Controls.Add(_unique);
                form.Controls.Add(_compound);
                form.Controls.Add(_delimiter);
                // Moves the caller's layout cursor below the row, so AddButtons places its buttons
                // under the options.
                y += 28;
            }

            public void Apply()
            {
                IsUniqueID = _unique.Checked;
                IsCompound = _compound.Checked;
                DeliminatedBy = _delimiter.Text;
            }
        }

        /// <summary>
        /// The height set here is only a start; AddButtons resizes the dialog to fit the controls
        /// actually added.
        /// </summary>
        private static Form CreateDialog(string caption) =>
            new Form
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                ClientSize = new Size(326, 120)
            };

        private static void AddButtons(Form form, ref int y)
        {
            var ok = new Button { Text = AppResources.OKStr, DialogResult = DialogResult.OK, Location = new Point(156, y) };
            var cancel = new Button { Text = AppResources.CancelStr, DialogResult = DialogResult.Cancel, Location = new Point(238, y) };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            // Enter presses OK and Escape presses Cancel, which close ShowDialog with the matching
            // DialogResult.
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            // The height is the button row plus 34 pixels. For example, a plain InputDialog has y
            // = 66 and gets a client height of 100; adding the field options makes it 128.
            form.ClientSize = new Size(326, y + 34);
        }
        #endregion

        #region Validation and conversion
        /// <summary>The address in dotted form when it is a valid IPv4 address, otherwise empty.</summary>
        public static string IsValidIPAddress(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress)) return string.Empty;
            string[] parts = ipAddress.Trim().Split('.');
            if (parts.Length != 4 || !parts.All(p => byte.TryParse(p.Trim(), out _))) return string.Empty;
            return string.Join(".", parts.Select(p => byte.Parse(p.Trim()).ToString()));
        }

        /// <summary>True when the address belongs to this computer (loopback or one of its own).</summary>
        public static bool IsLocalIPAddress(string host)
        {
            try
            {
                // The host may be a name or an address. Any resolution error falls through to
                // false, so an unknown host counts as not local.
                IPAddress[] hostIps = Dns.GetHostAddresses(host);
                IPAddress[] localIps = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (IPAddress hostIp in hostIps)
                {
                    if (IPAddress.IsLoopback(hostIp)) return true;
                    // Besides loopback, the host is local when one of its addresses is among those
                    // that this computer's own name resolves to.
                    if (localIps.Contains(hostIp)) return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>A time of day as HH:mm or HH:mm:ss.</summary>
        public static bool IsValidTime(string time)
        {
            // The hour may be one or two digits from 0 to 23, with minutes and optional seconds
            // from 00 to 59; "7:05" passes, "24:00" and "7:5" do not.
            return !string.IsNullOrEmpty(time) &&
                   Regex.IsMatch(time.Trim(), @"^([01]?\d|2[0-3]):[0-5]\d(:[0-5]\d)?$");
        }

        public static int StrToIntDef(string value, int defaultValue) =>
            int.TryParse(value, out int result) ? result : defaultValue;

        /// <summary>
        /// A date "yyyy/MM/dd" and a time "HH:mm[:ss]" as a DateTime. A year before 1700 is a solar
        /// (Persian) date and is converted to the Gregorian calendar.
        /// </summary>
        public static DateTime StrToDateTime(string date, string time)
        {
            string[] d = date.Split('/', '-');
            // A null time means midnight, and missing minute or second parts are read as 0.
            string[] t = (time ?? "0:0:0").Split(':');
            int year = int.Parse(d[0]), month = int.Parse(d[1]), day = int.Parse(d[2]);
            int hour = t.Length > 0 ? int.Parse(t[0]) : 0, minute = t.Length > 1 ? int.Parse(t[1]) : 0, second = t.Length > 2 ? int.Parse(t[2]) : 0;
            // Years below 1700 are taken as solar years. For example, 1399/05/10 is converted
            // through PersianCalendar, while 2020/05/10 builds a Gregorian DateTime directly.
            if (year < 1700)
                return new PersianCalendar().ToDateTime(year, month, day, hour, minute, second, 0);
            return new DateTime(year, month, day, hour, minute, second);
        }

        /// <summary>
        /// The date and time as text in the application's date type (solar or Gregorian),
        /// "yyyy/MM/dd HH:mm[:ss]"; the flags choose whether the time and its seconds are shown.
        /// </summary>
        public static string FormatDateTime(DateTime dateTime, bool withTime = true, bool withSeconds = true)
        {
            string date;
            // Solar output is used when the date type is Solar, or when the UI is Persian and the
            // type is anything but Gregorian; otherwise the Gregorian date is printed with the
            // invariant culture.
            if (ApplicationDateType == DateType.Solar || IsPersianLanguage && ApplicationDateType != DateType.Gregorian)
            {
                var pc = new PersianCalendar();
                // The year is padded to four digits and the month and day to two, matching the
                // layout of the Gregorian branch.
                date = string.Format("{0:0000}/{1:00}/{2:00}", pc.GetYear(dateTime), pc.GetMonth(dateTime), pc.GetDayOfMonth(dateTime));
            }
            else
            {
                date = dateTime.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
            }
            if (!withTime) return date;
            // The time part is the same in both calendars; only the date part is converted.
            return date + " " + dateTime.ToString(withSeconds ? "HH:mm:ss" : "HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>The readable name of the user's type.</summary>
        public static string GetUserType(User user)
        {
            // A user type number that UserType does not define prints as the number itself,
            // because enum ToString does so.
            return user == null ? string.Empty : ((UserType)user.UserType).ToString();
        }
        #endregion

        #region Colours
        /// <summary>Applies the current colour scheme to a form (and a ribbon of its own, if given).</summary>
        public static void UpdateFormANDRibbonColorScheme(Form form, Ribbon ribbon)
        {
            bool black = ColorScheme == AppColorScheme.Black;
            // The form's background is set directly for each scheme: dark grey for Black, light
            // blue for Blue.
            if (form != null) form.BackColor = black ? Color.FromArgb(83, 83, 83) : Color.FromArgb(191, 219, 255);
            // Only ribbons drawn by RibbonProfessionalRenderer get the new colour table;
            // Invalidate makes them repaint with it.
            if (ribbon?.Renderer is RibbonProfessionalRenderer renderer)
            {
                renderer.ColorTable = black ? new RibbonProfesionalRendererColorTableBlack() : new RibbonProfesionalRendererColorTable();
                ribbon.Invalidate();
            }
        }
        #endregion

        #region Application progress (status bar)
        public static ToolStripStatusLabel ApplicationStatusLabel { get; set; }
        public static ToolStripProgressBar ApplicationWorkProgressBar { get; set; }

        /// <summary>Shows the work's text in the status bar and sets the progress bar for count steps.</summary>
        public static void BeginApplicationWork(string text, int count)
        {
            if (ApplicationStatusLabel != null) ApplicationStatusLabel.Text = text;
            if (ApplicationWorkProgressBar != null)
            {
                ApplicationWorkProgressBar.Minimum = 0;
                // The maximum is kept at 1 or more, so a zero or negative count still gives the
                // bar a usable range.
                ApplicationWorkProgressBar.Maximum = Math.Max(count, 1);
                ApplicationWorkProgressBar.Value = 0;
                ApplicationWorkProgressBar.Visible = true;
            }
            // Handles pending window messages so the label and bar repaint while the calling loop
            // keeps the UI thread busy.
            Application.DoEvents();
        }

        public static void DoApplicationProgress(int step)
        {
            if (ApplicationWorkProgressBar != null)
                ApplicationWorkProgressBar.Value = Math.Min(ApplicationWorkProgressBar.Maximum, ApplicationWorkProgressBar.Value + step);
            Application.DoEvents();
        }

        public static void EndApplicationWork()
        {
            // Restores the ready text and hides the bar, so the next BeginApplicationWork starts
            // from an empty bar.
            if (ApplicationStatusLabel != null) ApplicationStatusLabel.Text = AppResources.ReadyStr;
            if (ApplicationWorkProgressBar != null)
            {
                ApplicationWorkProgressBar.Value = 0;
                ApplicationWorkProgressBar.Visible = false;
            }
        }
        #endregion
    }
}
