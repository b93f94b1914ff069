// Stand-in for the maker's data access object for Audit (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditDAO : BaseDAO<Audit>
    {
        private static readonly AuditDAO _instance = new AuditDAO();

        public static AuditDAO Instance()
        {
            return _instance;
        }
    }
}
