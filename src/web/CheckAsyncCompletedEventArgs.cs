namespace com.mivenia.framework.common.web
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Provides information about an asynchronous connection check and the result of the check.
    /// </summary>
    public class CheckAsyncCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Flag to indicate if a connection exists.
        /// </summary>
        private readonly bool connected;
        /// <summary>
        /// Set only when the object is built; the args carry a snapshot that stays fixed
        /// afterwards.
        /// </summary>
        private readonly bool internetAvailable;

        public CheckAsyncCompletedEventArgs(bool connected, bool internetAvailable, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            this.connected = connected;
            this.internetAvailable = internetAvailable;
        }

        /// <summary>
        /// Gets a value indicating whether it is connected.
        /// </summary>
        public bool IsConnected
        {
            // Being connected does not imply that the internet can be reached; read
            // IsInternetAvailable for that.
            get { return this.connected; }
        }

        /// <summary>
        /// Gets a value indicating whether is internet available.
        /// </summary>
        public bool IsInternetAvailable
        {
            get { return this.internetAvailable; }
        }
    }
}
