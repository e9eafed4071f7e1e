// Stand-in for UCBioBSPCOMLib (the COM library of the Virdi fingerprint SDK). The callers only
// declare fields of these types and call nothing on them.
namespace UCBioBSPCOMLib
{
    public class UCBioBSP { }
    public interface IFPData { }
    public interface IDevice { }
    public interface IExtraction { }
    public interface IFastSearch { }
    public interface IMatching { }
}
