// Stand-in for the maker's business objects (BrariVan.Core.BOM): ids and automatic log entries.
using System.Collections.Generic;

namespace BrariVan.Core.BOM
{
    public class IdCollection : List<int>
    {
    }

    public class AutoLogEntry : BusinessObject
    {
    }

    public class AutoLogEntryCollection : List<AutoLogEntry>
    {
    }
}
