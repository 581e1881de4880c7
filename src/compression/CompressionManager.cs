namespace com.mivenia.framework.common.compression
{
    /// <summary>
    /// Signals that a file was compressed
    /// </summary>
    /// <param name="archivename">Full path to archive</param>
    public delegate void CompressionFileCompressedEvent(string archivename);

    /// <summary>
    /// Signals that a file was decompressed
    /// </summary>
    /// <param name="archivename">Full path to archive</param>
    public delegate void CompressionFileDeCompressedEvent(string archivename);
}
