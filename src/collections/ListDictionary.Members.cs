namespace com.mivenia.framework.common.collections
{
    using System.Collections;
    using System.Collections.Generic;

    public partial class ListDictionary<TKey, TValue>
    {
        /// <summary>
        /// Initializes a new, empty instance of the <see cref="ListDictionary{TKey, TValue}"/> class.
        /// </summary>
        public ListDictionary()
        {
            internalDictionary = new Dictionary<TKey, List<TValue>>();
        }

        /// <summary>
        /// Adds a value list for a new key.
        /// </summary>
        public void Add(TKey key, List<TValue> value)
        {
            internalDictionary.Add(key, value);
        }

        /// <summary>
        /// Determines whether the key is stored.
        /// </summary>
        public bool ContainsKey(TKey key)
        {
            return internalDictionary.ContainsKey(key);
        }

        /// <summary>
        /// Removes the key with its value list.
        /// </summary>
        public bool Remove(TKey key)
        {
            return internalDictionary.Remove(key);
        }

        /// <summary>
        /// Gets the value list of the key, if stored.
        /// </summary>
        public bool TryGetValue(TKey key, out List<TValue> value)
        {
            return internalDictionary.TryGetValue(key, out value);
        }

        /// <summary>
        /// Removes all keys and their value lists.
        /// </summary>
        public void Clear()
        {
            internalDictionary.Clear();
        }

        void ICollection<KeyValuePair<TKey, List<TValue>>>.Add(KeyValuePair<TKey, List<TValue>> item)
        {
            ((ICollection<KeyValuePair<TKey, List<TValue>>>)internalDictionary).Add(item);
        }

        bool ICollection<KeyValuePair<TKey, List<TValue>>>.Contains(KeyValuePair<TKey, List<TValue>> item)
        {
            return ((ICollection<KeyValuePair<TKey, List<TValue>>>)internalDictionary).Contains(item);
        }

        void ICollection<KeyValuePair<TKey, List<TValue>>>.CopyTo(KeyValuePair<TKey, List<TValue>>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, List<TValue>>>)internalDictionary).CopyTo(array, arrayIndex);
        }

        bool ICollection<KeyValuePair<TKey, List<TValue>>>.Remove(KeyValuePair<TKey, List<TValue>> item)
        {
            return ((ICollection<KeyValuePair<TKey, List<TValue>>>)internalDictionary).Remove(item);
        }

        /// <summary>
        /// Enumerates the keys with their value lists.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, List<TValue>>> GetEnumerator()
        {
            return internalDictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
