// Stand-in for the maker's NumericTextBox control (BRIRARIA.Components): a TextBox that accepts
// digits only (control keys such as Backspace still work).
using System.Windows.Forms;

namespace BRIRARIA.Components
{
    public class NumericTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
