// Stand-in for the outside NotificationWindow library: PopupNotifier shows a small borderless window
// with an image, a title and a text in the lower right corner of the screen, which closes itself after
// a delay or when its close button is clicked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NotificationWindow
{
    public class PopupNotifier : Component
    {
        public string TitleText { get; set; }
        public string ContentText { get; set; }
        public Image Image { get; set; }
        public Size ImageSize { get; set; } = new Size(32, 32);
        public bool RightToLeftEffect { get; set; }
        public Font ContentFont { get; set; } = SystemFonts.DefaultFont;
        public Font TitleFont { get; set; } = SystemFonts.CaptionFont;
        public Color TitleColor { get; set; } = Color.Gray;
        public Color ContentColor { get; set; } = Color.Black;
        public Color BodyColor { get; set; } = SystemColors.Control;
        public Color BorderColor { get; set; } = Color.Gray;
        public Padding ContentPadding { get; set; } = new Padding(0);
        public bool ShowCloseButton { get; set; } = true;
        public Size Size { get; set; } = new Size(400, 100);
        public int Delay { get; set; } = 4000;

        /// <summary>
        /// Unlike the library, which by default animates the window in and out, this stub shows the
        /// window and closes it at once.
        /// </summary>
        public void Popup()
        {
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = Size,
                BackColor = BodyColor,
                RightToLeft = RightToLeftEffect ? RightToLeft.Yes : RightToLeft.No
            };
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Right - Size.Width - 10, area.Bottom - Size.Height - 10);
            form.Paint += (s, e) =>
            {
                Graphics g = e.Graphics;
                using (var p = new Pen(BorderColor)) g.DrawRectangle(p, 0, 0, form.Width - 1, form.Height - 1);
                if (Image != null) g.DrawImage(Image, new Rectangle(0, 0, ImageSize.Width, Math.Min(ImageSize.Height, form.Height)));
                int left = Math.Max(ContentPadding.Left, Image != null ? ImageSize.Width + 4 : 4);
                TextRenderer.DrawText(g, TitleText ?? "", TitleFont, new Rectangle(left, 4, form.Width - left - 20, 20), TitleColor, TextFormatFlags.Left);
                TextRenderer.DrawText(g, ContentText ?? "", ContentFont,
                    new Rectangle(left, ContentPadding.Top + 4, form.Width - left - ContentPadding.Right, form.Height - ContentPadding.Top - ContentPadding.Bottom - 4),
                    ContentColor, TextFormatFlags.Left | TextFormatFlags.WordBreak);
                if (ShowCloseButton) TextRenderer.DrawText(g, "x", TitleFont, new Rectangle(form.Width - 18, 2, 16, 16), TitleColor);
            };
            form.MouseClick += (s, e) =>
            {
                if (ShowCloseButton && e.X > form.Width - 20 && e.Y < 20) form.Close();
            };
            // This timer closes the window after Delay even while the pointer is over it, whereas
            // the library keeps a hovered popup open.
            var timer = new Timer { Interval = Delay };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                form.Close();
            };
            form.FormClosed += (s, e) => form.Dispose();
            form.Show();
            timer.Start();
        }
    }
}
