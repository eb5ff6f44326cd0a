/*
 * Hosts a tabbed set of document editors under a toolbar and sends every toolbar button, edit-menu
 * item and context-menu item to the editor in the selected tab, fetched fresh through
 * editorTabs.GetSelectCtrl(). The toolbar buttons' Enabled flags hold the shared state: the edit
 * menu and the editor context menu copy those flags each time they open. Notifications from the
 * tab control keep the Save button, the encoding box and the toolbar's enabled state current. A
 * tab change also moves the project tree's selection to the shown file. InitializeComponent must
 * run before the constructor fills the encoding box and registers listeners, because it creates
 * those controls.
 */
using ApkIde.Project;
using Documents;
using EncodingInfo;
using Net.Raldevan.ApkIDE.Properties;
using PathUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Trees;
using Workspace;

namespace Editors
{
    /// <summary>
    /// A workspace panel that holds the editor tabs, the toolbar and three context menus: an Edit
    /// menu, a menu given to each editor, and a menu for the tab strip.
    /// </summary>
    public class EditorPane : WorkspacePanel
    {
        #region Fields

        private IContainer components;
        internal EditorTabControl editorTabs;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator5;
        internal ToolStrip toolbar;
        private ContextMenuStrip cmsEditMenu;
        private ToolStripMenuItem miSave;
        private ToolStripMenuItem miReload;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem miUndo;
        private ToolStripMenuItem miRedo;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem miCopy;
        private ToolStripMenuItem miCut;
        private ToolStripMenuItem miPaste;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem miFind;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem miOpenFolder;
        private ToolStripMenuItem miOpenJavaSrc;
        private ToolStripMenuItem miOpenInSysEditor;
        internal ToolStripMenuItem editMenu;
        private ContextMenuStrip cmsOpEdit;
        private ToolStripMenuItem tmiUndo;
        private ToolStripMenuItem tmiRedo;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem tmiCopy;
        private ToolStripMenuItem tmiCut;
        private ToolStripMenuItem tmiPaste;
        private ToolStripButton tbtnSave;
        private ToolStripButton tbtnReload;
        private ToolStripButton tbtnCopy;
        private ToolStripButton tbtnCut;
        private ToolStripButton tbtnPaste;
        private ToolStripButton tbtnUndo;
        private ToolStripButton tbtnRedo;
        private ToolStripButton tbtnFind;
        private ToolStripButton tbtnOpenFolder;
        private ToolStripButton tbtnOpenJavaSrc;
        private ToolStripButton tbtnOpenInSysEditor;
        private ToolStripComboBox tcbxEncoding;
        private ToolStripButton tbtnSaveAll;
        private ContextMenuStrip cmsEditorTabs;
        private ToolStripMenuItem tmiCloseSelEditor;
        private ToolStripMenuItem tmiCloseAllEditors;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tmiOpenFolder;
        private ToolStripMenuItem tmiMaximizeEditor;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tmiSendToSearch;
        private ToolStripButton tbtnSendToSearch;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem miSendToSearch;
        private ToolStripMenuItem miGotoLine;
        private ToolStripMenuItem tmiSchConvertToAscII;
        private ToolStripMenuItem tmiSchConvertToUnicode;
        private ToolStripMenuItem miConvertToAscII;
        private ToolStripMenuItem miConvertToUnicode;
        private ToolStripMenuItem miSendToSearchBox;
        private ToolStripMenuItem tmiSendToSearchBox;
        private ToolStripMenuItem miSelectAll;
        private ToolStripMenuItem tmiSelectAll;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls first, then lists every encoding that System.Text reports, and only
        /// then subscribes to the tab notifications, which depend on those controls.
        /// </summary>
        public EditorPane()
        {
            InitializeComponent();
            // Each system encoding is wrapped in an EncodingItem so the combo box can show it. Its
            // position in the list is the order GetEncodings returns.
            System.Text.EncodingInfo[] encodings = System.Text.Encoding.GetEncodings();
            EncodingItem[] items = new EncodingItem[encodings.Length];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new EncodingItem(encodings[i].GetEncoding());
            }
            tcbxEncoding.Items.AddRange(items);

            editorTabs.AddListener_TabSaved(onTabSaved);
            editorTabs.AddListener_TabReload(onTabReload);
            editorTabs.AddListener_TabChanged(onTabChange);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The Show* properties hide or show commands. The getter reads only the toolbar button.
        /// ShowSave, ShowSaveAll and ShowOpenJavaSrc affect only the toolbar button; the others
        /// also set the matching editor context-menu item.
        /// </summary>
        public bool ShowSave
        {
            get { return tbtnSave.Visible; }
            set { tbtnSave.Visible = value; }
        }

        public bool ShowSaveAll
        {
            get { return tbtnSaveAll.Visible; }
            set { tbtnSaveAll.Visible = value; }
        }

        public bool ShowSearch
        {
            get { return tbtnSendToSearch.Visible; }
            set { tbtnSendToSearch.Visible = tmiSendToSearch.Visible = value; }
        }

        public bool ShowUndo
        {
            get { return tbtnUndo.Visible; }
            set { tbtnUndo.Visible = tmiUndo.Visible = value; }
        }

        public bool ShowRedo
        {
            get { return tbtnRedo.Visible; }
            set { tbtnRedo.Visible = tmiRedo.Visible = value; }
        }

        public bool ShowCut
        {
            get { return tbtnCut.Visible; }
            set { tbtnCut.Visible = tmiCut.Visible = value; }
        }

        public bool ShowPaste
        {
            get { return tbtnPaste.Visible; }
            set { tbtnPaste.Visible = tmiPaste.Visible = value; }
        }

        public bool ShowOpenJavaSrc
        {
            get { return tbtnOpenJavaSrc.Visible; }
            set { tbtnOpenJavaSrc.Visible = value; }
        }

        #endregion

        #region Events
        // 保存
        private void onSave_Clicked(object sender, EventArgs e)
        {
            // With no tab open this does nothing. After saving, Save is disabled until the
            // TabSaved notification enables it again.
            DocumentEditor ctrl = editorTabs.GetSelectCtrl();
            if (ctrl != null)
            {
                ctrl.Save();
                tbtnSave.Enabled = false;
            }
        }

        // 保存所有tab
        private void onSaveAll_Clicked(object sender, EventArgs e)
        {
            // Only editors whose Saved flag is false are written. Save is disabled afterwards even
            // when no tab is open.
            foreach (DocumentEditor item in editorTabs.GetCtrls())
            {
                if (!item.Saved)
                {
                    item.Save();
                }
            }
            tbtnSave.Enabled = false;
        }

        // 重装载
        private void onReload_Clicked(object sender, EventArgs e)
        {
            DocumentEditor ctrl = editorTabs.GetSelectCtrl();
            if (ctrl != null)
            {
                // The reloaded editor shows the file as stored, so Save is disabled.
                ctrl.Reload(false);
                tbtnSave.Enabled = false;
            }
        }

        // 复制
        private void onCopy_Clicked(object sender, EventArgs e)
        {
            // This handler and the ones like it ask the tab control for the current editor at
            // click time, and do nothing when no tab is open.
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().Copy();
            }
        }

        // 剪切
        private void onCut_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().Cut();
            }
        }

        // 粘贴
        private void onPaste_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().Paste();
            }
        }

        // 撤销
        private void onUndo_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().Undo();
            }
        }

        // 重做
        private void onRedo_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().Redo();
            }
        }

        private void onFind_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().ShowFindAndReplaceDialog();
            }
        }

        private void onOpenFolder_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().OpenFolder();
            }
        }

        /// <summary>
        /// Only EditorTextBox editors can open Java source. The button's enabled state for other
        /// editors is set in onTabChange.
        /// </summary>
        private void onOpenJavaSrc_Clicked(object sender, EventArgs e)
        {
            DocumentEditor ctrl = editorTabs.GetSelectCtrl();
            if (ctrl != null && ctrl is EditorTextBox)
            {
                (ctrl as EditorTextBox).OpenJavaSource();
            }
        }

        private void onOpenInSysEditor_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().OpenInSysEditor();
            }
        }

        /// <summary>
        /// Applies the chosen encoding to the file behind the selected editor. Selecting an item in
        /// code, as onTabChange does, also raises this event when the index changes.
        /// </summary>
        private void onSelectEncoding_Changed(object sender, EventArgs e)
        {
            DocumentEditor ctrl = editorTabs.GetSelectCtrl();
            if (ctrl != null)
            {
                ctrl.MFile.SetEncoding((tcbxEncoding.SelectedItem as EncodingItem).Item);
            }
        }

        /// <summary>
        /// Runs as the editor context menu opens and copies the enabled state of the listed toolbar
        /// buttons, so the menu and toolbar stay in agreement.
        /// </summary>
        private void onUndo_Opening(object sender, CancelEventArgs e)
        {
            tmiUndo.Enabled = tbtnUndo.Enabled;
            tmiRedo.Enabled = tbtnRedo.Enabled;
            tmiCopy.Enabled = tbtnCopy.Enabled;
            tmiCut.Enabled = tbtnCut.Enabled;
            tmiPaste.Enabled = tbtnPaste.Enabled;
            tmiSendToSearch.Enabled = tbtnSendToSearch.Enabled;
        }

        /// <summary>
        /// Same synchronisation for the Edit drop-down, run when it opens. Items added here need a
        /// matching toolbar button to copy from.
        /// </summary>
        private void onEditMenu_Opening(object sender, EventArgs e)
        {
            miSave.Enabled = tbtnSave.Enabled;
            miReload.Enabled = tbtnReload.Enabled;
            miUndo.Enabled = tbtnUndo.Enabled;
            miRedo.Enabled = tbtnRedo.Enabled;
            miCopy.Enabled = tbtnCopy.Enabled;
            miCut.Enabled = tbtnCut.Enabled;
            miPaste.Enabled = tbtnPaste.Enabled;
            miFind.Enabled = tbtnFind.Enabled;
            miOpenFolder.Enabled = tbtnOpenFolder.Enabled;
            miOpenJavaSrc.Enabled = tbtnOpenJavaSrc.Enabled;
            miOpenInSysEditor.Enabled = tbtnOpenInSysEditor.Enabled;
            miSendToSearch.Enabled = tbtnSendToSearch.Enabled;
        }

        /// <summary>
        /// One handler serves both tab-strip items and tells them apart by sender. Close acts on
        /// SelectedIndex, which onMouseDown_SelectTab has already moved to the clicked tab.
        /// </summary>
        private void onContextMenuStrip_Click(object sender, EventArgs e)
        {
            if (sender == tmiCloseSelEditor)
            {
                editorTabs.CloseTab(editorTabs.SelectedIndex);
            }
            else if (sender == tmiCloseAllEditors)
            {
                editorTabs.CloseAll();
            }
        }

        /// <summary>
        /// Menu item and tab double-click both toggle the expanded state through the inherited
        /// ToggleExpandState.
        /// </summary>
        private void onDoubleClick_Maximize(object sender, EventArgs e)
        {
            ToggleExpandState();
        }

        private void onDoubleClick_Maximize_Restore(object sender, EventArgs e)
        {
            ToggleExpandState();
        }

        /// <summary>
        /// MouseDown from any button selects the tab under the pointer, so a right-click picks the
        /// tab before cmsEditorTabs opens. Example: a click inside GetTabRect(1) sets SelectedIndex
        /// to 1. A click outside every tab rectangle leaves the selection unchanged.
        /// </summary>
        private void onMouseDown_SelectTab(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);

            for (int i = 0; i < editorTabs.TabCount; i++)
            {
                Rectangle rect = editorTabs.GetTabRect(i);
                if (rect.Contains(p))
                {
                    editorTabs.SelectedIndex = i;
                }
            }
        }

        private void onGotoLine_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().ShowGotoLineDialog();
            }
        }

        /// <summary>
        /// Leaves the text alone when no tab is open or the selection is blank. For example, a
        /// selection of "  " trims to length 0 and returns. Otherwise the sender, from either menu,
        /// picks the direction and the converted text replaces the selection.
        /// </summary>
        private void onConvert_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() == null)
            {
                return;
            }
            string text = editorTabs.GetSelectCtrl().GetSelectedText();
            if (text.Trim().Length == 0)
            {
                return;
            }

            if (sender == tmiSchConvertToAscII || sender == miConvertToAscII)
            {
                text = TextConverter.UnicodeToAscii(text);
                editorTabs.GetSelectCtrl().SetSelectedText(text);
            }
            else if (sender == tmiSchConvertToUnicode || sender == miConvertToUnicode)
            {
                text = TextConverter.AsciiToUnicode(text);
                editorTabs.GetSelectCtrl().SetSelectedText(text);
            }
        }

        /// <summary>
        /// Used by the "Send to Search Box" items: it copies the selection into the search pane
        /// without moving focus.
        /// </summary>
        private void onSendTo_Search_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                string text = editorTabs.GetSelectCtrl().GetSelectedText();
                SearchPane.SetSearchText(text);
            }
        }

        /// <summary>
        /// Used by "Send for Search" and the toolbar button: it copies the selection and then
        /// focuses the search box.
        /// </summary>
        private void onSchSendTo_Search_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                SearchPane.SetSearchText(editorTabs.GetSelectCtrl().GetSelectedText());
                SearchPane.FocusSearchBox();
            }
        }

        private void onSelectAll_Clicked(object sender, EventArgs e)
        {
            if (editorTabs.GetSelectCtrl() != null)
            {
                editorTabs.GetSelectCtrl().SelectAll();
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container, which owns the three context menus created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires every control. The toolbar and the Save button start disabled and are
        /// enabled later by onTabChange and onTabSaved. Each editor receives cmsOpEdit only when
        /// its tab is selected, while the tab strip keeps cmsEditorTabs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            cmsEditMenu = new ContextMenuStrip(components);
            editMenu = new ToolStripMenuItem();
            miSave = new ToolStripMenuItem();
            miReload = new ToolStripMenuItem();
            toolStripMenuItem9 = new ToolStripSeparator();
            miUndo = new ToolStripMenuItem();
            miRedo = new ToolStripMenuItem();
            toolStripMenuItem10 = new ToolStripSeparator();
            miCopy = new ToolStripMenuItem();
            miCut = new ToolStripMenuItem();
            miPaste = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            miConvertToAscII = new ToolStripMenuItem();
            miConvertToUnicode = new ToolStripMenuItem();
            miSendToSearchBox = new ToolStripMenuItem();
            miSendToSearch = new ToolStripMenuItem();
            toolStripMenuItem11 = new ToolStripSeparator();
            miFind = new ToolStripMenuItem();
            miGotoLine = new ToolStripMenuItem();
            toolStripMenuItem12 = new ToolStripSeparator();
            miOpenFolder = new ToolStripMenuItem();
            miOpenJavaSrc = new ToolStripMenuItem();
            miOpenInSysEditor = new ToolStripMenuItem();
            cmsOpEdit = new ContextMenuStrip(components);
            tmiUndo = new ToolStripMenuItem();
            tmiRedo = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            tmiCopy = new ToolStripMenuItem();
            tmiCut = new ToolStripMenuItem();
            tmiPaste = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            tmiSchConvertToAscII = new ToolStripMenuItem();
            tmiSchConvertToUnicode = new ToolStripMenuItem();
            tmiSendToSearchBox = new ToolStripMenuItem();
            tmiSendToSearch = new ToolStripMenuItem();
            editorTabs = new EditorTabControl();
            cmsEditorTabs = new ContextMenuStrip(components);
            tmiCloseSelEditor = new ToolStripMenuItem();
            tmiCloseAllEditors = new ToolStripMenuItem();
            tmiMaximizeEditor = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            tmiOpenFolder = new ToolStripMenuItem();
            toolbar = new ToolStrip();
            tbtnSave = new ToolStripButton();
            tbtnSaveAll = new ToolStripButton();
            tbtnReload = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tbtnCopy = new ToolStripButton();
            tbtnCut = new ToolStripButton();
            tbtnPaste = new ToolStripButton();
            tbtnSendToSearch = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            tbtnUndo = new ToolStripButton();
            tbtnRedo = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            tbtnFind = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            tbtnOpenFolder = new ToolStripButton();
            tbtnOpenJavaSrc = new ToolStripButton();
            tbtnOpenInSysEditor = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            tcbxEncoding = new ToolStripComboBox();
            miSelectAll = new ToolStripMenuItem();
            tmiSelectAll = new ToolStripMenuItem();
            cmsEditMenu.SuspendLayout();
            cmsOpEdit.SuspendLayout();
            cmsEditorTabs.SuspendLayout();
            toolbar.SuspendLayout();
            SuspendLayout();
            // 
            // cmsEditMenu
            // 
            cmsEditMenu.Items.AddRange(new ToolStripItem[] { editMenu });
            cmsEditMenu.Name = "EditMenu";
            cmsEditMenu.Size = new Size(153, 48);
            // 
            // editMenu
            // 
            editMenu.DropDownItems.AddRange(new ToolStripItem[] {
                miSave, miReload, toolStripMenuItem9, miUndo, miRedo, toolStripMenuItem10,
                miCopy, miCut, miPaste, miSelectAll, toolStripMenuItem4, miConvertToAscII,
                miConvertToUnicode, miSendToSearchBox, miSendToSearch, toolStripMenuItem11,
                miFind, miGotoLine, toolStripMenuItem12, miOpenFolder, miOpenJavaSrc, miOpenInSysEditor });
            editMenu.Name = "EditMenu";
            editMenu.Size = new Size(152, 22);
            editMenu.Text = "&Edit";
            editMenu.DropDownOpening += new EventHandler(onEditMenu_Opening);
            // 
            // miSave
            // 
            miSave.Image = Resources.Save;
            miSave.Name = "miSave";
            miSave.ShortcutKeys = Keys.Control | Keys.S;
            miSave.Size = new Size(220, 22);
            miSave.Text = "&Save";
            miSave.Click += new EventHandler(onSave_Clicked);
            // 
            // miReload
            // 
            miReload.Image = Resources.Reload;
            miReload.Name = "miReload";
            miReload.Size = new Size(220, 22);
            miReload.Text = "Re&load";
            miReload.Click += new EventHandler(onReload_Clicked);
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            toolStripMenuItem9.Size = new Size(217, 6);
            // 
            // miUndo
            // 
            miUndo.Image = Resources.Undo;
            miUndo.Name = "miUndo";
            miUndo.ShortcutKeyDisplayString = "Ctrl+Z";
            miUndo.Size = new Size(220, 22);
            miUndo.Text = "&Undo";
            miUndo.Click += new EventHandler(onUndo_Clicked);
            // 
            // miRedo
            // 
            miRedo.Image = Resources.Redo;
            miRedo.Name = "miRedo";
            miRedo.ShortcutKeyDisplayString = "Ctrl+Y";
            miRedo.Size = new Size(220, 22);
            miRedo.Text = "&Redo";
            miRedo.Click += new EventHandler(onRedo_Clicked);
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new Size(217, 6);
            // 
            // miCopy
            // 
            miCopy.Image = Resources.Copy;
            miCopy.Name = "miCopy";
            miCopy.ShortcutKeyDisplayString = "Ctrl+C";
            miCopy.Size = new Size(220, 22);
            miCopy.Text = "&Copy";
            miCopy.Click += new EventHandler(onCopy_Clicked);
            // 
            // miCut
            // 
            miCut.Image = Resources.Cut;
            miCut.Name = "miCut";
            miCut.ShortcutKeyDisplayString = "Ctrl+X";
            miCut.Size = new Size(220, 22);
            miCut.Text = "Cu&t";
            miCut.Click += new EventHandler(onCut_Clicked);
            // 
            // miPaste
            // 
            miPaste.Image = Resources.Paste;
            miPaste.Name = "miPaste";
            miPaste.ShortcutKeyDisplayString = "Ctrl+V";
            miPaste.Size = new Size(220, 22);
            miPaste.Text = "&Paste";
            miPaste.Click += new EventHandler(onPaste_Clicked);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(217, 6);
            // 
            // miConvertToAscII
            // 
            miConvertToAscII.Name = "miConvertToAscII";
            miConvertToAscII.Size = new Size(220, 22);
            miConvertToAscII.Text = "Convert to Asc&II";
            miConvertToAscII.Click += new EventHandler(onConvert_Clicked);
            // 
            // miConvertToUnicode
            // 
            miConvertToUnicode.Name = "miConvertToUnicode";
            miConvertToUnicode.Size = new Size(220, 22);
            miConvertToUnicode.Text = "Convert to &Unicode";
            miConvertToUnicode.Click += new EventHandler(onConvert_Clicked);
            // 
            // miSendToSearchBox
            // 
            miSendToSearchBox.Name = "miSendToSearchBox";
            miSendToSearchBox.Size = new Size(220, 22);
            miSendToSearchBox.Text = "Send to Search &Box";
            miSendToSearchBox.Click += new EventHandler(onSendTo_Search_Clicked);
            // 
            // miSendToSearch
            // 
            miSendToSearch.Image = Resources.Send4Search;
            miSendToSearch.Name = "miSendToSearch";
            miSendToSearch.Size = new Size(220, 22);
            miSendToSearch.Text = "&Send for Search";
            miSendToSearch.Click += new EventHandler(onSchSendTo_Search_Clicked);
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new Size(217, 6);
            // 
            // miFind
            // 
            miFind.Image = Resources.Find;
            miFind.Name = "miFind";
            miFind.ShortcutKeys = Keys.Control | Keys.F;
            miFind.Size = new Size(220, 22);
            miFind.Text = "&Find And Replace";
            miFind.Click += new EventHandler(onFind_Clicked);
            // 
            // miGotoLine
            // 
            miGotoLine.Name = "miGotoLine";
            miGotoLine.ShortcutKeyDisplayString = "Ctrl+G";
            miGotoLine.Size = new Size(220, 22);
            miGotoLine.Text = "&Go to Line";
            miGotoLine.Click += new EventHandler(onGotoLine_Clicked);
            // 
            // toolStripMenuItem12
            // 
            toolStripMenuItem12.Name = "toolStripMenuItem12";
            toolStripMenuItem12.Size = new Size(217, 6);
            // 
            // miOpenFolder
            // 
            miOpenFolder.Image = Resources.OpenFolder;
            miOpenFolder.Name = "miOpenFolder";
            miOpenFolder.Size = new Size(220, 22);
            miOpenFolder.Text = "&Open Folder";
            miOpenFolder.Click += new EventHandler(onOpenFolder_Clicked);
            // 
            // miOpenJavaSrc
            // 
            miOpenJavaSrc.Image = Resources.java;
            miOpenJavaSrc.Name = "miOpenJavaSrc";
            miOpenJavaSrc.Size = new Size(220, 22);
            miOpenJavaSrc.Text = "Open &Java Source";
            miOpenJavaSrc.Click += new EventHandler(onOpenJavaSrc_Clicked);
            // 
            // miOpenInSysEditor
            // 
            miOpenInSysEditor.Image = Resources.EditOuter;
            miOpenInSysEditor.Name = "miOpenInSysEditor";
            miOpenInSysEditor.Size = new Size(220, 22);
            miOpenInSysEditor.Text = "&Edit in System Editor";
            miOpenInSysEditor.Click += new EventHandler(onOpenInSysEditor_Clicked);
            // 
            // cmsOpEdit
            // 
            cmsOpEdit.Items.AddRange(new ToolStripItem[] {
                tmiUndo, tmiRedo, toolStripSeparator6, tmiCopy, tmiCut, tmiPaste, tmiSelectAll,
                toolStripMenuItem2, tmiSchConvertToAscII, tmiSchConvertToUnicode, tmiSendToSearchBox, tmiSendToSearch });
            cmsOpEdit.Name = "cmsOpEdit";
            cmsOpEdit.Size = new Size(191, 236);
            cmsOpEdit.Opening += new CancelEventHandler(onUndo_Opening);
            // 
            // tmiUndo
            // 
            tmiUndo.Image = Resources.Undo;
            tmiUndo.Name = "tmiUndo";
            tmiUndo.Size = new Size(190, 22);
            tmiUndo.Text = "&Undo";
            tmiUndo.Click += new EventHandler(onUndo_Clicked);
            // 
            // tmiRedo
            // 
            tmiRedo.Image = Resources.Redo;
            tmiRedo.Name = "tmiRedo";
            tmiRedo.Size = new Size(190, 22);
            tmiRedo.Text = "&Redo";
            tmiRedo.Click += new EventHandler(onRedo_Clicked);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(187, 6);
            // 
            // tmiCopy
            // 
            tmiCopy.Image = Resources.Copy;
            tmiCopy.Name = "tmiCopy";
            tmiCopy.Size = new Size(190, 22);
            tmiCopy.Text = "&Copy";
            tmiCopy.Click += new EventHandler(onCopy_Clicked);
            // 
            // tmiCut
            // 
            tmiCut.Image = Resources.Cut;
            tmiCut.Name = "tmiCut";
            tmiCut.Size = new Size(190, 22);
            tmiCut.Text = "Cu&t";
            tmiCut.Click += new EventHandler(onCut_Clicked);
            // 
            // tmiPaste
            // 
            tmiPaste.Image = Resources.Paste;
            tmiPaste.Name = "tmiPaste";
            tmiPaste.Size = new Size(190, 22);
            tmiPaste.Text = "&Paste";
            tmiPaste.Click += new EventHandler(onPaste_Clicked);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(187, 6);
            // 
            // tmiSchConvertToAscII
            // 
            tmiSchConvertToAscII.Name = "tmiSchConvertToAscII";
            tmiSchConvertToAscII.Size = new Size(190, 22);
            tmiSchConvertToAscII.Text = "Convert to Asc&II";
            tmiSchConvertToAscII.Click += new EventHandler(onConvert_Clicked);
            // 
            // tmiSchConvertToUnicode
            // 
            tmiSchConvertToUnicode.Name = "tmiSchConvertToUnicode";
            tmiSchConvertToUnicode.Size = new Size(190, 22);
            tmiSchConvertToUnicode.Text = "Convert to &Unicode";
            tmiSchConvertToUnicode.Click += new EventHandler(onConvert_Clicked);
            // 
            // tmiSendToSearchBox
            // 
            tmiSendToSearchBox.Name = "tmiSendToSearchBox";
            tmiSendToSearchBox.Size = new Size(190, 22);
            tmiSendToSearchBox.Text = "Send to Search &Box";
            tmiSendToSearchBox.Click += new EventHandler(onSendTo_Search_Clicked);
            // 
            // tmiSendToSearch
            // 
            tmiSendToSearch.Image = Resources.Send4Search;
            tmiSendToSearch.Name = "tmiSendToSearch";
            tmiSendToSearch.Size = new Size(190, 22);
            tmiSendToSearch.Text = "&Send for Search";
            tmiSendToSearch.Click += new EventHandler(onSchSendTo_Search_Clicked);
            // 
            // editorTabs
            // 
            editorTabs.ContextMenuStrip = cmsEditorTabs;
            editorTabs.AddListener_TabReload(null);
            editorTabs.Dock = DockStyle.Fill;
            editorTabs.AddListener_TabSaved(null);
            editorTabs.DrawMode = TabDrawMode.OwnerDrawFixed;
            editorTabs.Location = new Point(0, 25);
            editorTabs.Name = "Editors";
            editorTabs.SelectedIndex = 0;
            editorTabs.AddListener_TabChanged(null);
            editorTabs.ShowToolTips = true;
            editorTabs.Size = new Size(551, 334);
            editorTabs.TabIndex = 8;
            editorTabs.DoubleClick += new EventHandler(onDoubleClick_Maximize_Restore);
            editorTabs.MouseDown += new MouseEventHandler(onMouseDown_SelectTab);
            // 
            // cmsEditorTabs
            // 
            cmsEditorTabs.Items.AddRange(new ToolStripItem[] {
                tmiCloseSelEditor, tmiCloseAllEditors, tmiMaximizeEditor, toolStripMenuItem1, tmiOpenFolder });
            cmsEditorTabs.Name = "contextMenuStrip1";
            cmsEditorTabs.Size = new Size(182, 98);
            // 
            // tmiCloseSelEditor
            // 
            tmiCloseSelEditor.Name = "tmiCloseSelEditor";
            tmiCloseSelEditor.Size = new Size(181, 22);
            tmiCloseSelEditor.Text = "&Close";
            tmiCloseSelEditor.Click += new EventHandler(onContextMenuStrip_Click);
            // 
            // tmiCloseAllEditors
            // 
            tmiCloseAllEditors.Name = "tmiCloseAllEditors";
            tmiCloseAllEditors.Size = new Size(181, 22);
            tmiCloseAllEditors.Text = "Close &All";
            tmiCloseAllEditors.Click += new EventHandler(onContextMenuStrip_Click);
            // 
            // tmiMaximizeEditor
            // 
            tmiMaximizeEditor.Name = "tmiMaximizeEditor";
            tmiMaximizeEditor.Size = new Size(181, 22);
            tmiMaximizeEditor.Text = "&Maximize/Restore";
            tmiMaximizeEditor.Click += new EventHandler(onDoubleClick_Maximize);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(178, 6);
            // 
            // tmiOpenFolder
            // 
            tmiOpenFolder.Name = "tmiOpenFolder";
            tmiOpenFolder.Size = new Size(181, 22);
            tmiOpenFolder.Text = "Open &Folder";
            tmiOpenFolder.Click += new EventHandler(onOpenFolder_Clicked);
            // 
            // toolbar
            // 
            toolbar.AllowDrop = true;
            toolbar.Enabled = false;
            toolbar.Items.AddRange(new ToolStripItem[] {
                tbtnSave, tbtnSaveAll, tbtnReload, toolStripSeparator1, tbtnCopy, tbtnCut, tbtnPaste,
                tbtnSendToSearch, toolStripSeparator3, tbtnUndo, tbtnRedo, toolStripSeparator4, tbtnFind,
                toolStripSeparator2, tbtnOpenFolder, tbtnOpenJavaSrc, tbtnOpenInSysEditor, toolStripSeparator5, tcbxEncoding });
            toolbar.Location = new Point(0, 0);
            toolbar.Name = "Toolbar";
            toolbar.Size = new Size(551, 25);
            toolbar.TabIndex = 9;
            // 
            // tbtnSave
            // 
            tbtnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnSave.Enabled = false;
            tbtnSave.Image = Resources.Save;
            tbtnSave.ImageTransparentColor = Color.Magenta;
            tbtnSave.Name = "tbtnSave";
            tbtnSave.Size = new Size(23, 22);
            tbtnSave.Text = "Save";
            tbtnSave.Click += new EventHandler(onSave_Clicked);
            // 
            // tbtnSaveAll
            // 
            tbtnSaveAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnSaveAll.Image = Resources.SaveAll;
            tbtnSaveAll.ImageTransparentColor = Color.Magenta;
            tbtnSaveAll.Name = "tbtnSaveAll";
            tbtnSaveAll.Size = new Size(23, 22);
            tbtnSaveAll.Text = "Save All";
            tbtnSaveAll.Click += new EventHandler(onSaveAll_Clicked);
            // 
            // tbtnReload
            // 
            tbtnReload.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnReload.Image = Resources.Reload;
            tbtnReload.ImageTransparentColor = Color.Magenta;
            tbtnReload.Name = "tbtnReload";
            tbtnReload.Size = new Size(23, 22);
            tbtnReload.Text = "Reload";
            tbtnReload.Click += new EventHandler(onReload_Clicked);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tbtnCopy
            // 
            tbtnCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnCopy.Image = Resources.Copy;
            tbtnCopy.ImageTransparentColor = Color.Magenta;
            tbtnCopy.Name = "tbtnCopy";
            tbtnCopy.Size = new Size(23, 22);
            tbtnCopy.Text = "Copy";
            tbtnCopy.Click += new EventHandler(onCopy_Clicked);
            // 
            // tbtnCut
            // 
            tbtnCut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnCut.Image = Resources.Cut;
            tbtnCut.ImageTransparentColor = Color.Magenta;
            tbtnCut.Name = "tbtnCut";
            tbtnCut.Size = new Size(23, 22);
            tbtnCut.Text = "Cut";
            tbtnCut.Click += new EventHandler(onCut_Clicked);
            // 
            // tbtnPaste
            // 
            tbtnPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnPaste.Image = Resources.Paste;
            tbtnPaste.ImageTransparentColor = Color.Magenta;
            tbtnPaste.Name = "tbtnPaste";
            tbtnPaste.Size = new Size(23, 22);
            tbtnPaste.Text = "Paste";
            tbtnPaste.Click += new EventHandler(onPaste_Clicked);
            // 
            // tbtnSendToSearch
            // 
            tbtnSendToSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnSendToSearch.Image = Resources.Send4Search;
            tbtnSendToSearch.ImageTransparentColor = Color.Magenta;
            tbtnSendToSearch.Name = "tbtnSendToSearch";
            tbtnSendToSearch.Size = new Size(23, 22);
            tbtnSendToSearch.Click += new EventHandler(onSchSendTo_Search_Clicked);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // tbtnUndo
            // 
            tbtnUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnUndo.Image = Resources.Undo;
            tbtnUndo.ImageTransparentColor = Color.Magenta;
            tbtnUndo.Name = "tbtnUndo";
            tbtnUndo.Size = new Size(23, 22);
            tbtnUndo.Text = "Undo";
            tbtnUndo.Click += new EventHandler(onUndo_Clicked);
            // 
            // tbtnRedo
            // 
            tbtnRedo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnRedo.Image = Resources.Redo;
            tbtnRedo.ImageTransparentColor = Color.Magenta;
            tbtnRedo.Name = "tbtnRedo";
            tbtnRedo.Size = new Size(23, 22);
            tbtnRedo.Text = "Redo";
            tbtnRedo.Click += new EventHandler(onRedo_Clicked);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);
            // 
            // tbtnFind
            // 
            tbtnFind.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnFind.Image = Resources.Find;
            tbtnFind.ImageTransparentColor = Color.Magenta;
            tbtnFind.Name = "tbtnFind";
            tbtnFind.Size = new Size(23, 22);
            tbtnFind.Text = "Find And Replace";
            tbtnFind.Click += new EventHandler(onFind_Clicked);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tbtnOpenFolder
            // 
            tbtnOpenFolder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnOpenFolder.Image = Resources.OpenFolder;
            tbtnOpenFolder.ImageTransparentColor = Color.Magenta;
            tbtnOpenFolder.Name = "tbtnOpenFolder";
            tbtnOpenFolder.Size = new Size(23, 22);
            tbtnOpenFolder.Text = "Open Folder";
            tbtnOpenFolder.Click += new EventHandler(onOpenFolder_Clicked);
            // 
            // tbtnOpenJavaSrc
            // 
            tbtnOpenJavaSrc.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnOpenJavaSrc.Image = Resources.java;
            tbtnOpenJavaSrc.ImageTransparentColor = Color.Magenta;
            tbtnOpenJavaSrc.Name = "tbtnOpenJavaSrc";
            tbtnOpenJavaSrc.Size = new Size(23, 22);
            tbtnOpenJavaSrc.Text = "Open Java Source";
            tbtnOpenJavaSrc.Click += new EventHandler(onOpenJavaSrc_Clicked);
            // 
            // tbtnOpenInSysEditor
            // 
            tbtnOpenInSysEditor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnOpenInSysEditor.Image = Resources.EditOuter;
            tbtnOpenInSysEditor.ImageTransparentColor = Color.Magenta;
            tbtnOpenInSysEditor.Name = "tbtnOpenInSysEditor";
            tbtnOpenInSysEditor.Size = new Size(23, 22);
            tbtnOpenInSysEditor.Text = "Open in the system's default editor";
            tbtnOpenInSysEditor.Click += new EventHandler(onOpenInSysEditor_Clicked);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripButton1";
            toolStripSeparator5.Size = new Size(6, 25);
            // 
            // tcbxEncoding
            // 
            tcbxEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            tcbxEncoding.Name = "tcbxEncoding";
            tcbxEncoding.Size = new Size(121, 25);
            tcbxEncoding.ToolTipText = "File Encoding";
            tcbxEncoding.SelectedIndexChanged += new EventHandler(onSelectEncoding_Changed);
            // 
            // miSelectAll
            // 
            miSelectAll.Name = "miSelectAll";
            miSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
            miSelectAll.Size = new Size(220, 22);
            miSelectAll.Text = "Select &All";
            miSelectAll.Click += new EventHandler(onSelectAll_Clicked);
            // 
            // tmiSelectAll
            // 
            tmiSelectAll.Name = "tmiSelectAll";
            tmiSelectAll.Size = new Size(190, 22);
            tmiSelectAll.Text = "Select &All";
            tmiSelectAll.Click += new EventHandler(onSelectAll_Clicked);
            // 
            // EditorPane
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(editorTabs);
            Controls.Add(toolbar);
            Name = "EditorPane";
            Size = new Size(551, 359);
            cmsEditMenu.ResumeLayout(false);
            cmsOpEdit.ResumeLayout(false);
            cmsEditorTabs.ResumeLayout(false);
            toolbar.ResumeLayout(false);
            toolbar.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Listeners
        /// <summary>
        /// Called through the tab control's TabSaved notification; it enables the Save button.
        /// </summary>
        private void onTabSaved(EventArgs arg)
        {
            tbtnSave.Enabled = true;
        }

        /// <summary>
        /// A reloaded tab has nothing to save, so Save is disabled.
        /// </summary>
        private void onTabReload(object arg)
        {
            tbtnSave.Enabled = false;
        }

        /// <summary>
        /// Refreshes the pane for the newly selected editor. It attaches the context menu, shows
        /// the file's encoding, sets Save and Java-source availability, and then syncs the project
        /// tree.
        /// </summary>
        private void onTabChange(object arg)
        {
            DocumentEditor ctrl = editorTabs.GetSelectCtrl();

            // With no tab left, for example after Close All, the whole toolbar is disabled and
            // nothing else is updated.
            toolbar.Enabled = ctrl != null;

            if (ctrl == null)
            {
                return;
            }

            ctrl.ContextMenuStrip = cmsOpEdit;

            // If the file's encoding is not one of the listed wrappers, the wrapper is switched to
            // Encoding.Default so the combo box can select an entry.
            EncodingItem item = new EncodingItem(ctrl.MFile.GetEncoding());
            if (!tcbxEncoding.Items.Contains(item))
            {
                item.Item = System.Text.Encoding.Default;
            }

            tcbxEncoding.SelectedItem = item;
            // Save is available only while the editor reports unsaved changes.
            tbtnSave.Enabled = !(ctrl.Saved);

            tbtnOpenJavaSrc.Enabled = (ctrl is EditorTextBox) && (ctrl as EditorTextBox).HasJavaSource();

            string path = ctrl.MFile.GetFullPath();
            FileNode node = ProjectPane.GetSelectedNode();
            // The tree is changed only when no node is selected or the selected node's document
            // has a different full path.
            if (node == null || node.GetDocument().GetFullPath() != path)
            {
                ApkProject project = ProjectPane.Project;
                if (project != null)
                {
                    // Every occurrence of project.Work is removed and one copy is put back in
                    // front. For example, Work "C:\work" and path "C:\work\res\a.xml" gives
                    // "\res\a.xml", then "C:\work\res\a.xml" again.
                    path = project.Work + path.Replace(project.Work, string.Empty);
                    ProjectPane.SetSelectedNode(ProjectPane.categoryTree.FindNode(new WindowsPath(path)));
                }
            }
        }

        #endregion
    }
}
