/*
 * Runs a file search in the background with options captured when the worker is built. OnDoWork
 * copies those options into a new FileSearcher, runs it with the base's worker so it can report
 * progress, and stores its result in Result. The success flag depends on whether the searcher
 * produced a regex, not on how many matches were found. OnRunWorkerCompleted then logs a status
 * line using the exclude-rule count of the SearchSettings held in the result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using BackgroundTasks;
using Localization;
using SearchModel;

namespace FileSearch
{
    /// <summary>
    /// 文件查找后台类
    /// </summary>
    class FileSearchWorker : ProgressWorkerBase
    {
        /// <summary>
        /// 关键词
        /// </summary>
        protected string keyword;
        /// <summary>
        /// 工作目录
        /// </summary>
        protected string directory;
        /// <summary>
        /// 过滤条件
        /// </summary>
        protected string filter;
        /// <summary>
        /// 区分大小写
        /// </summary>
        protected bool matchCase;
        /// <summary>
        /// 匹配整个单词
        /// </summary>
        protected bool wholeWord;
        /// <summary>
        /// 使用正则表达式
        /// </summary>
        protected bool useRegex;
        /// <summary>
        /// 包含子文件夹
        /// </summary>
        protected bool includeSubFolders;
        /// <summary>
        /// 文件类型列表
        /// </summary>
        protected List<string> fileExtensions;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="m_progressBar">进度条</param>
        /// <param name="endDoWork">HandleDoWorkEnd完成函数</param>
        /// <param name="keyword">关键词</param>
        /// <param name="directory">工作目录</param>
        /// <param name="filter">过滤条件</param>
        /// <param name="includeSubFolders">包含子文件夹</param>
        /// <param name="matchCase">区分大小写</param>
        /// <param name="wholeWord">匹配整个单词</param>
        /// <param name="useRegex">使用正则表达式</param>
        /// <param name="fileExtsForSearch">查找的文件扩展名</param>
        public FileSearchWorker(ToolStripProgressBar m_progressBar, Action<WorkResult> endDoWork, string keyword, string directory,
           string filter, bool includeSubFolders, bool matchCase, bool wholeWord, bool useRegex, List<string> fileExtsForSearch)
            : base(m_progressBar, endDoWork)
        {
            this.keyword = keyword;
            this.directory = directory;
            this.filter = filter;
            this.matchCase = matchCase;
            this.wholeWord = wholeWord;
            this.useRegex = useRegex;
            this.includeSubFolders = includeSubFolders;
            // The extension list reference is kept as given; it is handed on to the searcher
            // unchanged.
            this.fileExtensions = fileExtsForSearch;
        }
        /// <summary>
        /// 后台执行函数处理函数
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // A fresh searcher each run means every option is set explicitly from the fields and
            // none carries over from an earlier search.
            var searcher = new FileSearcher();
            searcher.SetKeyword(keyword);
            searcher.SetDirectory(directory);
            searcher.SetFilter(filter);
            searcher.SetMatchCase(matchCase);
            searcher.SetWholeWord(wholeWord);
            searcher.SetUseRegex(useRegex);
            searcher.SetIncludeSubFolders(includeSubFolders);
            searcher.SetFileExtensions(fileExtensions);
            searcher.Search(this.worker, true);
            // The value is whatever GetResult returns, and success is true only when GetRegex is
            // non-null after the search.
            Result = new WorkResult(searcher.GetResult(), searcher.GetRegex() != null);
            // 返回信息
            if (Result.IsCompletedSuccessfully())
                this.worker.ReportProgress(100, new ProgressReport(Localizer.GetString("sTipSuccessfully"), Logger.MessageKind.Status));
        }
        /// <summary>
        /// 单独重写完成方法
        /// </summary>
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            // Runs on every completion, whatever the success flag, and formats the localized
            // template with CountExcludeRules of the SearchSettings in Result.Value.
            Logger.Log2(string.Format(Localizer.GetString("sTipSearchResultStatistics"), (Result.Value as SearchSettings).CountExcludeRules()), Logger.MessageKind.Status);
        }
    }
}
