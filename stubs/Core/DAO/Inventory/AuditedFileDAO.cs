// Stand-in for the maker's data access object for AuditedFile (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditedFileDAO : BaseDAO<AuditedFile>
    {
        private static readonly AuditedFileDAO _instance = new AuditedFileDAO();

        public static AuditedFileDAO Instance()
        {
            return _instance;
        }
    }
}
