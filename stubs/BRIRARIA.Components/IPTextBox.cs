// Stand-in for the maker's IPTextBox control (BRIRARIA.Components): a TextBox that takes an IPv4
// address (digits and dots), with the IP, IsSubnetMask and KeyUpEvent members its callers use.
using System;
using System.Windows.Forms;

namespace BRIRARIA.Components
{
    public class IPTextBox : TextBox
    {
        public event EventHandler KeyUpEvent;

        /// <summary>The address as typed, without surrounding blanks.</summary>
        public string IP
        {
            get { return Text.Trim(); }
            set { Text = value ?? string.Empty; }
        }

        /// <summary>True when the box holds a subnet mask rather than a host address.</summary>
        public bool IsSubnetMask { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            KeyUpEvent?.Invoke(this, e);
        }
    }
}
