// Stand-in for the maker's data access object for AssetPermission (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetPermissionDAO : BaseDAO<AssetPermission>
    {
        private static readonly AssetPermissionDAO _instance = new AssetPermissionDAO();

        public static AssetPermissionDAO Instance()
        {
            return _instance;
        }

        public AssetPermissionCollection Get(DBSession session, IdCollection ids)
        {
            return ToCollection<AssetPermissionCollection, AssetPermission>(FindAll(session).Where(o => ids.Contains(o.AssetId)));
        }
    }
}
