using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Window with one large thumbnail for the records of a single device. The service form keeps
    /// one window per HardwareId and fills its userInfoControl as records arrive.
    /// </summary>
    public partial class FrmUserPic : Form
    {
        public FrmUserPic()
        {
            InitializeComponent();
        }

        public int HardwareId { get; set; }
    }
}
