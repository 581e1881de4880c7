/*
 * Checks that EnumeratorHelper counts any sequence, a lazy LINQ query included, and that UCount
 * gives the count as an unsigned number.
 */
using System.Linq;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class EnumeratorHelperTests
    {
        [Fact]
        public void CountsElements()
        {
            Assert.Equal(3, EnumeratorHelper.Count(Enumerable.Range(1, 3).Where(i => i > 0)));
            Assert.Equal(2u, EnumeratorHelper.UCount(new[] { "a", "b" }));
        }
    }
}
