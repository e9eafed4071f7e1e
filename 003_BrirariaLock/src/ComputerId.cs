/*
 * Builds a machine identifier from hardware property strings read through
 * GetHardwareInfo.GetSystemInfo, in three variants: GetComputerId, GetComputerId_JustForJalrenex
 * and GetComputerId_Optimized each call their own fingerprint method and encrypt and upper-case
 * the result only when it is long enough. Each fingerprint method cleans the raw values with
 * RemoveUseLessChar and takes fixed-width slices from them, some ending in two hex digits from
 * GetXorResultFromString. It stops once enough sources have contributed. The _existItem bit array
 * is state shared between calls: every fingerprint method recreates it and GetFingerprint sets one
 * bit per source it used. AddExistItemValue later turns those bits into the characters wrapped
 * around GetComputerId's id, so it must run after a fingerprint call. The remaining members
 * compare an assembly version and a setup value against fixed constants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Briraria.Logging;
using Briraria.LockAdaptor;
using Briraria.LockAdaptor.Common;

namespace Briraria.Lock
{
    public class ComputerId
    {
        /// <summary>
        /// GetFingerprint stops after three contributing sources; with slices of Len characters
        /// that is 21 characters, and the UUID fill step tops it up to LenghtForCompleted.
        /// </summary>
        private const byte CountForCompleted = 3;
        /// <summary>
        /// Target fingerprint length of 23; also the length GetHexString produces for a 16-byte MD5
        /// digest (16 high-nibble digits plus 7 low-nibble digits).
        /// </summary>
        private const byte LenghtForCompleted = 23;
        /// <summary>
        /// Width of every hardware slice in GetFingerprint; shorter cleaned values are left-padded
        /// with '0' and longer ones keep only their last seven characters.
        /// </summary>
        private const int Len = 7;
        private const int _FINALVERSION = 95010;
        /// <summary>
        /// Compared in IsValidLicenseFileVersion with LicenseData.GetSetupTime() and with
        /// GetCurrentDate's yyyyMMdd integer.
        /// </summary>
        private const int _LASTSETUPTIME = 20661026;
        /// <summary>
        /// Class and property names handed to GetHardwareInfo.GetSystemInfo; BaseBordSerialNumber
        /// and HardDisklSerialNumber hold the same text, SerialNumber.
        /// </summary>
        private const string Processor = "Processor";
        private const string ProcessorId = "ProcessorId";
        private const string BaseBoard = "BaseBoard";
        private const string BaseBordSerialNumber = "SerialNumber";
        private const string PhysicalMedia = "PhysicalMedia";
        private const string HardDisklSerialNumber = "SerialNumber";
        private const string Bios = "BIOS";
        private const string BiosVersion = "Version";
        private const string BasebordManufacturer = "Manufacturer";
        private const string DiskDrive = "DiskDrive";
        private const string DiskDriveSignatureNumber = "Signature";
        private const string BiosName = "Name";
        private readonly ILogProvider _logProvider;
        /// <summary>
        /// One bit per source GetFingerprint used: 0 processor id, 1 BIOS version, 3 baseboard
        /// serial, 4 physical media serial, 5 BIOS name, 6 baseboard manufacturer, 7 disk
        /// signature. Bit 2 is never set and the UUID has no bit; the other two fingerprint methods
        /// leave all bits clear.
        /// </summary>
        private BitArray _existItem;

        public ApplicationType ApplicationType { get; private set; }
        /// <summary>
        /// Last id stored by a GetComputerId method; GetComputerId hands it back unchanged when a
        /// new fingerprint is too short, so it is null until one call has succeeded.
        /// </summary>
        public string ComputerIdValue { get; private set; }
        public int FINALVERSION { get { return _FINALVERSION; } }
        public int LASTSETUPTIME { get { return _LASTSETUPTIME; } }

        /// <summary>
        /// Only stores the arguments; no hardware is read until a Get method runs.
        /// </summary>
        public ComputerId(ApplicationType applicationType, ILogProvider logProvider)
        {
            ApplicationType = applicationType;
            _logProvider = logProvider;

        }

        /// <summary>
        /// Upper-cases the ComputerSystemProduct vendor before searching for the fixed marker, so
        /// the match ignores case; the Jalrenex and Optimized fingerprints take their UUID-based
        /// branch when this returns true.
        /// </summary>
        private bool IsVmware()
        {
            var tools = new GetHardwareInfo();
            var st = tools.GetSystemInfo("ComputerSystemProduct", "Vendor");
            var ret = st.ToUpper().Contains("VMWARE");
            return ret;
        }

        /// <summary>
        /// Appends seven-character tail slices of hardware values in a fixed priority order and
        /// returns as soon as three have been appended (21 characters). If fewer than three sources
        /// exist, the UUID adds one segment and, when still short, a second slice that brings the
        /// total to exactly 23; if three contributions are never reached the result is empty.
        /// </summary>
        private string GetFingerprint()
        {
            var tools = new GetHardwareInfo();
            var fingerprint = string.Empty;
            string str;

            byte countForCompleted = 0;
            bool flag = false;

            _existItem = new BitArray(8);
            _existItem.SetAll(false);

            #region 处理器信息

            string processorId = tools.GetSystemInfo(Processor, ProcessorId).Trim();
            // A value that is empty after Trim is skipped and leaves its bit clear; any non-empty
            // value contributes, because even one stripped to nothing by RemoveUseLessChar is
            // padded to 0000000.
            if (processorId != string.Empty)
            {
                processorId = RemoveUseLessChar(processorId).Trim();
                // E.g. a cleaned value B8 becomes 00000B8, while ABCDEF123456 keeps only F123456
                // through the Substring below.
                if (processorId.Length < Len)
                    processorId = processorId.PadLeft(Len, '0');

                // After the padding this length test always passes, so every non-empty raw value
                // reaching this point is counted.
                if (processorId.Length >= Len)
                {
                    str = processorId.Substring(processorId.Length - Len);
                    fingerprint += str;
                    _existItem.Set(0, true);
                    countForCompleted++;
                }
            }
            #endregion

            #region Bios信息
            string biosVersion = tools.GetSystemInfo(Bios, BiosVersion).Trim();
            if (biosVersion != string.Empty)
            {
                biosVersion = RemoveUseLessChar(biosVersion).Trim();
                if (biosVersion.Length < Len)
                    biosVersion = biosVersion.PadLeft(Len, '0');

                if (biosVersion.Length >= Len)
                {
                    str = biosVersion.Substring(biosVersion.Length - Len);
                    fingerprint += str;
                    _existItem.Set(1, true);
                    countForCompleted++;
                }
            }
            #endregion

            #region 主板信息

            string basebordSerialNumber = tools.GetSystemInfo(BaseBoard, BaseBordSerialNumber).Trim();
            if (basebordSerialNumber != string.Empty)
            {
                basebordSerialNumber = RemoveUseLessChar(basebordSerialNumber).Trim();
                if (basebordSerialNumber.Length < Len)
                    basebordSerialNumber = basebordSerialNumber.PadLeft(Len, '0');

                if (basebordSerialNumber.Length >= Len)
                {
                    str = basebordSerialNumber.Substring(basebordSerialNumber.Length - Len);
                    fingerprint += str;
                    _existItem.Set(3, true);
                    countForCompleted++;
                }
            }

            // First exit: processor id, BIOS version and baseboard serial all present gives 21
            // characters, which still passes GetComputerId's more-than-20 check without padding.
            if (countForCompleted == CountForCompleted)
                return fingerprint;

            #endregion

            #region 硬盘驱动器信息 （移动设备）
            // Reads PhysicalMedia.SerialNumber through the BaseBordSerialNumber constant, whose
            // text equals HardDisklSerialNumber.
            string physicalMediaModel = tools.GetSystemInfo(PhysicalMedia, BaseBordSerialNumber).Trim();
            if (physicalMediaModel != string.Empty)
            {
                physicalMediaModel = RemoveUseLessChar(physicalMediaModel).Trim();
                if (physicalMediaModel.Length < Len)
                    physicalMediaModel = physicalMediaModel.PadLeft(Len, '0');

                if (physicalMediaModel.Length >= Len)
                {
                    str = physicalMediaModel.Substring(physicalMediaModel.Length - Len);
                    fingerprint += str;
                    _existItem.Set(4, true);
                    countForCompleted++;
                }
            }
            // A check follows every later source, so the fingerprint is made of the first three
            // present sources in this order.
            if (countForCompleted == CountForCompleted)
                return fingerprint;
            #endregion

            #region Bios信息
            string biosName = tools.GetSystemInfo(Bios, BiosName).Trim();
            if (biosName != string.Empty)
            {
                biosName = RemoveUseLessChar(biosName).Trim();
                if (biosName.Length < Len)
                    biosName = biosName.PadLeft(Len, '0');

                if (biosName.Length >= Len)
                {
                    str = biosName.Substring(biosName.Length - Len);
                    fingerprint += str;
                    _existItem.Set(5, true);
                    countForCompleted++;
                }
            }
            if (countForCompleted == CountForCompleted)
                return fingerprint;
            #endregion

            #region 主板制造商
            string basebordManufacturer = tools.GetSystemInfo(BaseBoard, BasebordManufacturer).Trim();
            if (basebordManufacturer != string.Empty)
            {
                basebordManufacturer = RemoveUseLessChar(basebordManufacturer).Trim();
                if (basebordManufacturer.Length < Len)
                    basebordManufacturer = basebordManufacturer.PadLeft(Len, '0');

                if (basebordManufacturer.Length >= Len)
                {
                    str = basebordManufacturer.Substring(basebordManufacturer.Length - Len);
                    fingerprint += str;
                    _existItem.Set(6, true);
                    countForCompleted++;
                }
            }
            if (countForCompleted == CountForCompleted)
                return fingerprint;
            #endregion

            #region 磁盘信息
            string diskDriveSignatureNumber = tools.GetSystemInfo(DiskDrive, DiskDriveSignatureNumber).Trim();
            if (diskDriveSignatureNumber != string.Empty)
            {
                diskDriveSignatureNumber = RemoveUseLessChar(diskDriveSignatureNumber).Trim();
                if (diskDriveSignatureNumber.Length < Len)
                    diskDriveSignatureNumber = diskDriveSignatureNumber.PadLeft(Len, '0');

                if (diskDriveSignatureNumber.Length >= Len)
                {
                    str = diskDriveSignatureNumber.Substring(diskDriveSignatureNumber.Length - Len);
                    fingerprint += str;
                    _existItem.Set(7, true);
                    countForCompleted++;
                }
            }
            if (countForCompleted == CountForCompleted)
                return fingerprint;
            #endregion

            #region 通用唯一识别码（Universally Unique Identifier, UUID）
            // The UUID sets no _existItem bit, and its segment differs from the others: the last
            // five cleaned characters plus the two XOR digits of the last seven, still seven
            // characters in all.
            string uuid = tools.GetSystemInfo("ComputerSystemProduct", "UUID").Trim();
            if (!string.IsNullOrEmpty(uuid))
            {
                uuid = RemoveUseLessChar(uuid);
                if (uuid.Length >= 7)
                {
                    var uxor = GetXorResultFromString(Right(uuid, 7));
                    fingerprint += Right(uuid, 7 - uxor.Length) + uxor;
                    countForCompleted++;
                    flag = true;
                }
            }
            #endregion

            #region Process Cpu
            // Runs only when the UUID segment was added and three contributions are still missing,
            // and only if the UUID is long enough. It fills from the UUID's leading characters to
            // exactly 23: with 14 characters so far it XORs Left(uuid, 9) and appends Left(uuid,
            // 7) plus the two digits.
            if (countForCompleted < CountForCompleted && flag && !string.IsNullOrEmpty(uuid))
            {
                if (uuid.Length >= (LenghtForCompleted - fingerprint.Length))
                {
                    var uxor = GetXorResultFromString(Left(uuid, LenghtForCompleted - fingerprint.Length));
                    fingerprint += Left(uuid, LenghtForCompleted - (fingerprint.Length + uxor.Length)) + uxor;
                    countForCompleted = CountForCompleted;
                }
            }
            #endregion

            #region Fingerprint
            // Reaching here with three contributions means the UUID was the third (21 characters,
            // padded with two leading zeros to 23) or the fill step ran (exactly 23); a completed
            // string of 16 or fewer characters becomes empty.
            if (countForCompleted == CountForCompleted)
            {
                if (LenghtForCompleted == fingerprint.Length)
                    return fingerprint;
                if (LenghtForCompleted - fingerprint.Length < Len)
                    fingerprint = fingerprint.PadLeft(LenghtForCompleted, '0');
                else
                {
                    if (fingerprint.Length > LenghtForCompleted)
                        fingerprint = fingerprint.Substring(0, LenghtForCompleted - 1);
                    else
                        fingerprint = string.Empty;
                }

                return fingerprint.Trim();
            }
            else
                return string.Empty;
            #endregion

        }

        /// <summary>
        /// Builds a 25-character fingerprint from five-character segments, each the last three
        /// characters of a cleaned value plus the two XOR digits of its last five: ABC12345 gives
        /// 345 + 3C = 3453C. When IsVmware is true it uses SystemName, ProcessorId and a UUID fill.
        /// Otherwise it tries up to ten sources in order and returns once five segments exist.
        /// </summary>
        String GetFingerprint_JustForJalrenex()
        {
            string tempStr;
            var tools = new GetHardwareInfo();

            // 如果为虚拟机，则处理如下：
            string uuid = string.Empty;
            // needuse is both the segment width and the number of segments that completes the
            // string.
            int needuse = 5;
            int limit = 25;
            byte haveget = 0;
            _existItem = new BitArray(8);
            _existItem.SetAll(false);
            //虚机器的UUID一般比较稳定
            if (IsVmware())
            {
                var pname = tools.GetSystemInfo(ComputerId.Processor, "SystemName").Trim();
                if (!string.IsNullOrEmpty(pname))
                {
                    pname = RemoveUseLessChar(pname);
                    if (pname.Length >= needuse)
                    {
                        var pnamexor = GetXorResultFromString(Right(pname, needuse));
                        uuid = uuid + Right(pname, needuse - pnamexor.Length) + pnamexor;
                        haveget++;
                    }
                }

                //BFEBFBFF000416A6	String
                var pid = tools.GetSystemInfo(ComputerId.Processor, "ProcessorId").Trim();
                if (!string.IsNullOrEmpty(pid))
                {
                    pid = RemoveUseLessChar(pid);
                    if (pid.Length >= needuse)
                    {
                        var pidxor = GetXorResultFromString(Right(pid, needuse));
                        uuid = uuid + Right(pid, needuse - pidxor.Length) + pidxor;
                        haveget++;
                    }
                }
                // The trimmed raw UUID gets its own XOR digits appended before cleaning. A tail
                // slice then fills to exactly limit: with 10 characters from two segments it XORs
                // the last 15 characters and appends the last 13 plus the two digits.
                var uuid1 = tools.GetSystemInfo("ComputerSystemProduct", "UUID").Trim();
                uuid1 += GetXorResultFromString(uuid1);
                if (!string.IsNullOrEmpty(uuid1))
                {
                    uuid1 = RemoveUseLessChar(uuid1);
                    if (uuid1.Length >= (limit - uuid.Length))
                    {
                        var uuidxor = GetXorResultFromString(Right(uuid1, limit - uuid.Length));
                        uuid = uuid + Right(uuid1, limit - (uuid.Length + uuidxor.Length)) + uuidxor;
                        haveget++;
                    }
                }
            }
            else
            {
                //如果是物理机器如下程序段可用，虚机器的部分数据返回为空，对唯一性无保障，所以修改如上程序段。
                //BFEBFBFF000416A6	String
                var pid = tools.GetSystemInfo(ComputerId.Processor, "ProcessorId").Trim();
                if (!string.IsNullOrEmpty(pid))
                {
                    pid = RemoveUseLessChar(pid);
                    if (pid.Length >= needuse)
                    {
                        var pidxor = GetXorResultFromString(Right(pid, needuse));
                        uuid = uuid + Right(pid, needuse - pidxor.Length) + pidxor;
                        haveget++;
                    }
                }
                //B8	String
                var biosver = tools.GetSystemInfo(ComputerId.Bios, ComputerId.BiosVersion).Trim();
                if (!string.IsNullOrEmpty(biosver))
                {
                    biosver = RemoveUseLessChar(biosver);
                    if (biosver.Length >= needuse)
                    {
                        var biosverxor = GetXorResultFromString(Right(biosver, needuse));
                        uuid = uuid + Right(biosver, needuse - biosverxor.Length) + biosverxor;
                        haveget++;
                    }
                }
                // Two segments cannot reach five yet; the same check after every later source
                // means the first five present sources win.
                if (haveget >= needuse)
                    return uuid;

                //BB1W4008406	String
                var bserial = tools.GetSystemInfo(ComputerId.BaseBoard, "SerialNumber").Trim() ?? "";
                if (!string.IsNullOrEmpty(bserial))
                {
                    bserial = RemoveUseLessChar(bserial);
                    if (bserial.Length >= needuse)
                    {
                        var bserialxor = GetXorResultFromString(Right(bserial, needuse));
                        uuid = uuid + Right(bserial, needuse - bserialxor.Length) + bserialxor;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                var uuid1 = tools.GetSystemInfo("ComputerSystemProduct", "UUID").Trim();
                if (!string.IsNullOrEmpty(uuid1))
                {
                    uuid1 = RemoveUseLessChar(uuid1);
                    if (uuid1.Length >= needuse)
                    {
                        var uuidxor = GetXorResultFromString(Right(uuid1, needuse));
                        uuid = uuid + Right(uuid1, needuse - uuidxor.Length) + uuidxor;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                //WD-WXG0008422SI	String
                var hserial = tools.GetSystemInfo(ComputerId.DiskDrive, "SerialNumber").Trim();
                if (!string.IsNullOrEmpty(hserial))
                {
                    hserial = RemoveUseLessChar(hserial);
                    if (hserial.Length >= needuse)
                    {
                        var sserialxor = GetXorResultFromString(Right(hserial, needuse));
                        uuid = uuid + Right(hserial, needuse - sserialxor.Length) + sserialxor;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                //AMITM331	String
                var biosna = tools.GetSystemInfo(ComputerId.Bios, ComputerId.BiosName).Trim();
                if (!string.IsNullOrEmpty(biosna))
                {
                    biosna = RemoveUseLessChar(biosna);
                    if (biosna.Length >= needuse)
                    {
                        var biosnaxor = GetXorResultFromString(Right(biosna, needuse));
                        uuid = uuid + Right(biosna, needuse - biosnaxor.Length) + biosnaxor;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                //Biostar TView	String
                var bmter = tools.GetSystemInfo(ComputerId.BaseBoard, ComputerId.BasebordManufacturer).Trim();
                if (!string.IsNullOrEmpty(bmter))
                {
                    bmter = RemoveUseLessChar(bmter);
                    if (bmter.Length >= needuse)
                    {
                        var bmterxor = GetXorResultFromString(Right(bmter, needuse));
                        uuid = uuid + Right(bmter, needuse - bmterxor.Length) + bmterxor;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                var signature = tools.GetSystemInfo(ComputerId.DiskDrive, ComputerId.DiskDriveSignatureNumber).Trim();
                if (!string.IsNullOrEmpty(signature))
                {
                    signature = RemoveUseLessChar(signature);
                    if (signature.Length >= needuse)
                    {
                        var xorsignature = GetXorResultFromString(Right(signature, needuse));
                        uuid = uuid + Right(signature, needuse - xorsignature.Length) + xorsignature;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                //添加内存序列号，使用GetSystemInfo('PhysicalMemory','SerialNumber')
                tempStr = tools.GetSystemInfo("PhysicalMemory", "SerialNumber").Trim();
                if (!string.IsNullOrEmpty(tempStr))
                {
                    tempStr = RemoveUseLessChar(tempStr);
                    if (tempStr.Length >= needuse)
                    {
                        var v = GetXorResultFromString(Right(tempStr, needuse));
                        uuid = uuid + Right(tempStr, needuse - v.Length) + v;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                tempStr = tools.GetSystemInfo(ComputerId.Processor, "SystemName").Trim();
                if (!string.IsNullOrEmpty(tempStr))
                {
                    tempStr = RemoveUseLessChar(tempStr);
                    if (tempStr.Length >= needuse)
                    {
                        var v = GetXorResultFromString(Right(tempStr, needuse));
                        uuid = uuid + Right(tempStr, needuse - v.Length) + v;
                        haveget++;
                    }
                }

            }
            // Only the physical branch can arrive here with five segments, after the SystemName
            // step, and those are already 25 characters so PadLeft changes nothing. The IsVmware
            // branch counts at most three, and a physical scan with fewer than five returns its
            // partial string unchanged.
            if (haveget == needuse)
            {
                if (limit - uuid.Length < needuse)
                    uuid = uuid.PadLeft(limit, '0');
                else
                {
                    if (uuid.Length > limit)
                        uuid = uuid.Substring(0, limit - 1);
                    else
                        uuid = string.Empty;
                }
            }
            return uuid;

        }

        /// <summary>
        /// Same segment scheme as GetFingerprint_JustForJalrenex, with two changes. When IsVmware
        /// is true, a successful UUID fill marks the string complete. On other hardware the UUID is
        /// always tried right after ProcessorId and BIOS version, and if five segments are never
        /// collected its leading characters fill the string to exactly limit.
        /// </summary>
        String GetFingerprint_Optimized()
        {

            var tools = new GetHardwareInfo();

            // 如果为虚拟机，则处理如下：
            string uuid = string.Empty;
            int needuse = 5;
            int limit = 25;
            byte haveget = 0;
            _existItem = new BitArray(8);
            _existItem.SetAll(false);
            // Set only when the physical branch's UUID produced a segment; it enables the final
            // fill from that cleaned UUID.
            bool testable = false;
            //虚机器的UUID一般比较稳定
            if (IsVmware())
            {
                var pname = tools.GetSystemInfo(ComputerId.Processor, "SystemName").Trim();
                if (!string.IsNullOrEmpty(pname))
                {
                    pname = RemoveUseLessChar(pname);
                    if (pname.Length >= needuse)
                    {
                        var pnamexor = GetXorResultFromString(Right(pname, needuse));
                        uuid = uuid + Right(pname, needuse - pnamexor.Length) + pnamexor;
                        haveget++;
                    }
                }

                //BFEBFBFF000416A6	String
                var pid = tools.GetSystemInfo(ComputerId.Processor, "ProcessorId").Trim();
                if (!string.IsNullOrEmpty(pid))
                {
                    pid = RemoveUseLessChar(pid);
                    if (pid.Length >= needuse)
                    {
                        var pidxor = GetXorResultFromString(Right(pid, needuse));
                        uuid = uuid + Right(pid, needuse - pidxor.Length) + pidxor;
                        haveget++;
                    }
                }
                var uuid1 = tools.GetSystemInfo("ComputerSystemProduct", "UUID").Trim();
                uuid1 += GetXorResultFromString(uuid1);
                if (!string.IsNullOrEmpty(uuid1))
                {
                    uuid1 = RemoveUseLessChar(uuid1);
                    if (uuid1.Length >= (limit - uuid.Length))
                    {
                        var uuidxor = GetXorResultFromString(Right(uuid1, limit - uuid.Length));
                        uuid = uuid + Right(uuid1, limit - (uuid.Length + uuidxor.Length)) + uuidxor;
                        // Forces completion so the final block returns the 25-character string
                        // directly.
                        haveget = (byte)needuse;
                    }
                }
            }
            else
            {
                //如果是物理机器如下程序段可用，虚机器的部分数据返回为空，对唯一性无保障，所以修改如上程序段。
                //BFEBFBFF000416A6	String
                var pid = tools.GetSystemInfo(ComputerId.Processor, "ProcessorId").Trim();
                if (!string.IsNullOrEmpty(pid))
                {
                    pid = RemoveUseLessChar(pid);
                    if (pid.Length >= needuse)
                    {
                        var pidxor = GetXorResultFromString(Right(pid, needuse));
                        uuid = uuid + Right(pid, needuse - pidxor.Length) + pidxor;
                        haveget++;
                    }
                }
                //B8	String
                var biosver = tools.GetSystemInfo(ComputerId.Bios, ComputerId.BiosVersion).Trim();
                if (!string.IsNullOrEmpty(biosver))
                {
                    biosver = RemoveUseLessChar(biosver);
                    if (biosver.Length >= needuse)
                    {
                        var biosverxor = GetXorResultFromString(Right(biosver, needuse));
                        uuid = uuid + Right(biosver, needuse - biosverxor.Length) + biosverxor;
                        haveget++;
                    }
                }
                // Tried before the first completion check, so a present UUID always contributes
                // here, ahead of the baseboard serial.
                var uuid1 = tools.GetSystemInfo("ComputerSystemProduct", "UUID").Trim();
                if (!string.IsNullOrEmpty(uuid1))
                {
                    uuid1 = RemoveUseLessChar(uuid1);
                    if (uuid1.Length >= needuse)
                    {
                        var uuidxor = GetXorResultFromString(Right(uuid1, needuse));
                        uuid = uuid + Right(uuid1, needuse - uuidxor.Length) + uuidxor;
                        haveget++;
                        testable = true;
                    }
                }

                //BB1W4008406	String
                var bserial = tools.GetSystemInfo(ComputerId.BaseBoard, "SerialNumber").Trim() ?? "";
                if (!string.IsNullOrEmpty(bserial))
                {
                    bserial = RemoveUseLessChar(bserial);
                    if (bserial.Length >= needuse)
                    {
                        var bserialxor = GetXorResultFromString(Right(bserial, needuse));
                        uuid = uuid + Right(bserial, needuse - bserialxor.Length) + bserialxor;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                //WD-WXG0008422SI	String
                var hserial = tools.GetSystemInfo(ComputerId.DiskDrive, "SerialNumber").Trim();
                if (!string.IsNullOrEmpty(hserial))
                {
                    hserial = RemoveUseLessChar(hserial);
                    if (hserial.Length >= needuse)
                    {
                        var sserialxor = GetXorResultFromString(Right(hserial, needuse));
                        uuid = uuid + Right(hserial, needuse - sserialxor.Length) + sserialxor;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                //AMITM331	String
                var biosna = tools.GetSystemInfo(ComputerId.Bios, ComputerId.BiosName).Trim();
                if (!string.IsNullOrEmpty(biosna))
                {
                    biosna = RemoveUseLessChar(biosna);
                    if (biosna.Length >= needuse)
                    {
                        var biosnaxor = GetXorResultFromString(Right(biosna, needuse));
                        uuid = uuid + Right(biosna, needuse - biosnaxor.Length) + biosnaxor;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                //Biostar TView	String
                var bmter = tools.GetSystemInfo(ComputerId.BaseBoard, ComputerId.BasebordManufacturer).Trim();
                if (!string.IsNullOrEmpty(bmter))
                {
                    bmter = RemoveUseLessChar(bmter);
                    if (bmter.Length >= needuse)
                    {
                        var bmterxor = GetXorResultFromString(Right(bmter, needuse));
                        uuid = uuid + Right(bmter, needuse - bmterxor.Length) + bmterxor;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                var signature = tools.GetSystemInfo(ComputerId.DiskDrive, ComputerId.DiskDriveSignatureNumber).Trim();
                if (!string.IsNullOrEmpty(signature))
                {
                    signature = RemoveUseLessChar(signature);
                    if (signature.Length >= needuse)
                    {
                        var xorsignature = GetXorResultFromString(Right(signature, needuse));
                        uuid = uuid + Right(signature, needuse - xorsignature.Length) + xorsignature;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                //添加内存序列号，使用GetSystemInfo('PhysicalMemory','SerialNumber')

                var psid = tools.GetSystemInfo("PhysicalMemory", "SerialNumber").Trim();
                if (!string.IsNullOrEmpty(psid))
                {
                    psid = RemoveUseLessChar(psid);
                    if (psid.Length >= needuse)
                    {
                        var v = GetXorResultFromString(Right(psid, needuse));
                        uuid = uuid + Right(psid, needuse - v.Length) + v;
                        haveget++;
                    }
                }
                if (haveget >= needuse)
                    return uuid;

                var pname = tools.GetSystemInfo(ComputerId.Processor, "SystemName").Trim();
                if (!string.IsNullOrEmpty(pname))
                {
                    pname = RemoveUseLessChar(pname);
                    if (pname.Length >= needuse)
                    {
                        var v = GetXorResultFromString(Right(pname, needuse));
                        uuid = uuid + Right(pname, needuse - v.Length) + v;
                        haveget++;
                    }
                }


                // Fill from the start of the cleaned UUID: with four segments (20 characters) it
                // XORs Left(uuid1, 5) and appends Left(uuid1, 3) plus the two digits, giving 25.
                if (haveget < needuse && testable)
                {
                    if (!string.IsNullOrEmpty(uuid1))
                    {
                        if (uuid1.Length >= (limit - uuid.Length))
                        {
                            var uuidxor = GetXorResultFromString(Left(uuid1, limit - uuid.Length));
                            uuid = uuid + Left(uuid1, limit - (uuid.Length + uuidxor.Length)) + uuidxor;
                            haveget = (byte)needuse;
                        }
                    }
                }
            }
            // Every completing path above yields exactly 25 characters, so the first test returns
            // them; an incomplete scan skips this block and returns its partial string.
            if (haveget == needuse)
            {
                if (limit == uuid.Length) return uuid;
                if (limit - uuid.Length < needuse)
                    uuid = uuid.PadLeft(limit, '0');
                else
                {
                    if (uuid.Length > limit)
                        uuid = uuid.Substring(0, limit - 1);
                    else
                        uuid = string.Empty;
                }
            }
            return uuid;

        }

        /// <summary>
        /// 计算Xor值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetXorResultFromString(string value)
        {
            // XORs every character code into a seed of 13 and prints the result as upper-case hex
            // padded to two digits: A (0x41) ^ 0x0D = 0x4C gives 4C. For ASCII input the result
            // stays below 0x80, so it is exactly two characters, which is how callers size their
            // segments.
            int num = 13;
            for (int i = 0; i < value.Length; i++)
            {
                num ^= value[i];
            }
            return num.ToString("X").PadLeft(2, '0');
        }

        #region 去最右边开始指定字节数的字符串
        /// <summary>
        /// Last iMaxLength characters, the whole string when it is not longer, and an empty string
        /// for null or empty input: Right("ABC12345", 5) is 12345.
        /// </summary>
        public String Right(String sValue, int iMaxLength)
        {
            if (String.IsNullOrEmpty(sValue))
                return String.Empty;
            if (sValue.Length > iMaxLength)
                sValue = sValue.Substring(sValue.Length - iMaxLength, iMaxLength);

            return sValue;
        }
        #endregion

        #region 去最左边开始指定字节数的字符串
        /// <summary>
        /// First iMaxLength characters with the same null, empty and short-string rules as Right:
        /// Left("ABC12345", 3) is ABC.
        /// </summary>
        public String Left(String sValue, int iMaxLength)
        {
            if (String.IsNullOrEmpty(sValue))
                return String.Empty;
            if (sValue.Length > iMaxLength)
                sValue = sValue.Substring(0, iMaxLength);
            return sValue;
        }
        #endregion

        /// <summary>
        /// Null and empty pass through unchanged; any exception from Encryption.InverseByBase
        /// becomes an empty string, so a failure surfaces as an empty id rather than an exception.
        /// </summary>
        private string EncryptFingerprint(string fingerprint)
        {
            if (string.IsNullOrEmpty(fingerprint))
                return fingerprint;

            try
            {
                return Encryption.InverseByBase(fingerprint, 5);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// MD5 over the ASCII bytes of the trimmed value, rendered by GetHexString; null or empty
        /// passes through and any exception yields an empty string.
        /// </summary>
        private static string GetHashString(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            // 先Hash
            MD5 MD5Lock = new MD5CryptoServiceProvider();
            ASCIIEncoding Ascii = new ASCIIEncoding();

            // 如果传入的machineCode包含一些特殊字符，Hash报错
            try
            {
                byte[] HashByte = Ascii.GetBytes(value.Trim());
                return GetHexString(MD5Lock.ComputeHash(HashByte));
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the high nibble of every byte as a hex digit, with A-F in upper case via 0x41,
        /// but the low nibble only for bytes before index HalfLength - 1. A 16-byte MD5 digest
        /// therefore becomes 16 + 7 = 23 characters; byte 0xA3 gives A3 at index 0 but only A at
        /// index 10.
        /// </summary>
        private static string GetHexString(IList<byte> bufferBytes)
        {
            string stringHash = string.Empty;
            int HalfLength = bufferBytes.Count / 2;
            for (int i = 0; i < bufferBytes.Count; i++)
            {
                byte sByte = bufferBytes[i];
                int intByte = sByte;

                int b2 = intByte & 0x0f;
                int b1 = (intByte >> 4) & 0x0f;
                if (b1 > 9)
                    stringHash += ((char)(b1 - 10 + 0x41)).ToString();
                else
                    stringHash += b1.ToString();
                if (i < HalfLength - 1)
                    if (b2 > 9)
                        stringHash += ((char)(b2 - 10 + 0x41)).ToString();
                    else
                        stringHash += b2.ToString();

            }
            return stringHash;
        }

        /// <summary>
        /// Prefixes 00 to the fingerprint and wraps the two hex digits of the source byte around
        /// it, low digit first. Bits 0, 1 and 3 give 0x0B, text 0B, so the output is B + 00 +
        /// fingerprint + 0. Any exception, including _existItem not yet created, returns an empty
        /// string.
        /// </summary>
        private string AddExistItemValue(string fingerprint)
        {
            if (string.IsNullOrEmpty(fingerprint))
                return fingerprint;

            byte[] hardwareItemArray = new byte[1];

            try
            {
                fingerprint = string.Format("00{0}", fingerprint);

                // BitArray.CopyTo packs bit index 0 into the lowest bit of the single byte.
                _existItem.CopyTo(hardwareItemArray, 0);
                string hardwareItemCode = BitConverter.ToString(hardwareItemArray);

                return hardwareItemCode.Substring(1) + fingerprint + hardwareItemCode.Substring(0, 1);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Walks from the end so each Remove leaves the indices still to be visited unchanged.
        /// Keeps characters whose upper-case form is A-Z or 0-9 in their original case, so ab-12
        /// becomes ab12. A null value throws inside the try and null is returned.
        /// </summary>
        private static string RemoveUseLessChar(string value)
        {
            try
            {
                // 正则表达式不支持字符串匹配，所以需要把除字符0-9，A到Z（大小写）的字符都替换掉。
                for (int i = value.Length - 1; i >= 0; i--)
                {
                    var c = char.ToUpper(value[i]);
                    // 去掉所有非0-9，A-Z字符
                    if ((c < 0x41 || c > 0x5A) && (c < 0x30 || c > 0x39))
                        value = value.Remove(i, 1);
                }
            }
            catch
            { }

            return value;
        }

        /// <summary>
        /// A fingerprint of 20 characters or fewer, including the empty result of an incomplete
        /// scan, leaves ComputerIdValue as it was and returns it. Otherwise the fingerprint is
        /// encrypted, upper-cased and wrapped by AddExistItemValue, which reads the _existItem bits
        /// GetFingerprint has just written.
        /// </summary>
        public string GetComputerId()
        {
            string fingerprint = GetFingerprint();

            if (fingerprint.Trim().Length <= 20)
                return ComputerIdValue;

            // 加密
            fingerprint = EncryptFingerprint(fingerprint).ToUpper();

            // 加1个字节，用来记录是那些硬件参量生成的机器码
            ComputerIdValue = AddExistItemValue(fingerprint);

            return ComputerIdValue.Trim();
        }

        /// <summary>
        /// With the lengths GetFingerprint_JustForJalrenex produces, only a full 25-character
        /// string is encrypted and stored; anything shorter is returned raw and ComputerIdValue is
        /// left unchanged.
        /// </summary>
        public String GetComputerId_JustForJalrenex()
        {
            String fingerprint = GetFingerprint_JustForJalrenex();
            if (fingerprint.Length <= 24)
                return fingerprint;
            ComputerIdValue = EncryptFingerprint(fingerprint).ToUpper();
            return ComputerIdValue;
        }

        /// <summary>
        /// Same length rule as GetComputerId_JustForJalrenex, applied to GetFingerprint_Optimized.
        /// </summary>
        public string GetComputerId_Optimized()
        {
            string fingerprint = GetFingerprint_Optimized();

            if (fingerprint.Length <= 24)
                return fingerprint;

            ComputerIdValue = EncryptFingerprint(fingerprint).ToUpper();
            return ComputerIdValue;
        }

        public int GetCurrentAssemblyVersion()
        {
            var strversion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            return Convert.ToInt32(strversion.Replace(",", string.Empty).Replace(".", string.Empty));
        }

        /// <summary>
        /// A setup time of -1 is accepted only once today's yyyyMMdd value has reached
        /// LASTSETUPTIME; any other setup time must be positive and at least LASTSETUPTIME.
        /// </summary>
        public bool IsValidLicenseFileVersion(ApplicationType applicationType, ILogProvider logProvider)
        {
            int setupTime = LicenseData.GetSetupTime();
            if (setupTime == -1 && GetCurrentDate() >= LASTSETUPTIME)
                return true;
            return setupTime > 0 && setupTime >= LASTSETUPTIME;
        }

        /// <summary>
        /// Encodes the local date as year*10000 + month*100 + day, so plain integer comparison
        /// follows calendar order.
        /// </summary>
        private int GetCurrentDate()
        {
            var current = DateTime.Now;
            current = current.Date;
            return Convert.ToInt32(current.ToString("yyyyMMdd"));
        }

    }
}
