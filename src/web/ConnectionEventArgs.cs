namespace com.mivenia.framework.common.web
{
    using System;

    /// <summary>
    /// Provides information about connection events raised by the <see cref="ConnectionChecker"/> object.
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
        private bool isConnected;
        private bool isInternetAvailable;

        /// <summary>
        /// Gets a value indicating whether is connected.
        /// </summary>
        public bool IsConnected
        {
            get { return this.isConnected; }
            // Only this assembly can set the values, so handlers receive them read-only.
            internal set { this.isConnected = value; }
        }

        /// <summary>
        /// Gets a value indicating whether is internet available.
        /// </summary>
        public bool IsInternetAvailable
        {
            get { return this.isInternetAvailable; }
            internal set { this.isInternetAvailable = value; }
        }
    }
}
