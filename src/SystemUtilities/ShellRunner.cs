/*
 * Runs commands by typing them, followed by "exit", into a cmd process with all three streams
 * redirected. Output and error lines are collected asynchronously into builders under locks, and
 * error lines are dropped while ignoreErrors is set. Run has to come first; IsFinished,
 * GetErrorOutput and Cancel work on the process it started.
 */
using System.Diagnostics;
using System.Text;

namespace SystemUtilities
{
    public class ShellRunner
    {
        private Process process;
        private StringBuilder output = new StringBuilder();
        private StringBuilder errorOutput = new StringBuilder();
        /// <summary>
        /// Read for each error line as it arrives, so a change in mid-run affects only later lines.
        /// </summary>
        private bool ignoreErrors;

        public void SetIgnoreErrors(bool value)
        {
            this.ignoreErrors = value;
        }

        public void Run(string[] commands, bool waitForExit, bool hideWindow)
        {
            this.process = new Process();
            this.process.StartInfo.FileName = "cmd";
            this.process.StartInfo.UseShellExecute = false;
            this.process.StartInfo.CreateNoWindow = hideWindow;
            this.process.StartInfo.RedirectStandardInput = true;
            this.process.StartInfo.RedirectStandardOutput = true;
            this.process.StartInfo.RedirectStandardError = true;
            this.process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null)
                {
                    // The handlers fire on other threads, so each builder is locked while it is
                    // appended to or read.
                    lock (this.output) this.output.AppendLine(e.Data);
                }
            };
            this.process.ErrorDataReceived += (sender, e) =>
            {
                if (e.Data != null && !this.ignoreErrors)
                {
                    lock (this.errorOutput) this.errorOutput.AppendLine(e.Data);
                }
            };
            this.process.Start();
            // Reading starts before the commands are written, so their output is drained while cmd
            // runs them.
            this.process.BeginOutputReadLine();
            this.process.BeginErrorReadLine();
            foreach (string command in commands)
            {
                this.process.StandardInput.WriteLine(command);
            }
            // exit ends cmd after the last command, which lets WaitForExit return and HasExited
            // become true.
            this.process.StandardInput.WriteLine("exit");
            if (waitForExit)
            {
                this.process.WaitForExit();
            }
        }

        public string GetErrorOutput()
        {
            lock (this.errorOutput) return this.errorOutput.ToString();
        }

        public bool IsFinished()
        {
            return this.process == null || this.process.HasExited;
        }

        public void Cancel()
        {
            if (!this.IsFinished())
            {
                this.process.Kill();
            }
        }
    }
}
