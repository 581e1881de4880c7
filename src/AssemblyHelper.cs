namespace com.mivenia.framework.common
{
    using System.Reflection;

    using serializing;

    public static class AssemblyHelper
    {
        private static readonly logging.ILog Log = logging.LogManager.GetLogger(typeof(AssemblyHelper));

        /// <summary>
        /// Reads the values from the attributes of the entry assembly (of the executing one when
        /// there is no entry assembly).
        /// </summary>
        static AssemblyHelper()
        {
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            AssemblyTitle = assembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
            AssemblyVersion = assembly.GetName().Version.ToString();
            AssemblyDescription = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description;
            AssemblyProduct = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            AssemblyCopyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
            AssemblyCompany = assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
        }

        /// <summary>
        /// These values are read-only; the static constructor fills them from the assembly's
        /// attributes.
        /// </summary>
        public static string AssemblyTitle { get; }

        public static string AssemblyVersion { get; }

        public static string AssemblyDescription { get; }

        public static string AssemblyProduct { get; }

        public static string AssemblyCopyright { get; }

        public static string AssemblyCompany { get; }
    }
}
