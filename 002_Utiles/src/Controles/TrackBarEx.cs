/*
 * A TrackBar subclass that adds nothing and behaves like the base.
 */
using System.Windows.Forms;

namespace Utiles.Controles
{
	public class TrackBarEx : TrackBar
	{
	}
}
