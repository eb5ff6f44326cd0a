/*
 * Holds an absolute path plus an encoding that is chosen elsewhere. Category, kind and existence
 * are checked against the disk on every call, so they follow changes made after construction.
 */
namespace Documents
{
    using System.IO;
    using System.Text;

    public class DocumentFile
    {
        private string fullPath;
        private Encoding encoding;

        public DocumentFile(string path)
        {
            this.SetFullPath(path);
        }

        public string GetFullPath()
        {
            return this.fullPath;
        }

        public void SetFullPath(string path)
        {
            // GetFullPath resolves a relative path against the current directory and throws on
            // null or empty input.
            this.fullPath = Path.GetFullPath(path);
        }

        public string GetName()
        {
            return Path.GetFileName(this.fullPath);
        }

        public string GetExtension()
        {
            return Path.GetExtension(this.fullPath).ToLowerInvariant();
        }

        public EntryCategory GetCategory()
        {
            if (File.Exists(this.fullPath))
            {
                return EntryCategory.File;
            }
            // A path that exists as neither a file nor a folder, including one that was deleted,
            // gives None.
            return Directory.Exists(this.fullPath) ? EntryCategory.Folder : EntryCategory.None;
        }

        public FileKind GetFileKind()
        {
            // Folders and missing paths give FileKind.None; a file with an unlisted extension gets
            // LANG_NULL from the lookup.
            return this.GetCategory() == EntryCategory.File ? FileFilterHelper.GetFileKind(this.GetExtension()) : FileKind.None;
        }

        public bool Exists()
        {
            return this.GetCategory() != EntryCategory.None;
        }

        public Encoding GetEncoding()
        {
            return this.encoding;
        }

        public void SetEncoding(Encoding value)
        {
            this.encoding = value;
        }
    }
}
