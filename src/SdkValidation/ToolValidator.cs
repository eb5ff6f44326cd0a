/*
 * Checks a Java install. IsValidJdk looks for a java executable under bin, with or without .exe.
 * SupportsApkTool runs java -version and reads the major version from what it prints.
 */
namespace SdkValidation
{
    using System.Diagnostics;
    using System.IO;
    using System.Text.RegularExpressions;

    public class ToolValidator
    {
        public static bool IsValidJdk(string path)
        {
            return File.Exists(Path.Combine(path, "bin", "java.exe")) || File.Exists(Path.Combine(path, "bin", "java"));
        }

        public static bool SupportsApkTool(string javaPath, int apkToolVersion)
        {
            // Versions below 2 need no Java check and pass without starting a process.
            if (apkToolVersion < 2)
            {
                return true;
            }
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(javaPath, "-version");
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                info.RedirectStandardError = true;
                info.RedirectStandardOutput = true;
                using (Process process = Process.Start(info))
                {
                    string output = process.StandardError.ReadToEnd() + process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    // This matches text such as version "1.8.0_292" or version "17.0.2". Old-style
                    // 1.x numbers take their second part, so 1.8 gives 8 while 17 stays 17, and
                    // the result must be at least 7.
                    Match match = Regex.Match(output, "version \"(\\d+)(?:\\.(\\d+))?");
                    if (!match.Success)
                    {
                        return false;
                    }
                    int major = int.Parse(match.Groups[1].Value);
                    if (major == 1 && match.Groups[2].Success)
                    {
                        major = int.Parse(match.Groups[2].Value);
                    }
                    return major >= 7;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
