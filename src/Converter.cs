namespace com.mivenia.framework.common
{
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Converts between strings and values through the types' TypeConverters
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// The culture used for conversions: the current culture
        /// </summary>
        public static CultureInfo MyCultureInfo
        {
            get { return CultureInfo.CurrentCulture; }
        }

        public static T ConvertFrom<T>(string text)
        {
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(null, MyCultureInfo, text);
        }

        public static string ConvertToString<T>(object value)
        {
            return TypeDescriptor.GetConverter(typeof(T)).ConvertToString(null, MyCultureInfo, value);
        }
    }
}
