/*
 * Button that switches its ImageKey to match its state while UseStateImages is on. Every key
 * setter and each mouse, focus and enabled event recomputes the key through one chooser. The
 * priority is disabled, pressed, hovered, focused, normal. The hovered flag is the only state kept
 * here. The pressed key is passed in only on mouse down and is dropped on the next update. A click
 * also opens any attached context menu below the button.
 */
using System;
using System.Windows.Forms;

namespace Controls
{
    public class FlatStyleButton : Button
    {
        private bool useStateImages;
        private string normalImageKey;
        private string hoverImageKey;
        private string clickedImageKey;
        private string focusedImageKey;
        private string disabledImageKey;
        /// <summary>
        /// Set on mouse enter and cleared on mouse leave; it is never read from the control itself.
        /// </summary>
        private bool hovered;

        public bool UseStateImages
        {
            get { return useStateImages; }
            set { useStateImages = value; UpdateImageKey(); }
        }

        public string NormalImageKey
        {
            get { return normalImageKey; }
            set { normalImageKey = value; UpdateImageKey(); }
        }

        public string HoverImageKey
        {
            get { return hoverImageKey; }
            set { hoverImageKey = value; UpdateImageKey(); }
        }

        public string ClickedImageKey
        {
            get { return clickedImageKey; }
            set { clickedImageKey = value; UpdateImageKey(); }
        }

        public string FocusedImageKey
        {
            get { return focusedImageKey; }
            set { focusedImageKey = value; UpdateImageKey(); }
        }

        public string DisabledImageKey
        {
            get { return disabledImageKey; }
            set { disabledImageKey = value; UpdateImageKey(); }
        }

        private void UpdateImageKey(string pressedKey = null)
        {
            // With state images off, ImageKey is left as other code set it.
            if (!useStateImages)
                return;
            // Example: an enabled button that is hovered and focused gets hoverImageKey, because
            // hover outranks focus; a disabled button gets disabledImageKey whatever else holds.
            string key = !this.Enabled ? disabledImageKey
                : pressedKey != null ? pressedKey
                : hovered ? hoverImageKey
                : this.Focused ? focusedImageKey
                : normalImageKey;
            // If no key is set for the chosen state, the current image stays instead of being
            // cleared; with no HoverImageKey, the previous image remains while hovering.
            if (!string.IsNullOrEmpty(key))
                this.ImageKey = key;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hovered = true;
            UpdateImageKey();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hovered = false;
            UpdateImageKey();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            UpdateImageKey(clickedImageKey);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Recomputing without a pressed key returns the button to its hover, focus or normal
            // image.
            UpdateImageKey();
            base.OnMouseUp(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            UpdateImageKey();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            UpdateImageKey();
            base.OnLostFocus(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            UpdateImageKey();
            base.OnEnabledChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The menu opens at the button's bottom-left corner, after the Click handlers have
            // run.
            if (this.ContextMenuStrip != null)
                this.ContextMenuStrip.Show(this, 0, this.Height);
        }
    }
}
