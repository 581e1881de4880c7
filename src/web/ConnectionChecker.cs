namespace com.mivenia.framework.common.web
{
    using System;
    using System.Diagnostics.CodeAnalysis;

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

        #endregion

        #region Helper delegates

        /// <summary>
        /// The delegate used to encapsulate the <see cref="Check()"/> method.
        /// </summary>
        protected delegate void CheckCaller();
        #endregion
    }
}
