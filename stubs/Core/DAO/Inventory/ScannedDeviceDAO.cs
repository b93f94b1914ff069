// Stand-in for the maker's data access object for ScannedDevice (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class ScannedDeviceDAO : BaseDAO<ScannedDevice>
    {
        private static readonly ScannedDeviceDAO _instance = new ScannedDeviceDAO();

        public static ScannedDeviceDAO Instance()
        {
            return _instance;
        }

        public ScannedDeviceCollection GetNew(DBSession session)
        {
            return ToCollection<ScannedDeviceCollection, ScannedDevice>(FindAll(session).Where(d => d.State == ScannedDeviceState.New));
        }

        public ScannedDeviceCollection GetMatched(DBSession session)
        {
            return ToCollection<ScannedDeviceCollection, ScannedDevice>(FindAll(session).Where(d => d.State == ScannedDeviceState.Matched));
        }

        public ScannedDeviceCollection GetIgnored(DBSession session)
        {
            return ToCollection<ScannedDeviceCollection, ScannedDevice>(FindAll(session).Where(d => d.State == ScannedDeviceState.Ignored));
        }
    }
}
