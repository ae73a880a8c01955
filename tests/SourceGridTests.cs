/*
 * Checks two grid adapters from Utiles.SourceGrid by reading cell values through CellContext. A
 * DataGrid bound to a list of Order rows must show nothing for null fields, in both an image
 * column and a lookup column. A small BaseFixedGrid subclass must take its header text, cell
 * values, row count and row heights from its overrides.
 */
using System.Drawing;
using SourceGrid;
using SourceGrid.Cells;
using Utiles.SourceGrid;
using Xunit;

namespace JalleLiaConfig.Tests
{
    public class SourceGridTests
    {
        /// <summary>
        /// Three columns, the first fixed, and three rows; row 0 gets a FixedColumnHeader and every
        /// other row a FixedRowHeader, whatever the column.
        /// </summary>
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
                // Row times column, so position (2, 1) gives 2.
                return cellContext.Position.Row * cellContext.Position.Column;
            }

            public override int GetRowHeight(int row)
            {
                // Row 2 is therefore 12 high.
                return 10 + row;
            }
        }

        public class Order
        {
            public string Fruit { get; set; }
            public byte? State { get; set; }
        }

        [Fact]
        public void DataGridCellsWithoutAValueShowNothing()
        {
            var images = new System.Windows.Forms.ImageList();
            images.Images.Add("apple", new Bitmap(4, 4));
            var grid = new DataGrid();
            // Grid row 1 is the first order and grid row 2 the second, whose fields are all null.
            grid.DataSource = new MyUnsortableBoundList<Order>(new[] { new Order { Fruit = "apple", State = 1 }, new Order() }, new[] { 0, 1 });
            var fruit = new ImageText(images);
            grid.Columns.Add("Fruit", "Fruit", fruit);
            grid.Columns.Add("State", "State", new Enumerado(new Utiles.ListaByteCadena { { 1, "Sent" } }));
            // The fruit cell is shared by the whole column, so each ImageValue check is made right
            // after reading the Value of the row it belongs to.
            var image = (SourceGrid.Cells.Models.Image)fruit.Model.FindModel(typeof(SourceGrid.Cells.Models.IImage));

            Assert.Equal("apple", new CellContext(grid, new Position(1, 0), fruit).Value);
            Assert.NotNull(image.ImageValue);
            Assert.Null(new CellContext(grid, new Position(2, 0), fruit).Value);
            Assert.Null(image.ImageValue);
            // The lookup column turns State 1 into its text; a null State gives a null value
            // rather than a failed lookup.
            Assert.Equal("Sent", new CellContext(grid, new Position(1, 1), grid.GetCell(1, 1)).Value);
            Assert.Null(new CellContext(grid, new Position(2, 1), grid.GetCell(2, 1)).Value);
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
