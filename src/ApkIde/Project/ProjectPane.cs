/*
 * Shows an unpacked APK project's working folder as a file tree, with an icon-and-summary header
 * above it and a file-details pane below. LoadProject stores the project and fills the tree, and
 * handlers that read project.Work depend on it having run first. Selecting a tree node decides
 * which toolbar buttons are enabled, and the context menu copies those states each time it opens,
 * so both act on the same selected FileNode. Handlers open files in the shared editor tabs or
 * through the shell, or copy, rename and delete files on disk, then update the matching tree node
 * to match.
 */
namespace ApkIde.Project
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using App.Messaging;
    using Documents;
    using FileInfoViews;
    using SystemUtilities;
    using Localization;
    using PathUtils;
    using Trees;
    using Workspace;
    using Net = global::Net;

    public class ProjectPane : WorkspacePanel
    {
        /// <summary>
        /// Stays null until LoadProject runs; ShowProjectInfo, ReloadTree and the Quick Open
        /// handlers dereference it without a check.
        /// </summary>
        private ApkProject project;
        /// <summary>
        /// Updated on every mouse click in the tree and used as the point where the shell context
        /// menu appears, both from the Shift+right-click path and from the Show System Menus item.
        /// </summary>
        private Point lastMouseLocation;
        private IContainer components;
        private ResizableSplitContainer scProject1;
        private ResizableSplitContainer scProject2;
        private Label lblApkInfo;
        private PictureBox picApkIcon;
        private ToolStrip toolStrip3;
        private ToolStripButton tbtnRefresh;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tbtnEdit;
        private ToolStripButton tbtnOpenFolder;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSplitButton tbtnQuickOpen;
        private ToolStripMenuItem androidManifestxmlToolStripMenuItem;
        private ToolStripMenuItem stringsxmlToolStripMenuItem;
        private ToolStripMenuItem colorsxmlToolStripMenuItem;
        private ToolStripMenuItem dimensxmlToolStripMenuItem;
        private ToolStripMenuItem stylesxmlToolStripMenuItem;
        private ToolStripMenuItem attrsxmlToolStripMenuItem;
        private FileInfoPane fivFileInfo;
        private ImageList ilTvSrcFiles;
        private ContextMenuStrip cmsOpNode;
        private ToolStripMenuItem tmiEdit;
        private ToolStripMenuItem tmiOpenFolder;
        private ToolStripMenuItem tmiShowSysMenus;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tmiDelete;
        private ToolStripMenuItem tmiRefresh;
        private ToolStripButton tbtnDelete;
        private ToolStripMenuItem publicxmlToolStripMenuItem;
        private ToolStripMenuItem arraysxmlToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tmiAddFiles;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tmiRename;
        private OpenFileDialog ofdAddFiles;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tbtnAddFiles;
        private ToolStripButton tbtnRename;
        internal CategoryTreeView categoryTree;

        public ProjectPane()
        {
            this.InitializeComponent();
        }

        public FileNode GetSelectedNode() => 
            this.categoryTree.GetSelectedFileNode();

        public void SetSelectedNode(FileNode node)
        {
            this.categoryTree.SetSelectedFileNode(node);
        }

        public ApkProject Project =>
            this.project;

        /// <summary>
        /// Quick Open starts disabled and is enabled only here, because its handlers combine item
        /// tags with project.Work.
        /// </summary>
        public void LoadProject(ApkProject apkProject)
        {
            this.project = apkProject;
            this.categoryTree.LoadDirectory(apkProject.Work, 0);
            this.tbtnQuickOpen.Enabled = true;
        }

        /// <summary>
        /// Needs LoadProject first. A relative icon path from the APK info is joined to the working
        /// folder; without one, a fallback path from the app environment is used.
        /// </summary>
        public void ShowProjectInfo()
        {
            this.lblApkInfo.Text = this.project.GetApkInfo().GetSummary();
            string path = null;
            if (this.project.GetApkInfo().GetIconPath() != null)
            {
                path = Path.Combine(this.project.Work, this.project.GetApkInfo().GetIconPath());
            }
            else
            {
                path = AppEnvironment.AppEnvironment.GetNoIconPath();
            }
            // The picture changes only when the project has resources and the file exists;
            // otherwise it keeps whatever ImageLocation it had before.
            if (this.project.HasResources() && File.Exists(path))
            {
                this.picApkIcon.ImageLocation = path;
            }
        }

        public void ReloadTree()
        {
            this.categoryTree.LoadDirectory(this.project.Work, 0);
        }

        /// <summary>
        /// Does nothing when no node is selected, so it is safe to call from the Refresh button.
        /// </summary>
        public void RefreshSelectedNode()
        {
            FileNode node = this.categoryTree.GetSelectedFileNode();
            if (node != null)
            {
                this.categoryTree.RefreshNode(node);
            }
        }

        /// <summary>
        /// Assumes a node is selected, which holds when it is reached through the Edit button,
        /// since that button is enabled only for a selected file. A file that has vanished from
        /// disk gets a message, and its stale node is removed from the tree.
        /// </summary>
        private void Edit_Click(object sender, EventArgs e)
        {
            DocumentFile document = this.GetSelectedNode().GetDocument();
            if (document.Exists())
            {
                this.OpenDocument(document);
            }
            else
            {
                MessageBoxHelper.ShowMessage(Localizer.GetString("sTipFileNotExists"));
                this.GetSelectedNode().Remove();
            }
        }

        /// <summary>
        /// Routes through PerformClick so the Edit button's enabled state decides the outcome;
        /// double-clicking a folder therefore does nothing here.
        /// </summary>
        private void CategoryTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.tbtnEdit.PerformClick();
            }
        }

        /// <summary>
        /// Acts only on file entries, and folders fall through silently. External file types go to
        /// the shell. A document already open in an editor tab is just brought forward. Otherwise
        /// it opens in a new tab with the encoding detected by AppEnvironment's current project,
        /// not by this pane's project field.
        /// </summary>
        private void OpenDocument(DocumentFile document)
        {
            if (document.GetCategory() == EntryCategory.File)
            {
                if (FileFilterHelper.IsExternalFileType(document.GetExtension()))
                {
                    BrowserLauncher.Open(document.GetFullPath());
                }
                else if (WorkspacePanel.EditorPane.editorTabs.SelectIfOpen(document))
                {
                }
                else
                {
                    WorkspacePanel.EditorPane.editorTabs.OpenDocument(document, AppEnvironment.AppEnvironment.CurrentProject.DetectFileEncoding(document));
                }
            }
        }

        /// <summary>
        /// Files are highlighted in their containing folder, while folders are opened directly; any
        /// other category does nothing.
        /// </summary>
        private void OpenFolder_Click(object sender, EventArgs e)
        {
            FileNode node = this.categoryTree.GetSelectedFileNode();
            if (node != null)
            {
                DocumentFile document = node.GetDocument();
                switch (document.GetCategory())
                {
                    case EntryCategory.File:
                        BrowserLauncher.SelectInExplorer(document.GetFullPath());
                        return;

                    case EntryCategory.Folder:
                        BrowserLauncher.Open(document.GetFullPath());
                        return;
                }
            }
        }

        /// <summary>
        /// Recomputes every toolbar state from the new selection. Edit and Rename are enabled only
        /// for files, Refresh only for folders, and Open Folder and Delete for any file node. Add
        /// Files is enabled for both files and folders because AddFiles_Click falls back to a
        /// file's parent folder.
        /// </summary>
        private void CategoryTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FileNode node = e.Node as FileNode;
            if (node != null)
            {
                DocumentFile document = node.GetDocument();
                this.fivFileInfo.ShowEntry(document);
                this.tbtnEdit.Enabled = document.GetCategory() == EntryCategory.File;
                this.tbtnRefresh.Enabled = document.GetCategory() == EntryCategory.Folder;
                this.tbtnOpenFolder.Enabled = this.tbtnDelete.Enabled = node != null;
                this.tbtnRename.Enabled = (this.GetSelectedNode() != null) && (this.GetSelectedNode().GetDocument().GetCategory() == EntryCategory.File);
                this.tbtnAddFiles.Enabled = this.GetSelectedNode() != null;
            }
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            this.RefreshSelectedNode();
        }

        /// <summary>
        /// Clicking the main part of the split button just opens the drop-down, so both halves of
        /// the button behave the same.
        /// </summary>
        private void QuickOpen_ButtonClick(object sender, EventArgs e)
        {
            this.tbtnQuickOpen.ShowDropDown();
        }

        /// <summary>
        /// Each item's Tag holds a path relative to the working folder. A missing file shows a
        /// message, and a file with no matching tree node does nothing.
        /// </summary>
        private void QuickOpenItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (Directory.Exists(this.project.Work))
            {
                string path = Path.Combine(this.project.Work, item.Tag.ToString());
                if (File.Exists(path))
                {
                    // With Work "C:\w" and Tag "res/values/strings.xml", Combine gives
                    // "C:\w\res/values/strings.xml". The Replace strips "C:\w" and the prefix
                    // restores it, and that string is what FindNode looks up as a WindowsPath.
                    path = this.project.Work + path.Replace(this.project.Work, string.Empty);
                    FileNode node = this.categoryTree.FindNode(new WindowsPath(path));
                    if (node != null)
                    {
                        this.OpenDocument(node.GetDocument());
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage(Localizer.GetString("sTipNoFavouriteFile"));
                }
            }
        }

        /// <summary>
        /// Holding Shift cancels this menu so that CategoryTree_MouseClick can show the shell menu
        /// instead. Otherwise each item mirrors its toolbar button, and Show System Menus follows
        /// the Open Folder state.
        /// </summary>
        private void CmsOpNode_Opening(object sender, CancelEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                e.Cancel = true;
            }
            else
            {
                this.tmiEdit.Enabled = this.tbtnEdit.Enabled;
                this.tmiOpenFolder.Enabled = this.tmiDelete.Enabled = this.tmiShowSysMenus.Enabled = this.tbtnOpenFolder.Enabled;
                this.tmiRefresh.Enabled = this.tbtnRefresh.Enabled;
                this.tmiAddFiles.Enabled = this.tbtnAddFiles.Enabled;
                this.tmiRename.Enabled = this.tbtnRename.Enabled;
            }
        }

        /// <summary>
        /// Builds the shell context menu for the selected entry's full path. Any exception from
        /// showing it is swallowed, so a failing shell menu leaves the pane unaffected.
        /// </summary>
        private void ShowSysMenus_Click(object sender, EventArgs e)
        {
            if (this.categoryTree.GetSelectedFileNode() != null)
            {
                GongSolutions.Shell.ShellContextMenu menu = new GongSolutions.Shell.ShellContextMenu(new GongSolutions.Shell.ShellItem(this.GetSelectedNode().GetDocument().GetFullPath()));
                try
                {
                    menu.ShowContextMenu(this, this.lastMouseLocation);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Only a Yes answer proceeds, and No or Cancel leave everything as it was. The tree node
        /// is removed only after BrowserLauncher.Delete returns without throwing; on an exception
        /// the tree is left unchanged and the message is shown.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            FileNode node = this.categoryTree.GetSelectedFileNode();
            if ((node != null) && (MessageBoxHelper.ShowMessageWithButtons(this, Localizer.GetString("sAskDelFileOrFolder"), Localizer.GetString("sTipConfirm"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes))
            {
                DocumentFile document = node.GetDocument();
                try
                {
                    BrowserLauncher.Delete(document);
                    node.Remove();
                }
                catch (Exception exception)
                {
                    MessageBoxHelper.ShowMessage("Error: " + exception.Message);
                }
            }
        }

        /// <summary>
        /// Shift+right-click detaches cmsOpNode and shows the shell menu for the node under the
        /// pointer, which may differ from the selected node. Any other click reattaches cmsOpNode,
        /// so the custom menu comes back on the next plain right-click.
        /// </summary>
        private void CategoryTree_MouseClick(object sender, MouseEventArgs e)
        {
            this.lastMouseLocation = e.Location;
            if ((e.Button == MouseButtons.Right) && ((Control.ModifierKeys & Keys.Shift) == Keys.Shift))
            {
                this.categoryTree.ContextMenuStrip = null;
                FileNode node = this.categoryTree.GetNodeAt(e.X, e.Y) as FileNode;
                if (node != null)
                {
                    GongSolutions.Shell.ShellContextMenu menu = new GongSolutions.Shell.ShellContextMenu(new GongSolutions.Shell.ShellItem(node.GetDocument().GetFullPath()));
                    try
                    {
                        menu.ShowContextMenu(this, this.lastMouseLocation);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                this.categoryTree.ContextMenuStrip = this.cmsOpNode;
            }
        }

        /// <summary>
        /// Reads the package name from AppEnvironment's current project rather than this.project.
        /// The dialog gets whatever icon location ShowProjectInfo last set.
        /// </summary>
        private void ApkInfo_Click(object sender, EventArgs e)
        {
            if ((AppEnvironment.AppEnvironment.CurrentProject != null) && (AppEnvironment.AppEnvironment.CurrentProject.GetApkInfo() != null))
            {
                ImageInfoDialog dialog = new ImageInfoDialog {
                    ImagePath = this.picApkIcon.ImageLocation,
                    PackageName = AppEnvironment.AppEnvironment.CurrentProject.GetApkInfo().GetPackageName()
                };
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Hides each entry whose file is absent under the working folder, and re-shows it if the
        /// file appears later. Items without a Tag are left as they are.
        /// </summary>
        private void QuickOpen_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in this.tbtnQuickOpen.DropDownItems)
            {
                if (item.Tag != null)
                {
                    string path = Path.Combine(this.project.Work, item.Tag.ToString());
                    item.Visible = File.Exists(path);
                }
            }
        }

        /// <summary>
        /// Assumes a node is selected. When that node is a file, its parent folder becomes the
        /// target. Each chosen file is copied under its own name into that folder, and a failure
        /// such as an existing target is reported per file, so the remaining files are still
        /// copied. A child node is added only after its copy succeeds.
        /// </summary>
        private void AddFiles_Click(object sender, EventArgs e)
        {
            FileNode node = this.categoryTree.GetSelectedFileNode();
            if (node.GetDocument().GetCategory() != EntryCategory.Folder)
            {
                node = node.GetParentNode();
            }
            if ((node.GetDocument().GetCategory() == EntryCategory.Folder) && (this.ofdAddFiles.ShowDialog(this) == DialogResult.OK))
            {
                foreach (string fileName in this.ofdAddFiles.FileNames)
                {
                    string destFileName = Path.Combine(node.GetDocument().GetFullPath(), new FileInfo(fileName).Name);
                    try
                    {
                        File.Copy(fileName, destFileName);
                        node.AddChild(new DocumentFile(destFileName));
                    }
                    catch (Exception exception)
                    {
                        MessageBoxHelper.ShowMessage(Localizer.GetString("sTipFailedCopyFile") + exception.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Only files are renamed, and the dialog is prefilled with the current name. A name
        /// containing any of RenameDialog.InvalidFileNameChars is rejected before touching disk.
        /// The new path stays in the same directory, so "a.xml" in "C:\w\res" becomes
        /// "C:\w\res\b.xml". The node text and document path are updated only after File.Move
        /// succeeds.
        /// </summary>
        private void Rename_Click(object sender, EventArgs e)
        {
            FileNode node = this.categoryTree.GetSelectedFileNode();
            if (node != null)
            {
                DocumentFile document = node.GetDocument();
                if ((document != null) && (document.GetCategory() == EntryCategory.File))
                {
                    RenameDialog dialog = new RenameDialog {
                        promptLabel = { Text = Localizer.GetString("sTipEnterNewFileName") }
                    };
                    string fileName = document.GetFullPath();
                    string name = new FileInfo(fileName).Name;
                    dialog.Msg = name;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        name = dialog.Msg;
                        if (name.IndexOfAny(RenameDialog.InvalidFileNameChars) != -1)
                        {
                            MessageBoxHelper.ShowMessage(Localizer.GetString("sTipInvalidFileName"));
                        }
                        else
                        {
                            string newPath = Path.Combine(new FileInfo(fileName).Directory.FullName, name);
                            try
                            {
                                File.Move(fileName, newPath);
                                node.Text = name;
                                node.GetDocument().SetFullPath(newPath);
                            }
                            catch (Exception exception)
                            {
                                MessageBoxHelper.ShowMessage(Localizer.GetString("sTipFailedRenameFile") + exception.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// components owns the image list and context menu created with it, so disposing it
        /// releases them together with the pane.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. scProject1 stacks the header-and-tree area above the file info pane,
        /// which is the fixed panel. scProject2 stacks the icon and summary header, which is fixed,
        /// above the toolbar and the sorted tree. Toolbar buttons start disabled until a selection
        /// or LoadProject enables them. The Quick Open items carry their relative file paths in Tag
        /// for the Quick Open handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ProjectPane));
            this.ilTvSrcFiles = new ImageList(this.components);
            this.scProject1 = new ResizableSplitContainer();
            this.scProject2 = new ResizableSplitContainer();
            this.lblApkInfo = new Label();
            this.picApkIcon = new PictureBox();
            this.categoryTree = new CategoryTreeView();
            this.cmsOpNode = new ContextMenuStrip(this.components);
            this.tmiEdit = new ToolStripMenuItem();
            this.tmiOpenFolder = new ToolStripMenuItem();
            this.tmiRefresh = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.tmiShowSysMenus = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.tmiAddFiles = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.tmiRename = new ToolStripMenuItem();
            this.tmiDelete = new ToolStripMenuItem();
            this.toolStrip3 = new ToolStrip();
            this.tbtnRefresh = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tbtnEdit = new ToolStripButton();
            this.tbtnOpenFolder = new ToolStripButton();
            this.tbtnDelete = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tbtnQuickOpen = new ToolStripSplitButton();
            this.androidManifestxmlToolStripMenuItem = new ToolStripMenuItem();
            this.publicxmlToolStripMenuItem = new ToolStripMenuItem();
            this.stringsxmlToolStripMenuItem = new ToolStripMenuItem();
            this.dimensxmlToolStripMenuItem = new ToolStripMenuItem();
            this.arraysxmlToolStripMenuItem = new ToolStripMenuItem();
            this.stylesxmlToolStripMenuItem = new ToolStripMenuItem();
            this.colorsxmlToolStripMenuItem = new ToolStripMenuItem();
            this.attrsxmlToolStripMenuItem = new ToolStripMenuItem();
            this.fivFileInfo = new FileInfoPane();
            this.ofdAddFiles = new OpenFileDialog();
            this.tbtnAddFiles = new ToolStripButton();
            this.tbtnRename = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.scProject1.Panel1.SuspendLayout();
            this.scProject1.Panel2.SuspendLayout();
            this.scProject1.SuspendLayout();
            this.scProject2.Panel1.SuspendLayout();
            this.scProject2.Panel2.SuspendLayout();
            this.scProject2.SuspendLayout();
            ((ISupportInitialize) this.picApkIcon).BeginInit();
            this.cmsOpNode.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            base.SuspendLayout();
            this.ilTvSrcFiles.ImageStream = (ImageListStreamer) manager.GetObject("ilTvSrcFiles.ImageStream");
            this.ilTvSrcFiles.TransparentColor = Color.Transparent;
            this.ilTvSrcFiles.Images.SetKeyName(0, "apk.png");
            this.ilTvSrcFiles.Images.SetKeyName(1, "Folder.png");
            this.ilTvSrcFiles.Images.SetKeyName(2, "XmlFile.png");
            this.ilTvSrcFiles.Images.SetKeyName(3, "Image.png");
            this.ilTvSrcFiles.Images.SetKeyName(4, "Library.png");
            this.ilTvSrcFiles.Images.SetKeyName(5, "CodeFile.png");
            this.ilTvSrcFiles.Images.SetKeyName(6, "Audio.png");
            this.scProject1.BackColor = SystemColors.Control;
            this.scProject1.Cursor = Cursors.Default;
            this.scProject1.Dock = DockStyle.Fill;
            this.scProject1.FixedPanel = FixedPanel.Panel2;
            this.scProject1.ForeColor = SystemColors.WindowText;
            this.scProject1.Location = new Point(0, 0);
            this.scProject1.Name = "scProject1";
            this.scProject1.Orientation = Orientation.Horizontal;
            this.scProject1.Panel1.Controls.Add(this.scProject2);
            this.scProject1.Panel1MinimumExtent = 0;
            this.scProject1.Panel2.BackColor = SystemColors.Control;
            this.scProject1.Panel2.Controls.Add(this.fivFileInfo);
            this.scProject1.Panel2MinimumExtent = 0;
            this.scProject1.Size = new Size(0xe8, 0x1f1);
            this.scProject1.SplitterDistance = 390;
            this.scProject1.GripSize = 9;
            this.scProject1.TabIndex = 1;
            this.scProject2.CollapsePanel = ResizableSplitContainer.CollapseTarget.None;
            this.scProject2.Cursor = Cursors.Default;
            this.scProject2.Dock = DockStyle.Fill;
            this.scProject2.FixedPanel = FixedPanel.Panel1;
            this.scProject2.Location = new Point(0, 0);
            this.scProject2.Name = "scProject2";
            this.scProject2.Orientation = Orientation.Horizontal;
            this.scProject2.Panel1.Controls.Add(this.lblApkInfo);
            this.scProject2.Panel1.Controls.Add(this.picApkIcon);
            this.scProject2.Panel1MinimumExtent = 0;
            this.scProject2.Panel2.Controls.Add(this.categoryTree);
            this.scProject2.Panel2.Controls.Add(this.toolStrip3);
            this.scProject2.Panel2MinimumExtent = 0;
            this.scProject2.Size = new Size(0xe8, 390);
            this.scProject2.SplitterDistance = 0x36;
            this.scProject2.GripSize = 9;
            this.scProject2.TabIndex = 0;
            this.lblApkInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblApkInfo.BackColor = SystemColors.Control;
            this.lblApkInfo.Cursor = Cursors.Hand;
            this.lblApkInfo.FlatStyle = FlatStyle.System;
            this.lblApkInfo.Location = new Point(0x39, 3);
            this.lblApkInfo.Name = "lblApkInfo";
            this.lblApkInfo.Padding = new Padding(4);
            this.lblApkInfo.Size = new Size(170, 0x30);
            this.lblApkInfo.TabIndex = 14;
            this.lblApkInfo.Text = "`";
            this.lblApkInfo.Click += new EventHandler(this.ApkInfo_Click);
            this.picApkIcon.BackColor = Color.Transparent;
            this.picApkIcon.BackgroundImageLayout = ImageLayout.Stretch;
            this.picApkIcon.Cursor = Cursors.Hand;
            this.picApkIcon.ImageLocation = "";
            this.picApkIcon.Location = new Point(3, 3);
            this.picApkIcon.Name = "picApkIcon";
            this.picApkIcon.Size = new Size(0x30, 0x30);
            this.picApkIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.picApkIcon.TabIndex = 2;
            this.picApkIcon.TabStop = false;
            this.picApkIcon.Click += new EventHandler(this.ApkInfo_Click);
            this.categoryTree.ContextMenuStrip = this.cmsOpNode;
            this.categoryTree.Dock = DockStyle.Fill;
            this.categoryTree.SetAutoExpand(false);
            this.categoryTree.HideSelection = false;
            this.categoryTree.ImageIndex = 0;
            this.categoryTree.ImageList = this.ilTvSrcFiles;
            this.categoryTree.Location = new Point(0, 0x19);
            this.categoryTree.Name = "CategoryTree";
            this.categoryTree.SelectedImageIndex = 0;
            this.categoryTree.SetSelectedFileNode(null);
            this.categoryTree.Size = new Size(0xe8, 0x12e);
            this.categoryTree.Sorted = true;
            this.categoryTree.TabIndex = 0x11;
            this.categoryTree.AfterSelect += new TreeViewEventHandler(this.CategoryTree_AfterSelect);
            this.categoryTree.MouseClick += new MouseEventHandler(this.CategoryTree_MouseClick);
            this.categoryTree.MouseDoubleClick += new MouseEventHandler(this.CategoryTree_MouseDoubleClick);
            this.cmsOpNode.Items.AddRange(new ToolStripItem[] { this.tmiEdit, this.tmiOpenFolder, this.tmiRefresh, this.toolStripMenuItem3, this.tmiShowSysMenus, this.toolStripMenuItem2, this.tmiAddFiles, this.toolStripMenuItem1, this.tmiRename, this.tmiDelete });
            this.cmsOpNode.Name = "cmsOpNode";
            this.cmsOpNode.Size = new Size(0xc4, 0xc6);
            this.cmsOpNode.Opening += new CancelEventHandler(this.CmsOpNode_Opening);
            this.tmiEdit.Image = Net.Raldevan.ApkIDE.Properties.Resources.Edit;
            this.tmiEdit.Name = "tmiEdit";
            this.tmiEdit.Size = new Size(0xc3, 0x16);
            this.tmiEdit.Text = "&Edit";
            this.tmiEdit.Click += new EventHandler(this.Edit_Click);
            this.tmiOpenFolder.Image = Net.Raldevan.ApkIDE.Properties.Resources.OpenFolder;
            this.tmiOpenFolder.Name = "tmiOpenFolder";
            this.tmiOpenFolder.Size = new Size(0xc3, 0x16);
            this.tmiOpenFolder.Text = "Open &Folder";
            this.tmiOpenFolder.Click += new EventHandler(this.OpenFolder_Click);
            this.tmiRefresh.Image = Net.Raldevan.ApkIDE.Properties.Resources.refresh;
            this.tmiRefresh.Name = "tmiRefresh";
            this.tmiRefresh.Size = new Size(0xc3, 0x16);
            this.tmiRefresh.Text = "&Refresh";
            this.tmiRefresh.Click += new EventHandler(this.Refresh_Click);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(0xc0, 6);
            this.tmiShowSysMenus.Image = Net.Raldevan.ApkIDE.Properties.Resources.SystemMenus;
            this.tmiShowSysMenus.Name = "tmiShowSysMenus";
            this.tmiShowSysMenus.Size = new Size(0xc3, 0x16);
            this.tmiShowSysMenus.Text = "Show &System Menus";
            this.tmiShowSysMenus.Click += new EventHandler(this.ShowSysMenus_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(0xc0, 6);
            this.tmiAddFiles.Image = Net.Raldevan.ApkIDE.Properties.Resources.Add;
            this.tmiAddFiles.Name = "tmiAddFiles";
            this.tmiAddFiles.Size = new Size(0xc3, 0x16);
            this.tmiAddFiles.Text = "&Add Files";
            this.tmiAddFiles.Click += new EventHandler(this.AddFiles_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(0xc0, 6);
            this.tmiRename.Image = Net.Raldevan.ApkIDE.Properties.Resources.Rename;
            this.tmiRename.Name = "tmiRename";
            this.tmiRename.Size = new Size(0xc3, 0x16);
            this.tmiRename.Text = "&Rename";
            this.tmiRename.Click += new EventHandler(this.Rename_Click);
            this.tmiDelete.Image = Net.Raldevan.ApkIDE.Properties.Resources.Delete;
            this.tmiDelete.Name = "tmiDelete";
            this.tmiDelete.Size = new Size(0xc3, 0x16);
            this.tmiDelete.Text = "&Delete";
            this.tmiDelete.Click += new EventHandler(this.Delete_Click);
            this.toolStrip3.Items.AddRange(new ToolStripItem[] { this.tbtnRefresh, this.toolStripSeparator2, this.tbtnOpenFolder, this.tbtnEdit, this.toolStripSeparator3, this.tbtnAddFiles, this.tbtnRename, this.tbtnDelete, this.toolStripSeparator1, this.tbtnQuickOpen });
            this.toolStrip3.Location = new Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new Size(0xe8, 0x19);
            this.toolStrip3.TabIndex = 0x12;
            this.tbtnRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnRefresh.Enabled = false;
            this.tbtnRefresh.Image = Net.Raldevan.ApkIDE.Properties.Resources.refresh;
            this.tbtnRefresh.ImageTransparentColor = Color.Magenta;
            this.tbtnRefresh.Name = "tbtnRefresh";
            this.tbtnRefresh.Size = new Size(0x17, 0x16);
            this.tbtnRefresh.Text = "Refresh";
            this.tbtnRefresh.Click += new EventHandler(this.Refresh_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 0x19);
            this.tbtnEdit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnEdit.Enabled = false;
            this.tbtnEdit.Image = Net.Raldevan.ApkIDE.Properties.Resources.Edit;
            this.tbtnEdit.ImageTransparentColor = Color.Magenta;
            this.tbtnEdit.Name = "tbtnEdit";
            this.tbtnEdit.Size = new Size(0x17, 0x16);
            this.tbtnEdit.Text = "Edit";
            this.tbtnEdit.Click += new EventHandler(this.Edit_Click);
            this.tbtnOpenFolder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnOpenFolder.Enabled = false;
            this.tbtnOpenFolder.Image = Net.Raldevan.ApkIDE.Properties.Resources.OpenFolder;
            this.tbtnOpenFolder.ImageTransparentColor = Color.Magenta;
            this.tbtnOpenFolder.Name = "tbtnOpenFolder";
            this.tbtnOpenFolder.Size = new Size(0x17, 0x16);
            this.tbtnOpenFolder.Text = "Open Folder";
            this.tbtnOpenFolder.Click += new EventHandler(this.OpenFolder_Click);
            this.tbtnDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnDelete.Enabled = false;
            this.tbtnDelete.Image = Net.Raldevan.ApkIDE.Properties.Resources.Delete;
            this.tbtnDelete.ImageTransparentColor = Color.Magenta;
            this.tbtnDelete.Name = "tbtnDelete";
            this.tbtnDelete.Size = new Size(0x17, 0x16);
            this.tbtnDelete.Text = "Delete";
            this.tbtnDelete.Click += new EventHandler(this.Delete_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 0x19);
            this.tbtnQuickOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnQuickOpen.DropDownItems.AddRange(new ToolStripItem[] { this.androidManifestxmlToolStripMenuItem, this.publicxmlToolStripMenuItem, this.stringsxmlToolStripMenuItem, this.dimensxmlToolStripMenuItem, this.arraysxmlToolStripMenuItem, this.stylesxmlToolStripMenuItem, this.colorsxmlToolStripMenuItem, this.attrsxmlToolStripMenuItem });
            this.tbtnQuickOpen.Enabled = false;
            this.tbtnQuickOpen.Image = Net.Raldevan.ApkIDE.Properties.Resources.Favorite;
            this.tbtnQuickOpen.ImageTransparentColor = Color.Magenta;
            this.tbtnQuickOpen.Name = "tbtnQuickOpen";
            this.tbtnQuickOpen.Size = new Size(0x20, 0x16);
            this.tbtnQuickOpen.Text = "Quick Open";
            this.tbtnQuickOpen.ButtonClick += new EventHandler(this.QuickOpen_ButtonClick);
            this.tbtnQuickOpen.DropDownOpening += new EventHandler(this.QuickOpen_DropDownOpening);
            this.androidManifestxmlToolStripMenuItem.Image = Net.Raldevan.ApkIDE.Properties.Resources.XmlFile;
            this.androidManifestxmlToolStripMenuItem.Name = "androidManeifestxmlToolStripMenuItem";
            this.androidManifestxmlToolStripMenuItem.Size = new Size(0xc4, 0x16);
            this.androidManifestxmlToolStripMenuItem.Tag = "AndroidManifest.xml";
            this.androidManifestxmlToolStripMenuItem.Text = "AndroidManifest.xml";
            this.androidManifestxmlToolStripMenuItem.Click += new EventHandler(this.QuickOpenItem_Click);
            this.publicxmlToolStripMenuItem.Image = Net.Raldevan.ApkIDE.Properties.Resources.XmlFile;
            this.publicxmlToolStripMenuItem.Name = "publicxmlToolStripMenuItem";
            this.publicxmlToolStripMenuItem.Size = new Size(0xc4, 0x16);
            this.publicxmlToolStripMenuItem.Tag = @"res/values/public.xml";
            this.publicxmlToolStripMenuItem.Text = "public.xml";
            this.publicxmlToolStripMenuItem.Click += new EventHandler(this.QuickOpenItem_Click);
            this.stringsxmlToolStripMenuItem.Image = Net.Raldevan.ApkIDE.Properties.Resources.XmlFile;
            this.stringsxmlToolStripMenuItem.Name = "stringsxmlToolStripMenuItem";
            this.stringsxmlToolStripMenuItem.Size = new Size(0xc4, 0x16);
            this.stringsxmlToolStripMenuItem.Tag = @"res/values/strings.xml";
            this.stringsxmlToolStripMenuItem.Text = "strings.xml";
            this.stringsxmlToolStripMenuItem.Click += new EventHandler(this.QuickOpenItem_Click);
            this.dimensxmlToolStripMenuItem.Image = (Image) manager.GetObject("dimensxmlToolStripMenuItem.Image");
            this.dimensxmlToolStripMenuItem.Name = "dimensxmlToolStripMenuItem";
            this.dimensxmlToolStripMenuItem.Size = new Size(0xc4, 0x16);
            this.dimensxmlToolStripMenuItem.Tag = @"res/values/dimens.xml";
            this.dimensxmlToolStripMenuItem.Text = "dimens.xml";
            this.dimensxmlToolStripMenuItem.Click += new EventHandler(this.QuickOpenItem_Click);
            this.arraysxmlToolStripMenuItem.Image = Net.Raldevan.ApkIDE.Properties.Resources.XmlFile;
            this.arraysxmlToolStripMenuItem.Name = "arraysxmlToolStripMenuItem";
            this.arraysxmlToolStripMenuItem.Size = new Size(0xc4, 0x16);
            this.arraysxmlToolStripMenuItem.Tag = @"res/values/arrays.xml";
            this.arraysxmlToolStripMenuItem.Text = "arrays.xml";
            this.arraysxmlToolStripMenuItem.Click += new EventHandler(this.QuickOpenItem_Click);
            this.stylesxmlToolStripMenuItem.Image = (Image) manager.GetObject("stylesxmlToolStripMenuItem.Image");
            this.stylesxmlToolStripMenuItem.Name = "stylesxmlToolStripMenuItem";
            this.stylesxmlToolStripMenuItem.Size = new Size(0xc4, 0x16);
            this.stylesxmlToolStripMenuItem.Tag = @"res/values/styles.xml";
            this.stylesxmlToolStripMenuItem.Text = "styles.xml";
            this.stylesxmlToolStripMenuItem.Click += new EventHandler(this.QuickOpenItem_Click);
            this.colorsxmlToolStripMenuItem.Image = Net.Raldevan.ApkIDE.Properties.Resources.XmlFile;
            this.colorsxmlToolStripMenuItem.Name = "colorsxmlToolStripMenuItem";
            this.colorsxmlToolStripMenuItem.Size = new Size(0xc4, 0x16);
            this.colorsxmlToolStripMenuItem.Tag = @"res/values/colors.xml";
            this.colorsxmlToolStripMenuItem.Text = "colors.xml";
            this.colorsxmlToolStripMenuItem.Click += new EventHandler(this.QuickOpenItem_Click);
            this.attrsxmlToolStripMenuItem.Image = (Image) manager.GetObject("attrsxmlToolStripMenuItem.Image");
            this.attrsxmlToolStripMenuItem.Name = "attrsxmlToolStripMenuItem";
            this.attrsxmlToolStripMenuItem.Size = new Size(0xc4, 0x16);
            this.attrsxmlToolStripMenuItem.Tag = @"res/values/attrs.xml";
            this.attrsxmlToolStripMenuItem.Text = "attrs.xml";
            this.attrsxmlToolStripMenuItem.Click += new EventHandler(this.QuickOpenItem_Click);
            this.fivFileInfo.Dock = DockStyle.Fill;
            this.fivFileInfo.Location = new Point(0, 0);
            this.fivFileInfo.Name = "fivFileInfo";
            this.fivFileInfo.ReplaceEnabled = false;
            this.fivFileInfo.Size = new Size(0xe8, 0x62);
            this.fivFileInfo.TabIndex = 0;
            this.ofdAddFiles.Filter = "*.*|*.*";
            this.ofdAddFiles.Multiselect = true;
            this.ofdAddFiles.RestoreDirectory = true;
            this.tbtnAddFiles.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnAddFiles.Enabled = false;
            this.tbtnAddFiles.Image = Net.Raldevan.ApkIDE.Properties.Resources.Add;
            this.tbtnAddFiles.ImageTransparentColor = Color.Magenta;
            this.tbtnAddFiles.Name = "tbtnAddFiles";
            this.tbtnAddFiles.Size = new Size(0x17, 0x16);
            this.tbtnAddFiles.Text = "toolStripButton1";
            this.tbtnAddFiles.Click += new EventHandler(this.AddFiles_Click);
            this.tbtnRename.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnRename.Enabled = false;
            this.tbtnRename.Image = Net.Raldevan.ApkIDE.Properties.Resources.Rename;
            this.tbtnRename.ImageTransparentColor = Color.Magenta;
            this.tbtnRename.Name = "tbtnRename";
            this.tbtnRename.Size = new Size(0x17, 0x16);
            this.tbtnRename.Text = "toolStripButton1";
            this.tbtnRename.Click += new EventHandler(this.Rename_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 0x19);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.scProject1);
            base.Name = "ProjectPane";
            base.Size = new Size(0xe8, 0x1f1);
            this.scProject1.Panel1.ResumeLayout(false);
            this.scProject1.Panel2.ResumeLayout(false);
            this.scProject1.ResumeLayout(false);
            this.scProject2.Panel1.ResumeLayout(false);
            this.scProject2.Panel2.ResumeLayout(false);
            this.scProject2.Panel2.PerformLayout();
            this.scProject2.ResumeLayout(false);
            ((ISupportInitialize) this.picApkIcon).EndInit();
            this.cmsOpNode.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
