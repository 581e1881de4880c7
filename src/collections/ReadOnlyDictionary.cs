/*
 * Wraps an IDictionary by reference and exposes it without changes. Lookups, counts, key and value
 * collections and enumeration go to the wrapped dictionary, while every member that would add,
 * replace, remove or clear throws NotSupportedException. Changes made directly to the wrapped
 * dictionary show through the wrapper.
 */
namespace com.mivenia.framework.common.collections
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides a ReadOnlyDictionary.
    /// </summary>
    /// <typeparam name="TKey">
    /// The type of the key.
    /// </typeparam>
    /// <typeparam name="TValue">
    /// The type of the stored value.
    /// </typeparam>
    public class ReadOnlyDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// The wrapped dictionary object.
        /// </summary>
        private readonly IDictionary<TKey, TValue> dictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyDictionary{TKey, TValue}"/> class over the given dictionary.
        /// </summary>
        /// <param name="dictionary">The dictionary to wrap.</param>
        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
        {
            // There is no null check and no copy: the reference is kept as given, so a null
            // dictionary fails only when a member is first used.
            this.dictionary = dictionary;
        }
        
        public ICollection<TKey> Keys
        {
            get
            {
                // Returns whatever collection the wrapped dictionary returns; no snapshot is taken
                // here.
                return dictionary.Keys;
            }
        }

        public ICollection<TValue> Values
        {
            get
            {
                return dictionary.Values;
            }
        }

        public TValue this[TKey key]
        {
            get
            {
                // A missing key fails the same way the wrapped dictionary's indexer does;
                // TryGetValue through the interface avoids that.
                return dictionary[key];
            }

            set
            {
                // The setter compiles but always throws, so assignments are caught only at run
                // time.
                throw new NotSupportedException("The readonly dictionary doesn't allow setting of entries");
            }
        }

        public int Count
        {
            get
            {
                return dictionary.Count;
            }
        }

        /// <summary>
        /// Reports true through ICollection, so generic callers can tell before calling Add, Remove
        /// or Clear.
        /// </summary>
        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly
        {
            get { return true; }
        }
        
        #region NotUsed

        /// <summary>
        /// The mutating members are explicit interface implementations, so they are hidden on the
        /// class and reachable only through the interfaces, where they throw.
        /// </summary>
        void IDictionary<TKey, TValue>.Add(TKey key, TValue value)
        {
            throw new NotSupportedException("The readonly dictionary doesn't allow adding of entries");
        }

        bool IDictionary<TKey, TValue>.ContainsKey(TKey key)
        {
            // The read members in this region still delegate to the wrapped dictionary.
            return dictionary.ContainsKey(key);
        }

        bool IDictionary<TKey, TValue>.Remove(TKey key)
        {
            throw new NotSupportedException("The readonly dictionary doesn't allow removing of entries");
        }

        bool IDictionary<TKey, TValue>.TryGetValue(TKey key, out TValue value)
        {
            return dictionary.TryGetValue(key, out value);
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException("The readonly dictionary doesn't allow new entries");
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Clear()
        {
            throw new NotSupportedException("The readonly dictionary doesn't allow clearing of entries");
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            return dictionary.Contains((item));
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            dictionary.CopyTo(array, arrayIndex);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException("The readonly dictionary doesn't allow removing of entries");
        }

        IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
        {
            // Enumeration uses the wrapped dictionary's enumerator, so changing that dictionary
            // during a loop behaves as it would there.
            return dictionary.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.dictionary.GetEnumerator();
        }

        #endregion
    }
}
