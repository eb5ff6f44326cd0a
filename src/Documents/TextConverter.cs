using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Documents
{
    public class TextConverter
    {
        public static string UnicodeToAscii(string text)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in text)
            {
                if (c > 0x7f)
                {
                    builder.Append("\\u").Append(((int) c).ToString("x4"));
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        public static string AsciiToUnicode(string text)
        {
            return Regex.Replace(text, @"\\u([0-9a-fA-F]{4})", m => ((char) Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
        }
    }
}
