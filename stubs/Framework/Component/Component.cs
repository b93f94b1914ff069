// Stand-in for the maker's component framework (BrariVan.Framework.Component): the component contract, the
// information an instance gives about itself, and the attributes the component is described with.
using System;

namespace BrariVan.Framework.Component
{
    public interface IComponent : IDisposable
    {
    }

    public enum ComponentInstanceType
    {
        Default,
        Production
    }

    public class InstanceInformation
    {
        public InstanceInformation(string componentName, string implementationClass, string version)
        {
            ComponentName = componentName;
            ImplementationClass = implementationClass;
            Version = version;
        }

        public string ComponentName { get; private set; }

        public string ImplementationClass { get; private set; }

        public string Version { get; private set; }

        public override string ToString()
        {
            return ComponentName + " (" + ImplementationClass + ", " + Version + ")";
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ComponentTypeAttribute : Attribute
    {
        public ComponentTypeAttribute(string type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ComponentNameAttribute : Attribute
    {
        public ComponentNameAttribute(string name)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ComponentMethodTypeAttribute : Attribute
    {
        public ComponentMethodTypeAttribute(string methodType)
        {
        }
    }

    /// <summary>Names the DAO method (package, DAO.Method) behind a component method.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DAOMethodAttribute : Attribute
    {
        public DAOMethodAttribute(string package, string daoMethod, string componentMethod)
        {
        }
    }
}
