/*
 * Holds four text settings for an audit scan: a file capture user, a software file system root,
 * file types and file extensions. All four are kept in the "Mac" section of INI text stored under
 * the locator key "AuditConfig". The constructor loads them through
 * LoadDefaultAuditScanCriteriaInformation, which fills the backing fields directly. Property
 * setters flag each changed key in ConfigurationUpdateFlags, and SaveChangesCore writes just those
 * flagged keys into a freshly read copy of the stored INI before putting it back. Both paths go
 * through a temporary INI file that is deleted in a finally block.
 */
#region Using Directives
using System;

using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;

#endregion // Using Directives

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the Audit Scan Criteria Configuration.
    /// </summary>
    public class AuditScanCriteriaConfiguration : ConfigurationDataHandler
    {
        /// <summary>
        /// Name passed to INIHandler when the stored bytes are turned into an INIWrapper for
        /// reading or editing.
        /// </summary>
        private static readonly string _auditConfigFileName         = "auditcfg";
        private static readonly string _auditConfigLocatorKey       = "AuditConfig";
        /// <summary>
        /// All four keys are read from and written to this one section.
        /// </summary>
        private static readonly string _auditSectionName            = "Mac";
        /// <summary>
        /// Each key name is also the key into ConfigurationUpdateFlags, linking a setter to its
        /// write in SaveChangesCore.
        /// </summary>
        private static readonly string _fileCaptureUserKey          = "FileCaptureUser";
        private static readonly string _softwareFileSystemRootKey   = "SoftwareFileSystemRoot";
        private const string _fileTypesKey                          = "FileTypes";
        private const string _fileExtensionsKey                     = "FileExtensions";

        /// <summary>
        /// These start as empty strings, which is what the properties return if the stored section
        /// is not found at load time.
        /// </summary>
        private string _selectedFileCaptureUser = "";
        private string _selectedSoftwareFileSystemRoot = "";
        private string _selectedFileTypes = "";
        private string _selectedFileExtensions = "";

        /// <summary>
        /// Constructor method.
        /// </summary>
        public AuditScanCriteriaConfiguration()
            : base(String.Empty)
        {
            LoadDefaultAuditScanCriteriaInformation();
        }

        #region Properties

        public string SelectedFileCaptureUser
        {
            get
            {
                return this._selectedFileCaptureUser;
            }

            set
            {
                // String != compares by value, so assigning equal text does not flag the key for
                // saving.
                if (this._selectedFileCaptureUser != value)
                {
                    this._selectedFileCaptureUser = value;

                    ConfigurationUpdateFlags[_fileCaptureUserKey] = true;
                }
            }
        }

        public string SelectedSoftwareFileSystemRoot
        {
            get
            {
                return this._selectedSoftwareFileSystemRoot;
            }

            set
            {
                if (this._selectedSoftwareFileSystemRoot != value)
                {
                    this._selectedSoftwareFileSystemRoot = value;

                    ConfigurationUpdateFlags[_softwareFileSystemRootKey] = true;
                }
            }
        }

        public string SelectedFileTypes
        {
            get
            {
                return this._selectedFileTypes;
            }

            set
            {
                if (this._selectedFileTypes != value)
                {
                    this._selectedFileTypes = value;

                    ConfigurationUpdateFlags[_fileTypesKey] = true;
                }
            }
        }

        public string SelectedFileExtensions
        {
            get
            {
                return this._selectedFileExtensions;
            }

            set
            {
                if (this._selectedFileExtensions != value)
                {
                    this._selectedFileExtensions = value;

                    ConfigurationUpdateFlags[_fileExtensionsKey] = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// This method is public, so it can be called again to reload the stored values. Because it
        /// writes the fields and not the properties, a reload sets no change flags and leaves any
        /// existing flags as they were, so a key flagged earlier will then save the reloaded value.
        /// </summary>
        public void LoadDefaultAuditScanCriteriaInformation()
        {
            ConfigurationLocator auditConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_auditConfigLocatorKey);

            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection section = configuration.GetRootSection(auditConfigLocator);

                // A missing section leaves the current field values unchanged.
                if (section != null)
                {
                    byte[] auditConfigurationDataContent = section.ConfigurationData.Content;
                    INIWrapper auditConfigurationData = INIHandler.ConvertByteArrayToFile(_auditConfigFileName, auditConfigurationDataContent);


                    try
                    {
                        // Values are copied as GetINIValue returns them, with no trimming or
                        // validation.
                        this._selectedFileCaptureUser = auditConfigurationData.GetINIValue(_auditSectionName, _fileCaptureUserKey);
                        this._selectedSoftwareFileSystemRoot = auditConfigurationData.GetINIValue(_auditSectionName, _softwareFileSystemRootKey);
                        this._selectedFileTypes = auditConfigurationData.GetINIValue(_auditSectionName, _fileTypesKey);
                        this._selectedFileExtensions = auditConfigurationData.GetINIValue(_auditSectionName, _fileExtensionsKey);
                    }
                    finally
                    {
                        if (auditConfigurationData != null)
                        {
                            auditConfigurationData.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save all changes made to the component configuration to a latest component configuration.
        /// </summary>
        /// <param name="latestComponentRootSection">The latest component configuration root section to apply the changes on.</param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            // The section is fetched afresh here rather than reused from the load step, so keys
            // changed elsewhere since then are kept and only flagged keys are overwritten.
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationLocator auditConfigurationLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_auditConfigLocatorKey);
                ConfigurationSection auditConfigurationSection = configuration.GetRootSection(auditConfigurationLocator);
                // With no section there is nothing to update, so the method returns without
                // writing or raising an error.
                if (auditConfigurationSection == null)
                {
                    return;
                }

                byte[] auditConfigurationDataContent = auditConfigurationSection.ConfigurationData.Content;
                INIWrapper auditConfigurationData = INIHandler.ConvertByteArrayToFile(_auditConfigFileName, auditConfigurationDataContent);

                try
                {

                    // Each key is written only when its setter saw a new value; with no flags set,
                    // the content is stored back unchanged.
                    if (ConfigurationUpdateFlags[_fileCaptureUserKey])
                    {
                        auditConfigurationData.WriteINIValue(_auditSectionName, _fileCaptureUserKey, _selectedFileCaptureUser);
                    }
                    if (ConfigurationUpdateFlags[_softwareFileSystemRootKey])
                    {
                        auditConfigurationData.WriteINIValue(_auditSectionName, _softwareFileSystemRootKey, _selectedSoftwareFileSystemRoot);
                    }
                    if (ConfigurationUpdateFlags[_fileTypesKey])
                    {
                        auditConfigurationData.WriteINIValue(_auditSectionName, _fileTypesKey, _selectedFileTypes);
                    }
                    if (ConfigurationUpdateFlags[_fileExtensionsKey])
                    {
                        auditConfigurationData.WriteINIValue(_auditSectionName, _fileExtensionsKey, _selectedFileExtensions);
                    }

                    // Stores the edited INI back as bytes on the section; SetSection then persists
                    // the section under the same locator it was read from.
                    byte[] content = INIHandler.ConvertINIFileToByteArray(auditConfigurationData);
                    auditConfigurationSection.ConfigurationData.Content = content;

                    configuration.SetSection(auditConfigurationLocator, auditConfigurationSection);
                }
                finally
                {
                    // Runs whether the writes succeed or throw, so the temporary INI file is
                    // removed in both cases.
                    if (auditConfigurationData != null)
                    {
                        auditConfigurationData.DeleteTemporaryINIFile();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default configuration data handler for this business object.
        /// </summary>
        /// <returns>A default configuration data handler for this business object.</returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new NotSupportedException("GetDefaultValues not supported for this panel.");
        }
    }
}
