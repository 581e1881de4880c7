/*
 * Wires a root service manager into the application, registers a Greeter under its own type, gets
 * it back by that type to greet, then disposes the registered services.
 */
using System;
using com.mivenia.framework.common;
using com.mivenia.framework.common.services;
using com.mivenia.framework.common.services.interfaces;

namespace Example
{
    /// <summary>
    /// A small service of the program's own.
    /// </summary>
    public class Greeter : IApplicationService, IDisposable
    {
        public string Greet(string name) { return "Hello, " + name; }

        public void Dispose() { Console.WriteLine("Greeter disposed"); }
    }

    public static class Program
    {
        public static void Main()
        {
            var manager = new DefaultRootServiceManager();
            Application.Instanz = new Application(manager);
            Application.Instanz.ServiceRegisteredEvent += name => Console.WriteLine("Registered: " + name);
            Console.WriteLine("Network availability registered: " + manager.HasService<INetworkConnectionAvailability>());

            // The generic overload keys the service by typeof(Greeter), which is what
            // GetService<Greeter> looks up.
            manager.RegisterService(new Greeter());
            Console.WriteLine("Got back: " + manager.GetService<Greeter>().Greet("Mono"));

            // Greeter is IDisposable, so this prints its disposal line before the node is emptied.
            manager.DisposeServices();
        }
    }
}
