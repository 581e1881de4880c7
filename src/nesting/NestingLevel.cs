using System.Collections.Generic;

namespace com.mivenia.framework.common.nesting
{
    /// <summary>
    /// Nesting level context
    /// </summary>
    /// <typeparam name="T">
    /// The object instance to hold the nesting level
    /// </typeparam>
    /// <remarks>
    /// You have an object and need to find out how deep it is nested, e.g. for tab stopping
    /// </remarks>
    public class NestingLevel<T> where T : class
    {
        /// <summary>
        /// Depth per object instance; T is a reference type so it can serve as the dictionary key.
        /// </summary>
        private readonly IDictionary<T, int> level;
    }
}
