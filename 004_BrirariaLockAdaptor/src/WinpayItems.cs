/*
 * Maps three Persian labels to AddedParamOrder1 through 3, read through
 * SystemSpiltedItemsGuide.WinpayFields; it has no plain OrderN slots.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class WinpayItems
    {
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"نام محصول(پکیج)", "AddedParamOrder1"},
            {"تعداد پرسنل مجاز", "AddedParamOrder2"},
			{"تعداد کاربران", "AddedParamOrder3"}
        };
    }
}
