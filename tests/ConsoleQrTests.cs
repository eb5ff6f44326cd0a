/*
 * Checks that the command pane's terminal runs a shell command and exits, that the QR builder
 * decodes back what it encodes, and that device addresses must be IPv4.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Commands;
using ConsoleControl;
using NetUtilities;
using QrCodeBuilder;
using ThoughtWorks.QRCode.Codec;
using Xunit;
using Env = AppEnvironment.AppEnvironment;

public class ConsoleQrTests
{
    [Fact]
    public void CommandPaneConsoleRunsACommandThroughCmd()
    {
        // As in the APK tests, the tool folder goes first in PATH and a fresh folder becomes the
        // current directory before Env.Initialize.
        string stubsBin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "bin"));
        Environment.SetEnvironmentVariable("PATH", stubsBin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        string folder = Path.Combine(Path.GetTempPath(), "apkide-console-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
        Env.Initialize();
        Env.GetSettings().SetJavaSdk("/usr/lib/jvm/default-java");

        Form form = new Form();
        CommandPane pane = new CommandPane { Dock = DockStyle.Fill };
        form.Controls.Add(pane);
        form.Show();
        TerminalControl console = pane.Controls.OfType<TerminalControl>().Single();
        RichTextBox text = console.Controls.OfType<RichTextBox>().Single();
        // The pane's shell process is already running once the form is shown.
        Assert.True(console.IsProcessRunning);

        // $((6 * 7)) is shell arithmetic, so a line starting "42" shows the command ran in a
        // shell; the loop waits up to 500 × 10 ms for it.
        console.Execute("echo $((6 * 7))", Color.White, true);
        for (int i = 0; i < 500 && !text.Text.Contains("\n42"); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        // The console has set path to the bin folder of the Java SDK setting.
        Assert.Contains("set path=/usr/lib/jvm/default-java/bin", text.Text);
        Assert.Contains("echo $((6 * 7))\n42", text.Text);

        console.Execute("exit", Color.White, false);
        for (int i = 0; i < 500 && console.IsProcessRunning; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.False(console.IsProcessRunning);
        form.Close();
    }

    [Fact]
    public void QrCodeBuilderEncodesTextItDecodesBack()
    {
        string message = "http://example.com/app.apk?v=1.2 应用";
        // The message mixes a URL with Chinese characters, so the round trip also covers the
        // character set.
        Image image = QrCodeBuilderForm.EncodeQrCode(message, 6, 0, QRCodeEncoder.ERROR_CORRECTION.L);
        Assert.Equal(message, QrCodeBuilderForm.DecodeQrCode(image));
    }

    [Theory]
    [InlineData("127.0.0.1", true)]
    [InlineData("999.1.1.1", false)]
    public void DeviceAddressMustBeIpv4(string address, bool valid)
    {
        Assert.Equal(valid, IpAddressValidator.IsValid(address));
    }
}
