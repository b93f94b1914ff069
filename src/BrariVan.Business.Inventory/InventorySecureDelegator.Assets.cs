/*
 * Handles the asset operations of the secure delegator: each public method first demands an
 * inventory securable operation from the credentials, then works through the DAO singletons on the
 * caller's DBSession. Batch edits, deletes and retires share one path. GetAssetsForBatch loads and
 * optionally locks assets, ChangeAssetsInBatch applies a change and updates each one, and
 * RemoveAssetsInBatch marks them deleted or retired. A delete also raises a configuration entry
 * that CheckIfAssetsDeleted compares with the caller's last seen value. Audit checks decide
 * whether an asset may be copied or change system type, and asset type lists come from a recursive
 * walk of the type tree from its roots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Business.Inventory
{
    public partial class InventorySecureDelegator
    {
        #region Asset Operations

        public Asset BuildAsset(SecurityCredentials credentials, DBSession session, AssetTypeInfo assetTypeInfo)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            // Builds the asset without default property values.
            return BuildAsset(credentials, session, assetTypeInfo, false);
        }

        public Asset BuildAsset(SecurityCredentials credentials, DBSession session, AssetTypeInfo assetTypeInfo, bool useMetadataDefaultValues)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            // The type info is turned into an entity through the session; with
            // useMetadataDefaultValues, only definitions whose AssetTypeId equals the info's id
            // get a value holding their default.
            Asset asset = new Asset { AssetType = AssetTypeDAO.Instance().Convert(session, assetTypeInfo) };
            if (useMetadataDefaultValues)
            {
                foreach (AssetPropertyDefinition definition in AssetPropertyDefinitionDAO.Instance().FindAll(session).Where(d => d.AssetTypeId == assetTypeInfo.Id))
                {
                    asset.PropertyValues.Add(new PropertyValue { Definition = definition, Value = definition.DefaultValue });
                }
            }
            return asset;
        }

        public bool CanChangeSystemAssetType(SecurityCredentials credentials, DBSession session, Asset asset)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Any audit, licensed or not, blocks a system type change here; IsAssetTypeChangeable
            // also allows changes that keep the same system type.
            return !HasAssetAudit(session, asset.Id, false);
        }

        public void PersistAsset(SecurityCredentials credentials, DBSession session, Asset lockedAsset)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            // A new asset (Id 0) is saved without a lock; an existing one must be locked by this
            // session, else LockingAssets is thrown and nothing is saved.
            if (lockedAsset.Id != 0 && !AssetDAO.Instance().IsLockedBy(session, lockedAsset))
            {
                throw new InventoryException(InventoryErrorCode.LockingAssets);
            }
            AssetDAO.Instance().Persist(session, lockedAsset);
        }

        public void CleanUpDeletedAssets(SecurityCredentials credentials, DBSession session, int deleteBatchSize, int deleteAuditsBatchSize)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            List<Asset> deletedAssets = AssetDAO.Instance().FindAll(session).Where(a => a.IsDeleted).ToList();
            // Audits of the deleted assets are removed before the assets themselves, and each
            // batch is saved before the next; e.g. 250 audits with a batch size of 100 take three
            // saves of 100, 100 and 50.
            List<Audit> audits = AuditDAO.Instance().FindAll(session).Where(a => deletedAssets.Any(d => d.Id == a.AssetId)).ToList();
            for (int i = 0; i < audits.Count; i += deleteAuditsBatchSize)
            {
                audits.Skip(i).Take(deleteAuditsBatchSize).ToList().ForEach(a => AuditDAO.Instance().Delete(session, a));
                session.SaveChanges();
            }
            for (int i = 0; i < deletedAssets.Count; i += deleteBatchSize)
            {
                deletedAssets.Skip(i).Take(deleteBatchSize).ToList().ForEach(a => AssetDAO.Instance().Delete(session, a));
                session.SaveChanges();
            }
        }

        public bool CheckIfAssetsDeleted(SecurityCredentials credentials, DBSession dbSession, int previousCheckedVersion, out int currentCheckedVersion)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            currentCheckedVersion = LastDeletedVersion(dbSession);
            // The caller passes back the last currentCheckedVersion it received; a larger stored
            // version means at least one batch delete ran since, e.g. 4 after 3 gives true.
            return currentCheckedVersion > previousCheckedVersion;
        }

        public void DeleteAssetsInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            // A null retire date makes RemoveAssetsInBatch delete rather than retire.
            RemoveAssetsInBatch(dbSession, assetIds, acquireLockFirst, null, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);
        }

        public DeleteAssetsResult DeleteAssetsAndHandleAllTrackedItemsInBatch(SecurityCredentials credentials, DBSession session, IdCollection assetIds, bool transferItemsToUnassignedEquipment)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            DeleteAssetsResult result = new DeleteAssetsResult();
            // The same result object collects permission, lock and item figures while the returned
            // ids become DeletedAssetIds.
            result.DeletedAssetIds = RemoveAssetsAndHandleTrackedItems(credentials, session, assetIds, null, transferItemsToUnassignedEquipment, result);
            return result;
        }

        public RetireAssetsResult RetireAssetsAndHandleAllTrackedItemsInBatch(SecurityCredentials credentials, DBSession session, IdCollection assetIds, DateTime retireDateTime, bool transferItemsToUnassignedEquipment)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            RetireAssetsResult result = new RetireAssetsResult();
            result.RetiredAssetIds = RemoveAssetsAndHandleTrackedItems(credentials, session, assetIds, retireDateTime, transferItemsToUnassignedEquipment, result);
            return result;
        }

        public void ChangeAssetLocationInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, LocationInfo newLocationInfo, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            ChangeAssetsInBatch(dbSession, assetIds, acquireLockFirst, out failedToLockIds, a => a.Location = newLocationInfo);
        }

        public bool TryGetPrimaryAsset(SecurityCredentials credentials, DBSession session, User user, out Asset asset)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // The first associated asset, in the order GetAssociatedAssets returns them, counts as
            // primary; none gives false and a null asset.
            asset = AssetDAO.Instance().GetAssociatedAssets(session, user).FirstOrDefault();
            return asset != null;
        }

        public void ChangeAssetScheduledAuditEligibleInBatch(SecurityCredentials credentials, DBSession session, IdCollection assetIds, bool newScheduledAuditEligibleState, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            ChangeAssetsInBatch(session, assetIds, acquireLockFirst, out failedToLockIds, a => a.ScheduledAuditEligible = newScheduledAuditEligibleState);
        }

        public void ChangeAssetUserInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, User user, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            // A null user clears the asset's user, since ToUserInfo maps null to null.
            ChangeAssetsInBatch(dbSession, assetIds, acquireLockFirst, out failedToLockIds, a => a.User = ToUserInfo(user));
        }

        public void ChangeAssetTypeInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, AssetType newAssetType, out IdCollection failedToLockIds, out IdCollection assetTypesNotChangeable)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            IdCollection notChangeable = new IdCollection();
            // Locks are always taken here. An asset whose type can't change keeps its old type but
            // is still updated, and its id goes to assetTypesNotChangeable; ids that fail to lock
            // go to failedToLockIds instead.
            ChangeAssetsInBatch(dbSession, assetIds, true, out failedToLockIds, a =>
            {
                if (IsAssetTypeChangeable(dbSession, a, a.AssetType, newAssetType))
                {
                    a.AssetType = newAssetType;
                }
                else
                {
                    notChangeable.Add(a.Id);
                }
            });
            assetTypesNotChangeable = notChangeable;
        }

        public void ChangeAssetType(SecurityCredentials credentials, DBSession dbSession, Asset lockedAsset, AssetType oldAssetType, AssetType newAssetType)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            // Unlike the batch version, a refused change throws SystemAssetTypeIsNotChangeable; on
            // success the new type is only set on the object and nothing is written here.
            if (!IsAssetTypeChangeable(dbSession, lockedAsset, oldAssetType, newAssetType))
            {
                throw new InventoryException(InventoryErrorCode.SystemAssetTypeIsNotChangeable);
            }
            lockedAsset.AssetType = newAssetType;
        }

        public void HandleUserChanged(SecurityCredentials credentials, DBSession dbSession, Asset asset, User user)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            asset.User = ToUserInfo(user);
        }

        public IdCollection FindNotSystemTypeChangeableAssetsForAssetList(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            IdCollection ids = new IdCollection();
            // An id counts when its asset has any audit, licensed or not, the same test that
            // CanChangeSystemAssetType negates.
            ids.AddRange(assetIds.Where(id => HasAssetAudit(dbSession, id, false)));
            return ids;
        }

        public void DeleteAssetType(SecurityCredentials credentials, DBSession dbSession, AssetType assetType)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            // A type still used by an asset or named as parent of another type is refused with
            // DeleteAssetType; only direct users and direct child types are checked.
            if (AssetDAO.Instance().FindAll(dbSession).Any(a => a.AssetType != null && a.AssetType.Id == assetType.Id)
                || AssetTypeDAO.Instance().FindAll(dbSession).Any(t => t.Parent != null && t.Parent.Id == assetType.Id))
            {
                throw new InventoryException(InventoryErrorCode.DeleteAssetType);
            }
            AssetTypeDAO.Instance().Delete(dbSession, assetType);
        }

        public IdCollection CopyAsset(SecurityCredentials credentials, DBSession session, int assetId, int numberOfCopies, bool copyItems)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            return CopyAsset(credentials, session, AssetDAO.Instance().Retrieve(session, assetId), numberOfCopies, copyItems);
        }

        public IdCollection CopyAsset(SecurityCredentials credentials, DBSession session, Asset lockedAsset, int numberOfCopies, bool copyItems)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            // Only licensed audits block copying; an asset whose audits are all unlicensed can
            // still be copied.
            if (HasAssetAudit(session, lockedAsset.Id, true))
            {
                throw new InventoryException(InventoryErrorCode.AssetCannotBeCopied);
            }
            // Items are read once, before the loop, so each copy gets new rows for the same set of
            // original items.
            ItemCollection items = copyItems ? GetTrackedItems(session, new IdCollection { lockedAsset.Id }) : new ItemCollection();
            IdCollection copyIds = new IdCollection();
            for (int i = 0; i < numberOfCopies; i++)
            {
                // The copy takes name, type, location, user, department and department number;
                // fields not listed, such as CompanyUniqueAssetId, keep the defaults of a new
                // Asset.
                Asset copy = new Asset
                {
                    Name = lockedAsset.Name,
                    AssetType = lockedAsset.AssetType,
                    Location = lockedAsset.Location,
                    User = lockedAsset.User,
                    Department = lockedAsset.Department,
                    DepartmentNumber = lockedAsset.DepartmentNumber
                };
                // Each property value is a new object, so the copy does not share value objects
                // with the source.
                copy.PropertyValues.AddRange(lockedAsset.PropertyValues.Select(v => new PropertyValue { Definition = v.Definition, Value = v.Value, GroupId = v.GroupId, ProductName = v.ProductName }));
                // The copy is persisted before its items, which read copy.Id after this call as
                // their AssetId; the same id is returned in copyIds.
                AssetDAO.Instance().Persist(session, copy);
                foreach (Item item in items)
                {
                    ItemDAO.Instance().Persist(session, new Item { AssetId = copy.Id, Product = item.Product, Description = item.Description, Manufacturer = item.Manufacturer, Model = item.Model, ProductTypeName = item.ProductTypeName, SerialNumber = item.SerialNumber });
                }
                copyIds.Add(copy.Id);
            }
            return copyIds;
        }

        public bool CanAssetBeCopied(SecurityCredentials credentials, DBSession session, Asset asset)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return !HasAssetAudit(session, asset.Id, true);
        }

        public void LockAssets(SecurityCredentials credentials, DBSession session, IdCollection assetIds, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            // Only the locking is wanted; the assets that GetAssetsForBatch returns are dropped.
            GetAssetsForBatch(session, assetIds, true, out failedToLockIds);
        }

        public void UpdateAssetAssociatedUser(SecurityCredentials credentials, DBSession session, Asset lockedAsset, UserInfo userInfo, LocationInfoCollection locationInfos, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            lockedAsset.User = userInfo;
            // Location, department and department number follow the user's ids; an id with no
            // match in the given collection sets the field to null.
            lockedAsset.Location = locationInfos.FirstOrDefault(l => l.Id == userInfo.LocationId);
            lockedAsset.Department = departmentInfos.FirstOrDefault(d => d.Id == userInfo.DepartmentId);
            lockedAsset.DepartmentNumber = departmentNumberInfos.FirstOrDefault(n => n.Id == userInfo.DepartmentNumberId);
        }

        public void UpdateAssetDepartment(SecurityCredentials credentials, DBSession session, Asset lockedAsset, DepartmentInfo department, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            lockedAsset.Department = department;
            // An existing department number is kept when it belongs to the new department;
            // otherwise the first number of that department is taken, or null if it has none.
            if (lockedAsset.DepartmentNumber == null || lockedAsset.DepartmentNumber.DepartmentId != department.Id)
            {
                lockedAsset.DepartmentNumber = departmentNumberInfos.FirstOrDefault(n => n.DepartmentId == department.Id);
            }
        }

        public void UpdateAssetDepartmentNumber(SecurityCredentials credentials, DBSession session, Asset lockedAsset, DepartmentNumberInfo departmentNumberInfo, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            lockedAsset.DepartmentNumber = departmentNumberInfo;
            // The department follows the number's DepartmentId, null if the collection has no such
            // department.
            lockedAsset.Department = departmentInfos.FirstOrDefault(d => d.Id == departmentNumberInfo.DepartmentId);
        }

        public void RemovedAssociatedCompanyUniqueAssetId(SecurityCredentials credentials, Asset lockedAsset)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            lockedAsset.CompanyUniqueAssetId = null;
        }

        public int GetItemCountForAssets(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Counts only items that are not soft-deleted, across all given assets.
            return GetTrackedItems(dbSession, assetIds).Count;
        }

        public AssetTypeInfoCollection GetHierarchicalAssetTypeInfos(SecurityCredentials credentials, DBSession dbSession, Asset asset)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Selects the branch of the asset's system type: that type and every type below it.
            int systemTypeId = AssetDAO.SystemTypeId(asset.AssetType);
            return GetAssetTypeBranches(dbSession, t => t.Id == systemTypeId);
        }

        public AssetTypeInfoCollection GetComputerHierarchicalAssetTypeInfos(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return GetAssetTypeBranches(dbSession, t => t.IsComputer);
        }

        public String BuildAssetTypeName(SecurityCredentials credentials, int assetTypeId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Opens and disposes its own session from the credentials, since none is passed in.
            using (DBSession session = DBSession.OpenNew(credentials).Connect())
            {
                string name = null;
                // Walks from the type up through its parents, putting each parent's name in front;
                // e.g. Laptop under Computer under Hardware gives Hardware\Computer\Laptop. If
                // Retrieve gives null, the result is null.
                for (AssetType type = AssetTypeDAO.Instance().Retrieve(session, assetTypeId); type != null; type = type.Parent)
                {
                    name = name == null ? type.Name : type.Name + _assetTypeNameSeparator + name;
                }
                return name;
            }
        }

        public AssetTypeInfoCollection GetAllHierarchicalAssetTypeInfos(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return GetAssetTypeBranches(dbSession, t => true);
        }

        public void RetireAssetsInBatch(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, DateTime retireDateTime, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            // A retire date makes RemoveAssetsInBatch retire the assets instead of deleting them.
            RemoveAssetsInBatch(dbSession, assetIds, acquireLockFirst, retireDateTime, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Placed between a parent's and a child's name by BuildAssetTypeName.
        /// </summary>
        private const string _assetTypeNameSeparator = "\\";
        /// <summary>
        /// Key of the configuration entry that holds the batch delete version.
        /// </summary>
        private const string _deletedAssetsVersionKey = "DeletedAssetsVersion";

        /// <summary>
        /// Gets the assets of a batch; with <paramref name="acquireLockFirst"/> an asset that another session holds
        /// locked is left out and its id goes to <paramref name="failedToLockIds"/>.
        /// </summary>
        private static AssetCollection GetAssetsForBatch(DBSession session, IdCollection assetIds, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            failedToLockIds = new IdCollection();
            AssetCollection assets = new AssetCollection();
            foreach (int id in assetIds)
            {
                Asset asset = AssetDAO.Instance().Retrieve(session, id);
                // Without acquireLockFirst every found asset is returned unlocked. Ids whose asset
                // can't be retrieved are dropped and not reported in failedToLockIds.
                if (asset != null && acquireLockFirst && !AssetDAO.Instance().Lock(session, asset))
                {
                    failedToLockIds.Add(id);
                }
                else if (asset != null)
                {
                    assets.Add(asset);
                }
            }
            return assets;
        }

        private static void ChangeAssetsInBatch(DBSession session, IdCollection assetIds, bool acquireLockFirst, out IdCollection failedToLockIds, Action<Asset> change)
        {
            foreach (Asset asset in GetAssetsForBatch(session, assetIds, acquireLockFirst, out failedToLockIds))
            {
                change(asset);
                // Each asset is updated right after its change; assets that failed to lock are
                // neither changed nor updated.
                AssetDAO.Instance().Update(session, asset);
            }
        }

        /// <summary>
        /// Marks the assets of a batch deleted, or retired on <paramref name="retireDateTime"/> when it has a value.
        /// </summary>
        /// <returns>The ids of the assets deleted or retired.</returns>
        private static IdCollection RemoveAssetsInBatch(DBSession session, IdCollection assetIds, bool acquireLockFirst, DateTime? retireDateTime, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds)
        {
            // Every id must exist before anything is locked or changed. One missing id throws for
            // the whole batch with the expected and found counts, e.g. 5 and 4. Retiring and
            // deleting throw different exception types.
            int found = assetIds.Count(id => AssetDAO.Instance().Retrieve(session, id) != null);
            if (found != assetIds.Count && retireDateTime.HasValue)
            {
                throw new AssetRetireException(InventoryErrorCode.UnexpectedBatchAssetRetireRowCount, assetIds.Count, found);
            }
            if (found != assetIds.Count)
            {
                throw new AssetDeleteException(InventoryErrorCode.UnexpectedBatchAssetDeleteRowCount, assetIds.Count, found);
            }

            AssetCollection assets = GetAssetsForBatch(session, assetIds, acquireLockFirst, out failedToLockIds);
            IdCollection titleLockedIds = new IdCollection();
            // Assets with a software title locked by another session are left out and reported
            // separately; this filter runs after locking, so with acquireLockFirst those assets
            // stay locked by this session.
            titleLockedIds.AddRange(assets.Where(a => HasSoftwareTitleLockedByOther(session, a.Id)).Select(a => a.Id));
            assets.RemoveAll(a => titleLockedIds.Contains(a.Id));
            failedToLockSoftwareTitleAssetIds = titleLockedIds;

            IdCollection doneIds = new IdCollection();
            foreach (Asset asset in assets)
            {
                if (retireDateTime.HasValue)
                {
                    asset.IsRetired = true;
                    asset.RetiredDate = retireDateTime;
                }
                else
                {
                    asset.IsDeleted = true;
                }
                AssetDAO.Instance().Update(session, asset);
                doneIds.Add(asset.Id);
            }
            // Only a delete that changed at least one asset raises the version, e.g. 7 becomes 8;
            // retiring never changes it.
            if (!retireDateTime.HasValue && doneIds.Count > 0)
            {
                ConfigurationEntry versionEntry = DeletedVersionEntry(session);
                versionEntry.Value = (LastDeletedVersion(session) + 1).ToString();
                ConfigurationEntryDAO.Instance().Update(session, versionEntry);
            }
            return doneIds;
        }

        /// <summary>
        /// Deletes or retires the assets that the caller may delete, locking them first, then moves each item of those
        /// assets to unassigned equipment or soft-deletes it; fills <paramref name="result"/>.
        /// </summary>
        /// <returns>The ids of the assets deleted or retired.</returns>
        private static IdCollection RemoveAssetsAndHandleTrackedItems(SecurityCredentials credentials, DBSession session, IdCollection assetIds, DateTime? retireDateTime, bool transferItemsToUnassignedEquipment, AssetsResult result)
        {
            result.InsufficientPermissionAssetIds = new IdCollection();
            // Only permission rows for the caller with CanDelete false exclude an asset; an asset
            // with no such row counts as permitted, and Distinct collapses several rows for one
            // asset.
            result.InsufficientPermissionAssetIds.AddRange(AssetPermissionDAO.Instance().Get(session, assetIds)
                .Where(p => p.UserId == credentials.UserId && !p.CanDelete).Select(p => p.AssetId).Distinct());
            IdCollection permittedIds = new IdCollection();
            permittedIds.AddRange(assetIds.Except(result.InsufficientPermissionAssetIds));

            IdCollection failedToLockIds;
            IdCollection failedToLockSoftwareTitleAssetIds;
            // Locking is forced here, and RemoveAssetsInBatch still throws if any permitted id no
            // longer exists.
            IdCollection doneIds = RemoveAssetsInBatch(session, permittedIds, true, retireDateTime, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);
            result.FailedToLockAssetIds = failedToLockIds;
            result.FailedToLockSoftwareTitleAssetIds = failedToLockSoftwareTitleAssetIds;

            // Items are read only for the assets actually removed, so assets refused for
            // permission or locks keep their items.
            ItemCollection items = GetTrackedItems(session, doneIds);
            foreach (Item item in items)
            {
                if (transferItemsToUnassignedEquipment)
                {
                    item.AssetId = 0;
                }
                else
                {
                    item.IsDeleted = true;
                }
                ItemDAO.Instance().Update(session, item);
            }
            // The count covers every item handled, moved or soft-deleted; e.g. two assets with 3
            // and 2 items give 5.
            result.EffectedItemsCount = items.Count;
            return doneIds;
        }

        /// <summary>
        /// Whether a software title that covers one of the asset's audited files or programs is locked by another session.
        /// </summary>
        private static bool HasSoftwareTitleLockedByOther(DBSession session, int assetId)
        {
            // Collects the titles associated with the asset's audited files and with its audited
            // programs; duplicates stay, but Any stops at the first locked title.
            IEnumerable<SoftwareTitle> titles = AuditedFileDAO.Instance().FindAll(session).Where(f => f.AssetId == assetId)
                .SelectMany(f => AssociatedFileDAO.Instance().FindTitles(session, f.FileId))
                .Concat(AuditedSoftwareDAO.Instance().FindAll(session).Where(p => p.AssetId == assetId)
                .SelectMany(p => AssociatedProgramDAO.Instance().FindTitles(session, p.ProgramId)));
            return titles.Any(t => SoftwareTitleDAO.Instance().IsLockedByOther(session, t));
        }

        /// <summary>The items (not soft-deleted) of the assets.</summary>
        private static ItemCollection GetTrackedItems(DBSession session, IdCollection assetIds)
        {
            ItemCollection items = new ItemCollection();
            items.AddRange(ItemDAO.Instance().FindAll(session).Where(i => !i.IsDeleted && assetIds.Contains(i.AssetId)));
            return items;
        }

        private static bool HasAssetAudit(DBSession session, int assetId, bool licensedOnly)
        {
            // With licensedOnly false any audit counts; with true only audits with IsLicensed
            // count, as copying requires.
            return AuditsOf(session, assetId).Any(a => a.IsLicensed || !licensedOnly);
        }

        /// <summary>The system type of an audited asset can't change.</summary>
        private static bool IsAssetTypeChangeable(DBSession session, Asset asset, AssetType oldAssetType, AssetType newAssetType)
        {
            // Keeping the same system type is always allowed; a different one only when the asset
            // has no audit at all.
            return AssetDAO.SystemTypeId(oldAssetType) == AssetDAO.SystemTypeId(newAssetType) || !HasAssetAudit(session, asset.Id, false);
        }

        /// <summary>The version of the last batch delete; kept apart from the assets, so that removing deleted assets
        /// does not lower it.</summary>
        private static int LastDeletedVersion(DBSession session)
        {
            int version;
            // The entry holds text; TryParse leaves 0 when the text is not a number, so the first
            // delete then writes 1.
            int.TryParse(DeletedVersionEntry(session).Value, out version);
            return version;
        }

        private static ConfigurationEntry DeletedVersionEntry(DBSession session)
        {
            return ConfigurationEntryDAO.Instance().GetConfigurationEntryByKeyName(session, _deletedAssetsVersionKey);
        }

        private static UserInfo ToUserInfo(User user)
        {
            return user == null ? null : new UserInfo { Id = user.Id, Name = user.Name, LocationId = user.LocationId, DepartmentId = user.DepartmentId, DepartmentNumberId = user.DepartmentNumberId };
        }

        /// <summary>
        /// The asset types of the branches whose root matches <paramref name="isBranchRoot"/>, parents before children.
        /// </summary>
        private static AssetTypeInfoCollection GetAssetTypeBranches(DBSession session, Func<AssetType, bool> isBranchRoot)
        {
            AssetTypeInfoCollection infos = new AssetTypeInfoCollection();
            // Starts the walk at parent id 0, which stands for types with no parent.
            AddAssetTypeBranches(session, AssetTypeDAO.Instance().GetAll(session), 0, false, isBranchRoot, infos);
            return infos;
        }

        private static void AddAssetTypeBranches(DBSession session, AssetTypeCollection types, int parentId, bool inBranch, Func<AssetType, bool> isBranchRoot, AssetTypeInfoCollection infos)
        {
            // Each call handles the children of one parent, in the order GetAll returns them,
            // adding a type before recursing into its children, so parents come first.
            foreach (AssetType type in types.Where(t => (t.Parent == null ? 0 : t.Parent.Id) == parentId))
            {
                // Once a root matches, every descendant is included; e.g. if only B matches in A >
                // B > C, the result is B then C and A is left out.
                bool typeInBranch = inBranch || isBranchRoot(type);
                if (typeInBranch)
                {
                    infos.Add(AssetTypeDAO.Instance().RetrieveInfo(session, type.Id));
                }
                AddAssetTypeBranches(session, types, type.Id, typeInBranch, isBranchRoot, infos);
            }
        }

        #endregion
    }
}
