namespace com.mivenia.framework.common.serializing
{
    using System.Collections.Generic;

    using logging;

    /// <summary>
    /// Represents the version information of the program.
    /// </summary>
    public class ProgramVersion : VersionAttribute
    {
        /// <summary>
        /// This is the simple version information.
        /// </summary>
        private const string VersionNumber = "9.5";

        /// <summary>
        /// This is the status accompanying the version information (like test or stage).
        /// </summary>
        private const string VersionStatus = "Test";

        /// <summary>
        /// Maps subsequent version information to the version number and phases.
        /// </summary>
        private static readonly IDictionary<string, string> VersionToRevisionMapping = new Dictionary<string, string>
                                                                                           {
                                                                                               { "9.5", "1" }
                                                                                           };

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramVersion"/> class: the version number and its mapped
        /// revision (9.5.1), and the status in DetailVersion.
        /// </summary>
        public ProgramVersion()
        {
            this.Value = VersionNumber + "." + VersionToRevisionMapping[VersionNumber];
            this.DetailVersion = this.Value + " " + VersionStatus;
        }

        /// <summary>
        /// Gets the detail version attribute.
        /// </summary>
        public string DetailVersion { get; }

        public override string Name
        {
            get
            {
                // Persisted under this name; renaming it breaks reading existing data.
                return "programVersion";
            }
        }
    }
}
