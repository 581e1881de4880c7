namespace com.mivenia.framework.common.context
{
    public partial class SimpleContext
    {
        /// <summary>
        /// Sets the flag of the given name until Dispose; nested contexts of one name count up.
        /// </summary>
        public SimpleContext(string context)
        {
            this.context = context;
            int count;
            contexts.TryGetValue(context, out count);
            contexts[context] = count + 1;
        }

        /// <summary>
        /// Whether a context of the given name is open.
        /// </summary>
        public static bool IsSet(string context)
        {
            return contexts.ContainsKey(context);
        }

        /// <summary>
        /// Counts the flag down and clears it when its last context ends.
        /// </summary>
        public void Dispose()
        {
            if (--contexts[this.context] == 0)
            {
                contexts.Remove(this.context);
            }
        }
    }
}
