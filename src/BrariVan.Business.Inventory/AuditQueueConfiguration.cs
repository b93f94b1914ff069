/*
 * Holds three on/off switches for the audit queue. They are read from and written back to INI text
 * stored in a system configuration section found by the locator key "MonitorConfig". The
 * constructor loads the values once. Each property setter records a change flag keyed by the INI
 * key name, and SaveChangesCore later writes only the flagged keys into a freshly fetched copy of
 * the section. Both load and save turn the stored bytes into a temporary INI file through
 * INIHandler, work on it through INIWrapper, and delete it in a finally block; the booleans are
 * stored as the integers 0 and 1.
 */
#region Using Directives

using System;

using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;

#endregion // Using Directives

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents all the properties for the Audit Q configuration.
    /// </summary>
    public class AuditQueueConfiguration : ConfigurationDataHandler
    {
        /// <summary>
        /// Cached locator and root section. Load and save both reassign them from a fresh lookup,
        /// so they hold whatever the latest call fetched rather than state carried between calls.
        /// </summary>
        private ConfigurationLocator _auditCurrentQueueLocator;
        private ConfigurationSection _auditCurrentQueueRootSection;

        /// <summary>
        /// AuditSchedulingConfiguration uses the same locator key and file name, so both classes
        /// edit one stored INI document, each in its own sections.
        /// </summary>
        private static readonly string _auditQueueConfigLocatorKey = "MonitorConfig";
        private static readonly string _auditQueueConfigFileName = "TIMonitor.ini";

        /// <summary>
        /// Only the Enabled key lives in this section; the two refresh keys live under "Audit
        /// Queue". Load and save use the same section for each key, so the pairs must change
        /// together.
        /// </summary>
        private const string  _auditScheduleConfigSectionName              = "Audit Scheduler";

        private const string  _auditQueueConfigSectionName                 = "Audit Queue";

        /// <summary>
        /// These key names are also the keys into ConfigurationUpdateFlags, which ties each setter
        /// to the write it triggers in SaveChangesCore.
        /// </summary>
        private const string  _auditQueueConfigSubSectionEnabledKey        = "Enabled";
        private const string  _auditQueueConfigSubSectionAutoRefreshKey       = "Auto Refresh";
        private const string _auditQueueConfigSubSectionAutoRefreshHistoryKey = "Auto Refresh History";

        private bool _enabled;
        private bool _autoRefresh;
        private bool _autoRefreshHistory;

        /// <summary>
        /// Gets or sets a value indicating whether enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this._enabled;
            }

            set
            {
                // Assigning the current value leaves the flag untouched, so an unchanged setting
                // is not rewritten on save.
                if (this._enabled != value)
                {
                    this._enabled = value;

                    ConfigurationUpdateFlags[_auditQueueConfigSubSectionEnabledKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [auto refresh].
        /// </summary>
        /// <value><c>true</c> if [auto refresh]; otherwise, <c>false</c>.</value>
        public bool AutoRefresh
        {
            get
            {
                return this._autoRefresh;
            }

            set
            {
                if (this._autoRefresh != value)
                {
                    this._autoRefresh = value;

                    ConfigurationUpdateFlags[_auditQueueConfigSubSectionAutoRefreshKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [auto refresh history].
        /// </summary>
        /// <value><c>true</c> if [auto refresh history]; otherwise, <c>false</c>.</value>
        public bool AutoRefreshHistory
        {
            get
            {
                return this._autoRefreshHistory;
            }

            set
            {
                if (this._autoRefreshHistory != value)
                {
                    this._autoRefreshHistory = value;

                    ConfigurationUpdateFlags[_auditQueueConfigSubSectionAutoRefreshHistoryKey] = true;
                }
            }
        }

        /// <summary>
        /// Loads the stored values straight into the fields, bypassing the setters, so a new
        /// instance starts with none of its own change flags set.
        /// </summary>
        public AuditQueueConfiguration()
            : base(string.Empty)
        {
            LoadAuditQueueDetails();
        }

        /// <summary>
        /// Save all changes made to the component configuration to a latest component configuration.
        /// </summary>
        /// <param name="latestComponentRootSection">The latest component configuration root section to apply the changes on.</param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            this._auditCurrentQueueLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_auditQueueConfigLocatorKey);

            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                this._auditCurrentQueueRootSection = configuration.GetRootSection(this._auditCurrentQueueLocator);

                // When the section is not found, nothing is written and the call returns without
                // error.
                if (this._auditCurrentQueueRootSection != null)
                {

                    // Turns the stored bytes into an INIWrapper so keys can be edited by section;
                    // the finally block below cleans up the temporary file even if a write throws.
                    INIWrapper iNIWrapper = INIHandler.ConvertByteArrayToFile(_auditQueueConfigFileName, this._auditCurrentQueueRootSection.ConfigurationData.Content);

                    try
                    {

                        if (ConfigurationUpdateFlags[_auditQueueConfigSubSectionEnabledKey])
                        {
                            // Convert.ToInt32 turns true into 1 and false into 0, the form the
                            // load step parses back.
                            iNIWrapper.WriteINIValue(_auditScheduleConfigSectionName, _auditQueueConfigSubSectionEnabledKey, Convert.ToInt32(Enabled).ToString());
                        }
                        if (ConfigurationUpdateFlags[_auditQueueConfigSubSectionAutoRefreshKey])
                        {
                            iNIWrapper.WriteINIValue(_auditQueueConfigSectionName, _auditQueueConfigSubSectionAutoRefreshKey, Convert.ToInt32(this.AutoRefresh).ToString());
                        }
                        if (ConfigurationUpdateFlags[_auditQueueConfigSubSectionAutoRefreshHistoryKey])
                        {
                            iNIWrapper.WriteINIValue(_auditQueueConfigSectionName, _auditQueueConfigSubSectionAutoRefreshHistoryKey, Convert.ToInt32(this.AutoRefreshHistory).ToString());
                        }

                        // The edited INI is turned back into bytes and stored on the section
                        // before SetSection persists it; skipping either step loses the edits.
                        this._auditCurrentQueueRootSection.ConfigurationData.Content = INIHandler.ConvertINIFileToByteArray(iNIWrapper);

                        configuration.SetSection(this._auditCurrentQueueLocator, this._auditCurrentQueueRootSection);
                    }
                    finally
                    {
                        if (iNIWrapper != null)
                        {
                            iNIWrapper.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Reads the three keys from the stored INI text into the backing fields; if the section is
        /// missing, all three keep their default of false.
        /// </summary>
        private void LoadAuditQueueDetails()
        {
            this._auditCurrentQueueLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_auditQueueConfigLocatorKey);

            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                this._auditCurrentQueueRootSection = configuration.GetRootSection(this._auditCurrentQueueLocator);

                if (this._auditCurrentQueueRootSection != null)
                {
                    INIWrapper iNIWrapper = INIHandler.ConvertByteArrayToFile(_auditQueueConfigFileName, this._auditCurrentQueueRootSection.ConfigurationData.Content);

                    try
                    {
                        int enableState;
                        // If the text does not parse as an integer, TryParse leaves enableState at
                        // 0, so Enabled loads as false.
                        int.TryParse( iNIWrapper.GetINIValue( _auditScheduleConfigSectionName, _auditQueueConfigSubSectionEnabledKey ), out enableState );
                        // Convert.ToBoolean maps any non-zero integer to true: "0" gives false,
                        // while "1" or "2" gives true.
                        this._enabled = Convert.ToBoolean( enableState );

                        int autoRefreshState = 1;
                        // Unlike Enabled, a value that does not parse falls back to 1, so Auto
                        // Refresh loads as true; "0" still loads as false.
                        autoRefreshState = int.TryParse( iNIWrapper.GetINIValue( _auditQueueConfigSectionName, _auditQueueConfigSubSectionAutoRefreshKey ), out autoRefreshState ) ? autoRefreshState : 1;
                        this._autoRefresh = Convert.ToBoolean(autoRefreshState);

                        int autoRefreshHistoryState = 1;
                        // Same fallback to 1 (true) as Auto Refresh.
                        autoRefreshHistoryState = int.TryParse(iNIWrapper.GetINIValue(_auditQueueConfigSectionName, _auditQueueConfigSubSectionAutoRefreshHistoryKey), out autoRefreshHistoryState) ? autoRefreshHistoryState : 1;
                        this._autoRefreshHistory = Convert.ToBoolean(autoRefreshHistoryState);
                    }
                    finally
                    {
                        if (iNIWrapper != null)
                        {
                            iNIWrapper.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }
    }
}
