/*
 * Checks a hardware license lock through a COM component and reports the outcome as one
 * LockStatusIndependent value. VerifyLock creates the component, takes a machine-wide named
 * semaphore, and logs in with the adaptor's user key. It then passes the component's error code,
 * special ID and serial number to CheckForError, which also checks a CRC32 of the control file
 * when the code is zero. A message gives ReadError, an exception gives UnRegistyeredLockError, and
 * the finally block disconnects the device and releases the semaphore.
 */
using System;

using System.Linq;

namespace Briraria.LockAdaptor.Independent
{
    public class TinyLock : ILockIndependent
    {

        #region Variables
        private const string _crc_381 = "3487323207";
        private const string _crc_471 = "2203631261";

        private Briraria.Logging.ILogProvider _LogProvider { get; set; }
        /// <summary>
        /// Supplies the user key sent to the lock and the serial number the lock must report.
        /// </summary>
        private LockAdaptor _adaptor { get; set; }
        #endregion
        #region CTor

        public TinyLock(LockAdaptor adaptor, Briraria.Logging.ILogProvider logProvider)
        {
            _adaptor = adaptor;
            _LogProvider = logProvider;
        }
        #endregion


        #region Verify Lock
        public LockStatusIndependent VerifyLock(string releaseDate)
        {

            string msgError = string.Empty;
            TINYLib.Tiny objTiny = null;
            bool acquired = false;

            // Named with an initial and maximum count of one, so only one thread or process on the
            // machine can talk to the device at a time.
            System.Threading.Semaphore s = new System.Threading.Semaphore(1, 1, "DongleSemaphore");
            try
            {
                string tinyServerNameOrIP = new System.Configuration.AppSettingsReader().GetValue("TinyServerNameOrIP", typeof(System.String)).ToString();

                TINYLib.Tiny objTinyA = (TINYLib.Tiny)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("0CA5A93D-F6BD-4398-809A-9F767276EF77")));

                objTinyA.ShowTinyInfo = false;


                objTiny = objTinyA;
                s.WaitOne();
                // Set only after WaitOne returns, so the finally block releases only a slot this
                // call holds; a failure while creating the component skips the release.
                acquired = true;
                objTiny.Initialize = true;
                objTiny.UserPassWord = _adaptor.Userkey;

                objTiny.ShowTinyInfo = true;

                // The error code, special ID and serial number are read from the component after
                // login, so CheckForError sees the state of this session.
                msgError = CheckForError(objTiny.TinyErrCode, objTiny.SpecialID, objTiny.SerialNumber);

                if (!string.IsNullOrEmpty(msgError))
                {
                    _LogProvider.Log(
        string.Format(
            "VerifyLock Reading TinyLock Error \r\n {0}",
            msgError),
        Briraria.Logging.LogLevel.Verbose);
                    return LockStatusIndependent.ReadError;
                }
            }
            catch (Exception exT)
            {
                string exMessage = string.Empty;
                // Whichever message is picked, every exception ends in UnRegistyeredLockError, and
                // the finally block still runs.
                if (exT.Message.IndexOf("80040154") > 0)
                    exMessage = "فایل قفل روی این کامپیوتر رجیستر نشده است";
                else if (exT.Message.IndexOf("8007007") > 0)
                    exMessage = "فایل قفل موجود نمی باشد";
                else
                {
                    exMessage = exT.Message;
                    if (exMessage.Contains("Class not registered (Exception from HRESULT: 0x80040154 (REGDB_E_CLASSNOTREG))"))
                        exMessage = "لطفاً درایور قفل را نصب کنید";
                    exMessage = exT.Message;
                }

                return LockStatusIndependent.UnRegistyeredLockError;
            }
            finally
            {
                // Disconnects only if the component was created; objTiny stays null when creation
                // throws.
                if (objTiny != null)
                {
                    objTiny.ShowTinyInfo = false;
                    objTiny.DisconnectFromTinyHID();
                }
                if (acquired)
                    s.Release(1);
            }

            return LockStatusIndependent.Ok;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Maps codes 1 to 8 to fixed messages and any other nonzero code to a generic one; for
        /// example, 9 gives "( Code = 9 ) Error Code = 9". Code 0 passes only if the CRC, special
        /// ID and serial number all match, and an empty result means success.
        /// </summary>
        private string CheckForError(short errCode, string SpecID, string SerialNo)
        {
            string msgResult = string.Empty;
            switch (errCode)
            {

                case 0:
                    if (!CheckCRC())
                        msgResult = "Lock CRC Failed";
                    break;
                case 1:
                    msgResult = "قفل سخت افزاری یافت نشد";
                    break;
                case 2:
                    msgResult = "کلمه عبور قفل نامعتبر است";
                    break;
                case 3:
                    msgResult = "Lock Change";
                    break;
                case 4:
                    msgResult = "Error in writhin";
                    break;
                case 5:
                    msgResult = "Error in Network init";
                    break;
                case 6:
                    msgResult = "سرویس قفل متوقف است یا نام سرور قفل نامشخص میباشد";
                    break;
                case 7:
                    msgResult = "Error Login permission In Lock";
                    break;
                case 8:
                    msgResult = "Error in Packet Sniff";
                    break;
                default:
                    msgResult = "Error Code = " + errCode.ToString();
                    break;

            }


            // Identity checks run only when code 0 passed the CRC. The special ID is upper-cased
            // before it is compared, while the serial number must match the adaptor's value
            // exactly, case included.
            if (string.IsNullOrEmpty(msgResult))
            {
                if (!SpecID.ToUpper().Equals("YOUR_SPECIAL_ID"))
                {
                    msgResult = "شناسه ویژه قفل نادرست است";
                }

                if (string.IsNullOrEmpty(msgResult) && !SerialNo.Equals(_adaptor.SerialNumber))
                {
                    msgResult = "شماره سریال قفل نادرست است";
                }
            }
            // Any failure message is prefixed with its code, so a code of 2 becomes "( Code = 2 )
            // " followed by the password message.
            if (!msgResult.Trim().Equals(string.Empty))
                msgResult = "( Code = " + errCode.ToString() + " ) " + msgResult;

            return msgResult;

        }

        private bool CheckCRC()
        {
            bool result = false;

            // If the control file is missing from the system directory, the result stays false and
            // code 0 is reported as a CRC failure.
            string tinyPath = Environment.SystemDirectory + "\\" + "Tiny.ocx";
            if (System.IO.File.Exists(tinyPath))
            {
                using (CrcStream stream = new CrcStream(new System.IO.FileStream(tinyPath, System.IO.FileMode.Open, System.IO.FileAccess.Read)))
                {
                    byte[] b = new byte[stream.Length];
                    // The CRC32 is compared as a decimal string with the stored constant.
                    result = stream.GetCRC32(b, 0, b.Length).ToString().Trim().Equals(_crc_381);
                }
            }

            return result;
        }

        #endregion

    }
    public static class Tools
    {
        /// <summary>
        /// Gives the creation, last-access and last-write times the same value. Any exception is
        /// swallowed, so a failure can leave the earlier timestamps changed and the later ones
        /// untouched.
        /// </summary>
        public static void ChangeFileDateAttributes(string path, DateTime dateTime)
        {
            try
            {
                System.IO.File.SetCreationTime(path, dateTime);
                System.IO.File.SetLastAccessTime(path, dateTime);
                System.IO.File.SetLastWriteTime(path, dateTime);
            }
            catch
            {
                return;
            }
        }
    }
}
