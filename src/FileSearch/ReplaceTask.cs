/*
 * Runs a search and replace over files in the background. The constructor configures a
 * FileSearcher. OnDoWork runs the search on the worker, rewrites each matched file using the
 * searcher's regex and records the rewritten paths. OnRunWorkerCompleted logs each path and queues
 * it in the shared FileChangeMonitor, where AppEnvironment.ApplyPendingChanges picks it up to
 * reload open editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BackgroundTasks;
using FileWatching;
using Localization;
using SearchModel;

namespace FileSearch
{
    class ReplaceTask : ProgressWorkerBase
    {
        private FileSearcher searcher = new FileSearcher();
        private string replacement;

        public ReplaceTask(ToolStripProgressBar progressBar, Action<WorkResult> endDoWork, string keyword, string replacement, string directory,
            string filter, bool includeSubFolders, bool matchCase, bool wholeWord, bool useRegex, List<string> fileExtsForSearch)
            : base(progressBar, endDoWork)
        {
            // Regex.Replace treats $ as a group reference, so a literal replacement has it
            // doubled. For example, "a$1" becomes "a$$1" and is inserted exactly as typed.
            this.replacement = useRegex ? replacement : replacement.Replace("$", "$$");
            searcher.SetKeyword(keyword);
            searcher.SetDirectory(directory);
            searcher.SetFilter(filter);
            searcher.SetIncludeSubFolders(includeSubFolders);
            searcher.SetMatchCase(matchCase);
            searcher.SetWholeWord(wholeWord);
            searcher.SetUseRegex(useRegex);
            searcher.SetFileExtensions(fileExtsForSearch);
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            searcher.Search(this.worker, true);
            Regex regex = searcher.GetRegex();
            ReplaceResult replaceResult = new ReplaceResult();
            foreach (IncludeRule rule in searcher.GetResult().GetIncludeRules())
            {
                Encoding encoding;
                // Each file is written back with the encoding it was read with.
                string text = FileSearcher.ReadText(rule.GetFullName(), out encoding);
                File.WriteAllText(rule.GetFullName(), regex.Replace(text, replacement), encoding);
                replaceResult.GetReplacedFiles().Add(rule.GetFullName());
            }
            // The work counts as successful only when the searcher produced a regex.
            Result = new WorkResult(replaceResult, regex != null);
            if (Result.IsCompletedSuccessfully())
                this.worker.ReportProgress(100, new ProgressReport(Localizer.GetString("sTipSuccessfully"), Logger.MessageKind.Status));
        }

        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            List<string> files = (Result.Value as ReplaceResult).GetReplacedFiles();
            FileChangeMonitor monitor = AppEnvironment.AppEnvironment.GetFileMonitor();
            foreach (string file in files)
            {
                Logger.Log2(file, Logger.MessageKind.Info);
                lock (monitor)
                {
                    // This takes the same lock as AppEnvironment.ApplyPendingChanges, and the
                    // Contains check keeps each path in the list only once.
                    if (!monitor.ChangedPaths.Contains(file))
                        monitor.ChangedPaths.Add(file);
                }
            }
            Logger.Log2(string.Format(Localizer.GetString("sTipSearchResultStatistics"), files.Count), Logger.MessageKind.Status);
        }
    }
}
