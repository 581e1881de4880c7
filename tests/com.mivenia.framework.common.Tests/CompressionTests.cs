/*
 * Round-trips data through Compressor. Bytes written into one zip entry must come back both
 * through SharpZipLib's ZipFile and through Compressor.Decompress, and the static events must
 * report each finished archive. Each test instance gets its own temporary folder. It subscribes to
 * the events in the constructor, and Dispose, which xUnit calls after each test, unsubscribes and
 * deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.mivenia.framework.common.compression;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class CompressionTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each instance keeps the tests' files apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly List<string> compressed = new List<string>();
        private readonly List<string> decompressed = new List<string>();

        public CompressionTests()
        {
            Directory.CreateDirectory(folder);
            Compressor.CompressionFileCompressed += OnCompressed;
            Compressor.CompressionFileDeCompressed += OnDecompressed;
        }

        public void Dispose()
        {
            Compressor.CompressionFileCompressed -= OnCompressed;
            Compressor.CompressionFileDeCompressed -= OnDecompressed;
            Directory.Delete(folder, true);
        }

        private void OnCompressed(string path)
        {
            // The events are static, so other tests can raise them too; only paths inside this
            // instance's folder are recorded.
            if (path.StartsWith(folder)) compressed.Add(path);
        }

        private void OnDecompressed(string path)
        {
            if (path.StartsWith(folder)) decompressed.Add(path);
        }

        [Fact]
        public void WrittenBytesComeBackFromDecompressAndZipFile()
        {
            var archive = Path.Combine(folder, "a.zip");
            var data = new byte[5000];
            new Random(1).NextBytes(data);
            long size;
            // Two writes into the same entry, checked afterwards as one stream of 5002 bytes.
            using (var compressor = new Compressor(archive, "content.bin"))
            {
                compressor.Write(data);
                compressor.Write(new byte[] { 7, 8 });
                size = compressor.Size;
                // Nothing is reported while the compressor is still open; the event is expected
                // only once Dispose has run.
                Assert.Empty(compressed);
            }

            var expected = new byte[5002];
            data.CopyTo(expected, 0);
            expected[5000] = 7;
            expected[5001] = 8;
            // Size equals the 5000 + 2 bytes written.
            Assert.Equal(5002, size);
            Assert.Equal(new[] { archive }, compressed);

            using (var zip = new ZipFile(archive))
            using (var read = new MemoryStream())
            {
                zip.GetInputStream(zip.GetEntry("content.bin")).CopyTo(read);
                // The archive holds exactly one entry, under the name given to the constructor.
                Assert.Equal(1, zip.Count);
                Assert.Equal(expected, read.ToArray());
            }

            var target = Path.Combine(folder, "out");
            // The target folder does not exist yet; the entry is expected inside it under its
            // entry name.
            Compressor.Decompress(archive, target);
            Assert.Equal(expected, File.ReadAllBytes(Path.Combine(target, "content.bin")));
            Assert.Equal(new[] { archive }, decompressed);
        }

        [Fact]
        public void DecompressOfNoZipThrowsAndRaisesNothing()
        {
            var archive = Path.Combine(folder, "no.zip");
            File.WriteAllText(archive, "no zip");

            // A file that is not a zip makes Decompress throw ZipException, and no decompressed
            // event is raised for it.
            Assert.Throws<ZipException>(() => Compressor.Decompress(archive, Path.Combine(folder, "out")));
            Assert.Empty(decompressed);
        }
    }
}
