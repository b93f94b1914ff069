/*
 * Declares an abstract base type whose members are all abstract methods returning void, named in
 * Pre and Post pairs that share the same parameter list, for inventory operations on assets, asset
 * types, items, products, audits, files, licensing, scanned devices, bar codes and search. The
 * class holds no fields and no method bodies, so it keeps no shared state and imposes no call
 * order of its own. Any order between a Pre hook, the operation and the Post hook lies with
 * whatever code calls them. A concrete observer must override every member. Hooks with out
 * parameters must assign them before returning normally, which is the only way a hook here can
 * hand data back. Most hooks take a DBSession as their first argument, though several take none.
 */
using System;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// The DebuggerNonUserCode attribute tells debuggers to treat the type as non-user code, so
    /// with Just My Code enabled they step over it. Every member is abstract, so the class cannot
    /// be instantiated. A subclass that leaves any member without an override must itself be
    /// abstract. Adding a new member here therefore breaks compilation of every concrete observer
    /// until each one gains a matching override.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    public abstract class AbstractInventoryObserver
    {
        /// <summary>
        /// The two PreBuildAsset overloads differ only by the trailing bool, so a two-argument call
        /// binds here and a three-argument call binds to the other. Overriding one does not cover
        /// the other, and a concrete observer needs both.
        /// </summary>
        public abstract void PreBuildAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.AssetTypeInfo assetTypeInfo);

        public abstract void PostBuildAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.AssetTypeInfo assetTypeInfo);

        /// <summary>
        /// useMetadataDefaultValues is passed by value. An override that reassigns it changes only
        /// its own copy, and the caller's flag is left as it was.
        /// </summary>
        public abstract void PreBuildAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.AssetTypeInfo assetTypeInfo, bool useMetadataDefaultValues);

        public abstract void PostBuildAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.AssetTypeInfo assetTypeInfo, bool useMetadataDefaultValues);

        /// <summary>
        /// The audit-count hooks return void and have no out parameter. An override can look at the
        /// session and the asset, but the signature gives it no way to supply or replace a count.
        /// </summary>
        public abstract void PreGetAuditCount(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset asset);

        public abstract void PostGetAuditCount(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset asset);

        public abstract void PreGetLicensedAuditCount(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset asset);

        public abstract void PostGetLicensedAuditCount(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset asset);

        /// <summary>
        /// The name reads like a yes-or-no query, but both hooks return void. An override has no
        /// return value through which to answer; it can only act on the asset reference it
        /// receives.
        /// </summary>
        public abstract void PreCanChangeSystemAssetType(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset asset);

        public abstract void PostCanChangeSystemAssetType(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset asset);

        public abstract void PrePersistAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset);

        public abstract void PostPersistAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset);

        /// <summary>
        /// Both batch sizes are plain ints and the signature puts no bound on them. Any check on
        /// zero or negative sizes has to live in the override or its caller.
        /// </summary>
        public abstract void PreCleanUpDeletedAssets(BrariVan.Core.DataAccess.DBSession session, int deleteBatchSize, int deleteAuditsBatchSize);

        public abstract void PostCleanUpDeletedAssets(BrariVan.Core.DataAccess.DBSession session, int deleteBatchSize, int deleteAuditsBatchSize);

        /// <summary>
        /// Because currentCheckedVersion is an out parameter, C# requires every override, Pre as
        /// well as Post, to assign it on each path that returns normally. For example, an override
        /// that writes currentCheckedVersion = previousCheckedVersion hands back 7 when 7 was
        /// passed in.
        /// </summary>
        public abstract void PreCheckIfAssetsDeleted(BrariVan.Core.DataAccess.DBSession dbSession, int previousCheckedVersion, out int currentCheckedVersion);

        public abstract void PostCheckIfAssetsDeleted(BrariVan.Core.DataAccess.DBSession dbSession, int previousCheckedVersion, out int currentCheckedVersion);

        /// <summary>
        /// Both failedToLockIds and failedToLockSoftwareTitleAssetIds are out parameters. Each
        /// override must assign both before returning normally, even when it has nothing to report.
        /// If it throws instead, the language does not require them to be assigned.
        /// </summary>
        public abstract void PreDeleteAssetsInBatch(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds, out BrariVan.Core.BOM.IdCollection failedToLockSoftwareTitleAssetIds);

        public abstract void PostDeleteAssetsInBatch(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds, out BrariVan.Core.BOM.IdCollection failedToLockSoftwareTitleAssetIds);

        /// <summary>
        /// The delete and retire variants that also handle tracked items take the
        /// transferItemsToUnassignedEquipment flag and have no out parameters. These hooks have no
        /// channel to report ids they could not handle.
        /// </summary>
        public abstract void PreDeleteAssetsAndHandleAllTrackedItemsInBatch(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection assetIds, bool transferItemsToUnassignedEquipment);

        public abstract void PostDeleteAssetsAndHandleAllTrackedItemsInBatch(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection assetIds, bool transferItemsToUnassignedEquipment);

        /// <summary>
        /// System.DateTime is a value type, so retireDateTime arrives as a copy with whatever Kind
        /// the caller gave it. Nothing in the signature converts it to local or universal time.
        /// </summary>
        public abstract void PreRetireAssetsAndHandleAllTrackedItemsInBatch(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection assetIds, System.DateTime retireDateTime, bool transferItemsToUnassignedEquipment);

        public abstract void PostRetireAssetsAndHandleAllTrackedItemsInBatch(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection assetIds, System.DateTime retireDateTime, bool transferItemsToUnassignedEquipment);

        /// <summary>
        /// failedToLockIds is out, so each override of this pair must assign it. This holds
        /// whatever acquireLockFirst is set to, because the language rule does not depend on
        /// argument values.
        /// </summary>
        public abstract void PreChangeAssetLocationInBatch(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, BrariVan.Core.BOM.Administration.LocationInfo newLocationInfo, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        public abstract void PostChangeAssetLocationInBatch(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, BrariVan.Core.BOM.Administration.LocationInfo newLocationInfo, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        /// <summary>
        /// Unlike the usual Try pattern, these hooks return void rather than a bool. The out asset
        /// is the only thing they carry back, and every override must assign it before returning
        /// normally.
        /// </summary>
        public abstract void PreTryGetPrimaryAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Administration.User user, out BrariVan.Core.BOM.Inventory.Asset asset);

        public abstract void PostTryGetPrimaryAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Administration.User user, out BrariVan.Core.BOM.Inventory.Asset asset);

        /// <summary>
        /// newScheduledAuditEligibleState and acquireLockFirst are both bools in adjacent
        /// positions. Swapping them at a call site still compiles, so positional calls need care.
        /// </summary>
        public abstract void PreChangeAssetScheduledAuditEligibleInBatch(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection assetIds, bool newScheduledAuditEligibleState, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        public abstract void PostChangeAssetScheduledAuditEligibleInBatch(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection assetIds, bool newScheduledAuditEligibleState, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        /// <summary>
        /// Like the location and audit-eligibility batch hooks, this pair takes acquireLockFirst
        /// and must assign its single out failedToLockIds in every override.
        /// </summary>
        public abstract void PreChangeAssetUserInBatch(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, BrariVan.Core.BOM.Administration.User user, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        public abstract void PostChangeAssetUserInBatch(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, BrariVan.Core.BOM.Administration.User user, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        /// <summary>
        /// This batch pair has no acquireLockFirst flag, yet still declares two out collections.
        /// Overrides must assign both failedToLockIds and assetTypesNotChangeable before returning.
        /// </summary>
        public abstract void PreChangeAssetTypeInBatch(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, BrariVan.Core.BOM.Inventory.AssetType newAssetType, out BrariVan.Core.BOM.IdCollection failedToLockIds, out BrariVan.Core.BOM.IdCollection assetTypesNotChangeable);

        public abstract void PostChangeAssetTypeInBatch(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, BrariVan.Core.BOM.Inventory.AssetType newAssetType, out BrariVan.Core.BOM.IdCollection failedToLockIds, out BrariVan.Core.BOM.IdCollection assetTypesNotChangeable);

        /// <summary>
        /// Both the old and the new asset type are supplied. An override can compare them directly
        /// from its arguments rather than reading them back from the asset.
        /// </summary>
        public abstract void PreChangeAssetType(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.AssetType oldAssetType, BrariVan.Core.BOM.Inventory.AssetType newAssetType);

        public abstract void PostChangeAssetType(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.AssetType oldAssetType, BrariVan.Core.BOM.Inventory.AssetType newAssetType);

        /// <summary>
        /// The user comes in alongside the asset, so an override sees both sides of the change in
        /// one call.
        /// </summary>
        public abstract void PreHandleUserChanged(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.Inventory.Asset asset, BrariVan.Core.BOM.Administration.User user);

        public abstract void PostHandleUserChanged(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.Inventory.Asset asset, BrariVan.Core.BOM.Administration.User user);

        public abstract void PreFindNotSystemTypeChangeableAssetsForAssetList(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds);

        public abstract void PostFindNotSystemTypeChangeableAssetsForAssetList(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds);

        /// <summary>
        /// Deleting an asset type has only a session and the type as inputs. There is no flag or
        /// out parameter for reporting affected assets.
        /// </summary>
        public abstract void PreDeleteAssetType(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.Inventory.AssetType assetType);

        public abstract void PostDeleteAssetType(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.Inventory.AssetType assetType);

        /// <summary>
        /// The two PreCopyAsset overloads differ in their second parameter: an int id here and an
        /// Asset further down. A call passing an int binds here and one passing an Asset binds
        /// below. numberOfCopies is an unbounded int, so a value of 0 or a negative value reaches
        /// the override as given.
        /// </summary>
        public abstract void PreCopyAsset(BrariVan.Core.DataAccess.DBSession session, int assetId, int numberOfCopies, bool copyItems);

        public abstract void PostCopyAsset(BrariVan.Core.DataAccess.DBSession session, int assetId, int numberOfCopies, bool copyItems);

        /// <summary>
        /// This overload takes the asset object itself rather than its id. It is a separate
        /// abstract member and needs its own override.
        /// </summary>
        public abstract void PreCopyAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, int numberOfCopies, bool copyItems);

        public abstract void PostCopyAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, int numberOfCopies, bool copyItems);

        /// <summary>
        /// CanAssetBeCopied returns void like the other Can hooks, so no answer flows back through
        /// the signature.
        /// </summary>
        public abstract void PreCanAssetBeCopied(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset asset);

        public abstract void PostCanAssetBeCopied(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset asset);

        /// <summary>
        /// failedToLockIds is out, so every override of the LockAssets pair must assign it, even
        /// when every id is in hand.
        /// </summary>
        public abstract void PreLockAssets(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection assetIds, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        public abstract void PostLockAssets(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.IdCollection assetIds, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        /// <summary>
        /// The hooks from here through PostCanHardwareBeTransferedToItem take no DBSession, unlike
        /// most hooks in the class. An override that needs the database cannot get a session from
        /// these arguments.
        /// </summary>
        public abstract void PreSoftDeleteItem(BrariVan.Core.BOM.Inventory.Item item);

        public abstract void PostSoftDeleteItem(BrariVan.Core.BOM.Inventory.Item item);

        /// <summary>
        /// SoftDeleteItems takes an ItemCollection, while SoftDeleteItem above takes a single Item.
        /// They are separate members, and both need overrides.
        /// </summary>
        public abstract void PreSoftDeleteItems(BrariVan.Core.BOM.Inventory.ItemCollection items);

        public abstract void PostSoftDeleteItems(BrariVan.Core.BOM.Inventory.ItemCollection items);

        public abstract void PreRestoreDeletedItem(BrariVan.Core.BOM.Inventory.Item item);

        public abstract void PostRestoreDeletedItem(BrariVan.Core.BOM.Inventory.Item item);

        /// <summary>
        /// The only input is a PropertyValue. Whatever product name an override works out has no
        /// way back through this void signature.
        /// </summary>
        public abstract void PreGetProductNameForComponent(BrariVan.Core.BOM.Inventory.PropertyValue pv);

        public abstract void PostGetProductNameForComponent(BrariVan.Core.BOM.Inventory.PropertyValue pv);

        /// <summary>
        /// This Can hook has no session, while the two TransferHardwareToItem overloads that follow
        /// do. value is a plain string, so null or empty text is allowed by the signature.
        /// </summary>
        public abstract void PreCanHardwareBeTransferedToItem(BrariVan.Core.BOM.Inventory.Asset asset, BrariVan.Core.BOM.Inventory.AssetPropertyDefinition propertyDefinition, string value);

        public abstract void PostCanHardwareBeTransferedToItem(BrariVan.Core.BOM.Inventory.Asset asset, BrariVan.Core.BOM.Inventory.AssetPropertyDefinition propertyDefinition, string value);

        /// <summary>
        /// The TransferHardwareToItem overloads differ by count. Four arguments bind here; five,
        /// with a destination asset inserted third, bind to the next pair.
        /// </summary>
        public abstract void PreTransferHardwareToItem(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.AssetPropertyDefinition propertyDefinition, string value);

        public abstract void PostTransferHardwareToItem(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.AssetPropertyDefinition propertyDefinition, string value);

        /// <summary>
        /// The extra lockedDestinationAsset sits between lockedAsset and propertyDefinition. Both
        /// are Asset, so swapping them at a call site compiles silently.
        /// </summary>
        public abstract void PreTransferHardwareToItem(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.Asset lockedDestinationAsset, BrariVan.Core.BOM.Inventory.AssetPropertyDefinition propertyDefinition, string value);

        public abstract void PostTransferHardwareToItem(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.Asset lockedDestinationAsset, BrariVan.Core.BOM.Inventory.AssetPropertyDefinition propertyDefinition, string value);

        /// <summary>
        /// assetTypeOfNewAsset is the last argument. It gives an override the type the promoted
        /// hardware is meant to become, alongside the source asset, property definition and value.
        /// </summary>
        public abstract void PrePromoteHardwareToAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.AssetPropertyDefinition propertyDefinition, string value, BrariVan.Core.BOM.Inventory.AssetType assetTypeOfNewAsset);

        public abstract void PostPromoteHardwareToAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.AssetPropertyDefinition propertyDefinition, string value, BrariVan.Core.BOM.Inventory.AssetType assetTypeOfNewAsset);

        /// <summary>
        /// Promoting an item takes the Item and the target AssetType. Unlike the hardware variant,
        /// there is no property definition or value.
        /// </summary>
        public abstract void PrePromoteItemToAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Item item, BrariVan.Core.BOM.Inventory.AssetType assetTypeOfNewAsset);

        public abstract void PostPromoteItemToAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Item item, BrariVan.Core.BOM.Inventory.AssetType assetTypeOfNewAsset);

        public abstract void PreTransferItemToAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Item item, BrariVan.Core.BOM.Inventory.Asset lockedAsset);

        public abstract void PostTransferItemToAsset(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Item item, BrariVan.Core.BOM.Inventory.Asset lockedAsset);

        /// <summary>
        /// TransferItemToUnassigned takes one Item; the plural forms below take an ItemIdCollection
        /// of ids instead of objects.
        /// </summary>
        public abstract void PreTransferItemToUnassigned(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Item item);

        public abstract void PostTransferItemToUnassigned(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Item item);

        /// <summary>
        /// TransferItemsToUnassigned and TransferItemsToUnassignedInBatch have identical parameter
        /// types under different names. Overriding one does nothing for the other.
        /// </summary>
        public abstract void PreTransferItemsToUnassigned(BrariVan.Core.DataAccess.DBSession dbSession, ItemIdCollection itemIds);

        public abstract void PostTransferItemsToUnassigned(BrariVan.Core.DataAccess.DBSession dbSession, ItemIdCollection itemIds);

        public abstract void PreTransferItemsToUnassignedInBatch(BrariVan.Core.DataAccess.DBSession session, ItemIdCollection itemIds);

        public abstract void PostTransferItemsToUnassignedInBatch(BrariVan.Core.DataAccess.DBSession session, ItemIdCollection itemIds);

        /// <summary>
        /// The whole ScannedDeviceCollection is passed as one argument. An override sees every
        /// device in a single call rather than one call per device.
        /// </summary>
        public abstract void PreTransferScannedDevicesToInventory(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.ScannedDeviceCollection scannedDevices);

        public abstract void PostTransferScannedDevicesToInventory(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.ScannedDeviceCollection scannedDevices);

        /// <summary>
        /// Creating an item from a product takes both the asset and the Product, but no Item. Any
        /// new item is not visible through these arguments.
        /// </summary>
        public abstract void PreCreateItemFromProduct(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.Product product);

        public abstract void PostCreateItemFromProduct(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Inventory.Product product);

        /// <summary>
        /// The search hooks receive the raw searchTerms string. The signature allows null or empty
        /// text, so an override that reads it must cope with both.
        /// </summary>
        public abstract void PreSearchInventory(BrariVan.Core.DataAccess.DBSession session, string searchTerms);

        public abstract void PostSearchInventory(BrariVan.Core.DataAccess.DBSession session, string searchTerms);

        /// <summary>
        /// These hooks take the SearchHandler object rather than terms. An override can inspect the
        /// handler but gets no result list through the signature.
        /// </summary>
        public abstract void PreGetInventorySearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.Search.SearchHandler searchHandler);

        public abstract void PostGetInventorySearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.Search.SearchHandler searchHandler);

        public abstract void PreCreateProduct(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Product product);

        public abstract void PostCreateProduct(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Product product);

        /// <summary>
        /// This PrePersistProduct carries cascadeToAllItems. A two-argument overload without the
        /// flag appears further down, and the two are distinct abstract members that each need an
        /// override.
        /// </summary>
        public abstract void PrePersistProduct(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Product product, bool cascadeToAllItems);

        public abstract void PostPersistProduct(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Product product, bool cascadeToAllItems);

        /// <summary>
        /// Product and item are both supplied, in that order, giving an override the source and the
        /// target of the copy.
        /// </summary>
        public abstract void PreCopyProductInformation(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Product product, BrariVan.Core.BOM.Inventory.Item item);

        public abstract void PostCopyProductInformation(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Product product, BrariVan.Core.BOM.Inventory.Item item);

        /// <summary>
        /// The file-attachment hooks take no DBSession. Attachments are named by a plain string,
        /// and the signature allows null or empty names.
        /// </summary>
        public abstract void PreGetFileAttachment(BrariVan.Core.BOM.Inventory.Asset asset, string attachmentName);

        public abstract void PostGetFileAttachment(BrariVan.Core.BOM.Inventory.Asset asset, string attachmentName);

        public abstract void PreDeleteFileAttachment(BrariVan.Core.BOM.Inventory.Asset asset, string attachmentName);

        public abstract void PostDeleteFileAttachment(BrariVan.Core.BOM.Inventory.Asset asset, string attachmentName);

        /// <summary>
        /// DeleteFileAttachments is overloaded on Asset here and AssetIdCollection below. The
        /// compiler picks by the argument's static type, and a bare null that converts to both
        /// types is a compile-time ambiguity.
        /// </summary>
        public abstract void PreDeleteFileAttachments(BrariVan.Core.BOM.Inventory.Asset asset);

        public abstract void PostDeleteFileAttachments(BrariVan.Core.BOM.Inventory.Asset asset);

        public abstract void PreDeleteFileAttachments(AssetIdCollection assetIds);

        public abstract void PostDeleteFileAttachments(AssetIdCollection assetIds);

        /// <summary>
        /// fileContent is a byte array, which is a reference type. An override that writes into it
        /// changes the bytes the caller holds, and the signature also permits a null array.
        /// </summary>
        public abstract void PreCreateFileAttachment(byte[] fileContent, BrariVan.Core.BOM.Inventory.Asset asset, string attachmentName);

        public abstract void PostCreateFileAttachment(byte[] fileContent, BrariVan.Core.BOM.Inventory.Asset asset, string attachmentName);

        /// <summary>
        /// CreateEmptyAudit takes only the session and the asset. No audit object is passed in or
        /// handed back.
        /// </summary>
        public abstract void PreCreateEmptyAudit(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.Inventory.Asset lockedAsset);

        public abstract void PostCreateEmptyAudit(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.Inventory.Asset lockedAsset);

        /// <summary>
        /// The bar-code hooks take only a technician id or nothing at all. There is no session and
        /// no asset collection, so an override works only from that id or from state it reaches
        /// itself.
        /// </summary>
        public abstract void PreMatchBarCodeAssets(int techncianId);

        public abstract void PostMatchBarCodeAssets(int techncianId);

        public abstract void PreApplyBarCodeChanges(int technicianId);

        public abstract void PostApplyBarCodeChanges(int technicianId);

        /// <summary>
        /// These parameterless hooks, like GetValidBarCodeDeviceIds below, give an override no
        /// arguments at all. Whatever it checks must come from state outside the call.
        /// </summary>
        public abstract void PreBarCodeDeviceLicensesAreExceeded();

        public abstract void PostBarCodeDeviceLicensesAreExceeded();

        public abstract void PreGetValidBarCodeDeviceIds();

        public abstract void PostGetValidBarCodeDeviceIds();

        /// <summary>
        /// GetPropertyDefinition takes both an int id and a description string.
        /// FindPropertyDefinitions further down has the same parameter types but is a separate
        /// member.
        /// </summary>
        public abstract void PreGetPropertyDefinition(BrariVan.Core.DataAccess.DBSession dbSession, int id, string description);

        public abstract void PostGetPropertyDefinition(BrariVan.Core.DataAccess.DBSession dbSession, int id, string description);

        /// <summary>
        /// The component lookup is keyed by an assetTypeId int alone. Any int, including zero or a
        /// negative value, reaches the override.
        /// </summary>
        public abstract void PreGetComponentsBySystemAssetTypeId(BrariVan.Core.DataAccess.DBSession dbSession, int assetTypeId);

        public abstract void PostGetComponentsBySystemAssetTypeId(BrariVan.Core.DataAccess.DBSession dbSession, int assetTypeId);

        public abstract void PreLoadAllAssetComponents(BrariVan.Core.DataAccess.DBSession dbSession);

        public abstract void PostLoadAllAssetComponents(BrariVan.Core.DataAccess.DBSession dbSession);

        /// <summary>
        /// Besides the asset and the new UserInfo, the override receives location, department and
        /// department-number collections. These let it resolve related records from the arguments
        /// instead of the database.
        /// </summary>
        public abstract void PreUpdateAssetAssociatedUser(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Administration.UserInfo userInfo, BrariVan.Core.BOM.Administration.LocationInfoCollection locationInfos, BrariVan.Core.BOM.Administration.DepartmentInfoCollection departmentInfos, BrariVan.Core.BOM.Administration.DepartmentNumberInfoCollection departmentNumberInfos);

        public abstract void PostUpdateAssetAssociatedUser(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Administration.UserInfo userInfo, BrariVan.Core.BOM.Administration.LocationInfoCollection locationInfos, BrariVan.Core.BOM.Administration.DepartmentInfoCollection departmentInfos, BrariVan.Core.BOM.Administration.DepartmentNumberInfoCollection departmentNumberInfos);

        /// <summary>
        /// The department and department-number variants share the two trailing collections. Only
        /// the third argument, a DepartmentInfo or a DepartmentNumberInfo, tells them apart.
        /// </summary>
        public abstract void PreUpdateAssetDepartment(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Administration.DepartmentInfo department, BrariVan.Core.BOM.Administration.DepartmentInfoCollection departmentInfos, BrariVan.Core.BOM.Administration.DepartmentNumberInfoCollection departmentNumberInfos);

        public abstract void PostUpdateAssetDepartment(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Administration.DepartmentInfo department, BrariVan.Core.BOM.Administration.DepartmentInfoCollection departmentInfos, BrariVan.Core.BOM.Administration.DepartmentNumberInfoCollection departmentNumberInfos);

        public abstract void PreUpdateAssetDepartmentNumber(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Administration.DepartmentNumberInfo departmentNumberInfo, BrariVan.Core.BOM.Administration.DepartmentInfoCollection departmentInfos, BrariVan.Core.BOM.Administration.DepartmentNumberInfoCollection departmentNumberInfos);

        public abstract void PostUpdateAssetDepartmentNumber(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.BOM.Inventory.Asset lockedAsset, BrariVan.Core.BOM.Administration.DepartmentNumberInfo departmentNumberInfo, BrariVan.Core.BOM.Administration.DepartmentInfoCollection departmentInfos, BrariVan.Core.BOM.Administration.DepartmentNumberInfoCollection departmentNumberInfos);

        /// <summary>
        /// ClearAuditQueue and PurgeAuditQueue have identical signatures under different names, so
        /// each needs its own override.
        /// </summary>
        public abstract void PreClearAuditQueue(BrariVan.Core.DataAccess.DBSession dbSession);

        public abstract void PostClearAuditQueue(BrariVan.Core.DataAccess.DBSession dbSession);

        public abstract void PrePurgeAuditQueue(BrariVan.Core.DataAccess.DBSession dbSession);

        public abstract void PostPurgeAuditQueue(BrariVan.Core.DataAccess.DBSession dbSession);

        public abstract void PrePurgeScannedDeviceLog(BrariVan.Core.DataAccess.DBSession dbSession);

        public abstract void PostPurgeScannedDeviceLog(BrariVan.Core.DataAccess.DBSession dbSession);

        /// <summary>
        /// This pair takes only the asset, with no session.
        /// </summary>
        public abstract void PreRemovedAssociatedCompanyUniqueAssetId(BrariVan.Core.BOM.Inventory.Asset lockedAsset);

        public abstract void PostRemovedAssociatedCompanyUniqueAssetId(BrariVan.Core.BOM.Inventory.Asset lockedAsset);

        /// <summary>
        /// The LicenseAssetsForFile overloads differ by count. Six arguments bind here, with
        /// acquireLockFirst and an out that must be assigned. Four arguments bind to the next pair,
        /// whose overrides have no out to assign.
        /// </summary>
        public abstract void PreLicenseAssetsForFile(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, int fileId, bool shouldLicense, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        public abstract void PostLicenseAssetsForFile(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, int fileId, bool shouldLicense, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        public abstract void PreLicenseAssetsForFile(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, int fileId, bool shouldLicense);

        public abstract void PostLicenseAssetsForFile(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, int fileId, bool shouldLicense);

        /// <summary>
        /// LicenseAssetsForProgram mirrors the file variant: this six-argument form has the out
        /// failedToLockIds, and the four-argument form below does not.
        /// </summary>
        public abstract void PreLicenseAssetsForProgram(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, int programId, bool shouldLicense, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        public abstract void PostLicenseAssetsForProgram(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, int programId, bool shouldLicense, bool acquireLockFirst, out BrariVan.Core.BOM.IdCollection failedToLockIds);

        public abstract void PreLicenseAssetsForProgram(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, int programId, bool shouldLicense);

        public abstract void PostLicenseAssetsForProgram(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds, int programId, bool shouldLicense);

        /// <summary>
        /// The direction is reversed from LicenseAssetsForFile. Here a collection of file ids goes
        /// to one asset id, where there a collection of asset ids went to one file id.
        /// </summary>
        public abstract void PreLicenseFilesForAsset(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection fileIds, int assetId, bool shouldLicense);

        public abstract void PostLicenseFilesForAsset(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection fileIds, int assetId, bool shouldLicense);

        /// <summary>
        /// Likewise a collection of program ids for one asset id, with shouldLicense choosing
        /// whether to grant or remove.
        /// </summary>
        public abstract void PreLicenseProgramsForAsset(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection programIds, int assetId, bool shouldLicense);

        public abstract void PostLicenseProgramsForAsset(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection programIds, int assetId, bool shouldLicense);

        /// <summary>
        /// The master-item search hooks mirror the inventory search hooks: a raw terms string, then
        /// a SearchHandler.
        /// </summary>
        public abstract void PreSearchMasterItems(BrariVan.Core.DataAccess.DBSession session, string searchTerms);

        public abstract void PostSearchMasterItems(BrariVan.Core.DataAccess.DBSession session, string searchTerms);

        public abstract void PreGetMasterItemSearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.Search.SearchHandler searchHandler);

        public abstract void PostGetMasterItemSearchResults(BrariVan.Core.DataAccess.DBSession session, BrariVan.Core.Search.SearchHandler searchHandler);
        
        /// <summary>
        /// Only the session and the asset id collection are passed. No count comes back through
        /// these void hooks.
        /// </summary>
        public abstract void PreGetItemCountForAssets(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds);

        public abstract void PostGetItemCountForAssets(BrariVan.Core.DataAccess.DBSession dbSession, BrariVan.Core.BOM.IdCollection assetIds);

        /// <summary>
        /// The hook receives the plain-text password and the key as ordinary strings. Strings are
        /// immutable, so an override can read them but cannot change what the caller holds. The
        /// void return means no encrypted value comes back through the hook.
        /// </summary>
        public abstract void PreGetEncryptedAndEncodedPassword(string plainTextPassword, string encryptionKey);

        public abstract void PostGetEncryptedAndEncodedPassword(string plainTextPassword, string encryptionKey);

        /// <summary>
        /// All three ids are ints in the order scannedDeviceID, assetID, assetTypeID. Swapping any
        /// two at a call site still compiles.
        /// </summary>
        public abstract void PreMergeScannedDevice(BrariVan.Core.DataAccess.DBSession dbSession, int scannedDeviceID, int assetID, int assetTypeID);

        public abstract void PostMergeScannedDevice(BrariVan.Core.DataAccess.DBSession dbSession, int scannedDeviceID, int assetID, int assetTypeID);

        /// <summary>
        /// From here on, signatures mostly use short type names such as DBSession, Audit, Asset,
        /// Item, File and Image, resolved through the using directives at the top. Adding a using
        /// that brings in another type with one of these names makes each such reference ambiguous
        /// and stops compilation.
        /// </summary>
        public abstract void PreGetPropertySnapShot(DBSession dbSession, Audit audit);

        public abstract void PostGetPropertySnapShot(DBSession dbSession, Audit audit);

        /// <summary>
        /// propertyValueId picks one value within the given Audit, so an override gets both the
        /// audit and the id of the value inside it.
        /// </summary>
        public abstract void PreGetPropertyValueForEdit(DBSession dbSession, Audit audit, int propertyValueId);

        public abstract void PostGetPropertyValueForEdit(DBSession dbSession, Audit audit, int propertyValueId);

        /// <summary>
        /// The asset-type tree hooks come in three shapes: for one Asset, for computers with only a
        /// session, and for all types with only a session. Each shape is a separate member.
        /// </summary>
        public abstract void PreGetHierarchicalAssetTypeInfos(DBSession dbSession, Asset asset);

        public abstract void PostGetHierarchicalAssetTypeInfos(DBSession dbSession, Asset asset);

        public abstract void PreGetComputerHierarchicalAssetTypeInfos(DBSession dbSession);

        public abstract void PostGetComputerHierarchicalAssetTypeInfos(DBSession dbSession);

        /// <summary>
        /// BuildAssetTypeName takes only the type id, with no session.
        /// </summary>
        public abstract void PreBuildAssetTypeName(int assetTypeId);

        public abstract void PostBuildAssetTypeName(int assetTypeId);

        public abstract void PreGetAllHierarchicalAssetTypeInfos(DBSession dbSession);

        public abstract void PostGetAllHierarchicalAssetTypeInfos(DBSession dbSession);

        /// <summary>
        /// RetireAssetsInBatch follows DeleteAssetsInBatch with an added retireDateTime. Both out
        /// collections must be assigned in every override.
        /// </summary>
        public abstract void PreRetireAssetsInBatch(DBSession dbSession, IdCollection assetIds, DateTime retireDateTime, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds);

        public abstract void PostRetireAssetsInBatch(DBSession dbSession, IdCollection assetIds, DateTime retireDateTime, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds);

        public abstract void PreDiscoveredAssetsNewCount(DBSession dbSession);

        public abstract void PostDiscoveredAssetsNewCount(DBSession dbSession);

        /// <summary>
        /// The missing-since cutoff arrives here as a string, while GetMissingAssets further down
        /// takes a DateTime. The date format is not fixed by the signature, so an override that
        /// parses it must agree with its callers.
        /// </summary>
        public abstract void PreDiscoveredAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString);

        public abstract void PostDiscoveredAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString);

        /// <summary>
        /// filter is a free string. Its syntax is not constrained here, and null or empty text is
        /// allowed.
        /// </summary>
        public abstract void PreBarcodedAssetsNewCount(DBSession dbSession, string filter);

        public abstract void PostBarcodedAssetsNewCount(DBSession dbSession, string filter);

        public abstract void PreBarcodedAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString);

        public abstract void PostBarcodedAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString);

        public abstract void PreAllAuditedAssetsCount(DBSession dbSession);

        public abstract void PostAllAuditedAssetsCount(DBSession dbSession);

        public abstract void PreAssetsAuditedFirstTimeCount(DBSession dbSession);

        public abstract void PostAssetsAuditedFirstTimeCount(DBSession dbSession);

        public abstract void PreGetAssetsFromAuditHistoryPurgeQueue(DBSession dbSession);

        public abstract void PostGetAssetsFromAuditHistoryPurgeQueue(DBSession dbSession);

        /// <summary>
        /// AddAssetsToAuditHistoryPurgeQueue takes an explicit id collection.
        /// AddAllAssetsToAuditHistoryPurgeQueue takes only the session.
        /// </summary>
        public abstract void PreAddAssetsToAuditHistoryPurgeQueue(DBSession dbSession, IdCollection assetIds);

        public abstract void PostAddAssetsToAuditHistoryPurgeQueue(DBSession dbSession, IdCollection assetIds);

        public abstract void PreAddAllAssetsToAuditHistoryPurgeQueue(DBSession dbSession);

        public abstract void PostAddAllAssetsToAuditHistoryPurgeQueue(DBSession dbSession);

        /// <summary>
        /// The purge targets a single int id, so purging several assets means one call per id.
        /// </summary>
        public abstract void PrePurgeAssetAuditHistory(DBSession dbSession, int id);

        public abstract void PostPurgeAssetAuditHistory(DBSession dbSession, int id);

        /// <summary>
        /// The three remote-control license hooks all take only a session and return void. None can
        /// report a total, allocated or available figure through its signature.
        /// </summary>
        public abstract void PreGetTotalRemoteControlLicenseCount(DBSession session);

        public abstract void PostGetTotalRemoteControlLicenseCount(DBSession session);

        public abstract void PreGetAllocatedRemoteControlLicenseCount(DBSession session);

        public abstract void PostGetAllocatedRemoteControlLicenseCount(DBSession session);

        public abstract void PreGetAvailableRemoteControlLicenseCount(DBSession session);

        public abstract void PostGetAvailableRemoteControlLicenseCount(DBSession session);

        /// <summary>
        /// isComputer is the caller's flag. The hook receives the asset id and that flag without
        /// any check that they agree.
        /// </summary>
        public abstract void PreGetAssetPreview(DBSession dbSession, int assetId, bool isComputer);

        public abstract void PostGetAssetPreview(DBSession dbSession, int assetId, bool isComputer);

        /// <summary>
        /// The GetFiles overloads differ by count. This one takes an asset id and a
        /// SoftwareStatusCategorization; the two-argument form further down takes an IdCollection.
        /// </summary>
        public abstract void PreGetFiles(DBSession session, int assetId, SoftwareStatusCategorization softwareStatusCategorization);

        public abstract void PostGetFiles(DBSession session, int assetId, SoftwareStatusCategorization softwareStatusCategorization);

        public abstract void PreGetAllAssetsByFileId(DBSession session, int fileId);

        public abstract void PostGetAllAssetsByFileId(DBSession session, int fileId);

        public abstract void PreGetAllAssetInfos(DBSession session);

        public abstract void PostGetAllAssetInfos(DBSession session);

        public abstract void PreGetIgnoredAssets(DBSession session);

        public abstract void PostGetIgnoredAssets(DBSession session);

        /// <summary>
        /// id is object, so an int argument arrives boxed. An override that unboxes must use the
        /// exact boxed type: a boxed int cast to long throws InvalidCastException, while a cast to
        /// int succeeds.
        /// </summary>
        public abstract void PreGetAssetInfo(DBSession session, object id);

        public abstract void PostGetAssetInfo(DBSession session, object id);

        /// <summary>
        /// LockAsset and UnlockAsset have identical signatures. The parameter name lockableObject
        /// is the same in both, but each pair needs its own override.
        /// </summary>
        public abstract void PreLockAsset(DBSession session, Asset lockableObject);

        public abstract void PostLockAsset(DBSession session, Asset lockableObject);

        public abstract void PreUnlockAsset(DBSession session, Asset lockableObject);

        public abstract void PostUnlockAsset(DBSession session, Asset lockableObject);

        public abstract void PreGetAssociatedAssets(DBSession session, User user);

        public abstract void PostGetAssociatedAssets(DBSession session, User user);

        /// <summary>
        /// GetAssetInfos is overloaded on AssetInfoIdCollection and on User. The argument's static
        /// type picks the overload, and a bare null matching both will not compile.
        /// </summary>
        public abstract void PreGetAssetInfos(DBSession session, AssetInfoIdCollection ids);

        public abstract void PostGetAssetInfos(DBSession session, AssetInfoIdCollection ids);

        public abstract void PreGetAssetInfos(DBSession session, User user);

        public abstract void PostGetAssetInfos(DBSession session, User user);

        /// <summary>
        /// Convert is overloaded on AssetInfo here and on AssetTypeInfo, ProductInfo and
        /// ProductTypeInfo further down. Each overload is chosen by the static type of the info
        /// argument and needs its own override.
        /// </summary>
        public abstract void PreConvert(DBSession session, AssetInfo info);

        public abstract void PostConvert(DBSession session, AssetInfo info);

        /// <summary>
        /// This hook takes a DateTime, unlike the string-dated missing-count hooks above, so no
        /// parsing is involved.
        /// </summary>
        public abstract void PreGetMissingAssets(DBSession session, DateTime missingDate);

        public abstract void PostGetMissingAssets(DBSession session, DateTime missingDate);

        public abstract void PreGetAllComputerAssetIds(DBSession session);

        public abstract void PostGetAllComputerAssetIds(DBSession session);

        /// <summary>
        /// The ids collection and systemTypeId are both supplied. An override gets the candidate
        /// assets and the target system type in one call.
        /// </summary>
        public abstract void PreFindAssetsWithSystemTypeToChangeForAssetList(DBSession session, IdCollection ids, int systemTypeId);

        public abstract void PostFindAssetsWithSystemTypeToChangeForAssetList(DBSession session, IdCollection ids, int systemTypeId);

        public abstract void PreGetAsset(DBSession session, object id);

        public abstract void PostGetAsset(DBSession session, object id);

        /// <summary>
        /// The GetAsset overloads differ by count. The three-argument form adds obtainLock, and
        /// since id is object in both, an int id is boxed either way.
        /// </summary>
        public abstract void PreGetAsset(DBSession session, object id, bool obtainLock);

        public abstract void PostGetAsset(DBSession session, object id, bool obtainLock);

        public abstract void PreGetAssetPermissions(DBSession session, IdCollection ids);

        public abstract void PostGetAssetPermissions(DBSession session, IdCollection ids);

        public abstract void PreFindAssetTypesByName(DBSession session, string name);

        public abstract void PostFindAssetTypesByName(DBSession session, string name);

        /// <summary>
        /// parent is typed object, so any value, including null or a boxed number, reaches the
        /// override. It must check the runtime type before relying on it.
        /// </summary>
        public abstract void PreFindAssetTypesByNameAndParent(DBSession session, string name, object parent);

        public abstract void PostFindAssetTypesByNameAndParent(DBSession session, string name, object parent);

        public abstract void PreGetAllAssetTypes(DBSession session);

        public abstract void PostGetAllAssetTypes(DBSession session);

        public abstract void PreGetAllAssetTypeInfos(DBSession session);

        public abstract void PostGetAllAssetTypeInfos(DBSession session);

        /// <summary>
        /// GetAssetType and GetAssetTypeInfo both take an object id, with the same unboxing rule as
        /// GetAsset.
        /// </summary>
        public abstract void PreGetAssetType(DBSession session, object id);

        public abstract void PostGetAssetType(DBSession session, object id);

        public abstract void PreGetAssetTypeInfo(DBSession session, object id);

        public abstract void PostGetAssetTypeInfo(DBSession session, object id);

        public abstract void PreConvert(DBSession session, AssetTypeInfo info);

        public abstract void PostConvert(DBSession session, AssetTypeInfo info);

        public abstract void PrePersistAssetType(DBSession session, AssetType o);

        public abstract void PostPersistAssetType(DBSession session, AssetType o);

        public abstract void PreGetRootAssetTypes(DBSession session);

        public abstract void PostGetRootAssetTypes(DBSession session);

        /// <summary>
        /// GetAudit and GetAuditQueue share a signature under different names, so each pair is
        /// overridden separately.
        /// </summary>
        public abstract void PreGetAudit(DBSession session, object id);

        public abstract void PostGetAudit(DBSession session, object id);

        public abstract void PreGetAuditQueue(DBSession session, object id);

        public abstract void PostGetAuditQueue(DBSession session, object id);

        /// <summary>
        /// PersistAuditedFile and PersistAuditedSoftware take their own object types, named o, and
        /// are distinct members.
        /// </summary>
        public abstract void PrePersistAuditedFile(DBSession session, AuditedFile o);

        public abstract void PostPersistAuditedFile(DBSession session, AuditedFile o);

        public abstract void PrePersistAuditedSoftware(DBSession session, AuditedSoftware o);

        public abstract void PostPersistAuditedSoftware(DBSession session, AuditedSoftware o);

        /// <summary>
        /// The licensed and unlicensed installation counts for a program take only the program id.
        /// The matching file counts further down take a file id.
        /// </summary>
        public abstract void PreGetLicensedProgramInstallationsCount(DBSession session, int programId);

        public abstract void PostGetLicensedProgramInstallationsCount(DBSession session, int programId);

        public abstract void PreGetUnLicensedProgramInstallationsCount(DBSession session, int programId);

        public abstract void PostGetUnLicensedProgramInstallationsCount(DBSession session, int programId);
        
        /// <summary>
        /// The auto-log hooks come in two forms: all entries with only a session, or one asset's
        /// entries with an int assetId.
        /// </summary>
        public abstract void PreGetAllAutoLogEntries(DBSession session);

        public abstract void PostGetAllAutoLogEntries(DBSession session);

        public abstract void PreGetAllAssetAutoLogEntries(DBSession session, int assetId);

        public abstract void PostGetAllAssetAutoLogEntries(DBSession session, int assetId);

        /// <summary>
        /// This GetFiles overload takes an IdCollection of ids. It is separate from the
        /// asset-and-categorization form above.
        /// </summary>
        public abstract void PreGetFiles(DBSession session, IdCollection ids);

        public abstract void PostGetFiles(DBSession session, IdCollection ids);

        public abstract void PreGetFile(DBSession session, object id);

        public abstract void PostGetFile(DBSession session, object id);

        /// <summary>
        /// PersistFile takes a File named o. File here resolves through the using directives, and
        /// no System.IO using is present to make the name ambiguous.
        /// </summary>
        public abstract void PrePersistFile(DBSession session, File o);

        public abstract void PostPersistFile(DBSession session, File o);

        public abstract void PreGetLicensedFileInstallationsCount(DBSession session, int fileId);

        public abstract void PostGetLicensedFileInstallationsCount(DBSession session, int fileId);

        public abstract void PreGetUnLicensedFileInstallationsCount(DBSession session, int fileId);

        public abstract void PostGetUnLicensedFileInstallationsCount(DBSession session, int fileId);

        public abstract void PreGetInstalledSoftwares(DBSession session, IdCollection ids);

        public abstract void PostGetInstalledSoftwares(DBSession session, IdCollection ids);

        public abstract void PreGetInstalledSoftware(DBSession session, object id);

        public abstract void PostGetInstalledSoftware(DBSession session, object id);

        public abstract void PrePersistInstalledSoftware(DBSession session, InstalledSoftware o);

        public abstract void PostPersistInstalledSoftware(DBSession session, InstalledSoftware o);

        public abstract void PrePersistItem(DBSession session, Item o);

        public abstract void PostPersistItem(DBSession session, Item o);

        /// <summary>
        /// GetItem takes an object id, so the boxing and unboxing rule noted for GetAsset applies
        /// here too.
        /// </summary>
        public abstract void PreGetItem(DBSession session, object id);

        public abstract void PostGetItem(DBSession session, object id);

        /// <summary>
        /// serialNumber is a free string. The signature does not rule out null, empty or duplicate
        /// serial numbers.
        /// </summary>
        public abstract void PreFindItemsBySerialNumber(DBSession session, string serialNumber);

        public abstract void PostFindItemsBySerialNumber(DBSession session, string serialNumber);

        /// <summary>
        /// UpdateProduct, PersistProduct and DeleteProduct all take the same pair of types. Each is
        /// a distinct member, and this PersistProduct is also distinct from the three-argument
        /// overload above.
        /// </summary>
        public abstract void PreUpdateProduct(DBSession session, Product o);

        public abstract void PostUpdateProduct(DBSession session, Product o);

        public abstract void PrePersistProduct(DBSession session, Product o);

        public abstract void PostPersistProduct(DBSession session, Product o);

        public abstract void PreDeleteProduct(DBSession session, Product o);

        public abstract void PostDeleteProduct(DBSession session, Product o);

        /// <summary>
        /// GetProduct is overloaded by count. A call with one string after the session binds here,
        /// with the string passed as object, because the other overload needs two strings.
        /// </summary>
        public abstract void PreGetProduct(DBSession session, object id);

        public abstract void PostGetProduct(DBSession session, object id);

        /// <summary>
        /// productDescription and productType are both strings, so swapping them at a call site
        /// compiles without complaint.
        /// </summary>
        public abstract void PreGetProduct(DBSession session, string productDescription, string productType);

        public abstract void PostGetProduct(DBSession session, string productDescription, string productType);

        public abstract void PreGetAllProducts(DBSession session);

        public abstract void PostGetAllProducts(DBSession session);

        public abstract void PreFindProductsByName(DBSession session, string productName);

        public abstract void PostFindProductsByName(DBSession session, string productName);

        /// <summary>
        /// GetAllProductInfos takes only a session. The ProductInfo Convert overload below takes
        /// one info at a time.
        /// </summary>
        public abstract void PreGetAllProductInfos(DBSession session);

        public abstract void PostGetAllProductInfos(DBSession session);

        public abstract void PreConvert(DBSession session, ProductInfo info);

        public abstract void PostConvert(DBSession session, ProductInfo info);

        public abstract void PreGetProductInfo(DBSession session, object id);

        public abstract void PostGetProductInfo(DBSession session, object id);

        public abstract void PreGetAllProductTypeInfos(DBSession session);

        public abstract void PostGetAllProductTypeInfos(DBSession session);

        public abstract void PreConvert(DBSession session, ProductTypeInfo info);

        public abstract void PostConvert(DBSession session, ProductTypeInfo info);

        /// <summary>
        /// CreateProductType, PersistProductType, UpdateProductType and DeleteProductType share a
        /// signature shape. Every one is a separate abstract member.
        /// </summary>
        public abstract void PreCreateProductType(DBSession session, ProductType o);

        public abstract void PostCreateProductType(DBSession session, ProductType o);

        public abstract void PrePersistProductType(DBSession session, ProductType o);

        public abstract void PostPersistProductType(DBSession session, ProductType o);

        public abstract void PreUpdateProductType(DBSession session, ProductType o);

        public abstract void PostUpdateProductType(DBSession session, ProductType o);

        public abstract void PreDeleteProductType(DBSession session, ProductType o);

        public abstract void PostDeleteProductType(DBSession session, ProductType o);

        /// <summary>
        /// GetProductType is overloaded on object id and on string name. A string argument picks
        /// the string overload because its conversion is exact, while an int such as 5 goes to the
        /// object overload boxed.
        /// </summary>
        public abstract void PreGetProductType(DBSession session, object id);

        public abstract void PostGetProductType(DBSession session, object id);

        public abstract void PreGetProductTypeInfo(DBSession session, object id);

        public abstract void PostGetProductTypeInfo(DBSession session, object id);

        public abstract void PreGetProductType(DBSession session, string name);

        public abstract void PostGetProductType(DBSession session, string name);

        public abstract void PreGetAllProductTypes(DBSession session);

        public abstract void PostGetAllProductTypes(DBSession session);

        /// <summary>
        /// The parameter is named productName even though the hook looks up product types. Only the
        /// string value itself reaches the override.
        /// </summary>
        public abstract void PreFindProductTypesByName(DBSession session, string productName);

        public abstract void PostFindProductTypesByName(DBSession session, string productName);

        /// <summary>
        /// FindPropertyDefinitions has the same int and string parameters as GetPropertyDefinition
        /// above. Overriding one does not satisfy the other.
        /// </summary>
        public abstract void PreFindPropertyDefinitions(DBSession session, int id, string description);

        public abstract void PostFindPropertyDefinitions(DBSession session, int id, string description);
        
        /// <summary>
        /// systemAssetTypeId is a plain int, and unlike GetComponentsBySystemAssetTypeId above,
        /// this member's session is named session.
        /// </summary>
        public abstract void PreFindComponentsByAssetType(DBSession session, int systemAssetTypeId);

        public abstract void PostFindComponentsByAssetType(DBSession session, int systemAssetTypeId);

        /// <summary>
        /// The type-list hooks for audit, software and software status types each take only a
        /// session. Nothing narrows what they cover.
        /// </summary>
        public abstract void PreGetAllAuditTypes(DBSession session);

        public abstract void PostGetAllAuditTypes(DBSession session);

        public abstract void PreGetAllSoftwareTypes(DBSession session);

        public abstract void PostGetAllSoftwareTypes(DBSession session);

        public abstract void PreGetAllSoftwareStatusTypes(DBSession session);

        public abstract void PostGetAllSoftwareStatusTypes(DBSession session);

        /// <summary>
        /// The new, matched and ignored scanned-device hooks take only a session. GetScannedDevice
        /// below takes an object id with the usual unboxing rule.
        /// </summary>
        public abstract void PreGetNewScannedDevice(DBSession session);

        public abstract void PostGetNewScannedDevice(DBSession session);

        public abstract void PreGetMatchedScannedDevice(DBSession session);

        public abstract void PostGetMatchedScannedDevice(DBSession session);

        public abstract void PreGetIgnoredScannedDevice(DBSession session);

        public abstract void PostGetIgnoredScannedDevice(DBSession session);

        public abstract void PreGetScannedDevice(DBSession session, object id);

        public abstract void PostGetScannedDevice(DBSession session, object id);

        public abstract void PreGetAllImages(DBSession session);

        public abstract void PostGetAllImages(DBSession session);

        /// <summary>
        /// PersistImage takes an Image named o, which resolves through the using directives like
        /// the other short type names.
        /// </summary>
        public abstract void PrePersistImage(DBSession session, Image o);

        public abstract void PostPersistImage(DBSession session, Image o);

        public abstract void PreGetAssetTagLink(DBSession session, object id);

        public abstract void PostGetAssetTagLink(DBSession session, object id);

        /// <summary>
        /// The lookup takes an int captureLogId instead of the object id used by most single-record
        /// hooks.
        /// </summary>
        public abstract void PreGetByCaptureLogId(DBSession session, int captureLogId);

        public abstract void PostGetByCaptureLogId(DBSession session, int captureLogId);

        /// <summary>
        /// FindTitlesForFile and FindTitlesForProgram differ only by which id they take, so passing
        /// a program id to the file hook still compiles.
        /// </summary>
        public abstract void PreFindTitlesForFile(DBSession session, int fileId);

        public abstract void PostFindTitlesForFile(DBSession session, int fileId);

        public abstract void PreFindTitlesForProgram(DBSession session, int programId);

        public abstract void PostFindTitlesForProgram(DBSession session, int programId);

        /// <summary>
        /// The six data-type hooks for varchar, int, float, date, datetime and text take only a
        /// session, and each is a separate member.
        /// </summary>
        public abstract void PreGetVarCharDataType(DBSession session);

        public abstract void PostGetVarCharDataType(DBSession session);

        public abstract void PreGetIntDataType(DBSession session);

        public abstract void PostGetIntDataType(DBSession session);

        public abstract void PreGetFloatDataType(DBSession session);

        public abstract void PostGetFloatDataType(DBSession session);

        public abstract void PreGetDateDataType(DBSession session);

        public abstract void PostGetDateDataType(DBSession session);

        public abstract void PreGetDateTimeDataType(DBSession session);

        public abstract void PostGetDateTimeDataType(DBSession session);

        public abstract void PreGetTextDataType(DBSession session);

        public abstract void PostGetTextDataType(DBSession session);

        /// <summary>
        /// The application service version and installation hooks follow the persist, delete,
        /// get-by-object-id and get-all shape used elsewhere.
        /// </summary>
        public abstract void PrePersistApplicationServiceVersion(DBSession session, ApplicationServiceVersion o);

        public abstract void PostPersistApplicationServiceVersion(DBSession session, ApplicationServiceVersion o);

        public abstract void PreDeleteApplicationServiceVersion(DBSession session, ApplicationServiceVersion o);

        public abstract void PostDeleteApplicationServiceVersion(DBSession session, ApplicationServiceVersion o);

        public abstract void PreGetApplicationServiceVersion(DBSession session, object id);

        public abstract void PostGetApplicationServiceVersion(DBSession session, object id);

        public abstract void PreGetAllApplicationServiceVersions(DBSession session);

        public abstract void PostGetAllApplicationServiceVersions(DBSession session);

        public abstract void PrePersistApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o);

        public abstract void PostPersistApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o);

        public abstract void PreDeleteApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o);

        public abstract void PostDeleteApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o);

        public abstract void PreGetApplicationServiceInstallation(DBSession session, object id);

        public abstract void PostGetApplicationServiceInstallation(DBSession session, object id);

        public abstract void PreGetAllApplicationServiceInstallations(DBSession session);

        public abstract void PostGetAllApplicationServiceInstallations(DBSession session);

        /// <summary>
        /// This overload adds an int assetId. The argument count alone separates it from the
        /// session-only form above.
        /// </summary>
        public abstract void PreGetAllApplicationServiceInstallations(DBSession session, int assetId);

        public abstract void PostGetAllApplicationServiceInstallations(DBSession session, int assetId);

        /// <summary>
        /// GetAssetPermission takes one object id. GetAssetPermissions above takes an IdCollection.
        /// </summary>
        public abstract void PreGetAssetPermission(DBSession session, object id);

        public abstract void PostGetAssetPermission(DBSession session, object id);

        /// <summary>
        /// The installed file and software count hooks take an object id and return void, so any
        /// count stays inside the override.
        /// </summary>
        public abstract void PreGetInstalledFileCount(BrariVan.Core.DataAccess.DBSession session, object id);

        public abstract void PostGetInstalledFileCount(BrariVan.Core.DataAccess.DBSession session, object id);

        public abstract void PreGetInstalledSoftwareCount(BrariVan.Core.DataAccess.DBSession session, object id);

        public abstract void PostGetInstalledSoftwareCount(BrariVan.Core.DataAccess.DBSession session, object id);
    }
}
