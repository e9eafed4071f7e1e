/*
 * Shows a dialog for editing the entry and exit SMS texts and their send options, and returns what
 * the user confirms. The constructor copies the stored settings into `_smsConfig`, `Load` puts
 * them into the controls, and the change handlers rebuild the two message texts through
 * `CalcMessages`. `GetTitle` reads the loaded entry text back to pick a combo index. `btnOk_Click`
 * packs the controls into `SmsConfigSetting`, which the caller reads once the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// تنظیم متن و شرایط ارسال پیام کوتاه ورود و خروج
    /// </summary>
    public class FrmSmsConfig : Form
    {
        #region Fields

        /// <summary>
        /// Null when the constructor got no settings; `Load` then keeps the designer defaults.
        /// </summary>
        private SmsConfig? _smsConfig;

        private IContainer components;
        private Panel panel1;
        private ToolTip toolTip1;
        private ComboBox cmbChooseTitle;
        private Label lblTitleInput;
        private Label label2;
        private CheckBox chkHasBaseInTitle;
        private CheckBox chkSendInputSms;
        private CheckBox chkSendOutputSms;
        private NumericUpDown numMaxSendDelay;
        private Label label3;
        private Label lblTitleOutput;
        private Label label5;
        private Button btnOk;
        private Button btnCancel;
        private Label label1;
        private CheckBox chkHasDate;

        #endregion

        #region Properties

        /// <summary>
        /// تنظیمات تایید شده توسط کاربر
        /// </summary>
        public SmsConfig? SmsConfigSetting { get; set; }

        #endregion

        #region Initialize

        /// <summary>
        /// Copies the stored settings into the nested struct, mapping `SendMaxDelay_Min` to
        /// `MaxSendDelayMin`.
        /// </summary>
        public FrmSmsConfig(BRIRARIA.DataAccessLayer.Hardware.SmsConfig smsConfig) {
            InitializeComponent();
            if (smsConfig != null) {
                _smsConfig = new SmsConfig {
                    IsActiveInput = smsConfig.IsActiveInput,
                    IsActiveOutput = smsConfig.IsActiveOutput,
                    MaxSendDelayMin = smsConfig.SendMaxDelay_Min,
                    TitleInput = smsConfig.TitleInput,
                    TitleOutput = smsConfig.TitleOutput
                };
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills controls from the saved settings, then syncs the base checkbox and the title combo
        /// with the loaded entry text.
        /// </summary>
        private void FrmSmsConfig_Load(object sender, EventArgs e) {
            if (_smsConfig.HasValue) {
                numMaxSendDelay.Value = _smsConfig.Value.MaxSendDelayMin;
                lblTitleInput.Text = _smsConfig.Value.TitleInput;
                lblTitleOutput.Text = _smsConfig.Value.TitleOutput;
                chkSendInputSms.Checked = _smsConfig.Value.IsActiveInput;
                chkSendOutputSms.Checked = _smsConfig.Value.IsActiveOutput;
            }

            // The handler is detached so setting `Checked` does not run `CalcMessages`, which
            // would overwrite the loaded text.
            chkHasBaseInTitle.CheckedChanged -= chkHasBaseInTitle_CheckedChanged;
            chkHasBaseInTitle.Checked = lblTitleInput.Text.Contains("پایه [Base]،");
            chkHasBaseInTitle.CheckedChanged += chkHasBaseInTitle_CheckedChanged;

            // Detached for the same reason; assigning `SelectedIndex` would rebuild both messages
            // from the combo.
            cmbChooseTitle.SelectedValueChanged -= cmbSchoolName_SelectedValueChanged;
            cmbChooseTitle.SelectedIndex = GetTitle();
            cmbChooseTitle.SelectedValueChanged += cmbSchoolName_SelectedValueChanged;

            // Adds the SMS permission status from `AppUtils.HasSmsPermission` to the window title,
            // with U+202B right-to-left embedding marks for display.
            Text = "\u202B\u202B" + Text + "- \u202Bمجوز ارسال پیام کوتاه در قفل، فعال " + (AppUtils.HasSmsPermission ? "است" : "نیست");

            // Index 3 is the personal-title case, whose message has no base fragment, so the
            // checkbox is cleared and locked.
            if (cmbChooseTitle.SelectedIndex == 3) {
                chkHasBaseInTitle.Checked = false;
                chkHasBaseInTitle.Enabled = false;
                return;
            }
            chkHasBaseInTitle.Enabled = true;
        }

        /// <summary>
        /// تشخیص عنوان انتخاب شده از روی متن پیام ورود
        /// </summary>
        private int GetTitle() {
            // Checks run in order, so the first fragment found wins; -1 leaves the combo with
            // nothing selected.
            if (lblTitleInput.Text.Contains("مدرسه")) {
                return 0;
            }
            if (lblTitleInput.Text.Contains("واحد آموزشی")) {
                return 1;
            }
            if (lblTitleInput.Text.Contains("مجتمع آموزشی")) {
                return 2;
            }
            // Matches the closing wording that `CalcMessages` writes only for index 3.
            if (lblTitleInput.Text.Contains("ثبت گردید")) {
                return 3;
            }
            return -1;
        }

        private void btnOk_Click(object sender, EventArgs e) {
            // The designer sets `btnOk.DialogResult` to OK; resetting it to `None` keeps the
            // dialog open while either label still reads "-".
            if (lblTitleInput.Text.Equals("-") || lblTitleOutput.Text.Equals("-")) {
                DialogResult = DialogResult.None;
                return;
            }
            // Both texts are trimmed, and the delay comes from a decimal that the designer limits
            // to 1..60.
            SmsConfigSetting = new SmsConfig {
                TitleInput = lblTitleInput.Text.Trim(),
                TitleOutput = lblTitleOutput.Text.Trim(),
                MaxSendDelayMin = Convert.ToInt32(numMaxSendDelay.Value),
                IsActiveInput = chkSendInputSms.Checked,
                IsActiveOutput = chkSendOutputSms.Checked
            };
            DialogResult = DialogResult.OK;
        }

        private void cmbSchoolName_SelectedValueChanged(object sender, EventArgs e) {
            CalcMessages();
            // No enable or lock changes while either message is still "-".
            if (lblTitleInput.Text.Equals("-") || lblTitleOutput.Text.Equals("-")) {
                return;
            }
            // OK also needs a title chosen, not just two filled messages.
            btnOk.Enabled = BtnOkStatus() && cmbChooseTitle.SelectedIndex >= 0;
            bool isPersonalTitle = cmbChooseTitle.SelectedIndex == 3;
            if (isPersonalTitle) {
                chkHasBaseInTitle.Checked = false;
            }
            chkHasBaseInTitle.Enabled = !isPersonalTitle;
        }

        private bool BtnOkStatus() {
            return !lblTitleInput.Text.Equals("-") && !lblTitleOutput.Text.Equals("-");
        }

        /// <summary>
        /// ساخت متن پیام های ورود و خروج بر اساس گزینه های انتخاب شده
        /// </summary>
        private void CalcMessages() {
            // Stops only when nothing is selected and both labels still read "-".
            if (cmbChooseTitle.SelectedIndex < 0 && lblTitleInput.Text.Equals("-") && lblTitleOutput.Text.Equals("-")) {
                return;
            }
            // Index 3 greets the person by `[Name]`; the other indexes address the student's
            // parents.
            string greeting = cmbChooseTitle.SelectedIndex == 3 ? "[Name] عزیز" : "والدین محترم دانش آموز [Name] ";
            if (cmbChooseTitle.SelectedIndex == 3) {
                if (chkHasDate.Checked) {
                    lblTitleInput.Text = greeting + "، تردد شما در ساعت [Time] تاریخ [Date] ثبت گردید.";
                }
                else {
                    lblTitleInput.Text = greeting + "، تردد شما در ساعت [Time] ثبت گردید.";
                }
                // The personal case uses one text for both entry and exit.
                lblTitleOutput.Text = lblTitleInput.Text;
                return;
            }
            // The combo's display text is put into the sentence as the place name; the `[Base]`
            // fragment is added only while its checkbox is ticked.
            lblTitleInput.Text = greeting + "،" + (chkHasBaseInTitle.Checked ? "پایه [Base]، " : string.Empty) + "فرزند شما در تاریخ  [InputTime]، به " + cmbChooseTitle.Text + " وارد شد.";
            lblTitleOutput.Text = greeting + "،" + (chkHasBaseInTitle.Checked ? "پایه [Base]، " : string.Empty) + "فرزند شما در تاریخ [InputTime]، از " + cmbChooseTitle.Text + " خارج شد.";
        }

        private void chkHasBaseInTitle_CheckedChanged(object sender, EventArgs e) {
            CalcMessages();
            btnOk.Enabled = BtnOkStatus();
        }

        /// <summary>
        /// The designer also hooks `chkSendInputSms` to this handler.
        /// </summary>
        private void chkSendOutputSms_CheckedChanged(object sender, EventArgs e) {
            btnOk.Enabled = BtnOkStatus();
        }

        private void numMaxSendDelay_ValueChanged(object sender, EventArgs e) {
            btnOk.Enabled = BtnOkStatus();
        }

        private void chkHasDate_CheckedChanged(object sender, EventArgs e) {
            CalcMessages();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Designer defaults: the base, date, entry and exit checkboxes start ticked, and the delay
        /// is 15 within 1..60. Handlers are hooked here, which is why `Load` detaches two of them.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSmsConfig));
            panel1 = new Panel();
            btnOk = new Button();
            btnCancel = new Button();
            toolTip1 = new ToolTip(components);
            cmbChooseTitle = new ComboBox();
            lblTitleInput = new Label();
            label2 = new Label();
            chkHasBaseInTitle = new CheckBox();
            chkSendInputSms = new CheckBox();
            chkSendOutputSms = new CheckBox();
            numMaxSendDelay = new NumericUpDown();
            label3 = new Label();
            lblTitleOutput = new Label();
            label5 = new Label();
            label1 = new Label();
            chkHasDate = new CheckBox();
            panel1.SuspendLayout();
            ((ISupportInitialize)numMaxSendDelay).BeginInit();
            SuspendLayout();
            //
            // panel1
            //
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(btnOk);
            panel1.Controls.Add(btnCancel);
            panel1.Name = "panel1";
            toolTip1.SetToolTip(panel1, resources.GetString("panel1.ToolTip"));
            //
            // btnOk
            //
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Name = "btnOk";
            toolTip1.SetToolTip(btnOk, resources.GetString("btnOk.ToolTip"));
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            //
            // btnCancel
            //
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            toolTip1.SetToolTip(btnCancel, resources.GetString("btnCancel.ToolTip"));
            btnCancel.UseVisualStyleBackColor = true;
            //
            // cmbChooseTitle
            //
            resources.ApplyResources(cmbChooseTitle, "cmbChooseTitle");
            cmbChooseTitle.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbChooseTitle.FormattingEnabled = true;
            cmbChooseTitle.Items.AddRange(new object[] {
                resources.GetString("cmbChooseTitle.Items"),
                resources.GetString("cmbChooseTitle.Items1"),
                resources.GetString("cmbChooseTitle.Items2"),
                resources.GetString("cmbChooseTitle.Items3")
            });
            cmbChooseTitle.Name = "cmbChooseTitle";
            toolTip1.SetToolTip(cmbChooseTitle, resources.GetString("cmbChooseTitle.ToolTip"));
            cmbChooseTitle.SelectedValueChanged += cmbSchoolName_SelectedValueChanged;
            //
            // lblTitleInput
            //
            resources.ApplyResources(lblTitleInput, "lblTitleInput");
            lblTitleInput.BorderStyle = BorderStyle.Fixed3D;
            lblTitleInput.Name = "lblTitleInput";
            toolTip1.SetToolTip(lblTitleInput, resources.GetString("lblTitleInput.ToolTip"));
            //
            // label2
            //
            resources.ApplyResources(label2, "label2");
            label2.ForeColor = Color.Green;
            label2.Name = "label2";
            toolTip1.SetToolTip(label2, resources.GetString("label2.ToolTip"));
            //
            // chkHasBaseInTitle
            //
            resources.ApplyResources(chkHasBaseInTitle, "chkHasBaseInTitle");
            chkHasBaseInTitle.Checked = true;
            chkHasBaseInTitle.CheckState = CheckState.Checked;
            chkHasBaseInTitle.Name = "chkHasBaseInTitle";
            toolTip1.SetToolTip(chkHasBaseInTitle, resources.GetString("chkHasBaseInTitle.ToolTip"));
            chkHasBaseInTitle.UseVisualStyleBackColor = true;
            chkHasBaseInTitle.CheckedChanged += chkHasBaseInTitle_CheckedChanged;
            //
            // chkSendInputSms
            //
            resources.ApplyResources(chkSendInputSms, "chkSendInputSms");
            chkSendInputSms.Checked = true;
            chkSendInputSms.CheckState = CheckState.Checked;
            chkSendInputSms.ForeColor = Color.Green;
            chkSendInputSms.Name = "chkSendInputSms";
            toolTip1.SetToolTip(chkSendInputSms, resources.GetString("chkSendInputSms.ToolTip"));
            chkSendInputSms.UseVisualStyleBackColor = true;
            chkSendInputSms.CheckedChanged += chkSendOutputSms_CheckedChanged;
            //
            // chkSendOutputSms
            //
            resources.ApplyResources(chkSendOutputSms, "chkSendOutputSms");
            chkSendOutputSms.Checked = true;
            chkSendOutputSms.CheckState = CheckState.Checked;
            chkSendOutputSms.ForeColor = Color.Maroon;
            chkSendOutputSms.Name = "chkSendOutputSms";
            toolTip1.SetToolTip(chkSendOutputSms, resources.GetString("chkSendOutputSms.ToolTip"));
            chkSendOutputSms.UseVisualStyleBackColor = true;
            chkSendOutputSms.CheckedChanged += chkSendOutputSms_CheckedChanged;
            //
            // numMaxSendDelay
            //
            resources.ApplyResources(numMaxSendDelay, "numMaxSendDelay");
            numMaxSendDelay.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            numMaxSendDelay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numMaxSendDelay.Name = "numMaxSendDelay";
            toolTip1.SetToolTip(numMaxSendDelay, resources.GetString("numMaxSendDelay.ToolTip"));
            numMaxSendDelay.Value = new decimal(new int[] { 15, 0, 0, 0 });
            numMaxSendDelay.ValueChanged += numMaxSendDelay_ValueChanged;
            //
            // label3
            //
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            toolTip1.SetToolTip(label3, resources.GetString("label3.ToolTip"));
            //
            // lblTitleOutput
            //
            resources.ApplyResources(lblTitleOutput, "lblTitleOutput");
            lblTitleOutput.BorderStyle = BorderStyle.Fixed3D;
            lblTitleOutput.Name = "lblTitleOutput";
            toolTip1.SetToolTip(lblTitleOutput, resources.GetString("lblTitleOutput.ToolTip"));
            //
            // label5
            //
            resources.ApplyResources(label5, "label5");
            label5.ForeColor = Color.Maroon;
            label5.Name = "label5";
            toolTip1.SetToolTip(label5, resources.GetString("label5.ToolTip"));
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            toolTip1.SetToolTip(label1, resources.GetString("label1.ToolTip"));
            //
            // chkHasDate
            //
            resources.ApplyResources(chkHasDate, "chkHasDate");
            chkHasDate.Checked = true;
            chkHasDate.CheckState = CheckState.Checked;
            chkHasDate.Name = "chkHasDate";
            toolTip1.SetToolTip(chkHasDate, resources.GetString("chkHasDate.ToolTip"));
            chkHasDate.UseVisualStyleBackColor = true;
            chkHasDate.CheckedChanged += chkHasDate_CheckedChanged;
            //
            // FrmSmsConfig
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(255, 224, 192);
            Controls.Add(numMaxSendDelay);
            Controls.Add(chkSendOutputSms);
            Controls.Add(chkSendInputSms);
            Controls.Add(chkHasDate);
            Controls.Add(chkHasBaseInTitle);
            Controls.Add(cmbChooseTitle);
            Controls.Add(label5);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(label3);
            Controls.Add(lblTitleOutput);
            Controls.Add(lblTitleInput);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSmsConfig";
            toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            Load += FrmSmsConfig_Load;
            panel1.ResumeLayout(false);
            ((ISupportInitialize)numMaxSendDelay).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// اطلاعات تنظیم پیام کوتاه
        /// </summary>
        public struct SmsConfig
        {
            /// <summary>
            /// Entry message template with placeholders such as `[Name]`.
            /// </summary>
            public string TitleInput { get; set; }

            public string TitleOutput { get; set; }

            public bool IsActiveInput { get; set; }

            public bool IsActiveOutput { get; set; }

            /// <summary>
            /// Longest allowed send delay, in minutes.
            /// </summary>
            public int MaxSendDelayMin { get; set; }
        }
    }
}
