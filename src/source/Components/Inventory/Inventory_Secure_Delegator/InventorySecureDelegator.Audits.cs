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
        #region Audits, Queues, Discovery and Barcode (J13-J14)

        public int GetAuditCount(SecurityCredentials credentials, DBSession session, Asset asset)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: GetAuditCount");
        }

        public int GetLicensedAuditCount(SecurityCredentials credentials, DBSession session, Asset asset)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: GetLicensedAuditCount");
        }

        public void TransferScannedDevicesToInventory(SecurityCredentials credentials, DBSession session, ScannedDeviceCollection scannedDevices)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: TransferScannedDevicesToInventory");
        }

        public DateTime CreateEmptyAudit(SecurityCredentials credentials, DBSession dbSession, Asset lockedAsset)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: CreateEmptyAudit");
        }

        public void MatchBarCodeAssets(SecurityCredentials credentials, int techncianId)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: MatchBarCodeAssets");
        }

        public void ApplyBarCodeChanges(SecurityCredentials credentials, int technicianId)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: ApplyBarCodeChanges");
        }

        public bool BarCodeDeviceLicensesAreExceeded(SecurityCredentials credentials)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: BarCodeDeviceLicensesAreExceeded");
        }

        public IList<String> GetValidBarCodeDeviceIds(SecurityCredentials credentials)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: GetValidBarCodeDeviceIds");
        }

        public void ClearAuditQueue(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: ClearAuditQueue");
        }

        public void PurgeAuditQueue(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: PurgeAuditQueue");
        }

        public void PurgeScannedDeviceLog(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: PurgeScannedDeviceLog");
        }

        public void MergeScannedDevice(SecurityCredentials credentials, DBSession dbSession, int scannedDeviceID, int assetID, int assetTypeID)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: MergeScannedDevice");
        }

        public int DiscoveredAssetsNewCount(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: DiscoveredAssetsNewCount");
        }

        public int DiscoveredAssetsMissingCount(SecurityCredentials credentials, DBSession dbSession, String missingSinceDateTimeString)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: DiscoveredAssetsMissingCount");
        }

        public int BarcodedAssetsNewCount(SecurityCredentials credentials, DBSession dbSession, String filter)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: BarcodedAssetsNewCount");
        }

        public int BarcodedAssetsMissingCount(SecurityCredentials credentials, DBSession dbSession, String missingSinceDateTimeString)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: BarcodedAssetsMissingCount");
        }

        public int AllAuditedAssetsCount(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: AllAuditedAssetsCount");
        }

        public int AssetsAuditedFirstTimeCount(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: AssetsAuditedFirstTimeCount");
        }

        public IdCollection GetAssetsFromAuditHistoryPurgeQueue(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: GetAssetsFromAuditHistoryPurgeQueue");
        }

        public int AddAssetsToAuditHistoryPurgeQueue(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: AddAssetsToAuditHistoryPurgeQueue");
        }

        public int AddAllAssetsToAuditHistoryPurgeQueue(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            throw new NotImplementedException("J13-J14: AddAllAssetsToAuditHistoryPurgeQueue");
        }

        public void PurgeAssetAuditHistory(SecurityCredentials credentials, DBSession dbSession, int id)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            throw new NotImplementedException("J13-J14: PurgeAssetAuditHistory");
        }

        #endregion
    }
}
