// Stand-in JalleLia device for running the program without hardware: it keeps what the program
// writes to it and answers the feature reports and bootloader commands of 003_UtilesJalleLia.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace JalleLiaStandIn
{
	public enum StandInKind { Wired, Receiver, Transmitter, V4 }

	public class StandInJalleLia
	{
		private const int VersionAddress = 0x141C;
		private const int AwayMilliseconds = 1500;
		// The calibration wizard needs 300 steady samples per position, taken after the previous
		// step was accepted; each position of the stick lasts this many samples read.
		private const int SamplesPerPosition = 450;
		private static int _lastNumber;

		public readonly StandInKind Kind;
		public readonly StandInJalleLia Remote;
		public readonly byte[] Memory = new byte[0x8000];
		// Runtime configuration: X, Y, Z maxima then minima, big-endian (rest window 504-520).
		public readonly byte[] Runtime = { 2, 8, 2, 8, 2, 8, 1, 248, 1, 248, 1, 248 };
		public byte[] Image, Flash;
		public volatile bool Present = true, Bootloader;
		internal readonly StandInDeviceList List;
		internal readonly StandInHidDevice NormalDevice, BootloaderDevice;

		private readonly Queue<byte[]> _answers = new Queue<byte[]>();
		private readonly byte[] _staging = new byte[1024];
		private readonly Random _noise = new Random(1);
		private int _stagingLength, _sample = -1;
		private byte _sampleCode, _channel = 11;
		private bool _enabled = true;

		public StandInJalleLia(StandInKind kind, StandInDeviceList list)
		{
			Kind = kind;
			List = list;
			string serialNumber = new[] { "JWD", "RCV", "JRT", "JV4" }[(int)kind] + "AAAA" + Interlocked.Increment(ref _lastNumber).ToString("D6") + (kind == StandInKind.V4 ? "-4" : "-5");
			// Serial, settings 32-45 (speed, beep, actions A-D, accept time, beep length, model 4),
			// a calibration table that is not flat, and the low-battery sound in Misc2.
			Image = new byte[128];
			Encoding.Unicode.GetBytes(serialNumber, 0, 15, Image, 2);
			new byte[] { 0, 128, 0, 0x08, 0x12, 0x34, 10, 0, 0, 0, 0, 51, 4 }.CopyTo(Image, 32);
			int[] thresholds = { 100, 200, 300, 450, 574, 700, 820, 920 };
			for (int i = 0; i < 8; i++)
			{
				Image[46 + 2 * i] = Image[62 + 2 * i] = (byte)thresholds[i];
				Image[47 + 2 * i] = Image[63 + 2 * i] = (byte)(thresholds[i] >> 8);
			}
			for (int i = 0; i < 9; i++)
				Image[78 + i] = Image[87 + i] = (byte)(i - 4);
			Image[117] = 0x08;
			Flash = (byte[])Image.Clone();
			for (int i = 0; i < Memory.Length; i++)
				Memory[i] = 0xFF;
			Memory[Encoding.ASCII.GetBytes(kind == StandInKind.V4 ? "4.2\tMar 10 2012\t09:15:00" : "5.1\tJan 05 2015\t10:20:30", 0, 24, Memory, VersionAddress) + VersionAddress] = 0;
			if (kind == StandInKind.Receiver)
				Remote = new StandInJalleLia(StandInKind.Transmitter, null);
			if (list != null)
			{
				NormalDevice = new StandInHidDevice(this, false);
				BootloaderDevice = new StandInHidDevice(this, true);
			}
		}

		/// <summary>The USB serial number: the one stored in bytes 2-31 of the flash copy.</summary>
		public string SerialNumber
		{
			get { return Encoding.Unicode.GetString(Flash, 2, 30); }
		}

		internal int PayloadLength
		{
			get { return Kind == StandInKind.V4 ? 8 : 64; }
		}

		/// <summary>USB string descriptors: 3 the serial number, 4 the firmware version from
		/// program memory, two ASCII characters in each UTF-16 unit.</summary>
		internal string GetIndexedString(int index)
		{
			if (index == 3)
				return SerialNumber;
			if (index != 4)
				return null;
			int end = VersionAddress;
			while (end < Memory.Length && Memory[end] != 0 && Memory[end] != 0xFF)
				end++;
			var ascii = new byte[(end - VersionAddress + 1) & ~1];
			Array.Copy(Memory, VersionAddress, ascii, 0, end - VersionAddress);
			return Encoding.Unicode.GetString(ascii);
		}

		/// <summary>SET_FEATURE payload (report ID removed); the code is its last byte, or the V4 tag.</summary>
		internal void SetFeature(byte[] p)
		{
			int P = p.Length, code = p[P - 1], length = p[P - 3], part = p[P - 2];
			var t = Remote;
			_answers.Clear();
			switch (code)
			{
				case 0: case 1:
					Array.Copy(p, 0, Image, 32 + 7 * code, 7);
					if (code == 0 && (p[3] & 0x20) != 0)
					{
						Image[35] &= 0xDF;
						Flash = (byte[])Image.Clone();
					}
					break;
				case 2: case 3: case 4: case 5: case 6: case 7: case 8: case 9: case 10:
					TableReport(code, p, true);
					if (code == 10 && p[6] == 1)
						Flash = (byte[])Image.Clone();
					break;
				case 0x20:
					// V4 serial-number chunk: three UTF-16 characters for byte offset p[6].
					Array.Copy(p, 0, Image, 2 + p[6], 6);
					break;
				case 0x21:
					Array.Copy(Image, 2, Flash, 2, 30);
					break;
				case 0x22: case 0x23: case 0x24:
					Reset(code != 0x22);
					break;
				case 0x25:
					_enabled = false;
					break;
				case 0x80:
					// Debug words are the rest window of the runtime configuration, in two reports on V4.
					Answer(code, Runtime, 0, P == 8 ? 6 : 12);
					if (P == 8)
						Answer(code, Runtime, 6, 6);
					break;
				case 0xAA:
					_sample = 0;
					_sampleCode = 0xAA;
					break;
				case 0xAB:
					_sample = -1;
					if (P == 8)
					{
						Answer(0, Image, 32, 7);
						Answer(1, Image, 39, 7);
					}
					break;
				case 0xFF:
					for (int tag = 2; tag <= 10; tag++)
						TableReport(tag, Answer(tag), false);
					Answer(0, Image, 32, 7);
					break;
				case 0xB0:
					for (int i = 0; ; i++)
					{
						int count = Math.Min(P - 3, Image.Length - i * (P - 3));
						Answer(code, Image, i * (P - 3), count, i);
						if (count < P - 3)
							break;
					}
					break;
				case 0xB1:
					Store(p, part * (P - 3), length);
					break;
				case 0xB2:
					Use();
					break;
				case 0xB3:
					Flash = (byte[])Image.Clone();
					break;
				case 0xB4:
					var status = Status();
					Answer(code, status, 0, status.Length);
					break;
				case 0xB5:
					Answer(code, Runtime, 0, 12);
					break;
				case 0xB6:
					Array.Copy(p, Runtime, 12);
					break;
				case 0xCC:
					_channel = p[0];
					if (t != null)
						t._channel = p[0];
					Answer(code, p, 0, 1);
					break;
			}
			if (t == null || code < 0xC0 || code > 0xCA)
				return;
			// Exchanges with the paired transmitter behind a receiver, answered with the same code.
			switch (code)
			{
				case 0xC0:
					var chunk = new byte[33];
					int count = Math.Max(0, Math.Min(32, t.Image.Length - part * 32));
					chunk[0] = (byte)part;
					Array.Copy(t.Image, part * 32, chunk, 1, count);
					Answer(code, chunk, 0, count + 1, part);
					return;
				case 0xC1:
					t.Store(p, part * 32, length);
					break;
				case 0xC2:
					t.Use();
					break;
				case 0xC3:
					t.Flash = (byte[])t.Image.Clone();
					break;
				case 0xC4:
					Answer(code, t.Status(), 0, 29);
					return;
				case 0xC5:
					// Acknowledged by the samples that follow, with code 0xC7.
					_sample = 0;
					_sampleCode = 0xC7;
					return;
				case 0xC6:
					_sample = -1;
					break;
				case 0xC8:
					Answer(code, t.Runtime, 0, 12);
					return;
				case 0xC9:
					Array.Copy(p, t.Runtime, 12);
					break;
				case 0xCA:
					t._enabled = false;
					break;
			}
			Answer(code);
		}

		/// <summary>GET_FEATURE payload: the next pending answer, else a calibration sample of a
		/// stick that goes rest, right, left, up, down and round again.</summary>
		internal byte[] GetFeature()
		{
			if (_answers.Count > 0)
				return _answers.Dequeue();
			var r = new byte[PayloadLength];
			if (_sample < 0)
				return r;
			int position = _sample / SamplesPerPosition % 5, at = _sampleCode == 0xC7 ? 1 : 0;
			int[] xyz = { 512 + (position == 1 ? 250 : position == 2 ? -250 : 0), 512 + (position == 3 ? -250 : position == 4 ? 250 : 0), 512 };
			r[0] = (byte)_sample++;
			for (int i = 0; i < 3; i++)
			{
				int v = xyz[i] + _noise.Next(-6, 7);
				r[at + 2 * i] = (byte)(v >> 8);
				r[at + 2 * i + 1] = (byte)v;
			}
			r[r.Length - 1] = _sampleCode;
			return r;
		}

		/// <summary>Bootloader output report (byte 0 the report ID, byte 1 the command).</summary>
		internal void Write(byte[] b)
		{
			uint address = BitConverter.ToUInt32(b, 2);
			_answers.Clear();
			switch (b[1])
			{
				case 0x02:
					// 56 bytes per packet, PIC18, one program memory region 0x1000-0x7FFF, end mark.
					var query = new byte[65];
					query[1] = 0x02;
					query[2] = 56;
					query[3] = 1;
					query[4] = 1;
					BitConverter.GetBytes(0x1000).CopyTo(query, 5);
					BitConverter.GetBytes(Memory.Length - 0x1000).CopyTo(query, 9);
					query[13] = 0xFF;
					_answers.Enqueue(query);
					break;
				case 0xF0:
					var version = new byte[65];
					version[1] = 0xF0;
					version[6] = 1;
					version[7] = 2;
					_answers.Enqueue(version);
					break;
				case 0x04:
					for (long a = address; a <= BitConverter.ToUInt32(b, 6) && a < Memory.Length; a++)
						Memory[a] = 0xFF;
					break;
				case 0x05:
					for (int i = 0; i < b[6] && address + i < Memory.Length; i++)
						Memory[address + i] = b[65 - b[6] + i];
					break;
				case 0x08:
					Reset(false);
					break;
			}
		}

		internal byte[] Read()
		{
			if (_answers.Count == 0)
				throw new TimeoutException();
			return _answers.Dequeue();
		}

		private byte[] Answer(int code, byte[] data = null, int offset = 0, int count = 0, int part = 0)
		{
			var r = new byte[PayloadLength];
			if (count > 0)
				Array.Copy(data, offset, r, 0, count);
			if (r.Length > 8)
			{
				r[r.Length - 3] = (byte)count;
				r[r.Length - 2] = (byte)part;
			}
			r[r.Length - 1] = (byte)code;
			_answers.Enqueue(r);
			return r;
		}

		private void Store(byte[] p, int offset, int length)
		{
			if (offset == 0)
				_stagingLength = 0;
			Array.Copy(p, 0, _staging, offset, length);
			_stagingLength = Math.Max(_stagingLength, offset + length);
		}

		private void Use()
		{
			Image = new byte[_stagingLength];
			Array.Copy(_staging, Image, _stagingLength);
		}

		/// <summary>Wired: Config1-4 and switch mask; receiver: channel, remote index, pairing;
		/// transmitter: channel, remote index, battery, RfStatus1, charging, Config1-4.</summary>
		private byte[] Status()
		{
			byte config1 = (byte)(_enabled ? 0x0D : 0x09);
			if (Kind == StandInKind.Receiver)
				return new byte[] { _channel, 0, 0 };
			if (Kind != StandInKind.Transmitter)
				return new byte[] { config1, 0, 0x04, 0, 0 };
			var s = new byte[29];
			s[0] = _channel;
			s[2] = 620 >> 8;
			s[3] = 620 & 0xFF;
			s[4] = (byte)((List != null ? 1 : 0) | (_enabled ? 2 : 0));
			s[8] = config1;
			s[10] = 0x09;
			return s;
		}

		/// <summary>V4 table report 2-10 to or from the image: thresholds (big-endian on the wire,
		/// little-endian in bytes 46-77), then the outputs of both axes in bytes 78-95.</summary>
		private void TableReport(int tag, byte[] r, bool toImage)
		{
			if (tag >= 8)
			{
				int at = 78 + 7 * (tag - 8), count = tag == 10 ? 4 : 7;
				if (toImage)
					Array.Copy(r, 0, Image, at, count);
				else
					Array.Copy(Image, at, r, 0, count);
				return;
			}
			int k = (tag - 2) % 3, start = (tag < 5 ? 46 : 62) + 6 * k;
			for (int i = 0; i < (k == 2 ? 2 : 3); i++)
			{
				if (toImage)
				{
					Image[start + 2 * i] = r[2 * i + 1];
					Image[start + 2 * i + 1] = r[2 * i];
				}
				else
				{
					r[2 * i] = Image[start + 2 * i + 1];
					r[2 * i + 1] = Image[start + 2 * i];
				}
			}
		}

		/// <summary>The device leaves the bus and comes back a moment later, in bootloader mode or
		/// running its firmware from flash.</summary>
		private void Reset(bool toBootloader)
		{
			Present = false;
			_sample = -1;
			Task.Run(() =>
			{
				List.RaiseChanged();
				Thread.Sleep(AwayMilliseconds);
				lock (this)
				{
					Image = (byte[])Flash.Clone();
					_enabled = true;
					Bootloader = toBootloader;
					Present = true;
				}
				List.RaiseChanged();
			});
		}
	}
}
