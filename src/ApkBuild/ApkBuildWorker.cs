/*
 * Builds an APK from a working directory in the background, then signs it and puts the signed file
 * at the output path in place of the unsigned one. OnDoWork runs two stages, each in its own try
 * block: ApkTool.BuildApk writes to mDestPath (progress 10, then 60 on success or 100 on failure),
 * then ApkTool.SignApk signs that file with the five signing properties (progress 70, then 100).
 * The signing properties are read inside OnDoWork, so they must be set before the work starts. The
 * outcome lives in the base's Result as a WorkResult whose value is a file path, and
 * OnRunWorkerCompleted pops a message box with it only when IsCompletedSuccessfully returns true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BackgroundTasks;
using Localization;

namespace ApkBuild
{
    /// <summary>
    /// 制作APK后台类(Release使用)
    /// </summary>
    class ApkBuildWorker : ProgressWorkerBase
    {
        /// <summary>
        ///  源代码文件路径
        /// </summary>
        string mSrcPath;
        /// <summary>
        /// 输出/保存的APK文件绝对路径
        /// </summary>
        string mDestPath;
        /// <summary>
        /// 可用于反编译(支持打包)的框架列表(只传入名称)
        /// </summary>
        List<string> mFrameworkList;

        #region ApkSign参数
        /// <summary>
        /// 是否使用jarsigner签名
        /// false:使用Signapk
        /// true：使用jarsigner
        /// </summary>
        public bool UseJarsigner { get; set; }
        /// <summary>
        /// keystore文件
        /// </summary>
        public string KeystoreFile { get; set; }
        /// <summary>
        /// keystore密码
        /// </summary>
        public string KeystorePassword { get; set; }
        /// <summary>
        /// KeyAlias
        /// </summary>
        public string KeyAlias { get; set; }
        /// <summary>
        /// keyPassword
        /// </summary>
        public string KeyPassword { get; set; }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="m_progressBar">进度条</param>
        /// <param name="endDoWork">HandleDoWorkEnd完成函数</param>
        /// <param name="srcPath">Apk工作目录</param>
        /// <param name="destPath">Apk输出目录</param>
        /// <param name="frameworkList">可用于反编译(支持打包)的框架列表(只传入名称)</param>
        public ApkBuildWorker(ToolStripProgressBar m_progressBar, Action<WorkResult> endDoWork, string srcPath, string destPath, List<string> frameworkList)
            : base(m_progressBar, endDoWork)
        {
            mSrcPath = srcPath;
            mDestPath = destPath;
            // The caller's list reference is stored, not copied, so the build sees the list as it
            // is when OnDoWork runs.
            mFrameworkList = frameworkList;
        }
        /// <summary>
        /// 后台执行函数处理函数
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // 重置报告状态
            var msg = Localizer.GetString("sTipApkCompiling");
            // -----------------验证部分-----------------------------
            try
            {
                this.worker.ReportProgress(10, new ProgressReport(msg, Logger.MessageKind.Processing));
                // 如果APK文件存在，先删除
                try
                {
                    // Any exception from this delete is swallowed, so a file that cannot be
                    // removed does not stop the build; BuildApk then targets the same path.
                    if (File.Exists(mDestPath)) File.Delete(mDestPath);
                }
                catch { }
                // 开始打包
                var result = ApkTool.BuildApk(mSrcPath, mDestPath, mFrameworkList);
                msg = result ? Localizer.GetString("sTipSuccessfully") : Localizer.GetString("sTipFailedCompiling");
                // On success the bar stops at 60, leaving room for the signing stage that starts
                // at 70; on failure it jumps to 100 because nothing follows.
                int processValue = result ? 60 : 100;
                this.worker.ReportProgress(processValue, new ProgressReport(msg, Logger.MessageKind.Status));
                if (!result)
                {
                    // Returning here skips signing and also the assignment to e.Result at the end,
                    // so only the Result property carries this failure.
                    Result = new WorkResult(null, false);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown during building ends the same way as a failed build:
                // progress 100, null value, failure flag and an early return.
                this.worker.ReportProgress(100, new ProgressReport("Error:" + ex.Message, Logger.MessageKind.Status));
                Result = new WorkResult(null, false);
                return;
            }
            // ------------------------------------------------------
            msg = Localizer.GetString("sTipApkSigning");
            try
            {
                this.worker.ReportProgress(70, new ProgressReport(msg, Logger.MessageKind.Processing));
                // 开始签名...
                string signOutput = null;
                // SignApk takes the unsigned APK at mDestPath and passes back the signed file's
                // path through signOutput.
                if (ApkTool.SignApk(mDestPath, out signOutput, UseJarsigner, KeystoreFile, KeystorePassword, KeyPassword, KeyAlias))
                {
                    this.worker.ReportProgress(100, new ProgressReport(Localizer.GetString("sTipSuccessfully"), Logger.MessageKind.Status));
                    try
                    {
                        // 删除原始文件
                        if (File.Exists(mDestPath))
                        {
                            // The unsigned file is removed first because File.Move with two
                            // arguments throws when the destination already exists.
                            File.Delete(mDestPath);
                        }
                        // 移动文件
                        File.Move(signOutput, mDestPath);
                        // Success is reported with the original output path, which now holds the
                        // signed APK.
                        Result = new WorkResult(mDestPath, true);
                    }
                    catch (Exception ex)
                    {
                        // If the delete or move fails, the signed file stays where SignApk left
                        // it; its path becomes the result value but with a failure flag, so no
                        // message box is shown.
                        mDestPath = signOutput;
                        // 移动失败，直接返回签名后的文件
                        this.worker.ReportProgress(100, new ProgressReport(Localizer.GetString("sTipErrorInfo") + ex.Message, Logger.MessageKind.Status));
                        Result = new WorkResult(signOutput, false);
                    }
                }
                else
                {
                    // When SignApk returns false, no further progress report is made here; the
                    // result only records the failure.
                    Result = new WorkResult(null, false);
                }
            }
            catch (Exception ex)
            {
                this.worker.ReportProgress(100, new ProgressReport(Localizer.GetString("sTipErrorInfo") + ex.Message, Logger.MessageKind.Status));
                Result = new WorkResult(null, false);
            }
            // Reached by every signing-stage path, including the ones that caught an exception.
            e.Result = Result;
        }
        /// <summary>
        /// 单独重写完成方法
        /// </summary>
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            var workResult = Result;
            if (workResult.IsCompletedSuccessfully())
            {
                // Shows the localized message followed by the final path, so the user learns where
                // the signed APK is.
                Logger.Log2(Localizer.GetString("sTipCreatedApkInfo") + workResult.Value, Logger.MessageKind.MessageBox);
            }
        }
    }
}
