using SourceGrid.Cells.Models;

namespace SourceGrid
{
    /// <summary>
    /// Value of BaseFixedGrid's column headers, asked of the grid.
    /// </summary>
    public class FixedColumnHeaderModel : IValueModel
    {
        public static readonly FixedColumnHeaderModel Instance = new FixedColumnHeaderModel();

        public object GetValue(CellContext cellContext)
        {
            return ((BaseFixedGrid)cellContext.Grid).GetColumnHeaderValue(cellContext);
        }

        public void SetValue(CellContext cellContext, object p_Value)
        { }
    }

    /// <summary>
    /// Value of BaseFixedGrid's row headers; the grid has no row-header hook, so its cell value is
    /// asked for that position.
    /// </summary>
    public class FixedRowHeaderModel : IValueModel
    {
        public static readonly FixedRowHeaderModel Instance = new FixedRowHeaderModel();

        public object GetValue(CellContext cellContext)
        {
            return ((BaseFixedGrid)cellContext.Grid).GetCellValue(cellContext);
        }

        public void SetValue(CellContext cellContext, object p_Value)
        { }
    }
}
