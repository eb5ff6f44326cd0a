/*
 * Hosts an editor pane that opens a given Java file in a tab, with cut, paste, undo, redo, save
 * and search buttons hidden. A side panel with a category tree, and its splitter, are built but
 * start hidden. On Load the form applies the configured UI language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JavaSourceViewing
{
	public class JavaSrcViewDialog : System.Windows.Forms.Form
	{
		System.ComponentModel.IContainer components;
		
		Panels.CollapsiblePanel pInfo;
		Splitters.PanelSplitter splitter1;
		Editors.EditorPane edtPane;
		internal Trees.CategoryTreeView CategoryTree;
		private System.Windows.Forms.ImageList ilTvSrcFiles;
		private System.Windows.Forms.ContextMenuStrip cmsOpNode;
		private System.Windows.Forms.ToolStripMenuItem tmiEdit;
		private System.Windows.Forms.ToolStripMenuItem tmiOpenFolder;
		private System.Windows.Forms.ToolStripMenuItem tmiRefresh;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem tmiShowSysMenus;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem tmiDelete;
		
		/// <summary>
		/// 构造
		/// </summary>
		public JavaSrcViewDialog()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// The path is wrapped in a DocumentFile and handed to the pane's tab set; edtPane exists
		/// once the constructor has run.
		/// </summary>
		public void ShowSource(string javaFile)
		{
			edtPane.editorTabs.OpenDocument(new Documents.DocumentFile(javaFile),null);
		}
		
		void MyFormLoad(object sender, EventArgs e)
		{
			Localization.Localizer.ApplyLanguage(this, AppEnvironment.AppEnvironment.GetSettings().GetLanguage(),false);
			return;
		}
		
		/// <summary>
		/// The container owns ilTvSrcFiles and cmsOpNode, so both are released here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Docking is laid out from the last-added control backward: pInfo docks left first, then
		/// the splitter, and edtPane fills what remains.
		/// </summary>
		void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(JavaSrcViewDialog));
			pInfo = new Panels.CollapsiblePanel();
			splitter1 = new Splitters.PanelSplitter();
			ilTvSrcFiles = new System.Windows.Forms.ImageList(components);
			cmsOpNode = new System.Windows.Forms.ContextMenuStrip(components);
			tmiEdit = new System.Windows.Forms.ToolStripMenuItem();
			tmiOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
			tmiRefresh = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			tmiShowSysMenus = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			tmiDelete = new System.Windows.Forms.ToolStripMenuItem();
			edtPane = new Editors.EditorPane();
			CategoryTree = new Trees.CategoryTreeView();
			pInfo.SuspendLayout();
			cmsOpNode.SuspendLayout();
			this.SuspendLayout();
			
			// 
			// pInfo
			// 
			pInfo.AssociatedSplitter = null;
			pInfo.BackColor = System.Drawing.Color.Transparent;
			pInfo.CaptionFont = new System.Drawing.Font("Microsoft YaHei", 11.75f, System.Drawing.FontStyle.Bold);
			pInfo.CaptionHeight = 27;
			pInfo.Controls.Add(CategoryTree);
			pInfo.CustomColors.BorderColor = System.Drawing.Color.FromArgb(184, 184, 184);
			pInfo.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
			pInfo.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
			pInfo.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(252, 252, 252);
			pInfo.CustomColors.CaptionGradientEnd = System.Drawing.SystemColors.ButtonFace;
			pInfo.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(248, 248, 248);
			pInfo.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(194, 224, 255);
			pInfo.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(194, 224, 255);
			pInfo.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
			pInfo.CustomColors.CollapsedCaptionText = System.Drawing.SystemColors.ControlText;
			pInfo.CustomColors.ContentGradientBegin = System.Drawing.SystemColors.ButtonFace;
			pInfo.CustomColors.ContentGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
			pInfo.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
			pInfo.Dock = System.Windows.Forms.DockStyle.Left;
			pInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			pInfo.HeadIcon = null;
			pInfo.Location = new System.Drawing.Point(0, 0);
			pInfo.MinimumSize = new System.Drawing.Size(27, 27);
			pInfo.Name = "panel1";
			pInfo.ShowExpandIcon = true;
			pInfo.Size = new System.Drawing.Size(200, 516);
			pInfo.TabIndex = 0;
			pInfo.Text = "panel1";
			pInfo.ToolTipTextCloseIcon = null;
			pInfo.ToolTipTextExpandIconPanelCollapsed = null;
			pInfo.ToolTipTextExpandIconPanelExpanded = null;
			pInfo.Visible = false;
			
			// 
			// splitter1
			// 
			splitter1.BackColor = System.Drawing.Color.Transparent;
			splitter1.Location = new System.Drawing.Point(200, 0);
			splitter1.Name = "splitter1";
			splitter1.Size = new System.Drawing.Size(3, 516);
			splitter1.TabIndex = 1;
			splitter1.TabStop = false;
			splitter1.Visible = false;
			
			// 
			// ilTvSrcFiles
			// 
			ilTvSrcFiles.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ilTvSrcFiles.ImageStream");
			ilTvSrcFiles.TransparentColor = System.Drawing.Color.Transparent;
			ilTvSrcFiles.Images.SetKeyName(0, "apk.png");
			ilTvSrcFiles.Images.SetKeyName(1, "Folder.png");
			ilTvSrcFiles.Images.SetKeyName(2, "XmlFile.png");
			ilTvSrcFiles.Images.SetKeyName(3, "Image.png");
			ilTvSrcFiles.Images.SetKeyName(4, "Library.png");
			ilTvSrcFiles.Images.SetKeyName(5, "CodeFile.png");
			
			// 
			// cmsOpNode
			// 
			cmsOpNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				tmiEdit,
				tmiOpenFolder,
				tmiRefresh,
				toolStripMenuItem1,
				tmiShowSysMenus,
				toolStripMenuItem2,
				tmiDelete});
			cmsOpNode.Name = "cmsOpNode";
			cmsOpNode.Size = new System.Drawing.Size(196, 126);
			
			tmiEdit.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Edit;
			tmiEdit.Name = "tmiEdit";
			tmiEdit.Size = new System.Drawing.Size(195, 22);
			tmiEdit.Text = "&Edit";
			
			tmiOpenFolder.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.OpenFolder;
			tmiOpenFolder.Name = "tmiOpenFolder";
			tmiOpenFolder.Size = new System.Drawing.Size(195, 22);
			tmiOpenFolder.Text = "Open &Folder";
			
			tmiRefresh.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.refresh;
			tmiRefresh.Name = "tmiRefresh";
			tmiRefresh.Size = new System.Drawing.Size(195, 22);
			tmiRefresh.Text = "&Refresh";
			
			toolStripMenuItem1.Name = "toolStripMenuItem1";
			toolStripMenuItem1.Size = new System.Drawing.Size(192, 6);
			
			tmiShowSysMenus.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.SystemMenus;
			tmiShowSysMenus.Name = "tmiShowSysMenus";
			tmiShowSysMenus.Size = new System.Drawing.Size(195, 22);
			tmiShowSysMenus.Text = "Show &System Menus";
			
			toolStripMenuItem2.Name = "toolStripMenuItem2";
			toolStripMenuItem2.Size = new System.Drawing.Size(192, 6);
			
			tmiDelete.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Delete;
			tmiDelete.Name = "tmiDelete";
			tmiDelete.Size = new System.Drawing.Size(195, 22);
			tmiDelete.Text = "&Delete";
			
			// 
			// edtPane
			// 
			edtPane.ShowCut = false;
			edtPane.ShowOpenJavaSrc = false;
			edtPane.ShowPaste = false;
			edtPane.ShowRedo = false;
			edtPane.ShowSave = false;
			edtPane.ShowSaveAll = false;
			edtPane.ShowSearch = false;
			edtPane.ShowUndo = false;
			edtPane.Dock = System.Windows.Forms.DockStyle.Fill;
			edtPane.Location = new System.Drawing.Point(203, 0);
			edtPane.Name = "edtPane";
			edtPane.Size = new System.Drawing.Size(589, 516);
			edtPane.TabIndex = 2;
			
			// 
			// CategoryTree
			// 
			CategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
			CategoryTree.EnableDragDrop(false);
			CategoryTree.HideSelection = false;
			CategoryTree.Location = new System.Drawing.Point(1, 28);
			CategoryTree.Name = "CategoryTree";
			CategoryTree.SetRootDirectory(null);
			CategoryTree.Size = new System.Drawing.Size(198, 487);
			CategoryTree.Sorted = true;
			CategoryTree.TabIndex = 18;
			
			// 窗体
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 516);
			this.Controls.Add(edtPane);
			this.Controls.Add(splitter1);
			this.Controls.Add(pInfo);
			this.Name = "JavaSrcViewDialog";
			this.Text = "Java文件查看器";
			this.Load += MyFormLoad;
			pInfo.ResumeLayout(false);
			cmsOpNode.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
