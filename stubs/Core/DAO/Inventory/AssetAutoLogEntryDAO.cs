// Stand-in for the maker's data access object for AssetAutoLogEntry (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetAutoLogEntryDAO : BaseDAO<AssetAutoLogEntry>
    {
        private static readonly AssetAutoLogEntryDAO _instance = new AssetAutoLogEntryDAO();

        public static AssetAutoLogEntryDAO Instance()
        {
            return _instance;
        }

        public AssetAutoLogEntryCollection GetAll(DBSession session)
        {
            return ToCollection<AssetAutoLogEntryCollection, AssetAutoLogEntry>(FindAll(session));
        }

        public AutoLogEntryCollection GetByAssetId(DBSession session, int assetId)
        {
            return ToCollection<AutoLogEntryCollection, AutoLogEntry>(FindAll(session).Where(o => o.AssetId == assetId));
        }
    }
}
