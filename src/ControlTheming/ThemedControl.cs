/*
 * Supplies a color table that keeps the Amber theme's colors but replaces a fixed set of role
 * entries with its own gray, white and blue values. Its constructors pass straight to the base
 * class. Its InitColors override lets the base fill the dictionary before overwriting chosen
 * roles, so any role not set here keeps its Amber color.
 */
namespace ControlTheming {
	public class ThemedControl : Themes.Amber.AmberColorTable {
		public ThemedControl() {
		}

		/// <summary>
		/// Passes the theme context to the base color table unchanged; this class adds no state of
		/// its own.
		/// </summary>
		public ThemedControl(ThemeContext e)
			: base(e) {
		}

		protected override void InitColors(System.Collections.Generic.Dictionary<ColorTableBase.ColorRole, System.Drawing.Color> rgbTable) {
			// The base call must run first: it fills the dictionary, and the indexer assignments
			// below then replace its entries for the same roles.
			base.InitColors(rgbTable);
			// FromArgb with three arguments gives an opaque color (alpha 255).
			rgbTable[ColorTableBase.ColorRole.ItemBorder] = System.Drawing.Color.FromArgb(111, 112, 116);
			rgbTable[ColorTableBase.ColorRole.SeparatorLight] = System.Drawing.Color.White;
			rgbTable[ColorTableBase.ColorRole.DarkGradientBegin] = System.Drawing.Color.FromArgb(75, 79, 85);
			rgbTable[ColorTableBase.ColorRole.DarkGradientEnd] = System.Drawing.Color.FromArgb(101, 104, 112);
			rgbTable[ColorTableBase.ColorRole.MenuBackground] = System.Drawing.Color.FromArgb(248, 248, 248);
			rgbTable[ColorTableBase.ColorRole.MenuBorder] = System.Drawing.Color.FromArgb(199, 203, 209);
			rgbTable[ColorTableBase.ColorRole.SeparatorDark] = System.Drawing.Color.FromArgb(218, 219, 231);
			// Begin and end share one value, so this gradient shows as a flat fill.
			rgbTable[ColorTableBase.ColorRole.ToolStripGradientBegin] = System.Drawing.Color.FromArgb(240, 241, 242);
			rgbTable[ColorTableBase.ColorRole.ToolStripGradientEnd] = System.Drawing.Color.FromArgb(240, 241, 242);
			rgbTable[ColorTableBase.ColorRole.MenuText] = System.Drawing.Color.FromArgb(21, 66, 139);
			rgbTable[ColorTableBase.ColorRole.ItemText] = System.Drawing.Color.FromArgb(21, 66, 139);
			// Transparent has alpha 0, so whatever lies underneath shows through the image margin.
			rgbTable[ColorTableBase.ColorRole.ImageMarginBackground] = System.Drawing.Color.Transparent;
			// Uses the same two colors as the dark gradient roles.
			rgbTable[ColorTableBase.ColorRole.StatusStripGradientBegin] = System.Drawing.Color.FromArgb(75, 79, 85);
			rgbTable[ColorTableBase.ColorRole.StatusStripGradientEnd] = System.Drawing.Color.FromArgb(101, 104, 112);
			rgbTable[ColorTableBase.ColorRole.StatusStripBorder] = System.Drawing.Color.FromArgb(76, 83, 92);
			rgbTable[ColorTableBase.ColorRole.ContentPanelGradientBegin] = System.Drawing.Color.FromArgb(235, 238, 250);
			rgbTable[ColorTableBase.ColorRole.ContentPanelGradientEnd] = System.Drawing.Color.FromArgb(212, 216, 226);
			rgbTable[ColorTableBase.ColorRole.ToolStripBorder] = System.Drawing.Color.FromArgb(197, 199, 209);
			rgbTable[ColorTableBase.ColorRole.OverflowGradient] = System.Drawing.Color.FromArgb(213, 219, 231);
			rgbTable[ColorTableBase.ColorRole.DropDownBackground] = System.Drawing.Color.FromArgb(253, 253, 254);
		}
	}
}
