/*
 * Declares a COM-creatable control class whose members have no managed bodies. Each call is passed
 * by the runtime to the COM component identified by the class GUID, and the DispId on each member
 * ties it to that component's dispatch entry. Arguments go in as plain integers; results come back
 * through ref integers, BSTR strings, VARIANT-marshaled objects or caller-allocated unmanaged
 * buffers, and most methods also return a bool. Many getters have a matching reader that takes
 * only a machine number, such as ReadGeneralLogData beside GetGeneralLogData, but the class keeps
 * no managed state and enforces no order between them. Events from the component surface through
 * the source interface named in the ComSourceInterfaces attribute.
 */
namespace FP_CLOCKLib
{
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("FP_CLOCKLib._DFP_CLOCKEvents\0\0")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [global::System.Runtime.InteropServices.Guid("87733EE1-D095-442B-A200-6DE90C5C8318")]
    public partial class FP_CLOCKClass : global::FP_CLOCKLib._DFP_CLOCK, global::FP_CLOCKLib.FP_CLOCK, global::FP_CLOCKLib._DFP_CLOCKEvents_Event
    {
        /// <summary>
        /// Each member below has the same attributes: extern with InternalCall, so the runtime
        /// supplies the body and forwards the call to the COM object, and a DispId that must match
        /// the component's dispatch table. Here the first four integers select the record.
        /// Privilege and password come back through ref ints, and dwEnrollData is marshaled as a
        /// VARIANT by ref, so the callee can replace the object the caller passed in.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        public extern virtual bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwEnrollData, ref int dwPassWord);

        /// <summary>
        /// Mirrors GetEnrollData, but privilege and password go by value. dwEnrollData is still a
        /// VARIANT by ref, so even on this set call the caller's reference may point to a different
        /// object after the call returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        public extern virtual bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwEnrollData, int dwPassWord);

        /// <summary>
        /// Takes the same four selector integers, in the same order, as GetEnrollData and
        /// SetEnrollData, and nothing else. Only the bool result comes back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        public extern virtual bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);

        /// <summary>
        /// Takes only the machine number and returns nothing but the bool. The fields of the super
        /// log come back through the ref parameters of GetSuperLogData.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8)]
        public extern virtual bool ReadSuperLogData(int dwMachineNumber);

        /// <summary>
        /// Returns through ref ints: dwTMachineNumber, two enroll/machine pairs (S and G),
        /// dwManipulation, a backup number and a time down to the minute. Any ref the component
        /// leaves unwritten keeps the value the caller put in, so initialise each one to a
        /// recognisable default first.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(9)]
        public extern virtual bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute);

        /// <summary>
        /// Same shape as ReadSuperLogData: only a machine number goes in and only a bool comes out.
        /// The record fields come back through GetGeneralLogData or GetGeneralLogDataWithSecond.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(10)]
        public extern virtual bool ReadGeneralLogData(int dwMachineNumber);

        /// <summary>
        /// Returns fewer fields than the super-log getter: one enroll/machine pair, dwVerifyMode
        /// and a time that stops at the minute. GetGeneralLogDataWithSecond returns the same
        /// leading fields and adds dwInout, dwEvent and dwSecond.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(11)]
        public extern virtual bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute);

        /// <summary>
        /// Has exactly the signature of ReadSuperLogData; only the DispId differs. Swapping the two
        /// names at a call site therefore still compiles, so check the name rather than relying on
        /// the compiler.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(12)]
        public extern virtual bool ReadAllSLogData(int dwMachineNumber);

        /// <summary>
        /// Its parameter list matches GetSuperLogData field for field and in the same order, so
        /// code that consumes one result can consume the other. Only the DispId tells the two
        /// apart.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(13)]
        public extern virtual bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute);

        /// <summary>
        /// Same single-argument shape as ReadGeneralLogData under a different DispId. Its getter
        /// side is GetAllGLogData or GetAllGLogDataWithSecond.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(14)]
        public extern virtual bool ReadAllGLogData(int dwMachineNumber);

        /// <summary>
        /// Has the same ref list as GetGeneralLogData, ending at dwMinute. A caller that needs
        /// seconds, in/out or event values must use GetAllGLogDataWithSecond instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(15)]
        public extern virtual bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute);

        /// <summary>
        /// dwStatus is a selector integer and the answer arrives in dwValue. Valid selector codes
        /// are defined by the component; this declaration passes any int through unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(16)]
        public extern virtual bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue);

        /// <summary>
        /// Same selector-and-ref shape as GetDeviceStatus, with dwInfo as the selector and its own
        /// DispId. SetDeviceInfo takes the same selector for the write direction.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(17)]
        public extern virtual bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue);

        /// <summary>
        /// Write counterpart of GetDeviceInfo. dwValue goes by value, so nothing comes back but the
        /// bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(18)]
        public extern virtual bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue);

        /// <summary>
        /// bFlag is an int, not a bool, so whatever integer the caller passes is marshaled as is;
        /// the component defines which values it accepts.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(19)]
        public extern virtual bool EnableDevice(int dwMachineNumber, int bFlag);

        /// <summary>
        /// Takes the four-integer selector of the enroll-data calls, followed by an int flag with
        /// the same int convention as EnableDevice.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(20)]
        public extern virtual bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int bFlag);

        /// <summary>
        /// Only a machine number is passed. No time value crosses this call, so the time that gets
        /// set is chosen on the component side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(21)]
        public extern virtual bool SetDeviceTime(int dwMachineNumber);

        /// <summary>
        /// Returns the date and time as separate ref ints down to the minute, plus dwDayOfWeek.
        /// There is no seconds field: hour 10 and minute 30 become 10:30:00 if built into a
        /// DateTime.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(22)]
        public extern virtual bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwDayOfWeek);

        /// <summary>
        /// One of the few calls with no parameters at all. Unlike PowerOffDevice, it names no
        /// machine number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(23)]
        public extern virtual bool PowerOnAllDevice();

        /// <summary>
        /// Takes a single machine number, whereas PowerOnAllDevice carries no target at all.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(24)]
        public extern virtual bool PowerOffDevice(int dwMachineNumber);

        /// <summary>
        /// Takes the four-integer selector plus the new dwMachinePrivilege by value. The same
        /// privilege field is a ref output of GetEnrollData and GetAllUserID.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(25)]
        public extern virtual bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege);

        /// <summary>
        /// Takes a machine number only. The user entries come back through GetAllUserID.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(26)]
        public extern virtual bool ReadAllUserID(int dwMachineNumber);

        /// <summary>
        /// Returns enroll number, dwEMachineNumber and backup number with privilege and dwEnable.
        /// Together with the machine number, these three form the four-integer selector, so they
        /// can be passed straight to EnableUser, ModifyPrivilege or DeleteEnrollData.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(27)]
        public extern virtual bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable);

        /// <summary>
        /// lpszSerialNumber is a ref string marshaled as a BSTR. The caller's string goes across as
        /// a BSTR, and whatever string the component leaves there replaces the caller's reference
        /// on return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(28)]
        public extern virtual bool GetSerialNumber(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string lpszSerialNumber);

        /// <summary>
        /// Takes only a machine number; no further argument narrows which data it acts on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(29)]
        public extern virtual bool ClearKeeperData(int dwMachineNumber);

        /// <summary>
        /// Takes no machine number; the code comes back in dwErrorCode. If the component does not
        /// write it, the variable keeps its incoming value, so set it to a known value before the
        /// call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(30)]
        public extern virtual bool GetLastError(ref int dwErrorCode);

        /// <summary>
        /// The only method here whose return value is an int rather than a bool or void. Its result
        /// must not be read as a success flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(31)]
        public extern virtual int GetBackupNumber(int dwMachineNumber);

        /// <summary>
        /// Uses the same BSTR round trip as GetSerialNumber: the caller's string reference is
        /// replaced by what the component returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(32)]
        public extern virtual bool GetProductCode(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string lpszProductCode);

        /// <summary>
        /// Machine number in, bool out. The three Empty* calls share this signature and differ only
        /// by DispId, so a mixed-up name still compiles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(33)]
        public extern virtual bool EmptyEnrollData(int dwMachineNumber);

        /// <summary>
        /// Has the same signature as EmptyEnrollData and EmptySuperLogData; only its DispId selects
        /// what the component acts on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(34)]
        public extern virtual bool EmptyGeneralLogData(int dwMachineNumber);

        /// <summary>
        /// Same machine-number-only shape as the other Empty* calls, under the next DispId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(35)]
        public extern virtual bool EmptySuperLogData(int dwMachineNumber);

        /// <summary>
        /// DeviceKind comes before the machine number here, unlike most calls in this class. The
        /// name returns in a VARIANT, so its runtime type depends on what the component stores;
        /// check it before casting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(36)]
        public extern virtual bool GetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserName);

        /// <summary>
        /// Has the same parameter list as GetUserName. The name goes across as a VARIANT by ref, so
        /// the object passed in may be replaced when the call returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(37)]
        public extern virtual bool SetUserName(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserName);

        /// <summary>
        /// Returns its value through a VARIANT rather than a BSTR string, unlike GetSerialNumber,
        /// so the caller receives an object and must convert it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(38)]
        public extern virtual bool GetCompanyName(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwCompanyName);

        /// <summary>
        /// Adds an int vKind between the machine number and the value, an argument GetCompanyName
        /// does not take. The value stays a VARIANT by ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(39)]
        public extern virtual bool SetCompanyName(int dwMachineNumber, int vKind, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwCompanyName);

        /// <summary>
        /// Has a single ref int output. The meaning of the returned number is defined by the
        /// component, not by this declaration.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(40)]
        public extern virtual bool GetDoorStatus(int dwMachineNumber, ref int dwValue);

        /// <summary>
        /// dwValue goes by value, so this call returns nothing but the bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(41)]
        public extern virtual bool SetDoorStatus(int dwMachineNumber, int dwValue);

        /// <summary>
        /// dwBellInfo is a raw unmanaged address, so the marshaler copies nothing. The caller must
        /// allocate the buffer, keep it valid for the whole call, read the result out with Marshal
        /// afterwards and free it. dwValue comes back through a ref int alongside.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(42)]
        public extern virtual bool GetBellTime(int dwMachineNumber, ref int dwValue, global::System.IntPtr dwBellInfo);

        /// <summary>
        /// Write side of GetBellTime. The caller fills its own unmanaged buffer before the call and
        /// passes dwValue by value; the buffer remains owned by the caller and must be freed by it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(43)]
        public extern virtual bool SetBellTime(int dwMachineNumber, int dwValue, global::System.IntPtr dwBellInfo);

        /// <summary>
        /// Takes no machine number, only a BSTR string by ref plus port and password ints. The
        /// caller's string reference can be replaced on return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(44)]
        public extern virtual bool SetIPAddress([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string lpszIPAddress, int dwPortNumber, int dwPassWord);

        /// <summary>
        /// Takes a machine number, while CloseCommPort takes none.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(45)]
        public extern virtual bool OpenCommPort(int dwMachineNumber);

        /// <summary>
        /// Has a void return and no parameters, so this declaration gives the caller no result to
        /// check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(46)]
        public extern virtual void CloseCommPort();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(47)]
        public extern virtual void ConvertPassword(int dwSrcPSW, int dwDestPSW, int dwLength);

        /// <summary>
        /// Takes no machine number, just dwPrivilege, for example a value returned in
        /// dwMachinePrivilege by GetAllUserID, and the selector dwWhich.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(48)]
        public extern virtual bool IsAllow(int dwPrivilege, int dwWhich);

        /// <summary>
        /// Has two ref outputs, dwdeviceKind and dwDeviceVer. The kind comes back as an int, the
        /// same type as the DeviceKind argument of GetUserName and SetUserName.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(49)]
        public extern virtual bool GetModel(int dwMachineNumber, ref int dwdeviceKind, ref int dwDeviceVer);

        /// <summary>
        /// Has no parameters and a void result. It sits beside SetUsbEnrollData and
        /// GetUsbEnrollData, which also take no machine number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(50)]
        public extern virtual void UsbEnrollDataStart();

        /// <summary>
        /// Takes no machine number. Enroll number, backup number, privilege and password go by
        /// value, while the enroll data and user name are VARIANTs by ref that the component may
        /// replace.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(51)]
        public extern virtual bool SetUsbEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwEnrollData, int dwPassWord, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserName);

        /// <summary>
        /// Every argument is by ref, including the enroll number, so the selector is returned
        /// rather than supplied. C# requires each ref variable to be assigned before the call, so
        /// initialise them all.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(52)]
        public extern virtual bool GetUsbEnrollData(ref int dwEnrollNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwEnrollData, ref int dwPassWord, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserName);

        /// <summary>
        /// The file name is a null-terminated UTF-16 string (LPWStr) and is not ref, so nothing is
        /// written back into it. No machine number is passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(53)]
        public extern virtual bool EnrollDataSaveTOFile([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string LPSZFileName);

        /// <summary>
        /// Has the same in-only LPWStr file-name argument as EnrollDataSaveTOFile and no machine
        /// number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(54)]
        public extern virtual bool EnrollDataReadFromFile([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string LPSZFileName);

        /// <summary>
        /// Takes only a machine number and returns a bool; no other argument narrows its scope.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(55)]
        public extern virtual bool BenumbAllManager(int dwMachineNumber);

        /// <summary>
        /// For one enroll number, returns dwWeekTimeID, dwGroupID and a start and an end time down
        /// to the minute. The start fields are ordered year, month, day, hour, minute.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(56)]
        public extern virtual bool GetUserCtrl(int dwMachineNumber, int dwEnrollNumber, ref int dwWeekTimeID, ref int dwGroupID, ref int nSyear, ref int nSmonth, ref int nSday, ref int nSHour, ref int nSMinute, ref int nEyear, ref int nEmonth, ref int nEday, ref int nEHour, ref int nEMinute);

        /// <summary>
        /// The start fields here run nSyear, nSmonth, nSHour, nSMinute, nSday, so the day comes
        /// last. The end fields keep year, month, day, hour, minute as in GetUserCtrl. Positional
        /// callers must follow this exact order, and named arguments keep the two orders apart.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(57)]
        public extern virtual bool SetUserCtrl(int dwMachineNumber, int dwEnrollNumber, int dwWeekTimeID, int dwGroupID, int nSyear, int nSmonth, int nSHour, int nSMinute, int nSday, int nEyear, int nEmonth, int nEday, int nEHour, int nEMinute);

        /// <summary>
        /// Needs only machine and enroll number, fewer than the four-integer selector of
        /// DeleteEnrollData.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(58)]
        public extern virtual bool DeleteUserCtrl(int dwMachineNumber, int dwEnrollNumber);

        /// <summary>
        /// Takes a machine number only, without the enroll number that DeleteUserCtrl takes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(59)]
        public extern virtual bool ClearUserCtrl(int dwMachineNumber);

        /// <summary>
        /// dwIndex picks the entry, and dwTimeInfo is a caller-allocated unmanaged buffer that the
        /// component fills. The marshaler does not know the buffer's size, so the caller must
        /// supply one large enough for what the component writes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(60)]
        public extern virtual bool GetWeekPassTime(int dwMachineNumber, int dwIndex, global::System.IntPtr dwTimeInfo);

        /// <summary>
        /// Uses the same buffer convention as GetWeekPassTime, except that the caller fills the
        /// buffer before the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61)]
        public extern virtual bool SetWeekPassTime(int dwMachineNumber, int dwIndex, global::System.IntPtr dwTimeInfo);

        /// <summary>
        /// Same index-plus-buffer shape as GetWeekPassTime, under its own DispId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(62)]
        public extern virtual bool GetDayPassTime(int dwMachineNumber, int dwIndex, global::System.IntPtr dwTimeInfo);

        /// <summary>
        /// Same shape as SetWeekPassTime. The caller-owned buffer must be filled before the call
        /// and freed by the caller after it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(63)]
        public extern virtual bool SetDayPassTime(int dwMachineNumber, int dwIndex, global::System.IntPtr dwTimeInfo);

        /// <summary>
        /// dwIndex selects the entry and the group comes back in a ref int. Unlike the pass-time
        /// calls, no unmanaged buffer is involved.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(64)]
        public extern virtual bool GetLockGroup(int dwMachineNumber, int dwIndex, ref int dwGroup);

        /// <summary>
        /// Write side of GetLockGroup, with dwGroup passed by value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(65)]
        public extern virtual bool SetLockGroup(int dwMachineNumber, int dwIndex, int dwGroup);

        /// <summary>
        /// Takes no machine number; port and Timeout are plain ints by value. Compare
        /// SetTCPTimeout, which takes a timeout alone.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(66)]
        public extern virtual bool SetServerPortandtick(int dwPortNumber, int Timeout);

        /// <summary>
        /// Takes a file name as an in-only LPWStr in place of the machine number that
        /// ReadGeneralLogData takes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(67)]
        public extern virtual bool USBReadGeneralLogData([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string LPSZFileName);

        /// <summary>
        /// Same in-only LPWStr file-name argument as USBReadGeneralLogData, under its own DispId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(68)]
        public extern virtual bool USBReadSuperLogData([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string LPSZFileName);

        /// <summary>
        /// index selects the slot. The name is a BSTR by ref even on this set call, so the caller's
        /// string reference may be replaced when the call returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(69)]
        public extern virtual bool SetInoutchar(int dwMachineNumber, int index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string dwInOoutName);

        /// <summary>
        /// Has exactly the same signature as SetInoutchar; only the DispId distinguishes the two at
        /// the interop level.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(70)]
        public extern virtual bool GetInoutchar(int dwMachineNumber, int index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string dwInOoutName);

        /// <summary>
        /// Extends GetGeneralLogData: dwInout and dwEvent come after dwVerifyMode, and the time
        /// gains dwSecond. The date fields therefore sit two positions later in the list. A time of
        /// 08:15:42, for example, fills dwHour 8, dwMinute 15 and dwSecond 42.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(71)]
        public extern virtual bool GetGeneralLogDataWithSecond(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInout, ref int dwEvent, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);

        /// <summary>
        /// Has the same ref list as GetGeneralLogDataWithSecond, under the DispId that follows it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(72)]
        public extern virtual bool GetAllGLogDataWithSecond(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInout, ref int dwEvent, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);

        /// <summary>
        /// door is a plain int beside the machine number; nothing comes back beyond the bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(73)]
        public extern virtual bool OpendoorEx(int dwMachineNumber, int door);

        /// <summary>
        /// Extends GetUserCtrl with three more week-time ids (dwWeekTimeID2 to dwWeekTimeID4)
        /// placed before dwGroupID. The start time keeps the day before the hour, as in
        /// GetUserCtrl.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(74)]
        public extern virtual bool GetUserCtrlEx(int dwMachineNumber, int dwEnrollNumber, ref int dwWeekTimeID, ref int dwWeekTimeID2, ref int dwWeekTimeID3, ref int dwWeekTimeID4, ref int dwGroupID, ref int nSyear, ref int nSmonth, ref int nSday, ref int nSHour, ref int nSMinute, ref int nEyear, ref int nEmonth, ref int nEday, ref int nEHour, ref int nEMinute);

        /// <summary>
        /// As in SetUserCtrl, the start fields are ordered year, month, hour, minute, day, while
        /// the end fields keep year, month, day, hour, minute. The four week-time ids and the group
        /// id come first, all by value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(75)]
        public extern virtual bool SetUserCtrlEx(int dwMachineNumber, int dwEnrollNumber, int dwWeekTimeID, int dwWeekTimeID2, int dwWeekTimeID3, int dwWeekTimeID4, int dwGroupID, int nSyear, int nSmonth, int nSHour, int nSMinute, int nSday, int nEyear, int nEmonth, int nEday, int nEHour, int nEMinute);

        /// <summary>
        /// Uses the same BSTR round trip as GetSerialNumber: the caller's string reference is
        /// replaced on return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(76)]
        public extern virtual bool GetMacCode(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string lpszMacCode);

        /// <summary>
        /// Has the same parameter list as GetUserName under a different DispId. Switching between
        /// the two changes only the call target, not the argument shapes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(77)]
        public extern virtual bool GetUserNameUTF8(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserName);

        /// <summary>
        /// Same argument shape as SetUserName; the name VARIANT is by ref and may be replaced on
        /// return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(78)]
        public extern virtual bool SetUserNameUTF8(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserName);

        /// <summary>
        /// Same shape as GetBellTime: dwValue by ref plus a caller-owned unmanaged buffer whose
        /// layout is defined by the component, not by this declaration.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(79)]
        public extern virtual bool GetBellTimeTurkey(int dwMachineNumber, ref int dwValue, global::System.IntPtr dwBellInfo);

        /// <summary>
        /// Same shape as SetBellTime. The caller fills and frees the buffer, and dwValue goes by
        /// value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(80)]
        public extern virtual bool SetBellTimeTurkey(int dwMachineNumber, int dwValue, global::System.IntPtr dwBellInfo);

        /// <summary>
        /// Takes no machine number, only dwTimeout by value. This declaration does not fix the
        /// unit.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(81)]
        public extern virtual bool SetTCPTimeout(int dwTimeout);

        /// <summary>
        /// Takes a file name as an in-only LPWStr plus an int index; no machine number is passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(82)]
        public extern virtual bool SetFlashBMP([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string LPSZFileName, int index);

        /// <summary>
        /// dwIndex selects the entry. The name comes back in a VARIANT, the start and end dates
        /// through ref ints, and accessidcount through a ref int beside the dwaccessid buffer. The
        /// buffer is an unmanaged address that the caller allocates and frees; the marshaler checks
        /// no size, so it must hold whatever the component may write.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(83)]
        public extern virtual bool GetHoliday(int dwMachineNumber, int dwIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwHolidayName, ref int nSyear, ref int nSmonth, ref int nSday, ref int nEyear, ref int nEmonth, ref int nEday, ref int accessidcount, global::System.IntPtr dwaccessid);

        /// <summary>
        /// Takes the same inputs as GetHoliday, but by value, except the name VARIANT, which stays
        /// by ref. accessidcount travels separately from the dwaccessid buffer, so the count passed
        /// must match what the buffer actually holds.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(84)]
        public extern virtual bool SetHoliday(int dwMachineNumber, int dwIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwHolidayName, int nSyear, int nSmonth, int nSday, int nEyear, int nEmonth, int nEday, int accessidcount, global::System.IntPtr dwaccessid);

        /// <summary>
        /// Takes the machine number and dwIndex only, the same index that GetHoliday and SetHoliday
        /// use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(85)]
        public extern virtual bool DeleteHoliday(int dwMachineNumber, int dwIndex);

        /// <summary>
        /// Takes the machine number only, without the index that DeleteHoliday requires.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(86)]
        public extern virtual bool CleanHoliday(int dwMachineNumber);

        /// <summary>
        /// Has the same signature as ReadGeneralLogData; only the DispId differs. Its getter is
        /// GetGeneralLogDataWithTemp.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(87)]
        public extern virtual bool ReadGeneralLogDataWithTemp(int dwMachineNumber);

        /// <summary>
        /// Same single-argument shape as ReadAllGLogData. Its getter is GetAllGLogDataWithTemp.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(88)]
        public extern virtual bool ReadAllGLogDataWithTemp(int dwMachineNumber);

        /// <summary>
        /// Has the same ref list as GetGeneralLogDataWithSecond plus a trailing int dwTemp. Any
        /// scaling of that int is up to the component, so treat it as an opaque integer here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(89)]
        public extern virtual bool GetGeneralLogDataWithTemp(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInout, ref int dwEvent, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwTemp);

        /// <summary>
        /// Has the same ref list as GetGeneralLogDataWithTemp, under the DispId that follows it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(90)]
        public extern virtual bool GetAllGLogDataWithTemp(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwInout, ref int dwEvent, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwTemp);

        /// <summary>
        /// Unlike the other photo calls, the size comes back through an unmanaged address rather
        /// than a ref int. The caller must pass memory the component can write into, read the value
        /// out with Marshal, and free it afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(91)]
        public extern virtual bool GetEnrollPhotoSize(int dwMachineNumber, int dwEnrollNumber, global::System.IntPtr dwPhotoSize);

        /// <summary>
        /// dwPhotoSize is by ref beside a caller-owned buffer. The marshaler does not check the
        /// buffer against dwPhotoSize, and the caller must allocate and free the buffer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(92)]
        public extern virtual bool GetEnrollPhoto(int dwMachineNumber, int dwEnrollNumber, ref int dwPhotoSize, global::System.IntPtr dwEnrollPhoto);

        /// <summary>
        /// The size goes by value, so it is only as accurate as the caller makes it. The marshaler
        /// copies nothing from the buffer; the component reads it in place.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(93)]
        public extern virtual bool SetEnrollPhoto(int dwMachineNumber, int dwEnrollNumber, int dwPhotoSize, global::System.IntPtr dwEnrollPhoto);

        /// <summary>
        /// Same size-by-ref plus caller-owned-buffer shape as GetEnrollPhoto, under its own DispId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(94)]
        public extern virtual bool GetEnrollPhotoCS(int dwMachineNumber, int dwEnrollNumber, ref int dwPhotoSize, global::System.IntPtr dwEnrollPhoto);

        /// <summary>
        /// Same shape as SetEnrollPhoto: size by value, and the buffer is filled, kept valid and
        /// freed by the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(95)]
        public extern virtual bool SetEnrollPhotoCS(int dwMachineNumber, int dwEnrollNumber, int dwPhotoSize, global::System.IntPtr dwEnrollPhoto);

        /// <summary>
        /// Has the same argument shape as GetUserName, with the profile returned in a VARIANT whose
        /// runtime type the caller must check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(96)]
        public extern virtual bool GetUserProfile(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserProfile);

        /// <summary>
        /// Has the same argument shape as SetUserName. The profile VARIANT is by ref and may be
        /// replaced on return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(97)]
        public extern virtual bool SetUserProfile(int DeviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserProfile);

        /// <summary>
        /// Aliasid is a VARIANT, so the user key is an object rather than the int enroll number
        /// used by the older calls. All remaining fields are ref outputs, FaceFlag and FPFlag
        /// included.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(98)]
        public extern virtual bool GetUserInfoLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserName, ref int Password, ref int Card, ref int FaceFlag, ref int FPFlag, ref int PostID, ref int Privilege, ref int Enabled, ref int ShiftID, ref int ZoneID, ref int GroupID, ref int UserCtrl, ref int StartTime, ref int EndTime, ref int BirthDay);

        /// <summary>
        /// Takes the fields of GetUserInfoLongID except FaceFlag and FPFlag, which have no input
        /// here. Copying arguments positionally from the getter would therefore shift every field
        /// after Card by two places. The ints go by value, while Aliasid and the name stay VARIANTs
        /// by ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(99)]
        public extern virtual bool SetUserInfoLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserName, int Password, int Card, int PostID, int Privilege, int Enabled, int ShiftID, int ZoneID, int GroupID, int UserCtrl, int StartTime, int EndTime, int BirthDay);

        /// <summary>
        /// Takes only the machine number and Aliasid. Aliasid is by ref, so the VARIANT passed in
        /// may come back changed even on a delete.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(100)]
        public extern virtual bool DeleteUserInfoLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid);

        /// <summary>
        /// The key is Aliasid plus dwBackupNumber. The data returns in a second VARIANT whose
        /// runtime type the caller must check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(101)]
        public extern virtual bool GetFPDataLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, int dwBackupNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwEnrollData);

        /// <summary>
        /// Same key and VARIANT shape as GetFPDataLongID. Both VARIANTs are by ref and may be
        /// replaced on return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(102)]
        public extern virtual bool SetFPDataLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, int dwBackupNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dwEnrollData);

        /// <summary>
        /// Same Aliasid-plus-backup-number key as GetFPDataLongID, without the data argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(103)]
        public extern virtual bool DeleteFPDataLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, int dwBackupNumber);

        /// <summary>
        /// Aliasid takes the place of the enroll number of GetEnrollPhoto; the size-by-ref and
        /// caller-owned buffer convention is unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(104)]
        public extern virtual bool GetEnrollPhotoLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, ref int dwPhotoSize, global::System.IntPtr dwEnrollPhoto);

        /// <summary>
        /// Same convention as SetEnrollPhoto, keyed by the Aliasid VARIANT instead of an int enroll
        /// number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(105)]
        public extern virtual bool SetEnrollPhotoLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, int dwPhotoSize, global::System.IntPtr dwEnrollPhoto);

        /// <summary>
        /// Takes only the machine number and the Aliasid VARIANT by ref; no buffer or size is
        /// involved.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(106)]
        public extern virtual bool DeleteEnrollPhotoLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid);

        /// <summary>
        /// Same profile VARIANT as GetUserProfile, but keyed by Aliasid. It has no DeviceKind or
        /// dwEMachineNumber arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(107)]
        public extern virtual bool GetUserProfileLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserProfile);

        /// <summary>
        /// Same shape as GetUserProfileLongID. Both VARIANTs are by ref, so either may be replaced
        /// on return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(108)]
        public extern virtual bool SetUserProfileLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserProfile);

        /// <summary>
        /// Takes a machine number only. Its getter is GetAllUserIDLongID.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(109)]
        public extern virtual bool ReadAllUserIDLongID(int dwMachineNumber);

        /// <summary>
        /// Returns the key as the VARIANT Aliasid, with backup number, privilege and dwEnable.
        /// Unlike GetAllUserID, it has no dwEMachineNumber output.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(110)]
        public extern virtual bool GetAllUserIDLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable);

        /// <summary>
        /// Unlike the other log readers, it takes a second int, isnew, which is passed through
        /// unchanged to the component.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(111)]
        public extern virtual bool ReadGLogDataLongID(int dwMachineNumber, int isnew);

        /// <summary>
        /// Returns Aliasid as a VARIANT plus the fields from dwVerifyMode to dwSecond in the same
        /// order as GetGeneralLogDataWithSecond. It has no dwTMachineNumber or dwEMachineNumber.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(112)]
        public extern virtual bool GetGLogDataLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, ref int dwVerifyMode, ref int dwInout, ref int dwEvent, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);

        /// <summary>
        /// Takes Aliasid and the user name as VARIANTs by ref, with backup number and privilege by
        /// value. Both VARIANTs may be replaced when the call returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(113)]
        public extern virtual bool AddUser(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, int dwBackupNumber, int dwMachinePrivilege, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object lpszUserName);

        /// <summary>
        /// Same size-by-ref plus caller-owned-buffer shape as GetEnrollPhotoCS, keyed by Aliasid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(114)]
        public extern virtual bool GetEnrollPhotoCSLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, ref int dwPhotoSize, global::System.IntPtr dwEnrollPhoto);

        /// <summary>
        /// Same shape as SetEnrollPhotoCS, keyed by Aliasid. The buffer is read in place and freed
        /// by the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(115)]
        public extern virtual bool SetEnrollPhotoCSLongID(int dwMachineNumber, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Aliasid, int dwPhotoSize, global::System.IntPtr dwEnrollPhoto);

        /// <summary>
        /// DispId -552 is the standard dispatch id reserved for a control's about box, which is why
        /// it stands apart from the positive ids above.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(-552)]
        public extern virtual void AboutBox();
    }
}
