/*
 * Writes log lines to a shared static TextBox when one is set, and to the console otherwise. Wait
 * and Processing lines get a ">> " prefix and PROMPT_LEVEL2 lines get three spaces. The MessageBox
 * kind also pops up a box showing the unprefixed text.
 */
using System;
using System.Windows.Forms;

namespace BackgroundTasks
{
    public class Logger
    {
        public enum MessageKind
        {
            Info,
            Status,
            Wait,
            Processing,
            Pause,
            Error,
            MessageBox,
            PROMPT_LEVEL2
        }

        public static TextBox OutputBox { get; set; }

        public static void Clear()
        {
            if (OutputBox != null)
            {
                OutputBox.Clear();
            }
        }

        public static void Log2(string msg, MessageKind kind)
        {
            string line = msg;
            switch (kind)
            {
                case MessageKind.Wait:
                case MessageKind.Processing:
                    line = ">> " + msg;
                    break;
                case MessageKind.PROMPT_LEVEL2:
                    line = "   " + msg;
                    break;
            }
            if (OutputBox == null)
            {
                Console.WriteLine(line);
            }
            else if (OutputBox.InvokeRequired)
            {
                // Calls from another thread are queued to the box's UI thread with BeginInvoke and
                // do not wait, so the line may appear after Log2 has returned.
                OutputBox.BeginInvoke(new Action<string>(AppendLine), line);
            }
            else
            {
                AppendLine(line);
            }
            if (kind == MessageKind.MessageBox)
            {
                // MessageBox.Show blocks the calling thread until the box is closed, even when the
                // text-box line itself was only queued.
                MessageBox.Show(msg);
            }
        }

        private static void AppendLine(string line)
        {
            OutputBox.AppendText(line + Environment.NewLine);
        }
    }
}
