using System;
using System.IO;
using System.Windows.Forms;
using App.Messaging;
using Localization;

namespace Workbench
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                args[0] = Path.GetFullPath(args[0]);
            }
            Directory.SetCurrentDirectory(Application.StartupPath);
            // mono ends the program on an exception that leaves an event handler; the framework's host reports it and goes on
            Application.ThreadException += (sender, e) => MessageBoxHelper.ShowMessage(Localizer.GetString("sTipErrorInfo") + e.Exception.Message);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm form = new MainForm();
            if (args.Length > 0)
            {
                form.SetPendingApkPath(args[0]);
            }
            Application.Run(form);
        }
    }
}
