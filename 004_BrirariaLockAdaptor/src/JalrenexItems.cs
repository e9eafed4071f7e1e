/*
 * Pairs each Persian label of one system with its lock slot name, as a static table read through
 * SystemSpiltedItemsGuide.JalrenexItemsFields.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class JalrenexItems
    {
        /// <summary>
        /// Only Order1 and Order5 are plain slots; the rest are AddedParamOrderN.
        /// </summary>
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"پشتیبانی از تشخیص چهره", "Order1"},
			{"گزارش ساز ساده", "Order5"},			
			{"نام محصول(پکیج)", "AddedParamOrder1"},
			{"سریال دستگاهها", "AddedParamOrder2"},
			{"تاریخ اعتبار", "AddedParamOrder4"},
			{"تاریخ اعتبار قرارداد مشتری در بکر", "AddedParamOrder5"},
			{"زمانبندی تخلیه", "AddedParamOrder6"},
			{"ارسال پیامک تردد برای مدیر(کد مدیر در بکر)", "AddedParamOrder8"},
			{"سرویس وینتس", "AddedParamOrder9"}
		};
    }
}
