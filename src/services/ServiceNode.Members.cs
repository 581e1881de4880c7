using System;
using System.Collections.Generic;

namespace com.mivenia.framework.common.services
{
    public partial class ServiceNode
    {
        /// <summary>
        /// An empty node
        /// </summary>
        public ServiceNode()
        {
            this.services = new Dictionary<Type, object>();
        }

        /// <summary>
        /// Register a service instance under its type; replaces an earlier one
        /// </summary>
        public void RegisterService<TService>(TService serviceInstance)
        {
            this.RegisterService(typeof(TService), serviceInstance);
        }

        /// <summary>
        /// Create, register and return a new service instance
        /// </summary>
        public TService RegisterNewService<TService>()
        {
            var serviceInstance = Activator.CreateInstance<TService>();
            this.RegisterService(serviceInstance);
            return serviceInstance;
        }

        /// <summary>
        /// Register a service instance for the given type; replaces an earlier one
        /// </summary>
        public void RegisterService(Type serviceType, object serviceInstance)
        {
            this.services[serviceType] = serviceInstance;
        }

        /// <summary>
        /// Is a service of the given type registered?
        /// </summary>
        public bool HasService<TService>()
        {
            return this.HasService(typeof(TService));
        }

        /// <summary>
        /// Is a service of the given type registered?
        /// </summary>
        public bool HasService(Type serviceType)
        {
            return this.services.ContainsKey(serviceType);
        }

        /// <summary>
        /// The service of the given type, default when there is none
        /// </summary>
        public TService GetService<TService>()
        {
            object serviceInstance;
            return this.services.TryGetValue(typeof(TService), out serviceInstance) ? (TService)serviceInstance : default(TService);
        }

        /// <summary>
        /// The service of the given type, null when there is none
        /// </summary>
        public object GetService(Type serviceType)
        {
            object serviceInstance;
            return this.services.TryGetValue(serviceType, out serviceInstance) ? serviceInstance : null;
        }

        /// <summary>
        /// Unregister the service of the given type
        /// </summary>
        public void UnregisterService<TService>()
        {
            this.UnregisterService(typeof(TService));
        }

        /// <summary>
        /// Unregister the service of the given type
        /// </summary>
        public void UnregisterService(Type serviceType)
        {
            this.services.Remove(serviceType);
        }

        /// <summary>
        /// Unregister the service of the given type only when it is that very instance
        /// </summary>
        public void UnregisterService(Type serviceType, object serviceInstance)
        {
            object registered;
            if (this.services.TryGetValue(serviceType, out registered) && ReferenceEquals(registered, serviceInstance))
                this.services.Remove(serviceType);
        }

        /// <summary>
        /// Dispose every disposable service and empty the node
        /// </summary>
        public void DisposeServices()
        {
            foreach (var serviceInstance in this.services.Values)
            {
                var disposable = serviceInstance as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }

            this.services.Clear();
        }
    }
}
