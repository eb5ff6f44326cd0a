/*
 * Wraps a BackgroundWorker so that subclasses supply only the background work and optional hooks.
 * DoRun starts OnDoWork on a worker thread. Progress reports move the progress bar and apply an
 * optional ProgressReport. Completion resets the bar, calls the subclass hook and then hands
 * Result, the state shared between the background work and the callback, to the caller's callback.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BackgroundTasks
{
    abstract class ProgressWorkerBase
    {
        internal delegate void WorkCompletedCallback();

        protected BackgroundWorker worker;
        protected ToolStripProgressBar pb;
        protected WorkResult Result;

        private Action<WorkResult> dEndWork;

        protected abstract void OnDoWork(DoWorkEventArgs e);
        public ProgressWorkerBase(ToolStripProgressBar apb, Action<WorkResult> dEndWork)
        {
            pb = apb;
            this.dEndWork = dEndWork;

            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            // With cancellation off, a started job runs until OnDoWork returns.
            worker.WorkerSupportsCancellation = false;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        public void DoRun()
        {
            // RunWorkerAsync throws if the worker is still busy, so check Running before calling
            // again.
            worker.RunWorkerAsync();
        }

        public bool Running
        {
            get { return worker.IsBusy; }
        }

        public WorkResult getResult()
        {
            return this.Result;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            OnDoWork(e);
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            // The value must lie within the bar's range, or setting it throws.
            pb.Value = e.ProgressPercentage;
            // Reports sent without a state object only move the bar.
            if (e.UserState != null)
            {
                (e.UserState as ProgressReport).Apply();
            }
            OnProgressChanged(e);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is reset before the hook and callback run, so they see an empty bar.
            pb.Value = 0;
            OnRunWorkerCompleted(e);
            if (dEndWork != null)
                dEndWork.Invoke(Result);
        }

        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
        }


        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
        }
    }
}
