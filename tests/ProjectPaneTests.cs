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
        Directory.SetCurrentDirectory(folder);
        ApkProject project = new ApkProject(new ApkInfo(Path.Combine(folder, "hello.apk")));
        foreach (string file in new[] { "AndroidManifest.xml", "apktool.yml", Path.Combine("res", "values", "strings.xml"), Path.Combine("smali", "com", "example", "MainActivity.smali") })
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(project.Work, file)));
            File.WriteAllText(Path.Combine(project.Work, file), "x");
        }
        Directory.CreateDirectory(Path.Combine(project.Work, "res", "drawable"));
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

        TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
        Assert.Equal("hello", root.Text);
        Assert.Equal(new[] { "AndroidManifest.xml", "apktool.yml", "res", "smali" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

        pane.SetSelectedNode(tree.FindNode(new WindowsPath(Path.Combine(project.Work, "res", "drawable", "icon.png"))));
        Application.DoEvents();
        Assert.Equal("icon.png", pane.GetSelectedNode().Text);
        Assert.Contains(EditorTests.Find<FileInfoViews.FileInfoPane>(pane).Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()), c => c.Text == "icon.png 3×2");

        File.WriteAllText(Path.Combine(project.Work, "res", "values", "colors.xml"), "x");
        pane.SetSelectedNode(tree.FindNode(new WindowsPath(Path.Combine(project.Work, "res", "values"))));
        pane.RefreshSelectedNode();
        Assert.Equal(new[] { "colors.xml", "strings.xml" }, pane.GetSelectedNode().Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        form.Close();
    }

    [Fact]
    public void FindNodeWalksWholeSegmentsAndMissesWhatIsNotThere()
    {
        string folder = MakeFolder(Path.Combine("res", "values", "strings.xml"), Path.Combine("res", "values-zh", "strings.xml"));
        CategoryTreeView tree = new CategoryTreeView { Sorted = true };
        tree.LoadDirectory(folder, 0);

        FileNode node = tree.FindNode(new WindowsPath(folder + "/res/values-zh/strings.xml"));
        Assert.Equal(Path.Combine(folder, "res", "values-zh", "strings.xml"), node.GetDocument().GetFullPath());
        Assert.Equal("values", tree.FindNode(new WindowsPath(Path.Combine(folder, "res", "values"))).Text);
        Assert.Null(tree.FindNode(new WindowsPath(Path.Combine(folder, "res", "values", "colors.xml"))));
        Assert.Null(tree.FindNode(new WindowsPath(folder + "-other/res")));
        Assert.Null(tree.FindNode(new WindowsPath(Path.Combine(Path.GetTempPath(), "res", "values"))));

        tree.LoadDirectory(folder + "-not-decoded-yet", 0);
        Assert.Empty(tree.Nodes.Cast<TreeNode>().Single().Nodes);
    }

    [Fact]
    public void FileKindFollowsTheExtensionAndPicksTheIcon()
    {
        string folder = MakeFolder("ICON.PNG", "a.smali", "b.wav", "apktool.yml", Path.Combine("res", "x.xml"));
        Assert.Equal(FileKind.png, new DocumentFile(Path.Combine(folder, "ICON.PNG")).GetFileKind());
        Assert.Equal(FileKind.LANG_SMALI, new DocumentFile(Path.Combine(folder, "a.smali")).GetFileKind());
        Assert.Equal(FileKind.wav, new DocumentFile(Path.Combine(folder, "b.wav")).GetFileKind());
        Assert.Equal(FileKind.LANG_NULL, new DocumentFile(Path.Combine(folder, "apktool.yml")).GetFileKind());
        Assert.Equal(FileKind.None, new DocumentFile(Path.Combine(folder, "res")).GetFileKind());
        Assert.Equal(EntryCategory.None, new DocumentFile(Path.Combine(folder, "gone.xml")).GetCategory());
        Assert.Equal(".wav", FileFilterHelper.GetExtension(FileKind.wav));
        Assert.True(FileFilterHelper.IsExternalFileType(".PNG"));
        Assert.False(FileFilterHelper.IsExternalFileType(".smali"));

        FileNode.SetIconIndexes(new System.Collections.Generic.Dictionary<FileKind, int> { { FileKind.LANG_SMALI, 0 } }, 2);
        Assert.Equal(0, new FileNode(new DocumentFile(Path.Combine(folder, "a.smali"))).ImageIndex);
        Assert.Equal(2, new FileNode(new DocumentFile(Path.Combine(folder, "b.wav"))).ImageIndex);
        Assert.Equal(1, new FileNode(new DocumentFile(Path.Combine(folder, "res"))).ImageIndex);
    }

    [Fact]
    public void RenameRejectsNamesWindowsRefuses()
    {
        foreach (string name in new[] { "a*b.png", "a?.xml", "a:b", "a<b", "a>b", "a|b", "a\"b", "a\\b", "a/b", "a\tb" })
        {
            Assert.NotEqual(-1, name.IndexOfAny(RenameDialog.InvalidFileNameChars));
        }
        Assert.Equal(-1, "icon_2 (copy).9.png".IndexOfAny(RenameDialog.InvalidFileNameChars));
    }
}
