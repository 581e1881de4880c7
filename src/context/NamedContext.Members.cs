using System.Collections.Generic;

namespace com.mivenia.framework.common.context
{
    public partial class NamedContext
    {
        /// <summary>
        /// Sets the referrer's flag of the given name until Dispose; nested contexts count up.
        /// </summary>
        public NamedContext(object referrer, string context)
        {
            this.referrer = referrer;
            this.context = context;
            IDictionary<string, int> flags;
            if (!contexts.TryGetValue(referrer, out flags))
            {
                flags = new Dictionary<string, int>();
                contexts[referrer] = flags;
            }

            int count;
            flags.TryGetValue(context, out count);
            flags[context] = count + 1;
        }

        /// <summary>
        /// Whether a context of the given name is open for the referrer.
        /// </summary>
        public static bool IsSet(object referrer, string context)
        {
            IDictionary<string, int> flags;
            return contexts.TryGetValue(referrer, out flags) && flags.ContainsKey(context);
        }

        /// <summary>
        /// Counts the flag down and clears it when its last context ends.
        /// </summary>
        public void Dispose()
        {
            IDictionary<string, int> flags = contexts[this.referrer];
            if (--flags[this.context] == 0)
            {
                flags.Remove(this.context);
                if (flags.Count == 0)
                {
                    contexts.Remove(this.referrer);
                }
            }
        }
    }
}
