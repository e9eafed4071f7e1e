/*
 * Keeps the manager current: two polling loops run until _isClosing is set, one for the
 * application update and one for ST Elite firmware settings. When auto update is active,
 * DownloadUpdates fetches UpdateVersion.txt into _remoteFileVersionStr and then the Manager and
 * Service zips in the background; ClientOnDownloadFileCompleted stores each zip's bytes and the
 * version in the first Settings row. UpdateDownloadedWinService reads that row back, extracts the
 * manager zip under Update\Manager_Extracted and, after a prompt, grants permission or starts the
 * external updater. Downloads run one at a time, coordinated through _IsInDownloadProcess and
 * _currentFileName, and _lastRunTime paces the next check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BRIRARIA.Utils;
using BRIRARIA.DataAccessLayer;
using BRIRARIA.DataAccessLayer.Hardware;
using static BRIRARIA.Utils.Common;
using BRIRARIA.HardwareManager.Properties;
using Ionic.Zip;
using Settings = BRIRARIA.HardwareManager.Properties.Settings;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Looks up the first service that has an IP address and matches GetBriefServiceName, then
        /// copies its port, alias, push-data flag and active state into form fields and the Common
        /// statics. When the match has an empty name, selectedServicePort and all of those values
        /// keep their previous contents.
        /// </summary>
        private void SetServiceItems(ref int selectedServicePort)
        {
            string serviceName = GetBriefServiceName();
            ServiceItems selectedService =
                _dbServicesList.Where(n => n.IpAddress != null).ToList()
                    .FirstOrDefault(n => n.ServiceName.Equals(serviceName));
            if (!string.IsNullOrEmpty(selectedService.ServiceName))
            {
                selectedServicePort = selectedService.Port;
                _selectedServiceAlias = selectedService.AliasName.Trim();
                _selectedClockPushData = selectedService.ClockPushData.Trim();
                _selectedServiceIsActive = selectedService.IsActive;
                Common.ServiceId = selectedService.Id;
                Common.ServicePort = selectedServicePort;
                Common.ServiceIp = selectedService.IpAddress;
            }
        }

        /// <summary>
        /// Strips the fixed "BRIRARIAHardware" prefix, so "BRIRARIAHardwareXYZ" gives "XYZ". A name
        /// no longer than the prefix is returned as it is, and an empty or null name gives
        /// "WinService". The length test uses the trimmed name, but the substring is cut from the
        /// untrimmed one.
        /// </summary>
        private string GetBriefServiceName()
        {
            string serviceName = _selectedServiceName;
            if (string.IsNullOrEmpty(_selectedServiceName))
                serviceName = "WinService";
            else if (_selectedServiceName.Trim().Length > "BRIRARIAHardware".Length)
                serviceName = _selectedServiceName.Substring("BRIRARIAHardware".Length);
            return serviceName;
        }

        /// <summary>
        /// Applies the configured language to this worker thread's UI culture so resource strings
        /// in prompts are localized. An unknown or missing culture name makes the CultureInfo
        /// constructor throw; the catch then falls back to the thread's formatting culture.
        /// </summary>
        private void SetCultureInfo()
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.Language);
            }
            catch (Exception)
            {

                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }

        }

        /// <summary>
        /// Runs only when the record-count label is non-zero and differs from the count stored at
        /// the last successful setting. When the guard fails, nothing runs and isForFirstTime stays
        /// true, so the caller keeps polling every 10 seconds.
        /// </summary>
        private void CheckForEliteFirmwareUpdateSetting(ref bool isForFirstTime)
        {
            if (!RecordCountLabel.Text.Equals("0") && _serviceLastRecordCount != Convert.ToInt32(RecordCountLabel.Text))
                try
                {
                    bool settingNotCompleated;
                    // A null list from the service form, or no service form at all, skips the
                    // whole scan but still reaches the finally block.
                    var stEliteHardwareIdsList = _frmService?.GetStEliteHardwareIdsList;
                    if (stEliteHardwareIdsList != null)
                    {
                        int hardwareId = 0;
                        string hardwareFirmwareVersion = string.Empty;
                        string hardwareSerialNumber = string.Empty;
                        string hardwareTypeName = string.Empty;
                        bool versionFilesFound = true;
                        // For each device, the first four characters of its serial pick the
                        // HardwareUpdateTypes row that supplies both the type name and the
                        // firmware folder name.
                        foreach (var objValue in stEliteHardwareIdsList)
                        {
                            hardwareId = GetHardwareId(objValue);
                            hardwareSerialNumber = GethardwareSerialNumber(objValue);
                            hardwareFirmwareVersion = GetHardwareFirmwareVersion(objValue);
                            hardwareTypeName = _brirariaDb.HardwareUpdateTypes
                                .Where(n => n.SerialStartWith.Equals(hardwareSerialNumber.Substring(0, 4)))
                                .FirstOrDefault()?.HardwareTypesName;
                            string folderName = _brirariaDb.HardwareUpdateTypes
                                .Where(n => n.SerialStartWith.Equals(hardwareSerialNumber.Substring(0, 4)))
                                .FirstOrDefault()?.FolderName;
                            // The newest .bin by last write time in
                            // Update\StEliteFirmwares\<folder> is taken as the latest firmware. A
                            // null folder name makes the path point at the StEliteFirmwares folder
                            // itself.
                            FileInfo latestBinFile =
                                new DirectoryInfo(
                                    $"{AppUtils.GetExePath(true).SlashAtTheEnd("\\")}{@"Update\StEliteFirmwares\" + folderName}")
                                    .GetFiles("*.bin")
                                    .OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
                            // An empty folder ends the whole scan, not just this device; the
                            // finally block still records the run time.
                            if (latestBinFile == null)
                                return;
                            // Both versions are compared as integers, so a device on 12 with a
                            // newest file of 15 qualifies, while a device already on 15 or higher
                            // is skipped.
                            int latestHardwareVersion = GetStEliteFirmwareVersion(latestBinFile.FullName);
                            if (Convert.ToInt32(hardwareFirmwareVersion) < Convert.ToInt32(latestHardwareVersion))
                            {
                                bool haveSetting = HasSettingForUpdateFirmware(hardwareId, latestHardwareVersion, ref versionFilesFound, out settingNotCompleated);
                                // When the out flag from HasSettingForUpdateFirmware comes back
                                // false, the scan stops for every remaining device and the caller
                                // switches to its 5-minute cadence.
                                if (!settingNotCompleated)
                                {
                                    isForFirstTime = false;
                                    break;
                                }
                                if (haveSetting)
                                {
                                    isForFirstTime = false;
                                    // Remembering the label value here keeps the guard at the top
                                    // from running another scan until the record count changes
                                    // again.
                                    _serviceLastRecordCount = Convert.ToInt32(RecordCountLabel.Text);
                                    var hardwareUpdateSettings = _brirariaDb.HardwareUpdateSettings.Where(n => n.HardwareTypesName.Equals(hardwareTypeName)).FirstOrDefault();
                                    if (hardwareUpdateSettings != null)
                                    {
                                        // A device gets at most one detail row per setting. If a
                                        // row already exists, neither the row nor
                                        // HardwareSelectedCount changes, so repeated scans don't
                                        // inflate the count.
                                        if (_brirariaDb.HardwareUpdateSetting_Details.Where(n => n.HardwareUpdateSetting_Id==hardwareUpdateSettings.Id &&  n.HardwareId == hardwareId).FirstOrDefault() == null)
                                        {
                                            hardwareUpdateSettings.HardwareSelectedCount += 1;
                                            var hardwareUpdateSetting_Detail = new HardwareUpdateSetting_Detail
                                            {
                                                HardwareId = hardwareId,
                                                HardwareUpdateSetting_Id = hardwareUpdateSettings.Id
                                            };
                                            // Up to three insert attempts are made, 50 ms apart.
                                            // The first SubmitChanges also saves the incremented
                                            // HardwareSelectedCount on the tracked setting row.
                                            for (int i = 0; i < 3; i++)
                                            {
                                                try
                                                {
                                                    _brirariaDb.HardwareUpdateSetting_Details.InsertOnSubmit(hardwareUpdateSetting_Detail);
                                                    _brirariaDb.SubmitChanges();
                                                    break;
                                                }
                                                catch (Exception)
                                                {
                                                    Thread.Sleep(50);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A device type with no setting yet gets one that
                                        // schedules the update window from 23:00 to 23:59 and
                                        // embeds the firmware file's name and bytes. Its selected
                                        // count starts at 1 for this device.
                                        var hardwareUpdateSetting = new HardwareUpdateSetting
                                        {
                                            HardwareId = hardwareId,
                                            HardwareSelectedCount = 1,
                                            HardwareTypesName = hardwareTypeName,
                                            LastFirmwareVersion = latestHardwareVersion,
                                            Status = true,
                                            UpdateStartTime = "23:00",
                                            UpdateEndTime = "23:59",
                                            UpdateFileName = Path.GetFileName(latestBinFile.FullName),
                                            UpdateFileBytes = GetUpdateFileBytes(latestBinFile.FullName),
                                        };
                                        for (int i = 0; i < 3; i++)
                                        {
                                            try
                                            {
                                                _brirariaDb.HardwareUpdateSettings.InsertOnSubmit(hardwareUpdateSetting);
                                                _brirariaDb.SubmitChanges();
                                                break;
                                            }
                                            catch (Exception)
                                            {
                                                Thread.Sleep(50);
                                            }
                                        }
                                        // The detail row takes its foreign key from
                                        // hardwareUpdateSetting.Id after the submit loop above, so
                                        // it must be built only after that loop.
                                        HardwareUpdateSetting_Detail hardwareUpdateSetting_Detail = new HardwareUpdateSetting_Detail
                                        {
                                            HardwareId = hardwareId,
                                            HardwareUpdateSetting_Id = hardwareUpdateSetting.Id
                                        };
                                        for (int i = 0; i < 3; i++)
                                        {
                                            try
                                            {
                                                _brirariaDb.HardwareUpdateSetting_Details.InsertOnSubmit(hardwareUpdateSetting_Detail);
                                                _brirariaDb.SubmitChanges();
                                                break;
                                            }
                                            catch (Exception)
                                            {
                                                Thread.Sleep(50);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The return sits inside the try so that the finally block stamps the run time
                    // on every path through the scan.
                    return;
                }
                catch (Exception ex)
                {
                    AppUtils.Log("CheckForEliteFirmwareUpdateSetting()-> Error : " + ex.Message + " \r\n");
                }
                finally
                {
                    // Stamps the time even when the scan failed or returned early, so
                    // CheckForStEliteFirmwareUpdate waits a full
                    // AutoUpdateIntervalMillisecondsStElite before the next run.
                    _lastRunTimeForStEliteFirmwareUpdate = DateTime.Now;
                }
        }

        /// <summary>
        /// Background loop for application updates. It checks every 10 seconds, runs once
        /// immediately unless an update setting is in progress, and after that runs only when
        /// AutoUpdateIntervalMilliseconds have passed since _lastRunTime. An exception ends the
        /// loop for good after it is logged.
        /// </summary>
        private void CheckForUpdateExistance()
        {
            try
            {
                SetCultureInfo();
                bool isForFirstTime = true;
                while (!_isClosing)
                {
                    var timeDifference = DateTime.Now.Subtract(_lastRunTime);
                    if ((!_updateSettingInProgress && isForFirstTime) || timeDifference.TotalMilliseconds >= AutoUpdateIntervalMilliseconds)
                    {
                        DownloadWinServiceUpdates();
                        isForFirstTime = false;
                    }
                    Thread.Sleep(10000);
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("CheckForUpdateExistance() -> error : " + ex.Message);
            }
        }

        /// <summary>
        /// Background loop for firmware settings. It polls every 10 seconds until
        /// CheckForEliteFirmwareUpdateSetting clears isForFirstTime, and every 300000 ms (5
        /// minutes) after that. Each run also needs the interval since
        /// _lastRunTimeForStEliteFirmwareUpdate to have passed, unless it is still the first pass.
        /// </summary>
        private void CheckForStEliteFirmwareUpdate()
        {
            SetCultureInfo();
            bool isForFirstTime = true;
            while (!_isClosing)
            {
                var timeDifference = DateTime.Now.Subtract(_lastRunTimeForStEliteFirmwareUpdate);
                if (isForFirstTime || timeDifference.TotalMilliseconds >= AutoUpdateIntervalMillisecondsStElite)
                {
                    CheckForEliteFirmwareUpdateSetting(ref isForFirstTime);
                }

                Thread.Sleep(isForFirstTime ? 10000 : 300000);
            }
        }

        /// <summary>
        /// Returns true once a version file has been read or a zip download has been started. A
        /// non-empty message means only that the HEAD check failed without a timeout; exceptions
        /// and timeouts give false with an empty message.
        /// </summary>
        bool DownloadUpdates(string fileName, out string message)
        {
            message = string.Empty;
            // Waiting first matters because the completion handler reads _currentFileName;
            // starting a new download early would change which file the previous one is saved and
            // stored as.
            WaitUntilDownloadComplete();
            if (_isClosing) return false;
            try
            {
                using (WebClient client = new WebClient())
                {
                    _IsInDownloadProcess = true;
                    _currentFileName = fileName;
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
                    client.Credentials = CredentialCache.DefaultCredentials;
                    client.UseDefaultCredentials = true;
                    bool pathNotExists = false;
                    string fullPath = AutoUpdateFullPath + fileName;
                    // The version file is read synchronously and parsed into _remoteFileVersionStr
                    // with CR, LF and spaces removed. Any other file is downloaded in the
                    // background.
                    if (new FileInfo(fileName).Extension.Equals(".txt"))
                    {
                        if (!FileExistInUrl(fullPath, out pathNotExists))
                        {
                            if (!pathNotExists)
                                message = $"{fileName} not found in {AutoUpdateFullPath}";
                            _IsInDownloadProcess = false;
                            return false;
                        }
                        string versionString = client.DownloadString(fullPath);
                        versionString = CommonStatic.VersionFormat(versionString.ToString()).ToString();
                        if (!string.IsNullOrEmpty(versionString))
                            _remoteFileVersionStr = versionString.TrimAll(new List<string>() { "\r", "\n", " " }, false);

                        _IsInDownloadProcess = false;
                    }
                    else
                    {
                        pathNotExists = false;
                        // The zip is saved as Update\<fileName> next to the executable;
                        // ClientOnDownloadFileCompleted rebuilds that same path from
                        // _currentFileName.
                        string localFullPath = AppUtils.GetExePath(true) + "Update\\" + fileName;
                        if (!FileExistInUrl(fullPath, out pathNotExists))
                        {
                            if (!pathNotExists)
                                message = $"{fileName} not found in {AutoUpdateFullPath}";
                            return false;
                        }
                        client.DownloadFileCompleted += ClientOnDownloadFileCompleted;
                        // Returns right away; _IsInDownloadProcess stays true until the completion
                        // handler clears it, which is what makes the next
                        // WaitUntilDownloadComplete block.
                        client.DownloadFileAsync(new Uri(fullPath), localFullPath);
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                string error = exception.Message;
            }
            return false;
        }

        /// <summary>
        /// Probes the URL with a HEAD request that has a 2-second timeout. True means any
        /// successful response; an HTTP error status throws and gives false. The out flag is set
        /// only when the exception message reports a timeout.
        /// </summary>
        private bool FileExistInUrl(string url, out bool pathNotExists)
        {
            pathNotExists = false;
            var request = WebRequest.Create(url);
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
            request.Credentials = CredentialCache.DefaultCredentials;
            request.UseDefaultCredentials = true;
            request.Timeout = 2000;
            request.Method = "HEAD";
            HttpWebResponse response = null;
            bool result = false;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
                result = true;
            }
            catch (WebException ex)
            {
                // The timeout is detected by its English exception text, so under another UI
                // language this branch would not match and the flag would stay false.
                if (ex.Message.ToLower().Contains("the operation has timed out"))
                {
                    pathNotExists = true;
                }
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
            return result;
        }


        /// <summary>
        /// Polls every 2 seconds while a download is flagged, giving up after 149 polls (about 298
        /// seconds) even if the flag never clears.
        /// </summary>
        private void WaitUntilDownloadComplete()
        {
            try
            {
                int i = 0;
                while ((++i) < 150 && _IsInDownloadProcess)
                    Thread.Sleep(2000);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Removes a previous copy so the download writes a fresh file; a missing file is simply
        /// ignored.
        /// </summary>
        void DeleteFile(string fileFullName)
        {
            if (File.Exists(fileFullName))
            {
                File.Delete(fileFullName);
            }
        }

        /// <summary>
        /// Handles only successful .zip downloads. A failed download or a non-zip returns without
        /// clearing _IsInDownloadProcess, so the next wait runs to its limit.
        /// </summary>
        void ClientOnDownloadFileCompleted(object sender, AsyncCompletedEventArgs asyncCompletedEventArgs)
        {
            if (_isClosing) return;
            string localUpdateFullPath = AppUtils.GetExePath(true) + "Update".SlashAtTheEnd("\\") + _currentFileName;
            var downloadedFile = new FileInfo(localUpdateFullPath);
            try
            {
                if (asyncCompletedEventArgs.Error == null)
                {
                    if (!downloadedFile.Extension.Equals(".zip")) return;
                    // The file name picks the Settings column: "manager" goes to the manager data,
                    // "identify" to the service data, and any other name falls back to the
                    // Updateversion case.
                    DownLoadTypeFromDB type = DownLoadTypeFromDB.Updateversion;
                    if (_currentFileName.ToLower().Contains("manager"))
                        type = DownLoadTypeFromDB.Manager;
                    else if (_currentFileName.ToLower().Contains("identify"))
                        type = DownLoadTypeFromDB.Service;
                    // Permission is reset before the new version and bytes are written, so clients
                    // must be allowed again for every stored version.
                    SetUpdateItemsToDB(DownLoadTypeFromDB.HasPermission, false);
                    _remoteFileVersionStr = CommonStatic.VersionFormat(_remoteFileVersionStr).ToString();
                    SetUpdateItemsToDB(DownLoadTypeFromDB.Updateversion, _remoteFileVersionStr);
                    SetUpdateItemsToDB(type, File.ReadAllBytes(localUpdateFullPath));
                    // Clears the in-progress flag last, after the database writes, so a waiting
                    // download or install doesn't start until the data is stored.
                    _lastRunTime = DateTime.Now;
                    _IsInDownloadProcess = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets _isClosing first so both polling loops and any pending download handler stop, then
        /// launches WinServiceUpdater.exe from the executable folder with the fixed argument
        /// string.
        /// </summary>
        private void CallUpdater()
        {
            _isClosing = true;
            const string args = "FromExe-true-";
            Process.Start(AppUtils.GetExePath(true) + "WinServiceUpdater.exe", args);
        }

        Version GetCurrentAssemblyVersion(DownLoadTypeFromDB type)
        {
            try
            {
                string lName = string.Empty;
                if (type == DownLoadTypeFromDB.Service)
                {
                    string status = string.Empty;
                    lName = Common.GetWindowsService("BRIRARIAHardwareWinService", out status);
                }

                string[] assemblyVersion = FileVersionInfo.GetVersionInfo(type == DownLoadTypeFromDB.Manager ? AppUtils.GetExePath(true) + "BRIRARIAHardwareManager.exe" : lName).ProductVersion.ToString().Split('.');
                return new Version(assemblyVersion.Length == 3 ? string.Join(".", assemblyVersion) + ".0" : string.Join(".", assemblyVersion));
            }
            catch
            {
                return new Version("1401.0.0.0");

            }
        }

        /// <summary>
        /// Decides where the update comes from. When auto update is off, only the version already
        /// in the database is used and installation needs both the permission and the done flags.
        /// When it is on, the remote version file is fetched and both zips are downloaded when the
        /// remote version is newer.
        /// </summary>
        bool DownloadWinServiceUpdates()
        {
            if (_isClosing) return false;
            bool isLastVersionDownloaded = false;
            string localUpdateDirectory = AppUtils.GetExePath(true) + "Update";
            if (!Directory.Exists(localUpdateDirectory))
            {
                Directory.CreateDirectory(localUpdateDirectory);
            }
            var version = GetUpdateItemsFromDBOptimized(DownLoadTypeFromDB.Updateversion);
            if (!_autoUpdateActivated)
            {
                // The version value is an object here, so Equals compares it with the string
                // "1401.0.0.0". On a match, _logOnce limits the log to one line per run, and
                // stamping _lastRunTime postpones the next check by a full interval.
                if (version.Equals("1401.0.0.0"))
                {
                    if (!_logOnce)
                    {
                        AppUtils.Log($"Manual update has failed [UpdateVersion : {version}]");
                        _logOnce = true;
                    }
                    _lastRunTime = DateTime.Now;
                    return isLastVersionDownloaded;
                }
                _remoteFileVersionStr = version.ToString();
                object upDateServiceIsPermitedFlag = GetUpdateItemsFromDBOptimized(DownLoadTypeFromDB.HasPermission);
                object updateServiceIsDone = GetUpdateItemsFromDBOptimized(DownLoadTypeFromDB.Updated);
                if (Convert.ToBoolean(updateServiceIsDone) && Convert.ToBoolean(upDateServiceIsPermitedFlag))
                {
                    isLastVersionDownloaded = UpdateDownloadedWinService();
                }
            }
            else
            {
                string exceptionMessage = string.Empty;
                // A failure with no message (a HEAD timeout or an exception) still goes on to
                // install from whatever is already stored in the database; a failure with a
                // message is logged once and nothing is installed.
                if (!DownloadUpdates("UpdateVersion.txt", out exceptionMessage))
                {
                    if (string.IsNullOrEmpty(exceptionMessage))
                    {
                        _IsInDownloadProcess = false;
                        isLastVersionDownloaded = UpdateDownloadedWinService();
                    }
                    else
                    {
                        if (!_logOnce)
                        {
                            AppUtils.Log(exceptionMessage);
                            _logOnce = true;
                        }
                    }
                    return isLastVersionDownloaded;
                }
                if (string.IsNullOrEmpty(_remoteFileVersionStr))
                    return false;
                Version updateServiceVersion = new Version(_remoteFileVersionStr);
                Version currentClientVersion = new Version(version.ToString());
                string localUpdateFile = "Manager_" + _remoteFileVersionStr.Replace(".", "_") + ".zip";
                string localUpdateServiceFile = "Service_" + _remoteFileVersionStr.Replace(".", "_") + ".zip";
                bool isForDownlaod = false;
                if (currentClientVersion == new Version("1401.0.0.0") ||
                    (currentClientVersion != new Version("1401.0.0.0") &&
                     updateServiceVersion > currentClientVersion))
                    isForDownlaod = true;
                exceptionMessage = string.Empty;
                if (isForDownlaod)
                {
                    //Manager
                    DeleteFile(localUpdateDirectory.SlashAtTheEnd("\\") + localUpdateFile);
                    isLastVersionDownloaded = DownloadUpdates(localUpdateFile, out exceptionMessage);
                    //Service
                    DeleteFile(localUpdateDirectory + "\\" + localUpdateServiceFile);
                    // The second call waits inside DownloadUpdates for the manager download to
                    // finish before starting, and its result replaces the first one.
                    isLastVersionDownloaded = DownloadUpdates(localUpdateServiceFile, out exceptionMessage);
                }
                // Installation is attempted whether or not a download happened, and its result is
                // the method's return value.
                isLastVersionDownloaded = UpdateDownloadedWinService();
            }
            return isLastVersionDownloaded;
        }

        /// <summary>
        /// Installs from the database rather than from the downloaded files. It compares the stored
        /// Updateversion with the running manager executable and does work only when the stored
        /// version is greater. It returns true whenever an update was pending, except when
        /// extraction failed without permission and done flags.
        /// </summary>
        bool UpdateDownloadedWinService()
        {
            if (_isClosing) return false;
            try
            {
                WaitUntilDownloadComplete();
                string localUpdateDirectory = AppUtils.GetExePath(true) + "Update";
                string localUpdateExtractedDirectory = AppUtils.GetExePath(true) + @"Update\Manager_Extracted";
                var version = GetUpdateItemsFromDBOptimized(DownLoadTypeFromDB.Updateversion);
                if (!Directory.Exists(localUpdateDirectory))
                {
                    Directory.CreateDirectory(localUpdateDirectory);
                }
                Version currentVersion = GetCurrentAssemblyVersion(DownLoadTypeFromDB.Manager);
                Version updateVersion = new Version(version.ToString());
                string localUpdateFile = "Manager_" + _remoteFileVersionStr.Replace(".", "_") + ".zip";
                string localUpdateServiceFile = "Service_" + _remoteFileVersionStr.Replace(".", "_") + ".zip";
                bool mustUpdate = updateVersion > currentVersion;
                if (mustUpdate)
                {
                    bool extractionResult = false;
                    // The stored manager zip is rewritten under the name built from
                    // _remoteFileVersionStr, after clearing both the old zip and the old
                    // extraction folder.
                    string lUpdateFullName = localUpdateDirectory + "\\" + localUpdateFile;
                    if (File.Exists(lUpdateFullName))
                        File.Delete(lUpdateFullName);
                    if (Directory.Exists(localUpdateExtractedDirectory))
                        Directory.Delete(localUpdateExtractedDirectory, true);
                    Directory.CreateDirectory(localUpdateExtractedDirectory);
                    object dbData = GetUpdateItemsFromDBOptimized(DownLoadTypeFromDB.Manager);
                    if ((dbData != null) && ((byte[])dbData).Length > 0)
                    {
                        File.WriteAllBytes(lUpdateFullName, (byte[])dbData);
                        // Waits for the written file to show up, checking before each of at most
                        // two 3-second sleeps (6 seconds in all).
                        WaitForFileCreation(lUpdateFullName);
                    }
                    if (File.Exists(lUpdateFullName))
                    {
                        extractionResult = ExtractZipFilesToSpecificPath(localUpdateExtractedDirectory, lUpdateFullName);
                        if (extractionResult)
                        {
                            // Pauses 5 seconds before deleting the archive after a successful
                            // extraction.
                            Thread.Sleep(5000);
                            File.Delete(lUpdateFullName);
                        }
                    }
                    else
                    {
                        // With no stored manager data there is nothing to extract, and the flow
                        // goes on as if extraction had succeeded.
                        extractionResult = true;
                    }
                    // Direct casts: a null read, such as a missing Settings row, throws here and
                    // ends up in the catch below, which logs it.
                    bool updateServiceIsPermitedFlag = (bool)GetUpdateItemsFromDBOptimized(DownLoadTypeFromDB.HasPermission);
                    bool updateServiceIsDone = (bool)GetUpdateItemsFromDBOptimized(DownLoadTypeFromDB.Updated);
                    string message = string.Empty;
                    // Priority of the prompts: without permission it offers to permit the update,
                    // when marked done it offers to update now, and otherwise a failed extraction
                    // shows a warning and stops. Permitted but not done with a good extraction
                    // shows nothing.
                    if (!updateServiceIsPermitedFlag)
                        message = AppResources.NewVersionFoundNotification;
                    else if (updateServiceIsDone)
                        message = AppResources.NewVersionUpdateNowNotification;
                    else if (!extractionResult)
                    {
                        message = AppResources.AutoUpdateFileNotExists;
                        PelriLio.MessageBox.Show(message, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
                        _lastRunTime = DateTime.Now;
                        return false;
                    }

                    DialogResult dialog = DialogResult.Abort;
                    // Only an admin is asked about granting permission, while the update-now
                    // question goes to any user; everyone else keeps Abort, so nothing changes.
                    if (((!updateServiceIsPermitedFlag && DALUtils.ApplicationUserType == UserType.Admin) || updateServiceIsDone))
                        dialog = MessageBox.Show(message, AppResources.SystemMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                    if (dialog == DialogResult.Yes)
                    {
                        // A "Yes" either stores the permission flag for a later run or, once the
                        // update is marked done, launches the external updater, and only when
                        // extraction succeeded.
                        if (updateServiceIsPermitedFlag == false && extractionResult)
                        {
                            SetUpdateItemsToDB(DownLoadTypeFromDB.HasPermission, true);
                        }
                        else if (updateServiceIsDone && extractionResult)
                        {
                            CallUpdater();
                        }
                    }
                    _lastRunTime = DateTime.Now;
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("UpdateDownloadedWinService() -> error : " + ex.Message);
            }

            return false;
        }

        private void WaitForFileCreation(string fileFullPath)
        {
            int loopCount = 0;
            while ((!File.Exists(fileFullPath)) && (++loopCount < 3))
            {
                Thread.Sleep(3000);
            }
        }

        /// <summary>
        /// Extracts every entry of the zip named by the second argument into the directory given by
        /// the first, overwriting existing files. Any failure, such as an unreadable archive,
        /// returns false.
        /// </summary>
        private static bool ExtractZipFilesToSpecificPath(string localUpdateFullPath, string winServiceFullPath)
        {
            try
            {
                using (ZipFile zip = new ZipFile(winServiceFullPath))
                {
                    zip.ExtractAll(localUpdateFullPath, ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch (Exception exception)
            {
                string error = exception.Message;
            }
            return false;
        }

        string GetUpdateVersionFromFile(string versionFileName)
        {
            string fileVersionText = File.Exists(versionFileName) ? File.ReadAllText(versionFileName)
                .Replace("\r", "")
                .Replace("\n", "")
                .Replace(" ", "")
                .Trim() : string.Empty;
            if (!string.IsNullOrEmpty(fileVersionText) && fileVersionText.Split('.').Length == 4)
            {
                return fileVersionText;
            }
            return string.Empty;
        }

        /// <summary>
        /// Tries the reader up to five times, 500 ms apart, and returns null after the last
        /// failure; callers must check for null.
        /// </summary>
        private SqlDataReader ExecuteReader(SqlCommand command)
        {
            if (command == null)
            {
                return null;
            }
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    var reader = command.ExecuteReader();
                    return reader;
                }
                catch (Exception)
                {
                    Thread.Sleep(500);
                }
            }
            return null;
        }

        /// <summary>
        /// Retries up to repeatCount times, 500 ms apart. Zero comes back both when every attempt
        /// failed and when the command changed no rows.
        /// </summary>
        private int ExecuteNonQueryCommand(SqlCommand command, int repeatCount = 5)
        {
            if (command == null)
            {
                return 0;
            }
            int returnValue = 0;
            for (int i = 0; i < repeatCount; i++)
            {
                try
                {
                    returnValue = command.ExecuteNonQuery();
                    break;
                }
                catch
                {
                    Thread.Sleep(500);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reads one column from the first Settings row ordered by SetId, chosen by the type.
        /// Missing values map to defaults: "1401.1.0.0" for versions, false for flags, null for
        /// blobs, DateTime.MinValue for the time. A missing row, a null reader or any exception
        /// gives null.
        /// </summary>
        private object GetUpdateItemsFromDBOptimized(DownLoadTypeFromDB type)
        {
            object result = null;
            string query = string.Empty;
            try
            {
                using (SqlConnection conn = new SqlConnection(AppUtils.ApplicationConnectionStr))
                {
                    conn.Open();
                    // A type with no case leaves the query empty; each of the five reader attempts
                    // then fails, and null is returned after about 2.5 seconds.
                    switch (type)
                    {
                        case DownLoadTypeFromDB.Updateversion:
                            query = "SELECT TOP 1 UpdateVersion FROM Settings ORDER BY SetId";
                            break;
                        case DownLoadTypeFromDB.Manager:
                            query = "SELECT TOP 1 UpdateManagerData FROM Settings ORDER BY SetId";
                            break;
                        case DownLoadTypeFromDB.HasPermission:
                            query = "SELECT TOP 1 UpdateHasPermission FROM Settings ORDER BY SetId";
                            break;
                        case DownLoadTypeFromDB.Updated:
                            query = "SELECT TOP 1 UpdateServiceDone FROM Settings ORDER BY SetId";
                            break;
                        case DownLoadTypeFromDB.Service:
                            query = "SELECT TOP 1 UpdateServiceData FROM Settings ORDER BY SetId";
                            break;
                        case DownLoadTypeFromDB.ServerVersionNumber:
                        case DownLoadTypeFromDB.XmlPath:
                            query = "SELECT TOP 1 ServiceVersion FROM Settings ORDER BY SetId";
                            break;
                        case DownLoadTypeFromDB.Finding:
                            query = "SELECT TOP 1 AssemblyModifyDateTime FROM Settings ORDER BY SetId";
                            break;
                    }
                    using (SqlCommand comm = new SqlCommand(query, conn))
                    {
                        // The 300-second timeout leaves room for large blob columns.
                        comm.CommandTimeout = 300;
                        using (var reader = ExecuteReader(comm))
                        {
                            if (reader == null)
                                return null;
                            var readResult = reader.Read();
                            if (readResult)
                            {
                                switch (type)
                                {
                                    case DownLoadTypeFromDB.Updateversion:
                                        result = reader["UpdateVersion"] != DBNull.Value ? reader["UpdateVersion"]?.ToString().VersionFormat().ToString() : "1401.1.0.0";
                                        break;
                                    case DownLoadTypeFromDB.Manager:
                                        result = reader["UpdateManagerData"] != DBNull.Value ? GetBinaryBlob("UpdateManagerData", reader) : null;
                                        break;
                                    case DownLoadTypeFromDB.HasPermission:
                                        result = reader["UpdateHasPermission"] != DBNull.Value ? reader["UpdateHasPermission"] : false;
                                        break;
                                    case DownLoadTypeFromDB.Updated:
                                        result = reader["UpdateServiceDone"] != DBNull.Value ? reader["UpdateServiceDone"] : false;
                                        break;
                                    case DownLoadTypeFromDB.Service:
                                        result = reader["UpdateServiceData"] != DBNull.Value ? GetBinaryBlob("UpdateServiceData", reader) : null;
                                        break;
                                    // Both types read the same ServiceVersion column, and a blank
                                    // value also gets the default.
                                    case DownLoadTypeFromDB.ServerVersionNumber:
                                    case DownLoadTypeFromDB.XmlPath:
                                        // Empty (the structure check's own row, before the service writes it) is missing too.
                                        result = reader["ServiceVersion"] != DBNull.Value && reader["ServiceVersion"].ToString().Trim() != string.Empty ? reader["ServiceVersion"].ToString() : "1401.1.0.0";
                                        break;
                                    case DownLoadTypeFromDB.Finding:
                                        result = reader["AssemblyModifyDateTime"] != DBNull.Value ? Convert.ToDateTime(reader["AssemblyModifyDateTime"]) : DateTime.MinValue;
                                        break;
                                }
                            }

                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                AppUtils.Log("GetUpdateItemsFromDB - SqlException: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message);
            }
            catch (Exception ex)
            {
                AppUtils.Log("GetUpdateItemsFromDB - Exception: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message);
            }
            return result;
        }

        /// <summary>
        /// Reads the column on a separate task and blocks until it finishes. An exception in the
        /// task surfaces from Wait, is swallowed, and leaves the result null.
        /// </summary>
        private object GetBinaryBlob(string key, SqlDataReader reader)
        {
            object result = null;
            try
            {
                Task task = new Task(() =>
                {
                    result = reader[key];
                });
                task.Start();
                task.Wait();
            }
            catch
            {
            }
            return result;
        }

    }

}
