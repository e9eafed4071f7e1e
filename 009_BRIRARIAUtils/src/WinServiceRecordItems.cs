/*
 * Pairs a field's name with the name it takes in a query.
 */
using BrirariaClocks;

namespace BRIRARIA.Utils
{
    public struct WinServiceRecordItems
    {
        public string FieldName { get; set; }
        public string FieldNameInQuery { get; set; }
    }
}
