// Stand-in for the maker's code-generation utilities (BrariVan.Utility.CodeGeneration): the component imports the
// namespace and uses nothing from it; a namespace exists for the compiler only once it holds a type.
namespace BrariVan.Utility.CodeGeneration
{
    internal static class NamespaceMarker
    {
    }
}
