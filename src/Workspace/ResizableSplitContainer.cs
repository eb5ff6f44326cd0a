/*
 * A SplitContainer that collapses one chosen panel to its minimum size on a double-click and puts
 * the splitter back where it was on the next double-click. The double-click only sets a flag; the
 * move happens on the following mouse-up. restoreDistance holds the saved position, and -1 means
 * no panel is collapsed.
 */
namespace Workspace
{
    using System.Windows.Forms;

    public class ResizableSplitContainer : SplitContainer
    {
        public enum CollapseTarget
        {
            None,
            Panel1,
            Panel2
        }

        private CollapseTarget collapsePanel = CollapseTarget.Panel2;
        private int restoreDistance = -1;
        private bool collapseOnMouseUp;

        public CollapseTarget CollapsePanel
        {
            get { return this.collapsePanel; }
            set { this.collapsePanel = value; }
        }

        public int Panel1MinimumExtent
        {
            get { return this.Panel1MinSize; }
            set { this.Panel1MinSize = value; }
        }

        public int Panel2MinimumExtent
        {
            get { return this.Panel2MinSize; }
            set { this.Panel2MinSize = value; }
        }

        public int GripSize
        {
            get { return this.SplitterWidth; }
            set { this.SplitterWidth = value; }
        }

        protected override void OnDoubleClick(System.EventArgs e)
        {
            base.OnDoubleClick(e);
            // With CollapseTarget.None the flag stays false, so double-clicks do nothing.
            this.collapseOnMouseUp = this.collapsePanel != CollapseTarget.None;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!this.collapseOnMouseUp)
            {
                return;
            }
            this.collapseOnMouseUp = false;
            if (this.restoreDistance >= 0)
            {
                this.SplitterDistance = this.restoreDistance;
                this.restoreDistance = -1;
            }
            else
            {
                this.restoreDistance = this.SplitterDistance;
                int extent = (this.Orientation == Orientation.Horizontal) ? this.Height : this.Width;
                // Panel1 shrinks to Panel1MinSize; otherwise Panel2 shrinks. Example: a split 400
                // pixels wide in Width with a 4-pixel splitter and Panel2MinSize 25 puts the
                // splitter at 400 - 4 - 25 = 371.
                this.SplitterDistance = (this.collapsePanel == CollapseTarget.Panel1) ? this.Panel1MinSize : extent - this.SplitterWidth - this.Panel2MinSize;
            }
        }
    }
}
