/*
 * Holds the options of one search together with its include and exclude rule lists, and builds the
 * text shown for it. The constructor starts both rule lists empty, so CountExcludeRules returns 0
 * until rules are added. The Name setter cleans the name for display, and ToString returns that
 * name, so anything that formats the object shows the cleaned version. BuildDescription fills a
 * localized template with the keyword prepared by GetKeywordToShow, the four flags, the directory
 * and the joined extensions. Every setter stores the given value or reference as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Documents;
using Localization;

namespace SearchModel
{
    /// <summary>
    /// 搜索设置类
    /// </summary>
    public class SearchSettings
    {
        private string mName;
        /// <summary>
        /// 查找内容
        /// </summary>
        private string mKeyword;
        /// <summary>
        /// 查找目录
        /// </summary>
        private string mDirectory;
        /// <summary>
        /// 区分大小写
        /// </summary>
        private bool mMatchCase;
        /// <summary>
        /// 匹配整个单词
        /// </summary>
        private bool mWholeWord;
        /// <summary>
        /// 使用正则表达式
        /// </summary>
        private bool mUseRegex;
        /// <summary>
        /// 搜索二进制文件
        /// </summary>
        private bool mSearchBinary;
        /// <summary>
        /// 查找范围中包含的文件
        /// </summary>
        private List<string> mFileExtensions;
        /// <summary>
        /// 排除项列表
        /// </summary>
        private List<DocumentFile> mExcludeRules;
        /// <summary>
        /// 包含项列表
        /// </summary>
        private List<IncludeRule> mIncludeRules;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SearchSettings()
        {
            // Going through the setters leaves both lists non-null until a caller replaces them.
            SetExcludeRules(new List<DocumentFile>());
            SetIncludeRules(new List<IncludeRule>());
        }
        /// <summary>
        /// 显示的名称
        /// </summary>
        public string Name
        {
            get { return mName; }
            set
            {
                string name = value;
                // Each CR or LF character is replaced by one space, so "a\r\nb" becomes "a  b"
                // with two spaces; a null value makes Regex.Replace throw.
                name = Regex.Replace(name, @"[\r\n]", " ");
                // Names are capped at 20 characters, so a 25-character name keeps only its first
                // 20.
                if (name.Length > 20)
                {
                    // 截取
                    name = name.Substring(0, 20);
                }
                mName = name;
            }
        }
        public string GetKeyword()
        {
            return mKeyword;
        }
        public void SetKeyword(string keyword)
        {
            mKeyword = keyword;
        }
        public string GetDirectory()
        {
            return mDirectory;
        }
        public void SetDirectory(string directory)
        {
            mDirectory = directory;
        }
        public bool GetMatchCase()
        {
            return mMatchCase;
        }
        public void SetMatchCase(bool matchCase)
        {
            mMatchCase = matchCase;
        }
        public bool GetWholeWord()
        {
            return mWholeWord;
        }
        public void SetWholeWord(bool wholeWord)
        {
            mWholeWord = wholeWord;
        }
        public bool GetUseRegex()
        {
            return mUseRegex;
        }
        public void SetUseRegex(bool useRegex)
        {
            mUseRegex = useRegex;
        }
        public bool GetSearchBinary()
        {
            return mSearchBinary;
        }
        public void SetSearchBinary(bool searchBinary)
        {
            mSearchBinary = searchBinary;
        }
        public List<string> GetFileExtensions()
        {
            return mFileExtensions;
        }
        public void SetFileExtensions(List<string> value)
        {
            mFileExtensions = value;
        }
        /// <summary>
        /// 工具提示信息
        /// </summary>
        public string BuildDescription()
        {
            // Argument order matches the template's placeholders 0 to 6: keyword, match case,
            // whole word, regex, binary, directory and extensions.
            return string.Format(Localizer.GetString("sTipSearchResultDesc"),
                GetKeywordToShow(), GetMatchCase(), GetWholeWord(), GetUseRegex(), GetSearchBinary(),
                GetDirectory(), GetFileExtsForSearchString(GetFileExtensions()));
        }
        public List<DocumentFile> GetExcludeRules()
        {
            return mExcludeRules;
        }
        public void SetExcludeRules(List<DocumentFile> value)
        {
            mExcludeRules = value;
        }
        public List<IncludeRule> GetIncludeRules()
        {
            return mIncludeRules;
        }
        public void SetIncludeRules(List<IncludeRule> value)
        {
            mIncludeRules = value;
        }
        /// <summary>
        /// 排除项数量
        /// </summary>
        public int CountExcludeRules()
        {
            return GetExcludeRules().Count;
        }
        /// <summary>
        /// 显示的信息
        /// </summary>
        /// <returns>表示当前对象的字符串</returns>
        public override string ToString()
        {
            return this.Name;
        }
        /// <summary>
        /// 用于显示的查找文本
        /// </summary>
        private string GetKeywordToShow()
        {
            string findTextToShow = GetKeyword();
            // A keyword containing the literal text backslash-u is passed through
            // TextConverter.AsciiToUnicode and prefixed with "[U]" to mark the conversion.
            if (findTextToShow.Contains("\\u"))
            {
                findTextToShow = "[U]" + TextConverter.AsciiToUnicode(findTextToShow);
            }
            // The cap is applied after the prefix is added, so "[U]" counts toward the 500
            // characters.
            if (findTextToShow.Length > 500)
            {
                // 截取
                findTextToShow = findTextToShow.Substring(0, 500);
            }
            return findTextToShow;
        }
        /// <summary>
        /// 查找范围
        /// </summary>
        /// <param name="fileExtsForSearch">查找的文件扩展名</param>
        /// <returns>查找范围</returns>
        private string GetFileExtsForSearchString(List<string> fileExtsForSearch)
        {
            // A null list is shown as "All Files", while an empty list yields an empty string.
            if (fileExtsForSearch == null) return "All Files";
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var fileExts in fileExtsForSearch)
            {
                // Extensions are joined with no separator, so [".smali", ".xml"] shows as
                // ".smali.xml".
                stringBuilder.Append(fileExts);
            }
            return stringBuilder.ToString();
        }
    }
}
