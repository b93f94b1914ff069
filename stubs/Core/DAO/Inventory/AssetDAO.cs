// Stand-in for the maker's data access object for Asset (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetDAO : BaseDAO<Asset>
    {
        private static readonly AssetDAO _instance = new AssetDAO();

        public static AssetDAO Instance()
        {
            return _instance;
        }

        public AuditedFileCollection GetFiles(DBSession session, int assetId, SoftwareStatusCategorization softwareStatusCategorization)
        {
            return ToCollection<AuditedFileCollection, AuditedFile>(session.Query<AuditedFile>().Where(f => f.AssetId == assetId && f.SoftwareStatusCategorization == softwareStatusCategorization));
        }

        public AssetCollection GetAllByFileId(DBSession session, int fileId)
        {
            IEnumerable<int> assetIds = session.Query<AuditedFile>().Where(f => f.FileId == fileId).Select(f => f.AssetId);
            return ToCollection<AssetCollection, Asset>(FindAll(session).Where(a => assetIds.Contains(a.Id)));
        }

        public AssetInfoCollection GetAllInfos(DBSession session)
        {
            return ToCollection<AssetInfoCollection, AssetInfo>(FindAll(session).Select(ToInfo));
        }

        public AssetCollection GetIgnored(DBSession session)
        {
            return ToCollection<AssetCollection, Asset>(FindAll(session).Where(a => a.IsIgnored));
        }

        public AssetInfo RetrieveInfo(DBSession session, object id)
        {
            Asset o = Retrieve(session, id);
            return o == null ? null : ToInfo(o);
        }

        public AssetCollection GetAssociatedAssets(DBSession session, User user)
        {
            return ToCollection<AssetCollection, Asset>(FindAll(session).Where(a => a.User != null && a.User.Id == user.Id));
        }

        public AssetInfoCollection GetInfos(DBSession session, AssetInfoIdCollection ids)
        {
            return ToCollection<AssetInfoCollection, AssetInfo>(FindAll(session).Where(a => ids.Contains(a.Id)).Select(ToInfo));
        }

        public AssetInfoCollection GetInfos(DBSession session, User user)
        {
            return ToCollection<AssetInfoCollection, AssetInfo>(GetAssociatedAssets(session, user).Select(ToInfo));
        }

        public Asset Convert(DBSession session, AssetInfo info)
        {
            return Retrieve(session, info.Id);
        }

        public AssetCollection GetMissing(DBSession session, DateTime missingDate)
        {
            List<int> auditedSince = session.Query<Audit>().Where(x => x.Date >= missingDate).Select(x => x.AssetId).ToList();
            return ToCollection<AssetCollection, Asset>(FindAll(session).Where(a => !a.IsDeleted && !auditedSince.Contains(a.Id)));
        }

        public System.Collections.IList GetAllComputerAssetIds(DBSession session)
        {
            return FindAll(session).Where(a => a.AssetType != null && IsComputer(a.AssetType)).Select(a => a.Id).ToList();
        }

        public IdCollection FindAssetsWithSystemTypeToChangeForAssetList(DBSession session, IdCollection ids, int systemTypeId)
        {
            return ToCollection<IdCollection, int>(FindAll(session).Where(a => ids.Contains(a.Id) && SystemTypeId(a.AssetType) != systemTypeId).Select(a => a.Id));
        }

        public Asset Retrieve(DBSession session, object id, bool obtainLock)
        {
            Asset asset = Retrieve(session, id);
            if (asset != null && obtainLock && !Lock(session, asset))
            {
                throw new InvalidOperationException("Asset " + asset.Id + " is locked by another session.");
            }
            return asset;
        }

        private static bool IsComputer(AssetType type)
        {
            return type != null && (type.IsComputer || IsComputer(type.Parent));
        }

        /// <summary>The id of the system type the asset type belongs to (itself or its nearest system ancestor).</summary>
        public static int SystemTypeId(AssetType type)
        {
            while (type != null && !type.IsSystemType)
            {
                type = type.Parent;
            }
            return type == null ? 0 : type.Id;
        }

        private static AssetInfo ToInfo(Asset o)
        {
            return new AssetInfo { Id = o.Id, Name = o.Name };
        }
    }
}
