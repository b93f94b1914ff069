// Stand-in for the maker's data access object for AuditQueue (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditQueueDAO : BaseDAO<AuditQueue>
    {
        private static readonly AuditQueueDAO _instance = new AuditQueueDAO();

        public static AuditQueueDAO Instance()
        {
            return _instance;
        }
    }
}
