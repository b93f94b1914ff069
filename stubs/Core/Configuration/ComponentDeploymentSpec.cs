// Stand-in for the maker's configuration API (BrariVan.Core.Configuration): how a component is deployed, read from
// the "DeploymentSpec" section of its configuration file.
namespace BrariVan.Core.Configuration
{
    public class ComponentDeploymentSpec
    {
        private readonly string _implementationClass;
        private readonly string _observerClass;

        public ComponentDeploymentSpec(string componentName)
        {
            ConfigurationSection spec = RampComponentConfiguration.GetComponentConfiguration(componentName).GetSubsection("DeploymentSpec");
            if (spec != null)
            {
                _implementationClass = spec.GetAttributeValue("ImplementationClass", "value");
                _observerClass = spec.GetAttributeValue("ObserverClass", "value");
            }
        }

        /// <summary>"Namespace.Class, Assembly" of the component's implementation.</summary>
        public string ImplementationClass
        {
            get { return _implementationClass; }
        }

        /// <summary>"Namespace.Class, Assembly" of the component's observer; empty for none.</summary>
        public string ObserverClass
        {
            get { return _observerClass; }
        }
    }
}
