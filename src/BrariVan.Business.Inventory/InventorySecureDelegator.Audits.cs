/*
 * Audit, scanned-device and barcode operations on InventorySecureDelegator. Each public method
 * first demands an InventorySecurableOperations permission: Audit for all of them except
 * PurgeAssetAuditHistory, which demands DeleteAsset. The work then goes through DAO singletons.
 * Methods that take a DBSession use the caller's session and never call SaveChanges.
 * MatchBarCodeAssets and ApplyBarCodeChanges open their own session from the credentials and save
 * it once at the end. A barcode tag link moves from unmatched to matched in MatchBarCodeAssets,
 * then to applied in ApplyBarCodeChanges, so the two calls only have an effect in that order.
 * Counts and filters load whole tables with FindAll and work in memory with LINQ.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Barcode;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Barcode;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Licensing;

namespace BrariVan.Business.Inventory
{
    public partial class InventorySecureDelegator
    {
        #region Audit Operations

        /// <summary>
        /// Counts every audit stored for the asset, whatever its license state; a null asset fails
        /// on asset.Id after the permission check.
        /// </summary>
        public int GetAuditCount(SecurityCredentials credentials, DBSession session, Asset asset)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AuditsOf(session, asset.Id).Count;
        }

        /// <summary>
        /// Same audit set as GetAuditCount, counting only audits whose IsLicensed flag is set.
        /// </summary>
        public int GetLicensedAuditCount(SecurityCredentials credentials, DBSession session, Asset asset)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AuditsOf(session, asset.Id).Count(a => a.IsLicensed);
        }

        /// <summary>
        /// Each scanned device gets a new asset of its own asset type, named after the device and
        /// with no property values, and is then marked Matched to that asset; an empty collection
        /// does nothing.
        /// </summary>
        public void TransferScannedDevicesToInventory(SecurityCredentials credentials, DBSession session, ScannedDeviceCollection scannedDevices)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            foreach (ScannedDevice scannedDevice in scannedDevices)
            {
                Asset asset = CreateAsset(session, AssetTypeDAO.Instance().Retrieve(session, scannedDevice.AssetTypeId), scannedDevice.Name, new PropertyValueCollection());
                MatchScannedDevice(session, scannedDevice, asset.Id, scannedDevice.AssetTypeId);
            }
        }

        /// <summary>
        /// The audit carries only the asset id and the local time of the call; the returned value
        /// is that same Date, so the caller can identify the audit just written.
        /// </summary>
        public DateTime CreateEmptyAudit(SecurityCredentials credentials, DBSession dbSession, Asset lockedAsset)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            Audit audit = new Audit();
            audit.AssetId = lockedAsset.Id;
            audit.Date = DateTime.Now;
            AuditDAO.Instance().Persist(dbSession, audit);
            return audit.Date;
        }

        /// <summary>
        /// Links are compared against one snapshot of all assets loaded up front; a link with no
        /// matching asset stays unmatched so a later call can retry it.
        /// </summary>
        public void MatchBarCodeAssets(SecurityCredentials credentials, int techncianId)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            using (DBSession session = DBSession.OpenNew(credentials).Connect())
            {
                List<Asset> assets = AssetDAO.Instance().FindAll(session);
                foreach (AssetTagLink link in AssetTagLinkDAO.Instance().FindAll(session).Where(l => l.TechnicianId == techncianId && !l.IsMatched))
                {
                    // BarCode is compared to CompanyUniqueAssetId with exact string equality; if
                    // several non-deleted assets share the id, the first one in FindAll order
                    // wins.
                    Asset asset = assets.FirstOrDefault(a => !a.IsDeleted && a.CompanyUniqueAssetId == link.BarCode);
                    if (asset != null)
                    {
                        link.AssetId = asset.Id;
                        link.IsMatched = true;
                        AssetTagLinkDAO.Instance().Update(session, link);
                    }
                }
                session.SaveChanges();
            }
        }

        /// <summary>
        /// Writes the scanned location of each matched, not yet applied link of the technician onto
        /// its asset, and saves everything once at the end.
        /// </summary>
        public void ApplyBarCodeChanges(SecurityCredentials credentials, int technicianId)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            using (DBSession session = DBSession.OpenNew(credentials).Connect())
            {
                // Ordering by ScanDate makes the latest scan win when links share an asset: scans
                // at 09:00 in room A and 10:00 in room B leave the asset in room B.
                foreach (AssetTagLink link in AssetTagLinkDAO.Instance().FindAll(session).Where(l => l.TechnicianId == technicianId && l.IsMatched && !l.IsApplied).OrderBy(l => l.ScanDate))
                {
                    Asset asset = AssetDAO.Instance().Retrieve(session, link.AssetId);
                    // A link whose asset is gone, deleted or cannot be locked is skipped and stays
                    // unapplied, so a later call can pick it up again.
                    if (asset != null && !asset.IsDeleted && AssetDAO.Instance().Lock(session, asset))
                    {
                        asset.Location = link.Location;
                        AssetDAO.Instance().Update(session, asset);
                        link.IsApplied = true;
                        AssetTagLinkDAO.Instance().Update(session, link);
                    }
                }
                session.SaveChanges();
            }
        }

        /// <summary>
        /// Compares the number of distinct devices that captured tags with the licensed count: 3
        /// devices against 2 licenses gives true, 2 against 2 gives false.
        /// </summary>
        public bool BarCodeDeviceLicensesAreExceeded(SecurityCredentials credentials)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return BarCodeDeviceIdsInUse(credentials).Count > LicenseService.GetLicenseCount(_barCodeDeviceLicenseFeature);
        }

        /// <summary>
        /// Keeps, in first-seen order, only the device ids that LicenseService reports as licensed
        /// for the barcode device feature.
        /// </summary>
        public IList<String> GetValidBarCodeDeviceIds(SecurityCredentials credentials)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return BarCodeDeviceIdsInUse(credentials).Where(d => LicenseService.IsDeviceLicensed(_barCodeDeviceLicenseFeature, d)).ToList();
        }

        /// <summary>
        /// Deletes every audit queue entry, processed or not.
        /// </summary>
        public void ClearAuditQueue(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            DeleteAuditQueueEntries(dbSession, q => true);
        }

        /// <summary>
        /// Deletes only the audit queue entries already marked processed and leaves pending ones in
        /// place.
        /// </summary>
        public void PurgeAuditQueue(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            DeleteAuditQueueEntries(dbSession, q => q.IsProcessed);
        }

        /// <summary>
        /// Deletes every scanned device in every state: new, matched and ignored alike.
        /// </summary>
        public void PurgeScannedDeviceLog(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            foreach (ScannedDevice scannedDevice in ScannedDeviceDAO.Instance().FindAll(dbSession))
            {
                ScannedDeviceDAO.Instance().Delete(dbSession, scannedDevice);
            }
        }

        /// <summary>
        /// Only the scanned device and the asset are checked for existence; assetTypeID is written
        /// as given.
        /// </summary>
        public void MergeScannedDevice(SecurityCredentials credentials, DBSession dbSession, int scannedDeviceID, int assetID, int assetTypeID)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            ScannedDevice scannedDevice = ScannedDeviceDAO.Instance().Retrieve(dbSession, scannedDeviceID);
            if (scannedDevice == null || AssetDAO.Instance().Retrieve(dbSession, assetID) == null)
            {
                throw new InventoryException(InventoryErrorCode.MergeScannedDeviceFailed);
            }
            MatchScannedDevice(dbSession, scannedDevice, assetID, assetTypeID);
        }

        /// <summary>
        /// Number of scanned devices that the DAO's GetNew returns.
        /// </summary>
        public int DiscoveredAssetsNewCount(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return ScannedDeviceDAO.Instance().GetNew(dbSession).Count;
        }

        /// <summary>
        /// Feeds each matched device's asset id and last scan time to CountMissingSince.
        /// </summary>
        public int DiscoveredAssetsMissingCount(SecurityCredentials credentials, DBSession dbSession, String missingSinceDateTimeString)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return CountMissingSince(ScannedDeviceDAO.Instance().GetMatched(dbSession).Select(d => new KeyValuePair<int, DateTime>(d.AssetId, d.LastScanDate)), missingSinceDateTimeString);
        }

        /// <summary>
        /// Counts distinct barcodes among unmatched links. A null filter counts all of them;
        /// otherwise only barcodes with that ordinal prefix count, so "A1", "A1" and "B2" with
        /// filter "A" give 1.
        /// </summary>
        public int BarcodedAssetsNewCount(SecurityCredentials credentials, DBSession dbSession, String filter)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AssetTagLinkDAO.Instance().FindAll(dbSession).Where(l => !l.IsMatched && (filter == null || l.BarCode.StartsWith(filter, StringComparison.Ordinal))).Select(l => l.BarCode).Distinct().Count();
        }

        /// <summary>
        /// Same missing-asset rule as DiscoveredAssetsMissingCount, with the scan dates of matched
        /// tag links.
        /// </summary>
        public int BarcodedAssetsMissingCount(SecurityCredentials credentials, DBSession dbSession, String missingSinceDateTimeString)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return CountMissingSince(AssetTagLinkDAO.Instance().FindAll(dbSession).Where(l => l.IsMatched).Select(l => new KeyValuePair<int, DateTime>(l.AssetId, l.ScanDate)), missingSinceDateTimeString);
        }

        /// <summary>
        /// Non-deleted assets with at least one audit.
        /// </summary>
        public int AllAuditedAssetsCount(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AuditCountsOfAssets(dbSession).Count(c => c > 0);
        }

        /// <summary>
        /// Non-deleted assets with exactly one audit.
        /// </summary>
        public int AssetsAuditedFirstTimeCount(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AuditCountsOfAssets(dbSession).Count(c => c == 1);
        }

        /// <summary>
        /// Collects the asset id of every stored purge queue entry, in FindAll order.
        /// </summary>
        public IdCollection GetAssetsFromAuditHistoryPurgeQueue(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            IdCollection assetIds = new IdCollection();
            assetIds.AddRange(AuditHistoryPurgeQueueEntryDAO.Instance().FindAll(dbSession).Select(e => e.AssetId));
            return assetIds;
        }

        /// <summary>
        /// Returns how many of the given ids were newly queued; ids already queued add nothing.
        /// </summary>
        public int AddAssetsToAuditHistoryPurgeQueue(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AddToAuditHistoryPurgeQueue(dbSession, assetIds);
        }

        /// <summary>
        /// Offers every asset id, deleted assets included, to the purge queue.
        /// </summary>
        public int AddAllAssetsToAuditHistoryPurgeQueue(SecurityCredentials credentials, DBSession dbSession)
        {
            InventorySecurableOperations.Audit.Demand(credentials);

            return AddToAuditHistoryPurgeQueue(dbSession, AssetDAO.Instance().FindAll(dbSession).Select(a => a.Id));
        }

        /// <summary>
        /// Demands DeleteAsset, not Audit. Keeps the most recent audit, deletes the rest, then
        /// removes the asset's purge queue entries. The entries are removed even when the asset has
        /// one audit or none.
        /// </summary>
        public void PurgeAssetAuditHistory(SecurityCredentials credentials, DBSession dbSession, int id)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            // The latest audit is the asset's current state; the older ones are its history.
            foreach (Audit audit in AuditsOf(dbSession, id).OrderByDescending(a => a.Date).Skip(1))
            {
                // OrderByDescending is stable, so when several audits share the latest Date, the
                // first of them in FindAll order is the one kept.
                AuditDAO.Instance().Delete(dbSession, audit);
            }
            foreach (AuditHistoryPurgeQueueEntry entry in AuditHistoryPurgeQueueEntryDAO.Instance().FindAll(dbSession).Where(e => e.AssetId == id))
            {
                AuditHistoryPurgeQueueEntryDAO.Instance().Delete(dbSession, entry);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Feature key passed to LicenseService for both the licensed count and the per-device
        /// license check.
        /// </summary>
        private const string _barCodeDeviceLicenseFeature = "BarCodeDevice";

        /// <summary>
        /// The audits of one asset.
        /// </summary>
        private static List<Audit> AuditsOf(DBSession session, int assetId)
        {
            // Loads the whole audit table and filters it in memory; each call queries again.
            return AuditDAO.Instance().FindAll(session).Where(a => a.AssetId == assetId).ToList();
        }

        /// <summary>
        /// How many audits each asset that is not deleted has.
        /// </summary>
        private static List<int> AuditCountsOfAssets(DBSession session)
        {
            // One entry per non-deleted asset, zeros included: assets with 2, 1 and 0 audits give
            // [2, 1, 0], which counts 2 as audited and 1 as audited for the first time.
            List<Audit> audits = AuditDAO.Instance().FindAll(session);
            return AssetDAO.Instance().FindAll(session).Where(a => !a.IsDeleted).Select(a => audits.Count(x => x.AssetId == a.Id)).ToList();
        }

        /// <summary>
        /// Removes each audit queue entry that the predicate accepts, through the caller's session.
        /// </summary>
        private static void DeleteAuditQueueEntries(DBSession session, Func<AuditQueue, bool> predicate)
        {
            foreach (AuditQueue entry in AuditQueueDAO.Instance().FindAll(session).Where(predicate))
            {
                AuditQueueDAO.Instance().Delete(session, entry);
            }
        }

        /// <summary>
        /// Queues each asset that is not queued yet; returns how many were queued.
        /// </summary>
        private static int AddToAuditHistoryPurgeQueue(DBSession session, IEnumerable<int> assetIds)
        {
            // Snapshot of the ids already queued. Distinct also drops repeats within the input:
            // with 5 queued, input [5, 7, 7, 8] adds 7 and 8 and returns 2.
            List<int> queued = AuditHistoryPurgeQueueEntryDAO.Instance().FindAll(session).Select(e => e.AssetId).ToList();
            int added = 0;
            foreach (int assetId in assetIds.Where(i => !queued.Contains(i)).Distinct())
            {
                AuditHistoryPurgeQueueEntry entry = new AuditHistoryPurgeQueueEntry();
                entry.AssetId = assetId;
                AuditHistoryPurgeQueueEntryDAO.Instance().Persist(session, entry);
                added++;
            }
            return added;
        }

        /// <summary>
        /// Overwrites any earlier asset id, type and state on the device before updating it.
        /// </summary>
        private static void MatchScannedDevice(DBSession session, ScannedDevice scannedDevice, int assetId, int assetTypeId)
        {
            scannedDevice.AssetId = assetId;
            scannedDevice.AssetTypeId = assetTypeId;
            scannedDevice.State = ScannedDeviceState.Matched;
            ScannedDeviceDAO.Instance().Update(session, scannedDevice);
        }

        /// <summary>
        /// Counts the assets whose latest scan (asset id, scan date) is before the date given with the invariant culture.
        /// </summary>
        private static int CountMissingSince(IEnumerable<KeyValuePair<int, DateTime>> scans, string missingSinceDateTimeString)
        {
            // DateTime.Parse throws FormatException on text that the invariant culture cannot
            // read.
            DateTime missingSince = DateTime.Parse(missingSinceDateTimeString, CultureInfo.InvariantCulture);
            // Groups the scans by asset id and counts assets whose latest scan is strictly earlier
            // than the cutoff. Scans at 08:00 and 18:00 for asset 4 and at 12:00 for asset 9, with
            // a 15:00 cutoff, give 1.
            return scans.GroupBy(s => s.Key).Count(g => g.Max(s => s.Value) < missingSince);
        }

        /// <summary>
        /// The ids of the barcode devices that captured tags.
        /// </summary>
        private static List<string> BarCodeDeviceIdsInUse(SecurityCredentials credentials)
        {
            // Uses its own short-lived session rather than a caller's, so its callers need no
            // session. Links without a device id are left out.
            using (DBSession session = DBSession.OpenNew(credentials).Connect())
            {
                return AssetTagLinkDAO.Instance().FindAll(session).Where(l => l.DeviceId != null).Select(l => l.DeviceId).Distinct().ToList();
            }
        }

        #endregion
    }
}
