using BrariVan.Core.Configuration;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the setup credentials tab of the component configuration.
    /// It holds no values of its own yet: it reads the component configuration and has nothing to save.
    /// </summary>
    public class SetupCredentialsConfiguration : ConfigurationDataHandler
    {
        #region Constructors

        internal SetupCredentialsConfiguration()
            : base(typeof(Inventory).Namespace)
        {
        }

        #endregion

        #region ConfigurationDataHandler Overrides

        public override ConfigurationDataHandler GetDefaultValues()
        {
            SetupCredentialsConfiguration defaultConfig = new SetupCredentialsConfiguration();
            defaultConfig.RestoreDefaultValues();
            return defaultConfig;
        }

        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
        }

        #endregion
    }
}
