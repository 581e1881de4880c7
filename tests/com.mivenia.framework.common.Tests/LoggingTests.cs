/*
 * Tests the logging wrappers against log4net. Each test instance configures the assembly's
 * repository with a fresh MemoryAppender, and Lines reads back only the messages of this class's
 * logger. The tests cover the tracer's entry and exit lines, muting through NoLogContext,
 * forwarding by LogAdapter, and converting a Severity from its name.
 */
using System.ComponentModel;
using System.Linq;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.common.validation;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    /// <summary>
    /// Tests that share the log4net collection do not run at the same time as one another.
    /// </summary>
    [Collection("log4net")]
    public class LoggingTests
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(LoggingTests));
        private readonly MemoryAppender appender = new MemoryAppender();

        public LoggingTests()
        {
            BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(LoggingTests).Assembly), appender);
        }

        private string[] Lines()
        {
            // Filtering by logger name keeps out events from other loggers in the same repository.
            return appender.GetEvents().Where(e => e.LoggerName == typeof(LoggingTests).FullName).Select(e => e.RenderedMessage).ToArray();
        }

        [Fact]
        public void LoggerWritesThroughLog4NetAndTracerWritesEntryAndExit()
        {
            // The tracer writes a line naming the calling method when it is created and another
            // when it is disposed, around the line logged inside.
            using (LogManager.GetTracer(Log))
            {
                Log.InfoFormat("hello {0}", 1);
            }

            var lines = Lines();
            Assert.Equal(3, lines.Length);
            Assert.Contains("LoggerWritesThroughLog4NetAndTracerWritesEntryAndExit", lines[0]);
            Assert.Equal("hello 1", lines[1]);
            Assert.Contains("LoggerWritesThroughLog4NetAndTracerWritesEntryAndExit", lines[2]);
        }

        [Fact]
        public void NoLogContextMutesNamespaceAndNestedContextWritesAgain()
        {
            // Passing true mutes the namespace; a nested context with false lets messages through
            // again, but only until it is disposed.
            using (new NoLogContext("com.mivenia.framework.common.Tests", true))
            {
                Log.Warn("muted");
                using (new NoLogContext("com.mivenia.framework.common.Tests", false))
                {
                    Log.Error("inner");
                }
                Log.Debug("muted again");
            }
            Log.Info("after");

            Assert.Equal(new[] { "inner", "after" }, Lines());
        }

        [Fact]
        public void LogAdapterHandsEachCallToItsLog()
        {
            var adapter = new LogAdapter(Log);
            adapter.Debug("d");
            adapter.DebugFormat("d{0}", 1);
            adapter.Info("i");
            adapter.InfoFormat("i{0}", 2);
            adapter.Warn("w");
            adapter.WarnFormat("w{0}", 3);
            adapter.Error("e");
            adapter.ErrorFormat("e{0}", 4);

            Assert.Same(Log, adapter.Logger);
            // Each level method and its Format variant reach the wrapped log in call order, with
            // the format arguments applied.
            Assert.Equal(new[] { "d", "d1", "i", "i2", "w", "w3", "e", "e4" }, Lines());
        }

        [Fact]
        public void SeverityConvertsFromItsName()
        {
            Assert.Equal(Severity.Warning, TypeDescriptor.GetConverter(typeof(Severity)).ConvertFrom("Warning"));
        }
    }
}
