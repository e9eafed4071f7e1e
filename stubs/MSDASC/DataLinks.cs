// Stand-in for the MSDASC (OLE DB data links) COM library: the data-link dialog is a plain form in
// which the user types or edits the OLE DB connection string; OK returns it in an ADODB connection.
using System.Drawing;
using System.Windows.Forms;
using ADODB;

namespace MSDASC
{
    public class DataLinksClass
    {
        /// <summary>Asks for a new connection string; returns a Connection, or null on Cancel.</summary>
        public object PromptNew()
        {
            string text = Prompt(string.Empty);
            return text == null ? null : new ConnectionClass { ConnectionString = text };
        }

        /// <summary>Lets the user edit the connection's string; false on Cancel.</summary>
        public bool PromptEdit(ref object connection)
        {
            var cnn = connection as _Connection;
            if (cnn == null) return false;
            string text = Prompt(cnn.ConnectionString);
            if (text == null) return false;
            cnn.ConnectionString = text;
            return true;
        }

        private static string Prompt(string current)
        {
            using (var form = new Form
                   {
                       Text = "Data Link Properties",
                       FormBorderStyle = FormBorderStyle.FixedDialog,
                       StartPosition = FormStartPosition.CenterScreen,
                       MinimizeBox = false,
                       MaximizeBox = false,
                       ClientSize = new Size(520, 110)
                   })
            {
                var label = new Label { Text = "Connection string (OLE DB):", Location = new Point(10, 10), AutoSize = true };
                var box = new TextBox { Text = current ?? string.Empty, Location = new Point(10, 32), Width = 500 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(354, 70) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(436, 70) };
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK ? box.Text : null;
            }
        }
    }
}
