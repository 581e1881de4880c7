namespace com.mivenia.framework.common.message
{
    /// <summary>
    /// Localizable messages
    /// </summary>
    public enum MessageCategory
    {
        /// <summary>
        /// Null
        /// </summary>
        None,

        /// <summary>
        /// Information
        /// </summary>
        Info,

        /// <summary>
        /// Warning
        /// </summary>
        Warning,

        /// <summary>
        /// Error
        /// </summary>
        Error,
    }
}
