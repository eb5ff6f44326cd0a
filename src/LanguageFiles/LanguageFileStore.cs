/*
 * Reads and writes a flat name-to-text table as XML. The file has a Language root with one Item
 * element per entry. The name goes in a Name attribute and the text is the element content.
 */
namespace LanguageFiles
{
    using System.Collections.Generic;
    using System.Xml;

    public class LanguageFileStore
    {
        public static Dictionary<string, string> Load(string path)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            XmlDocument document = new XmlDocument();
            document.Load(path);
            // Only direct Item children of the root are read, whatever the root is named. A
            // repeated Name keeps the text of the last one.
            foreach (XmlElement item in document.DocumentElement.SelectNodes("Item"))
            {
                dictionary[item.GetAttribute("Name")] = item.InnerText;
            }
            return dictionary;
        }

        public static void Save(Dictionary<string, string> dictionary, string path)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = document.CreateElement("Language");
            document.AppendChild(root);
            foreach (KeyValuePair<string, string> pair in dictionary)
            {
                XmlElement item = document.CreateElement("Item");
                item.SetAttribute("Name", pair.Key);
                // Setting InnerText escapes markup characters on write, so values come back as the
                // same plain text on load.
                item.InnerText = pair.Value;
                root.AppendChild(item);
            }
            // Save overwrites any existing file and writes entries in the dictionary's enumeration
            // order.
            document.Save(path);
        }
    }
}
