/*
 * Holds the audit run schedule: a run-once switch, one flag per weekday, a selected day number and
 * an optional selected date. These are stored as an INI file kept in a hidden system configuration
 * section. The constructor finds that section by locator key and, when it exists, writes its bytes
 * to a temporary INI file and reads every value. Each property setter flags its key only when the
 * value really changes. SaveChangesCore reopens the section, rewrites just the flagged keys, packs
 * the file back into bytes and stores the section. Both paths delete the temporary file in a
 * finally block.
 */
using System;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.Configuration;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Utility.Common;
using System.Globalization;
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    public class AuditExecutionConfiguration : ConfigurationDataHandler
    {
        #region Constants
        /// <summary>
        /// INI section name under which every key below is read and written.
        /// </summary>
        private static readonly string _auditExecutionSectionName = "Audit";
        /// <summary>
        /// Locator key used to find the hidden system configuration section that carries the INI
        /// bytes.
        /// </summary>
        private static readonly string _auditExecutionConfigLocatorKey = "AuditConfig";
        /// <summary>
        /// Name for the temporary file that the INI bytes are written to while they are read or
        /// edited.
        /// </summary>
        private static readonly string _auditExecutionConfigFileName = "Auditcfg.ini";
        /// <summary>
        /// INI key names; each one is also the key in ConfigurationUpdateFlags for its property.
        /// </summary>
        private const string _runOnceKey = "RunOnce";
        private const string _sundayKey = "SUN";
        private const string _mondayKey = "MON";
        private const string _tuesdayKey = "TUE";
        private const string _wednesdayKey = "WED";
        private const string _thursdayKey = "THR";
        private const string _fridayKey = "FRI";
        private const string _saturdayKey = "SAT";
        /// <summary>
        /// Keys for the selected day number and the selected date; the date is stored as MMddyyyy
        /// text.
        /// </summary>
        private const string _selectedDayKey = "DAY";
        private const string _selectedDateKey = "DATE";
        #endregion

        #region Members
        private bool _runOnce;
        private bool _sunday;
        private bool _monday;
        private bool _tuesday;
        private bool _wednesday;
        private bool _thursday;
        private bool _friday;
        private bool _saturday;
        private Int32 _selectedDay;
        /// <summary>
        /// Null when no date is stored or the stored text does not parse; a null date is saved as
        /// an empty string.
        /// </summary>
        private Nullable<DateTime> _selectedDate;
        /// <summary>
        /// Stays null when the factory returns no locator; loading is then skipped and every value
        /// keeps its default.
        /// </summary>
        private ConfigurationLocator _auditExecutionConfigLocator;
        #endregion

        #region Properties

        public bool RunOnce
        {
            get
            {
                return _runOnce;
            }
            set
            {
                // Assigning the value already held leaves the flag alone, so a save does not
                // rewrite an unchanged key.
                if (_runOnce != value)
                {
                    _runOnce = value;
                    ConfigurationUpdateFlags[_runOnceKey] = true;
                }
            }
        }

        public bool Sunday
        {
            get
            {
                return _sunday;
            }
            set
            {
                // Same change check as RunOnce; the SUN key is rewritten on save only after a real
                // change.
                if (_sunday != value)
                {
                    _sunday = value;
                    ConfigurationUpdateFlags[_sundayKey] = true;
                }
            }
        }

        public bool Monday
        {
            get
            {
                return _monday;
            }
            set
            {
                if (_monday != value)
                {
                    _monday = value;
                    ConfigurationUpdateFlags[_mondayKey] = true;
                }
            }
        }

        public bool Tuesday
        {
            get
            {
                return _tuesday;
            }
            set
            {
                if (_tuesday != value)
                {
                    _tuesday = value;
                    ConfigurationUpdateFlags[_tuesdayKey] = true;
                }
            }
        }

        public bool Wednesday
        {
            get
            {
                return _wednesday;
            }
            set
            {
                if (_wednesday != value)
                {
                    _wednesday = value;
                    ConfigurationUpdateFlags[_wednesdayKey] = true;
                }
            }
        }

        public bool Thursday
        {
            get
            {
                return _thursday;
            }
            set
            {
                if (_thursday != value)
                {
                    _thursday = value;
                    ConfigurationUpdateFlags[_thursdayKey] = true;
                }
            }
        }

        public bool Friday
        {
            get
            {
                return _friday;
            }
            set
            {
                if (_friday != value)
                {
                    _friday = value;
                    ConfigurationUpdateFlags[_fridayKey] = true;
                }
            }
        }

        public bool Saturday
        {
            get
            {
                return _saturday;
            }
            set
            {
                if (_saturday != value)
                {
                    _saturday = value;
                    ConfigurationUpdateFlags[_saturdayKey] = true;
                }
            }
        }

        public Int32 SelectedDay
        {
            get
            {
                return _selectedDay;
            }
            set
            {
                // No range check is made here; any integer is flagged and later saved as its
                // decimal text.
                if (_selectedDay != value)
                {
                    _selectedDay = value;
                    ConfigurationUpdateFlags[_selectedDayKey] = true;
                }
            }
        }

        public Nullable<DateTime> SelectedDate
        {
            get
            {
                return _selectedDate;
            }
            set
            {
                // Nullable comparison treats null and a set date as different, so clearing a
                // stored date also sets the flag and saves an empty value.
                if (_selectedDate != value)
                {
                    _selectedDate = value;
                    ConfigurationUpdateFlags[_selectedDateKey] = true;
                }
            }
        }
        #endregion

        #region Constructors

        public AuditExecutionConfiguration()
            : base(string.Empty)
        {
            // When the factory returns null the object starts with every flag false, day zero and
            // no date.
            _auditExecutionConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_auditExecutionConfigLocatorKey);

            if (_auditExecutionConfigLocator != null) //Ensure that the hidden config locator for audit config exists.
            {
                this.LoadAuditExecutionConfiguration();
            }
        }

        private void LoadAuditExecutionConfiguration()
        {

            // The configuration instance is disposed once the read finishes.
            using (BrariVan.Core.Configuration.Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection section = configuration.GetRootSection(_auditExecutionConfigLocator);

                // A missing root section leaves every value at its default.
                if (section != null)
                {
                    // The section's bytes are written out as a temporary INI file so the INI
                    // helpers can read them by section and key.
                    INIWrapper iniFile = INIHandler.ConvertByteArrayToFile(_auditExecutionConfigFileName, section.ConfigurationData.Content);

                    try
                    {
                        Int32 intValue;

                        // TryParse sets intValue to zero when the key is missing or not a number,
                        // so the value from the previous key never carries over and such a key
                        // reads as false; any non-zero number, such as 1 or 2, reads as true.
                        Int32.TryParse(iniFile.GetINIValue(_auditExecutionSectionName, _runOnceKey), out intValue);
                        _runOnce = Convert.ToBoolean(intValue);

                        Int32.TryParse(iniFile.GetINIValue(_auditExecutionSectionName, _sundayKey), out intValue);
                        _sunday = Convert.ToBoolean(intValue);

                        Int32.TryParse(iniFile.GetINIValue(_auditExecutionSectionName, _mondayKey), out intValue);
                        _monday = Convert.ToBoolean(intValue);

                        Int32.TryParse(iniFile.GetINIValue(_auditExecutionSectionName, _tuesdayKey), out intValue);
                        _tuesday = Convert.ToBoolean(intValue);

                        Int32.TryParse(iniFile.GetINIValue(_auditExecutionSectionName, _wednesdayKey), out intValue);
                        _wednesday = Convert.ToBoolean(intValue);

                        Int32.TryParse(iniFile.GetINIValue(_auditExecutionSectionName, _thursdayKey), out intValue);
                        _thursday = Convert.ToBoolean(intValue);

                        Int32.TryParse(iniFile.GetINIValue(_auditExecutionSectionName, _fridayKey), out intValue);
                        _friday = Convert.ToBoolean(intValue);

                        Int32.TryParse(iniFile.GetINIValue(_auditExecutionSectionName, _saturdayKey), out intValue);
                        _saturday = Convert.ToBoolean(intValue);

                        // The day number is read with the helper's integer getter and not with
                        // TryParse like the flags above.
                        _selectedDay = iniFile.GetINIInt(_auditExecutionSectionName, _selectedDayKey);


                        string datestring = iniFile.GetINIValue(_auditExecutionSectionName, _selectedDateKey);
                        // Cleared first so that a missing or malformed date leaves null and no
                        // earlier value.
                        _selectedDate = null;

                        if (datestring != null)
                        {
                            DateTime dateValue;
                            // Only the exact eight-digit month-day-year form parses, under
                            // invariant culture; for example a seven-digit value without a leading
                            // zero on the month fails and leaves the date null.
                            if (DateTime.TryParseExact(datestring, "MMddyyyy", DateTimeFormatInfo.InvariantInfo,
                            DateTimeStyles.None, out dateValue))
                                _selectedDate = dateValue;
                        }
                    }
                    finally
                    {
                        // The temporary file is removed even when a read throws.
                        if (iniFile != null)
                        {
                            iniFile.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }
        #endregion

        #region ConfigurationDataHandler Members

        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            // The section is fetched again instead of reusing what the constructor read, so keys
            // this object never changed keep whatever the stored file now holds.
            using (BrariVan.Core.Configuration.Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection section = configuration.GetRootSection(_auditExecutionConfigLocator);

                // Without a root section nothing is saved.
                if (section != null)
                {
                    INIWrapper iniFile = INIHandler.ConvertByteArrayToFile(_auditExecutionConfigFileName, section.ConfigurationData.Content);

                    try
                    {
                        // Booleans are written as 1 or 0 through Convert.ToInt32, the form the
                        // loader reads back.
                        if (ConfigurationUpdateFlags[_runOnceKey])
                            iniFile.WriteINIValue(_auditExecutionSectionName, _runOnceKey, Convert.ToInt32(RunOnce).ToString());

                        if (ConfigurationUpdateFlags[_sundayKey])
                            iniFile.WriteINIValue(_auditExecutionSectionName, _sundayKey, Convert.ToInt32(Sunday).ToString());

                        if (ConfigurationUpdateFlags[_mondayKey])
                            iniFile.WriteINIValue(_auditExecutionSectionName, _mondayKey, Convert.ToInt32(Monday).ToString());

                        if (ConfigurationUpdateFlags[_tuesdayKey])
                            iniFile.WriteINIValue(_auditExecutionSectionName, _tuesdayKey, Convert.ToInt32(Tuesday).ToString());

                        if (ConfigurationUpdateFlags[_wednesdayKey])
                            iniFile.WriteINIValue(_auditExecutionSectionName, _wednesdayKey, Convert.ToInt32(Wednesday).ToString());

                        if (ConfigurationUpdateFlags[_thursdayKey])
                            iniFile.WriteINIValue(_auditExecutionSectionName, _thursdayKey, Convert.ToInt32(Thursday).ToString());

                        if (ConfigurationUpdateFlags[_fridayKey])
                            iniFile.WriteINIValue(_auditExecutionSectionName, _fridayKey, Convert.ToInt32(Friday).ToString());

                        if (ConfigurationUpdateFlags[_saturdayKey])
                            iniFile.WriteINIValue(_auditExecutionSectionName, _saturdayKey, Convert.ToInt32(Saturday).ToString());

                        // The day number is written as plain decimal text.
                        if (ConfigurationUpdateFlags[_selectedDayKey])
                            iniFile.WriteINIValue(_auditExecutionSectionName, _selectedDayKey, this.SelectedDay.ToString());

                        if (ConfigurationUpdateFlags[_selectedDateKey])
                        {
                            String strSelectedDate;
                            // A null date is saved as an empty string, which the loader's exact
                            // parse rejects, so it reads back as null.
                            if (_selectedDate == null)
                                strSelectedDate = String.Empty;
                            else
                            {
                                // The nullable value is turned into text and parsed back into a
                                // DateTime, then formatted as MMddyyyy, the pattern the loader
                                // expects.
                                DateTime selectedDate = DateTime.Parse(_selectedDate.ToString());
                                strSelectedDate = selectedDate.ToString("MMddyyyy");
                            }
                            iniFile.WriteINIValue(_auditExecutionSectionName, _selectedDateKey, strSelectedDate);
                        }												
                        //Convert the INI file back to the byte array.
                        section.ConfigurationData.Content = INIHandler.ConvertINIFileToByteArray(iniFile);
                        // The section with its new bytes is stored back under the same locator
                        // while the configuration instance is still open.
                        configuration.SetSection(_auditExecutionConfigLocator, section);

                    }
                    finally
                    {
                        if (iniFile != null)
                        {
                            iniFile.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new System.NotSupportedException("GetDefaultValues not supported for this panel.");
        }
        #endregion
    }
}
