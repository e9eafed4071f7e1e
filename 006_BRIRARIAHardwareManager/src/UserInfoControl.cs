using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BRIRARIA.HardwareManager.Properties;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// One thumbnail of the service form's record view: the person's picture, the record's own
    /// picture in a corner, and a caption. Caption is an RTF fragment (\cf, \b and \rtlch codes
    /// between the parts); it is shown as plain text, because Mono's RichTextBox scrambles
    /// right-to-left text split into formatted runs. The newest thumbnail is marked with Active;
    /// a double click raises OnDbClick.
    /// </summary>
    public partial class UserInfoControl : UserControl
    {
        private static readonly Regex RtfCodes = new Regex(@"\\[a-z]+-?\d* ?");
        private string _caption = string.Empty;
        private DateTime? _endJobDate;

        public UserInfoControl()
        {
            InitializeComponent();
            userPic.DoubleClick += ChildDoubleClick;
            subPic.DoubleClick += ChildDoubleClick;
            caption.DoubleClick += ChildDoubleClick;
            lblEndJobDate.DoubleClick += ChildDoubleClick;
        }

        public event EventHandler OnDbClick;

        public int HardwareId { get; set; }

        public string HardwareName { get; set; }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value ?? string.Empty;
                caption.Text = RtfCodes.Replace(_caption, string.Empty).Trim();
            }
        }

        public Image Image
        {
            get { return userPic.Image; }
            set { userPic.Image = value; }
        }

        public Image SubImage
        {
            get { return subPic.Image; }
            set
            {
                subPic.Image = value;
                subPic.Visible = value != null;
            }
        }

        /// <summary>
        /// The person's job end date; it is shown under the picture, in red once it has passed.
        /// </summary>
        public DateTime EndJobDate
        {
            get { return _endJobDate ?? DateTime.MaxValue; }
            set
            {
                _endJobDate = value;
                var fontSize = Settings.Default.DMUserEndJobDateFontSize > 0 ? Settings.Default.DMUserEndJobDateFontSize : 12;
                lblEndJobDate.Font = new Font(lblEndJobDate.Font.FontFamily, fontSize, FontStyle.Bold);
                lblEndJobDate.ForeColor = value.Date < DateTime.Today ? Color.Red : Color.DarkGreen;
                lblEndJobDate.Text = "Job end date: " + AppUtils.FormatDateTime(value, false, false);
                lblEndJobDate.Visible = true;
            }
        }

        public void Active()
        {
            BackColor = Color.Gold;
        }

        public void Deactive()
        {
            BackColor = SystemColors.Control;
        }

        public void Repaint()
        {
            Invalidate(true);
            Update();
        }

        private void ChildDoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            OnDbClick?.Invoke(this, e);
        }
    }
}
