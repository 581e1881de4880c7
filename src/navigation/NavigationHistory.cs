namespace com.mivenia.framework.common.navigation
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents a the generic navigation history of a user (ie. the list of pages the user as already visited in proper order),
    /// using the back/forward buttons in a browser-like manner.
    /// </summary>
    /// <typeparam name="T">
    /// the type of unit to remember (type parameter because back/forward/etc. should also be available in the UI)
    /// </typeparam>
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed. Suppression is OK here.")]
    public class NavigationHistory<T>
    {
        /// <summary>
        /// hosts any of the back entries of the history.
        /// </summary>
        private readonly Stack<T> back;

        /// <summary>
        /// hosts any of the forward entries of the history.
        /// </summary>
        private readonly Stack<T> forward;

        /// <summary>
        /// is the maximum number of entries in the navigation history
        /// </summary>
        private int maxEntryCount;

        /// <summary>
        /// hosts changed registrations.
        /// </summary>
        private ChangedEventHandler<T> changed;

        private T currentItem;
        private T backItem;
        private T forwardItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationHistory{T}"/> class.
        /// </summary>
        /// <param name="maxCount">the maximum number of back entries to keep</param>
        public NavigationHistory(int maxCount)
        {
            this.back = new Stack<T>();
            this.forward = new Stack<T>();
            this.maxEntryCount = maxCount;
        }

        /// <summary>
        /// Occurs when the history changes.
        /// </summary>
        public event ChangedEventHandler<T> Changed
        {
            add { this.changed += value; }
            remove { this.changed -= value; }
        }

        /// <summary>
        /// Gets the number of items in the history so far.
        /// </summary>
        public int Count
        {
            // Counts back and forward entries only; the current item is not included.
            get { return back.Count + forward.Count; }
        }

        /// <summary>
        /// Gets the back collection of items (ie. the users steps BEFORE the last jup).
        /// </summary>
        public IEnumerable<T> BackItems
        {
            get
            {
                // Building a Stack from a Stack reverses the order, so the copy lists the oldest
                // back entry first.
                var items = new Stack<T>(back);

                return items;
            }
        }

        /// <summary>
        /// Gets the forward collection of items (ie. the users steps AFTER the last jup).
        /// </summary>
        public IEnumerable<T> ForwardItems
        {
            get
            {
                // Copying reverses the order here too, so the entry pushed first comes out first;
                // the copy stays apart from the history.
                var items = new Stack<T>(forward);

                return items;
            }
        }

        /// <summary>
        /// Gets the current item (ie. the users current step).
        /// </summary>
        public T CurrentItem
        {
            get { return this.currentItem; }
            private set { this.currentItem = value; }
        }

        /// <summary>
        /// Gets the back item in the history (ie. the users step BEFORE the last jup).
        /// </summary>
        public T BackItem
        {
            get { return this.backItem; }
            private set { this.backItem = value; }
        }

        /// <summary>
        /// Gets the forward item in the history (ie. the users step AFTER the last jup).
        /// </summary>
        public T ForwardItem
        {
            get { return this.forwardItem; }
            private set { this.forwardItem = value; }
        }

        /// <summary>
        /// Gets a copy of the complete collection.
        /// </summary>
        public IEnumerable<T> AllItems
        {
            get
            {
                // Locks on the instance itself, which guards only against code that locks the same
                // object.
                lock (this)
                {
                    List<T> allItems = new List<T>();
                    // The current item is added only when not null; for value types T it is always
                    // added.
                    if (currentItem != null)
                    {
                        allItems.Add(currentItem);
                    }

                    // The order is current, then back entries newest first, then forward entries;
                    // this is not chronological.
                    foreach (T prev in back)
                    {
                        allItems.Add(prev);
                    }

                    foreach (T next in forward)
                    {
                        allItems.Add(next);                        
                    }

                    return allItems;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of entries to store in the history.
        /// </summary>
        public int MaxCount
        {
            get { return maxEntryCount; }
            // Stored with no range check; zero or negative values are accepted.
            set { maxEntryCount = value; }
        }

        /// <summary>
        /// Makes the given item the current one; the old current item goes back and the forward entries are cleared.
        /// </summary>
        /// <param name="item">the item to go to</param>
        public void Add(T item)
        {
            if (this.currentItem != null)
            {
                this.back.Push(this.currentItem);
            }

            if (this.back.Count > this.maxEntryCount)
            {
                // Keeps the newest MaxCount entries, so the oldest ones are dropped first.
                T[] items = this.back.ToArray();
                this.back.Clear();
                for (int i = this.maxEntryCount - 1; i >= 0; i--)
                {
                    this.back.Push(items[i]);
                }
            }

            this.forward.Clear();
            this.CurrentItem = item;
            this.OnChanged();
        }

        /// <summary>
        /// Steps one entry back; nothing changes when there is no back entry.
        /// </summary>
        /// <returns>the current item after the step</returns>
        public T Back()
        {
            return this.Step(this.back, this.forward);
        }

        /// <summary>
        /// Steps one entry forward; nothing changes when there is no forward entry.
        /// </summary>
        /// <returns>the current item after the step</returns>
        public T Forward()
        {
            return this.Step(this.forward, this.back);
        }

        /// <summary>
        /// Moves the current item onto <paramref name="to"/> and takes the next one from <paramref name="from"/>.
        /// </summary>
        private T Step(Stack<T> from, Stack<T> to)
        {
            if (from.Count > 0)
            {
                to.Push(this.currentItem);
                this.CurrentItem = from.Pop();
                this.OnChanged();
            }

            return this.currentItem;
        }

        /// <summary>
        /// Updates the back and forward item and raises Changed.
        /// </summary>
        private void OnChanged()
        {
            this.BackItem = this.back.Count > 0 ? this.back.Peek() : default(T);
            this.ForwardItem = this.forward.Count > 0 ? this.forward.Peek() : default(T);
            if (this.changed != null)
            {
                this.changed(this, new HistoryChangedArgs<T>(this.BackItems, this.ForwardItems));
            }
        }
    }
}
