using System;

namespace Utiles.Hid
{
	/// <summary>
	/// A feature report as read: Data without the report-ID byte.
	/// </summary>
	public class HidReport
	{
		public readonly byte[] Data;
		public readonly HidDeviceData.ReadStatus ReadStatus;

		internal HidReport(HidDeviceData deviceData)
		{
			Data = new byte[Math.Max(deviceData.Data.Length - 1, 0)];
			Array.Copy(deviceData.Data, 1, Data, 0, Data.Length);
			ReadStatus = deviceData.Status;
		}
	}
}
