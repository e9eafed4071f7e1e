/*
 * Pairs each Persian label of one system with its lock slot name, read through
 * SystemSpiltedItemsGuide.WinserviceFields.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class WinserviceItems
    {
        /// <summary>
        /// Slot numbers skip values, such as Order7 to Order9 and AddedParamOrder3 and 5, so
        /// entries cannot be matched to slots by position. Adding a label that is already present
        /// throws when the class is first used.
        /// </summary>
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"نوع دستگاه", "Order1"},
			{"تعداد دستگاه", "Order2"},
			{"امکان خروجی به بانک اطلاعاتی", "Order3"},
			{"امکان خروجی به وینکارت", "Order4"},
			{"امکان مونیتورینگ", "Order5"},
			{"تعداد کاربران", "Order6"},
			{"امکان خروجی به سیستمهای دیگر", "Order10"},
			{"سریال دستگاهها", "AddedParamOrder1"},
			{"امکان تخلیه دستگاههای ویردی", "AddedParamOrder2"},
			{"امکان فراخوانی وب سرویس", "AddedParamOrder4"},
			{"امکان تخلیه از جدول پایگاه داده", "AddedParamOrder6"},
			{"تعداد دستگاه مجاز در تخلیه از جدول پایگاه داده", "AddedParamOrder7"},
			{"تعداد پرسنل مجاز در تخلیه از جدول پایگاه داده", "AddedParamOrder8"},
			{"امکان خواندن فایل اکسل", "AddedParamOrder9"},
			{"مجوز ارسال پیام کوتاه", "AddedParamOrder10"},
			{"پکیج پیام کوتاه", "AddedParamOrder11"},
			{"ارسال پیامک جهت(مدارس یا سایرین)", "AddedParamOrder12"}			
		};
    }
}
