using System;
using System.Collections.ObjectModel;
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Defines the configuration(s) pertaining to Audit user interaction such as the audit mode and the asset info prompt.
    /// </summary>
    public class UserInteractionConfiguration : ConfigurationDataHandler
    {
        #region Constants

        /// <summary>
        /// The section name to hold User Interaction configurations.
        /// </summary>
        private const string _auditUserInteractionSectionName = "AuditUserInteraction";
        
        /// <summary>
        /// Supported Audit modes.
        /// </summary>
        private const string _auditModesParamterName = "auditModes";
        
        /// <summary>
        /// Supported Audit mode value key.
        /// </summary>
        private const string _auditModeValueKey = "valueDetails";
        
        /// <summary>
        /// Supported Audit mode value id.
        /// </summary>
        private const string _auditModeValueId = "id";
        
        /// <summary>
        /// Supported Audit mode metadata id.
        /// </summary>
        private const string _auditModeMetadataId = "metadataID";
        
        /// <summary>
        /// Supported Asset info prompts.
        /// </summary>
        private const string _assetInfoPromptsParameterName = "assetInfoPrompts";

        /// <summary>
        /// Represents the 'Audit' section in Audit configuration file
        /// </summary>
        private static readonly string _auditSectionName = "Audit";

        /// <summary>
        /// Represents the key 'RunState' in the Audit configuration file
        /// </summary>
        private static readonly string _runStateKey = "RunState";

        /// <summary>
        /// Represents the prompt key name in the Audit configuration file
        /// </summary>
        private static readonly string _assetInfoPromptKey = "InfoPrompt";
       
        /// <summary>
        /// This name is handed to INIHandler when the audit configuration bytes are turned into a
        /// temporary INI file for reading and writing.
        /// </summary>
        private static readonly string _auditConfigFileName = "auditcfg";
        
        /// <summary>
        /// This locator key points at the separate audit configuration, not at this component's own
        /// section, which is keyed by the Inventory namespace.
        /// </summary>
        private static readonly string _auditConfigLocatorKey = "AuditConfig";

        #endregion

        #region Members

        private ConfigurationLocator _auditConfigLocator;
        /// <summary>
        /// This field holds RunState from the audit INI. It reads 0 when the value is missing or
        /// not an integer, because int.TryParse writes 0 on failure.
        /// </summary>
        private int _selectedAuditMode;
        private int _selectedAssetInfoPrompt;
        private AuditModeCollection _auditModesCollection;
        private AssetInfoPromptCollection _assetInfoPromptsCollection;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Audit configuration locator to get the Audit configuration
        /// </summary>
        private ConfigurationLocator AuditConfigLocator
        {
            get
            {
                // The locator is created on first use and then reused for every read and save.
                if(_auditConfigLocator == null)
                {
                    _auditConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_auditConfigLocatorKey);                  
                }

                return _auditConfigLocator;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="int"/> value representing the selected audit mode.
        /// </summary>
        /// <value>
        /// An <see cref="int"/> value representing the selected audit mode.
        /// </value>
        public int SelectedAuditMode
        {
            get
            {
                return _selectedAuditMode;
            }
            set
            {
                // The update flag is set only when the value really changes, so saving leaves
                // RunState untouched when nothing changed.
                if (_selectedAuditMode != value)
                {
                    _selectedAuditMode = value;
                    // This key must match the one SaveChangesCore checks, or the change is never
                    // written.
                    ConfigurationUpdateFlags[_runStateKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="int"/> value representing the selected asset info prompt.
        /// </summary>
        /// <value>
        /// An <see cref="int"/> value representing the selected asset info prompt.
        /// </value>
        public int SelectedAssetInfoPrompt
        {
            get
            {
                return _selectedAssetInfoPrompt;
            }
            set
            {
                // Assigning the same value again sets no flag, so InfoPrompt is not rewritten on
                // save.
                if (_selectedAssetInfoPrompt != value)
                {
                    _selectedAssetInfoPrompt = value;
                    ConfigurationUpdateFlags[_assetInfoPromptKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="AuditMode"/> collection referencing the available Audit modes.
        /// </summary>
        /// <value>
        /// The <see cref="AuditMode"/> collection referencing the available Audit modes.
        /// </value>
        public AuditModeCollection SupportedAuditModes
        {
            get 
            {
                // This never returns null: when the configuration listed no modes, callers get an
                // empty collection.
                if (_auditModesCollection == null)
                {
                    _auditModesCollection = new AuditModeCollection();
                }

                return _auditModesCollection;
            }
        }

        /// <summary>
        /// Gets the <see cref="AssetInfoPrompt"/> collection referencing the available asset info prompts.
        /// </summary>
        /// <value>
        /// The <see cref="AssetInfoPrompt"/> collection referencing the available asset info prompts.
        /// </value>
        public AssetInfoPromptCollection SupportedAssetInfoPrompts
        {
            get 
            {
                if (_assetInfoPromptsCollection == null)
                {
                    _assetInfoPromptsCollection = new AssetInfoPromptCollection();
                }

                return _assetInfoPromptsCollection;
            }
        }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="UserInteractionConfiguration"/> type.
        /// </summary>
        public UserInteractionConfiguration()
            : base(typeof(Inventory).Namespace)
        {
            // Load supported Audit modes and asset info prompts.
            LoadSupportedAuditModesAndAssetInfoPrompts();
            // The supported lists load first from the component configuration, then the current
            // selection is read from the audit INI. The selection is written straight into the
            // backing fields, so construction raises no update flags.
            GetSelectedAuditModeAndAssetInfoPrompt();
        }

        #endregion

        /// <summary>
        /// Gets the selected Audit mode and asset info prompt
        /// </summary>
        public void GetSelectedAuditModeAndAssetInfoPrompt()
        {
            // Get selected Audit mode and asset info prompt from Audit configuration

            using (BrariVan.Core.Configuration.Configuration configuration = ConfigurationFactory.GetInstance())
            {
                // When there is no audit section, both selections keep their current values, which
                // are 0 on a new instance.
                ConfigurationSection auditConfigSection = configuration.GetRootSection(this.AuditConfigLocator);

                if (auditConfigSection != null)
                {
                    // The INI content is parsed through a temporary file, and the finally block
                    // removes that file even if a read throws.
                    INIWrapper iniWrapper = INIHandler.ConvertByteArrayToFile(_auditConfigFileName, auditConfigSection.ConfigurationData.Content);
                    try
                    {
                        // A missing or non-numeric value resets the field to 0 rather than keeping
                        // the earlier selection.
                        int.TryParse(iniWrapper.GetINIValue(_auditSectionName, _runStateKey), out _selectedAuditMode);
                        int.TryParse(iniWrapper.GetINIValue(_auditSectionName, _assetInfoPromptKey), out _selectedAssetInfoPrompt);
                    }
                    finally
                    {
                        if (iniWrapper != null)
                        {
                            iniWrapper.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        #region Private methods

        /// <summary>
        /// Loads supported Audit modes and asset info prompts from the
        /// configuration.
        /// </summary>
        private void LoadSupportedAuditModesAndAssetInfoPrompts()
        {
            // The supported lists come from this component's own configuration, not from the audit
            // INI.
            ConfigurationSection userInteractionSection = base.ComponentRootSection.GetSubsection(_auditUserInteractionSectionName);

            if (userInteractionSection != null)
            {
                // Load supported Audit modes
                ListConfigurationParameter auditModesParameter = (ListConfigurationParameter)userInteractionSection.GetParameter(_auditModesParamterName);
                // These are shared across both loops. int.TryParse rewrites them on every entry,
                // with 0 on failure, so a bad entry never inherits the previous one's numbers.
                int valueId = 0, metadataId = 0;
                // The direct cast lets null through, so a missing parameter ends here. A parameter
                // of another type would already have thrown InvalidCastException.
                if (auditModesParameter != null)
                {
                    Collection<String> auditModes = auditModesParameter.Value;
                    // Each listed string names a subsection. Names without a subsection are
                    // skipped silently, and a name listed twice is added twice.
                    foreach (String auditModeSubsectionKey in auditModes)
                    {
                        ConfigurationSection auditModeSubsection = userInteractionSection.GetSubsection(auditModeSubsectionKey);
                        if (auditModeSubsection != null)
                        {
                            int.TryParse(auditModeSubsection.GetAttributeValue(_auditModeValueKey, _auditModeValueId), out valueId);
                            int.TryParse(auditModeSubsection.GetAttributeValue(_auditModeValueKey, _auditModeMetadataId), out metadataId);

                            if (_auditModesCollection == null)
                            {
                                _auditModesCollection = new AuditModeCollection();
                            }

                            // Metadata id goes first and value id second.
                            _auditModesCollection.Add(new AuditMode(metadataId, valueId));
                        }
                    }
                }

                // Load supported asset info prompts
                ListConfigurationParameter assetInfoPromptsParameter = (ListConfigurationParameter)userInteractionSection.GetParameter(_assetInfoPromptsParameterName);
                if (assetInfoPromptsParameter != null)
                {
                    Collection<String> assetInfoPrompts = assetInfoPromptsParameter.Value;
                    foreach (String assetInfoPromptSubsectionKey in assetInfoPrompts)
                    {
                        ConfigurationSection assetInfoPromptSubsection = userInteractionSection.GetSubsection(assetInfoPromptSubsectionKey);
                        if (assetInfoPromptSubsection != null)
                        {
                            // Asset info prompts use the same attribute names as audit modes:
                            // valueDetails with id and metadataID.
                            int.TryParse(assetInfoPromptSubsection.GetAttributeValue(_auditModeValueKey, _auditModeValueId), out valueId);
                            int.TryParse(assetInfoPromptSubsection.GetAttributeValue(_auditModeValueKey, _auditModeMetadataId), out metadataId);

                            if (_assetInfoPromptsCollection == null)
                            {
                                _assetInfoPromptsCollection = new AssetInfoPromptCollection();
                            }

                            _assetInfoPromptsCollection.Add(new AssetInfoPrompt(metadataId, valueId));
                        }
                    }
                }
            }
        }

        #endregion

        #region Override(s)

        /// <summary>
        /// Saves any changes in the current <see cref="ConfigurationDataHandler"/> instance using the Configuration API.
        /// </summary>
        /// <param name="latestComponentRootSection">The latest <see cref="ConfigurationSection"/> instance containing the latest data for this <see cref="ConfigurationDataHandler"/> instance.</param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            using (BrariVan.Core.Configuration.Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection auditConfigSection = configuration.GetRootSection(this.AuditConfigLocator);

                if (auditConfigSection != null)
                {
                    INIWrapper iniWrapper = INIHandler.ConvertByteArrayToFile(_auditConfigFileName, auditConfigSection.ConfigurationData.Content);
                    try
                    {
                        // Only flagged keys are written. Every other value in the INI keeps what
                        // was stored.
                        if (ConfigurationUpdateFlags[_runStateKey] == true)
                        {
                            iniWrapper.WriteINIValue(_auditSectionName, _runStateKey, SelectedAuditMode.ToString());
                        }

                        if (ConfigurationUpdateFlags[_assetInfoPromptKey] == true)
                        {
                            iniWrapper.WriteINIValue(_auditSectionName, _assetInfoPromptKey, SelectedAssetInfoPrompt.ToString());
                        }

                        // The edited file is turned back into bytes before SetSection, otherwise
                        // the old content would be saved.
                        auditConfigSection.ConfigurationData.Content = INIHandler.ConvertINIFileToByteArray(iniWrapper);

                        configuration.SetSection(AuditConfigLocator, auditConfigSection);
                    }
                    finally
                    {
                        if (iniWrapper != null)
                        {
                            iniWrapper.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No defaults exist for this handler, so any caller asking for them gets
        /// NotSupportedException.
        /// </summary>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new NotSupportedException("The method or operation is not implemented for this type.");
        }

        #endregion
    }
}
