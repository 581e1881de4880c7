/*
 * Bulk operations for WinForms list controls: setting check states on a CheckedListBox (all rows,
 * no rows, or only the selected rows), selecting all or no items in a ListBox, and looking up
 * ListBox items by their text. Every helper works over the live Items collection of the control
 * passed in and changes nothing else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace com.mivenia.framework.common
{
    #region "Helper classes to set CheckState of CheckedListboxes"
    public static class CheckedListboxHelper
    {
        /// <summary>
        /// Sets every row to Checked or Unchecked, never Indeterminate; an empty list leaves the
        /// loop with nothing to do.
        /// </summary>
        private static void CheckAll(CheckedListBox lst, bool isChecked)
        {
            for (int i = 0; i <= lst.Items.Count - 1; i++)
            {
                lst.SetItemCheckState(i, (isChecked ? CheckState.Checked : CheckState.Unchecked));
            }
        }

        public static void CheckAll(CheckedListBox lst)
        {
            CheckAll(lst, true);
        }

        public static void CheckNone(CheckedListBox lst)
        {
            CheckAll(lst, false);
        }

        /// <summary>
        /// Checks only rows whose item is in SelectedItems, and the other rows keep their state, so
        /// this adds to the existing checks rather than replacing them. Rows holding equal items
        /// are all checked if any one of them is selected.
        /// </summary>
        public static void CheckSelected(CheckedListBox lst)
        {
            for (int i = 0; i <= lst.Items.Count - 1; i++)
            {
                if (lst.SelectedItems.Contains(lst.Items[i]))
                {
                    lst.SetItemCheckState(i, CheckState.Checked);
                }
            }
        }

        public static void UnCheckSelected(CheckedListBox lst)
        {
            for (int i = 0; i <= lst.Items.Count - 1; i++)
            {
                if (lst.SelectedItems.Contains(lst.Items[i]))
                {
                    lst.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
        }
    }

    #endregion

    #region "Helper classes to manipulate Listbox"
    public static class ListboxHelper
    {
        private static void SelectAll(ListBox lst, bool isSelected)
        {
            List<object> items = new List<object>();

            foreach (object item in lst.Items)
            {
                items.Add(item);
            }

            lst.SelectedItems.Clear();
            // With isSelected false this loop adds nothing, so only the Clear above takes effect
            // and no item remains selected.
            foreach (object item in items)
            {
                if (isSelected)
                {
                    lst.SelectedItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Compares each item's ToString() with itemText. When noCase is true it uses
        /// invariant-culture case-insensitive matching, otherwise string.Equals's ordinal
        /// comparison. It returns at the first match and returns false for an empty list.
        /// </summary>
        public static bool Contains(ListBox lst, string itemText, bool noCase)
        {
            foreach (object item in lst.Items)
            {
                if (noCase)
                {
                    if (item.ToString().Equals(itemText, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                }
                else
                {
                    if (item.ToString().Equals(itemText))
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        public static void SelectkAll(ListBox lst)
        {
            SelectAll(lst, true);
        }

        public static void SelectkNone(ListBox lst)
        {
            SelectAll(lst, false);
        }
    }

    #endregion
}
