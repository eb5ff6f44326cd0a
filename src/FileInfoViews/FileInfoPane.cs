/*
 * Shows details of the selected document entry: an image preview with its pixel size, an audio
 * icon with play and stop buttons, or a formatted size or folder label. ShowEntry is the entry
 * point; it resets the preview and replace button, fills the label and picture by category and
 * file kind, and sets isImage and isAudio, which then decide whether the audio panel is shown. A
 * single static AudioPlayer is shared by every pane, and the play button's Tag string ("0"
 * stopped, "1" playing, "2" paused) carries the playback state between clicks and the
 * end-of-playback callback. Replacing a file copies the chosen file over the current one and calls
 * ShowEntry again.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Documents;

namespace FileInfoViews {
	/// <summary>
	/// Media file info pane.
	/// </summary>
	public class FileInfoPane : UserControl {
		/// <summary>
		/// For designer.
		/// </summary>
		public FileInfoPane() {
			InitializeComponent();
		}

		/// <summary>
		/// Property: Button state.
		/// </summary>
		public Boolean ReplaceEnabled {
			get { return btnReplaceImage.Enabled; }
			set { btnReplaceImage.Enabled = value; }
		}

		private Documents.DocumentFile currentFile; // Current media file.
		private Boolean isImage; // State of replacing image.
		private Boolean isAudio; // State of playing audio.
		/// <summary>
		/// Static, so one player serves every pane; it stays null until the first audio button
		/// click creates it, which is why ShowEntry checks for null.
		/// </summary>
		private static AudioPlayer audioPlayer; // Buffer of current sound info.

		/// <summary>
		/// Set the displaying file.
		/// </summary>
		/// <param name="file">The file.</param>
		public void ShowEntry(Documents.DocumentFile file) {
			currentFile = file;
			btnReplaceImage.Enabled = false;
			// For releasing the locking.
			picMFileInfo.Image = null;
			// For a category other than File or Folder, the label text and both flags keep their
			// values from the previous entry.
			switch (file.GetCategory()) {
				case EntryCategory.File:
					switch (file.GetFileKind()) {
						case FileKind.bmp:
						case FileKind.png:
						case FileKind.jpg:
						case FileKind.jpe:
						case FileKind.jpeg:
							// Reads the size from the file itself; the preview is loaded
							// separately through ImageLocation.
							int[] size = GetImageSize(file);
							lblMFileInfo.Text = String.Format("{0} {1}×{2}", file.GetName(), size[0], size[1]);
							picMFileInfo.ImageLocation = file.GetFullPath();
							btnReplaceImage.Enabled = true;
							isImage = true;
							isAudio = false;
							break;
						case FileKind.mp3:
						case FileKind.wav:
						case FileKind.ogg:
							// Use default audio play icon.
							picMFileInfo.ImageLocation = Path.Combine("Appres", "PlayAudio.png");
							lblMFileInfo.Text = GetFileInfoText(file);
							btnReplaceImage.Enabled = true;
							isImage = false;
							isAudio = true;
							break;
						// Only the size text is shown, and the replace button stays disabled from
						// the reset above.
						case FileKind.apk:
						default:
							lblMFileInfo.Text = GetFileInfoText(file);
							isImage = isAudio = false;
							break;
					}
					break;
				case EntryCategory.Folder:
					lblMFileInfo.Text = GetFolderText(file); // "File Folder".
					isImage = isAudio = false;
					break;
			}

			// Update audio controls.
			pnlPlayAudio.Visible = isAudio;
			// With the designer sizes and the default panel margin of 3, this gives 297 - 54 - 3 =
			// 240, the same left edge the designer sets.
			pnlPlayAudio.Left = ClientSize.Width - pnlPlayAudio.Width - pnlPlayAudio.Margin.Right; // Mono does not move hidden anchored controls.
			// Any change of entry, including the refresh after a replace, stops what is playing.
			if (audioPlayer != null && audioPlayer.IsPlaying()) {
				audioPlayer.Stop(); // Stop previous playback.
			}
			// Resetting Tag to "0" makes the next play click open the newly shown file instead of
			// resuming the old one.
			if (pnlPlayAudio.Visible) {
				btnPlayPauseAudio.Image = Net.Raldevan.ApkIDE.Properties.Resources.Play;
				btnPlayPauseAudio.Tag = "0";
			}
		}

		/// <summary>
		/// Get the image file size.
		/// </summary>
		private Int32[] GetImageSize(Documents.DocumentFile file) {
			// Disposing the image at the end of the using block closes the file again.
			using (Image image = Image.FromFile(file.GetFullPath())) {
				return new Int32[] {
					image.Width,
					image.Height,
				};
			}
		}

		/// <summary>
		/// Get the file info as string.
		/// </summary>
		private String GetFileInfoText(Documents.DocumentFile file) {
			return GetFormattedSize(file);
		}

		/// <summary>
		/// "File Folder"
		/// </summary>
		private String GetFolderText(Documents.DocumentFile file) {
			return "Folder";
		}

		/// <summary>
		/// Get the formated size like 123KB, 123MB, 123GB.
		/// </summary>
		private String GetFormattedSize(Documents.DocumentFile file) {
			// FileInfo.Length throws if the file does not exist.
			FileInfo fileInfo = new FileInfo(file.GetFullPath());
			long InKB = fileInfo.Length;
			string sName = "";
			// Each unit is chosen by the largest power of 1024 reached and rounded to two places:
			// 500 gives "500bytes", 1536 gives "1.5KB", 1048576 gives "1MB", and 0 gives "0bytes".
			if (InKB != 0) {
				if (InKB >= 1024 * 1024 * 1024) //1G
					sName = Math.Round(InKB / 1024.0 / 1024.0 / 1024.0, 2) + "GB";
				else {
					if (InKB >= 1024 * 1024) //1M
						sName = Math.Round(InKB / 1024.0 / 1024.0, 2) + "MB";
					else {
						if (InKB >= 1024) // 1024=1KB
							sName = Math.Round(InKB / 1024.0, 2) + "KB";
						else sName = InKB + "bytes";
					}
				}
			} else sName = InKB + "bytes";
			return sName;
		}

		/// <summary>
		/// Replace the current file with the specified file.
		/// </summary>
		private void btnReplaceImage_Click(Object sender, EventArgs e) {
			// The filter allows only the current file's extension, so a replacement keeps the same
			// kind.
			string pattern = "*" + FileFilterHelper.GetExtension(currentFile.GetFileKind());
			openFileDialog1.Filter = pattern + "|" + pattern; // Such as "*.png|*.png".
			openFileDialog1.DefaultExt = FileFilterHelper.GetExtension(currentFile.GetFileKind());
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				string fileName = openFileDialog1.FileName;
				try {
					// Overwrites the current file; if the copy fails, the pane is not refreshed
					// and the exception text is shown instead.
					File.Copy(fileName, currentFile.GetFullPath(), true);
					ShowEntry(currentFile); // Refresh this control.
				} catch (Exception ex) {
					App.Messaging.MessageBoxHelper.ShowMessageWithButtonsAndIcon(this,
						Localization.Localizer.GetString("sTipFailedInfo") + ex.Message,
						Localization.Localizer.GetString("sTipFailed"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand
					);
				}
			}
		}

		/// <summary>
		/// Play/Pause/Resume/Stop playing audio.
		/// </summary>
		private void AudioButton_Click(Object sender, EventArgs e) {
			if (audioPlayer == null) {
				audioPlayer = new AudioPlayer();
			}
			if (sender == btnStopPlayAudio) { // Stop playing.
				audioPlayer.Stop();
				btnPlayPauseAudio.Image = Net.Raldevan.ApkIDE.Properties.Resources.Play;
				btnPlayPauseAudio.Tag = "0";
			}
			else if (sender == btnPlayPauseAudio) { // Play/Pause/Resume controller.
				// The Tag must be "0", "1" or "2"; any other value matches no case and the click
				// does nothing.
				switch (Int32.Parse(btnPlayPauseAudio.Tag.ToString())) {
					case 0: // Stop->Play.
						// The file is reopened on every start from stopped, with OnPlaybackEnded
						// registered to reset the button when playback finishes.
						audioPlayer.Open(currentFile.GetFullPath(), OnPlaybackEnded);
						audioPlayer.Play();
						btnPlayPauseAudio.Tag = "1";
						btnPlayPauseAudio.Image = Net.Raldevan.ApkIDE.Properties.Resources.PausePlay;
						break;
					case 1: // Playing->Pause.
						audioPlayer.Pause();
						btnPlayPauseAudio.Tag = "2";
						btnPlayPauseAudio.Image = Net.Raldevan.ApkIDE.Properties.Resources.Play;
						break;
					case 2: // Pause->Playing.
						audioPlayer.Resume();
						btnPlayPauseAudio.Tag = "1";
						btnPlayPauseAudio.Image = Net.Raldevan.ApkIDE.Properties.Resources.PausePlay;
						break;
				}
			}
		}

		/// <summary>
		/// Reset the play button when playback has finished.
		/// </summary>
		private void OnPlaybackEnded(Object sender) {
			// Returns the button to the stopped state, so the next click reopens and plays from
			// the start.
			btnPlayPauseAudio.Image = Net.Raldevan.ApkIDE.Properties.Resources.Play;
			btnPlayPauseAudio.Tag = "0";
		}

		private IContainer components;

		/// <summary>
		/// Release the resources.
		/// </summary>
		protected override void Dispose(Boolean disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Init.
		/// </summary>
		private void InitializeComponent() {
			this.lblMFileInfo = new System.Windows.Forms.Label();
			this.picMFileInfo = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnReplaceImage = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.pnlPlayAudio = new System.Windows.Forms.Panel();
			this.btnPlayPauseAudio = new System.Windows.Forms.Button();
			this.btnStopPlayAudio = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picMFileInfo)).BeginInit();
			this.panel1.SuspendLayout();
			this.pnlPlayAudio.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMFileInfo
			// 
			this.lblMFileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMFileInfo.Location = new System.Drawing.Point(0, 0);
			this.lblMFileInfo.Name = "lblMFileInfo";
			this.lblMFileInfo.Size = new System.Drawing.Size(217, 23);
			this.lblMFileInfo.TabIndex = 3;
			this.lblMFileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// picMFileInfo
			// 
			this.picMFileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picMFileInfo.Location = new System.Drawing.Point(0, 0);
			this.picMFileInfo.Name = "picMFileInfo";
			this.picMFileInfo.Size = new System.Drawing.Size(297, 127);
			this.picMFileInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picMFileInfo.TabIndex = 1;
			this.picMFileInfo.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblMFileInfo);
			this.panel1.Controls.Add(this.btnReplaceImage);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 127);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(297, 23);
			this.panel1.TabIndex = 4;
			// 
			// btnReplaceImage
			// 
			this.btnReplaceImage.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnReplaceImage.Enabled = false;
			this.btnReplaceImage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnReplaceImage.Location = new System.Drawing.Point(217, 0);
			this.btnReplaceImage.Name = "btnReplaceImage";
			this.btnReplaceImage.Size = new System.Drawing.Size(80, 23);
			this.btnReplaceImage.TabIndex = 5;
			this.btnReplaceImage.Text = "Replace...";
			this.btnReplaceImage.UseVisualStyleBackColor = true;
			this.btnReplaceImage.Click += new System.EventHandler(this.btnReplaceImage_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.RestoreDirectory = true;
			// 
			// pnlPlayAudio
			// 
			this.pnlPlayAudio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlPlayAudio.Controls.Add(this.btnPlayPauseAudio);
			this.pnlPlayAudio.Controls.Add(this.btnStopPlayAudio);
			this.pnlPlayAudio.Location = new System.Drawing.Point(240, 3);
			this.pnlPlayAudio.Name = "pnlPlayAudio";
			this.pnlPlayAudio.Size = new System.Drawing.Size(54, 26);
			this.pnlPlayAudio.TabIndex = 5;
			this.pnlPlayAudio.Visible = false;
			// 
			// btnPlayPauseAudio
			// 
			this.btnPlayPauseAudio.Image = Net.Raldevan.ApkIDE.Properties.Resources.Play;
			this.btnPlayPauseAudio.Location = new System.Drawing.Point(27, 2);
			this.btnPlayPauseAudio.Name = "btnPlayPauseAudio";
			this.btnPlayPauseAudio.Size = new System.Drawing.Size(21, 21);
			this.btnPlayPauseAudio.TabIndex = 1;
			this.btnPlayPauseAudio.Tag = "0";
			this.btnPlayPauseAudio.UseVisualStyleBackColor = true;
			this.btnPlayPauseAudio.Click += new System.EventHandler(AudioButton_Click);
			// 
			// btnStopPlayAudio
			// 
			this.btnStopPlayAudio.Image = Net.Raldevan.ApkIDE.Properties.Resources.StopPlay;
			this.btnStopPlayAudio.Location = new System.Drawing.Point(4, 2);
			this.btnStopPlayAudio.Name = "btnStopPlayAudio";
			this.btnStopPlayAudio.Size = new System.Drawing.Size(21, 21);
			this.btnStopPlayAudio.TabIndex = 0;
			this.btnStopPlayAudio.UseVisualStyleBackColor = true;
			this.btnStopPlayAudio.Click += new System.EventHandler(AudioButton_Click);
			// 
			// MFileInfoPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlPlayAudio);
			this.Controls.Add(this.picMFileInfo);
			this.Controls.Add(this.panel1);
			this.Name = "MFileInfoPane";
			this.Size = new System.Drawing.Size(297, 150);
			((System.ComponentModel.ISupportInitialize)(this.picMFileInfo)).EndInit();
			this.panel1.ResumeLayout(false);
			this.pnlPlayAudio.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.PictureBox picMFileInfo;
		private System.Windows.Forms.Label lblMFileInfo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnReplaceImage;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Panel pnlPlayAudio;
		private System.Windows.Forms.Button btnStopPlayAudio;
		private System.Windows.Forms.Button btnPlayPauseAudio;
	}
}
