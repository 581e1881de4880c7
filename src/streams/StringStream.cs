using System.Text;

using com.mivenia.framework.common.streams.interfaces;

namespace com.mivenia.framework.common.streams
{
    /// <summary>
    /// String Stream: Write into a string
    /// </summary>
    public partial class StringStream : ITextStream
    {
        /// <summary>
        /// The string builder
        /// </summary>
        private readonly StringBuilder stream;
    }
}
