/*
 * Runs aapt's badging dump on an APK and copies the package, SDK, application, permission,
 * feature, screen and density details it prints into the given ApkInfo. ParseApkInfo checks that
 * the file exists, sends two shell commands through ShellRunner that redirect the dump into a
 * temporary file, reads that file as UTF-8, deletes it, then sorts each output line by its leading
 * text. Permissions and features start from new lists on each call, while the other fields change
 * only when a matching line appears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ApkInspection;
using SystemUtilities;

class ApkBadgingParser
{
    public static void ParseApkInfo(ApkInfo apkInfo)
    {
        const string WHITE_SPACE = " ";
        const string NEW_LINE = "\r\n";
        const string SIGN_QUOTE = "'";

        // A missing or empty path stops the method before any shell command runs, so no temporary
        // file is left behind.
        if (string.IsNullOrEmpty(apkInfo.GetFullPath()) || !File.Exists(apkInfo.GetFullPath()))
        {
            throw new IOException("Apk File is NOT Exists.");
        }

        string aapt_output_file_path = Path.GetTempFileName();

        List<string> commands = new List<string>();

        // The aapt command that follows has no folder, so it depends on this PATH setting pointing
        // to the JDK's bin folder in the same shell session.
        commands.Add(string.Format("set path={0}",
                          Path.Combine(AppEnvironment.AppEnvironment.GetJdkPath(),
                                        "bin")));

        commands.Add(string.Format("aapt dump badging \"{0}\" > \"{1}\"",
                                   apkInfo.GetFullPath(),
                                   aapt_output_file_path));

        new ShellRunner().Run(commands.ToArray(), true, true);

        System.Text.Encoding encoding = System.Text.Encoding.UTF8;
        string content_aapt_output = FileTextReader.ReadAllText(aapt_output_file_path, encoding);
        File.Delete(aapt_output_file_path);
        // Splitting on both '\r' and '\n' with empty entries removed turns CRLF pairs into single
        // line breaks, and LF-only output splits the same way.
        string[] lines_aapt_output = content_aapt_output.Split(NEW_LINE.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        apkInfo.SetPermissions(new List<string>());
        apkInfo.SetFeatures(new List<string>());
        foreach (string line in lines_aapt_output)
        {
            string prefix;
            if (line.StartsWith(prefix = "uses-permission:"))
            {
                // Replace removes the prefix wherever it occurs and then strips every quote,
                // without trimming. "uses-permission:'android.permission.INTERNET'" becomes
                // "android.permission.INTERNET".
                prefix = line.Replace(prefix, string.Empty);
                prefix = prefix.Replace("'", string.Empty);
                apkInfo.GetPermissions().Add(prefix);
            }
            else if (line.StartsWith(prefix = "uses-feature:"))
            {
                prefix = line.Replace(prefix, string.Empty);
                prefix = prefix.Replace("'", string.Empty);
                apkInfo.GetFeatures().Add(prefix);
            }
            else if (line.StartsWith("package"))
            {
                const string PREFIX_NAME = "name='";
                const string PREFIX_VERSION_CODE = "versionCode='";
                const string PREFIX_VERSION_NAME = "versionName='";


                // Each value runs from just after its opening text to the next quote. "package:
                // name='com.example' versionCode='12'" gives "com.example" and "12". Without a
                // closing quote, IndexOf returns -1 and Substring throws.
                prefix = PREFIX_NAME;
                // The match is case-sensitive, so "versionName='" does not count as "name='", and
                // the first occurrence on the line is used.
                if (line.Contains(prefix))
                {
                    var index_name_start = line.IndexOf(prefix) + prefix.Length;
                    prefix = SIGN_QUOTE;
                    var index_name_end = line.IndexOf(prefix, index_name_start);

                    apkInfo.SetPackageName(line.Substring(index_name_start, index_name_end - index_name_start));
                }

                prefix = PREFIX_VERSION_CODE;
                if (line.Contains(prefix))
                {
                    var index_versionCode_start = line.IndexOf(prefix) + prefix.Length;
                    prefix = SIGN_QUOTE;
                    var index_versionCode_end = line.IndexOf(prefix, index_versionCode_start);

                    apkInfo.SetVersionCode(line.Substring(index_versionCode_start, index_versionCode_end - index_versionCode_start));    
                }

                prefix = PREFIX_VERSION_NAME;
                if (line.Contains(prefix))
                {
                    var index_versionName_start = line.IndexOf(prefix) + prefix.Length;
                    prefix = SIGN_QUOTE;
                    var index_versionName_end = line.IndexOf(prefix, index_versionName_start);

                    apkInfo.SetVersionName(line.Substring(index_versionName_start, index_versionName_end - index_versionName_start));    
                }
            }
            else if (line.StartsWith(prefix = "sdkVersion:"))
            {
                prefix = line.Replace(prefix, string.Empty);
                prefix = prefix.Replace("'", string.Empty);
                apkInfo.SetMinSdkVersion(prefix);
            }
            else if (line.StartsWith(prefix = "targetSdkVersion:"))
            {
                prefix = line.Replace(prefix, string.Empty);
                prefix = prefix.Replace("'", string.Empty);
                apkInfo.SetTargetSdkVersion(prefix);
            }
            else if (line.StartsWith("application"))
            {
                const string PREFIX_LABLE = "label='";
                const string PREFIX_ICON = "icon='";

                // The first "label='" on the application line supplies the name, read to the next
                // quote in the same way as the package fields.
                prefix = PREFIX_LABLE;
                if (line.Contains(prefix))
                {
                    var index_lable_start = line.IndexOf(prefix) + prefix.Length;
                    prefix = SIGN_QUOTE;
                    var index_lable_end = line.IndexOf(prefix, index_lable_start);

                    apkInfo.Name = line.Substring(index_lable_start, index_lable_end - index_lable_start);
                }

                prefix = PREFIX_ICON;
                if (line.Contains(prefix))
                {
                    var index_icon_start = line.IndexOf(prefix) + prefix.Length;
                    prefix = SIGN_QUOTE;
                    var index_icon_end = line.IndexOf(prefix, index_icon_start);

                    apkInfo.SetIconPath(line.Substring(index_icon_start, index_icon_end - index_icon_start));
                }
            }
            else if (line.StartsWith(prefix = "supports-screens:"))
            {
                prefix = line.Replace(prefix, string.Empty);
                prefix = prefix.Replace("'", string.Empty);
                // After the prefix and quotes are removed, " 'small' 'normal'" becomes " small
                // normal", which splits into ["small", "normal"].
                string[] items = prefix.Split(WHITE_SPACE.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                apkInfo.SetSupportScreens(items);
            }
            else if (line.StartsWith(prefix = "densities:"))
            {
                // Densities are parsed the same way as supported screens. "densities: '160' '240'"
                // yields ["160", "240"].
                prefix = line.Replace(prefix, string.Empty);
                prefix = prefix.Replace("'", string.Empty);
                string[] items = prefix.Split(WHITE_SPACE.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                apkInfo.SetDensities(items);
            }
        }
    }
}
