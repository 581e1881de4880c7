namespace com.mivenia.framework.common.navigation
{
    /// <summary>
    /// Signal a change
    /// </summary>
    public delegate void ChangedEventHandler<T>(HistoryChangedArgs<T> args);
}
