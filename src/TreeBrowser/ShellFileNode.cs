/*
 * A tree node that shows a TextRange's ToString text and keeps the range itself in Item.
 */
using System.Windows.Forms;
using SearchModel;

namespace TreeBrowser
{
    public class ShellFileNode : TreeNode
    {
        public ShellFileNode(TextRange item)
            : base(item.ToString())
        {
            this.Item = item;
        }

        public TextRange Item { get; private set; }
    }
}
