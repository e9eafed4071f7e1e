using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// The version-change list (VersionInfo.ReadVersionHistory) in a browser control; under Mono,
    /// which has no browser engine here, the same page is shown as text.
    /// </summary>
    public partial class FrmVersionInfo : Form
    {
        public FrmVersionInfo()
        {
            InitializeComponent();
        }

        private void FrmVersionInfo_Load(object sender, EventArgs e)
        {
            string html = VersionInfo.ReadVersionHistory();
            try
            {
                // Mono's WebBrowser has no engine on these machines and stays blank.
                if (Type.GetType("Mono.Runtime") != null) throw new PlatformNotSupportedException("WebBrowser");
                var browser = new WebBrowser { Dock = DockStyle.Fill };
                contentPanel.Controls.Add(browser);
                browser.DocumentText = html;
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmVersionInfo -> " + ex.Message);
                contentPanel.Controls.Clear();
                // The page's style and script blocks are dropped with their tags: only its text shows.
                string text = Regex.Replace(html ?? string.Empty, @"<(style|script)\b.*?</\1\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                text = Regex.Replace(Regex.Replace(text, @"</(tr|p|h\d|div)>|<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase), "<[^>]+>", " ");
                contentPanel.Controls.Add(new TextBox
                {
                    Dock = DockStyle.Fill,
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Both,
                    Text = System.Net.WebUtility.HtmlDecode(text)
                });
            }
        }
    }
}
