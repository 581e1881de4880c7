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

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableDictionary{TKey,TVal}"/> class over the owner's
        /// dictionary, which reading fills.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <param name="kvp">the dictionary to write and to fill</param>
        /// <param name="keyFactory">makes a key for a node name</param>
        /// <param name="valFactory">makes a value for a node name</param>
        public SerializableDictionary(string nodeName, Dictionary<TKey, TVal> kvp, Func<string, TKey> keyFactory, Func<string, TVal> valFactory)
        {
            this.NodeName = nodeName;
            this.kvp = kvp;
            this.keyFactory = keyFactory;
            this.valFactory = valFactory;
        }
        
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

        /// <summary>
        /// Creates a key and a value by turns: a key first, then the value that belongs to it.
        /// </summary>
        /// <param name="nodeName">the node name</param>
        /// <returns>the new key or value</returns>
        public ISerializable CreateFor(string nodeName)
        {
            if (this.lastReadKey != null && this.lastReadValue == null)
            {
                return this.lastReadValue = this.valFactory(nodeName);
            }

            this.lastReadValue = null;
            return this.lastReadKey = this.keyFactory(nodeName);
        }

        /// <summary>
        /// After load; nothing to do.
        /// </summary>
        public void AfterLoad()
        {
        }

        public Action<ISerializable> DeRefAction
        {
            get
            {
                return entry =>
                    {
                        // The key itself is attached with its value, so its own re-attach is skipped.
                        if (entry == this.lastReadKey)
                        {
                            return;
                        }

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
