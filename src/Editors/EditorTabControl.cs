/*
 * Tab control for open documents, in which each TabPage holds one DocumentEditor as its first
 * control; lookup, selection and the editor list all depend on that layout. Three listener lists
 * let other code react when an editor reports an edit (RaiseTabSaved), reloads from disk
 * (RaiseTabReload) or becomes the selected editor. OpenDocument reuses the existing tab for a full
 * path instead of opening a second one.
 */
using Documents;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Editors
{
    public class EditorTabControl : Controls.CustomTabControl
    {
        private Action<EventArgs> tabSaved;
        private Action<object> tabReload;
        private Action<object> tabChanged;

        public EditorTabControl()
        {
            // Every selection change is forwarded to the tab-changed listeners along with the
            // selected editor, or with null when no tab is selected.
            this.SelectedIndexChanged += (sender, e) => this.RaiseTabChanged();
        }

        public void AddListener_TabSaved(Action<EventArgs> listener)
        {
            this.tabSaved += listener;
        }

        public void AddListener_TabReload(Action<object> listener)
        {
            this.tabReload += listener;
        }

        public void AddListener_TabChanged(Action<object> listener)
        {
            this.tabChanged += listener;
        }

        public void RaiseTabSaved(EventArgs e)
        {
            if (this.tabSaved != null)
            {
                this.tabSaved(e);
            }
        }

        public void RaiseTabReload(object editor)
        {
            if (this.tabReload != null)
            {
                this.tabReload(editor);
            }
        }

        private void RaiseTabChanged()
        {
            if (this.tabChanged != null)
            {
                this.tabChanged(this.GetSelectCtrl());
            }
        }

        public bool SelectIfOpen(DocumentFile file)
        {
            DocumentEditor editor = this.FindDocument(file);
            if (editor == null)
            {
                return false;
            }
            this.SelectedTab = (TabPage) editor.Parent;
            return true;
        }

        public void OpenDocument(DocumentFile file, Encoding encoding)
        {
            // A file that is already open keeps its current encoding; the encoding argument
            // applies only to a newly created tab.
            if (this.SelectIfOpen(file))
            {
                return;
            }
            if (encoding != null)
            {
                file.SetEncoding(encoding);
            }
            EditorTextBox editor = new EditorTextBox(this);
            editor.Dock = DockStyle.Fill;
            editor.SetFile(file);
            TabPage page = new TabPage(file.GetName());
            page.ToolTipText = file.GetFullPath();
            page.Controls.Add(editor);
            this.TabPages.Add(page);
            this.SelectedTab = page;
            this.RaiseTabChanged();
        }

        public DocumentEditor FindDocument(DocumentFile file)
        {
            foreach (DocumentEditor editor in this.GetCtrls())
            {
                // Matching uses exact string equality of full paths, so paths that differ only in
                // case count as different documents.
                if (editor.MFile.GetFullPath() == file.GetFullPath())
                {
                    return editor;
                }
            }
            return null;
        }

        public DocumentEditor GetSelectCtrl()
        {
            // Returns null when no tab is selected; otherwise it relies on the editor being the
            // page's first control.
            return this.SelectedTab == null ? null : (DocumentEditor) this.SelectedTab.Controls[0];
        }

        public List<DocumentEditor> GetCtrls()
        {
            List<DocumentEditor> editors = new List<DocumentEditor>();
            foreach (TabPage page in this.TabPages)
            {
                editors.Add((DocumentEditor) page.Controls[0]);
            }
            return editors;
        }

        public override void CloseTab(int index)
        {
            base.CloseTab(index);
            this.RaiseTabChanged();
        }

        public void CloseAll()
        {
            while (this.TabCount > 0)
            {
                // Calls the base CloseTab so this class's per-tab notification is skipped, then
                // notifies once after the loop, with null since no tab remains.
                base.CloseTab(0);
            }
            this.RaiseTabChanged();
        }
    }
}
