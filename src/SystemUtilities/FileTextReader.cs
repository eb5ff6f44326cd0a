/*
 * Reads a whole text file in the given encoding through File.ReadAllText.
 */
using System.IO;
using System.Text;

namespace SystemUtilities
{
    public class FileTextReader
    {
        public static string ReadAllText(string path, Encoding encoding)
        {
            return File.ReadAllText(path, encoding);
        }
    }
}
