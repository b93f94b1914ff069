// Stand-in for the maker's data access object for AuditedSoftware (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System;
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditedSoftwareDAO : BaseDAO<AuditedSoftware>
    {
        private static readonly AuditedSoftwareDAO _instance = new AuditedSoftwareDAO();

        public static AuditedSoftwareDAO Instance()
        {
            return _instance;
        }

        public int GetLicensedProgramInstallationsCount(DBSession session, int programId)
        {
            return FindAll(session).Count(o => o.ProgramId == programId && o.IsLicensed);
        }

        public int GetUnLicensedProgramInstallationsCount(DBSession session, int programId)
        {
            return FindAll(session).Count(o => o.ProgramId == programId && !o.IsLicensed);
        }
    }
}
