/*
 * Edits the Mac audit communication settings kept in two stored INI configuration sections, plus
 * share credentials held by an AuditPasConfiguration. The constructor parses the audit section's
 * Mac DestinationURL into protocol, realm, server name, port and share name. It then reads the
 * listen port and enabled switch from the monitor section. Property setters record changes in
 * ConfigurationUpdateFlags, and SaveChangesCore uses those flags to choose which stores to
 * rewrite; the audit section's three URLs are rebuilt from the fields by BuildURL. Under the SOAP
 * protocol the share name and credentials read as empty and ignore assignments.
 */
using System;
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;

namespace BrariVan.Business.Inventory
{
    public class MacAuditCommunicationsDataHandler : ConfigurationDataHandler
    {
        #region Private Fields

        /// <summary>
        /// Each key names a dirty flag. AODListenPort, ListenPort and Enabled are also the INI
        /// entry names written to the files. ServerProtocol, ServerRealm, ServerName, ServerShare,
        /// ShareUser and SharePassword serve only as flag keys, because those values reach storage
        /// through the rebuilt URLs or through _auditPasConfiguration.
        /// </summary>
        private static readonly string _serverProtocolKey = "ServerProtocol";
        private static readonly string _serverRealmKey = "ServerRealm";
        private static readonly string _serverNameKey = "ServerName";
        private static readonly string _serverShareKey = "ServerShare";
        private static readonly string _clientListenPortKey = "AODListenPort";
        private static readonly string _shareUserKey = "ShareUser";
        private static readonly string _sharePasswordKey = "SharePassword";
        /// <summary>
        /// Name given to the temporary INI file made from the monitor section's bytes.
        /// </summary>
        private static readonly string _monitorConfigFile = "TIMonitor.INI";
        private static readonly string _monitorConfigLocatorKey = "MonitorConfig";
        private static readonly string _monitorConfigSectionName = "Audit Server";
        private static readonly string _serverEnabledKey = "Enabled";
        private static readonly string _serverPortKey = "ListenPort";
        private static readonly string _macAuditSectionName = "Mac";
        private static readonly string _auditConfigLocatorKey = "AuditConfig";
        /// <summary>
        /// Used both as the temporary file name for the audit section and as the file name appended
        /// to the share in the ConfigurationURL.
        /// </summary>
        private static readonly string _auditConfigFile = "Auditcfg.ini";
        private static readonly string _URLsoapEndpoint = "IAuditServer";
        /// <summary>
        /// Appended directly after the share name, so its leading slash supplies the separator:
        /// share Audit gives .../Audit/Installers/MacintoshAudit/OSXAuditInstaller.pkg.
        /// </summary>
        private static readonly string _URLrelativePackagePath = "/Installers/MacintoshAudit/OSXAuditInstaller.pkg";
        private static readonly string _URLAuditDropFolderName = "Data";
        private static readonly string _destUrlKey = "DestinationURL";
        private static readonly string _configUrlKey = "ConfigurationURL";
        private static readonly string _updateUrlKey = "SoftwareUpdateURL";
        /// <summary>
        /// Fixed names written into the user and password part of built URLs whenever the matching
        /// share credential is non-blank; BuildURL never embeds the stored credential values
        /// themselves.
        /// </summary>
        private static readonly string ShareUserSubstitution = "user1";
        private static readonly string SharePasswordSubstitution = "pass1";

        /// <summary>
        /// Taken from the URL scheme at load. It decides whether the share name and credentials are
        /// exposed and how BuildURL formats the port.
        /// </summary>
        private MacAuditServerConnectionType _protocol;
        private string _realm;

        private AuditPasConfiguration _auditPasConfiguration;
        private ConfigurationLocator _auditConfigLocator;
        private ConfigurationLocator _monitorConfigLocator;

        private string _serverName;
        /// <summary>
        /// SetURL loads this first from the URL, and the monitor ListenPort then overwrites it when
        /// that section exists; a missing or non-numeric ListenPort there becomes "0".
        /// </summary>
        private string _serverPort;
        private string _shareName;
        /// <summary>
        /// Fifth URL segment stored by SetURL, such as Data in .../Audit/Data; BuildURL does not
        /// read it.
        /// </summary>
        private string _sharePath;
        private bool _serverEnabled;
        private int _clientListenPort;
        #endregion Private Fields

        #region Constructor
        /// <summary>
        /// Both locators must be assigned before LoadValues runs, because it reads the sections
        /// through them; any exception thrown while loading propagates out of the constructor.
        /// </summary>
        public MacAuditCommunicationsDataHandler() : base(string.Empty)
        {
            _auditPasConfiguration = new AuditPasConfiguration();
            _auditConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_auditConfigLocatorKey);
            _monitorConfigLocator = ConfigurationLocatorFactory.GetSystemConfigurationLocator(_monitorConfigLocatorKey);
            LoadValues();
        }
        #endregion Constructor

        #region Private Methods

        #region LoadValues

        #region LoadValues
		/// <summary>
		/// Load Values for MacAuditCommunicationsDataHandler
		/// </summary>
        private void LoadValues()
        {
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                // If the audit section is missing, the protocol, server and share fields are left
                // unset and the client port stays zero.
                ConfigurationSection auditConfigRootSection = configuration.GetRootSection(_auditConfigLocator);

                byte[] content;
                INIWrapper iniAuditConfigFile;

                if (auditConfigRootSection != null)
                {
                    content = auditConfigRootSection.ConfigurationData.Content;

                    // The section bytes are written to a temporary INI file so values can be read
                    // by section and key; the finally block deletes that file even if reading or
                    // URL parsing throws.
                    iniAuditConfigFile = INIHandler.ConvertByteArrayToFile(_auditConfigFile, content);
                    try
                    {
                        // TryParse sets the port to zero, without throwing, when the entry is
                        // missing or not an integer.
                        int.TryParse(iniAuditConfigFile.GetINIValue(_macAuditSectionName, _clientListenPortKey), out _clientListenPort);
                        // SetURL fills the protocol, realm, server name, port, share name and
                        // share path from DestinationURL. It runs before the monitor section is
                        // read, so the monitor ListenPort below replaces the port it sets.
                        SetURL(iniAuditConfigFile.GetINIValue(_macAuditSectionName, _destUrlKey));
                    }
                    finally
                    {
                        if (iniAuditConfigFile != null)
                        {
                            iniAuditConfigFile.DeleteTemporaryINIFile();
                        }
                    }
                }

                ConfigurationSection monitorConfigRootSection = configuration.GetRootSection(_monitorConfigLocator);

                if ( monitorConfigRootSection != null)
                {
                    byte[] monitorConfigContent = monitorConfigRootSection.ConfigurationData.Content;

                    INIWrapper iniMonitorConfigFile = INIHandler.ConvertByteArrayToFile(_monitorConfigFile, monitorConfigContent);
                    try
                    {
                        int temp;
                        int.TryParse(iniMonitorConfigFile.GetINIValue(_monitorConfigSectionName, _serverPortKey), out temp);
                        // Going through int turns a missing or invalid ListenPort into "0" and
                        // normalises text such as "080" to "80".
                        _serverPort = temp.ToString();
                        int enabled = 0;
                        int.TryParse(iniMonitorConfigFile.GetINIValue(_monitorConfigSectionName, _serverEnabledKey), out enabled);
                        // Only the exact integer 1 counts as enabled; 0, 2 or an unparsable value
                        // all give false.
                        _serverEnabled = (enabled == 1);
                    }
                    finally
                    {
                        if (iniMonitorConfigFile != null)
                        {
                            iniMonitorConfigFile.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }
        #endregion
        #endregion LoadValues

        #endregion Private Methods
        #region Public Properties

        #region ShareUser
		/// <summary>
		/// Get and set ShareUser
		/// </summary>
        public string ShareUser
        {
            get 
            { 
                // The credentials live in _auditPasConfiguration rather than in this class. Under
                // SOAP they read as empty, which also stops BuildURL from adding any user part.
                if (_protocol != MacAuditServerConnectionType.SOAP)
                {
                    return _auditPasConfiguration.ShareUserName;
                }
                else
                {
                    return "";
                }
            }
            set 
            {
                // Under SOAP the assignment is dropped and no flag is raised.
                if (_protocol != MacAuditServerConnectionType.SOAP)
                {
                    _auditPasConfiguration.ShareUserName = value;
                    ConfigurationUpdateFlags[_shareUserKey] = true;
                }
            }
        }
        #endregion
        #region SharePassword
		/// <summary>
		/// Get and Set SharePassword
		/// </summary>
        public string SharePassword
        {
            get 
            {
                if (_protocol != MacAuditServerConnectionType.SOAP)
                {
                    return _auditPasConfiguration.SharePassword; 
                }
                else
                {
                    return "";
                }
            }
            set 
            {
                // Same rule as ShareUser: the value is ignored under SOAP and no flag is raised.
                if (_protocol != MacAuditServerConnectionType.SOAP)
                {
                    _auditPasConfiguration.SharePassword = value;
                    ConfigurationUpdateFlags[_sharePasswordKey] = true;
                }
            }
        }
        #endregion
        #region URL
		/// <summary>
		/// Get the URL.
		/// Set sets the variables associated with the URL once it has been broken down.
		/// </summary>
        private string URL
        {
            // Reading can throw ApplicationException, because BuildURL checks the server and share
            // names first.
            get { return BuildURL(); }
            set { SetURL(value); }
        }
        #endregion
        #region Protocol
		/// <summary>
		/// Get and Set Server Protocol
		/// </summary>
        public MacAuditServerConnectionType Protocol
        {
            get { return _protocol; }
            set 
            { 
                _protocol = value;
                // A protocol flag makes SaveAuditCFG rewrite all three URLs.
                ConfigurationUpdateFlags[_serverProtocolKey] = true;
                // Switching to SOAP clears both credential flags, so they no longer cause
                // SaveChangesCore to call SaveAuditPas for values the SOAP getters hide.
                if (_protocol == MacAuditServerConnectionType.SOAP)
                {
                    ConfigurationUpdateFlags[_shareUserKey] = false;
                    ConfigurationUpdateFlags[_sharePasswordKey] = false;
                }
                else
                {
                    // When the protocol leaves SOAP, a share named soap is replaced with a fixed
                    // default share name; any other share name is kept.
                    if (_shareName == "soap")
                    {
                        _shareName = "Brarivan80";
                    }
                }
            }
        }
        #endregion
        #region Realm
		/// <summary>
		/// Get and Set the realm associated with this configuration
		/// </summary>
        private string Realm
        {
            get { return _realm; }
            set
            {
                _realm = value;
                // Only raises the flag; the realm reaches the file through the user part BuildURL
                // composes, and only when the user and password are both non-blank.
                ConfigurationUpdateFlags[_serverRealmKey] = true;
            }
        }
        #endregion
        #region ServerName
		/// <summary>
		/// Get and Set ServerName
		/// </summary>
        public string ServerName
        {
            get { return _serverName; }
            set
            {
				_serverName = value;
				ConfigurationUpdateFlags[_serverNameKey] = true;
            }
        }
        #endregion
        #region ServerPort
		/// <summary>
		/// Get and Set ServerPort
		/// </summary>
        public string ServerPort
        {
            get { return _serverPort; }
            set
            {
				// The port flag is read by both SaveAuditCFG and SaveTIMonitor, so a port change
				// rewrites the URLs and the monitor ListenPort.
				_serverPort = value;
				ConfigurationUpdateFlags[_serverPortKey] = true;
            }
        }
        #endregion
        #region ServerEnabled
		/// <summary>
		/// Get and Set ServerEnabled
		/// </summary>
        public bool ServerEnabled
        {
            get { return _serverEnabled; }
            set
            {
                _serverEnabled = value;
                // Saved to the monitor section as "1" or "0".
                ConfigurationUpdateFlags[_serverEnabledKey] = true;
            }
        }
        #endregion
        #region ShareName
		/// <summary>
		/// Get and Set ShareName
		/// </summary>
        public string ShareName
        {
            get 
            {
                // Same SOAP rule as the credentials: empty on read and ignored on write.
                if (_protocol != MacAuditServerConnectionType.SOAP)
                {
                    return _shareName;
                }
                else
                {
                    return "";
                }
            }
            set 
            {
                if (_protocol != MacAuditServerConnectionType.SOAP)
                {
                    _shareName = value;
                    ConfigurationUpdateFlags[_serverShareKey] = true;
                }
            }
        }
        #endregion
        #region ClientListenPort
		/// <summary>
		/// Get and Set ClientListenPort
		/// </summary>
        public int ClientListenPort
        {
            get { return _clientListenPort; }
            set
            {
                _clientListenPort = value;
                // Raises the flag even when the value is unchanged; the value is saved as the Mac
                // AODListenPort entry.
                ConfigurationUpdateFlags[_clientListenPortKey] = true; 
            }
        }
        #endregion

        #endregion Public Properties

        #region Public Methods

        #region GetDefault
		/// <summary>
		/// Just throws an exception. This function is not supported for MacAuditCommunicationsDataHandler
		/// </summary>
		/// <returns></returns>
        public override ConfigurationDataHandler GetDefaultValues()
        {
            throw new NotSupportedException("GetDefaultValues not supported for this ConfigurationHandler.");
        }
        #endregion

        #endregion Public Methods

        #region Protected Methods

        #region SaveChangesCore
		/// <summary>
		/// Saves all the data in the configuration if a data field has been marked as dirty.
		/// </summary>
		/// <param name="latestComponentRootSection"></param>
        protected override void SaveChangesCore(ConfigurationSection latestComponentRootSection)
        {
            // Groups the flags by destination. Credentials go to _auditPasConfiguration, the URL
            // fields and client port go to the audit section, and enabled and port go to the
            // monitor section; a port change falls into both of the last two groups.
            bool auditPas = (ConfigurationUpdateFlags[_shareUserKey] || ConfigurationUpdateFlags[_sharePasswordKey]);
            bool auditConfig = (ConfigurationUpdateFlags[_serverNameKey] || ConfigurationUpdateFlags[_serverPortKey] || ConfigurationUpdateFlags[_serverProtocolKey] || ConfigurationUpdateFlags[_serverRealmKey] || ConfigurationUpdateFlags[_serverShareKey] || ConfigurationUpdateFlags[_clientListenPortKey]);
            bool monitor = (ConfigurationUpdateFlags[_serverEnabledKey] || ConfigurationUpdateFlags[_serverPortKey]);

            if (auditPas)
            {
                SaveAuditPas();
            }

            if (auditConfig)
            {
                SaveAuditCFG();
            }

            if (monitor)
            {
                SaveTIMonitor();
            }

            // This call runs whatever the flags are, so pending changes in _auditPasConfiguration
            // are written even when neither credential flag is set.
            _auditPasConfiguration.SaveChanges();
        }
        #endregion
        #endregion Protected Methods

        #region Private Helpers

        #region SaveTIMonitor
		/// <summary>
		/// This saves data to the TIMonitor.ini file.
		/// </summary>
        private void SaveTIMonitor()
        {
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection rootSection = configuration.GetRootSection(_monitorConfigLocator);
                // With no monitor section the method returns, and the flagged monitor values are
                // not written anywhere.
                if (rootSection == null)
                {
                    return;
                }

                byte[] content = rootSection.ConfigurationData.Content;

                INIWrapper modifier = INIHandler.ConvertByteArrayToFile(_monitorConfigFile, content);
                try
                {
                    // Only flagged keys are written; other entries in the file keep their existing
                    // text.
                    if (ConfigurationUpdateFlags[_serverPortKey])
                    {
                        modifier.WriteINIValue(_monitorConfigSectionName, _serverPortKey, _serverPort);
                    }
                    if (ConfigurationUpdateFlags[_serverEnabledKey])
                    {
                        modifier.WriteINIValue(_monitorConfigSectionName, _serverEnabledKey, (_serverEnabled ? "1" : "0"));
                    }


                    byte[] updatedContent = INIHandler.ConvertINIFileToByteArray(modifier);

                    // The rebuilt bytes replace the section content, and SetSection stores the
                    // section back under the same locator; without these steps the edits stay in
                    // the temporary file.
                    rootSection.ConfigurationData.Content = updatedContent;
                    configuration.SetSection(_monitorConfigLocator, rootSection);

                }
                finally
                {  
                    if (modifier != null)
                    {
                        modifier.DeleteTemporaryINIFile();
                    }
                }
            }
        }
        #endregion
        #region SaveAuditCFG
		/// <summary>
		/// Function to save to the AuditCfg.ini
		/// </summary>
        private void SaveAuditCFG()
        {
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection rootSection = configuration.GetRootSection(_auditConfigLocator);

                // As in SaveTIMonitor, a missing section skips the write entirely.
                if (rootSection != null)
                {
                    byte[] content = rootSection.ConfigurationData.Content;

                    INIWrapper modifier = INIHandler.ConvertByteArrayToFile(_auditConfigFile, content);
                    try
                    {
                        if (ConfigurationUpdateFlags[_clientListenPortKey])
                        {
                            modifier.WriteINIValue(_macAuditSectionName, _clientListenPortKey, ClientListenPort.ToString());
                        }

                        // The client port flag is not part of this test, so a change to the client
                        // port alone rewrites only AODListenPort and leaves the URLs as they are.
                        if (ConfigurationUpdateFlags[_serverNameKey] || ConfigurationUpdateFlags[_serverPortKey] || ConfigurationUpdateFlags[_serverProtocolKey] || ConfigurationUpdateFlags[_serverRealmKey] || ConfigurationUpdateFlags[_serverShareKey])
                        {
                            string destUrl, updUrl, cfgUrl;
                            if (_protocol == MacAuditServerConnectionType.SOAP)
                            {
                                string[] urlParameters = new string[] { GetProtocol(MacAuditServerConnectionType.SOAP), _serverName, _serverPort, _URLsoapEndpoint };
                                destUrl = updUrl = cfgUrl = string.Format("{0}://{1}:{2}/soap/{3}", urlParameters);
                            }
                            else
                            {
                                // If BuildURL throws ApplicationException here, SetSection is
                                // never reached, so nothing is stored; the finally block still
                                // deletes the temporary file.
                                String baseUrl = BuildURL();
                                destUrl = string.Format("{0}/{1}/{2}", baseUrl, _shareName, _URLAuditDropFolderName);
                                cfgUrl = string.Format("{0}/{1}/{2}", baseUrl, _shareName, _auditConfigFile);
                                updUrl = string.Format("{0}/{1}{2}", baseUrl, _shareName, _URLrelativePackagePath);
                            }
                            modifier.WriteINIValue(_macAuditSectionName, _destUrlKey, destUrl);
                            modifier.WriteINIValue(_macAuditSectionName, _configUrlKey, cfgUrl);
                            modifier.WriteINIValue(_macAuditSectionName, _updateUrlKey, updUrl);
                        }

                        byte[] updatedContent = INIHandler.ConvertINIFileToByteArray(modifier);

                        rootSection.ConfigurationData.Content = updatedContent;
                        configuration.SetSection(_auditConfigLocator, rootSection);

                    }
                    finally
                    {  
                        if (modifier != null)
                        {
                            modifier.DeleteTemporaryINIFile();
                        }
                    }
                }
            }
        }
        #endregion
        #region SaveAuditPas

        private void SaveAuditPas()
        {
            // Delegates to _auditPasConfiguration, which holds the share user and password.
            _auditPasConfiguration.SaveChanges();
        }
        #endregion
        /// <summary>
        /// Wraps ValueUtility so BuildURL's credential checks read as positive conditions.
        /// </summary>
        private bool NotBlank(string value)
        {
            return !ValueUtility.IsEmptyOrNullString(value);
        }
		/// <summary>
		/// Builds the URL based on the properties.
		/// </summary>
		/// <returns></returns>
        private string BuildURL()
        {
            // Every protocol needs a server name, and every protocol except SOAP needs a share
            // name; either failure throws before any URL text is built.
            if (ValueUtility.IsEmptyOrNullString(_serverName))
            {
                throw new ApplicationException("Server Name cannot be empty");
            }
            if (_protocol != MacAuditServerConnectionType.SOAP && ValueUtility.IsEmptyOrNullString(_shareName))
            {
                throw new ApplicationException("Share Share Name cannot be empty");
            }
            String domainUser = "";
            // The user part is realm;user1:pass1@ when the realm, user and password are all
            // non-blank, user1:pass1@ without a realm, user1@ with only a user, and empty
            // otherwise; a password without a user adds nothing.
            if (NotBlank(_realm) && NotBlank(ShareUser) && NotBlank(SharePassword))
            {
                domainUser = string.Format("{0};{1}:{2}@", _realm, ShareUserSubstitution, SharePasswordSubstitution);
            }
            else if (NotBlank(ShareUser) && NotBlank(SharePassword))
            {
                domainUser = string.Format("{0}:{1}@", ShareUserSubstitution, SharePasswordSubstitution);
            }
            else if (NotBlank(ShareUser))
            {
                domainUser = string.Format("{0}@", ShareUserSubstitution);
            }
            String ipaddress = "";
            if (NotBlank(_serverPort))
            {
                string port = _serverPort;
                
                // SOAP keeps :port, AFP always uses :* whatever port is stored, and SMB drops the
                // port.
                switch(_protocol)
                {
                    case MacAuditServerConnectionType.SOAP:
                        port = ":" + _serverPort;
                        break;
                    case MacAuditServerConnectionType.AFP:
                        port = ":*";
                        break;
                    case MacAuditServerConnectionType.SMB:
                        port = "";
                        break;
                    default:
                        break;
                }
                
                ipaddress = string.Format("{0}{1}", _serverName, port);
            }
            else
            {
                // With a blank port, no suffix is added for any protocol, not even :* for AFP.
                ipaddress = _serverName;
            }
            String[] urlparameters = {GetProtocol(_protocol), GetTransport(_protocol), domainUser, ipaddress };
            return string.Format("{0}:/{1}/{2}{3}",urlparameters);
        }
        private string GetProtocol(MacAuditServerConnectionType macAuditServerConnectionType)
        {
            // Returns the lowercased enum name, for example afp for AFP. It is used as the URL
            // scheme and for scheme matching in GetConnectionType.
            return macAuditServerConnectionType.ToString().ToLower();
        }
		/// <summary>
		/// Sets the individual class properties based on the URL given.
		/// </summary>
		/// <param name="sourceURL"></param>
        private void SetURL(string sourceURL)
        {
            String serverInfo = "";
            int splitLocation = 0;
            
            string[] items = sourceURL.Split('/');

            // With fewer than three items, the protocol is kept and serverInfo stays empty, so the
            // server name becomes empty and the port blank.
            if (items.Length > 2)
            {
                string protocol = items[0];
                // Drops the scheme's trailing character, the colon in smb:.
                protocol = protocol.Substring(0,protocol.Length-1);
                _protocol = GetConnectionType(protocol);

                serverInfo = items[2];
            }
            if (items.Length > 3)
            {
                _shareName = items[3];
            }
            if (items.Length > 4)
            {
                _sharePath = items[4];
            }

            String userName = "";
            String serverAddress;

            splitLocation = serverInfo.IndexOf('@');
            // When there is no @, or it sits at position 0, there is no user part, and _realm
            // keeps whatever value it had before.
            if (splitLocation <= 0)
            {
                serverAddress = serverInfo;
            }
            else
            {
                serverAddress = serverInfo.Substring(splitLocation + 1);
                // The user part is parsed only to extract the realm; the user name and password
                // found here are discarded, because credentials come from _auditPasConfiguration.
                userName = serverInfo.Substring(0, splitLocation);

                if ((splitLocation = userName.IndexOf(';')) > 0)
                {
                    _realm = userName.Substring(0, splitLocation);
                    userName = userName.Substring(splitLocation + 1);
                }
                else
                {
                    _realm = string.Empty;
                }
            }
            // Example: srv:445 gives name srv and port 445, and AFP's srv:* stores * as the port.
            // A colon that is absent or at position 0 leaves the port blank.
            if ((splitLocation = serverAddress.IndexOf(':')) > 0)
            {
                _serverName = serverAddress.Substring(0, splitLocation);
                _serverPort = serverAddress.Substring(splitLocation + 1);
            }
            else
            {
                _serverPort = string.Empty;
                _serverName = serverAddress;
            }
        }
		/// <summary>
		/// Gets the connection type from the url
		/// </summary>
		/// <param name="protocol"></param>
		/// <returns></returns>
        private MacAuditServerConnectionType GetConnectionType(string protocol)
        {
            // Matching ignores case; any scheme other than afp or smb, including an unrecognised
            // one, yields SOAP.
            if (protocol.ToLower().Equals(GetProtocol(MacAuditServerConnectionType.AFP)))
            {
                return MacAuditServerConnectionType.AFP;
            }
            else if (protocol.ToLower().Equals(GetProtocol(MacAuditServerConnectionType.SMB)))
            {
                return MacAuditServerConnectionType.SMB;
            }
            else if (protocol.ToLower().Equals(GetProtocol(MacAuditServerConnectionType.SOAP)))
            {
                return MacAuditServerConnectionType.SOAP;                        
            }

            return MacAuditServerConnectionType.SOAP; 
        }
		/// <summary>
		/// Gets the transport type
		/// </summary>
		/// <param name="macAuditServerConnectionType"></param>
		/// <returns></returns>
        private string GetTransport(MacAuditServerConnectionType macAuditServerConnectionType)
        {
            // Only AFP has transport text; BuildURL puts it in the second path segment.
            if(macAuditServerConnectionType == MacAuditServerConnectionType.AFP)
            {
                return "at";
            }
            return string.Empty;
        }
        #endregion Private Helpers
    }
}
