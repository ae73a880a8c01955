using System;

namespace Utiles.Hid
{
	/// <summary>
	/// A feature report of the given size, report ID 0 in byte 0; the indexer and the payload
	/// cover the bytes after it.
	/// </summary>
	public class HidFeatureReport
	{
		internal readonly byte[] Data;

		public HidFeatureReport(int reportSize)
		{
			Data = new byte[reportSize];
		}

		public HidFeatureReport(int reportSize, HidDeviceData deviceData) : this(reportSize)
		{
			Array.Copy(deviceData.Data, Data, reportSize);
		}

		public byte this[int index]
		{
			get { return Data[index + 1]; }
			set { Data[index + 1] = value; }
		}

		public int PayloadLength
		{
			get { return Data.Length - 1; }
		}

		public byte[] GetPayloadData()
		{
			byte[] payload = new byte[PayloadLength];
			Array.Copy(Data, 1, payload, 0, PayloadLength);
			return payload;
		}
	}
}
