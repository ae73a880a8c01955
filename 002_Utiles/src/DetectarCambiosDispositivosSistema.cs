using System;
using System.Linq;
using System.Windows.Forms;
using HidSharp;

namespace Utiles
{
	public delegate void DeviceInterfaceEventHandler(Guid eventClassGuid);

	/// <summary>
	/// Tells when HID devices come or go, on every system, through HidSharp's list of devices.
	/// HidSharp does not say which of the two happened: fewer HID devices than before counts as
	/// a disconnection, anything else as a connection, announced for each class given to Iniciar.
	/// </summary>
	public class DetectarCambiosDispositivosSistema
	{
		private DeviceList _deviceList;
		private Guid[] _interfaceClasses;
		private int _cuenta;

		public event DeviceInterfaceEventHandler OnDeviceInterfaceConnected;
		public event DeviceInterfaceEventHandler OnDeviceInterfaceDisconnected;

		public void Iniciar(IntPtr hwnd, Guid[] interfaceClasses)
		{
			_interfaceClasses = interfaceClasses;
			_deviceList = DeviceList.Local;
			_cuenta = _deviceList.GetHidDevices().Count();
			_deviceList.Changed += DeviceListChanged;
		}

		public void Detener()
		{
			if (_deviceList != null)
				_deviceList.Changed -= DeviceListChanged;
			_deviceList = null;
		}

		/// <summary>
		/// HidSharp watches the system itself, so no window message is needed here.
		/// </summary>
		public void WndProc(ref Message m)
		{
		}

		private void DeviceListChanged(object sender, DeviceListChangedEventArgs e)
		{
			int cuenta = ((DeviceList)sender).GetHidDevices().Count();
			DeviceInterfaceEventHandler evento = cuenta < _cuenta ? OnDeviceInterfaceDisconnected : OnDeviceInterfaceConnected;
			_cuenta = cuenta;
			if (evento != null)
				Array.ForEach(_interfaceClasses, x => evento(x));
		}
	}
}
