/*
 * A plain-text editor tab built on a RichTextBox, with its own undo and redo in place of the
 * control's. Reload reads the file's bytes, decodes them (detecting a byte order mark when no
 * encoding is set), records whether the file began with that encoding's preamble, and clears both
 * edit stacks. Save writes the text back, and UTF-8 files keep or omit a BOM as they did on load.
 * OnTextChanged reduces each user change to one TextEdit by comparing against lastText, and the
 * loading flag keeps programmatic changes out of the history. A nested find and replace dialog
 * works directly on the same RichTextBox.
 */
using ApkIde.Project;
using Documents;
using JavaSourceViewing;
using SystemUtilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Editors
{
    public class EditorTextBox : DocumentEditor
    {
        private RichTextBox textBox;
        private EditorTabControl tabs;
        /// <summary>
        /// True when the file on disk began with the current encoding's preamble; Save uses it to
        /// decide whether to write a UTF-8 BOM.
        /// </summary>
        private bool hasPreamble;
        /// <summary>
        /// Set while this class changes the text itself, so that OnTextChanged records no edit.
        /// </summary>
        private bool loading;
        /// <summary>
        /// Snapshot of the text after the last recorded change. OnTextChanged diffs against it, so
        /// it must be updated whenever the text changes.
        /// </summary>
        private string lastText = string.Empty;
        private Stack<TextEdit> undoEdits = new Stack<TextEdit>();
        private Stack<TextEdit> redoEdits = new Stack<TextEdit>();
        private FindReplaceDialog findDialog;

        public EditorTextBox(EditorTabControl tabs)
        {
            this.tabs = tabs;
            this.textBox = new RichTextBox();
            this.textBox.Dock = DockStyle.Fill;
            this.textBox.AcceptsTab = true;
            this.textBox.DetectUrls = false;
            this.textBox.HideSelection = false;
            this.textBox.WordWrap = false;
            this.textBox.Font = new Font(FontFamily.GenericMonospace, 10f);
            this.textBox.TextChanged += new EventHandler(this.OnTextChanged);
            this.Controls.Add(this.textBox);
            // Keeps the inner text box's context menu the same as the one assigned to this editor,
            // because the RichTextBox covers the whole control.
            this.ContextMenuStripChanged += (sender, e) => this.textBox.ContextMenuStrip = this.ContextMenuStrip;
        }

        public override void AfterSetFile(params object[] otherParams)
        {
            this.Reload(true);
        }

        public override void Reload(bool forceReload = false)
        {
            // The whole file is read into memory first, so that after decoding the leading bytes
            // can be checked for a preamble.
            byte[] data = File.ReadAllBytes(this.currentFile.GetFullPath());
            Encoding encoding = this.currentFile.GetEncoding();
            // With no stored encoding, UTF-8 is the fallback and the reader may switch to whatever
            // a byte order mark indicates. With a stored encoding, byte order marks are not used
            // for detection.
            using (StreamReader reader = new StreamReader(new MemoryStream(data), encoding ?? Encoding.UTF8, encoding == null))
            {
                this.loading = true;
                this.textBox.Text = this.lastText = reader.ReadToEnd();
                this.loading = false;
                // CurrentEncoding is read after ReadToEnd because the reader settles on a detected
                // encoding only once it has read data.
                encoding = reader.CurrentEncoding;
            }
            byte[] preamble = encoding.GetPreamble();
            // Compares the leading bytes with the preamble: a UTF-8 file starting EF BB BF gives
            // true and one without gives false. An encoding with an empty preamble always gives
            // false.
            this.hasPreamble = preamble.Length > 0 && data.Take(preamble.Length).SequenceEqual(preamble);
            // Stores the detected encoding so that Save and later reloads use it.
            this.currentFile.SetEncoding(encoding);
            // Undo history from before the reload no longer matches the text, so both stacks are
            // emptied.
            this.undoEdits.Clear();
            this.redoEdits.Clear();
            this.Saved = true;
            this.tabs.RaiseTabReload(this);
        }

        public override void Save()
        {
            Encoding encoding = this.currentFile.GetEncoding();
            // UTF-8 gets a BOM only if the file had one when loaded; any other encoding is written
            // with its own preamble, which may be empty.
            byte[] preamble = (encoding.CodePage == Encoding.UTF8.CodePage && !this.hasPreamble) ? new byte[0] : encoding.GetPreamble();
            byte[] body = encoding.GetBytes(this.textBox.Text);
            using (FileStream stream = File.Create(this.currentFile.GetFullPath()))
            {
                stream.Write(preamble, 0, preamble.Length);
                stream.Write(body, 0, body.Length);
            }
            // Recorded again so that the next Save makes the same choice.
            this.hasPreamble = preamble.Length > 0;
            this.Saved = true;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            if (this.loading)
            {
                return;
            }
            string text = this.textBox.Text;
            int start = 0;
            // Measures the common prefix of the old and new text.
            while (start < this.lastText.Length && start < text.Length && this.lastText[start] == text[start])
            {
                start++;
            }
            int end = 0;
            // Then measures the common suffix, bounded so it never overlaps the prefix. For
            // example, "abc" to "aXc" gives start 1 and end 1, so the edit removes "b" and inserts
            // "X" at 1. "aa" to "aaa" gives start 2 and end 0, an insertion of "a" at 2.
            while (end < this.lastText.Length - start && end < text.Length - start && this.lastText[this.lastText.Length - 1 - end] == text[text.Length - 1 - end])
            {
                end++;
            }
            this.undoEdits.Push(new TextEdit(start, this.lastText.Substring(start, this.lastText.Length - start - end), text.Substring(start, text.Length - start - end)));
            // A new edit makes anything previously undone unreachable, so the redo stack is
            // cleared.
            this.redoEdits.Clear();
            this.lastText = text;
            this.Saved = false;
            // The tab control's TabSaved listeners are notified after every recorded edit, with
            // Saved already false.
            this.tabs.RaiseTabSaved(EventArgs.Empty);
        }

        private void ApplyEdit(int start, int length, string text)
        {
            // The loading flag stops OnTextChanged from recording this replacement as a new edit,
            // so lastText is refreshed here instead.
            this.loading = true;
            this.textBox.Select(start, length);
            this.textBox.SelectedText = text;
            this.lastText = this.textBox.Text;
            this.loading = false;
            this.Saved = false;
            this.tabs.RaiseTabSaved(EventArgs.Empty);
        }

        public override void Undo()
        {
            if (this.undoEdits.Count > 0)
            {
                TextEdit edit = this.undoEdits.Pop();
                // Undo selects the inserted span and puts the removed text back. Redo does the
                // reverse, so each edit moves between the stacks unchanged.
                this.ApplyEdit(edit.Start, edit.Inserted.Length, edit.Removed);
                this.redoEdits.Push(edit);
            }
        }

        public override void Redo()
        {
            if (this.redoEdits.Count > 0)
            {
                TextEdit edit = this.redoEdits.Pop();
                this.ApplyEdit(edit.Start, edit.Removed.Length, edit.Inserted);
                this.undoEdits.Push(edit);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Z and Ctrl+Y use this class's stacks instead of the RichTextBox's own undo.
            // Ctrl+V goes through Paste so that only text is inserted.
            switch (keyData)
            {
                case Keys.Control | Keys.Z:
                    this.Undo();
                    return true;

                case Keys.Control | Keys.Y:
                    this.Redo();
                    return true;

                case Keys.Control | Keys.G:
                    this.ShowGotoLineDialog();
                    return true;

                case Keys.Control | Keys.V:
                    this.Paste();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public override void Copy()
        {
            this.textBox.Copy();
        }

        public override void Cut()
        {
            this.textBox.Cut();
        }

        public override void Paste()
        {
            // Only the clipboard's text is taken, so formatting is dropped, and the change passes
            // through OnTextChanged as one recorded edit.
            this.textBox.SelectedText = Clipboard.GetText();
        }

        public override void SelectAll()
        {
            this.textBox.SelectAll();
        }

        public override void SelectText(int start, int length)
        {
            this.textBox.Select(start, length);
            this.textBox.ScrollToCaret();
            this.textBox.Focus();
        }

        public override string GetSelectedText()
        {
            return this.textBox.SelectedText;
        }

        public override void SetSelectedText(string text)
        {
            this.textBox.SelectedText = text;
        }

        public override void OpenFolder()
        {
            BrowserLauncher.SelectInExplorer(this.currentFile.GetFullPath());
        }

        public override void OpenInSysEditor()
        {
            BrowserLauncher.Open(this.currentFile.GetFullPath());
        }

        public override void ShowFindAndReplaceDialog()
        {
            // One dialog is kept per editor and is created again only after the previous one has
            // been closed and disposed.
            if (this.findDialog == null || this.findDialog.IsDisposed)
            {
                this.findDialog = new FindReplaceDialog(this.textBox);
            }
            if (this.textBox.SelectionLength > 0)
            {
                // A selection fills the search box; without one, the previous search text is kept.
                this.findDialog.FindText = this.textBox.SelectedText;
            }
            if (!this.findDialog.Visible)
                this.findDialog.Show(this.FindForm());
            this.findDialog.Activate();
        }

        public override void ShowGotoLineDialog()
        {
            // At least 1, so an empty document still gives the NumericUpDown a valid range.
            int count = Math.Max(this.textBox.Lines.Length, 1);
            using (Form dialog = new Form())
            {
                // Starts at the caret's line, converted from the zero-based line index.
                NumericUpDown line = new NumericUpDown { Minimum = 1, Maximum = count, Value = this.textBox.GetLineFromCharIndex(this.textBox.SelectionStart) + 1, Location = new Point(12, 30), Width = 200 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(56, 62) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(137, 62) };
                dialog.Text = "Go to Line";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = dialog.MaximizeBox = dialog.ShowInTaskbar = false;
                dialog.ClientSize = new Size(224, 96);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                dialog.Controls.AddRange(new Control[] { new Label { Text = "Line number (1 - " + count + "):", Location = new Point(12, 9), AutoSize = true }, line, ok, cancel });
                if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    // Moves the caret to the start of the chosen line, with nothing selected.
                    this.SelectText(this.textBox.GetFirstCharIndexFromLine((int) line.Value - 1), 0);
                }
            }
            this.textBox.Focus();
        }

        private string GetJavaSourcePath()
        {
            ApkProject project = AppEnvironment.AppEnvironment.CurrentProject;
            string path = this.currentFile.GetFullPath();
            // Only .smali files inside the project's Work folder map to a Java source path.
            if (project == null || this.currentFile.GetExtension() != ".smali" || !path.StartsWith(project.Work + Path.DirectorySeparatorChar))
            {
                return null;
            }
            string relative = path.Substring(project.Work.Length + 1);
            relative = relative.Substring(relative.IndexOf(Path.DirectorySeparatorChar) + 1);
            // Drops the first folder below Work and cuts the name at the first '$', so inner
            // classes map to the outer class's file. For example, Work\out\com\x\Foo$1.smali gives
            // com\x\Foo$1.smali, then Foo, then Workjava\com\x\Foo.java.
            string name = Path.GetFileNameWithoutExtension(relative).Split('$')[0];
            return Path.Combine(project.Workjava, Path.GetDirectoryName(relative), name + ".java");
        }

        public bool HasJavaSource()
        {
            string path = this.GetJavaSourcePath();
            return path != null && File.Exists(path);
        }

        public void OpenJavaSource()
        {
            // The path is null for any file GetJavaSourcePath rejects, so HasJavaSource is the
            // check that matches this call.
            JavaSrcViewDialog dialog = new JavaSrcViewDialog();
            dialog.ShowSource(this.GetJavaSourcePath());
            dialog.Show(this.FindForm());
        }

        /// <summary>
        /// One recorded change: at Start, Removed was replaced by Inserted. Either string may be
        /// empty.
        /// </summary>
        private class TextEdit
        {
            public readonly int Start;
            public readonly string Removed;
            public readonly string Inserted;

            public TextEdit(int start, string removed, string inserted)
            {
                this.Start = start;
                this.Removed = removed;
                this.Inserted = inserted;
            }
        }

        private class FindReplaceDialog : Form
        {
            private RichTextBox target;
            private TextBox findBox = new TextBox { Location = new Point(100, 12), Width = 220 };
            private TextBox replaceBox = new TextBox { Location = new Point(100, 40), Width = 220 };
            private CheckBox matchCase = new CheckBox { Text = "Match case", Location = new Point(12, 70), AutoSize = true };
            private Label status = new Label { Location = new Point(12, 100), AutoSize = true };

            public FindReplaceDialog(RichTextBox target)
            {
                this.target = target;
                Button findNext = new Button { Text = "Find Next", Location = new Point(335, 10), Width = 90 };
                Button replace = new Button { Text = "Replace", Location = new Point(335, 38), Width = 90 };
                Button replaceAll = new Button { Text = "Replace All", Location = new Point(335, 66), Width = 90 };
                Button close = new Button { Text = "Close", Location = new Point(335, 94), Width = 90 };
                findNext.Click += (sender, e) => this.FindNext();
                replace.Click += (sender, e) => this.Replace();
                replaceAll.Click += (sender, e) => this.ReplaceAll();
                close.Click += (sender, e) => this.Close();
                this.Text = "Find And Replace";
                this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                this.StartPosition = FormStartPosition.CenterParent;
                this.ShowInTaskbar = false;
                this.ClientSize = new Size(437, 128);
                this.AcceptButton = findNext;
                this.CancelButton = close;
                this.Controls.AddRange(new Control[] {
                    new Label { Text = "Find what:", Location = new Point(12, 15), AutoSize = true }, this.findBox,
                    new Label { Text = "Replace with:", Location = new Point(12, 43), AutoSize = true }, this.replaceBox,
                    this.matchCase, this.status, findNext, replace, replaceAll, close });
            }

            public string FindText
            {
                set { this.findBox.Text = value; }
            }

            private StringComparison Comparison
            {
                // Ordinal comparison in both cases, and case-sensitive only when Match case is
                // checked.
                get { return this.matchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; }
            }

            private bool FindNext()
            {
                string text = this.target.Text;
                // Searches from the end of the current selection so that repeated clicks move
                // forward, then wraps to the start of the text.
                int index = text.IndexOf(this.findBox.Text, this.target.SelectionStart + this.target.SelectionLength, this.Comparison);
                if (index < 0)
                {
                    index = text.IndexOf(this.findBox.Text, this.Comparison);
                }
                // An empty search string is rejected here because IndexOf reports a match at the
                // start position for it.
                if (this.findBox.Text.Length == 0 || index < 0)
                {
                    this.status.Text = "Not found";
                    return false;
                }
                this.status.Text = string.Empty;
                this.target.Select(index, this.findBox.Text.Length);
                this.target.ScrollToCaret();
                return true;
            }

            private void Replace()
            {
                // Replaces only when the selection is the current match, so the first click only
                // finds and each later click replaces and moves on.
                if (this.findBox.Text.Length > 0 && string.Equals(this.target.SelectedText, this.findBox.Text, this.Comparison))
                {
                    this.target.SelectedText = this.replaceBox.Text;
                }
                this.FindNext();
            }

            private void ReplaceAll()
            {
                string text = this.target.Text;
                StringBuilder builder = new StringBuilder();
                int count = 0;
                int last = 0;
                int index;
                // Scans the original string left to right and resumes after each match, so
                // inserted replacement text is never searched again.
                while (this.findBox.Text.Length > 0 && (index = text.IndexOf(this.findBox.Text, last, this.Comparison)) >= 0)
                {
                    builder.Append(text, last, index - last).Append(this.replaceBox.Text);
                    last = index + this.findBox.Text.Length;
                    count++;
                }
                if (count > 0)
                {
                    // Assigning Text fires the editor's TextChanged handler, so Replace All is
                    // recorded as one undo edit. Nothing is assigned when there were no matches.
                    this.target.Text = builder.Append(text, last, text.Length - last).ToString();
                }
                this.status.Text = count + " replaced";
            }
        }
    }
}
