// Stand-in for the maker's business objects (BrariVan.Core.BOM.SoftwareLicensing): software titles and the files and programs they cover.
using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    public class SoftwareTitle : BusinessObject
    {
        public List<int> FileIds { get; set; } = new List<int>();
        public List<int> ProgramIds { get; set; } = new List<int>();
    }

    public class SoftwareTitleCollection : List<SoftwareTitle>
    {
    }
}
