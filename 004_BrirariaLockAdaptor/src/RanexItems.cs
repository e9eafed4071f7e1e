/*
 * Maps its only Persian label to lock slot Order1, read through
 * SystemSpiltedItemsGuide.RanexFields.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class RanexItems
    {
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"قفل مشخصات سخت افزاری؟", "Order1"}			
		};
    }
}
