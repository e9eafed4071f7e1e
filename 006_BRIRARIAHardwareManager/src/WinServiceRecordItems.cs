namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// A record field the service supplies to an export script: its display name and the
    /// parameter name used in the query. An empty FieldNameInQuery marks a separator line.
    /// </summary>
    public class WinServiceRecordItems
    {
        public string FieldName { get; set; }
        public string FieldNameInQuery { get; set; }

        public override string ToString()
        {
            return FieldName;
        }
    }
}
