/*
 * Recolors the amber palette with light and dark blues for docking splitters, the content panel,
 * the main menu and the command bar. It keeps the inherited amber selection, drop-down arrow and
 * outer-border colors and the Office2007 panel style. It assigns the same roles as
 * GraphiteColorTable, so the two differ only in values. The amber override and its base run first,
 * so each assignment here wins for its role.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using oqqJ36lBBX2XAINadY2;
using AxYVSXl0FbmNaNPL3wQ;

namespace Themes.SkyBlue
{
    public class SkyBlueColorTable : Themes.Amber.AmberColorTable
    {
        public SkyBlueColorTable() : base() { }
        public SkyBlueColorTable(XeTt1M2zfqYDrVCxFtD.ThemeContext e) : base(e) { }

        protected override void InitColors(Dictionary<ColorRole, Color> rgbTable)
        {
            // Removing this call would drop both the amber entries and the base defaults from this
            // palette.
            base.InitColors(rgbTable);

            rgbTable[ColorRole.Border] = Color.FromArgb(101, 147, 207);

            rgbTable[ColorRole.SeparatorLight] = Color.White;

            rgbTable[ColorRole.DockSplitterHorizontalEnd] = Color.Black;
            rgbTable[ColorRole.DockSplitterHorizontalBegin] = Color.FromArgb(21, 66, 139);
            rgbTable[ColorRole.DockSplitterVerticalBackground] = Color.FromArgb(227, 239, 255);
            rgbTable[ColorRole.DockSplitterHorizontalBackground] = Color.FromArgb(173, 209, 255);
            rgbTable[ColorRole.ContentPanelGradientEnd] = Color.FromArgb(199, 224, 255);
            rgbTable[ColorRole.MainMenuBackground] = Color.FromArgb(227, 239, 255);
            rgbTable[ColorRole.MainMenuBorder] = Color.FromArgb(227, 239, 255);
            rgbTable[ColorRole.MainMenuSeparator] = Color.FromArgb(22, 65, 139);
            rgbTable[ColorRole.MainMenuSeparatorTextColor] = Color.FromArgb(21, 66, 139);

            // Alpha 0, as in the graphite table, rather than an opaque color.
            rgbTable[ColorRole.CommandBarMenuBackground] = Color.Transparent;
            rgbTable[ColorRole.CommandBarGradientBegin] = Color.Black;
            // End and middle share (21, 66, 139), the same blue used for the horizontal splitter
            // start and the separator text.
            rgbTable[ColorRole.CommandBarGradientEnd] = Color.FromArgb(21, 66, 139);
            rgbTable[ColorRole.CommandBarGradientMiddle] = Color.FromArgb(21, 66, 139);
            rgbTable[ColorRole.SeparatorDark] = Color.FromArgb(227, 239, 255);
            rgbTable[ColorRole.CommandBarHover] = Color.FromArgb(199, 224, 255);
            rgbTable[ColorRole.CommandBarHoverGradientBegin] = Color.FromArgb(173, 209, 255);

            rgbTable[ColorRole.CommandBarHoverBorder] = Color.FromArgb(214, 232, 255);
            rgbTable[ColorRole.CommandBarHoverGradientEnd] = Color.FromArgb(253, 253, 254);
        }

    }
}
