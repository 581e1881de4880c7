/*
 * Wraps log4net loggers in a framework log that drops every call while a NoLogContext mutes a
 * prefix of the logger's name. It also offers a disposable tracer that writes a debug line when a
 * method is entered and another when the tracer is disposed. GetLogger builds a new wrapper on
 * each call.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace com.mivenia.framework.common.logging
{
    /// <summary>
    /// Hands out the logs of the framework, backed by log4net
    /// </summary>
    public static class LogManager
    {
        /// <summary>
        /// Get the log named after the given type
        /// </summary>
        public static ILog GetLogger(Type type)
        {
            return new Log4NetLog(log4net.LogManager.GetLogger(type));
        }

        /// <summary>
        /// Writes a debug line naming the calling method now and another one on Dispose
        /// </summary>
        public static IDisposable GetTracer(ILog log)
        {
            // StackFrame(1) skips GetTracer's own frame, so the traced method is the one that
            // called GetTracer.
            return new Tracer(log, new StackFrame(1).GetMethod());
        }

        private class Tracer : IDisposable
        {
            private readonly ILog log;
            private readonly string method;

            public Tracer(ILog log, MethodBase method)
            {
                this.log = log;
                // Built once, so with a method Run on class Worker both lines name "Worker.Run".
                this.method = method.DeclaringType.Name + "." + method.Name;
                log.DebugFormat("Enter {0}", this.method);
            }

            public void Dispose()
            {
                log.DebugFormat("Leave {0}", method);
            }
        }

        private class Log4NetLog : ILog
        {
            private readonly log4net.ILog log;

            public Log4NetLog(log4net.ILog log)
            {
                this.log = log;
            }

            private bool Muted
            {
                // Checked on every call, so a NoLogContext opened after this wrapper was made
                // still mutes it.
                get { return NoLogContext.IsMuted(log.Logger.Name); }
            }

            public void Debug(object message) { if (!Muted) log.Debug(message); }

            public void DebugFormat(string format, params object[] parameters) { if (!Muted) log.DebugFormat(format, parameters); }

            public void Info(object message) { if (!Muted) log.Info(message); }

            public void InfoFormat(string format, params object[] parameters) { if (!Muted) log.InfoFormat(format, parameters); }

            public void Warn(object message) { if (!Muted) log.Warn(message); }

            public void WarnFormat(string format, params object[] parameters) { if (!Muted) log.WarnFormat(format, parameters); }

            public void Error(object message) { if (!Muted) log.Error(message); }

            public void ErrorFormat(string format, params object[] parameters) { if (!Muted) log.ErrorFormat(format, parameters); }
        }
    }
}
