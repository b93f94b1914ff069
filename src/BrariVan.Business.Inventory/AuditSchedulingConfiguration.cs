/*
 * Holds the audit merge schedule: whether it is enabled, whether it runs once a day, the interval,
 * and a scheduled time of day. All of these are kept in the "Audit Merge" section of the INI text
 * stored under the locator key "MonitorConfig". The constructor resolves the locator once and
 * loads the values into the backing fields. Setters flag their key in ConfigurationUpdateFlags on
 * every assignment, and SaveChangesCore writes the flagged keys into a fresh copy of the stored
 * INI, also computing a "Next Scan" value when the once-daily choice is set. The scheduled time is
 * stored as a fraction of a day in UTC and shown as a local time today.
 */
#region Using Directives
using System;

using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;
using BrariVan.Core.Security;

#endregion // Using Directives

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the Audit Scheduling Configuration.
    /// </summary>
    public class AuditSchedulingConfiguration : ConfigurationDataHandler
    {
        /// <summary>
        /// Shares its locator and file name with AuditQueueConfiguration, so both edit one stored
        /// INI document; this class touches only the "Audit Merge" section.
        /// </summary>
        private static readonly string _auditSchedulingSectionName      = "Audit Merge";
        private static readonly string _auditSchedulingConfigLocatorKey = "MonitorConfig";
        private static readonly string _auditSchedulingConfigFile       = "TIMonitor.ini";

        private const string _auditEnabledKey                           = "Enabled";
        private const string _auditIntervalKey                          = "Interval";
        private const string _auditNextScanKey                          = "Next Scan";
        private const string _auditOnceDailyKey                         = "Once Daily";
        private const string _auditScheduledTimeKey                     = "Scheduled Time";
        /// <summary>
        /// Lower bound applied on load: a stored interval that does not parse, or is below 1,
        /// becomes 1.
        /// </summary>
        private const int    DefaultAuditInterval                       = 1;

        private bool _auditEnabled;
        private bool _auditOnceDaily;
        private int  _auditInterval;
        /// <summary>
        /// Loaded as a local time on today's date; only its time of day is saved.
        /// </summary>
        private DateTime _auditScheduledTime;
        /// <summary>
        /// Base date of OLE Automation dates, where day 0 is 30 December 1899; Next Scan is written
        /// as days since this date.
        /// </summary>
        private readonly DateTime _oleAutomationEpoch = new DateTime(1899, 12, 30);

        private ConfigurationLocator _auditSchedulingConfigLocator;

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether audit enabled is true or false.
        /// </summary>
        public bool AuditEnabled
        {
            get
            {
                return this._auditEnabled;
            }

            set
            {
                // Unlike the audit queue and scan criteria classes, these setters flag the key on
                // every assignment, even when the value is unchanged, so any assignment causes a
                // rewrite on save.
                this._auditEnabled = value;
                ConfigurationUpdateFlags[_auditEnabledKey] = true;
            }
        }

        /// <summary>
        /// Gets or sets a value determining if audit is set to occur once daily.
        /// </summary>
        public bool AuditOnceDaily
        {
            get
            {
                return this._auditOnceDaily;
            }

            set
            {
                this._auditOnceDaily = value;
                ConfigurationUpdateFlags[_auditOnceDailyKey] = true;
            }
        }

        /// <summary>
        /// Gets or sets the audit interval.
        /// </summary>
        /// <value>The audit interval.</value>
        public int AuditInterval
        {
            get
            {
                return this._auditInterval;
            }

            set
            {
                this._auditInterval = value;
                ConfigurationUpdateFlags[_auditIntervalKey] = true;
            }
        }

        /// <summary>
        /// Gets or sets the audit scheduled time.
        /// </summary>
        /// <value>The audit scheduled time.</value>
        public DateTime AuditScheduledTime
        {
            get
            {
                return this._auditScheduledTime;
            }

            set
            {
                this._auditScheduledTime = value;
                ConfigurationUpdateFlags[_auditScheduledTimeKey] = true;
            }
        }

        #endregion // Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditSchedulingConfiguration"/> class.
        /// </summary>
        public AuditSchedulingConfiguration()
            : base (String.Empty)
        {
            // The locator is resolved once here and kept for SaveChangesCore, which reuses it.
            this._auditSchedulingConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_auditSchedulingConfigLocatorKey);

            // With no locator nothing is loaded, and the fields keep their defaults: false, 0 and
            // DateTime's minimum value.
            if (this._auditSchedulingConfigLocator != null)
            {
                LoadAuditSchedulingConfiguration();
            }
        }

        /// <summary>
        /// Loads the audit scheduling configuration data.
        /// </summary>
        private void LoadAuditSchedulingConfiguration()
        {
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection section = configuration.GetRootSection(this._auditSchedulingConfigLocator);

                if (section != null)
                {
                    byte[] auditSchedulingConfigurationDataContent = section.ConfigurationData.Content;
                    INIWrapper auditSchedulingConfigurationData = INIHandler.ConvertByteArrayToFile(_auditSchedulingConfigFile, auditSchedulingConfigurationDataContent);
                
                    try
                    {
                        // A value that does not parse leaves these at 0, which loads as false; any
                        // non-zero integer loads as true.
                        int auditEnabled    = 0;
                        int auditOnceDaily  = 0;

                        int.TryParse(auditSchedulingConfigurationData.GetINIValue(_auditSchedulingSectionName, _auditEnabledKey), out auditEnabled);
                        this._auditEnabled = Convert.ToBoolean(auditEnabled);

                        int.TryParse(auditSchedulingConfigurationData.GetINIValue(_auditSchedulingSectionName, _auditOnceDailyKey), out auditOnceDaily);
                        this._auditOnceDaily = Convert.ToBoolean(auditOnceDaily);

                        // TryParse writes straight into the field and leaves 0 on failure. Either
                        // that 0 or a stored value below 1 is replaced, so "0" or "abc" gives 1,
                        // while "15" stays 15.
                        if (!int.TryParse(auditSchedulingConfigurationData.GetINIValue(_auditSchedulingSectionName, _auditIntervalKey), out this._auditInterval)
                                || this._auditInterval < DefaultAuditInterval)
                        {
                            this._auditInterval = DefaultAuditInterval;
                        }

                        string auditScheduledTime   = auditSchedulingConfigurationData.GetINIValue(_auditSchedulingSectionName, _auditScheduledTimeKey);
                        double scheduledTimeDouble  = 0;
                        
                        // An unparsable time leaves 0, which converts to midnight UTC shifted into
                        // local time.
                        double.TryParse(auditScheduledTime, out scheduledTimeDouble);

                        this._auditScheduledTime = ConvertUTCDoubleToTime(scheduledTimeDouble);
                    }
                    finally
                    {
                        if (auditSchedulingConfigurationData != null)
                        {
                            auditSchedulingConfigurationData.DeleteTemporaryINIFile();
                        }
                    }
               }
           }
        }

        /// <summary>
        /// Save all changes made to the component configuration to a latest component configuration.
        /// </summary>
        /// <param name="latestComponentRootSection">The latest component configuration root section to apply the changes on.</param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                // Fetched afresh so the write starts from the current stored content; keys that
                // are not flagged keep whatever they hold.
                ConfigurationSection section = configuration.GetRootSection(this._auditSchedulingConfigLocator);

                if (section != null)
                {
                    byte[] auditSchedulingConfigurationDataContent = section.ConfigurationData.Content;
                    INIWrapper auditSchedulingConfigurationData = INIHandler.ConvertByteArrayToFile(_auditSchedulingConfigFile, auditSchedulingConfigurationDataContent);
               
                    try
                    {
                        // Enabled is rewritten when either flag is set, so assigning only the
                        // once-daily choice also writes the current Enabled value.
                        if (ConfigurationUpdateFlags[_auditEnabledKey] || ConfigurationUpdateFlags[_auditOnceDailyKey])
                        {
                            auditSchedulingConfigurationData.WriteINIValue(_auditSchedulingSectionName, _auditEnabledKey, Convert.ToInt32(this.AuditEnabled).ToString());

                            // Next Scan is recomputed only when the once-daily choice was
                            // assigned; changing the interval alone leaves it as stored.
                            if (ConfigurationUpdateFlags[_auditOnceDailyKey])
                            {
                                if (AuditOnceDaily)
                                {
                                    // Zero out the "Next Scan" field
                                    DateTime tDTemp = DateTime.Now;
                                    // Takes midnight of the current local day, so the value
                                    // written is a whole number of days since the epoch; a day two
                                    // days after the epoch gives 2.
                                    DateTime tDDate = tDTemp.Date;
                                    TimeSpan tTSTime = tDDate - _oleAutomationEpoch;
                                    Double tDDays = tTSTime.TotalDays;

                                    auditSchedulingConfigurationData.WriteINIValue(_auditSchedulingSectionName, _auditNextScanKey, tDDays.ToString());
                                }
                                else
                                {
                                    DateTime tDTemp = DateTime.Now;
                                    // The next run is now plus AuditInterval minutes, written as
                                    // days since the epoch with a fractional part. For example, 30
                                    // minutes added to 06:00 gives 06:30, a fraction of 0.2708
                                    // after the whole days.
                                    tDTemp = tDTemp.AddMinutes(Convert.ToDouble(this.AuditInterval));
                                    TimeSpan tTSTime = tDTemp - _oleAutomationEpoch;
                                    Double tDDays = tTSTime.TotalDays;

                                    auditSchedulingConfigurationData.WriteINIValue(_auditSchedulingSectionName, _auditNextScanKey, tDDays.ToString());
                                }
                            }
                        }
                        // Written as entered, because the minimum of 1 is applied only when
                        // loading and not by the setter.
                        if (ConfigurationUpdateFlags[_auditIntervalKey])
                        {
                            auditSchedulingConfigurationData.WriteINIValue(_auditSchedulingSectionName, _auditIntervalKey, this.AuditInterval.ToString());
                        }
                        // Written separately from the Next Scan step above, as 1 or 0.
                        if (ConfigurationUpdateFlags[_auditOnceDailyKey])
                        {
                            auditSchedulingConfigurationData.WriteINIValue(_auditSchedulingSectionName, _auditOnceDailyKey, Convert.ToInt32(this.AuditOnceDaily).ToString());
                        }
                        if (ConfigurationUpdateFlags[_auditScheduledTimeKey])
                        {
                            DateTime savedDateTime = DateTime.Parse(this.AuditScheduledTime.ToString());
                            // Stores only the time of day, shifted to UTC, as a fraction of a day.
                            auditSchedulingConfigurationData.WriteINIValue(_auditSchedulingSectionName, _auditScheduledTimeKey, (this.ConvertTimeToUTCDouble(savedDateTime)).ToString());
                        }

                        // Converts the edited INI back to bytes on the section; SetSection then
                        // persists it under the locator resolved in the constructor.
                        byte[] newAuditSchedulingConfigurationDataContents = INIHandler.ConvertINIFileToByteArray(auditSchedulingConfigurationData);
                        section.ConfigurationData.Content = newAuditSchedulingConfigurationDataContents;

                        configuration.SetSection(this._auditSchedulingConfigLocator, section);
                    }
                    finally
                    {
                        if (auditSchedulingConfigurationData != null)
                        {
                            auditSchedulingConfigurationData.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default configuration data handler for this business object.
        /// </summary>
        /// <returns>A default configuration data handler for this business object.</returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Converts the time to UTC double.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>The double to represent the UTC time.</returns>
        private double ConvertTimeToUTCDouble(DateTime time)
        {
            // The offset is taken for the current moment, not for the date inside time, so it
            // follows today's daylight saving state.
            TimeSpan timeDifference = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

            // For example, 14:00 local with an offset of +02:00 becomes 12:00, which gives 0.5.
            // 01:00 with +02:00 wraps to 23:00 of the previous day, giving about 0.9583.
            DateTime tempTime = time - timeDifference;

            // TimeOfDay drops the date, so the result is at least 0 and below 1.
            double tempDoubleValue = tempTime.TimeOfDay.TotalDays;

            return tempDoubleValue;
        }

        /// <summary>
        /// Converts the UTC double to time.
        /// </summary>
        /// <param name="timeDouble">The time double.</param>
        /// <returns>The date time value of the UTC time</returns>
        private DateTime ConvertUTCDoubleToTime(double timeDouble)
        {
            // Reverses ConvertTimeToUTCDouble, using the offset in effect now.
            TimeSpan timeDifference = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

            TimeSpan time = TimeSpan.FromDays(timeDouble);
            time += timeDifference;

            // For example, 0.5 (12:00 UTC) with an offset of +02:00 gives 14:00 today. If the
            // shifted time passes midnight, the result falls on tomorrow or yesterday instead.
            DateTime tempTime = DateTime.Today + time;

            return tempTime;
        }

        /// <summary>
        /// Converts the double to time.
        /// </summary>
        /// <param name="timeDouble">The time double.</param>
        /// <returns>A date time value.</returns>
        private DateTime ConvertDoubleToTime(double timeDouble)
        {
            TimeSpan time = TimeSpan.FromDays(timeDouble);

            DateTime tempTime = DateTime.Today + time;

            return tempTime;
        }

        /// <summary>
        /// Converts the time to double.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>A double.</returns>
        private double ConvertTimeToDouble(DateTime time)
        {
            double tempDoubleValue = time.TimeOfDay.TotalDays;

            return tempDoubleValue;
        }
    }
}
