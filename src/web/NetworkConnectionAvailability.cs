namespace com.mivenia.framework.common.web
{
    using exception;
    using logging;
    using services.interfaces;

    using ILog = logging.ILog;
    using LogManager = logging.LogManager;

    /// <summary>
    /// This service realizes a measurement of availability of the system (online/offline)
    /// </summary>
    public class NetworkConnectionAvailability : INetworkConnectionAvailability
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(NetworkConnectionAvailability));

        /// <summary>
        /// hosts the public event.
        /// </summary>
        private OnlineStateChanged onlineStateChanged;

        private bool isConnectionSearchActive;

        private bool isConnectionSearchEnabled;

        /// <summary>
        /// The checker that takes the measurement; the flags track whether a connection search is
        /// active and whether it is enabled.
        /// </summary>
        private readonly ConnectionChecker checker;

        /// <summary>
        /// Makes the checker, follows its connection changes and starts the connection search.
        /// </summary>
        public NetworkConnectionAvailability()
        {
            this.checker = new ConnectionChecker();
            this.checker.ConnectionChanged += this.CheckerConnectionChanged;
            this.checker.CheckAsync(null);
        }

        /// <summary>
        /// Occurs when the online state changes.
        /// </summary>
        public event OnlineStateChanged OnlineStateChangedEvent
        {
            add { this.onlineStateChanged += value; }
            remove { this.onlineStateChanged -= value; }
        }

        /// <summary>
        /// Settable from outside, so it can disagree with the checker's IsConnected.
        /// </summary>
        public bool IsOnline { get; set; }

        public bool UserForceOffline { get; set; }

        /// <summary>
        /// Online = connected and not forced offline; raises <see cref="OnlineStateChangedEvent"/> when that changes.
        /// </summary>
        private void CheckerConnectionChanged(object sender, ConnectionEventArgs e)
        {
            bool isOnline = e.IsConnected && !this.UserForceOffline;
            if (isOnline == this.IsOnline)
            {
                return;
            }

            this.IsOnline = isOnline;
            OnlineStateChanged handler = this.onlineStateChanged;
            if (handler != null)
            {
                handler(isOnline);
            }
        }
    }
}
