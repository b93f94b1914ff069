/*
 * Carries out item, product and hardware-component operations for the inventory, each public
 * method first demanding a securable operation on the credentials and then handing the work to
 * private static helpers that read and save through DAO singletons within the given DBSession. A
 * hardware component is a category-key property value on an asset plus the values sharing its
 * GroupId; RemoveHardware takes it off the asset, and the transfer and promote methods turn it
 * into an item or a new asset. Searching is two calls: a Search method builds a SearchHandler of
 * matched ids, and the matching results method turns those ids into a DataSet.
 * LoadAllAssetComponents must run before GetComponentsBySystemAssetTypeId, since both share the
 * cached component list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;

namespace BrariVan.Business.Inventory
{
    public partial class InventorySecureDelegator
    {
        #region Item and Product Operations

        /// <summary>
        /// Cache of every component definition, filled only by LoadAllAssetComponents and null
        /// until that has run at least once on this instance.
        /// </summary>
        private AssetComponentDefinitionCollection _assetComponents;

        /// <summary>
        /// Wraps the single item in a one-element collection so the batch helper serves both forms;
        /// only the IsDeleted flag of the object passed in is changed here.
        /// </summary>
        public void SoftDeleteItem(SecurityCredentials credentials, Item item)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            SetItemsDeleted(new ItemCollection { item }, true);
        }

        public void SoftDeleteItems(SecurityCredentials credentials, ItemCollection items)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            SetItemsDeleted(items, true);
        }

        /// <summary>
        /// Restoring needs the edit right rather than the delete right, and clears the same flag
        /// that soft deletion sets.
        /// </summary>
        public void RestoreDeletedItem(SecurityCredentials credentials, Item item)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            SetItemsDeleted(new ItemCollection { item }, false);
        }

        public string GetProductNameForComponent(SecurityCredentials credentials, PropertyValue pv)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return GetComponentProductName(pv);
        }

        /// <summary>
        /// True only when the definition is a category key and the asset holds a value of that
        /// definition with exactly this text in some group; these are the checks RemoveHardware
        /// makes, except the lock check, so a true result does not rule out a later locking error.
        /// </summary>
        public bool CanHardwareBeTransferedToItem(SecurityCredentials credentials, Asset asset, AssetPropertyDefinition propertyDefinition, string value)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            PropertyValue hardware = FindPropertyValue(asset, propertyDefinition, value);
            return propertyDefinition.IsPropertyCategoryKey && hardware != null && hardware.GroupId != null;
        }

        /// <summary>
        /// A destination id of 0 leaves the new item unassigned, the same value
        /// TransferItemToUnassigned uses.
        /// </summary>
        public Item TransferHardwareToItem(SecurityCredentials credentials, DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            return CreateItemFromHardware(session, lockedAsset, 0, propertyDefinition, value);
        }

        public Item TransferHardwareToItem(SecurityCredentials credentials, DBSession session, Asset lockedAsset, Asset lockedDestinationAsset, AssetPropertyDefinition propertyDefinition, string value)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            return CreateItemFromHardware(session, lockedAsset, lockedDestinationAsset.Id, propertyDefinition, value);
        }

        /// <summary>
        /// RemoveHardware puts the category-key value first, so component[0] names the new asset,
        /// and all the removed values become the new asset's property values.
        /// </summary>
        public Asset PromoteHardwareToAsset(SecurityCredentials credentials, DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value, AssetType assetTypeOfNewAsset)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            PropertyValueCollection component = RemoveHardware(session, lockedAsset, propertyDefinition, value);
            return CreateAsset(session, assetTypeOfNewAsset, GetComponentProductName(component[0]), component);
        }

        public Asset PromoteItemToAsset(SecurityCredentials credentials, DBSession session, Item item, AssetType assetTypeOfNewAsset)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            // The asset is created before the item is deleted, both in the same session; the new
            // asset has no property values, only the item's description as its name.
            Asset asset = CreateAsset(session, assetTypeOfNewAsset, item.Description, new PropertyValueCollection());
            ItemDAO.Instance().Delete(session, item);
            return asset;
        }

        public void TransferItemToAsset(SecurityCredentials credentials, DBSession session, Item item, Asset lockedAsset)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            AssignItem(session, item, lockedAsset.Id);
        }

        public void TransferItemToUnassigned(SecurityCredentials credentials, DBSession session, Item item)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            AssignItem(session, item, 0);
        }

        public void TransferItemsToUnassigned(SecurityCredentials credentials, DBSession dbSession, ItemIdCollection itemIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            // Ids with no stored item are skipped without error; the batch variant below checks
            // for that instead.
            foreach (Item item in GetItems(dbSession, itemIds))
            {
                AssignItem(dbSession, item, 0);
            }
        }

        public void TransferItemsToUnassignedInBatch(SecurityCredentials credentials, DBSession session, ItemIdCollection itemIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            ItemCollection items = GetItems(session, itemIds);
            // With 3 ids where only 2 items are found, this throws with 3 and 2 before any item is
            // reassigned.
            if (items.Count != itemIds.Count)
            {
                throw new TransferItemsException(InventoryErrorCode.UnexpectedBatchTransferItemsRowCount, itemIds.Count, items.Count);
            }
            foreach (Item item in items)
            {
                AssignItem(session, item, 0);
            }
        }

        public Item CreateItemFromProduct(SecurityCredentials credentials, DBSession session, Asset lockedAsset, Product product)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            // The item gets the stored copy of the product, not the object passed in;
            // RetrieveProduct throws if the product id is not stored.
            Item item = new Item { AssetId = lockedAsset.Id, Product = RetrieveProduct(session, product) };
            // The copy helper also persists the item, so the returned item is already saved and
            // linked to the locked asset.
            CopyProductInformationToItem(session, item.Product, item);
            return item;
        }

        public SearchHandler SearchInventory(SecurityCredentials credentials, DBSession session, String searchTerms)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Deleted assets never match; each asset is searched in its name, its type's name and
            // every property value's text.
            return Search(searchTerms, AssetDAO.Instance().FindAll(session).Where(a => !a.IsDeleted),
                a => new[] { a.Name, a.AssetType == null ? null : a.AssetType.Name }.Concat(a.PropertyValues.Select(pv => pv.Value)));
        }

        public DataSet GetInventorySearchResults(SecurityCredentials credentials, DBSession session, SearchHandler searchHandler)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // All assets are listed here, but only those whose ids the handler matched become
            // rows, so the handler decides what is shown.
            return SearchResults(searchHandler, AssetDAO.Instance().FindAll(session), "Assets", new[] { "Name", "AssetType" },
                a => new object[] { a.Name, a.AssetType == null ? null : a.AssetType.Name });
        }

        public void CreateProduct(SecurityCredentials credentials, DBSession session, Product product)
        {
            InventorySecurableOperations.AddOnTheFlyMasterItem.Demand(credentials);

            // Uniqueness is by description together with product type name, so ProductType must be
            // set on the product passed in.
            if (ProductDAO.Instance().Get(session, product.Description, product.ProductType.Name) != null)
            {
                throw new InventoryException(InventoryErrorCode.ProductAlreadyExists, product.Description, product.ProductType.Name);
            }
            ProductDAO.Instance().Persist(session, product);
        }

        public void PersistProduct(SecurityCredentials credentials, DBSession session, Product product, bool cascadeToAllItems)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            // Called only for its check that the product id is stored; its result is not used, and
            // the object passed in is what gets updated.
            RetrieveProduct(session, product);
            ProductDAO.Instance().Update(session, product);
            if (cascadeToAllItems)
            {
                // Every item pointing at this product id gets the product's current description,
                // manufacturer, model and type name, each persisted in turn.
                foreach (Item item in ItemDAO.Instance().FindAll(session).Where(i => i.Product != null && i.Product.Id == product.Id))
                {
                    CopyProductInformationToItem(session, product, item);
                }
            }
        }

        public void CopyProductInformation(SecurityCredentials credentials, DBSession session, Product product, Item item)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            CopyProductInformationToItem(session, product, item);
        }

        public AssetPropertyDefinition GetPropertyDefinition(SecurityCredentials credentials, DBSession dbSession, Int32 id, String description)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Gives the first matching definition, or null when none matches.
            return AssetPropertyDefinitionDAO.Instance().FindPropertyDefinitions(dbSession, id, description).FirstOrDefault();
        }

        public AssetComponentDefinitionCollection GetComponentsBySystemAssetTypeId(SecurityCredentials credentials, DBSession dbSession, int assetTypeId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // A new collection is returned, so a caller changing it leaves the cache as it was.
            AssetComponentDefinitionCollection components = new AssetComponentDefinitionCollection();
            components.AddRange(_assetComponents.Where(c => c.SystemAssetTypeId == assetTypeId));
            return components;
        }

        public void LoadAllAssetComponents(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Replaces the whole cache on each call rather than adding to it.
            _assetComponents = new AssetComponentDefinitionCollection();
            _assetComponents.AddRange(AssetComponentDefinitionDAO.Instance().FindAll(dbSession));
        }

        public SearchHandler SearchMasterItems(SecurityCredentials credentials, DBSession session, String searchTerms)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return Search(searchTerms, ProductDAO.Instance().FindAll(session),
                p => new[] { p.Description, p.Manufacturer, p.Model, p.ProductType == null ? null : p.ProductType.Name });
        }

        public DataSet GetMasterItemSearchResults(SecurityCredentials credentials, DBSession session, SearchHandler searchHandler)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return SearchResults(searchHandler, ProductDAO.Instance().FindAll(session), "Products", new[] { "Description", "ProductType", "Manufacturer", "Model" },
                p => new object[] { p.Description, p.ProductType == null ? null : p.ProductType.Name, p.Manufacturer, p.Model });
        }

        public PropertySnapShot GetPropertySnapShot(SecurityCredentials credentials, DBSession dbSession, Audit audit)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // The values come from the audit reloaded by id, not from the Audit object passed in.
            PropertySnapShot snapShot = new PropertySnapShot();
            snapShot.PropertyValues.AddRange(GetAuditPropertyValues(dbSession, audit));
            return snapShot;
        }

        public PropertyValue GetPropertyValueForEdit(SecurityCredentials credentials, DBSession dbSession, Audit audit, int propertyValueId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Looks only among the values stored on that audit; an id from another audit is
            // treated as not found.
            PropertyValue propertyValue = GetAuditPropertyValues(dbSession, audit).FirstOrDefault(pv => pv.Id == propertyValueId);
            if (propertyValue == null)
            {
                throw new PropertyValueNotFoundException(InventoryErrorCode.PropertyValueNotFound, propertyValueId);
            }
            return propertyValue;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The private helpers make no security demands; every public caller demands before using
        /// them.
        /// </summary>
        private static void SetItemsDeleted(ItemCollection items, bool isDeleted)
        {
            foreach (Item item in items)
            {
                item.IsDeleted = isDeleted;
            }
        }

        /// <summary>
        /// An asset id of 0 marks the item unassigned; the item is persisted right after the id is
        /// set.
        /// </summary>
        private static void AssignItem(DBSession session, Item item, int assetId)
        {
            item.AssetId = assetId;
            ItemDAO.Instance().Persist(session, item);
        }

        /// <summary>The stored items of those ids (an id without an item is left out).</summary>
        private static ItemCollection GetItems(DBSession session, ItemIdCollection itemIds)
        {
            // Loads every item and filters in memory, keeping each stored item at most once
            // whatever the ids list holds.
            ItemCollection items = new ItemCollection();
            items.AddRange(ItemDAO.Instance().FindAll(session).Where(i => itemIds.Contains(i.Id)));
            return items;
        }

        /// <summary>
        /// Returns the stored copy found by id and throws when the id has no stored product.
        /// </summary>
        private static Product RetrieveProduct(DBSession session, Product product)
        {
            Product stored = ProductDAO.Instance().Retrieve(session, product.Id);
            if (stored == null)
            {
                throw new ProductNotFoundException(InventoryErrorCode.ProductNotFound);
            }
            return stored;
        }

        private static void CopyProductInformationToItem(DBSession session, Product product, Item item)
        {
            item.Description = product.Description;
            item.Manufacturer = product.Manufacturer;
            item.Model = product.Model;
            // A product without a type gives the item a null type name instead of failing.
            item.ProductTypeName = product.ProductType == null ? null : product.ProductType.Name;
            ItemDAO.Instance().Persist(session, item);
        }

        /// <summary>The name of the product a hardware component is: the product its audit recorded, else its value.</summary>
        private static string GetComponentProductName(PropertyValue pv)
        {
            return String.IsNullOrEmpty(pv.ProductName) ? pv.Value : pv.ProductName;
        }

        private static PropertyValue FindPropertyValue(Asset asset, AssetPropertyDefinition propertyDefinition, string value)
        {
            // Matches on definition id and exact, case-sensitive value text; values without a
            // definition are skipped and only the first match is returned.
            return asset.PropertyValues.FirstOrDefault(pv => pv.Definition != null && pv.Definition.Id == propertyDefinition.Id && pv.Value == value);
        }

        /// <summary>
        /// Takes the hardware component (the property value of that category key definition and value, with the
        /// values of its group) off the asset and saves the asset.
        /// </summary>
        /// <returns>The component's property values, the category key value first.</returns>
        private static PropertyValueCollection RemoveHardware(DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value)
        {
            // All four checks come before any change, so any of these throws leaves the asset as
            // it was.
            if (!propertyDefinition.IsPropertyCategoryKey)
            {
                throw new InvalidAssetPropertyDefinitionException(InventoryErrorCode.AssetPropertyDefinitionIsNotPropertyCategoryKey);
            }
            PropertyValue hardware = FindPropertyValue(lockedAsset, propertyDefinition, value);
            if (hardware == null)
            {
                throw new PropertyValueNotFoundException(InventoryErrorCode.PropertyValueNotFound, value);
            }
            if (hardware.GroupId == null)
            {
                throw new InvalidPropertyValueException(InventoryErrorCode.GroupIdIsNull, value);
            }
            if (AssetDAO.Instance().IsLockedByOther(session, lockedAsset))
            {
                throw new InventoryException(InventoryErrorCode.LockingAssets);
            }
            // The category-key value goes first; the others follow in the asset's order. For
            // example, with values A (key, group 7), B (group 7) and C (group 9), the component is
            // A, B and the asset keeps only C.
            PropertyValueCollection component = new PropertyValueCollection { hardware };
            component.AddRange(lockedAsset.PropertyValues.Where(pv => pv != hardware && pv.GroupId == hardware.GroupId));
            // Every value in the component leaves the asset, and the asset is then saved in the
            // same session.
            lockedAsset.PropertyValues.RemoveAll(component.Contains);
            AssetDAO.Instance().Persist(session, lockedAsset);
            return component;
        }

        private static Item CreateItemFromHardware(DBSession session, Asset lockedAsset, int destinationAssetId, AssetPropertyDefinition propertyDefinition, string value)
        {
            PropertyValueCollection component = RemoveHardware(session, lockedAsset, propertyDefinition, value);
            // The new item takes its description from the component's product name and is
            // persisted by AssignItem with the destination id.
            Item item = new Item { Description = GetComponentProductName(component[0]) };
            AssignItem(session, item, destinationAssetId);
            return item;
        }

        private static Asset CreateAsset(DBSession session, AssetType assetType, string name, PropertyValueCollection propertyValues)
        {
            Asset asset = new Asset { AssetType = assetType, Name = name, PropertyValues = propertyValues };
            AssetDAO.Instance().Persist(session, asset);
            return asset;
        }

        private static PropertyValueCollection GetAuditPropertyValues(DBSession dbSession, Audit audit)
        {
            // Reloads the audit by id and returns its property value collection.
            return AuditDAO.Instance().Retrieve(dbSession, audit.Id).PropertyValues;
        }

        /// <summary>A search handler for the candidates that hold every term (ignoring case) in one of their fields.</summary>
        private static SearchHandler Search<T>(string searchTerms, IEnumerable<T> candidates, Func<T, IEnumerable<string>> fields) where T : BusinessObject
        {
            // A null separator splits on whitespace and empty entries are dropped, so a blank
            // search gives no terms and every candidate matches. With "dell 15", an asset matches
            // only if some field contains "dell" and some field, perhaps another, contains "15",
            // ignoring case.
            string[] terms = searchTerms.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            return new SearchHandler(candidates
                .Where(c => terms.All(t => fields(c).Any(f => f != null && f.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0)))
                .Select(c => c.Id));
        }

        /// <summary>A data set with one table of an Id column and those columns, one row a matched id.</summary>
        private static DataSet SearchResults<T>(SearchHandler searchHandler, IEnumerable<T> candidates, string tableName, string[] columns, Func<T, object[]> values) where T : BusinessObject
        {
            DataTable table = new DataTable(tableName);
            // The other columns get the default string type, while Id is typed as int.
            table.Columns.Add("Id", typeof(int));
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            foreach (T match in candidates.Where(c => searchHandler.MatchedIds.Contains(c.Id)))
            {
                // Id comes first, then the values in the order of the column names, so the values
                // function must give one value for each name.
                table.Rows.Add(new object[] { match.Id }.Concat(values(match)).ToArray());
            }
            DataSet results = new DataSet();
            results.Tables.Add(table);
            return results;
        }

        #endregion
    }
}
