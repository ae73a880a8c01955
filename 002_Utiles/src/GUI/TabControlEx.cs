using System.Windows.Forms;

namespace Utiles.GUI
{
	public class TabControlEx : TabControl
	{
	}
}
