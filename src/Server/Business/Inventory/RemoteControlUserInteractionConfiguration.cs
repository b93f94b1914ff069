using BrariVan.Core.Configuration;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the remote control user interaction tab of the component configuration.
    /// It holds no values of its own yet: it reads the component configuration and has nothing to save.
    /// </summary>
    public class RemoteControlUserInteractionConfiguration : ConfigurationDataHandler
    {
        #region Constructors

        internal RemoteControlUserInteractionConfiguration()
            : base(typeof(Inventory).Namespace)
        {
        }

        #endregion

        #region ConfigurationDataHandler Overrides

        public override ConfigurationDataHandler GetDefaultValues()
        {
            RemoteControlUserInteractionConfiguration defaultConfig = new RemoteControlUserInteractionConfiguration();
            defaultConfig.RestoreDefaultValues();
            return defaultConfig;
        }

        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
        }

        #endregion
    }
}
