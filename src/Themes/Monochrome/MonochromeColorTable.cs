/*
 * Overrides the blue palette with greys, black and white for docking splitters, the content panel,
 * the main menu and the command bar. It keeps the blue selection, drop-down and outer-border
 * entries and the Office2007 panel style it inherits. The base chain runs first, ColorTableBase
 * and then BlueColorTable, so the assignments here win for their roles. None of the roles set here
 * are ones the blue table sets.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using oqqJ36lBBX2XAINadY2;
using AxYVSXl0FbmNaNPL3wQ;

namespace Themes.Monochrome
{
    public class MonochromeColorTable : Themes.Blue.BlueColorTable
    {
        public MonochromeColorTable() : base() { }

        public MonochromeColorTable(XeTt1M2zfqYDrVCxFtD.ThemeContext e) : base(e) { }

        protected override void InitColors(Dictionary<ColorRole, Color> rgbTable)
        {
            // Must stay first. If it came after the assignments below, the base chain could
            // overwrite them for any role it also fills.
            base.InitColors(rgbTable);

            rgbTable[ColorRole.Border] = Color.FromArgb(0, 0, 0);
            rgbTable[ColorRole.DockSplitterHorizontalEnd] = Color.FromArgb(255, 255, 255);
            rgbTable[ColorRole.DockSplitterHorizontalBegin] = Color.FromArgb(255, 255, 255);
            rgbTable[ColorRole.DockSplitterVerticalBackground] = Color.FromArgb(122, 122, 122);
            rgbTable[ColorRole.DockSplitterHorizontalBackground] = Color.FromArgb(0, 0, 0);
            rgbTable[ColorRole.ContentPanelGradientEnd] = Color.FromArgb(80, 80, 80);

            rgbTable[ColorRole.MainMenuBackground] = Color.FromArgb(240, 241, 242);
            rgbTable[ColorRole.MainMenuBorder] = Color.FromArgb(240, 241, 242);
            rgbTable[ColorRole.MainMenuSeparator] = Color.FromArgb(255, 255, 255);
            rgbTable[ColorRole.MainMenuSeparatorTextColor] = Color.FromArgb(0, 0, 0);
            rgbTable[ColorRole.SeparatorLight] = Color.FromArgb(185, 185, 185);

            // 未选中时
            rgbTable[ColorRole.CommandBarMenuBackground] = Color.FromArgb(240, 241, 242);
            // Begin, end and middle are all white, so a gradient through these three stops shows a
            // single flat color.
            rgbTable[ColorRole.CommandBarGradientBegin] = Color.FromArgb(255, 255, 255);
            rgbTable[ColorRole.CommandBarGradientEnd] = Color.FromArgb(255, 255, 255);
            rgbTable[ColorRole.CommandBarGradientMiddle] = Color.FromArgb(255, 255, 255);
            rgbTable[ColorRole.SeparatorDark] = Color.FromArgb(155, 155, 155); // 分隔符

            // 鼠标滑过时
            rgbTable[ColorRole.CommandBarHover] = Color.FromArgb(47, 47, 47);
            // Hover starts at black and ends at (155, 155, 155), a dark fill against the white
            // resting gradient above.
            rgbTable[ColorRole.CommandBarHoverGradientBegin] = Color.FromArgb(0, 0, 0);
            rgbTable[ColorRole.CommandBarHoverBorder] = Color.FromArgb(90, 90, 90);
            rgbTable[ColorRole.CommandBarHoverGradientEnd] = Color.FromArgb(155, 155, 155);
        }
    }
}
