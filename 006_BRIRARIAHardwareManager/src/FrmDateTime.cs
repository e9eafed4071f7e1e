using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Asks for a date and a time. The caller sets DateTime before ShowDialog and reads it back
    /// after OK; with withSeconds false the seconds are not shown and come back as zero.
    /// </summary>
    public partial class FrmDateTime : Form
    {
        private readonly bool _withSeconds;

        public FrmDateTime(bool withSeconds)
        {
            InitializeComponent();
            _withSeconds = withSeconds;
            timePicker.CustomFormat = withSeconds ? "HH:mm:ss" : "HH:mm";
        }

        public System.DateTime DateTime
        {
            get
            {
                var time = timePicker.Value.TimeOfDay;
                if (!_withSeconds)
                    time = new System.TimeSpan(time.Hours, time.Minutes, 0);
                return datePicker.Value.Date + time;
            }
            set
            {
                datePicker.Value = value;
                timePicker.Value = value;
            }
        }
    }
}
