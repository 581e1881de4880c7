namespace com.mivenia.framework.common
{
    using System;

    using serializing;
    using services;
    using services.interfaces;
    using web;

    /// <summary>
    /// This is the applciation core/context. It allows access to some elementary aspects of the applciation environment.
    /// </summary>
    public class Application
    {
        private static readonly logging.ILog Log = logging.LogManager.GetLogger(typeof (Application));

        /// <summary>
        /// The one and only instanz of this singleton.
        /// </summary>
        private static Application instanz;

        private readonly NetworkConnectionAvailability _networkConnectionAvailability;
        /// <summary>
        /// Combined with a service id in notifications, so it has to stay stable for the life of
        /// the instance.
        /// </summary>
        private readonly Id applicationId;
        private readonly IRootServiceManager rootServiceManager;

        /// <summary>
        /// This is the event which is fired if a service is registered. Also provides all services which are already registered. meaning that on registr of a
        /// differet service this event is fired twice.
        /// </summary>
        private ServiceRegistered serviceRegistered;

        #region Constructors

        /// <summary>
        /// Keeps the root service manager, registers the network availability in it and passes its
        /// registrations on to <see cref="ServiceRegisteredEvent"/>.
        /// </summary>
        public Application(IRootServiceManager rootServiceManager)
        {
            this.rootServiceManager = rootServiceManager;
            this.applicationId = new Id();
            this._networkConnectionAvailability = new NetworkConnectionAvailability();
            this.rootServiceManager.ServiceRegisteredEvent += this.OnServiceRegistered;
            this.rootServiceManager.RegisterService(typeof(INetworkConnectionAvailability), this._networkConnectionAvailability);
        }

        #endregion Constructors

        #region Public Events

        /// <summary>
        /// This is the event which is fired if a service is registered. Also provides all services which are already registered. meaning that on registr of a
        /// differet service this event is fired twice.
        /// </summary>
        public event ServiceRegistered ServiceRegisteredEvent
        {
            // Subscriptions go straight to the private delegate; adding the same handler twice
            // makes it run twice per raise.
            add { this.serviceRegistered += value; }
            remove { this.serviceRegistered -= value; }
        }

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Bound to the core.
        /// </summary>
        public static Application Instanz
        {
            // Returns null until the setter has run, so callers that may run early should test
            // InstanzAssigned first.
            get { return instanz; }

            set
            {
                // The setter accepts exactly one assignment for the process; a second assignment
                // throws, even when it would store the same instance or null.
                if (instanz != null) throw new Exception("Application.Instanz can only be instantiated once");
                instanz = value;
            }
        }

        /// <summary>
        /// returns true if instanz can be used.
        /// </summary>
        public static bool InstanzAssigned
        {
            get { return instanz != null; }
        }
        
        /// <summary>
        /// Id of application. Used to combine service id and application id in notifications.
        /// </summary>
        public Id ApplicationId
        {
            get
            {
                return applicationId;
            }
        }

        /// <summary>
        /// Measures and tells if the system is online.
        /// </summary>
        public NetworkConnectionAvailability NetworkConnectionAvailability
        {
            get
            {
                return _networkConnectionAvailability;
            }
        }
        
        #endregion Public Properties

        private void OnServiceRegistered(string serviceName)
        {
            var handler = this.serviceRegistered;
            if (handler != null)
                handler(serviceName);
        }
    }
}
