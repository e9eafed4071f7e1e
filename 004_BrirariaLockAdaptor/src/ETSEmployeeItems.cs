/*
 * Pairs each Persian field label with the name of the lock slot that holds it, as a single
 * read-only static lookup table.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class ETSEmployeeItems
    {
        /// <summary>
        /// Slot numbers skip values, such as Order5.
        /// </summary>
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"نام مشتری", "Order1"},
			{"تعداد کاربران", "Order2"},
			{"تعداد پرسنل مجاز", "Order3"},
			{"تعداد نسخه های سرویس", "Order4"},
			{"قفل براساس مشخصات سخت افزاری", "Order6"},
			{"سریال هارددیسک", "Order7"},
			{"سریال سی پی یو", "Order8"},
			{"نسخه تحت وب", "AddedParamOrder1"},
			{"ماژول کارگزینی", "AddedParamOrder2"},
			{"ماژول ارزیابی عملکرد", "AddedParamOrder3"},
			{"ماژول فیش", "AddedParamOrder4"}			
		};
    }
}
