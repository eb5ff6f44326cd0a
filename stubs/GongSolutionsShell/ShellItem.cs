// Stand-in for GongSolutions.Shell's ShellItem (an item of the Windows Explorer shell namespace): it names a file or folder by its path.
namespace GongSolutions.Shell
{
    public class ShellItem
    {
        private readonly string path;

        public ShellItem(string path)
        {
            this.path = path;
        }

        public string FileSystemPath
        {
            get { return this.path; }
        }
    }
}
