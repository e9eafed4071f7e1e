/*
 * Maps its only Persian label to lock slot Order1, read through
 * SystemSpiltedItemsGuide.OfflinePoseFields.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class OfflinePoseItems
    {
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"نام مشتری", "Order1"}			
		};
    }
}
