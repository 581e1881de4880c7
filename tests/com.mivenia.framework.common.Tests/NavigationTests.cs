/*
 * Checks NavigationHistory, a history with a current item, a back list and a forward list, where
 * the back list is capped by a maximum count. History builds one by adding items in order, each
 * Add making the new item current. The tests fix how Back and Forward move, how Add clears the
 * forward side and drops the oldest back items, and when the Changed event fires and which lists
 * it carries.
 */
using System.Collections.Generic;
using System.Linq;
using com.mivenia.framework.common.navigation;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class NavigationTests
    {
        private static NavigationHistory<string> History(int maxCount, params string[] items)
        {
            var history = new NavigationHistory<string>(maxCount);
            foreach (var item in items)
            {
                history.Add(item);
            }

            return history;
        }

        [Fact]
        public void BackAndForwardStepThroughTheHistory()
        {
            // After adding a, b and c the current item is c, so the first Back returns b.
            var history = History(10, "a", "b", "c");
            Assert.Equal("b", history.Back());
            Assert.Equal("a", history.Back());
            Assert.Equal("a", history.CurrentItem);
            Assert.Equal("b", history.ForwardItem);
            // At the oldest item nothing lies behind, so BackItem is null.
            Assert.Null(history.BackItem);
            Assert.Equal("b", history.Forward());
            Assert.Equal("a", history.BackItem);
            Assert.Equal("c", history.ForwardItem);
        }

        [Fact]
        public void AddClearsForwardAndDropsOldestPastMaxCount()
        {
            var history = History(10, "a", "b", "c");
            history.Back();
            // Adding while b is current drops c from the forward side and leaves b behind d.
            history.Add("d");
            Assert.Empty(history.ForwardItems);
            Assert.Null(history.ForwardItem);
            Assert.Equal(new[] { "a", "b" }, history.BackItems);
            // With nothing ahead, Forward returns the current item, d.
            Assert.Equal("d", history.Forward());

            history = History(2, "a", "b", "c", "d");
            // With a maximum of 2 the back list keeps only its two newest entries; a was dropped
            // when d was added.
            Assert.Equal(new[] { "b", "c" }, history.BackItems);
            Assert.Equal("c", history.Back());
            Assert.Equal("b", history.Back());
            // With the back list empty, Back returns the current item, b, instead of null.
            Assert.Equal("b", history.Back());
        }

        [Fact]
        public void StepOnEmptySideChangesNothingAndRaisesNoEvent()
        {
            var history = new NavigationHistory<string>(10);
            var raised = 0;
            history.Changed += (h, e) => raised++;
            Assert.Null(history.Back());
            Assert.Null(history.Forward());
            history.Add("a");
            Assert.Equal("a", history.Forward());
            Assert.Equal("a", history.Back());
            // Only the Add raised Changed; steps that could not move raised nothing.
            Assert.Equal(1, raised);
        }

        [Fact]
        public void ChangedIsRaisedOncePerStepWithTheItemsOfThatMoment()
        {
            var history = new NavigationHistory<string>(10);
            var seen = new List<HistoryChangedArgs<string>>();
            history.Changed += (h, e) =>
            {
                Assert.Same(history, h);
                seen.Add(e);
            };
            history.Add("a");
            history.Add("b");
            history.Add("c");
            history.Back();
            history.Back();
            history.Forward();

            // Three adds and three steps give six events, one for each.
            Assert.Equal(6, seen.Count);
            // seen[2] belongs to adding c: a and b are behind and nothing lies ahead.
            Assert.Equal(new[] { "a", "b" }, seen[2].BackItems);
            Assert.Empty(seen[2].ForwardItems);
            // Each event keeps the lists of its own moment, so later steps do not change earlier
            // entries.
            Assert.Equal(new[] { "a" }, seen[3].BackItems);
            Assert.Equal(new[] { "c" }, seen[3].ForwardItems);
            Assert.Empty(seen[4].BackItems);
            // Both lists end with the item nearest the current one: BackItems runs a, b and
            // ForwardItems runs c, b.
            Assert.Equal(new[] { "c", "b" }, seen[4].ForwardItems);
            Assert.Equal(new[] { "a" }, seen[5].BackItems);
            Assert.Equal(new[] { "c" }, seen[5].ForwardItems);
        }
    }
}
