/*
 * Holds an initially empty list of replaced file paths that callers add to through the returned
 * reference.
 */
using System.Collections.Generic;

namespace FileSearch
{
    public class ReplaceResult
    {
        private List<string> replacedFiles = new List<string>();

        public List<string> GetReplacedFiles()
        {
            return replacedFiles;
        }
    }
}
