/*
 * Edits the per-hardware-group client settings: card number range, creation limit, web-service
 * address, send schedule and active flag. Picking a group loads its stored setting from the
 * database or resets the controls. Changes to the digit-count boxes run GetNumbers, which computes
 * the card range, caps the creation limit and stores the range that MinCardRange and MaxCardRange
 * later parse. The caller reads the public properties after the dialog returns OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;

namespace BRIRARIA.HardwareManager
{
    public partial class frmClienteleSettings : Form
    {
        /// <summary>
        /// Decimal strings written only by GetNumbers; they stay "0" until a digit-count box has
        /// changed.
        /// </summary>
        string _minCardRange = "0";
        string _maxCardRange = "0";

        public long MinCardRange { get { return Convert.ToInt64(_minCardRange); } }
        public long MaxCardRange { get { return Convert.ToInt64(_maxCardRange); } }
        public int MaxCardNum { get { return Convert.ToInt32(numMaxCreateCardNum.Value); } }
        /// <summary>
        /// When the trimmed text is just ":", nothing was typed and "21:00" is returned.
        /// </summary>
        public string SendFromTime { get { return mskSendStartTime.Text.Trim() == ":" ? "21:00" : mskSendStartTime.Text; } }
        public int HardwareGroupId
        {
            get
            {
                try
                {
                    // Convert.ToInt32 turns a null SelectedValue into 0, and any conversion
                    // failure also yields 0.
                    return Convert.ToInt32(hardwareGroups?.SelectedValue);
                }
                catch (Exception ex)
                {
                    return 0;
                }
            }
        }
        public string ProviderAddress { get { return txtProviderAddress.Text.Trim(); } }
        public bool IsActive { get { return chkIsactive.Checked; } }
        public int SendToDeviceEveryDays { get { return Convert.ToInt32(numSentToDeviceDuration.Value); } }
        public frmClienteleSettings()
        {
            InitializeComponent();
        }

        private void frmClienteleSettings_Load(object sender, EventArgs e)
        {
            // The maximum is raised first; setting the base to 10 while the maximum is still 3
            // would make the handler pull the base back down to 3.
            numMaxNumber.Value = 10;
            numBaseNumber.Value = 10;
            lblValidRange.Text = AppUtils.IsPersianLanguage ? "بازه کارت مجاز برای سیستم ارباب رجوع: " : "ValidRange: ";
            GetHardwareGroups();
        }

        private void GetHardwareGroups()
        {
            try
            {
                using (var brirariaDB = DALUtils.CreateNewEOSDB(false))
                {
                    var hardeareGroups = brirariaDB.HardwareGroups.Select(hg => new { hg.HardwareGroupId, hg.HardwareGroupName }).ToList();
                    // Binding and resetting the index raise SelectedIndexChanged, so the handler
                    // is detached meanwhile and no setting is loaded until the user picks a group.
                    hardwareGroups.SelectedIndexChanged -= this.hardwareGroups_SelectedIndexChanged;
                    hardwareGroups.DataSource = hardeareGroups;
                    hardwareGroups.DisplayMember = "HardwareGroupName";
                    hardwareGroups.ValueMember = "HardwareGroupId";
                    // -1 leaves no group selected after binding.
                    hardwareGroups.SelectedIndex = -1;
                    hardwareGroups.SelectedIndexChanged += this.hardwareGroups_SelectedIndexChanged;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Also runs when the send-interval box changes. Keeps the base length no greater than the
        /// maximum length, then caps the creation limit at the range size GetNumbers returns.
        /// </summary>
        private void numMaxNumber_ValueChanged(object sender, EventArgs e)
        {
            int maxLen = (int)numMaxNumber.Value;
            int baseLen = (int)numBaseNumber.Value;
            if (baseLen > maxLen)
            {
                baseLen = maxLen;
                numBaseNumber.Value = numMaxNumber.Value;
            }

            long max = 0, _base = 0, val = 0;
            GetNumbers(maxLen, baseLen, out max, out _base, out val);
            if (val == 0)
            {
                // Maximum is assigned first, then Value receives 1, so an empty range still allows
                // exactly one card.
                numMaxCreateCardNum.Value =
                numMaxCreateCardNum.Maximum = 1;
            }
            else if (numMaxCreateCardNum.Value > val)
            {
                // Lowering Maximum below the current Value pulls Value down to it.
                numMaxCreateCardNum.Maximum = (decimal)val;
            }
            else
            {
                numMaxCreateCardNum.Maximum = (decimal)val;
            }

            lblBaseNumberSample.Text = string.Format("{0}{1} {2}{3}", AppUtils.IsPersianLanguage ? " از " : " From ", _base, AppUtils.IsPersianLanguage ? " تا " : " To ", max);
        }

        private void numBaseNumber_ValueChanged(object sender, EventArgs e)
        {
            int maxLen = (int)numMaxNumber.Value;
            int baseLen = (int)numBaseNumber.Value;
            if (baseLen > maxLen)
            {
                baseLen = maxLen;
                numBaseNumber.Value = numMaxNumber.Value;
            }

            long max = 0, _base = 0, val = 0;
            // The out arguments are swapped here, so the label below still reads from the base
            // number to the maximum number.
            GetNumbers(maxLen, baseLen, out _base, out max, out val);
            if (val == 0)
            {
                numMaxCreateCardNum.Value =
                numMaxCreateCardNum.Maximum = 1;
            }
            else if (numMaxCreateCardNum.Value > val)
            {
                numMaxCreateCardNum.Maximum = (decimal)val;
            }
            else
            {
                numMaxCreateCardNum.Maximum = (decimal)val;
            }

            lblBaseNumberSample.Text = string.Format("{0}{1} {2}{3}", AppUtils.IsPersianLanguage ? " از " : " From ", max, AppUtils.IsPersianLanguage ? " تا " : " To ", _base);
        }

        /// <summary>
        /// Example: maxLen 3 and baseLen 2 give 999 and 99, leaving 900; maxLen 10 and baseLen 10
        /// give 9999999999 and 999 × 10^7 = 9990000000, leaving 9999999. Lengths above 3 keep three
        /// nines followed by zeros.
        /// </summary>
        public void GetNumbers(int maxLen, int baseLen, out long maxNumber, out long baseNumber, out long maxValue)
        {
            // If either length exceeds 10, both become 10, which keeps 10^10 − 1 within a long.
            if (maxLen > 10 || baseLen > 10)
            {
                maxLen = 10;
                baseLen = 10;
            }

            maxNumber = (long)Math.Pow(10, maxLen) - 1;
            baseNumber = (baseLen <= 3 ? (long)Math.Pow(10, baseLen) - 1 : 999 * (long)Math.Pow(10, baseLen - 3));
            // When the base exceeds the maximum (e.g. baseLen 3, maxLen 3 both give 999), it is
            // capped, making maxValue 0.
            if (baseNumber > maxNumber)
                baseNumber = maxNumber;
            maxValue = maxNumber - baseNumber;
            _minCardRange = baseNumber.ToString();
            _maxCardRange = maxNumber.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked here; the dialog stays open and focus returns to the
            // address box when it can take it.
            if (string.IsNullOrEmpty(txtProviderAddress.Text))
            {
                MessageBox.Show("آدرس وب سرویس را وارد کنید", "پیغام سیستم", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (txtProviderAddress.Enabled)
                    txtProviderAddress.Focus();
            }
            else
            {
                // Setting DialogResult closes a modal form and hands OK to the caller.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void hardwareGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The settings group is usable only while a group is selected.
            grpClientele.Enabled = hardwareGroups.SelectedIndex >= 0;
            ClienteleSetting clientele = GetClienteleSettingByGroupId();
            if (clientele != null)
            {
                int minCardNumber, maxCardNumber;
                BRIRARIA.Utils.Common.ParseValidRangeClientele(clientele.MinValidCreatedCardValue.ToString(), clientele.MaxValidCreatedCardValue.ToString(), out minCardNumber, out maxCardNumber);
                // Maximum before base, for the same clamping reason as in the Load handler; both
                // handlers have then recomputed the creation limit's Maximum before the stored
                // limit is applied.
                numMaxNumber.Value = maxCardNumber;
                numBaseNumber.Value = minCardNumber;
                // NumericUpDown throws if the stored limit lies outside the Minimum–Maximum just
                // computed.
                numMaxCreateCardNum.Value = clientele.CreatedCardCountLimit;
                txtProviderAddress.Text = clientele.ProviderAddress;
                chkIsactive.Checked = clientele.Isactive;
                mskSendStartTime.Text = clientele.SendToDeviceFromTime;
                // Values of 1 or less are raised to 1, the box's minimum.
                numSentToDeviceDuration.Value = clientele.SendToDeviceEveryDays <= 1 ? 1 : clientele.SendToDeviceEveryDays;
            }
            else
                ClearItems();
        }

        private void ClearItems()
        {
            // Each assignment fires the digit-count handlers, which recompute the range label and
            // the creation limit's Maximum.
            numBaseNumber.Value = numBaseNumber.Minimum;
            numMaxNumber.Value = numMaxNumber.Minimum;
            numMaxCreateCardNum.Value = numMaxCreateCardNum.Minimum;
            txtProviderAddress.Text = string.Empty;
            numSentToDeviceDuration.Value = 1;
            // Same default that SendFromTime reports for an empty box.
            mskSendStartTime.Text = "21:00";
        }

        private ClienteleSetting GetClienteleSettingByGroupId()
        {
            try
            {
                // Returns null without a query when no group is selected.
                if (hardwareGroups.SelectedIndex < 0 || hardwareGroups.SelectedValue == null)
                    return null;

                using (var brirariaDB = DALUtils.CreateNewEOSDB(false))
                {
                    return brirariaDB.GetClienteleSettingByGroupId(Convert.ToInt32(hardwareGroups.SelectedValue));
                }
            }
            catch (Exception ex)
            {
                // On a database error the settings group is locked and null is returned, so the
                // caller clears the controls.
                grpClientele.Enabled = false;
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        private void txtProviderAddress_TextChanged(object sender, EventArgs e)
        {
            btnTestConnection.Enabled = txtProviderAddress.Text.Length > 10 && txtProviderAddress.Text.ToLower().Contains(".asmx");
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            string mess = string.Empty;
            lblTestConnection.ForeColor = SystemColors.ControlText;
            // Calls the "TestConnection" method at the typed address; mess receives the text shown
            // in the label.
            bool result = WebserviceHelper.WsHelper.CallWebServiceWithAddress(txtProviderAddress.Text.Trim(), "TestConnection", "TestConnectionResult", out mess);
            lblTestConnection.ForeColor = result ? Color.Green : Color.Red;
            lblTestConnection.Text = mess;
            // OK is enabled only after a successful test.
            btnOk.Enabled = result;
        }

        private void mskSendStartTime_Validated(object sender, EventArgs e)
        {
            // Texts shorter than five characters are filled with zeros on the right, e.g. "21:3"
            // becomes "21:30"; longer texts are unchanged.
            mskSendStartTime.Text = mskSendStartTime.Text.PadRight(5, '0');
        }
    }
}
