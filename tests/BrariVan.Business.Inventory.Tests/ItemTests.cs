/*
 * Tests Inventory item operations against a reset store through one shared session. The tests
 * cover property and component definitions, audit snapshots, soft deletion and transfer of items,
 * moving grouped hardware values to items or new assets, products and their cascade to items, and
 * free-text search. Helpers at the end build and persist assets, items and products and read
 * result columns from DataSets. Several assertions read the in-memory objects passed to Inventory,
 * so they expect changes to land on those same instances. Error cases check the exception type,
 * its error code and that nothing changed.
 */
using System.Data;
using System.Linq;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using Xunit;

namespace BrariVan.Business.Inventory.Tests
{
    /// <summary>Property and component definitions, items, hardware, products and search.</summary>
    [Collection("Store")]
    public class ItemTests
    {
        /// <summary>
        /// The Inventory instance and the session both use these credentials, so they act as the
        /// same user.
        /// </summary>
        private readonly SecurityCredentials _credentials = new SecurityCredentials(1, "administrator");
        private readonly Inventory _inventory;
        private readonly DBSession _session;
        /// <summary>
        /// The monitor definition is a category key, which hardware transfers need; the serial
        /// definition is not, so serial values only travel with their group.
        /// </summary>
        private readonly AssetPropertyDefinition _monitor = new AssetPropertyDefinition { Id = 1, Description = "Monitor", IsPropertyCategoryKey = true };
        private readonly AssetPropertyDefinition _serial = new AssetPropertyDefinition { Id = 2, Description = "Serial" };

        public ItemTests()
        {
            // Reset runs before the inventory and session are created, so both start from an empty
            // store.
            StoreCollection.Reset();
            _inventory = InventoryFactory.GetInstance(_credentials);
            _session = DBSession.OpenNew(_credentials).Connect();
        }

        [Fact]
        public void DefinitionsAndCachedComponents()
        {
            AssetPropertyDefinitionDAO.Instance().Persist(_session, new AssetPropertyDefinition { Description = "Memory" });
            AssetComponentDefinition disk = new AssetComponentDefinition { SystemAssetTypeId = 1 };
            AssetComponentDefinition cpu = new AssetComponentDefinition { SystemAssetTypeId = 1 };
            AssetComponentDefinitionDAO.Instance().Persist(_session, disk);
            AssetComponentDefinitionDAO.Instance().Persist(_session, cpu);
            AssetComponentDefinitionDAO.Instance().Persist(_session, new AssetComponentDefinition { SystemAssetTypeId = 2 });
            // Components are loaded into the cache here, so the component persisted after this
            // call must not appear in the lookup below.
            _inventory.LoadAllAssetComponents(_session);
            AssetComponentDefinitionDAO.Instance().Persist(_session, new AssetComponentDefinition { SystemAssetTypeId = 1 });

            Assert.Equal("Memory", _inventory.GetPropertyDefinition(_session, 1, "Memory").Description);
            // Only the two type-1 components cached before the extra persist come back, in the
            // order they were stored; the type-2 component is filtered out.
            Assert.Equal(new[] { disk, cpu }, _inventory.GetComponentsBySystemAssetTypeId(_session, 1));
        }

        [Fact]
        public void AuditSnapShotAndValueForEdit()
        {
            Audit audit = new Audit();
            audit.PropertyValues.Add(new PropertyValue { Id = 5, Definition = _monitor, Value = "Dell" });
            audit.PropertyValues.Add(new PropertyValue { Id = 6, Definition = _serial, Value = "S1" });
            AuditDAO.Instance().Persist(_session, audit);

            // The snapshot returns the audit's values in the order they were added.
            Assert.Equal(new[] { "Dell", "S1" }, _inventory.GetPropertySnapShot(_session, audit).PropertyValues.Select(pv => pv.Value));
            Assert.Equal("S1", _inventory.GetPropertyValueForEdit(_session, audit, 6).Value);
            // Asking for an ID the audit does not hold throws. Assert.Same compares references, so
            // the error code must be the very instance exposed by InventoryErrorCode.
            PropertyValueNotFoundException error = Assert.Throws<PropertyValueNotFoundException>(() => _inventory.GetPropertyValueForEdit(_session, audit, 7));
            Assert.Same(InventoryErrorCode.PropertyValueNotFound, error.ErrorCode);
        }

        [Fact]
        public void ItemsAreSoftDeletedRestoredAndTransferred()
        {
            Asset asset = NewAsset("PC");
            Item first = NewItem(asset.Id);
            Item second = NewItem(asset.Id);

            // Both items are flagged deleted and then only the second is restored, which the flags
            // on the same objects show.
            _inventory.SoftDeleteItems(new ItemCollection { first, second });
            _inventory.RestoreDeletedItem(second);
            Assert.True(first.IsDeleted && !second.IsDeleted);

            // Moving an item to unassigned sets its AssetId to 0. The item is then moved back so
            // that the ID-based call below has something to change.
            _inventory.TransferItemToUnassigned(_session, first);
            Assert.Equal(0, first.AssetId);
            _inventory.TransferItemToAsset(_session, first, asset);
            // The ID-based transfer is expected to update the item objects as well.
            _inventory.TransferItemsToUnassigned(_session, new ItemIdCollection { first.Id, second.Id });
            Assert.True(first.AssetId == 0 && second.AssetId == 0);
        }

        [Fact]
        public void BatchTransferRefusesAnUnexpectedRowCountBeforeChanging()
        {
            // Both items start on asset ID 3, so a change to 0 is easy to see.
            Item first = NewItem(3);
            Item second = NewItem(3);

            // ID 99 matches no item, so the affected row count differs from the two IDs requested
            // and the call throws.
            TransferItemsException error = Assert.Throws<TransferItemsException>(() => _inventory.TransferItemsToUnassignedInBatch(_session, new ItemIdCollection { first.Id, 99 }));
            Assert.Same(InventoryErrorCode.UnexpectedBatchTransferItemsRowCount, error.ErrorCode);
            // The first item still holds 3, so the batch was refused before any row changed.
            Assert.Equal(3, first.AssetId);

            // With only existing IDs, both items move.
            _inventory.TransferItemsToUnassignedInBatch(_session, new ItemIdCollection { first.Id, second.Id });
            Assert.True(first.AssetId == 0 && second.AssetId == 0);
        }

        [Fact]
        public void HardwareMovesWithItsGroupToAnItemOrANewAsset()
        {
            // This builds three hardware groups. Group 1 holds the Dell monitor and its serial,
            // group 2 the HP monitor and its serial, and group 3 only the Acer monitor.
            Asset pc = NewAsset("PC", Hardware(_monitor, "Dell", 1), Hardware(_serial, "S1", 1), Hardware(_monitor, "HP", 2), Hardware(_serial, "S2", 2), Hardware(_monitor, "Acer", 3));
            // Index 4 is the Acer value. Giving it a product name lets the test show that an
            // item's description prefers the product name over the value.
            pc.PropertyValues[4].ProductName = "Acer X";
            Asset desk = NewAsset("Desk");
            AssetType monitors = new AssetType { Name = "Monitor" };

            Assert.True(_inventory.CanHardwareBeTransferedToItem(pc, _monitor, "Dell"));
            // Transferring to another asset creates an item on that asset. The item is described
            // by the value, since the Dell value has no product name.
            Item item = _inventory.TransferHardwareToItem(_session, pc, desk, _monitor, "Dell");
            Assert.Equal("Dell", item.Description);
            Assert.Equal(desk.Id, item.AssetId);
            // The overload without a target asset leaves the item unassigned, with AssetId 0.
            Item unassigned = _inventory.TransferHardwareToItem(_session, pc, _monitor, "Acer");
            Assert.Equal(new object[] { 0, "Acer X" }, new object[] { unassigned.AssetId, unassigned.Description });

            // Promoting takes the whole HP group, monitor and serial, into a new asset of the
            // given type.
            Asset promoted = _inventory.PromoteHardwareToAsset(_session, pc, _monitor, "HP", monitors);
            Assert.Equal(new[] { "HP", "S2" }, promoted.PropertyValues.Select(pv => pv.Value));
            Assert.Same(monitors, promoted.AssetType);
            // Once all three groups have left, the source asset has no property values.
            Assert.Empty(pc.PropertyValues);

            // The new asset is named after the item's description, and the item itself is removed.
            Asset fromItem = _inventory.PromoteItemToAsset(_session, item, monitors);
            Assert.Equal("Dell", fromItem.Name);
            Assert.Null(_inventory.GetItem(_session, item.Id));
            // Four assets now exist: the PC, the desk and the two created by promotion.
            Assert.Equal(4, _inventory.GetAllAssetInfos(_session).Count);
        }

        [Fact]
        public void HardwareRulesThrowTheirErrorsAndChangeNothing()
        {
            // One complete group plus a monitor value with no group gives the three values that
            // each refusal must leave in place.
            Asset pc = NewAsset("PC", Hardware(_monitor, "Dell", 1), Hardware(_serial, "S1", 1), Hardware(_monitor, "Loose", null));

            // Each call is refused for its own reason: the serial definition is not a category
            // key, HP is not on the asset, and the loose value has no group ID.
            AssertHardwareRefused<InvalidAssetPropertyDefinitionException>(pc, _serial, "S1", InventoryErrorCode.AssetPropertyDefinitionIsNotPropertyCategoryKey);
            AssertHardwareRefused<PropertyValueNotFoundException>(pc, _monitor, "HP", InventoryErrorCode.PropertyValueNotFound);
            AssertHardwareRefused<InvalidPropertyValueException>(pc, _monitor, "Loose", InventoryErrorCode.GroupIdIsNull);

            // A second session takes the lock, so the transfer on the test session is refused with
            // the locking code and the values stay as they were.
            DBSession other = DBSession.OpenNew(_credentials).Connect();
            AssetDAO.Instance().Lock(other, pc);
            InventoryException locked = Assert.Throws<InventoryException>(() => _inventory.TransferHardwareToItem(_session, pc, _monitor, "Dell"));
            Assert.Same(InventoryErrorCode.LockingAssets, locked.ErrorCode);
            Assert.Equal(3, pc.PropertyValues.Count);
            other.Close();
        }

        [Fact]
        public void ProductsAreUniqueAndCascadeToTheirItemsOnly()
        {
            Product panel = NewProduct("Panel", "Monitor");
            Product laser = NewProduct("Laser", "Printer");
            Asset pc = NewAsset("PC");
            // Each item copies the description and product type name from its product and joins
            // the given asset.
            Item first = _inventory.CreateItemFromProduct(_session, pc, panel);
            Item second = _inventory.CreateItemFromProduct(_session, pc, panel);
            Item printer = _inventory.CreateItemFromProduct(_session, pc, laser);
            Assert.Equal(new object[] { "Panel", "Monitor", pc.Id }, new object[] { first.Description, first.ProductTypeName, first.AssetId });

            // A product with the same description and type as a stored product is a duplicate.
            InventoryException duplicate = Assert.Throws<InventoryException>(() => _inventory.CreateProduct(_session, new Product { Description = "Panel", ProductType = panel.ProductType }));
            Assert.Same(InventoryErrorCode.ProductAlreadyExists, duplicate.ErrorCode);

            panel.Model = "P2";
            // Persisting with false updates only the product, so the item keeps a null model.
            _inventory.PersistProduct(_session, panel, false);
            Assert.Null(first.Model);
            // The laser change is never persisted, so the cascade below reaches only the panel's
            // two items and the printer item stays null.
            laser.Model = "L9";
            _inventory.PersistProduct(_session, panel, true);
            Assert.True(first.Model == "P2" && second.Model == "P2" && printer.Model == null);
            // Copying reads from the product object it is given, so the unsaved model reaches the
            // printer item.
            _inventory.CopyProductInformation(_session, laser, printer);
            Assert.Equal("L9", printer.Model);

            Product missing = new Product { Description = "Ghost", ProductType = panel.ProductType };
            // This product has no stored counterpart, so persisting it with cascade fails with the
            // not-found code.
            Assert.Same(InventoryErrorCode.ProductNotFound, Assert.Throws<ProductNotFoundException>(() => _inventory.PersistProduct(_session, missing, true)).ErrorCode);
            // The refused product was not added, which leaves the two created products.
            Assert.Equal(2, _inventory.GetAllProducts(_session).Count);
        }

        [Fact]
        public void ACopyOfAStoredProductTakesItsPlace()
        {
            Product panel = NewProduct("Panel", "Monitor");
            // Changes are saved on the session before a separate object with the same ID is
            // persisted over the product.
            _session.SaveChanges();

            // An object carrying the stored ID replaces the stored product instead of adding a
            // second one.
            _inventory.PersistProduct(_session, new Product { Id = panel.Id, Description = "Panel", Model = "P2", ProductType = panel.ProductType }, false);

            // The search finds one row, and the product list holds one entry with the new model.
            Assert.Equal(new[] { "Panel" }, Rows(_inventory.GetMasterItemSearchResults(_session, _inventory.SearchMasterItems(_session, "Panel")), "Description"));
            Assert.Equal("P2", Assert.Single(_inventory.GetAllProducts(_session)).Model);
        }

        [Fact]
        public void SearchesFindEveryMatchAndNothingElseOneRowEach()
        {
            NewAsset("Dell laptop");
            NewAsset("HP laptop");
            NewAsset("Dell desktop");
            // The deletion flag is set after persisting, on the stored object, and that asset must
            // be left out of the results.
            NewAsset("Dell old laptop").IsDeleted = true;
            NewProduct("Dell panel", "Monitor");
            // This product matches only through its manufacturer.
            NewProduct("Ink", "Printer").Manufacturer = "Dell";
            NewProduct("Toner", "Printer");

            // The query is matched without regard to case, and every word must match. Only one
            // asset qualifies: the HP laptop lacks Dell, the Dell desktop lacks laptop, and the
            // old laptop is deleted.
            SearchHandler assets = _inventory.SearchInventory(_session, "dell LAPTOP");
            Assert.Equal(new[] { "Dell laptop" }, Rows(_inventory.GetInventorySearchResults(_session, assets), "Name"));

            SearchHandler products = _inventory.SearchMasterItems(_session, "Dell");
            // Master item search matches on description or manufacturer and returns one row per
            // product in creation order; Toner matches neither.
            Assert.Equal(new[] { "Dell panel", "Ink" }, Rows(_inventory.GetMasterItemSearchResults(_session, products), "Description"));
        }

        /// <summary>
        /// Shared check for a refused hardware move. The predicate must say no, the transfer must
        /// throw the expected type with the expected code, and the asset must still have the three
        /// values it was built with.
        /// </summary>
        private void AssertHardwareRefused<TException>(Asset asset, AssetPropertyDefinition definition, string value, InventoryErrorCode code) where TException : InventoryException
        {
            Assert.False(_inventory.CanHardwareBeTransferedToItem(asset, definition, value));
            Assert.Same(code, Assert.Throws<TException>(() => _inventory.TransferHardwareToItem(_session, asset, definition, value)).ErrorCode);
            Assert.Equal(3, asset.PropertyValues.Count);
        }

        /// <summary>
        /// Builds an unsaved hardware value; a null group ID marks a value that belongs to no
        /// group.
        /// </summary>
        private static PropertyValue Hardware(AssetPropertyDefinition definition, string value, int? groupId)
        {
            return new PropertyValue { Definition = definition, Value = value, GroupId = groupId };
        }

        /// <summary>
        /// Persists the asset with the given values so that it receives its ID.
        /// </summary>
        private Asset NewAsset(string name, params PropertyValue[] propertyValues)
        {
            Asset asset = new Asset { Name = name };
            asset.PropertyValues.AddRange(propertyValues);
            AssetDAO.Instance().Persist(_session, asset);
            return asset;
        }

        /// <summary>
        /// Stores an item on the given asset ID through Inventory so that it gets an ID.
        /// </summary>
        private Item NewItem(int assetId)
        {
            Item item = new Item { AssetId = assetId };
            _inventory.PersistItem(_session, item);
            return item;
        }

        private Product NewProduct(string description, string type)
        {
            // Reuses the product type already stored under that name or builds a new one. The type
            // is persisted before the product that refers to it.
            Product product = new Product { Description = description, ProductType = _inventory.GetProductType(_session, type) ?? new ProductType { Name = type } };
            _inventory.PersistProductType(_session, product.ProductType);
            _inventory.CreateProduct(_session, product);
            return product;
        }

        private static string[] Rows(DataSet results, string column)
        {
            // Reads one column of the first table as strings, in row order; a cell that is not a
            // string would fail the cast.
            return results.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[column]).ToArray();
        }
    }
}
