// Stand-in for the maker's GlassButton control (BRIRARIA.Components): a plain Button, since the
// callers use only the Button API.
using System.Windows.Forms;

namespace BRIRARIA.Components
{
    public class GlassButton : Button
    {
    }
}
