/*
 * Holds a full name and a list of TextRange items that starts empty. GetRanges returns that same
 * live list, so callers add ranges to it directly.
 */
using System.Collections.Generic;

namespace SearchModel
{
    public class IncludeRule
    {
        private string fullName;
        private List<TextRange> ranges = new List<TextRange>();

        public IncludeRule(string fullName)
        {
            this.fullName = fullName;
        }

        public string GetFullName()
        {
            return fullName;
        }

        public List<TextRange> GetRanges()
        {
            return ranges;
        }
    }
}
