/*
 * Reads and writes the MergeIdleTime entry in the Audit section of the AuditConfig system
 * configuration section. The constructor loads the value once through a temporary INI file. The
 * setter raises a dirty flag only on a real change, and SaveChangesCore rewrites the stored
 * section only when that flag is set. MacAuditCommunicationsDataHandler uses the same AuditConfig
 * locator key and edits the Mac section of that stored INI content.
 */
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;

namespace BrariVan.Business.Inventory
{
    public class MergePerformanceConfiguration : ConfigurationDataHandler
    {
        #region Private Fields

        private static readonly string _mergePerformanceConfigKey = "AuditConfig";
        /// <summary>
        /// Name of the temporary INI file, not a key in the configuration store.
        /// </summary>
        private static readonly string _mergePerformanceConfigFileName = "AuditConfig";
        private static readonly string _mergePerformanceAuditSectionName = "Audit";
        private static readonly string _mergeIdleTimeKey = "MergeIdleTime";
        #endregion Private Fields

        #region Private Properties

        /// <summary>
        /// The locator is created on first use and cached, so load and save share one instance.
        /// </summary>
        private ConfigurationLocator MergePerformanceConfigLocator
        {
            get
            {
                if (_mergePerformanceConfigLocator == null)
                {
                    _mergePerformanceConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_mergePerformanceConfigKey);
                }

                return _mergePerformanceConfigLocator;
            }
        }

        private ConfigurationLocator _mergePerformanceConfigLocator;
        /// <summary>
        /// Stays zero when the section is missing or the entry is absent or not an integer.
        /// </summary>
        private int _mergeIdleTime;
        #endregion Private Properties

        #region Public Properties

        public int MergeIdleTime
        {
            get
            {
                return _mergeIdleTime;
            }
            set
            {
                // Assigning the current value raises no flag, so a save after it writes nothing.
                if (_mergeIdleTime != value)
                {
                    _mergeIdleTime = value;
                    ConfigurationUpdateFlags[_mergeIdleTimeKey] = true;
                }
            }
        }
        #endregion Public Properties

        #region Constructor
        public MergePerformanceConfiguration()
            : base(string.Empty)
        {
            LoadMergePerformanceConfiguration();
        }
        #endregion Constructor
        #region Private Methods
		#region LoadMergePerformanceConfiguration
		/// <summary>
		/// Loads all of the data from the ini file.
		/// </summary>
        private void LoadMergePerformanceConfiguration()
        {
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection rootSection = configuration.GetRootSection(MergePerformanceConfigLocator);

                if (rootSection != null)
                {
                    INIWrapper iniFile = INIHandler.ConvertByteArrayToFile(_mergePerformanceConfigFileName, rootSection.ConfigurationData.Content);

                    // TryParse leaves zero on failure; the temporary file is deleted right after
                    // this single read.
                    int.TryParse(iniFile.GetINIValue(_mergePerformanceAuditSectionName, _mergeIdleTimeKey), out _mergeIdleTime);
                    iniFile.DeleteTemporaryINIFile();
                }
            }
        }
		#endregion
        #endregion Private Methods

        #region Protected Members
		#region SaveChangesCore
		/// <summary>
		/// Saves all of the data from the object to the ini file if the property is set to "dirty".
		/// </summary>
		/// <param name="latestComponentRootSection"></param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                // The section is fetched again at save time, so the edit starts from the content
                // stored now rather than the content loaded earlier, and only the MergeIdleTime
                // key is written into it.
                ConfigurationSection rootSection = configuration.GetRootSection(MergePerformanceConfigLocator);

                if (rootSection != null)
                {
                    INIWrapper iniFile = INIHandler.ConvertByteArrayToFile(_mergePerformanceConfigFileName, rootSection.ConfigurationData.Content);

                    try
                    {
                        // Without the flag nothing is stored, although the temporary file is still
                        // created and then removed in the finally block.
                        if (ConfigurationUpdateFlags[_mergeIdleTimeKey])
                        {
                            iniFile.WriteINIValue(_mergePerformanceAuditSectionName, _mergeIdleTimeKey, _mergeIdleTime.ToString());
                            // Converting the edited file back to bytes and calling SetSection is
                            // what persists the change; WriteINIValue alone alters only the
                            // temporary file.
                            rootSection.ConfigurationData.Content = INIHandler.ConvertINIFileToByteArray(iniFile);
                            configuration.SetSection(MergePerformanceConfigLocator, rootSection);
                        }
                    }
                    finally
                    {
                        if (iniFile != null)
                        {
                            iniFile.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }
		#endregion
        #endregion Protected Members

        #region Public Methods
		#region GetDefault
		/// <summary>
		/// This function just throws an exception. There is no need to support GetDefault
		/// </summary>
		/// <returns></returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }
		#endregion
        #endregion Public Methods
    }
}
