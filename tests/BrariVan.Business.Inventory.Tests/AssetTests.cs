/*
 * Runs asset operations of the inventory component against a store that the constructor resets,
 * using an administrator credential and one connected session. The constructor saves a three-type
 * hierarchy (Computer, Laptop under it, and Printer), and most tests build Laptop assets through
 * NewAsset. Several tests lock an asset or a software title in a second session to see how this
 * session's single and batch calls react to locks held elsewhere. Batch calls take and return
 * IdCollection values, which Ids builds in argument order, so expected and actual lists are
 * compared in that order. Tests in the same xUnit collection run one after another, so classes
 * that reset the shared store do not interleave.
 */
using System;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Business.Inventory.Tests
{
    /// <summary>Asset operations, through the component as a host gets it.</summary>
    [Collection("Store")]
    public class AssetTests
    {
        /// <summary>
        /// Id 1 matters beyond the name: the delete test's permission row for user 1 is the one
        /// that refuses this credential.
        /// </summary>
        private readonly SecurityCredentials _credentials = new SecurityCredentials(1, "administrator");
        private readonly Inventory _inventory;
        private readonly DBSession _session;
        /// <summary>
        /// A system type that is also a computer type; GetComputerHierarchicalAssetTypeInfos is
        /// expected to return this branch and leave Printer out.
        /// </summary>
        private readonly AssetType _computer = new AssetType { Name = "Computer", IsSystemType = true, IsComputer = true };
        /// <summary>
        /// Set in the constructor, because a field initializer cannot refer to the instance field
        /// _computer as its parent.
        /// </summary>
        private readonly AssetType _laptop;
        private readonly AssetType _printer = new AssetType { Name = "Printer", IsSystemType = true };

        public AssetTests()
        {
            // Resets the store before the instance and session are made, so each test starts from
            // an empty store.
            StoreCollection.Reset();
            _inventory = InventoryFactory.GetInstance(_credentials);
            _session = DBSession.OpenNew(_credentials).Connect();
            _laptop = new AssetType { Name = "Laptop", Parent = _computer };
            // The parent is persisted ahead of its child Laptop.
            _inventory.PersistAssetType(_session, _computer);
            _inventory.PersistAssetType(_session, _laptop);
            _inventory.PersistAssetType(_session, _printer);
        }

        [Fact]
        public void BuildPersistAndLockAssets()
        {
            // A Laptop property with a default value, which BuildAsset copies only when asked to.
            AssetPropertyDefinitionDAO.Instance().Persist(_session, new AssetPropertyDefinition { AssetTypeId = _laptop.Id, Description = "RAM", DefaultValue = "8 GB" });
            AssetTypeInfo laptopInfo = _inventory.GetAssetTypeInfo(_session, _laptop.Id);
            // Passing true gives the new asset one property value holding the default; the asset
            // is not yet persisted, so its Id is 0.
            Asset first = _inventory.BuildAsset(_session, laptopInfo, true);
            Assert.Equal(0, first.Id);
            Assert.Same(_laptop, first.AssetType);
            Assert.Equal("8 GB", Assert.Single(first.PropertyValues).Value);
            // Without the flag, no property values are created.
            Assert.Empty(_inventory.BuildAsset(_session, laptopInfo).PropertyValues);

            first.User = new UserInfo { Id = 5 };
            first.CompanyUniqueAssetId = "C-1";
            _inventory.PersistAsset(_session, first);
            Asset second = NewAsset(_laptop);
            // Commits both assets so that the second session sees them.
            _session.SaveChanges();

            DBSession other = DBSession.OpenNew(_credentials).Connect();
            // The other session now holds the lock on first.
            Assert.True(_inventory.LockAsset(other, first));
            // Second is saved but not locked by this session, and the test expects persisting it
            // to fail for that reason.
            Assert.Throws<InventoryException>(() => _inventory.PersistAsset(_session, second));
            IdCollection failedToLockIds;
            // Locks second for this session; first stays locked elsewhere and comes back as the
            // only failure.
            _inventory.LockAssets(_session, Ids(first, second), out failedToLockIds);
            Assert.Equal(Ids(first), failedToLockIds);
            Assert.Throws<InventoryException>(() => _inventory.PersistAsset(_session, first));
            // Now that this session holds second's lock, persisting it succeeds.
            _inventory.PersistAsset(_session, second);

            Asset primary;
            // First is the only asset with user 5; second has no user, and user 6 has no asset.
            Assert.True(_inventory.TryGetPrimaryAsset(_session, new User { Id = 5 }, out primary));
            Assert.Same(first, primary);
            Assert.False(_inventory.TryGetPrimaryAsset(_session, new User { Id = 6 }, out primary));
            // Takes no session and clears the id on the object itself.
            _inventory.RemovedAssociatedCompanyUniqueAssetId(first);
            Assert.Null(first.CompanyUniqueAssetId);
        }

        [Fact]
        public void CopyAssetCopiesItsValuesAndItemsUntilALicensedAudit()
        {
            // The source gets a location, one property value, an undeleted and a deleted item, and
            // an audit that is not licensed.
            Asset source = NewAsset(_laptop);
            source.Location = new LocationInfo { Id = 3, Name = "HQ" };
            source.PropertyValues.Add(new PropertyValue { Value = "8 GB" });
            _inventory.PersistItem(_session, new Item { AssetId = source.Id, Description = "Dock" });
            _inventory.PersistItem(_session, new Item { AssetId = source.Id, Description = "Old", IsDeleted = true });
            AuditDAO.Instance().Persist(_session, new Audit { AssetId = source.Id });

            // An audit that is not licensed does not stop copying.
            Assert.True(_inventory.CanAssetBeCopied(_session, source));
            IdCollection copyIds = _inventory.CopyAsset(_session, source.Id, 2, true);

            // Only two new ids are demanded, so the check holds whether or not the source id is
            // also returned.
            Assert.Equal(2, copyIds.Except(Ids(source)).Distinct().Count());
            foreach (int id in copyIds)
            {
                Asset copy = _inventory.GetAsset(_session, id);
                Assert.Same(_laptop, copy.AssetType);
                Assert.Same(source.Location, copy.Location);
                Assert.Equal("8 GB", Assert.Single(copy.PropertyValues).Value);
                // Each copy carries its own property value object, equal in value but not the
                // source's instance.
                Assert.NotSame(source.PropertyValues[0], copy.PropertyValues[0]);
            }
            // Two is what two copies give if each takes over only the source's undeleted item.
            Assert.Equal(2, _inventory.GetItemCountForAssets(_session, copyIds));

            AuditDAO.Instance().Persist(_session, new Audit { AssetId = source.Id, IsLicensed = true });
            // One licensed audit is enough to make the asset uncopyable.
            Assert.False(_inventory.CanAssetBeCopied(_session, source));
            InventoryException error = Assert.Throws<InventoryException>(() => _inventory.CopyAsset(_session, source, 1, false));
            Assert.Same(InventoryErrorCode.AssetCannotBeCopied, error.ErrorCode);
            // Source plus the two earlier copies; the refused copy added no asset.
            Assert.Equal(3, _inventory.GetAllAssetInfos(_session).Count);
        }

        [Fact]
        public void BatchChangesSkipAssetsLockedByAnotherSessionOnlyWhenLocking()
        {
            Asset a = NewAsset(_laptop), b = NewAsset(_laptop), c = NewAsset(_laptop);
            // The locking session is never kept, yet its lock on c still counts against this
            // session.
            _inventory.LockAsset(DBSession.OpenNew(_credentials).Connect(), c);
            LocationInfo hq = new LocationInfo { Id = 3 };
            IdCollection failedToLockIds;

            // With locking requested, c fails to lock and keeps its null location, while a and b
            // take the new location.
            _inventory.ChangeAssetLocationInBatch(_session, Ids(a, b, c), hq, true, out failedToLockIds);
            Assert.Equal(Ids(c), failedToLockIds);
            Assert.Equal(new[] { hq, hq, null }, new[] { a.Location, b.Location, c.Location });

            // With locking off, c's lock is not checked, so all three change and the failure list
            // is empty.
            _inventory.ChangeAssetUserInBatch(_session, Ids(a, b, c), new User { Id = 7 }, false, out failedToLockIds);
            Assert.Empty(failedToLockIds);
            Assert.All(new[] { a, b, c }, x => Assert.Equal(7, x.User.Id));
        }

        [Fact]
        public void SystemTypeOfAnAuditedAssetCannotChange()
        {
            Asset audited = NewAsset(_laptop), fresh = NewAsset(_laptop);
            // An audit is what makes the system type of audited fixed.
            AuditDAO.Instance().Persist(_session, new Audit { AssetId = audited.Id });

            Assert.False(_inventory.CanChangeSystemAssetType(_session, audited));
            Assert.True(_inventory.CanChangeSystemAssetType(_session, fresh));
            // Only the ids whose system type cannot change come back.
            Assert.Equal(Ids(audited), _inventory.FindNotSystemTypeChangeableAssetsForAssetList(_session, Ids(audited, fresh)));

            IdCollection failedToLockIds, notChangeable;
            // The batch skips audited, reports it as not changeable, and moves fresh to Printer.
            _inventory.ChangeAssetTypeInBatch(_session, Ids(audited, fresh), _printer, out failedToLockIds, out notChangeable);
            Assert.Equal(Ids(audited), notChangeable);
            Assert.Equal(new[] { _laptop, _printer }, new[] { audited.AssetType, fresh.AssetType });

            // Laptop to Computer stays within the Computer system type, so even the audited asset
            // may change.
            _inventory.ChangeAssetType(_session, audited, _laptop, _computer);
            Assert.Same(_computer, audited.AssetType);
            // Computer to Printer would change the system type, which the audit forbids.
            InventoryException error = Assert.Throws<InventoryException>(() => _inventory.ChangeAssetType(_session, audited, _computer, _printer));
            Assert.Same(InventoryErrorCode.SystemAssetTypeIsNotChangeable, error.ErrorCode);
            // The refused call leaves the type as it was.
            Assert.Same(_computer, audited.AssetType);
        }

        [Fact]
        public void UserAndDepartmentBringWhatBelongsWithThem()
        {
            Asset asset = NewAsset(_laptop);
            LocationInfoCollection locations = new LocationInfoCollection { new LocationInfo { Id = 1 }, new LocationInfo { Id = 2 } };
            DepartmentInfoCollection departments = new DepartmentInfoCollection { new DepartmentInfo { Id = 1 }, new DepartmentInfo { Id = 2 } };
            DepartmentNumberInfoCollection numbers = new DepartmentNumberInfoCollection { new DepartmentNumberInfo { Id = 10, DepartmentId = 1 }, new DepartmentNumberInfo { Id = 20, DepartmentId = 2 } };

            // The user info carries location 2, department 2 and department number 20, and the
            // asset takes all four by looking them up in the collections passed.
            _inventory.UpdateAssetAssociatedUser(_session, asset, new UserInfo { Id = 9, LocationId = 2, DepartmentId = 2, DepartmentNumberId = 20 }, locations, departments, numbers);
            Assert.Equal(new[] { 9, 2, 2, 20 }, new[] { asset.User.Id, asset.Location.Id, asset.Department.Id, asset.DepartmentNumber.Id });

            // Choosing department 1 also sets the number that belongs to it, 10.
            _inventory.UpdateAssetDepartment(_session, asset, departments[0], departments, numbers);
            Assert.Same(numbers[0], asset.DepartmentNumber);
            // Choosing number 20 pulls in its department, 2.
            _inventory.UpdateAssetDepartmentNumber(_session, asset, numbers[1], departments, numbers);
            Assert.Same(departments[1], asset.Department);
            _inventory.HandleUserChanged(_session, asset, new User { Id = 4 });
            Assert.Equal(4, asset.User.Id);
        }

        [Fact]
        public void DeleteAndRetireReportWhatTheyCouldNotDoAndHandleItems()
        {
            // Four assets for four outcomes: deleted, refused for permission, blocked by a title
            // lock, and retired.
            Asset done = NewAsset(_laptop), refused = NewAsset(_laptop), titled = NewAsset(_laptop), retired = NewAsset(_laptop);
            Item item = new Item { AssetId = done.Id }, retiredItem = new Item { AssetId = retired.Id };
            _inventory.PersistItem(_session, item);
            _inventory.PersistItem(_session, new Item { AssetId = done.Id });
            _inventory.PersistItem(_session, retiredItem);
            // User 1 is the credential's id, so this row refuses the delete of refused.
            AssetPermissionDAO.Instance().Persist(_session, new AssetPermission { AssetId = refused.Id, UserId = 1, CanDelete = false });
            // This row names user 2, not the caller, and does not stop done from being deleted.
            AssetPermissionDAO.Instance().Persist(_session, new AssetPermission { AssetId = done.Id, UserId = 2, CanDelete = false });
            SoftwareTitle title = new SoftwareTitle { FileIds = { 7 } };
            SoftwareTitleDAO.Instance().Persist(_session, title);
            // File 7 belongs to the title, which ties titled to it.
            _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = titled.Id, FileId = 7 });
            _session.SaveChanges();
            // Locking the title in another session after the commit is what makes titled fail.
            SoftwareTitleDAO.Instance().Lock(DBSession.OpenNew(_credentials).Connect(), title);

            // Expected outcome: done is deleted, titled fails on the title lock, refused lacks
            // permission, and done's two items are the affected ones.
            DeleteAssetsResult deleted = _inventory.DeleteAssetsAndHandleAllTrackedItemsInBatch(_session, Ids(done, refused, titled), true);
            Assert.Equal(Ids(done), deleted.DeletedAssetIds);
            Assert.Equal(Ids(titled), deleted.FailedToLockSoftwareTitleAssetIds);
            Assert.Equal(Ids(refused), deleted.InsufficientPermissionAssetIds);
            Assert.Equal(2, deleted.EffectedItemsCount);
            Assert.Equal(new[] { true, false, false }, new[] { done.IsDeleted, refused.IsDeleted, titled.IsDeleted });
            // The item loses its asset link but is not marked deleted.
            Assert.Equal(0, item.AssetId);
            Assert.False(item.IsDeleted);

            int version;
            // From version 0 the earlier deletes count as news, and the call returns the current
            // version.
            Assert.True(_inventory.CheckIfAssetsDeleted(_session, 0, out version));
            // Asking again with that version reports no deletes since.
            Assert.False(_inventory.CheckIfAssetsDeleted(_session, version, out version));

            DateTime date = new DateTime(2024, 5, 1);
            // Refused is refused again; retired's single item is affected.
            RetireAssetsResult result = _inventory.RetireAssetsAndHandleAllTrackedItemsInBatch(_session, Ids(retired, refused), date, false);
            Assert.Equal(Ids(retired), result.RetiredAssetIds);
            Assert.Equal(Ids(refused), result.InsufficientPermissionAssetIds);
            Assert.Equal(1, result.EffectedItemsCount);
            Assert.Equal(date, retired.RetiredDate);
            // Unlike the delete above, retiring here marks the item deleted.
            Assert.True(retired.IsRetired && retiredItem.IsDeleted && !refused.IsRetired);
        }

        [Fact]
        public void BatchWithAWrongRowCountChangesNothing()
        {
            Asset a = NewAsset(_laptop), b = NewAsset(_laptop);
            IdCollection failedToLockIds, failedToLockSoftwareTitleAssetIds;

            // Id 99 names no asset, so the batch touches fewer rows than ids given and throws with
            // the row-count code.
            AssetDeleteException deleteError = Assert.Throws<AssetDeleteException>(() => _inventory.DeleteAssetsInBatch(_session, new IdCollection { a.Id, 99 }, false, out failedToLockIds, out failedToLockSoftwareTitleAssetIds));
            Assert.Same(InventoryErrorCode.UnexpectedBatchAssetDeleteRowCount, deleteError.ErrorCode);
            // Two real ids and one unknown one give the same failure for retiring.
            AssetRetireException retireError = Assert.Throws<AssetRetireException>(() => _inventory.RetireAssetsInBatch(_session, new IdCollection { a.Id, b.Id, 99 }, DateTime.Today, true, out failedToLockIds, out failedToLockSoftwareTitleAssetIds));
            Assert.Same(InventoryErrorCode.UnexpectedBatchAssetRetireRowCount, retireError.ErrorCode);
            // Neither failed batch left a or b deleted or retired.
            Assert.False(a.IsDeleted || b.IsDeleted || a.IsRetired || b.IsRetired);
        }

        [Fact]
        public void CleanUpRemovesDeletedAssetsAndTheirAuditsInBatches()
        {
            Asset kept = NewAsset(_laptop), x = NewAsset(_laptop), y = NewAsset(_laptop), z = NewAsset(_laptop);
            // y gets two audits, kept and x one each, and z none.
            foreach (Asset asset in new[] { kept, x, y, y })
            {
                AuditDAO.Instance().Persist(_session, new Audit { AssetId = asset.Id });
            }
            IdCollection failedToLockIds, failedToLockSoftwareTitleAssetIds;
            _inventory.DeleteAssetsInBatch(_session, Ids(x, y, z), false, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);

            // Expected to remove x, y and z with their three audits, leaving only kept and its
            // audit.
            _inventory.CleanUpDeletedAssets(_session, 2, 1);

            DBSession other = DBSession.OpenNew(_credentials);
            Assert.Equal(kept.Id, Assert.Single(_inventory.GetAllAssetInfos(other)).Id);
            Assert.Equal(kept.Id, Assert.Single(AuditDAO.Instance().FindAll(other)).AssetId);
        }

        [Fact]
        public void DeletedVersionDoesNotGoBackAfterACleanUp()
        {
            IdCollection failedToLockIds, failedToLockSoftwareTitleAssetIds;
            _inventory.DeleteAssetsInBatch(_session, Ids(NewAsset(_laptop), NewAsset(_laptop)), false, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);
            int seen, current;
            // Takes the version after the first deletes as seen.
            _inventory.CheckIfAssetsDeleted(_session, 0, out seen);
            // Removes the deleted rows that produced seen.
            _inventory.CleanUpDeletedAssets(_session, 10, 10);
            _inventory.DeleteAssetsInBatch(_session, Ids(NewAsset(_laptop)), false, out failedToLockIds, out failedToLockSoftwareTitleAssetIds);

            // A later delete must still report a version above seen, even after those rows are
            // gone.
            Assert.True(_inventory.CheckIfAssetsDeleted(_session, seen, out current));
            Assert.True(current > seen);
        }

        [Fact]
        public void AssetTypesFormAHierarchy()
        {
            AssetType ultrabook = new AssetType { Name = "Ultrabook", Parent = _laptop };
            _inventory.PersistAssetType(_session, ultrabook);
            Asset printer = NewAsset(_printer);
            _session.SaveChanges();

            // The name joins the types from the root down with backslashes.
            Assert.Equal(@"Computer\Laptop\Ultrabook", _inventory.BuildAssetTypeName(ultrabook.Id));
            // Each parent comes before its children, and Printer follows the whole Computer
            // branch.
            Assert.Equal(new[] { "Computer", "Laptop", "Ultrabook", "Printer" }, _inventory.GetAllHierarchicalAssetTypeInfos(_session).Select(t => t.Name));
            Assert.Equal(new[] { "Computer", "Laptop", "Ultrabook" }, _inventory.GetComputerHierarchicalAssetTypeInfos(_session).Select(t => t.Name));
            Assert.Equal("Printer", Assert.Single(_inventory.GetHierarchicalAssetTypeInfos(_session, printer)).Name);

            // Laptop has a child and Printer has an asset, and each is expected to block deletion
            // with the same code.
            foreach (AssetType used in new[] { _laptop, _printer })
            {
                InventoryException error = Assert.Throws<InventoryException>(() => _inventory.DeleteAssetType(_session, used));
                Assert.Same(InventoryErrorCode.DeleteAssetType, error.ErrorCode);
            }
            // Ultrabook has neither children nor assets, so it can be deleted.
            _inventory.DeleteAssetType(_session, ultrabook);
            Assert.DoesNotContain(ultrabook, _inventory.GetAllAssetTypes(_session));
        }

        /// <summary>
        /// Builds without default property values and persists without committing; the persisted
        /// asset carries the id that Ids reads.
        /// </summary>
        private Asset NewAsset(AssetType type)
        {
            Asset asset = _inventory.BuildAsset(_session, _inventory.GetAssetTypeInfo(_session, type.Id));
            _inventory.PersistAsset(_session, asset);
            return asset;
        }

        private static IdCollection Ids(params Asset[] assets)
        {
            IdCollection ids = new IdCollection();
            ids.AddRange(assets.Select(a => a.Id));
            return ids;
        }
    }
}
