using System;
using System.Collections.Generic;

using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common
{
    /// <summary>
    /// Scope for properties
    /// </summary>
    public partial class Scope : IDisposable
    {
        /// <summary>
        /// When something is invalid, dump a stack trace for easy debugging
        /// </summary>
        private static readonly ILog log = LogManager.LogManagerInstance.GetLogger(typeof(Scope));
        /// <summary>
        /// Properties with their saved values, so they can be put back when the scope ends.
        /// </summary>
        private readonly List<StoredProperty> storedProperties;

        /// <summary>
        /// Named scopes
        /// </summary>
        private static readonly Dictionary<string, Scope> scopes = new Dictionary<string, Scope>();

        /// <summary>
        /// Property + value
        /// </summary>
        private class StoredProperty
        {
            /// <summary>
            /// Accessor, saved value and owning object together identify one property to restore.
            /// </summary>
            private readonly PropertyAccessor propertyAccessor;
            private readonly object value;
            private readonly object o;
        }
    }
}
