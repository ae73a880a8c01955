using System.Windows.Forms;

namespace Utiles.Controles
{
	/// <summary>
	/// Página de un PanelManager, que la coloca, la dimensiona y decide si se ve
	/// </summary>
	public class ManagedPanel : Panel
	{
	}
}
