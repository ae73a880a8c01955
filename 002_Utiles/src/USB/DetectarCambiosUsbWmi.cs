using System.Management;

namespace Utiles.USB
{
	public class DetectarCambiosUsbWmi
	{
		public void Iniciar()
		{
			ManagementEventWatcher w;

			// WITHIN 2 makes WMI poll every 2 seconds, so a new Plug and Play entity can be
			// reported up to 2 seconds late.
			string q = "SELECT * FROM __InstanceCreationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_PnPEntity'";

			w = new ManagementEventWatcher(q);
			w.Start();
		}
	}
}
