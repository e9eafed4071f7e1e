/*
 * Maps six Persian labels to lock slots: five plain OrderN slots and one AddedParamOrder1. The
 * table is read through SystemSpiltedItemsGuide.MifareFields.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class MifareItems
    {
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"رمز کلید یک", "Order1"},
			{"رمز کلید دو", "Order2"},
			{"نوع کارت", "Order3"},
			{"آیا رمز 1 ، توسط کاربر قابل تعریف باشد؟", "Order4"},
			{"آیا رمز 2 ، توسط کاربر قابل تعریف باشد؟", "Order5"},			
			{"امکان ذخیره اثرانگشت روی کارت", "AddedParamOrder1"}			
		};
    }
}
