namespace com.mivenia.framework.common.compression
{
    using ICSharpCode.SharpZipLib.Zip;

    public partial class Compressor
    {
        /// <summary>
        /// Opens a zip archive at destinationPath with one entry named contentName.
        /// </summary>
        /// <param name="destinationPath">Full path of the archive to write.</param>
        /// <param name="contentName">The name of the content entry.</param>
        public Compressor(string destinationPath, string contentName)
        {
            this.DestinationPath = destinationPath;
            this.contentName = contentName;
            this.stream = new ZipOutputStream(System.IO.File.Create(destinationPath));
            this.stream.PutNextEntry(new ZipEntry(contentName));
        }

        /// <summary>
        /// Writes the buffer to the content entry.
        /// </summary>
        /// <param name="buffer">The bytes to write.</param>
        public void Write(byte[] buffer)
        {
            this.stream.Write(buffer, 0, buffer.Length);
            this.totalFileSize += buffer.Length;
        }

        /// <summary>
        /// Finishes and closes the archive, then raises <see cref="CompressionFileCompressed"/>.
        /// </summary>
        public void Dispose()
        {
            this.stream.Dispose();
            CompressionFileCompressed?.Invoke(this.DestinationPath);
        }

        /// <summary>
        /// Extracts the archive into destinationFolder, then raises <see cref="CompressionFileDeCompressed"/>.
        /// </summary>
        /// <param name="archiveName">Full path of the archive.</param>
        /// <param name="destinationFolder">The folder to extract into.</param>
        public static void Decompress(string archiveName, string destinationFolder)
        {
            new FastZip().ExtractZip(archiveName, destinationFolder, null);
            CompressionFileDeCompressed?.Invoke(archiveName);
        }
    }
}
