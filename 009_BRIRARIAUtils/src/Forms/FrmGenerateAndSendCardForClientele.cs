/*
 * Dialog that shows the last sent batch number and send time, then records in SendType whether the
 * new-card option or the other option was chosen when OK is clicked.
 */
using System;
using System.Windows.Forms;

namespace BRIRARIA.Utils.Forms
{
    public partial class FrmGenerateAndSendCardForClientele : Form
    {
        #region Properties

        private int _lastSentBatchNumber;
        private DateTime? _lastSentDateTime;

        public enum SendTypes
        {
            GenerateNewCards,
            LastSentCards,
        }

        public SendTypes SendType { get; set; }

        #endregion

        #region Constructors

        public FrmGenerateAndSendCardForClientele(int lastSentBatchNumber, DateTime lastSentDateTime)
        {
            InitializeComponent();
            lblLastBatchNumberValue.Text = lastSentBatchNumber.ToString();
            // DateTime.MinValue means there was no earlier send, so a dash is shown instead of a
            // formatted date.
            if (lastSentDateTime != DateTime.MinValue)
            {
                lblLastSentDateTimeValue.Text = Common.GetShamsiDateShort(lastSentDateTime, true);
            }
            else
            {
                lblLastSentDateTimeValue.Text = "-";
            }
        }

        #endregion

        #region FormEvents

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                SendType = rbGenerateNewCard.Checked ? SendTypes.GenerateNewCards : SendTypes.LastSentCards;
            }
            catch (Exception exc)
            {
                PelriLio.MessageBox.Show(exc.Message, BRIRARIAUtilsResource.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading, false);
                // btnOk has DialogResult OK set in the designer, so without resetting to None here
                // the dialog would still close after the error message.
                this.DialogResult = DialogResult.None;
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void rbGenerateNewCard_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, and it sets OK's state from whichever button
            // raised the event, not from the pair.
            btnOk.Enabled = ((RadioButton)sender).Checked;
        }

        #endregion

    }
}
