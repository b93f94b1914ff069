using System.Collections.Generic;
using BrariVan.Core.BOM;
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    #region AssetsResult
    /// <summary>
    /// Base object for various asset manipulation processes that result with a collection of asset ids that do not manage to take an action on.
    /// </summary>
    public abstract class AssetsResult
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        protected AssetsResult()
        {
        }
        /// <summary>
        /// Initializes a new instance of this class with the lists of asset ids that could not be processed.
        /// </summary>
        /// <param name="failedToLockAssetIds">List of asset ids that could not be locked.</param>
        /// <param name="failedToLockSoftwareTitleAssetIds">List of asset ids with software titles that could not be locked.</param>
        /// <param name="insufficientPermissionAssetIds">List of asset ids that the requestor has insufficient permissions to perform the operation with.</param>
        /// <param name="effectedItemsCount">Number of items affected by the operation.</param>
        protected AssetsResult(IdCollection failedToLockAssetIds, IdCollection failedToLockSoftwareTitleAssetIds, IdCollection insufficientPermissionAssetIds, int effectedItemsCount)
        {
            // No argument is checked, so null collections are kept exactly as given and readers of
            // these properties must allow for null. The parameterless constructor leaves every
            // property at its default value, with a count of 0.
            FailedToLockAssetIds = failedToLockAssetIds;
            FailedToLockSoftwareTitleAssetIds = failedToLockSoftwareTitleAssetIds;
            InsufficientPermissionAssetIds = insufficientPermissionAssetIds;
            // The count is stored as passed and is not derived from the id collections, so it need
            // not equal their sizes.
            EffectedItemsCount = effectedItemsCount;
        }
        #endregion

        #region Properties
        /// <summary>
        /// List of asset ids that could not be locked.
        /// </summary>
        public IdCollection FailedToLockAssetIds { get; set; }
        /// <summary>
        /// List of asset ids with software titles that could not be locked.
        /// </summary>
        public IdCollection FailedToLockSoftwareTitleAssetIds { get; set; }
        /// <summary>
        /// List of asset ids that the requestor has insufficient permissions to perform the operation with.
        /// </summary>
        public IdCollection InsufficientPermissionAssetIds { get; set; }
        /// <summary>
        /// Number of items affected by the operation.
        /// </summary>
        public int EffectedItemsCount { get; set; }
        #endregion
    }
    #endregion
}
