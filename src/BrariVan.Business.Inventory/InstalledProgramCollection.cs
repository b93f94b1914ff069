using System.Collections.Generic;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Holds installed programs
    /// </summary>
    public class InstalledProgramCollection : List<InstalledProgram>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstalledProgramCollection"/> class.
        /// </summary>
        public InstalledProgramCollection()
        {
        }
    }
}
