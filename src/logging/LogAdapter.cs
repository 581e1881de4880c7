/*
 * Wraps an ILog given at construction and forwards every Debug, Info, Warn and Error call, plain
 * or with a format and parameters, unchanged to it. Logger hands out that same ILog for calls the
 * adapter does not cover.
 */
namespace com.mivenia.framework.common.logging
{
    /// <summary>
    /// Represents the adapter to a logger (log4net).
    /// </summary>
    public class LogAdapter : ILogAdapter
    {
        private readonly ILog log;

        public LogAdapter(ILog log)
        {
            // The log is stored as given with no null check, so a null log makes each forwarding
            // method throw on first use.
            this.log = log;
        }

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

        public void Debug(object message) { log.Debug(message); }

        public void DebugFormat(string format, params object[] parameters) { log.DebugFormat(format, parameters); }

        public void Info(object message) { log.Info(message); }

        public void InfoFormat(string format, params object[] parameters) { log.InfoFormat(format, parameters); }

        public void Warn(object message) { log.Warn(message); }

        public void WarnFormat(string format, params object[] parameters) { log.WarnFormat(format, parameters); }

        public void Error(object message) { log.Error(message); }

        public void ErrorFormat(string format, params object[] parameters) { log.ErrorFormat(format, parameters); }
    }
}
