// Stand-in for the maker's count of a program's audited installations (BrariVan.Core.DAO.Inventory) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class InstalledSoftwareCountDAO : BaseDAO<InstalledSoftwareCount>
    {
        private static readonly InstalledSoftwareCountDAO _instance = new InstalledSoftwareCountDAO();

        public static InstalledSoftwareCountDAO Instance()
        {
            return _instance;
        }

        public new InstalledSoftwareCount Retrieve(DBSession session, object id)
        {
            int programId = System.Convert.ToInt32(id);
            return new InstalledSoftwareCount { Id = programId, LicensedCount = AuditedSoftwareDAO.Instance().GetLicensedProgramInstallationsCount(session, programId), UnlicensedCount = AuditedSoftwareDAO.Instance().GetUnLicensedProgramInstallationsCount(session, programId) };
        }
    }
}
