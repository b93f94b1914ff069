// Stand-in for the maker's data access object for AssetTagLink (BrariVan.Core.DAO.Barcode) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Barcode;

namespace BrariVan.Core.DAO.Barcode
{
    public class AssetTagLinkDAO : BaseDAO<AssetTagLink>
    {
        private static readonly AssetTagLinkDAO _instance = new AssetTagLinkDAO();

        public static AssetTagLinkDAO Instance()
        {
            return _instance;
        }

        public AssetTagLink GetByCaptureLogId(DBSession session, int captureLogId)
        {
            return FindAll(session).FirstOrDefault(l => l.CaptureLogId == captureLogId);
        }
    }
}
