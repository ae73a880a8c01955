/*
 * A CheckBox subclass that adds nothing and behaves like the base.
 */
using System.Windows.Forms;

namespace Utiles.GUI
{
	public class CheckBoxEx : CheckBox
	{
	}
}
