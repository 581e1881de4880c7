using System;
using System.Collections.Generic;

namespace com.mivenia.framework.common.context
{
    /// <summary>
    /// Simple, non re-enterable context for string name flags
    /// 
    /// Usage:
    /// 
    /// using (null + "your unique string name")
    ///     // whatever
    ///  
    /// or:
    /// 
    /// using (new SimpleContext("todo"))
    ///     // whatever
    /// </summary>
    public partial class SimpleContext : IDisposable
    {
        /// <summary>
        /// Global context
        /// </summary>
        private static readonly IDictionary<string, int> contexts = new Dictionary<string, int>();
        /// <summary>
        /// Key into the static contexts dictionary.
        /// </summary>
        private readonly string context;
    }
}
