namespace com.mivenia.framework.common
{
    /// <summary>
    /// Short form display
    /// </summary>
    public interface IShortDisplay
    {
        /// <summary>
        /// Get the short display string
        /// </summary>
        string ShortDisplay { get; }
    }
}
