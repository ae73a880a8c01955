/*
 * Drives a USB HID pointing device through feature reports. The constructor reads the device's
 * mode, firmware version and serial number. The methods then read and write the stored
 * configuration, runtime axis limits, calibration tables, status and serial number, and reprogram
 * the device through the MicrochipBootloader and JalleLiaBootloader helpers. Firmware below major
 * version 5, or firmware whose version was not parsed, uses sections of seven data bytes selected
 * by byte 7; newer firmware streams a byte image in chunks whose last three payload bytes carry
 * length, part and command code. Operations relayed over radio share the _waitingRfReport flag, so
 * only one RF exchange runs at a time, and each waits for a reply echoing its command code.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using Utiles.Hid;
using Utiles.Log;

namespace Utiles.JalleLia
{
    /// <summary>
    /// Wraps one HidDevice. Configuration, status and calibration are exchanged as feature reports
    /// whose layout depends on firmware version and on whether the target is the local unit or a
    /// remote one reached over radio.
    /// </summary>
    public class JalleLia
    {
        /// <summary>
        /// Vendor id shared by both modes. InBootloaderMode compares the product against 0xF0
        /// rather than against ProductId.
        /// </summary>
        public const int VendorId = 0x1119;
        public const int ProductId = 0x0001;

        /// <summary>
        /// Capacity of every configuration image. Configuracion allocates this many bytes, and the
        /// V5 read paths collect chunks into a buffer of this size before trimming it to the
        /// received length.
        /// </summary>
        private const int MaxConfigurationLength = 1024;
        private const int RfResponseWaitTime = 500;
        /// <summary>
        /// Retry limit for local feature writes. Because the count is checked after each failure, a
        /// write is attempted up to four times, with a device close before each retry, before an
        /// exception is thrown.
        /// </summary>
        private const int MaxWriteFeatureRetries = 3;

        public readonly HidDevice HidDevice;

        /// <summary>
        /// Stays at its default (Version null) when the version string is absent or unparsable.
        /// Every firmware check treats a null Version like firmware below 5.
        /// </summary>
        public readonly VersionFirmwareJalleLia VersionFirmware;
        public readonly JalleLiaBootloaderVersion BootloaderVersion;
        /// <summary>
        /// Assigned only when the device is in bootloader mode at construction; LoadHex passes it
        /// on.
        /// </summary>
        public readonly MicrochipBootloader.MicrochipDeviceMemoryMap DeviceMemoryMap;

        /// <summary>
        /// Taken from string index 3 under a version-2 bootloader and from the HID serial number
        /// otherwise. The RF properties and the V4 calibration check index into it by position.
        /// </summary>
        private string _serialNumber;
        /// <summary>
        /// Holds 1 while an RF exchange owns the report channel and 0 otherwise. It is taken by
        /// CompareExchange spin loops, cleared in finally blocks and polled by WaitRfOperation.
        /// </summary>
        private volatile int _waitingRfReport;
        /// <summary>
        /// Never null: the Log setter maps null back to this no-op source, so logging calls need no
        /// null check.
        /// </summary>
        private ILogSource _logSource = NullLogSource.Instancia;

        /// <summary>
        /// Reads identity from the device in an order that depends on the mode. In bootloader mode
        /// the memory map and bootloader version are read first, because the bootloader version
        /// picks which indexed string holds the firmware version. A bootloader version other than 1
        /// or 2 aborts construction with an exception.
        /// </summary>
        public JalleLia(HidDevice hidDevice)
        {
            HidDevice = hidDevice;

            string versionFirmwareString;
            if (InBootloaderMode)
            {
                DeviceMemoryMap = MicrochipBootloader.Query(HidDevice, 5000);
                BootloaderVersion = (JalleLiaBootloaderVersion)JalleLiaBootloader.ReadBootloaderVersion(hidDevice, 5000);

                if (BootloaderVersion == JalleLiaBootloaderVersion.Version1)
                {
                    versionFirmwareString = HidDevice.ReadIndexedString(3);
                }
                else if (BootloaderVersion == JalleLiaBootloaderVersion.Version2)
                {
                    versionFirmwareString = HidDevice.ReadIndexedString(4);
                }
                else
                {
                    throw new Exception("Unsupported bootloader version");
                }
            }
            else
            {
                versionFirmwareString = HidDevice.ReadIndexedString(4);
            }
            // The version string is re-encoded before parsing, and any parse failure is swallowed.
            // A malformed string therefore leaves VersionFirmware at its default instead of
            // failing construction.
            try
            {
                // Encoding.Unicode.GetBytes splits each char into its low byte, then its high
                // byte, and ASCII decoding turns each byte into one char. One char with value
                // 0x3235 therefore yields the two characters '5' and '2'.
                ConvertirCadenaVersionFirmwareJalleLia(versionFirmwareString == null ? null : Encoding.ASCII.GetString(Encoding.Unicode.GetBytes(versionFirmwareString)), ref VersionFirmware);
            }
            catch (Exception)
            {

            }

            // Only a version-2 bootloader moves the serial number to string index 3; version 1 and
            // application mode both use the HID serial number.
            if (InBootloaderMode && BootloaderVersion == JalleLiaBootloaderVersion.Version2)
            {
                _serialNumber = HidDevice.ReadIndexedString(3);
            }
            else
            {
                _serialNumber = HidDevice.SerialNumber;
            }
        }

        /// <summary>
        /// After NUL characters are trimmed from both ends, expects three tab-separated fields: a
        /// System.Version string, an invariant 'MMM dd yyyy' date and an 'HH:mm:ss' time, whose
        /// TimeOfDay is added to the date. Any other field count leaves the target untouched. A bad
        /// field throws from Version or ParseExact. Example: a first field of '5.1' gives
        /// Version.Major 5, which selects the V5 configuration path.
        /// </summary>
        internal static void ConvertirCadenaVersionFirmwareJalleLia(string versionFirmware, ref VersionFirmwareJalleLia versionFirmwareJalleLia)
        {
            if (versionFirmware != null && versionFirmware.Length > 0)
            {
                var split = versionFirmware.Trim('\0').Split('\t');
                if (split.Length == 3)
                {
                    versionFirmwareJalleLia.Version = new Version(split[0]);
                    versionFirmwareJalleLia.Fecha = DateTime.ParseExact(split[1], "MMM dd yyyy", CultureInfo.InvariantCulture) + DateTime.ParseExact(split[2], "HH:mm:ss", CultureInfo.InvariantCulture).TimeOfDay;
                }
            }
        }

        /// <summary>
        /// Byte 7 of a V4 report says which half of the settings bytes 0 to 6 carry. Section 0
        /// holds user code through acceptance time, and section 1 holds latch time through user
        /// data 2. Any other value throws, so each read fed to this method must be one of these two
        /// sections.
        /// </summary>
        private void ProcesarReportConfiguracion(HidReport report, ref Configuracion configuracion)
        {
            if (report.Data[7] == 0)
            {
                configuracion.CodigoUsuario = report.Data[0];
                configuracion.PointerSpeed = report.Data[1];
                configuracion.IntercambiarEjes = report.Data[2];
                configuracion.Misc1 = (Misc1)report.Data[3];
                configuracion.AccionEntradaAB = (AccionEntradaAB)report.Data[4];
                configuracion.AccionEntradaCD = (AccionEntradaCD)report.Data[5];
                configuracion.TiempoAceptacion = report.Data[6];
            }
            else if (report.Data[7] == 1)
            {
                configuracion.TiempoEnclavamiento = report.Data[0];
                configuracion.TiempoDobleClic = report.Data[1];
                configuracion.Direcciones = report.Data[2];
                configuracion.Velocidades = report.Data[3];
                configuracion.DuracionBeep = report.Data[4];
                configuracion.DatosUsuario1 = report.Data[5];
                configuracion.DatosUsuario2 = report.Data[6];
            }
            else
            {
                throw new Exception("Error processing configuration report, reportId = " + report.Data[7]);
            }
        }

        /// <summary>
        /// Reads with HidDevice.ReadFeature and wraps the data so the trailing length, part and
        /// code bytes can be read. The payload is logged at Detailed level.
        /// </summary>
        private JalleLiaFeatureReport ReadJalleLiaFeatureReport()
        {
            var report = new JalleLiaFeatureReport(HidDevice.ReadFeature());
            Log.WriteTextLine(MessageLogLevel.Detailed, "Received report: " + BitConverter.ToString(report.GetPayloadData()));
            return report;
        }

        /// <summary>
        /// Sends a command without data: a fresh zero-filled report with only the code byte set,
        /// written through WriteFeatureReport with its close-and-retry logic.
        /// </summary>
        private void WriteJalleLiaFeatureReport(ReportCode reportCode)
        {
            var featureReport = CreateJalleLiaFeatureReport();
            featureReport.ReportCode = reportCode;
            Log.WriteTextLine(MessageLogLevel.Detailed, "Writing report: " + reportCode);
            WriteFeatureReport(featureReport);
        }

        /// <summary>
        /// Also sets the part byte and a data length of 1; the remote round trips use this form to
        /// name the chunk or target they ask for.
        /// </summary>
        private void WriteJalleLiaFeatureReport(ReportCode reportCode, byte part)
        {
            var featureReport = CreateJalleLiaFeatureReport();
            featureReport.ReportPart = part;
            featureReport.ReportDataLength = 1;
            featureReport.ReportCode = reportCode;
            Log.WriteTextLine(MessageLogLevel.Detailed, "Writing report, reportCode=" + reportCode + ", part=" + part);
            WriteFeatureReport(featureReport);
        }

        /// <summary>
        /// Round trip for a bare command: write, wait 100 ms, read one report, and accept the reply
        /// only when its code byte equals the requested code. The loop runs while attempt &lt;=
        /// maxRetries, so maxRetries = 2 allows three round trips, about 300 ms of sleeping, before
        /// null is returned. Callers turn null into a timeout exception or a null result.
        /// </summary>
        private JalleLiaFeatureReport WriteAndReadRemoteJalleLiaFeatureReport(ReportCode reportCode, byte part, int maxRetries)
        {
            var attempt = 0;
            while (attempt <= maxRetries)
            {
                WriteJalleLiaFeatureReport(reportCode, part);
                Thread.Sleep(100);
                var receivedReport = ReadJalleLiaFeatureReport();
                if (receivedReport.ReportCode != reportCode)
                {
                    attempt++;
                }
                else
                {
                    return receivedReport;
                }
            }
            return null;
        }

        /// <summary>
        /// Same round trip for a report the caller has already filled with data, part and code. A
        /// reply that matches only after retries is logged with the number of retries used.
        /// </summary>
        private JalleLiaFeatureReport WriteAndReadRemoteJalleLiaFeatureReport(JalleLiaFeatureReport featureReport, int maxRetries)
        {
            var attempt = 0;
            while (attempt <= maxRetries)
            {
                WriteFeatureReport(featureReport);
                Thread.Sleep(100);
                var receivedReport = ReadJalleLiaFeatureReport();
                if (receivedReport.ReportCode != featureReport.ReportCode)
                {
                    attempt++;
                }
                else
                {
                    if (attempt > 0)
                    {
                        Log.WriteTextLine(MessageLogLevel.Detailed, "RF feature report " + featureReport.ReportCode + " with retries=" + attempt);
                    }
                    return receivedReport;
                }
            }
            return null;
        }

        /// <summary>
        /// Chooses the protocol by firmware. Below major 5, or when no version was parsed, it
        /// builds a V4 Configuracion from two section reports and optionally the calibration table.
        /// Otherwise it streams the V5 byte image in chunks.
        /// </summary>
        public Configuracion LeerConfiguracion()
        {
            Configuracion configuracion;
            if (VersionFirmware.Version == null || VersionFirmware.Version.Major < 5)
            {
                configuracion = new Configuracion(ConfigurationVersion.V4);
                // The Configuracion setter accepts only 15 characters, so a device serial of any
                // other length throws here.
                configuracion.SerialNumber = SerialNumber;
                var featureReport = CreateJalleLiaFeatureReport();
                // The EndReadCalibration write precedes the two section reads below. It is retried
                // with the same close-and-retry pattern as WriteFeatureReport, for up to four
                // attempts.
                featureReport.ReportCode = ReportCode.EndReadCalibration;
                Log.WriteTextLine(MessageLogLevel.Normal, "Enviando report: " + BitConverter.ToString(featureReport.GetPayloadData()));
                var retries = 0;
                while (!HidDevice.WriteFeatureReport(featureReport))
                {
                    retries++;
                    if (retries <= MaxWriteFeatureRetries)
                    {
                        Log.WriteTextLine(MessageLogLevel.Normal, "Retrying WriteFeatureReport, closing device. retries=" + retries);
                        HidDevice.CloseDevice();
                    }
                    else
                    {
                        throw new Exception("Error pidiendo tabla");
                    }
                }

                // Two reads fill both halves. Their order does not matter, because each report is
                // dispatched by its own byte 7.
                ProcesarReportConfiguracion(HidDevice.ReadFeatureReport(), ref configuracion);
                ProcesarReportConfiguracion(HidDevice.ReadFeatureReport(), ref configuracion);

                // The fifteenth serial character, compared by char code, decides whether the
                // calibration table is read. From '4' upward, the table is loaded and the
                // dead-zone percentage is computed from it; otherwise a fixed 10 percent is used.
                if (SerialNumber[14] >= '4')
                {
                    LeerTabla(ref configuracion);

                    // AnalogCalibrationTable keeps row 8 of column 0 outside the byte image, so
                    // both tables' extremes are set to 1023 here.
                    configuracion.TablaAnalogicaX[8, 0] = 1023;
                    configuracion.TablaAnalogicaY[8, 0] = 1023;

                    // The span extends both ends of the X table by one step: min = t0 - (t2 - t1),
                    // max = t7 + (t7 - t6). The dead zone is (t4 - t3) as a whole-number
                    // percentage of that span. Example: t0=100, t1=200, t2=300, t3=450, t4=550,
                    // t6=800, t7=900 gives min 0, max 1000 and 100 * 100 / 1000 = 10. Integer
                    // division truncates, and a zero span throws DivideByZeroException.
                    var minX = configuracion.TablaAnalogicaX[0, 0] - (configuracion.TablaAnalogicaX[2, 0] - configuracion.TablaAnalogicaX[1, 0]);
                    var maxX = configuracion.TablaAnalogicaX[7, 0] + (configuracion.TablaAnalogicaX[7, 0] - configuracion.TablaAnalogicaX[6, 0]);

                    configuracion.TantoPorCienZonaMuerta = (configuracion.TablaAnalogicaX[4, 0] - configuracion.TablaAnalogicaX[3, 0]) * 100 / (maxX - minX);
                }
                else
                {
                    configuracion.TantoPorCienZonaMuerta = 10;
                }
            }
            else
            {
                configuracion = new Configuracion(ConfigurationVersion.V5);
                var data = new Byte[MaxConfigurationLength];
                int dataIndex = 0;
                // One request starts the transfer; the loop then reads consecutive chunks without
                // writing again.
                WriteJalleLiaFeatureReport(ReportCode.ReadLocalConfiguration, 0);
                JalleLiaFeatureReport featureReport;
                int dataReadLength;
                // A chunk that fills the whole data area (PayloadLength - 3 bytes) means more
                // follow, and the first shorter chunk ends the loop. Example with 61-byte data
                // areas and a 130-byte image: chunks of 61, 61 and then 8 bytes. An image that is
                // an exact multiple needs a further, shorter chunk to end. The 1024-byte buffer
                // bounds the total, and Array.Copy throws if more arrives.
                do
                {
                    featureReport = ReadJalleLiaFeatureReport();
                    dataReadLength = featureReport.ReportDataLength;
                    Log.WriteTextLine(MessageLogLevel.Normal, "Reading configuration report: " + BitConverter.ToString(featureReport.GetPayloadData()));
                    Array.Copy(featureReport.GetPayloadData(), 0, data, dataIndex, dataReadLength);
                    dataIndex += dataReadLength;
                } while (dataReadLength == featureReport.PayloadLength - 3);
                Log.WriteTextLine(MessageLogLevel.Normal, "Loaded JalleLia v5 configuration, length=" + dataIndex);
                // Trimming to the bytes received sets the Configuracion's data length, which
                // GetPart and GetData use later.
                Array.Resize(ref data, dataIndex);
                configuracion.LoadData(data, true, true);
            }
            return configuracion;
        }

        /// <summary>
        /// Sized from the device's feature report length, so the positions of the trailing length,
        /// part and code bytes move with it.
        /// </summary>
        private JalleLiaFeatureReport CreateJalleLiaFeatureReport()
        {
            return new JalleLiaFeatureReport((int) HidDevice.Capabilities.FeatureReportByteLength);
        }

        /// <summary>
        /// Fetches the remote unit's V5 image one part at a time, holding the RF flag for the whole
        /// transfer. The reply's first data byte repeats the part number, and its data length
        /// counts that byte. A reply with length 1 or less ends the transfer. A reply for a
        /// different part returns null. No reply within maxRetries + 1 tries throws
        /// JalleLiaRemoteTimeoutException. The finally block clears the flag in every case.
        /// </summary>
        public Configuracion ReadRemoteConfiguration(int maxRetries)
        {
            var configuracion = new Configuracion(ConfigurationVersion.V5);
            var data = new Byte[MaxConfigurationLength];
            int dataIndex = 0;
            Log.WriteTextLine(MessageLogLevel.Normal, "Reading remote configuration");
            // Spins until this thread changes the flag from 0 to 1. CompareExchange returns the
            // old value, so a 1 means another RF exchange is still running.
            while (Interlocked.CompareExchange(ref _waitingRfReport, 1, 0) == 1)
            {
                Thread.Sleep(1);
            }
            try
            {
                JalleLiaFeatureReport featureReport;
                byte part;
                for (part = 0; part <= 255; part++)
                {
                    featureReport = WriteAndReadRemoteJalleLiaFeatureReport(ReportCode.ReadRemoteConfiguration, part, maxRetries);
                    if (featureReport == null)
                    {
                        throw new JalleLiaRemoteTimeoutException("Timeout reading remote configuration report part=" + part);
                    }
                    Log.WriteTextLine(MessageLogLevel.Normal, "Reading configuration report: " + BitConverter.ToString(featureReport.GetPayloadData()));
                    if (featureReport.ReportDataLength <= 1)
                    {
                        break;
                    }
                    var featureData = featureReport.GetPayloadData();
                    if (featureData[0] != part)
                    {
                        return null;
                    }
                    // Example: a reply for part 2 with ReportDataLength 33 carries 32
                    // configuration bytes at payload bytes 1 to 32.
                    var partDataLength = featureReport.ReportDataLength - 1;
                    Log.WriteTextLine(MessageLogLevel.Normal, "Loaded JalleLia v5 remote configuration, length=" + data.Length);
                    Array.Copy(featureData, 1, data, dataIndex, partDataLength);
                    dataIndex += partDataLength;
                }
                Array.Resize(ref data, dataIndex);
                configuracion.LoadData(data, true, true);
            }
            finally
            {
                Interlocked.Exchange(ref _waitingRfReport, 0);
            }
            return configuracion;
        }

        /// <summary>
        /// Writes a configuration in the format its Version names. V4 sends two section reports,
        /// section 1 first and section 0 last. The EEPROM request travels only as the GrabarROM bit
        /// in section 0's Misc1 byte. V5 sends the image in parts of PayloadLength - 3 bytes, then
        /// UseLocalConfiguration, then Write2FlashLocalConfiguration when eeprom is true.
        /// </summary>
        public void SaveConfiguration(Configuracion nuevaConfiguracion, Boolean eeprom)
        {
            var featureReport = CreateJalleLiaFeatureReport();
            if (nuevaConfiguracion.Version == ConfigurationVersion.V4)
            {
                featureReport[0] = nuevaConfiguracion.TiempoEnclavamiento;
                featureReport[1] = nuevaConfiguracion.TiempoDobleClic;
                featureReport[2] = nuevaConfiguracion.Direcciones;
                featureReport[3] = nuevaConfiguracion.Velocidades;
                featureReport[4] = nuevaConfiguracion.DuracionBeep;
                featureReport[5] = nuevaConfiguracion.DatosUsuario1;
                featureReport[6] = nuevaConfiguracion.DatosUsuario2;
                featureReport[7] = 1;
                Log.WriteTextLine(MessageLogLevel.Detailed, "Writing feature report: " + BitConverter.ToString(featureReport.GetPayloadData()));
                int retries;
                retries = 0;
                while (!HidDevice.WriteFeatureReport(featureReport))
                {
                    retries++;
                    if (retries <= MaxWriteFeatureRetries)
                    {
                        Log.WriteTextLine(MessageLogLevel.Normal, "Retrying WriteFeatureReport, closing device. retries=" + retries);
                        HidDevice.CloseDevice();
                    }
                    else
                    {
                        throw new Exception("Error pidiendo tabla");
                    }
                }

                featureReport[0] = nuevaConfiguracion.CodigoUsuario;
                featureReport[1] = nuevaConfiguracion.PointerSpeed;
                featureReport[2] = nuevaConfiguracion.IntercambiarEjes;
                featureReport[3] = (Byte)nuevaConfiguracion.Misc1;
                if (eeprom)
                {
                    // OR-ing the flag into the report leaves the Misc1 value stored in the
                    // Configuracion unchanged; only the sent byte carries it.
                    featureReport[3] |= (Byte)Misc1.GrabarROM;
                }
                featureReport[4] = (Byte)nuevaConfiguracion.AccionEntradaAB;
                featureReport[5] = (Byte)nuevaConfiguracion.AccionEntradaCD;
                featureReport[6] = nuevaConfiguracion.TiempoAceptacion;
                featureReport[7] = 0;
                Log.WriteTextLine(MessageLogLevel.Detailed, "Writing feature report: " + BitConverter.ToString(featureReport.GetPayloadData()));
                retries = 0;
                while (!HidDevice.WriteFeatureReport(featureReport))
                {
                    retries++;
                    if (retries <= MaxWriteFeatureRetries)
                    {
                        Log.WriteTextLine(MessageLogLevel.Normal, "Retrying WriteFeatureReport, closing device. retries=" + retries);
                        HidDevice.CloseDevice();
                    }
                    else
                    {
                        throw new Exception("Error pidiendo tabla");
                    }
                }
            }
            else
            {
                // Each part fills the data area that precedes the three trailer bytes. The same
                // report object is reused, so a short last part leaves earlier bytes behind its
                // length; ReportDataLength records how many are valid. Local parts are written
                // without reading an echo, unlike the remote ones.
                int maxPartDataSize = featureReport.PayloadLength - 3;
                int part = 0;
                Byte[] partData;
                while ((partData = nuevaConfiguracion.GetPart(part, maxPartDataSize)) != null)
                {
                    for (int i = 0; i < partData.Length; i++)
                    {
                        featureReport[i] = partData[i];
                    }
                    featureReport.ReportDataLength = (Byte)partData.Length;
                    featureReport.ReportPart = (Byte)part;
                    featureReport.ReportCode = ReportCode.WriteLocalConfiguration;
                    Log.WriteTextLine(MessageLogLevel.Normal, "Writing configuration report, part=" + part + ", dataLength=" + partData.Length);
                    WriteFeatureReport(featureReport);
                    part++;
                }
                Log.WriteTextLine(MessageLogLevel.Normal, "Writing use configuration");
                WriteJalleLiaFeatureReport(ReportCode.UseLocalConfiguration);
                if (eeprom)
                {
                    Log.WriteTextLine(MessageLogLevel.Normal, "Writing configuration in flash");
                    WriteJalleLiaFeatureReport(ReportCode.Write2FlashLocalConfiguration);
                }
            }
        }

        /// <summary>
        /// Remote counterpart of the V5 branch of SaveConfiguration. It always uses 32-byte parts,
        /// whatever the report size. Each part, the use command and the optional flash command must
        /// be echoed before the next is sent. When no echo arrives within maxRetries + 1 attempts,
        /// it throws JalleLiaRemoteTimeoutException. The RF flag is released in finally either way.
        /// </summary>
        public void SaveRemoteConfiguration(Configuracion nuevaConfiguracion, Boolean eeprom, int maxRetries)
        {
            var featureReport = CreateJalleLiaFeatureReport();
            // Example: a 130-byte image goes out as parts 0 to 3 of 32 bytes and part 4 of 2
            // bytes; GetPart returns null for part 5, which ends the loop.
            int maxPartDataSize = 32;
            int part = 0;
            while (Interlocked.CompareExchange(ref _waitingRfReport, 1, 0) == 1)
            {
                Thread.Sleep(1);
            }
            try
            {
                Byte[] partData;
                while ((partData = nuevaConfiguracion.GetPart(part, maxPartDataSize)) != null)
                {
                    for (int i = 0; i < partData.Length; i++)
                    {
                        featureReport[i] = partData[i];
                    }
                    featureReport.ReportDataLength = (Byte)partData.Length;
                    featureReport.ReportPart = (Byte)part;
                    featureReport.ReportCode = ReportCode.WriteRemoteConfiguration;
                    Log.WriteTextLine(MessageLogLevel.Normal, "Writing configuration report, part=" + part + ", dataLength=" + partData.Length);
                    if (WriteAndReadRemoteJalleLiaFeatureReport(featureReport, maxRetries) == null)
                    {
                        throw new JalleLiaRemoteTimeoutException("Problem saving remote configuration: Timeout writing part " + part);
                    }
                    part++;
                }
                Log.WriteTextLine(MessageLogLevel.Normal, "Writing use configuration");
                if (WriteAndReadRemoteJalleLiaFeatureReport(ReportCode.UseRemoteConfiguration, 0, maxRetries) == null)
                {
                    throw new JalleLiaRemoteTimeoutException("Problem saving remote configuration: Timeout writing use configuration");
                }
                if (eeprom)
                {
                    Log.WriteTextLine(MessageLogLevel.Normal, "Writing configuration in flash");
                    if (WriteAndReadRemoteJalleLiaFeatureReport(ReportCode.Write2FlashRemoteConfiguration, 0, maxRetries) == null)
                    {
                        throw new JalleLiaRemoteTimeoutException("Problem saving remote configuration: Timeout writing configuration in flash");
                    }
                }
            }
            finally
            {
                Interlocked.Exchange(ref _waitingRfReport, 0);
            }
        }

        /// <summary>
        /// The reply is read right after the request, with no wait. RuntimeConfiguration copies the
        /// whole payload, so later reads do not change the returned object.
        /// </summary>
        public RuntimeConfiguration ReadLocalRuntimeConfiguration()
        {
            WriteJalleLiaFeatureReport(ReportCode.ReadLocalRuntimeConfiguration);
            var receivedReport = ReadJalleLiaFeatureReport();
            var ret = new RuntimeConfiguration(receivedReport);
            Log.WriteTextLine(MessageLogLevel.Detailed, "Procesando report: " + BitConverter.ToString(receivedReport.GetPayloadData()));
            Log.WriteTextLine(MessageLogLevel.Normal, "Reading local runtime configuration: LimitsX=" + ret.AxisXMin + "-" + ret.AxisXMax + ", LimitsY=" + ret.AxisYMin + "-" + ret.AxisYMax + ", LimitsZ=" + ret.AxisZMin + "-" + ret.AxisZMax);
            return ret;
        }

        /// <summary>
        /// The payload is copied over a fresh report and then the code byte is set, so whatever the
        /// runtime configuration held in its last byte is replaced by
        /// WriteLocalRuntimeConfiguration. Nothing is read back.
        /// </summary>
        public void WriteLocalRuntimeConfiguration(RuntimeConfiguration runtimeConfiguration)
        {
            var featureReport = CreateJalleLiaFeatureReport();
            var featureData = runtimeConfiguration.GetPayloadData();
            for (int i = 0; i < featureData.Length; i++)
            {
                featureReport[i] = featureData[i];
            }
            featureReport.ReportCode = ReportCode.WriteLocalRuntimeConfiguration;
            WriteFeatureReport(featureReport);
            Log.WriteTextLine(MessageLogLevel.Normal, "Writing local runtime configuration: LimitsX=" + runtimeConfiguration.AxisXMin + "-" + runtimeConfiguration.AxisXMax + ", LimitsY=" + runtimeConfiguration.AxisYMin + "-" + runtimeConfiguration.AxisYMax + ", LimitsZ=" + runtimeConfiguration.AxisZMin + "-" + runtimeConfiguration.AxisZMax);
        }

        /// <summary>
        /// Returns null when the remote does not answer within maxRetries + 1 round trips. The
        /// return inside try still runs the finally that clears the RF flag.
        /// </summary>
        public RuntimeConfiguration ReadRemoteRuntimeConfiguration(int maxRetries)
        {
            Log.WriteTextLine(MessageLogLevel.Normal, "Reading remote runtime configuration");
            RuntimeConfiguration runtimeConfiguration = null;
            while (Interlocked.CompareExchange(ref _waitingRfReport, 1, 0) == 1)
            {
                Thread.Sleep(1);
            }
            try
            {
                var receivedReport = WriteAndReadRemoteJalleLiaFeatureReport(ReportCode.ReadRemoteRuntimeConfiguration, 0, maxRetries);
                if (receivedReport == null)
                {
                    return null;
                }
                runtimeConfiguration = new RuntimeConfiguration(receivedReport);
                Log.WriteTextLine(MessageLogLevel.Normal, "Reading remote runtime configuration: LimitsX=" + runtimeConfiguration.AxisXMin + "-" + runtimeConfiguration.AxisXMax + ", LimitsY=" + runtimeConfiguration.AxisYMin + "-" + runtimeConfiguration.AxisYMax + ", LimitsZ=" + runtimeConfiguration.AxisZMin + "-" + runtimeConfiguration.AxisZMax);
            }
            finally
            {
                Interlocked.Exchange(ref _waitingRfReport, 0);
            }
            return runtimeConfiguration;
        }

        /// <summary>
        /// Unlike the read, a reply that never arrives here throws JalleLiaRemoteTimeoutException
        /// instead of yielding null.
        /// </summary>
        public void WriteRemoteRuntimeConfiguration(RuntimeConfiguration runtimeConfiguration, int maxRetries)
        {
            while (Interlocked.CompareExchange(ref _waitingRfReport, 1, 0) == 1)
            {
                Thread.Sleep(1);
            }
            try
            {
                Log.WriteTextLine(MessageLogLevel.Normal, "Writing remote runtime configuration, minX=" + runtimeConfiguration.AxisXMin + ", maxX=" + runtimeConfiguration.AxisXMax + ", minY=" + runtimeConfiguration.AxisYMin + ", maxY=" + runtimeConfiguration.AxisYMax + ", minZ=" + runtimeConfiguration.AxisZMin + ", maxZ=" + runtimeConfiguration.AxisZMax + ", maxRetries=" + maxRetries);
                var featureReport = CreateJalleLiaFeatureReport();
                var featureData = runtimeConfiguration.GetPayloadData();
                for (int i = 0; i < featureData.Length; i++)
                {
                    featureReport[i] = featureData[i];
                }
                featureReport.ReportCode = ReportCode.WriteRemoteRuntimeConfiguration;
                var receivedReport = WriteAndReadRemoteJalleLiaFeatureReport(featureReport, maxRetries);
                if (receivedReport == null)
                {
                    throw new JalleLiaRemoteTimeoutException("Problem writing remote runtime configuration");
                }
            }
            finally
            {
                Interlocked.Exchange(ref _waitingRfReport, 0);
            }
        }

        /// <summary>
        /// Blocks, polling every millisecond, until no RF exchange holds the flag. It does not take
        /// the flag itself, so another exchange may start right after it returns.
        /// </summary>
        public void WaitRfOperation()
        {
            while (_waitingRfReport == 1)
            {
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Shared write with recovery: each failed WriteFeatureReport closes the device before the
        /// next attempt. The counter reaches 4 on the fourth failure, which exceeds
        /// MaxWriteFeatureRetries, so four attempts are made before the exception.
        /// </summary>
        private void WriteFeatureReport(HidFeatureReport featureReport)
        {
            var retries = 0;
            Log.WriteTextLine(MessageLogLevel.Normal, "Writing feature report: " + BitConverter.ToString(featureReport.GetPayloadData()));
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries++;
                if (retries <= MaxWriteFeatureRetries)
                {
                    Log.WriteTextLine(MessageLogLevel.Normal, "Retrying WriteFeatureReport, closing device. retries=" + retries);
                    HidDevice.CloseDevice();
                }
                else
                {
                    throw new Exception("Error writing feature report");
                }
            }
        }

        /// <summary>
        /// In bootloader mode only a plain reset is allowed, and it goes through
        /// MicrochipBootloader; asking to enter the bootloader from there throws. In application
        /// mode a command code chooses between a normal reset and a reset into the bootloader.
        /// </summary>
        public void Reset(Boolean enterBootloaderMode)
        {
            if (InBootloaderMode)
            {
                if (enterBootloaderMode)
                {
                    throw new Exception("You are already in bootloader mode");
                }
                MicrochipBootloader.Reset(HidDevice, 5000);
            }
            else
            {
                if (enterBootloaderMode)
                {
                    WriteJalleLiaFeatureReport(ReportCode.ResetEnteringBootloaderMode);
                }
                else
                {
                    WriteJalleLiaFeatureReport(ReportCode.Reset);
                }
            }
        }

        /// <summary>
        /// Only valid in application mode; from bootloader mode it throws before anything is sent.
        /// </summary>
        public void AbortToBootloader()
        {
            if (InBootloaderMode)
            {
                throw new Exception("You are already in bootloader mode");
            }
            WriteJalleLiaFeatureReport(ReportCode.AbortEnteringBootloaderMode);
        }

        /// <summary>
        /// Local command; no reply is read.
        /// </summary>
        public void Disable()
        {
            WriteJalleLiaFeatureReport(ReportCode.Disable);
        }

        /// <summary>
        /// Holds the RF flag for one round trip. The result is ignored, so a remote that never
        /// answers raises no error here.
        /// </summary>
        public void DisableRf(int maxRetries)
        {
            Log.WriteTextLine(MessageLogLevel.Normal, "Disabling remote JalleLia");
            while (Interlocked.CompareExchange(ref _waitingRfReport, 1, 0) == 1)
            {
                Thread.Sleep(1);
            }
            try
            {
                WriteAndReadRemoteJalleLiaFeatureReport(ReportCode.DisableRemote, 0, maxRetries);
            }
            finally
            {
                Interlocked.Exchange(ref _waitingRfReport, 0);
            }
        }

        /// <summary>
        /// Takes the RF flag around the local status exchange. ReadLocalTransmitterStatus and
        /// ReadLocalStatus send the same ReadLocalStatus code without taking the flag and read the
        /// reply with other layouts.
        /// </summary>
        public ReceiverStatusReport ReadLocalReceiverStatus()
        {
            Log.WriteTextLine(MessageLogLevel.Normal, "Reading local receiver status");
            while (Interlocked.CompareExchange(ref _waitingRfReport, 1, 0) == 1)
            {
                Thread.Sleep(1);
            }
            try
            {
                WriteJalleLiaFeatureReport(ReportCode.ReadLocalStatus);
                var receivedReport = ReadJalleLiaFeatureReport();
                var ret = new ReceiverStatusReport(receivedReport);
                return ret;
            }
            finally
            {
                Interlocked.Exchange(ref _waitingRfReport, 0);
            }
        }

        /// <summary>
        /// Same request as ReadLocalStatus. The reply's code is not checked, and IsExtended is true
        /// unless that code is ReadRemoteStatus.
        /// </summary>
        public TransmitterStatusReport ReadLocalTransmitterStatus()
        {
            WriteJalleLiaFeatureReport(ReportCode.ReadLocalStatus);
            var receivedReport = ReadJalleLiaFeatureReport();
            var ret = new TransmitterStatusReport(receivedReport);
            return ret;
        }

        /// <summary>
        /// Decodes the reply as four flag bytes, a switch mask and three raw bytes; only the
        /// JalleLiaConfig1 and JalleLiaConfig4 bytes are logged.
        /// </summary>
        public JalleLiaStatusReport ReadLocalStatus()
        {
            WriteJalleLiaFeatureReport(ReportCode.ReadLocalStatus);
            var receivedReport = ReadJalleLiaFeatureReport();
            var ret = new JalleLiaStatusReport(receivedReport);
            Log.WriteTextLine(MessageLogLevel.Detailed, "Procesando report: " + BitConverter.ToString(receivedReport.GetPayloadData()));
            Log.WriteTextLine(MessageLogLevel.Normal, "JalleLiaConfig1=" + ret.JalleLiaConfig1 + ", JalleLiaConfig4=" + ret.JalleLiaConfig4);
            return ret;
        }

        /// <summary>
        /// WriteAndReadRemoteJalleLiaFeatureReport returns only a reply whose code is
        /// ReadRemoteStatus, so a non-null reply builds a report with IsExtended false. Null means
        /// no reply within maxRetries + 1 tries.
        /// </summary>
        public TransmitterStatusReport ReadRemoteTransmitterStatus(int maxRetries)
        {
            Log.WriteTextLine(MessageLogLevel.Normal, "Reading remote transmitter status");
            TransmitterStatusReport ret = null;
            while (Interlocked.CompareExchange(ref _waitingRfReport, 1, 0) == 1)
            {
                Thread.Sleep(1);
            }
            try
            {
                var featureReport = WriteAndReadRemoteJalleLiaFeatureReport(ReportCode.ReadRemoteStatus, 0, maxRetries);
                if (featureReport == null)
                {
                    return null;
                }
                Log.WriteTextLine(MessageLogLevel.Detailed, "Procesando report: " + BitConverter.ToString(featureReport.GetPayloadData()));
                if (featureReport.ReportCode == ReportCode.ReadRemoteStatus)
                {
                    ret = new TransmitterStatusReport(featureReport);
                }
            }
            finally
            {
                Interlocked.Exchange(ref _waitingRfReport, 0);
            }
            return ret;
        }

        /// <summary>
        /// Reads the V4 calibration tables. A report with the Null code is written first, then up
        /// to 256 reports are read and dispatched by byte 7. Sections 2 to 7 carry 16-bit values
        /// high byte first, and sections 8 to 10 carry signed bytes. Section 170 and unlisted
        /// sections are skipped, and section 0 ends the read. Example: bytes 0x03, 0xFF give 3 *
        /// 256 + 255 = 1023.
        /// </summary>
        public void LeerTabla(ref Configuracion configuracion)
        {
            var featureReport = CreateJalleLiaFeatureReport();
            featureReport.ReportCode = ReportCode.Null;
            WriteFeatureReport(featureReport);

            for (int i = 0; i < 256; i++)
            {
                var receivedReport = HidDevice.ReadFeatureReport();
                var datos = receivedReport.Data;
                switch (receivedReport.Data[7])
                {
                    // Sections 2, 3 and 4 fill X column 0 rows 0-2, 3-5 and 6-7; sections 5, 6 and
                    // 7 do the same for Y. Row 8 of column 0 is not transferred, and
                    // LeerConfiguracion sets it afterwards.
                    case 2:
                        configuracion.TablaAnalogicaX[0, 0] = datos[0] * 256 + datos[1];
                        configuracion.TablaAnalogicaX[1, 0] = datos[2] * 256 + datos[3];
                        configuracion.TablaAnalogicaX[2, 0] = datos[4] * 256 + datos[5];
                        break;
                    case 3:
                        configuracion.TablaAnalogicaX[3, 0] = datos[0] * 256 + datos[1];
                        configuracion.TablaAnalogicaX[4, 0] = datos[2] * 256 + datos[3];
                        configuracion.TablaAnalogicaX[5, 0] = datos[4] * 256 + datos[5];
                        break;
                    case 4:
                        configuracion.TablaAnalogicaX[6, 0] = datos[0] * 256 + datos[1];
                        configuracion.TablaAnalogicaX[7, 0] = datos[2] * 256 + datos[3];
                        break;
                    case 5:
                        configuracion.TablaAnalogicaY[0, 0] = datos[0] * 256 + datos[1];
                        configuracion.TablaAnalogicaY[1, 0] = datos[2] * 256 + datos[3];
                        configuracion.TablaAnalogicaY[2, 0] = datos[4] * 256 + datos[5];
                        break;
                    case 6:
                        configuracion.TablaAnalogicaY[3, 0] = datos[0] * 256 + datos[1];
                        configuracion.TablaAnalogicaY[4, 0] = datos[2] * 256 + datos[3];
                        configuracion.TablaAnalogicaY[5, 0] = datos[4] * 256 + datos[5];
                        break;
                    case 7:
                        configuracion.TablaAnalogicaY[6, 0] = datos[0] * 256 + datos[1];
                        configuracion.TablaAnalogicaY[7, 0] = datos[2] * 256 + datos[3];
                        break;
                    // Column 1 is packed tighter: section 8 holds X rows 0-6, section 9 holds X
                    // rows 7-8 and Y rows 0-4, and section 10 holds Y rows 5-8. The SByte cast
                    // makes 0xFB read back as -5.
                    case 8:
                        configuracion.TablaAnalogicaX[0, 1] = (SByte) (datos[0]);
                        configuracion.TablaAnalogicaX[1, 1] = (SByte) (datos[1]);
                        configuracion.TablaAnalogicaX[2, 1] = (SByte) (datos[2]);
                        configuracion.TablaAnalogicaX[3, 1] = (SByte) (datos[3]);
                        configuracion.TablaAnalogicaX[4, 1] = (SByte) (datos[4]);
                        configuracion.TablaAnalogicaX[5, 1] = (SByte) (datos[5]);
                        configuracion.TablaAnalogicaX[6, 1] = (SByte) (datos[6]);
                        break;
                    case 9:
                        configuracion.TablaAnalogicaX[7, 1] = (SByte) (datos[0]);
                        configuracion.TablaAnalogicaX[8, 1] = (SByte) (datos[1]);
                        configuracion.TablaAnalogicaY[0, 1] = (SByte) (datos[2]);
                        configuracion.TablaAnalogicaY[1, 1] = (SByte) (datos[3]);
                        configuracion.TablaAnalogicaY[2, 1] = (SByte) (datos[4]);
                        configuracion.TablaAnalogicaY[3, 1] = (SByte) (datos[5]);
                        configuracion.TablaAnalogicaY[4, 1] = (SByte) (datos[6]);
                        break;
                    case 10:
                        configuracion.TablaAnalogicaY[5, 1] = (SByte) (datos[0]);
                        configuracion.TablaAnalogicaY[6, 1] = (SByte) (datos[1]);
                        configuracion.TablaAnalogicaY[7, 1] = (SByte) (datos[2]);
                        configuracion.TablaAnalogicaY[8, 1] = (SByte) (datos[3]);
                        break;
                    case 170:
                        break;
                }

                // Checked after the switch, so a section-0 report ends the read even though the
                // switch has no case for it. Without one, the loop stops after 256 reads.
                if (receivedReport.Data[7] == 0)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Mirror of LeerTabla: sends sections 2 to 10 in the same layout, each with up to four
        /// attempts and a device close after each failure. One report buffer is reused, so sections
        /// that fill fewer than seven bytes resend the previous section's leftover bytes. Section
        /// 10 carries the EEPROM request in byte 6. Row 8 of column 0 is not sent for either table.
        /// </summary>
        public void GuardarTabla(Configuracion.AnalogCalibrationTable nuevaTablaX, Configuracion.AnalogCalibrationTable nuevaTablaY, Boolean guardarEeprom)
        {
            var featureReport = CreateJalleLiaFeatureReport();
            featureReport[7] = 2;
            int i;
            for (i = 0; i < 3; i++)
            {
                int valor = nuevaTablaX[i, 0];
                // High byte first, matching LeerTabla's decoding: 1023 becomes 3 and 255. Values
                // in 0 to 65535 round-trip through the two bytes.
                featureReport[i * 2] = (Byte) (valor / 256);
                featureReport[i * 2 + 1] = (Byte) (valor % 256);
            }
            // Counts down from MaxWriteFeatureRetries and throws once below zero, so each section
            // gets four attempts.
            int retries = MaxWriteFeatureRetries;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries--;
                if (retries < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                HidDevice.CloseDevice();
            }
            featureReport[7] = 3;
            for (i = 3; i < 6; i++)
            {
                int valor = nuevaTablaX[i, 0];
                featureReport[(i - 3) * 2] = (Byte) (valor / 256);
                featureReport[(i - 3) * 2 + 1] = (Byte) (valor % 256);
            }
            retries = MaxWriteFeatureRetries;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries--;
                if (retries < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                HidDevice.CloseDevice();
            }

            featureReport[7] = 4;
            for (i = 6; i < 8; i++)
            {
                int valor = nuevaTablaX[i, 0];
                featureReport[(i - 6) * 2] = (Byte) (valor / 256);
                featureReport[(i - 6) * 2 + 1] = (Byte) (valor % 256);
            }
            retries = MaxWriteFeatureRetries;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries--;
                if (retries < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                HidDevice.CloseDevice();
            }

            featureReport[7] = 5;
            for (i = 0; i < 3; i++)
            {
                int valor = nuevaTablaY[i, 0];
                featureReport[i * 2] = (Byte) (valor / 256);
                featureReport[i * 2 + 1] = (Byte) (valor % 256);
            }
            retries = MaxWriteFeatureRetries;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries--;
                if (retries < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                HidDevice.CloseDevice();
            }

            featureReport[7] = 6;
            for (i = 3; i < 6; i++)
            {
                int valor = nuevaTablaY[i, 0];
                featureReport[(i - 3) * 2] = (Byte) (valor / 256);
                featureReport[(i - 3) * 2 + 1] = (Byte) (valor % 256);
            }
            retries = MaxWriteFeatureRetries;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries--;
                if (retries < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                HidDevice.CloseDevice();
            }

            featureReport[7] = 7;
            for (i = 6; i < 8; i++)
            {
                int valor = nuevaTablaY[i, 0];
                featureReport[(i - 6) * 2] = (Byte) (valor / 256);
                featureReport[(i - 6) * 2 + 1] = (Byte) (valor % 256);
            }
            retries = MaxWriteFeatureRetries;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries--;
                if (retries < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                HidDevice.CloseDevice();
            }

            featureReport[7] = 8;
            for (i = 0; i < 7; i++)
            {
                // A signed column-1 value becomes its two's-complement byte, so -5 is sent as 251,
                // and LeerTabla's SByte cast reads it back as -5.
                featureReport[i] = (Byte) nuevaTablaX[i, 1];
            }
            retries = MaxWriteFeatureRetries;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries--;
                if (retries < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                HidDevice.CloseDevice();
            }

            featureReport[7] = 9;
            for (i = 7; i < 9; i++)
            {
                int valor = nuevaTablaX[i, 1];
                featureReport[i - 7] = (Byte) (valor);
            }
            for (i = 0; i < 5; i++)
            {
                int valor = nuevaTablaY[i, 1];
                featureReport[i + 2] = (Byte) (valor);
            }
            retries = MaxWriteFeatureRetries;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries--;
                if (retries < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                HidDevice.CloseDevice();
            }

            featureReport[7] = 10;
            for (i = 5; i < 9; i++)
            {
                int valor = nuevaTablaY[i, 1];
                featureReport[i - 5] = (Byte) (valor);
            }
            // The EEPROM flag byte distinguishes a temporary table from a stored one. It travels
            // in the last section, which is sent after all table data.
            if (guardarEeprom)
            {
                featureReport[6] = 1;
            }
            else
            {
                featureReport[6] = 0;
            }
            retries = MaxWriteFeatureRetries;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                retries--;
                if (retries < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                HidDevice.CloseDevice();
            }

            Log.WriteTextLine(MessageLogLevel.Detailed, "Report send: " + BitConverter.ToString(featureReport.GetPayloadData()));
        }

        /// <summary>
        /// Only reads: it polls incoming reports every 10 ms until one carries the
        /// RemoteCalibrationData code, and gives up after maxRetries + 1 reads with all outputs 0
        /// and false. Bytes 1-2, 3-4 and 5-6 are high-byte-first X, Y and Z; byte 0 is logged as an
        /// index. SetRemoteCalibrationMode(true) accepts these same reports as its acknowledgment.
        /// </summary>
        public bool ReadRemoteCalibrationData(out int x, out int y, out int z, int maxRetries)
        {
            var attempt = 0;
            JalleLiaFeatureReport receivedReport;
            while (true)
            {
                receivedReport = ReadJalleLiaFeatureReport();
                if (receivedReport.ReportCode == ReportCode.RemoteCalibrationData)
                {
                    break;
                }
                if (attempt >= maxRetries)
                {
                    x = y = z = 0;
                    Log.WriteTextLine(MessageLogLevel.Normal, "ReadRemoteCalibrationData returns false");
                    return false;
                }
                attempt++;
                Thread.Sleep(10);
            }
            x = receivedReport[1] * 256 + receivedReport[2];
            y = receivedReport[3] * 256 + receivedReport[4];
            z = receivedReport[5] * 256 + receivedReport[6];
            Log.WriteTextLine(MessageLogLevel.Normal, "AccX=" + x + " AccY=" + y + " AccZ=" + z + " index: " + receivedReport[0]);
            return true;
        }

        /// <summary>
        /// Local calibration on and off are separate codes; no reply is read.
        /// </summary>
        public void SetCalibrationMode(Boolean enable)
        {
            Log.WriteTextLine(MessageLogLevel.Normal, "SetCalibrationMode(" + enable + ")");
            ReportCode reportCode;
            if (enable)
            {
                reportCode = ReportCode.BeginReadCalibration;
            }
            else
            {
                reportCode = ReportCode.EndReadCalibration;
            }
            WriteJalleLiaFeatureReport(reportCode);
        }

        /// <summary>
        /// Holds the RF flag while it resends the command. Enabling is acknowledged by a
        /// RemoteCalibrationData report rather than an echo, and disabling by an echo of
        /// EndReadRemoteCalibration. The do-while makes at least one attempt, and exactly
        /// maxRetries attempts when maxRetries is positive, then throws
        /// JalleLiaRemoteTimeoutException.
        /// </summary>
        public void SetRemoteCalibrationMode(Boolean enable, int maxRetries)
        {
            Log.WriteTextLine(MessageLogLevel.Normal, "SetRemoteCalibrationMode(" + enable + ")");
            while (Interlocked.CompareExchange(ref _waitingRfReport, 1, 0) == 1)
            {
                Thread.Sleep(1);
            }
            try
            {
                ReportCode reportCode;
                if (enable)
                {
                    reportCode = ReportCode.BeginReadRemoteCalibration;
                }
                else
                {
                    reportCode = ReportCode.EndReadRemoteCalibration;
                }
                int attempt = 0;
                do
                {
                    WriteJalleLiaFeatureReport(reportCode, 0);
                    Thread.Sleep(100);
                    var receivedReport = ReadJalleLiaFeatureReport();
                    if ((reportCode == ReportCode.BeginReadRemoteCalibration && receivedReport.ReportCode != ReportCode.RemoteCalibrationData)
                        || (reportCode == ReportCode.EndReadRemoteCalibration && receivedReport.ReportCode != ReportCode.EndReadRemoteCalibration))
                    {
                        attempt++;
                    }
                    else
                    {
                        return;
                    }
                } while (attempt < maxRetries);
                throw new JalleLiaRemoteTimeoutException("Too many retries trying to set calibration mode");
            }
            finally
            {
                Interlocked.Exchange(ref _waitingRfReport, 0);
            }
        }

        /// <summary>
        /// Requests debug data and returns six high-byte-first 16-bit values. A read reporting
        /// NoDataRead is retried twice with a device close, so three reads in all before an
        /// exception. Firmware below 5, or unknown firmware, delivers values 3 to 5 in a second
        /// report; newer firmware puts them at bytes 6 to 11 of the first.
        /// </summary>
        public int[] ReadDebug()
        {
            WriteJalleLiaFeatureReport(ReportCode.ReadDebug1);
            HidReport receivedReport = HidDevice.ReadFeatureReport();
            int retries = 2;
            while (receivedReport.ReadStatus == HidDeviceData.ReadStatus.NoDataRead)
            {
                if (retries > 0)
                {
                    HidDevice.CloseDevice();
                    receivedReport = HidDevice.ReadFeatureReport();
                    retries--;
                }
                else
                {
                    throw new Exception("Error leyendo datos de calibración");
                }
            }
            var ret = new int[6];
            var data = receivedReport.Data;
            // Example: data[0] = 0x01 and data[1] = 0x02 give 0x0102 = 258; the shift binds
            // tighter than the OR.
            ret[0] = data[0] << 8 | data[1];
            ret[1] = data[2] << 8 | data[3];
            ret[2] = data[4] << 8 | data[5];
            if (VersionFirmware.Version == null || VersionFirmware.Version.Major < 5)
            {
                receivedReport = HidDevice.ReadFeatureReport();
                retries = 2;
                while (receivedReport.ReadStatus == HidDeviceData.ReadStatus.NoDataRead)
                {
                    if (retries > 0)
                    {
                        HidDevice.CloseDevice();
                        receivedReport = HidDevice.ReadFeatureReport();
                        retries--;
                    }
                    else
                    {
                        throw new Exception("Error leyendo datos de calibración");
                    }
                }
                data = receivedReport.Data;
                ret[3] = data[0] * 256 + data[1];
                ret[4] = data[2] * 256 + data[3];
                ret[5] = data[4] * 256 + data[5];
            }
            else
            {
                ret[3] = data[6] << 8 | data[7];
                ret[4] = data[8] << 8 | data[9];
                ret[5] = data[10] << 8 | data[11];
            }
            return ret;
        }

        /// <summary>
        /// Reads one pending report without sending a request. It treats the report as calibration
        /// data only when its last byte is 170; otherwise all values are 0 and false is returned.
        /// Values are high-byte-first pairs from bytes 0 to 5. NoDataRead is retried as in
        /// ReadDebug, for three reads before an exception.
        /// </summary>
        public Boolean ReadCalibration(out int valorX, out int valorY, out int valorZ)
        {
            var receivedReport = HidDevice.ReadFeatureReport();
            var retries = 2;
            while (receivedReport.ReadStatus == HidDeviceData.ReadStatus.NoDataRead)
            {
                if (retries > 0)
                {
                    HidDevice.CloseDevice();
                    receivedReport = HidDevice.ReadFeatureReport();
                    retries--;
                }
                else
                {
                    throw new Exception("Error leyendo datos de calibración");
                }
            }
            Byte[] data = receivedReport.Data;
            Log.WriteTextLine(MessageLogLevel.Normal, "Read feature report: " + BitConverter.ToString(data));
            if (data[data.Length - 1] != 170)
            {
                valorX = 0;
                valorY = 0;
                valorZ = 0;
                return false;
            }
            else
            {
                valorX = data[0] * 256 + data[1];
                valorY = data[2] * 256 + data[3];
                valorZ = data[4] * 256 + data[5];
                Log.WriteTextLine(MessageLogLevel.Normal, "AccX " + valorX + " AccY " + valorY + " AccX " + valorZ + " byte6: " + data[6]);
                return true;
            }
        }

        /// <summary>
        /// Sends the 15 characters as five reports of three characters each, with each character
        /// split into low byte then high byte in bytes 0 to 5. Byte 6 holds the chunk's byte offset
        /// (0, 6, 12, 18, 24), and byte 7 holds section 32. A final write with the
        /// GuardarNumeroSerieEeprom code reuses the same buffer, so it still carries the last
        /// chunk's data. Any other length throws before anything is sent.
        /// </summary>
        public void SaveSerialNumber(string nuevoNumeroSerie)
        {
            if (nuevoNumeroSerie.Length != 15)
            {
                throw new Exception("La longitud del número de serie debe ser 15");
            }
            var featureReport = CreateJalleLiaFeatureReport();
            featureReport[7] = 32;
            int i;
            int j = 0;
            for (i = 0; i < 5; i++)
            {
                featureReport[6] = (Byte) (i * 6);

                featureReport[0] = (Byte) (nuevoNumeroSerie[j] & 0xFF);
                featureReport[1] = (Byte) (nuevoNumeroSerie[j] >> 8);

                featureReport[2] = (Byte) (nuevoNumeroSerie[j + 1] & 0xFF);
                featureReport[3] = (Byte) (nuevoNumeroSerie[j + 1] >> 8);

                featureReport[4] = (Byte) (nuevoNumeroSerie[j + 2] & 0xFF);
                featureReport[5] = (Byte) (nuevoNumeroSerie[j + 2] >> 8);
                // The check comes before the decrement, so the fourth failed write throws, with
                // three device closes between attempts.
                int attempt = 2;
                while (!HidDevice.WriteFeatureReport(featureReport))
                {
                    if (attempt < 0)
                    {
                        throw new Exception("Error escribiendo feature");
                    }
                    attempt--;
                    HidDevice.CloseDevice();
                }
                j = j + 3;
            }
            featureReport.ReportCode = ReportCode.GuardarNumeroSerieEeprom;
            i = 2;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                if (i < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                i--;
                HidDevice.CloseDevice();
            }
        }

        /// <summary>
        /// Writes the new channel in byte 0 with up to four attempts, then reads one report and
        /// discards it.
        /// </summary>
        public void ChangeChannel(byte newChannel)
        {
            var featureReport = CreateJalleLiaFeatureReport();
            featureReport.ReportCode = (ReportCode.ChangeChannel);
            featureReport[0] = newChannel;
            int attempt = 2;
            while (!HidDevice.WriteFeatureReport(featureReport))
            {
                if (attempt < 0)
                {
                    throw new Exception("Error escribiendo feature");
                }
                attempt--;
                HidDevice.CloseDevice();
            }
            ReadJalleLiaFeatureReport();
        }

        /// <summary>
        /// Parses a hex file against the memory map read at construction; that map is assigned only
        /// if the device was in bootloader mode then.
        /// </summary>
        public MicrochipBootloader.MicrochipMemoryRegion[] LoadHex(string fileName)
        {
            return MicrochipBootloader.LoadHexFile(fileName, DeviceMemoryMap);
        }

        /// <summary>
        /// Programs parsed hex regions through the bootloader. The steps run in order: optional
        /// trimming of the flash configuration area, erase of the computed range, a fresh
        /// memory-map query, the write, and an optional reset. Keeping the flash configuration
        /// requires a version-2 bootloader; otherwise it throws before anything is erased.
        /// </summary>
        public void ProgramarHex(MicrochipBootloader.MicrochipMemoryRegion[] memoryData, Boolean overwriteFlashConfiguration, Boolean programConfigBits, Boolean overwriteEeprom, Boolean resetAfterProgramming)
        {
            if (!overwriteFlashConfiguration)
            {
                if (BootloaderVersion != JalleLiaBootloaderVersion.Version2)
                {
                    throw new Exception("Incompatible bootloader version");
                }
                // Only the first program-memory region that starts exactly at 0x1000 and reaches
                // at least 0x13FF is trimmed. It is replaced by a region at 0x1400 without its
                // first 0x400 data entries. Example: address 0x1000 with length 0x7000 becomes
                // address 0x1400 with length 0x6C00. The caller's array is modified in place.
                for (int i = 0; i < memoryData.Length; i++)
                {
                    var memoryRegionDescriptor = memoryData[i].MemoryRegionDescriptor;
                    if (memoryRegionDescriptor.Type == MicrochipBootloader.MemoryRegionType.ProgramMemory
                        && memoryRegionDescriptor.Address <= 0x1000 && memoryRegionDescriptor.Address + memoryRegionDescriptor.Length >= 0x13FF && memoryRegionDescriptor.Address == 0x1000)
                    {
                        var newData = new MicrochipBootloader.MicrochipMemoryRegion(new MicrochipBootloader.MemoryRegionDescriptor(MicrochipBootloader.MemoryRegionType.ProgramMemory, 0x1400, memoryRegionDescriptor.Length - 0x400));
                        Array.Copy(memoryData[i].Data, 0x400, newData.Data, 0, memoryRegionDescriptor.Length - 0x400);
                        memoryData[i] = newData;
                        break;
                    }
                }
            }
            var timeOut = 5000;
            uint programMemoryStart = 0;
            uint programMemoryEnd = 0;
            // Each program-memory region overwrites the range, so the last one in the array
            // decides what is erased. The end is inclusive: address 0x1400 with length 0x6C00
            // gives 0x7FFF.
            foreach (var region in memoryData)
            {
                if (region.MemoryRegionDescriptor.Type == MicrochipBootloader.MemoryRegionType.ProgramMemory)
                {
                    programMemoryStart = region.MemoryRegionDescriptor.Address;
                    programMemoryEnd = region.MemoryRegionDescriptor.Address + region.MemoryRegionDescriptor.Length - 1;
                }
            }
            // An end of 0 means no program-memory region was found; the exception comes before any
            // erase.
            if (programMemoryEnd == 0)
            {
                throw new Exception("Memory to erase not found");
            }
            // With config bits enabled, the erase end grows to the end of any config-bit region
            // lying beyond it.
            if (programConfigBits)
            {
                foreach (var region in memoryData)
                {
                    if (region.MemoryRegionDescriptor.Type == MicrochipBootloader.MemoryRegionType.ConfigBits && programMemoryEnd < region.MemoryRegionDescriptor.Address)
                    {
                        programMemoryEnd = region.MemoryRegionDescriptor.Address + region.MemoryRegionDescriptor.Length - 1;
                    }
                }
            }
            Log.WriteTextLine(MessageLogLevel.Normal, "Starting erase...");
            JalleLiaBootloader.Erase(HidDevice, timeOut, programMemoryStart, programMemoryEnd);
            Log.WriteTextLine(MessageLogLevel.Normal, "Finished erase...");
            Log.WriteTextLine(MessageLogLevel.Normal, "Starting query...");
            // The write uses the bytes-per-address and bytes-per-packet values from this fresh
            // query, not from DeviceMemoryMap.
            var deviceMemoryMap = MicrochipBootloader.Query(HidDevice, timeOut);
            Log.WriteTextLine(MessageLogLevel.Normal, "Finished query...");
            MicrochipBootloader.WriteDeviceMemory(HidDevice, memoryData, deviceMemoryMap.BytesPerAddress, deviceMemoryMap.BytesPerPacket,
                                               programConfigBits, overwriteEeprom, timeOut);
            if (resetAfterProgramming)
            {
                MicrochipBootloader.Reset(HidDevice, timeOut);
            }
        }

        /// <summary>
        /// A zero-filled runtime configuration the size of this device's feature report.
        /// </summary>
        public RuntimeConfiguration CreateRuntimeConfiguration()
        {
            return new RuntimeConfiguration(CreateJalleLiaFeatureReport());
        }

        /// <summary>
        /// Sets every maximum to 0 and every minimum to 1023, a range with its minimum above its
        /// maximum.
        /// </summary>
        public void ClearCalibrationData(RuntimeConfiguration runtimeConfiguration)
        {
            runtimeConfiguration.AxisXMax = runtimeConfiguration.AxisYMax = runtimeConfiguration.AxisZMax = 0;
            runtimeConfiguration.AxisXMin = runtimeConfiguration.AxisYMin = runtimeConfiguration.AxisZMin = 1023;
        }

        public String SerialNumber
        {
            get { return _serialNumber; }
        }

        public Boolean InBootloaderMode
        {
            // Re-read from the HID attributes on each call; bootloader mode is recognized by
            // product id 0xF0 with the same vendor id.
            get { return HidDevice.Attributes.VendorId == VendorId && HidDevice.Attributes.ProductId == 0xF0; }
        }

        public Boolean IsRfReceiver
        {
            get
            {
                // A receiver is marked by 'R' as the first serial character; IsRfTransmitter looks
                // for 'R' or 'r' as the second.
                return SerialNumber != null && SerialNumber[0] == 'R';
            }
        }

        public bool IsRfTransmitter
        {
            get
            {
                return SerialNumber != null && (SerialNumber[1] == 'R' || SerialNumber[1] == 'r');
            }
        }

        public ILogSource Log
        {
            get { return _logSource; }
            set
            {
                if (value == null)
                {
                    _logSource = NullLogSource.Instancia;
                }
                else
                {
                    _logSource = value;
                }
            }
        }

        /// <summary>
        /// Actions for inputs A and B packed into one byte: the high nibble is input A and the low
        /// nibble input B, selected with MASK_A and MASK_B. Each NC value is its NA value with the
        /// top bit of the nibble set (0x10 versus 0x90). Example: 0x92 is CLICKI_NC_A combined with
        /// CLICKD_NA_B.
        /// </summary>
        [Flags]
        public enum AccionEntradaAB : byte
        {
            CLICKI_NA_A = 0x10,
            CLICKI_NC_A = 0x90,
            CLICKD_NA_A = 0x20,
            CLICKD_NC_A = 0xA0,
            DCLICK_NA_A = 0x30,
            DCLICK_NC_A = 0xB0,
            ARRSOL_NA_A = 0x40,
            ARRSOL_NC_A = 0xC0,
            MASK_A = 0xF0,

            CLICKI_NA_B = 0x1,
            CLICKI_NC_B = 0x9,
            CLICKD_NA_B = 0x2,
            CLICKD_NC_B = 0xA,
            DCLICK_NA_B = 0x3,
            DCLICK_NC_B = 0xB,
            ARRSOL_NA_B = 0x4,
            ARRSOL_NC_B = 0xC,
            MASK_B = 0x0F
        }

        /// <summary>
        /// Same nibble layout as AccionEntradaAB, for input C in the high nibble and input D in the
        /// low nibble.
        /// </summary>
        [Flags]
        public enum AccionEntradaCD : byte
        {
            CLICKI_NA_C = 0x10,
            CLICKI_NC_C = 0x90,
            CLICKD_NA_C = 0x20,
            CLICKD_NC_C = 0xA0,
            DCLICK_NA_C = 0x30,
            DCLICK_NC_C = 0xB0,
            ARRSOL_NA_C = 0x40,
            ARRSOL_NC_C = 0xC0,
            MASK_C = 0xF0,
            CLICKI_NA_D = 0x1,
            CLICKI_NC_D = 0x9,
            CLICKD_NA_D = 0x2,
            CLICKD_NC_D = 0xA,
            DCLICK_NA_D = 0x3,
            DCLICK_NC_D = 0xB,
            ARRSOL_NA_D = 0x4,
            ARRSOL_NC_D = 0xC,
            MASK_D = 0x0F
        }

        public enum InputAction
        {
            None,
            LeftClick,
            RightClick,
            DoubleLeftClick,
            DragDrop,
            CancelDragDrop
        }

        /// <summary>
        /// Flags of the first status byte: byte 0 of a local status reply and byte 8 of a
        /// transmitter status reply.
        /// </summary>
        [Flags]
        public enum JalleLiaConfig1
        {
            JalleLiaAnalogico = 1,
            bit1 = 1 << 1,
            JalleLiaActivado = 1 << 2,
            ProcesarMovimiento = 1 << 3,
            bit4 = 1 << 4,
            bit5 = 1 << 5,
            GenerarSonidoArrastre = 1 << 6,
            PiezoElectricoAlterna = 1 << 7
        }

        /// <summary>
        /// Flags of the second status byte: byte 1 of a local status reply and byte 9 of a
        /// transmitter status reply.
        /// </summary>
        [Flags]
        public enum JalleLiaConfig2
        {
            EsperandoCalibracion = 0x01,
            EsperandoTiempoAceptacion = 0x02,
            ExpiradoTiempoAceptacion = 0x04,
            EsperandoTiempoEnclavamiento = 0x08,
            ExpiradoTiempoEnclavamiento = 0x10,
            EsperandoDesactivacion = 0x20,
            EsperandoActivacion = 0x40,
            EjesCambiados = 0x80,
        }

        /// <summary>
        /// Flags of the third status byte: byte 2 of a local status reply and byte 10 of a
        /// transmitter status reply.
        /// </summary>
        [Flags]
        public enum JalleLiaConfig3
        {
            RfTransmitter = 0x01,
            RfReceiver = 0x02,
            AccelerometerConfigured = 0x04,
            Connected = 0x08,
            Pairing = 0x10,
            Reset = 0x20,
            ResetToBootloader = 0x40,
            UsbJustConfigured = 0x80
        }

        /// <summary>
        /// Flags of the fourth status byte: byte 3 of a local status reply and byte 11 of a
        /// transmitter status reply.
        /// </summary>
        [Flags]
        public enum JalleLiaConfig4
        {
            PendingSendRfReport = 0x01,
            SearchingReceivers = 0x02,
            WaitingAutoClick = 0x04,
            GeneratedAutoClick = 0x08,
            Connecting = 0x10,
            UsbPower = 0x20,
            PendingRfDisconnect = 0x40,
            LastTimer1TickStopped = 0x80
        }

        /// <summary>
        /// Bits of byte 4 of a transmitter status reply, tested by UsbPower and JalleLiaEnabled.
        /// </summary>
        public enum JalleLiaRfStatus1
        {
            UsbPower = 0x01,
            Enabled = 0x02
        }

        /// <summary>
        /// Command codes carried in the last payload byte of every JalleLiaFeatureReport. The
        /// remote round trips treat a reply with the same code as the acknowledgment. Codes 0xb0 to
        /// 0xb6 address the local unit, and 0xc0 to 0xcd the remote one.
        /// </summary>
        internal enum ReportCode : byte
        {
            GuardarNumeroSerieEeprom = 0x21,
            Reset = 0x22,
            ResetEnteringBootloaderMode = 0x23,
            AbortEnteringBootloaderMode = 0x24,
            Disable = 0x25,
            Enable = 0x26,
            ReadDebug1 = 0x80,
            BeginReadCalibration = 0xaa,
            EndReadCalibration = 0xab,
            ReadLocalConfiguration = 0xb0,
            WriteLocalConfiguration = 0xb1,
            UseLocalConfiguration = 0xb2,
            Write2FlashLocalConfiguration = 0xb3,
            ReadLocalStatus = 0xb4,
            ReadLocalRuntimeConfiguration = 0xb5,
            WriteLocalRuntimeConfiguration = 0xb6,
            ReadRemoteConfiguration = 0xc0,
            WriteRemoteConfiguration = 0xc1,
            UseRemoteConfiguration = 0xc2,
            Write2FlashRemoteConfiguration = 0xc3,
            ReadRemoteStatus = 0xc4,
            BeginReadRemoteCalibration = 0xc5,
            EndReadRemoteCalibration = 0xc6,
            RemoteCalibrationData = 0xc7,
            ReadRemoteRuntimeConfiguration = 0xc8,
            WriteRemoteRuntimeConfiguration = 0xc9,
            DisableRemote = 0xca,
            EnableRemote = 0xcb,
            ChangeChannel = 0xcc,
            ReadRemoteStatusExtended = 0xcd,
            Echo = 0xfe,
            Null = 0xff
        }

        /// <summary>
        /// Settings byte 35. The low two bits choose the acceleration model (MASK_Acceleration),
        /// and bits 6 and 7 the discretization (MASK_Discretizar). The V4 branch of
        /// SaveConfiguration adds GrabarROM when saving to EEPROM. Example: 0x42 is
        /// AccelerationModel2 with Discretizar8.
        /// </summary>
        [Flags]
        public enum Misc1 : byte
        {
            AccelerationDisabled = 0x00,
            AccelerationModel1 = 0x01,
            AccelerationModel2 = 0x02,
            AccelerationModel3 = 0x03,
            MASK_Acceleration = 0x3,
            BeepBarrido = 0x8,
            BeepArrastrar = 0x10,
            GrabarROM = 0x20,
            Discretizar8 = 0x40,
            Discretizar4 = 0x80,
            MASK_Discretizar = 0xC0
        }

        /// <summary>
        /// Settings byte 117 of the V5 image.
        /// </summary>
        [Flags]
        public enum Misc2 : byte
        {
            DiscretizeHorizontal = 0x1,
            DiscretizeVertical = 0x2,
            DisablePatternUseDoubleClickInputB = 0x4,
            EnableLowBatterySound = 0x8,
            DisableRfSleep = 0x10
        }

        /// <summary>
        /// V4 images are exchanged as section reports and V5 images as chunked byte streams;
        /// Configuracion stores both in the same array layout.
        /// </summary>
        public enum ConfigurationVersion
        {
            V4,
            V5
        }

        /// <summary>
        /// Parsed from the firmware string; both fields stay at their defaults when parsing fails.
        /// </summary>
        public struct VersionFirmwareJalleLia
        {
            public Version Version;
            public DateTime Fecha;
        }

        /// <summary>
        /// Feature report with a three-byte trailer at the end of the payload: the code in the last
        /// byte, the part number before it, and the data length before that. Data occupies indexes
        /// 0 to PayloadLength - 4. Example: with a 64-byte payload the code is byte 63, the part
        /// byte 62 and the length byte 61, leaving 61 data bytes.
        /// </summary>
        public class JalleLiaFeatureReport : HidFeatureReport
        {
            public JalleLiaFeatureReport(int reportSize) : base(reportSize) { }
            /// <summary>
            /// Sized from the received data, so the trailer positions follow the actual reply
            /// length.
            /// </summary>
            public JalleLiaFeatureReport(HidDeviceData deviceData) : base(deviceData.Data.Length, deviceData) { }

            internal ReportCode ReportCode
            {
                get
                {
                    return (ReportCode)this[PayloadLength - 1];
                }
                set
                {
                    this[PayloadLength - 1] = (Byte)value;
                }
            }

            internal Byte ReportDataLength
            {
                get
                {
                    return this[PayloadLength - 3];
                }
                set
                {
                    this[PayloadLength - 3] = value;
                }
            }

            internal Byte ReportPart
            {
                get
                {
                    return this[PayloadLength - 2];
                }
                set
                {
                    this[PayloadLength - 2] = value;
                }
            }
        }

        /// <summary>
        /// View over a local status reply without copying it. Bytes 0 to 3 are the four flag bytes,
        /// byte 4 is the switch mask, and bytes 5 to 7 are shown as hex.
        /// </summary>
        public class JalleLiaStatusReport
        {
            private readonly JalleLiaFeatureReport _featureReport;

            public JalleLiaStatusReport(JalleLiaFeatureReport featureReport)
            {
                _featureReport = featureReport;
            }

            public JalleLiaConfig1 JalleLiaConfig1
            {
                get { return (JalleLiaConfig1)_featureReport[0]; }
            }

            public JalleLiaConfig2 JalleLiaConfig2
            {
                get { return (JalleLiaConfig2)_featureReport[1]; }
            }

            public JalleLiaConfig3 JalleLiaConfig3
            {
                get { return (JalleLiaConfig3)_featureReport[2]; }
            }

            public JalleLiaConfig4 JalleLiaConfig4
            {
                get { return (JalleLiaConfig4)_featureReport[3]; }
            }

            public Byte SwitchMask
            {
                get { return _featureReport[4]; }
            }

            public String HidReport
            {
                // Each byte becomes two uppercase hex digits, so 0x01, 0x2A and 0xFF give
                // '012AFF'.
                get { return ((Byte)(_featureReport[5])).ToString("X2") + _featureReport[6].ToString("X2") + _featureReport[7].ToString("X2"); }
            }
        }

        /// <summary>
        /// View over a transmitter status reply; no copy is taken, so values follow the wrapped
        /// report. IsExtended is decided once, from the reply's code.
        /// </summary>
        public class TransmitterStatusReport
        {
            private readonly JalleLiaFeatureReport _featureReport;

            public TransmitterStatusReport(JalleLiaFeatureReport featureReport)
            {
                _featureReport = featureReport;
                IsExtended = !(_featureReport.ReportCode == ReportCode.ReadRemoteStatus);
            }

            public bool IsExtended { get; private set; }

            public bool IsConnected
            {
                // A remote connection index of 255 means no connection.
                get { return RemoteConnectionIndex != 255; }
            }

            public byte CurrentChannel
            {
                get { return _featureReport[0]; }
            }

            public Byte RemoteConnectionIndex
            {
                get { return _featureReport[1]; }
            }

            public Double BatteryVoltage
            {
                // Bytes 2-3 form a high-byte-first raw value that is scaled by 0.00322265625 and
                // doubled. Example: raw 0x0200 = 512 gives 512 * 0.00322265625 * 2 = 3.3.
                get { return (_featureReport[2] << 8 | _featureReport[3]) * 0.00322265625 * 2; }
            }

            public JalleLiaRfStatus1 RfStatus1
            {
                get { return (JalleLiaRfStatus1)_featureReport[4]; }
            }

            public bool UsbPower
            {
                get { return (RfStatus1 & JalleLiaRfStatus1.UsbPower) != 0; }
            }

            public bool JalleLiaEnabled
            {
                get { return (RfStatus1 & JalleLiaRfStatus1.Enabled) != 0; }
            }

            public bool BatteryCharging
            {
                get { return _featureReport[5] != 0; }
            }

            public JalleLiaConfig1 JalleLiaConfig1
            {
                get { return (JalleLiaConfig1)_featureReport[8]; }
            }

            public JalleLiaConfig2 JalleLiaConfig2
            {
                get { return (JalleLiaConfig2)_featureReport[9]; }
            }

            public JalleLiaConfig3 JalleLiaConfig3
            {
                get { return (JalleLiaConfig3)_featureReport[10]; }
            }

            public JalleLiaConfig4 JalleLiaConfig4
            {
                get { return (JalleLiaConfig4)_featureReport[11]; }
            }

            public Byte LastI2Cstatus
            {
                get { return _featureReport[12]; }
            }

            public Byte USBDeviceState
            {
                get { return _featureReport[13]; }
            }

            public Byte SpeedX
            {
                get { return _featureReport[14]; }
            }

            public Byte SpeedY
            {
                get { return _featureReport[15]; }
            }

            public float AxisX
            {
                get
                {
                    // BitConverter converts bytes 17 to 20 in the machine's byte order; AxisY
                    // reads bytes 21 to 24 the same way.
                    Byte[] aux = new Byte[4] { _featureReport[17], _featureReport[18], _featureReport[19], _featureReport[20] };
                    return BitConverter.ToSingle(aux, 0);
                }
            }

            public float AxisY
            {
                get
                {
                    Byte[] aux = new Byte[4] { _featureReport[21], _featureReport[22], _featureReport[23], _featureReport[24] };
                    return BitConverter.ToSingle(aux, 0);
                }
            }

            public int Timer1Value
            {
                get { return _featureReport[25] << 8 | _featureReport[26]; }
            }

            public JalleLiaLastResetReason LastResetReason
            {
                get { return (JalleLiaLastResetReason)_featureReport[27]; }
            }

            public byte RCONRegister
            {
                get { return _featureReport[28]; }
            }
        }

        /// <summary>
        /// View over a local receiver status reply: channel in byte 0, remote connection index in
        /// byte 1 (255 when none) and pairing flag in byte 2.
        /// </summary>
        public class ReceiverStatusReport
        {
            private readonly JalleLiaFeatureReport _featureReport;

            internal ReceiverStatusReport(JalleLiaFeatureReport featureReport)
            {
                _featureReport = featureReport;
            }

            public Boolean IsRemoteConnected
            {
                get { return RemoteConnectionIndex != 255; }
            }

            public Byte CurrentChannel
            {
                get { return _featureReport[0]; }
            }

            public Byte RemoteConnectionIndex
            {
                get { return _featureReport[1]; }
            }

            public Boolean IsPairing
            {
                get { return _featureReport[2] != 0; }
            }
        }

        /// <summary>
        /// Runtime axis limits held as a copy of a report payload. Bytes 0 to 11 hold six
        /// high-byte-first 16-bit values: the maxima of X, Y and Z, followed by their minima. The
        /// remaining bytes are kept and sent back unchanged.
        /// </summary>
        public class RuntimeConfiguration
        {
            private readonly Byte[] _data;

            private RuntimeConfiguration(Byte[] data)
            {
                _data = new Byte[data.Length];
                Array.Copy(data, _data, data.Length);
            }

            internal RuntimeConfiguration(JalleLiaFeatureReport report)
            {
                _data = new Byte[report.PayloadLength];
                Array.Copy(report.GetPayloadData(), _data, report.PayloadLength);
            }

            /// <summary>
            /// Returns the internal array itself, so writes to it change this object; GetCopy gives
            /// an independent copy.
            /// </summary>
            internal Byte[] GetPayloadData()
            {
                return _data;
            }

            public UInt16 AxisXMax
            {
                // Example: _data[0] = 0x03 and _data[1] = 0xFF give 1023; the setter splits a
                // value back into the same two bytes.
                get { return (UInt16)(_data[0] << 8 | _data[1]); }
                set
                {
                    _data[0] = (Byte)(value >> 8);
                    _data[1] = (Byte)(value & 0xFF);
                }
            }

            public UInt16 AxisYMax
            {
                get { return (UInt16)(_data[2] << 8 | _data[3]); }
                set
                {
                    _data[2] = (Byte)(value >> 8);
                    _data[3] = (Byte)(value & 0xFF);
                }
            }

            public UInt16 AxisZMax
            {
                get { return (UInt16)(_data[4] << 8 | _data[5]); }
                set
                {
                    _data[4] = (Byte)(value >> 8);
                    _data[5] = (Byte)(value & 0xFF);
                }
            }

            public UInt16 AxisXMin
            {
                get { return (UInt16)(_data[6] << 8 | _data[7]); }
                set
                {
                    _data[6] = (Byte)(value >> 8);
                    _data[7] = (Byte)(value & 0xFF);
                }
            }

            public UInt16 AxisYMin
            {
                get { return (UInt16)(_data[8] << 8 | _data[9]); }
                set
                {
                    _data[8] = (Byte)(value >> 8);
                    _data[9] = (Byte)(value & 0xFF);
                }
            }

            public UInt16 AxisZMin
            {
                get { return (UInt16)(_data[10] << 8 | _data[11]); }
                set
                {
                    _data[10] = (Byte)(value >> 8);
                    _data[11] = (Byte)(value & 0xFF);
                }
            }

            public RuntimeConfiguration GetCopy()
            {
                return new RuntimeConfiguration(_data);
            }
        }

        /// <summary>
        /// Configuration image of up to 1024 bytes that the properties read and write in place.
        /// Bytes 2 to 31 hold the UTF-16 serial number, 32 to 45 single-byte settings, 46 to 95 the
        /// analog calibration tables, 96 to 115 five 32-bit RF addresses, and 116 onwards further
        /// V5 settings. _dataLength marks how much of the array is the actual image.
        /// </summary>
        public class Configuracion
        {
            private const int SerialNumberLength = 15;
            private const int RfAddressesStartIndex = 96;
            private const int RfAddressesLength = 20;

            private readonly Byte[] _data;
            private int _dataLength;
            public readonly ConfigurationVersion Version;

            public readonly AnalogCalibrationTable TablaAnalogicaX;
            public readonly AnalogCalibrationTable TablaAnalogicaY;
            /// <summary>
            /// Computed by LoadData and by the V4 branch of LeerConfiguracion; it is not stored in
            /// the byte image.
            /// </summary>
            public int TantoPorCienZonaMuerta;

            public Configuracion(ConfigurationVersion version)
            {
                Version = version;
                _data = new Byte[MaxConfigurationLength];
                _dataLength = MaxConfigurationLength;
                // X column 0 uses bytes 46 to 61 and Y column 0 bytes 62 to 77 (eight two-byte
                // rows each). X column 1 uses 78 to 86 and Y column 1 87 to 95 (nine signed bytes
                // each), ending just before the RF addresses at 96.
                TablaAnalogicaX = new AnalogCalibrationTable(this, 46, 78, 9);
                TablaAnalogicaY = new AnalogCalibrationTable(this, 62, 87, 9);
            }

            /// <summary>
            /// Copies through LoadData with the full array, then restores the data length. The
            /// tables' row-8 column-0 values are not part of the array, so the copy starts with
            /// their default of 1023.
            /// </summary>
            public Configuracion GetCopy()
            {
                var newConfiguration = new Configuracion(Version);
                newConfiguration.LoadData(_data, true, true);
                newConfiguration._dataLength = _dataLength;
                return newConfiguration;
            }

            /// <summary>
            /// Equality compares only the full 1024-byte arrays, including bytes beyond the image.
            /// Version, _dataLength, TantoPorCienZonaMuerta and the tables' row-8 extremes are not
            /// compared.
            /// </summary>
            public override Boolean Equals(Object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                var configuracion = obj as Configuracion;
                if (configuracion == null)
                {
                    return false;
                }
                if (_data == null || configuracion._data == null)
                {
                    if (_data != configuracion._data)
                    {
                        return false;
                    }
                }
                else
                {
                    if (_data.Length != configuracion._data.Length)
                    {
                        return false;
                    }
                    for (int i = 0; i < _data.Length; i++)
                    {
                        if (_data[i] != configuracion._data[i])
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Copies an image in four ranges, so the serial area (0 to 31) and the RF addresses
            /// (96 to 115) keep this object's values when their flags are false; bytes 32 to 95 and
            /// from 116 on are always taken. Data longer than 1024 bytes throws, and data shorter
            /// than 116 bytes makes Array.Copy throw. The data length becomes data.Length, and the
            /// dead-zone percentage is recomputed.
            /// </summary>
            public void LoadData(Byte[] data, Boolean loadSerialNumber, Boolean loadRfAddresses)
            {
                if (data.Length > _data.Length)
                {
                    throw new Exception("Input array length is greater than current configuration length");
                }
                if (loadSerialNumber)
                {
                    Array.Copy(data, 0, _data, 0, 32);
                }
                Array.Copy(data, 32, _data, 32, 64);
                if (loadRfAddresses)
                {
                    Array.Copy(data, RfAddressesStartIndex, _data, RfAddressesStartIndex, RfAddressesLength);
                }
                Array.Copy(data, 116, _data, 116, data.Length - 116);
                _dataLength = data.Length;

                // Same span formula as the V4 branch of LeerConfiguracion, but in double
                // arithmetic truncated to int. Row 8 is not involved, so the tables' extremes do
                // not affect the result.
                double minX = TablaAnalogicaX[0, 0] - (TablaAnalogicaX[2, 0] - TablaAnalogicaX[1, 0]);
                double maxX = TablaAnalogicaX[7, 0] + (TablaAnalogicaX[7, 0] - TablaAnalogicaX[6, 0]);
                TantoPorCienZonaMuerta = (int)((TablaAnalogicaX[4, 0] - TablaAnalogicaX[3, 0]) * 100d / (maxX - minX));
            }

            /// <summary>
            /// Builds a copy of the image of _dataLength bytes. Excluded ranges are left as zeros
            /// rather than removed, so all offsets stay the same.
            /// </summary>
            public Byte[] GetData(Boolean includeSerial, Boolean includeRfAddresses)
            {
                var partData = new Byte[_dataLength];
                if (includeSerial)
                {
                    Array.Copy(_data, 0, partData, 0, 32);
                }
                Array.Copy(_data, 32, partData, 32, 64);
                if (includeRfAddresses)
                {
                    Array.Copy(_data, RfAddressesStartIndex, partData, RfAddressesStartIndex, RfAddressesLength);
                }
                Array.Copy(_data, 116, partData, 116, _dataLength - 116);
                return partData;
            }

            /// <summary>
            /// Slices the image for chunked writes: part index starts at index * maxPartDataSize,
            /// the last part is shorter, and null marks the end. Example: 130 bytes in 32-byte
            /// parts give parts 0 to 3 of 32 bytes, part 4 of 2 bytes, and null for part 5.
            /// </summary>
            public Byte[] GetPart(int index, int maxPartDataSize)
            {
                var startIndex = index * maxPartDataSize;
                if (startIndex >= _dataLength)
                {
                    return null;
                }
                var partLength = maxPartDataSize;
                if (startIndex + maxPartDataSize >= _dataLength)
                {
                    partLength = _dataLength - startIndex;
                }
                var partData = new Byte[partLength];
                Array.Copy(_data, startIndex, partData, 0, partLength);
                return partData;
            }

            /// <summary>
            /// The serial occupies bytes 2 to 31 as 15 UTF-16 characters. The setter accepts
            /// exactly 15 characters and writes their 30 bytes from index 2, leaving bytes 0 and 1
            /// untouched.
            /// </summary>
            public string SerialNumber
            {
                get
                {
                    return Encoding.Unicode.GetString(_data, 2, 30);
                }
                set
                {
                    if (value == null || value.Length != SerialNumberLength)
                    {
                        throw new Exception("Invalid serial number length");
                    }
                    var aux = Encoding.Unicode.GetBytes(value);
                    Array.Copy(aux, 0, _data, 2, aux.Length);
                }
            }

            public Byte CodigoUsuario
            {
                get { return _data[32]; }
                set { _data[32] = value; }
            }

            public Byte PointerSpeed
            {
                get { return _data[33]; }
                set { _data[33] = value; }
            }

            public Byte IntercambiarEjes
            {
                get { return _data[34]; }
                set { _data[34] = value; }
            }

            public Misc1 Misc1
            {
                get { return (Misc1)_data[35]; }
                set { _data[35] = (Byte)value; }
            }

            public AccionEntradaAB AccionEntradaAB
            {
                get { return (AccionEntradaAB)_data[36]; }
                set { _data[36] = (Byte)value; }
            }

            public AccionEntradaCD AccionEntradaCD
            {
                get { return (AccionEntradaCD)_data[37]; }
                set { _data[37] = (Byte)value; }
            }

            public Byte TiempoAceptacion
            {
                get { return _data[38]; }
                set { _data[38] = value; }
            }

            public Byte TiempoEnclavamiento
            {
                get { return _data[39]; }
                set { _data[39] = value; }
            }

            public Byte TiempoDobleClic
            {
                get { return _data[40]; }
                set { _data[40] = value; }
            }

            public Byte Direcciones
            {
                get { return _data[41]; }
                set { _data[41] = value; }
            }

            public Byte Velocidades
            {
                get { return _data[42]; }
                set { _data[42] = value; }
            }

            public Byte DuracionBeep
            {
                get { return _data[43]; }
                set { _data[43] = value; }
            }

            public Byte DatosUsuario1
            {
                get { return _data[44]; }
                set { _data[44] = value; }
            }

            public Byte DatosUsuario2
            {
                get { return _data[45]; }
                set { _data[45] = value; }
            }

            /// <summary>
            /// Each RF address is four bytes, high byte first, starting at offset 96 + 4n. LoadData
            /// and GetData treat all five addresses as one block.
            /// </summary>
            public uint LocalRfAddress
            {
                get { return (uint)_data[RfAddressesStartIndex] << 24 | (uint)_data[RfAddressesStartIndex + 1] << 16 | (uint)_data[RfAddressesStartIndex + 2] << 8 | _data[RfAddressesStartIndex + 3]; }
                set
                {
                    _data[RfAddressesStartIndex] = (byte)(value >> 24);
                    _data[RfAddressesStartIndex + 1] = (byte)(value >> 16);
                    _data[RfAddressesStartIndex + 2] = (byte)(value >> 8);
                    _data[RfAddressesStartIndex + 3] = (byte)value;
                }
            }

            public uint RemoteRfAddres1
            {
                get { return (uint)_data[RfAddressesStartIndex + 4] << 24 | (uint)_data[RfAddressesStartIndex + 5] << 16 | (uint)_data[RfAddressesStartIndex + 6] << 8 | _data[RfAddressesStartIndex + 7]; }
                set
                {
                    _data[RfAddressesStartIndex + 4] = (byte)(value >> 24);
                    _data[RfAddressesStartIndex + 5] = (byte)(value >> 16);
                    _data[RfAddressesStartIndex + 6] = (byte)(value >> 8);
                    _data[RfAddressesStartIndex + 7] = (byte)value;
                }
            }

            public uint RemoteRfAddres2
            {
                get { return (uint)_data[RfAddressesStartIndex + 8] << 24 | (uint)_data[RfAddressesStartIndex + 9] << 16 | (uint)_data[RfAddressesStartIndex + 10] << 8 | _data[RfAddressesStartIndex + 11]; }
                set
                {
                    _data[RfAddressesStartIndex + 8] = (byte)(value >> 24);
                    _data[RfAddressesStartIndex + 9] = (byte)(value >> 16);
                    _data[RfAddressesStartIndex + 10] = (byte)(value >> 8);
                    _data[RfAddressesStartIndex + 11] = (byte)value;
                }
            }

            public uint RemoteRfAddres3
            {
                get { return (uint)_data[RfAddressesStartIndex + 12] << 24 | (uint)_data[RfAddressesStartIndex + 13] << 16 | (uint)_data[RfAddressesStartIndex + 14] << 8 | _data[RfAddressesStartIndex + 15]; }
                set
                {
                    _data[RfAddressesStartIndex + 12] = (byte)(value >> 24);
                    _data[RfAddressesStartIndex + 13] = (byte)(value >> 16);
                    _data[RfAddressesStartIndex + 14] = (byte)(value >> 8);
                    _data[RfAddressesStartIndex + 15] = (byte)value;
                }
            }

            public uint RemoteRfAddres4
            {
                get { return (uint)_data[RfAddressesStartIndex + 16] << 24 | (uint)_data[RfAddressesStartIndex + 17] << 16 | (uint)_data[RfAddressesStartIndex + 18] << 8 | _data[RfAddressesStartIndex + 19]; }
                set
                {
                    _data[RfAddressesStartIndex + 16] = (byte)(value >> 24);
                    _data[RfAddressesStartIndex + 17] = (byte)(value >> 16);
                    _data[RfAddressesStartIndex + 18] = (byte)(value >> 8);
                    _data[RfAddressesStartIndex + 19] = (byte)value;
                }
            }

            /// <summary>
            /// Bytes from 116 on lie in the range LoadData always copies. An image shorter than 121
            /// bytes leaves the later ones in this group at their previous values.
            /// </summary>
            public Byte AutoClickTime
            {
                get { return _data[116]; }
                set { _data[116] = value; }
            }

            public Misc2 Misc2
            {
                get { return (Misc2)_data[117]; }
                set { _data[117] = (Byte)value; }
            }

            public byte MovementInputLatchTime
            {
                get { return _data[118]; }
                set { _data[118] = value; }
            }

            public byte AntiRepeatClickTime
            {
                get { return _data[119]; }
                set { _data[119] = value; }
            }

            public byte IdleTimeDisableRadioMinutes
            {
                get { return _data[120]; }
                set { _data[120] = value; }
            }

            /// <summary>
            /// Two-column view into the owning Configuracion's array. Column 0 holds 16-bit values
            /// stored low byte first at baseIndex1 + 2 * row, and column 1 holds signed bytes at
            /// baseIndex2 + row. Row length - 1 of column 0 is held in _extremes instead, so X's
            /// row 8 does not reach byte 62, where Y's column 0 begins.
            /// </summary>
            public class AnalogCalibrationTable
            {
                private readonly Configuracion _configuracion;
                private readonly int _baseIndex1;
                private readonly int _baseIndex2;
                private readonly int _length;
                /// <summary>
                /// Only element 0 is reached, because the extremes branch of the indexer requires
                /// index2 == 0.
                /// </summary>
                private readonly int[] _extremes = new[] { 1023, 1023 };

                public AnalogCalibrationTable(Configuracion configuracion, int baseIndex1, int baseIndex2, int length)
                {
                    _configuracion = configuracion;
                    _baseIndex1 = baseIndex1;
                    _baseIndex2 = baseIndex2;
                    _length = length;
                }

                public int this[int index1, int index2]
                {
                    get
                    {
                        // Example for X with length 9: row 8, column 0 returns _extremes[0]; row
                        // 3, column 0 reads bytes 52 and 53 as data[52] | data[53] << 8.
                        if (index2 == 0 && index1 == _length - 1)
                        {
                            return _extremes[index2];
                        }
                        if (index2 == 0)
                        {
                            int index = _baseIndex1 + index1 * 2;
                            return _configuracion._data[index] | _configuracion._data[index + 1] << 8;
                        }
                        return (SByte)(_configuracion._data[_baseIndex2 + index1]);
                    }
                    set
                    {
                        if (index2 == 0 && index1 == _length - 1)
                        {
                            _extremes[index2] = value;
                            return;
                        }
                        if (index2 == 0)
                        {
                            int index = _baseIndex1 + index1 * 2;
                            _configuracion._data[index] = (Byte)(value & 0xFF);
                            _configuracion._data[index + 1] = (Byte)(value >> 8);
                            return;
                        }
                        // The cast to SByte and then Byte keeps the low eight bits, so -5 is
                        // stored as 0xFB and the getter's SByte cast returns -5.
                        _configuracion._data[_baseIndex2 + index1] = unchecked((Byte)((SByte)value));
                    }
                }
            }
        }

        /// <summary>
        /// Field order matches bytes 0 to 6 of V4 section 0 as read by ProcesarReportConfiguracion.
        /// </summary>
        public struct SemiMorcilla0
        {
            public byte CodigoUsuario;
            public byte VelocidadPuntero;
            public byte IntercambiarEjes;
            public Misc1 Misc1;
            public AccionEntradaAB AccionEntradaAB;
            public AccionEntradaCD AccionEntradaCD;
            public byte TiempoAceptacion;
        }

        /// <summary>
        /// Field order matches bytes 0 to 6 of V4 section 1 as read by ProcesarReportConfiguracion.
        /// </summary>
        public struct SemiMorcilla1
        {
            public byte TiempoEnclavamiento;
            public byte TiempoDobleClic;
            public byte Direcciones;
            public byte Velocidades;
            public byte DuracionBeep;
            public byte DatosUsuario1;
            public byte DatosUsuario2;
        }
    }
}
