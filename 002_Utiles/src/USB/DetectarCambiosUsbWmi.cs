using System.Management;

namespace Utiles.USB
{
	public class DetectarCambiosUsbWmi
	{
		private ManagementEventWatcher w;

		public void Iniciar()
		{
			// A watcher from an earlier call is stopped, so only one subscription runs.
			if (w != null)
			{
				w.Stop();
				w.Dispose();
			}

			// WITHIN 2 makes WMI poll every 2 seconds, so a new Plug and Play entity can be
			// reported up to 2 seconds late.
			string q = "SELECT * FROM __InstanceCreationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_PnPEntity'";

			w = new ManagementEventWatcher(q);
			w.Start();
		}
	}
}
