// Stand-in for the maker's data access object for SoftwareTitle (BrariVan.Core.DAO.SoftwareLicensing) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.SoftwareLicensing;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    public class SoftwareTitleDAO : BaseDAO<SoftwareTitle>
    {
        private static readonly SoftwareTitleDAO _instance = new SoftwareTitleDAO();

        public static SoftwareTitleDAO Instance()
        {
            return _instance;
        }
    }
}
