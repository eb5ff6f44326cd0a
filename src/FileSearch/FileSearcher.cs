/*
 * Searches a file or folder tree for a keyword and records the hits for each file. The caller sets
 * options through the setters, then runs Search. Search copies the options into a new
 * SearchSettings result, builds one regex, lists and sorts the candidate files, and scans each
 * file's whole text. Each file with a match gets an IncludeRule holding one TextRange per match,
 * with line number and trimmed line text. Each such file is also added to the result's exclude
 * list. Progress and errors go out through an optional BackgroundWorker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using BackgroundTasks;
using Documents;
using SearchModel;

namespace FileSearch
{
    public class FileSearcher
    {
        private string keyword;
        private string directory;
        /// <summary>
        /// Path prefix: only files whose full path starts with this folder's full path are kept;
        /// null or empty means no limit.
        /// </summary>
        private string filter;
        private bool matchCase;
        private bool wholeWord;
        private bool useRegex;
        private bool includeSubFolders;
        /// <summary>
        /// Null accepts any extension; an empty list accepts none.
        /// </summary>
        private List<string> fileExtensions;
        private SearchSettings result;
        private Regex regex;

        public void SetKeyword(string keyword)
        {
            this.keyword = keyword;
        }

        public void SetDirectory(string directory)
        {
            this.directory = directory;
        }

        public void SetFilter(string filter)
        {
            this.filter = filter;
        }

        public void SetMatchCase(bool matchCase)
        {
            this.matchCase = matchCase;
        }

        public void SetWholeWord(bool wholeWord)
        {
            this.wholeWord = wholeWord;
        }

        public void SetUseRegex(bool useRegex)
        {
            this.useRegex = useRegex;
        }

        public void SetIncludeSubFolders(bool includeSubFolders)
        {
            this.includeSubFolders = includeSubFolders;
        }

        public void SetFileExtensions(List<string> fileExtensions)
        {
            this.fileExtensions = fileExtensions;
        }

        public SearchSettings GetResult()
        {
            return result;
        }

        public Regex GetRegex()
        {
            return regex;
        }

        private Regex BuildRegex()
        {
            // A plain keyword is escaped so that characters like "." match literally; in regex
            // mode it is used as is and may throw here.
            string pattern = useRegex ? keyword : Regex.Escape(keyword);
            if (wholeWord)
            {
                // The group keeps any alternation inside the lookarounds: "a|b" becomes
                // (?<!\w)(?:a|b)(?!\w), so both alternatives need word edges.
                pattern = @"(?<!\w)(?:" + pattern + @")(?!\w)";
            }
            // Multiline lets ^ and $ match at each line, since a whole file is searched as one
            // string.
            RegexOptions options = RegexOptions.Multiline;
            if (!matchCase)
            {
                options |= RegexOptions.IgnoreCase;
            }
            return new Regex(pattern, options);
        }

        private List<string> GetFiles()
        {
            List<string> files = new List<string>();
            SearchOption option = includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            // A path naming a single file searches only that file and ignores the subfolder
            // option; a missing folder makes GetFiles throw.
            string[] found = File.Exists(directory) ? new string[] { directory } : Directory.GetFiles(directory, "*", option);
            foreach (string file in found)
            {
                if (!string.IsNullOrEmpty(filter) && !Path.GetFullPath(file).StartsWith(Path.GetFullPath(filter)))
                    continue;
                // Path.GetExtension includes the dot, so listed extensions need one too; case is
                // ignored.
                if (fileExtensions == null || fileExtensions.Exists(ext => string.Equals(ext, Path.GetExtension(file), StringComparison.OrdinalIgnoreCase)))
                {
                    files.Add(file);
                }
            }
            // Sorting makes the result order and the progress steps independent of file system
            // order.
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files;
        }

        public void Search(BackgroundWorker worker, bool reportProgress)
        {
            result = new SearchSettings();
            result.Name = keyword;
            result.SetKeyword(keyword);
            result.SetDirectory(directory);
            result.SetMatchCase(matchCase);
            result.SetWholeWord(wholeWord);
            result.SetUseRegex(useRegex);
            result.SetFileExtensions(fileExtensions);

            try
            {
                // An invalid pattern is reported once as an Error progress item, and the search
                // ends with regex null and no rules.
                regex = BuildRegex();
            }
            catch (ArgumentException ex)
            {
                regex = null;
                if (worker != null)
                    worker.ReportProgress(0, new ProgressReport(ex.Message, Logger.MessageKind.Error));
                return;
            }
            List<string> files = GetFiles();
            for (int i = 0; i < files.Count; i++)
            {
                Encoding encoding;
                string text = ReadText(files[i], out encoding);
                IncludeRule rule = null;
                // position and line carry the newline count forward between matches of one file,
                // so each file is scanned for newlines only once.
                int position = 0;
                int line = 1;
                foreach (Match match in regex.Matches(text))
                {
                    // Empty matches, such as from a pattern like a*, have no text to show and are
                    // skipped.
                    if (match.Length == 0)
                        continue;
                    // The rule is created at the first real match, so files with no hits add
                    // nothing to the result.
                    if (rule == null)
                    {
                        rule = new IncludeRule(files[i]);
                        result.GetIncludeRules().Add(rule);
                        result.GetExcludeRules().Add(new DocumentFile(files[i]));
                    }
                    rule.GetRanges().Add(CreateRange(text, match, ref position, ref line));
                }
                if (reportProgress && worker != null)
                {
                    // Percent after each file: with 3 files this reports 33, 66, then 100; an
                    // empty list never reaches here.
                    worker.ReportProgress((i + 1) * 100 / files.Count);
                }
            }
        }

        public static string ReadText(string path, out Encoding encoding)
        {
            // UTF-8 without BOM is the default, and a byte order mark can switch the reader to
            // UTF-16 or UTF-32. CurrentEncoding shows that switch only after reading, hence it is
            // read after ReadToEnd.
            using (StreamReader reader = new StreamReader(path, new UTF8Encoding(false), true))
            {
                string text = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
                return text;
            }
        }

        private static TextRange CreateRange(string text, Match match, ref int position, ref int line)
        {
            for (; position < match.Index; position++)
            {
                if (text[position] == '\n')
                    line++;
            }
            // The line bounds come from the nearest "\n" before and after the match start; a "\r"
            // left before "\n" is removed by Trim.
            int lineStart = match.Index == 0 ? 0 : text.LastIndexOf('\n', match.Index - 1) + 1;
            int lineEnd = text.IndexOf('\n', match.Index);
            if (lineEnd < 0)
                lineEnd = text.Length;
            string lineText = text.Substring(lineStart, lineEnd - lineStart).Trim();
            // The preview is capped at 200 characters, while Index and Length still describe the
            // full match.
            if (lineText.Length > 200)
                lineText = lineText.Substring(0, 200);
            return new TextRange(match.Index, match.Length, line, lineText);
        }
    }
}
