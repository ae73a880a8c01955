using SourceGrid;
using SourceGrid.Cells;
using Xunit;

namespace JalleLiaConfig.Tests
{
    public class SourceGridTests
    {
        private class Products : BaseFixedGrid
        {
            public Products()
            {
                FixedColumns = 1;
                Columns.SetCount(3);
            }

            public override int TotalRows { get { return 3; } }

            public override ICellVirtual GetCell(int row, int col)
            {
                return row == 0 ? (ICellVirtual)new FixedColumnHeader() : new FixedRowHeader();
            }

            public override object GetColumnHeaderValue(CellContext cellContext)
            {
                return "x" + cellContext.Position.Column;
            }

            public override object GetCellValue(CellContext cellContext)
            {
                return cellContext.Position.Row * cellContext.Position.Column;
            }

            public override int GetRowHeight(int row)
            {
                return 10 + row;
            }
        }

        [Fact]
        public void BaseFixedGridCellsTakeTheValuesOfItsOverrides()
        {
            var grid = new Products();
            object header = new CellContext(grid, new Position(0, 2), grid.GetCell(0, 2)).Value;
            object cell = new CellContext(grid, new Position(2, 1), grid.GetCell(2, 1)).Value;
            Assert.Equal("x2", header);
            Assert.Equal(2, cell);
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal(12, grid.Rows.GetHeight(2));
        }
    }
}
