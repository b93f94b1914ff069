namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Holds installed programs
    /// </summary>
    public class InstalledProgram
    {
        #region Variable Declarations

        /// <summary>
        /// Neither constructor sets the name; it stays null until assigned.
        /// </summary>
        private string _installedProgramLocalizedName;
        private int _installedProgramId;
        private int _installedProgramMetadataId;

        #endregion

        #region Property Getters/Setters

        /// <summary>
        /// Gets or sets the name of the installed program localized.
        /// </summary>
        /// <value>The name of the installed program localized.</value>
        public string InstalledProgramLocalizedName
        {
            get { return _installedProgramLocalizedName; }
            set { _installedProgramLocalizedName = value; }
        }
        /// <summary>
        /// Gets or sets the installed program id.
        /// </summary>
        /// <value>The installed program id.</value>
        public int InstalledProgramId
        {
            get { return _installedProgramId; }
            set { _installedProgramId = value; }
        }
        /// <summary>
        /// Gets or sets the installed program metadata id.
        /// </summary>
        /// <value>The installed program metadata id.</value>
        public int InstalledProgramMetadataId
        {
            get { return _installedProgramMetadataId; }
            set { _installedProgramMetadataId = value; }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InstalledProgram"/> class.
        /// </summary>
        public InstalledProgram()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="InstalledProgram"/> class.
        /// </summary>
        /// <param name="metadataId">The metadata id.</param>
        /// <param name="id">The id.</param>
        public InstalledProgram(int metadataId, int id)
        {
            // The metadata id comes first, then the id. Both are int, so a call with the two
            // swapped still compiles and stores them crosswise.
            InstalledProgramMetadataId = metadataId;
            InstalledProgramId = id;
        }

        #endregion

    }
}
