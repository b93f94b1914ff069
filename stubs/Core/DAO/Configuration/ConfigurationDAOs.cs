// Stand-in for the maker's configuration DAOs (BrariVan.Core.DAO.Configuration) over the in-memory store. The
// entries, configuration types and data types asked for by a fixed name are found, or created in the session, under that name.
using System.Collections;
using System.Linq;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Configuration
{
    public class ConfigurationEntryDAO : BaseDAO<ConfigurationEntry>
    {
        private static readonly ConfigurationEntryDAO _instance = new ConfigurationEntryDAO();

        public static ConfigurationEntryDAO Instance()
        {
            return _instance;
        }

        public ConfigurationEntryCollection FindConfigurationEntriesByKeyName(DBSession session, IList keyNames)
        {
            ConfigurationEntryCollection entries = new ConfigurationEntryCollection();
            entries.AddRange(FindAll(session).Where(e => keyNames.Contains(e.Key)));
            return entries;
        }

        /// <summary>The entry with that key, created empty when there is none.</summary>
        public ConfigurationEntry GetConfigurationEntryByKeyName(DBSession session, string keyName)
        {
            ConfigurationEntry entry = FindAll(session).FirstOrDefault(e => e.Key == keyName);
            if (entry == null)
            {
                entry = new ConfigurationEntry();
                entry.Key = keyName;
                entry.ValueExtension = string.Empty;
                Persist(session, entry);
            }
            return entry;
        }
    }

    public class ConfigurationTypeDAO : BaseDAO<ConfigurationType>
    {
        private static readonly ConfigurationTypeDAO _instance = new ConfigurationTypeDAO();

        public static ConfigurationTypeDAO Instance()
        {
            return _instance;
        }

        public ConfigurationType GetAssetDiscoveryType(DBSession session)
        {
            ConfigurationType type = FindAll(session).FirstOrDefault(t => t.Name == "AssetDiscovery");
            if (type == null)
            {
                type = new ConfigurationType();
                type.Name = "AssetDiscovery";
                Persist(session, type);
            }
            return type;
        }
    }

    public class ConfigurationDataTypeDAO : BaseDAO<ConfigurationDataType>
    {
        private static readonly ConfigurationDataTypeDAO _instance = new ConfigurationDataTypeDAO();

        public static ConfigurationDataTypeDAO Instance()
        {
            return _instance;
        }

        public ConfigurationDataType GetVarCharDataType(DBSession session)
        {
            return GetDataType(session, "VarChar");
        }

        public ConfigurationDataType GetIntDataType(DBSession session)
        {
            return GetDataType(session, "Int");
        }

        public ConfigurationDataType GetFloatDataType(DBSession session)
        {
            return GetDataType(session, "Float");
        }

        public ConfigurationDataType GetDateDataType(DBSession session)
        {
            return GetDataType(session, "Date");
        }

        public ConfigurationDataType GetDateTimeDataType(DBSession session)
        {
            return GetDataType(session, "DateTime");
        }

        public ConfigurationDataType GetTextDataType(DBSession session)
        {
            return GetDataType(session, "Text");
        }

        private ConfigurationDataType GetDataType(DBSession session, string name)
        {
            ConfigurationDataType type = FindAll(session).FirstOrDefault(t => t.Name == name);
            if (type == null)
            {
                type = new ConfigurationDataType();
                type.Name = name;
                Persist(session, type);
            }
            return type;
        }
    }
}
