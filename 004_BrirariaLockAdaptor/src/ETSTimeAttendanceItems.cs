/*
 * Pairs each Persian feature or limit label of one system with the lock slot that stores it, in a
 * static table read through SystemSpiltedItemsGuide.TimeAttendanceFields. Plain OrderN slots come
 * first, then AddedParamOrderN slots, and no slot is used by more than one label.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Slot numbers skip values (there is no Order7, and AddedParamOrder23 to 37 are absent), so a
    /// label's slot cannot be derived from its position in the table.
    /// </summary>
    public static class ETSTimeAttendanceItems
    {
        /// <summary>
        /// The readonly modifier fixes only the reference, so entries can still be added or removed
        /// at run time. Callers of TimeAttendanceFields see any such change, because that getter
        /// returns this same instance. A duplicate key in the initializer throws when the class is
        /// first touched, and surfaces as a TypeInitializationException.
        /// </summary>
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>   {
            {"نام مشتری", "Order1"},
            {"تعداد کاربران", "Order2"},
            {"شیفت کار دارد؟", "Order3"},
            {"تعداد نسخه های سرویس", "Order4"},
            {"نام پکیج", "Order5"},
            {"حق استفاده سالیانه", "Order6"},
            {"قفل براساس مشخصات سخت افزاری", "Order8"},
            {"سریال هارددیسک", "Order9"},
            {"سریال سی پی یو", "Order10"},
            {"ماژول مدیریت درخواست ها", "AddedParamOrder1"},
            {"نسخه تحت وب", "AddedParamOrder2"},
            {"نسخه موبایل (دائمی و آزمایشی)", "AddedParamOrder3"},
            {"تعداد روزهای مجاز برای نسخه موبایل", "AddedParamOrder4"},
            {"وب سرویس برای استفاده سایر شرکت ها", "AddedParamOrder6"},            
            {"تعداد پرسنل مجاز برای نسخه موبایل", "AddedParamOrder8"},
            {"ماژول کنترل پرسنل onside/offside", "AddedParamOrder10"},
            {"ماژول ثبت ورود و خروج آفلاین", "AddedParamOrder11"},
            {"نسخه چند شرکتی (ویژه هلدینگ ها)", "AddedParamOrder12"},
            {"ماژول ثبت اعلام حضور با موقعیت جغرافیایی", "AddedParamOrder13"},
            {"داشبورد مدیریتی", "AddedParamOrder14"},
            {"ماژول پنل اطلاع رسانی", "AddedParamOrder15"},
            {"ماژول ارسال ایمیل", "AddedParamOrder16"},
            {"جزییات هزینه ماموریت", "AddedParamOrder17"},
            {"تعداد شرکتها", "AddedParamOrder18"},
            {"ماژول تخصیص کارانه", "AddedParamOrder19"},            
            {"ماژول ارباب رجوع", "AddedParamOrder20"},
            {"ماژول مراسم", "AddedParamOrder21"},            
            {"ماژول خروج کالا", "AddedParamOrder22"},

            {"ماژول کنترل محدوده جغرافیایی", "AddedParamOrder38"},
			{"ارسال پیام کوتاه برای پنل اطلاع رسانی", "AddedParamOrder39"},
			{"ماژول تردد داخلی", "AddedParamOrder40"},
			{"هوش مصنوعی حضور و غیاب", "AddedParamOrder41"},
			{"هوش مصنوعی-امکان اجرای دستورات", "AddedParamOrder42"},
			{"هوش مصنوعی-امکان اجرای توابع", "AddedParamOrder43"},
			{"هوش مصنوعی-امکان پرسش سوالات عمومی", "AddedParamOrder44"},
			{"هوش مصنوعی-امکان پخش صدا", "AddedParamOrder45"},
            {"وب سرویس برای استفاده حقوق و دستمزد", "AddedParamOrder46"},
			{"وب سرویس برای استفاده رستوران", "AddedParamOrder47"}           
		};
    }
}
