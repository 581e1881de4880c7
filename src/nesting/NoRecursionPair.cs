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
