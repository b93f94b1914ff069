// Stand-in for the maker's titles associated with a file (BrariVan.Core.DAO.SoftwareLicensing) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.SoftwareLicensing;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    public class AssociatedFileDAO : BaseDAO<SoftwareTitle>
    {
        private static readonly AssociatedFileDAO _instance = new AssociatedFileDAO();

        public static AssociatedFileDAO Instance()
        {
            return _instance;
        }

        public SoftwareTitleCollection FindTitles(DBSession session, int fileId)
        {
            return ToCollection<SoftwareTitleCollection, SoftwareTitle>(FindAll(session).Where(t => t.FileIds.Contains(fileId)));
        }
    }
}
