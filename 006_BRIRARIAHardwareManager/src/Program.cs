/*
 * Starts the manager process by applying any pending settings upgrade, choosing the UI culture,
 * starting logs and reading run options from settings. When administrator rights are forced, a
 * background task checks the running executable, sets access permissions if needed, tells the user
 * and ends the process. A single-run check then either shows the already-running message or lets
 * Main finish by finalizing logs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Principal;
using System.Windows.Forms;
using PelriLio;
using System.Linq;
using BRIRARIA.Utils;
using Microsoft.Win32;
using System.Management;

namespace BRIRARIA.HardwareManager
{
    static class Program
    {
        /// <summary>
        /// Defaults to true, but bool.TryParse in Main sets it to false whenever the setting text
        /// is not a valid boolean.
        /// </summary>
        private static bool _forceRunasAdmin = true;
        private static bool _runMultiple = false;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // When this file exists, Upgrade copies the previous version's user settings; deleting
            // the file keeps the upgrade from repeating on later starts.
            var updateInfoFlagPath = Path.Combine(Application.StartupPath, "updateInfo.flag");
            if (File.Exists(updateInfoFlagPath))
            {
                Properties.Settings.Default.Upgrade();
                File.Delete(updateInfoFlagPath);
                Thread.Sleep(200);
            }
            // With no saved language the thread's culture is used and saved, so later starts take
            // the else branch. An unknown saved name makes CultureInfo throw and falls back the
            // same way.
            if (string.IsNullOrEmpty(Properties.Settings.Default.Language))
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                Properties.Settings.Default.Language = Thread.CurrentThread.CurrentCulture.Name;
                Properties.Settings.Default.Save();
            }
            else
            {
                try
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
                }
                catch (Exception)
                {
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
            }
            // A logging setup failure is caught and only its message is kept in a local, so
            // start-up continues without logs.
            try
            {
                AppUtils.InitializeLogs();
            }
            catch (Exception ex)
            {
                var t = ex.Message;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // A failed parse leaves false; for example, a RunMultiple value of "yes" turns
            // multiple instances off.
            bool.TryParse(Properties.Settings.Default.RunMultiple, out _runMultiple);
            LogExecutionTimeAttribute.ActivateLog = Properties.Settings.Default.ActivateMethodLog;
            // Starts the timing that OnMethodExecuted closes at the end of SetAccessPermission.
            LogExecutionTimeAttribute.OnMethodExecuting();
            bool.TryParse(Properties.Settings.Default.ForceRunAsAdministrator, out _forceRunasAdmin);
            if (_forceRunasAdmin)
            {
                // The task is not awaited, so Main carries on to the single-run check while
                // permissions are still being examined.
                Task.Factory.StartNew(() =>
                {
                    // CurrentUICulture applies to one thread only, so the task sets its own before
                    // any AppResources message is shown from it.
                    SetCultureInfo();
                    SetAccessPermission();
                });

            }
            if (LogExecutionTimeAttribute.ActivateLog)
                Common.Log(string.Format("ElapsedTime : {0}", LogExecutionTimeAttribute.ElapsedSerconds), "SetAccessPermission()");
            if (!SingleApplicationRun.Run(_runMultiple))
            {
                PelriLio.MessageBox.Show(AppResources.ApplicationAlreadyRunning, AppResources.SystemMessage,
                                          MessageBoxButtons.OK, MessageBoxIcon.Stop,
                                          MessageBoxDefaultButton.Button1,
                                          AppUtils.MessageBoxOption, false);
                return;
            }
            AppUtils.FinalizeLogs();
        }

        static void SetCultureInfo()
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
            }
            catch (Exception)
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }
        }

        static void SetAccessPermission()
        {
            try
            {
                var isNeedRestart_manager = SetAccessPermissionManager();
                var isNeedRestart_service = false;

                // The service flag is fixed to false here, so only the manager check can lead to
                // the prompt and exit.
                if (_forceRunasAdmin)
                    if (isNeedRestart_manager | isNeedRestart_service)
                    {
                        PelriLio.MessageBox.Show(AppResources.SetAccessPermission, AppResources.SystemMessage,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1,
                                        AppUtils.MessageBoxOption, true);
                        // Exit ends the whole process, including the main thread, once the user
                        // closes the message box.
                        Environment.Exit(Environment.ExitCode);
                    }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the process keeps running; the timing below is still
                // closed.
                AppUtils.Log("SetAccessPermission error : " + ex.Message + "\r\n");
            }
            LogExecutionTimeAttribute.OnMethodExecuted();
        }

        static bool SetAccessPermissionService()
        {
            try
            {
                var currentserviceExePath = string.Empty;
                var serviceName = "BrirariaHardwareWinService";
                using (var wmiService = new ManagementObject("Win32_Service.Name='" + serviceName + "'"))
                {
                    wmiService.Get();
                    currentserviceExePath = wmiService["PathName"].ToString();
                    // Removes every character returned by Path.GetInvalidPathChars from the
                    // registered command line before it is used as a file path.
                    Path.GetInvalidPathChars().ToList().ForEach(c =>
                    {
                        currentserviceExePath = currentserviceExePath.Replace(c.ToString(), "");
                    });
                    // Permissions are set when the file needs them or the user is not an
                    // administrator, and true reports that they were set.
                    if (!string.IsNullOrEmpty(currentserviceExePath) && (SetAccessUtils.NeedSettingAccessPermission(currentserviceExePath) || !IsUserAdministrator()))
                    {
                        SetAccessUtils.SetAccessPermission(currentserviceExePath);
                        if (_forceRunasAdmin)
                            SetAccessUtils.ServiceDispose("BRIRARIAHardwareWinService");
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        static bool IsUserAdministrator()
        {
            try
            {
                // Any exception, not only UnauthorizedAccessException, is treated as the user not
                // being an administrator.
                return new WindowsPrincipal(WindowsIdentity.GetCurrent())
                    .IsInRole(WindowsBuiltInRole.Administrator);
            }

            catch (UnauthorizedAccessException)
            {
                return false;
            }

            catch (Exception)
            {
                return false;
            }
        }
        static string EnforceAdminPrivilegesWorkaround()
        {
            // Returns string.Empty when the Winlogon key opens for writing, "RunAsAdmin" when a
            // SecurityException denies it, or the message of any other exception.
            const string path = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon\";
            var RunAsAdmin = string.Empty;
            try
            {
                RegistryKey regKey;
                if (Environment.Is64BitOperatingSystem)
                {
                    regKey =
                        RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                else
                {
                    regKey =
                        RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                }
                regKey = regKey.OpenSubKey(path, true);
            }
            catch (System.Security.SecurityException)
            {
                RunAsAdmin = "RunAsAdmin";
            }
            catch (Exception ex)
            {
                RunAsAdmin = ex.Message;
            }
            return RunAsAdmin;
        }
        static bool SetAccessPermissionManager()
        {
            try
            {
                var currentAssemblyPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                // Passes the run-as-admin option to SetAccessUtils before its checks run.
                SetAccessUtils.ForceRunasAdmin = _forceRunasAdmin;
                // For example, with NeedSettingAccessPermission false and an administrator user,
                // this returns false and no prompt follows.
                if (SetAccessUtils.NeedSettingAccessPermission(currentAssemblyPath) || !IsUserAdministrator())
                {
                    SetAccessUtils.SetAccessPermission(currentAssemblyPath);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            // Exceptions also return false, so a failed check never leads to the prompt and exit.
            return false;
        }
    }
}
