/*
 * Checks MiveniaException and its Message: the exception text comes from the message's
 * FormattedMessage, and Raise reports the exception through the static ExceptionRaisedEvent.
 * Thrown really throws and catches the exception, so it carries a stack trace from that method.
 * The last test compares AssemblyHelper with attributes read directly from the entry assembly, or
 * from the helper's own assembly when there is no entry assembly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.mivenia.framework.common.exception;
using com.mivenia.framework.common.message;
using com.mivenia.framework.common.messagecode;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class MessageTests
    {
        [Fact]
        public void ExceptionReportsFormattedMessageOfItsMessage()
        {
            // The trailing argument is kept in Values, and the code constant gives the code string
            // checked below.
            var message = new Message(MessageCodes.Application.CONFIGURATION_FAILED, MessageCategory.Error, "app.config");
            message.FormattedMessage = "Configuration app.config failed";
            var exception = new MiveniaException(message);

            Assert.Equal("Configuration app.config failed", exception.Message);
            Assert.Same(message, exception.CoreMessage);
            Assert.Equal("Application_0003", exception.CoreMessage.MessageCode);
            Assert.Equal(new[] { "app.config" }, exception.CoreMessage.Values);
        }

        [Fact]
        public void RaiseReportsOnceAndLeavesOutStackTraceOnRequest()
        {
            var reports = new List<Tuple<string, Message>>();
            MiveniaException.ExceptionRaisedEventHandler handler = (trace, m) => reports.Add(Tuple.Create(trace, m));
            // Both exceptions are created before subscribing, so only the Raise calls can add
            // reports.
            var withTrace = Thrown(false);
            var withoutTrace = Thrown(true);
            MiveniaException.ExceptionRaisedEvent += handler;
            try
            {
                withTrace.Raise();
                // Raising the same exception a second time adds no report.
                withTrace.Raise();
                withoutTrace.Raise();
            }
            finally
            {
                MiveniaException.ExceptionRaisedEvent -= handler;
            }

            // The event is static, so reports from other tests that ran in the meantime are
            // removed before counting.
            reports.RemoveAll(r => r.Item2 != withTrace.CoreMessage && r.Item2 != withoutTrace.CoreMessage);
            Assert.Equal(2, reports.Count);
            Assert.Same(withTrace.CoreMessage, reports[0].Item2);
            // The reported trace names Thrown, the method where the exception was thrown.
            Assert.Contains(nameof(Thrown), reports[0].Item1);
            Assert.Same(withoutTrace.CoreMessage, reports[1].Item2);
            // With WithOutStackTrace set, the handler receives null instead of a trace.
            Assert.Null(reports[1].Item1);
        }

        private static MiveniaException Thrown(bool withOutStackTrace)
        {
            try
            {
                throw new MiveniaException(new Message(MessageCodes.Application.CONFIGURATION_FAILED, MessageCategory.Error)) { WithOutStackTrace = withOutStackTrace };
            }
            catch (MiveniaException e)
            {
                return e;
            }
        }

        [Fact]
        public void AssemblyHelperReadsItsAssembly()
        {
            var assembly = Assembly.GetEntryAssembly() ?? typeof(AssemblyHelper).Assembly;

            Assert.Equal(assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product, AssemblyHelper.AssemblyProduct);
            Assert.Equal(assembly.GetName().Version.ToString(), AssemblyHelper.AssemblyVersion);
        }
    }
}
