/*
 * Shows a folder on disk as a tree of FileNode items and finds nodes again by path. LoadDirectory
 * replaces every node with a single root for the folder; that root reads its whole subtree at
 * once. The view then expands just the root, or everything when auto-expand is set. FindNode
 * compares a path's segments with each root's full path and then walks child node text one segment
 * at a time.
 */
namespace Trees
{
    using System.Windows.Forms;
    using System.IO;
    using Documents;
    using PathUtils;

    public class CategoryTreeView : TreeView
    {
        private bool autoExpand;

        public void LoadDirectory(string path, int imageIndex)
        {
            // BeginUpdate and EndUpdate hold off repainting while the tree is rebuilt. A null path
            // leaves the view empty.
            this.BeginUpdate();
            this.Nodes.Clear();
            if (path != null)
            {
                FileNode root = new FileNode(new DocumentFile(path));
                root.ImageIndex = root.SelectedImageIndex = imageIndex;
                this.Nodes.Add(root);
                root.LoadChildren();
                if (this.autoExpand)
                {
                    root.ExpandAll();
                }
                else
                {
                    root.Expand();
                }
            }
            this.EndUpdate();
        }

        public void SetRootDirectory(string path)
        {
            this.LoadDirectory(path, this.ImageIndex);
        }

        public void SetAutoExpand(bool value)
        {
            this.autoExpand = value;
        }

        public void EnableDragDrop(bool value)
        {
            this.AllowDrop = value;
        }

        public FileNode GetSelectedFileNode()
        {
            return this.SelectedNode as FileNode;
        }

        public void SetSelectedFileNode(FileNode node)
        {
            this.SelectedNode = node;
        }

        public void RefreshNode(FileNode node)
        {
            this.BeginUpdate();
            node.LoadChildren();
            node.Expand();
            this.EndUpdate();
        }

        public FileNode FindNode(WindowsPath path)
        {
            // Separators in the given path are swapped for the platform's separator, so that
            // DocumentFile can resolve the full path whose segments are compared below.
            string[] segments = new WindowsPath(new DocumentFile(path.Value.Replace(WindowsPath.Separator, Path.DirectorySeparatorChar.ToString())).GetFullPath()).GetSegments();
            foreach (FileNode root in this.Nodes)
            {
                string[] rootSegments = new WindowsPath(root.GetDocument().GetFullPath()).GetSegments();
                // A root matches only when its segments are a prefix of the path's segments. For a
                // root with 2 segments and a path with 4, the walk matches segments 2 and 3
                // against child node text.
                if (segments.Length < rootSegments.Length || string.Join(WindowsPath.Separator, segments, 0, rootSegments.Length) != string.Join(WindowsPath.Separator, rootSegments))
                {
                    continue;
                }
                FileNode node = root;
                for (int i = rootSegments.Length; (node != null) && (i < segments.Length); i++)
                {
                    FileNode child = null;
                    foreach (FileNode candidate in node.Nodes)
                    {
                        if (candidate.Text == segments[i])
                        {
                            child = candidate;
                            break;
                        }
                    }
                    node = child;
                }
                // The first root whose prefix matches decides the result. A missing child at any
                // level gives null, and later roots are not tried.
                return node;
            }
            return null;
        }
    }
}
