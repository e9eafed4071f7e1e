/*
 * Plain holder for one disk drive's model, interface type and serial.
 */
namespace Briraria.LockAdaptor.Independent
{
    public class HardDrive
    {
        public string Model { get; set; }
        public string Type { get; set; }
        public string SerialNo { get; set; }
    }
}
