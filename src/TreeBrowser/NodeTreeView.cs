using System.Windows.Forms;
using SearchModel;

namespace TreeBrowser
{
    public class NodeTreeView : TreeView
    {
        public void AddRange(IncludeRule[] folders)
        {
            this.BeginUpdate();
            foreach (IncludeRule folder in folders)
            {
                this.Nodes.Add(new DirectoryNodeBase(folder));
            }
            this.EndUpdate();
        }
    }
}
