// Stand-in for the maker's localization (BrariVan.Core.Localization): no resource tables, a metadata id reads as its own text.
namespace BrariVan.Core.Localization
{
    public class Localizer
    {
        public string this[int metadataId]
        {
            get { return "Metadata " + metadataId; }
        }
    }
}
