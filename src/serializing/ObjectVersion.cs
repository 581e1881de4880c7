/*
 * Models a three-part Major.Minor.Revision version kept in the inherited VersionElements array,
 * written under the node name "version".
 */
namespace com.mivenia.framework.common.serializing
{
    using logging;

    /// <summary>
    /// Represents the version of a object within the persistence process.
    /// </summary>
    public class ObjectVersion : VersionAttribute
    {
        public static ObjectVersion DefaultVersion
        {
            // Builds a new instance on each access, setting Major, Minor and Revision in that
            // order to give 0.0.1.
            get { return new ObjectVersion { Major = 0, Minor = 0, Revision = 1}; }
        }

        public override string Name
        {
            get
            {
                return "version";
            }
        }

        public int Major
        {
            get { return this.ElementAt(0); }
            // Each setter rebuilds the whole three-element array from the other two current parts;
            // for example, at 0.0.1 setting Minor to 4 gives {0, 4, 1}.
            private set { this.VersionElements = new[] { value, this.Minor, this.Revision }; }
        }

        public int Minor
        {
            get { return this.ElementAt(1); }
            private set { this.VersionElements = new[] { this.Major, value, this.Revision }; }
        }

        public int Revision
        {
            get { return this.ElementAt(2); }
            private set { this.VersionElements = new[] { this.Major, this.Minor, value }; }
        }
    }
}
