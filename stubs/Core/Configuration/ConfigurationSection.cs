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

        internal ConfigurationSection(XElement element)
        {
            _element = element;
        }

        internal ConfigurationSection(ConfigurationData configurationData)
        {
            _configurationData = configurationData;
        }

        internal XElement Element
        {
            get { return _element; }
        }

        /// <summary>The content of a system section.</summary>
        public ConfigurationData ConfigurationData
        {
            get { return _configurationData; }
        }

        /// <summary>The subsection of that name, or null.</summary>
        public ConfigurationSection GetSubsection(string name)
        {
            XElement element = Find("section", name);
            return element == null ? null : new ConfigurationSection(element);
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

        private XElement Find(string kind, string name)
        {
            return _element == null ? null : _element.Elements(kind).FirstOrDefault(e => (string)e.Attribute("name") == name);
        }
    }

    /// <summary>The bytes of a system configuration file.</summary>
    public class ConfigurationData
    {
        public byte[] Content { get; set; }
    }
}
