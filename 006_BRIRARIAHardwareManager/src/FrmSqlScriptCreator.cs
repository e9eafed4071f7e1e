using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Edits the SQL script of a database-script export field. The caller passes the current
    /// script and fills WinserviceRecordItemsList with the record fields; a field picked from the
    /// list is inserted at the caret as its query parameter. After OK, GeneratedScript holds the
    /// script.
    /// </summary>
    public partial class FrmSqlScriptCreator : Form
    {
        public FrmSqlScriptCreator(string sqlScript)
        {
            InitializeComponent();
            txtSqlScript.Text = sqlScript ?? string.Empty;
        }

        public List<WinServiceRecordItems> WinserviceRecordItemsList { get; } = new List<WinServiceRecordItems>();

        public string GeneratedScript { get; private set; } = string.Empty;

        private void FrmSqlScriptCreatorLoad(object sender, EventArgs e)
        {
            lstFields.Items.Clear();
            foreach (var item in WinserviceRecordItemsList)
                lstFields.Items.Add(item);
        }

        private void BtnInsertFieldClick(object sender, EventArgs e)
        {
            var item = lstFields.SelectedItem as WinServiceRecordItems;
            // Separator lines have no parameter and insert nothing.
            if (item == null || string.IsNullOrEmpty(item.FieldNameInQuery))
                return;
            var start = txtSqlScript.SelectionStart;
            txtSqlScript.SelectedText = item.FieldNameInQuery;
            txtSqlScript.SelectionStart = start + item.FieldNameInQuery.Length;
            txtSqlScript.Focus();
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            GeneratedScript = txtSqlScript.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
