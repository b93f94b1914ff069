// Stand-in for the maker's data access object for File (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class FileDAO : BaseDAO<File>
    {
        private static readonly FileDAO _instance = new FileDAO();

        public static FileDAO Instance()
        {
            return _instance;
        }

        public FileCollection Get(DBSession session, IdCollection ids)
        {
            return ToCollection<FileCollection, File>(FindAll(session).Where(o => ids.Contains(o.Id)));
        }

        public int GetLicensedFileInstallationsCount(DBSession session, int fileId)
        {
            return session.Query<AuditedFile>().Count(o => o.FileId == fileId && o.IsLicensed);
        }

        public int GetUnLicensedFileInstallationsCount(DBSession session, int fileId)
        {
            return session.Query<AuditedFile>().Count(o => o.FileId == fileId && !o.IsLicensed);
        }
    }
}
