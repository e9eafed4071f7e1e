/*
 * Carries one drive's model, interface type and serial between the two WMI queries.
 */
namespace Briraria.Lock
{
    public class HardDrive
    {
        public string Model { get; set; }
        public string Type { get; set; }
        public string SerialNo { get; set; }
    }
}
