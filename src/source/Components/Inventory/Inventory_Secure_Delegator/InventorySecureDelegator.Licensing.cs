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
        #region Software Licensing, Attachments and Preview (J15-J16)

        public byte[] GetFileAttachment(SecurityCredentials credentials, Asset asset, string attachmentName)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: GetFileAttachment");
        }

        public void DeleteFileAttachment(SecurityCredentials credentials, Asset asset, string attachmentName)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: DeleteFileAttachment");
        }

        public void DeleteFileAttachments(SecurityCredentials credentials, Asset asset)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: DeleteFileAttachments");
        }

        public void DeleteFileAttachments(SecurityCredentials credentials, AssetIdCollection assetIds)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: DeleteFileAttachments");
        }

        public void CreateFileAttachment(SecurityCredentials credentials, byte[] fileContent, Asset asset, string attachmentName)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: CreateFileAttachment");
        }

        public int LicenseAssetsForFile(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: LicenseAssetsForFile");
        }

        public int LicenseAssetsForFile(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: LicenseAssetsForFile");
        }

        public int LicenseAssetsForProgram(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: LicenseAssetsForProgram");
        }

        public int LicenseAssetsForProgram(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: LicenseAssetsForProgram");
        }

        public int LicenseFilesForAsset(SecurityCredentials credentials, DBSession dbSession, IdCollection fileIds, int assetId, bool shouldLicense)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: LicenseFilesForAsset");
        }

        public int LicenseProgramsForAsset(SecurityCredentials credentials, DBSession dbSession, IdCollection programIds, int assetId, bool shouldLicense)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: LicenseProgramsForAsset");
        }

        public string GetEncryptedAndEncodedPassword(SecurityCredentials credentials, string plainTextPassword, string encryptionKey)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: GetEncryptedAndEncodedPassword");
        }

        public int GetTotalRemoteControlLicenseCount(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: GetTotalRemoteControlLicenseCount");
        }

        public int GetAllocatedRemoteControlLicenseCount(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: GetAllocatedRemoteControlLicenseCount");
        }

        public int GetAvailableRemoteControlLicenseCount(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: GetAvailableRemoteControlLicenseCount");
        }

        public string GetAssetPreview(SecurityCredentials credentials, DBSession dbSession, int assetId, bool isComputer)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            throw new NotImplementedException("J15-J16: GetAssetPreview");
        }

        #endregion
    }
}
