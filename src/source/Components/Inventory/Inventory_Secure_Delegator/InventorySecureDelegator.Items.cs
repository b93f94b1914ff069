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
        #region Items, Products and Search (J10-J12)

        private AssetComponentDefinitionCollection _assetComponents;

        public void SoftDeleteItem(SecurityCredentials credentials, Item item)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: SoftDeleteItem");
        }

        public void SoftDeleteItems(SecurityCredentials credentials, ItemCollection items)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: SoftDeleteItems");
        }

        public void RestoreDeletedItem(SecurityCredentials credentials, Item item)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: RestoreDeletedItem");
        }

        public string GetProductNameForComponent(SecurityCredentials credentials, PropertyValue pv)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: GetProductNameForComponent");
        }

        public bool CanHardwareBeTransferedToItem(SecurityCredentials credentials, Asset asset, AssetPropertyDefinition propertyDefinition, string value)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: CanHardwareBeTransferedToItem");
        }

        public Item TransferHardwareToItem(SecurityCredentials credentials, DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: TransferHardwareToItem");
        }

        public Item TransferHardwareToItem(SecurityCredentials credentials, DBSession session, Asset lockedAsset, Asset lockedDestinationAsset, AssetPropertyDefinition propertyDefinition, string value)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: TransferHardwareToItem");
        }

        public Asset PromoteHardwareToAsset(SecurityCredentials credentials, DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value, AssetType assetTypeOfNewAsset)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: PromoteHardwareToAsset");
        }

        public Asset PromoteItemToAsset(SecurityCredentials credentials, DBSession session, Item item, AssetType assetTypeOfNewAsset)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: PromoteItemToAsset");
        }

        public void TransferItemToAsset(SecurityCredentials credentials, DBSession session, Item item, Asset lockedAsset)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: TransferItemToAsset");
        }

        public void TransferItemToUnassigned(SecurityCredentials credentials, DBSession session, Item item)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: TransferItemToUnassigned");
        }

        public void TransferItemsToUnassigned(SecurityCredentials credentials, DBSession dbSession, ItemIdCollection itemIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: TransferItemsToUnassigned");
        }

        public void TransferItemsToUnassignedInBatch(SecurityCredentials credentials, DBSession session, ItemIdCollection itemIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: TransferItemsToUnassignedInBatch");
        }

        public Item CreateItemFromProduct(SecurityCredentials credentials, DBSession session, Asset lockedAsset, Product product)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: CreateItemFromProduct");
        }

        public SearchHandler SearchInventory(SecurityCredentials credentials, DBSession session, String searchTerms)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: SearchInventory");
        }

        public DataSet GetInventorySearchResults(SecurityCredentials credentials, DBSession session, SearchHandler searchHandler)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: GetInventorySearchResults");
        }

        public void CreateProduct(SecurityCredentials credentials, DBSession session, Product product)
        {
            InventorySecurableOperations.AddOnTheFlyMasterItem.Demand(credentials);

            throw new NotImplementedException("J10-J12: CreateProduct");
        }

        public void PersistProduct(SecurityCredentials credentials, DBSession session, Product product, bool cascadeToAllItems)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: PersistProduct");
        }

        public void CopyProductInformation(SecurityCredentials credentials, DBSession session, Product product, Item item)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: CopyProductInformation");
        }

        public AssetPropertyDefinition GetPropertyDefinition(SecurityCredentials credentials, DBSession dbSession, Int32 id, String description)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: GetPropertyDefinition");
        }

        public AssetComponentDefinitionCollection GetComponentsBySystemAssetTypeId(SecurityCredentials credentials, DBSession dbSession, int assetTypeId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: GetComponentsBySystemAssetTypeId");
        }

        public void LoadAllAssetComponents(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: LoadAllAssetComponents");
        }

        public SearchHandler SearchMasterItems(SecurityCredentials credentials, DBSession session, String searchTerms)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: SearchMasterItems");
        }

        public DataSet GetMasterItemSearchResults(SecurityCredentials credentials, DBSession session, SearchHandler searchHandler)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: GetMasterItemSearchResults");
        }

        public PropertySnapShot GetPropertySnapShot(SecurityCredentials credentials, DBSession dbSession, Audit audit)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: GetPropertySnapShot");
        }

        public PropertyValue GetPropertyValueForEdit(SecurityCredentials credentials, DBSession dbSession, Audit audit, int propertyValueId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J10-J12: GetPropertyValueForEdit");
        }

        #endregion
    }
}
