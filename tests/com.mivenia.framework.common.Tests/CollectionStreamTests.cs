/*
 * Checks, with xUnit, that ListDictionary acts as a dictionary of lists when used through
 * IDictionary, and that ReadOnlyDictionary reads through to the dictionary it wraps while refusing
 * writes. It also checks that StringStream and FileStream each turn every Append or AppendLine
 * call into one line. Both stream tests use the shared Write helper, so each stream gets the same
 * three calls through ITextStream and the tests differ only in where the lines end up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.mivenia.framework.common.collections;
using com.mivenia.framework.common.streams;
using com.mivenia.framework.common.streams.interfaces;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class CollectionStreamTests
    {
        [Fact]
        public void ListDictionaryCountsValuesAndWorksThroughTheInterface()
        {
            var lists = new ListDictionary<string, int>();
            // Adds and removes go through the interface, while Count and Values are read from the
            // concrete class, so the test checks that both views agree.
            IDictionary<string, List<int>> dictionary = lists;
            dictionary.Add("a", new List<int> { 1, 2 });
            dictionary.Add("b", new List<int>());
            dictionary.Add(new KeyValuePair<string, List<int>>("c", new List<int> { 3 }));

            Assert.Equal(3, lists.Count);
            // lists.Values is compared with the flat sequence 1, 2, 3, so the empty list under "b"
            // adds nothing to it.
            Assert.Equal(new[] { 1, 2, 3 }, lists.Values);
            Assert.Equal(3, dictionary.Values.Count);
            Assert.True(dictionary.TryGetValue("a", out var a));
            Assert.Equal(new[] { 1, 2 }, a);
            Assert.True(dictionary.Remove("c"));
            // A second Remove of the same key returns false instead of throwing.
            Assert.False(dictionary.Remove("c"));
            Assert.False(dictionary.TryGetValue("c", out _));
            Assert.Equal(2, lists.Count);
            Assert.Equal(new[] { "a", "b" }, dictionary.Keys);
            // Like a Dictionary, the indexer throws KeyNotFoundException for a missing key instead
            // of returning null or an empty list.
            Assert.Throws<KeyNotFoundException>(() => lists["c"]);
        }

        [Fact]
        public void ReadOnlyDictionaryReadsThroughAndRefusesWrites()
        {
            var inner = new Dictionary<string, int> { { "x", 1 } };
            IDictionary<string, int> readOnly = new ReadOnlyDictionary<string, int>(inner);
            // This key is added after the wrapper is created, so the assertions below show that
            // reads see the inner dictionary as it is now, not a copy.
            inner["y"] = 2;

            Assert.Equal(2, readOnly["y"]);
            Assert.Equal(2, readOnly.Count);
            Assert.True(readOnly.ContainsKey("x"));
            Assert.True(readOnly.IsReadOnly);
            Assert.Throws<NotSupportedException>(() => readOnly["x"] = 3);
            Assert.Throws<NotSupportedException>(() => readOnly.Add("z", 3));
            Assert.Throws<NotSupportedException>(() => readOnly.Remove("x"));
            // The refused indexer write left the inner value at 1.
            Assert.Equal(1, inner["x"]);
        }

        private static void Write(ITextStream stream)
        {
            stream.Append("a");
            stream.Append(1);
            stream.AppendLine("b");
        }

        [Fact]
        public void StringStreamWritesOneLineEach()
        {
            // The builder already holds a line, which shows that StringStream appends after
            // existing text instead of replacing it.
            var builder = new StringBuilder("0" + Environment.NewLine);
            Write(new StringStream(builder));

            // Every call ends with a newline, so splitting leaves a trailing empty string after
            // "b".
            Assert.Equal(new[] { "0", "a", "1", "b", "" }, builder.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void FileStreamWritesOneLineEachAndClosesOnDispose()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            try
            {
                // Fully qualified because System.IO also has a FileStream.
                using (var stream = new common.streams.FileStream(path))
                {
                    Write(stream);
                }

                // The file is read after the using block has ended, so Dispose must have flushed
                // and closed the writer.
                Assert.Equal(new[] { "a", "1", "b" }, File.ReadAllLines(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
