/*
 * Shows a picture and a read-only text line in a fixed-size dialog. Both properties pass straight
 * through to their controls, so setting ImagePath makes the PictureBox load the image from that
 * location.
 */
namespace ApkIde.Project
{
    using System.Drawing;
    using System.Windows.Forms;

    public class ImageInfoDialog : Form
    {
        private PictureBox picIcon;
        private TextBox txtPackageName;
        private Button btnClose;

        public ImageInfoDialog()
        {
            this.InitializeComponent();
        }

        public string ImagePath
        {
            get { return this.picIcon.ImageLocation; }
            set { this.picIcon.ImageLocation = value; }
        }

        public string PackageName
        {
            get { return this.txtPackageName.Text; }
            set { this.txtPackageName.Text = value; }
        }

        private void InitializeComponent()
        {
            this.picIcon = new PictureBox();
            this.txtPackageName = new TextBox();
            this.btnClose = new Button();
            base.SuspendLayout();
            this.picIcon.Location = new Point(12, 12);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(96, 96);
            this.picIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.picIcon.TabStop = false;
            this.txtPackageName.Location = new Point(12, 118);
            this.txtPackageName.Name = "txtPackageName";
            this.txtPackageName.ReadOnly = true;
            this.txtPackageName.Size = new Size(300, 21);
            this.txtPackageName.TabIndex = 0;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(237, 150);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "OK";
            base.AcceptButton = this.btnClose;
            base.CancelButton = this.btnClose;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(324, 185);
            base.Controls.Add(this.picIcon);
            base.Controls.Add(this.txtPackageName);
            base.Controls.Add(this.btnClose);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ImageInfoDialog";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "APK Info";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
