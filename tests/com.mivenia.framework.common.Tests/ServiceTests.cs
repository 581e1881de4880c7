/*
 * Tests the service registry. DefaultRootServiceManager stores services by type, raises an event
 * naming each registered type and disposes what is still registered. ServiceNode can create a
 * service itself and gives the type's default for unknown types. Application registers its network
 * availability with the manager it is given and re-raises the manager's later registration events.
 */
using System;
using System.Collections.Generic;
using com.mivenia.framework.common.services;
using com.mivenia.framework.common.services.interfaces;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Svc counts Dispose calls so the test can tell which instances DisposeServices reached.
        /// </summary>
        public class Svc : IApplicationService, IDisposable
        {
            public int Disposed;
            public void Dispose() { Disposed++; }
        }

        [Fact]
        public void ManagerRegistersGetsUnregistersAndDisposesWithOneEventPerRegistration()
        {
            var manager = new DefaultRootServiceManager();
            var seen = new List<string>();
            manager.ServiceRegisteredEvent += seen.Add;
            Svc a = new Svc(), b = new Svc();
            // With no explicit type, the service is stored under its runtime type, and the event
            // reports "Svc".
            manager.RegisterService(a);
            Assert.True(manager.HasService<Svc>());
            Assert.Same(a, manager.GetService<Svc>());
            Assert.Same(a, manager.GetService(typeof(Svc)));
            // Unregistering a different instance of the same type leaves the registered one in
            // place.
            manager.UnregisterService(b);
            Assert.Same(a, manager.GetService<Svc>());
            manager.UnregisterService(a);
            Assert.False(manager.HasService(typeof(Svc)));
            Assert.Null(manager.GetService<Svc>());

            manager.RegisterService(typeof(IApplicationService), b);
            // A second registration under the same type replaces the first, so a is returned;
            // unregistering b afterwards leaves a.
            manager.RegisterService(typeof(IApplicationService), a);
            Assert.Same(a, manager.GetService<IApplicationService>());
            manager.UnregisterService(typeof(IApplicationService), b);
            Assert.True(manager.HasService<IApplicationService>());

            manager.RegisterService("plain");
            manager.DisposeServices();
            // Only a, still registered, is disposed; b was replaced and never disposed, and the
            // string is not IDisposable.
            Assert.Equal(new[] { 1, 0 }, new[] { a.Disposed, b.Disposed });
            Assert.False(manager.HasService<IApplicationService>());
            Assert.False(manager.HasService<string>());
            // One event is raised per RegisterService call, including b's replaced registration,
            // using the type's short name.
            Assert.Equal(new[] { "Svc", "IApplicationService", "IApplicationService", "String" }, seen);
        }

        [Fact]
        public void NodeMakesAndKeepsNewServiceAndGivesDefaultForUnknownType()
        {
            var node = new ServiceNode();
            var made = node.RegisterNewService<Svc>();
            Assert.NotNull(made);
            Assert.Same(made, node.GetService(typeof(Svc)));
            Assert.Null(node.GetService(typeof(string)));
            // For an unknown value type the node returns default(int), which is 0.
            Assert.Equal(0, node.GetService<int>());
            node.UnregisterService<Svc>();
            Assert.False(node.HasService<Svc>());
        }

        [Fact]
        public void ApplicationRegistersNetworkAvailabilityAndForwardsLaterRegistrations()
        {
            var manager = new DefaultRootServiceManager();
            var app = new Application(manager);
            var seen = new List<string>();
            app.ServiceRegisteredEvent += seen.Add;
            Assert.Same(app.NetworkConnectionAvailability, manager.GetService<INetworkConnectionAvailability>());
            Assert.NotNull(app.ApplicationId);
            manager.RegisterService(new Svc());
            // Only "Svc" arrives because the availability registration happened during
            // construction, before the handler was attached.
            Assert.Equal(new[] { "Svc" }, seen);
        }
    }
}
