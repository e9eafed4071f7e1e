/*
 * Compares the machine's disk serial and processor id with the values stored in the lock adaptor,
 * but only when the adaptor asks for a hardware check. A mismatch is logged and then reported as a
 * lock status.
 */
using System;
using Briraria.Logging;
using Briraria.LockAdaptor;

namespace Briraria.Lock
{
    public class HardwareCheckLock : ILock
    {
        readonly LockAdaptor.LockAdaptor _adaptor;
        ILogProvider _LogProvider { get; set; }

        public HardwareCheckLock(LockAdaptor.LockAdaptor adaptor, ILogProvider LogProvider)
        {
            _adaptor = adaptor;
            _LogProvider = LogProvider;
        }

        /// <summary>
        /// The release date is not used, and without the hardware flag the result is always Ok.
        /// </summary>
        public LockStatus VerifyLock(string releaseDate)
        {
            if (_adaptor.IsBasedOnHardwareInfoCheck)
            {
                var err = string.Empty;
                if (!CheckForHardwareInfo(out err))
                {
                    _LogProvider.Log(string.Format("CheckForHardwareInfo Error \r\n {0}", err), LogLevel.Error);
                    return LockStatus.CheckHardwareSpecificationFailed;
                }
            }

            return LockStatus.Ok;
        }
        
         public void Dispose()
         {
             GC.SuppressFinalize(this);
         }
        #region Hardware lock


        /// <summary>
        /// Comparisons ignore case. When both stored values are set, the check fails only if
        /// neither one matches, so one matching part is enough. When only one value is set, that
        /// one must match, and when neither is set, the check passes.
        /// </summary>
        bool CheckForHardwareInfo(out string err)
        {
            var bResult = true;
            err = string.Empty;

            string model, type, serialno, cpuID;
            model = type = serialno = cpuID = string.Empty;
            GetHardwareInfo(out model, out type, out serialno, out cpuID);
            serialno = serialno.ToUpper();
            cpuID = cpuID.ToUpper();

            if (!_adaptor.HDDSerialNo.Trim().Equals(string.Empty) && !_adaptor.CpuSerialNo.Trim().Equals(string.Empty))
            {
                if (!_adaptor.HDDSerialNo.Trim().ToUpper().Equals(serialno) && !_adaptor.CpuSerialNo.ToUpper().Trim().Equals(cpuID))
                    bResult = false;
            }
            else

                if (!_adaptor.HDDSerialNo.Trim().Equals(string.Empty))
                {
                    if (!_adaptor.HDDSerialNo.Trim().ToUpper().Equals(serialno))
                        bResult = false;
                }
                else
                    if (!_adaptor.CpuSerialNo.Trim().Equals(string.Empty))
                    {
                        if (!_adaptor.CpuSerialNo.Trim().ToUpper().Equals(cpuID))
                            bResult = false;
                    }


            if (!bResult)
                err = "مشخصات قفل << سیستم >> نامعتبر می باشد";

            // Success is read back from err being empty, which happens only when bResult stayed
            // true.
            return err.Trim().Equals(string.Empty);
        }

        /// <summary>
        /// سیستم را برای چک بودن مشخصاتش جست و جو می کند
        /// </summary>
        void GetHardwareInfo(out string type, out string model, out string serial,out string cpuID)
        {
            // The parameter names here are in a different order from the caller's, but GetHwInfo's
            // own order swaps them back. As a result the caller's model variable still receives
            // the drive model and its type variable receives the interface type.
            var oHardwareInfo = new GetHardwareInfo();

            cpuID = oHardwareInfo.GetCpuId();
            oHardwareInfo.GetHwInfo(out type, out model, out serial);


        }
        #endregion  
    }
}
