// Stand-in for the maker's titles associated with a program (BrariVan.Core.DAO.SoftwareLicensing) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.SoftwareLicensing;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    public class AssociatedProgramDAO : BaseDAO<SoftwareTitle>
    {
        private static readonly AssociatedProgramDAO _instance = new AssociatedProgramDAO();

        public static AssociatedProgramDAO Instance()
        {
            return _instance;
        }

        public SoftwareTitleCollection FindTitles(DBSession session, int programId)
        {
            return ToCollection<SoftwareTitleCollection, SoftwareTitle>(FindAll(session).Where(t => t.ProgramIds.Contains(programId)));
        }
    }
}
