/*
 * Drives real WinForms list controls through CheckedListboxHelper and ListboxHelper, then reads
 * back which items are checked or selected. Checks collects every item's checked state in index
 * order, so each assertion compares the whole list at once.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class GuiToolsTests
    {
        private static bool[] Checks(CheckedListBox lst)
        {
            return Enumerable.Range(0, lst.Items.Count).Select(lst.GetItemChecked).ToArray();
        }

        [Fact]
        public void CheckedListBoxHelperChecksAllNoneAndTheSelectedItem()
        {
            using (var lst = new CheckedListBox())
            {
                lst.Items.AddRange(new object[] { "a", "b", "c" });
                CheckedListboxHelper.CheckAll(lst);
                Assert.Equal(new[] { true, true, true }, Checks(lst));
                CheckedListboxHelper.CheckNone(lst);
                Assert.Equal(new[] { false, false, false }, Checks(lst));

                // CheckSelected checks only the selected item and leaves the other two unchecked.
                lst.SelectedIndex = 1;
                CheckedListboxHelper.CheckSelected(lst);
                Assert.Equal(new[] { false, true, false }, Checks(lst));
                CheckedListboxHelper.CheckAll(lst);
                // After all items are checked, UnCheckSelected clears only the selected item,
                // index 1.
                CheckedListboxHelper.UnCheckSelected(lst);
                Assert.Equal(new[] { true, false, true }, Checks(lst));
            }
        }

        [Fact]
        public void ListboxHelperSelectsAllOrNoneAndFindsItemText()
        {
            // MultiExtended allows more than one selected item, which SelectkAll needs.
            using (var lst = new ListBox { SelectionMode = SelectionMode.MultiExtended })
            {
                lst.Items.AddRange(new object[] { "Alpha", "Beta" });
                ListboxHelper.SelectkAll(lst);
                Assert.Equal(new object[] { "Alpha", "Beta" }, lst.SelectedItems.Cast<object>().ToArray());
                ListboxHelper.SelectkNone(lst);
                Assert.Empty(lst.SelectedItems);

                // Contains compares item text exactly when its flag is false and ignores case when
                // it is true.
                Assert.True(ListboxHelper.Contains(lst, "Beta", false));
                Assert.False(ListboxHelper.Contains(lst, "beta", false));
                Assert.True(ListboxHelper.Contains(lst, "beta", true));
                Assert.False(ListboxHelper.Contains(lst, "Gamma", true));
            }
        }
    }
}
