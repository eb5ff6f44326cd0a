/*
 * Gives menus and command bars a blue palette over ColorTableBase's defaults and reports the
 * Office2007 panel style. The override fills the base table first, then replaces the same twelve
 * roles the amber table sets. MonochromeColorTable and NavyColorTable build on this class.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using oqqJ36lBBX2XAINadY2;
using AxYVSXl0FbmNaNPL3wQ;
namespace Themes.Blue
{
    public class BlueColorTable : ColorTableBase
    {
        public override PanelDrawStyle PanelStyle
        {
            get => PanelDrawStyle.Office2007;
        }
        public BlueColorTable()
        : base()
        {
        }
        public BlueColorTable(XeTt1M2zfqYDrVCxFtD.ThemeContext e) : base(e)
        {
        }
        protected override void InitColors(Dictionary<ColorRole, Color> rgbTable)
        {
            // Runs first so that the assignments below overwrite any base entries for the same
            // roles.
            base.InitColors(rgbTable);
            rgbTable[ColorRole.MainMenuActiveBackground] = Color.FromArgb(156, 163, 254); //菜单激活
            rgbTable[ColorRole.MainMenuStatusBorder] = Color.FromArgb(90, 98, 254);  //菜单图标外框
            rgbTable[ColorRole.ToolStripDropDownBackground] = Color.FromArgb(136, 144, 254);  //展开的背景
            rgbTable[ColorRole.ToolStripContentPanelGradientEnd] = Color.FromArgb(111, 145, 255);  //右键菜单
            rgbTable[ColorRole.ToolStripBorder] = Color.FromArgb(42, 52, 254);  //菜单边框
            rgbTable[ColorRole.CommandBarSelectedBorder] = Color.FromArgb(106, 109, 228);  //按钮边框
            rgbTable[ColorRole.CommandBarSelectedGradientBegin] = Color.FromArgb(88, 111, 226); //按钮被选中
            rgbTable[ColorRole.OuterBorder] = Color.FromArgb(39, 39, 217);  //最外边框
            rgbTable[ColorRole.CommandBarSelected] = Color.FromArgb(156, 163, 254);  //按钮背景
            rgbTable[ColorRole.CommandBarSelectedGradientEnd] = Color.FromArgb(139, 164, 255);
            // Same value as MainMenuStatusBorder above, so both ends of that border pair are (90,
            // 98, 254).
            rgbTable[ColorRole.MainMenuStatusBorderGradientEnd] = Color.FromArgb(90, 98, 254);  //菜单图标外框
            // White here, unlike the black arrow of the amber table.
            rgbTable[ColorRole.CommandBarDropDownArrow] = Color.White; //菜单箭头
        }
    }
}
