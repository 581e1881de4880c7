using System;
using System.Collections.Generic;

namespace com.mivenia.framework.common.nesting
{
    /// <summary>
    /// Context that stops recursion of two objects, for example, if you have two forms
    /// and you try to open a third one by the one and the first one loosing focus when
    /// the second one` is opened, you can use this context to stop recursive display
    /// </summary>
    public class NoRecursionPair<T> where T : class
    {
        /// <summary>
        /// For each object, the set of objects that are blocked from it while a pair context is
        /// open.
        /// </summary>
        private readonly IDictionary<T, HashSet<T>> blockingQueues;

        /// <summary>
        /// Initializes a new instance of the <see cref="NoRecursionPair{T}"/> class.
        /// </summary>
        public NoRecursionPair()
        {
            this.blockingQueues = new Dictionary<T, HashSet<T>>();
        }

        /// <summary>
        /// Blocks other from myself until the returned context is disposed.
        /// </summary>
        public IDisposable Enter(T myself, T other)
        {
            HashSet<T> blocked;
            if (!this.blockingQueues.TryGetValue(myself, out blocked))
            {
                blocked = new HashSet<T>();
                this.blockingQueues[myself] = blocked;
            }

            blocked.Add(other);
            return new NoRecursionPairContext<T>(myself, other, this);
        }

        /// <summary>
        /// Whether other is blocked from myself.
        /// </summary>
        public bool IsBlocked(T myself, T other)
        {
            HashSet<T> blocked;
            return this.blockingQueues.TryGetValue(myself, out blocked) && blocked.Contains(other);
        }

        /// <summary>
        /// Removes the pair from the blocking sets.
        /// </summary>
        internal void Release(T myself, T other)
        {
            HashSet<T> blocked = this.blockingQueues[myself];
            blocked.Remove(other);
            if (blocked.Count == 0)
            {
                this.blockingQueues.Remove(myself);
            }
        }
    }

    /// <summary>
    /// The no recursion actual context
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal partial class NoRecursionPairContext<T> : IDisposable where T : class
    {
        /// <summary>
        /// Pair registered on entry, which must be removed from parentPair's blocking set when the
        /// context is disposed.
        /// </summary>
        private readonly T myself;
        private readonly T other;
        private readonly NoRecursionPair<T> parentPair;
    }
}
