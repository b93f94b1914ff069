using BrariVan.Core.Configuration;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the scan criteria tab of the component configuration.
    /// It holds no values of its own yet: it reads the component configuration and has nothing to save.
    /// </summary>
    public class ScanCriteriaConfiguration : ConfigurationDataHandler
    {
        #region Constructors

        internal ScanCriteriaConfiguration()
            : base(typeof(Inventory).Namespace)
        {
        }

        #endregion

        #region ConfigurationDataHandler Overrides

        public override ConfigurationDataHandler GetDefaultValues()
        {
            ScanCriteriaConfiguration defaultConfig = new ScanCriteriaConfiguration();
            defaultConfig.RestoreDefaultValues();
            return defaultConfig;
        }

        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
        }

        #endregion
    }
}
