using System;
using System.IO;
using System.Windows.Forms;

namespace Workbench
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Directory.SetCurrentDirectory(Application.StartupPath);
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
