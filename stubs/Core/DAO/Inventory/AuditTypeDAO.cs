// Stand-in for the maker's data access object for AuditType (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditTypeDAO : BaseDAO<AuditType>
    {
        private static readonly AuditTypeDAO _instance = new AuditTypeDAO();

        public static AuditTypeDAO Instance()
        {
            return _instance;
        }

        public AuditTypeCollection GetAll(DBSession session)
        {
            return ToCollection<AuditTypeCollection, AuditType>(FindAll(session));
        }
    }
}
