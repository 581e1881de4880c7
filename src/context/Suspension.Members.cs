using System;

namespace com.mivenia.framework.common.context
{
    public partial class Suspension
    {
        /// <summary>
        /// Runs change(false) at once and change(true) on Dispose.
        /// </summary>
        public Suspension(Action<bool> change)
        {
            this.change = change;
            change(false);
        }

        /// <summary>
        /// Runs unset() at once and set() on Dispose.
        /// </summary>
        public Suspension(Action unset, Action set)
        {
            this.set = set;
            unset();
        }

        /// <summary>
        /// Restores the state.
        /// </summary>
        public void Dispose()
        {
            if (this.change != null)
            {
                this.change(true);
            }
            else
            {
                this.set();
            }
        }
    }
}
