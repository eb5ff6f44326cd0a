/*
 * Shows placeholder text in an empty TextBox by switching the control to user painting and drawing
 * the placeholder in a set color. Creating the control, changing the text and losing focus all run
 * one check: empty text turns the placeholder on, and any text turns it off. While the placeholder
 * is on, a copy of the current font is kept. That copy is assigned back to Font when the
 * placeholder goes off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Controls
{
    class WatermarkTextBox : TextBox
    {
        /// <summary>
        /// holds the original font
        /// </summary>
        private Font oFont = null;

        private Color watermarkColor = Color.Gray;
        /// <summary>
        /// color of the watermark
        /// </summary>
        public Color GetWatermarkColor()
        {
            return watermarkColor;
        }

        public void SetWatermarkColor(Color value)
        {
            watermarkColor = value;
            // Invalidate makes the new color appear on the next paint.
            this.Invalidate();
        }

        private string watermarkText = "Water Mark";
        /// <summary>
        /// holds the watermark text
        /// </summary>
        public string GetWatermarkText()
        {
            return watermarkText;
        }

        public void SetWatermarkText(string value)
        {
            this.watermarkText = value;
            // Repaints so that new text shows at once if the placeholder is visible.
            this.Invalidate();
        }

        /// <summary>
        /// boolean switch
        /// </summary>
        private bool watermarkActive = false;
        /// <summary>
        /// constructor
        /// </summary>
        public WatermarkTextBox()
        {
            SetEvents(true);
        }
        /// <summary>
        /// onCreateControl event
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The handler ignores sender and args, so nulls are accepted here. This sets the
            // starting state: for example, a box created empty starts with the placeholder shown.
            OnTextChanged(null, null);
        }
        /// <summary>
        /// control paint
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws at (0,0) with a fresh font copy and brush, and disposes both after the draw.
            // When the placeholder is off, Text is drawn in the placeholder color.
            Font newFont = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit);
            SolidBrush brush = new SolidBrush(GetWatermarkColor());
            e.Graphics.DrawString(watermarkActive ? GetWatermarkText() : this.Text, newFont, brush, new PointF(0, 0));
            newFont.Dispose();
            brush.Dispose();
            base.OnPaint(e);
        }

        #region Big mess of supporting functions
        /// <summary>
        /// sets events
        /// </summary>
        private void SetEvents(bool blnSet)
        {
            if (blnSet)
            {
                this.TextChanged += new EventHandler(OnTextChanged);
                // Losing focus reruns the empty-text check.
                this.LostFocus += new EventHandler(OnTextChanged);
                this.FontChanged += new EventHandler(OnFontChanged);
            }
        }
        /// <summary>
        /// text changed
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            if (this.Text.Length > 0)
            {
                WatermarkOff();
            }
            else
            {
                WatermarkOn();
            }
        }
        /// <summary>
        /// font changed
        /// </summary>
        private void OnFontChanged(object sender, EventArgs e)
        {
            // The saved copy is replaced only while the placeholder is on, so the font that
            // WatermarkOff restores follows any font change made in the meantime.
            if (this.watermarkActive)
            {
                if (this.oFont != null)
                    this.oFont.Dispose();
                this.oFont = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit);
                this.Refresh();
            }
        }
        /// <summary>
        /// turns watermark on
        /// </summary>
        private void WatermarkOn()
        {
            // Disposing the earlier copy first keeps at most one saved font alive.
            if (this.oFont != null)
                this.oFont.Dispose();
            this.oFont = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit);
            // User painting sends drawing to the OnPaint override above.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.watermarkActive = true;
            this.Refresh();
        }
        /// <summary>
        /// turns watermark off
        /// </summary>
        private void WatermarkOff()
        {
            this.watermarkActive = false;
            // Turning user painting off hands drawing back to the native TextBox.
            this.SetStyle(ControlStyles.UserPaint, false);
            //font was temp fix for textbox losing its font
            if (this.oFont != null)
            {
                this.Font = this.oFont;
                // Font now uses the copy, so the reference is only dropped and the copy is not
                // disposed.
                this.oFont = null;
            }
        }
        #endregion
    }
}
