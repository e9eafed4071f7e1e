using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

namespace WinServiceHelper
{
    internal class Program
    {
        #region please update the settings to match the windows service to be monitored

        private static int _duration = 60; // seconds
        private static string _logPath = string.Empty;
        private static string _beginTime = "00:00:00";
        private static string _endTime = "06:30:0";
        private static string _serviceName = "06:30:0";
        private static object logLock = new object();
        private static object timerLock = new object();

        #endregion  // please update the settings to match the windows service to be monitored

        private static string _settingsFilePath = string.Empty;

        private static void Main(string[] args)
        {
            // validate first the command parameter

            if ((args.Length == 0) || (!((args[0].ToLower()).Contains("brirariahardwarewinservice"))))
            {

                // end if no argument or empty argument
                Environment.Exit(Environment.ExitCode);

            }

            // run the process if single instance only
            
            var inputParam = (args[0]).Split(',');

            // The single argument must hold four comma-separated parts: service name, begin time,
            // end time and interval in seconds.
            if(inputParam.Length != 4)
            {

                // simple logging 
                Log("Wrong number of input argument : " + args[0]);
            
            }
            else
            {
              
                // set values of the input parameter

                _serviceName = inputParam[0].Trim();
                // Times are expected as "HH:mm:ss"; they are only checked when the timer fires, so
                // a bad value is logged on every tick rather than at startup.
                _beginTime = inputParam[1].Trim();
                _endTime = inputParam[2].Trim();

                // convert the string to integer 

                var strDurationValue = inputParam[3].Trim();
                // A failed parse leaves _duration at 0, so the timer fires once and never repeats;
                // values are seconds, e.g. "60" gives a 60000 ms period.
                int.TryParse(strDurationValue, out _duration);

                // The mutex is named after the monitored service, so a second copy for the same
                // name exits instead of starting a second timer.
                using (var mutex = new Mutex(false, GetWinserviceNameHelper(_serviceName)))
                {

                    // ensure a single instance 

                    if (mutex.WaitOne(0, false))
                    {

                        // path where the log is stored

                        _logPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                        string serviceName = _serviceName;

                        // set timer to the given duration in seconds
                        int duration = (_duration) * 1000;
                        // Due time 0 runs the first check at once; the timer is kept referenced
                        // until after the wait so it is not collected while Main blocks.
                        Timer timer = new Timer(TimerElapsed, serviceName, 0, duration);

                        // main execution area 
                        AutoResetEvent autoEvent = new AutoResetEvent(false);

                        // always wait for call to stop
                        autoEvent.WaitOne();

                        // main application is stopped, then stop the timer also
                        timer?.Dispose();

                    }
                    else
                    {

                        // another instance is still running, end the current execution
                        Environment.Exit(Environment.ExitCode);
                    
                    }
                }
            }
            
        }

        private static string GetWinserviceNameHelper(string serviceName)
        {

            // check the value if null or empty, then just return the default value
            if (string.IsNullOrEmpty(serviceName))
            {

                // A null or empty name falls back to the shared mutex name.
                return "WinServiceHelper";
            
            }

            // Only a trimmed name of exactly 27 characters (the service name and its one-digit id) adds its last character to the mutex
            // name; every other name shares the plain "WinServiceHelper" mutex and so blocks the
            // others.
            return "WinServiceHelper" + (serviceName.Trim().Length == 27 ? serviceName.Substring(serviceName.Trim().Length - 1, 1) : string.Empty);
        }

        /// <summary>
        /// An empty part such as in "06::00" fails TryParse and rejects the whole time.
        /// </summary>
        private static bool AreAllElementsNumbers(string[] list)
        {
            foreach (string element in list)
            {
                if (!int.TryParse(element, out int result)) return false;
            }
            return true;
        }

        /// <summary>
        /// The lock keeps a slow Start from overlapping with the next tick when the interval is
        /// short.
        /// </summary>
        private static void TimerElapsed(object state)
        {

            // ensure single execution only
            lock (timerLock) 
            {

                // get the values of the input parametsrs
                string[] saBeginTime = _beginTime.Split(':');
                // Parsing happens on every tick, so the window can be compared with the current
                // local time without caching.
                string[] saEndTime = _endTime.Split(':');

                // check if input argument has 3 parts time 
                if (saBeginTime.Length != 3 || saEndTime.Length != 3)
                {
                   
                    Log("Wrong number of input time argument");
                    return;
                
                }

                // check if each part of the time value only contains number
                if (!AreAllElementsNumbers(saBeginTime) || !AreAllElementsNumbers(saEndTime))
                {

                    Log("Some of the input time is not with valid numeric format");
                    return;    

                }

                // TimeSpan accepts out-of-range parts, so "25:00:00" becomes one day and one hour,
                // which is past any time of day.
                TimeSpan start = new TimeSpan(int.Parse(saBeginTime[0]), int.Parse(saBeginTime[1]), int.Parse(saBeginTime[2]));
                TimeSpan end = new TimeSpan(int.Parse(saEndTime[0]), int.Parse(saEndTime[1]), int.Parse(saEndTime[2]));

                TimeSpan now = DateTime.Now.TimeOfDay;

                // The window is compared within one day only, so a begin time later than the end
                // time never matches and no check ever runs.
                if ((now < start || now > end))
                {

                    // end the execution if current time is not in the window specified on when the service to be monitored will be executed
                    return;

                }

                // get the state of the service to monitored
                var isAUTOWinserviceRunning = GetService((string)state);

                // this means, the service is installed
                if (isAUTOWinserviceRunning != null)
                {

                    // Any status other than Running, including StartPending, leads to a Start
                    // call, which throws and is logged if the service is not stopped.
                    if (isAUTOWinserviceRunning.Status != ServiceControllerStatus.Running)
                    {

                        // start the service                        
                        try
                        {

                            // Start only requests the start and returns without waiting for
                            // Running.
                            isAUTOWinserviceRunning.Start();

                            Log("BRIRARIAHardwareWinService started by WinserviceHelper successfully");

                        }
                        catch (Exception exc)
                        {

                            Log(exc.Message);
                        }

                    }
                    else
                    { 
                    
                        // nothing is logged here, as the application to be monitored provides its own information in the logs/DB on its own
                    
                    }
                }
                else
                {

                    // nothing is logged here, as the application to be monitored provides its own information in the logs/DB on its own

                }

            }

        }

        /// <summary>
        /// Both streams are read before WaitForExit so a full output buffer cannot block the child
        /// process.
        /// </summary>
        private static void ExecuteTaskKill()
        {
            try
            {

                // create the process to execute taskkill
                var process = new Process()
                {

                    StartInfo = new ProcessStartInfo
                    {

                        FileName = "cmd.exe",
                        Arguments = "/C taskkill /F /IM BRIRARIAHardwareWinService.exe",
                        Verb = "runas", // Run as administrator
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                        UseShellExecute = false,
                        CreateNoWindow = true

                    }

                };

                // start the os command line

                process.Start();

                // execute the order and wait for the output

                string output = process.StandardOutput.ReadToEnd();
                // Reading error after output to end can stall if the child fills the error pipe
                // first.
                string error = process.StandardError.ReadToEnd();

                // ensure the process is complete

                process.WaitForExit();

                if (process.ExitCode == 0)
                {
                    Log($"BRIRARIAHardwareWinService Service terminated successfully.\n");
                }
                else
                {
                    Log($"Error terminating service: {error}.\n");
                }

            }
            catch (Exception ex)
            {

                Log($"An error occurred: {ex.Message}.\n");
            
            }
        }

        /// <summary>
        /// The lock serialises appends from the timer thread and the main thread to the same file.
        /// </summary>
        private static void Log(string message)
        {

            // ensure only one thread writes to the log at a time

            lock (logLock) 
            {

                // fall back to the application folder if the log path is not set yet
                string logDirectory = string.IsNullOrEmpty(_logPath) ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) : _logPath;

                // Each entry is a timestamp line, the message and a separator line.
                File.AppendAllLines(logDirectory + "\\WinServiceHelper.txt", new string[]
                {

                    DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                    message,
                    "------------------------"
                
                });

            }
        }

        /// <summary>
        /// Tries to find a service controller by the name.
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns>A ServiceController instance on success, otherwise null.</returns>
        private static ServiceController GetService(string serviceName)
        {
            // The controller is disposed only when lookup fails; on success the caller receives it
            // undisposed.
            ServiceController service = null;
            bool dispose = false;
            try
            {
                service = new ServiceController(serviceName);
                // Reading Status forces the lookup, which throws InvalidOperationException when
                // the service is not installed.
                var serviceStatus = service.Status;
                return service;
            }
            catch (InvalidOperationException ex) // The servicename does not exist
            {
                Log($"GetService() error -> {ex.Message}");
                dispose = true;
                return null;
            }
            finally
            {
                if (dispose && service != null)
                    service.Dispose();

            }
        }
    }
}
