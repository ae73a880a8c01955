using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace Utiles.Hid
{
	/// <summary>
	/// A HID device over HidSharp. The stream opens at the first access and again after
	/// CloseDevice. Feature reports use report ID 0 in byte 0 of the buffer.
	/// </summary>
	public class HidDevice
	{
		internal readonly HidSharp.HidDevice Device;
		private HidSharp.HidStream _stream;

		internal HidDevice(HidSharp.HidDevice device)
		{
			Device = device;
		}

		public HidDeviceAttributes Attributes
		{
			get { return new HidDeviceAttributes(Device.VendorID, Device.ProductID); }
		}

		public HidDeviceCapabilities Capabilities
		{
			get { return new HidDeviceCapabilities(Device.GetMaxInputReportLength(), Device.GetMaxFeatureReportLength()); }
		}

		public string DevicePath
		{
			get { return Device.DevicePath; }
		}

		public string Product
		{
			get
			{
				try { return Device.GetProductName(); }
				catch (IOException) { return null; }
			}
		}

		public string SerialNumber
		{
			get
			{
				try { return Device.GetSerialNumber(); }
				catch (IOException) { return null; }
			}
		}

		private HidSharp.HidStream Stream
		{
			get
			{
				if (_stream == null)
					_stream = Device.Open();
				return _stream;
			}
		}

		public void CloseDevice()
		{
			if (_stream != null)
				_stream.Close();
			_stream = null;
		}

		/// <summary>
		/// Data keeps the report ID in byte 0. A timeout gives WaitTimedOut and no data.
		/// </summary>
		public HidDeviceData Read(int timeout)
		{
			Stream.ReadTimeout = timeout;
			try
			{
				return new HidDeviceData(Stream.Read(), HidDeviceData.ReadStatus.Success);
			}
			catch (TimeoutException)
			{
				return new HidDeviceData(new byte[0], HidDeviceData.ReadStatus.WaitTimedOut);
			}
		}

		public void Write(byte[] data, int timeout)
		{
			Stream.WriteTimeout = timeout;
			Stream.Write(data);
		}

		/// <summary>
		/// The whole feature report, report ID in byte 0; NoDataRead, with no data, when the device
		/// does not answer.
		/// </summary>
		public HidDeviceData ReadFeature()
		{
			byte[] buffer = new byte[Device.GetMaxFeatureReportLength()];
			try
			{
				Stream.GetFeature(buffer);
			}
			catch (IOException)
			{
				return new HidDeviceData(new byte[0], HidDeviceData.ReadStatus.NoDataRead);
			}
			return new HidDeviceData(buffer, HidDeviceData.ReadStatus.Success);
		}

		public HidReport ReadFeatureReport()
		{
			return new HidReport(ReadFeature());
		}

		/// <summary>
		/// False when the device refuses the report; the callers close the device and try again.
		/// </summary>
		public bool WriteFeatureReport(HidFeatureReport report)
		{
			try
			{
				Stream.SetFeature(report.Data);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		/// <summary>
		/// The USB string descriptor at the index, or null where it cannot be read. HidSharp has no
		/// call for it: Windows answers through hid.dll, elsewhere only a device object that
		/// implements IHidIndexedStringDevice.
		/// </summary>
		public string ReadIndexedString(int index)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				IHidIndexedStringDevice device = Device as IHidIndexedStringDevice;
				return device == null ? null : device.GetIndexedString(index);
			}
			using (SafeFileHandle handle = CreateFile(DevicePath, 0, 3, IntPtr.Zero, 3, 0, IntPtr.Zero))
			{
				StringBuilder buffer = new StringBuilder(127);
				return HidD_GetIndexedString(handle, index, buffer, 254) ? buffer.ToString() : null;
			}
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern SafeFileHandle CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flags, IntPtr template);

		[DllImport("hid.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.U1)]
		private static extern bool HidD_GetIndexedString(SafeFileHandle device, int index, StringBuilder buffer, int bufferLength);
	}

	public class HidDeviceAttributes
	{
		public readonly int VendorId;
		public readonly int ProductId;

		internal HidDeviceAttributes(int vendorId, int productId)
		{
			VendorId = vendorId;
			ProductId = productId;
		}
	}

	/// <summary>
	/// Report lengths as HidSharp gives them: the report-ID byte included, 0 without such a report.
	/// </summary>
	public class HidDeviceCapabilities
	{
		public readonly int InputReportByteLength;
		public readonly int FeatureReportByteLength;

		internal HidDeviceCapabilities(int inputReportByteLength, int featureReportByteLength)
		{
			InputReportByteLength = inputReportByteLength;
			FeatureReportByteLength = featureReportByteLength;
		}
	}
}
