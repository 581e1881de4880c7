using System;
using System.Collections.Generic;

namespace com.mivenia.framework.common.context
{
    /// <summary>
    /// Named context, can be used in combination with standard contexts if
    /// multiple flags of the given name are necessary (i.e. multiple entities
    /// that try to lock actions)
    /// Usage:
    /// 
    /// using (null + [Your order lock])
    ///     // whatever
    ///  
    /// or:
    /// 
    /// using (new NamedContext(this, [Your order lock]))
    ///     // whatever
    /// </summary>
    public partial class NamedContext : IDisposable
    {
        /// <summary>
        /// Name of the flag within the referrer's set of flags.
        /// </summary>
        private readonly string context;
        private readonly object referrer;

        /// <summary>
        /// Contexts
        /// Referrer is the object that referrs to a (global, static) context
        /// </summary>
        private static readonly IDictionary<object, IDictionary<string, int>> contexts =
            new Dictionary<object, IDictionary<string, int>>();
    }
}
