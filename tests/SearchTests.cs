/*
 * End-to-end tests of search and replace over a small decoded project with a manifest, one smali
 * file and one strings.xml. MakePane sets up the shared static environment the SearchPane reads:
 * the current directory, the current project, a WinForms synchronization context, the main tabs,
 * the progress bar and the results pane. Searches and replaces finish asynchronously and report
 * through completion callbacks, so WaitFor pumps messages until a flag flips. The theory bypasses
 * the UI and drives FileSearcher option by option.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ApkIde.Project;
using ApkInspection;
using BackgroundTasks;
using FileSearch;
using Localization;
using SearchPanes;
using SearchResultsUi;
using TreeBrowser;
using Workspace;
using Xunit;
using Env = AppEnvironment.AppEnvironment;

public class SearchTests
{
    /// <summary>
    /// Case-insensitive "hello" hits this text three times: the class path, "Hello World" and
    /// "helloWorld".
    /// </summary>
    private const string Smali = ".class public Lcom/example/hello/MainActivity;\n.method public onCreate()V\n    const-string v0, \"Hello World\"\n    const-string v1, \"helloWorld\"\n.end method\n";
    private const string Strings = "<resources>\n    <string name=\"app_name\">Hello</string>\n</resources>\n";

    private static string MakeProject()
    {
        string root = Path.Combine(Path.GetTempPath(), "apkide-search-" + Guid.NewGuid().ToString("N"));
        // The layout is root/Work/hello, so two GetDirectoryName calls in MakePane step back to
        // root, where hello.apk is expected.
        string work = Path.Combine(root, "Work", "hello");
        Directory.CreateDirectory(Path.Combine(work, "smali", "com", "example", "hello"));
        Directory.CreateDirectory(Path.Combine(work, "res", "values"));
        File.WriteAllText(Path.Combine(work, "AndroidManifest.xml"), "<manifest package=\"com.example.hello\"/>\n");
        File.WriteAllText(Path.Combine(work, "smali", "com", "example", "hello", "MainActivity.smali"), Smali);
        File.WriteAllText(Path.Combine(work, "res", "values", "strings.xml"), Strings);
        return work;
    }

    private static SearchPane MakePane(string work)
    {
        Directory.SetCurrentDirectory(Path.GetDirectoryName(Path.GetDirectoryName(work)));
        Env.Initialize();
        Env.CurrentProject = new ApkProject(new ApkInfo(Path.Combine(Directory.GetCurrentDirectory(), "hello.apk")));
        // Anything posted through this context runs only when messages are pumped, which WaitFor
        // does with DoEvents.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        TabControl mainTabs = new TabControl();
        mainTabs.TabPages.Add("Output");
        mainTabs.TabPages.Add("Search Results");
        // The Search Results tab is added second, so index 1 is the tab the search is expected to
        // switch to.
        WorkspacePanel.SetMainTabs(mainTabs);
        WorkspacePanel.SetProgressBar(new ToolStripProgressBar());
        WorkspacePanel.SearchResultPane = new SearchResultPane();
        return new SearchPane();
    }

    /// <summary>
    /// Polls up to 500 times at 10 ms, about five seconds, pumping messages each time. The final
    /// assert fails the test if the flag never became true.
    /// </summary>
    private static void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    [Fact]
    public void SearchAllShowsTheMatchedFilesAndRangesInANewResultsTab()
    {
        string work = MakeProject();
        SearchPane pane = MakePane(work);
        // Later steps use the project's own Work path rather than the one built here.
        work = Env.CurrentProject.Work;
        bool completed = false;
        pane.SetSearchCompleted(o => completed = true);

        pane.StartSearch("hello", work, true, false, false, false, null);
        WaitFor(() => completed);

        ExplorerTabs results = WorkspacePanel.SearchResultPane.Results;
        Assert.Equal(1, results.TabCount);
        // The tab title is the keyword followed by a trailing space.
        Assert.Equal("hello ", results.TabPages[0].Text);
        Assert.Equal(1, WorkspacePanel.GetMainTabs().SelectedIndex);
        NodeTreeView tree = (NodeTreeView)results.TabPages[0].Controls[0];
        // Three file nodes mean the manifest, strings.xml and the smali file all matched. The
        // smali file is the third node.
        Assert.Equal(3, tree.Nodes.Count);
        DirectoryNodeBase smali = (DirectoryNodeBase)tree.Nodes[2];
        Assert.EndsWith("MainActivity.smali", smali.GetFile().GetFullName());
        Assert.Equal(3, smali.Nodes.Count);
        SearchModel.TextRange second = ((ShellFileNode)smali.Nodes[1]).Item;
        // The second range covers "Hello" from "Hello World", which shows the search matched
        // regardless of case.
        Assert.Equal("Hello", Smali.Substring(second.GetStart(), second.GetLength()));
    }

    [Fact]
    public void ReplaceAllWithARegexGroupRewritesTheMatchedFilesOnly()
    {
        string work = MakeProject();
        SearchPane pane = MakePane(work);
        work = Env.CurrentProject.Work;
        bool completed = false;
        pane.SetReplaceCompleted(o => completed = true);

        // Only "Hello World" fits the pattern, because "helloWorld" has no space after Hello.
        // Group 1 keeps the register (v0), and group 2 keeps "World".
        pane.StartReplace("const-string (v\\d), \"Hello (\\w+)\"", "const-string $1, \"Bye $2\"", work, true, true, false, true, new List<string> { ".smali" });
        WaitFor(() => completed);

        string smali = Path.Combine(work, "smali", "com", "example", "hello", "MainActivity.smali");
        Assert.Equal(Smali.Replace("\"Hello World\"", "\"Bye World\""), File.ReadAllText(smali));
        // strings.xml must stay byte-for-byte unchanged, since the replace is limited to .smali
        // files.
        Assert.Equal(Strings, File.ReadAllText(Path.Combine(work, "res", "values", "strings.xml")));
        Assert.Contains(smali, Env.GetFileMonitor().ChangedPaths);

        // A TextBox captures log output for the next replace and is cleared afterwards so later
        // tests do not write into it.
        Logger.OutputBox = new TextBox();
        completed = false;
        // "(Bye" is an unbalanced group, so this replace must complete without reporting success.
        pane.StartReplace("(Bye", "Hello", work, true, true, false, true, null);
        WaitFor(() => completed);
        Assert.DoesNotContain(Localizer.GetString("sTipSuccessfully"), Logger.OutputBox.Text);
        Logger.OutputBox = null;
    }

    [Theory]
    [InlineData("hello", true, false, false, true, null, 2, 3)]
    [InlineData("hello", false, true, false, true, null, 3, 4)]
    [InlineData("v[01],", false, false, true, true, null, 1, 2)]
    [InlineData("v[01],", false, false, false, true, null, 0, 0)]
    [InlineData("(abc", false, false, true, true, null, 0, 0)]
    [InlineData("hello", false, false, false, false, null, 1, 1)]
    [InlineData("hello", false, false, false, true, ".xml", 2, 2)]
    public void EachOptionNarrowsTheResultAsItsNameSays(string keyword, bool matchCase, bool wholeWord, bool useRegex, bool includeSubFolders, string exts, int files, int matches)
    {
        string work = MakeProject();
        FileSearcher searcher = new FileSearcher();
        searcher.SetKeyword(keyword);
        searcher.SetDirectory(work);
        searcher.SetFilter(work);
        searcher.SetMatchCase(matchCase);
        searcher.SetWholeWord(wholeWord);
        searcher.SetUseRegex(useRegex);
        searcher.SetIncludeSubFolders(includeSubFolders);
        // A '|' separated list becomes the extension filter, and null leaves every extension in.
        searcher.SetFileExtensions(exts == null ? null : new List<string>(exts.Split('|')));

        searcher.Search(null, false);

        Assert.Equal(files, searcher.GetResult().CountExcludeRules());
        int count = 0;
        // The total adds up the ranges of every included file.
        searcher.GetResult().GetIncludeRules().ForEach(rule => count += rule.GetRanges().Count);
        Assert.Equal(matches, count);
    }
}
