using System;
using System.Collections.Generic;

namespace Utiles.Hid
{
	public delegate void HidDeviceEventHandler(HidDevice hidDevice);

	/// <summary>
	/// The HID devices present at the last enumeration. A device keeps its HidDevice object while
	/// it stays present.
	/// </summary>
	public static class HidDevices
	{
		public static readonly Guid HidClassDeviceInterfaceGuid = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");

		private static readonly object _lock = new object();
		private static volatile HidDevice[] _dispositivos = new HidDevice[0];

		public static event HidDeviceEventHandler HidDeviceConnected;
		public static event HidDeviceEventHandler HidDeviceDisconnected;

		public static IEnumerable<HidDevice> Dispositivos
		{
			get { return _dispositivos; }
		}

		/// <summary>
		/// Reads the system list again. With forzarActualizar every device gets a new object, as if
		/// it had been unplugged and plugged again; with lanzarEventos the devices that came and
		/// went are announced.
		/// </summary>
		public static void EnumerateHidDevices(bool lanzarEventos, bool forzarActualizar)
		{
			List<HidDevice> anteriores, actuales = new List<HidDevice>(), conectados = new List<HidDevice>();
			lock (_lock)
			{
				anteriores = new List<HidDevice>(_dispositivos);
				foreach (HidSharp.HidDevice device in HidSharp.DeviceList.Local.GetHidDevices())
				{
					HidDevice dispositivo = forzarActualizar ? null : anteriores.Find(x => x.Device == device);
					if (dispositivo == null)
						conectados.Add(dispositivo = new HidDevice(device));
					else
						anteriores.Remove(dispositivo);
					actuales.Add(dispositivo);
				}
				_dispositivos = actuales.ToArray();
			}
			HidDeviceEventHandler desconectado = HidDeviceDisconnected, conectado = HidDeviceConnected;
			if (lanzarEventos && desconectado != null)
				anteriores.ForEach(x => desconectado(x));
			if (lanzarEventos && conectado != null)
				conectados.ForEach(x => conectado(x));
		}
	}
}
