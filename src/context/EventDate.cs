namespace com.mivenia.framework.common.context
{
    using serializing;

    /// <summary>
    /// Represents a event date, meaning a generic date value and its binding to a temporal timeline (absolute/relative).
    /// </summary>
    public class EventDate
    {
        /// <summary>
        /// Held as a plain string, so the setter checks neither its format nor null.
        /// </summary>
        private string technicalDate;

        /// <summary>
        /// the absolute date.
        /// </summary>
        public string TechnicalDate
        {
            get { return this.technicalDate; }
            set { this.technicalDate = value; }
        }
    }
}
