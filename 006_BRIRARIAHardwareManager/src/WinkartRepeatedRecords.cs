/*
 * Lists repeated records in a read-only one-column grid and lets the user step through rows
 * containing a search text. `Load` fills the grid from the list given to the constructor and
 * appends the row count to the column header. Each search click moves to the next match after the
 * previous one; editing the search text restarts from the top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.Components;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// نمایش رکوردهای تکراری یافت شده هنگام ورود اطلاعات
    /// </summary>
    public class WinkartRepeatedRecords : Form
    {
        #region Fields

        /// <summary>
        /// Index of the last matched row; the next search starts after it. Being static, it is
        /// shared by every instance and kept between openings of the dialog.
        /// </summary>
        private static int _rowIndex = -1;

        private List<string> _repeatedRecordsList;

        private IContainer components;
        private DataGridView dgRepeatedRecords;
        private Panel panel1;
        private Button btnOk;
        private NumericTextBox txtSearchItem;
        private Label label1;
        private Button btnSearchRepeatedRecord;
        private ToolTip toolTip1;
        private DataGridViewTextBoxColumn Repeated;

        #endregion

        #region Initialize

        public WinkartRepeatedRecords() {
            InitializeComponent();
        }

        public WinkartRepeatedRecords(List<string> repeatedRecordsList) : this() {
            _repeatedRecordsList = repeatedRecordsList;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Empty entries are skipped, so the header count can be smaller than the list size.
        /// </summary>
        private void ImportWinKartRepeatClocks_Load(object sender, EventArgs e) {
            dgRepeatedRecords.AutoGenerateColumns = false;
            foreach (string record in _repeatedRecordsList) {
                if (!string.IsNullOrEmpty(record)) {
                    int rowIndex = dgRepeatedRecords.Rows.Add();
                    dgRepeatedRecords.Rows[rowIndex].Cells[0].Value = record.Trim();
                }
            }
            dgRepeatedRecords.Columns[0].HeaderText += string.Format(" ({0} : {1}) ", AppResources.CountText, dgRepeatedRecords.Rows.Count);
        }

        /// <summary>
        /// جستجوی رکورد بعدی که شامل متن وارد شده است
        /// </summary>
        private void btnSearchRecords_Click(object sender, EventArgs e) {
            // An empty grid or empty search text does nothing.
            if (dgRepeatedRecords.Rows.Count == 0 || string.IsNullOrEmpty(txtSearchItem.Text)) {
                return;
            }
            dgRepeatedRecords.ClearSelection();
            txtSearchItem.ForeColor = Color.Black;
            // Finds the first row after the cursor whose text contains the search text, e.g. rows
            // "12", "312", "45" searched with "12": the first click selects row 0 and the second
            // selects row 1.
            DataGridViewRow foundRow = dgRepeatedRecords.Rows
                .Cast<DataGridViewRow>()
                .Where(r => r.Index > _rowIndex && r.Cells["Repeated"].Value.ToString().Contains(txtSearchItem.Text))
                .FirstOrDefault();
            if (foundRow != null) {
                dgRepeatedRecords.CurrentCell = dgRepeatedRecords[0, foundRow.Index];
                _rowIndex = foundRow.Index;
                return;
            }
            // A third click in that example finds nothing and turns the text red; the cursor stays
            // put, so later clicks stay red until the text changes.
            txtSearchItem.ForeColor = Color.Red;
        }

        private void txtSearchItem_TextChanged(object sender, EventArgs e) {
            txtSearchItem.ForeColor = Color.Black;
            // Any edit restarts the search from the first row.
            _rowIndex = -1;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WinkartRepeatedRecords));
            dgRepeatedRecords = new DataGridView();
            Repeated = new DataGridViewTextBoxColumn();
            panel1 = new Panel();
            btnOk = new Button();
            label1 = new Label();
            btnSearchRepeatedRecord = new Button();
            toolTip1 = new ToolTip(components);
            txtSearchItem = new NumericTextBox();
            ((ISupportInitialize)dgRepeatedRecords).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            //
            // dgRepeatedRecords
            //
            dgRepeatedRecords.AllowUserToAddRows = false;
            dgRepeatedRecords.AllowUserToDeleteRows = false;
            dgRepeatedRecords.AllowUserToResizeColumns = false;
            dgRepeatedRecords.AllowUserToResizeRows = false;
            dgRepeatedRecords.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgRepeatedRecords.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgRepeatedRecords.Columns.AddRange(new DataGridViewColumn[] { Repeated });
            resources.ApplyResources(dgRepeatedRecords, "dgRepeatedRecords");
            dgRepeatedRecords.Name = "dgRepeatedRecords";
            dgRepeatedRecords.ReadOnly = true;
            dgRepeatedRecords.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            //
            // Repeated
            //
            Repeated.FillWeight = 149.2386f;
            resources.ApplyResources(Repeated, "Repeated");
            Repeated.Name = "Repeated";
            Repeated.ReadOnly = true;
            //
            // panel1
            //
            panel1.Controls.Add(btnOk);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            //
            // btnOk
            //
            btnOk.DialogResult = DialogResult.OK;
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // btnSearchRepeatedRecord
            //
            btnSearchRepeatedRecord.Image = Properties.Resources.Search;
            resources.ApplyResources(btnSearchRepeatedRecord, "btnSearchRepeatedRecord");
            btnSearchRepeatedRecord.Name = "btnSearchRepeatedRecord";
            toolTip1.SetToolTip(btnSearchRepeatedRecord, resources.GetString("btnSearchRepeatedRecord.ToolTip"));
            btnSearchRepeatedRecord.UseVisualStyleBackColor = true;
            btnSearchRepeatedRecord.Click += btnSearchRecords_Click;
            //
            // txtSearchItem
            //
            resources.ApplyResources(txtSearchItem, "txtSearchItem");
            txtSearchItem.Name = "txtSearchItem";
            txtSearchItem.TextChanged += txtSearchItem_TextChanged;
            //
            // WinkartRepeatedRecords
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(255, 224, 192);
            CancelButton = btnOk;
            Controls.Add(btnSearchRepeatedRecord);
            Controls.Add(label1);
            Controls.Add(txtSearchItem);
            Controls.Add(panel1);
            Controls.Add(dgRepeatedRecords);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            Name = "WinkartRepeatedRecords";
            Load += ImportWinKartRepeatClocks_Load;
            ((ISupportInitialize)dgRepeatedRecords).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
