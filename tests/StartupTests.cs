/*
 * Startup and helper tests. MakeSettingsFolder gives each test a fresh current folder with a saved
 * JDK path before MainForm is created. The first test shows MainForm and checks its title, the JDK
 * path, the output log box, the resource files written under Appres, the single editor tab, and
 * that settings are saved on close. The other tests cover apk file-name validation and FileScanner
 * filtering.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BackgroundTasks;
using SystemUtilities;
using Workbench;
using Xunit;
using Env = AppEnvironment.AppEnvironment;

public class StartupTests
{
    private static string MakeSettingsFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "apkide-start-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
        Env.Initialize();
        Env.GetSettings().SetJavaSdk("/usr/lib/jvm/default-java");
        Env.GetSettings().SaveSettings();
        return folder;
    }

    [Fact]
    public void MainFormLoadsWithStartPageAndSavesSettingsOnClose()
    {
        string folder = MakeSettingsFolder();
        MainForm form = new MainForm();
        form.Show();
        Application.DoEvents();

        Assert.True(form.Visible);
        Assert.StartsWith("Visual APKTool", form.Text);
        Assert.Equal("/usr/lib/jvm/default-java", Env.GetJdkPath());
        Assert.NotNull(Logger.OutputBox);
        Assert.True(File.Exists(Path.Combine(folder, "Appres", "Start.java")));
        Assert.True(File.Exists(Path.Combine(folder, "Appres", "NoIcon.png")));
        // Exactly one editor tab is open after startup.
        Assert.Single(Workspace.WorkspacePanel.EditorPane.editorTabs.GetCtrls());

        // The IP is changed after load with no explicit SaveSettings, so finding it in
        // IDEConfig.xml proves closing the form saves the settings.
        Env.GetSettings().LastDeviceWifiIP = "10.0.0.7";
        form.Close();
        Application.DoEvents();
        Assert.Contains("10.0.0.7", File.ReadAllText(Path.Combine(folder, "IDEConfig.xml")));
    }

    [Fact]
    public void ApkFileNamesWithSpacesOrOtherLettersAreRejected()
    {
        // Letters, digits, underscore, hyphen and dots in the title are accepted. A space or
        // non-Latin letters make the name invalid.
        Assert.True(BrowserLauncher.IsValidFileName(BrowserLauncher.GetFileTitle("/tmp/my_app-1.2.apk")));
        Assert.False(BrowserLauncher.IsValidFileName(BrowserLauncher.GetFileTitle("/tmp/my app.apk")));
        Assert.False(BrowserLauncher.IsValidFileName(BrowserLauncher.GetFileTitle("/tmp/应用.apk")));
    }

    [Fact]
    public void ScannerListsOnlyWantedFilesAndToleratesMissingFolders()
    {
        string folder = Path.Combine(Path.GetTempPath(), "apkide-scan-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(folder, "sub"));
        File.WriteAllText(Path.Combine(folder, "English.xml"), "");
        File.WriteAllText(Path.Combine(folder, "readme.txt"), "");
        // Of the two files, only the .xml one is listed.
        Assert.Single(FileScanner.GetFiles(new DirectoryInfo(folder), false, new System.Collections.Generic.List<string> { ".xml" }));
        Assert.Single(FileScanner.GetDirectories(new DirectoryInfo(folder), false));
        // A folder that does not exist gives an empty result instead of an exception.
        Assert.Empty(FileScanner.GetDirectories(new DirectoryInfo(Path.Combine(folder, "none")), false));
    }
}
