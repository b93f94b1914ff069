using System;
using System.Collections;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Business.Inventory
{

    /// <summary>
	/// Represents the SNMP community name portion of the configuration managed by this component.
	/// </summary>	
	public class SnmpCommunityNameConfiguration : ConfigurationDataHandler
    {
        #region Private constants
        
		/// <summary>
		/// Represents the configuration key holding the list of SNMP community names.
		/// </summary>
		private static readonly string _snmpCommunityKey = "AMUnScheduledSNMPCommunityList";
		/// <summary>
		/// This value is exposed only through SnmpDefaultValue. Nothing here adds it to the
		/// collection or to the entry.
		/// </summary>
		private static readonly string _snmpDefaultValue = "Public";

        #endregion      

        #region Private members

        /// <summary>
        /// Represents the _credential
        /// </summary>
        private SecurityCredentials _credential;

        /// <summary>
        /// Represents the _dbSession
        /// </summary>
        private DBSession _dbSession;

        /// <summary>
        /// Represents the _snmpCommunityCollection
        /// </summary>
        private SnmpCommunityCollection _snmpCommunityCollection;

        /// <summary>
        /// Represents the _snmpCommunityConfigurationEntry
        /// </summary>
        private ConfigurationEntry _snmpCommunityConfigurationEntry;

        #endregion      

        #region Public properties

        /// <summary>
        /// Gets or sets the SNMPCommunityCollection.
        /// </summary>
        /// <value>An instance of <see cref="SnmpCommunityCollection"/> containing the value for the SNMPCommunityCollection.</value>
        public SnmpCommunityCollection SNMPCommunityCollection
        {
            // Reading does not set the update flag. Changes made in place to the returned
            // collection are not saved unless a different instance is assigned.
            get
            {
                if (_snmpCommunityCollection == null)
                {
                    _snmpCommunityCollection = new SnmpCommunityCollection();
                }

                return _snmpCommunityCollection;
            }
            set
            {
                // != compares references, because neither SnmpCommunityCollection nor
                // Collection<T> overloads the operator.
                if (_snmpCommunityCollection != value)
                {
                    _snmpCommunityCollection = value;
                    ConfigurationUpdateFlags[_snmpCommunityKey] = true;
                }
            }
        }

        /// <summary>
        /// gets the SnmpDefaultValue
        /// </summary>
        public string SnmpDefaultValue
        {
            get
            {
                return _snmpDefaultValue;
            }
        }

        #endregion Public Properties

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        internal SnmpCommunityNameConfiguration(SecurityCredentials credentials)
            : base(string.Empty)
        {
            this._credential = credentials;
            // One session is opened here and reused by every read and save until Dispose closes
            // it.
            _dbSession = DBSession.OpenNew(credentials);
            GetSnmpCummunityCollection();
        }

        #endregion constructors

        #region private methods

        /// <summary>
        /// Gets the SnmpCommunityCollection by getting the SnmpCommunityNames from DB over an DBSession. 
        /// Adds a new entry to DB, if no entries were found.
        /// </summary>
        private void GetSnmpCummunityCollection()
        {
            ArrayList arrList = new ArrayList();
            arrList.Add(_snmpCommunityKey);

            using (_dbSession = _dbSession.Connect())
            {
                ConfigurationEntryCollection configurationEntries = BrariVan.Core.DAO.Configuration.ConfigurationEntryDAO.Instance().FindConfigurationEntriesByKeyName(_dbSession, arrList);

                if (configurationEntries.ContainsEntryWithKeyName(_snmpCommunityKey) == true)
                {
                    _snmpCommunityConfigurationEntry = configurationEntries[_snmpCommunityKey];
                }
                else
                {
                    // Should never occur but adding the entry if somehow the entry does not exist
                    using (_dbSession = _dbSession.Connect())
                    {
                        _snmpCommunityConfigurationEntry = new ConfigurationEntry();
                        _snmpCommunityConfigurationEntry.Key = _snmpCommunityKey;
                        _snmpCommunityConfigurationEntry.ValueExtension = string.Empty;
                        _snmpCommunityConfigurationEntry.ConfigurationType = BrariVan.Core.DAO.Configuration.ConfigurationTypeDAO.Instance().GetAssetDiscoveryType(_dbSession);
                        _snmpCommunityConfigurationEntry.ConfigurationDataType = BrariVan.Core.DAO.Configuration.ConfigurationDataTypeDAO.Instance().GetTextDataType(_dbSession);
                        BrariVan.Core.DAO.Configuration.ConfigurationEntryDAO.Instance().Persist(_dbSession, _snmpCommunityConfigurationEntry);
                        _dbSession.SaveChanges();
                    }
                }
            }

            // An empty value leaves the field null until the property getter creates an empty
            // collection.
            if (String.IsNullOrEmpty(_snmpCommunityConfigurationEntry.ValueExtension) == false)
            {
                BuildSnmpCommunityCollection(_snmpCommunityConfigurationEntry.ValueExtension);
            }
           
        }

        /// <summary>
        /// splits a string of snmp Names to collection of SnmpCommunity objects
        /// </summary>
        /// <param name="snmpCommunities">a string containing SnmpCommunity names seperated by ","</param>
        private void BuildSnmpCommunityCollection(string snmpCommunities)
        {
            // StringSplitOptions.None keeps empty names and nothing is trimmed. For example,
            // "a,,b" gives three communities, and the middle one is empty.
            string[] communities = snmpCommunities.Split(new string[] { "," }, StringSplitOptions.None);
            foreach (string community in communities)
            {
                if (_snmpCommunityCollection == null)
                {
                    _snmpCommunityCollection = new SnmpCommunityCollection();
                }
                _snmpCommunityCollection.Add(new SnmpCommunity(community));
            }
        }

        #endregion private methods

        /// <summary>
		/// Saves any changes in the current <see cref="ConfigurationDataHandler"/> instance using the Configuration API.
		/// </summary>
        /// <param name="latestComponentRootSection">The latest <see cref="ConfigurationSection"/> instance containing the latest data for this <see cref="ConfigurationDataHandler"/> instance.</param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            // The flag is set only by the property setter.
            if (ConfigurationUpdateFlags[_snmpCommunityKey] == true)
            {
                using (_dbSession = _dbSession.Connect())
                {
                    _snmpCommunityConfigurationEntry = BrariVan.Core.DAO.Configuration.ConfigurationEntryDAO.Instance().GetConfigurationEntryByKeyName(_dbSession, _snmpCommunityKey);
                    // The names are stored joined by commas, which is the same format
                    // BuildSnmpCommunityCollection splits.
                    _snmpCommunityConfigurationEntry.ValueExtension = _snmpCommunityCollection.ToString();
                    _dbSession.SaveChanges();
                }
            }
        }

        /// <summary>
        /// This throws a plain Exception rather than NotSupportedException, so a handler that
        /// catches only NotSupportedException does not catch it.
        /// </summary>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Closes the current instance where required.
        /// </summary>
        public void Dispose()
        {
            // Exceptions from Close or Clear are swallowed. After a call that succeeds both fields
            // are null, so a second call does nothing.
            try
            {
                if (_dbSession != null)
                {
                    _dbSession.Close();
                    _dbSession = null;
                }

                if (_snmpCommunityCollection != null)
                { 
                    // Clear empties the collection object itself, so a caller still holding it
                    // from the getter sees it emptied.
                    _snmpCommunityCollection.Clear();
                    _snmpCommunityCollection = null;
                }
               
            }
            catch (Exception)
            {
            }
        }

    }
}
