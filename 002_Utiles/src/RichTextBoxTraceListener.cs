using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace Utiles
{
	/// <summary>
	/// Implementa la trazabilidad en el control RichTextBox indicado en el constructor, considerando el multihilo
	/// </summary>
	public class RichTextBoxTraceListener : TextWriterTraceListener
	{
        private readonly RichTextBox _rtb;
		private readonly SynchronizationContext UIContext;

		int maxlength=1048576;
		bool auto=true;
		bool mostrarmenucontextual = false;
		
		/// <summary>
		/// Must run on the UI thread after it is set up: the captured context is where every later
		/// change to the box is posted. The initial message goes through the base class, not into
		/// the box.
		/// </summary>
		public RichTextBoxTraceListener(RichTextBox Salida, string MensajeInicial, bool showContextMenu)
		{
			UIContext = SynchronizationContext.Current;
			if (UIContext == null)
				throw new Exception("Esta función debe llamarse desde el hilo del interfaz de usuario, tras haberse inicializado");
            if (Salida == null)
                throw new Exception("El parametro RichTextBox debe ser distinto de null");
			_rtb = Salida;
			base.WriteLine(MensajeInicial);
			MostrarMenuContextoDesplazamientoAutomatico = showContextMenu;
		}

		/// <summary>
		/// Mostramos o quitaos el menú contextual, en caso de que no exista. El menu tendrá un check-box que maneja la copia a la propiedad interna desplazamientoAutomatico
		/// </summary>
		void ActualizarMenuContextual()
		{
			// Called from another thread, it re-posts itself to the UI thread and returns before
			// the menu has changed.
			if (UIContext != SynchronizationContext.Current)
			{
				// Llamada asíncrona para cuando sea invocada desde un hilo no controlador del interfaz (Control.InvokeRequired==true)
				UIContext.Post(param =>
					{
						ActualizarMenuContextual();
					}, null);				
				return;
			}

			if (MostrarMenuContextoDesplazamientoAutomatico)
			{
				// The menu is built only once; Items[0] is the auto-scroll entry. On Opening it is
				// re-checked in case DesplazamientoAutomatico was changed from code.
				if (_rtb.ContextMenuStrip==null)
				{
					// La siguiente sentencia debe añadir un nuevo elemento, que está indicado con 0
					_rtb.ContextMenuStrip = new ContextMenuStrip();
					_rtb.ContextMenuStrip.Items.Add("Desplazamiento automático");
					(_rtb.ContextMenuStrip.Items[0] as ToolStripMenuItem).CheckOnClick = true;
					(_rtb.ContextMenuStrip.Items[0] as ToolStripMenuItem).Checked = DesplazamientoAutomatico;
					(_rtb.ContextMenuStrip.Items[0] as ToolStripMenuItem).CheckedChanged += (s, e) =>
						{
							DesplazamientoAutomatico = (_rtb.ContextMenuStrip.Items[0] as ToolStripMenuItem).Checked;
						};
					_rtb.ContextMenuStrip.Opening += (s, e) =>
						{
							if ((_rtb.ContextMenuStrip.Items[0] as ToolStripMenuItem).Checked != DesplazamientoAutomatico)
								(_rtb.ContextMenuStrip.Items[0] as ToolStripMenuItem).Checked = DesplazamientoAutomatico;
						};
				}
			}
			else
			{
				if (_rtb.ContextMenuStrip!=null)
					_rtb.ContextMenuStrip = null;
			}
		}
			
		public override void Write(string message)
		{
			// Messages are dropped while the box has no handle, that is, before it is shown or
			// once it is being disposed.
			if (_rtb.Disposing || _rtb.IsDisposed || !_rtb.IsHandleCreated)
				return;
			UIContext.Post(obj =>
			{
				// Only the first line is removed per message, so text over LongitudMaxima (1048576
				// characters by default) shrinks one line at a time. The +1 also removes the
				// newline ending that line.
				if (_rtb.TextLength > LongitudMaxima && _rtb.Lines.Length > 0)
				{
					// Eliminamos la primera línea y lo que se escribió tras ella para dejar el salto de línea que delimita la línea borrada
					int IndexFinalLinea = _rtb.Lines[0].Length;
					_rtb.Select(0, IndexFinalLinea + 1);
					// Ponemos la caja en escritura ya que con el acceso con los select, si está en modo readonly, no deja que escribamos
					_rtb.ReadOnly = false;
					_rtb.SelectedText = "";
					_rtb.ReadOnly = true;
				}
				
				// Write appends the text as it is, with no timestamp and no newline.
				_rtb.Select(_rtb.TextLength, 0);
				_rtb.SelectedText = message;
				if (DesplazamientoAutomatico)
				{
					// Sólo se puede hacer scroll si hacemos caret. Para hacer caret, hay que seleccionar un punto en el control; si no hay ninguno seleccionado, la selección
					// asume valores 0, 0 (inicio) y se queda allí. Forzamos reasignación a final del scroll
					_rtb.Select(_rtb.TextLength, 0);
					_rtb.ScrollToCaret();
				}
			}, null);
		}
		public override void WriteLine(string message)
		{
			if (_rtb.Disposing || _rtb.IsDisposed || !_rtb.IsHandleCreated)
				return;
			UIContext.Post(obj =>
			{
				if (_rtb.TextLength > LongitudMaxima && _rtb.Lines.Length > 0)
				{
					// Eliminamos la primera línea y lo que se escribió tras ella para dejar el salto de línea que delimita la línea borrada
                    int IndexFinalLinea = _rtb.Lines[0].Length;
					_rtb.Select(0, IndexFinalLinea + 1);
					// Ponemos la caja en escritura ya que con el acceso con los select, si está en modo readonly, no deja que escribamos
					_rtb.ReadOnly = false;
					_rtb.SelectedText = "";
					_rtb.ReadOnly = true;
				}
				
				_rtb.Select(_rtb.TextLength, 0);
                // The timestamp is taken on the caller's thread and passed as the post state, so
                // it shows when WriteLine was called, e.g. "14:03:07,123456: message", not when
                // the UI thread ran.
                _rtb.SelectedText = (string)obj + message + Environment.NewLine;
				if (DesplazamientoAutomatico)
				{
					// Sólo se puede hacer scroll si hacemos caret. Para hacer caret, hay que seleccionar un punto en el control; si no hay ninguno seleccionado, la selección
					// asume valores 0, 0 (inicio) y se queda allí. Forzamos reasignación a final del scroll
					_rtb.Select(_rtb.TextLength, 0);
					_rtb.ScrollToCaret();
				}
            }, PreambuloMensaje());
		}

		public override void  WriteLine(string message, string category)
		{
		}
		
		/// <summary>
		/// Devuelve preambulo de mensaje de la forma HH:mm:ss,ffffff: , con la hora actual
		/// </summary>
		static string PreambuloMensaje()
		{
			return DateTime.Now.ToString("HH:mm:ss,ffffff") + ": ";
		}

		#region Accessores
		public int LongitudMaxima
		{
			get
			{
				lock(this)
					return this.maxlength;
			}
			set
			{
				lock (this)
					maxlength = value;
			}
		}
		
		/// <summary>
		/// Control donde el listener redirecciona las salidas de texto
		/// </summary>
		public RichTextBox RichTextBoxSalida
		{
			get { return _rtb; }
		}

		public bool DesplazamientoAutomatico
		{
			get
			{
				return this.auto;
			}
			set
			{
				auto = value;
			}
		}

		/// <summary>
		/// Si está activada, en cada llamada a ActualizaMenuContextural se añadira o se eliminará el Menú CONTEXTUAL para 
		/// cambiar la opcion de si se desplazará el control Rich-Text para que siempre se muestre la última línea
		/// </summary>
		public bool MostrarMenuContextoDesplazamientoAutomatico
		{
			get
			{
				lock (this)
					return this.mostrarmenucontextual;
			}
			// Each assignment adds or removes the menu, even when the value does not change.
			set
			{
				lock (this)
					this.mostrarmenucontextual = value;
				ActualizarMenuContextual();
			}
		}

		#endregion
	}// class
}// namespace
