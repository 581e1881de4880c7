namespace com.mivenia.framework.common.serializing
{
    using System;
    using System.Collections.Generic;

    using logging;

    /// <typeparam name="TKey">
    /// the type of the key used for mapping
    /// </typeparam>
    /// <typeparam name="TVal">
    /// the type of the mapped value
    /// </typeparam>
    public class SerializableDictionary<TKey, TVal> : ISerializable where TKey : class, ISerializable where TVal : class, ISerializable
    {
        /// <summary>
        /// Enthält den letzten gelesenen Key
        /// </summary>
        private TKey lastReadKey;

        /// <summary>
        /// Hällt den letzten gelesenen Value
        /// </summary>
        private TVal lastReadValue;
        private readonly Dictionary<TKey, TVal> kvp;
        private readonly Func<string, TKey> keyFactory;
        private readonly Func<string, TVal> valFactory;
        private string nodeName;
        
        public string NodeName
        {
            get { return this.nodeName; }
            private set { this.nodeName = value; }
        }

        public ObjectVersion Version
        {
            get
            {
                // Always reports 0.0.1, so no version differences are tracked for this container.
                return ObjectVersion.DefaultVersion;
            }
        }

        public Guid Id { get; set; }

        public bool IsEntityList
        {
            get { return false; }
        }

        public IEnumerable<IAttribute> Attributes
        {
            // Contributes no attributes; all content comes from the key and value nodes.
            get { yield break; }
        }

        public IEnumerable<ISerializable> Nodes
        {
            get
            {
                foreach (var pair in this.kvp)
                {
                    // Each pair is emitted as key then value, so readers rely on that alternation
                    // to rebuild the pairs.
                    yield return pair.Key;
                    yield return pair.Value;
                }
            }
        }

        public Action<ISerializable> DeRefAction
        {
            get
            {
                return entry =>
                    {
                        // Pairs the incoming value with the last key read, so a key has to be read
                        // before its value; a repeated key replaces the earlier value instead of
                        // throwing.
                        if (kvp.ContainsKey(lastReadKey))
                        {
                            kvp[this.lastReadKey] = (TVal)entry;
                        }
                        else
                        {
                            // Throws when no key has been read yet, because Dictionary rejects a
                            // null key.
                            kvp.Add(this.lastReadKey, (TVal)entry);
                        }
                    };
            }
        }

        private static Func<KeyValuePair<TKey, TVal>, TKey> keyFetcher = pair => pair.Key;
    }
}
