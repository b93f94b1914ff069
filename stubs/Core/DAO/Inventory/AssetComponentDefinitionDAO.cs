// Stand-in for the maker's data access object for AssetComponentDefinition (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetComponentDefinitionDAO : BaseDAO<AssetComponentDefinition>
    {
        private static readonly AssetComponentDefinitionDAO _instance = new AssetComponentDefinitionDAO();

        public static AssetComponentDefinitionDAO Instance()
        {
            return _instance;
        }

        public AssetComponentDefinitionCollection FindComponentsByAssetType(DBSession session, int systemAssetTypeId)
        {
            return ToCollection<AssetComponentDefinitionCollection, AssetComponentDefinition>(FindAll(session).Where(d => d.SystemAssetTypeId == systemAssetTypeId));
        }
    }
}
