// Stand-in for the maker's data access object for SoftwareType (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class SoftwareTypeDAO : BaseDAO<SoftwareType>
    {
        private static readonly SoftwareTypeDAO _instance = new SoftwareTypeDAO();

        public static SoftwareTypeDAO Instance()
        {
            return _instance;
        }

        public SoftwareTypeCollection GetAll(DBSession session)
        {
            return ToCollection<SoftwareTypeCollection, SoftwareType>(FindAll(session));
        }
    }
}
