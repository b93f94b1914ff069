// Stand-in for the maker's data access object for AssetType (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetTypeDAO : BaseDAO<AssetType>
    {
        private static readonly AssetTypeDAO _instance = new AssetTypeDAO();

        public static AssetTypeDAO Instance()
        {
            return _instance;
        }

        public AssetTypeCollection FindByName(DBSession session, string name)
        {
            return ToCollection<AssetTypeCollection, AssetType>(FindAll(session).Where(t => t.Name == name));
        }

        public AssetTypeCollection FindByNameAndParent(DBSession session, string name, object parent)
        {
            int parentId = parent == null ? 0 : parent is AssetType ? ((AssetType)parent).Id : System.Convert.ToInt32(parent);
            return ToCollection<AssetTypeCollection, AssetType>(FindAll(session).Where(t => t.Name == name && (t.Parent == null ? 0 : t.Parent.Id) == parentId));
        }

        public AssetTypeCollection GetAll(DBSession session)
        {
            return ToCollection<AssetTypeCollection, AssetType>(FindAll(session));
        }

        public AssetTypeInfoCollection GetAllInfos(DBSession session)
        {
            return ToCollection<AssetTypeInfoCollection, AssetTypeInfo>(FindAll(session).Select(ToInfo));
        }

        public AssetTypeInfo RetrieveInfo(DBSession session, object id)
        {
            AssetType o = Retrieve(session, id);
            return o == null ? null : ToInfo(o);
        }

        public AssetType Convert(DBSession session, AssetTypeInfo info)
        {
            return Retrieve(session, info.Id);
        }

        public AssetTypeCollection GetRoots(DBSession session)
        {
            return ToCollection<AssetTypeCollection, AssetType>(FindAll(session).Where(t => t.Parent == null));
        }

        private static AssetTypeInfo ToInfo(AssetType o)
        {
            return new AssetTypeInfo { Id = o.Id, Name = o.Name };
        }
    }
}
