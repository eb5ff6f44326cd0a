/*
 * Tab control in which each call to AddTreeGroup adds and selects a tab holding a tree of the
 * include rules from a search's settings. The tree's context menu expands or collapses every root,
 * or opens the Windows shell menu for the selected directory. Shift with a right click skips that
 * menu and instead shows the shell menu for the clicked directory, or for the parent of a clicked
 * node that is not a directory. Double-clicking a shell file node opens its file through OpenFile
 * and selects its text range.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using GongSolutions.Shell;
using SearchModel;
using Workspace;
using Net.Raldevan.ApkIDE.Properties;

namespace TreeBrowser
{
    public class ExplorerTabs : Controls.CustomTabControl
    {
        /// <summary>
        /// Last click point in a tree. The MouseClick handler sets it, and both shell menus use it
        /// as their position.
        /// </summary>
        private Point cmsLocation;

        public ExplorerTabs()
        {
            this.ShowToolTips = true;
        }

        public void AddTreeGroup(SearchSettings settings)
        {
            NodeTreeView tvGroup = new NodeTreeView();
            tvGroup.AddRange(settings.GetIncludeRules().ToArray());
            tvGroup.Font = new Font("宋体", 10.0f);

            ContextMenuStrip cmsOp = new ContextMenuStrip();
            ToolStripMenuItem miExpand = new ToolStripMenuItem(Localization.Localizer.GetString("sTipExpandAllNodes"));
            miExpand.Click += delegate(object o, EventArgs e)
            {
                foreach (TreeNode rootnode in tvGroup.Nodes)
                {
                    rootnode.ExpandAll();
                }
            };
            cmsOp.Items.Add(miExpand);
            miExpand = new ToolStripMenuItem(Localization.Localizer.GetString("sTipCloseAllNodes"));
            miExpand.Click += delegate(object o, EventArgs e)
            {
                foreach (TreeNode rootnode in tvGroup.Nodes)
                {
                    rootnode.Collapse(true);
                }
            };
            cmsOp.Items.Add(miExpand);
            miExpand = new ToolStripMenuItem(Localization.Localizer.GetString("sTmiShowSysMenus"));
            miExpand.Image = Resources.SystemMenus;
            miExpand.Click += delegate(object o, EventArgs e)
            {
                TreeNode selected = tvGroup.SelectedNode;
                // Only directory nodes get a shell menu here; any other selection does nothing.
                if (selected is DirectoryNodeBase)
                {
                    ShellContextMenu scm = new ShellContextMenu(new ShellItem(((DirectoryNodeBase)selected).GetFile().GetFullName()));
                    // Errors from showing the shell menu are swallowed, so a failure leaves the
                    // tree usable.
                    try
                    {
                        scm.ShowContextMenu(this, this.cmsLocation);
                    }
                    catch { }
                }
            };
            cmsOp.Opening += delegate(object o, CancelEventArgs e)
            {
                // Holding Shift cancels this menu, so it does not open alongside the shell menu
                // shown by the MouseClick handler.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    e.Cancel = true;
                }
            };
            cmsOp.Items.Add(miExpand);
            tvGroup.ContextMenuStrip = cmsOp;

            tvGroup.MouseDoubleClick += delegate(object o, MouseEventArgs e)
            {
                TreeNode ntFindFile = tvGroup.GetNodeAt(e.X, e.Y);
                if (ntFindFile == null)
                    return;

                if (ntFindFile is ShellFileNode)
                {
                    // The path comes from the parent directory node, and the node's Item is passed
                    // as the text range to select.
                    OpenFile(new Documents.DocumentFile(
                        ((ntFindFile.Parent as DirectoryNodeBase)).GetFile().GetFullName()), ((ShellFileNode)ntFindFile).Item);
                }
            };
            tvGroup.MouseClick += delegate(object o, MouseEventArgs e)
            {
                this.cmsLocation = e.Location;
                TreeNode ntFindFile = tvGroup.GetNodeAt(e.X, e.Y);
                if (ntFindFile == null)
                    return;

                if (e.Button == MouseButtons.Right && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // An empty strip replaces the menu for this click. The else branch restores
                    // cmsOp on the next click made without Shift and the right button.
                    tvGroup.ContextMenuStrip = new ContextMenuStrip();
                    if (!(ntFindFile is DirectoryNodeBase))
                        ntFindFile = ntFindFile.Parent;
                    ShellContextMenu scm = new ShellContextMenu(new ShellItem(((DirectoryNodeBase)ntFindFile).GetFile().GetFullName()));
                    try
                    {
                        scm.ShowContextMenu(this, this.cmsLocation);
                    }
                    catch { }
                }
                else
                {
                    tvGroup.ContextMenuStrip = cmsOp;
                }
            };
            tvGroup.Dock = DockStyle.Fill;

            string text = settings.Name;
            // Names containing a literal backslash-u are converted with AsciiToUnicode and
            // prefixed with "[U]". A space is then appended to every title.
            if (text.Contains("\\u"))
                text = "[U]" + Documents.TextConverter.AsciiToUnicode(text);
            text = text + " ";
            TabPage tabPage = new TabPage(text);
            tabPage.ToolTipText = settings.BuildDescription();
            if (!this.ShowToolTips)
                this.ShowToolTips = true;
            tabPage.Controls.Add(tvGroup);
            this.Controls.Add(tabPage);
            // The new tab is the last one, so this selects it.
            this.SelectedIndex = this.TabCount - 1;
        }

        private void OpenFile(Documents.DocumentFile fi, SearchModel.TextRange range)
        {
            if (null != fi && fi.GetCategory() == Documents.EntryCategory.File)
            {
                // External file types are handed to BrowserLauncher and get no text selection.
                if (Documents.FileFilterHelper.IsExternalFileType(fi.GetExtension()))
                {
                    SystemUtilities.BrowserLauncher.Open(fi.GetFullPath());
                    return;
                }
                else if (WorkspacePanel.EditorPane.editorTabs.SelectIfOpen(fi))
                {
                }
                else
                {
                    // A file that is not yet open is opened with the encoding the current project
                    // detects for it. In both branches the document is then found and the range is
                    // selected.
                    WorkspacePanel.EditorPane.editorTabs.OpenDocument(fi, AppEnvironment.AppEnvironment.CurrentProject.DetectFileEncoding(fi));
                }
                WorkspacePanel.EditorPane.editorTabs.FindDocument(fi).SelectText(range.GetStart(), range.GetLength());
            }
        }
    }
}
