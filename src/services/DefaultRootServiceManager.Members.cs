using System;

using com.mivenia.framework.common.services.interfaces;

namespace com.mivenia.framework.common.services
{
    public partial class DefaultRootServiceManager
    {
        /// <summary>
        /// A root manager over an empty service node
        /// </summary>
        public DefaultRootServiceManager()
        {
            this.serviceNode = new ServiceNode();
        }

        /// <summary>
        /// Register a service implementation for the given service type
        /// </summary>
        public void RegisterService(Type service, IApplicationService implementation)
        {
            this.serviceNode.RegisterService(service, implementation);
            this.OnServiceRegistered(service);
        }

        /// <summary>
        /// Register a service instance
        /// </summary>
        public void RegisterService<TService>(TService serviceInstance)
        {
            this.serviceNode.RegisterService(serviceInstance);
            this.OnServiceRegistered(typeof(TService));
        }

        /// <summary>
        /// Unregister a service implementation for the given service type
        /// </summary>
        public void UnregisterService(Type service, IApplicationService implementation)
        {
            this.serviceNode.UnregisterService(service, implementation);
        }

        /// <summary>
        /// Unregister a service instance
        /// </summary>
        public void UnregisterService<TService>(TService serviceInstance)
        {
            this.serviceNode.UnregisterService(typeof(TService), serviceInstance);
        }

        /// <summary>
        /// Is a service of the given type registered?
        /// </summary>
        public bool HasService(Type service)
        {
            return this.serviceNode.HasService(service);
        }

        /// <summary>
        /// Is a service of the given type registered?
        /// </summary>
        public bool HasService<TService>()
        {
            return this.serviceNode.HasService<TService>();
        }

        /// <summary>
        /// Get the service of the given type
        /// </summary>
        public IApplicationService GetService(Type service)
        {
            return (IApplicationService)this.serviceNode.GetService(service);
        }

        /// <summary>
        /// Get the service of the given type
        /// </summary>
        public TService GetService<TService>()
        {
            return this.serviceNode.GetService<TService>();
        }

        /// <summary>
        /// Dispose all services
        /// </summary>
        public void DisposeServices()
        {
            this.serviceNode.DisposeServices();
        }

        private void OnServiceRegistered(Type service)
        {
            var handler = this.ServiceRegisteredEvent;
            if (handler != null)
                handler(service.Name);
        }
    }
}
