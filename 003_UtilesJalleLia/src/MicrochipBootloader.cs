/*
 * Drives a Microchip-style USB HID bootloader. It loads an Intel HEX file into 0xFF-filled
 * per-region buffers shaped by a device memory map, asks the device for that map, erases, and
 * streams the buffers back as PROGRAM_DEVICE reports. Program sets the order: erase, query, write,
 * then an optional reset. Every command is one 65-byte report with byte 0 zero and the command
 * code in byte 1. All methods are static and log through the one shared Log source.
 */
using System;
using System.Globalization;
using System.Collections.Generic;

using Utiles.Hid;
using Utiles.Log;

namespace Utiles.JalleLia
{
	public class MicrochipBootloader
	{
		#region Propiedades

		public const int MicrochipBootloaderVendorId = 0x04D8;
		public const int MicrochipBootloaderProductId = 0x003C;
		public const int MicrochipBootloaderVersion = 0x0002;

		private static ILogSource _logSource = NullLogSource.Instancia;

		/// <summary>
		/// Shared by every method here; assigning null puts back the no-op source, so callers never
		/// need to check Log for null.
		/// </summary>
		public static ILogSource Log
		{
			get { return _logSource; }
			set 
			{
				if (value == null)
					_logSource = NullLogSource.Instancia;
				else
					_logSource = value;
			}
		}

		#endregion

		#region Tipos

		/// <summary>
		/// Most region entries Query reads from one reply.
		/// </summary>
		private const int MaxMemoryRegions = 6;
		/// <summary>
		/// Size of the data area in a PROGRAM_DEVICE report; shorter packets are right-aligned in
		/// it so that they end at byte 64.
		/// </summary>
		private const int MaxBytesPerPacket = 58;

		public enum MemoryRegionType
		{
			ProgramMemory = 0x01,
			EEData = 0x02,
			ConfigBits = 0x03,
			EndMark = 0xFF
		}

		/// <summary>
		/// Address and Length count device addresses, not bytes; with two bytes per address the
		/// matching buffer is twice Length.
		/// </summary>
		public struct MemoryRegionDescriptor
		{
			public readonly MemoryRegionType Type;
			public readonly UInt32 Address;
			public readonly UInt32 Length;

			public MemoryRegionDescriptor(MemoryRegionType memoryRegionType, UInt32 address, UInt32 length)
			{
				this.Type = memoryRegionType;
				this.Address = address;
				this.Length = length;
			}
		}

		public enum DeviceFamily
		{
			PIC18 = 0x01,
			PIC24 = 0x02,
			PIC32 = 0x03
		};

		/// <summary>
		/// Built by Query from the device's reply; BytesPerAddress sets how hex byte addresses map
		/// onto regions.
		/// </summary>
		public class MicrochipDeviceMemoryMap
		{
			public readonly DeviceFamily Family;
			public readonly int BytesPerAddress;
			public readonly int BytesPerPacket;
			public readonly MemoryRegionDescriptor[] MemoryRegionDescriptors;

			public MicrochipDeviceMemoryMap(DeviceFamily deviceFamily, int bytesPerAddress, int bytesPerPacket, MemoryRegionDescriptor[] memoryRegionDescriptors)
			{
				Family = deviceFamily;
				BytesPerAddress = bytesPerAddress;
				BytesPerPacket = bytesPerPacket;
				MemoryRegionDescriptors = memoryRegionDescriptors;
			}

			/// <summary>
			/// Each region starts filled with 0xFF, so addresses the hex file does not cover read
			/// as erased and are skipped when programming. A region holds BytesPerAddress bytes
			/// for each of its addresses.
			/// </summary>
			public MicrochipMemoryRegion[] CreateEmptyMemoryRegions()
			{
				MicrochipMemoryRegion[] memoryData = new MicrochipMemoryRegion[this.MemoryRegionDescriptors.Length];
				for (int i = 0; i < this.MemoryRegionDescriptors.Length; i++)
					memoryData[i] = new MicrochipMemoryRegion(this.MemoryRegionDescriptors[i], this.BytesPerAddress);
				return memoryData;
			}
		}

		/// <summary>
		/// Data is readonly only as a reference, so LoadHexFile fills it in place, and copies of
		/// the struct share the same array.
		/// </summary>
		public struct MicrochipMemoryRegion
		{
			public readonly MemoryRegionDescriptor MemoryRegionDescriptor;
			public readonly byte[] Data;

			public MicrochipMemoryRegion(MemoryRegionDescriptor memoryRegionDescriptor, int bytesPerAddress = 1)
			{
				this.MemoryRegionDescriptor = memoryRegionDescriptor;
				this.Data = new byte[memoryRegionDescriptor.Length * bytesPerAddress];
				for (int i = 0; i < this.Data.Length; i++)
					this.Data[i] = 0xFF;
			}
		}

		/// <summary>
		/// Protected so that subclasses can build their own reports with these codes.
		/// </summary>
		protected enum MicrochipBootloaderCommand
		{
			QUERY_DEVICE = 0x02,
			UNLOCK_CONFIG = 0x03,
			ERASE_DEVICE = 0x04,
			PROGRAM_DEVICE = 0x05,
			PROGRAM_COMPLETE = 0x06,
			GET_DATA = 0x07,
			RESET_DEVICE = 0x08,
			GET_ENCRYPTED_FF = 0xFF
		}

		private enum Hex32RecordType
		{
			Data = 0x00,
			EndOfFile = 0x01,
			ExtendedSegmentAddress = 0x02,
			StartSegmentAddress = 0x03,
			ExtendedLinearAddress = 0x04,
			StartLinearAddress = 0x05
		}

		private enum BootloaderQueryResult
		{
			QUERY_RUNNING = 0x00,
			QUERY_SUCCESS = 0x01,
			QUERY_WRITE_FILE_FAILED = 0x02,
			QUERY_READ_FILE_FAILED = 0x03,
			QUERY_MALLOC_FAILED = 0x04,
			QUERY_IDLE = 0xFF
		}

		private enum BootloaderState
		{
			BOOTLOADER_QUERY = 0x00,
			BOOTLOADER_PROGRAM = 0x01,
			BOOTLOADER_ERASE = 0x02,
			BOOTLOADER_VERIFY = 0x03,
			BOOTLOADER_READ = 0x04,
			BOOTLOADER_UNLOCK_CONFIG = 0x05,
			BOOTLOADER_RESET = 0x06,
			BOOTLOADER_IDLE = 0xFF
		}

		private enum ErasingResult
		{
			ERASE_RUNNING = 0x00,
			ERASE_SUCCESS = 0x01,
			ERASE_WRITE_FILE_FAILED = 0x02,
			ERASE_READ_FILE_FAILED = 0x03,
			ERASE_VERIFY_FAILURE = 0x04,
			ERASE_POST_QUERY_FAILURE = 0x05,
			ERASE_POST_QUERY_RUNNING = 0x06,
			ERASE_POST_QUERY_SUCCESS = 0x07,
			ERASE_IDLE = 0xFF
		}

		private enum ProgrammingResult
		{
			PROGRAM_RUNNING = 0x00,
			PROGRAM_SUCCESS = 0x01,
			PROGRAM_WRITE_FILE_FAILED = 0x02,
			PROGRAM_READ_FILE_FAILED = 0x03,
			PROGRAM_RUNNING_ERASE = 0x05,
			PROGRAM_RUNNING_PROGRAM = 0x06,
			PROGRAM_IDLE = 0xFF
		}

		private enum VerifyResult
		{
			VERIFY_RUNNING = 0x00,
			VERIFY_SUCCESS = 0x01,
			VERIFY_WRITE_FILE_FAILED = 0x02,
			VERIFY_READ_FILE_FAILED = 0x03,
			VERIFY_MISMATCH_FAILURE = 0x04,
			VERIFY_IDLE = 0xFF
		}

		private enum ReadResult
		{
			READ_RUNNING = 0x00,
			READ_SUCCESS = 0x01,
			READ_READ_FILE_FAILED = 0x02,
			READ_WRITE_FILE_FAILED = 0x03,
			READ_IDLE = 0xFF
		}

		private enum UnlockConfigResult
		{
			UNLOCK_CONFIG_RUNNING = 0x00,
			UNLOCK_CONFIG_SUCCESS = 0x01,
			UNLOCK_CONFIG_FAILURE = 0x02,
			UNLOCK_CONFIG_IDLE = 0xFF
		}

		private enum ResetResult
		{
			RESET_RUNNING = 0x00,
			RESET_SUCCESS = 0x01,
			RESET_WRITE_FILE_FAILED = 0x02,
			RESET_IDLE = 0xFF
		}
		#endregion

		#region Metodos
		/// <summary>
		/// Parses HEX records line by line into fresh regions. It accepts only data, end-of-file
		/// and extended linear address records; any other record type throws, as do a non-blank
		/// line without ':' and a bad checksum. Data records that fall in no region are dropped
		/// without error.
		/// </summary>
		public static MicrochipMemoryRegion[] LoadHexFile(string fileName, MicrochipDeviceMemoryMap microchipDeviceMemoryMap)
		{
			MicrochipMemoryRegion[] memoryData = microchipDeviceMemoryMap.CreateEmptyMemoryRegions();

			bool fileParseComplete = false;

			UInt32 extendedLinearAddress = 0;

			System.IO.StreamReader textReader = new System.IO.StreamReader(fileName, System.Text.Encoding.ASCII);

			try
			{
				string line;
				// ReadLine runs before fileParseComplete is tested, so one line after the
				// end-of-file record is consumed but never parsed.
				while (((line = textReader.ReadLine()) != null) && !fileParseComplete)
				{
					line = line.Trim();

					if (line.Length > 0)
					{
						if (line[0] != ':')
							throw new Exception("Invalid hex file");

						// Eliminar ":"
						line = line.Substring(1, line.Length - 1);

						//////////////////////////////////////
						// Byte count (8-bits)
						byte byteCount = byte.Parse(line.Substring(0,2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

						//////////////////////////////////////
						// Address Low 16-bits (8-bits)
						UInt32 addressLow16 = UInt32.Parse(line.Substring(2,4), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

						//////////////////////////////////////
						// Record Type (8-bits)
						Hex32RecordType recordType = (Hex32RecordType)int.Parse(line.Substring(6,2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

						//////////////////////////////////////
						// Data
						string data = line.Substring(8, byteCount*2);

						//////////////////////////////////////
						// Check sum (8-bits)
						byte checkSum = byte.Parse(line.Substring(byteCount*2+8, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

						///////////////////////////////////////
						// Check
						byte calculatedCheckSum = 0x00;
						int i;
						// Sums the count, both address bytes, the type and every data byte
						// (byteCount+4 bytes) in wrapping byte arithmetic, then takes the two's
						// complement. For the record :00000001FF the sum is 0x01, and ~0x01+1
						// gives 0xFF.
						for(i = 0; i < byteCount+4; i++)
							calculatedCheckSum += byte.Parse(line.Substring(i*2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
						calculatedCheckSum = (byte)(~calculatedCheckSum + 0x01);
						if((calculatedCheckSum & 0xFF) != checkSum)
							throw new Exception("Invalid hex file");

						switch (recordType)
						{
							case Hex32RecordType.ExtendedLinearAddress:
								// The two data bytes become the upper 16 bits of every later data
								// record's address.
								extendedLinearAddress = uint.Parse(data, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
								break;
							case Hex32RecordType.EndOfFile:
								fileParseComplete = true;
							break;
							case Hex32RecordType.Data:
								// For example, extended address 0x0001 and low address 0x2000 give
								// 0x12000.
								UInt32 hexRecordAddress = (extendedLinearAddress << 16) + addressLow16;
								int memoryRegions = microchipDeviceMemoryMap.MemoryRegionDescriptors.Length;
								int memoryQuantization = microchipDeviceMemoryMap.BytesPerAddress;
								for(i  = 0; i < memoryRegions; i++)
								{
									// Region bounds are scaled to byte addresses by
									// BytesPerAddress: a PIC24 region at 0x400 with length 0x100
									// covers hex bytes 0x800 up to 0xA00. Only the first matching
									// region gets the record.
									if((hexRecordAddress >= ((UInt32)microchipDeviceMemoryMap.MemoryRegionDescriptors[i].Address * memoryQuantization)) && 
										(hexRecordAddress < ((UInt32)(microchipDeviceMemoryMap.MemoryRegionDescriptors[i].Address + microchipDeviceMemoryMap.MemoryRegionDescriptors[i].Length) * memoryQuantization)))
									{
										for(int k = 0; k < byteCount; k++)
										{
											byte memoryByte = byte.Parse(data.Substring(k*2,2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
											// The offset is in bytes from the scaled region start;
											// a record that runs past the region's end throws
											// rather than spilling into the next region.
											UInt32 memoryOffset = (UInt32)(hexRecordAddress - (microchipDeviceMemoryMap.MemoryRegionDescriptors[i].Address * memoryQuantization)) + (UInt32)k;
											if (memoryOffset >= memoryData[i].Data.Length)
												throw new Exception("Error ");

											memoryData[i].Data[memoryOffset] = memoryByte;
										}
										break;
									}
								}
							break;
							default:
								throw new Exception("Hex record type not supported");
						}
					}
				}
			}
			finally
			{
				// Runs even when parsing throws, so the file is never left open.
				textReader.Close();
			}

			return memoryData;
		}

		/// <summary>
		/// Every byte after the command stays zero, so this suits only commands that take no
		/// arguments.
		/// </summary>
		protected static void SendBootloaderCommand(HidDevice hidDevice, byte command, int commandTimeout)
		{
			// Mandar comando
			byte[] reportBuffer = new byte[65];

			// Command
			reportBuffer[0] = 0x00;
			reportBuffer[1] = command;
			hidDevice.Write(reportBuffer, commandTimeout);
		}

		public static void Reset(HidDevice hidDevice, int commandTimeout)
		{
			SendBootloaderCommand(hidDevice, (byte)MicrochipBootloaderCommand.RESET_DEVICE, commandTimeout);
		}

		/// <summary>
		/// Sends QUERY_DEVICE and reads one reply. Byte 2 gives bytes per packet and byte 3 the
		/// device family. From byte 4 come up to six 9-byte entries, each a type followed by a
		/// four-byte address and a four-byte length, read by BitConverter in host byte order. The
		/// list stops early at an EndMark type.
		/// </summary>
		public static MicrochipDeviceMemoryMap Query(HidDevice hidDevice, int commandTimeout)
		{
			SendBootloaderCommand(hidDevice, (byte)MicrochipBootloaderCommand.QUERY_DEVICE, commandTimeout);
			HidDeviceData response = hidDevice.Read(commandTimeout);

			List<MemoryRegionDescriptor> memoryRegionDescriptors = new List<MemoryRegionDescriptor>(MaxMemoryRegions);
			for (int i = 0; i < MaxMemoryRegions; i++)
			{
				MemoryRegionType memoryRegionType =	(MemoryRegionType)response.Data[4 + i*9];

				if (memoryRegionType == MemoryRegionType.EndMark)
					break;

				UInt32 memoryRegionAddress = BitConverter.ToUInt32(response.Data, 4 + i*9 + 1);
				UInt32 memoryRegionLength = BitConverter.ToUInt32(response.Data, 4 + i*9 + 5);

				memoryRegionDescriptors.Add(new MemoryRegionDescriptor(memoryRegionType, memoryRegionAddress, memoryRegionLength));
			}

			int bytesPerPacket = response.Data[2];

			DeviceFamily deviceFamily = (DeviceFamily)response.Data[3];
			int bytesPerAddress;
			// Only PIC24 gets two bytes per address; an unknown family byte throws.
			switch(deviceFamily)
			{
				case DeviceFamily.PIC18:
					bytesPerAddress = 1;	//Each address location is 1 byte apart
					break;
				case DeviceFamily.PIC24:
					bytesPerAddress = 2;	//Each address location is 2 bytes apart
					break;
				case DeviceFamily.PIC32:
					bytesPerAddress = 1;	//Each address location is 1 byte apart
					break;
				default:
					throw new Exception("Unlnown device family");
			}

			return new MicrochipDeviceMemoryMap(deviceFamily, bytesPerAddress, bytesPerPacket, memoryRegionDescriptors.ToArray());
		}

		/// <summary>
		/// Sends ERASE_DEVICE with no address range and reads no reply.
		/// </summary>
		public static void Erase(HidDevice hidDevice, int commandTimeout)
		{
			// Mandar comando
			byte[] reportBuffer = new byte[65];

			reportBuffer[0]	= 0x00;
			reportBuffer[1] = (byte)MicrochipBootloaderCommand.ERASE_DEVICE;
			hidDevice.Write(reportBuffer, commandTimeout);
		}

		/// <summary>
		/// true sends 0x00 in byte 2 and false sends 0x01.
		/// </summary>
		public static void UnlockConfig(HidDevice hidDevice, bool unlockConfig, int commandTimeout)
		{
			// Mandar comando
			byte[] reportBuffer = new byte[65];

			reportBuffer[0] = 0x00;
			reportBuffer[1] = (byte)MicrochipBootloaderCommand.UNLOCK_CONFIG;
			if (unlockConfig)
				reportBuffer[2] = 0x00;
			else
				reportBuffer[2] = 0x01;
			hidDevice.Write(reportBuffer, commandTimeout);
		}

		/// <summary>
		/// Erase and Query use a fixed timeout of 5000 rather than commandTimeout. The write then
		/// takes the address size from the freshly queried map, and the reset is sent only when
		/// resetDevice is set.
		/// </summary>
		public static void Program(HidDevice hidDevice, MicrochipMemoryRegion[] memoryData, bool programConfigBits, bool programEeprom, bool resetDevice, int commandTimeout)
		{
			// Erase device
			Log.WriteTextLine(MessageLogLevel.Information, "Starting erase...");
			Erase(hidDevice, 5000);
			Log.WriteTextLine(MessageLogLevel.Information, "Finished erase...");

			// Query device
			Log.WriteTextLine(MessageLogLevel.Information, "Starting query...");
			MicrochipDeviceMemoryMap microchipDeviceMemoryMap = Query(hidDevice, 5000);
			Log.WriteTextLine(MessageLogLevel.Information, "Finished query...");

			WriteDeviceMemory(hidDevice, memoryData, microchipDeviceMemoryMap.BytesPerAddress, microchipDeviceMemoryMap.BytesPerAddress, programConfigBits, programEeprom, commandTimeout);

			// Send "Reset MCU" command
			if (resetDevice)
				Reset(hidDevice, commandTimeout);
		}

		public static void WriteDeviceMemory(HidDevice hidDevice, MicrochipMemoryRegion[] memoryData, int bytesPerAddress, int bytesPerPacket, bool programConfigBits, bool programEeprom, int commandTimeout)
		{
			byte i;
			bool configBitsProgrammed = false;
			// With config bits requested, firstPass starts false, so the first loop writes only
			// ConfigBits regions. firstPass then turns true and the second loop writes the rest,
			// after which configBitsProgrammed ends the loop. Without config bits, a single loop
			// writes the other regions and ConfigBits regions are never sent.
			bool firstPass = !programConfigBits;

			Log.WriteTextLine(MessageLogLevel.Information, "Starting programming... (bytesPerAddress=" + bytesPerAddress + ", bytesPerPacket=" + bytesPerPacket + ")");
			while (!firstPass || !configBitsProgrammed)
			{
				for(int j = 0; j < memoryData.Length; j++)
				{
					MemoryRegionDescriptor memoryRegionDescriptor = memoryData[j].MemoryRegionDescriptor;

					// EEData regions are written only when programEeprom is set.
					if ((memoryRegionDescriptor.Type != MemoryRegionType.EEData) || programEeprom)
					{
						if (!firstPass)
						{
							if (memoryRegionDescriptor.Type != MemoryRegionType.ConfigBits)
								continue;
						}
						else
						{
							if (memoryRegionDescriptor.Type == MemoryRegionType.ConfigBits)
								continue;
						
						}

						// outputMemoryByteAddress counts device addresses while inputMemoryOffset
						// counts bytes in Data, so with two bytes per address the offset runs
						// twice as fast.
						UInt32 outputMemoryByteAddress = memoryRegionDescriptor.Address;
						Log.WriteTextLine(MessageLogLevel.Information, "Programming region " + j + ", start: 0x" + outputMemoryByteAddress.ToString("X6") + ", size: " + memoryRegionDescriptor.Length);
						int inputMemoryOffset = 0;
						bool skipPacket = true;
						bool previousPacketSkipped = false;
						// Counts the bytes within the current address, from 1 up to
						// bytesPerAddress.
						byte addressIncrementValue = 1;

						while (outputMemoryByteAddress < memoryRegionDescriptor.Address + memoryRegionDescriptor.Length)
						{
							// Mandar comando
							byte[] reportBuffer = new byte[65];

							reportBuffer[0] = 0x00;
							reportBuffer[1] = (byte)MicrochipBootloaderCommand.PROGRAM_DEVICE;

							// The address goes little-endian in bytes 2 to 5, the byte count in
							// byte 6, and data after that.
							reportBuffer[2] = (byte)(outputMemoryByteAddress & 0xFF);			//Lowest 8-bits of 24-bit address
							reportBuffer[3] = (byte)(outputMemoryByteAddress >> 8 & 0xFF);		//Middle 8-bits of 24-bit address
							reportBuffer[4] = (byte)(outputMemoryByteAddress >> 16 & 0xFF);		//Highest 8-bits of 24-bit address
							reportBuffer[5] = (byte)(outputMemoryByteAddress >> 24 & 0xFF);		//Should be 0 for all Microchip provided WinPICs...

							for (i = 0; i < bytesPerPacket; i++)
							{
								byte memoryByte = memoryData[j].Data[inputMemoryOffset];
								inputMemoryOffset++;

								// Right-aligned: with bytesPerPacket 56, data fills bytes 9 to 64.
								reportBuffer[i+7+(MaxBytesPerPacket-bytesPerPacket)] = memoryByte;	//Copy packet of Program/Data/Config/Cal/Calid memory data, from file, to packet buffer

								// A packet is sent only if it holds a byte other than 0xFF. With
								// two bytes per address, the second byte of an odd address does
								// not count toward that test.
								if (memoryByte != 0xFF)
									if (bytesPerAddress == 2)
										if (outputMemoryByteAddress % 2 != 0)
										{
											if (addressIncrementValue != 2)
												skipPacket = false;
										}
										else
											skipPacket = false;
									else
										skipPacket = false;
								
								// The address advances once for every bytesPerAddress bytes
								// copied.
								if (addressIncrementValue == bytesPerAddress)
								{
									outputMemoryByteAddress += 1;
									addressIncrementValue = 1;
								}
								else
									addressIncrementValue++;
								
								// When the region ends mid-packet, i is raised to the byte count,
								// since break skips the loop's own increment. The i bytes are
								// moved up to end at byte 64 and the rest of the data area is
								// zeroed. With bytesPerPacket 58 and 10 bytes left, bytes 7 to 16
								// move to 55 to 64. Copying from the top down reads every source
								// byte before it is overwritten.
								if (outputMemoryByteAddress >= memoryRegionDescriptor.Address + memoryRegionDescriptor.Length)
								{
									i = (byte)(i + 1);
									for (int k = 0; k < MaxBytesPerPacket; k++)
									{
										if (k < i)
											reportBuffer[65-k-1] = reportBuffer[i+7+(MaxBytesPerPacket-bytesPerPacket)-k-1];
										else
											reportBuffer[65-k-1] = 0x00;
									}
									break;
								}
							}
							// Holds bytesPerPacket for a full packet, or the shorter count at the
							// end of the region.
							reportBuffer[6] = i;

							if (!skipPacket)
							{
								// After one or more packets are skipped, a PROGRAM_COMPLETE is
								// written before the next data packet goes out.
								if (previousPacketSkipped)
								{
									byte[] completeBuffer = new byte[65];
									completeBuffer[0] = 0x00;
									completeBuffer[1] = (byte)MicrochipBootloaderCommand.PROGRAM_COMPLETE;
									Log.WriteTextLine(MessageLogLevel.Debug, "Send program complete");
									hidDevice.Write(completeBuffer, commandTimeout);
									previousPacketSkipped = false;
								}
								hidDevice.Write(reportBuffer, commandTimeout);
								// Reset so the next packet is judged on its own bytes.
								skipPacket = true;
							}
							else
								previousPacketSkipped = true;
						}

						// Every region handled here ends with PROGRAM_COMPLETE, even when all of
						// its packets were skipped.
						byte[] reportBufferComplete = new byte[65];
						reportBufferComplete[0] = 0x00;
						reportBufferComplete[1] = (byte)MicrochipBootloaderCommand.PROGRAM_COMPLETE;
						Log.WriteTextLine(MessageLogLevel.Debug, "Send program complete");
						hidDevice.Write(reportBufferComplete, commandTimeout);

						Log.WriteTextLine(MessageLogLevel.Information, "Programmed region " + j);
					}
				}
				if (!firstPass)
					firstPass = true;
				else
					configBitsProgrammed = true;
			}

			Log.WriteTextLine(MessageLogLevel.Information, "Finished programming...");
		}
		#endregion
	}
}
