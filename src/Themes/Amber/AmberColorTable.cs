/*
 * Gives menus and command bars a warm orange palette on top of the defaults ColorTableBase
 * supplies, and reports the Office2007 panel style. InitColors lets the base fill the table first,
 * then replaces twelve roles. GraphiteColorTable and SkyBlueColorTable derive from this class and
 * keep these entries unless they assign the same role.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using oqqJ36lBBX2XAINadY2;
using AxYVSXl0FbmNaNPL3wQ;

namespace Themes.Amber
{
    public class AmberColorTable : ColorTableBase
    {
        public override PanelDrawStyle PanelStyle { get => PanelDrawStyle.Office2007; }

        public AmberColorTable() : base() { }
        public AmberColorTable(XeTt1M2zfqYDrVCxFtD.ThemeContext e) : base(e) { }

        protected override void InitColors(Dictionary<ColorRole, Color> rgbTable)
        {
            // Call the base first. Assigning through the indexer replaces an existing key, so
            // these values win, while roles not named here keep the base defaults.
            base.InitColors(rgbTable);
            rgbTable[ColorRole.MainMenuActiveBackground] = Color.FromArgb(255, 255, 220); //菜单激活
            rgbTable[ColorRole.MainMenuStatusBorder] = Color.FromArgb(247, 193, 94);  //菜单图标外框
            rgbTable[ColorRole.ToolStripDropDownBackground] = Color.FromArgb(255, 217, 170);  //展开的背景
            rgbTable[ColorRole.ToolStripContentPanelGradientEnd] = Color.FromArgb(254, 225, 122);  //右键菜单
            rgbTable[ColorRole.ToolStripBorder] = Color.FromArgb(255, 171, 63);  //菜单边框
            rgbTable[ColorRole.CommandBarSelectedBorder] = Color.FromArgb(255, 189, 105);  //按钮边框
            rgbTable[ColorRole.CommandBarSelectedGradientBegin] = Color.FromArgb(254, 211, 100); //按钮被选中
            rgbTable[ColorRole.OuterBorder] = Color.FromArgb(251, 140, 60);  //最外边框
            rgbTable[ColorRole.CommandBarSelected] = Color.FromArgb(255, 252, 222);  //按钮背景
            rgbTable[ColorRole.CommandBarSelectedGradientEnd] = Color.FromArgb(255, 230, 158);
            rgbTable[ColorRole.MainMenuStatusBorderGradientEnd] = Color.FromArgb(255, 215, 103);  //菜单图标外框
            rgbTable[ColorRole.CommandBarDropDownArrow] = Color.Black; //菜单箭头
        }
    }
}
