namespace com.mivenia.framework.common
{
    using serializing;

    public static class AssemblyHelper
    {
        private static readonly logging.ILog Log = logging.LogManager.GetLogger(typeof(AssemblyHelper));

        /// <summary>
        /// These values are read-only; nothing in this class assigns them, so each stays null
        /// unless set elsewhere.
        /// </summary>
        public static string AssemblyTitle { get; }

        public static string AssemblyVersion { get; }

        public static string AssemblyDescription { get; }

        public static string AssemblyProduct { get; }

        public static string AssemblyCopyright { get; }

        public static string AssemblyCompany { get; }
    }
}
