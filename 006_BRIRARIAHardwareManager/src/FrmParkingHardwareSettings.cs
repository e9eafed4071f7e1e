using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Parking settings of a device. The caller sets the values, shows the dialog and reads them
    /// back after OK. The combo boxes list the enum members in their declared order, so an index
    /// is the enum value. UsePcCheckEnable decides whether PC check can be changed here.
    /// </summary>
    public partial class FrmParkingHardwareSettings : Form
    {
        public FrmParkingHardwareSettings()
        {
            InitializeComponent();
            cmbIoState.Items.AddRange(new object[] { "Entrance", "Exit", "Entrance and exit" });
            cmbEntranceType.Items.AddRange(new object[] { "Members only", "Non-members only", "All automatically", "All with additional data" });
            cmbExitType.Items.AddRange(new object[] { "Members with calculation", "Members free", "All free", "All with calculation" });
            cmbIoState.SelectedIndex = 0;
            cmbEntranceType.SelectedIndex = 0;
            cmbExitType.SelectedIndex = 0;
        }

        public bool UsePcCheck
        {
            get { return chkUsePcCheck.Checked; }
            set { chkUsePcCheck.Checked = value; }
        }

        public bool UsePcCheckEnable
        {
            get { return chkUsePcCheck.Enabled; }
            set { chkUsePcCheck.Enabled = value; }
        }

        public ParkingIOState IoState
        {
            get { return (ParkingIOState)cmbIoState.SelectedIndex; }
            set { cmbIoState.SelectedIndex = (int)value; }
        }

        public ParkingEntranceType EntranceType
        {
            get { return (ParkingEntranceType)cmbEntranceType.SelectedIndex; }
            set { cmbEntranceType.SelectedIndex = (int)value; }
        }

        public ParkingExitType ExitType
        {
            get { return (ParkingExitType)cmbExitType.SelectedIndex; }
            set { cmbExitType.SelectedIndex = (int)value; }
        }
    }
}
