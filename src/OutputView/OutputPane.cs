/*
 * Hosts a read-only, multiline, non-wrapping text box for output below a toolbar. The same two
 * actions, clear all and copy, appear both on the toolbar and in the text box's context menu, and
 * each pair shares one click handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Workspace;
using Net.Raldevan.ApkIDE.Properties;

namespace OutputView
{
    public class OutputPane : WorkspacePanel
    {
        private IContainer components;
        internal TextBox outputTextBox;
        private ToolStrip toolStrip1;
        private ToolStripButton tbtnClearOutput;
        private ToolStripButton tbtnCopy;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tmiClearAll;
        private ToolStripMenuItem tmiCopy;

        public OutputPane()
        {
            InitializeComponent();
        }

        void miClear_Click(object sender, EventArgs e)
        {
            outputTextBox.Clear();
        }
        void miCopy_Click(object sender, EventArgs e)
        {
            // Copies only the selected text to the clipboard.
            outputTextBox.Copy();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The container owns the context menu, so disposing it frees the menu as well.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.outputTextBox = new TextBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.tmiClearAll = new ToolStripMenuItem();
            this.tmiCopy = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.tbtnClearOutput = new ToolStripButton();
            this.tbtnCopy = new ToolStripButton();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputTextBox
            // 
            this.outputTextBox.BackColor = Color.White;
            this.outputTextBox.ContextMenuStrip = this.contextMenuStrip1;
            this.outputTextBox.Dock = DockStyle.Fill;
            this.outputTextBox.Location = new Point(0, 25);
            this.outputTextBox.Multiline = true;
            this.outputTextBox.Name = "OutputTextBox";
            this.outputTextBox.ReadOnly = true;
            this.outputTextBox.ScrollBars = ScrollBars.Both;
            this.outputTextBox.Size = new Size(321, 244);
            this.outputTextBox.TabIndex = 2;
            this.outputTextBox.WordWrap = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.tmiClearAll,
                this.tmiCopy});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(125, 48);
            // 
            // tmiClearAll
            // 
            this.tmiClearAll.Image = Resources.ClearOutput;
            this.tmiClearAll.Name = "tmiClearAll";
            this.tmiClearAll.Size = new Size(124, 22);
            this.tmiClearAll.Text = "Clea&r All";
            this.tmiClearAll.Click += new EventHandler(this.miClear_Click);
            // 
            // tmiCopy
            // 
            this.tmiCopy.Image = Resources.Copy;
            this.tmiCopy.Name = "tmiCopy";
            this.tmiCopy.Size = new Size(124, 22);
            this.tmiCopy.Text = "&Copy";
            this.tmiCopy.Click += new EventHandler(this.miCopy_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.tbtnClearOutput,
                this.tbtnCopy});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(321, 25);
            this.toolStrip1.TabIndex = 3;
            // 
            // tbtnClearOutput
            // 
            this.tbtnClearOutput.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnClearOutput.Image = Resources.ClearOutput;
            this.tbtnClearOutput.ImageTransparentColor = Color.Magenta;
            this.tbtnClearOutput.Name = "tbtnClearOutput";
            this.tbtnClearOutput.Size = new Size(23, 22);
            this.tbtnClearOutput.Text = "Clear All";
            this.tbtnClearOutput.Click += new EventHandler(this.miClear_Click);
            // 
            // tbtnCopy
            // 
            this.tbtnCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnCopy.Image = Resources.Copy;
            this.tbtnCopy.ImageTransparentColor = Color.Magenta;
            this.tbtnCopy.Name = "tbtnCopy";
            this.tbtnCopy.Size = new Size(23, 22);
            this.tbtnCopy.Text = "Copy";
            this.tbtnCopy.Click += new EventHandler(this.miCopy_Click);
            // 
            // OutputPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.outputTextBox);
            this.Controls.Add(this.toolStrip1);
            this.Name = "OutputPane";
            this.Size = new Size(321, 269);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
