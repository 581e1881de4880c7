namespace com.mivenia.framework.common.context
{
    using serializing;

    /// <summary>
    /// Represents a inconsistency ewthin the relation checking of the timeline.
    /// </summary>
    public class RelationCheckProblem
    {
        /// <summary>
        /// Held as a plain string, and the setter accepts any value including null.
        /// </summary>
        private string message;

        /// <summary>
        /// the message of the inconsistency.
        /// </summary>
        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }
    }
}
