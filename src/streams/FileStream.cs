using System;
using System.IO;

using com.mivenia.framework.common.streams.interfaces;

namespace com.mivenia.framework.common.streams
{
    /// <summary>
    /// File Stream: Write to a file, open and close the content automatically
    /// </summary>
    public partial class FileStream : ITextStream, IDisposable
    {
        /// <summary>
        /// The file to write to
        /// </summary>
        private readonly StreamWriter stream;
    }
}
