// Stand-in for the maker's data access object for Image (BrariVan.Core.DAO.Common) over the in-memory store.
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Common;

namespace BrariVan.Core.DAO.Common
{
    public class ImageDAO : BaseDAO<Image>
    {
        private static readonly ImageDAO _instance = new ImageDAO();

        public static ImageDAO Instance()
        {
            return _instance;
        }

        public ImageCollection GetAll(DBSession session)
        {
            return ToCollection<ImageCollection, Image>(FindAll(session));
        }
    }
}
