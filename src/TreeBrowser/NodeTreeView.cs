/*
 * A TreeView that adds one top-level node per IncludeRule, with repainting held off between
 * BeginUpdate and EndUpdate.
 */
using System.Windows.Forms;
using SearchModel;

namespace TreeBrowser
{
    public class NodeTreeView : TreeView
    {
        public void AddRange(IncludeRule[] files)
        {
            this.BeginUpdate();
            foreach (IncludeRule file in files)
            {
                this.Nodes.Add(new DirectoryNodeBase(file));
            }
            this.EndUpdate();
        }
    }
}
