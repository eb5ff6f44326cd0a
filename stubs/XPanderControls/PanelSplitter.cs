// Replacement for XPanderControls' Splitter (credited in About): the splitter beside a CollapsiblePanel; it takes the
// transparent background the designer gives it.
using System.Windows.Forms;

namespace Splitters
{
    public class PanelSplitter : Splitter
    {
        public PanelSplitter()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
