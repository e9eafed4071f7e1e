// Stand-in for Rockey4NDClass (the .NET class of the Rockey4ND USB licence key). No key is attached
// to these machines: every call returns ERR_NO_ROCKEY (3) and leaves the arguments as they were.
namespace Rockey4NDClass
{
    public class Rockey4ND
    {
        public const ushort ERR_NO_ROCKEY = 3;

        public ushort Rockey(ushort function, ref ushort handle, ref uint lp1, ref uint lp2,
            ref ushort p1, ref ushort p2, ref ushort p3, ref ushort p4, byte[] buffer)
        {
            return ERR_NO_ROCKEY;
        }
    }
}
