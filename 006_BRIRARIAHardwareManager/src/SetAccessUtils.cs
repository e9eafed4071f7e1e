using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using Microsoft.Win32;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Gives the program's folder full control for the local users, so the program and the
    /// service can write their settings, logs and update files there, and (ForceRunasAdmin) marks
    /// the program to run as administrator.
    /// </summary>
    public static class SetAccessUtils
    {
        private const string LayersKey = @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";
        private static readonly SecurityIdentifier Users = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

        public static bool ForceRunasAdmin { get; set; }

        /// <summary>True when the users lack full control of the program's folder.</summary>
        public static bool NeedSettingAccessPermission(string exePath)
        {
            DirectorySecurity security = Directory.GetAccessControl(Path.GetDirectoryName(exePath));
            foreach (FileSystemAccessRule rule in security.GetAccessRules(true, true, typeof(SecurityIdentifier)))
            {
                if (rule.IdentityReference.Equals(Users) && rule.AccessControlType == AccessControlType.Allow &&
                    (rule.FileSystemRights & FileSystemRights.FullControl) == FileSystemRights.FullControl)
                    return false;
            }
            return true;
        }

        public static void SetAccessPermission(string exePath)
        {
            string dir = Path.GetDirectoryName(exePath);
            DirectorySecurity security = Directory.GetAccessControl(dir);
            security.AddAccessRule(new FileSystemAccessRule(Users, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            Directory.SetAccessControl(dir, security);
            if (ForceRunasAdmin)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LayersKey))
                    key?.SetValue(exePath, "~ RUNASADMIN");
            }
        }

        /// <summary>Stops the named service so that it starts again under the new permissions.</summary>
        public static void ServiceDispose(string serviceName)
        {
            try
            {
                using (var sc = new ServiceController(serviceName))
                {
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        sc.Stop();
                        sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    }
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("ServiceDispose(" + serviceName + ") -> " + ex.Message);
            }
        }
    }
}
