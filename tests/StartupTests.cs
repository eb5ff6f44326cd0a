using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BackgroundTasks;
using JavaVersionReader;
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
        Assert.Single(Workspace.WorkspacePanel.EditorPane.editorTabs.GetCtrls());

        Env.GetSettings().LastDeviceWifiIP = "10.0.0.7";
        form.Close();
        Application.DoEvents();
        Assert.Contains("10.0.0.7", File.ReadAllText(Path.Combine(folder, "IDEConfig.xml")));
    }

    private class EchoWorker : ProgressWorkerBase
    {
        public EchoWorker(Action<WorkResult> end) : base(new ToolStripProgressBar(), end)
        {
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            worker.ReportProgress(50, new ProgressReport("half way", Logger.MessageKind.Wait));
            Result = new WorkResult("done", true);
        }
    }

    [Fact]
    public void WorkerReportsToOutputAndHandsItsResultToTheCaller()
    {
        TextBox box = new TextBox();
        box.CreateControl();
        Logger.OutputBox = box;
        WorkResult result = null;
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        new EchoWorker(r => result = r).DoRun();
        for (int i = 0; i < 200 && result == null; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(result.IsCompletedSuccessfully());
        Assert.Equal("done", result.Value);
        Assert.Contains(">> half way", box.Text);
        Logger.OutputBox = null;
    }

    [Fact]
    public void ApkFileNamesWithSpacesOrOtherLettersAreRejected()
    {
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
        Assert.Single(FileScanner.GetFiles(new DirectoryInfo(folder), false, new System.Collections.Generic.List<string> { ".xml" }));
        Assert.Single(FileScanner.GetDirectories(new DirectoryInfo(folder), false));
        Assert.Empty(FileScanner.GetDirectories(new DirectoryInfo(Path.Combine(folder, "none")), false));
    }
}
