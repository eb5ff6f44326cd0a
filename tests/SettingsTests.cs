/*
 * Settings persistence tests. Each test switches into a fresh temp folder, where Env.Initialize
 * reads and SaveSettings writes IDEConfig.xml. The first test fills the OptionsDialog by control
 * name, saves, checks the XML text, then reinitializes and compares every value. The second
 * installs a language file, picks it from the Tools menu and checks relabeling and that the choice
 * persists. The third checks JDK and apktool version rules using fake java scripts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ApkIdeOptions;
using LanguageFiles;
using Localization;
using SdkValidation;
using Workbench;
using Xunit;
using Env = AppEnvironment.AppEnvironment;

public class SettingsTests
{
    private static string MakeFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "apkide-settings-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
        return folder;
    }

    /// <summary>
    /// Writes folder/bin/java as a shell script that prints the given version line to stderr, then
    /// marks it executable with chmod. This needs a Unix-like system with /bin/sh. IsValidJdk takes
    /// the folder above bin, while SupportsApkTool takes the script path itself.
    /// </summary>
    private static string MakeJava(string folder, string versionLine)
    {
        string java = Path.Combine(folder, "bin", "java");
        Directory.CreateDirectory(Path.GetDirectoryName(java));
        File.WriteAllText(java, "#!/bin/sh\necho '" + versionLine + "' >&2\n");
        Process.Start("chmod", "+x \"" + java + "\"").WaitForExit();
        return java;
    }

    private static void Type(Form form, string name, string text)
    {
        // The Controls indexer searches only direct children, so this reaches top-level dialog
        // controls only.
        form.Controls[name].Text = text;
    }

    [Fact]
    public void SdkConfigSavesToIdeConfigWithPasswordsEncryptedAndLoadsBack()
    {
        string folder = MakeFolder();
        string jdk = Path.Combine(folder, "jdk");
        MakeJava(jdk, "openjdk version \"17.0.2\"");
        Env.Initialize();
        // A fresh folder starts with an empty keystore password and with every search extension
        // selected.
        Assert.Equal(string.Empty, Env.GetSettings().GetKeystorePassword());
        Assert.Equal(Env.GetSettings().GetSearchExtsSelected(), Env.GetSettings().GetSearchExts());

        OptionsDialog dialog = new OptionsDialog();
        dialog.Show();
        Application.DoEvents();
        Type(dialog, "tbxJavaSdk", jdk);
        Type(dialog, "tbxAndroidSdk", "/opt/android-sdk");
        Type(dialog, "tbxJvmOptions", "-Xmx512m");
        ((CheckBox) dialog.Controls["chkUseJarsigner"]).Checked = true;
        Type(dialog, "tbxKeystoreFile", "/keys/release.jks");
        Type(dialog, "tbxKeystorePassword", "store-secret");
        Type(dialog, "tbxKeyAlias", "release");
        Type(dialog, "tbxKeyPassword", "key-secret");
        ((CheckBox) dialog.Controls["chkDecompileJava"]).Checked = true;
        ((ComboBox) dialog.Controls["cbxApkToolVersion"]).SelectedIndex = 0;
        ((Button) dialog.Controls["btnOK"]).PerformClick();
        Assert.Equal(DialogResult.OK, dialog.DialogResult);
        dialog.Close();

        // These values are set on the settings object directly and are written in the same
        // SaveSettings call as the dialog's values.
        Env.GetSettings().GetRecentApks().Add("/apks/hello.apk");
        Env.GetSettings().GetSearchLog().Add("const-string");
        Env.GetSettings().LastDeviceWifiIP = "127.0.0.1";
        Env.GetSettings().SaveSettings();
        string xml = File.ReadAllText(Path.Combine(folder, "IDEConfig.xml"));
        Assert.Contains(jdk, xml);
        // Neither password appears as typed in the file, yet both read back unchanged after
        // reload, so they are stored in a transformed form that is reversed on load.
        Assert.DoesNotContain("store-secret", xml);
        Assert.DoesNotContain("key-secret", xml);

        // Initialize again rereads IDEConfig.xml from the current folder.
        Env.Initialize();
        AppSettings settings = Env.GetSettings();
        Assert.Equal(jdk, Env.GetJdkPath());
        Assert.Equal("/opt/android-sdk", Env.GetSdkPath());
        Assert.Equal("-Xmx512m", settings.GetJvmOptions());
        Assert.True(settings.GetUseJarsigner());
        Assert.Equal("/keys/release.jks", settings.GetKeystoreFile());
        Assert.Equal("store-secret", settings.GetKeystorePassword());
        Assert.Equal("release", settings.GetKeyAlias());
        Assert.Equal("key-secret", settings.GetKeyPassword());
        Assert.True(settings.GetUseJad());
        Assert.Equal(1, settings.ApkToolVersion);
        Assert.Equal(new[] { "/apks/hello.apk" }, settings.GetRecentApks());
        Assert.Equal(new[] { "const-string" }, settings.GetSearchLog());
        Assert.Equal("127.0.0.1", settings.LastDeviceWifiIP);

        // An emptied list must save and reload as empty rather than keep its earlier entry.
        settings.GetSearchLog().Clear();
        settings.SaveSettings();
        Env.Initialize();
        Assert.Empty(Env.GetSettings().GetSearchLog());
    }

    [Fact]
    public void ChoosingAUiLanguageRelabelsMenusAndToolbarAndIsKept()
    {
        string folder = MakeFolder();
        Env.Initialize();
        Env.GetSettings().SetJavaSdk("/usr/lib/jvm/default-java");
        Env.GetSettings().SaveSettings();
        // Language files live in Langs next to the running executable, not in the temp folder, so
        // the test file is deleted in the finally block.
        string langs = Path.Combine(Application.StartupPath, "Langs");
        string testLanguage = Path.Combine(langs, "Test.xml");
        Directory.CreateDirectory(langs);
        // Keys are a menu name, a toolbar button name with a ".Tooltip" suffix, and a string id
        // read through Localizer.
        Dictionary<string, string> texts = new Dictionary<string, string>();
        texts.Add("meuProject", "&Projekt");
        texts.Add("tbtnCompile.Tooltip", "Kompilieren");
        texts.Add("sTipError", "Fehler");
        LanguageFileStore.Save(texts, testLanguage);
        try
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            ToolStripMenuItem languages = (ToolStripMenuItem) ((ToolStripMenuItem) form.MainMenuStrip.Items["meuTools"]).DropDownItems["miLanguages"];
            // Each language menu entry carries its file name in Tag, and that is how the test file
            // is picked out.
            ToolStripItem test = languages.DropDownItems.Cast<ToolStripItem>().Single(item => "Test.xml".Equals(item.Tag));
            test.PerformClick();

            Assert.Equal("&Projekt", form.MainMenuStrip.Items["meuProject"].Text);
            // Find with searchAllChildren true reaches the nested tbrMain toolbar.
            Assert.Equal("Kompilieren", form.Controls.Find("tbrMain", true).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Single(item => item.Name == "tbtnCompile").ToolTipText);
            Assert.Equal("Fehler", Localizer.GetString("sTipError"));
            form.Close();
            Application.DoEvents();

            // After the form closes, reinitializing shows the chosen file name was kept in the
            // settings.
            Env.Initialize();
            Assert.Equal("Test.xml", Env.GetSettings().GetLanguage());
        }
        finally
        {
            File.Delete(testLanguage);
        }
    }

    [Fact]
    public void JdkCheckNeedsJavaAndApktool2NeedsJava7OrLater()
    {
        string folder = MakeFolder();
        // An empty folder has no bin/java, so it is not a JDK.
        Assert.False(ToolValidator.IsValidJdk(folder));
        string old = MakeJava(Path.Combine(folder, "old"), "java version \"1.6.0_45\"");
        string java8 = MakeJava(Path.Combine(folder, "eight"), "java version \"1.8.0_292\"");
        string java17 = MakeJava(Path.Combine(folder, "new"), "openjdk version \"17.0.2\" 2022-01-18");
        // Java 1.6 still counts as a valid JDK, but it only supports apktool version 1.
        Assert.True(ToolValidator.IsValidJdk(Path.Combine(folder, "old")));
        Assert.False(ToolValidator.SupportsApkTool(old, 2));
        Assert.True(ToolValidator.SupportsApkTool(old, 1));
        // Both "1.8" style and "17" style version lines pass the version 2 check.
        Assert.True(ToolValidator.SupportsApkTool(java8, 2));
        Assert.True(ToolValidator.SupportsApkTool(java17, 2));
        // A java path that does not exist fails instead of throwing.
        Assert.False(ToolValidator.SupportsApkTool(Path.Combine(folder, "none", "java"), 2));
    }
}
