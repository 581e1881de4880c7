/*
 * Implements IRootServiceManager, keeping its services in one read-only ServiceNode field and
 * exposing ServiceRegisteredEvent to subscribers.
 */
using com.mivenia.framework.common.services.interfaces;

namespace com.mivenia.framework.common.services
{
    public partial class DefaultRootServiceManager : IRootServiceManager
    {
        private readonly ServiceNode serviceNode;

        public event ServiceRegistered ServiceRegisteredEvent;
    }
}
