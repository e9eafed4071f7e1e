// Stand-in for the maker's Office 2007 tool-strip renderer and its colour tables
// (BRIRARIA.Components): a ToolStripProfessionalRenderer drawing with a blue or a black scheme.
using System.Drawing;
using System.Windows.Forms;

namespace BRIRARIA.Components
{
    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
        public Office2007Renderer(ProfessionalColorTable colorTable) : base(colorTable)
        {
            RoundedEdges = true;
        }
    }

    public class Office2007BlueColorTable : ProfessionalColorTable
    {
        public override Color ToolStripGradientBegin => Color.FromArgb(227, 239, 255);
        public override Color ToolStripGradientMiddle => Color.FromArgb(218, 234, 255);
        public override Color ToolStripGradientEnd => Color.FromArgb(177, 211, 255);
        public override Color ToolStripBorder => Color.FromArgb(111, 157, 217);
        public override Color MenuStripGradientBegin => Color.FromArgb(191, 219, 255);
        public override Color MenuStripGradientEnd => Color.FromArgb(191, 219, 255);
        public override Color MenuItemSelected => Color.FromArgb(255, 231, 162);
        public override Color MenuItemBorder => Color.FromArgb(255, 189, 105);
        public override Color MenuBorder => Color.FromArgb(101, 147, 207);
        public override Color ImageMarginGradientBegin => Color.FromArgb(233, 238, 238);
        public override Color ImageMarginGradientEnd => Color.FromArgb(233, 238, 238);
        public override Color StatusStripGradientBegin => Color.FromArgb(227, 239, 255);
        public override Color StatusStripGradientEnd => Color.FromArgb(173, 209, 255);
    }

    public class Office2007BlackColorTable : ProfessionalColorTable
    {
        public override Color ToolStripGradientBegin => Color.FromArgb(83, 83, 83);
        public override Color ToolStripGradientMiddle => Color.FromArgb(65, 65, 65);
        public override Color ToolStripGradientEnd => Color.FromArgb(47, 47, 47);
        public override Color ToolStripBorder => Color.FromArgb(76, 83, 92);
        public override Color MenuStripGradientBegin => Color.FromArgb(83, 83, 83);
        public override Color MenuStripGradientEnd => Color.FromArgb(83, 83, 83);
        public override Color MenuItemSelected => Color.FromArgb(255, 231, 162);
        public override Color MenuItemBorder => Color.FromArgb(255, 189, 105);
        public override Color MenuBorder => Color.FromArgb(145, 153, 164);
        public override Color ImageMarginGradientBegin => Color.FromArgb(239, 239, 239);
        public override Color ImageMarginGradientEnd => Color.FromArgb(239, 239, 239);
        public override Color StatusStripGradientBegin => Color.FromArgb(83, 83, 83);
        public override Color StatusStripGradientEnd => Color.FromArgb(47, 47, 47);
    }
}
