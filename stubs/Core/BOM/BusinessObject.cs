// Stand-in for the maker's business-object base (BrariVan.Core.BOM): an object the data store keeps by its int id.
namespace BrariVan.Core.BOM
{
    public abstract class BusinessObject
    {
        public int Id { get; set; }
    }
}
