/*
 * Declares the contract for an inventory service covering assets, items, products, file
 * attachments, audits, software licensing, scanned devices and related lookup data. Apart from
 * GetInstanceInformation and the lifecycle hooks at the end, every member takes
 * SecurityCredentials first, and most also take the DBSession that the work runs in. Batch members
 * report per-id failures through out IdCollection parameters or a result object rather than by
 * throwing. Search flows through two steps: a Search method returns a SearchHandler, which is then
 * passed to the matching Get...SearchResults method to obtain a DataSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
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
    /// <summary>
    /// Because the interface extends IDisposable, an implementer must provide Dispose() alongside
    /// the OnDispose and OnRelease hooks declared at the end. The contract does not link these
    /// methods, so a using block around an instance calls only Dispose.
    /// </summary>
    public interface IInventorySecureDelegator : IDisposable
    {
        #region IComponentSecureDelegator Members

        /// <summary>
        /// This is the only data member that takes neither credentials nor a session, so a caller
        /// can use it before obtaining a DBSession.
        /// </summary>
        InstanceInformation GetInstanceInformation();

        #endregion

        #region Asset Operations

        /// <summary>
        /// The three-argument overload leaves the choice of default values to the implementation.
        /// Callers that need to turn metadata default values on or off explicitly should use the
        /// four-argument overload below.
        /// </summary>
        Asset BuildAsset
            (SecurityCredentials credentials, DBSession session, AssetTypeInfo assetTypeInfo);

        Asset BuildAsset(SecurityCredentials credentials, DBSession session,
            AssetTypeInfo assetTypeInfo, bool useMetadataDefaultValues);

        int GetAuditCount(SecurityCredentials credentials, DBSession session, Asset asset);

        int GetLicensedAuditCount
            (SecurityCredentials credentials, DBSession session, Asset asset);

        bool CanChangeSystemAssetType
            (SecurityCredentials credentials, DBSession session, Asset asset);

        /// <summary>
        /// Many members name their asset parameter lockedAsset. The type system cannot require that
        /// lock, so any check that the caller holds it belongs to the implementation.
        /// </summary>
        void PersistAsset(SecurityCredentials credentials, DBSession session,
            Asset lockedAsset);

        /// <summary>
        /// Both batch sizes are plain ints. The signature does not limit them to positive values,
        /// so range handling is up to the implementation.
        /// </summary>
        void CleanUpDeletedAssets(SecurityCredentials credentials, DBSession session,
            int deleteBatchSize, int deleteAuditsBatchSize);

        /// <summary>
        /// The previous version goes in and the current version comes out, so a polling caller can
        /// store currentCheckedVersion and pass it back as previousCheckedVersion on the next call.
        /// C# requires the implementation to assign the out value on every normal return, including
        /// when the result is false.
        /// </summary>
        bool CheckIfAssetsDeleted(SecurityCredentials credentials, DBSession dbSession,
            int previousCheckedVersion, out int currentCheckedVersion);

        /// <summary>
        /// Both out collections are assigned on every normal return, even when acquireLockFirst is
        /// false. Assets whose software titles could not be locked are reported separately from
        /// assets that could not be locked themselves, so callers must inspect both collections.
        /// </summary>
        void DeleteAssetsInBatch(SecurityCredentials credentials, DBSession dbSession,
            IdCollection assetIds, bool acquireLockFirst, out IdCollection failedToLockIds,
            out IdCollection failedToLockSoftwareTitleAssetIds);

        /// <summary>
        /// Unlike DeleteAssetsInBatch, this variant returns its outcome in a DeleteAssetsResult
        /// object instead of out parameters. The flag chooses whether tracked items are moved to
        /// unassigned equipment.
        /// </summary>
        DeleteAssetsResult DeleteAssetsAndHandleAllTrackedItemsInBatch
            (SecurityCredentials credentials, DBSession session, IdCollection assetIds, bool transferItemsToUnassignedEquipment);

        /// <summary>
        /// This follows the same result-object pattern as the delete variant above and adds the
        /// retirement time. The DateTime parameter does not require a particular DateTimeKind, so
        /// callers should pass times consistently.
        /// </summary>
        RetireAssetsResult RetireAssetsAndHandleAllTrackedItemsInBatch
            (SecurityCredentials credentials, DBSession session, IdCollection assetIds, DateTime retireDateTime,
            bool transferItemsToUnassignedEquipment);

        /// <summary>
        /// The new location is passed as a LocationInfo, not a full location object.
        /// failedToLockIds is assigned on every normal return, whatever value acquireLockFirst has.
        /// </summary>
        void ChangeAssetLocationInBatch(SecurityCredentials credentials, DBSession dbSession,
            IdCollection assetIds, LocationInfo newLocationInfo, bool acquireLockFirst,
            out IdCollection failedToLockIds);

        /// <summary>
        /// This follows the Try pattern: the bool result reports success. Because C# requires out
        /// parameters to be assigned, asset receives some value even when the result is false, so
        /// callers should check the result before using it.
        /// </summary>
        bool TryGetPrimaryAsset
            (SecurityCredentials credentials, DBSession session, User user,
            out Asset asset);

        /// <summary>
        /// This uses the same batch shape as the location and user changes: a list of ids, the new
        /// value, a lock flag, and an out list of ids that failed to lock.
        /// </summary>
        void ChangeAssetScheduledAuditEligibleInBatch
            (SecurityCredentials credentials, DBSession session, IdCollection assetIds,
            bool newScheduledAuditEligibleState, bool acquireLockFirst,
            out IdCollection failedToLockIds);

        void ChangeAssetUserInBatch(SecurityCredentials credentials, DBSession dbSession,
            IdCollection assetIds, User user, bool acquireLockFirst, out IdCollection failedToLockIds);

        /// <summary>
        /// Unlike its sibling batch methods, this one has no acquireLockFirst flag. It reports two
        /// separate failure lists: ids that could not be locked, and ids whose asset type could not
        /// be changed.
        /// </summary>
        void ChangeAssetTypeInBatch
            (SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds,
            AssetType newAssetType, out IdCollection failedToLockIds,
            out IdCollection assetTypesNotChangeable);

        /// <summary>
        /// The caller supplies both the old and the new asset type, so the implementation receives
        /// the prior type directly and does not have to look it up from the asset.
        /// </summary>
        void ChangeAssetType(SecurityCredentials credentials, DBSession dbSession,
            Asset lockedAsset, AssetType oldAssetType, AssetType newAssetType);

        void HandleUserChanged(
            SecurityCredentials credentials, DBSession dbSession, Asset asset, User user);

        IdCollection FindNotSystemTypeChangeableAssetsForAssetList
            (SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds);

        void DeleteAssetType(SecurityCredentials credentials, DBSession dbSession,
            AssetType assetType);

        /// <summary>
        /// This overload copies by id. The overload below takes an Asset object. numberOfCopies is
        /// a plain int, so zero or negative counts are not blocked at compile time. The returned
        /// IdCollection has the ids of the copies.
        /// </summary>
        IdCollection CopyAsset
            (SecurityCredentials credentials, DBSession session, int assetId, int numberOfCopies,
            bool copyItems);

        IdCollection CopyAsset
            (SecurityCredentials credentials, DBSession session, Asset lockedAsset,
            int numberOfCopies, bool copyItems);

        /// <summary>
        /// This takes the same Asset as the object-based CopyAsset overload, so a caller can check
        /// whether copying is possible before attempting it.
        /// </summary>
        bool CanAssetBeCopied(SecurityCredentials credentials, DBSession session,
            Asset asset);

        /// <summary>
        /// There is no return value. Success or failure is visible only through failedToLockIds,
        /// which is assigned on every normal return.
        /// </summary>
        void LockAssets(SecurityCredentials credentials, DBSession session, IdCollection assetIds,
            out IdCollection failedToLockIds);

        #endregion

        #region  Item Operations

        /// <summary>
        /// SoftDeleteItem, SoftDeleteItems and RestoreDeletedItem take no DBSession, so a caller
        /// has no way to run them inside a session it already holds.
        /// </summary>
        void SoftDeleteItem(SecurityCredentials credentials, Item item);

        void SoftDeleteItems(SecurityCredentials credentials, ItemCollection items);

        void RestoreDeletedItem(SecurityCredentials credentials, Item item);

        string GetProductNameForComponent
            (SecurityCredentials credentials, PropertyValue pv);

        /// <summary>
        /// The check takes the same asset, property definition and value as TransferHardwareToItem,
        /// but no session. This lets a caller test a transfer before opening one.
        /// </summary>
        bool CanHardwareBeTransferedToItem
            (SecurityCredentials credentials, Asset asset, AssetPropertyDefinition propertyDefinition,
            string value);

        Item TransferHardwareToItem
            (SecurityCredentials credentials, DBSession session, Asset lockedAsset,
            AssetPropertyDefinition propertyDefinition, string value);

        /// <summary>
        /// This overload adds a destination asset, and both asset parameters are named as locked.
        /// The shorter overload above has no destination parameter.
        /// </summary>
        Item TransferHardwareToItem(SecurityCredentials credentials, DBSession session, Asset lockedAsset,
            Asset lockedDestinationAsset, AssetPropertyDefinition propertyDefinition, string value);

        Asset PromoteHardwareToAsset
            (SecurityCredentials credentials, DBSession session, Asset lockedAsset,
            AssetPropertyDefinition propertyDefinition, string value, AssetType assetTypeOfNewAsset);

        Asset PromoteItemToAsset
            (SecurityCredentials credentials, DBSession session, Item item,
            AssetType assetTypeOfNewAsset);

        void TransferItemToAsset
            (SecurityCredentials credentials, DBSession session, Item item,
            Asset lockedAsset);

        void TransferItemToUnassigned
            (SecurityCredentials credentials, DBSession session, Item item);

        /// <summary>
        /// TransferItemsToUnassigned and TransferItemsToUnassignedInBatch have identical parameter
        /// types, so only the method name selects between them. Both use ItemIdCollection, not the
        /// IdCollection used by the asset batch methods.
        /// </summary>
        void TransferItemsToUnassigned(
            SecurityCredentials credentials, DBSession dbSession, ItemIdCollection itemIds);

        void TransferItemsToUnassignedInBatch
            (SecurityCredentials credentials, DBSession session, ItemIdCollection itemIds);

        void TransferScannedDevicesToInventory
            (SecurityCredentials credentials, DBSession session, ScannedDeviceCollection scannedDevices);

        Item CreateItemFromProduct
            (SecurityCredentials credentials, DBSession session, Asset lockedAsset,
            Product product);

        /// <summary>
        /// The SearchHandler returned here is the input to GetInventorySearchResults below. Within
        /// this interface, SearchInventory and SearchMasterItems are the only producers of
        /// SearchHandler, and the two Get...SearchResults methods are its only consumers.
        /// </summary>
        SearchHandler SearchInventory(
            SecurityCredentials credentials, DBSession session, String searchTerms);

        /// <summary>
        /// Results are returned as an ADO.NET DataSet, so callers read them through tables and
        /// rows, not typed inventory objects.
        /// </summary>
        DataSet GetInventorySearchResults
            (SecurityCredentials credentials, DBSession session, SearchHandler searchHandler);

        #endregion

        #region Product Operations

        void CreateProduct
            (SecurityCredentials credentials, DBSession session, Product product);

        /// <summary>
        /// This overload adds cascadeToAllItems. A second overload of the same name, without the
        /// flag, appears further down. C# overload resolution picks between them by argument count.
        /// </summary>
        void PersistProduct
            (SecurityCredentials credentials, DBSession session, Product product,
            bool cascadeToAllItems);

        void CopyProductInformation
            (SecurityCredentials credentials, DBSession session, Product product, Item item);

        #endregion

        #region Inventory File Operations

        /// <summary>
        /// File attachment members identify an attachment by its asset plus a name string and take
        /// no DBSession. Content moves as a whole byte array, in both reading and writing.
        /// </summary>
        byte[] GetFileAttachment
            (SecurityCredentials credentials, Asset asset, string attachmentName);

        void DeleteFileAttachment
            (SecurityCredentials credentials, Asset asset, string attachmentName);

        void DeleteFileAttachments
            (SecurityCredentials credentials, Asset asset);

        /// <summary>
        /// This overload takes an AssetIdCollection, a different type from the IdCollection used
        /// elsewhere, so an IdCollection cannot be passed here unless a conversion is defined.
        /// </summary>
        void DeleteFileAttachments
            (SecurityCredentials credentials, AssetIdCollection assetIds);

        void CreateFileAttachment(
            SecurityCredentials credentials, byte[] fileContent, Asset asset, string attachmentName);

        #endregion

        #region Audit Operations

        /// <summary>
        /// The return value is a DateTime, not the new Audit object. Callers that need the audit
        /// itself must look it up separately.
        /// </summary>
        DateTime CreateEmptyAudit
            (SecurityCredentials credentials, DBSession dbSession, Asset lockedAsset);

        /// <summary>
        /// The barcode members take only credentials plus, for two of them, an int technician id.
        /// None accepts a session.
        /// </summary>
        void MatchBarCodeAssets(
            SecurityCredentials credentials, int techncianId);

        void ApplyBarCodeChanges(SecurityCredentials credentials, int technicianId);

        bool BarCodeDeviceLicensesAreExceeded
            (SecurityCredentials credentials);

        IList<String> GetValidBarCodeDeviceIds
            (SecurityCredentials credentials);

        #endregion

        #region Asset Related Object Operations

        AssetPropertyDefinition GetPropertyDefinition
            (SecurityCredentials credentials, DBSession dbSession, Int32 id,
            String description);

        /// <summary>
        /// This has the same parameter types as FindComponentsByAssetType further down. The two
        /// differ only in name.
        /// </summary>
        AssetComponentDefinitionCollection GetComponentsBySystemAssetTypeId
            (SecurityCredentials credentials, DBSession dbSession, int assetTypeId);

        void LoadAllAssetComponents(SecurityCredentials credentials, DBSession dbSession);

        /// <summary>
        /// Besides the user, the caller passes location, department and department-number info
        /// collections, so these lookup lists come from the caller rather than being loaded by the
        /// contract.
        /// </summary>
        void UpdateAssetAssociatedUser
            (SecurityCredentials credentials, DBSession session,
            Asset lockedAsset, UserInfo userInfo, LocationInfoCollection locationInfos,
            DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos);

        void UpdateAssetDepartment(
            SecurityCredentials credentials, DBSession session, Asset lockedAsset,
            DepartmentInfo department, DepartmentInfoCollection departmentInfos,
            DepartmentNumberInfoCollection departmentNumberInfos);

        void UpdateAssetDepartmentNumber
            (SecurityCredentials credentials, DBSession session,
            Asset lockedAsset, DepartmentNumberInfo departmentNumberInfo,
            DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos);

        void ClearAuditQueue
            (SecurityCredentials credentials, DBSession dbSession);

        void PurgeAuditQueue
            (SecurityCredentials credentials, DBSession dbSession);

        void PurgeScannedDeviceLog
            (SecurityCredentials credentials, DBSession dbSession);

        void RemovedAssociatedCompanyUniqueAssetId
            (SecurityCredentials credentials, Asset lockedAsset);

        /// <summary>
        /// The shorter overload omits the lock flag and the out list, so a caller using it gets no
        /// report of ids that could not be locked. The same pair of overloads exists for programs
        /// below.
        /// </summary>
        int LicenseAssetsForFile
            (SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds,
            int fileId, bool shouldLicense, bool acquireLockFirst,
            out IdCollection failedToLockIds);

        int LicenseAssetsForFile
            (SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds,
            int fileId, bool shouldLicense);

        int LicenseAssetsForProgram
            (SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds,
            int programId, bool shouldLicense, bool acquireLockFirst,
            out IdCollection failedToLockIds);

        int LicenseAssetsForProgram
            (SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds,
            int programId, bool shouldLicense);

        /// <summary>
        /// The direction is reversed from LicenseAssetsForFile: a list of file ids for a single
        /// asset. This method and LicenseProgramsForAsset have no lock-flag overload.
        /// </summary>
        int LicenseFilesForAsset
            (SecurityCredentials credentials, DBSession dbSession, IdCollection fileIds, int assetId,
            bool shouldLicense);

        int LicenseProgramsForAsset(
            SecurityCredentials credentials, DBSession dbSession,
            IdCollection programIds, int assetId, bool shouldLicense);

        SearchHandler SearchMasterItems(
            SecurityCredentials credentials, DBSession session, String searchTerms);

        DataSet GetMasterItemSearchResults(
            SecurityCredentials credentials, DBSession session, SearchHandler searchHandler);

        int GetItemCountForAssets(SecurityCredentials credentials, DBSession dbSession,
            IdCollection assetIds);

        /// <summary>
        /// Takes only credentials and two strings, with no session. The key is supplied by the
        /// caller on each call.
        /// </summary>
        string GetEncryptedAndEncodedPassword
            (SecurityCredentials credentials, string plainTextPassword, string encryptionKey);

        /// <summary>
        /// All three targets are passed as bare int ids, not objects, so the caller does not need
        /// to load them before merging.
        /// </summary>
        void MergeScannedDevice(
            SecurityCredentials credentials, DBSession dbSession,
            int scannedDeviceID, int assetID, int assetTypeID);

        PropertySnapShot GetPropertySnapShot(
            SecurityCredentials credentials, DBSession dbSession, Audit audit);

        /// <summary>
        /// The property value is identified by an int id within the given audit.
        /// </summary>
        PropertyValue GetPropertyValueForEdit(
            SecurityCredentials credentials, DBSession dbSession,
            Audit audit, int propertyValueId);

        #endregion

        #region AssetType Operations

        AssetTypeInfoCollection GetHierarchicalAssetTypeInfos
            (SecurityCredentials credentials, DBSession dbSession, Asset asset);

        AssetTypeInfoCollection GetComputerHierarchicalAssetTypeInfos
            (SecurityCredentials credentials, DBSession dbSession);

        /// <summary>
        /// Takes credentials and an int id but no session, so it is one of the few lookups that a
        /// caller cannot run within its own session.
        /// </summary>
        String BuildAssetTypeName(
            SecurityCredentials credentials, int assetTypeId);

        AssetTypeInfoCollection GetAllHierarchicalAssetTypeInfos
            (SecurityCredentials credentials, DBSession dbSession);

        #endregion

        #region Audit Operations

        void RetireAssetsInBatch(
            SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds,
            DateTime retireDateTime, bool acquireLockFirst,
            out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds);

        int DiscoveredAssetsNewCount
            (SecurityCredentials credentials, DBSession dbSession);

        /// <summary>
        /// The missing-since moment is passed as a string, not a DateTime, and the contract does
        /// not define its format. BarcodedAssetsMissingCount uses the same shape, and
        /// BarcodedAssetsNewCount takes a free-form filter string.
        /// </summary>
        int DiscoveredAssetsMissingCount(
            SecurityCredentials credentials, DBSession dbSession,
            String missingSinceDateTimeString);

        int BarcodedAssetsNewCount
            (SecurityCredentials credentials, DBSession dbSession, String filter);

        int BarcodedAssetsMissingCount
            (SecurityCredentials credentials, DBSession dbSession,
            String missingSinceDateTimeString);

        int AllAuditedAssetsCount
            (SecurityCredentials credentials, DBSession dbSession);

        int AssetsAuditedFirstTimeCount
            (SecurityCredentials credentials, DBSession dbSession);

        /// <summary>
        /// The audit history purge queue members fit together: the two Add methods return an int
        /// and enqueue either chosen ids or all assets, this method reads back the queued ids, and
        /// PurgeAssetAuditHistory acts on a single id.
        /// </summary>
        IdCollection GetAssetsFromAuditHistoryPurgeQueue
            (SecurityCredentials credentials, DBSession dbSession);

        int AddAssetsToAuditHistoryPurgeQueue(
            SecurityCredentials credentials, DBSession dbSession,
            IdCollection assetIds);

        int AddAllAssetsToAuditHistoryPurgeQueue(
            SecurityCredentials credentials, DBSession dbSession);

        void PurgeAssetAuditHistory(SecurityCredentials credentials, DBSession dbSession, int id);

        #endregion

        #region Remote Control

        /// <summary>
        /// There are three separate remote control license counts, total, allocated and available,
        /// each taking only credentials and a session. The contract does not state how they relate,
        /// so callers should not assume one is derived from the other two.
        /// </summary>
        int GetTotalRemoteControlLicenseCount
            (SecurityCredentials credentials, DBSession session);

        int GetAllocatedRemoteControlLicenseCount
            (SecurityCredentials credentials, DBSession session);

        int GetAvailableRemoteControlLicenseCount
            (SecurityCredentials credentials, DBSession session);

        string GetAssetPreview
            (SecurityCredentials credentials, DBSession dbSession, int assetId, bool isComputer);

        #endregion

        #region AuditedFile Operations

        /// <summary>
        /// GetFiles is overloaded with different return types: this one returns
        /// AuditedFileCollection for one asset and a categorization, while the one under File
        /// Operations returns FileCollection for a list of ids.
        /// </summary>
        AuditedFileCollection GetFiles
            (SecurityCredentials credentials, DBSession session, int assetId,
            SoftwareStatusCategorization softwareStatusCategorization);

        AssetCollection GetAllAssetsByFileId
            (SecurityCredentials credentials, DBSession session, int fileId);

        #endregion

        #region Inventory Object Operations

        #region Asset Operations

        AssetInfoCollection GetAllAssetInfos
            (SecurityCredentials credentials, DBSession session);

        AssetCollection GetIgnoredAssets
            (SecurityCredentials credentials, DBSession session);

        /// <summary>
        /// Ids typed as object accept any value, and an int id is boxed when passed. The contract
        /// does not restrict which runtime types the implementation accepts.
        /// </summary>
        AssetInfo GetAssetInfo
            (SecurityCredentials credentials, DBSession session, object id);

        /// <summary>
        /// Lock and unlock return bool rather than throwing as the only signal, so callers must
        /// check the result to know whether they hold the lock.
        /// </summary>
        bool LockAsset(SecurityCredentials credentials,
            DBSession session, Asset lockableObject);

        bool UnlockAsset(SecurityCredentials credentials,
            DBSession session, Asset lockableObject);

        AssetCollection GetAssociatedAssets
            (SecurityCredentials credentials, DBSession session, User user);

        AssetInfoCollection GetAssetInfos
            (SecurityCredentials credentials, DBSession session, AssetInfoIdCollection ids);

        AssetInfoCollection GetAssetInfos
            (SecurityCredentials credentials, DBSession session, User user);

        /// <summary>
        /// Convert is overloaded for AssetInfo, AssetTypeInfo, ProductInfo and ProductTypeInfo.
        /// Passing a literal null as info matches all four equally, so it does not compile without
        /// a cast.
        /// </summary>
        Asset Convert
            (SecurityCredentials credentials, DBSession session,
            AssetInfo info);

        AssetCollection GetMissingAssets
            (SecurityCredentials credentials, DBSession session, DateTime missingDate);

        /// <summary>
        /// Returns a non-generic IList, so elements come back as object and must be cast by the
        /// caller.
        /// </summary>
        IList GetAllComputerAssetIds(SecurityCredentials credentials, DBSession session);

        IdCollection FindAssetsWithSystemTypeToChangeForAssetList
            (SecurityCredentials credentials, DBSession session, IdCollection ids, int systemTypeId);

        Asset GetAsset
            (SecurityCredentials credentials, DBSession session, object id);

        /// <summary>
        /// The obtainLock flag folds a LockAsset call into the fetch. The three-argument overload
        /// above leaves it out.
        /// </summary>
        Asset GetAsset
            (SecurityCredentials credentials, DBSession session,
            object id, bool obtainLock);

        AssetPermissionCollection GetAssetPermissions
            (SecurityCredentials credentials, DBSession session, IdCollection ids);

        #endregion

        #region AssetType Operations

        AssetTypeCollection FindAssetTypesByName
            (SecurityCredentials credentials, DBSession session, string name);

        /// <summary>
        /// The parent is typed as object, like the ids elsewhere, so any value compiles.
        /// </summary>
        AssetTypeCollection FindAssetTypesByNameAndParent(
            SecurityCredentials credentials, DBSession session, string name, object parent);

        AssetTypeCollection GetAllAssetTypes
            (SecurityCredentials credentials, DBSession session);

        AssetTypeInfoCollection GetAllAssetTypeInfos
            (SecurityCredentials credentials, DBSession session);

        AssetType GetAssetType
            (SecurityCredentials credentials, DBSession session, object id);

        AssetTypeInfo GetAssetTypeInfo
            (SecurityCredentials credentials, DBSession session, object id);

        AssetType Convert
            (SecurityCredentials credentials, DBSession session,
            AssetTypeInfo info);

        void PersistAssetType
            (SecurityCredentials credentials, DBSession session, AssetType o);

        AssetTypeCollection GetRootAssetTypes
            (SecurityCredentials credentials, DBSession session);

        #endregion

        #region Audit Operations

        Audit GetAudit
            (SecurityCredentials credentials, DBSession session, object id);

        AuditQueue GetAuditQueue
            (SecurityCredentials credentials, DBSession session, object id);

        #endregion

        #region AuditedFile Operations

        void PersistAuditedFile(SecurityCredentials credentials, DBSession session, AuditedFile o);

        void PersistAuditedSoftware(SecurityCredentials credentials, DBSession session, AuditedSoftware o);

        int GetLicensedProgramInstallationsCount
            (SecurityCredentials credentials, DBSession session, int programId);

        int GetUnLicensedProgramInstallationsCount
            (SecurityCredentials credentials, DBSession session, int programId);

        #endregion

        #region AutoLogEntry Operations

        AssetAutoLogEntryCollection GetAllAutoLogEntries
            (SecurityCredentials credentials, DBSession session);

        AutoLogEntryCollection GetAllAssetAutoLogEntries
            (SecurityCredentials credentials, DBSession session, int assetId);

        #endregion

        #region File Operations

        FileCollection GetFiles
            (SecurityCredentials credentials, DBSession session, IdCollection ids);

        File GetFile
            (SecurityCredentials credentials, DBSession session, object id);

        void PersistFile(SecurityCredentials credentials, DBSession session, File o);

        int GetLicensedFileInstallationsCount
            (SecurityCredentials credentials, DBSession session, int fileId);

        int GetUnLicensedFileInstallationsCount
            (SecurityCredentials credentials, DBSession session, int fileId);

        #endregion

        #region InstalledSoftware Operations

        InstalledSoftwareCollection GetInstalledSoftwares
            (SecurityCredentials credentials, DBSession session, IdCollection ids);

        InstalledSoftware GetInstalledSoftware
            (SecurityCredentials credentials, DBSession session, object id);

        void PersistInstalledSoftware
            (SecurityCredentials credentials, DBSession session, InstalledSoftware o);

        #endregion

        #region Item Operations

        void PersistItem
            (SecurityCredentials credentials, DBSession session, Item o);

        Item GetItem
            (SecurityCredentials credentials, DBSession session, object id);

        ItemCollection FindItemsBySerialNumber
            (SecurityCredentials credentials, DBSession session, String serialNumber);

        #endregion

        #region Product Operations

        void UpdateProduct
            (SecurityCredentials credentials, DBSession session, Product o);

        void PersistProduct
            (SecurityCredentials credentials, DBSession session, Product o);

        void DeleteProduct
            (SecurityCredentials credentials, DBSession session, Product o);

        Product GetProduct
            (SecurityCredentials credentials, DBSession session, object id);

        /// <summary>
        /// This overload finds a product by description and type name strings. The other overload
        /// finds it by id.
        /// </summary>
        Product GetProduct(
            SecurityCredentials credentials, DBSession session, String productDescription,
            string productType);

        ProductCollection GetAllProducts
            (SecurityCredentials credentials, DBSession session);

        ProductCollection FindProductsByName
            (SecurityCredentials credentials, DBSession session, string productName);

        ProductInfoCollection GetAllProductInfos
            (SecurityCredentials credentials, DBSession session);

        Product Convert
            (SecurityCredentials credentials, DBSession session, ProductInfo info);

        ProductInfo GetProductInfo
            (SecurityCredentials credentials, DBSession session, object id);

        #endregion

        #region ProductType Operations

        ProductTypeInfoCollection GetAllProductTypeInfos
            (SecurityCredentials credentials, DBSession session);

        ProductType Convert
            (SecurityCredentials credentials, DBSession session, ProductTypeInfo info);

        /// <summary>
        /// Unlike CreateProduct, which returns void, this returns an object, typed as object.
        /// </summary>
        object CreateProductType
            (SecurityCredentials credentials, DBSession session, ProductType o);

        void PersistProductType
            (SecurityCredentials credentials, DBSession session, ProductType o);

        void UpdateProductType
            (SecurityCredentials credentials, DBSession session, ProductType o);

        void DeleteProductType
            (SecurityCredentials credentials, DBSession session, ProductType o);

        ProductType GetProductType
            (SecurityCredentials credentials, DBSession session, object id);

        ProductTypeInfo GetProductTypeInfo
            (SecurityCredentials credentials, DBSession session, object id);

        /// <summary>
        /// For GetProductType, a string argument binds to this overload, not the object-id
        /// overload, because string is the more specific type. This holds even for a literal null.
        /// </summary>
        ProductType GetProductType
            (SecurityCredentials credentials, DBSession session, string name);

        ProductTypeCollection GetAllProductTypes
            (SecurityCredentials credentials, DBSession session);

        ProductTypeInfoCollection FindProductTypesByName
            (SecurityCredentials credentials, DBSession session, string productName);

        #endregion

        AssetPropertyDefinitionCollection FindPropertyDefinitions
            (SecurityCredentials credentials, DBSession session, Int32 id,
            String description);

        AssetComponentDefinitionCollection FindComponentsByAssetType
            (SecurityCredentials credentials, DBSession session, int systemAssetTypeId);

        AuditTypeCollection GetAllAuditTypes(SecurityCredentials credentials, DBSession session);

        SoftwareTypeCollection GetAllSoftwareTypes(SecurityCredentials credentials, DBSession session);

        SoftwareStatusTypeCollection GetAllSoftwareStatusTypes(SecurityCredentials credentials, DBSession session);

        #region Scanned Devices Operations

        /// <summary>
        /// The new, matched and ignored scanned-device lists come from three separate methods with
        /// no filter parameter. Each returns the whole set for its state.
        /// </summary>
        ScannedDeviceCollection GetNewScannedDevice
            (SecurityCredentials credentials, DBSession session);

        ScannedDeviceCollection GetMatchedScannedDevice
            (SecurityCredentials credentials, DBSession session);

        ScannedDeviceCollection GetIgnoredScannedDevice
            (SecurityCredentials credentials, DBSession session);

        ScannedDevice GetScannedDevice
            (SecurityCredentials credentials, DBSession session, object id);

        #endregion

        ImageCollection GetAllImages(SecurityCredentials credentials, DBSession session);

        void PersistImage
            (SecurityCredentials credentials, DBSession session, Image o);

        #endregion

        #region Linked Devices

        AssetTagLink GetAssetTagLink
            (SecurityCredentials credentials, DBSession session, object id);

        AssetTagLink GetByCaptureLogId
            (SecurityCredentials credentials, DBSession session, int captureLogId);

        #endregion

        #region Software Licensing Relationship

        SoftwareTitleCollection FindTitlesForFile
            (SecurityCredentials credentials, DBSession session, int fileId);

        SoftwareTitleCollection FindTitlesForProgram
            (SecurityCredentials credentials, DBSession session, int programId);

        #endregion

        #region ConfigurationDataType

        /// <summary>
        /// Each data type getter takes no identifying argument. The type is chosen only by which
        /// method is called.
        /// </summary>
        ConfigurationDataType GetVarCharDataType
            (SecurityCredentials credentials, DBSession session);

        ConfigurationDataType GetIntDataType
            (SecurityCredentials credentials, DBSession session);

        ConfigurationDataType GetFloatDataType
            (SecurityCredentials credentials, DBSession session);

        ConfigurationDataType GetDateDataType
            (SecurityCredentials credentials, DBSession session);

        ConfigurationDataType GetDateTimeDataType
            (SecurityCredentials credentials, DBSession session);

        ConfigurationDataType GetTextDataType
            (SecurityCredentials credentials, DBSession session);

        #endregion //End ConfigurationDataType

        #region ApplicationServiceVersion

        void PersistApplicationServiceVersion
            (SecurityCredentials credentials, DBSession session,
            ApplicationServiceVersion o);

        void DeleteApplicationServiceVersion
            (SecurityCredentials credentials, DBSession session,
            ApplicationServiceVersion o);

        ApplicationServiceVersion GetApplicationServiceVersion
            (SecurityCredentials credentials, DBSession session, object id);

        ApplicationServiceVersionCollection GetAllApplicationServiceVersions
            (SecurityCredentials credentials, DBSession session);

        #endregion //End ApplicationServiceVersion

        #region ApplicationServiceInstallation

        void PersistApplicationServiceInstallation(
            SecurityCredentials credentials, DBSession session, ApplicationServiceInstallation o);

        void DeleteApplicationServiceInstallation
            (SecurityCredentials credentials, DBSession session,
            ApplicationServiceInstallation o);

        ApplicationServiceInstallation GetApplicationServiceInstallation
            (SecurityCredentials credentials, DBSession session, object id);

        ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations
            (SecurityCredentials credentials, DBSession session);

        /// <summary>
        /// This overload limits the installations to one asset id. The overload above returns all
        /// installations.
        /// </summary>
        ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations
            (SecurityCredentials credentials, DBSession session, int assetId);

        #endregion //End ApplicationServiceInstallation

        #region AssetPermission

        AssetPermission GetAssetPermission
            (SecurityCredentials credentials, DBSession session, object id);

        #endregion //End AssetPermission

        #region InstalledFileCount

        InstalledFileCount GetInstalledFileCount
            (SecurityCredentials credentials, DBSession session, object id);

        #endregion //End InstalledFileCount

        #region InstalledSoftwareCount

        InstalledSoftwareCount GetInstalledSoftwareCount
            (SecurityCredentials credentials, DBSession session, object id);

        #endregion //End InstalledSoftwareCount

        #region IComponentSecureDelegator Members

        /// <summary>
        /// OnInit and OnReinit take their data as an untyped object, so its expected shape lies
        /// with each implementation and caller.
        /// </summary>
        void OnInit(object initData);

        void OnReinit(object initData);

        void OnRegister();

        void OnDispose();

        void OnRelease();

        #endregion
    }
}
