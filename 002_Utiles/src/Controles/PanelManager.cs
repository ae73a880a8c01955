using System.Windows.Forms;

namespace Utiles.Controles
{
	/// <summary>
	/// Contenedor de ManagedPanel que muestra sólo el seleccionado (ninguno si es null).
	/// Las páginas ocupan todo el contenedor; SelectedIndex es su posición en Controls.
	/// </summary>
	public class PanelManager : Panel
	{
		ManagedPanel _selectedPanel;

		public ManagedPanel SelectedPanel
		{
			get { return _selectedPanel; }
			set
			{
				_selectedPanel = value;
				foreach (Control c in Controls)
					c.Visible = c == value;
			}
		}

		public int SelectedIndex
		{
			get { return Controls.IndexOf(_selectedPanel); }
			set { SelectedPanel = value < 0 ? null : (ManagedPanel)Controls[value]; }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.Dock = DockStyle.Fill;
			e.Control.Visible = e.Control == _selectedPanel;
		}
	}
}
