/*
 * A boolean Result paired with a string Reason, both settable properties.
 */
namespace WebserviceHelper
{
    public class PcCheckModel
    {
        public bool Result { get; set; }
        public string Reason { get; set; }
    }
}
