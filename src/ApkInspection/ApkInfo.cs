/*
 * Holds descriptive data about one APK file and formats it as text. Every metadata value is stored
 * and read through explicit Get/Set pairs, and only the file location comes from a path given to
 * the constructor or to SetApkFile. GetDetails builds on GetSummary and uses the private Join
 * helper to lay out the arrays and lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace ApkInspection
{
    public class ApkInfo
    {
        /// <summary>
        /// Stays null until SetApkFile or the path constructor runs, so every accessor that reads
        /// it throws NullReferenceException on an instance built with the parameterless
        /// constructor.
        /// </summary>
        private FileInfo apkFile;
        private string iconPath;
        private string versionCode;
        private string versionName;
        private string packageName;
        private string minSdkVersion;
        private string targetSdkVersion;
        private string[] supportScreens;
        private string[] densities;
        /// <summary>
        /// Lists may be null, and GetDetails then prints the section heading with nothing under it.
        /// </summary>
        private List<string> permissions;
        private List<string> features;
        private string name;

        public ApkInfo()
        {
        }

        public ApkInfo(string filePath)
            : this()
        {
            SetApkFile(filePath);
        }
        public string GetIconPath() { return iconPath; }
        public void SetIconPath(string value) { iconPath = value; }

        public string GetVersionCode() { return versionCode; }
        public void SetVersionCode(string value) { versionCode = value; }

        public string GetVersionName() { return versionName; }
        public void SetVersionName(string value) { versionName = value; }

        public string GetPackageName() { return packageName; }
        public void SetPackageName(string value) { packageName = value; }

        public string GetMinSdkVersion() { return minSdkVersion; }
        public void SetMinSdkVersion(string value) { minSdkVersion = value; }

        public string GetTargetSdkVersion() { return targetSdkVersion; }
        public void SetTargetSdkVersion(string value) { targetSdkVersion = value; }

        public string[] GetSupportScreens() { return supportScreens; }
        public void SetSupportScreens(string[] value) { supportScreens = value; }

        public string[] GetDensities() { return densities; }
        public void SetDensities(string[] value) { densities = value; }

        public List<string> GetPermissions() { return permissions; }
        public void SetPermissions(List<string> value) { permissions = value; }

        public List<string> GetFeatures() { return features; }
        public void SetFeatures(List<string> value) { features = value; }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public void SetApkFile(string filePath)
        {
            // FileInfo only records the path, so a missing file is accepted here and later
            // accessors still return names built from the path string.
            apkFile = new FileInfo(filePath);            
        }

        public string GetFullPath()
        {
            return apkFile.FullName;
        }

        public FileInfo GetFileInfo()
        {
            return apkFile;
        }

        public string GetFileName()
        {
            return apkFile.Name;
        }

        public string GetNameWithoutExtension()
        {
            string fileName = apkFile.Name;
            // The extension length is cut from the end of the name, so "app.apk" (7 chars, ".apk"
            // 4) gives index 3 and "app". A name with no extension keeps its full length, and
            // "a.tar.gz" loses only ".gz".
            int index = fileName.Length - apkFile.Extension.Length;
            return fileName.Substring(0, index);
        }

        public string GetFullPathWithoutExtension()
        {
            string filePath = apkFile.FullName;
            // Uses the same arithmetic as GetNameWithoutExtension, applied to the full path, so
            // the directory part is kept.
            int index = filePath.Length - apkFile.Extension.Length;
            return filePath.Substring(0, index);
        }

        
        public string GetSummary()
        {
            // Null fields format as empty text, so the labels still appear. The version name is
            // followed by the code in parentheses.
            return string.Format("{0}\r\nVer:{1}({2})\r\nPackage:{3}\r\nSDKVer:{4}\r\nTargetSDKVer:{5}",
                  Name,
                  GetVersionName(),
                  GetVersionCode(),
                  GetPackageName(),
                  GetMinSdkVersion(),
                  GetTargetSdkVersion());
        }

        public string GetDetails()
        {
            StringBuilder sb = new StringBuilder();
            // AppendLine adds the newline that separates the summary from the following
            // "Support-Screens" line.
            sb.AppendLine(GetSummary());
            string temp = "Support-Screens:{0}\r\nDensities:{1}\r\nFeatures:\r\n{2}\r\nPermissions:\r\n{3}";
            temp = string.Format(temp,
                Join(GetSupportScreens(), string.Empty, " "),
                Join(GetDensities(), string.Empty, " "),
                Join(GetFeatures()?.ToArray(), "  ", "\r\n"),
                Join(GetPermissions()?.ToArray(), "  ", "\r\n"));
            sb.Append(temp);
            return sb.ToString();
        }

        private string Join(object[] value, string prefix, string suffix)
        {
            if (value == null || value.Length == 0) return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (object tag in value)
            {
                // Every element gets both prefix and suffix, and a null element throws at
                // ToString.
                sb.Append(prefix).Append(tag.ToString()).Append(suffix);
            }
            // TrimEnd drops the trailing suffix of the last item. For example, ["a","b"] with "  "
            // and "\r\n" gives "  a\r\n  b\r\n", which trims to "  a\r\n  b". Whitespace at the
            // end of the last item itself is trimmed as well.
            return sb.ToString().TrimEnd();
        }
    }
}
