/*
 * Keeps the unscheduled IP address ranges as one semicolon-separated string in a database
 * configuration entry and exposes them as an IpAddressCollection. The constructor opens a
 * DBSession from the given credentials and loads the entry; if the key is absent it first creates
 * an empty entry, then parses any stored value into IpAddress items. Reading or replacing
 * IPAddressCollection flags the key, and SaveChangesCore then fetches the entry again and writes
 * the collection's ToString back. Dispose closes the session and releases the objects it holds.
 */
using System;
using System.Collections.Generic;
using BrariVan.Core.Configuration;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Credential;
using System.Collections;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Object that holds the IpAddresse information.
    /// </summary>
    public class IpAddressConfiguration : ConfigurationDataHandler
    {
        #region Constants
        /// <summary>
        /// Used both as the configuration entry key in the database and as the
        /// ConfigurationUpdateFlags key.
        /// </summary>
        private static readonly string _ipAddressKey = "AMUnScheduledIPAddressRanges";
        #endregion

        #region Member Variables
        private SecurityCredentials _credential;
        /// <summary>
        /// Each database step replaces this field with the result of Connect inside a using block;
        /// Dispose closes whatever the field holds last.
        /// </summary>
        private DBSession _dbSession;
        private ConfigurationEntry _ipAddressConfigurationEntry;
        private IpAddressCollection _ipAddressCollection;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the ip address collection that belong to this configuration.
        /// </summary>
        /// <value>The ip address collection.</value>
        public IpAddressCollection IPAddressCollection
        {
            get
            {
                if (_ipAddressCollection == null)
                {
                    _ipAddressCollection = new IpAddressCollection();
                }
                // Every read marks the key as changed, because callers can add or remove items on
                // the returned collection without going through the setter; as a result, a later
                // save writes the value even if nothing was edited.
                ConfigurationUpdateFlags[_ipAddressKey] = true;
                return _ipAddressCollection;
            }
            set
            {
                // The comparison is by reference, so setting the same instance again does not flag
                // the key here.
                if (_ipAddressCollection != value)
                {
                    _ipAddressCollection = value;
                    ConfigurationUpdateFlags[_ipAddressKey] = true;
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="IpAddressConfiguration"/> class.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        internal IpAddressConfiguration(SecurityCredentials credentials)
            : base(string.Empty)
        {
            _credential = credentials;
            // The session is opened before loading because GetIpAddressCollection connects through
            // it.
            _dbSession = DBSession.OpenNew(credentials);
            GetIpAddressCollection();
        }
        #endregion

        #region Private Methods
        private void GetIpAddressCollection()
        {
            using (_dbSession = _dbSession.Connect())
            {
                IList ipAddressKey = new ArrayList();
                ipAddressKey.Add(_ipAddressKey);

                ConfigurationEntryCollection ipAddressEntryCollection =
                    ConfigurationEntryDAO.Instance().FindConfigurationEntriesByKeyName(_dbSession, ipAddressKey);
                if (ipAddressEntryCollection.ContainsEntryWithKeyName(_ipAddressKey))
                {
                    _ipAddressConfigurationEntry = ipAddressEntryCollection[_ipAddressKey];
                }
                else
                {
                    //Create Config Entry
                    using (_dbSession = _dbSession.Connect())
                    {
                        _ipAddressConfigurationEntry = new ConfigurationEntry();
                        _ipAddressConfigurationEntry.Key = _ipAddressKey;
                        _ipAddressConfigurationEntry.ValueExtension = string.Empty;
                        _ipAddressConfigurationEntry.ConfigurationType = ConfigurationTypeDAO.Instance().GetAssetDiscoveryType(_dbSession);
                        _ipAddressConfigurationEntry.ConfigurationDataType = BrariVan.Core.DAO.Configuration.ConfigurationDataTypeDAO.Instance().GetTextDataType(_dbSession);
                        ConfigurationEntryDAO.Instance().Persist(_dbSession, _ipAddressConfigurationEntry);
                        _dbSession.SaveChanges();
                    }
                }

                //We need to build our IPAddressCollection
                if (!string.IsNullOrEmpty(_ipAddressConfigurationEntry.ValueExtension))
                {
                    BuildIpAddressCollection(_ipAddressConfigurationEntry.ValueExtension);
                }
            }
        }

        private void BuildIpAddressCollection(string ipAddresses)
        {
            _ipAddressCollection = new IpAddressCollection();
            string[] ipArray = ipAddresses.Split(new string[] { ";" }, StringSplitOptions.None);
            foreach (string ip in ipArray)
            {
                _ipAddressCollection.Add(new IpAddress(ip));
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Saves the changes core.
        /// </summary>
        /// <param name="latestComponentRootSection">The latest component root section.</param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            if (ConfigurationUpdateFlags[_ipAddressKey])
            {
                using (_dbSession = _dbSession.Connect())
                {
                    // The entry is looked up again by key in this session, and its ValueExtension
                    // is replaced with the items joined by semicolons, which is the same form
                    // BuildIpAddressCollection parses.
                    _ipAddressConfigurationEntry = ConfigurationEntryDAO.Instance().GetConfigurationEntryByKeyName(_dbSession, _ipAddressKey);
                    _ipAddressConfigurationEntry.ValueExtension = _ipAddressCollection.ToString();
                    _dbSession.SaveChanges();
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets the default values.
        /// </summary>
        /// <returns></returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Dispose()
        {
            // Any exception during teardown is caught and discarded, so Dispose does not throw.
            try
            {
                if (_dbSession != null)
                {
                    _dbSession.Close();
                    _dbSession = null;
                }

                if (_ipAddressCollection != null)
                {
                    _ipAddressCollection.Clear();
                    _ipAddressCollection = null;
                }

                _ipAddressConfigurationEntry = null;
                _credential = null;
            }
            catch (Exception) { }
        }
    }
}
