/*
 * Declares a callback signature that receives a single online-state flag.
 */
using System.Net.NetworkInformation;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common
{
    public delegate void DomainOnlineStateChanged(bool bIsOnline);
}
