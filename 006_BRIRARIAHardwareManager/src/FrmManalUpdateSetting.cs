/*
 * Lets the user pick a manager update zip and a service update zip, reads each chosen file into
 * memory and takes a version from its name. Each choose button stores the file's bytes, name and
 * version, then calls SetResultState, which enables OK from the two check boxes and which files
 * are present. The caller reads the public properties after the dialog closes. OK carries
 * DialogResult.OK, so its click only records the answer to a confirmation prompt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmManalUpdateSetting : Form
    {
        public FrmManalUpdateSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until a valid file is chosen. A cancelled pick or a rejected name sets it back to
        /// null, and SetResultState treats null as not chosen.
        /// </summary>
        public byte[] ManagerUpdateBytes { get; set; }
        public byte[] ServiceUpdateBytes { get; set; }
        public bool ServiceUpdatePermission { get; set; }
        /// <summary>
        /// Each choose button overwrites this, so it holds the version of the last picked file, or
        /// empty after a cancelled pick.
        /// </summary>
        public string UpdateVersion { get; set; } = string.Empty;
        /// <summary>
        /// Set only by a manager pick, and MinValue when that pick failed.
        /// </summary>
        public DateTime ManagerModifyDateTime { get; set; } = DateTime.MinValue;

        #region . Event Methods .

        private void FrmManalUpdateSetting_Load(object sender, EventArgs e)
        {

        }
        private void btnChooseManagerFile_Click(object sender, EventArgs e)
        {
            var fileName = string.Empty;
            var fileVersion = string.Empty;
            
            // Cancelling the dialog returns null and empty out values, so an earlier choice is
            // cleared and OK may become disabled.
            ManagerUpdateBytes = GetUpdateFromFile(UpdateType.Manager, out fileName, out fileVersion, out DateTime dt);

            txtManagerUpdateFile.Text = fileName;
            lblManagerVersionValue.Text = fileVersion;
            ManagerModifyDateTime = dt;
            SetResultState();
            UpdateVersion = fileVersion;
        }
        private void btnChooseServiceFile_Click(object sender, EventArgs e)
        {
            var fileName = string.Empty;
            var fileVersion = string.Empty;
            // The date out value is not used here.
            ServiceUpdateBytes = GetUpdateFromFile(UpdateType.Service, out fileName, out fileVersion, out DateTime dt);

            txtServiceUpdateFile.Text = fileName;
            lblServiceVersionValue.Text = fileVersion;
            SetResultState();
            UpdateVersion = fileVersion;
        }

        /// <summary>
        /// OK needs a file for every checked kind. For example, manager checked with service
        /// unchecked and only ManagerUpdateBytes set gives true. With nothing checked, OK stays
        /// disabled.
        /// </summary>
        private void SetResultState()
        {
            var managerUpdateChecked = chkManagerUpdate.Checked;
            var serviceUpdateChecked = chkServiceUpdate.Checked;
            var managerUpdateBytesIsValid = ManagerUpdateBytes != null;
            var serviceUpdateBytesIsValid = ServiceUpdateBytes != null;

            btnOk.Enabled = managerUpdateChecked && serviceUpdateChecked && managerUpdateBytesIsValid && serviceUpdateBytesIsValid
                || managerUpdateChecked && !serviceUpdateChecked && managerUpdateBytesIsValid
                || !managerUpdateChecked && serviceUpdateChecked && serviceUpdateBytesIsValid;
        }

        /// <summary>
        /// Returns the file's bytes, or null on cancel or a rejected name, with the out values left
        /// empty and MinValue. The filter lists only zips whose names start with the enum name,
        /// such as Manager*.zip.
        /// </summary>
        private byte[] GetUpdateFromFile(UpdateType updateType, out string fileName, out string fileVersion, out DateTime managerModifiDateTime)
        {
            fileName = string.Empty;
            fileVersion = string.Empty;
            managerModifiDateTime = DateTime.MinValue;

            var dlg = new OpenFileDialog
            {
                InitialDirectory = Application.StartupPath,
                Title = (updateType == UpdateType.Manager ? "انتخاب فایل آپدیت منیجر" : "انتخاب فایل آپدیت سرویس"),
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = @"zip",
                Filter = $"Zip\u00A0files\u00A0({updateType.ToString()}*.zip)|{updateType.ToString()}*.zip",
                FilterIndex = 2,
                RestoreDirectory = true
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                fileName = Path.GetFileName(dlg.FileName);
                if (updateType == UpdateType.Manager)
                {
                    // The stored time is that of the installed manager (BRIRARIAHardwareManager.exe),
                    // not of the chosen zip.
                    managerModifiDateTime = Common.GetExecutableModifyDateTime(AppUtils.GetExePath(true) + "BRIRARIAHardwareManager.exe");
                }
                // Characters 8 to 17 of the name become the version, with underscores turned to
                // dots: "Manager_1_2_3_4567.zip" gives "1.2.3.4567". A name shorter than 18
                // characters is rejected.
                if (fileName.Length < 18)
                {
                    fileName = string.Empty;
                    managerModifiDateTime = DateTime.MinValue;
                    return null;
                }
                fileVersion = fileName.Substring(8, 10).Replace("_", ".");
                return File.ReadAllBytes(dlg.FileName);
            }

            return null;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            var dlgResult = PelriLio.MessageBox.Show(
                "برای به روز رسانی سیستم مدیریت دستگاهها (منیجر) ، نیاز هست که سرویس به روز باشد. \r\n\r\n آیا از به روز بودن سرویس اطمینان دارید؟",
                AppResources.SystemMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, true);
            // Any answer other than Yes leaves this false, and the form still closes with OK.
            ServiceUpdatePermission = dlgResult == DialogResult.Yes;
        }

        /// <summary>
        /// Both check boxes are wired to this handler, so toggling either one re-evaluates OK.
        /// </summary>
        private void chkManagerUpdate_CheckedChanged(object sender, EventArgs e)
        {
            SetResultState();
        }

        #endregion
    }
}
