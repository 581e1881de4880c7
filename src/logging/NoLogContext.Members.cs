namespace com.mivenia.framework.common.logging
{
    public partial class NoLogContext
    {
        /// <summary>
        /// The search string in force before this context, given back on Dispose.
        /// </summary>
        private readonly string outerSearchString;

        /// <summary>
        /// While open, logs whose name starts with searchFor write nothing (noLog), or write again (!noLog)
        /// </summary>
        public NoLogContext(string searchFor, bool noLog)
        {
            this.searchFor = searchFor;
            this.noLog = noLog;
            outerSearchString = searchString;
            searchString = noLog ? searchFor : null;
        }

        internal static bool IsMuted(string logName)
        {
            var muted = searchString;
            return muted != null && logName.StartsWith(muted);
        }

        public void Dispose()
        {
            searchString = outerSearchString;
        }
    }
}
