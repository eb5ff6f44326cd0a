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
        /// 搜索二进制文件
        /// </summary>
        protected bool searchBinary;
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
        /// <param name="matchCase">区分大小写</param>
        /// <param name="wholeWord">匹配整个单词</param>
        /// <param name="useRegex">使用正则表达式</param>
        /// <param name="searchBinary">搜索二进制文件</param>
        /// <param name="fileExtsForSearch">查找的文件扩展名</param>
        public FileSearchWorker(ToolStripProgressBar m_progressBar, Action<WorkResult> endDoWork, string keyword, string directory,
           string filter, bool matchCase, bool wholeWord, bool useRegex, bool searchBinary, List<string> fileExtsForSearch)
            : base(m_progressBar, endDoWork)
        {
            this.keyword = keyword;
            this.directory = directory;
            this.filter = filter;
            this.matchCase = matchCase;
            this.wholeWord = wholeWord;
            this.useRegex = useRegex;
            this.searchBinary = searchBinary;
            this.fileExtensions = fileExtsForSearch;
        }
        /// <summary>
        /// 后台执行函数处理函数
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var searcher = new FileSearcher();
            searcher.SetKeyword(keyword);
            searcher.SetDirectory(directory);
            searcher.SetFilter(filter);
            searcher.SetMatchCase(matchCase);
            searcher.SetWholeWord(wholeWord);
            searcher.SetUseRegex(useRegex);
            searcher.SetSearchBinary(searchBinary);
            searcher.SetFileExtensions(fileExtensions);
            searcher.Search(this.m_backgroundWorker, true);
            m_result = new WorkResult(searcher.GetResult(), true);
            // 返回信息
            this.m_backgroundWorker.ReportProgress(100, new ProgressReport(Localizer.GetString("sTipSuccessfully"), Logger.MessageKind.Status));
        }
        /// <summary>
        /// 单独重写完成方法
        /// </summary>
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            Logger.Log2(string.Format(Localizer.GetString("sTipSearchResultStatistics"), (m_result.Value as SearchSettings).CountExcludeRules()), Logger.MessageKind.Status);
        }
    }
}
