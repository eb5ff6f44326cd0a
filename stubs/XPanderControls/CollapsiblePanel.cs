// Replacement for XPanderControls' Panel (credited in About): a panel with a caption bar (icon, text, expand icon).
// Clicking the expand icon, or setting Expand, collapses the panel to its caption and hides its content.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Panels
{
    /// <summary>
    /// Every color here starts as Color.Empty, and the stub paints only from these values. The real
    /// panel takes its colors from its color scheme unless custom colors are chosen.
    /// </summary>
    public class PanelColors
    {
        public Color BorderColor { get; set; }
        public Color CaptionCloseIcon { get; set; }
        public Color CaptionExpandIcon { get; set; }
        public Color CaptionGradientBegin { get; set; }
        public Color CaptionGradientMiddle { get; set; }
        public Color CaptionGradientEnd { get; set; }
        public Color CaptionSelectedGradientBegin { get; set; }
        public Color CaptionSelectedGradientEnd { get; set; }
        public Color CaptionText { get; set; }
        public Color CollapsedCaptionText { get; set; }
        public Color ContentGradientBegin { get; set; }
        public Color ContentGradientEnd { get; set; }
        public Color InnerBorderColor { get; set; }
    }

    public class CollapsiblePanel : Panel
    {
        private bool expand = true;
        private int captionHeight = 25;
        private Size expandedSize;
        private bool captionHot;
        private ToolTip toolTip = new ToolTip();

        public CollapsiblePanel()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.CustomColors = new PanelColors();
            this.CaptionFont = new Font(SystemFonts.CaptionFont, FontStyle.Bold);
            this.CaptionHeight = 25;
        }

        public PanelColors CustomColors { get; private set; }

        public Font CaptionFont { get; set; }

        public Image HeadIcon { get; set; }

        public bool ShowExpandIcon { get; set; }

        public Splitter AssociatedSplitter { get; set; }

        /// <summary>
        /// This tip and CaptionCloseIcon are stored but never used, since this stub draws no close
        /// icon. The real panel shows this tip over its close button.
        /// </summary>
        public string ToolTipTextCloseIcon { get; set; }

        public string ToolTipTextExpandIconPanelCollapsed { get; set; }

        public string ToolTipTextExpandIconPanelExpanded { get; set; }

        public int CaptionHeight
        {
            get { return this.captionHeight; }
            set
            {
                this.captionHeight = value;
                this.Padding = new Padding(1, value + 1, 1, 1);
                this.Invalidate();
            }
        }

        public bool Expand
        {
            get { return this.expand; }
            set
            {
                if (this.expand == value)
                {
                    return;
                }
                this.expand = value;
                if (!value)
                {
                    this.expandedSize = this.Size;
                }
                foreach (Control control in this.Controls)
                {
                    control.Visible = value;
                }
                if (this.IsSideways())
                {
                    this.Width = value ? this.expandedSize.Width : this.captionHeight;
                }
                else
                {
                    this.Height = value ? this.expandedSize.Height : this.captionHeight;
                }
                if (this.AssociatedSplitter != null)
                {
                    this.AssociatedSplitter.Enabled = value;
                }
                this.Invalidate();
            }
        }

        private bool IsSideways()
        {
            return (this.Dock == DockStyle.Left) || (this.Dock == DockStyle.Right);
        }

        private Rectangle GetCaptionRectangle()
        {
            if (!this.expand && this.IsSideways())
            {
                return this.ClientRectangle;
            }
            return new Rectangle(0, 0, this.Width, this.captionHeight);
        }

        private Rectangle GetExpandIconRectangle()
        {
            if (!this.ShowExpandIcon)
            {
                return Rectangle.Empty;
            }
            int size = Math.Min(16, this.captionHeight - 4);
            return new Rectangle(this.Width - size - 4, (this.captionHeight - size) / 2, size, size);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle client = this.ClientRectangle;
            if ((client.Width <= 0) || (client.Height <= 0))
            {
                return;
            }
            Rectangle caption = this.GetCaptionRectangle();
            if (this.expand && (client.Height > this.captionHeight))
            {
                Rectangle content = new Rectangle(0, this.captionHeight, client.Width, client.Height - this.captionHeight);
                using (LinearGradientBrush brush = new LinearGradientBrush(content, this.CustomColors.ContentGradientBegin, this.CustomColors.ContentGradientEnd, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, content);
                }
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(caption, this.CustomColors.CaptionGradientBegin, this.CustomColors.CaptionGradientEnd, this.IsSideways() && !this.expand ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
            {
                ColorBlend blend = new ColorBlend();
                blend.Colors = this.captionHot
                    ? new Color[] { this.CustomColors.CaptionSelectedGradientBegin, this.CustomColors.CaptionSelectedGradientEnd, this.CustomColors.CaptionSelectedGradientEnd }
                    : new Color[] { this.CustomColors.CaptionGradientBegin, this.CustomColors.CaptionGradientMiddle, this.CustomColors.CaptionGradientEnd };
                blend.Positions = new float[] { 0f, 0.5f, 1f };
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, caption);
            }
            Color textColor = this.expand ? this.CustomColors.CaptionText : this.CustomColors.CollapsedCaptionText;
            if (!this.expand && this.IsSideways())
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(client.Width - ((client.Width - this.CaptionFont.Height) / 2), this.captionHeight);
                g.RotateTransform(90f);
                using (Brush brush = new SolidBrush(textColor))
                {
                    g.DrawString(this.Text, this.CaptionFont, brush, 0f, 0f);
                }
                g.Restore(state);
            }
            else
            {
                int left = 4;
                if (this.HeadIcon != null)
                {
                    int size = Math.Min(16, this.captionHeight - 4);
                    g.DrawImage(this.HeadIcon, new Rectangle(left, (this.captionHeight - size) / 2, size, size));
                    left += size + 4;
                }
                Rectangle textRect = new Rectangle(left, 0, Math.Max(0, client.Width - left - 24), this.captionHeight);
                TextRenderer.DrawText(g, this.Text, this.CaptionFont, textRect, textColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
            Rectangle icon = this.GetExpandIconRectangle();
            if (!icon.IsEmpty)
            {
                this.DrawExpandIcon(g, icon);
            }
            using (Pen pen = new Pen(this.CustomColors.InnerBorderColor))
            {
                g.DrawRectangle(pen, 1, 1, client.Width - 3, client.Height - 3);
            }
            using (Pen pen = new Pen(this.CustomColors.BorderColor))
            {
                g.DrawRectangle(pen, 0, 0, client.Width - 1, client.Height - 1);
                g.DrawLine(pen, 0, this.captionHeight, client.Width - 1, this.captionHeight);
            }
        }

        // A chevron pointing the way the panel will move when the icon is clicked.
        private void DrawExpandIcon(Graphics g, Rectangle icon)
        {
            int cx = icon.Left + (icon.Width / 2);
            int cy = icon.Top + (icon.Height / 2);
            int r = icon.Width / 4;
            bool leftOrUp = ((this.Dock == DockStyle.Left) || (this.Dock == DockStyle.Top)) == this.expand;
            Point[] points;
            if (this.IsSideways())
            {
                int dx = leftOrUp ? r : -r;
                points = new Point[] { new Point(cx + dx, cy - (2 * r)), new Point(cx - dx, cy), new Point(cx + dx, cy + (2 * r)) };
            }
            else
            {
                int dy = leftOrUp ? r : -r;
                points = new Point[] { new Point(cx - (2 * r), cy + dy), new Point(cx, cy - dy), new Point(cx + (2 * r), cy + dy) };
            }
            using (Pen pen = new Pen(this.CustomColors.CaptionExpandIcon, 2f))
            {
                g.DrawLines(pen, points);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool hot = this.GetCaptionRectangle().Contains(e.Location);
            if (hot != this.captionHot)
            {
                this.captionHot = hot;
                this.Invalidate();
            }
            string tip = this.expand ? this.ToolTipTextExpandIconPanelExpanded : this.ToolTipTextExpandIconPanelCollapsed;
            string shown = this.GetExpandIconRectangle().Contains(e.Location) ? tip : null;
            if (this.toolTip.GetToolTip(this) != (shown ?? string.Empty))
            {
                this.toolTip.SetToolTip(this, shown);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.captionHot = false;
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if ((e.Button == MouseButtons.Left) && this.GetExpandIconRectangle().Contains(e.Location))
            {
                this.Expand = !this.expand;
            }
        }
    }
}
