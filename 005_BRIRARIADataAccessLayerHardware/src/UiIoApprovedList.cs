/*
 * A plain holder of auto-properties with no Table or Column attributes, so it is not mapped to a
 * table itself.
 */
namespace BRIRARIA.DataAccessLayer.Hardware
{
    public class UiIoApprovedList
    {
        public long Id { get; set; }
        public string PerNo { get; set; }
        public string FullName { get; set; }
        public string KartNo { get; set; }
        public string Section { get; set; }
        public string WorkGroup { get; set; }
        public bool Checked { get; set; }
    }
}
