/*
 * Asks for one line of text in a fixed-size OK/Cancel dialog. Msg reads and writes the text box
 * directly. Enter and Escape close the dialog with OK or Cancel through AcceptButton and
 * CancelButton.
 */
namespace ApkIde.Project
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class RenameDialog : Form
    {
        // The characters Windows refuses in a file name (mono elsewhere refuses only '/' and '\0').
        public static readonly char[] InvalidFileNameChars = Enumerable.Range(0, 32).Select(i => (char) i).Concat("\"<>|:*?\\/").ToArray();

        internal Label promptLabel;
        private TextBox txtMsg;
        private Button btnOK;
        private Button btnCancel;

        public RenameDialog()
        {
            this.InitializeComponent();
        }

        public string Msg
        {
            get { return this.txtMsg.Text; }
            set { this.txtMsg.Text = value; }
        }

        private void InitializeComponent()
        {
            this.promptLabel = new Label();
            this.txtMsg = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.promptLabel.AutoSize = true;
            this.promptLabel.Location = new Point(12, 12);
            this.promptLabel.Name = "promptLabel";
            this.promptLabel.Text = "Name:";
            this.txtMsg.Location = new Point(14, 32);
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new Size(300, 21);
            this.txtMsg.TabIndex = 0;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(158, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(239, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(328, 99);
            base.Controls.Add(this.promptLabel);
            base.Controls.Add(this.txtMsg);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "RenameDialog";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Visual APKTool";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
