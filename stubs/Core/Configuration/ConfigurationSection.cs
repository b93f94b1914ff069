// Stand-in for the maker's configuration API (BrariVan.Core.Configuration): a section of the component configuration
// file (subsections and parameters of one XML element), or a system section holding the bytes of its file.
using System.Linq;
using System.Xml.Linq;

namespace BrariVan.Core.Configuration
{
    public class ConfigurationSection
    {
        private readonly XElement _element;
        private readonly ConfigurationData _configurationData;
        private readonly ConfigurationSection _parent;
        private readonly string _name;

        internal ConfigurationSection(XElement element)
        {
            _element = element;
        }

        internal ConfigurationSection(ConfigurationData configurationData)
        {
            _configurationData = configurationData;
        }

        /// <summary>A subsection reads its element from its parent each time, so that it sees the parent's content
        /// after ReplaceContent.</summary>
        private ConfigurationSection(ConfigurationSection parent, string name)
        {
            _parent = parent;
            _name = name;
        }

        internal XElement Element
        {
            get { return _parent == null ? _element : _parent.Find("section", _name); }
        }

        /// <summary>The content of a system section.</summary>
        public ConfigurationData ConfigurationData
        {
            get { return _configurationData; }
        }

        /// <summary>The subsection of that name, or null.</summary>
        public ConfigurationSection GetSubsection(string name)
        {
            return Find("section", name) == null ? null : new ConfigurationSection(this, name);
        }

        /// <summary>The parameter of that name (a list or a string parameter), or null.</summary>
        public ConfigurationParameter GetParameter(string name)
        {
            XElement list = Find("list", name);
            if (list != null)
            {
                return new ListConfigurationParameter(list);
            }
            XElement parameter = Find("parameter", name);
            return parameter == null ? null : new StringConfigurationParameter(parameter);
        }

        public StringConfigurationParameter GetStringParameter(string name)
        {
            return GetParameter(name) as StringConfigurationParameter;
        }

        /// <summary>The value of an attribute of a parameter, or null when either is missing.</summary>
        public string GetAttributeValue(string parameter, string attribute)
        {
            ConfigurationParameter found = GetParameter(parameter);
            return found == null ? null : found.GetAttributeValue(attribute);
        }

        /// <summary>Gives this section the content of another, in place.</summary>
        internal void ReplaceContent(ConfigurationSection other)
        {
            Element.ReplaceAll(other.Element.Attributes(), other.Element.Nodes());
        }

        private XElement Find(string kind, string name)
        {
            XElement element = Element;
            return element == null ? null : element.Elements(kind).FirstOrDefault(e => (string)e.Attribute("name") == name);
        }
    }

    /// <summary>The bytes of a system configuration file.</summary>
    public class ConfigurationData
    {
        public byte[] Content { get; set; }
    }
}
