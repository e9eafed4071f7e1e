using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Serial port settings of a device connection. The caller sets BaudRate and Parity, shows the
    /// dialog and reads them back after OK.
    /// </summary>
    public partial class FrmCSerialAdvancedSettings : Form
    {
        private static readonly int[] BaudRates = { 1200, 2400, 4800, 9600, 14400, 19200, 38400, 57600, 115200 };

        public FrmCSerialAdvancedSettings()
        {
            InitializeComponent();
            foreach (var baudRate in BaudRates)
                cmbBaudRate.Items.Add(baudRate);
            foreach (Parity parity in Enum.GetValues(typeof(Parity)))
                cmbParity.Items.Add(parity);
            cmbBaudRate.SelectedItem = 9600;
            cmbParity.SelectedItem = Parity.None;
        }

        public int BaudRate
        {
            get { return (int)cmbBaudRate.SelectedItem; }
            set
            {
                // A rate not in the list is added, so a stored value is never lost.
                if (!cmbBaudRate.Items.Contains(value))
                    cmbBaudRate.Items.Add(value);
                cmbBaudRate.SelectedItem = value;
            }
        }

        public Parity Parity
        {
            get { return (Parity)cmbParity.SelectedItem; }
            set { cmbParity.SelectedItem = value; }
        }
    }
}
