using System;
using System.Collections.Generic;

namespace com.mivenia.framework.common.context
{
    /// <summary>
    /// Valued context
    /// Store or retrieve objects (of the specified value type)
    /// Although it's possible to use NamedContext for that, this class allows
    /// for a more readable way of doing this
    /// 
    /// Usage:
    /// 
    /// using (new ValuedContext(this, "RenderingContext"))
    ///     // whatever
    ///  
    /// or:
    /// 
    /// using (new ValuedContext"RenderingContext"))
    ///     // whatever
    /// 
    /// or:
    /// 
    /// using (var v = new ValuedContext)
    /// {
    ///     v.Value = 5;
    ///     // whatever
    /// }
    /// 
    /// or:
    /// 
    /// var context = new ValuedContext;
    /// using (context.SetValue(6, instance of this, "nameOfYourContext"))
    /// with
    /// context.Value
    /// </summary>
    public partial class ValuedContext<TVal> : IDisposable
    {
        /// <summary>
        /// Name of the value slot within the referrer.
        /// </summary>
        private readonly string context;
        private readonly object referrer;

        /// <summary>
        /// Contexts
        /// Referrer is the object that referrs to a (global, static) context
        /// </summary>
        private static readonly IDictionary<object, IDictionary<string, Stack<TVal>>> contexts =
            new Dictionary<object, IDictionary<string, Stack<TVal>>>();
    }
}
