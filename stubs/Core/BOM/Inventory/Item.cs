// Stand-in for the maker's business objects (BrariVan.Core.BOM.Inventory): items (tracked equipment), products (master items) and product types.
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>A tracked item; AssetId 0 is unassigned equipment.</summary>
    public class Item : BusinessObject
    {
        public int AssetId { get; set; }
        public Product Product { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string ProductTypeName { get; set; }
        public string SerialNumber { get; set; }
        public bool IsDeleted { get; set; }
    }

    public class ItemCollection : List<Item>
    {
    }

    public class InterestedItem : BusinessObject
    {
    }

    public class ItemDockedDevice : BusinessObject
    {
    }

    public class Product : BusinessObject
    {
        public string Description { get; set; }
        public ProductType ProductType { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
    }

    /// <summary>The light view of a Product.</summary>
    public class ProductInfo : BusinessObject
    {
        public string Name { get; set; }
    }

    public class ProductCollection : List<Product>
    {
    }

    public class ProductInfoCollection : List<ProductInfo>
    {
    }

    public class ProductType : BusinessObject
    {
        public string Name { get; set; }
    }

    /// <summary>The light view of a ProductType.</summary>
    public class ProductTypeInfo : BusinessObject
    {
        public string Name { get; set; }
    }

    public class ProductTypeCollection : List<ProductType>
    {
    }

    public class ProductTypeInfoCollection : List<ProductTypeInfo>
    {
    }
}
