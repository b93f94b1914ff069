using System;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Barcode;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Barcode;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Business.Inventory.Tests
{
    /// <summary>Audits, queues, discovery and barcode, through the component as a host gets it.</summary>
    [Collection("Store")]
    public class AuditTests
    {
        /// <summary>
        /// Every test here works on the store that StoreCollection.Reset leaves behind. The shared
        /// "Store" collection keeps xUnit from running these classes in parallel over that store.
        /// </summary>
        private readonly SecurityCredentials _credentials = new SecurityCredentials(1, "administrator");
        private readonly Inventory _inventory;
        private readonly DBSession _session;
        private readonly Asset _first;
        private readonly Asset _second;

        public AuditTests()
        {
            StoreCollection.Reset();
            _inventory = InventoryFactory.GetInstance(_credentials);
            _session = DBSession.OpenNew(_credentials).Connect();
            _first = NewAsset("TAG-1");
            _second = NewAsset("TAG-2");
        }

        [Fact]
        public void AuditsAreCountedAndTheAuditQueueEmptied()
        {
            // Two empty audits go to _first and one licensed audit goes to _second. TAG-3 never
            // gets an audit, so it must not count toward AllAuditedAssetsCount.
            DateTime date = _inventory.CreateEmptyAudit(_session, _first);
            _inventory.CreateEmptyAudit(_session, _first);
            AuditDAO.Instance().Persist(_session, new Audit { AssetId = _second.Id, IsLicensed = true });
            AuditQueue waiting = new AuditQueue();
            AuditQueueDAO.Instance().Persist(_session, new AuditQueue { IsProcessed = true });
            AuditQueueDAO.Instance().Persist(_session, waiting);
            NewAsset("TAG-3");

            // Id 1 is the first audit persisted, which holds only because Reset starts the store
            // afresh.
            Assert.Equal(date, _inventory.GetAudit(_session, 1).Date);
            Assert.Equal(2, _inventory.GetAuditCount(_session, _first));
            Assert.Equal(0, _inventory.GetLicensedAuditCount(_session, _first));
            Assert.Equal(2, _inventory.AllAuditedAssetsCount(_session));
            // _first holds two audits and _second holds one, so the expected 1 matches only
            // _second.
            Assert.Equal(1, _inventory.AssetsAuditedFirstTimeCount(_session));
            // Purging drops the processed entry and keeps the waiting one. Clearing then drops
            // everything.
            _inventory.PurgeAuditQueue(_session);
            Assert.Same(waiting, Assert.Single(AuditQueueDAO.Instance().FindAll(_session)));
            _inventory.ClearAuditQueue(_session);
            Assert.Empty(AuditQueueDAO.Instance().FindAll(_session));
        }

        [Fact]
        public void PurgeQueueTakesEachAssetOnceAndPurgingKeepsTheAssetAndItsLatestAudit()
        {
            AuditDAO.Instance().Persist(_session, new Audit { AssetId = _first.Id, Date = new DateTime(2020, 1, 1) });
            AuditDAO.Instance().Persist(_session, new Audit { AssetId = _first.Id, Date = new DateTime(2021, 1, 1) });
            AuditDAO.Instance().Persist(_session, new Audit { AssetId = _second.Id, Date = new DateTime(2020, 1, 1) });
            Asset third = NewAsset("TAG-3");

            // The same id given twice is queued once, so the call returns 1.
            Assert.Equal(1, _inventory.AddAssetsToAuditHistoryPurgeQueue(_session, new IdCollection { _first.Id, _first.Id }));
            // _first is already queued, so only _second and the third asset are added.
            Assert.Equal(2, _inventory.AddAllAssetsToAuditHistoryPurgeQueue(_session));
            // Purging takes _first off the queue and keeps only its 2021 audit. The asset itself
            // survives, as the last assertion checks.
            _inventory.PurgeAssetAuditHistory(_session, _first.Id);

            Assert.Equal(new IdCollection { _second.Id, third.Id }, _inventory.GetAssetsFromAuditHistoryPurgeQueue(_session));
            Assert.Equal(new DateTime(2021, 1, 1), Assert.Single(AuditDAO.Instance().FindAll(_session), a => a.AssetId == _first.Id).Date);
            Assert.Equal(1, _inventory.GetAuditCount(_session, _second));
            Assert.Same(_first, _inventory.GetAsset(_session, _first.Id));
        }

        [Fact]
        public void ScannedDevicesBecomeOrMergeIntoAssetsAndAreCountedNewOrMissing()
        {
            AssetType computer = new AssetType { Name = "Computer" };
            _inventory.PersistAssetType(_session, computer);
            // Only the printer carries an asset type. The others pass 0, and the switch is never
            // transferred or merged.
            ScannedDevice printer = NewDevice("printer", computer.Id, new DateTime(2024, 1, 1));
            ScannedDevice laptop = NewDevice("laptop", 0, new DateTime(2023, 3, 1));
            ScannedDevice router = NewDevice("router", 0, new DateTime(2024, 1, 1));
            NewDevice("switch", 0, new DateTime(2020, 1, 1));

            _inventory.TransferScannedDevicesToInventory(_session, new ScannedDeviceCollection { printer });
            _inventory.MergeScannedDevice(_session, laptop.Id, _first.Id, computer.Id);
            _inventory.MergeScannedDevice(_session, router.Id, _second.Id, computer.Id);

            // Transferring sets AssetId on the device and creates an asset named after it, with
            // the device's type.
            Asset created = _inventory.GetAsset(_session, printer.AssetId);
            Assert.Equal("printer", created.Name);
            Assert.Same(computer, created.AssetType);
            Assert.Equal(ScannedDeviceState.Matched, laptop.State);
            Assert.Equal(_first.Id, laptop.AssetId);
            Assert.Equal(1, _inventory.DiscoveredAssetsNewCount(_session));
            // The cutoff is passed as a date string, not as a DateTime.
            Assert.Equal(1, _inventory.DiscoveredAssetsMissingCount(_session, "06/01/2023"));
            // An unknown device id surfaces as MergeScannedDeviceFailed. The code is compared by
            // reference.
            Assert.Same(InventoryErrorCode.MergeScannedDeviceFailed, Assert.Throws<InventoryException>(() => _inventory.MergeScannedDevice(_session, 99, _first.Id, computer.Id)).ErrorCode);
            _inventory.PurgeScannedDeviceLog(_session);
            Assert.Empty(_inventory.GetMatchedScannedDevice(_session));
        }

        [Fact]
        public void BarcodesMatchByTagAndApplySkipsAnAssetLockedElsewhere()
        {
            LocationInfo store = new LocationInfo { Name = "Store" };
            // Technician 7 scans TAG-1, TAG-2 and TAG-9. No asset carries TAG-9. Technician 8
            // scans TAG-2 too, and that link must stay unmatched.
            NewLink("TAG-1", 7, new DateTime(2024, 1, 1), store);
            NewLink("TAG-2", 7, new DateTime(2023, 3, 1), store);
            NewLink("TAG-9", 7, new DateTime(2024, 1, 1), store);
            AssetTagLink otherTechnician = NewLink("TAG-2", 8, new DateTime(2024, 1, 1), store);
            // Match and Apply are called without this session, so the links are saved before they
            // run.
            _session.SaveChanges();
            DBSession other = DBSession.OpenNew(_credentials).Connect();
            // The lock from another session makes Apply skip _second, while _first still moves.
            AssetDAO.Instance().Lock(other, _second);

            _inventory.MatchBarCodeAssets(7);
            _inventory.ApplyBarCodeChanges(7);

            Assert.Same(store, _first.Location);
            Assert.Null(_second.Location);
            Assert.False(otherTechnician.IsMatched);
            Assert.Equal(2, _inventory.BarcodedAssetsNewCount(_session, null));
            Assert.Equal(1, _inventory.BarcodedAssetsNewCount(_session, "TAG-9"));
            Assert.Equal(1, _inventory.BarcodedAssetsMissingCount(_session, "06/01/2023"));
            // Once the lock is released, a second Apply picks up the skipped link.
            other.Close();
            _inventory.ApplyBarCodeChanges(7);
            Assert.Same(store, _second.Location);
        }

        [Fact]
        public void ApplyPassesOverALinkWhoseAssetIsGone()
        {
            LocationInfo store = new LocationInfo { Name = "Store" };
            NewLink("TAG-1", 7, new DateTime(2023, 1, 1), store);
            NewLink("TAG-2", 7, new DateTime(2024, 1, 1), store);
            _session.SaveChanges();
            _inventory.MatchBarCodeAssets(7);
            // _first is deleted after matching, so Apply meets a link with no asset and must go on
            // to TAG-2.
            _first.IsDeleted = true;
            _inventory.CleanUpDeletedAssets(_session, 10, 10);

            _inventory.ApplyBarCodeChanges(7);

            Assert.Same(store, _second.Location);
        }

        [Fact]
        public void NoBarcodeDeviceHoldsALicence()
        {
            // With no scanning device recorded, nothing is over the limit.
            Assert.False(_inventory.BarCodeDeviceLicensesAreExceeded());
            // Two distinct device ids and no licence: the limit is exceeded and no id counts as
            // valid.
            NewLink("TAG-1", 7, DateTime.Now, null).DeviceId = "HH-1";
            NewLink("TAG-2", 7, DateTime.Now, null).DeviceId = "HH-2";
            _session.SaveChanges();

            Assert.True(_inventory.BarCodeDeviceLicensesAreExceeded());
            Assert.Empty(_inventory.GetValidBarCodeDeviceIds());
        }

        private Asset NewAsset(string tag)
        {
            Asset asset = new Asset { Name = tag, CompanyUniqueAssetId = tag };
            AssetDAO.Instance().Persist(_session, asset);
            return asset;
        }

        private ScannedDevice NewDevice(string name, int assetTypeId, DateTime lastScanDate)
        {
            ScannedDevice device = new ScannedDevice { Name = name, AssetTypeId = assetTypeId, LastScanDate = lastScanDate };
            ScannedDeviceDAO.Instance().Persist(_session, device);
            return device;
        }

        private AssetTagLink NewLink(string barCode, int technicianId, DateTime scanDate, LocationInfo location)
        {
            AssetTagLink link = new AssetTagLink { BarCode = barCode, TechnicianId = technicianId, ScanDate = scanDate, Location = location };
            AssetTagLinkDAO.Instance().Persist(_session, link);
            return link;
        }
    }
}
