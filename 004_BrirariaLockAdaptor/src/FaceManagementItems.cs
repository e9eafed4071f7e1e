/*
 * Maps its only Persian label to lock slot Order1, exposed through
 * SystemSpiltedItemsGuide.FaceManagementFields.
 */
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    public static class FaceManagementItems
    {
        public static readonly Dictionary<string, string> FieldMap = new Dictionary<string, string>
		{
			{"تعداد دستگاه یا دوربین", "Order1"}			
		};
    }
}
