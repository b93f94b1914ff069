using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Barcode;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.SoftwareLicensing;

using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;

using BrariVan.Framework.Component;

namespace BrariVan.Business.Inventory
{
    [DebuggerNonUserCode()]
    public class InventoryInterceptor : Inventory
    {
        private static bool _logOnReleaseError = true;
        private static bool _logOnDisposeError = true;

        private SecurityCredentials _credentials;
        private IInventorySecureDelegator _secureDelegator;
        private AbstractInventoryObserver _observer;

        public IInventorySecureDelegator SecureDelegator
        {
            get
            {
                return _secureDelegator;
            }
            set
            {
                _secureDelegator = value;
            }
        }

        #region Properties
        public override string Host
        {
            get
            {
                return "N/A";
            }
            set
            { /* nothing to do */ }
        }
        public override int Port
        {
            get
            {
                return -1;
            }
            set
            { /* nothing to do */ }
        }
        #endregion

        #region Methods
        public override Asset BuildAsset(DBSession session, AssetTypeInfo assetTypeInfo)
        {
            var result = this.SecureDelegator.BuildAsset(_credentials, session, assetTypeInfo);

            return result;
        }
        public override Asset BuildAsset(DBSession session, AssetTypeInfo assetTypeInfo, bool useMetadataDefaultValues)
        {
            var result = this.SecureDelegator.BuildAsset(_credentials, session, assetTypeInfo, useMetadataDefaultValues);

            return result;
        }
        public override int GetAuditCount(DBSession session, Asset asset)
        {
            var result = this.SecureDelegator.GetAuditCount(_credentials, session, asset);

            return result;
        }
        public override int GetLicensedAuditCount(DBSession session, Asset asset)
        {
            var result = this.SecureDelegator.GetLicensedAuditCount(_credentials, session, asset);

            return result;
        }
        public override bool CanChangeSystemAssetType(DBSession session, Asset asset)
        {
            var result = this.SecureDelegator.CanChangeSystemAssetType(_credentials, session, asset);

            return result;
        }
        public override void PersistAsset(DBSession session, Asset lockedAsset)
        {
            this.SecureDelegator.PersistAsset(_credentials, session, lockedAsset);
        }
        public override void CleanUpDeletedAssets(DBSession session, int deleteBatchSize, int deleteAuditsBatchSize)
        {
            this.SecureDelegator.CleanUpDeletedAssets(_credentials, session, deleteBatchSize, deleteAuditsBatchSize);
        }
        public override bool CheckIfAssetsDeleted(DBSession dbSession, int previousCheckedVersion, out int currentCheckedVersion)
        {
            var result = this.SecureDelegator.CheckIfAssetsDeleted(_credentials, dbSession, previousCheckedVersion, out currentCheckedVersion);

            return result;
        }
        public override void DeleteAssetsInBatch(DBSession dbSession, IdCollection assetIds, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds)
        {
            this.SecureDelegator.DeleteAssetsInBatch(_credentials, dbSession, assetIds, acquireLockFirst, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);
        }
        public override DeleteAssetsResult DeleteAssetsAndHandleAllTrackedItemsInBatch(DBSession session, IdCollection assetIds, bool transferItemsToUnassignedEquipment)
        {
            var result = this.SecureDelegator.DeleteAssetsAndHandleAllTrackedItemsInBatch(_credentials, session, assetIds, transferItemsToUnassignedEquipment);

            return result;
        }
        public override RetireAssetsResult RetireAssetsAndHandleAllTrackedItemsInBatch(DBSession session, IdCollection assetIds, DateTime retireDateTime, bool transferItemsToUnassignedEquipment)
        {
            var result = this.SecureDelegator.RetireAssetsAndHandleAllTrackedItemsInBatch(_credentials, session, assetIds, retireDateTime, transferItemsToUnassignedEquipment);

            return result;
        }
        public override void ChangeAssetLocationInBatch(DBSession dbSession, IdCollection assetIds, LocationInfo newLocationInfo, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            this.SecureDelegator.ChangeAssetLocationInBatch(_credentials, dbSession, assetIds, newLocationInfo, acquireLockFirst, out failedToLockIds);
        }
        public override bool TryGetPrimaryAsset(DBSession session, User user, out Asset asset)
        {
            var result = this.SecureDelegator.TryGetPrimaryAsset(_credentials, session, user, out asset);

            return result;
        }
        public override void ChangeAssetScheduledAuditEligibleInBatch(DBSession session, IdCollection assetIds, bool newScheduledAuditEligibleState, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            this.SecureDelegator.ChangeAssetScheduledAuditEligibleInBatch(_credentials, session, assetIds, newScheduledAuditEligibleState, acquireLockFirst, out failedToLockIds);
        }
        public override void ChangeAssetUserInBatch(DBSession dbSession, IdCollection assetIds, User user, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            this.SecureDelegator.ChangeAssetUserInBatch(_credentials, dbSession, assetIds, user, acquireLockFirst, out failedToLockIds);
        }
        public override void ChangeAssetTypeInBatch(DBSession dbSession, IdCollection assetIds, AssetType newAssetType, out IdCollection failedToLockIds, out IdCollection assetTypesNotChangeable)
        {
            this.SecureDelegator.ChangeAssetTypeInBatch(_credentials, dbSession, assetIds, newAssetType, out failedToLockIds, out assetTypesNotChangeable);
        }
        public override void ChangeAssetType(DBSession dbSession, Asset lockedAsset, AssetType oldAssetType, AssetType newAssetType)
        {
            this.SecureDelegator.ChangeAssetType(_credentials, dbSession, lockedAsset, oldAssetType, newAssetType);
        }
        public override void HandleUserChanged(DBSession dbSession, Asset asset, User user)
        {
            this.SecureDelegator.HandleUserChanged(_credentials, dbSession, asset, user);
        }
        public override IdCollection FindNotSystemTypeChangeableAssetsForAssetList(DBSession dbSession, IdCollection assetIds)
        {
            var result = this.SecureDelegator.FindNotSystemTypeChangeableAssetsForAssetList(_credentials, dbSession, assetIds);

            return result;
        }
        public override void DeleteAssetType(DBSession dbSession, AssetType assetType)
        {
            this.SecureDelegator.DeleteAssetType(_credentials, dbSession, assetType);
        }
        public override IdCollection CopyAsset(DBSession session, int assetId, int numberOfCopies, bool copyItems)
        {
            var result = this.SecureDelegator.CopyAsset(_credentials, session, assetId, numberOfCopies, copyItems);

            return result;
        }
        public override IdCollection CopyAsset(DBSession session, Asset lockedAsset, int numberOfCopies, bool copyItems)
        {
            var result = this.SecureDelegator.CopyAsset(_credentials, session, lockedAsset, numberOfCopies, copyItems);

            return result;
        }
        public override bool CanAssetBeCopied(DBSession session, Asset asset)
        {
            var result = this.SecureDelegator.CanAssetBeCopied(_credentials, session, asset);

            return result;
        }
        public override void LockAssets(DBSession session, IdCollection assetIds, out IdCollection failedToLockIds)
        {
            this.SecureDelegator.LockAssets(_credentials, session, assetIds, out failedToLockIds);
        }
        public override void SoftDeleteItem(Item item)
        {
            this.SecureDelegator.SoftDeleteItem(_credentials, item);
        }
        public override void SoftDeleteItems(ItemCollection items)
        {
            this.SecureDelegator.SoftDeleteItems(_credentials, items);
        }
        public override void RestoreDeletedItem(Item item)
        {
            this.SecureDelegator.RestoreDeletedItem(_credentials, item);
        }
        public override string GetProductNameForComponent(PropertyValue pv)
        {
            var result = this.SecureDelegator.GetProductNameForComponent(_credentials, pv);

            return result;
        }
        public override bool CanHardwareBeTransferedToItem(Asset asset, AssetPropertyDefinition propertyDefinition, string value)
        {
            var result = this.SecureDelegator.CanHardwareBeTransferedToItem(_credentials, asset, propertyDefinition, value);

            return result;
        }
        public override Item TransferHardwareToItem(DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value)
        {
            var result = this.SecureDelegator.TransferHardwareToItem(_credentials, session, lockedAsset, propertyDefinition, value);

            return result;
        }
        public override Item TransferHardwareToItem(DBSession session, Asset lockedAsset, Asset lockedDestinationAsset, AssetPropertyDefinition propertyDefinition, string value)
        {
            var result = this.SecureDelegator.TransferHardwareToItem(_credentials, session, lockedAsset, lockedDestinationAsset, propertyDefinition, value);

            return result;
        }
        public override Asset PromoteHardwareToAsset(DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value, AssetType assetTypeOfNewAsset)
        {
            var result = this.SecureDelegator.PromoteHardwareToAsset(_credentials, session, lockedAsset, propertyDefinition, value, assetTypeOfNewAsset);

            return result;
        }
        public override Asset PromoteItemToAsset(DBSession session, Item item, AssetType assetTypeOfNewAsset)
        {
            var result = this.SecureDelegator.PromoteItemToAsset(_credentials, session, item, assetTypeOfNewAsset);

            return result;
        }
        public override void TransferItemToAsset(DBSession session, Item item, Asset lockedAsset)
        {
            this.SecureDelegator.TransferItemToAsset(_credentials, session, item, lockedAsset);
        }
        public override void TransferItemToUnassigned(DBSession session, Item item)
        {
            this.SecureDelegator.TransferItemToUnassigned(_credentials, session, item);
        }
        public override void TransferItemsToUnassigned(DBSession dbSession, ItemIdCollection itemIds)
        {
            this.SecureDelegator.TransferItemsToUnassigned(_credentials, dbSession, itemIds);
        }
        public override void TransferItemsToUnassignedInBatch(DBSession session, ItemIdCollection itemIds)
        {
            this.SecureDelegator.TransferItemsToUnassignedInBatch(_credentials, session, itemIds);
        }
        public override void TransferScannedDevicesToInventory(DBSession session, ScannedDeviceCollection scannedDevices)
        {
            this.SecureDelegator.TransferScannedDevicesToInventory(_credentials, session, scannedDevices);
        }
        public override Item CreateItemFromProduct(DBSession session, Asset lockedAsset, Product product)
        {
            var result = this.SecureDelegator.CreateItemFromProduct(_credentials, session, lockedAsset, product);

            return result;
        }
        public override SearchHandler SearchInventory(DBSession session, string searchTerms)
        {
            var result = this.SecureDelegator.SearchInventory(_credentials, session, searchTerms);

            return result;
        }
        public override DataSet GetInventorySearchResults(DBSession session, SearchHandler searchHandler)
        {
            var result = this.SecureDelegator.GetInventorySearchResults(_credentials, session, searchHandler);

            return result;
        }
        public override void CreateProduct(DBSession session, Product product)
        {
            this.SecureDelegator.CreateProduct(_credentials, session, product);
        }
        public override void PersistProduct(DBSession session, Product product, bool cascadeToAllItems)
        {
            this.SecureDelegator.PersistProduct(_credentials, session, product, cascadeToAllItems);
        }
        public override void CopyProductInformation(DBSession session, Product product, Item item)
        {
            this.SecureDelegator.CopyProductInformation(_credentials, session, product, item);
        }
        public override byte[] GetFileAttachment(Asset asset, string attachmentName)
        {
            var result = this.SecureDelegator.GetFileAttachment(_credentials, asset, attachmentName);

            return result;
        }
        public override void DeleteFileAttachment(Asset asset, string attachmentName)
        {
            this.SecureDelegator.DeleteFileAttachment(_credentials, asset, attachmentName);
        }
        public override void DeleteFileAttachments(Asset asset)
        {
            this.SecureDelegator.DeleteFileAttachments(_credentials, asset);
        }
        public override void DeleteFileAttachments(AssetIdCollection assetIds)
        {
            this.SecureDelegator.DeleteFileAttachments(_credentials, assetIds);
        }
        public override void CreateFileAttachment(byte[] fileContent, Asset asset, string attachmentName)
        {
            this.SecureDelegator.CreateFileAttachment(_credentials, fileContent, asset, attachmentName);
        }
        public override DateTime CreateEmptyAudit(DBSession dbSession, Asset lockedAsset)
        {
            var result = this.SecureDelegator.CreateEmptyAudit(_credentials, dbSession, lockedAsset);

            return result;
        }
        public override void MatchBarCodeAssets(int techncianId)
        {
            this.SecureDelegator.MatchBarCodeAssets(_credentials, techncianId);
        }
        public override void ApplyBarCodeChanges(int technicianId)
        {
            this.SecureDelegator.ApplyBarCodeChanges(_credentials, technicianId);
        }
        public override bool BarCodeDeviceLicensesAreExceeded()
        {
            var result = this.SecureDelegator.BarCodeDeviceLicensesAreExceeded(_credentials);

            return result;
        }
        public override IList<string> GetValidBarCodeDeviceIds()
        {
            var result = this.SecureDelegator.GetValidBarCodeDeviceIds(_credentials);

            return result;
        }
        public override AssetPropertyDefinition GetPropertyDefinition(DBSession dbSession, int id, string description)
        {
            var result = this.SecureDelegator.GetPropertyDefinition(_credentials, dbSession, id, description);

            return result;
        }
        public override AssetComponentDefinitionCollection GetComponentsBySystemAssetTypeId(DBSession dbSession, int assetTypeId)
        {
            var result = this.SecureDelegator.GetComponentsBySystemAssetTypeId(_credentials, dbSession, assetTypeId);

            return result;
        }
        public override void LoadAllAssetComponents(DBSession dbSession)
        {
            this.SecureDelegator.LoadAllAssetComponents(_credentials, dbSession);
        }
        public override void UpdateAssetAssociatedUser(DBSession session, Asset lockedAsset, UserInfo userInfo, LocationInfoCollection locationInfos, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            this.SecureDelegator.UpdateAssetAssociatedUser(_credentials, session, lockedAsset, userInfo, locationInfos, departmentInfos, departmentNumberInfos);
        }
        public override void UpdateAssetDepartment(DBSession session, Asset lockedAsset, DepartmentInfo department, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            this.SecureDelegator.UpdateAssetDepartment(_credentials, session, lockedAsset, department, departmentInfos, departmentNumberInfos);
        }
        public override void UpdateAssetDepartmentNumber(DBSession session, Asset lockedAsset, DepartmentNumberInfo departmentNumberInfo, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            this.SecureDelegator.UpdateAssetDepartmentNumber(_credentials, session, lockedAsset, departmentNumberInfo, departmentInfos, departmentNumberInfos);
        }
        public override void ClearAuditQueue(DBSession dbSession)
        {
            this.SecureDelegator.ClearAuditQueue(_credentials, dbSession);
        }
        public override void PurgeAuditQueue(DBSession dbSession)
        {
            this.SecureDelegator.PurgeAuditQueue(_credentials, dbSession);
        }
        public override void PurgeScannedDeviceLog(DBSession dbSession)
        {
            this.SecureDelegator.PurgeScannedDeviceLog(_credentials, dbSession);
        }
        public override void RemovedAssociatedCompanyUniqueAssetId(Asset lockedAsset)
        {
            this.SecureDelegator.RemovedAssociatedCompanyUniqueAssetId(_credentials, lockedAsset);
        }
        public override int LicenseAssetsForFile(DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            var result = this.SecureDelegator.LicenseAssetsForFile(_credentials, dbSession, assetIds, fileId, shouldLicense, acquireLockFirst, out failedToLockIds);

            return result;
        }
        public override int LicenseAssetsForFile(DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense)
        {
            var result = this.SecureDelegator.LicenseAssetsForFile(_credentials, dbSession, assetIds, fileId, shouldLicense);

            return result;
        }
        public override int LicenseAssetsForProgram(DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            var result = this.SecureDelegator.LicenseAssetsForProgram(_credentials, dbSession, assetIds, programId, shouldLicense, acquireLockFirst, out failedToLockIds);

            return result;
        }
        public override int LicenseAssetsForProgram(DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense)
        {
            var result = this.SecureDelegator.LicenseAssetsForProgram(_credentials, dbSession, assetIds, programId, shouldLicense);

            return result;
        }
        public override int LicenseFilesForAsset(DBSession dbSession, IdCollection fileIds, int assetId, bool shouldLicense)
        {
            var result = this.SecureDelegator.LicenseFilesForAsset(_credentials, dbSession, fileIds, assetId, shouldLicense);

            return result;
        }
        public override int LicenseProgramsForAsset(DBSession dbSession, IdCollection programIds, int assetId, bool shouldLicense)
        {
            var result = this.SecureDelegator.LicenseProgramsForAsset(_credentials, dbSession, programIds, assetId, shouldLicense);

            return result;
        }
        public override SearchHandler SearchMasterItems(DBSession session, string searchTerms)
        {
            var result = this.SecureDelegator.SearchMasterItems(_credentials, session, searchTerms);

            return result;
        }
        public override DataSet GetMasterItemSearchResults(DBSession session, SearchHandler searchHandler)
        {
            var result = this.SecureDelegator.GetMasterItemSearchResults(_credentials, session, searchHandler);

            return result;
        }
        public override int GetItemCountForAssets(DBSession dbSession, IdCollection assetIds)
        {
            var result = this.SecureDelegator.GetItemCountForAssets(_credentials, dbSession, assetIds);

            return result;
        }
        public override string GetEncryptedAndEncodedPassword(string plainTextPassword, string encryptionKey)
        {
            var result = this.SecureDelegator.GetEncryptedAndEncodedPassword(_credentials, plainTextPassword, encryptionKey);

            return result;
        }
        public override void MergeScannedDevice(DBSession dbSession, int scannedDeviceID, int assetID, int assetTypeID)
        {
            this.SecureDelegator.MergeScannedDevice(_credentials, dbSession, scannedDeviceID, assetID, assetTypeID);
        }
        public override PropertySnapShot GetPropertySnapShot(DBSession dbSession, Audit audit)
        {
            var result = this.SecureDelegator.GetPropertySnapShot(_credentials, dbSession, audit);

            return result;
        }
        public override PropertyValue GetPropertyValueForEdit(DBSession dbSession, Audit audit, int propertyValueId)
        {
            var result = this.SecureDelegator.GetPropertyValueForEdit(_credentials, dbSession, audit, propertyValueId);

            return result;
        }
        public override AssetTypeInfoCollection GetHierarchicalAssetTypeInfos(DBSession dbSession, Asset asset)
        {
            var result = this.SecureDelegator.GetHierarchicalAssetTypeInfos(_credentials, dbSession, asset);

            return result;
        }
        public override AssetTypeInfoCollection GetComputerHierarchicalAssetTypeInfos(DBSession dbSession)
        {
            var result = this.SecureDelegator.GetComputerHierarchicalAssetTypeInfos(_credentials, dbSession);

            return result;
        }
        public override string BuildAssetTypeName(int assetTypeId)
        {
            var result = this.SecureDelegator.BuildAssetTypeName(_credentials, assetTypeId);

            return result;
        }
        public override AssetTypeInfoCollection GetAllHierarchicalAssetTypeInfos(DBSession dbSession)
        {
            var result = this.SecureDelegator.GetAllHierarchicalAssetTypeInfos(_credentials, dbSession);

            return result;
        }
        public override void RetireAssetsInBatch(DBSession dbSession, IdCollection assetIds, DateTime retireDateTime, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds)
        {
            this.SecureDelegator.RetireAssetsInBatch(_credentials, dbSession, assetIds, retireDateTime, acquireLockFirst, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);
        }
        public override int DiscoveredAssetsNewCount(DBSession dbSession)
        {
            var result = this.SecureDelegator.DiscoveredAssetsNewCount(_credentials, dbSession);

            return result;
        }
        public override int DiscoveredAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString)
        {
            var result = this.SecureDelegator.DiscoveredAssetsMissingCount(_credentials, dbSession, missingSinceDateTimeString);

            return result;
        }
        public override int BarcodedAssetsNewCount(DBSession dbSession, string filter)
        {
            var result = this.SecureDelegator.BarcodedAssetsNewCount(_credentials, dbSession, filter);

            return result;
        }
        public override int BarcodedAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString)
        {
            var result = this.SecureDelegator.BarcodedAssetsMissingCount(_credentials, dbSession, missingSinceDateTimeString);

            return result;
        }
        public override int AllAuditedAssetsCount(DBSession dbSession)
        {
            var result = this.SecureDelegator.AllAuditedAssetsCount(_credentials, dbSession);

            return result;
        }
        public override int AssetsAuditedFirstTimeCount(DBSession dbSession)
        {
            var result = this.SecureDelegator.AssetsAuditedFirstTimeCount(_credentials, dbSession);

            return result;
        }
        public override IdCollection GetAssetsFromAuditHistoryPurgeQueue(DBSession dbSession)
        {
            var result = this.SecureDelegator.GetAssetsFromAuditHistoryPurgeQueue(_credentials, dbSession);

            return result;
        }
        public override int AddAssetsToAuditHistoryPurgeQueue(DBSession dbSession, IdCollection assetIds)
        {
            var result = this.SecureDelegator.AddAssetsToAuditHistoryPurgeQueue(_credentials, dbSession, assetIds);

            return result;
        }
        public override int AddAllAssetsToAuditHistoryPurgeQueue(DBSession dbSession)
        {
            var result = this.SecureDelegator.AddAllAssetsToAuditHistoryPurgeQueue(_credentials, dbSession);

            return result;
        }
        public override void PurgeAssetAuditHistory(DBSession dbSession, int id)
        {
            this.SecureDelegator.PurgeAssetAuditHistory(_credentials, dbSession, id);
        }
        public override int GetTotalRemoteControlLicenseCount(DBSession session)
        {
            var result = this.SecureDelegator.GetTotalRemoteControlLicenseCount(_credentials, session);

            return result;
        }
        public override int GetAllocatedRemoteControlLicenseCount(DBSession session)
        {
            var result = this.SecureDelegator.GetAllocatedRemoteControlLicenseCount(_credentials, session);

            return result;
        }
        public override int GetAvailableRemoteControlLicenseCount(DBSession session)
        {
            var result = this.SecureDelegator.GetAvailableRemoteControlLicenseCount(_credentials, session);

            return result;
        }
        public override string GetAssetPreview(DBSession dbSession, int assetId, bool isComputer)
        {
            var result = this.SecureDelegator.GetAssetPreview(_credentials, dbSession, assetId, isComputer);

            return result;
        }
        public override AuditedFileCollection GetFiles(DBSession session, int assetId, SoftwareStatusCategorization softwareStatusCategorization)
        {
            var result = this.SecureDelegator.GetFiles(_credentials, session, assetId, softwareStatusCategorization);

            return result;
        }
        public override AssetCollection GetAllAssetsByFileId(DBSession session, int fileId)
        {
            var result = this.SecureDelegator.GetAllAssetsByFileId(_credentials, session, fileId);

            return result;
        }
        public override AssetInfoCollection GetAllAssetInfos(DBSession session)
        {
            var result = this.SecureDelegator.GetAllAssetInfos(_credentials, session);

            return result;
        }
        public override AssetCollection GetIgnoredAssets(DBSession session)
        {
            var result = this.SecureDelegator.GetIgnoredAssets(_credentials, session);

            return result;
        }
        public override AssetInfo GetAssetInfo(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetAssetInfo(_credentials, session, id);

            return result;
        }
        public override bool LockAsset(DBSession session, Asset lockableObject)
        {
            var result = this.SecureDelegator.LockAsset(_credentials, session, lockableObject);

            return result;
        }
        public override bool UnlockAsset(DBSession session, Asset lockableObject)
        {
            var result = this.SecureDelegator.UnlockAsset(_credentials, session, lockableObject);

            return result;
        }
        public override AssetCollection GetAssociatedAssets(DBSession session, User user)
        {
            var result = this.SecureDelegator.GetAssociatedAssets(_credentials, session, user);

            return result;
        }
        public override AssetInfoCollection GetAssetInfos(DBSession session, AssetInfoIdCollection ids)
        {
            var result = this.SecureDelegator.GetAssetInfos(_credentials, session, ids);

            return result;
        }
        public override AssetInfoCollection GetAssetInfos(DBSession session, User user)
        {
            var result = this.SecureDelegator.GetAssetInfos(_credentials, session, user);

            return result;
        }
        public override Asset Convert(DBSession session, AssetInfo info)
        {
            var result = this.SecureDelegator.Convert(_credentials, session, info);

            return result;
        }
        public override AssetCollection GetMissingAssets(DBSession session, DateTime missingDate)
        {
            var result = this.SecureDelegator.GetMissingAssets(_credentials, session, missingDate);

            return result;
        }
        public override IList GetAllComputerAssetIds(DBSession session)
        {
            var result = this.SecureDelegator.GetAllComputerAssetIds(_credentials, session);

            return result;
        }
        public override IdCollection FindAssetsWithSystemTypeToChangeForAssetList(DBSession session, IdCollection ids, int systemTypeId)
        {
            var result = this.SecureDelegator.FindAssetsWithSystemTypeToChangeForAssetList(_credentials, session, ids, systemTypeId);

            return result;
        }
        public override Asset GetAsset(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetAsset(_credentials, session, id);

            return result;
        }
        public override Asset GetAsset(DBSession session, object id, bool obtainLock)
        {
            var result = this.SecureDelegator.GetAsset(_credentials, session, id, obtainLock);

            return result;
        }
        public override AssetPermissionCollection GetAssetPermissions(DBSession session, IdCollection ids)
        {
            var result = this.SecureDelegator.GetAssetPermissions(_credentials, session, ids);

            return result;
        }
        public override AssetTypeCollection FindAssetTypesByName(DBSession session, string name)
        {
            var result = this.SecureDelegator.FindAssetTypesByName(_credentials, session, name);

            return result;
        }
        public override AssetTypeCollection FindAssetTypesByNameAndParent(DBSession session, string name, object parent)
        {
            var result = this.SecureDelegator.FindAssetTypesByNameAndParent(_credentials, session, name, parent);

            return result;
        }
        public override AssetTypeCollection GetAllAssetTypes(DBSession session)
        {
            var result = this.SecureDelegator.GetAllAssetTypes(_credentials, session);

            return result;
        }
        public override AssetTypeInfoCollection GetAllAssetTypeInfos(DBSession session)
        {
            var result = this.SecureDelegator.GetAllAssetTypeInfos(_credentials, session);

            return result;
        }
        public override AssetType GetAssetType(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetAssetType(_credentials, session, id);

            return result;
        }
        public override AssetTypeInfo GetAssetTypeInfo(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetAssetTypeInfo(_credentials, session, id);

            return result;
        }
        public override AssetType Convert(DBSession session, AssetTypeInfo info)
        {
            var result = this.SecureDelegator.Convert(_credentials, session, info);

            return result;
        }
        public override void PersistAssetType(DBSession session, AssetType o)
        {
            this.SecureDelegator.PersistAssetType(_credentials, session, o);
        }
        public override AssetTypeCollection GetRootAssetTypes(DBSession session)
        {
            var result = this.SecureDelegator.GetRootAssetTypes(_credentials, session);

            return result;
        }
        public override Audit GetAudit(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetAudit(_credentials, session, id);

            return result;
        }
        public override AuditQueue GetAuditQueue(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetAuditQueue(_credentials, session, id);

            return result;
        }
        public override void PersistAuditedFile(DBSession session, AuditedFile o)
        {
            this.SecureDelegator.PersistAuditedFile(_credentials, session, o);
        }
        public override void PersistAuditedSoftware(DBSession session, AuditedSoftware o)
        {
            this.SecureDelegator.PersistAuditedSoftware(_credentials, session, o);
        }
        public override int GetLicensedProgramInstallationsCount(DBSession session, int programId)
        {
            var result = this.SecureDelegator.GetLicensedProgramInstallationsCount(_credentials, session, programId);

            return result;
        }
        public override int GetUnLicensedProgramInstallationsCount(DBSession session, int programId)
        {
            var result = this.SecureDelegator.GetUnLicensedProgramInstallationsCount(_credentials, session, programId);

            return result;
        }
        public override AssetAutoLogEntryCollection GetAllAutoLogEntries(DBSession session)
        {
            var result = this.SecureDelegator.GetAllAutoLogEntries(_credentials, session);

            return result;
        }
        public override AutoLogEntryCollection GetAllAssetAutoLogEntries(DBSession session, int assetId)
        {
            var result = this.SecureDelegator.GetAllAssetAutoLogEntries(_credentials, session, assetId);

            return result;
        }
        public override FileCollection GetFiles(DBSession session, IdCollection ids)
        {
            var result = this.SecureDelegator.GetFiles(_credentials, session, ids);

            return result;
        }
        public override File GetFile(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetFile(_credentials, session, id);

            return result;
        }
        public override void PersistFile(DBSession session, File o)
        {
            this.SecureDelegator.PersistFile(_credentials, session, o);
        }
        public override int GetLicensedFileInstallationsCount(DBSession session, int fileId)
        {
            var result = this.SecureDelegator.GetLicensedFileInstallationsCount(_credentials, session, fileId);

            return result;
        }
        public override int GetUnLicensedFileInstallationsCount(DBSession session, int fileId)
        {
            var result = this.SecureDelegator.GetUnLicensedFileInstallationsCount(_credentials, session, fileId);

            return result;
        }
        public override InstalledSoftwareCollection GetInstalledSoftwares(DBSession session, IdCollection ids)
        {
            var result = this.SecureDelegator.GetInstalledSoftwares(_credentials, session, ids);

            return result;
        }
        public override InstalledSoftware GetInstalledSoftware(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetInstalledSoftware(_credentials, session, id);

            return result;
        }
        public override void PersistInstalledSoftware(DBSession session, InstalledSoftware o)
        {
            this.SecureDelegator.PersistInstalledSoftware(_credentials, session, o);
        }
        public override void PersistItem(DBSession session, Item o)
        {
            this.SecureDelegator.PersistItem(_credentials, session, o);
        }
        public override Item GetItem(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetItem(_credentials, session, id);

            return result;
        }
        public override ItemCollection FindItemsBySerialNumber(DBSession session, string serialNumber)
        {
            var result = this.SecureDelegator.FindItemsBySerialNumber(_credentials, session, serialNumber);

            return result;
        }
        public override void UpdateProduct(DBSession session, Product o)
        {
            this.SecureDelegator.UpdateProduct(_credentials, session, o);
        }
        public override void PersistProduct(DBSession session, Product o)
        {
            this.SecureDelegator.PersistProduct(_credentials, session, o);
        }
        public override void DeleteProduct(DBSession session, Product o)
        {
            this.SecureDelegator.DeleteProduct(_credentials, session, o);
        }
        public override Product GetProduct(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetProduct(_credentials, session, id);

            return result;
        }
        public override Product GetProduct(DBSession session, string productDescription, string productType)
        {
            var result = this.SecureDelegator.GetProduct(_credentials, session, productDescription, productType);

            return result;
        }
        public override ProductCollection GetAllProducts(DBSession session)
        {
            var result = this.SecureDelegator.GetAllProducts(_credentials, session);

            return result;
        }
        public override ProductCollection FindProductsByName(DBSession session, string productName)
        {
            var result = this.SecureDelegator.FindProductsByName(_credentials, session, productName);

            return result;
        }
        public override ProductInfoCollection GetAllProductInfos(DBSession session)
        {
            var result = this.SecureDelegator.GetAllProductInfos(_credentials, session);

            return result;
        }
        public override Product Convert(DBSession session, ProductInfo info)
        {
            var result = this.SecureDelegator.Convert(_credentials, session, info);

            return result;
        }
        public override ProductInfo GetProductInfo(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetProductInfo(_credentials, session, id);

            return result;
        }
        public override ProductTypeInfoCollection GetAllProductTypeInfos(DBSession session)
        {
            var result = this.SecureDelegator.GetAllProductTypeInfos(_credentials, session);

            return result;
        }
        public override ProductType Convert(DBSession session, ProductTypeInfo info)
        {
            var result = this.SecureDelegator.Convert(_credentials, session, info);

            return result;
        }
        public override object CreateProductType(DBSession session, ProductType o)
        {
            var result = this.SecureDelegator.CreateProductType(_credentials, session, o);

            return result;
        }
        public override void PersistProductType(DBSession session, ProductType o)
        {
            this.SecureDelegator.PersistProductType(_credentials, session, o);
        }
        public override void UpdateProductType(DBSession session, ProductType o)
        {
            this.SecureDelegator.UpdateProductType(_credentials, session, o);
        }
        public override void DeleteProductType(DBSession session, ProductType o)
        {
            this.SecureDelegator.DeleteProductType(_credentials, session, o);
        }
        public override ProductType GetProductType(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetProductType(_credentials, session, id);

            return result;
        }
        public override ProductTypeInfo GetProductTypeInfo(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetProductTypeInfo(_credentials, session, id);

            return result;
        }
        public override ProductType GetProductType(DBSession session, string name)
        {
            var result = this.SecureDelegator.GetProductType(_credentials, session, name);

            return result;
        }
        public override ProductTypeCollection GetAllProductTypes(DBSession session)
        {
            var result = this.SecureDelegator.GetAllProductTypes(_credentials, session);

            return result;
        }
        public override ProductTypeInfoCollection FindProductTypesByName(DBSession session, string productName)
        {
            var result = this.SecureDelegator.FindProductTypesByName(_credentials, session, productName);

            return result;
        }
        public override AssetPropertyDefinitionCollection FindPropertyDefinitions(DBSession session, int id, string description)
        {
            var result = this.SecureDelegator.FindPropertyDefinitions(_credentials, session, id, description);

            return result;
        }
        public override AssetComponentDefinitionCollection FindComponentsByAssetType(DBSession session, int systemAssetTypeId)
        {
            var result = this.SecureDelegator.FindComponentsByAssetType(_credentials, session, systemAssetTypeId);

            return result;
        }
        public override AuditTypeCollection GetAllAuditTypes(DBSession session)
        {
            var result = this.SecureDelegator.GetAllAuditTypes(_credentials, session);

            return result;
        }
        public override SoftwareTypeCollection GetAllSoftwareTypes(DBSession session)
        {
            var result = this.SecureDelegator.GetAllSoftwareTypes(_credentials, session);

            return result;
        }
        public override SoftwareStatusTypeCollection GetAllSoftwareStatusTypes(DBSession session)
        {
            var result = this.SecureDelegator.GetAllSoftwareStatusTypes(_credentials, session);

            return result;
        }
        public override ScannedDeviceCollection GetNewScannedDevice(DBSession session)
        {
            var result = this.SecureDelegator.GetNewScannedDevice(_credentials, session);

            return result;
        }
        public override ScannedDeviceCollection GetMatchedScannedDevice(DBSession session)
        {
            var result = this.SecureDelegator.GetMatchedScannedDevice(_credentials, session);

            return result;
        }
        public override ScannedDeviceCollection GetIgnoredScannedDevice(DBSession session)
        {
            var result = this.SecureDelegator.GetIgnoredScannedDevice(_credentials, session);

            return result;
        }
        public override ScannedDevice GetScannedDevice(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetScannedDevice(_credentials, session, id);

            return result;
        }
        public override ImageCollection GetAllImages(DBSession session)
        {
            var result = this.SecureDelegator.GetAllImages(_credentials, session);

            return result;
        }
        public override void PersistImage(DBSession session, Image o)
        {
            this.SecureDelegator.PersistImage(_credentials, session, o);
        }
        public override AssetTagLink GetAssetTagLink(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetAssetTagLink(_credentials, session, id);

            return result;
        }
        public override AssetTagLink GetByCaptureLogId(DBSession session, int captureLogId)
        {
            var result = this.SecureDelegator.GetByCaptureLogId(_credentials, session, captureLogId);

            return result;
        }
        public override SoftwareTitleCollection FindTitlesForFile(DBSession session, int fileId)
        {
            var result = this.SecureDelegator.FindTitlesForFile(_credentials, session, fileId);

            return result;
        }
        public override SoftwareTitleCollection FindTitlesForProgram(DBSession session, int programId)
        {
            var result = this.SecureDelegator.FindTitlesForProgram(_credentials, session, programId);

            return result;
        }
        public override ConfigurationDataType GetVarCharDataType(DBSession session)
        {
            var result = this.SecureDelegator.GetVarCharDataType(_credentials, session);

            return result;
        }
        public override ConfigurationDataType GetIntDataType(DBSession session)
        {
            var result = this.SecureDelegator.GetIntDataType(_credentials, session);

            return result;
        }
        public override ConfigurationDataType GetFloatDataType(DBSession session)
        {
            var result = this.SecureDelegator.GetFloatDataType(_credentials, session);

            return result;
        }
        public override ConfigurationDataType GetDateDataType(DBSession session)
        {
            var result = this.SecureDelegator.GetDateDataType(_credentials, session);

            return result;
        }
        public override ConfigurationDataType GetDateTimeDataType(DBSession session)
        {
            var result = this.SecureDelegator.GetDateTimeDataType(_credentials, session);

            return result;
        }
        public override ConfigurationDataType GetTextDataType(DBSession session)
        {
            var result = this.SecureDelegator.GetTextDataType(_credentials, session);

            return result;
        }
        public override void PersistApplicationServiceVersion(DBSession session, ApplicationServiceVersion o)
        {
            this.SecureDelegator.PersistApplicationServiceVersion(_credentials, session, o);
        }
        public override void DeleteApplicationServiceVersion(DBSession session, ApplicationServiceVersion o)
        {
            this.SecureDelegator.DeleteApplicationServiceVersion(_credentials, session, o);
        }
        public override ApplicationServiceVersion GetApplicationServiceVersion(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetApplicationServiceVersion(_credentials, session, id);

            return result;
        }
        public override ApplicationServiceVersionCollection GetAllApplicationServiceVersions(DBSession session)
        {
            var result = this.SecureDelegator.GetAllApplicationServiceVersions(_credentials, session);

            return result;
        }
        public override void PersistApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o)
        {
            this.SecureDelegator.PersistApplicationServiceInstallation(_credentials, session, o);
        }
        public override void DeleteApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o)
        {
            this.SecureDelegator.DeleteApplicationServiceInstallation(_credentials, session, o);
        }
        public override ApplicationServiceInstallation GetApplicationServiceInstallation(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetApplicationServiceInstallation(_credentials, session, id);

            return result;
        }
        public override ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations(DBSession session)
        {
            var result = this.SecureDelegator.GetAllApplicationServiceInstallations(_credentials, session);

            return result;
        }
        public override ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations(DBSession session, int assetId)
        {
            var result = this.SecureDelegator.GetAllApplicationServiceInstallations(_credentials, session, assetId);

            return result;
        }
        public override AssetPermission GetAssetPermission(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetAssetPermission(_credentials, session, id);

            return result;
        }
        public override InstalledFileCount GetInstalledFileCount(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetInstalledFileCount(_credentials, session, id);

            return result;
        }
        public override InstalledSoftwareCount GetInstalledSoftwareCount(DBSession session, object id)
        {
            var result = this.SecureDelegator.GetInstalledSoftwareCount(_credentials, session, id);

            return result;
        }
        #endregion

        #region Service Methods
        public override void OnInit(object initData)
        {
            _credentials = (SecurityCredentials)initData;
        }
        public override void OnReinit(object initData)
        {
            if (this.SecureDelegator != null)
            {
                this.SecureDelegator.OnReinit(initData);
            }
        }
        public override void OnDispose()
        {
            this.Dispose();
        }
        public override void OnRegister()
        {
            if (this.SecureDelegator != null)
            {
                this.SecureDelegator.OnRegister();
            }
        }
        public override void OnRelease()
        {
            try
            {
                this.SecureDelegator.OnRelease();

                _logOnReleaseError = true;
            }
            catch (Exception exc)
            {
                // if this flag is still set, log this exception and turn off the flag
                if (_logOnReleaseError)
                {
                    BrariVan.Utility.Common.Logging.Log.Warn(ServiceLoggingCategory,
                                                            "Problems releasing Secure Delegator. Details: " + exc.Message);

                    _logOnReleaseError = false;
                }
            }
        }
        public override void Dispose()
        {
            try
            {
                if (this.SecureDelegator != null)
                {
                    this.SecureDelegator.OnDispose();

                    _logOnDisposeError = true;
                }
            }
            catch (Exception exc)
            {
                // if this flag is still set, log this exception and turn off the flag
                if (_logOnDisposeError)
                {
                    BrariVan.Utility.Common.Logging.Log.Warn(ServiceLoggingCategory,
                                                            "Problems disposing Secure Delegator. Details: " + exc.Message);

                    _logOnDisposeError = false;
                }
            }
            finally
            {
                this.SecureDelegator = null;
                _credentials = null;
                _observer = null;
            }
        }
        public override InstanceInformation GetInstanceInformation()
        {
            return this.SecureDelegator.GetInstanceInformation();
        }

        public override AbstractInventoryObserver Observer
        {
            get
            {
                return _observer;
            }
            set
            {
                _observer = value;
            }
        }
        #endregion
    }
}
