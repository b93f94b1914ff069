/*
 * Reads the asset clean-up batch sizes from the AssetMonitor subsection of the inventory
 * component's configuration. The constructor looks the subsection up once. Each property then
 * reads an attribute of the cleanUpDeletedAssets parameter on every access and falls back to a
 * fixed default, with a warning, when the text does not parse as an integer.
 */
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common.Logging;
using BrariVan.Utility.Common;
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents an API for the AssetMonitor configuration tab
    /// </summary>
    public class AssetMonitorConfiguration : ConfigurationDataHandler
    {
        #region Members

        /// <summary>
        /// Subsection fetched once in the constructor; both batch-size getters read their
        /// attributes from it.
        /// </summary>
        ConfigurationSection _assetMonitorConfig;
        #endregion
        #region Properties

        /// <summary>
        /// The # of Assets to delete per batch.
        /// </summary>
        public int DeleteBatchSize
        {
            get
            {
                /*By default, delete 10,000 assets at a given time*/
                int deleteBatchSize = DefaultDeleteBatchSize;
                string deleteBatchSizeStr = _assetMonitorConfig.GetAttributeValue(
                    AssetMonitorConfiguration.CleanUpDeletedAssetsParameterName, AssetMonitorConfiguration.DeleteBatchSizeAttributeName);

                // TryParse sets the out value to zero on failure, so the default is assigned again
                // here: a missing attribute or text such as "10k" gives 10000, while "0" or a
                // negative number parses and is returned unchanged.
                if (!int.TryParse(deleteBatchSizeStr, out deleteBatchSize))
                {
                    deleteBatchSize = DefaultDeleteBatchSize;
                    Log.Warn("Invalid deleteBatchSize: {0}. Using default value: {1}", deleteBatchSizeStr, deleteBatchSize);
                }
                return deleteBatchSize;
            }
        }

        /// <summary>
        /// The # of Audits to delete per batch.
        /// </summary>
        public int DeleteAuditsBatchSize
        {
            get
            {
                /*By default, delete 50 audits at a given time*/
                int deleteBatchSize = DefaultDeleteAuditsBatchSize;
                string deleteBatchSizeStr = _assetMonitorConfig.GetAttributeValue(
                    AssetMonitorConfiguration.CleanUpDeletedAssetsParameterName, AssetMonitorConfiguration.DeleteAuditsBatchSizeAttributeName);

                // Same fallback as the asset batch size: an empty or unparsable value yields 50
                // and logs a warning, and any parsable integer, zero included, is returned as is.
                if (!int.TryParse(deleteBatchSizeStr, out deleteBatchSize))
                {
                    deleteBatchSize = DefaultDeleteAuditsBatchSize;
                    Log.Warn("Invalid deleteAuditsBatchSize: {0}. Using default value: {1}", deleteBatchSizeStr, deleteBatchSize);
                }
                return deleteBatchSize;
            }
        }
        #endregion
        #region Constants
        private const string AssetMonitorSectionName = "AssetMonitor";
        private const string CleanUpDeletedAssetsParameterName = "cleanUpDeletedAssets";
        private const string DeleteBatchSizeAttributeName = "deleteBatchSize";
        private const string DeleteAuditsBatchSizeAttributeName = "deleteAuditsBatchSize";
        private const int DefaultDeleteBatchSize = 10000;
        private const int DefaultDeleteAuditsBatchSize = 50;

        #endregion

        #region Constructors
        /// <summary>
        /// The base constructor gets the namespace of the Inventory type as the component name, and
        /// the AssetMonitor subsection is then taken from that component's root section.
        /// </summary>
        internal AssetMonitorConfiguration() :
            base(typeof(Inventory).Namespace)
        {
            // Read in related parameters
            _assetMonitorConfig = base.ComponentRootSection.GetSubsection(AssetMonitorConfiguration.AssetMonitorSectionName);
        }

        #endregion
        #region ConfigurationDataHandler  Overrides

        public override ConfigurationDataHandler GetDefaultValues()
        {
            // A fresh instance is built so that defaults are restored on it and not on this
            // instance.
            AssetMonitorConfiguration defaultConfig = new AssetMonitorConfiguration();
            defaultConfig.RestoreDefaultValues();
            return defaultConfig;
        }

        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
        }

        #endregion
    }
}
