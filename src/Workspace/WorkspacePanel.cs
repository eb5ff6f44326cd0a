/*
 * Base control that also keeps static references to the shared panes, the main tabs and the
 * progress bar, so any panel can reach them. Each one must be set before it is read.
 */
using System.Windows.Forms;

namespace Workspace
{
    public class WorkspacePanel : UserControl
    {
        private static TabControl mainTabs;
        private static ToolStripProgressBar progressBar;

        public static ApkIde.Project.ProjectPane ProjectPane { get; set; }

        public static TabControl GetMainTabs()
        {
            return mainTabs;
        }

        public static void SetMainTabs(TabControl tabs)
        {
            mainTabs = tabs;
        }

        public static SearchPanes.SearchPane SearchPane { get; set; }
        public static Editors.EditorPane EditorPane { get; set; }
        public static SearchResultsUi.SearchResultPane SearchResultPane { get; set; }

        public static ToolStripProgressBar GetProgressBar()
        {
            return progressBar;
        }

        public static void SetProgressBar(ToolStripProgressBar bar)
        {
            progressBar = bar;
        }

        public WorkspacePanel()
        {
        }

        public static void ToggleExpandState()
        {
            // Each of the three must sit directly in a CollapsiblePanel; otherwise the as cast
            // yields null and the property access below throws.
            Panels.CollapsiblePanel pvtPaneToggled = ProjectPane.Parent as Panels.CollapsiblePanel;
            Panels.CollapsiblePanel pvsPaneToggled = SearchPane.Parent as Panels.CollapsiblePanel;
            Panels.CollapsiblePanel peurPaneToggled = GetMainTabs().Parent as Panels.CollapsiblePanel;

            // If any panel is expanded, all three collapse; only when all are collapsed do all
            // three expand. For example, expanded, collapsed, collapsed gives toToggle true, so
            // all three end up collapsed.
            bool toToggle = (pvtPaneToggled.Expand || pvsPaneToggled.Expand || peurPaneToggled.Expand);
            pvtPaneToggled.Expand = pvsPaneToggled.Expand = peurPaneToggled.Expand = !toToggle;
        }
    }
}
