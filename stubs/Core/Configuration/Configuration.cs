// Stand-in for the maker's configuration API (BrariVan.Core.Configuration): reads and writes the system sections,
// one file per locator key in the configuration folder.
using System;
using System.IO;

namespace BrariVan.Core.Configuration
{
    public class Configuration : IDisposable
    {
        internal Configuration()
        {
        }

        /// <summary>The section of the locator's file, or null when there is no such file.</summary>
        public ConfigurationSection GetRootSection(ConfigurationLocator locator)
        {
            string path = PathOf(locator);
            if (!File.Exists(path))
            {
                return null;
            }
            ConfigurationData data = new ConfigurationData();
            data.Content = File.ReadAllBytes(path);
            return new ConfigurationSection(data);
        }

        public void SetSection(ConfigurationLocator locator, ConfigurationSection section)
        {
            File.WriteAllBytes(PathOf(locator), section.ConfigurationData.Content);
        }

        public void Dispose()
        {
            // nothing is held open: each call reads or writes its file at once
        }

        private static string PathOf(ConfigurationLocator locator)
        {
            return Path.Combine(RampComponentConfiguration.ConfigurationFolder, locator.Key);
        }
    }

    public static class ConfigurationFactory
    {
        public static Configuration GetInstance()
        {
            return new Configuration();
        }
    }
}
