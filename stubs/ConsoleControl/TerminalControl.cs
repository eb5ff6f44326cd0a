// Replacement for ConsoleControl (the console control credited in About): a text control running a process with
// redirected stdin/stdout/stderr. Output and error text show as they come; a line typed at the end of the text, or
// given to Execute, goes to the process.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ConsoleControl
{
    public class TerminalControl : UserControl
    {
        private RichTextBox richTextBox;
        private Process process;
        private int inputStart;
        private bool isInputEnabled = true;

        public TerminalControl()
        {
            this.richTextBox = new RichTextBox();
            this.richTextBox.Dock = DockStyle.Fill;
            this.richTextBox.BackColor = Color.Black;
            this.richTextBox.ForeColor = Color.White;
            this.richTextBox.ReadOnly = true;
            this.richTextBox.KeyDown += new KeyEventHandler(this.RichTextBox_KeyDown);
            this.Controls.Add(this.richTextBox);
        }

        public bool IsInputEnabled
        {
            get { return this.isInputEnabled; }
            set
            {
                this.isInputEnabled = value;
                this.richTextBox.ReadOnly = !(value && this.IsProcessRunning);
            }
        }

        // CommandPane turns both off: keys stay in the text and no start or exit lines are written.
        public bool SendKeyboardCommandsToProcess { get; set; }

        /// <summary>
        /// Nothing in this stub reads this property or SendKeyboardCommandsToProcess, so setting
        /// them true changes nothing. The real control writes lines when the process starts and
        /// exits if diagnostics are on.
        /// </summary>
        public bool ShowDiagnostics { get; set; }

        public bool IsProcessRunning
        {
            get { return (this.process != null) && !this.process.HasExited; }
        }

        public void StartProcess(string fileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            Process started = Process.Start(info);
            this.process = started;
            this.StartReader(started, started.StandardError, Color.Red, false);
            this.StartReader(started, started.StandardOutput, Color.White, true);
            this.richTextBox.ReadOnly = !this.isInputEnabled;
        }

        public void StopProcess()
        {
            if (this.IsProcessRunning)
            {
                this.process.Kill();
            }
        }

        public void ClearOutput()
        {
            this.richTextBox.Clear();
            this.inputStart = 0;
        }

        public void Execute(string text, Color color, bool echo)
        {
            if (echo)
            {
                this.WriteOutput(text + Environment.NewLine, color);
            }
            if (this.IsProcessRunning)
            {
                this.process.StandardInput.WriteLine(text);
                this.process.StandardInput.Flush();
            }
        }

        private void WriteOutput(string text, Color color)
        {
            this.richTextBox.Select(this.richTextBox.TextLength, 0);
            this.richTextBox.SelectionColor = color;
            this.richTextBox.SelectedText = text;
            this.richTextBox.SelectionColor = this.richTextBox.ForeColor;
            this.richTextBox.ScrollToCaret();
            this.inputStart = this.richTextBox.TextLength;
        }

        private void StartReader(Process owner, StreamReader reader, Color color, bool reportExit)
        {
            Thread thread = new Thread(delegate ()
            {
                char[] buffer = new char[4096];
                int count;
                while ((count = reader.Read(buffer, 0, buffer.Length)) > 0)
                {
                    string text = new string(buffer, 0, count);
                    this.OnUiThread(owner, delegate { this.WriteOutput(text, color); });
                }
                if (reportExit)
                {
                    owner.WaitForExit();
                    this.OnUiThread(owner, delegate { this.richTextBox.ReadOnly = true; });
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void OnUiThread(Process owner, MethodInvoker action)
        {
            try
            {
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    if (owner == this.process)
                    {
                        action();
                    }
                }));
            }
            catch (InvalidOperationException)
            {
                // the control is gone (window closed): nothing left to show the text in
            }
        }

        private void RichTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if ((this.richTextBox.SelectionStart <= this.inputStart) && (e.KeyCode == Keys.Back))
            {
                e.SuppressKeyPress = true;
            }
            if ((this.richTextBox.SelectionStart < this.inputStart) && !((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.Control && e.KeyCode == Keys.C)))
            {
                e.SuppressKeyPress = true;
            }
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                string line = this.richTextBox.Text.Substring(this.inputStart);
                this.WriteOutput(Environment.NewLine, Color.White);
                this.Execute(line, Color.White, false);
            }
        }
    }
}
