/*
 * Tests licence tracking for audited files and programs, remote-control licence counts, per-asset
 * file attachments, password encryption and the asset preview, each against a reset store through
 * one session. The licensing calls return how many installations actually changed state, so
 * licensing an installation that is already licensed adds nothing. Attachments are checked both
 * through Inventory and on disk under the configuration folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using File = BrariVan.Core.BOM.Inventory.File;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Business.Inventory.Tests
{
    /// <summary>Software licensing, remote-control licences, attachments, password and preview.</summary>
    [Collection("Store")]
    public class LicensingTests
    {
        private readonly SecurityCredentials _credentials = new SecurityCredentials(1, "administrator");
        private readonly Inventory _inventory;
        private readonly DBSession _session;
        private readonly string _configurationFolder;

        public LicensingTests()
        {
            // The folder that Reset returns is where attachments are stored on disk.
            _configurationFolder = StoreCollection.Reset();
            _inventory = InventoryFactory.GetInstance(_credentials);
            _session = DBSession.OpenNew(_credentials).Connect();
        }

        [Fact]
        public void LicensingAssetsForAFileCountsOnlyWhatChanges()
        {
            // Three assets, each with file 5 and file 6 installed.
            Asset[] assets = { NewAsset("pc1"), NewAsset("pc2"), NewAsset("pc3") };
            foreach (Asset asset in assets)
            {
                _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = asset.Id, FileId = 5 });
                _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = asset.Id, FileId = 6 });
            }

            IdCollection failedToLockIds;
            // Licensing file 5 on two assets changes two installations. This overload also reports
            // the assets it could not lock.
            Assert.Equal(2, _inventory.LicenseAssetsForFile(_session, new IdCollection { assets[0].Id, assets[1].Id }, 5, true, true, out failedToLockIds));

            Assert.Equal(2, _inventory.GetLicensedFileInstallationsCount(_session, 5));
            Assert.Equal(1, _inventory.GetUnLicensedFileInstallationsCount(_session, 5));
            // Licensing all three assets counts only the third, since it is the only one whose
            // state changes.
            Assert.Equal(1, _inventory.LicenseAssetsForFile(_session, new IdCollection { assets[0].Id, assets[1].Id, assets[2].Id }, 5, true));
        }

        [Fact]
        public void LicensingProgramsAndFilesOfOneAssetChangesOnlyTheNamedOnes()
        {
            Asset pc1 = NewAsset("pc1");
            Asset pc2 = NewAsset("pc2");
            foreach (Asset asset in new[] { pc1, pc2 })
            {
                _inventory.PersistAuditedSoftware(_session, new AuditedSoftware { AssetId = asset.Id, ProgramId = 7 });
                _inventory.PersistAuditedSoftware(_session, new AuditedSoftware { AssetId = asset.Id, ProgramId = 8 });
                _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = asset.Id, FileId = 5 });
                _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = asset.Id, FileId = 6 });
            }

            // Program 7 is licensed on both assets and then unlicensed on pc2 only, and both files
            // are licensed on pc2.
            Assert.Equal(2, _inventory.LicenseAssetsForProgram(_session, new IdCollection { pc1.Id, pc2.Id }, 7, true));
            Assert.Equal(1, _inventory.LicenseProgramsForAsset(_session, new IdCollection { 7 }, pc2.Id, false));
            Assert.Equal(2, _inventory.LicenseFilesForAsset(_session, new IdCollection { 5, 6 }, pc2.Id, true));

            // Program 7 stays licensed on pc1 alone, and program 8 was never touched, so both of
            // its installations are unlicensed. File 5 is licensed only on pc2, and file 6 is
            // unlicensed only on pc1.
            Assert.Equal(1, _inventory.GetLicensedProgramInstallationsCount(_session, 7));
            Assert.Equal(2, _inventory.GetUnLicensedProgramInstallationsCount(_session, 8));
            Assert.Equal(1, _inventory.GetLicensedFileInstallationsCount(_session, 5));
            Assert.Equal(1, _inventory.GetUnLicensedFileInstallationsCount(_session, 6));
        }

        [Fact]
        public void AllocatedRemoteControlLicencesAreTheEnabledAssetsAndAvailableNeverFallsBelowZero()
        {
            // Flags are set on the stored objects after persisting.
            NewAsset("pc1").RemoteControlEnabled = true;
            NewAsset("pc2").RemoteControlEnabled = true;
            NewAsset("pc3");
            // A deleted asset with remote control enabled must not take a licence.
            Asset deleted = NewAsset("pc4");
            deleted.RemoteControlEnabled = true;
            deleted.IsDeleted = true;

            // The two enabled, non-deleted assets hold licences, and none remain available.
            Assert.Equal(2, _inventory.GetAllocatedRemoteControlLicenseCount(_session));
            Assert.Equal(0, _inventory.GetAvailableRemoteControlLicenseCount(_session));
        }

        [Fact]
        public void AttachmentsLiveInOneFolderAnAssetUnderTheConfiguredFolder()
        {
            Asset pc1 = NewAsset("pc1");
            Asset pc2 = NewAsset("pc2");
            Asset pc3 = NewAsset("pc3");
            // Attachments are written per asset: pc1 gets two files, pc3 one and pc2 none.
            _inventory.CreateFileAttachment(new byte[] { 1, 2 }, pc1, "invoice.pdf");
            _inventory.CreateFileAttachment(new byte[] { 3 }, pc1, "photo.jpg");
            _inventory.CreateFileAttachment(new byte[] { 5 }, pc3, "manual.txt");

            Assert.Equal(new byte[] { 1, 2 }, _inventory.GetFileAttachment(pc1, "invoice.pdf"));
            // On disk each file sits at Attachments, then the asset ID, then the file name, under
            // the configuration folder.
            Assert.True(System.IO.File.Exists(Path.Combine(_configurationFolder, "Attachments", pc1.Id.ToString(), "photo.jpg")));
            // Each asset's attachments are kept apart, so pc2 cannot read a file stored for pc1.
            Assert.Throws<FileNotFoundException>(() => _inventory.GetFileAttachment(pc2, "photo.jpg"));

            // Deleting one file leaves the asset's other files in place.
            _inventory.DeleteFileAttachment(pc1, "invoice.pdf");
            Assert.Throws<FileNotFoundException>(() => _inventory.GetFileAttachment(pc1, "invoice.pdf"));
            Assert.Equal(new byte[] { 3 }, _inventory.GetFileAttachment(pc1, "photo.jpg"));

            // The ID collection removes every file of pc1 and tolerates pc2 having none. pc3 keeps
            // its file until it is deleted through the asset overload.
            _inventory.DeleteFileAttachments(new AssetIdCollection { pc1.Id, pc2.Id });
            Assert.Throws<FileNotFoundException>(() => _inventory.GetFileAttachment(pc1, "photo.jpg"));
            Assert.Equal(new byte[] { 5 }, _inventory.GetFileAttachment(pc3, "manual.txt"));
            _inventory.DeleteFileAttachments(pc3);
            Assert.Throws<FileNotFoundException>(() => _inventory.GetFileAttachment(pc3, "manual.txt"));

            // A full path outside the asset's folder is refused both for writing, with no file
            // created, and for reading another configuration file.
            string outside = Path.Combine(_configurationFolder, "notes.txt");
            Assert.Throws<ArgumentException>(() => _inventory.CreateFileAttachment(new byte[] { 7 }, pc1, outside));
            Assert.False(System.IO.File.Exists(outside));
            Assert.Throws<ArgumentException>(() => _inventory.GetFileAttachment(pc1, Path.Combine(_configurationFolder, "BrariVan.Business.Inventory.xml")));
        }

        [Fact]
        public void PasswordIsEncryptedWithTheKeyAndBase64Encoded()
        {
            // The result is Base64 text that wraps a 16-byte IV followed by AES-CBC ciphertext.
            byte[] encrypted = System.Convert.FromBase64String(_inventory.GetEncryptedAndEncodedPassword("s3cret", "key-one"));

            using (Aes aes = Aes.Create())
            {
                // The AES key is the SHA-256 hash of the key string's UTF-8 bytes, and DecryptCbc
                // removes PKCS7 padding by default.
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("key-one"));
                Assert.Equal("s3cret", Encoding.UTF8.GetString(aes.DecryptCbc(encrypted.Skip(16).ToArray(), encrypted.Take(16).ToArray())));
            }
        }

        [Fact]
        public void AssetPreviewSummarizesTheAssetAndForComputersItsAuditedSoftware()
        {
            Asset pc = NewAsset("pc1");
            pc.AssetType = new AssetType { Name = "Laptop" };
            pc.Location = new LocationInfo { Name = "Leeds" };
            pc.User = new UserInfo { Name = "Ann" };
            pc.Department = new DepartmentInfo { Name = "Sales" };
            File file = new File { Name = "setup.exe" };
            _inventory.PersistFile(_session, file);
            InstalledSoftware office = new InstalledSoftware { Name = "Office", Version = "16" };
            _inventory.PersistInstalledSoftware(_session, office);
            _inventory.PersistAuditedFile(_session, new AuditedFile { AssetId = pc.Id, FileId = file.Id });
            _inventory.PersistAuditedSoftware(_session, new AuditedSoftware { AssetId = pc.Id, ProgramId = office.Id });
            AuditDAO.Instance().Persist(_session, new Audit { AssetId = pc.Id, Date = new DateTime(2024, 3, 1) });

            // The last argument asks for the software lists to be included.
            string preview = _inventory.GetAssetPreview(_session, pc.Id, true);

            // The preview must name the asset and its type, location, user and department, give
            // the audit count, show each program as its name and version, and list each audited
            // file.
            foreach (string fact in new[] { "pc1", "Laptop", "Leeds", "Ann", "Sales", "Audits: 1", "Office 16", "setup.exe" })
            {
                Assert.Contains(fact, preview);
            }
            // Without the flag, the software section is left out.
            Assert.DoesNotContain("Office", _inventory.GetAssetPreview(_session, pc.Id, false));
        }

        private Asset NewAsset(string name)
        {
            // Persists a bare asset so that it receives an ID.
            Asset asset = new Asset { Name = name };
            AssetDAO.Instance().Persist(_session, asset);
            return asset;
        }
    }
}
