// Stand-in for the maker's data access object for ApplicationServiceVersion (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class ApplicationServiceVersionDAO : BaseDAO<ApplicationServiceVersion>
    {
        private static readonly ApplicationServiceVersionDAO _instance = new ApplicationServiceVersionDAO();

        public static ApplicationServiceVersionDAO Instance()
        {
            return _instance;
        }

        public ApplicationServiceVersionCollection GetAll(DBSession session)
        {
            return ToCollection<ApplicationServiceVersionCollection, ApplicationServiceVersion>(FindAll(session));
        }
    }
}
