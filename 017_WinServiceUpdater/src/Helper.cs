/*
 * Updates one of two installed programs in place from an extracted copy under Update beside the
 * running executable. IsManager, set once at startup, picks the manager executable or the Windows
 * service for every path, process name and version check. IsPrerequisiteOk checks that the
 * extracted folder has content and a strictly newer version, and ends any running target process.
 * ReplaceFiles then copies the extracted tree over the executable folder, restarts the target and
 * deletes the extracted folder. For the service, it first sets a flag in the database at
 * WinServiceDbCnn.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

namespace WinServiceUpdater
{
    public class Helper
    {
        public static bool IsManager { get; set; } = true;

        public static string WinServiceDbCnn { get; set; } = string.Empty;

        public static string GetExePath()
        {
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        public static void StartWinService_Manager()
        {
            // Path.Combine: started as "<dir>\BRIRARIAHardwareManager.exe", Mono looks for the
            // manager's assemblies in the folder above.
            Process.Start(Path.Combine(GetExePath(), "BRIRARIAHardwareManager.exe"));
        }

        /// <summary>
        /// Sets the flag on every row of Settings, since the statement has no WHERE clause. It
        /// returns true only when a row changed, and any exception, including failing to open the
        /// connection, gives false.
        /// </summary>
        public static bool SetWinserviceDBUpdateStatus()
        {
            try
            {
                using (var cnn = new SqlConnection(WinServiceDbCnn))
                {
                    cnn.Open();
                    using (var cmd = new SqlCommand("Update Settings Set UpdateServiceDone = 1", cnn))
                    {
                        return cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch { }

            return false;
        }

        public static void CloseWinService()
        {
            // Kills each process with the target's name without waiting for it to exit, so callers
            // recheck with IsWinServiceClosed.
            foreach (Process p in Process.GetProcessesByName(IsManager ? "BRIRARIAHardwareManager" : "BRIRARIAHardwareWinService"))
                p.Kill();
        }

        public static bool IsPrerequisiteOk()
        {
            var exePath = GetExePath();
            var newPath = IsManager ? @"\Update\Manager_Extracted" : @"\Update\Service_Extracted";
            var updatePath = exePath + @newPath;

            if (!Directory.Exists(updatePath))
                return false;
            DirectoryInfo di = new DirectoryInfo(updatePath);
            // Needs at least one subdirectory and at least one file anywhere below; a folder
            // holding only top-level files is rejected.
            if (di.GetDirectories().Length == 0 || Directory.GetFiles(updatePath, "*.*", SearchOption.AllDirectories).Count() <= 0)
                return false;


            var oldVer = GetCurrentVersion(exePath);
            var newVer = GetCurrentVersion(updatePath);
            if (oldVer.Equals(string.Empty) || newVer.Equals(string.Empty) || newVer.Equals(oldVer))
                return false;
            var val1 = new Version(oldVer);
            var val2 = new Version(newVer);
                if (val2 <= val1)
                    return false;

            // Gives the process killed at startup two seconds to exit. If it is still running, a
            // second wait and kill follow, and a still-running process aborts the update.
            Thread.Sleep(2000);
            if (!IsWinServiceClosed())
            {
                Thread.Sleep(2000);
                CloseWinService();
                if (!IsWinServiceClosed())
                    return false;
            }

            return true;
        }

        public static bool ReplaceFiles()
        {
            try
            {
                var exePath = GetExePath();
                var newPath = IsManager ? @"Manager_Extracted" : @"Service_Extracted";
                var changePath = exePath +  @"\Update\" + newPath;
                // Rebuilds the folder structure by swapping the path prefix, e.g.
                // C:\App\Update\Manager_Extracted\lib becomes C:\App\lib.
                foreach (string dirPath in Directory.GetDirectories(changePath, "*", SearchOption.AllDirectories))
                    Directory.CreateDirectory(dirPath.Replace(changePath, exePath));

                //Copy all the files
                foreach (string newPath1 in Directory.GetFiles(changePath, "*.*", SearchOption.AllDirectories))
                {
                    // Skips the updater's own executable, which is the running process. Other copy
                    // failures are ignored per file, so the remaining files are still copied.
                    if (newPath1.Contains(@"WinServiceUpdater.exe"))
                        continue;
                        try { File.Copy(newPath1, newPath1.Replace(changePath, exePath), true); }
                        catch { }
                }

                // The extracted folder is deleted only after the restart. If deleting throws, the
                // message box shows and false is returned although the files were already
                // replaced.
                if (IsManager)
                    StartWinService_Manager();
                else
                {
                    SetWinserviceDBUpdateStatus();
                    StartWinService_Service();
                }
                Directory.Delete(changePath, true);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }
        /// <summary>
        /// Waits up to the timeout for Running. Any failure, including the wait timing out, is
        /// swallowed so ReplaceFiles goes on to the cleanup.
        /// </summary>
        private static void StartWinService_Service(string serviceName = @"BRIRARIAHardwareWinService", int timeoutMilliseconds = 10000)
        {

            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (Exception ex)
            {
                var te = ex.Message;
            }
        }

        private static string GetServicePath()
        {
            var err_Msg = string.Empty;

            var filePath = GetWindowsService(@"BRIRARIAHardwareWinService", out err_Msg);

            if (!string.IsNullOrEmpty(filePath))
                return Path.GetDirectoryName(filePath);

            return string.Empty;
        }

        private static string GetWindowsService(string ServiceName, out string errMessage)
        {
            string result = string.Empty;

            errMessage = string.Empty;

            try
            {
                // Reads the service's PathName through WMI and strips every double quote. A
                // missing service or WMI error leaves the result empty and fills errMessage.
                using (System.Management.ManagementObject wmiService = new System.Management.ManagementObject("Win32_Service.Name='" + ServiceName + "'"))
                {
                    wmiService.Get();
                    result = TrimAll(wmiService["PathName"].ToString(), new List<string>() { "\"" });
                }
            }
            catch (Exception ex)
            {
                errMessage = ServiceName + " windows service , " + ex.Message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Removes every occurrence of each string, not just leading or trailing ones.
        /// </summary>
        private static string TrimAll(string str, List<string> charToTrim, bool toUpperResult = false)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;

            charToTrim.ForEach(chr => str = str.Replace(chr, string.Empty));

            if (toUpperResult)
                return str.ToUpper();
            return str;
        }

        public static bool IsWinServiceClosed()
        {
            var p = Process.GetProcessesByName(IsManager ? "BRIRARIAHardwareManager" : "BRIRARIAHardwareWinService");
            return p.Length == 0;
        }

        public static string GetCurrentVersion(string path)
        {
            try
            {
                var exeName = IsManager ? "BRIRARIAHardwareManager.exe" : "BRIRARIAHardwareWinService.exe";
                var fi = FileVersionInfo.GetVersionInfo(path + @"\" + exeName);
                string[] arrVer = fi.ProductVersion.ToString().Split('.');
                return arrVer.Length == 3 ? string.Join(".", arrVer) + ".0" : string.Join(".", arrVer);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
