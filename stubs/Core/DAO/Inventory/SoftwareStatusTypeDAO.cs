// Stand-in for the maker's data access object for SoftwareStatusType (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class SoftwareStatusTypeDAO : BaseDAO<SoftwareStatusType>
    {
        private static readonly SoftwareStatusTypeDAO _instance = new SoftwareStatusTypeDAO();

        public static SoftwareStatusTypeDAO Instance()
        {
            return _instance;
        }

        public SoftwareStatusTypeCollection GetAll(DBSession session)
        {
            return ToCollection<SoftwareStatusTypeCollection, SoftwareStatusType>(FindAll(session));
        }
    }
}
