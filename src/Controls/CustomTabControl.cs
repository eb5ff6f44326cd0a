/*
 * Tab control that paints its own tab headers. The selected tab is drawn on the window background
 * and the others on the control background, each with centred single-line text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
    public class CustomTabControl : TabControl
    {
        public CustomTabControl()
        {
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public virtual void CloseTab(int index)
        {
            // A negative index, such as a SelectedIndex of -1, does nothing; an index past the end
            // throws.
            if (index >= 0)
            {
                TabPage page = this.TabPages[index];
                // Selecting the tab control first moves focus off any control on the page that is
                // about to be removed and disposed.
                this.Select();
                this.TabPages.RemoveAt(index);
                page.Dispose();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle rect = this.GetTabRect(e.Index);
            e.Graphics.FillRectangle(e.Index == this.SelectedIndex ? SystemBrushes.Window : SystemBrushes.Control, rect);
            TextRenderer.DrawText(e.Graphics, this.TabPages[e.Index].Text, this.Font, rect, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            base.OnDrawItem(e);
        }
    }
}
