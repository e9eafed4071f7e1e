/*
 * Shows a borderless, centred, auto-sizing window with no controls added.
 */
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmLogo : Form
    {
        public FrmLogo()
        {
            InitializeComponent();
        }
    }
}
