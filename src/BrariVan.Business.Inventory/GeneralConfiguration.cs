using System;
using BrariVan.Core.Configuration;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// This class is used to get and set BrariVan Core Settings.
    /// </summary>
    public class GeneralConfiguration : ConfigurationDataHandler
    {
        #region Member Variables

        /// <summary>
        /// The default applies until LoadInformation runs, and again when the stored parameter is
        /// absent or unreadable.
        /// </summary>
        private bool _allowExternalPONumbers = true;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets if external PO Numbers need to be validated against PO Numbers in BrariVan.
        /// </summary>
        /// <value><c>Allow External PO Numbers</c> flag indicating if external PO Numbers should be validated against PO Numbers in BrariVan.</value>
        public bool AllowExternalPONumbers
        {
            get { return _allowExternalPONumbers; }
            set { _allowExternalPONumbers = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The value is read once, here. Later changes to the stored parameter are not seen by this
        /// instance.
        /// </summary>
        internal GeneralConfiguration()
            : base(typeof(Inventory).Namespace)
        {
            LoadInformation();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the default values.
        /// This method is not implemented.
        /// </summary>
        /// <returns></returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Saves the changes core.
        /// This method is not implemented.
        /// </summary>
        /// <param name="latestComponentRootSection">The latest component root section.</param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Private Methods
        private void LoadInformation()
        {
            _allowExternalPONumbers = GetBooleanValue("AllowExternalPONumbers", true);
        }

        private bool GetBooleanValue(string parameterName, bool defaultValue)
        {
            // If the parameter is absent, the default is returned and nothing is logged.
            bool value = defaultValue;

            StringConfigurationParameter configParameter = Inventory.Configuration.GetStringParameter(parameterName);
            if (configParameter != null)
            {
                // bool.TryParse accepts only "true" or "false" in any letter case, with
                // surrounding whitespace allowed. Values such as "1" or "yes" fall back to the
                // default.
                if (!bool.TryParse(configParameter.Value, out value))
                {
                    // TryParse has already set value to false on failure, so the default must be
                    // restored here.
                    value = defaultValue;
                    BrariVan.Utility.Common.Logging.Log.Debug("Error getting {0} from configuration file.  Setting to default value {1}", parameterName, defaultValue);
                }
            }

            return value;
        }

        #endregion
    }
}
