/*
 * A small progress dialog that runs a supplied work action on a new thread and reports back on the
 * UI thread. Start sets the label text. The thread then calls the work with an object array
 * holding the label and the progress bar, and catches any exception. Last, it posts Close followed
 * by the completion callback, which gets that exception or null.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Workbench
{
    public delegate void ProgressCallback();

    public class RecycleDialog : Form
    {
        private Label label;
        private ProgressBar progressBar;
        private Action<object> work;
        private Action<Exception> completed;

        public RecycleDialog()
        {
            this.InitializeComponent();
        }

        public void SetWork(Action<object> value)
        {
            this.work = value;
        }

        public void SetCompleted(Action<Exception> value)
        {
            this.completed = value;
        }

        public void Start(string text)
        {
            this.label.Text = text;
            new Thread(() =>
            {
                Exception error = null;
                try
                {
                    // A work action left unset throws here and reaches the completion callback as
                    // the error, like any other exception.
                    this.work(new object[] { this.label, this.progressBar });
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                this.BeginInvoke(new Action(() =>
                {
                    this.Close();
                    if (this.completed != null)
                    {
                        this.completed(error);
                    }
                }));
            }).Start();
        }

        private void InitializeComponent()
        {
            this.label = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            this.label.Location = new Point(12, 12);
            this.label.Size = new Size(360, 20);
            this.progressBar.Location = new Point(12, 40);
            this.progressBar.Size = new Size(360, 20);
            this.ClientSize = new Size(384, 72);
            this.Controls.Add(this.label);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Recycle";
            this.ResumeLayout(false);
        }
    }
}
