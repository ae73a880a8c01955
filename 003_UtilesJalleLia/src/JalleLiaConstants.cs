/*
 * Fixed values for the JalleLia bootloader: its USB ids, where each bootloader version keeps the
 * firmware version string, a flash range, and an invalid-index sentinel.
 */
using System;

namespace Utiles.JalleLia
{
	public enum JalleLiaBootloaderVersion
	{
		Version1 = 1,
		Version2
	}

	public static class JalleLiaConstants
	{
		public const int JalleLiaBootloaderVendorId = 0x1119;
		public const int JalleLiaBootloaderProductId = 0x00F0;

		public const UInt32 JalleLiaFirmwarev1VersionAddress = 0x102C;
		public const UInt32 JalleLiaFirmwarev2VersionAddress = 0x141C;

		public const UInt32 JalleLiaFirmwarev5StartFlashConfigAddress = 0x01000;
		public const UInt32 JalleLiaFirmwarev5EndFlashConfigAddress = 0x013FF;

		public const byte RemoteConnectionIndexInvalid = 0xFF;
	}
}
