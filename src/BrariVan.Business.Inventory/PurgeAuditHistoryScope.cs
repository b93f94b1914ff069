namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Scope of the purging of the audit history.
    /// </summary>
    public enum PurgeAuditHistoryScope
    {
        /// <summary>
        /// The history of the selected assets will be purged.
        /// </summary>
        SelectedAssets = 0,

        /// <summary>
        /// The history of all the assets in the asset grid will be purged.
        /// </summary>
        AllAssetsInGrid = 1,

        /// <summary>
        /// The history of all the assets will be purged.
        /// </summary>
        AllAssets = 2
    }
}
