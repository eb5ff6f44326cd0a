/*
 * Wraps command-line Java tools by building a list of shell commands and running them in one
 * ShellRunner call. Almost every batch first runs "set path=" to point PATH at the JDK bin folder
 * from AppEnvironment. Success is judged afterwards mostly by whether the expected output file or
 * folder exists, and sometimes by the runner's error output. ExtractAndConvertDex pulls
 * classes.dex to a temporary file and hands it to ConvertDexToJar, which reports tool failures by
 * throwing ApplicationException; ExtractAndConvertDex turns that exception into a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using GongSolutions.Shell;
using ApkInspection;
using BackgroundTasks;
using SystemUtilities;

class ApkTool
{
    /// <summary>
    /// At 2 or more, "-o" is inserted before the output path. Otherwise the output path follows
    /// positionally, giving for example `java -jar apktool.jar d -f "a.apk" -o "out"` when the
    /// value is 2.
    /// </summary>
    public static int ApkToolVersion = 2;
    private static string GetApktoolCommand()
    {
        // The jar is named relatively, so it is looked up from the shell's working directory.
        return "java -jar apktool.jar";
    }

    /// <summary>
    /// 反编译
    /// </summary>
    /// <param name="apkFile">反编译的文件路径</param>
    /// <param name="outputDir"> 反编译后保存文件路径（包括保存文件名）</param>
    public static bool DecodeApk(string apkFile, string outputDir, List<string> frameworkList, out string errorIinfo)
    {
        ShellRunner objCmd = new ShellRunner();
        List<string> cmds = new List<string>();
        cmds.Add(string.Format("set path={0}", Path.Combine(AppEnvironment.AppEnvironment.GetJdkPath(), "bin")));

        // Each framework file is installed with "if" before the decode command, because the decode
        // runs after these commands in the same batch.
        foreach (string frame in frameworkList)
            cmds.Add(string.Format("{0} if \"{1}\"", GetApktoolCommand(), frame));


        cmds.Add(string.Format("{0} d -f \"{1}\" {2} \"{3}\"", GetApktoolCommand(), apkFile, ApkToolVersion >= 2 ? "-o" : string.Empty, outputDir));
        objCmd.Run(cmds.ToArray(), true, true);
        bool result = true;
        if (!string.IsNullOrEmpty(objCmd.GetErrorOutput()))
        {
            errorIinfo = objCmd.GetErrorOutput();
            // Error output is always passed back, but failure is only inferred when it holds
            // "Exception in thread", the JVM's uncaught-exception report. Other stderr text still
            // counts as success.
            result = !errorIinfo.Contains("Exception in thread");
        }
        else errorIinfo = string.Empty;
        // The output folder must also exist for the decode to count as successful.
        return result && Directory.Exists(outputDir);
    }

    /// <summary>
    /// 编译
    /// </summary>
    /// <param name="sourceDir">原资源文件夹</param>
    /// <param name="outputApk">编译后生成的文件路径</param>
    public static bool BuildApk(string sourceDir, string outputApk, List<string> frameworkList)
    {
        ShellRunner objCmd = new ShellRunner();

        if (AppEnvironment.AppEnvironment.IsIgnoreErrors())
            objCmd.SetIgnoreErrors(true);

        AppEnvironment.AppEnvironment.SetCurrentWorker(objCmd);

        List<string> cmds = new List<string>();
        cmds.Add(string.Format("set path={0}", Path.Combine(AppEnvironment.AppEnvironment.GetJdkPath(), "bin")));
        foreach (string frame in frameworkList)
            cmds.Add(string.Format("{0} if \"{1}\"", GetApktoolCommand(), frame));

        cmds.Add(string.Format("{0} b \"{1}\" {2} \"{3}\"", GetApktoolCommand(), sourceDir, ApkToolVersion >= 2 ? "-o" : string.Empty, outputApk));
        objCmd.Run(cmds.ToArray(), true, true);

        // Success is judged solely by whether the output APK exists.
        bool ok = System.IO.File.Exists(outputApk);
        if (!ok)
        {
            Logger.Log2("", Logger.MessageKind.Error);
            // With ignore-errors set, the runner's error output is not logged. A localized hint is
            // logged instead and false is returned.
            if (AppEnvironment.AppEnvironment.IsIgnoreErrors())
            {
                Logger.Log2(Localization.Localizer.GetString("sTipUncheckIngoreErrorForGetErrinf"), Logger.MessageKind.Error);
                return ok;
            }
            else
                Logger.Log2(Localization.Localizer.GetString("sTipFailedInfo") + "\r\n" + objCmd.GetErrorOutput(), Logger.MessageKind.Error);
        }
        return ok;
    }

    /// <summary>
    /// 重新打包apk
    /// </summary>
    /// <param name="apkFile">打包好的apk文件</param>
    /// <param name="signedOutFile">签名后的apk文件</param>
    public static bool SignApk(string apkFile, out string signedOutFile, bool useSignJar = false, string keystore = null, string storepass = null, string keypass = null, string alias = null)
    {
        string appname = SystemUtilities.BrowserLauncher.GetFileTitle(apkFile);
        string destPath = Path.Combine(new FileInfo(apkFile).DirectoryName, appname + "_Signed" + ".apk");

        // Removing an older signed file first means the existence check at the end reflects this
        // run only.
        if (File.Exists(destPath))
            File.Delete(destPath);

        ShellRunner objCmd = new ShellRunner();
        // jarsigner is used only when all four credentials are non-empty. Otherwise signing falls
        // back to signapk.jar with the bundled testkey files.
        if (string.IsNullOrEmpty(keystore) || string.IsNullOrEmpty(storepass) || string.IsNullOrEmpty(keypass) || string.IsNullOrEmpty(alias))
            useSignJar = false;

        if (useSignJar)
        {
            // jarsigner signs apkFile in place, so zipalign (4-byte alignment) runs after it and
            // writes the aligned copy to destPath.
            string signArgs = "jarsigner -keystore \"{0}\" -storepass \"{1}\" -keypass \"{2}\" \"{3}\" \"{4}\" {5}"; //使用jdk中的工具来进行签名
            signArgs = string.Format(signArgs, keystore, storepass, keypass, apkFile, alias, "-digestalg SHA1 -sigalg MD5withRSA");
            objCmd.Run(new string[] 
            { 
                string.Format("set path={0}", Path.Combine(AppEnvironment.AppEnvironment.GetJdkPath(), "bin")),
                signArgs,
               string.Format("zipalign -v 4 \"{0}\" \"{1}\"", apkFile, destPath)
            }, true, true);
        }
        else
        {
            string signArgs = "testkey.x509.pem testkey.pk8 \"{0}\" \"{1}\""; //使用自带的签名工具签名
            // signapk reads apkFile and writes the signed result straight to destPath.
            signArgs = string.Format(signArgs, apkFile, destPath);
            objCmd.Run(new string[] 
            { 
                string.Format("set path={0}", Path.Combine(AppEnvironment.AppEnvironment.GetJdkPath(), "bin")), 
                "java -jar signapk.jar " + signArgs
            }, true, true);
        }
        //检查生成新的apk文件是否正确
        signedOutFile = destPath;
        bool result = System.IO.File.Exists(signedOutFile);
        if (!result)
        {
            Logger.Log2(string.Empty, Logger.MessageKind.Error);
            Logger.Log2(Localization.Localizer.GetString("sTipFailedInfo") + "\r\n" + objCmd.GetErrorOutput(), Logger.MessageKind.Error);
        }
        return result;
    }
    /// <summary>
    /// class转java
    /// </summary>
    /// <param name="classDir">要转的class文件目录</param>
    /// <param name="javaDir">java源码保存目录</param>
    public static void DecompileClasses(string classDir, string javaDir)
    {
        List<string> list = new List<string>();
        list.Add(string.Format("jad -o -r -sjava -d\"{0}\" \"{1}\"/**/*.class", javaDir, classDir));
        ShellRunner runner = new ShellRunner();
        runner.SetIgnoreErrors(true);
        runner.Run(list.ToArray(), true, true);
    }

    ///<summary>
    ///从apk中提取dex并转换为jar后解压
    ///</summary>
    ///<param name="apkFile">apk文件</param>
    ///<param name="destDir">解压目录</param>
    public static bool ExtractAndConvertDex(string apkFile, string destDir, out string nStrOutMessage)
    {
        string dexFile = null;
        try
        {
            // A fixed name in the application folder is used, so every call shares this temporary
            // file. Only the entry named classes.dex is extracted.
            dexFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "classes.dex");
            ArchiveTools.ExtractEntry(apkFile, "classes.dex", dexFile);
            bool converted = ConvertDexToJar(dexFile, destDir);
            nStrOutMessage = string.Empty;
            return converted;

        }
        catch (ApplicationException ex)
        {
            nStrOutMessage = ex.Message;
            return false;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            try
            {
                // Cleanup failures are swallowed so that deleting the temporary dex never replaces
                // the method's result or exception.
                if (!string.IsNullOrEmpty(dexFile) && System.IO.File.Exists(dexFile))
                    System.IO.File.Delete(dexFile);
            }
            catch
            {
            }
        }
    }
    ///<summary>
    ///dex转jar并解压
    ///</summary>
    ///<param name="dexFile">dex文件</param>
    ///<param name="destDir">解压目录</param>
    public static bool ConvertDexToJar(string dexFile, string destDir)
    {
        List<string> list = new List<string>();
        // "set path=" replaces PATH with just the JDK bin and the bundled dex2jar folder for this
        // shell.
        list.Add(string.Format("set path={0};{1}", Path.Combine(AppEnvironment.AppEnvironment.GetJdkPath(), "bin"), Path.Combine(System.Windows.Forms.Application.StartupPath, "dex2jar")));
        list.Add(string.Format("d2j-dex2jar --force \"{0}\"", dexFile));
        ShellRunner runner = new ShellRunner();
        runner.Run(list.ToArray(), true, true);
        // The jar is expected in the dex file's folder, named after its title plus "-dex2jar.jar".
        string newJar = Path.Combine(new FileInfo(dexFile).Directory.FullName, SystemUtilities.BrowserLauncher.GetFileTitle(dexFile) + "-dex2jar.jar");

        try
        {
            // The old folder is cleared first so that leftovers cannot satisfy the
            // Directory.Exists check below. Failures here are ignored.
            if (System.IO.Directory.Exists(destDir))
                System.IO.Directory.Delete(destDir, true);
        }
        catch { }
        ArchiveTools.ExtractAll(newJar, destDir);
        try
        {
            if (File.Exists(newJar))
                File.Delete(newJar);
        }
        catch { }
        bool extracted = Directory.Exists(destDir);
        // A missing folder with error output throws that text, while a missing folder without
        // error output simply returns false.
        if (!extracted && !string.IsNullOrEmpty(runner.GetErrorOutput()))
        {
            throw new System.ApplicationException(runner.GetErrorOutput());
        }

        return extracted;
    }
}
