/*
 * Keeps per-asset file attachments in folders on disk, sets and clears the licensed mark on
 * audited file and program records, encrypts a password, counts remote-control licenses and builds
 * a text preview of an asset. Every public method demands a securable operation first. Attachment
 * calls go through AttachmentPath, which refuses names that resolve outside the asset's folder.
 * Licensing calls can first narrow the asset ids through LockAssetsFirst, then update only the
 * records whose mark differs from the one asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Licensing;

namespace BrariVan.Business.Inventory
{
    public partial class InventorySecureDelegator
    {
        #region Software Licensing Operations

        public byte[] GetFileAttachment(SecurityCredentials credentials, Asset asset, string attachmentName)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // The path is checked to stay in the asset's folder and to exist before it is read.
            return System.IO.File.ReadAllBytes(ExistingAttachmentPath(asset, attachmentName));
        }

        public void DeleteFileAttachment(SecurityCredentials credentials, Asset asset, string attachmentName)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            System.IO.File.Delete(ExistingAttachmentPath(asset, attachmentName));
        }

        public void DeleteFileAttachments(SecurityCredentials credentials, Asset asset)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            // Removes the asset's whole attachment folder with everything in it; an asset with no
            // folder is left alone.
            DeleteAttachmentFolder(asset.Id);
        }

        public void DeleteFileAttachments(SecurityCredentials credentials, AssetIdCollection assetIds)
        {
            InventorySecurableOperations.DeleteAsset.Demand(credentials);

            foreach (int assetId in assetIds)
            {
                DeleteAttachmentFolder(assetId);
            }
        }

        public void CreateFileAttachment(SecurityCredentials credentials, byte[] fileContent, Asset asset, string attachmentName)
        {
            InventorySecurableOperations.AddAsset.Demand(credentials);

            string folder = AttachmentFolder(asset.Id);
            // The folder is created when missing; WriteAllBytes replaces any attachment already
            // stored under that name.
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllBytes(AttachmentPath(asset.Id, attachmentName), fileContent);
        }

        public int LicenseAssetsForFile(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            // Without acquireLockFirst the ids go through unchanged; the return value counts only
            // records whose mark actually changed.
            IdCollection assetIdsToLicense = LockAssetsFirst(dbSession, assetIds, acquireLockFirst, out failedToLockIds);
            return ChangeLicensed(AuditedFileDAO.Instance(), dbSession, f => f.FileId == fileId && assetIdsToLicense.Contains(f.AssetId), f => f.IsLicensed, (f, licensed) => f.IsLicensed = licensed, shouldLicense, InventoryErrorCode.LicenseAssetsForFile);
        }

        public int LicenseAssetsForFile(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, int fileId, bool shouldLicense)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            // This form never locks, and the list of ids that failed to lock is discarded.
            IdCollection failedToLockIds;
            return LicenseAssetsForFile(credentials, dbSession, assetIds, fileId, shouldLicense, false, out failedToLockIds);
        }

        public int LicenseAssetsForProgram(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            IdCollection assetIdsToLicense = LockAssetsFirst(dbSession, assetIds, acquireLockFirst, out failedToLockIds);
            return ChangeLicensed(AuditedSoftwareDAO.Instance(), dbSession, p => p.ProgramId == programId && assetIdsToLicense.Contains(p.AssetId), p => p.IsLicensed, (p, licensed) => p.IsLicensed = licensed, shouldLicense, InventoryErrorCode.LicenseAssetsForProgram);
        }

        public int LicenseAssetsForProgram(SecurityCredentials credentials, DBSession dbSession, IdCollection assetIds, int programId, bool shouldLicense)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            IdCollection failedToLockIds;
            return LicenseAssetsForProgram(credentials, dbSession, assetIds, programId, shouldLicense, false, out failedToLockIds);
        }

        public int LicenseFilesForAsset(SecurityCredentials credentials, DBSession dbSession, IdCollection fileIds, int assetId, bool shouldLicense)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            return ChangeLicensed(AuditedFileDAO.Instance(), dbSession, f => f.AssetId == assetId && fileIds.Contains(f.FileId), f => f.IsLicensed, (f, licensed) => f.IsLicensed = licensed, shouldLicense, InventoryErrorCode.LicenseFilesForAsset);
        }

        public int LicenseProgramsForAsset(SecurityCredentials credentials, DBSession dbSession, IdCollection programIds, int assetId, bool shouldLicense)
        {
            InventorySecurableOperations.EditAsset.Demand(credentials);

            return ChangeLicensed(AuditedSoftwareDAO.Instance(), dbSession, p => p.AssetId == assetId && programIds.Contains(p.ProgramId), p => p.IsLicensed, (p, licensed) => p.IsLicensed = licensed, shouldLicense, InventoryErrorCode.LicenseProgramsForAsset);
        }

        public string GetEncryptedAndEncodedPassword(SecurityCredentials credentials, string plainTextPassword, string encryptionKey)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            using (Aes aes = Aes.Create())
            {
                // The key is the SHA-256 hash of the key text's UTF-8 bytes, giving the 32 bytes
                // AES-256 needs; Aes.Create supplies a random IV.
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(encryptionKey));
                // The output is Base64 of the 16-byte IV followed by the PKCS7-padded CBC
                // ciphertext, so decryption reads the IV from the first 16 bytes. A 5-byte
                // password pads to 16 bytes, making 32 bytes and 44 Base64 characters.
                return System.Convert.ToBase64String(aes.IV.Concat(aes.EncryptCbc(Encoding.UTF8.GetBytes(plainTextPassword), aes.IV)).ToArray());
            }
        }

        public int GetTotalRemoteControlLicenseCount(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            return LicenseService.GetLicenseCount(_remoteControlFeature);
        }

        public int GetAllocatedRemoteControlLicenseCount(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Counts assets that are not deleted and have remote control enabled.
            return AssetDAO.Instance().FindAll(session).Count(a => a.RemoteControlEnabled && !a.IsDeleted);
        }

        public int GetAvailableRemoteControlLicenseCount(SecurityCredentials credentials, DBSession session)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            // Never negative: with 10 licenses and 12 enabled assets this gives 0. Both calls
            // demand ViewAsset again.
            return Math.Max(0, GetTotalRemoteControlLicenseCount(credentials, session) - GetAllocatedRemoteControlLicenseCount(credentials, session));
        }

        public string GetAssetPreview(SecurityCredentials credentials, DBSession dbSession, int assetId, bool isComputer)
        {
            InventorySecurableOperations.ViewAsset.Demand(credentials);

            Asset asset = AssetDAO.Instance().Retrieve(dbSession, assetId);
            StringBuilder preview = new StringBuilder();
            preview.AppendLine("Name: " + asset.Name);
            // Missing type, location, user or department print as an empty value instead of
            // failing.
            preview.AppendLine("Type: " + (asset.AssetType == null ? string.Empty : asset.AssetType.Name));
            preview.AppendLine("Location: " + (asset.Location == null ? string.Empty : asset.Location.Name));
            preview.AppendLine("User: " + (asset.User == null ? string.Empty : asset.User.Name));
            preview.AppendLine("Department: " + (asset.Department == null ? string.Empty : asset.Department.Name));
            if (isComputer)
            {
                // The computer section adds the audit count, the latest audit date, and the names
                // of the programs and files recorded for this asset.
                List<Audit> audits = AuditsOf(dbSession, assetId);
                IdCollection fileIds = new IdCollection();
                fileIds.AddRange(AuditedFileDAO.Instance().FindAll(dbSession).Where(f => f.AssetId == assetId).Select(f => f.FileId));
                IdCollection programIds = new IdCollection();
                programIds.AddRange(AuditedSoftwareDAO.Instance().FindAll(dbSession).Where(p => p.AssetId == assetId).Select(p => p.ProgramId));
                // Max runs only when there is at least one audit, because Max over an empty list
                // throws.
                preview.AppendLine("Audits: " + audits.Count + (audits.Count == 0 ? string.Empty : ", last on " + audits.Max(a => a.Date)));
                // Trimming drops the trailing space when a program has no version.
                preview.AppendLine("Programs: " + string.Join(", ", InstalledSoftwareDAO.Instance().Get(dbSession, programIds).Select(p => (p.Name + " " + p.Version).Trim())));
                preview.AppendLine("Files: " + string.Join(", ", FileDAO.Instance().Get(dbSession, fileIds).Select(f => f.Name)));
            }
            return preview.ToString();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The feature name whose license count LicenseService is asked for.
        /// </summary>
        private const string _remoteControlFeature = "RemoteControl";

        /// <summary>
        /// The ids of the assets to license; with <paramref name="acquireLockFirst"/> those that another session holds
        /// locked are left out and go to <paramref name="failedToLockIds"/>.
        /// </summary>
        private static IdCollection LockAssetsFirst(DBSession session, IdCollection assetIds, bool acquireLockFirst, out IdCollection failedToLockIds)
        {
            IdCollection ids = new IdCollection();
            // Only the ids of the assets the batch lookup returns are kept; the rest end up in
            // failedToLockIds.
            ids.AddRange(GetAssetsForBatch(session, assetIds, acquireLockFirst, out failedToLockIds).Select(a => a.Id));
            return ids;
        }

        /// <summary>
        /// Sets or clears the licensed mark of the selected audited files or programs; returns how many changed.
        /// </summary>
        private static int ChangeLicensed<T>(BaseDAO<T> dao, DBSession session, Func<T, bool> selects, Func<T, bool> isLicensed, Action<T, bool> setLicensed, bool shouldLicense, InventoryErrorCode errorCode) where T : BusinessObject
        {
            try
            {
                // Records already in the wanted state are left out, so setting a mark twice
                // returns 0 the second time.
                List<T> changing = dao.FindAll(session).Where(o => selects(o) && isLicensed(o) != shouldLicense).ToList();
                foreach (T o in changing)
                {
                    setLicensed(o, shouldLicense);
                    dao.Update(session, o);
                }
                return changing.Count;
            }
            catch (Exception e)
            {
                // Any failure while reading or updating is rethrown wrapped, with the error code
                // of the public operation that called.
                throw new InventoryException(e, errorCode);
            }
        }

        /// <summary>
        /// The folder of an asset's attachments: one folder an asset, in the folder that the AttachmentsFolder setting names
        /// (a relative setting is resolved against the configuration folder).
        /// </summary>
        private static string AttachmentFolder(int assetId)
        {
            string attachmentsFolder = Inventory.Configuration.GetStringParameter("AttachmentsFolder").Value;
            // Path.Combine drops the configuration folder when the setting is an absolute path.
            // With the setting "Attachments" and asset 42, the folder is Attachments\42 under the
            // configuration folder.
            return System.IO.Path.Combine(RampComponentConfiguration.ConfigurationFolder, attachmentsFolder, assetId.ToString());
        }

        /// <summary>
        /// The path of an asset's attachment, in the asset's folder; a name that leads out of that folder is refused.
        /// </summary>
        private static string AttachmentPath(int assetId, string attachmentName)
        {
            // Both paths are made full so ".." parts are resolved before they are compared.
            string folder = System.IO.Path.GetFullPath(AttachmentFolder(assetId));
            string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, attachmentName));
            // Only a plain file name passes: "..\43\x.pdf" resolves into asset 43's folder and
            // "sub\x.pdf" into a subfolder, and both are refused.
            if (System.IO.Path.GetDirectoryName(path) != folder)
            {
                throw new ArgumentException("The attachment name " + attachmentName + " leads out of the folder of asset " + assetId + ".", "attachmentName");
            }
            return path;
        }

        private static string ExistingAttachmentPath(Asset asset, string attachmentName)
        {
            string path = AttachmentPath(asset.Id, attachmentName);
            // A name that passes the folder check but has no file gives a FileNotFoundException
            // carrying the path.
            if (!System.IO.File.Exists(path))
            {
                throw new System.IO.FileNotFoundException("Asset " + asset.Id + " has no attachment named " + attachmentName + ".", path);
            }
            return path;
        }

        private static void DeleteAttachmentFolder(int assetId)
        {
            string folder = AttachmentFolder(assetId);
            if (System.IO.Directory.Exists(folder))
            {
                // Deletes recursively, so the attachments go with the folder.
                System.IO.Directory.Delete(folder, true);
            }
        }

        #endregion
    }
}
