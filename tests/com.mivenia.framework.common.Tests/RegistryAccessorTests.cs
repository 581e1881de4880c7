/*
 * Checks the current-user registry helpers against a subkey unique to each test instance. The
 * constructor creates that key and Dispose deletes its whole tree, so values written by one test
 * never reach another. One test round-trips string, int and bool values and checks the fallbacks
 * for absent names and keys. The other covers values numbered under a common prefix.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class RegistryAccessorTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form is 32 hex digits with no dashes, which keeps each instance's key
        /// name unique and free of separators.
        /// </summary>
        private readonly string section = @"Software\mivenia-tests-" + Guid.NewGuid().ToString("N");

        public RegistryAccessorTests()
        {
            RegistryAccessor.HKCUCreateKey(this.section);
        }

        public void Dispose()
        {
            // Passing false means a key that is already gone causes no exception during cleanup.
            Registry.CurrentUser.DeleteSubKeyTree(this.section, false);
        }

        [Fact]
        public void WrittenValuesReadBackAndMissingOnesGiveTheDefault()
        {
            Assert.True(RegistryAccessor.HKCUWrite(this.section, "s", "text"));
            Assert.True(RegistryAccessor.HKCUWrite(this.section, "i", 42));
            Assert.True(RegistryAccessor.HKCUWrite(this.section, "b", true));
            Assert.Equal("text", RegistryAccessor.HKCUReadString(this.section, "s"));
            Assert.Equal(42, RegistryAccessor.HKCUReadInt(this.section, "i"));
            Assert.True(RegistryAccessor.HKCUReadBool(this.section, "b"));

            Assert.Equal("dflt", RegistryAccessor.HKCUReadString(this.section, "missing", "dflt"));
            // The "\none" subkey is never created, so reads from it give the passed default.
            Assert.Equal(7, RegistryAccessor.HKCUReadInt(this.section + @"\none", "i", 7));
            Assert.True(RegistryAccessor.HKCUReadBool(this.section, "missing", true));
            // Writing into the absent subkey returns false, which shows that HKCUWrite does not
            // create missing keys.
            Assert.False(RegistryAccessor.HKCUWrite(this.section + @"\none", "s", "text"));
        }

        [Fact]
        public void NumberedValuesStopAtTheFirstGapOrReadDownwardAndAreDeleted()
        {
            RegistryAccessor.HKCUWrite(this.section, "n1", "a");
            RegistryAccessor.HKCUWrite(this.section, "n2", "b");
            RegistryAccessor.HKCUWrite(this.section, "n4", "d");

            // With no count, reading starts at n1 and stops at the first missing number, so the
            // gap at n3 hides n4.
            Assert.Equal(new[] { "a", "b" }, RegistryAccessor.HKCUReadNumberedValues(this.section, "n").ToArray());
            // With a count of 5, reading runs from n5 down to n1 and skips absent names: n5 and n3
            // are missing, giving d, b, a.
            Assert.Equal(new[] { "d", "b", "a" }, RegistryAccessor.HKCUReadNumberedValues(this.section, "n", 5).ToArray());
            Assert.Equal(new[] { "b", "a" }, RegistryAccessor.HKCUReadNumberedValues(this.section, "n", 2).ToArray());

            // Deleting with a count of 3 clears n1 to n3 (n3 already absent), so only n4 remains
            // for the downward read.
            RegistryAccessor.HKCUDeleteNumberedValues(this.section, "n", 3);
            Assert.Equal(new[] { "d" }, RegistryAccessor.HKCUReadNumberedValues(this.section, "n", 5).ToArray());
        }
    }
}
