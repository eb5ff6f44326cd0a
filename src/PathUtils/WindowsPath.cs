/*
 * Holds a path string, turning forward slashes into backslashes when built from a string, and
 * splits it on backslashes into segments.
 */
using System;

namespace PathUtils
{
    public class WindowsPath
    {
        public const string  Separator = "\\";

        private string value;
        public WindowsPath()
        { }
        public WindowsPath(string value)
        {
            if (value.Contains("/"))
            {
                this.Value = value.Replace("/", @"\");
            }
            else
            {
                this.Value = value;
            }
        }
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // Unlike the constructor, this does not convert slashes.
                this.value = value;
            }
        }
        public string[] GetSegments()
        {
            // Empty segments are kept: "\a\\b" gives "", "a", "", "b".
            return Value.Split((@"\").ToCharArray());
        }
    }
}
