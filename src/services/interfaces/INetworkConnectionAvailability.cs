using com.mivenia.framework.common.web;

namespace com.mivenia.framework.common.services.interfaces
{
    /// <summary>
    /// Get network availability
    /// </summary>
    public interface INetworkConnectionAvailability : ITechnicalService, IApplicationService
    {
        /// <summary>
        /// Get or set the application online state
        /// </summary>
        bool IsOnline { get; set; }

        /// <summary>
        /// Network status change event
        /// </summary>
        event OnlineStateChanged OnlineStateChangedEvent;
    }
}
