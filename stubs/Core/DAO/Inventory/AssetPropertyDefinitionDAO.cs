// Stand-in for the maker's data access object for AssetPropertyDefinition (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetPropertyDefinitionDAO : BaseDAO<AssetPropertyDefinition>
    {
        private static readonly AssetPropertyDefinitionDAO _instance = new AssetPropertyDefinitionDAO();

        public static AssetPropertyDefinitionDAO Instance()
        {
            return _instance;
        }

        public AssetPropertyDefinitionCollection FindPropertyDefinitions(DBSession session, int id, string description)
        {
            return ToCollection<AssetPropertyDefinitionCollection, AssetPropertyDefinition>(FindAll(session).Where(d => d.Id == id && d.Description == description));
        }
    }
}
