/*
 * Exposes the raw bytes of the Mac audit installer package kept in the MacAuditInstaller system
 * configuration section, as a read-only handler. Each read of MacAuditInstallerPackage opens a new
 * configuration instance and fetches the section again; requests for default values and saving
 * both throw NotSupportedException.
 */
using System;
using BrariVan.Core.Configuration;

namespace BrariVan.Business.Inventory
{
    public class MacAuditInstallerPackageDataHandler : ConfigurationDataHandler
    {
        private const string _macAuditInstallConfigLocatorKey = "MacAuditInstaller";

        private ConfigurationLocator _macAuditInstallConfigurationLocator;

        public MacAuditInstallerPackageDataHandler() : base(string.Empty)
        {
            _macAuditInstallConfigurationLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_macAuditInstallConfigLocatorKey);
        }

        public byte[] MacAuditInstallerPackage
        {
            get
            {
                using (Configuration configuration = ConfigurationFactory.GetInstance())
                {
                    ConfigurationSection rootSection = configuration.GetRootSection(_macAuditInstallConfigurationLocator);
                    // A missing section makes this line throw NullReferenceException, because
                    // rootSection is used without a null check.
                    return rootSection.ConfigurationData.Content;
                }
            }
        }

        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new NotSupportedException("GetDefaultValues not supported for this ConfigurationHandler.");
        }

        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            throw new NotSupportedException("SaveChangesCore not supported for this ConfigurationHandler.");
        }
    }
}
