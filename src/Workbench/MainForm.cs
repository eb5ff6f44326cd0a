namespace Workbench
{
    using Splitters;
    using SystemUtilities;
    using ApkDecompiling;
    using ApkBuild;
    using App.Messaging;
    using Documents;
    using ApkInspection;
    using Editors;
    using QrCodeBuilder;
    using SearchResultsUi;
    using Panels;
    using ApkIde.Project;
    using Commands;
    using SearchPanes;
    using AppEnvironment;
    using SplashWindow;
    using Localization;
    using ControlCollection;
    using SdkValidation;
    using OutputView;
    using ApkIdeOptions;
    using AboutDialogs;
    using LanguageFiles;
    using NetUtilities;
    using ApkIde.Updates;
    using Net.Raldevan.ApkIDE.Properties;
    using SkinSharp;
    using Trees;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Workspace;
    using BackgroundTasks;
    /// <summary>
    /// Main form. All of its state lives in the controls and fields below, plus the shared
    /// AppEnvironment and WorkspacePanel statics. Several lists have no separate store: the
    /// frameworks, recent APKs and cleanup entries exist only as menu items whose Tag or Text
    /// carries the data.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Shown at the start of the constructor so it is visible while InitializeComponent runs.
        /// Load disposes it and sets it to null as its last steps.
        /// </summary>
        private SplashForm splashForm;
        /// <summary>
        /// APK path to open once the form is shown. SetPendingApkPath must be called before the
        /// Shown event, because MainForm_Shown is the only reader.
        /// </summary>
        private string pendingApkPath;
        /// <summary>
        /// Created in InitSkins. EnableAeroMenuItem_Click and SkinMenuItem_Click use it, so they
        /// depend on InitSkins having run first.
        /// </summary>
        private SkinH_Net skinEngine;
        /// <summary>
        /// Skin item currently checked. It is unchecked before another skin is attached, so only
        /// one skin shows a check mark.
        /// </summary>
        private ToolStripMenuItem currentSkinItem;
        /// <summary>
        /// LoadLanguages sets this to the item that matches the saved language. Load then clicks it
        /// to apply that language; afterwards LanguageMenuItem_Click updates it on each switch.
        /// </summary>
        private ToolStripMenuItem currentLanguageItem;
        /// <summary>
        /// Created on the first use of Add Framework and then reused, so later calls keep the same
        /// filter and dialog instance.
        /// </summary>
        private OpenFileDialog frameworkFileDialog;
        private MenuStrip mainMenu;
        private ToolStripMenuItem projectMenu;
        private ToolStripMenuItem adbMenu;
        private ToolStripMenuItem viewMenu;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem skinMenu;
        private ToolStripMenuItem enableAeroMenuItem;
        private ToolStripSeparator skinSeparator;
        private ToolStripMenuItem referencesMenu;
        private ToolStripMenuItem helpMenu;
        private StatusStrip statusStrip;
        private ToolStripProgressBar progressBar;
        private ToolStrip miniToolStrip;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private OpenFileDialog openApkDialog;
        private TabPage tabPage4;
        private ToolStripContainer toolbarContainer;
        private PanelSplitter bottomSplitter;
        private CollapsiblePanel inOutPanel;
        private TabControl inOutTabs;
        private TabPage outputTabPage;
        private TabPage searchResultTabPage;
        private TabPage commandTabPage;
        private PanelSplitter leftSplitter;
        private PanelSplitter rightSplitter;
        private CollapsiblePanel searchReplacePanel;
        private CollapsiblePanel projectPanel;
        private ToolStrip mainToolStrip;
        private ToolStripButton openProjectButton;
        private ToolStripSeparator mainToolSeparator;
        private ToolStripButton compileButton;
        private ToolStripButton installApkButton;
        private ToolStripButton getCompiledApkButton;
        private SearchPane searchPane;
        private CommandPane commandPane;
        private ProjectPane projectPane;
        private SearchResultPane searchResultPane;
        private ToolStripMenuItem viewToolbarMenuItem;
        private ToolStripSeparator viewSeparator;
        private ToolStripMenuItem viewProjectPaneMenuItem;
        private ToolStripMenuItem viewStatusBarMenuItem;
        private ToolStripMenuItem viewInOutPaneMenuItem;
        private ToolStripMenuItem viewSearchPaneMenuItem;
        private ToolStripMenuItem openProjectMenuItem;
        private ToolStripMenuItem buildMenu;
        private ToolStripMenuItem compileMenuItem;
        private ToolStripMenuItem sdkConfigMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem startMenuItem;
        private ToolStripSeparator helpSeparator1;
        private ToolStripMenuItem reportBugMenuItem;
        private ToolStripSeparator helpSeparator2;
        private ToolStripMenuItem updateMenu;
        private ToolStripMenuItem updateAppMenuItem;
        private ToolStripSeparator updateSeparator;
        private ToolStripMenuItem updateApkToolMenuItem;
        private ToolStripMenuItem updateDex2jarMenuItem;
        private ToolStripMenuItem updateJdGuiMenuItem;
        private ToolStripSeparator helpSeparator3;
        private ToolStripMenuItem homeSiteMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripSeparator buildSeparator;
        private ToolStripMenuItem getCompiledApkMenuItem;
        private ToolStripMenuItem createQrCodeMenuItem;
        private OutputPane outputPane;
        private ToolStripSeparator projectSeparator1;
        private ToolStripMenuItem frameworksMenuItem;
        private ToolStripMenuItem installApkMenuItem;
        private EditorPane editorPane;
        private ToolStripSeparator adbSeparator2;
        private ToolStripMenuItem adbLogcatMenuItem;
        private ToolStripMenuItem adbShellMenuItem;
        private ToolStripSeparator toolsSeparator1;
        private ToolStripMenuItem avdManagerMenuItem;
        private ToolStripMenuItem sdkManagerMenuItem;
        private ToolStripSeparator adbSeparator1;
        private ToolStripMenuItem restartAdbMenuItem;
        private ToolStripMenuItem cancelCompileMenuItem;
        private ToolStripMenuItem ignoreCompileErrorMenuItem;
        private ToolStripMenuItem weiboMenuItem;
        private ToolStripStatusLabel springStatusLabel;
        private ToolStripStatusLabel adStatusLabel;
        private ToolStripMenuItem addFrameworkMenuItem;
        private ToolStripSeparator frameworksSeparator;
        private ToolStrip helpToolStrip;
        private ToolStripButton weiboButton;
        private ToolStripButton homeSiteButton;
        private ToolStripButton reportBugButton;
        private ToolStripButton helpButton;
        private ToolStripSeparator helpToolSeparator;
        private ToolStripSeparator toolsSeparator2;
        private ToolStripMenuItem languagesMenuItem;
        private System.Windows.Forms.Timer adTimer;
        private IContainer components;
        private ToolStripMenuItem ddmsMenuItem;
        private ToolStripMenuItem qrCodeBuilderMenuItem;
        private ToolStripSeparator toolsSeparator3;
        private ToolStripSeparator projectSeparator2;
        private ToolStripSeparator projectSeparator3;
        private ToolStripMenuItem projectsCleanupMenuItem;
        private ToolStripMenuItem recentApksMenuItem;
        private ToolStripMenuItem openProjectsDirectoryMenuItem;
        private ToolStripMenuItem uninstallApkMenuItem;
        private ToolStripMenuItem wifiConnectMenuItem;
        private ToolStripMenuItem wifiDisconnectMenuItem;
        private ToolStripMenuItem adbLogcatAppMenuItem;
        /// <summary>
        /// Starts at -1 so the first advance lands on index 0.
        /// </summary>
        private int adIndex = -1;
        /// <summary>
        /// Status-bar entries (text and URL) cycled by the timer. CheckUpdates fills and replaces
        /// the list on a background thread; AdTimer_Tick reads it on the UI thread.
        /// </summary>
        private List<LanguageInfo> adItems = new List<LanguageInfo>();

        /// <summary>
        /// Order matters here. The splash is shown and refreshed before the slow control
        /// construction. WriteStartPage(true) then overwrites the start document on every launch.
        /// AppEnvironment.Initialize must run before the focus handlers, because those handlers
        /// reach AppEnvironment's file monitor.
        /// </summary>
        public MainForm()
        {
            this.splashForm = new SplashForm();
            this.splashForm.Show();
            this.splashForm.Refresh();
            this.InitializeComponent();
            this.WriteStartPage(true);
            AppEnvironment.Initialize();
            // While the window is active, file-monitor events are suppressed. Any changes queued
            // while it was inactive are applied at once, so edits made outside the IDE show up on
            // return.
            base.Activated += (sender, args) =>
            {
                AppEnvironment.GetFileMonitor().EventsEnabled = false;
                AppEnvironment.ApplyPendingChanges();
            };
            // Events are re-enabled when focus leaves, so outside edits are queued for the next
            // activation.
            base.Deactivate += (sender, args) =>
            {
                AppEnvironment.GetFileMonitor().EventsEnabled = true;
            };
            // Runs after MainForm_FormClosing has saved the settings, so shutdown follows the
            // save.
            base.FormClosed += (sender, args) =>
            {
                AppEnvironment.Shutdown();
            };
        }

        /// <summary>
        /// Applies the clicked skin: the previous check mark is cleared, the item's Tag (the .she
        /// file path) is attached, and the skin is saved as enabled with that path as its name.
        /// InitSkins relies on this saved path matching a Tag.
        /// </summary>
        private void SkinMenuItem_Click(object sender, EventArgs e)
        {
            if (this.currentSkinItem != null)
            {
                this.currentSkinItem.Checked = false;
            }
            this.currentSkinItem = (ToolStripMenuItem) sender;
            this.skinEngine.AttachEx(this.currentSkinItem.Tag.ToString(), string.Empty);
            this.currentSkinItem.Checked = true;
            AppEnvironment.GetSettings().SkinEnabled = true;
            AppEnvironment.GetSettings().SetSkinName(this.currentSkinItem.Tag.ToString());
        }

        /// <summary>
        /// Adds one menu item per Skin\*.she file. The saved skin is reapplied by clicking its
        /// item, which goes through SkinMenuItem_Click and therefore saves the same settings again.
        /// If any step throws, including a missing Skin folder, the skin menu is left partly filled
        /// and no error is shown.
        /// </summary>
        private void InitSkins()
        {
            try
            {
                this.enableAeroMenuItem.Click += new EventHandler(this.EnableAeroMenuItem_Click);
                this.skinEngine = new SkinH_Net();
                string[] files = Directory.GetFiles("Skin", "*.she");
                bool skinApplied = false;
                foreach (string skinFile in files)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(BrowserLauncher.GetFileTitle(skinFile));
                    item.Tag = skinFile;
                    item.Click += new EventHandler(this.SkinMenuItem_Click);
                    this.skinMenu.DropDownItems.Add(item);
                    try
                    {
                        // Applies at most one skin: the first file whose path equals the saved
                        // skin name, and only while skins are enabled in settings. A failure on
                        // one file is caught so the remaining items are still added.
                        if ((!skinApplied && AppEnvironment.GetSettings().SkinEnabled) && (skinFile == AppEnvironment.GetSettings().GetSkinName()))
                        {
                            item.PerformClick();
                            skinApplied = true;
                        }
                        continue;
                    }
                    catch
                    {
                        continue;
                    }
                }
                // The aero item starts unchecked, and a click toggles it. Clicking it here
                // therefore checks it and reapplies aero.
                if (AppEnvironment.GetSettings().GetSkinAreo())
                {
                    this.enableAeroMenuItem.PerformClick();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles aero, stores the new state, and passes either 50 or 0 to the skin engine
        /// depending on that state.
        /// </summary>
        private void EnableAeroMenuItem_Click(object sender, EventArgs e)
        {
            this.enableAeroMenuItem.Checked = !this.enableAeroMenuItem.Checked;
            AppEnvironment.GetSettings().SetSkinAreo(this.enableAeroMenuItem.Checked);
            if (AppEnvironment.GetSettings().GetSkinAreo())
            {
                this.skinEngine.SetAero(50);
            }
            else
            {
                this.skinEngine.SetAero(0);
            }
        }

        /// <summary>
        /// Wiring order matters. The output box must be set before anything logs. LoadLanguages
        /// must run before currentLanguageItem is clicked. The panes must be registered in
        /// WorkspacePanel before the search pane's callbacks are combined through it. The splash is
        /// disposed only after everything else has finished.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.InitFileIcons();
            Logger.OutputBox = this.outputPane.outputTextBox;
            this.InitSkins();
            this.LoadReferences();
            this.LoadLanguages();
            WorkspacePanel.SetProgressBar(this.progressBar);
            WorkspacePanel.SearchPane = this.searchPane;
            WorkspacePanel.SearchResultPane = this.searchResultPane;
            WorkspacePanel.ProjectPane = this.projectPane;
            WorkspacePanel.SetMainTabs(this.inOutTabs);
            WorkspacePanel.EditorPane = this.editorPane;
            // Delegate.Combine appends these handlers to any existing search callbacks instead of
            // replacing them. A search disables the project actions while it runs and re-enables
            // them when it finishes.
            WorkspacePanel.SearchPane.SetSearchStarted((Action<object>) Delegate.Combine(WorkspacePanel.SearchPane.GetSearchStarted(), new Action<object>(this.OnSearchStarted)));
            WorkspacePanel.SearchPane.SetSearchCompleted((Action<object>) Delegate.Combine(WorkspacePanel.SearchPane.GetSearchCompleted(), new Action<object>(this.OnSearchCompleted)));
            // A replace writes files itself, so the monitor's events are enabled but paused.
            // OnReplaceCompleted unpauses it and applies whatever was queued.
            WorkspacePanel.SearchPane.SetReplaceStarted((Action<object>) Delegate.Combine(WorkspacePanel.SearchPane.GetReplaceStarted(), new Action<object>(delegate (object state)
            {
                AppEnvironment.GetFileMonitor().EventsEnabled = true;
                AppEnvironment.GetFileMonitor().Paused = true;
            })));
            WorkspacePanel.SearchPane.SetReplaceCompleted((Action<object>) Delegate.Combine(WorkspacePanel.SearchPane.GetReplaceCompleted(), new Action<object>(this.OnReplaceCompleted)));
            // Clears the designer's strip layout, then joins the help strip, the editor pane's
            // toolbar and the main strip into row 0 of the top panel.
            this.toolbarContainer.TopToolStripPanel.Controls.Clear();
            this.toolbarContainer.TopToolStripPanel.Join(this.helpToolStrip, 0);
            this.toolbarContainer.TopToolStripPanel.Join(WorkspacePanel.EditorPane.toolbar, 0);
            this.toolbarContainer.TopToolStripPanel.Join(this.mainToolStrip, 0);
            // Index 1 puts the editor's Edit menu right after the Project menu.
            this.mainMenu.Items.Insert(1, WorkspacePanel.EditorPane.editMenu);
            this.startMenuItem.PerformClick();
            if (this.currentLanguageItem != null)
            {
                this.currentLanguageItem.PerformClick();
            }
            // A missing or invalid JDK path opens the options dialog straight away, before the
            // rest of startup continues.
            if (string.IsNullOrEmpty(AppEnvironment.GetJdkPath()) || !ToolValidator.IsValidJdk(AppEnvironment.GetJdkPath()))
            {
                this.sdkConfigMenuItem.PerformClick();
            }
            this.LoadProjectsCleanupMenu();
            this.LoadRecentApks();
            this.searchReplacePanel.DoubleClick += new EventHandler(this.SearchReplacePanel_DoubleClick);
            this.projectPanel.DoubleClick += new EventHandler(this.ProjectPanel_DoubleClick);
            this.inOutPanel.DoubleClick += new EventHandler(this.InOutPanel_DoubleClick);
            // The update and status-text check runs on a background thread so network calls do not
            // block startup. IsBackground keeps it from holding the process open at exit.
            new Thread(new ThreadStart(this.CheckUpdates)) { IsBackground = true }.Start();
            this.adTimer.Tick += new EventHandler(this.AdTimer_Tick);
            this.adTimer.Enabled = true;
            this.Text = this.Text + " " + Application.ProductVersion;
            // Writes the fallback icon resource to its path only when that file does not already
            // exist.
            if (!File.Exists(AppEnvironment.GetNoIconPath()))
            {
                Resources.NOICON.Save(AppEnvironment.GetNoIconPath());
            }
            this.AllowDrop = true;
            this.DragDrop += new DragEventHandler(this.MainForm_DragDrop);
            // Any drag is shown with the Link effect. The actual filtering to .apk files happens
            // in MainForm_DragDrop.
            this.DragEnter += delegate (object dragSender, DragEventArgs args)
            {
                args.Effect = DragDropEffects.Link;
            };
            this.splashForm.Hide();
            this.splashForm.Dispose();
            this.splashForm = null;
        }

        /// <summary>
        /// Runs after the window first appears. It warns when the install path contains a space,
        /// warns when the configured Java does not meet the saved apktool version, and then opens
        /// the pending APK if that file exists.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (Application.StartupPath.Contains(" "))
            {
                MessageBoxHelper.ShowMessage(Localizer.GetString("sTipInstallPathContainsSpaces"));
            }
            if (!string.IsNullOrEmpty(AppEnvironment.GetJdkPath()) && !ToolValidator.SupportsApkTool(Path.Combine(AppEnvironment.GetJdkPath(), "bin", "java"), AppEnvironment.GetSettings().ApkToolVersion))
            {
                MessageBoxHelper.ShowMessage(Localizer.GetString("sTipApktoolV2NeedJDK7"));
            }
            if (!string.IsNullOrEmpty(this.GetPendingApkPath()) && File.Exists(this.GetPendingApkPath()))
            {
                this.OpenApk(this.GetPendingApkPath());
            }
        }

        /// <summary>
        /// Advances the index and wraps it to 0 at the end, then shows that entry's text and stores
        /// its URL in the label's Tag. With 3 items the index runs 0, 1, 2, 0.
        /// </summary>
        private void ShowNextAd()
        {
            this.adIndex++;
            if (this.adIndex >= this.adItems.Count)
            {
                this.adIndex = 0;
            }
            LanguageInfo item = this.adItems[this.adIndex];
            this.adStatusLabel.Text = item.GetText();
            this.adStatusLabel.Tag = item.GetUrl();
        }

        /// <summary>
        /// Adds one delete-icon item per directory under StartupPath\Work. Each item is tagged with
        /// its DirectoryInfo, which ProjectCleanupItem_Click reads back.
        /// </summary>
        private void LoadProjectsCleanupMenu()
        {
            foreach (DirectoryInfo info in FileScanner.GetDirectories(new DirectoryInfo(Path.Combine(Application.StartupPath, "Work")), false))
            {
                ToolStripMenuItem item = new ToolStripMenuItem(info.Name, Resources.Delete);
                item.ToolTipText = info.FullName;
                item.Tag = info;
                item.Click += new EventHandler(this.ProjectCleanupItem_Click);
                this.projectsCleanupMenuItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Rebuilds the Recent APKs menu from settings and skips files that no longer exist. add is
        /// false so entries already in the list still get menu items, and append is true so the
        /// saved order is kept.
        /// </summary>
        private void LoadRecentApks()
        {
            foreach (string apkPath in AppEnvironment.GetSettings().GetRecentApks())
            {
                if (File.Exists(apkPath))
                {
                    this.AddRecentApk(apkPath, false, true);
                }
            }
        }

        /// <summary>
        /// Adds one item per .xml file in Langs. The Tag is the bare file name, which is the same
        /// form saved by SetLanguage and compared with GetLanguage here.
        /// </summary>
        private void LoadLanguages()
        {
            List<string> extensions = new List<string>();
            extensions.Add(".xml");
            foreach (FileInfo info in FileScanner.GetFiles(new DirectoryInfo(Path.Combine(Application.StartupPath, "Langs")), false, extensions))
            {
                ToolStripMenuItem item = new ToolStripMenuItem(BrowserLauncher.GetFileTitle(info.FullName));
                item.Tag = info.Name;
                item.Click += new EventHandler(this.LanguageMenuItem_Click);
                this.languagesMenuItem.DropDownItems.Add(item);
                if (AppEnvironment.GetSettings().GetLanguage() == info.Name)
                {
                    this.currentLanguageItem = item;
                }
            }
        }

        /// <summary>
        /// Every file in the Reference folder gets a menu item that opens its full path, which is
        /// stored in the Tag.
        /// </summary>
        private void LoadReferences()
        {
            foreach (FileInfo info in FileScanner.GetFiles(new DirectoryInfo(Path.Combine(Application.StartupPath, "Reference")), false, null))
            {
                ToolStripMenuItem item = new ToolStripMenuItem(BrowserLauncher.GetFileTitle(info.FullName));
                item.Tag = info.FullName;
                item.Click += (sender, args) =>
                {
                    BrowserLauncher.Open((sender as ToolStripMenuItem).Tag.ToString());
                };
                this.referencesMenu.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Maps each editor language kind to an image index for the project tree. Dictionary.Add
        /// throws on a repeated key, so each kind may appear in only one group.
        /// </summary>
        private void InitFileIcons()
        {
            Dictionary<FileKind, int> dictionary = new Dictionary<FileKind, int>();
            dictionary.Add(FileKind.LANG_C_SHARP, 1);
            dictionary.Add(FileKind.LANG_JAVA, 2);
            dictionary.Add(FileKind.LANG_SMALI, 0);
            foreach (FileKind kind in new FileKind[] { FileKind.LANG_HTML, FileKind.LANG_INI, FileKind.LANG_NFO, FileKind.LANG_PASCAL, FileKind.LANG_VB, FileKind.LANG_XML })
            {
                dictionary.Add(kind, 3);
            }
            foreach (FileKind kind in new FileKind[] { FileKind.LANG_BATFILE, FileKind.LANG_BOO, FileKind.LANG_PYTHON })
            {
                dictionary.Add(kind, 6);
            }
            foreach (FileKind kind in new FileKind[] { FileKind.LANG_JAVASCRIPT, FileKind.LANG_LUA, FileKind.LANG_SQL, FileKind.LANG_VBSCRIPT })
            {
                dictionary.Add(kind, 2);
            }
            foreach (FileKind kind in new FileKind[] { FileKind.LANG_CSS, FileKind.LANG_NULL, FileKind.LANG_PHP })
            {
                dictionary.Add(kind, 4);
            }
            dictionary.Add(FileKind.LANG_VHDL, 5);
            FileNode.SetIconIndexes(dictionary, 2);
        }

        /// <summary>
        /// Disables replace plus the Open and Compile toolbar buttons. The menu equivalents take
        /// their state from these buttons when their menus drop down.
        /// </summary>
        private void DisableProjectActions()
        {
            WorkspacePanel.SearchPane.SetReplaceEnabled(false);
            this.openProjectButton.Enabled = this.compileButton.Enabled = false;
        }

        private void EnableProjectActions()
        {
            WorkspacePanel.SearchPane.SetReplaceEnabled(true);
            this.openProjectButton.Enabled = this.compileButton.Enabled = true;
        }

        /// <summary>
        /// Requires a JDK path before anything else; without one it shows a tip and opens the
        /// options. The chosen file is rejected when its title is not a valid file name. Otherwise
        /// all editor tabs are closed, the APK is opened, and it is recorded as the newest recent
        /// entry.
        /// </summary>
        private void OpenApk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(AppEnvironment.GetJdkPath()))
            {
                MessageBoxHelper.ShowMessage(Localizer.GetString("sTipConfigSDKFirst"));
                this.sdkConfigMenuItem.PerformClick();
            }
            else if (this.openApkDialog.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = this.openApkDialog.FileName;
                if (BrowserLauncher.IsValidFileName(BrowserLauncher.GetFileTitle(fileName)))
                {
                    WorkspacePanel.EditorPane.editorTabs.CloseAll();
                    this.OpenApk(fileName);
                    this.AddRecentApk(fileName, true, false);
                }
                else
                {
                    MessageBoxHelper.ShowMessageWithButtonsAndIcon(this, Localizer.GetString("sTipInvalidApkFileName"), Localizer.GetString("sTipError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Shares the recent list between settings and the menu. With add true, an APK already in
        /// settings is ignored, which avoids a second menu item. With add false, as at startup, an
        /// item is still created. The context object keeps the new item so its click handler can
        /// read the path from the item text.
        /// </summary>
        private void AddRecentApk(string apkPath, bool add = true, bool append = false)
        {
            RecentApkContext context = new RecentApkContext();
            context.form = this;
            if (AppEnvironment.GetSettings().GetRecentApks().Contains(apkPath))
            {
                if (add)
                {
                    return;
                }
            }
            else
            {
                AppEnvironment.GetSettings().GetRecentApks().Add(apkPath);
            }
            // Items are only added while the menu holds 10 or fewer, so it stops growing at 11.
            // The settings list itself is not capped here.
            if (this.recentApksMenuItem.DropDownItems.Count <= 10)
            {
                context.tmi = new ToolStripMenuItem(apkPath);
                context.tmi.Click += new EventHandler(context.OnClick);
                // append keeps the startup order. Otherwise the entry is inserted at the top, so
                // the newest APK comes first.
                if (append)
                {
                    this.recentApksMenuItem.DropDownItems.Add(context.tmi);
                }
                else
                {
                    this.recentApksMenuItem.DropDownItems.Insert(0, context.tmi);
                }
            }
        }

        /// <summary>
        /// Starts a background build of the current project's work directory into its output APK,
        /// using the frameworks currently in the menu. Project actions stay disabled and Cancel
        /// stays enabled until OnCompileFinished runs.
        /// </summary>
        private void CompileProject()
        {
            this.DisableProjectActions();
            this.cancelCompileMenuItem.Enabled = true;
            this.inOutTabs.SelectedIndex = 0;
            ApkBuildWorker worker = new ApkBuildWorker(this.progressBar, new Action<WorkResult>(this.OnCompileFinished), AppEnvironment.CurrentProject.Work, AppEnvironment.CurrentProject.GetOutputApkPath(), this.GetFrameworkFiles());
            worker.UseJarsigner = AppEnvironment.GetSettings().GetUseJarsigner();
            // The keystore, alias and passwords are copied to the worker only when jarsigner is
            // enabled in settings.
            if (AppEnvironment.GetSettings().GetUseJarsigner())
            {
                worker.KeystoreFile = AppEnvironment.GetSettings().GetKeystoreFile();
                worker.KeystorePassword = AppEnvironment.GetSettings().GetKeystorePassword();
                worker.KeyAlias = AppEnvironment.GetSettings().GetKeyAlias();
                worker.KeyPassword = AppEnvironment.GetSettings().GetKeyPassword();
            }
            worker.DoRun();
        }

        /// <summary>
        /// Badging is parsed before any project state changes. An empty package name or an
        /// exception shows an error and returns early, leaving the previous project in place.
        /// projectMenu is re-enabled on every exit path because RecentApkContext.OnClick disables
        /// it before calling this method.
        /// </summary>
        private void OpenApk(string apkPath)
        {
            ApkInfo apkInfo = new ApkInfo(apkPath);
            try
            {
                ApkBadgingParser.ParseApkInfo(apkInfo);
                if (string.IsNullOrEmpty(apkInfo.GetPackageName()))
                {
                    MessageBoxHelper.ShowMessage(Localizer.GetString("sTipErrorInfo") + Localizer.GetString("sNotApkFile"));
                    this.projectMenu.Enabled = true;
                    return;
                }
            }
            catch (Exception exception)
            {
                MessageBoxHelper.ShowMessage(Localizer.GetString("sTipErrorInfo") + exception.Message);
                this.projectMenu.Enabled = true;
                return;
            }
            // From here the old project is replaced: the log is cleared, existing watchers are
            // stopped, and the new project is loaded into the project pane.
            Logger.Clear();
            AppEnvironment.GetFileMonitor().StopAll();
            AppEnvironment.CurrentProject = new ApkProject(apkInfo);
            this.projectPane.LoadProject(AppEnvironment.CurrentProject);
            if (AppEnvironment.CurrentProject.WorkDirExists())
            {
                string msg = Localizer.GetString("sAskWorkdirExists");
                msg = string.Format(msg, AppEnvironment.CurrentProject.Work);
                if (MessageBoxHelper.ShowMessageWithButtonsAndIcon(this, msg, Localizer.GetString("sTipWorkdirExists"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.projectPane.ShowProjectInfo();
                    this.projectPane.ReloadTree();
                    this.compileButton.Enabled = true;
                    WorkspacePanel.SearchPane.SetReplaceEnabled(true);
                    this.installApkButton.Enabled = this.getCompiledApkButton.Enabled = File.Exists(AppEnvironment.CurrentProject.GetOutputApkPath());
                    this.WatchWorkFiles();
                    this.projectMenu.Enabled = true;
                    return;
                }
            }
            this.DecompileApk();
        }

        private void DecompileApk()
        {
            this.DisableProjectActions();
            this.inOutTabs.SelectedIndex = 0;
            ApkDecompileWorker worker = new ApkDecompileWorker(this.progressBar, new Action<WorkResult>(this.OnDecompileFinished), AppEnvironment.CurrentProject.GetApkInfo().GetFullPath(), AppEnvironment.CurrentProject.Work, AppEnvironment.CurrentProject.Worksrc, this.GetFrameworkFiles(), AppEnvironment.GetSettings().GetUseJad() ? AppEnvironment.CurrentProject.Workjava : null);
            worker.DoRun();
        }

        /// <summary>
        /// Watches .smali and .xml files under the work directory. Events from these watchers are
        /// what ApplyPendingChanges later acts on.
        /// </summary>
        private void WatchWorkFiles()
        {
            AppEnvironment.GetFileMonitor().AddWatcher(AppEnvironment.CurrentProject.Work, "*.smali", true, false);
            AppEnvironment.GetFileMonitor().AddWatcher(AppEnvironment.CurrentProject.Work, "*.xml", true, false);
        }

        /// <summary>
        /// The frameworks menu is the only store of the framework list. Only items tagged with a
        /// FileInfo count, so the Add item and the separator are skipped.
        /// </summary>
        private List<string> GetFrameworkFiles()
        {
            List<string> list = new List<string>();
            foreach (ToolStripItem item in this.frameworksMenuItem.DropDownItems)
            {
                if (((item is ToolStripMenuItem) && (item.Tag != null)) && (item.Tag is FileInfo))
                {
                    list.Add((item.Tag as FileInfo).FullName);
                }
            }
            return list;
        }

        private void Compile_Click(object sender, EventArgs e)
        {
            this.CompileProject();
        }

        /// <summary>
        /// Keeps the caption of the bottom panel equal to the title of the selected tab.
        /// </summary>
        private void InOutTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.inOutPanel.Text = this.inOutTabs.SelectedTab.Text;
        }

        /// <summary>
        /// Flips the item's check first, then applies the new state to the toolbar panel, the
        /// status bar, or the matching panel's Expand.
        /// </summary>
        private void ViewMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            item.Checked = !item.Checked;
            if (item == this.viewToolbarMenuItem)
            {
                this.toolbarContainer.TopToolStripPanel.Visible = item.Checked;
            }
            else if (item == this.viewProjectPaneMenuItem)
            {
                this.projectPanel.Expand = item.Checked;
            }
            else if (item == this.viewInOutPaneMenuItem)
            {
                this.inOutPanel.Expand = item.Checked;
            }
            else if (item == this.viewSearchPaneMenuItem)
            {
                this.searchReplacePanel.Expand = item.Checked;
            }
            else if (item == this.viewStatusBarMenuItem)
            {
                this.statusStrip.Visible = item.Checked;
            }
        }

        /// <summary>
        /// Re-reads the real visibility and expand state each time the menu opens, so the checks
        /// stay correct after panels are collapsed in other ways.
        /// </summary>
        private void ViewMenu_DropDownOpening(object sender, EventArgs e)
        {
            this.viewToolbarMenuItem.Checked = this.mainToolStrip.Visible;
            this.viewProjectPaneMenuItem.Checked = this.projectPanel.Expand;
            this.viewInOutPaneMenuItem.Checked = this.inOutPanel.Expand;
            this.viewSearchPaneMenuItem.Checked = this.searchReplacePanel.Expand;
            this.viewStatusBarMenuItem.Checked = this.statusStrip.Visible;
        }

        private void SdkConfig_Click(object sender, EventArgs e)
        {
            new OptionsDialog().ShowDialog(this);
        }

        /// <summary>
        /// The SDK tools are enabled only when an SDK path is configured, since their paths are
        /// built from it.
        /// </summary>
        private void ToolsMenu_DropDownOpening(object sender, EventArgs e)
        {
            this.sdkManagerMenuItem.Enabled = this.avdManagerMenuItem.Enabled = this.ddmsMenuItem.Enabled = !string.IsNullOrEmpty(AppEnvironment.GetSdkPath());
        }

        /// <summary>
        /// Launches AVD Manager.exe or SDK Manager.exe from the SDK root, or tools\ddms.bat,
        /// depending on which item was clicked.
        /// </summary>
        private void SdkTool_Click(object sender, EventArgs e)
        {
            if (sender == this.avdManagerMenuItem)
            {
                BrowserLauncher.Open(Path.Combine(AppEnvironment.GetSdkPath(), "AVD Manager.exe"));
            }
            else if (sender == this.sdkManagerMenuItem)
            {
                BrowserLauncher.Open(Path.Combine(AppEnvironment.GetSdkPath(), "SDK Manager.exe"));
            }
            else if (sender == this.ddmsMenuItem)
            {
                BrowserLauncher.Open(Path.Combine(AppEnvironment.GetSdkPath(), "tools", "ddms.bat"));
            }
        }

        private void QrCodeBuilder_Click(object sender, EventArgs e)
        {
            new QrCodeBuilderForm { Icon = base.Icon }.Show();
        }

        /// <summary>
        /// Stops the timer, then replaces the stored search and replace histories with the pane's
        /// current lists before saving all settings.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.adTimer.Enabled = false;
            AppEnvironment.GetSettings().GetSearchLog().Clear();
            AppEnvironment.GetSettings().GetSearchLog().AddRange(WorkspacePanel.SearchPane.GetSearchHistory());
            AppEnvironment.GetSettings().GetReplaceLog().Clear();
            AppEnvironment.GetSettings().GetReplaceLog().AddRange(WorkspacePanel.SearchPane.GetReplaceHistory());
            AppEnvironment.GetSettings().SaveSettings();
        }

        /// <summary>
        /// Keeps only letters, digits, dots and underscores, so the package name cannot break out
        /// of the quoted adb command. For example, "com.foo-bar app" becomes "com.foobarapp". Null
        /// or empty input is returned unchanged.
        /// </summary>
        private static string SafePackageName(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                return packageName;
            }
            StringBuilder builder = new StringBuilder();
            foreach (char c in packageName)
            {
                if (char.IsLetterOrDigit(c) || (c == '.') || (c == '_'))
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Index 2 selects the Command tab, where the commands run. Each branch builds adb command
        /// lines and passes them in order to the command pane.
        /// </summary>
        private void AdbCommand_Click(object sender, EventArgs e)
        {
            this.inOutTabs.SelectedIndex = 2;
            if ((sender == this.installApkMenuItem) || (sender == this.installApkButton))
            {
                // Install needs a current project whose output APK exists. Otherwise the click
                // does nothing. The -r flag asks adb to replace an app that is already installed.
                if ((AppEnvironment.CurrentProject == null) || string.IsNullOrEmpty(AppEnvironment.CurrentProject.GetOutputApkPath()) || !File.Exists(AppEnvironment.CurrentProject.GetOutputApkPath()))
                {
                    return;
                }
                foreach (string command in new string[] { string.Format("adb install -r \"{0}\"", AppEnvironment.CurrentProject.GetOutputApkPath()) })
                {
                    this.commandPane.Commander.Execute(command, Color.White, true);
                }
            }
            else if (sender == this.uninstallApkMenuItem)
            {
                this.commandPane.Commander.Execute(string.Format("adb uninstall \"{0}\"", SafePackageName(AppEnvironment.CurrentProject.GetApkInfo().GetPackageName())), Color.White, true);
            }
            else if (sender == this.adbLogcatMenuItem)
            {
                this.commandPane.Commander.Execute("adb logcat", Color.White, true);
            }
            else if (sender == this.adbLogcatAppMenuItem)
            {
                this.commandPane.Commander.Execute(string.Format("adb -d logcat {0}:I *:S", SafePackageName(AppEnvironment.CurrentProject.GetApkInfo().GetPackageName())), Color.White, true);
            }
            else if (sender == this.adbShellMenuItem)
            {
                this.commandPane.Commander.Execute("adb shell", Color.White, true);
            }
            else if (sender == this.restartAdbMenuItem)
            {
                // Restarts adb by killing and then starting the server, followed by remount, each
                // run in this order.
                foreach (string command in new string[] { "adb kill-server", "adb start-server", "adb remount" })
                {
                    this.commandPane.Commander.Execute(command, Color.White, true);
                }
            }
            else if (sender == this.wifiConnectMenuItem)
            {
                // The rename dialog is reused as a one-line prompt, prefilled with the last IP
                // used. The IP is trimmed and validated, saved, and then adb connects on 5555
                // (adb's default TCP port) and lists the devices.
                RenameDialog form = new RenameDialog();
                form.promptLabel.Text = Localizer.GetString("sTipEnterDeviceIP");
                form.Msg = AppEnvironment.GetSettings().LastDeviceWifiIP;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    string msg = form.Msg.Trim();
                    if (!IpAddressValidator.IsValid(msg))
                    {
                        MessageBox.Show(Localizer.GetString("sTipInvalidIPAddress"));
                    }
                    else
                    {
                        AppEnvironment.GetSettings().LastDeviceWifiIP = msg;
                        foreach (string command in new string[] { string.Format("adb connect {0}:{1}", msg, 5555), "adb devices" })
                        {
                            this.commandPane.Commander.Execute(command, Color.White, true);
                        }
                    }
                }
            }
            else if (sender == this.wifiDisconnectMenuItem)
            {
                // Disconnects using the last saved IP, so it targets whatever device was most
                // recently connected.
                this.commandPane.Commander.Execute(string.Format("adb disconnect {0}:{1}", AppEnvironment.GetSettings().LastDeviceWifiIP, 5555), Color.White, true);
            }
        }

        private void GetCompiledApk_Click(object sender, EventArgs e)
        {
            BrowserLauncher.SelectInExplorer(AppEnvironment.CurrentProject.GetOutputApkPath());
        }

        /// <summary>
        /// Preloads the app icon from the work directory when the project has an icon path, then
        /// opens the QR builder with app-specific captions.
        /// </summary>
        private void CreateQrCode_Click(object sender, EventArgs e)
        {
            QrCodeBuilderForm builder = new QrCodeBuilderForm();
            if ((AppEnvironment.CurrentProject != null) && !string.IsNullOrEmpty(AppEnvironment.CurrentProject.GetApkInfo().GetIconPath()))
            {
                builder.SetImagePathIfExists(Path.Combine(AppEnvironment.CurrentProject.Work, AppEnvironment.CurrentProject.GetApkInfo().GetIconPath()));
            }
            builder.ImageIconLabelText = Localizer.GetString("sTipAppIconInfo");
            builder.MessageLabelText = Localizer.GetString("sTipAppDownlinkInfo");
            builder.Icon = base.Icon;
            builder.Show();
        }

        /// <summary>
        /// Install and uninstall follow the Get Compiled APK button, which is enabled only after a
        /// successful build or when an output APK already exists.
        /// </summary>
        private void AdbMenu_DropDownOpening(object sender, EventArgs e)
        {
            this.installApkMenuItem.Enabled = this.uninstallApkMenuItem.Enabled = this.getCompiledApkButton.Enabled;
            this.adbLogcatAppMenuItem.Enabled = (AppEnvironment.CurrentProject != null) && (AppEnvironment.CurrentProject.GetApkInfo() != null);
        }

        /// <summary>
        /// Build menu items take their enabled state from the matching toolbar buttons. QR creation
        /// needs only a current project.
        /// </summary>
        private void BuildMenu_DropDownOpening(object sender, EventArgs e)
        {
            this.compileMenuItem.Enabled = this.compileButton.Enabled;
            this.getCompiledApkMenuItem.Enabled = this.getCompiledApkButton.Enabled;
            this.createQrCodeMenuItem.Enabled = AppEnvironment.CurrentProject != null;
        }

        /// <summary>
        /// Acts only on a worker that exists and is still running. It cancels the worker, clears
        /// it, restores the UI and resets the progress bar, so a finished build is never touched.
        /// </summary>
        private void CancelCompile_Click(object sender, EventArgs e)
        {
            if ((AppEnvironment.GetCurrentWorker() != null) && !AppEnvironment.GetCurrentWorker().IsFinished())
            {
                AppEnvironment.GetCurrentWorker().Cancel();
                AppEnvironment.SetCurrentWorker(null);
                this.EnableProjectActions();
                this.progressBar.Value = 0;
                this.cancelCompileMenuItem.Enabled = false;
                Logger.Log2(Localizer.GetString("sCancelCompiling"), Logger.MessageKind.PROMPT_LEVEL2);
            }
        }

        /// <summary>
        /// Toggles the check and stores it globally through AppEnvironment for later builds.
        /// </summary>
        private void IgnoreCompileError_Click(object sender, EventArgs e)
        {
            this.ignoreCompileErrorMenuItem.Checked = !this.ignoreCompileErrorMenuItem.Checked;
            AppEnvironment.SetIgnoreCompileErrors(this.ignoreCompileErrorMenuItem.Checked);
        }

        /// <summary>
        /// Shows the update tip first, then opens the download page of the selected tool.
        /// </summary>
        private void UpdateTool_Click(object sender, EventArgs e)
        {
            MessageBoxHelper.ShowMessage(Localizer.GetString("sTipUpdateTool"));
            if (sender == this.updateApkToolMenuItem)
            {
                BrowserLauncher.Open("http://ibotpeaches.github.io/Apktool/");
            }
            else if (sender == this.updateDex2jarMenuItem)
            {
                BrowserLauncher.Open("https://github.com/pxb1988/dex2jar");
            }
            else if (sender == this.updateJdGuiMenuItem)
            {
                BrowserLauncher.Open("http://jd.benow.ca/");
            }
        }

        /// <summary>
        /// Help, home site and bug report each have both a menu item and a toolbar button, and each
        /// pair is routed to the same action.
        /// </summary>
        private void HelpLink_Click(object sender, EventArgs e)
        {
            if ((sender == this.helpMenuItem) || (sender == this.helpButton))
            {
                BrowserLauncher.Open(Resources.urlApkIDEHelp);
            }
            else if ((sender == this.weiboMenuItem) || (sender == this.weiboButton))
            {
                BrowserLauncher.Open(Resources.urlWeibo);
            }
            else if ((sender == this.homeSiteMenuItem) || (sender == this.homeSiteButton))
            {
                BrowserLauncher.Open(Resources.urlHomeSite);
            }
            else if (sender == this.updateAppMenuItem)
            {
                BrowserLauncher.Open(Resources.urlApkIDEDownload);
            }
            else if ((sender == this.reportBugMenuItem) || (sender == this.reportBugButton))
            {
                MessageBox.Show(Localizer.GetString("sTipSendEmailToMe") + "\r\n\r\nfeedback@mail.example");
            }
        }

        /// <summary>
        /// Each chosen APK becomes a menu item tagged with its FileInfo. That tag is what
        /// GetFrameworkFiles reads, and clicking the item offers to remove it.
        /// </summary>
        private void AddFramework_Click(object sender, EventArgs e)
        {
            if (this.frameworkFileDialog == null)
            {
                this.frameworkFileDialog = new OpenFileDialog();
                this.frameworkFileDialog.Filter = "*.apk|*.apk";
                this.frameworkFileDialog.RestoreDirectory = true;
            }
            if (this.frameworkFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo info = new FileInfo(this.frameworkFileDialog.FileName);
                ToolStripMenuItem item = new ToolStripMenuItem(info.Name);
                item.ToolTipText = info.FullName;
                item.Image = Resources.Delete;
                item.Tag = info;
                item.Click += new EventHandler(this.FrameworkItem_Click);
                this.frameworksMenuItem.DropDownItems.Add(item);
            }
        }

        private void About_Click(object sender, EventArgs e)
        {
            new AboutDialog().ShowDialog(this);
        }

        /// <summary>
        /// Writes the start document only when it is missing, then switches to its tab if it is
        /// already open, or opens it otherwise.
        /// </summary>
        private void Start_Click(object sender, EventArgs e)
        {
            this.WriteStartPage(false);
            DocumentFile mfile = new DocumentFile(Path.Combine("Appres", "Start.java"));
            if (!WorkspacePanel.EditorPane.editorTabs.SelectIfOpen(mfile))
            {
                WorkspacePanel.EditorPane.editorTabs.OpenDocument(mfile, null);
            }
        }

        /// <summary>
        /// force true, as in the constructor, always overwrites the file. Otherwise it is written
        /// only when missing. UI culture LCID 0x804 selects the StartChs resource, and any other
        /// culture gets StartEn. Write errors are ignored.
        /// </summary>
        private void WriteStartPage(bool force = false)
        {
            string file = Path.Combine("Appres", "Start.java");
            if (force || !File.Exists(file))
            {
                if (CultureInfo.CurrentUICulture.LCID == 0x804)
                {
                    try
                    {
                        BrowserLauncher.WriteAllText(file, Resources.StartChs, Encoding.UTF8);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        BrowserLauncher.WriteAllText(file, Resources.StartEn, Encoding.UTF8);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Collects every control and tool-strip item in the form and sets the Text of each one
        /// whose Name is a key in Langs\lang.xml. Names without an entry keep their current text.
        /// </summary>
        private void ApplyLanguageFile(string langfile)
        {
            Dictionary<string, string> dictionary = LanguageFileStore.Load(Path.Combine(Application.StartupPath, @"Langs\lang.xml"));
            List<Control> controls = new List<Control>();
            List<ToolStripItem> tsitems = new List<ToolStripItem>();
            ControlCollector.CollectControlTree(this, ref controls, ref tsitems);
            foreach (Control control in controls)
            {
                if (dictionary.ContainsKey(control.Name))
                {
                    control.Text = dictionary[control.Name];
                }
            }
            foreach (ToolStripItem item in tsitems)
            {
                if (dictionary.ContainsKey(item.Name))
                {
                    item.Text = dictionary[item.Name];
                }
            }
        }

        /// <summary>
        /// Builds the reverse of a language file: Name to Text for controls and items, and Name
        /// plus ".Tooltip" to the tooltip text. For example, an item miAbout with a tooltip yields
        /// the keys "miAbout.Tooltip" and "miAbout". The first occurrence of a key wins. The result
        /// is saved as the control's Name plus ".lang.xml".
        /// </summary>
        private void ExportLanguageFile(Control me)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            List<Control> controls = new List<Control>();
            List<ToolStripItem> tsitems = new List<ToolStripItem>();
            ControlCollector.CollectControlTree(me, ref controls, ref tsitems);
            foreach (Control control in controls)
            {
                if ((!string.IsNullOrEmpty(control.Name) && !string.IsNullOrEmpty(control.Text)) && !dictionary.ContainsKey(control.Name))
                {
                    dictionary.Add(control.Name, control.Text);
                }
            }
            foreach (ToolStripItem item in tsitems)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    if (!string.IsNullOrEmpty(item.ToolTipText) && !dictionary.ContainsKey(item.Name + ".Tooltip"))
                    {
                        dictionary.Add(item.Name + ".Tooltip", item.ToolTipText);
                    }
                    if (!(string.IsNullOrEmpty(item.Text) || dictionary.ContainsKey(item.Name)))
                    {
                        dictionary.Add(item.Name, item.Text);
                    }
                }
            }
            LanguageFileStore.Save(dictionary, me.Name + ".lang.xml");
        }

        /// <summary>
        /// Opens the URL that the timer or the designer stored in the label's Tag.
        /// </summary>
        private void AdStatusLabel_Click(object sender, EventArgs e)
        {
            BrowserLauncher.Open(this.adStatusLabel.Tag.ToString());
        }

        /// <summary>
        /// "Work" is a relative path, so it is resolved against the current directory.
        /// </summary>
        private void OpenProjectsDirectory_Click(object sender, EventArgs e)
        {
            BrowserLauncher.Open("Work");
        }

        private string GetPendingApkPath()
        {
            return this.pendingApkPath;
        }

        public void SetPendingApkPath(string path)
        {
            this.pendingApkPath = path;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.mainMenu = new MenuStrip();
            this.projectMenu = new ToolStripMenuItem();
            this.openProjectMenuItem = new ToolStripMenuItem();
            this.projectSeparator1 = new ToolStripSeparator();
            this.frameworksMenuItem = new ToolStripMenuItem();
            this.addFrameworkMenuItem = new ToolStripMenuItem();
            this.frameworksSeparator = new ToolStripSeparator();
            this.projectSeparator2 = new ToolStripSeparator();
            this.projectSeparator3 = new ToolStripSeparator();
            this.openProjectsDirectoryMenuItem = new ToolStripMenuItem();
            this.projectsCleanupMenuItem = new ToolStripMenuItem();
            this.recentApksMenuItem = new ToolStripMenuItem();
            this.buildMenu = new ToolStripMenuItem();
            this.compileMenuItem = new ToolStripMenuItem();
            this.cancelCompileMenuItem = new ToolStripMenuItem();
            this.ignoreCompileErrorMenuItem = new ToolStripMenuItem();
            this.buildSeparator = new ToolStripSeparator();
            this.getCompiledApkMenuItem = new ToolStripMenuItem();
            this.createQrCodeMenuItem = new ToolStripMenuItem();
            this.adbMenu = new ToolStripMenuItem();
            this.installApkMenuItem = new ToolStripMenuItem();
            this.wifiConnectMenuItem = new ToolStripMenuItem();
            this.wifiDisconnectMenuItem = new ToolStripMenuItem();
            this.uninstallApkMenuItem = new ToolStripMenuItem();
            this.adbSeparator2 = new ToolStripSeparator();
            this.adbLogcatMenuItem = new ToolStripMenuItem();
            this.adbLogcatAppMenuItem = new ToolStripMenuItem();
            this.adbShellMenuItem = new ToolStripMenuItem();
            this.adbSeparator1 = new ToolStripSeparator();
            this.restartAdbMenuItem = new ToolStripMenuItem();
            this.viewMenu = new ToolStripMenuItem();
            this.viewToolbarMenuItem = new ToolStripMenuItem();
            this.viewStatusBarMenuItem = new ToolStripMenuItem();
            this.viewSeparator = new ToolStripSeparator();
            this.viewProjectPaneMenuItem = new ToolStripMenuItem();
            this.viewInOutPaneMenuItem = new ToolStripMenuItem();
            this.viewSearchPaneMenuItem = new ToolStripMenuItem();
            this.toolsMenu = new ToolStripMenuItem();
            this.sdkConfigMenuItem = new ToolStripMenuItem();
            this.toolsSeparator1 = new ToolStripSeparator();
            this.avdManagerMenuItem = new ToolStripMenuItem();
            this.sdkManagerMenuItem = new ToolStripMenuItem();
            this.toolsSeparator2 = new ToolStripSeparator();
            this.ddmsMenuItem = new ToolStripMenuItem();
            this.qrCodeBuilderMenuItem = new ToolStripMenuItem();
            this.toolsSeparator3 = new ToolStripSeparator();
            this.languagesMenuItem = new ToolStripMenuItem();
            this.skinMenu = new ToolStripMenuItem();
            this.enableAeroMenuItem = new ToolStripMenuItem();
            this.skinSeparator = new ToolStripSeparator();
            this.referencesMenu = new ToolStripMenuItem();
            this.helpMenu = new ToolStripMenuItem();
            this.helpMenuItem = new ToolStripMenuItem();
            this.startMenuItem = new ToolStripMenuItem();
            this.helpSeparator1 = new ToolStripSeparator();
            this.weiboMenuItem = new ToolStripMenuItem();
            this.reportBugMenuItem = new ToolStripMenuItem();
            this.helpSeparator2 = new ToolStripSeparator();
            this.updateMenu = new ToolStripMenuItem();
            this.updateAppMenuItem = new ToolStripMenuItem();
            this.updateSeparator = new ToolStripSeparator();
            this.updateApkToolMenuItem = new ToolStripMenuItem();
            this.updateDex2jarMenuItem = new ToolStripMenuItem();
            this.updateJdGuiMenuItem = new ToolStripMenuItem();
            this.helpSeparator3 = new ToolStripSeparator();
            this.homeSiteMenuItem = new ToolStripMenuItem();
            this.aboutMenuItem = new ToolStripMenuItem();
            this.statusStrip = new StatusStrip();
            this.adStatusLabel = new ToolStripStatusLabel();
            this.springStatusLabel = new ToolStripStatusLabel();
            this.progressBar = new ToolStripProgressBar();
            this.miniToolStrip = new ToolStrip();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.openApkDialog = new OpenFileDialog();
            this.tabPage4 = new TabPage();
            this.adTimer = new System.Windows.Forms.Timer(this.components);
            this.toolbarContainer = new ToolStripContainer();
            this.editorPane = new EditorPane();
            this.bottomSplitter = new PanelSplitter();
            this.inOutPanel = new CollapsiblePanel();
            this.inOutTabs = new TabControl();
            this.outputTabPage = new TabPage();
            this.outputPane = new OutputPane();
            this.searchResultTabPage = new TabPage();
            this.searchResultPane = new SearchResultPane();
            this.commandTabPage = new TabPage();
            this.commandPane = new CommandPane();
            this.leftSplitter = new PanelSplitter();
            this.rightSplitter = new PanelSplitter();
            this.searchReplacePanel = new CollapsiblePanel();
            this.searchPane = new SearchPane();
            this.projectPanel = new CollapsiblePanel();
            this.projectPane = new ProjectPane();
            this.mainToolStrip = new ToolStrip();
            this.openProjectButton = new ToolStripButton();
            this.mainToolSeparator = new ToolStripSeparator();
            this.compileButton = new ToolStripButton();
            this.installApkButton = new ToolStripButton();
            this.getCompiledApkButton = new ToolStripButton();
            this.helpToolStrip = new ToolStrip();
            this.helpButton = new ToolStripButton();
            this.reportBugButton = new ToolStripButton();
            this.helpToolSeparator = new ToolStripSeparator();
            this.weiboButton = new ToolStripButton();
            this.homeSiteButton = new ToolStripButton();
            this.mainMenu.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolbarContainer.ContentPanel.SuspendLayout();
            this.toolbarContainer.TopToolStripPanel.SuspendLayout();
            this.toolbarContainer.SuspendLayout();
            this.inOutPanel.SuspendLayout();
            this.inOutTabs.SuspendLayout();
            this.outputTabPage.SuspendLayout();
            this.searchResultTabPage.SuspendLayout();
            this.commandTabPage.SuspendLayout();
            this.searchReplacePanel.SuspendLayout();
            this.projectPanel.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.helpToolStrip.SuspendLayout();
            base.SuspendLayout();
            this.mainMenu.Items.AddRange(new ToolStripItem[] { this.projectMenu, this.buildMenu, this.adbMenu, this.viewMenu, this.toolsMenu, this.skinMenu, this.referencesMenu, this.helpMenu });
            this.mainMenu.Location = new Point(0, 0);
            this.mainMenu.Name = "msMenus";
            this.mainMenu.Size = new Size(0x363, 0x18);
            this.mainMenu.TabIndex = 0;
            this.projectMenu.DropDownItems.AddRange(new ToolStripItem[] { this.openProjectMenuItem, this.projectSeparator1, this.frameworksMenuItem, this.projectSeparator2, this.openProjectsDirectoryMenuItem, this.projectsCleanupMenuItem, this.projectSeparator3, this.recentApksMenuItem });
            this.projectMenu.Name = "meuProject";
            this.projectMenu.Size = new Size(0x3b, 20);
            this.projectMenu.Text = "&Project";
            this.openProjectMenuItem.Image = Resources.open;
            this.openProjectMenuItem.Name = "miOpenProject";
            this.openProjectMenuItem.Size = new Size(0xd0, 0x16);
            this.openProjectMenuItem.Text = "&Open Apk...";
            this.openProjectMenuItem.Click += new EventHandler(this.OpenApk_Click);
            this.projectSeparator1.Name = "toolStripMenuItem8";
            this.projectSeparator1.Size = new Size(0xcd, 6);
            this.frameworksMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.addFrameworkMenuItem, this.frameworksSeparator });
            this.frameworksMenuItem.Image = Resources.Frameworks;
            this.frameworksMenuItem.Name = "miFrameworks";
            this.frameworksMenuItem.Size = new Size(0xd0, 0x16);
            this.frameworksMenuItem.Text = "&Frameworks";
            this.addFrameworkMenuItem.Image = Resources.Add;
            this.addFrameworkMenuItem.Name = "miAddFramework";
            this.addFrameworkMenuItem.Size = new Size(0xac, 0x16);
            this.addFrameworkMenuItem.Text = "&Add Framework ...";
            this.addFrameworkMenuItem.Click += new EventHandler(this.AddFramework_Click);
            this.frameworksSeparator.Name = "toolStripMenuItem12";
            this.frameworksSeparator.Size = new Size(0xa9, 6);
            this.projectSeparator2.Name = "toolStripMenuItem15";
            this.projectSeparator2.Size = new Size(0xcd, 6);
            this.openProjectsDirectoryMenuItem.Name = "miOpenProjectsDirectory";
            this.openProjectsDirectoryMenuItem.Size = new Size(0xd0, 0x16);
            this.openProjectsDirectoryMenuItem.Text = "Open &Projects Directory";
            this.openProjectsDirectoryMenuItem.Click += new EventHandler(this.OpenProjectsDirectory_Click);
            this.projectsCleanupMenuItem.Name = "miProjectsCleanup";
            this.projectsCleanupMenuItem.Size = new Size(0xd0, 0x16);
            this.projectsCleanupMenuItem.Text = "Projects &cleanup...";
            this.projectSeparator3.Name = "toolStripMenuItem16";
            this.projectSeparator3.Size = new Size(0xcd, 6);
            this.recentApksMenuItem.Name = "miRecentApks";
            this.recentApksMenuItem.Size = new Size(0xd0, 0x16);
            this.recentApksMenuItem.Text = "&Recent APKs";
            this.buildMenu.DropDownItems.AddRange(new ToolStripItem[] { this.compileMenuItem, this.cancelCompileMenuItem, this.ignoreCompileErrorMenuItem, this.buildSeparator, this.getCompiledApkMenuItem, this.createQrCodeMenuItem });
            this.buildMenu.Name = "meuBuild";
            this.buildMenu.Size = new Size(0x2f, 20);
            this.buildMenu.Text = "&Build";
            this.buildMenu.DropDownOpening += new EventHandler(this.BuildMenu_DropDownOpening);
            this.compileMenuItem.Image = Resources.Compile;
            this.compileMenuItem.Name = "miCompile";
            this.compileMenuItem.Size = new Size(0xa6, 0x16);
            this.compileMenuItem.Text = "&Compile Project";
            this.compileMenuItem.Click += new EventHandler(this.Compile_Click);
            this.cancelCompileMenuItem.Enabled = false;
            this.cancelCompileMenuItem.Image = Resources.CancelCompiling;
            this.cancelCompileMenuItem.Name = "miCancelCompile";
            this.cancelCompileMenuItem.Size = new Size(0xa6, 0x16);
            this.cancelCompileMenuItem.Text = "Canc&el";
            this.cancelCompileMenuItem.Click += new EventHandler(this.CancelCompile_Click);
            this.ignoreCompileErrorMenuItem.Name = "miIngoreCompileError";
            this.ignoreCompileErrorMenuItem.Size = new Size(0xa6, 0x16);
            this.ignoreCompileErrorMenuItem.Text = "&Ingore Error";
            this.ignoreCompileErrorMenuItem.Click += new EventHandler(this.IgnoreCompileError_Click);
            this.buildSeparator.Name = "toolStripMenuItem7";
            this.buildSeparator.Size = new Size(0xa3, 6);
            this.getCompiledApkMenuItem.Image = Resources.GetApk;
            this.getCompiledApkMenuItem.Name = "miGetCompiledApk";
            this.getCompiledApkMenuItem.Size = new Size(0xa6, 0x16);
            this.getCompiledApkMenuItem.Text = "&Get Compiled APK";
            this.getCompiledApkMenuItem.Click += new EventHandler(this.GetCompiledApk_Click);
            this.createQrCodeMenuItem.Image = Resources.QRCode;
            this.createQrCodeMenuItem.Name = "miCreateAppQRCode";
            this.createQrCodeMenuItem.Size = new Size(0xa6, 0x16);
            this.createQrCodeMenuItem.Text = "Create Q&R Code";
            this.createQrCodeMenuItem.Click += new EventHandler(this.CreateQrCode_Click);
            this.adbMenu.DropDownItems.AddRange(new ToolStripItem[] { this.wifiConnectMenuItem, this.wifiDisconnectMenuItem, this.adbSeparator1, this.installApkMenuItem, this.uninstallApkMenuItem, this.adbLogcatMenuItem, this.adbLogcatAppMenuItem, this.adbShellMenuItem, this.adbSeparator2, this.restartAdbMenuItem });
            this.adbMenu.Name = "meuADB";
            this.adbMenu.Size = new Size(0x23, 20);
            this.adbMenu.Text = "&ADB";
            this.adbMenu.DropDownOpening += new EventHandler(this.AdbMenu_DropDownOpening);
            this.installApkMenuItem.Image = Resources.Project;
            this.installApkMenuItem.Name = "miInstallApk";
            this.installApkMenuItem.Size = new Size(0xca, 0x16);
            this.installApkMenuItem.Text = "&Install Compiled Apk";
            this.installApkMenuItem.Click += new EventHandler(this.AdbCommand_Click);
            this.uninstallApkMenuItem.Image = Resources.Uninstall;
            this.uninstallApkMenuItem.Name = "miUninstallApk";
            this.uninstallApkMenuItem.Size = new Size(0xca, 0x16);
            this.uninstallApkMenuItem.Text = "Uninstall Compiled Apk";
            this.uninstallApkMenuItem.Click += new EventHandler(this.AdbCommand_Click);
            this.wifiConnectMenuItem.Image = Resources.Wifi;
            this.wifiConnectMenuItem.Name = "miWifiConnectDevice";
            this.wifiConnectMenuItem.Size = new Size(0xca, 0x16);
            this.wifiConnectMenuItem.Text = "Connect Device by WIFI";
            this.wifiConnectMenuItem.Click += new EventHandler(this.AdbCommand_Click);
            this.wifiDisconnectMenuItem.Image = Resources.NoWifi;
            this.wifiDisconnectMenuItem.Name = "miWifiDisconnectDevice";
            this.wifiDisconnectMenuItem.Size = new Size(0xca, 0x16);
            this.wifiDisconnectMenuItem.Text = "Disconnect Device by WIFI";
            this.wifiDisconnectMenuItem.Click += new EventHandler(this.AdbCommand_Click);
            this.adbSeparator2.Name = "toolStripMenuItem9";
            this.adbSeparator2.Size = new Size(0xc7, 6);
            this.adbLogcatMenuItem.Image = Resources.Log;
            this.adbLogcatMenuItem.Name = "miAdbLogcat";
            this.adbLogcatMenuItem.Size = new Size(0xca, 0x16);
            this.adbLogcatMenuItem.Text = "ADB &Logcat";
            this.adbLogcatMenuItem.Click += new EventHandler(this.AdbCommand_Click);
            this.adbLogcatAppMenuItem.Image = Resources.Log;
            this.adbLogcatAppMenuItem.Name = "miAdbLogcatApp";
            this.adbLogcatAppMenuItem.Size = new Size(0xca, 0x16);
            this.adbLogcatAppMenuItem.Text = "ADB Logcat -d";
            this.adbLogcatAppMenuItem.Visible = false;
            this.adbLogcatAppMenuItem.Click += new EventHandler(this.AdbCommand_Click);
            this.adbShellMenuItem.Image = Resources.ADB;
            this.adbShellMenuItem.Name = "miAdbShell";
            this.adbShellMenuItem.Size = new Size(0xca, 0x16);
            this.adbShellMenuItem.Text = "ADB &Shell";
            this.adbShellMenuItem.Click += new EventHandler(this.AdbCommand_Click);
            this.adbSeparator1.Name = "toolStripMenuItem11";
            this.adbSeparator1.Size = new Size(0xc7, 6);
            this.restartAdbMenuItem.Image = Resources.RebootADBSvr;
            this.restartAdbMenuItem.Name = "miRestartAdb";
            this.restartAdbMenuItem.Size = new Size(0xca, 0x16);
            this.restartAdbMenuItem.Text = "&Restart ADB Server";
            this.restartAdbMenuItem.Click += new EventHandler(this.AdbCommand_Click);
            this.viewMenu.DropDownItems.AddRange(new ToolStripItem[] { this.viewToolbarMenuItem, this.viewStatusBarMenuItem, this.viewSeparator, this.viewProjectPaneMenuItem, this.viewInOutPaneMenuItem, this.viewSearchPaneMenuItem });
            this.viewMenu.Name = "meuView";
            this.viewMenu.Size = new Size(0x29, 20);
            this.viewMenu.Text = "&View";
            this.viewMenu.DropDownOpening += new EventHandler(this.ViewMenu_DropDownOpening);
            this.viewToolbarMenuItem.Name = "miViewToolbar";
            this.viewToolbarMenuItem.Size = new Size(0xc4, 0x16);
            this.viewToolbarMenuItem.Text = "&Toolbar";
            this.viewToolbarMenuItem.Click += new EventHandler(this.ViewMenuItem_Click);
            this.viewStatusBarMenuItem.Name = "miViewStatusBar";
            this.viewStatusBarMenuItem.Size = new Size(0xc4, 0x16);
            this.viewStatusBarMenuItem.Text = "Stat&us Bar";
            this.viewStatusBarMenuItem.Click += new EventHandler(this.ViewMenuItem_Click);
            this.viewSeparator.Name = "toolStripMenuItem2";
            this.viewSeparator.Size = new Size(193, 6);
            this.viewProjectPaneMenuItem.Name = "miViewProjectPane";
            this.viewProjectPaneMenuItem.Size = new Size(0xc4, 0x16);
            this.viewProjectPaneMenuItem.Text = "&Project Pane";
            this.viewProjectPaneMenuItem.Click += new EventHandler(this.ViewMenuItem_Click);
            this.viewInOutPaneMenuItem.Name = "miViewInAndOutputPane";
            this.viewInOutPaneMenuItem.Size = new Size(0xc4, 0x16);
            this.viewInOutPaneMenuItem.Text = "Input && &Output Pane";
            this.viewInOutPaneMenuItem.Click += new EventHandler(this.ViewMenuItem_Click);
            this.viewSearchPaneMenuItem.Name = "miSearchReplacePane";
            this.viewSearchPaneMenuItem.Size = new Size(0xc4, 0x16);
            this.viewSearchPaneMenuItem.Text = "&Search && Replace Pane";
            this.viewSearchPaneMenuItem.Click += new EventHandler(this.ViewMenuItem_Click);
            this.toolsMenu.DropDownItems.AddRange(new ToolStripItem[] { this.sdkConfigMenuItem, this.toolsSeparator1, this.avdManagerMenuItem, this.sdkManagerMenuItem, this.ddmsMenuItem, this.toolsSeparator2, this.qrCodeBuilderMenuItem, this.toolsSeparator3, this.languagesMenuItem });
            this.toolsMenu.Name = "meuTools";
            this.toolsMenu.Size = new Size(0x2f, 20);
            this.toolsMenu.Text = "&Tools";
            this.toolsMenu.DropDownOpening += new EventHandler(this.ToolsMenu_DropDownOpening);
            this.sdkConfigMenuItem.Image = Resources.Settings;
            this.sdkConfigMenuItem.Name = "miSDKConfig";
            this.sdkConfigMenuItem.Size = new Size(0x112, 0x16);
            this.sdkConfigMenuItem.Text = "SDK &Config";
            this.sdkConfigMenuItem.Click += new EventHandler(this.SdkConfig_Click);
            this.toolsSeparator1.Name = "toolStripMenuItem10";
            this.toolsSeparator1.Size = new Size(0x10f, 6);
            this.avdManagerMenuItem.Image = Resources.Emulator;
            this.avdManagerMenuItem.Name = "miStartAVDManager";
            this.avdManagerMenuItem.Size = new Size(0x112, 0x16);
            this.avdManagerMenuItem.Text = "Start Android Emulator Manager";
            this.avdManagerMenuItem.Click += new EventHandler(this.SdkTool_Click);
            this.sdkManagerMenuItem.Image = Resources.AndroidSDK;
            this.sdkManagerMenuItem.Name = "miStartSDKManager";
            this.sdkManagerMenuItem.Size = new Size(0x112, 0x16);
            this.sdkManagerMenuItem.Text = "Start Android SDK Manager";
            this.sdkManagerMenuItem.Click += new EventHandler(this.SdkTool_Click);
            this.toolsSeparator2.Name = "toolStripMenuItem13";
            this.toolsSeparator2.Size = new Size(0x10f, 6);
            this.ddmsMenuItem.Image = Resources.Monitor;
            this.ddmsMenuItem.Name = "miAndroidDdms";
            this.ddmsMenuItem.Size = new Size(0x112, 0x16);
            this.ddmsMenuItem.Text = "Dalvik Debug Monitor Service(ddms)";
            this.ddmsMenuItem.Click += new EventHandler(this.SdkTool_Click);
            this.qrCodeBuilderMenuItem.Image = Resources.QRCode;
            this.qrCodeBuilderMenuItem.Name = "miQRCodeBuilder";
            this.qrCodeBuilderMenuItem.Size = new Size(0x112, 0x16);
            this.qrCodeBuilderMenuItem.Text = "QR Code Builder";
            this.qrCodeBuilderMenuItem.Click += new EventHandler(this.QrCodeBuilder_Click);
            this.toolsSeparator3.Name = "toolStripMenuItem14";
            this.toolsSeparator3.Size = new Size(0x10f, 6);
            this.languagesMenuItem.Image = Resources.UILanguage;
            this.languagesMenuItem.Name = "miLanguages";
            this.languagesMenuItem.Size = new Size(0x112, 0x16);
            this.languagesMenuItem.Text = "UI &Language";
            this.skinMenu.DropDownItems.AddRange(new ToolStripItem[] { this.enableAeroMenuItem, this.skinSeparator });
            this.skinMenu.Name = "meuSkin";
            this.skinMenu.Size = new Size(0x29, 20);
            this.skinMenu.Text = "&Skin";
            this.enableAeroMenuItem.Name = "miEnableAreoSkin";
            this.enableAeroMenuItem.Size = new Size(0x88, 0x16);
            this.enableAeroMenuItem.Text = "Enable Areo";
            this.skinSeparator.Name = "toolStripMenuItem1";
            this.skinSeparator.Size = new Size(0x85, 6);
            this.referencesMenu.Name = "meuReferences";
            this.referencesMenu.Size = new Size(0x4d, 20);
            this.referencesMenu.Text = "&References";
            this.helpMenu.DropDownItems.AddRange(new ToolStripItem[] { this.helpMenuItem, this.startMenuItem, this.helpSeparator1, this.weiboMenuItem, this.reportBugMenuItem, this.helpSeparator2, this.updateMenu, this.helpSeparator3, this.homeSiteMenuItem, this.aboutMenuItem });
            this.helpMenu.Name = "meuHelp";
            this.helpMenu.Size = new Size(0x29, 20);
            this.helpMenu.Text = "&Help";
            this.helpMenuItem.Image = Resources.Help;
            this.helpMenuItem.Name = "miHelp";
            this.helpMenuItem.Size = new Size(0x8e, 0x16);
            this.helpMenuItem.Text = "View &Help";
            this.helpMenuItem.Click += new EventHandler(this.HelpLink_Click);
            this.startMenuItem.Image = Resources.Info;
            this.startMenuItem.Name = "miStart";
            this.startMenuItem.Size = new Size(0x8e, 0x16);
            this.startMenuItem.Text = "&Start";
            this.startMenuItem.Click += new EventHandler(this.Start_Click);
            this.helpSeparator1.Name = "toolStripMenuItem5";
            this.helpSeparator1.Size = new Size(0x8b, 6);
            this.weiboMenuItem.Image = Resources.sinaweibo;
            this.weiboMenuItem.Name = "miWeibo";
            this.weiboMenuItem.Size = new Size(0x8e, 0x16);
            this.weiboMenuItem.Text = "@ToolAuthor";
            this.weiboMenuItem.Click += new EventHandler(this.HelpLink_Click);
            this.reportBugMenuItem.Image = Resources.bug;
            this.reportBugMenuItem.Name = "miReportBug";
            this.reportBugMenuItem.Size = new Size(0x8e, 0x16);
            this.reportBugMenuItem.Text = "Report a &Bug";
            this.reportBugMenuItem.Click += new EventHandler(this.HelpLink_Click);
            this.helpSeparator2.Name = "toolStripMenuItem6";
            this.helpSeparator2.Size = new Size(0x8b, 6);
            this.updateMenu.DropDownItems.AddRange(new ToolStripItem[] { this.updateAppMenuItem, this.updateSeparator, this.updateApkToolMenuItem, this.updateDex2jarMenuItem, this.updateJdGuiMenuItem });
            this.updateMenu.Image = Resources.Update;
            this.updateMenu.Name = "miUpdate";
            this.updateMenu.Size = new Size(0x8e, 0x16);
            this.updateMenu.Text = "&Update";
            this.updateAppMenuItem.Image = Resources.ApkIDE;
            this.updateAppMenuItem.Name = "miUpdateApkIDE";
            this.updateAppMenuItem.Size = new Size(0x9a, 0x16);
            this.updateAppMenuItem.Text = "&Visual APKTool";
            this.updateAppMenuItem.Click += new EventHandler(this.HelpLink_Click);
            this.updateSeparator.Name = "toolStripMenuItem3";
            this.updateSeparator.Size = new Size(0x97, 6);
            this.updateApkToolMenuItem.Name = "miUpdateApkTool";
            this.updateApkToolMenuItem.Size = new Size(0x9a, 0x16);
            this.updateApkToolMenuItem.Text = "Apk &Tool";
            this.updateApkToolMenuItem.Click += new EventHandler(this.UpdateTool_Click);
            this.updateDex2jarMenuItem.Name = "miUpdateDex2jar";
            this.updateDex2jarMenuItem.Size = new Size(0x9a, 0x16);
            this.updateDex2jarMenuItem.Text = "&Dex2jar";
            this.updateDex2jarMenuItem.Click += new EventHandler(this.UpdateTool_Click);
            this.updateJdGuiMenuItem.Name = "miUpdateJdGui";
            this.updateJdGuiMenuItem.Size = new Size(0x9a, 0x16);
            this.updateJdGuiMenuItem.Text = "JD-&GUI";
            this.updateJdGuiMenuItem.Click += new EventHandler(this.UpdateTool_Click);
            this.helpSeparator3.Name = "toolStripMenuItem4";
            this.helpSeparator3.Size = new Size(0x8b, 6);
            this.homeSiteMenuItem.Image = Resources.Home;
            this.homeSiteMenuItem.Name = "miHomeSite";
            this.homeSiteMenuItem.Size = new Size(0x8e, 0x16);
            this.homeSiteMenuItem.Text = "Home &Site";
            this.homeSiteMenuItem.Click += new EventHandler(this.HelpLink_Click);
            this.aboutMenuItem.Image = Resources.ApkIDE;
            this.aboutMenuItem.Name = "miAbout";
            this.aboutMenuItem.Size = new Size(0x8e, 0x16);
            this.aboutMenuItem.Text = "&About";
            this.aboutMenuItem.Click += new EventHandler(this.About_Click);
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.adStatusLabel, this.springStatusLabel, this.progressBar });
            this.statusStrip.Location = new Point(0, 0x245);
            this.statusStrip.Name = "statusStrip1";
            this.statusStrip.Size = new Size(0x363, 0x16);
            this.statusStrip.TabIndex = 2;
            this.adStatusLabel.Image = Resources.Info;
            this.adStatusLabel.IsLink = true;
            this.adStatusLabel.Name = "tlblAd";
            this.adStatusLabel.Size = new Size(0x7b, 0x11);
            this.adStatusLabel.Tag = "http://www.partner-site.example";
            this.adStatusLabel.Text = "www.partner-site.example";
            this.adStatusLabel.Click += new EventHandler(this.AdStatusLabel_Click);
            this.springStatusLabel.Name = "toolStripStatusLabel1";
            this.springStatusLabel.Size = new Size(0x273, 0x11);
            this.springStatusLabel.Spring = true;
            this.progressBar.Name = "spbProgress";
            this.progressBar.RightToLeft = RightToLeft.Yes;
            this.progressBar.Size = new Size(100, 0x10);
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = DockStyle.None;
            this.miniToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new Point(7, 3);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Size = new Size(0xa1, 0x19);
            this.miniToolStrip.TabIndex = 0;
            this.tabPage1.Location = new Point(4, 0x16);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(0x283, 0x13d);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage2.Location = new Point(4, 0x16);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(0x283, 0x13d);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.openApkDialog.DefaultExt = "apk";
            this.openApkDialog.Filter = "*.apk|*.apk";
            this.openApkDialog.RestoreDirectory = true;
            this.tabPage4.Location = new Point(4, 0x16);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(0x194, 0x5e);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.adTimer.Interval = 0x2710;
            this.toolbarContainer.ContentPanel.Controls.Add(this.editorPane);
            this.toolbarContainer.ContentPanel.Controls.Add(this.bottomSplitter);
            this.toolbarContainer.ContentPanel.Controls.Add(this.inOutPanel);
            this.toolbarContainer.ContentPanel.Controls.Add(this.leftSplitter);
            this.toolbarContainer.ContentPanel.Controls.Add(this.rightSplitter);
            this.toolbarContainer.ContentPanel.Controls.Add(this.searchReplacePanel);
            this.toolbarContainer.ContentPanel.Controls.Add(this.projectPanel);
            this.toolbarContainer.ContentPanel.Size = new Size(0x363, 0x214);
            this.toolbarContainer.Dock = DockStyle.Fill;
            this.toolbarContainer.Location = new Point(0, 0x18);
            this.toolbarContainer.Name = "tscToolbars";
            this.toolbarContainer.Size = new Size(0x363, 0x22d);
            this.toolbarContainer.TabIndex = 5;
            this.toolbarContainer.TopToolStripPanel.Controls.Add(this.mainToolStrip);
            this.toolbarContainer.TopToolStripPanel.Controls.Add(this.helpToolStrip);
            this.editorPane.Dock = DockStyle.Fill;
            this.editorPane.Location = new Point(0xcb, 0);
            this.editorPane.Name = "pnEditor";
            this.editorPane.Size = new Size(0x1ac, 0x123);
            this.editorPane.TabIndex = 14;
            this.bottomSplitter.BackColor = Color.Transparent;
            this.bottomSplitter.Dock = DockStyle.Bottom;
            this.bottomSplitter.Location = new Point(0xcb, 0x123);
            this.bottomSplitter.Name = "splitter3";
            this.bottomSplitter.Size = new Size(0x1ac, 3);
            this.bottomSplitter.TabIndex = 11;
            this.bottomSplitter.TabStop = false;
            this.inOutPanel.AssociatedSplitter = null;
            this.inOutPanel.BackColor = Color.Transparent;
            this.inOutPanel.CaptionFont = new Font("SimSun", 9f, FontStyle.Bold);
            this.inOutPanel.CaptionHeight = 20;
            this.inOutPanel.Controls.Add(this.inOutTabs);
            this.inOutPanel.CustomColors.BorderColor = Color.FromArgb(160, 160, 160);
            this.inOutPanel.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.inOutPanel.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.inOutPanel.CustomColors.CaptionGradientBegin = Color.FromArgb(0xf5, 0xf4, 0xf2);
            this.inOutPanel.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.inOutPanel.CustomColors.CaptionGradientMiddle = Color.FromArgb(0xea, 0xe8, 0xe4);
            this.inOutPanel.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(0xb6, 0xbd, 210);
            this.inOutPanel.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(0xb6, 0xbd, 210);
            this.inOutPanel.CustomColors.CaptionText = SystemColors.ControlText;
            this.inOutPanel.CustomColors.CollapsedCaptionText = SystemColors.ControlText;
            this.inOutPanel.CustomColors.ContentGradientBegin = SystemColors.ButtonFace;
            this.inOutPanel.CustomColors.ContentGradientEnd = Color.FromArgb(0xf6, 0xf5, 0xf4);
            this.inOutPanel.CustomColors.InnerBorderColor = SystemColors.Window;
            this.inOutPanel.Dock = DockStyle.Bottom;
            this.inOutPanel.ForeColor = SystemColors.ControlText;
            this.inOutPanel.HeadIcon = null;
            this.inOutPanel.Location = new Point(0xcb, 0x126);
            this.inOutPanel.MinimumSize = new Size(20, 20);
            this.inOutPanel.Name = "pnlInAndOut";
            this.inOutPanel.ShowExpandIcon = true;
            this.inOutPanel.Size = new Size(0x1ac, 0xee);
            this.inOutPanel.TabIndex = 6;
            this.inOutPanel.Text = "Output";
            this.inOutPanel.ToolTipTextCloseIcon = null;
            this.inOutPanel.ToolTipTextExpandIconPanelCollapsed = null;
            this.inOutPanel.ToolTipTextExpandIconPanelExpanded = null;
            this.inOutTabs.Alignment = TabAlignment.Bottom;
            this.inOutTabs.Controls.Add(this.outputTabPage);
            this.inOutTabs.Controls.Add(this.searchResultTabPage);
            this.inOutTabs.Controls.Add(this.commandTabPage);
            this.inOutTabs.Dock = DockStyle.Fill;
            this.inOutTabs.Location = new Point(1, 0x15);
            this.inOutTabs.Multiline = true;
            this.inOutTabs.Name = "tabInAndOut";
            this.inOutTabs.SelectedIndex = 0;
            this.inOutTabs.Size = new Size(0x1aa, 0xd8);
            this.inOutTabs.TabIndex = 0;
            this.inOutTabs.SelectedIndexChanged += new EventHandler(this.InOutTabs_SelectedIndexChanged);
            this.outputTabPage.Controls.Add(this.outputPane);
            this.outputTabPage.Location = new Point(4, 4);
            this.outputTabPage.Name = "tpOutput";
            this.outputTabPage.Padding = new Padding(3);
            this.outputTabPage.Size = new Size(0x1a2, 190);
            this.outputTabPage.TabIndex = 0;
            this.outputTabPage.Text = "Output";
            this.outputTabPage.UseVisualStyleBackColor = true;
            this.outputPane.Dock = DockStyle.Fill;
            this.outputPane.Location = new Point(3, 3);
            this.outputPane.Name = "pnOutput";
            this.outputPane.Size = new Size(0x19c, 0xb8);
            this.outputPane.TabIndex = 0;
            this.searchResultTabPage.Controls.Add(this.searchResultPane);
            this.searchResultTabPage.Location = new Point(4, 4);
            this.searchResultTabPage.Name = "tpSearchResult";
            this.searchResultTabPage.Padding = new Padding(3);
            this.searchResultTabPage.Size = new Size(0x1a2, 190);
            this.searchResultTabPage.TabIndex = 1;
            this.searchResultTabPage.Text = "Search Results";
            this.searchResultTabPage.UseVisualStyleBackColor = true;
            this.searchResultPane.Dock = DockStyle.Fill;
            this.searchResultPane.Location = new Point(3, 3);
            this.searchResultPane.Name = "pnSearchResult";
            this.searchResultPane.Size = new Size(0x19c, 0xb8);
            this.searchResultPane.TabIndex = 0;
            this.commandTabPage.Controls.Add(this.commandPane);
            this.commandTabPage.Location = new Point(4, 4);
            this.commandTabPage.Name = "tpCommand";
            this.commandTabPage.Padding = new Padding(3);
            this.commandTabPage.Size = new Size(0x1a2, 190);
            this.commandTabPage.TabIndex = 2;
            this.commandTabPage.Text = "Command";
            this.commandTabPage.UseVisualStyleBackColor = true;
            this.commandPane.Dock = DockStyle.Fill;
            this.commandPane.Location = new Point(3, 3);
            this.commandPane.Name = "pnCommand";
            this.commandPane.Size = new Size(0x19c, 0xb8);
            this.commandPane.TabIndex = 0;
            this.leftSplitter.BackColor = Color.Transparent;
            this.leftSplitter.Location = new Point(200, 0);
            this.leftSplitter.Name = "splitter1";
            this.leftSplitter.Size = new Size(3, 0x214);
            this.leftSplitter.TabIndex = 9;
            this.leftSplitter.TabStop = false;
            this.rightSplitter.BackColor = Color.Transparent;
            this.rightSplitter.Dock = DockStyle.Right;
            this.rightSplitter.Location = new Point(0x277, 0);
            this.rightSplitter.Name = "splitter2";
            this.rightSplitter.Size = new Size(3, 0x214);
            this.rightSplitter.TabIndex = 10;
            this.rightSplitter.TabStop = false;
            this.searchReplacePanel.AssociatedSplitter = null;
            this.searchReplacePanel.BackColor = Color.Transparent;
            this.searchReplacePanel.CaptionFont = new Font("SimSun", 9f, FontStyle.Bold);
            this.searchReplacePanel.CaptionHeight = 0x1b;
            this.searchReplacePanel.Controls.Add(this.searchPane);
            this.searchReplacePanel.CustomColors.BorderColor = Color.FromArgb(160, 160, 160);
            this.searchReplacePanel.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.searchReplacePanel.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.searchReplacePanel.CustomColors.CaptionGradientBegin = Color.FromArgb(0xf5, 0xf4, 0xf2);
            this.searchReplacePanel.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.searchReplacePanel.CustomColors.CaptionGradientMiddle = Color.FromArgb(0xea, 0xe8, 0xe4);
            this.searchReplacePanel.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(0xb6, 0xbd, 210);
            this.searchReplacePanel.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(0xb6, 0xbd, 210);
            this.searchReplacePanel.CustomColors.CaptionText = SystemColors.ControlText;
            this.searchReplacePanel.CustomColors.CollapsedCaptionText = SystemColors.ControlText;
            this.searchReplacePanel.CustomColors.ContentGradientBegin = SystemColors.ButtonFace;
            this.searchReplacePanel.CustomColors.ContentGradientEnd = Color.FromArgb(0xf6, 0xf5, 0xf4);
            this.searchReplacePanel.CustomColors.InnerBorderColor = SystemColors.Window;
            this.searchReplacePanel.Dock = DockStyle.Right;
            this.searchReplacePanel.ForeColor = SystemColors.ControlText;
            this.searchReplacePanel.HeadIcon = Resources.search;
            this.searchReplacePanel.Location = new Point(0x27a, 0);
            this.searchReplacePanel.MinimumSize = new Size(0x1b, 0x1b);
            this.searchReplacePanel.Name = "pnlSearchReplace";
            this.searchReplacePanel.ShowExpandIcon = true;
            this.searchReplacePanel.Size = new Size(0xe9, 0x214);
            this.searchReplacePanel.TabIndex = 8;
            this.searchReplacePanel.Text = "Search & Replace";
            this.searchReplacePanel.ToolTipTextCloseIcon = null;
            this.searchReplacePanel.ToolTipTextExpandIconPanelCollapsed = null;
            this.searchReplacePanel.ToolTipTextExpandIconPanelExpanded = null;
            this.searchPane.SetSearchCompleted(null);
            this.searchPane.SetSearchStarted(null);
            this.searchPane.Dock = DockStyle.Fill;
            this.searchPane.Location = new Point(1, 0x1c);
            this.searchPane.Name = "pnSearch";
            this.searchPane.SetReplaceEnabled(false);
            this.searchPane.Size = new Size(0xe7, 0x1f7);
            this.searchPane.TabIndex = 0;
            this.projectPanel.AssociatedSplitter = null;
            this.projectPanel.BackColor = Color.Transparent;
            this.projectPanel.CaptionFont = new Font("SimSun", 9f, FontStyle.Bold);
            this.projectPanel.CaptionHeight = 0x1b;
            this.projectPanel.Controls.Add(this.projectPane);
            this.projectPanel.CustomColors.BorderColor = Color.FromArgb(160, 160, 160);
            this.projectPanel.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.projectPanel.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.projectPanel.CustomColors.CaptionGradientBegin = Color.FromArgb(0xf5, 0xf4, 0xf2);
            this.projectPanel.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.projectPanel.CustomColors.CaptionGradientMiddle = Color.FromArgb(0xea, 0xe8, 0xe4);
            this.projectPanel.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(0xb6, 0xbd, 210);
            this.projectPanel.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(0xb6, 0xbd, 210);
            this.projectPanel.CustomColors.CaptionText = SystemColors.ControlText;
            this.projectPanel.CustomColors.CollapsedCaptionText = SystemColors.ControlText;
            this.projectPanel.CustomColors.ContentGradientBegin = SystemColors.ButtonFace;
            this.projectPanel.CustomColors.ContentGradientEnd = Color.FromArgb(0xf6, 0xf5, 0xf4);
            this.projectPanel.CustomColors.InnerBorderColor = SystemColors.Window;
            this.projectPanel.Dock = DockStyle.Left;
            this.projectPanel.ForeColor = SystemColors.ControlText;
            this.projectPanel.HeadIcon = Resources.Project;
            this.projectPanel.Location = new Point(0, 0);
            this.projectPanel.MinimumSize = new Size(0x1b, 0x1b);
            this.projectPanel.Name = "pnlProject";
            this.projectPanel.ShowExpandIcon = true;
            this.projectPanel.Size = new Size(210, 0x214);
            this.projectPanel.TabIndex = 5;
            this.projectPanel.Text = "Project";
            this.projectPanel.ToolTipTextCloseIcon = null;
            this.projectPanel.ToolTipTextExpandIconPanelCollapsed = null;
            this.projectPanel.ToolTipTextExpandIconPanelExpanded = null;
            this.projectPane.Dock = DockStyle.Fill;
            this.projectPane.Location = new Point(1, 0x1c);
            this.projectPane.Name = "pnProject";
            this.projectPane.SetSelectedNode(null);
            this.projectPane.Size = new Size(0xd0, 0x1f7);
            this.projectPane.TabIndex = 0;
            this.mainToolStrip.Dock = DockStyle.None;
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] { this.openProjectButton, this.mainToolSeparator, this.compileButton, this.installApkButton, this.getCompiledApkButton });
            this.mainToolStrip.Location = new Point(3, 0);
            this.mainToolStrip.Name = "tbrMain";
            this.mainToolStrip.Size = new Size(0x55, 0x19);
            this.mainToolStrip.TabIndex = 7;
            this.openProjectButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.openProjectButton.Image = Resources.open;
            this.openProjectButton.ImageTransparentColor = Color.Magenta;
            this.openProjectButton.Name = "tbtnOpenProject";
            this.openProjectButton.Size = new Size(0x17, 0x16);
            this.openProjectButton.Text = "Open Project";
            this.openProjectButton.Click += new EventHandler(this.OpenApk_Click);
            this.mainToolSeparator.Name = "toolStripSeparator6";
            this.mainToolSeparator.Size = new Size(6, 0x19);
            this.compileButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.compileButton.Enabled = false;
            this.compileButton.Image = Resources.Compile;
            this.compileButton.ImageTransparentColor = Color.Magenta;
            this.compileButton.Name = "tbtnCompile";
            this.compileButton.Size = new Size(0x17, 0x16);
            this.compileButton.Text = "Compile";
            this.compileButton.Click += new EventHandler(this.Compile_Click);
            this.installApkButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.installApkButton.Enabled = false;
            this.installApkButton.Image = Resources.Project;
            this.installApkButton.ImageTransparentColor = Color.Magenta;
            this.installApkButton.Name = "tbtnInstallApk";
            this.installApkButton.Size = new Size(0x17, 0x16);
            this.installApkButton.Text = "Install APK";
            this.installApkButton.Click += new EventHandler(this.AdbCommand_Click);
            this.getCompiledApkButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.getCompiledApkButton.Enabled = false;
            this.getCompiledApkButton.Image = Resources.GetApk;
            this.getCompiledApkButton.ImageTransparentColor = Color.Magenta;
            this.getCompiledApkButton.Name = "tbtnGetCompiledApk";
            this.getCompiledApkButton.Size = new Size(0x17, 0x16);
            this.getCompiledApkButton.Text = "Get Compiled APK";
            this.getCompiledApkButton.Click += new EventHandler(this.GetCompiledApk_Click);
            this.helpToolStrip.Dock = DockStyle.None;
            this.helpToolStrip.Items.AddRange(new ToolStripItem[] { this.helpButton, this.reportBugButton, this.helpToolSeparator, this.weiboButton, this.homeSiteButton });
            this.helpToolStrip.Location = new Point(0x58, 0);
            this.helpToolStrip.Name = "tbrHelp";
            this.helpToolStrip.Size = new Size(0x6c, 0x19);
            this.helpToolStrip.TabIndex = 8;
            this.helpButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.helpButton.Image = Resources.Help;
            this.helpButton.ImageTransparentColor = Color.Magenta;
            this.helpButton.Name = "tbtnHelp";
            this.helpButton.Size = new Size(0x17, 0x16);
            this.helpButton.Text = "Help";
            this.helpButton.Click += new EventHandler(this.HelpLink_Click);
            this.reportBugButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.reportBugButton.Image = Resources.bug;
            this.reportBugButton.ImageTransparentColor = Color.Magenta;
            this.reportBugButton.Name = "tbtnReportBug";
            this.reportBugButton.Size = new Size(0x17, 0x16);
            this.reportBugButton.Text = "Report a Bug";
            this.reportBugButton.Click += new EventHandler(this.HelpLink_Click);
            this.helpToolSeparator.Name = "toolStripSeparator1";
            this.helpToolSeparator.Size = new Size(6, 0x19);
            this.weiboButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.weiboButton.Image = Resources.sinaweibo;
            this.weiboButton.ImageTransparentColor = Color.Magenta;
            this.weiboButton.Name = "tbtnWeibo";
            this.weiboButton.Size = new Size(0x17, 0x16);
            this.weiboButton.Text = "@ToolAuthor";
            this.weiboButton.Click += new EventHandler(this.HelpLink_Click);
            this.homeSiteButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.homeSiteButton.Image = Resources.Home;
            this.homeSiteButton.ImageTransparentColor = Color.Magenta;
            this.homeSiteButton.Name = "tbtnHomeSite";
            this.homeSiteButton.Size = new Size(0x17, 0x16);
            this.homeSiteButton.Text = "Home Site";
            this.homeSiteButton.Click += new EventHandler(this.HelpLink_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x3c0, 660);
            base.Controls.Add(this.toolbarContainer);
            base.Controls.Add(this.statusStrip);
            base.Controls.Add(this.mainMenu);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MainMenuStrip = this.mainMenu;
            base.Name = "FormApkIDE";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Visual APKTool";
            base.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            base.Load += new EventHandler(this.MainForm_Load);
            base.Shown += new EventHandler(this.MainForm_Shown);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolbarContainer.ContentPanel.ResumeLayout(false);
            this.toolbarContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolbarContainer.TopToolStripPanel.PerformLayout();
            this.toolbarContainer.ResumeLayout(false);
            this.toolbarContainer.PerformLayout();
            this.inOutPanel.ResumeLayout(false);
            this.inOutTabs.ResumeLayout(false);
            this.outputTabPage.ResumeLayout(false);
            this.searchResultTabPage.ResumeLayout(false);
            this.commandTabPage.ResumeLayout(false);
            this.searchReplacePanel.ResumeLayout(false);
            this.projectPanel.ResumeLayout(false);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.helpToolStrip.ResumeLayout(false);
            this.helpToolStrip.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Search start and end disable and re-enable the same set of project actions.
        /// </summary>
        private void OnSearchStarted(object state)
        {
            this.DisableProjectActions();
        }

        private void OnSearchCompleted(object state)
        {
            this.EnableProjectActions();
        }

        /// <summary>
        /// Undoes the pause set when the replace started. Events stay enabled only if the form
        /// itself is not focused, matching the activation handlers, and then the changes queued
        /// during the replace are applied.
        /// </summary>
        private void OnReplaceCompleted(object state)
        {
            AppEnvironment.GetFileMonitor().Paused = false;
            AppEnvironment.GetFileMonitor().EventsEnabled = !base.Focused;
            AppEnvironment.ApplyPendingChanges();
        }

        /// <summary>
        /// Double-clicking toggles the panel between wide and narrow. For a form width of 1000, the
        /// threshold is 480: a panel at least 480 wide shrinks to min(250, 233) = 233, and any
        /// narrower panel grows to 480. At a form width of 41 or less the threshold is not positive
        /// and nothing changes.
        /// </summary>
        private void SearchReplacePanel_DoubleClick(object sender, EventArgs e)
        {
            if ((this.Width / 2) - 20 > 0)
            {
                if (this.searchReplacePanel.Width >= ((this.Width / 2) - 20))
                {
                    this.searchReplacePanel.Width = Math.Min(this.Width / 4, 0xe9);
                }
                else
                {
                    this.searchReplacePanel.Width = (this.Width / 2) - 20;
                }
            }
        }

        /// <summary>
        /// Same toggle as the search panel, but the narrow width is capped at 200 instead of 233.
        /// </summary>
        private void ProjectPanel_DoubleClick(object sender, EventArgs e)
        {
            if ((this.Width / 2) - 20 > 0)
            {
                if (this.projectPanel.Width >= ((this.Width / 2) - 20))
                {
                    this.projectPanel.Width = Math.Min(this.Width / 4, 200);
                }
                else
                {
                    this.projectPanel.Width = (this.Width / 2) - 20;
                }
            }
        }

        /// <summary>
        /// If either side panel is expanded, both collapse. If both are collapsed, both expand.
        /// </summary>
        private void InOutPanel_DoubleClick(object sender, EventArgs e)
        {
            bool anyExpanded = this.projectPanel.Expand || this.searchReplacePanel.Expand;
            this.projectPanel.Expand = this.searchReplacePanel.Expand = !anyExpanded;
        }

        /// <summary>
        /// Runs on a background thread. It fills the status entries from the update service,
        /// falling back to a single home-site entry when none are returned. If a newer version
        /// exists, the list is replaced by one update entry, and the label highlight is marshalled
        /// back to the UI thread.
        /// </summary>
        private void CheckUpdates()
        {
            UpdateService.LoadAds(this.adItems);
            if (this.adItems.Count == 0)
            {
                this.adItems.Add(new LanguageInfo(Localizer.GetString("sTipHomeSite"), Resources.urlHomeSite));
            }
            string latestVersion = string.Empty;
            if (UpdateService.CheckForUpdate(ref latestVersion))
            {
                this.adItems.Clear();
                this.adItems.Insert(0, new LanguageInfo(Localizer.GetString("sTipCanUpdate") + ":" + latestVersion, Resources.urlApkIDEDownload));
                AsyncRunner.RunOnUiThread(this, new Action<string>(this.HighlightAdLabel));
            }
        }

        private void HighlightAdLabel(string str)
        {
            this.adStatusLabel.BackColor = Color.LightGreen;
        }

        /// <summary>
        /// The timer interval is 0x2710 ms, so the status text advances every 10 seconds. The count
        /// check skips ticks while the list is still empty.
        /// </summary>
        private void AdTimer_Tick(object sender, EventArgs e)
        {
            if (this.adItems.Count > 0)
            {
                this.adIndex++;
                if (this.adIndex >= this.adItems.Count)
                {
                    this.adIndex = 0;
                }
                LanguageInfo item = this.adItems[this.adIndex];
                this.adStatusLabel.Text = item.GetText();
                this.adStatusLabel.Tag = item.GetUrl();
            }
        }

        /// <summary>
        /// Only the first dropped file is used, and only when it ends in .apk, compared in lower
        /// case so "A.APK" is accepted.
        /// </summary>
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                object data = e.Data.GetData(DataFormats.FileDrop);
                if (data == null)
                {
                    return;
                }
                string[] files = data as string[];
                if ((files.Length != 0) && files[0].ToLower().EndsWith(".apk"))
                {
                    this.OpenApk(files[0]);
                }
            }
        }

        /// <summary>
        /// After a Yes, the recycle dialog runs RecycleProject as its work and calls
        /// OnRecycleFinished when done. The context object carries the menu item and directory
        /// between the two.
        /// </summary>
        private void ProjectCleanupItem_Click(object sender, EventArgs e)
        {
            DeleteProjectContext context = new DeleteProjectContext();
            context.form = this;
            context.xmi = sender as ToolStripMenuItem;
            context.xdi = context.xmi.Tag as DirectoryInfo;
            string msg = Localizer.GetString("sAskDeleteProject") + context.xdi.FullName;
            if (MessageBoxHelper.ShowMessageWithButtonsAndIcon(this, msg, Localizer.GetString("sTipDeleteProject"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                RecycleDialog dialog = new RecycleDialog();
                dialog.SetWork(new Action<object>(context.RecycleProject));
                dialog.SetCompleted(new Action<Exception>(context.OnRecycleFinished));
                dialog.Show();
                dialog.Start(Localizer.GetString("sTipCleaningOldProject"));
            }
        }

        /// <summary>
        /// Unchecks the old item, saves the chosen file name as the language, applies the language
        /// file resolved from settings to the whole form, and then checks the new item.
        /// </summary>
        private void LanguageMenuItem_Click(object sender, EventArgs e)
        {
            if (this.currentLanguageItem != null)
            {
                this.currentLanguageItem.Checked = false;
            }
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            AppEnvironment.GetSettings().SetLanguage(item.Tag.ToString());
            Localizer.ApplyLanguage(this, AppEnvironment.GetSettings().GetLanguageFilePath(), true);
            this.currentLanguageItem = item;
            this.currentLanguageItem.Checked = true;
        }

        /// <summary>
        /// Install and Get APK are enabled only when the build succeeded. The project actions and
        /// Cancel are restored in every case.
        /// </summary>
        private void OnCompileFinished(WorkResult result)
        {
            this.installApkButton.Enabled = this.getCompiledApkButton.Enabled = result.IsCompletedSuccessfully();
            this.EnableProjectActions();
            this.cancelCompileMenuItem.Enabled = false;
        }

        /// <summary>
        /// Runs whatever the worker's result. It reloads the tree and info, enables compile and
        /// replace, enables install only if an output APK already exists, watches the new work
        /// files, and re-enables the Project menu.
        /// </summary>
        private void OnDecompileFinished(WorkResult result)
        {
            this.projectPane.ReloadTree();
            this.projectPane.ShowProjectInfo();
            this.compileButton.Enabled = true;
            WorkspacePanel.SearchPane.SetReplaceEnabled(true);
            this.installApkButton.Enabled = this.getCompiledApkButton.Enabled = File.Exists(AppEnvironment.CurrentProject.GetOutputApkPath());
            this.EnableProjectActions();
            this.WatchWorkFiles();
            this.projectMenu.Enabled = true;
        }

        /// <summary>
        /// Clicking a framework entry asks for confirmation before removing it. Once removed, it is
        /// left out of GetFrameworkFiles for later builds.
        /// </summary>
        private void FrameworkItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem xmi = sender as ToolStripMenuItem;
            FileInfo xfi = xmi.Tag as FileInfo;
            string msg = Localizer.GetString("sAskDeleteFramework") + xfi.FullName;
            if (MessageBoxHelper.ShowMessageWithButtonsAndIcon(this, msg, Localizer.GetString("sTipDeleteFramework"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.frameworksMenuItem.DropDownItems.Remove(xmi);
            }
        }

        /// <summary>
        /// Carries the directory and menu item of one cleanup request from the click handler to the
        /// dialog's work and completion callbacks.
        /// </summary>
        private sealed class DeleteProjectContext
        {
            public DirectoryInfo xdi;
            public ToolStripMenuItem xmi;
            public MainForm form;

            /// <summary>
            /// Runs as the dialog's work. state is an object array holding the dialog's label and
            /// progress bar. It deletes the work directory, then Worksrc\name, then Workjava\name
            /// (both relative), skipping any that do not exist. Progress updates are posted to the
            /// form's thread with BeginInvoke because this code does not run on it.
            /// </summary>
            internal void RecycleProject(object state)
            {
                RecycleProgressContext progress = new RecycleProgressContext();
                object[] controls = (object[]) state;
                progress.label = controls[0] as Label;
                progress.probar = controls[1] as ProgressBar;
                progress.mfile = new DocumentFile(this.xdi.FullName);
                if (progress.mfile.Exists())
                {
                    this.form.BeginInvoke(new ProgressCallback(progress.ShowRecyclingWork));
                    BrowserLauncher.Delete(progress.mfile);
                }
                progress.mfile = new DocumentFile(Path.Combine("Worksrc", this.xdi.Name));
                if (progress.mfile.Exists())
                {
                    this.form.BeginInvoke(new ProgressCallback(progress.ShowRecyclingSource));
                    BrowserLauncher.Delete(progress.mfile);
                }
                progress.mfile = new DocumentFile(Path.Combine("Workjava", this.xdi.Name));
                if (progress.mfile.Exists())
                {
                    this.form.BeginInvoke(new ProgressCallback(progress.ShowRecyclingJava));
                    BrowserLauncher.Delete(progress.mfile);
                }
                this.form.BeginInvoke(new ProgressCallback(progress.ShowDone));
            }

            /// <summary>
            /// The cleanup item is removed from the menu even when deletion failed. The error, if
            /// there is one, is then shown to the user.
            /// </summary>
            internal void OnRecycleFinished(Exception error)
            {
                this.form.projectsCleanupMenuItem.DropDownItems.Remove(this.xmi);
                if (error != null)
                {
                    MessageBoxHelper.ShowMessageWithButtonsAndIcon(this.form, Localizer.GetString("sTipFailedInfo") + error.Message, Localizer.GetString("sTipFailed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// UI steps posted during recycling. Each step sets the label and moves the bar to 30, 60,
        /// 90 and finally 100.
        /// </summary>
        private sealed class RecycleProgressContext
        {
            public Label label;
            public DocumentFile mfile;
            public ProgressBar probar;

            internal void ShowRecyclingWork()
            {
                this.label.Text = "Recycling " + this.mfile.GetName();
                this.probar.Value = 30;
            }

            internal void ShowRecyclingSource()
            {
                this.label.Text = "Recycling " + this.mfile.GetName();
                this.probar.Value = 60;
            }

            internal void ShowRecyclingJava()
            {
                this.label.Text = "Recycling " + this.mfile.GetName();
                this.probar.Value = 90;
            }

            internal void ShowDone()
            {
                this.label.Text = "OK!";
                this.probar.Value = 100;
            }
        }

        /// <summary>
        /// Binds one recent-APK menu item to its click. The path is read from the item's Text at
        /// click time.
        /// </summary>
        private sealed class RecentApkContext
        {
            public ToolStripMenuItem tmi;
            public MainForm form;

            internal void OnClick(object sender, EventArgs e)
            {
                this.form.projectMenu.Enabled = false;
                WorkspacePanel.EditorPane.editorTabs.CloseAll();
                this.form.OpenApk(this.tmi.Text);
            }
        }
    }
}
