/*
 * Four timing values live in numeric boxes; every setter routes the caller's number through Clamp
 * before storing it, so a stored value outside a box's range is pulled to its nearest bound
 * instead of being rejected.
 */
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Timing of a device connection, in milliseconds. The caller sets the four values, shows the
    /// dialog and reads them back after OK.
    /// </summary>
    public partial class FrmConnectionAdvancedSettings : Form
    {
        public FrmConnectionAdvancedSettings()
        {
            InitializeComponent();
        }

        public int ReadTimeout
        {
            get { return (int)numReadTimeout.Value; }
            set { numReadTimeout.Value = Clamp(numReadTimeout, value); }
        }

        public int WriteTimeout
        {
            get { return (int)numWriteTimeout.Value; }
            set { numWriteTimeout.Value = Clamp(numWriteTimeout, value); }
        }

        public int WaitbeforRead
        {
            get { return (int)numWaitBeforRead.Value; }
            set { numWaitBeforRead.Value = Clamp(numWaitBeforRead, value); }
        }

        public int WaitForReadHardware
        {
            get { return (int)numWaitForReadHardware.Value; }
            set { numWaitForReadHardware.Value = Clamp(numWaitForReadHardware, value); }
        }

        /// <summary>
        /// NumericUpDown.Value throws on values outside Minimum..Maximum, so clamping keeps the
        /// setters from failing; for a box ranging 0 to 5000, 9000 becomes 5000 and -1 becomes 0.
        /// </summary>
        private static decimal Clamp(NumericUpDown box, int value)
        {
            return System.Math.Min(box.Maximum, System.Math.Max(box.Minimum, value));
        }
    }
}
