using System;
using System.Diagnostics;
using System.IO;
using Utiles.Gettext;
using Xunit;

namespace JalleLiaConfig.Tests
{
    public class MoReaderTests
    {
        /// <summary>
        /// Compiles a .po text with Debian's msgfmt and returns the path of the .mo file.
        /// </summary>
        internal static string Msgfmt(string po)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "t.po"), po);
            var p = Process.Start(new ProcessStartInfo("msgfmt", "-o t.mo t.po") { WorkingDirectory = dir, UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            return Path.Combine(dir, "t.mo");
        }

        [Fact]
        public void ReadsTranslationsAndContexts()
        {
            string mo = Msgfmt("msgid \"\"\nmsgstr \"Content-Type: text/plain; charset=UTF-8\\n\"\n\n" +
                               "msgid \"&File\"\nmsgstr \"&Archivo\"\n\n" +
                               "msgctxt \"Pointer speed\"\nmsgid \"Fast\"\nmsgstr \"Rápida\"\n");
            var reader = new MoReader();
            reader.Read(mo);
            Assert.Equal("&Archivo", reader.T("&File"));
            Assert.Equal("Rápida", reader.TC("Fast", "Pointer speed"));
            Assert.Equal("Fast", reader.T("Fast"));
            Assert.Equal("&Exit", reader.T("&Exit"));
        }

        [Fact]
        public void RefusesFilesThatAreNotCatalogues()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "this is not a catalogue");
            Assert.Throws<Exception>(() => new MoReader().Read(path));
            File.WriteAllBytes(path, new byte[] { 0x95, 0x04, 0x12, 0xde, 0, 0, 0, 0, 0, 0, 0, 0 });
            Assert.Throws<Exception>(() => new MoReader().Read(path));
            File.Delete(path);
        }
    }
}
