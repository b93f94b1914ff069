// Stand-in for the maker's business objects (BrariVan.Core.BOM.Common): images.
using System.Collections.Generic;
using BrariVan.Core.BOM;

namespace BrariVan.Core.BOM.Common
{
    public class Image : BusinessObject
    {
        public string Name { get; set; }
        public byte[] Content { get; set; }
    }

    public class ImageCollection : List<Image>
    {
    }
}
