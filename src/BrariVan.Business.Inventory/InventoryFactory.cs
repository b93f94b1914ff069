/*
 * Builds Inventory objects from the implementation class named in deployment configuration. The
 * first call reads the configured implementation and observer class names under a lock with a
 * second check, derives the concrete implementation type name, and loads both types, throwing
 * ConfigurationException when either cannot be loaded. Every call then creates a fresh instance,
 * applies the optional host and port, initializes it with the credentials, and attaches one
 * observer object that is created once and reused across instances. Failures other than
 * BaseException are logged and wrapped in InventoryException.
 */
#region Using directives

using System;
using System.Diagnostics;
using BrariVan.Utility.Common;
using BrariVan.Core.Security;
using BrariVan.Core.Credential;
using BrariVan.Core.Configuration;
using BrariVan.Framework.Component;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common.Logging;

#endregion

namespace BrariVan.Business.Inventory
{
    [DebuggerNonUserCode]
    public static class InventoryFactory
    {
        #region factory initialization

        /// <summary>
        /// Set only after every type has loaded, so a call that throws during initialization leaves
        /// it false and the next call tries again.
        /// </summary>
        private static bool _isInitialized;

        private static string _wrapperImplementationClass;
        private static Type _wrapperImplementationClassType;

        /// <summary>
        /// Created lazily on first use and then handed to every later instance, so all instances
        /// share this one object.
        /// </summary>
        private static AbstractInventoryObserver _observer;
        private static AbstractInventoryObserver Observer
        {
            get { return InventoryFactory._observer; }
            set { InventoryFactory._observer = value; }
        }

        private static string _observerClass;
        private static Type _observerClassType;

        private static void InitializeDeploymentInformation()
        {
            // Only the class names are read here; the types are resolved later in GetInstance.
            _wrapperImplementationClass = Inventory.ConfigurationManager.DeploymentSpec.ImplementationClass;
            _observerClass = Inventory.ConfigurationManager.DeploymentSpec.ObserverClass;
        }

        #endregion

        #region public

        /// <summary>
        /// Builds a complete instance with null credentials and no host or port just to read its
        /// information, so OnInit runs with null.
        /// </summary>
        public static InstanceInformation GetInstanceInformation()
        {
            return GetInstance(null).GetInstanceInformation();
        }

        public static Inventory GetInstance(SecurityCredentials credentials)
        {
            return GetInstance(ComponentInstanceType.Default, credentials, null, 0);
        }

        public static Inventory GetInstance(SecurityCredentials credentials, string host, int port)
        {
            return GetInstance(ComponentInstanceType.Default, credentials, host, port);
        }

        /// <summary>
        /// The host and port overload reaches here with the caller's values; the credentials-only
        /// overload passes null and 0, which leaves the implementation's own host and port
        /// unchanged.
        /// </summary>
        private static Inventory GetInstance(ComponentInstanceType requestedInstanceType, SecurityCredentials credentials, string host, int port)
        {
            try
            {
                #region initialize singleton factory

                if (!_isInitialized)
                {
                    // Second check inside the lock stops two threads that both saw false from
                    // initializing twice.
                    lock (FactoryInitializationLock)
                    {
                        if (!_isInitialized)
                        {
                            InitializeDeploymentInformation();

                            if (ValueUtility.IsEmptyOrNullString(_wrapperImplementationClass))
                            {
                                throw new ConfigurationException(ConfigurationErrorCode.ConfigurationBoostrapError, 
                                    "Implementation class not specified in configuration.");
                            }

                            //create type based on instance type
                            string instanceType = ComponentInstanceType.Production.ToString();
                            BrariVan.Utility.Common.Stopwatch dcmStopWatch = Log.TraceIn(Inventory.ServiceLoggingCategory);

                            // Example: "A.B.Impl,A.B" splits into "A.B.Impl" and "A.B"; cutting at
                            // the last dot and appending gives "A.B.InventoryProduction,A.B". A
                            // value without a comma or without a dot throws here, and that
                            // exception is wrapped below. Any part after the second comma is
                            // dropped.
                            string[] implementationClassInfo = _wrapperImplementationClass.Split(',');
                            string instanceTypedImplementationClass = implementationClassInfo[0].Substring(0, 
                                implementationClassInfo[0].LastIndexOf(".")) + ".Inventory" + instanceType + "," + implementationClassInfo[1];

                            _wrapperImplementationClassType = Type.GetType(instanceTypedImplementationClass);
                            if (_wrapperImplementationClassType == null)
                            {
                                throw new ConfigurationException(ConfigurationErrorCode.ConfigurationBoostrapError,
                                    "Cannot load type: " + instanceTypedImplementationClass);
                            }

                            // The observer is optional, so an empty name skips it, but a name that
                            // cannot be loaded fails initialization.
                            if (ValueUtility.IsNotEmptyOrNullString(_observerClass))
                            {
                                _observerClassType = Type.GetType(_observerClass);
                                if (_observerClassType == null)
                                {
                                    throw new ConfigurationException(ConfigurationErrorCode.ConfigurationBoostrapError,
                                        "Cannot load type: " + _observerClass);
                                }
                            }

                            Log.TraceOut(Inventory.ServiceLoggingCategory, dcmStopWatch);

                            _isInitialized = true;
                        }
                    }
                }

                #endregion

                Inventory factoryInstance = null;
                if (_wrapperImplementationClassType != null)
                {
                    // A new object on each call; the type needs a public parameterless
                    // constructor.
                    factoryInstance = (Inventory)Activator.CreateInstance(_wrapperImplementationClassType);
                    if (ValueUtility.IsNotEmptyOrNullString(host))
                    {
                        factoryInstance.Host = host;
                    }
                    if (port > 0)
                    {
                        factoryInstance.Port = port;
                    }
                    // Host and port are assigned first, so OnInit already sees the overrides.
                    factoryInstance.OnInit(credentials);
                    if (_observerClassType != null)
                    {
                        // Reuses the initialization lock so concurrent callers create just one
                        // observer.
                        lock (FactoryInitializationLock)
                        {
                            if (Observer == null)
                            {
                                Observer = (AbstractInventoryObserver)Activator.CreateInstance(_observerClassType);
                            }
                        }
                        factoryInstance.Observer = Observer;
                    }
                }

                return factoryInstance;
            }
            catch (BaseException)
            {
                // BaseException-derived errors pass through with their own error codes instead of
                // being wrapped again.
                throw;
            }
            catch (Exception e)
            {
                // Anything else, such as a failed cast or constructor error, is logged and then
                // reported as ComponentInitializationError.
                Log.Error(Inventory.ServiceLoggingCategory, e);
                throw new InventoryException(e, ErrorCode.ComponentInitializationError);
            }
        }

        #endregion

        #region instance

        /// <summary>
        /// The static initializer runs before any static member is used, so the lock object already
        /// exists by the time GetInstance first reads it.
        /// </summary>
        private static object FactoryInitializationLock = new object();

        #endregion
    }
}
