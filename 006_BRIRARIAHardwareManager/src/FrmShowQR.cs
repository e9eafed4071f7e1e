using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QRCoder;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Fallback for registering clock serials when the device-info service cannot be reached: the
    /// registration address of the given serials is shown as a QR code to scan with a phone. The
    /// caller goes on only after OK, given once the registration is done.
    /// </summary>
    public partial class FrmShowQR : Form
    {
        public FrmShowQR(List<string> clocksSerials)
        {
            InitializeComponent();
            var url = ApiCall.GenerateGetUrl(string.Join(",", clocksSerials ?? new List<string>()), string.Empty);
            txtUrl.Text = url;
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(url, QRCodeGenerator.ECCLevel.M))
            {
                var png = new PngByteQRCode(data).GetGraphic(6);
                using (var stream = new MemoryStream(png))
                {
                    qrPicture.Image = new Bitmap(stream);
                }
            }
        }
    }
}
