// Stand-in for the maker's GridLineDataGridView control (BRIRARIA.Components): a DataGridView that
// also draws its row lines below the last row, coloured from the shared ColorTable, with the shared
// IsFilterRemoved flag its callers set and read.
using System.Drawing;
using System.Windows.Forms;

namespace BRIRARIA.Components
{
    public class GridLineDataGridView : DataGridView
    {
        /// <summary>Set by the callers when the user removes the grid's filter.</summary>
        public static bool IsFilterRemoved { get; set; }

        /// <summary>Colours of the current application scheme; null draws with the grid colour.</summary>
        public static ProfessionalColorTable ColorTable { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var rowHeight = RowTemplate.Height;
            if (rowHeight <= 0)
                return;
            var y = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
            for (var i = 0; i < Rows.Count; i++)
                y += Rows[i].Visible ? Rows[i].Height : 0;
            var color = ColorTable != null ? ColorTable.ToolStripBorder : GridColor;
            using (var pen = new Pen(color))
            {
                for (y += rowHeight; y < Height; y += rowHeight)
                    e.Graphics.DrawLine(pen, 0, y, Width, y);
            }
        }
    }
}
