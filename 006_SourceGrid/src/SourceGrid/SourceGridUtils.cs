/*
 * Helpers that give a grid a common look and single-row selection, and track the Tag of the
 * selected row.
 */
using System.Drawing;
using System.Windows.Forms;
using DevAge.Drawing;
using SourceGrid;
using SourceGrid.Cells.Controllers;
using SourceGrid.Selection;

namespace SourceGrid
{
    public class SourceGridUtils
    {
        public static void InicializarGrid(GridVirtual g, bool seleccionarbotonderecho)
        {
            g.BackColor = SystemColors.Window;
            g.BorderStyle = BorderStyle.FixedSingle;

            g.SelectionMode = GridSelectionMode.Row;
            g.Selection.EnableMultiSelection = false;
            var sele = g.Selection as SelectionBase;
            if (sele != null)
            {
                // Setting the focus color to the normal color makes the selection look the same
                // with or without focus.
                sele.FocusBackColor = sele.BackColor;
                sele.Border = RectangleBorder.NoBorder;
            }

            if (seleccionarbotonderecho)
                ((MouseSelection)g.Controller.FindController(typeof(MouseSelection))).MouseButtons = MouseButtons.Left | MouseButtons.Right;
        }

        public static void SelectionChanged<T>(Grid g, RangeRegionChangedEventArgs e, ref T aux)
        {
            // A grid with a single row resets aux to default(T).
            if (g.RowsCount == 1)
            {
                aux = default(T);
                return;
            }

            // Events that add nothing, or that also remove a range, leave aux unchanged.
            if (e.AddedRange == null || e.AddedRange.Count == 0 || e.RemovedRange != null)
                return;
            var rango = g.Selection.GetSelectionRegion();
            // Only a single-range selection updates aux, which takes the Tag of that range's first
            // row, cast to T.
            if (rango.Count == 1)
                aux = (T)g.Rows[rango[0].Start.Row].Tag;
        }
    }
}
