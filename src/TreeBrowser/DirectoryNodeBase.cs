using System;
using System.IO;
using System.Windows.Forms;
using SearchModel;

namespace TreeBrowser
{
    public class DirectoryNodeBase : TreeNode
    {
        private IncludeRule folder;

        public DirectoryNodeBase(IncludeRule folder)
        {
            this.folder = folder;
            string name = folder.GetFullName();
            string root = Environment.CurrentDirectory + Path.DirectorySeparatorChar;
            if (name.StartsWith(root))
                name = name.Substring(root.Length);
            this.Text = string.Format("{0} ({1})", name, folder.GetRanges().Count);
            foreach (TextRange range in folder.GetRanges())
            {
                this.Nodes.Add(new ShellFileNode(range));
            }
        }

        public IncludeRule GetFolder()
        {
            return folder;
        }
    }
}
