/*
 * Thin access layer over the inventory DAOs. Each public method demands one
 * InventorySecurableOperations permission and then calls a DAO singleton with the caller's
 * DBSession, returning the DAO's result directly. Reads of assets, types, products, files,
 * software and configuration data types demand ViewAsset. Reads of audits, the audit queue,
 * scanned devices and tag links demand Audit, as does saving audited files and software. Other
 * writes demand EditAsset and deletes demand DeleteAsset. For asset types, products and product
 * types, an Id of 0 marks a new record and demands the matching AddOnTheFly permission instead of
 * EditAsset. No method here saves the session or handles DAO exceptions.
 */
using System;
using System.Collections;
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

namespace BrariVan.Business.Inventory
{
    public partial class InventorySecureDelegator
    {
        #region Inventory Object Operations

        /// <summary>
        /// Lists the audited files of one asset, narrowed by the given software status
        /// categorization.
        /// </summary>
        public AuditedFileCollection GetFiles(SecurityCredentials credentials, DBSession session, int assetId, SoftwareStatusCategorization softwareStatusCategorization)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().GetFiles(session, assetId, softwareStatusCategorization);
        }

        /// <summary>
        /// Returns the assets that the DAO links to the given file id.
        /// </summary>
        public AssetCollection GetAllAssetsByFileId(SecurityCredentials credentials, DBSession session, int fileId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().GetAllByFileId(session, fileId);
        }

        /// <summary>
        /// Summary records for all assets, as returned by the asset DAO.
        /// </summary>
        public AssetInfoCollection GetAllAssetInfos(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().GetAllInfos(session);
        }

        /// <summary>
        /// Assets that the asset DAO reports as ignored.
        /// </summary>
        public AssetCollection GetIgnoredAssets(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().GetIgnored(session);
        }

        /// <summary>
        /// The id is passed untyped, so the DAO alone decides which id types it accepts.
        /// </summary>
        public AssetInfo GetAssetInfo(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().RetrieveInfo(session, id);
        }

        /// <summary>
        /// Locking counts as an edit and needs EditAsset; the DAO's boolean tells whether the lock
        /// was obtained.
        /// </summary>
        public bool LockAsset(SecurityCredentials credentials, DBSession session, Asset lockableObject)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            return AssetDAO.Instance().Lock(session, lockableObject);
        }

        /// <summary>
        /// Mirrors LockAsset: EditAsset is demanded, and the DAO's boolean result is returned as
        /// is.
        /// </summary>
        public bool UnlockAsset(SecurityCredentials credentials, DBSession session, Asset lockableObject)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            return AssetDAO.Instance().Unlock(session, lockableObject);
        }

        /// <summary>
        /// Assets the DAO associates with the given user.
        /// </summary>
        public AssetCollection GetAssociatedAssets(SecurityCredentials credentials, DBSession session, User user)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().GetAssociatedAssets(session, user);
        }

        /// <summary>
        /// Looks up summary records for a set of asset info ids in one call.
        /// </summary>
        public AssetInfoCollection GetAssetInfos(SecurityCredentials credentials, DBSession session, AssetInfoIdCollection ids)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().GetInfos(session, ids);
        }

        /// <summary>
        /// Overload that selects summary records by user rather than by ids.
        /// </summary>
        public AssetInfoCollection GetAssetInfos(SecurityCredentials credentials, DBSession session, User user)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().GetInfos(session, user);
        }

        /// <summary>
        /// Turns an asset summary into a full Asset through the DAO; ViewAsset is enough because
        /// nothing is written.
        /// </summary>
        public Asset Convert(SecurityCredentials credentials, DBSession session, AssetInfo info)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().Convert(session, info);
        }

        /// <summary>
        /// The cutoff date goes to the DAO unchanged; unlike the counts in the audit operations, no
        /// string parsing happens here.
        /// </summary>
        public AssetCollection GetMissingAssets(SecurityCredentials credentials, DBSession session, DateTime missingDate)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().GetMissing(session, missingDate);
        }

        /// <summary>
        /// Returns an untyped IList, so callers must know the element type the DAO puts in it.
        /// </summary>
        public IList GetAllComputerAssetIds(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().GetAllComputerAssetIds(session);
        }

        /// <summary>
        /// Narrows the given ids to those the DAO reports for the given system type id.
        /// </summary>
        public IdCollection FindAssetsWithSystemTypeToChangeForAssetList(SecurityCredentials credentials, DBSession session, IdCollection ids, int systemTypeId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().FindAssetsWithSystemTypeToChangeForAssetList(session, ids, systemTypeId);
        }

        /// <summary>
        /// Plain retrieve, without the lock flag.
        /// </summary>
        public Asset GetAsset(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Demands only ViewAsset, whatever the value of obtainLock; LockAsset, by contrast,
        /// demands EditAsset.
        /// </summary>
        public Asset GetAsset(SecurityCredentials credentials, DBSession session, object id, bool obtainLock)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetDAO.Instance().Retrieve(session, id, obtainLock);
        }

        /// <summary>
        /// Permissions of several assets, fetched by id collection.
        /// </summary>
        public AssetPermissionCollection GetAssetPermissions(SecurityCredentials credentials, DBSession session, IdCollection ids)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetPermissionDAO.Instance().Get(session, ids);
        }

        /// <summary>
        /// Asset types whose names the DAO matches against the given name.
        /// </summary>
        public AssetTypeCollection FindAssetTypesByName(SecurityCredentials credentials, DBSession session, string name)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetTypeDAO.Instance().FindByName(session, name);
        }

        /// <summary>
        /// Like FindAssetTypesByName, narrowed to the given parent, which is passed untyped.
        /// </summary>
        public AssetTypeCollection FindAssetTypesByNameAndParent(SecurityCredentials credentials, DBSession session, string name, object parent)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetTypeDAO.Instance().FindByNameAndParent(session, name, parent);
        }

        /// <summary>
        /// Every asset type, as the DAO returns it.
        /// </summary>
        public AssetTypeCollection GetAllAssetTypes(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetTypeDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Summary records of all asset types.
        /// </summary>
        public AssetTypeInfoCollection GetAllAssetTypeInfos(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetTypeDAO.Instance().GetAllInfos(session);
        }

        /// <summary>
        /// Single asset type by untyped id.
        /// </summary>
        public AssetType GetAssetType(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetTypeDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Summary record of a single asset type.
        /// </summary>
        public AssetTypeInfo GetAssetTypeInfo(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetTypeDAO.Instance().RetrieveInfo(session, id);
        }

        /// <summary>
        /// Overload of Convert that builds a full AssetType from its summary record.
        /// </summary>
        public AssetType Convert(SecurityCredentials credentials, DBSession session, AssetTypeInfo info)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetTypeDAO.Instance().Convert(session, info);
        }

        /// <summary>
        /// A null o fails on o.Id before any permission is checked. Id 0 demands
        /// AddOnTheFlyAssetType, and any other id demands EditAsset.
        /// </summary>
        public void PersistAssetType(SecurityCredentials credentials, DBSession session, AssetType o)
        {
            (o.Id == 0 ? InventorySecurableOperations.AddOnTheFlyAssetType : InventorySecurableOperations.EditAsset).Demand(credentials);

            AssetTypeDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Asset types the DAO reports as roots.
        /// </summary>
        public AssetTypeCollection GetRootAssetTypes(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetTypeDAO.Instance().GetRoots(session);
        }

        /// <summary>
        /// Reading a single audit needs the Audit permission, not ViewAsset.
        /// </summary>
        public Audit GetAudit(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AuditDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Audit queue entries are read under the Audit permission, like the queue operations that
        /// clear and purge entries.
        /// </summary>
        public AuditQueue GetAuditQueue(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AuditQueueDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Saving an audited file needs Audit rather than EditAsset, so audit code can save without
        /// edit rights.
        /// </summary>
        public void PersistAuditedFile(SecurityCredentials credentials, DBSession session, AuditedFile o)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            AuditedFileDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Same Audit rule as PersistAuditedFile, for audited software.
        /// </summary>
        public void PersistAuditedSoftware(SecurityCredentials credentials, DBSession session, AuditedSoftware o)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            AuditedSoftwareDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Licensed installation count for a program, read under ViewAsset.
        /// </summary>
        public int GetLicensedProgramInstallationsCount(SecurityCredentials credentials, DBSession session, int programId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AuditedSoftwareDAO.Instance().GetLicensedProgramInstallationsCount(session, programId);
        }

        /// <summary>
        /// Counterpart of GetLicensedProgramInstallationsCount for unlicensed installations.
        /// </summary>
        public int GetUnLicensedProgramInstallationsCount(SecurityCredentials credentials, DBSession session, int programId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AuditedSoftwareDAO.Instance().GetUnLicensedProgramInstallationsCount(session, programId);
        }

        /// <summary>
        /// All asset auto-log entries.
        /// </summary>
        public AssetAutoLogEntryCollection GetAllAutoLogEntries(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetAutoLogEntryDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Auto-log entries of one asset; the name says all entries, but the DAO call selects by
        /// asset id.
        /// </summary>
        public AutoLogEntryCollection GetAllAssetAutoLogEntries(SecurityCredentials credentials, DBSession session, int assetId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetAutoLogEntryDAO.Instance().GetByAssetId(session, assetId);
        }

        /// <summary>
        /// Overload of GetFiles that returns File records by id, not the audited files of an asset.
        /// </summary>
        public FileCollection GetFiles(SecurityCredentials credentials, DBSession session, IdCollection ids)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return FileDAO.Instance().Get(session, ids);
        }

        /// <summary>
        /// Single file by untyped id.
        /// </summary>
        public File GetFile(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return FileDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Saving a file is an edit and demands EditAsset, unlike PersistAuditedFile, which demands
        /// Audit.
        /// </summary>
        public void PersistFile(SecurityCredentials credentials, DBSession session, File o)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            FileDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Licensed installation count for a file.
        /// </summary>
        public int GetLicensedFileInstallationsCount(SecurityCredentials credentials, DBSession session, int fileId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return FileDAO.Instance().GetLicensedFileInstallationsCount(session, fileId);
        }

        /// <summary>
        /// Unlicensed installation count for a file.
        /// </summary>
        public int GetUnLicensedFileInstallationsCount(SecurityCredentials credentials, DBSession session, int fileId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return FileDAO.Instance().GetUnLicensedFileInstallationsCount(session, fileId);
        }

        /// <summary>
        /// Installed software records fetched by id collection.
        /// </summary>
        public InstalledSoftwareCollection GetInstalledSoftwares(SecurityCredentials credentials, DBSession session, IdCollection ids)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return InstalledSoftwareDAO.Instance().Get(session, ids);
        }

        /// <summary>
        /// Single installed software record by untyped id.
        /// </summary>
        public InstalledSoftware GetInstalledSoftware(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return InstalledSoftwareDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Writes under EditAsset.
        /// </summary>
        public void PersistInstalledSoftware(SecurityCredentials credentials, DBSession session, InstalledSoftware o)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            InstalledSoftwareDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Writes an item under EditAsset; items have no separate add permission here.
        /// </summary>
        public void PersistItem(SecurityCredentials credentials, DBSession session, Item o)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            ItemDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Single item by untyped id.
        /// </summary>
        public Item GetItem(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ItemDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// The serial number goes to the DAO as given; how it matches is up to the DAO.
        /// </summary>
        public ItemCollection FindItemsBySerialNumber(SecurityCredentials credentials, DBSession session, String serialNumber)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ItemDAO.Instance().FindBySerialNumber(session, serialNumber);
        }

        /// <summary>
        /// Update also applies the Id rule: Id 0 demands AddOnTheFlyMasterItem and any other id
        /// EditAsset; a null o fails on o.Id.
        /// </summary>
        public void UpdateProduct(SecurityCredentials credentials, DBSession session, Product o)
        {
            (o.Id == 0 ? InventorySecurableOperations.AddOnTheFlyMasterItem : InventorySecurableOperations.EditAsset).Demand(credentials);

            ProductDAO.Instance().Update(session, o);
        }

        /// <summary>
        /// Same permission rule as UpdateProduct, ending in Persist instead of Update.
        /// </summary>
        public void PersistProduct(SecurityCredentials credentials, DBSession session, Product o)
        {
            (o.Id == 0 ? InventorySecurableOperations.AddOnTheFlyMasterItem : InventorySecurableOperations.EditAsset).Demand(credentials);

            ProductDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Deleting a product demands DeleteAsset, whatever its Id.
        /// </summary>
        public void DeleteProduct(SecurityCredentials credentials, DBSession session, Product o)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            ProductDAO.Instance().Delete(session, o);
        }

        /// <summary>
        /// Single product by untyped id.
        /// </summary>
        public Product GetProduct(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Looks a product up by description and type name rather than by id.
        /// </summary>
        public Product GetProduct(SecurityCredentials credentials, DBSession session, String productDescription, string productType)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductDAO.Instance().Get(session, productDescription, productType);
        }

        /// <summary>
        /// Every product.
        /// </summary>
        public ProductCollection GetAllProducts(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Products the DAO matches by name.
        /// </summary>
        public ProductCollection FindProductsByName(SecurityCredentials credentials, DBSession session, string productName)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductDAO.Instance().FindByName(session, productName);
        }

        /// <summary>
        /// Summary records of all products.
        /// </summary>
        public ProductInfoCollection GetAllProductInfos(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductDAO.Instance().GetAllInfos(session);
        }

        /// <summary>
        /// Overload of Convert that builds a full Product from its summary.
        /// </summary>
        public Product Convert(SecurityCredentials credentials, DBSession session, ProductInfo info)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductDAO.Instance().Convert(session, info);
        }

        /// <summary>
        /// Summary record of one product.
        /// </summary>
        public ProductInfo GetProductInfo(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductDAO.Instance().RetrieveInfo(session, id);
        }

        /// <summary>
        /// Summary records of all product types.
        /// </summary>
        public ProductTypeInfoCollection GetAllProductTypeInfos(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductTypeDAO.Instance().GetAllInfos(session);
        }

        /// <summary>
        /// Overload of Convert for product types.
        /// </summary>
        public ProductType Convert(SecurityCredentials credentials, DBSession session, ProductTypeInfo info)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductTypeDAO.Instance().Convert(session, info);
        }

        /// <summary>
        /// Unlike the Persist methods, returns the DAO's Create result as an untyped object. Id 0
        /// demands AddOnTheFlyProductType; any other id demands EditAsset.
        /// </summary>
        public object CreateProductType(SecurityCredentials credentials, DBSession session, ProductType o)
        {
            (o.Id == 0 ? InventorySecurableOperations.AddOnTheFlyProductType : InventorySecurableOperations.EditAsset).Demand(credentials);

            return ProductTypeDAO.Instance().Create(session, o);
        }

        /// <summary>
        /// Same Id-dependent permission as CreateProductType, ending in Persist.
        /// </summary>
        public void PersistProductType(SecurityCredentials credentials, DBSession session, ProductType o)
        {
            (o.Id == 0 ? InventorySecurableOperations.AddOnTheFlyProductType : InventorySecurableOperations.EditAsset).Demand(credentials);

            ProductTypeDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Update with Id 0 still demands AddOnTheFlyProductType, not EditAsset.
        /// </summary>
        public void UpdateProductType(SecurityCredentials credentials, DBSession session, ProductType o)
        {
            (o.Id == 0 ? InventorySecurableOperations.AddOnTheFlyProductType : InventorySecurableOperations.EditAsset).Demand(credentials);

            ProductTypeDAO.Instance().Update(session, o);
        }

        /// <summary>
        /// Deleting a product type demands DeleteAsset.
        /// </summary>
        public void DeleteProductType(SecurityCredentials credentials, DBSession session, ProductType o)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            ProductTypeDAO.Instance().Delete(session, o);
        }

        /// <summary>
        /// Single product type by untyped id.
        /// </summary>
        public ProductType GetProductType(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductTypeDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Summary record of one product type.
        /// </summary>
        public ProductTypeInfo GetProductTypeInfo(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductTypeDAO.Instance().RetrieveInfo(session, id);
        }

        /// <summary>
        /// Overload that fetches a product type by name rather than id.
        /// </summary>
        public ProductType GetProductType(SecurityCredentials credentials, DBSession session, string name)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductTypeDAO.Instance().Get(session, name);
        }

        /// <summary>
        /// Every product type.
        /// </summary>
        public ProductTypeCollection GetAllProductTypes(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductTypeDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Returns summary records rather than full product types, unlike FindProductsByName.
        /// </summary>
        public ProductTypeInfoCollection FindProductTypesByName(SecurityCredentials credentials, DBSession session, string productName)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ProductTypeDAO.Instance().FindByName(session, productName);
        }

        /// <summary>
        /// Both the id and the description go to the DAO, which decides how they narrow the
        /// property definitions.
        /// </summary>
        public AssetPropertyDefinitionCollection FindPropertyDefinitions(SecurityCredentials credentials, DBSession session, Int32 id, String description)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetPropertyDefinitionDAO.Instance().FindPropertyDefinitions(session, id, description);
        }

        /// <summary>
        /// Component definitions the DAO finds for one system asset type id.
        /// </summary>
        public AssetComponentDefinitionCollection FindComponentsByAssetType(SecurityCredentials credentials, DBSession session, int systemAssetTypeId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetComponentDefinitionDAO.Instance().FindComponentsByAssetType(session, systemAssetTypeId);
        }

        /// <summary>
        /// Every audit type; reading it needs only ViewAsset.
        /// </summary>
        public AuditTypeCollection GetAllAuditTypes(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AuditTypeDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Every software type.
        /// </summary>
        public SoftwareTypeCollection GetAllSoftwareTypes(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return SoftwareTypeDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Every software status type.
        /// </summary>
        public SoftwareStatusTypeCollection GetAllSoftwareStatusTypes(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return SoftwareStatusTypeDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Same DAO query that DiscoveredAssetsNewCount counts, returned here as the collection
        /// itself.
        /// </summary>
        public ScannedDeviceCollection GetNewScannedDevice(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return ScannedDeviceDAO.Instance().GetNew(session);
        }

        /// <summary>
        /// Matched scanned devices, the same set DiscoveredAssetsMissingCount reads.
        /// </summary>
        public ScannedDeviceCollection GetMatchedScannedDevice(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return ScannedDeviceDAO.Instance().GetMatched(session);
        }

        /// <summary>
        /// Scanned devices the DAO reports as ignored.
        /// </summary>
        public ScannedDeviceCollection GetIgnoredScannedDevice(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return ScannedDeviceDAO.Instance().GetIgnored(session);
        }

        /// <summary>
        /// Scanned devices are read under Audit, like the other scanned-device methods.
        /// </summary>
        public ScannedDevice GetScannedDevice(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return ScannedDeviceDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Every image.
        /// </summary>
        public ImageCollection GetAllImages(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ImageDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Writes under EditAsset.
        /// </summary>
        public void PersistImage(SecurityCredentials credentials, DBSession session, Image o)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            ImageDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Tag links are read under Audit, like the barcode operations that match and apply them.
        /// </summary>
        public AssetTagLink GetAssetTagLink(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AssetTagLinkDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Finds the tag link the DAO ties to a capture log id.
        /// </summary>
        public AssetTagLink GetByCaptureLogId(SecurityCredentials credentials, DBSession session, int captureLogId)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AssetTagLinkDAO.Instance().GetByCaptureLogId(session, captureLogId);
        }

        /// <summary>
        /// Software titles linked to a file.
        /// </summary>
        public SoftwareTitleCollection FindTitlesForFile(SecurityCredentials credentials, DBSession session, int fileId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssociatedFileDAO.Instance().FindTitles(session, fileId);
        }

        /// <summary>
        /// Software titles linked to a program.
        /// </summary>
        public SoftwareTitleCollection FindTitlesForProgram(SecurityCredentials credentials, DBSession session, int programId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssociatedProgramDAO.Instance().FindTitles(session, programId);
        }

        /// <summary>
        /// The configuration data type getters below differ only in which DAO getter they call, and
        /// all demand ViewAsset.
        /// </summary>
        public ConfigurationDataType GetVarCharDataType(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ConfigurationDataTypeDAO.Instance().GetVarCharDataType(session);
        }

        /// <summary>
        /// Integer configuration data type from the DAO.
        /// </summary>
        public ConfigurationDataType GetIntDataType(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ConfigurationDataTypeDAO.Instance().GetIntDataType(session);
        }

        /// <summary>
        /// Floating-point configuration data type.
        /// </summary>
        public ConfigurationDataType GetFloatDataType(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ConfigurationDataTypeDAO.Instance().GetFloatDataType(session);
        }

        /// <summary>
        /// Date configuration data type.
        /// </summary>
        public ConfigurationDataType GetDateDataType(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ConfigurationDataTypeDAO.Instance().GetDateDataType(session);
        }

        /// <summary>
        /// Date-and-time configuration data type.
        /// </summary>
        public ConfigurationDataType GetDateTimeDataType(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ConfigurationDataTypeDAO.Instance().GetDateTimeDataType(session);
        }

        /// <summary>
        /// Text configuration data type.
        /// </summary>
        public ConfigurationDataType GetTextDataType(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ConfigurationDataTypeDAO.Instance().GetTextDataType(session);
        }

        /// <summary>
        /// Writes under EditAsset, the same permission as the asset writes above.
        /// </summary>
        public void PersistApplicationServiceVersion(SecurityCredentials credentials, DBSession session, ApplicationServiceVersion o)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            ApplicationServiceVersionDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Deletes under DeleteAsset.
        /// </summary>
        public void DeleteApplicationServiceVersion(SecurityCredentials credentials, DBSession session, ApplicationServiceVersion o)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            ApplicationServiceVersionDAO.Instance().Delete(session, o);
        }

        /// <summary>
        /// Single service version by untyped id.
        /// </summary>
        public ApplicationServiceVersion GetApplicationServiceVersion(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ApplicationServiceVersionDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Every service version.
        /// </summary>
        public ApplicationServiceVersionCollection GetAllApplicationServiceVersions(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ApplicationServiceVersionDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Writes under EditAsset.
        /// </summary>
        public void PersistApplicationServiceInstallation(SecurityCredentials credentials, DBSession session, ApplicationServiceInstallation o)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            ApplicationServiceInstallationDAO.Instance().Persist(session, o);
        }

        /// <summary>
        /// Deletes under DeleteAsset.
        /// </summary>
        public void DeleteApplicationServiceInstallation(SecurityCredentials credentials, DBSession session, ApplicationServiceInstallation o)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            ApplicationServiceInstallationDAO.Instance().Delete(session, o);
        }

        /// <summary>
        /// Single service installation by untyped id.
        /// </summary>
        public ApplicationServiceInstallation GetApplicationServiceInstallation(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ApplicationServiceInstallationDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Every service installation.
        /// </summary>
        public ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ApplicationServiceInstallationDAO.Instance().GetAll(session);
        }

        /// <summary>
        /// Overload that narrows installations to one asset id.
        /// </summary>
        public ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations(SecurityCredentials credentials, DBSession session, int assetId)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return ApplicationServiceInstallationDAO.Instance().GetAllByAssetId(session, assetId);
        }

        /// <summary>
        /// Single asset permission by untyped id; GetAssetPermissions above fetches several by id
        /// collection.
        /// </summary>
        public AssetPermission GetAssetPermission(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return AssetPermissionDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Installed-file count record by untyped id.
        /// </summary>
        public InstalledFileCount GetInstalledFileCount(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return InstalledFileCountDAO.Instance().Retrieve(session, id);
        }

        /// <summary>
        /// Installed-software count record by untyped id.
        /// </summary>
        public InstalledSoftwareCount GetInstalledSoftwareCount(SecurityCredentials credentials, DBSession session, object id)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return InstalledSoftwareCountDAO.Instance().Retrieve(session, id);
        }

        #endregion
    }
}
