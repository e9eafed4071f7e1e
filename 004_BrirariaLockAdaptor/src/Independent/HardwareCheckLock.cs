/*
 * Checks that this machine's disk serial or CPU id matches the values stored in the lock adaptor,
 * but only when the adaptor asks for a hardware check. VerifyLock calls the private check, which
 * reads the current values through GetHardwareInfo and compares them with the stored ones,
 * ignoring case. On a mismatch it logs the reason and returns a failure status.
 */
using System;
using Briraria.Logging;

namespace Briraria.LockAdaptor.Independent
{
    public class HardwareCheckLock : ILockIndependent
    {
        public HardwareCheckLock(LockAdaptor adaptor, ILogProvider LogProvider)
        {
            _adaptor = adaptor;
            _LogProvider = LogProvider;
        }

        /// <summary>
        /// The release date is not used here. When the adaptor does not request a hardware check,
        /// the result is always Ok.
        /// </summary>
        public LockStatusIndependent VerifyLock(string releaseDate)
        {

            if (_adaptor.IsBasedOnHardwareInfoCheck)
            {
                var err = string.Empty;
                if (!CheckForHardwareInfo(out err))
                {
                    _LogProvider.Log(string.Format("CheckForHardwareInfo Error " + "\r\n" + " {0}", err), LogLevel.Error);
                    return LockStatusIndependent.CheckHardwareSpecificationFailed;
                }
            }


            return LockStatusIndependent.Ok;
        }



        public void Dispose()
        {
            // The class holds no unmanaged resources, so disposing only suppresses finalization.
            GC.SuppressFinalize(this);
        }


        #region ******************************* CheckForHardwareInfo **************************

        private bool CheckForHardwareInfo(out string err)
        {
            bool success = true;
            err = string.Empty;

            string model = string.Empty;
            string type = string.Empty;
            string serial = string.Empty;
            string cpuID = string.Empty;

            GetHardwareInfo(out model, out type, out serial, out cpuID);


            cpuID = cpuID.ToUpper();
            serial = serial.ToUpper();
            // When both stored values are set, the check fails only if neither the disk serial nor
            // the CPU id matches, so one match is enough. When only one is set, that one must
            // match. When neither is set, the check passes.
            if ((!_adaptor.HDDSerialNo.Trim().Equals(string.Empty)) && (!_adaptor.CpuSerialNo.Trim().Equals(string.Empty)))
            {
                if ((!_adaptor.HDDSerialNo.Trim().ToUpper().Equals(serial)) && (!_adaptor.CpuSerialNo.ToUpper().Trim().Equals(cpuID)))
                    success = false;
            }
            else if ((!_adaptor.HDDSerialNo.Trim().Equals(string.Empty)))
            {
                if (!_adaptor.HDDSerialNo.Trim().ToUpper().Equals(serial))
                    success = false;
            }
            else if ((!_adaptor.CpuSerialNo.Trim().Equals(string.Empty)))
            {
                if (!_adaptor.CpuSerialNo.Trim().ToUpper().Equals(cpuID))
                    success = false;
            }


            if (!success)
                err = "مشخصات قفل << سیستم >> نامعتبر می باشد";

            // Success is derived from err staying empty, which happens only when no mismatch was
            // found.
            return err.Trim().Equals(string.Empty);

        }


        /// <summary>
        /// The caller compares only the serial and cpuID outputs. The model and type values are
        /// read but not checked.
        /// </summary>
        private void GetHardwareInfo(out string type, out string model, out string serial, out string cpuID)
        {
            GetHardwareInfo hardwareInfo = new GetHardwareInfo();

            cpuID = hardwareInfo.GetCpuId();

            hardwareInfo.GetHwInfo(out type, out model, out serial);

        }


        #endregion




        private ILogProvider _LogProvider { get; set; }
        private LockAdaptor _adaptor;
    }
}
