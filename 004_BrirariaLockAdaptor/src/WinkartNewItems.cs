/*
 * Pairs each Persian label of one system with its lock slot name, in a static table read through
 * SystemSpiltedItemsGuide.WinkartNewItemsFields. Plain OrderN slots come first and
 * AddedParamOrderN slots after.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class WinkartNewItems
    {
        /// <summary>
        /// Slot numbers skip values (Order2, Order4 and AddedParamOrder10 are absent), so an
        /// entry's position says nothing about its slot. Several labels here also appear in other
        /// maps under different slots, so a lookup must use this system's map.
        /// </summary>
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"نام مشتری", "Order1"},
			{"امکان استفاده از دوربین", "Order3"},
			{"امکان استفاده از چندین پایگاه داده", "Order5"},
			{"امکانات مربوط به WinkartPro", "Order9"},
			{"امکان سرویس محاسبه", "Order11"},
			{"امکان تخلیه ساعت ST- Face", "Order13"},
			{"گزارش ساز ساده", "Order14"},
			{"امکان شیفت کار", "Order15"},
			{"نام محصول(پکیج)", "Order16"},
			{"تعداد پرسنل مجاز", "Order17"},
			{"اعمال محدودیت تعداد پرسنل روی", "Order19"},
			{"وب کارت پلاس", "Order20"},
			{"تعداد کاربران مجاز وب کارت پلاس", "Order21"},			
			{"سریال دستگاهها", "AddedParamOrder1"},
			{"وب درخواستها", "AddedParamOrder2"},
			{"وب درخواستها-دسکتاپ", "AddedParamOrder3"},
			{"وب درخواستها-موبایل", "AddedParamOrder4"},
			{"امکان لاگین خودکار بر اساس Active Directory", "AddedParamOrder5"},
			{"درخواست مرخصی/ماموریت", "AddedParamOrder6"},
			{"گزارشات سفارشی گزارش ساز", "AddedParamOrder7"},
			{"گزارشات سفارشی وب کارت", "AddedParamOrder8"},
			{"تعداد مجاز محدوده جغرافیایی", "AddedParamOrder9"},
			{"تاریخ اعتبار در بکر", "AddedParamOrder11"},
			{"ماژول هدیه-سرویس تخلیه", "AddedParamOrder12"},
			{"ماژول هدیه-سرویس محاسبه", "AddedParamOrder13"},
			{"ماژول هدیه-وبکارت", "AddedParamOrder14"},
			{"ماژول هدیه-موبکارت", "AddedParamOrder15"},
			{"ماژول هدیه-جی کارت", "AddedParamOrder16"},
			{"کد مشتری در بکر", "AddedParamOrder17"}
		};
    }
}
