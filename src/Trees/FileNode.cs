/*
 * Tree nodes that each wrap a DocumentFile, show its name, and pick an icon from a shared static
 * map set through SetIconIndexes. Folders always use index 1. Other files look up their FileKind
 * and fall back to the default index. LoadChildren rebuilds a folder node's children from disk,
 * folders first and then files. AddChild loads each child folder in turn, so the whole subtree is
 * read recursively.
 */
namespace Trees
{
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Documents;

    public class FileNode : TreeNode
    {
        private const int FolderIconIndex = 1;
        private static Dictionary<FileKind, int> iconIndexes = new Dictionary<FileKind, int>();
        private static int defaultIconIndex;
        private DocumentFile document;

        public FileNode(DocumentFile document)
            : base(document.GetName())
        {
            this.document = document;
            int index = FolderIconIndex;
            // The && skips the lookup for folders and leaves index at 1. For a file, a miss needs
            // the explicit default because TryGetValue has already set index to 0.
            if (document.GetCategory() != EntryCategory.Folder && !iconIndexes.TryGetValue(document.GetFileKind(), out index))
            {
                index = defaultIconIndex;
            }
            this.ImageIndex = this.SelectedImageIndex = index;
        }

        /// <summary>
        /// This affects only nodes built afterwards; existing nodes keep the index they were given.
        /// </summary>
        public static void SetIconIndexes(Dictionary<FileKind, int> indexes, int defaultIndex)
        {
            iconIndexes = indexes;
            defaultIconIndex = defaultIndex;
        }

        public DocumentFile GetDocument()
        {
            return this.document;
        }

        public FileNode GetParentNode()
        {
            return this.Parent as FileNode;
        }

        public FileNode AddChild(DocumentFile child)
        {
            FileNode node = new FileNode(child);
            this.Nodes.Add(node);
            if (child.GetCategory() == EntryCategory.Folder)
            {
                node.LoadChildren();
            }
            return node;
        }

        public void LoadChildren()
        {
            this.Nodes.Clear();
            if (this.document.GetCategory() != EntryCategory.Folder)
            {
                return;
            }
            foreach (string folder in Directory.GetDirectories(this.document.GetFullPath()))
            {
                this.AddChild(new DocumentFile(folder));
            }
            foreach (string file in Directory.GetFiles(this.document.GetFullPath()))
            {
                this.AddChild(new DocumentFile(file));
            }
        }
    }
}
