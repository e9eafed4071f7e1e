/*
 * Declares the shared vocabulary of the hardware service: enums for device states, queued job
 * kinds and record-transfer outcomes, plus small holders that tie records, endpoints or devices to
 * a terminal.
 */
using BrirariaClocks;
using System;

namespace BRIRARIA.Hardware.WinService
{
    public enum HardwareStateType
    {
        Connected,
        Disconnected,
        GetDateTime,
        SetDateTime,
        GetModel,
        GetFirmwareVersion,
        GetRecord,
        Error,
        StopMe,
        CustomMessage,
        SendValidCardsList,
        GetCustomerItems,
        GetCustomerLastDumpedItems
    }

    /// <summary>
    /// Shares several names with HardwareStateType but numbers them differently (GetDateTime is 2
    /// there and 0 here), so convert between them by name, not by integer cast.
    /// </summary>
    public enum HardwareJobKind
    {
        GetDateTime,
        SetDateTime,
        GetModel,
        GetFirmwareVersion,
        RefreshDBExportManager,
        SendValidCardsList,
        RefreshEtsTimeAtendanceManager,
        DeleteHardwareLogManager,
        ActivateAutoRecovery,
        GetServiceLogPath,
        ResetSetupPassword,
        GetCustomerItems,
        SetDaylightSaving,
        SetDumpingAgain,
        SendCardForClientele
    }

    /// <summary>
    /// Pairs a ClockRecord with the terminal it came from; the attribute allows runtime
    /// serialization of the pair.
    /// </summary>
    [Serializable]
    internal struct ClockRecordStruct
    {
        public ClockRecord ClockRecord;

        public int TerminalId;
    }

    /// <summary>
    /// Network details of one terminal, with Port and ClientPort kept as separate values.
    /// </summary>
    internal class TerminalItems
    {
        public string IpAddress;
        public int TerminalId;
        public string SerialNumber;
        public int Port;
        public int ClientPort;
    }

    /// <summary>
    /// نتیجه ی دانلود رکورد های کاربران
    /// </summary>
    public enum enumTransferResult
    {
        /// <summary>
        /// با موفقیت دانلود شد
        /// </summary>
        Complete,

        /// <summary>
        /// اصطلاحا "ک.هزر" تخلیه نشد
        /// </summary>
        Incomplete,

        /// <summary>
        /// خطا
        /// </summary>
        Error
    }


    /// <summary>
    /// چگونگی دانلود رکورد های کاربران
    /// </summary>
    public enum enumTransferDuration
    {
        /// <summary>
        /// یکبار
        /// </summary>
        Once,

        /// <summary>
        /// همیشه
        /// </summary>
        Everyday
    }

    /// <summary>
    /// Because this is a struct, IsDeath starts as false and every assignment copies the value, so
    /// changing a copy leaves the original element unchanged.
    /// </summary>
    public struct ClockList
    {
        public Device Clock;
        public bool IsDeath;
        public string HardWareSerial;
    }
}
