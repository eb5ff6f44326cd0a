/*
 * Builds a QR code image from the typed message, can stamp an icon file into its centre, shows it
 * centred on a white panel and saves it as a PNG. Create checks that the message is not empty,
 * encodes it through EncodeQrCode, adds the icon if its path exists, then passes the image to
 * ShowQRCode. ShowQRCode replaces and disposes the image shown before. Load sets the default
 * scale, applies the language, applies any label overrides and shows a default image if one is
 * present. Save is enabled by Create after the first successful encode.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using System.Drawing.Drawing2D;
using App.Messaging;
using Localization;

namespace QrCodeBuilder {
	public class QrCodeBuilderForm : Form {
		private Label lblImageIcon;
		private TextBox tbxImageIcon;
		private Button btnCreate;
		private Label lblScale;
		private ComboBox cbxScale;
		private Button btnSelect;
		private Label lblTextMsg;
		private TextBox tbxTextMsg;
		private Button btnSaveQRCodeImage;
		private Panel pnlQRCode;
		private Panel panel2;
		private PictureBox picQRCode;
		private OpenFileDialog ofdBrowseIcon;
		private SaveFileDialog sfdSaveQRCodeImage;
		private System.ComponentModel.IContainer components;
		private Button btnVerify;
		private ErrorProvider errorProvider;
		/// <summary>
		/// Both overrides are read only in Load and only when non-empty, so they must be set before
		/// the form is shown.
		/// </summary>
		public string ImageIconLabelText { private get; set; }
		public string MessageLabelText { private get; set; }
		public QrCodeBuilderForm() {
			InitializeComponent();
		}
		/// <summary>
		/// A missing file leaves the current text unchanged.
		/// </summary>
		public void SetImagePathIfExists(string imagePath) {
			if(System.IO.File.Exists(imagePath))
				tbxImageIcon.Text = imagePath;
		}
		/// <summary>
		/// Decodes as UTF-8, matching the encoding used by EncodeQrCode, so a round trip gives back
		/// the same string.
		/// </summary>
		public static string DecodeQrCode(Image image) {
			QRCodeDecoder qrDecoder = new QRCodeDecoder();
			Bitmap bitmap = new Bitmap(image);
			return qrDecoder.decode(new QRCodeBitmapImage(bitmap), Encoding.UTF8);
		}
		/// <summary>
		/// When the encoder throws, this shows a localized message and returns null. Callers must
		/// check for null.
		/// </summary>
		public static Image EncodeQrCode(string text, int scale, int version, QRCodeEncoder.ERROR_CORRECTION errorCorrection) {
			QRCodeEncoder encode = new QRCodeEncoder();
			encode.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
			encode.QRCodeScale = scale;
			encode.QRCodeVersion = version;
			encode.QRCodeErrorCorrect = errorCorrection;
			Bitmap bp;
			try {
				bp = encode.Encode(text, Encoding.UTF8);
			} catch { 
				MessageBoxHelper.ShowMessage(Localizer.GetString("sTipQRCodeHasTooMuchInfo")); 
				return null; 
			}
			// Adds a 1 px white border. For example, a 100x100 code becomes 102x102 with the code
			// drawn at (1,1).
			Bitmap backgroundImage = new Bitmap(bp.Width + 2, bp.Height + 2);
			Graphics gp = Graphics.FromImage(backgroundImage);
			Color color = Color.White;
			using (SolidBrush brush = new SolidBrush(color))
				gp.FillRectangle(brush, 0, 0, bp.Width + 2, bp.Height + 2);
			gp.DrawImage(bp, 1, 1);
			gp.Dispose();
			bp.Dispose();
			return backgroundImage;
		}
		private static Image AddIconToQRCode(Image qrImage, string iconPath) {
			try {				
				Image bp = Image.FromFile(iconPath);
				// The icon side is the smaller of 24 and 30% of the code size. A 102 px code gives
				// min(30, 24) = 24, and a 60 px code gives 18.
				int minWidth = Math.Min((int)(qrImage.Width * 0.3), 24);
				int minHeight = Math.Min((int)(qrImage.Height * 0.3), 24);
				if(bp.Height != minWidth || bp.Width != minHeight) {
					Image icon = bp;
					bp = CreateThumbnailImage(icon, minWidth, minHeight, 0);
					icon.Dispose();
				}
				// Draws onto qrImage in place and returns the same instance. Any failure, such as
				// an unreadable icon, returns the code without an icon.
				Graphics graphics = Graphics.FromImage(qrImage);
				graphics.DrawImage(qrImage, 0, 0, qrImage.Width, qrImage.Height);
				// The offset (W - iconW)/2 is used for both axes, which centres the icon on a
				// square code.
				graphics.DrawImage(bp, (qrImage.Width - bp.Width) / 2, (qrImage.Width - bp.Width) / 2, bp.Width, bp.Height);
				graphics.Dispose();
				bp.Dispose();
				GC.Collect();
				return qrImage;
			} catch {
				return qrImage;
			}
		}
	
		/// <summary>
		/// Returns null on failure. In AddIconToQRCode the next use of the result then throws, and
		/// its catch returns the plain code.
		/// </summary>
		private static Image CreateThumbnailImage(Image srcBitmap, int width, int height, int flag) {
			try {
				Bitmap bitmap = new Bitmap(width, height);
				Graphics graphics = Graphics.FromImage(bitmap);
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(srcBitmap, new Rectangle(0, 0, width, height), new Rectangle(0, 0, srcBitmap.Width, srcBitmap.Height), GraphicsUnit.Pixel);
				graphics.Dispose();
				return bitmap;
			} catch {
				return null;
			}
		}
	
		/// <summary>
		/// The form takes ownership of the image and disposes it when the next one is shown, so
		/// callers must not dispose it themselves.
		/// </summary>
		private void ShowQRCode(Image image) {
			picQRCode.Width = image.Width + 2;
			picQRCode.Height = image.Height + 2;
			picQRCode.Left = (pnlQRCode.Width - picQRCode.Width) / 2;
			picQRCode.Top = (pnlQRCode.Height - picQRCode.Height) / 2;
			if(picQRCode.Image != null) {
				picQRCode.Image.Dispose();
			}
			picQRCode.Image = image;
		}
		private void btnCreate_Click(object sender, EventArgs e) {
			errorProvider.Clear();
			string qrText = tbxTextMsg.Text;
			if(qrText.Length == 0) {
				errorProvider.SetError(tbxTextMsg, Localizer.GetString("sTipQRCodeDataCantEmpty"));
				tbxTextMsg.Focus();
				return;
			}
			// Scale is SelectedIndex + 1, so the list items "1" to "10" map to module sizes 1 to
			// 10.
			Image image = EncodeQrCode(qrText, cbxScale.SelectedIndex + 1, 0, QRCodeEncoder.ERROR_CORRECTION.L);
			if(image == null) {
				return;
			}
			string iconPath = tbxImageIcon.Text.Trim();
			if(System.IO.File.Exists(iconPath)) {
				image = AddIconToQRCode(image, iconPath);
			}
			ShowQRCode(image);
			btnSaveQRCodeImage.Enabled = true;
		}
		private void btnSelect_Click(object sender, EventArgs e) {
			if(ofdBrowseIcon.ShowDialog(this) == DialogResult.OK) {
				tbxImageIcon.Text = ofdBrowseIcon.FileName;
			}
		}
		private void QRCodeBuilderDialog_Load(object sender, EventArgs e) {
			// Index 5 selects a scale of 6.
			cbxScale.SelectedIndex = 5;
			Localizer.ApplyLanguage(this, AppEnvironment.AppEnvironment.GetSettings().GetLanguage(), false);
			if(!string.IsNullOrEmpty(ImageIconLabelText)) {
				lblImageIcon.Text = ImageIconLabelText;
			}
			if(!string.IsNullOrEmpty(MessageLabelText)) {
				lblTextMsg.Text = MessageLabelText;
			}
			// A relative path is resolved against the current working directory.
			string defaultQrCodePath = Path.Combine("Appres", "EvriVo_QRCode.png");
			if(System.IO.File.Exists(defaultQrCodePath)) {
				ShowQRCode(Image.FromFile(defaultQrCodePath));
			}
		}
		private void btnSaveQRCodeImage_Click(object sender, EventArgs e) {
			if(sfdSaveQRCodeImage.ShowDialog(this) == DialogResult.OK) {
				picQRCode.Image.Save(sfdSaveQRCodeImage.FileName);
			}
		}
		/// <summary>
		/// pnlQRCode is docked to Fill, so its size follows the form and the picture box is
		/// re-centred inside it.
		/// </summary>
		private void QRCodeBuilderDialog_Resize(object sender, EventArgs e) {
			Console.WriteLine(pnlQRCode.Width + "," + pnlQRCode.Height);
			picQRCode.Left = (pnlQRCode.Width - picQRCode.Width) / 2;
			picQRCode.Top = (pnlQRCode.Height - picQRCode.Height) / 2;
		}
		private void btnVerify_Click(object sender, EventArgs e) {
			// The decoded text must exactly equal the current message text, so editing the message
			// after Create makes Verify fail.
			MessageBoxHelper.ShowMessage(DecodeQrCode(picQRCode.Image) == tbxTextMsg.Text ? Localizer.GetString("sTipSuccessfully") : Localizer.GetString("sTipFailed"));
		}
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.lblImageIcon = new Label();
			this.tbxImageIcon = new TextBox();
			this.btnCreate = new Button();
			this.lblScale = new Label();
			this.cbxScale = new ComboBox();
			this.btnSelect = new Button();
			this.lblTextMsg = new Label();
			this.tbxTextMsg = new TextBox();
			this.btnSaveQRCodeImage = new Button();
			this.panel2 = new Panel();
			this.btnVerify = new Button();
			this.pnlQRCode = new Panel();
			this.picQRCode = new PictureBox();
			this.ofdBrowseIcon = new OpenFileDialog();
			this.sfdSaveQRCodeImage = new SaveFileDialog();
			this.errorProvider = new ErrorProvider(this.components);
			this.panel2.SuspendLayout();
			this.pnlQRCode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picQRCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			this.lblImageIcon.AutoSize = true;
			this.lblImageIcon.Location = new System.Drawing.Point(13, 13);
			this.lblImageIcon.Name = "lblImageIcon";
			this.lblImageIcon.Size = new System.Drawing.Size(71, 12);
			this.lblImageIcon.TabIndex = 1;
			this.lblImageIcon.Text = "Image Icon:";
			this.tbxImageIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbxImageIcon.Location = new System.Drawing.Point(95, 10);
			this.tbxImageIcon.Name = "tbxImageIcon";
			this.tbxImageIcon.Size = new System.Drawing.Size(297, 21);
			this.tbxImageIcon.TabIndex = 2;
			this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCreate.Location = new System.Drawing.Point(398, 76);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(75, 23);
			this.btnCreate.TabIndex = 3;
			this.btnCreate.Text = "&Create";
			this.btnCreate.UseVisualStyleBackColor = true;
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			this.lblScale.AutoSize = true;
			this.lblScale.Location = new System.Drawing.Point(33, 82);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(47, 12);
			this.lblScale.TabIndex = 1;
			this.lblScale.Text = "Scale：";
			this.cbxScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxScale.FormattingEnabled = true;
			this.cbxScale.Items.AddRange(new object[] {
									"1",
									"2",
									"3",
									"4",
									"5",
									"6",
									"7",
									"8",
									"9",
									"10"});
			this.cbxScale.Location = new System.Drawing.Point(95, 79);
			this.cbxScale.Name = "cbxScale";
			this.cbxScale.Size = new System.Drawing.Size(56, 20);
			this.cbxScale.TabIndex = 4;
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.Location = new System.Drawing.Point(397, 8);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(76, 23);
			this.btnSelect.TabIndex = 5;
			this.btnSelect.Text = "&Select";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			this.lblTextMsg.AutoSize = true;
			this.lblTextMsg.Location = new System.Drawing.Point(13, 40);
			this.lblTextMsg.Name = "lblTextMsg";
			this.lblTextMsg.Size = new System.Drawing.Size(53, 12);
			this.lblTextMsg.TabIndex = 1;
			this.lblTextMsg.Text = "Message:";
			this.tbxTextMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbxTextMsg.Location = new System.Drawing.Point(95, 37);
			this.tbxTextMsg.Name = "tbxTextMsg";
			this.tbxTextMsg.Size = new System.Drawing.Size(378, 21);
			this.tbxTextMsg.TabIndex = 2;
			this.btnSaveQRCodeImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveQRCodeImage.Enabled = false;
			this.btnSaveQRCodeImage.Location = new System.Drawing.Point(317, 76);
			this.btnSaveQRCodeImage.Name = "btnSaveQRCodeImage";
			this.btnSaveQRCodeImage.Size = new System.Drawing.Size(75, 23);
			this.btnSaveQRCodeImage.TabIndex = 3;
			this.btnSaveQRCodeImage.Text = "&Save";
			this.btnSaveQRCodeImage.UseVisualStyleBackColor = true;
			this.btnSaveQRCodeImage.Click += new System.EventHandler(this.btnSaveQRCodeImage_Click);
			this.panel2.Controls.Add(this.btnSaveQRCodeImage);
			this.panel2.Controls.Add(this.btnSelect);
			this.panel2.Controls.Add(this.lblImageIcon);
			this.panel2.Controls.Add(this.cbxScale);
			this.panel2.Controls.Add(this.lblTextMsg);
			this.panel2.Controls.Add(this.lblScale);
			this.panel2.Controls.Add(this.btnVerify);
			this.panel2.Controls.Add(this.btnCreate);
			this.panel2.Controls.Add(this.tbxImageIcon);
			this.panel2.Controls.Add(this.tbxTextMsg);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 277);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(493, 112);
			this.panel2.TabIndex = 7;
			this.btnVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnVerify.Location = new System.Drawing.Point(236, 76);
			this.btnVerify.Name = "btnVerify";
			this.btnVerify.Size = new System.Drawing.Size(75, 23);
			this.btnVerify.TabIndex = 3;
			this.btnVerify.Text = "&Verify";
			this.btnVerify.UseVisualStyleBackColor = true;
			this.btnVerify.Visible = false;
			this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
			this.pnlQRCode.BackColor = System.Drawing.Color.White;
			this.pnlQRCode.Controls.Add(this.picQRCode);
			this.pnlQRCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlQRCode.Location = new System.Drawing.Point(0, 0);
			this.pnlQRCode.Name = "pnlQRCode";
			this.pnlQRCode.Size = new System.Drawing.Size(493, 277);
			this.pnlQRCode.TabIndex = 8;
			this.picQRCode.ImageLocation = "";
			this.picQRCode.Location = new System.Drawing.Point(105, 12);
			this.picQRCode.Name = "picQRCode";
			this.picQRCode.Size = new System.Drawing.Size(110, 100);
			this.picQRCode.TabIndex = 1;
			this.picQRCode.TabStop = false;
			this.ofdBrowseIcon.Filter = "Images|*.png;*.gif;*.jpg|PNG|*.png|GIF|*.gif|JPEG|*.jpg";
			this.sfdSaveQRCodeImage.Filter = "PNG|*.png";
			this.errorProvider.ContainerControl = this;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(493, 389);
			this.Controls.Add(this.pnlQRCode);
			this.Controls.Add(this.panel2);
			this.Name = "QRCodeBuilderDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "QR Code Builder";
			this.Load += new System.EventHandler(this.QRCodeBuilderDialog_Load);
			this.Resize += new System.EventHandler(this.QRCodeBuilderDialog_Resize);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.pnlQRCode.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picQRCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
