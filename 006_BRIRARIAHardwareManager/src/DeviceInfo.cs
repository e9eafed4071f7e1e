/*
 * Plain data record that ApiCall.SendRequest fills and Json.NET serializes as one element of the
 * posted array. ProductType defaults to 128 and the customer fields to empty strings; properties
 * SendRequest leaves unset still serialize with their type defaults.
 */
using System;

namespace BRIRARIA.HardwareManager
{
    public class DeviceInfo
    {
        public long Id { get; set; }
        public int LockType { get; set; }
        public string Identify { get; set; }
        public string DeviceSerial { get; set; }
        public int ProductType { get; set; } = 128;
        public string CustomerName { get; set; } = string.Empty;
        public string CustomerContact { get; set; } = string.Empty;
        public DateTime PersistOn { get; set; }
        public long PersistBy { get; set; }
        public bool FromQR { get; set; }
        public string BachNumber { get; set; }
        public int TryCount { get; set; }
    }
}
