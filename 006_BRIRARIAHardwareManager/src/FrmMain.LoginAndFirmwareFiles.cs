/*
 * Handles sign-in, first-run setup and loading firmware update files into the database.
 * DoCheckDataBaseConnectionAndLogin calls DoLogin, which shows the login dialog and trims the
 * ribbon to the signed-in user's rights. Only when login succeeds does it load settings, service
 * data, the service controller and the service combo, timing each step. In every case it then
 * fills the version label, applies the theme and starts an update check on a worker task.
 * PrepareForMonitoring opens its own connection and runs a series of Common setup calls on one
 * command. Each firmware loader scans a folder under the program's Update\Firmwares path and
 * builds an UpdateFirmwareItems from the first matching file; it replaces the platform's
 * HardwareUpdatePlatform rows with DeleteDeviceType followed by InsertFileIntoDatabase, and
 * deletes the source file only when both succeed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using BRIRARIA.HardwareManager.Properties;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using BRIRARIA.Utils.Service;
using Application = System.Windows.Forms.Application;
using System.Data.SqlTypes;
using File = System.IO.File;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IPAddress = System.Net.IPAddress;
using Ping = System.Net.NetworkInformation.Ping;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Settings = BRIRARIA.HardwareManager.Properties.Settings;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmMain : Form
    {
        #region PrepareForMonitoring, DoCheckDataBaseConnectionAndLogin
        
        /// <summary>
        /// Returns true only when the connection opens and every Common.Create* call returns
        /// without throwing. Any exception is logged with its inner message, if there is one, and
        /// the method returns false.
        /// </summary>
        private bool PrepareForMonitoring(string serverName, string loginUserName, string password, string databasesName,
            bool hasWindowsAuthentication)
        {
            bool hasWinkart1400Compatibility = false;
            // TryParse sets the out value to false when the setting text is null or doesn't parse,
            // so a missing or malformed setting means the compatibility mode is off.
            bool.TryParse(Settings.Default.HasWinkart1400Compatibility, out hasWinkart1400Compatibility);
            var connectionString = GetConnectionString(serverName, loginUserName, password, databasesName,
                hasWindowsAuthentication);
            try
            {
                using (var cnn = new SqlConnection(connectionString))
                {
                    cnn.Open();
                    var cmd = cnn.CreateCommand();
                    // One command object is shared by all the setup calls below, so this
                    // 300-second timeout applies to each of them instead of the 30-second
                    // SqlCommand default. The calls run in the order shown, on one open
                    // connection.
                    cmd.CommandTimeout = 300;
                    Common.CreateWinKartSectionList(cmd);
                    Common.CreateGetCards4Sending2Clocks(cmd, hasWinkart1400Compatibility, databasesName);
                    Common.CreateGetUserDataProcedure(cmd, hasWinkart1400Compatibility);
                    Common.CreateGetUserIoTypeProcedure(cmd, hasWinkart1400Compatibility);
                    Common.CreateWinkartWinServiceUserListTable(cmd);
                    Common.CreateGetWinServiceFilterMonitoring(cmd, hasWinkart1400Compatibility);
                    Common.CreateWinKartPersonnelImagesDatabase(cmd);
                    // Returning from inside the using block still disposes the connection before
                    // the caller sees true.
                    return true;
                }
            }
            catch(Exception exp)
            {
                AppUtils.Log($"PrepareForMonitoring()-> {exp.Message} , Inner exception : {exp.InnerException?.Message ?? "-"}");
            }
            return false;
        }

        /// <summary>
        /// If DoLogin returns false, it has already asked the application to exit and the setup
        /// block is skipped. The version label, theme and update check after that block still run.
        /// </summary>
        private void DoCheckDataBaseConnectionAndLogin()
        {
            if (DoLogin())
            {
                #region Initial Variable(Settings and cards Media status)

                // Each step is bracketed by OnMethodExecuting and OnMethodExecuted, so
                // ElapsedSerconds covers just that call. The timing line is logged only while
                // ActivateLog is on. The four steps run in this fixed order.
                LogExecutionTimeAttribute.OnMethodExecuting();
                LoadApplicationSettings();
                LogExecutionTimeAttribute.OnMethodExecuted();
                if (LogExecutionTimeAttribute.ActivateLog)
                {
                    Common.Log($"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}",
                        "FrmMainShown->LoadApplicationSettings()");
                }

                LogExecutionTimeAttribute.OnMethodExecuting();
                SetServiceListData();
                LogExecutionTimeAttribute.OnMethodExecuted();
                if (LogExecutionTimeAttribute.ActivateLog)
                {
                    Common.Log($"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}",
                        "FrmMainShown->SetServiceListData()");
                }

                LogExecutionTimeAttribute.OnMethodExecuting();
                InitializeServiceController();
                LogExecutionTimeAttribute.OnMethodExecuted();
                if (LogExecutionTimeAttribute.ActivateLog)
                {
                    Common.Log($"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}",
                        "FrmMainShown->InitializeServiceController()");
                }

                LogExecutionTimeAttribute.OnMethodExecuting();
                SetServiceListCombo();
                LogExecutionTimeAttribute.OnMethodExecuted();
                if (LogExecutionTimeAttribute.ActivateLog)
                {
                    Common.Log($"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}",
                        "FrmMainShown->SetServiceListCombo()");
                }

                // A user (FrmUsers' third type) starts on the service tab.
                if(DALUtils.ApplicationUserType == UserType.User)
                    ribbonMain.ActiveTab = ribbonTabService;
                #endregion
            }

            string releaseDate = string.Empty;
            // The culture test is a substring match on the English name, in lower case, so any
            // culture whose English name contains "persian" takes the Persian-calendar branch.
            if (Thread.CurrentThread.CurrentUICulture.EnglishName.ToLower().Contains("persian"))
            {
                // ReleaseDate is parsed with the invariant culture, so its stored format doesn't
                // depend on the machine's regional settings.
                var date = Convert.ToDateTime(LockServiceSettingsForm.ReleaseDate, CultureInfo.InvariantCulture);

                PersianCalendar pe = new PersianCalendar();

                // The date is rebuilt as year/month/day in the Persian calendar, zero-padded:
                // month 7 and day 3 become "07" and "03", and the year is padded to four digits.
                releaseDate = string.Format("{0}/{1}/{2}", pe.GetYear(date).ToString("0000"),
                    pe.GetMonth(date).ToString("00"), pe.GetDayOfMonth(date).ToString("00"));
            }
            else
            {
                // For other cultures, the stored release-date text is shown unchanged.
                releaseDate = LockServiceSettingsForm.ReleaseDate;
            }

            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
            var betaState = Convert.ToInt32(version.Split('.')[3]);
            // The 64-bit suffix is appended after betaState has been read, so it can't disturb the
            // split above.
            if (AppUtils.IsServiceX64)
                version += " (نسخه 64 بیت) ";
            // RecordCountStr ends the label text, and the count itself goes in RecordCountLabel,
            // which starts at "0".
            versionLabel.Text = $" {AppResources.VersionStr} {version} {(betaState > 0 ? $" - {AppResources.BetaStr} {betaState}" : string.Empty)} - {AppResources.ReleaseDate} : {releaseDate} - {AppResources.RecordCountStr}";
            RecordCountLabel.Text = "0";
            CustomerName.Visible = true;
            CustomerNameValue.Visible = true;
            // Calls the theme click handler directly with a null event argument. AppTheme 0
            // selects the blue scheme, and any other value selects the black one.
            RibbonBtnColorSchemeClick(Settings.Default.AppTheme == 0 ? ribbonBtnColorSchemeBlue : ribbonBtnColorSchemeBlack, null);
            _lastRunTime = DateTime.Now;
            // The update check runs on a thread-pool task that is not awaited, so the form carries
            // on without waiting for it.
            Task.Factory.StartNew(() => { CheckForUpdateExistance(); });
            // The entry into the system is recorded only when event logging is switched on.
            if (AppUtils.LoggingEvents)
            {
                AppUtils.RegisterLog(AppResources.EnterToSystemStr);
            }
        }

        #endregion

        #region CheckForChanginDeviceHardwareUpdatFile
        
        /// <summary>
        /// Removes every HardwareUpdatePlatform row for the platform. It returns true even when no
        /// row matched, because the affected-row count isn't checked. It returns false only when an
        /// exception occurs, and logs the exception under the tag ClearDeviceTypeTable.
        /// </summary>
        private bool DeleteDeviceType(string deviceType)
        {
            string query =
                "DELETE FROM HardwareUpdatePlatform Where DevicePlatform = @DevicePlatform";
            try
            {
                using (var cnn = new SqlConnection(AppUtils.ApplicationConnectionStr))
                {
                    using (SqlCommand cmd = new SqlCommand(query, cnn))
                    {
                        // The platform is bound as a VarChar parameter rather than joined into the
                        // SQL text.
                        cmd.Parameters.Add("@DevicePlatform", SqlDbType.VarChar).Value = deviceType;

                        cnn.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        cnn.Close();

                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                AppUtils.Log("ClearDeviceTypeTable() --> Error : \r\n " + exception.Message);
                return false;
            }
        }
        /// <summary>
        /// Inserts one row built from the item, with its timestamp taken from
        /// Common.GetServerDateTime rather than the local clock. Any exception is logged and
        /// returns false. The loaders run this only after DeleteDeviceType succeeds, so each load
        /// replaces the platform's earlier rows. If this insert fails after the delete, the loader
        /// keeps the source file on disk.
        /// </summary>
        private bool InsertFileIntoDatabase(UpdateFirmwareItems updateFirmwareItems)
        {
            string query =
                "INSERT INTO HardwareUpdatePlatform  (DevicePlatform,UpdateFileBytes,UpdateSign,PersisDateTimeUpdate,StartRangeOfSerial,EndRangeOfSerial,UpdateFileName,UpdateFileMd5) " +
                "VALUES (@DevicePlatform, @UpdateFileBytes, @UpdateSign, @PersisDateTimeUpdate,@StartRangeOfSerial,@EndRangeOfSerial,@UpdateFileName,@UpdateFileMd5)";
            try
            {
                using (var cnn = new SqlConnection(AppUtils.ApplicationConnectionStr))
                {
                    using (SqlCommand cmd = new SqlCommand(query, cnn))
                    {
                        cmd.Parameters.Add("@DevicePlatform", SqlDbType.VarChar).Value =
                            updateFirmwareItems.DevicePlatform;
                        cmd.Parameters.Add("@UpdateFileBytes", SqlDbType.VarBinary).Value =
                            updateFirmwareItems.UpdateFileBytes;
                        cmd.Parameters.Add("@UpdateSign", SqlDbType.VarChar).Value = updateFirmwareItems.UpdateSign;
                        // Faces and EClocks pass -1 for both range bounds, and GetRangeSerial also
                        // returns -1 for an unknown device type.
                        cmd.Parameters.Add("@StartRangeOfSerial", SqlDbType.BigInt).Value =
                            updateFirmwareItems.StartRangeOfSerial;
                        cmd.Parameters.Add("@EndRangeOfSerial", SqlDbType.BigInt).Value =
                            updateFirmwareItems.EndRangeOfSerial;
                        cmd.Parameters.Add("@PersisDateTimeUpdate", SqlDbType.DateTime).Value =
                            Common.GetServerDateTime();
                        // The Elite and Shine loaders set no file name or MD5: they are stored as the
                        // columns' default '' (a null value is a parameter not supplied).
                        cmd.Parameters.Add("@UpdateFileName", SqlDbType.VarChar).Value =
                            updateFirmwareItems.UpdateFileName ?? string.Empty;
                        cmd.Parameters.Add("@UpdateFileMd5", SqlDbType.VarChar).Value = updateFirmwareItems.UpdateFileMd5 ?? string.Empty;
                        cnn.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        cnn.Close();

                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                AppUtils.Log("InsertFileIntoDatabase() --> Error : \r\n " + exception.Message);
                return false;
            }
        }
        /// <summary>
        /// Takes a .bin file from StEliteFirmwares\&lt;deviceType&gt;. The directory lookup sits
        /// outside the try, so a missing folder throws to the caller instead of returning false. An
        /// empty folder returns false.
        /// </summary>
        private bool CheckForChangingDeviceHardwareUpdateFile_Elite(string deviceType)
        {
            var updateFileDir = AppUtils.GetExePath(true).SlashAtTheEnd("\\") + "Update\\Firmwares\\StEliteFirmwares\\" + deviceType;
            var files = Directory.GetFiles(updateFileDir, "*.bin", SearchOption.TopDirectoryOnly);
            if (files.Length == 0)
                return false;
            // When several .bin files are present, the one used depends on the order GetFiles
            // returns them in, which isn't guaranteed to be sorted.
            var fileName = Path.GetFileName(files.FirstOrDefault());
            var path = Path.Combine(updateFileDir, fileName);
            if (File.Exists(path))
            {
                try
                {
                    // The name is split on the case-sensitive text "USER", and the piece after the
                    // first occurrence is passed to GetNumericChars. For "AB_USER_105.bin" the
                    // pieces are "AB_" and "_105.bin". A name without "USER", or one that starts
                    // with it, gives a single piece, so index 1 throws; the exception is caught
                    // and logged, and the method returns false.
                    long updateSign = Common.GetNumericChars(fileName.Split(new[] { "USER" }, StringSplitOptions.RemoveEmptyEntries)[1].Trim());
                    var fileBytes = File.ReadAllBytes(path);
                    UpdateFirmwareItems updateFirmwareItems = new UpdateFirmwareItems
                    {
                        DevicePlatform = deviceType,
                        UpdateFileBytes = fileBytes,
                        UpdateSign = updateSign.ToString(),
                        StartRangeOfSerial = GetRangeSerial(deviceType, "Start"),
                        EndRangeOfSerial = GetRangeSerial(deviceType, "End")
                    };
                    // The && short-circuits, so the insert runs only after the delete succeeds.
                    // The file is removed from disk only when both succeed.
                    if (DeleteDeviceType(deviceType) && InsertFileIntoDatabase(updateFirmwareItems))
                    {
                        File.Delete(path);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    AppUtils.Log("CheckForChangingDeviceHardwareUpdateFile_Elite(" + deviceType + ") --> Error : \r\n " + ex.ToString());
                }
            }
            return false;
        }
        /// <summary>
        /// Maps a device type, compared case-insensitively, and a position to fixed serial bounds.
        /// Only "start", in any case, selects the first value; any other position text gives the
        /// end value. For example, ("ls1", "Start") gives 131100000, and ("LS1", "End") gives
        /// 131199999. An unlisted type gives -1 for both positions.
        /// </summary>
        private long GetRangeSerial(string deviceType, string position)
        {
            switch (deviceType.ToUpper())
            {
                case "LS1":
                    return position.ToUpper().Equals("START") ? 131100000 : 131199999;
                case "LS2":
                    return position.ToUpper().Equals("START") ? 132100001 : 132199999;
                case "LF1":
                    return position.ToUpper().Equals("START") ? 133100001 : 133199999;
                case "LF2":
                    return position.ToUpper().Equals("START") ? 134100001 : 134199999;
                case "H1":
                    return position.ToUpper().Equals("START") ? 135100001 : 135199999;
                case "H2":
                    return position.ToUpper().Equals("START") ? 136100001 : 136199999;
                case "S1":
                    return position.ToUpper().Equals("START") ? 125100000 : 125999999;
                case "S2":
                    return position.ToUpper().Equals("START") ? 126100000 : 126999999;
                case "F1":
                    return position.ToUpper().Equals("START") ? 127100000 : 127999999;
                case "F2":
                    return position.ToUpper().Equals("START") ? 128100000 : 128999999;
                case "SHINE":
                    // The Shine loader passes "Shine", which matches here because the switch
                    // compares upper-case text.
                    return position.ToUpper().Equals("START") ? 112100000 : 114199999;
                default:
                    return -1;
            }
        }
        /// <summary>
        /// Works like the Elite loader, but uses one fixed folder and the platform name "Shine".
        /// Its update sign comes from the underscore-separated file name instead of a "USER"
        /// marker.
        /// </summary>
        private bool CheckForChangingDeviceHardwareUpdateFile_Shine()
        {
            var updateFileDir = AppUtils.GetExePath(true).SlashAtTheEnd("\\") + "Update\\Firmwares\\StShineFirmwares";
            var files = Directory.GetFiles(updateFileDir, "*.bin", SearchOption.TopDirectoryOnly);
            if (files.Length == 0)
                return false;
            var fileName = Path.GetFileName(files.FirstOrDefault());
            var path = Path.Combine(updateFileDir, fileName);
            if (File.Exists(path))
            {
                string platform = "Shine";
                try
                {
                    // RemoveEmptyEntries makes doubled underscores collapse, so "a__b_c_12.bin"
                    // still splits into four parts. The fourth part, "12.bin" here, is passed to
                    // GetNumericChars.
                    var spilitedName = fileName.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                    // A name that doesn't split into exactly four parts returns false without
                    // writing anything to the log.
                    if (spilitedName.Length != 4)
                        return false;
                    long updateSign = Common.GetNumericChars(spilitedName[3].Trim());
                    var fileBytes = File.ReadAllBytes(path);
                    UpdateFirmwareItems updateFirmwareItems = new UpdateFirmwareItems
                    {
                        DevicePlatform = platform,
                        UpdateFileBytes = fileBytes,
                        UpdateSign = updateSign.ToString(),
                        StartRangeOfSerial = GetRangeSerial(platform, "Start"),
                        EndRangeOfSerial = GetRangeSerial(platform, "End")
                    };
                    if (DeleteDeviceType(platform) && InsertFileIntoDatabase(updateFirmwareItems))
                    {
                        File.Delete(path);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    AppUtils.Log("CheckForChangingDeviceHardwareUpdateFile_Elite(" + platform + ") --> Error : \r\n " + ex.ToString());
                }
            }
            return false;
        }
        /// <summary>
        /// Looks for exactly one folder named "&lt;platform&gt;_*" directly under Update\Firmwares;
        /// zero folders or several return false. Inside that folder it looks for fileName, which
        /// defaults to mtdblock.tgz. Only the file is deleted on success, so later calls still find
        /// the folder but no file, and they return false.
        /// </summary>
        private bool CheckForChangingDeviceHardwareUpdateFile_Faces(string platform, string fileName = "mtdblock.tgz")
        {
            var updateFileDir = AppUtils.GetExePath(true).SlashAtTheEnd("\\") + "Update\\Firmwares\\";
            string[] folders = Directory.GetDirectories(updateFileDir, $"{platform}_*", SearchOption.TopDirectoryOnly);
            if (folders.Length != 1)
                return false;
            var files = Directory.GetFiles(folders[0], fileName, SearchOption.TopDirectoryOnly);
            if (files.Length == 0)
                return false;
            var path = files[0];
            if (File.Exists(path))
            {
                // GetFileName applied to the directory path gives the folder's own name, for
                // example "X_7" for ...\Firmwares\X_7.
                var directory = Path.GetFileName(Path.GetDirectoryName(path));
                try
                {
                    // The folder name must split into exactly two parts. "X_7" gives the sign "7",
                    // kept as text and not passed through GetNumericChars. A platform or suffix
                    // that contains another underscore makes more parts, and the method returns
                    // false.
                    var spilitedName = directory.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                    if (spilitedName.Length != 2)
                        return false;
                    var fileBytes = File.ReadAllBytes(path);
                    UpdateFirmwareItems updateFirmwareItems = new UpdateFirmwareItems
                    {
                        DevicePlatform = platform,
                        UpdateFileBytes = fileBytes,
                        UpdateSign = spilitedName[1],
                        StartRangeOfSerial = -1,
                        EndRangeOfSerial = -1
                    };
                    if (DeleteDeviceType(platform) && InsertFileIntoDatabase(updateFirmwareItems))
                    {
                        File.Delete(path);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    AppUtils.Log("CheckForChangingDeviceHardwareUpdateFile_Elite(" + platform + ") --> Error : \r\n " + ex.ToString());
                }
            }
            return false;
        }
        /// <summary>
        /// Creates the EClocks\&lt;platform&gt; folder when it is missing, so the GetFiles calls
        /// can't fail on a missing path. The .zip matches are listed before the .pkg ones, and the
        /// first entry in the combined list is the file used.
        /// </summary>
        private bool CheckForChangingDeviceHardwareUpdateFile_EClocks(string platform)
        {
            var updateFileDir = AppUtils.GetExePath(true).SlashAtTheEnd("\\") + "Update\\Firmwares\\EClocks\\" + platform + "\\";
            if (!Directory.Exists(updateFileDir))
            { Directory.CreateDirectory(updateFileDir); }

            var files = Directory.GetFiles(updateFileDir, "*.zip", SearchOption.TopDirectoryOnly)
                                 .Concat(Directory.GetFiles(updateFileDir, "*.pkg", SearchOption.TopDirectoryOnly))
                                 .ToArray();

            if (files.Length == 0)
                return false;

            var md5FileName = string.Empty;
            var md5Path = files[0] + ".md5";
            if (File.Exists(md5Path))
                md5FileName = File.ReadAllText(files[0] + ".md5").Replace("\r", string.Empty).Replace("\n", string.Empty);

            // A missing or empty .md5 file is logged and stops the load before the firmware file
            // is read.
            if (string.IsNullOrEmpty(md5FileName))
            {
                AppUtils.Log($"CheckForChangingDeviceHardwareUpdateFile_EClocks Md5 file not found...");
                return false;
            }

            //SIUV2_UserApp_v4.1_20220315_Unsecure_Release.zip
            var fileName = Path.GetFileName(files[0]);
            var version = string.Empty;
            try
            {
                // The file name must contain the platform name, compared case-insensitively;
                // otherwise the method returns false without logging.
                if (fileName.ToLower().Contains(platform.ToLower()))
                {
                    // The version needs "_" or "-" on both sides of "v<digits>.<digits>".
                    // "SIUV2_UserApp_v4.1_..." matches and yields "4.1". "_v4.1.zip" and
                    // "_v4.1.2_" don't match, because "." follows the captured number, so the
                    // method returns false.
                    Regex regex = new Regex(@"[_-]v(\d+\.\d+)[_-]", RegexOptions.IgnoreCase);
                    Match match = regex.Match(fileName);
                    if (match.Success)
                    {
                        version = match.Groups[1].Value; // "4.1"
                    }
                    if (string.IsNullOrEmpty(version))
                        return false;

                    var fileBytes = File.ReadAllBytes(files[0]);
                    UpdateFirmwareItems updateFirmwareItems = new UpdateFirmwareItems
                    {
                        DevicePlatform = "EClock_" + platform,
                        UpdateFileBytes = fileBytes,
                        UpdateSign = Common.GetNumericChars(version).ToString(),
                        StartRangeOfSerial = -1,
                        EndRangeOfSerial = -1,
                        UpdateFileName = fileName,
                        UpdateFileMd5 = md5FileName
                    };
                    var deviceType = "EClock_" + platform;
                    if (DeleteDeviceType(deviceType) && InsertFileIntoDatabase(updateFirmwareItems))
                    {
                        // On success, both the firmware file and its .md5 companion are removed.
                        File.Delete(files[0]);
                        File.Delete(md5Path);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("CheckForChangingDeviceHardwareUpdateFile_EClocks(" + platform + ") --> Error : \r\n " + ex.ToString());
            }
            return false;
        }

        #endregion

        #region Login
        /// <summary>
        /// Returns true as soon as DnsHelper.IsServer accepts the IpAddress of any entry in
        /// _dbServicesList, and stops checking at that entry. A null or empty list gives false.
        /// </summary>
        private bool IsServer()
        {
            if (_dbServicesList == null || _dbServicesList.Count == 0)
                return false;
            bool flag = false;
            foreach (var service in _dbServicesList)
            {
                if (DnsHelper.IsServer(service.IpAddress))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// Shows the login dialog over _brirariaDb. Any result other than OK asks the application
        /// to exit and returns false. After a successful login, the ribbon is trimmed to the user's
        /// rights and true is returned.
        /// </summary>
        private bool DoLogin()
        {
            FrmLogin frmLogin = new FrmLogin(_brirariaDb);
            frmLogin.BringToFront();
            if (frmLogin.ShowDialog() != DialogResult.OK)
            {
                Application.Exit();
                return false;
            }

            ribbonBtnShowIO.Enabled = true;
            RemovePanelButton();
            _frmSystem?.UpdateUserData();

            // These export buttons and the service tab's export panel are removed for every user
            // type, before any permission check.
            ribbonTabService.Panels.Remove(ribbonPanelExport);
            ribbonPanelExport1.Items.Remove(ribbonBtnExportToApplication1);
            // When the AutomaticAdjustDateTime setting is true the clocks are used; otherwise the
            // server is used.
            SetAutoAdjustDateTimeState(Settings.Default.AutomaticAdjustDateTime ? AutomaticAdjustDateTime.UseClocks : AutomaticAdjustDateTime.UseServer);

            ribbonPanelExport.Items.Remove(ribbonBtnExportToApplication);
            ribbonPanelExport.Items.Remove(ribbonBtnExportToApplication1);
            // Each right is checked as a single power-of-two code: those FrmUsers offers a service
            // manager, who loses only the buttons tied to a code it lacks. The administrator keeps all.
            if (DALUtils.ApplicationUserType == UserType.ServiceManager)
            {
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 1 }))
                {
                    ribbonPanelUsers.Items.Remove(ribbonBtnSystemUsers);
                }
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 128 }))
                {
                    ribbonPanelService.Items.Remove(ribbonBtnStartService);
                    ribbonPanelService.Items.Remove(ribbonBtnStopService);
                }
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 2 }))
                {
                    ribbonPanelSettings.Items.Remove(ribbonBtnSettings);
                }
                // Code 4 removes the whole hardware tab, the disable-hardware button and both
                // auto-adjust entries under the set-date-time menu.
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 4 }))
                {
                    ribbonMain.Tabs.Remove(ribbonTabHardware);
                    ribbonPanelHardwareSetting.Items.Remove(ribbonBtnDisableHardware);
                    ribbonBtnSetDateTime.DropDownItems.Remove(ribbonBtnAutoAdjustDateTimeUseServer);
                    ribbonBtnSetDateTime.DropDownItems.Remove(ribbonBtnAutoAdjustDateTimeUseClocks);

                }
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 8 }))
                {
                    ribbonBtnSetDateTime.DropDownItems.Remove(ribbonBtnSetHDateTime);
                    ribbonBtnSetDateTime.DropDownItems.Remove(ribbonBtnSetAllHardwaresDateTime);
                }
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 16 }))
                {
                    ribbonPanelExport.Items.Remove(ribbonBtnExportToDataBase);
                    ribbonPanelExport1.Items.Remove(ribbonBtnExportToDataBase1);
                }
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 32 }))
                {
                    ribbonPanelExport.Items.Remove(ribbonBtnWinKart);
                    ribbonPanelExport1.Items.Remove(ribbonBtnWinKart1);
                }
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 4096 }))
                {
                    ribbonPanelExport.Items.Remove(ribbonBtnEtsTimeAttendance);
                    ribbonPanelExport1.Items.Remove(ribbonBtnEtsTimeAttendance1);
                }
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 64 }))
                {
                    ribbonPanelExport.Items.Remove(ribbonBtnExportToApplication);
                    ribbonPanelExport1.Items.Remove(ribbonBtnExportToApplication1);
                }
                // This test checks ribbonPanelExport but removes ribbonPanelExport1 from the
                // system tab. It does so once the export panel has nothing left after the removals
                // above.
                if (ribbonPanelExport.Items.Count == 0)
                {
                    ribbonTabSystem.Panels.Remove(ribbonPanelExport1);
                }
            }
            else if (DALUtils.ApplicationUserType == UserType.User)
            {
                // A user keeps the disable-hardware button only with code 256, and the
                // new-hardware button only with code 512. Every item listed after this is removed
                // whatever the user's rights.
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 256 }))
                {
                    ribbonPanelHardwareSetting.Items.Remove(ribbonBtnDisableHardware);
                }
                if (!User.HasServicePermission(DALUtils.ApplicationUserServicePerms, new[] { 512 }))
                {
                    ribbonPanelHardwareSetting.Items.Remove(ribbonBtnNewHardware);
                }
                ribbonPanelUsers.Items.Remove(ribbonBtnSystemUsers);
                ribbonPanelSettings.Items.Remove(ribbonBtnSettings);
                ribbonPanelService.Items.Remove(ribbonBtnStartService);
                ribbonPanelService.Items.Remove(ribbonBtnStopService);
                ribbonTabService.Panels.Remove(ribbonPanelExport);
                ribbonTabSystem.Panels.Remove(ribbonPanelExport1);
                ribbonBtnSetDateTime.DropDownItems.Remove(ribbonBtnSetHDateTime);
                ribbonBtnSetDateTime.DropDownItems.Remove(ribbonBtnSetAllHardwaresDateTime);
                ribbonPanelOperation.Items.Remove(ribbonBtnWIISP);
                ribbonPanelOperation.Items.Remove(ribbonBtnExportApps);
                ribbonPanelOperation.Items.Remove(ribbonBtnLog);
                ribbonPanelOperation.Items.Remove(ribbonBtnViewError);
                ribbonPanelOperation.Items.Remove(ribbonBtnValidCardList);
                ribbonPanelOperation.Items.Remove(ribbonBtnShowHardwareUpdateStatus);
                ribbonPanelOperation.Items.Remove(ribbonBtnShowEvents);
            }

            // Only the SuperAdmin type leaves the firmware update setting enabled; every other
            // type, the administrator included, sees it disabled.
            HardwareFirmwareUpdateSetting.Enabled = DALUtils.ApplicationUserType == UserType.SuperAdmin;
            return true;
        }
        #endregion
        /// <summary>
        /// The clocks auto-adjust entry is removed for every user type, and the server entry is
        /// kept only for SuperAdmin. DoLogin calls this before its permission checks, and the
        /// code-4 branch may remove the same entries again.
        /// </summary>
        private void RemovePanelButton()
        {
            if(DALUtils.ApplicationUserType != UserType.SuperAdmin)
                ribbonBtnSetDateTime.DropDownItems.Remove(ribbonBtnAutoAdjustDateTimeUseServer);
            ribbonBtnSetDateTime.DropDownItems.Remove(ribbonBtnAutoAdjustDateTimeUseClocks);
        }
    }
}
