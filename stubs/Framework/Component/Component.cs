// Stand-in for the maker's component framework (BrariVan.Framework.Component): the component contract, the
// information an instance gives about itself, and the attributes the component is described with.
using System;

namespace BrariVan.Framework.Component
{
    public interface IComponent : IDisposable
    {
        void OnInit(object initData);
        void OnReinit(object initData);
        void OnRegister();
        void OnRelease();
        void OnDispose();
        InstanceInformation GetInstanceInformation();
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
            Type = type;
        }

        public string Type { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ComponentNameAttribute : Attribute
    {
        public ComponentNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ComponentMethodTypeAttribute : Attribute
    {
        public ComponentMethodTypeAttribute(string methodType)
        {
            MethodType = methodType;
        }

        public string MethodType { get; private set; }
    }

    /// <summary>Names the DAO method (package, DAO.Method) behind a component method.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DAOMethodAttribute : Attribute
    {
        public DAOMethodAttribute(string package, string daoMethod, string componentMethod)
        {
            Package = package;
            DAOMethod = daoMethod;
            ComponentMethod = componentMethod;
        }

        public string Package { get; private set; }

        public string DAOMethod { get; private set; }

        public string ComponentMethod { get; private set; }
    }
}
