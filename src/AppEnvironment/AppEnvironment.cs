/*
 * Holds process-wide state in static fields: the loaded AppSettings, one FileChangeMonitor, the
 * current ShellRunner, an ignore-errors flag and the open project. Initialize must run before any
 * getter, because the accessors read fields that it creates. Shutdown stops the monitor and saves
 * the settings. ApplyPendingChanges empties the monitor's ChangedPaths list and reloads any open
 * editor that shows a listed file.
 */
using System.IO;
using System.Threading;
using ApkIde.Project;
using Editors;
using Documents;
using FileWatching;
using SystemUtilities;
using Workspace;

namespace AppEnvironment
{
    static class AppEnvironment
    {
        private static AppSettings settings;
        private static FileChangeMonitor fileMonitor;
        private static ShellRunner currentWorker;
        private static bool ignoreErrors;

        public static ApkProject CurrentProject { get; set; }

        public static void Initialize()
        {
            settings = new AppSettings();
            settings.LoadSettings();
            fileMonitor = new FileChangeMonitor();
        }

        public static void Shutdown()
        {
            fileMonitor.StopAll();
            settings.SaveSettings();
        }

        public static AppSettings GetSettings()
        {
            return settings;
        }

        public static FileChangeMonitor GetFileMonitor()
        {
            return fileMonitor;
        }

        public static void ApplyPendingChanges()
        {
            // Locks the same monitor object that ReplaceTask locks while adding paths, so the list
            // cannot change during the loop or between the loop and Clear.
            Monitor.Enter(fileMonitor);
            try
            {
                foreach (string path in fileMonitor.ChangedPaths)
                {
                    // A path with no open editor is simply dropped when the list is cleared.
                    DocumentEditor editor = WorkspacePanel.EditorPane.editorTabs.FindDocument(new DocumentFile(path));
                    if (editor != null)
                    {
                        editor.Reload();
                    }
                }
                fileMonitor.ChangedPaths.Clear();
            }
            finally
            {
                Monitor.Exit(fileMonitor);
            }
        }

        public static ShellRunner GetCurrentWorker()
        {
            return currentWorker;
        }

        public static void SetCurrentWorker(ShellRunner worker)
        {
            currentWorker = worker;
        }

        public static bool IsIgnoreErrors()
        {
            return ignoreErrors;
        }

        public static void SetIgnoreCompileErrors(bool ignore)
        {
            ignoreErrors = ignore;
        }

        public static string GetJdkPath()
        {
            return settings.GetJavaSdk();
        }

        public static string GetSdkPath()
        {
            return settings.GetAndroidSdk();
        }

        public static string GetNoIconPath()
        {
            // The relative path is resolved against the process's current working directory.
            return Path.GetFullPath(Path.Combine("Appres", "NoIcon.png"));
        }
    }
}
