/*
 * Lists the subfolders or files of a folder, either at its top level or through its whole tree,
 * and returns an empty list when the folder does not exist.
 */
using System.Collections.Generic;
using System.IO;

namespace SystemUtilities
{
    class FileScanner
    {
        public static List<DirectoryInfo> GetDirectories(DirectoryInfo folder, bool recursive)
        {
            List<DirectoryInfo> list = new List<DirectoryInfo>();
            if (folder.Exists)
            {
                list.AddRange(folder.GetDirectories("*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
            }
            return list;
        }

        public static List<FileInfo> GetFiles(DirectoryInfo folder, bool recursive, List<string> extensions)
        {
            List<FileInfo> list = new List<FileInfo>();
            if (folder.Exists)
            {
                foreach (FileInfo info in folder.GetFiles("*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                {
                    // A null list keeps every file; otherwise the lowercased extension, dot
                    // included, must be in the list, so "A.XML" passes for a list holding ".xml".
                    if ((extensions == null) || extensions.Contains(info.Extension.ToLower()))
                    {
                        list.Add(info);
                    }
                }
            }
            return list;
        }
    }
}
