using System;
using System.Collections.Generic;
using System.Globalization;
using Bootstrapper;
using LorneNia.ServiceReference1;

namespace LorneNia
{
    /// <summary>
    /// The school export of the hardware service: each punch read from a clock is sent to the
    /// school service (regLogin, sendTransaction) as one transaction of the school whose code the
    /// service settings hold (SchoolCode). The device workers that use it register themselves; the
    /// last one to stop finalizes it.
    /// </summary>
    public class LorneNia
    {
        private readonly object _lock = new object();
        private regLoginSoapClient _client;
        private string _schoolCode = string.Empty;

        public bool IsInitialize { get; private set; }

        public IHardwareThreadConfig HardwareThreadConfig { get; set; }

        public List<IHardwareThread> HardwareThreadList { get; } = new List<IHardwareThread>();

        public void AddHardwareThreadToList(IHardwareThread hardwareThread)
        {
            lock (_lock)
            {
                if (!HardwareThreadList.Contains(hardwareThread))
                    HardwareThreadList.Add(hardwareThread);
            }
        }

        public void RemoveHardwareThreadFromList(IHardwareThread hardwareThread)
        {
            lock (_lock)
            {
                HardwareThreadList.Remove(hardwareThread);
            }
        }

        /// <summary>
        /// Reads the school code and opens the client of the "regLoginSoap" endpoint of the
        /// program's configuration. IsInitialize stays false when either is missing.
        /// </summary>
        public void InitialModule()
        {
            lock (_lock)
            {
                IsInitialize = false;
                _schoolCode = HardwareThreadConfig?.GetHardwareThreadConfig("SchoolCode")?.ToString() ?? string.Empty;
                if (string.IsNullOrWhiteSpace(_schoolCode) || _schoolCode == "0")
                    return;
                _client?.Abort();
                _client = new regLoginSoapClient("regLoginSoap");
                IsInitialize = true;
            }
        }

        /// <summary>
        /// Sends the record as one transaction: student = card id, date yyyy/MM/dd, time HH:mm:ss,
        /// type = the record's IO type. Returns the service's answer, 1 when it kept the record.
        /// </summary>
        public int SaveRecord(BrirariaClocks.ClockRecord crec, string hardwareName)
        {
            lock (_lock)
            {
                if (!IsInitialize || crec == null)
                    return 0;
                var students = new ArrayOfString { crec.ID.ToString() };
                var times = new ArrayOfString { crec.DateTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture) };
                var types = new[] { (byte)crec.IOType };
                return _client.sendTransaction(_schoolCode, hardwareName ?? string.Empty,
                    crec.DateTime.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture), students, times, types, 1);
            }
        }

        public void FinilizeModule()
        {
            lock (_lock)
            {
                try
                {
                    _client?.Close();
                }
                catch (Exception)
                {
                    _client?.Abort();
                }
                _client = null;
                IsInitialize = false;
            }
        }
    }
}
