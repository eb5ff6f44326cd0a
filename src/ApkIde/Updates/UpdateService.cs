/*
 * Fetches a remote version string to compare with the running product version, and loads remote
 * XML message and URL pairs into a caller's list. Any exception makes the check return false or
 * stops the loader, keeping entries already added.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE.Properties;
using Localization;

namespace ApkIde.Updates
{
    class UpdateService
    {
        public static bool CheckForUpdate(ref string version)
        {
            try
            {
                string latestVersion = ApkIde.Net.WebTextDownloader.DownloadString(Resources.urlApkIDEUpdateVer, Encoding.UTF8);
                string currentVersion = Application.ProductVersion;
                // The downloaded text is handed back untrimmed, even when no update is found.
                version = latestVersion;
                Version latest;
                Version current;
                // Numeric comparison when both parse, so 1.10.0 beats 1.9.0, which a plain string
                // comparison would rank lower.
                if (Version.TryParse(latestVersion.Trim(), out latest) && Version.TryParse(currentVersion, out current))
                    return latest > current;
                // Fallback: culture-sensitive string comparison of the raw texts.
                return (latestVersion.CompareTo(currentVersion) > 0);
            }
            catch
            {
                return false;
            }
        }

        public static void LoadAds(List<LanguageInfo> adsList)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader reader = XmlReader.Create(Resources.urlApkIDEAds, settings))
                {
                    document.Load(reader);
                }

                XmlNode adsNode = document.SelectSingleNode("Ads");
                XmlNodeList nl = adsNode.ChildNodes;

                // Each child of the Ads root needs Msg and Url children; a missing one throws and
                // ends the loop.
                foreach (XmlNode xn in nl)
                {
                    string msg = xn.SelectSingleNode("Msg").InnerText;
                    string url = xn.SelectSingleNode("Url").InnerText;
                    adsList.Add(new LanguageInfo(msg, url));
                }
            }
            catch
            {
            }
        }
    }
}
