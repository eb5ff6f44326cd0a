/*
 * Turns the amber palette into a grey one for docking splitters, the content panel, the main menu
 * and the command bar. It inherits the amber selection, drop-down and outer-border colors and the
 * Office2007 panel style. InitColors runs the amber override, which itself runs the base, so the
 * table is filled in three passes and each later pass wins for a shared role. No role assigned
 * here is one the amber table sets, so all twelve amber entries survive unchanged.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using oqqJ36lBBX2XAINadY2;
using AxYVSXl0FbmNaNPL3wQ;

namespace Themes.Graphite
{
    public class GraphiteColorTable : Themes.Amber.AmberColorTable
    {
        public GraphiteColorTable() : base() { }
        public GraphiteColorTable(XeTt1M2zfqYDrVCxFtD.ThemeContext e) : base(e) { }
        protected override void InitColors(Dictionary<ColorRole, Color> rgbTable)
        {
            // Without this call neither the amber entries nor the base defaults would be applied
            // to this palette.
            base.InitColors(rgbTable);

            rgbTable[ColorRole.Border] = Color.FromArgb(76, 83, 92);

            rgbTable[ColorRole.SeparatorLight] = Color.White;

            rgbTable[ColorRole.DockSplitterHorizontalEnd] = Color.FromArgb(0, 0, 0);
            rgbTable[ColorRole.DockSplitterHorizontalBegin] = Color.FromArgb(101, 104, 112);
            rgbTable[ColorRole.DockSplitterVerticalBackground] = Color.FromArgb(240, 241, 242);
            rgbTable[ColorRole.DockSplitterHorizontalBackground] = Color.FromArgb(189, 193, 200);
            rgbTable[ColorRole.ContentPanelGradientEnd] = Color.FromArgb(216, 219, 223);
            rgbTable[ColorRole.MainMenuBackground] = Color.FromArgb(240, 241, 242);
            rgbTable[ColorRole.MainMenuBorder] = Color.FromArgb(240, 241, 242);
            rgbTable[ColorRole.MainMenuSeparator] = Color.FromArgb(0, 0, 0);
            rgbTable[ColorRole.MainMenuSeparatorTextColor] = Color.FromArgb(0, 0, 0);

            // Color.Transparent has alpha 0, unlike the FromArgb(r, g, b) colors, which are opaque
            // with alpha 255.
            rgbTable[ColorRole.CommandBarMenuBackground] = Color.Transparent;
            rgbTable[ColorRole.CommandBarGradientBegin] = Color.FromArgb(255, 255, 255);
            rgbTable[ColorRole.CommandBarGradientEnd] = Color.FromArgb(101, 104, 112);
            rgbTable[ColorRole.CommandBarGradientMiddle] = Color.FromArgb(55, 60, 67);
            rgbTable[ColorRole.SeparatorDark] = Color.FromArgb(248, 248, 249);
            rgbTable[ColorRole.CommandBarHover] = Color.FromArgb(219, 222, 226);
            rgbTable[ColorRole.CommandBarHoverGradientBegin] = Color.FromArgb(200, 204, 209);

            rgbTable[ColorRole.CommandBarHoverBorder] = Color.FromArgb(212, 215, 219);
            rgbTable[ColorRole.CommandBarHoverGradientEnd] = Color.FromArgb(253, 253, 254);
        }
    }
}
