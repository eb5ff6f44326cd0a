/*
 * Builds a text editing dialog in code: a multiline box fills the form above OK and Cancel buttons
 * anchored at the bottom right. Callers load text with SetText, may turn wrapping on or off, and
 * register a callback. OK hands the current text to that callback and then sets DialogResult.OK,
 * which closes the form when it is shown with ShowDialog. Cancel or Escape closes it without
 * calling the callback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SearchPanes
{
    public class TextEditorForm : Form
    {
        private TextBox tbxText;
        private Button btnOK;
        private Button btnCancel;
        private Action<string> textCallback;

        public TextEditorForm()
        {
            this.tbxText = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.tbxText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbxText.Location = new Point(8, 8);
            this.tbxText.Multiline = true;
            this.tbxText.Name = "tbxText";
            this.tbxText.ScrollBars = ScrollBars.Both;
            this.tbxText.Size = new Size(568, 316);
            // AcceptsReturn and AcceptsTab put Enter and Tab into the text instead of moving
            // focus. No AcceptButton is set, so Enter never presses OK.
            this.tbxText.AcceptsReturn = true;
            this.tbxText.AcceptsTab = true;
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(420, 332);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // DialogResult on the button and CancelButton on the form let Cancel and Escape close
            // a modal dialog with no click handler.
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(501, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "&Cancel";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(584, 362);
            this.Controls.Add(this.tbxText);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "TextEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Text Editor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void SetText(string text)
        {
            this.tbxText.Text = text;
        }

        public void SetWordWrap(bool wordWrap)
        {
            this.tbxText.WordWrap = wordWrap;
        }

        public void SetTextCallback(Action<string> callback)
        {
            this.textCallback = callback;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.textCallback != null)
                this.textCallback(this.tbxText.Text);
            this.DialogResult = DialogResult.OK;
        }
    }
}
