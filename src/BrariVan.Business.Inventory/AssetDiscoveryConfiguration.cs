/*
 * Loads the list of network domains stored under one configuration entry key through a database
 * session, lets callers replace that list, and writes it back encrypted. The constructor opens a
 * session from the caller's credentials and fills the collection at once. The entry object fetched
 * then is kept, and SaveChangesCore later updates that same object in place. Assigning
 * NetworkDomains raises the update flag for the key, and SaveChangesCore writes only when that
 * flag is set.
 */
using System;
using System.Collections.Generic;
using BrariVan.Core.Configuration;
using BrariVan.Core.BOM;
using BrariVan.Core.Credential;
using BrariVan.Utility.Common;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.DataAccess;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    public class AssetDiscoveryConfiguration : ConfigurationDataHandler
    {
        /// <summary>
        /// Key name of the configuration entry whose extension value holds the quoted domain list;
        /// the same string is the key in ConfigurationUpdateFlags.
        /// </summary>
        private static readonly string DomainListKey = "AMUnScheduledDomainList";
        private NetworkDomainCollection _networkDomains;
        /// <summary>
        /// Entry fetched during construction; SaveChangesCore writes the encrypted list into this
        /// same object, so it must already be loaded before a save.
        /// </summary>
        private ConfigurationEntry _networkDomainConfigurationEntry;
        private DBSession _dbSession;


        internal AssetDiscoveryConfiguration(SecurityCredentials credentials)
            : base(string.Empty)
        {
            this._dbSession = DBSession.OpenNew(credentials);
            this._networkDomains = new NetworkDomainCollection();
            this.PopulateNetworkDomainCollection();
        }
        public NetworkDomainCollection NetworkDomains
        {
            get
            {
                return _networkDomains;
            }
            set
            {
                _networkDomains = value;
                // In this class only assigning the property marks the list as changed; adding to
                // or removing from the returned collection does not set the flag here.
                this.ConfigurationUpdateFlags[AssetDiscoveryConfiguration.DomainListKey] = true;
            }
        }
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            if (this.ConfigurationUpdateFlags[AssetDiscoveryConfiguration.DomainListKey])
            {
                // The list is turned into text with ToString and encrypted before storing, which
                // the loader undoes with the matching Decrypt call.
                _networkDomainConfigurationEntry.ValueExtension = ConfigurationEncryption.Encrypt(_networkDomains.ToString());
                // The session reconnected here is disposed at the end of the block, and the
                // updated entry is persisted through SaveChanges on it.
                using (this._dbSession = this._dbSession.Connect())
                {
                   this._dbSession.SaveChanges();
                }
            }
        }

        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region Utilities


        private void PopulateNetworkDomainCollection()
        {
            // The session is reconnected only for this lookup, which finds the entry by its key
            // name.
            using (this._dbSession = this._dbSession.Connect())
                this._networkDomainConfigurationEntry = ConfigurationEntryDAO.Instance().GetConfigurationEntryByKeyName(this._dbSession, AssetDiscoveryConfiguration.DomainListKey);
            String domainStr = _networkDomainConfigurationEntry.ValueExtension;
            // A null or empty stored value leaves the collection empty.
            if (string.IsNullOrEmpty(domainStr) == false)
            {
                // a list saved before the lists were encrypted is plain text, and starts with a quote
                if (!domainStr.StartsWith("\""))
                    domainStr = ConfigurationEncryption.Decrypt(domainStr);
                // The text is split as an ANSI-quoted list, and each item is unquoted again before
                // it becomes a NetworkDomain.
                string[] tempDomainList = StringUtility.AnsiQuotedStringToArray(domainStr);
                foreach (string domainBuff in tempDomainList)
                {
                    this._networkDomains.Add(new NetworkDomain(StringUtility.FromAnsiQuotedString(domainBuff)));
                }
            }
        }
        #endregion
    }
}
