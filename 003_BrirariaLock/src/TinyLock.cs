/*
 * Checks a Tiny hardware key on behalf of ILock callers. VerifyLock reads an app setting, creates
 * the Tiny object, waits on a machine-wide named semaphore so that one holder at a time uses the
 * dongle, sets the adaptor's user key, and passes the device's error code, special ID and serial
 * number to CheckForError. CheckForError turns a device error into a message; on a clean read it
 * also runs CheckCRC over Tiny.ocx and then compares the special ID and the serial number. A
 * non-empty message yields ReadError, and any exception yields UnRegistyeredLockError. The finally
 * block always disconnects the device and releases the semaphore if it was taken.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using Briraria.LockAdaptor;
using Briraria.Logging;
using TINYLib;

namespace Briraria.Lock{
  public class TinyLock : ILock{
        #region CRCsHash
        /// <summary>
        /// Compared in CheckCRC with the decimal text of the CRC32 computed over Tiny.ocx.
        /// </summary>
        private const string _crc_381 = "3487323207";// for Release Build
        private const string _crc_471 = "2203631261";// for Debug Build
        #endregion CRCsHash

        #region Properties
        private ILogProvider _LogProvider { get; set; }
        private Briraria.LockAdaptor.LockAdaptor _adaptor { get; set; }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// The adaptor supplies the user key written to the device and the serial number the device
        /// must report.
        /// </summary>
        public TinyLock(Briraria.LockAdaptor.LockAdaptor adaptor,ILogProvider logProvider)
        {
            _adaptor = adaptor;
            _LogProvider = logProvider;
        }
        #endregion Constructor

        public LockStatus VerifyLock(string releaseDate)
        {
            string res = string.Empty;
            Tiny hwkey = null;
            bool acquired = false;
            // Count 1 with a maximum of 1 makes the named semaphore a cross-process mutex; each
            // call opens the existing semaphore or creates it.
            Semaphore semaphore = new Semaphore(1, 1, "DongleSemaphore");
            try
            {

                // AppSettingsReader.GetValue throws if the key is missing, so a missing setting
                // ends in the catch block as UnRegistyeredLockError before any device object
                // exists.
                string serverIp = new AppSettingsReader().GetValue("TinyServerNameOrIP", typeof(string)).ToString();
                hwkey = new Tiny();
                hwkey.ShowTinyInfo = false;
                // WaitOne has no timeout, so a process that never releases blocks this call;
                // acquired records the wait so finally releases only what it took.
                acquired = semaphore.WaitOne();
                hwkey.Initialize = true;
                hwkey.UserPassWord = _adaptor.Userkey;
                hwkey.ShowTinyInfo = true;

                // Check For Errors
                res = this.CheckForError(hwkey.TinyErrCode, hwkey.SpecialID, hwkey.SerialNumber);
                // Every non-empty message, including a CRC failure or an ID or serial mismatch, is
                // logged and reported as ReadError.
                if (!string.IsNullOrEmpty(res)){
                    _LogProvider.Log(string.Format("VerifyLock Reading TinyLock Error \r\n {0}", res), Briraria.Logging.LogLevel.Error);
                    return LockStatus.ReadError;
                }

            }
            catch (Exception ex)
            {
                string msg = string.Empty;
                // IndexOf > 0 requires the code to appear after the first character; a message
                // that starts with the code falls through to the else branch.
                if (ex.Message.IndexOf("80040154") > 0)
                {
                    msg = "فایل قفل روی این کامپیوتر رجیستر نشده است";
                }
                else if (ex.Message.IndexOf("8007007") > 0)
                {
                    msg = "فایل قفل موجود نمیباشد";
                }
                else
                {
                    msg = ex.Message;
                    if (msg.Contains("Class not registered (Exception from HRESULT: 0x80040154 (REGDB_E_CLASSNOTREG))"))
                        msg = "لطفاً درایور قفل را نصب کنید";
                    msg = ex.Message;
                }
                // All three branches end with the same status, whatever message was built.
                return LockStatus.UnRegistyeredLockError;
            }
            finally
            {
                // hwkey is still null when the failure came before its construction, for example
                // from the settings read, so there is nothing to disconnect.
                if (hwkey != null)
                {
                    hwkey.ShowTinyInfo = false;
                    hwkey.DisconnectFromTinyHID();
                }
                // Releasing a semaphore that is already at its maximum count throws
                // SemaphoreFullException, which is why the release is tied to a successful wait.
                if (acquired)
                    semaphore.Release();
            }
            // Reached only when CheckForError returned an empty string and no exception was
            // thrown.
            return LockStatus.Ok; 
        }

        /// <summary>
        /// Returns an empty string only when the device reports OK, the CRC matches, and both the
        /// special ID and the serial number match; otherwise it returns a message prefixed with the
        /// code.
        /// </summary>
        private string CheckForError(short errCode, string SpecID, string SerialNo)
        {
            string res = string.Empty;
            switch (errCode)
            {
                case (short)TinyConstants.eTinyOK:
                    // The DLL CRC is checked only when the device reports success; every other
                    // code already produces a message.
                    if (!this.CheckCRC())
                        res = "Lock CRC Failed";
                    break;
                case (short)TinyConstants.eTinyNotFound:
                    res = "قفل سخت افزاری یافت نشد";
                    break;
                case (short)TinyConstants.eTinyBadPassword:
                    res = "کلمه عبور قفل نامعتبر است";
                    break;
                case (short)TinyConstants.eTinyNewDevice:
                    res = "Lock Change";
                    break;
                case (short)TinyConstants.eTinyWriteError:
                    res = "Error in writhin";
                    break;
                case (short)TinyConstants.eTinyNetworkError:
                    res = "Error in Network init";
                    break;
                case (short)TinyConstants.eTinyServiceError:
                    res = "سرویس قفل متوقف است یا نام سرور قفل نامشخص میباشد";
                    break;
                case (short)TinyConstants.eTinyLogonError:
                    res = "Error Login permission In Lock";
                    break;
                case (short)TinyConstants.eTinySniffBufferInErr:
                    res = "Error in Packet Sniff";
                    break;
                default:
                    // An unlisted code, such as 42, gives "Error Code = 42".
                    res = "Error Code = " + errCode;
                    break;
            }
            // ID and serial checks run only after a clean device read and CRC, so only the first
            // failure is reported.
            if (string.IsNullOrEmpty(res))
            {
                // The device ID is upper-cased before an exact comparison; a null SpecID would
                // throw, and VerifyLock would map that to UnRegistyeredLockError.
                if (!SpecID.ToUpper().Equals("DORVINEX8964431"))
                {
                    res = "شناسه ویژه قفل نادرست است";
                }
                // The serial number is compared exactly, with case, against the adaptor's value.
                if (string.IsNullOrEmpty(res) && !SerialNo.Equals(this._adaptor.SerialNumber))
                {
                    res = "شماره سریال قفل نادرست است";
                }
            }

            // For example, errCode 0 with a wrong serial number yields "( Code = 0 ) " followed by
            // the serial message.
            if (!res.Trim().Equals(string.Empty))
                res = "( Code = " + errCode.ToString() + " ) " + res;

            return res;
        }
        /// <summary>
        /// Returns false when Tiny.ocx is absent, so a missing file counts as a CRC failure.
        /// </summary>
        private bool CheckCRC()
        {
            bool res = false;
            string dllPath = System.Environment.SystemDirectory + "\\Tiny.ocx";
            if (System.IO.File.Exists(dllPath))
            {
                using (CrcStream s = new CrcStream(new System.IO.FileStream(dllPath, System.IO.FileMode.Open, System.IO.FileAccess.Read)))
                {
                    byte[] buf = new byte[s.Length];
                    // The CRC value is turned into a trimmed decimal string and compared with
                    // _crc_381.
                    res = (s.GetCRC32(buf, 0, buf.Length).ToString().Trim().Equals(_crc_381));
                }
            }
            return res;
        }
  }
}
