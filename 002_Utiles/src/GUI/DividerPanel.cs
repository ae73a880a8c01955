using System.Drawing;
using System.Windows.Forms;

namespace Utiles.GUI
{
	/// <summary>
	/// Panel con un marco 3D del estilo indicado en Border3DStyle
	/// </summary>
	public class DividerPanel : Panel
	{
		Border3DStyle _border3DStyle = Border3DStyle.Etched;

		public DividerPanel()
		{
			// El marco sigue al borde cuando el panel cambia de tamaño
			ResizeRedraw = true;
		}

		public Border3DStyle Border3DStyle
		{
			get { return _border3DStyle; }
			set
			{
				_border3DStyle = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, _border3DStyle);
		}
	}
}
