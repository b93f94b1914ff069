/*
 * Keeps five audit-manager automation settings (enabled flag, scan interval, staff member, email
 * flag and work-order flag) as rows in the database configuration table, mirrored in private
 * fields behind change-tracking properties. The constructor opens a database session, lists the
 * five key names and loads them in one query. Any key not yet stored is inserted with a default
 * and committed at once, so after a successful construction each key has a stored row. Each setter
 * marks its key in the inherited ConfigurationUpdateFlags only when the value really changes.
 * SaveChangesCore re-reads the rows and writes back only the flagged keys, and Dispose closes the
 * session and clears the cached collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Business.Inventory
{
	/// <summary>
	/// Represents the scheduling facility for the audit manager automated schedule
	/// </summary>
	public class AutomatedScheduleConfiguration : ConfigurationDataHandler
	{
        #region Constants

        /// <summary>
        /// These strings serve as row keys in the database, as indexes into the loaded entry
        /// collection and as keys in ConfigurationUpdateFlags, so a renamed key must match across
        /// the properties, loading and saving.
        /// </summary>
        private static readonly string _automationScheduleEnabledKey
            = "AMAutomationScheduleEnabled";
        private static readonly string _automationScheduleIntervalKey
            = "AMAutomationScheduleInterval";
        private static readonly string _automationScheduleStaffMemberKey
            = "AMAutomationScheduleStafMember";
        private static readonly string _automationScheduleEmailEnabledKey
            = "AMAutomationScheduleEmailEnabled";
        private static readonly string _automationScheduleCreateWOKey
            = "AMAutomationScheduleCreateWO";


        /// <summary>
        /// Fallback interval used when the stored interval is missing, not an integer, or below 1;
        /// it is also the value written when the row is first created.
        /// </summary>
        private const Int32 DefaultScanTimeInterval = 1440;
        private const Int32 _emailEnabled = 1;
		#endregion

		#region Fields
        //List of configuration Entries
        private ConfigurationEntryCollection _scheduleConfigurationEntry;
        //DBSession
        private DBSession _dbSession;
        //Key value to generate configuration Entries
        private IList _keyNames;

        //store ScheduleCheck?
        private bool _scheduleChecked;
        //Store ScanTimeInterval
        private int _scanTimeInterval;
        //Selected technician
        private string _selectedTechnician;
        //Send email
        private Boolean _scheduleEmailEnabled;
        //store WorkOrderCheck?
        private bool _workOrderChecked;
		#endregion
        
        #region Properties
        /// <summary>
        /// Gets or sets the ScheduleCheck
        /// </summary>
        public bool ScheduleCheck
		{
            get { return _scheduleChecked; }
            set
			{
                // Comparing first means assigning the value already held leaves the key unflagged,
                // so SaveChangesCore does not rewrite that row.
                if (_scheduleChecked != value)
				{
                    _scheduleChecked = value;
                    ConfigurationUpdateFlags[_automationScheduleEnabledKey] = true;
				}
			}
		}

        /// <summary>
        /// Gets or sets the ScanTimeInterval
        /// </summary>
        public int ScanTimeInterval
        {
            get { return _scanTimeInterval; }
            set
            {
                if(_scanTimeInterval != value)
                {
                    _scanTimeInterval = value;
                    ConfigurationUpdateFlags[_automationScheduleIntervalKey] = true;
                } 
            }
        }

        /// <summary>
        /// Gets or sets the selected Technician.
        /// </summary>
        public string TechnicianName
		{
            get { return _selectedTechnician; }
            set
			{
                // Plain string equality: changing to null or empty still flags the key, but a null
                // name is skipped at save time and the stored row keeps its old text.
                if (_selectedTechnician != value)
				{
				    _selectedTechnician = value;
                    ConfigurationUpdateFlags[_automationScheduleStaffMemberKey] = true;
				}
			}
		}

        /// <summary>
        /// Gets or sets whether the schedule email is enabled
        /// </summary>
        public bool ScheduleEmailEnabled
        {
            get { return _scheduleEmailEnabled; }
            set
            {
                if (_scheduleEmailEnabled != value)
                {
                    _scheduleEmailEnabled = value;
                    ConfigurationUpdateFlags[_automationScheduleEmailEnabledKey] = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the WorkOrderCheck
        /// </summary>
        public bool CreateWorkOrder
        {
            get { return _workOrderChecked; }
            set
            {
                if (_workOrderChecked != value)
                {
                    _workOrderChecked = value;
                    ConfigurationUpdateFlags[_automationScheduleCreateWOKey] = true;
                }
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Opens a dedicated session from the caller's credentials and builds the key list before
        /// loading, because both PopulateAutomatedSchedule and SaveChangesCore query by _keyNames.
        /// </summary>
        internal AutomatedScheduleConfiguration(SecurityCredentials credentials) : base(string.Empty)
		{
			_dbSession = DBSession.OpenNew(credentials);
            _keyNames = new ArrayList();
            _keyNames.Add(_automationScheduleEnabledKey);
            _keyNames.Add(_automationScheduleIntervalKey);
            _keyNames.Add(_automationScheduleStaffMemberKey);
            _keyNames.Add(_automationScheduleEmailEnabledKey);
            _keyNames.Add(_automationScheduleCreateWOKey);
			// Loading runs inside the constructor, so a database failure here surfaces as an
			// exception from construction and no instance is returned.
			PopulateAutomatedSchedule();
		}

		#endregion

		#region Private Methods
        /// <summary>
        /// Populating all the properties
        /// </summary>
        private void PopulateAutomatedSchedule()
        {
            // Connect returns a session that the using block disposes at the end; the result is
            // stored back in _dbSession, so each later step and Dispose work with the most recent
            // one. A single query fetches all five keys.
            using (_dbSession = _dbSession.Connect())
            {
                _scheduleConfigurationEntry = ConfigurationEntryDAO.Instance().FindConfigurationEntriesByKeyName(_dbSession, _keyNames);
            }
            // Flag values are parsed as integers and turned into bools: any nonzero number is
            // true, so "1" and "2" both give true, while "0", an empty value or non-numeric text
            // leaves result at 0 and gives false.
            if (_scheduleConfigurationEntry.ContainsEntryWithKeyName(_automationScheduleEnabledKey))
            {
                Int32 result;
                Int32.TryParse(_scheduleConfigurationEntry[_automationScheduleEnabledKey].Value, out result);
                _scheduleChecked = Convert.ToBoolean(result);
            }
            else
            {
                // Missing row: insert it with value "0" as an integer-typed entry under the asset
                // discovery configuration type, commit immediately, then derive the field from
                // that default, which gives false. The email and work-order keys below follow the
                // same pattern.
                using (_dbSession = _dbSession.Connect())
                {
                    ConfigurationEntry configurationEntry = new ConfigurationEntry();
                    configurationEntry.Key = _automationScheduleEnabledKey;
                    configurationEntry.Value = "0";
                    configurationEntry.ValueExtension = null;
                    configurationEntry.ConfigurationType = ConfigurationTypeDAO.Instance().GetAssetDiscoveryType(_dbSession);
                    configurationEntry.ConfigurationDataType = ConfigurationDataTypeDAO.Instance().GetIntDataType(_dbSession);
                    ConfigurationEntryDAO.Instance().Persist(_dbSession, configurationEntry);
                    _dbSession.SaveChanges();

                    Int32 result;
                    Int32.TryParse(configurationEntry.Value, out result);
                    _scheduleChecked = Convert.ToBoolean(result);
                }
            }

            if (_scheduleConfigurationEntry.ContainsEntryWithKeyName(_automationScheduleIntervalKey))
            {

                // TryParse writes straight into the field; when parsing fails or the number is
                // under 1 the default replaces it. For example "30" keeps 30, while "0", "-5" or
                // "abc" all end as 1440.
                if (!Int32.TryParse(_scheduleConfigurationEntry[_automationScheduleIntervalKey].Value, out _scanTimeInterval) || _scanTimeInterval < 1)
                {
                    _scanTimeInterval = DefaultScanTimeInterval;
                }
            }
            else
            {

                using (_dbSession = _dbSession.Connect())
                {
                    ConfigurationEntry configurationEntry = new ConfigurationEntry();
                    configurationEntry.Key = _automationScheduleIntervalKey;
                    configurationEntry.Value = DefaultScanTimeInterval.ToString();
                    configurationEntry.ValueExtension = null;
                    configurationEntry.ConfigurationType = ConfigurationTypeDAO.Instance().GetAssetDiscoveryType(_dbSession);
                    configurationEntry.ConfigurationDataType = ConfigurationDataTypeDAO.Instance().GetIntDataType(_dbSession);
                    ConfigurationEntryDAO.Instance().Persist(_dbSession, configurationEntry);
                    _dbSession.SaveChanges();
                    // The new row's value is the default's text, so parsing it back sets the field
                    // to 1440.
                    Int32.TryParse(configurationEntry.Value, out _scanTimeInterval);
                }
            }

            if (_scheduleConfigurationEntry.ContainsEntryWithKeyName(_automationScheduleStaffMemberKey))
            {
                // Taken verbatim, so an empty stored value stays empty rather than becoming null.
                _selectedTechnician = _scheduleConfigurationEntry[_automationScheduleStaffMemberKey].Value;
            }
            else
            {
                using (_dbSession = _dbSession.Connect())
                {
                    ConfigurationEntry configurationEntry = new ConfigurationEntry();
                    configurationEntry.Key = _automationScheduleStaffMemberKey;
                    configurationEntry.Value = string.Empty;
                    configurationEntry.ValueExtension = null;
                    configurationEntry.ConfigurationType = ConfigurationTypeDAO.Instance().GetAssetDiscoveryType(_dbSession);
                    // Unlike the other four keys, this row is stored with the varchar data type,
                    // because its value is text rather than a number.
                    configurationEntry.ConfigurationDataType = ConfigurationDataTypeDAO.Instance().GetVarCharDataType(_dbSession);
                    ConfigurationEntryDAO.Instance().Persist(_dbSession, configurationEntry);
                    _dbSession.SaveChanges();
                    _selectedTechnician = configurationEntry.Value;
                }
            }

            //Check the Email Trigger in database to get the current state populated
            if (_scheduleConfigurationEntry.ContainsEntryWithKeyName(_automationScheduleEmailEnabledKey))
            {
                Int32 result;
                Int32.TryParse(_scheduleConfigurationEntry[_automationScheduleEmailEnabledKey].Value, out result);
                _scheduleEmailEnabled = Convert.ToBoolean(result);
            }
            else
            {
                using (_dbSession = _dbSession.Connect())
                {
                    ConfigurationEntry configurationEntry = new ConfigurationEntry();
                    configurationEntry.Key = _automationScheduleEmailEnabledKey;
                    configurationEntry.Value = "0";
                    configurationEntry.ValueExtension = null;
                    configurationEntry.ConfigurationType = ConfigurationTypeDAO.Instance().GetAssetDiscoveryType(_dbSession);
                    configurationEntry.ConfigurationDataType = ConfigurationDataTypeDAO.Instance().GetIntDataType(_dbSession);
                    ConfigurationEntryDAO.Instance().Persist(_dbSession, configurationEntry);
                    _dbSession.SaveChanges();

                    Int32 result;
                    Int32.TryParse(configurationEntry.Value, out result);
                    _scheduleEmailEnabled = Convert.ToBoolean(result);
                }
            }

            //Check the work order Trigger in database to get the current state populated
            if (_scheduleConfigurationEntry.ContainsEntryWithKeyName(_automationScheduleCreateWOKey))
            {
                Int32 result;
                Int32.TryParse(_scheduleConfigurationEntry[_automationScheduleCreateWOKey].Value, out result);
                _workOrderChecked = Convert.ToBoolean(result);
            }
            else
            {
                using (_dbSession = _dbSession.Connect())
                {
                    ConfigurationEntry configurationEntry = new ConfigurationEntry();
                    configurationEntry.Key = _automationScheduleCreateWOKey;
                    configurationEntry.Value = "0";
                    configurationEntry.ValueExtension = null;
                    configurationEntry.ConfigurationType = ConfigurationTypeDAO.Instance().GetAssetDiscoveryType(_dbSession);
                    configurationEntry.ConfigurationDataType = ConfigurationDataTypeDAO.Instance().GetIntDataType(_dbSession);
                    ConfigurationEntryDAO.Instance().Persist(_dbSession, configurationEntry);
                    _dbSession.SaveChanges();

                    Int32 result;
                    Int32.TryParse(configurationEntry.Value, out result);
                    _workOrderChecked = Convert.ToBoolean(result);
                }
            }
        }
        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// Re-reads the five rows in a fresh connected session instead of reusing the collection
        /// from loading, assigns new text only to the flagged keys, then commits them together with
        /// one SaveChanges call. If the lookup returns null, nothing is written.
        /// </summary>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            using (_dbSession = _dbSession.Connect())
            {
                _scheduleConfigurationEntry = ConfigurationEntryDAO.Instance().FindConfigurationEntriesByKeyName(_dbSession, _keyNames);

                if (_scheduleConfigurationEntry != null)
                {

                    if (ConfigurationUpdateFlags[_automationScheduleEnabledKey])
                    {
                        // Booleans are stored as "1" or "0" through Convert.ToInt32, which is the
                        // form the load parser reads back.
                        _scheduleConfigurationEntry[_automationScheduleEnabledKey].Value = Convert.ToInt32(ScheduleCheck).ToString();

                    }


                    if (ConfigurationUpdateFlags[_automationScheduleIntervalKey])
                    {
                        // No range check is made here; a value below 1 is stored as given and
                        // replaced by the default only on the next load.
                        _scheduleConfigurationEntry[_automationScheduleIntervalKey].Value = ScanTimeInterval.ToString();
                    }

                    if (ConfigurationUpdateFlags[_automationScheduleStaffMemberKey])
                    {
                        // A null technician name leaves the stored row unchanged even though the
                        // key is flagged, while an empty string is written.
                        if (TechnicianName != null)
                        {
                            _scheduleConfigurationEntry[_automationScheduleStaffMemberKey].Value = TechnicianName.ToString();
                        }
                    }

                    if (ConfigurationUpdateFlags[_automationScheduleEmailEnabledKey])
                    {
                        _scheduleConfigurationEntry[_automationScheduleEmailEnabledKey].Value = Convert.ToInt32(ScheduleEmailEnabled).ToString();
                    }

                    if (ConfigurationUpdateFlags[_automationScheduleCreateWOKey])
                    {
                        _scheduleConfigurationEntry[_automationScheduleCreateWOKey].Value = Convert.ToInt32(CreateWorkOrder).ToString();
                    }
                    _dbSession.SaveChanges();
                }

            }
        }
        /// <summary>
        /// Default values are not supported for this panel.
        /// </summary>
        /// <returns></returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new NotSupportedException("GetDefaultValues not supported for this panel.");
        }

        /// <summary>
        /// Closes the session and empties the cached entry collection and key list, nulling each
        /// field so a repeated call skips those steps. Any exception raised during cleanup is
        /// caught and discarded. Loading and saving both depend on these fields, so call this only
        /// after the last save.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if(_dbSession != null)
                {
                    _dbSession.Close();
                    _dbSession = null;
                }
                if (_scheduleConfigurationEntry != null)
                {
                    _scheduleConfigurationEntry.Clear();
                    _scheduleConfigurationEntry = null;
                }
                if (_keyNames != null)
                {
                    _keyNames.Clear();
                    _keyNames = null;
                }

            }
            catch (Exception)
            {
            }
        }
        #endregion Protected Methods
	}
}
