using System.Collections.Generic;
using BrariVan.Core.BOM;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the result of a retire assets operation.
    /// </summary>
    public class RetireAssetsResult : AssetsResult
    {
        #region ctor

        /// <summary>
        /// The parameterless form leaves RetiredAssetIds null until it is set, so readers of a
        /// default-built result must allow for null.
        /// </summary>
        public RetireAssetsResult()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="RetireAssetsResult" />
        /// </summary>
        /// <param name="retiredAssetIds">The <see cref="IdCollection" />List of assets that were retired</param>
        /// <param name="failedToLockAssetIds">The <see cref="IdCollection" />List of assets that were failed to be locked</param>
        /// <param name="failedToLockSoftwareTitleAssetIds">The <see cref="IdCollection" />List of assets that have software titles which failed to be locked</param>
        /// <param name="insufficientPermissionAssetIds">The <see cref="IdCollection" />List of assets that the user has no bo.Retire permission to</param>
        /// <param name="effectedItemsCount">The number of items effected by the retire operation</param>
        public RetireAssetsResult(IdCollection retiredAssetIds, IdCollection failedToLockAssetIds, IdCollection failedToLockSoftwareTitleAssetIds, IdCollection insufficientPermissionAssetIds, int effectedItemsCount) :
            base(failedToLockAssetIds, failedToLockSoftwareTitleAssetIds, insufficientPermissionAssetIds, effectedItemsCount)
        {
            // There is no null check here, so a null collection is stored as it is and
            // RetiredAssetIds then reads null. The lock, permission and count arguments go to
            // AssetsResult.
            this.RetiredAssetIds = retiredAssetIds;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Retired Assets Ids
        /// </summary>
        public IdCollection RetiredAssetIds { get; set; }

        #endregion
    }
}
