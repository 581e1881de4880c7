using System.ComponentModel;

namespace com.mivenia.framework.common.validation
{
    /// <summary>
    /// Converts Severity values from and to their names
    /// </summary>
    public class SeverityTypeConverter : EnumConverter
    {
        public SeverityTypeConverter()
            : base(typeof(Severity))
        {
        }
    }
}
