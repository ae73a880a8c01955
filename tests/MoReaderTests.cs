/*
 * Checks that MoReader.Read refuses both a text file and a twelve-byte file of set bytes. xUnit's
 * Assert.Throws requires exactly Exception, not a subclass.
 */
using System;
using System.IO;
using Utiles.Gettext;
using Xunit;

namespace JalleLiaConfig.Tests
{
    public class MoReaderTests
    {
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
