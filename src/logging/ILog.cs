/*
 * Declares the logging calls the framework hands out: a plain and a format variant for each of
 * four levels, the format variant taking params values.
 */
namespace com.mivenia.framework.common.logging
{
    /// <summary>
    /// A log, as handed out by <see cref="LogManager.GetLogger"/>
    /// </summary>
    public interface ILog
    {
        void Debug(object message);

        void DebugFormat(string format, params object[] parameters);

        void Info(object message);

        void InfoFormat(string format, params object[] parameters);

        void Warn(object message);

        void WarnFormat(string format, params object[] parameters);

        void Error(object message);

        void ErrorFormat(string format, params object[] parameters);
    }
}
