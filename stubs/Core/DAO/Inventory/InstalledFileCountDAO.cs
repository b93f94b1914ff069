// Stand-in for the maker's count of a file's audited installations (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class InstalledFileCountDAO : BaseDAO<InstalledFileCount>
    {
        private static readonly InstalledFileCountDAO _instance = new InstalledFileCountDAO();

        public static InstalledFileCountDAO Instance()
        {
            return _instance;
        }

        public new InstalledFileCount Retrieve(DBSession session, object id)
        {
            int fileId = System.Convert.ToInt32(id);
            return new InstalledFileCount { Id = fileId, LicensedCount = FileDAO.Instance().GetLicensedFileInstallationsCount(session, fileId), UnlicensedCount = FileDAO.Instance().GetUnLicensedFileInstallationsCount(session, fileId) };
        }
    }
}
