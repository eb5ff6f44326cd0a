/*
 * Extracts from zip archives with SharpZipLib: either one named entry into a created or
 * overwritten file, or the whole archive into a folder.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace SystemUtilities
{
    public class ArchiveTools
    {
        public static void ExtractEntry(string zipFile, string entryName, string destFile)
        {
            using (ZipFile zip = new ZipFile(zipFile))
            {
                ZipEntry entry = zip.GetEntry(entryName);
                // GetEntry gives null for a name that is not in the archive, and that is reported
                // as an ApplicationException naming both.
                if (entry == null)
                {
                    throw new ApplicationException(entryName + " not found in " + zipFile);
                }
                using (Stream input = zip.GetInputStream(entry))
                using (FileStream target = File.Create(destFile))
                {
                    input.CopyTo(target);
                }
            }
        }

        public static void ExtractAll(string zipFile, string destDir)
        {
            // A missing archive is skipped, with no error.
            if (File.Exists(zipFile))
            {
                new FastZip().ExtractZip(zipFile, destDir, null);
            }
        }
    }
}
