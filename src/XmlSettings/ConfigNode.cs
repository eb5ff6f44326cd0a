/*
 * Wraps an XmlElement as a settings node. The indexer steps to a named child and creates it when
 * it is absent, so reading a setting path also adds that path to the document. Values are the
 * element's own text, read and written through XmlConfigHelper with "." as the path. GetValue
 * falls back to its default when the text is empty.
 */
namespace XmlSettings
{
    using System.Collections.Generic;
    using System.Xml;

    public class ConfigNode
    {
        private XmlElement element;

        public ConfigNode(XmlElement element)
        {
            this.element = element;
        }

        public ConfigNode this[string name]
        {
            get
            {
                // The XmlElement indexer returns the first child element of that name, so any
                // later duplicates are never reached.
                XmlElement child = this.element[name];
                if (child == null)
                {
                    child = this.element.OwnerDocument.CreateElement(name);
                    this.element.AppendChild(child);
                }
                return new ConfigNode(child);
            }
        }

        public string Value
        {
            get { return XmlConfigHelper.GetNodeText(this.element, "."); }
            // Null is stored as empty text, which GetValue then treats as unset.
            set { this.element.InnerText = value ?? string.Empty; }
        }

        public string GetValue(string defaultValue)
        {
            return string.IsNullOrEmpty(this.Value) ? defaultValue : this.Value;
        }

        public bool GetBool(bool defaultValue)
        {
            return XmlConfigHelper.GetBoolOrDefault(this.element, ".", defaultValue);
        }

        public void SetBool(bool value)
        {
            XmlConfigHelper.SetNodeText(this.element, ".", value);
        }

        public int GetInt(int defaultValue)
        {
            return XmlConfigHelper.GetIntOrDefault(this.element, ".", defaultValue);
        }

        public void SetInt(int value)
        {
            XmlConfigHelper.SetNodeText(this.element, ".", value);
        }

        public void Clear()
        {
            // RemoveAll drops the attributes as well as the children and text.
            this.element.RemoveAll();
        }

        public IList<ConfigNode> GetChildren()
        {
            List<ConfigNode> children = new List<ConfigNode>();
            foreach (XmlNode node in this.element.ChildNodes)
            {
                if (node is XmlElement)
                {
                    children.Add(new ConfigNode((XmlElement) node));
                }
            }
            return children;
        }
    }
}
