/*
 * Builds a tree node for one IncludeRule. Its text is the rule's full name, made relative to the
 * current directory when it lies under it, plus the range count, as in "src/a.cs (3)". Each
 * TextRange becomes one child ShellFileNode.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SearchModel;

namespace TreeBrowser
{
    public class DirectoryNodeBase : TreeNode
    {
        private IncludeRule file;

        public DirectoryNodeBase(IncludeRule file)
        {
            this.file = file;
            string name = file.GetFullName();
            string root = Environment.CurrentDirectory + Path.DirectorySeparatorChar;
            if (name.StartsWith(root))
                name = name.Substring(root.Length);
            this.Text = string.Format("{0} ({1})", name, file.GetRanges().Count);
            foreach (TextRange range in file.GetRanges())
            {
                this.Nodes.Add(new ShellFileNode(range));
            }
        }

        public IncludeRule GetFile()
        {
            return file;
        }
    }
}
