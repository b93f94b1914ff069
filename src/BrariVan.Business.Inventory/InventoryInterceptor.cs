/*
 * Wraps an Inventory implementation so that each inventory operation goes to an
 * IInventorySecureDelegator along with the SecurityCredentials captured at initialization. An
 * AbstractInventoryObserver can bracket each operation. The order per operation is fixed: the
 * observer's Pre hook if an observer is set, then the delegator call with _credentials added as
 * the first argument, then the Post hook, then the delegator's result is returned. The observer
 * sees the arguments but never the result or the delegator's out values, and an exception from the
 * Pre hook or the delegator skips the later steps. Dispose clears the delegator, credentials and
 * observer.
 */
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
    /// <summary>
    /// DebuggerNonUserCode marks every member of this class as non-user code, so a debugger running
    /// with Just My Code steps through these forwarding bodies instead of stopping in them.
    /// </summary>
    [DebuggerNonUserCode()]
    public class InventoryInterceptor : Inventory
    {
        /// <summary>
        /// Static, so one flag is shared by every InventoryInterceptor in the process. It starts
        /// true so the first OnRelease failure is logged. OnRelease sets it false after logging and
        /// back to true after a release that completes, so a run of failures yields one warning.
        /// Example: fail, fail, succeed, fail logs two warnings, the first and the fourth.
        /// </summary>
        private static bool _logOnReleaseError = true;
        /// <summary>
        /// Dispose's counterpart of _logOnReleaseError, with the same process-wide sharing and
        /// suppression. It is set back to true only when a delegator exists and its OnDispose
        /// returns normally, so a Dispose with no delegator leaves the flag as it was.
        /// </summary>
        private static bool _logOnDisposeError = true;

        /// <summary>
        /// Assigned only by OnInit and OnReinit, by casting their initData, and passed as the first
        /// argument of every delegator call. Before either has run, and again after Dispose, it is
        /// null and the delegator receives null.
        /// </summary>
        private SecurityCredentials _credentials;
        /// <summary>
        /// Backing field of SecureDelegator. Every inventory operation dereferences it without a
        /// null check, so it must be assigned before the first call; Dispose sets it back to null.
        /// </summary>
        private IInventorySecureDelegator _secureDelegator;
        /// <summary>
        /// Optional hook target exposed through the Observer property. Each operation reads it
        /// twice, once before and once after the delegator call, so an observer swapped in or
        /// cleared between the two reads gets a Pre hook without the matching Post hook, or the
        /// reverse.
        /// </summary>
        private AbstractInventoryObserver _observer;

        /// <summary>
        /// Plain field-backed property with no validation. A null value is accepted; operations
        /// then throw NullReferenceException at the delegator call. OnInit, OnReinit, OnRegister
        /// and Dispose test it for null before use, while OnRelease and GetInstanceInformation call
        /// through it directly.
        /// </summary>
        public IInventorySecureDelegator SecureDelegator
        {
            get
            {
                return _secureDelegator;
            }
            // Assigning a delegator here does not forward OnInit or OnRegister to it. Those reach
            // the delegator only when the interceptor's own OnInit or OnRegister run after the
            // assignment, so a delegator set later misses them.
            set
            {
                _secureDelegator = value;
            }
        }

        #region Properties
        /// <summary>
        /// Returns the literal "N/A" on every read; the value is not asked of the delegator.
        /// </summary>
        public override string Host
        {
            get
            {
                return "N/A";
            }
            // Writes are discarded, so reading Host after setting it still gives "N/A".
            set
            { /* nothing to do */ }
        }
        /// <summary>
        /// Always -1, a value outside the 0 to 65535 port range, and not taken from the delegator.
        /// </summary>
        public override int Port
        {
            get
            {
                return -1;
            }
            // Like Host, any assigned value is ignored and Port keeps returning -1.
            set
            { /* nothing to do */ }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Two-argument BuildAsset: the delegator's overload receives credentials, session and
        /// assetTypeInfo, and its Asset is returned unchanged. PreBuildAsset and PostBuildAsset
        /// receive the same session and assetTypeInfo but never the built Asset.
        /// </summary>
        public override Asset BuildAsset(DBSession session, AssetTypeInfo assetTypeInfo)
        {
            // With _observer null both hooks are skipped, and the method becomes a plain forward
            // that only adds _credentials.
            if (_observer != null)
            {
                _observer.PreBuildAsset(session, assetTypeInfo);
            }
            // The result is kept in a local so the Post hook can run before returning. If the
            // delegator throws, the exception propagates, the Post hook is not called and no value
            // is returned.
            var result = this.SecureDelegator.BuildAsset(_credentials, session, assetTypeInfo);
            // _observer is read again rather than reusing the earlier test, so an observer
            // assigned between the two reads receives only PostBuildAsset.
            if (_observer != null)
            {
                _observer.PostBuildAsset(session, assetTypeInfo);
            }

            // The caller gets exactly what the delegator returned, null included; the interceptor
            // never inspects it.
            return result;
        }
        /// <summary>
        /// Same wrapping as the two-argument overload. useMetadataDefaultValues is forwarded
        /// unchanged to both hooks and the delegator, and the three-argument hook overloads are
        /// selected by argument count.
        /// </summary>
        public override Asset BuildAsset(DBSession session, AssetTypeInfo assetTypeInfo, bool useMetadataDefaultValues)
        {
            if (_observer != null)
            {
                _observer.PreBuildAsset(session, assetTypeInfo, useMetadataDefaultValues);
            }
            var result = this.SecureDelegator.BuildAsset(_credentials, session, assetTypeInfo, useMetadataDefaultValues);
            if (_observer != null)
            {
                _observer.PostBuildAsset(session, assetTypeInfo, useMetadataDefaultValues);
            }

            return result;
        }
        /// <summary>
        /// Returns the delegator's int as is. No range check is applied, so zero or a negative
        /// count reaches the caller unchanged.
        /// </summary>
        public override int GetAuditCount(DBSession session, Asset asset)
        {
            if (_observer != null)
            {
                _observer.PreGetAuditCount(session, asset);
            }
            var result = this.SecureDelegator.GetAuditCount(_credentials, session, asset);
            if (_observer != null)
            {
                _observer.PostGetAuditCount(session, asset);
            }

            return result;
        }
        /// <summary>
        /// Same shape as GetAuditCount but routed to the GetLicensedAuditCount hooks and delegator
        /// method. The two counts come from separate delegator calls and nothing here relates them.
        /// </summary>
        public override int GetLicensedAuditCount(DBSession session, Asset asset)
        {
            if (_observer != null)
            {
                _observer.PreGetLicensedAuditCount(session, asset);
            }
            var result = this.SecureDelegator.GetLicensedAuditCount(_credentials, session, asset);
            if (_observer != null)
            {
                _observer.PostGetLicensedAuditCount(session, asset);
            }

            return result;
        }
        /// <summary>
        /// The bool comes from the delegator alone; the observer hooks are called as statements, so
        /// anything they might return is ignored and cannot change the answer.
        /// </summary>
        public override bool CanChangeSystemAssetType(DBSession session, Asset asset)
        {
            if (_observer != null)
            {
                _observer.PreCanChangeSystemAssetType(session, asset);
            }
            var result = this.SecureDelegator.CanChangeSystemAssetType(_credentials, session, asset);
            if (_observer != null)
            {
                _observer.PostCanChangeSystemAssetType(session, asset);
            }

            return result;
        }
        /// <summary>
        /// Void forward of lockedAsset to both hooks and the delegator. The interceptor takes no
        /// lock and checks no lock state itself.
        /// </summary>
        public override void PersistAsset(DBSession session, Asset lockedAsset)
        {
            if (_observer != null)
            {
                _observer.PrePersistAsset(session, lockedAsset);
            }
            // For void operations the Post hook runs only if this call returns normally, so
            // PostPersistAsset is reached only after the delegator call completed without an
            // exception.
            this.SecureDelegator.PersistAsset(_credentials, session, lockedAsset);
            if (_observer != null)
            {
                _observer.PostPersistAsset(session, lockedAsset);
            }
        }
        /// <summary>
        /// Both batch sizes are forwarded as given with no positivity check; zero or negative sizes
        /// reach the observer and the delegator unchanged.
        /// </summary>
        public override void CleanUpDeletedAssets(DBSession session, int deleteBatchSize, int deleteAuditsBatchSize)
        {
            if (_observer != null)
            {
                _observer.PreCleanUpDeletedAssets(session, deleteBatchSize, deleteAuditsBatchSize);
            }
            this.SecureDelegator.CleanUpDeletedAssets(_credentials, session, deleteBatchSize, deleteAuditsBatchSize);
            if (_observer != null)
            {
                _observer.PostCleanUpDeletedAssets(session, deleteBatchSize, deleteAuditsBatchSize);
            }
        }
        /// <summary>
        /// previousCheckedVersion is an input; currentCheckedVersion is an out that only the
        /// delegator assigns. Each hook gets its own fresh out int, so nothing a hook writes
        /// reaches the caller.
        /// </summary>
        public override bool CheckIfAssetsDeleted(DBSession dbSession, int previousCheckedVersion, out int currentCheckedVersion)
        {
            if (_observer != null)
            {
                // This local exists only to satisfy the Pre hook's out parameter; its value is
                // dropped when the block ends.
                int observerCurrentCheckedVersion;
                _observer.PreCheckIfAssetsDeleted(dbSession, previousCheckedVersion, out observerCurrentCheckedVersion);
            }
            // Passing the caller's out straight to the delegator meets C#'s definite-assignment
            // rule, since the delegator must assign it before returning normally.
            var result = this.SecureDelegator.CheckIfAssetsDeleted(_credentials, dbSession, previousCheckedVersion, out currentCheckedVersion);
            if (_observer != null)
            {
                int observerCurrentCheckedVersion;
                // A second, separate local for the Post hook. It does not hold the delegator's
                // value: if the delegator gives the caller 7, the hook still writes only into this
                // discarded local and never sees the 7.
                _observer.PostCheckIfAssetsDeleted(dbSession, previousCheckedVersion, out observerCurrentCheckedVersion);
            }

            return result;
        }
        /// <summary>
        /// Both out collections are filled by the delegator and handed straight back. The hooks
        /// write into discarded locals. acquireLockFirst and assetIds are forwarded without being
        /// read here.
        /// </summary>
        public override void DeleteAssetsInBatch(DBSession dbSession, IdCollection assetIds, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds)
        {
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                IdCollection observerFailedToLockSoftwareTitleAssetIds;
                _observer.PreDeleteAssetsInBatch(dbSession, assetIds, acquireLockFirst, out observerFailedToLockIds, out observerFailedToLockSoftwareTitleAssetIds);
            }
            // If this throws, the caller's two out collections stay unassigned and
            // PostDeleteAssetsInBatch does not run.
            this.SecureDelegator.DeleteAssetsInBatch(_credentials, dbSession, assetIds, acquireLockFirst, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                IdCollection observerFailedToLockSoftwareTitleAssetIds;
                _observer.PostDeleteAssetsInBatch(dbSession, assetIds, acquireLockFirst, out observerFailedToLockIds, out observerFailedToLockSoftwareTitleAssetIds);
            }
        }
        /// <summary>
        /// Unlike DeleteAssetsInBatch this variant returns a DeleteAssetsResult rather than out
        /// collections. The observer gets the same three inputs, and the result object goes only to
        /// the caller.
        /// </summary>
        public override DeleteAssetsResult DeleteAssetsAndHandleAllTrackedItemsInBatch(DBSession session, IdCollection assetIds, bool transferItemsToUnassignedEquipment)
        {
            if (_observer != null)
            {
                _observer.PreDeleteAssetsAndHandleAllTrackedItemsInBatch(session, assetIds, transferItemsToUnassignedEquipment);
            }
            var result = this.SecureDelegator.DeleteAssetsAndHandleAllTrackedItemsInBatch(_credentials, session, assetIds, transferItemsToUnassignedEquipment);
            if (_observer != null)
            {
                _observer.PostDeleteAssetsAndHandleAllTrackedItemsInBatch(session, assetIds, transferItemsToUnassignedEquipment);
            }

            return result;
        }
        /// <summary>
        /// retireDateTime is passed exactly as given: no time-zone conversion and no comparison
        /// with the current time. The delegator's RetireAssetsResult is returned unchanged.
        /// </summary>
        public override RetireAssetsResult RetireAssetsAndHandleAllTrackedItemsInBatch(DBSession session, IdCollection assetIds, DateTime retireDateTime, bool transferItemsToUnassignedEquipment)
        {
            if (_observer != null)
            {
                _observer.PreRetireAssetsAndHandleAllTrackedItemsInBatch(session, assetIds, retireDateTime, transferItemsToUnassignedEquipment);
            }
            var result = this.SecureDelegator.RetireAssetsAndHandleAllTrackedItemsInBatch(_credentials, session, assetIds, retireDateTime, transferItemsToUnassignedEquipment);
            if (_observer != null)
            {
                _observer.PostRetireAssetsAndHandleAllTrackedItemsInBatch(session, assetIds, retireDateTime, transferItemsToUnassignedEquipment);
            }

            return result;
        }
        /// <summary>
        /// newLocationInfo and acquireLockFirst go unchanged to both hooks and the delegator. The
        /// single out failedToLockIds comes only from the delegator, while each hook fills a
        /// throwaway local.
        /// </summary>
        public override void ChangeAssetLocationInBatch(DBSession dbSession, IdCollection assetIds, LocationInfo newLocationInfo, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PreChangeAssetLocationInBatch(dbSession, assetIds, newLocationInfo, acquireLockFirst, out observerFailedToLockIds);
            }
            this.SecureDelegator.ChangeAssetLocationInBatch(_credentials, dbSession, assetIds, newLocationInfo, acquireLockFirst, out failedToLockIds);
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PostChangeAssetLocationInBatch(dbSession, assetIds, newLocationInfo, acquireLockFirst, out observerFailedToLockIds);
            }
        }
        /// <summary>
        /// Try pattern: the bool and the out asset both come from the delegator. Each hook receives
        /// a separate local Asset, so an asset produced by a hook is never returned and a hook
        /// cannot see the caller's asset.
        /// </summary>
        public override bool TryGetPrimaryAsset(DBSession session, User user, out Asset asset)
        {
            if (_observer != null)
            {
                Asset observerAsset;
                _observer.PreTryGetPrimaryAsset(session, user, out observerAsset);
            }
            // The delegator must assign asset before returning normally, so after a non-throwing
            // return the caller's out is always assigned.
            var result = this.SecureDelegator.TryGetPrimaryAsset(_credentials, session, user, out asset);
            if (_observer != null)
            {
                Asset observerAsset;
                _observer.PostTryGetPrimaryAsset(session, user, out observerAsset);
            }

            return result;
        }
        /// <summary>
        /// newScheduledAuditEligibleState is forwarded verbatim; the interceptor reads neither it
        /// nor the out failedToLockIds, which only the delegator sets.
        /// </summary>
        public override void ChangeAssetScheduledAuditEligibleInBatch(DBSession session, IdCollection assetIds, bool newScheduledAuditEligibleState, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PreChangeAssetScheduledAuditEligibleInBatch(session, assetIds, newScheduledAuditEligibleState, acquireLockFirst, out observerFailedToLockIds);
            }
            this.SecureDelegator.ChangeAssetScheduledAuditEligibleInBatch(_credentials, session, assetIds, newScheduledAuditEligibleState, acquireLockFirst, out failedToLockIds);
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PostChangeAssetScheduledAuditEligibleInBatch(session, assetIds, newScheduledAuditEligibleState, acquireLockFirst, out observerFailedToLockIds);
            }
        }
        /// <summary>
        /// user is passed on without a null check; a null user reaches both hooks and the
        /// delegator.
        /// </summary>
        public override void ChangeAssetUserInBatch(DBSession dbSession, IdCollection assetIds, User user, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PreChangeAssetUserInBatch(dbSession, assetIds, user, acquireLockFirst, out observerFailedToLockIds);
            }
            this.SecureDelegator.ChangeAssetUserInBatch(_credentials, dbSession, assetIds, user, acquireLockFirst, out failedToLockIds);
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PostChangeAssetUserInBatch(dbSession, assetIds, user, acquireLockFirst, out observerFailedToLockIds);
            }
        }
        /// <summary>
        /// assetTypesNotChangeable follows the same rule as failedToLockIds: only the delegator's
        /// value reaches the caller, and the hooks write into locals that are discarded.
        /// </summary>
        public override void ChangeAssetTypeInBatch(DBSession dbSession, IdCollection assetIds, AssetType newAssetType, out IdCollection failedToLockIds, out IdCollection assetTypesNotChangeable)
        {
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                IdCollection observerAssetTypesNotChangeable;
                _observer.PreChangeAssetTypeInBatch(dbSession, assetIds, newAssetType, out observerFailedToLockIds, out observerAssetTypesNotChangeable);
            }
            this.SecureDelegator.ChangeAssetTypeInBatch(_credentials, dbSession, assetIds, newAssetType, out failedToLockIds, out assetTypesNotChangeable);
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                IdCollection observerAssetTypesNotChangeable;
                _observer.PostChangeAssetTypeInBatch(dbSession, assetIds, newAssetType, out observerFailedToLockIds, out observerAssetTypesNotChangeable);
            }
        }
        /// <summary>
        /// oldAssetType and newAssetType are passed in the same order to the hooks and the
        /// delegator. They are not compared here, so equal types are forwarded like any other call.
        /// </summary>
        public override void ChangeAssetType(DBSession dbSession, Asset lockedAsset, AssetType oldAssetType, AssetType newAssetType)
        {
            if (_observer != null)
            {
                _observer.PreChangeAssetType(dbSession, lockedAsset, oldAssetType, newAssetType);
            }
            this.SecureDelegator.ChangeAssetType(_credentials, dbSession, lockedAsset, oldAssetType, newAssetType);
            if (_observer != null)
            {
                _observer.PostChangeAssetType(dbSession, lockedAsset, oldAssetType, newAssetType);
            }
        }
        /// <summary>
        /// Void forward; the observer sees dbSession, asset and user exactly as the caller passed
        /// them.
        /// </summary>
        public override void HandleUserChanged(DBSession dbSession, Asset asset, User user)
        {
            if (_observer != null)
            {
                _observer.PreHandleUserChanged(dbSession, asset, user);
            }
            this.SecureDelegator.HandleUserChanged(_credentials, dbSession, asset, user);
            if (_observer != null)
            {
                _observer.PostHandleUserChanged(dbSession, asset, user);
            }
        }
        /// <summary>
        /// Returns the delegator's IdCollection. An empty or null assetIds gets no special case
        /// here and reaches every participant unchanged.
        /// </summary>
        public override IdCollection FindNotSystemTypeChangeableAssetsForAssetList(DBSession dbSession, IdCollection assetIds)
        {
            if (_observer != null)
            {
                _observer.PreFindNotSystemTypeChangeableAssetsForAssetList(dbSession, assetIds);
            }
            var result = this.SecureDelegator.FindNotSystemTypeChangeableAssetsForAssetList(_credentials, dbSession, assetIds);
            if (_observer != null)
            {
                _observer.PostFindNotSystemTypeChangeableAssetsForAssetList(dbSession, assetIds);
            }

            return result;
        }
        /// <summary>
        /// Because the Post hook runs after the delegator returns, an observer acting in
        /// PostDeleteAssetType does so after the delegator call has completed without an exception.
        /// </summary>
        public override void DeleteAssetType(DBSession dbSession, AssetType assetType)
        {
            if (_observer != null)
            {
                _observer.PreDeleteAssetType(dbSession, assetType);
            }
            this.SecureDelegator.DeleteAssetType(_credentials, dbSession, assetType);
            if (_observer != null)
            {
                _observer.PostDeleteAssetType(dbSession, assetType);
            }
        }
        /// <summary>
        /// The int assetId overload. numberOfCopies is not validated, so 0 or a negative value
        /// reaches the observer and the delegator as given; the IdCollection comes from the
        /// delegator.
        /// </summary>
        public override IdCollection CopyAsset(DBSession session, int assetId, int numberOfCopies, bool copyItems)
        {
            if (_observer != null)
            {
                _observer.PreCopyAsset(session, assetId, numberOfCopies, copyItems);
            }
            var result = this.SecureDelegator.CopyAsset(_credentials, session, assetId, numberOfCopies, copyItems);
            if (_observer != null)
            {
                _observer.PostCopyAsset(session, assetId, numberOfCopies, copyItems);
            }

            return result;
        }
        /// <summary>
        /// Same as the assetId overload but taking an Asset. The compiler picks this overload, and
        /// the matching PreCopyAsset and PostCopyAsset overloads, from the static type of the
        /// second argument.
        /// </summary>
        public override IdCollection CopyAsset(DBSession session, Asset lockedAsset, int numberOfCopies, bool copyItems)
        {
            if (_observer != null)
            {
                _observer.PreCopyAsset(session, lockedAsset, numberOfCopies, copyItems);
            }
            var result = this.SecureDelegator.CopyAsset(_credentials, session, lockedAsset, numberOfCopies, copyItems);
            if (_observer != null)
            {
                _observer.PostCopyAsset(session, lockedAsset, numberOfCopies, copyItems);
            }

            return result;
        }
        /// <summary>
        /// The bool comes from the delegator. Calling this does not affect a later CopyAsset, which
        /// makes its own delegator call.
        /// </summary>
        public override bool CanAssetBeCopied(DBSession session, Asset asset)
        {
            if (_observer != null)
            {
                _observer.PreCanAssetBeCopied(session, asset);
            }
            var result = this.SecureDelegator.CanAssetBeCopied(_credentials, session, asset);
            if (_observer != null)
            {
                _observer.PostCanAssetBeCopied(session, asset);
            }

            return result;
        }
        /// <summary>
        /// failedToLockIds is written only by the delegator. Each hook receives an independent
        /// IdCollection local and can neither read nor add to the caller's collection.
        /// </summary>
        public override void LockAssets(DBSession session, IdCollection assetIds, out IdCollection failedToLockIds)
        {
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PreLockAssets(session, assetIds, out observerFailedToLockIds);
            }
            this.SecureDelegator.LockAssets(_credentials, session, assetIds, out failedToLockIds);
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PostLockAssets(session, assetIds, out observerFailedToLockIds);
            }
        }
        /// <summary>
        /// One of the operations with no DBSession: the delegator receives only _credentials and
        /// item, and the hooks receive item alone.
        /// </summary>
        public override void SoftDeleteItem(Item item)
        {
            if (_observer != null)
            {
                _observer.PreSoftDeleteItem(item);
            }
            this.SecureDelegator.SoftDeleteItem(_credentials, item);
            if (_observer != null)
            {
                _observer.PostSoftDeleteItem(item);
            }
        }
        /// <summary>
        /// The whole ItemCollection is handed over in one call, so the observer gets one Pre and
        /// Post pair for the collection, not one per item.
        /// </summary>
        public override void SoftDeleteItems(ItemCollection items)
        {
            if (_observer != null)
            {
                _observer.PreSoftDeleteItems(items);
            }
            this.SecureDelegator.SoftDeleteItems(_credentials, items);
            if (_observer != null)
            {
                _observer.PostSoftDeleteItems(items);
            }
        }
        /// <summary>
        /// Same session-less argument shape as SoftDeleteItem; item is forwarded unchanged.
        /// </summary>
        public override void RestoreDeletedItem(Item item)
        {
            if (_observer != null)
            {
                _observer.PreRestoreDeletedItem(item);
            }
            this.SecureDelegator.RestoreDeletedItem(_credentials, item);
            if (_observer != null)
            {
                _observer.PostRestoreDeletedItem(item);
            }
        }
        /// <summary>
        /// pv is passed straight through, and the string returned is the delegator's, null or empty
        /// included.
        /// </summary>
        public override string GetProductNameForComponent(PropertyValue pv)
        {
            if (_observer != null)
            {
                _observer.PreGetProductNameForComponent(pv);
            }
            var result = this.SecureDelegator.GetProductNameForComponent(_credentials, pv);
            if (_observer != null)
            {
                _observer.PostGetProductNameForComponent(pv);
            }

            return result;
        }
        /// <summary>
        /// Session-less query: asset, propertyDefinition and value reach the delegator with
        /// _credentials only. value is not trimmed or checked here.
        /// </summary>
        public override bool CanHardwareBeTransferedToItem(Asset asset, AssetPropertyDefinition propertyDefinition, string value)
        {
            if (_observer != null)
            {
                _observer.PreCanHardwareBeTransferedToItem(asset, propertyDefinition, value);
            }
            var result = this.SecureDelegator.CanHardwareBeTransferedToItem(_credentials, asset, propertyDefinition, value);
            if (_observer != null)
            {
                _observer.PostCanHardwareBeTransferedToItem(asset, propertyDefinition, value);
            }

            return result;
        }
        /// <summary>
        /// Four-argument TransferHardwareToItem. The delegator's Item is returned unchanged, and
        /// the observer hooks never receive it.
        /// </summary>
        public override Item TransferHardwareToItem(DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value)
        {
            if (_observer != null)
            {
                _observer.PreTransferHardwareToItem(session, lockedAsset, propertyDefinition, value);
            }
            var result = this.SecureDelegator.TransferHardwareToItem(_credentials, session, lockedAsset, propertyDefinition, value);
            if (_observer != null)
            {
                _observer.PostTransferHardwareToItem(session, lockedAsset, propertyDefinition, value);
            }

            return result;
        }
        /// <summary>
        /// Five-argument overload. lockedDestinationAsset sits between lockedAsset and
        /// propertyDefinition, and that order is kept in both hook calls and the delegator call.
        /// </summary>
        public override Item TransferHardwareToItem(DBSession session, Asset lockedAsset, Asset lockedDestinationAsset, AssetPropertyDefinition propertyDefinition, string value)
        {
            if (_observer != null)
            {
                _observer.PreTransferHardwareToItem(session, lockedAsset, lockedDestinationAsset, propertyDefinition, value);
            }
            var result = this.SecureDelegator.TransferHardwareToItem(_credentials, session, lockedAsset, lockedDestinationAsset, propertyDefinition, value);
            if (_observer != null)
            {
                _observer.PostTransferHardwareToItem(session, lockedAsset, lockedDestinationAsset, propertyDefinition, value);
            }

            return result;
        }
        /// <summary>
        /// assetTypeOfNewAsset is the last argument for the hooks and the delegator alike; the
        /// Asset returned is the delegator's.
        /// </summary>
        public override Asset PromoteHardwareToAsset(DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value, AssetType assetTypeOfNewAsset)
        {
            if (_observer != null)
            {
                _observer.PrePromoteHardwareToAsset(session, lockedAsset, propertyDefinition, value, assetTypeOfNewAsset);
            }
            var result = this.SecureDelegator.PromoteHardwareToAsset(_credentials, session, lockedAsset, propertyDefinition, value, assetTypeOfNewAsset);
            if (_observer != null)
            {
                _observer.PostPromoteHardwareToAsset(session, lockedAsset, propertyDefinition, value, assetTypeOfNewAsset);
            }

            return result;
        }
        /// <summary>
        /// Same forwarding with an Item as the source: item and assetTypeOfNewAsset go to both
        /// hooks and the delegator, and the delegator's Asset is returned.
        /// </summary>
        public override Asset PromoteItemToAsset(DBSession session, Item item, AssetType assetTypeOfNewAsset)
        {
            if (_observer != null)
            {
                _observer.PrePromoteItemToAsset(session, item, assetTypeOfNewAsset);
            }
            var result = this.SecureDelegator.PromoteItemToAsset(_credentials, session, item, assetTypeOfNewAsset);
            if (_observer != null)
            {
                _observer.PostPromoteItemToAsset(session, item, assetTypeOfNewAsset);
            }

            return result;
        }
        /// <summary>
        /// Void forward. item comes before lockedAsset in each hook and delegator call, matching
        /// this method's signature.
        /// </summary>
        public override void TransferItemToAsset(DBSession session, Item item, Asset lockedAsset)
        {
            if (_observer != null)
            {
                _observer.PreTransferItemToAsset(session, item, lockedAsset);
            }
            this.SecureDelegator.TransferItemToAsset(_credentials, session, item, lockedAsset);
            if (_observer != null)
            {
                _observer.PostTransferItemToAsset(session, item, lockedAsset);
            }
        }
        /// <summary>
        /// Nothing here checks the item's current state, so a repeated call is forwarded again in
        /// full.
        /// </summary>
        public override void TransferItemToUnassigned(DBSession session, Item item)
        {
            if (_observer != null)
            {
                _observer.PreTransferItemToUnassigned(session, item);
            }
            this.SecureDelegator.TransferItemToUnassigned(_credentials, session, item);
            if (_observer != null)
            {
                _observer.PostTransferItemToUnassigned(session, item);
            }
        }
        /// <summary>
        /// Distinct from TransferItemsToUnassignedInBatch despite identical arguments; each routes
        /// to its own hooks and delegator method.
        /// </summary>
        public override void TransferItemsToUnassigned(DBSession dbSession, ItemIdCollection itemIds)
        {
            if (_observer != null)
            {
                _observer.PreTransferItemsToUnassigned(dbSession, itemIds);
            }
            this.SecureDelegator.TransferItemsToUnassigned(_credentials, dbSession, itemIds);
            if (_observer != null)
            {
                _observer.PostTransferItemsToUnassigned(dbSession, itemIds);
            }
        }
        /// <summary>
        /// An observer tells this apart from TransferItemsToUnassigned only by which hook pair is
        /// called.
        /// </summary>
        public override void TransferItemsToUnassignedInBatch(DBSession session, ItemIdCollection itemIds)
        {
            if (_observer != null)
            {
                _observer.PreTransferItemsToUnassignedInBatch(session, itemIds);
            }
            this.SecureDelegator.TransferItemsToUnassignedInBatch(_credentials, session, itemIds);
            if (_observer != null)
            {
                _observer.PostTransferItemsToUnassignedInBatch(session, itemIds);
            }
        }
        /// <summary>
        /// The ScannedDeviceCollection is one argument. An empty collection still produces the full
        /// Pre, delegator, Post sequence.
        /// </summary>
        public override void TransferScannedDevicesToInventory(DBSession session, ScannedDeviceCollection scannedDevices)
        {
            if (_observer != null)
            {
                _observer.PreTransferScannedDevicesToInventory(session, scannedDevices);
            }
            this.SecureDelegator.TransferScannedDevicesToInventory(_credentials, session, scannedDevices);
            if (_observer != null)
            {
                _observer.PostTransferScannedDevicesToInventory(session, scannedDevices);
            }
        }
        /// <summary>
        /// product and lockedAsset go to both hooks; the Item returned by the delegator goes to the
        /// caller only.
        /// </summary>
        public override Item CreateItemFromProduct(DBSession session, Asset lockedAsset, Product product)
        {
            if (_observer != null)
            {
                _observer.PreCreateItemFromProduct(session, lockedAsset, product);
            }
            var result = this.SecureDelegator.CreateItemFromProduct(_credentials, session, lockedAsset, product);
            if (_observer != null)
            {
                _observer.PostCreateItemFromProduct(session, lockedAsset, product);
            }

            return result;
        }
        /// <summary>
        /// Returns the delegator's SearchHandler. A handler of this type is what
        /// GetInventorySearchResults takes, and each of the two calls is separately credentialed
        /// and observed.
        /// </summary>
        public override SearchHandler SearchInventory(DBSession session, string searchTerms)
        {
            if (_observer != null)
            {
                _observer.PreSearchInventory(session, searchTerms);
            }
            var result = this.SecureDelegator.SearchInventory(_credentials, session, searchTerms);
            if (_observer != null)
            {
                _observer.PostSearchInventory(session, searchTerms);
            }

            return result;
        }
        /// <summary>
        /// The DataSet returned is the delegator's; the observer sees searchHandler but not the
        /// result rows.
        /// </summary>
        public override DataSet GetInventorySearchResults(DBSession session, SearchHandler searchHandler)
        {
            if (_observer != null)
            {
                _observer.PreGetInventorySearchResults(session, searchHandler);
            }
            var result = this.SecureDelegator.GetInventorySearchResults(_credentials, session, searchHandler);
            if (_observer != null)
            {
                _observer.PostGetInventorySearchResults(session, searchHandler);
            }

            return result;
        }
        /// <summary>
        /// Void forward of product. The Post hook is the only point where the observer acts after
        /// the delegator call has completed.
        /// </summary>
        public override void CreateProduct(DBSession session, Product product)
        {
            if (_observer != null)
            {
                _observer.PreCreateProduct(session, product);
            }
            this.SecureDelegator.CreateProduct(_credentials, session, product);
            if (_observer != null)
            {
                _observer.PostCreateProduct(session, product);
            }
        }
        /// <summary>
        /// Three-argument PersistProduct with cascadeToAllItems. Argument count keeps it apart from
        /// the two-argument PersistProduct further down, which calls different hook overloads.
        /// </summary>
        public override void PersistProduct(DBSession session, Product product, bool cascadeToAllItems)
        {
            if (_observer != null)
            {
                _observer.PrePersistProduct(session, product, cascadeToAllItems);
            }
            this.SecureDelegator.PersistProduct(_credentials, session, product, cascadeToAllItems);
            if (_observer != null)
            {
                _observer.PostPersistProduct(session, product, cascadeToAllItems);
            }
        }
        /// <summary>
        /// product and item are forwarded in that order; this layer itself changes neither.
        /// </summary>
        public override void CopyProductInformation(DBSession session, Product product, Item item)
        {
            if (_observer != null)
            {
                _observer.PreCopyProductInformation(session, product, item);
            }
            this.SecureDelegator.CopyProductInformation(_credentials, session, product, item);
            if (_observer != null)
            {
                _observer.PostCopyProductInformation(session, product, item);
            }
        }
        /// <summary>
        /// Session-less; returns the delegator's byte array. attachmentName is not validated, so
        /// null or empty names are passed on.
        /// </summary>
        public override byte[] GetFileAttachment(Asset asset, string attachmentName)
        {
            if (_observer != null)
            {
                _observer.PreGetFileAttachment(asset, attachmentName);
            }
            var result = this.SecureDelegator.GetFileAttachment(_credentials, asset, attachmentName);
            if (_observer != null)
            {
                _observer.PostGetFileAttachment(asset, attachmentName);
            }

            return result;
        }
        /// <summary>
        /// Same argument shape as GetFileAttachment, with no return value.
        /// </summary>
        public override void DeleteFileAttachment(Asset asset, string attachmentName)
        {
            if (_observer != null)
            {
                _observer.PreDeleteFileAttachment(asset, attachmentName);
            }
            this.SecureDelegator.DeleteFileAttachment(_credentials, asset, attachmentName);
            if (_observer != null)
            {
                _observer.PostDeleteFileAttachment(asset, attachmentName);
            }
        }
        /// <summary>
        /// Single-Asset overload. The compiler chooses it over the AssetIdCollection overload by
        /// argument type, and the matching PreDeleteFileAttachments overload the same way.
        /// </summary>
        public override void DeleteFileAttachments(Asset asset)
        {
            if (_observer != null)
            {
                _observer.PreDeleteFileAttachments(asset);
            }
            this.SecureDelegator.DeleteFileAttachments(_credentials, asset);
            if (_observer != null)
            {
                _observer.PostDeleteFileAttachments(asset);
            }
        }
        /// <summary>
        /// Collection overload; both hooks receive the whole AssetIdCollection in one call.
        /// </summary>
        public override void DeleteFileAttachments(AssetIdCollection assetIds)
        {
            if (_observer != null)
            {
                _observer.PreDeleteFileAttachments(assetIds);
            }
            this.SecureDelegator.DeleteFileAttachments(_credentials, assetIds);
            if (_observer != null)
            {
                _observer.PostDeleteFileAttachments(assetIds);
            }
        }
        /// <summary>
        /// fileContent comes first, then asset and attachmentName. Arrays are reference types, so
        /// the observer and the delegator see the same array instance the caller passed.
        /// </summary>
        public override void CreateFileAttachment(byte[] fileContent, Asset asset, string attachmentName)
        {
            if (_observer != null)
            {
                _observer.PreCreateFileAttachment(fileContent, asset, attachmentName);
            }
            this.SecureDelegator.CreateFileAttachment(_credentials, fileContent, asset, attachmentName);
            if (_observer != null)
            {
                _observer.PostCreateFileAttachment(fileContent, asset, attachmentName);
            }
        }
        /// <summary>
        /// Returns the DateTime produced by the delegator; the interceptor adds no time value of
        /// its own.
        /// </summary>
        public override DateTime CreateEmptyAudit(DBSession dbSession, Asset lockedAsset)
        {
            if (_observer != null)
            {
                _observer.PreCreateEmptyAudit(dbSession, lockedAsset);
            }
            var result = this.SecureDelegator.CreateEmptyAudit(_credentials, dbSession, lockedAsset);
            if (_observer != null)
            {
                _observer.PostCreateEmptyAudit(dbSession, lockedAsset);
            }

            return result;
        }
        /// <summary>
        /// techncianId is forwarded positionally; the hooks and the delegator receive this int with
        /// no session.
        /// </summary>
        public override void MatchBarCodeAssets(int techncianId)
        {
            if (_observer != null)
            {
                _observer.PreMatchBarCodeAssets(techncianId);
            }
            this.SecureDelegator.MatchBarCodeAssets(_credentials, techncianId);
            if (_observer != null)
            {
                _observer.PostMatchBarCodeAssets(techncianId);
            }
        }
        /// <summary>
        /// Same shape as MatchBarCodeAssets: technicianId and _credentials only, no session.
        /// </summary>
        public override void ApplyBarCodeChanges(int technicianId)
        {
            if (_observer != null)
            {
                _observer.PreApplyBarCodeChanges(technicianId);
            }
            this.SecureDelegator.ApplyBarCodeChanges(_credentials, technicianId);
            if (_observer != null)
            {
                _observer.PostApplyBarCodeChanges(technicianId);
            }
        }
        /// <summary>
        /// No-argument query. The delegator still receives _credentials, while the hooks are called
        /// with no arguments.
        /// </summary>
        public override bool BarCodeDeviceLicensesAreExceeded()
        {
            if (_observer != null)
            {
                _observer.PreBarCodeDeviceLicensesAreExceeded();
            }
            var result = this.SecureDelegator.BarCodeDeviceLicensesAreExceeded(_credentials);
            if (_observer != null)
            {
                _observer.PostBarCodeDeviceLicensesAreExceeded();
            }

            return result;
        }
        /// <summary>
        /// Returns the delegator's IList&lt;string&gt; reference as is.
        /// </summary>
        public override IList<string> GetValidBarCodeDeviceIds()
        {
            if (_observer != null)
            {
                _observer.PreGetValidBarCodeDeviceIds();
            }
            var result = this.SecureDelegator.GetValidBarCodeDeviceIds(_credentials);
            if (_observer != null)
            {
                _observer.PostGetValidBarCodeDeviceIds();
            }

            return result;
        }
        /// <summary>
        /// id and description both go to the hooks and the delegator; nothing here decides which of
        /// them matters.
        /// </summary>
        public override AssetPropertyDefinition GetPropertyDefinition(DBSession dbSession, int id, string description)
        {
            if (_observer != null)
            {
                _observer.PreGetPropertyDefinition(dbSession, id, description);
            }
            var result = this.SecureDelegator.GetPropertyDefinition(_credentials, dbSession, id, description);
            if (_observer != null)
            {
                _observer.PostGetPropertyDefinition(dbSession, id, description);
            }

            return result;
        }
        /// <summary>
        /// assetTypeId is forwarded without any range check.
        /// </summary>
        public override AssetComponentDefinitionCollection GetComponentsBySystemAssetTypeId(DBSession dbSession, int assetTypeId)
        {
            if (_observer != null)
            {
                _observer.PreGetComponentsBySystemAssetTypeId(dbSession, assetTypeId);
            }
            var result = this.SecureDelegator.GetComponentsBySystemAssetTypeId(_credentials, dbSession, assetTypeId);
            if (_observer != null)
            {
                _observer.PostGetComponentsBySystemAssetTypeId(dbSession, assetTypeId);
            }

            return result;
        }
        /// <summary>
        /// Session-only void forward; the hooks get the same dbSession.
        /// </summary>
        public override void LoadAllAssetComponents(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PreLoadAllAssetComponents(dbSession);
            }
            this.SecureDelegator.LoadAllAssetComponents(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostLoadAllAssetComponents(dbSession);
            }
        }
        /// <summary>
        /// Six-argument forward. userInfo and the three collections keep their positions in every
        /// call and are passed unchanged.
        /// </summary>
        public override void UpdateAssetAssociatedUser(DBSession session, Asset lockedAsset, UserInfo userInfo, LocationInfoCollection locationInfos, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            if (_observer != null)
            {
                _observer.PreUpdateAssetAssociatedUser(session, lockedAsset, userInfo, locationInfos, departmentInfos, departmentNumberInfos);
            }
            this.SecureDelegator.UpdateAssetAssociatedUser(_credentials, session, lockedAsset, userInfo, locationInfos, departmentInfos, departmentNumberInfos);
            if (_observer != null)
            {
                _observer.PostUpdateAssetAssociatedUser(session, lockedAsset, userInfo, locationInfos, departmentInfos, departmentNumberInfos);
            }
        }
        /// <summary>
        /// department and both collections are forwarded in order. No consistency check between
        /// department and departmentInfos is made here.
        /// </summary>
        public override void UpdateAssetDepartment(DBSession session, Asset lockedAsset, DepartmentInfo department, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            if (_observer != null)
            {
                _observer.PreUpdateAssetDepartment(session, lockedAsset, department, departmentInfos, departmentNumberInfos);
            }
            this.SecureDelegator.UpdateAssetDepartment(_credentials, session, lockedAsset, department, departmentInfos, departmentNumberInfos);
            if (_observer != null)
            {
                _observer.PostUpdateAssetDepartment(session, lockedAsset, department, departmentInfos, departmentNumberInfos);
            }
        }
        /// <summary>
        /// Parallel to UpdateAssetDepartment, with a DepartmentNumberInfo in the third position.
        /// </summary>
        public override void UpdateAssetDepartmentNumber(DBSession session, Asset lockedAsset, DepartmentNumberInfo departmentNumberInfo, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            if (_observer != null)
            {
                _observer.PreUpdateAssetDepartmentNumber(session, lockedAsset, departmentNumberInfo, departmentInfos, departmentNumberInfos);
            }
            this.SecureDelegator.UpdateAssetDepartmentNumber(_credentials, session, lockedAsset, departmentNumberInfo, departmentInfos, departmentNumberInfos);
            if (_observer != null)
            {
                _observer.PostUpdateAssetDepartmentNumber(session, lockedAsset, departmentNumberInfo, departmentInfos, departmentNumberInfos);
            }
        }
        /// <summary>
        /// Shares its argument shape with PurgeAuditQueue, yet calls distinct hook and delegator
        /// methods.
        /// </summary>
        public override void ClearAuditQueue(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PreClearAuditQueue(dbSession);
            }
            this.SecureDelegator.ClearAuditQueue(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostClearAuditQueue(dbSession);
            }
        }
        /// <summary>
        /// Session-only void forward, separate from ClearAuditQueue.
        /// </summary>
        public override void PurgeAuditQueue(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PrePurgeAuditQueue(dbSession);
            }
            this.SecureDelegator.PurgeAuditQueue(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostPurgeAuditQueue(dbSession);
            }
        }
        /// <summary>
        /// Session-only void forward.
        /// </summary>
        public override void PurgeScannedDeviceLog(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PrePurgeScannedDeviceLog(dbSession);
            }
            this.SecureDelegator.PurgeScannedDeviceLog(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostPurgeScannedDeviceLog(dbSession);
            }
        }
        /// <summary>
        /// Session-less: only _credentials accompanies lockedAsset to the delegator.
        /// </summary>
        public override void RemovedAssociatedCompanyUniqueAssetId(Asset lockedAsset)
        {
            if (_observer != null)
            {
                _observer.PreRemovedAssociatedCompanyUniqueAssetId(lockedAsset);
            }
            this.SecureDelegator.RemovedAssociatedCompanyUniqueAssetId(_credentials, lockedAsset);
            if (_observer != null)
            {
                _observer.PostRemovedAssociatedCompanyUniqueAssetId(lockedAsset);
            }
        }
        /// <summary>
        /// Six-parameter form. The int result and the out failedToLockIds both come from the
        /// delegator; each hook's out goes into a local that is dropped.
        /// </summary>
        public override int LicenseAssetsForFile(DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PreLicenseAssetsForFile(dbSession, assetIds, fileId, shouldLicense, acquireLockFirst, out observerFailedToLockIds);
            }
            var result = this.SecureDelegator.LicenseAssetsForFile(_credentials, dbSession, assetIds, fileId, shouldLicense, acquireLockFirst, out failedToLockIds);
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PostLicenseAssetsForFile(dbSession, assetIds, fileId, shouldLicense, acquireLockFirst, out observerFailedToLockIds);
            }

            return result;
        }
        /// <summary>
        /// Four-parameter overload with no acquireLockFirst and no out. It calls the delegator's
        /// four-parameter form plus credentials, so no lock flag is supplied by this layer.
        /// </summary>
        public override int LicenseAssetsForFile(DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense)
        {
            if (_observer != null)
            {
                _observer.PreLicenseAssetsForFile(dbSession, assetIds, fileId, shouldLicense);
            }
            var result = this.SecureDelegator.LicenseAssetsForFile(_credentials, dbSession, assetIds, fileId, shouldLicense);
            if (_observer != null)
            {
                _observer.PostLicenseAssetsForFile(dbSession, assetIds, fileId, shouldLicense);
            }

            return result;
        }
        /// <summary>
        /// Program counterpart of the six-parameter file method, with programId in place of fileId
        /// and the same out handling.
        /// </summary>
        public override int LicenseAssetsForProgram(DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PreLicenseAssetsForProgram(dbSession, assetIds, programId, shouldLicense, acquireLockFirst, out observerFailedToLockIds);
            }
            var result = this.SecureDelegator.LicenseAssetsForProgram(_credentials, dbSession, assetIds, programId, shouldLicense, acquireLockFirst, out failedToLockIds);
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                _observer.PostLicenseAssetsForProgram(dbSession, assetIds, programId, shouldLicense, acquireLockFirst, out observerFailedToLockIds);
            }

            return result;
        }
        /// <summary>
        /// Four-parameter program overload; like its file counterpart it forwards only the
        /// arguments given.
        /// </summary>
        public override int LicenseAssetsForProgram(DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense)
        {
            if (_observer != null)
            {
                _observer.PreLicenseAssetsForProgram(dbSession, assetIds, programId, shouldLicense);
            }
            var result = this.SecureDelegator.LicenseAssetsForProgram(_credentials, dbSession, assetIds, programId, shouldLicense);
            if (_observer != null)
            {
                _observer.PostLicenseAssetsForProgram(dbSession, assetIds, programId, shouldLicense);
            }

            return result;
        }
        /// <summary>
        /// Reverses the file methods: a collection of fileIds and a single assetId. shouldLicense
        /// is passed as given and the int comes from the delegator.
        /// </summary>
        public override int LicenseFilesForAsset(DBSession dbSession, IdCollection fileIds, int assetId, bool shouldLicense)
        {
            if (_observer != null)
            {
                _observer.PreLicenseFilesForAsset(dbSession, fileIds, assetId, shouldLicense);
            }
            var result = this.SecureDelegator.LicenseFilesForAsset(_credentials, dbSession, fileIds, assetId, shouldLicense);
            if (_observer != null)
            {
                _observer.PostLicenseFilesForAsset(dbSession, fileIds, assetId, shouldLicense);
            }

            return result;
        }
        /// <summary>
        /// A programIds collection and a single assetId; returns the delegator's int.
        /// </summary>
        public override int LicenseProgramsForAsset(DBSession dbSession, IdCollection programIds, int assetId, bool shouldLicense)
        {
            if (_observer != null)
            {
                _observer.PreLicenseProgramsForAsset(dbSession, programIds, assetId, shouldLicense);
            }
            var result = this.SecureDelegator.LicenseProgramsForAsset(_credentials, dbSession, programIds, assetId, shouldLicense);
            if (_observer != null)
            {
                _observer.PostLicenseProgramsForAsset(dbSession, programIds, assetId, shouldLicense);
            }

            return result;
        }
        /// <summary>
        /// Separate search entry from SearchInventory, returning its own SearchHandler from the
        /// delegator.
        /// </summary>
        public override SearchHandler SearchMasterItems(DBSession session, string searchTerms)
        {
            if (_observer != null)
            {
                _observer.PreSearchMasterItems(session, searchTerms);
            }
            var result = this.SecureDelegator.SearchMasterItems(_credentials, session, searchTerms);
            if (_observer != null)
            {
                _observer.PostSearchMasterItems(session, searchTerms);
            }

            return result;
        }
        /// <summary>
        /// Takes a handler and returns the delegator's DataSet; the hooks see the handler only.
        /// </summary>
        public override DataSet GetMasterItemSearchResults(DBSession session, SearchHandler searchHandler)
        {
            if (_observer != null)
            {
                _observer.PreGetMasterItemSearchResults(session, searchHandler);
            }
            var result = this.SecureDelegator.GetMasterItemSearchResults(_credentials, session, searchHandler);
            if (_observer != null)
            {
                _observer.PostGetMasterItemSearchResults(session, searchHandler);
            }

            return result;
        }
        /// <summary>
        /// The count is not computed here; it comes from one delegator call over the whole assetIds
        /// collection.
        /// </summary>
        public override int GetItemCountForAssets(DBSession dbSession, IdCollection assetIds)
        {
            if (_observer != null)
            {
                _observer.PreGetItemCountForAssets(dbSession, assetIds);
            }
            var result = this.SecureDelegator.GetItemCountForAssets(_credentials, dbSession, assetIds);
            if (_observer != null)
            {
                _observer.PostGetItemCountForAssets(dbSession, assetIds);
            }

            return result;
        }
        /// <summary>
        /// Session-less. plainTextPassword and encryptionKey go unchanged to
        /// PreGetEncryptedAndEncodedPassword, to the delegator and to
        /// PostGetEncryptedAndEncodedPassword, so an attached observer receives both strings as
        /// given. The returned string comes from the delegator only.
        /// </summary>
        public override string GetEncryptedAndEncodedPassword(string plainTextPassword, string encryptionKey)
        {
            if (_observer != null)
            {
                _observer.PreGetEncryptedAndEncodedPassword(plainTextPassword, encryptionKey);
            }
            var result = this.SecureDelegator.GetEncryptedAndEncodedPassword(_credentials, plainTextPassword, encryptionKey);
            if (_observer != null)
            {
                _observer.PostGetEncryptedAndEncodedPassword(plainTextPassword, encryptionKey);
            }

            return result;
        }
        /// <summary>
        /// Three ints follow dbSession in the order scannedDeviceID, assetID, assetTypeID in every
        /// call. All are int, so swapped arguments would still compile.
        /// </summary>
        public override void MergeScannedDevice(DBSession dbSession, int scannedDeviceID, int assetID, int assetTypeID)
        {
            if (_observer != null)
            {
                _observer.PreMergeScannedDevice(dbSession, scannedDeviceID, assetID, assetTypeID);
            }
            this.SecureDelegator.MergeScannedDevice(_credentials, dbSession, scannedDeviceID, assetID, assetTypeID);
            if (_observer != null)
            {
                _observer.PostMergeScannedDevice(dbSession, scannedDeviceID, assetID, assetTypeID);
            }
        }
        /// <summary>
        /// Returns the delegator's PropertySnapShot for audit.
        /// </summary>
        public override PropertySnapShot GetPropertySnapShot(DBSession dbSession, Audit audit)
        {
            if (_observer != null)
            {
                _observer.PreGetPropertySnapShot(dbSession, audit);
            }
            var result = this.SecureDelegator.GetPropertySnapShot(_credentials, dbSession, audit);
            if (_observer != null)
            {
                _observer.PostGetPropertySnapShot(dbSession, audit);
            }

            return result;
        }
        /// <summary>
        /// propertyValueId travels with audit; the PropertyValue is returned unchanged.
        /// </summary>
        public override PropertyValue GetPropertyValueForEdit(DBSession dbSession, Audit audit, int propertyValueId)
        {
            if (_observer != null)
            {
                _observer.PreGetPropertyValueForEdit(dbSession, audit, propertyValueId);
            }
            var result = this.SecureDelegator.GetPropertyValueForEdit(_credentials, dbSession, audit, propertyValueId);
            if (_observer != null)
            {
                _observer.PostGetPropertyValueForEdit(dbSession, audit, propertyValueId);
            }

            return result;
        }
        /// <summary>
        /// Takes an asset, unlike GetComputerHierarchicalAssetTypeInfos and
        /// GetAllHierarchicalAssetTypeInfos, which take only a session.
        /// </summary>
        public override AssetTypeInfoCollection GetHierarchicalAssetTypeInfos(DBSession dbSession, Asset asset)
        {
            if (_observer != null)
            {
                _observer.PreGetHierarchicalAssetTypeInfos(dbSession, asset);
            }
            var result = this.SecureDelegator.GetHierarchicalAssetTypeInfos(_credentials, dbSession, asset);
            if (_observer != null)
            {
                _observer.PostGetHierarchicalAssetTypeInfos(dbSession, asset);
            }

            return result;
        }
        /// <summary>
        /// Session-only variant; no asset is passed.
        /// </summary>
        public override AssetTypeInfoCollection GetComputerHierarchicalAssetTypeInfos(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PreGetComputerHierarchicalAssetTypeInfos(dbSession);
            }
            var result = this.SecureDelegator.GetComputerHierarchicalAssetTypeInfos(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostGetComputerHierarchicalAssetTypeInfos(dbSession);
            }

            return result;
        }
        /// <summary>
        /// Session-less: only _credentials and assetTypeId reach the delegator.
        /// </summary>
        public override string BuildAssetTypeName(int assetTypeId)
        {
            if (_observer != null)
            {
                _observer.PreBuildAssetTypeName(assetTypeId);
            }
            var result = this.SecureDelegator.BuildAssetTypeName(_credentials, assetTypeId);
            if (_observer != null)
            {
                _observer.PostBuildAssetTypeName(assetTypeId);
            }

            return result;
        }
        /// <summary>
        /// Session-only; returns the delegator's collection.
        /// </summary>
        public override AssetTypeInfoCollection GetAllHierarchicalAssetTypeInfos(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PreGetAllHierarchicalAssetTypeInfos(dbSession);
            }
            var result = this.SecureDelegator.GetAllHierarchicalAssetTypeInfos(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostGetAllHierarchicalAssetTypeInfos(dbSession);
            }

            return result;
        }
        /// <summary>
        /// Retire counterpart of DeleteAssetsInBatch, with retireDateTime before acquireLockFirst.
        /// Both out collections come only from the delegator.
        /// </summary>
        public override void RetireAssetsInBatch(DBSession dbSession, IdCollection assetIds, DateTime retireDateTime, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds)
        {
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                IdCollection observerFailedToLockSoftwareTitleAssetIds;
                _observer.PreRetireAssetsInBatch(dbSession, assetIds, retireDateTime, acquireLockFirst, out observerFailedToLockIds, out observerFailedToLockSoftwareTitleAssetIds);
            }
            this.SecureDelegator.RetireAssetsInBatch(_credentials, dbSession, assetIds, retireDateTime, acquireLockFirst, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);
            if (_observer != null)
            {
                IdCollection observerFailedToLockIds;
                IdCollection observerFailedToLockSoftwareTitleAssetIds;
                _observer.PostRetireAssetsInBatch(dbSession, assetIds, retireDateTime, acquireLockFirst, out observerFailedToLockIds, out observerFailedToLockSoftwareTitleAssetIds);
            }
        }
        /// <summary>
        /// Session-only count from the delegator.
        /// </summary>
        public override int DiscoveredAssetsNewCount(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PreDiscoveredAssetsNewCount(dbSession);
            }
            var result = this.SecureDelegator.DiscoveredAssetsNewCount(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostDiscoveredAssetsNewCount(dbSession);
            }

            return result;
        }
        /// <summary>
        /// missingSinceDateTimeString is a string and is not parsed or checked here, so its
        /// accepted format is decided past this layer.
        /// </summary>
        public override int DiscoveredAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString)
        {
            if (_observer != null)
            {
                _observer.PreDiscoveredAssetsMissingCount(dbSession, missingSinceDateTimeString);
            }
            var result = this.SecureDelegator.DiscoveredAssetsMissingCount(_credentials, dbSession, missingSinceDateTimeString);
            if (_observer != null)
            {
                _observer.PostDiscoveredAssetsMissingCount(dbSession, missingSinceDateTimeString);
            }

            return result;
        }
        /// <summary>
        /// filter is forwarded as an unparsed string.
        /// </summary>
        public override int BarcodedAssetsNewCount(DBSession dbSession, string filter)
        {
            if (_observer != null)
            {
                _observer.PreBarcodedAssetsNewCount(dbSession, filter);
            }
            var result = this.SecureDelegator.BarcodedAssetsNewCount(_credentials, dbSession, filter);
            if (_observer != null)
            {
                _observer.PostBarcodedAssetsNewCount(dbSession, filter);
            }

            return result;
        }
        /// <summary>
        /// Same unparsed date string handling as DiscoveredAssetsMissingCount.
        /// </summary>
        public override int BarcodedAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString)
        {
            if (_observer != null)
            {
                _observer.PreBarcodedAssetsMissingCount(dbSession, missingSinceDateTimeString);
            }
            var result = this.SecureDelegator.BarcodedAssetsMissingCount(_credentials, dbSession, missingSinceDateTimeString);
            if (_observer != null)
            {
                _observer.PostBarcodedAssetsMissingCount(dbSession, missingSinceDateTimeString);
            }

            return result;
        }
        /// <summary>
        /// Session-only count.
        /// </summary>
        public override int AllAuditedAssetsCount(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PreAllAuditedAssetsCount(dbSession);
            }
            var result = this.SecureDelegator.AllAuditedAssetsCount(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostAllAuditedAssetsCount(dbSession);
            }

            return result;
        }
        /// <summary>
        /// Session-only count, obtained by its own delegator call.
        /// </summary>
        public override int AssetsAuditedFirstTimeCount(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PreAssetsAuditedFirstTimeCount(dbSession);
            }
            var result = this.SecureDelegator.AssetsAuditedFirstTimeCount(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostAssetsAuditedFirstTimeCount(dbSession);
            }

            return result;
        }
        /// <summary>
        /// Returns the delegator's IdCollection.
        /// </summary>
        public override IdCollection GetAssetsFromAuditHistoryPurgeQueue(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetsFromAuditHistoryPurgeQueue(dbSession);
            }
            var result = this.SecureDelegator.GetAssetsFromAuditHistoryPurgeQueue(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostGetAssetsFromAuditHistoryPurgeQueue(dbSession);
            }

            return result;
        }
        /// <summary>
        /// The int returned is not compared with the number of ids passed, so duplicates in
        /// assetIds are not detected here.
        /// </summary>
        public override int AddAssetsToAuditHistoryPurgeQueue(DBSession dbSession, IdCollection assetIds)
        {
            if (_observer != null)
            {
                _observer.PreAddAssetsToAuditHistoryPurgeQueue(dbSession, assetIds);
            }
            var result = this.SecureDelegator.AddAssetsToAuditHistoryPurgeQueue(_credentials, dbSession, assetIds);
            if (_observer != null)
            {
                _observer.PostAddAssetsToAuditHistoryPurgeQueue(dbSession, assetIds);
            }

            return result;
        }
        /// <summary>
        /// Session-only variant with no id list.
        /// </summary>
        public override int AddAllAssetsToAuditHistoryPurgeQueue(DBSession dbSession)
        {
            if (_observer != null)
            {
                _observer.PreAddAllAssetsToAuditHistoryPurgeQueue(dbSession);
            }
            var result = this.SecureDelegator.AddAllAssetsToAuditHistoryPurgeQueue(_credentials, dbSession);
            if (_observer != null)
            {
                _observer.PostAddAllAssetsToAuditHistoryPurgeQueue(dbSession);
            }

            return result;
        }
        /// <summary>
        /// id, an int here, is forwarded unchanged.
        /// </summary>
        public override void PurgeAssetAuditHistory(DBSession dbSession, int id)
        {
            if (_observer != null)
            {
                _observer.PrePurgeAssetAuditHistory(dbSession, id);
            }
            this.SecureDelegator.PurgeAssetAuditHistory(_credentials, dbSession, id);
            if (_observer != null)
            {
                _observer.PostPurgeAssetAuditHistory(dbSession, id);
            }
        }
        /// <summary>
        /// The total, allocated and available remote-control counts come from three independent
        /// delegator calls. Available is not derived here as total minus allocated, and the three
        /// are never checked against each other.
        /// </summary>
        public override int GetTotalRemoteControlLicenseCount(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetTotalRemoteControlLicenseCount(session);
            }
            var result = this.SecureDelegator.GetTotalRemoteControlLicenseCount(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetTotalRemoteControlLicenseCount(session);
            }

            return result;
        }
        /// <summary>
        /// Independent count call; see GetTotalRemoteControlLicenseCount.
        /// </summary>
        public override int GetAllocatedRemoteControlLicenseCount(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllocatedRemoteControlLicenseCount(session);
            }
            var result = this.SecureDelegator.GetAllocatedRemoteControlLicenseCount(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllocatedRemoteControlLicenseCount(session);
            }

            return result;
        }
        /// <summary>
        /// Independent count call; not computed from the other two.
        /// </summary>
        public override int GetAvailableRemoteControlLicenseCount(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAvailableRemoteControlLicenseCount(session);
            }
            var result = this.SecureDelegator.GetAvailableRemoteControlLicenseCount(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAvailableRemoteControlLicenseCount(session);
            }

            return result;
        }
        /// <summary>
        /// isComputer is forwarded; the string result is the delegator's.
        /// </summary>
        public override string GetAssetPreview(DBSession dbSession, int assetId, bool isComputer)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetPreview(dbSession, assetId, isComputer);
            }
            var result = this.SecureDelegator.GetAssetPreview(_credentials, dbSession, assetId, isComputer);
            if (_observer != null)
            {
                _observer.PostGetAssetPreview(dbSession, assetId, isComputer);
            }

            return result;
        }
        /// <summary>
        /// Three-parameter GetFiles taking an int assetId and a SoftwareStatusCategorization and
        /// returning AuditedFileCollection. It is a different overload from the IdCollection
        /// GetFiles further down.
        /// </summary>
        public override AuditedFileCollection GetFiles(DBSession session, int assetId, SoftwareStatusCategorization softwareStatusCategorization)
        {
            if (_observer != null)
            {
                _observer.PreGetFiles(session, assetId, softwareStatusCategorization);
            }
            var result = this.SecureDelegator.GetFiles(_credentials, session, assetId, softwareStatusCategorization);
            if (_observer != null)
            {
                _observer.PostGetFiles(session, assetId, softwareStatusCategorization);
            }

            return result;
        }
        /// <summary>
        /// fileId forwarded; the AssetCollection comes from the delegator.
        /// </summary>
        public override AssetCollection GetAllAssetsByFileId(DBSession session, int fileId)
        {
            if (_observer != null)
            {
                _observer.PreGetAllAssetsByFileId(session, fileId);
            }
            var result = this.SecureDelegator.GetAllAssetsByFileId(_credentials, session, fileId);
            if (_observer != null)
            {
                _observer.PostGetAllAssetsByFileId(session, fileId);
            }

            return result;
        }
        /// <summary>
        /// Session-only.
        /// </summary>
        public override AssetInfoCollection GetAllAssetInfos(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllAssetInfos(session);
            }
            var result = this.SecureDelegator.GetAllAssetInfos(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllAssetInfos(session);
            }

            return result;
        }
        /// <summary>
        /// Session-only.
        /// </summary>
        public override AssetCollection GetIgnoredAssets(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetIgnoredAssets(session);
            }
            var result = this.SecureDelegator.GetIgnoredAssets(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetIgnoredAssets(session);
            }

            return result;
        }
        /// <summary>
        /// id is typed object and is passed with no conversion or type check.
        /// </summary>
        public override AssetInfo GetAssetInfo(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetInfo(session, id);
            }
            var result = this.SecureDelegator.GetAssetInfo(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetAssetInfo(session, id);
            }

            return result;
        }
        /// <summary>
        /// Returns the delegator's bool. No record of locks is kept here, so nothing in this class
        /// pairs a LockAsset with a later UnlockAsset.
        /// </summary>
        public override bool LockAsset(DBSession session, Asset lockableObject)
        {
            if (_observer != null)
            {
                _observer.PreLockAsset(session, lockableObject);
            }
            var result = this.SecureDelegator.LockAsset(_credentials, session, lockableObject);
            if (_observer != null)
            {
                _observer.PostLockAsset(session, lockableObject);
            }

            return result;
        }
        /// <summary>
        /// Forwarded the same way as LockAsset; the bool is the delegator's.
        /// </summary>
        public override bool UnlockAsset(DBSession session, Asset lockableObject)
        {
            if (_observer != null)
            {
                _observer.PreUnlockAsset(session, lockableObject);
            }
            var result = this.SecureDelegator.UnlockAsset(_credentials, session, lockableObject);
            if (_observer != null)
            {
                _observer.PostUnlockAsset(session, lockableObject);
            }

            return result;
        }
        /// <summary>
        /// user forwarded; the AssetCollection is the delegator's.
        /// </summary>
        public override AssetCollection GetAssociatedAssets(DBSession session, User user)
        {
            if (_observer != null)
            {
                _observer.PreGetAssociatedAssets(session, user);
            }
            var result = this.SecureDelegator.GetAssociatedAssets(_credentials, session, user);
            if (_observer != null)
            {
                _observer.PostGetAssociatedAssets(session, user);
            }

            return result;
        }
        /// <summary>
        /// AssetInfoIdCollection overload; the User overload below is chosen by argument type.
        /// </summary>
        public override AssetInfoCollection GetAssetInfos(DBSession session, AssetInfoIdCollection ids)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetInfos(session, ids);
            }
            var result = this.SecureDelegator.GetAssetInfos(_credentials, session, ids);
            if (_observer != null)
            {
                _observer.PostGetAssetInfos(session, ids);
            }

            return result;
        }
        /// <summary>
        /// User overload, with matching hook overloads picked by argument type.
        /// </summary>
        public override AssetInfoCollection GetAssetInfos(DBSession session, User user)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetInfos(session, user);
            }
            var result = this.SecureDelegator.GetAssetInfos(_credentials, session, user);
            if (_observer != null)
            {
                _observer.PostGetAssetInfos(session, user);
            }

            return result;
        }
        /// <summary>
        /// Convert is overloaded for AssetInfo, AssetTypeInfo, ProductInfo and ProductTypeInfo.
        /// This one returns an Asset and calls the PreConvert and PostConvert overloads taking
        /// AssetInfo.
        /// </summary>
        public override Asset Convert(DBSession session, AssetInfo info)
        {
            if (_observer != null)
            {
                _observer.PreConvert(session, info);
            }
            var result = this.SecureDelegator.Convert(_credentials, session, info);
            if (_observer != null)
            {
                _observer.PostConvert(session, info);
            }

            return result;
        }
        /// <summary>
        /// missingDate is a DateTime, unlike the string parameter of the missing-count methods.
        /// </summary>
        public override AssetCollection GetMissingAssets(DBSession session, DateTime missingDate)
        {
            if (_observer != null)
            {
                _observer.PreGetMissingAssets(session, missingDate);
            }
            var result = this.SecureDelegator.GetMissingAssets(_credentials, session, missingDate);
            if (_observer != null)
            {
                _observer.PostGetMissingAssets(session, missingDate);
            }

            return result;
        }
        /// <summary>
        /// The non-generic IList is returned as the delegator gives it.
        /// </summary>
        public override IList GetAllComputerAssetIds(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllComputerAssetIds(session);
            }
            var result = this.SecureDelegator.GetAllComputerAssetIds(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllComputerAssetIds(session);
            }

            return result;
        }
        /// <summary>
        /// ids and systemTypeId forwarded; the IdCollection is the delegator's.
        /// </summary>
        public override IdCollection FindAssetsWithSystemTypeToChangeForAssetList(DBSession session, IdCollection ids, int systemTypeId)
        {
            if (_observer != null)
            {
                _observer.PreFindAssetsWithSystemTypeToChangeForAssetList(session, ids, systemTypeId);
            }
            var result = this.SecureDelegator.FindAssetsWithSystemTypeToChangeForAssetList(_credentials, session, ids, systemTypeId);
            if (_observer != null)
            {
                _observer.PostFindAssetsWithSystemTypeToChangeForAssetList(session, ids, systemTypeId);
            }

            return result;
        }
        /// <summary>
        /// Two-argument GetAsset; the three-argument overload adds obtainLock.
        /// </summary>
        public override Asset GetAsset(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetAsset(session, id);
            }
            var result = this.SecureDelegator.GetAsset(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetAsset(session, id);
            }

            return result;
        }
        /// <summary>
        /// obtainLock is forwarded; nothing here records whether a lock resulted.
        /// </summary>
        public override Asset GetAsset(DBSession session, object id, bool obtainLock)
        {
            if (_observer != null)
            {
                _observer.PreGetAsset(session, id, obtainLock);
            }
            var result = this.SecureDelegator.GetAsset(_credentials, session, id, obtainLock);
            if (_observer != null)
            {
                _observer.PostGetAsset(session, id, obtainLock);
            }

            return result;
        }
        /// <summary>
        /// ids forwarded as one collection.
        /// </summary>
        public override AssetPermissionCollection GetAssetPermissions(DBSession session, IdCollection ids)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetPermissions(session, ids);
            }
            var result = this.SecureDelegator.GetAssetPermissions(_credentials, session, ids);
            if (_observer != null)
            {
                _observer.PostGetAssetPermissions(session, ids);
            }

            return result;
        }
        /// <summary>
        /// name is passed unnormalized.
        /// </summary>
        public override AssetTypeCollection FindAssetTypesByName(DBSession session, string name)
        {
            if (_observer != null)
            {
                _observer.PreFindAssetTypesByName(session, name);
            }
            var result = this.SecureDelegator.FindAssetTypesByName(_credentials, session, name);
            if (_observer != null)
            {
                _observer.PostFindAssetTypesByName(session, name);
            }

            return result;
        }
        /// <summary>
        /// parent is typed object and is not checked here.
        /// </summary>
        public override AssetTypeCollection FindAssetTypesByNameAndParent(DBSession session, string name, object parent)
        {
            if (_observer != null)
            {
                _observer.PreFindAssetTypesByNameAndParent(session, name, parent);
            }
            var result = this.SecureDelegator.FindAssetTypesByNameAndParent(_credentials, session, name, parent);
            if (_observer != null)
            {
                _observer.PostFindAssetTypesByNameAndParent(session, name, parent);
            }

            return result;
        }
        /// <summary>
        /// Session-only.
        /// </summary>
        public override AssetTypeCollection GetAllAssetTypes(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllAssetTypes(session);
            }
            var result = this.SecureDelegator.GetAllAssetTypes(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllAssetTypes(session);
            }

            return result;
        }
        public override AssetTypeInfoCollection GetAllAssetTypeInfos(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllAssetTypeInfos(session);
            }
            var result = this.SecureDelegator.GetAllAssetTypeInfos(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllAssetTypeInfos(session);
            }

            return result;
        }
        /// <summary>
        /// object id, passed without conversion.
        /// </summary>
        public override AssetType GetAssetType(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetType(session, id);
            }
            var result = this.SecureDelegator.GetAssetType(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetAssetType(session, id);
            }

            return result;
        }
        public override AssetTypeInfo GetAssetTypeInfo(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetTypeInfo(session, id);
            }
            var result = this.SecureDelegator.GetAssetTypeInfo(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetAssetTypeInfo(session, id);
            }

            return result;
        }
        /// <summary>
        /// AssetTypeInfo overload of Convert, returning an AssetType.
        /// </summary>
        public override AssetType Convert(DBSession session, AssetTypeInfo info)
        {
            if (_observer != null)
            {
                _observer.PreConvert(session, info);
            }
            var result = this.SecureDelegator.Convert(_credentials, session, info);
            if (_observer != null)
            {
                _observer.PostConvert(session, info);
            }

            return result;
        }
        /// <summary>
        /// o is passed unchanged to both hooks and the delegator.
        /// </summary>
        public override void PersistAssetType(DBSession session, AssetType o)
        {
            if (_observer != null)
            {
                _observer.PrePersistAssetType(session, o);
            }
            this.SecureDelegator.PersistAssetType(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistAssetType(session, o);
            }
        }
        public override AssetTypeCollection GetRootAssetTypes(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetRootAssetTypes(session);
            }
            var result = this.SecureDelegator.GetRootAssetTypes(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetRootAssetTypes(session);
            }

            return result;
        }
        /// <summary>
        /// object id forwarded; the Audit is the delegator's.
        /// </summary>
        public override Audit GetAudit(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetAudit(session, id);
            }
            var result = this.SecureDelegator.GetAudit(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetAudit(session, id);
            }

            return result;
        }
        public override AuditQueue GetAuditQueue(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetAuditQueue(session, id);
            }
            var result = this.SecureDelegator.GetAuditQueue(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetAuditQueue(session, id);
            }

            return result;
        }
        /// <summary>
        /// Void forward of o with the AuditedFile hook pair.
        /// </summary>
        public override void PersistAuditedFile(DBSession session, AuditedFile o)
        {
            if (_observer != null)
            {
                _observer.PrePersistAuditedFile(session, o);
            }
            this.SecureDelegator.PersistAuditedFile(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistAuditedFile(session, o);
            }
        }
        /// <summary>
        /// Void forward of o with the AuditedSoftware hook pair.
        /// </summary>
        public override void PersistAuditedSoftware(DBSession session, AuditedSoftware o)
        {
            if (_observer != null)
            {
                _observer.PrePersistAuditedSoftware(session, o);
            }
            this.SecureDelegator.PersistAuditedSoftware(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistAuditedSoftware(session, o);
            }
        }
        /// <summary>
        /// Licensed count for programId; the unlicensed count below is a separate delegator call.
        /// </summary>
        public override int GetLicensedProgramInstallationsCount(DBSession session, int programId)
        {
            if (_observer != null)
            {
                _observer.PreGetLicensedProgramInstallationsCount(session, programId);
            }
            var result = this.SecureDelegator.GetLicensedProgramInstallationsCount(_credentials, session, programId);
            if (_observer != null)
            {
                _observer.PostGetLicensedProgramInstallationsCount(session, programId);
            }

            return result;
        }
        /// <summary>
        /// Independent of the licensed count; no total is derived here.
        /// </summary>
        public override int GetUnLicensedProgramInstallationsCount(DBSession session, int programId)
        {
            if (_observer != null)
            {
                _observer.PreGetUnLicensedProgramInstallationsCount(session, programId);
            }
            var result = this.SecureDelegator.GetUnLicensedProgramInstallationsCount(_credentials, session, programId);
            if (_observer != null)
            {
                _observer.PostGetUnLicensedProgramInstallationsCount(session, programId);
            }

            return result;
        }
        /// <summary>
        /// Session-only; returns an AssetAutoLogEntryCollection, a different type from the
        /// per-asset AutoLogEntryCollection below.
        /// </summary>
        public override AssetAutoLogEntryCollection GetAllAutoLogEntries(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllAutoLogEntries(session);
            }
            var result = this.SecureDelegator.GetAllAutoLogEntries(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllAutoLogEntries(session);
            }

            return result;
        }
        /// <summary>
        /// assetId forwarded; result type differs from GetAllAutoLogEntries.
        /// </summary>
        public override AutoLogEntryCollection GetAllAssetAutoLogEntries(DBSession session, int assetId)
        {
            if (_observer != null)
            {
                _observer.PreGetAllAssetAutoLogEntries(session, assetId);
            }
            var result = this.SecureDelegator.GetAllAssetAutoLogEntries(_credentials, session, assetId);
            if (_observer != null)
            {
                _observer.PostGetAllAssetAutoLogEntries(session, assetId);
            }

            return result;
        }
        /// <summary>
        /// IdCollection overload of GetFiles, returning FileCollection; resolution against the
        /// assetId overload is by parameter types and count.
        /// </summary>
        public override FileCollection GetFiles(DBSession session, IdCollection ids)
        {
            if (_observer != null)
            {
                _observer.PreGetFiles(session, ids);
            }
            var result = this.SecureDelegator.GetFiles(_credentials, session, ids);
            if (_observer != null)
            {
                _observer.PostGetFiles(session, ids);
            }

            return result;
        }
        /// <summary>
        /// object id forwarded; the File comes from the delegator.
        /// </summary>
        public override File GetFile(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetFile(session, id);
            }
            var result = this.SecureDelegator.GetFile(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetFile(session, id);
            }

            return result;
        }
        public override void PersistFile(DBSession session, File o)
        {
            if (_observer != null)
            {
                _observer.PrePersistFile(session, o);
            }
            this.SecureDelegator.PersistFile(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistFile(session, o);
            }
        }
        /// <summary>
        /// Licensed count for fileId, separate from the unlicensed call below.
        /// </summary>
        public override int GetLicensedFileInstallationsCount(DBSession session, int fileId)
        {
            if (_observer != null)
            {
                _observer.PreGetLicensedFileInstallationsCount(session, fileId);
            }
            var result = this.SecureDelegator.GetLicensedFileInstallationsCount(_credentials, session, fileId);
            if (_observer != null)
            {
                _observer.PostGetLicensedFileInstallationsCount(session, fileId);
            }

            return result;
        }
        /// <summary>
        /// Independent delegator call for the unlicensed count.
        /// </summary>
        public override int GetUnLicensedFileInstallationsCount(DBSession session, int fileId)
        {
            if (_observer != null)
            {
                _observer.PreGetUnLicensedFileInstallationsCount(session, fileId);
            }
            var result = this.SecureDelegator.GetUnLicensedFileInstallationsCount(_credentials, session, fileId);
            if (_observer != null)
            {
                _observer.PostGetUnLicensedFileInstallationsCount(session, fileId);
            }

            return result;
        }
        /// <summary>
        /// ids forwarded as one collection.
        /// </summary>
        public override InstalledSoftwareCollection GetInstalledSoftwares(DBSession session, IdCollection ids)
        {
            if (_observer != null)
            {
                _observer.PreGetInstalledSoftwares(session, ids);
            }
            var result = this.SecureDelegator.GetInstalledSoftwares(_credentials, session, ids);
            if (_observer != null)
            {
                _observer.PostGetInstalledSoftwares(session, ids);
            }

            return result;
        }
        public override InstalledSoftware GetInstalledSoftware(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetInstalledSoftware(session, id);
            }
            var result = this.SecureDelegator.GetInstalledSoftware(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetInstalledSoftware(session, id);
            }

            return result;
        }
        public override void PersistInstalledSoftware(DBSession session, InstalledSoftware o)
        {
            if (_observer != null)
            {
                _observer.PrePersistInstalledSoftware(session, o);
            }
            this.SecureDelegator.PersistInstalledSoftware(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistInstalledSoftware(session, o);
            }
        }
        /// <summary>
        /// Void forward of o.
        /// </summary>
        public override void PersistItem(DBSession session, Item o)
        {
            if (_observer != null)
            {
                _observer.PrePersistItem(session, o);
            }
            this.SecureDelegator.PersistItem(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistItem(session, o);
            }
        }
        public override Item GetItem(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetItem(session, id);
            }
            var result = this.SecureDelegator.GetItem(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetItem(session, id);
            }

            return result;
        }
        /// <summary>
        /// serialNumber is passed unnormalized.
        /// </summary>
        public override ItemCollection FindItemsBySerialNumber(DBSession session, string serialNumber)
        {
            if (_observer != null)
            {
                _observer.PreFindItemsBySerialNumber(session, serialNumber);
            }
            var result = this.SecureDelegator.FindItemsBySerialNumber(_credentials, session, serialNumber);
            if (_observer != null)
            {
                _observer.PostFindItemsBySerialNumber(session, serialNumber);
            }

            return result;
        }
        /// <summary>
        /// Void forward, distinct from the two-argument PersistProduct below.
        /// </summary>
        public override void UpdateProduct(DBSession session, Product o)
        {
            if (_observer != null)
            {
                _observer.PreUpdateProduct(session, o);
            }
            this.SecureDelegator.UpdateProduct(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostUpdateProduct(session, o);
            }
        }
        /// <summary>
        /// Two-argument PersistProduct without cascadeToAllItems. It reaches the delegator's
        /// two-argument overload, not the three-argument one with a default.
        /// </summary>
        public override void PersistProduct(DBSession session, Product o)
        {
            if (_observer != null)
            {
                _observer.PrePersistProduct(session, o);
            }
            this.SecureDelegator.PersistProduct(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistProduct(session, o);
            }
        }
        /// <summary>
        /// Void forward of o with the DeleteProduct hooks.
        /// </summary>
        public override void DeleteProduct(DBSession session, Product o)
        {
            if (_observer != null)
            {
                _observer.PreDeleteProduct(session, o);
            }
            this.SecureDelegator.DeleteProduct(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostDeleteProduct(session, o);
            }
        }
        /// <summary>
        /// object id overload; the two-string overload below is chosen when both strings are given.
        /// </summary>
        public override Product GetProduct(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetProduct(session, id);
            }
            var result = this.SecureDelegator.GetProduct(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetProduct(session, id);
            }

            return result;
        }
        /// <summary>
        /// productDescription and productType keep their order in every call.
        /// </summary>
        public override Product GetProduct(DBSession session, string productDescription, string productType)
        {
            if (_observer != null)
            {
                _observer.PreGetProduct(session, productDescription, productType);
            }
            var result = this.SecureDelegator.GetProduct(_credentials, session, productDescription, productType);
            if (_observer != null)
            {
                _observer.PostGetProduct(session, productDescription, productType);
            }

            return result;
        }
        public override ProductCollection GetAllProducts(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllProducts(session);
            }
            var result = this.SecureDelegator.GetAllProducts(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllProducts(session);
            }

            return result;
        }
        public override ProductCollection FindProductsByName(DBSession session, string productName)
        {
            if (_observer != null)
            {
                _observer.PreFindProductsByName(session, productName);
            }
            var result = this.SecureDelegator.FindProductsByName(_credentials, session, productName);
            if (_observer != null)
            {
                _observer.PostFindProductsByName(session, productName);
            }

            return result;
        }
        public override ProductInfoCollection GetAllProductInfos(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllProductInfos(session);
            }
            var result = this.SecureDelegator.GetAllProductInfos(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllProductInfos(session);
            }

            return result;
        }
        /// <summary>
        /// ProductInfo overload of Convert, returning a Product.
        /// </summary>
        public override Product Convert(DBSession session, ProductInfo info)
        {
            if (_observer != null)
            {
                _observer.PreConvert(session, info);
            }
            var result = this.SecureDelegator.Convert(_credentials, session, info);
            if (_observer != null)
            {
                _observer.PostConvert(session, info);
            }

            return result;
        }
        public override ProductInfo GetProductInfo(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetProductInfo(session, id);
            }
            var result = this.SecureDelegator.GetProductInfo(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetProductInfo(session, id);
            }

            return result;
        }
        public override ProductTypeInfoCollection GetAllProductTypeInfos(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllProductTypeInfos(session);
            }
            var result = this.SecureDelegator.GetAllProductTypeInfos(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllProductTypeInfos(session);
            }

            return result;
        }
        /// <summary>
        /// ProductTypeInfo overload of Convert, returning a ProductType.
        /// </summary>
        public override ProductType Convert(DBSession session, ProductTypeInfo info)
        {
            if (_observer != null)
            {
                _observer.PreConvert(session, info);
            }
            var result = this.SecureDelegator.Convert(_credentials, session, info);
            if (_observer != null)
            {
                _observer.PostConvert(session, info);
            }

            return result;
        }
        /// <summary>
        /// Returns whatever object the delegator gives; its runtime type is not checked here.
        /// </summary>
        public override object CreateProductType(DBSession session, ProductType o)
        {
            if (_observer != null)
            {
                _observer.PreCreateProductType(session, o);
            }
            var result = this.SecureDelegator.CreateProductType(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostCreateProductType(session, o);
            }

            return result;
        }
        public override void PersistProductType(DBSession session, ProductType o)
        {
            if (_observer != null)
            {
                _observer.PrePersistProductType(session, o);
            }
            this.SecureDelegator.PersistProductType(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistProductType(session, o);
            }
        }
        /// <summary>
        /// Void forward of o.
        /// </summary>
        public override void UpdateProductType(DBSession session, ProductType o)
        {
            if (_observer != null)
            {
                _observer.PreUpdateProductType(session, o);
            }
            this.SecureDelegator.UpdateProductType(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostUpdateProductType(session, o);
            }
        }
        /// <summary>
        /// Void forward of o with the DeleteProductType hooks.
        /// </summary>
        public override void DeleteProductType(DBSession session, ProductType o)
        {
            if (_observer != null)
            {
                _observer.PreDeleteProductType(session, o);
            }
            this.SecureDelegator.DeleteProductType(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostDeleteProductType(session, o);
            }
        }
        public override ProductType GetProductType(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetProductType(session, id);
            }
            var result = this.SecureDelegator.GetProductType(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetProductType(session, id);
            }

            return result;
        }
        public override ProductTypeInfo GetProductTypeInfo(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetProductTypeInfo(session, id);
            }
            var result = this.SecureDelegator.GetProductTypeInfo(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetProductTypeInfo(session, id);
            }

            return result;
        }
        /// <summary>
        /// String overload. A call with a string argument binds here rather than to the object id
        /// overload, because string is the more specific parameter type.
        /// </summary>
        public override ProductType GetProductType(DBSession session, string name)
        {
            if (_observer != null)
            {
                _observer.PreGetProductType(session, name);
            }
            var result = this.SecureDelegator.GetProductType(_credentials, session, name);
            if (_observer != null)
            {
                _observer.PostGetProductType(session, name);
            }

            return result;
        }
        public override ProductTypeCollection GetAllProductTypes(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllProductTypes(session);
            }
            var result = this.SecureDelegator.GetAllProductTypes(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllProductTypes(session);
            }

            return result;
        }
        public override ProductTypeInfoCollection FindProductTypesByName(DBSession session, string productName)
        {
            if (_observer != null)
            {
                _observer.PreFindProductTypesByName(session, productName);
            }
            var result = this.SecureDelegator.FindProductTypesByName(_credentials, session, productName);
            if (_observer != null)
            {
                _observer.PostFindProductTypesByName(session, productName);
            }

            return result;
        }
        /// <summary>
        /// id and description forwarded together.
        /// </summary>
        public override AssetPropertyDefinitionCollection FindPropertyDefinitions(DBSession session, int id, string description)
        {
            if (_observer != null)
            {
                _observer.PreFindPropertyDefinitions(session, id, description);
            }
            var result = this.SecureDelegator.FindPropertyDefinitions(_credentials, session, id, description);
            if (_observer != null)
            {
                _observer.PostFindPropertyDefinitions(session, id, description);
            }

            return result;
        }
        /// <summary>
        /// Separate from GetComponentsBySystemAssetTypeId although both return
        /// AssetComponentDefinitionCollection; each has its own hooks and delegator method.
        /// </summary>
        public override AssetComponentDefinitionCollection FindComponentsByAssetType(DBSession session, int systemAssetTypeId)
        {
            if (_observer != null)
            {
                _observer.PreFindComponentsByAssetType(session, systemAssetTypeId);
            }
            var result = this.SecureDelegator.FindComponentsByAssetType(_credentials, session, systemAssetTypeId);
            if (_observer != null)
            {
                _observer.PostFindComponentsByAssetType(session, systemAssetTypeId);
            }

            return result;
        }
        /// <summary>
        /// Session-only.
        /// </summary>
        public override AuditTypeCollection GetAllAuditTypes(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllAuditTypes(session);
            }
            var result = this.SecureDelegator.GetAllAuditTypes(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllAuditTypes(session);
            }

            return result;
        }
        public override SoftwareTypeCollection GetAllSoftwareTypes(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllSoftwareTypes(session);
            }
            var result = this.SecureDelegator.GetAllSoftwareTypes(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllSoftwareTypes(session);
            }

            return result;
        }
        public override SoftwareStatusTypeCollection GetAllSoftwareStatusTypes(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllSoftwareStatusTypes(session);
            }
            var result = this.SecureDelegator.GetAllSoftwareStatusTypes(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllSoftwareStatusTypes(session);
            }

            return result;
        }
        /// <summary>
        /// One of three session-only scanned-device queries, each with its own delegator call.
        /// </summary>
        public override ScannedDeviceCollection GetNewScannedDevice(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetNewScannedDevice(session);
            }
            var result = this.SecureDelegator.GetNewScannedDevice(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetNewScannedDevice(session);
            }

            return result;
        }
        public override ScannedDeviceCollection GetMatchedScannedDevice(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetMatchedScannedDevice(session);
            }
            var result = this.SecureDelegator.GetMatchedScannedDevice(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetMatchedScannedDevice(session);
            }

            return result;
        }
        public override ScannedDeviceCollection GetIgnoredScannedDevice(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetIgnoredScannedDevice(session);
            }
            var result = this.SecureDelegator.GetIgnoredScannedDevice(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetIgnoredScannedDevice(session);
            }

            return result;
        }
        /// <summary>
        /// object id forwarded.
        /// </summary>
        public override ScannedDevice GetScannedDevice(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetScannedDevice(session, id);
            }
            var result = this.SecureDelegator.GetScannedDevice(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetScannedDevice(session, id);
            }

            return result;
        }
        /// <summary>
        /// Session-only.
        /// </summary>
        public override ImageCollection GetAllImages(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllImages(session);
            }
            var result = this.SecureDelegator.GetAllImages(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllImages(session);
            }

            return result;
        }
        /// <summary>
        /// Void forward of o.
        /// </summary>
        public override void PersistImage(DBSession session, Image o)
        {
            if (_observer != null)
            {
                _observer.PrePersistImage(session, o);
            }
            this.SecureDelegator.PersistImage(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistImage(session, o);
            }
        }
        public override AssetTagLink GetAssetTagLink(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetTagLink(session, id);
            }
            var result = this.SecureDelegator.GetAssetTagLink(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetAssetTagLink(session, id);
            }

            return result;
        }
        /// <summary>
        /// captureLogId forwarded as an int.
        /// </summary>
        public override AssetTagLink GetByCaptureLogId(DBSession session, int captureLogId)
        {
            if (_observer != null)
            {
                _observer.PreGetByCaptureLogId(session, captureLogId);
            }
            var result = this.SecureDelegator.GetByCaptureLogId(_credentials, session, captureLogId);
            if (_observer != null)
            {
                _observer.PostGetByCaptureLogId(session, captureLogId);
            }

            return result;
        }
        /// <summary>
        /// fileId forwarded; compare FindTitlesForProgram.
        /// </summary>
        public override SoftwareTitleCollection FindTitlesForFile(DBSession session, int fileId)
        {
            if (_observer != null)
            {
                _observer.PreFindTitlesForFile(session, fileId);
            }
            var result = this.SecureDelegator.FindTitlesForFile(_credentials, session, fileId);
            if (_observer != null)
            {
                _observer.PostFindTitlesForFile(session, fileId);
            }

            return result;
        }
        /// <summary>
        /// programId forwarded.
        /// </summary>
        public override SoftwareTitleCollection FindTitlesForProgram(DBSession session, int programId)
        {
            if (_observer != null)
            {
                _observer.PreFindTitlesForProgram(session, programId);
            }
            var result = this.SecureDelegator.FindTitlesForProgram(_credentials, session, programId);
            if (_observer != null)
            {
                _observer.PostFindTitlesForProgram(session, programId);
            }

            return result;
        }
        /// <summary>
        /// First of six session-only ConfigurationDataType getters; each makes its own delegator
        /// call and nothing is cached here.
        /// </summary>
        public override ConfigurationDataType GetVarCharDataType(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetVarCharDataType(session);
            }
            var result = this.SecureDelegator.GetVarCharDataType(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetVarCharDataType(session);
            }

            return result;
        }
        public override ConfigurationDataType GetIntDataType(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetIntDataType(session);
            }
            var result = this.SecureDelegator.GetIntDataType(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetIntDataType(session);
            }

            return result;
        }
        public override ConfigurationDataType GetFloatDataType(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetFloatDataType(session);
            }
            var result = this.SecureDelegator.GetFloatDataType(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetFloatDataType(session);
            }

            return result;
        }
        public override ConfigurationDataType GetDateDataType(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetDateDataType(session);
            }
            var result = this.SecureDelegator.GetDateDataType(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetDateDataType(session);
            }

            return result;
        }
        /// <summary>
        /// No caching: repeated calls reach the delegator each time.
        /// </summary>
        public override ConfigurationDataType GetDateTimeDataType(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetDateTimeDataType(session);
            }
            var result = this.SecureDelegator.GetDateTimeDataType(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetDateTimeDataType(session);
            }

            return result;
        }
        public override ConfigurationDataType GetTextDataType(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetTextDataType(session);
            }
            var result = this.SecureDelegator.GetTextDataType(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetTextDataType(session);
            }

            return result;
        }
        /// <summary>
        /// Void forward of o.
        /// </summary>
        public override void PersistApplicationServiceVersion(DBSession session, ApplicationServiceVersion o)
        {
            if (_observer != null)
            {
                _observer.PrePersistApplicationServiceVersion(session, o);
            }
            this.SecureDelegator.PersistApplicationServiceVersion(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistApplicationServiceVersion(session, o);
            }
        }
        /// <summary>
        /// Void forward of o with the delete hooks.
        /// </summary>
        public override void DeleteApplicationServiceVersion(DBSession session, ApplicationServiceVersion o)
        {
            if (_observer != null)
            {
                _observer.PreDeleteApplicationServiceVersion(session, o);
            }
            this.SecureDelegator.DeleteApplicationServiceVersion(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostDeleteApplicationServiceVersion(session, o);
            }
        }
        /// <summary>
        /// object id forwarded.
        /// </summary>
        public override ApplicationServiceVersion GetApplicationServiceVersion(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetApplicationServiceVersion(session, id);
            }
            var result = this.SecureDelegator.GetApplicationServiceVersion(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetApplicationServiceVersion(session, id);
            }

            return result;
        }
        public override ApplicationServiceVersionCollection GetAllApplicationServiceVersions(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllApplicationServiceVersions(session);
            }
            var result = this.SecureDelegator.GetAllApplicationServiceVersions(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllApplicationServiceVersions(session);
            }

            return result;
        }
        /// <summary>
        /// Void forward of o.
        /// </summary>
        public override void PersistApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o)
        {
            if (_observer != null)
            {
                _observer.PrePersistApplicationServiceInstallation(session, o);
            }
            this.SecureDelegator.PersistApplicationServiceInstallation(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostPersistApplicationServiceInstallation(session, o);
            }
        }
        public override void DeleteApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o)
        {
            if (_observer != null)
            {
                _observer.PreDeleteApplicationServiceInstallation(session, o);
            }
            this.SecureDelegator.DeleteApplicationServiceInstallation(_credentials, session, o);
            if (_observer != null)
            {
                _observer.PostDeleteApplicationServiceInstallation(session, o);
            }
        }
        public override ApplicationServiceInstallation GetApplicationServiceInstallation(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetApplicationServiceInstallation(session, id);
            }
            var result = this.SecureDelegator.GetApplicationServiceInstallation(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetApplicationServiceInstallation(session, id);
            }

            return result;
        }
        public override ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations(DBSession session)
        {
            if (_observer != null)
            {
                _observer.PreGetAllApplicationServiceInstallations(session);
            }
            var result = this.SecureDelegator.GetAllApplicationServiceInstallations(_credentials, session);
            if (_observer != null)
            {
                _observer.PostGetAllApplicationServiceInstallations(session);
            }

            return result;
        }
        /// <summary>
        /// assetId overload; the session-only overload above is chosen when no assetId is given.
        /// </summary>
        public override ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations(DBSession session, int assetId)
        {
            if (_observer != null)
            {
                _observer.PreGetAllApplicationServiceInstallations(session, assetId);
            }
            var result = this.SecureDelegator.GetAllApplicationServiceInstallations(_credentials, session, assetId);
            if (_observer != null)
            {
                _observer.PostGetAllApplicationServiceInstallations(session, assetId);
            }

            return result;
        }
        /// <summary>
        /// object id forwarded.
        /// </summary>
        public override AssetPermission GetAssetPermission(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetAssetPermission(session, id);
            }
            var result = this.SecureDelegator.GetAssetPermission(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetAssetPermission(session, id);
            }

            return result;
        }
        /// <summary>
        /// object id forwarded; the InstalledFileCount is the delegator's.
        /// </summary>
        public override InstalledFileCount GetInstalledFileCount(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetInstalledFileCount(session, id);
            }
            var result = this.SecureDelegator.GetInstalledFileCount(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetInstalledFileCount(session, id);
            }

            return result;
        }
        /// <summary>
        /// object id forwarded; the InstalledSoftwareCount is returned unchanged.
        /// </summary>
        public override InstalledSoftwareCount GetInstalledSoftwareCount(DBSession session, object id)
        {
            if (_observer != null)
            {
                _observer.PreGetInstalledSoftwareCount(session, id);
            }
            var result = this.SecureDelegator.GetInstalledSoftwareCount(_credentials, session, id);
            if (_observer != null)
            {
                _observer.PostGetInstalledSoftwareCount(session, id);
            }

            return result;
        }
        #endregion

        #region Service Methods
        /// <summary>
        /// initData is cast to SecurityCredentials. A non-null object of another type throws
        /// InvalidCastException before the delegator is touched, while null is accepted and leaves
        /// _credentials null.
        /// </summary>
        public override void OnInit(object initData)
        {
            // The cast value is kept for later calls, but the delegator below receives the
            // original initData.
            _credentials = (SecurityCredentials)initData;
            // OnInit is forwarded only if a delegator is already set; a delegator assigned
            // afterwards never receives it.
            if (this.SecureDelegator != null)
            {
                this.SecureDelegator.OnInit(initData);
            }
        }
        /// <summary>
        /// Replaces the credentials; every later operation passes the new value. The cast and null
        /// rules of OnInit apply.
        /// </summary>
        public override void OnReinit(object initData)
        {
            // The previous credentials are overwritten, so a failed cast leaves the old value in
            // place.
            _credentials = (SecurityCredentials)initData;
            if (this.SecureDelegator != null)
            {
                this.SecureDelegator.OnReinit(initData);
            }
        }
        /// <summary>
        /// Delegates to Dispose, so both entry points share the same cleanup.
        /// </summary>
        public override void OnDispose()
        {
            this.Dispose();
        }
        /// <summary>
        /// Forwards registration only; credentials and observer are untouched.
        /// </summary>
        public override void OnRegister()
        {
            if (this.SecureDelegator != null)
            {
                this.SecureDelegator.OnRegister();
            }
        }
        /// <summary>
        /// Forwards release and turns a failure into at most one warning per run of failures.
        /// OnRelease returns normally even when the delegator throws.
        /// </summary>
        public override void OnRelease()
        {
            try
            {
                // Called with no null test; a null delegator raises NullReferenceException, which
                // the catch below handles like any other failure.
                this.SecureDelegator.OnRelease();

                // Reached only on success, so it re-arms logging for the next failure.
                _logOnReleaseError = true;
            }
            catch (Exception exc)
            {
                // if this flag is still set, log this exception and turn off the flag
                if (_logOnReleaseError)
                {
                    // Only exc.Message is logged.
                    BrariVan.Utility.Common.Logging.Log.Warn(ServiceLoggingCategory,
                                                            "Problems releasing Secure Delegator. Details: " + exc.Message);

                    // Suppresses further release warnings from every instance until a successful
                    // release resets the flag.
                    _logOnReleaseError = false;
                }
            }
        }
        /// <summary>
        /// Clears all references even when the delegator's OnDispose throws. Exceptions are
        /// swallowed and logged at most once per run of failures.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                // With no delegator this step is skipped and _logOnDisposeError keeps its value.
                if (this.SecureDelegator != null)
                {
                    this.SecureDelegator.OnDispose();

                    // Reset only after OnDispose returns, re-arming logging for the next failure.
                    _logOnDisposeError = true;
                }
            }
            catch (Exception exc)
            {
                // if this flag is still set, log this exception and turn off the flag
                if (_logOnDisposeError)
                {
                    // Logs exc.Message only and does not rethrow, so callers of Dispose never see
                    // the exception.
                    BrariVan.Utility.Common.Logging.Log.Warn(ServiceLoggingCategory,
                                                            "Problems disposing Secure Delegator. Details: " + exc.Message);

                    _logOnDisposeError = false;
                }
            }
            finally
            {
                // The finally block runs whether OnDispose succeeded, threw or was skipped. Until
                // a new delegator is set, every operation throws NullReferenceException at the
                // delegator call, and calling Dispose again only reassigns nulls.
                this.SecureDelegator = null;
                _credentials = null;
                _observer = null;
            }
        }
        /// <summary>
        /// No null test, no observer hooks and no credentials: the delegator's InstanceInformation
        /// is returned directly.
        /// </summary>
        public override InstanceInformation GetInstanceInformation()
        {
            return this.SecureDelegator.GetInstanceInformation();
        }

        /// <summary>
        /// Overrides the base Observer. Setting null disables the hooks for later calls, and
        /// Dispose clears it.
        /// </summary>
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
