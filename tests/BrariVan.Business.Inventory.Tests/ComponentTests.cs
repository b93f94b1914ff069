/*
 * Tests the component's start-up and wiring: the factory and its configuration files, observer
 * calls around operations, security checks per credential, and some queries. Each test resets the
 * store and gets an instance for an administrator credential plus a connected session.
 * ResetFactory clears two private static fields by reflection so that the next GetInstance reads
 * the configuration again. The test that rewrites configuration files depends on it, and resets
 * both store and factory in finally so that later tests in the collection start from the usual
 * files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DataAccess;
using Moq;
using Xunit;

namespace BrariVan.Business.Inventory.Tests
{
    /// <summary>Start, observer, security and data access, through the component as a host gets it.</summary>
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
            // The host and port passed in do not show up in Host, which stays "N/A".
            Inventory inventory = InventoryFactory.GetInstance(_credentials, "inventory-host", 8080);

            Assert.IsType<InventoryProduction>(inventory);
            Assert.Equal("N/A", inventory.Host);
            Assert.Equal("Inventory", InventoryFactory.GetInstanceInformation().ComponentName);
        }

        [Fact]
        public void FactoryRefusesAnImplementationClassItCannotLoad()
        {
            // Reset also returns the folder holding the XML configuration, which is edited in
            // place here.
            string folder = StoreCollection.Reset();
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                // Every file has the interceptor class moved into a namespace named Missing.
                System.IO.File.WriteAllText(file, System.IO.File.ReadAllText(file).Replace("BrariVan.Business.Inventory.InventoryInterceptor,", "BrariVan.Business.Missing.InventoryInterceptor,"));
            }
            // Without this, the factory would keep the configuration it loaded earlier and never
            // see the edited files.
            ResetFactory();
            try
            {
                ConfigurationException error = Assert.Throws<ConfigurationException>(() => InventoryFactory.GetInstance(_credentials));
                // The message is expected to name the production class under the changed
                // namespace.
                Assert.Contains("BrariVan.Business.Missing.InventoryProduction", error.Message);
            }
            finally
            {
                // Restores files and factory state even when an assertion above fails.
                StoreCollection.Reset();
                ResetFactory();
            }
        }

        [Fact]
        public void ObserverSeesPreAndPostWithTheSameArguments()
        {
            // Moq mocks the abstract observer; each setup appends the id it saw to calls, so order
            // and ids can be checked together.
            Mock<AbstractInventoryObserver> observer = new Mock<AbstractInventoryObserver>();
            string calls = string.Empty;
            observer.Setup(o => o.PrePersistAssetType(_session, It.IsAny<AssetType>())).Callback<DBSession, AssetType>((s, t) => calls += "pre:" + t.Id);
            observer.Setup(o => o.PostPersistAssetType(_session, It.IsAny<AssetType>())).Callback<DBSession, AssetType>((s, t) => calls += ",post:" + t.Id);
            _inventory.Observer = observer.Object;

            _inventory.PersistAssetType(_session, new AssetType { Name = "Computer" });

            // Pre sees the unsaved type with id 0 and post sees id 1, so the id is assigned
            // between the two calls.
            Assert.Equal("pre:0,post:1", calls);
        }

        [Fact]
        public void RefusedOperationThrowsAndChangesNothing()
        {
            SecurityCredentials viewer = new SecurityCredentials(2, "viewer", "Inventory.AddOnTheFlyAssetType");
            Inventory inventory = InventoryFactory.GetInstance(viewer);

            // The refused persist throws a SecurityException.
            Assert.Throws<SecurityException>(() => inventory.PersistAssetType(_session, new AssetType { Name = "Computer" }));
            // Reading is still allowed for the viewer, and the refused persist left no asset type
            // behind.
            Assert.Empty(inventory.GetAllAssetTypes(_session));
            // A null credential is refused even for a read.
            Assert.Throws<SecurityException>(() => InventoryFactory.GetInstance(null).GetAllAssetTypes(_session));

            // Swaps the credential of an existing instance, after which the administrator's
            // instance refuses too.
            _inventory.OnReinit(viewer);
            Assert.Throws<SecurityException>(() => _inventory.PersistAssetType(_session, new AssetType { Name = "Computer" }));
        }

        [Fact]
        public void AssetTypesAreFoundByNameAndParent()
        {
            AssetType computer = new AssetType { Name = "Computer", IsSystemType = true };
            AssetType laptop = new AssetType { Name = "Laptop", Parent = computer };
            _inventory.PersistAssetType(_session, computer);
            _inventory.PersistAssetType(_session, laptop);
            // A second Laptop without a parent, which the name-and-parent lookup must not return.
            _inventory.PersistAssetType(_session, new AssetType { Name = "Laptop" });
            _session.SaveChanges();

            // This xUnit overload checks that computer occurs exactly once; other roots may also
            // be in the list.
            Assert.Single(_inventory.GetRootAssetTypes(_session), computer);
            Assert.Same(laptop, Assert.Single(_inventory.FindAssetTypesByNameAndParent(_session, "Laptop", computer)));
        }

        [Fact]
        public void ProductsAreFoundByDescriptionAndType()
        {
            ProductType monitor = new ProductType { Name = "Monitor" };
            _inventory.CreateProductType(_session, monitor);
            _inventory.PersistProduct(_session, new Product { Description = "Panel", ProductType = monitor });
            // Same description under a product type never created, so only the type name tells the
            // two apart.
            _inventory.PersistProduct(_session, new Product { Description = "Panel", ProductType = new ProductType { Name = "Printer" } });
            _session.SaveChanges();

            Assert.Same(monitor, _inventory.GetProduct(_session, "Panel", "Monitor").ProductType);
        }

        [Fact]
        public void ObserverOutArgumentsNeverOverwriteTheResult()
        {
            Asset asset = new Asset { Name = "PC-1" };
            _inventory.PersistAsset(_session, asset);
            DBSession other = DBSession.OpenNew(_credentials);
            // The other session is not connected, yet its lock on the asset still blocks this
            // session.
            _inventory.LockAsset(other, asset);
            Mock<AbstractInventoryObserver> observer = new Mock<AbstractInventoryObserver>();
            IdCollection observed = new IdCollection { 99 };
            // Both setups make the observer's out argument hold 99.
            observer.Setup(o => o.PreLockAssets(_session, It.IsAny<IdCollection>(), out observed));
            observer.Setup(o => o.PostLockAssets(_session, It.IsAny<IdCollection>(), out observed));
            _inventory.Observer = observer.Object;

            IdCollection failedToLockIds;
            _inventory.LockAssets(_session, new IdCollection { asset.Id }, out failedToLockIds);

            // The result holds only the asset that failed to lock; the observer's 99 did not
            // replace it.
            Assert.Equal(new[] { asset.Id }, failedToLockIds);
        }

        [Fact]
        public void AssetQueriesFindWhatTheirNamesSay()
        {
            User user = new User { Name = "jdoe" };
            user.Id = 5;
            Asset audited = new Asset { Name = "audited", User = new UserInfo { Id = 5 } };
            // An ignored asset with no audit.
            Asset ignored = new Asset { Name = "ignored", IsIgnored = true };
            _inventory.PersistAsset(_session, audited);
            _inventory.PersistAsset(_session, ignored);
            AuditDAO.Instance().Persist(_session, new Audit { AssetId = audited.Id, Date = new DateTime(2026, 6, 1) });
            _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = audited.Id, FileId = 3, SoftwareStatusCategorization = SoftwareStatusCategorization.Authorized });
            _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = audited.Id, FileId = 4 });

            // With a cutoff before the audit, only the asset without an audit counts as missing.
            Assert.Equal(new[] { "ignored" }, _inventory.GetMissingAssets(_session, new DateTime(2026, 1, 1)).Select(a => a.Name));
            // With a cutoff after the audit, the audited asset counts as missing too.
            Assert.Equal(2, _inventory.GetMissingAssets(_session, new DateTime(2026, 7, 1)).Count);
            Assert.Same(ignored, Assert.Single(_inventory.GetIgnoredAssets(_session)));
            // File 4 has no categorization set and is left out of the Authorized filter.
            Assert.Equal(3, Assert.Single(_inventory.GetFiles(_session, audited.Id, SoftwareStatusCategorization.Authorized)).FileId);
            // Assets are matched to the user by id 5.
            Assert.Same(audited, Assert.Single(_inventory.GetAssociatedAssets(_session, user)));
            Assert.Equal("audited", Assert.Single(_inventory.GetAssetInfos(_session, user)).Name);
        }

        private static void ResetFactory()
        {
            // Clears the flag that makes GetInstance skip loading configuration.
            typeof(InventoryFactory).GetField("_isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // Drops the cached configuration manager, so it is built again from the files.
            typeof(Inventory).GetField("_configurationManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}
