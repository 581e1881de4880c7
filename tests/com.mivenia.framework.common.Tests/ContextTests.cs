/*
 * Exercises the scoped context types, each opened by its constructor and closed by Dispose at the
 * end of a using block. Every test instance uses a fresh GUID as the context name, so flags left
 * by other tests cannot interfere. The tests pin down the nesting rules. A flag opened twice stays
 * set until the outer scope closes. Nested valued contexts share the innermost value and restore
 * the outer one on exit. Suspensions call their actions on entry and on dispose.
 */
using System;
using System.Collections.Generic;
using com.mivenia.framework.common.context;
using com.mivenia.framework.common.nesting;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class ContextTests
    {
        private readonly string name = Guid.NewGuid().ToString();

        [Fact]
        public void SimpleFlagStaysSetUntilTheOuterContextEnds()
        {
            Assert.False(SimpleContext.IsSet(name));
            using (new SimpleContext(name))
            {
                Assert.True(SimpleContext.IsSet(name));
                using (new SimpleContext(name))
                {
                }

                // Closing the inner duplicate must not clear the flag that the outer context still
                // holds.
                Assert.True(SimpleContext.IsSet(name));
            }

            Assert.False(SimpleContext.IsSet(name));
        }

        [Fact]
        public void NamedFlagsOfTwoReferrersDoNotMix()
        {
            object a = new object(), b = new object();
            using (new NamedContext(a, name))
            {
                Assert.True(NamedContext.IsSet(a, name));
                // Flags are kept per referrer object and name, so b sees nothing of a's flag.
                Assert.False(NamedContext.IsSet(b, name));
                using (new NamedContext(b, name))
                {
                }

                Assert.True(NamedContext.IsSet(a, name));
                Assert.False(NamedContext.IsSet(a, "other"));
            }

            Assert.False(NamedContext.IsSet(a, name));
        }

        [Fact]
        public void NestedValuedContextsShowInnerThenOuterThenDefault()
        {
            using (var outer = new ValuedContext<int>(name))
            {
                outer.Value = 1;
                using (var inner = new ValuedContext<int>(name))
                {
                    // A new inner context starts out with the outer context's value, 1.
                    Assert.Equal(1, inner.Value);
                    inner.Value = 2;
                    inner.Value = 3;
                    // While the inner context is open, reading through the outer one also gives
                    // the innermost value, 3.
                    Assert.Equal(3, outer.Value);
                    // A context for another referrer, this test object, shares nothing with the
                    // contexts opened by name only and so gives the default 0.
                    Assert.Equal(0, new ValuedContext<int>(this, name).Value);
                }

                // Disposing the inner context brings back the outer 1 instead of keeping the last
                // value written, 3.
                Assert.Equal(1, outer.Value);
            }

            Assert.Equal(0, new ValuedContext<int>(name).Value);
        }

        [Fact]
        public void SuspensionRunsItsActionsOnEntryAndOnDispose()
        {
            var calls = new List<string>();
            // The single-action form is called with false on entry and with true on dispose.
            using (new Suspension(on => calls.Add("change " + on)))
            {
                Assert.Equal(new[] { "change False" }, calls);
            }

            // The two-action form runs its first action on entry and its second on dispose.
            using (new Suspension(() => calls.Add("unset"), () => calls.Add("set")))
            {
                Assert.Equal("unset", calls[2]);
            }

            Assert.Equal(new[] { "change False", "change True", "unset", "set" }, calls);
        }

        [Fact]
        public void NoRecursionPairBlocksOnlyWhileItsContextIsOpen()
        {
            var pair = new NoRecursionPair<string>();
            Assert.False(pair.IsBlocked("a", "b"));
            using (pair.Enter("a", "b"))
            {
                Assert.True(pair.IsBlocked("a", "b"));
                // The pair is ordered: entering a, b does not block b, a.
                Assert.False(pair.IsBlocked("b", "a"));
            }

            Assert.False(pair.IsBlocked("a", "b"));
        }
    }
}
