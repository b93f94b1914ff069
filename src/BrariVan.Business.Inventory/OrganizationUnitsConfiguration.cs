/*
 * Loads a list of organization units from one database configuration entry as soon as the object
 * is built, and writes the list back when changes are saved. The constructor opens its own session
 * with the given credentials, so building the object already touches the database. When the entry
 * is missing it is created there with an empty value. Only assigning a different collection object
 * through the property raises the key's update flag, and SaveChangesCore writes nothing unless
 * that flag is set. Adding to or removing from the current collection does not raise it.
 */
using System.Collections;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.DAO.Configuration;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// The organization units scanned by asset discovery, kept in one configuration entry as the text of an
    /// <see cref="OrganizationUnitsCollection"/>.
    /// </summary>
    public class OrganizationUnitsConfiguration : ConfigurationDataHandler
    {
        /// <summary>
        /// The same string names the stored entry and indexes the update flags.
        /// </summary>
        private static readonly string _organizationUnitsKey = "AMUnScheduledOrganizationUnitList";

        private OrganizationUnitsCollection _organizationUnitsCollection;
        /// <summary>
        /// Kept so that the load and each save can open a new session of their own.
        /// </summary>
        private SecurityCredentials _credentials;

        public OrganizationUnitsCollection OrganizationUnitsCollection
        {
            get
            {
                return _organizationUnitsCollection;
            }
            set
            {
                // This is a reference comparison. Assigning the object already held, even after
                // its contents changed, leaves the flag as it was.
                if (!(ReferenceEquals(_organizationUnitsCollection, value)))
                {
                    _organizationUnitsCollection = value;
                    ConfigurationUpdateFlags[_organizationUnitsKey] = true;
                }
            }
        }

        #region Constructor

        /// <summary>
        /// The read happens here, so the credentials must be able to open a session at construction
        /// time.
        /// </summary>
        internal OrganizationUnitsConfiguration(SecurityCredentials credentials) : base(string.Empty)
        {
            _credentials = credentials;
            GetOrganizationUnitsCollection();
        }
        #endregion Constructor

        #region GetOrganizationUnitsCollection
        /// <summary>
        /// Reads the entry, creating it when missing, and parses each organization unit into the collection.
        /// </summary>
        private void GetOrganizationUnitsCollection()
        {
            // Starts empty, so an empty stored value leaves the collection empty.
            _organizationUnitsCollection = new OrganizationUnitsCollection();
            ConfigurationEntry organizationUnitsEntry;

            DBSession session = DBSession.OpenNew(_credentials);
            try
            {
                // The session variable is replaced by the connected session, so the finally below
                // closes that one if it is still open.
                using (session = session.Connect())
                {
                    IList keyList = new ArrayList();
                    keyList.Add(_organizationUnitsKey);
                    // The DAO takes a list of key names; only this one key is asked for.
                    ConfigurationEntryCollection configEntryCollection = ConfigurationEntryDAO.Instance().FindConfigurationEntriesByKeyName(session, keyList);

                    // A missing entry is created with an empty value, the asset discovery type and
                    // the text data type. It is saved at once so that SaveChangesCore can later
                    // fetch it by key.
                    if (configEntryCollection.ContainsEntryWithKeyName(_organizationUnitsKey))
                    {
                        organizationUnitsEntry = configEntryCollection[_organizationUnitsKey];
                    }
                    else
                    {
                        organizationUnitsEntry = new ConfigurationEntry();
                        organizationUnitsEntry.Key = _organizationUnitsKey;
                        organizationUnitsEntry.ValueExtension = string.Empty;
                        organizationUnitsEntry.ConfigurationType = ConfigurationTypeDAO.Instance().GetAssetDiscoveryType(session);
                        organizationUnitsEntry.ConfigurationDataType = ConfigurationDataTypeDAO.Instance().GetTextDataType(session);
                        ConfigurationEntryDAO.Instance().Persist(session, organizationUnitsEntry);
                        session.SaveChanges();
                    }
                }
            }
            finally
            {
                if (session.IsOpen)
                {
                    session.Close();
                }
            }

            // Parsing uses the entry object already read and runs after the session is closed.
            string valueExtension = organizationUnitsEntry.ValueExtension;
            if (!string.IsNullOrEmpty(valueExtension))
            {
                // The value must be at least two characters long; its first and last characters
                // are dropped as outer quotes. Example: "Sales","Labs" becomes Sales","Labs, and
                // splitting on "," with the quotes gives Sales and Labs. StringSplitOptions.None
                // keeps empty pieces, so a stored "" adds one unit with an empty name.
                string[] valueArray = valueExtension.Substring(1, valueExtension.Length - 2).Split(new string[] { "\",\"" }, System.StringSplitOptions.None);
                foreach (string value in valueArray)
                {
                    _organizationUnitsCollection.Add(new OrganizationUnit(value));
                }
            }
        }
        #endregion GetOrganizationUnitsCollection

        #region SaveChangesCore
        /// <summary>
        /// Saves the collection if it has been replaced.
        /// </summary>
        /// <param name="latestComponentRootSection"></param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            // Runs only while the key's flag is set, which the property setter does.
            if (ConfigurationUpdateFlags[_organizationUnitsKey])
            {
                DBSession session = DBSession.OpenNew(_credentials);
                try
                {
                    using (session = session.Connect())
                    {
                        // Looks the entry up again in a new session and stores the collection's
                        // text form, which the loader above must be able to parse back.
                        ConfigurationEntryDAO.Instance().GetConfigurationEntryByKeyName(session, _organizationUnitsKey).ValueExtension = _organizationUnitsCollection.ToString();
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
        /// Not supported for the organization units.
        /// </summary>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            // Always throws, so this handler cannot supply default values.
            throw new System.NotSupportedException("GetDefaultValues not supported for this panel.");
        }
        #endregion GetDefaultValues
    }
}
