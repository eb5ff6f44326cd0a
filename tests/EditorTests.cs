using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ApkIde.Project;
using Documents;
using Editors;
using Workspace;
using Xunit;

public class EditorTests
{
    internal static T Find<T>(Control parent) where T : Control
    {
        foreach (Control control in parent.Controls)
        {
            // Depth-first: a control matching T wins over its children, the first match in
            // Controls order is returned, and null means there is none.
            T found = control as T ?? Find<T>(control);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static string TextOf(DocumentEditor editor)
    {
        editor.SelectAll();
        return editor.GetSelectedText();
    }

    [Fact]
    public void EditorOpensEditsAndSavesInTheDocumentsEncoding()
    {
        string path = Path.Combine(Path.GetTempPath(), "apkide-edit-" + Guid.NewGuid().ToString("N"), "strings.xml");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        string original = "<resources>\n<string name=\"a\">Hello</string>\n</resources>\n";
        File.WriteAllBytes(path, Encoding.UTF8.GetBytes(original));
        // One ProjectPane is shared across tests and is made only if none exists yet.
        if (WorkspacePanel.ProjectPane == null)
        {
            WorkspacePanel.ProjectPane = new ProjectPane();
        }
        Form form = new Form();
        EditorPane pane = new EditorPane { Dock = DockStyle.Fill };
        form.Controls.Add(pane);
        form.Show();
        EditorTabControl tabs = Find<EditorTabControl>(pane);
        int savedRaised = 0;
        tabs.AddListener_TabSaved(e => savedRaised++);

        tabs.OpenDocument(new DocumentFile(path), null);
        Assert.False(tabs.SelectIfOpen(new DocumentFile(path + ".other")));
        // Opening the same path again selects its tab instead of adding one, so TabCount stays 1.
        tabs.OpenDocument(new DocumentFile(path), null);
        Assert.Equal(1, tabs.TabCount);
        DocumentEditor editor = tabs.FindDocument(new DocumentFile(path));
        Assert.Same(editor, tabs.GetSelectCtrl());
        Assert.True(editor.Saved);
        Assert.Equal(original, TextOf(editor));

        editor.SelectText(original.IndexOf("Hello"), 5);
        editor.SetSelectedText("中文");
        string edited = original.Replace("Hello", "中文");
        Assert.False(editor.Saved);
        // The TabSaved listener has already fired before Save, so it reports the change to unsaved
        // as well.
        Assert.True(savedRaised > 0);
        editor.Save();
        Assert.True(editor.Saved);
        // The file had no BOM and is saved back in UTF-8 without one.
        Assert.Equal(Encoding.UTF8.GetBytes(edited), File.ReadAllBytes(path));

        editor.Undo();
        Assert.Equal(original, TextOf(editor));
        editor.Redo();
        Assert.Equal(edited, TextOf(editor));

        Clipboard.SetText("<x/>");
        editor.SelectText(0, 0);
        // Paste at an empty selection at 0 inserts at the start, and one Undo removes the whole
        // paste.
        editor.Paste();
        Assert.Equal("<x/>" + edited, TextOf(editor));
        editor.Undo();
        Assert.Equal(edited, TextOf(editor));

        editor.MFile.SetEncoding(Encoding.Unicode);
        editor.Save();
        byte[] utf16 = File.ReadAllBytes(path);
        // Encoding.Unicode is UTF-16 little-endian, written after its two-byte preamble.
        Assert.Equal(Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes(edited)).ToArray(), utf16);

        tabs.CloseAll();
        Assert.Null(tabs.GetSelectCtrl());
        // These edit-menu items are clicked with no editor open; the test goes on only if none of
        // them throws.
        foreach (string item in new[] { "miSelectAll", "miConvertToAscII", "miSendToSearchBox" })
        {
            pane.editMenu.DropDownItems[item].PerformClick();
        }
        tabs.OpenDocument(new DocumentFile(path), null);
        editor = tabs.GetSelectCtrl();
        Assert.Equal("utf-16", editor.MFile.GetEncoding().WebName);
        Assert.Equal(edited, TextOf(editor));
        editor.Save();
        Assert.Equal(utf16, File.ReadAllBytes(path));
        form.Close();
    }

    [Fact]
    public void ConvertToAsciiEscapesOnlyNonAsciiCharacters()
    {
        Assert.Equal("\\u4e2d\\u6587", TextConverter.UnicodeToAscii("中文"));
        Assert.Equal("a\\b \\u00e9\r\n\\ud83d\\ude00", TextConverter.UnicodeToAscii("a\\b é\r\n😀"));
    }

    [Fact]
    public void ConvertToUnicodeDecodesOnlyWholeEscapes()
    {
        Assert.Equal("中文", TextConverter.AsciiToUnicode("\\u4E2D\\u6587"));
        Assert.Equal("😀 x", TextConverter.AsciiToUnicode("\\ud83d\\ude00 x"));
        // Escapes with a non-hex digit, fewer than four digits or an x are left as written.
        Assert.Equal("\\u12G4 \\u12 \\x4e2d", TextConverter.AsciiToUnicode("\\u12G4 \\u12 \\x4e2d"));
        string mixed = "const-string v0, \"中文 \\n é\"";
        Assert.Equal(mixed, TextConverter.AsciiToUnicode(TextConverter.UnicodeToAscii(mixed)));
    }
}
