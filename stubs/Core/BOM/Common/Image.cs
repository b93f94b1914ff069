// Stand-in for the maker's business objects (BrariVan.Core.BOM.Common): images.
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Common
{
    public class Image : BusinessObject
    {
    }

    public class ImageCollection : List<Image>
    {
    }
}
