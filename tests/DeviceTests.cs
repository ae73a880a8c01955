using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using JalleLiaStandIn;
using Utiles.Hid;
using Utiles.JalleLia;
using Xunit;

namespace JalleLiaConfig.Tests
{
    /// <summary>
    /// The device jobs through JalleLia's own code, found as FormMain finds it, over the stand-in device.
    /// </summary>
    public class DeviceTests
    {
        private static JalleLia Open(StandInJalleLia unit, bool bootloader = false)
        {
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
            {
                HidDevices.EnumerateHidDevices(false, true);
                var device = HidDevices.Dispositivos.FirstOrDefault(d => d.SerialNumber == unit.SerialNumber && (d.Attributes.ProductId == 0xF0) == bootloader);
                if (device != null)
                    return new JalleLia(device);
            }
            throw new TimeoutException();
        }

        [Fact]
        public void ReadsTheConfigurationOfV5AndV4Devices()
        {
            var units = StandInDeviceList.Install(StandInKind.Wired, StandInKind.V4);
            foreach (var unit in units)
            {
                var configuracion = Open(unit).LeerConfiguracion();
                Assert.Equal(4, configuracion.DatosUsuario1);
                Assert.Equal(450, configuracion.TablaAnalogicaX[3, 0]);
                Assert.Equal(12, configuracion.TantoPorCienZonaMuerta);
                Assert.Equal(unit.SerialNumber, configuracion.SerialNumber);
            }
        }

        [Fact]
        public void SavedConfigurationIsReadBack()
        {
            var jalleLia = Open(StandInDeviceList.Install(StandInKind.Wired)[0]);
            var configuracion = jalleLia.LeerConfiguracion();
            configuracion.PointerSpeed = 200;
            configuracion.TablaAnalogicaY[5, 0] = 690;
            jalleLia.SaveConfiguration(configuracion, true);
            Assert.Equal(configuracion, jalleLia.LeerConfiguracion());
        }

        [Fact]
        public void ReceiverAndTransmitterStatus()
        {
            var jalleLia = Open(StandInDeviceList.Install(StandInKind.Receiver)[0]);
            var receiver = jalleLia.ReadLocalReceiverStatus();
            Assert.True(receiver.IsRemoteConnected);
            Assert.Equal(11, receiver.CurrentChannel);
            var transmitter = jalleLia.ReadRemoteTransmitterStatus(1);
            Assert.True(transmitter.IsConnected && transmitter.JalleLiaEnabled && !transmitter.UsbPower);
            Assert.Equal(4.0, transmitter.BatteryVoltage, 2);
        }

        [Fact]
        public void CalibrationSamplesStartAndStop()
        {
            int x, y, z;
            var wired = Open(StandInDeviceList.Install(StandInKind.Wired)[0]);
            wired.SetCalibrationMode(true);
            Assert.True(wired.ReadCalibration(out x, out y, out z));
            Assert.InRange(x, 500, 524);
            wired.SetCalibrationMode(false);
            Assert.False(wired.ReadCalibration(out x, out y, out z));

            var receiver = Open(StandInDeviceList.Install(StandInKind.Receiver)[0]);
            receiver.SetRemoteCalibrationMode(true, 1);
            Assert.True(receiver.ReadRemoteCalibrationData(out x, out y, out z, 0));
            Assert.InRange(y, 500, 524);
            receiver.SetRemoteCalibrationMode(false, 1);
            Assert.False(receiver.ReadRemoteCalibrationData(out x, out y, out z, 0));
        }

        [Fact]
        public void FirmwareIsProgrammedInBootloaderMode()
        {
            var unit = StandInDeviceList.Install(StandInKind.Wired)[0];
            Open(unit).Reset(true);
            var bootloader = Open(unit, true);
            Assert.Equal(JalleLiaBootloaderVersion.Version2, bootloader.BootloaderVersion);
            Assert.Equal(new Version(5, 1), bootloader.VersionFirmware.Version);

            var record = new List<byte> { 25, 0x14, 0x1C, 0 };
            record.AddRange(Encoding.ASCII.GetBytes("5.2\tFeb 01 2016\t11:00:00\0"));
            record.Add((byte)(256 - record.Sum(b => b) % 256));
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { ":" + BitConverter.ToString(record.ToArray()).Replace("-", ""), ":00000001FF" });
            bootloader.ProgramarHex(bootloader.LoadHex(path), false, false, false, true);
            File.Delete(path);
            Assert.Equal(new Version(5, 2), Open(unit).VersionFirmware.Version);
        }
    }
}
