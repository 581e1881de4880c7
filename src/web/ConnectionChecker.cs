namespace com.mivenia.framework.common.web
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Net;
    using System.Net.NetworkInformation;

    /// <summary>
    /// This object allows checking whether an internet connection exists or not.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here. No magic...")]
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1025:CodeMustNotContainMultipleWhitespaceInARow", Justification = "Reviewed. Suppression is OK here.")]

    public class ConnectionChecker
    {
        private static readonly logging.ILog Log = logging.LogManager.GetLogger(typeof(ConnectionChecker));

        /// <summary>
        /// Event handler for fireing connection event.
        /// </summary>
        private EventHandler<ConnectionEventArgs> connectionChanged;

        /// <summary>
        /// Event handler for fireing connection event.
        /// </summary>
        private EventHandler<CheckAsyncCompletedEventArgs> asyncCompleted;
        /// <summary>
        /// Internal state flags for the scan; IsBusy shows whether a check is running.
        /// </summary>
        private bool canceling;
        private bool comingONLINE;
        private bool hasBeenONLINE;
        private Uri pingUri;
        private bool stopScan;

        /// <summary>
        /// online/offline
        /// </summary>
        public bool IsConnected { get; protected set; }

        /// <summary>
        /// if online the can you reach the internet in general
        /// </summary>
        public bool IsInternetAvailable { get; protected set; }

        /// <summary>
        /// returns true if a check is canceling
        /// </summary>
        protected bool Cancel { get; set; }

        /// <summary>
        /// uri of ping uri used to check for a online connection
        /// </summary>
        public Uri PingUri
        {
            get
            {
                return this.pingUri;
            }

            set
            {
                // The address is stored without checking, so a null value is accepted here.
                pingUri = value;
            }
        }

        /// <summary>
        /// returns true if a check is already running
        /// </summary>
        public bool IsBusy { get; protected set; }

        /// <summary>
        /// Checks the connection: the internet is available when a GET of <see cref="PingUri"/> is answered
        /// (any HTTP status) within a short timeout; connected when a network interface is up or the internet
        /// answered. Raises <see cref="ConnectionChanged"/> when either value changed.
        /// </summary>
        public void Check()
        {
            bool internetAvailable = false;
            if (this.pingUri != null)
            {
                WebRequest request = WebRequest.Create(this.pingUri);
                request.Timeout = 2000;
                try
                {
                    using (request.GetResponse())
                    {
                        internetAvailable = true;
                    }
                }
                catch (WebException e)
                {
                    // A response with an error status is an answer too; no connection is none.
                    if (e.Response != null)
                    {
                        internetAvailable = true;
                        e.Response.Close();
                    }
                }
            }

            bool connected = internetAvailable || NetworkInterface.GetIsNetworkAvailable();
            if (connected == this.IsConnected && internetAvailable == this.IsInternetAvailable)
            {
                return;
            }

            this.IsConnected = connected;
            this.IsInternetAvailable = internetAvailable;
            EventHandler<ConnectionEventArgs> handler = this.connectionChanged;
            if (handler != null)
            {
                handler(this, new ConnectionEventArgs { IsConnected = connected, IsInternetAvailable = internetAvailable });
            }
        }

        #region asynchronous operation

        /// <summary>
        /// Fired when the connection changes.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionChanged
        {
            // Subscriptions go to the private delegate; unsubscribing a handler that is not
            // registered does nothing.
            add { this.connectionChanged += value; }
            remove { this.connectionChanged -= value; }
        }

        /// <summary>
        /// Event raised on completion of any of the connection checks.
        /// </summary>
        public event EventHandler<CheckAsyncCompletedEventArgs> CheckAsyncCompleted
        {
            add { this.asyncCompleted += value; }
            remove { this.asyncCompleted -= value; }
        }

        /// <summary>
        /// Runs <see cref="Check()"/> asynchronously and raises <see cref="CheckAsyncCompleted"/> when it is done.
        /// Does nothing while a check is running.
        /// </summary>
        /// <param name="userState">passed on in the completion event</param>
        public void CheckAsync(object userState)
        {
            if (this.IsBusy)
            {
                return;
            }

            this.IsBusy = true;
            CheckCaller caller = this.Check;
            caller.BeginInvoke(
                result =>
                {
                    Exception error = null;
                    try
                    {
                        caller.EndInvoke(result);
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }

                    this.IsBusy = false;
                    EventHandler<CheckAsyncCompletedEventArgs> handler = this.asyncCompleted;
                    if (handler != null)
                    {
                        handler(this, new CheckAsyncCompletedEventArgs(this.IsConnected, this.IsInternetAvailable, error, this.Cancel, userState));
                    }
                },
                null);
        }

        #endregion

        #region Helper delegates

        /// <summary>
        /// The delegate used to encapsulate the <see cref="Check()"/> method.
        /// </summary>
        protected delegate void CheckCaller();
        #endregion
    }
}
