/*
 * Drives Inventory.ConfigurationManager against the configuration folder that
 * StoreCollection.Reset returns, checking that each handler reads its values, saves them and reads
 * them back. INI-style handlers are checked by reading the written MonitorConfig text.
 * Database-backed handlers are checked by reloading them and by reading the stored entry straight
 * through the DAO. Component handlers are checked by editing the shipped XML before it is read.
 * Each test starts from a fresh folder because xUnit creates a new instance for every test and the
 * field initializer calls Reset.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Business.Inventory.Tests
{
    /// <summary>
    /// The configuration tests, run through Inventory.ConfigurationManager on a copy of the shipped configuration.
    /// </summary>
    [Collection("Store")]
    public class ConfigurationTests
    {
        /// <summary>
        /// Runs once per test instance, so every test starts from a freshly reset store and knows
        /// the folder its configuration files live in.
        /// </summary>
        private readonly string _folder = StoreCollection.Reset();
        /// <summary>
        /// Credentials for the handlers that read and write through a database session.
        /// </summary>
        private readonly SecurityCredentials _credentials = new SecurityCredentials(1, "admin");

        [Fact]
        public void IniHandlerSavesIntoItsSectionsAndReloads()
        {
            // An empty MonitorConfig makes every value fall back to its default, so the first
            // assertion checks the defaults: both refresh flags on and the scheduler off.
            File.WriteAllText(Path.Combine(_folder, "MonitorConfig"), "");
            AuditQueueConfiguration queue = Inventory.ConfigurationManager.GetAuditQueueConfiguration();
            Assert.True(queue.AutoRefresh && queue.AutoRefreshHistory && !queue.Enabled);

            queue.Enabled = true;
            queue.AutoRefresh = false;
            queue.SaveChanges();

            // Carriage returns are stripped so the section checks match whether the file was
            // written with CRLF or LF line ends.
            string text = File.ReadAllText(Path.Combine(_folder, "MonitorConfig")).Replace("\r", "");
            // One handler writes to two sections. Enabled goes under the scheduler section and
            // AutoRefresh under the queue section, booleans are written as 1 and 0, and each key
            // sits on the line right after its header.
            Assert.Contains("[Audit Scheduler]\nEnabled=1", text);
            Assert.Contains("[Audit Queue]\nAuto Refresh=0", text);
            // Reading again shows that the saved values replace the defaults, while the untouched
            // AutoRefreshHistory keeps its default.
            AuditQueueConfiguration reloaded = Inventory.ConfigurationManager.GetAuditQueueConfiguration();
            Assert.True(reloaded.Enabled && !reloaded.AutoRefresh && reloaded.AutoRefreshHistory);
        }

        [Fact]
        public void DatabaseEntryHandlerCreatesItsEntrySavesAndReloads()
        {
            NetworkDomainConfigurationHandler handler = Inventory.ConfigurationManager.GetNetworkDomainConfiguration(_credentials);
            // A reset store starts with no network domains.
            Assert.Empty(handler.NetworkDomainCollection);

            NetworkDomainCollection domains = new NetworkDomainCollection();
            // Each domain is built from one comma-separated line holding the domain, the login
            // name and the password.
            domains.Add(new NetworkDomain("corp,admin,secret"));
            domains.Add(new NetworkDomain("lab,root,toor"));
            handler.NetworkDomainCollection = domains;
            handler.SaveChanges();
            // The third entry is added to the collection in place, not assigned through the
            // setter, and the second save must still store it. Its quoted fields keep their
            // commas, so the line parses into three fields with a comma inside the login and
            // inside the password.
            handler.NetworkDomainCollection.Add(new NetworkDomain("hq,\"ad,min\",\"pass,word\""));
            handler.SaveChanges();

            // A fresh handler is read each time, so the values come from storage rather than from
            // the objects built above.
            NetworkDomain reloaded = Inventory.ConfigurationManager.GetNetworkDomainConfiguration(_credentials).NetworkDomainCollection[1];
            Assert.Equal(new[] { "lab", "root", "toor" }, new[] { reloaded.DomainName, reloaded.LoginName, reloaded.Password });
            NetworkDomain quoted = Inventory.ConfigurationManager.GetNetworkDomainConfiguration(_credentials).NetworkDomainCollection[2];
            Assert.Equal(new[] { "hq", "ad,min", "pass,word" }, new[] { quoted.DomainName, quoted.LoginName, quoted.Password });
            // Asset discovery reads the same stored list and keeps the order in which the domains
            // were added.
            Assert.Equal(new[] { "corp", "lab", "hq" }, Inventory.ConfigurationManager.GetAssetDiscovery(_credentials).NetworkDomains.Select(d => d.DomainName));
            using (DBSession session = DBSession.OpenNew(_credentials).Connect())
            {
                // The stored entry is read directly through the DAO to check that the second
                // domain's password does not appear in it as plain text.
                Assert.DoesNotContain("toor", ConfigurationEntryDAO.Instance().GetConfigurationEntryByKeyName(session, "AMUnScheduledDomainList").ValueExtension);
            }
        }

        [Fact]
        public void AddressesEditedInPlaceAndADisabledEmailAreSaved()
        {
            IpAddressConfiguration addresses = Inventory.ConfigurationManager.GetIpAddressConfiguration(_credentials);
            addresses.IPAddressCollection.Add(new IpAddress("10.0.0.1"));
            addresses.SaveChanges();
            // With one address, the collection's text form is just that address.
            Assert.Equal("10.0.0.1", Inventory.ConfigurationManager.GetIpAddressConfiguration(_credentials).IPAddressCollection.ToString());

            AutomatedScheduleConfiguration schedule = Inventory.ConfigurationManager.GetAutomatedScheduleConfiguration(_credentials);
            schedule.ScheduleEmailEnabled = true;
            schedule.SaveChanges();
            schedule = Inventory.ConfigurationManager.GetAutomatedScheduleConfiguration(_credentials);
            Assert.True(schedule.ScheduleEmailEnabled);
            // Turning the flag back off and saving must also persist, so a false value is written
            // rather than left at the earlier true.
            schedule.ScheduleEmailEnabled = false;
            schedule.SaveChanges();
            Assert.False(Inventory.ConfigurationManager.GetAutomatedScheduleConfiguration(_credentials).ScheduleEmailEnabled);
        }

        [Fact]
        public void ComponentConfigurationHandlersFallBackToDefaultsOnBadValues()
        {
            // The copy of the shipped component XML that the handlers read from.
            string path = Path.Combine(_folder, "BrariVan.Business.Inventory.xml");
            // One invalid and one valid batch size are written side by side, so the test can show
            // that only the bad value falls back. The flag gets a value that is not a boolean.
            File.WriteAllText(path, File.ReadAllText(path)
                .Replace("deleteBatchSize=\"10000\" deleteAuditsBatchSize=\"50\"", "deleteBatchSize=\"many\" deleteAuditsBatchSize=\"25\"")
                .Replace("\"AllowExternalPONumbers\" value=\"true\"", "\"AllowExternalPONumbers\" value=\"maybe\""));

            AssetMonitorConfiguration monitor = Inventory.ConfigurationManager.AssetMonitorConfiguration;
            // "many" cannot be parsed, so the shipped default of 10000 is used, while the valid 25
            // replaces the default of 50.
            Assert.Equal(10000, monitor.DeleteBatchSize);
            Assert.Equal(25, monitor.DeleteAuditsBatchSize);
            // The unparseable flag value falls back to true.
            Assert.True(Inventory.ConfigurationManager.General.AllowExternalPONumbers);
        }

        [Fact]
        public void AssetMonitorDefaultValuesAreTheShippedOnes()
        {
            string path = Path.Combine(_folder, "BrariVan.Business.Inventory.xml");
            // The file is changed to other valid numbers so the check can tell the defaults apart
            // from values read from the file.
            File.WriteAllText(path, File.ReadAllText(path).Replace("deleteBatchSize=\"10000\" deleteAuditsBatchSize=\"50\"", "deleteBatchSize=\"2500\" deleteAuditsBatchSize=\"20\""));

            // The result of GetDefaultValues is cast back to the concrete type to read its
            // properties. It still holds 10000 and 50, so the defaults do not come from the file.
            AssetMonitorConfiguration defaults = (AssetMonitorConfiguration)Inventory.ConfigurationManager.AssetMonitorConfiguration.GetDefaultValues();

            Assert.Equal(new[] { 10000, 50 }, new[] { defaults.DeleteBatchSize, defaults.DeleteAuditsBatchSize });
        }

        [Fact]
        public void AuditPasIsSavedEncryptedAndReloaded()
        {
            AuditPasConfiguration auditPas = Inventory.ConfigurationManager.AuditPasConfiguration;
            // A reset store holds no install password, and it reads back as an empty string.
            Assert.Equal("", auditPas.InstallPassword);
            auditPas.InstallUserName = "installer";
            auditPas.InstallPassword = "s3cret-install";
            auditPas.ShareUserName = "share";
            auditPas.SharePassword = "s3cret-share";
            auditPas.SaveChanges();

            // The raw file is read as UTF-8 text so the check can look for the plain user name and
            // password fragments; neither may appear.
            string stored = Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(_folder, "AuditPAS")));
            Assert.DoesNotContain("s3cret", stored);
            Assert.DoesNotContain("installer", stored);
            // Reading the handler again must return all four values as they were set.
            AuditPasConfiguration reloaded = Inventory.ConfigurationManager.AuditPasConfiguration;
            Assert.Equal(new[] { "installer", "s3cret-install", "share", "s3cret-share" },
                new[] { reloaded.InstallUserName, reloaded.InstallPassword, reloaded.ShareUserName, reloaded.SharePassword });
        }

        [Fact]
        public void UserInteractionReadsSupportedModesFromShippedFile()
        {
            UserInteractionConfiguration userInteraction = Inventory.ConfigurationManager.UserInteractionConfiguration;

            // These values come from the shipped file: the audit mode IDs in order, the first
            // mode's metadata ID, and the three prompt metadata IDs in order.
            Assert.Equal(new[] { 0, 1, 2 }, userInteraction.SupportedAuditModes.Select(m => m.AuditModeID));
            Assert.Equal(3001, userInteraction.SupportedAuditModes[0].AuditModeMetadataId);
            Assert.Equal(new[] { 3101, 3102, 3103 }, userInteraction.SupportedAssetInfoPrompts.Select(p => p.AssetInfoPromptMetadataId));
        }

        [Fact]
        public void OrganizationUnitsAreSavedAndReloaded()
        {
            OrganizationUnitsConfiguration handler = Inventory.ConfigurationManager.GetOrganizationUnitsConfiguration(_credentials);
            Assert.Empty(handler.OrganizationUnitsCollection);
            OrganizationUnitsCollection units = new OrganizationUnitsCollection();
            // Each unit line holds a name, a user, a password and a double-quoted distinguished
            // name whose commas must not split it into more fields.
            units.Add(new OrganizationUnit("Sales Team,sam,pw1,\"\"OU=Sales Team,DC=example,DC=com\"\""));
            units.Add(new OrganizationUnit("Lab,lee,pw2,\"\"OU=Lab,DC=example,DC=com\"\""));
            handler.OrganizationUnitsCollection = units;
            handler.SaveChanges();

            OrganizationUnitsCollection reloaded = Inventory.ConfigurationManager.GetOrganizationUnitsConfiguration(_credentials).OrganizationUnitsCollection;
            // Comparing the text forms checks that the whole collection, quoting included,
            // survives a save and reload.
            Assert.Equal(units.ToString(), reloaded.ToString());
            Assert.Equal(new[] { "Sales Team", "sam", "pw1" }, new[] { reloaded[0].OrganizationalUnitName, reloaded[0].UserName, reloaded[0].Password });
        }

        [Fact]
        public void HandlersReportTheirErrors()
        {
            MacAuditCommunicationsDataHandler macAudit = new MacAuditCommunicationsDataHandler();
            macAudit.Protocol = MacAuditServerConnectionType.AFP;
            macAudit.ServerName = "";
            // With AFP chosen, saving with an empty server name is refused with this exact
            // message.
            Assert.Equal("Server Name cannot be empty", Assert.Throws<ApplicationException>(() => macAudit.SaveChanges()).Message);

            // With MonitorConfig deleted, saving a handler that only enables the server must still
            // succeed without throwing.
            File.Delete(Path.Combine(_folder, "MonitorConfig"));
            macAudit = new MacAuditCommunicationsDataHandler();
            macAudit.ServerEnabled = true;
            macAudit.SaveChanges();

            // A missing AuditPAS file is reported as an ApplicationException when the
            // configuration is read.
            File.Delete(Path.Combine(_folder, "AuditPAS"));
            Assert.Throws<ApplicationException>(() => Inventory.ConfigurationManager.AuditPasConfiguration);
        }
    }
}
