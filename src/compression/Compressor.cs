namespace com.mivenia.framework.common.compression
{
    using System;

    public partial class Compressor : IDisposable
    {
        private static readonly logging.ILog Log = logging.LogManager.GetLogger(typeof(Compressor));

        /// <summary>
        /// The name of the content.
        /// </summary>
        private readonly string contentName;

        /// <summary>
        /// The total file size.
        /// </summary>
        private int totalFileSize;

        private ICSharpCode.SharpZipLib.Zip.ZipOutputStream stream;

        /// <summary>
        /// Gets the size.
        /// </summary>
        public long Size
        {
            get
            {
                // Widens the int total to long; the underlying counter stays int and can overflow
                // past about 2 GB.
                return totalFileSize;
            }
        }

        public string DestinationPath { get; }

        /// <summary>
        /// The events are static, so every handler gets notices from every Compressor instance and
        /// holds its subscriber for the life of the process.
        /// </summary>
        public static event CompressionFileCompressedEvent CompressionFileCompressed;
        public static event CompressionFileDeCompressedEvent CompressionFileDeCompressed;
    }
}
