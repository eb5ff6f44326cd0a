// Stand-in for GongSolutions.Shell's ShellContextMenu (the Windows Explorer context menu of a file or folder): a menu
// with the one verb the desktop offers here, Open, which hands the item to xdg-open.
namespace GongSolutions.Shell
{
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class ShellContextMenu
    {
        private readonly ShellItem item;

        public ShellContextMenu(ShellItem item)
        {
            this.item = item;
        }

        public void ShowContextMenu(Control control, Point position)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Open", null, (sender, e) => Process.Start("xdg-open", "\"" + this.item.FileSystemPath + "\""));
            menu.Show(control, position);
        }
    }
}
