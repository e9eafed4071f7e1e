/*
 * Enumerations shared across the adaptor. ApplicationType numbers each product module, and its
 * integer value becomes the three-digit prefix of a LockRecord, so existing numbers must not
 * change and new ones must stay below 1000. Description attributes hold display names readable
 * through reflection; Kiosk has none. ActivationType lists two activation channels, and DeviceType
 * is a bit-flag set of hardware models.
 */
namespace Briraria.LockAdaptor
{
    using System;
    using System.ComponentModel;

    public enum ApplicationType
    {
        /// <summary>
        /// Zero, so an unassigned ApplicationType field reads as UnKnown.
        /// </summary>
        [Description("نامشخص")]
        UnKnown = 0,

        [Description("سیستم مدیریت هوشمند مدارس")]
        School = 1,

        [Description("سیستم مدیریت باشگاه")]
        Club = 2,

        [Description("سرویس تخلیه خودکار ساعت")]
        WinService = 3,

        [Description("سیستم گزارشگیری تحت وب")]
        WebKart = 4,

        [Description("سیستم کنترل کارکرد- جدید")]
        WinKartNew = 5,

        [Description("سیستم دوربین")]
        Camera = 6,

        [Description("سیستم سنسور بایوکا")]
        Bioka = 7,

        [Description("سیستم رستوران")]
        Restaurant = 8,

        [Description("سیستم پارگینگ")]
        Parking = 9,
        /// <summary>
        /// Has no Description attribute, so code that reads descriptions must handle it being
        /// absent.
        /// </summary>
        Kiosk = 10,

        [Description("سیستم مایفر")]
        Mifare = 11,

        [Description("سیستم های خاص")]
        PublicSystems = 12,

        [Description("مدیریت تشخیص چهره")]
        FaceManagement = 13,

        [Description("Jalrenex سیستم")]
        Jalrenex = 14,

        [Description("Offline سیستم پرداخت")]
        OfflinePose = 15,

        [Description("سرویس پیام کوتاه")]
        SmsService = 16,

        [Description("کنترل دسترسی")]
        AccessControl = 17,

        [Description("پارکومتر")]
        Parkometer = 18,

        [Description("سرویس محاسبه کنترل کارکرد")]
        WinKartNewCalcService = 19,

        [Description("سرویس پارکومتر")]
        ParkometerService = 20,

        [Description("سیستم گارد")]
        GuardSystem = 21,

        /// <summary>
        /// Values 22 to 27, together with ETS and ETSWeb, form the set tested by
        /// CommonUtility.IsEts; 22, 24 and 26 form IsEtsEmployee.
        /// </summary>
        [Description("ETS ماژول پرسنلی")]
        ETSEmployee = 22,

        [Description("ETS ماژول حضوروغیاب")]
        ETSTimeAttendance = 23,

        [Description("ETS سرویس پرسنلی")]
        ETSEmployeeService = 24,

        [Description("ETS سرویس حضوروغیاب")]
        ETSTimeAttendanceService = 25,

        [Description("ETS ماژول وب پرسنلی")]
        ETSWebEmployee = 26,

        [Description("ETS ماژول وب حضوروغیاب")]
        ETSWebTimeAttendance = 27,

        [Description("سیستم حقوق و دستمزد")]
        WinPay = 28,

        [Description("STP سیستم تشخیص چهره")]
        STP = 29,

        [Description("سیستم مدیریت ایاب و ذهاب")]
        TransportManagement = 30,

        [Description("سیستم ClockTools")]
        ClockTools = 31,

        [Description("سیستم جامع آرتاک")]
        ETS = 32,

        [Description("ماژول وب سیستم جامع آرتاک")]
        ETSWeb = 33,

        /// <summary>
        /// ETSPersonelPanel through ETSAI are outside the IsEts set.
        /// </summary>
        [Description("ETS پنل پرسنلی")]
        ETSPersonelPanel = 34,
        [Description("ETS داشبورد")]
        ETSDashboard = 35,

        [Description("ETS پیام رسان")]
        ETSMessenger = 36,

         [Description("ETS هوش مصنوعی")]
        ETSAI = 37,

        [Description("رابط کاربردی گفتار آرتاک")]
        BrirariaSpeechAPI = 38,

        /// <summary>
        /// Shares its Description with value 38, so the display name alone cannot tell the two
        /// apart.
        /// </summary>
        [Description("رابط کاربردی گفتار آرتاک")]
        BrirariaSpeechAPIWeb = 39,

        [Description("برنامه مدیریت سرویس تخلیه خودکار ساعت")]
        WinServiceApp = 40,

    }

    /// <summary>
    /// No explicit values: FileActivation is 0 and WebActivation is 1, so reordering the members
    /// changes their numbers.
    /// </summary>
    public enum ActivationType
    {
        FileActivation,
        WebActivation,
    }


    /// <summary>
    /// Each model occupies its own bit, so values combine with |. For example, Access | EClock is
    /// 0x41 (65), and HasFlag(Unknown) is always true because Unknown is 0.
    /// </summary>
    [Flags]
    public enum DeviceType
    {
        Unknown = 0,
        Access = 0X1,
        StShine = 0X2,
        StFace160 = 0X4,
        StFace120 = 0X8,
        StFaceEco = 0X10,
        StFace122 = 0X20,
        EClock = 0X40,
    }
}
