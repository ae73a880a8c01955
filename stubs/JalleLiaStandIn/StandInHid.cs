// Stand-in JalleLia device for running the program without hardware: its HidSharp device, stream
// and device list, installed as DeviceList.Local so that Utiles.Hid finds the stand-ins.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HidSharp;

namespace JalleLiaStandIn
{
	/// <summary>One way the device shows on the bus: running (PID 0x0001, feature reports only)
	/// or in bootloader mode (PID 0x00F0, 64-byte input and output reports).</summary>
	public class StandInHidDevice : HidDevice, Utiles.Hid.IHidIndexedStringDevice
	{
		internal readonly StandInJalleLia Unit;
		internal readonly bool Bootloader;

		internal StandInHidDevice(StandInJalleLia unit, bool bootloader)
		{
			Unit = unit;
			Bootloader = bootloader;
		}

		public override int VendorID { get { return 0x1119; } }
		public override int ProductID { get { return Bootloader ? 0x00F0 : 0x0001; } }
		public override int ReleaseNumberBcd { get { return 0x0100; } }
		public override string DevicePath { get { return "standin/" + Unit.SerialNumber + (Bootloader ? "/bootloader" : ""); } }
		public override string GetFileSystemName() { return DevicePath; }
		public override string GetFriendlyName() { return GetProductName(); }
		public override string GetManufacturer(GetStringFlags flags) { return "JalleLia"; }
		public override string GetProductName(GetStringFlags flags) { return Bootloader ? "JalleLia bootloader" : "JalleLia"; }
		public override string GetSerialNumber(GetStringFlags flags) { return Unit.SerialNumber; }
		public override int GetMaxInputReportLength() { return Bootloader ? 65 : 0; }
		public override int GetMaxOutputReportLength() { return Bootloader ? 65 : 0; }
		public override int GetMaxFeatureReportLength() { return Bootloader ? 0 : Unit.PayloadLength + 1; }

		public string GetIndexedString(int index)
		{
			lock (Unit)
				return Unit.GetIndexedString(index);
		}

		protected override DeviceStream OpenDeviceDirectly(OpenConfiguration openConfig)
		{
			var stream = new StandInHidStream(this);
			stream.Check();
			return stream;
		}
	}

	/// <summary>Byte 0 of every report is the report ID 0; a device that has left the bus or
	/// changed mode fails like an unplugged one.</summary>
	internal class StandInHidStream : HidStream
	{
		private readonly StandInHidDevice _device;
		private readonly StandInJalleLia _unit;

		internal StandInHidStream(StandInHidDevice device) : base(device)
		{
			_device = device;
			_unit = device.Unit;
		}

		public override int ReadTimeout { get; set; }
		public override int WriteTimeout { get; set; }

		internal void Check()
		{
			if (!_unit.Present || _unit.Bootloader != _device.Bootloader)
				throw new IOException("JalleLia stand-in " + _device.DevicePath + " is not connected");
		}

		public override void GetFeature(byte[] buffer, int offset, int count)
		{
			lock (_unit)
			{
				Check();
				var payload = _unit.GetFeature();
				buffer[offset] = 0;
				Array.Copy(payload, 0, buffer, offset + 1, Math.Min(count - 1, payload.Length));
			}
		}

		public override void SetFeature(byte[] buffer, int offset, int count)
		{
			lock (_unit)
			{
				Check();
				var payload = new byte[_unit.PayloadLength];
				Array.Copy(buffer, offset + 1, payload, 0, Math.Min(count - 1, payload.Length));
				_unit.SetFeature(payload);
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			lock (_unit)
			{
				Check();
				var report = _unit.Read();
				count = Math.Min(count, report.Length);
				Array.Copy(report, 0, buffer, offset, count);
				return count;
			}
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			lock (_unit)
			{
				Check();
				var report = new byte[65];
				Array.Copy(buffer, offset, report, 0, Math.Min(count, 65));
				_unit.Write(report);
			}
		}
	}

	public class StandInDeviceList : DeviceList
	{
		private readonly List<StandInJalleLia> _units = new List<StandInJalleLia>();

		/// <summary>Builds one stand-in device of each kind given, installs them as
		/// DeviceList.Local and returns them.</summary>
		public static StandInJalleLia[] Install(params StandInKind[] kinds)
		{
			var list = new StandInDeviceList();
			foreach (var kind in kinds)
				list._units.Add(new StandInJalleLia(kind, list));
			typeof(DeviceList).GetProperty("Local").SetValue(null, list, null);
			return list._units.ToArray();
		}

		public override bool AreDriversBeingInstalled { get { return false; } }

		public override IEnumerable<Device> GetAllDevices()
		{
			return _units.Where(u => u.Present).Select(u => (Device)(u.Bootloader ? u.BootloaderDevice : u.NormalDevice)).ToList();
		}
	}
}
