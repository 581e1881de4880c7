namespace com.mivenia.framework.common.logging
{
    /// <summary>
    /// Adapter to an underlying log
    /// </summary>
    public interface ILogAdapter
    {
        /// <summary>
        /// Get the underlying ILog object
        /// </summary>
        ILog Logger { get; }

        /// <summary>
        /// Output a debug statement
        /// </summary>
        /// <param name="message">The object to log</param>
        void Debug(object message);

        /// <summary>
        /// Output a debug statement
        /// </summary>
        /// <param name="format">The format to use</param>
        /// <param name="parameters">The parameters to display in the logging statement</param>
        void DebugFormat(string format, params object[] parameters);

        /// <summary>
        /// Output a info statement
        /// </summary>
        /// <param name="message">The object to log</param>
        void Info(object message);

        /// <summary>
        /// Output a info statement
        /// </summary>
        /// <param name="format">The format to use</param>
        /// <param name="parameters">The parameters to display in the logging statement</param>
        void InfoFormat(string format, params object[] parameters);

        /// <summary>
        /// Output a warning statement
        /// </summary>
        /// <param name="message">The object to log</param>
        void Warn(object message);

        /// <summary>
        /// Output a warning statement
        /// </summary>
        /// <param name="format">The format to use</param>
        /// <param name="parameters">The parameters to display in the logging statement</param>
        void WarnFormat(string format, params object[] parameters);

        /// <summary>
        /// Output an error statement
        /// </summary>
        /// <param name="message">The object to log</param>
        void Error(object message);

        /// <summary>
        /// Output an error statement
        /// </summary>
        /// <param name="format">The format to use</param>
        /// <param name="parameters">The parameters to display in the logging statement</param>
        void ErrorFormat(string format, params object[] parameters);
    }
}
