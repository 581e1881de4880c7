namespace com.mivenia.framework.common
{
    /// <summary>
    /// Property Transporter, keeping values after changes
    /// </summary>
    public class PropertyTransporter<T>
    {
        /// <summary>
        /// The copy that receives changes, while original keeps the earlier values.
        /// </summary>
        private readonly T clone;
        private readonly T original;
    }
}
