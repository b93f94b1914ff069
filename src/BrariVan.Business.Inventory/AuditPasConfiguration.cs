/*
 * Exposes the install and file-share user names and passwords kept in an INI file, which is stored
 * as the content of a hidden system configuration section. The constructor finds the section by
 * key, parses its bytes with AuditPasINIUtility and copies the four values into plain properties
 * that callers may change freely. SaveChangesCore re-reads the stored file, overlays the four
 * current values, takes the helper's encrypted stream and stores those bytes as the new section
 * content. Loading throws when the section is missing, while saving does nothing in that case.
 */
using System;
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;
using System.Security;


namespace BrariVan.Business.Inventory
{
    public class AuditPasConfiguration : ConfigurationDataHandler
    {
        #region members
        /// <summary>
        /// Plain in-memory copies of the four values; nothing is flagged when they change, and
        /// every save writes all four.
        /// </summary>
        private string _installUser;
        private string _installPwd;
        private string _shareUser;
        private string _sharePassword;

        #endregion
        /// <summary>
        /// Locator key for the hidden section that holds the AuditPAS INI content.
        /// </summary>
        private static readonly string _auditPASiniConfigLocatorKey = "AuditPAS";

        // Hidden config locator for AuditPAS.ini.
        private ConfigurationLocator _auditPASiniConfigLocator;

        public AuditPasConfiguration()
            : base(string.Empty)
        {
            // The locator must be resolved before LoadAuditPasFile runs, because the load reads
            // the section through it.
            this._auditPASiniConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_auditPASiniConfigLocatorKey);
            AuditPasINIUtility iniFile = LoadAuditPasFile();
            this.InstallUserName = iniFile.InstallUserName;
            this.InstallPassword = iniFile.InstallPassword;
            this.ShareUserName = iniFile.ShareUserName;
            this.SharePassword = iniFile.SharePassword;
        }

        private AuditPasINIUtility LoadAuditPasFile()
        {
            using (BrariVan.Core.Configuration.Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection auditPasIniRootSection = configuration.GetRootSection(_auditPASiniConfigLocator);
                // A missing section raises an exception, so constructing this object fails instead
                // of yielding empty values.
                if (auditPasIniRootSection != null)
                {
                    byte[] fileBytes = auditPasIniRootSection.ConfigurationData.Content;
                    // The helper is built directly from the section's raw bytes.
                    return new AuditPasINIUtility(fileBytes);
                }
                else
                {
                    throw new ApplicationException("AuditPAS.ini root section fetched was null.");
                }
            }
        }
        #region properties
        /// <summary>
        /// Password for file share
        /// </summary>
        public string SharePassword
        {
            set
            {
                this._sharePassword = value;
            }
            get
            {
                return this._sharePassword;
            }
        }
        /// <summary>
        /// UserName for file share
        /// </summary>
        public string ShareUserName
        {
            set
            {
                this._shareUser = value;
            }
            get
            {
                return this._shareUser;
            }
        }
        /// <summary>
        /// user name for installation
        /// </summary>
        public string InstallUserName
        {
            set
            {
                this._installUser = value;
            }
            get
            {
                return this._installUser;
            }
        }
        /// <summary>
        /// user password for installation
        /// </summary>
        public string InstallPassword
        {
            set
            {
                this._installPwd = value;
            }
            get
            {
                return this._installPwd;
            }
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Method for restoring default value for auditPAS configuration
        /// </summary>
        /// <returns></returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new NotSupportedException("GetDefaultValues not supported for this panel.");
        }
        /// <summary>
        /// Method for save the changes made for the AuditPAS configuration
        /// </summary>
        /// <param name="latestComponentRootSection"></param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            using (BrariVan.Core.Configuration.Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection auditPasIniRootSection = configuration.GetRootSection(_auditPASiniConfigLocator);
                // The section is checked here and fetched again inside LoadAuditPasFile; when it
                // is null the save is skipped without an error.
                if (auditPasIniRootSection != null)
                {
                    // The save starts from the file as stored now, and only these four values are
                    // set from this object before it is encoded again.
                    AuditPasINIUtility iniFile = LoadAuditPasFile();
                    iniFile.InstallUserName = this.InstallUserName;
                    iniFile.InstallPassword = this.InstallPassword;
                    iniFile.ShareUserName = this.ShareUserName;
                    iniFile.SharePassword = this.SharePassword;
                    // The stream is read in one call into an array sized to its length and then
                    // closed; the length is cast to int, so the content must fit in an int-sized
                    // array.
                    System.IO.Stream IOStream = iniFile.EncryptedFile();
                    byte[] byteArr = new byte[IOStream.Length];
                    IOStream.Read(byteArr, 0, (int)IOStream.Length);
                    IOStream.Close();
                    auditPasIniRootSection.ConfigurationData.Content = byteArr;
                    // The updated section is stored back under the same locator while the
                    // configuration instance is still open.
                    configuration.SetSection(_auditPASiniConfigLocator, auditPasIniRootSection);
                }
            }
        }
        #endregion
    }
}
