// Stand-in for the maker's configuration API (BrariVan.Core.Configuration): the parameters of a section, read from
// the component configuration file ("parameter" elements with a value and attributes, "list" elements of "item"s).
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace BrariVan.Core.Configuration
{
    public abstract class ConfigurationParameter
    {
        private readonly XElement _element;

        internal ConfigurationParameter(XElement element)
        {
            _element = element;
        }

        internal XElement Element
        {
            get { return _element; }
        }

        internal string GetAttributeValue(string attribute)
        {
            return (string)_element.Attribute(attribute);
        }
    }

    public class StringConfigurationParameter : ConfigurationParameter
    {
        internal StringConfigurationParameter(XElement element)
            : base(element)
        {
        }

        public string Value
        {
            get { return GetAttributeValue("value"); }
        }
    }

    public class ListConfigurationParameter : ConfigurationParameter
    {
        internal ListConfigurationParameter(XElement element)
            : base(element)
        {
        }

        public Collection<string> Value
        {
            get { return new Collection<string>(Element.Elements("item").Select(i => i.Value).ToList()); }
        }
    }
}
