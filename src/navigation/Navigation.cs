namespace com.mivenia.framework.common.navigation
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines the arguments passed through the navigation event mechanism.
    /// </summary>
    /// <typeparam name="T">
    /// the type of the navigation history
    /// </typeparam>
    public delegate void ChangedEventHandler<T>(NavigationHistory<T> history, HistoryChangedArgs<T> args);

    /// <summary>
    /// hosts all navigation events
    /// </summary>
    /// <typeparam name="T">
    /// the type of the navigation history
    /// </typeparam>
    public class HistoryChangedArgs<T>
    {
        private IEnumerable<T> forwardItems;
        private IEnumerable<T> backItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryChangedArgs{T}"/> class.
        /// </summary>
        /// <param name="backItems">the back items of the history</param>
        /// <param name="forwardItems">the forward items of the history</param>
        public HistoryChangedArgs(IEnumerable<T> backItems, IEnumerable<T> forwardItems)
        {
            this.BackItems = backItems;
            this.ForwardItems = forwardItems;
        }

        /// <summary>
        /// Gets the ht collection of back items (ie. the users steps BEFORE the last jup).
        /// </summary>
        public IEnumerable<T> BackItems
        {
            // Both collections are set only inside this class; handlers read but do not replace
            // them.
            get { return this.backItems; }
            private set { this.backItems = value; }
        }

        /// <summary>
        /// Gets the ht collection of forward items (ie. the users steps AFTER the last jup).
        /// </summary>
        public IEnumerable<T> ForwardItems
        {
            get { return this.forwardItems; }
            private set { this.forwardItems = value; }
        }
    }
}
