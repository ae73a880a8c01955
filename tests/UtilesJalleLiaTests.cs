/*
 * Checks two parts of the device support: loading an Intel HEX file into the memory regions of a
 * device map, and where JalleLia feature reports keep their trailer of length, part and code. Load
 * writes the given records to a temporary file and deletes it even when loading throws.
 */
using System;
using System.IO;
using Utiles.Hid;
using Utiles.JalleLia;
using Xunit;
using static Utiles.JalleLia.MicrochipBootloader;

namespace JalleLiaConfig.Tests
{
    public class UtilesJalleLiaTests
    {
        /// <summary>
        /// One byte per address, with 0x20 bytes of program memory at 0 and 0x0E bytes of
        /// configuration bits at 0x300000.
        /// </summary>
        private static readonly MicrochipDeviceMemoryMap Map = new MicrochipDeviceMemoryMap(DeviceFamily.PIC18, 1, 56, new[] {
            new MemoryRegionDescriptor(MemoryRegionType.ProgramMemory, 0x0000, 0x20),
            new MemoryRegionDescriptor(MemoryRegionType.ConfigBits, 0x300000, 0x0E) });

        private static MicrochipMemoryRegion[] Load(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            try { return LoadHexFile(path, Map); }
            finally { File.Delete(path); }
        }

        [Fact]
        public void LoadHexFilePlacesRecordsInTheirRegionsAndRefusesABadChecksum()
        {
            // The first record puts four bytes at 0x10. The extended linear address record sets
            // the upper address to 0x0030, so the next record's offset 1 lands at 0x300001, byte 1
            // of the configuration region. Bytes no record writes read 0xFF.
            var regions = Load(":04001000DEADBEEFB4", ":020000040030CA", ":020001001234B7", ":00000001FF");

            Assert.Equal(new byte[] { 0xFF, 0xDE, 0xAD, 0xBE, 0xEF, 0xFF }, new ArraySegment<byte>(regions[0].Data, 0x0F, 6));
            Assert.Equal(new byte[] { 0xFF, 0x12, 0x34, 0xFF }, new ArraySegment<byte>(regions[1].Data, 0, 4));
            // The same first record with its checksum one higher is refused.
            Assert.Throws<Exception>(() => Load(":04001000DEADBEEFB5", ":00000001FF"));

            // Two bytes for each address: a region of 0x10 addresses holds 0x20 bytes.
            var twoBytes = new MicrochipDeviceMemoryMap(DeviceFamily.PIC24, 2, 56, new[] { new MemoryRegionDescriptor(MemoryRegionType.ProgramMemory, 0x0000, 0x10) });
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { ":04001800DEADBEEFAC", ":00000001FF" });
            regions = LoadHexFile(path, twoBytes);
            File.Delete(path);
            // Record address 0x18 lands at data offset 0x18, inside the region's 0x20 bytes.
            Assert.Equal(new byte[] { 0xDE, 0xAD, 0xBE, 0xEF, 0xFF }, new ArraySegment<byte>(regions[0].Data, 0x18, 5));
        }

        [Fact]
        public void FeatureReportTrailerFollowsTheReportIdByte()
        {
            // As ReadFeature gives it: report ID 0, five data bytes, then length, part and code.
            var read = new JalleLia.JalleLiaFeatureReport(new HidDeviceData(new byte[] { 0, 7, 0, 0, 0, 0, 1, 3, 0x15 }, HidDeviceData.ReadStatus.Success));
            // The payload leaves out the report ID byte: 9 bytes read give 8, and index 0 is the
            // byte after the ID.
            Assert.Equal(8, read.PayloadLength);
            Assert.Equal(7, read[0]);
            Assert.Equal((JalleLia.ReportCode)0x15, read.ReportCode);
            Assert.Equal(1, read.ReportDataLength);
            Assert.Equal(3, read.ReportPart);

            var written = new JalleLia.JalleLiaFeatureReport(9) { ReportCode = (JalleLia.ReportCode)0x15, ReportPart = 3, ReportDataLength = 1 };
            // A report made with 9 has an 8-byte payload, with the trailer in the same last three
            // places a read report takes it from.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 1, 3, 0x15 }, written.GetPayloadData());
        }
    }
}
