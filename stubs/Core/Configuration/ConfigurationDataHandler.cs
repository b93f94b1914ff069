// Stand-in for the maker's configuration API (BrariVan.Core.Configuration): the base of the component's
// configuration handlers. It gives them the component's root section and the flags of what they changed, and
// SaveChanges() hands the latest root section to the handler's SaveChangesCore.
using System.Collections.Generic;

namespace BrariVan.Core.Configuration
{
    public abstract class ConfigurationDataHandler
    {
        private readonly string _componentName;
        private readonly ConfigurationUpdateFlagCollection _configurationUpdateFlags = new ConfigurationUpdateFlagCollection();
        private ConfigurationSection _componentRootSection;

        /// <param name="componentName">The component whose configuration file the handler reads; empty for none.</param>
        protected ConfigurationDataHandler(string componentName)
        {
            _componentName = componentName;
        }

        /// <summary>The root section of the component configuration (null when the handler names no component).</summary>
        protected ConfigurationSection ComponentRootSection
        {
            get
            {
                if (_componentRootSection == null)
                {
                    _componentRootSection = LatestComponentRootSection();
                }
                return _componentRootSection;
            }
        }

        /// <summary>Which values were changed, by key; a key never set reads false.</summary>
        protected ConfigurationUpdateFlagCollection ConfigurationUpdateFlags
        {
            get { return _configurationUpdateFlags; }
        }

        public abstract ConfigurationDataHandler GetDefaultValues();

        /// <summary>Saves the changed values and clears the flags.</summary>
        public void SaveChanges()
        {
            ConfigurationSection latest = LatestComponentRootSection();
            SaveChangesCore(latest);
            _componentRootSection = latest;
            _configurationUpdateFlags.Clear();
        }

        /// <summary>Gives the root section, and the subsections taken from it, the component's shipped default
        /// configuration.</summary>
        public void RestoreDefaultValues()
        {
            ComponentRootSection.ReplaceContent(RampComponentConfiguration.GetComponentConfigurationDefault(_componentName));
            _configurationUpdateFlags.Clear();
        }

        protected abstract void SaveChangesCore(ConfigurationSection latestComponentRootSection);

        private ConfigurationSection LatestComponentRootSection()
        {
            return string.IsNullOrEmpty(_componentName) ? null : RampComponentConfiguration.GetComponentConfiguration(_componentName);
        }
    }

    public class ConfigurationUpdateFlagCollection
    {
        private readonly Dictionary<string, bool> _flags = new Dictionary<string, bool>();

        public bool this[string key]
        {
            get
            {
                bool value;
                return _flags.TryGetValue(key, out value) && value;
            }
            set
            {
                _flags[key] = value;
            }
        }

        internal void Clear()
        {
            _flags.Clear();
        }
    }
}
