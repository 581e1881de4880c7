namespace com.mivenia.framework.common.debugging
{
    /// <summary>
    /// Provides functions that are useful for debugging
    /// </summary>
    public static class ConsoleLogger
    {
        /// <summary>
        /// Counter shared by all callers, since the class is static.
        /// </summary>
        private static int updates;

        /// <summary>
        /// The object to listen to
        /// </summary>
        public static string NameFilter;
    }
}
