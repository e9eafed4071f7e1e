// Stand-in for TINYLib (the COM library of the Tiny USB licence key). No key is attached to these
// machines: initialising the key always reports eTinyNotFound, and no serial or special ID is read.
namespace TINYLib
{
    public enum TinyConstants : short
    {
        eTinyOK = 0,
        eTinyNotFound = 1,
        eTinyBadPassword = 2,
        eTinyNewDevice = 3,
        eTinyWriteError = 4,
        eTinyNetworkError = 5,
        eTinyServiceError = 6,
        eTinyLogonError = 7,
        eTinySniffBufferInErr = 8
    }

    public class Tiny
    {
        private bool _initialize;

        public bool ShowTinyInfo { get; set; }
        public string UserPassWord { get; set; }
        public short TinyErrCode { get; private set; } = (short)TinyConstants.eTinyNotFound;
        public string SpecialID { get; private set; } = string.Empty;
        public string SerialNumber { get; private set; } = string.Empty;

        /// <summary>Setting it searches for the key; none is attached, so the error code is eTinyNotFound.</summary>
        public bool Initialize
        {
            get { return _initialize; }
            set
            {
                _initialize = value;
                TinyErrCode = (short)TinyConstants.eTinyNotFound;
                SpecialID = string.Empty;
                SerialNumber = string.Empty;
            }
        }

        public void DisconnectFromTinyHID()
        {
            _initialize = false;
        }
    }
}
