// Stand-in for the maker's configuration API (BrariVan.Core.Configuration): a locator names a system configuration
// section by its key; the section is the file of that name in the configuration folder.
namespace BrariVan.Core.Configuration
{
    public class ConfigurationLocator
    {
        private readonly string _key;

        internal ConfigurationLocator(string key)
        {
            _key = key;
        }

        internal string Key
        {
            get { return _key; }
        }
    }

    public static class ConfigurationLocatorFactory
    {
        public static ConfigurationLocator GetSystemConfigurationLocator(string key)
        {
            return new ConfigurationLocator(key);
        }
    }
}
