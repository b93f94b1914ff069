using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Barcode;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Barcode;
using BrariVan.Core.DAO.Common;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;

namespace BrariVan.Business.Inventory
{
    public partial class InventorySecureDelegator
    {
        #region Asset Operations (J5-J9)

        public Asset BuildAsset(SecurityCredentials credentials, DBSession session, AssetTypeInfo assetTypeInfo)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: BuildAsset");
        }

        public Asset BuildAsset(SecurityCredentials credentials, DBSession session, AssetTypeInfo assetTypeInfo, bool useMetadataDefaultValues)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: BuildAsset");
        }

        public bool CanChangeSystemAssetType(SecurityCredentials credentials, DBSession session, Asset asset)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: CanChangeSystemAssetType");
        }

        public void PersistAsset(SecurityCredentials credentials, DBSession session, Asset lockedAsset)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: PersistAsset");
        }

        public void CleanUpDeletedAssets(SecurityCredentials credentials, DBSession session, int deleteBatchSize, int deleteAuditsBatchSize)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: CleanUpDeletedAssets");
        }

        public bool CheckIfAssetsDeleted(SecurityCredentials credentials, DBSession dbSession, int previousCheckedVersion, out int currentCheckedVersion)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: CheckIfAssetsDeleted");
        }

        public void DeleteAssetsInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: DeleteAssetsInBatch");
        }

        public DeleteAssetsResult DeleteAssetsAndHandleAllTrackedItemsInBatch(SecurityCredentials credentials, DBSession session, IdCollection assetIds, bool transferItemsToUnassignedEquipment)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: DeleteAssetsAndHandleAllTrackedItemsInBatch");
        }

        public RetireAssetsResult RetireAssetsAndHandleAllTrackedItemsInBatch(SecurityCredentials credentials, DBSession session, IdCollection assetIds, DateTime retireDateTime, bool transferItemsToUnassignedEquipment)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: RetireAssetsAndHandleAllTrackedItemsInBatch");
        }

        public void ChangeAssetLocationInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, LocationInfo newLocationInfo, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: ChangeAssetLocationInBatch");
        }

        public bool TryGetPrimaryAsset(SecurityCredentials credentials, DBSession session, User user, out Asset asset)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: TryGetPrimaryAsset");
        }

        public void ChangeAssetScheduledAuditEligibleInBatch(SecurityCredentials credentials, DBSession session, IdCollection assetIds, bool newScheduledAuditEligibleState, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: ChangeAssetScheduledAuditEligibleInBatch");
        }

        public void ChangeAssetUserInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, User user, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: ChangeAssetUserInBatch");
        }

        public void ChangeAssetTypeInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, AssetType newAssetType, out IdCollection failedToLockIds, out IdCollection assetTypesNotChangeable)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: ChangeAssetTypeInBatch");
        }

        public void ChangeAssetType(SecurityCredentials credentials, DBSession dbSession, Asset lockedAsset, AssetType oldAssetType, AssetType newAssetType)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: ChangeAssetType");
        }

        public void HandleUserChanged(SecurityCredentials credentials, DBSession dbSession, Asset asset, User user)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: HandleUserChanged");
        }

        public IdCollection FindNotSystemTypeChangeableAssetsForAssetList(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: FindNotSystemTypeChangeableAssetsForAssetList");
        }

        public void DeleteAssetType(SecurityCredentials credentials, DBSession dbSession, AssetType assetType)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: DeleteAssetType");
        }

        public IdCollection CopyAsset(SecurityCredentials credentials, DBSession session, int assetId, int numberOfCopies, bool copyItems)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: CopyAsset");
        }

        public IdCollection CopyAsset(SecurityCredentials credentials, DBSession session, Asset lockedAsset, int numberOfCopies, bool copyItems)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: CopyAsset");
        }

        public bool CanAssetBeCopied(SecurityCredentials credentials, DBSession session, Asset asset)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: CanAssetBeCopied");
        }

        public void LockAssets(SecurityCredentials credentials, DBSession session, IdCollection assetIds, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: LockAssets");
        }

        public void UpdateAssetAssociatedUser(SecurityCredentials credentials, DBSession session, Asset lockedAsset, UserInfo userInfo, LocationInfoCollection locationInfos, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: UpdateAssetAssociatedUser");
        }

        public void UpdateAssetDepartment(SecurityCredentials credentials, DBSession session, Asset lockedAsset, DepartmentInfo department, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: UpdateAssetDepartment");
        }

        public void UpdateAssetDepartmentNumber(SecurityCredentials credentials, DBSession session, Asset lockedAsset, DepartmentNumberInfo departmentNumberInfo, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: UpdateAssetDepartmentNumber");
        }

        public void RemovedAssociatedCompanyUniqueAssetId(SecurityCredentials credentials, Asset lockedAsset)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: RemovedAssociatedCompanyUniqueAssetId");
        }

        public int GetItemCountForAssets(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: GetItemCountForAssets");
        }

        public AssetTypeInfoCollection GetHierarchicalAssetTypeInfos(SecurityCredentials credentials, DBSession dbSession, Asset asset)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: GetHierarchicalAssetTypeInfos");
        }

        public AssetTypeInfoCollection GetComputerHierarchicalAssetTypeInfos(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: GetComputerHierarchicalAssetTypeInfos");
        }

        public String BuildAssetTypeName(SecurityCredentials credentials, int assetTypeId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: BuildAssetTypeName");
        }

        public AssetTypeInfoCollection GetAllHierarchicalAssetTypeInfos(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: GetAllHierarchicalAssetTypeInfos");
        }

        public void RetireAssetsInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, DateTime retireDateTime, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J5-J9: RetireAssetsInBatch");
        }

        #endregion
    }
}
