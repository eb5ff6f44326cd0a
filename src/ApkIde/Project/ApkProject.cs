/*
 * Wraps one APK and derives three absolute working folders from its name without extension: Work,
 * Worksrc and Workjava. Each sits under a fixed top-level folder. The folder checks ask the disk
 * on every call and cache nothing. The rebuilt package path is Work/dist plus the APK's own file
 * name. Encoding detection feeds a file's bytes to a charset detector and falls back to UTF-8.
 */
using System.IO;
using System.Text;
using ApkInspection;
using Documents;
using Ude;

namespace ApkIde.Project
{
    public class ApkProject
    {
        private ApkInfo apkInfo;

        public ApkProject(ApkInfo apkInfo)
        {
            this.apkInfo = apkInfo;
            string name = apkInfo.GetNameWithoutExtension();
            // GetFullPath resolves against the current directory at construction time, so for
            // app.apk Work becomes <cwd>/Work/app; changing the current directory later does not
            // move these paths.
            this.Work = Path.GetFullPath(Path.Combine("Work", name));
            this.Worksrc = Path.GetFullPath(Path.Combine("Worksrc", name));
            this.Workjava = Path.GetFullPath(Path.Combine("Workjava", name));
        }

        public string Work { get; private set; }

        public string Worksrc { get; private set; }

        public string Workjava { get; private set; }

        public ApkInfo GetApkInfo()
        {
            return this.apkInfo;
        }

        public string GetCurrent()
        {
            return this.Work;
        }

        public bool WorkDirExists()
        {
            return Directory.Exists(this.Work);
        }

        public bool HasResources()
        {
            // True only when a res subfolder exists under Work; also false when Work itself is
            // missing.
            return Directory.Exists(Path.Combine(this.Work, "res"));
        }

        public bool IsClassEnabled()
        {
            return Directory.Exists(this.Worksrc);
        }

        public bool IsJavaEnabled()
        {
            return Directory.Exists(this.Workjava);
        }

        public string GetOutputApkPath()
        {
            // For app.apk this gives Work/dist/app.apk; the file does not have to exist yet.
            return Path.Combine(this.Work, "dist", this.apkInfo.GetFileName());
        }

        public Encoding DetectFileEncoding(DocumentFile document)
        {
            CharsetDetector detector = new CharsetDetector();
            using (FileStream stream = File.OpenRead(document.GetFullPath()))
            {
                // Feed reads the whole stream before it is closed; DataEnd then tells the detector
                // no more input follows so it settles on a result.
                detector.Feed(stream);
            }
            detector.DataEnd();
            // No guess, or pure ASCII, is read as UTF-8, which covers ASCII. Any other name goes
            // to Encoding.GetEncoding, which throws if the platform does not know that name.
            if (detector.Charset == null || detector.Charset == "ASCII")
            {
                return Encoding.UTF8;
            }
            return Encoding.GetEncoding(detector.Charset);
        }
    }
}
