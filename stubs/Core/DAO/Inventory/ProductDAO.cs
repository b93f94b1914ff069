// Stand-in for the maker's data access object for Product (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class ProductDAO : BaseDAO<Product>
    {
        private static readonly ProductDAO _instance = new ProductDAO();

        public static ProductDAO Instance()
        {
            return _instance;
        }

        public Product Get(DBSession session, string productDescription, string productType)
        {
            return FindAll(session).FirstOrDefault(p => p.Description == productDescription && p.ProductType != null && p.ProductType.Name == productType);
        }

        public ProductCollection GetAll(DBSession session)
        {
            return ToCollection<ProductCollection, Product>(FindAll(session));
        }

        public ProductCollection FindByName(DBSession session, string productName)
        {
            return ToCollection<ProductCollection, Product>(FindAll(session).Where(p => p.Description == productName));
        }

        public ProductInfoCollection GetAllInfos(DBSession session)
        {
            return ToCollection<ProductInfoCollection, ProductInfo>(FindAll(session).Select(ToInfo));
        }

        public ProductInfo RetrieveInfo(DBSession session, object id)
        {
            Product o = Retrieve(session, id);
            return o == null ? null : ToInfo(o);
        }

        public Product Convert(DBSession session, ProductInfo info)
        {
            return Retrieve(session, info.Id);
        }

        private static ProductInfo ToInfo(Product o)
        {
            return new ProductInfo { Id = o.Id, Name = o.Description };
        }
    }
}
