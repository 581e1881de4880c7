using System.ComponentModel;

namespace com.mivenia.framework.common.validation
{
    /// <summary>
    /// Validation severity
    /// </summary>
    [TypeConverter(typeof(SeverityTypeConverter))]
    public enum Severity
    {
        /// <summary>
        /// Null value
        /// </summary>
        None,

        /// <summary>
        /// Informational only
        /// </summary>
        Information,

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
