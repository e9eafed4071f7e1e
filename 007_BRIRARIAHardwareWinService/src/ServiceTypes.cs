using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using BRIRARIA.DataAccessLayer.Hardware;

namespace BRIRARIA.Hardware.WinService
{
    /// <summary>
    /// The WinKart output of one hardware group and the state of its record replay
    /// (intelligent IO state processing).
    /// </summary>
    public class WinKartData
    {
        public int HardwareGroupId { get; set; }
        public string HardwareGroupName { get; set; }
        public BRIRARIA.WinKart.WinKart WinKart { get; set; }
        public IntelligentIOStateProcessing IISP { get; set; }
        public bool IsActive { get; set; }
        public bool IsIntelligentIOStateProcessingLevel1FirstActive { get; set; }
        public bool IsInIntelligentIOStateProcessing { get; set; }
        public bool NewRecordsReady { get; set; }
        public int LastGetRecordTickCount { get; set; }
        public bool Canceled { get; set; }
        public bool SendState { get; set; }
    }

    /// <summary>
    /// A StFaceZ clock that announced itself over HTTP (client mode).
    /// </summary>
    public class StFaceZClientModeItems
    {
        public string DeviceSerial { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }
    }

    /// <summary>
    /// A record read from a clock and the result of saving it, sent with HardwareStateType.GetRecord.
    /// </summary>
    public class RecordData
    {
        public BrirariaClocks.ClockRecord Record { get; set; }
        public string Result { get; set; }
    }

    /// <summary>
    /// One row of VirtualHardwareMap: the ETS device id that a service device id stands for.
    /// </summary>
    public struct HardwareCodeMaptable
    {
        public int EtsDeviceId { get; set; }
        public int WinServiceDeviceId { get; set; }
    }

    /// <summary>
    /// What a valid-card job does with its list (HardwareJob.Status).
    /// </summary>
    public enum ActionState
    {
        None = 0,
        AddCardList = 1,
        DeleteCardList = 2
    }

    /// <summary>
    /// The programs a licence's hardware type mask (ApplicationLock.HardwareType) may allow.
    /// </summary>
    [Flags]
    public enum ApplicationLockHardwareTypes
    {
        HardwareWinService = 1,
        ClockTools = 2
    }

    public static class ServiceExtensions
    {
        /// <summary>
        /// The digits of the text, in order; "SN-00123A" gives "00123".
        /// </summary>
        public static StringBuilder GetNumericChars(this string text)
        {
            var sb = new StringBuilder();
            foreach (var ch in text ?? string.Empty)
                if (char.IsDigit(ch))
                    sb.Append(ch);
            return sb;
        }

        /// <summary>
        /// Removes every occurrence of the given parts, optionally upper-casing the result:
        /// "St_Shine 2" with {" ", "_"} and true gives "STSHINE2".
        /// </summary>
        public static string TrimAll(this string text, List<string> parts, bool toUpper = false)
        {
            var result = text ?? string.Empty;
            foreach (var part in parts ?? new List<string>())
                if (!string.IsNullOrEmpty(part))
                    result = result.Replace(part, string.Empty);
            return toUpper ? result.ToUpperInvariant() : result;
        }

        /// <summary>
        /// The address part of an end point text: "192.168.1.5:4370" gives "192.168.1.5".
        /// </summary>
        public static string ToIp(this string endPoint)
        {
            if (string.IsNullOrEmpty(endPoint))
                return string.Empty;
            var index = endPoint.LastIndexOf(':');
            return (index > 0 ? endPoint.Substring(0, index) : endPoint).Trim('[', ']', ' ');
        }

        /// <summary>
        /// The port part of an end point text, 0 when there is none.
        /// </summary>
        public static int ToPort(this string endPoint)
        {
            if (string.IsNullOrEmpty(endPoint))
                return 0;
            var index = endPoint.LastIndexOf(':');
            int port;
            return index > 0 && int.TryParse(endPoint.Substring(index + 1), out port) ? port : 0;
        }

        /// <summary>
        /// Scales an image down to fit width × height and returns it as JPEG; null when the bytes
        /// are not an image.
        /// </summary>
        public static byte[] CompressImage(this byte[] image, int width, int height)
        {
            try
            {
                using (var input = new MemoryStream(image))
                using (var source = Image.FromStream(input))
                {
                    var scale = Math.Min((double)width / source.Width, (double)height / source.Height);
                    if (scale > 1) scale = 1;
                    var w = Math.Max(1, (int)(source.Width * scale));
                    var h = Math.Max(1, (int)(source.Height * scale));
                    using (var target = new Bitmap(w, h))
                    {
                        using (var g = Graphics.FromImage(target))
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.DrawImage(source, 0, 0, w, h);
                        }
                        using (var output = new MemoryStream())
                        {
                            target.Save(output, ImageFormat.Jpeg);
                            return output.ToArray();
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The value to the second, as the invariant "yyyy-MM-dd HH:mm:ss" text gives it back.
        /// </summary>
        public static DateTime FormatDateTimeByCulture(this DateTime dateTime)
        {
            var text = dateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return DateTime.ParseExact(text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}

namespace BRIRARIA.DataAccessLayer.Hardware.Virdi.Contracts
{
    /// <summary>
    /// The role of a Virdi terminal; only an exit access controller may open its door.
    /// </summary>
    public enum VirdiTerminalType
    {
        AccessControllerIn = 0,
        AccessControllerOut = 1,
        TimeAttendance = 2
    }
}
