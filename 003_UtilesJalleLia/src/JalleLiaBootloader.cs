/*
 * Adds device-specific commands to the Microchip HID bootloader: reading the bootloader and
 * firmware versions from the device, erasing an explicit address range, and pulling the firmware
 * version string out of a loaded hex image. Each device method writes one 65-byte report, through
 * SendBootloaderCommand or a buffer built by hand. The two read methods then read one reply using
 * the same timeout. ReadFirmwareVersion does no I/O at all and works only on the regions that
 * LoadHexFile returns.
 */
using System;

using Utiles.Hid;
using Utiles.Log;

namespace Utiles.JalleLia
{
	public class JalleLiaBootloader : MicrochipBootloader
	{
		#region Tipos

		/// <summary>
		/// Command codes placed in byte 1 of a report, next to the base class's
		/// MicrochipBootloaderCommand values.
		/// </summary>
		private enum JalleLiaBootloaderCommand
		{
			ReadBootloaderVersion = 0xF0,
			ReadFirmwareVersion = 0xF1
		}

		public enum EraseAdress
		{
			OnlyCode,
			CodeAndSettings,
			CodeSettingsAndFuses
		}

		#endregion

		#region Metodos

		/// <summary>
		/// Sends the firmware-version command and decodes the ASCII reply. A zero at the first
		/// character position returns null rather than an empty string, and a missing or empty data
		/// array throws.
		/// </summary>
		public static string ReadCurrentFirmwareVersion(HidDevice hidDevice, int commandTimeout)
		{
			SendBootloaderCommand(hidDevice, (byte)JalleLiaBootloaderCommand.ReadFirmwareVersion, commandTimeout);
			HidDeviceData response = hidDevice.Read(commandTimeout);

			if ((response.Data == null) || (response.Data.Length == 0))
				throw new Exception("Invalid response");

			if (response.Data[7] == 0x00)
				return null;

			// Byte 6 holds the string length and the characters follow from byte 7.
			string version = System.Text.Encoding.ASCII.GetString(response.Data, 7, response.Data[6]);

			return version;
		}

		/// <summary>
		/// Returns the single byte at offset 7 and accepts only replies whose byte 6 is 0x01; any
		/// other reply throws.
		/// </summary>
		public static byte ReadBootloaderVersion(HidDevice hidDevice, int commandTimeout)
		{
			SendBootloaderCommand(hidDevice, (byte)JalleLiaBootloaderCommand.ReadBootloaderVersion, commandTimeout);
			HidDeviceData response = hidDevice.Read(commandTimeout);

			if ((response.Data == null) || (response.Data.Length == 0))
				throw new Exception("Invalid response");

			if (response.Data[6] != 0x01)
				throw new Exception("Invalid response");

			return response.Data[7];
		}

		/// <summary>
		/// Reads from a hex image, not the device. It picks the version-string address for the
		/// bootloader version, finds the program-memory region covering that address, and reads
		/// bytes until a zero byte or the region's Length. Each byte becomes one char. For example,
		/// address 0x141C in a region starting at 0x1000 gives offset 0x41C.
		/// </summary>
		public static JalleLia.VersionFirmwareJalleLia ReadFirmwareVersion(MicrochipMemoryRegion[] microchipMemoryRegions, JalleLiaBootloaderVersion bjyBootloaderVersion)
		{
			UInt32 firmwareVersionAddress;

			if (bjyBootloaderVersion == JalleLiaBootloaderVersion.Version1)
				firmwareVersionAddress = JalleLiaConstants.JalleLiaFirmwarev1VersionAddress;
			else if (bjyBootloaderVersion == JalleLiaBootloaderVersion.Version2)
				firmwareVersionAddress = JalleLiaConstants.JalleLiaFirmwarev2VersionAddress;
			else
				throw new Exception("Unsupported bootloader version: " + bjyBootloaderVersion);

			foreach(MicrochipMemoryRegion microchipMemoryRegion in microchipMemoryRegions)
			{
				if((microchipMemoryRegion.MemoryRegionDescriptor.Type == MicrochipBootloader.MemoryRegionType.ProgramMemory) &&
					(microchipMemoryRegion.MemoryRegionDescriptor.Address <= firmwareVersionAddress) &&
					(microchipMemoryRegion.MemoryRegionDescriptor.Address + microchipMemoryRegion.MemoryRegionDescriptor.Length > firmwareVersionAddress))
				{
					UInt32 firmwareVersionOffset = firmwareVersionAddress - microchipMemoryRegion.MemoryRegionDescriptor.Address;
					UInt32 firmwareVersionLength = microchipMemoryRegion.MemoryRegionDescriptor.Length;

					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

					for(;firmwareVersionOffset < firmwareVersionLength; firmwareVersionOffset++)
					{
						byte memoryByte = microchipMemoryRegion.Data[firmwareVersionOffset];
						if (memoryByte == 0)
							break;

						stringBuilder.Append((char)memoryByte);
					}

					JalleLia.VersionFirmwareJalleLia bjyFirmwareVersion = new JalleLia.VersionFirmwareJalleLia();
				    JalleLia.ConvertirCadenaVersionFirmwareJalleLia(stringBuilder.ToString(), ref bjyFirmwareVersion);
				    return bjyFirmwareVersion;
				}
			}

			// Reached only when no program-memory region covers the chosen address.
			throw new Exception("The memory regions does not contain a valid firmware string");
		}

		/// <summary>
		/// Unlike the base Erase, this one encodes a start and an end address, each as four
		/// little-endian bytes: 0x001000 becomes 00 10 00 00. No reply is read.
		/// </summary>
		public static void Erase(HidDevice hidDevice, int commandTimeout, uint startAddress, uint endAddress)
		{
			Log.WriteTextLine(MessageLogLevel.Information, "Erasing device from 0x" + startAddress.ToString("X6") + " to 0x" + endAddress.ToString("X6") + "...");

			byte[] reportBuffer = new byte[65];
			reportBuffer[0] = 0x00;
			reportBuffer[1] = (byte)MicrochipBootloaderCommand.ERASE_DEVICE;
			reportBuffer[2] = (byte)(startAddress & 0xFF);
			reportBuffer[3] = (byte)((startAddress >> 8) & 0xFF);
			reportBuffer[4] = (byte)((startAddress >> 16) & 0xFF);
			reportBuffer[5] = (byte)((startAddress >> 24) & 0xFF);
			reportBuffer[6] = (byte)(endAddress & 0xFF);
			reportBuffer[7] = (byte)((endAddress >> 8) & 0xFF);
			reportBuffer[8] = (byte)((endAddress >> 16) & 0xFF);
			reportBuffer[9] = (byte)((endAddress >> 24) & 0xFF);

			hidDevice.Write(reportBuffer, commandTimeout);
		}
		#endregion
	}
}
