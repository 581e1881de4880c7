using System;

using com.mivenia.framework.common.message;
using com.mivenia.framework.common.services.interfaces;

namespace com.mivenia.framework.common.services
{
    /// <summary>
    /// Signals that a service was registered
    /// </summary>
    /// <param name="serviceName">Name of the registered service</param>
    public delegate void ServiceRegistered(string serviceName);
}

namespace com.mivenia.framework.common.services.interfaces
{
    /// <summary>
    /// Root manager of the application services
    /// </summary>
    public interface IRootServiceManager
    {
        /// <summary>
        /// Fires when a service was registered
        /// </summary>
        event ServiceRegistered ServiceRegisteredEvent;

        /// <summary>
        /// Register a service implementation for the given service type
        /// </summary>
        void RegisterService(Type service, IApplicationService implementation);

        /// <summary>
        /// Register a service instance
        /// </summary>
        void RegisterService<TService>(TService serviceInstance);

        /// <summary>
        /// Unregister a service implementation for the given service type
        /// </summary>
        void UnregisterService(Type service, IApplicationService implementation);

        /// <summary>
        /// Unregister a service instance
        /// </summary>
        void UnregisterService<TService>(TService serviceInstance);

        /// <summary>
        /// Is a service of the given type registered?
        /// </summary>
        bool HasService(Type service);

        /// <summary>
        /// Is a service of the given type registered?
        /// </summary>
        bool HasService<TService>();

        /// <summary>
        /// Get the service of the given type
        /// </summary>
        IApplicationService GetService(Type service);

        /// <summary>
        /// Get the service of the given type
        /// </summary>
        TService GetService<TService>();

        /// <summary>
        /// Dispose all services
        /// </summary>
        void DisposeServices();
    }
}
