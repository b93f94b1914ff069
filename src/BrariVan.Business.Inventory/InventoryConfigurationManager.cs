/*
 * Gives access to the inventory component's configuration handlers. Most members build a new
 * handler on every access, either without arguments or from the caller's credentials, so two reads
 * of the same property return separate objects that do not share unsaved changes. The deployment
 * spec and the other-configuration object are instead created on first use and cached for the
 * manager's lifetime. Instances can be created only inside this assembly, and SaveConfiguration
 * hands a root section to the shared component saver under the inventory component name.
 */
using System.Diagnostics;
using BrariVan.Core.Configuration;
using BrariVan.Core.Credential;
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    [DebuggerNonUserCode()]
    public class InventoryConfigurationManager
    {

        protected AssetDiscoveryConfiguration _assetDiscovery;
        public AssetMonitorConfiguration AssetMonitorConfiguration
        {
            get
            {
                // Each read builds a new handler that looks up its subsection again in its
                // constructor, so holding one reference avoids repeated lookups.
                return new AssetMonitorConfiguration();
            }
        }
        public AssetDiscoveryConfiguration GetAssetDiscovery(SecurityCredentials credentials)
        {
            // The new handler opens its own database session from the credentials and loads the
            // domain list at once, so every call costs a database read.
            return new AssetDiscoveryConfiguration(credentials);
        }
        public UserInteractionConfiguration UserInteractionConfiguration
        {
            get
            {
                return new UserInteractionConfiguration();
            }
        }
        public ScanCriteriaConfiguration ScanCriteriaConfiguration
        {
            get
            {
                return new ScanCriteriaConfiguration();
            }
        }
        public AuditScanCriteriaConfiguration AuditScanCriteriaConfiguration
        {
            get
            {
                return new AuditScanCriteriaConfiguration();
            }
        }
        /// <summary>
        /// Handlers that take credentials are also built anew on every call.
        /// </summary>
        public IpAddressConfiguration GetIpAddressConfiguration(SecurityCredentials credentials)
        {
            return new IpAddressConfiguration(credentials);
        }
        public SnmpCommunityNameConfiguration GetSnmpCommunityNameConfiguration(SecurityCredentials credentials)
        {
            return new SnmpCommunityNameConfiguration(credentials);
        }
        public MergePerformanceConfiguration MergePerformanceConfiguration
        {
            get
            {
                return new MergePerformanceConfiguration();
            }
        }
        public AutomatedScheduleConfiguration GetAutomatedScheduleConfiguration(SecurityCredentials credentials)
        {
            return new AutomatedScheduleConfiguration(credentials);
        }

        public AuditSchedulingConfiguration AuditSchedulingConfiguration
        {
            get
            {
                return new AuditSchedulingConfiguration();
            }
        }

        public AuditPasConfiguration AuditPasConfiguration
        {
            get
            {
                // Construction throws when the AuditPAS section is missing, so reading this
                // property can throw.
                return new AuditPasConfiguration();
            }
        }

        public MacAuditInstallerPackageDataHandler MacAuditInstallerPackageDataHandler
        {
            get
            {
                return new MacAuditInstallerPackageDataHandler();
            }
        }

        public OrganizationUnitsConfiguration GetOrganizationUnitsConfiguration(SecurityCredentials credentials)
        {
            return new OrganizationUnitsConfiguration(credentials);
        }
        public AuditExecutionConfiguration AuditExecutionConfiguration
        {
            get
            {
                // Each read loads the audit schedule INI again; a change made through one instance
                // shows in a new one only after it has been saved.
                return new AuditExecutionConfiguration();
            }
        }
        public ExecutionDatesConfiguration ExecutionDatesConfiguration
        {
            get
            {
                return new ExecutionDatesConfiguration();
            }
        }
        public NetworkDomainConfigurationHandler GetNetworkDomainConfiguration(SecurityCredentials credentials)
        {
            return new NetworkDomainConfigurationHandler(credentials);
        }
        public RemoteControlUserInteractionConfiguration RemoteControlUserInteractionConfiguration
        {
            get
            {
                return new RemoteControlUserInteractionConfiguration();
            }
        }
        public AuditQueueConfiguration GetAuditQueueConfiguration()
        {
            return new AuditQueueConfiguration();
        }
        public SetupCredentialsConfiguration SetupCredentialsConfiguration
        {
            get
            {
                return new SetupCredentialsConfiguration();
            }
        }
        public FileCapturesConfiguration FileCapturesConfiguration
        {
            get
            {
                return new FileCapturesConfiguration();
            }
        }
        public GeneralConfiguration General
        {
            get
            {
                return new GeneralConfiguration();
            }
        }

        /// <summary>
        /// Internal constructor: only code in this assembly can create a manager.
        /// </summary>
        internal InventoryConfigurationManager()
        {
        }
        private ComponentDeploymentSpec _componentDeploymentSpec;
        public virtual ComponentDeploymentSpec DeploymentSpec
        {
            get
            {
                // Created on first read and reused afterwards.
                if (this._componentDeploymentSpec == null)
                {
                    this._componentDeploymentSpec = new ComponentDeploymentSpec("BrariVan.Business.Inventory");
                }
                return this._componentDeploymentSpec;
            }
        }
        private OtherInventoryConfiguration _otherInventoryConfiguration;

        public virtual OtherInventoryConfiguration OtherConfiguration
        {
            get
            {
                // Created once on first access and reused, unlike the handlers above that are
                // rebuilt on each read; the property is virtual, so a subclass can supply its own
                // object.
                if (this._otherInventoryConfiguration == null)
                {
                    this._otherInventoryConfiguration = new OtherInventoryConfiguration();
                }
                return this._otherInventoryConfiguration;
            }
        }
        public void SaveConfiguration(BrariVan.Core.Configuration.ConfigurationSection componentRootSection)
        {
            // The component name passed here is the same one used for the deployment spec.
            BrariVan.Core.Configuration.RampComponentConfiguration.SaveComponentConfiguration("BrariVan.Business.Inventory", componentRootSection);
        }
    }
}
