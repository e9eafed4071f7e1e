/*
 * Gathers the per-system label-to-slot tables behind one static class and adds a table that maps
 * system names to project ids. Each property getter returns the FieldMap instance of its items
 * class directly, not a copy, so a change made through either path shows up in both.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class SystemSpiltedItemsGuide
    {        
        /// <summary>
        /// All eleven map properties here follow this pattern. None has a setter, but the
        /// dictionary each one returns can still be modified.
        /// </summary>
        public static Dictionary<string, string> WinkartNewItemsFields
        {
            get
            {
                return WinkartNewItems.FieldMap;
            }
        }

        public static Dictionary<string, string> JalrenexItemsFields
        {
            get
            {
                return JalrenexItems.FieldMap;
            }
        }

        public static Dictionary<string, string> EmployeeFields
        {
            get
            {
                return ETSEmployeeItems.FieldMap;
            }
        }

        public static Dictionary<string, string> TimeAttendanceFields
        {
            get
            {
                return ETSTimeAttendanceItems.FieldMap;
            }
        }

        public static Dictionary<string, string> WinpayFields
        {
            get
            {
                return WinpayItems.FieldMap;
            }
        }

        public static Dictionary<string, string> WinserviceFields
        {
            get
            {
                return WinserviceItems.FieldMap;
            }
        }

        public static Dictionary<string, string> FaceManagementFields
        {
            get
            {
                return FaceManagementItems.FieldMap;
            }
        }

        public static Dictionary<string, string> SmsServiceFields
        {
            get
            {
                return SmsServiceItems.FieldMap;
            }
        }

        public static Dictionary<string, string> MifareFields
        {
            get
            {
                return MifareItems.FieldMap;
            }
        }

        public static Dictionary<string, string> OfflinePoseFields
        {
            get
            {
                return OfflinePoseItems.FieldMap;
            }
        }

        public static Dictionary<string, string> RanexFields
        {
            get
            {
                return RanexItems.FieldMap;
            }
        }

        /// <summary>
        /// Keys are Persian system names and values are project ids kept as strings, so callers
        /// compare or parse them as text. The ids are unique but not contiguous, for example 1, 3,
        /// 4, then 7. Lookups use the default ordinal comparer, so a key must match exactly,
        /// including spacing. Only the reference is readonly; the entries remain mutable.
        /// </summary>
        public static readonly Dictionary<string, string> ProjectIds = new Dictionary<string, string>
		{
			{"سیستم پارکینگ", "1"},
			{"سیستم مدیریت هوشمند مدارس", "3"},
            {"سیستم گزارشگیری تحت وب", "4"},
            {"سیستم رستوران", "7"},
            {"سیستم مدیریت باشگاه", "8"},
            {"سیستم مایفر", "9"},
            {"سرویس تخلیه خودکار ساعت", "18"},
            {"سیستم کنترل کارکرد - جدید", "20"},
            {"سیستم مدیریت تشخیص چهره", "22"},
            {"سیستم وینتس", "23"},
            {"سیستم پرداخت آفلاین", "24"},
            {"سرویس پیام کوتاه", "25"},
            {"سیستم کنترل دسترسی", "26"},
            {"سیستم پارکومتر", "27"},
		    {"سیستم سرویس پارکومتر", "35"},
		    {"سیستم گارد", "36"},
		    {"ماژول پرسنلی سیستم حضوروغیاب جامع", "40"},
		    {"ماژول حضوروغیاب سیستم حضوروغیاب جامع", "41"},
		    {"سیستم حقوق و دستمزد", "48"},
		    {"سیستم مدیریت ایاب و ذهاب", "50"},
		    {"سیستم ClockTools", "51"},
		    {"سیستم جامع علم و صنعت", "52"},
		    {"سیستم راهداری", "55"},
		    {"رابط کاربردی گفتار علم و صنعت", "62"}
		};
    }
}
