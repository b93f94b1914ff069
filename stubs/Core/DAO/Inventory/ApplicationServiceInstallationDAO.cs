// Stand-in for the maker's data access object for ApplicationServiceInstallation (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class ApplicationServiceInstallationDAO : BaseDAO<ApplicationServiceInstallation>
    {
        private static readonly ApplicationServiceInstallationDAO _instance = new ApplicationServiceInstallationDAO();

        public static ApplicationServiceInstallationDAO Instance()
        {
            return _instance;
        }

        public ApplicationServiceInstallationCollection GetAll(DBSession session)
        {
            return ToCollection<ApplicationServiceInstallationCollection, ApplicationServiceInstallation>(FindAll(session));
        }

        public ApplicationServiceInstallationCollection GetAllByAssetId(DBSession session, int assetId)
        {
            return ToCollection<ApplicationServiceInstallationCollection, ApplicationServiceInstallation>(FindAll(session).Where(o => o.AssetId == assetId));
        }
    }
}
