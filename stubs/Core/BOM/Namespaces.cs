// Stand-in for the maker's business-object namespaces that the component imports and uses nothing from; a
// namespace exists for the compiler only once it holds a type, hence one placeholder in each.
namespace BrariVan.Core.BOM.Inventory.Search
{
    internal static class NamespaceMarker
    {
    }
}

namespace BrariVan.Core.BOM.Discovery
{
    internal static class NamespaceMarker
    {
    }
}

namespace BrariVan.Core.BOM.Permission
{
    internal static class NamespaceMarker
    {
    }
}

namespace BrariVan.Core.BOM.Recurrence
{
    internal static class NamespaceMarker
    {
    }
}
