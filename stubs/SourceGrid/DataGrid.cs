// Stand-in for the SourceGrid library, written from the callers: the DataGrid that
// 006_SourceGrid's DecimalCadena, Enumerado, FormatDateTime and ImageText read their values from
// (its DataSource, its columns' properties and its rows' item indexes).
using System.Collections.Generic;
using System.ComponentModel;
using DevAge.ComponentModel;
using SourceGrid.Cells;

namespace SourceGrid
{
    /// <summary>
    /// A grid over a bound list: a header row of the columns' captions, then one row for each item
    /// of the DataSource, drawn by its column's data cell.
    /// </summary>
    public class DataGrid : GridVirtual
    {
        private IBoundList _dataSource;

        public DataGrid()
        {
            FixedRows = 1;
        }

        public new DataGridColumns Columns { get { return (DataGridColumns)base.Columns; } }
        public new DataGridRows Rows { get { return (DataGridRows)base.Rows; } }
        public override bool EnableSort { get; set; }

        public IBoundList DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Invalidate();
            }
        }

        protected override RowsBase CreateRowsObject()
        {
            return new DataGridRows(this);
        }

        protected override ColumnsBase CreateColumnsObject()
        {
            return new DataGridColumns(this);
        }

        public override ICellVirtual GetCell(int row, int col)
        {
            return row < FixedRows ? Columns[col].HeaderCell : Columns[col].DataCell;
        }
    }

    public class DataGridColumns : ColumnsBase
    {
        private readonly List<DataGridColumn> _list = new List<DataGridColumn>();

        public DataGridColumns(DataGrid grid)
            : base(grid)
        {
        }

        public DataGridColumn this[int index]
        {
            get { return _list[index]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Adds a column for the DataSource items' property of that name (so the DataSource is set
        /// first), headed by caption, whose items dataCell draws.
        /// </summary>
        public DataGridColumn Add(string propertyName, string caption, ICellVirtual dataCell)
        {
            PropertyDescriptor property = ((DataGrid)Grid).DataSource.GetItemProperties()[propertyName];
            var column = new DataGridColumn(property) { HeaderCell = new Cells.ColumnHeader(caption), DataCell = dataCell };
            _list.Add(column);
            Grid.Invalidate();
            return column;
        }
    }

    public class DataGridColumn
    {
        internal ICellVirtual HeaderCell, DataCell;

        public DataGridColumn(PropertyDescriptor propertyColumn)
        {
            PropertyColumn = propertyColumn;
        }

        public PropertyDescriptor PropertyColumn { get; }
    }

    public class DataGridRows : RowsBase
    {
        public DataGridRows(DataGrid grid)
            : base(grid)
        {
        }

        public override int Count
        {
            get
            {
                IBoundList list = ((DataGrid)Grid).DataSource;
                return Grid.FixedRows + (list == null ? 0 : list.Count);
            }
        }

        public override int GetHeight(int row)
        {
            return Grid.DefaultHeight;
        }

        public int IndexToDataSourceIndex(int gridRow)
        {
            return gridRow - Grid.FixedRows;
        }
    }
}
