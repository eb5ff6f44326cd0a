/*
 * Hosts search results as tabs and adds a context menu that closes the selected tab or all tabs. A
 * mouse press on a tab selects it first, so a menu opened by right-clicking acts on the tab under
 * the pointer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TreeBrowser;
using Workspace;

namespace SearchResultsUi
{
    public class SearchResultPane : WorkspacePanel
    {
        internal ExplorerTabs Results;
        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tmiCloseSelEditor;
        private ToolStripMenuItem tmiCloseAllEditors;

        public SearchResultPane()
        {
            InitializeComponent();
        }

        private void ContextMenu_ItemClick(object sender, EventArgs e)
        {
            if (sender == this.tmiCloseSelEditor)
                Results.CloseTab(Results.SelectedIndex);
            else if (sender == this.tmiCloseAllEditors)
            {
                // Ends only when SelectedIndex drops below zero, so it relies on each CloseTab
                // leaving another tab selected until none remain.
                while (Results.SelectedIndex >= 0)
                    Results.CloseTab(Results.SelectedIndex);
            }
        }

        private void Results_MouseDown(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            // Every tab rectangle is tested; a press outside all tabs leaves the selection
            // unchanged.
            for (int i = 0; i < Results.TabCount; i++)
            {
                if (Results.GetTabRect(i).Contains(p))
                {
                    Results.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so disposing it also frees the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Results = new TreeBrowser.ExplorerTabs();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiCloseSelEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiCloseAllEditors = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Results
            // 
            this.Results.ContextMenuStrip = this.contextMenuStrip1;
            this.Results.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Results.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.Results.Location = new System.Drawing.Point(0, 0);
            this.Results.Name = "Results";
            this.Results.SelectedIndex = 0;
            this.Results.ShowToolTips = true;
            this.Results.Size = new System.Drawing.Size(404, 272);
            this.Results.TabIndex = 0;
            this.Results.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Results_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiCloseSelEditor,
            this.tmiCloseAllEditors});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(127, 48);
            // 
            // tmiCloseSelEditor
            // 
            this.tmiCloseSelEditor.Name = "tmiCloseSelEditor";
            this.tmiCloseSelEditor.Size = new System.Drawing.Size(126, 22);
            this.tmiCloseSelEditor.Text = "&Close";
            this.tmiCloseSelEditor.Click += new System.EventHandler(this.ContextMenu_ItemClick);
            // 
            // tmiCloseAllEditors
            // 
            this.tmiCloseAllEditors.Name = "tmiCloseAllEditors";
            this.tmiCloseAllEditors.Size = new System.Drawing.Size(126, 22);
            this.tmiCloseAllEditors.Text = "Close &All";
            this.tmiCloseAllEditors.Click += new System.EventHandler(this.ContextMenu_ItemClick);
            // 
            // SearchResultPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Results);
            this.Name = "SearchResultPane";
            this.Size = new System.Drawing.Size(404, 272);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
