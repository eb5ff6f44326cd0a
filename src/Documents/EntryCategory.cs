/*
 * Whether a path is missing, a file or a folder on disk.
 */
namespace Documents
{
    public enum EntryCategory
    {
        None,
        File,
        Folder
    }
}
