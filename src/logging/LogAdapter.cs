namespace com.mivenia.framework.common.logging
{
    /// <summary>
    /// Represents the adapter to a logger (log4net).
    /// </summary>
    public class LogAdapter : ILogAdapter
    {
        /// <summary>
        /// Exposed unchanged through Logger; this adapter adds no behaviour of its own.
        /// </summary>
        private readonly ILog log;

        /// <summary>
        /// Gets the logger.
        /// </summary>
        public ILog Logger
        {
            get
            {
                return this.log;
            }
        }
    }
}
