/*
 * Wraps an XML settings document and exposes its root element as a ConfigNode. A file that exists
 * is loaded through XmlConfigHelper, and so is any path when createIfMissing is false. Otherwise a
 * new document with an XML declaration and an empty Settings root is built in memory. That new
 * document reaches disk only when Save is called.
 */
namespace XmlSettings
{
    using System.IO;
    using System.Xml;

    public class ConfigFile
    {
        private XmlDocument document;
        private ConfigNode settings;

        public ConfigFile(string path, bool createIfMissing)
        {
            if (File.Exists(path) || !createIfMissing)
            {
                this.document = XmlConfigHelper.LoadXmlDocument(path);
            }
            else
            {
                this.document = new XmlDocument();
                this.document.AppendChild(this.document.CreateXmlDeclaration("1.0", "utf-8", null));
                this.document.AppendChild(this.document.CreateElement("Settings"));
            }
            this.settings = new ConfigNode(this.document.DocumentElement);
        }

        public ConfigNode Settings
        {
            get { return this.settings; }
        }

        public void Save(string path)
        {
            XmlConfigHelper.SaveXmlDocument(path, this.document);
        }
    }
}
