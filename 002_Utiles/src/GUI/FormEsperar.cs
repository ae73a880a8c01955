using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Utiles.GUI
{
	/// <summary>
	/// Diálogo modal de espera: MostrarDialogo ejecuta el trabajo en otro hilo y se cierra al
	/// terminar. Con cancelable se muestra un botón que llama al delegado de cancelación; el
	/// diálogo sigue abierto hasta que el trabajo termina, y el resultado es Cancelado.
	/// </summary>
	public class FormEsperar : Form
	{
		readonly Label lTexto = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
		readonly Button bCancelar = new Button { Dock = DockStyle.Bottom };
		EventHandler _trabajo;
		EventHandler _cancelar;
		bool _cancelado;
		bool _terminado;
		ResultadoOperacionAsincrona _resultado;

		public FormEsperar() : this("Cancelar")
		{
		}

		public FormEsperar(string textoCancelar)
		{
			MostrarMensajeError = true;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 90);
			bCancelar.Text = textoCancelar;
			bCancelar.Click += delegate
			{
				bCancelar.Enabled = false;
				_cancelado = true;
				if (_cancelar != null)
					_cancelar(this, EventArgs.Empty);
			};
			Controls.Add(lTexto);
			Controls.Add(bCancelar);
		}

		/// <summary>
		/// Si es true (por defecto), el propio diálogo muestra el mensaje del error del trabajo
		/// </summary>
		public bool MostrarMensajeError { get; set; }

		/// <summary>
		/// Excepción lanzada por el último trabajo, o null
		/// </summary>
		public Exception UltimoError { get; private set; }

		/// <summary>
		/// Cambia el texto mostrado; se puede llamar desde el hilo del trabajo
		/// </summary>
		public void CambiarTexto(string texto)
		{
			BeginInvoke((MethodInvoker)delegate { lTexto.Text = texto; });
		}

		public ResultadoOperacionAsincrona MostrarDialogo(IWin32Window owner, EventHandler trabajo, EventHandler cancelar, string texto, bool cancelable)
		{
			_trabajo = trabajo;
			_cancelar = cancelar;
			lTexto.Text = texto;
			bCancelar.Visible = cancelable;
			ShowDialog(owner);
			if (_resultado == ResultadoOperacionAsincrona.Error && MostrarMensajeError)
				MessageBox.Show(owner, UltimoError.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return _resultado;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			new Thread(() =>
			{
				ResultadoOperacionAsincrona resultado = ResultadoOperacionAsincrona.Completada;
				try
				{
					_trabajo(this, EventArgs.Empty);
				}
				catch (Exception ex)
				{
					UltimoError = ex;
					resultado = ResultadoOperacionAsincrona.Error;
				}
				BeginInvoke((MethodInvoker)delegate
				{
					_resultado = _cancelado ? ResultadoOperacionAsincrona.Cancelado : resultado;
					_terminado = true;
					Close();
				});
			}) { IsBackground = true }.Start();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Mientras el trabajo sigue, el usuario no puede cerrar el diálogo
			e.Cancel = !_terminado;
			base.OnFormClosing(e);
		}
	}
}
