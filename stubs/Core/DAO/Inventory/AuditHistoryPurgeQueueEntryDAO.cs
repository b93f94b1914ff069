// Stand-in for the maker's data access object for AuditHistoryPurgeQueueEntry (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditHistoryPurgeQueueEntryDAO : BaseDAO<AuditHistoryPurgeQueueEntry>
    {
        private static readonly AuditHistoryPurgeQueueEntryDAO _instance = new AuditHistoryPurgeQueueEntryDAO();

        public static AuditHistoryPurgeQueueEntryDAO Instance()
        {
            return _instance;
        }
    }
}
