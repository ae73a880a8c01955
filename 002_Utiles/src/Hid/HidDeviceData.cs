/*
 * Pairs the bytes of one HID read with its status; both fields are set once, in the constructor.
 */
namespace Utiles.Hid
{
	public class HidDeviceData
	{
		public enum ReadStatus
		{
			Success,
			WaitTimedOut,
			NoDataRead
		}

		public readonly byte[] Data;
		public readonly ReadStatus Status;

		public HidDeviceData(byte[] data, ReadStatus status)
		{
			Data = data;
			Status = status;
		}
	}
}
