/*
 * A virtual cell drawn with the shared default button view.
 */
namespace SourceGrid.Cells.Virtual
{
	public class Button : CellVirtual
	{
		public Button() : base()
		{
            View = Views.Button.Default;
		}
	}

}
