using System;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;

using BackgroundTasks;
using Localization;
using Documents;
using SystemUtilities;

namespace ApkDecompiling
{
    /// <summary>
    /// Takes every path at construction; the fields are only read afterwards, by the background
    /// stage and the completion handler.
    /// </summary>
    class ApkDecompileWorker : ProgressWorkerBase
    {
        private string ApkFileName;
        private string OutputDirectory;
        private string ClassDirectory;
        private string JavaDirectory;
        private List<string> FrameworkList;

        public ApkDecompileWorker(System.Windows.Forms.ToolStripProgressBar pb,Action<WorkResult> dEndWork, string apkFileName, string outputDir,string classDir,List<string> frameworkList, string javaDir)
            : base(pb, dEndWork)
        {
            this.ApkFileName = apkFileName;
            this.OutputDirectory = outputDir;
            this.ClassDirectory = classDir;
            this.FrameworkList = frameworkList ;
            this.JavaDirectory = javaDir;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            try
            {
                string msg;
                
                // Cleanup runs only when the output directory exists, so the class and Java
                // directories are cleared only alongside it, never on their own.
                if (Directory.Exists(OutputDirectory))
                {
                    msg = Localizer.GetString("sTipProjectsCleanup");
                    worker.ReportProgress(10, new ProgressReport(msg, Logger.MessageKind.Wait));
                    
                    BrowserLauncher.Delete(new DocumentFile(OutputDirectory));

                    if (AppEnvironment.AppEnvironment.CurrentProject.IsClassEnabled())
                    {
                        BrowserLauncher.Delete(new DocumentFile(ClassDirectory));
                    }

                    if (AppEnvironment.AppEnvironment.CurrentProject.IsJavaEnabled())
                    {
                        // Clears the project's Workjava path, which may differ from the
                        // JavaDirectory passed to this worker.
                        BrowserLauncher.Delete(new DocumentFile(AppEnvironment.AppEnvironment.CurrentProject.Workjava));
                    }

                    msg = Localizer.GetString("sTipProjectsCleanupSuccess");
                    worker.ReportProgress(20, new ProgressReport(msg, Logger.MessageKind.Pause));
                }

                msg = Localizer.GetString("sTipApkDecompiling");
                worker.ReportProgress(20, new ProgressReport(msg, Logger.MessageKind.Wait));

                // Recreated here because the cleanup above may have just removed it, so decoding
                // always starts with an existing directory.
                if (!Directory.Exists(OutputDirectory))
                {
                    Directory.CreateDirectory(OutputDirectory);
                }

                string message;
                bool unp = ApkTool.DecodeApk(ApkFileName, OutputDirectory, FrameworkList,  out message);
                // On failure the localized failure text is followed by the tool's own message.
                msg = unp ? Localizer.GetString("sTipSuccessfully") : Localizer.GetString("sTipFailedInfo") + message;
                
                worker.ReportProgress(80, new ProgressReport(msg, Logger.MessageKind.Pause));

                // Stored as success for both decode outcomes; only the outer catch stores false.
                Result = new WorkResult(null, true);
                if (unp)
                {
                    try
                    { 
                        //dex2jar
                        const int processPos = 10;
                        bool decompileJava = !string.IsNullOrEmpty(JavaDirectory);
                        worker.ReportProgress(80, new ProgressReport(Localizer.GetString("sTipDex2jaring"), Logger.MessageKind.Wait));
                        bool ejSucceed = ApkTool.ExtractAndConvertDex(ApkFileName, ClassDirectory, out message);
                        msg = ejSucceed ? Localizer.GetString("sTipSuccessfully") : message;
                        // With processPos at 10, the bar stops at 80 + 10 = 90 when a Java stage
                        // follows, and jumps straight to 100 otherwise.
                        worker.ReportProgress(decompileJava ? 80 + processPos : 100, new ProgressReport(msg, Logger.MessageKind.Pause));

                        //class2java
                        if (!string.IsNullOrEmpty(JavaDirectory))
                        {
                            worker.ReportProgress(80 + processPos, new ProgressReport(Localizer.GetString("sTipClass2javaing"), Logger.MessageKind.Wait));
                            ApkTool.DecompileClasses(ClassDirectory, JavaDirectory);
                            
                            // Success is judged only by the directory existing afterwards; if it
                            // is missing, no further message is reported and the bar stays at 90.
                            if (Directory.Exists(JavaDirectory))
                            {
                                worker.ReportProgress(100, new ProgressReport(Localizer.GetString("sTipSuccessfully"), Logger.MessageKind.Pause));
                            }
                         }
                    }
                    catch (Exception ex)
                    { 
                        // Reports the error and zeroes the bar but leaves Result as stored above.
                        worker.ReportProgress(0, new ProgressReport(Localizer.GetString("sTipFailedInfo") + ex.Message, Logger.MessageKind.Pause));
                    }
                
                }
                else
                {
                    // Resets the bar without a message, since the failure text was already sent at
                    // 80.
                    worker.ReportProgress(0);
                }
            }
            catch (Exception ex)
            {
                // Any exception from cleanup or decoding lands here and marks the job as failed.
                worker.ReportProgress(0, new ProgressReport(Localizer.GetString("sTipFailedInfo") + ex.Message, Logger.MessageKind.Pause));
                Result = new WorkResult(null, false);
            }
        }

        /// <summary>
        /// The class line shows "Not supported." when no class directory exists, and the Java line
        /// appears only if a Java directory was requested.
        /// </summary>
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            Logger.Log2(Localizer.GetString("sTipSmaliOutputInfo") + OutputDirectory, Logger.MessageKind.Info);
            Logger.Log2(Localizer.GetString("sTipClassOutputInfo") + (Directory.Exists(ClassDirectory) ? ClassDirectory : "Not supported."), Logger.MessageKind.Info);
           
            if (!string.IsNullOrEmpty(JavaDirectory))
            {
                Logger.Log2(Localizer.GetString("sTipJavaOutputInfo") + (Directory.Exists(JavaDirectory) ? JavaDirectory : "Not Supported."), Logger.MessageKind.Info);
            }
        }
    }
}
