/*
 * Tests for the project tree. The first test builds a decoded-APK style folder under a project's
 * Work path and loads it into a ProjectPane hosted on a shown form. It checks the top-level nodes,
 * then checks what the file info pane shows for a selected image and a selected file. It also
 * checks that adding a file only shows up after the selected folder is refreshed. The second test
 * drives CategoryTreeView directly, checking how FindNode matches whole path segments and what
 * happens when a folder does not exist.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ApkIde.Project;
using ApkInspection;
using Documents;
using PathUtils;
using Trees;
using Xunit;

public class ProjectPaneTests
{
    /// <summary>
    /// Creates a unique temp folder and writes each relative path into it, creating parent folders
    /// first, all with the same small XML body. Called with no arguments, it returns an empty
    /// folder.
    /// </summary>
    private static string MakeFolder(params string[] files)
    {
        string folder = Path.Combine(Path.GetTempPath(), "apkide-tree-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        foreach (string file in files)
        {
            string path = Path.Combine(folder, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "<resources/>");
        }
        return folder;
    }

    [Fact]
    public void ProjectPaneShowsTheWorkFolderAndTheSelectedFile()
    {
        string folder = MakeFolder();
        // The project is created after switching into the temp folder. Every file below is placed
        // through project.Work, so the test does not depend on how that folder is derived.
        Directory.SetCurrentDirectory(folder);
        ApkProject project = new ApkProject(new ApkInfo(Path.Combine(folder, "hello.apk")));
        // Each file holds the single byte "x", which is why the dist apk later reports a size of
        // one byte.
        foreach (string file in new[] { "AndroidManifest.xml", "apktool.yml", Path.Combine("res", "values", "strings.xml"), Path.Combine("smali", "com", "example", "MainActivity.smali"), Path.Combine("dist", "hello.apk") })
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(project.Work, file)));
            File.WriteAllText(Path.Combine(project.Work, file), "x");
        }
        Directory.CreateDirectory(Path.Combine(project.Work, "res", "drawable"));
        // A real 3×2 PNG gives the info pane true dimensions, which it shows as "icon.png 3×2".
        using (Bitmap bitmap = new Bitmap(3, 2))
        {
            bitmap.Save(Path.Combine(project.Work, "res", "drawable", "icon.png"));
        }

        Form form = new Form();
        ProjectPane pane = new ProjectPane { Dock = DockStyle.Fill };
        form.Controls.Add(pane);
        form.Show();
        pane.LoadProject(project);
        CategoryTreeView tree = EditorTests.Find<CategoryTreeView>(pane);

        // There is one root, titled with the apk name without its extension. Only the direct
        // children are compared: files and folders are mixed in one alphabetical order, and nested
        // folders such as res/drawable do not appear here.
        TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
        Assert.Equal("hello", root.Text);
        Assert.Equal(new[] { "AndroidManifest.xml", "apktool.yml", "dist", "res", "smali" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

        // Selection goes through FindNode with a full path. DoEvents lets the selection handlers
        // run before the info pane is read.
        pane.SetSelectedNode(tree.FindNode(new WindowsPath(Path.Combine(project.Work, "res", "drawable", "icon.png"))));
        Application.DoEvents();
        Assert.Equal("icon.png", pane.GetSelectedNode().Text);
        // The info pane's labels sit one level down inside its child controls, hence the
        // SelectMany over each child's Controls.
        Assert.Contains(EditorTests.Find<FileInfoViews.FileInfoPane>(pane).Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()), c => c.Text == "icon.png 3×2");
        pane.SetSelectedNode(tree.FindNode(new WindowsPath(Path.Combine(project.Work, "dist", "hello.apk"))));
        // The size label has no space between number and unit, so a one-byte file reads "1bytes".
        Assert.Contains(EditorTests.Find<FileInfoViews.FileInfoPane>(pane).Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()), c => c.Text == "1bytes");

        // colors.xml is written after the tree was built. It only appears because
        // RefreshSelectedNode reloads the folder, and the children come back sorted.
        File.WriteAllText(Path.Combine(project.Work, "res", "values", "colors.xml"), "x");
        pane.SetSelectedNode(tree.FindNode(new WindowsPath(Path.Combine(project.Work, "res", "values"))));
        pane.RefreshSelectedNode();
        Assert.Equal(new[] { "colors.xml", "strings.xml" }, pane.GetSelectedNode().Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        form.Close();
    }

    [Fact]
    public void FindNodeWalksWholeSegmentsAndMissesWhatIsNotThere()
    {
        // values and values-zh are siblings where one name is a prefix of the other, so a match on
        // a partial segment would pick the wrong folder.
        string folder = MakeFolder(Path.Combine("res", "values", "strings.xml"), Path.Combine("res", "values-zh", "strings.xml"));
        CategoryTreeView tree = new CategoryTreeView { Sorted = true };
        tree.LoadDirectory(folder, 0);

        // A path mixing forward slashes with the platform separator still resolves to the file
        // node.
        FileNode node = tree.FindNode(new WindowsPath(folder + "/res/values-zh/strings.xml"));
        Assert.Equal(Path.Combine(folder, "res", "values-zh", "strings.xml"), node.GetDocument().GetFullPath());
        Assert.Equal("values", tree.FindNode(new WindowsPath(Path.Combine(folder, "res", "values"))).Text);
        // A file that was never created gives null rather than its parent folder.
        Assert.Null(tree.FindNode(new WindowsPath(Path.Combine(folder, "res", "values", "colors.xml"))));
        // The first segment only shares a prefix with the loaded root, so no node is found.
        Assert.Null(tree.FindNode(new WindowsPath(folder + "-other/res")));
        // The same tail under a different root also misses, so matching starts from the root path
        // and not from the end.
        Assert.Null(tree.FindNode(new WindowsPath(Path.Combine(Path.GetTempPath(), "res", "values"))));

        // Loading a folder that does not exist still yields one root node, just with no children,
        // and no exception is thrown.
        tree.LoadDirectory(folder + "-not-decoded-yet", 0);
        Assert.Empty(tree.Nodes.Cast<TreeNode>().Single().Nodes);
    }
}
