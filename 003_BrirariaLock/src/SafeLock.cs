/*
 * Checks for a dongle driven through the native IBECoHL.dll and confirms it belongs to this
 * installation. VerifyLock may load two decimal passwords from the adaptor's user key.
 * CheckForSafeLockExistance then runs a challenge-response with each attached device, sending four
 * random words to CheckAlg and comparing the answers with values computed locally by
 * Lock_Algorithm. Next the device ID and 64 four-byte blocks of special ID are read, and
 * CheckForErrorSafe checks the DLL's CRC and compares both values with the adaptor's. Failures
 * travel as exceptions to one catch, which logs them and picks the status from errCode.
 */
using System;
using Briraria.LockAdaptor;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Briraria.Logging;

namespace Briraria.Lock
{
    /// <summary>
    /// کلاس SafeLock
    /// </summary>
    public class SafeLock : ILock
    {
        #region "Property"
        /// <summary>
        /// Expected CRC, kept as text, of IBECoHL.dll in the startup folder.
        /// </summary>
        private const string _crc_Safe = "1036106213";
        /// <summary>
        /// لایه اصلی لت فایل
        /// </summary>
        ILogProvider _LogProvider { get; set; }
        // تطبیق دهنده
        private Briraria.LockAdaptor.LockAdaptor _adaptor { get; set; }

        /// <summary>
        /// _p1 and _p2 are passed to CheckAlg as pass1 and pass2; they stay 0 unless the multi-user
        /// key is parsed.
        /// </summary>
        private ushort _p1 = 0;
        /// <summary>
        /// MultiUser Lock Key For SafeNet Lock
        /// </summary>
        private ushort _p2 = 0;
        #endregion

        /// <summary>
        /// Stores the adaptor and logger; VerifyLock reads the adaptor's values on each call.
        /// </summary>
        public SafeLock( Briraria.LockAdaptor.LockAdaptor adaptor , ILogProvider LogProvider ) {
            _adaptor = adaptor;
            _LogProvider = LogProvider;
        }

        #region "Load Lock DLL"
        /// <summary>
        /// Native entry points are resolved on first call, and a missing DLL throws
        /// DllNotFoundException, which VerifyLock catches. This class treats an int status of 0 as
        /// success.
        /// </summary>
        [DllImport( "IBECoHL.dll" )]
        private static extern int ProductDateAndTime( out int Min , out int Hour , out int Day , out int Month , out int Year );

        [DllImport( "IBECoHL.dll" )]
        private static extern int GetExpiryDateAndTime( out byte Min , out byte Hour , out byte Day , out byte Month , out byte Year , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int GetFirstUseDateAndTime( out byte Min , out byte Hour , out byte Day , out byte Month , out byte Year , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int ReadString( [MarshalAs( UnmanagedType.LPArray )] byte[] Str2Read , byte BlockNo , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int ReadStringEx( [MarshalAs( UnmanagedType.LPArray )] byte[] Str2Read , int Len , int Offset , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int WriteString( [MarshalAs( UnmanagedType.LPArray )] byte[] Str2Write , byte BlockNo , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int WriteStringEx( [MarshalAs( UnmanagedType.LPArray )] byte[] Str2Write , int Len , int Offset , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int GetLastUseDateAndTime( out byte Min , out byte Hour , out byte Day , out byte Month , out byte Year , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int GetProgramDateAndTime( out byte Min , out byte Hour , out byte Day , out byte Month , out byte Year , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int GetResetCounter( out int ResetCounter );

        [DllImport( "IBECoHL.dll" )]
        private static extern int CheckAlg( int R1 , int R2 , int R3 , int R4 , out int A1 , out int A2 , out int A3 , out int A4 , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int ReadDeviceID( [MarshalAs( UnmanagedType.LPArray )] byte[] ID );

        [DllImport( "IBECoHL.dll" )]
        private static extern int SetFirstUseDateAndTime( byte Min , byte Hour , byte Day , byte Month , byte Year , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int SetLastUseDateAndTime( byte Min , byte Hour , byte Day , byte Month , byte Year , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int DecCharge( out ushort ChargeValue , int pass1 , int pass2 );

        [DllImport( "IBECoHL.dll" )]
        private static extern int Get_Device_Count( out byte Cnt );

        [DllImport( "IBECoHL.dll" )]
        private static extern int Select_Device( byte Dev );
        #endregion

        #region "Lock Methods"

        /// <summary>
        /// متد اعتبار سنجی قفل
        /// </summary>
        /// <param name="releaseDate">تاریخ آزادسازی برنامه</param>
        /// <returns>وضعیت قفل</returns>
        public LockStatus VerifyLock( string releaseDate ) {
            // Only CheckForSafeLockExistance sets errCode. It stays 0 when the later checks fail,
            // so those cases return NotRegistyered, while a non-zero code such as -1 returns
            // FindLockError.
            int errCode = 0;
            string ErrorMsg = string.Empty;
            try {
                System.Threading.Thread.Sleep( 500 ); // Is "Better" performance		



                // Groups are parsed as decimal, not hex: "1234-5678" gives _p1 = 1234 and _p2 =
                // 5678. A group above 65535, a non-number or a single group throws and ends in the
                // catch with NotRegistyered.
                if ( _adaptor.IsBasedOnHardwareInfoCheck == false && _adaptor.LockType == LockType.Safe_MultiUser ) {
                    string[] key = _adaptor.Userkey.Split( '-' );
                    _p1 = Convert.ToUInt16( key[ 0 ] );
                    _p2 = Convert.ToUInt16( key[ 1 ] );
                }

                // بررسی وجود قفل
                if ( !CheckForSafeLockExistance( ref errCode ) ) {
                    ErrorMsg = CheckForErrorSafe( errCode , string.Empty , string.Empty );
                    throw new Exception( ErrorMsg );
                }
                int i;



                byte[] Buffer;
                string SerialNumber;
                int ret = 0;
                i = 0;

                Buffer = new byte[ 16 ];

                SerialNumber = string.Empty;
                // The ID is 16 bytes. Zero bytes are skipped rather than ending the text, and a
                // failed read leaves SerialNumber empty.
                ret = ReadDeviceID( Buffer );
                if ( ret == 0 ) {
                    for ( i = 0; i < 16; i++ )
                        if ( ( Buffer[ i ] ) != 0 )
                            SerialNumber += Convert.ToChar( Buffer[ i ] ).ToString();
                }
                string SpecId = string.Empty;
                Buffer = new byte[ 4 ];
                // Blocks 1 to 64 are read 4 bytes at a time with fixed pass values, not _p1/_p2.
                // Non-zero bytes of each successful block are appended, so SpecId holds up to 256
                // chars; failed blocks add nothing.
                for ( i = 1; i <= 64; i++ ) {
                    ret = ReadString( Buffer , (byte) i , 0x2F15 , 0xDFE3 );
                    if ( ret == 0 ) {
                        for ( int j = 0; j < 4; j++ ) {
                            if ( ( Buffer[ j ] ) != 0 )
                                SpecId += Convert.ToChar( Buffer[ j ] ).ToString();
                        }
                    }
                }





                // Error Code
                ErrorMsg = CheckForErrorSafe( errCode , SpecId , SerialNumber );

                Buffer = null;


                Buffer = null;

                // بررسی مجدد خطا
                if ( !string.IsNullOrEmpty( ErrorMsg ) )
                    throw new Exception( ErrorMsg );
            }
            catch ( Exception ex ) {
                // Every failure, including native and parse exceptions, lands here and is logged
                // at Info level.
                _LogProvider.Log( string.Format( "VerifyLock SafeLock DLL Error \r\n {0}" , ex.Message ) , LogLevel.Info );
                return errCode == 0 ? LockStatus.NotRegistyered : LockStatus.FindLockError;
            }

            GC.Collect();
            return LockStatus.Ok;
        }

        /// <summary>
        /// بررسی وجود قفل سیستمی
        /// </summary>
        /// <param name="errCode">کد خطا</param>
        /// <returns>وضعیت قفل</returns>
        private bool CheckForSafeLockExistance( ref int errCode ) {
            // Returns true as soon as one device answers the challenge. errCode ends as the last
            // CheckAlg status, or -1 when the driver reports zero devices with a success status.
            bool Exists = false;
            int i;
            int Z1;
            int Z2;
            int ZS2;
            int ret;
            int Result;
            int R1;
            int R2;
            int R3;
            int R4;
            int A1;
            int A2;
            int A3;
            int A4;
            byte Dev = 0; // 0..15
            RNGCryptoServiceProvider rnd = new RNGCryptoServiceProvider();
            byte[] randomByte = new byte[ 1 ];

            int[] Rand;
            int[] BufRand;
            byte[] Mask;

            // The arrays are sized 9 and used from index 1 to 8; index 0 stays unused.
            Rand = new int[ 9 ];
            BufRand = new int[ 9 ];
            Mask = new byte[ 9 ];

            // Fixed per-position values added into each step of the local computation.
            Mask[ 1 ] = 0xa7;
            Mask[ 2 ] = 0x25;
            Mask[ 3 ] = 0xab;
            Mask[ 4 ] = 0x55;
            Mask[ 5 ] = 0xa5;
            Mask[ 6 ] = 0xcd;
            Mask[ 7 ] = 0xc0;
            Mask[ 8 ] = 0xa6;

            ret = Get_Device_Count( out Dev );

            if ( ret == 0 && Dev == 0 ) {
                errCode = -1;
                return false;
            }

            for ( byte ii = 0; ii < Dev; ii++ ) {
                // Loops until Select_Device returns 0, pumping Windows Forms messages between
                // tries.
                while ( Select_Device( ii ) != 0 ) {
                    System.Windows.Forms.Application.DoEvents();
                }

                // Generate 8 random numbers
                for ( i = 1; i <= 8; i++ ) {
                    // Each challenge byte is a random byte modulo 0xff, giving 0–254; a byte of
                    // 255 becomes 0.
                    rnd.GetBytes( randomByte );
                    Rand[ i ] = (ushort) ( randomByte[ 0 ] % 0xff );
                }

                // Runs 100 rounds that chain Z1 through positions 1–8, with Z1 carried over
                // between rounds. Each round rewrites all eight BufRand entries, so only the last
                // round's swap shapes the result. The swap exchanges BufRand[1] with
                // BufRand[(BufRand[1] & 7) + 1], and nothing moves when those low three bits are
                // 0.
                Z1 = 0;
                for ( i = 1; i <= 100; i++ ) {
                    for ( int j = 1; j <= 8; j++ ) {
                        Z1 = Lock_Algorithm( ( Z1 + Rand[ j ] + Mask[ j ] ) % 0x100 );
                        BufRand[ j ] = Z1; // Write back to random value
                    }

                    ZS2 = BufRand[ 1 ] & 0x07;
                    Z2 = BufRand[ ZS2 + 1 ];
                    BufRand[ ZS2 + 1 ] = BufRand[ 1 ];
                    BufRand[ 1 ] = Z2;
                }

                // Bytes are packed in pairs, with the higher index as the high byte: Rand[1] =
                // 0x12 and Rand[2] = 0x34 give R1 = 0x3412.
                R1 = Rand[ 2 ] * 0x100 + Rand[ 1 ];
                R2 = Rand[ 4 ] * 0x100 + Rand[ 3 ];
                R3 = Rand[ 6 ] * 0x100 + Rand[ 5 ];
                R4 = Rand[ 8 ] * 0x100 + Rand[ 7 ];

                // CheckAlg returns A1–A4 for these words and passwords. The status must be 0, and
                // all four must equal BufRand packed the same way.
                errCode = CheckAlg( R1 , R2 , R3 , R4 , out A1 , out A2 , out A3 , out A4 ,
                    _p1 , _p2 );

                Result = BufRand[ 2 ] * 0x100 + BufRand[ 1 ];
                if ( ( errCode == 0 )
                  && ( Result == A1 )
                  && ( ( BufRand[ 4 ] * 0x100 + BufRand[ 3 ] ) == A2 )
                  && ( ( BufRand[ 6 ] * 0x100 + BufRand[ 5 ] ) == A3 )
                  && ( ( BufRand[ 8 ] * 0x100 + BufRand[ 7 ] ) == A4 ) ) {
                    Exists = true;
                    break;
                }
            }
            rnd = null;
            Rand = null;
            BufRand = null;
            Mask = null;
            GC.Collect();

            return Exists;
        }
        #endregion

        #region Lock Error Code
        /// <summary>
        /// تنظیم کد خطای قفل
        /// </summary>
        /// <param name="errCode">کد خطا</param>
        /// <param name="SpecID">شناسه ویژه قفل</param>
        /// <param name="SerialNo">سریال شماره قفل</param>
        /// <returns>متن خطا</returns>
        private string CheckForErrorSafe( int errCode , string SpecID , string SerialNo ) {
            // An empty return means success. Status 0 triggers the CRC check, -1 and -2 have fixed
            // texts, and any other status becomes "Error Code = n".
            string ErrMsg = string.Empty;

            switch ( errCode ) {
                case 0:
                    if ( !CheckCRCSafe() )
                        ErrMsg = "Lock CRC Failed";
                    break;
                case -1:
                    ErrMsg = "قفل سخت افزاری یافت نشد";
                    break;
                case -2:
                    ErrMsg = "خطا در یافتن قفل سخت افزاری";
                    break;
                default:
                    ErrMsg = "Error Code = " + errCode;
                    break;
            }

            // Identity checks run only when both the special ID and the serial are non-empty and
            // no earlier message exists. The special ID must contain the adaptor's SpecialId, and
            // the serial must equal the adaptor's exactly.
            if ( !SpecID.Equals( string.Empty ) && !SerialNo.Equals( string.Empty ) ) {
                if ( string.IsNullOrEmpty( ErrMsg ) ) {
                    if ( SpecID.IndexOf( _adaptor.SpecialId ) < 0 ) {
                        ErrMsg = "شناسه ویژه قفل نادرست است";
                        // -3 and -4 change only the code shown in the message; errCode is passed
                        // by value, so the caller's copy is unaffected.
                        errCode = -3;
                    }

                    if ( string.IsNullOrEmpty( ErrMsg ) && !SerialNo.Equals( _adaptor.SerialNumber ) ) {
                        ErrMsg = "شماره سریال قفل نادرست است";
                        errCode = -4;
                    }
                }
            }

            // For example, a serial mismatch yields "( Code = -4 ) " followed by its text.
            if ( ErrMsg.Trim().Equals( string.Empty ) == false )
                ErrMsg = string.Format( "( Code = {0} ) {1}" , errCode.ToString() , ErrMsg );

            return ErrMsg;
        }
        #endregion

        #region "CRC Methods"
        /// <summary>
        /// CRC بررسی
        /// </summary>
        /// <returns>وضعیت فایل</returns>
        private bool CheckCRCSafe() {
            bool Result = false;

            // Looks up the DLL in the application startup folder. If the file is absent the method
            // returns false, which reports "Lock CRC Failed" instead of throwing.
            string FilePath = System.Windows.Forms.Application.StartupPath + "\\" + "IBECoHL.dll";
            if ( File.Exists( FilePath ) ) {
                using ( CrcStream stream = new CrcStream( new System.IO.FileStream( FilePath , FileMode.Open , FileAccess.Read ) ) ) {
                    byte[] buffer = new byte[ stream.Length ];
                    Result = stream.GetCRC32( buffer , 0 , buffer.Length ).ToString().Trim().Equals( _crc_Safe );
                    buffer = null;
                    stream.Dispose();
                }
                GC.Collect();
            }
            return Result;
        }

        /// <summary>
        /// محاسبه الگوریتم قفل
        /// </summary>
        /// <param name="InNum">عدد ورودی</param>
        /// <returns>نتیجه الگوریتم</returns>
        private int Lock_Algorithm( int InNum ) {
            // Maps an input of 0–255 through a tangent near its pole, offset by 210, divided by
            // 4.1 and floored; even inputs use that value, odd ones subtract it from 255. For 0:
            // log(1) = 0, tan(1.57) ≈ 1255.77, (1255.77 − 210) / 4.1 ≈ 255.07, which floors to
            // 255. For 1 the same steps give about 248.5, and 255 − 248.5 floors to 6.
            if ( InNum % 2 == 0 )
                return (int) System.Math.Floor( ( System.Math.Tan( 3.14
                    * ( 90 - System.Math.Log( ( InNum / 1000d ) + 1 ) ) / 180 )
                    - 210 ) / 4.1 );
            else
                return (int) System.Math.Floor( 255 - ( System.Math.Tan( 3.14
                    * ( 90 - System.Math.Log( ( InNum / 1000d ) + 1 ) ) / 180 )
                    - 210 ) / 4.1 );
        }
        #endregion

    }
}
