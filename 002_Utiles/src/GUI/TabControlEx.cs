using System;
using System.Windows.Forms;

namespace Utiles.GUI
{
	public class TabControlEx : TabControl
	{
		/// <summary>
		/// Al quitar la página que tiene el foco, Mono da el foco al TabControl antes de corregir el
		/// índice seleccionado, y TabControl.OnEnter leería una página que ya no existe (con ninguna
		/// página, o con un índice más allá de las que quedan)
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			if (SelectedIndex < TabCount)
				base.OnEnter(e);
		}
	}
}
