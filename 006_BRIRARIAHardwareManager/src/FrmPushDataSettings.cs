/*
 * Edits the ClockPushDatas string of one MultiServiceSettings row, which holds an on/off flag and
 * a port for each of seven device families. Load fills the combo box from the database. Picking a
 * row stores its Id in the combo's Tag, resets the panel and parses the string into the check
 * boxes and port boxes. OK rebuilds the string, saves it under that Id with retries and reloads
 * the list, which clears the selection. The panel and OK are usable only while a row is selected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmPushDataSettings : Form
    {
        public FrmPushDataSettings()
        {
            InitializeComponent();
        }

        private void FrmPushDataSettings_Load(object sender, EventArgs e)
        {
            SetServiceList();
            // With no rows there is nothing to edit, so the panel stays disabled.
            if (cmbServiceList.Items.Count == 0)
            {
                pnlClientModeItems.Enabled = false;
            }
        }
        private void SetServiceList()
        {
            try
            {
                // The handler is detached while the data source is replaced, so rebinding does not
                // run the parsing code. The finally block reattaches it even when the query fails.
                cmbServiceList.SelectedIndexChanged -= cmbServiceList_SelectedIndexChanged;
                cmbServiceList.DataSource = null;
                using (var brirariaDb = DALUtils.CreateNewEOSDB(false))
                {
                    var multiServiceList = brirariaDb.MultiServiceSettings.Where(MultiServiceCondition()).ToList();
                    cmbServiceList.DataSource = multiServiceList;
                }
                cmbServiceList.DisplayMember = "AliasName";
                cmbServiceList.ValueMember = "Id";
            }
            catch (Exception xError)
            {
                // A database failure is swallowed, leaving the combo box with no data source.
                var err = xError.Message;
            }
            finally
            {
                cmbServiceList.SelectedIndexChanged += cmbServiceList_SelectedIndexChanged;
                cmbServiceList.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// A positive ValidServiceId limits the list to that one row; otherwise every row with a
        /// positive Id is listed. The cast gives both lambdas of the conditional one expression
        /// type.
        /// </summary>
        private static System.Linq.Expressions.Expression<Func<MultiServiceSetting, bool>> MultiServiceCondition()
        {
            return (DALUtils.ValidServiceId > 0) ? n => n.Id == DALUtils.ValidServiceId : (System.Linq.Expressions.Expression<Func<MultiServiceSetting, bool>>)(n => n.Id > 0);
        }

        private void cmbServiceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlClientModeItems.Enabled = cmbServiceList.SelectedIndex >= 0;
            if (!pnlClientModeItems.Enabled)
            {
                btnOk.Enabled = false;
                // Tag holds the selected Id for btnOk_Click, and -1 means no selection.
                cmbServiceList.Tag = -1;
                ClearItems();
                return;
            }
            var currSetting = (MultiServiceSetting)cmbServiceList.SelectedItem;
            cmbServiceList.Tag = currSetting.Id;
            // Resetting first means families missing from the stored string show unchecked with
            // their default port.
            ClearItems();
            // تمامی تنظیمات انتقال اطلاعات از دستگاه ها توسط کلاینت را خوانده و نمایش می دهیم
            var items = currSetting.ClockPushDatas.Split(new[] { ',' });
            if (items.Length == 0) return;
            items.ToList().ForEach(n =>
            {
                var vItems = n.Split(new[] { ':' });
                if (vItems.Length == 0) return;
                switch (vItems[0].ToLower())
                {
                    case "supreama":
                        chkSupreama.Checked = bool.Parse(vItems[1]);
                        txtSupreamaPort.Text = vItems[2].Trim();
                        break;
                    case "stshine":
                        chkStShine.Checked = bool.Parse(vItems[1]);
                        txtStShinePort.Text = vItems[2].Trim();
                        break;
                    case "virdi":
                        chkVirdi.Checked = bool.Parse(vItems[1]);
                        txtVirdiPort.Text = vItems[2].Trim();
                        break;
                    case "clocktools":
                        chkClockTools.Checked = bool.Parse(vItems[1]);
                        txtClockToolsPort.Text = vItems[2].Trim();
                        break;
                    case "facez":
                        chkStFaceZ.Checked = bool.Parse(vItems[1]);
                        txtStFaceZPort.Text = vItems[2].Trim();
                        break;
                    case "face122":
                        chkStFace122.Checked = bool.Parse(vItems[1]);
                        txtStFace122Port.Text = vItems[2].Trim();
                        break;
                    case "eclock":
                        chkEClock.Checked = bool.Parse(vItems[1]);
                        txtEClockPort.Text = vItems[2].Trim();
                        break;
                }
            });
            btnOk.Enabled = true;
        }

        private void ClearItems()
        {
            // Check boxes are reset, and port text boxes return to their default port from Tag.
            foreach (var control in pnlClientModeItems.Controls)
            {
                if (control is CheckBox check)
                {
                    check.Checked = false;
                }
                else if (control is TextBox port)
                {
                    port.Text = port.Tag?.ToString() ?? string.Empty;
                }
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            bool updatedDb = true;
            try
            {
                using (var brirariaDb = DALUtils.CreateNewEOSDB(false))
                {
                    // The row is looked up by the Id in the combo's Tag. If no row matches,
                    // nothing changes, but SubmitChanges still runs.
                    var serviceConfig = brirariaDb.MultiServiceSettings.Where(n => n.Id == Convert.ToInt32(cmbServiceList.Tag)).FirstOrDefault();
                    if (serviceConfig != null)
                    {
                        serviceConfig.ClockPushDatas = GetClockPushDatas();
                    }
                    bool saved = false;
                    string lastError = null;
                    // Saving is tried up to five times, with a one-second sleep on the UI thread
                    // after each failure. Only the last error message is shown.
                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            brirariaDb.SubmitChanges();
                            saved = true;
                            break;
                        }
                        catch (Exception x)
                        {
                            var err = x.Message;
                            lastError = err;
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                    if (!saved)
                    {
                        updatedDb = false;
                        PelriLio.MessageBox.Show(lastError, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                    }
                }
            }
            catch
            {
                // Any other failure, such as opening the database, is swallowed and the form stays
                // as it is.
                updatedDb = false;
            }
            if (updatedDb)
            {
                // Reloading clears the selection, so the saved values show again only after the
                // row is picked again.
                SetServiceList();
                btnOk.Enabled = false;
            }
        }
        /// <summary>
        /// Writes all seven families in the format the selection handler parses. A bool formats as
        /// True or False, which bool.Parse reads back. Ports are saved as trimmed text with no
        /// numeric check.
        /// </summary>
        private string GetClockPushDatas()
        {
            return
                $"Supreama:{chkSupreama.Checked}:{txtSupreamaPort.Text.Trim()}," +
                $"StShine:{chkStShine.Checked}:{txtStShinePort.Text.Trim()}," +
                $"Virdi:{chkVirdi.Checked}:{txtVirdiPort.Text.Trim()}," +
                $"ClockTools:{chkClockTools.Checked}:{txtClockToolsPort.Text.Trim()}," +
                $"FaceZ:{chkStFaceZ.Checked}:{txtStFaceZPort.Text.Trim()}," +
                $"Face122:{chkStFace122.Checked}:{txtStFace122Port.Text.Trim()}," +
                $"EClock:{chkEClock.Checked}:{txtEClockPort.Text.Trim()}";
        }
        /// <summary>
        /// Only an empty box falls back to its Tag default. A box holding only spaces is kept and
        /// is saved as an empty port after trimming.
        /// </summary>
        private void Port_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                ((TextBox)sender).Text = ((TextBox)sender).Tag.ToString();
            }
        }
    }
}
