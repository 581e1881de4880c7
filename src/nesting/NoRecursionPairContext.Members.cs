namespace com.mivenia.framework.common.nesting
{
    internal partial class NoRecursionPairContext<T>
    {
        /// <summary>
        /// Context of a pair that parentPair has blocked.
        /// </summary>
        internal NoRecursionPairContext(T myself, T other, NoRecursionPair<T> parentPair)
        {
            this.myself = myself;
            this.other = other;
            this.parentPair = parentPair;
        }

        /// <summary>
        /// Removes the pair from parentPair's blocking set.
        /// </summary>
        public void Dispose()
        {
            this.parentPair.Release(this.myself, this.other);
        }
    }
}
