using System;
using System.ServiceProcess;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Watches one hardware Windows service on a host: its status as last read by Refresh. A
    /// service that cannot be queried counts as stopped.
    /// </summary>
    public class WindowsServiceMonitor
    {
        public WindowsServiceMonitor(string hostName, string serviceName)
        {
            HostName = hostName;
            ServiceName = serviceName;
            Refresh();
        }

        public string HostName { get; }
        public string ServiceName { get; }
        public bool IsServiceValidIp { get; set; }
        public int ServiceId { get; set; }
        public ServiceControllerStatus Status { get; private set; } = ServiceControllerStatus.Stopped;
        public bool IsRunning => Status == ServiceControllerStatus.Running;

        public void Refresh()
        {
            try
            {
                using (var sc = string.IsNullOrEmpty(HostName) ? new ServiceController(ServiceName) : new ServiceController(ServiceName, HostName))
                {
                    Status = sc.Status;
                }
            }
            catch (Exception)
            {
                Status = ServiceControllerStatus.Stopped;
            }
        }
    }
}
