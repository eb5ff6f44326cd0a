/*
 * Maps file extensions to FileKind values and back. It also tests extensions against a separate
 * list of binary and media types. Every lookup lowercases the extension, which must include its
 * leading dot.
 */
namespace Documents
{
    using System.Collections.Generic;

    public class FileFilterHelper
    {
        /// <summary>
        /// Several extensions share one kind, such as .bat and .cmd both giving LANG_BATFILE, so
        /// the reverse lookup is not one-to-one.
        /// </summary>
        private static readonly Dictionary<string, FileKind> kinds = new Dictionary<string, FileKind>
        {
            { ".apk", FileKind.apk }, { ".bmp", FileKind.bmp }, { ".png", FileKind.png }, { ".jpg", FileKind.jpg },
            { ".jpe", FileKind.jpe }, { ".jpeg", FileKind.jpeg }, { ".mp3", FileKind.mp3 }, { ".wav", FileKind.wav },
            { ".ogg", FileKind.ogg }, { ".bat", FileKind.LANG_BATFILE }, { ".cmd", FileKind.LANG_BATFILE },
            { ".boo", FileKind.LANG_BOO }, { ".cs", FileKind.LANG_C_SHARP }, { ".css", FileKind.LANG_CSS },
            { ".html", FileKind.LANG_HTML }, { ".htm", FileKind.LANG_HTML }, { ".ini", FileKind.LANG_INI },
            { ".java", FileKind.LANG_JAVA }, { ".js", FileKind.LANG_JAVASCRIPT }, { ".lua", FileKind.LANG_LUA },
            { ".nfo", FileKind.LANG_NFO }, { ".pas", FileKind.LANG_PASCAL }, { ".php", FileKind.LANG_PHP },
            { ".py", FileKind.LANG_PYTHON }, { ".smali", FileKind.LANG_SMALI }, { ".sql", FileKind.LANG_SQL },
            { ".vb", FileKind.LANG_VB }, { ".vbs", FileKind.LANG_VBSCRIPT }, { ".vhd", FileKind.LANG_VHDL },
            { ".vhdl", FileKind.LANG_VHDL }, { ".xml", FileKind.LANG_XML }
        };

        /// <summary>
        /// This list does not depend on the kind table: .gif, .jar and .so appear here with no
        /// kind, and the language extensions are not here.
        /// </summary>
        private static readonly string[] externalTypes = new string[]
        {
            ".apk", ".bmp", ".png", ".jpg", ".jpe", ".jpeg", ".gif", ".ico", ".webp",
            ".mp3", ".wav", ".ogg", ".mid", ".amr", ".mp4", ".3gp", ".ttf", ".otf",
            ".jar", ".dex", ".so", ".zip", ".arsc", ".class"
        };

        public static FileKind GetFileKind(string extension)
        {
            FileKind kind;
            // An unlisted extension gives LANG_NULL; a null extension throws in ToLowerInvariant.
            return kinds.TryGetValue(extension.ToLowerInvariant(), out kind) ? kind : FileKind.LANG_NULL;
        }

        public static string GetExtension(FileKind kind)
        {
            // Returns the first key found for the kind, so for a shared kind the result depends on
            // dictionary enumeration order; a kind with no entry falls through to string.Empty.
            foreach (KeyValuePair<string, FileKind> pair in kinds)
            {
                if (pair.Value == kind)
                {
                    return pair.Key;
                }
            }
            return string.Empty;
        }

        public static bool IsExternalFileType(string extension)
        {
            // Exact match after lowercasing: ".PNG" matches, but "png" without the dot does not.
            return System.Array.IndexOf(externalTypes, extension.ToLowerInvariant()) != -1;
        }
    }
}
