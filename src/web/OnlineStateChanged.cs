namespace com.mivenia.framework.common.web
{
    /// <summary>
    /// Signals a change of the online state
    /// </summary>
    /// <param name="isOnline">The new online state</param>
    public delegate void OnlineStateChanged(bool isOnline);
}
