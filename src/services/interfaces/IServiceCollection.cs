using System;

namespace com.mivenia.framework.common.services.interfaces
{
    /// <summary>
    /// Collection of services, keyed by service type
    /// </summary>
    public interface IServiceCollection
    {
        /// <summary>
        /// Register a service instance
        /// </summary>
        void RegisterService<TService>(TService serviceInstance);

        /// <summary>
        /// Create and register a new service instance
        /// </summary>
        TService RegisterNewService<TService>();

        /// <summary>
        /// Register a service instance for the given service type
        /// </summary>
        void RegisterService(Type serviceType, object serviceInstance);

        /// <summary>
        /// Is a service of the given type registered?
        /// </summary>
        bool HasService<TService>();

        /// <summary>
        /// Is a service of the given type registered?
        /// </summary>
        bool HasService(Type serviceType);

        /// <summary>
        /// Get the service of the given type
        /// </summary>
        TService GetService<TService>();

        /// <summary>
        /// Get the service of the given type
        /// </summary>
        object GetService(Type serviceType);

        /// <summary>
        /// Unregister the service of the given type
        /// </summary>
        void UnregisterService<TService>();

        /// <summary>
        /// Unregister the service of the given type
        /// </summary>
        void UnregisterService(Type serviceType);

        /// <summary>
        /// Unregister a service instance for the given service type
        /// </summary>
        void UnregisterService(Type serviceType, object serviceInstance);

        /// <summary>
        /// Dispose all services
        /// </summary>
        void DisposeServices();
    }
}
