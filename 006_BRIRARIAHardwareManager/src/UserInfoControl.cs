using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BRIRARIA.HardwareManager.Properties;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// One thumbnail of the service form's record view: the person's picture, the record's own
    /// picture in a corner, and a caption. Caption is an RTF fragment whose \cf codes pick from
    /// the colour table below (\cf2 blue for the extra data, \cf3 green for entry, \cf4 red for
    /// exit). The newest thumbnail is marked with Active; a double click raises OnDbClick.
    /// </summary>
    public partial class UserInfoControl : UserControl
    {
        private const string RtfColorTable = @"{\colortbl ;\red0\green0\blue0;\red0\green0\blue192;\red0\green128\blue0;\red192\green0\blue0;}";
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
                var rtl = RightToLeft == RightToLeft.Yes ? @"\rtlpar" : string.Empty;
                caption.Rtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Tahoma;}}" + RtfColorTable + @"\pard" + rtl + @"\f0\fs18 " + EscapeRtf(_caption) + "}";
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

        /// <summary>
        /// Keeps the caption's own RTF codes and writes every other character as plain RTF text:
        /// characters beyond ASCII become \uN? escapes.
        /// </summary>
        private static string EscapeRtf(string text)
        {
            var sb = new StringBuilder(text.Length);
            foreach (var ch in text)
            {
                if (ch > 127)
                    sb.Append(@"\u").Append((int)(short)ch).Append('?');
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }
    }
}
