/*
 * Tests of the logging classes. A text line reaches a file sink only when its level is within the
 * source's maximum; a file name given without a folder is written in the current directory with a
 * numeric suffix; and an event that carries a notify flag reaches event sinks through the overload
 * that takes it.
 */
using System;
using System.IO;
using Utiles.Log;
using Xunit;

namespace JalleLiaConfig.Tests
{
    public class LogTests
    {
        [Fact]
        public void FileLogSinkReceivesLinesUpToTheSourceLevel()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            var manager = new LogManager();
            // The second argument is 1 here and 2 in the next test. With 1, the path is read back
            // exactly as given, and with 2 the test expects the name to carry the suffix .0.
            var sink = new FileLogSink(path, 1);
            manager.AddTextLogSink(sink);
            var log = new DefaultLogSource(manager, "Prueba");
            log.CurrentMaximumLogLevel = MaximumLogLevel.Info;

            log.WriteTextLine(MessageLogLevel.Information, "shown");
            // Debug is above the Info maximum set on the source, so this line must not reach the
            // file.
            log.WriteTextLine(MessageLogLevel.Debug, "hidden");
            // A critical event is expected in the text file as well, next to the plain lines.
            log.WriteEvent(EventLevel.Critical, "fatal", "also shown");
            // Closed before reading, so that the test reads the finished file and can then delete
            // it.
            sink.Close();

            string text = File.ReadAllText(path);
            File.Delete(path);
            Assert.Contains(":Prueba:4: shown", text);
            Assert.DoesNotContain("hidden", text);
            Assert.Contains("also shown", text);
        }

        [Fact]
        public void SeveralFilesNamedWithoutAFolderAreWrittenInTheCurrentOne()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string current = Environment.CurrentDirectory;
            // The current directory belongs to the whole process, so the finally block puts it
            // back even when an assertion fails.
            Environment.CurrentDirectory = folder;
            try
            {
                var sink = new FileLogSink("prueba.log", 2);
                sink.WriteText("line");
                sink.Close();
                Assert.Equal("line", File.ReadAllText(Path.Combine(folder, "prueba.log.0")));
            }
            finally
            {
                Environment.CurrentDirectory = current;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Records which WriteEvent overload ran: null for the one without a notify argument,
        /// otherwise the flag that was passed.
        /// </summary>
        private class EventSink : IEventLogSink
        {
            internal bool? Notify;

            public void WriteEvent(EventLevel t, string identificador, string description, string text, DateTime utc)
            {
                Notify = null;
            }

            public void WriteEvent(EventLevel t, string identificador, string description, string text, DateTime utc, bool notify)
            {
                Notify = notify;
            }
        }

        [Fact]
        public void EventsReachTheEventSinksWithTheirNotifyFlag()
        {
            var manager = new LogManager();
            var sink = new EventSink();
            manager.AddEventLogSink(sink);
            var log = new DefaultLogSource(manager, "Prueba");
            log.WriteEvent(EventLevel.Error, "error", "text", true);
            // True means the overload with the flag was called and was given true.
            Assert.True(sink.Notify);
        }
    }
}
