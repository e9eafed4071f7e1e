/*
 * Two-option dialog: OK is enabled only once either radio button is checked, and clicking it
 * stores whether Activate was chosen in DaylightSavingStatusActive.
 */
using System;
using System.Windows.Forms;

namespace BRIRARIA.Utils.Forms
{
    public partial class FrmDayLightSavingStatus : Form
    {
        #region Constructors

        public FrmDayLightSavingStatus()
        {
            InitializeComponent();
        }

        #endregion

        #region FormEvents

        private void btnOk_Click(object sender, EventArgs e)
        {
            DaylightSavingStatusActive = rbActivate.Checked;
            this.DialogResult = DialogResult.OK;
        }

        private void rbActivate_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so it checks the pair rather than the sender.
            btnOk.Enabled = rbActivate.Checked || rbInactivate.Checked;
        }
        #endregion

        #region Properties
        public bool DaylightSavingStatusActive { get; set; }

        #endregion
    }
}
