using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Utiles.Collections;
using Utiles.Log;

namespace Utiles.Controles
{
	/// <summary>
	/// Lista (en modo virtual) de los últimos MaxLogMessageCount mensajes de log. LogMessage se
	/// puede llamar desde cualquier hilo, también antes de crearse la ventana.
	/// </summary>
	public class LogListView : ListView, ILogSink
	{
		readonly object _bloqueo = new object();
		CircularBuffer<ListViewItem> _mensajes = new CircularBuffer<ListViewItem>(1000);
		int _actualizacionPendiente;

		public LogListView()
		{
			Columns.Add("Hora", 90);
			Columns.Add("Nivel", 40);
			Columns.Add("Origen", 80);
			Columns.Add("Mensaje", 420);
			RetrieveVirtualItem += (s, e) =>
			{
				lock (_bloqueo)
					e.Item = _mensajes[e.ItemIndex];
			};
		}

		/// <summary>
		/// Desplaza la lista hasta el último mensaje cuando llega uno nuevo
		/// </summary>
		public bool AutoScroll { get; set; }

		/// <summary>
		/// Reordenación de elementos arrastrándolos y color de su línea de inserción: la lista de
		/// log no la ofrece; se guardan para el diseñador.
		/// </summary>
		public bool AllowReorder { get; set; }
		public Color LineColor { get; set; }

		/// <summary>
		/// Nivel máximo de los mensajes que se guardan; 0, todos
		/// </summary>
		public int MaximumLogLevelShown { get; set; }

		public int MaxLogMessageCount
		{
			get { return _mensajes.Capacity; }
			set
			{
				lock (_bloqueo)
					_mensajes = new CircularBuffer<ListViewItem>(value);
			}
		}

		public void LogMessage(string identifier, int level, string text, DateTime utc)
		{
			if (MaximumLogLevelShown != 0 && level > MaximumLogLevelShown)
				return;
			ListViewItem item = new ListViewItem(new[] { utc.ToLocalTime().ToString("HH:mm:ss.fff"), level.ToString(), identifier, text });
			lock (_bloqueo)
				_mensajes.Add(item);
			// Una sola actualización en cola a la vez; sin ventana la hace OnHandleCreated
			if (IsHandleCreated && Interlocked.Exchange(ref _actualizacionPendiente, 1) == 0)
			{
				try
				{
					BeginInvoke((MethodInvoker)Actualizar);
				}
				catch (InvalidOperationException)
				{
					_actualizacionPendiente = 0;
				}
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Actualizar();
		}

		void Actualizar()
		{
			_actualizacionPendiente = 0;
			int n;
			lock (_bloqueo)
				n = _mensajes.Count;
			VirtualListSize = n;
			// Con el búfer lleno los índices se desplazan, así que se repinta todo
			Invalidate();
			if (AutoScroll && n > 0)
				EnsureVisible(n - 1);
		}
	}
}
