namespace Utiles.Hid
{
	/// <summary>
	/// A HidSharp device object that answers a USB string descriptor by its index itself, where
	/// the operating system offers no call for it.
	/// </summary>
	public interface IHidIndexedStringDevice
	{
		string GetIndexedString(int index);
	}
}
