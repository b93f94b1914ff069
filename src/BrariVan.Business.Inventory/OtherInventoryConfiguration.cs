/*
 * Binds the inventory component's configuration to the shared base by passing the fixed name
 * "BrariVan.Business.Inventory"; the internal constructor limits creation to this assembly.
 */
using BrariVan.Core.Configuration;
using System.Diagnostics;

namespace BrariVan.Business.Inventory
{
    [DebuggerNonUserCode]
    public class OtherInventoryConfiguration : OtherComponentConfiguration
    {
        internal OtherInventoryConfiguration():base("BrariVan.Business.Inventory")
        {
        }
    }
}
