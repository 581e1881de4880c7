namespace com.mivenia.framework.common.collections
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using logging;

    /// <summary>
    /// A dictionary class for storing 1-N relationships, i.e. in a classical example 1-N authors have his works.
    /// => Dictionary(Author, List of Work)
    /// </summary>
    /// <typeparam name="TKey">
    /// Type of the key. More exactly: has not really to be a type, it can also be any object (even a collectioN!) acting as a distinct key. 
    /// </typeparam>
    /// <typeparam name="TValue">
    /// The list type for the (1-N) relation
    /// </typeparam>
    public partial class ListDictionary<TKey, TValue> : IDictionary<TKey, List<TValue>>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ListDictionary<TKey, TValue>));

        private readonly Dictionary<TKey, List<TValue>> internalDictionary;

        /// <summary>
        /// Gets the number of values stored (leave out the keys).
        /// </summary>
        public int Count
        {
            get
            {
                // Sums the elements of every list, so a key with an empty list adds 0 and Count
                // can be lower than the number of keys.
                int count = 0;
                foreach (var tValueList in internalDictionary.Values)
                {
                    count += tValueList.Count;
                }
                return count;
            }
        }
        
        bool ICollection<KeyValuePair<TKey, List<TValue>>>.IsReadOnly
        {
            get { return false; }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="List{TValue}"/> with the specified key.
        /// </summary>
        public List<TValue> this[TKey key]
        {
            get 
            { 
                // Throws KeyNotFoundException for a missing key instead of returning an empty
                // list.
                return internalDictionary[key]; 
            }
            
            set 
            { 
                // Replaces the whole list for the key; the list is stored by reference, not
                // copied.
                internalDictionary[key] = value; 
            }
        }        
        
        /// <summary>
        /// Gets all available keys.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                return internalDictionary.Keys;
            }
        }
        
        /// <summary>
        /// Gets all value lists.
        /// </summary>
        ICollection<List<TValue>> IDictionary<TKey, List<TValue>>.Values
        {
            get
            {
                // Returns the stored lists themselves, so changes made to them show up in the
                // dictionary.
                return internalDictionary.Values;
            }
        }

        /// <summary>
        /// Gets all values of all lists in one list.
        /// </summary>
        public List<TValue> Values
        {
            get
            {
                // Built fresh on every call, so changing it leaves the stored lists unchanged; the
                // initial capacity is the total from Count.
                var completeList = new List<TValue>(Count);

                foreach (var values in internalDictionary.Values)
                {
                    completeList.AddRange(values);
                }

                return completeList;
            }
        }
    }
}
