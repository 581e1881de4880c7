namespace com.mivenia.framework.common.streams.interfaces
{
    /// <summary>
    /// Simple text stream
    /// </summary>
    /// <remarks>
    /// This doesn't Dispose or Close the source, only the Appending methods can throw exceptions, 
    /// and each adding of text as a string or integer adds one line of output
    /// </remarks>
    public interface ITextStream
    {
        /// <summary>
        /// Append a string
        /// </summary>
        /// <param name="s">The string</param>
        void Append(string s);

        /// <summary>
        /// Append a number
        /// </summary>
        /// <param name="i">The number</param>
        void Append(int i);

        /// <summary>
        /// Append a string with a line ending
        /// </summary>
        /// <param name="s">The string</param>
        void AppendLine(string s);
    }
}
