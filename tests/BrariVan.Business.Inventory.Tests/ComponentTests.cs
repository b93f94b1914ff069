using System;
using System.IO;
using System.Linq;
using File = BrariVan.Core.BOM.Inventory.File;
using System.Reflection;
using System.Security;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DataAccess;
using Moq;
using Xunit;

namespace BrariVan.Business.Inventory.Tests
{
    /// <summary>J1-J4: start, observer, security and data access, through the component as a host gets it.</summary>
    [Collection("Store")]
    public class ComponentTests
    {
        private readonly SecurityCredentials _credentials = new SecurityCredentials(1, "administrator");
        private readonly Inventory _inventory;
        private readonly DBSession _session;

        public ComponentTests()
        {
            StoreCollection.Reset();
            _inventory = InventoryFactory.GetInstance(_credentials);
            _session = DBSession.OpenNew(_credentials).Connect();
        }

        [Fact]
        public void FactoryStartsTheProductionInstance()
        {
            Inventory inventory = InventoryFactory.GetInstance(_credentials, "inventory-host", 8080);

            Assert.IsType<InventoryProduction>(inventory);
            Assert.Equal("N/A", inventory.Host);
            Assert.Equal("Inventory", InventoryFactory.GetInstanceInformation().ComponentName);
        }

        [Fact]
        public void FactoryRefusesAnImplementationClassItCannotLoad()
        {
            string folder = StoreCollection.Reset();
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                System.IO.File.WriteAllText(file, System.IO.File.ReadAllText(file).Replace("BrariVan.Business.Inventory.InventoryInterceptor,", "BrariVan.Business.Missing.InventoryInterceptor,"));
            }
            ResetFactory();
            try
            {
                ConfigurationException error = Assert.Throws<ConfigurationException>(() => InventoryFactory.GetInstance(_credentials));
                Assert.Contains("BrariVan.Business.Missing.InventoryProduction", error.Message);
            }
            finally
            {
                StoreCollection.Reset();
                ResetFactory();
            }
        }

        [Fact]
        public void ObserverSeesPreAndPostWithTheSameArguments()
        {
            Mock<AbstractInventoryObserver> observer = new Mock<AbstractInventoryObserver>();
            string calls = string.Empty;
            observer.Setup(o => o.PrePersistAssetType(_session, It.IsAny<AssetType>())).Callback<DBSession, AssetType>((s, t) => calls += "pre:" + t.Id);
            observer.Setup(o => o.PostPersistAssetType(_session, It.IsAny<AssetType>())).Callback<DBSession, AssetType>((s, t) => calls += ",post:" + t.Id);
            _inventory.Observer = observer.Object;

            _inventory.PersistAssetType(_session, new AssetType { Name = "Computer" });

            Assert.Equal("pre:0,post:1", calls);
        }

        [Fact]
        public void RefusedOperationThrowsAndChangesNothing()
        {
            SecurityCredentials viewer = new SecurityCredentials(2, "viewer", "Inventory.AddOnTheFlyAssetType");
            Inventory inventory = InventoryFactory.GetInstance(viewer);

            Assert.Throws<SecurityException>(() => inventory.PersistAssetType(_session, new AssetType { Name = "Computer" }));
            Assert.Empty(inventory.GetAllAssetTypes(_session));
            Assert.Throws<SecurityException>(() => InventoryFactory.GetInstance(null).GetAllAssetTypes(_session));
        }

        [Fact]
        public void AssetTypesRoundTrip()
        {
            AssetType computer = new AssetType { Name = "Computer", IsSystemType = true };
            _inventory.PersistAssetType(_session, computer);
            _inventory.PersistAssetType(_session, new AssetType { Name = "Laptop", Parent = computer });
            _inventory.PersistAssetType(_session, new AssetType { Name = "Laptop" });
            _session.SaveChanges();

            Assert.Single(_inventory.GetRootAssetTypes(_session), computer);
            AssetType laptop = Assert.Single(_inventory.FindAssetTypesByNameAndParent(_session, "Laptop", computer));
            Assert.Same(laptop, _inventory.Convert(_session, _inventory.GetAssetTypeInfo(_session, laptop.Id)));
            Assert.Equal(2, _inventory.FindAssetTypesByName(_session, "Laptop").Count);
        }

        [Fact]
        public void ProductsRoundTripByDescriptionAndType()
        {
            ProductType monitor = new ProductType { Name = "Monitor" };
            object typeId = _inventory.CreateProductType(_session, monitor);
            _inventory.PersistProduct(_session, new Product { Description = "Panel", ProductType = monitor });
            _inventory.PersistProduct(_session, new Product { Description = "Panel", ProductType = new ProductType { Name = "Printer" } });
            _session.SaveChanges();

            Product panel = _inventory.GetProduct(_session, "Panel", "Monitor");
            Assert.Same(monitor, panel.ProductType);
            Assert.Same(monitor, _inventory.GetProductType(_session, "Monitor"));
            Assert.Equal(typeId, monitor.Id);
            Assert.Same(panel, _inventory.Convert(_session, _inventory.GetProductInfo(_session, panel.Id)));
            Assert.Equal(2, _inventory.FindProductsByName(_session, "Panel").Count);
        }

        [Fact]
        public void InstallationCountsFollowTheAuditedFilesAndPrograms()
        {
            File file = new File { Name = "setup.exe" };
            _inventory.PersistFile(_session, file);
            _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = 1, FileId = file.Id, IsLicensed = true });
            _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = 2, FileId = file.Id });
            _inventory.PersistAuditedSoftware(_session, new AuditedSoftware { AssetId = 1, ProgramId = 7 });

            Assert.Equal(1, _inventory.GetLicensedFileInstallationsCount(_session, file.Id));
            Assert.Equal(1, _inventory.GetInstalledFileCount(_session, file.Id).UnlicensedCount);
            Assert.Equal(1, _inventory.GetUnLicensedProgramInstallationsCount(_session, 7));
            Assert.Equal(0, _inventory.GetLicensedProgramInstallationsCount(_session, 7));
            Assert.Single(_inventory.GetFiles(_session, new IdCollection { file.Id }));
        }

        [Fact]
        public void ObserverOutArgumentsNeverOverwriteTheResult()
        {
            Asset asset = new Asset { Name = "PC-1" };
            _inventory.PersistAsset(_session, asset);
            DBSession other = DBSession.OpenNew(_credentials);
            _inventory.LockAsset(other, asset);
            Mock<AbstractInventoryObserver> observer = new Mock<AbstractInventoryObserver>();
            IdCollection observed = new IdCollection { 99 };
            observer.Setup(o => o.PreLockAssets(_session, It.IsAny<IdCollection>(), out observed));
            observer.Setup(o => o.PostLockAssets(_session, It.IsAny<IdCollection>(), out observed));
            _inventory.Observer = observer.Object;

            IdCollection failedToLockIds;
            _inventory.LockAssets(_session, new IdCollection { asset.Id }, out failedToLockIds);

            Assert.Equal(new[] { asset.Id }, failedToLockIds);
        }

        [Fact]
        public void AssetQueriesFindWhatTheirNamesSay()
        {
            User user = new User { Name = "jdoe" };
            user.Id = 5;
            Asset audited = new Asset { Name = "audited", User = new UserInfo { Id = 5 } };
            Asset ignored = new Asset { Name = "ignored", IsIgnored = true };
            _inventory.PersistAsset(_session, audited);
            _inventory.PersistAsset(_session, ignored);
            AuditDAO.Instance().Persist(_session, new Audit { AssetId = audited.Id, Date = new DateTime(2026, 6, 1) });
            _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = audited.Id, FileId = 3, SoftwareStatusCategorization = SoftwareStatusCategorization.Authorized });
            _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = audited.Id, FileId = 4 });

            Assert.Equal(new[] { "ignored" }, _inventory.GetMissingAssets(_session, new DateTime(2026, 1, 1)).Select(a => a.Name));
            Assert.Equal(2, _inventory.GetMissingAssets(_session, new DateTime(2026, 7, 1)).Count);
            Assert.Same(ignored, Assert.Single(_inventory.GetIgnoredAssets(_session)));
            Assert.Equal(3, Assert.Single(_inventory.GetFiles(_session, audited.Id, SoftwareStatusCategorization.Authorized)).FileId);
            Assert.Same(audited, Assert.Single(_inventory.GetAssociatedAssets(_session, user)));
            Assert.Equal("audited", Assert.Single(_inventory.GetAssetInfos(_session, user)).Name);
        }

        [Fact]
        public void SessionsKeepLocksUntilTheirScopeEnds()
        {
            Asset asset = new Asset { Name = "PC-1" };
            _inventory.PersistAsset(_session, asset);
            DBSession other = DBSession.OpenNew(_credentials);
            using (other.Connect())
            {
                Assert.True(_inventory.LockAsset(other, asset));
                Assert.False(_inventory.LockAsset(_session, asset));
            }

            Assert.True(_inventory.LockAsset(_session, asset));
            Assert.False(_inventory.UnlockAsset(other, asset));
        }

        [Fact]
        public void UnsavedChangesAreDroppedWhenTheSessionCloses()
        {
            _inventory.PersistImage(_session, new Image { Name = "logo" });
            _inventory.PersistApplicationServiceVersion(_session, new ApplicationServiceVersion { Name = "Agent", Version = "1.0" });
            _session.SaveChanges();
            _inventory.PersistImage(_session, new Image { Name = "unsaved" });
            _session.Close();

            DBSession other = DBSession.OpenNew(_credentials);
            Assert.Equal("logo", Assert.Single(_inventory.GetAllImages(other)).Name);
            Assert.Equal("Agent", Assert.Single(_inventory.GetAllApplicationServiceVersions(other)).Name);
        }

        private static void ResetFactory()
        {
            typeof(InventoryFactory).GetField("_isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            typeof(Inventory).GetField("_configurationManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}
