/*
 * End-to-end checks of the APK workflow with the real tools. MakeWorkFolder gives each test a
 * fresh temp folder holding the tool set and a small APK that apktool builds from hand-written
 * sources. The tests then read its badging, decode it into the work folders, rebuild and sign it,
 * or break and cancel a build. MakeWorkFolder also sets the process-wide PATH, current directory,
 * settings and log box afresh each time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ApkDecompiling;
using ApkIde.Project;
using ApkInspection;
using BackgroundTasks;
using SystemUtilities;
using Localization;
using Xunit;
using Env = AppEnvironment.AppEnvironment;

public class ApkTests
{
    /// <summary>
    /// The project folder, three levels above the test binaries; the tool folder and the setup
    /// script are found under it.
    /// </summary>
    private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));

    // A working folder holding the tools the program runs (as beside the exe) and a small APK built from source.
    private static string MakeWorkFolder()
    {
        // The tool folder goes first in PATH so that calls such as apksigner and aapt resolve
        // there; each call prepends it again.
        Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs", "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        string folder = Path.Combine(Path.GetTempPath(), "apkide-apk-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // The setup script gets the folder as its argument; its output is not checked.
        Run("sh", "\"" + Path.Combine(Root, "stubs", "setup-tools.sh") + "\" \"" + folder + "\"", folder);
        string source = Path.Combine(folder, "hello-src");
        Directory.CreateDirectory(Path.Combine(source, "smali", "com", "example", "hello"));
        Directory.CreateDirectory(Path.Combine(source, "res", "values"));
        Directory.CreateDirectory(Path.Combine(source, "res", "drawable"));
        new System.Drawing.Bitmap(48, 48).Save(Path.Combine(source, "res", "drawable", "icon.png"), System.Drawing.Imaging.ImageFormat.Png);
        // versionName 1.2 and versionCode 3 come back as "Ver:1.2(3)" in the summary, and
        // minSdkVersion 14 below comes back as "SDKVer:14".
        File.WriteAllText(Path.Combine(source, "AndroidManifest.xml"),
            "<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\"com.example.hello\" android:versionCode=\"3\" android:versionName=\"1.2\">" +
            "<uses-permission android:name=\"android.permission.INTERNET\"/>" +
            "<application android:label=\"@string/app_name\" android:icon=\"@drawable/icon\"/></manifest>");
        File.WriteAllText(Path.Combine(source, "res", "values", "strings.xml"), "<resources><string name=\"app_name\">Hello</string></resources>");
        File.WriteAllText(Path.Combine(source, "smali", "com", "example", "hello", "MainActivity.smali"),
            ".class public Lcom/example/hello/MainActivity;\n.super Landroid/app/Activity;\n\n.method public constructor <init>()V\n    .locals 0\n" +
            "    invoke-direct {p0}, Landroid/app/Activity;-><init>()V\n    return-void\n.end method\n");
        File.WriteAllText(Path.Combine(source, "apktool.yml"), "version: 2.7.0\napkFileName: hello.apk\nusesFramework:\n  ids:\n  - 1\n" +
            "sdkInfo:\n  minSdkVersion: '14'\n  targetSdkVersion: '21'\nversionInfo:\n  versionCode: '3'\n  versionName: '1.2'\n");
        // apktool assembles the sources into hello.apk, the APK that the decode and build tests
        // start from.
        Run("java", "-jar apktool.jar b hello-src -o hello.apk", folder);
        // Set before Env.Initialize; the first test expects project folders such as Work/hello
        // under this directory.
        Directory.SetCurrentDirectory(folder);
        Env.Initialize();
        // The system JDK, which the cancel case later swaps for a slowed one.
        Env.GetSettings().SetJavaSdk("/usr/lib/jvm/default-java");
        Logger.OutputBox = null;
        return folder;
    }

    private static string Run(string file, string args, string folder)
    {
        ProcessStartInfo info = new ProcessStartInfo(file, args) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process process = Process.Start(info))
        {
            string text = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
            process.WaitForExit();
            return text;
        }
    }

    /// <summary>
    /// Reads the badging summary of the built APK, then runs the worker and waits for its callback
    /// before checking the files in each work folder.
    /// </summary>
    [Fact]
    public void OpenApkReadsBadgingAndDecodesIntoWorkFolders()
    {
        string folder = MakeWorkFolder();
        ApkInfo info = new ApkInfo(Path.Combine(folder, "hello.apk"));
        ApkBadgingParser.ParseApkInfo(info);
        // Summary lines are joined by \r\n: the label from strings.xml, then the version, the
        // package and the SDK level.
        Assert.StartsWith("Hello\r\nVer:1.2(3)\r\nPackage:com.example.hello\r\nSDKVer:14", info.GetSummary());

        Env.CurrentProject = new ApkProject(info);
        WorkResult result = null;
        ManualResetEvent done = new ManualResetEvent(false);
        new ApkDecompileWorker(new ToolStripProgressBar(), r => { result = r; done.Set(); }, info.GetFullPath(), Env.CurrentProject.Work,
            Env.CurrentProject.Worksrc, new System.Collections.Generic.List<string>(), Env.CurrentProject.Workjava).DoRun();
        // Polls up to 3600 times at 50 ms, about three minutes in all, pumping messages with
        // DoEvents between checks.
        for (int i = 0; i < 3600 && !done.WaitOne(0); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }

        Assert.True(result.IsCompletedSuccessfully());
        // Work folders are named after the APK file without its extension: hello.apk gives
        // Work/hello.
        Assert.Equal(Path.Combine(folder, "Work", "hello"), Env.CurrentProject.Work);
        Assert.True(Env.CurrentProject.WorkDirExists() && Env.CurrentProject.HasResources());
        Assert.True(File.Exists(Path.Combine(folder, "Work", "hello", "AndroidManifest.xml")));
        Assert.True(File.Exists(Path.Combine(folder, "Work", "hello", "smali", "com", "example", "hello", "MainActivity.smali")));
        Assert.True(File.Exists(Path.Combine(folder, "Worksrc", "hello", "com", "example", "hello", "MainActivity.class")));
        Assert.Contains("class MainActivity", File.ReadAllText(Path.Combine(folder, "Workjava", "hello", "com", "example", "hello", "MainActivity.java")));
    }

    /// <summary>
    /// Decodes the APK, changes the label from Hello to Changed, rebuilds and signs it, then checks
    /// the signature with apksigner and the label with aapt.
    /// </summary>
    [Fact]
    public void CompileBuildsAndSignsTheChangedProject()
    {
        string folder = MakeWorkFolder();
        ApkProject project = new ApkProject(new ApkInfo(Path.Combine(folder, "hello.apk")));
        string message;
        Assert.True(ApkTool.DecodeApk(project.GetApkInfo().GetFullPath(), project.Work, new System.Collections.Generic.List<string>(), out message));
        string strings = Path.Combine(project.Work, "res", "values", "strings.xml");
        File.WriteAllText(strings, File.ReadAllText(strings).Replace(">Hello<", ">Changed<"));

        Assert.True(ApkTool.BuildApk(project.Work, project.GetOutputApkPath(), new System.Collections.Generic.List<string>()));
        string signed;
        // SignApk gives the signed file's path through out, and the checks read that file.
        Assert.True(ApkTool.SignApk(project.GetOutputApkPath(), out signed));

        Assert.Contains("Verified using v1 scheme (JAR signing): true", Run("apksigner", "verify -v \"" + signed + "\"", folder));
        Assert.Contains("application-label:'Changed'", Run("aapt", "dump badging \"" + signed + "\"", folder));
    }

    /// <summary>
    /// A missing file throws IOException; a file that is not a zip parses without error and leaves
    /// the package name null.
    /// </summary>
    [Fact]
    public void BadgingRulesForMissingFilesAndNonApks()
    {
        string folder = MakeWorkFolder();
        Assert.Throws<IOException>(() => ApkBadgingParser.ParseApkInfo(new ApkInfo(Path.Combine(folder, "missing.apk"))));

        File.WriteAllText(Path.Combine(folder, "text.apk"), "not a zip");
        ApkInfo text = new ApkInfo(Path.Combine(folder, "text.apk"));
        ApkBadgingParser.ParseApkInfo(text);
        Assert.Null(text.GetPackageName());
    }

    /// <summary>
    /// With broken smali, the build must fail and name the file in the log when errors are kept, or
    /// show a hint when they are ignored. It must leave no APK, and a Cancel during a good build
    /// must end it with false.
    /// </summary>
    [Fact]
    public void BrokenBuildReportsApktoolErrorsUnlessIgnoredAndCancelLeavesNoApk()
    {
        string folder = MakeWorkFolder();
        ApkProject project = new ApkProject(new ApkInfo(Path.Combine(folder, "hello.apk")));
        string message;
        ApkTool.DecodeApk(project.GetApkInfo().GetFullPath(), project.Work, new System.Collections.Generic.List<string>(), out message);
        string smali = Path.Combine(project.Work, "smali", "com", "example", "hello", "MainActivity.smali");
        string good = File.ReadAllText(smali);
        File.AppendAllText(smali, "\n.method broken\n");
        Logger.OutputBox = new TextBox();

        Env.SetIgnoreCompileErrors(false);
        Assert.False(ApkTool.BuildApk(project.Work, project.GetOutputApkPath(), new System.Collections.Generic.List<string>()));
        Assert.Contains("MainActivity.smali", Logger.OutputBox.Text);

        Logger.OutputBox.Clear();
        Env.SetIgnoreCompileErrors(true);
        // Ignoring errors still fails the build, but the log shows the localized
        // sTipUncheckIngoreErrorForGetErrinf text in place of the file name.
        Assert.False(ApkTool.BuildApk(project.Work, project.GetOutputApkPath(), new System.Collections.Generic.List<string>()));
        Assert.Contains(Localizer.GetString("sTipUncheckIngoreErrorForGetErrinf"), Logger.OutputBox.Text);
        Assert.DoesNotContain("MainActivity.smali", Logger.OutputBox.Text);
        Env.SetIgnoreCompileErrors(false);
        Logger.OutputBox = null;
        Assert.False(File.Exists(project.GetOutputApkPath()));

        // a JDK whose java starts two seconds late, so that Cancel comes while the build runs
        string slowJdk = Path.Combine(folder, "slow-jdk");
        Directory.CreateDirectory(Path.Combine(slowJdk, "bin"));
        File.WriteAllText(Path.Combine(slowJdk, "bin", "java"), "#!/bin/sh\nsleep 2\nexec /usr/lib/jvm/default-java/bin/java \"$@\"\n");
        Run("chmod", "+x \"" + Path.Combine(slowJdk, "bin", "java") + "\"", folder);
        Env.GetSettings().SetJavaSdk(slowJdk);
        // The smali is restored so that only the cancel can make this build fail.
        File.WriteAllText(smali, good);
        bool built = true;
        // BuildApk blocks, so it runs on its own thread while this one cancels it through the
        // current worker.
        Thread thread = new Thread(() => built = ApkTool.BuildApk(project.Work, project.GetOutputApkPath(), new System.Collections.Generic.List<string>()));
        thread.Start();
        // One second in, java is still in its two-second delay, so the worker cannot have
        // finished.
        Thread.Sleep(1000);
        Assert.False(Env.GetCurrentWorker().IsFinished());
        Env.GetCurrentWorker().Cancel();
        Assert.True(thread.Join(TimeSpan.FromSeconds(10)));
        // Six more seconds pass before the file check, giving any process still running after the
        // cancel time to write the APK.
        Thread.Sleep(6000);
        Assert.False(built);
        Assert.False(File.Exists(project.GetOutputApkPath()));
    }
}
