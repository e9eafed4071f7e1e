using System;
using System.ComponentModel.Composition.Hosting;
using System.ServiceProcess;
using System.Threading;
using BRIRARIA.Hardware.WinService.Facilities.Log;

namespace BRIRARIA.Hardware.WinService
{
    /// <summary>
    /// The Windows service: on start it checks the licence (the process ends when the lock
    /// refuses it) and then runs the HardwareService; on stop or shutdown it stops both.
    /// </summary>
    public class HardwareWinService : ServiceBase
    {
        /// <summary>
        /// The name shared by the service, its registry key and its program; a service id above 1
        /// is appended (BRIRARIAHardwareWinService2).
        /// </summary>
        public const string BaseServiceName = "BRIRARIAHardwareWinService";

        private readonly CompositionContainer _container;
        private WindowsEventLogProvider _logger;
        private ApplicationLock _applicationLock;
        private HardwareService _hardwareService;
        private Thread _startThread;

        public HardwareWinService(CompositionContainer container)
        {
            _container = container;
            ServiceName = BaseServiceName + CommonService.GetServiceId(CommonService.ServiceId);
            CanStop = true;
            CanShutdown = true;
        }

        protected override void OnStart(string[] args)
        {
            _logger = new WindowsEventLogProvider(ServiceName);
            _logger.Log(ServiceName + " starting", LogLevel.Information);

            // StartCheck ends the process when the lock does not verify the licence.
            _applicationLock = new ApplicationLock(_logger);
            _applicationLock.StartCheck(_logger);

            _hardwareService = new HardwareService(_applicationLock, _logger, _container);

            // StartService waits and retries (database, listeners), so it runs beside the service
            // host, which expects OnStart to return at once.
            _startThread = new Thread(() =>
            {
                try
                {
                    _hardwareService.StartService();
                    _hardwareService.ServiceAutoUpdate();
                    _hardwareService.SetServiceVersionInDb();
                    _hardwareService.FillEtsValidPerson();
                }
                catch (Exception ex)
                {
                    _logger.Log(ServiceName + " start error : " + ex, LogLevel.Error);
                }
            }) { IsBackground = true, Name = "HardwareServiceStart" };
            _startThread.Start();
        }

        protected override void OnStop()
        {
            StopAll();
        }

        protected override void OnShutdown()
        {
            StopAll();
        }

        private void StopAll()
        {
            try
            {
                _hardwareService?.StopService();
            }
            catch (Exception ex)
            {
                _logger?.Log(ServiceName + " stop error : " + ex, LogLevel.Error);
            }
            _applicationLock?.StopCheck();
            _logger?.Log(ServiceName + " stopped", LogLevel.Information);
        }
    }
}
