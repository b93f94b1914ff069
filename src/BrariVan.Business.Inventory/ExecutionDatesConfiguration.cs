/*
 * Holds the monitor's audit schedule (an on/off flag, a daily time, seven weekday flags, a day
 * number and an optional date) as INI text inside a system configuration section found through the
 * "MonitorConfig" locator. Loading and saving each fetch the section, turn its bytes into a
 * temporary INI file, work on its "Audit Scheduler" section, and delete the file in a finally
 * block. The time is stored as a UTC fraction of a day, and two helpers convert it to and from
 * local time. Setters flag changed keys in ConfigurationUpdateFlags, and SaveChangesCore writes
 * only those keys back before storing the section again.
 */
using System;
using System.Globalization;
using System.Linq;

using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Utility.Common;
namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the execution dates configuration for the monitor
    /// </summary>
    public class ExecutionDatesConfiguration : ConfigurationDataHandler
    {
        #region Variables

        /// <summary>
        /// Name of the section in our ini file.
        /// </summary>
        private static readonly string _executionDatesSectionName = "Audit Scheduler";

        /// <summary>
        /// Configuration locator key for Monitor Configuration
        /// </summary>
        private static readonly string _executionDatesConfigLocatorKey = "MonitorConfig";
        /// <summary>
        /// File name passed to INIHandler when the section's bytes are written out as a temporary
        /// INI file; loading and saving both use it.
        /// </summary>
        private static readonly string _executionDatesConfigFileName = "TIMonitor.ini";

        /// <summary>
        /// Key to save Enable State as an ini entry
        /// </summary>
        private const string _enabledKey = "Enabled";

        /// <summary>
        /// Key to save ScheduleTime state as an ini entry
        /// </summary>
        private const string _scheduleTimeKey = "Scheduled Time";

        /// <summary>
        /// Key to save sunday state as an ini entry
        /// </summary>
        private const string _sundayKey = "SUN";

        /// <summary>
        /// Key to save monday state as an ini entry
        /// </summary>
        private const string _mondayKey = "MON";

        /// <summary>
        /// Key to save tuesday state as an ini entry
        /// </summary>
        private const string _tuesdayKey = "TUE";

        /// <summary>
        /// Key to save wednesday state as an ini entry
        /// </summary>
        private const string _wednesdayKey = "WED";

        /// <summary>
        /// Key to save thursday state as an ini entry
        /// </summary>
        private const string _thursdayKey = "THR";

        /// <summary>
        /// Key to save friday state as an ini entry
        /// </summary>
        private const string _fridayKey = "FRI";

        /// <summary>
        /// Key to save saturday state as an ini entry
        /// </summary>
        private const string _saturdayKey = "SAT";

        /// <summary>
        /// Key to save the selected day as an ini entry
        /// </summary>
        private const string _selectedDayKey = "DAY";

        /// <summary>
        /// Key to save the selected date as an ini entry
        /// </summary>
        private const string _selectedDateKey = "DATE";

        /// <summary>
        /// Configuration Locator for this object
        /// </summary>
        private ConfigurationLocator _executionDatesConfigLocator;

        /// <summary>
        /// Each of these fields mirrors one INI key in the "Audit Scheduler" section.
        /// LoadExecutionDatesConfiguration fills them directly, bypassing the setters, so loading
        /// flags nothing for saving.
        /// </summary>
        private bool _enabled;

        /// <summary>
        /// Local time of day placed on today's date, or on a neighbouring date when the UTC offset
        /// pushes it past midnight; only its time of day is saved.
        /// </summary>
        private DateTime _scheduleTime;

        /// <summary>
        /// Weekday flags are stored as "1" or "0", and any nonzero number read back counts as true.
        /// </summary>
        private bool _sunday;

        private bool _monday;

        private bool _tuesday;

        private bool _wednesday;

        private bool _thursday;

        private bool _friday;

        private bool _saturday;

        /// <summary>
        /// Written back as decimal text by SaveChangesCore; this class enforces no range on it.
        /// </summary>
        private int _selectedDay;

        /// <summary>
        /// Null when the DATE value is empty or not in two-digit month, two-digit day, four-digit
        /// year form.
        /// </summary>
        private Nullable<DateTime> _selectedDate;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Enable State.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // Setters compare before assigning, so writing back an unchanged value leaves its
                // key unflagged and SaveChangesCore skips it.
                if (_enabled != value)
                {
                    _enabled = value;
                    ConfigurationUpdateFlags[_enabledKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Schedule Time
        /// </summary>
        public DateTime ScheduleTime
        {
            get { return _scheduleTime; }
            set
            {
                // DateTime equality compares ticks, so a different date with the same clock time
                // still counts as a change and flags the key.
                if (_scheduleTime != value)
                {
                    _scheduleTime = value;
                    ConfigurationUpdateFlags[_scheduleTimeKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Sunday State.
        /// </summary>
        public bool Sunday
        {
            get { return _sunday; }
            set
            {
                if (_sunday != value)
                {
                    _sunday = value;
                    ConfigurationUpdateFlags[_sundayKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Monday State.
        /// </summary>
        public bool Monday
        {
            get { return _monday; }
            set
            {
                if (_monday != value)
                {
                    _monday = value;
                    ConfigurationUpdateFlags[_mondayKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Tuesday State.
        /// </summary>
        public bool Tuesday
        {
            get { return _tuesday; }
            set
            {
                if (_tuesday != value)
                {
                    _tuesday = value;
                    ConfigurationUpdateFlags[_tuesdayKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Wednesday state.
        /// </summary>
        public bool Wednesday
        {
            get { return _wednesday; }
            set
            {
                if (_wednesday != value)
                {
                    _wednesday = value;
                    ConfigurationUpdateFlags[_wednesdayKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Thursday State.
        /// </summary>
        public bool Thursday
        {
            get { return _thursday; }
            set
            {
                if (_thursday != value)
                {
                    _thursday = value;
                    ConfigurationUpdateFlags[_thursdayKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Friday State.
        /// </summary>
        public bool Friday
        {
            get { return _friday; }
            set
            {
                if (_friday != value)
                {
                    _friday = value;
                    ConfigurationUpdateFlags[_fridayKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Saturday state.
        /// </summary>
        public bool Saturday
        {
            get { return _saturday; }
            set
            {
                if (_saturday != value)
                {
                    _saturday = value;
                    ConfigurationUpdateFlags[_saturdayKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Selected Day.
        /// </summary>
        public int SelectedDay
        {
            get { return _selectedDay; }
            set
            {
                if (_selectedDay != value)
                {
                    _selectedDay = value;
                    ConfigurationUpdateFlags[_selectedDayKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Selected Date.
        /// </summary>
        public Nullable<DateTime> SelectedDate
        {
            get { return _selectedDate; }
            set
            {
                // Nullable comparison: null against a date, or two different dates, flags the key,
                // while setting null again when already null does not.
                if (_selectedDate != value)
                {
                    _selectedDate = value;
                    ConfigurationUpdateFlags[_selectedDateKey] = true;
                }
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor for the Execution Dates Configuration
        /// </summary>
        public ExecutionDatesConfiguration() : base(string.Empty)
        {
            // When the factory returns no locator, loading is skipped and every field keeps its
            // default: false flags, DateTime.MinValue, day 0 and a null date.
            _executionDatesConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_executionDatesConfigLocatorKey);
            if (_executionDatesConfigLocator != null)
            {
                LoadExecutionDatesConfiguration();
            }
        }
        
        #endregion

        #region Private Methods
        
        /// <summary>
        /// Populating all the properties.
        /// Reads the values from the Ini File and parses it.
        /// </summary>
        private void LoadExecutionDatesConfiguration()
        {
            // The Configuration instance is disposed after the read, and a missing root section
            // leaves all fields at their defaults.
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection configurationSection
                    = configuration.GetRootSection(_executionDatesConfigLocator);
                if(configurationSection != null)
                {
                    // Writes the section's stored bytes out as an INI file so values can be read
                    // by section and key.
                    INIWrapper INIFileWrapper
                        = INIHandler.ConvertByteArrayToFile(_executionDatesConfigFileName,
                                                            configurationSection.ConfigurationData.Content);

                    // The try block starts only after the wrapper exists; the finally block
                    // deletes the temporary file even when parsing throws.
                    try
                    {
                        #region Enabled
                        int result;
                        // A failed parse sets result to 0, so a missing or non-numeric entry reads
                        // as false. The same result variable is reused for the weekday flags, and
                        // each TryParse overwrites it.
                        int.TryParse(INIFileWrapper.GetINIValue(_executionDatesSectionName, _enabledKey), out result);
                        _enabled = Convert.ToBoolean(result);
                        #endregion Enabled

                        #region Schedule Time
                        string scheduleTimeStr
                            = INIFileWrapper.GetINIValue(_executionDatesSectionName, _scheduleTimeKey);
                        double scheduleTimeDouble;
                        // An empty or unparsable value leaves 0, which converts to midnight UTC
                        // shifted into local time.
                        double.TryParse(scheduleTimeStr, out scheduleTimeDouble);
                        _scheduleTime = ConvertUTCDoubleToTime(scheduleTimeDouble);
                        #endregion

                        #region Every
                        
                        #region Sunday
                        int.TryParse(INIFileWrapper.GetINIValue(_executionDatesSectionName, _sundayKey), out result);
                        _sunday = Convert.ToBoolean(result);
                        #endregion Sunday
                        #region Monday
                        int.TryParse(INIFileWrapper.GetINIValue(_executionDatesSectionName, _mondayKey), out result);
                        _monday = Convert.ToBoolean(result);
                        #endregion Monday
                        #region Tuesday
                        int.TryParse(INIFileWrapper.GetINIValue(_executionDatesSectionName, _tuesdayKey), out result);
                        _tuesday = Convert.ToBoolean(result);
                        #endregion Tuesday
                        #region Wednesday
                        int.TryParse(INIFileWrapper.GetINIValue(_executionDatesSectionName, _wednesdayKey), out result);
                        _wednesday = Convert.ToBoolean(result);
                        #endregion Wednesday
                        #region Thursday
                        int.TryParse(INIFileWrapper.GetINIValue(_executionDatesSectionName, _thursdayKey), out result);
                        _thursday = Convert.ToBoolean(result);
                        #endregion Thursday
                        #region Friday
                        int.TryParse(INIFileWrapper.GetINIValue(_executionDatesSectionName, _fridayKey), out result);
                        _friday = Convert.ToBoolean(result);
                        #endregion Friday
                        #region Saturday
                        int.TryParse(INIFileWrapper.GetINIValue(_executionDatesSectionName, _saturdayKey), out result);
                        _saturday = Convert.ToBoolean(result);
                        #endregion Saturday
                        #region Selected Day
                        // Read through GetINIInt rather than a local TryParse, so a missing or
                        // malformed value is handled however that helper handles it.
                        _selectedDay = INIFileWrapper.GetINIInt(_executionDatesSectionName, _selectedDayKey);
                        #endregion Selected Day
                        #region Selected Date
                        string selectedDateStr
                            = INIFileWrapper.GetINIValue(_executionDatesSectionName, _selectedDateKey);
                        // An empty value is the cleared state that SaveChangesCore writes, so it
                        // maps to null without a parse attempt.
                        if (string.IsNullOrEmpty(selectedDateStr))
                        {
                            _selectedDate = default(Nullable<DateTime>);
                        }
                        else
                        {
                            DateTime selectedDate;
                            // Exact parse with the invariant culture, so only eight digits in
                            // month-day-year order succeed; any other text falls back to null
                            // instead of throwing.
                            if (DateTime.TryParseExact(selectedDateStr, "MMddyyyy", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out selectedDate))
                            {
                                _selectedDate = selectedDate;
                            }
                            else
                            {
                                _selectedDate = default(Nullable<DateTime>);
                            }
                        }
                        #endregion
                        #endregion Every

                    }
                    finally
                    {
                        if (INIFileWrapper != null)
                        {
                            INIFileWrapper.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// Saving updated/modified data. 
        /// </summary>
        /// <param name="latestComponentRootSection">Latest Component Root Section</param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            // Starts from the currently stored section content, so keys that are not flagged keep
            // whatever value the INI already holds; only flagged keys are rewritten.
            using(Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection configurationSection
                    = configuration.GetRootSection(_executionDatesConfigLocator);
                if (configurationSection != null)
                {
                    INIWrapper INIFileWrapper
                        = INIHandler.ConvertByteArrayToFile(_executionDatesConfigFileName,
                                                            configurationSection.ConfigurationData.Content);
                    try
                    {
                        #region Enabled
                        if (ConfigurationUpdateFlags[_enabledKey])
                        {
                            // Booleans are written as "1" or "0", the form the loader's integer
                            // parse reads back.
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _enabledKey, Convert.ToInt32(Enabled).ToString());
                        }

                        #endregion Enabled

                        #region Schedule Time
                        if (ConfigurationUpdateFlags[_scheduleTimeKey])
                        {
                            // Round-trips the value through its current-culture default string,
                            // which keeps whole seconds only, before the local time is converted
                            // to a UTC day fraction.
                            DateTime newScheduleTime = DateTime.Parse(ScheduleTime.ToString());
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _scheduleTimeKey,
                                                         ConvertTimeToUTCDouble(newScheduleTime).ToString());
                        }
                        #endregion Schedule Time

                        #region Every

                        #region Sunday
                        // Each weekday is written separately, so changing one day leaves the other
                        // six INI entries untouched.
                        if (ConfigurationUpdateFlags[_sundayKey])
                        {
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _sundayKey, Convert.ToInt32(Sunday).ToString());
                        }
                        #endregion Sunday
                        #region Monday
                        if (ConfigurationUpdateFlags[_mondayKey])
                        {
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _mondayKey, Convert.ToInt32(Monday).ToString());
                        }
                        #endregion Monday
                        #region Tuesday
                        if (ConfigurationUpdateFlags[_tuesdayKey])
                        {
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _tuesdayKey, Convert.ToInt32(Tuesday).ToString());
                        }
                        #endregion Tuesday
                        #region Wednesday
                        if (ConfigurationUpdateFlags[_wednesdayKey])
                        {
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _wednesdayKey, Convert.ToInt32(Wednesday).ToString());
                        }
                        #endregion Wednesday
                        #region Thursday
                        if (ConfigurationUpdateFlags[_thursdayKey])
                        {
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _thursdayKey, Convert.ToInt32(Thursday).ToString());
                        }
                        #endregion Thursday
                        #region Friday
                        if (ConfigurationUpdateFlags[_fridayKey])
                        {
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _fridayKey, Convert.ToInt32(Friday).ToString());
                        }
                        #endregion Friday
                        #region Saturday
                        if (ConfigurationUpdateFlags[_saturdayKey])
                        {
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _saturdayKey, Convert.ToInt32(Saturday).ToString());
                        }
                        #endregion Saturday
                        #region Selected Day
                        if (ConfigurationUpdateFlags[_selectedDayKey])
                        {
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _selectedDayKey, SelectedDay.ToString());
                        }
                        #endregion Selected Day
                        #region Selected Date

                        if (ConfigurationUpdateFlags[_selectedDateKey])
                        {
                            string selectedDateStr;
                            // A cleared date writes an empty string, which the loader turns back
                            // into null.
                            if (_selectedDate.HasValue)
                            {
                                DateTime selectedDate = DateTime.Parse(_selectedDate.ToString());
                                // Reformatted as MMddyyyy, the exact pattern the loader's
                                // ParseExact expects.
                                selectedDateStr = selectedDate.ToString("MMddyyyy");
                            }
                            else
                            {
                                selectedDateStr = string.Empty;
                            }
                            
                            INIFileWrapper.WriteINIValue(_executionDatesSectionName, _selectedDateKey, selectedDateStr);
                        }
                        #endregion
                        #endregion Every

                        // After all writes, the edited temporary file is converted back to bytes
                        // and the section is stored again through the same locator. Nothing is
                        // stored when the root section was not found.
                        configurationSection.ConfigurationData.Content
                            = INIHandler.ConvertINIFileToByteArray(INIFileWrapper);
                        configuration.SetSection(_executionDatesConfigLocator, configurationSection);
                    }
                    finally
                    {
                        // Runs after SetSection, so the temporary file is removed whether the save
                        // succeeded or threw.
                        if (INIFileWrapper != null)
                        {
                            INIFileWrapper.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Default values are not supported for this panel.
        /// </summary>
        /// <returns></returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new NotSupportedException("Get Default Values not supported for this panel.");
        }

        /// <summary>
        /// Converting time in UTC fractions of a day to time of day.
        /// </summary>
        /// <param name="timeDouble"></param>
        /// <returns></returns>
        private DateTime ConvertUTCDoubleToTime(double timeDouble)
        {
            // Adds the local UTC offset in effect now, not at the scheduled moment, to the stored
            // fraction of a day, then places the result on today's date. Example: 0.5 is 12:00
            // UTC, which at offset +02:00 becomes 14:00 today. The sum is not wrapped, so 0.9
            // (21:36 UTC) at +05:00 lands at 02:36 on tomorrow's date, and 0.05 (01:12 UTC) at
            // -05:00 lands at 20:12 yesterday.
            TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            TimeSpan totalDaysTimeSpan = TimeSpan.FromDays(timeDouble);
            totalDaysTimeSpan = totalDaysTimeSpan + utcOffset;
            DateTime scheduleTime = DateTime.Today + totalDaysTimeSpan;
            return scheduleTime;
        }

        /// <summary>
        /// Converting time of day to UTC fractions of a day.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private double ConvertTimeToUTCDouble(DateTime time)
        {
            // Inverse of ConvertUTCDoubleToTime: it subtracts the current offset and keeps only
            // the time of day, so the date part is dropped and the result lies in [0, 1). Example:
            // 14:00 at +02:00 becomes 12:00, giving 0.5, and 01:00 at +02:00 becomes 23:00 on the
            // previous day, giving about 0.9583.
            TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            DateTime utcTime = time - utcOffset;
            double timeDouble = utcTime.TimeOfDay.TotalDays;
            return timeDouble;
        }

        #endregion
    }
}
