using System;

namespace com.mivenia.framework.common.logging
{
    /// <summary>
    /// No log context, either enabling or disabling all logs for a given namespace
    /// </summary>
    public partial class NoLogContext : IDisposable
    {
        /// <summary>
        /// Static, so it is shared by all NoLogContext instances.
        /// </summary>
        private static string searchString;
        /// <summary>
        /// Whether this context disables logging rather than enabling it.
        /// </summary>
        private readonly bool noLog;
        private readonly string searchFor;
    }
}
