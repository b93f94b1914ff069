// Stand-in for the maker's configuration API (BrariVan.Core.Configuration): the base of a component's other
// (not handler-managed) configuration.
namespace BrariVan.Core.Configuration
{
    public class OtherComponentConfiguration
    {
        protected OtherComponentConfiguration(string componentName)
        {
        }
    }
}
