/*
 * File-system and shell helpers. Open hands a path or URL to xdg-open on Unix and to the shell's
 * default action elsewhere, and SelectInExplorer opens a file's folder through it. WriteAllText
 * creates missing folders before writing, and Delete removes a document's file or its whole folder
 * tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Documents;

namespace SystemUtilities
{
    class BrowserLauncher
    {
        public static string GetFileTitle(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        public static bool IsValidFileName(string name)
        {
            // One or more ASCII letters, digits, underscores, hyphens or dots; an empty name
            // fails.
            return Regex.IsMatch(name, @"^[A-Za-z0-9_\-\.]+$");
        }

        public static void Open(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The quotes keep a path with spaces as one argument.
                Process.Start("xdg-open", "\"" + target + "\"");
            }
            else
            {
                Process.Start(target);
            }
        }

        public static void SelectInExplorer(string path)
        {
            Open(Path.GetDirectoryName(Path.GetFullPath(path)));
        }

        public static void WriteAllText(string path, string text, Encoding encoding)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllText(path, text, encoding);
        }

        public static void Delete(DocumentFile file)
        {
            string path = file.GetFullPath();
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
            else if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
