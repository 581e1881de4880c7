using System;

namespace com.mivenia.framework.common.context
{
    /// <summary>
    /// Volatile fields, using no magic strings
    /// Usage:
    /// 
    /// using (null + yourvariable)
    ///     // whatever
    ///  
    /// or:
    /// 
    /// using (new Suspension(yourvariable))
    ///     // whatever
    /// 
    /// or:
    /// 
    /// using (new Suspension(() => yourvariable = false, () => yourvariable = true)
    ///     // whatever
    /// </summary>
    public partial class Suspension : IDisposable
    {
        /// <summary>
        /// Receives the flag value to apply, for example false on entry and true on exit.
        /// </summary>
        private readonly Action<bool> change;
        /// <summary>
        /// Action run to restore the state.
        /// </summary>
        private readonly Action set;
    }
}
