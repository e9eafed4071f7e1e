/*
 * Checks for a Rockey4ND dongle and confirms it belongs to this installation. VerifyLock loads the
 * dongle passwords from the adaptor's user key, searches for plugged dongles, opens each one it
 * found, and reads its special ID and user ID. It then passes the last driver status, the special
 * ID and the serial text to CheckForErrorRockey. That method turns a non-zero status into a
 * message; on success it also hashes the driver DLL through CheckCRCRockey and compares the
 * special ID and serial with the adaptor's values. The password fields are instance state that
 * each VerifyLock call may overwrite, and any non-empty message ends verification with an error
 * status.
 */
using System;
using Briraria.LockAdaptor;
using System.Threading;
using System.IO;
using Briraria.Logging;

namespace Briraria.Lock
{
    public class RockyLock : ILock
    {
        #region "Property"
        /// <summary>
        /// Expected CRC values, kept as text, for the 32-bit network, 64-bit network and
        /// single-user driver DLLs. CheckCRCRockey picks one of them by mode and by which DLL file
        /// exists.
        /// </summary>
        private const string _crc_RockeyNet32 = "922405748";
        private const string _crc_RockeyNet64 = "117753100";
        private const string _crc_RockeySingle = "1850145323";
        private const ushort RY_FIND = 1;
        private const ushort RY_FIND_NEXT = 2;
        private const ushort RY_OPEN = 3;
        private const ushort RY_CLOSE = 4;
        private const ushort RY_READ = 5;
        private const ushort RY_READ_USERID = 10;
        /// <summary>
        /// لایه اصلی لت فایل
        /// </summary>
        ILogProvider _LogProvider { get; set; }
        // تطبیق دهنده
        private Briraria.LockAdaptor.LockAdaptor _adaptor { get; set; }

        // p1 , p2 Key for Rockey
        private ushort _p1 = 0, _p2 = 0, _p3 = 0, _p4 = 0;

        //  p1_next , p2_next  Used For  Next lock / Extended Lock  
        private ushort _p1_Next = 0, _p2_Next = 0;
        #endregion

        /// <summary>
        /// Keeps the adaptor and log provider. Nothing touches the hardware until VerifyLock runs,
        /// and that method reads the adaptor's settings again on every call.
        /// </summary>
        public RockyLock( Briraria.LockAdaptor.LockAdaptor adaptor , ILogProvider LogProvider ) {
            _adaptor = adaptor;
            _LogProvider = LogProvider;
        }

        /// <summary>
        /// Only suppresses finalization; the dongle object is local to VerifyLock and is dropped
        /// there, so there is nothing else to release here.
        /// </summary>
        public void Dispose() {
            GC.SuppressFinalize( this );
        }

        #region "Lock Methods"

        /// <summary>
        /// متد اعتبار سنجی قفل
        /// </summary>
        /// <param name="releaseDate">تاریخ آزادسازی برنامه</param>
        /// <returns>وضعیت قفل</returns>
        public LockStatus VerifyLock( string releaseDate ) {
            // Receives the text from CheckForErrorRockey; any non-empty value ends the call with
            // an error status.
            string ErrorMsg = string.Empty;
            // One 1000-byte buffer is passed to every Rockey call; RY_READ fills it from address
            // 0, and the special ID is taken from its first 30 bytes.
            Byte[] buffer = new Byte[ 1000 ];
            object outBuffer = new object();

            ushort addr = 0 , length = 0;

            ushort toFindMaxDevice = 0;
            uint serialNumberFound = 0;
            // Starts at 1 and is reset to 1 before each RY_OPEN.
            uint actualMouduleFoundSN = 1; /* default to "1" */
            ulong ret = 0;
            ushort numberOfRockeyFound = 0;
            // Only element 0 is ever passed to the driver, so every call shares that one slot.
            ushort[] myRockeyArray = new ushort[ 32 ];
            int cntDongleUsed = 0;
            Rockey4NDClass.Rockey4ND rockey = new Rockey4NDClass.Rockey4ND();
            lock ( rockey ) {
                // Adds a half-second pause to every verification.
                Thread.Sleep( 500 );// Is "Better" performance		

                #region "Do Verfy"
                try {
                    // The key is parsed only when hardware-info checking is off and the lock type
                    // is the multi-user one; otherwise the password fields keep their earlier
                    // values. Groups are hex, split on '-': "1A2B-3C4D" gives _p1 = 6699 and _p2 =
                    // 15437. A group above FFFF, or fewer than two groups, throws, and the catch
                    // below then returns UnRegistyeredLockError.
                    if ( _adaptor.IsBasedOnHardwareInfoCheck == false && _adaptor.LockType == LockType.Briraria_MultiUser ) {
                        string[] key = _adaptor.Userkey.Split( '-' );
                        _p1 = Convert.ToUInt16( key[ 0 ] , 16 );
                        _p2 = Convert.ToUInt16( key[ 1 ] , 16 );
                        // The third and fourth passwords are zeroed on every parse.
                        _p3 = 0;
                        _p4 = 0;

                        // A third and fourth group set the second password pair, which is tried
                        // whenever the first pair fails; with two or three groups that pair keeps
                        // its previous value.
                        if ( key.Length == 4 ) {
                            _p1_Next = Convert.ToUInt16( key[ 2 ] , 16 );
                            _p2_Next = Convert.ToUInt16( key[ 3 ] , 16 );
                        }
                    }

                    toFindMaxDevice = 0;
                    cntDongleUsed = 0;
                    outBuffer = buffer;

                    // Find how many dongle are plugged.
                    uint[] SerialNumberArray = new uint[ 32 ];
                    string SerialNumber = string.Empty, SpecialID = string.Empty, SNAddr = string.Empty, SNOutBuffer = string.Empty;
                    // In single-user mode RY_FIND is tried with the first password pair and, if
                    // that status is non-zero, again with the next pair. The returned value is a
                    // status, where 0 means a dongle was found.
                    if ( _adaptor.IsMultiUser == false ) {
                        numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_FIND , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1 , ref _p2 , ref _p3 , ref _p4 , buffer );
                        if ( numberOfRockeyFound != 0 )
                            numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_FIND , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1_Next , ref _p2_Next , ref _p3 , ref _p4 , buffer );

                    }

                    // SNAddr keeps, in decimal, the serial from this first find; it is the serial
                    // later compared with the adaptor's SerialNumber, even when further dongles
                    // are found.
                    SNAddr = serialNumberFound.ToString();
                    SpecialID = _adaptor.SpecialId;

                    // CheckForErrorRockey maps every non-zero code to some text, so a failed find
                    // here always returns FindLockError.
                    if ( ret != 0 || numberOfRockeyFound != 0 ) // no Dog found.
                    {
                        ErrorMsg = CheckForErrorRockey( ( _adaptor.IsMultiUser == true ? ret : ulong.Parse( numberOfRockeyFound.ToString() ) ) , SpecialID , SNAddr );
                        if ( string.IsNullOrEmpty( ErrorMsg ) == false ) {
                            _LogProvider.Log( string.Format( "VerifyLock Finding RockyLock Error \r\n {0}" , ErrorMsg ) , LogLevel.Info );
                            return LockStatus.FindLockError;
                        }
                    }
                    else // at least has extended lock ( one dongle plugged.) Find How many dongle are plugged 
                    {
                        // The serial from RY_FIND goes into slot 0. cntDongleUsed counts found
                        // dongles and sets how many times the finally block sends RY_CLOSE.
                        SerialNumberArray[ toFindMaxDevice ] = serialNumberFound; // Save the previous inquired one.
                        toFindMaxDevice++;
                        cntDongleUsed = 1;
                        // RY_FIND_NEXT repeats, each success storing its serial, until the driver
                        // returns non-zero. With two dongles, FIND stores serial A, FIND_NEXT
                        // stores B, and the next FIND_NEXT fails, leaving toFindMaxDevice = 2.
                        do {
                            if ( _adaptor.IsMultiUser == false ) {
                                numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_FIND_NEXT , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1 , ref _p2 , ref _p3 , ref _p4 , buffer );
                                if ( numberOfRockeyFound != 0 )
                                    numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_FIND_NEXT , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1_Next , ref _p2_Next , ref _p3 , ref _p4 , buffer );
                            }

                            if ( numberOfRockeyFound == 0 ) {
                                SerialNumberArray[ toFindMaxDevice ] = serialNumberFound; // Save the previous inquired one.
                                toFindMaxDevice++;
                                cntDongleUsed++;
                            }
                        } while ( ret == 0 && numberOfRockeyFound == 0 );

                        // Open one by one and read
                        for ( int i = 0 ; i < toFindMaxDevice ; i++ ) {
                            // Each stored serial is opened in turn. The first failure of an open,
                            // read or user-ID call breaks out of the loop, and that status is the
                            // one checked after it.
                            serialNumberFound = SerialNumberArray[ i ];

                            actualMouduleFoundSN = (uint) 1;
                            if ( _adaptor.IsMultiUser == false ) {
                                numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_OPEN , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1 , ref _p2 , ref _p3 , ref _p4 , buffer );
                                if ( numberOfRockeyFound != 0 )
                                    numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_OPEN , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1_Next , ref _p2_Next , ref _p3 , ref _p4 , buffer );
                            }

                            if ( ret != 0 || numberOfRockeyFound != 0 ) {
                                break;
                            }
                            else {
                                // Read the specialID
                                addr = 0;
                                // Reads 30 bytes from address 0; the text stops at the first zero
                                // byte, so bytes "AB" followed by 0 yield "AB".
                                length = 30;
                                if ( _adaptor.IsMultiUser == false ) {
                                    numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_READ , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref addr , ref length , ref _p3 , ref _p4 , buffer );
                                }
                                if ( ret != 0 || numberOfRockeyFound != 0 ) {
                                    break; 
                                }

                                if ( _adaptor.IsMultiUser )
                                    buffer = (byte[])outBuffer;

                                string RespoosedData = string.Empty;
                                for ( int j = 0 ; j < length ; j++ ) {
                                    if ( buffer[ j ] == 0 ) {
                                        break;
                                    }
                                    // Each byte becomes the char with the same code (0–255).
                                    RespoosedData += Convert.ToChar( buffer[ j ] ).ToString();
                                }
                                // With several dongles, SpecialID ends up holding the text of the
                                // last one read.
                                SpecialID = RespoosedData;

                                if ( _adaptor.IsMultiUser == false ) {
                                    // RY_READ_USERID uses the same password fallback; only its
                                    // status is used here.
                                    numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_READ_USERID , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1 , ref _p2 , ref _p3 , ref _p4 , buffer );
                                    if ( numberOfRockeyFound != 0 )
                                        numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_READ_USERID , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1_Next , ref _p2_Next , ref _p3 , ref _p4 , buffer );
                                }

                                if ( ret != 0 || numberOfRockeyFound != 0 ) {
                                    break;
                                }

                                SNOutBuffer = string.Format( "{0:X8}" , serialNumberFound );


                            } // End Else 
                        } // End For 



                    } // End of else 

                    // The final check uses the status of the last driver call. A status of 0 leads
                    // to the CRC, special-ID and serial checks; any other value returns ReadError.
                    ErrorMsg = CheckForErrorRockey( ( _adaptor.IsMultiUser == true ? ret : ulong.Parse( numberOfRockeyFound.ToString() ) ) , SpecialID , SNAddr );
                    if ( string.IsNullOrEmpty( ErrorMsg ) == false ) {
                        _LogProvider.Log( string.Format( "VerifyLock Reading RockyLock Error \r\n {0}" , ErrorMsg ) , LogLevel.Info );
                        return LockStatus.ReadError;
                    }



                }
                catch ( Exception ex ) {

                    // The message is chosen from the exception text: the class-not-registered code
                    // gets a registration or driver message, and anything else logs the raw
                    // message. IndexOf(...) > 0 does not count a match at position 0. Every
                    // exception, including a missing DLL file in CheckCRCRockey, returns
                    // UnRegistyeredLockError.
                    string msg = string.Empty;
                    if ( ex.Message.IndexOf( "80040154" ) > 0 )
                        msg = "فایل قفل روی این کامپیوتر رجیستر نشده است";
                    else
                        if ( ex.Message.IndexOf( "8007007" ) > 0 )
                        msg = "فایل قفل موجود نمیباشد";
                    else {
                        msg = ex.Message;
                        if ( msg.Contains( "Class not registered (Exception from HRESULT: 0x80040154 (REGDB_E_CLASSNOTREG))" ) )
                            msg = "لطفاً درایور قفل را نصب کنید";
                    }
                    _LogProvider.Log( string.Format( "VerifyLock Register RockyLock DLL Error \r\n {0}" , msg ) , LogLevel.Info );
                    return LockStatus.UnRegistyeredLockError;
                }

                #endregion

                #region Close Dongle 
                finally {
                    /** MultiUser dongle need not Close. */
                    if ( _adaptor.IsMultiUser == false ) {
                        // This runs after every return inside the try, including the error
                        // returns. In single-user mode RY_CLOSE is sent once per found dongle,
                        // retried with the next password pair if it fails; no close status is
                        // reported.
                        for ( int j = 0 ; j < cntDongleUsed ; j++ ) {
                            numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_CLOSE , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1 , ref _p2 , ref _p3 , ref _p4 , buffer );

                            if ( numberOfRockeyFound != 0 ) /* close rockey fail */
                            {
                                numberOfRockeyFound = rockey.Rockey( (ushort) Ry4Cmd.RY_CLOSE , ref myRockeyArray[ 0 ] , ref serialNumberFound , ref actualMouduleFoundSN , ref _p1_Next , ref _p2_Next , ref _p3 , ref _p4 , buffer );
                            }

                        } // End for 
                    }

                    rockey = null;
                }
                #endregion

            } // End lock 

            // Reached only when no error path has returned.
            return LockStatus.Ok;

        }
        #endregion

        #region Lock Error Code
        /// <summary>
        /// تنظیم کد خطای قفل
        /// </summary>
        /// <param name="errCode"></param>
        /// <param name="SpecID"></param>
        /// <param name="SerialNo"></param>
        /// <returns></returns>
        private string CheckForErrorRockey( ulong errCode , string SpecID , string SerialNo ) {
            // Builds the error text; an empty result means the dongle passes. Codes 0, 1–24,
            // 1001–1006 and 2001–2010 have fixed texts, and any other code becomes "Error Code =
            // n", so only code 0 can end with an empty message.
            string ErrMsg = string.Empty;

            switch ( errCode ) {
                // Success still fails if the driver DLL's CRC differs from the expected value.
                case ( ulong ) Ry4ErrCode.ERR_SUCCESS:
                    if ( !CheckCRCRockey() )
                        ErrMsg = "Lock CRC Failed";
                    break;
                case 1:
                    ErrMsg = "پورت پارالل یافت نشد";
                    break;
                case 2:
                    ErrMsg = "درایور قفل نصب نشده است";
                    break;
                case 3:
                    ErrMsg = "قفل سخت افزاری یافت نشد";
                    break;
                case 4:
                    ErrMsg = "رمزهای اولیه قفل نادرست است";
                    break;
                case 5:
                    ErrMsg = "رمزهای قفل نادرست است";
                    break;
                case 6:
                    ErrMsg = "آی دی قفل نادرست تنظیم شده است";
                    break;
                case 7:
                    ErrMsg = "آدرس خواندن و نوشتن نادرست است";
                    break;
                case 8:
                    ErrMsg = "چنین دستوری موجود نیست";
                    break;
                case 9:
                    ErrMsg = "در قفل خطای داخلی رخ داده است";
                    break;
                case 10:
                    ErrMsg = "خطا در خواندن قفل";
                    break;
                case 11:
                    ErrMsg = "خطا در نوشتن قفل";
                    break;
                case 12:
                    ErrMsg = "Random error";
                    break;
                case 13:
                    ErrMsg = "Seed Code error";
                    break;
                case 14:
                    ErrMsg = "Calculate error";
                    break;
                case 15:
                    ErrMsg = "Ry_Open must precede this operation";
                    break;
                case 16:
                    ErrMsg = "Too many open dongles (>16)";
                    break;
                case 17:
                    ErrMsg = "No more dongle";
                    break;
                case 18:
                    ErrMsg = "No Find before FindNext";
                    break;
                case 19:
                    ErrMsg = "Decrease error";
                    break;
                case 20:
                    ErrMsg = "Arithmetic instruction error";
                    break;
                case 21:
                    ErrMsg = "Arithmetic operator error";
                    break;
                case 22:
                    ErrMsg = "A constant. cannot be in the first instruction";
                    break;
                case 23:
                    ErrMsg = "A constant. cannot be in the last instruction";
                    break;
                case 24:
                    ErrMsg = "Const number > 63";
                    break;
                case 1001:
                    ErrMsg = "A module can only be opened once by the same process.";
                    break;
                case 1002:
                    ErrMsg = "Network error.";
                    break;
                case 1003:
                    ErrMsg = "Too many users are logged on.";
                    break;
                case 1004:
                    ErrMsg = "Invalid handle, this handle might have been closed.";
                    break;
                case 1005:
                    ErrMsg = "Defective hardware";
                    break;
                case 1006:
                    ErrMsg = "Client dll modified, service refused request.";
                    break;
                case 2001:
                    ErrMsg = "Error when initializing.";
                    break;
                case 2002:
                    ErrMsg = "No such protocol.";
                    break;
                case 2003:
                    ErrMsg = "UDP error when creating socket.";
                    break;
                case 2004:
                    ErrMsg = "UDP error when setting broadcast.";
                    break;
                case 2005:
                    ErrMsg = " UDP error when binding.";
                    break;
                case 2006:
                    ErrMsg = "Server call back null.";
                    break;
                case 2007:
                    ErrMsg = "TCP error when creating socket.";
                    break;
                case 2008:
                    ErrMsg = "TCP error when binding.";
                    break;
                case 2009:
                    ErrMsg = "TCP error when listening.";
                    break;
                case 2010:
                    ErrMsg = "No such search mode.";
                    break;
                default:
                    ErrMsg = "Error Code = " + errCode;
                    break;
            }

            if ( string.IsNullOrEmpty( ErrMsg ) ) {
                // The special ID must contain the adaptor's SpecialId as a substring, not equal
                // it. The serial must match exactly and is checked only if the special ID passed.
                if ( SpecID.IndexOf( _adaptor.SpecialId ) < 0 ) {
                    ErrMsg = "شناسه ویژه قفل نادرست است";
                }

                if ( string.IsNullOrEmpty( ErrMsg ) && ! SerialNo.Equals( _adaptor.SerialNumber ) )
                    ErrMsg = "شماره سریال قفل نادرست است";
            }

            // Non-empty messages get the numeric code prefixed: code 3 gives "( Code = 3 ) "
            // followed by its text, and a serial mismatch on success gives "( Code = 0 ) ...".
            if ( ErrMsg.Trim().Equals( string.Empty ) == false )
                ErrMsg = "( Code = " + errCode.ToString() + " ) " + ErrMsg;


            return ErrMsg;
        }
        #endregion

        #region "CRC Methods"
        /// <summary>
        /// CRC بررسی
        /// </summary>
        /// <returns>وضعیت فایل</returns>
        private bool CheckCRCRockey() {
            // Multi-user mode hashes the network DLL in the Windows system directory, switching to
            // the X64 file and its CRC when the 32-bit file is absent. Single-user mode hashes
            // r4nd_class.dll in the current working directory. A missing file makes FileStream
            // throw, and VerifyLock's catch turns that into UnRegistyeredLockError.
            string CRC = _adaptor.IsMultiUser == true ? _crc_RockeyNet32 : _crc_RockeySingle;
            string FilePath = _adaptor.IsMultiUser == true ? Environment.SystemDirectory + "\\" + "NetRockey4NDCom.dll" : Directory.GetCurrentDirectory() + "\\" + "r4nd_class.dll";
            if ( _adaptor.IsMultiUser == true && File.Exists( FilePath ) == false ) {
                FilePath = Environment.SystemDirectory + "\\" + "NetRockey4NDCom_X64.dll";
                CRC = _crc_RockeyNet64;
            }

            CrcStream stream = new CrcStream( new System.IO.FileStream( FilePath , FileMode.Open , FileAccess.Read ) );
            // The buffer is sized to the file length, and that full length is given to GetCRC32.
            // The result's string form is trimmed and compared as text.
            byte[] buffer = new byte[ stream.Length ];
            bool Result = stream.GetCRC32( buffer , 0 , buffer.Length ).ToString().Trim().Equals( CRC );
            stream.Close();
            return Result;
        }

        #endregion

        #region "Enum"

        /// <summary>
        /// Rockey4 Command (Cmd)
        /// </summary>
        enum Ry4Cmd : ushort
        {
            RY_FIND = 1,          /* Search for dongles. */
            RY_FIND_NEXT,         /* Continue to search. Only valid after RY_FIND call. */
            RY_OPEN,              /* Open selected dongle, on which other hardware command operates. */
            RY_CLOSE,             /* Close selected dongle. */
            RY_READ,              /* Read selected dongle. */
            RY_WRITE,             /* Write selected dongle. */
            RY_RANDOM,            /* Get a random number. */
            RY_SEED,              /* Get seed code. */
       
            /// <summary>
            /// Values 9 and 11 are skipped: RY_READ_USERID and RY_CHECK_MODULE are pinned to 10 and
            /// 12, and RY_CALCULATE1 restarts the sequence at 14.
            /// </summary>
            RY_READ_USERID = 10,  /* Read selected dongle's user ID. */
            RY_CHECK_MODULE = 12, /* Checks if a module (license) exists and has not expired */

            RY_CALCULATE1 = 14,   /* Calculation used by simple algorithm. */
            RY_CALCULATE2,        /* Calculation used by full algorithm. */
            RY_CALCULATE3,        /* Used to check FM EEPROM EEA. */
        }

        /// <summary>
        /// Rockey Erorr Code (ErrCode)
        /// </summary>
        enum Ry4ErrCode : uint
        {
            /// <summary>
            /// The status switch in CheckForErrorRockey matches ERR_SUCCESS but compares other
            /// statuses with plain numbers, so a status in this 0x8030xxxx form would reach its
            /// default branch.
            /// </summary>
            ERR_SUCCESS = 0,
            ERR_NO_PARALLEL_PORT = 0x80300001,
            ERR_NO_DRIVER = 0x80300002,
            ERR_NO_ROCKEY = 0x80300003,
            ERR_INVALID_PASSWORD = 0x80300004,
            ERR_INVALID_PASSWORD_OR_ID = 0x80300005,
            ERR_SETID = 0x80300006,
            ERR_INVALID_ADDR_OR_SIZE = 0x80300007,
            ERR_UNKNOWN_COMMAND = 0x80300008,
            ERR_NOTBELEVEL3 = 0x80300009,
            ERR_READ = 0x8030000A,
            ERR_WRITE = 0x8030000B,
            ERR_RANDOM = 0x8030000C,
            ERR_SEED = 0x8030000D,
            ERR_CALCULATE = 0x8030000E,
            ERR_NO_OPEN = 0x8030000F,
            ERR_OPEN_OVERFLOW = 0x80300010,
            ERR_NOMORE = 0x80300011,
            ERR_NEED_FIND = 0x80300012,
            ERR_DECREASE = 0x80300013,
            ERR_AR_BADCOMMAND = 0x80300014,
            ERR_AR_UNKNOWN_OPCODE = 0x80300015,
            ERR_AR_WRONGBEGIN = 0x80300016,
            ERR_AR_WRONG_END = 0x80300017,
            ERR_AR_VALUEOVERFLOW = 0x80300018,
            ERR_UNKNOWN = 0x8030FFFF,

            ERR_RECEIVE_NULL = 0x80300100,
            ERR_PRNPORT_BUSY = 0x80300101,
        }

        #endregion
    }
}
