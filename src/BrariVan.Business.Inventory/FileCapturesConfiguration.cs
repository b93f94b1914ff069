/*
 * Loads an audit capture switch, a timeout and ten file entries from INI-formatted content held in
 * a system configuration section, and writes back only the values that were changed. The
 * constructor reads the section once into the backing fields. The public setters record a per-key
 * flag in ConfigurationUpdateFlags whenever a value really changes. SaveChangesCore fetches the
 * section again, rewrites only the flagged keys in the INI content and stores the result, so keys
 * that were not touched keep whatever the stored section holds at save time. Both loading and
 * saving go through a temporary INI file that is deleted in a finally block.
 */
using System;
using BrariVan.Core.Configuration;
using BrariVan.Core.DataAccess;
using BrariVan.Utility.Common;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Business.Inventory
{
    public class FileCapturesConfiguration : ConfigurationDataHandler
    {
        #region ReadOnly/Const Variables

        /// <summary>
        /// Passed to the locator factory to find the system configuration section; the INI file
        /// name below is a separate value handed to INIHandler, even though the text is the same.
        /// </summary>
        private static readonly string _fileCapturesConfigKey = "AuditConfig";
        private static readonly string _fileCapturesConfigFileName = "AuditConfig";
        /// <summary>
        /// The capture switch lives in the Audit section, while the timeout and all ten file
        /// entries live in the File Capture section.
        /// </summary>
        private static readonly string _fileCapturesAuditSectionName = "Audit";
        private static readonly string _fileCapturesFileSectionName = "File Capture";
        /// <summary>
        /// Each key string below does two jobs: it is the INI key that is read and written, and it
        /// is the ConfigurationUpdateFlags entry that marks that value as changed.
        /// </summary>
        private static readonly string _captureKey = "Capture";
        private static readonly string _timeOutKey = "Timeout";
        private const string _file1Key = "F1";
        private const string _file2Key = "F2";
        private const string _file3Key = "F3";
        private const string _file4Key = "F4";
        private const string _file5Key = "F5";
        private const string _file6Key = "F6";
        private const string _file7Key = "F7";
        private const string _file8Key = "F8";
        private const string _file9Key = "F9";
        private const string _file10Key = "F10";

        #endregion

        #region Member Variables

        /// <summary>
        /// Created on first use by FileCapturesConfigLocator and then reused, so loading and saving
        /// address the same section.
        /// </summary>
        private ConfigurationLocator _fileCapturesConfigLocator;
        /// <summary>
        /// LoadFileCapturesConfiguration fills these fields directly rather than through the
        /// setters, so loading raises no update flags; if the section is missing they keep their
        /// defaults of false, 0 and null.
        /// </summary>
        private bool _capture;
        private int _timeOut;
        private string _file1;
        private string _file2;
        private string _file3;
        private string _file4;
        private string _file5;
        private string _file6;
        private string _file7;
        private string _file8;
        private string _file9;
        private string _file10;

        #endregion

        #region Private Properties

        private ConfigurationLocator FileCapturesConfigLocator
        {
            get
            {
                // Lazy creation means the factory is called only once per instance, the first time
                // the section is needed, which is during the constructor.
                if (_fileCapturesConfigLocator == null)
                {
                    _fileCapturesConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_fileCapturesConfigKey);
                }

                return _fileCapturesConfigLocator;
            }
        }

        #endregion

        #region Public Properties
        public bool Capture
        {
            get
            {
                return _capture;
            }
            set
            {
                // The inequality check means that assigning the current value leaves the flag
                // unset, so SaveChangesCore will not rewrite that key.
                if (_capture != value)
                {
                    _capture = value;
                    // This is the flag that SaveChangesCore tests before it writes Capture into
                    // the Audit section.
                    ConfigurationUpdateFlags[_captureKey] = true;
                }
            }
        }
        public int TimeOut
        {
            get
            {
                return _timeOut;
            }
            set
            {
                if (_timeOut != value)
                {
                    _timeOut = value;
                    // A changed timeout is written back to the File Capture section, not to the
                    // Audit section.
                    ConfigurationUpdateFlags[_timeOutKey] = true;
                }
            }
        }
        public string File1
        {
            get
            {
                return _file1;
            }
            set
            {
                // Strings compare by value here, so assigning an equal string, or null over null,
                // does not mark F1 as changed; File2 to File10 follow the same pattern, each with
                // its own key.
                if (_file1 != value)
                {
                    _file1 = value;
                    ConfigurationUpdateFlags[_file1Key] = true;
                }
            }
        }
        public string File2
        {
            get
            {
                return _file2;
            }
            set
            {
                if (_file2 != value)
                {
                    _file2 = value;
                    ConfigurationUpdateFlags[_file2Key] = true;
                }
            }
        }
        public string File3
        {
            get
            {
                return _file3;
            }
            set
            {
                if (_file3 != value)
                {
                    _file3 = value;
                    ConfigurationUpdateFlags[_file3Key] = true;
                }
            }
        }
        public string File4
        {
            get
            {
                return _file4;
            }
            set
            {
                if (_file4 != value)
                {
                    _file4 = value;
                    ConfigurationUpdateFlags[_file4Key] = true;
                }
            }
        }
        public string File5
        {
            get
            {
                return _file5;
            }
            set
            {
                if (_file5 != value)
                {
                    _file5 = value;
                    ConfigurationUpdateFlags[_file5Key] = true;
                }
            }
        }
        public string File6
        {
            get
            {
                return _file6;
            }
            set
            {
                if (_file6 != value)
                {
                    _file6 = value;
                    ConfigurationUpdateFlags[_file6Key] = true;
                }
            }
        }
        public string File7
        {
            get
            {
                return _file7;
            }
            set
            {
                if (_file7 != value)
                {
                    _file7 = value;
                    ConfigurationUpdateFlags[_file7Key] = true;
                }
            }
        }
        public string File8
        {
            get
            {
                return _file8;
            }
            set
            {
                if (_file8 != value)
                {
                    _file8 = value;
                    ConfigurationUpdateFlags[_file8Key] = true;
                }
            }
        }
        public string File9
        {
            get
            {
                return _file9;
            }
            set
            {
                if (_file9 != value)
                {
                    _file9 = value;
                    ConfigurationUpdateFlags[_file9Key] = true;
                }
            }
        }
        public string File10
        {
            get
            {
                return _file10;
            }
            set
            {
                if (_file10 != value)
                {
                    _file10 = value;
                    ConfigurationUpdateFlags[_file10Key] = true;
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The base class gets an empty string, and all values are read at once, so a new instance
        /// already reflects the stored section.
        /// </summary>
        public FileCapturesConfiguration()
            : base(string.Empty)
        {
            LoadFileCapturesConfiguration();
        }

        #endregion

        private void LoadFileCapturesConfiguration()
        {
            using (Configuration configuration = BrariVan.Core.Configuration.ConfigurationFactory.GetInstance())
            {
                // If no root section exists for the locator, nothing is read and every field keeps
                // its default.
                ConfigurationSection configurationSection = configuration.GetRootSection(FileCapturesConfigLocator);
                if (configurationSection != null)
                {
                    // The stored content is a byte array; it is written out as a temporary INI
                    // file so that values can be looked up by section and key.
                    INIWrapper iniFile = INIHandler.ConvertByteArrayToFile(_fileCapturesConfigFileName, configurationSection.ConfigurationData.Content);
                    try
                    {
                        // int.TryParse leaves 0 when parsing fails, and Convert.ToBoolean turns
                        // any non-zero number into true: "1" or "5" gives true, while "0", an
                        // empty value or "yes" gives false.
                        int value = 0;
                        int.TryParse(iniFile.GetINIValue(_fileCapturesAuditSectionName, _captureKey), out value);
                        _capture = Convert.ToBoolean(value);
                        // Parsing straight into the field means a missing or unparsable Timeout
                        // becomes 0. For example, "30" gives 30, but "30s" gives 0.
                        int.TryParse(iniFile.GetINIValue(_fileCapturesFileSectionName, _timeOutKey), out _timeOut);
                        // File entries are taken as raw strings, with no parsing or checks.
                        _file1 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file1Key);
                        _file2 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file2Key);
                        _file3 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file3Key);
                        _file4 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file4Key);
                        _file5 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file5Key);
                        _file6 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file6Key);
                        _file7 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file7Key);
                        _file8 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file8Key);
                        _file9 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file9Key);
                        _file10 = iniFile.GetINIValue(_fileCapturesFileSectionName, _file10Key);
                    }
                    finally
                    {
                        // The temporary file is removed whether or not reading throws.
                        if (iniFile != null)
                        {
                            iniFile.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            // The section is read again from storage rather than reusing the content from
            // construction, so stored keys that this instance did not flag are written back
            // exactly as they are now stored.
            using (Configuration configuration = BrariVan.Core.Configuration.ConfigurationFactory.GetInstance())
            {
                //Get Config Section
                ConfigurationSection configurationSection = configuration.GetRootSection(FileCapturesConfigLocator);
                // When no stored section exists, nothing is written, even if some flags are set.
                if (configurationSection != null)
                {
                    //Save byte array to temporary ini file
                    INIWrapper iniFile = INIHandler.ConvertByteArrayToFile(_fileCapturesConfigFileName, configurationSection.ConfigurationData.Content);
                    try
                    {
                        //Write to INI File
                        if (ConfigurationUpdateFlags[_captureKey])
                        {
                            // The bool is stored as 1 or 0, which matches the integer parse done
                            // when loading.
                            iniFile.WriteINIValue(_fileCapturesAuditSectionName, _captureKey, Convert.ToInt32(_capture).ToString());
                        }
                        if (ConfigurationUpdateFlags[_timeOutKey])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _timeOutKey, _timeOut.ToString());
                        }
                        // A file key is written only if its setter saw a changed value; the field
                        // is passed to WriteINIValue as it is, including null.
                        if (ConfigurationUpdateFlags[_file1Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file1Key, _file1);
                        }
                        if (ConfigurationUpdateFlags[_file2Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file2Key, _file2);
                        }
                        if (ConfigurationUpdateFlags[_file3Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file3Key, _file3);
                        }
                        if (ConfigurationUpdateFlags[_file4Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file4Key, _file4);
                        }
                        if (ConfigurationUpdateFlags[_file5Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file5Key, _file5);
                        }
                        if (ConfigurationUpdateFlags[_file6Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file6Key, _file6);
                        }
                        if (ConfigurationUpdateFlags[_file7Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file7Key, _file7);
                        }
                        if (ConfigurationUpdateFlags[_file8Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file8Key, _file8);
                        }
                        if (ConfigurationUpdateFlags[_file9Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file9Key, _file9);
                        }
                        if (ConfigurationUpdateFlags[_file10Key])
                        {
                            iniFile.WriteINIValue(_fileCapturesFileSectionName, _file10Key, _file10);
                        }

                        //Save to config table
                        configurationSection.ConfigurationData.Content = INIHandler.ConvertINIFileToByteArray(iniFile);
                        // The updated INI content goes back through the same locator that was used
                        // to read it.
                        configuration.SetSection(FileCapturesConfigLocator, configurationSection);
                    }
                    finally
                    {
                        if (iniFile != null)
                        {
                            // Cleanup runs even if a write or the store fails, so the temporary
                            // file does not outlive the save.
                            iniFile.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }

        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
