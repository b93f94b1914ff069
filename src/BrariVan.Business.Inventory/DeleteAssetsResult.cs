using System.Collections.Generic;
using BrariVan.Core.BOM;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the result of a delete assets
    /// </summary>
    public class DeleteAssetsResult : AssetsResult
    {
        #region ctor

        /// <summary>
        /// The parameterless form leaves DeletedAssetIds null until it is set, so readers of a
        /// default-built result must allow for null.
        /// </summary>
        public DeleteAssetsResult():base()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="DeleteAssetsResult" />
        /// </summary>
        /// <param name="deletedAssetIds">The <see cref="IdCollection" />List of assets that were deleted</param>
        /// <param name="failedToLockAssetIds">The <see cref="IdCollection" />List of assets that were failed to be locked</param>
        /// <param name="failedToLockSoftwareTitleAssetIds">The <see cref="IdCollection" />List of assets that have software titles which failed to be locked</param>
        /// <param name="insufficientPermissionAssetIds">The <see cref="IdCollection" />List of assets that the user has no bo.Delete permission to</param>
        /// <param name="effectedItemsCount">The number of items effected by the delete operation</param>
        public DeleteAssetsResult(IdCollection deletedAssetIds, IdCollection failedToLockAssetIds, IdCollection failedToLockSoftwareTitleAssetIds, IdCollection insufficientPermissionAssetIds, int effectedItemsCount) : 
            base (failedToLockAssetIds, failedToLockSoftwareTitleAssetIds, insufficientPermissionAssetIds, effectedItemsCount)
        {
            // There is no null check here, so a null collection is stored as it is and
            // DeletedAssetIds then reads null. The lock, permission and count arguments go to
            // AssetsResult.
            this.DeletedAssetIds = deletedAssetIds;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Deleted Assets Ids
        /// </summary>
        public IdCollection DeletedAssetIds
        {
            // This is public and settable so the result can be built empty and filled in
            // afterwards.
            get;
            set;
        }

        #endregion
    }
}
