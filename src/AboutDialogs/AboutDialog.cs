/*
 * Shows an About box with the running product's name and version, a grid of third-party components
 * and their web addresses, and a link that credits the current UI translation. InitializeComponent
 * builds and wires every control, including the Load handler, so the constructor must call it
 * before the form is shown. On Load the credits table is built and bound, the language is applied,
 * and then the translator placeholder is filled. The three link labels share one click handler
 * that opens whatever target is stored in their Tag, and clicking the logo shows a splash window
 * modally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AboutDialogs
{
	/// <summary>
	/// About dialog.
	/// </summary>
	public class AboutDialog : Form
	{
		/// <summary>
		/// Owns toolTip1, which is created with this container, so Dispose releases it through
		/// here.
		/// </summary>
		System.ComponentModel.IContainer components;
		
		Label lblAppName;
		Label label2;
		LinkLabel linkLabel1;
		Label label3;
		Button btnOK;
		Label label4;
		PictureBox pictureBox1;
		DataGridView dataGridView1;
		LinkLabel linkLabel2;
		LinkLabel linkLabel3;
		Label label5;
		Label lblVersion;
		/// <summary>
		/// Its text is a format template whose {0} receives the translator's name on Load, and
		/// clicking it starts an e-mail to the translator.
		/// </summary>
		LinkLabel lnkLangInfo;
		ToolTip toolTip1;
		
		public AboutDialog()
		{
			InitializeComponent();
		}
		void LnkClick(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Every LinkLabel wired to this handler must have a non-null Tag; the Tag holds the
			// full target, including the mailto: scheme for the e-mail link, so one handler serves
			// web and mail links alike.
			SystemUtilities.BrowserLauncher.Open((sender as LinkLabel).Tag.ToString());
		}
		void AboutDialogLoad(object sender, EventArgs e)
		{
			lblAppName.Text = Application.ProductName;
			lblVersion.Text = Application.ProductVersion;
			
			// The grid auto-generates its columns from this table, so these column names become
			// the visible headers.
			var tb = new System.Data.DataTable();
			var colName = new System.Data.DataColumn("Name");
			var colAuthor = new System.Data.DataColumn("Author");
			var colWeb = new System.Data.DataColumn("Web");
			tb.Columns.AddRange(new System.Data.DataColumn[]{colName,colAuthor,colWeb});
			
			var r = tb.NewRow();
			r[colName] = "ApkTool";
			r[colAuthor] = "Ryszard Wiśniewski";
			r[colWeb] = "http://ibotpeaches.github.io/Apktool/";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "Dex2jar";
			r[colAuthor] = "Panxiaobo";
			r[colWeb] = "https://github.com/pxb1988/dex2jar";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "JD-GUI";
			r[colAuthor] = "Emmanuel Dupuy";
			r[colWeb] = "http://jd.benow.ca/";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "JAD";
			r[colAuthor] = "Pavel Kouznetsov";
			r[colWeb] = "[×]http://www.kpdus.com/jad.html";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "SignApk";
			r[colAuthor] = "Google";
			r[colWeb] = "http://www.android.com/";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "aapt";
			r[colAuthor] = "Google";
			r[colWeb] = "http://www.android.com/";
			tb.Rows.Add(r);
						
			r = tb.NewRow();
			r[colName] = "Skin#";
			r[colAuthor] = "Skin#";
			r[colWeb] = "http://www.skinsharp.com/";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "ScintillaNET";
			r[colAuthor] = "ScintillaNET";
			r[colWeb] = "http://scintillanet.codeplex.com/";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "ICSharpCode.SharpZipLib.dll";
			r[colAuthor] = "SharpDevelop";
			r[colWeb] = "http://www.icsharpcode.net/";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "ude";
			r[colAuthor] = "Rudi Pettazzi";
			r[colWeb] = "https://code.google.com/p/ude/";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "GongShell.dll";
			r[colAuthor] = "Gong Solutions";
			r[colWeb] = "http://gong-shell.sourceforge.net/";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "XPanderControls";
			r[colAuthor] = "Uwe Eichkorn";
			r[colWeb] = "http://www.codeproject.com/Articles/18401/XPanderControls";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "ConsoleControl";
			r[colAuthor] = "Dave Kerr";
			r[colWeb] = "http://www.codeproject.com/Articles/335909/Embedding-a-Console-in-a-C-Application";
			tb.Rows.Add(r);
			
			r = tb.NewRow();
			r[colName] = "QRCode Library";
			r[colAuthor] = "twit88";
			r[colWeb] = "http://www.codeproject.com/Articles/20574/Open-Source-QRCode-Library";
			tb.Rows.Add(r);
						
			dataGridView1.DataSource = tb;
			
			// Formatting happens after this call, so the {0} that gets filled is in whatever text
			// the label holds once the language is applied; any stray braces in that text make
			// string.Format throw.
			Localization.Localizer.ApplyLanguage(this, AppEnvironment.AppEnvironment.GetSettings().GetLanguage(),false);
			
			lnkLangInfo.Text = string.Format(lnkLangInfo.Text,Localization.Localizer.GetString("sLANG_AUTHOR_NAME"));
			toolTip1.SetToolTip(lnkLangInfo,Localization.Localizer.GetString("sLANG_AUTHOR_EMAIL"));
		}
		void LnkLangInfoLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Any failure to launch a mail client is swallowed, so the click then does nothing.
			try
			{
				SystemUtilities.BrowserLauncher.Open("mailto:" + Localization.Localizer.GetString("sLANG_AUTHOR_EMAIL"));
			}
			catch { }
		}
		void PbxLogoClick(object sender, EventArgs e)
		{
			var splash = new SplashWindow.SplashForm();
			// The handler captures splash, so a click anywhere on it closes it and ends the modal
			// ShowDialog.
			splash.Click += delegate{splash.Close();};
			splash.ShowDialog(this);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// ControlBox is false, so the dialog has no title-bar close button; btnOK's DialogResult
		/// of OK is what closes it when it is shown modally.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblAppName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lnkLangInfo = new System.Windows.Forms.LinkLabel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			this.lblAppName.AutoSize = true;
			this.lblAppName.Font = new System.Drawing.Font("SimSun", 10.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.lblAppName.Location = new System.Drawing.Point(13, 9);
			this.lblAppName.Name = "lblAppName";
			this.lblAppName.Size = new System.Drawing.Size(0, 14);
			this.lblAppName.TabIndex = 0;
			this.label2.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label2.Location = new System.Drawing.Point(95, 44);
			this.label2.Name = "lblAppInfo";
			this.label2.Size = new System.Drawing.Size(220, 78);
			this.label2.TabIndex = 1;
			this.label2.Text = "Version:\r\nProgram:\r\nE-mail:\r\nWeibo:\r\nZalredex:";
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.linkLabel1.Location = new System.Drawing.Point(161, 74);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(127, 15);
			this.linkLabel1.TabIndex = 2;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Tag = "mailto:melvaza@mail.example";
			this.linkLabel1.Text = "melvaza@mail.example";
			this.linkLabel1.LinkClicked += LnkClick;
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label3.Location = new System.Drawing.Point(94, 132);
			this.label3.Name = "lblCopyRight";
			this.label3.Size = new System.Drawing.Size(204, 15);
			this.label3.TabIndex = 4;
			this.label3.Text = "Copy Right © 2016 Melvaza";
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(97, 337);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(95, 183);
			this.label4.Name = "lblOtherCopyRight";
			this.label4.Size = new System.Drawing.Size(395, 12);
			this.label4.TabIndex = 5;
			this.label4.Text = "All these are owned by the original copyright holders, including:";
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new System.Drawing.Point(97, 198);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new System.Drawing.Size(389, 133);
			this.dataGridView1.TabIndex = 7;
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.linkLabel2.Location = new System.Drawing.Point(161, 104);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(110, 15);
			this.linkLabel2.TabIndex = 8;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Tag = "http://www.zalredex.example/#apkide";
			this.linkLabel2.Text = "www.zalredex.example";
			this.linkLabel2.LinkClicked += LnkClick;
			this.linkLabel3.AutoSize = true;
			this.linkLabel3.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.linkLabel3.Location = new System.Drawing.Point(162, 89);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(110, 15);
			this.linkLabel3.TabIndex = 8;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Tag = "http://weibo.com/example-dev/";
			this.linkLabel3.Text = "weibo.com/example-dev";
			this.linkLabel3.LinkClicked += LnkClick;
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Logo;
			this.pictureBox1.Location = new System.Drawing.Point(16, 44);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(73, 89);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += PbxLogoClick;
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
			this.label5.Location = new System.Drawing.Point(163, 62);
			this.label5.Name = "label1";
			this.label5.Size = new System.Drawing.Size(59, 12);
			this.label5.TabIndex = 9;
			this.label5.Text = "Melvaza";
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(163, 46);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(0, 12);
			this.lblVersion.TabIndex = 10;
			this.lnkLangInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkLangInfo.Location = new System.Drawing.Point(96, 154);
			this.lnkLangInfo.Name = "lnkLangInfo";
			this.lnkLangInfo.Size = new System.Drawing.Size(390, 23);
			this.lnkLangInfo.TabIndex = 11;
			this.lnkLangInfo.TabStop = true;
			this.lnkLangInfo.Text = "Current UI Language is translated by {0}, Click to contact";
			this.lnkLangInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkLangInfo.LinkClicked += LnkLangInfoLinkClicked;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(499, 369);
			this.ControlBox = false;
			this.Controls.Add(this.lnkLangInfo);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.linkLabel3);
			this.Controls.Add(this.linkLabel2);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblAppName);
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.Load += AboutDialogLoad;
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
