/*
 * Defines an abstract inventory component. Apart from a few static helpers for logging and
 * configuration, all of its behaviour is left to subclasses. The class attributes pair DAO method
 * names with member names, and every third argument matches, by text, an abstract data access
 * member declared in the lower region. Static state is limited to a lazily built logging category,
 * a lazily built configuration manager and a cached default configuration section; the other
 * configuration accessors call RampComponentConfiguration on every use with one fixed component
 * key. Most operations take a DBSession first, and several batch operations report lock failures
 * through out IdCollection parameters.
 */
using System.Diagnostics;
using BrariVan.Utility.CodeGeneration;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Inventory.Search;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.Credential;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.BOM.Discovery;
using BrariVan.Framework.Component;
using BrariVan.Core.BOM.Barcode;
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common.Logging;
using InstalledSoftware = BrariVan.Core.BOM.Inventory.InstalledSoftware;
using BrariVan.Core.BOM.Permission;
using BrariVan.Core.BOM.Recurrence;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Security;
using AutoLogEntry = BrariVan.Core.BOM.AutoLogEntry;
using User = BrariVan.Core.BOM.Administration.User;
using UserInfo = BrariVan.Core.BOM.Administration.UserInfo;
using File = BrariVan.Core.BOM.Inventory.File;
using Image = BrariVan.Core.BOM.Common.Image;
using InterestedItem = BrariVan.Core.BOM.Inventory.InterestedItem;
using ItemDockedDevice = BrariVan.Core.BOM.Inventory.ItemDockedDevice;



namespace BrariVan.Business.Inventory
{
    #region Component

    // Each DAOMethodAttribute takes three strings: an area name (Configuration, Inventory, Common,
    // Barcode or SoftwareLicensing), a DAO type and method, and a member name from this class.
    // Some DAO names carry a parenthesised parameter list to tell overloads apart. For example,
    // AssetDAO.Retrieve(DBSession,Object) and AssetDAO.Retrieve(DBSession,Object,Boolean) both map
    // to GetAsset, matching the two GetAsset overloads below. The only link between an entry and
    // its member is the name string, so renaming a data access member means editing its string
    // here as well.
    [ComponentType("Component")]
    [ComponentName("Inventory")]
    [DAOMethodAttribute("Configuration", "ConfigurationDataTypeDAO.GetVarCharDataType", "GetVarCharDataType")]
    [DAOMethodAttribute("Configuration", "ConfigurationDataTypeDAO.GetIntDataType", "GetIntDataType")]
    [DAOMethodAttribute("Configuration", "ConfigurationDataTypeDAO.GetFloatDataType", "GetFloatDataType")]
    [DAOMethodAttribute("Configuration", "ConfigurationDataTypeDAO.GetDateDataType", "GetDateDataType")]
    [DAOMethodAttribute("Configuration", "ConfigurationDataTypeDAO.GetDateTimeDataType", "GetDateTimeDataType")]
    [DAOMethodAttribute("Configuration", "ConfigurationDataTypeDAO.GetTextDataType", "GetTextDataType")]
    [DAOMethodAttribute("Inventory", "ApplicationServiceVersionDAO.Persist", "PersistApplicationServiceVersion")]
    [DAOMethodAttribute("Inventory", "ApplicationServiceVersionDAO.Delete", "DeleteApplicationServiceVersion")]
    [DAOMethodAttribute("Inventory", "ProductDAO.Get(DBSession,String,String)", "GetProduct")]
    [DAOMethodAttribute("Inventory", "ApplicationServiceVersionDAO.GetAll", "GetAllApplicationServiceVersions")]
    [DAOMethodAttribute("Inventory", "ApplicationServiceInstallationDAO.Persist", "PersistApplicationServiceInstallation")]
    [DAOMethodAttribute("Inventory", "ApplicationServiceInstallationDAO.Delete", "DeleteApplicationServiceInstallation")]
    [DAOMethodAttribute("Inventory", "ApplicationServiceInstallationDAO.Retrieve(DBSession,Object)", "GetApplicationServiceInstallation")]
    [DAOMethodAttribute("Inventory", "ApplicationServiceInstallationDAO.GetAll", "GetAllApplicationServiceInstallations")]
    [DAOMethodAttribute("Inventory", "ApplicationServiceInstallationDAO.GetAllByAssetId", "GetAllApplicationServiceInstallations")]
    [DAOMethodAttribute("Inventory", "AssetDAO.GetFiles", "GetFiles")]
    [DAOMethodAttribute("Inventory", "AssetDAO.GetAllByFileId", "GetAllAssetsByFileId")]
    [DAOMethodAttribute("Inventory", "AssetDAO.GetAllInfos", "GetAllAssetInfos")]
    [DAOMethodAttribute("Inventory", "AssetDAO.GetIgnored", "GetIgnoredAssets")]
    [DAOMethodAttribute("Inventory", "AssetDAO.RetrieveInfo(DBSession,Object)", "GetAssetInfo")]
    [DAOMethodAttribute("Inventory", "AssetDAO.Lock(DBSession,Asset)", "LockAsset")]
    [DAOMethodAttribute("Inventory", "AssetDAO.Unlock", "UnlockAsset")]
    [DAOMethodAttribute("Inventory", "AssetDAO.GetAssociatedAssets(DBSession,User)", "GetAssociatedAssets")]
    [DAOMethodAttribute("Inventory", "AssetDAO.GetInfos(DBSession,AssetInfoIdCollection)", "GetAssetInfos")]
    [DAOMethodAttribute("Inventory", "AssetDAO.GetInfos(DBSession,User)", "GetAssetInfos")]
    [DAOMethodAttribute("Inventory", "AssetDAO.Convert", "Convert")]
    [DAOMethodAttribute("Inventory", "AssetDAO.GetMissing(DBSession,DateTime)", "GetMissingAssets")]
    [DAOMethodAttribute("Inventory", "AssetDAO.GetAllComputerAssetIds", "GetAllComputerAssetIds")]
    [DAOMethodAttribute("Inventory", "AssetDAO.FindAssetsWithSystemTypeToChangeForAssetList", "FindAssetsWithSystemTypeToChangeForAssetList")]
    [DAOMethodAttribute("Inventory", "AssetDAO.Retrieve(DBSession,Object)", "GetAsset")]
    [DAOMethodAttribute("Inventory", "AssetDAO.Retrieve(DBSession,Object,Boolean)", "GetAsset")]
    [DAOMethodAttribute("Inventory", "AssetPermissionDAO.Get(DBSession,IdCollection)", "GetAssetPermissions")]
    [DAOMethodAttribute("Inventory", "AssetTypeDAO.FindByName", "FindAssetTypesByName")]
    [DAOMethodAttribute("Inventory", "AssetTypeDAO.FindByNameAndParent", "FindAssetTypesByNameAndParent")]
    [DAOMethodAttribute("Inventory", "AssetTypeDAO.GetAll", "GetAllAssetTypes")]
    [DAOMethodAttribute("Inventory", "AssetTypeDAO.GetAllInfos", "GetAllAssetTypeInfos")]
    [DAOMethodAttribute("Inventory", "AssetTypeDAO.Retrieve(DBSession,Object)", "GetAssetType")]
    [DAOMethodAttribute("Inventory", "AssetTypeDAO.RetrieveInfo(DBSession,Object)", "GetAssetTypeInfo")]
    [DAOMethodAttribute("Inventory", "AssetTypeDAO.Convert", "Convert")]
    [DAOMethodAttribute("Inventory", "AssetTypeDAO.Persist", "PersistAssetType")]
    [DAOMethodAttribute("Inventory", "AssetTypeDAO.GetRoots", "GetRootAssetTypes")]
    [DAOMethodAttribute("Inventory", "AuditDAO.Retrieve(DBSession,Object)", "GetAudit")]
    [DAOMethodAttribute("Inventory", "AuditQueueDAO.Retrieve(DBSession,Object)", "GetAuditQueue")]
    [DAOMethodAttribute("Inventory", "AuditedFileDAO.Persist", "PersistAuditedFile")]
    [DAOMethodAttribute("Inventory", "AuditedSoftwareDAO.Persist", "PersistAuditedSoftware")]
    [DAOMethodAttribute("Inventory", "AuditedSoftwareDAO.GetLicensedProgramInstallationsCount", "GetLicensedProgramInstallationsCount")]
    [DAOMethodAttribute("Inventory", "AuditedSoftwareDAO.GetUnLicensedProgramInstallationsCount", "GetUnLicensedProgramInstallationsCount")]
    [DAOMethodAttribute("Inventory", "AssetAutoLogEntryDAO.GetAll", "GetAllAutoLogEntries")]
    [DAOMethodAttribute("Inventory", "AssetAutoLogEntryDAO.GetByAssetId", "GetAllAssetAutoLogEntries")]
    [DAOMethodAttribute("Inventory", "FileDAO.Get(DBSession,IdCollection)", "GetFiles")]
    [DAOMethodAttribute("Inventory", "FileDAO.Retrieve(DBSession,Object)", "GetFile")]
    [DAOMethodAttribute("Inventory", "FileDAO.Persist", "PersistFile")]
    [DAOMethodAttribute("Inventory", "FileDAO.GetLicensedFileInstallationsCount", "GetLicensedFileInstallationsCount")]
    [DAOMethodAttribute("Inventory", "FileDAO.GetUnLicensedFileInstallationsCount", "GetUnLicensedFileInstallationsCount")]
    [DAOMethodAttribute("Inventory", "InstalledSoftwareDAO.Get(DBSession,IdCollection)", "GetInstalledSoftwares")]
    [DAOMethodAttribute("Inventory", "InstalledSoftwareDAO.Retrieve(DBSession,Object)", "GetInstalledSoftware")]
    [DAOMethodAttribute("Inventory", "InstalledSoftwareDAO.Persist", "PersistInstalledSoftware")]
    [DAOMethodAttribute("Inventory", "ItemDAO.Persist", "PersistItem")]
    [DAOMethodAttribute("Inventory", "ItemDAO.Retrieve(DBSession,Object)", "GetItem")]
    [DAOMethodAttribute("Inventory", "ItemDAO.FindBySerialNumber", "FindItemsBySerialNumber")]
    [DAOMethodAttribute("Inventory", "ProductDAO.Update", "UpdateProduct")]
    [DAOMethodAttribute("Inventory", "ProductDAO.Persist", "PersistProduct")]
    [DAOMethodAttribute("Inventory", "ProductDAO.Delete", "DeleteProduct")]
    [DAOMethodAttribute("Inventory", "ProductDAO.Retrieve(DBSession,Object)", "GetProduct")]
    [DAOMethodAttribute("Common", "ImageDAO.Persist", "PersistImage")]
    [DAOMethodAttribute("Inventory", "ProductDAO.GetAll", "GetAllProducts")]
    [DAOMethodAttribute("Inventory", "ProductDAO.FindByName", "FindProductsByName")]
    [DAOMethodAttribute("Inventory", "ProductDAO.GetAllInfos", "GetAllProductInfos")]
    [DAOMethodAttribute("Inventory", "ProductDAO.Convert", "Convert")]
    [DAOMethodAttribute("Inventory", "ProductDAO.RetrieveInfo(DBSession,Object)", "GetProductInfo")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.GetAllInfos", "GetAllProductTypeInfos")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.Convert", "Convert")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.Create", "CreateProductType")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.Persist", "PersistProductType")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.Update", "UpdateProductType")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.Delete", "DeleteProductType")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.Retrieve(DBSession,Object)", "GetProductType")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.RetrieveInfo(DBSession,Object)", "GetProductTypeInfo")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.Get(DBSession,String)", "GetProductType")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.GetAll", "GetAllProductTypes")]
    [DAOMethodAttribute("Inventory", "ProductTypeDAO.FindByName", "FindProductTypesByName")]
    [DAOMethodAttribute("Inventory", "AssetPropertyDefinitionDAO.FindPropertyDefinitions", "FindPropertyDefinitions")]
    [DAOMethodAttribute("Inventory", "AssetComponentDefinitionDAO.FindComponentsByAssetType", "FindComponentsByAssetType")]
    [DAOMethodAttribute("Inventory", "AuditTypeDAO.GetAll", "GetAllAuditTypes")]
    [DAOMethodAttribute("Inventory", "SoftwareTypeDAO.GetAll", "GetAllSoftwareTypes")]
    [DAOMethodAttribute("Inventory", "SoftwareStatusTypeDAO.GetAll", "GetAllSoftwareStatusTypes")]
    [DAOMethodAttribute("Inventory", "ScannedDeviceDAO.GetNew", "GetNewScannedDevice")]
    [DAOMethodAttribute("Inventory", "ScannedDeviceDAO.GetMatched", "GetMatchedScannedDevice")]
    [DAOMethodAttribute("Inventory", "ScannedDeviceDAO.GetIgnored", "GetIgnoredScannedDevice")]
    [DAOMethodAttribute("Inventory", "ScannedDeviceDAO.Retrieve(DBSession,Object)", "GetScannedDevice")]
    [DAOMethodAttribute("Common", "ImageDAO.GetAll", "GetAllImages")]
    [DAOMethodAttribute("Inventory", "ApplicationServiceVersionDAO.Retrieve(DBSession,Object)", "GetApplicationServiceVersion")]
    [DAOMethodAttribute("Barcode", "AssetTagLinkDAO.Retrieve(DBSession,Object)", "GetAssetTagLink")]
    [DAOMethodAttribute("Barcode", "AssetTagLinkDAO.GetByCaptureLogId(DBSession,Int32)", "GetByCaptureLogId")]
    [DAOMethodAttribute("SoftwareLicensing", "AssociatedFileDAO.FindTitles", "FindTitlesForFile")]
    [DAOMethodAttribute("SoftwareLicensing", "AssociatedProgramDAO.FindTitles", "FindTitlesForProgram")]
    [DAOMethodAttribute("Inventory", "AssetPermissionDAO.Retrieve(DBSession,Object)", "GetAssetPermission")]
    [DAOMethodAttribute("Inventory", "InstalledFileCountDAO.Retrieve(DBSession,Object)", "GetInstalledFileCount")]
    [DAOMethodAttribute("Inventory", "InstalledSoftwareCountDAO.Retrieve(DBSession,Object)", "GetInstalledSoftwareCount")]
    public abstract class Inventory : IComponent
    {
        #region Static Member Variables

        /// <summary>
        /// Backing store for ServiceLoggingCategory. It is static, so every instance and subclass
        /// shares one category, and it stays null until the property is first read.
        /// </summary>
        private static LoggingCategory _serviceLoggingCategory;
        /// <summary>
        /// Backing store for ConfigurationManager. It is static and null until first read, after
        /// which it holds the one manager handed to every caller.
        /// </summary>
        private static InventoryConfigurationManager _configurationManager;


        /// <summary>
        /// Builds the category on first access and hands back that same object on every later read,
        /// so all Inventory logging goes through a single category named like the ComponentName
        /// attribute.
        /// </summary>
        public static LoggingCategory ServiceLoggingCategory
        {
            // DebuggerNonUserCode lets a debugger step over this accessor, so stepping into a
            // logging call does not stop inside the lazy creation.
            [DebuggerNonUserCode]
            get
            {
                if (_serviceLoggingCategory == null)
                {
                    _serviceLoggingCategory = new LoggingCategory("Inventory");
                }
                return _serviceLoggingCategory;
            }
        }

        /// <summary>
        /// Gets the configuration manager for the Inventory component.
        /// </summary>
        public static InventoryConfigurationManager ConfigurationManager
        {
            // Follows the same create-on-first-read pattern as ServiceLoggingCategory. Debug.Print
            // is compiled only into DEBUG builds, so the message shows when the manager is first
            // created in a debug run; release builds create it silently.
            [DebuggerNonUserCode]
            get
            {
                if (_configurationManager == null)
                {
                    Debug.Print("InventoryConfigurationManager being instantiated");
                    _configurationManager = new InventoryConfigurationManager();
                }
                return _configurationManager;
            }
        }
        #endregion

        #region Static Member Methods

        /// <summary>
        /// Caches only the result of ConfigurationDefault. If GetComponentConfigurationDefault
        /// returns null, nothing is cached and the next read calls it again; once a non-null
        /// section is stored, it is returned from then on.
        /// </summary>
        private static ConfigurationSection _componentConfigurationDefault;
        /// <summary>
        /// Gets the configuration for the component
        /// </summary>
        public static ConfigurationSection Configuration
        {
            // Not cached: every read calls RampComponentConfiguration. Whether callers see the
            // same section object or a fresh one depends on that call, so code that keeps a
            // reference holds whatever it got at that read.
            [DebuggerNonUserCode]
            get { return RampComponentConfiguration.GetComponentConfiguration(("BrariVan.Business.Inventory")); }
        }

        /// <summary>
        /// Gets the configuration for the component
        /// </summary>
        public static ConfigurationSection RemoteConfiguration
        {
            // Remote counterpart of Configuration, also uncached. It reads through
            // GetComponentRemoteConfiguration with the same component key and pairs with
            // SaveRemoteConfiguration rather than with SaveConfiguration.
            [DebuggerNonUserCode]
            get { return RampComponentConfiguration.GetComponentRemoteConfiguration(("BrariVan.Business.Inventory")); }
        }

        /// <summary>
        /// Worked case: the first read calls GetComponentConfigurationDefault. If it returns a
        /// section, the field keeps that section, and a second read returns it without calling out
        /// again. Saving a new configuration afterwards does not touch this field, so the default
        /// seen here stays as first loaded.
        /// </summary>
        public static ConfigurationSection ConfigurationDefault
        {
            [DebuggerNonUserCode]
            get
            {
                if (_componentConfigurationDefault == null)
                {
                    _componentConfigurationDefault = RampComponentConfiguration.GetComponentConfigurationDefault(("BrariVan.Business.Inventory"));
                }
                return _componentConfigurationDefault;
            }
        }

        /// <summary>
        /// Saves the configuration for the specified component
        /// </summary>
        public static void SaveConfiguration(ConfigurationSection componentConfiguration)
        {
            // Uses the same literal key as the getters. Changing it here but not in Configuration
            // would make saves and reads address different entries.
            RampComponentConfiguration.SaveComponentConfiguration("BrariVan.Business.Inventory", componentConfiguration);
        }

        /// <summary>
        /// Saves the configuration for the specified component
        /// </summary>
        public static void SaveRemoteConfiguration(ConfigurationSection componentConfiguration)
        {
            // Writes through the remote save call, so it affects what RemoteConfiguration returns,
            // not what Configuration returns.
            RampComponentConfiguration.SaveComponentRemoteConfiguration("BrariVan.Business.Inventory", componentConfiguration);
        }

        #endregion

        #region Abstract Methods



        /// <summary>
        /// Two-argument overload of BuildAsset. Nothing in this class ties it to the three-argument
        /// one, so how it treats metadata default values is left to the subclass.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract Asset BuildAsset(DBSession session, AssetTypeInfo assetTypeInfo);

        /// <summary>
        /// The useMetadataDefaultValues flag is the only difference from the shorter overload; both
        /// return a new Asset for the given AssetTypeInfo within the session.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract Asset BuildAsset(DBSession session, AssetTypeInfo assetTypeInfo, bool useMetadataDefaultValues);

        /// <summary>
        /// Takes the asset object rather than an id; the count comes back as a plain int, and the
        /// meaning of zero is left to the implementation.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int GetAuditCount(DBSession session, Core.BOM.Inventory.Asset asset);

        /// <summary>
        /// Same shape as GetAuditCount. A subclass is free to compute the two independently, so no
        /// ordering between the two counts is guaranteed by this class.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int GetLicensedAuditCount(DBSession session, Core.BOM.Inventory.Asset asset);

        /// <summary>
        /// Single-asset check. For many assets at once,
        /// FindNotSystemTypeChangeableAssetsForAssetList takes an IdCollection instead.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract bool CanChangeSystemAssetType(DBSession session, Core.BOM.Inventory.Asset asset);

        /// <summary>
        /// Receives the asset under the name lockedAsset. LockAsset and GetAsset with obtainLock
        /// are the shown members that take a lock before such a call.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void PersistAsset(DBSession session, Core.BOM.Inventory.Asset lockedAsset);

        /// <summary>
        /// Takes two separate batch sizes, one for assets and one for audits. What happens with
        /// zero or negative sizes is decided by the subclass.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void CleanUpDeletedAssets(DBSession session, int deleteBatchSize, int deleteAuditsBatchSize);

        /// <summary>
        /// Performs the specified operation using the passed database session against the data store.
        /// If outputParameter has a value, the operation evaluate the modified/deleted rows from the 
        /// previous checked version number and return again the number for the current version checked
        /// </summary>
        /// <param name="dbSession">The database session.</param>
        /// <param name="previousCheckedVersion">The version number previoulsy checked / if null is checked all the rows.</param>
        /// <param name="currentCheckedVersion">The current version checked.</param>
        [ComponentMethodType("visible")]
        public abstract bool CheckIfAssetsDeleted(DBSession dbSession, int previousCheckedVersion, out int currentCheckedVersion);

        /// <summary>
        /// Deletes the assets in batch using the specified session and its collection of asset
        /// ids.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="assetIds">The asset ids.</param>
        /// <param name="acquireLockFirst">if set to <c>true</c> will acquire a lock first before deletion.</param>
        /// <param name="failedToLockIds">The asset ids where lock acquisition failed.</param>
        /// <param name="failedToLockSoftwareTitleAssetIds">The asset ids where asset is associated with software title and lock acquisition failed.</param>
        [ComponentMethodType("visible")]
        public abstract void DeleteAssetsInBatch(DBSession dbSession, IdCollection assetIds, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds);

        /// <summary>
        /// Unlike DeleteAssetsInBatch, this reports its outcome through a DeleteAssetsResult return
        /// value instead of out collections. The flag chooses whether tracked items are moved to
        /// unassigned equipment.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract DeleteAssetsResult DeleteAssetsAndHandleAllTrackedItemsInBatch(DBSession session, IdCollection assetIds, bool transferItemsToUnassignedEquipment);

        /// <summary>
        /// Retire counterpart of DeleteAssetsAndHandleAllTrackedItemsInBatch. It returns a
        /// RetireAssetsResult, whereas RetireAssetsInBatch reports lock failures through two out
        /// collections.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract RetireAssetsResult RetireAssetsAndHandleAllTrackedItemsInBatch(DBSession session, IdCollection assetIds, DateTime retireDateTime, bool transferItemsToUnassignedEquipment);

        /// <summary>
        /// Changes the assets location in batch.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="assetIds">The asset ids.</param>
        /// <param name="newLocationInfo">The new location info.</param>
        /// <param name="acquireLockFirst">if set to <c>true</c> to acquire lock first.</param>
        /// <param name="failedToLockIds">The failed to lock ids.</param>
        [ComponentMethodType("visible")]
        public abstract void ChangeAssetLocationInBatch(DBSession dbSession, IdCollection assetIds, LocationInfo newLocationInfo, bool acquireLockFirst, out IdCollection failedToLockIds);

        /// <summary>
        /// Try-pattern signature: the language forces an implementation to assign asset even when
        /// it returns false, so callers must check the returned bool before using asset.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract bool TryGetPrimaryAsset(DBSession session, User user, out Asset asset);

        /// <summary>
        /// Changes the scheduled audit eligible state for assets in batch.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="assetIds">The asset ids.</param>
        /// <param name="newScheduledAuditEligibleState">if set to <c>true</c> the assets will be set to scheduled audit eligible.</param>
        /// <param name="acquireLockFirst">if set to <c>true</c> will acquire a lock first before the change.</param>
        /// <param name="failedToLockIds">The asset ids for failed lock acquisition.</param>
        [ComponentMethodType("visible")]
        public abstract void ChangeAssetScheduledAuditEligibleInBatch(DBSession session, IdCollection assetIds, bool newScheduledAuditEligibleState, bool acquireLockFirst, out IdCollection failedToLockIds);

        /// <summary>
        /// Changes the assets user in batch.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="assetIds">The asset ids.</param>
        /// <param name="user">The User.</param>
        /// <param name="acquireLockFirst">if set to <c>true</c> to acquire lock first.</param>
        /// <param name="failedToLockIds">The asset ids for which the lock failed.</param>
        [ComponentMethodType("visible")]
        public abstract void ChangeAssetUserInBatch(DBSession dbSession, IdCollection assetIds, User user, bool acquireLockFirst, out IdCollection failedToLockIds);

        /// <summary>
        /// Changes the assets type in batch.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="assetIds">The asset ids.</param>
        /// <param name="newAssetType">The new asset type.</param>
        /// <param name="failedToLockIds">The asset ids for which the lock failed.</param>
        /// <param name="assetTypesNotChangeable">The asset types not changeable.</param>
        [ComponentMethodType("visible")]
        public abstract void ChangeAssetTypeInBatch(DBSession dbSession, IdCollection assetIds, AssetType newAssetType, out IdCollection failedToLockIds, out IdCollection assetTypesNotChangeable);

        /// <summary>
        /// Changes an asset's type.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="lockedAsset">The locked asset.</param>
        /// <param name="oldAssetType">The previous asset type.</param>
        /// <param name="newAssetType">The new asset type.</param>
        [ComponentMethodType("visible")]
        public abstract void ChangeAssetType(DBSession dbSession, Asset lockedAsset, AssetType oldAssetType, AssetType newAssetType);

        /// <summary>
        /// Handles the user changed.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="asset">The asset.</param>
        /// <param name="user">The user.</param>
        [ComponentMethodType("visible")]
        public abstract void HandleUserChanged(DBSession dbSession, Asset asset, User user);

        /// <summary>
        /// Returns the new filtered collection of IDs.
        /// From the provided collection of asset IDs, see if their type is supported for the retire operation.
        /// </summary>
        /// <param name="dbSession">The session.</param>
        /// <param name="assetIds">The asset ids.</param>
        [ComponentMethodType("visible")]
        public abstract IdCollection FindNotSystemTypeChangeableAssetsForAssetList(DBSession dbSession, IdCollection assetIds);


        /// <summary>
        /// Takes a full AssetType object rather than an id, so a caller first loads it, for example
        /// through GetAssetType.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void DeleteAssetType(DBSession dbSession, AssetType assetType);

        /// <summary>
        /// Makes a copy of the asset with specified ID and all its properties.
        /// New asset is being copied under same location, user and department
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="assetId">The Id of the Asset to make a copy of.</param>
        /// <param name="numberOfCopies">The number of copies.</param>
        /// <param name="copyItems">if set to <c>true</c> all items associated to the asset will be copied.</param>
        [ComponentMethodType("visible")]
        public abstract IdCollection CopyAsset(DBSession session, int assetId, int numberOfCopies, bool copyItems);


        /// <summary>
        /// Makes a copy of the asset and all its properties.
        /// New asset is being copied under same location, user and department
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="lockedAsset">The locked asset.</param>
        /// <param name="copyItems">if set to <c>true</c> all items associated to the asset will be copied.</param>
        [ComponentMethodType("visible")]
        public abstract IdCollection CopyAsset(DBSession session, Asset lockedAsset, int numberOfCopies, bool copyItems);

        /// <summary>
        /// Determines whether the specified asset can be copied.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="asset">The asset.</param>
        /// <returns>
        /// 	<c>true</c> if [is asset copieable] [the specified session]; otherwise, <c>false</c>.
        /// </returns>
        [ComponentMethodType("visible")]
        public abstract bool CanAssetBeCopied(DBSession session, Core.BOM.Inventory.Asset asset);

        /// <summary>
        /// Locks the assets.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="assetIds">The asset ids.</param>
        /// <param name="failedToLockIds">The failed to lock ids.</param>
        [ComponentMethodType("visible")]
        public abstract void LockAssets(DBSession session, IdCollection assetIds, out IdCollection failedToLockIds);

        /// <summary>
        /// Soft deletes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        [ComponentMethodType("visible")]
        public abstract void SoftDeleteItem(Item item);

        /// <summary>
        /// Soft deletes the specified items.
        /// </summary>
        /// <param name="items">The items.</param>
        [ComponentMethodType("visible")]
        public abstract void SoftDeleteItems(ItemCollection items);

        /// <summary>
        /// Restores the deleted item.
        /// </summary>
        /// <param name="item">The item.</param>
        [ComponentMethodType("visible")]
        public abstract void RestoreDeletedItem(Item item);

        /// <summary>
        /// The one visible method taking only a PropertyValue; with no session, whatever lookup it
        /// needs must come from the implementation itself.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract string GetProductNameForComponent(PropertyValue pv);

        /// <summary>
        /// Takes no DBSession, so the answer is computed from the asset, the property definition
        /// and the string value alone. Callers can ask this before TransferHardwareToItem, which
        /// takes the same three values plus a session.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract bool CanHardwareBeTransferedToItem(Core.BOM.Inventory.Asset asset, AssetPropertyDefinition propertyDefinition, string value);

        /// <summary>
        /// Overload without a destination. The overload that follows adds lockedDestinationAsset;
        /// both return the Item that results.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract Item TransferHardwareToItem(DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value);

        /// <summary>
        /// Same transfer with an explicit second locked asset as destination. The source and
        /// destination are separate parameters, and whether they may be the same asset is up to the
        /// subclass.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract Item TransferHardwareToItem(DBSession session, Asset lockedAsset, Asset lockedDestinationAsset, AssetPropertyDefinition propertyDefinition, string value);

        /// <summary>
        /// Shares the asset, property definition and value parameters with the transfer methods,
        /// plus the AssetType the new Asset should get; it returns that new Asset.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract Asset PromoteHardwareToAsset(DBSession session, Asset lockedAsset, AssetPropertyDefinition propertyDefinition, string value, AssetType assetTypeOfNewAsset);

        /// <summary>
        /// Starts from an Item instead of an asset property. The Item is not named as locked,
        /// unlike the asset parameters of the hardware methods.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract Asset PromoteItemToAsset(DBSession session, Item item, AssetType assetTypeOfNewAsset);

        /// <summary>
        /// Transfers the item to an asset.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="item">The item to transfer.</param>
        /// <param name="lockedAsset">The locked destination Asset.</param>
        [ComponentMethodType("visible")]
        public abstract void TransferItemToAsset(DBSession session, Item item, Asset lockedAsset);

        /// <summary>
        /// Transfers the item to unassigned.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="item">The item to transfer.</param>
        [ComponentMethodType("visible")]
        public abstract void TransferItemToUnassigned(DBSession session, Item item);

        /// <summary>
        /// Transfers the items to unassigned asset.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="itemIds">The items.</param>
        [ComponentMethodType("visible")]
        public abstract void TransferItemsToUnassigned(DBSession dbSession, ItemIdCollection itemIds);

        /// <summary>
        /// Transfers the items to unassigned in batch.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="itemIds">The items.</param>
        [ComponentMethodType("visible")]
        public abstract void TransferItemsToUnassignedInBatch(DBSession session, ItemIdCollection itemIds);

        /// <summary>
        /// Transfers the scanned devices to inventory.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="scannedDevices">The scanned devices.</param>
        [ComponentMethodType("visible")]
        public abstract void TransferScannedDevicesToInventory(DBSession session, ScannedDeviceCollection scannedDevices);

        /// <summary>
        /// Builds an Item on a locked asset from a Product. CopyProductInformation takes the same
        /// Product and an existing Item.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract Item CreateItemFromProduct(DBSession session, Asset lockedAsset, Product product);

        /// <summary>
        /// First step of a two-call search: the SearchHandler returned here is what
        /// GetInventorySearchResults later needs.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract SearchHandler SearchInventory(DBSession session, string searchTerms);

        /// <summary>
        /// Second step of the inventory search; it turns the SearchHandler from SearchInventory
        /// into a DataSet.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract DataSet GetInventorySearchResults(DBSession session, SearchHandler searchHandler);

        /// <summary>
        /// Creates the product.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void CreateProduct(DBSession session, Product product);

        /// <summary>
        /// Persists the product.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void PersistProduct(DBSession session, Product product, bool cascadeToAllItems);

        /// <summary>
        /// Copies the product information into the item.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void CopyProductInformation(DBSession session, Product product, Item item);

        /// <summary>
        /// Gets the attachment for the specified Asset.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract byte[] GetFileAttachment(Core.BOM.Inventory.Asset asset, string attachmentName);

        /// <summary>
        /// Deletes the specified attachment from the specified asset.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void DeleteFileAttachment(Core.BOM.Inventory.Asset asset, string attachmentName);

        /// <summary>
        /// Delete the attachment for the specified Asset.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void DeleteFileAttachments(Core.BOM.Inventory.Asset asset);

        /// <summary>
        /// Batch form of DeleteFileAttachments. Like the other attachment methods, it takes no
        /// DBSession, so it runs outside any session the caller holds.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void DeleteFileAttachments(AssetIdCollection assetIds);

        /// <summary>
        /// Creates the attachment for the specified Asset.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void CreateFileAttachment(byte[] fileContent, Core.BOM.Inventory.Asset asset, string attachmentName);

        /// <summary>
        /// Returns a DateTime rather than the new Audit. A caller that needs the audit object must
        /// fetch it separately, for example through GetAudit.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract DateTime CreateEmptyAudit(DBSession dbSession, Asset lockedAsset);

        /// <summary>
        /// Takes only a technician id and no session. ApplyBarCodeChanges has the same shape; this
        /// class does not enforce any order between the two.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void MatchBarCodeAssets(int techncianId);

        /// <summary>
        /// Session-less like MatchBarCodeAssets; the subclass obtains its own data access for it.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void ApplyBarCodeChanges(int technicianId);

        /// <summary>
        /// Parameterless check; its answer depends entirely on state held by the implementation.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract bool BarCodeDeviceLicensesAreExceeded();



        /// <summary>
        /// Returns plain strings in an IList rather than a typed collection; an empty list and a
        /// null result are both allowed by the signature.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract IList<string> GetValidBarCodeDeviceIds();

        /// <summary>
        /// Same arguments as the data access member FindPropertyDefinitions, but returns a single
        /// definition. How it picks one when several match is up to the implementation.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract AssetPropertyDefinition GetPropertyDefinition(DBSession dbSession, int id, string description);

        /// <summary>
        /// Returns the same collection type as the data access member FindComponentsByAssetType,
        /// keyed by a system asset type id.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract AssetComponentDefinitionCollection GetComponentsBySystemAssetTypeId(DBSession dbSession, int assetTypeId);

        /// <summary>
        /// Loads all asset definitions into cache. This method has to be called first before calling GetComponentsBySystemAssetTypeId().
        /// </summary>
        /// <param name="dbSession"></param>
        [ComponentMethodType("visible")]
        public abstract void LoadAllAssetComponents(DBSession dbSession);

        /// <summary>
        /// The caller passes the lookup collections along with the new user, namely locations,
        /// departments and department numbers. The two sibling update methods take the same
        /// department and department number collections.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void UpdateAssetAssociatedUser(DBSession session, Asset lockedAsset, UserInfo userInfo, LocationInfoCollection locationInfos, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos);

        /// <summary>
        /// Same collection parameters as UpdateAssetAssociatedUser, minus locations; the new
        /// department is a DepartmentInfo, not an id.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void UpdateAssetDepartment(DBSession session, Asset lockedAsset, DepartmentInfo department, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos);

        /// <summary>
        /// Completes the trio of locked-asset updates; only the value being changed differs from
        /// UpdateAssetDepartment.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void UpdateAssetDepartmentNumber(DBSession session, Asset lockedAsset, DepartmentNumberInfo departmentNumberInfo, DepartmentInfoCollection departmentInfos, DepartmentNumberInfoCollection departmentNumberInfos);

        /// <summary>
        /// ClearAuditQueue and PurgeAuditQueue have identical signatures, so any difference between
        /// them exists only in the subclass.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void ClearAuditQueue(DBSession dbSession);

        /// <summary>
        /// See ClearAuditQueue: same session-only signature, separate operation.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void PurgeAuditQueue(DBSession dbSession);

        /// <summary>
        /// Session-only maintenance call, shaped like the audit queue purge.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void PurgeScannedDeviceLog(DBSession dbSession);

        /// <summary>
        /// Acts on a locked asset without a session and returns nothing, so any persistence must
        /// come from a later call such as PersistAsset.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void RemovedAssociatedCompanyUniqueAssetId(Asset lockedAsset);

        /// <summary>
        /// The four LicenseAssetsFor and LicenseFor pairs use one shouldLicense flag instead of
        /// separate methods per direction, and each returns an int. Because failedToLockIds is an
        /// out parameter, the language requires this overload's implementation to assign it on
        /// every normal return.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int LicenseAssetsForFile(DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds);

        /// <summary>
        /// Shorter overload with no lock option and no out collection; it gives no report of
        /// per-asset lock failures.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int LicenseAssetsForFile(DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense);

        /// <summary>
        /// Program counterpart of LicenseAssetsForFile, with the same lock handling and out
        /// collection.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int LicenseAssetsForProgram(DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds);

        /// <summary>
        /// Program overload without lock reporting, mirroring the short file overload.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int LicenseAssetsForProgram(DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense);

        /// <summary>
        /// Reverses the direction of the asset methods: many file ids for one asset. There is no
        /// lock option here.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int LicenseFilesForAsset(DBSession dbSession, IdCollection fileIds, int assetId, bool shouldLicense);

        /// <summary>
        /// Many program ids for one asset; same shape as LicenseFilesForAsset.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int LicenseProgramsForAsset(DBSession dbSession, IdCollection programIds, int assetId, bool shouldLicense);

        // Search...
        [ComponentMethodType("visible")]
        public abstract SearchHandler SearchMasterItems(DBSession session, string searchTerms);

        /// <summary>
        /// Second step of the master item search; it takes the SearchHandler returned by
        /// SearchMasterItems.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract DataSet GetMasterItemSearchResults(DBSession session, SearchHandler searchHandler);

        /// <summary>
        /// Takes many asset ids and returns one int, so the result is a combined count rather than
        /// a count per asset.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int GetItemCountForAssets(DBSession dbSession, IdCollection assetIds);

        /// <summary>
        /// Takes the plain text and the key as strings and returns a string, with no session.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract string GetEncryptedAndEncodedPassword(string plainTextPassword, string encryptionKey);

        /// <summary>
        /// Takes three plain int ids rather than objects, so no locked Asset is passed in.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void MergeScannedDevice(DBSession dbSession, int scannedDeviceID, int assetID, int assetTypeID);

        /// <summary>
        /// Builds a PropertySnapShot from an Audit; GetPropertyValueForEdit takes the same audit
        /// plus one property value id.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract PropertySnapShot GetPropertySnapShot(DBSession dbSession, Audit audit);

        /// <summary>
        /// Narrows GetPropertySnapShot's input to a single PropertyValue picked by id.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract PropertyValue GetPropertyValueForEdit(DBSession dbSession, Audit audit, int propertyValueId);
        /// <summary>
        /// Asset-specific form; the computer and all-types variants below take only a session.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract AssetTypeInfoCollection GetHierarchicalAssetTypeInfos(DBSession dbSession, Asset asset);

        /// <summary>
        /// Session-only variant restricted to the computer hierarchy; compare
        /// GetAllComputerAssetIds in the data access region.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract AssetTypeInfoCollection GetComputerHierarchicalAssetTypeInfos(DBSession dbSession);

        /// <summary>
        /// Takes a bare asset type id and no session, so the implementation resolves the name from
        /// data it already holds.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract string BuildAssetTypeName(int assetTypeId);
        /// <summary>
        /// Widest of the three hierarchy queries, returning every asset type info.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract AssetTypeInfoCollection GetAllHierarchicalAssetTypeInfos(DBSession dbSession);

        /// <summary>
        /// Retire counterpart of DeleteAssetsInBatch with the same two out collections. As with any
        /// out parameter, the implementation must assign both before returning normally.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void RetireAssetsInBatch(DBSession dbSession, IdCollection assetIds, DateTime retireDateTime, bool acquireLockFirst, out IdCollection failedToLockIds, out IdCollection failedToLockSoftwareTitleAssetIds);

        /// <summary>
        /// Session-only count; the missing variant adds a date filter.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int DiscoveredAssetsNewCount(DBSession dbSession);

        /// <summary>
        /// Discovereds the assets missing count.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="missingSinceDateTimeString">The missing since date time.</param>
        /// <returns></returns>
        [ComponentMethodType("visible")]
        public abstract int DiscoveredAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString);

        /// <summary>
        /// Barcodeds the assets new count.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        [ComponentMethodType("visible")]
        public abstract int BarcodedAssetsNewCount(DBSession dbSession, string filter);

        /// <summary>
        /// Takes its cut-off date as a string, like DiscoveredAssetsMissingCount, so parsing and
        /// its format are the implementation's job.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int BarcodedAssetsMissingCount(DBSession dbSession, string missingSinceDateTimeString);

        /// <summary>
        /// AllAuditedAssetsCount and AssetsAuditedFirstTimeCount share a signature, and this class
        /// ties no relation between the two results.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int AllAuditedAssetsCount(DBSession dbSession);

        /// <summary>
        /// Same shape as AllAuditedAssetsCount; the count is a separate abstract query.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int AssetsAuditedFirstTimeCount(DBSession dbSession);

        /// <summary>
        /// Reads the purge queue as an IdCollection. PurgeAssetAuditHistory takes one int, so
        /// purging every queued id means one call per id.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract IdCollection GetAssetsFromAuditHistoryPurgeQueue(DBSession dbSession);

        /// <summary>
        /// Adds the given ids to the queue and returns an int; AddAllAssetsToAuditHistoryPurgeQueue
        /// does the same without a list.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int AddAssetsToAuditHistoryPurgeQueue(DBSession dbSession, IdCollection assetIds);

        /// <summary>
        /// Session-only version of the add; the caller does not pass which assets.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int AddAllAssetsToAuditHistoryPurgeQueue(DBSession dbSession);

        /// <summary>
        /// Purges a single id. See GetAssetsFromAuditHistoryPurgeQueue for how queued ids are read.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract void PurgeAssetAuditHistory(DBSession dbSession, int id);

        /// <summary>
        /// The total, allocated and available license counts are three independent abstract
        /// members; any arithmetic link between them is kept only by the implementation.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int GetTotalRemoteControlLicenseCount(DBSession session);

        /// <summary>
        /// Allocated count, same session-only shape as the total.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int GetAllocatedRemoteControlLicenseCount(DBSession session);

        /// <summary>
        /// Available count; this class does not compute it from the other two.
        /// </summary>
        [ComponentMethodType("visible")]
        public abstract int GetAvailableRemoteControlLicenseCount(DBSession session);

        /// <summary>
        /// Gets the asset preview.
        /// </summary>
        /// <param name="dbSession">The db session.</param>
        /// <param name="assetId">The asset id.</param>
        /// <param name="isComputer">if set to <c>true</c> [is computer].</param>
        /// <returns></returns>
        [ComponentMethodType("visible")]
        public abstract string GetAssetPreview(DBSession dbSession, int assetId, bool isComputer);

        /// <summary>
        /// Implement for desired behaviour when initializing the component.
        /// </summary>
        public abstract void OnInit(object initData); // callback to initialization of the component, the component should be considered as inoperable untill successful completion.

        /// <summary>
        /// Implement for desired behaviour when reinitizaling the component.
        /// </summary>
        public abstract void OnReinit(object initData); // callback to reinitialization of the component, the component should be able to support reinitialization any time and go back into operation.
        /// <summary>
        /// OnRegister, OnRelease, OnDispose, GetInstanceInformation and Dispose belong to the
        /// component lifecycle. Like OnInit and OnReinit, they carry no ComponentMethodType
        /// attribute.
        /// </summary>
        public abstract void OnRegister();
        public abstract void OnRelease();
        public abstract void OnDispose();
        /// <summary>
        /// Returns InstanceInformation and takes no arguments, so it reports the state of the
        /// implementing instance.
        /// </summary>
        public abstract InstanceInformation GetInstanceInformation();
        /// <summary>
        /// Abstract here next to OnDispose; both must be implemented, and this class sets no order
        /// between them.
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// Gets or sets the observer.
        /// </summary>
        /// <value>The observer.</value>
        public abstract AbstractInventoryObserver Observer { get; set; }

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        public abstract string Host { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public abstract int Port { get; set; }


        #endregion


        #region Abstract Data Access Methods

/// <summary>
/// Data access members carry no ComponentMethodType attribute. Each name matches the third argument
/// of a DAOMethodAttribute on the class. This GetFiles takes an asset id and a categorization and
/// returns AuditedFileCollection; the other GetFiles takes an IdCollection and returns
/// FileCollection.
/// </summary>
public abstract AuditedFileCollection GetFiles(DBSession session, int assetId, SoftwareStatusCategorization softwareStatusCategorization);
        public abstract AssetCollection GetAllAssetsByFileId(DBSession session, int fileId);
        public abstract AssetInfoCollection GetAllAssetInfos(DBSession session);
        public abstract AssetCollection GetIgnoredAssets(DBSession session);
        public abstract AssetInfo GetAssetInfo(DBSession session, object id);
        /// <summary>
        /// LockAsset and UnlockAsset return bool, so a failed lock shows up as false in the return
        /// value.
        /// </summary>
        public abstract bool LockAsset(DBSession session, Asset lockableObject);
        public abstract bool UnlockAsset(DBSession session, Asset lockableObject);
        public abstract AssetCollection GetAssociatedAssets(DBSession session, User user);
        public abstract AssetInfoCollection GetAssetInfos(DBSession session, AssetInfoIdCollection ids);
        public abstract AssetInfoCollection GetAssetInfos(DBSession session, BrariVan.Core.BOM.Administration.User user);
        /// <summary>
        /// One of four Convert overloads. The argument type, AssetInfo, AssetTypeInfo, ProductInfo
        /// or ProductTypeInfo, decides which runs and which full object comes back.
        /// </summary>
        public abstract Asset Convert(DBSession session, AssetInfo info);
        public abstract AssetCollection GetMissingAssets(DBSession session, DateTime missingDate);
        /// <summary>
        /// Returns the non-generic IList, so callers must cast each element; its element type is
        /// not fixed by this signature.
        /// </summary>
        public abstract System.Collections.IList GetAllComputerAssetIds(DBSession session);
        /// <summary>
        /// Takes the asset ids plus a systemTypeId. FindNotSystemTypeChangeableAssetsForAssetList
        /// works on the same kind of id list without a type id.
        /// </summary>
        public abstract IdCollection FindAssetsWithSystemTypeToChangeForAssetList(DBSession session, IdCollection ids, int systemTypeId);
        /// <summary>
        /// Two GetAsset overloads: this one has no lock flag; the next adds obtainLock.
        /// </summary>
        public abstract Asset GetAsset(DBSession session, object id);
        /// <summary>
        /// The obtainLock flag is the only difference from the two-argument GetAsset, and it maps
        /// to AssetDAO.Retrieve with a Boolean parameter.
        /// </summary>
        public abstract Asset GetAsset(DBSession session, object id, bool obtainLock);



        /// <summary>
        /// Fetches many permissions at once by ids; GetAssetPermission fetches one by an object id.
        /// </summary>
        public abstract AssetPermissionCollection GetAssetPermissions(DBSession session, IdCollection ids);
        public abstract AssetTypeCollection FindAssetTypesByName(DBSession session, String name);
        public abstract AssetTypeCollection FindAssetTypesByNameAndParent(DBSession session, String name, Object parent);
        public abstract AssetTypeCollection GetAllAssetTypes(DBSession session);
        public abstract AssetTypeInfoCollection GetAllAssetTypeInfos(DBSession session);
        public abstract AssetType GetAssetType(DBSession session, object id);
        public abstract AssetTypeInfo GetAssetTypeInfo(DBSession session, object id);
        /// <summary>
        /// AssetTypeInfo overload of Convert, chosen by the compiler from the argument's static
        /// type.
        /// </summary>
        public abstract AssetType Convert(DBSession session, AssetTypeInfo info);

        /// <summary>
        /// Takes an AssetType and returns nothing, like the other Persist members here.
        /// </summary>
        public abstract void PersistAssetType(DBSession session, AssetType o);
        public abstract AssetTypeCollection GetRootAssetTypes(DBSession session);
        public abstract Audit GetAudit(DBSession session, object id);
        public abstract AuditQueue GetAuditQueue(DBSession session, object id);
        public abstract void PersistAuditedFile(DBSession session, AuditedFile o);
        public abstract void PersistAuditedSoftware(DBSession session, AuditedSoftware o);
        public abstract int GetLicensedProgramInstallationsCount(DBSession session, int programId);
        public abstract int GetUnLicensedProgramInstallationsCount(DBSession session, int programId);
        public abstract AssetAutoLogEntryCollection GetAllAutoLogEntries(DBSession session);
        public abstract AutoLogEntryCollection GetAllAssetAutoLogEntries(DBSession session, int assetId);
        /// <summary>
        /// FileCollection form of GetFiles; the IdCollection parameter is what separates it from
        /// the asset-based overload.
        /// </summary>
        public abstract FileCollection GetFiles(DBSession session, IdCollection ids);
        public abstract File GetFile(DBSession session, object id);
        public abstract void PersistFile(DBSession session, File o);
        public abstract int GetLicensedFileInstallationsCount(DBSession session, int fileId);
        public abstract int GetUnLicensedFileInstallationsCount(DBSession session, int fileId);
        public abstract InstalledSoftwareCollection GetInstalledSoftwares(DBSession session, IdCollection ids);
        public abstract InstalledSoftware GetInstalledSoftware(DBSession session, object id);
        public abstract void PersistInstalledSoftware(DBSession session, InstalledSoftware o);
        public abstract void PersistItem(DBSession session, Item o);
        public abstract Item GetItem(DBSession session, object id);
        public abstract ItemCollection FindItemsBySerialNumber(DBSession session, string serialNumber);
        public abstract void UpdateProduct(DBSession session, Product o);
        /// <summary>
        /// Two-argument PersistProduct for data access. The three-argument PersistProduct in the
        /// visible region adds cascadeToAllItems; both share one method name.
        /// </summary>
        public abstract void PersistProduct(DBSession session, Product o);
        public abstract void DeleteProduct(DBSession session, Product o);
        public abstract Product GetProduct(DBSession session, object id);
        /// <summary>
        /// Looks a product up by description and product type, both strings, and maps to
        /// ProductDAO.Get with two String parameters.
        /// </summary>
        public abstract Product GetProduct(DBSession session, string productDescription, string productType);
        public abstract ProductCollection GetAllProducts(DBSession session);
        public abstract ProductCollection FindProductsByName(DBSession session, String productName);
        public abstract ProductInfoCollection GetAllProductInfos(DBSession session);
        public abstract Product Convert(DBSession session, ProductInfo info);
        public abstract ProductInfo GetProductInfo(DBSession session, object id);
        public abstract ProductTypeInfoCollection GetAllProductTypeInfos(DBSession session);
        public abstract ProductType Convert(DBSession session, ProductTypeInfo info);
        /// <summary>
        /// Returns object, while the Persist, Update and Delete members for ProductType return
        /// void.
        /// </summary>
        public abstract object CreateProductType(DBSession session, ProductType o);
        public abstract void PersistProductType(DBSession session, ProductType o);
        public abstract void UpdateProductType(DBSession session, ProductType o);
        public abstract void DeleteProductType(DBSession session, ProductType o);
        /// <summary>
        /// Overload picking: a call with a string argument binds to GetProductType(DBSession,
        /// string) at compile time, because string is more specific than object. To reach this id
        /// overload with a string id, cast it to object.
        /// </summary>
        public abstract ProductType GetProductType(DBSession session, object id);
        public abstract ProductTypeInfo GetProductTypeInfo(DBSession session, object id);
        /// <summary>
        /// Name-based lookup; see the note on the object overload for how the compiler chooses
        /// between the two.
        /// </summary>
        public abstract ProductType GetProductType(DBSession session, string name);
        public abstract ProductTypeCollection GetAllProductTypes(DBSession session);
        public abstract ProductTypeInfoCollection FindProductTypesByName(DBSession session, String productName);
        /// <summary>
        /// Returns every match for the id and description, whereas GetPropertyDefinition returns a
        /// single definition.
        /// </summary>
        public abstract AssetPropertyDefinitionCollection FindPropertyDefinitions(DBSession session, int id, string description);
        /// <summary>
        /// The visible GetComponentsBySystemAssetTypeId returns the same collection type for a
        /// system asset type id.
        /// </summary>
        public abstract AssetComponentDefinitionCollection FindComponentsByAssetType(DBSession session, int systemAssetTypeId);
        public abstract AuditTypeCollection GetAllAuditTypes(DBSession session);
        public abstract SoftwareTypeCollection GetAllSoftwareTypes(DBSession session);
        public abstract SoftwareStatusTypeCollection GetAllSoftwareStatusTypes(DBSession session);
        /// <summary>
        /// GetNewScannedDevice, GetMatchedScannedDevice and GetIgnoredScannedDevice are three
        /// separate session-only queries over scanned devices; GetScannedDevice fetches one by id.
        /// </summary>
        public abstract ScannedDeviceCollection GetNewScannedDevice(DBSession session);
        public abstract ScannedDeviceCollection GetMatchedScannedDevice(DBSession session);
        public abstract ScannedDeviceCollection GetIgnoredScannedDevice(DBSession session);
        public abstract ScannedDevice GetScannedDevice(DBSession session, object id);
        public abstract ImageCollection GetAllImages(DBSession session);
        public abstract void PersistImage(DBSession session, Image o);
        public abstract AssetTagLink GetAssetTagLink(DBSession session, object id);
        /// <summary>
        /// Looks up an AssetTagLink by an int capture log id instead of the object id used by
        /// GetAssetTagLink.
        /// </summary>
        public abstract AssetTagLink GetByCaptureLogId(DBSession session, int captureLogId);
        /// <summary>
        /// FindTitlesForFile and FindTitlesForProgram both return SoftwareTitleCollection, for a
        /// file id and a program id respectively.
        /// </summary>
        public abstract SoftwareTitleCollection FindTitlesForFile(DBSession session, int fileId);
        public abstract SoftwareTitleCollection FindTitlesForProgram(DBSession session, int programId);
        /// <summary>
        /// Six parallel getters, one per configuration data type, each taking only a session and
        /// returning a ConfigurationDataType.
        /// </summary>
        public abstract ConfigurationDataType GetVarCharDataType(DBSession session);
        public abstract ConfigurationDataType GetIntDataType(DBSession session);
        public abstract ConfigurationDataType GetFloatDataType(DBSession session);
        public abstract ConfigurationDataType GetDateDataType(DBSession session);
        public abstract ConfigurationDataType GetDateTimeDataType(DBSession session);
        public abstract ConfigurationDataType GetTextDataType(DBSession session);
        /// <summary>
        /// Persist, Delete, Get and GetAll for ApplicationServiceVersion all map to
        /// ApplicationServiceVersionDAO.
        /// </summary>
        public abstract void PersistApplicationServiceVersion(DBSession session, ApplicationServiceVersion o);
        public abstract void DeleteApplicationServiceVersion(DBSession session, ApplicationServiceVersion o);
        public abstract ApplicationServiceVersion GetApplicationServiceVersion(DBSession session, object id);
        public abstract ApplicationServiceVersionCollection GetAllApplicationServiceVersions(DBSession session);
        public abstract void PersistApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o);
        public abstract void DeleteApplicationServiceInstallation(DBSession session, ApplicationServiceInstallation o);
        public abstract ApplicationServiceInstallation GetApplicationServiceInstallation(DBSession session, object id);
        public abstract ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations(DBSession session);
        /// <summary>
        /// Asset-filtered overload, mapped to GetAllByAssetId. It differs from the session-only
        /// overload by the int parameter.
        /// </summary>
        public abstract ApplicationServiceInstallationCollection GetAllApplicationServiceInstallations(DBSession session, int assetId);
        /// <summary>
        /// Single-permission lookup by object id; see GetAssetPermissions for the batch form.
        /// </summary>
        public abstract AssetPermission GetAssetPermission(DBSession session, object id);
        /// <summary>
        /// GetInstalledFileCount and GetInstalledSoftwareCount fetch count objects by an object id
        /// through their own DAOs.
        /// </summary>
        public abstract InstalledFileCount GetInstalledFileCount(DBSession session, object id);
        public abstract InstalledSoftwareCount GetInstalledSoftwareCount(DBSession session, object id);
        #endregion
    }

    #endregion
}
