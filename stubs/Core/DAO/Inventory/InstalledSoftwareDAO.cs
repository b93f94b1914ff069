// Stand-in for the maker's data access object for InstalledSoftware (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class InstalledSoftwareDAO : BaseDAO<InstalledSoftware>
    {
        private static readonly InstalledSoftwareDAO _instance = new InstalledSoftwareDAO();

        public static InstalledSoftwareDAO Instance()
        {
            return _instance;
        }

        public InstalledSoftwareCollection Get(DBSession session, IdCollection ids)
        {
            return ToCollection<InstalledSoftwareCollection, InstalledSoftware>(FindAll(session).Where(o => ids.Contains(o.Id)));
        }
    }
}
