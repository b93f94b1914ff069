/*
 * Loads and saves the list of network domain logins kept in a single configuration database entry,
 * keyed AMUnScheduledDomainList. The constructor opens a database session with the given
 * credentials and fetches the entry, or creates and persists an empty one. It then decrypts the
 * value and parses it into a NetworkDomainCollection. When the domain flag is set, SaveChangesCore
 * serialises the collection, encrypts it and writes it to the re-fetched entry. Each session is
 * closed in a finally block if it is still open.
 */
using System.Collections;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.DAO.Configuration;

namespace BrariVan.Business.Inventory
{
    public class NetworkDomainConfigurationHandler : ConfigurationDataHandler
    {
        private const string QuoteStr = "\"";
        
        private static readonly string _domainKey = "AMUnScheduledDomainList";

        private ConfigurationEntry _domainEntry;
        private NetworkDomainCollection _domainsCollection;
        private SecurityCredentials _credentials;

        public NetworkDomainCollection NetworkDomainCollection
        {
            get
            {
                if (_domainsCollection == null)
                {
                    _domainsCollection = new NetworkDomainCollection();
                }
                // Every read raises the dirty flag, because callers can add or remove domains
                // through the returned reference without any setter running; a save after a plain
                // read therefore still rewrites the entry.
                ConfigurationUpdateFlags[_domainKey] = true;
                return _domainsCollection;
            }
            set
            {
                // Only a different collection instance raises the flag here.
                if (!(ReferenceEquals(_domainsCollection, value)))
                {
                    _domainsCollection = value;
                    ConfigurationUpdateFlags[_domainKey] = true;
                }
            }
        }

        #region Constructor

        /// <summary>
        /// Loading runs in the constructor, so database and decryption errors surface when the
        /// handler is created.
        /// </summary>
        internal NetworkDomainConfigurationHandler(SecurityCredentials credentials) : base(string.Empty)
        {
            _credentials = credentials;
            GetDomainCollection();
        }
        #endregion Constructor

        #region GetDomainCollection
		/// <summary>
		/// Uses the configuration DAO to get a list of all the domains. The entry must then be parsed and each domain added to the collection.
		/// </summary>
        private void GetDomainCollection()
        {
            // Starts empty, so a blank stored value leaves an empty collection rather than null.
            _domainsCollection = new NetworkDomainCollection();

            DBSession session = DBSession.OpenNew(_credentials);
            try
            {
                using (session = session.Connect())
                {
                    IList domainList = new ArrayList();
                    domainList.Add(_domainKey);

                    ConfigurationEntryCollection configEntryCollection;
                    using (session = session.Connect())
                    {
                        configEntryCollection = ConfigurationEntryDAO.Instance().FindConfigurationEntriesByKeyName(session, domainList);
                    }

                    // On a first run the entry does not exist, so one is created with an empty
                    // value, typed as asset discovery text. It is persisted at once so
                    // SaveChangesCore can later fetch it by key.
                    if (configEntryCollection.ContainsEntryWithKeyName(_domainKey))
                    {
                        _domainEntry = configEntryCollection[_domainKey];
                    }
                    else
                    {
                        using (session = session.Connect())
                        {
                            _domainEntry = new ConfigurationEntry();
                            _domainEntry.Key = _domainKey;
                            _domainEntry.ValueExtension = string.Empty;
                            _domainEntry.ConfigurationType = ConfigurationTypeDAO.Instance().GetAssetDiscoveryType(session);
                            _domainEntry.ConfigurationDataType = ConfigurationDataTypeDAO.Instance().GetTextDataType(session);
                            ConfigurationEntryDAO.Instance().Persist(session, _domainEntry);
                            session.SaveChanges();
                        }
                    }
                }
            }
            finally
            {
                // Runs even when the lookup or creation throws, closing the session if it is still
                // open.
                if (session.IsOpen)
                {
                    session.Close();
                }
            }

            string valueExtension = _domainEntry.ValueExtension;
            if (!string.IsNullOrEmpty(valueExtension))
            {
                // a list saved before the lists were encrypted is plain text, and starts with a quote
                if (!valueExtension.StartsWith(QuoteStr))
                {
                    valueExtension = ConfigurationEncryption.Decrypt(valueExtension);
                }
                // The list is quoted twice: each item is unquoted here into one domain's text,
                // which NetworkDomain then splits into its three fields.
                string[] valueArray = BrariVan.Utility.Common.StringUtility.AnsiQuotedStringToArray(valueExtension);
                foreach (string value in valueArray)
                {
                    string valueReplaced = BrariVan.Utility.Common.StringUtility.FromAnsiQuotedString(value);
                    _domainsCollection.Add(new NetworkDomain(valueReplaced));
                }
            }
        }
        #endregion GetDomainCollectionMethod

        #region SaveChangesCore
		/// <summary>
		/// Saves data if the property has been modified. If the property has not been modified, this function will simply return.
		/// </summary>
		/// <param name="latestComponentRootSection"></param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            if (ConfigurationUpdateFlags[_domainKey])
            {
                DBSession session = DBSession.OpenNew(_credentials);
                try
                {
                    using (session = session.Connect())
                    {
                        // The entry is fetched again by key in this session instead of reusing the
                        // loaded one. The collection text is always stored encrypted, so a list
                        // read as plain text is encrypted on its next save.
                        _domainEntry = ConfigurationEntryDAO.Instance().GetConfigurationEntryByKeyName(session, _domainKey);
                        _domainEntry.ValueExtension = ConfigurationEncryption.Encrypt(_domainsCollection.ToString());
                        session.SaveChanges();
                    }
                }
                finally
                {
                    if (session.IsOpen)
                    {
                        session.Close();
                    }
                }
            }

        }
        #endregion SaveChangesCore

        #region GetDefaultValues
		/// <summary>
		/// Just throws an exception. This function is not supported for the NetworkDomainConfigurationHandler
		/// </summary>
		/// <returns></returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new System.NotSupportedException("GetDefaultValues not supported for this panel.");
        }
        #endregion GetDefaultValues
    }
}
