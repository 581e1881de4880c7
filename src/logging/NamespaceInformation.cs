using log4net;

namespace com.mivenia.framework.common.logging
{
    /// <summary>
    /// Namespace information, provided to reliably find out the current
    /// namespace, even with anonymous delegates and closures
    /// </summary>
    public class NamespaceInformation
    {
        /// <summary>
        /// Uses log4net directly instead of the framework's LogManager.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(NamespaceInformation));
    }
}
