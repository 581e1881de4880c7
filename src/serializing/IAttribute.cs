namespace com.mivenia.framework.common.serializing
{
    /// <summary>
    /// Serializable attribute
    /// </summary>
    /// <remarks>
    /// No relations to other serializable objects shall exist here
    /// </remarks>
    public interface IAttribute
    {
        /// <summary>
        /// Name of the property
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Text form of the value; it is settable so deserialization can assign it.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Can be skipped?
        /// </summary>
        bool CanBeSkipped { get; }
    }
}
