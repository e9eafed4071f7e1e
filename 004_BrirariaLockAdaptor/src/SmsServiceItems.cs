/*
 * Maps two Persian labels to lock slots Order1 and Order7, read through
 * SystemSpiltedItemsGuide.SmsServiceFields.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class SmsServiceItems
    {
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"کد مشتری", "Order1"},
			{"شل پیام کوتاه؟", "Order7"}			
		};
    }
}
