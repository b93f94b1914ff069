// Stand-in for the maker's data access object for ProductType (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class ProductTypeDAO : BaseDAO<ProductType>
    {
        private static readonly ProductTypeDAO _instance = new ProductTypeDAO();

        public static ProductTypeDAO Instance()
        {
            return _instance;
        }

        public ProductTypeInfoCollection GetAllInfos(DBSession session)
        {
            return ToCollection<ProductTypeInfoCollection, ProductTypeInfo>(FindAll(session).Select(ToInfo));
        }

        public ProductType Convert(DBSession session, ProductTypeInfo info)
        {
            return Retrieve(session, info.Id);
        }

        public object Create(DBSession session, ProductType o)
        {
            Persist(session, o);
            return o.Id;
        }

        public ProductTypeInfo RetrieveInfo(DBSession session, object id)
        {
            ProductType o = Retrieve(session, id);
            return o == null ? null : ToInfo(o);
        }

        public ProductType Get(DBSession session, string name)
        {
            return FindAll(session).FirstOrDefault(t => t.Name == name);
        }

        public ProductTypeCollection GetAll(DBSession session)
        {
            return ToCollection<ProductTypeCollection, ProductType>(FindAll(session));
        }

        public ProductTypeInfoCollection FindByName(DBSession session, string productName)
        {
            return ToCollection<ProductTypeInfoCollection, ProductTypeInfo>(FindAll(session).Where(t => t.Name == productName).Select(ToInfo));
        }

        private static ProductTypeInfo ToInfo(ProductType o)
        {
            return new ProductTypeInfo { Id = o.Id, Name = o.Name };
        }
    }
}
