/*
 * Reads and writes settings stored as text in XML nodes that are picked by XPath relative to a
 * given node. Whole documents are loaded from and saved to files. The getters and setters read or
 * replace a node's inner text. Lists are joined with a separator and split back apart, and colors
 * round-trip as comma-separated red, green and blue values.
 */
namespace XmlSettings
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Xml;

    internal class XmlConfigHelper
    {
        internal static XmlDocument LoadXmlDocument(string path)
        {
            XmlDocument document = new XmlDocument();
            // Stops the loader from fetching external resources, such as DTDs, that the file
            // refers to.
            document.XmlResolver = null;
            using (FileStream stream = new FileStream(path, FileMode.Open))
                document.Load(stream);
            return document;
        }

        internal static void SaveXmlDocument(string path, XmlDocument document)
        {
            // FileMode.Create overwrites any existing file, so a save replaces all previous
            // content.
            using (FileStream stream = new FileStream(path, FileMode.Create))
                document.Save(stream);
        }

        internal static Color GetColor(XmlNode node, string xpath)
        {
            string[] rgb = node.SelectSingleNode(xpath).InnerText.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Alpha is not stored: FromArgb with three values gives an opaque color and throws for
            // components outside 0 to 255.
            return Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2]));
        }

        internal static string[] SplitNodeText(XmlNode node, string xpath, string splitter)
        {
            // Each character of splitter acts as a separator, and empty entries are dropped.
            return node.SelectSingleNode(xpath).InnerText.Split(splitter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        internal static void SetNodeText(XmlNode node, string xpath, object value)
        {
            node.SelectSingleNode(xpath).InnerText = value.ToString();
        }

        internal static void SetNodeTextFromArray(XmlNode node, string xpath, object[] values, string splitter)
        {
            StringBuilder builder = new StringBuilder();
            foreach (object value in values)
            {
                // Leaves a trailing separator: values 1 and 2 with "," give "1,2,", which
                // SplitNodeText reads back as two entries.
                builder.Append(value).Append(splitter);
            }
            SetNodeText(node, xpath, builder.ToString());
        }

        internal static string GetNodeText(XmlNode node, string xpath)
        {
            return node.SelectSingleNode(xpath).InnerText;
        }

        internal static bool GetBoolOrDefault(XmlNode node, string xpath, bool defaultValue)
        {
            // Any failure, including a missing node or unparsable text, yields the default.
            try
            {
                return GetBool(node, xpath);
            }
            catch
            {
                return defaultValue;
            }
        }

        internal static bool GetBool(XmlNode node, string xpath)
        {
            return bool.Parse(GetNodeText(node, xpath));
        }

        internal static int GetInt(XmlNode node, string xpath)
        {
            return int.Parse(GetNodeText(node, xpath));
        }

        internal static int GetIntOrDefault(XmlNode node, string xpath, int defaultValue)
        {
            try
            {
                return GetInt(node, xpath);
            }
            catch
            {
                return defaultValue;
            }
        }

        internal static string ColorToString(Color c)
        {
            // Writes "R,G,B", for example 255,0,10, the format GetColor parses.
            return (((c.R + ",") + c.G + ",") + c.B);
        }
    }
}
