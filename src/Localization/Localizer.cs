/*
 * Looks up translated strings by key in a map read from a language file, and applies them to
 * Windows Forms controls by their Name. Both public methods go through GetStrings, which keeps one
 * cached map in static fields and rereads it only when a different path is asked for, so
 * alternating between two paths reloads the file each time. GetString takes its path from the app
 * settings and returns the key itself on a miss. ApplyLanguage builds its path under the Langs
 * folder beside the executable.
 */
namespace Localization
{
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using ControlCollection;
    using LanguageFiles;

    public class Localizer
    {
        private static string stringsFile;
        private static Dictionary<string, string> strings = new Dictionary<string, string>();

        public static string GetString(string key)
        {
            string text;
            if (GetStrings(AppEnvironment.AppEnvironment.GetSettings().GetLanguageFilePath()).TryGetValue(key, out text))
            {
                return text;
            }
            return key;
        }

        public static void ApplyLanguage(Control control, string languageFile, bool childrenOnly)
        {
            Dictionary<string, string> dictionary = GetStrings(Path.Combine(Application.StartupPath, "Langs", languageFile));
            List<Control> controls = new List<Control>();
            List<ToolStripItem> tsitems = new List<ToolStripItem>();
            if (childrenOnly)
            {
                ControlCollector.CollectChildControls(control, ref controls, ref tsitems);
            }
            else
            {
                ControlCollector.CollectControlTree(control, ref controls, ref tsitems);
            }
            string text;
            foreach (Control item in controls)
            {
                if (!string.IsNullOrEmpty(item.Name) && dictionary.TryGetValue(item.Name, out text))
                {
                    item.Text = text;
                }
            }
            foreach (ToolStripItem item in tsitems)
            {
                if (string.IsNullOrEmpty(item.Name))
                {
                    continue;
                }
                if (dictionary.TryGetValue(item.Name, out text))
                {
                    item.Text = text;
                }
                // A second key with the suffix .Tooltip fills ToolTipText apart from Text, so
                // "mnuOpen" and "mnuOpen.Tooltip" set the two separately.
                if (dictionary.TryGetValue(item.Name + ".Tooltip", out text))
                {
                    item.ToolTipText = text;
                }
            }
        }

        private static Dictionary<string, string> GetStrings(string file)
        {
            if (file != stringsFile)
            {
                // A missing file gives an empty map, so every lookup misses and GetString hands
                // back its key unchanged.
                strings = File.Exists(file) ? LanguageFileStore.Load(file) : new Dictionary<string, string>();
                stringsFile = file;
            }
            return strings;
        }
    }
}
