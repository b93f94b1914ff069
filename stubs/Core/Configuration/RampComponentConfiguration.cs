// Stand-in for the maker's configuration API (BrariVan.Core.Configuration): the component configuration files.
// The configuration folder is the environment variable BRARIVAN_CONFIGURATION_PATH, or else the "Configuration"
// folder shipped beside the program. "<component>.xml" holds the component configuration, "<component>.Remote.xml"
// the remote one; the defaults are the shipped "<component>.xml". A missing file reads as an empty root section.
using System;
using System.IO;
using System.Xml.Linq;

namespace BrariVan.Core.Configuration
{
    public static class RampComponentConfiguration
    {
        private const string ConfigurationPathVariable = "BRARIVAN_CONFIGURATION_PATH";

        public static string ConfigurationFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(ConfigurationPathVariable);
                return string.IsNullOrEmpty(folder) ? ShippedFolder : folder;
            }
        }

        private static string ShippedFolder
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Configuration"); }
        }

        public static ConfigurationSection GetComponentConfiguration(string componentName)
        {
            return Load(Path.Combine(ConfigurationFolder, componentName + ".xml"), componentName);
        }

        public static ConfigurationSection GetComponentRemoteConfiguration(string componentName)
        {
            return Load(Path.Combine(ConfigurationFolder, componentName + ".Remote.xml"), componentName);
        }

        public static ConfigurationSection GetComponentConfigurationDefault(string componentName)
        {
            return Load(Path.Combine(ShippedFolder, componentName + ".xml"), componentName);
        }

        public static void SaveComponentConfiguration(string componentName, ConfigurationSection componentRootSection)
        {
            componentRootSection.Element.Save(Path.Combine(ConfigurationFolder, componentName + ".xml"));
        }

        public static void SaveComponentRemoteConfiguration(string componentName, ConfigurationSection componentRootSection)
        {
            componentRootSection.Element.Save(Path.Combine(ConfigurationFolder, componentName + ".Remote.xml"));
        }

        private static ConfigurationSection Load(string path, string componentName)
        {
            XElement root = File.Exists(path) ? XDocument.Load(path).Root : new XElement("section", new XAttribute("name", componentName));
            return new ConfigurationSection(root);
        }
    }
}
