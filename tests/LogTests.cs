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
            var sink = new FileLogSink(path, 1);
            manager.AddTextLogSink(sink);
            var log = new DefaultLogSource(manager, "Prueba");
            log.CurrentMaximumLogLevel = MaximumLogLevel.Info;

            log.WriteTextLine(MessageLogLevel.Information, "shown");
            log.WriteTextLine(MessageLogLevel.Debug, "hidden");
            log.WriteEvent(EventLevel.Critical, "fatal", "also shown");
            sink.Close();

            string text = File.ReadAllText(path);
            File.Delete(path);
            Assert.Contains(":Prueba:4: shown", text);
            Assert.DoesNotContain("hidden", text);
            Assert.Contains("also shown", text);
        }
    }
}
