// Stand-in for the maker's business objects (BrariVan.Core.BOM.Inventory): asset types, property and component definitions, property values.
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Inventory
{
    public class AssetType : BusinessObject
    {
        public string Name { get; set; }
        public AssetType Parent { get; set; }
        public bool IsSystemType { get; set; }
        public bool IsComputer { get; set; }
    }

    /// <summary>The light view of an AssetType.</summary>
    public class AssetTypeInfo : BusinessObject
    {
        public string Name { get; set; }
    }

    public class AssetTypeCollection : List<AssetType>
    {
    }

    public class AssetTypeInfoCollection : List<AssetTypeInfo>
    {
    }

    public class AssetPropertyDefinition : BusinessObject
    {
        public string Description { get; set; }
        public int AssetTypeId { get; set; }
        public string DefaultValue { get; set; }
        public bool IsPropertyCategoryKey { get; set; }
    }

    public class AssetPropertyDefinitionCollection : List<AssetPropertyDefinition>
    {
    }

    public class AssetComponentDefinition : BusinessObject
    {
        public int SystemAssetTypeId { get; set; }
    }

    public class AssetComponentDefinitionCollection : List<AssetComponentDefinition>
    {
    }

    public class PropertyValue : BusinessObject
    {
        public AssetPropertyDefinition Definition { get; set; }
        public string Value { get; set; }
        public int? GroupId { get; set; }
        public string ProductName { get; set; }
    }

    public class PropertyValueCollection : List<PropertyValue>
    {
    }

    /// <summary>The property values an audit recorded.</summary>
    public class PropertySnapShot
    {
        public PropertyValueCollection PropertyValues { get; set; } = new PropertyValueCollection();
    }
}
