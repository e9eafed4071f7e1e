// Stand-in for the plain data types of the maker's clock-device library BrirariaClocks (not in the
// tree, served by no registry).
using System;
using System.Drawing;

namespace BrirariaClocks
{
    public class HardwareInfo
    {
        public bool IsActive { get; set; }
        public DateTime DateTime { get; set; }
        public bool IsConnected { get; set; }
        public string Status { get; set; }
        public bool NeedFirmwareUpdate { get; set; }
        public DateTime ServerDateTime { get; set; }
    }

    public class StFaceZClientModeItems
    {
        public string IP { get; set; }
        public int Port { get; set; }
        public string DeviceSerial { get; set; }
    }

    public class StFaceFingerUserInfo
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public string PersonalNumber { get; set; }
        public string CardNumber { get; set; }
        public string Password { get; set; }
        public int Privilege { get; set; }
        public FaceIdAuthority Authority { get; set; }
        public ZkVerifyStyle VerifyStyle { get; set; }
        public Image FaceImage { get; set; }
        public byte[] FaceDataBytes { get; set; }
        public byte[] PalmData { get; set; }
    }
}
