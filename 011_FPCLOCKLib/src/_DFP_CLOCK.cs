/*
 * Declares the late-bound COM dispatch interface that .NET code uses to drive attendance and
 * access devices, each addressed by a machine number. Its areas are enrollment data, super and
 * general logs, device settings and time, users, access schedules, holidays, bells and photos.
 * Every call goes through IDispatch by DispId, so each DispId and the interface Guid must match
 * the registered component's type library. Many reads come as a Read method that takes only a
 * machine number and returns a bool, declared beside a Get method that returns one record's fields
 * through ref parameters. The LongID methods identify a user by a VARIANT Aliasid instead of an
 * int enroll number.
 */
namespace FP_CLOCKLib
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means the runtime supplies no implementation and binds to the COM object by this
    /// Guid. InterfaceIsIDispatch means calls are made through IDispatch::Invoke with the DispId,
    /// not by vtable slot, so declaration order is free but changing a DispId breaks the call. The
    /// FHidden and FDispatchable flags mirror the type library's own flags.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("746FB421-B7D9-4EB8-9737-EEC7FFB74136")]
    public interface _DFP_CLOCK
    {
        /// <summary>
        /// Enroll data comes back as a VARIANT in the object, so check its runtime type before
        /// casting. Privilege and password are passed in and copied back, and C# requires every ref
        /// argument to be assigned before the call.
        /// </summary>
        [DispId(5), PreserveSig]
        bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object dwEnrollData, [In, Out] ref int dwPassWord);
        /// <summary>
        /// The ref object is marked [In] only, so the VARIANT is marshaled to the component and any
        /// change the callee makes to it is not copied back.
        /// </summary>
        [DispId(6), PreserveSig]
        bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, [In, MarshalAs(UnmanagedType.Struct)] ref object dwEnrollData, int dwPassWord);
        [DispId(7), PreserveSig]
        bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);
        [DispId(8), PreserveSig]
        bool ReadSuperLogData(int dwMachineNumber);
        /// <summary>
        /// Each field of one log record is returned through its own ref int, with the time only
        /// down to the minute. The WithSecond methods at DispId 0x47 and 0x48 add in/out, event and
        /// second fields.
        /// </summary>
        [DispId(9), PreserveSig]
        bool GetSuperLogData(int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int dwSMachineNumber, [In, Out] ref int dwGEnrollNumber, [In, Out] ref int dwGMachineNumber, [In, Out] ref int dwManipulation, [In, Out] ref int dwBackupNumber, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        [DispId(10), PreserveSig]
        bool ReadGeneralLogData(int dwMachineNumber);
        /// <summary>
        /// This has the same shape as GetAllGLogData at DispId 15 and differs only in DispId, so
        /// the DispId alone decides which component method runs.
        /// </summary>
        [DispId(11), PreserveSig]
        bool GetGeneralLogData(int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        [DispId(12), PreserveSig]
        bool ReadAllSLogData(int dwMachineNumber);
        [DispId(13), PreserveSig]
        bool GetAllSLogData(int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwSEnrollNumber, [In, Out] ref int dwSMachineNumber, [In, Out] ref int dwGEnrollNumber, [In, Out] ref int dwGMachineNumber, [In, Out] ref int dwManipulation, [In, Out] ref int dwBackupNumber, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        [DispId(14), PreserveSig]
        bool ReadAllGLogData(int dwMachineNumber);
        [DispId(15), PreserveSig]
        bool GetAllGLogData(int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute);
        /// <summary>
        /// dwStatus picks what is queried and the answer arrives in dwValue. The selector values
        /// are not defined in this interface and must come from the component's conventions.
        /// </summary>
        [DispId(0x10), PreserveSig]
        bool GetDeviceStatus(int dwMachineNumber, int dwStatus, [In, Out] ref int dwValue);
        [DispId(0x11), PreserveSig]
        bool GetDeviceInfo(int dwMachineNumber, int dwInfo, [In, Out] ref int dwValue);
        [DispId(0x12), PreserveSig]
        bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue);
        /// <summary>
        /// The flag is declared as int, not bool, so an integer is passed rather than a
        /// VARIANT_BOOL. The same holds for bFlag in EnableUser.
        /// </summary>
        [DispId(0x13), PreserveSig]
        bool EnableDevice(int dwMachineNumber, int bFlag);
        [DispId(20), PreserveSig]
        bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int bFlag);
        [DispId(0x15), PreserveSig]
        bool SetDeviceTime(int dwMachineNumber);
        /// <summary>
        /// Day of week is returned alongside the date and time. SetDeviceTime takes only a machine
        /// number, so the caller cannot supply a time through its signature.
        /// </summary>
        [DispId(0x16), PreserveSig]
        bool GetDeviceTime(int dwMachineNumber, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwDayOfWeek);
        /// <summary>
        /// PowerOnAllDevice takes no machine number, unlike PowerOffDevice.
        /// </summary>
        [DispId(0x17), PreserveSig]
        bool PowerOnAllDevice();
        [DispId(0x18), PreserveSig]
        bool PowerOffDevice(int dwMachineNumber);
        [DispId(0x19), PreserveSig]
        bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege);
        [DispId(0x1a), PreserveSig]
        bool ReadAllUserID(int dwMachineNumber);
        /// <summary>
        /// dwEnable is an int read back per user, not a bool.
        /// </summary>
        [DispId(0x1b), PreserveSig]
        bool GetAllUserID(int dwMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out] ref int dwEnable);
        /// <summary>
        /// The string is marshaled as a BSTR in both directions, and the marshaler replaces the
        /// caller's string variable with the returned value.
        /// </summary>
        [DispId(0x1c), PreserveSig]
        bool GetSerialNumber(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string lpszSerialNumber);
        [DispId(0x1d), PreserveSig]
        bool ClearKeeperData(int dwMachineNumber);
        /// <summary>
        /// The error code comes back through the ref parameter, not the return value, which reports
        /// only whether the call itself succeeded.
        /// </summary>
        [DispId(30), PreserveSig]
        bool GetLastError([In, Out] ref int dwErrorCode);
        /// <summary>
        /// GetBackupNumber returns an int directly, unlike the surrounding methods that return
        /// bool.
        /// </summary>
        [PreserveSig, DispId(0x1f)]
        int GetBackupNumber(int dwMachineNumber);
        [DispId(0x20), PreserveSig]
        bool GetProductCode(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string lpszProductCode);
        [PreserveSig, DispId(0x21)]
        bool EmptyEnrollData(int dwMachineNumber);
        [DispId(0x22), PreserveSig]
        bool EmptyGeneralLogData(int dwMachineNumber);
        [DispId(0x23), PreserveSig]
        bool EmptySuperLogData(int dwMachineNumber);
        /// <summary>
        /// DeviceKind comes before the machine number here. The name travels as a VARIANT, and the
        /// UTF8 pair at DispId 0x4d and 0x4e has the same parameter shape.
        /// </summary>
        [DispId(0x24), PreserveSig]
        bool GetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object lpszUserName);
        [PreserveSig, DispId(0x25)]
        bool SetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [In, MarshalAs(UnmanagedType.Struct)] ref object lpszUserName);
        [PreserveSig, DispId(0x26)]
        bool GetCompanyName(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object dwCompanyName);
        /// <summary>
        /// SetCompanyName takes an extra vKind argument that GetCompanyName lacks.
        /// </summary>
        [DispId(0x27), PreserveSig]
        bool SetCompanyName(int dwMachineNumber, int vKind, [In, MarshalAs(UnmanagedType.Struct)] ref object dwCompanyName);
        [PreserveSig, DispId(40)]
        bool GetDoorStatus(int dwMachineNumber, [In, Out] ref int dwValue);
        [PreserveSig, DispId(0x29)]
        bool SetDoorStatus(int dwMachineNumber, int dwValue);
        /// <summary>
        /// dwBellInfo is a raw pointer, so the caller must allocate unmanaged memory (for example
        /// with Marshal.AllocHGlobal) or pin a buffer, keep it valid for the whole call, and free
        /// it afterwards. The signature carries no buffer size, so the size has to agree with what
        /// the component writes.
        /// </summary>
        [PreserveSig, DispId(0x2a)]
        bool GetBellTime(int dwMachineNumber, [In, Out] ref int dwValue, IntPtr dwBellInfo);
        [PreserveSig, DispId(0x2b)]
        bool SetBellTime(int dwMachineNumber, int dwValue, IntPtr dwBellInfo);
        /// <summary>
        /// SetIPAddress takes no machine number. The address string is passed as an in/out BSTR, so
        /// the caller's variable can be replaced on return.
        /// </summary>
        [DispId(0x2c), PreserveSig]
        bool SetIPAddress([In, Out, MarshalAs(UnmanagedType.BStr)] ref string lpszIPAddress, int dwPortNumber, int dwPassWord);
        [DispId(0x2d), PreserveSig]
        bool OpenCommPort(int dwMachineNumber);
        /// <summary>
        /// CloseCommPort returns nothing, so the caller gets no success result from it.
        /// </summary>
        [PreserveSig, DispId(0x2e)]
        void CloseCommPort();
        [PreserveSig, DispId(0x2f)]
        void ConvertPassword(int dwSrcPSW, int dwDestPSW, int dwLength);
        /// <summary>
        /// IsAllow takes a privilege and a selector but no machine number.
        /// </summary>
        [PreserveSig, DispId(0x30)]
        bool IsAllow(int dwPrivilege, int dwWhich);
        [PreserveSig, DispId(0x31)]
        bool GetModel(int dwMachineNumber, [In, Out] ref int dwdeviceKind, [In, Out] ref int dwDeviceVer);
        /// <summary>
        /// UsbEnrollDataStart takes no arguments and returns nothing. SetUsbEnrollData and
        /// GetUsbEnrollData likewise take no machine number.
        /// </summary>
        [DispId(50), PreserveSig]
        void UsbEnrollDataStart();
        [DispId(0x33), PreserveSig]
        bool SetUsbEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, [In, MarshalAs(UnmanagedType.Struct)] ref object dwEnrollData, int dwPassWord, [In, MarshalAs(UnmanagedType.Struct)] ref object lpszUserName);
        [DispId(0x34), PreserveSig]
        bool GetUsbEnrollData([In, Out] ref int dwEnrollNumber, [In, Out] ref int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object dwEnrollData, [In, Out] ref int dwPassWord, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object lpszUserName);
        /// <summary>
        /// The file name is marshaled as a pointer to a null-terminated UTF-16 string that stays
        /// valid only for the duration of the call.
        /// </summary>
        [PreserveSig, DispId(0x35)]
        bool EnrollDataSaveTOFile([MarshalAs(UnmanagedType.LPWStr)] string LPSZFileName);
        [DispId(0x36), PreserveSig]
        bool EnrollDataReadFromFile([MarshalAs(UnmanagedType.LPWStr)] string LPSZFileName);
        [DispId(0x37), PreserveSig]
        bool BenumbAllManager(int dwMachineNumber);
        /// <summary>
        /// The start date and time are returned as separate ints in year, month, day, hour, minute
        /// order, followed by the end fields in the same order.
        /// </summary>
        [PreserveSig, DispId(0x38)]
        bool GetUserCtrl(int dwMachineNumber, int dwEnrollNumber, [In, Out] ref int dwWeekTimeID, [In, Out] ref int dwGroupID, [In, Out] ref int nSyear, [In, Out] ref int nSmonth, [In, Out] ref int nSday, [In, Out] ref int nSHour, [In, Out] ref int nSMinute, [In, Out] ref int nEyear, [In, Out] ref int nEmonth, [In, Out] ref int nEday, [In, Out] ref int nEHour, [In, Out] ref int nEMinute);
        /// <summary>
        /// The argument order here differs from GetUserCtrl, with nSday after nSHour and nSMinute,
        /// while the end fields keep day before hour. Positional calls must follow this declared
        /// order, or the day and the hour and minute values are swapped.
        /// </summary>
        [DispId(0x39), PreserveSig]
        bool SetUserCtrl(int dwMachineNumber, int dwEnrollNumber, int dwWeekTimeID, int dwGroupID, int nSyear, int nSmonth, int nSHour, int nSMinute, int nSday, int nEyear, int nEmonth, int nEday, int nEHour, int nEMinute);
        [DispId(0x3a), PreserveSig]
        bool DeleteUserCtrl(int dwMachineNumber, int dwEnrollNumber);
        [DispId(0x3b), PreserveSig]
        bool ClearUserCtrl(int dwMachineNumber);
        /// <summary>
        /// dwIndex selects the schedule slot, and dwTimeInfo points to caller-owned memory that the
        /// component reads or fills.
        /// </summary>
        [PreserveSig, DispId(60)]
        bool GetWeekPassTime(int dwMachineNumber, int dwIndex, IntPtr dwTimeInfo);
        [PreserveSig, DispId(0x3d)]
        bool SetWeekPassTime(int dwMachineNumber, int dwIndex, IntPtr dwTimeInfo);
        [DispId(0x3e), PreserveSig]
        bool GetDayPassTime(int dwMachineNumber, int dwIndex, IntPtr dwTimeInfo);
        [PreserveSig, DispId(0x3f)]
        bool SetDayPassTime(int dwMachineNumber, int dwIndex, IntPtr dwTimeInfo);
        /// <summary>
        /// The lock group for slot dwIndex comes back through the ref int, and SetLockGroup writes
        /// it from a plain int.
        /// </summary>
        [DispId(0x40), PreserveSig]
        bool GetLockGroup(int dwMachineNumber, int dwIndex, [In, Out] ref int dwGroup);
        [DispId(0x41), PreserveSig]
        bool SetLockGroup(int dwMachineNumber, int dwIndex, int dwGroup);
        [DispId(0x42), PreserveSig]
        bool SetServerPortandtick(int dwPortNumber, int Timeout);
        [PreserveSig, DispId(0x43)]
        bool USBReadGeneralLogData([MarshalAs(UnmanagedType.LPWStr)] string LPSZFileName);
        [PreserveSig, DispId(0x44)]
        bool USBReadSuperLogData([MarshalAs(UnmanagedType.LPWStr)] string LPSZFileName);
        /// <summary>
        /// Although SetInoutchar is a setter, its name string is marshaled in and out, so the
        /// caller's string can be replaced on return.
        /// </summary>
        [DispId(0x45), PreserveSig]
        bool SetInoutchar(int dwMachineNumber, int index, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string dwInOoutName);
        [PreserveSig, DispId(70)]
        bool GetInoutchar(int dwMachineNumber, int index, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string dwInOoutName);
        /// <summary>
        /// This extends GetGeneralLogData with in/out, event and second fields, giving 13 ref ints
        /// ending in dwSecond.
        /// </summary>
        [DispId(0x47), PreserveSig]
        bool GetGeneralLogDataWithSecond(int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInout, [In, Out] ref int dwEvent, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        [PreserveSig, DispId(0x48)]
        bool GetAllGLogDataWithSecond(int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInout, [In, Out] ref int dwEvent, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        [PreserveSig, DispId(0x49)]
        bool OpendoorEx(int dwMachineNumber, int door);
        [DispId(0x4a), PreserveSig]
        bool GetUserCtrlEx(int dwMachineNumber, int dwEnrollNumber, [In, Out] ref int dwWeekTimeID, [In, Out] ref int dwWeekTimeID2, [In, Out] ref int dwWeekTimeID3, [In, Out] ref int dwWeekTimeID4, [In, Out] ref int dwGroupID, [In, Out] ref int nSyear, [In, Out] ref int nSmonth, [In, Out] ref int nSday, [In, Out] ref int nSHour, [In, Out] ref int nSMinute, [In, Out] ref int nEyear, [In, Out] ref int nEmonth, [In, Out] ref int nEday, [In, Out] ref int nEHour, [In, Out] ref int nEMinute);
        /// <summary>
        /// The same start-field order as SetUserCtrl applies: nSday comes after nSHour and
        /// nSMinute, and four week-time IDs precede the group ID.
        /// </summary>
        [DispId(0x4b), PreserveSig]
        bool SetUserCtrlEx(int dwMachineNumber, int dwEnrollNumber, int dwWeekTimeID, int dwWeekTimeID2, int dwWeekTimeID3, int dwWeekTimeID4, int dwGroupID, int nSyear, int nSmonth, int nSHour, int nSMinute, int nSday, int nEyear, int nEmonth, int nEday, int nEHour, int nEMinute);
        [PreserveSig, DispId(0x4c)]
        bool GetMacCode(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string lpszMacCode);
        [PreserveSig, DispId(0x4d)]
        bool GetUserNameUTF8(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object lpszUserName);
        [PreserveSig, DispId(0x4e)]
        bool SetUserNameUTF8(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [In, MarshalAs(UnmanagedType.Struct)] ref object lpszUserName);
        [DispId(0x4f), PreserveSig]
        bool GetBellTimeTurkey(int dwMachineNumber, [In, Out] ref int dwValue, IntPtr dwBellInfo);
        [PreserveSig, DispId(80)]
        bool SetBellTimeTurkey(int dwMachineNumber, int dwValue, IntPtr dwBellInfo);
        /// <summary>
        /// SetTCPTimeout and SetServerPortandtick take no machine number.
        /// </summary>
        [DispId(0x51), PreserveSig]
        bool SetTCPTimeout(int dwTimeout);
        [PreserveSig, DispId(0x52)]
        bool SetFlashBMP([MarshalAs(UnmanagedType.LPWStr)] string LPSZFileName, int index);
        /// <summary>
        /// The holiday name comes back as a VARIANT and accessidcount through a ref int. The access
        /// IDs are written to the caller-owned buffer at dwaccessid, which must be large enough for
        /// the count the component reports.
        /// </summary>
        [DispId(0x53), PreserveSig]
        bool GetHoliday(int dwMachineNumber, int dwIndex, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object dwHolidayName, [In, Out] ref int nSyear, [In, Out] ref int nSmonth, [In, Out] ref int nSday, [In, Out] ref int nEyear, [In, Out] ref int nEmonth, [In, Out] ref int nEday, [In, Out] ref int accessidcount, IntPtr dwaccessid);
        [PreserveSig, DispId(0x54)]
        bool SetHoliday(int dwMachineNumber, int dwIndex, [In, MarshalAs(UnmanagedType.Struct)] ref object dwHolidayName, int nSyear, int nSmonth, int nSday, int nEyear, int nEmonth, int nEday, int accessidcount, IntPtr dwaccessid);
        [DispId(0x55), PreserveSig]
        bool DeleteHoliday(int dwMachineNumber, int dwIndex);
        [PreserveSig, DispId(0x56)]
        bool CleanHoliday(int dwMachineNumber);
        [DispId(0x57), PreserveSig]
        bool ReadGeneralLogDataWithTemp(int dwMachineNumber);
        [DispId(0x58), PreserveSig]
        bool ReadAllGLogDataWithTemp(int dwMachineNumber);
        /// <summary>
        /// This adds dwTemp to the WithSecond fields, giving 14 ref ints. Its unit is not stated in
        /// this interface.
        /// </summary>
        [DispId(0x59), PreserveSig]
        bool GetGeneralLogDataWithTemp(int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInout, [In, Out] ref int dwEvent, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond, [In, Out] ref int dwTemp);
        [PreserveSig, DispId(90)]
        bool GetAllGLogDataWithTemp(int dwMachineNumber, [In, Out] ref int dwTMachineNumber, [In, Out] ref int dwEnrollNumber, [In, Out] ref int dwEMachineNumber, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInout, [In, Out] ref int dwEvent, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond, [In, Out] ref int dwTemp);
        /// <summary>
        /// The size is written through a raw pointer, not a ref int, so the caller must pass the
        /// address of an int-sized buffer and read it after the call.
        /// </summary>
        [PreserveSig, DispId(0x5b)]
        bool GetEnrollPhotoSize(int dwMachineNumber, int dwEnrollNumber, IntPtr dwPhotoSize);
        /// <summary>
        /// dwPhotoSize is passed in and copied back, and dwEnrollPhoto is a caller-owned buffer.
        /// Because the pointer carries no length, the allocated byte count and the size passed in
        /// must agree. For example, allocating 4096 bytes requires passing 4096, not more.
        /// </summary>
        [DispId(0x5c), PreserveSig]
        bool GetEnrollPhoto(int dwMachineNumber, int dwEnrollNumber, [In, Out] ref int dwPhotoSize, IntPtr dwEnrollPhoto);
        [DispId(0x5d), PreserveSig]
        bool SetEnrollPhoto(int dwMachineNumber, int dwEnrollNumber, int dwPhotoSize, IntPtr dwEnrollPhoto);
        /// <summary>
        /// The CS photo pair has the same parameter shape as GetEnrollPhoto and SetEnrollPhoto, and
        /// only the DispId selects between them.
        /// </summary>
        [PreserveSig, DispId(0x5e)]
        bool GetEnrollPhotoCS(int dwMachineNumber, int dwEnrollNumber, [In, Out] ref int dwPhotoSize, IntPtr dwEnrollPhoto);
        [PreserveSig, DispId(0x5f)]
        bool SetEnrollPhotoCS(int dwMachineNumber, int dwEnrollNumber, int dwPhotoSize, IntPtr dwEnrollPhoto);
        [PreserveSig, DispId(0x60)]
        bool GetUserProfile(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object lpszUserProfile);
        [DispId(0x61), PreserveSig]
        bool SetUserProfile(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [In, MarshalAs(UnmanagedType.Struct)] ref object lpszUserProfile);
        /// <summary>
        /// Aliasid and the name are VARIANTs, and StartTime, EndTime and BirthDay are single ints
        /// rather than separate date fields as elsewhere in this interface.
        /// </summary>
        [DispId(0x62), PreserveSig]
        bool GetUserInfoLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object lpszUserName, [In, Out] ref int Password, [In, Out] ref int Card, [In, Out] ref int FaceFlag, [In, Out] ref int FPFlag, [In, Out] ref int PostID, [In, Out] ref int Privilege, [In, Out] ref int Enabled, [In, Out] ref int ShiftID, [In, Out] ref int ZoneID, [In, Out] ref int GroupID, [In, Out] ref int UserCtrl, [In, Out] ref int StartTime, [In, Out] ref int EndTime, [In, Out] ref int BirthDay);
        /// <summary>
        /// SetUserInfoLongID has no FaceFlag or FPFlag parameters, so the Get and Set argument
        /// lists do not line up one for one.
        /// </summary>
        [DispId(0x63), PreserveSig]
        bool SetUserInfoLongID(int dwMachineNumber, [In, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, [In, MarshalAs(UnmanagedType.Struct)] ref object lpszUserName, int Password, int Card, int PostID, int Privilege, int Enabled, int ShiftID, int ZoneID, int GroupID, int UserCtrl, int StartTime, int EndTime, int BirthDay);
        /// <summary>
        /// Aliasid is marshaled in and out here even though the call only deletes, so the caller's
        /// object can be replaced on return.
        /// </summary>
        [PreserveSig, DispId(100)]
        bool DeleteUserInfoLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid);
        [DispId(0x65), PreserveSig]
        bool GetFPDataLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, int dwBackupNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object dwEnrollData);
        [PreserveSig, DispId(0x66)]
        bool SetFPDataLongID(int dwMachineNumber, [In, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, int dwBackupNumber, [In, MarshalAs(UnmanagedType.Struct)] ref object dwEnrollData);
        [DispId(0x67), PreserveSig]
        bool DeleteFPDataLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, int dwBackupNumber);
        [DispId(0x68), PreserveSig]
        bool GetEnrollPhotoLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, [In, Out] ref int dwPhotoSize, IntPtr dwEnrollPhoto);
        [DispId(0x69), PreserveSig]
        bool SetEnrollPhotoLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, int dwPhotoSize, IntPtr dwEnrollPhoto);
        [DispId(0x6a), PreserveSig]
        bool DeleteEnrollPhotoLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid);
        [DispId(0x6b), PreserveSig]
        bool GetUserProfileLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object lpszUserProfile);
        /// <summary>
        /// Unlike the other setters, the profile VARIANT is marshaled back out, so the caller's
        /// object can change after the call.
        /// </summary>
        [PreserveSig, DispId(0x6c)]
        bool SetUserProfileLongID(int dwMachineNumber, [In, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object lpszUserProfile);
        [PreserveSig, DispId(0x6d)]
        bool ReadAllUserIDLongID(int dwMachineNumber);
        [PreserveSig, DispId(110)]
        bool GetAllUserIDLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, [In, Out] ref int dwBackupNumber, [In, Out] ref int dwMachinePrivilege, [In, Out] ref int dwEnable);
        /// <summary>
        /// isnew is an int flag passed alongside the machine number, and its values are not defined
        /// in this interface.
        /// </summary>
        [DispId(0x6f), PreserveSig]
        bool ReadGLogDataLongID(int dwMachineNumber, int isnew);
        /// <summary>
        /// LongID log records identify the user by the Aliasid VARIANT and carry no terminal or
        /// enroll machine numbers, unlike GetGeneralLogDataWithSecond.
        /// </summary>
        [PreserveSig, DispId(0x70)]
        bool GetGLogDataLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, [In, Out] ref int dwVerifyMode, [In, Out] ref int dwInout, [In, Out] ref int dwEvent, [In, Out] ref int dwYear, [In, Out] ref int dwMonth, [In, Out] ref int dwDay, [In, Out] ref int dwHour, [In, Out] ref int dwMinute, [In, Out] ref int dwSecond);
        /// <summary>
        /// Both Aliasid and the name are marshaled in and out, so either object can be replaced on
        /// return.
        /// </summary>
        [DispId(0x71), PreserveSig]
        bool AddUser(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, int dwBackupNumber, int dwMachinePrivilege, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object lpszUserName);
        [PreserveSig, DispId(0x72)]
        bool GetEnrollPhotoCSLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, [In, Out] ref int dwPhotoSize, IntPtr dwEnrollPhoto);
        [PreserveSig, DispId(0x73)]
        bool SetEnrollPhotoCSLongID(int dwMachineNumber, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Aliasid, int dwPhotoSize, IntPtr dwEnrollPhoto);
        /// <summary>
        /// DispId -552 is the standard OLE DISPID_ABOUTBOX, so hosts that look for an about box
        /// find this method by that id.
        /// </summary>
        [DispId(-552), PreserveSig]
        void AboutBox();
    }
}
