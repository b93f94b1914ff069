// Stand-in for the maker's business objects (BrariVan.Core.BOM.Configuration): a configuration entry of the
// database, a key with its value, typed by a configuration type and a data type.
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Configuration
{
    public class ConfigurationEntry : BusinessObject
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string ValueExtension { get; set; }

        public ConfigurationType ConfigurationType { get; set; }

        public ConfigurationDataType ConfigurationDataType { get; set; }
    }

    public class ConfigurationEntryCollection : List<ConfigurationEntry>
    {
        /// <summary>The entry with that key, or null.</summary>
        public ConfigurationEntry this[string keyName]
        {
            get { return Find(e => e.Key == keyName); }
        }

        public bool ContainsEntryWithKeyName(string keyName)
        {
            return this[keyName] != null;
        }
    }

    /// <summary>The kind of configuration an entry belongs to (e.g. asset discovery).</summary>
    public class ConfigurationType : BusinessObject
    {
        public string Name { get; set; }
    }

    /// <summary>The data type of an entry's value (e.g. Text, Int).</summary>
    public class ConfigurationDataType : BusinessObject
    {
        public string Name { get; set; }
    }
}
