// Stand-in for the maker's data access object for Item (BrariVan.Core.DAO.Inventory) over the in-memory store.
using System.Linq;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.DAO.Inventory
{
    public class ItemDAO : BaseDAO<Item>
    {
        private static readonly ItemDAO _instance = new ItemDAO();

        public static ItemDAO Instance()
        {
            return _instance;
        }

        public ItemCollection FindBySerialNumber(DBSession session, string serialNumber)
        {
            return ToCollection<ItemCollection, Item>(FindAll(session).Where(i => i.SerialNumber == serialNumber));
        }
    }
}
