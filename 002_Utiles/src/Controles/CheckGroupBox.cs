using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utiles.Controles
{
	/// <summary>
	/// GroupBox con una casilla en el título, que muestra Text. Al cambiar Checked, el resto de
	/// controles del grupo se habilitan si está marcada y se deshabilitan si no.
	/// </summary>
	public class CheckGroupBox : GroupBox
	{
		readonly CheckBox _casilla = new CheckBox { AutoSize = true, Location = new Point(8, 0) };

		public CheckGroupBox()
		{
			Controls.Add(_casilla);
			_casilla.CheckedChanged += delegate
			{
				foreach (Control c in Controls)
					if (c != _casilla)
						c.Enabled = _casilla.Checked;
				if (CheckedChanged != null)
					CheckedChanged(this, EventArgs.Empty);
			};
		}

		public event EventHandler CheckedChanged;

		public bool Checked
		{
			get { return _casilla.Checked; }
			set { _casilla.Checked = value; }
		}

		public override string Text
		{
			get { return _casilla.Text; }
			set { _casilla.Text = value; }
		}
	}
}
