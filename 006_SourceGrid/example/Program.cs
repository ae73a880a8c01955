/*
 * Opens a demo window with three grids and a label. The first is a virtual times table whose cells
 * and values come from overrides. The second is a data-bound grid with formatted columns over
 * three orders. The third is a plain Grid whose selected row is shown in the label. Each grid goes
 * through SourceGridUtils.InicializarGrid before it is added to the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid;
using Utiles;
using Utiles.SourceGrid;

namespace UtilesSourceGridExample
{
    /// <summary>
    /// The property names match the first argument of each data.Columns.Add call.
    /// </summary>
    public class Order
    {
        public string Fruit { get; set; }
        public decimal Price { get; set; }
        public byte State { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// A times table: the header row and column and the products come from the overrides.
    /// </summary>
    public class TimesTable : BaseFixedGrid
    {
        /// <summary>
        /// One cell object of each kind is shared by every position. GetCell picks the object, and
        /// the overrides supply the value from the CellContext position.
        /// </summary>
        private readonly FixedHeader _corner = new FixedHeader();
        private readonly FixedColumnHeader _columnHeader = new FixedColumnHeader();
        private readonly FixedRowHeader _rowHeader = new FixedRowHeader();
        private readonly SourceGrid.Cells.Virtual.CellVirtual _product = new SourceGrid.Cells.Virtual.CellVirtual();

        public TimesTable()
        {
            // Column 0 is the fixed row header and columns 1 to 3 hold products.
            FixedColumns = 1;
            Columns.SetCount(4);
            _product.Model.AddModel(FixedRowHeaderModel.Instance);
        }

        /// <summary>
        /// Header row 0 plus rows 1 to 3.
        /// </summary>
        public override int TotalRows { get { return 4; } }

        public override SourceGrid.Cells.ICellVirtual GetCell(int row, int col)
        {
            // For example, (0,0) gives the corner and (0,2) gives a column header showing "x2".
            if (row == 0)
                return col == 0 ? (SourceGrid.Cells.ICellVirtual)_corner : _columnHeader;
            return col == 0 ? (SourceGrid.Cells.ICellVirtual)_rowHeader : _product;
        }

        public override object GetColumnHeaderValue(CellContext cellContext)
        {
            return "x" + cellContext.Position.Column;
        }

        public override object GetCellValue(CellContext cellContext)
        {
            int row = cellContext.Position.Row, col = cellContext.Position.Column;
            // For example, (3,2) gives 6 and (2,0) gives "x2".
            return col == 0 ? (object)("x" + row) : row * col;
        }

        public override int GetRowHeight(int row)
        {
            // The header row is 24 pixels high; product rows are 20.
            return row == 0 ? 24 : 20;
        }
    }

    public static class Program
    {
        private static Bitmap Dot(Color color)
        {
            // A 12-pixel circle, inset 2 pixels inside a 16-by-16 image.
            var bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
                graphics.FillEllipse(brush, 2, 2, 12, 12);
            return bitmap;
        }

        [STAThread]
        public static void Main()
        {
            var orders = new[]
            {
                new Order { Fruit = "apple", Price = 1234.5m, State = 0, Date = new DateTime(2024, 3, 1, 9, 30, 0, DateTimeKind.Utc) },
                new Order { Fruit = "pear", Price = 3.5m, State = 2, Date = new DateTime(2024, 3, 2, 17, 0, 0, DateTimeKind.Utc) },
                new Order { Fruit = "plum", Price = 0.75m, State = 9, Date = new DateTime(2024, 3, 3, 12, 15, 0, DateTimeKind.Utc) },
            };
            var images = new ImageList();
            // Each image key is spelled the same as one Fruit value.
            images.Images.Add("apple", Dot(Color.Red));
            images.Images.Add("pear", Dot(Color.YellowGreen));
            images.Images.Add("plum", Dot(Color.Purple));
            // State 9 of the third order has no entry here.
            var states = new ListaByteCadena { { 0, "Pending" }, { 1, "Sent" }, { 2, "Paid" } };

            var table = new TimesTable { Bounds = new Rectangle(10, 10, 300, 86), AutoStretchColumnsToFitWidth = true };

            // Newest first, through the index table.
            var data = new SourceGrid.DataGrid { Bounds = new Rectangle(10, 106, 520, 82), AutoStretchColumnsToFitWidth = true };
            // The first displayed row is orders[2], then orders[1], then orders[0].
            data.DataSource = new MyUnsortableBoundList<Order>(orders, new[] { 2, 1, 0 });
            data.Columns.Add("Fruit", "Fruit", new ImageText(images) { View = new SourceGrid.Cells.Views.ImageCell() });
            data.Columns.Add("Price", "Price", new DecimalCadena("N2"));
            data.Columns.Add("State", "State", new Enumerado(states));
            data.Columns.Add("Date", "Date", new FormatDateTime("yyyy-MM-dd HH:mm"));

            var list = new Grid { Bounds = new Rectangle(10, 198, 300, 82), ColumnsCount = 2, FixedRows = 1, AutoStretchColumnsToFitWidth = true };
            // One extra row for the fixed header, so order i goes in row i+1.
            list.RowsCount = orders.Length + 1;
            list[0, 0] = new SourceGrid.Cells.ColumnHeader("Fruit");
            list[0, 1] = new SourceGrid.Cells.ColumnHeader("Price");
            for (int i = 0; i < orders.Length; i++)
            {
                list[i + 1, 0] = new SourceGrid.Cells.Cell(orders[i].Fruit, null);
                list[i + 1, 1] = new SourceGrid.Cells.Cell(orders[i].Price, null);
                // The Tag keeps the Order object behind each row.
                list.Rows[i + 1].Tag = orders[i];
            }

            var selected = new Label { Bounds = new Rectangle(10, 290, 520, 20), Text = "Selected: none" };
            // Stays null until a row is chosen, so the label starts at "none".
            Order order = null;
            list.Selection.SelectionChanged += (sender, e) =>
            {
                // The order variable is passed by ref, so the value it holds after this call is
                // what the label shows.
                SourceGridUtils.SelectionChanged(list, e, ref order);
                selected.Text = "Selected: " + (order == null ? "none" : order.Fruit + ", " + order.Price);
            };

            var form = new Form { Text = "UtilesSourceGrid example", ClientSize = new Size(540, 320) };
            // All three grids are GridVirtual, so one loop initializes each of them before adding
            // it.
            foreach (GridVirtual grid in new GridVirtual[] { table, data, list })
            {
                SourceGridUtils.InicializarGrid(grid, true);
                form.Controls.Add(grid);
            }
            form.Controls.Add(selected);
            Application.Run(form);
        }
    }
}
